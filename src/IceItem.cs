/*
 * Moves a spawned ice projectile forward from the role and applies its effect to whatever trigger
 * it enters. Start places it above the role and copies the role's rotation. Update moves it along
 * that copied heading. OnTriggerEnter picks its action from the collider's tag. Boxes and stones
 * simply absorb it. Monsters get startIce, and bosses get slow and Kouxue calls. A boss whose
 * Kouxue returns true is replaced by a chest prefab, and the game mode is set to None.
 */
using UnityEngine;

public class IceItem: MonoBehaviour {

	private GameObject roleObj;

	// Use this for initialization
	void  Start () {

		roleObj = ComponentFactory.inputManager.GetRoleObj ();

		// Only x and z follow the role; the height is fixed at 8 whatever the role's own y is.
		gameObject.transform.position = new Vector3 (roleObj.transform.position.x,8,roleObj.transform.position.z);

		//确定冰球的方向
		gameObject.transform.rotation = roleObj.transform.rotation;

		// The timed Destroy removes the projectile after 2 seconds even if it never touches a
		// trigger.
		Destroy (gameObject, 2f);

	}

	void Update(){
		//一直向自己射击的方向前进
		switch (ComponentFactory.inputManager.GetRoleDirection()) {
		   case RoleDirection.Front:

			gameObject.transform.Translate (new Vector3 (0, 0, 100f) * Time.deltaTime, Space.Self);
			
			break;
		   case RoleDirection.Back:

			gameObject.transform.Translate (new Vector3 (0, 0,100f) * Time.deltaTime, Space.Self);

			break;
		   case RoleDirection.Left:

			gameObject.transform.Translate (new Vector3 (0, 0, 100f) * Time.deltaTime, Space.Self);

			break;
		   case RoleDirection.Right:

			gameObject.transform.Translate (new Vector3 (0, 0, 100f) * Time.deltaTime, Space.Self);

			break;

		}
	}
		
	void OnTriggerEnter(Collider col){
		if(col.gameObject.tag==ElementTag.Box.ToString()||col.gameObject.tag==ElementTag.Stone.ToString()){
			Destroy (gameObject);
		}
		if(col.gameObject.tag==ElementTag.Monster.ToString()){
			ComponentFactory.soundManager.PlayOneShot(7);
			// The monster script is chosen by name substring, with "short" tested before "long". A
			// name containing both therefore uses GuaiwuAI1, and a name with neither falls back to
			// MonsterAI.
			if (col.gameObject.name.Contains ("short")) {
				col.gameObject.GetComponent<GuaiwuAI1>().startIce();
			}else if(col.gameObject.name.Contains ("long")){
				col.gameObject.GetComponent<GuaiwuAI2> ().startIce ();
			}else{
				col.gameObject.GetComponent<MonsterAI> ().startIce ();
			}
			Destroy (gameObject);
			
		}
		if(col.gameObject.tag==ElementTag.Boss1.ToString()){
			Boss1AI s = col.gameObject.GetComponent<Boss1AI> ();
			s.slow ();
			ComponentFactory.soundManager.PlayOneShot(7);
			// Setting the mode to None also stops ItemInit.Update, which only spawns items during
			// MainPlay. The chest is instantiated at its prefab's own position.
			if (s.Kouxue(Config.Freezehurt)) {
				ComponentFactory.soundManager.PlayLevelBgMusic (7);
				Instantiate (Resources.Load ("GameResource/Item/Boss1_chest"));
				Config.currentMode = GameMode.None;
				Destroy (col.gameObject);
			}
			Destroy (gameObject);
		}
		if (col.gameObject.tag==ElementTag.Boss2.ToString()) {
			Boss2AI boss = col.gameObject.GetComponent<Boss2AI> ();
			boss.slow ();
			ComponentFactory.soundManager.PlayOneShot(7);
			if(boss.Kouxue(Config.Freezehurt)){
				ComponentFactory.soundManager.PlayLevelBgMusic (7);
				Instantiate (Resources.Load ("GameResource/Item/Boss2_chest"));
				Config.currentMode=GameMode.None;
				Destroy (col.gameObject);
			}
			Destroy (gameObject);

		}

		if (col.gameObject.tag==ElementTag.Boss3.ToString()) {
			// Boss3 is handled differently from the other bosses: there is no slow call, no sound,
			// and the result of Kouxue is ignored.
			col.gameObject.GetComponent<Boss3AI> ().Kouxue(0f,1);
			Destroy(gameObject);
		}

		if(col.gameObject.tag==ElementTag.Boss4.ToString()){
			Boss4AI boss4AI = col.gameObject.GetComponent<Boss4AI> ();
			boss4AI.slow ();
			ComponentFactory.soundManager.PlayOneShot(7);
			// Boss4 receives 1.5 times Config.Freezehurt, so a Freezehurt of 20 passes 30.
			if(col.gameObject.GetComponent<Boss4AI>().Kouxue(Config.Freezehurt*1.5f,2)){
				ComponentFactory.soundManager.PlayLevelBgMusic (7);
				Instantiate (Resources.Load ("GameResource/Item/Boss4_chest"));
				Config.currentMode=GameMode.None;
				Destroy (col.gameObject);
			}
			Destroy (gameObject);
		}
	}
}
