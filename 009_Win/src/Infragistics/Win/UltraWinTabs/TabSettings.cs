namespace Infragistics.Win.UltraWinTabs
{
	#region Using Directives

	using System;
    using System.ComponentModel;
    using System.Windows.Forms;
    using System.Drawing;
    using System.Drawing.Text;	
    using System.ComponentModel.Design.Serialization;
    using Infragistics.Shared;
    using System.Security.Permissions;

	#endregion // Using Directives

	/// <summary>
	/// Class which exposes the settings of the tabbed user interface framework.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter)) ]
    public class TabSettings : Infragistics.Shared.SubObjectBase
    {
		#region Constants

		private const bool HotTrackingDefault = true;
		private const bool ShowToolTipsDefault = true;
		private const int AutoSelectDelayDefault = 250;
		private const TabLocation TabLocationDefault = TabLocation.Top;
		private const bool ShowCloseButtonDefault = false;
		private const TabScrollButtons ScrollButtonsDefault = TabScrollButtons.Automatic;
		private const bool ShowButtonSeparatorsDefault = true;
		/// <summary>
		/// The default weight of each tab used when calculating its width if TabWidth = -1.
		/// </summary>
		public const int TabWidthDefault = -1;
		/// <summary>
		/// Default tab height value.
		/// </summary>
		public const int TabHeightDefault = -1;
		private static readonly Size ImageSizeDefault = new Size(16, 16);
		private const ScaleImage ScaleImageDefault = ScaleImage.OnlyWhenNeeded;
		private const HotkeyPrefix HotKeyPrefixDefault = System.Drawing.Text.HotkeyPrefix.None;
		private static readonly Size PaddingDefault = new Size(2, 2);
		private const ScrollArrowStyle ScrollArrowStyleDefault = ScrollArrowStyle.VisualStudio;
		private const int TabsPerRowDefault = 3;
		internal const int MaxTabWidthDefault = 0;

		#endregion //Constants

		#region Member variables

		private bool				hotTracking = HotTrackingDefault;
		private AppearancesCollection appearances;
		private AppearanceHolder	tabAreaAppearanceHolder;
		private TabSizing			tabSizing   ;
		private UIElementButtonStyle tabButtonStyle;
		private TabStyle			tabStyle;
		private bool				showToolTips = ShowToolTipsDefault;
		private DefaultableBoolean	autoSelect;
		private int					autoSelectDelay = AutoSelectDelayDefault;
		private AppearanceHolder	tabAppearanceHolder;
		private AppearanceHolder	selectedTabAppearanceHolder;
		private AppearanceHolder	hotTrackTabAppearanceHolder;
		private TabLocation			tabLocation = TabLocationDefault;
		private bool				showCloseButton = ShowCloseButtonDefault;
		private TabScrollButtons	scrollButtons = ScrollButtonsDefault;
		private bool				showButtonSeparators = ShowButtonSeparatorsDefault;
		private DefaultableInteger	interTabSpacing;
		private int					tabWidth = TabWidthDefault;
		private CaptionOrientation	captionOrientation = CaptionOrientation.Default;
		private UIElementButtonStyle buttonStyle;
		private int					tabHeight = TabHeightDefault;
		private ScaleImage			scaleImage = ScaleImageDefault;
		private Size				imageSize = ImageSizeDefault;
		private HotkeyPrefix		hotkeyPrefix = HotKeyPrefixDefault;
		private ImageList			imageList;
		private ScrollArrowStyle	scrollArrowStyle = ScrollArrowStyleDefault;
		private Size				padding = PaddingDefault;
		private int					tabsPerRow = TabsPerRowDefault;
        private int                 maxTabWidth = MaxTabWidthDefault;

		#endregion //Member variables

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the TabSettings class.
		/// </summary>
		public TabSettings()
		{		
		}

		#endregion //Constructors

		#region Public properties

		#region Appearances

		/// <summary>
		/// Returns a collection used to store Appearance object.
		/// </summary>
		/// <seealso cref="AppearanceBase"/>
		/// <seealso cref="Appearance"/>
		/// <seealso cref="AppearancesCollection"/>
		[Browsable(false)]
		[DefaultValue(null)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		public virtual AppearancesCollection Appearances
		{
			get
			{
				return this.appearances;
			}

			set
			{
				if ( this.appearances != value )
				{
					this.appearances = value;				
					this.NotifyPropChange( (Enum) TabPropertyIds.Appearances );
				}
			}
		}
		#endregion //Appearances

		#region HotTracking
		/// <summary>
		/// Determines whether tabs react when the mouse passes over them.
		/// </summary>
		[LocalizedDescription("LD_TabSettings_P_HotTracking")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(true)]
		public virtual bool HotTracking
		{
			get
			{
				return this.hotTracking;
			}

			set
			{
				if ( this.hotTracking != value )
				{
					this.hotTracking = value;
					this.NotifyPropChange( (Enum) TabPropertyIds.HotTracking );
				}
			}
		}

		#endregion //HotTracking

		#region TabAreaAppearance

		/// <summary>
		/// Determines how object which represents whole tabbed user interface (one composed of TabTab and TabSelectFrame)
		/// is painted.
		/// </summary>
		/// <seealso cref="AppearanceBase"/>
		/// <seealso cref="Appearance"/>
		/// <seealso cref="ResetTabAreaAppearance"/>
		/// <seealso cref="HasTabAreaAppearance"/>
		[LocalizedDescription("LD_TabSettings_P_TabAreaAppearance")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible) ]
		public AppearanceBase TabAreaAppearance
		{
			get
			{
				if ( null == this.tabAreaAppearanceHolder )
				{
					this.tabAreaAppearanceHolder = new AppearanceHolder();
					this.tabAreaAppearanceHolder.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
				}

				this.tabAreaAppearanceHolder.Collection = this.Appearances;
				return this.tabAreaAppearanceHolder.Appearance;
			}

			set
			{
				// if we don't have a holder or we have an appearance and
				// the new value is not the same as the old value
				//
				if ( this.tabAreaAppearanceHolder == null ||
						 !this.tabAreaAppearanceHolder.HasAppearance ||
						 value != this.tabAreaAppearanceHolder.Appearance )
				{
					if ( null == this.tabAreaAppearanceHolder )
					{
						this.tabAreaAppearanceHolder = new AppearanceHolder();
						this.tabAreaAppearanceHolder.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
					}

					this.tabAreaAppearanceHolder.Collection = this.Appearances;
					this.tabAreaAppearanceHolder.Appearance = value;
					this.NotifyPropChange( (Enum) TabPropertyIds.TabAreaAppearance );
				}
            }
        }

		/// <summary>
		/// Indicates whether appearance was set.
		/// </summary>
		/// <seealso cref="TabAreaAppearance"/>
		/// <seealso cref="ResetTabAreaAppearance"/>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		public bool HasTabAreaAppearance
		{
			get
			{
				return this.tabAreaAppearanceHolder != null &&
						this.tabAreaAppearanceHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Determines if the properties of the contained appearance should be serialized.
		/// </summary>
		/// <returns>True or false indicating if appearance properties should be serialized or not.</returns>
		protected bool ShouldSerializeTabAreaAppearance()
		{
			return this.HasTabAreaAppearance && this.tabAreaAppearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets the appearance to not having an appearance.
		/// </summary>
		/// <seealso cref="TabAreaAppearance"/>
		/// <seealso cref="HasTabAreaAppearance"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetTabAreaAppearance()
		{
			if ( this.HasTabAreaAppearance )
			{
				this.tabAreaAppearanceHolder.Reset();
				this.NotifyPropChange( (Enum) TabPropertyIds.TabAreaAppearance );
			}
		}

		#endregion //TabAreaAppearance

		#region TabSizing

		/// <summary>
		/// Determines the way tabs are sized.
		/// </summary>
		[LocalizedDescription("LD_TabSettings_P_TabSizing")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(TabSizing.Default)]
		public virtual TabSizing TabSizing
		{
			get
			{
				return this.tabSizing;
			}

			set
			{	
				if ( this.tabSizing != value )
				{
					if ( ! Enum.IsDefined( typeof( TabSizing ), value ) )
						throw new InvalidEnumArgumentException("value",(int)value,typeof(TabSizing));
						
					this.tabSizing = value;
					this.NotifyPropChange( (Enum)TabPropertyIds.TabSizing );
				}
			}
		}

		/// <summary>
		/// Determines how tabs are sized after resolving the default value of Default.
		/// </summary>
		/// <remarks>
		/// <p class="body">The TabSizingResolved property determines how the Tabs are sized after evaluating the current Default value shown below. 
		/// This property is read only and can be used to determine how the Tabs have been sized.</p>
		/// </remarks>
		/// <seealso cref="TabSizing"/>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		[Browsable(false)]
		public virtual TabSizing TabSizingResolved
		{
			get
			{
				TabSizing tabSizing = this.TabSizing;

				if ( TabSizing.Default == tabSizing )
					tabSizing = TabSizing.AutoSize;

				return tabSizing;
			}

		}
		#endregion //TabSizing

		#region TabStyle
		/// <summary>
		/// Specifies the way user interface framework paints its part making it look like Microsoft Visual Studio.Net, Internet Explorer, 
		/// or the fusion of the two.
		/// </summary>
		/// <seealso cref="TabStyleResolved"/>
		[LocalizedDescription("LD_TabSettings_P_TabStyle")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(TabStyle.Default)]		
		public virtual TabStyle TabStyle
		{
			get
			{
				return this.tabStyle;
			}

			set
			{
				if ( this.tabStyle != value )
				{
					if ( ! Enum.IsDefined( typeof( TabStyle ), value ) )
						throw new InvalidEnumArgumentException("value",(int)value,typeof(TabStyle));
						
					this.tabStyle = value;
					this.NotifyPropChange( (Enum)TabPropertyIds.TabStyle );
				}
			}
		}

		/// <summary>
		/// Determines how tab settings are evaluated after resolving the default value of Default.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		[Browsable(false)]
		public virtual TabStyle TabStyleResolved
		{
			get
			{
				if ( TabStyle.Default == this.TabStyle )
					return TabStyle.VisualStudio ;

				return this.TabStyle;
			}
		}
		#endregion //TabStyle

		#region ShowToolTips

		/// <summary>
		/// Determines whether the tooltips are enabled for Tabs objects are enabled or not.
		/// </summary>
		[LocalizedDescription("LD_TabSettings_P_ShowToolTips")]
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue(true)]
		public virtual bool ShowToolTips
		{
			get
			{
				return this.showToolTips;
			}

			set
			{
				if ( this.showToolTips != value )
				{
					this.showToolTips = value;
					this.NotifyPropChange( (Enum) TabPropertyIds.ShowToolTips );
				}
			}
		}

 
		#endregion //ShowToolTips

		#region AutoSelect

        /// <summary>
        /// A read/write property which determines whether the tabs will be automatically selected when he mouse passes over them.
        /// </summary>
        /// <remarks>
        /// <p class="body">Setting this property to <b>True</b> will cause the WebTab control to automatically select the tab which the mouse passes over.
        /// This only applies to Tabs that contain child tabs and have the ContentAreaShowing set to True.</p>
        /// </remarks>
        /// <seealso cref="AutoSelectDelay"/>
        /// <seealso cref="AutoSelectResolved"/>
        [LocalizedDescription("LD_TabSettings_P_AutoSelect")]
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue(DefaultableBoolean.Default)]		
		public virtual DefaultableBoolean AutoSelect
		{
			get
			{
				return this.autoSelect;
			}

			set
			{
				if ( this.autoSelect != value )
				{
					this.autoSelect = value;
					this.NotifyPropChange( (Enum) TabPropertyIds.AutoSelect );
				}
			}
		}

		/// <summary>
		/// A read only property which resolves the AutoSelect property to a boleean value.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		[Browsable(false)]
		public virtual bool AutoSelectResolved
		{
			get
			{
				DefaultableBoolean autoSelect = this.AutoSelect;
				if ( DefaultableBoolean.Default == autoSelect &&
					TabSizing.Compressed == this.TabSizingResolved )
					autoSelect = DefaultableBoolean.True;

				return DefaultableBoolean.True == autoSelect;
			}
		}

		#endregion //AutoSelect

		#region AutoSelectDelay

		/// <summary>
		/// How long should the auto select action be delayed in milliseconds (1/1000 of a second).
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_TabSettings_P_AutoSelectDelay")]
		[DefaultValue(AutoSelectDelayDefault) ]
		public virtual int AutoSelectDelay
		{
			get
			{
				return this.autoSelectDelay;
			}

			set
			{
				if ( this.autoSelectDelay != value )
				{
					this.autoSelectDelay = value;
					this.NotifyPropChange( (Enum)TabPropertyIds.AutoSelectDelay );
				}
			}
		}
		#endregion //AutoSelectDelays

		#region TabAppearance

		/// <summary>
		/// Determines how tabs normally appear.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_TabSettings_P_TabAppearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible) ]
		public AppearanceBase TabAppearance
		{
			get
			{
				if ( null == this.tabAppearanceHolder )
				{
					this.tabAppearanceHolder = new AppearanceHolder();
					this.tabAppearanceHolder.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
				}

				this.tabAppearanceHolder.Collection = this.Appearances;
				return this.tabAppearanceHolder.Appearance;
			}

			set
			{
				if ( this.tabAppearanceHolder == null ||
					 !this.tabAppearanceHolder.HasAppearance ||
					 value != this.tabAppearanceHolder.Appearance )
				{
					if ( null == this.tabAppearanceHolder )
					{
						this.tabAppearanceHolder = new AppearanceHolder();
						this.tabAppearanceHolder.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
					}

					this.tabAppearanceHolder.Collection = this.Appearances;
					this.tabAppearanceHolder.Appearance = value;
					this.NotifyPropChange( (Enum) TabPropertyIds.TabAppearance );
				}
			}
        }

		/// <summary>
		/// Indicates whether appearance was set.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		public bool HasTabAppearance
		{
			get
			{
				return this.tabAppearanceHolder != null &&
					this.tabAppearanceHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Determines if the properties of the contained appearance should be serialized.
		/// </summary>
		/// <returns>True or false indicating if appearance properties should be serialized or not.</returns>
		protected bool ShouldSerializeTabAppearance()
		{
			return this.HasTabAppearance && this.tabAppearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets the appearance to not having an appearance.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetTabAppearance()
		{
			if ( this.HasTabAppearance )
			{
				this.tabAppearanceHolder.Reset();
				this.NotifyPropChange( (Enum) TabPropertyIds.TabAppearance );
			}
		}
		#endregion //TabAppearance

		#region SelectedTabAppearance

        /// <summary>
        /// Determines how tab appears when it is selected.
        /// </summary>
        /// <seealso cref="HasSelectedTabAppearance"/>
        /// <seealso cref="ResetSelectedTabAppearance"/>
        /// <seealso cref="AppearanceBase"/>
        /// <seealso cref="Appearance"/>
        [LocalizedDescription("LD_TabSettings_P_SelectedTabAppearance")]
        [LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible) ]
		public AppearanceBase SelectedTabAppearance
		{
			get
			{
				if ( null == this.selectedTabAppearanceHolder )
				{
					this.selectedTabAppearanceHolder = new AppearanceHolder();
					this.selectedTabAppearanceHolder.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
				}

				this.selectedTabAppearanceHolder.Collection = this.Appearances;
				return this.selectedTabAppearanceHolder.Appearance;
			}

			set
			{
				if ( this.selectedTabAppearanceHolder == null ||
					 !this.selectedTabAppearanceHolder.HasAppearance ||
					 value != this.selectedTabAppearanceHolder.Appearance )
				{
					if ( null == this.selectedTabAppearanceHolder )
					{
						this.selectedTabAppearanceHolder = new AppearanceHolder();
						this.selectedTabAppearanceHolder.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
					}

					this.selectedTabAppearanceHolder.Collection = this.Appearances;
					this.selectedTabAppearanceHolder.Appearance = value;
					this.NotifyPropChange( (Enum) TabPropertyIds.SelectedTabAppearance );
				}
			}
        }

		/// <summary>
		/// Indicates whether appearance was set.
		/// </summary>
		/// <seealso cref="SelectedTabAppearance"/>
		/// <seealso cref="ResetSelectedTabAppearance"/>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		public bool HasSelectedTabAppearance
		{
			get
			{
				return this.selectedTabAppearanceHolder != null &&
					this.selectedTabAppearanceHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Determines if the properties of the contained appearance should be serialized.
		/// </summary>
		/// <returns>True or false indicating if appearance properties should be serialized or not.</returns>
		protected bool ShouldSerializeSelectedTabAppearance()
		{
			return this.HasSelectedTabAppearance && this.selectedTabAppearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets the appearance to not having an appearance.
		/// </summary>
		/// <seealso cref="SelectedTabAppearance"/>
		/// <seealso cref="HasSelectedTabAppearance"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetSelectedTabAppearance()
		{
			if ( this.HasSelectedTabAppearance )
			{
				this.selectedTabAppearanceHolder.Reset();
				this.NotifyPropChange( (Enum) TabPropertyIds.SelectedTabAppearance );
			}
		}

		#endregion //SelectedTabAppearance

		#region HotTrackTabAppearance

        /// <summary>
        /// Determines how tab appears when mouse passes over it.
        /// </summary>
        /// <remarks>
        /// <p class="body">Set HotTrackTabAppearance when you want to provide an extra 'hit' to the WebTab object that changes the mouse.
        /// Frequently it is referred to as 'Hot Button' functionality, when the mouse hovers over the button/image or text, 
        /// the appearance of that button/image or text changes to indicate functionality.</p>
        /// </remarks>
        /// <seealso cref="HotTracking"/>
        /// <seealso cref="AppearanceBase"/>
        /// <seealso cref="Appearance"/>
        [LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_TabSettings_P_HotTrackTabAppearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible) ]
		public AppearanceBase HotTrackTabAppearance
		{
			get
			{
				if ( null == this.hotTrackTabAppearanceHolder )
				{
					this.hotTrackTabAppearanceHolder = new AppearanceHolder();
					this.hotTrackTabAppearanceHolder.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
				}

				this.hotTrackTabAppearanceHolder.Collection = this.Appearances;
				return this.hotTrackTabAppearanceHolder.Appearance;
			}

			set
			{
				if ( this.hotTrackTabAppearanceHolder == null ||
					 !this.hotTrackTabAppearanceHolder.HasAppearance ||
					 value != this.hotTrackTabAppearanceHolder.Appearance )
				{
					if ( null == this.hotTrackTabAppearanceHolder )
					{
						this.hotTrackTabAppearanceHolder = new AppearanceHolder();
						this.hotTrackTabAppearanceHolder.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
					}

					this.hotTrackTabAppearanceHolder.Collection = this.Appearances;
					this.hotTrackTabAppearanceHolder.Appearance = value;
					this.NotifyPropChange( (Enum) TabPropertyIds.HotTrackTabAppearance );
				}
			}
		}

		/// <summary>
		/// Indicates whether appearance was set.
		/// </summary>
		/// <seealso cref="HotTrackTabAppearance"/>
		/// <seealso cref="ResetHotTrackTabAppearance"/>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		public bool HasHotTrackTabAppearance
		{
			get
			{
				return this.hotTrackTabAppearanceHolder != null &&
					this.hotTrackTabAppearanceHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Determines if the properties of the contained appearance should be serialized.
		/// </summary>
		/// <returns>True or false indicating if appearance properties should be serialized or not.</returns>
		protected bool ShouldSerializeHotTrackTabAppearance()
		{
			return this.HasHotTrackTabAppearance && this.hotTrackTabAppearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets the appearance to not having an appearance.
		/// </summary>
		/// <seealso cref="HotTrackTabAppearance"/>
		/// <seealso cref="HasHotTrackTabAppearance"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetHotTrackTabAppearance()
		{
			if ( this.HasHotTrackTabAppearance )
			{
				this.hotTrackTabAppearanceHolder.Reset();
				this.NotifyPropChange( (Enum) TabPropertyIds.HotTrackTabAppearance );
			}
		}

		#endregion //HotTrackTabAppearance

		#region TabLocation

		/// <summary>
		/// Gets or sets a value that determines the position of tabs.
		/// </summary>
		/// <seealso cref="IsVerticalTab"/>
		[LocalizedDescription("LD_TabSettings_P_TabLocation")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(TabLocation.Top)]
		public virtual TabLocation TabLocation
		{
			get
			{
				return this.tabLocation;
			}

			set
			{
				if ( this.tabLocation != value )
				{
					if ( ! Enum.IsDefined( typeof( TabLocation ), value ) )
						throw new InvalidEnumArgumentException("value",(int)value,typeof(TabLocation));
						
					this.tabLocation = value;
					this.NotifyPropChange( (Enum)TabPropertyIds.TabLocation );
				}
			}
		}
		#endregion //TabLocation

		#region ShowCloseButton

		/// <summary>
		/// Determines if a close button will be shown in the tab corresponding to its tab object. 
		/// </summary>
		/// <remarks>
		/// <p class="body">If ShowCloseButton is set to True and the Tab has a CloseAction of CloseTab, a Close button will appear
		/// when that Tab is selected. When the Close button is selected, the Tab will be removed from the Tabs collection of the WebControl.</p>
		/// </remarks>
		[LocalizedDescription("LD_TabSettings_P_ShowCloseButton")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(ShowCloseButtonDefault)]
		public virtual bool ShowCloseButton
		{
			get
			{
				return this.showCloseButton;
			}

			set
			{
				if ( this.showCloseButton != value )
				{
					this.showCloseButton = value;
					this.NotifyPropChange( (Enum)TabPropertyIds.ShowCloseButton );
				}
			}
		}
		#endregion //ShowCloseButton

		#region ScrollButtons
        /// <summary>
        /// Specifies how tabs are scrolled.
        /// </summary>
        /// <seealso cref="TabLocation"/>
        [LocalizedDescription("LD_TabSettings_P_ScrollButtons")]
        [LocalizedCategory("LC_Appearance")]
        [DefaultValue(ScrollButtonsDefault)]
		public virtual TabScrollButtons ScrollButtons
		{
			get
			{
				return this.scrollButtons;
			}

			set
			{
				if ( scrollButtons != value )
				{
					if ( ! Enum.IsDefined( typeof( TabScrollButtons ), value ) )
						throw new InvalidEnumArgumentException("value",(int)value,typeof(TabScrollButtons));

					this.scrollButtons = value;
					this.NotifyPropChange( (Enum)TabPropertyIds.ScrollButtons );
				}
			}
		}

		#endregion //ScrollButtons

		#region ShowButtonSeparators
		/// <summary>
		/// Determines whether separators are drawn between user interface buttons.
		/// </summary>
		[LocalizedDescription("LD_TabSettings_P_ShowButtonSeparators")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(ShowButtonSeparatorsDefault)]
		public virtual bool ShowButtonSeparators
		{
			get
			{
				return this.showButtonSeparators;
			}

			set
			{
				if ( this.showButtonSeparators != value )
				{
					this.showButtonSeparators = value;
					this.NotifyPropChange( (Enum)TabPropertyIds.ShowButtonSeparators );
				}
			}
		}
		#endregion //ShowButtonSeparators

		#region InterTabSpacing

		/// <summary>
		/// Determines how much space is between tabs.		
		/// </summary>
		/// <seealso cref="DefaultableInteger"/>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_TabSettings_P_InterTabSpacing")]
		public virtual DefaultableInteger InterTabSpacing
		{
			get
			{
				return this.interTabSpacing;
			}

			set
			{
				if ( this.interTabSpacing != value )
				{
					this.interTabSpacing = value;
					this.NotifyPropChange( (Enum)TabPropertyIds.InterTabSpacing );
				}
			}
		}

		/// <summary>
		/// Determines whether InterTabSpacing should be serialized.
		/// </summary>
		protected virtual bool ShouldSerializedInterTabSpacing( )
		{
			return !this.interTabSpacing.IsDefault;
		}
 
		/// <summary>
		/// Resets InterTabSpacing to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced) ]
		public void ResetInterTabSpacing( )
		{
			this.InterTabSpacing = DefaultableInteger.Default;
		}
		#endregion //InterTabSpacing

		#region TabWidth

		/// <summary>
		/// Specifies the weight of each tab.
		/// </summary>
		/// <remarks>
		/// <p class="body">If TabWidth is set to anything other than -1, each tab will be weighted the same. If set to -1, each tab will be
		/// be weighted as needed based on the amount a text it needs as well as the size of any image it displays.</p>
		/// </remarks>
		[LocalizedDescription("LD_TabSettings_P_TabWidth")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(TabWidthDefault)]		
		public virtual int TabWidth
		{
			get
			{
				return this.tabWidth;
			}

			set
			{
				if ( this.tabWidth != value )
				{
					if ( value < TabWidthDefault )
						throw new ArgumentOutOfRangeException(SR.GetString("LE_ArgumentOutOfRangeException_161"));
					
					this.tabWidth = value;
					this.NotifyPropChange( (Enum)TabPropertyIds.TabWidth );
				}
			}
		}
		#endregion //TabWidth

		#region CaptionOrientation
		/// <summary>
		/// Determines positioning of the Tab's Caption.
		/// </summary>
		/// <seealso cref="CaptionOrientationResolved"/>
		[LocalizedDescription("LD_TabSettings_P_CaptionOrientation")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(CaptionOrientation.Default)]		
		public virtual CaptionOrientation CaptionOrientation 
		{
			get
			{
				return this.captionOrientation;
			}

			set
			{
				if ( this.captionOrientation != value )
				{
					if ( ! Enum.IsDefined( typeof( CaptionOrientation ), value ) )
						throw new InvalidEnumArgumentException("value",(int)value,typeof(CaptionOrientation));
						
					this.captionOrientation = value;
					this.NotifyPropChange( (Enum)TabPropertyIds.CaptionOrientation );
				}
			}
		}

		/// <summary>
		/// Resolves Default option to a related CaptionOrientation value.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		[Browsable(false)]
		public CaptionOrientation CaptionOrientationResolved 
		{
			get
			{
				CaptionOrientation retVal = this.CaptionOrientation;

				#region toResolved...
				
				switch(retVal)
				{
					// resolve
					case CaptionOrientation.Default:

						switch(this.TabLocation)
						{
							case TabLocation.Top:
							case TabLocation.Bottom:
								return CaptionOrientation.Horizontal;
							case TabLocation.Left:
								return CaptionOrientation.HorizontalPlus270;
							case TabLocation.Right:
								return CaptionOrientation.HorizontalPlus90;
						}

						break;

					// these ones require no resolving
					case CaptionOrientation.Horizontal:
					case CaptionOrientation.HorizontalPlus90:
					case CaptionOrientation.HorizontalPlus180:
					case CaptionOrientation.HorizontalPlus270:
						return this.CaptionOrientation ;

						// resolve from default orientation 
					case CaptionOrientation.DefaultPlus90:
							
						switch(this.TabLocation)
						{
							case TabLocation.Top:
							case TabLocation.Bottom:
								return CaptionOrientation.HorizontalPlus90;
							case TabLocation.Left:
								return CaptionOrientation.Horizontal;
							case TabLocation.Right:
								return CaptionOrientation.HorizontalPlus180;
						}

						break;

						// resolve from default orientation 
					case CaptionOrientation.DefaultPlus180:
							
						switch(this.TabLocation)
						{
							case TabLocation.Top:
							case TabLocation.Bottom:
								return CaptionOrientation.HorizontalPlus180;
							case TabLocation.Left:
								return CaptionOrientation.HorizontalPlus90;
							case TabLocation.Right:
								return CaptionOrientation.HorizontalPlus270;
						}

						break;

						// resolve from default orientation 
					case CaptionOrientation.DefaultPlus270:
							
						switch(this.TabLocation)
						{
							case TabLocation.Top:
							case TabLocation.Bottom:
								return CaptionOrientation.HorizontalPlus270;
							case TabLocation.Left:
								return CaptionOrientation.HorizontalPlus180;
							case TabLocation.Right:
								return CaptionOrientation.Horizontal;
						}

						break;
						
				}

				#endregion toResolved...

				// fall back to horizontal
				return CaptionOrientation.Horizontal;
			}
		}

		/// <summary>
		/// Returns true if the tab location is left or right (i.e. the mode is vertical)
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Advanced) ]
		public bool IsVerticalTab
		{
			get
			{
				switch(this.TabLocation)
				{
					case TabLocation.Left:
					case TabLocation.Right:

						return true;

					default:

						return false;
				}
			}
		}
		

		/// <summary>
		/// Returns true if the resolved caption orientation is vertical.
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Advanced) ]
		public bool IsVerticalCaption
		{
			get
			{
				CaptionOrientation resolved = this.CaptionOrientationResolved;

				switch(resolved)
				{
					case CaptionOrientation.HorizontalPlus90  :
					case CaptionOrientation.HorizontalPlus270 :

						return true;

					case CaptionOrientation.HorizontalPlus180:
					default:

						return false;

				}
			}
		}

		/// <summary>
		/// Returns true if the resolved caption orientation is HorizontalPlus180 or HorizontalPlus270.
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Advanced) ]
		internal protected bool IsRotatedCaption
		{
			get
			{
				CaptionOrientation resolved = this.CaptionOrientationResolved;

				switch(resolved)
				{

					case CaptionOrientation.HorizontalPlus180 :
					case CaptionOrientation.HorizontalPlus270 :

						return true;
					
					default:

						return false;

				}
			}
		}
		#endregion //CaptionOrientation

		#region ButtonStyle
		/// <summary>
		/// Specifies how buttons painted.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_TabSettings_P_ButtonStyle")]
		[DefaultValue(UIElementButtonStyle.Default)]		
		public virtual UIElementButtonStyle ButtonStyle 
		{
			get
			{
				return this.buttonStyle;
			}

			set
			{
				if ( this.buttonStyle != value )
				{
					if ( ! Enum.IsDefined( typeof( UIElementButtonStyle ), value ) )
						throw new InvalidEnumArgumentException("value",(int)value,typeof(UIElementButtonStyle));

					this.buttonStyle = value;
					this.NotifyPropChange( (Enum)TabPropertyIds.ButtonStyle );
				}
			}
		}
		#endregion //ButtonStyle

		#region TabButtonStyle

		/// <summary>
		/// Specifies how tabs are painted
		/// </summary>
		/// <seealso cref="ButtonStyle"/>
		[LocalizedDescription("LD_TabSettings_P_TabButtonStyle")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(UIElementButtonStyle.Default)]		
		public virtual UIElementButtonStyle  TabButtonStyle 
		{
			get
			{
				return this.tabButtonStyle;
			}

			set
			{
				if ( this.tabButtonStyle != value )
				{
					if ( ! Enum.IsDefined( typeof( UIElementButtonStyle ), value ) )
						throw new InvalidEnumArgumentException("value",(int)value,typeof(UIElementButtonStyle));

					this.tabButtonStyle = value;
					this.NotifyPropChange( (Enum)TabPropertyIds.TabButtonStyle );
				}
			}
		}
		#endregion //TabButtonStyle

		#region TabHeight
		/// <summary>
        /// Gets or sets the height of the tabs. A value of -1 means the height is calculated automatically.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_TabSettings_P_TabHeight")]
		[DefaultValue(TabHeightDefault)]		
		public virtual int TabHeight 
		{
			get
			{
				return this.tabHeight;
			}

			set
			{
				if ( this.tabHeight != value )
				{
					if ( value < TabHeightDefault )
						throw new ArgumentOutOfRangeException(SR.GetString("LE_ArgumentOutOfRangeException_161"));

					this.tabHeight = value;
					this.NotifyPropChange( (Enum)TabPropertyIds.TabHeight );
				}
			}
		}

		/// <summary>
		/// Returns true if TabHeight has been set to some value other than -1.
		/// </summary>
		internal bool IsTabHeightSet 
		{
			get
			{
				return this.TabHeight != TabSettings.TabHeightDefault;
			}
		}
		#endregion //TabHeight

		#region ScaleImages

		/// <summary>
		/// Determines if images are scaled to fit within the Tab
		/// </summary>
		[LocalizedDescription("LD_TabSettings_P_ScaleImages")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(ScaleImageDefault)]
		public virtual ScaleImage ScaleImages
		{
			get
			{
				return this.scaleImage;
			}

			set
			{
				if ( this.scaleImage != value )
				{
					if ( ! Enum.IsDefined( typeof( ScaleImage ), value ) )
						throw new InvalidEnumArgumentException("value",(int)value,typeof(ScaleImage));
						
					this.scaleImage = value;
					this.NotifyPropChange( (Enum)TabPropertyIds.ScaleImages );
				}
			}
		}

		#endregion //ScaleImages

		#region ImageSize
		/// <summary>
		/// Gets or sets the size of the images in a WebTab
		/// </summary>
		[LocalizedDescription("LD_TabSettings_P_ImageSize")]
		[LocalizedCategory("LC_Appearance")]
		public virtual Size ImageSize 
		{
			get
			{
				return this.imageSize;
			}

			set
			{
				if ( this.imageSize != value )
				{
					if ( value.Width < 0 || value.Width < 0)
						throw new NotSupportedException(SR.GetString("LE_NotSupportedException_162"));
						
					this.imageSize = value;
					this.NotifyPropChange( (Enum)TabPropertyIds.ImageSize );
				}
			}
		}

		/// <summary>
		/// Determines whether ImageSize should be serialized.
		/// </summary>
		protected virtual bool ShouldSerializedImageSize( )
		{
			return this.ImageSize != TabSettings.ImageSizeDefault;
		}

		/// <summary>
		/// Resets ImageSize to default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetImageSize()
		{
			this.ImageSize = TabSettings.ImageSizeDefault;
		}
		#endregion //ImageSize

		#region HotkeyPrefix

		/// <summary>
		/// Indicates how are hotkeys in the tab caption handled.
		/// </summary>
		/// <seealso cref="Infragistics.Win.UltraWinTabs.UltraTabControl.MnemonicProcessed"/>
		/// <seealso cref="Infragistics.Win.ProcessMnemonics"/>
		[LocalizedDescription("LD_TabSettings_P_HotkeyPrefix")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(HotKeyPrefixDefault)]		
		public virtual HotkeyPrefix HotkeyPrefix 
		{
			get
			{
				return this.hotkeyPrefix;
			}

			set
			{
				if ( hotkeyPrefix != value )
				{
					if ( ! Enum.IsDefined( typeof( HotkeyPrefix ), value ) )
						throw new InvalidEnumArgumentException("value",(int)value,typeof(HotkeyPrefix));
						
					this.hotkeyPrefix = value;
					this.NotifyPropChange( (Enum)TabPropertyIds.HotkeyPrefix );
				}
			}
		}

		#endregion //HotkeyPrefix
		
		#region ImageList
		/// <summary>
		/// Specifies ImageList containing tab images.
		/// </summary>
		[LocalizedDescription("LD_TabSettings_P_ImageList")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(null)]		
		public virtual ImageList ImageList 
		{
			get
			{
				return this.imageList;
			}

			set
			{
				if ( this.imageList != value )
				{
					this.imageList = value;
					this.NotifyPropChange( (Enum)TabPropertyIds.ImageList );
				}
			}
		}
		#endregion //ImageList

		#region ScrollArrowStyle
		/// <summary>
        /// <p>Determines if the Scroll Buttons/Arrows have the Visual Studio or Web/Windows theme.</p>
		/// </summary>
		/// <seealso cref="ScrollButtons"/>
		[DefaultValue(ScrollArrowStyleDefault)]		
		[LocalizedDescription("LD_TabSettings_P_ScrollArrowStyle")]
		[LocalizedCategory("LC_Appearance")]
		public virtual ScrollArrowStyle ScrollArrowStyle 
		{
			get
			{
				return this.scrollArrowStyle;
			}

			set
			{
				if ( this.scrollArrowStyle != value )
				{
					if ( ! Enum.IsDefined( typeof( ScrollArrowStyle ), value ) )
						throw new InvalidEnumArgumentException("value",(int)value,typeof(ScrollArrowStyle));
						
					this.scrollArrowStyle = value;
					this.NotifyPropChange( (Enum)TabPropertyIds.ScrollArrowStyle );
				}
			}
		}
		#endregion //ScrollArrowStyle

		#region Padding

		/// <summary>
		/// Gets or sets the width and height, in pixels, of the spacing between the tab icon and text.
		/// </summary>
		[LocalizedDescription("LD_TabSettings_P_Padding")]
		[LocalizedCategory("LC_Appearance")]
		public virtual Size Padding
		{
			get
			{
				return this.padding;
			}

			set
			{
				if ( this.padding != value )
				{
					if ( value.Width < 0 || value.Width < 0)
						throw new NotSupportedException(SR.GetString("LE_NotSupportedException_163"));
						
					this.padding = value;
					this.NotifyPropChange( (Enum)TabPropertyIds.Padding );
				}
			}
		}

		/// <summary>
		/// Indicates whether Padding should be serialized.
		/// </summary>
		protected virtual bool ShouldSerializedPadding( )
		{
			return this.Padding != TabSettings.PaddingDefault;
		}

		/// <summary>
		/// Resets Padding to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced) ]
		public void ResetPadding()
		{
			this.Padding = TabSettings.PaddingDefault;
		}
		#endregion //Padding

        #region TabsPerRow
        /// <summary>
        /// Specifies the number of tab objects which will be represented on each row of the SwapTabs control's tab portion.
        /// </summary>
        /// <remarks>
        /// <p class="body">TabsPerRow denotes the number of tab objects which will be represented on each row of the SwapTabs control's tab portion.</p>
        /// </remarks>
        /// <seealso cref="TabSizing"/>
        [LocalizedDescription("LD_TabSettings_P_TabsPerRow")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(TabsPerRowDefault)]
		public virtual int TabsPerRow
		{
			get
			{
				return this.tabsPerRow;
			}

			set
			{
				if ( this.tabsPerRow != value )
				{
					if ( value < 1 )
						throw new ArgumentOutOfRangeException(SR.GetString("LE_ArgumentOutOfRangeException_164"));
					
					this.tabsPerRow = value;
					this.NotifyPropChange( (Enum)TabPropertyIds.TabsPerRow );
				}
			}
		}
        #endregion //TabsPerRow

        #region MaxTabWidth

        /// <summary>
        /// Gets or sets the maximum width of a tab when <see cref="TabWidth"/> is -1. Specify 0 to
        /// indicate no limit.
        /// </summary>
        [LocalizedDescription("LD_TabSettings_P_MaxTabWidth")]
        [LocalizedCategory("LC_Appearance")]
        [DefaultValue(MaxTabWidthDefault)]
        public virtual int MaxTabWidth
        {
            get
            {
                return this.maxTabWidth;
            }

            set
            {
                if (this.maxTabWidth == value)
                    return;

                if (value < 0)
                    throw new ArgumentOutOfRangeException("value", value, "MaxTabWidth must be at least " + MaxTabWidthDefault);

                this.maxTabWidth = value;
                this.NotifyPropChange(TabPropertyIds.MaxTabWidth);
            }
        }

        #endregion // MaxTabWidth

        #endregion //Public properties

		#region Public methods

        /// <summary>
        /// Handles the SubObjectPrpChanged to pass up property change notifications of interest to the control.
        /// </summary>
        /// <param name="propChange">Information about the subobject property change.</param>
        protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
        {
            // propogate TabAreaAppearance sub appearance prop changes
            if ( this.HasTabAreaAppearance && propChange.Source == this.tabAreaAppearanceHolder.RootAppearance )
            {
                this.NotifyPropChange( TabPropertyIds.TabAreaAppearance, propChange );
            }
            // propogate HotTrackTabAppearance sub appearance prop changes

            else if ( this.HasHotTrackTabAppearance && propChange.Source == this.hotTrackTabAppearanceHolder.RootAppearance )
            {
                this.NotifyPropChange( TabPropertyIds.HotTrackTabAppearance, propChange );
            }
            // propogate SelectedTabAppearance sub appearance prop changes

            else if ( this.HasSelectedTabAppearance && propChange.Source == this.selectedTabAppearanceHolder.RootAppearance )
            {
                this.NotifyPropChange( TabPropertyIds.SelectedTabAppearance, propChange );
            }
            // propogate TabAppearance sub appearance prop changes

            else if ( this.HasTabAppearance && propChange.Source == this.tabAppearanceHolder.RootAppearance )
            {
                this.NotifyPropChange( TabPropertyIds.TabAppearance, propChange );
            }

            base.OnSubObjectPropChanged( propChange );
        }
		/// <summary>
		/// Resets TabSettings to its original value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public virtual void Reset()
		{
			this.HotTracking = HotTrackingDefault;
			this.ResetHotTrackTabAppearance();
			this.ResetImageSize();
			this.ResetInterTabSpacing();
			this.ResetPadding();
			this.ResetSelectedTabAppearance();
			this.ResetTabAppearance();
			this.ResetTabAreaAppearance();
			this.ResetTag(); 
			this.TabSizing = TabSizing.Default;
			this.TabButtonStyle = UIElementButtonStyle.Default;
			this.TabStyle = TabStyle.Default;
			this.AutoSelect = DefaultableBoolean.Default;
			this.AutoSelectDelay = TabSettings.AutoSelectDelayDefault;
			this.ShowToolTips = ShowToolTipsDefault;
			this.TabLocation = TabLocationDefault;
			this.ShowCloseButton = ShowCloseButtonDefault;
			this.ShowButtonSeparators = ShowButtonSeparatorsDefault;
			this.ScrollButtons = ScrollButtonsDefault;
			this.TabWidth = TabWidthDefault;
			this.CaptionOrientation = CaptionOrientation.Default;
			this.ButtonStyle = UIElementButtonStyle.Default;
			this.TabHeight = TabHeightDefault;
			this.ScaleImages = ScaleImageDefault;
			this.MaxTabWidth = MaxTabWidthDefault;
			this.HotkeyPrefix = HotKeyPrefixDefault;
			this.ImageList = null;
			this.ScrollArrowStyle = ScrollArrowStyleDefault;
            this.TabsPerRow = TabsPerRowDefault;
		}

		/// <summary>
		/// This method is useful for programatically determining if a property should get serialized.
		/// </summary>
		/// <returns>True if any of the properties have non-default values.</returns>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public virtual bool ShouldSerialize()
		{
			if ( this.HotTracking != HotTrackingDefault ||
				this.ShouldSerializeTabAreaAppearance() ||
				TabSizing.Default != this.TabSizing ||
				UIElementButtonStyle.Default != this.TabButtonStyle ||
				TabStyle.Default != this.TabStyle ||
				this.ShowToolTips != ShowToolTipsDefault ||
				DefaultableBoolean.Default != this.AutoSelect ||
				AutoSelectDelayDefault != this.AutoSelectDelay ||
				this.ShouldSerializeTabAppearance() ||
				this.ShouldSerializeSelectedTabAppearance() ||
				this.ShouldSerializeHotTrackTabAppearance() ||
				this.TabLocation != TabLocationDefault ||
				this.ShowCloseButton != ShowCloseButtonDefault ||
				this.ScrollButtons != ScrollButtonsDefault ||
				this.ShowButtonSeparators != ShowButtonSeparatorsDefault ||
				this.ShouldSerializedInterTabSpacing() ||
				this.TabWidth != TabWidthDefault ||
				CaptionOrientation.Default != this.CaptionOrientation ||
				UIElementButtonStyle.Default != this.ButtonStyle ||
				this.TabHeight != TabHeightDefault ||
				this.ScaleImages != ScaleImageDefault ||
				this.ShouldSerializedImageSize() ||
				this.HotkeyPrefix != HotKeyPrefixDefault ||
				null != this.ImageList ||
				this.ScrollArrowStyle != ScrollArrowStyleDefault ||
				this.ShouldSerializedPadding() ||
				this.TabsPerRow != TabsPerRowDefault ||
				this.MaxTabWidth != MaxTabWidthDefault )
				return true;
			else
				return false;
		}
		#endregion //Public methods

    }
}
