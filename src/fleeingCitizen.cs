/*
 * Moves a pooled citizen away from the monster on the ground plane. On each enable it finds the
 * monster through MonsterMove.S and starts targetMove, which recomputes the direction every
 * coRoteWait seconds. It also schedules deactivation after lifeTime, or sooner beyond 700 units.
 * Update moves it along that direction.
 */
using UnityEngine;
using System.Collections;

public class fleeingCitizen : MonoBehaviour {
	
	public GameObject theMonstar;
	public float speed = 5f;
	public Vector3 direction = Vector3.forward;
	public float coRoteWait = 1.5f;
	public float lifeTime = 20;
	
	// Use this for initialization
	void Start () {

		float red = Random.Range(0f,.5f);
		float blue = Random.Range(0f,.5f);
		float green = Random.Range(0f,.5f);
		this.GetComponent<MeshRenderer>().material.color = new Color(red, green, blue);
		
	}
	
	void OnEnable () {
		theMonstar = MonsterMove.S.gameObject;
	
		StartCoroutine(targetMove(coRoteWait));
		
	Invoke ("WellNeverEscape", lifeTime);
	}
	
	void Update () {
		transform.position += direction*Time.deltaTime *speed;
	}
	
	IEnumerator targetMove(float t) {
		while(true) {
			direction = this.transform.position - theMonstar.transform.position;
			if( direction.magnitude > 700) WellNeverEscape();
			direction = direction.normalized;
			// Zeroing y after normalizing shortens the step when heights differ: (0,4,3) becomes
			// (0,0.8,0.6), then (0,0,0.6), so the citizen moves at 0.6 times speed.
			direction.y = 0;
			yield return new WaitForSeconds(t);
		}
	}
	
	void WellNeverEscape() {
		this.gameObject.SetActive(false);
	}
	
	void OnDisable() {
		CancelInvoke();
	}

}
