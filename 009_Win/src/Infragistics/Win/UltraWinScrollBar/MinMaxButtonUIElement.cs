using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinScrollBar;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinScrollBar
{
	/// <summary>
	/// UIElement object that represents a min/max button of a scrollbar. It performs the
	/// drawing and appearance resolution for the button.
	/// </summary>
	public class MinMaxButtonUIElement : ButtonUIElementBase
	{
		private ScrollButton direction;

		/// <summary>
		/// CAUTION: Do not call this constructor directly
		/// </summary>
		/// <param name="parent">The parent UIElement</param>
		/// <param name="direction">The direction associated with the button.</param>
		public MinMaxButtonUIElement( ScrollBarUIElement parent, ScrollButton direction )
			: base( parent )
		{
			// save parameters
			this.direction = direction;
		}

		/// <summary>
		/// Resets the direction to a possibly new value.
		/// </summary>
		/// <param name="direction">The direction associated with the new element.</param>
		protected internal void Reset( ScrollButton direction )
		{
			// save the orientation
			this.direction = direction;
		}


		/// <summary>
		/// Returns the direction that this button can scroll the scrollbar thumb.
		/// </summary>
		public ScrollButton Direction
		{
			get
			{
				return this.direction;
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

				if (null != styleInfo)
					return styleInfo.ButtonStyleResolved;

				return base.ButtonStyle;
			}
		}

		private ScrollBarInfo ScrollInfo
		{
			get
			{
				return ((ScrollBarUIElement)GetAncestor( typeof( ScrollBarUIElement ) )).ScrollInfo;
			}
		}

		private ScrollBarLook ScrollLook
		{
			get
			{
				return ((ScrollBarUIElement)GetAncestor( typeof( ScrollBarUIElement ) )).ScrollLook;
			}
		}
		
		private ScrollBarItem ScrollBarItem
		{
			get
			{
				switch (this.Direction)
				{
					case System.Windows.Forms.ScrollButton.Up:
						return Infragistics.Win.UltraWinScrollBar.ScrollBarItem.MinMaxUp;
					case System.Windows.Forms.ScrollButton.Down:
						return Infragistics.Win.UltraWinScrollBar.ScrollBarItem.MinMaxDown;
					case System.Windows.Forms.ScrollButton.Left:
						return Infragistics.Win.UltraWinScrollBar.ScrollBarItem.MinMaxLeft;
					case System.Windows.Forms.ScrollButton.Right:
						return Infragistics.Win.UltraWinScrollBar.ScrollBarItem.MinMaxRight;
					
						default:
						return Infragistics.Win.UltraWinScrollBar.ScrollBarItem.MinMaxUp;
				}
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
		/// Draws the foreground of the button. Overrides the base implementation to call
		/// solely DrawArrowIndicator.
		/// </summary>
		/// <param name="drawParams">Specifies the <see cref="UIElementDrawParams"/> for the operation.</param>
		protected override void DrawForeground(ref UIElementDrawParams drawParams)
		{
			if (drawParams.AppearanceData.Image is System.Drawing.Image)
				return;

			Rectangle bounds = this.Rect;

			drawParams.DrawArrowIndicator(this.direction, bounds, bounds.Size, this.ButtonState, this.ButtonStyle, this.ButtonType, true, true);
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
		/// This method will notify the element that the left mouse button has been
		/// clicked. The Default implementation activates the element if it is
		/// activateable and also sets the focus to the control if it is not already
		/// focused.
		/// </summary>
		protected internal override void OnClick()
		{
			if ( this.leftButtonDown == true )
				this.FireClickEvent();
		}

		/// <summary>
		/// Draws the element in the themed style.
		/// </summary>
		/// <param name="drawParams">Reference to <see cref="UIElementDrawParams"/> structure.</param>
		/// <returns>Returns true if the element was succeessfully drawn using the 
		/// current theme.</returns>
		protected override bool DrawTheme(ref UIElementDrawParams drawParams)
		{

			ScrollBarInfo info = this.ScrollInfo;

			if ( null == info )
				return false;

			bool drawn = XPThemes.ScrollBar.DrawScrollThumb(info.Orientation, ref drawParams, this.Rect, drawParams.InvalidRect, this.ButtonState, false);

			if ( drawn == true )
			{
				this.DrawImage( ref drawParams );

				this.DrawForeground( ref drawParams );
			}

			return drawn;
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

		#region OverlayOrientation

		/// <summary>
		/// Returns the orientation of the element for overlay purposes (e.g. using a named border style)
		/// </summary>
		internal override Orientation OverlayOrientation
		{
			get { return Orientation.Vertical; }
		}
		#endregion //OverlayOrientation
	}
}
