using Infragistics.Shared;
using System.ComponentModel;
using System.Drawing;
using System.Security.Permissions;
using System.Windows.Forms;
using System;
using System.Security;

namespace Infragistics.Win.WelviLia
{
	/// <summary>
	/// Custom list box that can have items auto-dragged within the list and
	/// its insertion point calculated/rendered automatically.
	/// </summary>
	[ToolboxItem(false)]
	public class IGListBox : System.Windows.Forms.ListBox
	{
		private const int InvalidIndex = -1;

		private bool			drawInsertionMark = false;
		private int				lastInsertionIndex = InvalidIndex;
		private bool			lastInsertAboveItem = true;
		private Rectangle		lastInsertionRect;

		private object			nativeWindow = null;
		private bool			autoDragItems = false;

		/// <summary>
		/// Initializes a new instance of the IGListBox class.
		/// </summary>
		public IGListBox()
		{
			// Even though the flag doesn't do anything for a listbox, set it for 
			// robustness purposes.
			// 
			this.SetStyle( ControlStyles.AllPaintingInWmPaint, true ); 

			this.drawInsertionMark = false;
			this.lastInsertionIndex = InvalidIndex;
			this.lastInsertAboveItem = true;
			this.lastInsertionRect = Rectangle.Empty;
		}

		/// <summary>
		/// Enables/Disables the drawing of the insertion mark
		/// </summary>
		[DefaultValue(false)]
		public bool DrawInsertionMark
		{
			get{return this.drawInsertionMark;}
			set
			{
				this.drawInsertionMark = value;
			}
		}

		/// <summary>
		/// Enables/Disables the automatic dragging of items within the
		/// list by the user.
		/// </summary>
		[DefaultValue(false)]
		public bool AutoDragItems
		{
			get{return this.autoDragItems;}
			set{this.autoDragItems = value;}
		}

		/// <summary>
		/// Calculates the index into the list where the specified
		/// mouse position would indicate the add should occur. The
		/// point is relative to the client area of the control.
		/// </summary>
		/// <param name="clientPt">Mouse position with respect to the client area</param>
		/// <returns>Index into whether to insert drop an item</returns>
		public int CalculateInsertionIndex(Point clientPt)
		{
			int index = this.GetIndexFromPoint(clientPt, false);

			// if the point is not in the client area, then just don't
			// allow them to insert the mark
			if (index == InvalidIndex)
				return InvalidIndex;
           
			// determine if the point is above or below the item midpoint
			Rectangle rect = this.GetItemRectangle(index);    
			bool aboveItem = clientPt.Y <= rect.Top + (rect.Height / 2);

			// insert after the item when below its midpoint
			if(!aboveItem)
				index++;

			return index;
		}

		private void DrawInsertMarker(Point clientPt) 
		{
			// only draw the marker if the control has been created and we
			// haven't been told not to paint the marker
			if (!this.IsHandleCreated || !this.drawInsertionMark)
				return;
           
			// get the index of the item under the mouse
			int index = this.GetIndexFromPoint(clientPt, false);

			// point is in the client area but not over an item,
			if (index == InvalidIndex) 
			{
				this.ClearInsertionMark();
				return;
			}

			// get the rect of the item
			Rectangle rect = this.GetItemRectangle(index);    
			bool drawAbove = clientPt.Y <= rect.Top + (rect.Height / 2);

			// draw the marker iff the mark is being drawn in a new
			// location or it is above/below the item or the rect is
			// being drawn in a new location (i.e., not the same size)
			if (index != this.lastInsertionIndex || drawAbove != this.lastInsertAboveItem || rect != this.lastInsertionRect) 
			{
				// clear the old marker
				this.ClearInsertionMark();

				// don't bother painting if the rect is empty or not in the client rect
				Rectangle c = this.DisplayRectangle;
				if (rect.IsEmpty || !rect.IntersectsWith(c))
					return;

				// draw the new one
				this.lastInsertionIndex = index;
				this.lastInsertAboveItem = drawAbove;
            
				Graphics g = null;
				Pen p = null;
				try
				{
					g = Graphics.FromHwnd(this.Handle);
					p = SystemPens.WindowText;
					this.DrawInsertionMarkImpl(g, p, rect, drawAbove);
				}
				finally
				{
					if (g != null)
						g.Dispose();
				}

				this.OnInsertionMarkChanged(this.lastInsertionIndex, this.lastInsertAboveItem);
			} 
		}

