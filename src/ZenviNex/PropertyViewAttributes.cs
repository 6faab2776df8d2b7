using System;

namespace ZenviNex
{
	/// <summary>
	/// Contains PropertyView element attached to properties of an INestedClassConfig instance.
	/// </summary>
	public class PropertyViewAttributes : IComparable
	{
		private readonly String _name;
		private Boolean _isBrowsable;
		private Boolean _isReadOnly;
		private String _displayName;
		private String _description;
		private String _category;
		private Int32 _order;

		/// <summary>
		/// Initializes a new instance of the <see cref="PropertyViewAttributes" /> class.
		/// </summary>
		/// <param name="name">The name of the property.</param>
		public PropertyViewAttributes(String name)
		{
			_name = name;
		}

		/// <summary>
		/// Gets the name of the property.
		/// </summary>
		public String Name
		{
			get { return _name; }
		}

		/// <summary>
		/// Gets or sets a value indicating whether the property is visible or not.
		/// </summary>
		public Boolean IsBrowsable
		{
			get { return _isBrowsable; }
			set { _isBrowsable = value; }
		}

		/// <summary>
		/// Gets or sets a value indicating whether the property is editable or not.
		/// </summary>
		public Boolean IsReadOnly
		{
			get { return _isReadOnly; }
			set { _isReadOnly = value; }
		}

		/// <summary>
		/// Gets or sets the display name.
		/// </summary>
		public String DisplayName
		{
			get { return _displayName; }
			set { _displayName = value; }
		}

		/// <summary>
		/// Gets or sets the description.
		/// </summary>
		public String Description
		{
			get { return _description; }
			set { _description = value; }
		}

		/// <summary>
		/// Gets or sets the category.
		/// </summary>
		public String Category
		{
			get { return _category; }
			set { _category = value; }
		}

		/// <summary>
		/// Gets or sets the editing order.
		/// </summary>
		public Int32 Order
		{
			get { return _order; }
			set { _order = value; }
		}

		public static Boolean operator ==(PropertyViewAttributes value1, PropertyViewAttributes value2)
		{
			if ((Object)value1 == null) 
            	return (Object)value2 == null;
               
			return value1.Equals(value2);
		}

		public static Boolean operator !=(PropertyViewAttributes value1, PropertyViewAttributes value2)
		{
			if ((Object)value1 == null) 
               return (Object)value2 != null;
         
			return !value1.Equals(value2);
		}

		public static Boolean operator <(PropertyViewAttributes value1, PropertyViewAttributes value2)
		{
			// A null left side is less than any non-null right side, matching CompareTo ranking
			// null lowest.
			if ((Object)value1 == null) 
               return (Object)value2 != null;
         
			return value1.CompareTo(value2) < 0;
		}

		public static Boolean operator >(PropertyViewAttributes value1, PropertyViewAttributes value2)
		{
			if ((Object)value1 == null) 
               return false;
         
			return value1.CompareTo(value2) > 0;
		}

		#region Overriden methods

		public override Int32 GetHashCode()
		{
			// Hashes order and display name, the same fields that Equals compares.
			return _order.GetHashCode() ^ (_displayName == null ? 0 : _displayName.GetHashCode());
		}

		public override Boolean Equals(Object obj)
		{
			PropertyViewAttributes attr = obj as PropertyViewAttributes;
			if ((Object)attr == null)
				return false;

			// Two instances are equal when order and display name match; the name is not compared.
			if (_order == attr._order)
				return String.Equals(_displayName, attr._displayName);

			return false;
		}

		public Int32 CompareTo(Object obj)
		{
			PropertyViewAttributes attr = obj as PropertyViewAttributes;
			// Any non-PropertyViewAttributes object, including null, sorts before this instance.
			if ((Object)attr == null) 
            	return 1;
            	
         	if(_order == attr._order)
                return String.Compare(_displayName, attr._displayName);

			// Sorts by ascending order first; ties fall back to an ordinal-insensitive culture
			// string compare of display names, with null display names sorting first.
			return _order >= attr._order ? 1 : -1;
		}
		#endregion
	}
}
