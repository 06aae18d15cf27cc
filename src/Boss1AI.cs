/*
 * Moves a boss enemy around a grid, chases the player when they line up, and takes damage from
 * outside callers. After a 2.5 s delay, Init picks a random direction. FixedUpdate then moves the
 * boss walkSpeed units per step until moveCount runs out. JudgeObj next checks the cell 10 units
 * ahead in LocalCache and, depending on what it finds, idles, turns at random, turns toward a
 * lined-up player, or starts a new leg. Kouxue, slow and StartMobao are called from outside;
 * Kouxue spawns damage text that Update moves upward and then removes.
 */
using UnityEngine;

public class Boss1AI : MonoBehaviour
{
	//移动幅度参数
	private float walkSpeed = 0.2f;
	
	//方位计数
	private int moveCount;
	
	//方向
	private RoleDirection currentDirection;

	/// <summary>
	/// Set once a leg has ended so that JudgeObj runs its probe. It is cleared only when a new leg
	/// starts, so a blocked probe is retried on every tick.
	/// </summary>
	private bool isMoveOver;
	
	//开始
	private bool isBegin;


	/// <summary>
	/// Start of the current idle window, which JudgeObj holds open for 3 s.
	/// </summary>
	private float gameTime;
	
	//随机的方向
	private RoleDirection guaiWuDirection;
	
	//方向次数
	private int frontCount;
	private int backCount;
	private int leftCount;
	private int rightCount;

	/// <summary>
	/// Steps per leg. 50 steps of 0.2 and 25 steps of 0.4 both cover 10 units, which matches the
	/// 10-unit cell that JudgeObj probes.
	/// </summary>
	private int offset = 50;
	
	public AnimationClip idle;
	public AnimationClip run;
	public AnimationClip attack1;
	
	//方位
	Quaternion frontRotation = Quaternion.Euler(new Vector3(0, 0, 0));
	Quaternion backRotation = Quaternion.Euler(new Vector3(0, 180, 0));
	Quaternion leftRotation = Quaternion.Euler(new Vector3(0, -90, 0));
	Quaternion rightRotation = Quaternion.Euler(new Vector3(0, 90, 0));
	
	Quaternion frontRotation2 = Quaternion.Euler(new Vector3(-90, 0, 0));
	Quaternion backRotation2 = Quaternion.Euler(new Vector3(-90, 180, 0));
	Quaternion leftRotation2 = Quaternion.Euler(new Vector3(-90, 270, 0));
	Quaternion rightRotation2 = Quaternion.Euler(new Vector3(-90, 90, 0));
	
	private Animation animation;
	
	/// <summary>
	/// Set again by TimeTask; the next blocked probe uses it to start a fresh 3-second wait.
	/// </summary>
	private bool isFirst;

	private float boss1Hp = 500f;

	private bool isIce;

	private bool isMobao;

	private bool isAttack;

	private bool isPlayStart;

	/// <summary>
	/// Makes sure the enraged switch below runs only once.
	/// </summary>
	private bool isStatus = true;

	private string oriPosition;

	/// <summary>
	/// Enraged state. Kangxing only gives a chance to resist a hit while this is set.
	/// </summary>
	private bool isKuangBao;

	private bool isSlow;

	private float slowTime;

	private Camera mCamera;

	private bool isKouxueAnimation;
	private GameObject kouxueObj;
	private float kouxueAnimTime;
	/// <summary>
	/// Together with duration, this gives a step interval of duration / fps = 0.5 / 50 = 0.01 s.
	/// </summary>
	float fps = 50;
	float duration = 0.5f;

	/// <summary>
	/// True while a slow is active. The slow ends 4 s after slowTime.
	/// </summary>
	private bool isSlowFirst;

	public Texture2D boss1_ice;
	public Texture2D boss1_normal;
	
	
	private GameObject boss1SubObj;

	float time =0;

