#region Using directives
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Infragistics.Shared;
using Infragistics.Win;
#endregion
namespace Infragistics.Win.UltraWinEditors
{
	#region UltraTrackBar

	/// <summary>
	/// A track bar control.
	/// </summary>
	[LocalizedDescription("LD_UltraTrackBar")]
    [DefaultBindingProperty("Value")]
    [ToolboxItem( true )]
	[ToolboxBitmap( typeof(UltraTrackBar), "ToolboxBitmaps.CLR2.UltraTrackBar.bmp" )]
    [DefaultProperty( "Value" )]
    [DefaultEvent( "ValueChanged" )]
    [Designer("Infragistics.Win.UltraWinEditors.UltraTrackBarDesigner, Pelvalio.Win.v10.2.Design, Version=10.2.20102.2117, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.ComponentModel.Design.IDesigner))]
    [ UltraLicense( "UltraTrackBar" ), LicenseProvider( typeof( Shared.UltraLicenseProvider ) ) ]
	public class UltraTrackBar : Infragistics.Win.UltraControlBase, Infragistics.Win.IProvidesEmbeddableEditor, IUltraLicensedComponent, ISupportInitialize
	{
		#region Nested Types

		/// <summary>
		/// Accessibility type for UltraTrackBar control.
		/// </summary>
		protected class UltraTrackBarAccessibleObject : System.Windows.Forms.Control.ControlAccessibleObject
		{
			#region Private Members

			AccessibleObject trackbar = null;
			UltraTrackBar trackBarControl = null;

			#endregion // Private Members

			#region Constructor

			/// <summary>
			/// Constructor
			/// </summary>
			public UltraTrackBarAccessibleObject( UltraTrackBar ownerControl )
				: base( ownerControl )
			{
				this.trackBarControl = ownerControl;
			}

			#endregion // Constructor

			#region Overrides

			/// <summary>
			/// Return the specified accessible child.
			/// </summary>
			public override AccessibleObject GetChild( int index )
			{
				if ( 0 == index )
				{
					if ( null == this.trackbar )
						this.trackbar = this.trackBarControl.TrackBarEditor.CreateAccessibilityInstance( this, this.trackBarControl.OwnerInfo, this.Owner );

					return this.trackbar;
				}
				else
					return base.GetChild( index );
			}

			/// <summary>
			/// Gets the number of children of the accessible control object.
			/// </summary>
			public override int GetChildCount()
			{
				return 1;
			}

			/// <summary>
			/// Gets the role of this accessible object.
			/// </summary>
			public override AccessibleRole Role
			{
				get
				{
					return AccessibleRole.Slider;
				}
			}

			#endregion // Overrides
		}

		#endregion // Nested Types

		#region Member Variables

		/// <summary>
		/// The default value for the value object.
		/// </summary>
		private const int DefaultValue						= 0; 

		private UltraTrackBarUIElement			mainElement;
		private Infragistics.Shared.UltraLicense license;
		private Container						components;
		private Infragistics.Win.TrackBarEditor editor;
		private UltraTrackBarOwnerInfo			ownerInfo;
		private TrackBarViewStyle				viewStyle;
		private System.Windows.Forms.Orientation orientation;
		private int								minValue;
		private int								maxValue = 10;
		private int								largeChange = 5;
		private int								smallChange =  1;
		private TrackClickAction				trackClickAction;
		private int trackThickness = -1;
		private Infragistics.Win.TrackBarEditor	providedEditor;
		private int								originalValue;
		private AppearanceHolder				appearanceHolder;
		private Color							backColorInternal = Color.Empty;
		private SubObjectPropChangeEventHandler subObjectPropChangeHandler;

		private UIElementButtonStyle			buttonStyle;

		private Size							padding;
		private Size							defaultPadding;

		private bool							isInitializing = false;

		/// <summary>
		/// The default horizontal padding of the UltraTrackBar control.
		/// </summary>
		private static Size DefaultHorizontalPadding = new Size( 8, 2 );

		/// <summary>
		/// The default vertical padding of the UltraTrackBar control.
		/// </summary>
		private static Size DefaultVerticalPadding = new Size( 2, 8 );


		#endregion // Member Variables

		#region Constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="UltraTrackBar"/> class.
		/// </summary>
		public UltraTrackBar()
		{
			try
			{
				// get the license to use the UltraTrackBar
				// 
				this.license = System.ComponentModel.LicenseManager.Validate( typeof( UltraTrackBar ), this ) as Infragistics.Shared.UltraLicense;
			}
			// if the license file can't be found (in design mode),
			// ignore the exception
			catch ( System.IO.FileNotFoundException )
			{
			}

			this.SetStyle( ControlStyles.SupportsTransparentBackColor, true );

			// Call default initializer
			this.InitializeComponent();

			// Set the default padding according to the orientation.
			//
			if ( Orientation.Horizontal == this.orientation )
				this.defaultPadding = DefaultHorizontalPadding;
			else
				this.defaultPadding = DefaultVerticalPadding;

			padding = defaultPadding;

			base.AutoSize = true;
		}

		#endregion // Constructor

		#region InitializeComponent

		private void InitializeComponent()
		{
			this.components = new Container();
		}

		#endregion // InitializeComponent

		#region Base overrides

		#region AutoSize

		/// <summary>
		/// Gets or sets if the control's size is automatically modified to fit its contents.
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[Browsable( true )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		[DefaultValue( true )]
		[LocalizedDescription("LD_UltraTrackBar_P_AutoSize")]
		public override bool AutoSize
		{
			get
			{
				return base.AutoSize;
			}
			set
			{
				bool chg = this.AutoSize != value;

				base.AutoSize = value;

				if ( value )
					this.UpdateSize();

				if ( chg )
				{
					this.NotifyPropChange( TrackBarPropertyIds.AutoSize );
				}
			}
		}

		#endregion // AutoSize

		#region BackColor Overrides

		/// <summary>
		/// Gets or sets the background color for the control.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		[Browsable( false )]	
		public override System.Drawing.Color BackColor
		{			
			get
			{
				return base.BackColor;
			}
			set			
			{
				base.BackColor = value;

				// Keep the backcolor synced
				this.BackColorInternal = value;
			}
		}

		#endregion // Accessing BackColor Overrides

		#region BackgroundImage

		/// <summary>
		/// Gets or sets the background image displayed in the control.
		/// </summary>
		/// <value>The path of the image to display in the background of the control.</value>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		[Browsable(false)]
		public override System.Drawing.Image BackgroundImage
		{
			get
			{
				return base.BackgroundImage;
			}
			set
			{
				base.BackgroundImage = value;
			}
		}

		#endregion // BackgroundImage

		#region ControlElement 

		/// <summary>
		/// The UIElement of the control.
		/// </summary>
		protected override Infragistics.Win.ControlUIElementBase ControlUIElement
		{
			get
			{
				if ( null == this.mainElement )
				{
					this.mainElement = new UltraTrackBarUIElement( this );
					this.mainElement.Rect = this.Bounds;
				}

				return this.mainElement;
			}
		}

		#endregion // ControlElement

		#region CreateAccessibilityInstance

		/// <summary>
		/// Creates a new instance of the control's AccessibilityObject.
		/// </summary>
		/// <returns></returns>
		protected override AccessibleObject CreateAccessibilityInstance()
		{
			return new UltraTrackBar.UltraTrackBarAccessibleObject( this );
		}

		#endregion // CreateAccessibilityInstance

		#region CreateComponentRole

		/// <summary>
		/// Creates a component role that serves a the primary role for the component 
		/// </summary>
		/// <returns>UIRole for the component</returns>
		protected override Infragistics.Win.AppStyling.ComponentRole CreateComponentRole()
		{
			return new WinEditorsControlRole( this, StyleUtils.ComponentType.UltraTrackBar );
		}

		#endregion // CreateComponentRole

		#region Cursor

		/// <summary>
		/// Gets or sets the cursor that is displayed when the mouse pointer is over the control.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		[Browsable( false )]
		public override System.Windows.Forms.Cursor Cursor
		{
			get
			{
				return base.Cursor;
			}
			set
			{
				base.Cursor = value;

				this.Appearance.Cursor = value;
			}
		}

		#endregion // Cursor

		#region DefaultSize

		/// <summary>
		/// Gets the default size of the control.
		/// </summary>
		protected override System.Drawing.Size DefaultSize
		{
			get
			{
				if ( Orientation.Horizontal == this.Orientation )
					return new Size( 150, 31 );
				else
					return new Size( 31, 150 );
			}
		}

		#endregion // DefaultSize

		#region Dispose

		/// <summary>
		/// Releases the unmanaged resources used by the <see cref="UltraTrackBar"/> control and optionally releases the managed resources.
		/// </summary>
		/// <param name="disposing"><b>true</b> to release both managed and unmanaged resources; <b>false</b> to release only unmanaged resources.</param>
		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				if( components != null )
					components.Dispose();

				// Dispose of the editor
				//
				if ( null != this.editor )
				{
					this.editor.ValueObjectChanging			-= new TrackBarValueChangingEventHandler( this.TrackBarEditor_ValueObjectChanging );
					this.editor.ValueChanged				-= new EventHandler( this.TrackBarEditor_ValueChanged );
					this.editor.SubObjectPropChanged		-= new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );

					// Since we are holding on to this, we should dispose of it.
					//
					this.editor.Dispose();					
					this.editor = null;
				}
				
				if ( null != this.providedEditor )
				{
					this.providedEditor.Dispose( );
					this.providedEditor = null;
				}

				if ( null != this.mainElement && ! this.mainElement.Disposed )
					this.mainElement.Dispose( );
					
			}

			base.Dispose( disposing );
		}

		#endregion // Dispose

		#region Font

		/// <summary>
		/// Gets or sets the font of the text displayed by the control.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		[Browsable(false)]
		public override System.Drawing.Font Font
		{
			get
			{
				return base.Font;
			}
			set
			{
				base.Font = value;
			}
		}

		#endregion // Font

		#region ForeColor

		/// <summary>
		/// Gets or sets the foreground color of the control.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		[Browsable( false )]	
		public override System.Drawing.Color ForeColor
		{
			get
			{
				return base.ForeColor;
			}
			set
			{
				base.ForeColor = value;

				this.Appearance.ForeColor = value;
			}
		}

		#endregion // Accessing ForeColor Overrides

		#region GetPreferredSize

        /// <summary>
        /// Calculates and returns the preferred size of the control.
        /// </summary>
        /// <param name="proposedSize"></param>
        /// <returns></returns>
        public override System.Drawing.Size GetPreferredSize( System.Drawing.Size proposedSize )
		{
			int cx = this.TrackBarEditor.CalculatePreferredThickness( );

			if ( Orientation.Horizontal == this.Orientation )
			{
				// 0 and 1 are special case to pass to preferred calculator for PreferredSize
				// to return propper unconstrained size for the control.
				//
				int width = proposedSize.Width;
				if ( width == 0 )
					width = int.MaxValue;
				else if ( width == 1 )
					width = int.MaxValue;

				int saveWidth = this.Width;

				int widthResult = System.Math.Min( saveWidth, width );					

				return new Size(widthResult, cx);
			}
			else
			{
				// 0 and 1 are special case to pass to preferred calculator for PreferredSize
				// to return propper unconstrained size for the control.
				//
				int height = proposedSize.Height;
				if ( height == 0 )
					height = int.MaxValue; 
				else if ( height == 1 )
					height = int.MaxValue; 

				int saveHeight = this.Height;

				int heightResult = System.Math.Min( saveHeight, height );

				return new Size(cx, heightResult);
			}
		}

		#endregion // GetPreferredSize

		#region IsInputKey

		/// <summary>
		/// Returns true if a specified key is an InputKey.
		/// </summary>
		/// <param name="keyData"></param>
		/// <returns></returns>
		protected override bool IsInputKey(System.Windows.Forms.Keys keyData)
		{
			return this.TrackBarEditor.IsInputKey( keyData );
		}

		#endregion // IsInputKey

		#region OnCreateControl

		/// <summary>
		/// Overridden. Called to complete initialization of the control.
		/// </summary>
		protected override void OnCreateControl()
		{
			base.OnCreateControl();

			this.SyncBackColor( );
		}

		#endregion // OnCreateControl

		#region OnGotFocus

		/// <summary>
		/// OnGotFocus Method
		/// </summary>
		/// <param name="e"></param>
		protected override void OnGotFocus(System.EventArgs e)
		{
			// Call the base class
			base.OnGotFocus( e );

			if ( this.IsHandleCreated )
				this.AccessibilityNotifyClients( AccessibleEvents.Focus, 1 );
		}

		#endregion // OnGotFocus

		#region OnKeyDown

		/// <summary>
		/// OnKeyDown Method
		/// </summary>
		/// <param name="e"></param>
		protected override void OnKeyDown(System.Windows.Forms.KeyEventArgs e)
		{
			this.OwnerInfo.RaiseKeyDown( e );

			// Call the base class
			//
			base.OnKeyDown( e );
		}

		#endregion // OnKeyDown

		#region OnPropertyChanged

		/// <summary>
		/// Called when a property has been changed.
		/// </summary>
		/// <param name="e">Event arguments</param>
		protected override void OnPropertyChanged(Infragistics.Win.PropertyChangedEventArgs e)
		{
			// Raise accessibility events when appropriate properties change.
			// 
			if ( this.IsHandleCreated )
			{
				PropChangeInfo trigger = e.ChangeInfo.FindTrigger( null );

				if ( null != trigger && trigger.PropId is TrackBarPropertyIds )
				{
					TrackBarPropertyIds id = (TrackBarPropertyIds)trigger.PropId;

					switch ( id )
					{
						case TrackBarPropertyIds.Orientation :
							this.AccessibilityNotifyClients( AccessibleEvents.Reorder, -1 );
							break;
						case TrackBarPropertyIds.Value :
						case TrackBarPropertyIds.ValueObject :
							this.AccessibilityNotifyClients( AccessibleEvents.ValueChange, 0 );
							break;
					}
				}

			}

			// Call the base class
			//
			base.OnPropertyChanged( e );
		}

		#endregion // OnPropertyChanged

		#region Padding

		/// <summary>
		/// Gets or sets the padding of thumb from the top/bottom or left/right of the track.
		/// </summary>
		/// <remarks>
		/// <p class="body">The Padding property effects the size of the thumb which in turn effects the size of the track. <see cref="Orientation"/> property specifies if the track is placed horizontially in which case the headers and the editor are placed on the left and right and the Padding.Width is used to determine the vertical space between the editor's border and the thumb while Padding.Height is used for the horizontal space. If Orientation is set to <b>Vertical</b> then property gets reversed.</p>
		/// <seealso cref="Orientation"/>
		/// </remarks>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraTrackBar_P_Padding")]
		public Size Padding
		{
			get
			{
				return padding;
			}
			set
			{
				if ( padding != value )
				{
					padding = value;

					this.UpdateSize();

					if ( this.IsHandleCreated )
						this.ControlUIElement.DirtyChildElements( );

					this.NotifyPropChange( TrackBarPropertyIds.Padding );

				}
			}
		}
		                                                                                                                                                                                                                          
		/// <summary>
		/// Called during serialization to determine if the Padding 
		/// is different from the default Value.
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializePadding()
		{
			return padding != defaultPadding;
		}

		/// <summary>
		/// Resets the <see cref="Padding"/> property to its 
		/// default Value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetPadding()
		{
			this.Padding = defaultPadding;
		}

		#endregion // Padding

		#region SetBoundsCore

		/// <summary>
		/// Called when the controls bounds have been set.
		/// </summary>
		/// <param name="x">Left</param>
		/// <param name="y">Top</param>
		/// <param name="width">Width</param>
		/// <param name="height">Height</param>
		/// <param name="specified">Specified fields</param>
		protected override void SetBoundsCore(int x, int y, int width, int height, System.Windows.Forms.BoundsSpecified specified)
		{
			// Don't calculate the preferred thickness while initializing.
			//
			if ( this.AutoSize && ! this.isInitializing )
			{
				if ( Orientation.Horizontal == this.Orientation )
				{
					
					if ( 0 != ( specified & BoundsSpecified.Height ) )
						height = this.TrackBarEditor.CalculatePreferredThickness( );
				}
				else
				{
					if ( 0 != ( specified & BoundsSpecified.Width ) )
						width = this.TrackBarEditor.CalculatePreferredThickness( );
				}
			}
			
			// Call the base class
			base.SetBoundsCore( x, y, width, height, specified );
		}

		#endregion // SetBoundsCore

		#region Text

		/// <summary>
		/// Gets or sets the text associated with this control.
		/// </summary>
		/// <returns>
		/// The text associated with this control.
		/// </returns>
		/// <exception cref="NotSupportedException">Text property is not relevant to this control.</exception>
		[EditorBrowsable( EditorBrowsableState.Never )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable( false )]
		public override string Text
		{
			get
			{
				// we don't want to return Name, so just
				// return string.Empty
				return string.Empty;
			}

			set
			{
				throw new System.NotSupportedException( SR.GetString( "LE_NotSupportedException_Text" ) );
			}
		}

		#endregion
		#endregion // Base Overrides

		#region Events

		#region ValueChanged

		private static readonly object EVENT_VALUECHANGED		= new object();

		/// <summary>
		/// Event that is fired after the value has been changed.
		/// </summary>
		[LocalizedDescription("LD_TrackBar_E_ValueChanged")]
		public event EventHandler ValueChanged
		{
			add
			{
				this.Events.AddHandler( EVENT_VALUECHANGED, value );
			}
			remove
			{
				this.Events.RemoveHandler( EVENT_VALUECHANGED, value );
			}
		}

		/// <summary>
		/// Fires the ValueChanged event.
		/// </summary>
		private void FireValueChanged()
		{
			EventHandler eventHandler = (EventHandler)this.Events[ EVENT_VALUECHANGED ];

			if (eventHandler != null)
				eventHandler( this, EventArgs.Empty );

		}

		#endregion // ValueChanged

		#region ValueObjectChanged

		private static readonly object EVENT_VALUEOBJECTCHANGED		= new object();

		/// <summary>
		/// Event that is fired after the value has changed.
		/// </summary>
		[LocalizedDescription("LD_TrackBar_E_ValueObjectChanged")]
		public event EventHandler ValueObjectChanged
		{
			add
			{
				this.Events.AddHandler( EVENT_VALUEOBJECTCHANGED, value );
			}
			remove
			{
				this.Events.RemoveHandler( EVENT_VALUEOBJECTCHANGED, value );
			}
		}

		/// <summary>
		/// Fires the ValueObjectChanged event.
		/// </summary>
		private void FireValueObjectChanged()
		{
			EventHandler eventHandler = (EventHandler)this.Events[ EVENT_VALUEOBJECTCHANGED ];

			if (eventHandler != null)
				eventHandler( this, EventArgs.Empty );

		}

		#endregion // ValueObjectChanged

		#region ValueObjectChanging

		private static readonly object EVENT_VALUEOBJECTCHANGING		= new object();

		/// <summary>
		/// Event that is fired before the value changes.
		/// </summary>
		[LocalizedDescription("LD_TrackBar_E_ValueObjectChanging")]
		public event TrackBarValueChangingEventHandler ValueObjectChanging
		{
			add
			{
				this.Events.AddHandler( EVENT_VALUEOBJECTCHANGING, value );
			}
			remove
			{
				this.Events.RemoveHandler( EVENT_VALUEOBJECTCHANGING, value );
			}
		}

		/// <summary>
		/// Fires the ValueObjectChanging event.
		/// </summary>
		private void FireValueObjectChanging( TrackBarValueChangingEventArgs e )
		{
			TrackBarValueChangingEventHandler eventHandler = (TrackBarValueChangingEventHandler)this.Events[ EVENT_VALUEOBJECTCHANGING ];


			if (eventHandler != null)
			{
				object originalDataValue =
					this.TrackBarEditor.GetDataFilteredDestinationValue(
					e.OldValue,
					ConversionDirection.DisplayToEditor,
					this.TrackBarEditor.ElementBeingEdited.Owner,
					this.TrackBarEditor.ElementBeingEdited.OwnerContext );

				object newDataValue =
					this.TrackBarEditor.GetDataFilteredDestinationValue(
					e.NewValue,
					ConversionDirection.DisplayToEditor,
					this.TrackBarEditor.ElementBeingEdited.Owner,
					this.TrackBarEditor.ElementBeingEdited.OwnerContext );

				TrackBarValueChangingEventArgs newArgs = new TrackBarValueChangingEventArgs( newDataValue,
					originalDataValue, e.Source );

				eventHandler(this, newArgs );

				if (!(object.Equals(newArgs.NewValue, newDataValue)))
				{
					object dataFilteredValue = 
						this.TrackBarEditor.GetDataFilteredDestinationValue(
						newArgs.NewValue,
						ConversionDirection.EditorToDisplay,
						this.TrackBarEditor.ElementBeingEdited.Owner,
						this.TrackBarEditor.ElementBeingEdited.OwnerContext
						);

					e.NewValue = dataFilteredValue;
				}			
			}
		}

		#endregion // ValueObjectChanging

		#endregion // Events

		#region Methods

		#region OnAppStyleChanged

		internal void OnAppStyleChanged( )
		{
			this.SyncBackColor( );
		}

		#endregion // OnAppStyleChanged

		#region OnSubObjectPropChanged

		private void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			if ( propChange.PropId is TrackBarPropertyIds )
			{
				switch ( (TrackBarPropertyIds)propChange.PropId )
				{
					case TrackBarPropertyIds.AuxTrackAppearance :
					case TrackBarPropertyIds.AuxTrackThickness :
						this.UpdateSize( );
						this.ControlUIElement.DirtyChildElements( );
						break;
                    case TrackBarPropertyIds.DrawStyle:
					case TrackBarPropertyIds.InternalBorderStyle:	// rely on base editor resolution here
						this.UpdateSize();
						this.ControlUIElement.DirtyChildElements();
						break;
					case TrackBarPropertyIds.ButtonSettings:
						this.ControlUIElement.DirtyChildElements();
						break;
					case TrackBarPropertyIds.MaxValue:
						this.maxValue = this.TrackBarEditor.MaxValue;
						break;
					case TrackBarPropertyIds.MinValue:
						this.minValue = this.TrackBarEditor.MinValue;
						break;
					case TrackBarPropertyIds.BorderStyle:
					case TrackBarPropertyIds.TrackThickness:
					case TrackBarPropertyIds.ShowOutOfRangeTickmarks:
					case TrackBarPropertyIds.ViewStyle:
						this.UpdateSize( );
						this.ControlUIElement.DirtyChildElements( );
						break;
					case TrackBarPropertyIds.TickmarkSettingsMajor:
					case TrackBarPropertyIds.TickmarkSettingsMinor:
					case TrackBarPropertyIds.MidpointSettings:
					case TrackBarPropertyIds.MidpointSettingsResolved:
					case TrackBarPropertyIds.AutoSizeTickMarkThickness:
						this.ControlUIElement.DirtyChildElements( );
						break;
					// Swap the bounds when the orientation is changed.
					//
					case TrackBarPropertyIds.Orientation:
						if ( ! this.isInitializing )
							this.Size = new Size( this.Size.Height, this.Size.Width );
						this.ControlUIElement.DirtyChildElements( );
						break;
					default:
						break;
				}
			}
			else if ( this.HasAppearance && this.appearanceHolder.RootAppearance == propChange.Source )
			{
				this.ControlUIElement.DirtyChildElements();
				this.NotifyPropChange( TrackBarPropertyIds.Appearance, propChange );
				return;
			}

			this.NotifyPropChange( propChange.PropId, propChange.Trigger );
		}

