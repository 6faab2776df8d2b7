/*
 * Holds one point and one color for editing in a property grid, with White as the color whenever
 * none is given. Because both fields are value types, the copy constructor and Clone produce
 * vertices that share no state with their source.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using T = global::ZenviNex.PropertiesDeluxeTypeConverter;

namespace ZenviNex.Drawing
{
    [
    Serializable, 
    RefreshProperties(RefreshProperties.All),
    GlobalizedTypeAttribute("ZenviNex.LayerResources"),
    TypeConverter(typeof(T))
    ]
    internal sealed class Vertex 
        : ICloneable 
    {
        private Point m_Point;
        private Color m_Color;

        public Vertex()
        {
            // The point stays at (0,0).
            this.m_Color = Color.White;
        }

        public Vertex(Point p)
        {
            this.m_Point = p;
            this.m_Color = Color.White;
        }

        public Vertex(Point p, Color c)
        {
            this.m_Point = p;
            this.m_Color = c;
        }

        /// <summary>
        /// Copies through the public properties; Clone relies on this constructor.
        /// </summary>
        public Vertex(Vertex v)
        {
            this.m_Point = v.Point;
            this.m_Color = v.Color;
        }

        [
        GlobalizedPropertyAttribute(
            DisplayNameId = "Point.DisplayName", 
            DescriptionId = "Point.Description",
            CategoryId = "Appearance.Category"
            ),
        RefreshProperties(RefreshProperties.All),
        NotifyParentProperty(true)
        ]
        public Point Point
        {
            get { return this.m_Point; }
            set { this.m_Point = value; }
        }

        [ 
        GlobalizedPropertyAttribute(
            DisplayNameId = "Color.DisplayName", 
            DescriptionId = "Color.Description",
            CategoryId = "Appearance.Category"
            ),
        DefaultValue(typeof(Color), "Black"),
        RefreshProperties(RefreshProperties.All),
        NotifyParentProperty(true)
        ]
        public Color Color
        {
            get { return this.m_Color; }
            set { this.m_Color = value; }
        }

        public override string ToString()
        {
            // Shows only the coordinates, for example "{X=3,Y=4}", so two vertices with different
            // colors show the same text.
            return this.m_Point.ToString();
        }

        public object Clone()
        {
            return new Vertex(this);
        }
    }
}
