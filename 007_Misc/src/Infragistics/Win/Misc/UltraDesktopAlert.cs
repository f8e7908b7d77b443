using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Infragistics.Shared;
using Infragistics.Win.AppStyling;
using Infragistics.Win.FormattedLinkLabel;
using Infragistics.Win.Misc.UltraWinDesktopAlert;

namespace Infragistics.Win.Misc
{
	#region UltraDesktopAlert

	/// <summary>
	/// Shows alert windows on the desktop (a caption, text, footer, image and buttons) that slide or fade in,
	/// close by themselves after a delay unless pinned, and raise events when their buttons or links are clicked.
	/// </summary>
	[ToolboxItem( true )]
	[DefaultEvent( "DesktopAlertLinkClicked" )]
	public class UltraDesktopAlert : UltraComponentControlManagerBase, ISupportInitialize
	{
		#region Member Variables

		private DesktopAlertStyle style = DesktopAlertStyle.Default;
		private DefaultableBoolean allowMove = DefaultableBoolean.Default;
		private DefaultableBoolean autoClose = DefaultableBoolean.Default;
		private int autoCloseDelay;
		private AnimationSpeed animationSpeed = AnimationSpeed.Default;
		private AnimationStyle animationStyleShow = AnimationStyle.Default;
		private AnimationStyle animationStyleAutoClose = AnimationStyle.Default;
		private AnimationScrollDirection animationScrollDirectionShow = AnimationScrollDirection.Default;
		private AnimationScrollDirection animationScrollDirectionAutoClose = AnimationScrollDirection.Default;
		private UIElementButtonStyle buttonStyle = UIElementButtonStyle.Default;
		private Size buttonImageSize = Size.Empty;
		private Size captionAreaImageSize = Size.Empty;
		private Size imageSize = Size.Empty;
		private Size fixedSize = Size.Empty;
		private DefaultableBoolean closeButtonVisible = DefaultableBoolean.Default;
		private DefaultableBoolean dropDownButtonVisible = DefaultableBoolean.Default;
		private float opacity = 1f;
		private MultipleWindowDisplayStyle multipleWindowDisplayStyle = MultipleWindowDisplayStyle.Default;
		private DefaultableBoolean treatCaptionAsLink = DefaultableBoolean.Default;
		private DefaultableBoolean treatTextAsLink = DefaultableBoolean.Default;
		private DefaultableBoolean treatFooterTextAsLink = DefaultableBoolean.Default;
		private Color mainImageAreaBorderColor = Color.Empty;
		private bool isInitializing;

		private AppearancesCollection appearances;
		private AppearanceHolder[] appearanceHolders = new AppearanceHolder[ (int)AppearanceIndex.Count ];
		private DesktopAlertButtonsCollection alertButtons;
		private DesktopAlertVisibleButtonsNonModifiableCollection visibleAlertButtons;
		private DesktopAlertAppearanceManager appearanceManager;
		private DesktopAlertImageManager imageManager;
		private UltraDesktopAlertEventManager eventManager;
		private DesktopAlertWindowInfoManager windowInfoManager;

		private enum AppearanceIndex
		{
			Appearance, Button, ButtonHotTrack, ButtonPressed, Caption, CaptionArea, CaptionHotTrack,
			FooterText, FooterTextHotTrack, GripArea, Text, TextHotTrack, Count,
		}

		#endregion // Member Variables

		#region Constructors

		/// <summary>
		/// Initializes a new <see cref="UltraDesktopAlert"/>.
		/// </summary>
		public UltraDesktopAlert()
		{
		}

		/// <summary>
		/// Initializes a new <see cref="UltraDesktopAlert"/> in the container of a form.
		/// </summary>
		public UltraDesktopAlert( IContainer container ) : this()
		{
			if ( container != null )
				container.Add( this );
		}

		#endregion // Constructors

		#region Events

		/// <summary>Occurs when a button of an alert window was clicked.</summary>
		public event AlertButtonClickedHandler AlertButtonClicked;

		/// <summary>Occurs before an alert window closes; the handler may cancel it.</summary>
		public event DesktopAlertClosingHandler DesktopAlertClosing;

		/// <summary>Occurs after an alert window closed.</summary>
		public event DesktopAlertClosedHandler DesktopAlertClosed;

