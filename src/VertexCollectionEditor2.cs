using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms.Design;
using System.Drawing.Drawing2D;
using System.Drawing;
using System.Drawing.Design;

using ZenviNex.Drawing;

/// <summary>
/// <b>VertexCollectionEditor2</b> provides the ability to move a vertex within a Vertex collection.
/// </summary>
internal sealed class VertexCollectionEditor2 : UITypeEditor
{
    private readonly VertexCollection _vertexCollection;

    /// <summary>
    /// The collection given here is the fallback for EditValue and the only source PaintValue draws
    /// from.
    /// </summary>
    public VertexCollectionEditor2(VertexCollection vertexCollection)
    {
        this._vertexCollection = vertexCollection;
    }

    /// <summary>
    /// Starts an editing session for the specified Vertex
    /// moving the Vertex to a VertexEditor.
    /// </summary>
    /// <param name="context">A ITypeDescriptorContext that can be used to gain additional context information.</param>
    /// <param name="provider">An IServiceProvider that this editor can use to obtain services.</param>
    /// <param name="value">The object to edit.</param>
    /// <returns>The new value of the object. If the value of the object has not changed, this should return the same object it was passed.</returns>
    public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
    {
        if (context == null)
        {
            throw new ArgumentNullException(StringTable.LookupString(-1936510670));
        }
        if (provider == null)
        {
            throw new ArgumentNullException(StringTable.LookupString(-1936511480));
        }
        IWindowsFormsEditorService edSvc = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));

        if (edSvc != null)
        {
            //Check the type of the object we get back we can then return the 
            //correct collection for editing.
            VertexCollection collection = context.Instance as VertexCollection;
            if (collection == null)
            {
                collection = this._vertexCollection;
            }

            if (collection != null)
            {
                Vertex vertex = value as Vertex;
                if (vertex != null)
                {
                    // The form reads its service, point, collection and vertex index from its
                    // context dictionary, so these entries must be set before LoadValues.
                    using (VertexEditor form = new VertexEditor())
                    {
                        ((IDictionary)form.GetContext())[StringTable.LookupString(-1936511461)] = edSvc;
                        ((IDictionary)form.GetContext())[StringTable.LookupString(-1936511433)] = vertex.Point;
                        ((IDictionary)form.GetContext())[StringTable.LookupString(-1936511293)] = collection;
                        ((IDictionary)form.GetContext())[StringTable.LookupString(-1936511276)] = collection.IndexOfVertex(vertex);

                        form.LoadValues();
                        // DropDownControl blocks until the drop-down closes, so the selected point
                        // is read only after the user is done.
                        edSvc.DropDownControl(form);
                        // The vertex is changed in place and the same object is returned, so
                        // callers see no new value, only a mutated one.
                        vertex.Point = form.GetSelectedPoint();
                    }
                }
            }
        }
        // When no editor service, collection or Vertex is available, the value comes back
        // unchanged.
        return value;
    }

    /// <summary>
    /// Gets the editing style of the Edit method.
    /// </summary>
    /// <param name="context">A ITypeDescriptorContext that can be used to gain additional context information.</param>
    /// <returns>A UITypeEditorEditStyle that indicates the style of editor used by EditValue.</returns>
    public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
    {
        return UITypeEditorEditStyle.DropDown;
    }

    /// <summary>
    /// Gets a value indicating whether this editor can paint a custom view or not.
    /// To save time the value is always set to True in our case.
    /// </summary>
    /// <param name="context">A ITypeDescriptorContext that can be used to gain additional context information.</param>
    /// <returns>true if GDI+ PaintValue() is implemented in derived classes; otherwise, false.</returns>
    public override Boolean GetPaintValueSupported(ITypeDescriptorContext context)
    {
        return true;
    }

    /// <summary>
    /// Paint a representation of the value of a Vertex to a GDI+ Graphic shell.
    /// </summary>
    /// <param name="e">A PaintValueEventArgs that indicates what to paint and where to draw it.</param>
    public override void PaintValue(PaintValueEventArgs e)
    {
        if (e == null)
        {
            throw new ArgumentNullException(StringTable.LookupString(-1936511262));
        }
        // Create the array of points
        Point[] pathPoints = new Point[_vertexCollection.Count];
        // Points and colours share one index, so colour x surrounds point x in the gradient.
        Color[] pathColors = new Color[_vertexCollection.Count];
        for (int x = 0; x < _vertexCollection.Count; x++)
        {
            Vertex v = _vertexCollection[x];
            pathPoints[x] = v.Point;
            pathColors[x] = v.Color;
        }

        Rectangle bounds = _vertexCollection.Bounds;
        //Get the scale factor to modify the graphics with the correct ratios
        float heightScaleFactor = (float)e.Bounds.Height / (float)bounds.Height;
        float widthScaleFactor = (float)e.Bounds.Width / (float)bounds.Width;

        // create polygon
        for (int x = 0; x < pathPoints.Length; x++)
        {
            Point p = pathPoints[x];
            // Shifting by the bounds origin before scaling maps the polygon onto the preview box,
            // e.g. bounds X 10 and width 100 into a 20 pixel box turns X 60 into (60-10)*0.2 = 10,
            // counted from the box's own position.
            p.X = (int)((p.X - bounds.X) * widthScaleFactor) + e.Bounds.X;
            p.Y = (int)((p.Y - bounds.Y) * heightScaleFactor) + e.Bounds.Y;
            pathPoints[x] = p;
        }

        // PathGradientBrush needs at least two points; fewer vertices cause an exception here.
        using (PathGradientBrush polygonBrush = new PathGradientBrush(pathPoints))
        {
            polygonBrush.SurroundColors = pathColors;
            // fill polygon to screen
            e.Graphics.FillPolygon(polygonBrush, pathPoints);
        }

        Vertex senderVertex = e.Value as Vertex;
        if (senderVertex != null)
        {
            Point firstPoint = senderVertex.Point;
            // The edited vertex uses the same shift and scale so its marker lands on its place in
            // the polygon.
            firstPoint.X = (int)((firstPoint.X - bounds.X) * widthScaleFactor) + e.Bounds.X;
            firstPoint.Y = (int)((firstPoint.Y - bounds.Y) * heightScaleFactor) + e.Bounds.Y;
            Brush brush = Brushes.Red;
            // A yellow marker is used on a red vertex so it stays visible against its own colour.
            if (senderVertex.Color == Color.Red)
            {
                brush = Brushes.Yellow;
            }
            // The marker is a 4 by 4 ellipse whose top-left corner, not its centre, sits on the
            // vertex.
            e.Graphics.FillEllipse(brush, firstPoint.X, firstPoint.Y, 4, 4);
        }
    }
}