		#endregion // OnSubObjectPropChanged

		#region SyncBackColor
		private void SyncBackColor( )
		{
			// Resolve back color according to new appstyle settings.
			//
			base.BackColor =  Utilities.ResolveControlBackColor(
				StyleUtils.GetRole(this, StyleUtils.Role.UltraCheckEditor),
				StyleUtils.GetResolutionOrder(this), this.HasAppearance ? this.Appearance : null, this.BackColorInternal );
		}

		#endregion // SyncBackColor

		#region UpdateSize

		private void UpdateSize( )
		{
			// Don't call GetPreferredSize when we're still in the process of initializing this
			// control. For example when loading the form, these properties get set dynamicall, 
			// then this code can cause problems because if for example alignment is set to left
			// in the form, this will cme here and the control moves to it's preferred size on the
			// left even if this would otherwise overlap all the rest of the controls on the form.
			//
			if ( this.AutoSize && ! this.isInitializing )
			{
				this.Size = this.GetPreferredSize( this.Size );
			}
		}

		#endregion // UpdateSize

		#region PerformAction

		/// <summary>
		/// Clients can use to to programmatically perform the specified action.
		/// </summary>
		/// <param name="actionCode">Action to perform.</param>
		/// <param name="shift">Indicates whether the shift key was depressed during the operation.</param>
		/// <param name="control">Indicates whether the control key was depressed during the operation.</param>
		/// <returns>True if the action ws performed; otherwise false.</returns>
		public virtual bool PerformAction( TrackBarAction actionCode, bool shift, bool control )
		{
			return this.TrackBarEditor.PerformAction( actionCode, shift, control );
		}

