/*
 * Lets hosted controls be dragged between four docking strips (top, bottom, left, right) and
 * floating host forms, and keeps the list of those panels. Panels are added with CreatePanel,
 * which wires their mouse events to this class. A left press on a panel's grip starts a drag, each
 * move then re-docks, reorders, undocks or moves the floating form, and release ends it. The
 * instance registers itself as an application message filter so it can watch the Ctrl key: holding
 * Ctrl during a drag tears a docked panel loose and keeps it floating, and releasing Ctrl drops it
 * into the zone under the cursor. These handlers share draggedPanel, lastDragPoint, grabOffset and
 * ctrlPressed.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

internal sealed class DockDragFilter : System.Windows.Forms.IMessageFilter
{

	/// <summary>
	/// Set on Ctrl key-down and cleared on key-up in PreFilterMessage; while it is true, mouse
	/// moves never dock a panel.
	/// </summary>
	private bool ctrlPressed;

	/// <summary>
	/// Non-null only between a grip press and the next mouse-up; the move handler ignores events
	/// while it is null.
	/// </summary>
	private AutoHidePanel draggedPanel;

	/// <summary>
	/// Cursor position in screen coordinates at the previous drag event, used to turn each move
	/// into a delta.
	/// </summary>
	private System.Drawing.Point lastDragPoint;

	/// <summary>
	/// Where the grip was pressed, in the panel's own client coordinates; undocking places the
	/// floating form so the cursor keeps this X offset.
	/// </summary>
	private System.Drawing.Point grabOffset;

	private System.Windows.Forms.ScrollableControl scrollHost;

	private System.Windows.Forms.Form ownerForm;

	private readonly StackLayoutPanel leftZone;

	private readonly StackLayoutPanel rightZone;

	private readonly StackLayoutPanel topZone;

	private readonly StackLayoutPanel bottomZone;

	/// <summary>
	/// AutoHidePanel objects in the order they were added; every lookup scans it from the start.
	/// </summary>
	private readonly System.Collections.ArrayList panels = new System.Collections.ArrayList();

	public DockDragFilter(System.Windows.Forms.ScrollableControl host, System.Windows.Forms.Form form)
	{
		this.SetScrollHost(host);
		this.SetOwnerForm(form);
		leftZone = new StackLayoutPanel(this, System.Windows.Forms.DockStyle.Left);
		rightZone = new StackLayoutPanel(this, System.Windows.Forms.DockStyle.Right);
		topZone = new StackLayoutPanel(this, System.Windows.Forms.DockStyle.Top);
		bottomZone = new StackLayoutPanel(this, System.Windows.Forms.DockStyle.Bottom);
		// After this call PreFilterMessage sees every message of this thread's loop, including key
		// messages aimed at other controls.
		System.Windows.Forms.Application.AddMessageFilter(this);
	}

	public System.Windows.Forms.ScrollableControl GetScrollHost()
	{
		return this.scrollHost;
	}

	public void SetScrollHost(System.Windows.Forms.ScrollableControl host)
	{
		this.scrollHost = host;
	}

	public System.Windows.Forms.Form GetOwnerForm()
	{
		return this.ownerForm;
	}

	public void SetOwnerForm(System.Windows.Forms.Form form)
	{
		this.ownerForm = form;
	}

	public StackLayoutPanel GetLeftZone()
	{
		return this.leftZone;
	}

	public StackLayoutPanel GetRightZone()
	{
		return this.rightZone;
	}

	public StackLayoutPanel GetTopZone()
	{
		return this.topZone;
	}

	public StackLayoutPanel GetBottomZone()
	{
		return this.bottomZone;
	}

	protected StackLayoutPanel FindDropZone(System.Drawing.Point screenPoint, StackLayoutPanel currentZone)
	{
		// With Ctrl held, the zone the panel last belonged to wins whenever the cursor is inside
		// it, even where another zone's box overlaps.
		if (this.ctrlPressed && currentZone != null)
		{
			System.Drawing.Rectangle rectangle = currentZone.RectangleToScreen(currentZone.ClientRectangle);
			// Each zone's screen box grows by 8 pixels on every side, so a zone whose client area
			// spans screen X 0 to 200 accepts points from X -8 through 207.
			rectangle.Inflate(8, 8);
			if (rectangle.Contains(screenPoint))
			{
				return currentZone;
			}
		}
		System.Drawing.Rectangle rectangle2 = this.leftZone.RectangleToScreen(this.leftZone.ClientRectangle);
		rectangle2.Inflate(8, 8);
		System.Drawing.Rectangle rectangle3 = this.rightZone.RectangleToScreen(this.rightZone.ClientRectangle);
		rectangle3.Inflate(8, 8);
		System.Drawing.Rectangle rectangle4 = this.topZone.RectangleToScreen(this.topZone.ClientRectangle);
		rectangle4.Inflate(8, 8);
		System.Drawing.Rectangle rectangle5 = this.bottomZone.RectangleToScreen(this.bottomZone.ClientRectangle);
		rectangle5.Inflate(8, 8);
		// Zones are tested top, bottom, left, right, so where inflated boxes overlap at a corner
		// the top or bottom strip is chosen; null means the point is over no zone.
		if (rectangle4.Contains(screenPoint))
		{
			return this.topZone;
		}
		if (rectangle5.Contains(screenPoint))
		{
			return this.bottomZone;
		}
		if (rectangle2.Contains(screenPoint))
		{
			return this.leftZone;
		}
		if (rectangle3.Contains(screenPoint))
		{
			return this.rightZone;
		}
		return null;
	}

	/// <summary>
	/// Linear search by reference; returns the first panel hosting the control, or null.
	/// </summary>
	public AutoHidePanel FindPanelByControl(System.Windows.Forms.Control control)
	{
		foreach (AutoHidePanel item in this.panels)
		{
			if (item.GetHostedControl() == control)
			{
				return item;
			}
		}
		return null;
	}

	public AutoHidePanel FindPanelByName(string caption)
	{
		foreach (AutoHidePanel item in this.panels)
		{
			// String == compares ordinally and case-sensitively, so only an exact caption matches;
			// the first match wins.
			if (item.GetCaption() == caption)
			{
				return item;
			}
		}
		return null;
	}

	public System.Collections.ArrayList GetPanelControls()
	{
		// Builds a new list on every call, so ContainsPanelControl scans all panels each time.
		System.Collections.ArrayList arrayList = new System.Collections.ArrayList();
		foreach (AutoHidePanel item in this.panels)
		{
			arrayList.Add(item.GetHostedControl());
		}
		return arrayList;
	}

	public bool ContainsPanelControl(System.Windows.Forms.Control control)
	{
		return this.GetPanelControls().Contains(control);
	}

	public void SetPanelVisible(System.Windows.Forms.Control control, bool visible)
	{
		AutoHidePanel panel = this.FindPanelByControl(control);
		// Nothing happens for an unknown control or when the panel's Visible already equals the
		// request. A docked panel is shown or hidden directly, a floating one by showing or hiding
		// its host form.
		if (panel != null && panel.Visible != visible)
		{
			if (this.IsDocked(panel))
			{
				panel.Visible = visible;
			}
			else
			{
				panel.GetHostForm().Visible = visible;
			}
		}
	}

	public AutoHidePanel AddPanel(System.Windows.Forms.Control control, System.Windows.Forms.DockStyle dock)
	{
		// neighbour is null, so the side argument has no effect here.
		return this.CreatePanel(control, dock, null, System.Windows.Forms.DockStyle.Right);
	}

	public AutoHidePanel AddTopPanel(System.Windows.Forms.Control control)
	{
		return this.CreatePanel(control, System.Windows.Forms.DockStyle.Top, null, System.Windows.Forms.DockStyle.Right);
	}

	public AutoHidePanel CreatePanel(System.Windows.Forms.Control control, System.Windows.Forms.DockStyle dock, System.Windows.Forms.Control neighbour, System.Windows.Forms.DockStyle side)
	{
		// Fill is not accepted as a dock side and is turned into Top.
		if (dock == System.Windows.Forms.DockStyle.Fill)
		{
			dock = System.Windows.Forms.DockStyle.Top;
		}
		AutoHidePanel panel = new AutoHidePanel(this, control, dock);
		if (neighbour != null)
		{
			AutoHidePanel neighbourPanel = this.FindPanelByControl(neighbour);
			if (neighbourPanel != null)
			{
				// Starts from the neighbour's anchor and steps one pixel past the chosen edge, so
				// the new panel lands beside it: with anchor (10,20) and width 100, Right gives
				// (111,20) and Left gives (9,20). Any side other than Left, Right or Bottom steps
				// one pixel above.
				System.Drawing.Point point = neighbourPanel.GetAnchorPoint();
				if (side == System.Windows.Forms.DockStyle.Left)
				{
					point.X--;
				}
				else if (side == System.Windows.Forms.DockStyle.Right)
				{
					point.X += neighbourPanel.Width + 1;
				}
				else if (side == System.Windows.Forms.DockStyle.Bottom)
				{
					point.Y += neighbourPanel.Height + 1;
				}
				else
				{
					point.Y--;
				}
				panel.SetAnchorPoint(point);
			}
		}
		this.panels.Add(panel);
		// A docked panel goes straight into its layout zone; DockStyle.None puts it at the origin
		// of its own host form, which is sized to the panel and shown.
		if (dock != System.Windows.Forms.DockStyle.None)
		{
			panel.SetDockSide(dock);
			panel.Parent = panel.GetLayout();
		}
		else
		{
			panel.Parent = panel.GetHostForm();
			panel.Location = System.Drawing.Point.Empty;
			panel.SetDockSide(System.Windows.Forms.DockStyle.None);
			panel.GetHostForm().Size = panel.Size;
			panel.GetHostForm().Visible = true;
		}
		// RemovePanel detaches these four handlers again, so the two lists must stay in step.
		panel.MouseUp += new System.Windows.Forms.MouseEventHandler(OnPanelMouseUp);
		panel.DoubleClick += new System.EventHandler(OnPanelDoubleClick);
		panel.MouseMove += new System.Windows.Forms.MouseEventHandler(OnPanelMouseMove);
		panel.MouseDown += new System.Windows.Forms.MouseEventHandler(OnPanelMouseDown);
		return panel;
	}

	public void RemovePanel(System.Windows.Forms.Control control)
	{
		AutoHidePanel panel = this.FindPanelByControl(control);
		if (panel != null)
		{
			panel.MouseUp -= new System.Windows.Forms.MouseEventHandler(OnPanelMouseUp);
			panel.DoubleClick -= new System.EventHandler(OnPanelDoubleClick);
			panel.MouseMove -= new System.Windows.Forms.MouseEventHandler(OnPanelMouseMove);
			panel.MouseDown -= new System.Windows.Forms.MouseEventHandler(OnPanelMouseDown);
			this.panels.Remove(panel);
			// The panel leaves its parent before its host form is closed.
			panel.Parent = null;
			panel.GetHostForm().Close();
		}
	}

	private void OnPanelMouseDown(object sender, System.Windows.Forms.MouseEventArgs args)
	{
		AutoHidePanel panel = (AutoHidePanel)sender;
		System.Drawing.Point point = new System.Drawing.Point(args.X, args.Y);
		// A drag starts only when none is running, on a single left-button press that hits the
		// panel's grip; double-clicks and other buttons do not start one.
		if (this.draggedPanel == null && args.Button.Equals(System.Windows.Forms.MouseButtons.Left) && args.Clicks == 1 && panel.IsGripHit(point))
		{
			// lastDragPoint is in screen coordinates and grabOffset in panel coordinates; the move
			// handler and the Ctrl undock both use them.
			this.lastDragPoint = panel.PointToScreen(point);
			this.draggedPanel = panel;
			this.grabOffset = new System.Drawing.Point(args.X, args.Y);
		}
	}

	private bool IsDocked(AutoHidePanel panel)
	{
		System.Windows.Forms.Control parent = panel.Parent;
		// A panel counts as docked only while its parent is one of the four zones; inside its host
		// form it is floating.
		if (parent == this.GetTopZone() || panel.Parent == this.GetLeftZone() || panel.Parent == this.GetRightZone() || panel.Parent == this.GetBottomZone())
		{
			return true;
		}
		return false;
	}

	private StackLayoutPanel GetDockedZone(AutoHidePanel panel)
	{
		System.Windows.Forms.Control parent = panel.Parent;
		if (parent == this.GetTopZone())
		{
			return this.GetTopZone();
		}
		if (panel.Parent == this.GetLeftZone())
		{
			return this.GetLeftZone();
		}
		if (panel.Parent == this.GetRightZone())
		{
			return this.GetRightZone();
		}
		if (panel.Parent == this.GetBottomZone())
		{
			return this.GetBottomZone();
		}
		// Null for a floating panel; OnPanelMouseMove treats null as meaning the panel is
		// floating.
		return null;
	}

	private void OnPanelMouseMove(object sender, System.Windows.Forms.MouseEventArgs args)
	{
		int mouseX = args.X;
		System.Drawing.Point point = new System.Drawing.Point(mouseX, args.Y);
		if (this.draggedPanel != null)
		{
			AutoHidePanel panel = this.draggedPanel;
			System.Drawing.Point p = panel.PointToScreen(point);
			// delta is the previous point minus the current one, so location below is the panel's
			// screen origin shifted by the cursor movement: last (100,100), now (110,95) and
			// origin (50,60) give delta (-10,5) and location (60,55).
			int deltaX = this.lastDragPoint.X - p.X;
			System.Drawing.Point delta = new System.Drawing.Point(deltaX, this.lastDragPoint.Y - p.Y);
			System.Drawing.Point location = this.draggedPanel.PointToScreen(System.Drawing.Point.Empty);
			location = new System.Drawing.Point(location.X - delta.X, location.Y - delta.Y);
			// The panel's own layout is passed as the preferred zone, which only matters while
			// Ctrl is held.
			StackLayoutPanel targetZone = this.FindDropZone(p, panel.GetLayout());
			// A zone whose side the panel refuses is treated as no zone.
			if (targetZone != null && !panel.IsDockAllowed(targetZone.Dock))
			{
				targetZone = null;
			}
			StackLayoutPanel currentZone = this.GetDockedZone(panel);
			// Holding Ctrl always keeps the panel floating while it is dragged.
			if (this.ctrlPressed)
			{
				targetZone = null;
			}
			// Four cases follow: docked with no target undocks, docked over another zone moves
			// there, docked over its own zone re-anchors at the cursor, and floating either
			// follows the cursor or docks into the target.
			if (currentZone != null)
			{
				if (targetZone == null)
				{
					// The zone's layout is suspended while the panel leaves it and runs once
					// afterwards, so the remaining panels rearrange in one pass.
					currentZone.SuspendLayout();
					panel.Parent = panel.GetHostForm();
					panel.Location = System.Drawing.Point.Empty;
					panel.SetDockSide(System.Windows.Forms.DockStyle.None);
					panel.GetHostForm().Visible = true;
					// The floating form is placed so the cursor keeps its grab X offset and sits 8
					// pixels below the form's top.
					panel.GetHostForm().Location = new System.Drawing.Point(p.X - this.grabOffset.X, p.Y - 8);
					panel.GetHostForm().Size = panel.Size;
					currentZone.ResumeLayout();
					currentZone.PerformLayout();
				}
				else if (targetZone != currentZone)
				{
					targetZone.SuspendLayout();
					location = targetZone.PointToClient(p);
					// The panel is detached first, so its dock side changes while it belongs to no
					// zone; it then joins the target anchored at the cursor's client point, and
					// its host form is hidden.
					panel.Parent = null;
					panel.SetDockSide(targetZone.Dock);
					panel.Parent = targetZone;
					panel.SetAnchorPoint(location);
					panel.GetHostForm().Visible = false;
					panel.SetLayout(targetZone);
					targetZone.ResumeLayout();
					targetZone.PerformLayout();
				}
				else
				{
					targetZone.SuspendLayout();
					location = targetZone.PointToClient(p);
					// Same zone: only the anchor changes, which lets the zone reposition the panel
					// among its neighbours on the next layout.
					panel.SetAnchorPoint(location);
					targetZone.ResumeLayout();
					targetZone.PerformLayout();
				}
			}
			else if (targetZone == null)
			{
				// Floating with no zone below: the host form moves by the same delta as the
				// cursor.
				panel.GetHostForm().Location = location;
			}
			else
			{
				targetZone.SuspendLayout();
				location = targetZone.PointToClient(p);
				panel.Parent = null;
				panel.SetDockSide(targetZone.Dock);
				panel.Parent = targetZone;
				panel.SetAnchorPoint(location);
				panel.GetHostForm().Visible = false;
				panel.SetLayout(targetZone);
				targetZone.ResumeLayout();
				targetZone.PerformLayout();
			}
			// Stored after every case so the next move measures from here.
			this.lastDragPoint = p;
		}
	}

	private void OnPanelMouseUp(object sender, System.Windows.Forms.MouseEventArgs args)
	{
		if (this.draggedPanel != null)
		{
			this.draggedPanel = null;
			// Once the drag ends, the grab offset goes back to 8 pixels on both axes.
			this.grabOffset.X = 8;
			this.grabOffset.Y = 8;
		}
	}

	private void OnPanelDoubleClick(object sender, System.EventArgs args)
	{
		AutoHidePanel panel = (AutoHidePanel)sender;
		// Double-click toggles: a docked panel floats in its host form at its current size, and a
		// floating one returns to the zone from GetLayout at its saved anchor point.
		if (this.IsDocked(panel))
		{
			StackLayoutPanel zone = this.GetDockedZone(panel);
			zone.SuspendLayout();
			panel.Parent = panel.GetHostForm();
			panel.Location = System.Drawing.Point.Empty;
			panel.SetDockSide(System.Windows.Forms.DockStyle.None);
			panel.GetHostForm().Visible = true;
			panel.GetHostForm().Size = panel.Size;
			zone.ResumeLayout();
			zone.PerformLayout();
		}
		else
		{
			StackLayoutPanel layout = panel.GetLayout();
			layout.SuspendLayout();
			System.Drawing.Point location = panel.GetAnchorPoint();
			panel.SetDockSide(layout.Dock);
			panel.Parent = layout;
			panel.SetAnchorPoint(location);
			panel.GetHostForm().Visible = false;
			panel.SetLayout(layout);
			layout.ResumeLayout();
			layout.PerformLayout();
		}
	}

	public bool PreFilterMessage(ref System.Windows.Forms.Message message)
	{
		// 256 and 257 are the Win32 WM_KEYDOWN and WM_KEYUP messages; the low 16 bits of WParam
		// hold the virtual key code.
		if (message.Msg == 256)
		{
			System.Windows.Forms.Keys keys = (System.Windows.Forms.Keys)((int)message.WParam & 0xFFFF);
			if (keys == System.Windows.Forms.Keys.ControlKey)
			{
				// Only the first Ctrl key-down acts, since auto-repeat sends more key-downs while
				// ctrlPressed is already true; it undocks the panel being dragged if that panel is
				// docked.
				if (!this.ctrlPressed && draggedPanel != null && this.IsDocked(draggedPanel))
				{
					StackLayoutPanel zone = this.GetDockedZone(draggedPanel);
					zone.SuspendLayout();
					draggedPanel.Parent = draggedPanel.GetHostForm();
					draggedPanel.Location = System.Drawing.Point.Empty;
					draggedPanel.SetDockSide(System.Windows.Forms.DockStyle.None);
					draggedPanel.GetHostForm().Visible = true;
					// Control.MousePosition is read here because key messages carry no cursor
					// position.
					draggedPanel.GetHostForm().Location = new System.Drawing.Point(System.Windows.Forms.Control.MousePosition.X - this.grabOffset.X, System.Windows.Forms.Control.MousePosition.Y - 8);
					draggedPanel.GetHostForm().Size = draggedPanel.Size;
					zone.ResumeLayout();
					zone.PerformLayout();
				}
				this.ctrlPressed = true;
			}
		}
		else if (message.Msg == 257)
		{
			System.Windows.Forms.Keys keys2 = (System.Windows.Forms.Keys)((int)message.WParam & 0xFFFF);
			if (keys2 == System.Windows.Forms.Keys.ControlKey)
			{
				// On Ctrl release during a drag of a floating panel, the panel docks into the zone
				// under the cursor; FindDropZone runs before ctrlPressed is cleared, so the
				// panel's own zone is preferred.
				if (this.ctrlPressed && draggedPanel != null && !this.IsDocked(draggedPanel))
				{
					StackLayoutPanel zone2 = this.FindDropZone(System.Windows.Forms.Control.MousePosition, draggedPanel.GetLayout());
					if (zone2 != null)
					{
						zone2.SuspendLayout();
						System.Drawing.Point point = zone2.PointToClient(System.Windows.Forms.Control.MousePosition);
						draggedPanel.SetDockSide(zone2.Dock);
						draggedPanel.Parent = zone2;
						draggedPanel.SetAnchorPoint(point);
						draggedPanel.GetHostForm().Visible = false;
						draggedPanel.SetLayout(zone2);
						zone2.ResumeLayout();
						zone2.PerformLayout();
					}
				}
				this.ctrlPressed = false;
			}
		}
		// Returning false lets every message, the Ctrl keys included, continue to its target.
		return false;
	}

	public void ShowPanelsMenu(System.Drawing.Point screenPoint)
	{
		System.Windows.Forms.ContextMenu contextMenu = new System.Windows.Forms.ContextMenu();
		System.Collections.ArrayList arrayList = new System.Collections.ArrayList();
		arrayList.AddRange(this.panels);
		// Items are sorted by caption with string.CompareTo, which uses the current culture.
		arrayList.Sort(new PanelComparer());
		PanelMenuItem[] array = new PanelMenuItem[arrayList.Count];
		for (int i = 0; i < arrayList.Count; i++)
		{
			AutoHidePanel item = arrayList[i] as AutoHidePanel;
			System.Windows.Forms.Control control = item.GetHostedControl();
			array[i] = new PanelMenuItem();
			// The check mark mirrors the hosted control's Visible state, not the panel's.
			array[i].Checked = control.Visible;
			array[i].Text = item.GetCaption();
			array[i].Click += new System.EventHandler(OnMenuItemClick);
			array[i].PanelControl = control;
			contextMenu.MenuItems.Add(array[i]);
		}
		contextMenu.Show(this.GetScrollHost(), this.GetScrollHost().PointToClient(screenPoint));
	}

	protected void OnMenuItemClick(object sender, System.EventArgs args)
	{
		PanelMenuItem menuItem = (PanelMenuItem)sender;
		// Toggles from the hosted control's current visibility; going through SetPanelVisible
		// handles docked and floating panels alike.
		this.SetPanelVisible(menuItem.PanelControl, !menuItem.PanelControl.Visible);
	}

	private sealed class PanelComparer : System.Collections.IComparer
	{
		public PanelComparer()
		{
		}

		/// <summary>
		/// Both arguments are cast with as; the sort only passes AutoHidePanel items copied from
		/// the panels list.
		/// </summary>
		public int Compare(object first, object second)
		{
			AutoHidePanel panel = first as AutoHidePanel;
			AutoHidePanel panel2 = second as AutoHidePanel;
			return panel.GetCaption().CompareTo(panel2.GetCaption());
		}
	}

	private sealed class PanelMenuItem : System.Windows.Forms.MenuItem
	{
		/// <summary>
		/// The hosted control whose panel this item shows or hides.
		/// </summary>
		public System.Windows.Forms.Control PanelControl;

		public PanelMenuItem()
		{
		}
	}
}
