// A small working replacement for Unity's standard MouseLook, with this project's static done.
using UnityEngine;

public class MouseLook : MonoBehaviour
{
	public static bool done = false;

	void Update()
	{
		// Unscaled and unclamped, unlike the standard MouseLook.
		if(!done)
			transform.rotation.eulerAngles += new Vector3(-Input.GetAxis("Mouse Y"), Input.GetAxis("Mouse X"), 0);
	}
}
