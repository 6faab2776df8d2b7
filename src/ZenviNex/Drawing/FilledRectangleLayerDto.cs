/*
 * Filled rectangle layer record with no state of its own; brush, text, location and optional
 * opacity are kept by FilledShapeLayerDto.
 */
namespace ZenviNex.Drawing
{
	using System;
	using System.Drawing;

	[Serializable()]
	internal sealed class FilledRectangleLayerDto
		: FilledShapeLayerDto
	{
		public FilledRectangleLayerDto (string text, BrushDto brush, Rectangle location)
			: base (text, brush, location)
		{
			
		}
		public FilledRectangleLayerDto (string text, BrushDto brush, Rectangle location, double opacity)
			: base (text, brush, location, opacity)
		{
			
		}
    }
}
