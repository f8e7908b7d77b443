using System.Diagnostics.CodeAnalysis;
using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;

using Infragistics.Win;
using Infragistics.Shared;
using System.Diagnostics;

namespace Infragistics.Win.UltraWinToolbars
{
	public abstract partial class ToolBase : KeyedSubObjectBase, IComparable, IKeyTipProvider, IProcessMnemonic
	{
		#region Methods

		#region Internal Methods

		#region OnShortcutKeyPressed

		/// <summary>
		/// Called when a shortcut key for this tool has been pressed.
		/// </summary>
		protected internal virtual void OnShortcutKeyPressed( )
		{
			// In MDI merge scenario delegate the handling to the underlying tool.
			// 
			if ( this.IsMdiMergeTool && null != this.UnderlyingToolRaw )
			{
				this.AttachToUnderlyingTool( );
				this.UnderlyingToolRaw.OnShortcutKeyPressed( );
				return;
			}

			this.ToolbarsManagerInControl.FireEvent( ToolbarEventIds.ToolClick, new ToolClickEventArgs( this, null ) );
		}

		#endregion // OnShortcutKeyPressed

		// Gets called when ToolbarsManager gets disposed to allow derived tools to unhook 
		// any event handlers with the underlying controls.
		// 
		internal virtual void OnToolbarManagerDisposing( )
		{
		}

		#region OnToolClick

		/// <summary>
		/// Called when the tool has been clicked.
		/// </summary>
		protected internal virtual void OnToolClick( )
		{
			// In MDI merge scenario delegate the handling to the underlying tool.
			// 
			if ( this.IsMdiMergeTool && null != this.UnderlyingToolRaw )
			{
				this.AttachToUnderlyingTool( );
				this.UnderlyingToolRaw.OnToolClick( );
				return;
			}

			this.ToolbarsManager.FireEvent( ToolbarEventIds.ToolClick, new ToolClickEventArgs( this, null ) );
		}

		#endregion // OnToolClick

		#region OnValueChanged
		
		/// <summary>
		/// Called when the value of the text box or combobox component changes.
		/// </summary>
		protected internal virtual void OnValueChanged( )
		{
			if ( null != this.Editor
				&& this.Editor.IsInEditMode
				// Use ElementBeingEdited instead of ElementBeingDisplayed.
				// 
				&& this == this.Editor.ElementBeingEdited.GetContext( typeof( ToolBase ) ) )
			{
				ComboBoxTool comboTool = this.UnderlyingTool as ComboBoxTool;

				if ( null != comboTool )
				{
					// Set the text first since the value change will trigger ToolValueChanged
					// event which could access that text tool's text.
					// 
					TextBoxTool textTool = comboTool as TextBoxTool;
					if ( null != textTool )
						textTool.InternalSetText( this.Editor.CurrentEditText );

					comboTool.Value = this.Editor.Value;
				}
				else if ( this.Editor.IsValid )
				{
					this.EditValue = this.Editor.Value;
				}
			}
		}

		#endregion // OnValueChanged

		#region ResetCachePositionInOwner

		internal void ResetCachePositionInOwner( )
		{
			this.cachedOwnerIndex = -1;

			// Also reset the cached owner occurrence, so the ToolBase.Index property
			// can return correct value.
			//
			this.cachedOwnerOccurrence = 0;
		}

		#endregion // ResetCachePositionInOwner

		#region ResetClickCount
		
		internal void ResetClickCount( )
		{
			this.clickCount = 0;
		}

		#endregion // ResetClickCount

		#region ResetParentMergeState

		[SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", 
			Justification="will be overridden in derived class.")]
		internal virtual void ResetParentMergeState( )
		{
			this.IsHiddenByMdiMerge = false;
		}

		#endregion // ResetParentMergeState

		#region ResolveAppearanceHelper

		internal void ResolveAppearanceHelper( bool resolveAsMenu, bool resolveAsToolbar,
			bool editArea, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, 
			bool drawAsActive, bool drawAsPressed, bool largeImages, object context )
		{
			// Get the associated role.
			//
			Infragistics.Win.AppStyling.UIRole role = null;
			if ( resolveAsMenu )
			{
				role = this.UIRoleOnMenus;
			}
			else if ( resolveAsToolbar )
			{
				role = this.UIRoleOnToolbars;
			}
			else if ( this.OwnerIsRibbonGroup )
			{
				role = this.UIRoleOnRibbonGroups;
			}
			else
			{
				Debug.Assert( false, "Not sure whether this tool is being resolved on" );
				role = this.UIRoleOnMenus;
			}

			// Invoke the common helper.
			//
			this.ResolveAppearanceHelper( resolveAsMenu, resolveAsToolbar,
				editArea, ref appearance, ref requestedProps,
				drawAsActive, drawAsPressed, largeImages, context, role, (MenuItemBase)null);
		}

