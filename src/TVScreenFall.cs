/*
 * Makes a screen watch the building below it and fall once that building is gone. Two seconds
 * after Start, StartErUp raycasts 20 units along the object's local down from a point one unit
 * below it. If the hit object has ClickToDestroy_Copy, a coroutine asks its checkForVoxel every
 * two seconds whether voxels remain along that ray. On false, deadTV swaps in the static texture,
 * lets physics move the screen and destroys it ten seconds later.
 */
using UnityEngine;
using System.Collections;

public class TVScreenFall : MonoBehaviour {
	
	public GameObject myBldg;
	public ClickToDestroy_Copy myBldgScript;
	public Vector3 direction;
	public Vector3 pos;
	
	public bool myBldgIsAlive = true;
	public Texture theStatic;
		
	
	// Use this for initialization
	void Start () {

		direction = transform.TransformDirection(Vector3.down);
		pos = this.transform.position + direction;
		Invoke ("StartErUp", 2f);
		
	}
	
	void StartErUp () {
	
		Ray myRay = new Ray(this.transform.position, direction);
		RaycastHit hitInfo;
		if(Physics.Raycast(pos, direction, out hitInfo, 20)){	
			myBldg = hitInfo.collider.gameObject;
			myBldgScript = myBldg.GetComponent<ClickToDestroy_Copy>();
			if(myBldgScript != null) {
				StartCoroutine(checkForBuilding(2f));
			}
		}
		
	
	}
	
	IEnumerator checkForBuilding(float t) {
		while(true) {
			
			myBldgIsAlive = myBldgScript.checkForVoxel(pos, direction, 20f);
			if(myBldgIsAlive == false) {
				deadTV();
			}
			yield return new WaitForSeconds(t);
		}
	}
	
	void deadTV () {
		//if bldg destroyed then TV screen should be static and fall
		this.GetComponent<Renderer>().material.SetTexture("_MainTex", theStatic);
		this.GetComponent<Rigidbody>().isKinematic = false;
		Destroy ( this.gameObject, 10f);
	}
}
