// Stand-in for the outside tweening library iTween: MoveTo glides an object to a point over a
// time, easing out; ShakePosition shakes it by up to an amount and puts it back. Own code.
using UnityEngine;

public class iTween : MonoBehaviour
{
	Vector3 from, to, amount;
	float startTime, duration;
	bool shake;

	public static void MoveTo(GameObject target, Vector3 position, float time)
	{
		iTween t = Begin(target, time);
		t.to = position;
	}

	public static void ShakePosition(GameObject target, Vector3 amount, float time)
	{
		iTween t = Begin(target, time);
		t.shake = true;
		t.amount = amount;
		t.to = t.from;
	}

	// A new tween replaces the one running on the same object.
	static iTween Begin(GameObject target, float time)
	{
		foreach (iTween old in target.GetComponents<iTween>()) { old.Finish(); Destroy(old); }
		iTween t = target.AddComponent<iTween>();
		t.from = target.transform.position;
		t.startTime = Time.time;
		t.duration = time;
		return t;
	}

	void Update()
	{
		float k = duration <= 0 ? 1 : Mathf.Clamp01((Time.time - startTime) / duration);
		if (k >= 1) { Finish(); Destroy(this); return; }
		if (shake)
		{
			float f = 1 - k;
			transform.position = from + new Vector3(Random.Range(-1f, 1f) * amount.x, Random.Range(-1f, 1f) * amount.y, Random.Range(-1f, 1f) * amount.z) * f;
		}
		else
		{
			float e = 1 - (1 - k) * (1 - k) * (1 - k);
			transform.position = from + (to - from) * e;
		}
	}

	void Finish() { transform.position = to; }
}
