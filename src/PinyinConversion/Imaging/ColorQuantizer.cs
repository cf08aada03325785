/*
 * Locks a bitmap as 32-bit RGB and feeds every pixel into an octree of the chosen depth. It then
 * reduces the octree to 1 << depth leaves and returns their averaged colors as the palette.
 */
using System.Drawing;
using System.Drawing.Imaging;

namespace PinyinConversion.Imaging
{ 	
	///<summary> 
	/// Quantize using an Octree 
	///</summary> 
	public class ColorQuantizer 
	{ 
		private int colorDepth; 
		private OctreeQuantizer.Octree octree; 
		public ColorQuantizer(int colorDepth) 
		{ 
			this.colorDepth = colorDepth; 
			octree = new OctreeQuantizer.Octree(colorDepth); 
		} 
		
		public Pixel[] Quantize(Bitmap bmp) 
		{ 
			BitmapData bitmapData = bmp.LockBits(new Rectangle(0, 0, bmp.Width, bmp.Height), ImageLockMode.ReadOnly, 
				PixelFormat.Format32bppRgb); 
			this.ProcessPixels(bitmapData, 3); 
			bmp.UnlockBits(bitmapData); 
			octree.Reduce();

			return octree.GetPalette(); 	
		} 
		

		private void ProcessPixels(BitmapData data, int planeIndex) 
		{ 
			unsafe 
			{ 
				for (int row = 0; row < data.Height; ++row) 
				{ 
					// Rows start Stride bytes apart, so the pointer is recomputed per row rather
					// than carried on from the last column.
					Pixel* pixel = (Pixel*)((byte*)data.Scan0 + row * data.Stride); 
					for (int column = 0; column < data.Width; ++column) 
					{ 
						octree.InsertPixel(pixel); 
						pixel++; 
					} 
				} 
			} 
		} 
	} 
} 
