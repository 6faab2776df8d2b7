using System;
using System.ComponentModel;

namespace ZenviNex
{
	/// <summary>
	/// A property descriptor that provides globalization and used in other property descriptors.
	/// </summary>
	public class GlobalizedPropertyDescriptor : PropertyDescriptor
	{
		/// <summary>
		/// The wrapped descriptor supplies the name, types and all value access; only the display
		/// texts and flags come from the attributes.
		/// </summary>
		private readonly PropertyDescriptor baseDescriptor;
		/// <summary>
		/// Holds the localized display name, description, category and the read-only and browsable
		/// flags.
		/// </summary>
		private readonly PropertyViewAttributes attributes;

		/// <summary>
		/// Initializes a new instance of the <see cref="GlobalizedPropertyDescriptor"/> class.
		/// </summary>
		/// <param name="basePropertyDescriptor">The base property descriptor.</param>
		/// <param name="propertyAttributes">The property attributes.</param>
		public GlobalizedPropertyDescriptor(PropertyDescriptor basePropertyDescriptor, PropertyViewAttributes propertyAttributes)
			: base(basePropertyDescriptor)
		{
			// Both references are stored as given, so a null here fails only when a member first
			// uses it.
			this.baseDescriptor = basePropertyDescriptor;
			this.attributes = propertyAttributes;
		}

		/// <summary>
		/// Gets a value indicating whether reset <see cref="M:System.ComponentModel.PropertyDescriptor.GetValue(System.Object)"/> will change the value of the component.
		/// </summary>
		/// <param name="component">A component to test for reset capability.</param>
		/// <returns>
		/// true if resetting the component changes its value; otherwise, false.
		/// </returns>
		public override bool CanResetValue(object component)
		{
			// Reset behaviour is left entirely to the wrapped descriptor; the attributes play no
			// part in it.
			return this.baseDescriptor.CanResetValue(component);
		}

		/// <summary>
		/// When overridden in a derived class, gets the type of the component this property is bound to.
		/// </summary>
		/// <returns>
		/// A <see cref="T:System.Type"/> that represents the type of component this property is bound to. When the <see cref="M:System.ComponentModel.PropertyDescriptor.GetValue(System.Object)"/> or <see cref="M:System.ComponentModel.PropertyDescriptor.SetValue(System.Object,System.Object)"/> methods are invoked, the object specified might be an instance of this type.
		/// </returns>
		public override Type ComponentType
		{
			get
			{
				return this.baseDescriptor.ComponentType;
			}
		}

		/// <summary>
		/// Gets the name displayed for this property.
		/// </summary>
		/// <returns>The name that should be displayed for the property in the properties window.</returns>
		public override string DisplayName
		{
			get
			{
				// The localized text replaces the base display name, while Name still returns the
				// base name for binding.
				return this.attributes.DisplayName;
			}
		}

		/// <summary>
		/// Gets the description for this property.
		/// </summary>
		/// <returns>The description for the property. The default value is a null reference (Nothing in Visual Basic).</returns>
		public override string Description
		{
			get
			{
				return this.attributes.Description;
			}
		}

		/// <summary>
		/// Gets the category name for this property.
		/// </summary>
		/// <returns>The name of the category for the property. The default is "Misc".</returns>
		public override string Category
		{
			get
			{
				return this.attributes.Category;
			}
		}

		/// <summary>
		/// Gets the current value of the property on a component.
		/// </summary>
		/// <param name="component">The component with the property for which to retrieve the value.</param>
		/// <returns>
		/// The value of a property for a given component.
		/// </returns>
		public override object GetValue(object component)
		{
			// Values are read and written through the wrapped descriptor, so the localization
			// never changes the stored data.
			return this.baseDescriptor.GetValue(component);
		}

		/// <summary>
		/// Gets a value indicating whether this property is read-only.
		/// </summary>
		/// <returns>true if the property is read-only; otherwise, false.</returns>
		public override bool IsReadOnly
		{
			get
			{
				// Read-only is taken from the attributes and not from the base descriptor, so a
				// writable property can be shown as locked.
				return this.attributes.IsReadOnly;
			}
		}

		/// <summary>
		/// Gets a value indicating whether this property is browsable.
		/// </summary>
		/// <returns>true if the property is browsable; otherwise, false.</returns>
		public override bool IsBrowsable
		{
			get
			{
				// Browsable is also taken from the attributes, so a property can be hidden from
				// the editor even if the base shows it.
				return this.attributes.IsBrowsable;
			}
		}

		/// <summary>
		/// Gets the name of the property.
		/// </summary>
		/// <returns>The name of the property.</returns>
		public override string Name
		{
			get
			{
				// The property must keep its real name so that lookups by name still reach the
				// right property.
				return this.baseDescriptor.Name;
			}
		}

		/// <summary>
		/// Gets the type of the property.
		/// </summary>
		/// <returns>A <see cref="T:System.Type"/> that represents the type of the property.</returns>
		public override Type PropertyType
		{
			get
			{
				return this.baseDescriptor.PropertyType;
			}
		}

		/// <summary>
		/// Resets the value for this property ofthe component.
		/// </summary>
		/// <param name="component">The component with the property value that is to be reset to the default value.</param>
		public override void ResetValue(object component)
		{
			this.baseDescriptor.ResetValue(component);
		}

		/// <summary>
		/// Determines a value indicating whether the value of this property needs to be persisted.
		/// </summary>
		/// <param name="component">The component with the property to be examined for persistence.</param>
		/// <returns>
		/// true if the property should be persisted; otherwise, false.
		/// </returns>
		public override bool ShouldSerializeValue(object component)
		{
			return this.baseDescriptor.ShouldSerializeValue(component);
		}

		/// <summary>
		/// Sets the value of the component to a different value.
		/// </summary>
		/// <param name="component">The component with the property value that is to be set.</param>
		/// <param name="value">The new value.</param>
		public override void SetValue(object component, object value)
		{
			// SetValue does not check IsReadOnly; that check is left to the editor.
			this.baseDescriptor.SetValue(component, value);
		}
	}
}
