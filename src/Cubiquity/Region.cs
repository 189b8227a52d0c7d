/*
 * A box of voxels; both corners are inside it.
 */
using System;

namespace Cubiquity
{
	[Serializable]
	public class Region
	{
		public Vector3i lowerCorner;
		public Vector3i upperCorner;

		public Region(int lowerX, int lowerY, int lowerZ, int upperX, int upperY, int upperZ)
		{
			lowerCorner = new Vector3i(lowerX, lowerY, lowerZ);
			upperCorner = new Vector3i(upperX, upperY, upperZ);
		}
	}
}
