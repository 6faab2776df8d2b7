using System;

namespace ZenviNex.Com
{
	/// <summary>
	/// The ProgID of the COM class that ComWrapper.CreateInstance activates for an interface.
	/// </summary>
	[AttributeUsage(AttributeTargets.Interface, Inherited = false)]
	internal sealed class ComProgIdAttribute : Attribute
	{
		private readonly string _value;

		public ComProgIdAttribute(string value) {
			_value = value;
		}

		public string Value {
			get { return _value; }
		}

		/// <summary>
		/// The attribute of the interface, or null when it has none.
		/// </summary>
		public static ComProgIdAttribute GetAttribute(Type type) {
			return (ComProgIdAttribute)Attribute.GetCustomAttribute(type, typeof(ComProgIdAttribute));
		}
	}
}
