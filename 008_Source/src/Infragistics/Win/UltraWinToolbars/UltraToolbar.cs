using System;
using System.Runtime.Serialization;
using System.ComponentModel;
using Infragistics.Shared;
using Infragistics.Win;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using Infragistics.Win.AppStyling;
using System.Text;
using IEnumerator = System.Collections.IEnumerator;
using Infragistics.Shared.Serialization;
using System.Globalization;
using System.ComponentModel.Design.Serialization;
using System.Collections;
using System.Reflection;
using System.Security.Permissions;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Represents a single toolbar.
	/// </summary>
	/// <remarks>
	/// <p class="body">The <see cref="UltraToolbar"/> object represents a
	/// single toolbar that can be displayed in a <see cref="UltraToolbarsManager"/>
	/// control. Each toolbar object further contains a collection of tool
	/// objects. As with the toolbars collections, tools can be
	/// added and removed from a toolbar object's tools collection.</p>
	/// <p class="body">A related <see cref="UltraToolbar"/> property of interest
	/// is the <see cref="Visible"/> property. The show/hide state of a toolbar can
	/// be queried and set through this property.</p>
	/// </remarks>
	[TypeConverter(typeof(UltraToolbar.ToolbarConverter))]
	[Serializable]
	public class UltraToolbar : UltraToolbarBase, IToolsCollectionOwner, IKeyTipProvider, IKeyTipContainer
	{
		#region Constants

        private const bool DefaultIsStockToolbar = true;

		private const string DefaultKeyTip = (string)null;

		// System commands used by the MDI child system action tools.
		//
		private const int SC_MINIMIZE = 0xF020;
		private const int SC_CLOSE = 0xF060;
		private const int SC_RESTORE = 0xF120;

		#endregion // Constants

		#region Private Member Variables

		private bool			bumpedToolsOnly				= false;
		private int				targetPositionInDockedRow	= 0;
		private bool			isMainMenuBar				= false;

		// We keep track of root toolbars
		//
		private UltraToolbarBase[]  rootToolbars = null;
		private UltraToolbarBase    mainRootToolbar = null;

		// Store a reference to the tool that created a temporary
		// tearaway toolbar
		//
		private ToolBase tearawayToolOwner = null;

		// Properties for changing the layout of a toolbar
		//
		private ToolbarType	toolbarType	= ToolbarType.Standard;
		private int			dockedColumn = -1;
		private int			dockedRow = -1;
		private DockedPosition dockedPosition = DockedPosition.Floating;
		private Point floatingLocation = Point.Empty;
		private Size floatingSize = Size.Empty;
		private bool visible = true;
		private bool isStockToolbar = true;
		private bool showInToolbarList = true;

		// Values set when entering and leaving Customize mode.
		//
		private int			dockedColumnSnapShot = -1;
		private int			dockedRowSnapShot = -1;
		private int			targetPositionInDockedRowSnapShot = -1;

		private bool isHiddenByMdiMerge;
		private bool isMdiMergeToolbar;
		private UltraToolbar underlyingToolbar;
		private int dockedColumnMergedSnapShot = -1;
		private int dockedRowMergedSnapShot = -1;
		private int targetPositionInDockedRowMergedSnapShot = -1;
		// Cache for system menu tool.
		//
		private SystemActionTool closeWindowTool;
		private SystemActionTool restoreWindowTool;
		private SystemActionTool minimizeWindowTool;
		// Reference to the UltraTaskPaneToolbar that uses this toolbar.
		//
		private UltraTaskPaneToolbar taskPaneToolbar;

		private ToolbarSettings toolbarSettings = null;
		private ToolbarSettingsResolved toolbarSettingsResolved = null;


		// Store the location the toolbar was docked at when
		// a user manually drags it. 
		// 
		private DockedPosition	positionWhenLastDocked	= DockedPosition.Floating;
		private int				dockedColumnWhenLastDocked = -1;
		private int				dockedRowWhenLastDocked = -1;

		private string keyTip = DefaultKeyTip;

		private bool returnToRelativeLocation = false;
		private System.Collections.ArrayList relativeHiddenToolbars = null;
		private string text = string.Empty;
		#endregion // Private Member Variables

		#region Constructor(s)

		internal UltraToolbar( UltraToolbarBase mainRootToolbar, UltraToolbarBase[] rootToolbars )
		{
			this.mainRootToolbar = mainRootToolbar;
			this.rootToolbars = rootToolbars;
			this.dockedPosition = DockedPosition.Floating;
			this.bumpedToolsOnly = true;
			this.toolbarType = ToolbarType.Popup;
		}
		
		/// <summary>
		/// Initializes an instance of <see cref="UltraToolbar"/>.
		/// </summary>
		/// <param name="key">The unique key for the toolbar.</param>
		public UltraToolbar( string key ) 
		{
			base.Key = key;
		}

		/// <summary>
		/// Overloaded constructor.
		/// </summary>
		/// <param name="key">A unique toolbar key.</param>
		/// <param name="isStockToolbar">If true, the toolbar will appear in the toolbars list. If false, the toolbar will not show up in the toolbars list.</param>
        internal UltraToolbar(string key, bool isStockToolbar)
        {
			base.Key = key;
            this.isStockToolbar = isStockToolbar;
        }

		// Explicit cloned tearaway toolbar
		//
		internal UltraToolbar( string key, ToolBase tearawayToolOwner, ToolbarType toolbarType ) 
		{
			base.Key = key;
			this.tearawayToolOwner	= tearawayToolOwner;
			this.dockedPosition		= DockedPosition.Floating;
			this.visible			= false;
			this.toolbarType		= toolbarType;
		}

		internal UltraToolbar( UltraTaskPaneToolbar taskPaneToolbar ) 
		{
			this.taskPaneToolbar = taskPaneToolbar;
			this.toolbarType = ToolbarType.TaskPaneHeader;
		}

        /// <summary>
        /// Serialization Constructor.
        /// </summary>
        protected UltraToolbar(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            SerializationInfoEnumerator en = info.GetEnumerator();

            this.dockedPosition = DockedPosition.Top;

            while (en.MoveNext())
            {
                SerializationEntry entry = en.Current;
                switch (entry.Name)
                {
                    case "Settings":
                        this.toolbarSettings = (ToolbarSettings)Utils.DeserializeProperty(entry, typeof(ToolbarSettings), null);
                        break;
                    case "DockedColumn":
                        this.dockedColumn = (int)Utils.DeserializeProperty(entry, typeof(int), this.dockedColumn);
                        break;
                    case "DockedPosition":
                        this.dockedPosition = (DockedPosition)Utils.DeserializeProperty(entry, typeof(DockedPosition), this.dockedPosition);
                        break;
                    case "DockedColumnWhenLastDocked":
                        this.dockedColumnWhenLastDocked = (int)Utils.DeserializeProperty(entry, typeof(int), this.dockedColumnWhenLastDocked);
                        break;
                    case "DockedRow":
                        this.dockedRow = (int)Utils.DeserializeProperty(entry, typeof(int), this.dockedRow);
                        break;
                    case "DockedRowWhenLastDocked":
                        this.dockedRowWhenLastDocked = (int)Utils.DeserializeProperty(entry, typeof(int), this.dockedRowWhenLastDocked);
                        break;
                    case "FloatingLocation":
                        this.floatingLocation = (Point)Utils.DeserializeProperty(entry, typeof(Point), this.floatingLocation);
                        break;
                    case "FloatingSize":
                        this.floatingSize = (Size)Utils.DeserializeProperty(entry, typeof(Size), this.floatingSize);
                        break;
                    case "IsMainMenuBar":
                        this.isMainMenuBar = (bool)Utils.DeserializeProperty(entry, typeof(bool), this.isMainMenuBar);
                        break;
                    case "IsMdiMergeToolbar":
                        this.isMdiMergeToolbar = (bool)Utils.DeserializeProperty(entry, typeof(bool), this.isMdiMergeToolbar);
                        break;
                    case "IsStockToolbar":
                        this.isStockToolbar = (bool)Utils.DeserializeProperty(entry, typeof(bool), this.isStockToolbar);
                        break;
                    case "PositionWhenLastDocked":
                        this.positionWhenLastDocked = (DockedPosition)Utils.DeserializeProperty(entry, typeof(DockedPosition), this.positionWhenLastDocked);
                        break;
                    case "ShowInToolbarList":
                        this.showInToolbarList = (bool)Utils.DeserializeProperty(entry, typeof(bool), this.showInToolbarList);
                        break;
                    case "TargetPositionInDockedRow":
                        this.targetPositionInDockedRow = (int)Utils.DeserializeProperty(entry, typeof(int), this.targetPositionInDockedRow);
                        break;
                    case "TearawayToolOwner":
                        this.tearawayToolOwner = (ToolBase)Utils.DeserializeProperty(entry, typeof(ToolBase), null);
                        break;
                    case "ToolbarType":
                        this.toolbarType = (ToolbarType)Utils.DeserializeProperty(entry, typeof(ToolbarType), this.toolbarType);
                        break;
                    case "Visible":
                        this.visible = (bool)Utils.DeserializeProperty(entry, typeof(bool), this.visible);
                        break;
					case "Text":
						this.text = (string)Utils.DeserializeProperty(entry, typeof(string), this.text);
						break;
					case "KeyTip":
						this.keyTip = (string)Utils.DeserializeProperty(entry, typeof(string), this.keyTip);
						break;
					case "ReturnToRelativeLocation":
						this.returnToRelativeLocation = (bool)Utils.DeserializeProperty(entry, typeof(bool), this.returnToRelativeLocation);
						break;
					case "RelativeHiddenToolbars":
						this.relativeHiddenToolbars = (ArrayList)Utils.DeserializeProperty(entry, typeof(ArrayList), this.relativeHiddenToolbars);
						break;
				}
            }
        }

        /// <summary>
        /// Object serialization
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        protected override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
           
            // call the base class's implementation
            //
            base.GetObjectData(info, context);

			if (this.ShouldSerializeSettings())
				Utils.SerializeProperty(info, "Settings", this.toolbarSettings);

            if (this.ShouldSerializeDockedColumn())
                Utils.SerializeProperty(info, "DockedColumn", this.dockedColumn);

            if (this.ShouldSerializeDockedPosition())
                Utils.SerializeProperty(info, "DockedPosition", this.dockedPosition);

            if (this.ShouldSerializeDockedRow())
                Utils.SerializeProperty(info, "DockedRow", this.dockedRow);

            if (this.ShouldSerializeFloatingLocation())
                Utils.SerializeProperty(info, "FloatingLocation", this.floatingLocation);

            if (this.ShouldSerializeFloatingSize())
                Utils.SerializeProperty(info, "FloatingSize", this.floatingSize);

            if (this.ShouldSerializeIsMainMenuBar())
                Utils.SerializeProperty(info, "IsMainMenuBar", this.isMainMenuBar);

            if (this.isMdiMergeToolbar)
                Utils.SerializeProperty(info, "IsMdiMergeToolbar", this.isMdiMergeToolbar);

			if (!this.isStockToolbar)
				Utils.SerializeProperty(info, "IsStockToolbar", this.isStockToolbar);

			if (this.positionWhenLastDocked != DockedPosition.Floating)
			{
				Utils.SerializeProperty(info, "PositionWhenLastDocked", this.positionWhenLastDocked);
				Utils.SerializeProperty(info, "DockedRowWhenLastDocked", this.dockedRowWhenLastDocked);
				Utils.SerializeProperty(info, "DockedColumnWhenLastDocked", this.dockedColumnWhenLastDocked);
			}

            if (this.ShouldSerializeShowInToolbarList())
                Utils.SerializeProperty(info, "ShowInToolbarList", this.showInToolbarList);

            if (this.tearawayToolOwner != null)
                Utils.SerializeProperty(info, "TearawayToolOwner", this.tearawayToolOwner);

            if ( this.toolbarType != ToolbarType.Standard )
                Utils.SerializeProperty(info, "ToolbarType", this.toolbarType);

            if ( this.targetPositionInDockedRow != 0)
                Utils.SerializeProperty(info, "TargetPositionInDockedRow", this.targetPositionInDockedRow);

            if (this.ShouldSerializeVisible())
                Utils.SerializeProperty(info, "Visible", this.visible);

			if (this.ShouldSerializeText())
				Utils.SerializeProperty(info, "Text", this.text);

			if (this.keyTip != DefaultKeyTip)
				Utils.SerializeProperty(info, "KeyTip", this.keyTip);

			if (this.relativeHiddenToolbars != null)
				Utils.SerializeProperty(info, "RelativeHiddenToolbars", this.relativeHiddenToolbars);

			if (this.returnToRelativeLocation)
				Utils.SerializeProperty(info, "ReturnToRelativeLocation", this.returnToRelativeLocation);
        }

		#endregion // Constructor(s)

        #region AccessibleParent

        internal override AccessibleObject AccessibleParent
        {
            get
            {
                UltraToolbarsDockArea dockArea = this.DockArea;

                return dockArea != null ? dockArea.AccessibilityObject : null;
            }
        }

        #endregion //AccessibleParent

        #region AccessibilityNotifyClientsInternal

        internal override void AccessibilityNotifyClientsInternal(AccessibleEvents accEvent, int childID)
        {
            if (this.DockArea != null)
            {
                this.DockArea.AccessibilityNotifyClientsInternal(accEvent, childID);
            }
        }

        #endregion // AccessibilityNotifyClientsInternal

        #region AllowCustomizeResolved

        internal override bool AllowCustomizeResolved
		{
			get
			{
				return this.SettingsResolved.AllowCustomizeResolved;
			}
		}

		#endregion // AllowCustomizeResolved

		#region AreTransitionsEnabled

		internal override bool AreTransitionsEnabled 
		{
			get 
			{
				// Transitions are also enabled in design mode, so that activating a ribbon
				// tab at design time shows the transition as well.
				//
				return null != this.ToolbarsManager && 0 != ( (int)this.ToolbarsManager.TransitionAreasResolved & (int)TransitionAreas.Toolbars );
			}
		}

		#endregion AreTransitionsEnabled

		#region BorderStyleDockedResolved

		internal override UIElementBorderStyle BorderStyleDockedResolved
		{
			get
			{
				return this.SettingsResolved.BorderStyleDockedResolved;
			}
		}

		#endregion BorderStyleDockedResolved		
	
		#region BumpedToolsOnly
		internal override bool BumpedToolsOnly 
		{ 
			get { return this.bumpedToolsOnly; } 
		}

		#endregion BumpedToolsOnly

		#region CanBeModified

		internal override bool CanBeModified
		{
			get
			{
				return !this.Inherited || null == this.ToolbarsManager || !this.ToolbarsManager.IsDesignMode;
			}
		}

		#endregion // CanBeModified

		#region CaptionPlacementResolved

		internal override Infragistics.Win.TextPlacement CaptionPlacementResolved
		{
			get
			{
				return this.SettingsResolved.CaptionPlacementResolved;
			}
		}

		#endregion //CaptionPlacementResolved

		#region CreateQuickCustomizeTool

		internal override QuickCustomizeToolBase CreateQuickCustomizeTool() 
		{ 
			return new QuickCustomizeTool(this); 
		}

		#endregion // CreateQuickCustomizeTool
	
		#region DockedAppearance

		internal override AppearanceBase DockedAppearance
		{
			get
			{
				if ( !this.Settings.HasDockedAppearance )
					return null;

				return this.Settings.DockedAppearance;
			}
		}

		#endregion // DockedAppearance

		#region DockedColumnInternal

		internal override int DockedColumnInternal
		{
			get
			{
				return this.DockedColumn;
			}
		}

		#endregion // DockedColumnInternal

		#region DockedRowInternal

		internal override int DockedRowInternal
		{
			get
			{
				return this.DockedRow;
			}
		}

		#endregion // DockedRowInternal
	
		#region FillEntireRowResolved

		internal override bool FillEntireRowResolved
		{
			get
			{
				return this.SettingsResolved.FillEntireRowResolved;
			}
		}

		#endregion FillEntireRowResolved

		#region FloatingAppearance

		internal override AppearanceBase FloatingAppearance
		{
			get
			{
				if ( !this.Settings.HasFloatingAppearance )
					return null;

				return this.Settings.FloatingAppearance;
			}
		}

		#endregion // FloatingAppearance	

        #region IsBumpedToolsToolbar
        internal override bool IsBumpedToolsToolbar
        {
            get
            {
                return this.rootToolbars != null;
            }
        }
        #endregion IsBumpedToolsToolbar

		#region IsFloating
		internal override bool IsFloating
		{
			get { return this.dockedPosition == DockedPosition.Floating; }
		}
		#endregion IsFloating

		#region IsMainMenuBarInternal

		internal override  bool IsMainMenuBarInternal
		{
			get
			{
				return this.IsMainMenuBar;
			}
		}

		#endregion // IsMainMenuBarInternal

        #region IsVisible
        protected override bool IsVisible
        {
            get
            {
                return this.Visible;
            }
        }
        #endregion IsVisible

        #region MainRootToolbar
        internal override UltraToolbarBase MainRootToolbar
        {
            get
            {
                return this.mainRootToolbar;
            }
        }
        #endregion MainRootToolbar

        #region Navigate

        internal override AccessibleObject Navigate(AccessibleNavigation navdir)
        {
            UltraToolbarsDockArea dockArea = this.DockArea;

            return dockArea != null ? dockArea.NavigateToolbar(this, navdir) : null;
        }

        #endregion //Navigate

        #region PaddingTopResolved

        internal override int PaddingTopResolved
        {
            get
            {
                return this.SettingsResolved.PaddingTopResolved;
            }
        }

        #endregion PaddingTopResolved

        #region PaddingBottomResolved

        internal override int PaddingBottomResolved
        {
            get
            {
                return this.SettingsResolved.PaddingBottomResolved;
            }
        }

        #endregion PaddingBottomResolved

        #region PaddingLeftResolved

        internal override int PaddingLeftResolved
        {
            get
            {
                return this.SettingsResolved.PaddingLeftResolved;
            }
        }

        #endregion PaddingLeftResolved

        #region PaddingRightResolved

        internal override int PaddingRightResolved
        {
            get
            {
                return this.SettingsResolved.PaddingRightResolved;
            }
        }

        #endregion PaddingRightResolved

        #region RefreshDockAreaContents

		internal override void RefreshDockAreaContents( )
		{
			if ( DockedPosition.Floating == this.DockedPosition )
			{
				FloatingToolbarWindowBase floatingWindow = this.ToolbarsManager.GetFloatingWindow( this );
				if ( null != floatingWindow )
				{
					// Dirty the child element metrics since text could have changed
					// and changed the sizes.
					//
					floatingWindow.DirtyChildElements( );
				}
			}
			else
			{
				UltraToolbarsDockArea dockArea = this.ToolbarsManager.GetToolbarDockArea( this );
				if ( null != dockArea )
				{
					// Dirty the child element metrics since text could have changed
					// and changed the sizes.
					//
					dockArea.DirtyChildElements( );
				}
			}
		}

		#endregion // RefreshDockAreaContents

		#region ResolveDefaultAppearance

		internal override void ResolveDefaultAppearance(
			ref Infragistics.Win.AppearanceData appearance,
			ref Infragistics.Win.AppearancePropFlags requestedProps )
		{
			if ( ToolbarType.Standard == this.ToolbarType && ! this.IsMainMenuBar )
			{
				if ( Infragistics.Win.Utilities.IsHighContrast )
				{
					// In high contrast mode with the scenic ribbon style, use ControlDark
					// for the border and leave the back color unresolved here.
					//
					UltraToolbarsManager tbarsManager = this.ToolbarsManager;
					if ( null != tbarsManager && tbarsManager.StyleResolved == ToolbarStyle.ScenicRibbon )
					{
						if ( 0 != ( Infragistics.Win.AppearancePropFlags.BackColor & requestedProps )
							&& ! appearance.HasPropertyBeenSet( Infragistics.Win.AppearancePropFlags.BackColor ) )
						{
							appearance.BorderColor = SystemColors.ControlDark;
							requestedProps &= ~Infragistics.Win.AppearancePropFlags.BackColor;
						}
					}
				}
			}

			base.ResolveDefaultAppearance( ref appearance, ref requestedProps );
		}

		#endregion // ResolveDefaultAppearance
 
		#region RootToolbars
		internal override UltraToolbarBase[] RootToolbars
		{
			get { return this.rootToolbars; }
		}
		#endregion RootToolbars

		#region SaveDockedPosition

		internal override void SaveDockedPosition()
		{
			if ( this.dockedPosition != DockedPosition.Floating )
			{
				this.positionWhenLastDocked		= this.dockedPosition;
				this.dockedRowWhenLastDocked	= this.dockedRow;
				this.dockedColumnWhenLastDocked	= this.dockedColumn;
			}
		}

		#endregion // SaveDockedPosition

        #region SettingsInternal

        internal override ToolbarSettingsBase SettingsInternal
        {
            get
            {
                return this.Settings;
            }
        }

        #endregion // SettingsInternal

        #region ShouldSerialize

        /// <summary>
        /// Returns true if any property in the object has been modified from it's default value
        /// </summary>
        /// <returns></returns>
        public override bool ShouldSerialize()
        {
            return base.ShouldSerialize() ||
                this.ShouldSerializeDockedColumn() ||
                this.ShouldSerializeDockedPosition() ||
                this.ShouldSerializeDockedRow() ||
                this.ShouldSerializeFloatingLocation() ||
                this.ShouldSerializeFloatingSize() ||
                this.ShouldSerializeIsMainMenuBar() ||
				!this.IsStockToolbar					||
				this.KeyTip != DefaultKeyTip			||
				this.ShouldSerializeSettings()			||
                this.ShouldSerializeShowInToolbarList() ||
                this.ShouldSerializeText()              ||
                this.ShouldSerializeVisible();
        }

        #endregion //ShouldSerialize

		#region ShowAddRemoveButtonsInQuickCustomize

        internal override bool ShowAddRemoveButtonsInQuickCustomize
		{
			get
			{
                return true;
			}
		}
		#endregion ShowAddRemoveButtonsInQuickCustomize
		
		#region ShowToolTipsResolved

		internal override bool ShowToolTipsResolved
		{
			get
			{
				return this.SettingsResolved.ShowToolTipsResolved;
			}
		}

		#endregion // ShowToolTipsResolved

		#region SortToolsByIndex

		internal override bool SortToolsByIndex
		{
			get
			{
				return false;
			}
		}

		#endregion SortToolsByIndex

		#region ToolDisplayStyleResolved
		internal override ToolDisplayStyle ToolDisplayStyleResolved
		{
			get
			{
				return this.SettingsResolved.ToolDisplayStyleResolved;
			}
		}
		#endregion ToolDisplayStyleResolved

		#region ToolOrientationResolved

		internal override ToolOrientation ToolOrientationResolved
		{
			get
			{
				return this.SettingsResolved.ToolOrientationResolved;
			}
		}

		#endregion ToolOrientationResolved

		#region ToolSpacingResolved

		internal override int ToolSpacingResolved
		{
			get
			{
				return this.SettingsResolved.ToolSpacingResolved;
			}
		}

		#endregion ToolSpacingResolved

		#region ToString

		/// <summary>
		/// Returns a string representation of the object.
		/// </summary>
		public override string ToString()
		{
			StringBuilder builder = new StringBuilder();

			string key = this.Key;

			if ( key != null && key.Length > 0 )
			{
				builder.Append( "[" );
				builder.Append( this.Key );
				builder.Append( "] - " );
			}

			builder.Append( this.Text );
 
			if ( this.IsMainMenuBar )
				builder.Append( " (main menu)" );

			return builder.ToString();        
		}

		#endregion ToString

		#region UnderlyingToolbar

		/// <summary>
		/// Returns the underlying toolbar in MDI merging.
		/// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override UltraToolbar UnderlyingToolbar
		{
			get { return this.underlyingToolbar; }
		}

		#endregion // UnderlyingToolbar

		#region UseLargeImagesResolved

		internal override bool UseLargeImagesResolved
		{
			get
			{
				return this.SettingsResolved.UseLargeImagesResolved;
			}
		}

		#endregion // UseLargeImagesResolved
	
		#region Public Properties


		#region DockedColumn

		/// <summary>
		/// Returns or sets the docked column position when the <see cref="DockedPosition"/> is one of the docked values.
		/// </summary>
		/// <returns>Returns the column position for a docked toolbar when the <see cref="DockedPosition"/> is one of the docked values.</returns>
		/// <remarks>
		/// <p class="body">The <b>DockedColumn</b> can be set in the range of 0 (zero) to the number of Toolbars in a Dock Row.</p>
		/// </remarks>
		[LocalizedCategory("LC_Data")]
		[LocalizedDescription("LD_UltraToolbar_P_DockedColumn")]
		public int DockedColumn
		{
			get { return this.dockedColumn; }

			set
			{
				if ( value != this.dockedColumn )
				{
					this.VerifyCanBeModified();
					this.dockedColumn = value;
					this.returnToRelativeLocation = false;

					// don't update anything if we aren't initialized yet, since this causes
					// a horrible performance hit as it causes min/max's to be calculated.
					//
					if ( null != this.ToolbarsManager )
						this.Reposition( this.DockedPosition, this.DockedRow, this.DockedColumn );

					this.NotifyPropChange( PropertyIds.DockedColumn );
				}
			}
		}

		/// <summary>
		/// Returns true if we should serialize the property if tool fixing is being used.
		/// </summary>
        protected internal bool ShouldSerializeDockedColumn()
		{
			return this.dockedColumn != -1;
		}

		/// <summary>
		/// Resets the value of the property
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetDockedColumn()
		{
			this.DockedColumn = -1;
		}

		#endregion // DockedColumn

		#region DockedPosition

		/// <summary>
		/// Returns or sets the position where that toolbar is docked in a UltraToolbarsManager control.
		/// </summary>
		/// <remarks>
		/// <p class="body">Set <b>DockedPosition</b> to <b>DockedPosition.Floating</b> to make the toolbar a floating toolbar. Docked toolbars are only free to dock relative to each other</p>
		/// </remarks>
		[LocalizedDescription("LD_UltraToolbar_P_DockedPosition")]
		[LocalizedCategory("LC_Appearance")]
		public DockedPosition DockedPosition
		{
			get
			{
				return this.dockedPosition;
			}
			set
			{
				if ( value != this.dockedPosition )
				{
					this.VerifyCanBeModified();

					if (this.ToolbarsManager != null)
					{
						this.CloseOpenSubmenuTools(null);
					}

					this.returnToRelativeLocation = false;

					this.SetDockedPosition( value );
				}
			}
		}

		/// <summary>
		/// Returns true if we should serialize the property if tool fixing is being used.
		/// </summary>
		protected internal bool ShouldSerializeDockedPosition()
		{
			return this.dockedPosition != DockedPosition.Top;
		}

		/// <summary>
		/// Resets the value of the property
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetDockedPosition()
		{
			this.DockedPosition = DockedPosition.Top;
		}

		#endregion // DockedPosition

		#region DockedRow

		/// <summary>
		/// Returns or sets the row position when the <see cref="DockedPosition"/> is one of the docked values.
		/// </summary>
		/// <returns>Returns the row position for a docked toolbar when the <see cref="DockedPosition"/> is one of the docked values.</returns>
		/// <remarks>
		/// <p class="body">The <b>DockedRow</b> can be set in the range of 0 (zero) to the number of rows in a docked area (left, top, right, bottom).</p>
		/// </remarks>
		[LocalizedCategory("LC_Data")]
		[LocalizedDescription("LD_UltraToolbar_P_DockedRow")]
		public int DockedRow
		{
			get { return this.dockedRow; }

			set 
			{ 
				if ( value != this.dockedRow )
				{
					this.VerifyCanBeModified();
					this.dockedRow = value;
					this.returnToRelativeLocation = false;

					// don't update anything if we aren't initialized yet, since this causes
					// a horrible performance hit as it causes min/max's to be calculated.
					//
					if ( null != this.ToolbarsManager )
						this.Reposition( this.DockedPosition, this.DockedRow, this.DockedColumn );

					this.NotifyPropChange( PropertyIds.DockedRow );
				}
			}
		}

		/// <summary>
		/// Returns true if we should serialize the property if tool fixing is being used.
		/// </summary>
		protected internal bool ShouldSerializeDockedRow()
		{
			return this.dockedRow != -1;
		}

		/// <summary>
		/// Resets the value of the property
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetDockedRow()
		{
			this.DockedRow = -1;
		}

		#endregion DockedRow

		#region FloatingLocation
	

		/// <summary>
		/// Returns or sets the location of a floating toolbar when the <see cref="DockedPosition"/> is set to <b>DockedPosition.Floating</b>.
		/// </summary>
		/// <returns>Returns the location of a floating toolbar when the <see cref="DockedPosition"/> is set to <b>DockedPosition.Floating</b>.</returns>
		/// <remarks>
		/// <p class="body">The <b>FloatingLocation</b> property is the position on the screen that a floating dialog for a toolbar will appear at</p>
		/// </remarks>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraToolbar_P_FloatingLocation")]
		public Point FloatingLocation
		{
			get { return this.floatingLocation; }

			set
			{
				if ( value != this.floatingLocation )
				{
					this.VerifyCanBeModified();
					this.floatingLocation = value;
					this.NotifyPropChange( PropertyIds.FloatingLocation );
				}
			}
		}

		/// <summary>
		/// Returns true if we should serialize the property if tool fixing is being used.
		/// </summary>
        protected internal bool ShouldSerializeFloatingLocation()
		{
			return this.floatingLocation.X != 0 || this.floatingLocation.Y != 0;
		}

		/// <summary>
		/// Resets the value of the property
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetFloatingLocation()
		{
			this.VerifyCanBeModified();
			this.FloatingLocation = Point.Empty;
		}

		#endregion FloatingLocation

		#region FloatingSize

	
		/// <summary>
		/// Returns or sets the size of the dialog containing a floating toolbar.
		/// </summary>
		/// <returns>Returns the size of the floating dialog used to display a toolbar, when the <see cref="DockedPosition"/> is set to <b>DockedPosition.Floating</b></returns>
		/// <remarks>
		/// <p class="body">The <b>FloatingSize</b> is the <see cref="Size"/> of the dialog that displays a floating toolbar</p>
		/// </remarks>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraToolbar_P_FloatingSize")]
		public Size FloatingSize
		{
			get { return this.floatingSize; }

			set
			{
				if ( value != this.floatingSize )
				{
					this.VerifyCanBeModified();

					this.InternalSetFloatingSize( value );

					this.NotifyPropChange( PropertyIds.FloatingSize );
				}
			}
		}

        /// <summary>
        /// Returns true if we should serialize the property if tool fixing is being used.
        /// </summary>
        protected internal bool ShouldSerializeFloatingSize()
        {
            return this.floatingSize.Width != 0 || this.floatingSize.Height != 0;
        }

		/// <summary>
		/// Resets the value of the property
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetFloatingSize()
		{
			this.VerifyCanBeModified();
			this.FloatingSize = Size.Empty;
		}

		#endregion FloatingSize
		
		#region Index
	
		/// <summary>
		/// Returns or sets the z-order position of the toolbar in the parent <see cref="ToolbarsCollection"/>
		/// </summary>
		/// <value>The z-order position of the ToolBase</value>
		/// <remarks>
		/// <p class="body">The <b>Index</b> property is the index of the toolbar in the parent <see cref="ToolbarsCollection"/>.</p>
		/// </remarks>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
        [Browsable(false)]
		[MergableProperty(false)]
		public int Index
		{ 
			get 
			{
                if (null != this.ToolbarsManager)
                    return this.ToolbarsManager.Toolbars.IndexOf(this);

                return -1;
			}
		}
        #endregion // Index

		#region IsMainMenuBar

		/// <summary>
		/// Returns or sets whether the toolbar should be the main menu.
		/// </summary>
		/// <remarks>
		/// <p class="body">This property may be used to designate the main menu for the associated form. If set to true, the appropriate
		/// interaction will be enabled automatically, such as: Alt+- displays a mini menu for the active MDI 
		/// child form, arrow keys navigate through the top level menu items, etc.</p>
		/// </remarks>
		[LocalizedDescription("LD_UltraToolbar_P_IsMainMenuBar")]
		[LocalizedCategory("LC_Appearance")]
		public bool IsMainMenuBar 
		{ 
			get { return this.isMainMenuBar; }
			set 
			{
				if ( null != this.ToolbarsManager && this.ToolbarsManager.Initialized && this.ToolbarsManager.IsMdiMerged )
					throw new InvalidOperationException( SR.GetString( "LE_V2_Exception_52" ) );

				if ( value !=  this.isMainMenuBar )
				{
					this.VerifyCanBeModified();

					if ( value && null != this.ToolbarsManager && null != this.ToolbarsManager.MainMenuBar )
					{
						throw new InvalidOperationException( SR.GetString( "LE_V2_Exception_53" ) );
					}

					if ( this is UltraTaskPaneToolbar )
						throw new InvalidOperationException( SR.GetString( "LE_V2_Exception_123" ) );

					this.isMainMenuBar = value;

					// If we're setting the main menu and it is not visible, 
					// make it visible.
					//
					if (this.IsMainMenuBar)
						this.visible = true;

					if ( value && null != this.ToolbarsManager )
						this.Reposition( this.DockedPosition, this.DockedRow, this.DockedColumn );

					this.NotifyPropChange( PropertyIds.IsMainMenuBar );
				}
			}
		}

		/// <summary>
		/// Returns true if we should serialize the property if tool fixing is being used.
		/// </summary>
		protected bool ShouldSerializeIsMainMenuBar()
		{
			return this.isMainMenuBar == true;
		}

		/// <summary>
		/// Resets the value of the property
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetIsMainMenuBar()
		{
			this.IsMainMenuBar = false;
		}

		#endregion //IsMainMenuBar

        #region IsStockToolbar

        /// <summary>
        /// Returns or sets whether or not the toolbar appears in the toolbar list for the UltraToolbarsManager.
        /// </summary>
        [LocalizedCategory("LC_Behavior")]
        [DefaultValue( true )]
        [LocalizedDescription("LD_ToolBase_P_IsStockToolbar")]
        public bool IsStockToolbar
        {
            get
            {
                return this.isStockToolbar;
            }
            set
            {
                if ( value == this.IsStockToolbar )
                    return;

                this.VerifyCanBeModified();

                if ( ToolbarType.Standard != this.toolbarType )
                    throw new Exception("LE_V2_Exception_126");

				this.isStockToolbar = value;

				this.NotifyPropChange( PropertyIds.IsStockToolbar );
            }
        }

        #endregion //IsStockToolbar

        #region Key

        /// <summary>
        /// Returns or sets the key for the object that can be used to retrieve it from the collection to which it belongs.
        /// </summary>
		/// <exception cref="NotSupportedException">Thrown when attempting to change the key at runtime once the toolbar belongs to a toolbars manager</exception>
        [LocalizedCategory("LC_Data")]
        [LocalizedDescription("LD_UltraToolbar_P_Key")]
        [ MergableProperty( false ) ]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public override string Key
		{
			get
			{
				return base.Key;
			}

			set 
			{
				// Only allow the key to be changed in design mode
                //
                if (!this.Key.Equals(value))
                {
                    if (null != this.ToolbarsManager && !this.ToolbarsManager.IsDesignMode)
                        throw new NotSupportedException(SR.GetString("LE_V2_Exception_54"));

                    this.VerifyCanBeModified();

                    base.Key = value;

                    this.NotifyPropChange(PropertyIds.Key);
                }
			}
		}

		///<summary>
		///Returns false; the <see cref="UltraToolbar.Key"/> is not persisted as a separate property at design-time.
		///</summary>
        public override bool ShouldSerializeKey()
		{
			return false;
		}

		/// <summary>
		/// Does nothing; the <see cref="UltraToolbar.Key"/> of a toolbar is not reset.
		/// </summary>
        public override void ResetKey()
		{
		}

						
		#endregion  // Key	

        #region KeyTip

        /// <summary>
        /// Gets or sets the KeyTip that will be displayed by <see cref="UltraToolbarsManager.KeyTipAccessKey"/>.
        /// </summary>
        [LocalizedCategory("LC_Data")]
		[LocalizedDescription("LD_UltraToolbar_P_KeyTip")]
		[DefaultValue( DefaultKeyTip )]
		[Localizable(true)]
		public string KeyTip
        {
            get
            {
                return this.keyTip;
            }
            set
            {
				ToolbarsManagerUtilities.ValidateKeyTip( ref value );

				if ( value != this.keyTip )
				{
					this.VerifyCanBeModified();

					this.keyTip = value;

					this.NotifyPropChange( PropertyIds.KeyTip );
				}
            }
        }

        #endregion KeyTip

		#region ParentCollection

		/// <summary>
		/// Returns the ToolbarsCollection that owns this control.
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
        [Browsable(false)]
        public ToolbarsCollection ParentCollection
		{
			get
			{
				return (ToolbarsCollection)this.PrimaryCollection;
			}
		}
		#endregion ParentCollection

		#region Settings

		/// <summary>
		/// Provides access to all of the settings for the UltraToolbar object.
		/// </summary>
		[LocalizedDescription("LD_UltraToolbar_P_Settings")]
		[LocalizedCategory("LC_Data")]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content ) ]
		public ToolbarSettings Settings
		{
			get
			{
				if ( null == this.toolbarSettings )
				{
                    this.toolbarSettings = new ToolbarSettings(this);
				    this.toolbarSettings.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
				}

				return this.toolbarSettings;
			}
		}

		/// <summary>
		/// Returns true if we should serialize the property if tool fixing is being used.
		/// </summary>
		protected bool ShouldSerializeSettings()
		{
			return this.toolbarSettings != null &&
				this.toolbarSettings.Owner == this &&
				this.toolbarSettings.ShouldSerialize();
		}

		/// <summary>
		/// Resets the value of the property
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetSettings()
		{
			if ( null != this.toolbarSettings )
				this.toolbarSettings.Reset();
		}
		#endregion Settings
		#region SettingsResolved

		/// <summary>
		/// Provides access to all of the settings resolved to deal with inheritance
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public ToolbarSettingsResolved	SettingsResolved
		{
			get
			{
				if ( null == this.toolbarSettingsResolved )
				{
                    this.toolbarSettingsResolved = new ToolbarSettingsResolved(this);
				}

				return this.toolbarSettingsResolved;
			}
		}

		#endregion SettingsResolved

		#region ShowInToolbarList

		/// <summary>
		/// Returns or sets whether or not the toolbar appears in the toolbar list.
		/// </summary>
		/// <remarks> 
		/// <p class="body">The <see cref="UltraToolbar.ShowInToolbarList"/> property dictates whether the 
		/// <see cref="UltraToolbar"/> appears in the toolbar list.  
        /// It is useful in situations where the developer needs to use toolbars for internal use.</p>
		/// </remarks>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraToolbar_P_ShowInToolbarList")]
		public bool ShowInToolbarList
		{
			get
			{
				return this.showInToolbarList;
			}

			set
			{
				if ( value != this.showInToolbarList )
				{
					this.VerifyCanBeModified();
					this.showInToolbarList = value;
					this.NotifyPropChange( PropertyIds.ShowInToolbarList );
				}
			}
		}

		/// <summary>
		/// Returns true if we should serialize the property if tool fixing is being used.
		/// </summary>
		protected bool ShouldSerializeShowInToolbarList()
		{
			return !this.showInToolbarList;
		}

		/// <summary>
		/// Resets the value of the property
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetShowInToolbarList()
		{
			this.ShowInToolbarList = true;
		}

		#endregion ShowInToolbarList

		#region TearawayToolOwner
		/// <summary>
		/// Returns a reference to the <see cref="ToolBase"/> that owns this tearaway toolbar
		/// </summary>
		/// <remarks>
		/// <p class="body">Returns a null (<b>Nothing</b> in Visual Basic) value if the toolbar is not a tearaway toolbar.</p>
		/// </remarks>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		[Browsable(false)]
		public ToolBase TearawayToolOwner
		{
			get { return this.tearawayToolOwner; }
		}

		internal override ToolBase TearawayToolOwnerInternal
		{
			get { return this.tearawayToolOwner; }
		}
		#endregion TearawayToolOwner

		#region Text
		/// <summary>
		/// Returns or sets the text name for the toolbar.
		/// </summary>
		[LocalizedDescription("LD_UltraToolbar_P_Text")]
		[LocalizedCategory("LC_Data")]
		[Localizable(true)]
		public string Text
		{
			get { return this.text; }

			set
			{
				if ( this.text != value )
				{
					this.VerifyCanBeModified();
					this.text = value;
					this.NotifyPropChange( PropertyIds.Text );
				}
			}
		}

		/// <summary>
		/// Returns true if we should serialize the property if tool fixing is being used.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected internal bool ShouldSerializeText()
		{
			return !ToolbarsManagerUtilities.IsNullOrEmpty( this.text );
		}

		/// <summary>
		/// Resets the value of the property
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetText()
		{
			this.Text = string.Empty;
		}
		#endregion Text

        #region ToolbarsManager

        /// <summary>
        /// Returns the <see cref="UltraToolbarsManager"/> to which the control belongs.
        /// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
        [Browsable(false)]
        public sealed override UltraToolbarsManager ToolbarsManager
        {
            get
            {  
				ToolbarsCollection parentToolbarsCollection = this.ParentCollection;
				if ( null != parentToolbarsCollection )
					return parentToolbarsCollection.ToolbarsManager;
				else if ( null != this.TearawayToolOwner )
					return this.TearawayToolOwner.ToolbarsManager;
				// Bumped tools toolbars get the manager from their root toolbars
				//
				else if (null != this.rootToolbars)
				{
					return this.rootToolbars[0].ToolbarsManager;
				}
				else if (null != this.taskPaneToolbar)
				{
					return this.taskPaneToolbar.ToolbarsManager;
				}
                else
            	        return null;
            }
        }

        #endregion //ToolbarsManager

		#region UIRole

		/// <summary>
		/// Returns the UI Role the object represents.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public override Infragistics.Win.AppStyling.UIRole UIRole
		{
			get 
			{
				StyleUtils.Role paintRole;

				if ( IsMainMenuBar )
				{
					paintRole = this.IsVertical 
						? StyleUtils.Role.MainMenubarVertical : StyleUtils.Role.MainMenubarHorizontal;
				}
				else if ( null != this.OwningTaskPaneToolbar )
				{
					paintRole = StyleUtils.Role.TaskPaneToolbar;
				}
				else if ( this.rootToolbars != null )
				{
					paintRole = StyleUtils.Role.QuickCustomizeToolbar;
				}
				else
				{
					paintRole = this.IsVertical
						? StyleUtils.Role.ToolbarVertical : StyleUtils.Role.ToolbarHorizontal;
				}

				return StyleUtils.GetRole( this.ToolbarsManager, paintRole );
			}
		}

		#endregion // UIRole

		#region Visible

		/// <summary>
		/// Returns or sets whether the toolbar is visible or hidden. The toolbar default value is 'visible'.
		/// </summary>
		/// <remarks>
		/// <p class="body">You can query and modify this property to globally show or hide a toolbar in a <see cref="UltraToolbarsManager"/> control.</p>
		/// </remarks>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraToolbar_P_Visible")]
		public bool Visible
		{
			get { return this.visible; }
			set 
			{
				this.VerifyCanBeModified();
				this.InternalSetVisible( value, true );
			}
		}

		/// <summary>
		/// Returns true if we should serialize the property if tool fixing is being used.
		/// </summary>

		protected bool ShouldSerializeVisible()
		{
			return this.visible == false;
		}

		/// <summary>
		/// Resets the value of the property
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetVisible()
		{
			this.Visible = true;
		}

		#endregion Visible


		#endregion // Public Properties

		#region Internal Properties
		#region VisibleResolved

		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		[Browsable(false)]
		internal override bool VisibleResolvedInternal
		{
			get 
			{ 
				UltraToolbarsManager toolbarsManager = this.ToolbarsManager;
				if ( null == toolbarsManager )
					return this.IsVisible;
				
				if 
				(
					this.Inherited &&
					this.DockedPosition == DockedPosition.Floating &&
					toolbarsManager.IsDesignMode
				)
					return false;

				// Return false if the toolbar is hidden by the mdi merging.
				// 
				if ( this.IsHiddenByMdiMerge )
					return false;

				if ( this.IsMdiMergeToolbar && null == this.UnderlyingToolbar )
					return false;

				if ( ! ( this is UltraTaskPaneToolbar ) ) 
				{
					// Do not show non task pane toolbars in office 2007 style mode.
					// 
					if ( ! this.IsBumpedToolsToolbar && toolbarsManager.EnforceOffice2007Resolution )
						return false;
				}

				// Do not show toolbars that are in task panes that are hidden.
				// 
				if ( null != this.OwningTaskPaneToolbar && ! this.OwningTaskPaneToolbar.VisibleResolved )
					return false;

				if ( null != this.tearawayToolOwner )
				{
					if ( this.tearawayToolOwner.IsMdiMergeTool && null == this.tearawayToolOwner.UnderlyingTool )
						return false;

					if ( this.tearawayToolOwner.IsControlContainer && null == this.tearawayToolOwner.Control )
						return false;
				}

				return this.IsVisible;
			}
		}
		#endregion VisibleResolved

		#region CanBeDragged

		// Task pane toolbars are dragged as their owning task pane toolbar.
		// 
		internal override bool CanBeDragged
		{
			get 
			{
				if ( null != this.OwningTaskPaneToolbar )
					return this.OwningTaskPaneToolbar.CanBeDragged;

				// Don't allow drag on bumped tools toolbars (like the Qat toolbar)
				//
				if ( this.IsBumpedToolsToolbar )
					return false;

				if ( null == this.ToolbarsManager )
					return false;

				if ( !this.ToolbarsManager.Enabled )
					return false;

				if ( this.DockedPosition == DockedPosition.Floating )
					return true;

				ToolbarSettingsResolved settings = this.SettingsResolved;

				if ( !settings.FillEntireRowResolved )
					return true;

				// Dragable if floating is allowed
				if ( settings.AllowFloatingResolved )
					return true;

				UltraToolbarsDockArea dockArea = this.DockArea;
				if ( null == dockArea )
					return false;

				// Dragable if there are more than one docked rows
				if ( dockArea.DockRows.Count > 1 )
					return true;

				// Dragable if dockable in a different dock area
				//
				switch (this.DockedPosition)
				{
					case DockedPosition.Left:
						return settings.AllowDockRightResolved  || 
							settings.AllowDockTopResolved ||
							settings.AllowDockBottomResolved;

					case DockedPosition.Right:
						return settings.AllowDockLeftResolved  || 
							settings.AllowDockTopResolved ||
							settings.AllowDockBottomResolved;

					case DockedPosition.Bottom:
						return settings.AllowDockRightResolved  || 
							settings.AllowDockTopResolved ||
							settings.AllowDockLeftResolved;

					case DockedPosition.Top:
						return settings.AllowDockRightResolved  || 
							settings.AllowDockLeftResolved ||
							settings.AllowDockBottomResolved;
				}

				// shouldn't happen, but just in case
				//
				return false;
			}
		}

		#endregion // CanBeDragged

		#region CloseToolbarTool

		internal ToolbarCloseButtonTool CloseToolbarTool
		{
			get
			{
				if ( null == this.OwningTaskPaneToolbar 
					|| ! this.SettingsResolved.AllowHidingResolved )
					return null;

				return this.OwningTaskPaneToolbar.CloseButtonTool;
			}
		}

		#endregion // CloseToolbarTool

		#region CloseWindowTool

		internal override SystemActionTool CloseWindowTool
		{
			get
			{
				UltraToolbarsManager tbarMgr = this.ToolbarsManager;

				if ( ! this.IsMainMenuBar )
					return null;

				if ( null == this.ToolbarsManager.SystemMenu )
					return null;

				if ( this.ToolbarsManager.ShowMdiButtonsInRibbon )
					return null;

				if ( null == this.closeWindowTool )
					this.closeWindowTool = new SystemActionTool( "", this, SC_CLOSE, false, null );

				return this.closeWindowTool;
			}
		}

		#endregion // CloseWindowTool

		#region DockArea

		internal UltraToolbarsDockArea DockArea
		{
			get
			{
				UltraToolbarsManager tbarMgr = this.ToolbarsManager;
				if ( null != tbarMgr )
					return tbarMgr.GetToolbarDockArea( this );

				return null;
			}
		}

		#endregion // DockArea

		#region ExtraTools
		internal override ToolBase[] ExtraTools
		{
			get
			{
				int extraToolsCount = 0;

				if ( null != this.CloseToolbarTool )
					extraToolsCount++;

				// Include the new tool placeholder that is used to show tools which
				// were added to the toolbars.
				// 
				if ( this.Tools.NewToolPlaceHolder != null )
					extraToolsCount++;

				// Navigation tools for task panes.
				// 
				if ( null != this.OwningTaskPaneToolbar )
				{
					if ( this.OwningTaskPaneToolbar.ShowNavigationMenuInToolbar )
						extraToolsCount++;
					if ( this.OwningTaskPaneToolbar.ShowHeaderLabelInToolbar )
						extraToolsCount++;
					if ( this.OwningTaskPaneToolbar.ShowNextPreviousButtonInToolbar )
						extraToolsCount += 2;
					if ( this.OwningTaskPaneToolbar.ShowHomeButtonInToolbar )
						extraToolsCount++;
				}

				// Show an extra tool for the main menubar of a QAT toolbarmanager
				//
				if ( this.IsBumpedToolsToolbar && this.MainRootToolbar is QuickAccessToolbar &&
					null != this.ToolbarsManager && !this.ToolbarsManager.IsDesignMode )
					extraToolsCount++;

				ToolBase[] tools = new ToolBase[extraToolsCount];

				int extraToolsIdx = 0;

				// Navigation tools for task panes.
				// 
				if ( null != this.OwningTaskPaneToolbar )
				{
					if ( this.OwningTaskPaneToolbar.ShowNextPreviousButtonInToolbar )
					{
						tools[ extraToolsIdx++ ] = this.OwningTaskPaneToolbar.NavigatePreviousTool;
						tools[ extraToolsIdx++ ] = this.OwningTaskPaneToolbar.NavigateNextTool;
					}

					if ( this.OwningTaskPaneToolbar.ShowHomeButtonInToolbar )
						tools[ extraToolsIdx++ ] = this.OwningTaskPaneToolbar.NavigateHomeTool;

					if ( this.OwningTaskPaneToolbar.ShowHeaderLabelInToolbar )
						tools[ extraToolsIdx++ ] = this.OwningTaskPaneToolbar.NavigationLabelTool;

					if ( this.OwningTaskPaneToolbar.ShowNavigationMenuInToolbar )
						tools[ extraToolsIdx++ ] = this.TaskPaneToolbarMenu;
				}

				if ( null != this.CloseToolbarTool )
					tools[ extraToolsIdx++ ] = this.CloseToolbarTool;

				// Include the new tool placeholder that is used to show tools which
				// were added to the toolbars.
				if ( this.Tools.NewToolPlaceHolder != null )
					tools[extraToolsIdx++] = this.Tools.NewToolPlaceHolder;

				// Show an extra tool for the main menubar of a QAT toolbarmanager
				//
				if ( this.IsBumpedToolsToolbar && this.MainRootToolbar is QuickAccessToolbar &&
					null != this.ToolbarsManager && !this.ToolbarsManager.IsDesignMode )
					tools[ extraToolsIdx++ ] = ((QuickAccessToolbar)this.MainRootToolbar).GetQatCustomizeMenuTool( this );

				return tools;
			}
		}
		#endregion //ExtraTools

		#region FloatingSizeWithoutPadding

		internal Size FloatingSizeWithoutPadding
		{
			get
			{
				Size sz = this.FloatingSize;
				ToolbarSettingsResolved stng = this.SettingsResolved;

				sz.Width	-= ( stng.PaddingLeftResolved + stng.PaddingRightResolved );
				sz.Height	-= ( stng.PaddingTopResolved + stng.PaddingBottomResolved );

				return sz;
			}
		}

		#endregion //FloatingSizeWithoutPadding

		#region GrabHandleWidth
		internal override int GrabHandleWidth
		{
			get 
			{ 
				if ( this.ToolbarsManager.LockToolbars || 
					this.dockedPosition == DockedPosition.Floating ||
					this.SettingsResolved.GrabHandleStyleResolved == GrabHandleStyle.None )
					return 0;

				if (this.IsVertical)
					return 3 + this.ToolbarsManager.VerticalToolbarGrabHandleHeightResolved;

				return 3 + this.ToolbarsManager.HorizontalToolbarGrabHandleWidthResolved;
			}
		}
		#endregion GrabHandleWidth

		#region IsHiddenByMdiMerge

		/// <summary>
		/// Returns if the toolbar is only visible in MDI child.
		/// </summary>
		protected internal virtual bool IsHiddenByMdiMerge
		{
			get 
			{
				// If isMdiMergeToolbar is true then we need to hide it until the underlyingToolbar gets set
				// on it.
				// 
				if ( this.IsMdiMergeToolbar && null == this.underlyingToolbar )
					return true;

				if ( isHiddenByMdiMerge )
					return true;

				if ( null != this.tearawayToolOwner && this.tearawayToolOwner.IsHiddenByMdiMerge )
					return true;

				if ( null != this.ToolbarsManager && null != this.ToolbarsManager.MdiParentManagerInternal )
					return true;

				return false; 
			}
			set
			{
				isHiddenByMdiMerge = value;
			}
		}

		#endregion // IsHiddenByMdiMerge

		#region IsMdiMergeToolbar

		/// <summary>
		/// Returns true if the merged toolbar has been assigned to it, which will in turn be used 
		/// to initialize this toolbar.
		/// </summary>
		internal bool IsMdiMergeToolbar
		{ 
			get { return this.isMdiMergeToolbar; } 
			set { this.isMdiMergeToolbar = value; }
		}

		#endregion // IsMdiMergeToolbar

		#region IsTaskPaneToolbar

		internal virtual bool IsTaskPaneToolbar
		{
			get { return false; }
		}

		#endregion // IsTaskPaneToolbar

		#region IsVertical

		internal override bool IsVertical
		{
			get 
			{ 
				return this.DockedPosition == DockedPosition.Left ||
					this.DockedPosition == DockedPosition.Right; 
			}
		}

		#endregion IsVertical

		#region MinimizeWindowTool

		internal override SystemActionTool MinimizeWindowTool
		{
			get
			{
				UltraToolbarsManager tbarMgr = this.ToolbarsManager;

				if ( null == tbarMgr )
					return null;

				if ( ! this.IsMainMenuBar )
					return null;

				if ( null == this.ToolbarsManager.SystemMenu )
					return null;

				if ( this.ToolbarsManager.ShowMdiButtonsInRibbon )
					return null;

				if ( null == this.ToolbarsManager
					|| null == this.ToolbarsManager.ActiveMdiChildForm 
					|| ( ! this.ToolbarsManager.ActiveMdiChildForm.MinimizeBox
					&& ! this.ToolbarsManager.ActiveMdiChildForm.MaximizeBox ) )
					return null;

				if ( null == this.minimizeWindowTool )
					this.minimizeWindowTool = new SystemActionTool( "", this, SC_MINIMIZE, false, null );

				return this.minimizeWindowTool;
			}
		}

		#endregion // MinimizeWindowTool

		#region PositionWhenLastDocked
		internal DockedPosition PositionWhenLastDocked
		{
			get { return this.positionWhenLastDocked; }
		}
		#endregion PositionWhenLastDocked

		#region OwningTaskPaneToolbar

		internal override UltraTaskPaneToolbar OwningTaskPaneToolbar
		{
			get 
			{ 
				return this.taskPaneToolbar; 
			}
		}

		#endregion // OwningTaskPaneToolbar
		
		#region RestoreWindowTool

		internal override SystemActionTool RestoreWindowTool
		{
			get
			{
				UltraToolbarsManager tbarMgr = this.ToolbarsManager;

				if ( null == tbarMgr )
					return null;

				if ( ! this.IsMainMenuBar )
					return null;

				if ( null == this.ToolbarsManager.SystemMenu )
					return null;

				if ( this.ToolbarsManager.ShowMdiButtonsInRibbon )
					return null;

				if ( null == this.ToolbarsManager
					|| null == this.ToolbarsManager.ActiveMdiChildForm 
					|| ( ! this.ToolbarsManager.ActiveMdiChildForm.MinimizeBox
					&& ! this.ToolbarsManager.ActiveMdiChildForm.MaximizeBox ) )
					return null;

				if ( null == this.restoreWindowTool )
					this.restoreWindowTool = new SystemActionTool( "", this, SC_RESTORE, false, null );

				return this.restoreWindowTool;
			}
		}

		#endregion // RestoreWindowTool

		#region RestrictToolToToolbarWidth

		internal override bool RestrictToolToToolbarWidth
		{
			get
			{
				return this.IsMainMenuBar && this.DockedPosition != DockedPosition.Floating;
			}
		}

		#endregion // RestrictToolToToolbarWidth

        #region ShowFloatingWindowCaption

		internal override bool ShowFloatingWindowCaption
		{
		    get { return true; }
		}

        #endregion // ShowFloatingWindowCaption

        #region ShowSystemMenu

		internal override bool ShowSystemMenu
		{
			get
			{
				if ( null == this.ToolbarsManager
					|| this.ToolbarsManager.Customizing
					|| ! this.IsMainMenuBar
					|| this.ToolbarsManager.ShowMdiButtonsInRibbon
					|| null == this.ToolbarsManager.ActiveMdiChildForm )
					return false;

				return null != this.ToolbarsManager.SystemMenu;
			}
		}

		#endregion // ShowSystemMenu

		#region SystemMenuToolSize

		internal override Size SystemMenuToolSize
		{
			get
			{
				return this.ShowSystemMenu
					? this.ToolbarsManager.SystemMenu.CalculateLogicalSizeOfToolInstanceHelper( )
					: Size.Empty;
			}
		}

		#endregion // SystemMenuToolSize

		#region TargetPositionInDockedRow

		internal override int TargetPositionInDockedRow
		{
			get { return this.targetPositionInDockedRow; }
			set { this.targetPositionInDockedRow = value; }
		}

		#endregion // TargetPositionInDockedRow

		#region TaskPaneToolbarMenu

		internal ToolBase TaskPaneToolbarMenu
		{
			get
			{ 
				return null != this.taskPaneToolbar ? this.taskPaneToolbar.NavigationMenuTool : null;
			}
		}

		#endregion // TaskPaneToolbarMenu

		#region ToolbarType

        /// <summary>
        /// Specifies how the toolbar is to be created.  The default value is  Standard.
        /// </summary>
        internal override ToolbarType ToolbarType
        {
            get
            {
                return this.toolbarType;
            }
        }
        #endregion //ToolbarType

		#region UIElementType

		internal override Type UIElementType
		{
			get { return typeof( ToolbarUIElement ); }
		}

		#endregion // UIElementType

		#endregion Internal Properties

		#region Public methods

		/// <summary>
		/// Repositions the toolbar with the specified docked position and docked row.
		/// </summary>
		/// <param name="newDockPosition">New docked position.</param>
		/// <param name="newDockedRow">New docked row.</param>
		public void Reposition( DockedPosition newDockPosition, int newDockedRow )
		{
			this.Reposition( newDockPosition, newDockedRow, false );
		}

		/// <summary>
		/// Repositions the toolbar with the specified docked position and docked row.
		/// </summary>
		/// <param name="newDockPosition">New docked position.</param>
		/// <param name="newDockedRow">New docked row.</param>
		/// <param name="resetUserDragPosition">Specifies if the <see cref="UltraToolbar.DockedColumn"/>, <see cref="UltraToolbar.DockedRow"/> and <see cref="UltraToolbar.TargetPositionInDockedRow"/> properties is to be reset.</param>
		public void Reposition( DockedPosition newDockPosition, int newDockedRow, bool resetUserDragPosition )
		{
			this.Reposition( newDockPosition, newDockedRow, -1, resetUserDragPosition );
		}

		/// <summary>
		/// Repositions the toolbar with the specified docked position, docked row and docked column.
		/// </summary>
		/// <param name="newDockPosition">New docked position.</param>
		/// <param name="newDockedRow">New docked row.</param>
		/// <param name="newDockedColumn">New docked column.</param>
		public void Reposition( DockedPosition newDockPosition, int newDockedRow, int newDockedColumn )
		{
			this.Reposition( newDockPosition, newDockedRow, newDockedColumn, false );
		}

		/// <summary>
		/// Repositions the toolbar with the specified docked position, docked row and docked column.
		/// </summary>
		/// <param name="newDockPosition">New docked position.</param>
		/// <param name="newDockedRow">New docked row.</param>
		/// <param name="newDockedColumn">New docked column.</param>
		/// <param name="resetUserDragPosition">Specifies if the <see cref="UltraToolbar.TargetPositionInDockedRow"/> property is to be reset.</param>
		public void Reposition( DockedPosition newDockPosition, 
			int newDockedRow, 
			int newDockedColumn,
			bool resetUserDragPosition )
		{
			this.ToolbarsManager.RepositionToolbar( this, newDockPosition, newDockedRow, newDockedColumn, false, resetUserDragPosition );
		}

		#region Reset

		/// <summary>
		/// Resets all of the properties to their default values.
		/// </summary>
		public override void Reset()
		{
			base.Reset();

			this.ResetText();
			this.ResetDockedColumn();
			this.ResetDockedPosition();
			this.ResetDockedRow();
			this.ResetFloatingLocation();
			this.ResetFloatingSize();
			this.ResetIsMainMenuBar();
			this.ResetShowInToolbarList();
			this.ResetVisible();
			this.ResetSettings();

			this.KeyTip = UltraToolbar.DefaultKeyTip;
			this.IsStockToolbar = DefaultIsStockToolbar;
		}   

		#endregion Reset

		#region ResetState

		/// <summary>
		/// Restores the default configuration of the toolbar.
		/// </summary>
        /// <remarks>
        /// <p class="body">Calling this method will cause all user customization based upon any tools within the toolbar to be eliminated.<br />
        /// This will trigger <b>InitializeToolbar</b> and <b>ToolbarResetting</b> events.</p>
        /// </remarks>
		public void ResetState()
		{
            if (null != this.ToolbarsManager)
            {
                CancelableToolbarEventArgs args = new CancelableToolbarEventArgs( this );
                this.ToolbarsManager.FireEvent(ToolbarEventIds.BeforeToolbarReset,args);

                if (args.Cancel)
                    return;
            }

            this.Tools.ResetCustomizations();

            if (this.UIElement != null)
                this.UIElement.Parent.DirtyChildElements();


            if (this.ToolbarsManager != null)
                this.ToolbarsManager.FireEvent(ToolbarEventIds.AfterToolbarReset, new ToolbarEventArgs( this ));
		}

		#endregion Reset
   
		#endregion Public methods

		#region Protected methods

		#region OnSubObjectPropChanged

		/// <summary>
		/// Called when a property of a sub object has changed.
		/// </summary>
		/// <param name="propChange">Information about the property change.</param>
		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			if ( propChange.Source == this.toolbarSettings )
			{
				this.NotifyPropChange( PropertyIds.ToolbarSettings, propChange );
				return;
			}

			base.OnSubObjectPropChanged( propChange );
		}

		#endregion // OnSubObjectPropChanged

		#endregion // Protected methods
		
		#region Internal methods

		#region CalculateFloatingWindowSize

		internal virtual Size CalculateFloatingWindowSize()
		{
            return this.GetMetrics(this.FloatingSizeWithoutPadding, Size.Empty).Size;
		}

		#endregion //CalculateFloatingWindowSize

		#region ClearRelativeHiddenToolbars
        
		internal void ClearRelativeHiddenToolbars()
		{
			if (this.relativeHiddenToolbars == null)
				return;

			this.relativeHiddenToolbars.Clear();
		}
		#endregion // ClearRelativeHiddenToolbars

		#region Clone
        
		internal override UltraToolbarBase Clone( )
		{
            UltraToolbar tb = new UltraToolbar(this.Key);
			tb.InitializeFrom( this );
			return tb;
		}

		#endregion // Clone

		#region GetRelativeHiddenToolbarInfo
        
		internal RelativeHiddenToolbarInfo GetRelativeHiddenToolbarInfo(UltraToolbar toolbar)
		{
			if (this.relativeHiddenToolbars == null)
				return null;

			foreach (RelativeHiddenToolbarInfo info in this.relativeHiddenToolbars)
			{
				if (info.Toolbar == toolbar)
					return info;
			}
			return null;
		}
		#endregion // GetRelativeHiddenToolbarInfo

		#region GetToolbarPickerRootToolbars

		internal override UltraToolbarBase[] GetToolbarPickerRootToolbars()
		{
			if ( this.ToolbarsManager.StyleResolved == ToolbarStyle.Office2000
				|| DockedPosition.Floating == this.DockedPosition )
				return new UltraToolbar [ ] { this };

			if ( null != this.rootToolbars )
				return null;

			// Task pane toolbars should not have a toolbar picker for their child rows.
			// 
			if ( null != this.OwningTaskPaneToolbar )
				return null;

			UltraToolbarsDockArea dockArea = this.ToolbarsManager.GetToolbarDockArea( this );

			// If the dock area is null then no need to go further.
			//
			if ( null == dockArea )
				return null;

			DockRow row = null;
			try
			{
				row = dockArea.DockRows[ this.DockedRow ];
				if ( null == row )
					return null;
                
                return row.Toolbars.ToArray();
			}
			catch ( Exception )
			{
				if ( null == this.ToolbarsManager )
					throw;
			}

			return null;
		}

		#endregion // GetToolbarPickerRootToolbars

		#region GetToolsThatMatchMnemonic

		internal override void GetToolsThatMatchMnemonic(char charCode, System.Collections.Generic.List<IProcessMnemonic> toolsForThisMnemonic)
		{
			if (!this.Visible)
				return;

			base.GetToolsThatMatchMnemonic( charCode, toolsForThisMnemonic);
		}

		#endregion //GetToolsThatMatchMnemonic	
		
		#region HookupTools

		internal override void HookupTools( )
		{
			UltraToolbarsManager manager = this.ToolbarsManager;
			if ( null == manager )
				return;

			// Make all the tools in the relative hidden list hookup with their tools.
			//
			if ( null != this.relativeHiddenToolbars )
			{
				for ( int i = this.relativeHiddenToolbars.Count - 1; i >= 0; i-- )
				{
					RelativeHiddenToolbarInfo info = (RelativeHiddenToolbarInfo)this.relativeHiddenToolbars[i];
					if ( !info.Initialize( manager ) )
						this.relativeHiddenToolbars.RemoveAt( i );
				}
			}

            TearawayToolBase tearawayToolOwnerTearawayToolBase = this.tearawayToolOwner as TearawayToolBase;
            if (null != tearawayToolOwnerTearawayToolBase)
                tearawayToolOwnerTearawayToolBase.ReattachTearawayToolbar(this);

			base.HookupTools( );
		}

		#endregion // HookupTools

		#region Initialize

		internal override void Initialize( object owner )
		{
			base.Initialize( owner );

			if ( null != this.toolbarSettings )
			{
				this.toolbarSettings.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
				this.toolbarSettings.Initialize( this );
			}
		}

		#endregion Initialize

		#region InitializeFrom

		internal override void InitializeFrom( UltraToolbarBase toolbarBase )
		{
            UltraToolbar tool = toolbarBase as UltraToolbar;

			if ( null == tool )
				return;

			base.InitializeFrom( tool );


			this.text				= tool.text;
			this.dockedColumn		= tool.dockedColumn;
			this.dockedPosition		= tool.dockedPosition;
			this.dockedRow			= tool.dockedRow;
			this.floatingLocation	= tool.floatingLocation;
			this.floatingSize		= tool.floatingSize;
			this.isMainMenuBar		= tool.isMainMenuBar;
			this.isStockToolbar		= tool.isStockToolbar;
			this.Key				= base.Key;
			this.showInToolbarList	= tool.showInToolbarList;
			this.visible			= tool.visible;

			// Increment the dock columns if the source belongs to an mdi child manager.
			//
			if ( !this.isMainMenuBar 
				&& null != tool.ToolbarsManager 
				&& null != tool.ToolbarsManager.MdiParentManagerInternal )
				this.dockedColumn += 5000;
		}

		#endregion InitializeFrom

		#region InternalClearSettingsMember And InternalClearSettingsResolvedMember

		internal void InternalClearSettingsMember( )
		{
			this.toolbarSettings = null;
		}

		internal void InternalClearSettingsResolvedMember( )
		{
			this.toolbarSettingsResolved = null;
		}

		#endregion // InternalClearSettingsMember And InternalClearSettingsResolvedMember

		#region InternalSetDockedColumn

		internal override void InternalSetDockedColumn( int dockedColumn, bool clearSnapShotValues )
		{
			this.dockedColumn = dockedColumn;

			if ( clearSnapShotValues )
			{
				this.dockedColumnSnapShot = -1;
				this.targetPositionInDockedRowSnapShot = -1;
			}
		}

		#endregion // InternalSetDockedColumn

		#region InternalSetDockedRow

		internal override void InternalSetDockedRow( int dockedRow, bool clearSnapShotValues )
		{
			this.dockedRow = dockedRow;

			if ( clearSnapShotValues )
			{
				this.dockedRowSnapShot = -1;
				this.dockedColumnSnapShot = -1;
				this.targetPositionInDockedRowSnapShot = -1;
			}
		}
		#endregion // InternalSetDockedRow

		#region InternalSetFloatingLocation

		// Sets the FloatingLocation without any verification or notification.
		//
		internal void InternalSetFloatingLocation( Point location )
		{
			this.floatingLocation = location;
		}

		#endregion // InternalSetFloatingLocation

		#region InternalSetFloatingSize

		internal virtual void InternalSetFloatingSize( Size size )
		{
			this.floatingSize = size;
		}

		#endregion // InternalSetFloatingSize

		#region InternalSetToolbarSettings

		internal virtual void InternalSetToolbarSettings( ToolbarSettings settings )
		{
			if ( null != this.toolbarSettings )
				this.toolbarSettings.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

			// The toolbar settings may be shared, so the member is set directly.
			//
			this.toolbarSettings = settings;
		}

		#endregion // InternalSetToolbarSettings

		#region InternalSetUnderlyingToolbar

		internal void InternalSetUnderlyingToolbar( UltraToolbar underlyingToolbar )
		{
			if ( this.underlyingToolbar == underlyingToolbar )
				return;

			this.OnBeforeSetUnderlyingToolbar( );
			this.underlyingToolbar = underlyingToolbar;
			this.OnAfterSetUnderlyingToolbar( );
		}

		#endregion // InternalSetUnderlyingToolbar

		#region InternalSetVisible

		internal void InternalSetVisible( bool newVisibleValue,
			bool bypassDockUpdateForMergedToolbars )
		{
			if (newVisibleValue != this.visible)
			{
				// Throw an exception if setting the mainmenu bar invisible, 
				// since this doesn't make sense.
				//
				if ( null != this.ToolbarsManager && this.ToolbarsManager.Initialized && this.IsMainMenuBar )
					throw new InvalidOperationException(SR.GetString("LE_V2_Exception_55"));

				bool oldValue = this.VisibleResolved;

				this.visible = newVisibleValue;

				if ( null != this.ToolbarsManager && this.ToolbarsManager.Initialized )
				{
					if ( ! bypassDockUpdateForMergedToolbars
						|| ! this.IsMdiMergeToolbar || ! this.IsHiddenByMdiMerge )
					{
						if ( this.VisibleResolved )
						{
							this.ToolbarsManager.AddToolbarToDockArea( this, this.returnToRelativeLocation );
						}
						else
						{
							if ( oldValue )
								this.OnBeforeRemovedFromDockArea( );

							this.ToolbarsManager.RemoveToolbarFromDockArea( this );
						}
					}

					if ( ! this.IsHiddenByMdiMerge )
					{
						// Fire the toolbar modified event when toolbar is opened/closed.
						//
						ToolbarModifiedEventArgs args;
						if ( this.visible )
						{
							args = new ToolbarModifiedEventArgs(
								this, ToolbarChangeType.Opened  );
						}
						else
						{
							args = new ToolbarModifiedEventArgs(
								this, ToolbarChangeType.Closed  );
						}
						this.ToolbarsManager.FireEvent( 
							ToolbarEventIds.ToolbarModified, args );
					}
				}

				this.NotifyPropChange( PropertyIds.Visible );
			}
		}

		#endregion // InternalSetVisible

		#region MergeWithChildToolbar

		internal virtual void MergeWithChildToolbar( UltraToolbar childToolbar )
		{
			if ( this.IsMdiMergeToolbar )
				// This way we share the toolbar settings with the child toolbar so if the toolbar settings
				// are changed dynamically by the host application, it will be reflected in the toolbar
				// instance of the child toolbar owner.
				// 
				this.InternalSetToolbarSettings( childToolbar.Settings );

			this.InternalSetUnderlyingToolbar( childToolbar );
		}

		#endregion // MergeWithChildToolbar	
        
		#region OnAfterMdiMergeDisconnect

		internal virtual void OnAfterMdiMergeDisconnect( )
		{
		}

		#endregion // OnAfterMdiMergeDisconnect
		
		#region OnAfterSetUnderlyingToolbar

		internal virtual void OnAfterSetUnderlyingToolbar( )
		{
			if ( null != this.underlyingToolbar )
			{
				this.underlyingToolbar.SubObjectPropChanged += this.ToolbarsManager.ChildToolbarPropChangeHandler;
				this.underlyingToolbar.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.OnUnderlyingToolbarPropChanged );
				return;
			}

			// When the underlying toolbar is removed, an mdi merge toolbar
			// gets hidden.
			// 
			if ( ! this.isMdiMergeToolbar )
				return;

			this.isHiddenByMdiMerge = true;
			
			// Remove the toolbar from any floating window, pager and dock area.
			//
			this.ToolbarsManager.DestroyFloatingWindowForToolbar( this );
			this.ToolbarsManager.DestroyPagerControlForToolbar( this );
			if ( this.DockedPosition != DockedPosition.Floating )
				this.ToolbarsManager.RemoveToolbarFromDockArea( this );

			// Clear the settings members to save some memory since we are not even going
			// to display the toolbar.
			// 
			this.InternalClearSettingsMember( );
			this.InternalClearSettingsResolvedMember( );
		}

		#endregion // OnAfterSetUnderlyingToolbar

		#region OnBeforeMdiMerge

		internal virtual void OnBeforeMdiMerge( )
		{
			if ( this.IsMdiMergeToolbar )
			{
				if ( -1 != this.dockedRowMergedSnapShot )
					this.dockedRow = this.dockedRowMergedSnapShot;

				if ( -1 != this.dockedColumnMergedSnapShot )
					this.dockedColumn = this.dockedColumnMergedSnapShot;

				if ( -1 != this.targetPositionInDockedRowMergedSnapShot )
					this.targetPositionInDockedRow = this.targetPositionInDockedRowMergedSnapShot;
			}
		}

		#endregion // OnBeforeMdiMerge

		#region OnBeforeMdiMergeDisconnect

		// When the toolbar is unmerged in the mdi merging, preserve the docked location in a
		// snap shot variable whose state gets loaded from in OnBeforeMdiMerge method above.
		// 
		internal virtual void OnBeforeMdiMergeDisconnect( )
		{
			if ( this.IsMdiMergeToolbar )
			{
				this.dockedColumnMergedSnapShot = this.dockedColumn;
				this.dockedRowMergedSnapShot = this.dockedRow;
				this.targetPositionInDockedRowMergedSnapShot = this.targetPositionInDockedRow;
			}
		}

		#endregion // OnBeforeMdiMergeDisconnect

		#region OnBeforeSetUnderlyingToolbar

		internal virtual void OnBeforeSetUnderlyingToolbar( )
		{
			if ( null == this.underlyingToolbar )
				return;

			this.underlyingToolbar.SubObjectPropChanged -= this.ToolbarsManager.ChildToolbarPropChangeHandler;
			this.underlyingToolbar.SubObjectPropChanged -= new SubObjectPropChangeEventHandler( this.OnUnderlyingToolbarPropChanged );

			// If the settings member is being shared then reset the toolbar settings 
			// member so it can not longer be shared.
			//
			if ( this.Settings == this.underlyingToolbar.Settings )
				this.InternalClearSettingsMember( );
		}

		#endregion // OnBeforeSetUnderlyingToolbar

		#region OnBeforeRemovedFromDockArea

		private void OnBeforeRemovedFromDockArea( )
		{
			// Only docked toolbars need to record return to relative location info.
			// 
			if ( this.DockedPosition == DockedPosition.Floating )
				return;

			if ( null != this.ToolbarsManager )
			{
				foreach ( UltraToolbar toolbar in this.ToolbarsManager.Toolbars )
				{     
					if ( toolbar != this && toolbar.DockedPosition == this.DockedPosition && toolbar.VisibleResolved )
					{
						toolbar.AddRelativeHiddenToolbarInfo( new RelativeHiddenToolbarInfo(this, GetReltiveHiddenToolbarLocation(toolbar.dockedRow, toolbar.dockedColumn)));
						this.AddRelativeHiddenToolbarInfo( new RelativeHiddenToolbarInfo(toolbar, toolbar.GetReltiveHiddenToolbarLocation(this.dockedRow, this.dockedColumn)));
						this.returnToRelativeLocation = true;
					}
				}
			}
			else 
			{
				UltraToolbarsDockArea dockArea = this.DockArea;
				if ( null == dockArea )
					return;

				for ( int i = 0; i < dockArea.DockRows.Count; i++)
				{
					DockRow row = dockArea.DockRows[i];

					foreach (UltraToolbarBase rowToolbar in row.Toolbars)
					{
						UltraToolbar toolbar = rowToolbar as UltraToolbar;
						if ( toolbar != null && this != toolbar)
						{
							toolbar.AddRelativeHiddenToolbarInfo( new RelativeHiddenToolbarInfo(this, GetReltiveHiddenToolbarLocation(toolbar.dockedRow, toolbar.dockedColumn)));
							this.AddRelativeHiddenToolbarInfo( new RelativeHiddenToolbarInfo(toolbar, toolbar.GetReltiveHiddenToolbarLocation(this.dockedRow, this.dockedColumn)));
							this.returnToRelativeLocation = true;
						}
					} // end foreach (UltraToolbarBase rowToolbar in row.Toolbars)
				} // end for (int i = 0; i < dockArea.DockRows.Count; i++)
			}
		}

		#endregion // OnBeforeRemovedFromDockArea

        #region OnBeforeToolRemovedFromCollection
        internal override void OnBeforeToolRemovedFromCollection(ToolBase tool, ToolsCollectionBase toolsCollection)
        {
            
        }
        #endregion OnBeforeToolRemovedFromCollection

		#region OnCustomizeModeBegin

		internal override void OnCustomizeModeBegin()
		{
            this.dockedColumnSnapShot			= this.dockedColumn;
            this.dockedRowSnapShot				= this.dockedRow;
            this.targetPositionInDockedRowSnapShot = this.targetPositionInDockedRow;
		}

		#endregion OnCustomizeModeBegin

		#region OnCustomizeModeEnd

		internal override void OnCustomizeModeEnd()
		{
			if (-1 != this.dockedRowSnapShot)
			    this.dockedRow = this.dockedRowSnapShot;
            
            if (-1 != this.dockedColumnSnapShot)
			    this.dockedColumn = this.dockedColumnSnapShot;
            
            if (-1 != this.targetPositionInDockedRowSnapShot)
			    this.targetPositionInDockedRow = this.targetPositionInDockedRowSnapShot;
            
			this.dockedRowSnapShot					= -1;
			this.dockedColumnSnapShot				= -1;
            this.targetPositionInDockedRowSnapShot	= -1;

		}
		#endregion OnCustomizeModeEnd

		#region OnResizeBegin
        
		internal override void OnResizeBegin()
		{
			
		}

		#endregion // OnResizeBegin

        #region OnResizeEnd
        internal override void OnResizeEnd()
        {
        }
        #endregion OnResizeEnd

		#region OnToolAddedToCollection
		
		internal override void OnToolAddedToCollection(ToolBase tool, ToolsCollectionBase toolsCollection)
		{
		}
		#endregion OnToolAddedToCollection

		#region OnUnderlyingToolbarPropChanged

		internal virtual void OnUnderlyingToolbarPropChanged( PropChangeInfo propChangeInfo )
		{
			if ( null == this.ToolbarsManager || !this.ToolbarsManager.Initialized )
				return;

			if ( ! ( propChangeInfo.Source is UltraToolbar ) )
				return;

			UltraToolbar sourceToolbar = (UltraToolbar)propChangeInfo.Source;
			switch ( (PropertyIds)propChangeInfo.PropId )
			{
				case PropertyIds.DockedColumn : 					
					this.DockedColumn = sourceToolbar.DockedColumn;
					break;
				case PropertyIds.DockedPosition : 
					this.DockedPosition = sourceToolbar.DockedPosition;
					break;
				case PropertyIds.DockedRow : 
					this.DockedRow = sourceToolbar.DockedRow;
					break;
				case PropertyIds.FloatingLocation : 
					this.InternalSetFloatingLocation( sourceToolbar.FloatingLocation );
					break;
				case PropertyIds.FloatingSize : 
					this.InternalSetFloatingSize( sourceToolbar.FloatingSize );
					break;
				case PropertyIds.ShowInToolbarList : 
					this.ShowInToolbarList = sourceToolbar.ShowInToolbarList;
					break;
				case PropertyIds.Text : 
					this.Text = sourceToolbar.Text;
					break;
				case PropertyIds.Visible : 
					this.InternalSetVisible( sourceToolbar.Visible, false );
					break;
				case PropertyIds.ToolTipText :
				case PropertyIds.IsMainMenuBar :
					break;
				default :
					break;
			}
		}

		#endregion // OnUnderlyingToolbarPropChanged 	

		#region RemoveRelativeHiddenToolbarInfo

		internal void RemoveRelativeHiddenToolbarInfo(UltraToolbar toolbar)
		{
			if (this.relativeHiddenToolbars == null)
				return;

			for (int i = 0; i < this.relativeHiddenToolbars.Count; i++)
			{
				RelativeHiddenToolbarInfo info = (RelativeHiddenToolbarInfo)this.relativeHiddenToolbars[i];
				if (info.Toolbar == toolbar)
				{
					this.relativeHiddenToolbars.RemoveAt(i);
					return;
				}
			}
		}
		#endregion // RemoveRelativeHiddenToolbarInfo

		#region RemoveRelativeHiddenToolbarReferencesFromOtherToolbars

		internal void RemoveRelativeHiddenToolbarReferencesFromOtherToolbars(ToolbarsCollection toolbars)
		{
			foreach (UltraToolbar toolbar in toolbars)
			{
				if (this != toolbar)
					toolbar.RemoveRelativeHiddenToolbarInfo(this);
			}
		}

		#endregion // RemoveRelativeHiddenToolbarReferenceFromOtherToolbars

		#region ResetToolDockedSettings

		internal void ResetToolDockedSettings()
		{
			this.InternalClearBumpedFlag();

			// Reset the BumpedFromToolbar flag.
			//
			for ( int i = 0; i < this.Tools.Count; i++ )
			{
				ToolBase tool = this.Tools[i];
				tool.BumpedFromToolbar = false;
				tool.SpringWidth = 0;
			}
		}

		#endregion // ResetToolDockedSettings
		
		#region RestoreLastDockedPosition

		internal bool RestoreLastDockedPosition()
		{
			if ( this.positionWhenLastDocked != DockedPosition.Floating )
			{
				this.Reposition( this.positionWhenLastDocked,
					this.dockedRowWhenLastDocked,
					this.dockedColumnWhenLastDocked );

				return true;
			}

			return false;
		}

		#endregion // RestoreLastDockedPosition

		#region SetNewDockedPosition

		internal bool SetNewDockedPosition( )
		{
			UltraToolbarsDockArea dockArea = null;


			if ( this.SettingsResolved.AllowDockTopResolved )
			{
				dockArea = this.ToolbarsManager.GetValidDockArea(
					DockedPosition.Top );
			}

			if ( null == dockArea && this.SettingsResolved.AllowDockLeftResolved )
			{
				dockArea = this.ToolbarsManager.GetValidDockArea(
					DockedPosition.Left );
			}

			if ( null == dockArea && this.SettingsResolved.AllowDockRightResolved )
			{
				dockArea = this.ToolbarsManager.GetValidDockArea(
					DockedPosition.Right );
			}

			if ( null == dockArea && this.SettingsResolved.AllowDockBottomResolved )
			{
				dockArea = this.ToolbarsManager.GetValidDockArea(
					DockedPosition.Bottom );
			}

			if ( null == dockArea )
				return false;

			// Create a new row and add it to the docked area before repositioning.
			//
			DockRow newRow = new DockRow( dockArea );
			int newDockRow = dockArea.DockRows.Count;
			dockArea.DockRows.Add(newRow);

			this.Reposition( dockArea.DockedPosition, newDockRow, 0 );

			return true;
		}

		#endregion // SetNewDockedPosition

		#region SetDockedPosition

		internal void SetDockedPosition( DockedPosition newDockedPosition )
		{
			this.SetDockedPosition( newDockedPosition, false );
		}

		internal override void SetDockedPosition( DockedPosition newDockedPosition, bool calledFromDockAreaAddToolbar )
		{
			bool positionReallyChanged = newDockedPosition != this.dockedPosition;


			if ( !Enum.IsDefined(typeof(DockedPosition),newDockedPosition ) )
				throw new InvalidEnumArgumentException(SR.GetString("LE_V2_Exception_56"));

			if ( calledFromDockAreaAddToolbar )
			{
				this.dockedPosition = newDockedPosition;
			}
			else
			{
				// remove it first if it is added since the location has changed
				//
				if ( null != this.ToolbarsManager )
					this.ToolbarsManager.RemoveToolbarFromDockArea( this );
            
				this.dockedPosition = newDockedPosition;

				if ( null != this.ToolbarsManager )
					this.ToolbarsManager.AddToolbarToDockArea( this );
			}

			if ( positionReallyChanged )
				this.NotifyPropChange( PropertyIds.DockedPosition );
		}

		#endregion // SetDockedPosition
		#endregion Internal methods

		#region Private Methods

		#region AddRelativeHiddenToolbarInfo

		private void AddRelativeHiddenToolbarInfo( RelativeHiddenToolbarInfo relativeInfo)
		{
			if (this.relativeHiddenToolbars == null)
				this.relativeHiddenToolbars = new System.Collections.ArrayList();

			this.relativeHiddenToolbars.Add(relativeInfo);
		}
		#endregion // AddRelativeHiddenToolbarInfo

		#region GetReltiveHiddenToolbarLocation

		private RelativeHiddenToolbarLocation GetReltiveHiddenToolbarLocation(int fromToolbarDockedRow, int fromToolbarDockedColumn)
		{
			RelativeHiddenToolbarLocation locationType;

			if (this.dockedRow < fromToolbarDockedRow)
				locationType = RelativeHiddenToolbarLocation.HiddenToolbarIsMoreOutside;
			else if (this.dockedRow == fromToolbarDockedRow)
			{
				if (this.dockedColumn < fromToolbarDockedColumn)
					locationType = RelativeHiddenToolbarLocation.HiddenToolbarIsOnSameRowWithLowerColumn;
				else
					locationType = RelativeHiddenToolbarLocation.HiddenToolbarIsOnSameRowWithHigherColumn;
			}
			else
				locationType = RelativeHiddenToolbarLocation.HiddenToolbarIsMoreInside;

			return locationType;
		}
		#endregion // GetReltiveHiddenToolbarLocation
		#endregion Private Methods

    #region IToolsCollectionOwner Members

    bool IToolsCollectionOwner.CollectionIsReadOnly(ToolsCollectionBase toolsCollection)
    {
		// In bumped tools child toolbars (the popup and expand toolbars) and
		// tearaway toolbars, the tools collection is read-only so that tools can't
		// be added or removed and mess up the internal state.
		//
        return null != this.tearawayToolOwner || null != this.rootToolbars;
    }

    void IToolsCollectionOwner.OnToolAddedToCollection(ToolBase tool, ToolsCollectionBase toolsCollection)
    {
		// Set the ToolWithContainedControl flag on container tools
		// so the tools become resize tools (which they have to be).
		//
		if ( null != this.ToolbarsManager )
		{
			ControlContainerTool containerTool = tool.UnderlyingTool as ControlContainerTool;
			if ( null != containerTool && null == containerTool.ToolWithContainedControl )
			{
				UltraToolbarsDockArea dockArea = this.ToolbarsManager.GetToolbarDockArea( this );
				if ( null != dockArea )
					tool.SetToolWithContainedControl( true, dockArea );
			}
		}

        this.OnToolAddedToCollection(tool, toolsCollection);
    }

    #endregion

	#region IKeyTipProvider Implementation

	bool IKeyTipProvider.Activate()
	{
		if (this.ToolbarsManager != null && this.ToolbarsManager.HasRibbon && this.ToolbarsManager.Ribbon.VisibleResolved)
			this.ToolbarsManager.Ribbon.SetItemWithFocus( null );

		return true;
	}

	char IKeyTipProvider.Mnemonic { get { return Infragistics.Win.Utilities.GetFirstMnemonicChar( ((IKeyTipProvider)this).Caption ); } }
	
	System.Drawing.ContentAlignment IKeyTipProvider.Alignment { get { return ContentAlignment.TopLeft; } }
	
	string IKeyTipProvider.AutoGeneratePrefix { get { return null; } }
	
	string IKeyTipProvider.Caption { get { return this.Text; } }
	
	bool IKeyTipProvider.DeactivateParentContainersOnActivate { get { return true; } }
	
	bool IKeyTipProvider.Equals(IKeyTipProvider provider) 
	{ 
		return this == provider;
	}

	IKeyTipContainer IKeyTipProvider.GetContainer() { return this; }
	
	bool IKeyTipProvider.IsEnabled { get { return true; } }
	
	bool IKeyTipProvider.IsVisible { get { return this.VisibleResolved; } }
	
	string IKeyTipProvider.KeyTipValue { get { return this.KeyTip; } }
	
	Point IKeyTipProvider.Location
	{ 
		get
		{
			Infragistics.Win.UIElement elem = this.UIElement;
			if (elem == null)
				return Point.Empty;

			// return the top left of the toolbar
			return elem.Control.PointToScreen(elem.Rect.Location);
		}
	}

	void IKeyTipContainer.Deactivate()
	{
	}

	IKeyTipProvider[] IKeyTipContainer.GetKeyTipProviders()
	{
		List<IKeyTipProvider> keyTipProviders = new List<IKeyTipProvider>();

		// add a keytip per tool (via the tool)
		foreach (ToolBase tool in this.Tools)
		{
			keyTipProviders.AddRange( tool.GetKeyTipProviders() );
		}

		if (this.ToolsHaveBeenBumped)
		{
			keyTipProviders.Add( this.QuickCustomizeTool );
		}

		return keyTipProviders.ToArray();
	}

	bool IKeyTipContainer.ReuseParentKeyTips { get { return false; } }

	#endregion IKeyTipProvider Implementation

    #region UltraToolbarConverter

    ///<summary>
    ///Class needed to tell the VS designer how to persist our new component.
    ///</summary>
    public class ToolbarConverter : ExpandableObjectConverter
    {
        /// <summary>
        /// Returns true for <see cref="InstanceDescriptor"/> destinations.
        /// </summary>
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            if (destinationType == typeof(InstanceDescriptor))
                return true;

            return base.CanConvertTo(context, destinationType);
        }
        
        /// <summary>
        /// Converts the toolbar to an <see cref="InstanceDescriptor"/> using its key.
        /// </summary>
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(InstanceDescriptor))
            {
                ConstructorInfo ci = value.GetType().GetConstructor(new Type[] { typeof(string) });
                UltraToolbar ToolValue = (UltraToolbar)value;
				return new InstanceDescriptor( ci, new object[] { ToolValue.Key }, false );
            }

            return base.ConvertTo(context, culture, value, destinationType);
        }
    }	

    #endregion
	}
}
