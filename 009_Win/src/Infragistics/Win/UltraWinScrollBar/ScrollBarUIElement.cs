using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Design;
using System.Drawing.Text;
using System.Runtime.Remoting;

using Infragistics.Shared;
using Infragistics.Win.Layout;
using Infragistics.Win.AppStyling;
using Infragistics.Shared.Serialization;

namespace Infragistics.Win.UltraWinScrollBar
{
    /// <summary>
    /// UI Element that is used to draw a scroll bar.
    /// </summary>
    public class ScrollBarUIElement : UIElement
	{
		#region Member Variables

		private ScrollTrackUIElement scrollTrackElement = null;
		private UIElementEventHandler uielementHandler = null;
		private ScrollBarInfo scrollInfo;
		private SubObjectPropChangeEventHandler subObjectPropChangeHandler;
		private AccessibleObject accessibleObject;
		private ScrollBarStyleInfo styleInfo;
		private bool isMouseOverElement;

		#endregion Member Variables

		#region Constructor

		/// <summary>
		/// Initializes a new <see cref="ScrollBarUIElement"/>
		/// </summary>
		/// <param name="parent">The parent UIElement</param>
		/// <param name="scrollInfo">ScrollBarinfo that holds data used to render a scroll bar element</param>
		/// 
		public ScrollBarUIElement( UIElement parent, ScrollBarInfo scrollInfo ) : base ( parent )
		{
			
            if ( scrollInfo == null )
            {
                throw new ArgumentNullException();
            }

            // Hook up the scroll bar info.
            this.Reset(scrollInfo);
		}

		#endregion Constructor

		#region Properties

		/// <summary>
		/// The Scrollinfo class that holds definition about this scroll bar.
		/// </summary>
		internal ScrollBarInfo ScrollInfo
		{
			get { return this.scrollInfo; }
		}

		/// <summary>
		/// The Scroll look that is being used for this scroll bar.
		/// </summary>
		internal ScrollBarLook ScrollLook
		{
			get 
			{
				ScrollBarInfo sbInfo = this.ScrollInfo;
				return sbInfo != null ? sbInfo.ScrollBarLook : null;
			}
		}
        
		/// <summary>
		/// Returns the orientation of the scrollbar (horizontal or vertical).
		/// </summary>
		[ LocalizedDescription("LD_ScrollBarUIElement_P_Orientation") ]
		[ LocalizedCategory("LC_Layout") ]
		public Orientation Orientation
		{
			get
			{
				ScrollBarInfo sbInfo = this.ScrollInfo;
				return null == sbInfo ? Orientation.Horizontal : sbInfo.Orientation;
			}
		}

		private SubObjectPropChangeEventHandler SubObjectPropChangeHandler
		{
			get
			{
				if ( null == subObjectPropChangeHandler )
					subObjectPropChangeHandler = new SubObjectPropChangeEventHandler( this.OnSubObjectPropChange );

				return subObjectPropChangeHandler;
			}
		}

		internal ScrollBarStyleInfo StyleInfo
		{
			get
			{
				if ( null == this.styleInfo )
					this.styleInfo = new ScrollBarStyleInfo( this );

				return this.styleInfo;
			}
		}

		internal bool IsMouseOverElement
		{
			get { return this.isMouseOverElement; }
		}

		#endregion Properties 

		#region Methods

		#region Base Overridden

		/// <summary>
		/// Called when UIElement is being disposed to allow for any necessary cleanup.
		/// </summary>
		protected override void OnDispose()
		{
			this.Reset(null);
			base.OnDispose();
		}