	//初始化调用
	void Start ()
	{
		GUIConfig.GetGUIConfig ();
		mCamera = ComponentFactory.inputManager.GetMainCamera();
		// Integer Random.Range excludes its upper bound, so the delay is 8 to 15 seconds.
		delay = Random.Range (8, 16);
		animation = GetComponent<Animation> ();
		stand ();	
		// isBegin stays false until Init runs, so until then FixedUpdate only plays the idle
		// animation and OnTriggerEnter ignores the player.
		Invoke("Init",2.5f);
	}

	void Update(){
		if(Config.currentMode == GameMode.MainPlay
			&& isBegin){
			// Every 0.01 s the damage text rises 0.2 and moves 0.428 along z. Once it is more than
			// 7 units above the boss, it is destroyed along with every object tagged 3DText.
			if(isKouxueAnimation && kouxueObj != null){
				if(Time.time - kouxueAnimTime > 0.01f){
					kouxueObj.transform.position = new Vector3(kouxueObj.transform.position.x,kouxueObj.transform.position.y + 0.2f,kouxueObj.transform.position.z + 0.428f);
					if(kouxueObj.transform.position.y - this.transform.position.y > 7 ){
						isKouxueAnimation = false;
						GameObject[] objList = GameObject.FindGameObjectsWithTag("3DText");
						GameObject.Destroy(kouxueObj);
						for (int i=0;i<objList.Length;i++){
							GameObject.Destroy(objList[i]);
						}
					}
					kouxueAnimTime = Time.time;
				}
			}
		}
	}

	private void Init ()
	{
		// With None as the argument, the first random roll is always accepted.
		ChangeDirection (RoleDirection.None);
		//判断是否碰撞到别的物体
		JudgeObj ();
		isBegin = true;
		isPlayStart = true;
		isStatus = true;
		isKuangBao = false;
	}
	//定帧执行
	void FixedUpdate ()
	{
		//游戏状态判断
		if(Config.currentMode == GameMode.MainPlay 
			){
			//游戏开始
			if (isBegin) {
				// Time gathers across ticks and a step is taken once 0.01 s has passed. With any
				// fixed timestep of at least 0.01 s, that means one step per tick.
				if (moveCount > 0) {
	
					walk ();
					switch (currentDirection) {
					case RoleDirection.Front:
						time += Time.deltaTime;
						if(time >= duration / fps){	
							transform.position = new Vector3 (transform.position.x, transform.position.y, transform.position.z + walkSpeed);
							moveCount-=1;
							time = 0;
	
						}	
						
						break;
					case RoleDirection.Back:
						time += Time.deltaTime;
						if(time >= duration / fps){	
							transform.position = new Vector3 (transform.position.x, transform.position.y, transform.position.z - walkSpeed);
							moveCount-=1;
							time = 0;
						}	
						break;
					case RoleDirection.Left:
						time += Time.deltaTime;
						if(time >= duration / fps){	
							transform.position = new Vector3 (transform.position.x - walkSpeed, transform.position.y, transform.position.z);
							moveCount-=1;
							time = 0;
						}	
						break;
					case RoleDirection.Right:
						time += Time.deltaTime;
						if(time >= duration / fps){	
							transform.position = new Vector3 (transform.position.x + walkSpeed, transform.position.y, transform.position.z);
							moveCount-=1;
							time = 0;
						}
						break;
					}

				}//魔爆
				else if(isMobao){
					isBegin = false;
					GameObject mobaoObj  = Resource.GetGameObject("Items/MoboItem",204);
					GameObject mobaoPrefab = Instantiate(mobaoObj,new Vector3(transform.position.x,mobaoObj.transform.position.y,transform.position.z), mobaoObj.transform.rotation)as GameObject;

					ComponentFactory.soundManager.PlayOneShot(7);
					if(Kouxue(Config.ArcaneExplosionhurt)){
						ComponentFactory.soundManager.PlayLevelBgMusic(7);
						Instantiate(Resources.Load ("GameResource/Item/Boss1_chest"));
						Config.currentMode = GameMode.None;
						Destroy(this.gameObject,0.5F);
					}
					else{
						Invoke("StopMobao",1.0F);
					}

				}else {
					//变成熊之后加速
					if(isStatus && boss1Hp <= 150){
						offset = 25;
						walkSpeed = 0.4f;
						isKuangBao = true;
						isStatus = false;
					
						GameObject kuangbaoObj = GameObject.FindGameObjectWithTag (ElementTag.Boss1_kuangbao.ToString ());
						kuangbaoObj.renderer.enabled = true;
					}



					// On the first tick after slow(), speed is halved and steps are doubled, for
					// example 0.2/50 becomes 0.1/100, so a leg still covers 10 units.
					if(!isSlowFirst){
						if(isSlow){
								offset = offset * 2;
								walkSpeed = walkSpeed/2;
							
	
							isSlow = false;
							isSlowFirst = true;
							
						}
					}else{
						// After 4 s the values are restored. offset / 2 is integer division. If
						// halving would go below 25, for example when the boss became enraged
						// during the slow and offset was reset to 25, the enraged values 25 and
						// 0.4 are set directly.
						if(Time.time - slowTime > 4 && isSlowFirst){
							float offsetTmp = offset / 2;
							float walkSpeedTmp = walkSpeed * 2;
							if(offsetTmp<25){
								offset = 25;
								walkSpeed = 0.4f;
							}else{
								offset = offset / 2;
								walkSpeed = walkSpeed * 2;
							}

							// boss1SubObj is only assigned in slow(), which set isSlowFirst on the
							// way here.
							boss1SubObj.renderer.materials[0].mainTexture = boss1_normal;
							isSlowFirst = false;
							isSlow = false;
						}
					}

					// Reached only when moveCount is 0, so the leg has ended and the cell ahead is
					// checked on every idle tick.
					isMoveOver = true;
					JudgeObj ();
	
				}

				TimeTask();
	
			} else {
		
				// While stopped, the idle animation plays unless isAttack is set.
				if (!isAttack) {
					stand ();
				}
			}
		}
	}

