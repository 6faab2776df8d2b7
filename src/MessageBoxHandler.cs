using System.Windows.Forms;

/// <summary>
/// Shows a message box and gives the button chosen; the main window invokes it on its own thread.
/// </summary>
internal delegate DialogResult MessageBoxHandler(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon);