		internal void ResolveAppearanceHelper( bool resolveAsMenu, bool resolveAsToolbar,
			bool editArea, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, 
			bool drawAsActive, bool drawAsPressed, bool largeImages, object context,
			Infragistics.Win.AppStyling.UIRole role, MenuItemBase menuItem)
		{
			ToolbarSettingsBase settingsToolbar = null;
			SettingsBase settingsMenu = null;
			RibbonGroupSettings settingsRibbonGroup = null;
            
			// Retrieve the method settings object.
			//
			if ( resolveAsMenu )
			{
				settingsMenu = this.OwnerSettings as MenuSettings;
				// Added support for app menu area settings.
				// 
				if ( null == settingsMenu )
					settingsMenu = this.OwnerSettings as ApplicationMenuAreaSettings;
			}
			else if ( resolveAsToolbar )
			{
				if ( this.OwnerIsToolbarInternal )
					settingsToolbar = this.OwningToolbarInternal.SettingsInternal;
			}
			else if ( this.OwnerIsRibbonGroup )
			{
				settingsRibbonGroup = this.OwnerSettings as RibbonGroupSettings;
			}

			UltraToolbarsManager tm = this.ToolbarsManagerInControl;

			// When resolving for the edit area, use the edit area role if the tool provides one.
			//
			if ( editArea )
			{
				Infragistics.Win.AppStyling.UIRole editAreaRole = this.UIRoleForEditArea;

				if ( editAreaRole != null )
					role = editAreaRole;
			}

			// We want to use item role since this is the current role.
			//
			if ( null == role )
			{
				if ( resolveAsMenu )
					role = StyleUtils.GetRole( tm, StyleUtils.Role.MenuItem );
				else if ( resolveAsToolbar )
					role = StyleUtils.GetRole( tm, StyleUtils.Role.ToolbarItem );
				else if ( this.OwnerIsRibbonGroup )
					role = StyleUtils.GetRole( tm, StyleUtils.Role.RibbonGroupItem );
				else
				{
					Debug.Assert( false, "Not sure whether this tool is being resolved on" );
					role = StyleUtils.GetRole( tm, StyleUtils.Role.MenuItem );
				}
			}

			// Cannot resolved context dependent appearance for menus. Just resolve
			// the non-context dependent appearance.
			// 
			if ( resolveAsMenu && null == settingsMenu )
			{
				tm.ResolvePopupItemAppearance( null, role, ref appearance, ref requestedProps, drawAsActive, menuItem );
				return;
			}

			// If this is null and we're requesting for a toolbar then use the
			// toolbar properties.
			//
			ToolBase toolObject = this.UnderlyingTool;
			if ( null == toolObject )
			{
				if ( this.OwnerIsToolbarInternal && !resolveAsMenu )
				{
					tm.ResolveToolbarAppearance( this.OwningToolbarInternal, ref appearance, ref requestedProps );
				}
				else if ( resolveAsMenu )
				{
					tm.ResolvePopupItemAppearance( null, role, ref appearance, ref requestedProps, drawAsActive, menuItem );
				}
				return;
			}

			// In MDI merge scenario, force child's tool to bind the underlying tool from the child
			// toolbar manager.
			// 
			ToolBase underlyingTool = null;
			if ( this.IsMdiMergeTool )
				underlyingTool = this.AttachToUnderlyingTool( );
            
			// Prepare the resolution info object.
			//
			AppStyling.UIRole ownerRole = null;
			if ( null != menuItem && null != menuItem.MenuAgent )
				ownerRole = menuItem.MenuAgent.UIRole;
			else
				ownerRole = this.OwnerUIRoleInternal;

			SettingsBase menuOwner = null;
			if ( null != settingsMenu )
				menuOwner = settingsMenu;
			else if ( null != settingsToolbar )
				menuOwner = settingsToolbar;
			else if ( null != settingsRibbonGroup )
				menuOwner = settingsRibbonGroup;
			else if ( this.OwnerIsToolbarsManager )
				menuOwner = null;
			else
				menuOwner = this.OwnerSettings;

			ResolveAppearancePhaseInfo resInfo =
				new ResolveAppearancePhaseInfo( role, ownerRole, tm, menuOwner,
				StyleUtils.GetResolutionOrder( tm ), editArea, 
				drawAsActive, drawAsPressed, largeImages, context );

			try
			{
				// Separated the implicit HotTracking property from the Force bit
				AppearancePropFlags forcePropsFlag = requestedProps & AppearancePropFlags.Force;
				requestedProps &= ~AppearancePropFlags.Force;
				if ( 0 != requestedProps )
				{
					resInfo.SetPhase( AppearanceResolutionPhase.Initial );
					toolObject.ResolveAppearancePhase( ref resInfo, ref appearance, ref requestedProps );
				}

				// Hot tracking
				//
				if ( drawAsActive && 0 != requestedProps )
				{
					resInfo.SetPhase( AppearanceResolutionPhase.HotTrack );
					toolObject.ResolveAppearancePhase( ref resInfo, ref appearance, ref requestedProps );
				}

				// Pressed
				//
				if ( drawAsPressed && 0 != requestedProps )
				{
					resInfo.SetPhase( AppearanceResolutionPhase.Pressed );
					toolObject.ResolveAppearancePhase( ref resInfo, ref appearance, ref requestedProps );
				}
            
				// Tool
				//
				if ( 0 != requestedProps )
				{
					resInfo.SetPhase( AppearanceResolutionPhase.Tool );
					toolObject.ResolveAppearancePhase( ref resInfo, ref appearance, ref requestedProps );
				}					

				// Put the forcePropsFlag back in order to resolve tool owner
				requestedProps |= forcePropsFlag;

				// Tool Owner
				//
				if ( 0 != requestedProps )
				{
					resInfo.SetPhase( AppearanceResolutionPhase.ToolOwner );
					toolObject.ResolveAppearancePhase( ref resInfo, ref appearance, ref requestedProps );
				}

				// Attempt to resolve any other remaining properties
				//
				if ( 0 != requestedProps )
				{
					resInfo.SetPhase( AppearanceResolutionPhase.Final );
					toolObject.ResolveAppearancePhase( ref resInfo, ref appearance, ref requestedProps );
				}
			}
			finally
			{
				// In MDI merge toolbars scenario, bind to the underlying tool after
				// the resolve appearance is finished.
				// 
                if ( null != underlyingTool )
                    underlyingTool.AttachToUnderlyingTool( );
			}
		}

