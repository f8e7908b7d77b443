using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
	// <summary>
	// Represents the main UI area of a drop-down gallery.
	// </summary>
	public  class PopupGalleryGroupAreaUIElement : Infragistics.Win.UIElement
	{
		// <summary>
		// The border sides
		// </summary>
		internal const System.Windows.Forms.Border3DSide ElementBorderSides = System.Windows.Forms.Border3DSide.Bottom;

		// <summary>
		// The border style
		// </summary>
		internal const Infragistics.Win.UIElementBorderStyle ElementBorderStyle = Infragistics.Win.UIElementBorderStyle.TwoColor;

		// <summary>
		// Used to restrict processing during scroll.
		// </summary>
		bool ignoreMouseEvents;

		// <summary>
		// The scroll bar info for vertical scrolling.
		// </summary>
		Infragistics.Win.UltraWinScrollBar.ScrollBarInfo scrollBarInfo;

		// <summary>
		// The gallery tool menu item owning this item.
		// </summary>
		Infragistics.Win.UltraWinToolbars.GalleryToolMenuItem menuItem;

		// <summary>
		// The location of the mouse during the last mouse-down.
		// </summary>
		System.Drawing.Point lastMousePosition = System.Drawing.Point.Empty;

		// <summary>
		/// Initializes a new instance of the <see cref="PopupGalleryGroupAreaUIElement"/> class.
		/// </summary>
		/// <param name="parent">Parent element</param>
		/// <param name="galleryTool">One of the items or the tool.  This is only used to
		/// extract the tool for initializing the element.</param>
		/// <param name="menuItem">The menu item owning this item.</param>
		internal PopupGalleryGroupAreaUIElement( Infragistics.Win.UIElement parent,
			Infragistics.Win.UltraWinToolbars.PopupGalleryTool galleryTool, 
			Infragistics.Win.UltraWinToolbars.GalleryToolMenuItem menuItem)
			: 
			base(parent)
		{
            this.PrimaryContext = galleryTool;
			this.menuItem = menuItem;
		}

		// <summary>
		// Returns the sides that the border should be drawn on.
		// </summary>
		public override Border3DSide BorderSides
		{
			get
			{ 
				return Border3DSide.Bottom; 
			}
		}

		// <summary>
		// Retrieves the border style for the border area of the object.
		// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get
			{ 
				return UIElementBorderStyle.TwoColor; 
			}
		}

		// <summary>
		// Resolves the appearance for the object.
		// </summary>
		// <param name="appearance">Structure to initialize.</param>
		// <param name="requestedProps">Specific properties being requested.</param>
		protected override void InitAppearance(ref Infragistics.Win.AppearanceData appearance, 
			ref Infragistics.Win.AppearancePropFlags requestedProps)
		{
			GalleryTool.ResolveGroupAreaAppearance(ref appearance, ref requestedProps, this.UIRole);
		}

		// <summary>
		// Called when the element is being disposed; provides an opportunity to perform cleanup.
		// </summary>
		protected override void OnDispose()
		{
			if ( null != this.scrollBarInfo )
			{
				this.scrollBarInfo.ValueChanged -= new EventHandler( this.scrollBarInfo_ValueChanged );
				this.scrollBarInfo.Dispose( );
				this.scrollBarInfo = null;
			}

			base.OnDispose();
		}

		/// <summary>
		/// Retrieves the UI role for the object.
		/// </summary>
		public override Infragistics.Win.AppStyling.UIRole UIRole
		{
			get
			{
				UltraToolbarsManager toolbarsManager = this.ToolbarsManager;
                if (null != toolbarsManager)
                    return StyleUtils.GetRole(toolbarsManager, StyleUtils.Role.PopupGalleryGroupArea);

                // If all of the above fails return null to ensure that default styles are used
                // If we don't null the value here in some cases a stale value will be returned
                return null;
			}
		}

		// <summary>
		// Called by layout manager to position child elements.
		// </summary>
		protected override void PositionChildElements( )
		{
			Infragistics.Win.UIElementsCollection childElements = this.ChildElements;
			this.childElementsCollection = null;
			System.Drawing.Rectangle rect = this.RectInsideBorders;
			System.Drawing.Rectangle clipRect = this.ClipRect;

            bool showScrollBar = GalleryTool.ShowScrollBarInDropDown();
            int itemWidth = rect.Width - (showScrollBar ? System.Windows.Forms.SystemInformation.VerticalScrollBarWidth : 0);

			// Determine the scroll offset in pixels
			int scrollOffset = rect.Y - this.ScrollBarInfo.Value;
			int virtualHeight = 0;
			UIElement lastElem = null;

            foreach (GalleryToolItemGroup group in GalleryTool.GetAllVisibleGroups())
			{
				// Initialize the rectangle to encompass the whole preview area
				// Extend the width to fill the area, and use the desired height
				System.Drawing.Rectangle r =
					new System.Drawing.Rectangle(rect.X, scrollOffset, itemWidth, group.GetRequiredHeight(itemWidth, true));

				// Don't allocate unnecessary elements
				if (clipRect.IntersectsWith(r))
				{
					// Try to reuse
					PopupGalleryGroupUIElement groupElem =
						(PopupGalleryGroupUIElement)Infragistics.Win.UIElement.ExtractExistingElement(childElements, typeof(PopupGalleryGroupUIElement), true, group);

					if (null == groupElem)
					{
                        groupElem = new PopupGalleryGroupUIElement(this, group);
					}

					// Clip the bottom of the last visible partial element
					System.Drawing.Rectangle tempRect = r;
					if (tempRect.Bottom > rect.Bottom)
						tempRect.Height -= tempRect.Bottom - rect.Bottom;

					// Position the element
					groupElem.Rect = tempRect;

					// Add the element to the child collection
					this.ChildElements.Add(groupElem);

					// Record this as the last element in case we need to adjust its 
					// height after virtual height has been calculated
					lastElem = groupElem;
				}

				// Adjust the scroll offset by the height that we were
				// expecting, rather than what we actually displayed, 
				// which is clipped in the last case
				scrollOffset += r.Height;
				virtualHeight += r.Height;
			}

			// Adjust the last elements Rect to fill any space left at 
			// the bottom of the area so that the background looks uniform
			if (null != lastElem)
			{
				System.Drawing.Rectangle r = lastElem.Rect;
				if (r.Bottom < rect.Bottom)
				{
					r.Height += rect.Bottom - r.Bottom;
					lastElem.Rect = r;
				}
			}

            // Scrollbar element
            if (showScrollBar)
            {
				// Try to reuse. The scroll bar element is hooked up to this element's own
				// ScrollBarInfo so that it is independent of the other scrolling elements.
				Infragistics.Win.UltraWinScrollBar.ScrollBarUIElement scrollbarElem =
					(Infragistics.Win.UltraWinScrollBar.ScrollBarUIElement)
					Infragistics.Win.UIElement.ExtractExistingElement(childElements, typeof(Infragistics.Win.UltraWinScrollBar.ScrollBarUIElement), true);

                if (null == scrollbarElem)
                {
					scrollbarElem = new Infragistics.Win.UltraWinScrollBar.ScrollBarUIElement(this, this.ScrollBarInfo);
                }

				System.Drawing.Rectangle scrollBarUIElemRect = new System.Drawing.Rectangle( rect.Right - SystemInformation.VerticalScrollBarWidth, rect.Y,
				    SystemInformation.VerticalScrollBarWidth, rect.Height );
				scrollbarElem.Rect = scrollBarUIElemRect;

                // Set the scrollbar element as the child
                this.ChildElements.Add(scrollbarElem);
            }

            // Set scrollbar values according to the scrolling area size
			this.ScrollBarInfo.AutoDisable = true;
			this.ScrollBarInfo.Initialize(
				// min
				0,
				// max
				System.Math.Max(0, virtualHeight - rect.Height),
				// small change
				GalleryTool.ItemSizeInDropDownResolved.Height,
				// page size
				rect.Height );

			// Set the ViewStyle property on the scroll bar.
			// 
			switch ( this.ToolbarsManager.StyleResolved )
			{
				case ToolbarStyle.Office2007:
					this.ScrollBarInfo.ViewStyle = Infragistics.Win.UltraWinScrollBar.ScrollBarViewStyle.Office2007;
					break;
				case ToolbarStyle.WindowsVista:
					this.ScrollBarInfo.ViewStyle = Infragistics.Win.UltraWinScrollBar.ScrollBarViewStyle.WindowsVista;
					break;
				case ToolbarStyle.ScenicRibbon:
					this.ScrollBarInfo.ViewStyle = Infragistics.Win.UltraWinScrollBar.ScrollBarViewStyle.ScenicRibbon;
					break;
				default:
					this.ScrollBarInfo.ViewStyle = Infragistics.Win.UltraWinScrollBar.ScrollBarViewStyle.Default;
					break;
			}

			// The scroll bar should be initialized to the persisted scroll position.
			// 
			if ( this.menuItem.ScrollValue != this.ScrollBarInfo.Value )
			{
				if ( this.menuItem.ScrollValue > this.ScrollBarInfo.MaximumDragValue )
					this.menuItem.ScrollValue = this.ScrollBarInfo.MaximumDragValue;

				this.ScrollBarInfo.Value = this.menuItem.ScrollValue;
			}
		}


		// ----------------------------------------------------------------------------------
		internal  Infragistics.Win.UltraWinToolbars.GalleryToolItem.ItemLocationInfo GetPageUpItem( 
			Infragistics.Win.UltraWinToolbars.GalleryToolItemGroup groupWithItem, int row )
		{
			Infragistics.Win.UltraWinToolbars.GalleryToolItemGroup visibleGroup;
			int visibleRow;
			GetFirstFullyVisibleRow( out visibleGroup, out visibleRow );

			if ( null != groupWithItem && visibleGroup == groupWithItem && visibleRow == row )
			{
				ScrollToBottom(groupWithItem, row);
				GetFirstFullyVisibleRow( out visibleGroup, out visibleRow );
			}

			if ( null == visibleGroup )
				return null;

			return new GalleryToolItem.ItemLocationInfo( visibleGroup.GetItem( visibleRow, 0 ), GalleryTool, 
				visibleGroup, GalleryArea.DropDown );
		}

		// ----------------------------------------------------------------------------------
		internal  Infragistics.Win.UltraWinToolbars.GalleryToolItem.ItemLocationInfo GetPageDownItem( 
			Infragistics.Win.UltraWinToolbars.GalleryToolItemGroup groupWithItem, int row )
		{
			Infragistics.Win.UltraWinToolbars.GalleryToolItemGroup visibleGroup;
			int visibleRow;
			GetLastFullyVisibleRow( out visibleGroup, out visibleRow );

			if ( null != groupWithItem && visibleGroup == groupWithItem && visibleRow == row )
			{
				ScrollToTop(groupWithItem, row);
				GetLastFullyVisibleRow( out visibleGroup, out visibleRow );
			}

			if ( null == visibleGroup )
			{
				visibleGroup = GalleryTool.GetFirstVisibleGroup( true );
				visibleRow = 0;
				if ( null != visibleGroup )
					this.ScrollIntoView( visibleGroup, visibleRow );
			}

			if ( null == visibleGroup )
				return null;

			return new GalleryToolItem.ItemLocationInfo( visibleGroup.GetItem( visibleRow, visibleGroup.GetColumnsInRow( visibleRow ) - 1 ), GalleryTool, 
				visibleGroup, GalleryArea.DropDown );

		}

		// ----------------------------------------------------------------------------------
		internal void InitializeElement( GalleryToolMenuItem galleryTool, Infragistics.Win.UIElement parentElement )
		{
			this.SetParent( parentElement );
			this.menuItem = galleryTool;
		}

		// ----------------------------------------------------------------------------------
        internal void ScrollIntoView(Infragistics.Win.UltraWinToolbars.GalleryToolItemGroup group, int row)
        {
			// Record whether the scrolling actually occured.
			// 
			bool scrolled = false;

			try
			{
				// if the group and row provided is the first one, scroll to the top
				if ( 0 == row && group == group.GalleryTool.GetFirstVisibleGroup( false ) )
				{
					this.ScrollBarInfo.Value = 0;
					scrolled = true;
					return;
				}

				// if the group and row provided is the last one, scroll to the bottom
				if ( group == group.GalleryTool.GetLastVisibleGroup( false ) &&
					row == group.GetRows( ) - 1 )
				{
					this.ScrollBarInfo.Value = this.ScrollBarInfo.MaximumDragValue;
					scrolled = true;
					return;
				}

				// Calculate where this item would appear in the non-scrolled position 
				int itemY = this.GetItemVirtualY( group, row );

				// If the item is above the visible area, scroll up
				if ( itemY < this.ScrollBarInfo.Value )
				{
					scrolled = true;
					this.ScrollBarInfo.Value = itemY;
					return;
				}

				// If it's below the visible area, scroll down
				itemY += this.GalleryTool.ItemSizeInDropDownResolved.Height + this.GalleryTool.ItemPadding.Height;
				System.Drawing.Rectangle rect = this.RectInsideBorders;
				if ( itemY - this.ScrollBarInfo.Value > rect.Height )
				{
					scrolled = true;
					this.ScrollBarInfo.Value = itemY - rect.Height;
				}
			}
			finally
			{
				this.DirtyChildElements( );

				if ( scrolled )
				{
					this.ignoreMouseEvents = true;
					this.Control.Update( );
					this.ignoreMouseEvents = false;
				}
			}
        }

		// ----------------------------------------------------------------------------------
        internal void Scroll(int delta)
        {
			this.ScrollBarInfo.Value = System.Math.Max(0, System.Math.Min(
				this.ScrollBarInfo.Value + delta,
				this.ScrollBarInfo.MaximumDragValue));
        }

		// ----------------------------------------------------------------------------------
		internal void Update( )
		{
			this.ignoreMouseEvents = true;
			this.Control.Update( );
			this.ignoreMouseEvents = false;
		}

		// ----------------------------------------------------------------------------------
		private void GetFirstFullyVisibleRow( 
			out Infragistics.Win.UltraWinToolbars.GalleryToolItemGroup group, out int row )
		{
			group = null;
			row = -1;

            int itemHeight = GalleryTool.ItemSizeInDropDownResolved.Height + GalleryTool.ItemPadding.Height;

			// initially the scroll is negative the scrollbar position
			int scroll = -this.ScrollBarInfo.Value;

			foreach ( Infragistics.Win.UltraWinToolbars.GalleryToolItemGroup g in GalleryTool.GetAllVisibleGroups( ) )
			{
				// Adjust for group header height
				if ( g.ShowHeaderResolved )
					scroll += g.HeaderHeight;

				scroll += GalleryTool.GroupItemAreaPadding.Top;

				// above zero means that a row could be fully visible
				// get the first fully visible row, including the ItemPadding space
				int firstRow = ( -scroll - 1 ) / itemHeight + 1;
				if ( scroll >= 0 )
					firstRow = 0;

				if ( g.GetRows( ) > firstRow )
				{
					group = g;
					row = firstRow;
					return;
				}

				// adjust for remaining row heights, including ItemPadding space
				scroll += itemHeight * g.GetRows( );
				scroll += GalleryTool.GroupItemAreaPadding.Bottom;
			}
		}

		// ----------------------------------------------------------------------------------
		private int GetItemVirtualY( Infragistics.Win.UltraWinToolbars.GalleryToolItemGroup group, 
			int itemRow )
		{
			Rectangle rect = this.RectInsideBorders;
			bool showScrollBar = GalleryTool.ShowScrollBarInDropDown();
			int itemWidth = rect.Width - ( showScrollBar ? SystemInformation.VerticalScrollBarWidth : 0 );
			int rowHeight = GalleryTool.ItemSizeInDropDownResolved.Height + GalleryTool.ItemPadding.Height;

			int virtualY = 0;

			foreach ( Infragistics.Win.UltraWinToolbars.GalleryToolItemGroup g in GalleryTool.GetAllVisibleGroups( ) )
			{
				if ( g == group )
				{
					if ( g.ShowHeaderResolved )
						virtualY += g.HeaderHeight;
					virtualY += GalleryTool.GroupItemAreaPadding.Top;
					virtualY += itemRow * rowHeight;

					return virtualY;
				}

				// Height of the whole group, plus group padding
				virtualY += g.GetRequiredHeight( itemWidth, false );
			}

			// If we get here, the group wasn't found
			return virtualY;
		}

		// ----------------------------------------------------------------------------------
		private void GetLastFullyVisibleRow( 
			out Infragistics.Win.UltraWinToolbars.GalleryToolItemGroup group, out int row)
		{
			group = null;
			row = -1;

			Rectangle rect = this.RectInsideBorders;

			// Determine the item height
			int rowHeight = GalleryTool.ItemSizeInDropDownResolved.Height + GalleryTool.ItemPadding.Height;

			// initially the scroll is negative the scrollbar position
			int scroll = -this.ScrollBarInfo.Value;

			foreach ( Infragistics.Win.UltraWinToolbars.GalleryToolItemGroup g in GalleryTool.GetAllVisibleGroups( ) )
			{
				// Adjust for group header height
				if ( g.ShowHeaderResolved )
					scroll += g.HeaderHeight;

				scroll += GalleryTool.GroupItemAreaPadding.Top;

				// This countS how much area is left in this group, including padding for ItemPadding
				int rectLeft	 = rect.Height - scroll;
				int rowsLeft	 = rectLeft / rowHeight;

				if ( rowsLeft <= 0 )
					return;

				int groupRows = g.GetRows( );
				if ( groupRows > 0 )
				{
					group = g;
					row = System.Math.Min( rowsLeft, groupRows ) - 1; // Adjust for 1-base
				}

				// Scroll past this group
				scroll += rowHeight * groupRows;
				scroll += GalleryTool.GroupItemAreaPadding.Bottom;
			}
		}

		// ----------------------------------------------------------------------------------
		private void ScrollToBottom(Infragistics.Win.UltraWinToolbars.GalleryToolItemGroup group, int row)
		{
			// Determine the item height
			int rowHeight = GalleryTool.ItemSizeInDropDownResolved.Height + GalleryTool.ItemPadding.Height;

			// if the group and row provided is the first one, scroll to the top
			if ( 0 == row && group == group.GalleryTool.GetFirstVisibleGroup( false ) )
			{
				this.ScrollBarInfo.Value = 0;
				return;
			}

			// assume there is no row above our stop row
			int aboveStop = int.MaxValue;

			// if the supplied row is not the first row, find the virtual top of the previous row
			if ( 0 < row )
			{
				aboveStop = GetItemVirtualY( group, row-1 );
			}
			// otherwise use the last row of the previous visible group
			else
			{
				int groupLastIndex = group.VisibleIndex;
				if ( 0 < groupLastIndex )
				{
					Infragistics.Win.UltraWinToolbars.GalleryToolItemGroup prevGroup = group.GalleryTool.GetVisibleGroup(groupLastIndex - 1, -1, true);
					if ( null != prevGroup )
						aboveStop = GetItemVirtualY( prevGroup, prevGroup.GetRows()-1 );
				}
			}

			// Find that top of this row
			int virtualTop = this.GetItemVirtualY( group, row );

			// Calculate the top relative to the visible area
			virtualTop -= RectInsideBorders.Height - rowHeight;

			// Don't go about the above-stop
			this.ScrollBarInfo.Value = System.Math.Max( 0, System.Math.Min( virtualTop, aboveStop ) );
		}

		// ----------------------------------------------------------------------------------
		private void ScrollToTop(Infragistics.Win.UltraWinToolbars.GalleryToolItemGroup group, int row)
		{
			Infragistics.Win.UltraWinToolbars.GalleryToolItemGroupFilter selectedFilter = group.GalleryTool.SelectedGroupFilter;
			int lastGroupInDisplay = null == selectedFilter ? group.GalleryTool.Groups.Count - 1 : selectedFilter.Groups.Count - 1;

			// Determine the item height
			int rowHeight = GalleryTool.ItemSizeInDropDownResolved.Height + GalleryTool.ItemPadding.Height;

			int belowStop = 0;
			// if we are on the last row of the current group, move to get it onto the bottom row if there is another row
			// after an item has been scrolled up it should go to the very bottom row
			if ( row < group.GetRows()-1 )
			{
				belowStop = this.GetItemVirtualY( group, row + 1 );
				// The below works because the virtual Y calculation starts at 0, so we want to get to the most bottom view
				// that has the provided = last + PAD item on the bottom
				belowStop -= RectInsideBorders.Height - rowHeight;
			}
			// if the row has an equal or larger row count than the next row, there are more rows after the requested row in this group
			else if ( group.Index < lastGroupInDisplay )
			{
				Infragistics.Win.UltraWinToolbars.GalleryToolItemGroup nextGroup = group.GalleryTool.GetVisibleGroup( group.VisibleIndex + 1, 1, true);
				if ( null != nextGroup )
				{
					belowStop = this.GetItemVirtualY( nextGroup, 0 ); // 0, because this is the next column
					belowStop -= RectInsideBorders.Height - rowHeight;
				}
			}

            // Determine the top of this row
            int virtualTop = GetItemVirtualY(group, row);

            // Don't go below the below-stop
			this.ScrollBarInfo.Value = System.Math.Max(belowStop,
                System.Math.Min(virtualTop, this.ScrollBarInfo.MaximumDragValue));
		}

		// ----------------------------------------------------------------------------------

		#region Extracted

		// ----------------------------------------------------------------------------------
		internal Infragistics.Win.UltraWinToolbars.PopupGalleryTool GalleryTool
		{
			get
			{
                return this.PrimaryContext as Infragistics.Win.UltraWinToolbars.PopupGalleryTool;
			}
		}

		// <summary>
		// Allows us to ignore  OnMouseUp when processing our own scrolling
		// </summary>
		internal bool IgnoreMouseEvents
		{
			get
			{ 
				return this.ignoreMouseEvents; 
			}
		}

		// <summary>
		// The last position of the mouse that caused a mouse-up.
		// </summary>
		internal System.Drawing.Point LastMousePosition
		{
			get
			{ 
				return this.lastMousePosition; 
			}

			set
			{ 
				this.lastMousePosition = value;
			}
		}

		// --------------------------------------------------------------------------
		private Infragistics.Win.UltraWinScrollBar.ScrollBarInfo ScrollBarInfo
		{
			get
			{
				if ( null == this.scrollBarInfo )
				{
					this.scrollBarInfo = new Infragistics.Win.UltraWinScrollBar.ScrollBarInfo(
						this.GalleryTool.MenuAgent.ContainedControl, 
						System.Windows.Forms.Orientation.Vertical,
                        this.GalleryTool.ToolbarsManager.Appearances );

					this.scrollBarInfo.ValueChanged += new EventHandler( this.scrollBarInfo_ValueChanged );
				}

				return this.scrollBarInfo;
			}
		}

		private void scrollBarInfo_ValueChanged( object sender, EventArgs e )
		{
			this.menuItem.ScrollValue = this.ScrollBarInfo.Value;
			this.DirtyChildElements( );
		}

        private UltraToolbarsManager ToolbarsManager
        {
            get { return GalleryTool.ToolbarsManager; }
        }


		#endregion   // Extracted
	}
}

