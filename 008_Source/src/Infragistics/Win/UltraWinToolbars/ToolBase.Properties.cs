using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win.AppStyling;
using ToolbarsManagerUtilities = Infragistics.Win.UltraWinToolbars.ToolbarsManagerUtilities;
using System.ComponentModel.Design.Serialization;

namespace Infragistics.Win.UltraWinToolbars
{
	#region ToolBase Class

    /// <summary>
    /// Base class for all tool objects
    /// </summary>
    [DesignerSerializer( "Infragistics.Win.UltraWinToolbars.ToolCodeDomSerializer, Pelvalio.Win.v10.2.Design, Version=10.2.20102.2117, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", "System.ComponentModel.Design.Serialization.CodeDomSerializer, System.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a" )]
	[TypeConverter( typeof( System.ComponentModel.ExpandableObjectConverter ) )]
    [DefaultProperty( "SharedProps" )]
    public abstract partial class ToolBase : KeyedSubObjectBase, IComparable, IKeyTipProvider, IProcessMnemonic
    {
        #region Properties

        #region Public

        #region IsFirstInGroupResolved

        /// <summary>
		/// Read-only.  Returns true if the tool is the first in its group.
		/// </summary>
		[ Browsable(false), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool IsFirstInGroupResolved
		{
			get
			{
				// Task pane toolbar tools are not considered first in group when the header label is showing.
				if( this is TaskPaneToolbarMenuTool
									&& null != this.OwningToolbarInternal 
									&& null != this.OwningToolbarInternal.OwningTaskPaneToolbar 
									&& this.OwningToolbarInternal.OwningTaskPaneToolbar.ShowHeaderLabelInToolbar)
					return false;

				if ( this.ShouldSerializeCustomizedIsFirstInGroup( true ) )
					return DefaultableBoolean.False != this.CustomizedIsFirstInGroup;

				return null != this.instanceProps && this.instanceProps.IsFirstInGroup;
			}		
		}

		#endregion // IsFirstInGroupResolved

		#region IsRootTool

		/// <summary>
		/// Read-only. Returns true if this is a root tool. Root tools are ones that are directly stored in UltraToolbarsManager.Tools collection.
		/// </summary>
		[ Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public bool IsRootTool
		{
			get
			{
				return this.ParentCollectionOwner is UltraToolbarsManager;
			}
		}

		#endregion // IsRootTool

		#region Key

		/// <summary>
		/// Key for the tool.
		/// </summary>
		[ LocalizedDescription("LD_ToolBase_P_Key"), LocalizedCategory( "LC_Data" ), MergableProperty(false) ]
		public override string Key
		{
			get
			{
				return base.Key;
			}

			set
			{
				if ( ToolbarsManagerUtilities.IsNullOrEmpty( value ) )
					throw new ArgumentNullException( SR.GetString( "LE_V2_Exception_64" ) );

				UltraToolbarsManager manager = this.ToolbarsManager;

				if ( null != manager && !manager.IsDesignMode )
					throw new NotSupportedException( SR.GetString( "LE_V2_Exception_54" ) );

				if ( ! this.Key.Equals( value ) )
				{
					this.VerifyCanBeModified( );

					// Validate key change here as well.
					//
					ToolBase rootTool = this.SharedProps.RootTool;

					// rootTool can be null.
					//
					if ( null != rootTool && null != manager )
						manager.Tools.ValidateKeyChange( rootTool, value );

					base.Key = value;

					if ( null != rootTool )
					{
						// Set the key on the root tool unless this is the root tool,
						// and on all the instances of the tool.
						if ( ! this.IsRootTool )
							rootTool.InternalSetKey( value );

						foreach ( ToolBase instance in this.SharedProps.ToolInstances )
						{
							instance.InternalSetKey( value );
						}
					}

					base.NotifyPropChange( PropertyIds.Key );
				}
			}
		}

        /// <summary>
        /// Indicates whether the Key property should be serialized.
        /// </summary>
        /// <returns>Returns false.</returns>
        public override bool ShouldSerializeKey()
        {
            return false;
        }
		#endregion // Key

		#region KeyTipResolved

		/// <summary>
		/// KeyTipResolved
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ), Browsable( false ) ]
		public string KeyTipResolved
		{
			get
			{
				if ( this.SharedProps.KeyTip != null ) 
					return this.SharedProps.KeyTip;
				else
					if ( null != this.InstanceProps )
					return this.InstanceProps.KeyTip;

				return null;
			}
		}

		#endregion // KeyTipResolved

		#region MaxWidthResolved

