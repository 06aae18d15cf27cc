/*
 * Drives a grid-walking boss in Unity: after a 2.5 s start delay it walks in straight segments of
 * one grid cell, then looks at the next cell in its current direction to decide whether to smash a
 * box or stone, wait, turn randomly, or turn toward the player when they share a row or column.
 * FixedUpdate advances the walk step by step and, when a segment ends, applies pending
 * magic-explosion damage and slow effects before calling JudgeObj. Update handles the berserk
 * phase below 300 HP and lifts the floating damage text. External code calls slow, StartMobao,
 * StartBegin and Kouxue to affect it, and touching the player ends the game.
 */
using UnityEngine;
using System.Collections.Generic;

public class Boss2AI : MonoBehaviour {
	private int moveCount = 0;//走动次数
	private RoleDirection currentDirection;
	/// <summary>
	/// Each movement step adds walkSpeed, and one segment is offset steps: 0.2 × 50 = 10 units,
	/// which is the grid spacing JudgeObj uses in its ±10 position keys.
	/// </summary>
	private float walkSpeed =0.2f ;
	private int offset = 50;
	private bool isMoveOver = false;
	private bool isBegin = false;
	private float gameTime =0f;	

	private Quaternion frontRotation = Quaternion.Euler( new Vector3( 0,0,0 ));
	private Quaternion backRotation = Quaternion.Euler( new Vector3( 0,180,0 ));
	private Quaternion leftRotation = Quaternion.Euler( new Vector3( 0,-90,0 ));
	private Quaternion rightRotation = Quaternion.Euler( new Vector3( 0,90,0 ));

	private Quaternion frontRotation2 = Quaternion.Euler( new Vector3( -90,0,0 ));
	private Quaternion backRotation2 = Quaternion.Euler( new Vector3( -90,180,0 ));
	private Quaternion leftRotation2 = Quaternion.Euler( new Vector3( -90,270,0 ));
	private Quaternion rightRotation2 = Quaternion.Euler( new Vector3( -90,90,0 ));

	private RoleDirection guaiWuDirection;
	
	private int frontCount;
	private int backCount;
	private int leftCount;
	private int rightCount;

	/// <summary>
	/// Kouxue subtracts damage from this; at 300 or below Update enters the berserk phase, and at 0
	/// or below the boss dies.
	/// </summary>
	private float boss2Hp = 800f;
	private Animation animation;
	private bool isFirst = false;
	private bool isIce = false;
	private bool isMobao = false;
	private bool isAttack = false;
	private bool isPlayStart = false;

	string oriPosition;
	
	public AnimationClip idle;
	public AnimationClip run;
	public AnimationClip attack1;

	private bool isKuangBao = false;
	private bool isStatus = true;
	private int kuangbaointerval = 10;
	 
	private bool isSlow = false;
	private float slowTime = 0f;
	private Camera mCamera;

	private float kuangbaotime;
	
	private bool isKouxueAnimation = false;
	private GameObject kouxueObj;
	private float kouxueAnimTime;

	private bool isSlowFirst =  false;
	public Texture2D boss2_ice;
	public Texture2D boss2_normal;
	private GameObject boss2SubObj;
	
	private bool isYun = false;

	private float time =0;
	/// <summary>
	/// A step is taken once time reaches duration/fps = 0.5/50 = 0.01 s, so the 50 steps of a
	/// segment take at least 0.5 s.
	/// </summary>
	private float fps = 50f;
	private float duration = 0.5f;
	private GameObject targetObj;
	
	private bool isDirection = false;

	private float delayTime = 0f;
	private int delay = 0;

	void Start () {
		// Random.Range with ints excludes the upper bound, so the delay TimeTask first compares
		// against is 8 to 15 seconds.
		delay = Random.Range(8,16);
		animation = transform.GetComponent<Animation>();
		stand();
		// Until Init runs, isBegin stays false, so FixedUpdate only keeps the idle animation
		// playing.
		Invoke("Init",2.5f);
	}


