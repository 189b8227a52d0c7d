using UnityEngine;

public class move : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		this.GetComponent<Rigidbody>().AddForce ( Vector3.forward *10 );
	}
}
