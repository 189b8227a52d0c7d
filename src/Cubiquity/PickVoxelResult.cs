/*
 * Voxel pick result: an integer volume-space voxel coordinate plus a floating-point world-space
 * position.
 */
using System;
using System.Runtime.InteropServices;
using UnityEngine;

namespace Cubiquity
{
	[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Unicode)]
	[Serializable]
	public struct PickVoxelResult
	{
		public Vector3i volumeSpacePos;
		public Vector3 worldSpacePos;
	}
}
