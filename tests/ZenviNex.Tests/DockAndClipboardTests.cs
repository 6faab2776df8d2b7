using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using Xunit;
using ZenviNex.Drawing;

// Docking (DockDragFilter) and paste (ClipboardWrapper, DataObjectWrapper) stop at hidden lookups
// before they do anything (README, "Docking panels, clipboard and taskbar"), so they are not run here.
public class DockAndClipboardTests
{
    // The property grid's entry of a property, as it hands itself to the converter that expands it.
    sealed class GridEntry : ITypeDescriptorContext
    {
        readonly PropertyDescriptor property;
        public GridEntry(PropertyDescriptor property) { this.property = property; }
        public IContainer Container { get { return null; } }
        public object Instance { get { return null; } }
        public PropertyDescriptor PropertyDescriptor { get { return property; } }
        public bool OnComponentChanging() { return true; }
        public void OnComponentChanged() { }
        public object GetService(Type serviceType) { return null; }
    }

    static PropertyDescriptorCollection CenterPointFields(PathGradientBrushDto brush)
    {
        PropertyDescriptor centerPoint = TypeDescriptor.GetConverter(brush).GetProperties(brush)["CenterPoint"];
        return centerPoint.Converter.GetProperties(new GridEntry(centerPoint), brush.CenterPoint, new Attribute[] { BrowsableAttribute.Yes });
    }

    [Fact]
    public void TheFieldsOfAReadOnlyPropertyInTheGridAreReadOnlyToo()
    {
        var brush = new PathGradientBrushDto();
        PropertyDescriptorCollection derived = CenterPointFields(brush);
        Assert.True(derived["X"].IsReadOnly);
        Assert.True(derived["Y"].IsReadOnly);
        Assert.Equal(brush.CenterPoint.X, derived["X"].GetValue(brush.CenterPoint));

        brush.PathGradientMode = PathGradientMode.Custom;
        Assert.False(CenterPointFields(brush)["X"].IsReadOnly);
    }
}
