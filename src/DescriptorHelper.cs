using System;
using System.ComponentModel;

/// <summary>
/// Adjusts the child properties a converter lists for a property grid entry (the X, Y, Width and
/// Height of a rectangle) to the property they belong to.
/// </summary>
internal static class DescriptorHelper {
    /// <summary>
    /// A property shown read-only (a provider may lock it, as the centre point of a gradient
    /// outside Custom mode) has read-only children, so its value cannot be changed through them.
    /// </summary>
    public static PropertyDescriptorCollection FilterProperties(PropertyDescriptorCollection properties, ITypeDescriptorContext context, object value, Attribute[] attributes) {
        if (properties == null || context == null || context.PropertyDescriptor == null || !context.PropertyDescriptor.IsReadOnly) {
            return properties;
        }
        PropertyDescriptor[] children = new PropertyDescriptor[properties.Count];
        for (int i = 0; i < children.Length; i++) {
            children[i] = TypeDescriptor.CreateProperty(properties[i].ComponentType, properties[i], ReadOnlyAttribute.Yes);
        }
        return new PropertyDescriptorCollection(children, true);
    }
}
