/*
 * Sequential struct of two ints and a char array, marshalled inline as exactly 255 Unicode
 * characters.
 */
using System.Runtime.InteropServices;

namespace Cubiquity
{
namespace Impl
{
	[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Unicode)]
	public struct ToBePassed
	{
		public int Num1;
		public int Num2;

		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 255)]
		public char[] Data;
	}
}
}
