/*
 * A plain holder of a string value with integer Min and Max bounds.
 */
using UnityEngine;

public class RandomValue
{
	public RandomValue ()
	{

	}
	public string Value {
		get;
		set;
	}
	public int Min {
		get;
		set;
	}
	public int Max {
		get;
		set;
	}
}
