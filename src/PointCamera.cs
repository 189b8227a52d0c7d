using UnityEngine;

public class PointCamera : MonoBehaviour {

	public Transform follow_point;
	public Transform look_point;
	public float height = 50;
	
	
	public float speed = .03f;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		this.transform.position = Vector3.Lerp( this.transform.position, follow_point.position, speed * Time.deltaTime );
		this.transform.LookAt ( look_point.position + ( Vector3.up * height  ) );

	}
}
