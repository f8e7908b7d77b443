namespace Infragistics.Win.UltraWinTabs
{
	#region Using directives

	using System;

	using System.Drawing;
	using Infragistics.Win;
	using System.Windows.Forms;
	using System.Drawing.Imaging;

	#endregion // Using directives

	/// <summary>
	/// Represents a tab button ui element.
	/// </summary>
	public class TabItemButtonUIElement : ImageAndTextButtonExUIElement
	{
		private ITabItem			tabItem;
		private TabManager			tabManager;
		private Timer				timer;

		private TabCloseButtonUIElement closeBtnElement;

		/// <summary>
		/// Initializes a new <see cref="TabItemButtonUIElement"/>
		/// </summary>
		/// <param name="parent"><see cref="UIElement"/> that is the parent element of the tab group.</param>
		/// <param name="tab"><see cref="ITabItem"/> to be associated with the element.</param>
		/// <param name="tabManager"><see cref="TabManager"/> that owns the elements.</param>
		public TabItemButtonUIElement( UIElement parent, ITabItem tab, TabManager tabManager ) : base( parent )
		{
			this.tabManager = tabManager;
			this.TabItem = tab;
			this.ButtonType = UIElementButtonType.Toggle;
			this.ThreeState = false;
		}

		#region TabItem
		/// <summary>
		/// Returns or sets the tab associated with the element.
		/// </summary>
		public ITabItem TabItem
		{
			get
			{
				return this.tabItem;
			}
			set
			{
				if ( this.tabItem == value )
					return;

				this.tabItem = value;
				this.PrimaryContext = value;

				if ( !this.IsDrawing )
					this.DirtyChildElements();
			}
		}
		#endregion // TabItem

		#region TabManager
		/// <summary>
		/// Returns the <see cref="TabManager"/> that owns this element.
		/// </summary>
		public TabManager TabManager
		{
			get
			{
				return this.tabManager;
			}
		}
		#endregion // TabManager

		#region ButtonStyle
		/// <summary>
		/// Overridden. Returns the button appearance style based on the <see cref="TabItemButtonUIElement.TabManager"/> settings.
		/// </summary>
		public override UIElementButtonStyle ButtonStyle
		{
			get
			{
				return this.tabManager.TabButtonStyleResolved;
			}
		}
		#endregion // ButtonStyle

		#region CancelCaptureOnEscape
		/// <summary>
		/// Determines if the item should cancel a mouse capture if the escape key is pressed.
		/// </summary>
		public override bool CancelCaptureOnEscape
		{
			get
			{
				return false;
			}
		}
		#endregion // CancelCaptureOnEscape

		#region WantsMouseHoverNotification

		/// <summary>
		/// Checks if the element desires notifications about the mouse hovering over the item
		/// </summary>
		protected override bool WantsMouseHoverNotification
		{
			get { return true; }
		}

		#endregion // WantsMouseHoverNotification

		#region Enabled
		/// <summary>
		/// Gets or sets whether the tab button element is enabled.
		/// </summary>
		public override bool Enabled
		{
			get
			{
				bool enabled = base.Enabled;

				if ( enabled )
				{
					ITabItem tab = this.TabItem;
					if ( null != tab )
						return tab.Enabled;

					return false;
				}
				return enabled;
			}
			set
			{
				base.Enabled = value;
			}
		}
		#endregion // Enabled

		#region CanClickButton
		/// <summary>
		/// Returns true if the button can be clicked or selected in a ThreeState button in which case the 
		/// item can only be set to the CheckedState.Checked.
		/// </summary>
		protected internal override bool CanClickButton
		{
			get
			{
				bool canClick = base.CanClickButton;

				if ( !canClick )
					return false;

				ITabItem tab = this.TabItem;
				if ( null == tab )
					return false;

				return this.TabItem != this.tabManager.SelectedTabItem;
			}
		}
		#endregion // CanClickButton

		#region BorderSides
		/// <summary>
		/// Returns the sides for which borders are to be drawn.
		/// </summary>
		public override Border3DSide BorderSides
		{
			get
			{
				return this.tabManager.TabBorderSides;
			}
		}
		#endregion // BorderSides

		#region DrawsFocusRect

		/// <summary>
		/// Determines whether the focus rect is drawn for this element.
		/// </summary>
		protected override bool DrawsFocusRect
		{
			get
			{
				return this.tabManager.TabProvider.ShowFocus
					&& TabState.Active == ( this.tabManager.GetTabItemState( this.tabItem ) & TabState.Active );
			}
		}

		#endregion // DrawsFocusRect

		#region UIRole

		/// <summary>
		/// Returns the UIRole based on the state of the tab item.
		/// </summary>
		public override AppStyling.UIRole UIRole
		{
			get { return this.TabManager.GetTabItemRole(this.tabItem); }
		}
		#endregion //UIRole

		#region CloseBtnElement

		private TabCloseButtonUIElement CloseBtnElement
		{
			get 
			{
				if (null == this.closeBtnElement)
					this.closeBtnElement = new TabCloseButtonUIElement(this);

				return this.closeBtnElement;
			}
		}
		#endregion // CloseBtnElement

		#region ChildElementRect

		// We have to account for the close button in the area where we validate the image/text line.
		//
		protected override Rectangle ChildElementRect
		{
			get
			{
				Rectangle r = base.ChildElementRect;
				TabManager ownerManager = this.TabManager;

				if (ownerManager != null && ownerManager.CanShowCloseButton(this.TabItem))
				{
					ownerManager.RemoveTabPadding(ref r);
					TabGroupUIElement.GetButtonRectangle(ownerManager.ButtonSize, ownerManager.GetCloseButtonTabOrientation(this.TabItem), ref r, ownerManager.ButtonAlignment, r, 2);
				}

				return r;
			}
		}
		#endregion

		#region DrawFocus
		/// <summary>
		/// Draws the focus indicator.
		/// </summary>
		/// <param name="drawParams">Object used to provide information about the operation.</param>
		protected override void DrawFocus(ref UIElementDrawParams drawParams)
		{
			Rectangle rect = this.RectInsideButtonBorders;
			rect.Inflate( new Size( -2, -2 ) );

			drawParams.DrawFocusRectangle( rect );
		}
		#endregion // DrawFocus

		#region GetBorderWidths
		/// <summary>
		/// Returns the border widths that would be used for the specified border style/sides.
		/// </summary>
		/// <param name="style"><see cref="UIElementBorderStyle"/> to evaluate.</param>
		/// <param name="sides">One or more sides to evaluate.</param>
		/// <returns></returns>
		public override UIElementBorderWidths GetBorderWidths(UIElementBorderStyle style, Border3DSide sides)
		{
			if ( !this.tabManager.Disposed )
				return this.tabManager.TabBorderWidths;

			return base.GetBorderWidths (style, sides);
		}
		#endregion // GetBorderWidths

		#region InitAppearance

		/// <summary>
		/// Initializes the appearance.
		/// </summary>
		/// <param name="appearance">Appearance that can be modified to provide an appearance for the UIElement.</param>
		/// <param name="requestedProps">The appearance properties that are being requested to be set. These will all be set by the derived classes so there is no need to default it.</param>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			ITabItem tabItem = this.TabItem;
			if ( null != tabItem )
			{
				TabState state = this.tabManager.GetTabItemState( tabItem );
				tabItem.ResolveAppearance( state, ref appearance, ref requestedProps );

				TabManager tmgr = this.TabManager;
				if ( null != tmgr )
				{
					
					bool vert = tmgr.IsVerticalText;
					bool rotVert = tmgr.IsRotatedText;

					HAlign nonTransHAlign = appearance.TextHAlign;
					VAlign nonTransVAlign = appearance.TextVAlign;
					HAlign imageHAlign = appearance.ImageHAlign;
					VAlign imageVAlign = appearance.ImageVAlign;

					UltraWinTabs.TabManager.TranslateAlignment(ref nonTransHAlign, ref nonTransVAlign, vert, rotVert);
					UltraWinTabs.TabManager.TranslateAlignment(ref imageHAlign, ref imageVAlign, vert, rotVert);

					appearance.TextHAlign = nonTransHAlign;
					appearance.TextVAlign = nonTransVAlign;
					appearance.ImageHAlign = imageHAlign;
					appearance.ImageVAlign = imageVAlign;
				}
			}

			base.InitAppearance (ref appearance, ref requestedProps);
		}
		#endregion // InitAppearance

		#region OnMouseEnter
		/// <summary>
		/// Overridden. Informs the element that the mouse has moved over the element.
		/// </summary>
		protected internal override void OnMouseEnter( )
		{
			base.OnMouseEnter( );

			this.StartTimer( );

			if ( ! this.tabManager.Disposed )
			{
				this.tabManager.MouseEnterTab( this.TabItem );

				// When hot tracking, dirty the child elements as necessary.
				//
				if ( this.tabManager.TabProvider.HotTrack && ! this.IsDrawing )
					this.DirtyChildElements( );
			}
		}
		#endregion // OnMouseEnter

		#region OnMouseLeave
		/// <summary>
		/// Overridden. Informs the element that the mouse has left the element.
		/// </summary>
		protected internal override void OnMouseLeave( )
		{
			base.OnMouseLeave( );

			this.StopTimer( );

			if ( ! this.tabManager.Disposed )
			{
				this.tabManager.MouseLeaveTab( this.TabItem );
			
				// When hot tracking, dirty the child elements as necessary.
				//
				if ( this.tabManager.TabProvider.HotTrack && ! this.IsDrawing )
					this.DirtyChildElements( );
			}
		}
		#endregion // OnMouseLeave

		#region StartTimer
		private void StartTimer( )
		{
			this.StopTimer( );

			// If the tab button element gets disposed, we don't start the timer.
			// 
			if ( null == this.TabItem || this.tabManager.Disposed )
				return;

			if ( !this.tabManager.TabProvider.AutoSelect )
				return;

			if ( this.tabManager.IsDragging )
				return;

			this.timer = Utilities.CreateTimer();
			this.timer.Tick += new EventHandler( this.OnTimerTick );

			int interval = this.tabManager.TabProvider.AutoSelectDelay;
			if ( interval < 1 )
				interval = 1;

			this.timer.Interval = interval ;
			this.timer.Start( );
		}

		private void OnTimerTick( object sender, EventArgs e )
		{
			this.StopTimer( );

			// Don't hook into disposed stuff.
			// 
			if ( null == this.Control || this.Control.IsDisposed )
				return;

			if ( null == this.tabManager || this.tabManager.IsDragging )
				return;
			
			this.tabManager.AutoSelectTab( this.TabItem );
		}

		private void StopTimer( )
		{
			if ( null == this.timer )
				return;

			this.timer.Stop();
			this.timer.Tick -= new EventHandler( this.OnTimerTick );
			this.timer.Dispose( );
			this.timer = null;
		}
		#endregion // StartTimer

		#region OnDispose
		/// <summary>
		/// Called after the UIElement has been disposed.
		/// </summary>
		protected override void OnDispose( )
		{
			this.StopTimer( );
			base.Dispose( );
		}
		#endregion // OnDispose		

		#region OnMouseHover
		/// <summary>
		/// Overridden. Informs the UIElement that the mouse has done nothing for a specified amount of time.
		/// </summary>
		protected internal override void OnMouseHover( )
		{
			ITabItem tab = this.TabItem;

			if ( null != tab && !this.tabManager.Disposed )
			{
				bool bFullTxtVisible = null != tab.Text ? tab.Text.Length == this.ImageAndTextElement.TextElement.CharactersRendered : true;
				this.tabManager.MouseHoverTab( this, tab, bFullTxtVisible );
			}
		}
		#endregion // OnMouseHover

		#region OnCheckStateChange
		/// <summary>
		/// Called when the SelectState is changed.
		/// </summary>
		protected override void OnCheckStateChange( )
		{
			this.StopTimer( );

			if ( this.Enabled )
				this.tabManager.TabClick( this.TabItem );
		
			base.OnCheckStateChange ();
		}
		#endregion // OnCheckStateChange

		#region DrawBorders
		/// <summary>
		/// Called so that the border can be drawn.
		/// </summary>
		/// <param name="drawParams">Parameters to be used while drawing this element.</param>
		protected override void DrawBorders( ref UIElementDrawParams drawParams )
		{
			if ( this.TabManager.DrawTabBorders( this.TabItem, ref drawParams ) )
				return;
			
			base.DrawBorders( ref drawParams );
		}
		#endregion // DrawBorders

		#region OnDoubleClick
		/// <summary>
		/// Overridden. Called when the item gets double-clicked.
		/// </summary>
		/// <param name="adjustableArea">True if the double-click occurred on the Boader3DStyle.RaisedSoft border of the item's primary context.</param>
		protected internal override void OnDoubleClick( bool adjustableArea )
		{
			ITabItem tab = this.TabItem;

			if ( null != tab && !this.tabManager.Disposed )
				this.tabManager.DoubleClickTab( this, tab );
			
			base.OnDoubleClick(adjustableArea);
		}
		#endregion // OnDoubleClick

		#region OnMouseMove
		/// <summary>
		/// Overridden. Informs the element that the mouse has moved while over the element.
		/// </summary>
		/// <param name="e">Contains the coordinates of the mouse during the move.</param>
		protected internal override void OnMouseMove( System.Windows.Forms.MouseEventArgs e )
		{
			base.OnMouseMove( e );

			ITabItem tabItem = this.TabItem;
			if ( null != tabItem && !this.tabManager.Disposed )
				this.tabManager.MouseMoveTab( this, tabItem, e );
		}
		#endregion // OnMouseMove

		#region OnMouseUp
		/// <summary>
		/// Overridden. Informs the element that the mouse has been released while over the element
		/// </summary>
		/// <param name="e">Contains the coordinates and button that was raised during the event</param>
		/// <returns>Returns true if the event was handled and no further processing is necessary.</returns>
		protected internal override bool OnMouseUp( System.Windows.Forms.MouseEventArgs e )
		{
			bool handled = base.OnMouseUp( e );
			ITabItem tabItem = this.TabItem;

			if ( null != tabItem && !this.tabManager.Disposed
				&& this.tabManager.MouseUpTab( this, tabItem, e ) )
				return true;

			return handled;
		}
		#endregion // OnMouseUp

		#region OnClick
		/// <summary>
		/// Overridden. Informs the element that it has been clicked.
		/// </summary>
		/// <remarks>
		/// <p class="body">The meaning of 'clicked' may vary from element to element.  The default implementation of this method simply toggles the value of <see cref="Selected"/> if the element is both Enabled and <see cref="Selectable"/>.</p>
		/// </remarks>
		protected internal override void OnClick( )
		{
			ITabItem tabItem = this.TabItem;
			if ( null != tabItem )
			{
                base.OnClick();
				
				if ( !this.tabManager.Disposed )
					this.tabManager.ClickTab( this, tabItem );
			}
			else
			{
                base.OnClick();

			}
		}
		#endregion // OnClick

		#region OnMouseDown
		/// <summary>
		/// Overridden. Informs the item that the mouse has been pressed while over the element.
		/// </summary>
		/// <param name="e">Contains the coordinates button pressed during the event</param>
		/// <param name="adjustableArea">True if the specified 'point' is on the Boader3DStyle.RaisedSoft border of the item's primary context.</param>
		/// <param name="captureMouseForElement">Out parameter. Value determines whether mouse should be captured for the element.</param>		
		/// <returns>Returns true if the event was handled and no further processing is necessary.</returns>
		protected internal override bool OnMouseDown( System.Windows.Forms.MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
		{
			ITabItem tabItem = this.TabItem;

			if ( null != tabItem && !this.tabManager.Disposed
				&& this.tabManager.MouseDownTab( this, tabItem, e ) )
				return true;
			
			// AfterMouseDownTab does the left click activation as well as
			// processing the pressed tailoff state.
			// 
			if ( null != tabItem && tabItem.Visible && this.tabManager.AfterMouseDownTab( this, tabItem, e ) )
				return true;

			return base.OnMouseDown( e, adjustableArea, ref captureMouseForElement );
		}
		#endregion // OnMouseDown

		#region PositionChildElements
		/// <summary>
		/// Positions the tab's image and text within this element.
		/// </summary>
		protected override void PositionChildElements()
		{
			// We need to position the text and image before we validate the element
			// since its sizing is dependent on those child elements.
			//
			TabManager mgr = this.TabManager;
			ITabItem tab = this.TabItem;						

			if (null != tab && null != mgr)
			{
				ImageAndTextUIElementEx imageAndText = this.ImageAndTextElement;

				if (null != imageAndText)
				{
					bool imageAndTextVertical	= mgr.IsVerticalText;
					bool imageAndTextRotated	= mgr.IsRotatedText;
					// pass in the layout style to determine if the selected tab should show text when space is limited
					bool imageAndTextCompressed = mgr.TabProvider.TabLayoutStyle == TabLayoutStyle.SingleRowCompressed;
	
					TabState tabState	= mgr.GetTabItemState(tab);
					// determine if the tab is selected so that we can always show the text if it is selected.
					bool tabIsSelected  = (tabState & TabState.Selected) != 0;

					AppearanceData resolvedAppearance = new AppearanceData();
					AppearancePropFlags requestProps	= AppearancePropFlags.AllRender;
					
					tab.ResolveAppearance(tabState, ref resolvedAppearance, ref requestProps );
					HAlign textHAlign = resolvedAppearance.TextHAlign;
					VAlign textVAlign = resolvedAppearance.TextVAlign;
					HAlign imageHAlign = resolvedAppearance.ImageHAlign;
					VAlign imageVAlign = resolvedAppearance.ImageVAlign;
					

					Infragistics.Win.UltraWinTabs.TabManager.TranslateAlignment(ref textHAlign, ref textVAlign, imageAndTextVertical, imageAndTextRotated);
					Infragistics.Win.UltraWinTabs.TabManager.TranslateAlignment(ref imageHAlign, ref imageVAlign, imageAndTextVertical, imageAndTextRotated);				
				

					ImageList imageList	= mgr.GetImageList(tab);
										
					imageAndText.Image = resolvedAppearance.GetImage(imageList);
					imageAndText.ImageElement.ColorMaps = mgr.GetImageColorMapTable(tab, resolvedAppearance.Image);
					imageAndText.ScaledImageSize = mgr.TabProvider.ImageSize;
					imageAndText.ScaleImage = mgr.TabProvider.ScaleImages;
					
					imageAndText.UseTextPlacement = false;
					
					// When the tabs are compressed, only the selected tab shows its text.
					if (imageAndTextCompressed && !tabIsSelected)
						imageAndText.Text = null;
					else
						imageAndText.Text = tab.Text;

					imageAndText.TextHAlign = textHAlign;

					imageAndText.TextVAlign = textVAlign;
					imageAndText.ImageHAlign = imageHAlign;

					imageAndText.ImageVAlign = imageVAlign;
					

					imageAndText.TextElement.TrackCharactersRendered = true;
					imageAndText.TextElement.FocusableMouseButtons = MouseButtons.Left;

					imageAndText.RotateText = imageAndTextRotated;

					imageAndText.Vertical = imageAndTextVertical;

					imageAndText.HotkeyPrefix = mgr.TabProvider.HotkeyPrefix;
					imageAndText.MultiLine = true;

				}
			}

			base.PositionChildElements();

			// If appropriate add the TabCloseButtonUIElement to the element. We will position it
			// later on but we need to add it before we position it.
			//
			if (null != tab && null != mgr && mgr.ShowCloseButton(tab))
			{
				
				Rectangle r = base.ChildElementRect;

				mgr.RemoveTabPadding(ref r);
				Rectangle closeBtnRect = TabGroupUIElement.GetButtonRectangle(mgr.ButtonSize, mgr.GetCloseButtonTabOrientation(tab), ref r, this.ImageAndTextElement.TextVAlign, r, 2);

				Size offsetS = DrawCache.GetButtonImageOffset( this.ButtonState, this.ButtonStyle, this.ButtonType );

				closeBtnRect.Offset(offsetS.Width, offsetS.Height);
				this.CloseBtnElement.Rect = closeBtnRect;
				this.ChildElements.Add(this.CloseBtnElement);
			}
		}
		#endregion // PositionChildElements

		#region OnCaptureAborted
		/// <summary>
		/// Called when the capture operation has terminated.
		/// </summary>
		protected internal override void OnCaptureAborted()
		{
			base.OnCaptureAborted();

			if (null != this.tabManager)
				this.tabManager.ElementCaptureAborted(this);
		}
		#endregion //OnCaptureAnborted

		#region OnButtonStateChange
		/// <summary>
		/// Called when the value of IsStateButtonDown may have changed
		/// </summary>
		protected override void OnButtonStateChange()
		{
			// if this is the selected tab then we want to dirty the 'parent' group since that is set up to 
			// appear moved up or down
			bool isSelected = this.TabManager != null && this.TabManager.SelectedTabItem == this.tabItem;

			if (this.Parent != null && isSelected != base.IsStateButtonDown)
				this.Parent.DirtyChildElements(true);
			
			base.OnButtonStateChange();
		}
		#endregion
	}
}
