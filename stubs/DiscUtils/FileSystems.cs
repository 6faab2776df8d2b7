// Stand-ins for the DiscUtils file-system readers that no served package gives at 0.16.13
// (DiscUtils.Fat, .Ntfs, .Ext, .SquashFs, .HfsPlus). They read nothing: opening one throws
// NotSupportedException, so an image of these kinds is refused where it is opened.
using System;
using System.IO;

namespace DiscUtils
{
	/// <summary>A file system whose reader is not in this build; creating one throws.</summary>
	internal abstract class UnservedFileSystem : ReadOnlyDiscFileSystem
	{
		protected UnservedFileSystem(Stream stream, string kind)
		{
			throw new NotSupportedException("No " + kind + " file-system reader is in this build.");
		}

		public override string FriendlyName { get { throw new NotSupportedException(); } }
		public override long Size { get { throw new NotSupportedException(); } }
		public override long UsedSpace { get { throw new NotSupportedException(); } }
		public override long AvailableSpace { get { throw new NotSupportedException(); } }
		public override bool DirectoryExists(string path) { throw new NotSupportedException(); }
		public override bool FileExists(string path) { throw new NotSupportedException(); }
		public override FileAttributes GetAttributes(string path) { throw new NotSupportedException(); }
		public override DateTime GetCreationTimeUtc(string path) { throw new NotSupportedException(); }
		public override DateTime GetLastAccessTimeUtc(string path) { throw new NotSupportedException(); }
		public override DateTime GetLastWriteTimeUtc(string path) { throw new NotSupportedException(); }
		public override long GetFileLength(string path) { throw new NotSupportedException(); }
		public override string[] GetDirectories(string path, string searchPattern, SearchOption searchOption) { throw new NotSupportedException(); }
		public override string[] GetFiles(string path, string searchPattern, SearchOption searchOption) { throw new NotSupportedException(); }
		public override string[] GetFileSystemEntries(string path) { throw new NotSupportedException(); }
		public override string[] GetFileSystemEntries(string path, string searchPattern) { throw new NotSupportedException(); }
		public override DiscUtils.Streams.SparseStream OpenFile(string path, FileMode mode, FileAccess access) { throw new NotSupportedException(); }
	}
}

namespace DiscUtils.Fat
{
	internal sealed class FatFileSystem : UnservedFileSystem
	{
		public FatFileSystem(Stream stream) : base(stream, "FAT") { }
		public bool ExtendedBootSignaturePresent { get { throw new NotSupportedException(); } }
	}
}

namespace DiscUtils.Ntfs
{
	internal sealed class NtfsFileSystem : UnservedFileSystem
	{
		public NtfsFileSystem(Stream stream) : base(stream, "NTFS") { }
		public NtfsOptions NtfsOptions { get; } = new NtfsOptions();
	}

	internal sealed class NtfsOptions
	{
		public bool HideHiddenFiles { get; set; }
		public bool HideSystemFiles { get; set; }
	}
}

namespace DiscUtils.Ext
{
	internal sealed class ExtFileSystem : UnservedFileSystem
	{
		public ExtFileSystem(Stream stream) : base(stream, "ext") { }
	}
}

namespace DiscUtils.SquashFs
{
	internal sealed class SquashFileSystemReader : UnservedFileSystem
	{
		public SquashFileSystemReader(Stream stream) : base(stream, "SquashFS") { }
	}
}

namespace DiscUtils.HfsPlus
{
	internal sealed class HfsPlusFileSystem : UnservedFileSystem
	{
		public HfsPlusFileSystem(Stream stream) : base(stream, "HFS+") { }
	}
}
