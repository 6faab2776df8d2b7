/*
 * Holds a fixed label string, returned by GetLabel and ToString, and hands it to OleHelper.nbs on
 * resize requests.
 */
using System;
using ZenviNex;

internal sealed class OleObjectLabel : IRichEditCallback
{
    private readonly String label;

    public OleObjectLabel(String s)
    {
        this.label = s;
    }

    public String GetLabel()
    {
        return label;
    }

    public override string ToString()
    {
        return label;
    }

    /// <summary>
    /// The size argument is neither read nor changed; the result is whatever OleHelper.nbs returns.
    /// </summary>
    public bool TryResize(OleHelper.IRichEditOle iRichEditOle, ref System.Drawing.Size size)
    {
        return OleHelper.nbs(iRichEditOle, this.label);
    }
}
