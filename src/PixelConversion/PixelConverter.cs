/*
 * Turns 768 bytes of blue-green-red triples into a 256-entry opaque palette, reordering each
 * triple to red, green, blue. A shorter array throws.
 */

namespace PixelConversion
{
	internal class PixelConverter
	{
		internal static PinyinConversion.Imaging.Pixel[] FromBytes(byte[] input)
		{
			int sourceIndex = 0;
			PinyinConversion.Imaging.Pixel[] result = new PinyinConversion.Imaging.Pixel[256];

			for (int i = 0; i < result.Length; i++)
			{
				result[i].R = input[sourceIndex + 2];
				result[i].G = input[sourceIndex + 1];
				result[i].B = input[sourceIndex];
				result[i].A = 255;
				sourceIndex += 3;
			}

			return result;
		}
	}
} 
