/*
 * Keeps the images the themed controls share for the life of the application, and cuts an image
 * strip into the tiles of an ImageList.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace App.Theming
{
	public class ImageCache
	{
		private static readonly List<Image> registered = new List<Image>();

		/// <summary>Keeps the image alive in the shared list and returns it; null stays null.</summary>
		public static Image Register(Image image)
		{
			if (image != null && !registered.Contains(image))
				registered.Add(image);
			return image;
		}

		/// <summary>Cuts the first nStripWidth pixels of the strip into tiles of the given size.</summary>
		public static ImageList CreateImageList(Image strip, Size tile, int nStripWidth)
		{
			ImageList images = new ImageList();
			images.ColorDepth = ColorDepth.Depth32Bit;
			images.ImageSize = tile;
			if (strip == null)
				return images;
			int nWidth = System.Math.Min(nStripWidth, strip.Width);
			for (int x = 0; x + tile.Width <= nWidth; x += tile.Width)
			{
				Bitmap bmp = new Bitmap(tile.Width, tile.Height);
				using (Graphics g = Graphics.FromImage(bmp))
					g.DrawImage(strip, new Rectangle(Point.Empty, tile), new Rectangle(x, 0, tile.Width, tile.Height), GraphicsUnit.Pixel);
				images.Images.Add(bmp);
			}
			return images;
		}
	}
}
