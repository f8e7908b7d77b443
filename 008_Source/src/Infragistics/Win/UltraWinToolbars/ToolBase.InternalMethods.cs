#region Using directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using Infragistics.Shared;
using Infragistics.Win.AppStyling;
using Infragistics.Win.UltraWinToolbars.Design;

#endregion // Using directives

namespace Infragistics.Win.UltraWinToolbars
{
#region ToolBase

	/// <summary>
	/// An abstract class that provides the base implementation for tools (such as ButtonTool and LabelTool).
	/// </summary>
	/// <see cref="SharedProps"/>
	/// <see cref="InstanceProps"/>
	/// <see cref="UltraToolbarsManager"/>
	/// <see cref="ToolbarsCollection"/>
	/// <see cref="ButtonTool"/>
	/// <see cref="ToolBase"/>
	public abstract partial class ToolBase : KeyedSubObjectBase, IComparable, IKeyTipProvider, IProcessMnemonic
	{
		// Allows callers to invoke the base functionality of NotifyPropChange
		// (i.e. clear the Dirty flag, set the PropChanged flag, etc.)
		protected internal void CallNotifyPropChange(System.Enum propId)
		{
			base.NotifyPropChange(propId);
		}

		internal void CallNotifyPropChange(PropertyIds propertyIds, Infragistics.Shared.PropChangeInfo propChange)
		{
			base.NotifyPropChange(propertyIds, propChange);
		}

		protected internal virtual System.Drawing.Imaging.ColorMap[] GetColorRemapTable( object image, bool isOnToolbar, bool isHotTracked )
		{
			UltraToolbarsManager toolbarsManager = this.ToolbarsManager;

			if ( toolbarsManager != null )
				return toolbarsManager.GetTransparentColorMapTable( image, isOnToolbar );

			return null;
		}

		internal ToolBase GetFirstVisibleToolInstance()
		{
			foreach ( ToolBase tool in this.SharedProps.ToolInstances )
			{
				if ( tool.VisibleResolved )
					return tool;
			}
			return null;
		}

		internal System.Drawing.Color GetImageMappingColor( bool isOnToolbar, bool isBorderColor, bool isHotTracked, System.Drawing.Color fallback )
		{
			ResolutionOrderInfo order = StyleUtils.GetResolutionOrder( this.ToolbarsManagerInControl );

			if ( false == order.UseStyleAfter && 
				false == order.UseStyleBefore )
				return fallback;

			UIRole role = isOnToolbar ? UIRoleOnToolbars : UIRoleOnMenus;

			if ( null == role )
				return fallback;
            
			// If this is the disabled color then the state for the role is different.
			//
			bool isEnabled = this.EnabledResolved;

            AppearancePropFlags propFlags;
			if ( isBorderColor )
			{
				// Border Color
				propFlags = AppearancePropFlags.BorderColor;
			}
			else
			{
				// Fore Color
				//
				propFlags = isEnabled ? AppearancePropFlags.ForeColor : AppearancePropFlags.ForeColorDisabled;
			}

            AppearanceData appearance = new AppearanceData();

			// Resolve the appearance
			if ( isHotTracked )
				role.ResolveAppearance( ref appearance, ref propFlags, Infragistics.Win.AppStyling.RoleState.HotTracked );

			role.ResolveAppearance( ref appearance, ref propFlags, Infragistics.Win.AppStyling.RoleState.Normal );

			if ( propFlags != 0 )
				return fallback;

            if ( isBorderColor )
				return appearance.BorderColor;
                
            return isEnabled ? appearance.ForeColor : appearance.ForeColorDisabled;
		}

		internal virtual IKeyTipContainer GetKeyTipContainer()
		{
			return this as IKeyTipContainer;
		}

		internal virtual void GetKeyTipLocationInfo( out Point location, out ContentAlignment alignment )
		{
			location = Point.Empty;
			alignment = ContentAlignment.TopLeft;

			ToolBase tool = this.ToolBeingDisplayed;
			UIElement toolElement = tool.UIElement;

			if ( null == toolElement )
				return;

			Rectangle screenRect = toolElement.Control.RectangleToScreen( toolElement.Rect );

			int y = screenRect.Y;
			int x = Int32.MinValue;

			if ( tool.OwnerIsMenu || tool.OwnerIsApplicationMenuArea ||
				tool.OwningToolbarInternal is ApplicationMenuFooterToolbar )
			{
				y = ( screenRect.Top + screenRect.Bottom ) / 2;
			}
			else if ( tool.OwnerIsRibbonGroup )
			{
				RibbonGroup group = tool.OwningRibbonGroup;
				RibbonGroupLayoutItem layout = group.GetCurrentToolLayout( false );

				if ( null != layout )
				{
					y = group.GetKeyTipCenterLine( layout.GetKeyTipToolRowNumber( tool ) );

					if ( tool.CurrentToolSizeInfo.Equals( ToolBase.RibbonToolSizeInfo.Large ) )
					{
						x = ( screenRect.Left + screenRect.Right ) / 2;
						alignment = ContentAlignment.MiddleCenter;
					}
					else
					{
						alignment = ContentAlignment.MiddleLeft;
					}
				}
			}

			// If the location hasn't been set, use the standard location
			if ( x == Int32.MinValue )
			{
				Rectangle imageRect = this.GetImageRect();

				if ( imageRect.IsEmpty ||
					tool.OwningToolbarInternal is ApplicationMenuFooterToolbar )
				{
					x = ( screenRect.Left + screenRect.Right ) / 2;
				}
				else
				{
					x = ( imageRect.Left + imageRect.Right ) / 2;
				}
			}

			location = new Point( x, y );
		}

