/*
 * Saves the ball's Start position; Reset puts it back and stops it.
 */
using UnityEngine;

public class ballReset : MonoBehaviour {

	private Vector3 pos;

	// Use this for initialization
	void Start () {
		pos = transform.position;
	}

	void Reset(){
		transform.position = pos;
		rigidbody.velocity = Vector3.zero;
	}
}
