/*
 * Acts as a placeholder entry in a menu. It cannot be activated, clicked, enabled or dropped down,
 * and it shows no text, image or shortcut. Its size comes from the menu agent's metrics and image
 * size. Its appearance comes from the application menu's left or right tool area, or else from the
 * popup appearance of the tearaway tool. Rendering goes through an EmptyMenuItemUIElement that is
 * created once and rebound to this item on later passes. Two placeholders count as the same item
 * when their owners are Equal.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using Infragistics.Win;
using Infragistics.Shared;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinToolbars.Design;

namespace Infragistics.Win.UltraWinToolbars
{
	internal class EmptyMenuItem : MenuItemBase
	{
		/// <summary>
		/// Identity key used by IsSameMenuItem; the constructor stores whatever it is given.
		/// </summary>
		private object owner = null;

		public EmptyMenuItem( object owner )
		{
			this.owner = owner;
		}

		#region Public Overrides
		
		protected internal override bool CanActivate
		{
			get { return false; }
		}
						
		protected internal override bool DisplayImage
		{
			get { return false; }
		}		
		
		protected internal override bool DisplayText
		{
			get { return false; }
		}

		protected internal override bool DrawAsActive
		{
			get { return false; }
		}

		protected internal override bool DrawAsPressed
		{
			get { return false; }
		}

		protected internal override bool DrawStateUsingCheckmark
		{
			get { return false; }
		}

		protected internal override void DropDown( Control owningControl, 
			Point point, Rectangle exclusionRect, 
			DropDownPosition dropDownPosition, 
			bool delay, bool closeIfAlreadyOpen, 
			bool alignRight, bool autocloseDropdown )
		{
			// do nothing
		}

		protected internal override bool Enabled
		{
			get { return false; }
		}
		
		protected internal override void OnClick()
		{
		}

		protected override UIElement GetMenuUIElement( 
			UIElement parentElement, 
			UIElement previousElement )
		{
			// The first pass creates a new element. Later passes cast the previous element to
			// EmptyMenuItemUIElement, the type GetMenuUIElementType reports, and rebind it to this
			// item.
			if ( null == previousElement )
				return new EmptyMenuItemUIElement( parentElement, this.ToolbarsManager, this );
			else
			{
				((EmptyMenuItemUIElement)previousElement).InitializeElement( this );

				return previousElement;
			}
		}

		protected internal override Type GetMenuUIElementType()
		{
			return typeof( EmptyMenuItemUIElement );
		}
		
		protected internal override bool IsFirstInGroup
		{
			get { return false; }
		}
		
		internal override bool IsSameMenuItem(MenuItemBase menuItem)
		{
			EmptyMenuItem item = menuItem as EmptyMenuItem;

			// Items of any other type never match; otherwise the other item's owner is compared to
			// this owner with Equals.
			return null != item && item.owner.Equals(this.owner);
		}

		protected internal override bool RecentlyUsed
		{
			get { return true; }
		}
		
		protected internal override void ResolveAppearance( 
			ref Infragistics.Win.AppearanceData appearance, 
			ref AppearancePropFlags requestedProps, 
			bool drawAsActive )
		{
			ApplicationMenuAgent appMenuAgent = this.MenuAgent as ApplicationMenuAgent;

			if (appMenuAgent != null)
			{
                // This is a reference comparison. The left tool area supplies the appearance only
                // when the list holding this item is the agent's left list; any other list uses
                // the right area.
                if (appMenuAgent.GetMenuItems(this) == appMenuAgent.MenuItemsLeft)
                    appMenuAgent.ApplicationMenu.ToolAreaLeft.ResolveAppearance(this.UIRole, ref appearance, ref requestedProps);
                else
                    appMenuAgent.ApplicationMenu.ToolAreaRight.ResolveAppearance(this.UIRole, ref appearance, ref requestedProps);
			}
			else
				this.ToolbarsManager.ResolvePopupAppearance( (ToolBase)this.MenuAgent.TearawayTool, this.UIRole, ref appearance, ref requestedProps );
		}
		
		protected internal override string ShortcutText
		{
			get { return string.Empty; }
		}
		
		protected internal override Size Size
		{
			get
			{
				Size retVal = new Size( 0, 0 );

				// Fetched up front because its height is used below even when images are not
				// shown.
				Size imageSize = this.MenuAgent.GetImageSize(this);

				// Add in any additional width for this item
				//
				retVal.Width = this.MenuAgent.Metrics.MenuitemTextPaddingLeft;

				if (this.MenuAgent.ShouldShowImages(this))
				{
					retVal.Width += imageSize.Width +
						(this.MenuAgent.Metrics.MenuitemImagePaddingLeft +
						this.MenuAgent.Metrics.MenuitemImagePaddingRight);
				}

				// Example: text padding 4, images shown at 16 wide with image padding 2 and 2, and
				// a non-Office2000 style give a width of 4 + 20 + 2 = 26.
				if (this.ToolbarsManager.IsNonOffice2000Style)
				{
					retVal.Width += 2;
				}
				else
				{
					UIElementBorderWidths borderWidths =
						this.ToolbarsManager.CalculateBorderWidths(UIElementBorderStyle.RaisedSoft);

					retVal.Width += borderWidths.Left + borderWidths.Right;
				}

				// Set the height
				//
				retVal.Height += imageSize.Height	+ 
					(2 * this.MenuAgent.Metrics.MenuitemPaddingTopBottom) + 
					(2 * this.MenuAgent.Metrics.MenuItemBorderThickness);

				return retVal;
			}
		}
		
		protected internal override string Text
		{
			get { return string.Empty; }
		}

		protected internal override Size GetTextAreaSize(int widthConstraint)
		{
			return System.Drawing.Size.Empty;
		}

		#endregion Public Overrides

		#region Infrastructure
		public override AppStyling.UIRole UIRole
		{
			get 
			{
				UltraToolbarsManager tm = this.ToolbarsManager;

				// Null when the item has no toolbars manager.
				return null != tm ? StyleUtils.GetRole( tm, StyleUtils.Role.MenuItem ) : null;
			}
		}
		#endregion Infrastructure

		#region Properties
		internal object Owner { get { return this.owner; } }
		#endregion //Properties
	}
}