		internal virtual IKeyTipProvider[] GetKeyTipProviders()
		{
			return new IKeyTipProvider[] { this.ToolBeingDisplayed };
		}

		internal System.Drawing.Size GetTextSize()
		{
            AppearanceData appearance = new AppearanceData();

			AppearancePropFlags flags = ( 
				AppearancePropFlags.FontData | 
				AppearancePropFlags.FormattingApplied |
				AppearancePropFlags.TextOrientation );

			this.ResolveAppearance( ref appearance, ref flags, false, false );

			return this.GetTextSize( ref appearance );
		}

		internal System.Drawing.Size GetTextSize( ref AppearanceData appearance )
		{
			return this.MeasureString( ref appearance, null, this.CaptionResolved );
		}

		internal UIElement GetToolbarButtonUIElement(  ToolBase tool, UIElement parentElement, UIElement previousElement, bool drawAsActive, bool drawAsPressed )
		{
			ButtonToolUIElement buttonToolUIElement = null;

			if ( previousElement != null && previousElement.GetType() == typeof( ButtonToolUIElement ) )
			{
				ToolBase toolContext = previousElement.GetContext() as ToolBase;
				if ( toolContext != null && toolContext.UnderlyingTool != null && toolContext.UnderlyingTool.GetType() == this.GetType() )
				{
					buttonToolUIElement = previousElement as ButtonToolUIElement;
				}
			}

			bool isStateButton = this is StateButtonTool;

			bool isMouseOver = false;
			if ( buttonToolUIElement == null || buttonToolUIElement.Parent != parentElement )
			{
				buttonToolUIElement = new ButtonToolUIElement( parentElement, tool, isStateButton ? Infragistics.Win.UIElementButtonType.Toggle : Infragistics.Win.UIElementButtonType.PushButton );
			}
			else
			{
				if ( buttonToolUIElement.IsMouseDownAndOver )
					drawAsPressed = true;

				isMouseOver = buttonToolUIElement.IsMouseOver;
				buttonToolUIElement.InitializeElement( tool );

				buttonToolUIElement.ButtonType = isStateButton ? Infragistics.Win.UIElementButtonType.Toggle : Infragistics.Win.UIElementButtonType.PushButton;
			}

			buttonToolUIElement.UseTextPlacement = this.InstanceDisplaysText;
			buttonToolUIElement.ImageAndTextElement.TranslateAlignments = this.IsVertical;

			if ( this.InstanceDisplaysText )
			{
				buttonToolUIElement.Text = this.CaptionResolved;
				buttonToolUIElement.TextPlacement = this.CaptionPlacement;
				buttonToolUIElement.HotkeyPrefix = this.HotkeyPrefix;
				buttonToolUIElement.Vertical = this.IsVertical;
				buttonToolUIElement.MultiLine = true;
			}
			else
			{
				buttonToolUIElement.Text = null;
			}

			buttonToolUIElement.Image = null;

			if( this.InstanceDisplaysImage )
			{
				AppearanceData appearance = new AppearanceData();

				AppearancePropFlags flags = AppearancePropFlags.Image | AppearancePropFlags.ImageHAlign | AppearancePropFlags.ImageVAlign;

				Image image = null;
				this.ResolveAppearance( ref appearance, ref flags, drawAsActive, drawAsPressed );
				if( appearance.Image != null )
					image = appearance.GetImage( this.ImageList );

				if( image == null && this.InstanceDisplaysText == false)
					image = DefaultImage;
				
				if( image != null )
				{
					buttonToolUIElement.Image = image;

					if (this.OwnerIsRibbonGroup)
						buttonToolUIElement.ImagePadding = new Size( 1, 2 );
					else
						buttonToolUIElement.ImagePadding = new Size( 2, 2 );

					UltraToolbarsManager toolbars = this.ToolbarsManagerInControl;
        
					buttonToolUIElement.ReserveShadowSpace = toolbars.ShouldToolImagesReserveShadowSpace;

					if( this is SystemActionTool )
					{
						buttonToolUIElement.ScaleImage = ScaleImage.Never;
					}
					else
					{
						buttonToolUIElement.ScaledImageSize = this.ImageSizeResolved;
						buttonToolUIElement.ScaleImage = toolbars.ShouldScaleImage( image.Size,
							buttonToolUIElement.ScaledImageSize ) ? ScaleImage.Always : ScaleImage.Never;
					}

					buttonToolUIElement.ImageAndTextElement.ImageElement.ColorMaps = tool.GetColorRemapTable( appearance.Image, true, isMouseOver );
				}
			}

			return buttonToolUIElement;
		}