		private void DrawInsertionMarkImpl(Graphics g, Pen p, Rectangle rect, bool drawAbove)
		{
			if (drawAbove) 
			{
				this.DrawLine(p, rect.Left + 2, rect.Top - 1, rect.Right - 2, rect.Top - 1);
				this.DrawLine(p, rect.Left + 2, rect.Top, rect.Right - 2, rect.Top);
				this.DrawLine(p, rect.Left, rect.Top - 3, rect.Left, rect.Top + 3);
				this.DrawLine(p, rect.Left + 1, rect.Top - 2, rect.Left + 1, rect.Top + 2);
				this.DrawLine(p, rect.Right - 1, rect.Top - 3, rect.Right - 1, rect.Top + 3);
				this.DrawLine(p, rect.Right - 2, rect.Top - 2, rect.Right - 2, rect.Top + 2);
			}
			else 
			{
				this.DrawLine(p, rect.Left + 2, rect.Bottom - 1, rect.Right - 2, rect.Bottom - 1);
				this.DrawLine(p, rect.Left + 2, rect.Bottom, rect.Right - 2, rect.Bottom);
				this.DrawLine(p, rect.Left, rect.Bottom - 3, rect.Left, rect.Bottom + 3);
				this.DrawLine(p, rect.Left + 1, rect.Bottom - 2, rect.Left + 1, rect.Bottom + 2);
				this.DrawLine(p, rect.Right - 1, rect.Bottom - 3, rect.Right - 1, rect.Bottom + 3);
				this.DrawLine(p, rect.Right - 2, rect.Bottom - 2, rect.Right - 2, rect.Bottom + 2);
			}

			this.lastInsertionRect = rect;
		}

		private void DrawLine(Pen pen, int x1, int y1, int x2, int y2) 
		{
			Point pt1 = this.PointToScreen(new Point(x1, y1));
			Point pt2 = this.PointToScreen(new Point(x2, y2));
			ControlPaint.DrawReversibleLine(pt1, pt2, pen.Color);
		}

		private void ClearInsertionMark() 
		{
			if (this.lastInsertionIndex != -1) 
			{
				this.lastInsertionIndex = -1;
				this.EraseLastInsertionMark();
				this.OnInsertionMarkChanged(this.lastInsertionIndex, this.lastInsertAboveItem);
			}
		}

		private void EraseLastInsertionMark() 
		{
			if (!this.lastInsertionRect.IsEmpty) 
			{
				this.DrawInsertionMarkImpl(null, SystemPens.ControlText, this.lastInsertionRect, this.lastInsertAboveItem);
			}
			this.lastInsertionRect = Rectangle.Empty;
		}

		private void CreateSubclasser()
		{
			try
			{
				SecurityPermission perm = new SecurityPermission(SecurityPermissionFlag.UnmanagedCode);

				// only Assert if the Assembly allows it
				if( Utilities.CanAssert )
					perm.Assert();

				this.CreateSubclasserUnsafe();
			
			}

				// if we don't have unmanaged code rights, we silently fail so that this
				// won't crash
			catch(System.Security.SecurityException)
			{
			
			}
		}

		private void CreateSubclasserUnsafe()
		{
			this.nativeWindow = new ListBoxNativeWindow(this);
		}

		/// <summary>
		/// Initiate a drag operation if AutoDragItem are enabled
		/// </summary>
		/// <returns>Returns true if the drag and drop operation was completed</returns>
		protected virtual bool InitiateDrag() 
		{
			if (!this.AutoDragItems || this.SelectedIndices.Count <= 0)
				return false;
			
			// cache off the selection in case the user does a cntrl-drop
			int index = this.SelectedIndices.Count;
			object[] items = new object[index];
			for (int j = 0; j < index; j++) {
				items[j] = this.Items[this.SelectedIndices[j]];
			}

			// always release the capture as Windows likes to hold onto 
			// the mouse capture when its doing its drag and drop stuff
			Utilities.SetControlCapture(this, false);

			this.DoDragDrop(items, DragDropEffects.All);

			return true;
		}

		/// <summary>
		/// Called when the position of the insertion mark changes.
		/// </summary>
		/// <param name="index">Index of the item the mark is associated with, or -1 if the mark was cleared.</param>
		/// <param name="aboveItem">True if the mark is drawn above the item.</param>
		protected virtual void OnInsertionMarkChanged(int index, bool aboveItem)
		{
		}