namespace Infragistics.Win.UltraWinToolbars
{
	// <summary>
	// Represents the area of a drop-down gallery which contains the header text and
	// images.
	// </summary>
	public  class PopupGalleryGroupHeaderUIElement : Infragistics.Win.UIElement
	{
		// <summary>
		/// Initializes a new instance of the <see cref="PopupGalleryGroupHeaderUIElement"/> class.
		/// </summary>
		/// <param name="parent">Parent element</param>
		public PopupGalleryGroupHeaderUIElement( Infragistics.Win.UIElement parent )
			: 
			base(parent)
		{
		}

		// <summary>
		// Returns the sides that the border should be drawn on.
		// </summary>
		public override Border3DSide BorderSides
		{
			get
			{ 
				return Border3DSide.Bottom; 
			}
		}

		// <summary>
		// Retrieves the border style for the border area of the object.
		// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get
			{ 
				return UIElementBorderStyle.TwoColor; 
			}
		}      

		// <summary>
		// Resolves the appearance for the object.
		// </summary>
		// <param name="appearance">Structure to initialize.</param>
		// <param name="requestedProps">Specific properties being requested.</param>
		protected override void InitAppearance(ref Infragistics.Win.AppearanceData appearance, 
			ref Infragistics.Win.AppearancePropFlags requestedProps)
		{
			this.Group.ResolveHeaderAppearance(ref appearance, ref requestedProps, this.UIRole);
		}

