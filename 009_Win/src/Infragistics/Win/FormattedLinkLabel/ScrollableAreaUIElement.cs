using System;
using System.Windows.Forms;
using System.Drawing;
using Infragistics.Win;



using Infragistics.Win.UltraWinScrollBar;


namespace Infragistics.Win.FormattedLinkLabel
{
	/// <summary>
	/// This is a UI Element that has a client child UI element and the horizontal and/or vertical
	/// scrollbars (which are also child elements) to allow the client element to scroll if it is
	/// to large to fit inside the ScrollableArea UI element.
	/// </summary>
	public class ScrollableAreaUIElement : UIElement
	{
		#region Member variables

		// This is the child elem that is being made scrollable.
		// 
		private UIElement clientElem;

		// This is a child elem that will contain the client elem.
		// 
		private ContainerElement containerElem;

		// This is the Scrollbar info for the horizontal scrollbar.  Note that
		// we will always recreate this when we determine that the scrollbar
		// should not be shown since the viewport is never scrolled in that case
		// and the parameters need to start out fresh when it is added back.
		// 
		private Infragistics.Win.UltraWinScrollBar.ScrollBarInfo horizScrollbarInfo;

		// This is the Scrollbar info for the vertical scrollbar.  Note that
		// we will always recreate this when we determine that the scrollbar
		// should not be shown since the viewport is never scrolled in that case
		// and the parameters need to start out fresh when it is added back.
		// 
		private Infragistics.Win.UltraWinScrollBar.ScrollBarInfo vertScrollbarInfo;

		// This is the scrollbar UI elem for the horizontal scrollbar.  Note that
		// we will recreate this when the viewstyle changes since it won't refresh.
		// 
		private ScrollBarUIElement horizScrollbarElem;

		// This is the scrollbar UI elem for the vertical scrollbar.  Note that
		// we will recreate this when the viewstyle changes since it won't refresh.
		// 
		private ScrollBarUIElement vertScrollbarElem;

		// Indicates whether the horizontal scrollbar is visible.
		// 
		private bool horizScrollbarVisible;

		// Indicates whether the vertical scrollbar is visible.
		// 
		private bool vertScrollbarVisible;

		// Used to know if we are already in the position child elements routine.
		// 
		private bool inPositionChildElements = false;

		// Used to know if we are already in the OnScrollbarScrolled routine.
		// 
		private bool inOnScrollbarScrolled = false;

		// TFS 30790 - This is the scroll position we will use to position the clientElem within the viewport.
		// This is what we need to compare against the desired scroll position to know if anything has changed.
		//
		private Point scrollDelta = Point.Empty;

		#endregion //Member variables

		#region Constructor

		internal ScrollableAreaUIElement(UIElement parent, UIElement clientElem) : base(parent)
		{
			if (clientElem == null)
				throw new ArgumentNullException();

			this.clientElem = clientElem;
		}

		#endregion //Constructor

		#region Properties

			#region Public

		/// <summary>
		/// When this property is accessed we will create our contained element if we haven't.  We want to
		/// create it the first time this is accessed because otherwise when we clear out the child elements we
		/// will end up creating a new one which will spam us with extra element creation events.
		/// </summary>
		public ContainerElement ContainerElem
		{
			get 
			{
				if (this.containerElem == null)
					this.containerElem = new ContainerElement(this);

				return this.containerElem;
			}
		}

			#endregion //Public

			#region Friend/Internal

				#region Client/Target

		internal UIElement ClientElem
		{
			get { return this.clientElem; }
		}

				#endregion

				#region Scrollbar Info

		// This will get called lazily to create the horizontal scrollbar info.  Note that
		// we always recreate the scrollbar info when the scrollbar is not visable,
		// because the scrolling isn't happening and so it wouldn't remember where it
		// had been scrolled to.
		// 
		private Infragistics.Win.UltraWinScrollBar.ScrollBarInfo HorizScrollbarInfo
		{
			get
			{
				if (horizScrollbarInfo == null)
				{
					horizScrollbarInfo = new Infragistics.Win.UltraWinScrollBar.ScrollBarInfo(this.Control, Orientation.Horizontal, null);

					// Hook up to the scroll event.
					// 
					horizScrollbarInfo.Scroll += new ScrollEventHandler(OnHorizScrollbarScrolled);
				}

				return horizScrollbarInfo;
			}			
		}

