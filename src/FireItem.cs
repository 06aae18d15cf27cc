/*
 * Fire arrow launched from the role at height 8 with the role's facing; it flies forward until a
 * trigger hit or the end of its 2-second lifetime. Unlike the arcane arrow, it destroys boxes,
 * stones and monsters it touches, clears their LocalCache entries and spawns its FireBomb at the
 * target rather than at itself. Bosses 1 to 3 take fire damage through Kouxue and, when that
 * returns true, yield their chest and set the mode to None. Boss4 gets a zero-damage call instead.
 */
using UnityEngine;

/// <summary>
/// 火焰箭
/// </summary>
public class FireItem : MonoBehaviour
{
    /// <summary>
    /// Read only in Start, so the arrow's path is fixed at launch.
    /// </summary>
    private GameObject roleObj;
    void Start()
    {
        roleObj = ComponentFactory.inputManager.GetRoleObj();

        

        //火焰初始化位置角度
        this.gameObject.transform.position = new Vector3(roleObj.transform.position.x, 8f, roleObj.transform.position.z);
        this.gameObject.transform.rotation = roleObj.transform.rotation;

        //2秒自动释放销毁
        Destroy(this.gameObject, 2f);
    }

    void Update()
    {
        // Each branch flies along the arrow's own forward axis (the role's facing, set in Start).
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
        //如果碰到箱子，石头,怪物直接爆炸并销毁
        if (col.gameObject.tag == ElementTag.Box.ToString() || col.gameObject.tag == ElementTag.Stone.ToString() || col.gameObject.tag == ElementTag.Monster.ToString())
        {
            // Cache key is the rounded x followed by the rounded z as text, e.g. a monster at
            // (-3.2, 0, 7.6) gives "-3" + "8" = "-38".
            string key = Mathf.RoundToInt(col.gameObject.transform.position.x).ToString() + Mathf.RoundToInt(col.gameObject.transform.position.z).ToString();
            LocalCache.RemoveCloneObject(key);
            LocalCache.RemoveObject(key);

            GameObject obj = Resource.GetGameObject("Items/FireBomb", 200);
            GameObject fire = Instantiate(obj, col.gameObject.transform.position, col.gameObject.transform.rotation) as GameObject;

            //播放火焰爆炸音效
            ComponentFactory.soundManager.PlayOneShot(7);

            // Only monsters roll a chest and count toward the saved ShaguaiCount; boxes and stones
            // are just destroyed.
            if (col.gameObject.tag == ElementTag.Monster.ToString())
            {
                //随机宝箱
                ComponentFactory.inputManager.RandomBaoxiang(col.gameObject.transform.position, col.gameObject.transform.rotation);

                int shaguaiCount = GameData.GetInt(GameKey.ShaguaiCount.ToString(), 0);
                shaguaiCount++;
                GameData.SetInt(GameKey.ShaguaiCount.ToString(),shaguaiCount);
                GameData.Flush();
            }
           
            // Destroys whichever box, stone or monster was hit, then the explosion after 2
            // seconds, then the arrow itself.
            Destroy(col.gameObject);
            Destroy(fire, 2f);
            Destroy(this.gameObject);
            return;
        }

        //1boss受到攻击
        if (col.gameObject.tag == ElementTag.Boss1.ToString())
        {
            // Boss hit: the explosion is placed on the boss, and only a true Kouxue result removes
            // the boss, spawns its chest and resets the mode.
            GameObject obj = Resource.GetGameObject("Items/FireBomb", 200);
            GameObject fire = Instantiate(obj, col.gameObject.transform.position, col.gameObject.transform.rotation) as GameObject;

            //播放火焰爆炸音效
            ComponentFactory.soundManager.PlayOneShot(7);

            //扣血
            if (col.gameObject.GetComponent<Boss1AI>().Kouxue(Config.Firehurt))
            {
                //修改背景音乐
                ComponentFactory.soundManager.PlayLevelBgMusic(7);


                Instantiate(Resources.Load("GameResource/Item/Boss1_chest"));
                Config.currentMode = GameMode.None;
                Destroy(col.gameObject);
            }

            Destroy(fire, 2f);
            Destroy(this.gameObject);
            return;
        }

        //2boss受到攻击
        if (col.gameObject.tag == ElementTag.Boss2.ToString())
        {
            GameObject obj = Resource.GetGameObject("Items/FireBomb", 200);
            GameObject fire = Instantiate(obj, col.gameObject.transform.position, col.gameObject.transform.rotation) as GameObject;

            //播放火焰爆炸音效
            ComponentFactory.soundManager.PlayOneShot(7);

            //扣血
            if (col.gameObject.GetComponent<Boss2AI>().Kouxue(Config.Firehurt))
            {
                //修改背景音乐
                ComponentFactory.soundManager.PlayLevelBgMusic(7);


                Instantiate(Resources.Load("GameResource/Item/Boss2_chest"));
                Config.currentMode = GameMode.None;
                Destroy(col.gameObject);
            }

            Destroy(fire, 2f);
            Destroy(this.gameObject);
            return;
        }

        //3boss受到攻击
        if (col.gameObject.tag == ElementTag.Boss3.ToString())
        {
            // While Boss3 is transparent the arrow deals nothing, calls Kouxue(0f, 3) and is left
            // alive to keep flying; otherwise it deals double fire damage with 2 as the second
            // argument, e.g. a Firehurt of 10 passes 20.
            if (!col.gameObject.GetComponent<Boss3AI>().isTransparent())
            {
                GameObject obj = Resource.GetGameObject("Items/FireBomb", 200);
                GameObject fire = Instantiate(obj, col.gameObject.transform.position, col.gameObject.transform.rotation) as GameObject;

                //播放火焰爆炸音效
                ComponentFactory.soundManager.PlayOneShot(7);

                //扣血
                if (col.gameObject.GetComponent<Boss3AI>().Kouxue(Config.Firehurt * 2, 2))
                {
                    //修改背景音乐
                    ComponentFactory.soundManager.PlayLevelBgMusic(7);


                    Instantiate(Resources.Load("GameResource/Item/Boss3_chest"));
                    Config.currentMode = GameMode.None;
                    Destroy(col.gameObject);
                }

                Destroy(fire, 2f);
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
            // Boss4 always gets Kouxue(0f, 1) and the return value is not checked, so a fire arrow
            // never spawns the Boss4 chest or changes the mode here.
            GameObject obj = Resource.GetGameObject("Items/FireBomb", 200);
            GameObject fire = Instantiate(obj, col.gameObject.transform.position, col.gameObject.transform.rotation) as GameObject;

            Destroy(fire, 2f);

            //播放火焰爆炸音效
            ComponentFactory.soundManager.PlayOneShot(7);

            //扣血
            col.gameObject.GetComponent<Boss4AI>().Kouxue(0f, 1);

        

            Destroy(this.gameObject);
            return;
        }
    }
}
