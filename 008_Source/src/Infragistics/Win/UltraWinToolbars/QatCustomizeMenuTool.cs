/*
 * Defines a popup tool that belongs to one toolbar and registers itself with that toolbar's tool
 * collection as it is built. Its drop-down comes from a new agent, which the ribbon's quick access
 * toolbar fills with items. Size comes from the customize bitmap for the toolbar, and
 * accessibility children are read from the open agent's menu items. RefreshDropDownContents
 * rebuilds the items in place and, while the popup is open, tries to keep the equivalent item
 * active before it resizes and repaints the popup.
 */
namespace Infragistics.Win.UltraWinToolbars
{
    internal class QatCustomizeMenuTool : PopupToolBase
    {
        UltraToolbarBase toolbar;
		
		/// <summary>
		/// Calls the base collection hook for toolbar.Tools directly rather than adding itself to
		/// that collection. It then makes itself the root of its own shared properties. Clone goes
		/// through this same constructor.
		/// </summary>
		internal QatCustomizeMenuTool(UltraToolbarBase toolbar)
			: base("")
		{
            this.toolbar = toolbar;

            base.OnAddedToCollection(toolbar.Tools);
            this.SharedProps.InternalSetRootTool( this );
        }

        internal UltraToolbarBase Toolbar
        {
            get { return this.toolbar; }
        }

        #region Base Class Overrides

        /// <summary>
        /// CreateMenuAgent and RefreshDropDownContents both fill the agent through this one call,
        /// so a new agent and a refreshed agent get items from the same place.
        /// </summary>
        private void AddMenuItemsToAgent( MenuAgentBase menuAgent )
        {
            ToolbarsManager.Ribbon.QuickAccessToolbar.AddQatMenuItems( menuAgent, this );
        }

        #region AccessibleChildCount

        /// <summary>
        /// Returns zero while the popup is closed or when the agent is not a QatCustomizeMenuAgent.
        /// GetAccessibleChild returns null in the same cases, so the two stay consistent.
        /// </summary>
        protected internal override int AccessibleChildCount
        {
            get
            {
                if ( this.IsOpen )
                {
                    QatCustomizeMenuAgent agent = this.MenuAgent as QatCustomizeMenuAgent;
                    if ( null != agent )
                        return agent.MenuItems.Count;
                }

                return 0;
            }
        }

        #endregion //AccessibleChildCount

        #region ArrowSize

        protected internal override ArrowUIElement.ArrowSize ArrowSize
        {
            get { return ArrowUIElement.ArrowSize.Small; }
        }

        #endregion //ArrowSize

        #region CalculateLogicalSizeOfToolInstance

        /// <summary>
        /// Width comes from the bitmap, and height is the larger of the bitmap height and the
        /// resolved image height, plus 2 pixels of border on each side. Example: a 10x16 bitmap
        /// with 16-pixel images gives 14x20, or 16x20 when MSColors is set.
        /// </summary>
        protected internal override System.Drawing.Size CalculateLogicalSizeOfToolInstance()
        {
            UltraToolbarsManager mgr = this.ToolbarsManager;
            System.Drawing.Image img = mgr.GetCustomize2007Bitmap( this.Toolbar );
            int width = img.Width;
            int height = System.Math.Max( img.Height, this.ImageSizeResolved.Height );

            // The toolbar's border under RibbonFree style.
            //
            int mswidth = width + 2 + 2, msheight = height + 2 + 2;

            // In office 2007 relative to XP, there is about 2px of padding around the tool.
            // 
            if ( null != mgr.MSColors )
                mswidth += 2;

            return new System.Drawing.Size( mswidth, msheight );
        }

        #endregion //CalculateLogicalSizeOfToolInstance

        #region Clone

        protected internal override ToolBase Clone(bool cloneNewInstance)
        {
            // The clone is built on the same toolbar, so its constructor also registers it with
            // that toolbar's Tools.
            QatCustomizeMenuTool t = new QatCustomizeMenuTool( this.toolbar );

            // Initialize the clone.
            //
			t.InitializeFrom(this, cloneNewInstance);

			return t;
		}

        #endregion //Clone

        #region CreateMenuAgent

