using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using Infragistics.Shared;
using Infragistics.Win.UltraWinToolTip;

namespace Infragistics.Win.Misc
{
	#region UltraValidator

	/// <summary>
	/// A component that validates the values of the controls it extends with <see cref="ValidationSettings"/>
	/// (required values, data type, condition), raises <see cref="Validating"/> and <see cref="ValidationError"/>,
	/// tells the user of failures and draws invalid editors with the error appearance.
	/// </summary>
	[ProvideProperty( "ValidationSettings", typeof( Control ) )]
	[ToolboxItem( true )]
	public class UltraValidator : Component, IExtenderProvider, IUltraValidator, ISupportInitialize
	{
		#region Member Variables

		// Set while a value is being validated so that a validation does not start another.
		internal bool validationInProgress;

		private ValidationManager validationManager;
		private UltraValidatorEventManager eventManager;
		private NotificationSettings notificationSettings;
		private ValidationGroupsCollection validationGroups;
		private AppearanceHolder errorAppearanceHolder;
		private UltraToolTipManager toolTipManager;
		private Control balloonTipControl;
		private Image defaultErrorImage;
		private Color errorImageTransparentColor = Color.Empty;
		private MessageBoxIcon messageBoxIcon = MessageBoxIcon.Error;
		private ValidationTrigger validationTrigger = ValidationTrigger.Default;
		private bool isInitializing;

		// The last verdict on the value of each validated control, used when its editor is drawn while a
		// validation is in progress and no new verdict can be made.
		private Dictionary<ValidationSettings, KeyValuePair<object, bool>> lastResults =
			new Dictionary<ValidationSettings, KeyValuePair<object, bool>>();

		#endregion // Member Variables

		#region Constructors

		/// <summary>
		/// Initializes a new <see cref="UltraValidator"/>.
		/// </summary>
		public UltraValidator()
		{
		}

		/// <summary>
		/// Initializes a new <see cref="UltraValidator"/> in the container of a form.
		/// </summary>
		public UltraValidator( IContainer container ) : this()
		{
			if ( container != null )
				container.Add( this );
		}

		#endregion // Constructors

		#region Events

		/// <summary>
		/// Occurs when a value was checked; the handler may declare it invalid.
		/// </summary>
		public event ValidatingHandler Validating;

		/// <summary>
		/// Occurs when a value failed; the handler may change how the user is told.
		/// </summary>
		public event ValidationErrorHandler ValidationError;

		#endregion // Events

		#region Properties

		#region DefaultErrorImage

		// The image shown beside an invalid control when the notification settings give none: a red disc with
		// an exclamation mark.
		internal Image DefaultErrorImage
		{
			get
			{
				if ( this.defaultErrorImage == null )
				{
					Bitmap bitmap = new Bitmap( 16, 16 );

					using ( Graphics g = Graphics.FromImage( bitmap ) )
					{
						g.SmoothingMode = SmoothingMode.AntiAlias;
						g.Clear( Color.Transparent );
						g.FillEllipse( Brushes.Red, 0, 0, 15, 15 );
						g.FillRectangle( Brushes.White, 7, 3, 2, 6 );
						g.FillRectangle( Brushes.White, 7, 11, 2, 2 );
					}

					this.defaultErrorImage = bitmap;
				}

				return this.defaultErrorImage;
			}
		}

		#endregion // DefaultErrorImage

		#region ErrorAppearance

		/// <summary>
		/// Returns or sets the appearance of the editors whose value is invalid, under the error appearance of their
		/// own <see cref="ValidationSettings"/>.
		/// </summary>
		[LocalizedDescription( "UltraValidator_P_ErrorAppearance" )]
		[LocalizedCategory( "LC_Appearance" )]
		public AppearanceBase ErrorAppearance
		{
			get
			{
				if ( this.errorAppearanceHolder == null )
				{
					this.errorAppearanceHolder = new AppearanceHolder();
					this.errorAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.OnErrorAppearanceChanged );
				}

				return this.errorAppearanceHolder.Appearance;
			}
			set
			{
				if ( this.errorAppearanceHolder == null )
				{
					this.errorAppearanceHolder = new AppearanceHolder();
					this.errorAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.OnErrorAppearanceChanged );
				}

