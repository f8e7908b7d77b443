#region Using directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.AppStyling;
using Infragistics.Win.UIElementRoles;

#endregion // Using directives

namespace Infragistics.Win.UltraWinProgressBar
{
	/// <summary>
	/// A progress bar: shows the position of <see cref="Value"/> between <see cref="Minimum"/> and <see cref="Maximum"/>
	/// as a filled area, with a label (<see cref="Text"/>) that may hold the tokens [Percent], [RemainingPercent],
	/// [Formatted], [RemainingFormatted], [Remaining], [Completed], [Minimum], [Maximum], [Value] and [Range].
	/// </summary>
	/// <remarks>
	/// <p class="body">The control draws through a <see cref="ProgressBarEditor"/> (<see cref="ProgressEditor"/>) whose 
	/// owner (<see cref="ProgressBarOwner"/>) hands on the values of the control.</p>
	/// </remarks>
	[LicenseProvider(typeof(Infragistics.Shared.UltraLicenseProvider))]
	[ToolboxBitmap(typeof(UltraControlBase), "ToolboxBitmaps.CLR2.UltraProgressBar.bmp")]
	[UltraLicense("UltraProgressBar")]
	[DefaultProperty("Value")]
	public class UltraProgressBar : UltraControlBase, IProgressBarInfoEx, IUltraLicensedComponent
	{
		#region Constants

		private const string DefaultText = "[Formatted]";
		private const string DefaultPercentFormat = "P0";

		#endregion // Constants

		#region Member Variables

		private int minimum = 0;
		private int maximum = 100;
		private int value = 0;
		private int step = 10;
		private string text = DefaultText;
		private bool textVisible = true;
		private string percentFormat = DefaultPercentFormat;
		private IFormatProvider formatInfo;
		private Orientation orientation = Orientation.Horizontal;
		private UIElementBorderStyle borderStyle = UIElementBorderStyle.Default;
		private ProgressBarStyle style = ProgressBarStyle.Default;
		private int segmentWidth = -1;

		private AppearancesCollection appearances;
		private AppearanceHolder appearanceHolder;
		private AppearanceHolder fillAppearanceHolder;
		private SubObjectPropChangeEventHandler subObjectPropChangeHandler;

		private ProgressBarControlUIElement controlUIElement;
		private ProgressBarEditor progressEditor;
		private ProgressBarEmbeddableOwner progressBarOwner;
		private UltraLicense license;

		#endregion // Member Variables

		#region Constructor

		/// <summary>
		/// Creates a progress bar from 0 to 100 at 0.
		/// </summary>
		public UltraProgressBar( )
		{
			try
			{
				this.license = LicenseManager.Validate( typeof( UltraProgressBar ), this ) as UltraLicense;
			}
			catch ( System.IO.FileNotFoundException )
			{
			}

			this.SetStyle( ControlStyles.ResizeRedraw, true );
			this.SetStyle( ControlStyles.UserPaint, true );
			this.SetStyle( ControlStyles.AllPaintingInWmPaint, true );
			this.SetStyle( ControlStyles.OptimizedDoubleBuffer, true );
			this.SetStyle( ControlStyles.Selectable, false );
			this.TabStop = false;
		}

		#endregion // Constructor

		#region Base Class Overrides

		/// <summary>
		/// Returns the main element of the control.
		/// </summary>
		protected override ControlUIElementBase ControlUIElement
		{
			get
			{
				if ( null == this.controlUIElement || this.controlUIElement.Disposed )
					this.controlUIElement = new ProgressBarControlUIElement( this );

				return this.controlUIElement;
			}
		}

		/// <summary>
		/// Creates the component role of the control.
		/// </summary>
		protected override ComponentRole CreateComponentRole( )
		{
			return new ProgressBarRole( this );
		}

		/// <summary>
		/// Returns the default size of the control.
		/// </summary>
		protected override Size DefaultSize
		{
			get { return new Size( 100, 23 ); }
		}

