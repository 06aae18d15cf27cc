/*
 * Boss projectile held at height 6.5 that flies straight and blows up any box or stone it meets.
 * It kills the role unless the role is transparent; in that case it only ends the transparency and
 * keeps flying. After a kill the mode becomes GameOver2 at once and BloodGameOver one second later
 * through TimerGameOver, which also plays the defeat music and finally removes the projectile.
 */
using UnityEngine;

public class Boss4Shoot : MonoBehaviour
{
    void Start()
    {
        // Fixed flight height of 6.5; moves along its own forward axis at 40 units per second and
        // dies after 6 seconds.
        this.gameObject.transform.position = new Vector3(this.gameObject.transform.position.x, 6.5f, this.gameObject.transform.position.z);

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
            // Grid key made by joining the rounded x and z with no separator, e.g. a box at (12.4,
            // 0, 3.6) gives "12" + "4" = "124"; both LocalCache entries under it are dropped
            // together with the box.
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
            if (!Config.currentItemList.Contains(ItemType.Transparent))
            {
                //火焰爆炸
                GameObject obj = Resource.GetGameObject("Items/FireBomb", 200);
                GameObject bomb = Instantiate(obj, col.gameObject.transform.position, col.gameObject.transform.rotation) as GameObject;
                // Hidden rather than destroyed, and kept past its lifetime, so the TimerGameOver
                // Invoke still fires.
                this.gameObject.SetActive(false);
                CancelInvoke("TimerDestroy");

                //播放火焰爆炸音效
                ComponentFactory.soundManager.PlayOneShot(7);

                // GameOver2 is set before the role is destroyed and lasts one second, until
                // TimerGameOver replaces it with BloodGameOver.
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

    void TimerDestroy()
    {
        Destroy(this.gameObject);
    }
}