		internal bool HasSameInstanceProps( ToolBase toolToCompare )
		{
			if ( this.instanceProps != toolToCompare.instanceProps )
				return false;

			return true;
		}

		// Hides the tool tip through the manager so it can properly update
		// its own state as well.
		internal void HideToolTip()
		{
			if (this.toolTipDisplayed)
			{
				this.ToolbarsManager.HideToolTip(this);
				this.toolTipDisplayed = false;
			}
		}

		internal int IncrementClickCount()
		{
			if ( this.OwnerIsToolbarInternal && this.OwningToolbarInternal.RootToolbars != null ) 
			{
				if ( this.ClonedFromTool != null && this.ClonedFromTool.InstanceProps != null )
				{
					int ret = this.ClonedFromTool.IncrementClickCount();

					UltraToolbar toolbar = this.ClonedFromTool.OwningToolbarInternal as UltraToolbar;
					if ( toolbar != null )
					{
						UltraToolbarsDockArea dockArea = ToolbarsManager.GetToolbarDockArea( toolbar );

						if ( dockArea != null )
						{
							dockArea.MakeRoomJustClickedTool( this.ClonedFromTool);
						}
					}
					return ret;
				}
				return ++this.clickCount;
			}
			return ++this.clickCount;
		}

		protected internal virtual void Initialize( ToolsCollectionBase parentCollection )
		{
			this.parentCollection = parentCollection;

			if (this.sharedProps != null &&
				this.IsRootTool)
			{
				this.sharedProps.Initialize(this  );

				// Hook up prop change notification for shared props
				sharedProps.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			}
			// Initialize the instance props as well
			if( this.instanceProps != null )
			{
				// Don't reinitialize it if it's already initialized
				if (this.instanceProps.Tool == null)
					this.instanceProps.Initialize( this );

				// Hook up prop change notification for instance props
				this.instanceProps.SubObjectPropChanged	+= this.SubObjectPropChangeHandler;
			}
		}

		protected internal virtual void InitializeFrom( ToolBase sourceTool, bool cloneNewInstance )
		{
			// While we're in the middle of copying the tool settings, there isn't really a point in
			// trying to copy the settings over from other tools since they should be the same anyways
			if ( !this.isCopyingToolSettings && !sourceTool.isCopyingToolSettings )
			{
				this.clonedFromTool = sourceTool;

				if ( cloneNewInstance )
					this.isClonedTool = true;

				// We need to set underlying tool props since that should determine the image
				//
				if ( cloneNewInstance )
				{
					this.underlyingTool = sourceTool.underlyingTool;
					this.underlyingToolTypeID = sourceTool.underlyingToolTypeID;
					this.underlyingToolOwnerType = sourceTool.underlyingToolOwnerType;
					this.underlyingToolOwnerKey = sourceTool.underlyingToolOwnerKey;
					this.underlyingToolOwnerOccurrence = sourceTool.underlyingToolOwnerOccurrence;
				}

				if ( cloneNewInstance && !sourceTool.isCloningForRootTool )
				{
					this.InternalSetSharedProps( sourceTool.SharedProps );
				}
				else
				{
					this.InternalSetSharedProps( sourceTool.SharedProps.Clone( this ), sourceTool.isCloningForRootTool );
				}


				if ( sourceTool.isCloningForMenuInstance )
				{
					this.InternalSetInstanceProps( sourceTool.InstanceProps );
				}
				else if ( sourceTool.instanceProps != null && !sourceTool.isCloningForRootTool )
				{
					this.InternalSetInstanceProps( sourceTool.instanceProps.Clone( this ) );
				}
			}
			else
			{
				if ( cloneNewInstance || this.IsRootTool )
					this.SharedProps.InitializeFrom( sourceTool.SharedProps );

				if ( sourceTool.HasInstanceProps && this.InstanceProps != null )
					this.InstanceProps.InitializeFrom( sourceTool.InstanceProps );
				else if ( this.HasInstanceProps )
					this.InstanceProps.Reset( );
			}

			this.customizedCaption			= sourceTool.CustomizedCaption;
			this.customizedDisplayStyle		= sourceTool.CustomizedDisplayStyle;
			this.customizedRecentlyUsed		= sourceTool.CustomizedRecentlyUsed;
			this.customizedVisible			= sourceTool.CustomizedVisible;

			if( sourceTool.CustomizedImage != null )
				this.customizedImage        = sourceTool.CustomizedImage.Clone() as Image;
			else
				this.customizedImage        = null;
		}

