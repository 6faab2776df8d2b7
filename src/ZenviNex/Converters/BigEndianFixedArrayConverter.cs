/*
 * Decodes byte slices for ByteArrayConverter by handing them to BigEndianReader.ReadFixedArray.
 */
namespace ZenviNex.Converters {
	public class BigEndianFixedArrayConverter : ByteArrayConverter {
		public BigEndianFixedArrayConverter() {
		}

		protected override object ConvertFromByteArray(byte[] value, int startIndex, int count) {
			return BigEndianReader.ReadFixedArray(value, startIndex, count);
		}
	}
}
