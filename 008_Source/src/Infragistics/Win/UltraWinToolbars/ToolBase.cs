using System;
using System.Runtime.Serialization;
using System.ComponentModel;
using Infragistics.Win.UltraWinStatusBar;



using System.Drawing;
using System.Collections;
using System.ComponentModel.Design;
using System.Security.Permissions;
using System.Windows.Forms;
using System.ComponentModel.Design.Serialization;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win.Design;
using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars.Design;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// An abstract object which defines the properties of a Tool
	/// </summary>
	public abstract partial class ToolBase : KeyedSubObjectBase, IComparable, IKeyTipProvider, IProcessMnemonic
	{
		#region Constants

		internal const int DEFAULT_MIN_TOOL_WIDTH = 16;
		internal const int DEFAULT_TOOL_WIDTH = 16;
		internal const int DEFAULT_TOOL_HEIGHT = 16;

		internal const int DEFAULT_IMAGE_PADDING = 2;
		internal const int DEFAULT_TEXT_PADDING = 1;
		internal const int DEFAULT_BORDER_WIDTH = 1;
		internal const int DEFAULT_GLYPH_PADDING = 5;

		#endregion // Constants

		#region Member variables


		private SharedProps sharedProps;
		private InstanceProps instanceProps;
		private ToolBase clonedFromTool;

		// undocumented toolbar "width" option
		private int springWidth;

		// used to store tool's current value
		private object editValue;

		// used to store the attached parent tool
		private ToolBase attachedParentTool;
		private ToolsCollectionBase parentCollection;

		private bool toolTipDisplayed;

		private DefaultableBoolean customizedIsFirstInGroup;
		private DefaultableBoolean customizedRecentlyUsed;
		private DefaultableBoolean customizedVisible;

		private ToolDisplayStyle customizedDisplayStyle;
		private string customizedCaption = string.Empty;

		private ToolBase underlyingTool;
		private ToolTypeID underlyingToolTypeID;
		private string underlyingToolOwnerKey;
		private int underlyingToolOwnerOccurrence;
		private ToolOwnerType underlyingToolOwnerType;

		// used for persisting / unpersisting the owner index
		// because we can't persist the owner since its weak
		private int cachedOwnerIndex = -1;
		private int cachedOwnerOccurrence;

		// cached index of the tool in its parent collection
		private int index = -1;
		private int cachedUnCustomizedIndex = -1;

		private string captionAsToolTip;
		private string captionAsToolTipSource;
		private bool bumpedFromToolbar;

		private int clickCount;

		private bool isCloningForMenuInstance;

		private bool inherited;

		private System.Windows.Forms.AccessibleObject accessibleObject;

		// Set when the tool has been replaced with a client or subordinate tool
		// during MDI merge. Used by the UI Element Actions to determine
		// whether a tool should be hidden or shown back.
		//
		private bool wasReplacedDuringMerge;

		// Used when copying tool properties.
		//
		private bool isCopyingToolSettings;

		private System.Drawing.Image customizedImage;

		// QAT in the ribbon mode shows the tools in the context menu in a certain format
		// as per the Office 12 look. In order to co-exist with the non-ribbon mode, what
		// we do is clone the tools for the context menu and show that. This flag is for
		// convenience to quickly see if a tool is cloned or not.
		//
		private bool isClonedTool;

		private ToolSizeInfo currentToolSizeInfo;

		private LargeRibbonButtonTextInfoCache largeRibbonButtonTextInfo;

		// --------------------------------------------------------------------------
		private bool isSerializing;
		private bool isInstanceInherited;

		// At design time, when a tool is cloned for an instance,
		// it's associated with the LTMC as an unselected tool,
		// causing a second serialized instance of the tool to be created.
		// Added this flag to help avoid this issue. 
		private bool isCloningForRootTool = false;

		// unCustomizedParentCollection will not equal the toolbar they actually belong
		// to because the UnCustomizedTools of the toolbar may not just contain all the
		// tools that exist on the toolbar. It may contain other tools, for example, the
		// RTMC's tools.		
		// 
		private ToolsCollectionBase unCustomizedParentCollection;

		private bool forceDrawAsActive;

		private MdiMergeState mdiMergeState;
		// --------------------------------------------------------------------------
		#endregion // Member variables

		#region Accessibility

		/// <summary>
		/// The accesibility object which will be made available to the containing form.
		/// </summary>
		[Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public System.Windows.Forms.AccessibleObject AccessibilityObject
		{
			get
			{
				if ( null == this.accessibleObject )
				{
					// Use the manager's method for creating accessibility object instances because
					// we need to access manager's private members in the instance's constructor to
					// initialize it.
					// 
					if ( null != this.ToolbarsManager )
						this.accessibleObject = this.ToolbarsManager.CreateAccessibilityInstance( this );
					else
						this.accessibleObject = this.CreateAccessibilityInstance( );
					// ------------------------------------------------------------------------------
				}

				return this.accessibleObject;
			}
		}

		/// <summary>
		/// Resolved accessible role for the tool. Returns an underlying tool's custom accessible role or the tool's default accessible role if there isn't one.
		/// </summary>
		[Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public AccessibleRole AccessibleRoleResolved
		{
			get
			{
				ToolBase underlyingTool = this.UnderlyingTool;

                if (underlyingTool != null)
                {
                    if (underlyingTool.sharedProps != null && underlyingTool.sharedProps.ShouldSerializeAccessibleRole())
                    {
                        return underlyingTool.sharedProps.AccessibleRole;
                    }
                    return underlyingTool.DefaultAccessibleRole;
                }
                
                return this.DefaultAccessibleRole;
                
			}
		}

		/// <summary>
		/// Returns the tool's default accessible role. This is overridden in the derived classes.
		/// </summary>
		protected abstract AccessibleRole DefaultAccessibleRole { get;}

		/// <summary>
		/// Default action of this tool. To be overridden in the derived classes.
		/// </summary>
		protected abstract string DefaultAction { get;}

		#endregion // Accessibility

		#region UIRole Related

		/// <summary>
		/// Returns the UIRole used for the tool when it is displayed on menus.
		/// </summary>
		[ Browsable( false ),
		DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public abstract UIRole UIRoleOnMenus { get; }

		/// <summary>
		/// Returns the UIRole used for the tool when it is displayed on ribbon groups.
		/// </summary>
		[ Browsable( false ),
		DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public abstract UIRole UIRoleOnRibbonGroups { get; }

		/// <summary>
		/// Returns the UIRole used for the tool when it is displayed on toolbars.
		/// </summary>
		[ Browsable( false ),
		DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public abstract UIRole UIRoleOnToolbars { get; }

		#endregion // UIRole Related

		#region Clone, GetToolbarUIElementType

		/// <summary>
		/// Creates a copy of the tool.
		/// </summary>
		/// <param name="cloneNewInstance">Whether the copy is a new instance of the tool.</param>
		/// <returns>The cloned tool.</returns>
		protected internal abstract ToolBase Clone( bool cloneNewInstance );

		/// <summary>
		/// Returns the type of the UIElement used to display the tool on toolbars.
		/// </summary>
		/// <returns>The type of the UIElement.</returns>
		protected internal abstract Type GetToolbarUIElementType( );

		#endregion // Clone, GetToolbarUIElementType

		#region Constructor

		/// <summary>
		/// Constructor for ToolBase
		/// </summary>
		protected ToolBase( string key )
		{
			if ( null == key || key.Length < 1 ) {
				if( ! this.IsSpecialTool )
					throw new System.ArgumentNullException( SR.GetString("LE_V2_Exception_64") ); 
			}

			base.Key = key;
		}

		#endregion // Constructor

		#region CompareTo, IComparable.CompareTo

		int IComparable.CompareTo(object obj)
		{
			return CompareTo( obj as ToolBase );
		}

		/// <summary>
		/// Comparer. Compares this ToolBase with the passed in tool.
		/// </summary>
		/// <param name="tool">Tool to compare with this instance.</param>
		/// <returns>Returns 1 if the passed in tool is less important than this. 0 if they are the same and -1 if the passed in tool is more important than this one.</returns>
		protected virtual int CompareTo(ToolBase tool)
		{
			if ( null == tool )
				return 1;

			if ( tool == this )
				return 0;

			int otherP = tool.SharedProps.Priority;
			int ourP = this.SharedProps.Priority;
			int otherClicks = 0, ourClicks = 0;

			if (null != tool.InstanceProps)
				otherClicks = tool.ClickCount;

			if (null != this.InstanceProps)
				ourClicks = this.ClickCount;

			if ( ourClicks < otherClicks )
				return -1;

			if ( ourClicks > otherClicks )
				return 1;

			if ( ourP < otherP )
				return -1;

			if ( ourP > otherP )
				return 1;



			if (tool.Index <= this.Index)
				return -1;
			return 1;
		}

		#endregion	//	CompareTo, IComparable.CompareTo

		#region ISerializable Implementation

		/// <summary>
		/// Serialization constructor.
		/// </summary>
		protected ToolBase( SerializationInfo info, StreamingContext context)
		{
			// deserialize the members
			foreach( SerializationEntry entry in info )
			{
				switch (entry.Name)
				{
					case "InstanceProps":
						this.instanceProps = (InstanceProps)Utils.DeserializeProperty( entry, typeof( InstanceProps ), null );
						break;

					case "CustomizedCaption":
						this.customizedCaption = (string)Utils.DeserializeProperty( entry, typeof(string), this.customizedCaption );
						break;

					case "CustomizedImage":
						this.customizedImage = (System.Drawing.Image)Utils.DeserializeProperty( entry, typeof( System.Drawing.Image ), this.customizedImage );
						break;
								
					case "CustomizedDisplayStyle":
						this.customizedDisplayStyle = (ToolDisplayStyle)Utils.DeserializeProperty( entry, typeof( ToolDisplayStyle ), this.customizedDisplayStyle );
						break;

					case "CustomizedIsFirstInGroup":
						this.customizedIsFirstInGroup = (DefaultableBoolean)Utils.DeserializeProperty( entry, typeof(DefaultableBoolean), this.customizedIsFirstInGroup );
						break;

					case "CustomizedRecentlyUsed":
						this.customizedRecentlyUsed = (DefaultableBoolean)Utils.DeserializeProperty( entry, typeof(DefaultableBoolean), this.customizedRecentlyUsed );
						break;

					case "CustomizedVisible":
						this.customizedVisible = (DefaultableBoolean)Utils.DeserializeProperty( entry, typeof(DefaultableBoolean), this.customizedVisible );
						break;

					case "Key":
						base.Key = (string)Utils.DeserializeProperty( entry, typeof( string ), base.Key );
						break;

					case "SharedProps":
						this.sharedProps = (SharedProps)Utils.DeserializeProperty( entry, typeof ( SharedProps ), null );
						break;

					case "Tag":
						base.DeserializeTag(entry);
						break;

					case "UnderlyingToolTypeID":
						string stridx = (string)Utils.DeserializeProperty( entry, typeof ( string ), null );

						if ( null != stridx )
							this.underlyingToolTypeID = ToolTypeID.GetToolTypeIDFromString(stridx);
						break;

					case "UnderlyingToolOwnerIsMenu":
						{
							bool tempIsMenu = (bool)Utils.DeserializeProperty( entry, typeof ( bool ), this.underlyingToolOwnerType == ToolOwnerType.PopupMenu );

							if ( ! tempIsMenu )
								break;

							this.underlyingToolOwnerType = ToolOwnerType.PopupMenu;
						}
						break;

					case "UnderlyingToolOwnerType":
						this.underlyingToolOwnerType = (ToolOwnerType)Utils.DeserializeProperty( entry, typeof ( ToolOwnerType ), this.underlyingToolOwnerType );
						break;

					case "UnderlyingToolOwnerOccurrence":
						this.underlyingToolOwnerOccurrence = (int)Utils.DeserializeProperty( entry, typeof ( int ), this.underlyingToolOwnerOccurrence );
						break;

					case "UnderlyingToolOwnerKey":
						this.underlyingToolOwnerKey = (string)Utils.DeserializeProperty( entry, typeof ( string ), this.underlyingToolOwnerKey );
						break;

					case "WasReplacedDuringMerge":
						this.wasReplacedDuringMerge = (bool)Utils.DeserializeProperty( entry, typeof ( bool ), this.wasReplacedDuringMerge );
						break;

					case "CachedOwnerIndex":
						this.cachedOwnerIndex = (int)Utils.DeserializeProperty( entry, typeof ( int ), - 1 );
						break;

					case "CachedOwnerOccurrence":
						this.cachedOwnerOccurrence = (int)Utils.DeserializeProperty( entry, typeof ( int ), 0 );
						break;

					// QAT in the ribbon mode shows the tools in the context menu in a certain
					// format as per the Office 12 look. In order to co-exist with the non-ribbon
					// mode, what we do is clone the tools for the context menu and show that.
					// This flag is for convenience to quickly see if a tool is cloned or not.
					//
					case "IsClonedTool":
						this.isClonedTool = (bool)Utils.DeserializeProperty( entry, typeof ( bool ), false );
						break;
				}
			}
		}

		/// <summary>
		/// Call this method during serialization (to serialize an object) to indicate 
		/// that the specified object is to be serialized.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// When a null reference (Nothing in Visual Basic)
		/// is explicitly passed to the parentInfo parameter during serialization, the 
		/// runtime serialization engine assumes 
		/// that the object being serialized is the root 
		/// object of the serialization graph. For more information about the root object of 
		/// serialization graphs, see the SetObjectData method.
		/// </p>
		/// </remarks>
		[SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		protected virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// serialize the members
			if ( this.ShouldSerializeInstanceProps() )
				Utils.SerializeProperty( info, "InstanceProps", this.instanceProps );

			// always serialize to make sure tool get the right key
			// when deserializing.
			Utils.SerializeProperty( info, "Key", this.Key );

			if ( this.ShouldSerializeSharedProps() )
				Utils.SerializeProperty( info, "SharedProps", this.sharedProps );

			base.SerializeTag(info);

			if ( this.ShouldSerializeCustomizedCaption(false) )
				Utils.SerializeProperty( info, "CustomizedCaption",
					this.CustomizedCaption ); 

			if ( this.ShouldSerializeCustomizedDisplayStyle(false) )
				Utils.SerializeProperty( info, "CustomizedDisplayStyle",
					this.CustomizedDisplayStyle ); 

			if ( this.ShouldSerializeCustomizedIsFirstInGroup(false) )
				Utils.SerializeProperty( info, "CustomizedIsFirstInGroup",
					this.CustomizedIsFirstInGroup ); 

			if ( this.ShouldSerializeCustomizedRecentlyUsed(false) )
				Utils.SerializeProperty( info, "CustomizedRecentlyUsed",
					this.CustomizedRecentlyUsed ); 

			if ( this.ShouldSerializeCustomizedVisible(false) )
				Utils.SerializeProperty( info, "CustomizedVisible",
					this.CustomizedVisible ); 

			if ( null != this.underlyingToolTypeID )
			{
				Utils.SerializeProperty( info, "UnderlyingToolTypeID",
					this.underlyingToolTypeID.ToString() ); 

				if ( this.underlyingToolOwnerType == ToolOwnerType.PopupMenu )
					Utils.SerializeProperty( info, "UnderlyingToolOwnerIsMenu",
						true ); 

				Utils.SerializeProperty( info, "UnderlyingToolOwnerOccurrence",
					this.underlyingToolOwnerOccurrence ); 

				Utils.SerializeProperty( info, "UnderlyingToolOwnerType",
					this.underlyingToolOwnerType ); 
			}

            // Note that the underlyingToolOwnerKey is an ephemeral property, which
            // is why it was not being (de)serialized during drag operations in the
            // ExplorerBarGroup. This may have implications outside of the ExplorerBarGroup.
			if ( ! ToolbarsManagerUtilities.IsNullOrEmpty(this.underlyingToolOwnerKey) )
				Utils.SerializeProperty( info, "UnderlyingToolOwnerKey",
					this.underlyingToolOwnerKey ); 

			if ( this.wasReplacedDuringMerge )
				Utils.SerializeProperty( info, "WasReplacedDuringMerge",
					this.wasReplacedDuringMerge ); 

			if ( this.ShouldSerializeCustomizedImage(false) )
				Utils.SerializeProperty( info, "CustomizedImage",
					this.CustomizedImage ); 

			// We serialize the cached owner index only when the serialization intended is 
			// for undo operations (ie coming from StreamReadWriteHelper.WriteTool). The
			// context is true in that case and in no other case. For all other cases,
			// we should not serialize the cached owner index cause that information at
			// that point is no longer valid.
			//
			bool serializeInvalidationData = context.Context is bool ? (bool)context.Context : false;

			if ( serializeInvalidationData )
			{
				if ( this.cachedOwnerIndex >= 0 )
					Utils.SerializeProperty( info, "CachedOwnerIndex",
						this.cachedOwnerIndex ); 

				if ( this.cachedOwnerOccurrence > 0 )
					Utils.SerializeProperty( info, "CachedOwnerOccurrence",
						this.cachedOwnerOccurrence ); 
			}

			// QAT in the ribbon mode shows the tools in the context menu in a certain
			// format as per the Office 12 look. In order to co-exist with the non-ribbon
			// mode, what we do is clone the tools for the context menu and show that.
			// This flag is for convenience to quickly see if a tool is cloned or not.
			//
			if ( this.isClonedTool )
				Utils.SerializeProperty( info, "IsClonedTool", true );
		}
		#endregion ISerializable Implementation

		#region IKeyTipProvider Related

		bool IKeyTipProvider.Activate( )
		{
			if ( this.OwnerIsRibbonGroup )
				this.OwningRibbonGroup.Ribbon.SetNestedItemWithFocus( new RibbonItem( RibbonItemType.RibbonTool, this ), this.BringIntoViewOnKeyTipActivate );

			QuickAccessToolbar qatToolbar = this.OwningToolbarInternal as QuickAccessToolbar;
			if ( null != qatToolbar )
				qatToolbar.Ribbon.SetNestedItemWithFocus( new RibbonItem( RibbonItemType.QatTool, this ), this.BringIntoViewOnKeyTipActivate );

			RibbonTabItemToolbar ribbonTabItemToolbar = OwningToolbarInternal as RibbonTabItemToolbar;
			if ( null != ribbonTabItemToolbar )
				ribbonTabItemToolbar.Ribbon.SetNestedItemWithFocus( new RibbonItem( RibbonItemType.TabItemToolbarTool, this ), this.BringIntoViewOnKeyTipActivate );

			return this.OnKeyTipActivate( );
		}

		ContentAlignment IKeyTipProvider.Alignment 
		{
			get
			{
				if ( this.IsRootTool )
					return ContentAlignment.TopLeft;

				if( this.IsOnQat )
					return ContentAlignment.TopCenter;

				Point location;
				ContentAlignment alignment;
				this.GetKeyTipLocationInfo( out location, out alignment );

				return alignment;
			}
		}

		string IKeyTipProvider.AutoGeneratePrefix { get { return null; } }

		string IKeyTipProvider.Caption 
		{
			get
			{
				if ( this.IsOnQat )
					return null;

				return this.CaptionResolved;
			}
		}

		bool IKeyTipProvider.DeactivateParentContainersOnActivate
		{
			get
			{
				return this.DeactivateParentContainersOnKeyTipActivate;
			}
		}

		bool IKeyTipProvider.Equals( IKeyTipProvider provider )
		{
			if ( null == provider )
				return false;

			if ( this == provider )
				return true;

			if ( this.GetType( ) != provider.GetType( ) )
				return false;

			ToolBase tool = (ToolBase)provider;

			// A cloned tool is considered equal to the tool it was cloned from.
			// 
			if ( this.isClonedTool && null != this.ClonedFromTool && this.ClonedFromTool == tool )
				return true;

			// Make cloned tool's ID equal to the tool that's been cloned. So if one of them is cloned
			// and the cloned version equals the non-cloned version, then return true.
			// 
			if ( tool.isClonedTool && null != tool.ClonedFromTool && tool.ClonedFromTool == this )
				return true;

			return false;
		}

		IKeyTipContainer IKeyTipProvider.GetContainer( )
		{
			return this.GetKeyTipContainer( );
		}

		bool IKeyTipProvider.IsEnabled
		{
			get
			{
					
				return this.EnabledResolved;
			}
		}
		bool IKeyTipProvider.IsVisible
		{
			get
			{
				return null != this.UIElement;
			}
		}

		string IKeyTipProvider.KeyTipValue 
		{
			get
			{
				return this.KeyTipResolvedInternal;
			}
		}

		Point IKeyTipProvider.Location
		{
			get
			{
				if ( this.IsRootTool )
					return Point.Empty;

				UIElement uiElement = this.UIElement;
				if ( null == uiElement )
					return Point.Empty;

				Rectangle rect = uiElement.Control.RectangleToScreen( uiElement.Rect );

				if ( this.IsOnQat )
					return new Point( ( rect.Left + rect.Right ) / 2, rect.Top + rect.Height / 2 );

				Point location;
				ContentAlignment alignment;
				this.GetKeyTipLocationInfo( out location, out alignment );
			
				return location;
			}
		}

		char IKeyTipProvider.Mnemonic
		{
			get
			{
				return Utilities.GetFirstMnemonicChar( ((IKeyTipProvider)this).Caption );
			}
		}


		#endregion // IKeyTipProvider Related

		#region OnAddedToCollection

		/// <summary>
		/// Called when a ToolBase object is added to a collection
		/// </summary>
		/// <param name="collection">The object added to the collection</param>
		protected override void OnAddedToCollection ( KeyedSubObjectsCollectionBase collection )
		{
			// If the collection passed in is a Toolscollection, then set the tool to point back to the
			// collection.
			//
			ToolsCollectionBase tools = collection as ToolsCollectionBase;
			if ( tools != null )
			{
				UltraToolbarsManager tmanager = tools.ToolbarsManager;

				if ( tools.Owner is QuickAccessToolbar && ( (QuickAccessToolbar)tools.Owner ).ContextMenuTools == tools && this.IsRootTool )
				{
					// Don't add cloned tools collection to the material cause if you try to do that 
					// then one of the tools will get removed from groups collection etc.
				}
				else if ( tools.OwnerIsToolbarsManager || tools.OwnerIsPopupMenu 
					|| tools.OwnerIsToolbar 
					// Support adding tools to ribbon group tools using the designer.
					// 
					|| tools.Owner is RibbonGroup || tools.Owner is ApplicationMenuArea )
				{
					base.OnAddedToCollection ( collection );

					this.parentCollection = tools;
				}
			}
		}

		#endregion // OnAddedToCollection

		#region ToString

		/// <summary>
		/// Returns a string that represents the current value of the Control.
		/// </summary>
		/// <returns>A string that represents the current Control.</returns>
		public override string ToString()
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder( );
			
			string keyStr = this.Key;

			if ( null != keyStr && keyStr.Length > 0 )
			{
				sb.Append( "[" );
				sb.Append( this.Key );
				sb.Append( "] - " );
			}
			

			sb.Append( this.GetType( ).Name );

			return sb.ToString( );
		}

		#endregion // ToString

		#region OnRemovedFromCollection

		/// <summary>
		/// Called when a ToolBase object is removed from a collection
		/// </summary>
		/// <param name="collection">The object removed from the collection</param>
		protected override void OnRemovedFromCollection( KeyedSubObjectsCollectionBase collection )
		{
			base.OnRemovedFromCollection( collection );

			if ( collection == this.parentCollection )
			{
				// Cache the index of the tool in the uncustomized tools list of the toolbar.
				//
				if ( null != this.parentCollection
					&& null != this.parentCollection.UnCustomizedTools 
					&& this.parentCollection.UnCustomizedTools.Contains( this ) )
				{
					this.CacheUnCustomizedInfo( this.parentCollection );
				}

				this.parentCollection = null;
			}
		}

		#endregion // OnRemovedFromCollection

		#region AllowMultipleInstancesResolved [READ ONLY]

		/// <summary>
		/// Returns whether multiple instances of the tool are allowed.
		/// </summary>
		[ Browsable( false ),
			DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public bool AllowMultipleInstancesResolved
		{
			get
			{
				return null != this.UnderlyingTool && this.UnderlyingTool.SharedProps.AllowMultipleInstances;
			}
		}

		#endregion // AllowMultipleInstancesResolved [READ ONLY]

		#region AttachedParentTool [NOT SERIALIZED]

		/// <summary>
		/// Returns a tool that will be used for the parent tool in MDI mode when an <see cref="UltraToolbarsManager"/> is merged with another manager. Only used at design time.
		/// </summary>
		[ Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		[EditorBrowsable( EditorBrowsableState.Never )]		// no serialization on this one
		public ToolBase AttachedParentTool
		{
			get{ return this.attachedParentTool; }
		}

		#endregion // AttachedParentTool [NOT SERIALIZED]

		#region Bounds [READ ONLY]

		/// <summary>
		/// Returns the on-screen rectangular bounds of the tool
		/// </summary>
		/// <remarks>No constructor is provided for this property as it is Read-Only at design-time. The value can only be returned at runtime.</remarks>
		[ Browsable( false ),
			DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public virtual System.Drawing.Rectangle Bounds
		{
			get
			{
				UIElement element = this.UIElement;

				if ( null == element )
					return Rectangle.Empty;

                try
                {
				    return element.Control.RectangleToScreen( element.Rect );
                }
                catch
                {
					return Rectangle.Empty;
                }
			}
		}
		#endregion // Bounds [READ ONLY]

		#region CaptionResolved [READ ONLY]

		/// <summary>
		/// Returns the resolved caption associated with the tool
		/// </summary>
		[ Browsable( false ),
			DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public string CaptionResolved
		{
			get
			{
				string str = this.CaptionResolvedInternal;

				// Remove the '...' at the end for ribbon group tools with a caption because in 
				// the Office 2007 look they are displayed without the '...'
				// 
				if ( this.OwnerIsRibbonGroup && str.Length > 2 && str.EndsWith( "..." ) 
					&& null != this.ToolbarsManagerInControl
					&& this.ToolbarsManagerInControl.EnforceOffice2007Resolution )
					str = str.Substring( 0, str.Length - 3 );

				return str;
			}
		}

		private string CaptionResolvedInternal
		{
			get
			{
				// Task pane header tools take their captions from the task pane toolbar.
				//
				if ( this is TaskPaneToolbarMenuTool )
					return this.OwningToolbarInternal.OwningTaskPaneToolbar.HeaderMenuCaption;
				else if ( this is TaskPaneToolbarLabelTool )
					return this.OwningToolbarInternal.OwningTaskPaneToolbar.HeaderLabelCaption;

				if ( this.ShouldSerializeCustomizedCaption(true) )
					return this.CustomizedCaption;

				ToolBase underlyingTool = this.UnderlyingTool;
					
				if ( null != underlyingTool && null != underlyingTool.instanceProps && underlyingTool.instanceProps.ShouldSerializeCaption() )
					return underlyingTool.instanceProps.Caption;

				if ( null != underlyingTool && underlyingTool.SharedProps.ShouldSerializeCaption() )
					return underlyingTool.SharedProps.Caption;

				return this.DefaultCaption;
			}
		}
		#endregion // CaptionResolved [READ ONLY]

		#region ComponentRole [READ ONLY]

		/// <summary>
		/// Returns the component role of the owning toolbars manager.
		/// </summary>
		[ Browsable( false ),
		DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public ComponentRole ComponentRole
		{
			get
			{
				UltraToolbarsManager manager = this.ToolbarsManagerInControl;

				if (null!=manager)
					return ((UltraStylableComponent)manager).ComponentRole;

				return null;
			}
		}
		#endregion // ComponentRole [READ ONLY]

		#region ContainsAllDisabledItems

		internal virtual bool ContainsAllDisabledItems
		{
			get
			{
				// By default just return false.
				//
				return false;
			}
		}

		#endregion // ContainsAllDisabledItems

		#region CustomizerCaptionResolved [READ ONLY]

		/// <summary>
		/// Returns the resolved caption associated with the tool in the customize mode
		/// </summary>
		[ Browsable( false ),
			DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public string CustomizerCaptionResolved
		{
			get
			{
				if ( null != this.UnderlyingTool 
					&& this.UnderlyingTool.SharedProps.ShouldSerializeCustomizerCaption() )
					return this.UnderlyingTool.SharedProps.CustomizerCaption;

				string str = string.Empty;
				
				if ( null != this.UnderlyingTool )
					str = this.UnderlyingTool.CaptionResolved;

				if ( null != str && str.Length > 0 )
					return str;
				
				return this.Key;
			}
		}
		#endregion // CustomizerCaptionResolved [READ ONLY]

		#region CustomizerDescriptionResolved [READ ONLY]

		/// <summary>
		/// Returns the resolved description associated with the tool
		/// </summary>
		[ Browsable( false ),
			DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public string CustomizerDescriptionResolved
		{
			get
			{
				if ( null != this.UnderlyingTool )
					return this.UnderlyingTool.SharedProps.CustomizerDescription;
				
				return string.Empty;
			}
		}
		#endregion // CustomizerDescriptionResolved [READ ONLY]

		#region DisplayStyleResolved [READ ONLY]

		/// <summary>
		/// Returns the resolved display style for the tool
		/// </summary>
		[ Browsable( false ),
			DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public ToolDisplayStyle DisplayStyleResolved
		{
			get
			{
				// if we should serialize the new local property then return it
				// otherwise test the other properties
				if ( this.ShouldSerializeCustomizedDisplayStyle(true) )
					return this.CustomizedDisplayStyle;

				ToolBase tool = this.UnderlyingTool;

				// Modified the condition by adding the null check around tool.InstanceProps because
				// sometime could be null in case of trying to unpersist instance props for non-toolbar
				// tool
				//
				if ( null != tool && null != tool.instanceProps && tool.instanceProps.ShouldSerializeDisplayStyle() )
					return tool.instanceProps.DisplayStyle;

				if ( null != tool && tool.SharedProps.ShouldSerializeDisplayStyle() )
					return tool.SharedProps.DisplayStyle;

				// Get the display style from the owning toolbar, popup menu or application menu area.
				//
				if (null != tool )
				{
					object owner = this.OwnerInternal;

					if (owner is UltraToolbarBase)
					{
						UltraToolbarBase ownerAsToolbar = (UltraToolbarBase)owner;

						return ownerAsToolbar.ToolDisplayStyleResolved;
					}
					// The user can set the display style on the popup menu tool but
					// that must show up on children.
					//
					else if (owner is PopupMenuTool)
					{
						PopupMenuTool owner2 = (PopupMenuTool)owner;
						return owner2.SettingsResolved.ToolDisplayStyleResolved;
					}

					ApplicationMenuArea appMenuArea = tool.OwningApplicationMenuArea;

					if ( null != appMenuArea )
						return appMenuArea.SettingsResolved.ToolDisplayStyleResolved;
				}

				return ToolDisplayStyle.DefaultForToolType;
			}
		}
		#endregion // DisplayStyleResolved [READ ONLY]

		#region DefaultSize

		/// <summary>
		/// Returns the default size.
		/// </summary>
		[ Browsable( false ),
		DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public virtual System.Drawing.Size DefaultSize
		{
			get
			{
				return new Size( ToolBase.DEFAULT_TOOL_WIDTH, ToolBase.DEFAULT_TOOL_WIDTH );
			}
		}

		#endregion // DefaultSize	

		#region EnabledResolved [READ ONLY]

		/// <summary>
		/// Returns whether or not the tool is enabled.
		/// </summary>
		[ Browsable( false ),
		DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public bool EnabledResolved
		{
			get
			{
				ToolBase underlyingTool = this.UnderlyingTool;

				if ( null == underlyingTool )
					return false;

				// SystemActionTool tools update the Enabled property without disturbing
				// the shared props.
				//
				SystemActionTool systemActiontool = this as SystemActionTool;
				if ( null != systemActiontool )
					return systemActiontool.Enabled;

				UltraToolbarsManager manager = this.ToolbarsManager;

				if ( null != manager && manager.EnforceOffice2007Resolution )
				{
					// IF all the items in the combo have been disabled or the items in the
					// combo fill up the entire dropdown list and there is no space for the
					// editor portion, then display the editor portion of the combo as disabled.
					if ( this.ContainsAllDisabledItems )
						return false;

					// For tools in a group, if the group has been temporarily hidden
					// by MDI merge, the tool is not considered enabled.
					if ( this.OwnerIsRibbonGroup && this.IsHiddenByMdiMerge && ! this.AlwaysHiddenByMdiMerge )
						return false;
				}

				// While customizing at run-time (other than with the quick customizer)
				// the shared Enabled setting is ignored.
				bool isCustomizing = null != manager && ! manager.IsDesignMode && manager.Customizing 
					&& ! ( manager.CustomizeDialog is QuickToolCustomizer );

				// Check the underlying tool instead of this tool because
				// MdiListTool tools don't have their Enabled propertied
				// reflected in the collection of tools in the Files collection
				if ( ! isCustomizing && ! underlyingTool.SharedProps.Enabled )
					return false;

				if (this.IsControlContainer == true && null != manager && false == manager.IsDesignMode &&
					false == (underlyingTool is PopupColorPickerTool) && null == this.Control)
					return false;

				if ( null != manager && manager.Enabled && this.OwnerIsRibbonGroup 
					&& manager.EnforceOffice2007Resolution && ! this.IsVisible( true, false ) )
					return false;
												
				return true;
			}
		}	
		#endregion // EnabledResolved [READ ONLY]

		#region Height

		/// <summary>
		/// Returns the height of the tool.
		/// </summary>
		[ Browsable( false ),
		DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public int Height
		{
			get
			{
				return this.CalculateHeightResolved( true );
			}
		}

		#endregion // Height

		#region Index [READ ONLY]

		/// <summary>
		/// Returns the zero-based index of the tool in the ToolsCollection
		/// </summary>
		[ Browsable( false ),
			DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ),
			MergableProperty( false )]
		public int Index
		{
			get
			{
				if ( this.parentCollection != null )
				{
					// use the cached index as a way to quickly get it back
					if ( this.index >= 0 &&
						this.index < this.parentCollection.Count &&
						this == this.parentCollection.GetItem( this.index ) )
						return this.index;

					this.index = this.parentCollection.IndexOf( this );
					return this.index;
				}

				return -1;
			}
		}

		#endregion // Index [READ ONLY]

		#region InstanceProps

		/// <summary>
		/// Returns the instance properties
		/// </summary>
		[ LocalizedCategory( "LC_Data" ),
			LocalizedDescription( "LD_ToolBase_P_InstanceProps" ),
			DesignerSerializationVisibility( DesignerSerializationVisibility.Content )
		]
		public InstanceProps InstanceProps
		{
			get
			{
				// Prevent instance props for root tools.
				//
				if (this.IsRootTool && !(this.UnderlyingTool is PopupMenuTool))
				{
					if ( null != this.instanceProps )
						this.instanceProps.SubObjectPropChanged -= new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );

					this.instanceProps = null;
					return null;
				}

				if ( null == this.instanceProps )
				{
					this.instanceProps = new InstanceProps ( this );

					this.instanceProps.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
				}

				return this.instanceProps;
			}
		}

		/// <summary>
		/// Returns wether instanceprops should be serialized
		/// </summary>
		/// <returns>Bool</returns>
		protected bool ShouldSerializeInstanceProps()
		{
			if ( this.IsRootTool && !( this is PopupMenuTool ) )
				return false;

			if ( null == this.instanceProps )
				return false;

			if ( null != this.clonedFromTool && this.clonedFromTool.instanceProps == this.instanceProps )
				return false;

			return this.instanceProps.ShouldSerialize();
		}


		/// <summary>
		/// Resets instance properties
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetInstanceProps()
		{
			if ( null != this.instanceProps )
				this.instanceProps.Reset();
		}

		internal bool HasInstanceProps
		{
			get
			{
				return null != this.instanceProps;
			}
		}

		#endregion // Instance Prop Related

		#region IsActiveTool

		/// <summary>
		/// Returns or sets whether this is the active tool.
		/// </summary>
		[ Browsable( false ),
		DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public bool IsActiveTool
		{
			get
			{
				UltraToolbarsManager manager = this.ToolbarsManagerInControl;

				if ( null != manager )
				{
					ToolBase tool = manager.ActiveTool;

					if ( null != tool )
					{
						return tool == this || tool.UnderlyingTool == this;
					}
				}

				return false;
			}
			set
			{
				if ( null == this.ToolbarsManagerInControl )
					throw new InvalidOperationException(SR.GetString("LE_V2_Exception_43"));

				if ( value )
				{
					// set the active tool.
					// NOTE: we use this.ToolbarsManager below since it returns
					// the manager from the collection instead of the cloned
					// etc tool
					this.ToolbarsManager.ActiveTool = this;
				}
				else
				{
					// When the IsActiveTool propery is set to false 
					// null the activetool on the manager
					this.ToolbarsManager.ActiveTool = null;
				}
			}
		}
		#endregion // IsActiveTool
	}
}
