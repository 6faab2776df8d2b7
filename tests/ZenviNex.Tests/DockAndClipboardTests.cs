using System;
using System.ComponentModel;
using System.Drawing;
using Xunit;

// Docking (DockDragFilter) and paste (ClipboardWrapper, DataObjectWrapper) stop at hidden lookups
// before they do anything (README, "Docking panels, clipboard and taskbar"), so they are not run here.
public class DockAndClipboardTests
{
    sealed class Context : ITypeDescriptorContext
    {
        readonly PropertyDescriptor property;
        public Context(PropertyDescriptor property) { this.property = property; }
        public IContainer Container { get { return null; } }
        public object Instance { get { return null; } }
        public PropertyDescriptor PropertyDescriptor { get { return property; } }
        public bool OnComponentChanging() { return true; }
        public void OnComponentChanged() { }
        public object GetService(Type serviceType) { return null; }
    }

    class Shape
    {
        [TypeConverter(typeof(RectangleDescriptorConverter))]
        public Rectangle Bounds { get; set; }

        [ReadOnly(true)]
        [TypeConverter(typeof(RectangleDescriptorConverter))]
        public Rectangle Locked { get; set; }
    }

    [Fact]
    public void TheFieldsOfARectangleInThePropertyGridAreReadOnlyOnlyWhenTheRectangleIs()
    {
        PropertyDescriptorCollection shape = TypeDescriptor.GetProperties(typeof(Shape));
        Rectangle value = new Rectangle(1, 2, 30, 40);
        Attribute[] browsable = { BrowsableAttribute.Yes };

        PropertyDescriptorCollection locked = shape["Locked"].Converter.GetProperties(new Context(shape["Locked"]), value, browsable);
        Assert.NotEmpty(locked);
        foreach (PropertyDescriptor field in locked)
        {
            Assert.True(field.IsReadOnly, field.Name);
        }
        Assert.Equal(30, locked["Width"].GetValue(value));

        PropertyDescriptorCollection open = shape["Bounds"].Converter.GetProperties(new Context(shape["Bounds"]), value, browsable);
        Assert.False(open["Width"].IsReadOnly);
    }
}
