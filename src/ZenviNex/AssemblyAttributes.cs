using System;

[assembly: ZenviNex.AssemblyVendor("ZenviNex")]
[assembly: ZenviNex.AssemblyAuthor("ZenviNex")]

namespace ZenviNex
{
	/// <summary>
	/// The vendor of an assembly: the first part of its settings and licence key.
	/// </summary>
	[AttributeUsage(AttributeTargets.Assembly, AllowMultiple = false)]
	public sealed class AssemblyVendorAttribute : Attribute
	{
		private readonly string vendorName;

		public AssemblyVendorAttribute(string vendorName)
		{
			this.vendorName = vendorName;
		}

		public string VendorName
		{
			get { return this.vendorName; }
		}
	}

	[AttributeUsage(AttributeTargets.Assembly, AllowMultiple = false)]
	public sealed class AssemblyAuthorAttribute : Attribute
	{
		private readonly string author;

		public AssemblyAuthorAttribute(string author)
		{
			this.author = author;
		}

		public string Author
		{
			get { return this.author; }
		}
	}

	/// <summary>
	/// The e-mail address that the about box shows.
	/// </summary>
	[AttributeUsage(AttributeTargets.Assembly, AllowMultiple = false)]
	public sealed class AssemblyEmailAttribute : Attribute
	{
		private readonly string email;

		public AssemblyEmailAttribute(string email)
		{
			this.email = email;
		}

		public string Email
		{
			get { return this.email; }
		}
	}

	/// <summary>
	/// The web address that registration opens.
	/// </summary>
	[AttributeUsage(AttributeTargets.Assembly, AllowMultiple = false)]
	public sealed class AssemblyAddressAttribute : Attribute
	{
		private readonly string address;

		public AssemblyAddressAttribute(string address)
		{
			this.address = address;
		}

		public string Address
		{
			get { return this.address; }
		}
	}
}
