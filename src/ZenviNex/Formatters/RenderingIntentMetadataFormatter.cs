/*
 * Turns a one-element array into a RenderingIntent description from the RenderingIntentResources
 * manager, falling back to the "{0} Value" resource pattern. Null throws, and longer arrays use
 * the base formatting.
 */
using System;

namespace ZenviNex.Formatters
{
	/// <summary>
	/// Summary description for  RenderingIntentMetadataFormatter.
	/// </summary>
	public class RenderingIntentMetadataFormatter : ObjectFormatInfo
	{
		#region Members

		private static readonly string _resourceManagerName = ApplicationUtilities.GetResourceName( typeof( RenderingIntentMetadataFormatter ), @"RenderingIntentResources" );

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
                // The format must be null, empty or an enum format (G, D, X, F), since it goes to
                // the enum's ToString.
                RenderingIntent riValue = ( RenderingIntent ) Enum.ToObject( typeof( RenderingIntent ), itemArray.GetValue( 0 ) );
                // Only a null from GetResourceString reaches the fallback. An empty string is
                // returned as it is.
                string riDescription = ApplicationUtilities.GetResourceString(_resourceManagerName, riValue.ToString(format));
				if ( riDescription == null )
                {
                    riDescription = ApplicationUtilities.FormatResourceString( _resourceManagerName, @"{0} Value", riValue.ToString( format ) );
				}
				return riDescription;
			}
			return base.FormatArrayData(format, itemArray, provider);
		}

		#endregion
	}
}
