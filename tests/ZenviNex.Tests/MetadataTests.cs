using System;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using Xunit;
using ZenviNex;

public class MetadataTests
{
    // The formatters are created the way the tag table names them (ImageMetadataAssembler).
    static IFormatProvider Formatter(string name)
    {
        return (IFormatProvider)Activator.CreateInstance(Type.GetType("ZenviNex.Formatters." + name + ", ZenviNex", true));
    }

    static byte[] LittleEndian(params int[] values)
    {
        return values.SelectMany(BitConverter.GetBytes).ToArray();
    }

    [Fact]
    public void FormattersFormatTheTagValuesTheyAreHanded()
    {
        Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
        // APEX shutter speed 7 (an SRATIONAL tag) is an exposure time of 1/128 s.
        Assert.Equal("1/128 sec", string.Format(Formatter("ShutterSpeedMetadataFormatter"), "{0}", ArrayUtilities.ReadSRationalArray(LittleEndian(14, 2))));
        // A negative value is an exposure of more than a second: -2 is 4 s.
        Assert.Equal("4 sec", string.Format(Formatter("ShutterSpeedMetadataFormatter"), "{0}", ArrayUtilities.ReadSRationalArray(LittleEndian(-4, 2))));
        // A signed tag (SSHORT) keeps its sign.
        Assert.Equal("-5", string.Format(Formatter("NumericMetadataFormatter"), "{0}", new short[] { -5 }));
        // APEX aperture 4 (a RATIONAL tag) is f/4, the square root of 2 to the 4th.
        Assert.Equal("f/4.0", string.Format(Formatter("ApertureMetadataFormatter"), "{0:0.0}", ArrayUtilities.ReadRationalArray(LittleEndian(8, 2))));
        // An enum-valued tag is shown by its text; a value with no member by the fallback text.
        Assert.Equal("D65", string.Format(Formatter("LightSourceMetadataFormatter"), "{0}", new ushort[] { 21 }));
        Assert.Equal("Unknown (7)", string.Format(Formatter("LightSourceMetadataFormatter"), "{0}", new ushort[] { 7 }));
        Assert.Equal("Center weighted average", string.Format(Formatter("MeteringModeMetadataFormatter"), "{0}", new ushort[] { 2 }));
    }

    static void Write(MemoryStream stream, string ascii)
    {
        byte[] bytes = Encoding.ASCII.GetBytes(ascii);
        stream.Write(bytes, 0, bytes.Length);
    }

    static void Write(MemoryStream stream, params int[] bigEndian)
    {
        foreach (int value in bigEndian)
        {
            byte[] bytes = BitConverter.GetBytes(value);
            Array.Reverse(bytes);
            stream.Write(bytes, 0, bytes.Length);
        }
    }

    static void Write16(MemoryStream stream, params short[] bigEndian)
    {
        foreach (short value in bigEndian)
        {
            stream.WriteByte((byte)(value >> 8));
            stream.WriteByte((byte)value);
        }
    }

    // A version 4.3 display profile: the 128-byte header, a tag table and four tags.
    static byte[] Profile()
    {
        var data = new MemoryStream();
        Write(data, 0);
        Write(data, "lcms");
        data.Write(new byte[] { 4, 0x30, 0, 0 }, 0, 4);
        Write(data, "mntrRGB XYZ ");
        Write16(data, 2024, 5, 17, 12, 30, 0);
        Write(data, "acspAPPL");
        Write(data, 0);
        Write(data, "ACMEVIEW");
        Write(data, 0, 1);
        Write(data, 1);
        Write(data, 0xF6D6, 0x10000, 0xD32D);
        Write(data, "ZNX ");
        data.Write(new byte[44], 0, 44);

        Write(data, 4);
        Write(data, "wtpt"); Write(data, 180, 20);
        Write(data, "cprt"); Write(data, 200, 24);
        Write(data, "rTRC"); Write(data, 224, 14);
        Write(data, "priv"); Write(data, 240, 10);
        Write(data, "XYZ "); Write(data, 0, 0x8000, 0x10000, 0x4000);
        Write(data, "text"); Write(data, 0); Write(data, "No copyright\0\0\0\0");
        Write(data, "curv"); Write(data, 0, 1); Write16(data, 0x0233, 0);
        Write(data, "abcd"); Write(data, 0); Write16(data, 0x0102);
        return data.ToArray();
    }

