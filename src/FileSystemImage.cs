using System.IO;                                // FileStream, Stream

using DiscUtils;                                // DiscFileSystem

using DiscUtils.Ntfs;                           // NtfsFileSystem, NtfsOptions

/// <summary>Represents an NTFS disc image file system.</summary>
internal sealed class FileSystemImage : DiscFileSystemBase
{
  private string _fileName;

  /// <summary>Initializes a new instance of the FileSystemImage class.</summary>
  ///
  /// <param name="fileName">The filename of the source file.</param>
  public FileSystemImage(string fileName) : this((Stream)File.OpenRead(fileName), fileName) {}

  /// <summary>Initializes a new instance of the FileSystemImage class.</summary>
  ///
  /// <param name="stream">The stream from reading the source file.</param>
  public FileSystemImage(FileStream stream) : this((Stream)stream, stream.Name) {}

  /// <summary>Initializes a new instance of the FileSystemImage class.</summary>
  ///
  /// <param name="stream">The stream from reading the source file.</param>
  /// <param name="fileName">The filename of the source file.</param>
  public FileSystemImage(Stream stream, string fileName) : base(NtfsFileSystem_Load(stream))
  {
    _fileName = fileName;
  }

  /// <summary>
  /// This runs as the base constructor argument, before the instance exists, so it can use only its
  /// stream parameter.
  /// </summary>
  private static DiscFileSystem NtfsFileSystem_Load(Stream stream)
  {
    // Every public constructor goes through here, so each image is read as NTFS.
    NtfsFileSystem fileSystem = new NtfsFileSystem(stream);
    
    NtfsOptions ntfsOptions = fileSystem.NtfsOptions;
    // With both options off, hidden and system entries appear in listings instead of being
    // filtered out.
    ntfsOptions.HideHiddenFiles = false; 
    ntfsOptions.HideSystemFiles = false; 
    
    return fileSystem;
  }
}
