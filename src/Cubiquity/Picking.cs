/*
 * Finds the first solid voxel (alpha above 127) along a world-space ray, walking the ray in
 * quarter-voxel steps in the volume's own space, where voxel (x, y, z) is centred on (x, y, z).
 */
using UnityEngine;

namespace Cubiquity
{
	public static class Picking
	{
		public static bool PickFirstSolidVoxel(ColoredCubesVolume volume, Ray ray, float distance, out PickVoxelResult pickResult)
		{
			Transform volumeTransform = volume.transform;
			Vector3 start = volumeTransform.InverseTransformPoint(ray.origin);
			Vector3 end = volumeTransform.InverseTransformPoint(ray.origin + ray.direction * distance);
			int steps = Mathf.RoundToInt((end - start).magnitude * 4);
			for(int i = 0; i <= steps; i++)
			{
				Vector3 point = Vector3.Lerp(start, end, (float)i / System.Math.Max(steps, 1));
				Vector3i voxel = new Vector3i(Mathf.RoundToInt(point.x), Mathf.RoundToInt(point.y), Mathf.RoundToInt(point.z));
				if(volume.data.GetVoxel(voxel.x, voxel.y, voxel.z).alpha > 127)
				{
					pickResult.volumeSpacePos = voxel;
					pickResult.worldSpacePos = volumeTransform.TransformPoint(new Vector3(voxel.x, voxel.y, voxel.z));
					return true;
				}
			}
			pickResult = new PickVoxelResult();
			return false;
		}
	}
}
