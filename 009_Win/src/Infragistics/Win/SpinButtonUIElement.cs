#region Using directives
using System.Windows.Forms;
using Infragistics.Shared;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using Infragistics.Win;
#endregion Using directives

namespace Infragistics.Win
{
	#region SpinButtonUIElement

	/// <summary>
	/// Specifies the UI Element used to display custom spin buttons.
	/// </summary>
	public class SpinButtonUIElement : UIElement
	{
		#region Private Members

		private SpinScrollButtonUIElement buttonInc;
		private SpinScrollButtonUIElement buttonDec;
		private UIElementEventHandler	uiElementEventHandler = null;
		private Orientation		orientation;
		private int				autoRepeatDelay;
		private int				initialDelay;
		private SpinScrollButtonUIElement buttonPageInc;
		private SpinScrollButtonUIElement buttonPageDec;
		private SpinScrollButtonUIElement buttonMin;
		private SpinScrollButtonUIElement buttonMax;

		// SSP 5/17/07 BR22952 - Optimizations
		// Cache the role in a member variable.
		// 
		private Infragistics.Win.AppStyling.UIRoleCache roleCache;

		#endregion Private Members

		#region Constructors

		/// <summary>
		/// SpinButtonUIElement Constructor method.
		/// </summary>
		/// <param name="orientation">Indicates whether the spin button should be shown vertically or horizontally.</param>
		/// <param name="parent">Parent Element.</param>
		/// <param name="autoRepeatDelay">Interval of each repeated event in ms.</param>
		/// <param name="initialDelay">Time before the first repeated event is fired.</param>
		public SpinButtonUIElement(Orientation orientation, UIElement parent,
			int autoRepeatDelay, int initialDelay
			) : this(orientation, parent, autoRepeatDelay, initialDelay, SpinButtonTypes.NextOrPreviousItem)
		{			
		}

		private SpinButtonTypes		spinButtons = SpinButtonTypes.NextOrPreviousItem;

		/// <summary>
		/// SpinButtonUIElement Constructor method.
		/// </summary>
		/// <param name="orientation">Indicates whether the spin button should be shown vertically or horizontally.</param>
		/// <param name="parent">Parent Element.</param>
		/// <param name="autoRepeatDelay">Interval of each repeated event in ms.</param>
		/// <param name="initialDelay">Time before the first repeated event is fired.</param>
        /// <param name="spinButtons">Indicated what types of buttons should be displayed for firing custom events.</param>
		public SpinButtonUIElement(Orientation orientation, UIElement parent,
			int autoRepeatDelay, int initialDelay, SpinButtonTypes spinButtons
			) : base(parent)
		{
			this.spinButtons = spinButtons;
			this.orientation = orientation;
			this.initialDelay = initialDelay;
			this.autoRepeatDelay = autoRepeatDelay;
			this.ResetSpinButtons();
		}
		#endregion Constructors

		#region Properties

		#region IncrementSpinButton

		/// <summary>
		/// Returns the 'IncrementItem' spin button element. This property can return null just in case the SpinButtonTypes does not include the NextOrPreviousItem SpinButtonType.
		/// </summary>
		protected SpinScrollButtonUIElement IncrementSpinButton
		{
			get
			{
				return this.buttonInc;
			}
		}
		#endregion IncrementSpinButton

		#region DecrementSpinButton

		/// <summary>
		/// Returns the 'DecrementItem' spin button element. This property can return null just in case the SpinButtonTypes does not include the NextOrPreviousItem SpinButtonType.
		/// </summary>
		protected SpinScrollButtonUIElement DecrementSpinButton
		{
			get
			{
				return this.buttonDec;
			}
		}
		#endregion DecrementSpinButton

		#region IncrementPageSpinButton

		/// <summary>
		/// Returns the 'IncrementPage' spin button element. This property can return null just in case the SpinButtonTypes does not include the NextOrPreviousPage SpinButtonType.
		/// </summary>
		protected SpinScrollButtonUIElement IncrementPageSpinButton
		{
			get
			{
				return this.buttonPageInc;
			}
		}
		#endregion IncrementPageSpinButton

