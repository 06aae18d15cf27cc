/*
 * Moves one monster across a grid in 10-unit cells and ends the run when it touches the player.
 * Start plays idle, and Init runs 2.5 s later to choose a random heading and set isBegin.
 * FixedUpdate then walks 50 steps of 0.2 units per cell. When a cell ends, it either turns the
 * monster into an ice box, turns it into a dropped item, or calls JudgeObj. JudgeObj reads
 * LocalCache one cell ahead and sets the rotation and moveCount for the next cell. ChangeDirection
 * and JudgeRoleAndMonsterDirection only write currentDirection, which JudgeObj reads back;
 * OnTriggerEnter and TimerGameOver switch Config.currentMode.
 */
using UnityEngine;

public class GuaiwuAI1 : MonoBehaviour {

	/// <summary>
	/// Steps left in the current cell. FixedUpdate decrements it and treats zero as the moment for
	/// the next decision.
	/// </summary>
	private int moveCount;
	/// <summary>
	/// Distance per step. With offset = 50 steps, one cell is 50 × 0.2 = 10 units, matching the ±10
	/// used for LocalCache keys in JudgeObj.
	/// </summary>
	private float walkSpeed = 0.2f;
	RoleDirection currentDirection;
	private int offset = 50;
	/// <summary>
	/// Upright yaw for each heading, matching the movement axes in FixedUpdate: Front +z, Back -z,
	/// Left -x, Right +x.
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
	/// The same four yaws tilted -90° on x, used only when placing the ice box prefab.
	/// </summary>
	private Quaternion frontRotation2 = Quaternion.Euler (new Vector3 (-90f, 0, 0));
	private Quaternion backRotation2 = Quaternion.Euler (new Vector3 (-90f, 180f, 0));
	private Quaternion leftRotation2 = Quaternion.Euler (new Vector3 (-90f, 270f, 0));
	private Quaternion rightRotation2 = Quaternion.Euler (new Vector3 (-90f, 90f, 0));

	private Animation animation;

	/// <summary>
	/// Set by TimeTask on each delay tick and consumed by JudgeObj, which restamps gameTime and so
	/// opens a new 3 s waiting window in front of an obstacle.
	/// </summary>
	private bool isFirst;
	/// <summary>
	/// isIce and isMobao are checked only when moveCount reaches zero, so the monster finishes its
	/// current cell first.
	/// </summary>
	private bool isIce;
	private bool isMobao;
	private bool isAttack;
	/// <summary>
	/// Set in Init; until then OnTriggerEnter ignores contact with the person.
	/// </summary>
	private bool isPlayStart;

	public GameObject iceBoxPre;
	private string oriPosition;

	public AnimationClip idle;
	public AnimationClip run;
	public AnimationClip attack1;

	private float fps = 50;
	
	/// <summary>
	/// How long for whole animation(unit :second)
	/// </summary>
	private float duration = 0.5f;
	/// <summary>
	/// Time accumulated toward the next step. It is reset to zero after each step, so leftover time
	/// is dropped.
	/// </summary>
	private float time = 0;
	/// <summary>
	/// Target Object
	/// </summary>
	private GameObject targetObj;

	/// <summary>
	/// Set when the heading toward the role is blocked. The next JudgeObj pass then skips chasing
	/// and uses the random heading just chosen; it is cleared once a cell move starts.
	/// </summary>
	private bool isDirection = false;

	//Delay Time
	private float delayTime;
	/// <summary>
	/// Seconds between TimeTask ticks, an integer from 8 to 15 because the int overload of
	/// Random.Range excludes the upper bound.
	/// </summary>
	private int delay;

	// Use this for initialization
	void Start () {
		delay = Random.Range (8, 16);
		animation = transform.GetComponent<Animation> ();
		// Idle plays during the 2.5 s before Init; until isBegin is set, FixedUpdate only keeps
		// playing idle.
		stand ();
		Invoke ("Init", 2.5f);
	}

	private void Init(){
		// Passing None means the first random draw is always accepted. JudgeObj returns at once
		// here because isMoveOver is still false; the first real decision comes on the next
		// FixedUpdate, where moveCount is zero.
		ChangeDirection (RoleDirection.None);
		JudgeObj ();

		isBegin = true;
		isPlayStart = true;
	}

