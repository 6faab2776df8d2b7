/// <summary>
/// Declares a resettable state with Advance, Narrow and Shift operations on unsigned 32-bit values.
/// </summary>
internal interface IEntropyState
{
    void Reset();
    uint Advance(uint value);
    void Narrow(uint start, uint size);
    uint Shift(uint value, int bits);
}
