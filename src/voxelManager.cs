/*
 * Deactivates its object lifetime seconds after each enable; disabling it first cancels that
 * timer.
 */
using UnityEngine;

public class voxelManager : MonoBehaviour {
	
	public float lifetime = 10;
	
	void OnEnable () {
		Invoke ("destroyVoxel", lifetime);
	}
	
	void destroyVoxel () {
		this.gameObject.SetActive(false);
	}
	
	void OnDisable() {
		CancelInvoke();
	}
	
	
}
