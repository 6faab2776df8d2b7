using System;

namespace ZenviNex
{
	/// <summary>
	/// The attribute that specifies a base name of the resource of itself.
	/// </summary>
	[AttributeUsage (AttributeTargets.Class | AttributeTargets.Interface)]
	public sealed class GlobalizedTypeAttribute : Attribute
	{
		/// <summary>
		/// The base name is stored exactly as given and is never checked for null or empty.
		/// </summary>
		private readonly string baseName;

		/// <summary>
		/// Initializes a new instance of the <see cref="GlobalizedTypeAttribute"/> class.
		/// </summary>
		/// <param name="baseName">The base name.</param>
		public GlobalizedTypeAttribute(string baseName)
		{ 
			// The base name is kept unchanged for whoever reads the attribute.
			this.baseName = baseName;
		}

		/// <summary>
		/// Gets the base name.
		/// </summary>
		/// <value>The base name.</value>
		public string BaseName 
		{ 
			get 
			{
				return this.baseName;
			} 
		}
	}
}
