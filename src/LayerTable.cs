/*
 * Holds a layer table with a major and minor version, three TaggedValue arrays, Fixed16 offsets
 * and an optional extra formattable object. ToString writes the version line, then each part that
 * is not null after its own label. Arrays are formatted with a format built from the caller's
 * format, while Extra formats itself with the caller's format and provider.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;

/// <summary>
/// レイヤーテーブル
/// </summary>
[StructLayout(LayoutKind.Sequential)]
internal struct LayerTable : IFormattable
{
    public byte Major;
    public byte Minor;
    public byte Reserved0;
    public byte Reserved1;
    public TaggedValue[] Primary;
    public Fixed16[] Offsets;
    public TaggedValue[] Secondary;
    public System.IFormattable Extra;
    public TaggedValue[] Tertiary;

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
            // The two reserved bytes are not written.
            blackBox.WriteLine(string.Format(formatProvider, ResourceStrings.GetString(826173227), Major, Minor));

            if (Primary != null)
            {
                blackBox.Write(ResourceStrings.GetString(826173435));
                // Wrapping the array in object[] makes it the single {0} argument. If TaggedValue
                // is a reference type, the array would otherwise convert to object[] and its
                // elements would become separate arguments.
                blackBox.WriteLine(string.Format(formatProvider, defaultFormat, new object[] { Primary }));
            }
            if (Offsets != null)
            {
                blackBox.Write(ResourceStrings.GetString(826173332));
                // Fixed16 is a struct, so its array stays one argument without wrapping.
                blackBox.WriteLine(string.Format(formatProvider, defaultFormat, Offsets));
            }
            if (Secondary != null)
            {
                blackBox.Write(ResourceStrings.GetString(826173339));
                blackBox.WriteLine(string.Format(formatProvider, defaultFormat, new object[] { Secondary }));
            }
            if (Extra != null)
            {
                blackBox.Write(ResourceStrings.GetString(826173364));
                // Extra gets the caller's original format, not the derived defaultFormat.
                blackBox.WriteLine(Extra.ToString(format, formatProvider));
            }
            if (Tertiary != null)
            {
                blackBox.Write(ResourceStrings.GetString(826173369));
                blackBox.WriteLine(string.Format(formatProvider, defaultFormat, new object[] { Tertiary }));
            }
            unused = blackBox.ToString();
        }
        return unused;
    }
}
