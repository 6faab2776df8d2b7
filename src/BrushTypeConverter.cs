using System;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.Globalization;
using ZenviNex;
using ZenviNex.Drawing;

/// <summary>
/// The property grid converter of <see cref="BrushDto"/>: a brush is shown and entered by its kind
/// (its <see cref="PenType"/> name), a new brush of each kind is offered, and its settings are
/// listed as <see cref="PropertiesDeluxeTypeConverter"/> lists them.
/// </summary>
internal sealed class BrushTypeConverter : PropertiesDeluxeTypeConverter
{
	public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
	{
		return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
	}

	public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
	{
		string text = value as string;
		if (text == null)
		{
			return base.ConvertFrom(context, culture, value);
		}
		switch ((PenType)Enum.Parse(typeof(PenType), text.Trim()))
		{
			case PenType.HatchFill:
				return new HatchBrushDto();
			case PenType.LinearGradient:
				return new LinearGradientBrushDto();
			case PenType.PathGradient:
				return new PathGradientBrushDto();
			case PenType.TextureFill:
				return new TextureBrushDto();
			default:
				return new SolidBrushDto();
		}
	}

	public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
	{
		return true;
	}

	public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
	{
		return true;
	}

	public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
	{
		string[] kinds = Enum.GetNames(typeof(PenType));
		BrushDto[] brushes = new BrushDto[kinds.Length];
		for (int i = 0; i < kinds.Length; i++)
		{
			brushes[i] = (BrushDto)ConvertFrom(context, CultureInfo.InvariantCulture, kinds[i]);
		}
		return new StandardValuesCollection(brushes);
	}
}
