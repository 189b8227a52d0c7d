/*
 * Plain data record for one octree node, laid out in field order for marshalling: an integer
 * position, four uint LastChanged fields, eight child handles with suffixes 000 to 111, then
 * byte-sized hasMesh, renderThisNode and height fields.
 */
using System.Runtime.InteropServices;

namespace Cubiquity
{
	namespace Impl
	{
		[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Unicode)]
		public struct CuOctreeNode
		{
			public int posX;
			public int posY;
			public int posZ;

			public uint structureLastChanged;
			public uint propertiesLastChanged;
			public uint meshLastChanged;
			public uint nodeOrChildrenLastChanged;

			public uint childHandle000;
			public uint childHandle001;
			public uint childHandle010;
			public uint childHandle011;
			public uint childHandle100;
			public uint childHandle101;
			public uint childHandle110;
			public uint childHandle111;

			public byte hasMesh;
			public byte renderThisNode;
			public byte height;
		}
	}
}