		// This will get called lazily to create the vertical scrollbar info.  Note that
		// we always recreate the scrollbar info when the scrollbar is not visable,
		// because the scrolling isn't happening and so it wouldn't remember where it
		// had been scrolled to.
		// 
		private Infragistics.Win.UltraWinScrollBar.ScrollBarInfo VertScrollbarInfo
		{
			get
			{
				if (vertScrollbarInfo == null)
				{
					vertScrollbarInfo = new Infragistics.Win.UltraWinScrollBar.ScrollBarInfo(this.Control, Orientation.Vertical, null);

					// Hook up to the scroll event.
					// 
					vertScrollbarInfo.Scroll += new ScrollEventHandler(OnVertScrollbarScrolled);
				}

				return vertScrollbarInfo;
			}
		}

		/// <summary>
		/// This gets called when the scrollbar thumb is dragged to a new position, or pressing the left
		/// or right arrow moves it a small change.
		/// </summary>
		private void OnScrollbarScrolled(int horizScrollbarValue, int vertScrollbarValue)
		{
			// This could end up getting called while we are scrolling.  In that case
			// we want to early bail out because otherwise we can end up scrolling the
			// contents twice.  We will set the scrollbar values immediately after
			// doing the scrolling.
			// 
			if ( this.inOnScrollbarScrolled )
				return;

			this.inOnScrollbarScrolled = true;
			try
			{
				// TFS 30790 - Keep track of the new scrollDelta.
				// 
				Point newScrollDelta = this.scrollDelta;

				// Adjust the position of the client element according to the position
				// dragged in the scrollbar.
				// 
				if (horizScrollbarValue != int.MinValue)
					newScrollDelta.X = -horizScrollbarValue;
				if (vertScrollbarValue != int.MinValue)
					newScrollDelta.Y = -vertScrollbarValue;

				// TFS 30790 - Call the new SetScrollDelta method which will actually set the scrollDelta and
				// handle all of the housekeeping
				// 
				this.SetScrollDelta(newScrollDelta);
			}
			finally
			{
				this.inOnScrollbarScrolled = false;
			}
		}

		internal bool Scroll(int deltaX, int deltaY)
		{			
			// TFS 30790 - Actually set the scrollDelta to be the old value plus the deltas
			//
			Point newScrollDelta = this.scrollDelta;
			newScrollDelta.Offset(deltaX, deltaY);
			return this.SetScrollDelta(newScrollDelta);
		}

		/// <summary>
		/// This takes the current scroll amounts and offsets the 
		/// client element based on the scroll offsets
		/// </summary>
		private void OffsetClientElem()
		{
			// TFS 30790 - Get the viewport; we will want to keep the client within it
			//
			Rectangle viewPort = this.ViewPort;
			// Get the rect of the client element and then offset it by the 
			// current scroll amount and compare that to the actual value
			// to determine if an adjustment is required
			Rectangle clientElemRect = clientElem.Rect;
			int adjustmentX = viewPort.X + this.scrollDelta.X - clientElemRect.X;
			int adjustmentY = viewPort.Y + this.scrollDelta.Y - clientElemRect.Y;
			
			// TFS 30790 - Only adjust if non-zero
			// 
			if ( adjustmentX != 0 || adjustmentY != 0 )
			{
				this.clientElem.Offset(adjustmentX, adjustmentY, true);
				this.Invalidate();

				FormattedTextEditInfo editInfo = (FormattedTextEditInfo) this.GetContext(typeof(FormattedTextEditInfo));
				if (editInfo != null && editInfo.HasSpellCheckerTarget)
				{
					if (adjustmentX != 0)
						editInfo.SpellCheckerTarget.RaiseScrolled(true, this.horizScrollbarInfo == null ? true : !this.horizScrollbarInfo.IsThumbInDrag);
					if (adjustmentY != 0)
						editInfo.SpellCheckerTarget.RaiseScrolled(false, this.vertScrollbarInfo == null ? true : !this.vertScrollbarInfo.IsThumbInDrag);
				}
			}
		}

				#endregion //Target

				#region ViewPort

		/// <summary>
		/// Gets the rect that represents the viewable portion of the 
		/// scrollable area.
		/// </summary>
		internal Rectangle ViewPort
		{
			get
			{
				Rectangle viewPort = this.RectInsideBorders;
				if ( this.VertScrollbarVisible )
					viewPort.Width -= VertScrollbarWidth; ;
				if (this.HorizScrollbarVisible)
					viewPort.Height -= HorizScrollbarHeight;
				return viewPort;
			}
		}
	
