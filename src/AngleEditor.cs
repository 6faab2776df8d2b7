/*
 * Edits angles in degrees held as double, float or int: the property grid shows a small dial for
 * the value and opens a drop-down wheel for editing. The nested wheel keeps the angle and a
 * 90-degree view rotation. Clicks and drags set the angle, two bottom-right buttons turn the view,
 * and EditValue reads the angle back after the drop-down closes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using ZenviNex;

internal sealed class AngleEditor : UITypeEditor
{
	public AngleEditor()
	{
	}
	public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
	{
		return UITypeEditorEditStyle.DropDown;
	}
	/// <summary>
	/// Values that are null, of another type, or without an editor service come back unchanged.
	/// DropDownControl blocks until the drop-down closes, and the angle is then cast back to the
	/// value's own type, so for an int 45.9 becomes 45.
	/// </summary>
	public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
	{
		if(value != null)
		{
			Type t = value.GetType();
			if(t==typeof(double) || t==typeof(float) || t==typeof(int))
			{
				if(provider != null)
				{
					IWindowsFormsEditorService svc = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
					if(svc != null)
					{
						using(AngleWheelControl ctl = new AngleWheelControl())
						{
							ctl.SetAngle(Convert.ToDouble(value));
							svc.DropDownControl(ctl);
							if(t==typeof(double))
								return ctl.GetAngle();
							else if(t==typeof(float))
								return (float)ctl.GetAngle();
							else if(t==typeof(int))
								return (int)ctl.GetAngle();
							else
								return value;
						}
					}
				}
			}
		}
		return value;
	}
	/// <summary>
	/// Screen y grows downward, so angles turn clockwise: 90 gives cos 0 and sin 1, a red line
	/// straight down from the centre. The line reaches half the width across and half the height
	/// down, so a non-square box stretches it.
	/// </summary>
	public override void PaintValue(PaintValueEventArgs e)
	{
		if(e==null) throw new ArgumentNullException("e");
		Graphics g = e.Graphics;
		Rectangle r = e.Bounds;
		int x = r.Width/2;
		int y = r.Height/2;

		g.FillRectangle(SystemBrushes.Highlight,r.X,r.Y,r.Width,r.Height);
		g.FillEllipse(SystemBrushes.Window,r.X+1,r.Y+1,r.Width-3,r.Height-3);
		g.FillEllipse(SystemBrushes.WindowText, x+r.X-1, y+r.Y-1, 3, 3);

		double a = Convert.ToDouble(e.Value)*Math.PI/180.0;
		g.DrawLine(Pens.Red,x+r.X,y+r.Y,(r.X+(x+(int)(x*Math.Cos(a)))),(r.Y+(y+(int)(y*Math.Sin(a)))));
	}
	public override bool GetPaintValueSupported(ITypeDescriptorContext context)
	{
		return true;
	}

	private sealed class AngleWheelControl : UserControl
	{
		private static readonly string resourceName = ResourceHelper.GetResourceName("ZenviNex.UI.ProjectColorPicker");
		private readonly string labelFormat;
		private readonly string leftButtonLabel;
		private readonly string rightButtonLabel;
		private double angle;
		/// <summary>
		/// View rotation, kept at 0, 90, 180 or 270 by OnMouseDown; it shifts the edge labels and
		/// is subtracted from picked angles.
		/// </summary>
		private int rotation;
		/// <summary>
		/// Point of the small square marker; -10 puts it outside the control so none shows.
		/// </summary>
		private int markerX = -10;
		private int markerY = -10;
		/// <summary>
		/// Hovered rotate button: 1 left, 2 right, -1 none.
		/// </summary>
		private int hoverButton = -1;
		public AngleWheelControl()
		{
			this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			System.Resources.ResourceManager rm = ApplicationUtilities.GetResourceManager(AngleWheelControl.resourceName);
			labelFormat = rm.GetString("AngleEditor.Label");
			leftButtonLabel = rm.GetString("LeftButon.Label");
			rightButtonLabel = rm.GetString("RightButon.Label");
			rm.ReleaseAllResources();
		}
		public double GetAngle()
		{
			return angle;
		}
		public void SetAngle(double a)
		{
			angle = a;
		}

		protected override void OnResize(EventArgs e)
		{
			Control p = Parent;
			if(p != null)
				p.Height = p.Width;
			base.OnResize (e);
		}
		protected override void OnPaint(PaintEventArgs pe)
		{
			if(pe==null) throw new ArgumentNullException("e");
			Graphics g = pe.Graphics;
			int w = this.Width;
			int h = this.Height;
			int x = w/2;
			int y = h/2;
			g.FillRectangle(SystemBrushes.Highlight,0,0,w,h);
			g.FillEllipse(SystemBrushes.Window, 1, 1, w-3, h-3);
			g.FillEllipse(SystemBrushes.WindowText, x-1, y-1, 3, 3);
			// Edge labels go top, right, bottom, left, each 90 above the last: rotation 0 gives
			// 270, 0, 90, 180 and rotation 90 gives 180, 270, 0, 90.
			int angle = (270-rotation)%360;
			g.DrawString(angle.ToString(), DefaultFont, SystemBrushes.ControlText, x-10, 10);
			angle = (angle+90)%360;
			g.DrawString(angle.ToString(), DefaultFont, SystemBrushes.ControlText, w-18, y-6);
			angle = (angle+90)%360;
			g.DrawString(angle.ToString(), DefaultFont, SystemBrushes.ControlText, x-6, h-18);
			angle = (angle+90)%360;
			g.DrawString(angle.ToString(), DefaultFont, SystemBrushes.ControlText, 10, y-6);
			double a = ((angle+rotation+360.0)%360.0)*Math.PI/180.0;
			g.DrawLine(Pens.Red,x,y,x+(int)(x*Math.Cos(a)),y+(int)(y*Math.Sin(a)));
			string s = String.Format(labelFormat,angle);
			SizeF size = g.MeasureString(s,DefaultFont);
			g.FillRectangle(SystemBrushes.ActiveBorder,w-84,3,size.Width,size.Height);
			g.DrawString(s,DefaultFont,Brushes.Yellow,w-84,2);
			g.DrawRectangle(Pens.Black,markerX-2,markerY-2,4,4);
			if(hoverButton == 1)
			{
				g.FillRectangle(Brushes.Green,w-28,h-14,12,12);
				size = g.MeasureString(leftButtonLabel,DefaultFont);
				g.FillRectangle(SystemBrushes.ActiveBorder,2,h-13,size.Width,size.Height);
				g.DrawString(leftButtonLabel,DefaultFont,Brushes.White,2,h-14);
			}
			else
				g.FillRectangle(Brushes.DarkGreen,w-28,h-14,12,12);
			if(hoverButton == 2)
			{
				g.FillRectangle(Brushes.Green,w-14,h-14,12,12);
				size = g.MeasureString(rightButtonLabel,DefaultFont);
				g.FillRectangle(SystemBrushes.ActiveBorder,2,h-13,size.Width,size.Height);
				g.DrawString(rightButtonLabel,DefaultFont,Brushes.White,2,h-14);
			}
			else
				g.FillRectangle(Brushes.DarkGreen,w-14,h-14,12,12);

			g.DrawEllipse(Pens.White,w-11,h-11,6,6);
			g.DrawEllipse(Pens.White,w-25,h-11,6,6);
			if(hoverButton == 1)
				g.FillRectangle(Brushes.Green,w-25,h-6,4,4);
			else
				g.FillRectangle(Brushes.DarkGreen,w-25,h-6,4,4);
			if(hoverButton == 2)
				g.FillRectangle(Brushes.Green,w-8,h-6,4,4);
			else
				g.FillRectangle(Brushes.DarkGreen,w-8,h-6,4,4);

			g.FillPolygon(Brushes.White,new Point[]  {new Point(w-7,h-8), new Point(w-3,h-8), new Point(w-5,h-4)});
			g.FillPolygon(Brushes.White,new Point[] {new Point(w-26,h-8), new Point(w-21,h-8), new Point(w-25,h-4)});
		}
		/// <summary>
		/// The button area spans Width-28 to Width-2 and Height-14 to Height-2. Its left part turns
		/// the view back 90 degrees and its right part forward; a click at Width-15 does neither
		/// and picks no angle.
		/// </summary>
		protected override void OnMouseDown(MouseEventArgs e)
		{
			if(e==null) throw new ArgumentNullException("e");
			int x = e.X;
			if(x >= Width-28 && e.X <= Width-2 && e.Y >= Height-14 && e.Y <= Height-2)
			{
				if(e.X <= Width-16)
					rotation -= 90;
				else if(e.X >= (Width-14))
					rotation += 90;
				// Brings rotation into 0 to 359, so 0 minus 90 becomes 270, and hides the marker.
				if(rotation < 0)
					rotation += 360;
				rotation %= 360;
				markerX = -10;
				markerY = -10;
			}
			else
				SetFromPoint(e.X,e.Y);
			this.Refresh();
		}
		protected override void OnMouseMove(MouseEventArgs e)
		{
			if(e==null) throw new ArgumentNullException("e");
			// A left-button drag keeps picking angles and clears hover; otherwise the two button
			// rectangles set the hover state.
			if(e.Button == MouseButtons.Left)
			{
				SetFromPoint(e.X,e.Y);
				hoverButton = -1;
			}
			else
			{
				if(e.X >= Width-28 && e.X <= Width-16 && e.Y >= Height-14 && e.Y <= Height-2)
					hoverButton = 1;
				else if(e.X >= Width-14 && e.X <= Width-2 && e.Y >= Height-14 && e.Y <= Height-2)
					hoverButton = 2;
				else
					hoverButton = -1;
			}
			this.Refresh();
		}
		/// <summary>
		/// Scales the point's vertical distance from centre by Width/Height so the angle is taken
		/// as if the control were square: Width 200, Height 100, y 25 gives 50 - 25*2 = 0. Row 0 is
		/// left unscaled.
		/// </summary>
		private void SetFromPoint(int x, int y)
		{
			markerX = x;
			markerY = y;

			double ratio = (double)Width/Height;
			int adjustedY;
			if(y == 0)
				adjustedY = y;
			else if(y < Height/2)
				adjustedY = Height/2 - (int)((Height/2 - y)*ratio);
			else
				adjustedY = Height/2 + (int)((y - Height/2)*ratio);
			// The result can be negative, as C# % keeps the dividend's sign: 10 with rotation 90
			// gives -80.
			this.angle = (ComputeAngle(Width/2,Height/2,x,adjustedY)-this.rotation)%360;
		}
		/// <summary>
		/// Returns 0 to 360 degrees clockwise on screen from the right of centre; straight above,
		/// or the centre itself, gives 270 and straight below gives 90.
		/// </summary>
		private static double ComputeAngle(int centerX, int centerY, int x, int y)
		{
			if(x-centerX == 0)
				return y > centerY ? 90 : 270;
			// Atan covers only -90 to 90, so the steps below pick the quadrant: dx 10, dy -10
			// gives -45, plus 180, minus 180, plus 360, so 315; dx -10, dy -10 gives 45 plus 180,
			// so 225.
			double slope = (double)(y-centerY)/(double)(x-centerX);
			double radians = Math.Atan(slope);
			double degrees = radians*180.0/Math.PI;
			if(x-centerX<0 || y-centerY < 0)
				degrees += 180;
			if(x-centerX>0 && y-centerY < 0)
				degrees -= 180;
			if(degrees<0.0)
				degrees+= 360.0;
			return degrees;
		}
	}
}
