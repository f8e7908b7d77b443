// QuickAccessToolbarPositionMenuItem: the command that moves the quick access toolbar below or above the ribbon;
// written from its caller (QuickAccessToolbar.AddQatMenuItems).
using System;
using Infragistics.Shared;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Menu command that moves the ribbon's quick access toolbar to the other side of the ribbon.
	/// Its caption always names the position the click would switch to.
	/// </summary>
	internal class QuickAccessToolbarPositionMenuItem : SpecialCommandMenuItemBase
	{
		/// <summary>
		/// Set once in the constructor and only read through IsFirstInGroup.
		/// </summary>
		private bool isFirstInGroup;

		internal QuickAccessToolbarPositionMenuItem( bool isFirstInGroup ) : base()
		{
			this.isFirstInGroup = isFirstInGroup;
		}

		private QuickAccessToolbar QuickAccessToolbar
		{
			get
			{
				UltraToolbarsManager mgr = this.ToolbarsManager;
				// Returns null when there is no manager or the manager has no ribbon, so every
				// caller checks before using it.
				return null == mgr || null == mgr.Ribbon ? null : mgr.Ribbon.QuickAccessToolbar;
			}
		}

		protected internal override void OnClick()
		{
			QuickAccessToolbar qat = this.QuickAccessToolbar;

			// The drop-down closes before the move happens, and it closes even when no toolbar is
			// found.
			this.MenuAgent.CloseDropDown( false );

			if ( null != qat )
			{
				// BelowRibbon becomes AboveRibbon, and any other location becomes BelowRibbon.
				qat.Location = qat.Location == QuickAccessToolbarLocation.BelowRibbon
					? QuickAccessToolbarLocation.AboveRibbon
					: QuickAccessToolbarLocation.BelowRibbon;
			}
		}

		protected override UIElement GetMenuUIElement( UIElement parentElement, UIElement previousElement )
		{
			SpecialCommandMenuItemUIElement element = previousElement as SpecialCommandMenuItemUIElement;

			// The previous element is reused only when its type is exactly this one, not a
			// subclass, and it has the same parent. Either way, the element is initialized again
			// from this item.
			if ( null == element || element.GetType() != typeof( SpecialCommandMenuItemUIElement ) || element.Parent != parentElement )
				element = new SpecialCommandMenuItemUIElement( parentElement, this );

			element.InitializeElement( this );

			return element;
		}

		protected internal override Type GetMenuUIElementType()
		{
			return typeof( SpecialCommandMenuItemUIElement );
		}

		protected internal override bool IsFirstInGroup
		{
			get { return this.isFirstInGroup; }
		}

		internal override bool IsSameMenuItem( MenuItemBase menuItem )
		{
			// Any instance of this class matches, whatever its isFirstInGroup value.
			return menuItem is QuickAccessToolbarPositionMenuItem;
		}

		protected internal override string Text
		{
			get
			{
				QuickAccessToolbar qat = this.QuickAccessToolbar;

				// When there is no toolbar, the caption falls back to the "show below" string.
				return null != qat && qat.Location == QuickAccessToolbarLocation.BelowRibbon
					? SR.GetString( "QatShowAboveRibbon" )
					: SR.GetString( "QatShowBelowRibbon" );
			}
		}

		public override UIRole UIRole
		{
			get
			{
				UltraToolbarsManager mgr = this.ToolbarsManager;
				return null == mgr ? null : StyleUtils.GetRole( mgr, StyleUtils.Role.MenuItemQatPosition );
			}
		}
	}
}
