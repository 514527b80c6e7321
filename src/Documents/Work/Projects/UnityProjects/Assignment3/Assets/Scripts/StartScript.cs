using UnityEngine;

public class StartScript : MonoBehaviour 
{
	
	// Use this for initialization
	void Start () 
	{
		// Hidden here; nothing in this file shows it again.
		Cursor.visible = false;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(Input.GetKeyDown(KeyCode.Space) || Input.GetMouseButtonDown(0))
			Application.LoadLevel("MainScene");

		if(Input.GetKeyDown(KeyCode.Escape))
			Application.Quit();
	}
}