		#region DecrementPageSpinButton

		/// <summary>
		/// Returns the 'DecrementPage' spin button element. This property can return null just in case the SpinButtonTypes does not include the NextOrPreviousPage SpinButtonType.
		/// </summary>
		protected SpinScrollButtonUIElement DecrementPageSpinButton
		{
			get
			{
				return this.buttonPageDec;
			}
		}
		#endregion DecrementPageSpinButton

		#region MinSpinButton

		/// <summary>
		/// Returns the 'FirstValue' spin button element. This property can return null just in case the SpinButtonTypes does not include the FirstOrLast SpinButtonType.
		/// </summary>
		protected SpinScrollButtonUIElement MinSpinButton
		{
			get
			{
				return this.buttonMin;
			}
		}
		#endregion MinSpinButton

		#region MaxSpinButton

		/// <summary>
		/// Returns the 'LastValue' spin button element. This property can return null just in case the SpinButtonTypes does not include the FirstOrLast SpinButtonType.
		/// </summary>
		protected SpinScrollButtonUIElement MaxSpinButton
		{
			get
			{
				return this.buttonMax;
			}
		}
		#endregion MaxSpinButton

		#region  Orientation	

		/// <summary>
		/// Indicates whether the spin button should be shown vertically or horizontally.
		/// </summary>
		public System.Windows.Forms.Orientation Orientation
		{
			get
			{
				return this.orientation;
			}
			set
			{
				if ( this.orientation == value )
					return;
				
				this.orientation = value;
				this.ResetSpinButtons();
			}
		}
		#endregion  Orientation

		#region SpinButtonTypes

		/// <summary>
		/// Specifies what types of buttons should be displayed for firing custom events.
		/// </summary>
		public SpinButtonTypes SpinButtonTypes
		{
			get
			{
				return this.spinButtons;
			}
			set				
			{
				if ( this.spinButtons != value )
				{
					this.spinButtons = value;

					this.ResetSpinButtons();

					// SSP 2/24/04 UWT189 - Unit Testing
					// DirtyChildElements forces the child elements to be positioned. If we are in drawing mode
					// then we will be drawing the child element after this change. So it gets positioned anyways.
					// Therefore we should only force the positioning in non-drawing mode.
					//
					this.DirtyChildElements( !this.IsDrawing );
				}
			}
		}

		#endregion SpinButtonTypes

		#endregion Properties

		#region Base Class Overrides/Overidables

		/// <summary>
		/// Resets the spin buttons.
		/// </summary>
		protected void ResetSpinButtons( )
		{
			// SSP 4/16/03 - Appearance Related Changes
			//
			bool isVertical = this.Orientation == Orientation.Vertical;
			ScrollButton increment = isVertical ? ScrollButton.Up : ScrollButton.Right;
			ScrollButton decrement = isVertical ? ScrollButton.Down : ScrollButton.Left;

			// Set up the next or previous item spin buttons
			//
			if ( (this.SpinButtonTypes & SpinButtonTypes.NextOrPreviousItem) != 0 )
			{
				this.CreateSpinButtonElement( ref this.buttonInc, increment, SpinButtonTypes.NextOrPreviousItem );
				this.CreateSpinButtonElement( ref this.buttonDec, decrement, SpinButtonTypes.NextOrPreviousItem );
			}
			else
			{
				this.DestroySpinButtonElement( ref this.buttonInc );
				this.DestroySpinButtonElement( ref this.buttonDec );
			}

            // Set up the next or previous page spin buttons
			//
			if ( (this.SpinButtonTypes & SpinButtonTypes.NextOrPreviousPage) != 0 )
			{
				this.CreateSpinButtonElement( ref this.buttonPageInc, increment, SpinButtonTypes.NextOrPreviousPage );
				this.CreateSpinButtonElement( ref this.buttonPageDec, decrement, SpinButtonTypes.NextOrPreviousPage );
			}
			else
			{
				this.DestroySpinButtonElement( ref this.buttonPageInc );
				this.DestroySpinButtonElement( ref this.buttonPageDec );
			}

            // Set up the first/last item spin buttons
			//
			if ( (this.SpinButtonTypes & SpinButtonTypes.FirstOrLast) != 0 )
			{
				this.CreateSpinButtonElement( ref this.buttonMax, increment, SpinButtonTypes.FirstOrLast );
				this.CreateSpinButtonElement( ref this.buttonMin, decrement, SpinButtonTypes.FirstOrLast );

				this.buttonMax.AutoScrollEnabled = false;
				this.buttonMin.AutoScrollEnabled = false;
			} 
			else
			{
				this.DestroySpinButtonElement( ref this.buttonMax );
				this.DestroySpinButtonElement( ref this.buttonMin );
			}
		}