	private void StopMobao(){
		isBegin = true;
		isMobao = false;
	}

	//	判断物体
	private  void JudgeObj ()
	{
		//当移动完一段距离时
		if (isMoveOver) {
			
			// The key joins the rounded x and z as text. For example, facing Front at (20, 0, 30)
			// gives "20" + "40" = "2040".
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
			// The way is blocked. If isFirst is set, a 3 s idle window starts. After the window
			// ends, a different random direction is picked on each tick until the probe finds the
			// way clear.
			if (targetObj != null) {
				if (isFirst) {
					gameTime = Time.time;
					isFirst = false;
				}
				if (Time.time - gameTime < 3) {
					wait ();
				} else {
					ChangeDirection (currentDirection);	
				}		
				
			} else {			
					//先根据上面的坐标是否存在物体判断，其次，再根据人物和怪物的方位和距离判断
				if(!isDirection && JudgeRoleAndMonsterDirection()){
					//如果碰到物体的情况下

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
					if(targetObj != null){
						// Marks this as a chase turn so that the next probe skips the chase check.
						// isMoveOver stays true, so the random direction is probed on the next
						// tick.
						isDirection = true;
						ChangeDirection (currentDirection);
					}else{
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
						isDirection  = false;
					}

				}else{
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
					isDirection  = false;
				}
				
				
				isMoveOver = false;
			}			
		}
		
	}
	

	
	
