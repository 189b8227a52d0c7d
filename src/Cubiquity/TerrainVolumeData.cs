using Cubiquity.Impl;

namespace Cubiquity
{
	public class TerrainVolumeData : VolumeData
	{
		public void SetVoxel(int x, int y, int z, MaterialSet materialSet)
		{
			CubiquityDLL.SetVoxel(volumeHandle.Value, x, y, z, materialSet.weights.data);
		}
	}
}
