using System;

namespace ZenviNex
{
	/// <summary>
	/// The place of a property in a property grid; properties without one come last.
	/// </summary>
	[AttributeUsage (AttributeTargets.Property)]
	public sealed class PropertyOrderAttribute : Attribute
	{
		private readonly int order;

		public PropertyOrderAttribute(int order)
		{
			this.order = order;
		}

		public int Order
		{
			get
			{
				return this.order;
			}
		}
	}
}
