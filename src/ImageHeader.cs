/*
 * Holds an image header with a version, flags and an array of Section records. ToString writes the
 * version and, when sections are present, a label followed by the section array formatted with a
 * format built from the caller's format.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;

/// <summary>
/// 画像ヘッダー
/// </summary>
[StructLayout(LayoutKind.Sequential)]
internal struct ImageHeader : IFormattable
{
    public ushort Version;
    public ushort Flags;
    public Section[] Sections;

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
            // Only Version goes into this line; Flags is not part of the text.
            blackBox.WriteLine(string.Format(formatProvider, ResourceStrings.GetString(826173055), Version));
            if (Sections != null)
            {
                blackBox.Write(ResourceStrings.GetString(826173035));
                // Section is a struct, so Section[] cannot convert to object[] and is passed as
                // one format argument.
                blackBox.WriteLine(string.Format(formatProvider, defaultFormat, Sections));
            }
            unused = blackBox.ToString();
        }
        return unused;
    }
}
