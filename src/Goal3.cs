/*
 * Loads scene MainGame4 when an object named Car_01_Body collides with this object; any other name
 * is ignored.
 */
using UnityEngine;

public class Goal3 : MonoBehaviour {
	
	void OnCollisionEnter(Collision other)
	{
		if (other.transform.name == "Car_01_Body") {
			Application.LoadLevel("MainGame4");
				}
	}
}
