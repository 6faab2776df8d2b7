using System.Drawing;

using ZenviNex.Drawing;

/// <summary>
/// Outlines its bounds with its pen.
/// </summary>
internal sealed class RectangleLayer : LayerBase
{
	private readonly PenDto pen;

	public RectangleLayer(string name, PenDto pen, string caption, Rectangle bounds, int opacity)
		: base(name, pen.Brush, caption, bounds, opacity)
	{
		this.pen = pen;
	}

	protected override void DrawContent(Graphics graphics, Brush brush, Rectangle bounds)
	{
		using (Pen pen = CreatePen(this.pen, brush))
		{
			graphics.DrawRectangle(pen, bounds);
		}
	}

	public override object ToDto()
	{
		return new RectangleLayerDto(this.GetText(), new PenDto(this.pen), this.GetBounds(), this.Opacity * 0.01);
	}

	public override object Clone()
	{
		RectangleLayer layer = new RectangleLayer(this.GetText(), new PenDto(this.pen),
			this.GetTitle(), this.GetBounds(), this.Opacity);
		layer.SetSelected(this.IsSelected());

		return layer;
	}
}
