/*
 * Drives a grid-walking boss: after a 2.5 s delay it keeps picking a heading and checks the grid
 * cells 10 and 20 units ahead through LocalCache. It then walks 25 small steps into a free cell,
 * turns toward the player when they share a row or column, or idles and turns away when blocked.
 * Update runs timed transparency phases, during which a Box or Stone with a free cell behind it
 * can be walked through, and floats the damage text. StartMobao queues a blast that FixedUpdate
 * applies through Kouxue once the current move ends. Touching the player ends the game, and both
 * update loops do nothing unless Config.currentMode is MainPlay.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class Boss3AI : MonoBehaviour 
{	
	/// <summary>
	/// Distance of one step. A move is offset steps, so 25 × 0.4 = 10 units, the cell spacing
	/// JudgeObj probes.
	/// </summary>
	private float walkSpeed = 0.4f;
	private int moveCount;
	private int offset = 25;
	private Quaternion frontRotation = Quaternion.Euler(new Vector3(0,0,0));
	private Quaternion backRotation = Quaternion.Euler(new Vector3(0,180,0));
	private Quaternion leftRotation = Quaternion.Euler(new Vector3(0,-90,0));
	private Quaternion rightRotation = Quaternion.Euler(new Vector3(0,90,0));
	
	private Quaternion frontRotation2 = Quaternion.Euler(new Vector3(-90,0,0));
	private Quaternion backRotation2 = Quaternion.Euler(new Vector3(-90,180,0));
	private Quaternion leftRotation2 = Quaternion.Euler(new Vector3(-90,270,0));
	private Quaternion rightRotation2 = Quaternion.Euler(new Vector3(-90,90,0));
	
	/// <summary>
	/// Heading used for stepping, cell lookups and facing; ChangeDirection and
	/// JudgeRoleAndMonsterDirection write it.
	/// </summary>
	private RoleDirection currentDirection;
	private bool isMoveOver;
	
	private bool isBegin;
	private float gameTime;
	private float boss3Hp = 450;
	private RoleDirection guaiWuDirection;
	private int frontCount;
	private int backCount;
	private int leftCount;
	private int rightCount;
	
	private Animation animation;
	/// <summary>
	/// Raised by TimeTask every 8 to 15 seconds; the next blocked check then starts a 3 s idle
	/// window from gameTime.
	/// </summary>
	private bool isFirst;
	private bool isIce;
	private bool isMobao;
	private bool isStatus = true;
	
	private bool isAttack;
	private bool isPlayStart;
	private string oriPosition;
	
	public AnimationClip idle;
	public AnimationClip run;
	public AnimationClip attack1;
	
	private bool isKuangBao;
	private bool isSlow;
	private float slowTime;
	private int kuangbaointerval = 2;
	
	private Camera mCamera;
	private float kuangbaotime;
	
	public Material material_Transparent;
	public Material ori_material;
	
	private bool isStartTransparent;
	/// <summary>
	/// Seconds between transparency phases: 4 before the first, then a fresh 25 to 39 each time one
	/// starts.
	/// </summary>
	private int transparentInterval = 4;
	
	private bool isStopIceRole;
	
	private float transparentTime;
	
	private int iceInterval = 10;
	
	private float iceTime;
	
	private float iceTime2;
	
	private GameObject boss3SubObj;
	
	public Texture[] iceRoles;
	
	private bool isKouxueAnimation;
	private GameObject kouxueObj;
	private float kouxueAnimTime;
	
	/// <summary>
	/// duration / fps gives the step interval, 0.5 / 50 = 0.01 s.
	/// </summary>
	private float fps = 50;
	private float duration = 0.5f;
	
	private float time;
	
	private GameObject targetObj;
	private GameObject targetObj2;
	
	/// <summary>
	/// Set after a turn toward the player met a blocked cell, so the next plan does not chase
	/// again; cleared whenever a move starts.
	/// </summary>
	private bool isDirection;
	
	private float delayTime;
	
	private int delay;
	
	private void Start()
	{
		
		delay = UnityEngine.Random.Range(8,16);
		
		
		animation = transform.GetComponent<Animation>();
		
		stand();
		
		// Until Init runs, isBegin is false and FixedUpdate only plays the idle clip.
		Invoke("Init",2.5f);
		
	}
	
	private void Update()
	{
		if(Config.currentMode != GameMode.MainPlay)
		{
			return;	
		}
		
		if(isBegin)
		{
			if(!isStartTransparent)
			{
				// The first phase starts about 4 s after Init, and each later one 25 to 39 s after
				// the previous one ended.
				if(Time.time - transparentTime > transparentInterval)
				{
					transparentInterval = UnityEngine.Random.Range(25,40);
					StartTransparentBoss();
					// Each phase lasts 5 s; StopTransparentBoss also restarts the interval timer.
					Invoke("StopTransparentBoss",5);
			   }
			}
			
			if(isKouxueAnimation)
			{
				if(kouxueObj != null)
				{
					// Moves the text at most once per 0.01 s, 0.2 up each time. It starts 2 above
					// the boss, so it is removed after about 26 moves. Because this sits inside
					// the isBegin check, the text holds still during a blast pause.
					if(Time.time - kouxueAnimTime > 0.01f)
					{
						kouxueObj.transform.position = new Vector3(kouxueObj.transform.position.x,kouxueObj.transform.position.y+0.2f,kouxueObj.transform.position.z + 0.428f);
						if(kouxueObj.transform.position.y - transform.position.y > 7)
						{
							isKouxueAnimation = false;
							// Every object tagged 3DText is destroyed too, which also clears texts
							// whose reference a later Kouxue call overwrote, if they carry that
							// tag.
							GameObject[] g = GameObject.FindGameObjectsWithTag("3DText");
							Destroy(kouxueObj);
							
							for (int i  = 0; i < g.Length; i++)
							{
								Destroy(g[i]);
							}
						}
						kouxueAnimTime = Time.time;
					}
				}
			}
		}	
	}
	
	public bool isTransparent()
	{
		return isStartTransparent;
	}
	
	private void StartTransparentBoss()
	{
		isStartTransparent = true;
		boss3SubObj = GameObject.FindGameObjectWithTag(ElementTag.Boss3_sub.ToString());
		// Only the first material's shader is swapped. The tagged object is kept so
		// StopTransparentBoss can restore it.
		boss3SubObj.renderer.materials[0].shader = material_Transparent.shader;
	}
	
	private void StopTransparentBoss()
	{
		boss3SubObj.renderer.materials[0].shader = ori_material.shader;
		transparentTime = Time.time;
		isStartTransparent = false;
	}
	
	/// <summary>
	/// Setting transparentTime here makes the first transparency interval count from the start of
	/// play.
	/// </summary>
	private void Init()
	{
		ChangeDirection(RoleDirection.None);
		JudgeObj();
		
		isBegin = true;
		isPlayStart = true;
		transparentTime = Time.time;
		iceTime = Time.time;
	}
	
	private void FixedUpdate()
	{
		if(Config.currentMode != GameMode.MainPlay)
		{
			return;	
		}
		if(isBegin)
		{
			
			if(moveCount > 0)
			{
				walk();
				
				switch(currentDirection)
				{
					case RoleDirection.Front:
						
						time += Time.deltaTime;
						// Takes one 0.4-unit step whenever at least 0.01 s has built up, so a
						// 25-step move covers one 10-unit cell.
						if(time >= duration / fps)
						{
							transform.position = new Vector3(transform.position.x,transform.position.y,transform.position.z + walkSpeed);
							moveCount --;
							time = 0;
						}
					break;
					
					case RoleDirection.Back:
					
						time += Time.deltaTime;
						if(time >= duration / fps)
						{
							transform.position = new Vector3(transform.position.x,transform.position.y,transform.position.z - walkSpeed);
							moveCount --;
							time = 0;
						}
					break;
					
					case RoleDirection.Left:
					
						time += Time.deltaTime;
						if(time >= duration / fps)
						{
							transform.position = new Vector3(transform.position.x - walkSpeed,transform.position.y,transform.position.z);
							moveCount --;
							time = 0;
						}
					break;
					
					case RoleDirection.Right:
						
						time += Time.deltaTime;
						if(time >= duration / fps)
						{
							transform.position = new Vector3(transform.position.x + walkSpeed,transform.position.y,transform.position.z);
							moveCount --;
							time = 0;
						}
					break;
					
					default:break;
				}
			}
			else
			{
				 // A blast from StartMobao waits until the current move ends, so it lands only
				 // between moves.
				 if(isMobao)
				{
					// Stopping the loop pauses the boss; StopMobao resumes it after 1 s unless the
					// boss dies.
					isBegin = false;
					
					GameObject obj = Resource.GetGameObject("Items/MoboItem",204);
					Instantiate(obj,new Vector3(transform.position.x,obj.transform.position.y,transform.position.z),obj.transform.rotation);
					ComponentFactory.soundManager.PlayOneShot(7);
					
					// During a transparency phase the blast shows as a dodge (status 3) and does
					// no damage.
					if(isTransparent())
					{
						Kouxue(0,3);
						Invoke("StopMobao",1);
					}
					else
					{
						// Status 0 takes Kouxue's default branch. A true result means hp reached
						// 0: the chest appears, the mode leaves MainPlay to stop both loops, and
						// the boss is destroyed after 0.5 s.
						if(Kouxue(Config.ArcaneExplosionhurt,0))
						{
							ComponentFactory.soundManager.PlayLevelBgMusic(7);
							Instantiate(Resources.Load("GameResource/Item/Boss3_chest"));
							Config.currentMode = GameMode.None;
							Destroy(gameObject,0.5f);
						}
						else
						{
							Invoke("StopMobao",1);
						}
					}
					
				}
				else
				{
					// When JudgeObj only waits or turns, the plan is repeated on each fixed step
					// until a move starts.
					isMoveOver = true;
					JudgeObj();
				}
				
				
				TimeTask();
			}
		}
		else
		{
			if(!isAttack)
			{
				stand();	
			}
			
		}
	}
	
	private void StopMobao()
	{
		isBegin = true;
		isMobao = false;
	}
	
	public float GetBossHp()
	{
		return boss3Hp;
	}
	
	/// <summary>
	/// Plans the next move. LocalCache keys are the rounded x and z joined as text; at (30, 50)
	/// facing Front, the keys are "3060" and "3070". A blocked cell makes the boss wait or pick
	/// another heading. A free cell either points it at a lined-up player or keeps its heading, and
	/// moveCount is set to offset.
	/// </summary>
	private void JudgeObj()
	{
		if(isMoveOver)
		{
			switch(currentDirection)
			{
				case RoleDirection.Front:
					targetObj = LocalCache.GetPostionObject(Mathf.RoundToInt(transform.position.x).ToString() + (Mathf.RoundToInt(transform.position.z) + 10).ToString());
					targetObj2 = LocalCache.GetPostionObject(Mathf.RoundToInt(transform.position.x).ToString() + (Mathf.RoundToInt(transform.position.z) + 20).ToString());
				break;
				
				case RoleDirection.Back:
					targetObj = LocalCache.GetPostionObject(Mathf.RoundToInt(transform.position.x).ToString() + (Mathf.RoundToInt(transform.position.z) - 10).ToString());
					targetObj2 = LocalCache.GetPostionObject(Mathf.RoundToInt(transform.position.x).ToString() + (Mathf.RoundToInt(transform.position.z) - 20).ToString());
				break;
				
				case RoleDirection.Left:
					targetObj = LocalCache.GetPostionObject((Mathf.RoundToInt(transform.position.x) - 10).ToString() + Mathf.RoundToInt(transform.position.z).ToString());
					targetObj2 = LocalCache.GetPostionObject((Mathf.RoundToInt(transform.position.x) - 20).ToString() + Mathf.RoundToInt(transform.position.z).ToString());
				break;
				
				case RoleDirection.Right:
					targetObj = LocalCache.GetPostionObject((Mathf.RoundToInt(transform.position.x) + 10).ToString() + Mathf.RoundToInt(transform.position.z).ToString());
					targetObj2 = LocalCache.GetPostionObject((Mathf.RoundToInt(transform.position.x) + 20).ToString() + Mathf.RoundToInt(transform.position.z).ToString());
				break;
			}
			// An object in the next cell blocks the way, unless JudgeTransparent allows a
			// walk-through and has already started the move.
			if(targetObj != null)
			{
				if(JudgeTransparent())
				{
					if(isFirst)
					{
						gameTime = Time.time;
						isFirst = false;
					}
					
					// Within 3 s after isFirst was raised, the boss idles before the obstacle.
					// Otherwise it turns at once to a random other heading, and the next fixed
					// step plans again.
					if(Time.time - gameTime < 3)
					{
						wait();
					}
					else
					{
						ChangeDirection(currentDirection);
					}
				}
			}
			else
			{
				// When the way ahead is free and the player shares the boss's rounded x or z, the
				// heading becomes the one toward the player, and that cell is checked instead.
				if(!isDirection && JudgeRoleAndMonsterDirection())
				{
					switch(currentDirection)
					{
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
					if(targetObj != null)
					{
						if(JudgeTransparent())
						{
							// The chase direction is blocked, so the boss turns elsewhere and
							// flags isDirection so the next plan keeps the new heading.
							isDirection = true;
							ChangeDirection(currentDirection);
						}
					}
					else
					{
						switch(currentDirection)
						{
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
						
						// Starts a move: facing follows the heading and 25 steps are queued.
						moveCount = offset;
						isDirection = false;
					}
				}
				else
				{
					switch(currentDirection)
					{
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
	/// Returns false, after starting a move straight through the obstacle, only when a phase is
	/// active, the next cell holds a Box or Stone, and the cell beyond is empty. Every other case
	/// returns true and leaves the blocked handling to JudgeObj.
	/// </summary>
	private bool JudgeTransparent()
	{
		if(isStartTransparent)
		{
			if(targetObj.tag == ElementTag.Box.ToString() || targetObj.tag == ElementTag.Stone.ToString())
			{
				if(targetObj2 == null)
				{
					switch(currentDirection)
					{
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
					isMoveOver = false;
					
					return false;
				}
				
			}
		}
		
		return true;
	}
	
	/// <summary>
	/// Redraws 1 to 4 until the result differs from current, so each of the other three headings is
	/// equally likely; with None, all four can come out.
	/// </summary>
	private void ChangeDirection(RoleDirection current)
	{
		int randomDirection = UnityEngine.Random.Range(1,5);
		switch(randomDirection)
		{
			case 1:
			if(current != RoleDirection.Front)
			{
				currentDirection = RoleDirection.Front;
			}
			else
			{
				ChangeDirection(RoleDirection.Front);
			}
			break;
			
			case 2:
			if(current != RoleDirection.Back)
			{
				currentDirection = RoleDirection.Back;
			}
			else
			{
				ChangeDirection(RoleDirection.Back);
			}
			break;
			
			case 3:
			if(current != RoleDirection.Left)
			{
				currentDirection = RoleDirection.Left;
			}
			else
			{
				ChangeDirection(RoleDirection.Left);
			}
			break;
			
			case 4:
			if(current != RoleDirection.Right)
			{
				currentDirection = RoleDirection.Right;
			}
			else
			{
				ChangeDirection(RoleDirection.Right);
			}
			break;
		}
	}
	
	private void stand()
	{
		animation.Play("Orc_Idle",PlayMode.StopAll);
	}
	
	private void wait()
	{
		animation.Play("Orc_Idle",PlayMode.StopAll);
	}
	
	private void attack()
	{
		animation.Play("Orc_Attack01",PlayMode.StopAll);
	}
	
	private void walk()
	{
		animation.Play("Orc_Run",PlayMode.StopAll);
	}
	
	/// <summary>
	/// Once delay seconds have passed since the last signal, raises isFirst and draws a new delay
	/// of 8 to 15 s (the int Range excludes 16).
	/// </summary>
	private void TimeTask()
	{
		if(Time.time - delayTime > delay)
		{
			delay = UnityEngine.Random.Range(8,16);
			isFirst = true;
			delayTime = Time.time;
		}
	}
	
	public void StartMobao()
	{
		isMobao = true;
	}
	
	/// <summary>
	/// Applies a hit and shows it as floating red text. Status 1 and 3 only show text and set
	/// Config.currentBossStatus, while 2 or any other value subtracts damage. Returns true exactly
	/// when hp drops to 0 or below.
	/// </summary>
	public bool Kouxue(float value,int status)
	{
		// Damage is scaled by the saved JingshenBili factor, which is 1 when none is stored.
		value *= GameData.GetFloat(GameKey.JingshenBili.ToString(),1.0f);
		
		GameObject obj = Resources.Load("GameResource/3DText") as GameObject;
		kouxueObj = Instantiate(obj,new Vector3(transform.position.x,transform.position.y+2,transform.position.z),obj.transform.rotation) as GameObject;
		kouxueObj.GetComponent<MeshRenderer>().materials[0].color = Color.red;
		TextMesh mesh = kouxueObj.GetComponent<TextMesh>();
		
		Config.iconTime = Time.time;
		
		switch(status)
		{
			case 1:
			mesh.text = "免疫";
			Config.currentBossStatus = BossStatus.Mianyi;
			break;
			
			case 2:
			if(Config.currentItemList.Contains(ItemType.Potence))
			{
				// With the Potence item the hit becomes a Baoji worth 1.2 times the value,
				// truncated to an integer, so 33 becomes 39. The item is then removed, so it
				// boosts one hit only.
				value = (int)(value * 1.2f);
				Config.currentBossStatus = BossStatus.Baoji;
				GameObject.FindGameObjectWithTag(ElementTag.PotenceItem.ToString()).particleEmitter.emit = false;
				Config.currentItemList.Remove(ItemType.Potence);
			}
			else
			{
				Config.currentBossStatus = BossStatus.Kouxue;
			}
			
			mesh.text = "-" + value;
			boss3Hp -= value;
			break;
			
			case 3:
			mesh.text = "闪避";
			Config.currentBossStatus = BossStatus.Shanbi;
			break;
			
			default:
			if(Config.currentItemList.Contains(ItemType.Potence))
			{
				value = (int)(value * 1.2f);
				Config.currentBossStatus = BossStatus.Baoji;
				mesh.text = "-" + value;
				GameObject.FindGameObjectWithTag(ElementTag.PotenceItem.ToString()).particleEmitter.emit = false;
				Config.currentItemList.Remove(ItemType.Potence);
			}
			else
			{
				Config.currentBossStatus = BossStatus.Kouxue;
				mesh.text = "-" + value;
			}
			boss3Hp -= value;
			break;
		}
		
		Config.kouxueValue = mesh.text;
		// Font size follows GUIConfig.scaleX, 40 at a scale of 1.
		mesh.fontSize = (int)(40 * GUIConfig.scaleX);
		isKouxueAnimation = true;
		
		// Hp at or below zero counts as a kill. The kill count is saved and flushed before hp is
		// clamped to 0.
		if(boss3Hp <= 0)
		{
			int shaBossCount = GameData.GetInt(GameKey.ShaBossCount.ToString(),0);
			shaBossCount++;
			GameData.SetInt(GameKey.ShaBossCount.ToString(),shaBossCount);
			GameData.Flush();
			
			boss3Hp = 0;
			return true;
		}
		
		return false;

	}
	
	/// <summary>
	/// Touching the player after Init is fatal. The boss faces the player, attacks, and adds one to
	/// the saved DeadTimeCount. The GameOver2 mode halts both loops, and TimerGameOver switches to
	/// BloodGameOver a second later.
	/// </summary>
	void OnTriggerEnter(Collider col)
	{	
		if(col.gameObject.tag == ElementTag.Person.ToString() && isPlayStart)
		{			
			Quaternion roleRotation = ComponentFactory.inputManager.GetRoleRotation();
			
			// Equal rounded yaw means both face the same way, so the boss turns to the player's
			// yaw plus 180; 90 becomes 270.
			if(Mathf.RoundToInt(transform.rotation.eulerAngles.y) - Mathf.RoundToInt(roleRotation.eulerAngles.y) == 0)
			{
				transform.rotation = Quaternion.Euler(new Vector3(0,Mathf.RoundToInt(roleRotation.eulerAngles.y) + 180,0));
			}
			
			attack();
			ComponentFactory.soundManager.PlayOneShot(7);
			int deadCount = GameData.GetInt(GameKey.DeadTimeCount.ToString(),0);
			deadCount++;
			GameData.SetInt(GameKey.DeadTimeCount.ToString(),deadCount);
			GameData.Flush();
			Config.currentMode = GameMode.GameOver2;
			Invoke("TimerGameOver",1);
		}
	}
	
	private void TimerGameOver()
	{
		Config.currentMode = GameMode.BloodGameOver;
		ComponentFactory.soundManager.PlayLevelBgMusic(8);
	}
	
	/// <summary>
	/// Sets currentDirection toward the player and returns true when both share a rounded x (Front
	/// or Back by z) or else a rounded z (Right or Left by x). An equal z picks Back and an equal x
	/// picks Left. Otherwise it returns false and leaves the heading alone.
	/// </summary>
	private bool JudgeRoleAndMonsterDirection()
	{
		Vector3 v = ComponentFactory.inputManager.GetRoleObj().transform.position;
		if(Mathf.RoundToInt(v.x) == Mathf.RoundToInt(transform.position.x))
		{
			if(v.z - transform.position.z > 0)
			{
				currentDirection = RoleDirection.Front;
			}
			else
			{
				currentDirection = RoleDirection.Back;
			}
			
			return true;
		}
		else if(Mathf.RoundToInt(v.z) == Mathf.RoundToInt(transform.position.z))
		{
			if(v.x - transform.position.x > 0)
			{
				currentDirection = RoleDirection.Right;
			}
			else
			{
				currentDirection = RoleDirection.Left;
			}
			
			return true;
		}
		
		return false;
	}
	
}
