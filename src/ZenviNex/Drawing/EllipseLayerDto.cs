/*
 * Outlined ellipse layer record with no state of its own; text, pen, location and optional opacity
 * pass to ShapeLayerDto.
 */
namespace ZenviNex.Drawing
{
	using System;
	using System.Drawing;

	[Serializable()]
	internal sealed class EllipseLayerDto
		: ShapeLayerDto
	{
		public EllipseLayerDto (string text, PenDto pen, Rectangle location)
			: base (text, pen, location)
		{
			
		}
		public EllipseLayerDto (string text, PenDto pen, Rectangle location, double opacity)
			: base (text, pen, location, opacity)
		{
			
		}
    }
}