				this.errorAppearanceHolder.Appearance = value;
				this.ValidationManager.OnErrorAppearanceChanged();
			}
		}

		internal bool HasErrorAppearance
		{
			get { return this.errorAppearanceHolder != null && this.errorAppearanceHolder.HasAppearance; }
		}

		#endregion // ErrorAppearance

		#region ErrorImageSizeResolved

		internal Size ErrorImageSizeResolved
		{
			get { return this.DefaultErrorImage.Size; }
		}

		#endregion // ErrorImageSizeResolved

		#region ErrorImageTransparentColor

		/// <summary>
		/// Returns or sets the color of the error images that is drawn transparent.
		/// </summary>
		[LocalizedDescription( "UltraValidator_P_ErrorImageTransparentColor" )]
		[LocalizedCategory( "LC_Appearance" )]
		public Color ErrorImageTransparentColor
		{
			get { return this.errorImageTransparentColor; }
			set
			{
				if ( this.errorImageTransparentColor != value )
				{
					this.errorImageTransparentColor = value;
					this.ValidationManager.OnErrorImageChanged();
				}
			}
		}

		#endregion // ErrorImageTransparentColor

		#region EventManager

		internal UltraValidatorEventManager EventManager
		{
			get
			{
				if ( this.eventManager == null )
					this.eventManager = new UltraValidatorEventManager( this );

				return this.eventManager;
			}
		}

		#endregion // EventManager

		#region IsDesignMode

		internal bool IsDesignMode
		{
			get { return this.DesignMode; }
		}

		#endregion // IsDesignMode

		#region IsInitializing

		internal bool IsInitializing
		{
			get { return this.isInitializing; }
		}

		#endregion // IsInitializing

		#region MessageBoxCaption

		internal string MessageBoxCaption
		{
			get { return SR.GetString( "UltraValidator_MessageBoxCaption" ); }
		}

		#endregion // MessageBoxCaption

		#region MessageBoxIcon

		/// <summary>
		/// Returns or sets the icon of the message box that lists the failed values.
		/// </summary>
		[DefaultValue( MessageBoxIcon.Error )]
		[LocalizedDescription( "UltraValidator_P_MessageBoxIcon" )]
		[LocalizedCategory( "LC_Behavior" )]
		public MessageBoxIcon MessageBoxIcon
		{
			get { return this.messageBoxIcon; }
			set { this.messageBoxIcon = value; }
		}

		#endregion // MessageBoxIcon

		#region NotificationSettings

		/// <summary>
		/// Returns the notification used for the controls whose own <see cref="ValidationSettings"/> give none.
		/// </summary>
		[LocalizedDescription( "UltraValidator_P_NotificationSettings" )]
		[LocalizedCategory( "LC_Behavior" )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public NotificationSettings NotificationSettings
		{
			get
			{
				if ( this.notificationSettings == null )
					this.notificationSettings = new NotificationSettings();

				return this.notificationSettings;
			}
		}

		internal bool HasNotificationSettings
		{
			get { return this.notificationSettings != null && this.notificationSettings.ShouldSerialize(); }
		}

		#endregion // NotificationSettings

		#region ToolTipManager

		// Shows the balloon tips and the tooltips of the error images.
		internal UltraToolTipManager ToolTipManager
		{
			get
			{
				if ( this.toolTipManager == null )
					this.toolTipManager = new UltraToolTipManager();

				return this.toolTipManager;
			}
		}

		#endregion // ToolTipManager

		#region ValidationGroups

		/// <summary>
		/// Returns the groups into which the validated controls can be put.
		/// </summary>
		[LocalizedDescription( "UltraValidator_P_ValidationGroups" )]
		[LocalizedCategory( "LC_Behavior" )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public ValidationGroupsCollection ValidationGroups
		{
			get
			{
				if ( this.validationGroups == null )
					this.validationGroups = new ValidationGroupsCollection();

				return this.validationGroups;
			}
		}

		#endregion // ValidationGroups

		#region ValidationManager

		internal ValidationManager ValidationManager
		{
			get
			{
				if ( this.validationManager == null )
					this.validationManager = new ValidationManager( this );

				return this.validationManager;
			}
		}

		#endregion // ValidationManager

		#region ValidationTrigger

		/// <summary>
		/// Returns or sets when the controls are validated unless their own settings say otherwise.
		/// </summary>
		[DefaultValue( ValidationTrigger.Default )]
		[LocalizedDescription( "UltraValidator_P_ValidationTrigger" )]
		[LocalizedCategory( "LC_Behavior" )]
		public ValidationTrigger ValidationTrigger
		{
			get { return this.validationTrigger; }
			set
			{
				if ( this.validationTrigger != value )
				{
					this.validationTrigger = value;

					if ( !this.isInitializing )
						this.ValidationManager.HookEvents( true );
				}
			}
		}

		internal ValidationTrigger ValidationTriggerResolved
		{
			get
			{
				return this.validationTrigger == ValidationTrigger.Default
					? ValidationTrigger.OnValidating
					: this.validationTrigger;
			}
		}

		#endregion // ValidationTrigger

		#endregion // Properties

		#region Methods

		#region Dispose

		/// <summary>
		/// Detaches the validator from its controls and releases its tooltips and images.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				if ( this.validationManager != null )
					this.validationManager.Dispose();

				if ( this.toolTipManager != null )
					this.toolTipManager.Dispose();

				if ( this.defaultErrorImage != null )
					this.defaultErrorImage.Dispose();

				if ( this.notificationSettings != null )
					this.notificationSettings.Dispose();

				this.validationManager = null;
				this.toolTipManager = null;
				this.defaultErrorImage = null;
				this.notificationSettings = null;
			}

			base.Dispose( disposing );
		}

		#endregion // Dispose

		#region GetValidationSettings / SetValidationSettings

		/// <summary>
		/// Returns the validation settings of the control, creating them on first use.
		/// </summary>
		[LocalizedDescription( "UltraValidator_P_ValidationSettings" )]
		[LocalizedCategory( "LC_Behavior" )]
		public ValidationSettings GetValidationSettings( Control control )
		{
			return this.ValidationManager.GetValidationSettings( control );
		}

		/// <summary>
		/// Sets the validation settings of the control.
		/// </summary>
		public void SetValidationSettings( Control control, ValidationSettings validationSettings )
		{
			this.ValidationManager.SetValidationSettings( control, validationSettings );
		}

		#endregion // GetValidationSettings / SetValidationSettings

		#region HideBalloonTip / ShowBalloonTip

		// Hides the balloon tip a failed validation showed, if any.
		internal void HideBalloonTip()
		{
			if ( this.balloonTipControl != null && this.toolTipManager != null )
			{
				this.toolTipManager.HideToolTip();
				this.toolTipManager.SetUltraToolTip( this.balloonTipControl, null );
			}

			this.balloonTipControl = null;
		}

		internal void ShowBalloonTip( Control control, string caption, string text )
		{
			this.HideBalloonTip();

			UltraToolTipManager manager = this.ToolTipManager;
			UltraToolTipInfo info = new UltraToolTipInfo( text, ToolTipImage.Error, caption, DefaultableBoolean.True );

			manager.DisplayStyle = ToolTipDisplayStyle.BalloonTip;
			manager.SetUltraToolTip( control, info );
			manager.ShowToolTip( control );

			this.balloonTipControl = control;
		}

		#endregion // HideBalloonTip / ShowBalloonTip

		#region OnErrorAppearanceChanged

		private void OnErrorAppearanceChanged( PropChangeInfo propChange )
		{
			this.ValidationManager.OnErrorAppearanceChanged();
		}

		#endregion // OnErrorAppearanceChanged

		#region OnValidating / OnValidationError

		/// <summary>
		/// Raises the <see cref="Validating"/> event.
		/// </summary>
		protected internal virtual void OnValidating( ValidatingEventArgs e )
		{
			if ( this.Validating != null )
				this.Validating( this, e );
		}

		/// <summary>
		/// Raises the <see cref="ValidationError"/> event.
		/// </summary>
		protected internal virtual void OnValidationError( ValidationErrorEventArgs e )
		{
			if ( this.ValidationError != null )
				this.ValidationError( this, e );
		}

		#endregion // OnValidating / OnValidationError

		#region OnValidationSettingsAttached

		// Validation settings were attached to or detached from a control: forget the verdict on its last value
		// and hide what a failure of the detached control showed.
		internal void OnValidationSettingsAttached( ValidationSettings validationSettings, bool attached )
		{
			this.lastResults.Remove( validationSettings );

			if ( !attached )
			{
				validationSettings.HideErrorImage();

				if ( this.balloonTipControl != null && this.balloonTipControl == validationSettings.Control )
					this.HideBalloonTip();
			}
		}

		#endregion // OnValidationSettingsAttached

		#endregion // Methods

		#region IExtenderProvider

		/// <summary>
		/// Controls other than forms can be validated.
		/// </summary>
		public bool CanExtend( object extendee )
		{
			return extendee is Control && !( extendee is Form );
		}

		#endregion // IExtenderProvider

		#region ISupportInitialize

		/// <summary>
		/// Starts the initialization of the validator: the controls are hooked when it ends.
		/// </summary>
		public void BeginInit()
		{
			this.isInitializing = true;
		}

		/// <summary>
		/// Ends the initialization and starts to validate the controls.
		/// </summary>
		public void EndInit()
		{
			this.isInitializing = false;
			this.ValidationManager.HookEvents( true );
		}

		#endregion // ISupportInitialize

		#region IUltraValidator

		bool IUltraValidator.ShouldValidate( EmbeddableUIElementBase embeddableElement, out Control extendee, out bool isProvidedEditor )
		{
			extendee = null;
			isProvidedEditor = false;

			EmbeddableEditorBase editor = embeddableElement != null ? embeddableElement.Editor : null;
			ValidationSettings settings = editor != null ? this.ValidationManager.ValidationSettingsTable[ editor ] : null;

			if ( settings == null || !settings.EnabledResolved )
				return false;

			extendee = settings.Control;
			isProvidedEditor = extendee is IProvidesEmbeddableEditor;

			switch ( settings.MergeErrorAppearanceCriteria )
			{
				case MergeErrorAppearanceCriteria.Never:
					return false;
				case MergeErrorAppearanceCriteria.NotInEditMode:
					if ( embeddableElement.IsInEditMode )
						return false;
					break;
			}

			return settings.HasErrorAppearance || this.HasErrorAppearance;
		}

		bool IUltraValidator.IsValueValid( Control extendee, object value, bool isProvidedEditor )
		{
			ValidationSettings settings = extendee != null ? this.ValidationManager.ValidationSettingsTable[ extendee ] : null;

			if ( settings == null )
				return true;

			KeyValuePair<object, bool> last;

			if ( this.validationInProgress && this.lastResults.TryGetValue( settings, out last ) && object.Equals( last.Key, value ) )
				return last.Value;

			bool valid = ValidationManager.IsValid( this, value, settings );

			this.lastResults[ settings ] = new KeyValuePair<object, bool>( value, valid );

			return valid;
		}

		void IUltraValidator.ResolveErrorAppearance( Control extendee, bool isProvidedEditor, EmbeddableUIElementBase embeddableElement,
			ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			ValidationSettings settings = extendee != null ? this.ValidationManager.ValidationSettingsTable[ extendee ] : null;

			if ( settings != null && settings.HasErrorAppearance )
				settings.ErrorAppearance.MergeData( ref appearance, ref requestedProps );

			if ( this.HasErrorAppearance )
				this.ErrorAppearance.MergeData( ref appearance, ref requestedProps );
		}

		#endregion // IUltraValidator
	}

	#endregion // UltraValidator

	#region UltraValidatorEventManager

	/// <summary>
	/// Raises the events of an <see cref="UltraValidator"/>.
	/// </summary>
	public class UltraValidatorEventManager : EventManagerBase
	{
		private UltraValidator validator;

		internal UltraValidatorEventManager( UltraValidator validator ) : base( (int)ValidatorEventIds.LastEventId + 1 )
		{
			this.validator = validator;
		}

		internal void FireEvent( ValidatorEventIds eventId, EventArgs e )
		{
			switch ( eventId )
			{
				case ValidatorEventIds.Validating:
					this.validator.OnValidating( e as ValidatingEventArgs );
					break;
				case ValidatorEventIds.ValidationError:
					this.validator.OnValidationError( e as ValidationErrorEventArgs );
					break;
			}
		}
	}

	#endregion // UltraValidatorEventManager
}
