/*
 * Supplies licenses for the product's licensed components by handing each request to a
 * ValidatingLicenseProvider built with one pair: the application's product name and version.
 */
using System;
using System.ComponentModel;

using ZenviNex;

#region LicenseProvider Classes

/// <summary>
/// Provides the license of the product for its licensed components.
/// </summary>
internal sealed class ProductLicenseProvider : LicenseProvider 
{
    private readonly ValidatingLicenseProvider _lic;

	/// <summary>
	/// The pair is read once here, so an instance keeps the name and version present when it was
	/// built.
	/// </summary>
	public ProductLicenseProvider()
	{
		StringPair[] lics = new StringPair[] {
				new StringPair(ApplicationUtilities.GetProductName(),
							   ApplicationUtilities.GetProductVersion())
			};
		this._lic = new ValidatingLicenseProvider(lics);
	}

	public override License GetLicense(LicenseContext context, Type type, 
                                       object instance, Boolean allow)
	{
		return this._lic.GetLicense(context, type, instance, allow);
	}
}

#endregion
