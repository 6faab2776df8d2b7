using System.Windows.Forms;

using ZenviNex;

internal sealed partial class FilePreviewControl : DialogBase
{
}