				#endregion // ViewPort

				#region ScrollClientPointIntoView
				
		/// <summary>
		/// Scrolled the client element into view so that the specified point is visible.
		/// </summary>
		/// <param name="pointToScrollIntoView">point that should be scrolled into view</param>
		/// <returns>true if the view could be changed in order to see the specified point</returns>
		public bool ScrollClientPointIntoView( Point pointToScrollIntoView)
		{
			return this.ScrollClientRectIntoView( new Rectangle( pointToScrollIntoView, new Size(0,0)));
		}

		/// <summary>
		/// Helper function that calculates the new scrollDelta, i.e. how far the client element should be offset
		/// within the viewport. Note that this may or may not cause the scrollDelta to actually change, e.g. if the
		/// desired rectToScrollIntoView is entirely within the viewport then the scrollDelta will be unchanged
		/// </summary>
		/// <param name="rectToScrollIntoView"></param>
		/// <returns>The new scrollDelta</returns>
		private Point CalcScrollDataHelper(Rectangle rectToScrollIntoView)
		{

			Rectangle viewPort = this.ViewPort;

			if (viewPort.Contains(rectToScrollIntoView))
				return this.scrollDelta;

			// Clip the rect to the client element since we only need the portion of it that is visible
			Rectangle clippedRect = Rectangle.Intersect(rectToScrollIntoView, this.clientElem.Rect);

			// The return point
			Point retVal = this.scrollDelta;

			// Scroll horizontally as needed
			if (clippedRect.X < viewPort.X)
			{
				retVal.X += viewPort.X - clippedRect.X;
			}
			else if (clippedRect.Right > viewPort.Right)
			{
				retVal.X -= clippedRect.Right - viewPort.Right;
				// Check against the left in case the width of the desired rect is bigger than the viewport
				// in which case we want to see the left border rather than the right border of the rect
				if (clippedRect.X < viewPort.X)
				{
					retVal.X += viewPort.X - clippedRect.X;
				}
			}

			// Scroll vertically as needed
			if (clippedRect.Y < viewPort.Y)
			{
				retVal.Y += viewPort.Y - clippedRect.Y;
			}
			else if (clippedRect.Bottom > viewPort.Bottom)
			{
				retVal.Y -= clippedRect.Bottom - viewPort.Bottom;
				// Check against the top in case the height of the desired rect is bigger than the viewport
				// in which case we want to see the top border rather than the bottom border of the rect
				if (clippedRect.Y < viewPort.Y)
				{
					retVal.Y += viewPort.Y - clippedRect.Y;
				}
			}

			return retVal; 
		}

		/// <summary>
		/// Attempts to scroll the client element within the viewport such that the specified rect is visible
		/// </summary>
		/// <param name="rectToScrollIntoView"></param>
		/// <returns>true if the view could be changed in order to see the specified area</returns>
		public bool ScrollClientRectIntoView(Rectangle rectToScrollIntoView)
		{
			Point newScrollDelta = this.CalcScrollDataHelper(rectToScrollIntoView);
			return this.SetScrollDelta(newScrollDelta);
		}

		internal bool SetScrollDelta(Point newScrollDelta)
		{
			// Ensure the scrolling doesn't go out of bounds:
			// Get the amount of the client element that is visible within the viewport
			// Get the total size of the client element
			Rectangle viewPort = this.ViewPort;
			Rectangle clientElemRect = this.clientElem.Rect;

			// The new scrollDelta
			newScrollDelta.X = Math.Min(0, Math.Max(viewPort.Width - clientElemRect.Width, newScrollDelta.X));
			newScrollDelta.Y = Math.Min(0, Math.Max(viewPort.Height - clientElemRect.Height, newScrollDelta.Y));

			if (scrollDelta != newScrollDelta)
			{
				this.scrollDelta = newScrollDelta;

				// Change the position of client elements based on offset and then get the
				// scrollbars to reflect the current position of the client elements.
				this.OffsetClientElem();
				this.ResetScrollbarValues(false);

				// TFS 30790 - Setting the client element position does not cause it to be dirtied since
				// it's positioning is handled within this class, so manually dirty it now
				this.clientElem.DirtyChildElements();
				UIElement parentLinkElem = this.GetAncestor(typeof(FormattedLinkEmbeddableUIElement));
				if (parentLinkElem != null)
				{
					parentLinkElem.DirtyChildElements();
				}

				// Indicate to the caller that the scrolling did take place
				return true;
			}

			return false;
		}

