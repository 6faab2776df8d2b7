// Stand-in for SharpVectors (SharpVectors.Dom.Svg, .Renderers.Forms, .Renderers.Gdi): the members
// SvgImage calls. SharpVectors is not served. The document is the XML document itself with the
// root element's size read from its width, height and viewBox; GdiGraphicsRenderer hands the
// drawing on to the served SVG renderer (the Svg package).
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.Xml;
using SharpVectors.Renderers.Forms;

namespace SharpVectors.Dom.Svg
{
    public interface ISvgLength
    {
        /// <summary>
        /// The length in user units (pixels at 90 dpi).
        /// </summary>
        double Value { get; }
    }

    public interface ISvgAnimatedLength
    {
        ISvgLength BaseVal { get; }
    }

    public interface ISvgRect
    {
        double Width { get; }

        double Height { get; }
    }

    public interface ISvgAnimatedRect
    {
        ISvgRect AnimVal { get; }
    }

    public interface ISvgSvgElement
    {
        ISvgAnimatedLength Width { get; }

        ISvgAnimatedLength Height { get; }

        ISvgAnimatedRect ViewBox { get; }
    }

    public interface ISvgRenderer
    {
    }

    /// <summary>
    /// The window an SVG document is shown in; its inner size is the size drawn.
    /// </summary>
    public class SvgWindow
    {
        public SvgWindow(long innerWidth, long innerHeight, ISvgRenderer renderer)
        {
            InnerWidth = innerWidth;
            InnerHeight = innerHeight;
            Renderer = renderer;
        }

        public long InnerWidth { get; set; }

        public long InnerHeight { get; set; }

        public ISvgRenderer Renderer { get; set; }
    }

    /// <summary>
    /// An SVG document: its XML, in a window.
    /// </summary>
    public class SvgDocument : XmlDocument
    {
        private const string SvgNamespace = "http://www.w3.org/2000/svg";

        private readonly SvgWindow window;
        private XmlNamespaceManager namespaceManager;

        public SvgDocument(SvgWindow window)
        {
            this.window = window;
            // DTDs named by the file are not fetched.
            XmlResolver = null;
        }

        public SvgWindow Window
        {
            get { return window; }
        }

        /// <summary>
        /// Prefixes "svg" and "xlink" for XPath queries.
        /// </summary>
        public XmlNamespaceManager NamespaceManager
        {
            get
            {
                if (namespaceManager == null)
                {
                    namespaceManager = new XmlNamespaceManager(NameTable);
                    namespaceManager.AddNamespace("svg", SvgNamespace);
                    namespaceManager.AddNamespace("xlink", "http://www.w3.org/1999/xlink");
                }
                return namespaceManager;
            }
        }

        public ISvgSvgElement RootElement
        {
            get { return DocumentElement == null ? null : new SvgSvgElement(DocumentElement); }
        }

        private sealed class SvgSvgElement : ISvgSvgElement, ISvgAnimatedRect, ISvgRect
        {
            private readonly XmlElement element;
            private readonly double[] viewBox = new double[4];

            public SvgSvgElement(XmlElement element)
            {
                this.element = element;
                string[] parts = element.GetAttribute("viewBox").Split(new[] { ' ', ',', '\t', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < parts.Length && i < 4; i++)
                {
                    double.TryParse(parts[i], NumberStyles.Float, CultureInfo.InvariantCulture, out viewBox[i]);
                }
            }

            public ISvgAnimatedLength Width
            {
                get { return new SvgLength(element.GetAttribute("width")); }
            }

            public ISvgAnimatedLength Height
            {
                get { return new SvgLength(element.GetAttribute("height")); }
            }

            public ISvgAnimatedRect ViewBox
            {
                get { return this; }
            }

            ISvgRect ISvgAnimatedRect.AnimVal
            {
                get { return this; }
            }

            double ISvgRect.Width
            {
                get { return viewBox[2]; }
            }

            double ISvgRect.Height
            {
                get { return viewBox[3]; }
            }
        }

        /// <summary>
        /// A length attribute: a number with an optional unit; a percentage, which needs a
        /// viewport to resolve, or a missing attribute gives 0.
        /// </summary>
        private sealed class SvgLength : ISvgAnimatedLength, ISvgLength
        {
            private readonly double value;

            public SvgLength(string text)
            {
                text = text.Trim();
                int end = text.Length;
                while (end > 0 && char.IsLetter(text[end - 1]))
                {
                    end--;
                }
                string unit = text.Substring(end).ToLowerInvariant();
                double number;
                if (!text.EndsWith("%") && double.TryParse(text.Substring(0, end), NumberStyles.Float, CultureInfo.InvariantCulture, out number))
                {
                    value = number * UnitFactor(unit);
                }
            }

            private static double UnitFactor(string unit)
            {
                switch (unit)
                {
                    case "pt":
                        return 1.25;
                    case "pc":
                        return 15;
                    case "mm":
                        return 3.543307;
                    case "cm":
                        return 35.43307;
                    case "in":
                        return 90;
                    default:
                        return 1;
                }
            }

            public ISvgLength BaseVal
            {
                get { return this; }
            }

            public double Value
            {
                get { return value; }
            }
        }
    }
}

namespace SharpVectors.Renderers.Forms
{
    public class SvgPictureBoxWindow : SharpVectors.Dom.Svg.SvgWindow
    {
        public SvgPictureBoxWindow(long innerWidth, long innerHeight, SharpVectors.Dom.Svg.ISvgRenderer renderer)
            : base(innerWidth, innerHeight, renderer)
        {
        }
    }
}

namespace SharpVectors.Renderers.Gdi
{
    /// <summary>
    /// Draws a document at its window's inner size over the background colour.
    /// </summary>
    public class GdiGraphicsRenderer : SharpVectors.Dom.Svg.ISvgRenderer, IDisposable
    {
        public Color BackColor { get; set; }

        public SharpVectors.Dom.Svg.SvgWindow Window { get; set; }

        public Bitmap RasterImage { get; private set; }

        public void Render(SharpVectors.Dom.Svg.SvgDocument document)
        {
            int width = (int)Window.InnerWidth;
            int height = (int)Window.InnerHeight;
            global::Svg.SvgDocument svg = global::Svg.SvgDocument.FromSvg<global::Svg.SvgDocument>(document.OuterXml);
            Bitmap raster = new Bitmap(width, height, PixelFormat.Format32bppArgb);
            using (Bitmap drawn = svg.Draw(width, height))
            using (Graphics graphics = Graphics.FromImage(raster))
            {
                graphics.Clear(BackColor);
                graphics.DrawImage(drawn, 0, 0, width, height);
            }
            if (RasterImage != null)
            {
                RasterImage.Dispose();
            }
            RasterImage = raster;
        }

        public void Dispose()
        {
            if (RasterImage != null)
            {
                RasterImage.Dispose();
                RasterImage = null;
            }
        }
    }
}
