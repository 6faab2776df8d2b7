/*
 * Provides a property-grid drop-down that draws a vertex collection as a gradient-filled polygon
 * scaled into a padded panel, and lets the user drag one chosen vertex with the left mouse button.
 * LoadValues reads the editor service, the selected point, the collection and a vertex index from
 * a shared context dictionary under string-table keys. It then sizes the control to the bounds'
 * aspect ratio and has CreateComponents compute the scale factors and the panel-space points.
 * Mouse moves show data coordinates and move the chosen point; mouse-up converts the drop position
 * back to data space and closes the drop-down. A CollectionEditor subclass paints a small gradient
 * thumbnail of the same collection.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

using ZenviNex;
using ZenviNex.Drawing;
using System.ComponentModel.Design;
using System.Windows.Forms.Design;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.Drawing.Design;

/// <summary>
/// A drop-down control for picking a vertex of a <see cref="VertexCollection"/>.
/// </summary>
internal sealed partial class VertexEditor : UserControl
{
    /// <summary>
    /// Margin in pixels around the polygon; ToPanelPoint adds it, ToDataPoint subtracts it, and the
    /// scale factors span the panel size minus twice this value.
    /// </summary>
    private const int PADDING = 10;

    private ILog log;
    /// <summary>
    /// Added back in the height formulas so that only the panel area follows the bounds' aspect
    /// ratio.
    /// </summary>
    private Size borderSize;
    private ICustomContext context;
    private Label label;
    private Panel panelEdit;
    /// <summary>
    /// Provides the edit service.
    /// </summary>
    private IWindowsFormsEditorService editorService;
    /// <summary>
    /// The vertex in data coordinates, taken from the context and replaced on mouse-up with the
    /// drop position; GetSelectedPoint returns it.
    /// </summary>
    private Point selectedPoint;
    /// <summary>
    /// Panel-space positions, one per vertex in collection order; colors holds the matching vertex
    /// colours.
    /// </summary>
    private Point[] points;
    private Color[] colors;
    private VertexCollection vertices;

    private Rectangle bounds;
    /// <summary>
    /// Pixels per data unit, set by CreateComponents, which must run before ToPanelPoint or
    /// ToDataPoint give meaningful results.
    /// </summary>
    private float scaleX;
    private float scaleY;
    private bool dragging;
    /// <summary>
    /// -1 means no vertex is chosen, in which case dragging, committing and the red marker are all
    /// skipped.
    /// </summary>
    private int selectedIndex = -1;

    private readonly System.ComponentModel.Container components;

    #region Construction

    /// <summary>
    /// Initializes a new instance of the <see cref="VertexEditor"/> class.
    /// </summary>
    public VertexEditor()
    {
        InitializeComponent();

        // With the designer sizes 150x96 and 150x73 this gives (0,23) + (20,20) = (20,43).
        borderSize = Size - panelEdit.Size + new Size(20, 20);
    }

    #endregion

    public Point GetSelectedPoint()
    {
        return selectedPoint;
    }

    #region Public methods

    public void LoadValues()
    {
        editorService = ((IDictionary)GetContext())[StringTable.LookupString(-1936511461)] as IWindowsFormsEditorService;
        // An unboxing cast, so a missing entry throws instead of yielding a default point.
        selectedPoint = (Point)((IDictionary)GetContext())[StringTable.LookupString(-1936511433)];
        vertices = ((IDictionary)GetContext())[StringTable.LookupString(-1936511293)] as VertexCollection;
        // Without a collection the method stops before sizing, leaving points null so painting
        // draws nothing.
        if (vertices == null)
        {
            return;
        }
        bounds = vertices.Bounds;
        // Integer arithmetic: with borderSize (20,43), width 150 and bounds 100x50, Height =
        // 130*50/100 + 43 = 108.
        Height = (Width - borderSize.Width) * bounds.Height / bounds.Width + borderSize.Height;

        CreateComponents();
        // Runs after CreateComponents, so the stored index overrides the one found by matching
        // selectedPoint; Convert.ToInt32 of a missing (null) entry gives 0, not -1.
        selectedIndex = Convert.ToInt32(((IDictionary)GetContext())[StringTable.LookupString(-1936511276)]);
    }

    #endregion Public methods

    #region Private methods

    /// <summary>
    /// Creates the components for drawning the polygon.
    /// </summary>
    private void CreateComponents()
    {
        // Also reached from every panel resize, which can fire before LoadValues has set the
        // collection.
        if (vertices == null)
        {
            return;
        }
        // Rebuilding the geometry ends any drag in progress.
        dragging = false;

        // Setup points and colors
        points = new Point[vertices.Count];
        colors = new Color[vertices.Count];

        // Floats keep fractional scales: a 130x65 panel over 100x50 bounds gives scaleX = 110/100
        // = 1.1 and scaleY = 45/50 = 0.9.
        scaleX = Convert.ToSingle(
            this.panelEdit.Width -
            PADDING * 2) /
            Convert.ToSingle(bounds.Width);
        scaleY = Convert.ToSingle(
            this.panelEdit.Height -
            PADDING * 2) /
            Convert.ToSingle(bounds.Height);

        for (int lsCounter = 0; lsCounter < points.Length; lsCounter++)
        {
            // Process the point
            Vertex leVertex = vertices[lsCounter];
            Point lePoint = leVertex.Point;
            // If several vertices equal selectedPoint the last one wins; if none does, the
            // previous index is kept.
            if (lePoint.Equals(selectedPoint))
            {
                selectedIndex = lsCounter;
            }
            // Points are rebuilt from the data each time, so a drag not yet released is undone by
            // a resize.
            points[lsCounter] = ToPanelPoint(lePoint);

            // Process the color
            colors[lsCounter] = leVertex.Color;
        }
    }
    #endregion

    #region Overriden methods

    /// <summary>
    /// Resizes this control.
    /// </summary>
    /// <param name="lsEventArgs">
    /// An <see cref="EventArgs"/> that specifies the event args data.
    /// </param>
    protected override void OnResize(EventArgs lsEventArgs)
    {
        Control leParent = Parent;
        if (leParent != null)
        {
            Size leSize = leParent.ClientSize;
            // Keeps the parent's width and applies the same aspect formula as LoadValues to its
            // client height.
            leSize.Height = (leSize.Width - borderSize.Width) * bounds.Height / bounds.Width + borderSize.Height;

            leParent.ClientSize = leSize;
        }

        base.OnResize(lsEventArgs);
    }
    /// <summary>
    /// Releases any resources used by this object.
    /// </summary>
    /// <param name="disposing">
    /// true to release both managed and unmanaged resources; false
    /// to release only unmanaged resources.
    /// </param>
    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #endregion Overriden methods

    #region Component Designer generated code

    /// <summary>
    /// Docks the coordinate label at the bottom and lets the panel fill the rest. Mouse-up stores
    /// the drop position, converts it with ToDataPoint into selectedPoint and closes the drop-down,
    /// while a panel resize rebuilds the points.
    /// </summary>
    private void InitializeComponent()
    {
        this.label = new Label();
        this.panelEdit = new Panel();
        this.SuspendLayout();
        // 
        // label
        // 
        this.label.BorderStyle = BorderStyle.Fixed3D;
        this.label.Dock = DockStyle.Bottom;
        this.label.Location = new System.Drawing.Point(0, 73);
        this.label.Name = StringTable.LookupString(-1936511253);
        this.label.Size = new System.Drawing.Size(150, 23);
        this.label.TabIndex = 0;
        this.label.Text = StringTable.LookupString(-1936511235);
        // 
        // panelEdit
        // 
        this.panelEdit.Cursor = Cursors.Cross;
        this.panelEdit.Dock = DockStyle.Fill;
        this.panelEdit.Location = new System.Drawing.Point(0, 0);
        this.panelEdit.Name = StringTable.LookupString(-1936511350);
        this.panelEdit.Size = new System.Drawing.Size(150, 73);
        this.panelEdit.TabIndex = 1;
        this.panelEdit.MouseMove += new MouseEventHandler(OnPanelMouseMove);
        this.panelEdit.MouseDown += new MouseEventHandler(OnPanelMouseDown);
        this.panelEdit.MouseUp += new MouseEventHandler(
            delegate(object sender, MouseEventArgs e)
            {
                try
                {
                    this.dragging = false;

                    if (e.Button != MouseButtons.Left)
                    {
                        return;
                    }
                    if (this.selectedIndex == -1)
                    {
                        return;
                    }
                    Point lePoint = new Point(e.X, e.Y);
                    points[selectedIndex] = lePoint;
                    selectedPoint = ToDataPoint(lePoint);

                    editorService.CloseDropDown();
                }
                catch (Exception ex)
                {
                    GetLog().WriteException(this, ex);
                }
            });
        this.panelEdit.Paint += new PaintEventHandler(OnPanelPaint);
        this.panelEdit.Resize += new System.EventHandler(
            delegate(object sender, EventArgs e)
            {
                try
                {
                    CreateComponents();
                }
                catch (Exception ex)
                {
                    GetLog().WriteException(this, ex);
                }
            });
        // 
        // VertexEditor
        // 
        this.BackColor = SystemColors.ControlLight;
        this.Controls.AddRange(new Control[] { this.panelEdit, this.label });
        this.Name = StringTable.LookupString(-1936511332);
        this.Size = new System.Drawing.Size(150, 96);
        this.ResumeLayout(false);
    }

    /// <summary>
    /// Created lazily; the same instance is returned on every call, so values a caller stores are
    /// what LoadValues later reads.
    /// </summary>
    internal ICustomContext GetContext()
    {
        if (context == null)
        {
            context = new CustomContext();
        }
        return context;
    }

    /// <summary>
    /// Fetched once per control, keyed by the runtime type; every event handler logs through it
    /// instead of letting exceptions reach the message loop.
    /// </summary>
    protected ILog GetLog()
    {
        if (log == null)
        {
            log = AppBootstrap.GetInstance().LoggingHandler.GetLog(GetType());
        }

        return log;
    }

    private void OnPanelMouseMove(
        object sender,
        MouseEventArgs e)
    {
        try
        {
            // Shows the data coordinates under the cursor, joined from two string-table pieces.
            Point lePoint = ToDataPoint(new Point(e.X, e.Y));
            label.Text =
                StringTable.LookupString(-1936511310) +
                lePoint.X + StringTable.LookupString(-1936511304) +
                lePoint.Y;

            // Only the panel-space point moves here; the data point is committed on mouse-up.
            if (e.Button == MouseButtons.Left &&
                selectedIndex != -1)
            {
                points[selectedIndex] = new Point(e.X, e.Y);
                // Update forces the repaint now rather than waiting for the next idle paint.
                panelEdit.Invalidate();
                panelEdit.Update();
            }
        }
        catch (Exception ex)
        {
            GetLog().WriteException(this, ex);
        }
    }

    /// <summary>
    /// Changes back from user space to plotting space.
    /// </summary>
    /// <param name="lePoint">
    /// A <see cref="Point"/> that specifies the user space point.
    /// </param>
    /// <returns>
    /// The <see cref="Point"/> coordinates.
    /// </returns>
    private Point ToDataPoint(
        Point lePoint)
    {
        // Inverse of ToPanelPoint: panel x 65 with scaleX 1.1 and bounds.X 0 gives (65-10)/1.1 =
        // 50; truncation can lose one unit on a round trip.
        float lsPointX = lePoint.X - PADDING;
        int liX = (int)(lsPointX / scaleX);
        liX += bounds.X;

        float lsPointY = lePoint.Y - PADDING;
        int liY = (int)(lsPointY / scaleY);
        liY += bounds.Y;

        return new Point(
            liX,
            liY);
    }

    /// <summary>
    /// Changes from plotting space to user space.
    /// </summary>
    /// <param name="lePoint">
    /// A <see cref="Point"/> that specifies the plotting point.
    /// </param>
    /// <returns>
    /// The <see cref="Point"/> coordinates.
    /// </returns>
    private Point ToPanelPoint(
        Point lePoint)
    {
        // Data x 50 with bounds.X 0 and scaleX 1.1 gives 10 + 55 = 65.
        int liX = PADDING;
        int liPointX = lePoint.X;
        liPointX -= bounds.X;
        liX += (int)(liPointX * scaleX);

        int liY = PADDING;
        int liPointY = lePoint.Y;
        liPointY -= bounds.Y;
        liY += (int)(liPointY * scaleY);

        return new Point(
            liX,
            liY);
    }

    /// <summary>
    /// Fills the polygon with its vertex colours and marks the vertex being moved.
    /// </summary>
    private void OnPanelPaint(object sender, PaintEventArgs e)
    {
        try
        {
            // The gradient brush and the polygon need at least three points, so smaller sets are
            // not painted.
            if (points == null || points.Length < 3)
            {
                return;
            }
            using (PathGradientBrush brush = new PathGradientBrush(points))
            {
                brush.SurroundColors = colors;
                e.Graphics.FillPolygon(brush, points);
            }
            e.Graphics.DrawPolygon(Pens.Black, points);
            if (selectedIndex != -1)
            {
                Point point = points[selectedIndex];
                // A 4x4 red dot centred on the chosen vertex.
                e.Graphics.FillEllipse(Brushes.Red, point.X - 2, point.Y - 2, 4, 4);
            }
        }
        catch (Exception ex)
        {
            GetLog().WriteException(this, ex);
        }
    }

    private void OnPanelMouseDown(
        object sender,
        MouseEventArgs e)
    {
        try
        {
            // True only while a left-button press is held.
            dragging = (e.Button == MouseButtons.Left);
        }
        catch (Exception ex)
        {
            GetLog().WriteException(this, ex);
        }
    }

    #endregion
}

/// <summary>
/// Lets a vertex collection be edited in a modal collection form and painted as a thumbnail in the
/// property grid.
/// </summary>
internal sealed class VertexCollectionEditor : System.ComponentModel.Design.CollectionEditor
{
    #region Fields

    /// <summary>
    /// Provides the collection form.
    /// </summary>
    private CollectionEditor.CollectionForm collectionForm;

    #endregion

    #region Construction

    /// <summary>
    /// Initializes a new instance of the <see cref="VertexCollectionEditor"/>
    /// class.
    /// </summary>
    /// <param name="collectionType">
    /// A <see cref="Type"/> that specifies the type of the collection.
    /// </param>
    public VertexCollectionEditor(Type collectionType) :
        base(collectionType)
    {
    }

    #endregion Construction

    protected override System.ComponentModel.Design.CollectionEditor.CollectionForm CreateCollectionForm()
    {
        // Kept so EditValue can tell whether this instance's form is already showing.
        collectionForm = base.CreateCollectionForm();
        return collectionForm;
    }

    /// <inheritdoc />
    public override UITypeEditorEditStyle GetEditStyle(System.ComponentModel.ITypeDescriptorContext context)
    {
        // The property grid offers a button that opens the collection form.
        return UITypeEditorEditStyle.Modal;
    }

    /// <inheritdoc />
    public override object EditValue(
        System.ComponentModel.ITypeDescriptorContext context,
        IServiceProvider provider,
        object value)
    {
        // A nested edit while the form is visible goes to a fresh editor instance, so the open
        // form is not reused.
        if (collectionForm != null && collectionForm.Visible)
        {
            Type type = CollectionType;

            VertexCollectionEditor led = new VertexCollectionEditor(type);
            return led.EditValue(context, provider, value);
        }

        return base.EditValue(context, provider, value);
    }

    /// <inheritdoc />
    public override bool GetPaintValueSupported(System.ComponentModel.ITypeDescriptorContext context)
    {
        // Enables PaintValue for the property-grid thumbnail.
        return true;
    }

    /// <inheritdoc />
    public override void PaintValue(PaintValueEventArgs lsEventArgs)
    {
        if (lsEventArgs == null)
        {
            throw new ArgumentNullException(StringTable.LookupString(-1936511262));
        }

        VertexCollection collection = lsEventArgs.Value as VertexCollection;
        if (collection == null)
        {
            return;
        }

        Point[] lePolygon = new Point[collection.Count];
        Color[] lePolygonColors = new Color[collection.Count];

        for (int lsCounter = 0; lsCounter < collection.Count; lsCounter++)
        {
            Vertex leVertex = collection[lsCounter];
            lePolygon[lsCounter] = leVertex.Point;
            lePolygonColors[lsCounter] = leVertex.Color;
        }

        Rectangle bounds = collection.Bounds;

        // Calculate the ratio to normalize the points
        float ratioX = Convert.ToSingle(lsEventArgs.Bounds.Height) /
            Convert.ToSingle(bounds.Height);
        // Despite the names, ratioX comes from heights and ratioY from widths, and the loop
        // applies ratioY to X, so each axis scales by its own extent: a 20x13 cell over 100x50
        // bounds gives 0.2 for X and 0.26 for Y.
        float ratioY = Convert.ToSingle(lsEventArgs.Bounds.Width) /
            Convert.ToSingle(bounds.Width);

        for (int lsCounter = 0; lsCounter < lePolygon.Length; lsCounter++)
        {
            Point lePoint = lePolygon[lsCounter];
            // Points are shifted so the bounds origin lands at zero, then offset by the cell's own
            // position.
            lePoint.X = (int)((lePoint.X - bounds.X) * ratioY) + lsEventArgs.Bounds.X;
            // Bounds point (100,50) with bounds origin (0,0) in that cell at (4,4) lands at
            // (24,17).
            lePoint.Y = (int)((lePoint.Y - bounds.Y) * ratioX) + lsEventArgs.Bounds.Y;

            lePolygon[lsCounter] = lePoint;
        }

        // Unlike the drop-down panel, no point count is checked before the brush is built.
        using (PathGradientBrush leBrush = new PathGradientBrush(lePolygon))
        {
            leBrush.SurroundColors = lePolygonColors;

            lsEventArgs.Graphics.FillPolygon(
                leBrush,
                lePolygon);
        }
    }
}
