/*
 * Drives one grid-walking monster. After a start delay it walks 10-unit legs in one of four
 * directions, and at the end of each leg JudgeObj probes LocalCache for an object in the next cell
 * to choose the next leg. When the role shares its row or column the monster turns toward it, and
 * when the next cell is occupied it may pause with a sound before turning away. Ice and item
 * requests from outside take effect only between legs, and touching the role plays the attack and
 * moves Config.currentMode into the game-over states.
 */
using System;
using UnityEngine;

public class MonsterAI : MonoBehaviour
{
	/// <summary>
	/// Steps left in the current leg; FixedUpdate only asks for a new leg once this reaches 0.
	/// </summary>
	private int moveCount;

	private RoleDirection currentDirection;

	/// <summary>
	/// Set by FixedUpdate when a leg ends; JudgeObj does nothing unless it is true, and clears it
	/// only after choosing a new leg or direction.
	/// </summary>
	private bool isMoveOver;

	/// <summary>
	/// Gates all movement: false until Init runs, and false again after the ice or item branch ends
	/// the monster.
	/// </summary>
	private bool isBegin;

	/// <summary>
	/// Time.time of the first blocked probe after isFirst was raised; JudgeObj holds the monster
	/// for 3 s from this moment.
	/// </summary>
	private float gameTime;

	private int frontCount;

	private int backCount;

	private int leftCount;

	private int rightCount;

	private Animator animator;

	/// <summary>
	/// Distance per step; with offset at 50 steps a leg covers 50 × 0.2 = 10 units, the same
	/// spacing JudgeObj probes ahead.
	/// </summary>
	private float walkSpeed = 0.2f;

	private int offset = 50;

	/// <summary>
	/// Raised by TimeTask every 8 to 15 s; the next blocked probe consumes it to start a 3 s pause.
	/// </summary>
	private bool isFirst;

	/// <summary>
	/// Requests set by startIce and StartMobao; FixedUpdate honours them only when moveCount is 0,
	/// so the monster finishes its leg first.
	/// </summary>
	private bool isIce;

	private bool isMobao;

	private bool isAttack;

	/// <summary>
	/// Set by Init; OnTriggerEnter ignores the role until then.
	/// </summary>
	private bool isPlayStart;

	public GameObject iceBoxPre;

	private string oriPosition;

	private float time;

	private Quaternion frontRotation = Quaternion.Euler(0f, 0f, 0f);

	private Quaternion backRotation = Quaternion.Euler(0f, 180f, 0f);

	private Quaternion leftRotation = Quaternion.Euler(0f, -90f, 0f);

	private Quaternion rightRotation = Quaternion.Euler(0f, 90f, 0f);

	/// <summary>
	/// Orientations for the spawned ice box, one per facing; the plain rotations above are for the
	/// monster itself.
	/// </summary>
	private Quaternion frontRotation2 = Quaternion.Euler(-90f, 90f, 0f);

	private Quaternion backRotation2 = Quaternion.Euler(-90f, 270f, 0f);

	private Quaternion leftRotation2 = Quaternion.Euler(-90f, 0f, 0f);

	private Quaternion rightRotation2 = Quaternion.Euler(-90f, 180f, 0f);

	private GameObject targetObj;

	/// <summary>
	/// Set after a chase toward the role finds its cell blocked, so the next probe skips chasing
	/// once; cleared when a leg starts.
	/// </summary>
	private bool isDirection;

	/// <summary>
	/// Start of the current TimeTask period; delay below is its length in whole seconds, 8 to 15
	/// because Random.Range excludes the upper int bound.
	/// </summary>
	private float delayTime;

	private int delay;

	private bool isSoundFirst = true;

	private float fps = 50f;

	/// <summary>
	/// A step happens once time reaches duration / fps = 0.5 / 50 = 0.01 s; at most one step is
	/// taken per FixedUpdate, so a 50-step leg takes at least 50 fixed updates.
	/// </summary>
	private float duration = 0.5f;

	private void Start()
	{
		this.delay = UnityEngine.Random.Range(8, 16);
		this.animator = transform.GetComponent<Animator>();
		this.stand();
		// Until Init runs, isBegin is false and FixedUpdate keeps the stand animation.
		Invoke("Init", 2.5f);
	}

	private void Init()
	{
		// None matches no direction, so the first random draw is always accepted.
		this.ChangeDirection(RoleDirection.None);
		// isMoveOver is still false here, so this call changes nothing; the first real probe
		// happens when FixedUpdate finds moveCount at 0.
		this.JudgeObj();
		this.isBegin = true;
		this.isPlayStart = true;
	}

