/*
 * Short-backed enumeration of six measurement units, numbered zero through five.
 */
namespace ZenviNex.TwainLib
{
  internal enum TwUnit : short
  {
    Inches = 0,
    Centimeters = 1,
    Picas = 2,
    Points = 3,
    Twips = 4,
    Pixels = 5,
  }
}
