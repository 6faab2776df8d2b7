/*
 * Holds the settings of a path gradient brush and turns them into a GDI+ PathGradientBrush. The
 * settings are a collection of colored vertices, a center color, a center point, a gradient mode
 * and a wrap mode. The center point is derived from the vertices according to PathGradientMode,
 * except in Custom mode, where the stored point is kept as set. It is recomputed when the mode is
 * assigned, when CenterPoint is read, and when the vertex collection raises its changed event.
 * CreateBrush scales the vertices into a target rectangle; CreateTransparentBrush keeps raw
 * coordinates and scales alpha instead.
 */
namespace ZenviNex.Drawing
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Design;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;

    [Serializable]
    [GlobalizedType("ZenviNex.LayerResources")]
    sealed class PathGradientBrushDto : BrushDto
    {
        private Color m_CenterColor;
        /// <summary>
        /// Cached result of SetCenterPoint; only in Custom mode does a value written here survive
        /// the next read of CenterPoint or the next vertex change.
        /// </summary>
        private Point m_CenterPoint;
        private readonly VertexCollection m_Vertices;
        private PathGradientMode m_PathGradientMode;
        private WrapMode m_WrapMode;

        /// <summary>
        /// Builds a diamond from the system icon size; with a 32x32 icon size the vertices are
        /// (32,0), (0,32), (32,64) and (64,32) and the center is (32,32).
        /// </summary>
        public PathGradientBrushDto()
        {
            m_CenterColor = Color.Black;

            Size iconSize = SystemInformation.IconSize;

            m_Vertices = new VertexCollection(new Vertex[]
            {
                new Vertex(new Point(iconSize.Width, 0)),
                new Vertex(new Point(0, iconSize.Height)),
                new Vertex(new Point(iconSize.Width, iconSize.Height + iconSize.Height)),
                new Vertex(new Point(iconSize.Width + iconSize.Width, iconSize.Height))
            });

            // We write m_CenterPoint directly.
            m_CenterPoint = new Point(iconSize.Width, iconSize.Height);

            // Subscribing here ties later vertex edits to SetCenterPoint, so a computed center
            // follows the shape.
            m_Vertices.AddChangedHandler(OnVerticesChanged);
            m_WrapMode = WrapMode.Tile;
        }

        /// <summary>
        /// The center point is not set here; it stays at (0,0) until SetCenterPoint runs, which
        /// happens on the next read of CenterPoint unless the mode is Custom.
        /// </summary>
        public PathGradientBrushDto(Vertex[] vertices, Color centerColor, WrapMode wrapMode)
        {
            m_CenterColor = centerColor;

            m_Vertices = new VertexCollection(vertices);
            m_Vertices.AddChangedHandler(OnVerticesChanged);
            m_WrapMode = wrapMode;
        }

        // BrushType

        public override PenType BrushType
        {
            get { return PenType.PathGradient; }
        }

        // PathGradientMode

        [PropertyOrder(0)]
        [TypeConverter(typeof(ResourceEnumConverter))]
        [Editor(typeof(GradientModeEditor), typeof(UITypeEditor))]
        [DefaultValue(typeof(PathGradientMode), "Center")]
        [RefreshProperties(RefreshProperties.All)]
        [GlobalizedProperty(
            DisplayNameId = "PathGradientMode.DisplayName",
            DescriptionId = "PathGradientMode.Description",
            CategoryId = "Appearance.Category")]
        public PathGradientMode PathGradientMode
        {
            get { return m_PathGradientMode; }

            // Assigning a non-Custom mode recomputes the center at once; assigning Custom keeps
            // whatever point was last computed or set.
            set
            {
                m_PathGradientMode = value;

                SetCenterPoint();
            }
        }

        // CenterPoint

        [PropertyOrder(1)]
        [PropertyAttributesProvider("ModifyCenterPointAttributes")]
        [GlobalizedProperty(
            DisplayNameId = "CenterPoint.DisplayName",
            DescriptionId = "CenterPoint.Description",
            CategoryId = "Appearance.Category")]
        public Point CenterPoint
        {
            // Recomputing on every read keeps the returned point in step with the current vertices
            // and mode.
            get
            {
                SetCenterPoint();

                return m_CenterPoint;
            }

            // Switching the mode to Custom is what stops SetCenterPoint from overwriting the point
            // just stored.
            set
            {
                m_CenterPoint = value;

                m_PathGradientMode = PathGradientMode.Custom;
            }
        }

        // CenterColor

        [PropertyOrder(2)]
        [DefaultValue(typeof(Color), "Black")]
        [GlobalizedProperty(
            DisplayNameId = "CenterColor.DisplayName",
            DescriptionId = "CenterColor.Description",
            CategoryId = "Appearance.Category")]
        public Color CenterColor
        {
            get { return m_CenterColor; }

            set { m_CenterColor = value; }
        }

        // Vertices

        [PropertyOrder(3)]
        [GlobalizedProperty(
            DisplayNameId = "Vertices.DisplayName",
            DescriptionId = "Vertices.Description",
            CategoryId = "Appearance.Category")]
        public VertexCollection Vertices
        {
            get { return m_Vertices; }
        }

        // WrapMode

        [PropertyOrder(4)]
        [DefaultValue(typeof(WrapMode), "Tile")]
        [GlobalizedProperty(
            DisplayNameId = "WrapMode.DisplayName",
            DescriptionId = "WrapMode.Description",
            CategoryId = "Appearance.Category")]
        public WrapMode WrapMode
        {
            get { return m_WrapMode; }

            set { m_WrapMode = value; }
        }

        // Default

        private static BrushDto s_Default;

        /// <summary>
        /// Created on first read; the same instance is then returned to every caller.
        /// </summary>
        public static BrushDto Default
        {
            get
            {
                if (s_Default == null)
                {
                    s_Default = new PathGradientBrushDto();
                }

                return s_Default;
            }
        }

        // Auxiliary methods.

        private void ModifyCenterPointAttributes(PropertyViewAttributes attributes)
        {
            attributes.IsReadOnly = m_PathGradientMode != PathGradientMode.Custom;
        }

        /// <summary>
        /// Center mode takes the bounding-box midpoint with integer division, so bounds (0,0,65,64)
        /// give (32,32); Top, Left, Bottom and Right take the matching point from the vertex
        /// collection. Any other mode leaves the stored point unchanged.
        /// </summary>
        private void SetCenterPoint()
        {
            if (m_PathGradientMode == PathGradientMode.Custom)
            {
                return;
            }

            switch (m_PathGradientMode)
            {
                case PathGradientMode.Center:
                    {
                        Rectangle boundingBox = m_Vertices.Bounds;

                        m_CenterPoint = new Point(
                            boundingBox.X + boundingBox.Width / 2,
                            boundingBox.Y + boundingBox.Height / 2);
                    }
                    break;

                case PathGradientMode.Top:
                    m_CenterPoint = m_Vertices.Top;
                    break;

                case PathGradientMode.Left:
                    m_CenterPoint = m_Vertices.Left;
                    break;

                case PathGradientMode.Bottom:
                    m_CenterPoint = m_Vertices.Bottom;
                    break;

                case PathGradientMode.Right:
                    m_CenterPoint = m_Vertices.Right;
                    break;

                default:
                    break;
            }
        }

        private void OnVerticesChanged(object sender, EventArgs e)
        {
            SetCenterPoint();
        }

        // BrushDto members

        public override Brush CreateBrush(Rectangle rectangle)
        {
            // Maps each vertex from the vertex bounds into the target rectangle; with bounds
            // (0,0,64,64) and rectangle (10,20,128,32), scaleX is 2 and scaleY is 0.5, so the
            // vertex (32,0) becomes (74,20).
            Rectangle boundingBox = m_Vertices.Bounds;

            float scaleX = (float)rectangle.Width / (float)boundingBox.Width;
            float scaleY = (float)rectangle.Height / (float)boundingBox.Height;

            Point[] points = new Point[m_Vertices.Count];
            Color[] colors = new Color[m_Vertices.Count];

            for (int i = 0; i < m_Vertices.Count; ++i)
            {
                Vertex vertex = m_Vertices[i];

                Point point = vertex.Point;
                // The int cast truncates toward zero after scaling, so fractional positions lose
                // their remainder.
                point.X = (int)((point.X - boundingBox.X) * scaleX) + rectangle.X;
                point.Y = (int)((point.Y - boundingBox.Y) * scaleY) + rectangle.Y;

                points[i] = point;
                colors[i] = vertex.Color;
            }

            PathGradientBrush result = new PathGradientBrush(points, m_WrapMode);

            result.CenterColor = m_CenterColor;
            // One surround color per vertex, in the same order as the points array.
            result.SurroundColors = colors;

            // In Center mode the brush keeps the center that GDI+ computes for the path, not the
            // bounding-box midpoint; other modes map the derived point through the same scaling as
            // the vertices.
            if (m_PathGradientMode != PathGradientMode.Center)
            {
                Point point = CenterPoint;
                result.CenterPoint = new Point(
                    (int)((point.X - boundingBox.X) * scaleX) + rectangle.X,
                    (int)((point.Y - boundingBox.Y) * scaleY) + rectangle.Y);
            }

            return result;
        }

        /// <summary>
        /// The alpha argument is a percentage of each color's existing alpha: 50 with A=255 gives
        /// 127. Color.FromArgb throws when the result leaves 0 to 255, for example 101 with A=255
        /// gives 257. Coordinates are used unscaled here.
        /// </summary>
        public override Brush CreateTransparentBrush(int alpha)
        {
            int centerColorAlpha = alpha * m_CenterColor.A / 100;
            Color centerColor = Color.FromArgb(centerColorAlpha, m_CenterColor);

            Point[] points = new Point[m_Vertices.Count];
            Color[] colors = new Color[m_Vertices.Count];

            for (int i = 0; i < m_Vertices.Count; ++i)
            {
                Vertex vertex = m_Vertices[i];

                points[i] = vertex.Point;
                Color vertexColor = vertex.Color;
                colors[i] = Color.FromArgb(alpha * vertexColor.A / 100, vertexColor);
            }

            PathGradientBrush result = new PathGradientBrush(points, m_WrapMode);

            result.CenterColor = centerColor;
            result.SurroundColors = colors;

            if (m_PathGradientMode != PathGradientMode.Center)
            {
                result.CenterPoint = CenterPoint;
            }

            return result;
        }

        /// <summary>
        /// Vertices are copied with the Vertex copy constructor, so the clone does not share vertex
        /// objects with this brush.
        /// </summary>
        public override object Clone()
        {
            Vertex[] vertices = new Vertex[m_Vertices.Count];

            for (int i = 0; i < vertices.Length; ++i)
            {
                vertices[i] = new Vertex(m_Vertices[i]);
            }

            PathGradientBrushDto result = new PathGradientBrushDto(vertices, m_CenterColor, m_WrapMode);

            // The order of these two steps matters. Setting CenterPoint first forces Custom mode,
            // and assigning the real mode afterwards restores it. In a non-Custom mode that
            // assignment recomputes the point from the copied vertices.
            result.CenterPoint = m_CenterPoint;
            result.PathGradientMode = m_PathGradientMode;

            return result;
        }
    }
}
