/*
 * Holds a single color and produces GDI+ SolidBrush objects from it. Two kinds of brush can be
 * made: one opaque as set, and one with its alpha scaled by a percentage. Clone copies the color
 * into a new instance.
 */
namespace ZenviNex.Drawing
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Drawing2D;

    [Serializable]
    [GlobalizedType("ZenviNex.LayerResources")]
    sealed class SolidBrushDto : BrushDto
    {
        private Color m_Color;

        public SolidBrushDto()
        {
            m_Color = Color.Black;
        }

        public SolidBrushDto(Color color)
        {
            m_Color = color;
        }

        // BrushType

        public override PenType BrushType
        {
            get { return PenType.SolidColor; }
        }

        // Color

        [PropertyOrder(0)]
        [DefaultValue(typeof(Color), "Black")]
        [GlobalizedProperty(
            DisplayNameId = "Color.DisplayName",
            DescriptionId = "Color.Description",
            CategoryId = "Appearance.Category")]
        public Color Color
        {
            get { return m_Color; }

            set { m_Color = value; }
        }

        // Default

        private static BrushDto s_Default;

        /// <summary>
        /// Created on first read and then returned to every caller; PenDto clones it rather than
        /// storing it.
        /// </summary>
        public static BrushDto Default
        {
            get
            {
                if (s_Default == null)
                {
                    s_Default = new SolidBrushDto();
                }

                return s_Default;
            }
        }

        // BrushDto members

        public override Brush CreateBrush(Rectangle rectangle)
        {
            // The rectangle is ignored, since a solid fill looks the same at any position or size.
            return new SolidBrush(m_Color);
        }

        public override Brush CreateTransparentBrush(int alpha)
        {
            // alpha is a percentage of the color's own alpha: 40 with A=200 gives 80; results
            // outside 0 to 255 make Color.FromArgb throw.
            int colorAlpha = alpha * m_Color.A / 100;
            Color color = Color.FromArgb(colorAlpha, m_Color);

            return new SolidBrush(color);
        }

        public override object Clone()
        {
            return new SolidBrushDto(m_Color);
        }
    }
}
