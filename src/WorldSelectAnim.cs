/*
 * Bobs this object up and down around its starting height while isRotationAnim is false, moving
 * postionY per frame. PlayAnim lets other code start or stop the attached Animation.
 */
using UnityEngine;

public class WorldSelectAnim : MonoBehaviour
{

	public  float postionY;
	private int step;
	public bool isAnim;
	private float transformY;
	private float moveY;
	private float moveRotationY;

	GameObject game;
	public bool isRotationAnim;
	// Use this for initialization
	void Start ()
	{
		transformY=transform.position.y;
	}
	
	private float rotationY=0.5f;
	// Update is called once per frame
	void Update ()
	{
		if (!isRotationAnim) {
			// 随地图创建循环移动y坐标20到-20
			if (step >=-100&&!isAnim) {
				// The step rises from 0 to 100, after which isAnim flips and it falls to -100 and
				// back again, so the offset swings between about plus and minus 100 times
				// postionY; for example, postionY 0.1 gives about 10 units either way.
				step++;
				moveY+=postionY;
				transform.position=new Vector3(transform.position.x,
				                                                      transformY+moveY,
				                                                     transform.position.z);
				if(step==100){
					isAnim=true;
				}
			}
			if(step<=100&&isAnim){
				step--;
				moveY-=postionY;
				transform.position=new Vector3(transform.position.x,
				                                                      transformY+moveY,
				                                                     transform.position.z);
				if(step==-100){
					isAnim=false;
				}
			}
		}
	}
	/// <summary>
	/// Plays or stops the anim.
	/// </summary>
	public void PlayAnim(bool isStop){

		if (!isStop) {
			
			gameObject.animation.Play ();
		} else {
			
			gameObject.animation.Stop();
			// Stopping also clears isRotationAnim so the bobbing resumes, while playing never sets
			// it.
			isRotationAnim=false;
		}
	}

	void FixedUpdate(){
	
	}
}
