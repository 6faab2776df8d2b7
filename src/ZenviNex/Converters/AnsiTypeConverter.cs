/*
 * Converts between strings and byte arrays using Encoding.Default by adding byte[] as a source and
 * target type to the standard string converter. All other types go to the base class.
 */
using System;
using System.IO;
using System.Text;
using System.Globalization;
using System.ComponentModel;

namespace ZenviNex.Converters {
	public class AnsiTypeConverter : StringConverter {
		public AnsiTypeConverter() {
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
				// Trailing NUL characters are stripped, so a buffer "AB\0\0" reads as "AB", while
				// NULs inside the text are kept.
				return Encoding.Default.GetString(data).TrimEnd(new char[] { '\0' });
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

					// The value's text is written followed by one NUL, so "AB" becomes the bytes
					// A, B, 0. A byte array passes through unchanged and null stays null.
					using(MemoryStream stream = new MemoryStream()) {
						using(StreamWriter writer = new StreamWriter(stream, Encoding.Default)) {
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
	}
}
