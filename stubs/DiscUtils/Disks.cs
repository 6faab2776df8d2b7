// Stand-ins for the DiscUtils disk formats that no served package gives at 0.16.13
// (DiscUtils.Vhd, .Vmdk, .Sdi, .Xva). They read and write nothing: opening or creating one throws
// NotSupportedException, so such an image is refused where it is opened.
using System;
using System.Collections.Generic;
using System.IO;
using DiscUtils.Streams;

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

		public static Disk InitializeDynamic(Stream stream, Ownership ownsStream, long capacity, Geometry geometry)
		{
			throw new NotSupportedException("No VHD disk writer is in this build.");
		}
	}
}

namespace DiscUtils.Vmdk
{
	internal sealed class Disk : UnservedDisk
	{
		public Disk(string path, FileAccess access) : base(path, "VMDK") { }
	}
}

namespace DiscUtils.Sdi
{
	/// <summary>A System Deployment Image; opening one throws.</summary>
	internal sealed class SdiFile : IDisposable
	{
		public SdiFile(Stream stream, Ownership ownership)
		{
			throw new NotSupportedException("No SDI reader is in this build.");
		}

		public IEnumerable<Section> Sections { get { throw new NotSupportedException(); } }

		public Stream OpenSection(int index) { throw new NotSupportedException(); }

		public void Dispose() { }
	}

	internal sealed class Section
	{
		public int Index { get { throw new NotSupportedException(); } }
		public byte PartitionType { get { throw new NotSupportedException(); } }
		public string SectionType { get { throw new NotSupportedException(); } }
		public long Length { get { throw new NotSupportedException(); } }
	}
}

namespace DiscUtils.Xva
{
	/// <summary>An XVA virtual machine export; opening one throws.</summary>
	internal sealed class VirtualMachine : IDisposable
	{
		public VirtualMachine(Stream stream, Ownership ownership)
		{
			throw new NotSupportedException("No XVA reader is in this build.");
		}

		public IEnumerable<Disk> Disks { get { throw new NotSupportedException(); } }

		public void Dispose() { }
	}

	/// <summary>One disk of an XVA virtual machine.</summary>
	internal abstract class Disk : UnservedDisk
	{
		protected Disk() : base(null, "XVA") { }
		public string Uuid { get { throw new NotSupportedException(); } }
		public string DisplayName { get { throw new NotSupportedException(); } }
	}
}
