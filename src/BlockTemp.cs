/*
 * Wears down a block by each impact's squared relative speed, and a Barrel hit that drives it
 * below zero ends the game.
 */
using UnityEngine;

public class BlockTemp : MonoBehaviour {
	public float initEnergy = 1.0f;	// 블럭의 집중력
	float curEnergy;
	// Use this for initialization
	void Start () {
		curEnergy = initEnergy;
	}
	void OnCollisionEnter(Collision other) {
		curEnergy -= other.relativeVelocity.sqrMagnitude;
	 print (curEnergy);
		// Other objects still drain energy, but only a Barrel hit can trigger the end.
		if (curEnergy < 0 && other.transform.name == "Barrel"){
			audio.Play ();
			Destroy (gameObject);
			Application.LoadLevel("GameOver");
		}
	}
}
