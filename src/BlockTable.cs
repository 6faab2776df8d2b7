/*
 * Holds one record of four byte channels, nine Fixed16 slots, a width and height, and three
 * two-dimensional ushort grids, and turns it into multi-line text through IFormattable. ToString
 * first writes the first three channels and then all nine slots, using format strings fetched from
 * ResourceStrings by id. It then writes each grid that is not null after its own label, using a
 * format string built from the caller's format.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;

/// <summary>
/// ブロックテーブル
/// </summary>
[StructLayout(LayoutKind.Sequential)]
internal struct BlockTable : IFormattable
{
    public byte Channel0;
    public byte Channel1;
    public byte Channel2;
    public byte Channel3;
    public Fixed16 Slot0;
    public Fixed16 Slot1;
    public Fixed16 Slot2;
    public Fixed16 Slot3;
    public Fixed16 Slot4;
    public Fixed16 Slot5;
    public Fixed16 Slot6;
    public Fixed16 Slot7;
    public Fixed16 Slot8;
    public ushort Width;
    public ushort Height;
    public ushort[,] Grid0;
    public ushort[,] Grid1;
    public ushort[,] Grid2;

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
            // The caller's format is combined with argument index 0, so each grid below fills the
            // single {0} placeholder with that format applied.
            string defaultFormat = ZenviNex.ApplicationUtilities.CreateFormatString(format, new object[] { 0 });

            // 数値
            blackBox.WriteLine(string.Format(formatProvider, ResourceStrings.GetString(826172977),
                this.Channel0, this.Channel1, this.Channel2));

            // All nine slots are passed as format arguments 0 through 8, in slot order.
            blackBox.WriteLine(string.Format(formatProvider, ResourceStrings.GetString(826173176),
                Slot0, Slot1, Slot2, Slot3, Slot4, Slot5, Slot6, Slot7, Slot8));

            // 配列
            if (this.Grid0 != null)
            {
                blackBox.Write(ResourceStrings.GetString(826173256));
                // A ushort[,] cannot convert to object[], so it becomes the one format argument
                // instead of being spread out.
                blackBox.WriteLine(string.Format(formatProvider, defaultFormat, this.Grid0));
            }
            if (this.Grid1 != null)
            {
                blackBox.Write(ResourceStrings.GetString(826173285));
                blackBox.WriteLine(string.Format(formatProvider, defaultFormat, this.Grid1));
            }
            if (this.Grid2 != null)
            {
                blackBox.Write(ResourceStrings.GetString(826173201));
                blackBox.WriteLine(string.Format(formatProvider, defaultFormat, this.Grid2));
            }
            // The text is captured while the writer is still open, because it is disposed when the
            // using block ends.
            unused = blackBox.ToString();
        }
        return unused;
    }
}
