using System;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using Infragistics.Win.UltraWinScrollBar;

namespace Infragistics.Win.Misc.CommonControls
{
	internal class AutoScrollContainerPanelUnsafeHelper
	{
		private bool isAdjustingScrollInfo;
		private AutoScrollContainerPanel panel;
		private IAutoScrollContainerPanelUnsafe panelUnsafe;

		public AutoScrollContainerPanelUnsafeHelper(AutoScrollContainerPanel panel, IAutoScrollContainerPanelUnsafe panelUnsafe)
		{
			this.panel = panel;
			this.panelUnsafe = panelUnsafe;
		}

		internal void AdjustFormScrollbars(bool enable)
		{
			if (!this.panel.ShouldInterceptAdjustFormScrollbars)
			{
				this.panelUnsafe.InternalAdjustFormScrollbars(enable);
				this.FixupScrollbars();
				return;
			}

			this.panel.Owner.DirtyControlElement();

			if (!this.panel.InternalDesignMode && this.panel.Visible)
			{
				const int WM_SETREDRAW = 0x0B;
				NativeWindowMethods.SendMessage(this.panel.Handle, WM_SETREDRAW, IntPtr.Zero, IntPtr.Zero);
			}

			bool oldValue = this.isAdjustingScrollInfo;
			try
			{
				this.isAdjustingScrollInfo = true;
				this.panelUnsafe.InternalAdjustFormScrollbars(enable);

				// adjust scroll values based on container's visibility etc.
				this.FixupScrollbars();

				// The native scrollbars are rendered with some SystemColors that differ from NoAreo to Areo and between Windows versions
				// and to support different views of scorlling we need to be able to disable the native scrollbars. 
				NativeWindowMethods.ShowScrollBar(this.panel.Handle, NativeWindowMethods.SB_BOTH, false);
			}
			finally
			{
				this.isAdjustingScrollInfo = oldValue;
			}

			if (!oldValue && !this.panel.InternalDesignMode)
			{
				// we always need to show the vertical and horizontal scrollbars, so always call
				// SetWindowPos with SWP_FRAMECHANGED. If we don't then the scrollbars will remain invisible
				// when scrolling
				const int SWP_NOSIZE = 0x0001;
				const int SWP_NOMOVE = 0x0002;
				const int SWP_NOZORDER = 0x0004;
				const int SWP_NOREDRAW = 0x0008;
				const int SWP_NOACTIVATE = 0x0010;
				const int SWP_FRAMECHANGED = 0x0020;
				const int SWP_NOOWNERZORDER = 0x0200;
				const int SWP_NOSENDCHANGING = 0x0400;

				NativeWindowMethods.SetWindowPos(this.panel.Handle.ToInt32(), 0, 0, 0, 0, 0,
					SWP_FRAMECHANGED |
					SWP_NOACTIVATE |
					SWP_NOMOVE |
					SWP_NOOWNERZORDER |
					SWP_NOSIZE |
					SWP_NOZORDER |
					SWP_NOREDRAW |
					SWP_NOSENDCHANGING);

				if (this.panel.Visible)
				{
					const int WM_SETREDRAW = 0x0B;
					NativeWindowMethods.SendMessage(this.panel.Handle, WM_SETREDRAW, new IntPtr(1), IntPtr.Zero);

					this.RedrawWindow();
				}
			}
		}

		internal void InitializeScrollInfo(bool vertical, Infragistics.Win.UltraWinScrollBar.ScrollBarInfo scrollBarInfo)
		{
			this.InitializeScrollInfo(vertical, scrollBarInfo, true);
		}

