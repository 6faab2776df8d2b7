using System;
using System.Collections;
using System.ComponentModel;
using System.Globalization;
using System.Resources;
using ZenviNex;

/// <summary>
/// Defines common features for the <see cref="EnumConverter"/> which facilitates
/// a common location for localizing enumeration values.
/// </summary>
internal class ResourceEnumConverter : EnumConverter
{
	/// <summary>
	/// Initializes a new instance of the <see cref="ResourceEnumConverter"/> class.
	/// </summary>
	/// <param name="type">The type.</param>
    public ResourceEnumConverter(Type type)
        : base(type) { }

    readonly static string ResourceName = ResourceHelper.GetResourceName(StringTable.LookupString(-1936510693));

	ResourceManager resourceManager;

	/// <summary>
	/// Gets the resource manager.
	/// </summary>
	/// <returns>The resource manager.</returns>
    public ResourceManager GetResources()
    {
        if (this.resourceManager == null)
        {
            this.resourceManager = ApplicationUtilities.GetResourceManager(ResourceName);
        }
        return this.resourceManager;
    }

    IDictionary enumValues;

	/// <summary>
	/// Gets the enum values.
	/// </summary>
	/// <returns></returns>
    IDictionary GetEnumValues()
    {
        // The reverse map is built once from the labels of the current UI culture; if the culture
        // changes later, the cached labels no longer match.
        if (this.enumValues == null)
        {
            enumValues = new Hashtable();

            ICollection standardValues = base.GetStandardValues();
            if (standardValues != null)
            {
                foreach (object value in standardValues)
                {
					var converted = this.ConvertToString(null, CultureInfo.CurrentUICulture, value);
                    if (converted != null)
                    {
                        // When two enum values share one localized label, the first one is kept.
                        if (!enumValues.Contains(converted))
                            enumValues.Add(converted, value);
                    }
                }
            }
        }
        return enumValues;
    }

	/// <summary>
	/// Converts the specified value object to an enumeration object.
	/// </summary>
	/// <param name="context">An <see cref="ITypeDescriptorContext"/> that provides a format context.</param>
	/// <param name="culture">The <see cref="CultureInfo"/> to use as the current culture.</param>
	/// <param name="value">The <see cref="Object"/> to convert.</param>
	/// <returns>An <see cref="Object"/> that represents the converted value.</returns>
	public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
    {
        if (value is string)
        {
			var selectedKey = (string)value;
			// This check is always true, because a null value never passes the "is string" test.
			if (selectedKey != null)
            {
				object selectedValue = GetEnumValues()[selectedKey];
                if (selectedValue != null)
                {
                    return selectedValue;
                }
            }
        }
        // Text that matches no localized label is handed to the base converter, so plain enum
        // names are still accepted.
        return base.ConvertFrom(context, culture, value);
    }

	/// <summary>
	/// Converts the given value object to the specified type, using the specified context and culture information.
	/// </summary>
	/// <param name="context">An <see cref="ITypeDescriptorContext"/> that provides a format context.</param>
	/// <param name="culture">A <see cref="CultureInfo"/>. If null is passed, the current culture is assumed.</param>
	/// <param name="value">The <see cref="Object"/> to convert.</param>
	/// <param name="type">The <see cref="Type"/> to convert the <paramref name="value"/> parameter to.</param>
	/// <returns>An <see cref="Object"/> that represents the converted value.</returns>
	public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type type)
    {
        if (value != null && type == typeof(string))
        {
			string key = null;
			string text = null;

			var valueType = value.GetType();

			// A Flags enumeration may hold several flags, each one is looked up on its own.
            if (valueType.GetCustomAttributes(typeof(FlagsAttribute), false).Length > 0)
            {
				var builder = new System.Text.StringBuilder();
				// The Flags value is formatted into a comma-separated list of names and each name
				// is looked up on its own, so one flag without a resource keeps its plain name
				// while the others are translated.
				string[] names = Enum.Format(valueType, value, StringTable.LookupString(-1936510524)).Split(new char[] { ',' });
				foreach (string name in names)
				{
					if (builder.Length > 0)
						builder.Append(StringTable.LookupString(-1936510516));

					var originalName = name.Trim();

					// The resource key is built from the enum type name and one flag name, so
					// renaming an enum member loses its translation.
					key = String.Format(StringTable.LookupString(-1936510762), valueType.Name, originalName);

					text = GetResources().GetString(key);
					if (text == null)
					{
						text = originalName;
					}

					builder.Append(text);
				}
				return builder.ToString();
            }

            key = String.Format(StringTable.LookupString(-1936510762), valueType.Name, value);

            // If no resource exists for a plain enum value, control falls through to the base
            // converter and the value name is shown unchanged.
            text = GetResources().GetString(key);
            if (text != null)
            {
                return text;
            }
        }
        return base.ConvertTo(context, culture, value, type);
    }
}
