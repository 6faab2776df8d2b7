/// <summary>
/// The licence state that the device session reports. None means that no licence was granted:
/// the program runs unlicensed and refuses its commands.
/// </summary>
internal enum AnchorSide
{
    None = 0,
    Licensed = 1,
}
