/*
 * Decodes byte slices for ByteArrayConverter by handing them to BigEndianReader.ReadUInt64Array.
 */
namespace ZenviNex.Converters {
	public class BigEndianULongArrayConverter : ByteArrayConverter {
		public BigEndianULongArrayConverter() {
		}

		protected override object ConvertFromByteArray(byte[] value, int startIndex, int count) {
			return BigEndianReader.ReadUInt64Array(value, startIndex, count);
		}
	}
}
