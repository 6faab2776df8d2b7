/*
 * Turns a one-element array into a PlanarConfiguration description from the
 * PlanarConfigurationResources manager. A missing entry goes through the plain "{0}" resource
 * pattern. Null throws, and longer arrays use the base formatting.
 */
using System;

namespace ZenviNex.Formatters
{
	/// <summary>
	/// Summary description for  PlanarConfigurationMetadataFormatter.
	/// </summary>
	public class PlanarConfigurationMetadataFormatter : ObjectFormatInfo
	{
		#region Members

		private static readonly string _resourceManagerName = ApplicationUtilities.GetResourceName( typeof( PlanarConfigurationMetadataFormatter ), @"PlanarConfigurationResources" );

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
                // The element must be an integral value that Enum.ToObject accepts. Its enum text,
                // shaped by the format, is the resource key and also the argument to the fallback.
                PlanarConfiguration pconfValue = ( PlanarConfiguration ) Enum.ToObject( typeof( PlanarConfiguration ), itemArray.GetValue( 0 ) );
                string pconfDescription = ApplicationUtilities.GetResourceString(_resourceManagerName, pconfValue.ToString(format));
				if ( pconfDescription == null )
                {
                    pconfDescription = ApplicationUtilities.FormatResourceString( _resourceManagerName, "{0}", pconfValue.ToString( format ) );
				}
				return pconfDescription;
			}
			return base.FormatArrayData(format, itemArray, provider);
		}

		#endregion
	}
}
