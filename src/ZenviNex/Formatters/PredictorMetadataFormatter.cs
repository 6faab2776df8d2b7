/*
 * Turns a one-element array into a Predictor description from the PredictorResources manager,
 * falling back to the "{0} Value" resource pattern. Null throws, and longer arrays use the base
 * formatting.
 */
using System;

namespace ZenviNex.Formatters
{
	/// <summary>
	/// Summary description for  PredictorMetadataFormatter.
	/// </summary>
	public class PredictorMetadataFormatter : ObjectFormatInfo
	{
		#region Members

        private static readonly string _resourceManagerName = ApplicationUtilities.GetResourceName(typeof(PredictorMetadataFormatter), @"PredictorResources");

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
                // Values without a named member still convert. Under format D, any value, named or
                // not, is looked up by its digits, such as "2".
                Predictor prValue = ( Predictor ) Enum.ToObject( typeof( Predictor ), itemArray.GetValue( 0 ) );
                string prDescription = ApplicationUtilities.GetResourceString(_resourceManagerName, prValue.ToString(format));
				if ( prDescription == null )
                {
                    prDescription = ApplicationUtilities.FormatResourceString( _resourceManagerName, @"{0} Value", prValue.ToString( format ) );
				}
				return prDescription;
			}
			return base.FormatArrayData(format, itemArray, provider);
		}

		#endregion
	}
}
