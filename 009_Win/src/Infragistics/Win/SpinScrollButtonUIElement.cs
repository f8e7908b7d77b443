#region Using directives

using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;

#endregion Using directives

namespace Infragistics.Win
{
	/// <summary>
	/// Scroll button element used by the SpinButtonUIElement.
	/// </summary>
	public class SpinScrollButtonUIElement : ScrollButtonUIElement
	{
		#region Private Variables

		private AccessibleObject		accessibleObject;
		// SSP 4/21/03 - Appearance Related Changes
		//
		private SpinButtonTypes			spinButtonType = SpinButtonTypes.NextOrPreviousItem;

		// SSP 5/17/07 BR22952 - Optimizations
		// Cache the role in a member variable.
		// 
		private Infragistics.Win.AppStyling.UIRoleCache roleCache;

		#endregion Private Variables
		
		#region Constructor

		// SSP 4/21/03 - Appearance Related Changes
		// Added a constructor that allows SpinButtonType to be specified.
		//
		/// <summary>
		/// SpinScrollButtonUIElement constructor
		/// </summary>
		/// <param name="parent">Parent UIElement.</param>
		/// <param name="direction">One of the ScrollButton enum - up, down, left or right.</param>
		/// <param name="autoRepeatDelay">Interval of each repeated event in ms.</param>
		/// <param name="initialDelay">Time before the first repeated event is fired.</param>
		/// <param name="buttonType">Specifies what limit does this button when spinning. Whether it spins to the end value or to the next or previous page, etc... </param>
		public SpinScrollButtonUIElement( SpinButtonUIElement parent, ScrollButton direction, int autoRepeatDelay, int initialDelay, SpinButtonTypes buttonType )
			: this ( parent, direction, autoRepeatDelay, initialDelay )
		{
			this.spinButtonType = buttonType;
		}

		/// <summary>
		/// SpinScrollButtonUIElement constructor
		/// </summary>
		/// <param name="parent">Parent UIElement.</param>
		/// <param name="direction">One of the ScrollButton enum - up, down, left or right.</param>
		/// <param name="autoRepeatDelay">Interval of each repeated event in ms.</param>
		/// <param name="initialDelay">Time before the first repeated event is fired.</param>
		public SpinScrollButtonUIElement( SpinButtonUIElement parent, ScrollButton direction, int autoRepeatDelay, int initialDelay )
			: base( parent, direction, autoRepeatDelay, initialDelay )
		{
		}

		#endregion Constructor      

		#region Base Class Overrides & Overridables

		/// <summary>
		/// Returns the style of button to use for the drawing.
		/// </summary>
		public override UIElementButtonStyle ButtonStyle
		{
			get
			{
				// SSP 4/16/03 - Appearance Related Changes
				//
				return ((SpinButtonUIElement)this.Parent).ButtonStyle;
			}
		}

		/// <summary>
		/// Returns the direction of the spin button.
		/// </summary>
		public ScrollButton Direction
		{
			// SSP 4/16/03 - Appearance Related Changes
			//
			get { return this.ScrollButtonType; }
		}

		/// <summary>
		/// If AutoArrowSize is true, the scroll button element's arrow/picturesize is determined
		/// based on the current system scroll bar arrow size. Otherwise it is based on the 
		/// scroll bar font height.
		/// </summary>
		protected override bool BaseArrowSizeOnSystemSize
		{
			get
			{
				// SSP 4/16/03 - Appearance Related Changes
				// Since spin buttons changed we don't want the base class to base the size
				// on the system size.
				//
				return false;
			}
		}

		// SSP 4/21/03 - Appearance Related Changes 
		// Added SpinButtonType property.
		//
		/// <summary>
		/// Specifies what limit does this button when spinning. Whether it spins to the end value or 
		/// to the next or previous page, etc... 
		/// </summary>
		public SpinButtonTypes SpinButtonType
		{
			get
			{
				return this.spinButtonType;
			}
			set
			{
				if ( this.spinButtonType != value )
				{
					this.spinButtonType = value;

					// SSP 5/17/07 BR22952 - Optimizations
					// 
					this.roleCache.Reset( );
				}
			}
		}		

		/// <summary>
		/// Initializes a default appearance instance.
		/// </summary>
		/// <param name="appearanceData">An AppearanceData instance that is to be initialized.</param>
		/// <param name="requestedProps">Flags that specify properties that need to be resolved and initialized.</param>
		protected override void InitializeDefaultAppearance( ref AppearanceData appearanceData, ref AppearancePropFlags requestedProps )
		{
			if ( !appearanceData.HasPropertyBeenSet( AppearancePropFlags.BackColor ) &&
				0 != ( requestedProps & AppearancePropFlags.BackColor ) )
			{
				appearanceData.BackColor = Color.Transparent;
				requestedProps &= ~AppearancePropFlags.BackColor;
			}
		}

		/// <summary>
		/// Implemented to support drawing with VisualStyles
		/// </summary>
		/// <param name="drawParams"></param>
		/// <returns></returns>
		protected override bool DrawTheme(ref UIElementDrawParams drawParams)
		{
			// SSP 4/21/03 - Appearance Related Changes
			// Provided an overridable for drawing with visual styles.
			//
			if ( ((SpinButtonUIElement)this.Parent).DrawThemedSpinButton( ref drawParams ) )
				return true;

			return XPThemes.SpinButton.DrawSpinButton(this.Direction, ref drawParams, 
				this.Rect, drawParams.InvalidRect, this.ButtonState);
		}