		/// <summary>Occurs when a link in an alert window was clicked.</summary>
		public event DesktopAlertLinkClickedHandler DesktopAlertLinkClicked;

		/// <summary>Occurs when the drop down button of an alert window was clicked.</summary>
		public event DropDownButtonClickedHandler DropDownButtonClicked;

		#endregion // Events

		#region Behavior properties

		/// <summary>Returns or sets whether the user can drag the alert windows.</summary>
		[DefaultValue( DefaultableBoolean.Default )]
		public DefaultableBoolean AllowMove
		{
			get { return this.allowMove; }
			set { this.SetValue( ref this.allowMove, value, DesktopAlertPropertyIds.AllowMove ); }
		}

		internal bool AllowMoveResolved
		{
			get { return this.allowMove != DefaultableBoolean.False; }
		}

		/// <summary>Returns or sets whether the alert windows close by themselves after <see cref="AutoCloseDelay"/>.</summary>
		[DefaultValue( DefaultableBoolean.Default )]
		public DefaultableBoolean AutoClose
		{
			get { return this.autoClose; }
			set { this.SetValue( ref this.autoClose, value, DesktopAlertPropertyIds.AutoClose ); }
		}

		internal bool AutoCloseResolved
		{
			get { return this.autoClose != DefaultableBoolean.False; }
		}

		/// <summary>Returns or sets the milliseconds an alert window stays before it closes by itself (0: five seconds).</summary>
		[DefaultValue( 0 )]
		public int AutoCloseDelay
		{
			get { return this.autoCloseDelay; }
			set { this.SetValue( ref this.autoCloseDelay, Math.Max( 0, value ), DesktopAlertPropertyIds.AutoCloseDelay ); }
		}

		internal int AutoCloseDelayResolved
		{
			get { return this.autoCloseDelay > 0 ? this.autoCloseDelay : 5000; }
		}

		/// <summary>Returns or sets whether several alert windows may be open at once, tiled or overlapped.</summary>
		[DefaultValue( MultipleWindowDisplayStyle.Default )]
		public MultipleWindowDisplayStyle MultipleWindowDisplayStyle
		{
			get { return this.multipleWindowDisplayStyle; }
			set { this.SetValue( ref this.multipleWindowDisplayStyle, value, DesktopAlertPropertyIds.MultipleWindowDisplayStyle ); }
		}

		internal MultipleWindowDisplayStyle MultipleWindowDisplayStyleResolved
		{
			get
			{
				return this.multipleWindowDisplayStyle == MultipleWindowDisplayStyle.Default
					? MultipleWindowDisplayStyle.Tiled
					: this.multipleWindowDisplayStyle;
			}
		}

		#endregion // Behavior properties

		#region Animation properties

		/// <summary>Returns or sets how fast the windows are animated.</summary>
		[DefaultValue( AnimationSpeed.Default )]
		public AnimationSpeed AnimationSpeed
		{
			get { return this.animationSpeed; }
			set { this.SetValue( ref this.animationSpeed, value, DesktopAlertPropertyIds.AnimationSpeed ); }
		}

		internal AnimationSpeed AnimationSpeedResolved
		{
			get { return this.animationSpeed == AnimationSpeed.Default ? AnimationSpeed.Medium : this.animationSpeed; }
		}

		/// <summary>Returns or sets how a window appears.</summary>
		[DefaultValue( AnimationStyle.Default )]
		public AnimationStyle AnimationStyleShow
		{
			get { return this.animationStyleShow; }
			set { this.SetValue( ref this.animationStyleShow, value, DesktopAlertPropertyIds.AnimationStyleShow ); }
		}

		internal AnimationStyle AnimationStyleShowResolved
		{
			get { return ResolveAnimationStyle( this.animationStyleShow ); }
		}

		/// <summary>Returns or sets how a window disappears when it closes by itself.</summary>
		[DefaultValue( AnimationStyle.Default )]
		public AnimationStyle AnimationStyleAutoClose
		{
			get { return this.animationStyleAutoClose; }
			set { this.SetValue( ref this.animationStyleAutoClose, value, DesktopAlertPropertyIds.AnimationStyleAutoClose ); }
		}

		internal AnimationStyle AnimationStyleAutoCloseResolved
		{
			get { return ResolveAnimationStyle( this.animationStyleAutoClose ); }
		}

