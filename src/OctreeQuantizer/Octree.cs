/*
 * Holds the root of a color octree and routes pixel inserts, palette building and palette lookups
 * into it. InsertPixel must be called for every pixel first, so that leaves collect color sums.
 * GetPalette then averages each leaf into one entry and stamps the entry's index on the leaf.
 * GetPixelIndex reads that index back for a pixel.
 */
using System.Collections.Generic;

namespace OctreeQuantizer
{
    class Octree
    {
        private OctreeNodes.OctreeNode lastLeaf;
        private int maxColorBits;
        private OctreeNodes.OctreeNode previousNode;
        private int leafCount;
        private int levelCount;
        private int previousColor;

        internal OctreeNodes.OctreeNode[] Nodes;
        internal Octree(int colorBits)
        {
            maxColorBits = colorBits;
            // One slot per possible node, 8 to the power colorBits: colorBits 3 gives 1 << 9 = 512
            // slots. Only slot 0, the root, is filled.
            Nodes = new OctreeNodes.OctreeNode[1 << (colorBits * 3)];
            Nodes[0] = new OctreeNodes.OctreeNode(0, colorBits, this);
        }
        internal void AddLeaf(OctreeNodes.OctreeNode leaf)
        {
            lastLeaf = leaf;
            leafCount++;
        }
        /// <summary>
        /// Folds the deepest inner nodes into leaves, level by level, until at most
        /// 1 << maxColorBits leaves, the palette's size, remain.
        /// </summary>
        internal unsafe void Reduce()
        {
            PinyinConversion.Imaging.Pixel average;
            for (int level = maxColorBits - 1; level >= 0 && leafCount > (1 << maxColorBits); level--)
            {
                List<OctreeNodes.OctreeNode> nodes = new List<OctreeNodes.OctreeNode>();
                CollectInnerNodes(Nodes[0], level, nodes);
                for (int i = 0; i < nodes.Count && leafCount > (1 << maxColorBits); i++)
                {
                    // The children are leaves, so folding them replaces that many leaves by one.
                    int children = 0;
                    foreach (OctreeNodes.OctreeNode child in nodes[i].Children) if (child != null) children++;
                    nodes[i].Reduce(&average);
                    leafCount -= children - 1;
                }
            }
        }
        private static void CollectInnerNodes(OctreeNodes.OctreeNode node, int level, List<OctreeNodes.OctreeNode> nodes)
        {
            if (node.IsLeaf) return;
            if (node.Level == level) { nodes.Add(node); return; }
            foreach (OctreeNodes.OctreeNode child in node.Children) if (child != null) CollectInnerNodes(child, level, nodes);
        }
        internal PinyinConversion.Imaging.Pixel[] GetPalette()
        {
            List<PinyinConversion.Imaging.Pixel> palette = new List<PinyinConversion.Imaging.Pixel>();
            Nodes[0].AddPixels(palette);
            return palette.ToArray();
        }
        private void ResetLeafCount()
        {
            levelCount--;
            leafCount = 1 << ((maxColorBits - 1) * 3);
        }
        internal unsafe int GetPixelIndex(PinyinConversion.Imaging.Pixel* pixel)
        {
            return Nodes[0].FindPaletteIndex(pixel, 0);
        }
        internal unsafe void InsertPixel(PinyinConversion.Imaging.Pixel* pixel) { Nodes[0].InsertPixel(pixel, 0, this); }
    }
}
