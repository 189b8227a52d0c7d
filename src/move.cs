using UnityEngine;

public class move : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// FixedUpdate is called once per physics step
	void FixedUpdate () {
	
		this.GetComponent<Rigidbody>().AddForce ( Vector3.forward *10 );
	}
}