	void Init(){
		// Passing None means the first random pick is never rejected, so a direction is set before
		// JudgeObj reads it.
		ChangeDirection(RoleDirection.None);
		JudgeObj();
		isBegin = true;
		isPlayStart = true;
	}

	void Update(){
		if(Config.currentMode == GameMode.MainPlay){
			if(isBegin){
				if(isStatus){
					// isStatus makes this check fire only once, and the berserk timer starts from
					// that moment.
					if(boss2Hp <= 300f){
						isKuangBao = true;
						isStatus = false;
						kuangbaotime = Time.time;
					}
				}
				if(isKuangBao){
					// Once berserk, Boss2Yun is called each time the interval passes, and the next
					// interval is drawn from 10 to 19 seconds.
					if(Time.time - kuangbaotime > kuangbaointerval){
						ComponentFactory.inputManager.Boss2Yun();
						kuangbaointerval = Random.Range(10,20);
						kuangbaotime = Time.time;
					}
				}
				if(isKouxueAnimation){
					if(kouxueObj != null){
						// The damage text climbs 0.2 up and about 0.43 forward per tick of at
						// least 0.01 s; once it is more than 7 units above the boss, it and every
						// object tagged 3DText are destroyed.
						if(Time.time - kouxueAnimTime > 0.01f){
							kouxueObj.transform.position = new Vector3(kouxueObj.transform.position.x,kouxueObj.transform.position.y + 0.2f,kouxueObj.transform.position.z + 0.42800003f );
						if(kouxueObj.transform.position.y - transform.position.y > 7){
							isKouxueAnimation = false;
							GameObject[] gameObjs = GameObject.FindGameObjectsWithTag("3DText");
							Destroy(kouxueObj);
							for(int i = 0; i < gameObjs.Length; i++){
								Destroy( gameObjs[i]);
							}
						}
						kouxueAnimTime = Time.time;
					}
					}
				}
			}
		}
	}
	
	void FixedUpdate () {
		if(Config.currentMode == GameMode.MainPlay){
			if(isBegin){
				// While steps remain, the boss keeps walking; JudgeObj is reached only when
				// moveCount hits zero, at a cell boundary.
				if(moveCount > 0){
					walk ();
					switch(currentDirection){
						case RoleDirection.Front:
							time += Time.deltaTime;
							// In FixedUpdate Time.deltaTime is the fixed timestep, so with a
							// timestep above 0.01 s one step is taken every tick.
							if(time >= duration/fps){ //50帧 秒
								transform.position = new Vector3(transform.position.x , transform.position.y, transform.position.z + walkSpeed);
								moveCount --;
								time = 0;
							}
							break;
						case RoleDirection.Back:
							time += Time.deltaTime;
							if(time >= duration/fps){
								transform.position = new Vector3(transform.position.x , transform.position.y, transform.position.z - walkSpeed);
								moveCount --;
								time = 0;
							}
							break;
						case RoleDirection.Left:
							time += Time.deltaTime;
							if(time >= duration/fps){
								transform.position = new Vector3(transform.position.x - walkSpeed , transform.position.y, transform.position.z);
								moveCount --;
								time = 0;
							}
							break;
						case RoleDirection.Right:
							time += Time.deltaTime;
							if(time >= duration/fps){
								transform.position = new Vector3(transform.position.x + walkSpeed , transform.position.y, transform.position.z);
								moveCount --;
								time = 0;
							}
							break;
					}
				}else{
					// Explosion damage is applied only at a segment end, so StartMobao takes
					// effect once the current walk finishes.
					if (isMobao) {
						isBegin = false;
						GameObject moboGameObj = Resource.GetGameObject ("Items/MoboItem", 204);
						Instantiate (moboGameObj, new Vector3 (transform.position.x, moboGameObj.transform.position.y, transform.position.z), moboGameObj.transform.rotation);
						ComponentFactory.soundManager.PlayOneShot (7);

						// Kouxue returns true once health is at or below zero.
						if (Kouxue (Config.ArcaneExplosionhurt)) {
							ComponentFactory.soundManager.PlayLevelBgMusic (7);
							Instantiate (Resources.Load ("GameResource/Item/Boss2_chest"));
							Config.currentMode = GameMode.None;
							Destroy (gameObject, 0.5f);
						} else {
							Invoke ("StopMobao", 1f);
						}
					} else {
						// A slow hit halves speed and doubles steps, which still covers 10 units
						// per segment (0.1 × 100), so the grid alignment holds.
						if(!isSlowFirst){
						if (isSlow) { //减速掷中
							offset = offset * 2;
							walkSpeed = walkSpeed / 2;
							isSlow = false;
							isSlowFirst = true;
							  
						}
						} else {
							// The slow effect is undone at the first segment end at least 4 s
							// after slow() was called, and the normal texture is put back.
							if (Time.time - slowTime > 4 && isSlowFirst) {
								offset = offset / 2;
								walkSpeed = walkSpeed * 2;

								boss2SubObj.renderer.materials [0].mainTexture = boss2_normal;
								isSlowFirst = false;
								isSlow = false;

							}
						} 

						// isMoveOver must be set first, because JudgeObj does nothing unless it is
						// true.
						isMoveOver = true;
						JudgeObj();	
					}
				}
				// TimeTask runs every tick while active and periodically sets isFirst, which gives
				// the boss its next 3 s pause when blocked.
				TimeTask();

			}else {
				// While stopped by an explosion or by the start delay the boss idles, but not
				// during its smash, so that animation is not cut off.
				if(!isAttack){
					stand();
				}
			}
			
		}
	}

