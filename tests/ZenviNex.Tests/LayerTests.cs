using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using Xunit;
using ZenviNex;
using ZenviNex.Drawing;

public class LayerTests
{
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
}
