using System;
using System.Runtime.InteropServices;

namespace Cubiquity
{
	[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Unicode)]
	[Serializable]
	public struct QuantizedColor
	{
		public byte red;
		public byte green;
		public byte blue;
		public byte alpha;

		public QuantizedColor(byte red, byte green, byte blue, byte alpha)
		{
			this.red = red;
			this.green = green;
			this.blue = blue;
			this.alpha = alpha;
		}
	}
}
