/*
 * A docking panel that wraps one hosted control with a grip strip or, when floating, a title bar
 * with a close glyph, and sizes itself to fit that control and the chrome. The constructor puts
 * the control in an inner fill panel, picks a zone from the DockDragFilter by dock style, and sets
 * up a hidden borderless form owned by the manager's owner form. SetDockSide drives UpdateLayout,
 * which measures the control and adds padding for the current side. The paint and mouse handlers
 * use the same dock side and IsGripHit geometry to draw, set the cursor, open the panels menu or
 * hide the float form. A RectangleConverter subclass at the end passes its properties through
 * DescriptorHelper.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

/// <summary>
/// The edges a panel may be docked to; None allows only floating.
/// </summary>
[Flags]
internal enum DockEdges {
    /// <summary>
    /// With no flag set, IsDockAllowed refuses every edge but still allows DockStyle.None, so the
    /// panel can only float.
    /// </summary>
    None = 0,
    Top = 1,
    Bottom = 2,
    Left = 4,
    Right = 8
}

internal sealed class AutoHidePanel : System.Windows.Forms.UserControl {
    
    private readonly System.ComponentModel.Container components;
    private readonly Control hostedControl;
    private StackLayoutPanel layout;
    private Panel panel4;
    private DockDragFilter dockManager;
    /// <summary>
    /// Shared by every instance and measured lazily by DrawTitleText from the first Font it sees;
    /// zero means not yet measured.
    /// </summary>
    static int s_titleTextWidth;
    private DockEdges dockPlace = DockEdges.Top | DockEdges.Left | DockEdges.Bottom | DockEdges.Right;
    /// <summary>
    /// Only stored and returned through the anchor point accessors; nothing in this class reads it.
    /// </summary>
    private Point dragOffset = Point.Empty;
    private readonly Form floatWindow = new Form();
    private string caption = string.Empty;
    private DockStyle dockSide = DockStyle.Top;
    
    /// <summary>
    /// The order matters: InitializeComponent must create panel4 before the hosted control is
    /// added, and the dock manager must be set before GetDockManager().GetOwnerForm() runs.
    /// </summary>
    public AutoHidePanel(DockDragFilter tool, Control ctl, DockStyle style) {
        InitializeComponent();

        SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
        panel4.Controls.AddRange(new Control[] { ctl });

        SetDockManager(tool);
        // Any style other than Left, Right or Bottom, including None and Fill, falls through to
        // the top zone.
        if (style == DockStyle.Left)
            layout = tool.GetLeftZone();
        else if (style == DockStyle.Right)
            layout = tool.GetRightZone();
        else if (style == DockStyle.Bottom)
            layout = tool.GetBottomZone();
        else
            layout = tool.GetTopZone();

        // This must be assigned before SetDockSide, because UpdateLayout dereferences
        // hostedControl.
        this.hostedControl = ctl;
        floatWindow.Visible = false;
        floatWindow.FormBorderStyle = FormBorderStyle.None;
        floatWindow.MaximizeBox = false;
        floatWindow.MinimizeBox = false;
        floatWindow.ShowInTaskbar = false;
        floatWindow.ClientSize = new Size(10, 10);
        GetDockManager().GetOwnerForm().AddOwnedForm(floatWindow);

        SetDockSide(style);
        SetCaption(ctl.Text);
    }
    
    public DockEdges GetEdges() {
        return dockPlace;
    }
    
    public void SetEdges(DockEdges value) {
        dockPlace = value;
    }
    
    /// <summary>
    /// Fill is never allowed and None is always allowed, whatever the edge flags are; with edges
    /// Top|Left, asking for Bottom returns false.
    /// </summary>
    public bool IsDockAllowed(DockStyle style) {
        switch (style) {
        case DockStyle.Top:
            return (GetEdges() & DockEdges.Top) == DockEdges.Top;
        case DockStyle.Left:
            return (GetEdges() & DockEdges.Left) == DockEdges.Left;
        case DockStyle.Bottom:
            return (GetEdges() & DockEdges.Bottom) == DockEdges.Bottom;
        case DockStyle.Right:
            return (GetEdges() & DockEdges.Right) == DockEdges.Right;
        case DockStyle.Fill:
            return false;
        case DockStyle.None:
            return true;
        default:
            return false;
        }
    }
    
    public Control GetHostedControl() {
        return hostedControl;
    }
    
    public Point GetAnchorPoint() {
        return dragOffset;
    }
    
    public void SetAnchorPoint(Point value) {
        dragOffset = value;
    }

    public StackLayoutPanel GetLayout() {
        return layout;
    }

    public void SetLayout(StackLayoutPanel value) {
        layout = value;
    }

    public Form GetHostForm() {
        return floatWindow;
    }
    
    public string GetCaption() {
        return caption;
    }
    
    /// <summary>
    /// A repaint happens only when the text actually changes, and InvalidateCaption then repaints
    /// only while floatWindow is visible.
    /// </summary>
    public void SetCaption(string value) {
        if (caption != value) {
            caption = value;
            InvalidateCaption();
        }
    }
    
    public DockStyle GetDockSide() {
        return dockSide;
    }
    
    /// <summary>
    /// Unlike SetCaption, this recomputes the size on every call, even when the side is unchanged.
    /// </summary>
    public void SetDockSide(DockStyle value) {
        dockSide = value;
        UpdateLayout();
    }

    public DockDragFilter GetDockManager() {
        return dockManager;
    }

    public void SetDockManager(DockDragFilter value) {
        dockManager = value;
    }

    private void InvalidateCaption() {
        if ( floatWindow.Visible) {
            Invalidate(false);
        }
    }
    
    private void UpdateLayout() {
        Control control = hostedControl;
        Size size = Size.Empty;

        if (typeof(System.Windows.Forms.ToolBar).IsAssignableFrom(control.GetType())) {
            // loading toolbar
            ToolBar toolBar = (ToolBar) control;

            if (GetDockSide() == DockStyle.Left || GetDockSide() == DockStyle.Right) {
                // left or right, flip width/height calculation:
                control.Dock = DockStyle.Left;
                // Vertical toolbar: the width is the widest of ButtonSize.Width + 2 and every
                // button's width, and the height is the sum of the button heights, with a
                // separator counting twice its width. For example, two 23x22 buttons and an 8-wide
                // separator give a height of 22 + 22 + 16 = 60.
                int width = toolBar.ButtonSize.Width + 2;
                int height = 0;
                foreach (ToolBarButton button in toolBar.Buttons) {
                    Size buttonSize = button.Rectangle.Size;

                    if (button.Style == ToolBarButtonStyle.Separator) {
                        height += buttonSize.Width*2;
                    }
                    else {
                        height += buttonSize.Height;
                    }
                    if (width < buttonSize.Width) {
                        width = buttonSize.Width;
                    }
                }
                size = new Size(width, height);
            }
            else {
                //top or bottom, standard calc:
                control.Dock = DockStyle.Top;
                // Horizontal toolbar: button widths are summed and the height is the tallest of
                // ButtonSize.Height and every button.
                int width = 0;
                int height = toolBar.ButtonSize.Height;
                foreach (ToolBarButton button in toolBar.Buttons) {
                    Size buttonSize = button.Rectangle.Size;
                    width += buttonSize.Width;
                    if (height < buttonSize.Height) {
                        height = buttonSize.Height;
                    }
                }
                size = new Size(width, height);
            }
        }
        else {
            // not loading toolbar, simple calc:
            size = control.Size;
            control.Dock = DockStyle.Fill;
        }
        
        // calc padding, size in respect to titlebar:
        DockPadding.All = 0;

        // Floating adds a 15-pixel title bar and 2-pixel borders; the size grows by 4 wide and 18
        // tall, so a 100x40 control gives 104x58.
        if (GetDockSide() == DockStyle.None) {
            // floating
             DockPadding.Left = 2;
             DockPadding.Bottom = 2;
             DockPadding.Right = 2;
             DockPadding.Top = 15;
             size = new Size(size.Width + 4, size.Height + 15 + 3);
        }
        else if (GetDockSide() == DockStyle.Right || GetDockSide() == DockStyle.Left) {
            // left or right bars
             DockPadding.Top = 8;
             size = new Size(size.Width, size.Height + 8);
        }
        else {
            //top or bottom bars
             DockPadding.Left = 8;
             size = new Size(size.Width + 8, size.Height);
        }

        Size = size;
    }

    public bool IsGripHit(Point guipoint) {
        if (GetDockSide() == DockStyle.None) {
            // While floating, the grip is the title strip minus the rightmost 16 pixels, where the
            // close button sits; there is no ClientRectangle check here, so negative coordinates
            // also count as hits.
            return (guipoint.Y < 16 && guipoint.X < Width - 16);
        }
        if (GetDockSide() == DockStyle.Left || GetDockSide() == DockStyle.Right) {
            return guipoint.Y < 8 && ClientRectangle.Contains(guipoint);
        }
        return (guipoint.X < 8 && ClientRectangle.Contains(guipoint));
    }
    
    protected override void Dispose(bool disposing) {
        if (disposing) {
            if (components != null) {
                components.Dispose();
            }
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent() {
        this.panel4 = new Panel();
        SuspendLayout();

        //panel4
        panel4.Dock = DockStyle.Fill;
        panel4.Name = "panel4";
        panel4.Size = new System.Drawing.Size(384, 40);
        panel4.TabIndex = 0;

        BackColor = System.Drawing.SystemColors.ControlLight;
        Controls.AddRange(new Control[] { panel4 });
        Font = new System.Drawing.Font("Arial", 6.75f, FontStyle.Regular, GraphicsUnit.Point, ((System.Byte)(0)));
        Name = "DocWindow";
        Size = new System.Drawing.Size(384, 40);

        MouseUp += DocWindow_MouseUp;
        Paint += DocWindow_Paint;
        MouseEnter += DocWindow_MouseEnter;
        MouseMove += DocWindow_MouseMove;

        MouseLeave += (s, e) => {
            Cursor = Cursors.Default;
            Invalidate(false);
        };

        ResumeLayout(false);
    }

    private void DocWindow_Paint(object sender, PaintEventArgs e) {
        if ( GetDockSide() == DockStyle.None) {
            // floating, draw titlebar and close button
            e.Graphics.FillRectangle(System.Drawing.SystemBrushes.ControlDark, ClientRectangle);
            DrawTitleText(e.Graphics, GetCaption(), new Rectangle(0, 0, Width - 16, 14), System.Drawing.SystemBrushes.ControlText);
            // The close button box is 10x10, placed 15 pixels from the right edge; an outline is
            // drawn around it only while the mouse is inside.
            Rectangle rect = new Rectangle(Width - 15, 2, 10, 10);
            using (Pen pen = new Pen(System.Drawing.SystemColors.ControlText)) {
                DrawCloseGlyph(e.Graphics, rect, pen);
                if (rect.Contains(PointToClient(Control.MousePosition))) {
                    e.Graphics.DrawRectangle(pen, rect);
                }
            }
            // draw border
            Rectangle border = ClientRectangle;
            // Shrink by one pixel so that the right and bottom edges drawn by DrawRectangle fall
            // inside the client area.
            border.Width -= 1;
            border.Height -= 1;
            using (Pen pen = new Pen(System.Drawing.SystemColors.ControlDarkDark)) {
                e.Graphics.DrawRectangle(pen, border);
            }
        }
        else {
            // single toolbar, draw hatches
            // draw background
            e.Graphics.FillRectangle(System.Drawing.SystemBrushes.ControlLight, ClientRectangle);

            using (Pen pen = new Pen(System.Drawing.SystemColors.ControlDark)) {
                if (GetDockSide() == DockStyle.Right || GetDockSide() == DockStyle.Left) {
                    // left or right bars
                    for (int i = 3; i < (Size.Width - 3); i+=2) {
                        e.Graphics.DrawLine(pen, new Point(i, 2), new Point(i, 4));
                    }
                }
                else {
                    // top or bottom bars
                    for (int i = 3; i < (Size.Height-3); i += 2) {
                        // Short horizontal ticks every 2 pixels down the left grip strip.
                        e.Graphics.DrawLine(pen, new Point(2, i), new Point(4, i));
                    }
                }
            }
        }
    }

    private void DocWindow_MouseEnter(object sender, EventArgs e) {
        // The move cursor is shown only for a docked panel over its grip; a floating title bar
        // keeps the default cursor. The invalidate lets the close button outline follow the mouse.
        Cursor = GetDockSide() != DockStyle.None && IsGripHit(PointToClient(Control.MousePosition)) ? Cursors.SizeAll : Cursors.Default;
        Invalidate(false);
    }

    private void DocWindow_MouseMove(object sender, MouseEventArgs e) {
        Cursor = GetDockSide() != DockStyle.None && IsGripHit(new Point(e.X, e.Y)) ? Cursors.SizeAll : Cursors.Default;
        Invalidate(false);
    }

    private void DocWindow_MouseUp(object sender, MouseEventArgs e) {
        // A right click on the grip asks the dock manager to show the panels menu at the matching
        // screen point.
        if (e.Button == MouseButtons.Right) {
            // right mouse button
            if ( IsGripHit(new Point(e.X, e.Y))) {
                GetDockManager().ShowPanelsMenu(PointToScreen(new Point(e.X, e.Y)));
            }
        }
        // This close test uses X > Width - 16, while IsGripHit uses X < Width - 16, so the column
        // X == Width - 16 is neither grip nor close.
        if (e.Button == MouseButtons.Left && GetDockSide() == DockStyle.None && e.Y < 16 && e.X > Width - 16) { // Close button clicked
            floatWindow.Visible = false;
        }
    }

    private void DrawTitleText(Graphics graph, string text, Rectangle bounds, Brush fore) {

        // The width of "..." is the smallest width worth drawing; bounds narrower than that draw
        // nothing at all.
        if (s_titleTextWidth == 0) {
            const string s_dots = "...";
            s_titleTextWidth = (int)graph.MeasureString(s_dots, Font).Width;
        }
        if (bounds.Width < s_titleTextWidth) {
            return;
        }

        StringFormat format = new StringFormat();
        format.FormatFlags = StringFormatFlags.FitBlackBox | StringFormatFlags.NoWrap;
        format.Trimming = StringTrimming.EllipsisCharacter;
        SizeF size = graph.MeasureString(text, Font);
        // The text is centred vertically by shifting it down half the spare height: bounds 14 tall
        // with text 11 tall give an offset of (int)1.5 = 1, so Y grows by 1 and Height drops to
        // 13.
        if (size.Height < bounds.Height) {
            int hOffset = (int)(bounds.Height - size.Height) / 2;
            bounds.Y += hOffset;
            bounds.Height -= hOffset;
        }
        graph.DrawString(text, Font, fore, bounds, format);
    }

    private static void DrawCloseGlyph(Graphics graph, Rectangle rect, Pen pen) {
        // The 10x10 close box shrinks to 6x6. Each diagonal is thickened by two neighbour lines
        // offset one pixel on either side, which forms a bold X.
        rect.Inflate(-2, -2);
        graph.DrawLine(pen, rect.X, rect.Y, rect.Right, rect.Bottom);
        graph.DrawLine(pen, rect.X + 1, rect.Y, rect.Right, rect.Bottom - 1);
        graph.DrawLine(pen, rect.X, rect.Y + 1, rect.Right - 1, rect.Bottom);
        graph.DrawLine(pen, rect.Right, rect.Y, rect.Left, rect.Bottom);
        graph.DrawLine(pen, rect.Right - 1, rect.Y, rect.Left, rect.Bottom - 1);
        graph.DrawLine(pen, rect.Right, rect.Y + 1, rect.Left + 1, rect.Bottom);
    }
}


#region Converters

// Defines a custom converter that derives from RectangleConverter.
internal sealed class RectangleDescriptorConverter : RectangleConverter {
    // An implementation of the constructor.
    public RectangleDescriptorConverter() {
    }

    // An implementation of the GetProperties function.
    public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes) {
        // The base rectangle properties are fetched first and then handed to
        // DescriptorHelper.FilterProperties with the same context, value and attributes.
        PropertyDescriptorCollection propDescs = base.GetProperties(context, value, attributes);
        return DescriptorHelper.FilterProperties(propDescs, context, value, attributes);
    }
}

#endregion //Converters
