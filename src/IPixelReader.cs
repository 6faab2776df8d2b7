/// <summary>
/// Returns pixel bytes for a starting row and a count, both 16-bit unsigned.
/// </summary>
internal interface IPixelReader
{
    byte[] ReadPixels(ushort row, ushort count);
}
