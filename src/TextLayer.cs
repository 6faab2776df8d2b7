using System.Drawing;

using ZenviNex.Drawing;

/// <summary>
/// Writes its text in its bounds, in its font and format, with its brush.
/// </summary>
internal sealed class TextLayer : LayerBase
{
	private readonly Font font;
	private readonly StringFormatDto format;

	public TextLayer(string text, Font font, StringFormatDto format, BrushDto brush, string caption,
		Rectangle bounds, int opacity)
		: base(text, brush, caption, bounds, opacity)
	{
		this.font = font;
		this.format = format;
	}

	protected override void DrawContent(Graphics graphics, Brush brush, Rectangle bounds)
	{
		using (StringFormat format = new StringFormat(this.format.FormatFlags))
		{
			format.Alignment = this.format.Alignment;
			format.LineAlignment = this.format.LineAlignment;
			format.HotkeyPrefix = this.format.HotkeyPrefix;
			format.Trimming = this.format.Trimming;
			graphics.DrawString(this.GetText(), this.font, brush, bounds, format);
		}
	}

	public override object ToDto()
	{
		BrushDto brush = this.GetBrush().Clone() as BrushDto;

		return new TextLayerDto(this.GetText(), brush, (Font)this.font.Clone(), new StringFormatDto(this.format),
			this.GetBounds(), this.Opacity * 0.01);
	}

	public override object Clone()
	{
		BrushDto brush = this.GetBrush().Clone() as BrushDto;

		TextLayer layer = new TextLayer(this.GetText(), (Font)this.font.Clone(), new StringFormatDto(this.format),
			brush, this.GetTitle(), this.GetBounds(), this.Opacity);
		layer.SetSelected(this.IsSelected());

		return layer;
	}
}
