using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using Xunit;
using ZenviNex;
using ZenviNex.Drawing;

public class LayerTests
{
    // A DTO made into a layer as the layer editor's paste does it (MainForm4.PasteData).
    static IImageItem ToLayer(LayerDto layer)
    {
        int opacity = Convert.ToInt32(layer.Opacity * 100.0);
        switch (layer)
        {
            case RectangleLayerDto rect: return new RectangleLayer(layer.Text, rect.Pen, "r", layer.Location, opacity);
            case EllipseLayerDto ellipse: return new EllipseLayer(layer.Text, ellipse.Pen, "e", layer.Location, opacity);
            case FilledRectangleLayerDto fill: return new FilledRectangleLayer(layer.Text, fill.Brush, "f", layer.Location, opacity);
            case FilledEllipseLayerDto fill: return new FilledEllipseLayer(layer.Text, fill.Brush, "g", layer.Location, opacity);
            case TextLayerDto text: return new TextLayer(layer.Text, text.Font, text.Format, text.Brush, "t", layer.Location, opacity);
            case ImageLayerDto image:
                IImageItem item = new ImageLayer2(image.Image, "i");
                item.SetTag(image);
                return item;
        }
        return null;
    }

    static PenDto BluePen() => new PenDto(new SolidBrushDto(Color.Blue), 2, PenAlignment.Inset, DashStyle.Solid, DashCap.Flat);

    static LayerDto[] OneOfEachKind()
    {
        var picture = new Bitmap(20, 20);
        using (var g = Graphics.FromImage(picture))
            g.Clear(Color.Blue);
        return new LayerDto[]
        {
            new RectangleLayerDto("rectangle", BluePen(), new Rectangle(30, 5, 20, 20)),
            new EllipseLayerDto("ellipse", BluePen(), new Rectangle(60, 5, 20, 20), 0.5),
            new FilledRectangleLayerDto("filled", new SolidBrushDto(Color.Red), new Rectangle(5, 35, 20, 20), 0.5),
            new FilledEllipseLayerDto("disc", new SolidBrushDto(Color.Green), new Rectangle(30, 35, 20, 20), 0.5),
            new TextLayerDto("W", new SolidBrushDto(Color.Black), new Font(FontFamily.GenericSansSerif, 12), new StringFormatDto(), new Rectangle(60, 35, 20, 20)),
            new ImageLayerDto("picture", picture, new Rectangle(0, 0, 20, 20)),
        };
    }

    [Fact]
    public void LayersMadeFromTheirDtosAreDrawnOntoThePictureInsideTheirBounds()
    {
        List<IImageItem> layers = OneOfEachKind().Select(ToLayer).ToList();
        using (var background = new Bitmap(90, 60))
        using (var result = new Bitmap(90, 60))
        {
            using (var g = Graphics.FromImage(background))
                g.Clear(Color.White);
            using (var g = Graphics.FromImage(result))
                new CompositeImageDrawer(layers, new Rectangle(0, 0, 90, 60)).Draw(g, background, 90, 60, null);

            var bounds = layers.Select(l => l.GetBounds()).ToList();
            Assert.Equal(new Rectangle(0, 0, 20, 20), bounds[5]);
            foreach (Rectangle r in bounds)
                Assert.Contains(Enumerable.Range(r.Left, r.Width).SelectMany(x => Enumerable.Range(r.Top, r.Height).Select(y => result.GetPixel(x, y))),
                    c => c.ToArgb() != Color.White.ToArgb());
            for (int x = 0; x < 90; x++)
                for (int y = 0; y < 60; y++)
                    if (!bounds.Any(r => r.Contains(x, y)))
                        Assert.True(Color.White.ToArgb() == result.GetPixel(x, y).ToArgb(), x + "," + y);

            // Opacity: the rectangle's pen is opaque, the ellipse's half, the filled shapes half.
            Assert.Equal(Color.Blue.ToArgb(), result.GetPixel(30, 15).ToArgb());
            Assert.InRange(result.GetPixel(60, 15).R, 120, 135);
            Assert.InRange(result.GetPixel(15, 45).G, 120, 135);
            Assert.Equal(255, result.GetPixel(15, 45).R);
            Assert.InRange(result.GetPixel(40, 45).R, 120, 135);
            Assert.Equal(Color.Blue.ToArgb(), result.GetPixel(10, 10).ToArgb());
        }
    }