		/// <summary>
		/// Gets or sets the label of the progress bar; it may contain the tokens listed in the class remarks.
		/// </summary>
		[LocalizedDescription("LD_UltraProgressBar_P_Text")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue( DefaultText )]
		[Localizable( true )]
		[TypeConverter( typeof( ProgressBarLabelTypeConverter ) )]
		public override string Text
		{
			get { return this.text; }
			set
			{
				if ( null == value )
					value = string.Empty;

				if ( this.text == value )
					return;

				this.text = value;
				this.NotifyPropChange( ProgressBarPropertyIds.Text );
			}
		}

		/// <summary>
		/// Redraws the control when one of its properties changes.
		/// </summary>
		protected override void OnPropertyChanged( Infragistics.Win.PropertyChangedEventArgs e )
		{
			this.SynchronizeEditor( );

			ControlUIElementBase element = this.ControlUIElement;

			if ( null != element )
				element.DirtyChildElements( );

			base.OnPropertyChanged( e );
		}

		/// <summary>
		/// Releases the elements, the appearances and the editor.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				if ( null != this.controlUIElement )
				{
					this.controlUIElement.Dispose( );
					this.controlUIElement = null;
				}

				if ( null != this.appearanceHolder )
				{
					this.appearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
					this.appearanceHolder.Reset( );
					this.appearanceHolder = null;
				}

				if ( null != this.fillAppearanceHolder )
				{
					this.fillAppearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
					this.fillAppearanceHolder.Reset( );
					this.fillAppearanceHolder = null;
				}

				if ( null != this.appearances )
				{
					this.appearances.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
					this.appearances.Dispose( );
					this.appearances = null;
				}

				if ( null != this.progressEditor )
				{
					this.progressEditor.Dispose( );
					this.progressEditor = null;
				}

				if ( null != this.license )
				{
					this.license.Dispose( );
					this.license = null;
				}
			}

