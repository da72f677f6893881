/*
 * Unity component whose start, per-frame and collision callbacks have empty bodies.
 */
using UnityEngine;

public class goal : MonoBehaviour {
	private GameObject aite_ob;

	private Transform aite_tr;

	void Start () {
	
	}
	
	void Update () {
	
	}

	void OnCollisionEnter( Collision aite ) {

	}
}
