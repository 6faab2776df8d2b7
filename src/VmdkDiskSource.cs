/*
 * Names a VMDK disk file and opens it read-only through DiscUtils; ToString gives an empty string.
 */
using System.IO;

using VirtualDisk = DiscUtils.VirtualDisk;

internal sealed class VmdkDiskSource : IVirtualDiskSource
{
	private readonly string fileName;

	public VmdkDiskSource(string fileName)
	{
		this.fileName = fileName;
	}

	public string GetDiskPath()
	{
		return fileName;
	}

	public override string ToString()
	{
		return string.Empty;
	}

	public VirtualDisk GetVirtualDisk()
	{
		// Each call opens a new disk object.
		return new DiscUtils.Vmdk.Disk(fileName, FileAccess.Read);
	}
}
