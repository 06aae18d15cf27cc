/*
 * Eye projectile at height 5 that flies straight and destroys any box or stone it meets, along
 * with their LocalCache entries. It ends the game when it hits a role that is not transparent. A
 * transparent role instead loses its transparency and the projectile flies on. After a kill the
 * mode moves from GameOver2 to BloodGameOver one second later in TimerGameOver.
 */
using UnityEngine;
/// <summary>
/// 2代boss的眼睛子弹
/// </summary>
public class Guaiwu2Shoot : MonoBehaviour
{
    void Start()
    {
        // Flies at height 5, along its own forward axis at 40 units per second, and is removed
        // after 6 seconds.
        this.gameObject.transform.position = new Vector3(this.gameObject.transform.position.x, 5f, this.gameObject.transform.position.z);

        //6秒自动释放销毁
        Invoke("TimerDestroy", 6f);
    }

    void Update()
    {
        this.gameObject.transform.Translate(new Vector3(0f, 0f, 40f * Time.deltaTime), Space.Self);
    }

    void OnTriggerEnter(Collider col)
    {
        //如果碰到箱子或者石头
        if (col.gameObject.tag == ElementTag.Box.ToString() || col.gameObject.tag == ElementTag.Stone.ToString())
        {
            // Key is the rounded x and z joined as text, e.g. (5.3, 0, -2.7) gives "5" + "-3" =
            // "5-3".
            string key = Mathf.RoundToInt(col.gameObject.transform.position.x).ToString() + Mathf.RoundToInt(col.gameObject.transform.position.z).ToString();
            LocalCache.RemoveCloneObject(key);
            LocalCache.RemoveObject(key);   

            //火焰爆炸
            GameObject obj = Resource.GetGameObject("Items/FireBomb", 200);
            GameObject fire = Instantiate(obj, col.gameObject.transform.position, col.gameObject.transform.rotation) as GameObject;

            Destroy(this.gameObject);
            Destroy(col.gameObject);
            Destroy(fire, 2f);
        }

        //如果碰到玩家
        if (col.gameObject.tag == ElementTag.Person.ToString())
        {
            // Transparency is read from Config.currentItemList; only the ItemType.Transparent
            // entry matters here.
            if (!Config.currentItemList.Contains(ItemType.Transparent))
            {
                //火焰爆炸
                GameObject obj = Resource.GetGameObject("Items/FireBomb", 200);
                GameObject bomb = Instantiate(obj, col.gameObject.transform.position, col.gameObject.transform.rotation) as GameObject;
                // Deactivated instead of destroyed, and kept past its lifetime, so the pending
                // TimerGameOver still runs.
                this.gameObject.SetActive(false);
                CancelInvoke("TimerDestroy");

                //播放火焰爆炸音效
                ComponentFactory.soundManager.PlayOneShot(7);

                // The role is destroyed right after GameOver2 is set; the defeat music and
                // BloodGameOver wait for the 1-second Invoke.
                Config.currentMode = GameMode.GameOver2;
                Destroy(col.gameObject);

                Invoke("TimerGameOver", 1f);
                Destroy(bomb, 2f);
            }
            else
            {
                //如果具有透明状态直接停止透明
                ComponentFactory.inputManager.StopRoleTransparent();
            }
        }
    }

    void TimerGameOver()
    {
        Config.currentMode = GameMode.BloodGameOver;
        //播放游戏失败的音乐
        ComponentFactory.soundManager.PlayLevelBgMusic(8);
        Destroy(this.gameObject);
    }

    /// <summary>
    /// Normal end of the 6-second lifetime when nothing was hit.
    /// </summary>
    void TimerDestroy()
    {
        Destroy(this.gameObject);
    }
}
