namespace Infragistics.Win.UltraWinScrollBar
{
	using System.Drawing;	
	using System.Windows.Forms;
	using Infragistics.Win;

    /// <summary>
    /// UIElement for the scrollbar track.
    /// </summary>
    public class ScrollTrackUIElement : UIElement
    {
        private ScrollThumbUIElement scrollThumbElement;
		private ScrollTrackSubAreaUIElement scrollTrackLeftUp;
		private ScrollTrackSubAreaUIElement scrollTrackRightDown;

        /// <summary>
        /// Intiliazes a new ScrollTrackUIElement
        /// </summary>
        /// <param name="parent">The parent ScrollBarUIElement</param>
        public ScrollTrackUIElement(ScrollBarUIElement parent) : base(parent)
        {
        }

        /// <summary>
        /// Overridden. Positions the children of the element.
        /// </summary>
        protected override void PositionChildElements()
        {
            this.ChildElements.Clear();

            // get our rect
            //
            Rectangle rect = this.RectInsideBorders;

            // get the owning scroll bar
            ScrollBarInfo scrollInfo = this.ScrollInfo;

            // if we aren't enabled, are disposed or have no scroll bar info, return
            //
            if ( this.Enabled == false || this.Disposed == true || null == scrollInfo )
                return;

            // if there isn't enough room for the thumb, return
            // 
            if ( scrollInfo.Orientation == Orientation.Vertical && 
                rect.Height < this.StyleInfo.MinThumbHeightResolved )
                return;

            if ( scrollInfo.Orientation == Orientation.Horizontal && 
                rect.Width < this.StyleInfo.MinThumbWidthResolved )
                return;

            // create the thumb element
            //
            if ( null == this.scrollThumbElement )            
                this.scrollThumbElement = new ScrollThumbUIElement(this);

            // set the thumb rect
            //
            Rectangle thumbRect = scrollInfo.GetScrollThumbRect( rect );

            this.scrollThumbElement.Rect = thumbRect;

            // add it as the child
            //
            this.ChildElements.Add( this.scrollThumbElement );

            // Try and start the focus timer.
            //
            if ( scrollInfo.ShowsFocus )
                this.scrollThumbElement.StartTimer();
            else
                this.scrollThumbElement.StopTimer();

			bool horz = ( this.ScrollInfo.Orientation == Orientation.Horizontal );

			ScrollButton dir = horz ? ScrollButton.Left : ScrollButton.Up;
			if ( null == this.scrollTrackLeftUp )
				this.scrollTrackLeftUp = new ScrollTrackSubAreaUIElement( this, dir, true );
            else
                this.scrollTrackLeftUp.Reset( dir, true );
            
            this.scrollTrackLeftUp.AutoRepeatDelay = scrollInfo.AutoRepeatDelay;
			this.scrollTrackLeftUp.PriorityScrolling = this.ScrollInfo.PriorityScrolling;

			if (horz)
			{
				if (thumbRect.Left > rect.Left)
				{
					Size sizeTopRect = new Size(thumbRect.Left - rect.Left, rect.Height);					
					this.scrollTrackLeftUp.Rect = new Rectangle(rect.Location, sizeTopRect);
					
					this.ChildElements.Add(this.scrollTrackLeftUp);
				} 
			}
			else if (thumbRect.Top > rect.Top)
			{
				Size sizeTopRect = new Size(rect.Width, thumbRect.Top - rect.Top);
				this.scrollTrackLeftUp.Rect = new Rectangle(rect.Location, sizeTopRect); 				


				this.ChildElements.Add(this.scrollTrackLeftUp);
			}
			dir = horz ? ScrollButton.Right : ScrollButton.Down;
			if ( null == this.scrollTrackRightDown )
				this.scrollTrackRightDown = new ScrollTrackSubAreaUIElement( this, dir, false );
            else
                this.scrollTrackRightDown.Reset( dir, false );

            this.scrollTrackRightDown.AutoRepeatDelay = scrollInfo.AutoRepeatDelay;
			this.scrollTrackRightDown.PriorityScrolling = this.ScrollInfo.PriorityScrolling;

			if (horz)
			{
				if (thumbRect.Right < rect.Right)
				{
					Size sizeTopRect = new Size(rect.Right - thumbRect.Right, rect.Height);
					Point pointTopRect = new Point(thumbRect.Right, rect.Top);
					this.scrollTrackRightDown.Rect = new Rectangle(pointTopRect, sizeTopRect);
					
					this.ChildElements.Add(this.scrollTrackRightDown);
				} 
			}
			else if (thumbRect.Bottom < rect.Bottom)
			{
				Size sizeTopRect = new Size(rect.Width, rect.Bottom - thumbRect.Bottom);
				Point pointTopRect = new Point(rect.Left, thumbRect.Bottom);
				this.scrollTrackRightDown.Rect = new Rectangle(pointTopRect, sizeTopRect);
				
				this.ChildElements.Add(this.scrollTrackRightDown);
			}

		}


