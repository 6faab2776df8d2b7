using System;
using System.Runtime.InteropServices;

namespace ZenviNex.TwainLib
{
  /// <summary>
  /// TW_VERSION, under the names the scanner code uses: igv major and igw minor number, igx
  /// language, igy country, igz the version text.
  /// </summary>
  [StructLayout(LayoutKind.Sequential, Pack = 2, CharSet = CharSet.Ansi)]
  internal struct TwVersion
  {
    public short igv;
    public short igw;
    public short igx;
    public short igy;
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 34)]
    public string igz;
  }

  /// <summary>
  /// TW_IDENTITY: fuk the id the source manager gives, ful the version, fum and fun the protocol
  /// major and minor number, fuo the supported groups, then the three names (34 characters each).
  /// </summary>
  [StructLayout(LayoutKind.Sequential, Pack = 2, CharSet = CharSet.Ansi)]
  internal sealed class TwIdentity
  {
    public int fuk;
    public TwVersion ful;
    public short fum;
    public short fun;
    public int fuo;
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 34)]
    public string fup;
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 34)]
    public string fuq;
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 34)]
    public string fur;
  }

  /// <summary>
  /// TW_STATUS: dhg the condition code.
  /// </summary>
  [StructLayout(LayoutKind.Sequential, Pack = 2)]
  internal sealed class TwStatus
  {
    public short dhg;
    public short Reserved;
  }

  /// <summary>
  /// TW_USERINTERFACE: bmg show the source's interface, bmh modal, bmi the parent window.
  /// </summary>
  [StructLayout(LayoutKind.Sequential, Pack = 2)]
  internal sealed class TwCallback
  {
    public short bmg;
    public short bmh;
    public IntPtr bmi;
  }

  /// <summary>
  /// TW_PENDINGXFERS: iba the number of transfers left.
  /// </summary>
  [StructLayout(LayoutKind.Sequential, Pack = 2)]
  internal sealed class PendingTransfers
  {
    public short iba;
    public int Reserved;
  }

  /// <summary>
  /// TW_AUDIOINFO, which the audio transfer asks for before it starts.
  /// </summary>
  [StructLayout(LayoutKind.Sequential, Pack = 2, CharSet = CharSet.Ansi)]
  internal sealed class TwImageNativeXfer
  {
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
    public string Name;
    public int Reserved;
  }

  /// <summary>
  /// TW_FIX32: a fixed-point number, whole part and 1/65536 fraction.
  /// </summary>
  [StructLayout(LayoutKind.Sequential, Pack = 2)]
  internal struct TwFix32
  {
    public short Whole;
    public ushort Frac;

    /// <summary>
    /// Sets the number from a float.
    /// </summary>
    public void dcb(float value)
    {
      int fixedValue = (int)Math.Round(value * 65536f);
      Whole = (short)(fixedValue >> 16);
      Frac = (ushort)(fixedValue & 0xFFFF);
    }
  }

  /// <summary>
  /// TW_FRAME: buy left, buz top, bva right, bvb bottom.
  /// </summary>
  [StructLayout(LayoutKind.Sequential, Pack = 2)]
  internal struct TwFrame
  {
    public TwFix32 buy;
    public TwFix32 buz;
    public TwFix32 bva;
    public TwFix32 bvb;
  }

  /// <summary>
  /// TW_IMAGELAYOUT: eqw the frame, then the document, page and frame numbers.
  /// </summary>
  [StructLayout(LayoutKind.Sequential, Pack = 2)]
  internal sealed class TwImageFrame
  {
    public TwFrame eqw;
    public int DocumentNumber;
    public int PageNumber;
    public int FrameNumber;
  }
}
