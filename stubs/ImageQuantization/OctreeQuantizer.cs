// Stand-in for the ImageQuantization library that ImageUtilities.QuantizeImage
// (src/ImageUtilities.cs) uses and that is not in this source or on a package
// registry. Only what that caller uses: an octree quantizer that reduces an image to at most
// maxColors colours plus one transparent entry and returns an 8-bit indexed bitmap.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace ImageQuantization
{
    /// <summary>
    /// Reads every pixel once to build the palette, then once more to map it to an index.
    /// </summary>
    public abstract class Quantizer
    {
        public Bitmap Quantize(Image source)
        {
            int width = source.Width;
            int height = source.Height;
            int[] pixels = new int[width * height];
            using (Bitmap copy = new Bitmap(width, height, PixelFormat.Format32bppArgb))
            {
                using (Graphics graphics = Graphics.FromImage(copy))
                {
                    graphics.DrawImage(source, new Rectangle(0, 0, width, height));
                }
                BitmapData data = copy.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
                for (int y = 0; y < height; y++)
                {
                    Marshal.Copy(new IntPtr(data.Scan0.ToInt64() + (long)y * data.Stride), pixels, y * width, width);
                }
                copy.UnlockBits(data);
            }
            foreach (int pixel in pixels)
            {
                AddColor(Color.FromArgb(pixel));
            }
            Color[] colors = GetPalette();

            Bitmap output = new Bitmap(width, height, PixelFormat.Format8bppIndexed);
            ColorPalette palette = output.Palette;
            for (int i = 0; i < palette.Entries.Length; i++)
            {
                palette.Entries[i] = i < colors.Length ? colors[i] : Color.FromArgb(255, 0, 0, 0);
            }
            output.Palette = palette;

            BitmapData target = output.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.WriteOnly, PixelFormat.Format8bppIndexed);
            byte[] row = new byte[target.Stride];
            for (int y = 0; y < height; y++)
            {
                for (int x = 0; x < width; x++)
                {
                    row[x] = GetIndex(Color.FromArgb(pixels[y * width + x]));
                }
                Marshal.Copy(row, 0, new IntPtr(target.Scan0.ToInt64() + (long)y * target.Stride), target.Stride);
            }
            output.UnlockBits(target);
            return output;
        }

        protected abstract void AddColor(Color color);

        protected abstract Color[] GetPalette();

        protected abstract byte GetIndex(Color color);
    }

    /// <summary>
    /// Sorts the colours into a tree that splits on one bit of red, green and blue a level, down
    /// to maxColorBits levels, then merges the deepest branches until at most maxColors leaves are
    /// left; each leaf is the mean of its colours. Pixels that are mostly transparent take the
    /// entry after the colours.
    /// </summary>
    public class OctreeQuantizer : Quantizer
    {
        private sealed class Node
        {
            public Node[] Children = new Node[8];
            public bool IsLeaf;
            public long Count;
            public long Red;
            public long Green;
            public long Blue;
            public int Index;
        }

        private readonly int maxColors;
        private readonly int maxColorBits;
        private readonly Node root = new Node();
        private readonly List<Node>[] branches;
        private int leafCount;

        public OctreeQuantizer(int maxColors, int maxColorBits)
        {
            if (maxColors < 1 || maxColors > 255)
                throw new ArgumentOutOfRangeException("maxColors");
            if (maxColorBits < 1 || maxColorBits > 8)
                throw new ArgumentOutOfRangeException("maxColorBits");
            this.maxColors = maxColors;
            this.maxColorBits = maxColorBits;
            branches = new List<Node>[maxColorBits];
            for (int i = 0; i < maxColorBits; i++)
            {
                branches[i] = new List<Node>();
            }
        }

        protected override void AddColor(Color color)
        {
            if (color.A < 128)
            {
                return;
            }
            Node node = root;
            for (int level = 0; !node.IsLeaf; level++)
            {
                int i = ChildIndex(color, level);
                if (node.Children[i] == null)
                {
                    Node child = new Node();
                    if (level + 1 == maxColorBits)
                    {
                        child.IsLeaf = true;
                        leafCount++;
                    }
                    else
                    {
                        branches[level + 1].Add(child);
                    }
                    node.Children[i] = child;
                }
                node = node.Children[i];
            }
            node.Count++;
            node.Red += color.R;
            node.Green += color.G;
            node.Blue += color.B;
        }

        protected override Color[] GetPalette()
        {
            // The deepest branches are merged first, so the finest splits go before coarse ones.
            for (int level = maxColorBits - 1; level > 0 && leafCount > maxColors; level--)
            {
                List<Node> list = branches[level];
                while (list.Count > 0 && leafCount > maxColors)
                {
                    Node node = list[list.Count - 1];
                    list.RemoveAt(list.Count - 1);
                    Merge(node);
                }
            }
            // The root is merged last, when even one colour per top-level branch is too many.
            if (leafCount > maxColors)
            {
                Merge(root);
            }
            List<Color> colors = new List<Color>();
            Collect(root, colors);
            colors.Add(Color.FromArgb(0, 0, 0, 0));
            return colors.ToArray();
        }

        protected override byte GetIndex(Color color)
        {
            if (color.A < 128)
            {
                return (byte)maxColors;
            }
            Node node = root;
            for (int level = 0; !node.IsLeaf; level++)
            {
                node = node.Children[ChildIndex(color, level)];
            }
            return (byte)node.Index;
        }

        private void Merge(Node node)
        {
            for (int i = 0; i < 8; i++)
            {
                Node child = node.Children[i];
                if (child == null)
                {
                    continue;
                }
                if (!child.IsLeaf)
                {
                    Merge(child);
                }
                node.Count += child.Count;
                node.Red += child.Red;
                node.Green += child.Green;
                node.Blue += child.Blue;
                leafCount--;
            }
            node.IsLeaf = true;
            leafCount++;
        }

        private static void Collect(Node node, List<Color> colors)
        {
            if (node.IsLeaf)
            {
                node.Index = colors.Count;
                long count = Math.Max(1L, node.Count);
                colors.Add(Color.FromArgb(255, (int)(node.Red / count), (int)(node.Green / count), (int)(node.Blue / count)));
                return;
            }
            foreach (Node child in node.Children)
            {
                if (child != null)
                {
                    Collect(child, colors);
                }
            }
        }

        private static int ChildIndex(Color color, int level)
        {
            int shift = 7 - level;
            return ((color.R >> shift) & 1) << 2 | ((color.G >> shift) & 1) << 1 | ((color.B >> shift) & 1);
        }
    }
}