		#endregion // ResolveAppearanceHelper

		#region SetCurrentToolSize

		internal void SetCurrentToolSize( ToolSizeInfo toolSize )
		{
			this.currentToolSizeInfo = toolSize;
		}

		#endregion // SetCurrentToolSize

		#region SyncControlAfterLoad

		internal virtual void SyncControlAfterLoad()
		{
		}

		#endregion // SyncControlAfterLoad

		#region VerifyCanBeModified

		/// <summary>
		/// Throws an exception if the tool can not be modified, as is the case with tools in MDI toolbar/menu
		/// merge scenario.
		/// </summary>
		protected internal void VerifyCanBeModified( )
		{
			if ( ! this.CanBeModified )
				throw new NotSupportedException( Infragistics.Shared.SR.GetString( "LE_V2_Exception_113" ) );
		}

		#endregion // VerifyCanBeModified

		// Verifies the child ui elements of the control element that contains the
		// tool's owner element.
		// 
		#region VerifyOwnerElements

		internal void VerifyOwnerElements( )
		{
            UIElement controlElement = this.GetOwnerElement( );
            if ( controlElement != null )
                controlElement = controlElement.ControlElement;

            if ( controlElement != null )
                controlElement.VerifyChildElements();
		}

		#endregion // VerifyOwnerElements

		#region VerifyUnderlyingToolOnMerge

		internal bool VerifyUnderlyingToolOnMerge( )
		{
			UltraToolbarsManager tm = this.ToolbarsManager;
			if ( null == tm || null == tm.ActiveMdiChildManager )
				return false;

			if ( ! this.IsMdiMergeTool )
				return true;

			if ( null == this.underlyingToolTypeID )
			{
				PopupMenuTool tool = this as PopupMenuTool;
				if ( null != tool && tool.IsReplacedByMdiChildMenu )
				{
					this.underlyingToolTypeID = ToolTypeID.GetToolTypeIDFromType( this.GetType( ) );
					this.CacheInstanceIDInfo( );
				}
			}
            
            if (null != this.underlyingTool 
                && this.underlyingTool.ToolbarsManager == tm.ActiveMdiChildManager)
                return true;

            ToolBase foundTool = this.GetUnderlyingTool( );
            if ( null == foundTool )
                return false;

            ToolTypeID foundToolTypeID = ToolTypeID.GetToolTypeIDFromType( foundTool.GetType( ) );
            if ( foundToolTypeID != this.underlyingToolTypeID )
                return false;

            this.OnBeforeSetUnderlyingTool( foundTool );

            this.underlyingTool = foundTool;

            if ( ! this.underlyingTool.IsRootTool && this.underlyingTool.HasInstanceProps && ! this.isClonedTool )
                this.InternalSetInstanceProps( this.underlyingTool.instanceProps );

            this.HookUnderlyingTool( );
                    
            return true;
		}

		#endregion // VerifyUnderlyingToolOnMerge

		#endregion // Internal Methods

		#region Protected Methods

		#region AdjustMenuItemSize

		/// <summary>
		/// Used to adjust the size of the menu items
		/// </summary>
		protected internal virtual void AdjustMenuItemSize( ref System.Drawing.Size size )
		{
		}

		#endregion

		#region CreateAccessibilityInstance

        /// <summary>
        /// Returns <see cref="System.Windows.Forms.AccessibleObject"/> for the current <see cref="ToolBase"/> instance 
        /// </summary>
        /// <returns><see cref="System.Windows.Forms.AccessibleObject"/></returns>
		protected internal virtual System.Windows.Forms.AccessibleObject CreateAccessibilityInstance( )
		{
			return new Infragistics.Win.UltraWinToolbars.ToolBase.ToolAccessibleObject( this ).AccessibleObject;
		}

		#endregion // CreateAccessibilityInstance

		#region DoDefaultAction

		/// <summary>
		/// DoDefaultAction.
		/// </summary>
		protected virtual void DoDefaultAction( )
		{
		}

		internal void DoDefaultActionInternal( )
		{
			this.DoDefaultAction( );
		}

