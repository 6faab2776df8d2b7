using System;
using System.Runtime.InteropServices;

namespace ZenviNex.TwainLib
{
  /// <summary>
  /// TW_VERSION: the major and minor number, language, country and the version text.
  /// </summary>
  [StructLayout(LayoutKind.Sequential, Pack = 2, CharSet = CharSet.Ansi)]
  internal struct TwVersion
  {
    public short MajorNum;
    public short MinorNum;
    public short Language;
    public short Country;
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 34)]
    public string Info;
  }

  /// <summary>
  /// TW_IDENTITY: the id the source manager gives, the version, the protocol major and minor
  /// number, the supported groups, then the three names (34 characters each).
  /// </summary>
  [StructLayout(LayoutKind.Sequential, Pack = 2, CharSet = CharSet.Ansi)]
  internal sealed class TwIdentity
  {
    public int Id;
    public TwVersion Version;
    public short ProtocolMajor;
    public short ProtocolMinor;
    public int SupportedGroups;
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 34)]
    public string Manufacturer;
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 34)]
    public string ProductFamily;
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 34)]
    public string ProductName;
  }

  /// <summary>
  /// TW_STATUS: the condition code.
  /// </summary>
  [StructLayout(LayoutKind.Sequential, Pack = 2)]
  internal sealed class TwStatus
  {
    public short ConditionCode;
    public short Reserved;
  }

  /// <summary>
  /// TW_USERINTERFACE: show the source's interface, modal, the parent window.
  /// </summary>
  [StructLayout(LayoutKind.Sequential, Pack = 2)]
  internal sealed class TwCallback
  {
    public short ShowUI;
    public short ModalUI;
    public IntPtr ParentHandle;
  }

  /// <summary>
  /// TW_PENDINGXFERS: the number of transfers left.
  /// </summary>
  [StructLayout(LayoutKind.Sequential, Pack = 2)]
  internal sealed class PendingTransfers
  {
    public short Count;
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
  /// TW_IMAGELAYOUT: the frame, then the document, page and frame numbers.
  /// </summary>
  [StructLayout(LayoutKind.Sequential, Pack = 2)]
  internal sealed class TwImageFrame
  {
    public PointQuad Frame;
    public int DocumentNumber;
    public int PageNumber;
    public int FrameNumber;
  }
}
