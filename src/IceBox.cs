/*
 * Frozen block that, once Config.iceTime seconds have passed since Start, releases the next
 * monster from Config.monsterObjQueue onto its own rounded grid cell, starts that monster's AI,
 * clears its LocalCache cell and removes itself.
 */
using UnityEngine;
/// <summary>
/// 冰冻生成怪物
/// </summary>
public class IceBox : MonoBehaviour
{
    private float gameTime;
    private bool isFirst = true;

    void Start()
    {
        gameTime = Time.time;
    }

    void Update()
    {
        if (Time.time - gameTime > Config.iceTime && isFirst)
        {
            // Dequeue throws if the queue is empty, so at least one monster must be waiting when
            // the timer ends.
            GameObject obj = Config.monsterObjQueue.Dequeue();
            obj.transform.position = new Vector3(Mathf.RoundToInt(transform.position.x), obj.transform.position.y, Mathf.RoundToInt(transform.position.z));
            obj.SetActive(true);

            // AI is chosen by name: "short" is checked first, then "long", and anything else uses
            // MonsterAI; the monster keeps its own height.
            if (obj.name.Contains("short"))
            {
                obj.GetComponent<GuaiwuAI1>().StartBegin();
            }
            else if (obj.name.Contains("long"))
            {
                obj.GetComponent<GuaiwuAI2>().StartBegin();
            }
            else
            {
                obj.GetComponent<MonsterAI>().StartBegin();
            }

            string key = Mathf.RoundToInt(transform.position.x).ToString() + Mathf.RoundToInt(transform.position.z).ToString();
            LocalCache.RemoveCloneObject(key);
            LocalCache.RemoveObject(key);

            Destroy(this.gameObject);
            isFirst = false;
        }
    }

}
