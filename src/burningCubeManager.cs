/*
 * Gives a pooled burning cube a timed life on each enable. Fire emits for a random time between
 * fireLowLife and fireHighLife seconds. fixFire points fire and smoke upward every 2 seconds from
 * 6 seconds on. After totalLifetime seconds the object deactivates itself.
 */
using UnityEngine;

public class burningCubeManager : MonoBehaviour {

public float burndownTime;
public float burndownCounter;
public bool burningDown = false;


public ParticleSystem fire;
public ParticleSystem smoke;

public float burndownLerp = .1f;
public float fireLowLife=4;
public float fireHighLife=10;

public float totalLifetime = 15;
	
	// Use this for initialization
	void OnEnable () {
	
		burndownTime = Random.Range(fireLowLife, fireHighLife);
		burndownCounter = Time.time;
		fire.enableEmission = true;
		InvokeRepeating("fixFire", 6f, 2f);
		Invoke("shutOffFire", burndownTime);
		Invoke("removeBurningCube", totalLifetime);
	}
	
	void fixFire () {
		fire.transform.LookAt(fire.transform.position + Vector3.up);
		smoke.transform.LookAt(smoke.transform.position + Vector3.up);
	}
	
	void shutOffFire () {
		fire.enableEmission = false;
	}
	
	
	void removeBurningCube () {
		this.gameObject.SetActive(false);
	}
	
	
	void OnDisable() {
		// Clears pending timers so that a reused cube starts its schedule afresh.
		CancelInvoke();
	}
}