		#endregion // DoDefaultAction

		#region GetAccessibleChild

		/// <summary>
		/// Returns the accessible object of the specified child
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		protected internal virtual System.Windows.Forms.AccessibleObject GetAccessibleChild( int index )
		{
			return null;
		}

		internal System.Windows.Forms.AccessibleObject GetAccessibleChildInternal( int index )
		{
			return this.GetAccessibleChild( index );
		}

		#endregion // GetAccessibleChild

		#region GetExtraSharedProps

		/// <summary>
		/// Allows the tool to retrieve a given SharedProps index along with a specified default value if
		/// one has not been explicitly set at that index. NOTE: the 'extraSharedPropsIndex' is relative 
		/// its a zero index from the first index available for these unique  values.
		/// </summary>
		/// <param name="extraSharedPropsIndex">Index relative to First available index for ExtraSharedProps</param>
		/// <returns>Specified object from the ExtraSharedProps collection.</returns>
		/// <remarks>Used for caching arbitrary objects like colors, fonts, images, etc. in the ExtraSharedProps collection. 
		/// Check the documentation of the ExtraSharedPropsCount property.</remarks>
		protected object GetExtraSharedProps( int extraSharedPropsIndex )
		{
			return this.SharedProps.GetExtraSharedProps( extraSharedPropsIndex, this.ExtraSharedPropsCount );
		}

		#endregion // GetExtraSharedProps

		#region GetImageRect

        /// <summary>
        /// Returns the Rect of the tool's image in screen coordinates.
        /// </summary>
        /// <returns></returns>
		protected internal virtual System.Drawing.Rectangle GetImageRect( )
		{
			PopupMenuItemUIElement popupItemElement = this.ToolBeingDisplayed.UIElement as PopupMenuItemUIElement;

			if ( null == popupItemElement )
				return System.Drawing.Rectangle.Empty;

			Rectangle menuItemImageRectRelativeToMenuItem = popupItemElement.GetImageRect();
			
			if ( menuItemImageRectRelativeToMenuItem.IsEmpty )
				return menuItemImageRectRelativeToMenuItem;

			return popupItemElement.Control.RectangleToScreen( menuItemImageRectRelativeToMenuItem );
		}

		#endregion // GetImageRect

		#region GetLargerToolSizeInfo

		/// <summary>
		/// Called to get the ToolSizeInfo of a tool for the next larger size.
		/// </summary>
		/// <param name="toolSizeInfo">Current tool size.</param>
		/// <returns>The ToolSizeInfo instance for the next large size tool.</returns>
		protected internal virtual ToolSizeInfo GetLargerToolSizeInfo( ToolBase.ToolSizeInfo toolSizeInfo )
		{
			RibbonToolSizeInfo ribbonToolSizeInfo = toolSizeInfo as RibbonToolSizeInfo;
			ToolSizeInfo retSize = null;

			if ( null != ribbonToolSizeInfo && this.PreferredSizeOnRibbonResolved != ribbonToolSizeInfo.ToolSize )
			{
				switch ( ribbonToolSizeInfo.ToolSize )
				{
					case RibbonToolSize.ImageOnly:
						retSize = RibbonToolSizeInfo.Normal;
						break;
					case RibbonToolSize.Normal:
						retSize = RibbonToolSizeInfo.Large;
						break;
				}
			}

			return retSize;
		}

		#endregion // GetLargerToolSizeInfo
		
		#region GetMenuUIElement

		/// <summary>
		/// Returns a UIElement that represents the Tool in an associated popup area. This method is
		/// called by the tools popup area. This returns a PopupMenuItemUIElement instance by default.
		/// </summary>
		/// <param name="tool">ToolBase object that the returned UIElement corresponds to</param>
		/// <param name="parentElement">The popup area (owner) that will eventually contain this element (must be specified)</param>
		/// <param name="menuItemContext"></param>
		/// <returns>PopupMenuItemUIElement instance.</returns>
		protected internal virtual UIElement GetMenuUIElement( ToolBase tool, UIElement parentElement, object menuItemContext )
		{
			return new PopupMenuItemUIElement( parentElement, menuItemContext );
		}

		/// <summary>
		/// Returns the ui element type that the GetMenuUIElement method of this instance will create. Called when verifying element tree.
		/// </summary>
		/// <returns>Type of the ui element that will be created by the GetMenuUIElement method of this instance.</returns>
		protected internal virtual Type GetMenuUIElementType( )
		{
			return typeof( PopupMenuItemUIElement );
		}

		#endregion // GetMenuUIElement

		#region GetSmallerToolSizeInfo

