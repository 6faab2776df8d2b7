using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential)]
sealed class LanguageLayout
{
    public short FirstValue;
    public short SecondValue;
    public short ThirdValue;
}
