// A small working replacement for Unity's standard FPSInputController, with this project's static done.
using System;
using UnityEngine;

public class FPSInputController : MonoBehaviour
{
	public static bool done = false;

	void Update()
	{
		if(done)
			return;
		float yaw = transform.rotation.eulerAngles.y * MathF.PI / 180;
		float h = Input.GetAxis("Horizontal"), v = Input.GetAxis("Vertical");
		transform.position += new Vector3(MathF.Cos(yaw) * h + MathF.Sin(yaw) * v, 0, MathF.Cos(yaw) * v - MathF.Sin(yaw) * h);
	}
}