		internal ToolBase InternalAttach( ToolBase parentTool )
		{
			ToolBase ret = this.attachedParentTool;
			this.attachedParentTool = parentTool;

			return ret;
		}

		internal void InternalDetach( )
		{
			this.attachedParentTool = null;
		}

		
		internal void InternalSetInstanceProps( InstanceProps instanceProps )
		{
			// Unhook the old instance props
			if ( null != this.instanceProps && this.instanceProps != instanceProps  )
				this.instanceProps.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

			this.instanceProps = instanceProps;

			// Hook up the new instance props
			if ( null != this.instanceProps && this.instanceProps.Tool == this )
				this.instanceProps.SubObjectPropChanged += this.SubObjectPropChangeHandler;
		}

		internal void InternalSetUnderlyingTool( ToolBase underlyingMdiChildTool )
		{
			// If we're trying to hook up to an MdiChildTool from a different
			// MdiChildManager, ignore it.
			// 
			if ( underlyingMdiChildTool != null &&
				underlyingMdiChildTool.ToolbarsManager != this.ToolbarsManager.ActiveMdiChildManager )
				return;

			// If we're setting it to what it already is, then don't bother
			// 
			if ( underlyingMdiChildTool == this.underlyingTool )
				return;

			this.OnBeforeSetUnderlyingTool( underlyingMdiChildTool );

			if ( underlyingMdiChildTool == null && this.IsRootTool )
			{
				// We need to disassociate all of the derived tools as well
				foreach ( ToolBase tool in this.SharedProps.ToolInstances )
				{
					if ( false == tool.IsRootTool )
						tool.InternalSetUnderlyingTool( null );
				}
			}

			if ( underlyingMdiChildTool != null )
			{
				ToolTypeID id = ToolTypeID.GetToolTypeIDFromType( underlyingMdiChildTool.GetType() );

				// Set our ID if it hasn't already been initialized. This would keep us from
				// ever changing types.
				// 
				if ( underlyingToolTypeID == null )
					underlyingToolTypeID = id;

				// The underlying tool does not have a type that matches
				// our underlying tool type ID. If we hooked it up, that
				// would cause problems later, so just bail out if it isn't
				// the same type.
				// 
				if ( underlyingToolTypeID != id )
					return;
			}

			this.UnhookUnderlyingTool();

			this.underlyingTool = underlyingMdiChildTool;

			if ( null != this.underlyingTool  )
			{
				if ( this.IsRootTool )
				{
					foreach ( ToolBase child in this.SharedProps.ToolInstances )
					{
						if ( !child.IsRootTool && 
							child.IsMdiMergeTool )
							child.VerifyUnderlyingToolOnMerge();
					}
				}
				else if ( this.IsMdiMergeTool )
				{
					ToolBase toolToUse = this.ToolbarsManager.MergedTools[ ((IKeyedSubObjectEx)this.underlyingTool).KeyLowercaseInterned, this.UnderlyingToolTypeID ];

                    // If this is a different kind of popup than what the 
                    // toolToUse is, then try one more time to get the tool,
                    // ignoring the type.
                    //
                    PopupMenuTool thisAsPopup = this as PopupMenuTool;
                    if (toolToUse == null ||
                        (thisAsPopup != null && thisAsPopup.IsReplacedByMdiChildMenu))
                    {
                        ToolBase pseudoToolOld = this.ToolbarsManager.Tools[((IKeyedSubObjectEx)this.underlyingTool).KeyLowercaseInterned];
                        if (pseudoToolOld != null &&
                            pseudoToolOld.UnderlyingToolTypeID == this.UnderlyingToolTypeID)
                            toolToUse = pseudoToolOld;
                    }

					if ( null != toolToUse )
						this.InternalSetSharedProps( toolToUse.SharedProps );

					if ( this.underlyingTool.AttachedParentTool == null )
						this.AttachToUnderlyingTool( );

					// Set the instance properties to that of the underlying tool
					//
					if ( !this.underlyingTool.IsRootTool )
					{
						this.InternalSetInstanceProps(this.underlyingTool.InstanceProps);
					}

				}

				this.HookUnderlyingTool();
			}
			else
			{
				// If a list of child files is removed from the WindowMenu and there is an instance of the tool within
				// that list, then the instance tool gets the properties of the child toolbar from the MDI merge tool.  This
				// will prevent that.
				//
				if ( this is MdiMergePlaceholderTool && null != this.instanceProps && null != this.instanceProps.Tool && !( this.instanceProps.Tool is MdiMergePlaceholderTool ) )
					this.InternalSetInstanceProps( null );
			}
		}

		internal void InternalSetKey( string key )
		{ 
			base.Key = key;
		}

		internal void InternalSetSharedProps( SharedProps sharedProps )
		{
			this.InternalSetSharedProps( sharedProps, false );
		}

