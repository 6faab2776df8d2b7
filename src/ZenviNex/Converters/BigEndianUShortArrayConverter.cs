/*
 * Decodes byte slices for ByteArrayConverter by handing them to BigEndianReader.ReadUInt16Array.
 */
namespace ZenviNex.Converters {
	public class BigEndianUShortArrayConverter : ByteArrayConverter {
		public BigEndianUShortArrayConverter() {
		}

		protected override object ConvertFromByteArray(byte[] value, int startIndex, int count) {
			return BigEndianReader.ReadUInt16Array(value, startIndex, count);
		}
	}
}
