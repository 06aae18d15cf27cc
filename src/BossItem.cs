/*
 * Holds a texture paired with a count, both set in the constructor and only read afterwards.
 */
using UnityEngine;

public class BossItem
{
	
	private Texture2D texture;
	
	private int num;

	public BossItem (Texture2D texture,int num)
	{
		this.texture = texture;
		this.num = num;
	
	}
	public Texture2D GetTexture(){
		return texture;
	}
	public int GetNum(){
		return num;
	}
}
