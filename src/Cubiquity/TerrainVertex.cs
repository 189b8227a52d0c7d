/*
 * Sequential-layout terrain vertex: ushort position and normal fields, followed by eight byte
 * fields m0 to m7, packed in declaration order.
 */
using UnityEngine;
using System.Runtime.InteropServices;

namespace Cubiquity
{
	namespace Impl
	{
		[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Unicode)]
		public struct TerrainVertex
		{
			public ushort x;
			public ushort y;
			public ushort z;
			public ushort normal;

			public byte m0;
			public byte m1;
			public byte m2;
			public byte m3;
			public byte m4;
			public byte m5;
			public byte m6;
			public byte m7;
		}
	}
}