		private static AnimationStyle ResolveAnimationStyle( AnimationStyle value )
		{
			return value == AnimationStyle.Default ? AnimationStyle.Fade : value;
		}

		/// <summary>Returns or sets the direction a window scrolls in when it appears.</summary>
		[DefaultValue( AnimationScrollDirection.Default )]
		public AnimationScrollDirection AnimationScrollDirectionShow
		{
			get { return this.animationScrollDirectionShow; }
			set { this.SetValue( ref this.animationScrollDirectionShow, value, DesktopAlertPropertyIds.AnimationScrollDirectionShow ); }
		}

		internal AnimationScrollDirection AnimationScrollDirectionShowResolved
		{
			get { return ResolveScrollDirection( this.animationScrollDirectionShow ); }
		}

		/// <summary>Returns or sets the direction a window scrolls in when it closes by itself.</summary>
		[DefaultValue( AnimationScrollDirection.Default )]
		public AnimationScrollDirection AnimationScrollDirectionAutoClose
		{
			get { return this.animationScrollDirectionAutoClose; }
			set { this.SetValue( ref this.animationScrollDirectionAutoClose, value, DesktopAlertPropertyIds.AnimationScrollDirectionAutoClose ); }
		}

		internal AnimationScrollDirection AnimationScrollDirectionAutoCloseResolved
		{
			get { return ResolveScrollDirection( this.animationScrollDirectionAutoClose ); }
		}

		private static AnimationScrollDirection ResolveScrollDirection( AnimationScrollDirection value )
		{
			return value == AnimationScrollDirection.Default ? AnimationScrollDirection.AutoSelect : value;
		}

		/// <summary>Returns or sets the opacity of the windows, from 0 (invisible) to 1.</summary>
		[DefaultValue( 1f )]
		public float Opacity
		{
			get { return this.opacity; }
			set { this.SetValue( ref this.opacity, Math.Max( 0f, Math.Min( 1f, value ) ), DesktopAlertPropertyIds.Opacity ); }
		}

		internal float OpacityResolved
		{
			get { return this.opacity; }
		}

		#endregion // Animation properties

		#region Look properties

		/// <summary>Returns or sets the look of the windows.</summary>
		[DefaultValue( DesktopAlertStyle.Default )]
		public DesktopAlertStyle Style
		{
			get { return this.style; }
			set { this.SetValue( ref this.style, value, DesktopAlertPropertyIds.Style ); }
		}

		// The style of the application style if the property is Default, else the Office 2007 look.
		internal DesktopAlertStyle StyleResolved
		{
			get
			{
				UltraDesktopAlertRole role = this.ComponentRole as UltraDesktopAlertRole;
				object value = role != null
					? role.GetPropertyValue( UltraDesktopAlertApplicationStylingCustomProperty.Style, this.style )
					: this.style;

				DesktopAlertStyle resolved = value is DesktopAlertStyle ? (DesktopAlertStyle)value : this.style;

				return resolved == DesktopAlertStyle.Default ? DesktopAlertStyle.Office2007 : resolved;
			}
		}

		internal bool IsOffice2007Style
		{
			get { return this.StyleResolved == DesktopAlertStyle.Office2007; }
		}

		/// <summary>Returns or sets the color of the border around the image of a window.</summary>
		public Color MainImageAreaBorderColor
		{
			get { return this.mainImageAreaBorderColor; }
			set { this.SetValue( ref this.mainImageAreaBorderColor, value, DesktopAlertPropertyIds.MainImageAreaBorderColor ); }
		}

		internal Color MainImageAreaBorderColorResolved
		{
			get
			{
				UltraDesktopAlertRole role = this.ComponentRole as UltraDesktopAlertRole;
				object value = role != null
					? role.GetPropertyValue( UltraDesktopAlertApplicationStylingCustomProperty.MainImageAreaBorderColor, this.mainImageAreaBorderColor )
					: this.mainImageAreaBorderColor;

				return value is Color ? (Color)value : this.mainImageAreaBorderColor;
			}
		}

		/// <summary>Returns or sets the look of the buttons of the windows.</summary>
		[DefaultValue( UIElementButtonStyle.Default )]
		public UIElementButtonStyle ButtonStyle
		{
			get { return this.buttonStyle; }
			set { this.SetValue( ref this.buttonStyle, value, DesktopAlertPropertyIds.ButtonStyle ); }
		}

