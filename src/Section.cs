using System;
using System.IO;
using System.Runtime.InteropServices;

/// <summary>
/// セクション
/// </summary>
[StructLayout(LayoutKind.Sequential)]
internal struct Section : IFormattable
{
    public string Name;
    public uint[] Offsets;
    public ColorTriplet[] Entries;
    public GridSize[][] Rows;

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
            blackBox.WriteLine(string.Format(formatProvider, ResourceStrings.GetString(826173846), Name));
            if (Offsets != null)
            {
                blackBox.Write(ResourceStrings.GetString(826173834));
                // A uint[] is not an object[], so it passes as a single argument without wrapping.
                blackBox.WriteLine(string.Format(formatProvider, defaultFormat, Offsets));
            }
            if (Entries != null)
            {
                blackBox.Write(ResourceStrings.GetString(826173865));
                // Entries is wrapped in object[] so that its elements are not spread across the
                // format arguments.
                blackBox.WriteLine(string.Format(formatProvider, defaultFormat, new object[] { Entries }));
            }
            if (Rows != null)
            {
                blackBox.Write(ResourceStrings.GetString(826172998));
                // GridSize[][] is an array of arrays and converts to object[], so it is wrapped
                // in object[] to keep its rows from becoming separate format arguments.
                blackBox.WriteLine(string.Format(formatProvider, defaultFormat, new object[] { Rows }));
            }
            unused = blackBox.ToString();
        }
        return unused;
    }
}
