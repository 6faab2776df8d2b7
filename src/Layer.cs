using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

using ZenviNex.Drawing;

/// <summary>
/// A layer of the layer editor, drawn over the picture: its text, the title of its kind, its bounds,
/// its opacity as a percentage and whether it is shown; it is copied and kept as its DTO.
/// </summary>
internal abstract class Layer : IImageItem
{
    private string text;
    private string defaultName;
    private Rectangle bounds;
    private int opacity = 100;
    private bool selected = true;
    private int rotation;
    private object tag;
    private SmoothingMode graphicsMode;

    protected Layer(string text, string defaultName)
    {
        this.text = text;
        this.defaultName = defaultName;
    }

    protected Layer(string text, string defaultName, Rectangle bounds, int opacity)
        : this(text, defaultName)
    {
        this.bounds = bounds;
        this.opacity = opacity;
    }

    /// <summary>
    /// The name the layer list shows: the layer's text, or the title of its kind when it has none.
    /// </summary>
    public virtual string Text
    {
        get { return this.text ?? this.defaultName; }
    }

    public string DefaultName
    {
        get { return this.defaultName; }
    }

    public Rectangle Bounds
    {
        get { return this.bounds; }
    }

    public int Opacity
    {
        get { return this.opacity; }
    }

    public SmoothingMode GraphicsMode
    {
        get { return this.graphicsMode; }
    }

    public string GetText()
    {
        return this.text;
    }

    public void SetText(string text)
    {
        this.text = text;
    }

    public void SetOpacity(int opacity)
    {
        this.opacity = opacity;
    }

    public void SetGraphicsMode(SmoothingMode mode)
    {
        this.graphicsMode = mode;
    }

    public Rectangle GetBounds()
    {
        return this.bounds;
    }

    public void SetBounds(Rectangle bounds)
    {
        this.bounds = bounds;
    }

    public virtual Icon GetIcon()
    {
        return null;
    }

    public abstract void DrawLayer(Graphics g, ImageAttributes attributes);

    public virtual void UpdateSize()
    {
    }

    public abstract object Clone();

    public abstract object ToDto();

    /// <summary>
    /// Takes the text, location and opacity (a fraction, kept as a percentage) of a layer DTO.
    /// </summary>
    public virtual void LoadFromDto(object dto)
    {
        LayerDto layerDto = dto as LayerDto;
        if (layerDto != null)
        {
            this.SetText(layerDto.Text);
            this.SetBounds(ParseRectangle(layerDto.Location));
            this.SetOpacity(Convert.ToInt32(layerDto.Opacity * 100));
        }
    }

    /// <summary>
    /// A DTO's location may have a negative width or height; the layer's bounds have none, so the
    /// rectangle is turned to cover the same area.
    /// </summary>
    public static Rectangle ParseRectangle(Rectangle location)
    {
        return Rectangle.FromLTRB(
            Math.Min(location.Left, location.Right), Math.Min(location.Top, location.Bottom),
            Math.Max(location.Left, location.Right), Math.Max(location.Top, location.Bottom));
    }

    protected virtual void ReleaseResources()
    {
    }

    public void Dispose()
    {
        this.ReleaseResources();
    }

    public string GetTitle()
    {
        return this.defaultName;
    }

    public void SetTitle(string title)
    {
        this.defaultName = title;
    }

    public string GetPath()
    {
        return this.Text;
    }

    public string GetComment()
    {
        return this.text;
    }

    public int GetRotation()
    {
        return this.rotation;
    }

    public void SetRotation(int rotation)
    {
        this.rotation = rotation;
    }

    /// <summary>
    /// A selected layer is shown (checked in the layer list) and drawn onto the picture.
    /// </summary>
    public bool IsSelected()
    {
        return this.selected;
    }

    public void SetSelected(bool selected)
    {
        this.selected = selected;
    }

    public bool IsVisible()
    {
        return this.selected;
    }

    public object GetTag()
    {
        return this.tag;
    }

    public void SetTag(object tag)
    {
        this.tag = tag;
    }

    public void Render(Graphics graphics, ImageAttributes attributes)
    {
        graphics.SmoothingMode = this.graphicsMode;
        this.DrawLayer(graphics, attributes);
    }

    public void Refresh()
    {
        this.UpdateSize();
    }
}