		/// <summary>
		/// Called to get the ToolSizeInfo of a tool for the next smaller size.
		/// </summary>
		/// <param name="toolSizeInfo">Current tool size.</param>
		/// <returns>The ToolSizeInfo instance for the next small size tool.</returns>
		protected internal virtual ToolSizeInfo GetSmallerToolSizeInfo( ToolBase.ToolSizeInfo toolSizeInfo )
		{
			RibbonToolSizeInfo ribbonToolSizeInfo = toolSizeInfo as RibbonToolSizeInfo;
			ToolSizeInfo retSize = null;

			if ( null != ribbonToolSizeInfo && this.MinimumSizeOnRibbonResolved != ribbonToolSizeInfo.ToolSize )
			{
				switch ( ribbonToolSizeInfo.ToolSize )
				{
					case RibbonToolSize.Large:
						retSize = RibbonToolSizeInfo.Normal;
						break;
					case RibbonToolSize.Normal:
						retSize = RibbonToolSizeInfo.ImageOnly;
						break;
				}
			}

			return retSize;
		}

		#endregion // GetSmallerToolSizeInfo

		#region GetRibbonToolUIElement

		/// <summary>
		/// Returns a UIElement that represents the Tool in an associated ribbon group. 
		/// </summary>
		/// <param name="parentElement">The ribbon group (owner) that will eventually contain this element (must be specified)</param>
		/// <param name="previousElement">The the previous tool element in the ribbon group.</param>
		/// <param name="drawAsActive">Whether this element is going to be drawn as a hot tracked item.</param>
		/// <param name="drawAsPressed">Whether this element is going to be drawn as a pressed item.</param>
		/// <returns>UIElement instance or null.</returns>
		protected internal UIElement GetRibbonToolUIElement( UIElement parentElement, UIElement previousElement, bool drawAsActive, bool drawAsPressed )
		{
			return this.GetRibbonToolUIElement( this, parentElement, previousElement, drawAsActive, drawAsPressed );
		}

		/// <summary>
		/// Returns a UIElement that represents the Tool in an associated ribbon group. Returns null by default.
		/// </summary>
		/// <param name="tool">ToolBase object that the returned UIElement corresponds to</param>
		/// <param name="parentElement">The ribbon group (owner) that will eventually contain this element (must be specified)</param>
		/// <param name="previousElement">The the previous tool element in the ribbon group.</param>
		/// <param name="drawAsActive">Whether this element is going to be drawn as a hot tracked item.</param>
		/// <param name="drawAsPressed">Whether this element is going to be drawn as a pressed item.</param>
		/// <returns>UIElement instance or null.</returns>
		protected internal virtual UIElement GetRibbonToolUIElement( ToolBase tool,
			UIElement parentElement, UIElement previousElement, bool drawAsActive, bool drawAsPressed )
		{
			return null;
		}

		/// <summary>
		/// Returns the ui element type that the GetRibbonToolUIElement method of this instance will create. Returns null by default.
		/// </summary>
		/// <returns>Type of the ui element that will be created by the GetRibbonToolUIElement method of this instance.</returns>
		protected internal virtual Type GetRibbonToolUIElementType( )
		{
			return null;
		}

		#endregion // GetRibbonToolUIElement
		
		#region GetToolbarUIElement

		/// <summary>
		/// Returns a UIElement that represents the Tool in an associated toolbar. This method is
		/// called by the tools toolbar. 
		/// </summary>
		/// <param name="parentElement">The toolbar (owner) that will eventually contain this element (must be specified)</param>
		/// <param name="previousElement">The the previous tool element in the toolbar.</param>
		/// <param name="drawAsActive">Whether this element is going to be drawn as a hot tracked item.</param>
		/// <param name="drawAsPressed">Whether this element is going to be drawn as a pressed item.</param>
		/// <returns>PopupMenuItemUIElement instance.</returns>
		protected internal UIElement GetToolbarUIElement( UIElement parentElement, UIElement previousElement, bool drawAsActive, bool drawAsPressed )
		{
			return this.GetToolbarUIElement( this, parentElement, previousElement, drawAsActive, drawAsPressed );
		}

		/// <summary>
		/// Returns a UIElement that represents the Tool in an associated toolbar. This method is
		/// called by the tools toolbar. 
		/// </summary>
		/// <param name="tool">ToolBase object that the returned UIElement corresponds to</param>
		/// <param name="parentElement">The toolbar (owner) that will eventually contain this element (must be specified)</param>
		/// <param name="previousElement">The the previous tool element in the toolbar.</param>
		/// <param name="drawAsActive">Whether this element is going to be drawn as a hot tracked item.</param>
		/// <param name="drawAsPressed">Whether this element is going to be drawn as a pressed item.</param>
		/// <returns>PopupMenuItemUIElement instance.</returns>
		protected internal virtual UIElement GetToolbarUIElement( ToolBase tool,
			UIElement parentElement, UIElement previousElement, bool drawAsActive, bool drawAsPressed )
		{
			return null;
		}

		#endregion // GetToolbarUIElement

		#region GetVerticalToolbarUIElement

