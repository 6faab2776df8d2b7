/*
 * Wraps an existing TypeConverter and passes each overridden query (conversion, instance creation,
 * standard values, validation) straight to it with the same arguments. GetProperties is the one
 * place where the result is changed: the inner converter's property collection goes through
 * DescriptorHelper.FilterProperties, together with the original context, value and attributes,
 * before it is returned. Callers therefore get the inner converter's behaviour, but with a
 * filtered property list.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Globalization;

internal sealed class DelegatingTypeConverter : TypeConverter {
    /// <summary>
    /// Stored as given and never replaced. Every override except the filtering step in
    /// GetProperties simply returns what this converter answers.
    /// </summary>
    private readonly TypeConverter inner;

    public DelegatingTypeConverter(TypeConverter inner) {
        this.inner = inner;
    }

    public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType) {
        return inner.CanConvertFrom(context, sourceType);
    }

    public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType) {
        return inner.CanConvertTo(context, destinationType);
    }

    public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value) {
        return inner.ConvertFrom(context, culture, value);
    }

    public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType) {
        return inner.ConvertTo(context, culture, value, destinationType);
    }

    public override object CreateInstance(ITypeDescriptorContext context, IDictionary propertyValues) {
        return inner.CreateInstance(context, propertyValues);
    }

    public override bool GetCreateInstanceSupported(ITypeDescriptorContext context) {
        return inner.GetCreateInstanceSupported(context);
    }

    /// <summary>
    /// The inner converter builds the collection first and the filter runs on its output, so the
    /// filter can only narrow or adjust what the inner converter reports. GetPropertiesSupported
    /// still returns the inner converter's answer unchanged.
    /// </summary>
    public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes) {
        PropertyDescriptorCollection properties = inner.GetProperties(context, value, attributes);
        return DescriptorHelper.FilterProperties(properties, context, value, attributes);
    }

    public override bool GetPropertiesSupported(ITypeDescriptorContext context) {
        return inner.GetPropertiesSupported(context);
    }

    public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context) {
        return inner.GetStandardValues(context);
    }

    public override bool GetStandardValuesExclusive(ITypeDescriptorContext context) {
        return inner.GetStandardValuesExclusive(context);
    }

    public override bool GetStandardValuesSupported(ITypeDescriptorContext context) {
        return inner.GetStandardValuesSupported(context);
    }

    public override bool IsValid(ITypeDescriptorContext context, object value) {
        return inner.IsValid(context, value);
    }
}
