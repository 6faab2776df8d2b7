/*
 * Decodes byte slices for ByteArrayConverter by handing them to BigEndianReader.ReadFixedUArray.
 */
namespace ZenviNex.Converters {
	public class BigEndianUFixedArrayConverter : ByteArrayConverter {
		public BigEndianUFixedArrayConverter() {
		}

		protected override object ConvertFromByteArray(byte[] value, int startIndex, int count) {
			return BigEndianReader.ReadFixedUArray(value, startIndex, count);
		}
	}
}