		/// <summary>
		/// Initializes the role properties
		/// </summary>
        /// <param name="appearance">An AppearanceData structure that is intialized with the resolved appearance</param>
		/// <param name="requestedProps">Specifies the appearance properties to be resolved</param>
        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			this.StyleInfo.ResolveAppearance(ScrollBarItem.Track, Infragistics.Win.UIElementButtonState.Normal, ref appearance, ref requestedProps);
		}	

		/// <summary>
		/// Draws the back color of the element.
		/// </summary>
		/// <param name="drawParams">UIElement draw parameters.</param>
		protected override void DrawBackColor( ref UIElementDrawParams drawParams )
		{
			// Use 50 50 interleaved brushes to simulate Control color backcolor for the
			// track area.
			//
			GradientStyle style = drawParams.AppearanceData.BackGradientStyle;
			if ( GradientStyle.None == style || GradientStyle.Default == style
				// If gradient style is anything but default or none, then also check for
				// backcolor2.
				//
				// ---------------------------------------------------------------------
				|| ! drawParams.AppearanceData.HasPropertyBeenSet( 
				AppearancePropFlags.BackColor2 ) )
				// ---------------------------------------------------------------------
			{
				Color bc = drawParams.AppearanceData.GetBackColor( this.Enabled );

				if ( Color.Empty != bc && bc.ToArgb( ) == SystemColors.Control.ToArgb( ) )
				{
					Brush interleavedBkgrndBrush = drawParams.CreateHatchBrush( 
						System.Drawing.Drawing2D.HatchStyle.Percent50, 
						SystemColors.ControlLightLight, bc );
					drawParams.Graphics.FillRectangle( interleavedBkgrndBrush, 
						this.RectInsideBorders );
					interleavedBkgrndBrush.Dispose( );

					// Don't call the base since we have already taken care of the background.
					//
					return;
				}
			}
			// ---------------------------------------------------------------------

			base.DrawBackColor( ref drawParams );

			// draw the track shadow for the scenic ribbon view style
			//
			if ( this.StyleInfo.ViewStyleResolved == ScrollBarViewStyle.ScenicRibbon )
			{
				DrawScenicRibbonScrollbarTrackShadow( ref drawParams, this.StyleInfo, this.RectInsideBorders );
			}
		}

	   /// <summary>
		/// Returns true if the element is drawn using theme-based drawing.
		/// </summary>
		/// <param name="drawParams">UIElement draw parameters.</param>
		/// <returns>True if there is theme-based drawing.</returns>
		protected override bool DrawTheme( ref UIElementDrawParams drawParams )
		{
			if ( this.Enabled && this.HasChildElements )
				return false;
			
			ScrollBarInfo si = this.ScrollInfo;

			if ( si == null )
				return false;

			return XPThemes.ScrollBar.DrawScrollTrack( si.Orientation, true, ref drawParams, this.Rect, drawParams.InvalidRect, UIElementButtonState.Inactive );
		}

		/// <summary>	
		/// Role that this element is bound to.
		/// </summary>
		public override Infragistics.Win.AppStyling.UIRole UIRole
		{
			get
			{ 
				return this.StyleInfo.GetRole( ScrollBarItem.Track );
			}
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

		private ScrollBarLook	ScrollLook
		{
			get
			{
				return ((ScrollBarUIElement)this.GetAncestor(typeof(ScrollBarUIElement))).ScrollLook;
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

		// Draws a faint shadow along the leading edge of the track.
		//
		internal static void DrawScenicRibbonScrollbarTrackShadow( ref UIElementDrawParams drawParams, ScrollBarStyleInfo styleInfo, Rectangle rectInsideBorders )
		{
			Rectangle shadowRect = rectInsideBorders;
			System.Drawing.Drawing2D.LinearGradientMode mode;

			if ( styleInfo.Orientation == Orientation.Vertical )
			{
				shadowRect.X = shadowRect.X - 1;
				shadowRect.Width = 3;
				mode = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
			}
			else
			{
				shadowRect.Y = shadowRect.Y - 1;
				shadowRect.Height = 3;
				mode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
			}

			using ( System.Drawing.Drawing2D.LinearGradientBrush brush = new System.Drawing.Drawing2D.LinearGradientBrush( 
						shadowRect, Color.FromArgb( 25, Color.Black ), Color.FromArgb( 0, Color.Black ), mode ) )
			{
				drawParams.Graphics.FillRectangle( brush, shadowRect );
			}
		}
	}
}
