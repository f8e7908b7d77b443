using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;

using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.AppStyling;
using Infragistics.Win.UltraWinToolbars.Design;

namespace Infragistics.Win.UltraWinToolbars
{
	public abstract partial class ToolBase : KeyedSubObjectBase, System.IComparable, IKeyTipProvider, IProcessMnemonic
	{
		#region Internal/Private Properties

		// Added capability to make rendering always force the tools to draw as active.
		// 
		/// <summary>
		/// Returns true if the tool should be drawn as active.
		/// </summary>
		protected internal virtual bool DrawAsActive
		{
			get
			{
				if ( ! this.EnabledResolved )
					return false;

				if ( this as SystemMenuTool != null )
					return this.OwnerIsMenuInternal || this.OwnerIsApplicationMenuArea;

				if ( this.ForceDrawAsActive )
					return true;

				return this.IsActiveTool;
			}
		}

		// It always returns null and is meant to be overridden in DropDownToolBase.
		// 
		internal virtual IKeyTipProvider DropDownKeyTipProvider
		{
			get
			{
				return null;
			}
		}

		internal bool ForceDrawAsActive
		{
			get
			{
				return this.ToolBeingDisplayed.forceDrawAsActive;
			}
			set
			{
				ToolBase toolBeingDisplayed = this.ToolBeingDisplayed;

				// This is because only the attached button's DrawAsActive returns this so we need to set the flag on it.
				// 
				if ( toolBeingDisplayed != this )
				{
					toolBeingDisplayed.ForceDrawAsActive = value;
					return;
				}

				if ( this.forceDrawAsActive == value )
					return;

				this.forceDrawAsActive = value;

				UltraToolbarsManager mgr = this.ToolbarsManagerInControl;
				if ( mgr != null )
				{
					if ( this.forceDrawAsActive )
						mgr.ToolForcedToDrawAsActive = this;
					else if ( mgr.ToolForcedToDrawAsActive == this )
						mgr.ToolForcedToDrawAsActive = null;
				}

				// Sometimes, the tool is owned by a popup menu, and if that popup menu is not
				// open, then this.UIElement will be null.
				// 
				if ( null != this.UIElement )
					this.UIElement.DirtyChildElements( );
			}
		}

		/// <summary>
		/// Returns the formatted description on menu of the underlying tool if there is one, otherwise of this tool.
		/// </summary>
		internal Infragistics.Win.FormattedLinkLabel.ParsedFormattedTextValue FormattedDescriptionOnMenuResolved
		{
			get
			{
				if ( this.UnderlyingTool != null)
					return this.UnderlyingTool.SharedProps.FormattedDescriptionOnMenu;
				return this.SharedProps.FormattedDescriptionOnMenu;
			}
		}

		internal bool HasFocus
		{
			get
			{
				if (this.IsActiveTool)
				{
					UltraToolbarsManager tbm = this.ToolbarsManagerInControl;
					if ( tbm.ToolWithFocus == this && tbm.IsFormActiveInternal )
						return true;
				}

				// For tools on menus, test against the active item of the menu agent.
				if (this.OwnerIsMenuInternal && (null != this.OwningMenuInternal.MenuAgent)
					&& (null != this.OwningMenuInternal.MenuAgent.ActiveMenuItem)
					&& (this.OwningMenuInternal.ToolbarsManagerInControl.CurrentPopupControl == this.OwningMenuInternal.MenuAgent.PopupControl)
					&& (this == this.OwningMenuInternal.MenuAgent.ActiveMenuItem.Tool) )
				{
					return true;
				}
				
				return false;
			}
		}

		// The HotkeyPrefix should be used instead of the derived classes reading the value
		// from the appearances off the toolbars manager.
		// 
		internal HotkeyPrefix HotkeyPrefix
		{
			get
			{
				// Tools on the ribbon groups, the QAT, the mini toolbar and toolbars hide the
				// prefix while a visible ribbon is used.
				UltraToolbarsManager tbm = this.ToolbarsManagerInControl;
				if (null != tbm && tbm.HasRibbon && tbm.Ribbon.VisibleResolved)
				{
					if (this.OwnerIsRibbonGroup)
						return HotkeyPrefix.Hide;

					if (this.Owner is RibbonTabItemToolbar || this.Owner is MiniToolbar || 
						this.Owner is QuickAccessToolbar || this.Owner is UltraToolbar)
						return HotkeyPrefix.Hide;
				}

				if ( null != tbm )
					return tbm.HotkeyPrefix;

				return System.Drawing.Text.HotkeyPrefix.Show;
			}
		}

		// Added a way to determine if this tool is the on the QAT or the 
		// QAT's bumped tools toolbar.
		// 
		internal  bool IsOnQat 
		{ 
			get 
			{
				if ( this.Owner is QuickAccessToolbar )
					return true;

				UltraToolbarBase owningToolbar = this.OwningToolbarInternal;
				return null != owningToolbar && owningToolbar.IsBumpedToolsToolbar && owningToolbar.MainRootToolbar is QuickAccessToolbar;
			}
		}