		/// <summary>
		/// Retrieves the UI role for the object.
		/// </summary>
		public override Infragistics.Win.AppStyling.UIRole UIRole
		{
			get
			{
				return this.Group.HeaderUIRole;
			}
		}

		// <summary>
		// Called by layout manager to position child elements.
		// </summary>
		protected override void PositionChildElements( )
		{
			Infragistics.Win.UIElementsCollection childElements = this.ChildElements;
			this.childElementsCollection = null;
			System.Drawing.Rectangle rect = this.RectInsideBorders;

			Infragistics.Win.TextUIElement labelElem =
				(Infragistics.Win.TextUIElement)
				Infragistics.Win.UIElement.ExtractExistingElement(childElements, typeof(Infragistics.Win.TextUIElement), true);

			if (null == labelElem)
			{
				labelElem = new Infragistics.Win.TextUIElement(this, this.Group.Text);
			}
			else
			{
				labelElem.Text = this.Group.Text;
			}

			labelElem.Rect = rect;
			this.ChildElements.Add(labelElem);
		}

		#region Extracted
 
		// --------------------------------------------------------------------------
		private Infragistics.Win.UltraWinToolbars.PopupGalleryAgent GalleryAgent
		{
			get
			{ 
				return this.GalleryTool.MenuAgent; 
			}
		}