		/// <summary>
		/// Read-only. Resolved max width.
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ), Browsable( false ) ]
		public int MaxWidthResolved
		{
			get
			{
				// instance props take precedence over shared props
				if ( null != this.UnderlyingTool && null != this.UnderlyingTool.instanceProps && this.UnderlyingTool.instanceProps.ShouldSerializeMaxWidth() )
					return this.UnderlyingTool.instanceProps.MaxWidth;

				if ( null != this.UnderlyingTool && this.UnderlyingTool.SharedProps.ShouldSerializeMaxWidth() )
					return this.UnderlyingTool.SharedProps.MaxWidth;

				// No max width.
				return 0;
			}
		}

		#endregion // MaxWidthResolved

		#region MinWidthResolved

		/// <summary>
		/// Read-only. Resolved min width.
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ), Browsable( false ) ]
		public int MinWidthResolved
		{
			get
			{
				ToolBase tool = this.UnderlyingTool;

				// instance props take precedence over shared props
				if ( null != tool && null != tool.instanceProps && tool.instanceProps.ShouldSerializeMinWidth() )
					return tool.instanceProps.MinWidth;

				if ( null != tool && tool.SharedProps.ShouldSerializeMinWidth() )
					return tool.SharedProps.MinWidth;

				// Use intrinsic minimum width of the tool.
				return this.MinimumSize.Width;
			}
		}

		#endregion // MinWidthResolved

		#region MinimumSize

		/// <summary>
		/// Read-only. Returns the minimum size of the exposed ui element of this tool.
		/// </summary>
		[ Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public virtual Size MinimumSize
		{
			get
			{
				return new Size( 16, 16 );
			}
		}

		#endregion // MinimumSize

		#region Owner

		/// <summary>
		/// Read-only. Returns the owner of this tool. For example, 
		/// if this tool is kept in an UltraToolbarsManager's Tools collection,
		/// owner is the UltraToolbarsManager. Or if it's kept in toolbar's
		/// tools collection then owner is the toolbar. 
		/// Owner can be UltraToolbarsManager, 
		/// UltraToolbar, PopupMenuTool, ApplicationMenuArea.
		/// </summary>
		/// <seealso cref="OwningRibbonGroup"/>
		/// <seealso cref="OwningApplicationMenuArea"/>
		/// <seealso cref="OwningNavigationToolbar"/>
		/// <seealso cref="OwningMenu"/>
		/// <seealso cref="OwningToolbar"/>
		/// <seealso cref="OwningToolbarBase"/>
		/// <seealso cref="ParentCollection"/>
		[ Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public object Owner
		{
			get
			{
				// Delegate the Owner call to the attached parent tool.
				// 
				if ( null != this.attachedParentTool )
					return this.attachedParentTool.Owner;

				object owner = this.ParentCollectionOwner;

				if ( null != owner )
					return owner;

				if ( this is SystemActionTool )
					return ((SystemActionTool)this).ActualOwner;

				// The system menu tool may not be in any tools collection.
				//
				if ( this is SystemMenuTool )
					return ((SystemMenuTool)this).ActualOwner;

				return null;
			}
		}

		#endregion // Owner

		#region OwnerIsApplicationMenuArea

		/// <summary>
		/// Returns a boolean indicating if the owner of this tool is an ApplicationMenuArea.
		/// </summary>
		[ Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public bool OwnerIsApplicationMenuArea
		{
			get
			{
				object owner = this.Owner;
				return owner is ApplicationMenuArea;
			}
		}

		#endregion // OwnerIsApplicationMenuArea

		#region OwnerIsMenu

		/// <summary>
		/// Read-only. Indicates if the Owner property is a menu. 
		/// </summary>
		[ Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public bool OwnerIsMenu
		{
			get
			{
				return null != this.Owner && this.Owner is PopupMenuTool;
			}
		}

		#endregion // OwnerIsMenu

		#region OwnerIsNavigationToolbar

		/// <summary>
		/// Returns whether our Owner is a NavigationToolbar. 
		/// </summary>
		[ Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public bool OwnerIsNavigationToolbar
		{
			get
			{
				return null != this.Owner && this.Owner is NavigationToolbar;
			}
		}

		#endregion // OwnerIsNavigationToolbar

		#region OwnerIsNull

		/// <summary>
		/// Returns true if the Owner property returns null.
		/// </summary>
		[ Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public bool OwnerIsNull
		{ 
			get
			{
				return null == this.Owner;
			}
		}

		#endregion // OwnerIsNull

		#region OwnerIsRibbonGroup

		/// <summary>
		/// Indicates if the owner of this tool is a ribbon group.
		/// </summary>
		[ Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public bool OwnerIsRibbonGroup
		{
			get
			{
				return null != this.Owner && this.Owner is RibbonGroup;
			}
		}

		#endregion // OwnerIsRibbonGroup

		#region OwnerIsToolbar

		/// <summary>
		/// Indicates if the owner of this tool is a toolbar.
		/// </summary>
		[ Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public bool OwnerIsToolbar
		{
			get
			{
				return null != this.Owner && this.Owner is UltraToolbar;
			}
		}

		#endregion // OwnerIsToolbar

		#region OwnerIsToolbarBase

		/// <summary>
		/// Indicates if the owner of this tool is either a toolbar, tab-item area toolbar, 
		/// application menu footer toolbar or the application menu immediate zone toolbar.
		/// </summary>
		[ Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public bool OwnerIsToolbarBase
		{
			get
			{
				return null != this.Owner && this.Owner is UltraToolbarBase;
			}
		}

		#endregion // OwnerIsToolbarBase

		#region OwnerIsToolbarsManager

		/// <summary>
		/// Read-only. Indicates if the owner of this tool is an Infragistics.Win.UltraWinToolbars.UltraToolbarsManager.
		/// </summary>
		[ Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public bool OwnerIsToolbarsManager
		{
			get
			{
				return null != this.Owner && this.Owner is UltraToolbarsManager;
			}
		}

		#endregion // OwnerIsToolbarsManager

		#region OwningApplicationMenuArea

		/// <summary>
		/// Returns the owning application menu if this tool's owner is an application menu.
		/// </summary>
		[ Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public ApplicationMenuArea OwningApplicationMenuArea
		{
			get
			{
				return this.Owner as ApplicationMenuArea;
			}
		}

		#endregion // OwningApplicationMenuArea

		#region OwningMenu

		/// <summary>
		/// Returns the owning menu if this tool's owner is a menu.
		/// </summary>
		[ Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public PopupMenuTool OwningMenu
		{
			get
			{
				return this.Owner as PopupMenuTool;
			}
		}

		#endregion // OwningMenu

		#region OwningNavigationToolbar

		/// <summary>
		/// Owning Navigation Toolbar object.
		/// </summary>
		[ Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public NavigationToolbar OwningNavigationToolbar
		{
			get
			{
				return this.Owner as NavigationToolbar;
			}
		}

		#endregion // OwningNavigationToolbar

		#region OwningRibbonGroup

		/// <summary>
		/// Returns the owning ribbon group if this tool's owner is a ribbon group.
		/// </summary>
		[ Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public RibbonGroup OwningRibbonGroup
		{
			get
			{
				return this.Owner as RibbonGroup;
			}
		}

		#endregion // OwningRibbonGroup

		#region OwningToolbar

		/// <summary>
		/// Owning toolbar object.
		/// </summary>
		[ Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public UltraToolbar OwningToolbar
		{
			get
			{
				return this.Owner as UltraToolbar;
			}
		}

		#endregion // OwningToolbar

		#region OwningToolbarBase

		/// <summary>
		/// Owning toolbar base. Can be either a toolbar, tab-item area toolbar, application menu footer toolbar or the 
		/// application menu immediate zone toolbar.
		/// </summary>
		[ Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public UltraToolbarBase OwningToolbarBase
		{
			get
			{
				return this.Owner as UltraToolbarBase;
			}
		}

		#endregion // OwningToolbarBase

		#region ParentCollection

		/// <summary>
		/// Read-only. Returns the parent collection the tool is in.
		/// </summary>
		[ Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public ToolsCollectionBase ParentCollection
		{
			get
			{
				return this.parentCollection;
			}
		}

		#endregion // ParentCollection

		#region RecentlyUsedResolved

		/// <summary>
		/// Read-only. Resolved recently used property.
		/// </summary>
		/// <seealso cref="RecentlyUsedTools"/>
		/// <seealso cref="ResetRecentlyUsedTools"/>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ), Browsable( false ) ]
		public bool RecentlyUsedResolved
		{
			get
			{
                if (this.ShouldSerializeCustomizedRecentlyUsed( true ))
                    return DefaultableBoolean.False != this.CustomizedRecentlyUsed;

				return null == this.UnderlyingTool || null == this.UnderlyingTool.instanceProps
				|| ( this.UnderlyingTool.instanceProps.RecentlyUsed || this.UnderlyingTool.ClickCount > 0 );
			}
		}

		#endregion // RecentlyUsedResolved

		#region SharedProps

		/// <summary>
		/// This object is used for properties that must be shared across instances of the tool
		/// in a toolbar and across toolbars.
		/// </summary>
		/// <seealso cref="Infragistics.Win.UltraWinToolbars.SharedProps.RootTool"/>
		[ LocalizedDescription("LD_ToolBase_P_SharedProps"), LocalizedCategory( "LC_Data" ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public SharedProps SharedProps
		{
			get
			{
				if ( null == this.sharedProps )
				{
					this.sharedProps = new SharedProps();
					this.sharedProps.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
					this.OnCreateSharedProps( );
				}

				return this.sharedProps;
			}
		}
		
		/// <summary>
		/// Serialization helper.
		/// </summary>
		protected bool ShouldSerializeSharedProps( )
		{
			return this.IsRootTool && null != this.sharedProps && this.sharedProps.ShouldSerialize( );
		}

		/// <summary>
		/// Resets the shared props object members back to their defaults. 
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced ) ]
		public void ResetSharedProps()
		{
			if ( null != this.sharedProps )
				this.sharedProps.Reset();
		}

		/// <summary>
		/// Helper property for serialization
		/// </summary>
		[ Browsable(false),EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility( DesignerSerializationVisibility.Content ) ]
		public SharedProps SharedPropsInternal
		{			
			get
			{
				if ( this.IsSerializing && !this.ShouldSerializeSharedPropsInternal( ) )
					return null;

				return this.SharedProps;
			}
		}

		/// <summary>
		/// Helper method for internal property serialization
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeSharedPropsInternal()
		{
			return this.ShouldSerializeSharedProps();
		}

		#endregion // SharedProps

		#region ShortcutResolved
        
		/// <summary>
		/// Read-only. Returns the resolved shortcut of the tool.
		/// </summary>
		/// <seealso cref="Infragistics.Win.UltraWinToolbars.SharedProps.Shortcut"/>
		/// <seealso cref="SharedProps.CustomizedShortcut"/>
		[ Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public Shortcut ShortcutResolved
		{
			get
			{
				// If the shortcut has been customized then return the customized shortcut.
				// 
				if ( this.SharedProps.IsShortcutCustomized )
					return this.SharedProps.CustomizedShortcut;

				// If the underlying tool is not this tool, then use ShortcutResolved on
				// the underlying tool. Otherwise return this.SharedProps.Shortcut.
				// 
				ToolBase underlyingTool = this.UnderlyingTool; 
				if ( null == underlyingTool )
					return Shortcut.None;

				if ( underlyingTool != this )
					return underlyingTool.ShortcutResolved;

				return this.SharedProps.Shortcut;
			}
		}

		#endregion // ShortcutResolved

		#region SpringResolved

		/// <summary>
		/// Read-only. Returns true if this tool is marked as a spring. 
		/// If the tool is a spring, it will occupy all the available space minus all the other tools are using.
		/// Only one tool per toolbar can be a spring.
		/// </summary>
		[ Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public bool SpringResolved
		{
			get
			{
				UltraToolbarBase toolbarBase = this.OwningToolbarInternal;

				if ( null == toolbarBase || null == toolbarBase.OwningTaskPaneToolbar )
				{
					if ( ! this.OwnerIsRibbonGroup )
					{
                        UltraToolbarsManager tmpToolbarsManager = this.ToolbarsManager;
                        if (null != tmpToolbarsManager && tmpToolbarsManager.Customizing &&
                            (tmpToolbarsManager.CustomizeDialog == null ||
                            tmpToolbarsManager.CustomizeDialog.ExpandToolbarsToDisplayAllTools))
						{
								return false;
						}
					}
				}
				
				if ( ! this.CanSetToolWidth )
					return false;

                if ( null != this.underlyingTool && this.underlyingTool != this )
					return this.underlyingTool.SpringResolved;
				else
				{
					if ( this is TaskPaneToolbarMenuTool && null != toolbarBase 
						&& null != toolbarBase.OwningTaskPaneToolbar 
						&& toolbarBase.OwningTaskPaneToolbar.ShowHeaderLabelInToolbar )
					{
						return false;
					}

					if ( null != this.instanceProps && this.instanceProps.ShouldSerializeSpring( ) )
						return DefaultableBoolean.False != this.instanceProps.Spring;

					return this.SharedProps.Spring;
				}
			}
		}

		#endregion // SpringResolved	

		#region ToolbarsManager

        /// <summary>
        /// Read-only. Returns the UltraToolbarsManager this tool is in.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public UltraToolbarsManager ToolbarsManager
        {
            get
            {
                // System menu and system action tools are not kept in the manager's tools
                // collection, so get the manager from their owning toolbar or menu.
                // 
                if ( this is SystemActionTool || this is SystemMenuTool )
                {
					if ( this.OwnerIsToolbarInternal )
						return this.OwningToolbarInternal.ToolbarsManager;
					else 
						return this.OwningMenuInternal.ToolbarsManager;
                }
                else if ( null != this.parentCollection )
                    return this.parentCollection.ToolbarsManager;
				else if ( null != this.unCustomizedParentCollection )
                    return this.unCustomizedParentCollection.ToolbarsManager;

				return null;
            }
        }

        #endregion // ToolbarsManager
		
		#region ToolTipTextFormattedResolved

		/// <summary>
		/// Read-only. Resolved formatted tooltip text.
		/// </summary>
		[ Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public string ToolTipTextFormattedResolved
		{
			get
			{
				if ( null != this.UnderlyingTool )
					return this.UnderlyingTool.SharedProps.ToolTipTextFormatted;

				return this.SharedProps.ToolTipTextFormatted;
			}
		}

		#endregion // ToolTipTextFormattedResolved

		#region ToolTipTextResolved

		/// <summary>
		/// Read-only. Resolved tooltip text.
		/// </summary>
		[ Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public string ToolTipTextResolved
		{
			get
			{
				if ( null != this.UnderlyingTool && this.UnderlyingTool.SharedProps.ShouldSerializeToolTipText() )
					return this.UnderlyingTool.SharedProps.ToolTipText;

						return this.DefaultToolTipText;
			}
		}

		#endregion // ToolTipTextResolved	

		#region ToolTipTitleResolved

		/// <summary>
		/// Read-only. Resolved tooltip title.
		/// </summary>
		[ Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public string ToolTipTitleResolved
		{
			get
			{
				if ( null != this.UnderlyingTool )
					return this.UnderlyingTool.SharedProps.ToolTipTitle;
				
				return this.SharedProps.ToolTipTitle;
			}
		}

		#endregion // ToolTipTitleResolved
		
		#region UIElement

		/// <summary>
		/// Read-only.  Returns this tool's UIElement object.
		/// </summary>
		[ Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public Infragistics.Win.UIElement UIElement
		{
			get
			{
				UltraToolbarsManager manager = this.ToolbarsManager;

				if ( null == manager )
					return null;

				object owner = this.Owner;
				object ownerInternal = this.OwnerInternal;

				if ( ( ownerInternal is PopupMenuTool ) ||
					( owner is ApplicationMenuArea ) )
					return manager.GetUIElement( typeof( PopupMenuItemUIElement ), this );

				if ( ownerInternal is UltraToolbarBase )
				{
					if ( this.IsOnVerticalToolbar )
						return manager.GetUIElement( GetVerticalToolbarUIElementType( ), this );
					else
						return manager.GetUIElement( GetToolbarUIElementType( ), this );
				}

				if ( owner is RibbonGroup )
					return manager.GetUIElement( GetRibbonToolUIElementType( ), this );

				return null;
			}
		}
		
		#endregion // UIElement

		#region UIRoleForEditArea

		/// <summary>
		/// Returns the UIRole object that governs the Edit area of this tool.
		/// </summary>
		[ Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public virtual Infragistics.Win.AppStyling.UIRole UIRoleForEditArea 
		{
			get
			{
				return null;
			}
		}

		#endregion // UIRoleForEditArea
		
		#region UnderlyingTool

		/// <summary>
		/// Read-only. Returns the tool that actually gets displayed on the 
		/// toolbar. This property is for internal use only. Note that this might
		/// not necessarily be the tool itself.
		/// </summary>
		[ Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public virtual ToolBase UnderlyingTool
		{
			get
			{
				PopupMenuTool menu = this as PopupMenuTool;
				if ( null != menu )
				{
					if ( !menu.IsMdiChildMenu )
						return this;

					// Return the underlying tool of the root tool if no underlying tool
					// has been assigned to this tool yet.
					//
					if ( null == this.underlyingTool && ! this.IsRootTool 
						&& null != this.sharedProps && null != this.sharedProps.RootTool && this.sharedProps.RootTool != this )
						return this.sharedProps.RootTool.UnderlyingTool;
				}

				if ( null != this.underlyingTool )
					return this.underlyingTool;

				// If this is a private tool used by Mdi Merge then return its child tool in this tool's
				// tag property.
				// 
				if ( this.IsMdiMergeTool )
				{
					ToolsCollectionBase.MergeToolData data = this.Tag as ToolsCollectionBase.MergeToolData;
					if ( null != data )
						return data.ChildTool;

					// The child tool may not exist if this tool is shared.
					return null;
				}

				return this;
			}
		}

		#endregion // UnderlyingTool

        #region VisibleResolved

        /// <summary>
		/// Read-only property. Returns whether this tool is visible.
		/// </summary>
		/// <seealso cref="Key"/>
		/// <seealso cref="Infragistics.Win.UltraWinToolbars.SharedProps.Visible"/>
		[ Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public bool VisibleResolved
		{
			get
			{
				return this.IsVisible( true );
			}
		}
        
        #endregion // VisibleResolved

        #region VisibleWhenFloating

		internal bool VisibleWhenFloating
		{
			get
			{
				return this.IsVisible( false );
			}
		}

		#endregion // VisibleWhenFloating	
	
		#region WidthResolved
        
		/// <summary>
		/// Read-only. Shows the resolved width of the tool.
		/// </summary>
		[ Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public int WidthResolved
		{
			get
			{
				return this.CalculateWidthResolved( true );
			}
		}
		
		#endregion // WidthResolved 

        #endregion // Public

        #region Internal/Private

        #region AlignRightOnToolbar
        internal bool AlignRightOnToolbar
        {
            get
            {
				if ( this.Owner is ApplicationMenuFooterToolbar )
					return true;

				return this is SystemActionTool || this is ToolbarCloseButtonTool;
            }

        }
        #endregion AlignRightOnToolbar

		#region AlwaysHiddenByMdiMerge
		internal bool AlwaysHiddenByMdiMerge
		{
			get
			{
				MdiMergeState mdiMergeState = this.MdiMergeState;
				if ( null != this.sharedProps && null != this.sharedProps.RootTool )
					mdiMergeState = this.sharedProps.RootTool.MdiMergeState;

				return MdiMergeState.ReplacedByMdiMerge == ( mdiMergeState & MdiMergeState.ReplacedByMdiMerge );
			}
		}
		#endregion //AlwaysHiddenByMdiMerge

		#region AreTransitionsEnabled

		internal bool AreTransitionsEnabled
		{
			get
			{
				TransitionAreas transitionAreas = null != this.ToolbarsManagerInControl 
					? this.ToolbarsManagerInControl.TransitionAreasResolved : TransitionAreas.None;
				switch ( transitionAreas )
				{
					case TransitionAreas.None:
						return false;

					case TransitionAreas.All:
						return true;
				}

				object owner = this.Owner;
				object ownerInternal = this.OwnerInternal;

				if ( ( ownerInternal is PopupMenuTool ) || ( owner is ApplicationMenuArea ) )
					return 0 != ( TransitionAreas.MenuItems & transitionAreas );

				if ( owner is RibbonGroup )
					return 0 != ( TransitionAreas.RibbonTools & transitionAreas );

				UltraToolbarBase toolbarBase = ownerInternal as UltraToolbarBase;

				if ( null == toolbarBase )
					return false;

				if ( ( toolbarBase is QuickAccessToolbar ) || ( toolbarBase is RibbonTabItemToolbar ) )
					return 0 != ( TransitionAreas.RibbonTools & transitionAreas );

				if ( toolbarBase is ApplicationMenuFooterToolbar )
					return 0 != ( TransitionAreas.MenuItems & transitionAreas );

				// Main menu bar tools get transitions when MainMenuTools is included.
				// 
				if ( toolbarBase.IsMainMenuBarInternal )
					return 0 != ( TransitionAreas.MainMenuTools & transitionAreas );

				return 0 != ( TransitionAreas.ToolbarTools & transitionAreas );
			}
		}

		#endregion // AreTransitionsEnabled

		#region BringIntoViewOnKeyTipActivate

		/// <summary>
		/// For internal use only.
		/// </summary>
		internal virtual bool BringIntoViewOnKeyTipActivate
		{
			get
			{
				return false;
			}
		}
		#endregion // BringIntoViewOnKeyTipActivate

        #region BumpedFromToolbar

        internal bool BumpedFromToolbar
        {
            get { return this.bumpedFromToolbar; }
            set
            {
                if ( value != this.bumpedFromToolbar )
                {
                    this.bumpedFromToolbar = value;

                    // Only move the control being bumped from if it's actually being shown on it's owning 
                    // toolbar.
                    // 
					if ( value && this.OwnerIsToolbarInternal 
						&& null != this.UnderlyingTool && this.UnderlyingTool is ControlContainerTool
						&& null != this.Control && this.ToolWithContainedControl == this )
                    {
                        this.Control.Location = new Point( -10000, -10000 );
                    }
                }
            }
        }

        #endregion // BumpedFromToolbar

		#region ButtonStyle

		internal virtual UIElementButtonStyle ButtonStyle
		{
			get
			{
				return UIElementButtonStyle.ButtonSoft;
			}
		}

		#endregion // ButtonStyle	
	
		#region CachedOwnerIndex
        
		internal int CachedOwnerIndex
		{
			get { return this.cachedOwnerIndex; }
			set { this.cachedOwnerIndex = value; }
		}
		
		#endregion // CachedOwnerIndex 

        #region CachedOwnerOccurrence

        internal int CachedOwnerOccurrence
        {
            get { return this.cachedOwnerOccurrence; }
            set { this.cachedOwnerOccurrence = value; }
        }

        #endregion // CachedOwnerOccurrence

		#region CanBeModified

		internal bool CanBeModified
		{
			get
			{
				UltraToolbarsManager toolbarsManager = this.ToolbarsManager;
				return ! this.InheritedResolved || null == toolbarsManager
					|| toolbarsManager.IsDisposing || ! toolbarsManager.IsDesignMode;
			}
		}
		#endregion // CanBeModified

		#region CaptionAsToolTip

		// Returns the caption with the mnemonic ampersand characters
		// stripped out so it can be displayed in a tooltip.
		internal string CaptionAsToolTip
		{
			get
			{
				string s = this.CaptionResolved;

				// If no valid caption, then return it as it is.
				if ( null == s || s.Length < 2 )
					return s;

				if ( null != this.captionAsToolTip && object.ReferenceEquals( s, this.captionAsToolTipSource ) )
					return this.captionAsToolTip;
				this.captionAsToolTipSource = s;
				this.captionAsToolTip = Utilities.StripMnemonics( s );
				return this.captionAsToolTip;
			}
		}

		#endregion // CaptionAsToolTip

		#region CategoryResolved

		/// <summary>
		/// Returns the "Category" of this tool.
		/// </summary>
		internal string CategoryResolved
		{
			get
			{
				// --------------------------------------------------------------
				if ( this is MdiMergePlaceholderTool )
				{
					return null != this.underlyingTool ? this.underlyingTool.SharedProps.Category : string.Empty;
				}
				else if ( this is PopupMenuTool && this.IsMdiMergeTool )
				{
					if ( null != this.underlyingTool )
						return this.underlyingTool.SharedProps.Category;
				}
				// --------------------------------------------------------------

				return SharedProps.Category;
			}
		}
		#endregion

		#region CanEnterEditMode

		/// <summary>
		/// Returns true if the tool can enter edit mode (i.e. has a valid editor)
		/// </summary>
		internal bool CanEnterEditMode
		{
			get
			{
				return this.EnabledResolved && null != this.Editor && this.Editor.CanEditType( this.EditType );
			}
		}

		#endregion // CanEnterEditMode

		#region ClickCount

		internal int ClickCount
		{
			get { return this.clickCount; }
		}

		#endregion // ClickCount
		
		#region ClonedFromTool

		/// <summary>
		/// Returns the tool this tool was cloned from.
		/// </summary>
		internal ToolBase ClonedFromTool
		{
			get	{ return this.clonedFromTool; }
		}

		#endregion // ClonedFromTool

		#region CurrentUIRole

        /// <summary>
        /// Returns the appropriate UIRole object. Can return null if no applicable role object is found.
        /// </summary>
        internal UIRole CurrentUIRole
        {
			get 
			{ 
				object owner = this.Owner;
				object ownerInternal = this.OwnerInternal;

				if ( ownerInternal is UltraToolbarBase || owner is RibbonGroup )
					return this.UIRoleOnToolbars;

				if ( ownerInternal is PopupMenuTool || owner is ApplicationMenuArea)
					return this.UIRoleOnMenus;

				return null;
			}
        }

		#endregion // CurrentUIRole
		
		#region CustomizedCaption

		/// <summary>
        /// Property for setting the tool caption for all tool instances.
        /// </summary>
        [ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ), Browsable( false ) ]
		public string CustomizedCaption
		{
			get 
			{
				return this.ToolWithCustomizeSettings.customizedCaption; 
			}
			set
			{
				if ( this.ToolWithCustomizeSettings != this )
				{
					this.ToolWithCustomizeSettings.CustomizedCaption = value;
					return;
				}

                if ( value != this.customizedCaption )
                {
                    this.customizedCaption = value;
                    this.SharedProps.BumpMetricsVersion( );
                }
			}
		}

        internal bool ShouldSerializeCustomizedCaption( bool resolve )
        {
			if ( ! resolve && ! this.IsToolWithCustomizeSettings )
				return false;

			return ! ToolbarsManagerUtilities.IsNullOrEmpty( this.CustomizedCaption );
        }
		#endregion

		#region CustomizedDisplayStyle

		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ), Browsable( false ) ]
		public ToolDisplayStyle CustomizedDisplayStyle
		{
			get 
			{ 
				return this.ToolWithCustomizeSettings.customizedDisplayStyle; 
			}
			set 
			{ 
				if ( ! Enum.IsDefined( typeof( ToolDisplayStyle ), value ) )
					throw new InvalidEnumArgumentException( "value", (int) value, typeof( ToolDisplayStyle ) );

				if ( this.ToolWithCustomizeSettings != this )
				{
                    this.ToolWithCustomizeSettings.CustomizedDisplayStyle = value;
					return;
				}

				this.customizedDisplayStyle = value;
			}
		}

		internal bool ShouldSerializeCustomizedDisplayStyle( bool resolve )
		{
			if ( ! resolve && ! this.IsToolWithCustomizeSettings )
				return false;

			return ToolDisplayStyle.Default != this.CustomizedDisplayStyle;
		}
		#endregion	

		#region CustomizedImage
		/// <summary>
        /// Property for setting the tool image for all tool instances.
        /// </summary>
        [ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ), Browsable( false ) ]
		public Image CustomizedImage
		{
			get
			{
                return this.ToolWithCustomizeSettings.customizedImage;
			}
			set
			{
				if ( this.ToolWithCustomizeSettings != this )
				{
					this.ToolWithCustomizeSettings.CustomizedImage = value;
					return;
				}

				if ( value != this.customizedImage )
				{   
					this.customizedImage = value;
					this.SharedProps.BumpMetricsVersion( );
				}
			}
		}
        
        internal bool ShouldSerializeCustomizedImage( bool resolve )
        {
			if ( ! resolve && ! this.IsToolWithCustomizeSettings )
				return false;

            return null != this.CustomizedImage;
        }
		#endregion
                
		#region CustomizedIsFirstInGroup

		/// <summary>
        /// Property for setting whether the tool is the first in its group for all tool instances.
        /// </summary>
        [ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ), Browsable( false ) ]
		public DefaultableBoolean CustomizedIsFirstInGroup
		{
			get
			{
				return this.ToolWithCustomizeSettings.customizedIsFirstInGroup;
			}
			set
			{
				if ( ! Enum.IsDefined( typeof( DefaultableBoolean ), value ) )
					throw new InvalidEnumArgumentException( "value", (int) value, typeof( DefaultableBoolean ) );

				if ( this.ToolWithCustomizeSettings != this )
				{
					this.ToolWithCustomizeSettings.CustomizedIsFirstInGroup = value;
					return;
				}

				if ( value != this.customizedIsFirstInGroup )
				{
					this.customizedIsFirstInGroup = value;
					this.SharedProps.BumpMetricsVersion( );
				}
			}
		}

        internal bool ShouldSerializeCustomizedIsFirstInGroup( bool resolve )
        {
			if ( ! resolve && ! this.IsToolWithCustomizeSettings )
				return false;

			return DefaultableBoolean.Default != this.CustomizedIsFirstInGroup;
        }
		#endregion

		#region CustomizedRecentlyUsed

        /// <summary>
        /// Resolved Customized RecentlyUsed property.
        /// </summary>
        /// <seealso cref="RecentlyUsedTools"/>
        /// <seealso cref="ResetRecentlyUsedTools"/>
        [ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ), Browsable( false ) ]
		public DefaultableBoolean CustomizedRecentlyUsed
		{
			get
			{
				return this.ToolWithCustomizeSettings.customizedRecentlyUsed;
			}

			set
			{
				if ( ! Enum.IsDefined( typeof( DefaultableBoolean ), value ) )
					throw new InvalidEnumArgumentException( "value", (int) value, typeof( DefaultableBoolean ) );

				if ( this.ToolWithCustomizeSettings != this )
				{
                    this.ToolWithCustomizeSettings.CustomizedRecentlyUsed = value;
					return;
				}

				this.customizedRecentlyUsed = value;
			}
		}

		internal	bool ShouldSerializeCustomizedRecentlyUsed( bool resolve )
		{
            if ( ! resolve && ! this.IsToolWithCustomizeSettings )
				return false;

            return DefaultableBoolean.Default != this.CustomizedRecentlyUsed;
		}
		#endregion

        #region CustomizedVisible

		/// <summary>
        /// Returns or sets whether the tool is visible.
        /// </summary>
        [ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ), Browsable( false ) ]
		public DefaultableBoolean CustomizedVisible
		{
			get
			{
				return this.ToolWithCustomizeSettings.customizedVisible;
			}
			set
			{
				if ( ! Enum.IsDefined( typeof( DefaultableBoolean ), value ) )
					throw new InvalidEnumArgumentException( "value", (int) value, typeof( DefaultableBoolean ) );

				if ( this.ToolWithCustomizeSettings != this )
				{
					this.ToolWithCustomizeSettings.CustomizedVisible = value;
					return;
				}

				if ( this.customizedVisible != value )
				{
					this.customizedVisible = value;
					this.SharedProps.BumpMetricsVersion( );

					bool autoCloseUpSuspended = DropDownManager.AutoCloseUpSuspended;
					if ( ! autoCloseUpSuspended )
						DropDownManager.SuspendAutoCloseUp( );

					try
					{
						this.ToolbarsManager.DirtyAllElements( );
					}
					finally
					{
						if ( ! autoCloseUpSuspended )
							DropDownManager.ResumeAutoCloseUp( );
					}

                    // Raise the VisibleChanged event so that the visible tools get re-resolved.
                    this.OnVisibleChanged();
				}
			}
		}

        internal	bool ShouldSerializeCustomizedVisible( bool resolve )
        {
            if ( ! resolve && ! this.IsToolWithCustomizeSettings )
				return false;

            return DefaultableBoolean.Default != this.CustomizedVisible;
        }
		#endregion

        #region DeactivateParentContainersOnKeyTipActivate

		/// <summary>
		/// For internal use only.
		/// </summary>
		internal virtual bool DeactivateParentContainersOnKeyTipActivate
		{
			get
			{
				return true;
			}
		}
		#endregion // DeactivateParentContainersOnKeyTipActivate

        #endregion // Internal/Private

        #endregion // Properties
    }

	#endregion ToolBase Class
}
