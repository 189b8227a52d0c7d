/*
 * Stands in for Cubiquity's native library: it holds each volume by handle with its region, its
 * database file and its voxels (each voxel one ulong: a colour's four bytes or a terrain voxel's
 * eight material weights), and writes the database file: a line with the region's corners, then
 * a line "x y z" and the voxel's bytes for each voxel that is not empty.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Cubiquity
{
	namespace Impl
	{
		public class CubiquityDLL
		{
			class Volume
			{
				public Region region;
				public string path;
				public int bytesPerVoxel;
				public ulong[] voxels;
			}

			static Dictionary<uint, Volume> volumes = new Dictionary<uint, Volume>();

			public static uint NewEmptyVolume(Region region, string path, bool terrain)
			{
				Vector3i size = Size(region);
				uint handle = (uint)volumes.Count + 1;
				volumes[handle] = new Volume { region = region, path = path, bytesPerVoxel = terrain ? 8 : 4, voxels = new ulong[size.x * size.y * size.z] };
				Directory.CreateDirectory(Path.GetDirectoryName(path));
				AcceptChanges(handle);
				return handle;
			}

			public static ulong GetVoxel(uint volumeHandle, int x, int y, int z)
			{
				Volume volume = volumes[volumeHandle];
				int index = Index(volume.region, x, y, z);
				return index < 0 ? 0 : volume.voxels[index];
			}

			// A write outside the region changes nothing.
			public static void SetVoxel(uint volumeHandle, int x, int y, int z, ulong value)
			{
				Volume volume = volumes[volumeHandle];
				int index = Index(volume.region, x, y, z);
				if (index >= 0) volume.voxels[index] = value;
			}

			// Full weight of lowerLayerMaterial up to lowerLayerHeight, of upperLayerMaterial up to upperLayerHeight, empty above.
			public static void GenerateFloor(uint volumeHandle, int lowerLayerHeight, uint lowerLayerMaterial, int upperLayerHeight, uint upperLayerMaterial)
			{
				Region region = volumes[volumeHandle].region;
				for (int z = region.lowerCorner.z; z <= region.upperCorner.z; z++)
					for (int y = region.lowerCorner.y; y <= region.upperCorner.y; y++)
						for (int x = region.lowerCorner.x; x <= region.upperCorner.x; x++)
						{
							uint material = y <= lowerLayerHeight ? lowerLayerMaterial : upperLayerMaterial;
							SetVoxel(volumeHandle, x, y, z, y <= upperLayerHeight ? 0xFFUL << (int)(material * 8) : 0);
						}
			}

			public static void AcceptChanges(uint volumeHandle)
			{
				Volume volume = volumes[volumeHandle];
				Region region = volume.region;
				using (StreamWriter writer = new StreamWriter(volume.path))
				{
					writer.WriteLine(string.Join(" ", region.lowerCorner.x, region.lowerCorner.y, region.lowerCorner.z, region.upperCorner.x, region.upperCorner.y, region.upperCorner.z));
					for (int z = region.lowerCorner.z; z <= region.upperCorner.z; z++)
						for (int y = region.lowerCorner.y; y <= region.upperCorner.y; y++)
							for (int x = region.lowerCorner.x; x <= region.upperCorner.x; x++)
							{
								ulong voxel = volume.voxels[Index(region, x, y, z)];
								if (voxel != 0) writer.WriteLine(x + " " + y + " " + z + " " + string.Join(" ", Enumerable.Range(0, volume.bytesPerVoxel).Select(i => (byte)(voxel >> (i * 8)))));
							}
				}
			}

			static Vector3i Size(Region region)
			{
				return new Vector3i(region.upperCorner.x - region.lowerCorner.x + 1, region.upperCorner.y - region.lowerCorner.y + 1, region.upperCorner.z - region.lowerCorner.z + 1);
			}

			// The voxel's place in the array, or -1 outside the region.
			static int Index(Region region, int x, int y, int z)
			{
				Vector3i size = Size(region);
				x -= region.lowerCorner.x;
				y -= region.lowerCorner.y;
				z -= region.lowerCorner.z;
				if (x < 0 || y < 0 || z < 0 || x >= size.x || y >= size.y || z >= size.z) return -1;
				return (z * size.y + y) * size.x + x;
			}
		}
	}
}