		internal UIElementButtonStyle ButtonStyleResolved
		{
			get
			{
				if ( this.buttonStyle != UIElementButtonStyle.Default )
					return this.buttonStyle;

				return this.IsOffice2007Style ? UIElementButtonStyle.Office2007RibbonButton : UIElementButtonStyle.Button3D;
			}
		}

		/// <summary>Returns or sets whether the windows show a close button.</summary>
		[DefaultValue( DefaultableBoolean.Default )]
		public DefaultableBoolean CloseButtonVisible
		{
			get { return this.closeButtonVisible; }
			set { this.SetValue( ref this.closeButtonVisible, value, DesktopAlertPropertyIds.CloseButtonVisible ); }
		}

		internal bool CloseButtonVisibleResolved
		{
			get { return this.closeButtonVisible != DefaultableBoolean.False; }
		}

		/// <summary>Returns or sets whether the windows show a drop down button.</summary>
		[DefaultValue( DefaultableBoolean.Default )]
		public DefaultableBoolean DropDownButtonVisible
		{
			get { return this.dropDownButtonVisible; }
			set { this.SetValue( ref this.dropDownButtonVisible, value, DesktopAlertPropertyIds.DropDownButtonVisible ); }
		}

		internal bool DropDownButtonVisibleResolved
		{
			get { return this.dropDownButtonVisible == DefaultableBoolean.True; }
		}

		/// <summary>Returns or sets a fixed size of the windows; empty sizes them to their content.</summary>
		public Size FixedSize
		{
			get { return this.fixedSize; }
			set { this.SetValue( ref this.fixedSize, value, DesktopAlertPropertyIds.FixedSize ); }
		}

		internal Size FixedSizeResolved
		{
			get { return this.fixedSize; }
		}

		/// <summary>Returns or sets the size of the main image of the windows (empty: 32 by 32).</summary>
		public Size ImageSize
		{
			get { return this.imageSize; }
			set { this.SetValue( ref this.imageSize, value, DesktopAlertPropertyIds.ImageSize ); }
		}

		internal Size ImageSizeResolved
		{
			get { return this.imageSize.IsEmpty ? new Size( 32, 32 ) : this.imageSize; }
		}

		/// <summary>Returns or sets the size of the images of the buttons (empty: 16 by 16).</summary>
		public Size ButtonImageSize
		{
			get { return this.buttonImageSize; }
			set { this.SetValue( ref this.buttonImageSize, value, DesktopAlertPropertyIds.ButtonImageSize ); }
		}

		internal Size ButtonImageSizeResolved
		{
			get { return this.buttonImageSize.IsEmpty ? new Size( 16, 16 ) : this.buttonImageSize; }
		}

		/// <summary>Returns or sets the size of the image in the caption area (empty: 16 by 16).</summary>
		public Size CaptionAreaImageSize
		{
			get { return this.captionAreaImageSize; }
			set { this.SetValue( ref this.captionAreaImageSize, value, DesktopAlertPropertyIds.CaptionAreaImageSize ); }
		}

		internal Size CaptionAreaImageSizeResolved
		{
			get { return this.captionAreaImageSize.IsEmpty ? new Size( 16, 16 ) : this.captionAreaImageSize; }
		}

		/// <summary>Returns or sets whether a caption without links is shown as one link.</summary>
		[DefaultValue( DefaultableBoolean.Default )]
		public DefaultableBoolean TreatCaptionAsLink
		{
			get { return this.treatCaptionAsLink; }
			set { this.SetValue( ref this.treatCaptionAsLink, value, DesktopAlertPropertyIds.TreatCaptionAsLink ); }
		}

		internal bool TreatCaptionAsLinkResolved
		{
			get { return this.treatCaptionAsLink == DefaultableBoolean.True; }
		}

		/// <summary>Returns or sets whether a text without links is shown as one link.</summary>
		[DefaultValue( DefaultableBoolean.Default )]
		public DefaultableBoolean TreatTextAsLink
		{
			get { return this.treatTextAsLink; }
			set { this.SetValue( ref this.treatTextAsLink, value, DesktopAlertPropertyIds.TreatTextAsLink ); }
		}

		internal bool TreatTextAsLinkResolved
		{
			get { return this.treatTextAsLink == DefaultableBoolean.True; }
		}

