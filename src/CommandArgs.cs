/// <summary>
/// A command's notice that one item is done, with the item's progress.
/// </summary>
internal sealed class CommandArgs : System.EventArgs
{
  private readonly ZenviNex.Command _command;
  private readonly ExtractionProgress _progress;

  public CommandArgs(ZenviNex.Command command, ExtractionProgress progress)
  {
    _command = command;
    _progress = progress;
  }

  public ZenviNex.Command GetCommand() { return _command; }

  public ExtractionProgress GetProgress() { return _progress; }
}
