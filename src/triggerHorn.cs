/*
 * Starts sounds each time an object tagged Monster enters this trigger. With triggerNum 0 it calls
 * startHorn on the airHorn's EmergencyHorn. With triggerNum 1 it calls startHorn on
 * IncreaseCityVolume of the city, ambulance, siren1, siren2 and screach1 objects. Other values do
 * nothing.
 */
using UnityEngine;

public class triggerHorn : MonoBehaviour {
	
	public GameObject airHorn;
	
	public GameObject city;
	public GameObject ambulance;
	public GameObject siren1;
	public GameObject siren2;
	public GameObject screach1;
	public int triggerNum;
	
	// Use this for initialization
	void Start ()  {
	
		
	}
	
	// Update is called once per frame
	void Update ()	 {
	
	}
	
	void OnTriggerEnter(Collider coll) {
		if(coll.gameObject.tag == "Monster") {
			if(triggerNum == 0) {		
				airHorn.GetComponent<EmergencyHorn>().startHorn();
			} else if (triggerNum == 1) {
				city.GetComponent<IncreaseCityVolume>().startHorn();
				ambulance.GetComponent<IncreaseCityVolume>().startHorn();
				siren1.GetComponent<IncreaseCityVolume>().startHorn();
				siren2.GetComponent<IncreaseCityVolume>().startHorn();
				screach1.GetComponent<IncreaseCityVolume>().startHorn();
			}
		}
	}
	
}
