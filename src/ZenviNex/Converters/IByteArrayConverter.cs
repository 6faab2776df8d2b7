namespace ZenviNex.Converters
{
	/// <summary>
	/// Interface for classes which provide their own methods for converting 
	/// from byte arrays to strings
	/// </summary>
	public interface IByteArrayConverter
	{
		/// <summary>
		/// Converts the bytes arrays to a string.
		/// </summary>
		/// <returns>A <see cref="System.String" /> representing the converted bytes.
		/// </returns>
		/// <param name='value'>
		/// A byte array to be converted
		/// </param>
		/// <param name='startIndex'>
		/// The starting index at which to start conversion
		/// </param>
		/// <param name='count'>
		/// The number of bytes to convert
		/// </param>
		object ConvertFromBytes (byte [] value, int startIndex, int count);
	}
}