		/// <summary>
		///  Returns the imagelist that the respective manager gives us for this tool.
		/// </summary>
        internal ImageList ImageList
		{
			get
			{
				if ( this.IsMdiMergeTool && null != this.UnderlyingToolRaw )
				{
					ToolBase oldClonedFromTool = null;
					try
					{
						oldClonedFromTool = this.AttachToUnderlyingTool( );
						return this.UnderlyingToolRaw.ImageList;
					}
					finally
					{
						if ( null != oldClonedFromTool )
							oldClonedFromTool.AttachToUnderlyingTool( );
					}
				}
				else
				{
					object ownerInternal	= this.OwnerInternal;
					UltraToolbarsManager mgr		= this.ToolbarsManager;

					if ( ownerInternal is PopupMenuTool || ownerInternal is ApplicationMenuArea)
					{
						return mgr.GetImageList( this.UseLargeImagesOnMenuResolved );
					}
					else if ( ownerInternal is UltraToolbarBase )
					{
						return mgr.GetImageList( this.UseLargeImagesOnToolbarResolved );
					}
					else if ( ownerInternal is RibbonGroup)
					{
						bool useLargeImages = Infragistics.Win.UltraWinToolbars.ToolBase.RibbonToolSizeInfo.Large.Equals(this.CurrentToolSizeInfo);
						return mgr.GetImageList( useLargeImages );
					}
					else if ( ownerInternal is UltraToolbarsManager )
					{
						return mgr.GetImageList( false );
					}

					return null;
				}
			}
		}

		/// <summary>
		/// Returns resolved image size.
		/// </summary>
		internal Size ImageSizeResolved
		{
			get
			{
				// Base the decision on the current tool size info first.
				// 
				bool useLargeIcons;
				if ( null != this.CurrentToolSizeInfo )
					useLargeIcons = this.CurrentToolSizeInfo.UseLargeImages;
				else if ( this.OwnerIsMenuInternal )
					useLargeIcons = this.UseLargeImagesOnMenuResolved;
				else
					useLargeIcons = this.UseLargeImagesOnToolbarResolved;

				UltraToolbarsManager mgr = this.ToolbarsManagerInControl;

				if ( null != mgr )
				{
					if ( this.IsOnQat && mgr.EnforceOffice2007Resolution )
						return new Size( 16, 16 );

					return useLargeIcons ? mgr.ImageSizeLarge : mgr.ImageSizeSmall;
				}

				return new Size( 16, 16 );
			}
		}

		internal bool Inherited
		{
			get
			{
				return this.inherited;
			}
			set
			{
				this.inherited = value;
            }
        }

		internal bool InheritedResolved
		{
			get
			{
				if ( null != this.sharedProps && null != this.sharedProps.RootTool )
					return this.sharedProps.RootTool.Inherited;
				else
					return this.inherited;
			}
		}

		internal bool IsInstanceInherited
		{
			get
			{
				return this.isInstanceInherited;
			}
			set
			{
				this.isInstanceInherited = value;

				if ( this.IsRootTool )
				{
					ToolsCollection tools = this.SharedProps.ToolInstances;
					for ( int i = 0, count = tools.Count; i < count; i++ )
						tools[i].IsInstanceInherited = value;
				}
			}
		}

		internal bool IsArrangedVertically
		{
			get
			{
				UltraToolbarBase toolbar = this.OwningToolbarInternal;
				return null != toolbar && toolbar.IsVertical;
			}
		}

		// It is only used to see if the tool is directly marked as hidden.
		/// <summary>
		/// True if the tool is hidden by MDI merging
		/// </summary>
		protected internal virtual bool IsHiddenByMdiMerge
		{		
			get
			{
				// Delegate to the unsynchronized tool.
				//
				ToolBase updatedTool = this.UnsynchronizedTool;
				if ( updatedTool != this )
					return updatedTool.IsHiddenByMdiMerge;

				bool isHiddenByMdiMerge = ( this.MdiMergeState & MdiMergeState.HiddenByMdiMerge ) == MdiMergeState.HiddenByMdiMerge;
				if ( isHiddenByMdiMerge )
				{
					if ( ! this.OwnerIsToolbarInternal || 
						this.OwningToolbarInternal.ToolbarType != ToolbarType.Tearaway )
						return true;
				}

				if ( this.IsMdiMergeTool && null == this.UnderlyingToolRaw )
					return true;

				if ( this.IsRootTool )
					return isHiddenByMdiMerge;
				else
					return null != this.sharedProps && null != this.sharedProps.RootTool && 
						( this.sharedProps.RootTool.MdiMergeState & MdiMergeState.HiddenByMdiMerge ) == MdiMergeState.HiddenByMdiMerge;
			}
			set 
			{ 
				if ( value )
					this.MdiMergeState |= MdiMergeState.HiddenByMdiMerge;
				else
					this.MdiMergeState &= ~MdiMergeState.HiddenByMdiMerge;
			}
		}

