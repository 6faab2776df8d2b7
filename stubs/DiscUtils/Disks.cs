// Stand-ins for the DiscUtils disk formats that no served package gives at 0.16.13
// (DiscUtils.Vhd, DiscUtils.Vmdk). They read nothing: opening one throws NotSupportedException,
// so such an image is refused where it is opened.
using System;
using System.IO;

namespace DiscUtils
{
	/// <summary>A virtual disk whose format reader is not in this build; creating one throws.</summary>
	internal abstract class UnservedDisk : VirtualDisk
	{
		protected UnservedDisk(string path, string kind)
		{
			throw new NotSupportedException("No " + kind + " disk reader is in this build.");
		}

		public override long Capacity { get { throw new NotSupportedException(); } }
		public override DiscUtils.Streams.SparseStream Content { get { throw new NotSupportedException(); } }
		public override VirtualDiskClass DiskClass { get { throw new NotSupportedException(); } }
		public override VirtualDiskTypeInfo DiskTypeInfo { get { throw new NotSupportedException(); } }
		public override Geometry Geometry { get { throw new NotSupportedException(); } }
		public override System.Collections.Generic.IEnumerable<VirtualDiskLayer> Layers { get { throw new NotSupportedException(); } }
		public override VirtualDisk CreateDifferencingDisk(DiscFileSystem fileSystem, string path) { throw new NotSupportedException(); }
		public override VirtualDisk CreateDifferencingDisk(string path) { throw new NotSupportedException(); }
	}
}

namespace DiscUtils.Vhd
{
	internal sealed class Disk : UnservedDisk
	{
		public Disk(string path, FileAccess access) : base(path, "VHD") { }
	}
}

namespace DiscUtils.Vmdk
{
	internal sealed class Disk : UnservedDisk
	{
		public Disk(string path, FileAccess access) : base(path, "VMDK") { }
	}
}