		/// <summary>
		/// This method can be overridden in order to create custom scroll button element
		/// SpinButtonUIElement.PositionChildElements method.
		/// </summary>
		/// <param name="direction">Direction of the spin button element.</param>
		/// <param name="autoRepeatDelay">Interval of each repeated event in ms.</param>
		/// <param name="initialDelay">Time before the first repeated event is fired.</param>
		/// <param name="buttonType">Specifies what limit does this button when spinning. Whether it spins to the end value or to the next or previous page, etc... </param>
		/// <returns></returns>
		protected virtual SpinScrollButtonUIElement CreateSpinScrollButton( ScrollButton direction, int autoRepeatDelay, int initialDelay, SpinButtonTypes buttonType )
		{
			return new SpinScrollButtonUIElement( this, direction, autoRepeatDelay, initialDelay, buttonType );
		}

		// SSP 4/16/03 - Appearance Related Changes
		// Added CreateSpinButtonElement method.
		//
		private void CreateSpinButtonElement( ref SpinScrollButtonUIElement spinButton, ScrollButton direction, SpinButtonTypes spinButtonType )
		{

			if ( null == spinButton )
			{
				spinButton = this.CreateSpinScrollButton( direction, this.autoRepeatDelay, this.initialDelay, spinButtonType );

				spinButton.ElementClick += this.ElementClickHandler;
			}
			else
			{
				spinButton.Initialize( direction, this.autoRepeatDelay, this.initialDelay );

				// SSP 4/16/03 - Appearance Related Changes
				// Set the spin button type on the spin button.
				//
				spinButton.SpinButtonType = spinButtonType;
			}

			// SSP 12/16/04 UWC193
            // CanSpin now also takes into account whether or not the editor is visible.
            // 
			spinButton.Enabled = this.CanSpin( direction, spinButtonType );
		}

		// SSP 4/16/03 - Appearance Related Changes
		// Added DestroySpinButtonElement method.
		//
		private void DestroySpinButtonElement( ref SpinScrollButtonUIElement spinButton )
		{
			if ( null == spinButton )
				return;

			spinButton.ElementClick -= this.ElementClickHandler;

			// Set Enabled to false even though we're setting to null below in order to
			// force repaint in case this is a popup spin button that has the mouse over it.
			// We have to do it here before we set the button to null because the element's
			// Enabled property setter needs to Control.FromChildHandle which will return
			// null after the button has been set to null.
			// 
			spinButton.Enabled = false;

			spinButton = null;
		}

		/// <summary>
		/// Initializes the appearance structure with the default appearance values.
		/// </summary>
		/// <param name="appearance">The appearance which to initialize.</param>
		/// <param name="requestedPropFlags">Specifies which properties to resolve.</param>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedPropFlags)
		{
			if ( !appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) &&
				0 != ( requestedPropFlags & AppearancePropFlags.BackColor ) )
			{
				appearance.BackColor = SystemColors.Control;
				requestedPropFlags &= ~AppearancePropFlags.BackColor;
			}

