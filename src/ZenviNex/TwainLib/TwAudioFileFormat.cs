/*
 * Short-backed enumeration of audio file formats; the value two has no name.
 */
namespace ZenviNex.TwainLib
{
  internal enum TwAudioFileFormat : short
  {
    WAV = 0,
    AIFF = 1,
    AU = 3,
    SND = 4,
  }
}