		// --------------------------------------------------------------------------
		private Infragistics.Win.UltraWinToolbars.PopupGalleryTool GalleryTool
		{
			get
			{ 
				return ( ( Infragistics.Win.UltraWinToolbars.PopupGalleryGroupUIElement )this.Parent ).GalleryTool;
			}
		}
		// --------------------------------------------------------------------------
		private Infragistics.Win.UltraWinToolbars.GalleryToolItemGroup Group
		{
			get
			{ 
				return ( ( Infragistics.Win.UltraWinToolbars.PopupGalleryGroupUIElement )this.Parent ).Group;
			}
		}
		#endregion   // Extracted
	}
}

namespace Infragistics.Win.UltraWinToolbars
{
	// <summary>
	// Represents the area of a drop-down gallery which contains the item child elements.
	// </summary>
	public  class PopupGalleryGroupItemAreaUIElement : Infragistics.Win.UIElement
	{
		// <summary>
		/// Initializes a new instance of the <see cref="PopupGalleryGroupItemAreaUIElement"/> class.
		/// </summary>
		/// <param name="parent">Parent element</param>
        public PopupGalleryGroupItemAreaUIElement(Infragistics.Win.UIElement parent)
			: 
			base(parent)
		{
        }

		// <summary>
		// Overridden. Returns true to indicate that the child elements should be 
		// clipped to within the element Rect.
		// </summary>
		protected override bool ClipChildren
		{
			get{ return true; }
		}      

