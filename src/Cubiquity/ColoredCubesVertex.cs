/*
 * Sequential-layout vertex for colored-cube meshes: byte-sized position and normal fields followed
 * by a QuantizedColor.
 */
using UnityEngine;
using System.Runtime.InteropServices;

namespace Cubiquity
{
	namespace Impl
	{
		[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Unicode)]
		public struct ColoredCubesVertex
		{
			public byte x;
			public byte y;
			public byte z;
			public byte normal;
			public QuantizedColor color;
		}
	}
}