		/// <summary>
		/// Returns a UIElement that represents the Tool in an associated vertical toolbar. This method is
		/// called by the tools toolbar. By default this method calls the GetToolbarUIElement. Tools that
		/// want to create different UI element when in vertical toolbar must override this method and return 
		/// a different UI element. In that case they should also override the GetVerticalToolbarUIElementType 
		/// which returns the type of the ui element they create in that method.
		/// </summary>
		/// <param name="parentElement">The toolbar (owner) that will eventually contain this element (must be specified)</param>
		/// <param name="previousElement">The the previous tool element in the toolbar.</param>
		/// <param name="drawAsActive">Whether this element is going to be drawn as a hot tracked item.</param>
		/// <param name="drawAsPressed">Whether this element is going to be drawn as a pressed item.</param>
		/// <returns>PopupMenuItemUIElement instance.</returns>
		protected internal UIElement GetVerticalToolbarUIElement( UIElement parentElement, 
            UIElement previousElement, bool drawAsActive, bool drawAsPressed )
		{
			return this.GetVerticalToolbarUIElement( this, parentElement, previousElement, drawAsActive, drawAsPressed );
		}

		/// <summary>
		/// Returns a UIElement that represents the Tool in an associated vertical toolbar. This method is
		/// called by the tools toolbar. By default it returns the same element as GetToolbarUIElement.
		/// </summary>
		/// <param name="tool">ToolBase object that the returned UIElement corresponds to</param>
		/// <param name="parentElement">The toolbar (owner) that will eventually contain this element (must be specified)</param>
		/// <param name="previousElement">The the previous tool element in the toolbar.</param>
		/// <param name="drawAsActive">Whether this element is going to be drawn as a hot tracked item.</param>
		/// <param name="drawAsPressed">Whether this element is going to be drawn as a pressed item.</param>
		/// <returns>PopupMenuItemUIElement instance.</returns>
		protected internal virtual UIElement GetVerticalToolbarUIElement( ToolBase tool, 
            UIElement parentElement, UIElement previousElement, bool drawAsActive, bool drawAsPressed )
		{
			return this.GetToolbarUIElement( tool, parentElement, previousElement, drawAsActive, drawAsPressed );
		}

		/// <summary>
		/// Returns the ui element type that the GetVerticalToolbarUIElement method of this instance will create. Called when verifying element tree.
		/// </summary>
		/// <returns>Type of the ui element that will be created by the GetVerticalToolbarUIElement method of this instance.</returns>
		protected internal virtual Type GetVerticalToolbarUIElementType( )
		{
			return this.GetToolbarUIElementType( );
		}

		#endregion // GetVerticalToolbarUIElement

		#region Navigate