		internal void InternalSetSharedProps( SharedProps sharedProps, bool isForRootTool )
		{
			if ( this.sharedProps != sharedProps )
			{
				if ( null != this.sharedProps )
					this.sharedProps.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

				this.sharedProps = sharedProps;
				
				if ( !isForRootTool )
				{
					if ( this.sharedProps.ToolInstances.IndexOf( (IKeyedSubObject)this ) < 0 )
						this.sharedProps.ToolInstances.AddHelper(this, false, -1);
				}
				else
				{
					this.sharedProps.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}
			}

			// If it's a popup tool with sub tools, then hook up the subtools after the shared props are hooked up.
			//
			if ( this.UnderlyingTool is PopupMenuTool && !this.IsMdiMergeTool )
			{
				PopupMenuTool thisAsPopupTool = this as PopupMenuTool;

				if ( this.IsRootTool || thisAsPopupTool.HasToolsCollectionBeenCreated )
					thisAsPopupTool.HookupToolsSharedProps( );
			}
			else if ( this.OwnerIsToolbarInternal )
			{
				// When the on demand link is toggled, we need to fixup the ToolWithContainedControl pointer
				// or the control container won't be visible.
				//
				ControlContainerTool thisAsControlContainerTool = this.UnderlyingTool as ControlContainerTool;
				if ( null != thisAsControlContainerTool && null == thisAsControlContainerTool.ToolWithContainedControl )
				{
					UltraToolbarsDockArea dockArea = this.ToolbarsManager.GetToolbarDockArea( this.OwningToolbarInternal );

					if ( null != dockArea )
						this.SetToolWithContainedControl( true, dockArea );
				}
			}
		}

		internal bool IsMnemonic( char charCode )
		{
			if ( !this.EnabledResolved ||
				null == this.InstanceProps ||
				!this.InstanceDisplaysText ||
				!this.VisibleResolved )
				return false;

			return Control.IsMnemonic( charCode, this.CaptionResolved );
		}

		internal bool IsSameLogicalTool(ToolBase toolToCompare)
		{
			if (toolToCompare == null)
				return false;

			// The type of the tools must match
			if (this.GetType() != toolToCompare.GetType())
				return false;

			// Must share the same underlying tool type ID
			if (this.UnderlyingToolTypeID != toolToCompare.UnderlyingToolTypeID)
				return false;

			// The sharedprops must be the same instance
			if (this.sharedProps != toolToCompare.sharedProps)
				return false;

			// The ultratoolbarsmanager must match since a tool on the toolbar doesn't
			// count until it is actually hooked in
			return (this.ToolbarsManager == toolToCompare.ToolbarsManager);
		}

		internal bool IsShortcutKey( int keyCode, Keys modifierKeys )
		{
			Shortcut shortcut = this.ShortcutResolved;

			if ( shortcut == Shortcut.None || !this.EnabledResolved )
				return false;

			// I'm doing this manually because the framework doesn't support this
			int rawShortcut = (int)shortcut;

			if ( ( rawShortcut & (int)modifierKeys ) != (int)modifierKeys ) // must have all of the state represented by modifierKeys
				return false;
            
			// Take off the modifierKeys from our shortcut, so we can compare it to the keyCode
			rawShortcut &= ~(int)modifierKeys;

			return rawShortcut == keyCode;
		}

		internal bool IsVisible( bool considerBumpedStatus )
		{
			return this.IsVisible( considerBumpedStatus, true );
		}