			// SSP 1/4/02 UWCD-60
			// Added support for foreground color.
			//
			if ( !appearance.HasPropertyBeenSet( AppearancePropFlags.ForeColor ) &&
				0 != ( requestedPropFlags & AppearancePropFlags.ForeColor ) )
			{
				appearance.ForeColor = SystemColors.ControlText;
				requestedPropFlags &= ~AppearancePropFlags.ForeColor;
			}
		}

		/// <summary>
		/// Positions the child elements of the SpinButtonUIElement.
		/// </summary>
		protected override void PositionChildElements()
		{
			this.ChildElements.Clear();

			// Get our region for children to reside in
			//
			Rectangle rectInside = this.RectInsideBorders;

			if ( rectInside.Width > 0 && rectInside.Height > 0 )
			{
				// SSP 4/16/03 - Appearance Related Changes
				// Added support for providing additional SpinButtonTypes via 
				// SpinButtonTypes property.
				//
				bool incDecItem = 0 != ( SpinButtonTypes.NextOrPreviousItem & this.SpinButtonTypes );
				bool incDecPage = 0 != ( SpinButtonTypes.NextOrPreviousPage & this.SpinButtonTypes );
				bool firstLast = 0 != ( SpinButtonTypes.FirstOrLast & this.SpinButtonTypes );
				
				// Number of buttons to position.
				int buttonCount = 0;

				if ( incDecItem )
					buttonCount += 2;

				if ( incDecPage )
					buttonCount += 2;

				if ( firstLast )
					buttonCount += 2;

				UIElement containedElement = this.ContainedElement;

				if ( 0 == buttonCount && null == containedElement )
					return;

				bool vertical = this.orientation == Orientation.Vertical;

				int workExtent = vertical ? rectInside.Height : rectInside.Width;
				int containedExtent = 0;
				
				// If there is an element to be positioned in the element then we want to
				// give back half the remaining space to it.
				// 
				if ( null != containedElement )
					containedExtent = this.GetContainedElementExtent( buttonCount, workExtent );

				if ( buttonCount > 0 )
				{
					// Determine the width/height for each button
					//
					// SSP 4/16/03 - Appearance Related Changes
					// Since now we are providing the ability to remove either the incDecPage or
					// incDecItem or firstOrLast buttons, theses part of the code should use
					// buttonCount instead of 6 for hard-coded buttons.
					//
					int remainingExtent = workExtent - containedExtent;
					int btnExtent = remainingExtent / buttonCount;

					
					// SSP 9/4/03 UWE536
					// Added extraExtent.
					// 
					int extraExtent = 0;

					// Determine the size for each button
					//
					Size btnSize = vertical ? new Size( rectInside.Width, btnExtent ) : new Size( btnExtent, rectInside.Height );

					// Minimum buttons, up by itembox item, down by item box item, up one item,
					// down one item, one up one down page (min width only)
					//
					// SSP 4/16/03 - Appearance Related Changes
					// Added support for providing additional SpinButtonTypes via SpinButtonTypes property.
					//
					
					// first or last
					if ( firstLast )
					{
						this.AddButton( this.buttonMin, vertical, !vertical, ref rectInside, btnSize, ref extraExtent );
						this.AddButton( this.buttonMax, vertical, vertical, ref rectInside, btnSize, ref extraExtent );
					}

					// prev or next page
					if ( incDecPage )
					{
						this.AddButton( this.buttonPageDec, vertical, !vertical, ref rectInside, btnSize, ref extraExtent );
						this.AddButton( this.buttonPageInc, vertical, vertical, ref rectInside, btnSize, ref extraExtent );
					}

					// prev or next item
					if ( incDecItem )
					{
						this.AddButton( this.buttonDec, vertical, !vertical, ref rectInside, btnSize, ref extraExtent );
						this.AddButton( this.buttonInc, vertical, vertical, ref rectInside, btnSize, ref extraExtent );
					}
				}

				if ( rectInside.Width > 0 && rectInside.Height > 0 && null != containedElement )
				{
					containedElement.Rect = rectInside;
					this.ChildElements.Add( containedElement );
				}
			}
		}

