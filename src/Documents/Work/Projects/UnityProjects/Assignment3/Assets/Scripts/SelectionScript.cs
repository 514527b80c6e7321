/*
 * Runs a fixed sequence of click steps by looking at whatever is in front of this object. Each
 * frame a ray is cast forward from this transform. The state field decides which object, matched
 * by its transform name, is accepted next, and the alpha of the material's _TintColor shows the
 * result: 0.5 on the expected object, 0.1 on any other hit, and 0 when nothing is hit or an iTween
 * is running. A click on the expected object advances state and swaps active GameObjects or starts
 * a tween. The last step seats the player and sets static done flags, which Start clears again
 * when the scene loads.
 */
using UnityEngine;

public class SelectionScript : MonoBehaviour 
{
	/// <summary>
	/// Step index, raised by one per accepted click from 0 up to 15; any value outside 0–15 falls
	/// to default, so nothing matches and no click is accepted.
	/// </summary>
	public int state;
	public Material mat;
	public GameObject drawerfork;
	public GameObject drawer;
	/// <summary>
	/// The steps turn these lid variants on and off: 1→2 at step 1, 2→3 at step 9, 3→2 at step 12,
	/// and 2 goes off at step 14.
	/// </summary>
	public GameObject noodlelid_1;
	public GameObject noodlelid_2;
	public GameObject noodlelid_3;
	public GameObject bag;
	public GameObject heldfork;
	/// <summary>
	/// Each kettle step turns one of heldkettle, satkettle or fillingkettle off and another on, for
	/// example step 3 swaps held for filling and step 4 swaps it back.
	/// </summary>
	public GameObject heldkettle;
	public GameObject satkettle;
	public GameObject fillingkettle;
	public GameObject kettlesteam;
	public GameObject noodlesteam;
	public GameObject heldkettlesteam;
	public GameObject heldnoodles;
	public GameObject potnoodles;
	public GameObject noodlefork;
	public GameObject player;
	public GameObject legs;
	/// <summary>
	/// Only the position of playersitref and the rotation of playersitref_cam are read, as tween
	/// targets in the last step.
	/// </summary>
	public GameObject playersitref;
	public GameObject playersitref_cam;
	public GameObject sittarget;

	/// <summary>
	/// Static fields keep their values when a scene reloads, so Start resets this flag and the two
	/// flags below it.
	/// </summary>
	public static bool viewdone = false;
	/// <summary>
	/// Used both as the raycast's maximum length and in the distance check after it.
	/// </summary>
	public float hitdistance = 2.0f;

	// Use this for initialization
	void Start () 
	{
		// reset static variables
		viewdone = false;
		MouseLook.done = false;
		FPSInputController.done = false;
	}
	
