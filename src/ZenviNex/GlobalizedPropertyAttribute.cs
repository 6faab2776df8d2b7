using System;

namespace ZenviNex
{
	/// <summary>
	/// Names the resource entries of a property's display name, description and category, read
	/// from the resources that the <see cref="GlobalizedTypeAttribute"/> of its type names.
	/// </summary>
	[AttributeUsage (AttributeTargets.Property)]
	public sealed class GlobalizedPropertyAttribute : Attribute
	{
		public string DisplayNameId { get; set; }

		public string DescriptionId { get; set; }

		public string CategoryId { get; set; }
	}
}
