using UnityEngine;

namespace Cubiquity
{
	public class Paths
	{
		public static string voxelDatabases
		{
			get { return Application.streamingAssetsPath + "/Cubiquity/VoxelDatabases"; }
		}
	}
}
