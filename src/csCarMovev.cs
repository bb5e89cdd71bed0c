/*
 * Drives the car like csCarMove, but with full unscaled steering, fixed caps of 60 forward and 20
 * reverse, stronger idle braking, and no extra brake while steering. Speed is kept on the instance
 * rather than shared, and is computed as 3.217162 × rpm / 60.
 */
using UnityEngine;

public class csCarMovev : MonoBehaviour {

	private WheelCollider FL_Wheel;
	private WheelCollider FR_Wheel;
	private WheelCollider BL_Wheel;
	private WheelCollider BR_Wheel;

	private Transform FL_Pos;
	private Transform FR_Pos;

	private Transform FL_Mesh;
	private Transform FR_Mesh;
	private Transform BL_Mesh;
	private Transform BR_Mesh;

	public Vector3 center_of_mass;

	private float motor;
	private float brake;
	private float forward;
	private float back;
	private float current_speed;
	private float steer;
	public float speed;

	public float max_steer = 20.0f;
	public float max_torque = 20.0f;
	public float max_brake = 100.0f;

	private bool go_forward = true;

	// Use this for initialization
	void Start () {
	FL_Wheel = transform.FindChild ("Wheel/Wheel_FL/Wheel_FL_Collider").transform.collider as WheelCollider;
	FR_Wheel = transform.FindChild ("Wheel/Wheel_FR/Wheel_FR_Collider").transform.collider as WheelCollider;
	BL_Wheel = transform.FindChild ("Wheel/Wheel_BL/Wheel_BL_Collider").transform.collider as WheelCollider;
	BR_Wheel = transform.FindChild ("Wheel/Wheel_BR/Wheel_BR_Collider").transform.collider as WheelCollider;

	FL_Pos = transform.FindChild ("Wheel/Wheel_FL/Wheel_FL_Collider").transform;
	FR_Pos = transform.FindChild ("Wheel/Wheel_FR/Wheel_FR_Collider").transform;

	FL_Mesh = transform.FindChild ("Wheel/Wheel_FL/Wheel_FL_Collider/Wheel_FL_Mesh").transform;
	FR_Mesh = transform.FindChild ("Wheel/Wheel_FR/Wheel_FR_Collider/Wheel_FR_Mesh").transform;
	BL_Mesh = transform.FindChild ("Wheel/Wheel_BL/Wheel_BL_Collider/Wheel_BL_Mesh").transform;
	BR_Mesh = transform.FindChild ("Wheel/Wheel_BR/Wheel_BR_Collider/Wheel_BR_Mesh").transform;
	
	rigidbody.centerOfMass = center_of_mass;
	}
	
	void FixedUpdate () {		

	current_speed = rigidbody.velocity.sqrMagnitude;
	steer = Input.GetAxis("Horizontal");

	forward = Mathf.Clamp(Input.GetAxis("Vertical"),0, 1);
	back = Mathf.Clamp(Input.GetAxis("Vertical"),-1, 0);

	float rot = FL_Wheel.rpm*5;

	// Applies the motor and brake values that were set further down in the previous step.
	FL_Wheel.motorTorque = max_torque * motor;
	FR_Wheel.motorTorque = max_torque * motor;
	BL_Wheel.brakeTorque = max_brake * brake;
	BR_Wheel.brakeTorque = max_brake * brake;


	FL_Pos.localEulerAngles = new Vector3(0,steer*max_steer,0);
	FR_Pos.localEulerAngles = new Vector3(0,steer*max_steer,0);

	FL_Mesh.Rotate(rot*Time.deltaTime,0,0);
	FR_Mesh.Rotate(rot*Time.deltaTime,0,0);
	BL_Mesh.Rotate(rot*Time.deltaTime,0,0);
	BR_Mesh.Rotate(rot*Time.deltaTime,0,0);

	// The direction can change only while squared velocity is at most 0.1, which is about 0.32
	// units per second.
	if(current_speed <= 0.1f)
	{
		if(back<0)
		{
			go_forward = false;
		}
		if(forward>0)
		{
			go_forward = true;
		}
	}

	if(go_forward)
	{
		motor = forward ;
		brake = -back;

		// Cuts throttle once last step's speed reaches 61, and the written 60 is replaced at the
		// end of this step.
		if(speed >= 61)
		{
			speed = 60;
			motor = 0;
		}

		if(current_speed >= 0 && forward == 0 && back == 0)
		{
			// Coasting brake: with no vertical input, brake 2 gives 200 torque at the default
			// max_brake.
			brake = 2;
		}
	}

	else if(!go_forward)
	{
		// Reverse: a negative back value drives backwards at full torque, while forward input
		// brakes.
		motor = back ;
		brake = forward;

		if(speed >= 21)
		{
			speed = 20;
			motor = 0;
		}

		if(current_speed >= 0 && forward == 0 && back == 0)
		{
			brake = 1;
		}
	}

	// Example: 300 rpm gives 3.217162 × 300 / 60 ≈ 16.1, and Abs keeps reverse positive.
	speed = Mathf.Abs(3.217162f * FL_Wheel.rpm/60);
	}
}