		// <summary>
		// Overridden. Returns true to indicate that the self element should be 
		// clipped to within the parent element Rect.
		// </summary>
		protected override bool ClipSelf
		{
			get{ return true; }
		}      

		// <summary>
		// Resolves the appearance for the object.
		// </summary>
		// <param name="appearance">Structure to initialize.</param>
		// <param name="requestedProps">Specific properties being requested.</param>
		protected override void InitAppearance(ref Infragistics.Win.AppearanceData appearance, 
			ref Infragistics.Win.AppearancePropFlags requestedProps)
		{
			this.Group.ResolveItemAreaAppearance( ref appearance, ref requestedProps, this.UIRole );
		}

		/// <summary>
		/// Retrieves the UI role for the object.
		/// </summary>
		public override Infragistics.Win.AppStyling.UIRole UIRole
		{
			get
			{
				return this.Group.ItemAreaUIRole;
			}
		}

		// <summary>
		// Called by layout manager to position child elements.
		// </summary>
		protected override void PositionChildElements( )
		{
			Infragistics.Win.UIElementsCollection childElements = this.ChildElements;
			this.childElementsCollection = null;
			System.Drawing.Rectangle rect = this.RectInsideBorders;

			Infragistics.Win.Margins p0 = this.GalleryTool.GroupItemAreaPadding;
			Infragistics.Win.Margins p1 = this.GalleryTool.ItemPadding;
			System.Drawing.Size itemSize = this.GalleryTool.ItemSizeInDropDownResolved;
			System.Drawing.Rectangle clipRect = this.ClipRect;

			System.Drawing.Point elemPosition = rect.Location;
			elemPosition.Offset(p0.Left, p0.Top);
			elemPosition.Offset(p1.Left, p1.Top);

			int currentRowSpan = 0;
            for (int i = 0; i < this.Group.Items.Count; i++)
            {
				Infragistics.Win.UltraWinToolbars.GalleryToolItem item = this.Group.Items[i];
				System.Drawing.Rectangle r = new System.Drawing.Rectangle( elemPosition, itemSize);

				if (item.ColumnSpan > 1)
				{
					r.Width = itemSize.Width * item.ColumnSpan;
					r.Width += (p1.Left + p1.Right) * (item.ColumnSpan - 1);
				}

				// If it overlaps the right of this area, start the item(s) on the next row
				if (currentRowSpan > 0 && r.Right + p1.Right + p0.Right > rect.Right)
				{
					elemPosition = new System.Drawing.Point(rect.X + p1.Left + p0.Left,
						r.Bottom + p1.Height);
					i--; // Reiterate
					currentRowSpan = 0; // Reset the current row
				}
				else
				{
					// Only extract elements that will be affected by clipping rect
					currentRowSpan += item.ColumnSpan;
					if (clipRect.IntersectsWith(r))
					{
						// Try to reuse
						Infragistics.Win.UltraWinToolbars.PopupGalleryItemUIElement itemElem =
							(Infragistics.Win.UltraWinToolbars.PopupGalleryItemUIElement)Infragistics.Win.UIElement.ExtractExistingElement(childElements, typeof(Infragistics.Win.UltraWinToolbars.PopupGalleryItemUIElement), true, item);

						if (null == itemElem)
						{
							itemElem = new Infragistics.Win.UltraWinToolbars.PopupGalleryItemUIElement(this, item);
						}

						// Position and initialize
						itemElem.Rect = r;

						// Add to collection
						this.ChildElements.Add(itemElem);
					}

					// Leave room for the ItemPadding
					elemPosition = new System.Drawing.Point(r.Right + p1.Left + p1.Right, elemPosition.Y);
				}
			}
		}

