using System;

namespace ZenviNex
{
	/// <summary>
	/// The attribute that specifies the key name.
	/// </summary>
	[AttributeUsage (AttributeTargets.Class, AllowMultiple=false, Inherited=false)]
	public sealed class KeyInfoNameAttribute : Attribute
	{
		/// <summary>
		/// The key name is stored exactly as given.
		/// </summary>
		private readonly string keyName;

		/// <summary>
		/// Initializes a new instance of the <see cref="KeyInfoNameAttribute"/> class.
		/// </summary>
		/// <param name="keyName">The key name.</param>
		public KeyInfoNameAttribute(string keyName)
		{ 
			// At most one is allowed per class and it is not inherited, so each class must declare
			// its own.
			this.keyName = keyName;
		}

		/// <summary>
		/// Gets the key name.
		/// </summary>
		/// <value>The key name.</value>
		public string KeyName 
		{ 
			get 
			{
				return this.keyName;
			} 
		}
	}
}
