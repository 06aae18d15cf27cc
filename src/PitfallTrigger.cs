/*
 * Lets a pitfall hide its paired trap while something stands on it. When a listed tag, or an
 * object LocalCache reports as used, enters, the trap's grid key is removed from LocalCache, the
 * trap is deactivated and added to Config.curTrapList. When such an object leaves, or a
 * FireItemSub enters, the trap is re-registered, shown again and dropped from the list. The
 * pitfall's own tag (Fire, Ice, Dark or Light) picks which trap tag to look up.
 */
using System;
using UnityEngine;

public class PitfallTrigger : MonoBehaviour
{
	/// <summary>
	/// The trap this pitfall controls, found on the first qualifying entry and then kept; null
	/// until then.
	/// </summary>
	private GameObject curObj;

	private void Start()
	{
	}

	private void Update()
	{
	}

	private void OnTriggerEnter(Collider col)
	{
		if (LocalCache.IsUsed(col.gameObject.GetInstanceID()) || col.gameObject.tag == ElementTag.Box.ToString() || col.gameObject.tag == ElementTag.Person.ToString() || col.gameObject.tag == ElementTag.Stone.ToString() || col.gameObject.tag == ElementTag.Monster.ToString() || col.gameObject.tag == ElementTag.Boss1.ToString() || col.gameObject.tag == ElementTag.Boss2.ToString() || col.gameObject.tag == ElementTag.Boss3.ToString() || col.gameObject.tag == ElementTag.Boss4.ToString()) {
			string selfTag = gameObject.tag;
			if (selfTag == ElementTag.FirePitfall.ToString()) {
				// FindGameObjectWithTag skips inactive objects, so the trap has to be cached
				// before it is deactivated; a later lookup would not find it.
				if (this.curObj == null) {
					this.curObj = GameObject.FindGameObjectWithTag(ElementTag.FireTrap.ToString());
				}
				// Removes the trap under its grid key, rounded x followed by rounded z (e.g. 30
				// and 40 give "3040"), the same format MonsterAI builds for its cell probes.
				LocalCache.RemoveObject(Mathf.RoundToInt(this.curObj.transform.position.x).ToString() + Mathf.RoundToInt(this.curObj.transform.position.z).ToString());
				this.curObj.SetActive(false);
			} else if (selfTag == ElementTag.IcePitfall.ToString()) {
				if (this.curObj == null) {
					this.curObj = GameObject.FindGameObjectWithTag(ElementTag.IceTrap.ToString());
				}
				LocalCache.RemoveObject(Mathf.RoundToInt(this.curObj.transform.position.x).ToString() + Mathf.RoundToInt(this.curObj.transform.position.z).ToString());
				this.curObj.SetActive(false);
			} else if (selfTag == ElementTag.DarkPitfall.ToString()) {
				if (this.curObj == null) {
					this.curObj = GameObject.FindGameObjectWithTag(ElementTag.DarkTrap.ToString());
				}
				LocalCache.RemoveObject(Mathf.RoundToInt(this.curObj.transform.position.x).ToString() + Mathf.RoundToInt(this.curObj.transform.position.z).ToString());
				this.curObj.SetActive(false);
			} else if (selfTag == ElementTag.LightPitfall.ToString()) {
				if (this.curObj == null) {
					this.curObj = GameObject.FindGameObjectWithTag(ElementTag.LightTrap.ToString());
				}
				LocalCache.RemoveObject(Mathf.RoundToInt(this.curObj.transform.position.x).ToString() + Mathf.RoundToInt(this.curObj.transform.position.z).ToString());
				this.curObj.SetActive(false);
			}
			// List.Add keeps duplicates, so two qualifying entries add two copies, while each
			// restore below removes one.
			Config.curTrapList.Add(this.curObj);
		} else if (col.gameObject.tag == ElementTag.FireItemSub.ToString() && this.curObj != null) {
			string selfTag = gameObject.tag;
			if (selfTag == ElementTag.FirePitfall.ToString()) {
				// curObj is set only by a prior qualifying entry on this pitfall; before that the
				// trap was never hidden and the fire passes.
				LocalCache.AddObject(Mathf.RoundToInt(this.curObj.transform.position.x).ToString() + Mathf.RoundToInt(this.curObj.transform.position.z).ToString(), this.curObj);
				this.curObj.SetActive(true);
			} else if (selfTag == ElementTag.IcePitfall.ToString()) {
				LocalCache.AddObject(Mathf.RoundToInt(this.curObj.transform.position.x).ToString() + Mathf.RoundToInt(this.curObj.transform.position.z).ToString(), this.curObj);
				this.curObj.SetActive(true);
			} else if (selfTag == ElementTag.DarkPitfall.ToString()) {
				LocalCache.AddObject(Mathf.RoundToInt(this.curObj.transform.position.x).ToString() + Mathf.RoundToInt(this.curObj.transform.position.z).ToString(), this.curObj);
				this.curObj.SetActive(true);
			} else if (selfTag == ElementTag.LightPitfall.ToString()) {
				LocalCache.AddObject(Mathf.RoundToInt(this.curObj.transform.position.x).ToString() + Mathf.RoundToInt(this.curObj.transform.position.z).ToString(), this.curObj);
				this.curObj.SetActive(true);
			}
			if (Config.curTrapList.Contains(this.curObj)) {
				Config.curTrapList.Remove(this.curObj);
			}
		}
	}