	private void FixedUpdate()
	{
		// Only MainPlay moves the monster; the game-over modes set by OnTriggerEnter freeze it
		// where it stands.
		if (Config.currentMode == GameMode.MainPlay) {
			if (this.isBegin) {
				if (this.moveCount > 0) {
					this.walk();
					// Each case moves along one axis: Front +z, Back −z, Left −x, Right +x.
					switch (this.currentDirection) {
					case RoleDirection.Front:
						this.time += Time.deltaTime;
						if (this.time >= this.duration / this.fps) {
							transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z + this.walkSpeed);
							this.moveCount--;
							this.time = 0;
						}
						break;
					case RoleDirection.Back:
						this.time += Time.deltaTime;
						if (this.time >= this.duration / this.fps) {
							transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z - this.walkSpeed);
							this.moveCount--;
							this.time = 0;
						}
						break;
					case RoleDirection.Left:
						this.time += Time.deltaTime;
						if (this.time >= this.duration / this.fps) {
							transform.position = new Vector3(transform.position.x - this.walkSpeed, transform.position.y, transform.position.z);
							this.moveCount--;
							this.time = 0;
						}
						break;
					case RoleDirection.Right:
						this.time += Time.deltaTime;
						if (this.time >= this.duration / this.fps) {
							transform.position = new Vector3(transform.position.x + this.walkSpeed, transform.position.y, transform.position.z);
							this.moveCount--;
							this.time = 0;
						}
						break;
					}
				} else if (this.isIce) {
					this.isBegin = false;
					// Queued in Config.monsterObjQueue and deactivated, not destroyed; the ice box
					// takes its place.
					Config.monsterObjQueue.Enqueue(gameObject);
					gameObject.SetActive(false);
					GameObject iceBox = null;
					switch (this.currentDirection) {
					case RoleDirection.Front:
						// The box keeps the prefab's own height and takes the rotation from the
						// second set that matches the monster's facing.
						iceBox = Instantiate(this.iceBoxPre, new Vector3(transform.position.x, this.iceBoxPre.transform.position.y, transform.position.z), this.frontRotation2) as GameObject;
						break;
					case RoleDirection.Back:
						iceBox = Instantiate(this.iceBoxPre, new Vector3(transform.position.x, this.iceBoxPre.transform.position.y, transform.position.z), this.backRotation2) as GameObject;
						break;
					case RoleDirection.Left:
						iceBox = Instantiate(this.iceBoxPre, new Vector3(transform.position.x, this.iceBoxPre.transform.position.y, transform.position.z), this.leftRotation2) as GameObject;
						break;
					case RoleDirection.Right:
						iceBox = Instantiate(this.iceBoxPre, new Vector3(transform.position.x, this.iceBoxPre.transform.position.y, transform.position.z), this.rightRotation2) as GameObject;
						break;
					}
					// Registered under rounded x followed by rounded z, e.g. x 20 and z -30 give
					// "20-30", the key format JudgeObj builds for its probes.
					LocalCache.AddObject(Mathf.RoundToInt(transform.position.x).ToString() + Mathf.RoundToInt(transform.position.z).ToString(), iceBox);
				} else if (this.isMobao) {
					this.isBegin = false;
					// Prefab comes through Resource's cache under type key 204; the monster is
					// destroyed half a second after the item spawns.
					GameObject obj = Resource.GetGameObject("Items/MoboItem", 204);
					Instantiate(obj, new Vector3(transform.position.x, obj.transform.position.y, transform.position.z), obj.transform.rotation);
					Destroy(gameObject, 0.5f);
				} else {
					// Leg finished with no pending request; while the monster stays blocked,
					// JudgeObj runs again on every tick.
					this.isMoveOver = true;
					this.JudgeObj();
				}
				// Runs on every active tick, including ticks spent walking.
				this.TimeTask();
			} else
			if (!this.isAttack) {
				this.stand();
			}
		}
	}

	/// <summary>
	/// Chooses the next leg from the cell 10 units ahead. If it is occupied, the first block after
	/// isFirst starts a 3 s wait with one sound; after that, or at once when no wait is running, a
	/// different random direction is chosen with moveCount still 0, so the next tick probes again.
	/// If it is free, the monster may first turn toward a role on its row or column, then faces the
	/// direction and loads offset steps.
	/// </summary>
	private void JudgeObj()
	{
		if (this.isMoveOver) {
			switch (this.currentDirection) {
			case RoleDirection.Front:
				// Probe key is the next cell's rounded x and z concatenated, e.g. at (10, 20)
				// facing Front it is "1030".
				this.targetObj = LocalCache.GetPostionObject(Mathf.RoundToInt(transform.position.x).ToString() + (Mathf.RoundToInt(transform.position.z) + 10).ToString());
				break;
			case RoleDirection.Back:
				this.targetObj = LocalCache.GetPostionObject(Mathf.RoundToInt(transform.position.x).ToString() + (Mathf.RoundToInt(transform.position.z) - 10).ToString());
				break;
			case RoleDirection.Left:
				this.targetObj = LocalCache.GetPostionObject((Mathf.RoundToInt(transform.position.x) - 10).ToString() + Mathf.RoundToInt(transform.position.z).ToString());
				break;
			case RoleDirection.Right:
				this.targetObj = LocalCache.GetPostionObject((Mathf.RoundToInt(transform.position.x) + 10).ToString() + Mathf.RoundToInt(transform.position.z).ToString());
				break;
			}
			if (this.targetObj != null) {
				if (this.isFirst) {
					this.gameTime = Time.time;
					this.isFirst = false;
					this.isSoundFirst = true;
				}
				// Inside the 3 s window the monster stays put and isMoveOver stays true, so this
				// check repeats each tick.
				if (Time.time - this.gameTime < 3f) {
					if (this.isSoundFirst) {
						ComponentFactory.soundManager.PlayOneShot(8);
						this.isSoundFirst = false;
					}
					this.wait();
				} else {
					this.ChangeDirection(this.currentDirection);
				}
			} else {
				// Chase only if the previous chase was not just blocked; the helper overwrites
				// currentDirection when the role is aligned.
				if (!this.isDirection && this.JudgeRoleAndMonsterDirection()) {
					switch (this.currentDirection) {
					case RoleDirection.Front:
						this.targetObj = LocalCache.GetPostionObject(Mathf.RoundToInt(transform.position.x).ToString() + (Mathf.RoundToInt(transform.position.z) + 10).ToString());
						break;
					case RoleDirection.Back:
						this.targetObj = LocalCache.GetPostionObject(Mathf.RoundToInt(transform.position.x).ToString() + (Mathf.RoundToInt(transform.position.z) - 10).ToString());
						break;
					case RoleDirection.Left:
						this.targetObj = LocalCache.GetPostionObject((Mathf.RoundToInt(transform.position.x) - 10).ToString() + Mathf.RoundToInt(transform.position.z).ToString());
						break;
					case RoleDirection.Right:
						this.targetObj = LocalCache.GetPostionObject((Mathf.RoundToInt(transform.position.x) + 10).ToString() + Mathf.RoundToInt(transform.position.z).ToString());
						break;
					}
					// The cell toward the role is occupied, so the chase is dropped once and a
					// random other direction is picked; the next tick probes it with chasing
					// disabled.
					if (this.targetObj != null) {
						this.isDirection = true;
						this.ChangeDirection(this.currentDirection);
					} else {
						switch (this.currentDirection) {
						case RoleDirection.Front:
							transform.rotation = this.frontRotation;
							break;
						case RoleDirection.Back:
							transform.rotation = this.backRotation;
							break;
						case RoleDirection.Left:
							transform.rotation = this.leftRotation;
							break;
						case RoleDirection.Right:
							transform.rotation = this.rightRotation;
							break;
						}
						this.moveCount = this.offset;
						this.isDirection = false;
					}
				} else {
					switch (this.currentDirection) {
					case RoleDirection.Front:
						transform.rotation = this.frontRotation;
						break;
					case RoleDirection.Back:
						transform.rotation = this.backRotation;
						break;
					case RoleDirection.Left:
						transform.rotation = this.leftRotation;
						break;
					case RoleDirection.Right:
						transform.rotation = this.rightRotation;
						break;
					}
					this.moveCount = this.offset;
					this.isDirection = false;
				}
				this.isMoveOver = false;
			}
		}
	}

	/// <summary>
	/// Draws 1 to 4 (Random.Range excludes 5) and recurses when the draw equals current, so the
	/// result always differs from current; each draw repeats with chance 1/4.
	/// </summary>
	private void ChangeDirection(RoleDirection current)
	{
		int direction = UnityEngine.Random.Range(1, 5);
		switch (direction) {
		case 1:
			if (current != RoleDirection.Front) {
				this.currentDirection = RoleDirection.Front;
			} else {
				this.ChangeDirection(RoleDirection.Front);
			}
			break;
		case 2:
			if (current != RoleDirection.Back) {
				this.currentDirection = RoleDirection.Back;
			} else {
				this.ChangeDirection(RoleDirection.Back);
			}
			break;
		case 3:
			if (current != RoleDirection.Left) {
				this.currentDirection = RoleDirection.Left;
			} else {
				this.ChangeDirection(RoleDirection.Left);
			}
			break;
		case 4:
			if (current != RoleDirection.Right) {
				this.currentDirection = RoleDirection.Right;
			} else {
				this.ChangeDirection(RoleDirection.Right);
			}
			break;
		}
	}

	/// <summary>
	/// Each of these four helpers sets exactly one of the animator bools stand, wait, attack and
	/// walk to true and the other three to false.
	/// </summary>
	private void stand()
	{
		this.animator.SetBool("stand", true);
		this.animator.SetBool("wait", false);
		this.animator.SetBool("attack", false);
		this.animator.SetBool("walk", false);
	}

	private void wait()
	{
		this.animator.SetBool("stand", false);
		this.animator.SetBool("wait", true);
		this.animator.SetBool("attack", false);
		this.animator.SetBool("walk", false);
	}

	private void attack()
	{
		this.animator.SetBool("stand", false);
		this.animator.SetBool("wait", false);
		this.animator.SetBool("attack", true);
		this.animator.SetBool("walk", false);
	}

	private void walk()
	{
		this.animator.SetBool("stand", false);
		this.animator.SetBool("wait", false);
		this.animator.SetBool("attack", false);
		this.animator.SetBool("walk", true);
	}

	/// <summary>
	/// Every delay seconds, redrawn as 8 to 15 each time, raises isFirst so the next blocked probe
	/// pauses; delayTime starts at 0, so the first period counts from Time.time 0.
	/// </summary>
	private void TimeTask()
	{
		if (Time.time - this.delayTime > this.delay) {
			this.delay = UnityEngine.Random.Range(8, 16);
			this.isFirst = true;
			this.delayTime = Time.time;
		}
	}

	/// <summary>
	/// Only sets the flag; FixedUpdate acts once the current leg ends.
	/// </summary>
	public void startIce()
	{
		this.isIce = true;
	}

	/// <summary>
	/// Resumes movement and clears the ice request; isMobao is left as it is.
	/// </summary>
	public void StartBegin()
	{
		this.isBegin = true;
		this.isIce = false;
	}

	public void StartMobao()
	{
		this.isMobao = true;
	}

	/// <summary>
	/// On touching a Person-tagged collider after Init, turns toward the role, attacks and ends
	/// play. With equal yaws the monster turns to the role's yaw + 180; a 90 or 270 difference
	/// turns it only if the role is moving; a 180 difference keeps its facing. Example: monster yaw
	/// 90, role yaw 0, role moving gives a difference of 90, so the monster turns to 180.
	/// </summary>
	private void OnTriggerEnter(Collider col)
	{
		if (col.gameObject.tag == ElementTag.Person.ToString() && this.isPlayStart) {
			Quaternion roleRotation = ComponentFactory.inputManager.GetRoleRotation();
			bool isRoleStop = ComponentFactory.inputManager.isRoleStop();
			if (Mathf.RoundToInt(transform.rotation.eulerAngles.y) - Mathf.RoundToInt(roleRotation.eulerAngles.y) == 0) {
				transform.rotation = Quaternion.Euler(0f, Mathf.RoundToInt(roleRotation.eulerAngles.y) + 180, 0f);
			} else
			if (Mathf.Abs(Mathf.Abs(Mathf.RoundToInt(transform.rotation.eulerAngles.y)) - Mathf.Abs(Mathf.RoundToInt(roleRotation.eulerAngles.y))) == 90 || Mathf.Abs(Mathf.Abs(Mathf.RoundToInt(transform.rotation.eulerAngles.y)) - Mathf.Abs(Mathf.RoundToInt(roleRotation.eulerAngles.y))) == 270) {
				if (!isRoleStop) {
					transform.rotation = Quaternion.Euler(0f, Mathf.RoundToInt(roleRotation.eulerAngles.y) + 180, 0f);
				}
			}
			this.attack();
			ComponentFactory.soundManager.PlayWalk(1);
			// GameOver2 halts FixedUpdate movement at once; TimerGameOver switches to GameOver one
			// second later.
			Config.currentMode = GameMode.GameOver2;
			Invoke("TimerGameOver", 1f);
		}
	}

	private void TimerGameOver()
	{
		Config.currentMode = GameMode.GameOver;
		// Index 8 is the non-looping xuesefail track in SoundManager.
		ComponentFactory.soundManager.PlayLevelBgMusic(8);
	}

	/// <summary>
	/// Aligned means equal rounded x (column) or equal rounded z (row), with x tested first; equal
	/// positions give Back. Returns false and leaves currentDirection unchanged otherwise.
	/// </summary>
	private bool JudgeRoleAndMonsterDirection()
	{
		Vector3 position = ComponentFactory.inputManager.GetRoleObj().transform.position;
		if (Mathf.RoundToInt(position.x) == Mathf.RoundToInt(transform.position.x)) {
			if (position.z - transform.position.z > 0f) {
				this.currentDirection = RoleDirection.Front;
			} else {
				this.currentDirection = RoleDirection.Back;
			}
			return true;
		}
		if (Mathf.RoundToInt(position.z) == Mathf.RoundToInt(transform.position.z)) {
			if (position.x - transform.position.x > 0f) {
				this.currentDirection = RoleDirection.Right;
			} else {
				this.currentDirection = RoleDirection.Left;
			}
			return true;
		}
		return false;
	}
}
