using UnityEngine;

public class BossItem
{
	
	private Texture2D name;
	
	private int num;

	public BossItem (Texture2D name1,int num1)
	{
		this.name = name1;
		this.num = num1;
	
	}
	public Texture2D GetName(){
		return name;
	}
	public int GetNum(){
		return num;
	}
}