		private void InitializeScrollInfo(bool vertical, Infragistics.Win.UltraWinScrollBar.ScrollBarInfo scrollBarInfo, bool allowRecursion)
		{
			if (!this.panel.IsHandleCreated)
				return;

			bool scrollBarVisible;
			if (vertical)
				scrollBarVisible = this.panel.IsVerticalScrollbarVisible;
			else
				scrollBarVisible = this.panel.IsHorizontalScrollbarVisible;

			if (scrollBarVisible == false)
			{
				scrollBarInfo.Minimum = scrollBarInfo.Maximum = 0;
				return;
			}

			NativeWindowMethods.SCROLLINFO scrollInfo = new NativeWindowMethods.SCROLLINFO();
			scrollInfo.cbSize = Marshal.SizeOf(typeof(NativeWindowMethods.SCROLLINFO));
			scrollInfo.fMask = NativeWindowMethods.SIF_PAGE | NativeWindowMethods.SIF_POS | NativeWindowMethods.SIF_RANGE | NativeWindowMethods.SIF_TRACKPOS;

			int bar = vertical ? NativeWindowMethods.SB_VERT : NativeWindowMethods.SB_HORZ;

			NativeWindowMethods.GetScrollInfo(this.panel.Handle, bar, ref scrollInfo);

			// Only update this info during this method if the user isn't currently dragging the scroll thumb. Otherwise, we will be 
			// setting the value that was just scrolled to immediately back to its previous value.
			if (scrollBarInfo.IsThumbInDrag == false)
			{
				scrollBarInfo.Minimum = scrollInfo.nMin;
				scrollBarInfo.Maximum = scrollInfo.nMax;
				scrollBarInfo.Value = scrollInfo.nPos;
				scrollBarInfo.LargeChange = scrollInfo.nPage;
			}

			// sometimes the set scroll range doesn't work if there is no scrollbar - two 
			// examples of where this fails is if the form is maximized or if we listview
			// is using Windows xp theming. i can only get it to update if temporarily enable
			// the autoscroll and then get the fresh values
			//
			if (allowRecursion && scrollBarInfo.Minimum == 0 && scrollBarInfo.Maximum == 0)
			{
				this.AdjustFormScrollbars(true);
				this.InitializeScrollInfo(vertical, scrollBarInfo, false);
				return;
			}

			if (vertical)
				scrollBarInfo.Enabled = this.panel.VerticalScroll.Enabled;
			else
				scrollBarInfo.Enabled = this.panel.HorizontalScroll.Enabled;

			ScrollEventType scrollType = ScrollEventType.EndScroll;
			int newValue = scrollBarInfo.Value;

			// Only update this info during this method if the user isn't currently dragging the scroll thumb. Otherwise, we will be 
			// setting the value that was just scrolled to immediately back to its previous value.
			if (scrollBarInfo.IsThumbInDrag == false)
				this.AdjustInfoForRightToLeftScrolling(vertical, scrollBarInfo, ref newValue, ref scrollType);

			scrollBarInfo.Value = newValue;
		}

		internal void RedrawWindow()
		{
			const int RDW_INVALIDATE = 0x0001;
			const int RDW_INTERNALPAINT = 0x0002;
			const int RDW_ERASE = 0x0004;
			const int RDW_ALLCHILDREN = 0x0080;
			const int RDW_UPDATENOW = 0x0100;
			const int RDW_FRAME = 0x0400;

			NativeWindowMethods.RedrawWindow(this.panel.Handle, IntPtr.Zero, IntPtr.Zero, (uint)(RDW_INVALIDATE | RDW_INTERNALPAINT | RDW_ERASE | RDW_ALLCHILDREN | RDW_UPDATENOW | RDW_FRAME));
		}

		internal Point ScrollToControl(Control activeControl)
		{
			// force dirty on next scroll message
			this.panel.Owner.DirtyControlElement();

			return this.panelUnsafe.InternalScrollToControl(activeControl);
		}

		internal void UpdateCreateParams(CreateParams cp)
		{
			cp.Style = UpdateStyle(cp.Style);
		}

		internal void UpdateScrollInfo(ScrollEventArgs e, bool vertical, Infragistics.Win.UltraWinScrollBar.ScrollBarInfo scrollBarInfo)
		{
			// We should check for this before posting messages
			// to the hwnd.
			//
			if (!this.panel.IsHandleCreated)
				return;

			int ws = vertical ? NativeWindowMethods.WM_VSCROLL : NativeWindowMethods.WM_HSCROLL;

			int newValue = e.NewValue;
			ScrollEventType scrollType = e.Type;

			this.AdjustInfoForRightToLeftScrolling(vertical, scrollBarInfo, ref newValue, ref scrollType);

			int value = newValue << 16;
			value |= (int)scrollType;

			// setscrollinfo can only be called for thumbtrack or thumbposition types
			if (e.Type == ScrollEventType.ThumbPosition ||
				e.Type == ScrollEventType.ThumbTrack)
			{
				int bar = vertical ? NativeWindowMethods.SB_VERT : NativeWindowMethods.SB_HORZ;

				NativeWindowMethods.SCROLLINFO scrollInfo = new NativeWindowMethods.SCROLLINFO();
				scrollInfo.cbSize = Marshal.SizeOf(scrollInfo);
				scrollInfo.fMask = NativeWindowMethods.SIF_POS;
				scrollInfo.nPos = newValue;

				NativeWindowMethods.SetScrollInfo(this.panel.Handle, bar, ref scrollInfo, false);
			}

			NativeWindowMethods.SendMessage(this.panel.Handle, ws, new IntPtr(value), IntPtr.Zero);

			if (e.Type != ScrollEventType.ThumbTrack)
			{
				this.InitializeScrollInfo(vertical, scrollBarInfo);
				e.NewValue = scrollBarInfo.Value;
			}
		}

