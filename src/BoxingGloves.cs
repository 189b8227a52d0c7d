/*
 * Lets a trigger collider punch or kick buildings. OnTriggerStay passes its position, radius and
 * velocity to a touching ClickToDestroy_Copy. justPunched then blocks further hits until Update
 * sees punchCD seconds pass since punchTimer.
 */
using UnityEngine;

public class BoxingGloves : MonoBehaviour {
	
	public Collider theGlove;
	
	public Vector3 velocity;
	public Vector3 lastPos = Vector3.zero;
	
	public float punchCD = 1f;
	public float punchTimer;
	public bool justPunched;
	
	public float radius;
	public bool kick;
	
	
	// Use this for initialization
	void Start () {
		theGlove = this.GetComponent<Collider> ();
		
	
	}
	
	
	// Update is called once per frame
	void Update () {
		
		if ( justPunched && Time.time - punchTimer > punchCD ){
			justPunched = false;
		}
	}
	
	void FixedUpdate(){

		// Velocity is displacement per physics step, not per second: moving from z=1 to z=1.2 in
		// one step gives (0,0,0.2).
		velocity = this.transform.position - lastPos;
		lastPos = this.transform.position;
	}
	
	void OnTriggerStay(Collider c ) {
		
		if ( !justPunched){
			
			ClickToDestroy_Copy theBuilding = c.GetComponent<ClickToDestroy_Copy>();
			
			if ( theBuilding != null )  {
				
				if ( kick ){
					theBuilding.kick( this.transform.position, radius, velocity );
				} else {
					theBuilding.punch( this.transform.position, radius, velocity );
				}
				justPunched = true;
				punchTimer = Time.time;
				
			}
			
		}
	}
}