		private void AddButton( SpinScrollButtonUIElement element, bool vertical, bool near, ref Rectangle workRect, Size size, ref int extraExtent )
		{
			// SSP 4/16/03 - Appearance Related Changes
			// This can happen if no button of that type exists.
			//
			if ( null == element )
				return;

			Rectangle elementRect;

			if ( vertical )
			{
				if ( extraExtent > 0 )
				{
					size.Height++;
					extraExtent--;
				}

				if ( near )
				{
					elementRect	= new Rectangle( workRect.Left, workRect.Top, size.Width, size.Height );
					workRect.Y += size.Height;
					workRect.Height -= size.Height;
				}
				else
				{
					elementRect	= new Rectangle( workRect.Left, workRect.Bottom - size.Height, size.Width, size.Height );
					workRect.Height -= size.Height;
				}
			}

			// SSP 4/16/03 - Appearance Related Changes.
			// OtherWise we end up with buttons which are still height * fontHeight wide
			// even though the specific button sides are being changed.
			//
			else 
			{
				if ( extraExtent > 0 )
				{
					size.Width++;
					extraExtent--;
				}

				if ( near )
				{
					elementRect	= new Rectangle( workRect.Left, workRect.Top, size.Width, size.Height );
					workRect.X += size.Width;
					workRect.Width -= size.Width;
				}
				else
				{
					elementRect	= new Rectangle( workRect.Right - size.Width, workRect.Top, size.Width, size.Height );
					workRect.Width -= size.Width;
				}
			}

            // SSP 2/8/05 - BR02266 & BR01664
            // Moved the CanSpin call from before the if-else to here after the size has been assigned 
            // rather than before because when spinning a contained editor's can spin calls might get
            // different values based on the currently resolved value which is only determined after
            // being assigned the size.
            //
			element.Enabled = this.CanSpin( element.Direction, element.SpinButtonType );

			element.Rect = elementRect;
			this.ChildElements.Add( element );
		}

		// SSP 5/17/07 BR22952 - Optimizations
		// Cache the role in a member variable.
		// Overrode UIRole.
		//
		/// <summary>
		/// Returns the role associated with this element.
		/// </summary>
		public override Infragistics.Win.AppStyling.UIRole UIRole
		{
			get
			{
				if ( this.roleCache.IsEmpty )
					this.roleCache = new AppStyling.UIRoleCache( this, "SpinButton" );
				
				return this.roleCache.Role;
			}
		}

		#endregion Base Class Overrides/Overidables

		#region Spin Button Events

		private UIElementEventHandler ElementClickHandler
		{
			get
			{
				if ( null == this.uiElementEventHandler )
					this.uiElementEventHandler = new UIElementEventHandler( this.OnElementClick );

				return this.uiElementEventHandler;
			}
		}

		private void OnElementClick( object sender, UIElementEventArgs e )
		{
			SpinScrollButtonUIElement button = e.Element as SpinScrollButtonUIElement;

			if ( null == button )
				return;

			if ( SpinButtonTypes.NextOrPreviousItem == button.SpinButtonType )
				this.SpinButtonClick( button.Direction );
			else
				this.SpinButtonClick( button.Direction, button.SpinButtonType );

			// Update the enabled state of the buttons after the spin.
			//
			if ( null != this.buttonDec )
				this.buttonDec.Enabled = this.CanSpin( this.buttonDec.Direction );

			if ( null != this.buttonInc )
				this.buttonInc.Enabled = this.CanSpin( this.buttonInc.Direction );

			if ( null != this.buttonMax )
				this.buttonMax.Enabled = this.CanSpin( this.buttonMax.Direction, this.buttonMax.SpinButtonType );

			if ( null != this.buttonMin )
				this.buttonMin.Enabled = this.CanSpin( this.buttonMin.Direction, this.buttonMin.SpinButtonType );

			if ( null != this.buttonPageDec )
				this.buttonPageDec.Enabled = this.CanSpin( this.buttonPageDec.Direction, this.buttonPageDec.SpinButtonType );

			if ( null != this.buttonPageInc )
				this.buttonPageInc.Enabled = this.CanSpin( this.buttonPageInc.Direction, this.buttonPageInc.SpinButtonType );
		}