		internal void WndProc(ref Message m)
		{
			bool processed = false;

			switch (m.Msg)
			{
				case NativeWindowMethods.WM_VSCROLL:
					// the scroll messages are processed because otherwise you can get crazed scrolling off the screen
					// if you hit an arrow or back puts the screen on the right place
					// if a scrollbar is invisible the scroll messages will be ignored because otherwise you can scroll
					// up and down off screen on the sides or in the middle if you are normally vertical with a horizontal
					// scrollbar too
					processed = this.WmVScroll(ref m);
					break;
				case NativeWindowMethods.WM_HSCROLL:
					processed = this.WmHScroll(ref m);
					break;
				case NativeWindowMethods.WM_MOUSEWHEEL:
					processed = this.WmMouseWheel(ref m);
					break;
				case NativeWindowMethods.WM_STYLECHANGING:
					processed = this.WmStyleChanging(ref m);
					break;
				case NativeWindowMethods.WM_NCPAINT:
					processed = this.WmNCPaint(ref m);
					break;
				case NativeWindowMethods.WM_NCCALCSIZE:
					processed = this.WmNCCalcSize(ref m);
					break;
			}

			if (processed == false)
			{
				this.panelUnsafe.InternalWndProc(ref m);
			}
		}

		private void AdjustInfoForRightToLeftScrolling(bool vertical, Infragistics.Win.UltraWinScrollBar.ScrollBarInfo scrollBarInfo, ref int newValue, ref ScrollEventType scrollType)
		{
			if (vertical || this.panel.Owner.RightToLeft != RightToLeft.Yes)
				return;

			int min = scrollBarInfo.Minimum;
			int max = scrollBarInfo.MaximumDragValue;

			// modify the new value
			int logicalNewValue = newValue - min;
			logicalNewValue = max - logicalNewValue;
			newValue = logicalNewValue + min;

			// modify the scroll type
			switch (scrollType)
			{
				case ScrollEventType.First:
					scrollType = ScrollEventType.Last;
					break;
				case ScrollEventType.Last:
					scrollType = ScrollEventType.First;
					break;
				case ScrollEventType.LargeDecrement:
					scrollType = ScrollEventType.LargeIncrement;
					break;
				case ScrollEventType.LargeIncrement:
					scrollType = ScrollEventType.LargeDecrement;
					break;
				case ScrollEventType.SmallDecrement:
					scrollType = ScrollEventType.SmallIncrement;
					break;
				case ScrollEventType.SmallIncrement:
					scrollType = ScrollEventType.SmallDecrement;
					break;
				default:
					break;
			}
		}

		private void FixupScrollbars()
		{
			if (!this.panel.AutoScroll)
				return;

			Rectangle clientRect = this.panel.ClientRectangle;
			Rectangle displayRect = this.panel.DisplayRectangle;

			if (this.panel.HScrollInternal && displayRect.Width <= clientRect.Width)
			{
				this.panel.HScrollInternal = false;
			}

			if (this.panel.VScrollInternal && displayRect.Height <= clientRect.Height)
			{
				this.panel.VScrollInternal = false;
			}
		}

