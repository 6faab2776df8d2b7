using System.Collections;
using System.Windows.Forms;

/// <summary>
/// Shows a dialog that fills the given settings; used to hand the dialog on to the UI thread.
/// </summary>
internal delegate DialogResult DictionaryDialogHandler(IDictionary settings);
