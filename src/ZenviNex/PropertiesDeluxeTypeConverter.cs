using System;
using System.ComponentModel;
using System.Reflection;
using System.Resources;

namespace ZenviNex
{
	/// <summary>
	/// Lists the properties of a value for a property grid in their <see cref="PropertyOrderAttribute"/>
	/// order, with the display name, description and category that their
	/// <see cref="GlobalizedPropertyAttribute"/> names in the resources of the value's
	/// <see cref="GlobalizedTypeAttribute"/>, as the <see cref="PropertyAttributesProviderAttribute"/>
	/// method of a property adjusts them.
	/// </summary>
	internal class PropertiesDeluxeTypeConverter : ExpandableObjectConverter
	{
		public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
		{
			PropertyDescriptorCollection properties = base.GetProperties(context, value, attributes);
			GlobalizedTypeAttribute globalizedType = (GlobalizedTypeAttribute)TypeDescriptor.GetAttributes(value)[typeof(GlobalizedTypeAttribute)];
			ResourceManager resources = globalizedType == null ? null : new ResourceManager(globalizedType.BaseName, value.GetType().Assembly);

			PropertyViewAttributes[] views = new PropertyViewAttributes[properties.Count];
			PropertyDescriptor[] descriptors = new PropertyDescriptor[properties.Count];
			for (int i = 0; i < properties.Count; i++)
			{
				PropertyDescriptor property = properties[i];
				PropertyViewAttributes view = new PropertyViewAttributes(property.Name);
				view.IsBrowsable = property.IsBrowsable;
				view.IsReadOnly = property.IsReadOnly;

				PropertyOrderAttribute order = (PropertyOrderAttribute)property.Attributes[typeof(PropertyOrderAttribute)];
				view.Order = order == null ? int.MaxValue : order.Order;

				GlobalizedPropertyAttribute texts = (GlobalizedPropertyAttribute)property.Attributes[typeof(GlobalizedPropertyAttribute)];
				view.DisplayName = GetText(resources, texts == null ? null : texts.DisplayNameId, property.DisplayName);
				view.Description = GetText(resources, texts == null ? null : texts.DescriptionId, property.Description);
				view.Category = GetText(resources, texts == null ? null : texts.CategoryId, property.Category);

				PropertyAttributesProviderAttribute provider = (PropertyAttributesProviderAttribute)property.Attributes[typeof(PropertyAttributesProviderAttribute)];
				if (provider != null)
				{
					MethodInfo method = value.GetType().GetMethod(provider.MethodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
					((PropertyAttributesProvider)Delegate.CreateDelegate(typeof(PropertyAttributesProvider), value, method))(view);
				}

				views[i] = view;
				descriptors[i] = new LayerPropertyDescriptor(property, view);
			}

			Array.Sort(views, descriptors);
			return new PropertyDescriptorCollection(descriptors, true);
		}

		/// <summary>
		/// A property with no id keeps its own text; an id the resources do not hold too.
		/// </summary>
		private static string GetText(ResourceManager resources, string id, string text)
		{
			if (resources == null || id == null)
			{
				return text;
			}
			return resources.GetString(id) ?? text;
		}
	}
}