	// Update is called once per frame
	void Update () 
	{
		// press esc to quit
		if(Input.GetKeyDown(KeyCode.Escape))
			Application.LoadLevel("TitleScene");

		// if any animations are still playing, then do not allow mouse-clicking of objects
		if(iTween.tweens.Count > 0)
		{
			// While any tween is active the highlight is cleared and the method returns early, so
			// no step can be clicked mid-animation.
			mat.SetColor("_TintColor", new Color(0.5f,0.5f,0.5f,0.0f));
			return;
		}

		// ray-cast at the object in-front of the player
		RaycastHit hit;
		Ray ray = new Ray(transform.position, transform.forward);
		// Mask with every layer except layer 9, so the ray passes through objects on that layer.
		int mask = ~(1 << 9);

		// if the object is seen, add a glow to it
		if(Physics.Raycast(ray, out hit, hitdistance, mask) && hit.distance <= hitdistance) 
		{
			// Set only when the hit name equals the name that the current state expects.
			bool tempHitFlag = false;
			print (hit.transform.name);

			// for each click state, make sure the object seen is the next one which needs clicking
			switch(state)
			{
				// Some names recur, such as "Kettle" at states 2 and 6, so only state tells those
				// steps apart.
				case 0:
					if(hit.transform.name == "Bag")
						tempHitFlag = true;
					break;
				case 1:
					if(hit.transform.name == "NoodlepackLid")
						tempHitFlag = true;
					break;
				case 2:
					if(hit.transform.name == "Kettle")
						tempHitFlag = true;
					break;
				case 3:
					if(hit.transform.name == "Faucet")
						tempHitFlag = true;
					break;
				case 4:
					if(hit.transform.name == "SinkKettle")
						tempHitFlag = true;
					break;
				case 5:
					if(hit.transform.name == "KettleBase")
						tempHitFlag = true;
					break;
				case 6:
					if(hit.transform.name == "Kettle")
						tempHitFlag = true;
					break;
				case 7:
					if(hit.transform.name == "PotNoodle")
						tempHitFlag = true;
					break;
				case 8:
					if(hit.transform.name == "KettleBase")
						tempHitFlag = true;
					break;
				case 9:
					if(hit.transform.name == "NoodlepackLid_OnTable")
						tempHitFlag = true;
					break;
				case 10:
					if(hit.transform.name == "Drawer")
						tempHitFlag = true;
					break;
				case 11:
					if(hit.transform.name == "Drawer")
						tempHitFlag = true;
					break;
				case 12:
					if(hit.transform.name == "NoodlepackLid_OnPot")
						tempHitFlag = true;
					break;
				case 13:
					if(hit.transform.name == "PotNoodle")
						tempHitFlag = true;
					break;
				case 14:
					if(hit.transform.name == "PotNoodle")
						tempHitFlag = true;
					break;
				case 15:
					if(hit.transform.name == "SitTarget")
						tempHitFlag = true;
					break;
				default:
					break;
			}

			// Draws the ray to the hit point in the editor's Scene view only.
			Debug.DrawLine (transform.position, hit.point, Color.red);

			// add glow if required
			if(tempHitFlag)
				mat.SetColor("_TintColor", new Color(0.5f,0.5f,0.5f,0.5f));
			else
				mat.SetColor("_TintColor", new Color(0.5f,0.5f,0.5f,0.1f));

			// if the mouse-button is pressed, continue the story to the next state
			if(tempHitFlag && Input.GetMouseButtonDown(0))
			{
				// Each case raises state before its effects. The inner name check repeats the
				// match that set tempHitFlag, so it holds whenever this block runs.
				switch(state)
				{
					case 0:
						state++;
						if(hit.transform.name == "Bag")
							iTween.ScaleTo(hit.transform.gameObject, new Vector3(25.8471f, 10.224f, 2.4876f), 2.0f);
						break;
					case 1:
						state++;
						if(hit.transform.name == "NoodlepackLid")
						{
							noodlelid_1.SetActive(false);
							noodlelid_2.SetActive(true);
						}
						break;
					case 2:
						state++;
						if(hit.transform.name == "Kettle")
						{
							satkettle.SetActive(false);
							heldkettle.SetActive(true);
						}
						break;
					case 3:
						state++;
						if(hit.transform.name == "Faucet")
						{
							heldkettle.SetActive(false);
							fillingkettle.SetActive(true);
						}
						break;
					case 4:
						state++;
						if(hit.transform.name == "SinkKettle")
						{
							heldkettle.SetActive(true);
							fillingkettle.SetActive(false);
						}
						break;
					case 5:
						state++;
						if(hit.transform.name == "KettleBase")
						{
							satkettle.SetActive(true);
							heldkettle.SetActive(false);
							kettlesteam.SetActive(true);
						}
						break;
					case 6:
						state++;
						if(hit.transform.name == "Kettle")
						{
							heldkettle.SetActive(true);
							heldkettlesteam.SetActive(true);
							satkettle.SetActive(false);
							kettlesteam.SetActive(false);
						}
						break;
					case 7:
						state++;
						if(hit.transform.name == "PotNoodle")
						{
							heldkettlesteam.SetActive(false);
							noodlesteam.SetActive(true);
						}
						break;
					case 8:
						state++;
						if(hit.transform.name == "KettleBase")
						{
							heldkettle.SetActive(false);
							heldkettlesteam.SetActive(false);
							satkettle.SetActive(true);
						}
						break;
					case 9:
						state++;
						if(hit.transform.name == "NoodlepackLid_OnTable")
						{
							noodlelid_2.SetActive(false);
							noodlelid_3.SetActive(true);
						}
						break;
					case 10:
						state++;
						if(hit.transform.name == "Drawer")
							iTween.MoveBy(hit.transform.gameObject, Vector3.right * 0.3906889f, 2.0f);
						break;
					case 11:
						state++;
						if(hit.transform.name == "Drawer")
						{
							drawerfork.SetActive(false);
							heldfork.SetActive(true);
						}
						break;
					case 12:
						state++;
						if(hit.transform.name == "NoodlepackLid_OnPot")
						{
							noodlelid_2.SetActive(true);
							noodlelid_3.SetActive(false);
						}
						break;
					case 13:
						state++;
						if(hit.transform.name == "PotNoodle")
						{
							heldfork.SetActive(false);
							noodlefork.SetActive(true);
						}
						break;
					case 14:
						state++;
						if(hit.transform.name == "PotNoodle")
						{
							potnoodles.SetActive(false);
							noodlelid_2.SetActive(false);
							heldnoodles.SetActive(true);
							sittarget.SetActive(true);
						}
						break;
					case 15:
						// State is not raised here, so 15 is the final step. Turning sittarget off
						// means the ray can no longer hit it, which stops a second trigger.
						if(hit.transform.name == "SitTarget")
						{
							sittarget.SetActive(false);
							// The camera rotation and the player move both run for 5 s. While they
							// play, iTween.tweens is non-empty, so the highlight stays off.
							iTween.RotateTo(Camera.main.gameObject, playersitref_cam.transform.rotation.eulerAngles, 5.0f);
							iTween.MoveTo(player, playersitref.transform.position, 5.0f);
							viewdone = true;
							MouseLook.done = true;
							FPSInputController.done = true;
							legs.SetActive(true);
							// MoveFrom starts the legs 4 units below their placed position and
							// tweens them back up over 4 s.
							iTween.MoveFrom(legs, legs.transform.position + Vector3.down * 4.0f, 4.0f);
							iTween.MoveBy(drawer, -Vector3.right * 0.3906889f, 2.0f);
						}
						break;
					default:
						break;
				}
			}
		}
		else
			mat.SetColor("_TintColor", new Color(0.5f,0.5f,0.5f,0.0f));
	}
}
