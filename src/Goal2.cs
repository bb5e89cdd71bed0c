/*
 * Loads scene MainGame3 when the object named Car_01_Body collides with this goal.
 */
using UnityEngine;

public class Goal2 : MonoBehaviour {

	void OnCollisionEnter(Collision other){
	    if (other.transform.name == "Car_01_Body"){
	        Application.LoadLevel("MainGame3");
	    }
	}		
}
