using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinTabs
{
	/// <summary>
	/// Pressing this button closes the active tab item.
	/// </summary>
	public class TabCloseButtonUIElement : ButtonUIElementBase
	{
		private System.Windows.Forms.AccessibleObject accessibleObject;

		/// <summary>
		/// Initializes a new <see cref="UIElement"/>
		/// </summary>
		/// <param name="parent">The parent for this UIElement</param>
		/// <remarks>
		/// <para class="body">
		/// If you create <see cref="UIElement">UIElements</see> derived from this class, these must be referenced in their constructors and should not be 
		/// otherwise instantiated. If items are supported on your element, you must add an invoke this constructor in the constructor
		/// for your <see cref="TabManager">TabManager</see> derived class in the <b>InitTabUIElements()</b> method.
		/// </para>
		/// </remarks>
		public TabCloseButtonUIElement( UIElement parent ) : base (parent)
		{
		}

		/// <summary>
		/// Returns the TabManager that is the context for this element
		/// </summary>
		public TabManager TabManager
		{
			get{ return this.GetContext( typeof( TabManager ), true ) as TabManager; }
		}

		/// <summary>
		/// Returns the <see cref="UIElementButtonStyle"/> that determines how the button appears.
		/// </summary>
		/// <remarks>
		/// <p class="body">The style of the button is determined as follows:</p>
		/// <list type="bullet">
		/// <item>
		/// <description>
		/// If the <see cref="TabManager.ScrollButtonStyle"/> is <b>UIElementButtonStyle.Default</b>, the <b>ScrollButtonStyle</b>
		/// for the <b>Tabs</b> collection is used.
		/// </description>
		/// </item>
		/// <item>
		/// <description>
		/// If the <b>ScrollButtonStyle</b> for the <b>Tabs</b> collection is <b>UIElementButtonStyle.Default</b>, the 
		/// <see cref="UltraTabControl.ScrollButtonStyle"/> property for the <see cref="UltraTabControl"/> is used.
		/// </description>
		/// </item>
		/// <item>
		/// <description>
		/// Otherwise the style is <b>UIElementButtonStyle.WindowsVista</b> if <see cref="UltraWinTabs.TabControlStyle"/> is Windows Vista style tabs.
		/// </description>
		/// </item>
		/// <item>
		/// <description>
		/// Otherwise the style is <b>UIElementButtonStyle.Office2003</b>
		/// </description>
		/// </item>
		/// </list>
		/// </remarks>
		public override UIElementButtonStyle ButtonStyle
		{
			get
			{
				TabManager tm = this.TabManager;

				if ( null != tm )
					return tm.ScrollButtonStyleResolved;

				return base.ButtonStyle;
			}
		}

		/// <summary>
		/// Overrides <see cref="UIElement.Enabled"/>
		/// </summary>
		public override bool Enabled
		{
			get
			{
				TabManager tm = this.TabManager;
				if ( null != tm )
					return tm.CanCloseTab( this.Tab );
				else
					return base.Enabled;

			}
			set
			{
				base.Enabled = value;
			}
		}

		/// <summary>
		/// Overrides <b>UIElement.UIRole</b> 
		/// </summary>
		public override Infragistics.Win.AppStyling.UIRole UIRole
		{
			get 
			{
				ITabItem selectedItem = this.Tab;
				bool isSelectedTab = selectedItem != null && selectedItem == this.TabManager.SelectedTabItem;
                
				// Use the correct role for active and non-active tab close buttons.
				//
				return this.TabManager.GetRole( isSelectedTab ? TabManager.TabRole.ActiveTabItemButton : TabManager.TabRole.ItemButton );
			}
		}

		private ITabItem Tab
		{
			get
			{
				return this.GetContext( typeof( ITabItem ) ) as ITabItem;
			}
		}

		/// <summary>
		/// Method that need to be overriden in derived classes.
		/// </summary>
		/// <param name="drawParams">
		/// <see cref="UIElementDrawParams">Drawing params</see>
		/// <see cref="UIElementDrawParams.DrawStage"/> determines whether this call is to erase the background portion of the element area or to paint the foreground.
		/// </param>
		/// <param name="appearance">
		/// The appearance can be modified and the changes will be reflected in the
		/// ResolveUIElementDrawParams object that is passed to the UIElement drawing methods.
		/// </param>
		/// <param name="requestedProps">
		/// Flags requesting which properties of the element are being requested to be resolved.
		/// Appearance can be invalid if the flags specified didn't include all the properties
		/// in the appearance object.
		/// </param>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			TabManager tm = TabManager;
			if (null != tm)
			{
				tm.ResolveCloseButtonAppearance( ref appearance, ref requestedProps, this.Tab, ButtonState );
			}

			base.InitAppearance (ref appearance, ref requestedProps);
		}

		/// <summary>
		/// Processes the tab item being selected
		/// </summary>
		protected override bool ButtonClick()
		{
			TabManager tm = TabManager;
			if (null != tm)
				tm.CloseButtonClick(this.Tab, TabCloseReason.CloseButton);

			return false;
		}

		#region DrawTheme
		/// <summary>
		/// Draws the <see cref="UIElement"/> using XPThemes
		/// </summary>
		/// <param name="drawParams"><see cref="UIElementDrawParams"/> that provides information to aid in drawing the element</param>
		/// <returns>Returns false if ThemedElementRenderer doesn't draw theme.</returns>
		protected override bool DrawTheme( ref UIElementDrawParams drawParams )
		{
			TabManager tm = this.TabManager;
			
			if ( tm != null )
			{
				// Use the tab orientation from the tab manager.
				// 
				System.Windows.Forms.Orientation xtraOrientation = tm.IsVerticalTab
					? System.Windows.Forms.Orientation.Vertical
					: System.Windows.Forms.Orientation.Horizontal;

				Rectangle rect = this.Rect;
				if ( !XPThemes.ScrollBar.DrawScrollThumb( xtraOrientation, ref drawParams, rect, drawParams.InvalidRect, this.ButtonState, false ) )
					return false;

				tm.DrawCloseImage( ref drawParams, rect, Point.Empty );
				return true;
			}
		
			return base.DrawTheme( ref drawParams );
		}
		#endregion //DrawTheme

		#region DrawForeground
		/// <summary>
		/// Overrides <see cref="UIElement.DrawForeground"/>
		/// </summary>
		/// <param name="drawParams"><see cref="UIElementDrawParams"/> that provides information to aid in drawing the element</param>
		/// <remarks>
		/// <para class="note">
		/// <b>Note</b> Do not call base when overriding this method
		/// </para>
		/// </remarks>
		protected override void DrawForeground( ref UIElementDrawParams drawParams )
		{
			TabManager tm = this.TabManager;

			if ( null != tm )
			{
				Size offset = DrawCache.GetButtonImageOffset( this.ButtonState, this.ButtonStyle, this.ButtonType );
				Point offsetPoint = new Point( offset.Width, offset.Height );

				tm.DrawCloseImage( ref drawParams, this.Rect, offsetPoint );
			}

			base.DrawForeground( ref drawParams );
		}
		#endregion //DrawForeground

		/// <summary>
		/// Initializes the default appearance. Called when resolving appearances when the appearance data
		/// doesn't have the property (or the property requested) set. 
		/// </summary>
		/// <param name="appearanceData">Appearance to initialize with default values for the specified properties.</param>
		/// <param name="requestedProps">Properties whose values the user has requested.</param>
		/// <remarks>If a property is already set on AppearanceData (<see cref="AppearanceData.HasPropertyBeenSet"/>) and if  the property is not the requested 
		/// property (as passed in through <b>requestedProps</b> parameter), don't set the default here because it would lead to a performance overhead for 
		/// an unnecessary default value initialization.</remarks>
		protected override void InitializeDefaultAppearance( 
			ref AppearanceData appearanceData,
			ref AppearancePropFlags requestedProps )
		{
			Infragistics.Win.UIElementButtonStyle buttonStyle = this.ButtonStyle;

			if ( !appearanceData.HasPropertyBeenSet( AppearancePropFlags.BackColor ) 
				&& 0 != ( requestedProps & AppearancePropFlags.BackColor ) )
			{
				appearanceData.BackColor = Color.Transparent;
				requestedProps &= ~AppearancePropFlags.BackColor;
			}

			if ( ! appearanceData.HasPropertyBeenSet( AppearancePropFlags.BackColor2 )
				&& 0 != ( requestedProps & AppearancePropFlags.BackColor2 ) )
			{
				appearanceData.BackColor2 = Color.Transparent;
				requestedProps &= ~AppearancePropFlags.BackColor2;
            }
		}

		#region CreateAccessibilityInstance

		/// <summary>
		/// Creates the accessible object for this element.
		/// </summary>
		protected virtual System.Windows.Forms.AccessibleObject CreateAccessibilityInstance()
		{
			return new UIElementAccessibleObject(
				this,
				System.Windows.Forms.AccessibleRole.PushButton,
				"TabCloseButton").AccessibleObject;
		}

		/// <summary>
		/// Returns the control's AccessibilityObject
		/// </summary>
		/// <remarks>
		/// <p class="body">Calls the protected CreateAccessibilityInstance method to return an instance of the AccessibleObject associated with this element.</p>
		/// </remarks>
		public override System.Windows.Forms.AccessibleObject AccessibilityInstance
		{
			get
			{
				if (this.accessibleObject == null)
					this.accessibleObject = this.CreateAccessibilityInstance();

				return this.accessibleObject;
			}
		}

		/// <summary>
		/// Always returns true.
		/// </summary>
		public override bool IsAccessibleElement
		{
			get
			{
				return true;
			}
		}

		#endregion //CreateAccessibilityInstance
	}
}