		internal bool IsToolInEditMode
		{
			get
			{
				// Toolbars manager could be null if the tool/toolbar is not associated with a
				// toolbars manager.
				// 
				if ( null == this.ToolbarsManager )
					return false;

				if ( null == this.Editor )
					return false;

				if ( ! this.Editor.IsInEditMode )
					return false;

				// If we are editing a mdi merged tool whose underlying tool is same as this tool,
				// then we need to return true.
				// 
				ToolEditorAreaUIElement editingElement = this.Editor.ElementBeingEdited.OwnerContext as ToolEditorAreaUIElement;
				ToolBase editingTool = editingElement.Tool;
				if ( null != editingTool && editingTool.SharedProps == this.SharedProps )
					return true;

				if ( null != editingTool && editingTool.IsMdiMergeTool )
					editingTool = editingTool.UnderlyingTool;

				return null != editingTool && editingTool.SharedProps == this.SharedProps;
			}
		}

		internal bool IsOnVerticalToolbar
		{
			get
			{
				return this.OwnerIsToolbarInternal && this.OwningToolbarInternal.IsVertical;
			}
		}

		internal bool IsOrientationSwitched
		{
			get
			{
				return ! this.IsArrangedVertically == this.IsVertical;
			}
		}

		// When serializing and deserializing tools and toolbars, we initialize the shared
		// props of the tools if they are null and the shared props id is not an empty string.
		//
		internal bool IsSerializing
		{
			get
			{
				return this.isSerializing;
			}
			set
			{
				this.isSerializing = value;
			}
		}

		internal bool IsFirstVisibleTool
		{
			get
			{
				if ( !this.VisibleResolved )
					return false;

				if ( null != this.parentCollection )
				{
					for ( int i = 0; i < this.parentCollection.Count; i++ )
					{
						ToolBase tool = this.parentCollection[i];
						if ( tool.VisibleResolved )
							return tool == this;
					}
				}

				return false;
			}
		}

		internal bool IsDesignMode
		{
			get
			{
				UltraToolbarsManager mgr = this.ToolbarsManager;
				return null != mgr && mgr.IsDesignMode;
			}
		}

		internal virtual bool IsLabelHeader
		{
			get { return false; }
		}

		internal ToolBase.LargeRibbonButtonTextInfoCache LargeRibbonButtonTextInfo
		{
			get
			{
				if ( null != this.AttachedParentTool )
					return this.AttachedParentTool.LargeRibbonButtonTextInfo;

				if ( ! this.IsLargeRibbonTool )
					this.largeRibbonButtonTextInfo = null;

				return this.largeRibbonButtonTextInfo;
			}
			set
			{
				if ( null != this.AttachedParentTool )
				{
					this.AttachedParentTool.LargeRibbonButtonTextInfo = value;
					return;
				}

				this.largeRibbonButtonTextInfo = value;
			}
		}

		/// <summary>
		/// Returns true for the special tools created by the toolbars manager itself.
		/// </summary>
		internal bool IsSpecialTool
		{
			get
			{
				return this is QuickCustomizeToolBase || this is SystemActionTool || this is NewToolPlaceHolderTool
					|| this is TaskPaneToolbarMenuTool || this is ToolbarCloseButtonTool || this is TaskPaneNavigationTool
					|| this is TaskPaneToolbarLabelTool || this is QatCustomizeMenuTool || this is SystemMenuTool;
			}
		}

		/// <summary>
		/// Returns true for tools that are used for MDI merging.
		/// </summary>
		internal virtual bool IsMdiMergeTool
		{
			get
			{
				return false;
			}
		}

		#region IsAppearanceObject

        /// <summary>
		/// Indicates if there are custom properties that are of the Appearance type.
        /// </summary>
        protected override bool IsAppearanceObject
        {
            get { return true; }
        }
        #endregion //IsAppearanceObject

        /// <summary>
		/// Indicates if the tool instance currently displays an image. For example consider a button tool with shortcut key set. There are DisplayStyle property
		/// available to hide the image and/or text. By default certain tools have display style of text only. If DisplayStyle set to default for tool type, then
		/// you could use InstanceDisplaysImage property to accurately determine if the image is displayed currently for the instance.
        /// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		[ Browsable( false ) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public bool InstanceDisplaysImage
		{
			get
			{
				return this.InstanceDisplaysImageInternal;
			}
		}

