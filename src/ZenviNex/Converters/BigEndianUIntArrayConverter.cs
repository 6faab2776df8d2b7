/*
 * Decodes byte slices for ByteArrayConverter by handing them to BigEndianReader.ReadUInt32Array.
 */
namespace ZenviNex.Converters {
	public class BigEndianUIntArrayConverter : ByteArrayConverter {
		public BigEndianUIntArrayConverter() {
		}

		protected override object ConvertFromByteArray(byte[] value, int startIndex, int count) {
			return BigEndianReader.ReadUInt32Array(value, startIndex, count);
		}
	}
}
