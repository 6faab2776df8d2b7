using System.IO;
using DiscUtils.Partitions;

/// <summary>
/// One partition of a virtual disk, given by the disk source to the set that opens its file
/// system; its content is read only as a stream.
/// </summary>
internal sealed class PartitionSource : BinaryDataView, IStreamSource
{
    private readonly PartitionInfo partition;

    private readonly string partitionName;

    public PartitionSource(PartitionInfo partition, string name, int format)
        : base(format)
    {
        this.partition = partition;
        this.partitionName = name;
    }

    public override byte[] GetBytes()
    {
        return null;
    }

    /// <summary>
    /// Each call opens a new stream over the partition, which the caller owns and must dispose.
    /// </summary>
    public Stream OpenStream()
    {
        return this.partition.Open();
    }
}
