using System.Drawing;

using ZenviNex.Drawing;

/// <summary>
/// Fills the ellipse in its bounds.
/// </summary>
internal sealed class FilledEllipseLayer : LayerBase
{
	public FilledEllipseLayer(string name, BrushDto brush, string caption, Rectangle bounds, int opacity)
		: base(name, brush, caption, bounds, opacity)
	{
	}

	protected override void DrawContent(Graphics graphics, Brush brush, Rectangle bounds)
	{
		graphics.FillEllipse(brush, bounds);
	}

	public override object ToDto()
	{
		BrushDto brush = this.GetBrush().Clone() as BrushDto;

		return new FilledEllipseLayerDto(this.GetText(), brush, this.GetBounds(), this.Opacity * 0.01);
	}

	public override object Clone()
	{
		BrushDto brush = this.GetBrush().Clone() as BrushDto;

		FilledEllipseLayer layer = new FilledEllipseLayer(this.GetText(), brush,
			this.GetTitle(), this.GetBounds(), this.Opacity);
		layer.SetSelected(this.IsSelected());

		return layer;
	}
}