	void FixedUpdate () {
		// Any other mode, such as GameOver2 set by OnTriggerEnter, freezes the monster in place.
		if (Config.currentMode == GameMode.MainPlay) {
			if (isBegin) {
				if (moveCount > 0) {
					 
					walk();
					 


					switch (currentDirection) {
					case RoleDirection.Front:
						 
						// duration / fps = 0.5 / 50 = 0.01 s, so at most one 0.2-unit step is
						// taken per call. With a 0.02 s fixed timestep every call steps, and a
						// 50-step cell takes about one second.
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
							moveCount --;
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
					// Freeze: stop, go into Config.monsterObjQueue, deactivate, and spawn an ice
					// box on this cell with the tilted rotation for the current heading.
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
						// Registers the box under the same key format JudgeObj looks up, rounded x
						// then rounded z as text, so a later lookup of this cell finds it.
						// Example: at (20, y, -30) the key is "20-30".
						LocalCache.AddObject(Mathf.RoundToInt(transform.position.x).ToString()+Mathf.RoundToInt(transform.position.z).ToString(),iceBoxTemp);
					}else if(isMobao){
						isBegin = false;
						GameObject temp = Resource.GetGameObject("Items/MoboItem",204);
						Instantiate(temp,new Vector3(transform.position.x,temp.transform.position.y,transform.position.z),temp.transform.rotation);

						int shaguaiCount = GameData.GetInt(GameKey.ShaguaiCount.ToString(),0);
						ComponentFactory.soundManager.PlayOneShot(7);
						shaguaiCount += 1;
						GameData.SetInt(GameKey.ShaguaiCount.ToString(),shaguaiCount);
						GameData.Flush();
						ComponentFactory.inputManager.RandomBaoxiang(gameObject.transform.position,gameObject.transform.rotation);
						Destroy(gameObject,0.5f);
					}else{
						// No special state, so JudgeObj chooses the next move. If JudgeObj leaves
						// moveCount at zero (waiting or turning), this branch repeats on the next
						// call.
						isMoveOver = true;
						JudgeObj ();
					}
				}

				// TimeTask only advances while isBegin is set, so its clock checks stop once the
				// monster is frozen or defeated.
				TimeTask();
			} else {

				if(!isAttack){
					stand ();
				}

			}
		}
	}

	/// <summary>
	/// Decides the next cell after one ends. The key is rounded x and z printed back to back, with
	/// ±10 on the axis of currentDirection; facing Right at (20, y, -30) it reads "30-30". Any
	/// non-null object there counts as an obstacle.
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

			// Blocked: idle while less than 3 s have passed since gameTime, otherwise turn to
			// another heading. isMoveOver stays true, so FixedUpdate re-enters here next call and
			// tests the new heading.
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
					// Path ahead is open. If chasing is allowed and the role shares a rounded row
					// or column, currentDirection has just been pointed at the role, so the cell
					// ahead is checked again for that heading.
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
				
					// Chase heading blocked: choose a random other heading and set isDirection, so
					// the next pass walks that way instead of turning back toward the role.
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
						// 50 steps of 0.2 cover exactly the 10 units the lookup checked.
						moveCount = offset;
						isDirection = false;
					}	
				} else {

					// Not in line with the role, or chasing is suppressed: keep the current
					// heading and walk one cell.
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
				// Cleared whenever the first lookup found the cell open. In the chase-blocked case
				// moveCount is still zero, so FixedUpdate sets this again on its next call.
				isMoveOver = false;
			}
		}
	}

	/// <summary>
	/// Draws 1–4 and recurses until the draw differs from current. The result is one of the other
	/// three headings, or any heading when current is None. Only currentDirection changes.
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
	/// stand and wait play the same idle clip. StopSameLayer stops other clips on that layer, so
	/// idle replaces run or attack.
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

	void walk(){
		animation.Play("Orc_Run", PlayMode.StopSameLayer);
	}

		//通过延迟判断方向选择
		void TimeTask(){
			// Every delay seconds, arms isFirst, re-rolls delay to 8–15 and restarts the count
			// from delayTime. delayTime starts at zero, so the first tick comes once Time.time
			// passes the first delay.
			if (Time.time - delayTime > delay) {
				delay = Random.Range (8, 16);
				isFirst = true;

				delayTime = Time.time;
			}
		}
		
	/// <summary>
	/// Only raises the flag; the freeze happens when the current cell ends in FixedUpdate.
	/// </summary>
	public void startIce(){
		isIce = true;
	}

	/// <summary>
	/// Resumes movement and clears the freeze flag. moveCount is untouched, so a monster frozen at
	/// a cell boundary resumes with a fresh JudgeObj decision.
	/// </summary>
	public void StartBegin(){
		isBegin = true;
		isIce = false;
	}
	
	/// <summary>
	/// Like startIce, this takes effect only at the next cell boundary.
	/// </summary>
	public void StartMobao(){
		isMobao = true;
	}

	/// <summary>
	/// Contact with an ElementTag.Person object after Init ends play. The monster plays attack, the
	/// mode becomes GameOver2 (halting FixedUpdate movement), and after 1 s TimerGameOver sets
	/// BloodGameOver.
	/// </summary>
	private void OnTriggerEnter(Collider col){
		if (col.gameObject.tag == ElementTag.Person.ToString () && isPlayStart) {
			Quaternion roleRotation = ComponentFactory.inputManager.GetRoleRotation ();
			bool isRoleStop = ComponentFactory.inputManager.isRoleStop ();
			// Equal rounded yaw means both face the same way, so the monster is set to the role's
			// yaw plus 180; a role at 90 gives 270. eulerAngles.y reads in 0–360, so
			// leftRotation's -90 compares as 270.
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
	/// When the rounded x values match, points currentDirection at the role: Front if the role's z
	/// is larger, else Back (equal z included). Otherwise, when the rounded z values match, picks
	/// Right or Left the same way. Returns false with currentDirection untouched when neither
	/// matches; a role at x = 20.4 and a monster at 19.6 share a column.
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
