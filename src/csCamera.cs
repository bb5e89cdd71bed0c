/*
 * Toggles between a third-person and a first-person child camera on C. In third-person mode,
 * steering swings this rig's yaw up to about 15 degrees either side. Releasing the steering eases
 * the yaw back to zero at a rate scaled by csCarMove's static speed.
 */
using UnityEngine;

public class csCamera : MonoBehaviour {

	private Camera fly_camera;
	private Camera first_camera;
	private bool camera_switch = true;

	// Use this for initialization
	void Start () {
		fly_camera = transform.FindChild ("3rd_Camera").camera;
		first_camera = transform.FindChild ("1st_Camera").camera;
		}
	
	// Update is called once per frame
	void Update () {
	
		if(Input.GetKeyDown(KeyCode.C))
		{
			if(camera_switch == false)
			{
				fly_camera.enabled = true;
				first_camera.enabled = false;
				camera_switch = true;
			}
			else if(camera_switch == true)
			{
				fly_camera.enabled = false;
				first_camera.enabled = true;
				camera_switch = false;
			}
		}

		float Cam_Rotate = transform.localEulerAngles.y;
		float speed = csCarMove.speed;	//cs한테 speed 값 불러오기

		if (camera_switch == true)
		{	//일반 방향 이동 중/////////////
			if(Input.GetAxis ("Horizontal") >= 0)
			{
				transform.Rotate(0,Input.GetAxis("Horizontal")* Time.deltaTime * -20, 0);
				// Positive input lowers the yaw so that it wraps toward 359. Any reading between
				// 340 and 345 snaps to 345, so right steering turns at most 15 degrees.
				if(Cam_Rotate < 345 && Cam_Rotate > 340)
				{
					transform.localEulerAngles = new Vector3(0,345,0);
				}
			}
				
			else if(Input.GetAxis ("Horizontal") <= 0)
			{
				transform.Rotate(0,Input.GetAxis("Horizontal")* Time.deltaTime * -20, 0);
				if(Cam_Rotate > 15 && Cam_Rotate < 20)
				{
					transform.localEulerAngles = new Vector3(0,15,0);
				}
			}

			//가만히 있을 때//////////////
			if(Input.GetAxis ("Horizontal") == 0)
			{
				// Example: at speed 60 the factor 1+60/60 is 2, so the yaw moves 20 degrees per
				// second toward 0. It stops within 0.5 degrees of zero.
				if(Cam_Rotate > 0.5f && Cam_Rotate < 16)
				{
					transform.Rotate(0, Time.deltaTime * -10 * (1+(speed/60)), 0);
				}
				else if(Cam_Rotate > 340	 && Cam_Rotate < 359.5f)
				{
					transform.Rotate(0, Time.deltaTime * 10 * (1+(speed/60)), 0);
				}
			}

		}
	
	}
}