				#endregion //ScrollClientPointIntoView

				#region ScrollDelta

		/// <summary>
		/// This is the x and y delta used to know how far the item should be
		/// scrolled to since for this class the client element is entirely 
		/// within the viewport
		/// </summary>
		internal Point ScrollDelta
		{
			get { return this.scrollDelta; }
		}

				#endregion //ScrollDelta

			#endregion //Friend/Internal

			#region Private

				#region Event handling

		private void OnHorizScrollbarScrolled(object sender, ScrollEventArgs e)
		{
			// The new scroll position will be in the ScrollEventArgs, but if e is null
			// we need to use the current value from the scrollbar info.
			// 
			int newHorizScrollbarValue = e != null ? e.NewValue : this.HorizScrollbarInfo.Value;

			this.OnScrollbarScrolled(newHorizScrollbarValue, int.MinValue);
		}

		private void OnVertScrollbarScrolled(object sender, ScrollEventArgs e)
		{
			// The new scroll position will be in the ScrollEventArgs, but if e is null
			// we need to use the current value from the scrollbar info.
			// 
			int newVertScrollbarValue = e != null ? e.NewValue : this.VertScrollbarInfo.Value;

			this.OnScrollbarScrolled(int.MinValue, newVertScrollbarValue);
		}

				#endregion //Event handling				

				#region Scrollbar Visibility [Visible property]
				
		/// <summary>
		/// Gets/sets whether the horizontal scrollbar is currently visible.
		/// </summary>
		internal bool HorizScrollbarVisible
		{
			get { return this.horizScrollbarVisible; }
			set 
			{
				if ( this.horizScrollbarVisible != value )
				{
					this.horizScrollbarVisible = value;
				}
			}
		}

		/// <summary>
		/// Gets/sets whether the vertical scrollbar is currently visible.
		/// </summary>
		internal bool VertScrollbarVisible
		{
			get { return this.vertScrollbarVisible; }
			set 
			{
				if ( this.vertScrollbarVisible != value )
				{
					this.vertScrollbarVisible = value;
				}
			}
		}

				#endregion

				#region ResetScrollbarValues

		// This sets the value of the scrollbar, clipping it to make sure it
		// falls within range.
		// 
		private void SetValueHelper(bool horizScrollbar, int val)
		{
			ScrollBarInfo scrollInfo = horizScrollbar ? this.HorizScrollbarInfo : this.VertScrollbarInfo;

			// Make sure the value is within range.
			// 
			int min = scrollInfo.Minimum;

			// Take into account that setting the value scrolls to that value,
			// not to the maximum - the LargeChange.  Also, 1 needs to be added
			// to the max to get its actual value.
			// 
			int max = scrollInfo.Maximum + 1 - scrollInfo.LargeChange;

			// Clip the proposed value to be within range.
			// 
			int proposedVal = Math.Max(min, Math.Min(max, val));

			// Set the sorlbar to the proposed value.
			// 
			scrollInfo.Value = proposedVal;
		}

