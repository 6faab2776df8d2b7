/*
 * Describes a rectangle within an image frame and returns that crop on demand. The rectangle lives
 * in four mutable fields, so each setter changes what the next Resolve returns.
 */
using ZenviNex;

internal sealed class CropRegion : ContextBase
{
    private int _originX;
    private int _originY;
    private int _width;
    private int _height;

    /// <summary>
    /// Values are stored as given, with no check that the size is positive or that the rectangle
    /// fits inside the frame.
    /// </summary>
    public CropRegion(IImageFrame frame, string name, string description, int originX, int originY, int width, int height)
        : base(frame, name, description)
    {
        this._originX = originX;
        this._originY = originY;
        this._width = width;
        this._height = height;
    }

    public int GetWidth()
    {
        return _width;
    }

    public void SetWidth(int value)
    {
        _width = value;
    }

    public int GetHeight()
    {
        return _height;
    }

    public void SetHeight(int value)
    {
        _height = value;
    }

    public int GetOriginX()
    {
        return _originX;
    }

    public void SetOriginX(int value)
    {
        _originX = value;
    }

    public int GetOriginY()
    {
        return _originY;
    }

    public void SetOriginY(int value)
    {
        _originY = value;
    }

    protected override IImageFrame Resolve(ICustomContext context)
    {
        // The context is not used; the result depends only on the frame's factory and the current
        // field values.
        IImageFactory factory = GetFrame().GetFactory();
        return factory.GetCropped(_originX, _originY, _width, _height);
    }
}
