/*
 * Wraps an image frame so it can be shown as a viewer layer. Every constructor except the one
 * taking explicit bounds and opacity sizes the layer to the frame. Drawing, icon, size and info
 * queries all go through the frame, and they return null or zero once the frame has been released.
 * Opacity is kept as a percent. It is converted to a 0–1 scale both for the alpha in the color
 * matrix and for the DTO round trip.
 */
using ZenviNex;
using ZenviNex.Drawing;
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

/// <summary>
/// Represents an image layer in the viewer.
/// </summary>
sealed class ImageLayer2: Layer
{
    #region Variables

    private IImageFrame vectorItem; 
    private string      fileName;

    #endregion

    /// <summary>
    /// Loads the file into an Image right away, so a missing or unreadable file fails here rather
    /// than when the layer is drawn.
    /// </summary>
    public ImageLayer2(string fileName, string defaultName): this(fileName, new ImageWrapper(Image.FromFile(fileName)), defaultName)
    {
    }

    public ImageLayer2(Image image, string defaultName)
        : this(new ImageWrapper(image), defaultName)
    {
    }

    /// <summary>
    /// Stores no file name, so Text falls back to the base text; the bounds take the frame's size.
    /// </summary>
    public ImageLayer2(IImageFrame vectorItem, string defaultName)
        : base(null, defaultName)
    {
        this.vectorItem = vectorItem;
        this.UpdateSize();
    }

    public ImageLayer2(string fileName, IImageFrame vectorItem, string defaultName)
        : base(Path.GetFileName(fileName), defaultName)
    {
        this.fileName   = fileName;
        this.vectorItem = vectorItem;
        this.UpdateSize();
    }

    /// <summary>
    /// Skips UpdateSize so the given bounds are kept as they are; Clone depends on this to copy the
    /// source layer's bounds.
    /// </summary>
    public ImageLayer2(string fileName, IImageFrame VectorItem, string defaultName,
        Rectangle bounds, int opacity)
        : base(Path.GetFileName(fileName), defaultName, bounds, opacity)
    {
        this.fileName   = fileName;
        this.vectorItem = VectorItem;
    }

    public string GetFilePath()
    { 
        return this.fileName;
    }

    public void SetFilePath(string value)
    {
        this.fileName = value;
    }

    public override string Text
    {
        get
        {
            // Returns the full stored path, not the file-name part that was passed to the base
            // constructor.
            if (this.fileName != null)
            {
                return this.fileName;
            }

            return base.Text;
        }
    }

    public Image GetImage()
    {
        if (this.vectorItem == null)
        {
            return null;
        }
        // The frame's thumbnail is what DrawLayer and ToDto use as the layer's image.
        return vectorItem.GetThumbnail();
    }

    public long GetImageFileSize()
    {
        if (this.vectorItem == null)
        {
            return 0;
        }
        return vectorItem.GetFileSize();
    }

    public string GetImageInfo()
    {
        if (this.vectorItem == null)
        {
            return null;
        }

        return this.vectorItem.ToString();
    }

    public override Icon GetIcon()
    {
        if (this.vectorItem == null)
        {
            return null;
        }

        return this.vectorItem.GetIconImage();
    }

    protected override void ReleaseResources()
    {
        if (this.vectorItem != null)
        {
            // Setting the field to null after disposing makes the getters above return null or
            // zero instead of calling into a disposed frame.
            this.vectorItem.Dispose();
            this.vectorItem = null;
        }

        base.ReleaseResources();
    }

    public override void DrawLayer(System.Drawing.Graphics g, ImageAttributes attributes)
    {
        System.Drawing.Image image = this.GetImage();

        if (image == null)
        {
            return;
        }

        GraphicsUnit units = GraphicsUnit.Pixel;
        // The source rectangle is the whole image in pixels, and it is scaled into the layer's
        // Bounds.
        RectangleF bounds = image.GetBounds(ref units);

        if (attributes == null)
        {
            using (ImageAttributes newAttributes = new ImageAttributes())
            {
                ColorMatrix matrix = new ColorMatrix();
                // Matrix33 scales alpha, and Opacity is a percent, so 40 gives 0.4 and 100 leaves
                // alpha unchanged.
                matrix.Matrix33    = (this.Opacity * 0.01F);

                newAttributes.ClearColorKey();
                newAttributes.SetColorMatrix(matrix);

                g.DrawImage(image, this.Bounds, bounds.X, bounds.Y, bounds.Width, bounds.Height,
                    units, newAttributes);
            }
        }
        else
        {
            // Attributes from the caller are used as given, so the layer's own opacity is not
            // applied on this path.
            g.DrawImage(image, this.Bounds, bounds.X, bounds.Y, bounds.Width, bounds.Height, 
                units, attributes);
        }
    }

    public override void UpdateSize()
    {
        if (this.vectorItem != null)
        {
            System.Drawing.Size size = vectorItem.GetSize();
            Rectangle bounds = this.Bounds;

            // Only width and height change; the layer keeps its position.
            bounds.Width  = size.Width;
            bounds.Height = size.Height;

            this.SetBounds(bounds);
        }
    }

    public override object Clone()
    {
        // Copies bounds and opacity through the constructor that keeps them, and gives the copy a
        // cloned frame.
        ImageLayer2 newLayer = new ImageLayer2(this.fileName, vectorItem.Clone() as IImageFrame, 
            this.DefaultName, this.Bounds, this.Opacity);

        // Text and graphics mode are not constructor arguments, so they are set after
        // construction.
        newLayer.SetText(this.GetText());
        newLayer.SetGraphicsMode(this.GraphicsMode);

        return newLayer;
    }
    
    public override object ToDto()
    {
        string     dataText     = this.GetText();
        Image      dataImage    = this.GetImage();

        // Opacity is stored as a fraction, so 75 becomes 0.75.
        return new ImageLayerDto(dataText, dataImage, this.Bounds, this.Opacity * 0.01);
    }

    public override void LoadFromDto(object dto)
    {
        ImageLayerDto imageLayerDto = dto as ImageLayerDto;

        // Objects of any other type are ignored and leave the layer unchanged.
        if (imageLayerDto != null)
        {
            this.SetText(imageLayerDto.Text);
            this.SetBounds(Layer.ParseRectangle(imageLayerDto.Location));
            // Scales the fraction back to a percent, so 0.75 becomes 75, and Convert.ToInt32
            // rounds rather than truncates. The image itself is not restored from the DTO.
            this.SetOpacity(Convert.ToInt32(imageLayerDto.Opacity * 100));
        }
    }
}