		#region Extracted

		// --------------------------------------------------------------------------
		internal Infragistics.Win.UltraWinToolbars.PopupGalleryTool GalleryTool
		{
			get
			{ 
				return ( ( Infragistics.Win.UltraWinToolbars.PopupGalleryGroupUIElement )this.Parent ).GalleryTool;
			}
		}

		// --------------------------------------------------------------------------
		internal Infragistics.Win.UltraWinToolbars.GalleryToolItemGroup Group
		{
			get
			{ 
				return ( ( Infragistics.Win.UltraWinToolbars.PopupGalleryGroupUIElement )this.Parent ).Group;
			}
		}

		#endregion   // Extracted
	}
}

namespace Infragistics.Win.UltraWinToolbars
{
	// <summary>
	// Represents one group within a drop-down gallery area
	// </summary>
	public  class PopupGalleryGroupUIElement : Infragistics.Win.UIElement
	{
		// <summary>
		/// Initializes a new instance of the <see cref="PopupGalleryGroupUIElement"/> class.
		/// </summary>
		/// <param name="parent">Parent element</param>
		/// <param name="group">The Group object to represent</param>
        public PopupGalleryGroupUIElement(Infragistics.Win.UIElement parent,
			Infragistics.Win.UltraWinToolbars.GalleryToolItemGroup group)
			: 
			base(parent)
		{
            this.PrimaryContext = group;
		}

		// <summary>
		// Overridden. Returns true to indicate that the child elements should be 
		// clipped to within the element Rect.
		// </summary>
		protected override bool ClipChildren
		{
			get{ return true; }
		}      

		// Draws the design-time selection indicator.
		protected override void OnAfterDraw( ref UIElementDrawParams drawParams )
		{
			UltraToolbarsManager tm = this.GalleryTool.ToolbarsManager;
			if ( null != tm && tm.Customizing && null != tm.CustomizeDialog && tm.CustomizeDialog.SelectedObject == this.Group )
			{
				using ( System.Drawing.Pen p = Infragistics.Win.Utilities.CreatePen( System.Drawing.SystemColors.ControlText, 2.0f ) )
				{
					drawParams.Graphics.DrawRectangle( p, Rectangle.Inflate( this.Rect, -1, -1 ) );
				}
			}
			
			// Call base for default behavior
			base.OnAfterDraw( ref drawParams );
		}

