/*
 * Turns a one-element array into a NewSubfileType description from the NewSubfileTypeResources
 * manager, falling back to the "{0} Value" resource pattern. Null throws, and longer arrays use
 * the base formatting.
 */
using System;

namespace ZenviNex.Formatters
{
	/// <summary>
	/// Summary description for  NewSubfileTypeMetadataFormatter.
	/// </summary>
	public class NewSubfileTypeMetadataFormatter : ObjectFormatInfo
	{
		#region Members

		private static readonly string _resourceManagerName = ApplicationUtilities.GetResourceName( typeof( NewSubfileTypeMetadataFormatter ), @"NewSubfileTypeResources" );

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
                // The format goes to the enum's ToString, so only null, empty, G, D, X or F (in
                // either case) are accepted. D gives the numeric key.
                NewSubfileType nstValue = ( NewSubfileType ) Enum.ToObject( typeof( NewSubfileType ), itemArray.GetValue( 0 ) );
                string nstDescription = ApplicationUtilities.GetResourceString(_resourceManagerName, nstValue.ToString(format));
				if ( nstDescription == null )
                {
                    nstDescription = ApplicationUtilities.FormatResourceString( _resourceManagerName, @"{0} Value", nstValue.ToString( format ) );
				}
				return nstDescription;
			}
			return base.FormatArrayData(format, itemArray, provider);
		}

		#endregion
	}
}