		private bool IsVisible( bool considerBumpedStatus, bool enforceResolution )
		{
			if ( this.IsMdiMergeTool )
			{
				// If the underlying MDI tool isn't set, then 
				// this tool can't ever be visible.
				//
				if ( null == this.UnderlyingToolRaw )
					return false;

                QuickAccessToolbar qat = this.Owner as QuickAccessToolbar;
                if (qat != null &&
                    qat.IsMergedContextMenuToolHidden(this))
                    return false;
			}

			if ( this.IsHiddenByMdiMerge )
			{
				if (this.AlwaysHiddenByMdiMerge ||
					!this.ToolbarsManagerInControl.EnforceOffice2007Resolution ||
					!this.OwnerIsRibbonGroup)
					return false;
			}

            if (!this.IsVisibleOnToolbars && this.OwnerIsToolbarInternal)
            {
                return false;
            }

			UltraToolbarsManager toolbarsManager = this.ToolbarsManager;

			if ( null == toolbarsManager )
				return false;

			// If the tool requires office 2007 support, then the manager must
			// support office 2007.
			// 
			if ( this.RequiresOffice2007Support &&
				!toolbarsManager.SupportsOffice2007ViewStyle )
				return false;

			if( !this.IsVisibleOnRibbonGroup && this.OwnerIsRibbonGroup )
				return false;

			if (enforceResolution &&
				this.OwnerIsRibbonGroup &&
				toolbarsManager.EnforceOffice2007Resolution)
				return true;

			if ( !this.SharedProps.Visible )
				return false;

			if ( !this.IsVisibleOnMenus && this.OwnerIsMenuInternal )
				return false;

			if ( toolbarsManager.Customizing )
			{
				if ( toolbarsManager.CustomizeDialog == null ||
					toolbarsManager.CustomizeDialog.ExpandToolbarsToDisplayAllTools )
				{
					return !considerBumpedStatus ||
						!this.OwnerIsToolbarInternal ||
						!this.OwningToolbarInternal.BumpToolsWhenCustomizing ||
						this.OwningToolbarInternal.IsBumpedToolsToolbar ||
						!this.bumpedFromToolbar;
				}
			}

			if ( this.CustomizedVisible == DefaultableBoolean.False &&
				this.OwnerIsToolbar &&
				this.OwningToolbar.TearawayToolOwner == null )
				return false;

			if ( considerBumpedStatus && this.BumpedFromToolbar )
				return false;

			// Since the filter tool is a wrapper tool for 
			// another tool, we need to evaluate the
			// visibility for the underlying tool also.
			//
			ToolBase t = this.UnderlyingTool;
			if( t != null && t.InstanceProps != null )
			{
				if ( t.OwnerIsToolbarInternal )
				{
					if ( t.IsVertical && !t.IsVisibleOnVerticalToolbars )
						return false;

					UltraToolbarBase owningToolbar = t.OwningToolbarInternal;

					if ( owningToolbar.IsBumpedToolsToolbar &&
						owningToolbar.MainRootToolbar != null &&
						owningToolbar.MainRootToolbar.QuickCustomizeTool != null &&
						!owningToolbar.MainRootToolbar.QuickCustomizeTool.IsOpen &&
						!owningToolbar.MainRootToolbar.QuickCustomizeTool.IsOpening )
						return false;
				}

				if ( t.instanceProps.ShouldSerializeVisible() &&
					t.instanceProps.Visible == DefaultableBoolean.False )
					return false;
			}

			if( t != null )
			{
				if( t.SharedProps.ShouldSerializeVisible() && t.SharedProps.Visible == false )
					return false;

				if( t.ToolbarsManager == null )
					return false;

				if ( considerBumpedStatus )
					return !this.BumpedFromToolbar;
			}

			return true;
		}

		/// <summary>
		/// Returns true if this is a visible tool for the specified menu tool (if null then don't consider the owner).
		/// </summary>
		internal bool IsVisibleOnMenu( PopupMenuTool tool )
		{
			if ( this is Design.NewToolPlaceHolderTool )
				return true;

			// Task pane tools can only be visible as part of the task pane toolbar menu tool
			// which is always placed at the end of the menu.
			//
			TaskPaneTool asTaskPaneTool = this as TaskPaneTool;

			if ( tool is TaskPaneToolbarMenuTool )
			{
				ToolBase underlyingTool = this.UnderlyingTool;

				// The underlying tool of the mdi merge tool is
				// set to the instance tool so we also need to check
				// that that tool is a task pane tool.
				return asTaskPaneTool != null || ( this is MdiMergePlaceholderTool && ( underlyingTool == null || underlyingTool is TaskPaneTool ) );
			}
			else if ( asTaskPaneTool != null )
				return false;
			else
				return this.IsVisibleOnMenus;
		}

		internal virtual bool IsVisibleOnToolbar( UltraToolbarBase toolbar )
		{
			if ( null == toolbar )
				return false;

			// Don't let standard instance tools go onto a horz/vert task pane toolbar
			//
			if ( null != toolbar.OwningTaskPaneToolbar )
				return false;

			return this.IsVisibleOnToolbars;
		}

		internal bool IsWithinOwner( object owner )
		{
			if ( null != owner )
			{
				object resolvedOwner = this.OwnerInternal;

				// We can compare by value if the owner implements it.
				if ( owner.Equals( resolvedOwner ) 
					|| owner is RibbonTab && this.OwnerIsRibbonGroup && owner.Equals( this.OwningRibbonGroup.Tab ) )
					return true;
				else if ( owner is Ribbon )
				{
					if ( this.OwnerIsRibbonGroup )
						return true;
					else if ( this.OwnerIsToolbarInternal )
						return this.OwningToolbarInternal is QuickAccessToolbar || this.OwningToolbarInternal is RibbonTabItemToolbar;
				}
				// We should use the OwningPopupTool so we support RibbonGroupPopupTools and RibbonGroupPopupMenuTools
				RibbonGroup resolvedRibbonGroup = resolvedOwner as RibbonGroup;
				if (resolvedRibbonGroup != null)
					resolvedOwner = resolvedRibbonGroup.OwningPopupTool;

				ToolBase resolvedOwnerAsTool = resolvedOwner as ToolBase;

				if ( null == resolvedOwnerAsTool )
				{
                    // If the containing toolbar is the bumped tools toolbar
                    // then use the quick customize tool.
                    // 
                    UltraToolbarBase resolvedOwnerAsToolbarBase = resolvedOwner as UltraToolbarBase;

                    if ( null == resolvedOwnerAsTool && null != resolvedOwnerAsToolbarBase && resolvedOwnerAsToolbarBase.IsBumpedToolsToolbar )
                        resolvedOwnerAsTool = resolvedOwnerAsToolbarBase.MainRootToolbar.QuickCustomizeTool;
				}

                if ( resolvedOwnerAsTool != null && 
                    resolvedOwnerAsTool.IsWithinOwner( owner ) )
					return true;
			}

			return false;
		}

