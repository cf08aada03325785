/*
 * Implements the octree nodes. An inner node picks one of eight children from one bit of red,
 * green and blue per level, and a leaf sums the colors of the pixels that reach it. InsertPixel
 * builds paths lazily, and AddPixels walks leaves in child order to emit averaged entries.
 * FindPaletteIndex follows the same path to read an entry's index back. Reduce folds a subtree
 * into one leaf and writes an average color into the given pixel.
 */
using System;
using System.Collections.Generic;

namespace OctreeNodes
{
    class OctreeNode
    {
        static int[] Mask = new int[] { 0x80, 0x40, 0x20, 0x10, 0x8, 0x4, 0x2, 0x1 };

        internal int RedSum, GreenSum;
        internal bool IsLeaf;
        internal OctreeNode[] Children;
        internal int BlueSum, PixelCount, PaletteIndex, Level;
        internal OctreeNode Parent;
        private int colorBits;

        internal OctreeNode(int level, int colorBits, OctreeQuantizer.Octree octree)
        {
            // The Mask table only covers levels 0 to 7.
            if (level > 7) throw new ArgumentException("Color depth must be less than 8", "level");

            // Nodes at depth colorBits or deeper are leaves and register with the octree.
            // Shallower nodes get eight empty child slots.
            IsLeaf = level >= colorBits;
            this.colorBits = colorBits;
            if (!IsLeaf)
                Children = new OctreeNode[8];
            else
                octree.AddLeaf(this);
            Level = level;
        }
        internal void AddPixels(List<PinyinConversion.Imaging.Pixel> palette)
        {
            if (!IsLeaf) for (int i = 0; i < 8; i++) { if (Children[i] != null) Children[i].AddPixels(palette); }
            else
            {
                // An empty leaf averages to black instead of dividing by zero.
                int red = PixelCount > 0 ? RedSum / PixelCount : 0,
                green = PixelCount > 0 ? GreenSum / PixelCount : 0,
                blue = PixelCount > 0 ? BlueSum / PixelCount : 0;

                // The index is the entry's list position, so indices follow depth-first child
                // order.
                PaletteIndex = palette.Count;
                palette.Add(new PinyinConversion.Imaging.Pixel((byte)red, (byte)green, (byte)blue));
            }
        }
        internal int GetPaletteIndex()
        {
            return PaletteIndex;
        }
        internal unsafe void InsertPixel(PinyinConversion.Imaging.Pixel* pixel, int level, OctreeQuantizer.Octree octree)
        {
            if (!IsLeaf)
            {
                // Red's bit gives 4, green's 2 and blue's 1. At level 0 the mask is 0x80, so
                // R=200, G=100, B=150 gives 4|0|1 = 5.
                int index = (((pixel->R & Mask[level]) > 0) ? 4 : 0) | (((pixel->G & Mask[level]) > 0) ? 2 : 0) | (((pixel->B & Mask[level]) > 0) ? 1 : 0);
                if (Children[index] == null) { Children[index] = new OctreeNode(level + 1, colorBits, octree); Children[index].Parent = this; }
                Children[index].InsertPixel(pixel, level + 1, octree);
            }
            else { PixelCount++; RedSum += pixel->R; GreenSum += pixel->G; BlueSum += pixel->B; }
        }
        internal unsafe int FindPaletteIndex(PinyinConversion.Imaging.Pixel* pixel, int level)
        {
            if (!IsLeaf)
            {
                int index = (((pixel->R & Mask[level]) > 0) ? 4 : 0) | (((pixel->G & Mask[level]) > 0) ? 2 : 0) | (((pixel->B & Mask[level]) > 0) ? 1 : 0);
                // If the exact child is missing, the search goes on in the first existing child.
                if (Children[index] != null) return Children[index].FindPaletteIndex(pixel, level + 1);
                else for (int i = 0; i < 8; i++) if (Children[i] != null) return Children[i].FindPaletteIndex(pixel, level + 1);
            }
            return PaletteIndex;
        }
        internal unsafe void Reduce(PinyinConversion.Imaging.Pixel* pixel)
        {
            if (!IsLeaf)
            {
                // Each child is collapsed first, then its count and sums are added here and the
                // child is detached. The node ends up a leaf holding the whole subtree's totals,
                // and their average is written into the pixel.
                for (int i = 0; i < 8; i++)
                {
                    if (Children[i] != null)
                    {
                        Children[i].Reduce(pixel);
                        PixelCount += Children[i].PixelCount;
                        RedSum += Children[i].RedSum;
                        GreenSum += Children[i].GreenSum;
                        BlueSum += Children[i].BlueSum;
                        Children[i] = null;
                    }
                }
                IsLeaf = true;
                Reduce(pixel);
            }
            else
            {
                int red = PixelCount > 0 ? RedSum / PixelCount : 0,
                green = PixelCount > 0 ? GreenSum / PixelCount : 0,
                blue = PixelCount > 0 ? BlueSum / PixelCount : 0;
                // Overwrites the pixel in place with this leaf's average.
                pixel->R = (byte)red; pixel->G = (byte)green; pixel->B = (byte)blue;
            }
        }
    }
}
