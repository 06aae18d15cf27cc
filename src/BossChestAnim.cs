/*
 * Boss chest that starts at the role and glides toward the camera position captured in Start. It
 * plays its open animation once it is within 30 units, and after 3 seconds it moves a None mode on
 * to BloodGamePass.
 */
using UnityEngine;

public class BossChestAnim : MonoBehaviour
{
    //起始位置
    private Vector3 oriPosition;
    //目标位置
    private Vector3 targetPosition;

    private float gameTime;
    private Animation animation;
    private bool isFirst = true;


    void Start()
    {
        oriPosition = ComponentFactory.inputManager.GetRoleObj().transform.position;
        this.gameObject.transform.position = oriPosition;

        targetPosition = ComponentFactory.inputManager.GetCameraPosition();

        //找到其animation组件
        animation = this.transform.GetComponent<Animation>();
        gameTime = Time.time;
    }

    void Update()
    {
        if (Vector3.Distance(this.gameObject.transform.position, targetPosition) > 30f)
        {
            // Lerp by 0.5 × deltaTime covers that fraction of the remaining gap each frame, about
            // 0.8% at 60 fps, so the chest slows as it nears and relies on the 30-unit threshold
            // to stop.
            this.gameObject.transform.position = Vector3.Lerp(this.gameObject.transform.position, targetPosition, Time.deltaTime * 0.5f);
        }
        else
        {
            if (isFirst)
            {
                open();
                isFirst = false;
            }
        }

        // Sets BloodGamePass once, 3 seconds on, so the rune shop opened from it stays open.
        if (Time.time - gameTime > 3f && Config.currentMode == GameMode.None)
        {
            Config.currentMode = GameMode.BloodGamePass;
        }
    }

    //播放箱子开启动画
    private void open()
    {
        animation.Play("open", PlayMode.StopAll);
    }
}
