using System;
using System.Windows.Forms;
using Infragistics.Shared;
using Shortcut = System.Windows.Forms.Shortcut;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Object used for managing drop down lists displayed on a button.
	/// </summary>
	internal abstract class QuickCustomizeToolBase : PopupToolBase, IKeyTipContainer
    {
		#region Member Variables

        private UltraToolbarBase toolbar;		

		#endregion Member Variables

		#region Constructor

		internal QuickCustomizeToolBase( UltraToolbarBase toolbar )
			: base( "" )
		{
            this.toolbar = toolbar;

            base.OnAddedToCollection( toolbar.Tools );
            this.SharedProps.InternalSetRootTool( this );
        }

		#endregion Constructor

		#region Toolbar

		internal UltraToolbarBase Toolbar
		{
			get { return this.toolbar; }
		}

		#endregion Toolbar

		#region Base Class Overrides

		#region CancelPendingDropDowns
		internal virtual void CancelPendingDropDowns()
		{
            this.ToolbarsManager.DropdownCloseupManager.CancelPendingDropdownRequest( this.MenuAgent );
		}

		#endregion //CancelPendingDropDowns

        #region AccessibleChildCount

        protected internal override int AccessibleChildCount
        {
            get
            {
                if ( !this.IsOpen )
                    return 0;

                int count = 0;
                MenuAgentBase ma = this.MenuAgent;

                if ( null != ma && null != ma.BumpedToolsToolbar )
                    count += ma.BumpedToolsToolbar.Tools.Count;

                if ( null != ma )
                    count += ma.MenuItems.Count;

                return count;
            }
        }

        #endregion //AccessibleChildCount

        #region ArrowSize

        protected internal override ArrowUIElement.ArrowSize ArrowSize
        {
            get
            {
                if ( null != this.Toolbar && this.Toolbar.IsFloating )
                    return ArrowUIElement.ArrowSize.Medium;

                if ( this.UseLargeImagesOnToolbarResolved )
                    return ArrowUIElement.ArrowSize.ExtraLarge;

                return ArrowUIElement.ArrowSize.Small;
            }
        }

        #endregion //ArrowSize

        #region DefaultAccessibleRole

        protected override System.Windows.Forms.AccessibleRole DefaultAccessibleRole
        {
            get	{ return System.Windows.Forms.AccessibleRole.ButtonMenu; }
        }

        #endregion //DefaultAccessibleRole

        #region DefaultDropDownArrowStyle

        protected override DropDownArrowStyle DefaultDropDownArrowStyle
        {
            get { return UltraWinToolbars.DropDownArrowStyle.Standard; }
        }

        #endregion //DefaultDropDownArrowStyle

        #region GetAccessibleChild

        protected internal override System.Windows.Forms.AccessibleObject GetAccessibleChild(int index)
        {
            if ( !this.IsOpen )
                return null;

            MenuAgentBase ma = this.MenuAgent;

            if ( null != ma && null != ma.BumpedToolsToolbar )
            {
                if ( index >= 0 && index < ma.BumpedToolsToolbar.Tools.Count )
                    return ma.BumpedToolsToolbar.Tools[index].AccessibilityObject;

                index -= ma.BumpedToolsToolbar.Tools.Count;
            }

            if ( null != ma && index >= 0 && index < ma.MenuItems.Count )
                return ma.MenuItems[index].AccessibilityObject;

            return null;
		}

		#endregion // GetAccessibleChild

        #region KeyTip

        internal override string KeyTipResolvedInternal
        {
            get
            {
                // Look up the localized string from the resources
                return Shared.SR.GetString( "QuickCustomizeToolKeyTip" );
            }
        }

        #endregion // KeyTip

        #region OnDeactivate

        protected internal override void OnDeactivate()
        {
            // By default base class' OnDeactivate doesn't do anything, but we
            // need to dirty the owner elements our tool is contained in in 
            // order to remove the active borders.
            //
            this.DirtyOwnerElements();
        }

        #endregion //OnDeactivate

        #region RefreshDropDownContents

        /// <summary>
        /// Regenerates the contents of the dropped down menu when the menu is still visible. 
        /// Does nothing if there is no drop down to refresh.
        /// </summary>
        protected internal override void RefreshDropDownContents( )
        {
            if ( null != this.MenuAgent )
                this.MenuAgent.ReInitialize( );
        }

        #endregion // RefreshDropDownContents
        
        #endregion //Base Class Overrides

        #region QuickCustomizeTool Code

        #region IKeyTipContainer Members

        void IKeyTipContainer.Deactivate( )
        {
            this.MenuAgent.CloseDropDown( false, false );
        }

        IKeyTipProvider[] IKeyTipContainer.GetKeyTipProviders( )
        {
            // Return the tools in the bumped tools toolbar if any.
            // 
            IKeyTipProvider[] result = new IKeyTipProvider[this.MenuAgent.BumpedToolsToolbar.Tools.Count];
            this.MenuAgent.BumpedToolsToolbar.Tools.CopyTo( result, 0 );
            return result;
        }

        bool IKeyTipContainer.ReuseParentKeyTips
        {
            get
            {
                // Always reuse the key tips of the bumped tools toolbar tools when in
                // merged mode (order unawareness is in effect). By setting this to true,
                // we are indicating where the quick customize tool was in the order of
                // activation of the keytipmanager, the bumped tools should be handled
                // at that point in the activation order. Since the quick customize tool
                // won't return any renderable keytip providers because its
                // ActionKeyTipProvider is null and its visible/enabled states will be
                // false, it will not be shown as a keytip and only its bumped toolbar
                // tools will be.
                // 
                return true;
            }
        }

        #endregion

        #endregion // QuickCustomizeTool Code
    }
}