		/// <summary>Returns or sets whether a footer text without links is shown as one link.</summary>
		[DefaultValue( DefaultableBoolean.Default )]
		public DefaultableBoolean TreatFooterTextAsLink
		{
			get { return this.treatFooterTextAsLink; }
			set { this.SetValue( ref this.treatFooterTextAsLink, value, DesktopAlertPropertyIds.TreatFooterTextAsLink ); }
		}

		internal bool TreatFooterTextAsLinkResolved
		{
			get { return this.treatFooterTextAsLink == DefaultableBoolean.True; }
		}

		#endregion // Look properties

		#region Appearances

		/// <summary>Returns the appearances the appearances of the alert may share.</summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public AppearancesCollection Appearances
		{
			get
			{
				if ( this.appearances == null )
					this.appearances = new AppearancesCollection( null );

				return this.appearances;
			}
		}

		/// <summary>The appearance of the windows.</summary>
		public AppearanceBase Appearance { get { return this.GetAppearance( AppearanceIndex.Appearance ); } set { this.SetAppearance( AppearanceIndex.Appearance, value, DesktopAlertPropertyIds.Appearance ); } }
		internal bool HasAppearance { get { return this.HasAppearanceAt( AppearanceIndex.Appearance ); } }

		/// <summary>The appearance of the buttons.</summary>
		public AppearanceBase ButtonAppearance { get { return this.GetAppearance( AppearanceIndex.Button ); } set { this.SetAppearance( AppearanceIndex.Button, value, DesktopAlertPropertyIds.ButtonAppearance ); } }
		internal bool HasButtonAppearance { get { return this.HasAppearanceAt( AppearanceIndex.Button ); } }

		/// <summary>The appearance of a button under the mouse.</summary>
		public AppearanceBase ButtonHotTrackAppearance { get { return this.GetAppearance( AppearanceIndex.ButtonHotTrack ); } set { this.SetAppearance( AppearanceIndex.ButtonHotTrack, value, DesktopAlertPropertyIds.ButtonHotTrackAppearance ); } }
		internal bool HasButtonHotTrackAppearance { get { return this.HasAppearanceAt( AppearanceIndex.ButtonHotTrack ); } }

		/// <summary>The appearance of a pressed button.</summary>
		public AppearanceBase ButtonPressedAppearance { get { return this.GetAppearance( AppearanceIndex.ButtonPressed ); } set { this.SetAppearance( AppearanceIndex.ButtonPressed, value, DesktopAlertPropertyIds.ButtonPressedAppearance ); } }
		internal bool HasButtonPressedAppearance { get { return this.HasAppearanceAt( AppearanceIndex.ButtonPressed ); } }

		/// <summary>The appearance of the captions.</summary>
		public AppearanceBase CaptionAppearance { get { return this.GetAppearance( AppearanceIndex.Caption ); } set { this.SetAppearance( AppearanceIndex.Caption, value, DesktopAlertPropertyIds.CaptionAppearance ); } }
		internal bool HasCaptionAppearance { get { return this.HasAppearanceAt( AppearanceIndex.Caption ); } }

		/// <summary>The appearance of the caption areas.</summary>
		public AppearanceBase CaptionAreaAppearance { get { return this.GetAppearance( AppearanceIndex.CaptionArea ); } set { this.SetAppearance( AppearanceIndex.CaptionArea, value, DesktopAlertPropertyIds.CaptionAreaAppearance ); } }
		internal bool HasCaptionAreaAppearance { get { return this.HasAppearanceAt( AppearanceIndex.CaptionArea ); } }

		/// <summary>The appearance of a caption link under the mouse.</summary>
		public AppearanceBase CaptionHotTrackAppearance { get { return this.GetAppearance( AppearanceIndex.CaptionHotTrack ); } set { this.SetAppearance( AppearanceIndex.CaptionHotTrack, value, DesktopAlertPropertyIds.CaptionHotTrackAppearance ); } }
		internal bool HasCaptionHotTrackAppearance { get { return this.HasAppearanceAt( AppearanceIndex.CaptionHotTrack ); } }

		/// <summary>The appearance of the footer texts.</summary>
		public AppearanceBase FooterTextAppearance { get { return this.GetAppearance( AppearanceIndex.FooterText ); } set { this.SetAppearance( AppearanceIndex.FooterText, value, DesktopAlertPropertyIds.FooterTextAppearance ); } }
		internal bool HasFooterTextAppearance { get { return this.HasAppearanceAt( AppearanceIndex.FooterText ); } }