	/// <summary>
	/// Random.Range(1, 5) gives 1 to 4. If the roll matches current, it recurses with the same
	/// argument until it gets a different direction, which takes 4/3 rolls on average.
	/// </summary>
	private void ChangeDirection (RoleDirection current)
	{
		int direction = Random.Range (1, 5);
		switch (direction) {
		case 1:
			if (current != RoleDirection.Front) {
				currentDirection = RoleDirection.Front;
			}else{
				ChangeDirection(RoleDirection.Front);
			}
			break;
		case 2:
			if (current != RoleDirection.Back) {
				currentDirection = RoleDirection.Back;
			}else{
				ChangeDirection(RoleDirection.Back);
			}
			break;
		case 3:
			if (current != RoleDirection.Left) {
				currentDirection = RoleDirection.Left;
			}else{
				ChangeDirection(RoleDirection.Left);
			}
			break;
		case 4:
			if (current != RoleDirection.Right) {
				currentDirection = RoleDirection.Right;
			}else{
				ChangeDirection(RoleDirection.Right);
			}
			break;
		}
		
	}
	
	

	
	private void stand ()
	{
		animation.Play ("Orc_Idle", PlayMode.StopAll);
	}

	private void wait(){
		animation.Play ("Orc_Idle", PlayMode.StopAll);
	}
	
	private void attack ()
	{
		animation.Play ("Orc_Attack01", PlayMode.StopAll);
		
	}
	
	
	
	private void walk ()
	{
		animation.Play ("Orc_Run", PlayMode.StopAll);
	}
	
	private int delay  =0;
	private float delayTime = 0;
	/// <summary>
	/// Every delay seconds it picks a new 8 to 15 second delay and sets isFirst again, so the next
	/// blocked probe waits a fresh 3 s.
	/// </summary>
	private void TimeTask(){
		if(Time.time - delayTime > delay){
			delay = Random.Range(8,16);
			isFirst = true;
			delayTime = Time.time;
		}
	}
	
	public void startIce(){
		isIce = true;	
	}
	
	public void StartBegin(){
		isBegin = true;
		isIce = false;
	}

	public float GetBossHp(){
		return boss1Hp;
	}

	/// <summary>
	/// Random.Range(0, 101) gives 0 to 100. Values 0 to 29 mean the hit is resisted, which is 30
	/// out of 101 outcomes, only while enraged.
	/// </summary>
	private bool Kangxing(){
		if(isKuangBao){
			int randomIntKouxue = Random.Range(0,101);
			if(randomIntKouxue < 30){
				return true;
			}else{
				return false;
			}
		
		}else{
			return false;
		}
	}

	/// <summary>
	/// Calling this again during an active slow resets slowTime, so the 4 s window runs from the
	/// latest call.
	/// </summary>
	public void slow(){
		isSlow = true;
		boss1SubObj =  GameObject.FindGameObjectWithTag (ElementTag.Boss1_sub.ToString());
		boss1SubObj.renderer.materials[0].mainTexture = boss1_ice;
		slowTime = Time.time;
	}
	
	/// <summary>
	/// Scales the damage by the stored JingshenBili factor, which defaults to 1. A Potence item is
	/// used up for a single 1.2× hit, cut to an integer: 100 becomes 120. A resisted hit leaves HP
	/// unchanged. Returns true once HP is at or below 0, after storing the kill count and setting
	/// HP to 0.
	/// </summary>
	public bool Kouxue(float value){
		value *=  GameData.GetFloat(GameKey.JingshenBili.ToString(),1.0F);
		GameObject textObject =  Resources.Load ("GameResource/3DText") as GameObject;
		// kouxueObj is overwritten on each hit, so Update moves only the newest text.
		kouxueObj = Instantiate (textObject, new Vector3 (transform.position.x, transform.position.y + 2, transform.position.z), textObject.transform.rotation) as GameObject;
		kouxueObj.GetComponent<MeshRenderer>().materials[0].color = Color.red;
		TextMesh kouxueText = kouxueObj.GetComponent<TextMesh>();
		Config.iconTime = Time.time;

		if(Kangxing()){
			kouxueText.text =  "抵抗";
			Config.currentBossStatus = BossStatus.Dikang;
		}else{
		
			//判断是否触发暴击
			if(Config.currentItemList.Contains(ItemType.Potence)){
				value = (int)(value * 1.2f);
				Config.currentBossStatus = BossStatus.Baoji;
				GameObject effect = GameObject.FindGameObjectWithTag(ElementTag.PotenceItem.ToString());
				effect.particleEmitter.emit = false;
				Config.currentItemList.Remove(ItemType.Potence);
			}else{
				Config.currentBossStatus = BossStatus.Kouxue;
			}
			
			kouxueText.text = "-"+value;
			boss1Hp -= value;
		}
		Config.kouxueValue = kouxueText.text;
		// GUIConfig.scaleX is used here, and GUIConfig was loaded in Start.
		kouxueText.fontSize = (int)(40 * GUIConfig.scaleX);
		isKouxueAnimation = true;

		// HP at or below zero counts as dead.
		if(boss1Hp <= 0 ){
			int shaBossTime = GameData.GetInt(GameKey.ShaBossCount.ToString(),0);
			shaBossTime++;
			GameData.SetInt(GameKey.ShaBossCount.ToString(),shaBossTime);
			GameData.Flush();
			boss1Hp = 0;
			return true;
		}else{
			return false;
		}
	}

