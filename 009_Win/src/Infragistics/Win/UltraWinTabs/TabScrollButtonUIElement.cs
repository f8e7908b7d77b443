using System.Windows.Forms;
using System.Drawing;
using System.Windows.Forms.Design;
using Infragistics.Win;
using Infragistics.Win.UltraWinScrollBar;

namespace Infragistics.Win.UltraWinTabs
{
	/// <summary>
	/// SpinButtonUIElement derived element that is used for the scroll button elements of the tabmanager.
	/// </summary>
	public class TabScrollButtonUIElement : SpinButtonUIElement
	{
		ScrollBarUIElement scrollBarElement;
		private System.Windows.Forms.AccessibleObject accessibleObject;

		/// <summary>
		/// Intializes a new instance of a TabScrollButtonUIElement.
		/// </summary>
		/// <param name="orientation">The orientation of the scroll button UIElement.</param>
		/// <param name="parent">The parent UIElement.</param>
		public TabScrollButtonUIElement( Orientation orientation, UIElement parent ) : this( orientation, parent, 100, 400 )
		{
		}

		/// <summary>
		/// Intializes a new instance of a TabScrollButtonUIElement.
		/// </summary>
		/// <param name="orientation">The orientation of the scroll button UIElement.</param>
		/// <param name="parent">The parent UIElement.</param>
		/// <param name="autoRepeatDelay">The autoRepeat delay for the scroll button</param>
		/// <param name="initialDelay">The initial delay for the scroll button.</param>
		public TabScrollButtonUIElement( Orientation orientation, UIElement parent, int autoRepeatDelay, int initialDelay ) : base( orientation, parent, autoRepeatDelay, initialDelay )
		{
		}

		/// <summary>
		/// Returns the associated TabManager object.
		/// </summary>
		public TabManager TabManager
		{
			get { return this.GetContext( typeof(TabManager), true ) as TabManager; }
		}

		/// <summary>
		/// Internal method to return the button style. 
		/// </summary>
		protected internal override UIElementButtonStyle ButtonStyle
		{ get { return ( this.TabManager != null ) ? TabManager.ScrollButtonStyleResolved : base.ButtonStyle ; } }

		/// <summary>
		/// Returns the UIElement contained between the spin buttons.
		/// </summary>
		protected override UIElement ContainedElement
		{
			get 
			{
				return ( ( TabManager.ScrollButtonTypesResolved & ScrollButtonTypes.Thumb ) == 0 ) ? null : ScrollBarElement;
			}
		}

		/// <summary>
		/// Returns the ScrollBarUIElement the TabScrollButtonUIElement contains
		/// </summary>
		private ScrollBarUIElement ScrollBarElement
		{get
		 {
			if ( scrollBarElement == null && this.TabManager != null )
				scrollBarElement = new ScrollBarUIElement( this, TabManager.ScrollBarInfo );

			// Thumb button style thinks its BorderColor should be set to DarkColor... 
			// in order to fix that i should Borrow from the TabManager's ui and set it to the correct value.
			TabManager.ScrollBarInfo.ButtonStyle = TabManager.ScrollThumbButtonStyle;

			return scrollBarElement;
		}}	

		/// <summary>
		/// Handler for the spin button click.
		/// </summary>
		/// <param name="direction">The scroll button that was clicked.</param>
		/// <param name="spinButtonType">The type of the spin button.</param>
		protected override void SpinButtonClick( ScrollButton direction, SpinButtonTypes spinButtonType )
		{
			TabManager tm = this.TabManager;
			if ( tm == null || tm.Disposed )
				return;

			tm.Spin( direction, spinButtonType );
        }

		/// <summary>
		/// Returns true if the TabManager can spin the tabs.
		/// </summary>
		/// <param name="direction">The spin direction.</param>
		/// <param name="spinButtonType">The type of the spin button.</param>
		/// <returns>True if the tabs can be spun, otherwise false.</returns>
		protected override bool CanSpin( ScrollButton direction, SpinButtonTypes spinButtonType )
		{
			TabManager tm = this.TabManager;
			if ( tm == null || tm.Disposed )
				return false;

			return tm.CanSpin( direction, spinButtonType );
		}

		/// <summary>
		/// Resets the UIElement..
		/// </summary>
		/// <param name="orientation">New Orientation for the ScrollButton</param>
		internal void Reset( Orientation orientation )
		{
			this.Orientation = orientation;
		}