		internal virtual bool InstanceDisplaysImageInternal
		{
			get
			{
				ToolBase underlyingTool = this.UnderlyingTool;
				if ( null == underlyingTool )
					underlyingTool = this;

				if ( null != this.CurrentToolSizeInfo )
					return this.CurrentToolSizeInfo.DisplayImage;

				object owner				= this.Owner;
				object ownerInternal		= this.OwnerInternal;
				
				if ( this is SystemActionTool || this is SystemMenuTool || this is TaskPaneToolbarLabelTool )
				{
					return ownerInternal is PopupMenuTool || owner is ApplicationMenuArea
						? underlyingTool.DefaultInstanceDisplaysImageOnMenus
						: ownerInternal is UltraToolbarBase && underlyingTool.DefaultInstanceDisplaysImageOnToolbars;
				}
				
				if ( ownerInternal is UltraToolbarBase && this.IsVertical )
				{
					PopupToolBase popupTool = this.PopupTool;
					if ( null != popupTool && popupTool.DisplayDropDownArrowSegmented )
						return true;
				}

				ToolDisplayStyle style = this.DisplayStyleResolved;

				switch ( style )
				{
					case ToolDisplayStyle.TextOnlyAlways:
						return false;
					case ToolDisplayStyle.ImageAndText:
						return true;
					case ToolDisplayStyle.TextOnlyInMenus:
						if ( ownerInternal is PopupMenuTool || owner is ApplicationMenuArea)
							return false;
						break;
					case ToolDisplayStyle.ImageOnlyOnToolbars:
						if ( ownerInternal is UltraToolbarBase )
							return true;
						break;
				}

				return ownerInternal is PopupMenuTool || owner is ApplicationMenuArea
                    ? underlyingTool.DefaultInstanceDisplaysImageOnMenus
					: ownerInternal is UltraToolbarBase
					? underlyingTool.DefaultInstanceDisplaysImageOnToolbars
					: false;
			}
		}

        /// <summary>
        /// Indicates if the tool instance currently displays text. For example consider a button tool with shortcut key set. There are DisplayStyle property
        /// available to hide the image and/or text. By default certain tools have display style of text only. If DisplayStyle set to default for tool type, then
        /// you could use InstanceDisplaysText property to accurately determine if the text is displayed currently for the instance.
        /// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		[ Browsable( false ) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public bool InstanceDisplaysText
		{
			get
			{
				ToolBase underlyingTool = this.UnderlyingTool;
				if ( null == underlyingTool )
					underlyingTool = this;

				if ( null != this.CurrentToolSizeInfo )
					return this.CurrentToolSizeInfo.DisplayText;

				if (this.IsOnQat)
				{
					// On the QAT only a state button in the Glyph style displays text
					StateButtonTool colorPicker = this as StateButtonTool;
					if (colorPicker == null || colorPicker.ToolbarDisplayStyle != StateButtonToolbarDisplayStyle.Glyph)
						return false;
				}

				object owner						= this.Owner;
				object ownerInternal				= this.OwnerInternal;

				UltraToolbarBase ownerInternalToolbar			= ownerInternal as UltraToolbarBase;
				//
				bool ownerInternalIsMenu	= ownerInternal is PopupMenuTool;
				bool ownerIsAppMenu			= owner is ApplicationMenuArea;
				if ( this is SystemActionTool || this is SystemMenuTool 
					|| this is ToolbarCloseButtonTool || this is TaskPaneNavigationTool || this is TaskPaneToolbarLabelTool	)
				{
					return ownerInternalIsMenu || ownerIsAppMenu
						? underlyingTool.DefaultInstanceDisplaysTextOnMenus
						: null != ownerInternalToolbar && underlyingTool.DefaultInstanceDisplaysTextOnToolbars;
				}

				if ( ownerInternalToolbar is UltraToolbarBase && this.IsVertical )
				{
					PopupToolBase popupTool = this.PopupTool;
					if ( null != popupTool && popupTool.DisplayDropDownArrowSegmented && this.InstanceDisplaysImage )
						return false;
				}

				ToolDisplayStyle style = this.DisplayStyleResolved;
				
				switch ( style )
				{
					case ToolDisplayStyle.TextOnlyAlways:
					case ToolDisplayStyle.ImageAndText:
						return true;
					case ToolDisplayStyle.ImageOnlyOnToolbars:
						if ( ownerInternal is UltraToolbarBase )
							return false;
						break;
				}

				return ownerInternal is PopupMenuTool || owner is ApplicationMenuArea
					? underlyingTool.DefaultInstanceDisplaysTextOnMenus
					: ownerInternal is UltraToolbarBase
					? underlyingTool.DefaultInstanceDisplaysTextOnToolbars
					: false;
			}
		}

		internal bool IsLargeRibbonTool
		{
			get
			{
                return Infragistics.Win.UltraWinToolbars.ToolBase.RibbonToolSizeInfo.Large.Equals(this.CurrentToolSizeInfo);
			}
		}

		/// <summary>
		/// True if the toolbar is currently being dragged by the user.
		/// </summary>
		internal bool IsToolbarBeingDragged
		{
			get
			{
				if ( this.OwnerIsToolbarInternal )
				{
					UltraToolbarsManager mgr = this.ToolbarsManagerInControl;
					if ( null != mgr )
						return mgr.IsToolbarBeingDragged( this.OwningToolbarInternal );
				}

				return false;
			}
		}

