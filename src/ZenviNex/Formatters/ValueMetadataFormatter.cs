/*
 * Writes a single element through a composite format built from format, with the element as
 * argument 0. Arrays of other lengths use the inherited formatting.
 */
using System;

namespace ZenviNex.Formatters {
	/// -------------------------------------------------------------------------------------------
	/// <summary>	Value metadata formatter. </summary>
	/// -------------------------------------------------------------------------------------------
	public class ValueMetadataFormatter : ObjectFormatInfo {
		public ValueMetadataFormatter() : base() {
		}

		protected override string FormatArrayData(string format, System.Array itemArray, System.IFormatProvider provider) {

			if (itemArray == null) { throw new System.ArgumentNullException("itemArray"); }

			if (itemArray.GetLength(0) == 1) {
				// The element is passed as the object GetValue returns, so its own formatting
				// applies.
				return string.Format(provider, ApplicationUtilities.CreateFormatString(format, new object[] { 0 }), itemArray.GetValue(0));
			}
			return base.FormatArrayData(format, itemArray, provider);
		}

	}
}