		// This sets the scrollbar maximum, value, etc... to match the 
		// current status of the scrollable client element.
		//
		internal void ResetScrollbarValuesHelper(bool horizScrollbar, bool fromPositionChildElems)
		{		
			// This will be the bounds within which the scrolled element can be scrolled.
			Rectangle viewPort = this.ViewPort;

			// Get the Size of the scrollable element.  We don't care about its
			// X or Y position, because we are just concerned about its size and
			// how far we have scrolled it.
			Rectangle scrollClientRect = this.clientElem.Rect;            
			Size scrollClientSize = scrollClientRect.Size;

			// Get the current ScrollbarInfo.
			ScrollBarInfo scrollInfo = horizScrollbar ? this.HorizScrollbarInfo : this.VertScrollbarInfo;

			// Figure out the max size the element could be.  Then base everything
			// on this size, instead of using the min and max that were set previously.
			int maxClientSize = horizScrollbar ? scrollClientSize.Width : scrollClientSize.Height;

			// Figure out how much the client element is currently scrolled.
			int currentScrollAmount = horizScrollbar ? -this.scrollDelta.X : -this.scrollDelta.Y;;

			// Figure out the size of the thumb when the scrollbar is at its max.

			// TFS 30790: Replaced a magic number for
			//1) currently 10 pixels of the viewport will  show in all scrolling scenarios - this maintains
			//	that currently 10 pixels will always be visible.
			// 2) Reason for 10 pixels is if a client element height would otherwise be exactly the viewport height,
			// without this it is impossible to scroll past the top (or left) border since the big change is set to
			// client height which (without this) is the avail height. In this scenario, currently 10 pixels of the
			// client would be scrolled out of view
			int thumbMin = 10;

			int availSize = horizScrollbar ? viewPort.Width : viewPort.Height;
			int thumbSizeMax = Math.Max(thumbMin, availSize);

			// Figure out the max that the scrollbar info max should be set to.
			// Note that it is 1 smaller than we calculate because of the funny
			// way that ScrollBarInfo works.
			int maxForScrollbar = maxClientSize + 1 - thumbSizeMax;

			scrollInfo.Minimum = 0;

			// TFS 30790: The value must always be min <= value <= max, so change the current value before the max
			// if it is less than the new max to ensure that happens
			if (scrollInfo.Value > maxClientSize)
				this.SetValueHelper(horizScrollbar, maxClientSize);

			scrollInfo.Maximum = maxClientSize;

			// TFS 30920
			// Make sure that the the scrolling amount hasn't gone past
			// the maximum amount to scroll - since we properly ensure that
			// all scrolling that we do through the scrollbar are going through
			// the Scroll method which clips the amount over the edge, this only
			// can be needed in a resize operation where we will want to display as 
			// much of the client element as possible so it is ok to clip it here
			// since it's normal scrolling is never outside of these bounds
			//
			if ( currentScrollAmount > maxForScrollbar )
				currentScrollAmount = maxForScrollbar;

			this.SetValueHelper(horizScrollbar, currentScrollAmount);

			scrollInfo.LargeChange = thumbSizeMax;
			scrollInfo.SmallChange = Math.Max(1, scrollInfo.LargeChange / 10);

			scrollInfo.Enabled = horizScrollbar
						? (scrollClientRect.Width > viewPort.Width || this.scrollDelta.X != 0)
						: (scrollClientRect.Height > viewPort.Height || this.scrollDelta.Y != 0);
		}

		/// <summary>
		/// This resets the scrollbar info values to the current state of
		/// the client element.  It just calls the internal method twice
		/// for the vert and horiz scrollbars.
		/// </summary>
		internal void ResetScrollbarValues(bool fromPositionChildElems)
		{
			if ( this.inOnScrollbarScrolled )
				return;

			if ( this.VertScrollbarVisible )
				this.ResetScrollbarValuesHelper(false, fromPositionChildElems);

			if ( this.HorizScrollbarVisible )
				this.ResetScrollbarValuesHelper(true, fromPositionChildElems);
			
		}

				#endregion //ResetScrollbarValues

		// Since we only have 2 scroll bars that can only be one of a fixed width/height,
		// we can just have static properties that tell what their size will be.

		#region VertScrollbarWidth

		internal static int VertScrollbarWidth
		{
			get { return SystemInformation.VerticalScrollBarWidth; }
		}

		#endregion //VertScrollbarWidth

		#region HorizScrollbarHeight

		internal static int HorizScrollbarHeight
		{
			get { return SystemInformation.HorizontalScrollBarHeight; }
		}

		#endregion //HorizScrollbarHeight

			#endregion //Private

		#endregion //Properties	
  
		#region Methods

			#region Internal

				#region ScrollSmallChange [obsolete]

		/// <summary>
		/// This will scroll the indicated scrollbar in the up or left direction by one small change.
		/// </summary>
		/// <param name="horizontal">True to use horizontal scrollbar.</param>
		/// <param name="leftOrUp">True to move left or up, false to move right or down.</param>
		internal void ScrollSmallChange(bool horizontal, bool leftOrUp)
		{
			if (horizontal)
			{
				if (this.horizScrollbarInfo != null)
				{
					int change = this.horizScrollbarInfo.SmallChange;
					if (leftOrUp)
						change = -change;

					Scroll(change, 0);
				}
			}
			else
			{
				if (this.vertScrollbarInfo != null)
				{
					int change = this.vertScrollbarInfo.SmallChange;
					if (leftOrUp)
						change = -change;

					Scroll(0, change);
				}
			}
		}

				#endregion //ScrollSmallChange

			#endregion //Internal

			#region Protected

				#region PositionChildElements

