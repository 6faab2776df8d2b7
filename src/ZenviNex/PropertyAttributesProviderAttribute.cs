using System;

namespace ZenviNex
{
	/// <summary>
	/// Names the instance method, of the <see cref="PropertyAttributesProvider"/> form, that adjusts
	/// the view attributes of a property each time a property grid lists it.
	/// </summary>
	[AttributeUsage (AttributeTargets.Property)]
	public sealed class PropertyAttributesProviderAttribute : Attribute
	{
		private readonly string methodName;

		public PropertyAttributesProviderAttribute(string methodName)
		{
			this.methodName = methodName;
		}

		public string MethodName
		{
			get
			{
				return this.methodName;
			}
		}
	}
}
