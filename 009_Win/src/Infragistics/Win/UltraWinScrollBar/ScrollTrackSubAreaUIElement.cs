namespace Infragistics.Win.UltraWinScrollBar
{
	using System.Windows.Forms;
	using Infragistics.Win;
	using Infragistics.Win.AppStyling;
    using Infragistics.Win.AppStyling.Runtime;
    
	/// <summary>
	/// The UI Element for one of the track sub areas (on either side of the thumb).
	/// </summary>
	public class ScrollTrackSubAreaUIElement : ScrollButtonUIElement
	{
		private ScrollButton	direction;
		private bool			leftTop = true;

		/// <summary>
		/// Initializes a new <see cref="ScrollTrackSubAreaUIElement"/>
		/// </summary>
		/// <param name="parent">The parent element</param>
		/// <param name="direction">The direction this sub area scrolls in</param>
		/// <param name="topLeftTrack">True if this sub area lies to the top or left of the thumb</param>
		public ScrollTrackSubAreaUIElement(UIElement parent, ScrollButton direction, bool topLeftTrack)
            : base(parent, direction, 50, 200)
		{
            this.direction = direction;
			this.leftTop = topLeftTrack;
		}


        internal void Reset(ScrollButton direction, bool topLeftTrack )
        {
            this.direction = direction;
            this.leftTop = topLeftTrack;
        }


		/// <summary>
		/// Returns the actual button style to use for the buttons in the UIElement. 
		/// </summary>
		public override UIElementButtonStyle ButtonStyle
		{
			get {return UIElementButtonStyle.Borderless;}
		}

		/// <summary>
		/// Returns the resolved object appearance. This is implemented by derived classes to return a 
		/// resolved object appearance taking into consideration UIRole properties like StyleSetName, 
		/// StyleResolved, SkinOverride etc...
		/// </summary>
        /// <param name="appearance">An AppearanceData structure that is intialized with the resolved appearance</param>
		/// <param name="requestedProps">Specifies the appearance properties to be resolved</param>
        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			this.StyleInfo.ResolveAppearance(this.ScrollBarItem, this.ButtonState, ref appearance, ref requestedProps);
		}	

		/// <summary>
		/// Handles the mouse up event.  Cancels scrolling.
		/// </summary>
		/// <param name="e">The mouse event object</param>
        /// <returns>True if handled</returns>
        protected internal override bool OnMouseUp( MouseEventArgs e )
		{
			// Since MouseDownTimer gets stopped on OnClick which gets called when
			// the mouse button is released, no we need to hanle that case here.
			//
			if ( 0 == ( (int)this.ButtonState & (int)UIElementButtonState.MouseDown ) ) 
				return base.OnMouseUp( e );

			bool retVal = base.OnMouseUp ( e );

			ScrollBarInfo si = this.ScrollInfo;

			// verify we have a scroll bar info
			//
			if( null != si )
			{
				si.EndScroll();
			}

			return retVal;
		}

		/// <summary>
		/// Virtual method that is called when capture is being aborted 
		/// </summary>
        protected internal override void OnCaptureAborted()
		{
			// Since MouseDownTimer gets stopped on OnClick which gets called
			// when the mouse button is released, no we need to hanle that
			// case here.
			//
			if ( 0 == ( (int)this.ButtonState & (int)UIElementButtonState.MouseDown ) ) 
			{
				base.OnCaptureAborted();
				return;
			}

			base.OnCaptureAborted ();

			ScrollBarInfo si = this.ScrollInfo;

			// verify we have a scroll bar info
			//
			if( null != si )
			{
				si.EndScroll();
			}

			this.ResetButtonState();
			this.leftButtonDown = false;
		}

		/// <summary>
		/// Handles the mouse click event to scroll one Large Increment.
		/// </summary>
		protected internal override void OnClick()
		{
			if ( this.leftButtonDown )
			{
				base.OnClick();

				ScrollBarInfo si = this.ScrollInfo;

				// verify we have a scroll bar info
				//
				if( null != si )
				{
					si.LargeIncrement( this.direction );
				}
			}
			else
				base.OnClick();
		}	

        /// <summary>
        /// No call this is expected otherwise this would draw an image automatically
        /// </summary>
        /// <param name="drawParams">Draw parameters</param>
		protected override void DrawForeground( ref UIElementDrawParams drawParams )
		{
			// Do not call base class otherwise image would be drawn automatically.
		}

		/// <summary>
		/// Returns true if the element is drawn using theme-based drawing.
		/// </summary>
		/// <param name="drawParams">UIElement draw parameters.</param>
		/// <returns>True if there is theme-based drawing.</returns>
		protected override bool DrawTheme( ref UIElementDrawParams drawParams )
		{
			ScrollBarInfo si = this.ScrollInfo;

			if ( si == null )
				return false;

			return XPThemes.ScrollBar.DrawScrollTrack( si.Orientation, !this.UpperTrack, ref drawParams, this.Rect, drawParams.InvalidRect, this.ButtonState );
		}

		/// <summary>
		/// Draws the back color of the element.
		/// </summary>
		/// <param name="drawParams">UIElement draw parameters.</param>
		protected override void DrawBackColor( ref UIElementDrawParams drawParams )
		{
				base.DrawBackColor (ref drawParams);
		}

		/// <summary>
		/// Gets a value indicating whether the style appears mouse active.
		/// </summary>
		/// <value>If true, will appear mouse active.</value>
		protected override bool IsButtonStyleMouseActive
		{
			get
			{
				// More than likely if this is on top of the ScrollBarUIElement, then
				// that element is receiving mouse events, so we want to always draw
				// the mouse active.
				//
				return true;
			}
		}

		/// <summary>
		/// Called from SetActiveAppearance when the element has Focus
		/// </summary>
        /// <param name="controlElement">The associated <see cref="ControlUIElementBase"/></param>
		protected override void OnControlFocus( ref ControlUIElementBase controlElement )
		{
			// if the setfocusonclick is false on the owner scrollbar, return from here
			//
			if ( !this.ScrollInfo.SetFocusOnClick )
				return;

			base.OnControlFocus( ref controlElement );
		}

		/// <summary>
		/// Role that this element is bound to.
		/// </summary>
		public override Infragistics.Win.AppStyling.UIRole UIRole
		{
			get
			{ 
				return this.StyleInfo.GetRole( this.ScrollBarItem );
			}
		}


		/// <summary>
		/// The direction (up, down, left, right) that this subtract represents.
		/// </summary>
		public ScrollButton			Direction
		{
			get { return this.direction;}
		}

		/// <summary>
		/// True if this object represents an area to the top or left of the thumb,
		/// false if it represents an area to the bottom or right of the thumb.
		/// </summary>
		public bool					UpperTrack
		{
			get { return this.leftTop; }
		}

		// Returns the "parent" UIElement containing this element
		//
		private ScrollBarInfo ScrollInfo
		{
			get 
			{
				ScrollBarUIElement element = (ScrollBarUIElement)this.GetAncestor( typeof(ScrollBarUIElement));
				return element.ScrollInfo;
			}
		}

		/// <summary>
		///  Specifies whether the element honors any background image.
		/// </summary>
		/// <remarks>This overidable is used by BorderedUIElement but not overriden by ButtonUIElementBase and ButtonAreaUIElementBase
		/// to allow this element to remain transparent and use the background image from the image area element</remarks>
		protected override bool DrawsImageBackground
		{
			// Setting this to true to match old pre-appearance refactoring behavior
			// where these fake children were drawn opaque
			get { return true; }
		}

		// Returns the scroll bar item matching the direction of this sub area
		//
		private ScrollBarItem ScrollBarItem
		{
			get
			{
				switch ( this.Direction )
				{
					case ScrollButton.Down:
						return ScrollBarItem.SubTrackDown;
					case ScrollButton.Left:
						return ScrollBarItem.SubTrackLeft;
					case ScrollButton.Right:
						return ScrollBarItem.SubTrackRight;
					default:
						return ScrollBarItem.SubTrackUp;
				}
			}
		}

		/// <summary>
		/// Resolves and returns the ScrollBarInfo.StyleInfo property.
		/// </summary>
		private ScrollBarStyleInfo StyleInfo
		{
			get
			{
				return ((ScrollBarUIElement)this.GetAncestor(typeof(ScrollBarUIElement))).StyleInfo;
			}
		}
	}
}
