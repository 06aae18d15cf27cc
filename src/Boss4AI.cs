/*
 * Runs one boss enemy on a 10-unit grid, looking up occupied cells in LocalCache by string keys.
 * FixedUpdate walks one cell at a time in small steps. After each finished cell it handles a
 * pending blast, applies or ends a slow, and lets JudgeObj choose the next heading from blocked
 * cells, alignment with the player role and random turns. Update separately fires a projectile
 * every few seconds, schedules a 49-item fire rain around the role, and floats the damage text
 * spawned by Kouxue. Clearing isBegin pauses all of this until TimerAttack, StopMobao or
 * StartBegin sets it again.
 */
using UnityEngine;

/// <summary>
/// Grid boss driven by two loops: Update runs timed attacks and the damage-text float, FixedUpdate
/// runs stepwise walking, blast handling and slow expiry. Nothing acts until Init, 2.5 s after Start,
/// sets isBegin.
/// </summary>
public class Boss4AI : MonoBehaviour {

	/// <summary>
	/// Distance of one step. With offset steps per cell, 0.2 × 50 = 10 units, exactly one grid
	/// cell. slow() halves this and doubles offset, so a cell is still 0.1 × 100 = 10 units but
	/// takes twice as many steps.
	/// </summary>
	private float walkSpeed = 0.2f;
	/// <summary>
	/// Steps left in the current cell move. FixedUpdate reconsiders blasts, slows and heading only
	/// when this reaches 0.
	/// </summary>
	private int moveCount;
	/// <summary>
	/// Steps per cell, copied into moveCount each time a new cell move starts.
	/// </summary>
	private int offset = 50;
	/// <summary>
	/// Heading used both for stepping and for building the key of the cell ahead in JudgeObj.
	/// </summary>
	private RoleDirection currentDirection;
	/// <summary>
	/// Set just before JudgeObj runs in FixedUpdate and cleared once a new move has been started;
	/// JudgeObj does nothing while it is false.
	/// </summary>
	private bool isMoveOver;
	
	/// <summary>
	/// Yaw for each heading, applied when a cell move starts; front faces +z, matching the +z steps
	/// of RoleDirection.Front.
	/// </summary>
	private Quaternion frontRotation = Quaternion.Euler(new Vector3(0f, 0f, 0f));
	private Quaternion backRotation = Quaternion.Euler(new Vector3(0f, 180f, 0f));
	private Quaternion leftRotation = Quaternion.Euler(new Vector3(0f, -90f, 0f));
	private Quaternion rightRotation = Quaternion.Euler(new Vector3(0f, 90f, 0f));
	
	private Quaternion frontRotation2 = Quaternion.Euler(new Vector3(-90f, 0f, 0f));
	private Quaternion backRotation2 = Quaternion.Euler(new Vector3(-90f, 180f, 0f));
	private Quaternion leftRotation2 = Quaternion.Euler(new Vector3(-90f, 270f, 0f));
	private Quaternion rightRotation2 = Quaternion.Euler(new Vector3(-90f, 90f, 0f));
	
	/// <summary>
	/// While false, FixedUpdate only shows the idle pose (unless an attack is playing) and Update
	/// runs no timers.
	/// </summary>
	private bool isBegin;
	/// <summary>
	/// Start of the current waiting period in front of a blocked cell; it is reset whenever
	/// TimeTask raises isFirst.
	/// </summary>
	private float gameTime;
	private RoleDirection guaiWuDirection;

	private int frontCount;
	private int backCount;
	private int leftCount;
	private int rightCount;
	
	
	private Animation animation;
	/// <summary>
	/// Raised by TimeTask every 8 to 15 s. The next blocked cell then restarts the 3 s wait.
	/// </summary>
	private bool isFirst;
	
	private bool isIce;
	private bool isMobao;
	
	private float boss4Hp = 1000f;

	/// <summary>
	/// True between a projectile shot and TimerAttack, so FixedUpdate does not cut the attack
	/// animation with the idle pose.
	/// </summary>
	private bool isAttack;

	/// <summary>
	/// Set by Init; before that, OnTriggerEnter ignores contact with the role.
	/// </summary>
	private bool isPlayStart;

	private string oriPosition;

	public AnimationClip idle, run, attack1;

	private Camera mCamera;

