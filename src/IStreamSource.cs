/*
 * Gives access to its data by opening a Stream on request.
 */
using System.IO;

internal interface IStreamSource
{
    Stream OpenStream();
}
