/*
 * Draws a small preview of a PathGradientMode value, as property grids do for editors that support
 * value painting. The preview area's edge midpoints form a diamond, and a path gradient brush
 * built on that diamond fills the area. The brush's center is moved to the vertex that matches the
 * mode, and Custom or null values draw nothing.
 */
using ZenviNex.Drawing;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;

#region UITypeEditors
internal sealed class GradientModeEditor : UITypeEditor
{
    public override bool GetPaintValueSupported(ITypeDescriptorContext context)
    {
        return true;
    }
    public override void PaintValue(PaintValueEventArgs e)
    {
        if (e == null)
            throw new ArgumentNullException("e");
        Object val = e.Value;

        if (val != null)
        {
            // Enum.ToObject accepts either a boxed enum or a boxed integer of the underlying type.
            PathGradientMode pgm = (PathGradientMode)Enum.ToObject(typeof(PathGradientMode), val);
            if (pgm != PathGradientMode.Custom)
            {
                Rectangle r = e.Bounds;
                // Order is top, left, bottom, right, matching the indexes used below; bounds
                // (0,0,20,10) give (10,0), (0,5), (10,10), (20,5).
                Point[] points = new Point[]
                {
                    new Point(r.X + r.Width / 2, r.Y),
                    new Point(r.X, r.Y + r.Height / 2),
                    new Point(r.X + r.Width / 2, r.Bottom),
                    new Point(r.Right, r.Y + r.Height/2)
                };

                using (PathGradientBrush pgb = new PathGradientBrush(points))
                {
                    // Modes not listed keep the brush's default center point.
                    switch (pgm)
                    {
                        case PathGradientMode.Top:
                            pgb.CenterPoint = points[0];
                            break;
                        case PathGradientMode.Left:
                            pgb.CenterPoint = points[1];
                            break;
                        case PathGradientMode.Bottom:
                            pgb.CenterPoint = points[2];
                            break;
                        case PathGradientMode.Right:
                            pgb.CenterPoint = points[3];
                            break;
                    }
                    e.Graphics.FillRectangle(pgb, r);
                }
            }
        }
    }
}
#endregion