	/// <summary>
	/// Called 1 s after an explosion the boss survives, so it resumes walking and can receive the
	/// next explosion.
	/// </summary>
	void StopMobao(){
		isBegin = true;
		isMobao = false;
	}

	public float GetBossHp(){
		return boss2Hp;
	}

	/// <summary>
	/// Runs at each cell boundary; whenever it leaves moveCount at zero, isMoveOver stays true and
	/// the next FixedUpdate calls it again with the state it left.
	/// </summary>
	void JudgeObj(){
		if(isMoveOver){
			switch(currentDirection){
				case RoleDirection.Front:
					// Keys are rounded x and z joined as strings, e.g. boss at (20, 30) facing
					// Front looks up "2040".
					targetObj = LocalCache.GetPostionObject(Mathf.RoundToInt(transform.position.x ).ToString() + (Mathf.RoundToInt(transform.position.z ) + 10).ToString() );
					break;
				case RoleDirection.Back:
					targetObj = LocalCache.GetPostionObject(Mathf.RoundToInt(transform.position.x ).ToString() + (Mathf.RoundToInt(transform.position.z ) - 10).ToString() );
					break;
				case RoleDirection.Left:
					targetObj = LocalCache.GetPostionObject((Mathf.RoundToInt(transform.position.x ) - 10).ToString() + Mathf.RoundToInt(transform.position.z ).ToString() );
					break;
				case RoleDirection.Right:
					targetObj = LocalCache.GetPostionObject((Mathf.RoundToInt(transform.position.x ) + 10).ToString() + Mathf.RoundToInt(transform.position.z ).ToString() );
					break;
			}
			// A successful smash pauses movement for 2 s, so the rest of the decision is skipped.
			if(Boss2Attack(targetObj)){
				return;
			}
			if(targetObj != null){
				if(isFirst){
					gameTime = Time.time;
					isFirst = false;
				}

				// A blocked boss idles for 3 s after isFirst was last raised, then picks a random
				// other direction; moveCount stays zero, so the next tick checks the new
				// direction.
				if(Time.time - gameTime < 3){
					wait();
				}else{
					ChangeDirection(currentDirection);
				}

			}else{
				// isDirection is set when steering toward the player was blocked; it makes the
				// next free-cell check keep the random direction instead of steering back toward
				// the same block.
				if(!isDirection){
					// On success this has already replaced currentDirection with the direction
					// toward the player, so the cell ahead must be looked up again.
					if(JudgeRoleAndMonsterDirection()){
						switch(currentDirection){
							case RoleDirection.Front:
								targetObj = LocalCache.GetPostionObject(Mathf.RoundToInt(transform.position.x ).ToString() + (Mathf.RoundToInt(transform.position.z ) + 10).ToString() );
								break;
							case RoleDirection.Back:
								targetObj = LocalCache.GetPostionObject(Mathf.RoundToInt(transform.position.x ).ToString() + (Mathf.RoundToInt(transform.position.z ) - 10).ToString() );
								break;
							case RoleDirection.Left:
								targetObj = LocalCache.GetPostionObject((Mathf.RoundToInt(transform.position.x ) - 10).ToString() + Mathf.RoundToInt(transform.position.z ).ToString() );
								break;
							case RoleDirection.Right:
								targetObj = LocalCache.GetPostionObject((Mathf.RoundToInt(transform.position.x ) + 10).ToString() + Mathf.RoundToInt(transform.position.z ).ToString() );
								break;
						}
						if(Boss2Attack(targetObj)){
							return;
						}
						if(targetObj != null){
							isDirection = true;
							ChangeDirection(currentDirection);
						}else{
							switch(currentDirection){
								case RoleDirection.Front:
									transform.rotation = frontRotation;
									break;
								case RoleDirection.Back:
									transform.rotation = backRotation;
									break;
								case RoleDirection.Left:
									transform.rotation = leftRotation;
									break;
								case RoleDirection.Right:
									transform.rotation = rightRotation;
									break;
							}
							// Starts a full segment in the chosen direction and turns the model to
							// face it.
							moveCount = offset;
							isDirection = false;
						} 
					}else{
						switch(currentDirection){
							case RoleDirection.Front:
								transform.rotation = frontRotation;
								break;
							case RoleDirection.Back:
								transform.rotation = backRotation;
								break;
							case RoleDirection.Left:
								transform.rotation = leftRotation;
								break;
							case RoleDirection.Right:
								transform.rotation = rightRotation;
								break;
						}
						moveCount = offset;
						isDirection = false;
					}
				}else{
					switch(currentDirection){
						case RoleDirection.Front:
							transform.rotation = frontRotation;
							break;
						case RoleDirection.Back:
							transform.rotation = backRotation;
							break;
						case RoleDirection.Left:
							transform.rotation = leftRotation;
							break;
						case RoleDirection.Right:
							transform.rotation = rightRotation;
							break;
					}
					moveCount = offset;
					isDirection = false;
				}
				// Clears the flag only after a free cell was found, which stops the repeated calls
				// from FixedUpdate.
				isMoveOver = false;
			}
		}
	}

