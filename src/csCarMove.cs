/*
 * Drives the car each physics step: front colliders take motor torque, rear ones take brake
 * torque, and the front pivots steer. Vertical input acts as throttle or brake according to a
 * drive direction that flips only near standstill. A speed derived from front-left wheel rpm is
 * published statically for the camera and light scripts.
 */
using UnityEngine;

public class csCarMove : MonoBehaviour {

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
 /// <summary>
 /// Static, so every instance writes the same value.
 /// </summary>
 public static float speed;

	public float max_steer = 20.0f;
	public float max_torque = 20.0f;
	public float max_brake = 100.0f;

	private bool go_forward = true;
	public float go_max_speed = 120;
	public float back_max_speed = 25;
	public float nomal_steer = 0.8f;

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
	
	void FixedUpdate () {		//계산 해서 알맞는 변수에 결과를 넣어줌

	current_speed = rigidbody.velocity.sqrMagnitude;
	// Steering shrinks as speed rises: at speed 60, 1 - 60/(120×1.3) ≈ 0.62, and multiplying by
	// nomal_steer 0.8 gives about 0.49 of full input.
	steer = Input.GetAxis("Horizontal") * (1 - speed/(go_max_speed*1.3f)) * nomal_steer;

	// Mathf : math 랑 비슷 
	// input : 특정값
	// forward : input 값이나 특정값 이 0~1~-1 값이 안으로 들어오면 forward에 그 값 고정

	forward = Mathf.Clamp(Input.GetAxis("Vertical"),0, 1);
	back = Mathf.Clamp(Input.GetAxis("Vertical"),-1, 0);

	float rot = FL_Wheel.rpm*5;

	// Applies the motor and brake values that were computed in the previous step further down.
	FL_Wheel.motorTorque = max_torque * motor; // 왼쪽 바퀴가 모터값(똥간 값 주면) 값 자체가 0.8*toeque 순간값 돌아감
	FR_Wheel.motorTorque = max_torque * motor;
	BL_Wheel.brakeTorque = max_brake * brake;
	BR_Wheel.brakeTorque = max_brake * brake;


	FL_Pos.localEulerAngles = new Vector3(0,steer*max_steer,0);
	FR_Pos.localEulerAngles = new Vector3(0,steer*max_steer,0);

	FL_Mesh.Rotate(rot*Time.deltaTime,0,0);
	FR_Mesh.Rotate(rot*Time.deltaTime,0,0);
	BL_Mesh.Rotate(rot*Time.deltaTime,0,0);
	BR_Mesh.Rotate(rot*Time.deltaTime,0,0);

	// current_speed is squared velocity, so this passes below about 0.32 units per second, the
	// only time the direction may change.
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

		// Cuts throttle once last step's speed passes go_max_speed + 1, and the written value is
		// replaced at the end of this step.
		if(speed >= go_max_speed + 1)
		{
			speed = go_max_speed;
			motor = 0;
		}

		// current_speed is never negative, so this applies a coasting brake whenever there is no
		// vertical input.
		if(current_speed >= 0 && forward == 0 && back == 0)
		{
			brake = 0.6f;
		}
	}

	else if(!go_forward)
	{
		motor = back*0.8f ;
		brake = forward;

		if(speed >= back_max_speed + 1)
		{
			speed = back_max_speed;
			motor = 0;
		}

		if(current_speed >= 0 && forward == 0 && back == 0)
		{
			brake = 0.3f;
		}
	}

	// Example: 300 rpm gives 3.217162 × 300 × 60 × 0.001 ≈ 57.9, and Abs keeps reverse positive.
	speed = Mathf.Abs(3.217162f * FL_Wheel.rpm*60 * 0.001f);

	if(Input.GetAxis("Horizontal")>0 && go_forward)
	{
	// Steering right overrides the brake: at speed 60 going forward it gives 0.2 × (0.5 + 0.5) =
	// 0.2.
	brake = 0.2f*(0.5f + speed/go_max_speed);
	}
	else if (Input.GetAxis("Horizontal")>0 && !go_forward)
	{
	brake = 0.4f*(0.5f + speed/go_max_speed);
	}
	}
}