	/// <summary>
	/// Seeds delay here so that TimeTask's first period is also a whole number from 8 to 15 s.
	/// </summary>
	void Start () {
		mCamera = ComponentFactory.inputManager.GetMainCamera();
		delay = Random.Range(8, 16);
		animation = transform.GetComponent<Animation>();
		stand();
		// Movement and timers wait 2.5 s; Init starts them.
		Invoke("Init", 2.5f);
	}
	
	void Update() {
		if (Config.currentMode == GameMode.MainPlay) {
		
			if (isBegin) {
				
				// Special attack: two warning prefabs are shown for 4 s and the fire rain falls 6
				// s after the warning.
				if (Time.time - dazhaoTime > dazhaoInterval) {
					GameObject tip1 = (GameObject)Instantiate(Resources.Load("Tips/Boss4Tip1"));
					GameObject tip2 = (GameObject)Instantiate(Resources.Load("Tips/Boss4Tip2"));
					Destroy(tip1, 4f);
					Destroy(tip2, 4f);
					Invoke("FireItem", 6f);
					// Integer Range excludes 35, so the next interval is between the current one
					// and 34 s. For example, 20 can become any value from 20 to 34, and the
					// interval never shrinks.
					dazhaoInterval = Random.Range(dazhaoInterval, 35);
					dazhaoTime = Time.time;
				}
				
				// The text only rises while isBegin is true, so it pauses during attacks and
				// blasts.
				if (isKouxueAnimation) {
					if (kouxueObj != null) {
						// Every 0.01 s or more, the text moves up 0.2 and forward 0.428 in z.
						if (Time.time - kouxueAnimTime > 0.01f) {
							kouxueObj.transform.position = new Vector3(kouxueObj.transform.position.x,  kouxueObj.transform.position.y + 0.2f, kouxueObj.transform.position.z + 0.428f);
							// Once it is more than 7 units above the boss, the text is removed
							// together with every object tagged 3DText.
							if (kouxueObj.transform.position.y - transform.position.y > 7) {
								isKouxueAnimation = false;
								GameObject[] allClones = GameObject.FindGameObjectsWithTag("3DText");
								Destroy(kouxueObj);
								for (int i = 0; i < allClones.Length; i ++) {
									Destroy(allClones[i]);
								}
							}
							kouxueAnimTime = Time.time;
						}
					}
				}
				
				// The projectile attack fires invertalTime seconds after boss4Time, which Init and
				// TimerAttack set.
				if (Time.time - boss4Time > invertalTime) {
					GameObject shootObj = Resource.GetGameObject("Items/Boss4Shoot", 111);
					Instantiate(shootObj, transform.position, transform.rotation);
					isAttack = true;
					attack();
					// Pauses walking and the Update timers until TimerAttack runs 1.5 s later.
					isBegin = false;

					Invoke ("TimerAttack", 1.5f);
				}
			}
		}
	}

	/// <summary>
	/// Resumes both loops and restarts the projectile timer from now.
	/// </summary>
	void TimerAttack() {
		isBegin = true;
		isAttack = false;
		boss4Time = Time.time;
		invertalTime = Random.Range(4, 5);
	}

