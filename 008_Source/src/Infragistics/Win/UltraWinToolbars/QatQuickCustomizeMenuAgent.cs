/*
 * Drives the quick customize drop-down for the quick access toolbar, building on the shared quick
 * customize agent. When there are no menu items, the dock area width is widened to the screen's
 * working area before the base calculation runs. ReInitialize rebuilds the bumped toolbar after
 * the base reset. Opening or closing the popup invalidates the tool's element so its borders
 * repaint. The items always show the add/remove check column and never show images.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Object used for managing Drop-Down Lists.
	/// </summary>
	internal class QatQuickCustomizeMenuAgent : QuickCustomizeAgentBase
    {
        internal QatQuickCustomizeMenuAgent( QatQuickCustomizeTool tool )
            : base( tool )
        {
        }
   
		/// <summary>
		/// Calculates the dock area size for the bumped toolbar.
		/// </summary>
		protected override System.Drawing.Size CalculateDockAreaSizeHelper( System.Drawing.Size baseSize )
        {
            // Example: with no items and a working area 1920 pixels wide, the width becomes 1920
            // whatever value was passed in. When there are items, baseSize is passed through
            // unchanged.
            if ( 0 == this.MenuItems.Count )
            {
                baseSize.Width = System.Windows.Forms.SystemInformation.WorkingArea.Size.Width;
            }

            return base.CalculateDockAreaSizeHelper( baseSize );
        }

		#region AfterDropDown

		protected internal override void AfterDropDown()
        {
            // Redraw the element since the borders are drawn differently
            // when the tool has the focus.
            //
            UIElement element = this.PopupTool.UIElement;

            if ( element != null )
                element.Invalidate();

            base.AfterDropDown();
		}

		#endregion //AfterDropDown
		
		#region OnPopupClosed

		protected internal override void OnPopupClosed( object sender, EventArgs e )
        {
            // Here PopupTool itself is checked for null before its UIElement is read, unlike in
            // AfterDropDown.
            UIElement element = null != this.PopupTool ? this.PopupTool.UIElement : null;
            if ( null != element )
                element.Invalidate();

            base.OnPopupClosed(sender, e);
		}

		#endregion //OnPopupClosed

		#region ReInitialize

		protected internal override void ReInitialize()
        {
            base.ReInitialize();

            // The bumped toolbar is rebuilt only after the base reset has finished.
            this.ReinitializeBumpedToolbar();
        }

		#endregion //ReInitialize

        #region ShouldShowAddRemoveCheckColumn

        protected internal override bool ShouldShowAddRemoveCheckColumn( object context )
        {
            return true;
        }

        #endregion // ShouldShowAddRemoveCheckColumn

        #region ShouldShowImages
        
        protected internal override bool ShouldShowImages( object context )
        {
            return false;
        }
        
        #endregion // ShouldShowImages

        #region IInheritedStyleNotifier Members

        #region UIRole

        internal override UIRole UIRole
        {
            get
            {
                // A null manager yields no role instead of a style lookup.
                UltraToolbarsManager mgr = this.ToolbarsManager;
                return null == mgr ? null : StyleUtils.GetRole( mgr, StyleUtils.Role.QatQuickCustomizeToolbar );
            }
        }

        #endregion //UIRole

        #endregion // IInheritedStyleNotifier Members
    }
}
