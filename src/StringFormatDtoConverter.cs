/*
 * Converts StringFormatDto values for designers in three ways: to text showing only their format
 * flags, to an InstanceDescriptor that rebuilds them through a five-argument constructor, and back
 * from a property dictionary with defaults for missing entries.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Drawing.Text;
using System.Globalization;
using System.Reflection;

using ZenviNex;
using ZenviNex.Drawing;

internal sealed class StringFormatDtoConverter : PropertiesDeluxeTypeConverter
{
	public StringFormatDtoConverter()
	{
	}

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

	public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
	{
		if (destinationType is null)
		{
			throw new ArgumentNullException(StringTable.LookupString(-1936510916));
		}
		if (value is StringFormatDto && destinationType != null)
		{
			StringFormatDto format = (StringFormatDto)value;
			if (destinationType == typeof(string))
			{
				if (culture is null)
				{
					culture = CultureInfo.CurrentCulture;
				}
				// With no flags set the text is empty, and since only the flags appear in the
				// text, alignment, trimming and hotkey settings are not shown.
				if (format.FormatFlags == 0)
				{
					return string.Empty;
				}
				// The flags go through ResourceEnumConverter, using the caller's culture or else
				// the current one.
				TypeConverter flagsConverter = new ResourceEnumConverter(typeof(StringFormatFlags));
				return flagsConverter.ConvertToString(context, culture, format.FormatFlags);
			}
			if (destinationType == typeof(InstanceDescriptor))
			{
				Type type = typeof(StringFormatDto);
				// The parameter types must match a constructor of StringFormatDto in this exact
				// order; if none matches, ctor is null and conversion falls through to the base
				// converter.
				Type[] array = new Type[5];
				array[0] = typeof(StringFormatFlags);
				array[1] = typeof(StringAlignment);
				array[2] = typeof(StringAlignment);
				array[3] = typeof(HotkeyPrefix);
				array[4] = typeof(StringTrimming);
				ConstructorInfo ctor = type.GetConstructor(array);
				if (ctor != null)
				{
					ConstructorInfo constructorInfo = ctor;
					// Arguments follow the same order as the parameter types above, with Alignment
					// before LineAlignment for the two alignments.
					object[] arguments = new object[5];
					arguments[0] = format.FormatFlags;
					arguments[1] = format.Alignment;
					arguments[2] = format.LineAlignment;
					arguments[3] = format.HotkeyPrefix;
					arguments[4] = format.Trimming;
					return new InstanceDescriptor(constructorInfo, arguments);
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
		object value = propertyValues[StringTable.LookupString(-1936510531)];
		object alignment = propertyValues[StringTable.LookupString(-1936510565)];
		object line = propertyValues[StringTable.LookupString(-1936511413)];
		object hotkey = propertyValues[StringTable.LookupString(-1936511385)];
		object trimming = propertyValues[StringTable.LookupString(-1936511374)];
		// Each missing entry takes a default: for example, a dictionary holding only an alignment
		// yields flags 0, line alignment Near, no hotkey prefix and no trimming.
		if (value is null)
		{
			value = 0;
		}
		if (alignment is null)
		{
			alignment = StringAlignment.Near;
		}
		if (line is null)
		{
			line = StringAlignment.Near;
		}
		if (hotkey is null)
		{
			hotkey = HotkeyPrefix.None;
		}
		if (trimming is null)
		{
			trimming = StringTrimming.None;
		}
		return new StringFormatDto((StringFormatFlags)value, (StringAlignment)alignment, (StringAlignment)line, (HotkeyPrefix)hotkey, (StringTrimming)trimming);
	}

	public override bool GetCreateInstanceSupported(ITypeDescriptorContext context)
	{
		// Reports that CreateInstance is not supported, so designers checking this flag will not
		// rebuild values from the dictionary.
		return false;
	}
}