		#endregion // PerformAction

		#region ResolveAppearance

		/// <summary>
		/// Merges the attributes of the specified AppearanceData
		/// object with those for this control.
		/// </summary>
		/// <remarks>
		/// <p class="body">Note that the only Appearance objects merged are
		/// those that this control is actively using.  If the control is using
		/// a skin because there is an AppearanceHolder associated with the AppearancesIndex
		/// of the ControlElement then there is a good chance that that will be the only
		/// Appearance object used to supply the resolved value due to the fact that
		/// the value of any of its unset properties will be 'bubbled up' from a parent
		/// in the control hierarchy.</p>
		/// </remarks>
		/// <param name="appearance">An AppearanceData structure to merge the control's appearance attributes into</param>
		/// <param name="requestedProps">Flags specifying which uninitialized properties are being requested</param>
		public void ResolveAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			Infragistics.Win.AppStyling.ResolutionOrderInfo resInfo = StyleUtils.GetResolutionOrder( this );
			Infragistics.Win.AppStyling.UIRole mainRole = StyleUtils.GetMainRole( this );

			if ( resInfo.UseStyleBefore && null != mainRole )
                mainRole.ResolveAppearance( ref appearance, ref requestedProps, Infragistics.Win.AppStyling.RoleState.Normal );

			if ( resInfo.UseControlInfo && this.HasAppearance )
				this.Appearance.MergeData( ref appearance, ref requestedProps );

