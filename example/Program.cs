// The start: plays the scene, one frame for each line of standard input (see the README).
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

class Program
{
	static void Main ()
	{
		// Number parsing and the F1/F2 formats below use the invariant culture, so input and
		// output use a dot as the decimal separator whatever the machine's locale.
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Scene scene = new Scene();
		string level = Application.loadedLevelName, line;
		int frame = 0;
		float h, v, speed;
		while ((line = Console.ReadLine()) != null)
		{
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 4 && words[0] == "hit" && scene.Find(words[1]) != null && scene.Find(words[2]) != null && float.TryParse(words[3], out speed))
			{
				// The target is fetched before Hit, which drops destroyed objects from the scene's
				// list; after that, Find would give null, so this reference is what lets the
				// destroyed check below work.
				GameObject target = scene.Find(words[1]);
				scene.Hit(words[1], words[2], speed);
				if (target.GetComponent<AudioSource>() != null && target.GetComponent<AudioSource>().isPlaying)
					Console.WriteLine(target.name + " plays its sound");
				if (target.destroyed)
					Console.WriteLine(target.name + " destroyed");
			}
			else if (words.Length >= 2 && float.TryParse(words[0], out h) && float.TryParse(words[1], out v) && Math.Abs(h) <= 1 && Math.Abs(v) <= 1
				&& words.Skip(2).All(k => Enum.IsDefined(typeof(KeyCode), k)))
			{
				// Each word after the two axes must be a KeyCode name; IsDefined with a string
				// matches names only, so "0 1 F" presses F and "0 1 0" is skipped.
				scene.Frame(h, v, words.Skip(2).Select(Enum.Parse<KeyCode>).ToArray());
				// Only accepted frame lines advance the count; hit lines and skipped lines leave
				// it as is.
				Console.WriteLine(Status(scene, ++frame));
			}
			else
				Console.WriteLine("can't read, skipped: " + line);
			if (Application.loadedLevelName != level)
				Console.WriteLine("loaded level " + (level = Application.loadedLevelName));
		}
	}

	static string Status (Scene scene, int frame)
	{
		Transform car = scene.Find("Car_01").transform, rig = car.FindChild("Camera_Rig");
		// The brake format's third section prints any value that rounds to zero as 0.0, never
		// -0.0.
		return string.Format("{0} speed {1:F2} car2 {2:F2} motor {3:F1} brake {4:0.0;-0.0;0.0} steer {5:F1} yaw {6:F1} camera {7} headlights {8} backlights {9} zombie {10:F2}",
			frame, csCarMove.speed, scene.Find("Car_02").GetComponent<csCarMovev>().speed,
			scene.Wheel("Car_01", "FL").motorTorque, scene.Wheel("Car_01", "BL").brakeTorque, scene.Wheel("Car_01", "FL").transform.localEulerAngles.y,
			rig.localEulerAngles.y, rig.FindChild("1st_Camera").camera.enabled ? "1st" : rig.FindChild("3rd_Camera").camera.enabled ? "3rd" : "none",
			OnOff(car.FindChild("Front_Light_0")), OnOff(car.FindChild("Back_Light_0")), scene.Find("Zombie").transform.position.x);
	}

	static string OnOff (Transform light)
	{
		return light.light.enabled ? "on" : "off";
	}
}
