using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Runtime.Serialization;
using System.Security.Permissions;

using Infragistics.Win;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win.UltraWinToolbars;
using System.Collections.Generic;
using System.Diagnostics;



namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Represents the application menu of a <see cref="Ribbon"/>.
	/// </summary>
	[ Serializable()]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class ApplicationMenu : 
		SubObjectBase,
		ISerializable,
		IDeserializationCallback, IKeyTipProvider, IKeyTipContainer
	{	
	
		private const bool DefaultVisible = true;
		private const string DefaultKeyTip = null;
		private const int FluentHeaderHeight = 14;
		private const int FluentSidebarWidthLeft = 2;
		private const int FluentSidebarWidthRight = 2;
		private const int ScenicHeaderHeight = 24;
		private const int ScenicSidebarWidthLeft = 0;
		private const int ScenicSidebarWidthRight = 0;
		private static readonly Point FluentOffsetFromButton = new Point(0, -15);

		#region Data Members

		Ribbon ribbon;
		bool visible = ApplicationMenu.DefaultVisible;
		Point offsetFromButton;
		ApplicationMenuFooterToolbar footerToolbar;
		UltraToolbarsDockArea footerDockArea;
		ApplicationMenuLeftArea toolAreaLeft;
		ApplicationMenuRightArea toolAreaRight;
		ApplicationMenuAgent menuAgent;

		ApplicationMenuButtonAccessibleObject     applicationMenuButtonAccessibilityObject;

		string                                 toolTipText = string.Empty;
		string                                 toolTipTextFormatted = string.Empty;
		string                                 toolTipTitle = string.Empty;
		private string keyTip;


		// Version Data Members
		//
		private int             toolsVersionLeft = -1;
		private int             toolsVersionRight = -1;

		#endregion // Data Members

		#region Constructors

		

		internal ApplicationMenu(Ribbon ribbon)
		{
			this.Initialize(ribbon);
		}

		#endregion // Constructors	


		#region Deserialization Ctor

		

		protected ApplicationMenu( SerializationInfo info, StreamingContext context )
		{
			SerializationInfoEnumerator pe = info.GetEnumerator();

			while( pe.MoveNext() )
			{
				SerializationEntry entry = pe.Current;

				switch ( entry.Name )
				{
					case "ToolTipText":
						this.toolTipText = (string)Utils.DeserializeProperty( entry, typeof( string ), this.toolTipText );
						break;
					case "ToolTipTextFormatted":
						this.toolTipTextFormatted = (string)Utils.DeserializeProperty( entry, typeof( string ), this.toolTipTextFormatted );
						break;
					case "ToolTipTitle":
						this.toolTipTitle = (string)Utils.DeserializeProperty( entry, typeof( string ), this.toolTipTitle );
						break;
					case "ToolAreaLeft":
						this.toolAreaLeft = (ApplicationMenuLeftArea)Utils.DeserializeProperty( entry, typeof( ApplicationMenuLeftArea ), this.toolAreaLeft );
						break;                        
					case "ToolAreaRight":
						this.toolAreaRight = (ApplicationMenuRightArea)Utils.DeserializeProperty( entry, typeof( ApplicationMenuRightArea ), this.toolAreaRight );
						break;                        
					case "FooterToolbar":
						this.footerToolbar = (ApplicationMenuFooterToolbar)Utils.DeserializeProperty( entry, typeof( ApplicationMenuFooterToolbar ), this.footerToolbar );
						break;                        
					case "KeyTip":
						this.keyTip = (string)Utils.DeserializeProperty( entry, typeof( string ), this.keyTip );
						break;
					case "Visible":
						this.visible = (bool)Utils.DeserializeProperty( entry, typeof( bool ), this.visible );
						break;                        
					case "Tag":
						this.DeserializeTag( entry );
						break;

				}
			}
		}

		#endregion Deserialization Ctor

		#region Properties

		#region Public Properties

		#region FooterToolbar

		/// <summary>
		/// Returns or sets the footer toolbar which, when set, will appear at the bottom of the application menu.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[
		LocalizedDescription("LD_ApplicationMenu_P_FooterToolbar")
		,LocalizedCategory("LC_Data")
		]
		public ApplicationMenuFooterToolbar FooterToolbar
		{
			get
			{
				if (null == this.footerToolbar)
				{
					this.footerToolbar = new ApplicationMenuFooterToolbar(this);
					this.footerToolbar.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
				}

				return this.footerToolbar;
			}
		}

		/// <summary>
		/// Returns true if the footer toolbar has been created.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasFooterToolbar
		{
			get { return null != this.footerToolbar; }
		}

		/// <summary>
		/// Indicates whether the property should be peristed.
		/// </summary>
		/// <returns>Returns true is the property is not at its default value.</returns>
		/// <seealso cref="FooterToolbar"/>
		public bool ShouldSerializeFooterToolbar()
		{
			return null != this.footerToolbar &&
				this.footerToolbar.ShouldSerialize();
		}

		/// <summary>
		/// Resets the property to its default value.
		/// </summary>
		/// <seealso cref="FooterToolbar"/>
		public void ResetFooterToolbar()
		{
			if (null != this.footerToolbar)
				this.footerToolbar.Reset();
		}

		#endregion FooterToolbar

		#region KeyTip

		/// <summary>
		/// Returns or sets the KeyTip.
		/// </summary>
		/// <remarks>
		/// <p class="body">This property enables you to specify the key(s) which correspond to the popup Key Tips for the <see cref="Ribbon.ApplicationMenu"/> button.</p>
		/// </remarks>
		[Localizable(true)]
		[DefaultValue(ApplicationMenu.DefaultKeyTip)]
		[LocalizedCategory("LC_Data")]
		[LocalizedDescription("LD_ApplicationMenu_P_KeyTip")]
		public string KeyTip
		{
			get
			{
				return this.keyTip;
			}
			set
			{
				ToolbarsManagerUtilities.ValidateKeyTip(ref value);

				if (value != this.keyTip)
				{
					this.keyTip = value;
					this.NotifyPropChange((Enum)PropertyIds.KeyTip);
				}
			}
		}

		#endregion // KeyTip

		#region Ribbon

		/// <summary>
		/// Returns the <see cref="Ribbon"/> instance to which the ApplicationMenu is associated.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Ribbon Ribbon
		{
			get { return this.ribbon; }
		}

		#endregion // Ribbon

		#region ToolAreaLeft

		/// <summary>
		/// Returns or sets the tool area within the application menu drop down where tools are placed on the left.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[
		LocalizedDescription("LD_ApplicationMenu_P_ToolAreaLeft")
		,LocalizedCategory("LC_Data")
		]
		public ApplicationMenuArea ToolAreaLeft
		{
			get
			{
				if (null == this.toolAreaLeft)
				{
					this.toolAreaLeft = new ApplicationMenuLeftArea(this);
					this.toolAreaLeft.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
				}
				return this.toolAreaLeft;
			}
		}

		/// <summary>
		///  Returns true if the left tool area has been created.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool HasToolAreaLeft
		{
			get { return null != this.toolAreaLeft; }
		}

		/// <summary>
		/// Indicates whether the property should be peristed.
		/// </summary>
		/// <returns>Returns true is the property is not at its default value.</returns>
		/// <seealso cref="ToolAreaLeft"/>
		public bool ShouldSerializeToolAreaLeft()
		{
			return null != this.toolAreaLeft &&
				this.toolAreaLeft.ShouldSerialize();
		}

		/// <summary>
		/// Resets the property to its default value.
		/// </summary>
		/// <seealso cref="ToolAreaLeft"/>
		public void ResetToolAreaLeft()
		{
			if (null != this.toolAreaLeft)
				this.toolAreaLeft.Reset();
		}

		#endregion ToolAreaLeft		

		#region ToolAreaRight

		/// <summary>
		/// Returns or sets the tool area within the application menu drop down where tools are placed on the right.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[LocalizedCategory("LC_Data")]
		[LocalizedDescription("LD_ApplicationMenu_P_ToolAreaRight")]
		public ApplicationMenuArea ToolAreaRight
		{
			get
			{
				if (null == this.toolAreaRight)
				{
					this.toolAreaRight = new ApplicationMenuRightArea(this);
					this.toolAreaRight.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
				}
				return this.toolAreaRight;
			}
		}

		/// <summary>
		/// Returns true if the right tool area has been created.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasToolAreaRight
		{
			get { return null != this.toolAreaRight; }
		}

		/// <summary>
		/// Indicates whether the property should be peristed.
		/// </summary>
		/// <returns>Returns true is the property is not at its default value.</returns>
		/// <seealso cref="ToolAreaRight"/>
		public bool ShouldSerializeToolAreaRight()
		{
			return null != this.toolAreaRight &&
				this.toolAreaRight.ShouldSerialize();
		}

		/// <summary>
		/// Resets the property to its default value.
		/// </summary>
		/// <seealso cref="ToolAreaRight"/>
		public void ResetToolAreaRight()
		{
			if (null != this.toolAreaRight)
				this.toolAreaRight.Reset();
		}

		#endregion ToolAreaRight		

		#region ToolTipTitle

		/// <summary>
		/// Returns or sets the title which appears in the tooltip.
		/// </summary>
		[LocalizedCategory("LC_Data")]
		[DefaultValue("")]
		[Localizable(true)]
		[LocalizedDescription("LD_ApplicationMenu_P_ToolTipTitle")]
		public string ToolTipTitle
		{
			get
			{
				return this.toolTipTitle;
			}
			set
			{
				if (value == null)
					value = string.Empty;

				if (this.toolTipTitle != value)
				{
					this.toolTipTitle = value;
					this.NotifyPropChange( PropertyIds.ToolTipTitle );
				}
			}
		}

		#endregion ToolTipTitle        

		#region ToolTipTextFormatted

		/// <summary>
		/// Returns or sets the formatted text which appears in the tooltip.
		/// </summary>				
		[Localizable(true)]
		[Editor("Infragistics.Win.FormattedLinkLabel.Design.FormattedTextUITypeEditor, Pelvalio.Win.v10.2.Design, Version=10.2.20102.2117, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
		[DefaultValue("")]
		[LocalizedDescription("LD_ApplicationMenu_P_ToolTipTextFormatted")]
		[LocalizedCategory("LC_Data")]
		public string ToolTipTextFormatted
		{
			get
			{
				return this.toolTipTextFormatted;
			}
			set
			{
				if (value == null)
					value = string.Empty;

				if (this.toolTipTextFormatted != value)
				{
					this.toolTipTextFormatted = value;
					this.NotifyPropChange( PropertyIds.ToolTipTextFormatted );
				}
			}
		}

		#endregion ToolTipTextFormatted

		#region ToolTipText

		/// <summary>
		/// Returns or sets the text which appears directly in the tooltip.
		/// </summary>		
		[LocalizedCategory("LC_Data")]
		[Localizable(true)]
		[LocalizedDescription("LD_ApplicationMenu_P_ToolTipText")]
		[DefaultValue("")]
		public string ToolTipText
		{
			get
			{
				return this.toolTipText;
			}
			set
			{
				if (value == null)
					value = string.Empty;

				if (this.toolTipText != value)
				{
					this.toolTipText = value;
					this.NotifyPropChange( PropertyIds.ToolTipText );
				}
			}
		}

		#endregion ToolTipText

		#region Visible

		/// <summary>
		/// Returns or sets the visibility for the application menu.
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_ApplicationMenu_P_Visible")]
		[DefaultValue(ApplicationMenu.DefaultVisible)]
		public bool Visible
		{
			get
			{
				return this.visible;
			}

			set
			{
				if (value != this.visible)
				{
					// Cannot hide the Ribbon's application menu if 
					// compatibility mode is on.
					//
					if (false == value)
					{
						if (this.Ribbon != null && this.Ribbon.ToolbarsManager != null && this.Ribbon.ToolbarsManager.EnforceOffice2007Resolution)
							throw new InvalidOperationException(SR.GetString("ChangeHideAppMenuWhenCompatibilityIsEnabled"));
					}

					this.visible = value;

					if (!this.visible)
						this.CloseDropDown();

					this.NotifyPropChange( PropertyIds.Visible );
				}
			}
		}

		internal bool VisibleResolved
		{
			get
			{
				return
					(this.ribbon != null && this.ribbon.VisibleResolved) && 
					(this.visible || (this.ribbon.ToolbarsManager != null && this.ribbon.ToolbarsManager.EnforceOffice2007Resolution)) &&
					!this.ribbon.Metrics.HideRibbonArea;
			}
		}
		#endregion Visible

		#endregion Public Properties

		#region Interanl Properties

		internal int HeaderHeight
		{
			get
			{
				switch (this.Ribbon.Style)
				{
					case RibbonStyle.Fluent:
						return ApplicationMenu.FluentHeaderHeight;
					case RibbonStyle.Scenic:
						if (null != this.Ribbon)
							return this.Ribbon.Metrics.TabItemAreaElementHeight;
						return ApplicationMenu.ScenicHeaderHeight;
				}

				return ApplicationMenu.FluentHeaderHeight;
			}
		}

		internal UltraToolbarsDockArea FooterDockArea
		{
			get
			{
				if (!this.IsOpen && !this.IsOpening)
					return this.footerDockArea;

				if (this.footerDockArea == null)
				{
					this.footerDockArea = new UltraToolbarsDockArea( (MenuAgentBase)this.MenuAgent );
					this.footerDockArea.OnlyShowToolbarListForTools = true;
					this.footerDockArea.ToolbarsManager			  = this.ribbon.ToolbarsManager;

					this.footerDockArea.AddToolbar( this.FooterToolbar, 0, 0 );
				}

				return this.footerDockArea;
			}
		}

		internal void ResetFooterDockArea()
		{
			this.footerDockArea = null;
		}

		internal bool IsMenuAgentCreated
		{
			get
			{ 
				return (null != this.menuAgent);
			}
		}

		internal bool IsOpening
		{
			get
			{
				if (this.menuAgent == null)
					return false;

				return this.menuAgent.IsOpening;
			}
		}

		/// <summary>
		/// Returns the rectangle of a drop down menu owned by a tool in the left tool area, based on the right tool area.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal Rectangle LeftAreaOwnedMenuDropDownRect
		{
			get 
			{			
				Rectangle rectToolAreaOwner = ((ApplicationMenuRightArea)this.ToolAreaRight).DisplayRect;
					
				if ( rectToolAreaOwner.IsEmpty )
					return Rectangle.Empty; 
						
				return new Rectangle( 
					rectToolAreaOwner.Left - 1, 
					rectToolAreaOwner.Top + 1, 
					rectToolAreaOwner.Width - 3, 
					rectToolAreaOwner.Height - 5);
			}
		}

		internal ApplicationMenuAgent MenuAgent
		{
			get
			{
				if ( this.menuAgent == null ) 
				{
					this.menuAgent = new ApplicationMenuAgent( this );
					this.RefreshDropDownContents();
				}
				return this.menuAgent;
			}
		}

		internal Point OffsetFromButton
		{
			get
			{
				switch (this.Ribbon.Style)
				{
					case RibbonStyle.Fluent:
						return ApplicationMenu.FluentOffsetFromButton;
					case RibbonStyle.Scenic:
						return this.offsetFromButton;
				}

				return ApplicationMenu.FluentOffsetFromButton;
			}
			set
			{
				this.offsetFromButton = value;
			}
		}

		internal int SidebarWidthLeft
		{
			get
			{
				switch (this.Ribbon.Style)
				{
					case RibbonStyle.Fluent:
						return ApplicationMenu.FluentSidebarWidthLeft;
					case RibbonStyle.Scenic:
						return ApplicationMenu.ScenicSidebarWidthLeft;
				}

				return ApplicationMenu.FluentSidebarWidthLeft;
			}
		}

		internal int SidebarWidthRight
		{
			get
			{
				switch (this.Ribbon.Style)
				{
					case RibbonStyle.Fluent:
						return ApplicationMenu.FluentSidebarWidthRight;
					case RibbonStyle.Scenic:
						return ApplicationMenu.ScenicSidebarWidthRight;
				}

				return ApplicationMenu.FluentSidebarWidthRight;
			}
		}

		#endregion // Interanl Properties

		#endregion // Properties

		#region Methods

		internal void BringIntoView( ToolBase tool )
		{
			if ( ! this.IsOpen )
			{
				this.MenuAgent.DropDown( );

				// If still not open then return.
				//
				if ( ! this.IsOpen )
					return;
			}

			// If the tool's owner is the toolbars manager then we can't bring it
			// into view within the menu since it's not part of the menu.
			//
			if ( tool.OwnerIsToolbarInternal )
				return;

			MenuItemBase menuItem = this.MenuAgent.GetMenuItemFromTool( tool );

			if ( null == menuItem ) 
				return;

			// If the provided tool is active then return.
			//
			if ( menuItem == this.MenuAgent.ActiveMenuItem )
				return;

			// If the menu item is inactive then activate it.
			//
			this.MenuAgent.ActivateMenuItem( menuItem );
		}


		#region IsOpen

		/// <summary>
		/// Indicates whether the dropdown is visible.
		/// </summary>		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool IsOpen
		{
			get 
			{
				if ( null == this.menuAgent )
					return false;
				else
					return this.menuAgent.IsOpen;
			}
		}

		#endregion // IsOpen

		#region Reset

		/// <summary>
		/// Resets all the settings for this application menu to their default values.
		/// </summary>
		public void Reset()
		{
			this.ResetTag();
			this.Visible = ApplicationMenu.DefaultVisible;
			this.ToolTipText = this.ToolTipTextFormatted = this.ToolTipTitle = string.Empty;
			this.ResetFooterToolbar();
			this.ResetToolAreaLeft();
			this.ResetToolAreaRight();
			this.KeyTip = ApplicationMenu.DefaultKeyTip;
		}

		#endregion Reset

		#region ShouldSerialize

		/// <summary>
		/// Indicates if this application menu has been modified from its default values
		/// </summary>
		/// <returns>Returns true if any setting is not at its default value.</returns>
		public bool ShouldSerialize()
		{
			return this.ShouldSerializeTag() ||
				this.visible != ApplicationMenu.DefaultVisible ||
				(null != toolTipText		   && toolTipText.Length > 0)			||
				(null != toolTipTextFormatted  && toolTipTextFormatted.Length > 0)  ||
				(null != toolTipTitle		   && toolTipTitle.Length > 0)			||
				this.ShouldSerializeFooterToolbar()							   ||
				this.ShouldSerializeToolAreaLeft()							   ||
				this.ShouldSerializeToolAreaRight() ||
				this.keyTip != ApplicationMenu.DefaultKeyTip;
		}
		#endregion //ShouldSerialize			

		#region CloseDropDown

		internal void CloseDropDown()
		{
			if (null != this.menuAgent)
				this.menuAgent.CloseDropDown(false);
		}
		#endregion // CloseDropDown

		#region DisconnectMergedItems
		
		internal void DisconnectMergedItems( )
		{
			if(this.HasToolAreaLeft)
				this.ToolAreaLeft.DisconnectMergedItems();

			if(this.HasToolAreaRight)
				this.ToolAreaRight.DisconnectMergedItems();

			if(this.HasFooterToolbar)
				this.FooterToolbar.DisconnectMergedItems();

		}        		
		#endregion // DisconnectMergedItems

		#region HookupAllSubObjects

		internal void HookupAllSubObjects()
		{
			if (null != this.footerToolbar)
				this.footerToolbar.HookupTools();

			if (null != this.toolAreaLeft)
				this.toolAreaLeft.HookupTools();

			if (null != this.toolAreaRight)
				this.toolAreaRight.HookupTools();
		}
		#endregion //HookupAllSubObjects			

		#region Initialize

		internal void Initialize( Ribbon ribbon )
		{
			this.ribbon = ribbon;

			if (null != this.footerToolbar)
				this.footerToolbar.Initialize( this );

			if (null != this.toolAreaLeft)				
				this.toolAreaLeft.Initialize( this );

			if (null != this.toolAreaRight)				
				this.toolAreaRight.Initialize( this );
		}
		#endregion //Initialize		

		#region IsAnyOtherToolOnMenuActive
		
		internal bool IsAnyOtherToolOnMenuActive( ToolBase excludeTool )
		{
			foreach ( ToolBase tool in this.ToolAreaLeft.Tools )
			{
				if ( ! tool.Equals( excludeTool ) && this.IsToolActive( tool ) )
					return true;
			}

			foreach ( ToolBase tool in this.ToolAreaRight.Tools )
			{
				if ( ! tool.Equals( excludeTool ) && this.IsToolActive( tool ) )
					return true;
			}

			foreach ( ToolBase tool in this.FooterToolbar.Tools )
			{
				if ( ! tool.Equals( excludeTool ) && this.IsToolActive( tool ) )
					return true;
			}

			return false;
		}


		#endregion // IsAnyOtherToolOnMenuActive

		#region MarkInheritedItems

		internal void MarkInheritedItems()
		{
			if (null != this.footerToolbar)
				this.footerToolbar.Inherited = true;
		}
		#endregion //MarkInheritedItems			

		#region MergeMdiChild

		internal void MergeMdiChild( ApplicationMenu childApplicationMenu )
		{
			this.ToolAreaLeft.MergeMdiChild( childApplicationMenu.ToolAreaLeft );

			this.ToolAreaRight.MergeMdiChild( childApplicationMenu.ToolAreaRight );
				
			this.FooterToolbar.MergeMdiChildToolbar( childApplicationMenu.FooterToolbar );
		}
		#endregion //MergeMdiChild			
        
		#region RefreshDropDownContents

		internal void RefreshDropDownContents()
		{			
			try 
			{
				MenuItemBase activeMenuItem = this.MenuAgent.ActiveMenuItem;

				// Create a copy of the array of the menu items so that the tools with
				// implement IMenuItemProvider and don't automatically remove self from
				// the tools collection after the menu item is created, aren't lost.
				//
				MenuItemBase[] oldMenuItems;

				oldMenuItems = this.MenuAgent.HasMenuItemsLeft ? (MenuItemBase[])this.MenuAgent.MenuItemsLeft.All : null;
				MenuItemBase[] oldMenuItemsLeft = oldMenuItems;

				oldMenuItems = this.MenuAgent.HasMenuItemsRight ? (MenuItemBase[])this.MenuAgent.MenuItemsRight.All : null;
				MenuItemBase[] oldMenuItemsRight = oldMenuItems;

				// Reinitialize the menu agent in case the default menu items 
				// visibility information changed.
				//
				this.MenuAgent.ReInitialize();

				this.AddMenuItemsToCollection(  this.MenuAgent.MenuItemsLeft, this.ToolAreaLeft.Tools, oldMenuItemsLeft);
				this.AddMenuItemsToCollection(  this.MenuAgent.MenuItemsRight, this.ToolAreaRight.Tools, oldMenuItemsRight);					

				this.toolsVersionLeft = this.ToolAreaLeft.Tools.Version;
				this.toolsVersionRight = this.toolAreaRight.Tools.Version;

				if ( this.IsOpen )
				{
					// If the active menu item got disposed then we need to activate another
					// menu item that matches old active menu item.
					//
					if ( null != activeMenuItem && null == this.MenuAgent.ActiveMenuItem )
					{
						foreach ( MenuItemBase menuItem in this.MenuAgent.MenuItemsLeft )
						{
							if ( menuItem.IsSameMenuItem( activeMenuItem ) )
							{
								menuItem.Activate( );
								break;
							}
						}

						foreach ( MenuItemBase menuItem in this.MenuAgent.MenuItemsRight )
						{
							if ( menuItem.IsSameMenuItem( activeMenuItem ) )
							{
								menuItem.Activate( );
								break;
							}
						}
					}

					this.MenuAgent.RecalculateDropdownSize( );
					this.MenuAgent.PopupControl.ControlElement.DirtyChildElements( true );
					this.MenuAgent.PopupControl.Update( );
				}
			}
			catch {}
		}

		#endregion // RefreshDropDownContents

		#region RefreshDropDownIfToolsWereChanged

		internal void RefreshDropDownIfToolsWereChanged()
		{
			int dummy;

			dummy = this.ToolAreaLeft.Tools.Count;
			dummy = this.ToolAreaRight.Tools.Count;

			if ( this.toolsVersionLeft != this.ToolAreaLeft.Tools.Version || 
				this.toolsVersionRight != this.ToolAreaRight.Tools.Version )
			{
				this.RefreshDropDownContents( );
			}
		}

		#endregion // RefreshDropDownIfToolsWereChanged

		#region ResetDropDownVersion

		internal void ResetDropDownVersion()
		{
			this.toolsVersionLeft = -1;
			this.toolsVersionRight = -1;
		}

		#endregion // ResetDropDownVersion       			

		#region AddMenuItemsToCollection
		/// <summary>
		/// Repopulates the menu items collection from the specified tools.
		/// </summary>
		/// <param name="menuItems">The menu items collection to populate.</param>
		/// <param name="tools">The tools for which menu items are created.</param>
		/// <param name="oldMenuItems">The menu items that existed before.</param>
		private void AddMenuItemsToCollection(  MenuItemsCollection menuItems, ToolsCollection tools, MenuItemBase[] oldMenuItems)
		{
			if (this.menuAgent == null)
				return;

			menuItems.Clear();

			ToolbarsManagerUtilities.PopulateMenuItemsCollection( menuItems, tools, oldMenuItems );
		}
		#endregion // AddMenuItemsToCollection		

		#region IsToolActive

		private bool IsToolActive( ToolBase tool )
		{
			if ( tool is PopupMenuTool )
			{
				if ( ((PopupMenuTool)tool).GetDrawAsActiveHelper( false ) )
					return true;
			}
			else
			{
				if ( tool.DrawAsActive )
				{
					MenuItemBase menuItem = this.MenuAgent.GetMenuItemFromTool( tool );

					if ( null == menuItem || menuItem.IsActive )
						return true;
				}			
			}		

			return false;
		}

		#endregion // IsToolActive

		#region IDeserializationCallback.OnDeserialization

		void IDeserializationCallback.OnDeserialization( Object sender )
		{
			if ( null != this.footerToolbar )
				this.footerToolbar.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );

			if ( null != this.toolAreaLeft )
				toolAreaLeft.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );

			if ( null != this.toolAreaRight )
				toolAreaRight.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
		}

		#endregion // IDeserializationCallback.OnDeserialization

		#region ISerializable.GetObjectData

		[SecurityPermission(SecurityAction.LinkDemand,Flags=SecurityPermissionFlag.SerializationFormatter)]
		void ISerializable.GetObjectData( System.Runtime.Serialization.SerializationInfo info, StreamingContext context )
		{
			if ( ! this.visible )
				Utils.SerializeProperty( info, "Visible", this.visible );

			if (this.keyTip != ApplicationMenu.DefaultKeyTip)
				Utils.SerializeProperty( info, "KeyTip", this.keyTip );

			if ( this.ShouldSerializeFooterToolbar() )
				Utils.SerializeProperty( info, "FooterToolbar", this.footerToolbar );

			if ( this.ShouldSerializeToolAreaLeft() )
				Utils.SerializeProperty( info, "ToolAreaLeft", this.toolAreaLeft );

			if ( this.ShouldSerializeToolAreaRight() )
				Utils.SerializeProperty( info, "ToolAreaRight", this.toolAreaRight );

			if ( null != this.toolTipText && this.toolTipText.Length > 0 )
				Utils.SerializeProperty( info, "ToolTipText", this.toolTipText );

			if ( null != this.toolTipTextFormatted && this.toolTipTextFormatted.Length > 0 )
				Utils.SerializeProperty( info, "ToolTipTextFormatted", this.toolTipTextFormatted );

			if ( null != this.toolTipTitle && this.toolTipTitle.Length > 0 )
				Utils.SerializeProperty( info, "ToolTipTitle", this.toolTipTitle );

			this.SerializeTag( info );
		}

		#endregion // ISerializable.GetObjectData

		#region IKeyTipProvider/Container Members

		bool IKeyTipProvider.Activate()
		{
			this.Ribbon.SetItemWithFocus(new RibbonItem(RibbonItemType.ApplicationMenu, this));
			this.MenuAgent.DropDown();

			return this.IsOpen;
		}

		ContentAlignment IKeyTipProvider.Alignment
		{
			get 
			{
				switch (this.Ribbon.Style)
				{
					case RibbonStyle.Fluent:
						return ContentAlignment.MiddleCenter;
					case RibbonStyle.Scenic:
						return ContentAlignment.TopLeft;
				}

				return ContentAlignment.MiddleCenter;
			}
		}

		string IKeyTipProvider.AutoGeneratePrefix
		{
			get { return null; }
		}

		string IKeyTipProvider.Caption
		{
			get { return null; }
		}

		bool IKeyTipProvider.DeactivateParentContainersOnActivate
		{
			get { return true; }
		}

		bool IKeyTipProvider.Equals(IKeyTipProvider provider)
		{
			return System.Object.ReferenceEquals(this, provider);
		}

		IKeyTipContainer IKeyTipProvider.GetContainer()
		{
			return this;
		}

		bool IKeyTipProvider.IsEnabled
		{
			get { return this.MenuAgent.OkToDropDown; }
		}

		bool IKeyTipProvider.IsVisible
		{
			get { return true; }
		}

		string IKeyTipProvider.KeyTipValue
		{
			get 
			{
				if (null != this.keyTip && this.keyTip.Length > 0)
					return this.keyTip;

				if (this.Ribbon.ToolbarsManager.AutoGenerateKeyTipsResolved)
					return SR.GetString("ApplicationMenuDefaultKeyTip");

				return null;
			}
		}

		Point IKeyTipProvider.Location
		{
			get 
			{
				UIElement elem = this.ribbon.ToolbarsManager.GetUIElement(typeof(ApplicationMenuButtonUIElementBase), null);
				if (elem == null)
					return Point.Empty;

				Rectangle bounds = elem.Control.RectangleToScreen(elem.Rect);
				return new Point((bounds.Left + bounds.Right) / 2, (bounds.Top + bounds.Bottom) / 2);
			}
		}

		char IKeyTipProvider.Mnemonic
		{
			get { return '\0'; }
		}

		void IKeyTipContainer.Deactivate()
		{
			this.MenuAgent.CloseDropDown(false, false);
		}

		IKeyTipProvider[] IKeyTipContainer.GetKeyTipProviders()
		{
			List<IKeyTipProvider> providers = new List<IKeyTipProvider>();

			if (!this.IsOpen)
			{
				providers.AddRange(this.ToolAreaLeft.Tools.GetKeyTipProviders());
				providers.AddRange(this.ToolAreaRight.Tools.GetKeyTipProviders());
			}
			else
			{
				foreach (MenuItemBase item in this.MenuAgent.MenuItemsLeft)
				{
					providers.AddRange(item.GetKeyTipProviders());
				}

				foreach (MenuItemBase item in this.MenuAgent.MenuItemsRight)
				{
					providers.AddRange(item.GetKeyTipProviders());
				}
			}

			providers.AddRange(this.FooterToolbar.Tools.GetKeyTipProviders());

			return providers.ToArray();
		}

		bool IKeyTipContainer.ReuseParentKeyTips
		{
			get { return false; }
		}

		#endregion // IKeyTipProvider/Container Members

		#region OnDispose

		/// <summary>
		/// Called when the instance is being disposed.
		/// </summary>
		protected override void OnDispose()
		{
			if ( null != this.footerToolbar )
			{
				this.footerToolbar.Dispose();
				this.footerToolbar.SubObjectPropChanged -= new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
			}

			if ( null != this.toolAreaLeft )
			{
				this.toolAreaLeft.Dispose();
				this.toolAreaLeft.SubObjectPropChanged -= new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
			}
			if ( null != this.toolAreaRight )
			{
				this.toolAreaRight.Dispose();
				this.toolAreaRight.SubObjectPropChanged -= new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
			}

			base.OnDispose();
		}

		#endregion // OnDispose

		#region OnSubObjectPropChanged

		/// <summary>
		/// Called when a sub object notifies the component of a property change. 
		/// </summary>
		/// <param name="propChange">Information about the change</param>
		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			PropertyIds propId;

			if ( propChange.Source == this.footerToolbar )							    
				propId = PropertyIds.FooterToolbar;
			else if ( propChange.Source == this.toolAreaLeft )
				propId = PropertyIds.ToolAreaLeft;				
			else if ( propChange.Source == this.toolAreaRight )
				propId = PropertyIds.ToolAreaRight;				
			else
				propId = (PropertyIds) (-1);

			this.NotifyPropChange( propId, propChange );
		}

		#endregion // OnSubObjectPropChanged
		/// <summary>
		/// Returns a String representation of the instance.
		/// </summary>
		/// <returns>An empty string.</returns>
		public override string ToString()
		{
			return string.Empty;
		}
		#endregion // Methods

		#region Accessibility Object
		/// <summary>
		/// Returns or sets the AccessibliObject that contains information about the application menu and allows it to be used by an accessibility application.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		[Browsable(false)]
		public AccessibleObject ApplicationMenuButtonAccessibilityObject
		{
			get
			{
				if (this.applicationMenuButtonAccessibilityObject == null)
					this.applicationMenuButtonAccessibilityObject = new ApplicationMenuButtonAccessibleObject( this );

				return this.applicationMenuButtonAccessibilityObject.AccessibleObject;
			}
		}

		/// <summary>
		/// Provides information about Accessiblity for the ApplicationMenu.
		/// </summary>
		public class ApplicationMenuButtonAccessibleObject : AccessibleObjectWrapper
		{
			#region Private Data
			private ApplicationMenu applicationMenu;
			#endregion
			/// <summary>
			/// Constructs a new AccessibleObject
			/// </summary>
			public ApplicationMenuButtonAccessibleObject( ApplicationMenu applicationMenu )
			{
				this.applicationMenu = applicationMenu;
			}

			#region Public Overrides

			#region Bounds
			/// <summary>
			/// Gets the location of the application menu button
			/// </summary>            
			public override Rectangle Bounds
			{
				get
				{
					Rectangle bounds = Rectangle.Empty;
					ApplicationMenuButtonUIElementBase element = this.ApplicationMenuButtonUIElement;
					if (element != null)
						bounds = element.Rect;

					Control container = this.Ribbon.RibbonContainer;
					if (container == null)
						return Rectangle.Empty;

					bounds = container.RectangleToScreen(bounds);
					return bounds;

				}
			}
			#endregion //Bounds

			#region GetChild
			/// <summary>
			/// Returns the accessible child at the specified index.
			/// </summary>
			/// <param name="index">The index of the child.</param>
			/// <returns>The accessible object of the open drop down, or null.</returns>
			public override AccessibleObject GetChild(int index)
			{
				if (this.ApplicationMenu.IsOpen && index == 0)
				{
					ApplicationMenuControl popupControl = this.ApplicationMenu.MenuAgent.PopupControl as ApplicationMenuControl;
					if (popupControl is ApplicationMenuControl)
						return ((Control)popupControl).AccessibilityObject;
				}

				return null;
			}
			#endregion //GetChild
			
			#region GetChildCount
			/// <summary>
			/// Returns the number of accessible children.
			/// </summary>
			/// <returns>1 when the drop down is open, otherwise 0.</returns>
			public override int GetChildCount()
			{
				if (this.ApplicationMenu.IsOpen)
					return 1;

				return 0;
			}
			#endregion //GetChildCount

			#region GetMarshallingControl
			/// <summary>
			/// Returns the control used to marshal calls to the user interface thread.
			/// </summary>
			/// <returns>The container of the toolbars manager, or null.</returns>
			protected override Control GetMarshallingControl()
			{
				UltraToolbarsManager manager = this.Ribbon.ToolbarsManager;
				if (manager == null)
					return null;

				return manager.DockWithinContainer;
			}
			#endregion // GetMarshallingControl

			#region Name
			/// <summary>
			///   Gets or sets the accessible name
			/// </summary>
			public override string Name
			{
				get
				{
					string name = base.Name;
					if (name != null && name.Length > 0)
						return name;

					return SR.GetString("AccessibleName_ApplicationMenuButton");
				}
				set
				{
					base.Name = value;
				}
			}
			#endregion //Name

			#region Navigate
			/// <summary>
			/// Navigate
			/// </summary>
			/// <param name="navdir">The direction to navigate.</param>
			/// <returns>The accessible object in the given direction, or null.</returns>
			public override AccessibleObject Navigate(AccessibleNavigation navdir)
			{
				switch (navdir)
				{
					case AccessibleNavigation.FirstChild:
						return GetChild(0);
					case AccessibleNavigation.LastChild:
						int childIndex = GetChildCount() - 1;
						if (childIndex < 0)
							return null;

						return GetChild(childIndex);
					case AccessibleNavigation.Up:
					case AccessibleNavigation.Down:
					case AccessibleNavigation.Left:
					case AccessibleNavigation.Right:
					case AccessibleNavigation.Next:
					case AccessibleNavigation.Previous:
						return this.Ribbon.Navigate(RibbonAccessibleChildItem.ApplicationMenu, navdir);
					default:
						return null;
				}
			}
			#endregion //Navigate


			#region Parent
			/// <summary>
			///  Parent
			/// </summary>
			public override AccessibleObject Parent
			{
				get{return this.Ribbon.AccessibilityObject;}
			}
			#endregion //Parent

			#region Role
			/// <summary>
			/// Gets the accessible role
			/// </summary>
			public override AccessibleRole Role
			{
				get 
				{
					return AccessibleRole.ButtonDropDownGrid;
				}
			}
			#endregion //Role

			#region State
			/// <summary>
			/// Gets the accessible state
			/// </summary>
			public override AccessibleStates State
			{
				get 
				{
					AccessibleStates accessibleState = AccessibleStates.None;
					if (null == this.ApplicationMenuButtonUIElement)
						accessibleState |= AccessibleStates.Invisible;
					else
						accessibleState |= AccessibleStates.Focusable;

					if (this.Ribbon != null && this.Ribbon.ItemWithFocus != null && this.Ribbon.ItemWithFocus.ItemType == RibbonItemType.ApplicationMenu)
						accessibleState |= AccessibleStates.Focused;

					return accessibleState;
				}
			}
			#endregion //State

			#endregion //Public Overrides

			private ApplicationMenuButtonUIElementBase ApplicationMenuButtonUIElement
			{
				get
				{
					return this.Ribbon.GetRibbonElement(typeof(ApplicationMenuButtonUIElementBase)) as ApplicationMenuButtonUIElementBase;
				}
			}

			private Ribbon Ribbon
			{
				get { return this.applicationMenu.Ribbon; }
			}

			/// <summary>
			/// Returns the application menu this accessible object represents.
			/// </summary>
			public ApplicationMenu ApplicationMenu
			{
				get { return this.applicationMenu; }
			}
		}
		#endregion //Accessibility Object
	}

}
