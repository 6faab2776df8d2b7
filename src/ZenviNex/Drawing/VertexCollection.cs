/*
 * Keeps a typed list of Vertex objects on top of CollectionBase and raises a Changed callback
 * after every clear, insert, remove or replace made through the base-class hooks. Handlers are
 * added and removed through synchronized methods that combine delegates. ClearOnAdd is a one-shot
 * flag: the next AddVertex empties the list first and then resets the flag, which lets a new set
 * of vertices replace the old one. Bounds and the Top, Left, Bottom and Right extremes each scan
 * every vertex, and ScaleVertices rewrites points in place.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;

namespace ZenviNex.Drawing
{
    [
    Serializable,    
    Editor(typeof(global::VertexCollectionEditor), typeof(UITypeEditor)),
    TypeConverter(typeof(global::VertexTypeConverter)),    
    GlobalizedTypeAttribute("ZenviNex.LayerResources")    
    ]
    internal sealed class VertexCollection 
        : System.Collections.CollectionBase 
    {
        /// <summary>
        /// Read and reset only by AddVertex; InsertVertex and the indexer ignore it.
        /// </summary>
        private bool m_ClearOnAdd;        

        /// <summary>
        /// A single multicast delegate, changed only through AddChangedHandler and
        /// RemoveChangedHandler.
        /// </summary>
        private EventHandler Changed;
        
        /// <summary>
        /// A null array leaves the collection empty, and ClearOnAdd is still false here, so nothing
        /// is cleared.
        /// </summary>
        internal VertexCollection(Vertex[] array)
        {
            this.AddVertices(array);
        }

        [
        System.Runtime.CompilerServices.MethodImpl(
        System.Runtime.CompilerServices.MethodImplOptions.Synchronized
        )
        ]
        public void AddChangedHandler(EventHandler e)
        {
            // Synchronized locks the instance for the duration of the call, so concurrent add and
            // remove calls on one collection run one at a time.
            this.Changed = (EventHandler)Delegate.Combine(this.Changed, e);
        }
        
        [
        System.Runtime.CompilerServices.MethodImpl(
        System.Runtime.CompilerServices.MethodImplOptions.Synchronized
        )
        ]
        public void RemoveChangedHandler(EventHandler e)
        {
            this.Changed = (EventHandler)Delegate.Remove(this.Changed, e);
        }
        
        internal bool ClearOnAdd
        {
            get { return this.m_ClearOnAdd; }
            set { this.m_ClearOnAdd = value; }
        }
        
        [
        GlobalizedPropertyAttribute(
            DisplayNameId = "VertexCount.DisplayName",
            DescriptionId = "VertexCount.Description",
            CategoryId = "Data.Category"
            )
        ]
        public int VertexCount
        {
            get { return this.List.Count; }
        }
        
        internal Rectangle Bounds
        {
            get
            {
                // An empty collection yields Rectangle.Empty. Width and height are max minus min,
                // not plus one.
                Rectangle rect = Rectangle.Empty;
                
                if (this.List.Count > 0)
                {
                    Point point = this[0].Point;
                    rect.X = point.X;
                    rect.Y = point.Y;
                    
                    // Trace for (5,5),(2,8),(9,1): start at X5 Y5 W0 H0; (2,8) gives W3 X2, then
                    // H3; (9,1) gives W7, then H7 Y1; the result is X2 Y1 W7 H7.
                    for(int i = 1; i < this.List.Count; i ++)
                    {
                        point = this[i].Point;
                        
                        if (point.X < rect.X)
                        {                            
                            rect.Width += (rect.X - point.X);
                            rect.X = point.X;
                        }
                        else if (point.X > rect.Right)
                        {
                            rect.Width = (point.X - rect.X);
                        }

                        if (point.Y < rect.Y)
                        {                            
                            rect.Height += (rect.Y - point.Y);
                            rect.Y = point.Y;
                        }
                        else if (point.Y > rect.Bottom)
                        {
                            rect.Height =  (point.Y - rect.Y);
                        }                        
                    }
                }
                
                return rect;
            }
        }

        internal Point Top
        {
            get
            {
                Point pt = Point.Empty;

                if (this.List.Count > 0)
                {
                    // The first vertex with the smallest Y wins, because the test is strict, so
                    // ties keep the earliest index. An empty collection returns (0,0).
                    Point p = this[0].Point;
                    pt = p;

                    for (int i = 1; i < this.List.Count; i++)
                    {
                        p = this[i].Point;
                        if (p.Y < pt.Y)
                        {
                            pt = p;
                        }
                    }
                }

                return pt;
            }
        }

        internal Point Left
        {
            get
            {
                Point pt = Point.Empty;

                if (this.List.Count > 0)
                {
                    // Smallest X wins, and the earliest vertex is kept on ties.
                    Point p = this[0].Point;
                    pt = p;

                    for (int i = 1; i < this.List.Count; i++)
                    {
                        p = this[i].Point;
                        if (p.X < pt.X)
                        {
                            pt = p;
                        }
                    }
                }

                return pt;
            }
        }

        internal Point Bottom
        {
            get
            {
                Point pt = Point.Empty;

                if (this.List.Count > 0)
                {
                    // Largest Y wins, and the earliest vertex is kept on ties.
                    Point p = this[0].Point;
                    pt = p;

                    for (int i = 1; i < this.List.Count; i++)
                    {
                        p = this[i].Point;
                        if (p.Y > pt.Y)
                        {
                            pt = p;
                        }
                    }
                }

                return pt;
            }
        }

        internal Point Right
        {
            get
            {
                Point pt = Point.Empty;

                if (this.List.Count > 0)
                {
                    // Largest X wins, and the earliest vertex is kept on ties.
                    Point p = this[0].Point;
                    pt = p;

                    for (int i = 1; i < this.List.Count; i++)
                    {
                        p = this[i].Point;
                        if (p.X > pt.X)
                        {
                            pt = p;
                        }
                    }
                }

                return pt;
            }
        }
        
        public Vertex this[int index]
        {
            get
            {                
                return (Vertex)this.List[index];
            }
            
            set
            {
                // Replacing an entry goes through OnSetComplete, so Changed fires.
                this.List[index] = value;
            }
        }
        
        public int AddVertex(Vertex value)
        {
            // Clear raises Changed through OnClearComplete, and the Add below raises it again, so
            // a clearing add fires two notifications.
            if (this.m_ClearOnAdd)
            {
                this.Clear();
                this.m_ClearOnAdd = false;    
            }
            
            // Returns the index at which the vertex was placed.
            return this.List.Add(value);
        }
        
        public void AddVertices(Vertex[] array)
        {
            if (array != null)
            {
                for (int i = 0; i < array.Length; i ++)
                {
                    this.AddVertex(array[i]);
                }
            }            
        }
        
        public bool ContainsVertex(Vertex value)
        {
            // Vertex does not override Equals, so this lookup, IndexOfVertex and RemoveVertex all
            // match by reference, not by point or color.
            return this.List.Contains(value);
        }
        
        public void CopyVerticesTo(Vertex[] array, int index)
        {
            this.List.CopyTo(array, index);
        }
        
        public int IndexOfVertex(Vertex value)
        {
            return this.List.IndexOf(value);
        }
        
        public void InsertVertex(int index, Vertex value)
        {
            // Inserting does not look at ClearOnAdd.
            this.List.Insert(index, value);
        }
        
        public void RemoveVertex(Vertex value)
        {
            this.List.Remove(value);
        }

        protected override void OnClearComplete()
        {
            // Each completion hook raises Changed with this collection as the sender and
            // EventArgs.Empty.
            if (this.Changed != null)
            {
                this.Changed(this, EventArgs.Empty);
            }
        }

        protected override void OnInsertComplete(int index, object value)
        {
            if (this.Changed != null)
            {
                this.Changed(this, EventArgs.Empty);
            }
        }

        protected override void OnRemoveComplete(int index, object value)
        {
            if (this.Changed != null)
            {
                this.Changed(this, EventArgs.Empty);
            }
        }

        protected override void OnSetComplete(int index, object oldValue, object newValue)
        {
            if (this.Changed != null)
            {
                this.Changed(this, EventArgs.Empty);
            }
        }

        internal void ScaleVertices(double opacityFactorX, double opacityFactorY)
        {
	        // Each Vertex is changed in place and no list entry is replaced, so no hook runs and
	        // Changed is not raised.
	        for (int i = 0; i < this.List.Count; i ++)
	        {
		        Vertex v = ((Vertex)this.List[i]);
		        Point pt = v.Point;
		        // The cast truncates toward zero: with factors 0.5 and 2.0, (7,3) becomes (3,6)
		        // and (-7,3) becomes (-3,6).
		        pt.X = (int)(opacityFactorX * pt.X);
		        pt.Y = (int)(opacityFactorY * pt.Y);
		        v.Point = pt;
	        }
        }
    }
}
