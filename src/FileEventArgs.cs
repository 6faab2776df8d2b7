using System;
using System.Collections;
using System.ComponentModel;

/// <summary>
/// Notice for one file or folder about to be handled: its path, whether it is a folder, optional
/// settings (such as a password to ask for), a flag that lets the listener skip it and Cancel to
/// stop the whole run.
/// </summary>
internal class FileEventArgs : CancelEventArgs {
  private readonly string fileName;
  private readonly bool isDirectory;
  private readonly IDictionary options;
  private bool shouldContinue = true;

  public FileEventArgs(string fileName) : this(fileName, false, null) {}
  public FileEventArgs(string fileName, bool isDirectory) : this(fileName, isDirectory, null) {}
  public FileEventArgs(string fileName, bool isDirectory, IDictionary options) {
    this.fileName = fileName;
    this.isDirectory = isDirectory;
    this.options = options;
  }

  public string GetFileName() {
    return this.fileName;
  }

  /// <summary>
  /// True for a folder: an existing one at the path may be used without asking.
  /// </summary>
  public bool IsOverwrite() {
    return this.isDirectory;
  }

  public IDictionary GetOptions() {
    return this.options;
  }

  /// <summary>
  /// True until a listener declines this item.
  /// </summary>
  public bool ShouldContinue() {
    return this.shouldContinue;
  }

  public void SetContinue(bool shouldContinue) {
    this.shouldContinue = shouldContinue;
  }
}
