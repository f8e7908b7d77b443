/*
 * Tracks, for one UltraValidator, which ValidationSettings belongs to each extended control and
 * which control owns each embeddable editor, and validates values in response to control and
 * editor events. Controls enter through GetValidationSettings or SetValidationSettings, which
 * route to AddControl; AddControl binds the settings, records the control's editors, registers
 * with ValidatorManager and hooks events unless the validator is initializing. The Validating,
 * property-change, BeforeExitEditMode and ValueChanged handlers find their settings through
 * _ValidationSettingsTable and funnel into ValidationHelper. ValidationHelper computes a
 * ValidationStatus, raises Validating and ValidationError, and notifies on failure.
 * ValidateControls and NotifyForMultipleEntityValidation do batch validation and reporting, and
 * the remaining methods repaint error images and appearance and drive one shared blink timer.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Diagnostics;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.Misc.UltraWinValidator;

namespace Infragistics.Win.Misc
{
	#region ValidationManager Class

	/// <summary>
	/// Belongs to the single UltraValidator given to the constructor. Its dictionaries and timer
	/// are created on first access, and Dispose unregisters every control.
	/// </summary>
	internal class ValidationManager
	{
		#region Data Members

		// UltraValidator
		private UltraValidator ultraValidator;

		// Controls
		private Dictionary<Control, ValidationSettings> controls;

		// Editors
		private Dictionary<EmbeddableEditorBase, Control> editors;

		// ValidationSettingsTable
		private _ValidationSettingsTable validationSettingsTable;

		// Unused ValidationResult
		private ValidationResult unusedValidationResult;

		// ErrorImageBlinkTimer
		private Timer errorImageBlinkTimer;

		#endregion //Data Members

		#region Constructor

		/// <summary>
		/// Stores only the owner; every collection is created on demand.
		/// </summary>
		internal ValidationManager( UltraValidator ultraValidator )
		{
			if ( null == ultraValidator )
				throw new ArgumentNullException( "ultraValidator" );

			this.ultraValidator = ultraValidator;
		}

		#endregion //Constructor

		#region Properties

		/// <summary>
		/// The first read forces Controls and Editors to be created, so the table and the manager
		/// share the same two dictionaries.
		/// </summary>
		public _ValidationSettingsTable ValidationSettingsTable
		{
			get
			{
				if ( null == this.validationSettingsTable )
					this.validationSettingsTable = new _ValidationSettingsTable( this.Controls, this.Editors );

				return this.validationSettingsTable;
			}
		}

		public Dictionary<Control, ValidationSettings> Controls
		{
			get
			{
				if ( null == this.controls )
					this.controls = new Dictionary<Control, ValidationSettings>( );

				return this.controls;
			}
		}

		public Dictionary<EmbeddableEditorBase, Control> Editors
		{
			get
			{
				if ( null == this.editors )
					this.editors = new Dictionary<EmbeddableEditorBase, Control>( );

				return this.editors;
			}
		}

		/// <summary>
		/// Exposes the validator as an extender so VerifyValidationSettings can ask CanExtend about
		/// a control.
		/// </summary>
		public IExtenderProvider IExtenderProvider
		{
			get { return this.ultraValidator; }
		}

		/// <summary>
		/// The Tick handler is not attached here; OnErrorImageBlinkPropertyChanged attaches it when
		/// blinking is turned on.
		/// </summary>
		public Timer ErrorImageBlinkTimer
		{
			get
			{
				if ( null == this.errorImageBlinkTimer )
					this.errorImageBlinkTimer = Infragistics.Win.Utilities.CreateTimer( );

				return this.errorImageBlinkTimer;
			}
		}

		#endregion //Properties

		#region GetValidationSettings

		/// <summary>
		/// Reading the settings is enough to register a control: the first call creates default
		/// settings, which also records editors and hooks events. Later calls return that same
		/// instance. A null, non-extendable or disposing control throws before anything is added.
		/// </summary>
		public ValidationSettings GetValidationSettings( Control control )
		{
			this.VerifyValidationSettings( control );

			Dictionary<Control, ValidationSettings> controls = this.Controls;
			if ( !controls.ContainsKey( control ) )
				this.AddControl( control, null );

			return controls[ control ];
		}

		#endregion //GetValidationSettings

		#region SetValidationSettings

		/// <summary>
		/// Passing the instance already held is a no-op. Otherwise the control is removed (its
		/// handlers are unhooked and its old settings disposed) and then added with the new
		/// settings; null yields fresh default settings. With a non-null argument, the
		/// GetValidationSettings call below may itself create default settings, which the removal
		/// then disposes.
		/// </summary>
		public void SetValidationSettings( Control control, ValidationSettings validationSettings )
		{
			if ( null != validationSettings )
			{
				ValidationSettings vSettings = this.GetValidationSettings( control );
				if ( object.ReferenceEquals( vSettings, validationSettings ) )
					return;
			}

			// The null-argument path skips GetValidationSettings, so the checks are run here for
			// both paths.
			this.VerifyValidationSettings( control );

			// Remove and add the new validation settings
			this.RemoveControl( control );
			this.AddControl( control, validationSettings );
		}

		#endregion //SetValidationSettings

		#region VerifyValidationSettings

		/// <summary>
		/// Three rejections in order: a null control (ArgumentNullException), a control the
		/// extender cannot extend, and a control that is disposing or already disposed (both
		/// ArgumentException).
		/// </summary>
		private void VerifyValidationSettings( Control control )
		{
			if ( null == control )
				throw new ArgumentNullException( "control" );

			// Verify the control is something that we can extend
			if ( !this.IExtenderProvider.CanExtend( control ) )
				throw new ArgumentException( SR.GetString( "UltraValidator_Extender_CannotExtendValidationSettings" ), "control" );

			if ( control.Disposing || control.IsDisposed )
				throw new ArgumentException( SR.GetString( "UltraValidator_Extender_CannotExtendValidationSettingsForDisposedControl" ), "control" );
		}

		#endregion //VerifyValidationSettings

		#region ShouldSerialize

		/// <summary>
		/// Returns false for unregistered controls and never creates the dictionary or default
		/// settings, so asking about serialization does not register a control.
		/// </summary>
		public bool ShouldSerializeValidationSettings( Control control )
		{
			ValidationSettings validationSettings = ( null == this.controls || !this.controls.ContainsKey( control ) ) ? null : this.controls[ control ];

			return ( null != validationSettings && validationSettings.ShouldSerialize( ) );
		}

		#endregion //ShouldSerialize

		#region Reset

		/// <summary>
		/// Only resets settings that already exist; an unregistered control stays unregistered.
		/// </summary>
		public void ResetValidationSettings( Control control )
		{
			ValidationSettings validationSettings = ( null == this.controls || !this.controls.ContainsKey( control ) ) ? null : this.controls[ control ];

			if ( validationSettings != null )
				validationSettings.Reset( );
		}

		#endregion //Reset

		#region Dispose

		/// <summary>
		/// Controls are removed first, so every handler is unhooked and every settings object
		/// disposed before the blink timer is stopped and its Tick handler detached.
		/// </summary>
		public void Dispose( )
		{
			this.RemoveControls( );

			if ( null != this.errorImageBlinkTimer )
			{
				this.errorImageBlinkTimer.Stop( );
				this.errorImageBlinkTimer.Tick -= new EventHandler( this.OnErrorImageBlinkTimerTick );
				this.errorImageBlinkTimer = null;
			}
		}

		#endregion //Dispose

		#region HookEvents

		/// <summary>
		/// Re-hooks every registered control. Passing unhookFirst as true detaches the handlers
		/// before attaching them again, so a repeated call does not subscribe twice.
		/// </summary>
		internal void HookEvents( bool unhookFirst )
		{
			Dictionary<Control, ValidationSettings> controls = this.Controls;

			foreach ( KeyValuePair<Control, ValidationSettings> entry in controls )
			{
				Control control = entry.Key;

				if ( unhookFirst )
					this.HookEvents( control, false );

				this.HookEvents( control, true );
			}
		}

		/// <summary>
		/// Does nothing at all while the validator is initializing, including when register is
		/// false. controlEditor is the control's IProvidesEmbeddableEditor.Editor;
		/// controlEmbeddableEditor comes from GetControlEditor and is fetched only when the control
		/// implements that interface.
		/// </summary>
		internal void HookEvents( Control control, bool register )
		{
			if ( this.ultraValidator.IsInitializing )
				return;

			IProvidesEmbeddableEditor control_IProvidesEmbeddableEditor = control as IProvidesEmbeddableEditor;
			EmbeddableEditorBase controlEditor = null != control_IProvidesEmbeddableEditor ? control_IProvidesEmbeddableEditor.Editor : null;
			EmbeddableEditorBase controlEmbeddableEditor = null != control_IProvidesEmbeddableEditor ? UltraWinValidator.ValidatorUtilities.GetControlEditor( control ) : null;

			Dictionary<Control, ValidationSettings> controls = this.Controls;

			ValidationSettings validationSettings = controls.ContainsKey( control ) ? controls[ control ] : null;
			ValidationTrigger trigger = validationSettings.ValidationTriggerResolved;
			string propName = validationSettings.ValidationPropertyNameResolved;
			string realPropName = validationSettings.ValidationPropertyName;
			// True only when ValidationPropertyName is set explicitly. In that case value changes
			// are observed on that property rather than through an editor's ValueChanged.
			bool hasCustomPropName = false == string.IsNullOrEmpty( realPropName );
			// A fresh delegate is created on each call. Removing it later still works, because
			// delegates compare equal by target and method.
			Delegate propertyChangedHandler = new EventHandler( this.OnValidationPropertyChanged );
			bool isOnPropertyValueChanged = ( ValidationTrigger.OnPropertyValueChanged 
				== trigger );

			if ( register )
			{
				control.Disposed += new EventHandler( this.OnControlDisposed );

				// Only OnValidating and OnPropertyValueChanged subscribe to anything beyond
				// Disposed. Under any other trigger the manager only listens for the control being
				// disposed.
				switch ( trigger )
				{
					case ValidationTrigger.OnValidating:
					case ValidationTrigger.OnPropertyValueChanged:
						control.Validating += new CancelEventHandler( this.OnControlValidating );
						if ( isOnPropertyValueChanged )
						{
							// Example: with OnPropertyValueChanged, no custom property name and an
							// editor from GetControlEditor, the editor's ValueChanged drives
							// validation. If a name is set, or there is no such editor,
							// HookPropertyChanged watches propName on the control instead.
							if ( !hasCustomPropName && null != controlEmbeddableEditor )
								controlEmbeddableEditor.ValueChanged += new EventHandler( this.OnEditorValueChanged );
							else
								UltraWinValidator.ValidatorUtilities.HookPropertyChanged( control, propName, true, propertyChangedHandler );
						}
						
						// BeforeExitEditMode is hooked under both triggers, so leaving edit mode
						// can be cancelled while the value is invalid.
						if ( null != controlEditor )
						{
							controlEditor.BeforeExitEditMode += new BeforeExitEditModeEventHandler( this.OnEditorBeforeExitEditMode );
							if ( isOnPropertyValueChanged ) 
								controlEditor.ValueChanged += new EventHandler( this.OnEditorValueChanged );
						}
						break;
				}
			}
			else
			{
				// Every possible handler is detached regardless of the current trigger, because
				// the trigger may have changed since the handlers were attached.
				control.Disposed -= new EventHandler( this.OnControlDisposed );
				control.Validating -= new CancelEventHandler( this.OnControlValidating );

				UltraWinValidator.ValidatorUtilities.HookPropertyChanged( control, propName, false, propertyChangedHandler );

				if ( null != controlEditor )
				{
					controlEditor.BeforeExitEditMode -= new BeforeExitEditModeEventHandler( this.OnEditorBeforeExitEditMode );
					controlEditor.ValueChanged -= new EventHandler( this.OnEditorValueChanged );
				}

				if ( null != controlEmbeddableEditor )
				{
					controlEmbeddableEditor.BeforeExitEditMode -= new BeforeExitEditModeEventHandler( this.OnEditorBeforeExitEditMode );
					controlEmbeddableEditor.ValueChanged -= new EventHandler( this.OnEditorValueChanged );
				}

			}
		}

		#endregion //HookEvents

		#region OnControlDisposed

		/// <summary>
		/// A disposed control is removed, which unhooks its events, drops its editors and disposes
		/// its settings.
		/// </summary>
		private void OnControlDisposed( object sender, EventArgs e )
		{
			Control control = sender as Control;
			
			this.RemoveControl( control );

		}

		#endregion //OnControlDisposed

		#region OnControlValidating

		/// <summary>
		/// A sender that has no settings returns early and leaves e.Cancel untouched.
		/// </summary>
		private void OnControlValidating( object sender, CancelEventArgs e )
		{
			Control control = sender as Control;
			ValidationSettings validationSettings = this.ValidationSettingsTable[ control ];

			if ( !ValidationManager.VerifyValidationSettings( validationSettings, "OnControlValidating" ) )
				return;

			// cancel starts as RetainFocusOnError and is then ANDed with "invalid". Focus is kept
			// only when both hold: RetainFocusOnError true with a valid value gives false, and
			// with an invalid value gives true.
			bool cancel = validationSettings.RetainFocusOnError;
			ValidationTrigger trigger = validationSettings.ValidationTriggerResolved;

			object controlValue;
			ValidationResult validationResult;
			bool controlValueIsValid;

			switch ( trigger )
			{
				case ValidationTrigger.OnValidating:
					controlValue = validationSettings.GetControlPropertyValue( );
					// Under OnValidating the value is validated now, with events and notification.
					// A null result, such as one from a re-entrant call, counts as valid.
					validationResult = ValidationManager.ValidationHelper( this.ultraValidator, controlValue, control, validationSettings, ValidationTrigger.OnValidating, true, true, true );
					controlValueIsValid = null == validationResult || validationResult.IsValid;

					cancel &= !controlValueIsValid;

					if ( controlValueIsValid )
						validationSettings.HideErrorImage( );
					break;
				case ValidationTrigger.OnPropertyValueChanged:
					// Under OnPropertyValueChanged there is no new validation. The status left by
					// the last property-change validation of this control decides the outcome.
					cancel &= ( ValidationStatus.Valid != validationSettings.LastValidationStatusControl );
					break;
			}

			// Assigned in both directions, so it replaces whatever Cancel value earlier Validating
			// handlers left.
			e.Cancel = cancel;

			// Hide balloon tip
			if (cancel == false)
				this.ultraValidator.HideBalloonTip( );

		}

		#endregion //OnControlValidating

		#region OnValidationPropertyChanged

		/// <summary>
		/// Fired through HookPropertyChanged when the watched property changes.
		/// </summary>
		private void OnValidationPropertyChanged( object sender, EventArgs e )
		{
			Control control = sender as Control;
			ValidationSettings validationSettings = this.ValidationSettingsTable[ control ];

			if ( !ValidationManager.VerifyValidationSettings( validationSettings, "OnValidationPropertyChanged" ) )
				return;

			// The value is read before the focus test. Changes made while the control lacks focus,
			// for example programmatic changes, are not validated here.
			object controlValue = validationSettings.GetControlPropertyValue( );

			// Only validate this control when it has the focus
			if ( ! control.ContainsFocus )
				return;

			// A tip left over from an earlier failure is hidden first. Any new notification for
			// this change comes from ValidationHelper.
			this.ultraValidator.HideBalloonTip( );
			ValidationResult validationResult = ValidationManager.ValidationHelper( this.ultraValidator, controlValue, control, validationSettings, ValidationTrigger.OnPropertyValueChanged, true, true, true );
			bool controlValueIsValid = null == validationResult || validationResult.IsValid;

			if ( controlValueIsValid )
				validationSettings.HideErrorImage( );
		}

		#endregion //OnValidationPropertyChanged

		#region OnEditorBeforeExitEditMode

		/// <summary>
		/// The editor is mapped to its control through editors, and then to the settings through
		/// controls.
		/// </summary>
		private void OnEditorBeforeExitEditMode( object sender, BeforeExitEditModeEventArgs e )
		{
			EmbeddableEditorBase editor = sender as EmbeddableEditorBase;
			ValidationSettings validationSettings = this.ValidationSettingsTable[ editor ];

			if ( !ValidationManager.VerifyValidationSettings( validationSettings, "OnEditorBeforeExitEditMode" ) )
				return;

			// Retrieve retain focus value
			bool cancel = validationSettings.RetainFocusOnError;

			// Determine the resolved validation trigger
			ValidationTrigger trigger = validationSettings.ValidationTriggerResolved;

			bool editorValueIsValid;
			bool retrieveEditorValue;
			object editorValue;
			ValidationResult validationResult;

			switch ( trigger )
			{
				case ValidationTrigger.OnValidating:
					// ApplyChanges false means the edit is being discarded, so exit is never
					// blocked.
					bool applyChanges = e.ApplyChanges;

					if ( !applyChanges )
					{
						cancel = false;
					}
					else
					{
						// When the editor holds an unparsable value, Value is not read. null is
						// passed with editorValueIsValid false, so ValidationHelper reports
						// EditorValueInvalid.
						editorValueIsValid = editor.IsValid;
						retrieveEditorValue = editorValueIsValid;
						editorValue = retrieveEditorValue ? editor.Value : null;
						validationResult = ValidationManager.ValidationHelper( this.ultraValidator, editorValue, editor, validationSettings, ValidationTrigger.OnValidating, true, true, true, editorValueIsValid );

						// Exit is blocked only for a non-null, invalid result with
						// RetainFocusOnError set. A null result lets edit mode end.
						cancel &= null != validationResult && !validationResult.IsValid;
					}
					break;
				case ValidationTrigger.OnPropertyValueChanged:
					// Relies on LastValidationStatusEditor, which OnEditorValueChanged writes on
					// every change.
					cancel &= ( ValidationStatus.Valid != validationSettings.LastValidationStatusEditor );
					break;
			}

			((CancelEventArgs)e).Cancel = cancel;

			// Hide balloon tip
			if ( !cancel )
				this.ultraValidator.HideBalloonTip( );
		}

		#endregion //OnEditorBeforeExitEditMode

		#region OnEditorValueChanged

		/// <summary>
		/// Runs on every keystroke-level value change, so the balloon tip is hidden before any
		/// lookup.
		/// </summary>
		private void OnEditorValueChanged( object sender, EventArgs e )
		{
			this.ultraValidator.HideBalloonTip();

			EmbeddableEditorBase editor = sender as EmbeddableEditorBase;
			ValidationSettings validationSettings = this.ValidationSettingsTable[ editor ];

			if ( !ValidationManager.VerifyValidationSettings( validationSettings, "OnEditorBeforeExitEditMode" ) )
				return;

			bool editorValueIsValid = editor.IsValid;
			object editorValue = editorValueIsValid ? editor.Value : null;

			// Call the validation helper on the control so that we get the cancelation functionality.
			object validationTarget = editor;
			// The table returned settings only because editor is a key of editors, so this lookup
			// finds it.
			Control controlWithEditor = this.editors[ editor ];

			IProvidesEmbeddableEditor control_IProvidesEmbeddableEditor = controlWithEditor != null 
				? controlWithEditor as IProvidesEmbeddableEditor 
				: null;

			// The target stays the editor when it is the control's own
			// IProvidesEmbeddableEditor.Editor. Otherwise it becomes the control, which lets
			// ValidationHelper update LastValidationStatusControl and lets a Validating handler
			// see the control.
			if ( control_IProvidesEmbeddableEditor != null && 
				control_IProvidesEmbeddableEditor.Editor != (EmbeddableEditorBase)validationTarget )
			{
				validationTarget = controlWithEditor;
			}

			ValidationResult validationResult = ValidationManager.ValidationHelper( this.ultraValidator, editorValue, validationTarget,validationSettings, ValidationTrigger.OnPropertyValueChanged, true, true, true, editorValueIsValid );
			if ( null == validationResult )
				return;

			bool isValid = validationResult.IsValid;

			// When the determination of the valid status changes, refresh the
			// error appearance so the editor gets repainted.
			//
			bool lastEditorValueValid = validationSettings.LastValidationStatusEditor == ValidationStatus.Valid;

			// Repaints only when validity flips. For example, a last status of Valid followed by
			// an invalid result refreshes the element being edited.
			if ( isValid != lastEditorValueValid )
			{
				EmbeddableUIElementBase layout = editor.ElementBeingEdited;
				
				validationSettings.RefreshErrorAppearance( layout, true );
			}

			// Stored after the comparison above, so the next change is compared against this
			// result.
			validationSettings.LastValidationStatusEditor = validationResult.Status;

			// The error image is hidden only on the control-target path. When the control's own
			// editor is the target, the image is left as it is.
			if ( isValid && validationTarget == (object)controlWithEditor )
				validationSettings.HideErrorImage( );
		}

		#endregion OnEditorValueChanged

		#region AddControl

		/// <summary>
		/// Adding a control that is already present does nothing, even if different settings are
		/// passed.
		/// </summary>
		private void AddControl( Control control, ValidationSettings validationSettings )
		{
			Dictionary<Control, ValidationSettings> controls = this.Controls;
			Dictionary<EmbeddableEditorBase, Control> editors = this.Editors;

			if ( !controls.ContainsKey( control ) )
			{
				// Validation settings
				if ( null == validationSettings )
				{
					// If the validation settings null, we have to create a new one
					validationSettings = new ValidationSettings( this.ultraValidator, control );
				}
				else
				{
					// Otherwise, we need to use the existing validation settings. To allow for that we
					// need to set the new control on the existing one.
					//
					UltraValidator uv = validationSettings.UltraValidator;
					// Settings that belong to another validator are rejected before any state
					// changes.
					if ( null != uv && !object.ReferenceEquals( uv, this.ultraValidator ) )
						throw new Exception( SR.GetString( "UltraValidator_Exception_ValidationSettingsAlreadyAssociatedWithValidator" ) );

					Control validationSettingsControl = validationSettings.Control;
					// Settings already bound to another control are rejected. The message variant
					// depends on whether that control has a Name.
					if ( validationSettingsControl != null && !object.ReferenceEquals( validationSettingsControl, control ) )
					{
						// Format the message for a validation settings already associated with a control
						string exceptionMessage = validationSettingsControl.Name;
						string exceptionMessageFormatId = string.IsNullOrEmpty( exceptionMessage )
							? "UltraValidator_Exception_ValidationSettingsAlreadyAssociatedWithControl1"
							: "UltraValidator_Exception_ValidationSettingsAlreadyAssociatedWithControl2";

						throw new Exception( SR.GetString( exceptionMessageFormatId, exceptionMessage ) );
					}

					// The caller's instance is rebound to this validator and control rather than
					// copied.
					validationSettings.Initialize( this.ultraValidator, control );
				}

				// The control is added before the editors and the hooks, because HookEvents reads
				// its settings from controls.
				controls.Add( control, validationSettings );

				// Add editors also
				IProvidesEmbeddableEditor control_IProvidesEmbeddableEditor = control as IProvidesEmbeddableEditor;
				EmbeddableEditorBase controlEditor_IProvidesEmbeddableEditor = null != control_IProvidesEmbeddableEditor ? control_IProvidesEmbeddableEditor.Editor : null;
				if ( null != controlEditor_IProvidesEmbeddableEditor )
				{
					// If the editor is already within the dictionary, we will
					// have to assign the editor to the control, as an editor
					// may be shared between multiple controls.
					//
					if ( editors.ContainsKey( controlEditor_IProvidesEmbeddableEditor ) )
						editors.Remove( controlEditor_IProvidesEmbeddableEditor );

					// Remove-then-add hands a shared editor to this control.
					editors.Add( controlEditor_IProvidesEmbeddableEditor, control );
				}

				EmbeddableEditorBase control_em = Infragistics.Win.Misc.UltraWinValidator.ValidatorUtilities.GetControlEditor( control );
				if ( null != control_em )
				{
					// If the control implements IProvidesEmbeddableEditor then it can only
					// have 1 editor and we could replace with the same editor. However, for
					// non-implementers of IProvidesEmbeddableEditor, if the same control is
					// associated with different editors, we need to replace that
					// which has a previous association with the control.
					//
					if ( editors.ContainsKey( control_em ) )
						editors.Remove( control_em );

					editors.Add( control_em, control );
				}

				// Register-Validator
				ValidatorManager.RegisterValidator( this.ultraValidator, control );

				// Hook-Events
				if ( !this.ultraValidator.IsInitializing )
					this.HookEvents( control, true );
			}
		}

		#endregion //AddControl

		#region RemoveControl

		/// <summary>
		/// Removal order matters: the validator is notified and the events are unhooked while the
		/// settings are still in controls, since HookEvents reads them from there. The settings are
		/// disposed last, after the entry is gone.
		/// </summary>
		private void RemoveControl( Control control )
		{
			Dictionary<Control, ValidationSettings> controls = this.Controls;
			Dictionary<EmbeddableEditorBase, Control> editors = this.Editors;
			_ValidationSettingsTable validationSettingsTable = this.ValidationSettingsTable;
			if ( controls.ContainsKey( control ) )
			{
				// Control
				ValidationSettings validationSettings = controls[ control ];

				// Notify the validator that the validation settings is being
				// removed so that it can clear out the problem cache.
				//
				this.ultraValidator.OnValidationSettingsAttached(validationSettings, false);

				// Un-Hook-Events
				this.HookEvents( control, false );

				IProvidesEmbeddableEditor control_IProvidesEmbeddableEditor = control as IProvidesEmbeddableEditor;
				// GetEditor returns the first editor whose value is this control. An editor
				// already handed to another control is not found here.
				EmbeddableEditorBase controlEditor_IProvidesEmbeddableEditor = null != control_IProvidesEmbeddableEditor ? this.GetEditor( control ) : null;
				// Looked up only for controls that implement IProvidesEmbeddableEditor, matching
				// the condition HookEvents uses.
				EmbeddableEditorBase controlEditor = ( control is IProvidesEmbeddableEditor ) ? UltraWinValidator.ValidatorUtilities.GetControlEditor( control ) : null;

				// Unregister-Validator
				ValidatorManager.UnRegisterValidator( control );

				// Editors
				if ( null != editors )
				{
					// Both editor sources are dropped from editors, so the table no longer
					// resolves them to settings.
					if ( null != controlEditor_IProvidesEmbeddableEditor )
					{
						if ( editors.ContainsKey( controlEditor_IProvidesEmbeddableEditor ) )
							editors.Remove( controlEditor_IProvidesEmbeddableEditor );
					}

					if ( null != controlEditor )
					{
						if ( editors.ContainsKey( controlEditor ) )
							editors.Remove( controlEditor );
					}
				}

				// Validation-Settings
				controls.Remove( control );

				// Dispose.
				//
				if ( null != validationSettings )
					validationSettings.Dispose( );
			}
		}

		#endregion //RemoveControl

		#region RemoveControls

		/// <summary>
		/// Returns at once when no control was ever read, so disposing an unused manager allocates
		/// nothing.
		/// </summary>
		private void RemoveControls( )
		{
			if ( null == this.controls )
				return;

			// Editors
			if ( null != this.editors )
			{
				// Handlers are detached directly from every recorded editor, not just from the
				// editors RemoveControl can reach through GetEditor.
				foreach ( KeyValuePair<EmbeddableEditorBase, Control> entry in this.editors )
				{
					EmbeddableEditorBase editor = entry.Key;

					editor.BeforeExitEditMode -= new BeforeExitEditModeEventHandler( this.OnEditorBeforeExitEditMode );
					editor.ValueChanged -= new EventHandler( this.OnEditorValueChanged );
				}
			}

			// Work on a copy of the controls since removing a control
			// modifies the dictionaries.
			//
			List<Control> controlList = GetControlList( );
			// The loop runs over a snapshot because RemoveControl mutates controls and editors.
			for ( int i = 0; i < controlList.Count; i++ )
			{
				Control control = controlList[i];
				this.RemoveControl( control );
			}
		}

		#endregion //RemoveControls

		#region VerifyValidationSettings

		/// <summary>
		/// The result depends only on whether validationSettings is null.
		/// </summary>
		private static bool VerifyValidationSettings( ValidationSettings validationSettings, string methodName )
		{
			return null != validationSettings;
		}

		#endregion VerifyValidationSettings

		#region GetEditor

		/// <summary>
		/// A linear scan of editors. It returns the first matching entry in enumeration order, or
		/// null when no editor was ever recorded.
		/// </summary>
		public EmbeddableEditorBase GetEditor( Control control )
		{
			if ( null == this.editors )
				return null;

			foreach ( KeyValuePair<EmbeddableEditorBase, Control> entry in this.editors )
			{
				Control entryControl = entry.Value;
				if ( control == entryControl )
				{
					return entry.Key;
				}
			}

			return null;
		}

		#endregion //GetEditor

		#region GetControlList

		/// <summary>
		/// A snapshot, so callers can add or remove controls while walking it.
		/// </summary>
		public List<Control> GetControlList( )
		{
			Dictionary<Control, ValidationSettings> controls = this.Controls;

			// Return
			List<Control> controlList = new List<Control>( controls.Count );
			foreach ( KeyValuePair<Control, ValidationSettings> entry in controls )
			{
				Control control = entry.Key;
				controlList.Add( control );
			}

			return controlList;
		}

		#endregion //GetControlList

		#region Contains

		/// <summary>
		/// Checks whether UltraValidator contains validation settings in the Dictionary for the specified Control
		/// </summary>
		/// <param name="control">Control object for which to find the ValidationSetting</param>
		/// <returns>
		/// False, if Control does not contain validation setting. True, if otherwise.
		/// </returns>
		public bool Contains( Control control )
		{
			// Uses the table, which returns null rather than registering the control.
			ValidationSettings validationSettings = this.ValidationSettingsTable[ control ];

			return null != validationSettings;
		}

		#endregion //Contains

		#region ValidationHelper

		/// <summary>
		/// Convenience overload that assumes the editor value parsed successfully
		/// (editorValueIsValid true).
		/// </summary>
		internal static ValidationResult ValidationHelper( 
			UltraValidator ultraValidator,
			object value,
			object entity,
			ValidationSettings validationSettings,
			ValidationTrigger trigger,
			bool fireValidating,
			bool fireValidationError, 
			bool isSingleEntity )
		{
			return ValidationManager.ValidationHelper( ultraValidator, value, entity, validationSettings, trigger, fireValidating, fireValidationError, isSingleEntity, true );
		}

		/// <summary>
		/// Discards the Validation that the full overload may produce.
		/// </summary>
		internal static ValidationResult ValidationHelper( 
			UltraValidator ultraValidator,
			object value,
			object entity,
			ValidationSettings validationSettings,
			ValidationTrigger trigger,
			bool fireValidating,
			bool fireValidationError, 
			bool isSingleEntity,
			bool editorValueIsValid )
		{
			Validation notUsedValidation;

			return ValidationManager.ValidationHelper( ultraValidator, value, entity, validationSettings, trigger, fireValidating, fireValidationError, isSingleEntity, editorValueIsValid, out notUsedValidation );
		}

		/// <summary>
		/// Passes no reusable result, so a new ValidationResult is allocated.
		/// </summary>
		internal static ValidationResult ValidationHelper(
			UltraValidator ultraValidator,
			object value,
			object entity,
			ValidationSettings validationSettings,
			ValidationTrigger trigger,
			bool fireValidating,
			bool fireValidationError,
			bool isSingleEntity,
			bool editorValueIsValid,
			out Validation validation )
		{

			return ValidationManager.ValidationHelper( ultraValidator, value, entity, validationSettings, trigger, fireValidating, fireValidationError, isSingleEntity, editorValueIsValid, out validation, null );
		}

		/// <summary>
		/// The core check. Returns null for null settings or when a validation is already running;
		/// otherwise returns a ValidationResult. validation is set only when an error is reported.
		/// Status precedence is EditorValueInvalid, then ConversionFailure, then ConditionFailure,
		/// then ValueNullOrEmpty, then Valid, and a Validating handler can downgrade Valid to
		/// ProgrammaticFailure.
		/// </summary>
		internal static ValidationResult ValidationHelper(
			UltraValidator ultraValidator,
			object value,
			object entity,
			ValidationSettings validationSettings,
			ValidationTrigger trigger,
			bool fireValidating,
			bool fireValidationError,
			bool isSingleEntity,
			bool editorValueIsValid,
			out Validation validation,
			Infragistics.Win.Misc.ValidationResult validationResult )
		{
			validation = null;

			// Null validation settings catch
			if ( null == validationSettings )
				return null;

			// Skip validation for prevailing validation error
			if ( ultraValidator.validationInProgress )
				return null;

			// The flag is set before any event fires, so validation triggered from inside a
			// Validating or ValidationError handler returns null. The finally clears it even if a
			// handler throws.
			try
			{
				// Validate
				ultraValidator.validationInProgress = true;

				// Determine the validation status code
				ValidationStatus status = ValidationStatus.Valid;

				bool conditionFailed = false;
				bool isValid;

				
				// Validation enabled
				bool enabled = ValidationTrigger.Programmatic == trigger || validationSettings.EnabledResolved;

				// Programmatic validation runs even when the settings are disabled. When disabled,
				// the status stays Valid and no event fires.
				if ( enabled )
				{
					// Perform the validation
					bool isRequired = validationSettings.IsRequired;
					// An unparsable editor value is treated as empty.
					bool isValueNullOrEmpty = editorValueIsValid
						? UltraWinValidator.ValidatorUtilities.IsNullOrEmpty( value, validationSettings.EmptyValueCriteriaResolved )
						: true;
					isValid = true;		// default to true
					bool conversionFailed = false;

					// Start optimistic validation
					if ( !editorValueIsValid )
					{
						isValid = false;
						status = ValidationStatus.EditorValueInvalid;
					}
					else
					{
						if ( !isValueNullOrEmpty )
						{
							// Data Type Check
							Type dataType = validationSettings.DataType;
							// If conversion to DataType yields null, this is a conversion failure.
							// Otherwise the converted value replaces value for the condition
							// check, the events and the result.
							if ( null != dataType )
							{
								// Convert to the data type
								object dataValue = ValueConstraint.ValueToDataValue( value, dataType, null, null );

								// Conversion failed catch
								if ( null == dataValue )
								{
									conversionFailed = true;
									isValid = false;
								}
								else
								{
									// Use the converted value instead
									value = dataValue;
								}
							}

							// Condition Check
							if ( value != null )
							{
								ICondition condition = validationSettings.Condition;

								if ( null != condition )
								{
									// Condition failure overwrites isValid.
									conditionFailed = !condition.Matches( value, null );
									isValid = !conditionFailed;
								}
							}
						}

						// An empty value is valid exactly when it is not required. Required with
						// "" gives isValid false and status ValueNullOrEmpty; not required with ""
						// gives Valid.
						if ( isValueNullOrEmpty )
						{
							isValid = !isRequired;
						}

						if ( conversionFailed )
							status = ValidationStatus.ConversionFailure;
						else if ( conditionFailed )
							status = ValidationStatus.ConditionFailure;
						else if ( isRequired )
						{
							if ( isValueNullOrEmpty )
							{
								status = ValidationStatus.ValueNullOrEmpty;
							}
						}
					}

					if ( fireValidating )
					{
						ValidatingEventArgs validatingEventArgs = new ValidatingEventArgs( entity, validationSettings, value, isValid, trigger, status );

						ultraValidator.EventManager.FireEvent( ValidatorEventIds.Validating, validatingEventArgs );

						// A handler can only turn a valid result into ProgrammaticFailure. Setting
						// IsValid true on an invalid result leaves the status unchanged.
						if (isValid && false == validatingEventArgs.IsValid)
							status = ValidationStatus.ProgrammaticFailure;
					}
				}

				// Batch validation passes isSingleEntity false, so ValidateControls never changes
				// LastValidationStatusControl.
				if ( entity is Control )
				{
					if ( isSingleEntity )
						validationSettings.LastValidationStatusControl = status;
				}

				ValidationResult result = null;

				// Reusing the supplied result avoids an allocation; IsValid relies on this.
				if ( validationResult != null )
				{
					validationResult.Initialize( status, validationSettings, value );
					result = validationResult;
				}
				else
				{
					result = new ValidationResult( status, validationSettings, value );
				}

				// Per-entity error reporting. A ValidationError handler may replace
				// e.NotificationSettings, and the replacement is what Notify receives.
				if ( fireValidationError && false == result.IsValid )
				{
					validation = Validation.FromValidationResult( result, trigger );

					// Obtain the notification settings to utilize for showing the error indicators, etc...
					NotificationSettings notificationSettings = validationSettings.GetResolvedNotificationSettings( value, status );

					// Raise the event for this problem.
					//
					ValidationErrorEventArgs e = new ValidationErrorEventArgs( validation, entity, notificationSettings );
					ultraValidator.EventManager.FireEvent( ValidatorEventIds.ValidationError, e );

					// If the value is still invalid, post process it according to the notification settings.
					//
					if ( false == result.IsValid )
					{
						NotificationSettings.Notify( ultraValidator, entity, value, result.ValidationSettings, e.NotificationSettings );
					}

					// Changes in the cell editor value don't dirty the element until 
					// user exits the edit mode.
					//
					EmbeddableEditorBase editor = entity as EmbeddableEditorBase;
					// An editor still in edit mode has its element dirtied so that the error
					// appearance repaints during editing.
					EmbeddableUIElementBase elem = null != editor && editor.IsInEditMode ? editor.ElementBeingEdited : null;
					if ( null != elem )
						elem.DirtyChildElements( false );
				}

				return result;
			}
			finally
			{
				ultraValidator.validationInProgress = false;
			}
		}

		#endregion // ValidationHelper

		#region IsValid

		/// <summary>
		/// Returns false when there is no validator or manager. Otherwise it runs a silent
		/// validation (trigger Default, no events) into the shared result object. A null result,
		/// such as from a re-entrant call, counts as valid.
		/// </summary>
		internal static bool IsValid( 
			UltraValidator ultraValidator,
			object value,
			ValidationSettings validationSettings )
		{
			// Null ultraValidator, may be caused if modifying a control in the
			// design-time environment.
			//
			ValidationManager validationManager = null != ultraValidator ? ultraValidator.ValidationManager : null;
			if ( null == validationManager )
				return false;

			// Don't create a new ValidationResult object every time we are called. We internally
			// use this method a lot and it would cause lots of objects to be created.
			// 
			if ( null == validationManager.unusedValidationResult )
				validationManager.unusedValidationResult = new ValidationResult( ValidationStatus.Valid, validationSettings, value );
			else
				validationManager.unusedValidationResult.Initialize( ValidationStatus.Valid, validationSettings, value );
			Validation validation = null;
			// The target is the settings' Control with isSingleEntity true, so this silent check
			// also updates LastValidationStatusControl.
			ValidationResult validationResult = ValidationManager.ValidationHelper( ultraValidator, value, validationSettings.Control, validationSettings, ValidationTrigger.Default, false, false, true, true, out validation, validationManager.unusedValidationResult );

			return null == validationResult || validationResult.IsValid;
		}

		#endregion //IsValid

		#region ValidateControls

		/// <summary>
		/// Perform validation on the passed in controls.
		/// </summary>
		/// <param name="ultraValidator"></param>
		/// <param name="controls"></param>
		/// <param name="fireValidatingEvent"></param>
		/// <param name="fireValidationErrorEvent"></param>
		/// <returns>A Validation object which indicates whether the controls are valid or invalid along with reasons for the validation failure if any.</returns>
		public static Validation ValidateControls( 
			UltraValidator ultraValidator, 
			List<Control> controls, 
			bool fireValidatingEvent, 
			bool fireValidationErrorEvent )
		{
			// Exception if the ultra validator is null
			if ( null == ultraValidator )
				throw new ArgumentNullException( "ultraValidator" );

			// Initialization
			ValidationManager validationManager = ultraValidator.ValidationManager;

			// Results are collected here and reported once, as a whole, at the end.
			ValidationResultsCollection results = new ValidationResultsCollection();

			// Validate
			for ( int i = 0; i < controls.Count; i++ )
			{
				// Retrieve control
				Control control = controls[ i ];
				ValidationSettings validationSettings = validationManager.Controls[ control ];

				// Validation settings null catch.
				if ( null != validationSettings )
				{
					object value = validationSettings.GetControlPropertyValue( );

					// Runs as Programmatic, so disabled settings still validate. Per-control
					// ValidationError is suppressed and isSingleEntity is false.
					ValidationResult validationResult = ValidationManager.ValidationHelper( ultraValidator, value,
						control, validationSettings, ValidationTrigger.Programmatic, fireValidatingEvent, false, false );
					// A null result, which happens during a re-entrant validation, is left out of
					// the collection.
					if ( null == validationResult )
						continue;

					bool isValid = validationResult.IsValid;

					if ( isValid )
					{
						validationSettings.HideErrorImage( );
					}

					results.Add(validationResult);
				}
			}

			// The aggregate Validation decides validity from all collected results. Any error
			// raises one ValidationError event carrying the whole Validation rather than
			// per-control notification settings.
			Validation validation = new Validation( results, ValidationTrigger.Programmatic );

			// Raise event for any errors
			if (fireValidationErrorEvent && !validation.IsValid)
			{
				ValidationErrorEventArgs e = new ValidationErrorEventArgs( validation );
				ultraValidator.EventManager.FireEvent( ValidatorEventIds.ValidationError, e );
			}

			return validation;
		}

		#endregion //ValidateControls

		#region NotifyForMultipleEntityValidation

		/// <summary>
		/// Performs multiple entity validation error display on the passed in validation if there are any errors.
		/// </summary>
		/// <param name="ultraValidator"></param>
		/// <param name="validation"></param>
		/// <param name="showErrorImage"></param>
		/// <param name="showMessageBox"></param>
		public static void NotifyForMultipleEntityValidation( UltraValidator ultraValidator, Validation validation, bool showErrorImage, bool showMessageBox )
		{
			// Exception if the ultra validator is null
			if ( null == ultraValidator )
				throw new ArgumentNullException( "ultraValidator" );

			// Exception if the validation is null
			if ( null == validation )
				throw new ArgumentNullException( "validation" );

			// Abort if the validation is valid or if the passed in display options are false
			if ( validation.IsValid || ( !showErrorImage && !showMessageBox ) )
				return;

			// Only the failed results are walked.
			ValidationResultsCollection invalidValidationResults = validation.Errors;

			// Message box allocation
			StringBuilder stringBuilder = showMessageBox
				? new StringBuilder( )
				: null;

			// Append the header
			if ( null != stringBuilder )
			{
				stringBuilder.Append( SR.GetString( "Validate_ErrorNotificationMessageHeader" ) );
				stringBuilder.Append( Environment.NewLine );
				stringBuilder.Append( Environment.NewLine );
			}

			// The owner form for the message box, taken from the first error's control whether or
			// not that control is visible.
			System.Windows.Forms.Form form = null;

			// If no control was visible, we won't show an empty message box.
			//
			bool anyControlVisible = false;

			for ( int i = 0, count = invalidValidationResults.Count; i < count; i++ )
			{
				ValidationResult vr = invalidValidationResults[ i ];
				ValidationSettings validationSettings = vr.ValidationSettings;
				object value = vr.Value;
				string message = string.Empty;
				string description = string.Empty;
				Image image = null;

				// Resolve the notification properties for this result
				//
				validationSettings.ResolveNotificationProperties(value, ref message, ref description, ref image);

				// Append any new messages to the message box.
				//
				if ( null != stringBuilder )
				{
					// Hidden controls add no line, which the check below relies on.
					if ( i == 0 )
					{
						form = ValidatorUtilities.GetForm( validationSettings.Control );
					}

					// If the control is not visible, don't even bother showing it to
					// the user.
					//
					if ( null != validationSettings.Control && validationSettings.Control.Visible )
					{
						// Add a new line for the next message
						stringBuilder.AppendLine( description );
						anyControlVisible = true;
					}
				}

				// Error images are shown for every error, including errors on hidden controls.
				if ( showErrorImage )
				{
					// Show error indicators
					validationSettings.ShowErrorImage(message, description, image);
				}
			}

			// Show the message box
			if ( null != stringBuilder )
			{
				// If any control is visible, only then show the message box. Otherwise
				// you would be showing an empty message box which the user
				// would just have to dismiss. We don't want that.
				if ( anyControlVisible )
				{
					string message = stringBuilder.ToString( );
					string caption = ultraValidator.MessageBoxCaption;

					// Shown only when at least one visible control contributed a line, so the box
					// is never empty.
					Infragistics.Win.UltraMessageBox.UltraMessageBoxManager.Show( form, message, caption, MessageBoxButtons.OK, ultraValidator.MessageBoxIcon );
				}
			}
		}

		#endregion //NotifyForMultipleEntityValidation

		#region DirtyControlElement

		/// <summary>
		/// A null control is ignored here; use DirtyControlElements for every registered control.
		/// </summary>
		public void DirtyControlElement( Control control, bool refresh )
		{
			if ( null != control )
			{
				this.DirtyControlElementsHelper( control, refresh );
			}
		}
		
		#endregion //DirtyControlelement

		#region DirtyControlElements

		public void DirtyControlElements( bool refresh )
		{
			this.DirtyControlElementsHelper( null, refresh );
		}

		#endregion //DirtyControlElements

		#region DirtyControlElementsHelper
		/// <summary>
		/// Only controls implementing IUltraControlElement that have a MainUIElement are dirtied.
		/// Refresh, when requested, runs in a second pass after all elements are dirtied.
		/// </summary>
		private void DirtyControlElementsHelper(Control control, bool refresh)
		{
			IList<Control> controlList;

			if (null == control)
				controlList = this.GetControlList();
			else
			{
				Control[] controlArray = new Control[] { control };
				controlList = controlArray;
			}

			// Need to refresh?
			List<Control> refreshControlList = refresh
				? new List<Control>(controlList.Count)
				: null;

			// Process the controls
			for (int i = 0, count = controlList.Count; i < count; i++)
			{
				Control c = controlList[i];
				IUltraControlElement ultraControlElement = c as IUltraControlElement;
				if (null != ultraControlElement)
				{
					ControlUIElementBase controlUIElement = ultraControlElement.MainUIElement;

					if (null != controlUIElement)
					{
						controlUIElement.DirtyChildElements(true);

						if (null != refreshControlList)
							refreshControlList.Add(c);
					}
				}
			}

			if (null != refreshControlList)
			{
				for (int i = 0, count = refreshControlList.Count; i < count; i++)
				{
					refreshControlList[i].Refresh();
				}
			}
		}
		#endregion //DirtyControlElementsHelper

		#region OnErrorImageChanged

		/// <summary>
		/// Skipped in design mode. Only images that are currently visible are refreshed.
		/// </summary>
		public void OnErrorImageChanged( )
		{
			// Cannot perform in design mode
			if ( this.ultraValidator.IsDesignMode )
				return;

			Dictionary<Control, ValidationSettings> controls = this.Controls;

			foreach ( KeyValuePair<Control, ValidationSettings> entry in controls )
			{
				ValidationSettings validationSettings = entry.Value;

				if ( validationSettings.IsErrorImageVisible )
					validationSettings.RefreshErrorImage( );
			}
		}

		#endregion //OnErrorImageChanged

		#region OnErrorAppearanceChanged

		/// <summary>
		/// Skipped in design mode. Every registered control's error appearance is refreshed.
		/// </summary>
		public void OnErrorAppearanceChanged( )
		{
			// Cannot perform in design mode
			if ( this.ultraValidator.IsDesignMode )
				return;

			Dictionary<Control, ValidationSettings> controls = this.Controls;

			foreach ( KeyValuePair<Control, ValidationSettings> entry in controls )
			{
				ValidationSettings validationSettings = entry.Value;
				validationSettings.RefreshErrorAppearance( true, false );
			}
		}

		#endregion //OnErrorAppearanceChanged

		#region OnErrorImageBlink

		/// <summary>
		/// Always removes the Tick handler before adding it, so repeated calls do not stack
		/// handlers, and sets the Interval to blinkRate in milliseconds. Never disposes the timer
		/// and forces every image visible, so none stays hidden mid-blink. Other styles change
		/// nothing here.
		/// </summary>
		public void OnErrorImageBlinkPropertyChanged( ErrorImageBlinkStyle blinkStyle, int blinkRate )
		{
			switch ( blinkStyle )
			{
				case ErrorImageBlinkStyle.Always:
				{
					Timer blinkTimer = this.ErrorImageBlinkTimer;
					blinkTimer.Tick -= new EventHandler( this.OnErrorImageBlinkTimerTick );
					blinkTimer.Interval = blinkRate;
					blinkTimer.Enabled = true;
					blinkTimer.Tick += new EventHandler( this.OnErrorImageBlinkTimerTick );
					break;
				}
				case ErrorImageBlinkStyle.Never:
				{
					if ( null != this.errorImageBlinkTimer )
					{
						this.errorImageBlinkTimer.Enabled = false;
						this.errorImageBlinkTimer.Tick -= new EventHandler( this.OnErrorImageBlinkTimerTick );
						this.errorImageBlinkTimer.Dispose( );
						this.errorImageBlinkTimer = null;
					}

					Dictionary<Control, ValidationSettings> controls = this.Controls;
					foreach( KeyValuePair<Control, ValidationSettings> entry in controls )
					{
						ValidationSettings validationSettings = entry.Value;
						validationSettings.SetErrorImageVisibility( true );
					}

					break;
				}
			}
		}

		/// <summary>
		/// Toggles every registered settings' error image on each tick, in dictionary order.
		/// </summary>
		private void OnErrorImageBlinkTimerTick( object sender, EventArgs e )
		{
			Dictionary<Control, ValidationSettings> controls = this.Controls;

			foreach ( KeyValuePair<Control, ValidationSettings> entry in controls )
			{
				ValidationSettings validationSettings = entry.Value;

				validationSettings.ToggleErrorImageVisibility( );
			}
		}

		#endregion //OnErrorImageBlink

		#region _ValidationSettingsTable Class

		/// <summary>
		/// A read-only view over the manager's dictionaries. Both indexers return null for unknown
		/// keys instead of throwing.
		/// </summary>
		internal class _ValidationSettingsTable
		{
			private Dictionary<Control, ValidationSettings> controls;
			private Dictionary<EmbeddableEditorBase, Control> editors;

			internal _ValidationSettingsTable( Dictionary<Control, ValidationSettings> controls,
				Dictionary<EmbeddableEditorBase, Control> editors )
			{
				this.controls = controls;
				this.editors = editors;
			}

			public ValidationSettings this[ Control control ]
			{
				get
				{
					if ( !this.controls.ContainsKey( control ) )
						return null;

					return this.controls[ control ];
				}
			}

			/// <summary>
			/// Resolves in two steps, editor to control and then control to settings, returning
			/// null if either step misses.
			/// </summary>
			public ValidationSettings this[ EmbeddableEditorBase editor ]
			{
				get
				{
					Control control = null;

					if ( this.editors.ContainsKey( editor ) )
						control = this.editors[ editor ];

					if ( null == control || !this.controls.ContainsKey( control ) )
						return null;

					return this.controls[ control ];
				}
			}
		}

		#endregion _ValidationSettingsTable Class
	}

	#endregion
}