	/// <summary>
	/// Reads the role position when it runs, 6 s after the warning. It drops one item 50 units
	/// above each of 49 points: x offsets −30 to 30 and z offsets 0, ±10, ±20, ±30, a 7 × 7 block
	/// centred on the role.
	/// </summary>
	void FireItem() {
		GameObject role = ComponentFactory.inputManager.GetRoleObj();
		Vector3[] itemPos = new Vector3[]{new Vector3(role.transform.position.x - 30, role.transform.position.y + 50f, role.transform.position.z), 
			new Vector3(role.transform.position.x - 30, role.transform.position.y + 50, role.transform.position.z + 30), 
			new Vector3(role.transform.position.x - 30, role.transform.position.y + 50, role.transform.position.z + 20), 
			new Vector3(role.transform.position.x - 30, role.transform.position.y + 50, role.transform.position.z + 10), 
			new Vector3(role.transform.position.x - 30, role.transform.position.y + 50, role.transform.position.z - 10), 
			new Vector3(role.transform.position.x - 30, role.transform.position.y + 50, role.transform.position.z - 20), 
			new Vector3(role.transform.position.x - 30, role.transform.position.y + 50, role.transform.position.z - 30), 
			new Vector3(role.transform.position.x - 20, role.transform.position.y + 50, role.transform.position.z), 
			new Vector3(role.transform.position.x - 20, role.transform.position.y + 50, role.transform.position.z + 30), 
			new Vector3(role.transform.position.x - 20, role.transform.position.y + 50, role.transform.position.z + 20), 
			new Vector3(role.transform.position.x - 20, role.transform.position.y + 50, role.transform.position.z + 10), 
			new Vector3(role.transform.position.x - 20, role.transform.position.y + 50, role.transform.position.z - 10), 
			new Vector3(role.transform.position.x - 20, role.transform.position.y + 50, role.transform.position.z - 20), 
			new Vector3(role.transform.position.x - 20, role.transform.position.y + 50, role.transform.position.z - 30), 
			new Vector3(role.transform.position.x - 10, role.transform.position.y + 50, role.transform.position.z), 
			new Vector3(role.transform.position.x - 10, role.transform.position.y + 50, role.transform.position.z + 30), 
			new Vector3(role.transform.position.x - 10, role.transform.position.y + 50, role.transform.position.z + 20), 
			new Vector3(role.transform.position.x - 10, role.transform.position.y + 50, role.transform.position.z + 10), 
			new Vector3(role.transform.position.x - 10, role.transform.position.y + 50, role.transform.position.z - 10), 
			new Vector3(role.transform.position.x - 10, role.transform.position.y + 50, role.transform.position.z - 20),
			new Vector3(role.transform.position.x - 10, role.transform.position.y + 50, role.transform.position.z - 30),
			new Vector3(role.transform.position.x, role.transform.position.y + 50, role.transform.position.z), 
			new Vector3(role.transform.position.x, role.transform.position.y + 50, role.transform.position.z + 30), 
			new Vector3(role.transform.position.x, role.transform.position.y + 50, role.transform.position.z + 20), 
			new Vector3(role.transform.position.x, role.transform.position.y + 50, role.transform.position.z + 10), 
			new Vector3(role.transform.position.x, role.transform.position.y + 50, role.transform.position.z - 10), 
			new Vector3(role.transform.position.x, role.transform.position.y + 50, role.transform.position.z - 20), 
			new Vector3(role.transform.position.x, role.transform.position.y + 50, role.transform.position.z - 30), 
			new Vector3(role.transform.position.x + 10, role.transform.position.y + 50, role.transform.position.z), 
			new Vector3(role.transform.position.x + 10, role.transform.position.y + 50, role.transform.position.z + 30), 
			new Vector3(role.transform.position.x + 10, role.transform.position.y + 50, role.transform.position.z + 20), 
			new Vector3(role.transform.position.x + 10, role.transform.position.y + 50, role.transform.position.z + 10), 
			new Vector3(role.transform.position.x + 10, role.transform.position.y + 50, role.transform.position.z - 10), 
			new Vector3(role.transform.position.x + 10, role.transform.position.y + 50, role.transform.position.z - 20), 
			new Vector3(role.transform.position.x + 10, role.transform.position.y + 50, role.transform.position.z - 30), 
			new Vector3(role.transform.position.x + 20, role.transform.position.y + 50, role.transform.position.z), 
			new Vector3(role.transform.position.x + 20, role.transform.position.y + 50, role.transform.position.z + 30), 
			new Vector3(role.transform.position.x + 20, role.transform.position.y + 50, role.transform.position.z + 20), 
			new Vector3(role.transform.position.x + 20, role.transform.position.y + 50, role.transform.position.z + 10), 
			new Vector3(role.transform.position.x + 20, role.transform.position.y + 50, role.transform.position.z - 10), 
			new Vector3(role.transform.position.x + 20, role.transform.position.y + 50, role.transform.position.z - 20), 
			new Vector3(role.transform.position.x + 20, role.transform.position.y + 50, role.transform.position.z - 30), 
			new Vector3(role.transform.position.x + 30, role.transform.position.y + 50, role.transform.position.z), 
			new Vector3(role.transform.position.x + 30, role.transform.position.y + 50, role.transform.position.z + 30), 
			new Vector3(role.transform.position.x + 30, role.transform.position.y + 50, role.transform.position.z + 20), 
			new Vector3(role.transform.position.x + 30, role.transform.position.y + 50, role.transform.position.z + 10), 
			new Vector3(role.transform.position.x + 30, role.transform.position.y + 50, role.transform.position.z - 10), 
			new Vector3(role.transform.position.x + 30, role.transform.position.y + 50, role.transform.position.z - 20), 
			new Vector3(role.transform.position.x + 30, role.transform.position.y + 50, role.transform.position.z - 30)};

		for (int i = 0; i < itemPos.Length; i ++) {
			Instantiate(Resources.Load("Items/Boss4FireItem"), itemPos[i], role.transform.rotation);
		}
	}

