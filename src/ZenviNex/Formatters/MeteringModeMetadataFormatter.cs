/*
 * Turns a one-element array into a MeteringMode description from the MeteringModeResources
 * manager, with the "{0} Value" resource pattern as the fallback. Null throws, and longer arrays
 * use the base formatting.
 */
using System;

namespace ZenviNex.Formatters
{
	/// <summary>
	/// Summary description for  MeteringModeMetadataFormatter.
	/// </summary>
	public class MeteringModeMetadataFormatter : ObjectFormatInfo
	{
		#region Members

		private static readonly string _resourceManagerName = ApplicationUtilities.GetResourceName( typeof( MeteringModeMetadataFormatter ), @"MeteringModeResources" );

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
                MeteringMode mmValue = ( MeteringMode ) Enum.ToObject( typeof( MeteringMode ), itemArray.GetValue( 0 ) );
                // The same enum text serves as the lookup key and as the argument to the fallback
                // pattern. Only a null result reaches that fallback.
                string mmDescription = ApplicationUtilities.GetResourceString(_resourceManagerName, mmValue.ToString(format));
				if ( mmDescription == null )
                {
                    mmDescription = ApplicationUtilities.FormatResourceString( _resourceManagerName, @"{0} Value", mmValue.ToString( format ) );
				}
				return mmDescription;
			}
			return base.FormatArrayData(format, itemArray, provider);
		}

		#endregion
	}
}
