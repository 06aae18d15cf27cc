/*
 * Crystal pickup: on contact with the Person tag it adds one to Config.cystalCount, drops its
 * LocalCache entries keyed by its rounded x and z, plays the chest sound, shows a 2-second effect
 * at role height and removes itself.
 */
using UnityEngine;

public class CystalTrigger : MonoBehaviour
{
    void Start()
    {

    }

    void Update()
    {

    }

    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == ElementTag.Person.ToString())
        {
            Config.cystalCount++;

            string key = Mathf.RoundToInt(transform.position.x).ToString() + Mathf.RoundToInt(transform.position.z).ToString();
            LocalCache.RemoveCloneObject(key);
            LocalCache.RemoveObject(key); 

            //播放宝箱音效
            ComponentFactory.soundManager.PlayOneShot(0);
            GameObject effNpc1 = Instantiate(Resources.Load("GameResource/chitexiao"), new Vector3(transform.position.x, ComponentFactory.inputManager.GetRoleObj().transform.position.y, transform.position.z), Quaternion.Euler(new Vector3(0, 0, 0))) as GameObject;
            Destroy(effNpc1, 2f);
            Destroy(this.gameObject);
        }
    }
}