	/// <summary>
	/// Any listed mover or registered user leaving restores the trap, even if another mover is
	/// still on the pitfall.
	/// </summary>
	private void OnTriggerExit(Collider col)
	{
		if (LocalCache.IsUsed(col.gameObject.GetInstanceID()) || col.gameObject.tag == ElementTag.Person.ToString() || col.gameObject.tag == ElementTag.Monster.ToString() || col.gameObject.tag == ElementTag.Boss1.ToString() || col.gameObject.tag == ElementTag.Boss2.ToString() || col.gameObject.tag == ElementTag.Boss3.ToString() || col.gameObject.tag == ElementTag.Boss4.ToString() || col.gameObject.tag == ElementTag.Stone.ToString() || col.gameObject.tag == ElementTag.Box.ToString()) {
			string selfTag = gameObject.tag;
			if (selfTag == ElementTag.FirePitfall.ToString()) {
				// Re-adding the key puts the trap back into LocalCache at its cell before it is
				// reactivated.
				LocalCache.AddObject(Mathf.RoundToInt(this.curObj.transform.position.x).ToString() + Mathf.RoundToInt(this.curObj.transform.position.z).ToString(), this.curObj);
				this.curObj.SetActive(true);
			} else if (selfTag == ElementTag.IcePitfall.ToString()) {
				LocalCache.AddObject(Mathf.RoundToInt(this.curObj.transform.position.x).ToString() + Mathf.RoundToInt(this.curObj.transform.position.z).ToString(), this.curObj);
				this.curObj.SetActive(true);
			} else if (selfTag == ElementTag.DarkPitfall.ToString()) {
				LocalCache.AddObject(Mathf.RoundToInt(this.curObj.transform.position.x).ToString() + Mathf.RoundToInt(this.curObj.transform.position.z).ToString(), this.curObj);
				this.curObj.SetActive(true);
			} else if (selfTag == ElementTag.LightPitfall.ToString()) {
				LocalCache.AddObject(Mathf.RoundToInt(this.curObj.transform.position.x).ToString() + Mathf.RoundToInt(this.curObj.transform.position.z).ToString(), this.curObj);
				this.curObj.SetActive(true);
			}
			// The Contains guard covers an exit after a FireItemSub restore, when the trap is
			// already off the list.
			if (Config.curTrapList.Contains(this.curObj)) {
				Config.curTrapList.Remove(this.curObj);
			}
		}
	}
}
