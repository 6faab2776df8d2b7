/*
 * Receives a rich edit OLE object and a size it may change by reference.
 */
using System.Drawing;

using ZenviNex;

internal interface IRichEditCallback
{
    bool TryResize(OleHelper.IRichEditOle richEdit, ref Size size);
}