		/// <summary>
		/// Returns the AccessibleObject for the new navigation direction, or null if there is no navigation in that direction.
		/// </summary>
		/// <param name="navdir">Navigation direction</param>
		/// <returns>AccessibleObject for the new navigation direction, or null if there is no navigation in that direction.</returns>
		protected virtual System.Windows.Forms.AccessibleObject Navigate( System.Windows.Forms.AccessibleNavigation navdir )
		{
			ToolBase tool = this.ToolBeingDisplayed;

			// Keyboard navigation of tools in ribbon groups.
			// 
			if ( tool.Owner is RibbonGroup && ( 
					navdir == System.Windows.Forms.AccessibleNavigation.Down || 
					navdir == System.Windows.Forms.AccessibleNavigation.Up ||
					navdir == System.Windows.Forms.AccessibleNavigation.Left ||
					navdir == System.Windows.Forms.AccessibleNavigation.Right 
				) )
			{
				RibbonLayoutItemDirection direction = (RibbonLayoutItemDirection)(-1);
				switch ( navdir )
				{
					case System.Windows.Forms.AccessibleNavigation.Down:
						direction = RibbonLayoutItemDirection.Below;
						break;
					case System.Windows.Forms.AccessibleNavigation.Left:
						direction = RibbonLayoutItemDirection.Left;
						break;
					case System.Windows.Forms.AccessibleNavigation.Right:
						direction = RibbonLayoutItemDirection.Right;
						break;
					case System.Windows.Forms.AccessibleNavigation.Up:
						direction = RibbonLayoutItemDirection.Above;
						break;
				}

				RibbonGroup ribbonGroup = (RibbonGroup)tool.Owner;
				RibbonGroupLayoutItem layout = ribbonGroup.GetCurrentToolLayout( true );

				RibbonItem containingRibbonItem = new RibbonItem( RibbonItemType.RibbonTool, tool );
				RibbonItem relatedRibbonItem = RibbonGroupMenuAgent.GetRelatedRibbonItem(
					ribbonGroup, layout, containingRibbonItem, direction, false, false );

				if ( null == relatedRibbonItem )
					return null;

				if ( relatedRibbonItem.ItemType == RibbonItemType.RibbonTool )
				{
					// Get the tool...
					ToolBase toolBase = relatedRibbonItem.Context as ToolBase;

					// Get the accessibility object...
					return toolBase.AccessibilityObject;
				}
				else // Shift launcher context is ribbon group...
					return ribbonGroup.DialogBoxLauncherAccessiblilityObject;
			}

			ApplicationMenuArea appMenuArea = tool.Owner as ApplicationMenuArea;
			if ( null != appMenuArea )
			{
				int index = -1;
				switch ( navdir )
				{
					case System.Windows.Forms.AccessibleNavigation.Down: case System.Windows.Forms.AccessibleNavigation.Next:
						index = this.Index + 1;
						break;
					case System.Windows.Forms.AccessibleNavigation.Up: case System.Windows.Forms.AccessibleNavigation.Previous:
						index = this.Index - 1;
						break;
					case System.Windows.Forms.AccessibleNavigation.Left: case System.Windows.Forms.AccessibleNavigation.Right:
						return null;
				}

				if ( index >= 0 && index < appMenuArea.Tools.Count )
					return appMenuArea.Tools[index].AccessibilityObject;
			}

			// When navigating left or previous from the first tool of a navigation toolbar,
			// move to the recent history button.
			// 
			NavigationToolbar navToolbar = tool.Owner as NavigationToolbar;
			if ( null != navToolbar )
			{
				if ( ( navdir == System.Windows.Forms.AccessibleNavigation.Left || navdir == System.Windows.Forms.AccessibleNavigation.Previous )
					&& tool.Index == 0 )
				{
					return navToolbar.RecentHistoryButtonAccessibleObject;
				}
			}

			switch ( navdir )
			{
				case System.Windows.Forms.AccessibleNavigation.FirstChild:
					if ( tool.AccessibleChildCount > 0 )
						return tool.GetAccessibleChild( 0 );
					
					return null;
				case System.Windows.Forms.AccessibleNavigation.LastChild:
					int index = tool.AccessibleChildCount;
					if ( index > 0 )
						return tool.GetAccessibleChild( index - 1 );
					
					return null;
				case System.Windows.Forms.AccessibleNavigation.Down:
					// Also when owner is application menu area use Next navigation.
					// 
					if ( tool.IsArrangedVertically || tool.OwnerIsMenuInternal || tool.OwnerIsApplicationMenuArea )
						navdir = System.Windows.Forms.AccessibleNavigation.Next;
					break;
				case System.Windows.Forms.AccessibleNavigation.Left:
					if ( !tool.IsArrangedVertically && !tool.OwnerIsMenuInternal && !tool.OwnerIsApplicationMenuArea )
						navdir = System.Windows.Forms.AccessibleNavigation.Previous;
					break;
				case System.Windows.Forms.AccessibleNavigation.Right:
					if ( !tool.IsArrangedVertically && !tool.OwnerIsMenuInternal && !tool.OwnerIsApplicationMenuArea )
						navdir = System.Windows.Forms.AccessibleNavigation.Next;
					break;
				case System.Windows.Forms.AccessibleNavigation.Up:
					// Also when owner is application menu area use Previous navigation.
					// 
					if ( tool.IsArrangedVertically || tool.OwnerIsMenuInternal || tool.OwnerIsApplicationMenuArea )
						navdir = System.Windows.Forms.AccessibleNavigation.Previous;
					break;
			}

			bool isQATTool = this is QuickCustomizeToolBase;

			switch ( navdir )
			{
				case System.Windows.Forms.AccessibleNavigation.Next:
				{
					// If the last and we are a quick access tool then return null
                    if (isQATTool)
                        return null;

					int toolIndex = tool.Index;
					for ( int i = toolIndex + 1; i < tool.parentCollection.Count; i++ )
					{
                        ToolBase newTool = tool.parentCollection[i];

						// Only navigate among tools with the same bumped state.
						// 
						if ( newTool.bumpedFromToolbar != tool.bumpedFromToolbar )
							continue;

						// Search for a tool that is visible.
						// 
						Infragistics.Win.UIElement uiElement = newTool.UIElement;
						if ( null != uiElement && ! uiElement.Rect.IsEmpty )
						{
                            return newTool.AccessibilityObject;
						}
					}

					if ( ! tool.bumpedFromToolbar && tool.OwnerIsToolbarInternal && tool.OwningToolbarInternal.ShowQuickCustomizeTool && ! tool.OwningToolbarInternal.IsFloating )
						return tool.OwningToolbarInternal.QuickCustomizeTool.AccessibilityObject;
				}
					break;
				case System.Windows.Forms.AccessibleNavigation.Previous:
				{
					int startIndex;
					ToolsCollectionBase collection = tool.parentCollection;
					if ( isQATTool )
						startIndex = collection.Count;
					else
						startIndex = tool.Index;

					for ( int i = startIndex - 1; i >= 0; i-- )
					{
						ToolBase newTool = collection[i];

						// Only navigate among tools with the same bumped state.
						// 
						if ( newTool.bumpedFromToolbar != tool.bumpedFromToolbar )
							continue;

						// Search for a tool that is visible.
						// 
						Infragistics.Win.UIElement uiElement = newTool.UIElement;
						if ( null != uiElement && ! uiElement.Rect.IsEmpty )
						{
                            return newTool.AccessibilityObject;
						}
					}
				}
					break;
			}
			return null;
		}

		internal System.Windows.Forms.AccessibleObject NavigateInternal( System.Windows.Forms.AccessibleNavigation navdir )
		{
			return this.Navigate( navdir );
		}

		#endregion // Navigate

		#region OnCreateSharedProps

		/// <summary>
		/// Called to let derived classes initialize the extra shared props. Can be used for example to cache the ToolbarsManager.Tools
		/// collection if this tool is only supposed to be used in the Tools collection of the ToolbarsManager. Override If 
		/// ExtraSharedPropsCount is non zero.
		/// </summary>
		protected internal virtual void OnCreateSharedProps( )
		{
		}