        [System.Security.Permissions.StrongNameIdentityPermission(System.Security.Permissions.SecurityAction.InheritanceDemand, PublicKey = "002400000480000094000000060200000024000052534131000400000100010001AFA6285B0AF5CDD03AA2B6FDAF33FC4759CF9CD9BCF8B778AE60B9FCF71FC8126B78DBF930519614013B7999297907DD9C00BCC487A14F4C6733FE9ADB96C053F005D7148F1666FCB882A0F9BA4307C85694B3322889DAB357AD5CEFD72CCC45E1B6973BDD2F15B2A300077B8D9DE30739200887C5407C8A68C90345CBC4F1")]
        internal override MenuAgentBase CreateMenuAgent()
        {
            // The agent is filled right after it is made, so it is not handed back without items.
            QatCustomizeMenuAgent agent = new QatCustomizeMenuAgent( this );
            this.AddMenuItemsToAgent( agent );
            return agent;
        }

        #endregion //CreateMenuAgent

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

        #region DefaultToolTipText

        internal override string DefaultToolTipText
        {
            get { return UltraToolbarsManager.QatQuickCustomizeToolTip; }
        }

        #endregion //DefaultToolTipText

        #region GetAccessibleChild

        protected internal override System.Windows.Forms.AccessibleObject GetAccessibleChild(int index)
        {
            // Any index outside the item range, including a negative one, returns null instead of
            // throwing.
            if ( !this.IsOpen )
                return null;

            QatCustomizeMenuAgent agent = this.MenuAgent as QatCustomizeMenuAgent;

            if ( null != agent && index >= 0 && index < agent.MenuItems.Count )
                return agent.MenuItems[index].AccessibilityObject;

            return null;
		}

		#endregion // GetAccessibleChild

		#region GetToolbarUIElement

		protected internal override UIElement GetToolbarUIElement(ToolBase tool,
			UIElement parentElement, UIElement previousElement, 
			bool drawAsActive, bool drawAsPressed)
		{
            QatCustomizeMenuToolUIElement e = null;

            // The type must match exactly, so a subclass element is never reused. A matching
            // element under a different parent is replaced rather than moved.
            if ( null != previousElement && previousElement.GetType() == typeof(QatCustomizeMenuToolUIElement) )
                e = previousElement as QatCustomizeMenuToolUIElement;
                
            if ( null == e || e.Parent != parentElement )
                e = new QatCustomizeMenuToolUIElement( parentElement, this );
            else
                e.Initialize( this );

            return e;
		}

        #endregion //GetToolbarUIElement

        #region GetToolbarUIElementType

        protected internal override System.Type GetToolbarUIElementType()
        {
            return typeof(QatCustomizeMenuToolUIElement);
        }

        #endregion //GetToolbarUIElementType

        #region IsVisibleOnVerticalToolbars

        protected internal override bool IsVisibleOnVerticalToolbars
        {
            get { return false; }
        }

        #endregion //IsVisibleOnVerticalToolbars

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

        protected internal override void RefreshDropDownContents()
        {
            // The active item is captured before ReInitialize. If refilling leaves nothing active,
            // the loop below can find the equivalent new item with IsSameMenuItem.
            MenuItemBase prevActiveMenuItem = this.MenuAgent.ActiveMenuItem;

            this.MenuAgent.ReInitialize();

            this.AddMenuItemsToAgent( this.MenuAgent );

            // Reactivation, resizing and repainting happen only while the popup is open.
            if ( this.IsOpen )
            {
                if ( null != prevActiveMenuItem && null == this.MenuAgent.ActiveMenuItem )
                {
                    foreach ( MenuItemBase mi in this.MenuAgent.MenuItems )
                    {
                        if ( mi.IsSameMenuItem( prevActiveMenuItem ) )
                        {
                            mi.Activate( );
                            break;
                        }
                    }
                }

                // The size is recalculated before the child elements are dirtied, so the forced
                // Update paints the new list at its new size.
                this.MenuAgent.RecalculateDropdownSize();

                this.MenuAgent.PopupControl.ControlElement.DirtyChildElements( true );
                this.MenuAgent.PopupControl.Update( );
            }
        }

        #endregion //RefreshDropDownContents

        #endregion //Base Class Overrides

		#region IInheritedStyleNotifier Members

        /// <summary>
        /// Returns null on menus and on ribbon groups, so only toolbar placement resolves a style
        /// role.
        /// </summary>
        public override AppStyling.UIRole UIRoleOnMenus
        {
            get { return null; }
        }

        public override AppStyling.UIRole UIRoleOnRibbonGroups
        {
            get { return null; }
        }

        public override AppStyling.UIRole UIRoleOnToolbars
        {
            get
            {
                // Returns no role when the tool is not inside a control's manager.
                UltraToolbarsManager mgr = this.ToolbarsManagerInControl;
                return null == mgr ? null : StyleUtils.GetRole( mgr, StyleUtils.Role.QatCustomizeMenu );
            }
        }

        #endregion //IInheritedStyleNotifier Members
	}
}