		/// <summary>
		/// Called to position the child elements of this element.
		/// </summary>
		protected override void PositionChildElements()
        {
			// When resizing a grid down, the scrollbar may be moved down so 
			// far that the last row of cells can no longer be displayed.
			// Therefore we have to tell it to verify the scrolling state
			// which will adjust the scrolling "position" now that the 
			// scrolltrackui/scrollthumbui has been re-positioned.

			UIElementsCollection oldElements = this.ChildElements;
			this.childElementsCollection = null;

			ScrollBarInfo sbInfo = this.ScrollInfo;

			if ( base.Disposed || sbInfo == null || this.ScrollLook == null )
				return;

			Rectangle rect = this.RectInsideBorders;

			sbInfo.ScrollBarResized();


			ScrollBarArrowStyle resolvedArrowStyle = this.StyleInfo.ScrollBarArrowStyleResolved;

			if ( resolvedArrowStyle != ScrollBarArrowStyle.None )
			{
				// set the default button size to the system's for scroll bars				
				//
				// make sure the heights and widths don't overflow the available area ...
				// Start off by making the heights equal to the width
				Size btnSize = new Size( SystemInformation.VerticalScrollBarWidth, 
					SystemInformation.HorizontalScrollBarHeight );

				// Determine how many buttons we are drawing ...
				int numberOfButtons;

				if ( resolvedArrowStyle == ScrollBarArrowStyle.BothAtEachEnd )
					numberOfButtons = 4;
				else
					numberOfButtons = 2;

				//  ... and whether we are additionally drawing min/max buttons
				bool displayMinMax = this.StyleInfo.ShowMinMaxButtonsResolved;

				if ( displayMinMax )
					numberOfButtons = numberOfButtons * 2;

				// If we're horizontal, make sure we can draw all our buttons ...
				if ( sbInfo.Orientation == Orientation.Horizontal )
				{
					// First, use the height of the control we're drawing in
					btnSize.Height = rect.Height;

					int requiredWidth = btnSize.Width * numberOfButtons;

					// If we can't draw everything with its configured width, adjust ...
					if ( requiredWidth > rect.Width )
					{
						if ( displayMinMax && ( ( requiredWidth - rect.Width ) < ( numberOfButtons / 2 ) ) )
						{						
							displayMinMax = false;
							numberOfButtons = numberOfButtons / 2;
							requiredWidth = requiredWidth / 2;

						}
						// ... by dividing out the width among all the buttons.
						// Note: this could lose pixel-wise fractions, but with 
						// MinMax/Arrows of thumbs at either end it's ok.
						btnSize.Width = rect.Width / numberOfButtons;
					}
				} 
				else // ... otherwise adjust the heights ...
				{
					// First, use the width of the control we're drawing in
					btnSize.Width = rect.Width;

					// Determine the height by dividing our height (less any scroll bars)
					// among all the buttons to draw
					int requiredHeight = btnSize.Height * numberOfButtons;

					// If we can't draw everything with its configured height, adjust ...
					if ( requiredHeight > rect.Height )
					{
						if ( displayMinMax &&  ( ( requiredHeight - rect.Height ) < ( numberOfButtons / 2 ) ) )
						{						
							displayMinMax = false;
							numberOfButtons = numberOfButtons / 2;
							requiredHeight = requiredHeight / 2;
						}
						// ... by dividing out the height among all the buttons.
						// Note: this could lose pixel-wise fractions, but with 
						// MinMax/Arrows of thumbs at either end it's ok.
						btnSize.Height = rect.Height / numberOfButtons; 
					}
				}


				switch ( resolvedArrowStyle )
				{
					case ScrollBarArrowStyle.OneAtEachEnd:
						this.AddButtonsTopLeft( false, ref rect, btnSize, oldElements, displayMinMax );
						this.AddButtonsBottomRight( false, ref rect, btnSize, oldElements, displayMinMax );
						break;
					case ScrollBarArrowStyle.BothAtRightBottom:
						this.AddButtonsBottomRight( true, ref rect, btnSize, oldElements, displayMinMax );
						break;
					case ScrollBarArrowStyle.BothAtEachEnd:
						this.AddButtonsTopLeft( true, ref rect, btnSize, oldElements, displayMinMax );
						this.AddButtonsBottomRight( true, ref rect, btnSize, oldElements, displayMinMax );
						break;
					case ScrollBarArrowStyle.BothAtLeftTop:
						this.AddButtonsTopLeft( true, ref rect, btnSize, oldElements, displayMinMax );
						break;
				}
			}


			// Track rects were disappearing off the right (or bottom) side when
			// there were too many buttons drawn at the front (top left).
			// Therefore, don't add the track UI element if it is off the visible
			// area.
			if ( rect.Height >= 0 && rect.Width >= 0 )
			{
				if ( this.scrollTrackElement == null )
					this.scrollTrackElement = new ScrollTrackUIElement( this );
            
				this.scrollTrackElement.Rect = rect;
				this.ChildElements.Add( this.scrollTrackElement );
			}

            // if there are elements in our oldArray, we need to remove their references
            // to a UIElementEventHandler
            this.UnhookRemainingElements( oldElements );
        }

