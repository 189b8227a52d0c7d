/*
 * Loads the scene named _Scene_0 whenever Escape is pressed.
 */
using UnityEngine;

public class CalibrationSceneControl : MonoBehaviour {

	void Start () {
	
	}

	void Update () {
	
		if (Input.GetKeyDown("escape")) {
			Application.LoadLevel("_Scene_0");
		}

	}


}
