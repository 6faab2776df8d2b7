/*
 * Holds a glyph record of four layer bytes, nine Fixed16 slots and three two-dimensional byte
 * maps, and turns it into multi-line text through IFormattable. ToString writes the first three
 * layers and then the nine slots with format strings fetched from ResourceStrings. It then writes
 * each map that is not null after its label, using a format built from the caller's format.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

/// <summary>
/// グリフテーブル
/// </summary>
[StructLayout(LayoutKind.Sequential)]
internal struct GlyphTable : IFormattable
{
    public byte Layer0;
    public byte Layer1;
    public byte Layer2;
    public byte Layer3;
    public Fixed16 Slot0;
    public Fixed16 Slot1;
    public Fixed16 Slot2;
    public Fixed16 Slot3;
    public Fixed16 Slot4;
    public Fixed16 Slot5;
    public Fixed16 Slot6;
    public Fixed16 Slot7;
    public Fixed16 Slot8;
    public byte[,] Map0;
    public byte[,] Map1;
    public byte[,] Map2;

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
            // Argument index 0 is combined with the caller's format, so each map is written as the
            // single {0} argument.
            string defaultFormat = ZenviNex.ApplicationUtilities.CreateFormatString(format, new object[] { 0 });
            blackBox.WriteLine(string.Format(formatProvider, ResourceStrings.GetString(826172977),
                Layer0, Layer1, Layer2));

            // The slot line uses the same resource id as the slot line in the block table, so both
            // structs print their slots the same way.
            blackBox.WriteLine(string.Format(formatProvider, ResourceStrings.GetString(826173176),
                Slot0, Slot1, Slot2, Slot3, Slot4, Slot5, Slot6, Slot7, Slot8));

            if (Map0 != null)
            {
                blackBox.Write(ResourceStrings.GetString(826173256));
                // A byte[,] cannot convert to object[], so it is passed whole as one argument.
                blackBox.WriteLine(string.Format(formatProvider, defaultFormat, Map0));
            }
            if (Map1 != null)
            {
                blackBox.Write(ResourceStrings.GetString(826173285));
                blackBox.WriteLine(string.Format(formatProvider, defaultFormat, Map1));
            }
            if (Map2 != null)
            {
                blackBox.Write(ResourceStrings.GetString(826173201));
                blackBox.WriteLine(string.Format(formatProvider, defaultFormat, Map2));
            }
            // The result is taken before the writer is disposed.
            unused = blackBox.ToString();
        }
        return unused;
    }
}
