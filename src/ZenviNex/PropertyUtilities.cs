using System;
using System.Collections;
using System.Data;
using System.Globalization;
using System.Reflection;

namespace ZenviNex
{
	/// <summary>
	/// The helper class for reading and writing properties by name.
	/// </summary>
	/// <remarks>
	/// A property the object lacks is read as null and is not written, so callers can set a
	/// property that only some framework versions or controls have.
	/// </remarks>
	public sealed class PropertyUtilities
	{
		#region Constructors
		/// <summary>
		/// Only static members are offered, so no instance can be created.
		/// </summary>
		private PropertyUtilities()
		{
		}
		#endregion

		#region Public Methods
		/// <summary>
		/// Determines whether the object has a readable instance property of that name.
		/// </summary>
		public static bool IsReadable(object target, string propertyName)
		{
			PropertyInfo property = FindProperty(target, propertyName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
			return property != null && property.CanRead;
		}

		/// <summary>
		/// Determines whether the object has a readable non-public instance property of that name.
		/// </summary>
		public static bool IsPrivateReadable(object target, string propertyName)
		{
			PropertyInfo property = FindProperty(target, propertyName, BindingFlags.NonPublic | BindingFlags.Instance);
			return property != null && property.CanRead;
		}

		/// <summary>
		/// Determines whether the object has a writable public instance property of that name.
		/// </summary>
		public static bool IsWritable(object target, string propertyName)
		{
			PropertyInfo property = FindProperty(target, propertyName, BindingFlags.Public | BindingFlags.Instance);
			return property != null && property.CanWrite;
		}

		/// <summary>
		/// Determines whether the type has a readable static property of that name.
		/// </summary>
		public static bool IsStaticReadable(Type targetType, string propertyName)
		{
			if (targetType == null)
				throw new ArgumentNullException("targetType");
			PropertyInfo property = targetType.GetProperty(propertyName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static);
			return property != null && property.CanRead;
		}

		/// <summary>
		/// Gets the value of an instance property of any visibility.
		/// </summary>
		/// <returns>The value, or null when the object has no readable property of that name.</returns>
		public static object GetProperty(object target, string propertyName)
		{
			PropertyInfo property = FindProperty(target, propertyName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
			if (property == null || !property.CanRead)
				return null;
			return property.GetValue(target, null);
		}

		/// <summary>
		/// Gets the value of a static property of any visibility.
		/// </summary>
		public static object GetStaticProperty(Type targetType, string propertyName)
		{
			if (targetType == null)
				throw new ArgumentNullException("targetType");
			BindingFlags flags = BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.GetProperty;
			return targetType.InvokeMember(propertyName, flags, null, null, null, CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// Sets an instance property of any visibility. A property the object lacks, or cannot
		/// write, is left alone.
		/// </summary>
		public static void SetProperty(object target, string propertyName, object value)
		{
			PropertyInfo property = FindProperty(target, propertyName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
			if (property == null || !property.CanWrite)
				return;
			property.SetValue(target, value, null);
		}

		/// <summary>
		/// Sets a public instance property; a missing property throws, as with InvokeMember.
		/// </summary>
		public static void SetPublicProperty(object target, string propertyName, object value)
		{
			if (target == null)
				throw new ArgumentNullException("target");
			BindingFlags flags = BindingFlags.Public | BindingFlags.Instance | BindingFlags.SetProperty;
			target.GetType().InvokeMember(propertyName, flags, null, target, new object[] { value }, CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// Adds the public fields and readable public properties of the object, by name, to the
		/// dictionary, and returns the dictionary.
		/// </summary>
		public static IDictionary Describe(object target, IDictionary values)
		{
			if (target == null)
				throw new ArgumentNullException("target");
			if (values == null)
				throw new ArgumentNullException("values");
			Type targetType = target.GetType();
			foreach (FieldInfo field in targetType.GetFields(BindingFlags.Public | BindingFlags.Instance))
			{
				values[field.Name] = field.GetValue(target);
			}
			foreach (PropertyInfo property in targetType.GetProperties(BindingFlags.Public | BindingFlags.Instance))
			{
				// Indexers take arguments and cannot be read without them.
				if (property.CanRead && property.GetIndexParameters().Length == 0)
					values[property.Name] = property.GetValue(target, null);
			}
			return values;
		}

		/// <summary>
		/// Copies each value whose key names a column of the row into that column; other keys are
		/// skipped, and a null value is stored as DBNull.
		/// </summary>
		public static void Populate(DataRow row, IDictionary values)
		{
			if (row == null)
				throw new ArgumentNullException("row");
			if (values == null)
				return;
			DataColumnCollection columns = row.Table.Columns;
			foreach (DictionaryEntry entry in values)
			{
				string name = Convert.ToString(entry.Key, CultureInfo.InvariantCulture);
				if (name != null && columns.Contains(name))
					row[name] = entry.Value == null ? DBNull.Value : entry.Value;
			}
		}
		#endregion

		#region Private Methods
		private static PropertyInfo FindProperty(object target, string propertyName, BindingFlags flags)
		{
			if (target == null)
				throw new ArgumentNullException("target");
			// Walks up the hierarchy by hand, so a name redeclared in a derived class does not
			// throw AmbiguousMatchException and private properties of base classes are found.
			for (Type type = target.GetType(); type != null; type = type.BaseType)
			{
				PropertyInfo property = type.GetProperty(propertyName, flags | BindingFlags.DeclaredOnly);
				if (property != null && property.GetIndexParameters().Length == 0)
					return property;
			}
			return null;
		}
		#endregion
	}
}
