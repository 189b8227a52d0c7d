/*
 * Surface pick result that holds the hit point in both volume space and world space.
 */
using System;
using System.Runtime.InteropServices;
using UnityEngine;

namespace Cubiquity
{
	[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Unicode)]
	[Serializable]
	public struct PickSurfaceResult
	{
		public Vector3 volumeSpacePos;
		public Vector3 worldSpacePos;
	}
}
