/*
 * Moves a monster through a grid in 10-unit cells, firing a shot every few seconds, and ends the
 * run on contact with the player. Update spawns a Guaiwu2Shoot object once invertalTime seconds
 * pass, then pauses walking for 1.5 s while the second attack clip plays. FixedUpdate walks 50
 * steps of 0.2 per cell. At each boundary it either freezes into an ice box, becomes a dropped
 * item, or lets JudgeObj pick the next heading from LocalCache and the role's row or column.
 * isBegin gates both movement and shooting: Init, TimerAttack and StartBegin set it, while
 * shooting, freezing and defeat clear it.
 */
using UnityEngine;

public class GuaiwuAI2 : MonoBehaviour {

	/// <summary>
	/// Steps remaining in the current cell; zero triggers the boundary logic in FixedUpdate.
	/// </summary>
	private int moveCount;
	/// <summary>
	/// With offset = 50, one cell is 50 × 0.2 = 10 units, the same distance JudgeObj looks ahead.
	/// </summary>
	private float walkSpeed = 0.2f;
	RoleDirection currentDirection;
	private int offset = 50;
	/// <summary>
	/// Yaw per heading; Front moves +z, Back -z, Left -x, Right +x in FixedUpdate.
	/// </summary>
	private Quaternion frontRotation = Quaternion.Euler (new Vector3 (0, 0, 0));
	private Quaternion backRotation = Quaternion.Euler (new Vector3 (0, 180f, 0));
	private Quaternion leftRotation = Quaternion.Euler (new Vector3 (0, -90f, 0));
	private Quaternion rightRotation = Quaternion.Euler (new Vector3 (0, 90f, 0));
	private bool isMoveOver;
	private bool isBegin;
	private float gameTime;
	private RoleDirection guaiWuDirection;
	private int frontCount;
	private int backCount;
	private int leftCount;
	private int rightCount;

	/// <summary>
	/// Tilted versions of the four yaws, used only for the spawned ice box.
	/// </summary>
	private Quaternion frontRotation2 = Quaternion.Euler (new Vector3 (-90f, 0, 0));
	private Quaternion backRotation2 = Quaternion.Euler (new Vector3 (-90f, 180f, 0));
	private Quaternion leftRotation2 = Quaternion.Euler (new Vector3 (-90f, 270f, 0));
	private Quaternion rightRotation2 = Quaternion.Euler (new Vector3 (-90f, 90f, 0));

	private Animation animation;

	/// <summary>
	/// Armed by TimeTask and consumed in JudgeObj to restart the 3 s wait window.
	/// </summary>
	private bool isFirst;
	/// <summary>
	/// isIce and isMobao act only when a cell finishes, not mid-step.
	/// </summary>
	private bool isIce;
	private bool isMobao;
	private bool isAttack;
	/// <summary>
	/// Blocks OnTriggerEnter until Init has run.
	/// </summary>
	private bool isPlayStart;

	public GameObject iceBoxPre;
	private string oriPosition;

	public AnimationClip idle;
	public AnimationClip run;
	public AnimationClip attack1;

	//2号怪物攻击时间
	private float guaiwu2Time;
	/// <summary>
	/// Seconds between shots, starting at 5 and re-rolled to 5–8 by TimerAttack; guaiwu2Time marks
	/// when the current interval began.
	/// </summary>
	private int invertalTime = 5;
	private float fps = 50;
	
	/// <summary>
	/// How long for whole animation(unit :second)
	/// </summary>
	private float duration = 0.5f;
	/// <summary>
	/// Time toward the next 0.2 step, reset to zero after each one.
	/// </summary>
	private float time = 0;
	/// <summary>
	/// Target Object
	/// </summary>
	private GameObject targetObj;

	/// <summary>
	/// Suppresses chasing for one decision after the heading toward the role turned out blocked.
	/// </summary>
	private bool isDirection = false;

	//Delay Time
	private float delayTime;
	/// <summary>
	/// TimeTask interval in whole seconds, 8 to 15.
	/// </summary>
	private int delay;

	// Use this for initialization
	void Start () {
		delay = Random.Range (8, 16);
		animation = transform.GetComponent<Animation> ();
		stand ();
		// Idle shows until Init runs 2.5 s later and sets isBegin.
		Invoke ("Init", 2.5f);
	}

