// A small working replacement for iTween: a tween is a script on its object, in tweens until it ends.
using System;
using System.Collections.Generic;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public static List<iTween> tweens = new List<iTween>();
	public Vector3 from, to;
	public Action<Vector3> set;
	public double time, elapsed; // so that the frames add up to time

	static void Add(GameObject target, Vector3 from, Vector3 to, float time, Action<Vector3> set)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.from = from;
		tween.to = to;
		tween.time = time;
		tween.set = set;
		set(from);
		tweens.Add(tween);
	}

	public static void ScaleTo(GameObject target, Vector3 scale, float time)
	{
		Add(target, target.transform.localScale, scale, time, v => target.transform.localScale = v);
	}

	public static void MoveTo(GameObject target, Vector3 position, float time)
	{
		Add(target, target.transform.position, position, time, v => target.transform.position = v);
	}

	public static void MoveBy(GameObject target, Vector3 amount, float time)
	{
		MoveTo(target, target.transform.position + amount, time);
	}

	public static void MoveFrom(GameObject target, Vector3 position, float time)
	{
		Add(target, position, target.transform.position, time, v => target.transform.position = v);
	}

	public static void RotateTo(GameObject target, Vector3 angles, float time)
	{
		Add(target, target.transform.rotation.eulerAngles, angles, time, v => target.transform.rotation.eulerAngles = v);
	}

	void Update()
	{
		elapsed = Math.Min(elapsed + Time.deltaTime, time);
		float k = (float)(elapsed / time);
		set(from * (1 - k) + to * k);
		if(elapsed == time)
		{
			tweens.Remove(this);
			gameObject.components.Remove(this);
		}
	}
}
