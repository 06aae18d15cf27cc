/*
 * Arcane arrow fired from the role. It spawns at the role's x and z at height 8 with the role's
 * facing, flies forward each frame and removes itself after 2 seconds. On a trigger contact it
 * checks the other object's tag in a fixed order, and each branch returns, so only the first match
 * is handled. Ordinary monsters die outright and raise a saved kill counter. Bosses take
 * Config.Arcanehurt through their own Kouxue; a true result switches the music, spawns the boss
 * chest and resets Config.currentMode to None, the state BossChestAnim later turns into
 * BloodGamePass.
 */
using UnityEngine;

/// <summary>
/// 奥术箭
/// </summary>
public class ArcaneItem : MonoBehaviour
{
    /// <summary>
    /// Role object fetched once in Start; only its position and rotation at launch are used, so
    /// later turns of the role do not steer the arrow.
    /// </summary>
    private GameObject roleObj;

	void Start ()
    {
        roleObj = ComponentFactory.inputManager.GetRoleObj();

        //奥术箭初始化位置角度
        this.gameObject.transform.position = new Vector3(roleObj.transform.position.x, 8f, roleObj.transform.position.z);
        this.gameObject.transform.rotation = roleObj.transform.rotation;

        //2秒自动释放销毁
        Destroy(this.gameObject, 2f);
    }
	
	/// <summary>
	/// Every direction branch moves 100 units per second along the arrow's own forward axis, the
	/// role's facing copied in Start. A direction outside the four cases leaves it still for that
	/// frame.
	/// </summary>
	void Update ()
    {
        // The role direction is read every frame but only decides whether the arrow moves at all;
        // at 60 fps each frame advances it about 1.67 units.
        RoleDirection dir = ComponentFactory.inputManager.GetRoleDirection();
        switch (dir)
        {
            case RoleDirection.Front:
                this.gameObject.transform.Translate(new Vector3(0f, 0f, 100f * Time.deltaTime), Space.Self);
                break;
            case RoleDirection.Back:
                this.gameObject.transform.Translate(new Vector3(0f, 0f, 100f * Time.deltaTime), Space.Self);
                break;
            case RoleDirection.Left:
                this.gameObject.transform.Translate(new Vector3(0f, 0f, 100f * Time.deltaTime), Space.Self);
                break;
            case RoleDirection.Right:
                this.gameObject.transform.Translate(new Vector3(0f, 0f, 100f * Time.deltaTime), Space.Self);
                break;
            default: break;
        }
    }

