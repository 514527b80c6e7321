// Stands in for the Unity player: builds the scenes and runs their scripts, a frame per input line.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public class Program
{
	static string level;
	static SelectionScript selection;
	/// <summary>
	/// Components already given Start; cleared on Load so a new scene's scripts start again.
	/// </summary>
	static HashSet<Component> started = new HashSet<Component>();
	// the story's objects, 30 degrees apart turning right, and their SelectionScript fields
	static string[] story = "Bag:bag NoodlepackLid:noodlelid_1 Kettle:satkettle Faucet: SinkKettle:fillingkettle KettleBase: PotNoodle:potnoodles NoodlepackLid_OnTable:noodlelid_2 Drawer:drawer NoodlepackLid_OnPot:noodlelid_3 SitTarget:sittarget".Split(' ');

	/// <summary>
	/// Runs one command per console line until input ends or Application.Quit sets quit.
	/// </summary>
	public static void Main()
	{
		Load("TitleScene");
		string line;
		while(!Application.quit && (line = Console.ReadLine()) != null)
			Run(line.Split(' '));
	}

	static void Load(string name)
	{
		level = name;
		// Cleared so the frame loop doesn't reload this scene after every frame.
		Application.level = null;
		GameObject.all.Clear();
		iTween.tweens.Clear();
		started.Clear();
		GameObject player = new GameObject("Player");
		Camera.main = player.AddComponent<Camera>();
		if(name == "TitleScene")
		{
			player.AddComponent<StartScript>();
			return;
		}
		player.AddComponent<MouseLook>();
		player.AddComponent<FPSInputController>();
		selection = player.AddComponent<SelectionScript>();
		selection.player = player;
		selection.mat = new Material();
		for(int i = 0; i < story.Length; i++)
		{
			string[] names = story[i].Split(':');
			// Objects stand 1.5 out on a circle: i = 3 gives angle PI/2, about (1.5, 0, 0);
			// indexes 7, 9 and 10 start inactive.
			GameObject o = new GameObject(names[0]) { activeSelf = i < 9 && i != 7, radius = 0.3f, transform = { position = new Vector3(1.5f * MathF.Sin(i * MathF.PI / 6), 0, 1.5f * MathF.Cos(i * MathF.PI / 6)) } };
			// A name with no matching public field makes GetField return null and ?. skips it.
			typeof(SelectionScript).GetField(names[1])?.SetValue(selection, o);
		}
		// the others, named as their fields
		foreach(FieldInfo f in typeof(SelectionScript).GetFields())
			if(f.FieldType == typeof(GameObject) && f.GetValue(selection) == null)
				f.SetValue(selection, new GameObject(f.Name) { activeSelf = f.Name == "drawerfork" });
		selection.playersitref.transform.position = new Vector3(0.5f, -0.4f, -1);
		selection.playersitref_cam.transform.rotation.eulerAngles = new Vector3(30, 180, 0);
		// in front of the player, where only the mask sees through them
		foreach(GameObject o in new GameObject[] { selection.heldkettle, selection.heldfork, selection.heldnoodles, selection.legs })
		{
			// Raycast skips objects whose layer bit isn't in its mask, so a mask without bit 9
			// (512) sees past these.
			o.layer = 9;
			o.radius = 0.2f;
			o.transform.position = new Vector3(0, 0, 0.5f);
		}
	}

	static void Run(string[] w)
	{
		if(w[0] == "show")
		{
			foreach(GameObject o in GameObject.all)
				if(o.activeSelf)
					Console.WriteLine($"{o.name} {o.transform.position} {o.transform.rotation.eulerAngles} {o.transform.localScale}");
			return;
		}
		// A word that is no KeyCode, such as turn or wait, leaves Input.key at None, so each key
		// lasts one command.
		Enum.TryParse(w[0] == "click" ? "Mouse0" : w[0], out Input.key);
		Input.axes.Clear();
		if(w[0] == "turn" || w[0] == "walk")
		{
			Input.axes[w[0] == "turn" ? "Mouse X" : "Horizontal"] = float.Parse(w[1]);
			Input.axes[w[0] == "turn" ? "Mouse Y" : "Vertical"] = float.Parse(w[2]);
		}
		// wait n runs n frames with no key or axis; other commands run one.
		for(int n = w[0] == "wait" ? int.Parse(w[1]) : 1; n > 0; n--)
		{
			// Snapshots let scripts add or remove objects and components mid-frame; new objects
			// first run next frame.
			foreach(GameObject o in GameObject.all.ToArray())
				foreach(Component c in o.components.ToArray())
					if(o.activeSelf)
						foreach(string message in started.Add(c) ? new string[] { "Start", "Update" } : new string[] { "Update" })
							c.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke(c, null);
			// A level asked for mid-frame loads after it; remaining wait frames run in the new
			// scene.
			if(Application.level != null)
				Load(Application.level);
		}
		Console.WriteLine(level + (level == "MainScene" ? $" state {selection.state} glow {selection.mat.GetColor("_TintColor").a} tweens {iTween.tweens.Count}" : ""));
	}
}
