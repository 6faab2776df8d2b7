/*
 * Holds a whole resource stream as bytes from offset zero and renders it as text. The load helpers
 * all funnel into LoadFromStream, passing the file path and progress callback when they are known.
 */
using System.IO;

internal sealed class RawResourceFile : BinaryDocumentBase
{
	public RawResourceFile(byte[] data) : base(data, 0)
	{
	}

	/// <summary>
	/// The bytes are a Delphi form (they begin with TPF0): its text is what BinaryTextWriter writes.
	/// </summary>
	protected override string ReadText()
	{
		using (BinaryTextWriter writer = new BinaryTextWriter(new MemoryStream(GetBytes())))
		{
			return writer.ToString();
		}
	}

	public static IBlockSource Load(Stream stream)
	{
		return LoadFromStream(stream, null, null);
	}

	public static IBlockSource LoadFromStream(Stream stream, string path, ProcessCallback status)
	{
		byte[] dataBytes = FileUtilities.ReadStreamWithProgress(stream, path, status);
		// When the read returns null, null is passed on rather than an empty document.
		if (dataBytes is null)
		{
			return null;
		}
		return new RawResourceFile(dataBytes);
	}

	public static IBlockSource LoadFromPath(string path)
	{
		return LoadFromFile(path, null);
	}

	public static IBlockSource LoadFromFile(string path, ProcessCallback status)
	{
		IBlockSource dto = null;
		// The stream is closed before the loaded document is returned.
		using (Stream stream = File.OpenRead(path))
		{
			dto = LoadFromStream(stream, path, status);
		}
		return dto;
	}
}