	public void StartMobao(){
		isMobao = true;
	}
	
	private void OnTriggerEnter(Collider col){
		
		// When the player touches the boss after Init, the boss attacks and the game ends. If both
		// face the same yaw, the boss turns 180° to face the player. The death count is stored,
		// and GameOver2 becomes BloodGameOver after 1 s.
		if (col.gameObject.tag == ElementTag.Person.ToString() && isPlayStart) {
			Quaternion roleRotation = ComponentFactory.inputManager.GetRoleRotation ();
			if(Mathf.RoundToInt(transform.rotation.eulerAngles.y) - Mathf.RoundToInt(roleRotation.eulerAngles.y) == 0 ){
				transform.rotation = Quaternion.Euler(new Vector3(0,Mathf.RoundToInt(roleRotation.eulerAngles.y) + 180,0));
			}
			attack();
			
			ComponentFactory.soundManager.PlayOneShot(7);
			
			int deadTimeCounter = GameData.GetInt(GameKey.DeadTimeCount.ToString(),0);
			deadTimeCounter++;
			GameData.SetInt(GameKey.DeadTimeCount.ToString(),deadTimeCounter);
			GameData.Flush();
			Config.currentMode = GameMode.GameOver2;
			Invoke("TimerGameOver",1.0F);
		}
		
	}
	
	
	private void TimerGameOver(){
		Config.currentMode = GameMode.BloodGameOver;
		ComponentFactory.soundManager.PlayLevelBgMusic(8);
	}
	
	//判断人物和怪物的方向
	private bool JudgeRoleAndMonsterDirection ()
	{
		Vector3 roleCenter =  ComponentFactory.inputManager.GetRoleObj().transform.position;
		
		//怪物的方向

		
		if (Mathf.RoundToInt (roleCenter.x) == Mathf.RoundToInt (transform.position.x)) {
			if (roleCenter.z - transform.position.z > 0) {
				
				currentDirection = RoleDirection.Front;
				
				
			}else {
				currentDirection = RoleDirection.Back;
			}
			
			
			return true;
			
		}
		
		
		if (Mathf.RoundToInt (roleCenter.z) == Mathf.RoundToInt (transform.position.z)) {
			if (roleCenter.x - transform.position.x > 0) {
				currentDirection = RoleDirection.Right;
			}		
			else {
				
				currentDirection = RoleDirection.Left;
			}
			
			return true;
			
		}	
		
		
		
		return false;
		
	}
	
	
	/// <summary>
	/// Result of the latest probe in JudgeObj; null means the cell is free.
	/// </summary>
	private GameObject targetObj;
	
	/// <summary>
	/// True right after a blocked chase turn. The next clear probe clears it.
	/// </summary>
	private bool isDirection;
	
}
