using System;
using System.Runtime.InteropServices;
using Xunit;
using ZenviNex.TwainLib;

// Scanning through TWAIN: the scan job as MainForm.RunAboutCommand runs it, and the TWAIN
// containers (TW_ONEVALUE, TW_RANGE, TW_ENUMERATION, TW_FIX32) that SharedVariant and Point16
// read and write for MessageProcessor.
public class ScanTests
{
    // RunAboutCommand makes a TwainScanner for ObservingCommand; the scanner's file-name list is a
    // hidden string read when the class is first used, so the run stops there.
    [Fact]
    public void TheScanJobStopsAtTheScannersHiddenFileNameList()
    {
        var stop = Assert.Throws<TypeInitializationException>(() => new TwainScanner(IntPtr.Zero,
            "ZenviNex", "Debug", "ZenviNex", "ZenviNex", "1.0.0", null));
        Assert.Equal("TwainScanner", stop.TypeName);
        Assert.IsType<ArgumentNullException>(stop.InnerException);
    }

    // TW_FIX32: a signed whole part and an unsigned fraction in 1/65536; -1.25 is -2 + 0xC000.
    [Fact]
    public void Fix32ValuesAreWholeAndFraction()
    {
        var fix = new Point16();
        fix.SetFromValue(-1.25f);
        Assert.Equal(-2, fix.X);
        Assert.Equal(0xC000, fix.Y);
        Assert.Equal(-1.25f, fix.GetValue());

        // A one-value container: the type code (TWTY_FIX32 = 7) at 0, whole and fraction from 2.
        using (var value = new SharedVariant(CapabilityCode.ICAP_XRESOLUTION, SelectionKind.One))
        {
            value.WriteValue(DataTypeCode.Fix32, 300.5f);
            Assert.Equal(7, Marshal.ReadInt16(value.Handle, 0));
            Assert.Equal(300, Marshal.ReadInt16(value.Handle, 2));
            Assert.Equal(0x8000, (ushort)Marshal.ReadInt16(value.Handle, 4));
            Assert.Equal(300.5f, value.ReadValue());
        }
    }

    // A one value as ConfigureScan sets the transfer mechanism: TWTY_UINT16 and a 32-bit item.
    [Fact]
    public void OneValueHoldsItsTypeAndItem()
    {
        using (var value = new SharedVariant(CapabilityCode.ICAP_XFERMECH, SelectionKind.One))
        {
            value.WriteValue(DataTypeCode.UInt16, TwXfermechType.MEMORY);
            Assert.Equal(4, Marshal.ReadInt16(value.Handle, 0));
            Assert.Equal(2, Marshal.ReadInt32(value.Handle, 2));
            Assert.Equal(TwXfermechType.MEMORY, (TwXfermechType)Enum.ToObject(typeof(TwXfermechType), value.ReadValue()));
        }
    }

    // TW_RANGE as a source fills it: type, minimum, maximum, step, default and current value at
    // 0, 2, 6, 10, 14 and 18; writing a value sets the current one.
    [Fact]
    public void RangeReadsItsFiveValuesAndWritesTheCurrentOne()
    {
        using (var value = new SharedVariant(CapabilityCode.ICAP_BRIGHTNESS, SelectionKind.Range))
        {
            value.Handle = Source(5, 10, 600, 10, 300, 200);
            var range = (SlotHolder)value.ReadValue();
            Assert.Equal(10, range.GetFourth());
            Assert.Equal(600, range.GetThird());
            Assert.Equal(10, range.GetFifth());
            Assert.Equal(300, range.GetSecond());
            Assert.Equal(200, range.GetFirst());

            value.WriteValue(DataTypeCode.UInt32, 400);
            Assert.Equal(400, ((SlotHolder)value.ReadValue()).GetFirst());
            Assert.Equal(10, ((SlotHolder)value.ReadValue()).GetFourth());
        }
    }

