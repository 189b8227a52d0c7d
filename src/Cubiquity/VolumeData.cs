/*
 * The voxels of one volume, which the native library holds under volumeHandle and saves to the
 * voxel database file on CommitChanges.
 */
using Cubiquity.Impl;

namespace Cubiquity
{
	public class VolumeData
	{
		public Region enclosingRegion;
		public uint? volumeHandle;

		// Creates the database file, replacing any file at that path.
		public static T CreateEmptyVolumeData<T>(Region region, string pathToVoxelDatabase) where T : VolumeData, new()
		{
			T data = new T();
			data.enclosingRegion = region;
			data.volumeHandle = CubiquityDLL.NewEmptyVolume(region, pathToVoxelDatabase, data is TerrainVolumeData);
			return data;
		}

		public void CommitChanges()
		{
			CubiquityDLL.AcceptChanges(volumeHandle.Value);
		}
	}
}
