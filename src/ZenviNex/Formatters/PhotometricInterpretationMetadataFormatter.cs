/*
 * Turns a one-element array into a PhotometricInterpretation description from the
 * PhotometricInterpretationResources manager. A missing entry goes through the plain "{0}"
 * resource pattern. Null throws, and longer arrays use the base formatting.
 */
using System;

namespace ZenviNex.Formatters
{
	/// <summary>
	/// Summary description for  PhotometricInterpretationMetadataFormatter.
	/// </summary>
	public class PhotometricInterpretationMetadataFormatter : ObjectFormatInfo
	{
		#region Members

		private static readonly string _resourceManagerName = ApplicationUtilities.GetResourceName( typeof( PhotometricInterpretationMetadataFormatter ), @"PhotometricInterpretationResources" );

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
                // Enum.ToObject also converts values with no named member, so each number reaches
                // the resource lookup instead of failing the cast.
                PhotometricInterpretation pintValue = ( PhotometricInterpretation ) Enum.ToObject( typeof( PhotometricInterpretation ), itemArray.GetValue( 0 ) );
                string pintDescription = ApplicationUtilities.GetResourceString(_resourceManagerName, pintValue.ToString(format));
				if ( pintDescription == null )
                {
                    // This fallback has no " Value" suffix, unlike several sibling formatters.
                    pintDescription = ApplicationUtilities.FormatResourceString( _resourceManagerName, "{0}", pintValue.ToString( format ) );
				}
				return pintDescription;
			}
			return base.FormatArrayData(format, itemArray, provider);
		}

		#endregion
	}
}