		// Added IsVertical so the UIElements could use that to determine how to arrange their child elements.
		//
		internal bool IsVertical
		{
			get
			{
				// For QuickCustomizeToolBase tools, don't use the toolbar's tool orientation.
				// 
				if ( this is QuickCustomizeToolBase )
					return this.IsArrangedVertically;

				UltraToolbarBase toolbar = this.OwningToolbarInternal;

				if ( null != toolbar && ToolOrientation.BaseOnToolbarOrientation != toolbar.ToolOrientationResolved )
					return ToolOrientation.Vertical == toolbar.ToolOrientationResolved;
				else
					return this.IsArrangedVertically;
			}
		}

		// For tools on an open menu returns the mnemonic character in the caption, for
		// other tools, it returns the shortcut.
		/// <summary>
		/// Returns the keyboard shortcut.
		/// </summary>
		internal string KeyboardShortcut
		{
			get
			{
				if ( ! this.EnabledResolved || ! this.VisibleResolved )
					return null;

				if ( this.OwnerIsMenuInternal && this.OwningMenuInternal.IsOpen && 
					this.ToolbarsManagerInControl.CurrentPopupControl.MenuAgent == this.OwningMenuInternal.MenuAgent )
				{
					if ( null == this.InstanceProps || ! this.InstanceDisplaysText )
						return null;

					string caption = this.CaptionResolved;
					int index = caption.IndexOf( '&' );
					if ( index < 0 )
						return null;

					while ( index < caption.Length - 1 )
					{
						char shortcut = caption[index + 1];

						if ( char.IsLetterOrDigit( shortcut ) )
							return new string( shortcut, 1 );

						int nextIndex = caption.IndexOf( '&', index + 2 );

						if ( nextIndex <= index )
							break;

						index = nextIndex;
					}

					return null;
				}
				else
				{
                    System.Windows.Forms.Shortcut shortcut = this.ShortcutResolved;

					if ( Shortcut.None != shortcut && null != this.UnderlyingTool )
						return this.UnderlyingTool.SharedProps.ShortcutString;
				}

				return null;
			}
		}

		internal virtual string KeyTipResolvedInternal
		{
			get
			{
				if ( this.IsOnQat )
				{
					ToolBase tool = this;
					QuickAccessToolbar qat = this.OwningToolbarInternal as QuickAccessToolbar;
					if ( this.OwningToolbarInternal.IsBumpedToolsToolbar && this.OwningToolbarInternal.MainRootToolbar is QuickAccessToolbar )
					{
						tool = tool.clonedFromTool;
						qat = (QuickAccessToolbar)this.OwningToolbarInternal.MainRootToolbar;
					}

					return qat.GetKeyTipAtIndex( qat.Tools.VisibleIndexOf( tool ) );
				}

				return this.KeyTipResolved;
			}
		}

		// It returns true for task pane toolbar tools that we don't want Spring functionality for.
		//
		internal bool LimitSpringUsingMaxWidth
		{
			get
			{
				return this is TaskPaneToolbarMenuTool || this is TaskPaneToolbarLabelTool;
			}
		}

		// In merging we need access to it for non-shared tools.
		//
		internal MdiMergeState MdiMergeState
		{
			get
			{
				return this.mdiMergeState;
			}
			set
			{
				this.mdiMergeState = value;
			}
		}

		internal bool WasInstanceCreatedToHostChildTool
		{
			get
			{
				ToolsCollectionBase.MergeToolData mtd = this.Tag as ToolsCollectionBase.MergeToolData;
				if ( null != mtd )
					return null == mtd.ParentTool;

				return ( this.MdiMergeState & MdiMergeState.CreatedInstanceToHostChildTool ) == MdiMergeState.CreatedInstanceToHostChildTool;
			}
		}

		internal int MergeOrderResolved
		{
			get
			{
				ToolBase underlyingTool = this.UnderlyingTool;
				if ( null != underlyingTool && underlyingTool != this )
					return underlyingTool.MergeOrderResolved;

				return this.SharedProps.MergeOrder;
			}
		}

		#endregion //Internal/Private Properties																		  

        #region CodeMod Properties

