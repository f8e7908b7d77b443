namespace Infragistics.Win.UltraWinTabs
{
	#region Using directives

	using System;
	using System.Windows.Forms;
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using System.Drawing.Imaging;
	using System.Drawing.Text;
	using System.Diagnostics.CodeAnalysis;

	using System.Collections;	
	using System.ComponentModel;

	using Infragistics.Shared;
	using Infragistics.Win;

	#endregion // Using directives

	/// <summary>
	/// Represents the manager object for the tabs and provides support for child ui elements, resolving appearance, etc.
	/// </summary>
	public partial class TabManager : SubObjectBase, IToolTipItem
	{
		#region TabItemAccessibleObject Class
		/// <summary>
		/// Represents an accessibile object of a tab.
		/// </summary>
		/// <remarks>
		/// <para class="body">Exposes a class that encapsulated the properties necessary to represent an accessibile object of
		/// a tab.</para>
		/// </remarks>
		public partial class TabItemAccessibleObject : AccessibleObjectWrapper
		{
			#region Base class overrides

			/// <summary>
			/// State of the accessible object.
			/// </summary>
			public override AccessibleStates State
			{
				get
				{
					AccessibleStates retValue = AccessibleStates.None;

					if ( ! tabItem.Enabled )
						retValue |= AccessibleStates.Unavailable;
					else
					{
						if ( this.tabItem.Visible )
						{
							retValue |= AccessibleStates.Selectable;
							retValue |= AccessibleStates.Focusable;
							
							TabState state = this.tabManager.GetTabItemState( this.tabItem );

							if ( 0 != ( state & TabState.Active ) )
							{
								retValue |= AccessibleStates.Selected;
								if ( 0 != ( state & TabState.Focused ) )
									retValue |= AccessibleStates.Focused;
							}

							if ( 0 != ( state & TabState.Hot ) )
								retValue |= AccessibleStates.HotTracked;
						}
						else
							retValue |= AccessibleStates.Invisible;
					}

					Rectangle bounds = this.Bounds;
					if ( bounds.IsEmpty )
						retValue |= AccessibleStates.Offscreen;

					return retValue;
				}
			}

			/// <summary>
			/// Value associated with the object.
			/// </summary>
			public override string Value
			{
				get
				{
					// This property is not used.
					return null;
				}

				set
				{
					// This property is not used.
				}
			}

			#endregion // Base class overrides

			#region TabItem

			/// <summary>
			/// Gets a <see cref="ITabItem"/> represented by this accessible object.
			/// </summary>
			public ITabItem TabItem
			{
				get { return this.tabItem; }
			}

			#endregion // TabItem

			#region TabManager

			/// <summary>
			/// Gets the <see cref="TabManager"/> object of the tab item represented by this accessible object.
			/// </summary>
			public TabManager TabManager
			{
				get { return this.tabManager; }
			}

			#endregion // TabManager
		}
		#endregion //TabItemAccessibleObject Class

		#region Events
		#region SelectedTabItemChanging

		/// <summary>
		/// Event handler delegate for occurs before the SelectedTabItem changes.
		/// </summary>
		/// <param name="sender">Object that fired the event.</param>
		/// <param name="e">Arguments for the SelectedTabItemChanging event</param>
		public delegate void SelectedTabItemChangingEventHandler( object sender, SelectedTabItemChangingEventArgs e );

		#endregion SelectedTabItemChanging

		#region SelectedTabItemChanged

		/// <summary>
		/// Event handler delegate for occurs after the SelectedTabItem changes.
		/// </summary>
		/// <param name="sender">Object that fired the event.</param>
		/// <param name="e">Arguments for the SelectedTabItemChanged event.</param>
		public delegate void SelectedTabItemChangedEventHandler( object sender, SelectedTabItemChangedEventArgs e );

		#endregion SelectedTabItemChanged

		#region TabItemMoved
		/// <summary>
		/// Event handler delegate for before Tabs are reordered. Note that this event is not fired in instances
		/// when the tab's Index is set programmatically (via code).
		/// </summary>
		/// <param name="sender">Object that fired the event.</param>
		/// <param name="e">Arguments for the TabMoved event</param>
		public delegate void TabItemMovedEventHandler( object sender, TabItemMovedEventArgs e );
		#endregion // TabItemMoved

		#region TabItemMoving
		/// <summary>
		/// Event handler delegate for before Tabs are reordered. Note that this event is not fired in instances
		/// when the tab's Index is set programmatically (via code).
		/// </summary>
		/// <param name="sender">Object that fired the event.</param>
		/// <param name="e">Arguments for the TabMoving event</param>
		public delegate void TabItemMovingEventHandler( object sender, TabItemMovingEventArgs e );
		#endregion // TabItemMoving
		#endregion // Events

		#region TabButtonImage
		private enum TabButtonImage
		{
			ScrollItem = 0,
			ScrollPage = 1,
			ScrollMax = 2,
			ScrollItemXp = 3,
			ScrollPageXp = 4,
			ScrollMaxXp = 5,

			DropDown = 6,
			Close = 7,

			DropDownVS2005 = 8,
			DropDownNoBarVS2005 = 9,

			// The scroll images point left and are turned to the button's direction when drawn.
			LeftScroll = ScrollItem,
			RightScroll = ScrollItem,
			LeftScrollXP = ScrollItemXp,
			RightScrollXP = ScrollItemXp,
			DropDownXP = DropDown
		}
		#endregion // TabButtonImage

		#region TabRole
		/// <summary>
		/// Represents the accessible role of various tab objects.
		/// </summary>
		protected internal enum TabRole
		{
			ClientArea = 0,
			ItemArea = 1,
			CloseButton = 2,
			TabListButton = 3,
			SelectedTabItemCloseButton = 4,
			ItemButton = CloseButton,
			ActiveTabItemButton = SelectedTabItemCloseButton,
		}
		#endregion //TabRole
	}

	/// <summary>
	/// Encapsulates the settings, appearance, and functionality of a collection of <see cref="TabItem"/>s.
	/// </summary>
	[TypeConverter( typeof(ExpandableObjectConverter) )]
	public class TabInfo : TabManager, ITabProvider
	{
		private const int DefaultIndex = -1;

		private TabSettings				settings		= null;
		private TabItemsCollection		tabs			= null;
		private Control					control			= null;
		private Font					baseFont		= null;
		private Size					availableSize	= Size.Empty;

		/// <summary>
		/// Initializes a new <see cref="TabInfo"/>
		/// </summary>
		public TabInfo() : base( null )
		{
		}

		// Start explicit ITabProvider implementation.
		bool ITabProvider.AllowTabMoving
		{
			get 
			{
				// Tab moving is enabled in the designer.
				if (this.AssociatedControl != null && this.AssociatedControl.Site != null && this.AssociatedControl.Site.DesignMode)
					return true;

				return false;
			}
		}

		bool ITabProvider.AutoSelect
		{
			get { return this.Settings.AutoSelectResolved; }
		}

		int ITabProvider.AutoSelectDelay
		{
			get { return this.Settings.AutoSelectDelay; }
		}

		HotkeyPrefix ITabProvider.HotkeyPrefix
		{
			get { return this.Settings.HotkeyPrefix; }
		}

		bool ITabProvider.HotTrack
		{
			get { return this.Settings.HotTracking; }
		}

		ImageList ITabProvider.ImageList
		{
			get { return this.Settings.ImageList; }
		}

		Size ITabProvider.ImageSize
		{
			get { return this.Settings.ImageSize; }
		}

		Color ITabProvider.ImageTransparentColor
		{
			// Have hardcoded Transparent for now because of ImageElement's limitation.
			// 
			get { return Color.Transparent; }
		}

		DefaultableInteger ITabProvider.InterRowSpacing
		{
			get { return DefaultableInteger.Default; }
		}

		DefaultableInteger ITabProvider.InterTabSpacing
		{
			get { return this.Settings.InterTabSpacing; }
		}

		Size ITabProvider.MaxAvailableTabAreaSize
		{
			get { return this.AvailableSize; }
		}

		int ITabProvider.MaxTabWidth
		{
			get { return this.Settings.MaxTabWidth; }
		}

		int ITabProvider.MaxVisibleTabRows
		{
			get { return 1; }
		}

		int ITabProvider.MinTabWidth
		{
			get { return 0; }
		}

		MultiRowSelectionStyle ITabProvider.MultiRowSelectionStyle
		{
			get { return MultiRowSelectionStyle.SwapRow; }
		}
		
		ScaleImage ITabProvider.ScaleImages
		{
			get { return this.Settings.ScaleImages; }
		}

		TabScrollButtons ITabProvider.ScrollButtons
		{
			get { return this.Settings.ScrollButtons; }
		}

		ScrollButtonTypes ITabProvider.ScrollButtonTypes
		{
			get { return ScrollButtonTypes.NextPrevious; }
		}

		ScrollArrowStyle ITabProvider.ScrollArrowStyle
		{
			get { return this.Settings.ScrollArrowStyle; }
		}

		UIElementButtonStyle ITabProvider.ScrollButtonStyle
		{
			get { return this.Settings.ButtonStyle; }
		}

		int ITabProvider.ScrollTrackExtent
		{
			get { return 0; }
		}

		bool ITabProvider.ShowButtonSeparators
		{
			get { return this.Settings.ShowButtonSeparators; }
		}

		bool ITabProvider.ShowCloseButton
		{
			get { return this.Settings.ShowCloseButton; }
		}

		bool ITabProvider.ShowFocus
		{
			get { return false; }
		}

		bool ITabProvider.ShowToolTips
		{
			get { return this.Settings.ShowToolTips; }
		}

		TabStyle ITabProvider.Style
		{
			get { return this.Settings.TabStyleResolved; }
		}

		UIElementButtonStyle ITabProvider.TabButtonStyle
		{
			get { return this.Settings.TabButtonStyle; }
		}

		TabLayoutStyle ITabProvider.TabLayoutStyle
		{
			get 
			{
				TabLayoutStyle val;
				TabSizing tabSizing = this.Settings.TabSizingResolved;
				switch (tabSizing)
				{
					case TabSizing.Fixed:
						val = TabLayoutStyle.SingleRowFixed;
						break;
					case TabSizing.Justified:
						val = TabLayoutStyle.SingleRowJustified;
						break;
					case TabSizing.SizeToFit:
						val = TabLayoutStyle.SingleRowSizeToFit;
						break;
					case TabSizing.Compressed:
						val = TabLayoutStyle.SingleRowCompressed;
						break;
					case TabSizing.TabsPerRow:
						val = TabLayoutStyle.SingleRowTabsPerRow;
						break;
					default:
						val = TabLayoutStyle.SingleRowAutoSize;
						break;
				}

				return val;
			}
		}	

		TabOrientation ITabProvider.TabOrientation
		{
			get
			{
				TabOrientation val;
				TabLocation loc = this.Settings.TabLocation;
				switch (loc)
				{
					case TabLocation.Bottom:
						val = TabOrientation.BottomLeft;
						break;
					case TabLocation.Left:
						val = TabOrientation.LeftBottom;
						break;
					case TabLocation.Right:
						val = TabOrientation.RightTop;
						break;
					default:
						val = TabOrientation.TopLeft;
						break;
				}

				return val;
			}
		}

		Size ITabProvider.TabPadding
		{
			get { return this.Settings.Padding; }
		}

		IList ITabProvider.Tabs
		{
			get { return this.Tabs; }
		}

		Size ITabProvider.TabSize
		{
			get { return new Size( this.Settings.TabWidth, this.Settings.TabHeight ); }
		}

		int ITabProvider.TabsPerRow
		{
			get { return this.Settings.TabsPerRow; }
		}

		TextOrientation ITabProvider.TextOrientation
		{
			get { return (TextOrientation)this.Settings.CaptionOrientation; }
		}

		int ITabProvider.VisibleTabsCount
		{
			get
			{
				return this.Tabs.VisibleItemsCount;
			}	
		}

		Font ITabProvider.CreateMetricsFont( )
		{
			Font f = this.baseFont;

            if (f == null && this.AssociatedControl != null)
                    f = this.AssociatedControl.Font;

			if ( null == f )
				f = Control.DefaultFont;
			return f.Clone( ) as Font;
		}

		void ITabProvider.ResolveClientAreaAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			this.ResolveTabItemAreaAppearance( ref appearance, ref requestedProps );
		}

		void ITabProvider.ResolveDefaultAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			this.ResolveTabItemAreaAppearance( ref appearance, ref requestedProps );
		}

		void ITabProvider.ResolveScrollButtonAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
		}

		void ITabProvider.ResolveScrollTrackAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
		}
		
		TabState ITabProvider.GetTabItemState( ITabItem tab )
		{
			TabState state = TabState.Normal;

			if ( this.Settings.HotTracking && tab == this.HotTrackTabItem )
				state |= TabState.Hot;

			if ( tab == this.SelectedTabItem )
				state |= TabState.Selected;

			return state;
		}

		Control ITabProvider.GetMarshallingControl( )
		{
			return this.control;
		}

		AccessibleObject ITabProvider.GetTabParentAccessibleObject( )
		{
			return this.control.IsAccessible
				? this.control.AccessibilityObject
				: null;

		}
		// End of explicit ITabProvider implementation.

		/// <summary>
		/// Settings related to the 'look' of the tab items.
		/// </summary>
		/// <seealso cref="TabManager.Settings"/> 
		/// <seealso cref="TabSettings"/>
		/// <seealso cref="ShouldSerializeSettings"/>
		/// <seealso cref="ResetSettings"/>
		[ LocalizedDescription("LD_TabInfo_P_Settings")]
		[ LocalizedCategory("LC_Appearance") ]
		public TabSettings Settings
		{
			get
			{
				if ( null == this.settings )
				{
					this.settings = new TabSettings( );
					this.settings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.settings;
			}
			set
			{
				if ( this.settings == value )
					return;

				if ( null != this.settings )
					this.settings.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

				this.settings = value;

				if ( null != this.settings )
					this.settings.SubObjectPropChanged += this.SubObjectPropChangeHandler;

				this.NotifyPropChange( TabPropertyIds.Settings );
			}
		}

		/// <summary>
		/// Returns true if the <see cref="Settings"/> property is not in its default state.
		/// </summary>
		public bool ShouldSerializeSettings( )
		{
			return ( null != this.settings ) && this.settings.ShouldSerialize();
		}

		/// <summary>
		/// Resets the <see cref="Settings"/> property to its default state.
		/// </summary>
		public void ResetSettings( )
		{
			if ( null == this.settings )
				return;

			this.settings.Reset();
			this.NotifyPropChange( TabPropertyIds.Settings );
		}

		/// <summary>
		/// The Tabs collection.
		/// </summary>
		/// <remarks>
		/// <para class="body">This collection contains the Tabs to be displayed in the control.  Tabs can
		/// be added, removed, or moved in the collection using the Order property to affect the tab order.</para>
		/// </remarks>
		/// <seealso cref="TabManager.Tabs"/> <seealso cref="TabItemsCollection"/>
		/// <seealso cref="ShouldSerializeTabs"/> <seealso cref="ResetTabs"/>
		 
		[ LocalizedDescription("LD_TabInfo_P_Tabs")]
		[ LocalizedCategory("LC_Collection") ]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public TabItemsCollection Tabs
		{
			get
			{
				if ( null == this.tabs )
				{
					this.tabs = new TabItemsCollection( this );
					this.tabs.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.tabs;
			}
		}

		/// <summary>
		/// Returns true if the <see cref="Tabs"/> property is not in its default state.
		/// </summary>
		public bool ShouldSerializeTabs( )
		{
			return ( null != this.tabs ) && this.tabs.Count > 0;
		}

		/// <summary>
		/// Resets the <see cref="Tabs"/> property to its default state.
		/// </summary>
		public void ResetTabs( )
		{
			if ( null != this.tabs )
				this.tabs.Clear();
		}

		/// <summary>
		/// A size used to constrain the size of the tabs.
		/// </summary>
		/// <remarks>
		/// <para class="body">This property determines the <see cref="TabManager.AvailableSize"/></para>
		/// </remarks>
		[ Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public Size AvailableSize
		{
			get { return this.availableSize; }
			set
			{
				if ( this.availableSize == value )
					return;

				this.availableSize = value;
				this.Dirty( true, false, true );
			}
		}

		/// <summary>
		/// The Control that this <see cref="TabInfo"/> is associated with.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[EditorBrowsable( EditorBrowsableState.Never )]
		[ Browsable( false ) ]
		public Control AssociatedControl
		{
			get
			{
				return this.control;
			}

			set
			{
				if ( this.control == value )
					return;

				this.control = value;

				// Call DirtyFont since setting the control has the effect of
				// changing the font.
				// 
				this.DirtyFont( );
			}
		}

		/// <summary>
		/// Returns or sets the font that will be used as a starting point before merging additional
		/// font settings.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[EditorBrowsable( EditorBrowsableState.Never )]
		[ Browsable( false ) ]
		public Font BaseFont
		{
			get
			{
				return this.baseFont;
			}

			set
			{
				if ( value == this.baseFont )
					return;

				this.baseFont = value;
				this.DirtyFont( );
			}
		}

		#region GetFirstVisibleTab

		/// <summary>
		/// Returns the first visible <see cref="ITabItem"/> object.
		/// </summary>
		/// <param name="ensureTabIsEnabled">Determines whether only a tab that is both visible and enabled should be returned.</param>
		/// <returns></returns>
		public ITabItem GetFirstVisibleTab( bool ensureTabIsEnabled )
		{
			for ( int i = 0, count = this.Tabs.Count; i < count; i++ )
			{
				ITabItem tab = this.Tabs[i];
				if ( ( ! ensureTabIsEnabled || tab.Enabled ) && tab.Visible )
					return tab;
			}

			return null;
		}

		#endregion // GetFirstVisibleTab

		#region GetLastVisibleTab

		/// <summary>
		/// Returns the last visible <see cref="ITabItem"/> object
		/// </summary>
		/// <param name="ensureTabIsEnabled">Determines whether only a tab that is both visible and enabled should be returned.</param>
		/// <returns></returns>
		public ITabItem GetLastVisibleTab( bool ensureTabIsEnabled )
		{
			for ( int i = this.Tabs.Count - 1; i >= 0; i-- )
			{
				ITabItem tab = this.Tabs[i];
				if ( ( ! ensureTabIsEnabled || tab.Enabled ) && tab.Visible )
					return tab;
			}

			return null;
		}

		#endregion // GetLastVisibleTab

		#region GetNextVisibleTab
		/// <summary>
		/// Returns the next visible <see cref="ITabItem"/> after the specified tab.
		/// </summary>
		/// <param name="tab">Tab item.</param>
		/// <param name="ensureTabIsEnabled">Determines whether only a tab that is both visible and enabled should be returned.</param>
		/// <returns></returns>
		public ITabItem GetNextVisibleTab( ITabItem tab, bool ensureTabIsEnabled )
		{
			if ( null == tab )
				return null;

			int idx = this.Tabs.IndexOf( tab );
			
			if ( idx >= 0 )
			{
				for ( int i = idx + 1, count = this.Tabs.Count; i < count; i++ )
				{
					ITabItem t = this.Tabs[i];
					if ( ( ! ensureTabIsEnabled || t.Enabled ) && t.Visible )
						return t;
				}
			}

			return null;			
		}

		#endregion

		#region GetPreviousVisibleTab
		/// <summary>
		/// Returns the previous <see cref="ITabItem"/> before the specified tab or null if there are no visible tabs.
		/// </summary>
		/// <param name="tab">Tab item.</param>
		/// <param name="ensureTabIsEnabled">Determines whether only a tab that is both visible and enabled should be returned.</param>
		/// <returns></returns>
		public ITabItem GetPreviousVisibleTab( ITabItem tab, bool ensureTabIsEnabled )
		{
			if ( null == tab )
				return null;

			int idx = this.Tabs.IndexOf( tab );

			if ( idx >= 0 )
			{
				for ( int i = idx - 1; i >= 0; i-- )
				{
					ITabItem t = this.Tabs[i];
					if ( ( ! ensureTabIsEnabled || t.Enabled ) && t.Visible )
						return t;
				}
			}

			return null;
		}

		#endregion

		/// <summary>
		/// Resolves the appearance from the <see cref="TabSettings.TabAreaAppearance"/>.
		/// </summary>
		/// <param name="appearance">Appearance.</param>
		/// <param name="requestedProps">Appearance properties that have been resolved so far.</param>
		public virtual void ResolveTabItemAreaAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps ) 
		{
			if ( this.Settings.HasTabAreaAppearance )
				this.Settings.TabAreaAppearance.MergeData( ref appearance, ref requestedProps );
		}

		/// <summary>
		/// Clears all the settings.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void Reset( )
		{
			if ( null != this.settings )
				this.settings.Reset( );
			if ( null != this.tabs )
				this.tabs.Clear( );
			this.AssociatedControl = null;

			this.BaseFont = null;

			this.AvailableSize = Size.Empty;
		}

		/// <summary>
		/// Returns true if there are any property settings to persist.
		/// </summary>        
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public bool ShouldSerialize( )
		{
			return this.ShouldSerializeSettings() || this.ShouldSerializeTabs() ||
				this.ShouldSerializeTag();
		}

		/// <summary>
		/// Programmatically selects a tab. Allows you to select the first, last, next or previous visible tab.
		/// </summary>
		/// <param name="direction">Direction in which to select a tab.</param>
		public void SelectTab( SelectTabDirection direction )
		{
			ITabItem selectedTabItem = this.SelectedTabItem;
			if ( null == selectedTabItem )
				direction = SelectTabDirection.FirstVisibleTab;

			switch ( direction )
			{
				case SelectTabDirection.FirstVisibleTab:
					this.SelectedTabItem = this.GetFirstVisibleTab( true );
					break;
				case SelectTabDirection.NextVisibleTab:
					this.SelectedTabItem = this.GetNextVisibleTab( selectedTabItem, true );
					break;
				case SelectTabDirection.PreviousVisibleTab:
					this.SelectedTabItem = this.GetPreviousVisibleTab( selectedTabItem, true );
					break;
				case SelectTabDirection.LastVisibleTab:
					this.SelectedTabItem = this.GetLastVisibleTab( true );
					break;
			}
		}

		/// <summary>
		/// Sorts the tabs. The Tabs are sorted using the specified IComparer implementation.
		/// </summary>
		/// <param name="comparer">An <see cref="System.Collections.IComparer"/> comparer used to sort the elements.</param>
		public void Sort( IComparer comparer )
		{
			this.Tabs.Sort( comparer );
		}

		/// <summary>
		/// Called when any property on the component is changed.
		/// </summary>
		/// <param name="propChange"></param>
		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			if ( null != propChange.FindPropId( TabPropertyIds.TabSizing ) )
				this.VerifyAllItemsInView( );

			this.Dirty( true, false, false );

			if ( this.tabs == propChange.Source )
			{
				if ( null == propChange.Trigger )
					this.Dirty( true, true, true );

				this.NotifyPropChange( TabPropertyIds.Tabs, propChange );
			}				
			else if ( this.settings == propChange.Source )
			{			
				if ( null == propChange.Trigger )
					this.Dirty( true, false, true );

				this.NotifyPropChange( TabPropertyIds.Settings, propChange );
			}

			base.OnSubObjectPropChanged( propChange );
		}
	}
}