		/// <summary>
		/// Returns the index of the item at mouse position relative to client area.
		/// </summary>
		/// <returns>Index of item at position. Returns -1 if not over list item.</returns>
		private int GetIndexFromPoint(Point pt, bool preventAutoScroll) 
		{
			int retVal;
			try
			{
				SecurityPermission perm = new SecurityPermission(SecurityPermissionFlag.UnmanagedCode);

				// only Assert if the Assembly allows it
				if( Utilities.CanAssert )
					perm.Assert();
				retVal = this.GetIndexFromPointUnsafe(pt, preventAutoScroll);
			}
			catch(System.Security.SecurityException)
			{
				// we don't have unmanaged code rights, so just return a valid index
				retVal = Math.Min(this.Items.Count - 1, this.IndexFromPoint(pt));
			}

			return retVal;
		}

		private int GetIndexFromPointUnsafe(Point pt, bool preventAutoScroll) 
		{

			pt = this.PointToScreen(pt);
			NativeWindowMethods.POINT p = new NativeWindowMethods.POINT(pt.X, pt.Y);

			// don't auto scroll while in the drag/drop logic
			return NativeWindowMethods.LBItemFromPt(this.Handle, p, !preventAutoScroll);
		}

		/// <summary>
		/// Identifies the index to insert an item at based on the 
		/// current position of the insertion mark indicator (in main list)
		/// </summary>
		public int CurrentInsertionIndex
		{
			get
			{
				int index = this.lastInsertionIndex;

				// the last insertion index is associated with the item
				// above which to paint the insertion mark which is why
				// we need to readjust it when inserting below the item!
				if (index != InvalidIndex && !this.lastInsertAboveItem)
					index++;

				return index;
			}
		}

		/// <summary>
		/// Override the OnHandCreated event so we can subclass our listbox
		/// </summary>
		/// <param name="e"></param>
		protected override void OnHandleCreated(EventArgs e) 
		{
			if (!this.RecreatingHandle) 
			{
				this.CreateSubclasser();	// create the subclasser
			}

			base.OnHandleCreated(e);

			if (this.Created) 
			{
				if (this.DrawMode == DrawMode.OwnerDrawFixed ||
					this.DrawMode == DrawMode.OwnerDrawVariable) 
					this.SetStyle(ControlStyles.ResizeRedraw, true);
			}
		}

		/// <summary>
		/// Overridden to enable resize redraw for owner drawn lists.
		/// </summary>
		protected override void OnCreateControl() 
		{
			base.OnCreateControl();			
			
			if (this.DrawMode == DrawMode.OwnerDrawFixed ||
				this.DrawMode == DrawMode.OwnerDrawVariable) 
				this.SetStyle(ControlStyles.ResizeRedraw, true);			
			
		}

		/// <summary>
		/// Overrode so we can determine if we should be drawing our insert marker
		/// </summary>
		/// <param name="e"></param>
		protected override void OnDragOver(DragEventArgs e) 
		{
			base.OnDragOver(e);

			// only draw the insert mark if we got some type of drop effect
			if ((e.Effect & DragDropEffects.Copy) != 0 || 
				(e.Effect & DragDropEffects.Move) != 0 ||
				(e.Effect & DragDropEffects.Link) != 0) 
			{

				Point pt = this.PointToClient(new Point(e.X, e.Y));
				this.DrawInsertMarker(pt);
			} 
			else
				this.ClearInsertionMark();
		}

		/// <summary>
		/// Overriden to remove the insertion mark if ESC was pressed
		/// </summary>
		/// <param name="e"></param>
		protected override void OnQueryContinueDrag(System.Windows.Forms.QueryContinueDragEventArgs e)
		{
			base.OnQueryContinueDrag(e);

			if (e.Action == DragAction.Cancel)
				this.ClearInsertionMark();
		}

		/// <summary>
		/// Overriden to remove the insertion mark if drop completed
		/// </summary>
		/// <param name="e"></param>
		protected override void OnDragDrop(System.Windows.Forms.DragEventArgs e)
		{
			base.OnDragDrop(e);
			this.ClearInsertionMark();
		}

		/// <summary>
		/// Overriden to remove the insertion mark if dragged outside the ctrl
		/// </summary>
		/// <param name="e"></param>
		protected override void OnDragLeave(System.EventArgs e)
		{
			base.OnDragLeave(e);
			this.ClearInsertionMark();
		}

