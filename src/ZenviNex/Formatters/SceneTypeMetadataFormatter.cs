/*
 * Renders a single scene type byte as fixed English text without any resource lookup. A value of 1
 * gives "Direct photographed image", and anything else gives "Unknown:" followed by the byte
 * formatted with format and provider. Other lengths use the inherited formatting.
 */
using System;

namespace ZenviNex.Formatters {
	/// -------------------------------------------------------------------------------------------
	/// <summary>	Scene type metadata formatter. </summary>
	/// -------------------------------------------------------------------------------------------
	public class SceneTypeMetadataFormatter : ObjectFormatInfo {
		public SceneTypeMetadataFormatter() : base() {
		}

		protected override string FormatArrayData(string format, System.Array itemArray, System.IFormatProvider provider) {

			if (itemArray == null) { throw new System.ArgumentNullException("itemArray"); }

			if (itemArray.GetLength(0) == 1) {
				// Convert.ToByte throws for values outside 0 to 255. A value of 2, for example,
				// gives "Unknown:2" when no format is given.
				byte val = System.Convert.ToByte(itemArray.GetValue(0));
				switch (val) {
					case 0x01:
						return "Direct photographed image";
					default:
						return string.Format(provider, "Unknown:{0}", val.ToString(format, provider));
				}
			}
			return base.FormatArrayData(format, itemArray, provider);
		}

	}
}
