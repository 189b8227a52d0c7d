/*
 * Drives the monster from the camera's view on each physics step. It walks along the camera's
 * flattened forward while the walk animation plays, and triggers roar or pound animations from the
 * camera's pitch under cooldowns. It also fires eye lasers in timed bursts. LaserOffTimer counts
 * up to LaserOffTimerMax while idle, then LaserOnTimer counts up to LaserOnTimerMax while beams
 * may fire, and a finished burst resets the off timer. A beam hitting a Building calls that
 * building's lasers; a Blimp is hit at most once.
 */
using UnityEngine;

public class MonsterMove : MonoBehaviour {
	
	/// <summary>
	/// Set in Awake, so if several instances exist the one whose Awake ran last is kept.
	/// </summary>
	public static MonsterMove S;
	
	public Camera MCam;
	
	public Transform Head;
	
	public float movSpeed;
	
	public bool ____handCol____;
	public Transform handL;
	public Transform handR;
	public Collider handColL;
	public Collider handColR;
	
	private Animator Anim;
	
	public float groundPoundCooldown = 5f;
	public float roarCooldown = 9f;
	public float punchCooldown = 3.5f;
	
	public LineRenderer LeyeLaser;
	public LineRenderer ReyeLaser;
	private bool destroyed_blimp = false;
	
	public float yCalib;

	//Attack cooldown timers
	public float groundPoundTimer;
	public float roarTimer;
	public float punchTimer;
	
	public bool _____lasers____;
	private float LaserOnTimer = 0.0f;
	private float LaserOffTimer = 0.0f;
	public float LaserOnTimerMax;
	public float LaserOffTimerMax;
	
	public AudioClip LeftStomp;
	public AudioClip RightStomp;
	public AudioClip Growl;
	public AudioClip ThePoundTownSound;
	public AudioSource laserSource;
	
	void Awake () {
		S = this;
	}
	
	public void LeftFootSound () {
		this.GetComponent<AudioSource>().PlayOneShot(LeftStomp);
	}
	
	public void RightFootSound () {
		this.GetComponent<AudioSource>().PlayOneShot(RightStomp);
	}
	
	public void RoarSound () {
		this.GetComponent<AudioSource>().PlayOneShot(Growl);
	}
	
	public void TakeItToPoundTown () {
		this.GetComponent<AudioSource>().PlayOneShot(ThePoundTownSound);
	}
	
	
	// Use this for initialization
	void Start () {
		Anim = this.GetComponent<Animator> ();
		// Starting LaserOnTimer above its max counts as a finished burst, so play begins in the
		// off phase instead of firing at once.
		LaserOnTimer = LaserOnTimerMax + 1f;
		LaserOffTimer = 0f;
		
		yCalib = this.transform.position.y;
		
		laserSource.enabled = false;
		ReyeLaser.enabled = false;
		LeyeLaser.enabled = false;
		
	}
	