		private bool ProcessScrollMessage(ref Message m)
		{
			if (this.isAdjustingScrollInfo)
				return false;

			ScrollEventType scrollEventType = (ScrollEventType)(m.WParam.ToInt32() & 0xffff);

			// Only defer the repaints when the scrollbar is displayed. If
			// we have more than the max number of elements, then we should
			// not defer repaints and repaint synchronuosly.
			//
			bool isScrollbarGrowing = false;

			if (m.Msg == NativeWindowMethods.WM_HSCROLL)
				isScrollbarGrowing = this.panel.IsHorizontalScrollbarVisible;
			else
				isScrollbarGrowing = this.panel.IsVerticalScrollbarVisible;

			if (scrollEventType == ScrollEventType.ThumbTrack)
			{
				// Return false here because apparently something else in the
				// scroll message will cause the visibilites of downward arrow
				// to get updated at scrolliing time.
				//
				if (isScrollbarGrowing)
					return false;
			}

			// requests the control to ignore painting because it is slow 
			NativeWindowMethods.SendMessage(this.panel.Handle, NativeWindowMethods.WM_SETREDRAW, IntPtr.Zero, IntPtr.Zero);

			this.panelUnsafe.InternalWndProc(ref m);

			NativeWindowMethods.SendMessage(this.panel.Handle, NativeWindowMethods.WM_SETREDRAW, new IntPtr(1), IntPtr.Zero);

			// dirty the next scroll after setting window redraw back on
			// the visibile state of items can change as the scrollbar 
			// appears. when this happens we should dirty the element to 
			// make sure relevant attributes are dirtied
			if (this.panel.DirtyOnNextScrollMessage)
			{
				// We should be dirtying the child elements directly rather than dirtying the
				// whole element because after that, we are calling RedrawWindow right after
				// this code which will result in UltraWinExplorerBar to process the WM_PAINT
				// message and create the elements which can get us into the same recursion
				// issue that we fixed in the FillRect.
				// 
				this.panel.Owner.ControlElement.DirtyChildElements();

				this.panel.DirtyOnNextScrollMessage = false;
			}

			// since WM_SETREDRAW was called we need to repaint our window now if no scrollbars
			// are shown. otherwise the rendering can be really slow. i tried invaldating just
			// the scrollbars but the problem persisted
			this.RedrawWindow();

			return true;
		}

		private int UpdateStyle(int wsStyle)
		{
			// WS_HSCROLL 0x00100000L
			// WS_VSCROLL 0x00200000L
			wsStyle &= ~0x00300000;

			return wsStyle;
		}

		private bool WmHScroll(ref Message m)
		{
			return this.ProcessScrollMessage(ref m);
		}

		private bool WmMouseWheel(ref Message m)
		{
			// if someone is scrolling using the mouse wheel we want to dirty our container because otherwise
			// the scrolling might be based on stale scrolling info because the wheel message does not always
			// appear in the queue as subsequent scroll messages until the mouse is moved
			this.panel.DirtyOwnerElement();

			return false;
		}

		private bool WmStyleChanging(ref Message m)
		{
			if (m.WParam.ToInt32() != NativeWindowMethods.GWL_STYLE)
				return false;

			// this is called each time the style of the control changes. we want to make sure that each
			// time we get this message we remove the standard scrollbar styles
			NativeWindowMethods.StyleStruct ssStyle = (NativeWindowMethods.StyleStruct)
				Marshal.PtrToStructure(m.LParam, typeof(NativeWindowMethods.StyleStruct));

			ssStyle.styleNew = UpdateStyle(ssStyle.styleNew);

			Marshal.StructureToPtr(ssStyle, m.LParam, true);
			return false;
		}

		private bool WmNCCalcSize(ref Message m)
		{
			if (m.WParam.ToInt64() != (long)1)
				return false;

			NativeWindowMethods.NCCALCSIZE_PARAMS nccszStruct = (NativeWindowMethods.NCCALCSIZE_PARAMS)m.GetLParam(typeof(NativeWindowMethods.NCCALCSIZE_PARAMS));

			NativeWindowMethods.RECT rect = nccszStruct.rectProposed;

			this.panelUnsafe.InternalWndProc(ref m);

			// if we change the structure in lparam it tends to trash the memory
			nccszStruct = (NativeWindowMethods.NCCALCSIZE_PARAMS)m.GetLParam(typeof(NativeWindowMethods.NCCALCSIZE_PARAMS));

			// restore the rect to the size that the base sets
			nccszStruct.rectProposed = rect;

			Marshal.StructureToPtr(nccszStruct, m.LParam, false);

			return true;
		}

		private bool WmNCPaint(ref Message m)
		{
			return true;
		}

		private bool WmVScroll(ref Message m)
		{
			return this.ProcessScrollMessage(ref m);
		}
	}
}
