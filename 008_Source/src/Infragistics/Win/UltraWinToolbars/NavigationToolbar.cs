using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Shared.Serialization;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// A UI element controlled by <see cref="UltraToolbarsManager"/> that supports the tracking of <see cref="NavigationHistoryItem"/>s.
	/// </summary>
	[Serializable]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class NavigationToolbar : UltraToolbarBase
	{
		#region Constants
		internal const Int32 BUTTONAREA_HEIGHT						= 27;
		// There is some kind of rendering issue with the portion that's outside the glass
		// border (for the margin thereof), hence the extra width.
		//
		internal const Int32 BUTTONAREA_WIDTH						= 57;
		internal const Int32 BUTTONAREA_PADDING_BEFORE				= 3;		
		internal const Int32 BUTTONAREA_PADDING_ABOVE				= 4;
		internal const Int32 BUTTONAREA_PADDING_BELOW				= 3;

		internal const Int32 RECENTHISTORY_BUTTON_WIDTH				= 17;
		internal const Int32 RECENTHISTORY_BUTTON_HEIGHT			= 23;		
		internal const Int32 RECENTHISTORY_PADDING_AFTER			= 2;

		internal const DockedPosition NavigationToolbarDockedPosition = DockedPosition.Top;

		private const bool DefaultVisible							= false;
		private const int DefaultMaximumNavigationItems				= 10;
		#endregion Constants

		#region Instance variables

		private NavigationToolbarSettings			settings;
		private NavigationToolbarMenuSettings		menuSettings;

		private bool								visible;

		// The maximum number of items in the NavigationHistoryItem collections. This is
		// configurable via MaximumNavigationItems property.
		// 
		private int maximumNavigationItems					= 10;
		
		private UltraToolbarsManager				toolbarsManager;

		private List<NavigationHistoryItem>			backHistory;
		private List<NavigationHistoryItem>			forwardHistory;
		private NavigationHistoryItem				currentItem;

		private NavigationToolbarMenuAgent			menuAgent;

		private NavigationToolbarButtonAccessibleObject backButtonAccessibleObject;
		private NavigationToolbarButtonAccessibleObject forwardButtonAccessibleObject;
		private NavigationToolbarButtonAccessibleObject recentHistoryButtonAccessibleObject;
		#endregion Instance variables

		#region Constructor
		internal NavigationToolbar( UltraToolbarsManager manager )
		{
			this.toolbarsManager = manager;
		}
		#endregion Constructor

		#region Serialization Constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="NavigationToolbar"/> class.
		/// </summary>
		/// <param name="info"><see cref="SerializationInfo"/></param>
		/// <param name="context"><see cref="StreamingContext"/></param>
		protected NavigationToolbar( SerializationInfo info, StreamingContext context ) : base( info, context )
		{
			foreach ( SerializationEntry entry in info )
			{
				// Properties
				switch ( entry.Name )
				{
								
					case "MenuSettings":
						this.menuSettings = (NavigationToolbarMenuSettings) Utils.DeserializeProperty( entry, typeof(NavigationToolbarMenuSettings), this.menuSettings );
						break;						
					
					case "Settings":
						this.settings = (NavigationToolbarSettings) Utils.DeserializeProperty( entry, typeof(NavigationToolbarSettings), this.settings );
						break;
					case "Visible":
						this.Visible = (bool)Utils.DeserializeProperty( entry, typeof(bool), false );
						break;
					case "MaximumNavigationItems":
						this.maximumNavigationItems = (int)Utils.DeserializeProperty( entry, typeof(int), this.maximumNavigationItems );
						break;
				}
			}	// end of foreach...
		}

		#endregion Serialization Constructor

		#region BackHistoryInternal

		private List<NavigationHistoryItem> BackHistoryInternal
		{
			get
			{
				if ( null == this.backHistory )
					this.backHistory = new List<NavigationHistoryItem>( );

				return this.backHistory;
			}
		}

		#endregion // BackHistoryInternal

		#region FireBeforeNavigationEvent

        private bool FireBeforeNavigationEvent( NavigationHistoryItem newItem, NavigationSource source )
		{
			if ( null != this.ToolbarsManager )
			{
				BeforeNavigationEventArgs e = new BeforeNavigationEventArgs( this.currentItem, newItem, source );
				this.ToolbarsManager.FireEvent( ToolbarEventIds.BeforeNavigation, e );

				return e.Cancel;
			}

			return false;
		}

		#endregion // FireBeforeNavigationEvent

		#region FireAfterNavigationEvent

        private void FireAfterNavigationEvent( NavigationSource source )
		{
			if ( null != this.ToolbarsManager )
			{
				AfterNavigationEventArgs e = new AfterNavigationEventArgs( this.currentItem, source );
				this.ToolbarsManager.FireEvent( ToolbarEventIds.AfterNavigation, e );
			}
		}

		#endregion // FireAfterNavigationEvent

		#region ForwardHistoryInternal

		private List<NavigationHistoryItem> ForwardHistoryInternal
		{
			get
			{
				if ( null == this.forwardHistory )
					this.forwardHistory = new List<NavigationHistoryItem>( );

				return this.forwardHistory;
			}
		}

		#endregion // ForwardHistoryInternal

		#region MenuAgent

		private NavigationToolbarMenuAgent MenuAgent
		{
			get
			{
				if ( null == this.menuAgent )
					this.menuAgent = new NavigationToolbarMenuAgent( this.ToolbarsManager, this );

				return this.menuAgent;
			}
		}
		#endregion // MenuAgent

		#region IsRecentHistoryMenuShown

		internal bool IsRecentHistoryMenuShown
		{
			get
			{
				return null != this.menuAgent && this.menuAgent.IsOpen;
			}
		}

		#endregion // IsRecentHistoryMenuShown

		#region IsOnGlassArea

		// The Navigation toolbar area is not entirely on glass. Only the buttons are on the
		// glass area.
		// 
		internal bool IsOnGlassArea
		{
			get
			{
				UltraToolbarsDockArea dockArea = this.NavigationToolbarContainer;
				FormDisplayStyle formDisplayStyle = this.toolbarsManager.FormDisplayStyleResolved;

				return null != dockArea && this.toolbarsManager.IsGlassSupportedResolved
					&& this.VisibleResolved
					// If the form display style is StandardWithRibbon then we need to draw on the glass
					// regardless of whether the ribbon is maximized or not. There is no transition in this
					// case when it's maximized.
					// 
					&& (formDisplayStyle == FormDisplayStyle.StandardWithRibbon || dockArea != null && ((ISupportGlass)dockArea).HasTransparentRegion);
			}
		}

		#endregion // IsOnGlassArea

		#region NavigationToolbarContainer

		internal UltraToolbarsDockArea NavigationToolbarContainer
		{
			get
			{
				if ( null == this.toolbarsManager )
					return null;

				return this.toolbarsManager.GetValidDockArea( DockedPosition.Top );
			}
		}

		#endregion // NavigationToolbarContainer
	
		#region Public Properties

		#region BackButtonAccessibleObject

		/// <summary>
		/// Gets the AccessibleObject of the Back button.
		/// </summary>
		/// <seealso cref="NavigationHistoryItem"/>
		/// <seealso cref="BackHistory"/>
		/// <seealso cref="BackHistoryCount"/>
		/// <seealso cref="CanNavigateBack"/>
		/// <seealso cref="NavigateBack()"/>
		/// <seealso cref="ResetNavigationHistory"/>
		[Browsable( false )]
		public AccessibleObject BackButtonAccessibleObject
		{
			get
			{
				if ( null == this.backButtonAccessibleObject )
					this.backButtonAccessibleObject = new NavigationToolbarButtonAccessibleObject( this, NavigationToolbarButtonType.Back );

				return this.backButtonAccessibleObject.AccessibleObject;
			}
		}

		#endregion // BackButtonAccessibleObject
	
		#region BackHistory

		/// <summary>
		/// Gets the history of items that can be navigated to on the backwards direction.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// As the <see cref="NavigateBack()"/> method retraces the user's steps backwards, 
		/// they are added to a <see cref="ForwardHistory"/> collection that can be navigated 
		/// using the <see cref="NavigateForward()"/> method. Calling the <see cref="NavigateTo(NavigationHistoryItem)"/> 
		/// method clears the collection of history that can be navigated using calls to 
		/// the <see cref="NavigateForward()"/> method.
		/// </para>
		/// <para class="body">
		/// <b>Note: </b> The maximum number of items in this collection (the sum of the <see cref="BackHistoryCount"/> 
		/// and <see cref="ForwardHistoryCount"/> properties) can be controlled using the <see cref="MaximumNavigationItems"/> 
		/// property.
		/// </para>
		/// </remarks>
		/// <seealso cref="NavigationHistoryItem"/>
		/// <seealso cref="BackHistoryCount"/>
		/// <seealso cref="BackButtonAccessibleObject"/>
		/// <seealso cref="CanNavigateBack"/>
		/// <seealso cref="NavigateBack()"/>
		/// <seealso cref="ResetNavigationHistory"/>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public IEnumerable<NavigationHistoryItem> BackHistory
		{
			get
			{
				return this.BackHistoryInternal;
			}
		}

		#endregion // BackHistory

		#region BackHistoryCount

		/// <summary>
		/// Gets the number of items in the <see cref="BackHistory"/> collection.
		/// </summary>
		/// <seealso cref="NavigationHistoryItem"/>
		/// <seealso cref="BackHistory"/>
		/// <seealso cref="BackButtonAccessibleObject"/>
		/// <seealso cref="CanNavigateBack"/>
		/// <seealso cref="NavigateBack()"/>
		/// <seealso cref="ResetNavigationHistory"/>
		[Browsable( false )]
		public int BackHistoryCount
		{
			get
			{
				if ( null == this.backHistory )
					return 0;

				return this.backHistory.Count;
			}
		}

		#endregion // BackHistoryCount

		#region CanNavigateBack

		/// <summary>
		/// Gets a value indicating if the user can navigate to the previous page.
		/// </summary>
		/// <seealso cref="NavigationHistoryItem"/>
		/// <seealso cref="BackHistory"/>
		/// <seealso cref="BackHistoryCount"/>
		/// <seealso cref="BackButtonAccessibleObject"/>
		/// <seealso cref="ForwardHistory"/>
		/// <seealso cref="NavigateBack()"/>
		/// <seealso cref="ResetNavigationHistory"/>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool CanNavigateBack
		{
			get
			{
				return null != this.backHistory && this.backHistory.Count > 0;
			}
		}

		#endregion // CanNavigateBack

		#region CanNavigateForward

		/// <summary>
		/// Gets a value indicating if the user can navigate to the next page.
		/// </summary>
		/// <seealso cref="NavigationHistoryItem"/>
		/// <seealso cref="ForwardHistory"/>
		/// <seealso cref="ForwardHistoryCount"/>
		/// <seealso cref="ForwardButtonAccessibleObject"/>
		/// <seealso cref="BackHistory"/>
		/// <seealso cref="NavigateForward()"/>
		/// <seealso cref="ResetNavigationHistory"/>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool CanNavigateForward
		{
			get
			{
				return null != this.forwardHistory && this.forwardHistory.Count > 0;
			}
		}

		#endregion // CanNavigateForward

		#region CurrentItem

		/// <summary>
		/// Gets the <see cref="NavigationHistoryItem"/> that represents the currently navigated page. 
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// Calling the <see cref="NavigateTo(NavigationHistoryItem)"/> method sets the specified history 
		/// item to be the current page. The item returned by this property represents the current location 
		/// a user is at.
		/// </para>
		/// </remarks>
		/// <seealso cref="NavigationHistoryItem"/>
		/// <seealso cref="BackHistory"/>
		/// <seealso cref="BackHistoryCount"/>
		/// <seealso cref="BackButtonAccessibleObject"/>
		/// <seealso cref="CanNavigateBack"/>
		/// <seealso cref="NavigateTo(NavigationHistoryItem)"/>
		/// <seealso cref="NavigateBack()"/>
		/// <seealso cref="ResetNavigationHistory"/>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public NavigationHistoryItem CurrentItem
		{
			get
			{
				return this.currentItem;
			}
		}

		#endregion // CurrentItem

		#region ForwardButtonAccessibleObject

		/// <summary>
		/// Gets the AccessibleObject of the Forward button.
		/// </summary>
		/// <seealso cref="NavigationHistoryItem"/>
		/// <seealso cref="ForwardHistory"/>
		/// <seealso cref="ForwardHistoryCount"/>
		/// <seealso cref="CanNavigateForward"/>
		/// <seealso cref="NavigateForward()"/>
		/// <seealso cref="ResetNavigationHistory"/>
		[Browsable( false )]
		public AccessibleObject ForwardButtonAccessibleObject
		{
			get
			{
				if ( null == this.forwardButtonAccessibleObject )
					this.forwardButtonAccessibleObject = new NavigationToolbarButtonAccessibleObject( this, NavigationToolbarButtonType.Forward );

				return this.forwardButtonAccessibleObject.AccessibleObject;
			}
		}

		#endregion // ForwardButtonAccessibleObject
	
		#region ForwardHistory
	
		/// <summary>
		/// Gets the <see cref="NavigationHistoryItem"/> that represent the items that can be navigated on forward.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// As the <see cref="NavigateBack()"/> method retraces the user's steps backwards, they are 
		/// added to the <see cref="ForwardHistory"/> collection that can be navigated to using the 
		/// <see cref="NavigateForward()"/> method. Calling the <see cref="NavigateTo(NavigationHistoryItem)"/> 
		/// method clears the collection of history that can be navigated using calls to the 
		/// <see cref="NavigateForward()"/> method.
		/// </para>
		/// <para class="body">
		/// <b>Note: </b> The maximum number of items in this collection (the sum of the <see cref="BackHistoryCount"/> 
		/// and <see cref="ForwardHistoryCount"/> properties) can be controlled using the <see cref="MaximumNavigationItems"/> 
		/// property.
		/// </para>
		/// </remarks>
		/// <seealso cref="NavigationHistoryItem"/>
		/// <seealso cref="ForwardHistoryCount"/>
		/// <seealso cref="ForwardButtonAccessibleObject"/>
		/// <seealso cref="CanNavigateForward"/>
		/// <seealso cref="NavigateForward()"/>
		/// <seealso cref="ResetNavigationHistory"/>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public IEnumerable<NavigationHistoryItem> ForwardHistory
		{
			get
			{
				return this.ForwardHistoryInternal;
			}
		}

		#endregion // ForwardHistory

		#region ForwardHistoryCount

		/// <summary>
		/// Gets the number of items in the <see cref="ForwardHistory"/> collection.
		/// </summary>
		/// <seealso cref="NavigationHistoryItem"/>
		/// <seealso cref="ForwardButtonAccessibleObject"/>
		/// <seealso cref="CanNavigateForward"/>
		/// <seealso cref="NavigateForward()"/>
		/// <seealso cref="ResetNavigationHistory"/>
		[Browsable( false )]
		public int ForwardHistoryCount
		{
			get
			{
				if ( null == this.forwardHistory )
					return 0;

				return this.forwardHistory.Count;
			}
		}

		#endregion // ForwardHistoryCount

		#region MaximumNavigationItems

		/// <summary>
		/// Specified the maximum number of items returned by the <see cref="BackHistory"/> and <see cref="ForwardHistory"/> properties.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// This property specifies the maximum number of items returned by the 
		/// <see cref="BackHistory"/> and <see cref="ForwardHistory"/> properties 
		/// combined. The sum of the <see cref="BackHistoryCount"/> and <see cref="ForwardHistoryCount"/> 
		/// properties will never exceed the value of this property.
		/// </para>
		/// </remarks>
		/// <seealso cref="NavigationHistoryItem"/>
		/// <seealso cref="BackHistory"/>
		/// <seealso cref="BackHistoryCount"/>
		/// <seealso cref="ForwardHistory"/>
		/// <seealso cref="ForwardHistoryCount"/>
		[LocalizedDescription( "LD_NavigationToolbar_P_MaximumNavigationItems")]
		[LocalizedCategory( "LC_Behavior" )]
		[DefaultValue( 10 )]
		public int MaximumNavigationItems
		{
			get
			{
				return this.maximumNavigationItems;
			}
			set
			{
				if ( value != this.maximumNavigationItems )
				{
					this.maximumNavigationItems = value;
					this.TrimNavigationItems( );

					this.NotifyPropChange( PropertyIds.MaximumNavigationItems );
				}
			}
		}

		#endregion // MaximumNavigationItems

		#region MenuSettings
		/// <summary>
		/// Returns or sets an object that exposes properties and methods which can be used to customize the behavior and appearance of the Menu within this toolbar.
		/// </summary>
		[LocalizedDescription( "LD_NavigationToolbar_P_MenuSettings")]
		[LocalizedCategory("LC_Data")]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )] 
		public NavigationToolbarMenuSettings MenuSettings
		{
			get
			{
				if ( null == this.menuSettings )
				{
					this.menuSettings = new NavigationToolbarMenuSettings( this );
					this.menuSettings.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
				}

				return this.menuSettings;
			}
		}

		/// <summary>
		/// Indicates whether the property should be persisted.
		/// </summary>
		protected bool ShouldSerializeMenuSettings()
		{
			return null != this.menuSettings && this.menuSettings.ShouldSerialize();
		}

		/// <summary>
		/// Resets the property to its default value.
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced )]
		public void ResetMenuSettings()
		{
			if ( null != this.menuSettings )
				this.menuSettings.Reset();
		}
		#endregion MenuSettings

		#region RecentHistoryButtonAccessibleObject

		/// <summary>
		/// Gets the AccessibleObject of the Recent History button.
		/// </summary>
		/// <seealso cref="NavigationHistoryItem"/>
		/// <seealso cref="BackHistory"/>
		/// <seealso cref="BackHistoryCount"/>
		/// <seealso cref="ForwardHistory"/>
		/// <seealso cref="ForwardHistoryCount"/>
		/// <seealso cref="CanNavigateBack"/>
		/// <seealso cref="CanNavigateForward"/>
		/// <seealso cref="NavigateBack()"/>
		/// <seealso cref="NavigateForward()"/>
		/// <seealso cref="ResetNavigationHistory"/>
		[Browsable( false )]
		public AccessibleObject RecentHistoryButtonAccessibleObject
		{
			get
			{
				if ( null == this.recentHistoryButtonAccessibleObject )
					this.recentHistoryButtonAccessibleObject = new NavigationToolbarButtonAccessibleObject( this, NavigationToolbarButtonType.RecentHistory );

				return this.recentHistoryButtonAccessibleObject.AccessibleObject;
			}
		}

		#endregion // RecentHistoryButtonAccessibleObject
	
		#region Settings
		
		/// <summary>
		/// Returns or sets an object that exposes properties and methods which can be used to customize the behavior and appearance of this toolbar.
		/// </summary>
		[LocalizedDescription( "LD_NavigationToolbar_P_Settings")]
		[LocalizedCategory( "LC_Data" )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )] 
		public NavigationToolbarSettings Settings
		{
			get
			{
				if ( null == this.settings )
				{
					this.settings = new NavigationToolbarSettings( this );
					this.settings.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
				}

				return this.settings;
			}
		}

		/// <summary>
		/// Indicates whether the property should be persisted.
		/// </summary>
		protected bool ShouldSerializeSettings()
		{
			return null != this.settings && this.settings.ShouldSerialize();
		}

		/// <summary>
		/// Resets the property to its default value.
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced )]
		public void ResetSettings()
		{
			if ( null != this.settings )
				this.settings.Reset();
		}

		#endregion Settings

		#region Visible

		/// <summary>
		/// Returns or sets a value that indicates whether the tool is visible.
		/// </summary>
		[LocalizedDescription("LD_NavigationToolbar_P_Visible")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue( false )]
		public bool Visible
		{
			get
			{
				return this.visible;
			}
			set
			{
				if ( value != this.visible )
				{
					this.visible = value;

					UltraToolbarsDockArea container			= this.NavigationToolbarContainer;

					UltraToolbarsDockArea.ReparentContainedControls( (ToolsCollectionBase)this.Tools, this.visible, container );

					UltraToolbarsDockArea dockArea = this.NavigationToolbarContainer;

					if ( null != dockArea )
					{
						ISupportGlass supportGlass = this.NavigationToolbarContainer as ISupportGlass;

						if ( null != this.ToolbarsManager && this.ToolbarsManager.IsGlassSupportedResolved
							&& null != supportGlass )
						{
							supportGlass.UpdateTransparentRegion( );
							this.ToolbarsManager.RefreshGlass( );

							Form form = this.ToolbarsManager.DockWithinContainer as Form;

							if ( null != form && form.IsHandleCreated )
							{
								// SWP_FRAMECHANGED | SWP_NOACTIVATE | SWP_NOOWNERZORDER | SWP_NOMOVE | SWP_NOSIZE | SWP_NOZORDER
								NativeWindowMethods.SetWindowPosApi( form.Handle, IntPtr.Zero, 0, 0, 0, 0,
									0x0237 );
							}
						}
					}

					this.NotifyPropChange( PropertyIds.Visible );
				}
			}
		}

		/// <summary>
		/// Returns true if the <see cref="Visible"/> property should be persisted.
		/// </summary>
		protected bool ShouldSerializeVisible()
		{ 
			return this.visible;
		}

		#endregion // Visible

		#endregion Public Properties

		#region Methods
		#region Private/Internal

		#region Resolve buttons appearance


		private void ResolveBackButtonAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps, RoleState state )
		{
			switch ( state )
			{
				case RoleState.Normal:
				{
					if ( this.Settings.HasBackButtonAppearance )
						this.Settings.BackButtonAppearance.MergeData( ref appearance, ref requestedProps );
					break;
				}
				case RoleState.HotTracked:
				{
					if ( this.Settings.HasBackButtonHotTrackedAppearance )
						this.Settings.BackButtonHotTrackedAppearance.MergeData( ref appearance, ref requestedProps );
					break;
				}
				case RoleState.Pressed:
				{
					if ( this.Settings.HasBackButtonPressedAppearance )
						this.Settings.BackButtonPressedAppearance.MergeData( ref appearance, ref requestedProps );
					break;
				}				
			}
		}

		private void ResolveBackButtonAppearanceDefaults( ref AppearanceData appearance, ref AppearancePropFlags requestedProps, RoleState state )
		{
			switch ( state )
			{
				case RoleState.Normal:
				{
					if ( ! appearance.HasPropertyBeenSet(AppearancePropFlags.ImageBackground)
						&& 0 != ( AppearancePropFlags.ImageBackground & requestedProps ) )
					{
						appearance.ImageBackground = this.ToolbarsManager.GetNavigationButtonImage( NavigationToolbarButtonType.Back, false, false, true );

						requestedProps &= ~( AppearancePropFlags.ImageBackground );
					}
					if ( ! appearance.HasPropertyBeenSet(AppearancePropFlags.ImageBackgroundDisabled)
						&& 0 != ( AppearancePropFlags.ImageBackgroundDisabled & requestedProps ) )
					{
						appearance.ImageBackgroundDisabled = this.ToolbarsManager.GetNavigationButtonImage( NavigationToolbarButtonType.Back, false, false, false );

						requestedProps &= ~( AppearancePropFlags.ImageBackgroundDisabled );
					}
					break;
				}
				case RoleState.HotTracked:
				{
					if ( ! appearance.HasPropertyBeenSet(AppearancePropFlags.ImageBackground)
						&& 0 != ( AppearancePropFlags.ImageBackground & requestedProps ) )
					{
						appearance.ImageBackground = this.ToolbarsManager.GetNavigationButtonImage( NavigationToolbarButtonType.Back, true, false, true );

						requestedProps &= ~( AppearancePropFlags.ImageBackground );
					}
					break;
				}
				case RoleState.Pressed:
				{
					if ( ! appearance.HasPropertyBeenSet(AppearancePropFlags.ImageBackground)
						&& 0 != ( AppearancePropFlags.ImageBackground & requestedProps ) )
					{
						appearance.ImageBackground = this.ToolbarsManager.GetNavigationButtonImage( NavigationToolbarButtonType.Back, false, true, true );

						requestedProps &= ~( AppearancePropFlags.ImageBackground );
					}
					break;
				}
			}

			if ( ! appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor)
				&& 0 != ( AppearancePropFlags.BackColor & requestedProps ) )
			{
				appearance.BackColor = Color.Transparent;

				requestedProps &= ~( AppearancePropFlags.BackColor );
			}
			if ( ! appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor)
				&& 0 != ( AppearancePropFlags.BorderColor & requestedProps ) )
			{
				appearance.BorderColor = Color.Transparent;

				requestedProps &= ~( AppearancePropFlags.BorderColor );
			}
		}

		private void ResolveForwardButtonAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps, RoleState state )
		{
			switch ( state )
			{
				case RoleState.Normal:
				{
					if ( this.Settings.HasForwardButtonAppearance )
						this.Settings.ForwardButtonAppearance.MergeData( ref appearance, ref requestedProps );
					break;
				}
				case RoleState.HotTracked:
				{
					if ( this.Settings.HasForwardButtonHotTrackedAppearance )
						this.Settings.ForwardButtonHotTrackedAppearance.MergeData( ref appearance, ref requestedProps );
					break;
				}
				case RoleState.Pressed:
				{
					if ( this.Settings.HasForwardButtonPressedAppearance )
						this.Settings.ForwardButtonPressedAppearance.MergeData( ref appearance, ref requestedProps );
					break;
				}				
			}
		}

		private void ResolveForwardButtonAppearanceDefaults( ref AppearanceData appearance, ref AppearancePropFlags requestedProps, RoleState state )
		{
			switch ( state )
			{
				case RoleState.Normal:
				{
					if ( ! appearance.HasPropertyBeenSet(AppearancePropFlags.ImageBackground)
						&& 0 != ( AppearancePropFlags.ImageBackground & requestedProps ) )
					{
						appearance.ImageBackground = this.ToolbarsManager.GetNavigationButtonImage( NavigationToolbarButtonType.Forward, false, false, true );

						requestedProps &= ~( AppearancePropFlags.ImageBackground );
					}
					if ( ! appearance.HasPropertyBeenSet(AppearancePropFlags.ImageBackgroundDisabled)
						&& 0 != ( AppearancePropFlags.ImageBackgroundDisabled & requestedProps ) )
					{
						appearance.ImageBackgroundDisabled = this.ToolbarsManager.GetNavigationButtonImage( NavigationToolbarButtonType.Forward, false, false, false );

						requestedProps &= ~( AppearancePropFlags.ImageBackgroundDisabled );
					}
					break;
				}
				case RoleState.HotTracked:
				{
					if ( ! appearance.HasPropertyBeenSet(AppearancePropFlags.ImageBackground)
						&& 0 != ( AppearancePropFlags.ImageBackground & requestedProps ) )
					{
						appearance.ImageBackground = this.ToolbarsManager.GetNavigationButtonImage( NavigationToolbarButtonType.Forward, true, false, true );

						requestedProps &= ~( AppearancePropFlags.ImageBackground );
					}
					break;
				}
				case RoleState.Pressed:
				{
					if ( ! appearance.HasPropertyBeenSet(AppearancePropFlags.ImageBackground)
						&& 0 != ( AppearancePropFlags.ImageBackground & requestedProps ) )
					{
						appearance.ImageBackground = this.ToolbarsManager.GetNavigationButtonImage( NavigationToolbarButtonType.Forward, false, true, true );

						requestedProps &= ~( AppearancePropFlags.ImageBackground );
					}
					break;
				}
			}

			if ( ! appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor)
				&& 0 != ( AppearancePropFlags.BackColor & requestedProps ) )
			{
				appearance.BackColor = Color.Transparent;

				requestedProps &= ~( AppearancePropFlags.BackColor );
			}
			if ( ! appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor)
				&& 0 != ( AppearancePropFlags.BorderColor & requestedProps ) )
			{
				appearance.BorderColor = Color.Transparent;

				requestedProps &= ~( AppearancePropFlags.BorderColor );
			}
		}

		#endregion // Resolve buttons appearance

		#region TrimNavigationItems

		private void TrimNavigationItems( )
		{
			int items = ( null != this.backHistory ? this.backHistory.Count : 0 ) + ( null != this.forwardHistory ? this.forwardHistory.Count : 0 );

			int currentItems = items + ( null != this.currentItem ? 1 : 0 );

			if ( currentItems <= this.maximumNavigationItems )
				return;

			if ( null == this.backHistory )
				return;

			for ( int i = ( currentItems - this.maximumNavigationItems ); i > 0 && this.backHistory.Count > 0; i-- )
				this.backHistory.RemoveAt( 0 );
		}

		#endregion // TrimNavigationItems

		#region CloseRecentHistoryMenu

		internal void CloseRecentHistoryMenu( )
		{
			if ( null == this.menuAgent || ! this.menuAgent.IsOpen )
				return;

			this.menuAgent.CloseDropDown( false );
		}

		#endregion // CloseRecentHistoryMenu

		#region NavigateBackInternal

		internal void NavigateBackInternal( int numPlaces, bool fireEvents, NavigationSource source )
		{
			if ( fireEvents )
			{
				int newIndex = numPlaces > this.BackHistoryInternal.Count - 1 ? 0 : this.BackHistoryInternal.Count - numPlaces;

				NavigationHistoryItem newItem = this.BackHistoryInternal[newIndex];

				if ( this.FireBeforeNavigationEvent( newItem, source ) )
					return;
			}

			this.ForwardHistoryInternal.Insert( 0, this.currentItem );

			for ( int i = 0; i < numPlaces; i++ )
			{
				if ( this.BackHistoryInternal.Count <= 1 )
					break;

				if ( i < numPlaces - 1 )
				{
					NavigationHistoryItem tmp = this.BackHistoryInternal[this.BackHistoryInternal.Count - 1];

					this.BackHistoryInternal.Remove( tmp );
					this.ForwardHistoryInternal.Insert( 0, tmp );
				}
			}

			this.currentItem = this.BackHistoryInternal[this.BackHistoryInternal.Count - 1];

			this.BackHistoryInternal.Remove( this.currentItem );


			UIElement element = this.UIElement;
			
			if ( null != element )
				element.DirtyChildElements( );


			if ( fireEvents )
				this.FireAfterNavigationEvent( source );
		}

		#endregion // NavigateBackInternal

		#region NavigateForwardInternal

		internal void NavigateForwardInternal( int numPlaces, bool fireEvents, NavigationSource source )
		{
			if ( fireEvents )
			{
				int newIndex = Math.Min( numPlaces, this.ForwardHistoryInternal.Count ) - 1;

				NavigationHistoryItem newItem = this.ForwardHistoryInternal[newIndex];

				if ( this.FireBeforeNavigationEvent( newItem, source ) )
					return;
			}


			this.BackHistoryInternal.Add ( this.currentItem );
			
			for ( int i = 0; i < numPlaces; i++ )
			{
				if ( this.ForwardHistoryInternal.Count <= 1 )
					break;

				if ( i < numPlaces - 1 )
				{
					NavigationHistoryItem tmp = this.ForwardHistoryInternal[0];

					this.ForwardHistoryInternal.Remove( tmp );
					this.BackHistoryInternal.Add( tmp );
				}
			}

			this.currentItem = this.ForwardHistoryInternal[0];

			this.ForwardHistoryInternal.Remove( this.currentItem );


			UIElement element = this.UIElement;
			
			if ( null != element )
				element.DirtyChildElements( );


			if ( fireEvents )
				this.FireAfterNavigationEvent( source );
		}

		#endregion // NavigateForwardInternal

		#region RefreshGlass

		internal void RefreshGlass( )
		{
			ISupportGlass supportGlass = this.NavigationToolbarContainer as ISupportGlass;

			if ( null != supportGlass )
				supportGlass.UpdateTransparentRegion( );

			UIElement element = this.UIElement;

			if ( null != element )
				element.DirtyChildElements( );
		}
		#endregion // RefreshGlass

		#region ResolveNavigationButtonAppearance

		internal void ResolveNavigationButtonAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps, RoleState state, NavigationToolbarButtonType buttonType )
		{
			ResolutionOrderInfo order = StyleUtils.GetResolutionOrder( this.ToolbarsManager );

			StyleUtils.Role roleToUse;

			switch ( buttonType )
			{
				case NavigationToolbarButtonType.Back:
					
					roleToUse = StyleUtils.Role.NavigationToolbarBackButton;

					break;
				case NavigationToolbarButtonType.Forward:
					
					roleToUse = StyleUtils.Role.NavigationToolbarForwardButton;

					break;
				default:

					roleToUse = StyleUtils.Role.NavigationToolbarBackButton;
					
					break;
			}

			UIRole role = StyleUtils.GetRole( this.ToolbarsManager, roleToUse	);

			if ( order.UseStyleBefore && null != role )
				role.ResolveAppearance( ref appearance, ref requestedProps, state );

			if ( order.UseControlInfo )
			{
				switch ( buttonType )
				{
					case NavigationToolbarButtonType.Back:
						this.ResolveBackButtonAppearance( ref appearance, ref requestedProps, state );
						break;
					case NavigationToolbarButtonType.Forward:
						this.ResolveForwardButtonAppearance( ref appearance, ref requestedProps, state );
						break;
				}
			}

			if ( order.UseStyleAfter && null != role )
				role.ResolveAppearance( ref appearance, ref requestedProps, state );

			switch ( buttonType )
			{
				case NavigationToolbarButtonType.Back:

					this.ResolveBackButtonAppearanceDefaults( ref appearance, ref requestedProps, state );

					break;
				case NavigationToolbarButtonType.Forward:

					this.ResolveForwardButtonAppearanceDefaults( ref appearance, ref requestedProps, state );

					break;
			}
		}
		#endregion // ResolveNavigationButtonAppearance

		#region ResolveNavigationButtonAreaAppearance

		internal void ResolveNavigationButtonAreaAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			ResolutionOrderInfo order = StyleUtils.GetResolutionOrder( this.ToolbarsManager );

			UIRole role					= StyleUtils.GetRole( this.ToolbarsManager, StyleUtils.Role.NavigationToolbarButtonArea );

			if ( order.UseStyleBefore && null != role )
				role.ResolveAppearance( ref appearance, ref requestedProps, RoleState.Normal );

			if ( order.UseControlInfo && this.Settings.HasButtonAreaAppearance )
				this.Settings.ButtonAreaAppearance.MergeData( ref appearance, ref requestedProps );

			if ( order.UseStyleAfter && null != role )
				role.ResolveAppearance( ref appearance, ref requestedProps, RoleState.Normal );

			if ( ! appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor)
				&& 0 != ( AppearancePropFlags.BackColor & requestedProps ) )
			{
				appearance.BackColor = Color.Transparent;

				requestedProps &= ~( AppearancePropFlags.BackColor );
			}
			if ( ! appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor)
				&& 0 != ( AppearancePropFlags.BorderColor & requestedProps ) )
			{
				appearance.BorderColor = Color.Transparent;

				requestedProps &= ~( AppearancePropFlags.BorderColor );
			}
			if ( ! appearance.HasPropertyBeenSet(AppearancePropFlags.ImageBackground)
				&& 0 != ( AppearancePropFlags.ImageBackground & requestedProps ) )
			{
				appearance.ImageBackground = this.ToolbarsManager.NavigationToolbarButtonAreaImage;

				requestedProps &= ~( AppearancePropFlags.ImageBackground );
			}
		}
		#endregion // ResolveNavigationButtonAreaAppearance

		#region ResolveRecentHistoryButtonAppearance

		internal void ResolveRecentHistoryButtonAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps, RoleState state, bool enabled )
		{
			ResolutionOrderInfo order = StyleUtils.GetResolutionOrder( this.ToolbarsManager );

			UIRole role					= StyleUtils.GetRole( this.ToolbarsManager, StyleUtils.Role.NavigationToolbarRecentHistoryButton );

			if ( order.UseStyleBefore && null != role )
				role.ResolveAppearance( ref appearance, ref requestedProps, state );

			if ( order.UseControlInfo )
			{
				switch ( state )
				{
					case RoleState.Normal:
						if ( this.Settings.HasRecentHistoryButtonAppearance )
							this.Settings.RecentHistoryButtonAppearance.MergeData( ref appearance, ref requestedProps );
						break;
					case RoleState.HotTracked:
						if ( this.Settings.HasRecentHistoryButtonHotTrackedAppearance )
							this.Settings.RecentHistoryButtonHotTrackedAppearance.MergeData( ref appearance, ref requestedProps );
						break;
					case RoleState.Pressed:
						if ( this.Settings.HasRecentHistoryButtonPressedAppearance )
							this.Settings.RecentHistoryButtonPressedAppearance.MergeData( ref appearance, ref requestedProps );
						break;
				}
			}

			if ( order.UseStyleAfter && null != role )
				role.ResolveAppearance( ref appearance, ref requestedProps, state );

			if ( ! appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor)
				&& 0 != ( AppearancePropFlags.BackColor & requestedProps ) )
			{
				appearance.BackColor = Color.Transparent;

				requestedProps &= ~( AppearancePropFlags.BackColor );
			}

			if ( ! appearance.HasPropertyBeenSet(AppearancePropFlags.Image)
				&& 0 != ( AppearancePropFlags.Image & requestedProps ) )
			{
				appearance.Image = this.ToolbarsManager.GetNavigationButtonImage( NavigationToolbarButtonType.RecentHistory, state == RoleState.HotTracked, state == RoleState.Pressed, enabled );

				requestedProps &= ~( AppearancePropFlags.Image );
			}

			if ( ! appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientStyle)
				&& 0 != ( AppearancePropFlags.BackGradientStyle & requestedProps ) )
			{
				appearance.BackGradientStyle = GradientStyle.None;

				requestedProps &= ~( AppearancePropFlags.BackGradientStyle );
			}
		}
		#endregion // ResolveRecentHistoryButtonAppearance

		#region ResolveRecentHistoryMenuItemAppearance

		internal void ResolveRecentHistoryMenuItemAppearance( NavigationToolbarListMenuItem item, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool drawAsActive )
		{
			UIRole role = StyleUtils.GetRole( this.ToolbarsManager, StyleUtils.Role.NavigationToolbarRecentHistoryMenuItem );

			PopupItemInfo popupItemInfo = PopupItemInfo.NavigationMenuItem;

			if ( drawAsActive )
				popupItemInfo |= PopupItemInfo.Active;

			if ( this.CurrentItem == item.NavigationItem )
				popupItemInfo |= PopupItemInfo.Selected;

			if ( null != this.backHistory && this.backHistory.Contains( item.NavigationItem ) )
			{
				popupItemInfo |= PopupItemInfo.NavigationMenuItemBack;
			}
			else if ( null != this.forwardHistory && this.forwardHistory.Contains( item.NavigationItem ) )
			{
				popupItemInfo |= PopupItemInfo.NavigationMenuItemForward;
			}

			this.ToolbarsManager.ResolvePopupItemAppearance( null, role, ref appearance,
											ref requestedProps, item.MenuAgent.UIRole, popupItemInfo );
		}
		#endregion // ResolveRecentHistoryMenuItemAppearance

		#region ResolveRecentHistoryMenuItemAppearance

		internal void ResolveRecentHistoryMenuItemAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps, PopupItemInfo popupInfo )
		{
			bool active					= 0 != ( popupInfo & PopupItemInfo.Active );
			bool selected				= 0 != ( popupInfo & PopupItemInfo.Selected );
			bool navigationMenuItem		= 0 != ( popupInfo & PopupItemInfo.NavigationMenuItem );
			bool back					= 0 != ( popupInfo & PopupItemInfo.NavigationMenuItemBack );
			bool forward				= 0 != ( popupInfo & PopupItemInfo.NavigationMenuItemForward );

			if ( ! navigationMenuItem )
				return;

			if ( active )
			{
				if ( ! appearance.HasPropertyBeenSet(AppearancePropFlags.Image)
					&& 0 != ( AppearancePropFlags.Image & requestedProps )
					&& null != this.ToolbarsManager )
				{
					if ( back )
					{
						appearance.Image = this.ToolbarsManager.GetRecentHistoryImage( RecentHistoryImageType.Back );

						requestedProps &= ~( AppearancePropFlags.Image );
					}
					else if ( forward )
					{
						appearance.Image = this.ToolbarsManager.GetRecentHistoryImage( RecentHistoryImageType.Forward	);

						requestedProps &= ~( AppearancePropFlags.Image );
					}
				}

				if ( this.MenuSettings.HasHotTrackAppearance )
					this.MenuSettings.HotTrackAppearance.MergeData(ref appearance, ref requestedProps );
			}

			if ( selected )
			{
				if ( ! appearance.HasPropertyBeenSet(AppearancePropFlags.Image)
					&& 0 != ( AppearancePropFlags.Image & requestedProps )
					&& null != this.ToolbarsManager )
				{
					appearance.Image = this.ToolbarsManager.GetRecentHistoryImage( RecentHistoryImageType.Selected );

					requestedProps &= ~( AppearancePropFlags.Image );
				}

				if ( null != this.menuSettings && this.menuSettings.HasPressedAppearance )
					this.menuSettings.PressedAppearance.MergeData(ref appearance, ref requestedProps );
			}

			if ( null != this.menuSettings && this.menuSettings.HasAppearance )
				this.menuSettings.Appearance.MergeData( ref appearance, ref requestedProps );
		}
		#endregion // ResolveRecentHistoryMenuItemAppearance

		#region SetCurrentItem

		internal void SetCurrentItem( NavigationHistoryItem item, NavigationToolbarMenuItemType itemType, NavigationSource source )
		{
			if ( item == this.CurrentItem )
				return;

			int numPlaces = 0;

			switch ( itemType )
			{
				case NavigationToolbarMenuItemType.Back:

					numPlaces = this.BackHistoryInternal.Count - this.BackHistoryInternal.IndexOf( item );
					if ( numPlaces > 0 )
					{
						if ( this.FireBeforeNavigationEvent( item, source ) )
							return;

						this.NavigateBackInternal( numPlaces, false, source );
					}
					else
						return;
					
					break;
				case NavigationToolbarMenuItemType.Forward:

					numPlaces = this.ForwardHistoryInternal.IndexOf( item ) + 1;
					if ( numPlaces > 0 )
					{
						if ( this.FireBeforeNavigationEvent( item, source ) )
							return;

						this.NavigateForwardInternal( numPlaces, false, source );
					}
					else
						return;
					
					break;
				case NavigationToolbarMenuItemType.Current:
					return;
				default:
					return;
			}

			this.FireAfterNavigationEvent( source );
		}

		#endregion // SetCurrentItem

		#region ShowRecentHistoryMenu

		internal void ShowRecentHistoryMenu( Rectangle recentHistoryButtonRect )
		{
			if ( ! this.CanNavigateBack && ! this.CanNavigateForward )
				return;

			this.MenuAgent.MenuItems.Clear( );

			for ( int i = this.ForwardHistoryInternal.Count - 1; i >= 0; i-- )
			{
				NavigationHistoryItem item = this.ForwardHistoryInternal[i];

				this.MenuAgent.MenuItems.Add( new NavigationToolbarListMenuItem( item, this, NavigationToolbarMenuItemType.Forward ) );
			}

			this.MenuAgent.MenuItems.Add( new NavigationToolbarListMenuItem( this.CurrentItem, this, NavigationToolbarMenuItemType.Current ) );

			for ( int i = this.BackHistoryInternal.Count - 1; i >= 0; i-- )
			{
				NavigationHistoryItem item = this.BackHistoryInternal[i];

				this.MenuAgent.MenuItems.Add( new NavigationToolbarListMenuItem( item, this, NavigationToolbarMenuItemType.Back ) );
			}

			Control container = ToolbarsManager.DockWithinContainer;
			Rectangle screenRect = container.RectangleToScreen( this.UIElement.Rect );
			Point recentHistoryLocation = new Point( screenRect.Left, screenRect.Bottom );

			this.MenuAgent.DropDown( container, recentHistoryLocation, Rectangle.Empty,
				DropDownPosition.BelowExclusionRect, false, true,
				false
				// In RTL mode popup menus are normally right aligned, however for the navigation
				// toolbar we want to keep them left aligned, exactly same as in LTR mode.
				// 
				,true );
		}
		#endregion // ShowRecentHistoryMenu

		#endregion Private/Internal

		#region Public

		#region InitializeHistory

		/// <summary>
		/// Initializes the navigation history.
		/// </summary>
		/// <param name="backHistory"><see cref="BackHistory"/> navigation items</param>
		/// <param name="forwardHistory"><see cref="ForwardHistory"/> navigation items</param>
		/// <param name="currentItem"><see cref="CurrentItem"/> </param>
		/// <remarks>
		/// <para class="body">
		/// This method can be used to initialize the navigation history collections and the 
		/// current item (<see cref="CurrentItem"/> property). The items in the <paramref name="backHistory"/> 
		/// array are initialized as the back history in the order in which they appear in 
		/// the array. Similarly, the items in the <paramref name="forwardHistory"/> array are initialized 
		/// as the forward history in the order in which they appear in the array.
		/// </para>
		/// <para class="body">
		/// <b>Note:</b> <paramref name="currentItem"/> cannot be null.
		/// </para>
		/// </remarks>
		public void InitializeHistory( NavigationHistoryItem[] backHistory, NavigationHistoryItem[] forwardHistory, NavigationHistoryItem currentItem )
		{
			if ( null == currentItem )
				throw new ArgumentNullException( "currentItem" );

			if ( null != backHistory && backHistory.Length > 0 )
				this.backHistory = new List<NavigationHistoryItem>( backHistory );

			this.currentItem = currentItem;

			if ( null != forwardHistory && forwardHistory.Length > 0 )
				this.forwardHistory = new List<NavigationHistoryItem>( forwardHistory );

			UIElement element = this.UIElement;
			
			if ( null != element )
				element.DirtyChildElements( );
		}
		#endregion // InitializeHistory

		#region NavigateBack

		/// <summary>
		/// Navigates backwards in the history by one.
		/// </summary>
		/// <seealso cref="BackHistory"/>
		/// <seealso cref="CanNavigateBack"/>
		/// <seealso cref="NavigateTo(NavigationHistoryItem)"/>
		public void NavigateBack( )
		{
			this.NavigateBack( 1 );
		}

		#endregion // NavigateBack

		#region NavigateBack(int)

		/// <summary>
		/// Navigates backwards in the history by the specified number of places.
		/// </summary>
		/// <param name="numPlaces">number of places to go back in history</param>
		/// <seealso cref="BackHistory"/>
		/// <seealso cref="CanNavigateBack"/>
		/// <seealso cref="NavigateTo(NavigationHistoryItem)"/>
		public void NavigateBack( int numPlaces )
		{
			if ( numPlaces < 1 )
				throw new ArgumentException( "Must provide a value greater than zero", "numPlaces" );

			if ( ! this.CanNavigateBack )
				throw new InvalidOperationException( "Cannot navigate backwards" );

			this.NavigateBackInternal( numPlaces, true, NavigationSource.Manual );
		}

		#endregion // NavigateBack

		#region NavigateForward

		/// <summary>
		/// Navigates forwards in the history by one.
		/// </summary>
		/// <seealso cref="ForwardHistory"/>
		/// <seealso cref="CanNavigateForward"/>
		/// <seealso cref="NavigateTo(NavigationHistoryItem)"/>
		public void NavigateForward( )
		{
			this.NavigateForward( 1 );
		}

		#endregion // NavigateForward

		#region NavigateForward(int)

		/// <summary>
		/// Navigates forwards in the history by the specified number of places.
		/// </summary>
		/// <param name="numPlaces">number of places to go forward in history</param>
		/// <seealso cref="ForwardHistory"/>
		/// <seealso cref="CanNavigateForward"/>
		/// <seealso cref="NavigateTo(NavigationHistoryItem)"/>
		public void NavigateForward( int numPlaces )
		{
			if ( numPlaces < 1 )
				throw new ArgumentException( "Must provide a value greater than zero", "numPlaces" );

			if ( ! this.CanNavigateForward )
				throw new InvalidOperationException( "Cannot navigate forward" );

			this.NavigateForwardInternal( numPlaces, true, NavigationSource.Manual );
		}

		#endregion // NavigateForward

		#region NavigateTo(string, object)

		/// <summary>
		/// Navigates to a new history item with the specified text and tag.
		/// </summary>
		/// <param name="text">text of the history item</param>
		/// <param name="tag"><b>Tag</b> property of the created history item</param>
		/// <seealso cref="BackHistory"/>
		/// <seealso cref="ForwardHistory"/>
		public void NavigateTo( string text, object tag )
		{
			NavigationHistoryItem item = new NavigationHistoryItem( text, tag );
			this.NavigateTo( item );
		}

		#endregion // NavigateTo(string, object)

		#region NavigateTo(NavigationHistoryItem)

		/// <summary>
		/// Navigates to the specified item.
		/// </summary>
		/// <param name="item">item to navigate to</param>
		/// <remarks>
		/// <para class="body">
		/// This method can be used to navigate to a <see cref="NavigationHistoryItem"/> that 
		/// isn't defined in either the <see cref="BackHistory"/> or <see cref="ForwardHistory"/> 
		/// collections.
		/// </para>
		/// </remarks>
		/// <seealso cref="BackHistory"/>
		/// <seealso cref="ForwardHistory"/>
		/// <seealso cref="NavigationHistoryItem"/>
		public void NavigateTo( NavigationHistoryItem item )
		{
			if ( null == item )
				throw new ArgumentNullException( "item" );

			if ( this.FireBeforeNavigationEvent( item, NavigationSource.Manual ) )
				return;

			if ( null != this.currentItem )
				this.BackHistoryInternal.Add( this.currentItem );

			this.ForwardHistoryInternal.Clear( );
			this.currentItem = item;

			this.TrimNavigationItems( );


			UIElement element = this.UIElement;
			
			if ( null != element )
				element.DirtyChildElements( );


			this.FireAfterNavigationEvent( NavigationSource.Manual );
		}

		#endregion

		#region Reset

		/// <summary>
		/// Resets all toolbar properties to their default values.
		/// </summary>
		public override void Reset( )
		{
			this.ResetSettings( );

			this.Visible = false;

			this.ResetNavigationHistory( );

			this.MaximumNavigationItems = NavigationToolbar.DefaultMaximumNavigationItems;

			base.Reset( );
		}
		#endregion Reset

		#region ResetNavigationHistory

		/// <summary>
		/// Resets all navigation history stored by navigation toolbar.
		/// </summary>
		/// <seealso cref="NavigationHistoryItem"/>
		/// <seealso cref="BackHistory"/>
		/// <seealso cref="BackHistoryCount"/>
		/// <seealso cref="ForwardHistory"/>
		/// <seealso cref="ForwardHistoryCount"/>
		/// <seealso cref="BackButtonAccessibleObject"/>
		/// <seealso cref="CanNavigateBack"/>
		/// <seealso cref="ForwardButtonAccessibleObject"/>
		/// <seealso cref="CanNavigateForward"/>
		/// <seealso cref="NavigateBack()"/>
		/// <seealso cref="NavigateForward()"/>
		public void ResetNavigationHistory( )
		{
			this.ForwardHistoryInternal.Clear( );
			this.BackHistoryInternal.Clear( );

			this.currentItem = null;


			UIElement element = this.UIElement;
			
			if ( null != element && this.VisibleResolvedInternal )
				element.DirtyChildElements( );
		}
		#endregion // ResetNavigationHistory

		#endregion // Public

		#endregion Methods
	
		#region Base Overrides

		#region AccessibilityNotifyClientsInternal
		internal override void AccessibilityNotifyClientsInternal(AccessibleEvents accEvent, int childID)
		{
			UltraToolbarsDockArea dockArea = this.NavigationToolbarContainer;
			if ( null != dockArea )
				dockArea.AccessibilityNotifyClientsInternal(accEvent, childID);
		}
		#endregion AccessibilityNotifyClientsInternal

		#region AccessibleParent

		internal override AccessibleObject AccessibleParent
		{
			get
			{
				UltraToolbarsDockArea dockArea = this.NavigationToolbarContainer;
				return null != dockArea ? dockArea.AccessibilityObject : null;
			}
		}

		#endregion // AccessibleParent
	
		#region CanBeDragged
		internal override bool CanBeDragged
		{
			get
			{
				return false;
			}
		}
		#endregion CanBeDragged

		#region Clone
		/// <summary>
		/// A navigation toolbar cannot be cloned; always throws a <see cref="NotSupportedException"/>.
		/// </summary>
		internal override UltraToolbarBase Clone( )
		{
			throw new NotSupportedException( SR.GetString("NavigationToolbarCantBeCloned") );
		}
		#endregion Clone
			
		#region ExtraTools
		internal override ToolBase[] ExtraTools
		{
			get
			{
				int numTools = 0;

				ToolBase newToolPlaceHolder = this.Tools.NewToolPlaceHolder;

				if ( null != newToolPlaceHolder )
					numTools++;

				ToolBase[ ] list = new ToolBase[ numTools ];
				int count = 0;
				if ( null != newToolPlaceHolder )
					list[ count++ ] = newToolPlaceHolder;

				return list;
			}
		}
		#endregion // ExtraTools
	
		#region GetObjectData
		/// <summary>
		/// Populates a SerializationInfo with the data needed to serialize the UltraToolbar.
		/// </summary>
		/// <param name="info">The SerializationInfo to be populated with data</param>
		/// <param name="context">The context for this serialization</param>
		/// <exception cref="ArgumentNullException">The info parameter is a null reference (Nothing in Visual Basic).</exception>
		[SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		protected override void GetObjectData( SerializationInfo info, StreamingContext context )
		{
			if ( this.ShouldSerializeMenuSettings() )
				Utils.SerializeProperty( info, "MenuSettings", this.menuSettings );

			if ( this.ShouldSerializeSettings() )
				Utils.SerializeProperty( info, "Settings", this.settings );
			if ( this.ShouldSerializeVisible() )
				Utils.SerializeProperty( info, "Visible", this.visible );
			if ( this.maximumNavigationItems != NavigationToolbar.DefaultMaximumNavigationItems )
				Utils.SerializeProperty( info, "MaximumNavigationItems", this.maximumNavigationItems );

			base.GetObjectData( info, context );
		}
		#endregion // GetObjectData

		#region Initialize
		internal override void Initialize( object owner )
		{
			UltraToolbarsManager toolbarsManager = owner as UltraToolbarsManager;
			if ( null != toolbarsManager )
				this.toolbarsManager = toolbarsManager;

			base.Initialize( owner );

			if ( null != this.settings )
				this.settings.Initialize( this );

			if ( null != this.menuSettings )
				this.menuSettings.Initialize( this );
		}
		#endregion // Initialize

		#region Key
		/// <summary>
		/// Returns or sets a unique key to be used to identify this tool.
		/// </summary>
		/// <remarks>
		/// <p class="body">To associate a tool instance with a specified key, use one of the Tools collections add method overloads that take a key. Alternatively, if you have an existing tool instance, you can set this property to the desired key. Note: Only one tool instance can be associated with a specified key. A runtime error will occur, if you attempt to associate the same key with multiple tool instances.</p>
		/// </remarks>
		[ Browsable(false), EditorBrowsable(EditorBrowsableState.Never)
				, DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		public override string Key
		{
			get
			{
				return base.Key;
			}
			set
			{
				base.Key = value;
			}
		}

		/// <summary>
		/// Called by the designer to determine if the Key property needs to be serialized.
		/// </summary>
		/// <returns></returns>
		[ EditorBrowsable(EditorBrowsableState.Never) ]
		public override bool ShouldSerializeKey( )
		{
			return false;
		}
		#endregion Key

		#region Navigate
		internal override AccessibleObject Navigate(AccessibleNavigation navdir)
		{
			switch (navdir)
			{
				case AccessibleNavigation.FirstChild:
					return this.BackButtonAccessibleObject;
				case AccessibleNavigation.LastChild:
				{
					UltraToolbarsDockArea dockArea = this.NavigationToolbarContainer;
					if ( dockArea != null )
						return dockArea.NavigateToolbar( this, navdir );
					break;
				}
			}
			return null;
		}
		#endregion Navigate

		#region NavigationToolbarButtonAreaHeight
		/// <summary>
		/// Returns height of the button area for the navigation toolbar.
		/// </summary>
		internal override int NavigationToolbarButtonAreaHeight
		{
			get
			{
				return NavigationToolbar.BUTTONAREA_HEIGHT;
			}
		}
		#endregion NavigationToolbarButtonAreaHeight

		#region NavigationToolbarButtonAreaWidth
		/// <summary>
		/// Returns width of the button area for the navigation toolbar.
		/// </summary>
		internal override int NavigationToolbarButtonAreaWidth
		{
			get
			{
				return NavigationToolbar.BUTTONAREA_WIDTH;
			}
		}
		#endregion NavigationToolbarButtonAreaWidth

		#region NavigationToolbarRecentHistoryButtonHeight
		/// <summary>
		/// Returns height of the recent history button area for the navigation toolbar.
		/// </summary>
		internal override int NavigationToolbarRecentHistoryButtonHeight
		{
			get
			{
				return NavigationToolbar.RECENTHISTORY_BUTTON_HEIGHT;
			}
		}
		#endregion NavigationToolbarRecentHistoryButtonHeight

		#region NavigationToolbarRecentHistoryButtonWidth
		/// <summary>
		/// Returns width of the recent history button area the navigation toolbar.
		/// </summary>
		internal override int NavigationToolbarRecentHistoryButtonWidth
		{
			get
			{
				return NavigationToolbar.RECENTHISTORY_BUTTON_WIDTH;
			}
		}
		#endregion NavigationToolbarRecentHistoryButtonWidth

		#region OnSubObjectPropChanged
		/// <summary>
		/// Called when property of a sub object has been changed.
		/// </summary>
		/// <param name="propChange">Contains information about the property that was modified</param>
		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			if ( propChange.Source == this.Tools )
			{
				this.NotifyPropChange( PropertyIds.Tools, propChange );
				return;
			}

			// We need to respond to changes to the Settings and MenuSettings objects
			// and relay the changes as change of either Settings or MenuSettings property.
			// 
			if ( propChange.Source == this.settings )
			{
				if ( PropertyIds.NavigationToolbarRecentHistoryButtonOffset == (PropertyIds)propChange.PropId && null != this.UIElement )
					this.UIElement.DirtyChildElements( );

				this.NotifyPropChange( PropertyIds.NavigationToolbarSettings, propChange );
				return;
			}

			if ( propChange.Source == this.menuSettings )
			{
				this.NotifyPropChange( PropertyIds.NavigationToolbarMenuSettings, propChange );
				return;
			}
		}
		#endregion // OnSubObjectPropChanged

		#region PaddingBottomResolved
		internal override int PaddingBottomResolved
		{
			get
			{
				return this.SettingsInternal.PaddingBottom != -1
					? this.SettingsInternal.PaddingBottom : 0;
			}
		}
		#endregion PaddingBottomResolved

		#region PaddingLeftResolved
		internal override int PaddingLeftResolved
		{
			get
			{
				return this.SettingsInternal.PaddingLeft != -1
					? this.SettingsInternal.PaddingLeft : 0;
			}
		}
		#endregion PaddingLeftResolved

		#region PaddingRightResolved
		internal override int PaddingRightResolved
		{
			get
			{
				return this.SettingsInternal.PaddingRight != -1
					? this.SettingsInternal.PaddingRight : 0;
			}
		}
		#endregion PaddingRightResolved

		#region PaddingTopResolved	
		internal override int PaddingTopResolved
		{
			get
			{
				return this.SettingsInternal.PaddingTop != -1
					? this.SettingsInternal.PaddingTop : 0;
			}
		}
		#endregion PaddingTopResolved

		#region SettingsInternal
		internal override ToolbarSettingsBase SettingsInternal
		{
			get
			{
				return this.Settings;
			}
		}
		#endregion SettingsInternal
	
		#region ShouldSerialize
		/// <summary>
		/// Indicates whether the object should be serialized.
		/// </summary>
		/// <returns>True if the object needs to be serialized</returns>
		public override bool ShouldSerialize( )
		{
			return base.ShouldSerialize()
				|| this.MaximumNavigationItems != NavigationToolbar.DefaultMaximumNavigationItems
				|| this.ShouldSerializeMenuSettings( )
				|| this.ShouldSerializeSettings( )
				|| this.ShouldSerializeVisible();
		}
		#endregion // ShouldSerialize
		
		#region ToolbarsManager
		/// <summary>
		/// Returns the control that form the rendering surface (read-only).
		/// </summary>
		public override UltraToolbarsManager ToolbarsManager
		{
			get
			{
				return null != this.toolbarsManager && ! this.toolbarsManager.Initializing 
					? this.toolbarsManager : null;
			}
		}
		#endregion // ToolbarsManager

		#region ToolbarType
		/// <summary>
		/// Returns the type of the toolbar (read-only)
		/// </summary>
		/// <seealso cref="ToolbarsManager"/>
		internal override ToolbarType ToolbarType
		{
			get
			{
				return ToolbarType.NavigationToolbar;
			}
		}
		#endregion ToolbarType

		#region ToolSpacingResolved
		// Return the ToolSpacing property from SettingsInternal.
		//
		internal override int ToolSpacingResolved
		{
			get
			{
				return this.SettingsInternal.ToolSpacing;
			}
		}
		#endregion ToolSpacingResolved

		#region UIElementType
		/// <summary>
		/// Gets the Type of <see cref="UIElement"/> associated with this toolbar.
		/// </summary>
		internal override Type UIElementType
		{
			get
			{
				return typeof( NavigationToolbarUIElement );
			}
		}
		#endregion // UIElementType

		#region UIRole
		/// <summary>
		/// Returns the <see cref="UIRole"/> object for the current <see cref="UltraToolbarsManager.StyleResolved"/>. Returns null if <see cref="UltraToolbarsManager.UseAppStyling"/> is false.
		/// </summary>
		[ Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public override UIRole UIRole
		{
			get
			{
				return null != this.ToolbarsManager ? StyleUtils.GetRole( this.ToolbarsManager, StyleUtils.Role.NavigationToolbar ) : null;
			}
		}
		#endregion UIRole

		#region UseLargeImagesResolved
		internal override bool UseLargeImagesResolved
		{
			get
			{
				switch ( this.SettingsInternal.UseLargeImages )
				{
					case DefaultableBoolean.Default:
						return this.ToolbarsManager.UseLargeImagesOnToolbarResolved;
					case DefaultableBoolean.True:
						return true;
					default:
						return false;
				}
			}
		}
		#endregion UseLargeImagesResolved

		#region VisibleResolvedInternal
		// Toolbars are ignored when the Ribbon is visible.
		//
		internal override bool VisibleResolvedInternal
		{
			get
			{
				UltraToolbarsManager toolbarsManager = this.ToolbarsManager;

				if (null != toolbarsManager)
				{
					if (toolbarsManager.HasRibbon
						&& toolbarsManager.Ribbon.VisibleResolved
						// Ignore the Ribbon if EnforceOffice2007Resolution is false.
						// 
						&& toolbarsManager.EnforceOffice2007Resolution)
						return false;

					if ( toolbarsManager.IsMdiMerged && null != toolbarsManager.MdiParentManager )
						return false;

					return null != toolbarsManager
						&& this.Visible
						&& toolbarsManager.Visible;
				}

				return false;
			}
		}
		#endregion // VisibleResolvedInternal
	
		#region WrapTools
		internal override bool WrapTools
		{
			get
			{
				return true;
			}
		}
		#endregion // WrapTools

		#endregion Base Overrides
	}
}
