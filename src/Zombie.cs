using UnityEngine;

public class Zombie : MonoBehaviour {
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		// Moves a fixed step each frame, so walking speed depends on frame rate.
		transform.Translate (0.05f, 0, 0);
	}
}
