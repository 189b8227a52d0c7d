/*
 * The building's side of the monster's attacks. A punch or kick empties the solid voxels in a
 * sphere around the hit, turns each into a debris cube from objectPool (burning at
 * burningCubeRate) pushed along the glove's velocity, and lets citizens out at the building's
 * foot. An eye laser burns away a small sphere around the first solid voxel on its ray.
 */
using UnityEngine;
using Cubiquity;

public class ClickToDestroy_Copy : MonoBehaviour {

	private ColoredCubesVolume coloredCubesVolume = null;
	private QuantizedColor empty = new QuantizedColor (0, 0, 0, 0);

	public float burningCubeRate = .1f;
	public float debrisForce = 50;
	public int citizensPerHit = 3;
	public int laserRange = 2;
	public float laserDistance = 1000;

	void Start () {
		coloredCubesVolume = gameObject.GetComponent<ColoredCubesVolume>();

		if (coloredCubesVolume == null) {
			Debug.LogError("This 'ClickToDestroy_Copy' script should be attached to a game object with a ColoredCubesVolume component");
		}
	}

	public void punch (Vector3 position, float radius, Vector3 velocity) {
		Vector3 center = transform.InverseTransformPoint(position);
		DestroyVoxels(Mathf.RoundToInt(center.x), Mathf.RoundToInt(center.y), Mathf.RoundToInt(center.z), Mathf.RoundToInt(radius / transform.lossyScale.x), velocity, burningCubeRate);

		for (int i = 0; i < citizensPerHit; i++) {
			GameObject citizen = objectPool.S.getPooledFleeingCitizen();
			citizen.transform.position = new Vector3(position.x, transform.position.y, position.z);
			citizen.SetActive(true);
		}
	}

	public void kick (Vector3 position, float radius, Vector3 velocity) {
		punch(position, radius, velocity);
	}

	public void lasers (Vector3 leftOrigin, Vector3 leftDirection, Vector3 rightOrigin, Vector3 rightDirection) {
		burn(new Ray(leftOrigin, leftDirection));
		burn(new Ray(rightOrigin, rightDirection));
	}

	void burn (Ray ray) {
		PickVoxelResult result;
		if (Picking.PickFirstSolidVoxel(coloredCubesVolume, ray, laserDistance, out result)) {
			DestroyVoxels(result.volumeSpacePos.x, result.volumeSpacePos.y, result.volumeSpacePos.z, laserRange, Vector3.zero, 1);
		}
	}

	// True while a solid voxel of this building lies along the ray within distance.
	public bool checkForVoxel (Vector3 position, Vector3 direction, float distance) {
		PickVoxelResult result;
		return Picking.PickFirstSolidVoxel(coloredCubesVolume, new Ray(position, direction), distance, out result);
	}

	// Walks the sphere as DestroyBlimp does; burnRate is the share of debris that burns.
	void DestroyVoxels (int xPos, int yPos, int zPos, int range, Vector3 velocity, float burnRate) {
		int r = range * range;

		for (int z = zPos - range; z < zPos + range; z++) {
			for (int y = yPos - range; y < yPos + range; y++) {
				for (int x = xPos - range; x < xPos + range; x++) {
					int distX = x - xPos;
					int distY = y - yPos;
					int distZ = z - zPos;
					int dist = (distX * distX) + (distY * distY) + (distZ * distZ);

					if (dist < r && coloredCubesVolume.data.GetVoxel(x, y, z).alpha > 127) {
						coloredCubesVolume.data.SetVoxel(x, y, z, empty);

						GameObject debris = burnRate >= 1 || Random.Range(0f, 1f) < burnRate ? objectPool.S.getPooledBurningVoxel() : objectPool.S.getPooledVoxel();
						debris.transform.position = transform.TransformPoint(new Vector3(x, y, z));
						debris.SetActive(true);
						debris.GetComponent<Rigidbody>().AddForce(velocity * debrisForce);
					}
				}
			}
		}
	}
}