	/// <summary>
	/// Only box or stone cells can be smashed, with a 29% chance per check (values 71 to 99 out of
	/// 0 to 99).
	/// </summary>
	bool Boss2Attack(GameObject targetObj){
		if(targetObj != null){
			if(targetObj.tag == ElementTag.Box.ToString() || targetObj.tag == ElementTag.Stone.ToString()){
				int value = Random.Range (0, 100);
				if (value > 70) {
					isAttack = true;
					attack ();
					// The key follows the same x-then-z format JudgeObj uses, so the smashed cell
					// is removed from both caches and later reads as free.
					string key = Mathf.RoundToInt (targetObj.transform.position.x).ToString () + Mathf.RoundToInt (targetObj.transform.position.z).ToString ();
					LocalCache.RemoveCloneObject (key);
					LocalCache.RemoveObject(key);
					GameObject bomGo = Resource.GetGameObject ("Items/FireBomb", 200);
					GameObject obj = Instantiate (bomGo, targetObj.transform.position, targetObj.transform.rotation) as GameObject;
					// Stopping here makes FixedUpdate skip movement until RecoverWalk runs 2 s
					// later; the fire effect is destroyed at the same time.
					isBegin = false;
					Invoke ("RecoverWalk", 2f);
					Destroy (targetObj); 
					Destroy (obj, 2);
					targetObj = null;
					return true;
				}
			}
		}
		return false;
	}