		// SSP 4/21/03 - Appearance Related Changes
		// Broke the original DrawImage into DrawForeground and DrawImage, moving
		// the part that draws arrows from DrawImage into DrawForeground.
		//
		/// <summary>
		/// This method is invoked to draw the image. Element classes should override this method to implement their drawing code.
		/// </summary>
		/// <param name="drawParams"></param>
		protected override void DrawForeground(ref UIElementDrawParams drawParams)
		{
			if ( ((SpinButtonUIElement)this.Parent).DrawSpinButtonForeground( ref drawParams ) )
				return;

			base.DrawForeground( ref drawParams );
		}

		// SSP 10/20/04 - UltraCalc - Accessibility support
		// Since we now use button elements to present buttons 
		// updated the code to indicate the accessibility support.
		//
		/// <summary>
		/// Creats ButtonElementAccessibleObject that provides accessibility support to
		/// this element.
		/// </summary>
		/// <returns></returns>
		protected virtual AccessibleObject CreateAccessibilityInstance( )
		{
            // Don't create the accessible object if the parent is not a tab scroll button element.
            //
            UltraWinTabs.TabScrollButtonUIElement tabScrollButtonElement = this.parentElement as UltraWinTabs.TabScrollButtonUIElement;
            if ( null == tabScrollButtonElement )
                return null;

			return new ButtonUIElementBase.ButtonElementAccessibleObject( this, 
				tabScrollButtonElement.TabManager.GetSpinScrollButtonText( this ) ).AccessibleObject;
		}

		/// <summary>
		/// Returns the accessibility object that provides accessibility information about
		/// this element. If this element does not have any, returns the parent element's accessibility object.
		/// </summary>
		public override AccessibleObject AccessibilityInstance
		{
			get
			{
				if ( null == this.accessibleObject )
					this.accessibleObject = this.CreateAccessibilityInstance( );

				return this.accessibleObject;
			}
		}

		/// <summary>
		/// Returns true if this element participates in accessibility.
		/// </summary>
		public override bool IsAccessibleElement
		{
			get { return true; }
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
				{
					string roleName = null;
					object[] roleInfos = SpinScrollButtonUIElement.GetRoleInfo( );

					for ( int i = 0; i < roleInfos.Length; i += ROLES_STEP )
					{
						if ( this.Direction == (ScrollButton)roleInfos[i + ROLES_DIRECTION_ENUM]
							&& this.SpinButtonType == (SpinButtonTypes)roleInfos[ i + ROLES_SPINBUTTONTYPE_ENUM] )
							roleName = (string)roleInfos[ i + ROLES_ROLE_NAME ];
					}

					// If the role could not be found, return the base class role.
					//
					if ( null == roleName )
						return base.UIRole;

					this.roleCache = new AppStyling.UIRoleCache( this, roleName );
				}

				return this.roleCache.Role;
			}
		}

		// SSP 5/17/07 BR22952 - Optimizations
		// Added GetRoleInfo method and ROLE_STEP and related *_ENUM members.
		// 
		internal const int ROLES_STEP = 3;
		internal const int ROLES_DIRECTION_ENUM = 0;
		internal const int ROLES_SPINBUTTONTYPE_ENUM = 1;
		internal const int ROLES_ROLE_NAME = 2;

		private static object[] GetRoleInfo( )
		{
			return new object[] {
				ScrollButton.Up, SpinButtonTypes.FirstOrLast, "SpinButtonUpMinValue", 
				ScrollButton.Up, SpinButtonTypes.NextOrPreviousItem, "SpinButtonUpPrevItem", 
				ScrollButton.Up, SpinButtonTypes.NextOrPreviousPage, "SpinButtonUpPrevPage", 
				ScrollButton.Down, SpinButtonTypes.FirstOrLast, "SpinButtonDownMaxValue", 
				ScrollButton.Down, SpinButtonTypes.NextOrPreviousItem, "SpinButtonDownNextItem", 
				ScrollButton.Down, SpinButtonTypes.NextOrPreviousPage, "SpinButtonDownNextPage", 
				ScrollButton.Left, SpinButtonTypes.FirstOrLast, "SpinButtonLeftMinValue", 
				ScrollButton.Left, SpinButtonTypes.NextOrPreviousItem, "SpinButtonLeftPrevItem", 
				ScrollButton.Left, SpinButtonTypes.NextOrPreviousPage, "SpinButtonLeftPrevPage", 
				ScrollButton.Right, SpinButtonTypes.FirstOrLast, "SpinButtonRightMaxValue", 
				ScrollButton.Right, SpinButtonTypes.NextOrPreviousItem, "SpinButtonRightNextItem", 
				ScrollButton.Right, SpinButtonTypes.NextOrPreviousPage, "SpinButtonRightNextPage", 
			};
		}

		internal static string[] GetSpinButtonRoles( SpinButtonTypes buttonTypes )
		{
			System.Collections.Generic.List<string> list = new System.Collections.Generic.List<string>( );
			object[] roleInfos = GetRoleInfo( );

			for ( int i = 0; i < roleInfos.Length; i += ROLES_STEP )
			{
				if ( 0 != ( buttonTypes & (SpinButtonTypes)roleInfos[ i + ROLES_SPINBUTTONTYPE_ENUM ] ) )
					list.Add( (string)roleInfos[ i + ROLES_ROLE_NAME ] );
			}

			return list.ToArray( );
		}

		#endregion Base Class Overrides & Overridables
	}
}
