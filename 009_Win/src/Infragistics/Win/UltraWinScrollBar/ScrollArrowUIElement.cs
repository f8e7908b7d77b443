using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinScrollBar;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinScrollBar
{
	/// <summary>
	/// UIElement object that represents an arrow button of a scrollbar. It performs the
	/// drawing and appearance resolution for the button.
	/// </summary>
	public class ScrollArrowUIElement : ScrollButtonUIElement
	{
		
		private ScrollButton scrollButton;

		/// <summary>
		/// CAUTION: Do not call this constructor directly
		/// </summary>
		/// <param name="parent">The parent UIElement</param>
		/// <param name="scrollButtonType">The direction associated with the button.</param>
		public ScrollArrowUIElement( ScrollBarUIElement parent, ScrollButton scrollButtonType )
			: base( parent, scrollButtonType, 50, 200 )
		{
			// save parameters
			this.scrollButton    =  scrollButtonType;
		}
		
		/// <summary>
		/// Returns the direction that this button can scroll the scrollbar thumb.
		/// </summary>
		public ScrollButton Direction
		{
			get
			{
				return this.scrollButton;
			}
		}

		/// <summary>
		/// Returns the Style of a button.
		/// </summary>
		public override UIElementButtonStyle ButtonStyle 
		{ 
			get
			{
				ScrollBarStyleInfo styleInfo = this.StyleInfo;

				if ( null != styleInfo )
					return styleInfo.ButtonStyleResolved;

				// if there is no style info, we may be in the process of deserializing
				return ScrollBarInfo.GetButtonStyleResolved( this.ScrollInfo, this.GetComponentRole(), null, default(ScrollBarViewStyle) );
			}
		}

		#region DrawsImageBackground
		/// <summary>
		/// Returns true if the element draws its own continuous background for an image.
		/// </summary>
		protected override bool DrawsImageBackground
		{
			get
			{
				return true;
			}
		}
		#endregion //DrawsImageBackground

		private ScrollBarInfo ScrollInfo
		{
			get
			{
				return ((ScrollBarUIElement)GetAncestor( typeof( ScrollBarUIElement ) )).ScrollInfo;
			}
		}

		private ScrollBarItem ScrollBarItem
		{
			get
			{
				switch (this.Direction)
				{
					case ScrollButton.Up:
						return Infragistics.Win.UltraWinScrollBar.ScrollBarItem.ArrowUp;
					case ScrollButton.Left:
						return Infragistics.Win.UltraWinScrollBar.ScrollBarItem.ArrowLeft;
					case ScrollButton.Down:
						return Infragistics.Win.UltraWinScrollBar.ScrollBarItem.ArrowDown;
					case ScrollButton.Right:
						return Infragistics.Win.UltraWinScrollBar.ScrollBarItem.ArrowRight;
				}

				return Infragistics.Win.UltraWinScrollBar.ScrollBarItem.ArrowUp;
			}
		}

		private ScrollBarStyleInfo StyleInfo
		{
			get
			{
				return ((ScrollBarUIElement)this.GetAncestor(typeof(ScrollBarUIElement))).StyleInfo;
			}
		}

		/// <summary>
		/// Initializes the appearance the element.
		/// </summary>
		/// <param name="appearance"><see cref="AppearanceData"/> to initialize.</param>
		/// <param name="requestedProps">Specifies the properties that should be initialized</param>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			ScrollBarItem item = this.ScrollBarItem;
			this.StyleInfo.ResolveAppearance(item, this.ButtonState, ref appearance, ref requestedProps);

			base.InitAppearance(ref appearance, ref requestedProps);
		}

		/// <summary>
		/// Called when the mouse up message has been posted for this element.
		/// </summary>
		/// <param name="e">The event args..</param>
		/// <returns>Returns a value indicating whether the message should be sent to derived elements.</returns>
		protected internal override bool OnMouseUp( MouseEventArgs e )
		{
			// if we've been clicked, we want to stop the scroll.
			if (0 == (ButtonState & UIElementButtonState.MouseDown))
				return base.OnMouseUp(e);

			bool ret = base.OnMouseUp(e);

			ScrollBarInfo infoEnsureScrollBar = this.ScrollInfo;
			if (null != infoEnsureScrollBar)
				infoEnsureScrollBar.EndScroll();

			return ret;
		}

		/// <summary>
		/// Called when UIElement looses mouse capture because some other element has
		/// taken over or the users has lost focus.
		/// </summary>
		protected internal override void OnCaptureAborted()
		{
			if (0 == (ButtonState & UIElementButtonState.MouseDown))
			{
                base.OnCaptureAborted();
				return;
			}

			// call the base to change the state
            base.OnCaptureAborted();

			ScrollBarUIElement scrollBarElement = (ScrollBarUIElement)this.GetAncestor(typeof(ScrollBarUIElement));
			ScrollBarInfo info = scrollBarElement.ScrollInfo;

			if ( null != info )
				info.EndScroll();
			
			this.ResetButtonState();
			this.leftButtonDown = false;
		}

		#region DrawImage
		/// <summary>
		/// Draws the button image.
		/// </summary>
		/// <param name="drawParams">Reference to <see cref="UIElementDrawParams"/> structure.</param>
		protected override void DrawImage(ref UIElementDrawParams drawParams)
		{
			DrawScrollArrowImageHelper(ref drawParams);
		}
		#endregion //DrawImage

		/// <summary>
		/// Draws the foreground of the button. Base classes do this by using a TextRenderingInfo, but since
		/// this button only has arrows as the foreground, we will simply use the DrawParams object.
		/// </summary>
		/// <param name="drawParams">Specifies the <see cref="UIElementDrawParams"/> for the operation.</param>
		protected override void DrawForeground(ref UIElementDrawParams drawParams)
		{
			// Only draw the arrows if we don't have an image.
			//
			if (drawParams.AppearanceData.Image is System.Drawing.Image)
				return;

			base.DrawForeground(ref drawParams);
		}

		/// <summary>
		/// Draws the element in the themed style.
		/// </summary>
		/// <param name="drawParams">Reference to <see cref="UIElementDrawParams"/> structure.</param>
		/// <returns>Returns true if the element was succeessfully drawn using the 
		/// current theme.</returns>
		protected override bool DrawTheme(ref UIElementDrawParams drawParams)
		{
			return XPThemes.ScrollBar.DrawScrollButton( this.Direction, ref drawParams, this.Rect, drawParams.InvalidRect, this.ButtonState );
		}

		/// <summary>
		/// Inits default appearance for the element.
		/// </summary>
		/// <param name="appearanceData">The appearance data to initialize.</param>
		/// <param name="requestedProps">Specifies the properties that should be initialized.</param>
		protected override void InitializeDefaultAppearance( ref AppearanceData appearanceData, ref AppearancePropFlags requestedProps )
		{
			UIElementButtonStyle style = this.ButtonStyle;
			switch ( style )
			{
				case UIElementButtonStyle.Button3D:
				case UIElementButtonStyle.Button:
				case UIElementButtonStyle.Flat:
				case UIElementButtonStyle.Button3DOldStyle:
				case UIElementButtonStyle.ButtonSoft:
				case UIElementButtonStyle.WindowsXPCommandButton:
				case UIElementButtonStyle.OfficeXPToolbarButton:
					base.InitializeDefaultAppearance( ref appearanceData, ref requestedProps );
					break;
				case UIElementButtonStyle.VisualStudio2005Button:
					break;
			}

			// default the back color if it has not been resolved
			//
			if ((requestedProps & AppearancePropFlags.BackColor) == AppearancePropFlags.BackColor && !appearanceData.HasPropertyBeenSet(AppearancePropFlags.BackColor))
			{
				appearanceData.BackColor = SystemColors.Control;
				requestedProps &= ~AppearancePropFlags.BackColor;
			}
		}
		
		/// <summary>
		/// Notifies control that focus is needed to be set on
		/// the control since the element is activateable and
		/// got clicked.
		/// </summary>
		/// <param name="controlElement">The control element that would receive focus.</param>
		protected override void OnControlFocus( ref ControlUIElementBase controlElement )
		{
			// only set focus if the scroll info allows focus on click
			//
			if (!this.ScrollInfo.SetFocusOnClick)
				return;

			base.OnControlFocus(ref controlElement);
		}

		#region UIRole

		/// <summary>
		/// Returns the role object for this element.
		/// </summary>
		public override UIRole UIRole
		{
			get
			{
				return this.StyleInfo.GetRole(this.ScrollBarItem);
			}
		}
		#endregion // UIRole

		#region IsButtonStyleMouseActive

		// Forces the hot-tracking effect for the arrow element
		// when in one of these view styles.
		//
		/// <summary>
		/// Determines if the element is in a style that follows the standard mouse down behavior. 
		/// </summary>
		protected override bool IsButtonStyleMouseActive
		{
			get 
			{
				bool retVal = base.IsButtonStyleMouseActive;

				if (!retVal)
				{
					ScrollBarViewStyle viewStyle = this.StyleInfo.ViewStyleResolved;

					switch (viewStyle)
					{
						case ScrollBarViewStyle.ScenicRibbon:
						case ScrollBarViewStyle.ScenicRibbonDark:
						case ScrollBarViewStyle.ScenicRibbonLight:
                        case ScrollBarViewStyle.Classic8:
						retVal = true;
						break;
					}
				}

				return retVal;
			}
		}
		#endregion //IsButtonStyleMouseActive

		#region OverlayOrientation

		internal override Orientation OverlayOrientation
		{
			get { return Orientation.Vertical; }
		}
		#endregion //OverlayOrientation

		#region DrawBackColor
		/// <summary>
		/// Draws the back color for the element.
		/// </summary>
		protected override void DrawBackColor(ref UIElementDrawParams drawParams)
		{
			base.DrawBackColor(ref drawParams);

			// the scenic ribbon has a shadow along the edge between the arrow and
			// the start of the track.
			if (ScrollBarViewStyle.ScenicRibbon == this.StyleInfo.ViewStyleResolved)
			    ScrollTrackUIElement.DrawScenicRibbonScrollbarTrackShadow(ref drawParams, this.StyleInfo, this.RectInsideBorders);
		}
		#endregion //DrawBackColor
	}
}
