/*
 * Reinterprets raw byte buffers as arrays of numbers, rationals and colours. The integer and
 * floating-point readers copy the bytes unchanged with Buffer.BlockCopy, so each element takes the
 * machine's native byte order. The rational and colour readers walk the buffer in fixed-size
 * groups through BitConverter, which also uses native order.
 */
using System;
using System.Text;
using System.Drawing;

namespace ZenviNex {
	/// <summary>
	/// Provides utility methods for the manipulation of arrays.
	/// </summary>
	public sealed class ArrayUtilities {
		private ArrayUtilities() {
		}

		/// <summary>
		/// Keeps each byte's bit pattern, so 200 becomes -56 and 127 stays 127.
		/// </summary>
		internal static sbyte[] ToSByteArray(byte[] value) {
			if(value == null) {
				throw new ArgumentNullException(ResourceStrings.GetString(826179144));
			}

			sbyte[] array = new sbyte[value.Length];
			Buffer.BlockCopy(value, 0, array, 0, value.Length);

			return array;
		}

		internal static ushort[] ToUShortArray(byte[] value) {
			if(value == null) {
				throw new ArgumentNullException(ResourceStrings.GetString(826179144));
			}

			// The element count is the byte count halved and rounded down, so 6 bytes give 3
			// values.
			ushort[] array = new ushort[value.Length / 2];
			Buffer.BlockCopy(value, 0, array, 0, value.Length);

			return array;
		}

		public static short[] ReadShortArray(byte[] value) {
			if(value == null) {
				throw new ArgumentNullException(ResourceStrings.GetString(826179144));
			}

			short[] array = new short[value.Length / 2];
			Buffer.BlockCopy(value, 0, array, 0, value.Length);

			return array;
		}

		internal static uint[] ToUIntArray(byte[] value) {
			if(value == null) {
				throw new ArgumentNullException(ResourceStrings.GetString(826179144));
			}

			uint[] array = new uint[value.Length / 4];
			Buffer.BlockCopy(value, 0, array, 0, value.Length);

			return array;
		}

		public static int[] ReadIntArray(byte[] value) {
			if(value == null) {
				throw new ArgumentNullException(ResourceStrings.GetString(826179144));
			}

			int[] array = new int[value.Length / 4];
			Buffer.BlockCopy(value, 0, array, 0, value.Length);

			return array;
		}

		public static float[] ReadFloatArray(byte[] value) {
			if(value == null) {
				throw new ArgumentNullException(ResourceStrings.GetString(826179144));
			}

			float[] array = new float[value.Length / 4];
			Buffer.BlockCopy(value, 0, array, 0, value.Length);

			return array;
		}

		public static double[] ReadDoubleArray(byte[] value) {
			if(value == null) {
				throw new ArgumentNullException(ResourceStrings.GetString(826179144));
			}

			double[] array = new double[value.Length / 8];
			Buffer.BlockCopy(value, 0, array, 0, value.Length);

			return array;
		}

		/// <summary>
		/// Each 8-byte group supplies two unsigned 32-bit values as the first and second
		/// constructor arguments. A trailing group shorter than 8 bytes is ignored because the
		/// count rounds down.
		/// </summary>
		public static Rational[] ReadRationalArray(byte[] value) {
			if(value == null) {
				throw new ArgumentNullException(ResourceStrings.GetString(826179144));
			}

			Rational[] array = new Rational[value.Length / 8];
			for(int i = 0, o = 0; i < array.Length; i++, o += 8) {
				array[i] = new Rational(BitConverter.ToUInt32(value, o), BitConverter.ToUInt32(value, o + 4));
			}

			return array;
		}

		/// <summary>
		/// Uses the same layout as ReadRationalArray, but both 32-bit values are read as signed.
		/// </summary>
		public static SRational[] ReadSRationalArray(byte[] value) {
			if(value == null) {
				throw new ArgumentNullException(ResourceStrings.GetString(826179144));
			}
			SRational[] array = new SRational[value.Length / 8];
			for(int i = 0, o = 0; i < array.Length; i++, o += 8) {
				array[i] = new SRational(BitConverter.ToInt32(value, o), BitConverter.ToInt32(value, o + 4));
			}
			return array;
		}

		/// <summary>
		/// Each 4 bytes become one 32-bit integer for Color.FromArgb, whose top byte is alpha. On a
		/// little-endian machine the hex bytes 10 20 30 FF read as FF302010, which gives alpha FF,
		/// red 30, green 20 and blue 10.
		/// </summary>
		public static Color[] ReadPaletteArray(byte[] value) {
			if(value == null) {
				throw new ArgumentNullException(ResourceStrings.GetString(826179144));
			}
			Color[] array = new Color[value.Length / 4];
			for(int i = 0, o = 0; i < array.Length; i++, o += 4) {
				array[i] = Color.FromArgb(BitConverter.ToInt32(value, o));
			}
			return array;
		}
	}
}
