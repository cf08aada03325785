using System.Runtime.InteropServices;

namespace PinyinConversion.Imaging
{
	/// <summary>
	/// One 32-bit pixel in memory order B, G, R, A, as a 32bpp bitmap holds it.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct Pixel
	{
		public byte B;
		public byte G;
		public byte R;
		public byte A;
		public Pixel(byte r, byte g, byte b)
		{
			this.B = b;
			this.G = g;
			this.R = r;
			this.A = 255;
		}
	}
}