		/// <summary>
		/// Internal method to initialize the appearance of the element.
		/// </summary>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			TabManager tm = this.TabManager;
			if ( tm != null )
				tm.ResolveScrollButtonAppearance( ref appearance, ref requestedProps );

			if ( ( requestedProps & AppearancePropFlags.BackColor ) > 0
				&& !appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
			{
				appearance.BackColor = Color.Transparent;
				requestedProps &= ~AppearancePropFlags.BackColor;
			}
		}

		/// <summary>
		/// Internal method to draw the spin button using the XP themes.
		/// </summary>
		/// <param name="drawParams">The UIElementDrawParams used to draw this element.</param>
		/// <returns></returns>
		protected internal override bool DrawThemedSpinButton( ref UIElementDrawParams drawParams )
		{
			SpinScrollButtonUIElement spinElement = drawParams.Element as SpinScrollButtonUIElement;

			if ( spinElement != null )
			{
				Orientation orientation = ( spinElement.Direction == ScrollButton.Left ||
					spinElement.Direction == ScrollButton.Right ) ?  Orientation.Horizontal : Orientation.Vertical;

                // Draw the thumb first, then the arrow on top of it.
                //
				Rectangle thumbRect = spinElement.Rect; 

				bool ret = XPThemes.ScrollBar.DrawScrollThumb( orientation, ref drawParams, thumbRect, drawParams.InvalidRect, spinElement.ButtonState, false );

				if ( !ret )
					return false;

				this.TabManager.DrawScrollButton( ref drawParams, thumbRect, spinElement.SpinButtonType, spinElement.Direction, true, Point.Empty );

				return true;

			}
			return base.DrawThemedSpinButton( ref drawParams );
		}

		/// <summary>
		/// Internal method to draw the foreground of the scroll button.
		/// </summary>
		/// <param name="drawParams">The UIElementDrawParams used to draw this element.</param>
		/// <returns></returns>
		protected internal override bool DrawSpinButtonForeground( ref UIElementDrawParams drawParams )
		{
			SpinScrollButtonUIElement spinElement = drawParams.Element as SpinScrollButtonUIElement;

			if ( spinElement != null )
			{
			 
				Size size = DrawCache.GetButtonImageOffset( spinElement.ButtonState, ButtonStyle, spinElement.ButtonType );

				Point offsetPt = new Point( size.Width, size.Height );
                
				this.TabManager.DrawScrollButton( ref drawParams, spinElement.Rect, spinElement.SpinButtonType, spinElement.Direction, false, offsetPt );

				return true;
			}

			return false;
		}

		/// <summary>
		/// Called to position the child elements of this element.
		/// </summary>        
		protected override void PositionChildElements()
		{
			base.PositionChildElements();

			foreach( UIElement child in this.ChildElements )
			{
				if ( child is SpinScrollButtonUIElement )
					child.ToolTipItem = TabManager.ToolTipProvider;
			}
		}

		/// <summary>
		/// Calculates the ideal size of the ScrollBarUIElement.
		/// </summary>
		/// <param name="buttonCount">The count of buttons on the scrollbar.</param>
		/// <param name="totalExtent">The total extent of the scrollbar.</param>
		/// <returns></returns>
		protected override int GetContainedElementExtent( int buttonCount, int totalExtent )
		{
			return TabManager == null ? 0 : TabManager.ScrollTrackExtentResolved;
		}

		/// <summary>
		/// Called to create an instance of AccessibleObject
		/// </summary>
		/// <returns></returns>
		protected virtual AccessibleObject CreateAccessibilityInstance()
		{
			AccessibleRole role = AccessibleRole.SpinButton;
			if ( ( TabManager.ScrollButtonTypesResolved | ScrollButtonTypes.Thumb ) == ScrollButtonTypes.Thumb )
			{
				role = AccessibleRole.ScrollBar;
			}
			return new UIElementAccessibleObject( this, role, "TabScrollButton Area" ).AccessibleObject;
		}

		/// <summary>
		/// Provides accessibility information about the UIElement
		/// </summary>
		public override AccessibleObject AccessibilityInstance
		{
			get
			{
				if ( accessibleObject == null )
					accessibleObject = this.CreateAccessibilityInstance();
				return accessibleObject;
			}
		}

		/// <summary>
		/// Indicates whether the underlying element should be considered an accessible element
		/// </summary>
		public override bool IsAccessibleElement
		{
			get { return true; }
		}
	}
}
