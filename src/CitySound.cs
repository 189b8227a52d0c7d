/*
 * Plays four city sound clips at random intervals. Start schedules each clip's method once through
 * Invoke, and each method then plays its clip and schedules itself again, so every clip keeps
 * repeating for as long as the component runs.
 */
using UnityEngine;

public class CitySound : MonoBehaviour {
	public AudioSource ambientBase;
	public AudioSource ambulance;
	public AudioSource siren1;
	public AudioSource siren2;
	public AudioSource tireSqueal1;
	
	public bool ___________;
	
	private float timer;
	
	void Start () {
	
		// Integer Random.Range excludes its upper bound, so the first ambulance plays 15 to 29
		// seconds after start.
		Invoke("Ambulance", Random.Range(15, 30));
		Invoke("Siren2", Random.Range(20, 35));
		Invoke("TireSqueal1", Random.Range(10, 20));
		Invoke("Siren1", Random.Range(10, 40));
	
	}
	
	void Update () {
	
	}

	
	void Ambulance() {
		ambulance.Play();
		Invoke("Ambulance", Random.Range(15, 30));
	}
	
		
	void Siren1() {
		siren1.Play();
		Invoke("Siren1", Random.Range(10, 40));
	}
	
		
	void Siren2() {
		siren2.Play();
		Invoke("Siren2", Random.Range(20, 35));
	}
	
		
	void TireSqueal1() {
		tireSqueal1.Play();
		Invoke("TireSqueal1", Random.Range(10, 20));
	}
	
}
