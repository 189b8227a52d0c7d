/*
 * Eight bytes in one value, as the eight material weights of a terrain voxel.
 */
using System;
using System.Runtime.InteropServices;

namespace Cubiquity
{
	[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Unicode)]
	[Serializable]
	public struct ByteArray
	{
		// Byte i sits in bits 8i to 8i+7.
		internal ulong data;

		public byte this[int index]
		{
			get { return (byte)(data >> (index * 8)); }
			set { data = (data & ~(0xFFUL << (index * 8))) | ((ulong)value << (index * 8)); }
		}
	}
}
