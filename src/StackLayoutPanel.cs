/*
 * Docks along one edge of its host's scroll area and stacks visible AutoHidePanel children into
 * rows, or into columns when docked left or right. Each Layout event runs ArrangeChildren, which
 * buckets panels by the band their anchor point falls in, orders each band by requested offset,
 * pushes overlapping panels forward, places bands one after another and moves each anchor to its
 * band's centre. UpdateContentSize then fits the panel's height, or width, to its children.
 * Releasing the right mouse button on the panel itself asks the host for its panels menu.
 */
#region Using Directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;
using System.Runtime.CompilerServices;

#endregion

	
	internal sealed class StackLayoutPanel : System.Windows.Forms.UserControl
	{
		// Number of rows found by the last layout pass; never less than one.
		private int rowCount = 1;

		private readonly DockDragFilter dockFilter;
		private readonly Container components;

		public StackLayoutPanel(DockDragFilter filter, DockStyle style)
		{
			InitializeComponent();
			this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer,true);
			this.dockFilter = filter;
			this.Host().GetScrollHost().Controls.Add(this);
			// Only an edge dock is kept: Fill and None become Top.
			if( style==DockStyle.Fill || style==DockStyle.None )
				style=DockStyle.Top;
			this.Dock = style;
			// WinForms docks in reverse z-order, so sending the panel to the back docks it first,
			// against the container edge.
			this.SendToBack();
			this.UpdateContentSize();
			this.Layout += new LayoutEventHandler(this.ArrangeChildren);
		}

		public DockDragFilter Host()
		{
			return this.dockFilter;
		}

		public bool IsHorizontal()
		{
			// Top, Bottom and any other non-side dock count as horizontal: rows run left to right
			// and stack downward.
			return this.Dock!=DockStyle.Left && this.Dock!=DockStyle.Right;
		}
        public void ArrangeChildren(object sender, LayoutEventArgs e)
        {
            this.SuspendLayout();
            SortedList rows = (SortedList)new SortedList();
            foreach (object child in this.Controls)
            {
                // Every child must be an AutoHidePanel; any other control makes this cast throw.
                AutoHidePanel panel = (AutoHidePanel)child;
                if (panel.Visible)
                {
                    int lineSize = 23;
                    int lineIndex = this.GetLineIndex(lineSize, panel);
                    int startOffset = this.GetItemStartOffset(panel);
                    Row row = (Row)rows[lineIndex];
                    if (row == null)
                    {
                        row = new Row(lineIndex);
                        rows.Add(lineIndex, row);
                    }
                    int crossSize = this.GetItemCrossSize(panel);
                    int mainSize = this.GetItemMainSize(panel);
                    // The extra pixel in the size and in extent leaves a one-pixel gap between
                    // neighbours and between rows.
                    row.InsertItem((RowItem)new RowItem(startOffset, panel, mainSize + 1));
                    if ((row.extent - 1) < crossSize)
                        row.extent = crossSize + 1;
                }
            }
            int position = 0;
            this.rowCount = rows.Count;
            if (this.rowCount == 0)
            {
                this.rowCount = 1;
            }
            // SortedList returns keys in ascending order, so a row keyed int.MinValue comes first
            // and one keyed int.MaxValue last.
            for (int rowIndex = 0; rowIndex < rows.Count; rowIndex++)
            {
                Row currentRow = (Row)rows.GetByIndex(rowIndex);
                if (currentRow != null)
                {
                    currentRow.LayoutItems();
                    foreach (object entry in currentRow.items)
                    {
                        RowItem item = (RowItem)entry;
                        if (this.IsHorizontal())
                        {
                            item.control.Location = (Point)new Point(item.offset, position);
                            // Only the anchor's cross coordinate moves, to the row centre; its
                            // main coordinate keeps the requested offset, so a panel pushed along
                            // the row by a neighbour returns to its place on a later layout once
                            // room frees.
                            item.control.SetAnchorPoint((Point)new Point(item.control.GetAnchorPoint().X, position + (item.control.Height / 2)));
                        }
                        else
                        {
                            item.control.Location = (Point)new Point(position, item.offset);
                            item.control.SetAnchorPoint((Point)new Point(position + (item.control.Width / 2), item.control.GetAnchorPoint().Y));
                        }
                    }
                    position += currentRow.extent + 1;
                }
            }
            this.UpdateContentSize();
            this.ResumeLayout();
        }
        protected int GetLineIndex(int lineSize, AutoHidePanel panel)
        {
            int anchor;
            if (this.IsHorizontal())
            {
                anchor = panel.GetAnchorPoint().Y;
                if (anchor < 0)
                {
                    return int.MinValue;
                }
                if (anchor > this.Height)
                {
                    return int.MaxValue;
                }
            }
            else
            {
                anchor = panel.GetAnchorPoint().X;
                if (anchor < 0)
                {
                    return int.MinValue;
                }
                if (anchor > this.Width)
                {
                    return int.MaxValue;
                }
            }
            int line = anchor / lineSize;
            int lineStart = line * lineSize;
            if ((lineStart + 3) > anchor)
            {
                return (2 * line);
            }
            if ((lineStart + lineSize - 3) < anchor)
            {
                return ((2 * line) + 2);
            }
            return ((2 * line) + 1);
        }

        /// <summary>
        /// The main-axis anchor coordinate is the offset a panel asks for; Row.LayoutItems may move
        /// it later.
        /// </summary>
        protected int GetItemStartOffset(AutoHidePanel panel)
        {
            if (this.IsHorizontal())
            {
                return panel.GetAnchorPoint().X;
            }
            return panel.GetAnchorPoint().Y;
        }
        
        protected int GetItemMainSize(AutoHidePanel panel)
        {
            if (this.IsHorizontal())
            {
                return panel.Width;
            }
            return panel.Height;
        }
        
        protected int GetContentLength()
        {
            if (this.IsHorizontal())
            {
                return this.Width;
            }        
            return this.Height;
        }

        protected int GetItemCrossSize(AutoHidePanel panel)
        {
            if (this.IsHorizontal())
            {
                return panel.Height;
            }
            return panel.Width;
        }

        /// <summary>
        /// The far right and bottom edges of visible children set only the panel's cross size; with
        /// none visible it shrinks to zero.
        /// </summary>
        protected void UpdateContentSize()
        {
            Size extent = (Size)new Size(0, 0);
            foreach (object child in this.Controls)
            {
                Control control = (Control)child;
                if (control.Visible)
                {
                    if (control.Right > extent.Width)
                    {
                        extent.Width = control.Right;
                    }
                    if (control.Bottom > extent.Height)
                    {
                        extent.Height = control.Bottom;
                    }
                }
            }
            if (this.IsHorizontal())
            {
               this.Height = extent.Height;
            }
            else
            {
                this.Width = extent.Width;
            }
        }


        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

		private void InitializeComponent() 
		{
			this.Name = StringTable.LookupString(-1936329214);
            base.MouseUp += (MouseEventHandler)new MouseEventHandler(this.OnPanelMouseUp);
		}

		/// <summary>Occurs when user releases mouse key inside Controlbar panel.</summary>     
		/// <param name="sender">The value of the 'sender' parameter.</param>     
		/// <param name="e">The value of the 'e' parameter.</param>
        private void OnPanelMouseUp(object sender, MouseEventArgs e)
        {
            // Client coordinates are converted to screen coordinates for the menu position.
            if (e.Button == MouseButtons.Right)
            {
                DockDragFilter filter = (DockDragFilter)this.Host();
                Point location = (Point)this.PointToScreen(new Point(e.X, e.Y));
                filter.ShowPanelsMenu((Point)location);
            }
        }

	/// <summary>
	/// Panels sharing one row key, with extent tracking the largest cross size plus one.
	/// </summary>
	private sealed class Row
    {
        public readonly ArrayList items = (ArrayList)new ArrayList();
        public int index;
        public int extent;
        public Row(int index)
        {
            this.index = index;
        }
        /// <summary>
        /// Inserts before the first item with a larger offset, so equal offsets keep arrival order;
        /// the loop breaks right after Insert, so the list is not enumerated after it changes, and
        /// the Count check then appends only when no insert happened.
        /// </summary>
        public void InsertItem(RowItem item)
        {
            int position = 0;
            foreach (object entry in this.items)
            {
                RowItem existing = (RowItem)entry;
                if (existing.offset > item.offset)
                {
                    this.items.Insert(position, item);
                    break;
                }
                position++;
            }
            if (position == this.items.Count)
                this.items.Add(item);
        }
        /// <summary>
        /// Pushes each item past the end of the previous one: offsets 0 and 30 with sizes 51 and 41
        /// become 0 and 51, leaving 92 as the next free offset.
        /// </summary>
        public void LayoutItems()
        {
            int nextOffset = 0;
            foreach (object entry in this.items)
            {
                RowItem item = (RowItem)entry;
                if (item.offset < nextOffset)
                    item.offset = nextOffset;
                nextOffset = item.offset + item.size;
            }
        }
	}

	/// <summary>
	/// Size includes the one-pixel gap added by ArrangeChildren; offset starts as the requested
	/// position and may be pushed forward.
	/// </summary>
	private sealed class RowItem
    {
        public readonly int size;
        public readonly AutoHidePanel control;
        public int offset;
        public RowItem(int offset, AutoHidePanel control, int size)
        {
            this.offset = offset;
            this.control = control;
            this.size = size;
        }
	}
	}
