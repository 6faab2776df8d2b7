/// <summary>
/// Declares a cloneable, disposable reader that seeks to long positions, reports its position,
/// length and end, and reads integers, byte arrays and strings.
/// </summary>
internal interface IImageStream : System.ICloneable, System.IDisposable
{
    bool IsOpen();
    bool SeekTo(long position);
    bool HasMore();
    bool IsEndOfStream();
    bool CanWrite();
    int ReadInt32();
    int ReadCount();
    int ReadFlags();
    int ReadHeaderSize();
    long GetPosition();
    long GetLength();
    byte[] ReadBytes();
    string ReadName();
    string ReadPath();
    string ReadType();
    string ReadTitle();
    string ReadDescription();
}