		/// <summary>
		/// Called when a next or previous item spin button is clicked.
		/// </summary>
		/// <param name="direction">The direction of the clicked button.</param>
		protected virtual void SpinButtonClick( ScrollButton direction )
		{
			this.SpinButtonClick( direction, SpinButtonTypes.NextOrPreviousItem );
		}

		/// <summary>
		/// Returns true if the next or previous item button can spin in the given direction.
		/// </summary>
		/// <param name="direction">The direction of the button.</param>
		protected virtual bool CanSpin( ScrollButton direction )
		{
			return this.CanSpin( direction, SpinButtonTypes.NextOrPreviousItem );
		}

		/// <summary>
		/// Called when a spin button is clicked.
		/// </summary>
		/// <param name="direction">The direction of the clicked button.</param>
		/// <param name="buttonType">The type of the clicked button.</param>
		protected virtual void SpinButtonClick( ScrollButton direction, SpinButtonTypes buttonType )
		{
		}

		/// <summary>
		/// Returns true if the button of the given type can spin in the given direction.
		/// </summary>
		/// <param name="direction">The direction of the button.</param>
		/// <param name="buttonType">The type of the button.</param>
		protected virtual bool CanSpin( ScrollButton direction, SpinButtonTypes buttonType )
		{
			return true;
		}

		#endregion Spin Button Events

		#region Drawing

		/// <summary>
		/// Gets the button style.
		/// </summary>
		protected internal virtual UIElementButtonStyle ButtonStyle
		{
			get
			{
				return Infragistics.Win.AppStyling.StyleUtilities.GetResolvedButtonStyle( this, UIElementButtonStyle.Default, UIElementButtonStyle.Button );
			}
		}

		/// <summary>
		/// Draws a spin button using visual styles. Returns true if the button was drawn.
		/// </summary>
		/// <param name="drawParams">The draw parameters.</param>
		protected internal virtual bool DrawThemedSpinButton( ref UIElementDrawParams drawParams )
		{
			return this.DrawSpinButton( ref drawParams, true );
		}

		/// <summary>
		/// Draws the foreground of a spin button. Returns true if the foreground was drawn.
		/// </summary>
		/// <param name="drawParams">The draw parameters.</param>
		protected internal virtual bool DrawSpinButtonForeground( ref UIElementDrawParams drawParams )
		{
			return this.DrawSpinButton( ref drawParams, false );
		}