		// <summary>
		// Called by layout manager to position child elements.
		// </summary>
		protected override void PositionChildElements( )
		{
			Infragistics.Win.UIElementsCollection childElements = this.ChildElements;
			this.childElementsCollection = null;
			System.Drawing.Rectangle rect = this.RectInsideBorders;
			System.Drawing.Rectangle headerRect = rect;

			// Position the header element
			if (this.Group.ShowHeaderResolved)
			{
				Infragistics.Win.UltraWinToolbars.PopupGalleryGroupHeaderUIElement headerElem = (Infragistics.Win.UltraWinToolbars.PopupGalleryGroupHeaderUIElement)Infragistics.Win.UIElement.ExtractExistingElement(childElements, typeof(Infragistics.Win.UltraWinToolbars.PopupGalleryGroupHeaderUIElement), true);

				if (null == headerElem)
				{
					headerElem = new Infragistics.Win.UltraWinToolbars.PopupGalleryGroupHeaderUIElement(this);
				}

				headerRect.Height = this.Group.HeaderHeight;
				headerElem.Rect = headerRect;
				this.ChildElements.Add(headerElem);
			}
			else
			{
				headerRect.Height = 0;
			}

			// Position the item area element
			Infragistics.Win.UltraWinToolbars.PopupGalleryGroupItemAreaUIElement itemAreaElem = (Infragistics.Win.UltraWinToolbars.PopupGalleryGroupItemAreaUIElement)Infragistics.Win.UIElement.ExtractExistingElement(childElements, typeof(Infragistics.Win.UltraWinToolbars.PopupGalleryGroupItemAreaUIElement), true);

			if (null == itemAreaElem)
			{
				itemAreaElem = new Infragistics.Win.UltraWinToolbars.PopupGalleryGroupItemAreaUIElement(this);
			}

			System.Drawing.Rectangle itemAreaRect = new System.Drawing.Rectangle(rect.X, headerRect.Bottom,
				rect.Width, rect.Height - headerRect.Height);
			

			itemAreaElem.Rect = itemAreaRect;
			this.ChildElements.Add(itemAreaElem);
		}

		#region Extracted

		// --------------------------------------------------------------------------
		public Infragistics.Win.UltraWinToolbars.GalleryToolItemGroup Group
		{
			get
			{ 
                return this.PrimaryContext as Infragistics.Win.UltraWinToolbars.GalleryToolItemGroup;
			}
		}

		// --------------------------------------------------------------------------
		internal Infragistics.Win.UltraWinToolbars.PopupGalleryTool GalleryTool
		{
			get
			{ 
				return ( ( Infragistics.Win.UltraWinToolbars.PopupGalleryGroupAreaUIElement )this.Parent ).GalleryTool;
			}
		}
		#endregion   // Extracted
	}
}

namespace Infragistics.Win.UltraWinToolbars
{
	// <summary>
	// Element that represents a description label in a gallery
	// </summary>
	public  class PopupGalleryItemDescriptionUIElement : Infragistics.Win.FormattedLinkLabel.FormattedTextUIElement
	{
		// <summary>
		/// Initializes a new instance of the <see cref="PopupGalleryItemDescriptionUIElement"/> class.
		/// </summary>
		/// <param name="parent">Parent element</param>
		public PopupGalleryItemDescriptionUIElement(GalleryItemUIElementBase parent) : base( parent )
		{
			this.parent = parent;
		}

		// Call base for default behavior
		protected override void InitAppearance( ref Infragistics.Win.AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			// Set the FontData.Bold to Yes if we're highlighted.
			// 
			if ( ( AppearancePropFlags.FontBold & requestedProps ) != 0 )
			{
				appearance.FontData.Bold = Infragistics.Win.DefaultableBoolean.True;
				// Reset the Bold bit from requestedProps. Otherwise we won't get to call the
				// embedded element's init appearance where we set the AlignText to false.
				requestedProps = requestedProps & ~AppearancePropFlags.FontBold;
			}

			this.parent.InitAppearanceInternal( ref appearance, ref requestedProps );

			this.parent.InitAppearanceLocalToolbarSettings( ref appearance, ref requestedProps );

			// Call base for default behavior
			base.InitAppearance( ref appearance, ref requestedProps );

			// Clear these grouped flags since we don't want to inherit from embedded parent
			requestedProps &= unchecked( ~( AppearancePropFlags.ThemedElementAlpha |
				AppearancePropFlags.ForegroundAlpha | AppearancePropFlags.BackColorAlpha |
				AppearancePropFlags.ImageBackgroundAlpha | AppearancePropFlags.AllImageBackgroundProps |
				AppearancePropFlags.BorderColor | AppearancePropFlags.AlphaLevel ) );
		}
		#region Private Fields

		#region Private Fields Declarations

		private GalleryItemUIElementBase parent;

		#endregion Private Fields Declarations

		#endregion Private Fields
	}
}

namespace Infragistics.Win.UltraWinToolbars
{
	// <summary>
	// Element to represent a single image of an item in a drop-down gallery
	// </summary>
	public  class PopupGalleryItemImageUIElement : UIElement
	{
		// <summary>
		// Initializes a new instance of the <see cref="PopupGalleryItemImageUIElement"/> class.
		// </summary>
		/// <param name="parent">Parent element</param>
		/// <param name="item">Item object owning the image</param>
		internal PopupGalleryItemImageUIElement(UIElement parent, Infragistics.Win.UltraWinToolbars.GalleryToolItem item)
			: base(parent)
		{
			this.PrimaryContext = item;
		}

		// <summary>
		// Retrieves the border style for the border area of the object.
		// </summary>
		public override Infragistics.Win.UIElementBorderStyle BorderStyle
		{
			get
			{ 
				return Infragistics.Win.UIElementBorderStyle.Rounded1; 
			}
		}      
      
