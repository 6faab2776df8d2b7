using System;
using System.IO;
using System.Resources;

using ZenviNex;

#region ResourceLoader3 Class

/// <summary>
/// Provides a binary document whose data is read from a file or a stream.
/// </summary>
internal sealed class ResourceLoader3 : BinaryDocumentBase
{
    #region Constructors and Destructor

    /// <summary>
    /// Wraps bytes already read into memory; the whole buffer is used, starting at offset zero.
    /// </summary>
    public ResourceLoader3(byte[] data)
        : base(data, 0)
    {
    }

    /// <summary>
    /// Initializes the new instance of <b>ResourceLoader3</b> using
    /// the specified file name.
    /// </summary>
    /// <param name="fileName">
    /// A string which contains the name of the file of the resource data.
    /// </param>
    /// <returns>
    /// An instance of <b>ResourceLoader3</b>.
    /// </returns>
    public static IBlockSource FromFile(string fileName)
    {
        return LoadFromFile(fileName, null);
    }

    /// <summary>
    /// The file stays open only while it is read, and is closed even when reading throws.
    /// </summary>
    public static IBlockSource LoadFromFile(string fileName, ProcessCallback callback)
    {
        IBlockSource res = null;

        using (Stream stream = File.OpenRead(fileName))
        {
            res = LoadFromStream(stream, fileName, callback);
        }
        return res;
    }

    public static IBlockSource FromStream(Stream stream)
    {
        return LoadFromStream(stream, null, null);
    }

    /// <summary>
    /// Initializes the new instance of <b>ResourceLoader3</b> using
    /// the specified stream.
    /// </summary>
    /// <param name="stream">
    /// A <see cref="Stream"/> which containing the resource data
    /// as serial, linear form.
    /// </param>
    /// <param name="fileName">
    /// A string which contains the name of the file of the resource data.
    /// </param>
    /// <param name="callback">
    /// A callback which receives the reading progress.
    /// </param>
    /// <returns>
    /// An instance of <b>ResourceLoader3</b>.
    /// </returns>
    public static IBlockSource LoadFromStream(Stream stream, string fileName, ProcessCallback callback)
    {
		// A null result means the reader produced no data, for example after the callback
		// cancelled; callers then get null rather than an empty document.
		byte []resData = FileUtilities.ReadStreamWithProgress(stream,
			fileName, callback);

        if (resData == null)
        {
            return null;
        }

        return new ResourceLoader3(resData);
    }

    #endregion
    #region Operations

    /// <summary>
    /// Serializable values and null go to the writer unchanged; a non-serializable stream is first
    /// copied into memory; any other value is passed through as is.
    /// </summary>
    private static void AddResource(IResourceWriter resourceWriter,
        string resName, object resBytes)
    {
        if (resBytes == null || resBytes.GetType().IsSerializable)
        {
            resourceWriter.AddResource(resName, resBytes);

            return;
        }

		Stream stream = resBytes as Stream;
		if (stream != null)
		{
			ExtractionProgress progress = new ExtractionProgress(resName);
			// The progress starts out marked as cancelled before the copy begins.
			progress.SetCancelled(true);

			// The writer is handed the memory stream rewound to its start; it stays open
			// so the writer can read it when the output is generated.
			Stream tempStream = new MemoryStream();
			StreamCopier copier = new StreamCopier(stream);
			copier.CopyTo(tempStream, progress, null);
			tempStream.Position = 0;
			resourceWriter.AddResource(resName, (object)tempStream);
		}
		else
		{
			resourceWriter.AddResource(resName, resBytes);
		}
    }

    #endregion
}

#endregion
