/*
 * Moves a pushable box one grid cell in step with the player role, driven by the static step
 * counter InputManager.count and the role's heading. On the first counted step of a push, it
 * re-keys the box in LocalCache from its current cell to the cell ahead. Each later change of the
 * counter moves it InputManager.walkSpeed, and on the last step it snaps x and z to whole numbers.
 * A box tagged Stone also uses up the Potence item when it lands.
 */
using System.Collections.Generic;
using UnityEngine;

public class BoxTrigger :MonoBehaviour {

	int count;
	private string oriPosition;

	/// <summary>
	/// Last counter value acted on, so the box moves once per counter change rather than once per
	/// physics tick.
	/// </summary>
	int prevCount;
	bool isFirst = true;
	void Start() {
	
	}

	void FixedUpdate() {
		
		
		if (InputManager.count > 0 && prevCount != InputManager.count) {
			prevCount = InputManager.count;
			
			if (isFirst) {
				// Uses the same rounded-x-then-rounded-z text key as the boss's cell lookups. The
				// box is filed under the destination cell before it has moved.
				oriPosition = Mathf.RoundToInt (transform.position.x).ToString () + Mathf.RoundToInt (transform.position.z).ToString ();
				LocalCache.RemoveCloneObject (oriPosition);
				switch (ComponentFactory.inputManager.GetRoleDirection ()) {
				case RoleDirection.Front:
					LocalCache.AddObject (Mathf.RoundToInt (transform.position.x).ToString () + (Mathf.RoundToInt (transform.position.z) + 10).ToString (), gameObject);
					break;
				case RoleDirection.Back:
					LocalCache.AddObject (Mathf.RoundToInt (transform.position.x).ToString () + (Mathf.RoundToInt (transform.position.z) - 10).ToString (), gameObject);
					break;
				case RoleDirection.Left:
					LocalCache.AddObject ((Mathf.RoundToInt (transform.position.x) - 10).ToString () + Mathf.RoundToInt (transform.position.z).ToString (), gameObject);
					break;
				case RoleDirection.Right:
					LocalCache.AddObject ((Mathf.RoundToInt (transform.position.x) + 10).ToString () + Mathf.RoundToInt (transform.position.z).ToString (), gameObject);
					break;
				}
				LocalCache.RemoveObject (oriPosition);
				isFirst = false;
			}
			switch (ComponentFactory.inputManager.GetRoleDirection ()) {
			case RoleDirection.Front:
				gameObject.transform.position = new Vector3 (gameObject.transform.position.x, gameObject.transform.position.y, gameObject.transform.position.z + InputManager.walkSpeed);
				break;
			case RoleDirection.Back:
				gameObject.transform.position = new Vector3 (gameObject.transform.position.x, gameObject.transform.position.y, gameObject.transform.position.z - InputManager.walkSpeed);
				break;
			case RoleDirection.Left:
				gameObject.transform.position = new Vector3 (gameObject.transform.position.x - InputManager.walkSpeed, gameObject.transform.position.y, gameObject.transform.position.z);
				break;
			case RoleDirection.Right:
				gameObject.transform.position = new Vector3 (gameObject.transform.position.x + InputManager.walkSpeed, gameObject.transform.position.y, gameObject.transform.position.z);
				break;
			}
			// A count of 1 marks the final step; snapping removes drift built up from repeated
			// walkSpeed additions.
			if (InputManager.count == 1) {
				if (gameObject.tag == ElementTag.Stone.ToString ()) {
					Config.currentItemList.Remove (ItemType.Potence);
					GameObject potenceItem = GameObject.FindGameObjectWithTag (ElementTag.PotenceItem.ToString ());
					potenceItem.particleEmitter.emit = false;
					gameObject.transform.position = new Vector3 (Mathf.RoundToInt (transform.position.x), transform.position.y, Mathf.RoundToInt (transform.position.z));
				} else {
					gameObject.transform.position = new Vector3 (Mathf.RoundToInt (transform.position.x), transform.position.y, Mathf.RoundToInt (transform.position.z));
				}
			}
			
			
		} else if (InputManager.count == 0 && !isFirst) {
			// The first-step flag is armed again only once the push is over.
			isFirst = true;
		}
	}

	/// <summary>
	/// Leaving the box's trigger while Transparent is held ends the role's transparency.
	/// </summary>
	void OnTriggerExit(Collider col) {
		if (col.gameObject.tag == ElementTag.Person.ToString () && Config.currentItemList.Contains (ItemType.Transparent)) {
		
			ComponentFactory.inputManager.StopRoleTransparent ();
		}
	}
}
