/*
 * Turns a one-element array into a LightSource description looked up in the LightSourceResources
 * manager, falling back to the "{0} Value" resource pattern. Null throws, and longer arrays use
 * the base formatting.
 */
using System;

namespace ZenviNex.Formatters
{
	/// <summary>
	/// Summary description for  LightSourceMetadataFormatter.
	/// </summary>
	public class LightSourceMetadataFormatter : ObjectFormatInfo
	{
		#region Members

		private static readonly string _resourceManagerName = ApplicationUtilities.GetResourceName( typeof( LightSourceMetadataFormatter ), @"LightSourceResources" );

		#endregion

		#region Methods

		protected override string FormatArrayData( string format, Array itemArray, IFormatProvider provider )
		{
			if ( itemArray == null )
			{
				throw new ArgumentNullException( "itemArray" );
			}
			if ( itemArray.GetLength( 0 ) == 1 )
			{
                // The format goes to the enum's ToString, so it must be null, empty or an enum
                // format such as G, D, X or F. The resulting text is the resource key.
                LightSource lsValue = ( LightSource ) Enum.ToObject( typeof( LightSource ), itemArray.GetValue( 0 ) );
                string lsDescription = ApplicationUtilities.GetResourceString(_resourceManagerName, lsValue.ToString(format));
				if ( lsDescription == null )
                {
                    lsDescription = ApplicationUtilities.FormatResourceString( _resourceManagerName, @"{0} Value", lsValue.ToString( format ) );
				}
				return lsDescription;
			}
			return base.FormatArrayData(format, itemArray, provider);
		}

		#endregion
	}
}
