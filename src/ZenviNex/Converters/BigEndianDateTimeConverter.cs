/*
 * Builds a DateTime from six 16-bit fields in a byte array, read through BigEndianReader. Every
 * other conversion goes to the standard DateTimeConverter.
 */
using System;
using System.Globalization;
using System.ComponentModel;

namespace ZenviNex.Converters {
	public class BigEndianDateTimeConverter : DateTimeConverter, IByteArrayConverter {
		public BigEndianDateTimeConverter() {
		}

		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType) {
			if(sourceType == typeof(byte[])) {
				return true;
			}
			return base.CanConvertFrom(context, sourceType);
		}

		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value) {
			byte[] data = value as byte[];

			if(data != null) {
				return this.ConvertFromBytes(data, 0, data.Length);
			} else {
				return base.ConvertFrom(context, culture, value);
			}
		}

		/// <summary>
		/// Reads 12 bytes from startIndex in the order year, month, day, hour, minute, second, and
		/// count is not consulted. Field values outside DateTime's ranges make the constructor
		/// throw.
		/// </summary>
		public object ConvertFromBytes(byte[] value, int startIndex, int count) {
			int i = startIndex;

			short year = BigEndianReader.ReadInt16(value, i);
			short month = BigEndianReader.ReadInt16(value, i + 2);
			short day = BigEndianReader.ReadInt16(value, i + 4);
			short hour = BigEndianReader.ReadInt16(value, i + 6);
			short minute = BigEndianReader.ReadInt16(value, i + 8);
			short second = BigEndianReader.ReadInt16(value, i + 10);

			return new DateTime(year, month, day, hour, minute, second);
		}
	}
}
