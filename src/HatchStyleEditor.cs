using System;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;

/// <summary>
/// Paints a swatch of each hatch style beside its name in the property grid.
/// </summary>
internal sealed class HatchStyleEditor : UITypeEditor
{
    public override bool GetPaintValueSupported(System.ComponentModel.ITypeDescriptorContext context)
    {
        return true;
    }

    public override void PaintValue(PaintValueEventArgs e)
    {
        if (e.Value == null)
        {
            return;
        }
        HatchStyle style = (HatchStyle)Enum.ToObject(typeof(HatchStyle), e.Value);
        using (HatchBrush brush = new HatchBrush(style, Color.Black, Color.White))
        {
            e.Graphics.FillRectangle(brush, e.Bounds);
        }
    }
}
