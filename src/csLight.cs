/*
 * Toggles the two front lights with F and drives the two back lights from Vertical input, also
 * lighting them when the car sits still according to csCarMove's static speed.
 */
using UnityEngine;

public class csLight : MonoBehaviour {
	private Light Front_0;
	private Light Front_1;
	private Light back_0;
	private Light back_1;
	/// <summary>
	/// False at start, so the first F press turns the front lights on.
	/// </summary>
	private bool onoff;

	// Use this for initialization
	void Start () {
	Front_0 = transform.FindChild("Front_Light_0").light;
	Front_1 = transform.FindChild("Front_Light_1").light;
	back_0 = transform.FindChild("Back_Light_0").light;
	back_1 = transform.FindChild("Back_Light_1").light;
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown(KeyCode.F))
		{
			if(onoff)
			{
				Front_0.enabled = false;
				Front_1.enabled = false;
				onoff = false;
			}
			else if(!onoff)
			{
				Front_0.enabled = true;
				Front_1.enabled = true;
				onoff = true;
			}
		}

		if (Input.GetAxis("Vertical")>0)
		{
			back_0.enabled = false;
			back_1.enabled = false;
		}
		else if (Input.GetAxis("Vertical")<0)
		{
			back_0.enabled = true;
			back_1.enabled = true;
		}
		else if (Input.GetAxis("Vertical") == 0 && csCarMove.speed <= 0.01f)
		{
			back_0.enabled = true;
			back_1.enabled = true;
		}
		else if (Input.GetAxis("Vertical") == 0 && csCarMove.speed > 0)
		{
			back_0.enabled = false;
			back_1.enabled = false;
		}

	}
}
