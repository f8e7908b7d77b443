#region Using directives

using System;
using Infragistics.Shared.Serialization;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.Serialization;


using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.AppStyling;


using System.Reflection;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Drawing.Design;
using System.Collections;
using System.Collections.Generic;
using System.Security.Permissions;
using System.Windows.Forms.Design;


#endregion // Using directives

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// A class that contains a collection of <see cref="ToolBase"/> objects that are aligned next to each other.
	/// </summary>
	[ Serializable( ) ]
	[TypeConverter(typeof(RibbonGroup.RibbonGroupConverter))]
	public class RibbonGroup : KeyedSubObjectBase, IToolsCollectionOwner, ISerializable, IDeserializationCallback, IKeyTipProvider, IKeyTipContainer
	{
		#region Constants

		private const string DefaultCaption = null;
		private const RibbonGroupToolLayoutDirection DefaultLayoutDirection = RibbonGroupToolLayoutDirection.Vertical;
		private const bool DefaultVisible = true;
		private const string DefaultKeyTip = null;
		private const string DefaultPopupKeyPrefix = "_PopupRibbonGroupTool.key_";
		private const RibbonGroupLayoutAlignment DefaultLayoutAlignment = RibbonGroupLayoutAlignment.Default;
		private const int DEFAULT_MERGEORDER = 0;
		#endregion // Constants

		#region Member Variables

		private ButtonTool dialogBoxLauncherTool;

		private string dialogBoxLauncherKey = string.Empty;

		private string caption;
		private RibbonGroupSettings settings;
		private ToolsCollection tools;
		private bool isHotTracked;
		private RibbonGroupLayoutItem layout;
		private RibbonGroupToolLayoutDirection layoutDirection;
		private RibbonGroupSettingsResolved settingsResolved;
		private RibbonGroupMenuAgent groupMenuAgent;
		private ToolBase.LargeRibbonButtonTextInfoCache largeRibbonButtonTextInfo;

		private int index;

		private RibbonToolSize preferredToolSize;

		private RibbonGroup underlyingGroup;
		private string keyTip = DefaultKeyTip;
		private PopupRibbonGroupTool owningPopupTool;
		private PopupRibbonGroupTool rootPopupGroupTool;
		private bool inherited;

		private int lastDialogBoxLauncherVersion = int.MaxValue;

		private bool visible = DefaultVisible;
		private RibbonGroupLayoutAlignment layoutAlignment = DefaultLayoutAlignment;
		private AccessibleObject ribbonGroupAccessibilityObject;
		private AccessibleObject ribbonGroupButtonAccessibilityObject;
		private AccessibleObject dialogBoxLauncherAccessibilityObject;

		private int mergeOrder;

		private bool isMdiMergeGroup;
		private RibbonGroup underlyingMdiGroup;
		private string mergedDialogBoxLauncherKey;

		private RibbonGroupCollection parentCollection;
		private RibbonGroup cachedAttachedParentMdiGroup;

		private SubObjectPropChangeEventHandler underlyingRibbonGroupPropChangedHandler;
		#endregion // Member Variables

		#region Constructor

		/// <summary>
		/// Initializes a new instance of <see cref="RibbonGroup"/>.
		/// </summary>
		/// <param name="key">The key of the group.</param>
		public RibbonGroup( string key )
			: this( key, key )
		{
		}

		/// <summary>
		/// Initializes a new instance of <see cref="RibbonGroup"/>.
		/// </summary>
		/// <param name="key">The key of the group.</param>
		/// <param name="caption">The caption of the group.</param>
		public RibbonGroup( string key, string caption )
			: base( key )
		{
			this.caption = caption;
		}

		/// <summary>
		/// Initializes a new instance of <see cref="RibbonGroup"/> as an underlying group in a <see cref="PopupRibbonGroupTool"/>.
		/// </summary>
		/// <param name="owner">The <see cref="PopupRibbonGroupTool"/> that owns this group.</param>
		/// <param name="underlyingGroup">The <see cref="RibbonGroup"/> that actually created this group.</param>
		internal RibbonGroup( PopupRibbonGroupTool owner, RibbonGroup underlyingGroup ) : base( null )
		{
			this.owningPopupTool = owner;
			this.underlyingGroup = underlyingGroup;
		}

		/// <summary>
		/// Initializes a new instance of <see cref="RibbonGroup"/>.
		/// </summary>
		/// <param name="info"><see cref="System.Runtime.Serialization.SerializationInfo"/></param>
		/// <param name="context"><see cref="System.Runtime.Serialization.StreamingContext"/></param>
		protected RibbonGroup( SerializationInfo info, StreamingContext context )
		{
			SerializationEntry value;

			SerializationInfoEnumerator enumerator = info.GetEnumerator( );
			while ( enumerator.MoveNext( ) )
			{
				value = enumerator.Current;

				switch ( value.Name )
				{
					case "Caption":
						this.caption = (string)Utils.DeserializeProperty( value, typeof( string ), this.caption );
						break;
					case "DialogBoxLauncherKey":
						this.dialogBoxLauncherKey = (string)Utils.DeserializeProperty( value, typeof( string ), this.dialogBoxLauncherKey );
						break;
					case "Settings":
						this.settings = (RibbonGroupSettings)Utils.DeserializeProperty( value, typeof( RibbonGroupSettings ), this.settings );
						break;
					case "Tools":
						this.tools = (ToolsCollection)Utils.DeserializeProperty( value, typeof( ToolsCollection ), this.tools );
						break;
					case "Visible":
						this.visible = (bool)Utils.DeserializeProperty( value, typeof( bool ), this.visible );
						break;
					case "LayoutDirection":
						this.layoutDirection = (RibbonGroupToolLayoutDirection)Utils.DeserializeProperty( value, typeof( RibbonGroupToolLayoutDirection ), this.layoutDirection );
						break;
					case "Key":
						this.Key = (string)Utils.DeserializeProperty( value, typeof( string ), this.Key );
						break;
					case "Tag":
						this.DeserializeTag( value );
						break;
					case "PreferredToolSize":
						this.preferredToolSize = (RibbonToolSize)Utils.DeserializeProperty( value, typeof( RibbonToolSize ), this.preferredToolSize );
						break;
					case "KeyTip":
						this.keyTip = (string)Utils.DeserializeProperty( value, typeof( string ), this.keyTip );
						break;
					case "LayoutAlignment":
						this.layoutAlignment = (RibbonGroupLayoutAlignment)Utils.DeserializeProperty( value, typeof( RibbonGroupLayoutAlignment ), this.layoutAlignment );
						break;
					case "MergeOrder":
						this.mergeOrder = (int)Utils.DeserializeProperty( value, typeof( int ), this.mergeOrder );
						break;
					case "IsMdiMergeGroup":
						this.isMdiMergeGroup = (bool)Utils.DeserializeProperty( value, typeof( bool ), this.isMdiMergeGroup );
						break;
				}
			}
		}

		/// <summary>
		/// Initializes a new instance of <see cref="RibbonGroup"/>.
		/// </summary>
		/// <param name="key">The key of the group.</param>
		/// <param name="caption">The caption of the group.</param>
		/// <param name="isMdiMergeGroup">True if this group is an MDI merge group.</param>
		internal RibbonGroup( string key, string caption, bool isMdiMergeGroup ) : this( key, caption )
		{
			this.isMdiMergeGroup = isMdiMergeGroup;
		}
		#endregion // Constructor

		#region Properties

		#region Public Properties

		#region AttachedParentMdiGroup

		/// <summary>
		/// Returns the group with the same key on the tab that the owning tab is attached to, or null if there is none.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public RibbonGroup AttachedParentMdiGroup
		{
			get
			{
				if ( this.cachedAttachedParentMdiGroup == null )
				{
					RibbonTab tab = this.Tab;
					if ( tab == null )
						return null;

					RibbonTab attachedTab = tab.AttachedParentTab;
					if ( attachedTab == null )
						return null;

					string key = this.KeyLowercaseInterned;

					foreach ( RibbonGroup attachedParentGroup in attachedTab.Groups )
					{
						if ( attachedParentGroup.KeyLowercaseInterned == key )
						{
							this.cachedAttachedParentMdiGroup = attachedParentGroup;
							break;
						}
					}
				}

				return this.cachedAttachedParentMdiGroup;
			}

		}

		#endregion AttachedParentMdiGroup

		#region DialogBoxLauncherKey

		/// <summary>
		/// Gets or sets the key of the <see cref="ButtonTool"/> associated with the dialog box launcher of the <see cref="RibbonGroup"/>.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// <para>The <see cref="DialogBoxLauncherKey"/> property takes a <see cref="System.String"/> <paramref name="value"/>, which must either be the key of a <see cref="ButtonTool"/> defined in the <see cref="P:Infragistics.Win.UltraWinToolbars.Ribbon.ToolbarsManager"/> or <c>NULL</c> reference/Nothing in Visual Basic.</para>
		/// </p>
		/// </remarks>
		[LocalizedDescription("LD_RibbonGroup_P_DialogBoxLauncherKey")]
		[LocalizedCategory("LC_Behavior")]
		[Editor(typeof(DialogBoxLauncherToolUITypeEditor), typeof(UITypeEditor))]
		[DefaultValue("")]
		public string DialogBoxLauncherKey
		{
			get
			{
				if ( this.UnderlyingGroup != null )
					return this.UnderlyingGroup.DialogBoxLauncherKey;

				return this.dialogBoxLauncherKey;
			}
			set 
			{
				if ( this.UnderlyingGroup != null )
				{
					this.UnderlyingGroup.DialogBoxLauncherKey = value;
					return;
				}

				if ( value == null )
					value = string.Empty;

				if ( value != this.dialogBoxLauncherKey )
				{
					this.UnhookDialogBoxLauncherTool( );

					this.dialogBoxLauncherKey = value;

					this.NotifyPropChange( PropertyIds.DialogBoxLauncherKey );
				}
			}
		}

		#endregion //DialogBoxLauncherKey

		#region Caption

		/// <summary>
		/// Gets or sets the caption that will be displayed in the designated area of the <see cref="RibbonGroup"/>.
		/// </summary>
		/// <remarks>
		/// <p class="body">The <see cref="Caption"/> property could be used to display descriptive information for given <see cref="RibbonGroup"/>.</p>
		/// </remarks>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_RibbonGroup_P_Caption")]
		[Localizable(true)]
		[DefaultValue(DefaultCaption)]
		public string Caption
		{
			get
			{
				// If this group has an underlying group, then refer to the underlying group because the
				// PopupRibbonGroup tool calculates its caption from that group.
				//
				if ( this.UnderlyingGroup != null )
					return this.UnderlyingGroup.Caption;

				return this.caption;
			}
			set 
			{
				// If this group has an underlying group, then refer to the underlying group because the
				// PopupRibbonGroup tool calculates its caption from that group.
				//
				if ( this.UnderlyingGroup != null )
				{
					this.UnderlyingGroup.Caption = value;
					return;
				}

				if ( value != this.caption )
				{
					VerifyCanBeModified( );

					this.caption = value;

					DirtyAllMetrics( );

					NotifyPropChange( PropertyIds.Caption );
				}
			}
		}

		#endregion // Caption

		#region DropDownButtonUIElement

		/// <summary>
		/// Returns the <see cref="RibbonGroupButtonUIElement"/> associated with this <see cref="RibbonGroup"/>.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public UIElement DropDownButtonUIElement
		{
			get
			{
				UltraToolbarsManager manager = this.ToolbarsManager;
				if ( manager == null )
					return null;

				return manager.GetUIElement( typeof( RibbonGroupButtonUIElement ), this );
			}
		}

		#endregion //DropDownButtonUIElement

		#region KeyTip

		/// <summary>
		/// Returns or sets a string value that contains the unique keystroke to be used for selecting this <see cref="ToolBase"/>.
		/// </summary>
		/// <remarks>Key Tips are only present for Ribbon style toolbar and should be unique for each toolbar and the tools therein.</remarks>
		[LocalizedDescription("LD_RibbonGroup_P_KeyTip")]
		[LocalizedCategory("LC_Data")]
		[DefaultValue(null)]
		[Localizable(true)]
		public string KeyTip
		{
			get
			{
				return this.keyTip;
			}
			set
			{
				if ( this.UnderlyingGroup != null )
				{
					this.UnderlyingGroup.KeyTip = value;
					return;
				}

				ToolbarsManagerUtilities.ValidateKeyTip( ref value );

				if ( this.keyTip != value )
				{
					this.VerifyCanBeModified( );

					this.keyTip = value;
					this.NotifyPropChange( PropertyIds.KeyTip );
				}
			}
		}

		#endregion //KeyTip

		#region LayoutDirection

		/// <summary>
		/// Gets or sets how child tools of the <see cref="RibbonGroup"/> are aligned.
		/// </summary>
		[LocalizedDescription("LD_RibbonGroup_P_LayoutDirection")]
		[LocalizedCategory("LC_Layout")]
		[DefaultValue(RibbonGroupToolLayoutDirection.Vertical)]
		public RibbonGroupToolLayoutDirection LayoutDirection
		{
			get
			{
				if ( this.UnderlyingGroup != null )
					return this.UnderlyingGroup.LayoutDirection;

				return this.layoutDirection;
			}
			set
			{
				if ( this.UnderlyingGroup != null )
				{
					this.UnderlyingGroup.LayoutDirection = value;
					return;
				}

				if ( this.layoutDirection != value )
				{
					this.VerifyCanBeModified( );

					this.layoutDirection = value;
					this.InvalidateLayoutItems( );
					this.NotifyPropChange( PropertyIds.LayoutDirection );
				}
			}
		}

		#endregion // LayoutDirection

		#region LayoutAlignment

		/// <summary>
		/// Gets or sets how the <see cref="RibbonGroup"/> is aligned within its parent.
		/// </summary>
		[DefaultValue(RibbonGroupLayoutAlignment.Default)]
		[LocalizedCategory("LC_Layout")]
		[LocalizedDescription("LD_RibbonGroup_P_LayoutAlignment")]
		public RibbonGroupLayoutAlignment LayoutAlignment
		{
			get
			{
				if ( this.UnderlyingGroup != null )
					return this.UnderlyingGroup.LayoutAlignment;

				return this.layoutAlignment;
			}
			set
			{
				if ( this.UnderlyingGroup != null )
				{
					this.UnderlyingGroup.LayoutAlignment = value;
					return;
				}

				if ( this.layoutAlignment != value )
				{
					this.VerifyCanBeModified( );
					this.layoutAlignment = value;
					this.InvalidateLayoutItems( );
					this.NotifyPropChange( PropertyIds.LayoutAlignment );
				}

			}
		}

		#endregion // Layout Alignment

		#region LayoutAlignmentResolved

		/// <summary>
		/// Gets the calculated <see cref="RibbonGroupLayoutAlignment"/> value that will be used internally when sizing it on the owning <see cref="RibbonTabPageUIElement"/>.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public RibbonGroupLayoutAlignment LayoutAlignmentResolved
		{
			get
			{
				// "Near" is the default setting.

				return							this.layoutAlignment == RibbonGroupLayoutAlignment.Default
													? RibbonGroupLayoutAlignment.Near
													: this.layoutAlignment;
			}
		}

		#endregion LayoutAlignmentResolved

		#region MergeOrder

		[LocalizedDescription( "LD_RibbonGroup_P_MergeOrder" )]
		[DefaultValue( DEFAULT_MERGEORDER )]
		[LocalizedCategory( "LC_Behavior" )]
		public int MergeOrder
		{
			get
			{
				return this.mergeOrder;
			}
			set
			{
				if ( this.mergeOrder != value )
				{
					this.VerifyCanBeModified( );

					this.mergeOrder = value;
					this.NotifyPropChange( PropertyIds.MergeOrder );
				}
			}
		}

		#endregion // MergeOrder

		#region OwningPopupTool

		/// <summary>
		/// Contains the ribbon when this group is part of a <see cref="PopupRibbonGroupTool"/> on a <see cref="QuickAccessToolbar"/>.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public PopupRibbonGroupTool OwningPopupTool
		{
			get
			{
				return this.owningPopupTool;
			}
		}
		#endregion //OwningPopupTool

		#region ParentCollection

		/// <summary>
		/// Returns the <see cref="RibbonGroupCollection"/> that contains this <see cref="RibbonGroup"/>, or <b>null</b> if it is not part of a collection.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public RibbonGroupCollection ParentCollection
		{
			get
			{
				return this.parentCollection;
			}
		}

		#endregion //ParentCollection

		#region PreferredToolSize

		/// <summary>
		/// Gets or sets the <see cref="RibbonToolSize"/> that should be used by all <see cref="ToolBase"/> owned by the <see cref="RibbonGroup"/>.
		/// </summary>
		/// <remarks>The <see cref="PreferredToolSize"/> is provided as a quick way to modify the size of all <see cref="ToolBase"/> derived elements in the group. 
		/// Individual <see cref="ToolBase"/> can override the setting by setting their <see cref="ToolBase.PreferredToolSize"/> property.</remarks>
		/// <seealso cref="ToolBase.PreferredToolSize"/>
		/// <seealso cref="RibbonToolSize"/>
		[DefaultValue(RibbonToolSize.Default)]
		[LocalizedCategory("LC_Layout")]
		[LocalizedDescription("LD_RibbonGroup_P_PreferredToolSize")]
		public RibbonToolSize PreferredToolSize
		{
			get
			{
				if ( this.UnderlyingGroup != null )
					return this.UnderlyingGroup.PreferredToolSize;

				return this.preferredToolSize;
			}
			set
			{
				if ( this.UnderlyingGroup != null )
				{
					this.UnderlyingGroup.PreferredToolSize = value;
					return;
				}

				if ( value != this.preferredToolSize )
				{
					this.VerifyCanBeModified( );

					this.preferredToolSize = value;

					this.InvalidateLayoutItems( );

					this.NotifyPropChange( PropertyIds.PreferredToolSize );
				}
			}
		}
		#endregion //PreferredToolSize

		#region Ribbon

		/// <summary>
		/// Returns the <see cref="Ribbon"/> that contains this <see cref="RibbonGroup"/>.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable( false )]
		public Ribbon Ribbon
		{
			get
			{
				// If the group is owned by a popup tool, then use that popuptool's toolbarsmanager
				// for the current context.
				//
				if ( this.owningPopupTool != null )
				{
					UltraToolbarsManager manager = this.owningPopupTool.ToolbarsManagerInControl;
					if ( manager != null )
						return manager.Ribbon;
				}

				RibbonTab tab = this.Tab;
				if ( tab != null )
					return tab.Ribbon;

				return null;
			}
		}
		#endregion //Ribbon

		#region Settings

		/// <summary>
		/// Gets the object which exposes the properties that control the general behavior and appearance of this <see cref="RibbonGroup"/>.
		/// </summary>
		/// <remarks>
		/// <p class="body">By default the <see cref="Settings"/> property will return <b>null</b> as the general appearance and behavior is controlled by the <see cref="ToolbarsManager"/>. This property
		/// will cause the initialization of the <see cref="Settings"/> object allowing it to be assigned values specific to this <c>RibbonGroup</c>.</p>
		/// </remarks>
		/// <seealso cref="HasSettings"/>
		/// <seealso cref="SettingsResolved"/>
		/// <seealso cref="ResetSettings"/>
		/// <seealso cref="ShouldSerializeSettings"/>
		/// <seealso cref="RibbonGroupSettings"/>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		[LocalizedDescription("LD_RibbonGroup_P_Settings")]
		[LocalizedCategory("LC_Behavior")]
		public RibbonGroupSettings Settings
		{
			get
			{
				if ( this.UnderlyingGroup != null )
					return this.UnderlyingGroup.Settings;

				if ( this.settings == null )
				{
					this.settings = new RibbonGroupSettings( this );
					this.settings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}
				return this.settings;
			}
		}

		/// <summary>
		/// Gets a flag indicating if an instance of <see cref="RibbonGroupSettings"/> has been created for this instance of the <see cref="RibbonGroup"/>.
		/// </summary>
		/// <remarks>
		/// <para class="body">If <c>HasSettings</c> is <b>true</b>, it indicates that <see cref="Settings"/> has been accessed at least once for this instance of the <see cref="RibbonGroup"/>; otherwise <c>HasSettings</c> will be <b>false</b>.</para>
		/// <seealso cref="Settings"/>
		/// <seealso cref="RibbonGroupSettings"/>
		/// </remarks>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool HasSettings
		{
			get
			{
				if ( this.UnderlyingGroup != null )
					return false;

				return (this.settings != null);
			}
		}

		/// <summary>
		/// Determines if the <see cref="Settings"/> property should be persisted.
		/// </summary>
		/// <returns>True if the <see cref="Settings"/> should be persisted.</returns>
		/// <seealso cref="Settings"/>
		public bool ShouldSerializeSettings()
		{
			if ( this.UnderlyingGroup != null )
				return false;

			return (this.settings != null &&
				this.settings.Owner == this &&
				this.settings.ShouldSerialize( ));
		}

		/// <summary>
		/// Resets the <see cref="Settings"/> property returning it to its default state.
		/// </summary>
		/// <seealso cref="Settings"/>
		public void ResetSettings()
		{
			if ( this.UnderlyingGroup != null )
			{
				this.UnderlyingGroup.ResetSettings( );
			}
			else if ( this.settings != null )
			{
				this.settings.Reset();
			}
		}
		#endregion //Settings

		#region SettingsResolved

		/// <summary>
		/// Gets the object that contains the resolved appearance and behavior settings for this <see cref="RibbonGroup"/>
		/// </summary>
		/// <remarks>
		/// <p class="body">By default the <see cref="Settings"/> object of the <see cref="RibbonGroup"/> is <b>null</b> and the <see cref="SettingsResolved"/> will resolve its values
		/// from the <see cref="ToolbarsManager"/> properties.</p>
		/// </remarks>
		/// <seealso cref="ToolbarsManager"/>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public RibbonGroupSettingsResolved SettingsResolved
		{
			get
			{
				if ( this.settingsResolved == null )
					this.settingsResolved = new RibbonGroupSettingsResolved( this );

				return this.settingsResolved;
			}
		}
		#endregion //SettingsResolved

		#region Tab

		/// <summary>
		/// Returns the <see cref="RibbonTab"/> that the <see cref="RibbonGroup"/> belongs to.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public RibbonTab Tab
		{
			get
			{
				if ( null != this.underlyingGroup )
					return this.underlyingGroup.Tab;

				if ( null != this.parentCollection )
					return this.parentCollection.Tab;

				return null;
			}
		}

		#endregion // Tab

		#region Tools

		/// <summary>
		/// Returns a <see cref="ToolsCollection"/> containing each of the child tools of this <see cref="RibbonGroup"/>.
		/// </summary>
		/// <remarks>
		/// If the <c>ToolsCollection</c> does not exist, it will be created when
		/// this method is called.
		/// </remarks>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		[LocalizedDescription("LD_RibbonGroup_P_Tools")]
		[LocalizedCategory("LC_Behavior")]
		public ToolsCollection Tools
		{
			get
			{
				if (this.tools == null)
				{
					this.tools = new ToolsCollection( this );
					this.tools.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}
				return this.tools;
			}
		}

		/// <summary>
		/// Determines if a ToolsCollection exists and the ToolsCollection HasTools.
		/// </summary>
		internal bool HasTools
		{
			get
			{
				return this.tools != null && this.tools.HasTools;
			}
		}

		/// <summary>
		/// Determines if the Tools property should be persisted.
		/// </summary>
		/// <returns>True if the Tools should be persisted.</returns>
		/// <seealso cref="Tools"/>
		public bool ShouldSerializeTools()
		{
			return this.tools != null && this.tools.Count > 0;
		}

		/// <summary>
		/// Resets the Tools property returning it to its default state.
		/// </summary>
		/// <seealso cref="Tools"/>
		public void ResetTools()
		{
			if (this.tools != null)
				this.tools.Clear();
		}
		#endregion // Tools

		#region UIElement

		/// <summary>
		/// Returns the <see cref="RibbonGroupUIElement"/> associated with this <see cref="RibbonGroup"/>.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public UIElement UIElement
		{
			get
			{
				UltraToolbarsManager manager = this.ToolbarsManager;
				if( manager == null )
					return null;

				return manager.GetUIElement( typeof( RibbonGroupUIElement ), this );
			}
		}
		#endregion //UIElement

		#region UnderlyingGroup

		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public RibbonGroup UnderlyingGroup
		{
			get
			{
				return this.underlyingGroup;
			}
		}

		#endregion //UnderlyingGroup

		#region UnderlyingMdiGroup

		/// <summary>
		/// Gets a reference to the <see cref="RibbonGroup"/> that was instantiated by one of the MDI child forms on the same thread.
		/// </summary>
		/// <remarks>
		/// <p class="body">If the <see cref="RibbonGroup"/> was created via the <see cref="RibbonTab.Groups">RibbonTab.Groups</see> property this property will always return NULL (Nothing).</p>
		/// <seealso cref="RibbonTab.Groups">RibbonTab.Groups</seealso>
		/// </remarks>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public RibbonGroup UnderlyingMdiGroup
		{
			get
			{
				// If the underlying group is already specified then refer to that group's underlyingMdiGroup.
				//
				if ( this.UnderlyingGroup != null )
					return this.UnderlyingGroup.UnderlyingMdiGroup;

				return this.underlyingMdiGroup;
			}
		}

		#endregion //UnderlyingMdiGroup

		#region Visible

		/// <summary>
		/// Gets or sets whether the <see cref="ToolBase"/> is visible.
		/// </summary>
		[LocalizedDescription("LD_RibbonGroup_P_Visible")]
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue(DefaultVisible)]
		public bool Visible
		{
			get
			{ 
				// If this group has an underlying group, then refer to the underlying group because the
				// PopupRibbonGroupTool's visibility depends on that group's visibility.
				//
				if ( this.UnderlyingGroup != null )
					return this.UnderlyingGroup.Visible;

				return this.visible; 
			}
			set
			{
				// If this group has an underlying group, then refer to the underlying group because the
				// PopupRibbonGroupTool's visibility depends on that group's visibility.
				//
				if ( this.UnderlyingGroup != null )
				{
					this.UnderlyingGroup.Visible = value;
					return;
				}

				if ( value != this.visible )
				{
					this.VerifyCanBeModified( );

					this.visible = value;
					this.InvalidateLayout( );

					if ( ! value )
					{
						// If the group is being hidden then make sure an embedded control does not remain
						// visible.
						//
						this.HideContainedControls( );
					}

					this.NotifyPropChange( PropertyIds.Visible );
				}
			}
		}
		#endregion //Visible

		#region RibbonGroupAccessiblilityObject

		/// <summary>
		/// Returns the accessible object that represents the <see cref="RibbonGroup"/>.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public AccessibleObject RibbonGroupAccessiblilityObject
		{
			get
			{
				if ( this.ribbonGroupAccessibilityObject == null )
				{
					object[] accessibleContext = new object[] { Ribbon.RibbonAccessibleObjectContext.RibbonGroup, this };
					this.ribbonGroupAccessibilityObject = this.Ribbon.ToolbarsManager.CreateAccessibilityInstance( accessibleContext );
				}

				return this.ribbonGroupAccessibilityObject;
			}
		}

		#endregion // RibbonGroupAccessiblilityObject

		#region RibbonGroupButtonAccessiblilityObject

		/// <summary>
		/// Returns the accessible object that represents the drop down button of the collapsed <see cref="RibbonGroup"/>.
		/// </summary>
		[Browsable( false )]
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public AccessibleObject RibbonGroupButtonAccessiblilityObject
		{
			get
			{
				if ( this.ribbonGroupButtonAccessibilityObject == null )
				{
					object[] accessibleContext = new object[] { Ribbon.RibbonAccessibleObjectContext.RibbonGroupButton, this };
					this.ribbonGroupButtonAccessibilityObject = this.Ribbon.ToolbarsManager.CreateAccessibilityInstance( accessibleContext );
				}

				return this.ribbonGroupButtonAccessibilityObject;
			}
		}

		#endregion // RibbonGroupButtonAccessiblilityObject

		#region DialogBoxLauncherAccessiblilityObject

		/// <summary>
		/// Returns the accessible object that represents the dialog box launcher of the <see cref="RibbonGroup"/>.
		/// </summary>
		[Browsable( false )]
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public AccessibleObject DialogBoxLauncherAccessiblilityObject
		{
			get
			{
				if ( this.dialogBoxLauncherAccessibilityObject == null )
				{
					object[] accessibleContext = new object[] { Ribbon.RibbonAccessibleObjectContext.DialogBoxLauncher, this };
					this.dialogBoxLauncherAccessibilityObject = this.Ribbon.ToolbarsManager.CreateAccessibilityInstance( accessibleContext );
				}

				return this.dialogBoxLauncherAccessibilityObject;
			}
		}

		#endregion // DialogBoxLauncherAccessiblilityObject

		#endregion // Public Properties

		#region Internal Properties

		#region DialogBoxLauncherTool

		internal ButtonTool DialogBoxLauncherTool
		{
			get
			{
				if ( this.UnderlyingGroup != null )
					return this.UnderlyingGroup.DialogBoxLauncherTool;

				Ribbon ribbon = this.Ribbon;
				if ( ribbon != null )
				{
					string key = this.DialogBoxLauncherKeyResolved;

					ToolsCollectionBase toolsCollection;
					if ( key != this.mergedDialogBoxLauncherKey )
						toolsCollection = ribbon.ToolbarsManager.Tools;
					else
						toolsCollection = ribbon.ToolbarsManager.MergedTools;

					if ( this.lastDialogBoxLauncherVersion != toolsCollection.Version )
					{
						if ( this.dialogBoxLauncherTool == null ||
							key != this.dialogBoxLauncherTool.Key ||
							this.dialogBoxLauncherTool.ToolbarsManager != ribbon.ToolbarsManager )
						{
							int toolIndex = toolsCollection.IndexOf( key );
							if ( toolIndex >= 0 )
							{
								this.UnhookDialogBoxLauncherTool( );

								ToolBase tool = toolsCollection[ toolIndex ];
								this.dialogBoxLauncherTool = tool.UnderlyingTool as ButtonTool;
								if ( this.dialogBoxLauncherTool == null )
									this.dialogBoxLauncherTool = tool as ButtonTool;

								// A root tool hidden by the MDI merge is not used; look in the merged tools instead.
								//
								if ( toolsCollection is RootToolsCollection &&
									this.dialogBoxLauncherTool != null &&
									this.dialogBoxLauncherTool.IsHiddenByMdiMerge )
								{
									this.dialogBoxLauncherTool = null;
									this.mergedDialogBoxLauncherKey = this.dialogBoxLauncherKey;
									return this.DialogBoxLauncherTool;
								}

								this.HookDialogBoxLauncherTool( );
							}
						}

						this.lastDialogBoxLauncherVersion = toolsCollection.Version;
					}
				}

				return this.dialogBoxLauncherTool;
			}
		}

		#endregion // DialogBoxLauncherTool

		#region AreTransitionsEnabled

		internal bool AreTransitionsEnabled
		{
			get
			{
				Ribbon ribbon = this.Ribbon;
				return null != ribbon && ribbon.AreTransitionsEnabled;
			}
		}

		#endregion // AreTransitionsEnabled

		#region AreToolTransitionsEnabled

		internal bool AreToolTransitionsEnabled
		{
			get
			{
				Ribbon ribbon = this.Ribbon;
				return null != ribbon
					&& null != ribbon.ToolbarsManager
					&& 0 != ( ribbon.ToolbarsManager.TransitionAreasResolved & TransitionAreas.Tools );
			}
		}

		#endregion // AreToolTransitionsEnabled

		#region CanBeModified

		internal bool CanBeModified
		{
			get
			{
				return ! this.inherited
					|| this.ToolbarsManager == null
					|| ! this.ToolbarsManager.IsDesignMode;
			}
		}

		#endregion // CanBeModified

		#region CaptionSize

		internal Size CaptionSize
		{
			get
			{
				// Always calc without border since the border will
				// be included and merge with the middle width when
				// the element is created.
				//
				return this.CalculateCaptionSize(false);
			}
		}

		#endregion // CaptionSize

		#region CanHotTrack

		internal bool CanHotTrack
		{
			get
			{
				Ribbon ribbon = this.Ribbon;
				UltraToolbarsManager manager = ribbon != null ? ribbon.ToolbarsManager : null;

				return manager != null && ribbon.CanHotTrack(this);
			}
		}

		#endregion // CanHotTrack

		#region HotkeyPrefix
        
		internal System.Drawing.Text.HotkeyPrefix HotkeyPrefix
		{
			get
			{
				return this.Layout.IsCollapsed
					? System.Drawing.Text.HotkeyPrefix.Show
					: System.Drawing.Text.HotkeyPrefix.Hide;
			}
		}

		#endregion // HotkeyPrefix
        
		#region Index

		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		internal int Index
		{
			get
			{
				if ( this.parentCollection != null )
				{
					if ( this.index < 0 ||
						this.index >= this.parentCollection.Count ||
						this.parentCollection[this.index] != this )
					{
						this.index = this.parentCollection.IndexOf( this );
					}
				}
				else
				{
					this.index = -1;
				}

				return this.index;
			}
		}
		#endregion //Index

		#region Inherited

		internal bool Inherited
		{
			get { return this.inherited; }
			set { this.inherited = value; }
		}
		#endregion // Inherited

		#region InitializeMdiMergeGroupFromChild

		internal void InitializeMdiMergeGroupFromChild( RibbonGroup group )
		{
			// Use the ribbon group's properties from the child group when they are not the defaults.
			if ( null != group.caption )
				this.caption = group.caption;

			if ( !ToolbarsManagerUtilities.IsNullOrEmpty( group.dialogBoxLauncherKey ) )
				this.dialogBoxLauncherKey = group.dialogBoxLauncherKey;

			if ( RibbonGroupLayoutAlignment.Default != group.layoutAlignment )
				this.layoutAlignment = group.layoutAlignment;

			if ( RibbonGroupToolLayoutDirection.Vertical != group.layoutDirection )
				this.layoutDirection = group.layoutDirection;

			if ( null != group.keyTip )
				this.keyTip = group.keyTip;

			if ( RibbonToolSize.Default != group.preferredToolSize )
				this.preferredToolSize = group.preferredToolSize;

			if ( group.ShouldSerializeTag() )
				this.Tag = group.Tag;

			if ( ! group.visible )
				this.visible = group.visible;
		}

		#endregion // InitializeMdiMergeGroupFromChild

		#region ImageList
        
		internal ImageList ImageList { get { var ribbon = this.Ribbon; return null != ribbon ? ribbon.ImageList : null; } }

		#endregion // ImageList
        
		#region IsDialogBoxLauncherActivatable

		internal bool IsDialogBoxLauncherActivatable
		{
			get { return this.IsDialogBoxLauncherVisible && this.DialogBoxLauncherTool.EnabledResolved; }
		}

		#endregion // IsDialogBoxLauncherActivatable

		#region IsDialogBoxLauncherVisible

		internal bool IsDialogBoxLauncherVisible
		{
			get
			{
				return null != this.DialogBoxLauncherTool && this.DialogBoxLauncherTool.VisibleResolved;
			}
		}
		#endregion // IsDialogBoxLauncherVisible

		#region IsHiddenByMdiMerge

		// This flag tells if a group is an MDI merge group and it doesn't have
		// an underlying group.
		//
		internal bool IsHiddenByMdiMerge
		{
			get
			{
				if ( this.isMdiMergeGroup && null == this.underlyingMdiGroup )
					return true;

				return false;
			}
		}
		#endregion // IsHiddenByMdiMerge

		#region IsHotTracked

		internal bool IsHotTracked
		{
			get { return this.isHotTracked; }
			set
			{
				this.isHotTracked = value;
			}
		}

		#endregion // IsHotTracked

		#region IsHotTrackResolved
		
		internal bool IsHotTrackResolved
		{
			get
			{
				return this.isHotTracked && this.CanHotTrack;
			}
		}

		#endregion // IsHotTrackResolved

		#region IsMenuOpening

		internal bool IsGroupPopupOpening
		{
			get
			{
				return (this.groupMenuAgent != null && this.groupMenuAgent.IsOpening);
			}
		}

		#endregion //IsMenuOpening

		#region IsMenuOpen

		internal bool IsGroupPopupOpen
		{
			get
			{
				return (this.groupMenuAgent != null && this.groupMenuAgent.IsOpen);
			}
		}

		#endregion //IsMenuOpen
		
		#region IsRootPopupGroupToolInQat

		internal bool IsRootPopupGroupToolInQat
		{
			get
			{
				UltraToolbarsManager manager = this.ToolbarsManager;
				if ( null != manager )
				{
					ToolsCollectionBase tools = manager.Ribbon.QuickAccessToolbar.Tools;

					string popupGroupKey = GetPopupGroupKey( );

					if ( tools.IsKeyInUnCustomizedList( popupGroupKey ) )
						return true;

					if ( null != this.rootPopupGroupTool && tools.Exists( this.rootPopupGroupTool.Key ) )
						return true;
				}

				return false;
			}
		}

		#endregion // IsRootPopupGroupToolInQat 

		#region IsMdiMergeGroup

		internal bool IsMdiMergeGroup
		{
			get { return this.isMdiMergeGroup; }
		}
		#endregion // IsMdiMergeGroup

		#region IsVisibleResolved
		internal bool IsVisibleResolved
		{
			get
			{
				if ( this.OwningPopupTool != null )
                {
                    return this.OwningPopupTool.VisibleResolved && this.OwningPopupTool.IsOpen;
                }

				RibbonTab tab = this.Tab;

				Ribbon ribbon = null != tab ? tab.Ribbon : null;

				if ( null != ribbon && tab.VisibleResolved && ribbon.SelectedTab == tab )
                    return true;

				return false;
			}
		}
		#endregion // IsVisibleResolved

		#region LargeRibbonButtonTextInfo

		internal ToolBase.LargeRibbonButtonTextInfoCache LargeRibbonButtonTextInfo
		{
			get { return this.largeRibbonButtonTextInfo; }
			set { this.largeRibbonButtonTextInfo = value; }
		}
		#endregion // LargeRibbonButtonTextInfo

		#region Layout
		internal RibbonGroupLayoutItem Layout
		{
			get
			{
				if (this.layout == null)
					this.layout = new RibbonGroupLayoutItem(this);
				return this.layout;
			}
		}
		#endregion // Layout

		#region DialogBoxLauncherKeyResolved

		internal string DialogBoxLauncherKeyResolved
		{
			get
			{
				if ( null == this.mergedDialogBoxLauncherKey || 0 == this.mergedDialogBoxLauncherKey.Length )
					return this.dialogBoxLauncherKey;

				return this.mergedDialogBoxLauncherKey;
			}
		}

		#endregion // DialogBoxLauncherKeyResolved

		#region MergeOrderResolved

		internal int MergeOrderResolved
		{
			get
			{
				RibbonGroup ug = this.UnderlyingMdiGroup;
				return null != ug ? ug.MergeOrder : this.MergeOrder;
			}
		}

		#endregion // MergeOrderResolved

		#region GroupMenuAgent

		internal RibbonGroupMenuAgent GroupMenuAgent
		{
			get
			{
				if ( this.groupMenuAgent == null )
					this.groupMenuAgent = new RibbonGroupMenuAgent( this );

				return this.groupMenuAgent;
			}
		}
		#endregion //GroupMenuAgent

		#region ToolbarsManager

		internal UltraToolbarsManager ToolbarsManager
		{
			get
			{
				if ( this.OwningPopupTool != null )
					return this.OwningPopupTool.ToolbarsManagerInControl;

				Ribbon ribbon = this.Ribbon;
				if ( ribbon != null )
					return ribbon.ToolbarsManager;

				if ( null != rootPopupGroupTool)
					return rootPopupGroupTool.ToolbarsManager;

				return null;
			}
		}
		#endregion //ToolbarsManager

		#region UIRole

		internal Infragistics.Win.AppStyling.UIRole UIRole
		{
			get
			{
				UltraToolbarsManager toolbarsManager = this.ToolbarsManager;
				if ( null == toolbarsManager )
					return null;

				return this.Layout.IsCollapsed
					? StyleUtils.GetRole( toolbarsManager, StyleUtils.Role.RibbonGroupDropDown )
					: StyleUtils.GetRole( toolbarsManager, StyleUtils.Role.RibbonGroup );
			}
		}

		#endregion // UIRole

		#region UIRoleCaption

		internal Infragistics.Win.AppStyling.UIRole UIRoleCaption
		{
			get
			{
				UltraToolbarsManager toolbarsManager = this.ToolbarsManager;
				if ( null == toolbarsManager )
					return null;

				return StyleUtils.GetRole( toolbarsManager, StyleUtils.Role.RibbonGroupCaption );
			}
		}

		#endregion // UIRoleCaption

		#region UIRoleCollapsed

		internal Infragistics.Win.AppStyling.UIRole UIRoleCollapsed
		{
			get
			{
				UltraToolbarsManager toolbarsManager = this.ToolbarsManager;
				if ( null == toolbarsManager )
					return null;

				return StyleUtils.GetRole( toolbarsManager, StyleUtils.Role.RibbonGroupCollapsed );
			}
		}

		#endregion // UIRoleCollapsed

		#region VisibleResolved

		internal bool VisibleResolved
		{
			get
			{
				// If this group has an underlying group, then refer to the underlying group because the
				// PopupRibbonGroupTool's visibility depends on that group's visibility.
				//
				if ( null != this.UnderlyingGroup )
					return this.UnderlyingGroup.VisibleResolved;

				if ( this.IsHiddenByMdiMerge )
					return false;

				return this.Visible;
			}
		}
		
		#endregion // VisibleResolved

		#region UnderlyingRibbonGroupPropChangedHandler

		protected internal SubObjectPropChangeEventHandler UnderlyingRibbonGroupPropChangedHandler
		{
			get
			{
				if ( null == this.underlyingRibbonGroupPropChangedHandler )
					this.underlyingRibbonGroupPropChangedHandler = new SubObjectPropChangeEventHandler( this.OnUnderlyingRibbonGroupPropChanged );

				return this.underlyingRibbonGroupPropChangedHandler;
			}
		}

		#endregion // UnderlyingRibbonGroupPropChangedHandler 

		#endregion // Internal Properties

		#endregion // Properties

		#region Methods

		#region Public Methods

		#region AddToQuickAccessToolbar

		/// <summary>
		/// Adds the <see cref="PopupRibbonGroupTool" /> that represents the <see cref="RibbonGroup"/> to the <see cref="QuickAccessToolbar" />.
		/// </summary>
		public void AddToQuickAccessToolbar()
		{
			// A group within a popup tool cannot be added to the QuickAccessToolbar. This
			// prevents an unlimited recursive 'Popup' within 'Popup' relationship.
			//
			if ( this.owningPopupTool != null )
				throw new InvalidOperationException( SR.GetString( "CannotAddPopupRibbonGroupToQat" ));

			// Check to see if this group has already been added.
			//
			if ( this.rootPopupGroupTool != null )
				throw new InvalidOperationException( SR.GetString( "RibbonGroupAlreadyInQat" ));

			// If this group is not attached to a tab and the ribbon
			// is null, there is nothing we'll be able to do here yet.
			//
			if ( this.Tab == null || this.Ribbon == null )
				throw new InvalidOperationException( SR.GetString( "RibbonGroupNotInRibbon" ));

            this.VerifyNotDisposed();

			PopupRibbonGroupTool popupTool = this.GetRootPopupTool( );

			string popupKey = popupTool.Key;
			this.Ribbon.QuickAccessToolbar.Tools.AddTool( popupKey );
		}

		#endregion // AddToQuickAccessToolbar
        
		#region BringIntoView

		/// <summary>
		/// Activates and brings the <see cref="Tab" /> containing this <see cref="RibbonGroup" /> into view.
		/// </summary>
		/// <seealso cref="RibbonTab.BringIntoView" />
		public void BringIntoView()
		{
			if ( this.Ribbon == null )
				throw new InvalidOperationException( SR.GetString( "RibbonGroup_NotAddedToRibbon" ) );

			this.Ribbon.BringIntoView( this );
		}

		#endregion // BringIntoView

		#region ShouldSerialize

		/// <summary>
		/// Implementation of IPersistable
		/// </summary>
		/// <seealso cref="Reset"/>
		/// <returns>True if any properties should be serialized.</returns>
		public bool ShouldSerialize( )
		{
			return caption							!= DefaultCaption ||
				   ( dialogBoxLauncherKey != null && dialogBoxLauncherKey.Length > 0 )	||
				base.ShouldSerializeTag( ) ||
				this.ShouldSerializeTools( ) ||
				this.ShouldSerializeSettings( ) ||
				this.layoutDirection != DefaultLayoutDirection ||
				this.preferredToolSize != RibbonToolSize.Default ||
				this.keyTip != DefaultKeyTip ||
				this.layoutAlignment != DefaultLayoutAlignment ||
				this.mergeOrder != DEFAULT_MERGEORDER ||
				this.visible != DefaultVisible;
		}
		#endregion //ShouldSerialize
		
		#region Reset

		/// <summary>
		/// Implementation of IPersistable
		/// </summary>
		/// <seealso cref="ShouldSerialize"/>
		public void Reset( )
		{
			this.Caption = null;
			this.DialogBoxLauncherKey	= string.Empty;
			this.LayoutDirection		= DefaultLayoutDirection;
			base.ResetTag();
			this.ResetTools();
			this.ResetSettings();
			this.KeyTip					= DefaultKeyTip;
			this.LayoutAlignment		= DefaultLayoutAlignment;
			this.PreferredToolSize		= RibbonToolSize.Default;
			this.MergeOrder				= DEFAULT_MERGEORDER;
			this.Visible				= DefaultVisible;
		}

		#endregion // Reset 

		#endregion // Public Methods

		#region Internal Methods

		#region AccessibilityNotifyClients

		internal void AccessibilityNotifyClients( AccessibleEvents accEvent, int childID )
		{
			UIElement e = this.UIElement;
			UltraToolbarsDockArea dockArea = null != e ? e.Control as UltraToolbarsDockArea : null;
			if ( null != dockArea )
				dockArea.AccessibilityNotifyClientsInternal( accEvent, childID );
		}
		#endregion // AccessibilityNotifyClients

		#region CalculateCaptionSize

		internal Size CalculateCaptionSize( bool includeBorder )
		{
			Size size = this.CalculateCaptionSize();

			if ( includeBorder )
			{
				Ribbon ribbon = this.Ribbon;
				UIElementBorderWidths borderWidths = null != ribbon ? ribbon.GetGroupBorderWidths() : new UIElementBorderWidths();

				size.Width += borderWidths.Left + borderWidths.Right;
				size.Height += borderWidths.Bottom;
			}

			return size;
		}

		#endregion // CalculateCaptionSize

		#region CloseAllOpenSubmenus

		/// <summary>
		/// Calls the CloseDropDown method on the the MenuAgent associated
		/// with tool. Does not call it on the tool passed in.
		/// </summary>
		/// <param name="excludeTool">The tool whose drop down is left open.</param>
		internal void CloseAllOpenSubmenus( ToolBase excludeTool )
		{
			this.CloseAllOpenSubmenus( excludeTool, false );
		}

		/// <summary>
		/// Calls the CloseDropDown method on the the MenuAgent associated
		/// with tool. Does not call it on the tool passed in.
		/// </summary>
		/// <param name="excludeTool">The tool whose drop down is left open.</param>
		/// <param name="delay">True to close the drop downs with a delay.</param>
		internal void CloseAllOpenSubmenus( ToolBase excludeTool, bool delay )
		{
			foreach ( ToolBase tool in this.Tools )
			{
				if ( tool.Equals( excludeTool ) == false && tool.PopupTool != null )
				{
					PopupToolBase popupTool = tool.PopupTool;
					if ( popupTool.IsMenuAgentCreated )
						popupTool.MenuAgent.CloseDropDown( delay );
				}
			}
		}
		#endregion // CloseAllOpenSubmenus

		#region CloseAllPopups

		internal void CloseAllPopups( )
		{
			if ( this.IsGroupPopupOpen )
				this.GroupMenuAgent.CloseDropDown( false );

			this.CloseAllOpenSubmenus( null );
		}
		#endregion //CloseAllPopups

		#region DirtyAllMetrics

		internal void DirtyAllMetrics()
		{
			// Mark all of the tools as dirty so we recalculate their offsets.
			//
			this.InvalidateLayoutItems( );
		}
		#endregion // DirtyAllMetrics

		#region DisconnectMergedTools

		internal void DisconnectMergedTools()
		{
			if ( this.IsMdiMergeGroup )
				this.InternalSetUnderlyingGroup( null );

			if ( this.HasTools )
				this.Tools.DisconnectMergedTools( );

			this.mergedDialogBoxLauncherKey = null;
			this.UnhookDialogBoxLauncherTool( );
		}
		#endregion // DisconnectMergedTools

		#region DropDown

		internal void DropDown()
		{
			this.DropDown( SplitMonitorAction.None );
		}

		internal void DropDown( SplitMonitorAction splitMonitorAction )
		{
			UltraToolbarsManager ultraToolbarsManager = this.ToolbarsManager;
			UIElement btnElement = null != ultraToolbarsManager ? ultraToolbarsManager.GetUIElement( typeof( RibbonGroupButtonUIElement ), this ) : null;

			this.DropDown( btnElement, splitMonitorAction );
		}

		internal void DropDown( UIElement btnElement, SplitMonitorAction splitMonitorAction )
		{
			UltraToolbarsManager ultraToolbarsManager = this.ToolbarsManager;
			if ( btnElement != null && ultraToolbarsManager != null )
			{
				ControlUIElementBase controlElement = btnElement.ControlElement;
				Control owningControl = null != controlElement ? controlElement.Control : null;

				// Allow this to work when the control is not visible (on a tab that isn't active).
				if ( owningControl != null )
				{
					bool alignRight = ultraToolbarsManager.RightAlignedMenusResolved;

					Rectangle rect = btnElement.Rect;

					if ( ultraToolbarsManager.StyleResolved == ToolbarStyle.ScenicRibbon )
					{
						UIElement tabPageElement = btnElement.GetAncestor( typeof( RibbonTabPageUIElement ) );
						if ( tabPageElement != null )
							rect.Height = tabPageElement.Rect.Bottom - rect.Top;
					}

					Rectangle exclusionRect = owningControl.RectangleToScreen( rect );

					Point point =
						alignRight
						? new Point( exclusionRect.Right, exclusionRect.Bottom )
						: new Point( exclusionRect.X, exclusionRect.Bottom );

					this.DropDown( owningControl, point, exclusionRect, false, false, alignRight, true, splitMonitorAction );
				}
			}
		}

		internal void DropDown( Control owningControl, Point point, Rectangle exclusionRect, bool delay, bool closeIfAlreadyOpen, bool alignRight, bool autocloseDropdown, SplitMonitorAction splitMonitorAction )
		{
			// Only associate the popup with the group
			// if it is in the collapsed layout state.
			//
			if ( this.Layout.IsCollapsed )
			{
				// Close any open children.
				//
				RibbonTab tab = this.Tab;
				if ( tab != null )
					tab.CloseAllOpenSubmenus( this );

				this.GroupMenuAgent.DropDown( owningControl, point, exclusionRect, DropDownPosition.BelowExclusionRect, delay, closeIfAlreadyOpen, alignRight, autocloseDropdown, splitMonitorAction );
			}
		}

		#endregion //DropDown

		#region GetKeyTipCenterLine

		internal int GetKeyTipCenterLine( int keyTipRow )
		{
			UIElement groupElement = null != this.UIElement ? this.UIElement : this.DropDownButtonUIElement;
			if ( null == groupElement )
				return 0;

			Rectangle rect = groupElement.Control.RectangleToScreen( groupElement.Rect );
			int captionHeight = 0;

			RibbonGroupCaptionAreaUIElement captionElement = (RibbonGroupCaptionAreaUIElement)groupElement.GetDescendant( typeof( RibbonGroupCaptionAreaUIElement ) );
			if ( null != captionElement )
				captionHeight = captionElement.Rect.Height;

			switch ( keyTipRow )
			{
				case 0:
					return rect.Top;
				case 1:
					return rect.Top + ( rect.Height - captionHeight ) / 2;
				case 2:
					return rect.Bottom - captionHeight;
				case 3:
					return rect.Bottom + Infragistics.Win.UltraWinToolbars.KeyTip.GetKeyTipHeight( ToolbarsManager ) / 2;
				default:
					return rect.Bottom;
			}
		}

		#endregion // GetKeyTipCenterLine

		#region GetKeyTipProviders
		internal IKeyTipProvider[] GetKeyTipProviders( )
		{
			IKeyTipProvider[] toolKeyTipProviders = this.Tools.GetKeyTipProviders( );

			int count = toolKeyTipProviders.Length;

			ButtonTool dialogBoxTool = this.DialogBoxLauncherTool;
			if ( dialogBoxTool != null )
				count++;

			IKeyTipProvider[] retValue = new IKeyTipProvider[ count ];
			int index = 0;

			toolKeyTipProviders.CopyTo( retValue, index );
			index += toolKeyTipProviders.Length;

			if ( dialogBoxTool != null )
				retValue[ index++ ] = new DialogBoxLauncherKeyTipProvider( dialogBoxTool, this );

			return retValue;
		}

		#endregion GetKeyTipProviders

		#region GetPopupGroupKey

		internal string GetPopupGroupKey( )
		{
			if ( null != this.Tab )
			{
				return DefaultPopupKeyPrefix + this.Tab.Key + "." + this.Key;
			}
			else
			{
				return DefaultPopupKeyPrefix + this.Key;
			}
		}

		#endregion // GetPopupGroupKey

		#region GetRootPopupTool

		internal PopupRibbonGroupTool GetRootPopupTool( )
		{
			if ( null == this.rootPopupGroupTool && null == this.owningPopupTool && null != this.ToolbarsManager )
			{
				string popupKey = this.GetPopupGroupKey( );

				this.rootPopupGroupTool = new PopupRibbonGroupTool( popupKey );
				this.rootPopupGroupTool.Initialize( this );
				this.ToolbarsManager.Tools.Add( this.rootPopupGroupTool );
			}

			return this.rootPopupGroupTool;
		}

		#endregion // GetRootPopupTool

		#region GetCurrentToolLayout

		internal RibbonGroupLayoutItem GetCurrentToolLayout( bool onlyIfOpen )
		{
			// Get back the group layout from the popup group tool.
			//
			if ( this.OwningPopupTool != null )
			{
				if ( onlyIfOpen && !this.OwningPopupTool.IsOpen && !this.OwningPopupTool.IsOpening )
					return null;

				return ( (RibbonGroupMenuAgent)this.OwningPopupTool.MenuAgent ).GroupLayout;
			}
			else if ( this.Layout.IsCollapsed )
			{
				if ( onlyIfOpen && !this.IsGroupPopupOpening && !this.IsGroupPopupOpen )
					return null;

				return this.GroupMenuAgent.GroupLayout;
			}
			else
				return this.Layout;
		}

		#endregion //GetCurrentToolLayout

		#region GetToolsThatMatchMnemonic

		internal void GetToolsThatMatchMnemonic( char charCode, List<IProcessMnemonic> toolsForThisMnemonic )
		{
			foreach ( ToolBase candidate in this.Tools )
			{
				if ( candidate.IsMnemonic( charCode ) )
				{
					// Add the tool to our list
					toolsForThisMnemonic.Add( (IProcessMnemonic)candidate );
				}
			}
		}

		#endregion // GetToolsThatMatchMnemonic

		#region HideContainedControls

		internal void HideContainedControls( )
		{
			for ( int i = 0; i < this.Tools.Count; i++ )
			{
				ToolBase group = this.Tools[i];
				ControlContainerTool ccTool = group as ControlContainerTool;
				if ( null == ccTool && null != group )
					ccTool = group.UnderlyingTool as ControlContainerTool;

				if ( null != ccTool )
				{
					// Only hide the control if this tool is the one holding it.
					// 
					if ( ccTool == ccTool.ToolWithContainedControl || ccTool.ToolWithContainedControl == group )
						ccTool.SetToolWithContainedControl( false, null );
				}
			}
		}

		#endregion // HideContainedControls

		#region HookupAllSubObjects
		internal void HookupAllSubObjects()
		{
			this.Tools.HookUpTools();
		}
		#endregion // HookupAllSubObjects

		#region HookUpDeserializedPopupGroup
		
		internal void HookUpDeserializedPopupGroup( PopupRibbonGroupTool popupTool )
		{
			this.rootPopupGroupTool = popupTool;
			popupTool.Initialize( this );
		}

		#endregion // HookUpDeserializedPopupGroup

		#region Initialize
		internal void Initialize()
		{
			if ( this.ToolbarsManager != null )
			{
				if ( this.tools != null )
				{
					this.tools.Initialize( this );
					this.tools.BumpVersion( );
				}

				if ( this.settings != null )
					this.settings.Initialize(this);
			}
		}
		#endregion // Initialize

		#region InternalSetUnderlyingGroup

		internal void InternalSetUnderlyingGroup( RibbonGroup underlyingMdiChildGroup )
		{
			if ( underlyingMdiChildGroup == this.underlyingMdiGroup )
				return;

			if ( null != underlyingMdiChildGroup && underlyingMdiChildGroup.ToolbarsManager != this.ToolbarsManager.ActiveMdiChildManager )
				return;

			this.UnhookUnderlyingMdiGroup( );

			this.underlyingMdiGroup = underlyingMdiChildGroup;
			this.HookUnderlyingMdiGroup( );
		}

		#endregion // InternalSetUnderlyingGroup 
	
		#region InvalidateElements
		internal void InvalidateElements()
		{
			UIElement groupElement = this.UIElement;
			if (groupElement != null)
				groupElement.Invalidate( false );

			// Look at any button that may exist as well.
			//
			if ( this.Layout.IsCollapsed )
			{
				UltraToolbarsManager manager = this.ToolbarsManager;
				if ( manager != null )
				{
					UIElement buttonElement = manager.GetUIElement( typeof( RibbonGroupButtonUIElement ), this );
					if ( buttonElement != null )
						buttonElement.DirtyChildElements( );
				}
			}
		}
		#endregion // InvalidateElements

		#region InvalidateDialogBoxLauncher

		internal void InvalidateDialogBoxLauncher()
		{
			UIElement groupElement = this.UIElement;
			if (groupElement != null)
			{
				UIElement dialogBoxLauncherElement = groupElement.GetDescendant( typeof( RibbonGroupDialogBoxLauncherUIElement ));
				if ( dialogBoxLauncherElement != null )
					dialogBoxLauncherElement.Invalidate( );
			}
		}
		#endregion // InvalidateDialogBoxLauncher

		#region InvalidateLayout
		internal void InvalidateLayout()
		{
			this.Layout.InvalidateLayout( true );
			if ( this.Tab != null )
				this.Tab.Layout.InvalidateLayoutItems();
		}
		#endregion // InvalidateLayout

		#region InvalidateLayoutItems

		internal void InvalidateLayoutItems()
		{
			this.Layout.InvalidateLayoutItems();
			if ( this.Tab != null )
				this.Tab.Layout.InvalidateLayoutItems();
		}

		#endregion // InvalidateLayoutItems

		#region IsInView

		internal bool IsInView( ToolBase tool )
		{
			// If this is a tool on the popup, it has to be open.
			//
			if ( this.OwningPopupTool != null && !this.OwningPopupTool.IsOpen )
				return false;

			if ( this.Layout.IsCollapsed && !this.GroupMenuAgent.IsOpen )
				return false;

			return true;
		}

		#endregion //IsInView

		#region IsMnemonic

		internal bool IsMnemonic( char charCode )
		{
			if ( !this.IsVisibleResolved )
				return false;

			return Control.IsMnemonic( charCode, this.Caption );
		}
		#endregion // IsMnemonic

		#region LayoutItems

		internal void LayoutItems(Rectangle rect, RibbonGroupUIElement element, ArrayList oldElements)
		{
			if ( this.IsGroupPopupOpen || this.IsGroupPopupOpening )
				this.GroupMenuAgent.GroupLayout.LayoutContainer( rect, element, oldElements );
			else
				this.Layout.LayoutContainer( rect, element, oldElements );
		}
		#endregion // LayoutItems

		#region MergeMdiChildGroup

		internal void MergeMdiChildGroup( RibbonGroup childGroup )
		{
			if ( childGroup.ToolbarsManager != this.ToolbarsManager.ActiveMdiChildManager )
				return;

			// If this is an MDI merge group, then take the underlying group and its
			// DialogBoxLauncherKey from the child group.
			//
			if ( this.IsMdiMergeGroup )
			{
				this.InternalSetUnderlyingGroup( childGroup );
				this.DialogBoxLauncherKey = childGroup.DialogBoxLauncherKey;
			}

			if ( this.HasTools || childGroup.HasTools )
				this.Tools.MergeMdiChildTools( childGroup.Tools );

			this.mergedDialogBoxLauncherKey = childGroup.dialogBoxLauncherKey;
			this.UnhookDialogBoxLauncherTool( );

			// Merge the state that indicates whether the group's popup tool is in the Qat.
			//
			if ( childGroup.IsRootPopupGroupToolInQat && ! this.IsRootPopupGroupToolInQat )
			{
				this.AddToQuickAccessToolbar( );
				this.rootPopupGroupTool.SharedProps.MergeOrder = childGroup.rootPopupGroupTool.SharedProps.MergeOrder;
			}
		}

		#endregion // MergeMdiChildGroup

		#region OnCustomizeModeBegin / OnCustomizeModeEnd

		internal void OnCustomizeModeBegin()
		{
			this.Layout.InvalidateLayoutItems();
		}

		internal void OnCustomizeModeEnd()
		{
			this.Layout.InvalidateLayoutItems();
		}
		#endregion // OnCustomizeModeBegin / OnCustomizeModeEnd

		#region OnGroupButtonClicked

		internal void OnGroupButtonClicked( RibbonGroupButtonUIElement buttonElement )
		{
			// If it is already displayed, close the dropdown
			//
			if ( this.IsGroupPopupOpen )
			{
				this.GroupMenuAgent.CloseDropDown( false );
				return;
			}

			// Otherwise, open the dropdown
			//
			ControlUIElementBase controlElement = buttonElement.ControlElement;
			
			// Bring the group into view
			//
			this.BringIntoView();

			// Allow the nested tools to verify and lay themselves out 
			// before the drop down is displayed.
			//
			controlElement.VerifyChildElements();

			this.DropDown(SplitMonitorAction.AlignLeft);
		}

		#endregion //OnGroupButtonClicked

		#region OnMnemonicPressed

		internal bool OnMnemonicPressed()
		{
			this.DropDown( );

			return ( this.IsGroupPopupOpen || this.IsGroupPopupOpening );
		}
		#endregion //OnMnemonicPressed
    
		#region RemoveRootPopupGroupTool

		internal void RemoveRootPopupGroupTool( bool onlyIfNotInQat )
		{
			if ( null != this.rootPopupGroupTool )
			{
				// Don't remove the tool if the user added it to the Qat.
				//
				if ( ! onlyIfNotInQat || ! this.IsRootPopupGroupToolInQat )
					this.ToolbarsManager.Tools.Remove( this.rootPopupGroupTool );

				this.rootPopupGroupTool = null;
			}
		}
		#endregion // RemoveRootPopupGroupTool

		#region OnMdiParentManagerDetached

		internal void OnMdiParentManagerDetached( )
		{
			this.ClearCachedMdiInfo( );
		}

		#endregion // OnMdiParentManagerDetached

		#region OnTabKeyChanged
		
		internal void OnTabKeyChanged( )
		{
			this.SynchronizePopupGroupToolKey( );
		}

		#endregion // OnTabKeyChanged

		#region PreventMouseInputNotification
		internal bool PreventMouseInputNotification( UIElementInputType inputType )
		{
			switch ( inputType )
			{
				case UIElementInputType.MouseDownUp:
				case UIElementInputType.MouseMove:
					Ribbon ribbon = this.Ribbon;
					if ( !ribbon.IsDesignMode && ribbon.AreTransitionsEnabled && !this.ToolbarsManager.IsInResize && !ribbon.CanHotTrack( this) )
						return true;
					break;
			}
			return false;
		}
		#endregion // PreventMouseInputNotification

		#region ResolveAppearance
		internal void ResolveAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			Ribbon ribbon = this.Ribbon;
			if ( null != ribbon )
				ribbon.ResolveGroupAppearance( this, ref appearance, ref requestedProps );
		}
		#endregion // ResolveAppearance

		#region ResolveButtonAppearance
		internal void ResolveButtonAppearance( UIElementButtonState state, ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			Ribbon ribbon = this.Ribbon;
			if ( null != ribbon )
				ribbon.ResolveGroupButtonAppearance( this, state, ref appearance, ref requestedProps );
		}
		#endregion // ResolveButtonAppearance

		#region ResolveCaptionAppearance
		internal void ResolveCaptionAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			Ribbon ribbon = this.Ribbon;
			if ( null != ribbon )
				ribbon.ResolveGroupCaptionAppearance( this, ref appearance, ref requestedProps );
		}
		#endregion // ResolveCaptionAppearance

		#region SetDialogBoxLauncherForceMouseOver
		internal void SetDialogBoxLauncherForceMouseOver( bool forceMouseOver )
		{
			UIElement groupElement = this.UIElement;
			if ( groupElement != null )
			{
				RibbonGroupDialogBoxLauncherUIElement dialogLauncherElement = groupElement.GetDescendant( typeof( RibbonGroupDialogBoxLauncherUIElement ) ) as RibbonGroupDialogBoxLauncherUIElement;
				if ( dialogLauncherElement != null )
					dialogLauncherElement.ForceMouseOver = forceMouseOver;
			}
		}
		#endregion // SetDialogBoxLauncherForceMouseOver

		#region SetDropDownButtonForceMouseOver
		internal void SetDropDownButtonForceMouseOver( bool forceMouseOver )
		{
			RibbonGroupButtonUIElement dropDownButtonUIElement = this.DropDownButtonUIElement as RibbonGroupButtonUIElement;
			if ( dropDownButtonUIElement != null )
				dropDownButtonUIElement.ForceMouseOver = forceMouseOver;
		}
		#endregion // SetDropDownButtonForceMouseOver

		#region SetNestedItemWithFocus

		internal void SetNestedItemWithFocus( RibbonItem newItemWithFocus, bool bringIntoView )
		{
			if ( this.Layout.IsCollapsed )
			{
				// If the dropdown menu is not open, it could be because there is a tool that
				// is currently in focus that has disabled the menu from opening.
				//
				if ( bringIntoView && !this.IsGroupPopupOpen )
				{
					this.BringIntoView();
					this.DropDown();
					if ( !this.IsGroupPopupOpen )
					{
						this.Tab.SetNestedItemWithFocus( new RibbonItem( RibbonItemType.RibbonGroupDropDownButton, this ), bringIntoView );
						return;
					}
				}
				
				if ( this.IsGroupPopupOpen )
					this.GroupMenuAgent.ItemWithFocus = newItemWithFocus;
				this.Tab.SetNestedItemWithFocus( new RibbonItem( RibbonItemType.RibbonGroupDropDownButton, this ), bringIntoView );
			}
			else if( this.OwningPopupTool != null )
			{
				RibbonGroupMenuAgent agent = this.OwningPopupTool.MenuAgent as RibbonGroupMenuAgent;

				if ( bringIntoView && !agent.IsOpen )
				{
					// Bringing the popup tool into view and dropping it down takes care of
					// setting the focus appropriately.
					//
					this.OwningPopupTool.BringIntoView();
					this.OwningPopupTool.DropDown();
				}
				agent.ItemWithFocus = newItemWithFocus;
			}
			else
			{
				this.Tab.SetNestedItemWithFocus( newItemWithFocus, bringIntoView );
			}
		}
		#endregion //SetNestedItemWithFocus

		#region VerifyCanBeModified

		internal void VerifyCanBeModified()
		{
			if ( !this.CanBeModified )
				throw new NotSupportedException( SR.GetString( "LE_V2_Exception_113" ) );
		}

		#endregion // VerifyCanBeModified 

		#endregion // Internal Methods

		#region Private Methods

		#region CalculateCaptionSize

		/// <summary>
		/// Returns the size of the text in the caption area.
		/// </summary>
		/// <returns>The ideal size of the layout.</returns>
		private Size CalculateCaptionSize( )
		{
			Size captionSize;
			Ribbon ribbon = this.Ribbon;

			if ( ribbon != null )
			{
				captionSize = ribbon.CalculateGroupCaptionSize( this );
				captionSize.Height = ribbon.Metrics.DefaultGroupCaptionHeight;
			}
			else
			{
				captionSize = Size.Empty;
			}

			return captionSize;
		}

		#endregion // CalculateCaptionSize 

		#region ClearCachedMdiInfo

		private void ClearCachedMdiInfo( )
		{
			this.cachedAttachedParentMdiGroup = null;
		}

		#endregion // ClearCachedMdiInfo

		#region HookDialogBoxLauncherTool
		private void HookDialogBoxLauncherTool()
		{
			if ( this.dialogBoxLauncherTool is StateButtonTool )
				this.dialogBoxLauncherTool.SubObjectPropChanged += this.SubObjectPropChangeHandler;
		}
		#endregion // HookDialogBoxLauncherTool

		#region HookUnderlyingMdiGroup

		private void HookUnderlyingMdiGroup( )
		{
			if ( null == this.underlyingMdiGroup )
				return;

			// Make the settings refer to the underlying group.
			//
			this.InternalSetSettings( this.underlyingMdiGroup.Settings );

			this.underlyingMdiGroup.SubObjectPropChanged += this.UnderlyingRibbonGroupPropChangedHandler;
		}

		#endregion // HookUnderlyingMdiGroup 

		#region InternalSetSettings

		private void InternalSetSettings( RibbonGroupSettings settings )
		{
			if ( null != this.settings )
				this.settings.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

			this.settings = settings;
		}

		#endregion // InternalSetSettings

		#region OnUnderlyingRibbonGroupPropChanged

		private void OnUnderlyingRibbonGroupPropChanged( PropChangeInfo propChangeInfo )
		{
			if ( null == this.ToolbarsManager || ! this.ToolbarsManager.Initialized )
				return;

			RibbonGroup ribbonGroup = propChangeInfo.Source as RibbonGroup;
			if ( null == ribbonGroup )
				return;

			if ( ! ( propChangeInfo.PropId is PropertyIds ) )
				return;

			switch ( (PropertyIds)propChangeInfo.PropId )
			{
				case PropertyIds.Caption:
					this.Caption = ribbonGroup.Caption;
					break;
				case PropertyIds.KeyTip:
					this.KeyTip = ribbonGroup.KeyTip;
					break;
				case PropertyIds.LayoutAlignment:
					this.LayoutAlignment = ribbonGroup.LayoutAlignment;
					break;
				case PropertyIds.LayoutDirection:
					this.LayoutDirection = ribbonGroup.LayoutDirection;
					break;
				case PropertyIds.PreferredToolSize:
					this.PreferredToolSize = ribbonGroup.PreferredToolSize;
					break;
				case PropertyIds.Visible:
					this.Visible = ribbonGroup.Visible;
					break;
			}
		}

		#endregion // OnUnderlyingRibbonGroupPropChanged 

		#region UnhookDialogBoxLauncherTool
		private void UnhookDialogBoxLauncherTool()
		{
			if ( this.dialogBoxLauncherTool is StateButtonTool )
				this.dialogBoxLauncherTool.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

            if ( this.Ribbon == null || this.Ribbon.IsDesignMode )
			{
				if ( this.dialogBoxLauncherTool != null )
					this.dialogBoxLauncherKey = this.dialogBoxLauncherTool.Key;
			}

			this.dialogBoxLauncherTool = null;
			this.lastDialogBoxLauncherVersion = int.MinValue;
        }
        #endregion // UnhookDialogBoxLauncherTool

        #region UnhookUnderlyingMdiGroup
		
		private void UnhookUnderlyingMdiGroup( )
		{
			if ( null == this.underlyingMdiGroup )
				return;

			// Set the settings back to null.
			//
			this.InternalSetSettings( null );

			this.underlyingMdiGroup.SubObjectPropChanged -= this.UnderlyingRibbonGroupPropChangedHandler;
			this.underlyingMdiGroup = null;
		}

		#endregion // UnhookUnderlyingMdiGroup

		#region SynchronizePopupGroupToolKey
		
		private void SynchronizePopupGroupToolKey( )
		{
			if ( null != this.rootPopupGroupTool )
				this.rootPopupGroupTool.Key = GetPopupGroupKey( );
		} 
		#endregion // SynchronizePopupGroupToolKey

		#endregion // Private Methods

		#endregion // Methods

		#region Base Class Overrides

		[SecurityPermission( SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter )]
		protected virtual void GetObjectData( SerializationInfo info, StreamingContext context )
		{
		}

		protected virtual void OnDeserialization( object sender )
		{
		}

		#region Key

		/// <summary>
		/// Returns or sets the unique key associated with this object.
		/// </summary>
		[LocalizedDescription("LD_RibbonGroup_P_Key")]
		[LocalizedCategory("LC_Data")]
		[MergableProperty( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public override string Key
		{
			get
			{
				return base.Key;
			}
			set
			{
				if ( value != this.Key )
				{
					base.Key = value;
					this.SynchronizePopupGroupToolKey( );
				}
			}
		}

		#endregion //Key

		#region OnAddedToCollection

		protected override void OnAddedToCollection( KeyedSubObjectsCollectionBase primaryCollection )
		{
			// Only a RibbonGroupCollection makes this group part of a tab.
			RibbonGroupCollection groupsCollection = primaryCollection as RibbonGroupCollection;

			if ( groupsCollection != null )
			{
				base.OnAddedToCollection( primaryCollection );

				this.parentCollection = groupsCollection;

				this.Initialize( );
			}
		}

		#endregion //OnAddedToCollection

		#region OnDispose

		protected override void OnDispose( )
		{
			if ( this.tools != null )
				this.tools.Dispose( );

			if ( this.HasSettings )
				this.Settings.Dispose( );

			this.UnhookDialogBoxLauncherTool( );

			this.RemoveRootPopupGroupTool( false );

			base.OnDispose();
		}

		#endregion // OnDispose

		#region OnRemovedFromCollection

		protected override void OnRemovedFromCollection( KeyedSubObjectsCollectionBase primaryCollection )
        {
			if ( primaryCollection == this.parentCollection )
			{
				this.parentCollection = null;

				this.UnhookDialogBoxLauncherTool();

				this.RemoveRootPopupGroupTool( false );
			}

			base.OnRemovedFromCollection( primaryCollection);
        }

        #endregion // OnRemovedFromCollection

		#region OnSubObjectPropChanged

		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			if ( propChange.Source == this.dialogBoxLauncherTool )
			{
				if ( ( (PropertyIds)PropertyIds.Checked ).Equals( propChange.PropId ) )
				{
					UIElement groupElement = this.UIElement;
					if ( groupElement != null )
						groupElement.DirtyChildElements( true );
				}

				return;
			}

			PropChangeInfo trigger = propChange.FindTrigger( null );

			PropertyIds propId;
			if ( trigger.PropId is PropertyIds )
			{
				propId = (PropertyIds)trigger.PropId;
				switch ( propId )
				{
					case PropertyIds.Tools:
					case PropertyIds.CanCollapse:
						this.InvalidateLayoutItems( );
						break;
				}
			}

			if ( propChange.Source == this.tools )
				propId = PropertyIds.Tools;
			else if ( propChange.Source == this.settings )
				propId = PropertyIds.Settings;
			else
				propId = (PropertyIds)( -1 );

			base.NotifyPropChange( propId, propChange );
		}

		#endregion // OnSubObjectPropChanged

		#region ToString

		public override string ToString()
		{
			return string.Format( "[ {0} ] - {1}", this.Key, this.Caption );
		}

		#endregion //ToString

		#endregion // Base Class Overrides

		#region IToolsCollectionOwner

		UltraToolbarsManager IToolsCollectionOwner.ToolbarsManager
		{
			get { var ribbon = this.Ribbon; return null != ribbon ? ribbon.ToolbarsManager : null; }
		}

		object IToolsCollectionOwner.Object
		{
			get { return this; }
		}

		bool IToolsCollectionOwner.CollectionIsReadOnly( ToolsCollectionBase toolsCollection )
		{
			return false;
		}

		AllowDuplicates IToolsCollectionOwner.AllowDuplicateKeysInCollection( ToolsCollectionBase toolsCollection )
		{
			return AllowDuplicates.Always;
		}

		bool IToolsCollectionOwner.AllowEmptyKeysInCollection( ToolsCollectionBase toolsCollection )
		{
			return false;
		}

		bool IToolsCollectionOwner.CloneToolsWhenAddedToCollection( ToolsCollectionBase toolsCollection )
		{
			return true;
		}

		void IToolsCollectionOwner.OnToolAddedToCollection( ToolBase tool, ToolsCollectionBase toolsCollection )
		{
			this.InvalidateLayoutItems( );
		}

		void IToolsCollectionOwner.OnBeforeToolRemovedFromCollection( ToolBase tool, ToolsCollectionBase toolsCollection )
		{
		}

		void IToolsCollectionOwner.OnToolRemovedFromCollection( ToolBase tool, ToolsCollectionBase toolsCollection )
		{
			// Clear the cached tool size.
			//
			tool.SetCurrentToolSize( null );

			this.InvalidateLayoutItems( );
		}

		bool IToolsCollectionOwner.CanAddTool( ToolBase tool, ToolsCollectionBase toolsCollection )
		{
			return null != tool;
		}

		#endregion // IToolsCollectionOwner

		#region ISerializable / IDeserializationCallback

		#region ISerializable.GetObjectData

		[SecurityPermission( SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter )]
		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
		{
			if ( caption != DefaultCaption )
				Utils.SerializeProperty( info, "Caption", caption );

			if ( this.dialogBoxLauncherKey != null )
				Utils.SerializeProperty( info, "DialogBoxLauncherKey", this.dialogBoxLauncherKey );

			if ( ShouldSerializeTools( ) )
				Utils.SerializeProperty( info, "Tools", this.tools );

			if ( ShouldSerializeSettings( ) )
				Utils.SerializeProperty( info, "Settings", this.settings );

			if ( true != visible )
				Utils.SerializeProperty( info, "Visible", this.visible );

			if ( layoutDirection != DefaultLayoutDirection )
				Utils.SerializeProperty( info, "LayoutDirection", this.layoutDirection );

			if ( ShouldSerializeKey( ) )
				Utils.SerializeProperty( info, "Key", this.Key );

			base.SerializeTag( info );

			if ( preferredToolSize != RibbonToolSize.Default )
				Utils.SerializeProperty( info, "PreferredToolSize", preferredToolSize );

			if ( keyTip != DefaultKeyTip )
				Utils.SerializeProperty( info, "KeyTip", keyTip );

			if ( layoutAlignment != DefaultLayoutAlignment )
				Utils.SerializeProperty( info, "LayoutAlignment", layoutAlignment );

			if ( this.mergeOrder != DEFAULT_MERGEORDER )
				Utils.SerializeProperty( info, "MergeOrder", this.mergeOrder );

			if ( this.isMdiMergeGroup )
				Utils.SerializeProperty( info, "IsMdiMergeGroup", this.isMdiMergeGroup );

			this.GetObjectData(info, context);
		}

		#endregion //ISerializable.GetObjectData
		
		#region IDeserializationCallback.OnDeserialization

		void IDeserializationCallback.OnDeserialization( object sender )
		{
			// Reestablish the event handler.
			//
			if ( null != this.tools )
				this.tools.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			
			// Hook the PropChange event.
			//
			if ( null != this.settings )
				this.settings.SubObjectPropChanged += this.SubObjectPropChangeHandler;

			this.OnDeserialization(sender);
		}

		#endregion // IDeserializationCallback.OnDeserialization

		#endregion // ISerializable / IDeserializationCallback

		#region IKeyTipProvider Members

		bool IKeyTipProvider.Activate()
		{
			this.DropDown( );
			return this.GroupMenuAgent.IsOpen;
		}

		ContentAlignment IKeyTipProvider.Alignment
		{
			get { return ContentAlignment.MiddleCenter; }
		}

		string IKeyTipProvider.AutoGeneratePrefix
		{
			get
			{
				return SR.GetString( "RibbonGroupAutoGeneratePrefix" );
			}
		}

		string IKeyTipProvider.Caption
		{
			get { return this.Caption; }
		}

		bool IKeyTipProvider.DeactivateParentContainersOnActivate
		{
			get { return true; }
		}

		bool IKeyTipProvider.Equals( IKeyTipProvider provider )
		{
			return this == provider;
		}

		IKeyTipContainer IKeyTipProvider.GetContainer()
		{
			return this;
		}

		bool IKeyTipProvider.IsEnabled
		{
			get { return true; }
		}

		bool IKeyTipProvider.IsVisible
		{
			get { return null != this.DropDownButtonUIElement; }
		}

		string IKeyTipProvider.KeyTipValue
		{
			get
			{
				return this.KeyTip;
			}
		}

		Point IKeyTipProvider.Location
		{
			get
			{
				UIElement groupBtn = this.DropDownButtonUIElement;
				if ( null == groupBtn )
					return Point.Empty;

				Rectangle rect = groupBtn.Control.RectangleToScreen( groupBtn.Rect );

				return new Point( ( rect.Left + rect.Right ) / 2, this.GetKeyTipCenterLine( 3 ) );
			}
		}

		char IKeyTipProvider.Mnemonic
		{
			get
			{
				return Utilities.GetFirstMnemonicChar( ( (IKeyTipProvider)this ).Caption );
			}
		}

		#endregion

		#region IKeyTipContainer Members

		void IKeyTipContainer.Deactivate()
		{
			this.CloseAllPopups();

			// The focus should be set to the group button in this case.
			//
			this.Tab.SetNestedItemWithFocus( new RibbonItem( RibbonItemType.RibbonGroupDropDownButton, this ), true );
		}

		IKeyTipProvider[] IKeyTipContainer.GetKeyTipProviders()
		{
			return this.GetKeyTipProviders( );
		}

		bool IKeyTipContainer.ReuseParentKeyTips
		{
			get
			{
				return true;
			}
		}

		#endregion
	
		#region Nested Classes

		#region RibbonGroupConverter
		/// <summary>
		/// Provides a class which defines how a <see cref="RibbonGroup"/> is converted for code generation.
		/// </summary>
		/// <seealso cref="UltraToolbarsManager"/>
        public class RibbonGroupConverter : System.ComponentModel.ExpandableObjectConverter
		{
			/// <summary>
			/// Determines whether this converter can initialize the object to the specified type.
			/// </summary>
			/// <param name="context">An ITypeDescriptorContext intefrace which provides information on the owning component.</param>
			/// <param name="destinationType">A Type intefrace which is the type that this converter initializes the object to.</param>
			/// <returns>True if this converter can perform the conversion; otherwise, false.</returns>
			public override bool CanConvertTo(System.ComponentModel.ITypeDescriptorContext context, Type destinationType)
			{ 
				// if we can convert to an InstanceDescriptor this indicates 
				// that we can provide code-gen support for serializing 
				// our associated value. So return true when we're asked if 
				// we can convert to an InstanceDescriptor. Otherwise use 
				// the base class to see if we can convert to the given type. 
				// 
				if (destinationType == typeof(InstanceDescriptor)) 
				{ 
					return true; 
				} 
				
				return base.CanConvertTo(context, destinationType); 
			}

			/// <summary>
			/// Converts the object to the specified type.
			/// </summary>
			/// <param name="context">An ITypeDescriptorContext intefrace which provides information on the owning component.</param>
			/// <param name="culture">Is the CultureInfo to use as the current culture.</param>
			/// <param name="value">The Object which contains our data.</param>
			/// <param name="destinationType">A Type intefrace which is the type that we want to convert the object to.</param>
			/// <returns>An Object which has been converted to the specified type.</returns>
			public override object ConvertTo(System.ComponentModel.ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
			{ 
				// convert the value to an InstanceDescriptor if that is the 
				// desired type. The group is constructed by calling the
				// constructor that takes the group's key.
				// 
				if (destinationType == typeof(InstanceDescriptor)) 
				{ 
					ConstructorInfo ctorInfo = value.GetType().GetConstructor( new Type[] { typeof(string) }); 

					RibbonGroup group = (RibbonGroup)value;
					return new InstanceDescriptor( ctorInfo, new object[] { group.Key }, false); 
				} 
				
				return base.ConvertTo( context, culture, value, destinationType );
			}
		}
		#endregion //RibbonGroupConverter

		#region DialogBoxLauncherToolUITypeEditor

		/// <summary>
		/// UITypeEditor for selecting the dialog box launcher tool of a group.
		/// </summary>
		public sealed class DialogBoxLauncherToolUITypeEditor : UITypeEditor
		{
			private IWindowsFormsEditorService edSvc;

			/// <summary>
			/// Returns the paint style for the control.
			/// </summary>
			/// <param name="context">A ITypeDescriptorContext that delimits the scope of the context being provided.</param>
			/// <returns>An EditorPaintStyle that reflects the style of the control.</returns>
			public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context) 
			{
				return UITypeEditorEditStyle.DropDown;
			}

			/// <summary>
			/// Edits the specified value.
			/// </summary>
			/// <param name="context">A ITypeDescriptorContext that delimits the scope of the context being provided.</param>
			/// <param name="provider">The IServiceProvider by which properties can be found.</param>
			/// <param name="value">Is the object to edit.</param>
			/// <returns>An Object</returns>
			public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
			{
				if ( context != null && context.Instance != null && provider != null )
				{
					// use the IWindowsFormsEditorService to display a
					// drop down box inside
					//		
					edSvc = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
				
					if (edSvc != null) 
					{
						List<string> buttons = new List<string>();

						// Access the backing RibbonGroup.
						//
						RibbonGroup ribbonGroup = context.Instance as RibbonGroup;
						if ( ribbonGroup == null )
							return value;
				
						// Access the ToolbarsManager
						UltraToolbarsManager manager = ribbonGroup.ToolbarsManager;
						if ( manager == null )
							return value;

						// Add all the buttons to the list.
						string noneText = SR.GetString("NoneLiteral");
						buttons.Add(noneText);

						foreach ( ToolBase tool in manager.Tools )
						{
							if ( tool is ButtonTool )
								buttons.Add( tool.Key );
						}

						// Create the dropdown list.
						//
						DropDownListBox ddlist = new DropDownListBox( buttons.ToArray(), ribbonGroup.DialogBoxLauncherKey, true );
						ddlist.Click += new EventHandler( OnListClick );

						if ( ddlist.PreferredHeight < ddlist.Height )
							ddlist.Height = ddlist.PreferredHeight;

						edSvc.DropDownControl(ddlist);
				
						// Retrieve the selected Key.
						//
						if ( ddlist.SelectedItem != null && ddlist.WasItemClicked )
						{
							value = ddlist.SelectedItem as string;

							if (object.ReferenceEquals(value, noneText))
								value = null;
						}
					}
				}

				return value;
			}

			private void OnListClick( object sender, EventArgs e )
			{
				if ( edSvc != null )
					edSvc.CloseDropDown( );
			}
		}

		#endregion // DialogBoxLauncherToolUITypeEditor

		#region RibbonGroupAccessibleObject

		/// <summary>
		/// <see cref="Control.AccessibilityObject"/> for the element.
		/// </summary>
		public class RibbonGroupAccessibleObject : AccessibleObjectWrapper
		{
			private RibbonGroup ribbonGroup;

            /// <summary>
			/// Creates an instance of the accessible object.
			/// </summary>
			/// <param name="ribbonGroup">The ribbon group.</param>
			public RibbonGroupAccessibleObject( RibbonGroup ribbonGroup )
            {
				this.ribbonGroup = ribbonGroup;
            }

            #region AccWrapper Overrides

            /// <summary>
            /// Gets the location of the object. The rectangle is in screen cordinates.
            /// </summary>
            public override Rectangle Bounds
            {
                get
                {
                    Rectangle rect = Rectangle.Empty;

                    RibbonGroupUIElement groupUIElement = this.RibbonGroupUIElement;
                    if ( groupUIElement != null )
                    {
                        rect = groupUIElement.Rect;
                        rect = groupUIElement.Control.RectangleToScreen( rect );
                    }
                    else
                    {
                        Control ribbonContainer = this.ribbonGroup.Ribbon.RibbonContainer;
                        if ( ribbonContainer == null )
                            return Rectangle.Empty;

                        rect = ribbonContainer.RectangleToScreen(rect);
                    }

                    return rect;
                }
            }

            /// <summary>
            /// Returns the specified child object.
            /// </summary>
            /// <param name="index">The zero-based child index</param>
            /// <returns>The <see cref="AccessibleObject"/>.</returns>
            public override AccessibleObject GetChild( int index )
            {
                if ( index < this.ribbonGroup.Tools.Count )
                    return this.ribbonGroup.Tools[ index ].AccessibilityObject;

                index -= this.ribbonGroup.Tools.Count;

                if ( index == 0 && this.ribbonGroup.DialogBoxLauncherTool != null )
                    return this.ribbonGroup.DialogBoxLauncherAccessiblilityObject;

                return null;
            }

            /// <summary>
            /// Gets the number of immediate children.
            /// </summary>
            /// <returns>The number of immediate children.</returns>
            public override int GetChildCount()
            {
                int count = 0;

                count = this.ribbonGroup.Tools.Count;

                if ( this.ribbonGroup.DialogBoxLauncherTool != null )
                    count++;

                return count;
            }

			/// <summary>
			/// Returns the control that should be used for most marshalling
			/// operations. If this control returns null for this property,
			/// the marshalling control is determined via the <see cref="AccessibleObjectWrapper.Parent"/>.
			/// </summary>
			protected override Control GetMarshallingControl()
			{
				UltraToolbarsManager manager = this.ribbonGroup.Ribbon.ToolbarsManager;
				if ( manager == null )
					return null;

				return manager.DockWithinContainer;
			}

            /// <summary>
            /// Returns or sets a short string representation of the object's state.
            /// </summary>
            public override string Name
            {
                get
                {
                    string name = base.Name;
                    if ( name != null && name.Length > 0 )
                        return name;

                    return this.ribbonGroup.Caption;
                }
                set
                {
                    base.Name = value;
                }
            }

            /// <summary>
            /// Navigates to another accessible object.
            /// </summary>
            /// <param name="navdir">One of the <see cref="T:System.Windows.Forms.AccessibleNavigation">AccessibleNavigation</see> values.</param>
            public override AccessibleObject Navigate(AccessibleNavigation navdir)
            {
                switch ( navdir )
                {
                    case AccessibleNavigation.FirstChild:
                        return this.GetChild( 0 );
                    case AccessibleNavigation.LastChild:
                        int index = this.GetChildCount() - 1;

                        if ( index < 0 )
                            return null;

                        return this.GetChild( index );
                }

                if ( this.IsOnPopup )
                    return null;

                switch ( navdir )
                {
                    case AccessibleNavigation.Left:
                    case AccessibleNavigation.Previous:
                        int previousIndex = this.ribbonGroup.Index - 1;

                        if ( previousIndex < 0 )
                            return null;

                        RibbonGroup previousGroup = this.ribbonGroup.Tab.Groups[previousIndex];

                        return previousGroup.Layout.IsCollapsed
                            ? previousGroup.RibbonGroupButtonAccessiblilityObject
                            : previousGroup.RibbonGroupAccessiblilityObject;

                    case AccessibleNavigation.Right:
                    case AccessibleNavigation.Next:
                        int countMinus1 = this.ribbonGroup.Tab.Groups.Count - 1;

                        int nextIndex = this.ribbonGroup.Index + 1;
                        if ( nextIndex <= countMinus1 )
                        {
                            RibbonGroup nextGroup = this.ribbonGroup.Tab.Groups[nextIndex];
                            return nextGroup.Layout.IsCollapsed
                                ? nextGroup.RibbonGroupButtonAccessiblilityObject
                                : nextGroup.RibbonGroupAccessiblilityObject;
                        }

                        return this.ribbonGroup.Ribbon.RibbonGroupAreaPagerButtonLeftAccessibilityObject;
                }

                return null;
            }

			/// <summary>
			/// Gets the parent object.
			/// </summary>
			public override AccessibleObject Parent
			{
				get
				{
					if ( this.ribbonGroup.owningPopupTool != null )
						return this.ribbonGroup.owningPopupTool.AccessibilityObject;

					// If this object represents a group on the popup, then simply 
					// return the button accessible object as its parent.
					//
					if ( this.ribbonGroup.Layout.IsCollapsed )
						return this.ribbonGroup.RibbonGroupButtonAccessiblilityObject;

					return this.ribbonGroup.Ribbon.RibbonGroupAreaAccessibilityObject;
				}
			}

            /// <summary>
            /// Gets the accessible role.
            /// </summary>
			public override AccessibleRole Role
            {
                get
                {
                    return AccessibleRole.ToolBar;
                }
            }

            /// <summary>
            /// Gets the accessible state.
            /// </summary>
			public override AccessibleStates State
            {
                get
                {
                    AccessibleStates states = AccessibleStates.None;

                    if ( this.RibbonGroupUIElement == null )
                        states |= AccessibleStates.Invisible;

                    return states;
                }
            }

            /// <summary>
            /// Returns the <see cref="RibbonGroup"/>
            /// </summary>
            protected internal RibbonGroup RibbonGroup
            {
                get 
                {
                    return this.ribbonGroup;
                }
            }

            private RibbonGroupUIElement RibbonGroupUIElement
            {
                get
                {
                    return this.ribbonGroup.UIElement as RibbonGroupUIElement;
                }
            }

            private bool IsOnPopup
            {
				get
				{
					// Check against our "popup" state.
					//
					return this.ribbonGroup.owningPopupTool != null || this.ribbonGroup.Layout.IsCollapsed;
				}
            }

            #endregion //AccWrapper Overrides
		}
		#endregion // RibbonGroupAccessibleObject

		#region RibbonGroupButtonAccessibleObject

		/// <summary>
		/// <see cref="Control.AccessibilityObject"/> for the element.
		/// </summary>
		public class RibbonGroupButtonAccessibleObject : RibbonGroupAccessibleObject
		{
			/// <summary>
			/// Creates an instance of the accessible object.
			/// </summary>
			/// <param name="ribbonGroup">The ribbon group.</param>
			public RibbonGroupButtonAccessibleObject( RibbonGroup ribbonGroup )
				: base( ribbonGroup )
			{
			}

			#region AccWrapper Overrides

			/// <summary>
			/// Gets the location of the object. The rectangle is in screen cordinates.
			/// </summary>
			public override Rectangle Bounds
			{
				get
				{
					Rectangle rect = Rectangle.Empty;

					RibbonGroupButtonUIElement groupButtonUIElement = this.RibbonGroupButtonUIElement;
					if ( groupButtonUIElement != null )
					{
						rect = groupButtonUIElement.Rect;
						rect = groupButtonUIElement.Control.RectangleToScreen( rect );
					}
					else
					{
						Control ribbonContainer = this.RibbonGroup.Ribbon.RibbonContainer;
						if ( ribbonContainer == null )
							return Rectangle.Empty;

						rect = ribbonContainer.RectangleToScreen( rect );
					}

					return rect;
				}
			}

			/// <summary>
			/// Returns or sets a string that describes the default action of the object. Not all objects have a default action.
			/// </summary>
			public override string DefaultAction
			{
				get
				{
					return this.RibbonGroup.IsGroupPopupOpen
						? SR.GetString("DefaultAction_RibbonGroupButtonClose")
						: SR.GetString("DefaultAction_RibbonGroupButtonOpen");
				}
			}

			/// <summary>
			/// Performs the object's default action.
			/// </summary>
			public override void DoDefaultAction()
			{
				this.RibbonGroup.OnGroupButtonClicked( this.RibbonGroupButtonUIElement );
			}

			/// <summary>
			/// Returns the specified child object.
			/// </summary>
			/// <param name="index">The zero-based child index</param>
			/// <returns>The <see cref="AccessibleObject"/>.</returns>
			public override AccessibleObject GetChild( int index )
			{
				if ( index == 0 && this.RibbonGroup.IsGroupPopupOpen )
					return this.RibbonGroup.RibbonGroupAccessiblilityObject;
				return null;
			}

			/// <summary>
			/// Gets the number of immediate children.
			/// </summary>
			/// <returns>The number of immediate children.</returns>
			public override int GetChildCount()
			{
				int count = 0;

				if ( this.RibbonGroup.IsGroupPopupOpen )
					count++;

				return count;
			}

			/// <summary>
			/// Navigates to another accessible object.
			/// </summary>
			/// <param name="navdir">One of the <see cref="T:System.Windows.Forms.AccessibleNavigation">AccessibleNavigation</see> values.</param>
			public override AccessibleObject Navigate( AccessibleNavigation navdir )
			{
				switch ( navdir )
				{
					case AccessibleNavigation.FirstChild:
					case AccessibleNavigation.LastChild:
						return this.GetChild( 0 );
					default:
						return base.Navigate( navdir );
				}
			}

			/// <summary>
			/// Gets the parent object.
			/// </summary>
			public override AccessibleObject Parent
			{
				get
				{
					return this.RibbonGroup.Ribbon.RibbonGroupAreaAccessibilityObject;
				}
			}

			/// <summary>
			/// Gets the accessible role.
			/// </summary>
			public override AccessibleRole Role
			{
				get
				{
					return AccessibleRole.ButtonDropDownGrid;
				}
			}

			/// <summary>
			/// Gets the accessible state.
			/// </summary>
			public override AccessibleStates State
			{
				get
				{
					AccessibleStates states = AccessibleStates.None;

					if ( this.RibbonGroupButtonUIElement == null )
						states |= AccessibleStates.Invisible;
					else
						states |= AccessibleStates.Focusable;

					RibbonItem itemWithFocus = null;
					if ( this.RibbonGroup.Ribbon.IsMinimized )
						itemWithFocus = this.RibbonGroup.Ribbon.TabMenuAgent.ItemWithFocus;
					else
						itemWithFocus = this.RibbonGroup.Ribbon.ItemWithFocus;

					if ( itemWithFocus != null 
						&& itemWithFocus.ItemType == RibbonItemType.RibbonGroupDropDownButton 
						&& itemWithFocus.Context == this.RibbonGroup )
					{
						states |= AccessibleStates.Focused;
					}

					return states;
				}
			}

			private RibbonGroupButtonUIElement RibbonGroupButtonUIElement
			{
				get
				{
					return this.RibbonGroup.DropDownButtonUIElement as RibbonGroupButtonUIElement;
				}
			}

			#endregion //AccWrapper Overrides
		}
		#endregion // RibbonGroupButtonAccessibleObject

		#region DialogBoxLauncherAccessibleObject

		/// <summary>
		/// <see cref="Control.AccessibilityObject"/> for the element.
		/// </summary>
		public class DialogBoxLauncherAccessibleObject : AccessibleObjectWrapper
		{
			private RibbonGroup ribbonGroup;

			/// <summary>
			/// Creates an instance of the accessible object.
			/// </summary>
			/// <param name="ribbonGroup">The ribbon group.</param>
			public DialogBoxLauncherAccessibleObject( RibbonGroup ribbonGroup )
			{
				this.ribbonGroup = ribbonGroup;
			}

			#region AccWrapper Overrides

			/// <summary>
			/// Gets the location of the object. The rectangle is in screen cordinates.
			/// </summary>
			public override Rectangle Bounds
			{
				get
				{
					Rectangle rect = Rectangle.Empty;

					RibbonGroupDialogBoxLauncherUIElement groupDialogBoxLauncherUIElement = this.RibbonGroupDialogBoxLauncherUIElement;
					if ( groupDialogBoxLauncherUIElement != null )
					{
						rect = groupDialogBoxLauncherUIElement.Rect;
						rect = groupDialogBoxLauncherUIElement.Control.RectangleToScreen( rect );
					}
					else
					{
						Control ribbonContainer = this.ribbonGroup.Ribbon.RibbonContainer;
						if ( ribbonContainer == null )
							return Rectangle.Empty;

						rect = ribbonContainer.RectangleToScreen( rect );
					}

					return rect;
				}
			}

			/// <summary>
			/// Returns or sets a string that describes the default action of the object. Not all objects have a default action.
			/// </summary>
			public override string DefaultAction
			{
				get
				{
					if ( this.Tool == null )
						return base.Description;

					return this.Tool.DefaultActionInternal;
				}
			}

			/// <summary>
			/// Returns or sets a string that describes the object's visual appearance. Not all objects have the description property.
			/// </summary>
			public override string Description
			{
				get
				{
					ToolBase tool = this.Tool;
					if ( tool == null )
						return base.Description;

					string desc = null;

					ToolBase underlyingTool = tool.UnderlyingTool;
					if (  underlyingTool != null )
					{
						desc = underlyingTool.SharedProps.AccessibleDescription;
						if ( !String.IsNullOrEmpty( desc ))
							return desc;
					}

					desc =  tool.ToolTipTextResolved;
					if ( !String.IsNullOrEmpty( desc ))
						return desc;

					return tool.CaptionAsToolTip;
				}
			}

			/// <summary>
			/// Performs the object's default action.
			/// </summary>
			public override void DoDefaultAction()
			{
				if ( this.Tool == null )
				{
					base.DoDefaultAction();
					return;
				}

				this.Tool.DoDefaultActionInternal();
			}

			/// <summary>
			/// Returns the specified child object.
			/// </summary>
			/// <param name="index">The zero-based child index</param>
			/// <returns>The <see cref="AccessibleObject"/>.</returns>
			public override AccessibleObject GetChild( int index )
			{
				if ( this.Tool == null )
					return base.GetChild( index );

				return this.Tool.GetAccessibleChild( index );
			}

			/// <summary>
			/// Gets the number of immediate children.
			/// </summary>
			/// <returns>The number of immediate children.</returns>
			public override int GetChildCount()
			{
				if ( this.Tool == null )
					return base.GetChildCount();

				return this.Tool.AccessibleChildCount;
			}

			/// <summary>
			/// Returns the control that should be used for most marshalling
			/// operations. If this control returns null for this property,
			/// the marshalling control is determined via the <see cref="AccessibleObjectWrapper.Parent"/>.
			/// </summary>
			protected override Control GetMarshallingControl()
			{
				UltraToolbarsManager manager = this.ribbonGroup.Ribbon.ToolbarsManager;
				if ( manager == null )
					return null;

				return manager.DockWithinContainer;
			}

			/// <summary>
			/// Returns or sets a string that describes the object's keyboard shortcut. An object's keyboard shortcut is a string that indicates the keystrokes that will cause a control to be selected.
			/// </summary>
			public override string KeyboardShortcut
			{
				get
				{
					if ( this.Tool == null )
						return base.KeyboardShortcut;

					return this.Tool.KeyboardShortcut;
				}
			}

			/// <summary>
			/// Returns or sets a short string representation of the object's state.
			/// </summary>
			public override string Name
			{
				get
				{
					if ( this.Tool == null )
                        return SR.GetString("AccessibleName_DialogBoxLauncher");

					string name = base.Name;
					if ( !String.IsNullOrEmpty( name ))
						return name;

					// if the tool has an underlying tool and that tool has a name, use that
					if ( this.Tool.UnderlyingTool != null )
					{
						name = this.Tool.UnderlyingTool.SharedProps.AccessibleName;
						if ( !String.IsNullOrEmpty(name))	
							return name;

						if ( this.Tool.UnderlyingTool is QuickCustomizeTool )
							return this.Tool.ToolTipTextResolved;
					}

					return this.Tool.CaptionAsToolTip;
				}
				set
				{
					base.Name = value;
				}
			}

			/// <summary>
			/// Navigates to another accessible object.
			/// </summary>
			/// <param name="navdir">One of the <see cref="T:System.Windows.Forms.AccessibleNavigation">AccessibleNavigation</see> values.</param>
			public override AccessibleObject Navigate( AccessibleNavigation navdir )
			{
				switch ( navdir )
				{
					case AccessibleNavigation.Up:
					case AccessibleNavigation.Previous:
						int lastIndex = this.ribbonGroup.Tools.Count - 1;
						if ( lastIndex < 0 )
							return null;

						ToolBase lastTool = this.ribbonGroup.Tools[lastIndex];
						return lastTool.AccessibilityObject;
				}

				return null;
			}

			/// <summary>
			/// Gets the parent object.
			/// </summary>
			public override AccessibleObject Parent
			{
				get
				{
					return this.ribbonGroup.RibbonGroupAccessiblilityObject;
				}
			}

			/// <summary>
			/// Gets the accessible role.
			/// </summary>
			public override AccessibleRole Role
			{
				get
				{
					if ( this.Tool == null )
						return AccessibleRole.PushButton;

					return this.Tool.AccessibleRoleResolved;
				}
			}

			/// <summary>
			/// Gets the accessible state.
			/// </summary>
			public override AccessibleStates State
			{
				get
				{
					if ( this.Tool == null )
						return AccessibleStates.Unavailable | AccessibleStates.Invisible;

					AccessibleStates states = AccessibleStates.None;

					if ( this.Bounds.Size.IsEmpty )
						states |= AccessibleStates.Invisible;
					else if ( this.Tool.EnabledResolved )
						states |= AccessibleStates.Focusable;

					RibbonItem itemWithFocus = null;
					if ( this.ribbonGroup.OwningPopupTool != null )
						itemWithFocus = ( (RibbonGroupMenuAgent)this.ribbonGroup.OwningPopupTool.MenuAgent ).ItemWithFocus;
					else if ( this.ribbonGroup.Layout.IsCollapsed )
						itemWithFocus = this.ribbonGroup.GroupMenuAgent.ItemWithFocus;
					else
						itemWithFocus = this.ribbonGroup.Ribbon.ItemWithFocus;

					if ( itemWithFocus != null
						&& itemWithFocus.ItemType == RibbonItemType.RibbonGroupDialogBoxLauncher
						&& itemWithFocus.Context == this.ribbonGroup )
					{
						states |= AccessibleStates.Focused;
					}

					AccessibleStates other = this.Tool.AccessibleState;
					if ( ( other & AccessibleStates.Checked ) == AccessibleStates.Checked )
						states |= AccessibleStates.Checked;

					return states;
				}
			}

			/// <summary>
			/// Returns or sets the object's value.
			/// </summary>
			public override string Value
			{
				get
				{
					if ( this.Tool == null )
						return base.Value;

					return this.Tool.AccessibleValue;
				}
				set
				{
					if ( this.Tool == null )
					{
						base.Value = value;
						return;
					}

					this.Tool.AccessibleValue = value;
				}
			}

			/// <summary>
			/// Returns the <see cref="ToolBase"/> that is nested in the layout element.
			/// </summary>
			public ToolBase Tool
			{
				get
				{
					return this.ribbonGroup.DialogBoxLauncherTool;
				}
			}

			private RibbonGroupUIElement RibbonGroupUIElement
			{
				get
				{
					return this.ribbonGroup.UIElement as RibbonGroupUIElement;
				}
			}

			private RibbonGroupDialogBoxLauncherUIElement RibbonGroupDialogBoxLauncherUIElement
			{
				get
				{
					if ( this.Tool == null )
						return null;

					RibbonGroupUIElement groupUIElement = this.RibbonGroupUIElement;
					if ( groupUIElement == null )
						return null;

					return groupUIElement.GetDescendant( typeof( RibbonGroupDialogBoxLauncherUIElement ) ) as RibbonGroupDialogBoxLauncherUIElement;
				}
			}

			#endregion //AccWrapper Overrides
		}
		#endregion // DialogBoxLauncherAccessibleObject

		#endregion // Nested Classes
	}
}
