// Stands in for the Unity engine: only the members that the scripts call, and the few that a host
// needs to drive them. No rendering, physics or sound: values are stored and read back.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		public bool destroyed;

		public static void Destroy (Object obj)
		{
			// Only a flag is set here; Unity removes the object itself after the current frame's
			// updates.
			obj.destroyed = true;
		}
	}

	public class GameObject : Object
	{
		public Transform transform;
		List<Component> components = new List<Component>();

		public GameObject (string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
		}

		public T AddComponent<T> () where T : Component, new()
		{
			T component = new T { gameObject = this, name = name };
			components.Add(component);
			return component;
		}

		public T GetComponent<T> () where T : Component
		{
			return components.Find(c => c is T) as T;
		}

		// Calls the method of that name, private ones included, on each component.
		public void SendMessage (string methodName, object value = null)
		{
			foreach (Component component in components)
			{
				MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if (method != null)
					method.Invoke(component, method.GetParameters().Length == 0 ? null : new[] { value });
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public Rigidbody rigidbody { get { return gameObject.GetComponent<Rigidbody>(); } }
		public AudioSource audio { get { return gameObject.GetComponent<AudioSource>(); } }
		public Camera camera { get { return gameObject.GetComponent<Camera>(); } }
		public Light light { get { return gameObject.GetComponent<Light>(); } }
		public Collider collider { get { return gameObject.GetComponent<Collider>(); } }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		public static void print (object message)
		{
			// This writes to standard output, where Unity sends it to the log; the block test
			// reads it there.
			Console.WriteLine(message);
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		Transform parentTransform;
		List<Transform> children = new List<Transform>();
		Vector3 angles;

		public Transform parent
		{
			get { return parentTransform; }
			// A null value throws here, where Unity detaches the transform, and the old parent
			// keeps this one among its children.
			set { parentTransform = value; value.children.Add(this); }
		}

		// The path names a child, its child and so on, with '/' between them.
		public Transform FindChild (string name)
		{
			Transform found = this;
			foreach (string part in name.Split('/'))
				found = found == null ? null : found.children.Find(c => c.name == part);
			return found;
		}

		public void Translate (float x, float y, float z)
		{
			position = new Vector3(position.x + x, position.y + y, position.z + z);
		}

		// Each angle is kept in [0, 360), as the engine reports it.
		public Vector3 localEulerAngles
		{
			get { return angles; }
			set { angles = new Vector3(Wrap(value.x), Wrap(value.y), Wrap(value.z)); }
		}

		public void Rotate (float x, float y, float z)
		{
			localEulerAngles = new Vector3(angles.x + x, angles.y + y, angles.z + z);
		}

		static float Wrap (float angle)
		{
			return (angle % 360 + 360) % 360;
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public float sqrMagnitude { get { return x * x + y * y + z * z; } }
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public Vector3 centerOfMass;
	}

	public class Collider : Component
	{
	}

	public class WheelCollider : Collider
	{
		public float rpm;
		public float motorTorque;
		public float brakeTorque;
	}

	public class Camera : Behaviour
	{
	}

	public class Light : Behaviour
	{
	}

	public class AudioSource : Behaviour
	{
		public bool isPlaying;

		public void Play ()
		{
			isPlaying = true;
		}
	}

	public class Collision
	{
		public Vector3 relativeVelocity;
		// The other object's transform.
		public Transform transform;
	}

	public enum KeyCode { C, F }

	public static class Input
	{
		static Dictionary<string, float> axes = new Dictionary<string, float>();
		static List<KeyCode> keysDown = new List<KeyCode>();

		public static float GetAxis (string axisName)
		{
			float value;
			axes.TryGetValue(axisName, out value);
			return value;
		}

		public static bool GetKeyDown (KeyCode key)
		{
			return keysDown.Contains(key);
		}

		// Set by the host each frame.
		public static void SetAxis (string axisName, float value)
		{
			axes[axisName] = value;
		}

		public static void SetKeysDown (params KeyCode[] keys)
		{
			keysDown = new List<KeyCode>(keys);
		}
	}

	public static class Time
	{
		// Set by the host each frame.
		public static float deltaTime;
	}

	public static class Mathf
	{
		public static float Clamp (float value, float min, float max)
		{
			return value < min ? min : value > max ? max : value;
		}

		public static float Abs (float value)
		{
			return Math.Abs(value);
		}
	}

	public static class Application
	{
		public static string loadedLevelName;

		public static void LoadLevel (string name)
		{
			loadedLevelName = name;
		}
	}
}
