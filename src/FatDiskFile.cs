using System.IO;
using DiscUtils.Fat;

/// <summary>
/// Reads a FAT disk image through DiscUtils; the wrapped stream is handed to FatFileSystem and read
/// from there on.
/// </summary>
sealed class FatDiskFile: DiscFileSystemBase
{
	private string fileName;
	/// <summary>
	/// Opens the file read-only; the stream is not disposed here, so it must stay open while the
	/// file system is in use.
	/// </summary>
	public FatDiskFile(string filePath) : this(File.OpenRead(filePath), filePath) {}
	/// <summary>
	/// Takes the display name from FileStream.Name, which is the path the stream was opened with.
	/// </summary>
	public FatDiskFile(FileStream stream) : this(stream, stream.Name) {}
	public FatDiskFile(Stream stream, string fileName) :
		base(new FatFileSystem(stream)) {
		this.fileName = fileName;
	}
}
