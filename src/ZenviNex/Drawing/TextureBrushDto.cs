/*
 * Describes a texture-fill brush as plain data, an image plus a wrap mode, and turns it into GDI+
 * TextureBrush objects when asked. Constructors given no image fall back to one default bitmap,
 * loaded lazily from the assembly's embedded resources and shared by every such instance. Default
 * hands out a single shared instance built on that bitmap. CreateBrush uses the image as it is,
 * while CreateTransparentBrush scales its alpha through a color matrix. Clone copies the image, so
 * the copy does not hold the same Image object.
 */
using System;
using System.ComponentModel;
using T = global::LayerImageConverter;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;

namespace ZenviNex.Drawing
{
    [
    Serializable,    
    GlobalizedTypeAttribute("ZenviNex.LayerResources")
    ]
    internal sealed class TextureBrushDto 
        : BrushDto
    {
        private Image m_Image;
        private WrapMode m_WrapMode;

        /// <summary>
        /// Created on the first read of Default and returned on every later read.
        /// </summary>
        private static BrushDto s_Default = null;
        /// <summary>
        /// Loaded on first use and shared by every instance built without an explicit image.
        /// </summary>
        private static Image s_DefaultTextureImage = null;

        /// <summary>
        /// The wrap mode stays at its enum default, WrapMode.Tile, which matches the DefaultValue
        /// declared on the property.
        /// </summary>
        public TextureBrushDto()
        {
            this.m_Image = TextureBrushDto.DefaultTextureImage;
        }

        public TextureBrushDto(WrapMode e)
        {
            this.m_Image = TextureBrushDto.DefaultTextureImage;
            this.m_WrapMode = e;
        }

        public TextureBrushDto(Image e, WrapMode x)
        {
            this.m_Image = e;
            this.m_WrapMode = x;
        }

        public override PenType BrushType
        {
            get { return PenType.TextureFill; }
        }

        [
        TypeConverter(typeof(T)),
        GlobalizedPropertyAttribute(
            DisplayNameId = "Image.DisplayName", 
            DescriptionId = "Image.Description",
            CategoryId = "Appearance.Category"
            ),
        PropertyOrder(0)
        ]
        public Image Image
        {
            get { return this.m_Image; }
            set { this.m_Image = value; }
        }

        [
        DefaultValue(typeof(WrapMode), "Tile"),
        GlobalizedPropertyAttribute(
            DisplayNameId = "WrapMode.DisplayName", 
            DescriptionId = "WrapMode.Description",
            CategoryId = "Appearance.Category"
            ),
        PropertyOrder(1)
        ]
        public WrapMode WrapMode
        {
            get { return this.m_WrapMode; }
            set { this.m_WrapMode = value; }
        }

        private static Image DefaultTextureImage
        {
            get
            {
                if (s_DefaultTextureImage == null)
                {
                    Type resourceType = typeof(ResourceHelper);
                
                    string imageName = resourceType.Assembly.GetName().Name;
                
                    // Bitmap(Type, string) reads a manifest resource; the name is the assembly
                    // name followed by a suffix taken from the string table.
                    s_DefaultTextureImage = new Bitmap(resourceType, imageName
                        + global::StringTable.LookupString(-1936511483));
                }

                return s_DefaultTextureImage;
            }
        }            
        
        new public static BrushDto Default
        {
            get
            {
                if (TextureBrushDto.s_Default == null)
                {
                    TextureBrushDto.s_Default = new TextureBrushDto();
                }
                
                return TextureBrushDto.s_Default;
            }
        }

        private Rectangle GetImageBounds()
        {
            GraphicsUnit unit = GraphicsUnit.Pixel;
            
            // The bounds are asked for in pixels and truncated, so a 64.7 by 32.2 float rectangle
            // becomes 64 by 32.
            return Rectangle.Truncate(this.m_Image.GetBounds(ref unit));
        }

        public override Brush CreateBrush(Rectangle bounds)
        {
            // The whole image is used as the tile, with no extra transform.
            TextureBrush textureBrush = new TextureBrush(this.m_Image);
            textureBrush.WrapMode = this.m_WrapMode;
            
            return textureBrush;
        }

        public override Brush CreateTransparentBrush(int opacity)
        {
            // Opacity is a percentage, so 50 becomes 0.5 and 100 becomes 1.0.
            float opacityFactor = opacity * 0.01f;

            ImageAttributes imageAttributes = new ImageAttributes();            
            ColorMatrix colorMatrix = new ColorMatrix();
            
            // A new ColorMatrix starts as identity, so only the alpha channel is scaled and the
            // colors pass through unchanged.
            colorMatrix.Matrix33 = opacityFactor;
            
            imageAttributes.ClearColorKey();
            imageAttributes.SetColorMatrix(colorMatrix);
            
            Rectangle imageSize = this.GetImageBounds();
                    
            // The full image rectangle is passed so the whole picture is tiled with the alpha
            // attributes applied.
            TextureBrush textureBrush = new TextureBrush(this.m_Image, imageSize,
                imageAttributes);
            textureBrush.WrapMode = this.m_WrapMode;
            
            return textureBrush;
        }

        public override object Clone()
        {
            // Image.Clone makes a separate image, so disposing the copy's image leaves this
            // instance's image untouched.
            Image image = this.m_Image.Clone() as Image;
            
            return new TextureBrushDto(image, this.m_WrapMode);
        }
    }
}