		/// <summary>
		/// Initializes the appearance
		/// </summary>
		/// <param name="appearance">Appearance data</param>
		/// <param name="requestedProps">Requested props</param>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			this.StyleInfo.ResolveAppearance( ScrollBarItem.ScrollBar, UIElementButtonState.None, ref appearance, ref requestedProps );
		}


		/// <summary>
		/// Determines whether a particular element is enabled.  This may take into 
		/// account the state of the conrol that the element is tied to and the enabled
		/// state of parent elements.
		/// </summary>
		public override bool Enabled
		{
			get 
			{
                if (!base.Enabled)
					return false;

				ScrollBarInfo sbInfo = this.ScrollInfo;

				return sbInfo != null ? sbInfo.EnabledResolved : true;
			}
			set
			{
				base.Enabled = value;
			}
		}

		/// <summary>
		/// Indicates whether this element is visible to accessibility clients.
		/// </summary>
		public override bool IsAccessibleElement { get { return true; } }

		/// <summary>
		/// Returns an instance to the <see cref="System.Windows.Forms.AccessibleObject"/> for the scroll bar element.
		/// </summary>
		public override AccessibleObject AccessibilityInstance
		{
			get 
			{
				if ( this.accessibleObject == null && null != this.scrollInfo )
					this.accessibleObject = this.scrollInfo.CreateAccessibilityInstance( null, this );

				return this.accessibleObject;
			}
		}


		/// <summary>
		/// Declarative role assignment.
		/// </summary>
		public override UIRole UIRole
		{
			get { return this.StyleInfo.GetRole( ScrollBarItem.ScrollBar ); }
		}