		// <summary>
		// Overridden. Returns true to indicate that the element area should be 
		// clipped to within the parent element Rect.
		// </summary>
		protected override bool ClipSelf
		{
			get{ return true; }
		}      
 
		// <summary>
		// Initializes the appearance for the object.
		// </summary>
		// <param name="appearance">Structure to initialize.</param>
		// <param name="requestedProps">Specific properties being requested.</param>
		protected override void InitAppearance(ref Infragistics.Win.AppearanceData appearance, 
			ref Infragistics.Win.AppearancePropFlags requestedProps)
		{
			// Initialize with image only to be more efficient
			Infragistics.Win.AppearancePropFlags imageRequest = 
				Infragistics.Win.AppearancePropFlags.Image | 
				Infragistics.Win.AppearancePropFlags.ImageVAlign | 
				Infragistics.Win.AppearancePropFlags.ImageHAlign;
			Infragistics.Win.AppearancePropFlags checkForProps = imageRequest;

			// First initialize highlighted state
			bool itemSelected;
			bool itemChecked;
			bool itemPressed;
			((GalleryItemUIElementBase)this.Parent).GetStateFlags(out itemPressed, out itemChecked, out itemSelected);

			this.Item.ResolveAppearance( ref appearance, ref imageRequest, this.UIRole,
				this.Group, itemSelected, itemChecked, itemPressed );

			// Clear out the attributes that were resolved.
			checkForProps &= ~imageRequest;
			requestedProps = requestedProps & ~checkForProps;

			// Next initialize more specific item state properties
			this.Item.ResolveImageHighlightAppearance(ref appearance, ref requestedProps, 
				this.UIRole, this.Group, itemSelected && DisplayImageSelected);
		}

		// <summary>
		// Overridden. Retrieves the Region of the element that can be clicked.
		// </summary>
		public override System.Drawing.Region Region
		{
			get { return DrawUtility.CreateBorderRegion( this.Rect, this.BorderStyle ); }
		}

		/// <summary>
		/// Retrieves the UI role for the object.
		/// </summary>
		public override Infragistics.Win.AppStyling.UIRole UIRole
		{
			get
			{
                UltraToolbarsManager toolbarsManager = this.GalleryTool.ToolbarsManager;
                if (null != toolbarsManager)
                    return StyleUtils.GetRole(toolbarsManager, StyleUtils.Role.PopupGalleryItemImageHighlight);

                return null;
			}
		}

		// <summary>
		// Initializes the Rect of all the descendant child elements.
		// </summary>
		protected override void PositionChildElements()
		{
			Infragistics.Win.UIElementsCollection childElements = this.ChildElements;
			this.childElementsCollection = null;
			System.Drawing.Rectangle rect = this.RectInsideBorders;

			// Use this.InitAppearance so that the style information from the role
			// gets applied to the element.
			// 
			Infragistics.Win.AppearanceData appData = new Infragistics.Win.AppearanceData();
			Infragistics.Win.AppearancePropFlags requestedProps = Infragistics.Win.AppearancePropFlags.Image | 
				Infragistics.Win.AppearancePropFlags.ImageVAlign | Infragistics.Win.AppearancePropFlags.ImageHAlign;
			System.Drawing.Image image = null;

			// images may be null
			this.InitAppearance( ref appData, ref requestedProps );
            if (null != appData.Image)
			{
                if (this.GalleryTool.UseLargeImagesInItems)
                    image = appData.GetImage(this.GalleryTool.ToolbarsManager.ImageListLarge);
                else
                    image = appData.GetImage(this.GalleryTool.ToolbarsManager.ImageListSmall);
			}

			if (null != image)
			{
				// Try to reuse image element
				Infragistics.Win.ImageUIElement imageElem =
					(Infragistics.Win.ImageUIElement)
					Infragistics.Win.UIElement.ExtractExistingElement(childElements, typeof(Infragistics.Win.ImageUIElement), true);

				if (null == imageElem)
				{
					imageElem = new Infragistics.Win.ImageUIElement(this, image);
				}
				else
				{
					imageElem.Image = image;
				}

				// Reset the color remap properties on the reused image
                imageElem.ColorMaps = this.GalleryTool.GetColorRemapTable(appData.Image, true, false);

                System.Drawing.Rectangle imageRect = rect;
                Infragistics.Win.Margins margins = GalleryToolItemSettings.ResolveImagePadding( this.GalleryTool, this.Group, this.Item );
                imageRect.X += margins.Left;
                imageRect.Y += margins.Top;
                imageRect.Width -= margins.Width;
                imageRect.Height -= margins.Height;

                imageElem.Rect = imageRect;
				this.ChildElements.Add( imageElem );
			}
		}
		private bool DisplayImageSelected
		{
			get { return SelectionDisplayStyle.HighlightImageOnly == GalleryToolItemSettings.ResolveSelectionDisplayStyle( this.GalleryTool, this.Group, this.Item ); }
		}         

		#region Extracted

		public Infragistics.Win.UltraWinToolbars.GalleryToolItem Item
		{
			get
			{ 
                return this.PrimaryContext as Infragistics.Win.UltraWinToolbars.GalleryToolItem;
			}
		}

        private Infragistics.Win.UltraWinToolbars.PopupGalleryTool GalleryTool
		{
			get
			{ 
				return ( ( Infragistics.Win.UltraWinToolbars.GalleryItemUIElementBase )this.Parent ).GalleryTool;
			}
		}

		// --------------------------------------------------------------------------
		private Infragistics.Win.UltraWinToolbars.GalleryToolItemGroup Group
		{
			get
			{ 
				return ( ( Infragistics.Win.UltraWinToolbars.GalleryItemUIElementBase )this.Parent ).Group;
			}
		}

		#endregion   // Extracted
	}
}
