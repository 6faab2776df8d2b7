/*
 * Defines a layer that paints its bounds as a solid filled rectangle with its brush, and can copy
 * itself into a DTO or into a new layer.
 */
using System.Drawing;

using ZenviNex.Drawing;

#region class FilledRectangleLayer

internal sealed class FilledRectangleLayer : LayerBase
{
	public FilledRectangleLayer(string name, BrushDto brush, string caption, 
		Rectangle bounds, int opacity)
		: base(name, brush, caption, bounds, opacity)
	{
	}

	protected override void DrawContent(Graphics graphics, Brush brush, Rectangle bounds)
	{
		graphics.FillRectangle(brush, bounds.X, bounds.Y, bounds.Width, bounds.Height);
	}

	public override object ToDto()
	{
		string name = this.GetText();
		BrushDto brush = this.GetBrush().Clone() as BrushDto;

		// The integer opacity is scaled by 0.01, so 75 becomes 0.75.
		return new FilledRectangleLayerDto(name, brush, this.GetBounds(), this.Opacity * 0.01);
	}

	public override object Clone()
	{
		string name = this.GetText();
		BrushDto brush = this.GetBrush().Clone() as BrushDto;

		FilledRectangleLayer layer = new FilledRectangleLayer(name, brush, 
			this.GetTitle(), this.GetBounds(), this.Opacity);
		// Selection state is set afterwards because the constructor has no parameter for it.
		layer.SetSelected(this.IsSelected());

		return layer;
	}
}

#endregion
