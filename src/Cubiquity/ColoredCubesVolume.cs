using UnityEngine;

namespace Cubiquity
{
	public class ColoredCubesVolume : Volume
	{
		public ColoredCubesVolumeData data;
	}
}
