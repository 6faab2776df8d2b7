/*
 * Loads a resource stream whole into bytes through LoadFromStream, and adds helpers that read XML
 * from a stream and write indented XML to a text writer.
 */
using System.IO;
using System.Xml;

internal sealed class XmlResourceFile : BinaryDocumentBase
{
	public XmlResourceFile(byte[] data) : base(data, 0)
	{
	}

	public static IBlockSource Load(Stream stream)
	{
		return LoadFromStream(stream, null, null);
	}

	public static IBlockSource LoadFromStream(Stream stream, string path, ProcessCallback status)
	{
		byte[] dataBytes = FileUtilities.ReadStreamWithProgress(stream, path, status);
		if (dataBytes is null)
		{
			return null;
		}
		return new XmlResourceFile(dataBytes);
	}

	public static IBlockSource LoadFromPath(string path)
	{
		return LoadFromFile(path, null);
	}

	public static IBlockSource LoadFromFile(string path, ProcessCallback status)
	{
		IBlockSource dto = null;
		using (Stream stream = File.OpenRead(path))
		{
			dto = LoadFromStream(stream, path, status);
		}
		return dto;
	}

	protected XmlReader CreateXmlReader(Stream from)
	{
		XmlTextReader xmlTextReader = new XmlTextReader(from);
		// With no resolver, external DTDs and entities named in the document are not fetched while
		// reading.
		xmlTextReader.XmlResolver = null;
		return xmlTextReader;
	}

	protected XmlWriter CreateXmlWriter(TextWriter to)
	{
		XmlTextWriter xmlTextWriter = new XmlTextWriter(to);
		// Indented output puts each child element on its own nested line.
		xmlTextWriter.Formatting = Formatting.Indented;
		return xmlTextWriter;
	}
}
