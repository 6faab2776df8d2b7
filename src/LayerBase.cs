using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

using ZenviNex.Drawing;

/// <summary>
/// A layer painted with a brush: the brush is made for the layer's bounds, or with the layer's
/// opacity when it is not fully opaque, and handed to <see cref="DrawContent"/>.
/// </summary>
internal abstract class LayerBase : Layer
{
	private BrushDto brush;

	protected LayerBase(string name, BrushDto brush, string caption, Rectangle bounds, int opacity)
		: base(name, caption, bounds, opacity)
	{
		this.brush = brush;
	}

	public BrushDto GetBrush()
	{
		return this.brush;
	}

	/// <summary>
	/// A pen of the DTO's width, alignment and dashes that strokes with the layer's brush.
	/// </summary>
	protected static Pen CreatePen(PenDto pen, Brush brush)
	{
		Pen result = new Pen(brush, pen.Width);
		result.Alignment = pen.Alignment;
		result.DashStyle = pen.DashStyle;
		result.DashCap = pen.DashCap;

		return result;
	}

	protected abstract void DrawContent(Graphics graphics, Brush brush, Rectangle bounds);

	/// <summary>
	/// The layer draws only inside its bounds (a pen's stroke is cut there); a layer with no brush
	/// draws nothing.
	/// </summary>
	public override void DrawLayer(Graphics g, ImageAttributes attributes)
	{
		if (this.brush == null)
		{
			return;
		}
		Rectangle bounds = this.Bounds;
		GraphicsState state = g.Save();
		g.SetClip(bounds, CombineMode.Intersect);
		using (Brush brush = this.Opacity < 100 ? this.brush.CreateTransparentBrush(this.Opacity) : this.brush.CreateBrush(bounds))
		{
			this.DrawContent(g, brush, bounds);
		}
		g.Restore(state);
	}
}
