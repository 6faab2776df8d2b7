/*
 * Receives named media values, each tagged by type, stream and index.
 */
using ZenviNex;

internal interface IMediaInfoSink
{
    void Report(string name, object value, MediaInfoType type, int stream, int index);
}