	/// <summary>
	/// The shot check runs in Update, and only in main play while isBegin is set.
	/// </summary>
	void Update(){
		if (isBegin && Config.currentMode == GameMode.MainPlay) 
		{
			// The first shot therefore comes at least 5 s after Init, since Init stamps
			// guaiwu2Time.
			if (Time.time - guaiwu2Time > invertalTime) 
			{
				GameObject temp = Resource.GetGameObject("Items/Guaiwu2Shoot",110);
				Instantiate(temp,transform.position,transform.rotation);

				// isAttack holds the attack animation until TimerAttack clears it.
				isAttack = true;
				attack2 ();
				// Clearing isBegin stops walking, TimeTask and this shot check for the 1.5 s
				// before TimerAttack.
				isBegin = false;
				Invoke("TimerAttack",1.5f);
			}
		}
	}

	//攻击
	void TimerAttack(){
		// Resumes walking and restarts the shot clock with a new 5–8 s interval, because the int
		// Random.Range excludes 9.
		isBegin = true;
		isAttack = false;
		guaiwu2Time = Time.time;
		invertalTime = Random.Range (5,9);
	}

	private void Init(){
		// None lets the first draw through. The JudgeObj call is a no-op because isMoveOver is
		// false; FixedUpdate makes the first decision.
		ChangeDirection (RoleDirection.None);
		JudgeObj ();

		isBegin = true;
		isPlayStart = true;

		
		// Starts the shot countdown when the monster becomes active rather than at scene load.
		guaiwu2Time = Time.time;
	}

	void FixedUpdate () {
		// Outside MainPlay nothing moves; GameOver2 from OnTriggerEnter ends movement this way.
		if (Config.currentMode == GameMode.MainPlay) {
			if (isBegin) {
				if (moveCount > 0) {

					walk();

					switch (currentDirection) {
					case RoleDirection.Front:


						// 0.5 / 50 = 0.01 s per step at most one step per call; at a 0.02 s fixed
						// timestep a cell takes about 1 s.
						time += Time.deltaTime;
						if (time >= duration / fps) {
							transform.position = new Vector3 (transform.position.x, transform.position.y, transform.position.z + walkSpeed);
							moveCount--;
							time = 0;
						}
						break;
					case RoleDirection.Back:


						time += Time.deltaTime;
						if (time >= duration / fps) {
							transform.position = new Vector3 (transform.position.x, transform.position.y, transform.position.z - walkSpeed);
							moveCount--;
							time = 0;
						}
						break;
					case RoleDirection.Left:


						time += Time.deltaTime;
						if (time >= duration / fps) {
							transform.position = new Vector3 (transform.position.x - walkSpeed, transform.position.y, transform.position.z);
							moveCount--;
							time = 0;
						}
						break;
					case RoleDirection.Right:


						time += Time.deltaTime;
						if (time >= duration / fps) {
							transform.position = new Vector3 (transform.position.x + walkSpeed, transform.position.y, transform.position.z);
							moveCount--;
							time = 0;
						}
						break;
					}
				} else {
					// Freeze: hide and queue the monster in Config.monsterObjQueue, then leave an
					// ice box on this cell.
					if(isIce){
						isBegin = false;
						Config.monsterObjQueue.Enqueue(this.gameObject);
						this.gameObject.SetActive(false);
						GameObject iceBoxTemp = null;
						switch(currentDirection){
							
						case RoleDirection.Front:
							iceBoxTemp = Instantiate(iceBoxPre,new Vector3(transform.position.x,iceBoxPre.transform.position.y,transform.position.z),frontRotation2) as GameObject;
							break;
						case RoleDirection.Back:
							iceBoxTemp = Instantiate(iceBoxPre,new Vector3(transform.position.x,iceBoxPre.transform.position.y,transform.position.z),backRotation2) as GameObject;
							break;
						case RoleDirection.Left:
							iceBoxTemp = Instantiate(iceBoxPre,new Vector3(transform.position.x,iceBoxPre.transform.position.y,transform.position.z),leftRotation2) as GameObject;
							break;
						case RoleDirection.Right:
							iceBoxTemp = Instantiate(iceBoxPre,new Vector3(transform.position.x,iceBoxPre.transform.position.y,transform.position.z),rightRotation2) as GameObject;
							break;
						}
						// Key is rounded x and z concatenated as text, the format JudgeObj reads,
						// so that cell is then seen as occupied.
						LocalCache.AddObject(Mathf.RoundToInt(transform.position.x).ToString()+Mathf.RoundToInt(transform.position.z).ToString(),iceBoxTemp);
					}else if(isMobao){
						isBegin = false;
						GameObject temp = Resource.GetGameObject("Items/MoboItem",204);
						Instantiate(temp,new Vector3(transform.position.x,temp.transform.position.y,transform.position.z),temp.transform.rotation);

						ComponentFactory.soundManager.PlayOneShot(7);
						int shaguaiCount = GameData.GetInt(GameKey.ShaguaiCount.ToString(),0);
						shaguaiCount += 1;
						GameData.SetInt(GameKey.ShaguaiCount.ToString(),shaguaiCount);
						GameData.Flush();
						ComponentFactory.inputManager.RandomBaoxiang(gameObject.transform.position,gameObject.transform.rotation);
						Destroy(gameObject,0.5f);
					}else{
						// Plain boundary: JudgeObj decides. While it leaves moveCount at zero,
						// this repeats every call.
						isMoveOver = true;
						JudgeObj ();
					}
				}
				
				TimeTask();
			} else {

				if(!isAttack){
					stand ();
				}
				
			}
		}
	}

