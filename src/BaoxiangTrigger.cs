/*
 * Chest pickup. When the role's Person-tagged collider enters, it rolls an item from
 * Config.randomChestList and turns the item key into a display name and an amount. It shows both
 * through the scene's InfoTip and credits the amount to the task system, then plays a sound,
 * spawns a 2-second effect and removes the chest. The name and amount pass between the helpers
 * through the itemName and num fields, so the order of calls in OnTriggerEnter matters.
 */
using UnityEngine;
using System.Collections.Generic;

public class BaoxiangTrigger : MonoBehaviour
{
    private string itemName;
    /// <summary>
    /// Amount granted; EnToCn overwrites it, so it stays 1 only when the rolled key matches no
    /// case.
    /// </summary>
    private int num = 1;
    InfoTip tipObject;


    static Dictionary<string, int> itemNumbers = new Dictionary<string, int>()
    {
        {"Potence",1},
        {"Arcane",1},
        {"ArcaneExplosion",1},
        {"Transparent",1},
        {"Freeze",1},
        {"Fire",1},
        {"Gold",1},
        {"Bingjicao",1},
        {"Hongyaoshi",1},
        {"Xukongsuipian",1},
        {"Mohuangcao",1},
        {"Xingchenzhixie",1},
        {"Tianxiangyulu",1},
        {"Mochen",1}
    };

    void Start()
    {
        
    }

    void OnGUI()
    {
       
    }

    void Update()
    {

    }

    void OnTriggerEnter(Collider col)
    {

        if (col.gameObject.tag == ElementTag.Person.ToString())
        {
            // Random.Range with ints excludes the max, so the roll is 1..300, the whole of
            // randomChestList.
            itemName = RandomRune(Config.randomChestList, 1, 301);
            if (tipObject == null)
            {
                tipObject = GameObject.Find("InfoTip").GetComponent<InfoTip>();
            }
            // EnToCn runs while this argument is evaluated, before setNum and AddCollection read
            // num; moving those calls above this line would give them the stale amount, e.g. 1
            // instead of a Gold roll of 42.
            tipObject.setItemName(EnToCn());
            tipObject.setNum(num);
           //玩家得到宝箱的某物品，增加对应收集物品的数量
            ComponentFactory.taskSystem.AddCollection(itemName,num);
            InfoTip.itemTime = Time.time;
            InfoTip.isBaoXiang = true;

            //播放宝箱音效
            ComponentFactory.soundManager.PlayOneShot(0);

            // The effect uses the chest's x and z but the role's current height, and it is cleaned
            // up after 2 seconds.
            GameObject effNpc1 = Instantiate(Resources.Load("GameResource/chitexiao"), new Vector3(transform.position.x, ComponentFactory.inputManager.GetRoleObj().transform.position.y, transform.position.z), Quaternion.Euler(new Vector3(0, 0, 0)))as GameObject;
            Destroy(effNpc1, 2f);
            Destroy(this.gameObject);
        }
     

    }


    /// <summary>
    /// Rolls one integer in [min, max) and returns the Value of the first entry whose inclusive
    /// Min..Max holds it, so with entries 1..100 and 100..150 a roll of 100 picks the first; a roll
    /// covered by no entry, or an empty list, yields string.Empty.
    /// </summary>
    private string RandomRune(List<RandomValue> list, int min, int max)
    {
        int random = Random.Range(min, max);
        int count = list.Count;

        for (int i = 0; i < count; i++)
        {
            RandomValue rd = list[i];
            if (random >= rd.Min && random <= rd.Max)
            {
                return rd.Value;
            }
        }
        return string.Empty;
    }


    string EnToCn()
    {
        string result = string.Empty;
        switch (itemName)
        {
            case "Potence":
                result = "力量符文";
                num = 1;
                break;
            case "Arcane":
                result = "奥术符文";
                num = 1;
                break;
            case "ArcaneExplosion":
                result = "落星符文";
                num = 1;
                break;
            case "Transparent":
                result = "透明符文";
                num = 1;
                break;
            case "Freeze":
                result = "冰冻符文";
                num = 1;
                break;
            case "Fire":
                result = "火焰符文";
                num = 1;
                break;
            case "Gold":
                result = "金币";
                // Gold is the only item with a random amount: Random.Range with ints gives 5 to
                // 99.
                num = Random.Range(5, 100);
                break;
            case "Bingjicao":
                result = "冰棘草";
                num = 1;
                break;
            case "Hongyaoshi":
                result = "红曜石";
                num = 1;
                break;
            case "Xukongsuipian":
                result = "虚空碎片";
                num = 1;
                break;
            case "Mohuangcao":
                result = "魔皇草";
                num = 1;
                break;
            case "Xingchenzhixie":
                result = "星辰之屑";
                num = 1;
                break;
            case "Tianxiangyulu":
                result = "天香玉露";
                num = 1;
                break;
            case "Mochen":
                result = "魔尘";
                num = 1;
                break;
        }
        return result;
    }

}
