/*
 * Loads images for the IImageLoader interface by passing bytes, streams or file paths to
 * FreeBitmap, always with the full-load flag set to true. ConvertFile is the only path that
 * reports progress. It calls the callback once before loading so the caller can stop it, then
 * again afterwards with the byte count and the finished flag set. ItemCallback options are ignored
 * everywhere. Extra arguments are ignored except in ConvertBytes, which takes a file name from the
 * first one. GetSupportedExtensions hands out the shared NameTable.
 */
using System.IO;

internal sealed class CabExtractor : IImageLoader {
  public CabExtractor() {
  }

  /// <summary>
  /// Shared extension list returned as-is by GetSupportedExtensions. Readonly fixes only the array
  /// reference, so any caller that writes into the returned array changes it for every later
  /// caller.
  /// </summary>
  internal static readonly string[] NameTable = new string[] {
    StringTable.LookupString(-1936469443),
    StringTable.LookupString(-1936469312),
    StringTable.LookupString(-1936469289),
    StringTable.LookupString(-1936511483),
    StringTable.LookupString(-1936460085),
    StringTable.LookupString(-1936460066),
    StringTable.LookupString(-1936460059),
    StringTable.LookupString(-1936460055),
    StringTable.LookupString(-1936460036),
    StringTable.LookupString(-1936460160),
    StringTable.LookupString(-1936460137),
    StringTable.LookupString(-1936460134),
    StringTable.LookupString(-1936460114),
    StringTable.LookupString(-1936460107),
    StringTable.LookupString(-1936460104),
    StringTable.LookupString(-1936459954),
    StringTable.LookupString(-1936459947),
    StringTable.LookupString(-1936459944),
    StringTable.LookupString(-1936459921),
    StringTable.LookupString(-1936459918),
    StringTable.LookupString(-1936459911),
    StringTable.LookupString(-1936460020),
    StringTable.LookupString(-1936460013),
    StringTable.LookupString(-1936459994),
    StringTable.LookupString(-1936459987),
    StringTable.LookupString(-1936459984),
    StringTable.LookupString(-1936459833),
    StringTable.LookupString(-1936459830),
    StringTable.LookupString(-1936459809),
    StringTable.LookupString(-1936459806),
    StringTable.LookupString(-1936459786),
    StringTable.LookupString(-1936459779),
    StringTable.LookupString(-1936459904),
    StringTable.LookupString(-1936459881),
    StringTable.LookupString(-1936459878),
    StringTable.LookupString(-1936459871),
    StringTable.LookupString(-1936459852),
    StringTable.LookupString(-1936459845),
    StringTable.LookupString(-1936460722),
    StringTable.LookupString(-1936460715),
    StringTable.LookupString(-1936460712),
    StringTable.LookupString(-1936460689),
    StringTable.LookupString(-1936460686),
    StringTable.LookupString(-1936460679),
    StringTable.LookupString(-1936460788),
    StringTable.LookupString(-1936460781),
    StringTable.LookupString(-1936460762),
    StringTable.LookupString(-1936460755),
    StringTable.LookupString(-1936460752),
    StringTable.LookupString(-1936460601),
    StringTable.LookupString(-1936460598),
    StringTable.LookupString(-1936460578),
    StringTable.LookupString(-1936460571),
    StringTable.LookupString(-1936460568),
    StringTable.LookupString(-1936460545),
    StringTable.LookupString(-1936460670),
    StringTable.LookupString(-1936460663),
    StringTable.LookupString(-1936460644),
    StringTable.LookupString(-1936460640),
    StringTable.LookupString(-1936460617),
    StringTable.LookupString(-1936460614),
    StringTable.LookupString(-1936460479),
    StringTable.LookupString(-1936460460),
    StringTable.LookupString(-1936460453),
    StringTable.LookupString(-1936460434),
    StringTable.LookupString(-1936460427),
    StringTable.LookupString(-1936460424),
    StringTable.LookupString(-1936460529),
    StringTable.LookupString(-1936460526),
    StringTable.LookupString(-1936460520),
    StringTable.LookupString(-1936460497),
    StringTable.LookupString(-1936460494),
    StringTable.LookupString(-1936460487),
    StringTable.LookupString(-1936460340),
    StringTable.LookupString(-1936460333),
    StringTable.LookupString(-1936460314),
    StringTable.LookupString(-1936460307),
    StringTable.LookupString(-1936460304),
    StringTable.LookupString(-1936460409),
    StringTable.LookupString(-1936460406),
    StringTable.LookupString(-1936460399),
    StringTable.LookupString(-1936460380),
    StringTable.LookupString(-1936460373),
    StringTable.LookupString(-1936460354),
    StringTable.LookupString(-1936461243),
    StringTable.LookupString(-1936461240),
    StringTable.LookupString(-1936461217),
    StringTable.LookupString(-1936461214),
    StringTable.LookupString(-1936461207),
    StringTable.LookupString(-1936461188),
    StringTable.LookupString(-1936461309),
    StringTable.LookupString(-1936461290),
  };

  /// <summary>
  /// Only arguments[0] is used, as the file name. A null or empty argument array gives a null name,
  /// and a first argument that is not a string throws InvalidCastException at the cast.
  /// </summary>
  public IImageFrame ConvertBytes(byte[] data, ItemCallback options, params object[] arguments) {
    string fileName = null;
    if (arguments != null && arguments.Length > 0) {
      fileName = (string)arguments[0];
    }
    return FreeBitmap.FromBytes(data, fileName, true);
  }

  /// <summary>
  /// The stream, file name and progress callback go straight to FreeBitmap, and options and args
  /// are dropped.
  /// </summary>
  public IImageFrame ConvertStream(Stream inputStream, string file, ItemCallback options, ProcessCallback progress, params object[] args) {
    bool loadFull = true;
    return FreeBitmap.FromStream(inputStream, file, loadFull, progress);
  }

  /// <summary>
  /// When progress is null, proceed stays true and the file loads without any reports. Otherwise
  /// the first callback gets a fresh status, and ShouldContinue decides whether loading happens at
  /// all. If the caller declines, null is returned. The second callback sees the loaded frame's
  /// file size as bytes done and the finished flag set.
  /// </summary>
  public IImageFrame ConvertFile(string file, ItemCallback options, ProcessCallback progress, params object[] args) {
    IImageFrame frame = null;
    bool proceed = true;
    ExtractionProgress status = new ExtractionProgress(file);
    if (progress != null) {
      progress(status);
      proceed = status.ShouldContinue();
    }

    if (proceed) {
      status.SetCancelled(true);
      frame = FreeBitmap.FromFile(file, true);
      status.SetBytesDone(frame.GetFileSize());
      status.SetFinished(true);
      if (progress != null) {
        progress(status);
      }
    }
    return frame;
  }

  /// <summary>
  /// Returns the same NameTable instance each time rather than a copy.
  /// </summary>
  public string[] GetSupportedExtensions() {
    return NameTable;
  }
}
