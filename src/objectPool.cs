/*
 * Keeps three lists of ready-made objects: voxel cubes, burning voxels and fleeing citizens. Start
 * builds them inactive under this object, and other scripts reach the pool through the static S
 * set in Awake. Each getter returns the first inactive entry. When every entry is active, it
 * instantiates one more, appends it and sets the matching amount field to the new count. Any entry
 * that becomes inactive counts as free again.
 */
using UnityEngine;
using System.Collections.Generic;

public class objectPool : MonoBehaviour {
	public static objectPool S;
	
	public bool ____voxels____;
	public List<GameObject> pooledVoxelCubes;
	public GameObject voxelCube;
	public int pooledVoxelAmount = 2000;
	
	public bool ____burning____;
	public List<GameObject> pooledBurningVoxels;
	public GameObject burningVoxel;
	public int pooledBurningAmount = 80;
	
	public bool ____citizens____;
	public List<GameObject> pooledFleeingCitizens;
	public GameObject fleeingCitizen;
	public int pooledCitizenAmount = 200;
	
	void Awake() {
		S=this;
	}
	// Use this for initialization
	void Start () {
		
		GameObject tempObj;

		pooledVoxelCubes = new List<GameObject>();
		for(int i = 0; i < pooledVoxelAmount; i++) {
			tempObj = Instantiate(voxelCube);
			tempObj.transform.parent = this.transform;
			// Deactivated here so that the getters see the new object as free.
			tempObj.SetActive(false);
			// Each cube gets a random scale between 0.5 and 1.5 times the prefab's, fixed for its
			// life; entries added later by getPooledVoxel keep the prefab scale.
			tempObj.transform.localScale *= Random.Range(.5f, 1.5f);
			pooledVoxelCubes.Add (tempObj);
		}
		
		pooledBurningVoxels = new List<GameObject>();
		for(int i = 0; i < pooledBurningAmount; i++) {
			tempObj = Instantiate(burningVoxel);
			tempObj.transform.parent = this.transform;
			tempObj.SetActive(false);
			tempObj.transform.localScale *= Random.Range(.5f, 1.5f);
			pooledBurningVoxels.Add (tempObj);
		}
		
		pooledFleeingCitizens = new List<GameObject>();
		for(int i = 0; i < pooledCitizenAmount; i++) {
			tempObj = Instantiate(fleeingCitizen);
			tempObj.transform.parent = this.transform;
			tempObj.SetActive(false);
			pooledFleeingCitizens.Add (tempObj);
		}
		
		
	}
	
	public GameObject getPooledVoxel() {
		
		// Linear scan from index 0, so lower entries are reused first and the cost grows with the
		// pool size.
		for(int i=0; i < pooledVoxelCubes.Count; i++) {
			// Entries are children of this object, so activeInHierarchy is false for all of them
			// while the pool object itself is inactive.
			if(!pooledVoxelCubes[i].activeInHierarchy) {
				return pooledVoxelCubes[i];
			}
		}
		
		// Pool exhausted: with 2000 entries all active, this call returns a new object and
		// pooledVoxelAmount becomes 2001.
		GameObject tempObj = Instantiate(voxelCube);
		tempObj.transform.parent = this.transform;
		pooledVoxelCubes.Add(tempObj);
		pooledVoxelAmount = pooledVoxelCubes.Count;

		return tempObj;
	}
	
	public GameObject getPooledBurningVoxel() {
		
		// Same search-then-grow rule as getPooledVoxel, applied to burning voxels.
		for(int i=0; i < pooledBurningVoxels.Count; i++) {
			if(!pooledBurningVoxels[i].activeInHierarchy) {
				return pooledBurningVoxels[i];
			}
		}
		
		GameObject tempObj = Instantiate(burningVoxel);
		tempObj.transform.parent = this.transform;
		pooledBurningVoxels.Add(tempObj);
		pooledBurningAmount = pooledBurningVoxels.Count;

		return tempObj;
	}
	
	public GameObject getPooledFleeingCitizen() {
		
		// Same search-then-grow rule, applied to citizens.
		for(int i=0; i < pooledFleeingCitizens.Count; i++) {
			if(!pooledFleeingCitizens[i].activeInHierarchy) {
				return pooledFleeingCitizens[i];
			}
		}
		
		GameObject tempObj = Instantiate(fleeingCitizen);
		tempObj.transform.parent = this.transform;
		pooledFleeingCitizens.Add(tempObj);
		pooledCitizenAmount = pooledFleeingCitizens.Count;

		return tempObj;
	}

}