	/// <summary>
	/// Passing None lets the first random roll stand, since it matches none of the four headings.
	/// Both attack timers count from now, so neither fires at once. Setting isPlayStart enables
	/// contact kills.
	/// </summary>
	void Init() {
		ChangeDirection(RoleDirection.None);
		JudgeObj();
		isBegin = true;
		isPlayStart = true;
		dazhaoTime = Time.time;
		boss4Time = Time.time;
	}

	void FixedUpdate () {
		if (Config.currentMode == GameMode.MainPlay) {
			if (isBegin) {
				// Mid-cell: keeps the run animation playing. Whenever at least duration / fps =
				// 0.5 / 50 = 0.01 s has built up, it moves one step along the heading and counts
				// it down.
				if (moveCount > 0) {
					walk();
					switch(currentDirection) {
					case RoleDirection.Front:
						time += Time.deltaTime;
						if (time >= duration / fps) {
							transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z + walkSpeed);
							moveCount --;
							time = 0;
						}
						break;
					case RoleDirection.Back:
						time += Time.deltaTime;
						if (time >= duration / fps) {
							transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z - walkSpeed);
							moveCount --;
							time = 0;
						}
						break;
					case RoleDirection.Left:
						time += Time.deltaTime;
						if (time >= duration / fps) {
							transform.position = new Vector3(transform.position.x - walkSpeed, transform.position.y, transform.position.z);
							moveCount --;
							time = 0;
						}
						break;
					case RoleDirection.Right:
						time += Time.deltaTime;
						if (time >= duration / fps) {
							transform.position = new Vector3(transform.position.x + walkSpeed, transform.position.y, transform.position.z);
							moveCount --;
							time = 0;
						}
						break;
					}
					
				} else if (isMobao) {
					isBegin = false;
					GameObject mobaoItem = Resource.GetGameObject("Items/MoboItem", 204);
					Instantiate(mobaoItem, new Vector3(transform.position.x, mobaoItem.transform.position.y, transform.position.z), mobaoItem.transform.rotation);
					ComponentFactory.soundManager.PlayOneShot(7);
					// Status 0 takes the default branch of Kouxue, so the blast damage can be
					// raised by Potence.
					if (Kouxue(Config.ArcaneExplosionhurt, 0)) {
						ComponentFactory.soundManager.PlayLevelBgMusic(7);
						Instantiate(Resources.Load("GameResource/Item/Boss4_chest"));
						// Leaving MainPlay stops both loops on the frames before the delayed
						// Destroy.
						Config.currentMode = GameMode.None;
						
						Destroy(gameObject, 0.5f);
					} else {
						// When the blast does not kill, StopMobao resumes the boss after 1 s and
						// clears the request.
						Invoke("StopMobao", 1f);
					}
				} else {
					// A slow is applied or removed only between cells, so a cell is never split
					// across two speeds.
					if (!isSlowFirst) {
						if (isSlow) {
							// Example: offset 50 → 100 and walkSpeed 0.2 → 0.1.
							offset = offset * 2;
							walkSpeed = walkSpeed / 2;
							slowTime = Time.time;
							isSlow = false;
							isSlowFirst = true;
						}
					} else {
						// Expires at the first cell boundary more than 4 s after it began. It also
						// restores the normal texture on the object found by slow().
						if (Time.time - slowTime > 4f && isSlowFirst) {
							offset = offset / 2;
							walkSpeed = walkSpeed * 2;
							boss4SubObj.renderer.materials[0].mainTexture = boss4_normal;
							isSlowFirst = false;
						}
					}
					// Lets JudgeObj act on this tick. JudgeObj clears the flag again once it
					// starts a move.
					isMoveOver = true;
					JudgeObj();
				}
				// Runs every tick while the boss is active, including mid-cell.
				TimeTask();
			} else {
				if (!isAttack) {
					stand();
				}
			}
		}
	}

	void StopMobao() {
		isBegin = true;
		isMobao = false;
	}

	private GameObject targetObj;

	bool isDirection;
	/// <summary>
	/// Decides the next move after a finished cell. If the cell ahead is occupied, the boss idles
	/// while within 3 s of gameTime and otherwise turns at random. If the cell ahead is free and
	/// the boss shares a rounded row or column with the role, it first tries to head toward the
	/// role. Otherwise it faces the heading and starts a move of offset steps.
	/// </summary>
	private void JudgeObj() {
		if (isMoveOver) {
			switch(currentDirection) {
			case RoleDirection.Front:
				// Keys are the rounded x followed by the rounded z, written as text. For example,
				// at (20, 30) facing Front, the key is "20" + "40" = "2040".
				targetObj = LocalCache.GetPostionObject(Mathf.RoundToInt(transform.position.x).ToString() + (Mathf.RoundToInt(transform.position.z) + 10).ToString());
				break;
			case RoleDirection.Back:
				targetObj = LocalCache.GetPostionObject(Mathf.RoundToInt(transform.position.x).ToString() + (Mathf.RoundToInt(transform.position.z) - 10).ToString());
				break;
			case RoleDirection.Left:
				targetObj = LocalCache.GetPostionObject((Mathf.RoundToInt(transform.position.x) - 10).ToString() + Mathf.RoundToInt(transform.position.z).ToString());
				break;
			case RoleDirection.Right:
				targetObj = LocalCache.GetPostionObject((Mathf.RoundToInt(transform.position.x) + 10).ToString() + Mathf.RoundToInt(transform.position.z).ToString());
				break;
			}
			if (targetObj != null) {
				if (isFirst) {
					gameTime = Time.time;
					isFirst = false;
				}
				if (Time.time - gameTime < 3f) {
					wait();
				} else {
					ChangeDirection(currentDirection);
				}
			} else {
				
				
				// isDirection is set when a chase toward the role was blocked. The next decision
				// then skips the chase and uses the random heading chosen here instead of retrying
				// the blocked one.
				if (!isDirection && JudgeRoleAndMonsterDirection()) {
					switch (currentDirection) {
					case RoleDirection.Front:
						targetObj = LocalCache.GetPostionObject(Mathf.RoundToInt(transform.position.x).ToString() + (Mathf.RoundToInt(transform.position.z) + 10).ToString());
						break;
					case RoleDirection.Back:
						targetObj = LocalCache.GetPostionObject(Mathf.RoundToInt(transform.position.x).ToString() + (Mathf.RoundToInt(transform.position.z) - 10).ToString());
						break;
					case RoleDirection.Left:
						targetObj = LocalCache.GetPostionObject((Mathf.RoundToInt(transform.position.x) - 10).ToString() + Mathf.RoundToInt(transform.position.z).ToString());
						break;
					case RoleDirection.Right:
						targetObj = LocalCache.GetPostionObject((Mathf.RoundToInt(transform.position.x) + 10).ToString() + Mathf.RoundToInt(transform.position.z).ToString());
						break;
					}
					// The cell toward the role is occupied, so a different heading is chosen and
					// no move starts this tick.
					if (targetObj != null) {
						isDirection = true;
						ChangeDirection(currentDirection);
					} else {
						switch(currentDirection) {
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
						// Starts a one-cell move toward the role.
						moveCount = offset;
						isDirection = false;
					}
				} else {
					switch(currentDirection) {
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
				isMoveOver = false;
			}
		}
	}

	/// <summary>
	/// Rolls 1 to 4 (the upper bound is excluded) and keeps the result only if it differs from
	/// current. A repeat calls itself with the same current value and rolls again, so the result is
	/// one of the other three headings.
	/// </summary>
	void ChangeDirection(RoleDirection current) {
		int result = Random.Range(1, 5);
		
		switch(result) {
		case 1:
			if (current != RoleDirection.Front) {
				currentDirection = RoleDirection.Front;
			} else {
				ChangeDirection(RoleDirection.Front);
			}
			break;
		case 2:
			if (current != RoleDirection.Back) {
				currentDirection = RoleDirection.Back;
			} else {
				ChangeDirection(RoleDirection.Back);
			}
			break;
		case 3:
			if (current != RoleDirection.Left) {
				currentDirection = RoleDirection.Left;
			} else {
				ChangeDirection(RoleDirection.Left);
			}
			break;
		case 4:
			if (current != RoleDirection.Right) {
				currentDirection = RoleDirection.Right;
			} else {
				ChangeDirection(RoleDirection.Right);
			}
			break;
		}
		
	}

	void stand() {
		animation.Play ("Orc_Idle", PlayMode.StopAll);
	}
	
	void wait() {
		
		animation.Play ("Orc_Idle", PlayMode.StopAll);
	}
	
	void attack() {
		
		animation.Play ("Orc_Attack01", PlayMode.StopAll);
		
	}
	void walk() {
		animation.Play("Orc_Run", PlayMode.StopAll);
	}

	int delay;
	float delayTime;
	/// <summary>
	/// Every delay seconds, picks a new delay of 8 to 15 s and raises isFirst. The next blocked
	/// cell then starts a fresh 3 s wait instead of turning at once.
	/// </summary>
	void TimeTask () {
		if (Time.time - delayTime > delay) {
			delay = Random.Range(8, 16);
			isFirst = true;
			delayTime = Time.time;
		}
	}

	private int dazhaoInterval = 20;

	private float dazhaoTime;
	
	bool isKouxueAnimation;
	GameObject kouxueObj;
	private float kouxueAnimTime;
	
	bool isSlow;
	private float slowTime;
	bool isSlowFirst;
	
	public Texture2D boss4_ice;
	public Texture2D boss4_normal;
	
	GameObject boss4SubObj;

	private int invertalTime = 4;
	private float boss4Time;
	public float GetBossHp () {
		return boss4Hp;
	}
	
	/// <summary>
	/// Only sets isIce; StartBegin clears it and resumes the boss.
	/// </summary>
	public void startIce() {
		isIce = true;
	}
	
	public void StartBegin() {
		isBegin = true;
		isIce = false;
	}

	/// <summary>
	/// Only marks the slow; FixedUpdate applies it at the next cell boundary. A slow requested
	/// while one is active stays pending and halves speed again after the current one expires.
	/// </summary>
	public void slow() {
		isSlow = true;
		boss4SubObj = GameObject.FindGameObjectWithTag(ElementTag.Boss4_sub.ToString());
		boss4SubObj.renderer.materials[0].mainTexture = boss4_ice;
	}
	
	public void StartMobao () {
		isMobao = true;
	}
	
	private float time;
	private float fps = 50f;
	private float duration = 0.5f;
	
	/// <summary>
	/// Applies damage scaled by the stored JingshenBili factor (default 1) and shows floating text.
	/// Status 1 is immunity with no HP loss. Holding Potence multiplies damage by 1.2, truncates
	/// it, and uses the item up. Returns true once HP is at or below zero, which also counts a
	/// kill and clamps HP to 0.
	/// </summary>
	public bool Kouxue(float value, int status) {
		// Example: a value of 100 with a stored factor of 1.5 becomes 150.
		value = value * GameData.GetFloat(GameKey.JingshenBili.ToString(), 1);
		GameObject obj = Resources.Load ("GameResource/3DText") as GameObject;
		kouxueObj = Instantiate(obj, new Vector3(transform.position.x, transform.position.y + 2f, transform.position.z), obj.transform.rotation) as GameObject;
		kouxueObj.GetComponent<MeshRenderer>().materials[0].color = Color.red;
		TextMesh textMesh = kouxueObj.GetComponent<TextMesh>();
		Config.iconTime = Time.time;
		switch (status) {
		case 1:
			textMesh.text = "免疫";
			Config.currentBossStatus = BossStatus.Mianyi;
			break;
		case 2:
			if (Config.currentItemList.Contains (ItemType.Potence)) {
				// The cast truncates. For example, 150 × 1.2 = 180, and 55.5 × 1.2 = 66.6 becomes
				// 66. Without Potence the value is not truncated and may show decimals in the
				// text.
				value = (int)(value * 1.2f);
				GameObject potenceItem = GameObject.FindGameObjectWithTag(ElementTag.PotenceItem.ToString());
				potenceItem.particleEmitter.emit = false;
				Config.currentItemList.Remove (ItemType.Potence);
				Config.currentBossStatus = BossStatus.Baoji;
			} else {
				Config.currentBossStatus = BossStatus.Kouxue;
			}
			boss4Hp -= value;
			textMesh.text = "-" + value;
			break;
		default:
			if (Config.currentItemList.Contains (ItemType.Potence)) {
				value = (int)(value * 1.2f);
				Config.currentBossStatus = BossStatus.Baoji;
				GameObject potenceItem = GameObject.FindGameObjectWithTag(ElementTag.PotenceItem.ToString());
				potenceItem.particleEmitter.emit = false;
				Config.currentItemList.Remove (ItemType.Potence);
			} else {
				Config.currentBossStatus = BossStatus.Kouxue;
			}
			boss4Hp -= value;
			textMesh.text = "-" + value;
			break;
		}
		// Config.iconTime, Config.currentBossStatus and this value publish the latest hit through
		// Config.
		Config.kouxueValue = textMesh.text;
	
		textMesh.fontSize = (int)(40f * GUIConfig.scaleX);
		// Starts the float in Update. Each call replaces kouxueObj, so only the newest text is
		// moved.
		isKouxueAnimation = true;
		
		// HP at or below 0 counts as a kill.
		if (boss4Hp <= 0) {
			// The persisted kill counter is incremented and flushed on every call that leaves HP
			// at or below zero.
			int killBoss4Count = GameData.GetInt(GameKey.ShaBossCount.ToString(), 0);
			killBoss4Count ++;
			GameData.SetInt(GameKey.ShaBossCount.ToString(), killBoss4Count);
			GameData.Flush();
			boss4Hp = 0f;
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// Any contact with the role after Init ends the round. The boss turns to face the role, plays
	/// the attack, counts a death in persistent data and switches to GameOver2. It then switches to
	/// BloodGameOver 1 s later.
	/// </summary>
	void OnTriggerEnter(Collider col) {
		if (col.gameObject.tag == ElementTag.Person.ToString() && isPlayStart) {
			Quaternion direction = ComponentFactory.inputManager.GetRoleRotation();
			// Equal rounded yaws mean the boss faces the same way as the role. It then turns 180°
			// from the role's yaw, for example from a role yaw of 90 to 270.
			if (Mathf.RoundToInt(transform.rotation.eulerAngles.y) - Mathf.RoundToInt(direction.eulerAngles.y)  == 0) {
				transform.rotation = Quaternion.Euler(new Vector3(0, Mathf.RoundToInt (direction.eulerAngles.y) + 180, 0));
			}
			attack();
			ComponentFactory.soundManager.PlayOneShot(7);
			int deadTimeCount = GameData.GetInt(GameKey.DeadTimeCount.ToString(), 0);
			deadTimeCount ++;
			GameData.SetInt(GameKey.DeadTimeCount.ToString(), deadTimeCount);
			GameData.Flush();
			Config.currentMode = GameMode.GameOver2;
			Invoke("TimerGameOver", 1.0f);
		}
	}
	
	void TimerGameOver() {
		Config.currentMode = GameMode.BloodGameOver;
		ComponentFactory.soundManager.PlayLevelBgMusic(8);
	}

	/// <summary>
	/// Points currentDirection toward the role when they share a rounded column (checked first) or
	/// a rounded row. An equal z selects Back and an equal x selects Left. It returns false,
	/// leaving the heading unchanged, when they share neither.
	/// </summary>
	private bool JudgeRoleAndMonsterDirection() {
		Vector3 roleVector = ComponentFactory.inputManager.GetRoleObj().transform.position;
		if (Mathf.RoundToInt(roleVector.x) == Mathf.RoundToInt(transform.position.x)) {
			if (roleVector.z - transform.position.z > 0) {
				currentDirection = RoleDirection.Front;
			} else {
				currentDirection = RoleDirection.Back;
			}
			return true;
		} else if (Mathf.RoundToInt(roleVector.z) == Mathf.RoundToInt(transform.position.z)) {
			if (roleVector.x - transform.position.x > 0) {
				currentDirection = RoleDirection.Right;
			} else {
				currentDirection = RoleDirection.Left;
			}
			return true;
		}
		return false;
	}
}
