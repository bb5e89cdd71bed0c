// The example's scene: it builds the objects that the scripts look for and does the engine's part,
// sending Start, Update, FixedUpdate and OnCollisionEnter, with a plain physics step for the cars.
using System.Collections.Generic;
using UnityEngine;

public class Scene
{
	public List<GameObject> objects = new List<GameObject>();

	public Scene ()
	{
		Transform car = Car("Car_01");
		car.gameObject.AddComponent<csCarMove>();
		car.gameObject.AddComponent<csLight>();
		foreach (string name in new[] { "Front_Light_0", "Front_Light_1", "Back_Light_0", "Back_Light_1" })
			Add(name, car).AddComponent<Light>().enabled = name.StartsWith("Back");
		Add("Car_01_Body", car);
		GameObject rig = Add("Camera_Rig", car);
		rig.AddComponent<csCamera>();
		Add("3rd_Camera", rig.transform).AddComponent<Camera>();
		Add("1st_Camera", rig.transform).AddComponent<Camera>().enabled = false;
		Car("Car_02").gameObject.AddComponent<csCarMovev>();
		Add("Goal", null).AddComponent<Goal>();
		Add("Goal2", null).AddComponent<Goal2>();
		Add("Goal3", null).AddComponent<Goal3>();
		Add("Goal4", null).AddComponent<Goal4>();
		GameObject block = Add("Block", null);
		block.AddComponent<BlockTemp>();
		block.AddComponent<AudioSource>();
		Add("Barrel", null);
		Add("Zombie", null).AddComponent<Zombie>();
		foreach (GameObject g in objects)
			g.SendMessage("Start");
	}

	Transform Car (string name)
	{
		GameObject car = Add(name, null);
		car.AddComponent<Rigidbody>();
		Transform wheels = Add("Wheel", car.transform).transform;
		foreach (string wheel in new[] { "FL", "FR", "BL", "BR" })
		{
			GameObject collider = Add("Wheel_" + wheel + "_Collider", Add("Wheel_" + wheel, wheels).transform);
			collider.AddComponent<WheelCollider>();
			Add("Wheel_" + wheel + "_Mesh", collider.transform);
		}
		return car.transform;
	}

	GameObject Add (string name, Transform parent)
	{
		GameObject g = new GameObject(name);
		if (parent != null)
			g.transform.parent = parent;
		objects.Add(g);
		return g;
	}

	public GameObject Find (string name)
	{
		return objects.Find(g => g.name == name);
	}

	public WheelCollider Wheel (string car, string wheel)
	{
		return Find(car).transform.FindChild("Wheel/Wheel_" + wheel + "/Wheel_" + wheel + "_Collider").collider as WheelCollider;
	}

	// One frame: the axes and the keys pressed in it, then Update and FixedUpdate, then the cars roll.
	public void Frame (float horizontal, float vertical, params KeyCode[] keys)
	{
		Input.SetAxis("Horizontal", horizontal);
		Input.SetAxis("Vertical", vertical);
		Input.SetKeysDown(keys);
		Time.deltaTime = 0.02f;
		foreach (GameObject g in objects)
		{
			g.SendMessage("Update");
			g.SendMessage("FixedUpdate");
		}
		Roll("Car_01");
		Roll("Car_02");
	}

	// The front wheels' motor torque turns the wheels faster, the rear wheels' brake torque slows
	// them toward 0, and the car moves as far as the wheels' circumference, 3.217162, rolls.
	void Roll (string car)
	{
		float rpm = Wheel(car, "FL").rpm + Wheel(car, "FL").motorTorque * 0.2f;
		float slowing = Wheel(car, "BL").brakeTorque * 0.05f;
		rpm = rpm > slowing ? rpm - slowing : rpm < -slowing ? rpm + slowing : 0;
		foreach (string wheel in new[] { "FL", "FR", "BL", "BR" })
			Wheel(car, wheel).rpm = rpm;
		Find(car).GetComponent<Rigidbody>().velocity = new Vector3(0, 0, rpm * 3.217162f / 60);
	}

	// OnCollisionEnter on the object named target, from the object named by at that relative speed.
	public void Hit (string target, string by, float speed)
	{
		Find(target).SendMessage("OnCollisionEnter", new Collision { relativeVelocity = new Vector3(speed, 0, 0), transform = Find(by).transform });
		objects.RemoveAll(g => g.destroyed);
	}
}
