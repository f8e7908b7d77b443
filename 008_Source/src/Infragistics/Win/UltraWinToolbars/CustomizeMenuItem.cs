/*
 * Defines the menu item that opens the toolbars manager's customize dialog. A click closes the
 * drop-down and then calls Customize. The call is queued with BeginInvoke on the drop-down's
 * owning control when that control has a handle; otherwise it runs directly. For display, the item
 * reuses or creates a CustomizeMenuItemUIElement, takes its text from
 * UltraToolbarsManager.CustomizeLiteral and takes its style role from the manager. Whether it
 * starts a group comes from the constructor flag, or is worked out at run time when the
 * parameterless constructor was used.
 */
using System;
using Infragistics.Win;
using Infragistics.Shared;
using System.Windows.Forms;
using Infragistics.Win.Design;
using Infragistics.Shared.Serialization;
using System.Reflection;
using System.Security.Permissions;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Diagnostics.CodeAnalysis;
using System.Drawing.Design;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinToolbars
{
    #region CustomizeMenuItem Class

    internal class CustomizeMenuItem : SpecialCommandMenuItemBase
    {
        /// <summary>
        /// The bool constructor sets True or False. The parameterless constructor leaves the type
        /// default, and any value other than True or False makes IsFirstInGroup decide from the
        /// menu agent and style.
        /// </summary>
        private DefaultableBoolean isFirstInGroup;

		#region Constructor

		internal CustomizeMenuItem()
		{
		}

        internal CustomizeMenuItem( bool isFirstInGroup ) 
            : base( )
        {
            if ( isFirstInGroup )
                this.isFirstInGroup = DefaultableBoolean.True;
            else
                this.isFirstInGroup = DefaultableBoolean.False; 
        }
		#endregion // Constructor
		
		#region Base Class Overrides

        #region CloseDropDown

        /// <summary>
        /// This empty override stops the base close behaviour from running for this item; OnClick
        /// closes the drop-down itself through the menu agent.
        /// </summary>
        protected internal override void CloseDropDown( bool delay )
        {
        }

        #endregion // CloseDropDown

        #region OnClick

        /// <summary>
        /// This method gets invoked when a menu action is performed. Perform the action here.
        /// </summary>
        protected internal override void OnClick()
        {
            this.MenuAgent.CloseDropDown( false );

            // Need to asynchronously call Customize to avoid weird focus problems
            // when the customize dialog is opened from a key press.
            if ( null != MenuAgent && null != MenuAgent.OwningControlForDropDown && MenuAgent.OwningControlForDropDown.IsHandleCreated ) 
            {
                // Queuing needs the owning control's handle; when there is no handle, the else
                // branch opens the dialog synchronously.
                this.MenuAgent.OwningControlForDropDown.BeginInvoke( new MethodInvoker( this.ToolbarsManager.Customize ) );
            } 
            else
            {
                this.ToolbarsManager.Customize();
            }
        }


        #endregion // OnClick

	    #region GetMenuUIElement

	    protected override UIElement GetMenuUIElement( UIElement parentElement, UIElement previousElement )
		{
            CustomizeMenuItemUIElement element = null;
            // An existing element is reused only when its exact type matches (a subclass does not
            // count) and it already has the same parent. In every case InitializeElement rebinds
            // the element to this item.
            if ( null != previousElement && previousElement.GetType( ) == typeof( CustomizeMenuItemUIElement ) && previousElement.Parent == parentElement )
                element = previousElement as CustomizeMenuItemUIElement;

            if ( null == element )
                element = new CustomizeMenuItemUIElement( parentElement, this );
            
            element.InitializeElement( this );

            return element;		
		}

		#endregion // GetMenuUIElement

        #region GetMenuUIElementType

        protected internal override Type GetMenuUIElementType()
        {
            return typeof( CustomizeMenuItemUIElement );
        }

		#endregion //GetMenuUIElementType

        #region IsFirstInGroup

        protected internal override bool IsFirstInGroup
        {
            get
            {
                switch ( this.isFirstInGroup )
                {
                    case DefaultableBoolean.True:
                        return true;
                    case DefaultableBoolean.False:
                        return false;
                    default:
                        // In the undecided case, the item starts a group when shown by a
                        // ToolbarListMenuAgent or when the manager uses a non-Office 2000 style.
                        return this.MenuAgent is ToolbarListMenuAgent || this.ToolbarsManager.IsNonOffice2000Style; 
                }
            }
        }
        #endregion //IsFirstInGroup

        #region IsSameMenuItem

        internal override bool IsSameMenuItem( MenuItemBase menuItem )
        {
            // Any CustomizeMenuItem counts as the same item, whatever its group flag, so two
            // instances with different flags match.
            return ( menuItem as CustomizeMenuItem ) != null;
        }

        #endregion 

        #region Text

        protected internal override string Text
		{
			get
			{
				return UltraToolbarsManager.CustomizeLiteral;
			}
		}

		#endregion //Text

		#endregion //Base Class Overrides

        #region UIRole
        
        /// <summary>
        /// Returns the <see cref="UIRole"/> object that defines how elements representing this are created and how 
        /// those elements are styled.
        /// </summary>
        public override Infragistics.Win.AppStyling.UIRole UIRole
        {
            get
            {
                UltraToolbarsManager manager = this.ToolbarsManager;

                // With no manager, no role is looked up and the property returns null.
                if (manager == null)
                    return null;

                return StyleUtils.GetRole(manager, StyleUtils.Role.MenuItemCustomize);
            }
        }

        #endregion //UIRole
    }

    #endregion // CustomizeMenuItem Class
}