			if ( resInfo.UseStyleAfter && null != mainRole )
                mainRole.ResolveAppearance( ref appearance, ref requestedProps, Infragistics.Win.AppStyling.RoleState.Normal );
		}

		#endregion // ResolveAppearance

		#endregion // Methods

		#region Properties

		#region Private Properties

		#region SubObjectPropChangeHandler

		private SubObjectPropChangeEventHandler SubObjectPropChangeHandler
		{
			get
			{
				if ( null == this.subObjectPropChangeHandler )
					this.subObjectPropChangeHandler = new SubObjectPropChangeEventHandler( this.OnSubObjectPropChanged );

				return this.subObjectPropChangeHandler;
			}
		}

		#endregion // SubObjectPropChangeHandler

		#endregion // Private Properties

		#region Public Properties

		#region (Design Only) About
		/// <summary>
		/// This property is visible but has no effect on the control.  It exists
		/// to provide an extended property for the <see cref="Infragistics.Shared.AboutDialogEditor"/>.
		/// </summary>
		[LocalizedCategory("LC_Design")]
		[DesignOnly(true)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[LocalizedDescription("LD_UltraTrackBar_P_About")]		
		[ParenthesizePropertyName(true)]
		[Editor(typeof(Infragistics.Shared.AboutDialogEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public object About
		{
			get
			{
				return null;
			}
		}
		#endregion // (Design Only) About

		#region Appearance

		/// <summary>
		/// Returns or sets the object that controls the appearance of the track bar.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_TrackBar_P_Appearance")]
		public AppearanceBase Appearance
		{
			get
			{
				if ( this.appearanceHolder == null )
				{
					this.appearanceHolder = new AppearanceHolder();
					this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.appearanceHolder.Appearance;
			}

			set
			{
				if (this.appearanceHolder == null || 
					!this.appearanceHolder.HasAppearance ||
					value != this.appearanceHolder.Appearance)
				{
					if (this.appearanceHolder == null )
					{
						this.appearanceHolder = new AppearanceHolder();
						this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					this.appearanceHolder.Appearance = value;

					// Synchronize the backcolor
					//
					this.SyncBackColor();

					this.NotifyPropChange( TrackBarPropertyIds.Appearance );
				}
			}
		}

		/// <summary>
		/// Returns true of the TrackBar control has an Appearance Instance
		/// </summary>
		[Browsable(false)]	
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasAppearance
		{
			get
			{
				return this.appearanceHolder != null && this.appearanceHolder.HasAppearance;
			}
		}
		
		/// <summary>
		/// Called to determine if the appearance has been modified
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeAppearance()
		{
			return this.HasAppearance && this.appearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets the <b>Appearance</b> property to its default state.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetAppearance()
		{
			if ( this.HasAppearance )
			{
				this.appearanceHolder.Reset();

				this.ControlUIElement.DirtyChildElements();
				this.NotifyPropChange( TrackBarPropertyIds.Appearance );
			}
		}

		#endregion // Appearance

		#region BackColorInternal
		/// <summary>
		/// Exposed for internal use
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		[Browsable( false )]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[DefaultValue( typeof(Color), "" )]
		public Color BackColorInternal
		{
			get { return this.backColorInternal; }
			set
			{
				if ( value != this.backColorInternal )
				{
					this.backColorInternal = value;
					this.SyncBackColor();
				}
			}
		}

		#endregion // BackColorInternal

		#region ButtonSettings

		/// <summary>
		/// Returns the object the determines the appearance of the color cusomization buttons
		/// as well as their state
		/// </summary>
		[LocalizedDescription("LD_TrackBar_P_ButtonSettings")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public TrackBarButtonSettings ButtonSettings
		{
			get
			{
				return this.TrackBarEditor.ButtonSettings;
			}
		}

		/// <summary>
		/// Called to determine if the object should be serialized
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeButtonSettings()
		{
			return this.ButtonSettings.ShouldSerialize();
		}
		/// <summary>
		/// Resets the property to its default state.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetButtonSettings()
		{
			this.ButtonSettings.Reset();
		}

		#endregion // ButtonSettings

		#region ButtonStyle

		/// <summary>
		/// Determines the appearance of wheather the thumb appears as a 3d button or is flat.
		/// </summary>
		[LocalizedDescription("LD_UltraTrackBar_P_ButtonStyle")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue( UIElementButtonStyle.Default )]
		public UIElementButtonStyle ButtonStyle
		{
			get
			{	
				return this.buttonStyle;
			}
			set
			{	
				if ( this.buttonStyle != value )
				{
					if( !Enum.IsDefined( typeof( UIElementButtonStyle ), value ) )
						throw new InvalidEnumArgumentException( "value", (int)value, typeof( UIElementButtonStyle ) );

					this.buttonStyle = value;

					// Call DirtyChildElements to reposition
					// and resize elements
					//
					if ( this.IsHandleCreated )
						this.UIElement.DirtyChildElements();
					
					this.NotifyPropChange( TrackBarPropertyIds.ButtonStyle );
				}
			}
		}

		/// <summary>
		/// Returns the resolved value of the ButtonStyle.
		/// </summary>
		/// 
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable (false)]
		public UIElementButtonStyle ButtonStyleResolved
		{
			get
			{
				//  Call the static global utility to get the ButtonStyle
				//  NOTE: Since we have a control with a different default for ButtonStyle,
				//        we need to specify that as the 3rd parameter.
				//
				return StyleUtils.GetResolvedButtonStyle(this, StyleUtils.GetMainRole( this ), this.buttonStyle, UIElementButtonStyle.Button);
			}
		}

		#endregion // ButtonStyle

		#region CurrentState

		/// <summary>
		/// Current state of the UltraTrackBar control.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public TrackBarState CurrentState
		{
			get
			{
				return this.TrackBarEditor.CurrentState;
			}
		}

		#endregion // CurrentState

		#region DataFilter

		/// <summary>
		/// The IUltraDataFilter that will be applied to the UltraTrackBar<see cref="IUltraDataFilter"/>
		/// </summary>
		[ DefaultValue((string)null) ,DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[LocalizedDescription("LD_UltraEditorControl_P_DataFilter")]
		public IEditorDataFilter DataFilter
		{
			get
			{
				return this.Editor.DataFilter;
			}
			set 
			{
                TrackBarEditor editor = this.TrackBarEditor;
                editor.DataFilter = value;

				this.Editor.DataFilter = value;
			}
		}	

		#endregion // DataFilter

		#region KeyActionMappings

		/// <summary>
		/// Returns the key/action mappings of the UltraTrackBar.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable( false )]
		public TrackBarKeyActionMappings KeyActionMappings
		{
			get
			{
				return this.TrackBarEditor.KeyActionMappings;
			}
		}

		#endregion // KeyActionMappings

		#region editor

		/// <summary>
		/// Used to create the editor
		/// </summary>
		internal Infragistics.Win.TrackBarEditor TrackBarEditor
		{
			get
			{
				if ( null == this.editor )
				{
					this.editor = new Infragistics.Win.TrackBarEditor( this.OwnerInfo );
					this.editor.ValueObjectChanging		+= new TrackBarValueChangingEventHandler( this.TrackBarEditor_ValueObjectChanging );
					this.editor.ValueChanged			+= new EventHandler( this.TrackBarEditor_ValueChanged );
					this.editor.SubObjectPropChanged	+= this.SubObjectPropChangeHandler;

					this.editor.SubObjectDisposed += new SubObjectDisposedEventHandler(TrackBarEditor_SubObjectDisposed);

					this.ControlUIElement.GetDescendant( typeof( TrackBarEmbeddableUIElement ) );
				}
				
				return editor;			
			}
	
		}

		#endregion // editor

		#region Value_Changing(event)

		private void TrackBarEditor_ValueObjectChanging( object sender, TrackBarValueChangingEventArgs e )
		{
			this.FireValueObjectChanging( e );
		}

		private void TrackBarEditor_SubObjectDisposed( Infragistics.Shared.SubObjectBase notifier )
		{
			if ( notifier == this.editor )
			{
				this.editor.ValueObjectChanging		-= new TrackBarValueChangingEventHandler( this.TrackBarEditor_ValueObjectChanging );
				this.editor.ValueChanged			-= new EventHandler( this.TrackBarEditor_ValueChanged );
				this.editor.SubObjectPropChanged	-= this.SubObjectPropChangeHandler;
				this.editor.SubObjectDisposed		-= new SubObjectDisposedEventHandler( this.TrackBarEditor_SubObjectDisposed );

				this.editor = null;
			}
		}

		#endregion // Value_Changing(event)

		#region Value_Changed(event)

		private void TrackBarEditor_ValueChanged(object sender, EventArgs e)
		{
            this.ControlUIElement.DirtyChildElements(true);

			int newValue = this.Value;
			if (! EditorUtilities.AreValuesEqual( newValue, this.originalValue) )
			{
				this.originalValue = newValue;
				this.NotifyPropChange( TrackBarPropertyIds.Value );
				this.FireValueChanged();
			}

			this.NotifyPropChange( TrackBarPropertyIds.ValueObject );

			this.FireValueObjectChanged();
		}


		#endregion // Value_Changed(event)

		#region Editor

		/// <summary>
		/// Used provide an editor to inplement the current 
		/// UltraTrackBar settings (value object to appearance).
		/// </summary>
		[Browsable( false )]	
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Infragistics.Win.EmbeddableEditorBase Editor
        {
			get
			{
				if ( null == this.providedEditor )
				{
					TrackBarEditor newEditor = this.TrackBarEditor.Clone( this.OwnerInfo ) as TrackBarEditor;

					this.providedEditor = newEditor;
				}
				return this.providedEditor;
			}
		}

		#endregion // Editor

		#region IUltraLicensedComponent.License


		/// <summary>
		/// Explicit member of the IUltraLicensedComponent interface. License object that was 
		/// associated with this component. May be null if its a design time license object 
		/// because they're not remotable and thus can't be serialized.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		[Browsable( false )]
		UltraLicense IUltraLicensedComponent.License
		{
			get
			{
				return this.license;
			}
		}


		#endregion // IUltraLicensedComponent.License

		#region LargeChange

		/// <summary>
		/// The amount by which the UltraTrackBar moves with large change action.
		/// </summary>
		[LocalizedDescription("LD_TrackBar_P_LargeChange")]
		[LocalizedCategory("LC_Behavior")]
		public int LargeChange
		{
			get
			{
				return this.largeChange;
			}
			set
			{
				this.TrackBarEditor.LargeChange = value; 

				if ( this.largeChange != value )
				{
					this.largeChange = value;
					this.ControlUIElement.DirtyChildElements( );
				}
			}
		}

		/// <summary>
		/// Called to determine if the object should be serialized
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeLargeChange()
		{
			return this.largeChange != 5;
		}
		/// <summary>
		/// Resets the property to its default state.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetLargeChange()
		{
			this.LargeChange = 5;
		}


		#endregion // LargeChange

		#region MaxValue

		/// <summary>
		/// Maximum value for the UltraTrackBar.
		/// </summary>
		[RefreshProperties(RefreshProperties.Repaint)]
		[LocalizedDescription("LD_TrackBar_P_MaxValue")]
		[LocalizedCategory("LC_Behavior")]
		public int MaxValue
		{
			get
			{
				return this.maxValue;
			}
			set
			{
				if ( this.maxValue == value )
					return;

				if ( value < this.MinValue )
					this.MinValue = value;

				if ( this.TrackBarEditor.IsInEditMode && value < this.Value )
				{
					object newDataValue = 
						this.TrackBarEditor.GetDataFilteredDestinationValue(
						value,
						ConversionDirection.DisplayToEditor,
						this.TrackBarEditor.ElementBeingEdited.Owner,
						this.TrackBarEditor.ElementBeingEdited.OwnerContext );

					this.ValueObject = newDataValue;
				}

				this.maxValue = value;

				this.ControlUIElement.DirtyChildElements( );

				this.NotifyPropChange( TrackBarPropertyIds.MaxValue );
			}
		}

		/// <summary>
		/// Called to determine if the object should be serialized
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeMaxValue()
		{
			return this.maxValue != 10;
		}
		/// <summary>
		/// Resets the property to its default state.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetMaxValue()
		{
			this.MaxValue = 10;
		}


		#endregion // MaxValue

		#region MidpointSettings

		/// <summary>
		/// Returns the object that determines the appearance and behavior of midpoint tickmark
		/// </summary>
		[LocalizedDescription("LD_TrackBar_P_MidpointSettings")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public MidpointSettings MidpointSettings
		{
			get
			{
				return this.TrackBarEditor.MidpointSettings;
			}
		}

		/// <summary>
		/// Called to determine if the object should be serialized
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeMidpointSettings()
		{
			return 
				this.TrackBarEditor.HasMidpointSettings
				&& this.TrackBarEditor.MidpointSettings.ShouldSerialize();
		}
		/// <summary>
		/// Resets the property to its default state.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetMidpointSettings()
		{
			if ( this.TrackBarEditor.HasMidpointSettings )
				this.TrackBarEditor.MidpointSettings.Reset();
		}

		#endregion // MidpointSettings

		#region minValue

		/// <summary>
		/// Minimum value for the UltraTrackBar.
		/// </summary>
		[RefreshProperties(RefreshProperties.Repaint)]
		[LocalizedDescription("LD_TrackBar_P_MinValue")]
		[LocalizedCategory("LC_Behavior")]
		public int MinValue
		{
			get
			{
				return this.minValue;
			}
			set
			{
				if ( this.minValue == value )
					return;

				if ( value > this.MaxValue )
					this.MaxValue = value;

				if ( this.TrackBarEditor.IsInEditMode && value > this.Value )
				{
					object newDataValue = 
						this.TrackBarEditor.GetDataFilteredDestinationValue(
						value,
						ConversionDirection.DisplayToEditor,
						this.TrackBarEditor.ElementBeingEdited.Owner,
						this.TrackBarEditor.ElementBeingEdited.OwnerContext );

					this.ValueObject = newDataValue;
				}

				this.minValue = value;

                this.ControlUIElement.DirtyChildElements();

				this.NotifyPropChange( TrackBarPropertyIds.MinValue );
			}
		}

		/// <summary>
		/// Called to determine if the object should be serialized
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeMinValue()
		{
			return this.minValue != 0;
		}
		/// <summary>
		/// Resets the property to its default state.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetMinValue()
		{
			this.MinValue = 0;
		}


		#endregion // minValue

		#region Orientation

		/// <summary>
		/// Gets or sets the orientation of the control.
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_TrackBar_P_Orientation")]
		public System.Windows.Forms.Orientation Orientation
		{
			get
			{
				return this.orientation;
			}
			set
			{
				if ( this.orientation != value )
				{
					this.orientation = value;

					this.TrackBarEditor.Orientation = value;

					if ( Orientation.Horizontal == this.orientation )
						this.defaultPadding = DefaultHorizontalPadding;
					else
						this.defaultPadding = DefaultVerticalPadding;

					// Change the padding after the trackbar's orientation has been changed.
					//
					this.Padding = new Size( this.Padding.Height, this.Padding.Width );

					// Need to dirty the child elements inorder to get layout manager
					// to recalculate the ideal size of the track bar.
					//
					this.ControlUIElement.DirtyChildElements( true );
				}
			}
		}

		/// <summary>
		/// Called during serialization to determine if the Key is different from the default Value.
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeOrientation()
		{
			return this.orientation != System.Windows.Forms.Orientation.Horizontal;
		}

		/// <summary>
		/// Resets the key to its default Value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetOrientation()
		{
			this.Orientation = System.Windows.Forms.Orientation.Horizontal;
		}

		#endregion // Orientation

		#region SmallChange

		/// <summary>
		/// The amount by which the UltraTrackBar moves with small change action.
		/// </summary>
		[LocalizedDescription("LD_TrackBar_P_SmallChange")]
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue(1)]
		public int SmallChange
		{
			get
			{
				return this.smallChange;
			}
			set
			{
				this.TrackBarEditor.SmallChange = value;

				if ( this.smallChange != value )
				{
					this.smallChange = value;			
					this.ControlUIElement.DirtyChildElements( );
				}
			}
		}

		/// <summary>
		/// Called to determine if the object should be serialized
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeSmallChange()
		{
			return this.smallChange != 1;
		}
		/// <summary>
		/// Resets the property to its default state.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetSmallChange()
		{
			this.SmallChange = 1;
		}

		#endregion // SmallChange

		#region ThumbAppearance

		/// <summary>
		/// Returns or sets the appearance object that defines the display settings for the UltraTrackBar thumb.
		/// </summary>
		[LocalizedDescription("LD_TrackBar_P_ThumbAppearance")]
		[LocalizedCategory("LC_Appearance")]
		public AppearanceBase ThumbAppearance
		{
			get
			{
				return this.TrackBarEditor.ThumbAppearance;
			}
			set
			{
				this.TrackBarEditor.ThumbAppearance = value;
			}
		}
		
		/// <summary>
		/// Called to determine if the appearance has been modified
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeThumbAppearance()
		{
			return this.TrackBarEditor.HasThumbAppearance
				&& this.TrackBarEditor.ThumbAppearance.ShouldSerialize();
		}
		/// <summary>
		/// Resets the <see cref="ThumbAppearance"/> property to its default Value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetThumbAppearance()
		{
			this.TrackBarEditor.ResetThumbAppearance();
		}

		#endregion // ThumbAppearance

		#region ThumbHotTrackAppearance

		/// <summary>
		/// Returns or sets the appearance object that defines the display settings for the UltraTrackBar thumb.
		/// </summary>
		[LocalizedDescription("LD_TrackBar_P_ThumbHotTrackAppearance")]
		[LocalizedCategory("LC_Appearance")]
		public AppearanceBase ThumbHotTrackAppearance
		{
			get
			{
				return this.TrackBarEditor.ThumbHotTrackAppearance;
			}
			set
			{
				this.TrackBarEditor.ThumbHotTrackAppearance = value;
			}
		}
		
		/// <summary>
		/// Called to determine if the appearance has been modified
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeThumbHotTrackAppearance()
		{
			return this.TrackBarEditor.HasThumbHotTrackAppearance
				&& this.TrackBarEditor.ThumbHotTrackAppearance.ShouldSerialize();
		}
		/// <summary>
		/// Resets the <see cref="ThumbAppearance"/> property to its default Value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetThumbHotTrackAppearance()
		{
			this.TrackBarEditor.ResetThumbHotTrackAppearance();
		}

		#endregion // ThumbHotTrackAppearance

		#region ThumbOffset

		/// <summary>
		/// Specifies the thumb offset (for the button).
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_TrackBar_P_ThumbOffset")]
		public Point ThumbOffset
		{
			get
			{
				return this.TrackBarEditor.ThumbOffset;
			}
			set
			{
				this.TrackBarEditor.ThumbOffset = value;
			}
		}

		/// <summary>
		/// Called during serialization to determine if the ThumbOffset is different from the default Value.
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeThumbOffset()
		{
			return this.ThumbOffset != Point.Empty;
		}

		/// <summary>
		/// Resets the ThumbOffset to its default Value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetThumbOffset()
		{
			this.ThumbOffset = Point.Empty;
		}

		#endregion

		#region ThumbPressedAppearance

		/// <summary>
		/// Returns or sets the appearance object that defines the display settings for the UltraTrackBar thumb.
		/// </summary>
		[LocalizedDescription("LD_TrackBar_P_ThumbPressedAppearance")]
		[LocalizedCategory("LC_Appearance")]
		public AppearanceBase ThumbPressedAppearance
		{
			get
			{
				return this.TrackBarEditor.ThumbPressedAppearance;
			}
			set
			{
				this.TrackBarEditor.ThumbPressedAppearance = value;
			}
		}
		/// <summary>
		/// Called to determine if the appearance has been modified
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeThumbPressedAppearance( )
		{
			return this.TrackBarEditor.HasThumbPressedAppearance
				&& this.TrackBarEditor.ThumbPressedAppearance.ShouldSerialize();
		}
		/// <summary>
		/// Resets the <see cref="ThumbPressedAppearance"/> property to its default Value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetThumbPressedAppearance()
		{
			this.TrackBarEditor.ResetThumbPressedAppearance();
		}

		#endregion // ThumbPressedAppearance

		#region TickmarkSettingsMajor

		/// <summary>
		/// Returns the object that determines the tickmark appearance for the major(outside) tick marks.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_TrackBar_P_TickmarkSettingsMajor")]
		public TickmarkSettings TickmarkSettingsMajor
		{
			get
			{
				return this.TrackBarEditor.TickmarkSettingsMajor;
			}
		}

		/// <summary>
		/// Called to determine if the object should be serialized
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeTickmarkSettingsMajor()
		{
			return this.TickmarkSettingsMajor.ShouldSerialize();
		}
		/// <summary>
		/// Resets the property to its default state.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetTickmarkSettingsMajor()
		{
			this.TickmarkSettingsMajor.Reset();
		}

		#endregion // TickmarkSettingsMajor

		#region TickmarkSettingsMinor

		/// <summary>
		/// Returns the object that determines the tickmark appearance for the minor(inside) tick marks.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_TrackBar_P_TickmarkSettingsMinor")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public TickmarkSettings TickmarkSettingsMinor
		{
			get
			{
				return this.TrackBarEditor.TickmarkSettingsMinor;
			}
		}
		/// <summary>
		/// Called to determine if the object should be serialized
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeTickmarkSettingsMinor()
		{
			return this.TickmarkSettingsMinor.ShouldSerialize();
		}
		/// <summary>
		/// Resets the property to its default state.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetTickmarkSettingsMinor()
		{
			this.TickmarkSettingsMinor.Reset();
		}

		#endregion // TickmarkSettingsMinor

		#region TrackAppearance

		/// <summary>
		/// Returns or sets the appearance object that defines the display settings for the UltraTrackBar track.
		/// </summary>
		[LocalizedDescription("LD_TrackBar_P_TrackAppearance")]
		[LocalizedCategory("LC_Appearance")]
		public AppearanceBase TrackAppearance
		{
			get
			{
				return this.TrackBarEditor.TrackAppearance;
			}
			set
			{
				this.TrackBarEditor.TrackAppearance = value;
			}
		}

		/// <summary>
		/// Called to determine if the appearance has been modified
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeTrackAppearance()
		{
			return this.TrackBarEditor.HasTrackAppearance
				&& this.TrackBarEditor.TrackAppearance.ShouldSerialize();
		}
		/// <summary>
		/// Resets the <see cref="TrackAppearance"/> property to its default Value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetTrackAppearance()
		{
			this.TrackBarEditor.ResetTrackAppearance();
		}

		#endregion // TrackAppearance

		#region TrackClickAction
		/// <summary>
		/// Specifies the action taken by UltraTrackBar after click on track.
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_TrackBar_P_TrackClickAction")]
		public TrackClickAction TrackClickAction
		{
			get
			{
				return this.trackClickAction;
			}
			set
			{
				if ( value == this.trackClickAction )
					return;

				this.trackClickAction = value;
				this.TrackBarEditor.TrackClickAction = value;
			}
		}

		/// <summary>
		/// Returns true if TrackClickAction has been set to something other than the default value
		/// </summary>
		protected bool ShouldSerializeTrackClickAction( )
		{
			return this.trackClickAction != TrackClickAction.None;
		}
		/// <summary>
		/// Resets the <see cref="TrackClickAction"/> property to its default Value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetTrackClickAction( )
		{
			this.TrackClickAction = TrackClickAction.None;
		}
		#endregion // TrackClickAction

		#region TrackThickness

		/// <summary>
		/// Specifies the thickness of the track in pixels.
		/// </summary>
		[DefaultValue( -1 )]
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_TrackBar_P_TrackThickness")]
		public int TrackThickness
		{
			get
			{
				return this.trackThickness;
			}
			set
			{	
				this.TrackBarEditor.TrackThickness = value;

				if ( this.trackThickness != value )
				{
					this.trackThickness = value;			
					// Specify true for preserveRects so that the track bar size is not changed
					// when the track thickness is changed.
					// 
					this.ControlUIElement.DirtyChildElements( true );
				}
			}
		}

		/// <summary>
		/// Returns the resolved TrackThickness.
		/// </summary>
		/// 
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable (false)]
		public int TrackThicknessResolved
		{
			get
			{
				return this.TrackBarEditor.TrackThicknessResolved;
			}
		}

		/// <summary>
		/// Called to determine if the object should be serialized
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeTrackThickness()
		{
			return this.trackThickness != -1;
		}
		/// <summary>
		/// Resets the property to its default state.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetTrackThickness()
		{
			this.TrackThickness = -1;
		}

		#endregion // TrackThickness

		#region UIElement

		/// <summary>
		/// Read only. Returns a reference to the UIElement that the control uses to draw and manage its contents.
		/// </summary>
		/// <remarks>
		/// <p class="body">Visible on UltraTrackBar to aid in troubleshooting.  This holds a reference to the top-level 
		/// UIElement that the control uses to manage its contents.</p>
		/// </remarks>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public UIElement UIElement
		{
			get
			{
				return this.ControlUIElement;
			}
		}

		#endregion // UIElement

		#region Value

		/// <summary>
		/// The integer value to which the UltraTrackBar is set.
		/// </summary>
		[RefreshProperties(RefreshProperties.Repaint)]
        [Bindable( true )]
		[LocalizedDescription("LD_TrackBar_P_Value")]
		[LocalizedCategory("LC_Data")]
		public int Value
		{
			get
			{
				object newDataValue =
					this.TrackBarEditor.GetDataFilteredDestinationValue(
					this.ValueObject,
					ConversionDirection.EditorToDisplay,
					this.TrackBarEditor.ElementBeingEdited.Owner,
					this.TrackBarEditor.ElementBeingEdited.OwnerContext );

				if (EditorUtilities.IsNullOrDBNull( newDataValue) )
				{
					return this.MinValue;
				}
				else
				{
					return  (int)newDataValue;
				}
			}
			set
			{
				object newDataValue = 
					this.TrackBarEditor.GetDataFilteredDestinationValue(
					value,
					ConversionDirection.DisplayToEditor,
					this.TrackBarEditor.ElementBeingEdited.Owner,
					this.TrackBarEditor.ElementBeingEdited.OwnerContext );

				this.ValueObject = newDataValue;
			}
		}


		/// <summary>
		/// Called during serialization to determine if the Value
		/// is different from the default Value.
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeValue()
		{
			if ( EditorUtilities.IsNullOrDBNull( this.ValueObject ) && this.Value == this.MinValue )
				return false;

			return this.Value != 0;
		}

		/// <summary>
		/// Resets the <see cref="Value"/> property to its 
		/// default Value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetValue()
		{
			this.ResetValueObject();
		}

		#endregion // Value

		#region ValueObject

		/// <summary>
		/// The object value to which the UltraTrackBar is set.
		/// </summary>
		[LocalizedDescription("LD_TrackBar_P_ValueObject")]
		[LocalizedCategory("LC_Data")]
		[TypeConverter( typeof(StringConverter) )]
		[Bindable( true )]
		[RefreshPropertiesAttribute( RefreshProperties.Repaint )]
		public object ValueObject
		{
			get
			{
				return this.TrackBarEditor.Value;
			}
			set
			{
				// The design time control properties are serialized for empty
				// string even when the type is something else, like integer.
				//
				if ( this.DesignMode && value is string && 0 == ((string)value).Length )
					value = null;

				this.originalValue = this.Value;

				this.TrackBarEditor.Value = value;
			}
		}

		/// <summary>
		/// Called during serialization to determine if the Value is different from the default Value.
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeValueObject()
		{
			return ! EditorUtilities.AreValuesEqual( this.ValueObject, DefaultValue );
		}

		/// <summary>
		/// Resets the <see cref="ValueObject"/> property to its 
		/// default Value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetValueObject()
		{
			this.ValueObject = DefaultValue;
		}

		#endregion // ValueObject

		#region ViewStyle

		/// <summary>
		/// Determines how the thumb looks relative to the track.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_TrackBar_P_ViewStyle")]
		public TrackBarViewStyle ViewStyle
		{
			get
			{	
				return this.viewStyle;
			}
			set
			{	
				this.TrackBarEditor.ViewStyle = value;

				if ( this.viewStyle != value )
				{
					this.viewStyle = value;
					this.UpdateSize( );
					this.ControlUIElement.DirtyChildElements( true );
				}
			}
		}

		/// <summary>
		/// Called to determine if the object should be serialized
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeViewStyle()
		{
			return this.viewStyle != TrackBarViewStyle.Default;
		}
		/// <summary>
		/// Resets the property to its default state.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetViewStyle()
		{
			this.ViewStyle = TrackBarViewStyle.Default;
		}

		#endregion // ViewStyle

		#endregion // Public Properties

		#region Internal Properties

		#region IsDesignMode

		internal bool IsDesignMode
		{
			get
			{
				return base.DesignMode;
			}
		}

		#endregion // IsDesignMode

		#region OwnerInfo

		internal EmbeddableEditorOwnerBase OwnerInfo
		{ 
			get
			{
				if ( this.ownerInfo == null )
					this.ownerInfo = new UltraTrackBarOwnerInfo( this );

				return this.ownerInfo;
			}
		}


		#endregion // OwnerInfo

		#endregion // Internal Properties	
	
		#endregion // Properties

		#region ISupportInitialize Members

		void System.ComponentModel.ISupportInitialize.BeginInit()
		{
			this.isInitializing = true;
		}

		void System.ComponentModel.ISupportInitialize.EndInit()
		{
			this.isInitializing = false;

			this.UpdateSize( );
		}
		#endregion // ISupportInitialize Members
	}

	#endregion // UltraTrackBar
}
