/*
 * Holds a chunk's raw payload, a kind byte, three flag bytes and decoded data of any type.
 * ToString writes the kind, then the data after a label when it is present.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;

/// <summary>
/// チャンク
/// </summary>
[StructLayout(LayoutKind.Sequential)]
internal struct Chunk : IFormattable
{
    public byte[] Payload;
    public byte Kind;
    public byte Flags0;
    public byte Flags1;
    public byte Flags2;
    public object Data;

    /// <summary>
    /// 文字列形式に変換する。
    /// </summary>
    /// <param name="format">書式化指定文字列</param>
    /// <param name="formatProvider">地域固有の書式化情報</param>
    /// <returns>文字列</returns>
    public string ToString(string format, System.IFormatProvider formatProvider)
    {
        string unused;
        using (StringWriter blackBox = new StringWriter())
        {
            string defaultFormat = ZenviNex.ApplicationUtilities.CreateFormatString(format, new object[] { 0 });
            // Write rather than WriteLine keeps the data label on the same line as the kind.
            blackBox.Write(string.Format(formatProvider, ResourceStrings.GetString(826173199), this.Kind));
            if (Data != null)
            {
                blackBox.Write(ResourceStrings.GetString(826173220));
                // Data is typed object, so even an array value is passed as one format argument.
                blackBox.WriteLine(string.Format(formatProvider, defaultFormat, Data));
            }
            unused = blackBox.ToString();
        }
        return unused;
    }
}
