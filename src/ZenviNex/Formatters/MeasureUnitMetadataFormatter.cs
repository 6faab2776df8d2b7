/*
 * Turns a one-element array into a MeasureUnit description from the MeasureUnitResources manager.
 * A missing entry is passed through the plain "{0}" resource pattern. Null throws, and longer
 * arrays use the base formatting.
 */
using System;

namespace ZenviNex.Formatters
{
	/// <summary>
	/// Summary description for  MeasureUnitMetadataFormatter.
	/// </summary>
	public class MeasureUnitMetadataFormatter : ObjectFormatInfo
	{
		#region Members

		private static readonly string _resourceManagerName = ApplicationUtilities.GetResourceName( typeof( MeasureUnitMetadataFormatter ), @"MeasureUnitResources" );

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
                // Enum.ToObject also converts values with no named member, so any number gets a
                // key. Under format D the key is always the digits, such as "3".
                MeasureUnit muValue = ( MeasureUnit ) Enum.ToObject( typeof( MeasureUnit ), itemArray.GetValue( 0 ) );
                string muDescription = ApplicationUtilities.GetResourceString(_resourceManagerName, muValue.ToString(format));
				if ( muDescription == null )
                {
                    muDescription = ApplicationUtilities.FormatResourceString( _resourceManagerName, "{0}", muValue.ToString( format ) );
				}
				return muDescription;
			}
			return base.FormatArrayData(format, itemArray, provider);
		}

		#endregion
	}
}
