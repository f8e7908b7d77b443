/*
 * Defines an abstract menu item for plain commands that never open a submenu, show an image or
 * show shortcut text. It reports itself as always enabled, always activatable and recently used,
 * and never open or a popup; DropDown does nothing. Activate sets a private flag and Deactivate
 * clears it; DrawAsActive returns that flag, so text measuring and appearance resolution follow
 * the current active state. ResolveAppearance fixes the text alignment locally, then passes the
 * remaining requested properties to the toolbars manager along with the menu agent's tearaway
 * tool.
 */
using System.Drawing;
using Infragistics.Win;
using Infragistics.Shared;
using System.Windows.Forms;
using Infragistics.Win.Design;
using Infragistics.Shared.Serialization;
using System.Security.Permissions;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Diagnostics.CodeAnalysis;
using System.Drawing.Design;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// A base MenuItemBase derived class that serves as a base for items that are more or less vanilla in their behavior (i.e. no submenus or checkbox)  I can't just get derived directly from MenuItemBase because I want to make methods like "BeingUsedWithPopupToolDropDown" require override in derived classes.
	/// </summary>
	internal abstract class SpecialCommandMenuItemBase : MenuItemBase
	{
		/// <summary>
		/// Set only by Activate and cleared by Deactivate; DrawAsActive returns it to select the
		/// active look.
		/// </summary>
		private bool activated = false;

		internal SpecialCommandMenuItemBase() : base()
		{
        }

		#region Base Class Overrides

		#region Activate

		protected internal override void Activate()
		{
			base.Activate();

			// Enabled always returns true in this class, so unless a subclass overrides it,
			// activating always marks the item active.
			if ( this.Enabled )
			{
				this.activated = true;
				// Activating this item has the menu agent close its open submenu tools.
				this.MenuAgent.CloseOpenSubmenuTools( null, true );
			}
		}

		#endregion //Activate

		#region CanActivate

		protected internal override bool CanActivate
		{
			get
			{
				return true;
			}
		}

		#endregion //CanActivate

		#region Deactivate

		protected internal override void Deactivate()
		{
			base.Deactivate ();
			this.activated = false;
		}


        #endregion //Deactivate

        #region DisplayImage

        protected internal override bool DisplayImage
		{
			get
			{
				return false;
			}
		}

		#endregion // DisplayImage

		#region DrawAsActive

		protected internal override bool DrawAsActive
		{
			get
			{
				return this.activated;
			}
		}

		#endregion // DrawAsActive

		#region DropDown
		/// <summary>
		/// Empty, since these items have nothing to drop down; this agrees with IsOpen and IsPopup
		/// returning false.
		/// </summary>
		protected internal override void DropDown( Control owningControl, Point point, Rectangle exclusionRect, DropDownPosition dropDownPosition, bool delay, bool closeIfAlreadyOpen, bool alignRight, bool autocloseDropdown )
		{
		}

		#endregion // DropDown

		#region Enabled

		protected internal override bool Enabled
		{
			get
			{
				return true;
			}
		}

		#endregion //Enabled

		#region GetTextSize

		protected internal override System.Drawing.Size GetTextSize()
		{
            AppearanceData appearance = new AppearanceData();
			AppearancePropFlags flags = 
					AppearancePropFlags.ForeColor 
					| AppearancePropFlags.FontData;

			// Only the fore color and font are requested, because they are the properties that
			// affect text size, resolved for the current active state.
			this.ResolveAppearance( ref appearance, ref flags, this.DrawAsActive );

			return this.GetTextSize( ref appearance );
		}

		protected internal override System.Drawing.Size GetTextSize( ref AppearanceData appearance )
		{
			string text = this.Text;

			// Use the MeasureString method of the Popup object as that will handle
			// adding the hotkey prefix automatically.
			return this.MeasureString( ref appearance, null, text );
		}

		#endregion //GetTextSize

		#region ImageList

		protected internal override System.Windows.Forms.ImageList ImageList
		{
			get
			{
				return null;
			}
		}

		#endregion //ImageList

		#region IsOpen

		protected internal override bool IsOpen
		{
			get
			{
				return false;
			}
		}

		#endregion //IsOpen

		#region IsPopup

		protected internal override bool IsPopup
		{
			get
			{
				return false;
			}
		}

		#endregion //IsPopup

		#region RecentlyUsed

		protected internal override bool RecentlyUsed
		{
			get
			{
				return true;
			}
		}

		#endregion //RecentlyUsed

		#region ResolveAppearance

		protected internal override void ResolveAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool drawAsActive )
		{
			// Use image to text h align only if requested.
			//
			if ( this.MenuAgent.ShouldShowImages( this ) || this.MenuAgent.ShouldShowAddRemoveCheckColumn( this ) )
			{
                // If h align is being requested by the caller then left align.
                if (0 != ((long)AppearancePropFlags.TextHAlign & (long)requestedProps))
                    appearance.TextHAlign = Infragistics.Win.HAlign.Left;
                // The flag is cleared whether or not it was requested, so the manager call below
                // never resolves horizontal alignment in this case.
                requestedProps &= ~AppearancePropFlags.TextHAlign;
			}

            // Vertical alignment is always middle, and clearing the flag keeps the manager from
            // resolving it again.
            if (0 != ((long)AppearancePropFlags.TextVAlign & (long)requestedProps))
                appearance.TextVAlign = VAlign.Middle;
            requestedProps &= ~AppearancePropFlags.TextVAlign;

			// The tearaway tool is cast to PopupToolBase, so a non-null tool of any other type
			// throws InvalidCastException here.
			this.ToolbarsManager.ResolvePopupItemAppearance( (PopupToolBase)this.MenuAgent.TearawayTool, this.UIRole, ref appearance, ref requestedProps, this.DrawAsActive, this );
		}

		#endregion //ResolveAppearance

		#region ShortcutText

		/// <summary>
		/// Returns an empty string, so no shortcut text is shown for these items.
		/// </summary>
		protected internal override string ShortcutText
		{
			get
			{
				return string.Empty;
			}
		}

		#endregion //ShortcutText

		#endregion //Base Class Overrides
	}
}