		/// <summary>
		/// Overridden. Updates the ChildElements collection to 
		/// contain all direct child elements of this UIElement.
		/// </summary>
		protected override void PositionChildElements()
		{
			if ( this.inPositionChildElements )
				return;

			this.inPositionChildElements = true;
			try
			{

				// Make sure to clear the child element collection so
				// that if we are used to display something else, we
				// get rid of the stuff we were previously displaying.
				// 
				ChildElements.Clear();

				// Position the container element
				this.ContainerElem.Rect = this.ViewPort;
				ChildElements.Add( this.ContainerElem );


				// Make sure the scrollbars are configured correctly.
				// 
				InitializeScrollbarLook();


				// Now create the scrollbar UI elements and position them
				// according to the size of this.
				// 
				Rectangle bounds = this.RectInsideBorders;
				int scrollbarWidth = VertScrollbarWidth;
				int scrollbarHeight = HorizScrollbarHeight;


				// Add scrollbars if needed.
				// 
				if (this.VertScrollbarVisible)	
				{
					// Create the scrollbar UI elem if we need to.
					// 
					if (this.vertScrollbarElem == null)
						this.vertScrollbarElem = new ScrollBarUIElement(this, VertScrollbarInfo);

					Rectangle vertBounds = bounds;
					vertBounds.X = bounds.Right - scrollbarWidth;
					vertBounds.Width = scrollbarWidth;

					// If horiz and vert shown, then vert scrollbar needs to end above the
					// corner between them, otherwise it takes up entire height of this.
					// 
					if (this.HorizScrollbarVisible)
						vertBounds.Height -= scrollbarHeight;

					this.vertScrollbarElem.Rect = vertBounds;

					ChildElements.Add(this.vertScrollbarElem);
				}


				// Add scrollbars if needed.
				// 
				if (this.HorizScrollbarVisible)	
				{
					// Create the scrollbar UI elem if we need to.
					// 
					if (this.horizScrollbarElem == null)
						this.horizScrollbarElem = new ScrollBarUIElement(this, HorizScrollbarInfo);

					Rectangle horizBounds = bounds;
					horizBounds.Y = bounds.Bottom - scrollbarHeight;
					horizBounds.Height = scrollbarHeight;

					// If horiz and vert shown, then horiz scrollbar needs to end left of the
					// corner between them, otherwise it takes up entire width of this.
					// 
					if (this.VertScrollbarVisible)
						horizBounds.Width -= scrollbarWidth;

					this.horizScrollbarElem.Rect = horizBounds;

					ChildElements.Add(this.horizScrollbarElem);
				}


				// Add the corner element if both scrollbars are visible.
				// 
				if (this.VertScrollbarVisible && this.HorizScrollbarVisible)
				{
					UIElement cornerElem = new UIElement(this);
					cornerElem.Rect = new Rectangle(bounds.Right - scrollbarWidth, 
						bounds.Bottom - scrollbarHeight, scrollbarWidth, scrollbarHeight);

					ChildElements.Add(cornerElem);
				}

				// Set the scroll position in case anything has changed, e.g. reduce the scroll
				// position if the client was resized appropriately
				this.SetScrollDelta(this.scrollDelta);

				// The scrollable area has now been resized and the client element moved, 
                // so get the scrollbars to match their current locations.                
				this.ResetScrollbarValues(true);

				// TFS 30790 - Now make sure the client element is contained within the viewport
				this.OffsetClientElem();
			}
			finally
			{
				this.inPositionChildElements = false;
			}
		}

		// This makes sure that the scrollbars are setup the way we want them.
		// 
		private void InitializeScrollbarLook()
		{
			if (HorizScrollbarVisible)
				InitializeScrollbarLook(HorizScrollbarInfo);

			if (VertScrollbarVisible)
				InitializeScrollbarLook(VertScrollbarInfo);
		}

		private void InitializeScrollbarLook(ScrollBarInfo scrollInfo)
		{
			// Get the nearest EmbeddableUIElementBase in which this element is embedded.
			// 
			EmbeddableUIElementBase elem = this.GetAncestor(typeof(EmbeddableUIElementBase)) as EmbeddableUIElementBase;
			ScrollBarViewStyle viewStyle = ScrollBarViewStyle.Default;
			ScrollBarLook scrollLook = null;

			if (elem != null)
			{
				// Get the ScrollBarLook from the owner of that element.
				// 
				EmbeddableEditorOwnerBase owner = elem.Owner;
				object context = elem.OwnerContext;
				viewStyle = owner.GetScrollBarViewStyle(context);
				scrollLook = owner.GetScrollBarLook(context);
			}

			scrollInfo.ViewStyle = viewStyle;
			scrollInfo.ScrollBarLook = scrollLook;
		}