		internal System.Drawing.Size MeasureString( ref AppearanceData appearance, System.Drawing.Font font, string stringToMeasure )
		{
			UltraToolbarsManager manager = this.ToolbarsManagerInControl;

			if ( manager != null )
			{
				// Pass this tool so we don't compensate when we aren't visible on the menu
				return manager.MeasureString( ref appearance, font, stringToMeasure, this.IsVertical, this.HotkeyPrefix, this );
			}

			return Size.Empty;
		}

		// We need to compare each tool in the parent tools, not just the first, so the
		// index into the parent tools is passed by reference.
		//
		internal ToolsCollectionBase.MergeToolData MergeWithChildInstanceTool(
			MenuMergeType mergeType, ToolBase childTool, List<ToolBase> parentTools, ref int parentToolsIndex )
		{
			bool needsMergeTool = false;
			switch( mergeType )
			{
				case MenuMergeType.Add:
					this.IsHiddenByMdiMerge = false;
					
					if ( this.IsMdiMergeTool )
						this.InternalSetUnderlyingTool( childTool );
					else
					{
						needsMergeTool = true;
					}
					break;
				case MenuMergeType.MergeItems:
					this.IsHiddenByMdiMerge = false;
					break;
				case MenuMergeType.Replace:
					if ( this.IsMdiMergeTool )
					{
						this.IsHiddenByMdiMerge = false;

						// If we don't have instance properties, take them from the tool
						// with which we're going to replace
						if (this is MdiMergePlaceholderTool)
							this.InternalSetInstanceProps(childTool.InstanceProps);

						this.InternalSetUnderlyingTool( childTool );
					}
					else
					{
						this.IsHiddenByMdiMerge = true;

						needsMergeTool = true;
					}
					break;
				default:
					// Unhandled MenuMergeType
					break;
			}

			if ( needsMergeTool )
			{
				// Let's peek at the next tool since we will replace this tool reference
				// and add the next tool.
				//
				if ( parentToolsIndex < parentTools.Count - 1 )
				{
					ToolBase nextTool = parentTools[ parentToolsIndex + 1 ];

					if ( ToolsCollectionBase.ToolMergeComparer.Instance.Compare( this, nextTool ) == 0 )
					{
						// The next tool is a match as well, so call this method with that tool
						// instead
						//
						parentToolsIndex++;
						return nextTool.MergeWithChildInstanceTool( mergeType, childTool, 
							parentTools, ref parentToolsIndex );
					}
				}

				bool replaceTool = mergeType == MenuMergeType.Replace;

				ToolBase parentToolForAdd = replaceTool 
					? this
					: null;

				// Need to make sure we hide the next tool.
				// 
				if ( replaceTool )
					parentToolForAdd.WasReplacedDuringMerge = true;

				return new ToolsCollectionBase.MergeToolData( 
					childTool, 
					parentToolForAdd, 
					mergeType, 
					replaceTool );
			}

			// If we didn't need a merge tool, don't return anything
			return null;
		}

		internal virtual void MergeWithChildRootTool(
			MenuMergeType mergeType, ToolBase childRootTool,
			out bool isMergeToolRequired )
		{
			switch ( mergeType )
			{
				case MenuMergeType.Add:
					isMergeToolRequired = true;

					break;
				case MenuMergeType.MergeItems:
					isMergeToolRequired = false;
					break;
				case MenuMergeType.Remove:
					this.IsHiddenByMdiMerge = true;

					isMergeToolRequired = false;

					break;
				case MenuMergeType.Default:
				case MenuMergeType.Replace:
				default:
					// We need to set this flag so the position doesn't move but the 
					// tool doesn't show on customization (and don't change instance/shared props)
					this.MdiMergeState |= Infragistics.Win.UltraWinToolbars.MdiMergeState.ReplacedByMdiMerge;

					isMergeToolRequired = true;
					break;
			}
		}