    // TW_ENUMERATION as a source fills it for the transfer mechanisms: type, count, current and
    // default index, then the items; writing a value makes the matching item the current one.
    [Fact]
    public void EnumerationListsItsItemsAndSelectsTheWrittenOne()
    {
        using (var value = new SharedVariant(CapabilityCode.ICAP_XFERMECH, SelectionKind.Enum))
        {
            value.Handle = Source(4, 3, 0, 0);
            Marshal.WriteInt16(value.Handle, 14, 0);
            Marshal.WriteInt16(value.Handle, 16, 1);
            Marshal.WriteInt16(value.Handle, 18, 2);
            var list = (ValueArray)value.ReadValue();
            Assert.Equal(new object[] { (short)0, (short)1, (short)2 }, list.GetItems());

            value.WriteValue(DataTypeCode.UInt16, TwXfermechType.MEMORY);
            Assert.Equal(2, Marshal.ReadInt32(value.Handle, 6));
            value.WriteValue(DataTypeCode.UInt16, 9);
            Assert.Equal(2, Marshal.ReadInt32(value.Handle, 6));
        }

        // Fix32 items are 4 bytes apart and frames 16; the count stays as the source wrote it.
        var resolutions = new SharedVariant(CapabilityCode.ICAP_XRESOLUTION, SelectionKind.Enum);
        using (resolutions)
        {
            resolutions.Handle = Source(7, 2, 0, 0, 100, 200);
            resolutions.WriteValue(DataTypeCode.Fix32, 200f);
            Assert.Equal(2, Marshal.ReadInt32(resolutions.Handle, 2));
            Assert.Equal(1, Marshal.ReadInt32(resolutions.Handle, 6));
        }
        // A disposed container holds no block, so a second Dispose frees nothing.
        Assert.Equal(IntPtr.Zero, resolutions.Handle);
        var frame = new PointQuad();
        frame.Right.X = 8;
        frame.Bottom.X = 11;
        using (var frames = new SharedVariant(CapabilityCode.ICAP_FRAMES, SelectionKind.Enum))
        {
            frames.Handle = Source(8, 2, 0, 0);
            frame.SetInPtrAt(frames.Handle, 30);
            frames.WriteValue(DataTypeCode.Frame, frame);
            Assert.Equal(1, Marshal.ReadInt32(frames.Handle, 6));
        }
        // TW_ARRAY: type, count, then the items from 6.
        using (var frames = new SharedVariant(CapabilityCode.ICAP_FRAMES, SelectionKind.Array))
        {
            frames.Handle = Source(8, 2);
            frame.SetInPtrAt(frames.Handle, 22);
            Assert.Equal(new object[] { new PointQuad(), frame }, (object[])frames.ReadValue());
        }
        // Strings are as far apart as their width (TW_STR32: 34 bytes).
        using (var captions = new SharedVariant(CapabilityCode.CAP_CAPTION, SelectionKind.Array))
        {
            captions.Handle = Source(9, 2);
            Marshal.Copy(System.Text.Encoding.ASCII.GetBytes("front"), 0, captions.Handle + 6, 5);
            Marshal.Copy(System.Text.Encoding.ASCII.GetBytes("back"), 0, captions.Handle + 40, 4);
            Assert.Equal(new[] { "front", "back" }, (string[])captions.ReadValue());
        }
        // TWTY_INT16 items are signed, so a negative one can be selected.
        using (var levels = new SharedVariant(CapabilityCode.ICAP_BRIGHTNESS, SelectionKind.Enum))
        {
            levels.Handle = Source(1, 2, 0, 0);
            Marshal.WriteInt16(levels.Handle, 16, -3);
            levels.WriteValue(DataTypeCode.Int16, -3);
            Assert.Equal(1, Marshal.ReadInt32(levels.Handle, 6));
        }
    }

    // A container block as a data source allocates it: the 16-bit type, then 32-bit fields.
    private static IntPtr Source(short type, params int[] fields)
    {
        IntPtr block = NativeMethods.GlobalAlloc(0x0002 | 0x0040, 1028);
        Marshal.WriteInt16(block, 0, type);
        for (int i = 0; i < fields.Length; i++)
        {
            Marshal.WriteInt32(block, 2 + i * 4, fields[i]);
        }
        return block;
    }
}
