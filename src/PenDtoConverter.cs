using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Reflection;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Drawing;
using ZenviNex;
using ZenviNex.Drawing;
using System.ComponentModel.Design.Serialization;

internal sealed class PenDtoConverter : PropertiesDeluxeTypeConverter
{
    // Methods
    public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
    {
        if (destinationType == typeof(string))
        {
            return true;
        }
        if (destinationType == typeof(InstanceDescriptor))
        {
            return true;
        }
        return base.CanConvertTo(context, destinationType);
    }

    public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
    {
        string strVal = value as string;
        if (strVal != null)
        {
            string text1 = strVal.Trim();
            // Blank or whitespace-only text converts to null rather than a pen.
            if (text1.Length == 0)
            {
                return null;
            }
            if (culture == null)
            {
                culture = CultureInfo.CurrentCulture;
            }
            // The list separator of the culture splits the fields, e.g. "a;2;Inset" with ";" gives
            // brush text, width 2 and Inset alignment.
            char ch1 = culture.TextInfo.ListSeparator[0];
            string[] strArray1 = text1.Split(ch1);
            TypeConverter converter = TypeDescriptor.GetConverter(typeof(BrushDto));
            TypeConverter converter2 = TypeDescriptor.GetConverter(typeof(float));
            float size = 1;
            PenAlignment align = PenAlignment.Center;
            DashStyle dStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            DashCap dCap = System.Drawing.Drawing2D.DashCap.Flat;
            // The first field is always taken as the brush; later fields are optional and keep
            // their defaults of width 1, Center, Solid and Flat when absent.
            BrushDto brush = (BrushDto)converter.ConvertFrom(context, culture, strArray1[0]);
            if (strArray1.Length > 1)
            {
                size = (float)converter2.ConvertFrom(context, culture, strArray1[1]);
            }
            if (strArray1.Length > 2)
            {
                // Enum.Parse is case-sensitive here and throws on an unknown name.
                align = (PenAlignment)Enum.Parse(typeof(PenAlignment), strArray1[2]);
            }
            if (strArray1.Length > 3)
            {
                dStyle = (DashStyle)Enum.Parse(typeof(DashStyle), strArray1[3]);
            }
            if (strArray1.Length > 4)
            {
                dCap = (DashCap)Enum.Parse(typeof(DashCap), strArray1[4]);
            }
            return new PenDto(brush, size, align, dStyle, dCap);
        }
        return base.ConvertFrom(context, culture, value);
    }

    public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
    {
        if (destinationType == null)
        {
            throw new ArgumentNullException(StringTable.LookupString(-1936510916));
        }
        PenDto pen = value as PenDto;
        if (pen != null)
        {
            TypeConverter converter;
            if (destinationType == typeof(string))
            {
                if (culture == null)
                {
                    culture = CultureInfo.CurrentCulture;
                }
                converter = TypeDescriptor.GetConverter(typeof(BrushDto));
                // If no brush converter is found, conversion falls through to the base converter.
                if (converter != null)
                {
                    return converter.ConvertToString(context, culture, pen.Brush);
                }
            }
            if (destinationType == typeof(InstanceDescriptor))
            {
                Type type2 = typeof(PenDto);
                // This lookup must match a PenDto constructor with exactly these five parameter
                // types; otherwise the base converter is used.
                ConstructorInfo member = type2.GetConstructor(new Type[] { typeof( BrushDto), typeof(float), typeof(PenAlignment), typeof(DashStyle ), typeof(DashCap )});
                if (member != null)
                {
                    return new InstanceDescriptor(member, new object[] { pen.Brush, pen.Width, pen.Alignment, pen.DashStyle, pen.DashCap });
                }
            }
        }
        return base.ConvertTo(context, culture, value, destinationType);
    }

    public override object CreateInstance(ITypeDescriptorContext context, IDictionary propertyValues)
    {
        if (propertyValues == null)
        {
            throw new ArgumentNullException(StringTable.LookupString(-1936510760));
        }
        BrushDto brush = propertyValues[StringTable.LookupString(-1936621134)] as BrushDto;
        object objB = propertyValues[StringTable.LookupString(-1936589068)];
        object objC = propertyValues[StringTable.LookupString(-1936510565)];
        object objD = propertyValues[StringTable.LookupString(-1936607209)];
        object objE = propertyValues[StringTable.LookupString(-1936510549)];
        // Each missing property falls back to the same defaults that ConvertFrom uses.
        if (brush == null)
        {
            brush = new SolidBrushDto();
        }
        if (objB == null)
        {
            // The width is boxed as a float so the cast to float below unboxes it; a boxed double
            // or int in the dictionary would throw.
            objB = (float)1;
        }
        if (objC == null)
        {
            objC = System.Drawing.Drawing2D.PenAlignment.Center;
        }
        if (objD == null)
        {
            objD = System.Drawing.Drawing2D.DashStyle.Solid;
        }
        if (objE == null)
        {
            objE = System.Drawing.Drawing2D.DashCap.Flat;
        }
        return new PenDto(brush, (float)objB, (System.Drawing.Drawing2D.PenAlignment )objC,
            (DashStyle)objD, (System.Drawing.Drawing2D.DashCap)objE);
    }

    public override bool GetCreateInstanceSupported(ITypeDescriptorContext context)
    {
        // Returning false means the property grid does not call CreateInstance, though it still
        // works when called directly.
        return false;
    }
}
