using System;

/// <summary>Provides data for a command event.</summary>
internal sealed class CommandEventArgs : System.EventArgs
{
  /// <summary>
  /// Both fields are readonly and set once in the constructor, so an instance never changes after
  /// it is raised.
  /// </summary>
  private readonly ZenviNex.Command _command;
  private readonly FileEventArgs _commandEventArgs;

  /// <summary>Initializes a new instance of the CommandEventArgs class.</summary>
  ///
  /// <param name="command">The command executed.</param>
  /// <param name="commandEventArgs">Event arguments for the command.</param>
  public CommandEventArgs(ZenviNex.Command command, FileEventArgs commandEventArgs)
  {
    // Nulls are not rejected; the getters return whatever was passed in.
    _command = command;
    _commandEventArgs = commandEventArgs;
  }

  /// <summary>Gets the command executed.</summary>
  public ZenviNex.Command GetCommand() { return _command; }

  /// <summary>Gets event arguments for the command.</summary>
  public FileEventArgs GetProgress() { return _commandEventArgs; }
}