				#endregion //PositionChildElements

				#region OnDispose

		/// <summary>
		/// Invoked when this object is being disposed. Any subclasses can add custom clean-up code that should be called 
		/// when Dispose() is called by overriding this method.
		/// </summary>
		protected override void OnDispose()
		{
			// Unhook the handler we used to the scroll event of the ScrollBarInfos
			// and dispose of the ScrollBarInfos.
			// 
			if (this.vertScrollbarInfo != null)
			{
				this.vertScrollbarInfo.Scroll -= new ScrollEventHandler(OnVertScrollbarScrolled);
				this.vertScrollbarInfo.Dispose();
				this.vertScrollbarInfo = null;
			}

			if (this.horizScrollbarInfo != null)
			{
				this.horizScrollbarInfo.Scroll -= new ScrollEventHandler(OnHorizScrollbarScrolled);
				this.horizScrollbarInfo.Dispose();
				this.horizScrollbarInfo = null;
			}

			base.OnDispose();
		}

				#endregion //OnDispose
				
				#region DrawBackColor/OnDrawBackground
		
		/// <summary>
		/// Overriden. Draws no back color for this element.
		/// </summary>
		/// <param name="drawParams"></param>
		protected override void DrawBackColor(ref UIElementDrawParams drawParams)
		{
		}
		
				#endregion // DrawBackColor/OnDrawBackground

				#region DrawImageBackground

		/// <summary>
		/// Overriden. This is the 'OnDraw' method for the 'DrawImageBackground' method of the 'IUIElementDrawFilter' interface.
		/// </summary>
		/// <param name="drawParams">This parameter contains the parameters as specified by the client attached drawfilter to directly draw the element.</param>
		protected override void DrawImageBackground(ref UIElementDrawParams drawParams)
		{
		}

				#endregion // DrawImageBackground

			#endregion //Protected

		#endregion //Methods

		#region ContainerElement Class
		/// <summary>
		/// Element that may contain a portion of the client element
		/// and will clip it if part appears to be outside of the
		/// elements it's parent
		/// </summary>
		public class ContainerElement : UIElement
		{		
			#region Constructor
			
			/// <summary>
			/// Constructor used to create a Clipping UIElement
			/// </summary>
			/// <param name="parent">Parent element (required)</param>
			public ContainerElement(ScrollableAreaUIElement parent) : base(parent)
			{
				if (parent == null)
					throw new ArgumentNullException();
			}

			#endregion //Constructor

			#region Base Class Overrides

				#region ClipChildren

		/// <summary>
		/// Returns true if the child elements drawing should be clipped.
		/// </summary>
		protected override bool ClipChildren
		{
			get
			{
				return true;
			}
		}

				#endregion // ClipChildren

				#region PositionChildElements

		/// <summary>
		/// Overridden. Updates the ChildElements collection to 
		/// contain all direct child elements of this UIElement.
		/// </summary>
		protected override void PositionChildElements()
		{
			ChildElements.Clear();

			ScrollableAreaUIElement parent = this.Parent as ScrollableAreaUIElement;

			if (parent != null && parent.clientElem != null)
				this.ChildElements.Add(parent.clientElem);
		}

				#endregion //PositionChildElements

				#region DrawBackColor/OnDrawBackground
		
		/// <summary>
		/// Overriden. Draws no back color for this element.
		/// </summary>
		/// <param name="drawParams"></param>
		protected override void DrawBackColor(ref UIElementDrawParams drawParams)
		{
		}
		
				#endregion // DrawBackColor/OnDrawBackground

				#region DrawImageBackground

		/// <summary>
		/// Overriden. This is the 'OnDraw' method for the 'DrawImageBackground' method of the 'IUIElementDrawFilter' interface.
		/// </summary>
		/// <param name="drawParams">This parameter contains the parameters as specified by the client attached drawfilter to directly draw the element.</param>
		protected override void DrawImageBackground(ref UIElementDrawParams drawParams)
		{
		}

				#endregion // DrawImageBackground

			#endregion //Base Class Overrides
		}
		#endregion //ContainerElement Class
	}
}
