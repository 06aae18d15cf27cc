/*
 * Plays the game's audio through two AudioSources taken from level1Obj and walkObj in Awake.
 * Background tracks and one-shot effects share the level source, while walk and attack sounds use
 * the walk source. Each clip is loaded from Resources under Sounds/ on its first request and kept
 * in its field for later calls. All three play methods do nothing when the Sound setting in
 * GameData is false, with true as the default.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour
{
	private AudioClip level1Clip;

	private AudioClip level2Clip;

	private AudioClip level3Clip;

	private AudioClip level4Clip;

	private AudioClip xueseClip;

	private AudioClip levelpassClip;

	private AudioClip xuesepassClip;

	private AudioClip xuesefailClip;

	private AudioClip itemClip;

	private AudioClip walkClip;

	private AudioClip monsterAttackClip;

	private AudioClip jianquClip;

	private AudioClip freezeClip;

	private AudioClip potenceClip;

	private AudioClip arcaneClip;

	private AudioClip fireClip;

	private AudioClip arcaneExplosionClip;

	private AudioClip transparentClip;

	private AudioClip mosterHitClip;

	private AudioClip monsterSoundClip;

	private AudioClip homepageClip;

	/// <summary>
	/// Last clip chosen by PlayLevelBgMusic, PlayOneShot and PlayWalk respectively; an index
	/// matching no case leaves it unchanged, so the previous clip plays again, or null if none was
	/// chosen yet.
	/// </summary>
	private AudioClip comm1Clip;

	private AudioClip comm2Clip;

	private AudioClip comm3Clip;

	/// <summary>
	/// Carries both the background track and the one-shot effects.
	/// </summary>
	private AudioSource levelSource;

	private AudioSource walkSource;

	public GameObject level1Obj;

	public GameObject walkObj;

	/// <summary>
	/// Both objects must be assigned and carry an AudioSource before this runs, because every play
	/// method uses these sources.
	/// </summary>
	private void Awake()
	{
		this.levelSource = this.level1Obj.GetComponent<AudioSource>();
		this.walkSource = this.walkObj.GetComponent<AudioSource>();
	}

	private void Start()
	{
	}

	private void Update()
	{
	}

	/// <summary>
	/// Switches the background track: indices 1 to 5 and 9 loop, 6 to 8 play once. Setting clip and
	/// calling Play restarts the source from the beginning, even when the same track is already
	/// playing. Example: index 6 loads Sounds/levelpass on first use and plays it once.
	/// </summary>
	public void PlayLevelBgMusic(int index)
	{
		if (GameData.GetBool(GameKey.Sound.ToString(), true)) {
			switch (index) {
			case 1:
				if (this.level1Clip == null) {
					this.level1Clip = (Resources.Load("Sounds/level1") as AudioClip);
				}
				this.comm1Clip = this.level1Clip;
				this.levelSource.loop = true;
				break;
			case 2:
				if (this.level2Clip == null) {
					this.level2Clip = (Resources.Load("Sounds/level2") as AudioClip);
				}
				this.comm1Clip = this.level2Clip;
				this.levelSource.loop = true;
				break;
			case 3:
				if (this.level3Clip == null) {
					this.level3Clip = (Resources.Load("Sounds/level3") as AudioClip);
				}
				this.comm1Clip = this.level3Clip;
				this.levelSource.loop = true;
				break;
			case 4:
				if (this.level4Clip == null) {
					this.level4Clip = (Resources.Load("Sounds/level4") as AudioClip);
				}
				this.comm1Clip = this.level4Clip;
				this.levelSource.loop = true;
				break;
			case 5:
				if (this.xueseClip == null) {
					this.xueseClip = (Resources.Load("Sounds/xueseBg") as AudioClip);
				}
				this.comm1Clip = this.xueseClip;
				this.levelSource.loop = true;
				break;
			case 6:
				if (this.levelpassClip == null) {
					this.levelpassClip = (Resources.Load("Sounds/levelpass") as AudioClip);
				}
				this.comm1Clip = this.levelpassClip;
				this.levelSource.loop = false;
				break;
			case 7:
				if (this.xuesepassClip == null) {
					this.xuesepassClip = (Resources.Load("Sounds/xuesepass") as AudioClip);
				}
				this.comm1Clip = this.xuesepassClip;
				this.levelSource.loop = false;
				break;
			case 8:
				if (this.xuesefailClip == null) {
					this.xuesefailClip = (Resources.Load("Sounds/xuesefail") as AudioClip);
				}
				this.comm1Clip = this.xuesefailClip;
				this.levelSource.loop = false;
				break;
			case 9:
				if (this.homepageClip == null) {
					this.homepageClip = (Resources.Load("Sounds/homepage") as AudioClip);
				}
				this.comm1Clip = this.homepageClip;
				this.levelSource.loop = true;
				break;
			}
			this.levelSource.clip = this.comm1Clip;
			this.levelSource.Play();
		}
	}

	/// <summary>
	/// Plays effect 0 to 8 over the background on levelSource; PlayOneShot leaves the source's clip
	/// and loop setting untouched, so the background keeps going.
	/// </summary>
	public void PlayOneShot(int index)
	{
		if (GameData.GetBool(GameKey.Sound.ToString(), true)) {
			switch (index) {
			case 0:
				if (this.jianquClip == null) {
					this.jianquClip = (Resources.Load("Sounds/jianqu") as AudioClip);
				}
				this.comm2Clip = this.jianquClip;
				break;
			case 1:
				if (this.freezeClip == null) {
					this.freezeClip = (Resources.Load("Sounds/freeze") as AudioClip);
				}
				this.comm2Clip = this.freezeClip;
				break;
			case 2:
				if (this.potenceClip == null) {
					this.potenceClip = (Resources.Load("Sounds/potence") as AudioClip);
				}
				this.comm2Clip = this.potenceClip;
				break;
			case 3:
				if (this.arcaneClip == null) {
					this.arcaneClip = (Resources.Load("Sounds/arcane") as AudioClip);
				}
				this.comm2Clip = this.arcaneClip;
				break;
			case 4:
				if (this.fireClip == null) {
					this.fireClip = (Resources.Load("Sounds/fire") as AudioClip);
				}
				this.comm2Clip = this.fireClip;
				break;
			case 5:
				if (this.arcaneExplosionClip == null) {
					this.arcaneExplosionClip = (Resources.Load("Sounds/arcaneExplosion") as AudioClip);
				}
				this.comm2Clip = this.arcaneExplosionClip;
				break;
			case 6:
				if (this.transparentClip == null) {
					this.transparentClip = (Resources.Load("Sounds/transparent") as AudioClip);
				}
				this.comm2Clip = this.transparentClip;
				break;
			case 7:
				if (this.mosterHitClip == null) {
					this.mosterHitClip = (Resources.Load("Sounds/mosterHit") as AudioClip);
				}
				this.comm2Clip = this.mosterHitClip;
				break;
			case 8:
				if (this.monsterSoundClip == null) {
					this.monsterSoundClip = (Resources.Load("Sounds/monsterSound") as AudioClip);
				}
				this.comm2Clip = this.monsterSoundClip;
				break;
			}
			this.levelSource.PlayOneShot(this.comm2Clip);
		}
	}

	/// <summary>
	/// Index 0 plays the role's walk clip and 1 the monster attack, both as one-shots on
	/// walkSource, so repeated calls overlap rather than cut each other off.
	/// </summary>
	public void PlayWalk(int index)
	{
		if (GameData.GetBool(GameKey.Sound.ToString(), true)) {
			switch (index) {
			case 0:
				if (this.walkClip == null) {
					this.walkClip = (Resources.Load("Sounds/rolewalk") as AudioClip);
				}
				this.comm3Clip = this.walkClip;
				break;
			case 1:
				if (this.monsterAttackClip == null) {
					this.monsterAttackClip = (Resources.Load("Sounds/monsterAttack") as AudioClip);
				}
				this.comm3Clip = this.monsterAttackClip;
				break;
			}
			this.walkSource.PlayOneShot(this.comm3Clip);
		}
	}

	/// <summary>
	/// Stops each source only if it is currently playing.
	/// </summary>
	public void StopMusic()
	{
		if (this.levelSource.isPlaying) {
			this.levelSource.Stop();
		}
		if (this.walkSource.isPlaying) {
			this.walkSource.Stop();
		}
	}

	/// <summary>
	/// Unlike the play methods, this ignores the Sound setting; walkSource.Play uses that source's
	/// clip property, which PlayWalk never sets.
	/// </summary>
	public void PlayMusic()
	{
		this.levelSource.Play();
		this.walkSource.Play();
	}
}
