/// <summary>
/// Gives a block of bytes and, through a separate call, its length.
/// </summary>
internal interface IBlockSource
{
    byte[] GetBytes();
    int GetLength();
}