		/// <summary>The appearance of a footer link under the mouse.</summary>
		public AppearanceBase FooterTextHotTrackAppearance { get { return this.GetAppearance( AppearanceIndex.FooterTextHotTrack ); } set { this.SetAppearance( AppearanceIndex.FooterTextHotTrack, value, DesktopAlertPropertyIds.FooterTextHotTrackAppearance ); } }
		internal bool HasFooterTextHotTrackAppearance { get { return this.HasAppearanceAt( AppearanceIndex.FooterTextHotTrack ); } }

		/// <summary>The appearance of the grip areas by which the windows are moved.</summary>
		public AppearanceBase GripAreaAppearance { get { return this.GetAppearance( AppearanceIndex.GripArea ); } set { this.SetAppearance( AppearanceIndex.GripArea, value, DesktopAlertPropertyIds.GripAreaAppearance ); } }
		internal bool HasGripAreaAppearance { get { return this.HasAppearanceAt( AppearanceIndex.GripArea ); } }

		/// <summary>The appearance of the texts.</summary>
		public AppearanceBase TextAppearance { get { return this.GetAppearance( AppearanceIndex.Text ); } set { this.SetAppearance( AppearanceIndex.Text, value, DesktopAlertPropertyIds.TextAppearance ); } }
		internal bool HasTextAppearance { get { return this.HasAppearanceAt( AppearanceIndex.Text ); } }

		/// <summary>The appearance of a text link under the mouse.</summary>
		public AppearanceBase TextHotTrackAppearance { get { return this.GetAppearance( AppearanceIndex.TextHotTrack ); } set { this.SetAppearance( AppearanceIndex.TextHotTrack, value, DesktopAlertPropertyIds.TextHotTrackAppearance ); } }
		internal bool HasTextHotTrackAppearance { get { return this.HasAppearanceAt( AppearanceIndex.TextHotTrack ); } }

		private AppearanceBase GetAppearance( AppearanceIndex index )
		{
			AppearanceHolder holder = this.appearanceHolders[ (int)index ];

			if ( holder == null )
			{
				holder = new AppearanceHolder();
				holder.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.OnAppearanceChanged );
				this.appearanceHolders[ (int)index ] = holder;
			}

			holder.Collection = this.appearances;

			return holder.Appearance;
		}

		private void SetAppearance( AppearanceIndex index, AppearanceBase value, DesktopAlertPropertyIds propId )
		{
			this.GetAppearance( index );
			this.appearanceHolders[ (int)index ].Appearance = value;
			this.NotifyPropChange( propId );
			this.DirtyChildElements();
		}

		private bool HasAppearanceAt( AppearanceIndex index )
		{
			AppearanceHolder holder = this.appearanceHolders[ (int)index ];

			return holder != null && holder.HasAppearance;
		}

		private void OnAppearanceChanged( PropChangeInfo propChange )
		{
			this.DirtyChildElements();
		}

		#endregion // Appearances

		#region Buttons

		/// <summary>Returns the buttons shown in the alert windows.</summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public DesktopAlertButtonsCollection AlertButtons
		{
			get
			{
				if ( this.alertButtons == null )
					this.alertButtons = new DesktopAlertButtonsCollection( this );

				return this.alertButtons;
			}
		}

		// The buttons of AlertButtons that are visible, kept in step with it.
		internal DesktopAlertVisibleButtonsNonModifiableCollection VisibleAlertButtons
		{
			get
			{
				if ( this.visibleAlertButtons == null )
					this.visibleAlertButtons = new DesktopAlertVisibleButtonsNonModifiableCollection( this );

				this.visibleAlertButtons.VerifyCollection();

				return this.visibleAlertButtons;
			}
		}

		#endregion // Buttons

		#region Managers

		internal DesktopAlertAppearanceManager AppearanceManager
		{
			get
			{
				if ( this.appearanceManager == null )
					this.appearanceManager = new DesktopAlertAppearanceManager( this );

				return this.appearanceManager;
			}
		}

		internal UltraDesktopAlertEventManager EventManager
		{
			get
			{
				if ( this.eventManager == null )
					this.eventManager = new UltraDesktopAlertEventManager( this );

				return this.eventManager;
			}
		}

