/*
 * Builds a property descriptor whose converter wraps the base descriptor's converter in a
 * DelegatingTypeConverter. Child properties for the property grid are then taken from that wrapped
 * converter.
 */
using ZenviNex;
using System;
using System.ComponentModel;

sealed class LayerPropertyDescriptor : GlobalizedPropertyDescriptor
{
    #region Variables

    private TypeConverter   converter;

    #endregion

    public LayerPropertyDescriptor(System.ComponentModel.PropertyDescriptor propertyDescriptor,
        PropertyViewAttributes viewAttributes): base(propertyDescriptor, viewAttributes)
    {
    }

    public override TypeConverter Converter
    {
        get
        {
            // The wrapper is created on first access and then reused.
            if (converter == null)
            {
                converter = new DelegatingTypeConverter(base.Converter);
            }

            return converter;
        }
    }

    public override System.ComponentModel.PropertyDescriptorCollection GetChildProperties(
        object instance, Attribute[] filter)
    {
        // Passes no type descriptor context, so the wrapped converter sees only the instance and
        // the filter.
        return Converter.GetProperties(null, instance, filter);
    }
} 
