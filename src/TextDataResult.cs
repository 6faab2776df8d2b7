using System.Text;

/// <summary>
/// Text from the clipboard in UTF-16, held as its bytes.
/// </summary>
internal sealed class TextDataResult : BinaryDocumentBase
{
    public TextDataResult(byte[] data)
        : base(data, 0)
    {
    }

    protected override string ReadText()
    {
        return Encoding.Unicode.GetString(GetBytes()).TrimEnd('\0');
    }
}
