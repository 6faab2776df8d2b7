/*
 * Converts between strings and ASCII byte arrays on top of the standard string converter.
 * ConvertFromBytes decodes a slice of a larger buffer, and ConvertFrom sends a whole byte array
 * through that same method.
 */
using System;
using System.IO;
using System.Text;
using System.Globalization;
using System.ComponentModel;

namespace ZenviNex.Converters {
	public class AsciiTypeConverter : StringConverter, IByteArrayConverter {
		public AsciiTypeConverter() {
		}

		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType) {
			if(sourceType == typeof(byte[])) {
				return true;
			}
			return base.CanConvertFrom(context, sourceType);
		}

		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType) {
			if(destinationType == typeof(byte[])) {
				return true;
			}
			return base.CanConvertTo(context, destinationType);
		}

		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value) {
			byte[] data = value as byte[];

			if(data != null) {
				return this.ConvertFromBytes(data, 0, data.Length);
			} else {
				return base.ConvertFrom(context, culture, value);
			}
		}

		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType) {
			if(destinationType == typeof(byte[])) {
				if(value == null) {
					return null;
				} else {
					if(value is byte[]) {
						return value;
					}

					// Writes the value's text followed by one NUL byte, and Encoding.ASCII writes
					// characters outside ASCII as '?'.
					using(MemoryStream stream = new MemoryStream()) {
						using(StreamWriter writer = new StreamWriter(stream, Encoding.ASCII)) {
							writer.Write(value);
							writer.Write('\0');
							writer.Flush();
							return stream.ToArray();
						}
					}
				}
			} else {
				return base.ConvertTo(context, culture, value, destinationType);
			}
		}

		/// <summary>
		/// Decodes count bytes from startIndex and strips trailing NULs, so the four bytes 'H',
		/// 'I', 0, 0 give "HI", and bytes above 127 decode as '?'.
		/// </summary>
		public object ConvertFromBytes(byte[] value, int startIndex, int count) {
			return Encoding.ASCII.GetString(value, startIndex, count).TrimEnd(new char[] { '\0' });
		}
	}
}