			base.Dispose( disposing );
		}

		#endregion // Base Class Overrides

		#region Public Properties

		#region Minimum

		/// <summary>
		/// Gets or sets the value of an empty progress bar.
		/// </summary>
		[LocalizedDescription("LD_UltraProgressBar_P_Minimum")]
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue( 0 )]
		[RefreshProperties( RefreshProperties.All )]
		public int Minimum
		{
			get { return this.minimum; }
			set
			{
				if ( this.minimum == value )
					return;

				this.minimum = value;

				if ( this.maximum < value )
					this.maximum = value;

				if ( this.value < value )
					this.value = value;

				this.NotifyPropChange( ProgressBarPropertyIds.Minimum );
			}
		}

		#endregion // Minimum

		#region Maximum

		/// <summary>
		/// Gets or sets the value of a full progress bar.
		/// </summary>
		[LocalizedDescription("LD_UltraProgressBar_P_Maximum")]
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue( 100 )]
		[RefreshProperties( RefreshProperties.All )]
		public int Maximum
		{
			get { return this.maximum; }
			set
			{
				if ( this.maximum == value )
					return;

				this.maximum = value;

				if ( this.minimum > value )
					this.minimum = value;

				if ( this.value > value )
					this.value = value;

				this.NotifyPropChange( ProgressBarPropertyIds.Maximum );
			}
		}

		#endregion // Maximum

		#region Value

		/// <summary>
		/// Gets or sets the position of the progress bar; values outside Minimum and Maximum are moved to the nearest of them.
		/// </summary>
		[LocalizedDescription("LD_UltraProgressBar_P_Value")]
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue( 0 )]
		[Bindable( true )]
		public int Value
		{
			get { return this.value; }
			set
			{
				value = Math.Max( this.minimum, Math.Min( this.maximum, value ) );

				if ( this.value == value )
					return;

				this.value = value;
				this.NotifyPropChange( ProgressBarPropertyIds.Value );
			}
		}

		#endregion // Value

		#region Step

		/// <summary>
		/// Gets or sets the amount <see cref="PerformStep"/> adds to the <see cref="Value"/>.
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue( 10 )]
		public int Step
		{
			get { return this.step; }
			set
			{
				if ( this.step == value )
					return;

				this.step = value;
				this.NotifyPropChange( ProgressBarPropertyIds.Step );
			}
		}

		#endregion // Step

		#region PerformStep

		/// <summary>
		/// Advances the <see cref="Value"/> by the <see cref="Step"/>, within Minimum and Maximum.
		/// </summary>
		public void PerformStep( )
		{
			this.Value = this.value + this.step;
		}

		#endregion // PerformStep

		#region TextVisible

		/// <summary>
		/// Gets or sets whether the label is displayed.
		/// </summary>
		[LocalizedDescription("LD_UltraProgressBar_P_TextVisible")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue( true )]
		public bool TextVisible
		{
			get { return this.textVisible; }
			set
			{
				if ( this.textVisible == value )
					return;

				this.textVisible = value;
				this.NotifyPropChange( ProgressBarPropertyIds.TextVisible );
			}
		}

		#endregion // TextVisible

		#region PercentFormat

		/// <summary>
		/// Gets or sets the format of the [Formatted] and [RemainingFormatted] tokens (a fraction format such as "P0").
		/// </summary>
		[LocalizedDescription("LD_UltraProgressBar_P_PercentFormat")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue( DefaultPercentFormat )]
		[Localizable( true )]
		public string PercentFormat
		{
			get { return this.percentFormat; }
			set
			{
				if ( this.percentFormat == value )
					return;

				this.percentFormat = value;
				this.NotifyPropChange( ProgressBarPropertyIds.PercentFormat );
			}
		}

		#endregion // PercentFormat

		#region FormatInfo

		/// <summary>
		/// Gets or sets the format provider the label is formatted with (the current culture when null).
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public IFormatProvider FormatInfo
		{
			get { return this.formatInfo; }
			set
			{
				if ( this.formatInfo == value )
					return;

				this.formatInfo = value;
				this.NotifyPropChange( ProgressBarPropertyIds.FormatInfo );
			}
		}

		#endregion // FormatInfo

		#region Orientation

		/// <summary>
		/// Gets or sets whether the bar fills from left to right or from bottom to top.
		/// </summary>
		[LocalizedDescription("LD_UltraProgressBar_P_Orientation")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue( Orientation.Horizontal )]
		public Orientation Orientation
		{
			get { return this.orientation; }
			set
			{
				if ( this.orientation == value )
					return;

				this.orientation = value;
				this.NotifyPropChange( ProgressBarPropertyIds.Orientation );
			}
		}

		#endregion // Orientation

		#region BorderStyle

		/// <summary>
		/// Gets or sets the border style; Default resolves it from the application style, else Inset.
		/// </summary>
		[LocalizedDescription("LD_UltraProgressBar_P_BorderStyle")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue( UIElementBorderStyle.Default )]
		public UIElementBorderStyle BorderStyle
		{
			get { return this.borderStyle; }
			set
			{
				if ( this.borderStyle == value )
					return;

				if ( !Enum.IsDefined( typeof( UIElementBorderStyle ), value ) )
					throw new InvalidEnumArgumentException( "value", (int)value, typeof( UIElementBorderStyle ) );

				this.borderStyle = value;
				this.NotifyPropChange( ProgressBarPropertyIds.BorderStyle );
			}
		}

		/// <summary>
		/// Returns the border style that is drawn.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public UIElementBorderStyle BorderStyleResolved
		{
			get
			{
				if ( UIElementBorderStyle.Default != this.borderStyle )
					return this.borderStyle;

				UIRole role = this.UIRole;

				if ( null != role && UIElementBorderStyle.Default != role.BorderStyle )
					return role.BorderStyle;

				return UIElementBorderStyle.Inset;
			}
		}

		#endregion // BorderStyle

		#region Style

		/// <summary>
		/// Gets or sets whether the fill is drawn continuous or in segments.
		/// </summary>
		[LocalizedDescription("LD_UltraProgressBar_P_Style")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue( ProgressBarStyle.Default )]
		public ProgressBarStyle Style
		{
			get { return this.style; }
			set
			{
				if ( this.style == value )
					return;

				if ( !Enum.IsDefined( typeof( ProgressBarStyle ), value ) )
					throw new InvalidEnumArgumentException( "value", (int)value, typeof( ProgressBarStyle ) );

				this.style = value;
				this.NotifyPropChange( ProgressBarPropertyIds.Style );
			}
		}

		#endregion // Style

		#region SegmentWidth

		/// <summary>
		/// Gets or sets the width of the segments of a segmented bar (-1 to size them from the height).
		/// </summary>
		[LocalizedDescription("LD_UltraProgressBar_P_SegmentWidth")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue( -1 )]
		public int SegmentWidth
		{
			get { return this.segmentWidth; }
			set
			{
				if ( this.segmentWidth == value )
					return;

				this.segmentWidth = value;
				this.NotifyPropChange( ProgressBarPropertyIds.SegmentWidth );
			}
		}

		#endregion // SegmentWidth

		#region Appearances

		/// <summary>
		/// Returns the appearances the Appearance and FillAppearance may refer to.
		/// </summary>
		[LocalizedDescription("LD_UltraProgressBar_P_Appearances")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public AppearancesCollection Appearances
		{
			get
			{
				if ( null == this.appearances )
				{
					this.appearances = new AppearancesCollection( (IImageListProvider)null );
					this.appearances.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.appearances;
			}
		}

		#endregion // Appearances

		#region Appearance

		/// <summary>
		/// Gets or sets the appearance of the unfilled area and of the label.
		/// </summary>
		[LocalizedDescription("LD_UltraProgressBar_P_Appearance")]
		[LocalizedCategory("LC_Appearance")]
		public AppearanceBase Appearance
		{
			get { return this.GetAppearance( ref this.appearanceHolder ); }
			set { this.SetAppearance( ref this.appearanceHolder, value, ProgressBarPropertyIds.Appearance ); }
		}

		/// <summary>
		/// Returns true if an Appearance has been created.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool HasAppearance
		{
			get { return null != this.appearanceHolder && this.appearanceHolder.HasAppearance; }
		}

		/// <summary>
		/// Returns true if the Appearance needs to be serialized.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public bool ShouldSerializeAppearance( )
		{
			return this.HasAppearance && this.appearanceHolder.ShouldSerialize( );
		}

		/// <summary>
		/// Resets the Appearance.
		/// </summary>
		public void ResetAppearance( )
		{
			if ( this.HasAppearance )
			{
				this.appearanceHolder.Reset( );
				this.NotifyPropChange( ProgressBarPropertyIds.Appearance );
			}
		}

		#endregion // Appearance

		#region FillAppearance

		/// <summary>
		/// Gets or sets the appearance of the filled area.
		/// </summary>
		[LocalizedDescription("LD_UltraProgressBar_P_FillAppearance")]
		[LocalizedCategory("LC_Appearance")]
		public AppearanceBase FillAppearance
		{
			get { return this.GetAppearance( ref this.fillAppearanceHolder ); }
			set { this.SetAppearance( ref this.fillAppearanceHolder, value, ProgressBarPropertyIds.FillAppearance ); }
		}

		/// <summary>
		/// Returns true if a FillAppearance has been created.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool HasFillAppearance
		{
			get { return null != this.fillAppearanceHolder && this.fillAppearanceHolder.HasAppearance; }
		}

		/// <summary>
		/// Returns true if the FillAppearance needs to be serialized.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public bool ShouldSerializeFillAppearance( )
		{
			return this.HasFillAppearance && this.fillAppearanceHolder.ShouldSerialize( );
		}

		/// <summary>
		/// Resets the FillAppearance.
		/// </summary>
		public void ResetFillAppearance( )
		{
			if ( this.HasFillAppearance )
			{
				this.fillAppearanceHolder.Reset( );
				this.NotifyPropChange( ProgressBarPropertyIds.FillAppearance );
			}
		}

		#endregion // FillAppearance

		#region PercentSettings

		/// <summary>
		/// Returns the appearances used from given percentages on.
		/// </summary>
		[LocalizedDescription("LD_UltraProgressBar_P_PercentSettings")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public PercentSettingsCollection PercentSettings
		{
			get { return this.ProgressEditor.PercentSettings; }
		}

		#endregion // PercentSettings

		#region ProgressEditor

		/// <summary>
		/// Returns the editor the control draws with.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public ProgressBarEditor ProgressEditor
		{
			get
			{
				if ( null == this.progressEditor )
				{
					this.progressEditor = new ProgressBarEditor( this.ProgressBarOwner );
					this.SynchronizeEditor( );
				}

				return this.progressEditor;
			}
		}

		#endregion // ProgressEditor

		#region ProgressBarOwner

		/// <summary>
		/// Returns the owner that hands the values of the control on to the editor.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public ProgressBarEmbeddableOwner ProgressBarOwner
		{
			get
			{
				if ( null == this.progressBarOwner )
					this.progressBarOwner = new ProgressBarEmbeddableOwner( this );

				return this.progressBarOwner;
			}
		}

		#endregion // ProgressBarOwner

		#endregion // Public Properties

		#region Internal Properties

		internal bool IsDesignMode
		{
			get { return this.DesignMode; }
		}

		internal UIRole UIRole
		{
			get { return this.ComponentRole.GetRole( ProgressBarUIRole.ProgressBar ); }
		}

		internal UIRole UIRoleFillArea
		{
			get { return this.ComponentRole.GetRole( ProgressBarUIRole.ProgressBarFill ); }
		}

		private SubObjectPropChangeEventHandler SubObjectPropChangeHandler
		{
			get
			{
				if ( null == this.subObjectPropChangeHandler )
					this.subObjectPropChangeHandler = new SubObjectPropChangeEventHandler( this.OnSubObjectPropChanged );

				return this.subObjectPropChangeHandler;
			}
		}

		#endregion // Internal Properties

		#region Private Methods

		private AppearanceBase GetAppearance( ref AppearanceHolder holder )
		{
			if ( null == holder )
			{
				holder = new AppearanceHolder( );
				holder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			}

			holder.Collection = this.Appearances;

			return holder.Appearance;
		}

		private void SetAppearance( ref AppearanceHolder holder, AppearanceBase value, ProgressBarPropertyIds propId )
		{
			if ( null != holder && holder.HasAppearance && value == holder.Appearance )
				return;

			if ( null == holder )
			{
				holder = new AppearanceHolder( );
				holder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			}

			holder.Collection = this.Appearances;
			holder.Appearance = value;

			this.NotifyPropChange( propId );
		}

		private void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			if ( null != this.appearanceHolder && propChange.Source == this.appearanceHolder.RootAppearance )
				this.NotifyPropChange( ProgressBarPropertyIds.Appearance, propChange );
			else if ( null != this.fillAppearanceHolder && propChange.Source == this.fillAppearanceHolder.RootAppearance )
				this.NotifyPropChange( ProgressBarPropertyIds.FillAppearance, propChange );
			else if ( propChange.Source == this.appearances )
				this.NotifyPropChange( ProgressBarPropertyIds.Appearances, propChange );
		}

		// The editor draws the control: it gets the label, the style and the fill appearance from here.
		private void SynchronizeEditor( )
		{
			if ( null == this.progressEditor )
				return;

			this.progressEditor.Label = this.text;
			this.progressEditor.LabelVisible = this.textVisible;
			this.progressEditor.Minimum = this.minimum;
			this.progressEditor.Maximum = this.maximum;
			this.progressEditor.SegmentWidth = this.segmentWidth;
			this.progressEditor.Style = this.style;
			this.progressEditor.FillAppearance = this.HasFillAppearance ? this.fillAppearanceHolder.Appearance : null;
		}

		private static int GetPercent( IProgressBarInfo info, out decimal fraction )
		{
			decimal range = (decimal)info.Maximum - info.Minimum;

			fraction = range <= 0 ? 0 : ( (decimal)info.Value - info.Minimum ) / range;
			fraction = Math.Max( 0, Math.Min( 1, fraction ) );

			return (int)Math.Floor( fraction * 100 );
		}

		// The percent setting with the largest Percent that the current percentage has reached.
		private static PercentSetting GetPercentSetting( IProgressBarInfo info )
		{
			IProgressBarInfoEx infoEx = info as IProgressBarInfoEx;
			PercentSettingsCollection settings = null != infoEx ? infoEx.PercentSettings : null;

			if ( null == settings || 0 == settings.Count )
				return null;

			decimal fraction;
			UltraProgressBar.GetPercent( info, out fraction );

			decimal percent = fraction * 100;
			PercentSetting match = null;

			for ( int i = 0; i < settings.Count; i++ )
			{
				PercentSetting setting = settings[i];

				if ( setting.Percent <= percent && ( null == match || setting.Percent > match.Percent ) )
					match = setting;
			}

			return match;
		}

		private static string FormatFraction( decimal fraction, string format, IFormatProvider provider )
		{
			if ( null == format || 0 == format.Length )
				format = DefaultPercentFormat;

			try
			{
				return ( (double)fraction ).ToString( format, provider );
			}
			catch ( FormatException )
			{
				return ( (double)fraction ).ToString( DefaultPercentFormat, provider );
			}
		}

		private static void ApplyDefault( ref AppearanceData appearance, ref AppearancePropFlags requestedProps, AppearancePropFlags prop, Color color )
		{
			if ( 0 == ( requestedProps & prop ) )
				return;

			if ( AppearancePropFlags.BackColor == prop )
				appearance.BackColor = color;
			else if ( AppearancePropFlags.ForeColor == prop )
				appearance.ForeColor = color;
			else if ( AppearancePropFlags.BorderColor == prop )
				appearance.BorderColor = color;

			requestedProps &= ~prop;
		}

		private static void ApplyTextAlignmentDefaults( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			if ( 0 != ( requestedProps & AppearancePropFlags.TextHAlign ) )
			{
				appearance.TextHAlign = HAlign.Center;
				requestedProps &= ~AppearancePropFlags.TextHAlign;
			}

			if ( 0 != ( requestedProps & AppearancePropFlags.TextVAlign ) )
			{
				appearance.TextVAlign = VAlign.Middle;
				requestedProps &= ~AppearancePropFlags.TextVAlign;
			}
		}

		#endregion // Private Methods

		#region Static Methods

		#region FormatText

		/// <summary>
		/// Returns the label of a progress bar with its tokens replaced by the values of the info.
		/// </summary>
		/// <param name="info">The progress bar.</param>
		/// <param name="label">The label to format; null for the label of the info.</param>
		/// <returns>The text to display (empty when the label is hidden).</returns>
		public static string FormatText( IProgressBarInfo info, string label )
		{
			if ( null == info || !info.ShowLabel )
				return string.Empty;

			if ( null == label )
				label = info.Label;

			if ( null == label || 0 == label.Length )
				return string.Empty;

			IFormatProvider provider = info.FormatInfo;
			if ( null == provider )
				provider = CultureInfo.CurrentCulture;

			decimal fraction;
			int percent = UltraProgressBar.GetPercent( info, out fraction );

			int minimum = info.Minimum;
			int maximum = info.Maximum;
			int value = Math.Max( minimum, Math.Min( maximum, info.Value ) );

			// The longer tokens go first so that [RemainingPercent] is not taken for [Percent] and so on.
			string text = label;
			text = text.Replace( "[RemainingFormatted]", UltraProgressBar.FormatFraction( 1 - fraction, info.PercentFormat, provider ) );
			text = text.Replace( "[RemainingPercent]", ( 100 - percent ).ToString( provider ) );
			text = text.Replace( "[Formatted]", UltraProgressBar.FormatFraction( fraction, info.PercentFormat, provider ) );
			text = text.Replace( "[Percent]", percent.ToString( provider ) );
			text = text.Replace( "[Remaining]", ( maximum - value ).ToString( provider ) );
			text = text.Replace( "[Completed]", ( value - minimum ).ToString( provider ) );
			text = text.Replace( "[Minimum]", minimum.ToString( provider ) );
			text = text.Replace( "[Maximum]", maximum.ToString( provider ) );
			text = text.Replace( "[Value]", value.ToString( provider ) );
			text = text.Replace( "[Range]", ( maximum - minimum ).ToString( provider ) );

			return text;
		}

		#endregion // FormatText

		#region ResolveAppearance

		/// <summary>
		/// Resolves the appearance of a progress bar (its unfilled area and label) including the defaults.
		/// </summary>
		public static void ResolveAppearance( IProgressBarInfo info, ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			UltraProgressBar.ResolveAppearance( info, ref appearance, ref requestedProps, true );
		}

		/// <summary>
		/// Resolves the appearance of a progress bar (its unfilled area and label): the percent setting reached, then
		/// the Appearance of the info, then (if resolveDefaults) the defaults.
		/// </summary>
		public static void ResolveAppearance( IProgressBarInfo info, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool resolveDefaults )
		{
			if ( null != info )
			{
				PercentSetting setting = UltraProgressBar.GetPercentSetting( info );

				if ( null != setting && setting.HasAppearance )
					setting.Appearance.MergeData( ref appearance, ref requestedProps );

				if ( null != info.Appearance )
					info.Appearance.MergeData( ref appearance, ref requestedProps );
			}

			if ( !resolveDefaults || 0 == requestedProps )
				return;

			UltraProgressBar.ApplyDefault( ref appearance, ref requestedProps, AppearancePropFlags.BackColor, SystemColors.Control );
			UltraProgressBar.ApplyDefault( ref appearance, ref requestedProps, AppearancePropFlags.ForeColor, SystemColors.ControlText );
			UltraProgressBar.ApplyDefault( ref appearance, ref requestedProps, AppearancePropFlags.BorderColor, SystemColors.ControlDark );
			UltraProgressBar.ApplyTextAlignmentDefaults( ref appearance, ref requestedProps );
		}

		#endregion // ResolveAppearance

		#region ResolveFillAppearance

		/// <summary>
		/// Resolves the appearance of the filled area of a progress bar including the defaults.
		/// </summary>
		public static void ResolveFillAppearance( IProgressBarInfo info, ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			UltraProgressBar.ResolveFillAppearance( info, ref appearance, ref requestedProps, true );
		}

		/// <summary>
		/// Resolves the appearance of the filled area of a progress bar: the percent setting reached, then the
		/// FillAppearance of the info, then (if resolveDefaults) the defaults.
		/// </summary>
		public static void ResolveFillAppearance( IProgressBarInfo info, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool resolveDefaults )
		{
			if ( null != info )
			{
				PercentSetting setting = UltraProgressBar.GetPercentSetting( info );

				if ( null != setting && setting.HasFillAppearance )
					setting.FillAppearance.MergeData( ref appearance, ref requestedProps );

				if ( null != info.FillAppearance )
					info.FillAppearance.MergeData( ref appearance, ref requestedProps );
			}

			if ( resolveDefaults && 0 != requestedProps )
				UltraProgressBar.ResolveFillAppearanceDefaults( ref appearance, ref requestedProps );
		}

		/// <summary>
		/// Applies the default colors and text alignment of the filled area.
		/// </summary>
		public static void ResolveFillAppearanceDefaults( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			UltraProgressBar.ApplyDefault( ref appearance, ref requestedProps, AppearancePropFlags.BackColor, SystemColors.Highlight );
			UltraProgressBar.ApplyDefault( ref appearance, ref requestedProps, AppearancePropFlags.ForeColor, SystemColors.HighlightText );
			UltraProgressBar.ApplyDefault( ref appearance, ref requestedProps, AppearancePropFlags.BorderColor, SystemColors.Highlight );
			UltraProgressBar.ApplyTextAlignmentDefaults( ref appearance, ref requestedProps );
		}

		#endregion // ResolveFillAppearance

		#endregion // Static Methods

		#region IProgressBarInfoEx Members

		AppearanceBase IProgressBarInfo.Appearance
		{
			get { return this.HasAppearance ? this.appearanceHolder.Appearance : null; }
		}

		AppearanceBase IProgressBarInfo.FillAppearance
		{
			get { return this.HasFillAppearance ? this.fillAppearanceHolder.Appearance : null; }
		}

		string IProgressBarInfo.Label
		{
			get { return this.text; }
		}

		bool IProgressBarInfo.ShowLabel
		{
			get { return this.textVisible; }
		}

		UIElementBorderStyle IProgressBarInfo.BorderStyle
		{
			get { return this.BorderStyleResolved; }
		}

		ProgressBarStyle IProgressBarInfo.Style
		{
			get { return this.ProgressEditor.GetStyleResolved( this.ProgressBarOwner, null ); }
		}

		void IProgressBarInfo.ResolveAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			ResolutionOrderInfo order = ComponentRole.GetResolutionOrderInfo( this.ComponentRole );
			UIRole role = this.UIRole;

			if ( order.UseStyleBefore && null != role )
				role.ResolveAppearance( ref appearance, ref requestedProps, RoleState.Normal );

			if ( order.UseControlInfo )
				UltraProgressBar.ResolveAppearance( this, ref appearance, ref requestedProps, false );

			if ( order.UseStyleAfter && null != role )
				role.ResolveAppearance( ref appearance, ref requestedProps, RoleState.Normal );

			UltraProgressBar.ResolveAppearance( null, ref appearance, ref requestedProps, true );
		}

		void IProgressBarInfo.ResolveFillAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			ResolutionOrderInfo order = ComponentRole.GetResolutionOrderInfo( this.ComponentRole );
			UIRole role = this.UIRoleFillArea;

			if ( order.UseStyleBefore && null != role )
				role.ResolveAppearance( ref appearance, ref requestedProps, RoleState.Normal );

			if ( order.UseControlInfo )
				UltraProgressBar.ResolveFillAppearance( this, ref appearance, ref requestedProps, false );

			if ( order.UseStyleAfter && null != role )
				role.ResolveAppearance( ref appearance, ref requestedProps, RoleState.Normal );

			UltraProgressBar.ResolveFillAppearanceDefaults( ref appearance, ref requestedProps );
		}

		UIRole IProgressBarInfo.UIRole
		{
			get { return this.UIRole; }
		}

		UIRole IProgressBarInfo.UIRoleFillArea
		{
			get { return this.UIRoleFillArea; }
		}

		ResolutionOrder IProgressBarInfo.ResolutionOrder
		{
			get { return this.ComponentRole.ResolutionOrder; }
		}

		#endregion // IProgressBarInfoEx Members

		#region IUltraLicensedComponent Members

		UltraLicense IUltraLicensedComponent.License
		{
			get { return this.license; }
		}

		#endregion // IUltraLicensedComponent Members

		#region ProgressBarRole

		/// <summary>
		/// The component role of the UltraProgressBar; its cached roles are indexed by <see cref="ProgressBarUIRole"/>.
		/// </summary>
		protected internal class ProgressBarRole : UltraControlRole
		{
			/// <summary>
			/// Creates the role of a progress bar.
			/// </summary>
			public ProgressBarRole( UltraProgressBar control )
				: base( control, UIRoleNames.UltraProgressBar )
			{
			}

			/// <summary>
			/// Returns the names of the cached roles.
			/// </summary>
			protected override string[] GetRoleNames( )
			{
				return new string[] { UIRoleNames.UltraProgressBar, UIRoleNames.ProgressBarFill };
			}
		}

		#endregion // ProgressBarRole
	}
}