	void RecoverWalk(){
		isAttack = false;
		isBegin = true;
	}
	/// <summary>
	/// Picks 1 to 4 at random; if the pick equals the direction passed in, it calls itself again,
	/// so the result always differs from current.
	/// </summary>
	void ChangeDirection(RoleDirection current){
		int index = Random.Range (1, 5);
		switch (index) {
		case 1:
				if(current != RoleDirection.Front){
					currentDirection = RoleDirection.Front;
				}else{
					ChangeDirection(RoleDirection.Front);
				}
				break;
			case 2:
				if(current != RoleDirection.Back){
					currentDirection = RoleDirection.Back;
				}else{
					ChangeDirection(RoleDirection.Back);
				}
				break;
			case 3:
				if(current != RoleDirection.Left){
					currentDirection = RoleDirection.Left;
				}else{
					ChangeDirection(RoleDirection.Left);
				}
				break;
			case 4:
				if(current != RoleDirection.Right){
					currentDirection = RoleDirection.Right;
				}else{
					ChangeDirection(RoleDirection.Right);
				}
				break;
		}
	}
	

	void stand(){
		animation.Play ("Orc_Idle", PlayMode.StopAll);
	}
	void wait(){
		animation.Play ("Orc_Idle", PlayMode.StopAll);
	}

	void attack(){
		animation.Play ("Orc_Attack01", PlayMode.StopAll);
	}
	void attack2(){
		animation.Play ("Orc_Attack02", PlayMode.StopAll);
	}

	void walk(){
		animation.Play ("Orc_Run", PlayMode.StopAll);
	}


	/// <summary>
	/// When the random delay passes, a new 8 to 15 s delay is drawn and isFirst is raised so the
	/// next blocked check starts a new wait.
	/// </summary>
	void TimeTask(){

		if (Time.time - delayTime > delay) {
			delay = Random.Range (8, 16);
			isFirst = true;
			delayTime = Time.time;
		}
	}

//是否寒冷射击
	public void startIce(){
		isIce = true;
	}

//是否处于冰冻状态
	public void StartBegin(){
		isBegin = true;
		isIce = false;
	}
//是否秘奥射击
	public void StartMobao(){
		isMobao = true;
	}
	/// <summary>
	/// Swaps the ice texture on the object tagged Boss2_sub and records the time; FixedUpdate
	/// applies the speed change at the next segment end.
	/// </summary>
	public void slow(){
		isSlow = true;
		boss2SubObj = GameObject.FindGameObjectWithTag (ElementTag.Boss2_sub.ToString ());
		boss2SubObj.renderer.materials[0].mainTexture = boss2_ice;
		slowTime = Time.time;
	}