		#endregion // OnCreateSharedProps

		#region OnSubObjectPropChanged

		/// <summary>
		/// Handles notification of the prop change from its subobjects
		/// </summary>
		/// <param name="propChange"></param>
		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			PropChangeInfo trigger = propChange.FindTrigger( null );

			// Dirty the metrics when a property affecting the layout changes.
			// 
			if (  trigger.PropId is PropertyIds )
			{
				PropertyIds propertyIds = (PropertyIds)trigger.PropId;

				switch ( propertyIds )
				{
					case PropertyIds.DisplayStyle:
					case PropertyIds.MinWidth:
					case PropertyIds.Width:
					case PropertyIds.Spring:
					case PropertyIds.Visible:
					case PropertyIds.IsFirstInGroup:
					case PropertyIds.MaxWidth:
					case PropertyIds.Caption:
					case PropertyIds.MinimumSizeOnRibbon:
					case PropertyIds.PreferredSizeOnRibbon:
					case PropertyIds.ButtonGroup:
					case PropertyIds.DescriptionOnMenu:
						this.DirtyMetrics( );
						break;
				}
			}

			UltraToolbarsManager tm = this.ToolbarsManager;
			if ( propChange.Source == this.sharedProps )
			{
				// If the Enabled or Visible properties change then check to see if the tool that's being
				// disabled or hidden is currently drop down. If so set the ActiveTool on the toolbars
				// manager to null.
				// 
				if ( propChange.PropId is PropertyIds && null != tm )
				{
					bool makeActiveToolNull = false;
					PropertyIds propId = (PropertyIds)propChange.PropId;
					switch ( propId )
					{
						case PropertyIds.Enabled:
							if ( ! this.sharedProps.Enabled )
								makeActiveToolNull = true;
							break;
						case PropertyIds.Visible:
							if ( ! this.sharedProps.Visible )
								makeActiveToolNull = true;
							break;
					}

					if ( makeActiveToolNull && null != tm )
					{
						ToolBase activeTool = tm.ActiveTool;
						if ( null != activeTool && null != activeTool.UnderlyingTool
							&& activeTool.UnderlyingTool.IsSameLogicalTool( this.sharedProps.RootTool ) )
						{
							tm.ActiveTool = null;
						}
					}
				}

				base.NotifyPropChange( PropertyIds.SharedProps, propChange );
			}
            else if ( propChange.Source == this.instanceProps )
            {
                // If the InstanceProps.Visible is set to false then also close up the tool.
                // 
                if ( propChange.PropId is PropertyIds && null != tm )
                {
                    bool closeupActiveTool = false;
                    PropertyIds propId = (PropertyIds)propChange.PropId;
                    switch ( propId )
                    {
                        case PropertyIds.Visible:
                            if ( ! this.VisibleResolved )
                                closeupActiveTool = true;

                            // Bump the tools version of the root popup menu of the owning menu
                            // so that the popups get rebuilt next time they are displayed.
                            //
                            if (this.OwnerIsMenu)
                            {
                                PopupMenuTool ownerTool =
                                    (null != this.AttachedParentTool) ?
                                    this.AttachedParentTool.OwningMenu :
                                    this.OwningMenu.AttachedParentTool as PopupMenuTool;

                                if (null != ownerTool && null != ownerTool.SharedProps)
                                {
                                    ToolBase root = ownerTool.SharedProps.RootTool;

                                    if (null != root && root is PopupMenuTool)
                                        ((PopupMenuTool)root).Tools.BumpVersion();
                                }
                            }
                            break;
                    }

                    if ( closeupActiveTool && null != tm )
                    {
                        ToolBase activeTool = tm.ActiveTool;
                        if ( null != activeTool && activeTool.UnderlyingTool == this.UnderlyingTool )
                        {
                            tm.ActiveTool = null;
                        }
                    }
                }

                base.NotifyPropChange( PropertyIds.InstanceProps, propChange );
            }
		}

		#endregion // OnSubObjectPropChanged

		#region OnVisibleChanged
		
        /// <summary>
        /// Called when the Visible property of the ToolBase changes.
        /// </summary>
        protected internal virtual void OnVisibleChanged( ) 
        {
        }

		#endregion // OnVisibleChanged

		#region PostProcessNavigationKey

		/// <summary>
		/// Called after the key has been processed if tool ui element processed it and PreProcessNavigationKey
		/// returned false.
		/// </summary>
		/// <param name="keyCode"></param>
		protected internal virtual void PostProcessNavigationKey( Keys keyCode )
		{
		}

		#endregion // PostProcessNavigationKey

		#region PreProcessNavigationKey

		/// <summary>
		/// Called before the key is processed.
		/// </summary>
		/// <param name="keyCode"></param>
		/// <returns>True if the key should not be processed.</returns>
		protected internal virtual bool PreProcessNavigationKey( Keys keyCode )
		{
			return false;
		}

		#endregion // PreProcessNavigationKey

		#endregion // Protected Methods

		#endregion // Methods
	}
}
