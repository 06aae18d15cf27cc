using UnityEngine;

/// <summary>
/// 4代boss火焰小球
/// </summary>

public class Boss4FireItem : MonoBehaviour
{

    /// <summary>
    /// Self-destructs after 5 seconds if it hits nothing.
    /// </summary>
    void Start()
    {
        Invoke("TimerDestroy", 5f);
    }

    void Update()
    {
        // Falls straight down at 40 units per second in world space.
        this.gameObject.transform.Translate(new Vector3(0f, -40f * Time.deltaTime, 0f), Space.World);
    }

    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == ElementTag.Person.ToString())
        {
            // With Transparent active the hit only ends transparency; the ball is neither hidden
            // nor destroyed.
            if (!Config.currentItemList.Contains(ItemType.Transparent))
            {
                //火焰爆炸
                GameObject obj = Resource.GetGameObject("Items/FireBomb", 200);
                GameObject bomb = Instantiate(obj, col.gameObject.transform.position, col.gameObject.transform.rotation) as GameObject;
                // The ball is deactivated, not destroyed, so the Invoke below still runs a second
                // later. Destroying it now, or at the end of its lifetime, would cancel
                // TimerGameOver.
                this.gameObject.SetActive(false);
                CancelInvoke("TimerDestroy");

                //播放火焰爆炸音效
                ComponentFactory.soundManager.PlayOneShot(7);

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

    /// <summary>
    /// Moves GameOver2 on to BloodGameOver one second after the player dies, then removes the
    /// hidden projectile.
    /// </summary>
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