        #region PropertiesNotSupportedForCodeMod
        /// <summary>
        /// For toolbar serialization.
        /// </summary>
		[ Browsable( false ) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		protected virtual int ExtraSharedPropsCount { get { return 0; } }

		#endregion //PropertiesNotSupportedForCodeMod

		#endregion //CodeMod Properties

		#region Newly Moved Properties

		private bool IsToolWithCustomizeSettings
		{
			get
			{
				ToolBase tool = ToolWithCustomizeSettings;
				return tool == this;
			}
		}

		#region MinimumSizeOnRibbonResolved

		private RibbonToolSize MinimumSizeOnRibbonResolved
		{
			get
			{
				RibbonToolSize v = RibbonToolSize.Default;

				if ( this.HasInstanceProps && this.instanceProps.ShouldSerializeMinimumSizeOnRibbon( ) )
					v = this.instanceProps.MinimumSizeOnRibbon;
				else
					v = this.DefaultMinimumSizeOnRibbon;

				if ( RibbonToolSize.Default == v )
					v = RibbonToolSize.ImageOnly;

				return v;
			}
		}

		#endregion // MinimumSizeOnRibbonResolved

		#endregion // Newly Moved Properties

        #region Private/Internal Methods

		internal virtual void OnToolbarsManagerInitialized( )
		{
			// Some tool/toolbar properties like Enabled, Visible, etc... take into account the 
			// InitializingFromDesigner property from the toolbars manager. So we should also
			// sync the control just after everything else is deserialized.
			//
			this.SyncControlAfterLoad( );
		}

		// Returns the index of this tool in the owning tool container.
		//
		internal int OwnerIndex
		{
			get
			{
				ToolsCollectionBase.MergeToolData mtd = this.Tag as ToolsCollectionBase.MergeToolData;
				if ( null != mtd )
				{
					return null != mtd.ParentTool 
						? mtd.ParentTool.OwnerIndex : mtd.ChildTool.OwnerIndex;
				}
				else if ( this.cachedOwnerIndex < 0 )
				{
					return this.IsRootTool ? -1 : this.Index;
				}

				return this.cachedOwnerIndex; 
			}
		}

		internal int OwnerOccurrence
		{
			get
			{
				if ( 0 == this.cachedOwnerOccurrence )
				{
					if ( this.IsMdiMergeTool && null != this.UnderlyingToolRaw )
						return this.UnderlyingToolRaw.OwnerOccurrence;

					if ( null != this.parentCollection )
						return this.parentCollection.GetOccurrenceNumber( this );
				}
				return this.cachedOwnerOccurrence; 
			}
		}

		internal SettingsBase OwnerSettings
		{
			get
			{
				object ownerInternal = this.OwnerInternal;

				// Check for PopupMenuTool first and return its Settings property.
				// 
				PopupMenuTool menu = ownerInternal as PopupMenuTool;
				if ( null != menu )
					return menu.Settings;

				UltraToolbarBase toolbar = ownerInternal as UltraToolbarBase;
				if ( null != toolbar )
				{
					if (ToolbarStyle.Office2000 == this.ToolbarsManagerInControl.StyleResolved)
						return toolbar.SettingsInternal;

					if (ToolbarType.Popup == toolbar.ToolbarType)
					{
						PopupMenuTool tool = null;
						if (null != toolbar.TearawayToolOwnerInternal)
							tool = toolbar.TearawayToolOwnerInternal.UnderlyingTool as PopupMenuTool;

						if (null != tool)
							return tool.Settings;
					}
					else
						return toolbar.SettingsInternal;
				}

				RibbonGroup rg = ownerInternal as RibbonGroup;
				if ( null != rg )
					return rg.Settings;

				ApplicationMenuArea appMenuArea = ownerInternal as ApplicationMenuArea;
				if ( null != appMenuArea )
					return appMenuArea.Settings;

				return null;
			}
		}

		internal object OwnerInternal
		{
			get
			{
				object owner = this.Owner;

				UltraTaskPaneToolbar tpToolbar = owner as UltraTaskPaneToolbar;
				if ( null != tpToolbar )
				{
					if ( ! ( this is ToolbarCloseButtonTool ) && ! ( this is TaskPaneNavigationTool ) && 
						! (this is TaskPaneToolbarLabelTool) && ! (this is TaskPaneToolbarMenuTool) )
					{
						return tpToolbar.NavigationMenuTool;
					}
					else 
					{
						return tpToolbar.HeaderToolbar;
					}
				}

				return owner;
			}
		}

		/// <summary>
		/// Returns true if owned by a menu.
		/// </summary>
		internal bool OwnerIsMenuInternal
		{
			get
			{
				return this.OwnerInternal is PopupMenuTool;
			}
		}

		internal bool OwnerIsPopup
		{
			get
			{
				return UltraToolbarsManager.OwnerIsPopup( this.OwnerInternal );
			}
		}

		/// <summary>
		/// Returns true if owned by a toolbar.
		/// </summary>
		internal bool OwnerIsToolbarInternal
		{
			get
			{
				return this.OwnerInternal is UltraToolbarBase;
			}
		}

		internal UIRole OwnerUIRoleInternal
		{
			get
			{
				object owner = this.OwnerInternal;

				UltraToolbarBase tb = owner as UltraToolbarBase;
				if ( null != tb )
					return tb.UIRole;

				PopupMenuTool menu = owner as PopupMenuTool;
				if ( null != menu )
					return menu.MenuUIRole;

				RibbonGroup ribbonGroup = owner as RibbonGroup;
				if ( null != ribbonGroup )
					return ribbonGroup.UIRole;

				ApplicationMenuArea appMenu = owner as ApplicationMenuArea;
				if ( null != appMenu )
					return appMenu.UIRole;

				return null;
			}
		}

		/// <summary>
		/// Returns the owner of this tool if it's a popup menu.
		/// </summary>
		internal PopupMenuTool OwningMenuInternal
		{
			get 
			{
				return this.OwnerInternal as PopupMenuTool;
			}
		}

		/// <summary>
		/// Returns the owner of this tool if it's a toolbar.
		/// </summary>
		internal UltraToolbarBase OwningToolbarInternal
		{
			get
			{
				return this.OwnerInternal as UltraToolbarBase;
			}
		}

		/// <summary>
		/// Returns the owner of the parent collection or null if there is no parent collection.
		/// </summary>
		protected internal object ParentCollectionOwner
		{
			get
			{
				return this.parentCollection == null ? null : this.parentCollection.Owner;
			}
		}

		internal PopupToolBase PopupTool
		{
			get
			{
				if ( this is PopupMenuTool )
					return this as PopupToolBase;

				return this.UnderlyingTool as PopupToolBase;
			} 
		}

		internal virtual bool RequiresOffice2007Support
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// Used by the custom sizing drag UIElement which uses the Width or the Height of the tool depending
		/// on the orientation of the toolbar.
		/// </summary>
		internal int ResizableExtentResolved
		{
			get
			{
				return this.IsOrientationSwitched ? this.Height : this.WidthResolved;
			}
		}

		// When spring fill is used, the springwidth is used to store the width of the tool
		// when the toolbar is resized.
		// 
		internal int SpringWidth
		{
			get
			{
				// Ensure that the spring property is still true before we use the width.
				if ( this.OwnerIsToolbarInternal && this.SpringResolved )
				{
					// Delegate to the underlying tool as well because the width sizes are maintained
					// on the underlying tool.
					// 
					if ( null != this.underlyingTool && this.underlyingTool != this )
						return this.underlyingTool.springWidth;
					
					return this.springWidth;
				}
				
				return 0;
			}
			set
			{
				// Delegate to the underlying tool as well because the width sizes are maintained
				// on the underlying tool.
				// 
				if ( null != this.underlyingTool && this.underlyingTool != this )
					this.underlyingTool.SpringWidth = value;

				this.springWidth = value;
			}
		}

		// If the StatusText is not specified, it should use the ToolTipText.
		//
		internal string StatusTextResolved
		{
			get
			{
				if ( null != this.sharedProps 
					&& this.sharedProps.ShouldSerializeStatusText( ) )
					return this.sharedProps.StatusText;
				else if ( null != this.UnderlyingTool && null != this.UnderlyingTool.sharedProps
					&& this.UnderlyingTool.sharedProps.ShouldSerializeStatusText( ) )
					return this.UnderlyingTool.sharedProps.StatusText;

				return this.ToolTipTextResolved;
			}
		}

		internal UltraToolbarsManager ToolbarsManagerInControl
		{
			get
			{
				UltraToolbarsManager mgr = null;

				// If we are attached to the synchronized underlying tool, then we should
				// return the parent tool's toolbars manager.
				// 
				if ( null != this.attachedParentTool )
                    mgr = this.attachedParentTool.ToolbarsManager;

				if ( null == mgr )
				{
					mgr = this.ToolbarsManager;

					if ( null == mgr )
						return null;				
				}

				if ( this is SystemMenuTool || this is SystemActionTool )
				{
					return mgr;
				}
				else
				{
					if ( null != mgr.MdiParentManagerInternal && mgr.IsMdiMerged )
						return mgr.MdiParentManagerInternal;               

					return mgr;
				}
			}
		}

		// Returns attachedParentTool instead of 'this' if set. This is used when drawing
		// tools after MDI merge.
		//
		internal ToolBase ToolBeingDisplayed
		{
			get
			{
				if ( null != this.attachedParentTool )
					return this.attachedParentTool;

				return this;
			}
		}

		/// <summary>
		/// Ultimate owner of the tool which is the UltraToolbar or the top-most PopupMenuTool,
		/// or null if this tool is not owned by a toolbar or a popup.
		/// </summary>
		protected internal object UltimateOwner
		{
			get
			{
				object owner = this.OwnerInternal;

				while ( null != owner )
				{
					PopupMenuTool menuTool = owner as PopupMenuTool;
					if ( null != menuTool )
					{
						object menuOwner = menuTool.OwnerInternal;
						if ( null == menuOwner )
							return menuTool;
						
						owner = menuOwner;
						continue;
					}

					RibbonGroup rg = owner as RibbonGroup;
					if ( null != rg && null != rg.OwningPopupTool )
					{
						owner = rg.OwningPopupTool;
						continue;
					}

					UltraToolbar toolbar = owner as UltraToolbar;
					if ( null != toolbar )
						return toolbar;

					break;
				}

				return owner;
			}
		}

		internal int UnCustomizedIndex
		{
			get
			{
				if ( null == this.unCustomizedParentCollection )
					return -1;

				ArrayList unCustTools = this.unCustomizedParentCollection.UnCustomizedTools;
				if ( null == unCustTools )
					return -1;

				if ( 0 <= this.cachedUnCustomizedIndex && this.cachedUnCustomizedIndex < unCustTools.Count 
					&& this == unCustTools[this.cachedUnCustomizedIndex] )
					return this.cachedUnCustomizedIndex;

				this.cachedUnCustomizedIndex = unCustTools.IndexOf( this );
				return this.cachedUnCustomizedIndex;
			}
		}

		internal ToolBase UnderlyingToolRaw
		{
			get
			{
				// Non-root popup menu tools use the underlying tool of their root tool.
				// 
				if ( ( this is PopupMenuTool )
					&& ( ! this.IsRootTool )
					&& ( null != this.sharedProps ) 
					&& ( null != this.sharedProps.RootTool ) )
					return this.sharedProps.RootTool.underlyingTool;

				return this.underlyingTool;
			}
		}

		internal int UnderlyingToolOwnerOccurrence
		{
			get
			{
				return this.underlyingToolOwnerOccurrence;
			}
		}

		// Added UnderlyingToolTypeID which is the ToolTypeID for the underlying tool.
		//
		internal ToolTypeID UnderlyingToolTypeID
		{
			get
			{
				if ( null == this.underlyingToolTypeID )
				{
					if ( null == this.UnderlyingTool )
						return null;

					this.underlyingToolTypeID = ToolTypeID.GetToolTypeIDFromType( this.UnderlyingTool.GetType( ) );
				}

				return this.underlyingToolTypeID;
			}
		}

		internal bool UseLargeImagesOnMenuResolved
		{
			get
			{
				UltraToolbarsManager toolbarsMgr = this.ToolbarsManagerInControl;

				if ( null != toolbarsMgr )
				{
					PopupMenuTool owningMenu = this.OwningMenuInternal;
					if ( null != owningMenu )
					{
						ApplicationMenuArea appMenuArea = owningMenu.OwningApplicationMenuArea;

						// See the comment inside the SettingsResolved of the ApplicationMenuLeftArea class.
						// 
						if ( appMenuArea is ApplicationMenuLeftArea && Infragistics.Win.DefaultableBoolean.Default == owningMenu.Settings.UseLargeImages )
							return appMenuArea.SettingsResolved.UseLargeImagesResolved;

						return owningMenu.SettingsResolved.UseLargeImagesResolved;
					}

					ApplicationMenuArea appMenu = this.OwningApplicationMenuArea;
					if ( null != appMenu )
						return appMenu.SettingsResolved.UseLargeImagesResolved;

					return toolbarsMgr.UseLargeImagesOnMenuResolved;
				}

				return false;
			}
		}

		internal bool UseLargeImagesOnToolbarResolved
		{
			get
			{
				UltraToolbarsManager toolbarsMgr = this.ToolbarsManagerInControl;

				if ( null != toolbarsMgr )
				{
					UltraToolbarBase toolbar = this.OwningToolbarInternal;

					if ( null != toolbar )
					{
						if ( toolbar is QuickAccessToolbar && toolbarsMgr.EnforceOffice2007Resolution )
							return false;

						// Do not take into account the toolbar settings when using the task pane toolbar
						// and use small size images.
						// 		
						if ( null != toolbar.OwningTaskPaneToolbar )
							return false;

						// When the bump tools only toolbar is used, we need to pick up the imagesize
						// setting of the main root toolbar.
						// 
						if ( toolbar.BumpedToolsOnly && null != toolbar.MainRootToolbar )
							return toolbar.MainRootToolbar.UseLargeImagesResolved;

						return toolbar.UseLargeImagesResolved;
					}

					return toolbarsMgr.UseLargeImagesOnToolbarResolved;
				}

				return false;
			}
		}

		internal bool UseVerticalInsertionBar
		{
			get
			{
				if ( this.OwnerIsRibbonGroup )
				{
					return RibbonGroupToolLayoutDirection.Horizontal == this.OwningRibbonGroup.LayoutDirection;
				}

				return !this.IsArrangedVertically;
			}
		}

		internal bool WasReplacedDuringMerge
		{
			get
			{
				return this.wasReplacedDuringMerge;
			}
			set
			{
				this.wasReplacedDuringMerge = value;
			}
		}

		#endregion // Private/Internal Methods

        #region Protected

		/// <summary>
		/// Returns the caption placement.
		/// </summary>
        protected internal TextPlacement CaptionPlacement
        {
            get
            {
                if ( this.OwnerIsToolbarInternal )
                    return this.OwningToolbarInternal.CaptionPlacementResolved;

                ToolBase.ToolSizeInfo tsi = this.CurrentToolSizeInfo;
                return null != tsi ? tsi.CaptionPlacement : TextPlacement.RightOfImage;
            }
        }

		/// <summary>
		/// Currently resolved tool size info.
		/// </summary>
		protected internal ToolBase.ToolSizeInfo CurrentToolSizeInfo
		{
			get
			{
				ToolBase toolBeingDisplayed = this.AttachedParentTool;
				if ( null != toolBeingDisplayed )
					return toolBeingDisplayed.currentToolSizeInfo;

				return currentToolSizeInfo;
			}
		}

		#endregion // Protected
	}
}