		protected internal virtual void OnActivate( )
		{
            // If this is a tear-away toolbar then the tool can 
            // be activated without its toolbar
            // owning it, so we need to fire off a transition
            // ourselves
            //
            ToolBase displayedTool = this.ToolBeingDisplayed;

			if ( !displayedTool.OwnerIsMenuInternal &&
				displayedTool.AreTransitionsEnabled &&
				displayedTool.ToolbarsManager.StyleResolved == ToolbarStyle.WindowsVista )
            {
				UIElement element = displayedTool.UIElement;

				if ( null != element )
					element.InitiateTransition( UltraToolbarsManager.DefaultTransitionSettings, UIElementTransitionType.HotTracked );
            }

            // Support the notification of the toolbar that
            // one of its tools was activated.
            //
            if ( displayedTool.OwnerIsToolbarBase )
                displayedTool.OwningToolbarBase.OnToolActivated( displayedTool );
		}

		// Added so we can perform some additional functionality if necessary
		internal virtual void OnBeforeSetUnderlyingTool(ToolBase underlyingTool)
		{
		}

		protected internal virtual void OnCustomizeModeBegin( ) {}
		protected internal virtual void OnCustomizeModeEnd( ) {}

		protected internal virtual void OnDeactivate( )
		{
			// If we're in editing mode, we need to cancel, since we're otherwise going to try to destroy the edit
			// area when we look at the DirtyOwnerElements, which will cause trouble
			if (this.Editor != null && this.Editor.IsInEditMode)
			{
				ToolBase editorContext = this.Editor.ElementBeingEdited.GetContext(typeof(ToolBase)) as ToolBase;
				if (editorContext == this)
					this.ExitEditMode(true, true);
			}

			if ( !this.OwnerIsMenuInternal &&
				this.AreTransitionsEnabled 
				)
            {
				UIElement element = this.UIElement;

				if ( null != element )
					element.InitiateTransition( UltraToolbarsManager.DefaultTransitionSettings, UIElementTransitionType.HotTracked );
            }

            // Just as a precaution, we should always DirtyOwnerElements.
            // Also, since we do an initiatetransition above, we want to
            // wait until after that code has run. Otherwise, we might
            // destroy the tool's element before or while we are 
            // rendering the tool.
            //
			    this.DirtyOwnerElements( );
		}

		/// <summary>
		/// Invoked when the Enter key has been pressed and the manager has determined that this tool is a
		/// candidate for the Enter key. Returns true/false indicating whether the tool has handled the enter.
		/// This is used at design-time to display the Tools collection editor. 
		/// </summary>
		protected internal virtual bool OnEnterKeyPressed( )
		{
			return false;
		}

		internal virtual bool OnKeyTipActivate()
		{
			this.OnShortcutKeyPressed();
			return true;
		}

		internal virtual void OnMergeDisconnect(  )
		{
			if ( this.IsMdiMergeTool )
				this.InternalSetUnderlyingTool( null );
			else
			{
				this.IsHiddenByMdiMerge = this.WasInstanceCreatedToHostChildTool;

				// If the tool was hooked into an MDI child, disconnect it from that MDI child.

				if ( this.UnderlyingToolRaw != null )
					this.InternalSetUnderlyingTool( null );
			}
		}

		/// <summary>
		/// Invoked when a mnemonic for this tool has been pressed and the manager has determined that this tool should have its 
		/// mnemonic invoked (or if this tool is associated with a menu, that the menu should be displayed descendants need
		/// to override this method and invoke the same code that they invoke when this tool has been clicked. 
		/// MnemonicPressed method is invoked on the tool after the mnemonic key has been pressed. Returns true/false indicating
		/// whether the tool has handled the mnemonic.
		/// </summary>
		protected internal virtual bool OnMnemonicPressed( )
		{
            // For floating popup tools, we need to make sure that
            // they are actually activated before we determine whether
            // to just open the drop down or to drop it down and give
            // focus to the child.
            //
            PopupMenuTool popup = this as PopupMenuTool;
            UltraToolbarsManager toolbars = this.ToolbarsManager;

            if ( null != popup && 
				!popup.DisplayDropDownArrowSegmented && 
                toolbars.ActiveTool != this )
            {
                toolbars.InternalSetActiveTool( this, true, true );

                // Check to make sure that the activeness of the tool has indeed changed and
                // return if it hasn't changed.
				//
                if ( toolbars.ActiveTool != this )
                    return false;

                if ( this.OwnerIsToolbarInternal )
                    toolbars.ToolOwnerWithCapture = this.OwningToolbarInternal;
                else if ( this.OwnerIsRibbonGroup )
                    toolbars.ToolOwnerWithCapture = this.OwningRibbonGroup;
				else if( this.OwnerIsApplicationMenuArea )
					toolbars.ToolOwnerWithCapture = this.OwningApplicationMenuArea;
            }

			this.OnToolClick();
			return true;
		}

		internal	void OnReAddedToCollection(KeyedSubObjectsCollectionBase collection)
		{
			if ( null == this.parentCollection )
				this.OnAddedToCollection( collection );
		}

		protected internal virtual void OnSelectionChanged()
		{
		}

	}

#endregion // ToolBase
}