		internal DesktopAlertImageManager ImageManager
		{
			get
			{
				if ( this.imageManager == null )
					this.imageManager = new DesktopAlertImageManager( typeof( UltraDesktopAlert ) );

				return this.imageManager;
			}
		}

		internal DesktopAlertWindowInfoManager WindowInfoManager
		{
			get
			{
				if ( this.windowInfoManager == null )
					this.windowInfoManager = new DesktopAlertWindowInfoManager( this );

				return this.windowInfoManager;
			}
		}

		internal bool IsInitializing
		{
			get { return this.isInitializing; }
		}

		#endregion // Managers

		#region Methods

		#region Show

		/// <summary>
		/// Shows an alert window with the caption and text.
		/// </summary>
		public UltraDesktopAlertWindowInfo Show( string caption, string text )
		{
			return this.Show( new UltraDesktopAlertShowWindowInfo( caption, text ) );
		}

		/// <summary>
		/// Shows an alert window as the show information describes it.
		/// </summary>
		public UltraDesktopAlertWindowInfo Show( UltraDesktopAlertShowWindowInfo showWindowInfo )
		{
			if ( showWindowInfo == null )
				throw new ArgumentNullException( "showWindowInfo" );

			UltraDesktopAlertWindowInfo windowInfo = new UltraDesktopAlertWindowInfo( this, showWindowInfo );
			windowInfo.Show();

			return windowInfo;
		}

		#endregion // Show

		#region VerifyFormattedText

		// Text that is not valid formatted text is shown as it is written.
		internal static void VerifyFormattedText( ref string text )
		{
			if ( string.IsNullOrEmpty( text ) )
				return;

			Exception error;

			ParsedFormattedTextValue.Parse( text, ParsedFormattedTextValue.ValueType.FormattedText, out error );

			if ( error != null )
				text = ParsedFormattedTextValue.EscapeXML( text );
		}

		#endregion // VerifyFormattedText

		#region Clicks in the windows

		// A button of a window was clicked: an alert button raises AlertButtonClicked and closes the window unless
		// the handler keeps it, the close button closes it, the drop down button raises DropDownButtonClicked.
		internal void OnButtonClick( DesktopAlertButtonType buttonType, UltraDesktopAlertButton button,
			UltraDesktopAlertWindowInfo windowInfo, Rectangle buttonRect )
		{
			switch ( buttonType )
			{
				case DesktopAlertButtonType.AlertButton:
					if ( button != null )
					{
						AlertButtonClickedEventArgs e = new AlertButtonClickedEventArgs( button, windowInfo, true );
						this.EventManager.FireEvent( DesktopAlertEventIds.AlertButtonClicked, e );

						if ( e.CloseWindow )
							windowInfo.BeforeCloseHelper( DesktopAlertCloseReason.AlertButtonClicked );
					}
					break;

				case DesktopAlertButtonType.CloseButton:
					windowInfo.BeforeCloseHelper( DesktopAlertCloseReason.CloseButtonClicked );
					break;

				case DesktopAlertButtonType.DropDownButton:
					Control window = windowInfo.DesktopAlertWindow;
					Rectangle screenRect = window != null ? window.RectangleToScreen( buttonRect ) : buttonRect;
					this.EventManager.FireEvent( DesktopAlertEventIds.DropDownButtonClicked,
						new DropDownButtonClickedEventArgs( windowInfo, screenRect ) );
					break;
			}
		}

		// A link of a window was clicked: raises DesktopAlertLinkClicked and closes the window unless the handler keeps it.
		internal void OnLinkClick( DesktopAlertLinkType linkType, UltraDesktopAlertWindowInfo windowInfo, Infragistics.Win.FormattedLinkLabel.LinkClickedEventArgs linkArgs )
		{
			DesktopAlertLinkClickedEventArgs e = new DesktopAlertLinkClickedEventArgs( windowInfo, linkArgs, linkType, true );
			this.EventManager.FireEvent( DesktopAlertEventIds.DesktopAlertLinkClicked, e );

			if ( e.CloseWindow )
				windowInfo.BeforeCloseHelper( DesktopAlertCloseReason.LinkClicked );
		}

		#endregion // Clicks in the windows

		#region Event raisers