	/// <summary>
	/// Damage shown in the floating text is first scaled by the stored ratio (default 1).
	/// </summary>
	public bool Kouxue(float value){
		value *= GameData.GetFloat(GameKey.JingshenBili.ToString(),1f);
		GameObject obj = Resources.Load("GameResource/3DText") as GameObject;
		kouxueObj = Instantiate(obj, new Vector3(transform.position.x,transform.position.y + 2f,transform.position.z),obj.transform.rotation) as GameObject;
		kouxueObj.GetComponent<MeshRenderer>().materials[0].color = Color.red;
		TextMesh textMesh = kouxueObj.GetComponent<TextMesh>();
		Config.iconTime = Time.time;
		if (Config.currentItemList.Contains(ItemType.Potence)) {
			// With the Potence item held, the hit is ×1.2 and truncated, e.g. 100 becomes 120, and
			// the item is used up and its particles stopped.
			value = (int)(value * 1.2f);
			Config.currentBossStatus = BossStatus.Baoji;
			GameObject potenceItemObj = GameObject.FindGameObjectWithTag(ElementTag.PotenceItem.ToString());
			potenceItemObj.particleEmitter.emit = false;
			Config.currentItemList.Remove(ItemType.Potence);
		} else {
			Config.currentBossStatus = BossStatus.Kouxue;
		}
		boss2Hp -= value;
		textMesh.text = "-" + value;
		Config.kouxueValue = textMesh.text;
		// Font size follows the horizontal GUI scale, 40 at scale 1.
		textMesh.fontSize = (int)(40 * GUIConfig.scaleX);
		isKouxueAnimation = true;

		// The kill counter is saved once and HP is clamped to zero, so GetBossHp never reports a
		// negative value.
		if(boss2Hp <= 0){ 
			int shaBossCount = GameData.GetInt (GameKey.ShaBossCount.ToString (), 0);
			shaBossCount ++ ;
			GameData.SetInt (GameKey.ShaBossCount.ToString (),shaBossCount);
			GameData.Flush ();

			boss2Hp = 0f;

			return true;
		}
		return false;
	}
	
	void OnTriggerEnter(Collider col){
		if(col.gameObject.tag == ElementTag.Person.ToString()){
			if(isPlayStart){
				//攻击
				Quaternion roleRotation = ComponentFactory.inputManager.GetRoleRotation ();
				// If the boss faces the same rounded yaw as the player, it turns 180° to face them
				// before attacking.
				if(Mathf.RoundToInt(transform.rotation.eulerAngles.y) - Mathf.RoundToInt(roleRotation.eulerAngles.y) == 0){
					transform.rotation = Quaternion.Euler( new Vector3( 0, Mathf.RoundToInt(roleRotation.eulerAngles.y) + 180,0 ));
				}
				attack();
				//BGM 攻击
				ComponentFactory.soundManager.PlayOneShot(7);
				//死亡次数
				int value = GameData.GetInt (GameKey.DeadTimeCount.ToString (), 0);
				value ++ ;
				GameData.SetInt (GameKey.DeadTimeCount.ToString (), value);
				GameData.Flush ();

				// GameOver2 ends MainPlay at once, which stops this script's Update and
				// FixedUpdate; BloodGameOver follows 1 s later.
				Config.currentMode = GameMode.GameOver2;
				Invoke("TimerGameOver",1);
			}
		}
	}
	
	void TimerGameOver(){
		Config.currentMode = GameMode.BloodGameOver;
		ComponentFactory.soundManager.PlayLevelBgMusic(8);
	}


	/// <summary>
	/// Compares rounded positions; a shared x column sets Front or Back from the sign of the z
	/// difference, a shared z row sets Right or Left from x, and false leaves currentDirection
	/// unchanged.
	/// </summary>
	bool JudgeRoleAndMonsterDirection(){
		Vector3 vec = ComponentFactory.inputManager.GetRoleObj().transform.position;
		if(Mathf.RoundToInt(vec.x) == Mathf.RoundToInt(transform.position.x)){
			
			if(vec.z - transform.position.z > 0){
				currentDirection = RoleDirection.Front;
			}else{
				currentDirection = RoleDirection.Back;
			}
			return true;
			
		}else if(Mathf.RoundToInt(vec.z) == Mathf.RoundToInt(transform.position.z)){
			
			if(vec.x - transform.position.x > 0){
				currentDirection = RoleDirection.Right;
			}else{
				currentDirection = RoleDirection.Left;
			}
			return true;
		}
		return false;
	}


}