		private bool DrawSpinButton( ref UIElementDrawParams drawParams, bool themed )
		{
			SpinScrollButtonUIElement button = drawParams.Element as SpinScrollButtonUIElement;

			if ( null == button )
				return false;

			UIElementButtonState buttonState = button.ButtonState;
			Size imageOffsetSize = DrawCache.GetButtonImageOffset( buttonState, this.ButtonStyle, button.ButtonType );
			Point imageOffset = new Point( imageOffsetSize.Width, imageOffsetSize.Height );

			// Pick the arrow image from the resource strip.
			//
			Rectangle sourceRect = Rectangle.Empty;

			switch ( button.SpinButtonType )
			{
				case SpinButtonTypes.FirstOrLast:
					sourceRect = new Rectangle( 22, 0, 11, 11 );
					break;
				case SpinButtonTypes.NextOrPreviousItem:
				case SpinButtonTypes.Previous:
				case SpinButtonTypes.Next:
					sourceRect = new Rectangle( 0, 0, 11, 11 );
					break;
				case SpinButtonTypes.NextOrPreviousPage:
				case SpinButtonTypes.PreviousPage:
				case SpinButtonTypes.NextPage:
					sourceRect = new Rectangle( 11, 0, 11, 11 );
					break;
			}

			if ( themed )
				sourceRect.X += 33;

			// The images point left, so rotate them according to the direction.
			//
			float angle = 0f;

			switch ( button.Direction )
			{
				case ScrollButton.Up:
					angle = 90f;
					break;
				case ScrollButton.Down:
					angle = 270f;
					break;
				case ScrollButton.Left:
					break;
				case ScrollButton.Right:
					angle = 180f;
					break;
			}

			ImageAttributes attributes = new ImageAttributes( );

			ColorMap transparentMap = new ColorMap( );
			transparentMap.OldColor = Color.Magenta;
			transparentMap.NewColor = Color.Transparent;

			ColorMap foreColorMap = new ColorMap( );
			foreColorMap.OldColor = Color.Black;
			foreColorMap.NewColor = button.Enabled ? SystemColors.ControlText : SystemColors.GrayText;

			ColorMap secondaryColorMap = new ColorMap( );
			secondaryColorMap.OldColor = Color.Lime;
			secondaryColorMap.NewColor = foreColorMap.NewColor;

			attributes.SetRemapTable( new ColorMap[] { foreColorMap, transparentMap, secondaryColorMap } );

			Rectangle buttonRect = button.Rect;
			Rectangle imageRect = sourceRect;

			if ( imageRect.Width > buttonRect.Height )
				return false;

			if ( imageRect.Width > buttonRect.Width )
				return false;

			if ( themed )
			{
				Orientation thumbOrientation = button.Direction == ScrollButton.Left || button.Direction == ScrollButton.Right
					? Orientation.Horizontal
					: Orientation.Vertical;

				if ( !XPThemes.ScrollBar.DrawScrollThumb( thumbOrientation, ref drawParams, buttonRect, drawParams.InvalidRect, buttonState, false ) )
					return false;
			}

			DrawUtility.AdjustHAlign( HAlign.Center, ref imageRect, buttonRect );
			DrawUtility.AdjustVAlign( VAlign.Middle, ref imageRect, buttonRect );

			if ( !imageOffset.IsEmpty )
				imageRect.Offset( imageOffset );

			GraphicsTransform transform = null;

			try
			{
				Image image = drawParams.AppearanceData.Image as Image;

				if ( null != image )
				{
					drawParams.DrawImage( image, imageRect, true, attributes, true );
					return true;
				}

				PointF center;

				if ( angle == 180f )
					center = new PointF( imageRect.Left + imageRect.Width / 2f, imageRect.Top + imageRect.Height / 2f );
				else
					center = new PointF( imageRect.Left + imageRect.Width / 2, imageRect.Top + imageRect.Height / 2 );

				if ( angle != 0f )
				{
					transform = GraphicsTransform.CacheGraphicsTransform( drawParams.Graphics, true );
					GraphicsTransform.RotateGraphicsAt( drawParams.Graphics, angle, center );
				}

				drawParams.DrawImageResource( "Infragistics.Win.Tabs.ButtonsImages.bmp", typeof( SpinButtonUIElement ), sourceRect, imageRect, attributes );
			}
			finally
			{
				if ( null != transform )
					transform.Dispose( );

				if ( null != attributes )
					attributes.Dispose( );
			}

			return true;
		}

		#endregion Drawing

		#region Contained Element

		/// <summary>
		/// Returns an element that is positioned in the space not used by the buttons.
		/// </summary>
		protected virtual UIElement ContainedElement
		{
			get
			{
				return null;
			}
		}

		/// <summary>
		/// Returns the extent to give to the contained element.
		/// </summary>
		/// <param name="buttonCount">Number of buttons to position.</param>
		/// <param name="totalExtent">Total available extent.</param>
		protected virtual int GetContainedElementExtent( int buttonCount, int totalExtent )
		{
			return 0;
		}

		#endregion Contained Element
	}

	#endregion // SpinButtonUIElement
}