	void FixedUpdate () {
		
		// Off phase: counts only while the burst is finished, so this timer and LaserOnTimer never
		// advance in the same step.
		if ( LaserOffTimer < LaserOffTimerMax && LaserOnTimer >= LaserOnTimerMax){
			LaserOffTimer += Time.deltaTime;
		}
		
		// Both timers full starts a new burst: with LaserOffTimerMax 3, about 3 seconds of steps
		// after a burst ends, LaserOnTimer drops to zero.
		if ( LaserOffTimer >= LaserOffTimerMax && LaserOnTimer >= LaserOnTimerMax ){
			LaserOnTimer = 0f;
		}
		
		//forward relative to the camera, don't allow LateralMovement
		Vector3 forward = MCam.transform.forward;
		// Zeroing y keeps walking and facing on the ground plane however far the camera pitches.
		forward.y = 0f;
		
		
		
		// Animation AI stuff. 
		// Roar when the camera looks up, ground pound when it looks down
		// roarTimer and groundPoundTimer keep these attacks from happening too often
		
		if(Anim.GetCurrentAnimatorStateInfo(0).IsName("Walk_Forward")){
			this.transform.position += movSpeed * forward.normalized* Time.deltaTime;
		}
		
		// Looking along the flattened direction turns the body to the camera's heading without
		// tilting it, so its up stays world up.
		this.transform.LookAt( this.transform.position + forward );
		
		// With the body upright, this dot equals the y of the camera forward, the sine of its
		// pitch; above 0.8 means looking up about 53 degrees or more.
		if(Vector3.Dot(this.transform.up, MCam.transform.forward)>0.8f && Time.time - roarTimer > roarCooldown){
			Anim.SetTrigger("Roar");
			roarTimer= Time.time;
		}
		// Below -0.75 means looking down about 49 degrees or more; this threshold differs from the
		// roar's.
		if(Vector3.Dot(this.transform.up, MCam.transform.forward)<-0.75f && Time.time - groundPoundTimer> groundPoundCooldown){
			Anim.SetTrigger("Pound");
			groundPoundTimer = Time.time;
		} 
		
		// On phase: raycasts happen only here, and LaserOnTimer advances once per FixedUpdate.
		if ( LaserOffTimer >= LaserOffTimerMax && LaserOnTimer < LaserOnTimerMax ) {
			
			LaserOnTimer += Time.deltaTime;
			
			RaycastHit hit;
			// The building check reaches 500 units. Beams start 25 units to either side of the
			// camera along its right axis and run parallel along its forward for the hit distance.
			if(Physics.Raycast(MCam.transform.position, MCam.transform.forward, out hit, 500f)){
				if(hit.transform.tag == "Building"){
					ReyeLaser.enabled = true;
					LeyeLaser.enabled = true;
					laserSource.enabled = true;					
					LeyeLaser.SetPosition(0, MCam.transform.position - (MCam.transform.right*25));
					ReyeLaser.SetPosition(0, MCam.transform.position + (MCam.transform.right*25));

					LeyeLaser.SetPosition(1, MCam.transform.position - (MCam.transform.right*25) + MCam.transform.forward*hit.distance);
					ReyeLaser.SetPosition(1, MCam.transform.position + (MCam.transform.right*25) + MCam.transform.forward*hit.distance);
					ClickToDestroy_Copy klick = hit.transform.GetComponent<ClickToDestroy_Copy>();

					klick.lasers(MCam.transform.position - (MCam.transform.right*25), MCam.transform.forward, MCam.transform.position + (MCam.transform.right*25), MCam.transform.forward);
				}
			}
			
			// A separate cast out to 2000 units checks for a blimp, and only until one has been
			// hit; destroyed_blimp then turns this check off for good.
			if ( !destroyed_blimp && Physics.Raycast(MCam.transform.position, MCam.transform.forward, out hit, 2000f)) {
				if(hit.transform.tag == "Blimp"){
					ReyeLaser.enabled = true;
					LeyeLaser.enabled = true;
					laserSource.enabled = true;					
					LeyeLaser.SetPosition(0, MCam.transform.position - (MCam.transform.right*25));
					ReyeLaser.SetPosition(0, MCam.transform.position + (MCam.transform.right*25));

					LeyeLaser.SetPosition(1, MCam.transform.position - (MCam.transform.right*25) + MCam.transform.forward*hit.distance);
					ReyeLaser.SetPosition(1, MCam.transform.position + (MCam.transform.right*25) + MCam.transform.forward*hit.distance);
					DestroyBlimp blimp = hit.transform.GetComponent<DestroyBlimp>();
					FollowOrbit orb = hit.transform.GetComponent<FollowOrbit>();
					orb.follow = false;

					blimp.DestroyVoxels(30,30,30,50);
					destroyed_blimp = true;
				}
			}
			
			// Burst over: resetting LaserOffTimer restarts the off phase, and the beams and their
			// sound stay hidden until the next hit in a later burst.
			if(LaserOnTimer >= LaserOnTimerMax) {
				LaserOffTimer = 0f;
				ReyeLaser.enabled = false;
				LeyeLaser.enabled = false;		
				laserSource.enabled = false;		
			}
		}			
	}
}