    [Fact]
    public void IccProfileComesOutIntoTheProfileDataSet()
    {
        Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
        // The reading behind IccProfileMetadataFormatter.FormatArrayData; the formatter itself
        // stops at the hidden names of its resource tables (see the last test).
        string xml = ImageMetadataUtilities.FormatIccProfile(Profile());

        // Read back as the image information window does.
        var profile = new ICCProfileDataSet();
        ImageMetadataUtilities.FillDataSet(profile, xml);
        Func<string, DataRow> row = name => profile.ICCHeader.Select("PropertyName = '" + name + "'").Single();

        Assert.Equal("mntr", row("ProfileClass")["Value"]);
        Assert.Equal("4.3.0", row("ProfileVersion")["Value"]);
        Assert.StartsWith("0.9642", (string)row("ProfileIlluminant")["Value"]);
        Assert.Equal("Media white point", row("wtpt")["PropertyLabel"]);
        Assert.Equal("0.5, 1, 0.25", row("wtpt")["Value"]);
        Assert.Equal("No copyright", row("cprt")["Value"]);
        Assert.Equal("2.19921875", row("rTRC")["Value"]);
        // A tag type with no converter is shown as its bytes.
        Assert.Equal("priv", row("priv")["PropertyLabel"]);
        Assert.Equal("61 62 63 64 00 00 00 00 01 02 ", row("priv")["Value"]);

        DataRow header = profile.ICCProfile.Rows.Cast<DataRow>().Single();
        Assert.Equal(new DateTime(2024, 5, 17, 12, 30, 0), header["ProfileCreationDate"]);
        Assert.Equal("XYZ ", header["ProfileConnectionSpaceSignature"]);
        Assert.Equal(1, header["ProfileRenderingIntent"]);

        // A lutAtoBType tag with one input and three output channels: three B curves, one per
        // output, and one A curve, one per input (parametric curves of 16 bytes each).
        var table = new MemoryStream();
        Write(table, "mAB "); Write(table, 0);
        table.Write(new byte[] { 1, 3, 0, 0 }, 0, 4);
        Write(table, 32, 0, 0, 0, 80);
        for (int i = 0; i < 4; i++)
        {
            Write(table, "para"); Write(table, 0, 0, 0x10000);
        }
        var lut = (LayerTable)new ZenviNex.Converters.LutAtoBTypeConverter().ConvertFromBytes(table.ToArray(), 8, 88);
        Assert.Equal(3, lut.Primary.Length);
        Assert.Single(lut.Tertiary);
    }

    [Fact]
    public void RationalsAreEqualByValueAndOrderedByValue()
    {
        // Kept in lowest terms: the export dialog matches a stored aspect ratio against 16/9.
        Assert.True(new SRational(1920, 1080) == new SRational(16, 9));
        Assert.True(new SRational(2, -4) == new SRational(-1, 2));
        Assert.Equal(-1, new SRational(2, -4).Numerator);
        Assert.True(new Rational(2, 4) == new Rational(1, 2));
        Assert.True(new Rational(1, 3) != new Rational(1, 2));
        // (0, 0) has no divisor and stays as it is, so callers can still see the zero denominator.
        Assert.Equal(0, new SRational(0, 0).Denominator);

        // Frame rates are sorted as codecs list them (FfmpegHelper).
        var rates = new[] { new SRational(60, 1), new SRational(30000, 1001), new SRational(25, 1), new SRational(24000, 1001) };
        Array.Sort(rates);
        Assert.Equal(new[] { "24000/1001", "25/1", "30000/1001", "60/1" }, rates.Select(r => r.ToString()));
        Assert.True(new SRational(-1, 2) < new SRational(1, 3));
        // Unsigned values above int.MaxValue still order correctly.
        Assert.True(new Rational(4000000000u, 1) > new Rational(3, 1));
        Assert.Throws<ArgumentException>(() => new Rational(1, 2).CompareTo(0.5));
    }

    [Fact]
    public void FixedPointValuesCompareAndFormatByTheirValue()
    {
        Assert.True(new Fixed16(-65536).CompareTo(new Fixed16(65536)) < 0);
        // Above 32768.0 the unsigned value still orders above zero.
        Assert.True(new FixedU16(0x80000000u).CompareTo(new FixedU16(0)) > 0);
        Assert.True(FixedU8.FromWhole(1) == new FixedU8(0x0100));
        Assert.False(new FixedU8(0x0180) == FixedU8.FromWhole(1));
        Assert.True(new Fixed16(0x18000) == new Fixed16(0x18000));
        Assert.Equal("1.5", new Fixed16(0x18000).ToString(null, CultureInfo.InvariantCulture));
        Assert.Equal("-1.5", new Fixed16(-0x18000).ToString(null, CultureInfo.InvariantCulture));
        Assert.Equal("1.5", new FixedU8(0x0180).ToString(null, CultureInfo.InvariantCulture));
    }

    [Fact]
    public void RunsStopAtTheHiddenResourceNames()
    {
        using (var bitmap = new System.Drawing.Bitmap(1, 1))
        {
            // The separators of its default array formatter, then the name of the EXIF tag table.
            Assert.Throws<ArgumentNullException>(() => ImageMetadataAssembler.FillImageMetadata(new ImageInfoDataSet().ImageMetadata, bitmap));
        }
        // The names of the ICC formatter's resource tables, read when the type is first used.
        var stop = Assert.Throws<TypeInitializationException>(() => new ZenviNex.Formatters.IccProfileMetadataFormatter());
        Assert.IsType<ArgumentNullException>(stop.InnerException);
    }
}