	/// <summary>
	/// Looks up the cell 10 units ahead on the current axis; facing Back at (0, y, 40) the key is
	/// "030". Any non-null entry means blocked.
	/// </summary>
	void JudgeObj(){
		if (isMoveOver) {
			switch (currentDirection) {
			case RoleDirection.Front:
				targetObj = LocalCache.GetPostionObject(Mathf.RoundToInt (transform.position.x).ToString() + (Mathf.RoundToInt (transform.position.z) + 10).ToString());
				break;
			case RoleDirection.Back:
				targetObj = LocalCache.GetPostionObject(Mathf.RoundToInt (transform.position.x).ToString() + (Mathf.RoundToInt (transform.position.z) - 10).ToString());
				break;
			case RoleDirection.Left:
				targetObj = LocalCache.GetPostionObject((Mathf.RoundToInt (transform.position.x) - 10).ToString() + Mathf.RoundToInt (transform.position.z).ToString());
				break;
			case RoleDirection.Right:
				targetObj = LocalCache.GetPostionObject((Mathf.RoundToInt (transform.position.x) + 10).ToString() + Mathf.RoundToInt (transform.position.z).ToString());
				break;
			}
			
			// Blocked: idle only inside 3 s of the last gameTime stamp, else switch to a different
			// random heading and recheck next call.
			if (targetObj != null) {
				if (isFirst) {
					gameTime = Time.time;
					isFirst = false;
				}
				if (Time.time - gameTime < 3.0f) {
					wait ();
				} else {
					ChangeDirection (currentDirection);
				}
			} else {
				
				//判断怪物和角色的位置
				if (!isDirection && JudgeRoleAndMonsterDirection ()) {
					// Open path and the role is in line: currentDirection now points at the role,
					// so that heading's cell is checked too.
					switch (currentDirection) {
					case RoleDirection.Front:
						targetObj = LocalCache.GetPostionObject (Mathf.RoundToInt (transform.position.x).ToString () + (Mathf.RoundToInt (transform.position.z) + 10).ToString ());
						break;
					case RoleDirection.Back:
						targetObj = LocalCache.GetPostionObject (Mathf.RoundToInt (transform.position.x).ToString () + (Mathf.RoundToInt (transform.position.z) - 10).ToString ());
						break;
					case RoleDirection.Left:
						targetObj = LocalCache.GetPostionObject ((Mathf.RoundToInt (transform.position.x) - 10).ToString () + Mathf.RoundToInt (transform.position.z).ToString ());
						break;
					case RoleDirection.Right:
						targetObj = LocalCache.GetPostionObject ((Mathf.RoundToInt (transform.position.x) + 10).ToString () + Mathf.RoundToInt (transform.position.z).ToString ());
						break;
					}
					
					// Blocked toward the role: turn randomly and set isDirection so the next pass
					// does not aim back at the role.
					if (targetObj != null) {
						isDirection = true;
						ChangeDirection (currentDirection);
					} else {
						switch (currentDirection) {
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
						// One full cell, 50 × 0.2 = 10 units.
						moveCount = offset;
						isDirection = false;
					}	
				} else {
					
					// Keep the current heading and walk one cell.
					switch (currentDirection) {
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
				// Cleared after any open first lookup; FixedUpdate sets it again if moveCount
				// stayed zero.
				isMoveOver = false;
			}
		}
	}
	
	/// <summary>
	/// Draws 1–4 and retries recursively while the draw equals current, so a different heading
	/// always results.
	/// </summary>
	void ChangeDirection(RoleDirection current){
		//怪物随机方向
		int tempDirection = Random.Range (1, 5);
		
		switch (tempDirection) {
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
	
	/// <summary>
	/// Both stand and wait play the same idle clip, stopping other clips on the layer.
	/// </summary>
	void stand(){
		animation.Play("Orc_Idle", PlayMode.StopSameLayer);
	}
	
	void wait(){
		animation.Play("Orc_Idle", PlayMode.StopSameLayer);
	}
	
	void attack(){
		animation.Play ("Orc_Attack01", PlayMode.StopSameLayer);
	}

	/// <summary>
	/// The shot animation used by Update, distinct from the contact attack clip.
	/// </summary>
	void attack2(){
		animation.Play ("Orc_Attack02", PlayMode.StopSameLayer);
	}
	
	void walk(){
		animation.Play ("Orc_Run", PlayMode.StopSameLayer);
	}
	
	//通过延迟判断方向选择
	void TimeTask(){
		// Every delay seconds, arms isFirst and re-rolls delay to 8–15.
		if (Time.time - delayTime > delay) {
			delay = Random.Range (8, 16);
			isFirst = true;
			
			delayTime = Time.time;
		}
	}
	
	/// <summary>
	/// Takes effect at the end of the current cell.
	/// </summary>
	public void startIce(){
		isIce = true;
	}
	
	/// <summary>
	/// Resumes movement after a freeze; with moveCount at zero the next FixedUpdate makes a fresh
	/// decision.
	/// </summary>
	public void StartBegin(){
		isBegin = true;
		isIce = false;
	}
	
	/// <summary>
	/// Takes effect at the end of the current cell.
	/// </summary>
	public void StartMobao(){
		isMobao = true;
	}

	
	/// <summary>
	/// Player contact after Init plays the attack clip, sets GameOver2, and 1 s later TimerGameOver
	/// sets BloodGameOver with new music.
	/// </summary>
	private void OnTriggerEnter(Collider col){
		if (col.gameObject.tag == ElementTag.Person.ToString () && isPlayStart) {
			Quaternion roleRotation = ComponentFactory.inputManager.GetRoleRotation ();
			bool isRoleStop = ComponentFactory.inputManager.isRoleStop ();
			// Equal rounded yaw: face opposite the role's yaw, e.g. role 180 gives 360, which is
			// the same heading as 0.
			if ((Mathf.RoundToInt(transform.rotation.eulerAngles.y) - Mathf.RoundToInt(roleRotation.eulerAngles.y)) == 0) {
				transform.rotation = Quaternion.Euler(new Vector3(0,Mathf.RoundToInt(roleRotation.eulerAngles.y)+180,0));
			} else if (Mathf.Abs (Mathf.Abs (Mathf.RoundToInt (transform.rotation.eulerAngles.y)) - Mathf.Abs (Mathf.RoundToInt (roleRotation.eulerAngles.y))) == 90 || Mathf.Abs (Mathf.Abs (Mathf.RoundToInt (transform.rotation.eulerAngles.y)) - Mathf.Abs (Mathf.RoundToInt (roleRotation.eulerAngles.y))) == 270) {
				if (!isRoleStop) {
				}
			} 

			
			attack ();

			ComponentFactory.soundManager.PlayWalk (1);
			Config.currentMode = GameMode.GameOver2;
			Invoke ("TimerGameOver", 1.0f);
			
		}
	}
	
	private void TimerGameOver(){
		Config.currentMode = GameMode.BloodGameOver;
		ComponentFactory.soundManager.PlayLevelBgMusic (8);
	}

	/// <summary>
	/// Aims currentDirection at the role when the rounded x values match (Front or Back by z) or,
	/// failing that, the rounded z values match (Right or Left by x). Returns false and changes
	/// nothing when neither matches.
	/// </summary>
	private bool JudgeRoleAndMonsterDirection(){
		Vector3 rolePosition = ComponentFactory.inputManager.GetRoleObj().transform.position;
		if(Mathf.RoundToInt(rolePosition.x) == Mathf.RoundToInt(transform.position.x)){
			
			if(rolePosition.z - transform.position.z > 0){
				
				currentDirection = RoleDirection.Front;
			}else{
				
				currentDirection = RoleDirection.Back;
			}
			return true;
		}else if(Mathf.RoundToInt(rolePosition.z) == Mathf.RoundToInt(transform.position.z)){
			if(rolePosition.x - transform.position.x > 0){
				
				currentDirection = RoleDirection.Right;
			}else{
				
				currentDirection = RoleDirection.Left;
			}
			return true;
		}
		return false;
	}
}
