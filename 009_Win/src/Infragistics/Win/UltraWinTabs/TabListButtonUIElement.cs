using System;
using System.Drawing;

namespace Infragistics.Win.UltraWinTabs
{
	#region TabListButtonUIElement
	
	/// <summary>
	/// UIElement to represent a tab list button.
	/// </summary>
	public class TabListButtonUIElement : ButtonUIElementBase
	{
		#region Constructor

		/// <summary>
		/// Constructor for TabListButtonUIElement
		/// </summary>
		/// <param name="parent"></param>
		public TabListButtonUIElement( UIElement parent ) : base( parent )
		{
		}

		#endregion // Constructor

		#region Properties

		#region TabManager

		/// <summary>
		/// Gets the TabManager instance that's associated with this element.
		/// </summary>
		public TabManager TabManager
		{
			get
			{
				return this.GetContext( typeof( TabManager ), true ) as TabManager;
			}
		}
	
		#endregion // TabManager

		#region ButtonStyle

		/// <summary>
		/// Returns the UI-element's <b>ButtonStyle</b> settings or its parents. This property provides 
		/// read-only access and is useful for UI-Elements that instead supply ButtonStyle functionality.
		/// </summary>
		public override UIElementButtonStyle ButtonStyle
		{
			get
			{
				TabManager tabManager = this.TabManager;

				if ( null != tabManager )
					return tabManager.ScrollButtonStyleResolved;

				return base.ButtonStyle;
			}
		}

		#endregion // ButtonStyle

		#region Enabled

		/// <summary>
		/// Determines whether the button is enabled.
		/// </summary>
		public override bool Enabled
		{
			get
			{
				TabManager tabManager = this.TabManager;

				if ( null != tabManager )
					return tabManager.ShowTabListButton;

				return base.Enabled;
			}
			set
			{
				base.Enabled = value;
			}
		}
	
		#endregion // Enabled

		#region UIRole

        /// <summary>
        /// Gets the associated <see cref="UIRole"/>, if any.
        /// </summary>
        /// <remarks> 
        /// <para class="body">
        /// Overriding and returning a <see cref="UIRole"/> will allow the element to participate in AppStyling.
        /// </para>
        /// <para class="unknown">For internal use only</para>
        /// </remarks> 
        /// <seealso cref="UltraWinTabs.UltraTabControl.UseAppStyling"/>
        /// <seealso cref="UltraWinTabs.UltraTabControl.AppStyling"/>
		public override Infragistics.Win.AppStyling.UIRole UIRole
		{ 
			get
			{
				return this.TabManager.GetRole( TabManager.TabRole.TabListButton );
            }
        }
    
		#endregion

		#endregion // Properties
	
		#region Methods

		#region Overridden

		#region InitAppearance

		/// <summary>
		/// Merges in the appearance object properties of the element with the passed in object.
		/// </summary>
		/// <param name="appearance">Object that properties are to be merged into</param>
		/// <param name="requestedProps">AppearancePropFlags that are being requested</param>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			TabManager tabManager = this.TabManager;

			if ( null != tabManager )
				tabManager.ResolveTabListButtonAppearance( ref appearance, ref requestedProps, this.ButtonState );

			base.InitAppearance( ref appearance, ref requestedProps );
		}

		#endregion // InitAppearance

		#region ButtonClick

		/// <summary>
		/// ButtonClick function for UIElementButton.  Handles the displaying of the tab list context menu.
		/// </summary>
		protected override bool ButtonClick()
		{
			TabManager tabManager = this.TabManager;
			
			if ( null != tabManager )
			{
				Rectangle tabListButtonRect = this.Rect;

				tabManager.ShowTabListContextMenu( this.Control, new Point( tabListButtonRect.Left - 3, tabListButtonRect.Bottom + 3 ) );
			}

			// Always return false because we do not want the TabManager to refire the Mouse Up event when the context menu is shown.
			// This causes the menu to automatically hide itself, which is not desired ( and not the behavior for a real context menu anyway )

			return false;
		}

		#endregion // ButtonClick

		#region DrawTheme

		/// <summary>
		/// Draws the element using Windows XP visual styles.
		/// </summary>
		/// <param name="drawParams"></param>
		/// <returns>True if the element was drawn using visual styles. If false, the element will be 
		/// rendered normally.</returns>
		protected override bool DrawTheme( ref UIElementDrawParams drawParams )
		{			
			TabManager tabManager = this.TabManager;

			if ( null != tabManager )
			{
                System.Windows.Forms.Orientation orientation = tabManager.IsVerticalTab ? System.Windows.Forms.Orientation.Vertical : System.Windows.Forms.Orientation.Horizontal;
				Rectangle rect = this.Rect; 

				if ( ! XPThemes.ScrollBar.DrawScrollThumb( orientation, ref drawParams, rect, 
					drawParams.InvalidRect, this.ButtonState, false ) )
					return false; 

				//  draw the tab list button image
				tabManager.DrawTabListButtonImage( ref drawParams, rect, Point.Empty );

				return true;																							
			}
			return base.DrawTheme (ref drawParams);
		}

		#endregion // DrawTheme

		#region DrawForeground

