/*
 * Rectangle shape layer that adds no state of its own; both constructors pass their arguments to
 * ShapeLayerDto, the second also passing a rotation angle.
 */
namespace ZenviNex.Drawing
{
    using System;
    using System.Drawing;

    [Serializable]
    internal sealed class RectangleLayerDto : ShapeLayerDto
    {
        public RectangleLayerDto(string text, PenDto pen, Rectangle rectangle)
            : base(text, pen, rectangle)
        {
        }

        public RectangleLayerDto(
            string text,
            PenDto pen,
            Rectangle rectangle,
            double angle)
            : base(text, pen, rectangle, angle)
        {
        }
    }
}
