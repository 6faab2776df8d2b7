namespace ZenviNex.TwainLib
{
  /// <summary>
  /// DG_ data groups.
  /// </summary>
  internal enum TwDataGroup : int
  {
    Control = 1,
    Image = 2,
    Audio = 4
  }
}