		/// <summary>
		/// Returns or sets the border style of the element.
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get 
			{
				ScrollBarViewStyle resolvedViewStyle = this.StyleInfo.ViewStyleResolved;

				switch ( resolvedViewStyle )
				{
					case ScrollBarViewStyle.Office2003:
					case ScrollBarViewStyle.VisualStudio2005:
					case ScrollBarViewStyle.Office2007:
                    case ScrollBarViewStyle.Office2010:
						return UIElementBorderStyle.Solid;
					default:
						return base.BorderStyle;
				}
			}
			set
			{
				base.BorderStyle = value;
			}
		}


		/// <summary>
		/// Method that is called when a mouse enter event occurs on the UI element.
		/// </summary>
		protected internal override void OnMouseEnter()
		{
			base.OnMouseEnter();

			this.isMouseOverElement = true;

			this.DirtyChildElements();
		}

		/// <summary>
		/// Method that is called when a mouse leave event ocures on the UI element.
		/// </summary>
		protected internal override void OnMouseLeave()
		{
			base.OnMouseLeave();

			this.isMouseOverElement = false;

			this.DirtyChildElements();
		}

		/// <summary>
		/// Returns an instance of the specified <paramref name="type"/> that is associated with this element. Note: if <paramref name="checkParentElementContexts"/> is true then the control context will be obtained if it was not found before checking the context of the control.
		/// </summary>
		/// <param name="type">The type of the context to be retrieved.</param>
		/// <param name="checkParentElementContexts"> If true, calls the GetContext method on each parent element passing in type until a non-null context is found; otherwise, false.</param>
		/// <returns>An instance of a context or null if the context wasn't found.</returns>
		public override object GetContext(System.Type type, bool checkParentElementContexts)
		{
			if (type == typeof(Orientation))
			{
				return this.Orientation;
			}

			// get the ScrollBarInfo context  
			if (type == typeof(ScrollBarInfo))
			{
				return this.ScrollInfo;
			}

			return base.GetContext( type, checkParentElementContexts );
		}

		#endregion Base Overridden
		
		#region Private Methods

		/// <summary>
        /// Called to reset the scroll bar to use a new scroll bar info.
        /// </summary>
        /// <param name="scrollInfo">Scroll bar info object that defines the properties of this scroll bar</param>
        protected void Reset( ScrollBarInfo scrollInfo )
        {
            if ( this.scrollInfo != null )
			{
                this.scrollInfo.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

                if ( this.scrollInfo.ScrollBarElement == this )
                    this.scrollInfo.ScrollBarElement = null;
			}

			if ( this.styleInfo != null )
				this.styleInfo.ClearCachedValues();

            this.scrollInfo = scrollInfo;
            this.accessibleObject = null;

            if (this.scrollInfo != null)
			{
                this.scrollInfo.ScrollBarElement = this;
                this.scrollInfo.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			}
        }


        /// <summary>
        /// UIElementEventhandler that holds the delegate to the OnElementClick
        /// </summary>
        private UIElementEventHandler UIElementHandler
        {
            get
            {
                if (this.uielementHandler == null)
                    this.uielementHandler = new UIElementEventHandler(this.OnElementClick);

                return this.uielementHandler;
            }
        }

        /// <summary>
        /// called when someone clicks on a UIElement that is a scroll arrow or a minmaxbutton
        /// </summary>
        /// <param name="sender">UIELement that was clicked.</param>
        /// <param name="e">Passed in arguments.</param>
        private void OnElementClick(object sender, UIElementEventArgs e)
        {
            ScrollBarInfo sbInfo = this.ScrollInfo;

            if ( sbInfo == null )
                return;


            if ( e.Element is MinMaxButtonUIElement )
            {
                MinMaxButtonUIElement btnElem = e.Element as MinMaxButtonUIElement;
                sbInfo.MinMaxButtonPressed(btnElem.Direction);
				sbInfo.EndScroll();
            }
            else if ( e.Element is ScrollArrowUIElement )
            {
                ScrollArrowUIElement arrowElem = e.Element as ScrollArrowUIElement;
                sbInfo.SmallIncrement(arrowElem.Direction);
            }
        }

        /// <summary>
        /// called when the style calls for up to 4 scroll buttons and/or minmax buttons, 
        /// these buttons show up on the top left corner of the scroll bar
        /// </summary>
        /// <param name="bothButtons">if true, we are drawing both buttons</param>
        /// <param name="rect">the rect for the scroll bar</param>
        /// <param name="btnSize">the size of each button to draw</param>
        /// <param name="oldElements">previous set of uielements</param>
        /// <param name="displayMinMax">whether to draw the min/max buttons</param>
        private void AddButtonsTopLeft(bool bothButtons, ref Rectangle rect, Size btnSize, UIElementsCollection oldElements, bool displayMinMax)
        {
            ScrollBarInfo sbInfo = this.ScrollInfo;

            if ( sbInfo == null )
                return;

            
			ScrollArrowUIElement sbArrow = null;
			MinMaxButtonUIElement minMax = null;

            if (sbInfo.Orientation == Orientation.Vertical)
            {
				if (displayMinMax)
				{
					// Get element near top, add top minMax
					minMax = this.ExtractMinMaxButton(ScrollButton.Up, oldElements);
					minMax.Rect = new Rectangle(rect.Location, btnSize);
					rect.Y = rect.Y + btnSize.Height;
					rect.Height = rect.Height - btnSize.Height;
					this.ChildElements.Add(minMax);
				}

				// Get top element and add it
                sbArrow = this.ExtractScrollArrow(ScrollButton.Up, oldElements);
                sbArrow.Rect = new Rectangle(rect.Location, btnSize);
                rect.Y = rect.Y + btnSize.Height;
                rect.Height = rect.Height - btnSize.Height;
                this.ChildElements.Add(sbArrow);
                if (!bothButtons)
                    return;
                //Get bottom element, and shove it in
                sbArrow = this.ExtractScrollArrow(ScrollButton.Down, oldElements);
                sbArrow.Rect = new Rectangle(rect.Location, btnSize);
                rect.Y = rect.Y + btnSize.Height;
                rect.Height = rect.Height - btnSize.Height;
                this.ChildElements.Add(sbArrow);
                if (!displayMinMax)
                    return;
				// Bottom minMax
				minMax = this.ExtractMinMaxButton(ScrollButton.Down, oldElements);
				minMax.Rect = new Rectangle(rect.Location, btnSize);
				rect.Y = rect.Y + btnSize.Height;
				rect.Height = rect.Height - btnSize.Height;
				this.ChildElements.Add(minMax);
            }
            else  //...otherwise move on to the left element
            {
				if (displayMinMax)
				{
					// Get element near left, add left minMax
					minMax = this.ExtractMinMaxButton(ScrollButton.Left, oldElements);
					minMax.Rect = new Rectangle(rect.Location, btnSize);
					rect.X = rect.X + btnSize.Width;
					rect.Width = rect.Width - btnSize.Width;
					this.ChildElements.Add(minMax);
				}

                sbArrow = this.ExtractScrollArrow(ScrollButton.Left, oldElements);
                sbArrow.Rect = new Rectangle(rect.Location, btnSize);
                rect.X = rect.X + btnSize.Width;
                rect.Width = rect.Width - btnSize.Width;
                this.ChildElements.Add(sbArrow);
                if (!bothButtons)
                    return;
                    
                sbArrow = this.ExtractScrollArrow(ScrollButton.Right, oldElements);
                sbArrow.Rect = new Rectangle(rect.Location, btnSize);
                rect.X = rect.X + btnSize.Width;
                rect.Width = rect.Width - btnSize.Width;
                this.ChildElements.Add(sbArrow);

				if (displayMinMax)
				{
					// Get right side minMax
					minMax = this.ExtractMinMaxButton(ScrollButton.Right, oldElements);
					minMax.Rect = new Rectangle(rect.Location, btnSize);
					rect.X = rect.X + btnSize.Width;
					rect.Width = rect.Width - btnSize.Width;
					this.ChildElements.Add(minMax);
				}
            }
        }

        /// <summary>
        /// called when the style calls for up to 4 scroll buttons and/or minmax buttons, 
        /// these buttons show up on the bottom right corner of the scroll bar
        /// </summary>
        /// <param name="bothButtons">if true, we are drawing both buttons</param>
        /// <param name="rect">the rect for the scroll bar</param>
        /// <param name="btnSize">the size of each button to draw</param>
        /// <param name="oldElements">previous set of uielements</param>
		/// <param name="displayMinMax">whether to draw the min/max buttons</param>
        private void AddButtonsBottomRight(bool bothButtons, ref Rectangle rect, Size btnSize, UIElementsCollection oldElements, bool displayMinMax)
        {
			ScrollArrowUIElement sbArrow = null;
			MinMaxButtonUIElement minMax = null;
            Point after = rect.Location;

			if (ScrollInfo.Orientation == Orientation.Vertical)
			{
				if (displayMinMax)
				{
					// Get bottom element, and shove it on
					minMax = this.ExtractMinMaxButton(ScrollButton.Down, oldElements);
					after.Y = rect.Bottom - btnSize.Height;
					minMax.Rect = new Rectangle(after, btnSize);
					rect.Height = rect.Height - btnSize.Height;
					this.ChildElements.Add(minMax);
				}

				// Get bottom element, and shove it on
				sbArrow = this.ExtractScrollArrow(ScrollButton.Down, oldElements);
				after.Y = rect.Bottom - btnSize.Height;
				sbArrow.Rect = new Rectangle(after, btnSize);
				rect.Height = rect.Height - btnSize.Height;
				this.ChildElements.Add(sbArrow);
				if (!bothButtons)
					return;

				// Get top element and add it
				after.Y = rect.Bottom - btnSize.Height;
				sbArrow = this.ExtractScrollArrow(ScrollButton.Up, oldElements);
				sbArrow.Rect = new Rectangle(after, btnSize);
				rect.Height = rect.Height - btnSize.Height;
				this.ChildElements.Add(sbArrow);

				if (!displayMinMax)
					return;

				// Top minMax
				minMax = this.ExtractMinMaxButton(ScrollButton.Up, oldElements);
				after.Y = rect.Bottom - btnSize.Height;
				minMax.Rect = new Rectangle(after, btnSize);
				rect.Height = rect.Height - btnSize.Height;
				this.ChildElements.Add(minMax);
			}
			else
			{
				if (displayMinMax)
				{
					// Get right bottom minMax
					minMax = this.ExtractMinMaxButton(ScrollButton.Right, oldElements);
					after.X = rect.Right - btnSize.Width;
					minMax.Rect = new Rectangle(after, btnSize);
					rect.Width = rect.Width - btnSize.Width;
					this.ChildElements.Add(minMax);
				}

				sbArrow = this.ExtractScrollArrow(ScrollButton.Right, oldElements);
				after.X = rect.Right - btnSize.Width;
				sbArrow.Rect = new Rectangle(after, btnSize);
				rect.Width = rect.Width - btnSize.Width;
				this.ChildElements.Add(sbArrow);
				if (!bothButtons)
					return;

				sbArrow = this.ExtractScrollArrow(ScrollButton.Left, oldElements);
				after.X = rect.Right - btnSize.Width;
				sbArrow.Rect = new Rectangle(after, btnSize);
				rect.Width = rect.Width - btnSize.Width;
				this.ChildElements.Add(sbArrow);

				if (displayMinMax)
				{
					// Get left bottom minMax
					minMax = this.ExtractMinMaxButton(ScrollButton.Left, oldElements);
					after.X = rect.Right - btnSize.Width;
					minMax.Rect = new Rectangle(after, btnSize);
					rect.Width = rect.Width - btnSize.Width;
					this.ChildElements.Add(minMax);
				}
			}
        }



        /// <summary>
        /// Attempts to find a scroll arrow of the specified type in the old elements list, if it could not be found, 
        /// a new scroll arrow is created.
        /// </summary>
        /// <param name="scrollButton">direction of the scroll arrow</param>
        /// <param name="oldElements">old ui elements </param>
        private ScrollArrowUIElement ExtractScrollArrow(ScrollButton scrollButton, UIElementsCollection oldElements)
        {
            if ( oldElements != null )
            {
                int len = oldElements.Count;

                for (int i = 0; i < len; i++)
                {
                    ScrollArrowUIElement sbArrow = oldElements[i] as ScrollArrowUIElement;

                    if (sbArrow != null && sbArrow.Direction == scrollButton &&
                        !sbArrow.Disposed)
                    {
                        oldElements[i] = null;

						if ( null != this.ScrollInfo )
						{
							sbArrow.AutoRepeatDelay = this.ScrollInfo.AutoRepeatDelay;							
							sbArrow.PriorityScrolling = this.ScrollInfo.PriorityScrolling;							
						}

                        return sbArrow;
                    }
                }
            }

            var element = new ScrollArrowUIElement(this, scrollButton);

			if ( null != this.ScrollInfo )
			{
				element.AutoRepeatDelay = this.ScrollInfo.AutoRepeatDelay;								
				element.PriorityScrolling = this.ScrollInfo.PriorityScrolling;							
			}

            element.ElementClick += this.UIElementHandler;

            return element;
        }

        /// <summary>
        /// Attempts to find a minmaxbutton of the specified type in the old elements list, if it could not be found, 
        /// a new minmaxbutton is created.
        /// </summary>
        /// <param name="scrollButton">direction of the min/max button</param>
        /// <param name="oldElements">old ui elements </param>
        private MinMaxButtonUIElement ExtractMinMaxButton(ScrollButton scrollButton, UIElementsCollection oldElements)
        {
            var minMax = (MinMaxButtonUIElement)UIElement.ExtractExistingElement(oldElements, typeof(MinMaxButtonUIElement), true);

            if (minMax != null)
            {
                minMax.Reset(scrollButton);
                return minMax;
            }

            minMax = new MinMaxButtonUIElement(this, scrollButton);
            minMax.ElementClick += this.UIElementHandler;
            return minMax;
        }

        /// <summary>
        /// Any elements left in the elements array need to be remove their references to a UIElementEventhandler
        /// </summary>
        /// <param name="oldElements">Old UI elements that were not added to the current element.</param>
        private void UnhookRemainingElements(UIElementsCollection oldElements)
        {
            if (oldElements == null)
                return;

            foreach (UIElement element in oldElements)
            {
                if (element != null)
                {
                    if (element is ScrollArrowUIElement)
                    {
                        ((ScrollArrowUIElement)element).ElementClick -= this.UIElementHandler;
                    }
                    else if (element is MinMaxButtonUIElement)
                    {
                        ((MinMaxButtonUIElement)element).ElementClick -= this.UIElementHandler;
                    }
                }
            }
        }

		private void OnSubObjectPropChange(PropChangeInfo propChangeInfo)
		{
			if ( null == this.scrollInfo )
				return;

			if ( propChangeInfo.Source == this.scrollInfo && propChangeInfo.PropId is ScrollBarPropertyIds )
			{
				ScrollBarPropertyIds propId = (ScrollBarPropertyIds)propChangeInfo.PropId;

				// If the Look changed ... thats a tricky one.  What if the old and new looks
				// have 3D borders?  What to do then?  Just dirty the whole area?  For now
				// lets see whats the trigger. If one of the props changed on the Look that 
				// that the old Look was initialized from then just forward that property
				// along.  Otherwise do what ever needs to be done when Look changed.
				//
				if ( ScrollBarPropertyIds.ScrollBarLook == propId && null != propChangeInfo.Trigger
					&& propChangeInfo.Trigger.PropId is ScrollBarPropertyIds )
					propId = (ScrollBarPropertyIds)propChangeInfo.Trigger.PropId;


				ControlUIElementBase ctrlElem = null;
				UIElement thumbElem = null;
				Rectangle oldThumbBounds, thumbBounds;
				bool drawing;

				switch ( propId )
				{
					case ScrollBarPropertyIds.MinMaxButtonsVisible:
					case ScrollBarPropertyIds.Orientation:
					case ScrollBarPropertyIds.ScrollBarArrowStyle:
						break;

					case ScrollBarPropertyIds.Minimum:
					case ScrollBarPropertyIds.Maximum:
					case ScrollBarPropertyIds.Value:
					case ScrollBarPropertyIds.LargeChange:
					case ScrollBarPropertyIds.Enabled:
					case ScrollBarPropertyIds.ShowsFocus:
					case ScrollBarPropertyIds.AutoDisable:
						// dirty the child elements
						this.DirtyChildElements( ! this.IsDrawing );
						return;

					case ScrollBarPropertyIds.SmallChange:
						break;

					case ScrollBarPropertyIds.Appearance:
					case ScrollBarPropertyIds.ThumbAppearance:
					case ScrollBarPropertyIds.ButtonAppearance:
					case ScrollBarPropertyIds.TrackAppearance:
						{
							// Non-font related appearance changes only need an invalidate.
							if ( ! this.IsDrawing && null == propChangeInfo.FindPropId( AppearancePropIds.FontData ) )
							{
								this.Invalidate();
							}
							return;
						}
					case ScrollBarPropertyIds.NonAutoSize:
					case ScrollBarPropertyIds.AutoSize:
					case ScrollBarPropertyIds.ButtonStyle:
						break;

					case ScrollBarPropertyIds.UseDefaultContextMenu:
						break;

					case ScrollBarPropertyIds.Owner:
					case ScrollBarPropertyIds.ScrollBarLook:
					case ScrollBarPropertyIds.ScrollBarInfo:
					case ScrollBarPropertyIds.ScrollButtonSize:
					case ScrollBarPropertyIds.RightToLeft:
					case ScrollBarPropertyIds.Appearances:
						break;

					case ScrollBarPropertyIds.Visible:
						if ( null != this.Parent )
							this.Parent.DirtyChildElements( this.IsDrawing ? ( null != this.scrollInfo && ! this.scrollInfo.Visible ) : true );
						return;

					case ScrollBarPropertyIds.ThumbReposition:
						thumbElem = this.GetDescendant( typeof( ScrollThumbUIElement ) );

						if ( null == thumbElem || null == this.scrollTrackElement )
							return;

						oldThumbBounds = thumbElem.Rect;
						thumbBounds = this.scrollInfo.GetScrollThumbRect( this.scrollTrackElement.Rect );

						// If no change then bail.
						//
						if ( oldThumbBounds == thumbBounds )
							return;

						drawing = this.IsDrawing;
						this.scrollTrackElement.DirtyChildElements(!drawing );

						if ( drawing )
							return;

						UltraControlBase.UpdateHelper( this.ControlElement.Control );

						return;

					case ScrollBarPropertyIds.CancelScroll:
						ctrlElem = this.ControlElement;

						if ( null != ctrlElem )
							ctrlElem.TerminateCapture();
						return;

					case ScrollBarPropertyIds.AutoRepeatDelay:
						this.DirtyChildElements( ! this.IsDrawing );
						return;

					case ScrollBarPropertyIds.PriorityScrolling:
						break;

                    case ScrollBarPropertyIds.ThumbRect:
                        break;

					case ScrollBarPropertyIds.AppearanceHorizontal:
					case ScrollBarPropertyIds.AppearanceVertical:
					case ScrollBarPropertyIds.ThumbAppearanceHorizontal:
					case ScrollBarPropertyIds.ThumbAppearanceVertical:
					case ScrollBarPropertyIds.ButtonAppearanceHorizontal:
					case ScrollBarPropertyIds.ButtonAppearanceVertical:
					case ScrollBarPropertyIds.TrackAppearanceHorizontal:
					case ScrollBarPropertyIds.TrackAppearanceVertical:
					case ScrollBarPropertyIds.ShowMinMaxButtons:
					case ScrollBarPropertyIds.MinimumThumbWidth:
					case ScrollBarPropertyIds.MinimumThumbHeight:
					case ScrollBarPropertyIds.ViewStyle:
						break;
				}

				if ( null != this.styleInfo )
					this.styleInfo.ClearCachedValues();

				this.DirtyChildElements( !this.IsDrawing );
			}
		}

		#endregion Private Methods

		#endregion Methods
	}
}
