using UnityEngine;

public class WorldSelectAnim : MonoBehaviour
{

	public  float postionY;
	private int num;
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
		Vector3 s= transform.position;
	}
	
	private float rotationY=0.5f;
	// Update is called once per frame
	void Update ()
	{
		if (!isRotationAnim) {
			// 随地图创建循环移动y坐标20到-20
			if (num >=-100&&!isAnim) {
				num++;
				moveY+=postionY;
				transform.position=new Vector3(transform.position.x,
				                                                      transformY+moveY,
				                                                     transform.position.z);
				if(num==100){
					isAnim=true;
				}
			}
			if(num<=100&&isAnim){
				num--;
				moveY-=postionY;
				transform.position=new Vector3(transform.position.x,
				                                                      transformY+moveY,
				                                                     transform.position.z);
				if(num==-100){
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
			isRotationAnim=false;
		}
	}

	void FixedUpdate(){
	
	}
}
