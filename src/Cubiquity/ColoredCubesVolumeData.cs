using Cubiquity.Impl;

namespace Cubiquity
{
	public class ColoredCubesVolumeData : VolumeData
	{
		// Red in the lowest byte, alpha in the fourth; outside the region a voxel reads empty.
		public QuantizedColor GetVoxel(int x, int y, int z)
		{
			ulong color = CubiquityDLL.GetVoxel(volumeHandle.Value, x, y, z);
			return new QuantizedColor((byte)color, (byte)(color >> 8), (byte)(color >> 16), (byte)(color >> 24));
		}

		public void SetVoxel(int x, int y, int z, QuantizedColor quantizedColor)
		{
			CubiquityDLL.SetVoxel(volumeHandle.Value, x, y, z, quantizedColor.red | (ulong)quantizedColor.green << 8 | (ulong)quantizedColor.blue << 16 | (ulong)quantizedColor.alpha << 24);
		}
	}
}
