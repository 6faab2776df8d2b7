/*
 * Hands out a DiscUtils VirtualDisk through GetVirtualDisk.
 */
using DiscUtils;

internal interface IVirtualDiskSource
{
    VirtualDisk GetVirtualDisk();
}