		/// <summary>Raises <see cref="AlertButtonClicked"/>.</summary>
		protected internal virtual void OnAlertButtonClicked( AlertButtonClickedEventArgs e )
		{
			if ( this.AlertButtonClicked != null )
				this.AlertButtonClicked( this, e );
		}

		/// <summary>Raises <see cref="DesktopAlertClosing"/>.</summary>
		protected internal virtual void OnDesktopAlertClosing( DesktopAlertClosingEventArgs e )
		{
			if ( this.DesktopAlertClosing != null )
				this.DesktopAlertClosing( this, e );
		}

		/// <summary>Raises <see cref="DesktopAlertClosed"/>.</summary>
		protected internal virtual void OnDesktopAlertClosed( DesktopAlertClosedEventArgs e )
		{
			if ( this.DesktopAlertClosed != null )
				this.DesktopAlertClosed( this, e );
		}

		/// <summary>Raises <see cref="DesktopAlertLinkClicked"/>.</summary>
		protected internal virtual void OnDesktopAlertLinkClicked( DesktopAlertLinkClickedEventArgs e )
		{
			if ( this.DesktopAlertLinkClicked != null )
				this.DesktopAlertLinkClicked( this, e );
		}

		/// <summary>Raises <see cref="DropDownButtonClicked"/>.</summary>
		protected internal virtual void OnDropDownButtonClicked( DropDownButtonClickedEventArgs e )
		{
			if ( this.DropDownButtonClicked != null )
				this.DropDownButtonClicked( this, e );
		}

		#endregion // Event raisers

		#region Base class overrides

		/// <summary>Creates the role through which the alert takes its look from the application style.</summary>
		protected override ComponentRole CreateComponentRole()
		{
			return new UltraDesktopAlertRole( this );
		}

		/// <summary>Redraws the open alert windows.</summary>
		protected override void InvalidateControls()
		{
			foreach ( UltraDesktopAlertWindowInfo windowInfo in this.WindowInfoManager.WindowInfoList )
			{
				Control window = windowInfo.DesktopAlertWindow;

				if ( window != null )
					window.Invalidate();
			}
		}

		/// <summary>Rebuilds the elements of the open alert windows.</summary>
		protected override void DirtyChildElements()
		{
			if ( this.windowInfoManager == null )
				return;

			foreach ( UltraDesktopAlertWindowInfo windowInfo in this.windowInfoManager.WindowInfoList )
			{
				UltraDesktopAlertWindow window = windowInfo.UltraDesktopAlertWindow;

				if ( window != null )
					window.DirtyControlElement();
			}
		}

		/// <summary>Closes the open alert windows when the alert is hidden.</summary>
		protected override void ChangeControlsVisibleState()
		{
			if ( !this.Visible && this.windowInfoManager != null )
				this.windowInfoManager.CloseAll();
		}

		/// <summary>Enables or disables the open alert windows with the alert.</summary>
		protected override void ChangeControlsEnabledState()
		{
			if ( this.windowInfoManager == null )
				return;

			foreach ( UltraDesktopAlertWindowInfo windowInfo in this.windowInfoManager.WindowInfoList )
			{
				Control window = windowInfo.DesktopAlertWindow;

				if ( window != null )
					window.Enabled = this.Enabled;
			}
		}

		/// <summary>Closes the open alert windows and releases the alert.</summary>
		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				if ( this.windowInfoManager != null )
					this.windowInfoManager.Dispose();

				if ( this.imageManager != null )
					( (IDisposable)this.imageManager ).Dispose();

				this.windowInfoManager = null;
				this.imageManager = null;
			}

			base.Dispose( disposing );
		}

		#endregion // Base class overrides

		#region ISupportInitialize

		/// <summary>Starts the initialization; alert windows shown meanwhile are registered when it ends.</summary>
		public void BeginInit()
		{
			this.isInitializing = true;
		}

		/// <summary>Ends the initialization.</summary>
		public void EndInit()
		{
			this.isInitializing = false;
		}

		#endregion // ISupportInitialize

		#region SetValue

		private void SetValue<T>( ref T field, T value, DesktopAlertPropertyIds propId )
		{
			if ( object.Equals( field, value ) )
				return;

			field = value;
			this.NotifyPropChange( propId );
			this.DirtyChildElements();
		}

		#endregion // SetValue

		#endregion // Methods
	}

	#endregion // UltraDesktopAlert
}