    [Fact]
    public void ALayerTurnedIntoItsDtoAndBackKeepsItsBoundsBrushAndOpacity()
    {
        foreach (LayerBase layer in OneOfEachKind().Take(5).Select(ToLayer))
        {
            var again = (LayerBase)ToLayer((LayerDto)layer.ToDto());
            Assert.Equal(layer.GetType(), again.GetType());
            Assert.Equal(layer.GetBounds(), again.GetBounds());
            Assert.Equal(layer.Opacity, again.Opacity);
            Assert.Equal(((SolidBrushDto)layer.GetBrush()).Color, ((SolidBrushDto)again.GetBrush()).Color);
            Assert.NotSame(layer.GetBrush(), again.GetBrush());
        }
    }

    [Fact]
    public void ThePropertyGridListsALayersPropertiesInTheirOrderWithTheirTexts()
    {
        var dto = new TextLayerDto("caption", new SolidBrushDto(Color.Red), SystemFonts.DefaultFont,
            new StringFormatDto(), new Rectangle(1, 2, 30, 40));
        PropertyDescriptorCollection properties = TypeDescriptor.GetConverter(dto).GetProperties(dto);

        Assert.Equal(new[] { "Text", "Location", "Opacity", "Brush", "Font", "Format" },
            properties.Cast<PropertyDescriptor>().Where(p => p.IsBrowsable).Select(p => p.Name).ToArray());
        Assert.Equal("Opacity", properties["Opacity"].DisplayName);
        Assert.Equal("Appearance", properties["Opacity"].Category);
        Assert.Equal("Layout", properties["Location"].Category);
    }

    [Fact]
    public void AGradientsCenterPointCanBeEditedOnlyInCustomMode()
    {
        var brush = new PathGradientBrushDto();
        var converter = TypeDescriptor.GetConverter(brush);
        Assert.True(converter.GetProperties(brush)["CenterPoint"].IsReadOnly);

        brush.PathGradientMode = PathGradientMode.Custom;
        Assert.False(converter.GetProperties(brush)["CenterPoint"].IsReadOnly);
    }

    [Fact]
    public void ANewPensBrushIsItsOwnAndAVertexPreviewIsDrawnInItsCell()
    {
        // The property grid edits the brush of a new pen; the next new pen is still black.
        ((SolidBrushDto)new PenDto().Brush).Color = Color.Red;
        Assert.Equal(Color.Black, ((SolidBrushDto)new PenDto().Brush).Color);

        var square = new VertexCollection(new[] { new Vertex(new Point(0, 0), Color.Red), new Vertex(new Point(10, 0), Color.Red),
            new Vertex(new Point(10, 10), Color.Red), new Vertex(new Point(0, 10), Color.Red) });
        using (var picture = new Bitmap(100, 100))
        {
            using (var g = Graphics.FromImage(picture))
            {
                g.Clear(Color.White);
                var editor = (System.Drawing.Design.UITypeEditor)TypeDescriptor.GetEditor(square, typeof(System.Drawing.Design.UITypeEditor));
                editor.PaintValue(new System.Drawing.Design.PaintValueEventArgs(null, square, g, new Rectangle(40, 40, 20, 20)));
                // The grid offers the button that opens the collection editor.
                Assert.Equal(System.Drawing.Design.UITypeEditorEditStyle.Modal, editor.GetEditStyle(null));
            }
            Assert.NotEqual(Color.White.ToArgb(), picture.GetPixel(42, 50).ToArgb());
            Assert.Equal(Color.White.ToArgb(), picture.GetPixel(10, 10).ToArgb());
        }
    }
}