    void OnTriggerEnter(Collider col)
    {
        //如果碰到箱子，石头直接销毁
        if (col.gameObject.tag == ElementTag.Box.ToString() || col.gameObject.tag == ElementTag.Stone.ToString())
        {
            // Boxes and stones only stop the arrow: unlike the monster branch, the obstacle is
            // left in place and no explosion is spawned.
            Destroy(this.gameObject);
            return;
        }

        //如果碰到怪物直接爆炸并销毁
        if(col.gameObject.tag == ElementTag.Monster.ToString())
        {
          
            // The bomb is placed where the arrow is but turned to the monster's rotation, and it
            // lives 2 seconds.
            GameObject obj = Resource.GetGameObject("Items/ArcaneBomb", 201);
            GameObject bomb = Instantiate(obj, transform.position, col.gameObject.transform.rotation) as GameObject;

            //随机宝箱
            ComponentFactory.inputManager.RandomBaoxiang(col.gameObject.transform.position, col.gameObject.transform.rotation);

            //播放火焰爆炸音效
            ComponentFactory.soundManager.PlayOneShot(7);

            // Kill counter kept in GameData under the ShaguaiCount key, starting from 0 when
            // absent; it is read, raised by one and written back, and Flush is called after every
            // kill.
            int shaguaiCount = GameData.GetInt(GameKey.ShaguaiCount.ToString(), 0);
            shaguaiCount++;
            GameData.SetInt(GameKey.ShaguaiCount.ToString(), shaguaiCount);
            GameData.Flush();

            
            // The arrow is destroyed together with the monster, so one arrow kills at most one
            // monster.
            Destroy(col.gameObject);
            Destroy(bomb,2f);
            Destroy(this.gameObject);
            
            return;
        }

        //1boss受到攻击
        if (col.gameObject.tag == ElementTag.Boss1.ToString())
        {
            // Boss hit: the explosion always plays, but the boss is removed only when Kouxue
            // reports true for this hit; otherwise it survives and only the arrow is used up.
            GameObject obj = Resource.GetGameObject("Items/ArcaneBomb", 201);
            GameObject bomb = Instantiate(obj, transform.position, col.gameObject.transform.rotation) as GameObject;
            Destroy(bomb, 2f);

            //播放火焰爆炸音效
            ComponentFactory.soundManager.PlayOneShot(7);

            //扣血
            if (col.gameObject.GetComponent<Boss1AI>().Kouxue(Config.Arcanehurt))
            {
                //修改背景音乐
                ComponentFactory.soundManager.PlayLevelBgMusic(7);


                // The chest is spawned first and the mode is then set to None, which is the state
                // BossChestAnim checks before switching to BloodGamePass.
                Instantiate(Resources.Load("GameResource/Item/Boss1_chest"));
                Config.currentMode = GameMode.None;
                Destroy(col.gameObject);
            }

            Destroy(this.gameObject);
            return;
        }

        //2boss受到攻击
        if (col.gameObject.tag == ElementTag.Boss2.ToString())
        {
            GameObject obj = Resource.GetGameObject("Items/ArcaneBomb", 201);
            GameObject fire = Instantiate(obj, transform.position, col.gameObject.transform.rotation) as GameObject;
            Destroy(fire, 2f);

            //播放火焰爆炸音效
            ComponentFactory.soundManager.PlayOneShot(7);

            //扣血
            if (col.gameObject.GetComponent<Boss2AI>().Kouxue(Config.Arcanehurt))
            {
                //修改背景音乐
                ComponentFactory.soundManager.PlayLevelBgMusic(7);


                Instantiate(Resources.Load("GameResource/Item/Boss2_chest"));
                Config.currentMode = GameMode.None;
                Destroy(col.gameObject);
            }

            Destroy(this.gameObject);
            return;
        }

        //3boss受到攻击
        if (col.gameObject.tag == ElementTag.Boss3.ToString())
        {
            // While Boss3 is transparent the arrow does no damage, calls Kouxue with 0 damage and
            // 3, and is not destroyed, so it keeps flying and may trigger on something else before
            // its 2-second timer ends.
            if (!col.gameObject.GetComponent<Boss3AI>().isTransparent())
            {
                GameObject obj = Resource.GetGameObject("Items/ArcaneBomb", 201);
                GameObject fire = Instantiate(obj, transform.position, col.gameObject.transform.rotation) as GameObject;
                Destroy(fire, 2f);

                //播放火焰爆炸音效
                ComponentFactory.soundManager.PlayOneShot(7);

                //扣血
                if (col.gameObject.GetComponent<Boss3AI>().Kouxue(Config.Arcanehurt, 0))
                {
                    //修改背景音乐
                    ComponentFactory.soundManager.PlayLevelBgMusic(7);


                    Instantiate(Resources.Load("GameResource/Item/Boss3_chest"));
                    Config.currentMode = GameMode.None;
                    Destroy(col.gameObject);
                }

                Destroy(this.gameObject);
            }
            else
            {
                col.gameObject.GetComponent<Boss3AI>().Kouxue(0f, 3);
            }

            return;
        }

        //4boss受到攻击
        if (col.gameObject.tag == ElementTag.Boss4.ToString())
        {
            // Boss4 takes the same Config.Arcanehurt as bosses 1 and 2, but through the
            // two-argument Kouxue with 0, like the visible Boss3 case.
            GameObject obj = Resource.GetGameObject("Items/ArcaneBomb", 201);
            GameObject fire = Instantiate(obj, transform.position, col.gameObject.transform.rotation) as GameObject;
            Destroy(fire, 2f);

            //播放火焰爆炸音效
            ComponentFactory.soundManager.PlayOneShot(7);

            //扣血
            if (col.gameObject.GetComponent<Boss4AI>().Kouxue(Config.Arcanehurt, 0))
            {
                //修改背景音乐
                ComponentFactory.soundManager.PlayLevelBgMusic(7);


                Instantiate(Resources.Load("GameResource/Item/Boss4_chest"));
                Config.currentMode = GameMode.None;
                Destroy(col.gameObject);
            }

            Destroy(this.gameObject);
            return;
        }
    }
}