		/// <summary>
		/// Overiden so we can paint blank space after all items have been painted.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnDrawItem(DrawItemEventArgs e) 
		{
			// if this is the last item and there is space so draw to end of list
			if (e.Index == this.Items.Count - 1)
			{
				Rectangle rect = Rectangle.FromLTRB(e.Bounds.X, e.Bounds.Y, e.Bounds.Right, this.ClientRectangle.Bottom);
				using (SolidBrush b = new SolidBrush(this.BackColor)) 
					e.Graphics.FillRectangle(b, rect);
			}

			// paint the listbox items
			base.OnDrawItem(e);
		}

		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.UnmanagedCode), 
			SecurityPermission(SecurityAction.InheritanceDemand, Flags = SecurityPermissionFlag.UnmanagedCode)]
		private class ListBoxNativeWindow : NativeWindow 
		{
			const int WM_LBUTTONDOWN = 0x0201;
			const int WM_ERASEBKGND	 = 0x0014;
			const int WM_HSCROLL = 0x0114;
			const int WM_VSCROLL = 0x0115;
			const int LB_SETTOPINDEX = 0x0197;
			const int WM_MOUSEMOVE = 0x0200;

			private IGListBox list = null;
			// used for determining whether to initiate a drag...
			private int initialMouseDownIndex;
			
			internal ListBoxNativeWindow(IGListBox list) 
			{
				this.initialMouseDownIndex = -1;
				this.list = list;
				if (list.IsHandleCreated) 
				{
					this.AssignHandle(list.Handle);
				} 
				else 
				{
					list.HandleCreated += new EventHandler(this.list_HandleCreated);
				}
			}

			protected override void WndProc(ref Message msg) 
			{
				switch (msg.Msg) 
				{
					case WM_HSCROLL:
					case WM_VSCROLL:
					case LB_SETTOPINDEX:
						// scrolling would leave the painted insertion mark
						// behind, so erase it first
						this.list.EraseLastInsertionMark();
						break;

					case WM_ERASEBKGND:
						// erasing the listbox gets rid of the items...so don't
						if (this.list.DrawMode == DrawMode.Normal || this.list.Items.Count <= 0) 
							break;

						// get out if we are doing double buffering
						if (this.list.GetStyle(ControlStyles.AllPaintingInWmPaint))
						{
							msg.Result = IntPtr.Zero;
							return;
						}
						break;

					case WM_MOUSEMOVE:
	
						// if we are autodrag enabled and the user is dragging
						// and we've yet to initiate the data, do it now
						if (Control.MouseButtons == MouseButtons.Left && this.list.AutoDragItems) 
						{
							// see if the user has moved far enough off the initial
							// starting index to get the item moving out
							int x = Utilities.GetXLParam(msg.LParam);
							int y = Utilities.GetYLParam(msg.LParam);
							int tempIndex = this.list.GetIndexFromPoint(new Point(x, y), true);
							if (tempIndex != this.initialMouseDownIndex && this.initialMouseDownIndex != IGListBox.InvalidIndex)
							{
								this.list.ClearSelected();
								this.list.SetSelected(this.initialMouseDownIndex, true);
								this.initialMouseDownIndex = IGListBox.InvalidIndex;
								if (this.list.InitiateDrag()) 
								{
									msg.Result = IntPtr.Zero;
									return;
								}
							}
						}
						break;

					case WM_LBUTTONDOWN:
						if (!this.list.AutoDragItems)
							break;

						// get the item under the mouse
						int x2 = Utilities.GetXLParam(msg.LParam);
						int y2 = Utilities.GetYLParam(msg.LParam);
						int index = this.list.GetIndexFromPoint(new Point(x2, y2), true);

						// cache off the initial mouse index and start dragging right away
						// only if no modifier key is pressed and the item clicked on
						// was already selected
						this.initialMouseDownIndex = index;
						if (this.list.SelectionMode != SelectionMode.None &&
							Control.ModifierKeys == Keys.None &&
							index >= 0 && 
							this.list.SelectedIndices.Contains(index) &&
							this.list.InitiateDrag()) 
						{
							// we shouldn't do any other operations to the list
							this.initialMouseDownIndex = IGListBox.InvalidIndex;
							msg.Result = IntPtr.Zero;
							return;
						}

						base.WndProc(ref msg);

						if (!this.list.Disposing)
							this.initialMouseDownIndex = this.list.GetIndexFromPoint(new Point(x2, y2), true);

						return;
				}

				base.WndProc(ref msg);
			}

			private void list_HandleCreated(object sender, EventArgs e) 
			{
				this.list.HandleCreated -= new EventHandler(this.list_HandleCreated);
				this.AssignHandle(this.list.Handle);
			}
		} 
	}
}