		/// <summary>
		/// Draws the contents of the element.
		/// </summary>
		/// <param name="drawParams"></param>
		protected override void DrawForeground( ref UIElementDrawParams drawParams )
		{
			TabManager tabManager = this.TabManager;
			
			if ( null != tabManager )
			{
				Size offset = DrawCache.GetButtonImageOffset( this.ButtonState, this.ButtonStyle, this.ButtonType ); 
				Point pt = new Point( offset.Width, offset.Height );                
				tabManager.DrawTabListButtonImage(ref drawParams, this.Rect, pt );
			}

			base.DrawForeground( ref drawParams );
		}

		#endregion // DrawForeground

		#region InitializeDefaultAppearance

		/// <summary>
		/// Initializes the default appearance requested
		/// </summary>
		/// <param name="appearanceData"></param>
		/// <param name="requestedProps"></param>
		protected override void InitializeDefaultAppearance( ref AppearanceData appearanceData, ref AppearancePropFlags requestedProps )
		{
			UIElementButtonStyle buttonStyle = this.ButtonStyle;

			if ( !appearanceData.HasPropertyBeenSet(AppearancePropFlags.BackColor) &&
				( requestedProps & AppearancePropFlags.BackColor ) != 0 )
			{
				{
					appearanceData.BackColor = Color.Transparent;
					requestedProps &= ~AppearancePropFlags.BackColor;
				}
			}

			if ( !appearanceData.HasPropertyBeenSet( AppearancePropFlags.BackColor2 ) &&
				( requestedProps & AppearancePropFlags.BackColor2 ) != 0 )
			{
				{
					appearanceData.BackColor2 = Color.Transparent;
					requestedProps &= ~AppearancePropFlags.BackColor2;
				}
			}
		}

		#endregion // InitializeDefaultAppearance

		#endregion // Overridden
	
		#region Accessibility support
        
		#region CreateAccessibilityInstance

		/// <summary>
		/// Called to create an AccessibilityInstance object for this element.
		/// </summary>
		protected virtual System.Windows.Forms.AccessibleObject CreateAccessibilityInstance()
		{
			return new Infragistics.Win.UIElementAccessibleObject( this, System.Windows.Forms.AccessibleRole.PushButton
				, "TabListButton" ).AccessibleObject;
		}
		#endregion // CreateAccessibilityInstance

		#region AccessibilityInstance

		System.Windows.Forms.AccessibleObject accessibleObject;

		/// <summary>
		/// Returns the element's AccessibleObject.
		/// </summary>
        public override System.Windows.Forms.AccessibleObject AccessibilityInstance
		{
			get
			{
				// Create the AccessibleObject on demand
				//
				if ( this.accessibleObject == null )
					this.accessibleObject = CreateAccessibilityInstance();

				return this.accessibleObject; 
			}
		}
		#endregion // AccessibilityInstance
	
		#region IsAccessibleElement
		
		/// <summary>
		/// Returns true if element is to be exposed in the tree as a child of its parent.  Returns false if
		/// element exposes the object model through its parent.
		/// </summary>
		public override bool IsAccessibleElement
		{
			get
			{
				return true;
			}
		}
		#endregion // IsAccessibleElement
        
		#endregion // Accessibility support

		#endregion // Methods	
	}

	#endregion // TabListButtonUIElement

    #region TabScrolledEventArgs

	/// <summary>
	/// Arguments for the TabScrolled event.
	/// </summary>
	public class TabScrolledEventArgs: System.EventArgs
	{
		private ScrollType scrollType;
		private int scrollIncrement;

		/// <summary>
		/// This constructor is for a completed scrolling operation.
		/// </summary>
		/// <param name="scrollType">The manner of scrolling.</param>
		/// <param name="scrollIncrement">The incremental value.</param>
		public TabScrolledEventArgs( ScrollType scrollType, int scrollIncrement )
		{
			this.scrollType = scrollType;
			this.scrollIncrement = scrollIncrement;
		}

		/// <summary>
		/// Indicates the type of scroll operation.
		/// </summary>
		public ScrollType ScrollType { get { return this.scrollType; } }
		
		/// <summary>
		/// Indiciates the incremental value for the scroll operation.
		/// </summary>
		public int ScrollIncrement { get { return this.scrollIncrement; } }
	}

	#endregion // TabScrolledEventArgs

	#region TabScrollingEventArgs

	/// <summary>
	/// Arguments for the TabScrollingEvent object that contains methods and properties 
	/// pertaining to the TabScrollingEvent.
	/// </summary>
	public class TabScrollingEventArgs: System.ComponentModel.CancelEventArgs
	{
		private ScrollType scrollType;
		private int scrollIncrement;

		/// <summary>
		/// This constructor is for triggering a scrolling operation.
		/// </summary>
		/// <param name="scrollType">The manner of scrolling.</param>
		/// <param name="scrollIncrement">The incremental value.</param>
		public TabScrollingEventArgs( ScrollType scrollType, int scrollIncrement )
		{
			this.scrollType = scrollType;
			this.scrollIncrement = scrollIncrement;
		}
		
		/// <summary>
		/// Indicates the type of scroll operation.
		/// </summary>
		public ScrollType ScrollType { get { return this.scrollType; } }
		
		/// <summary>
		/// Indiciates the incremental value for the scroll operation.
		/// </summary>
		public int ScrollIncrement { get { return this.scrollIncrement; } }
	}
	#endregion // TabScrollingEventArgs	
}
