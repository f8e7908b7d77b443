using System;
using System.ComponentModel;

namespace Infragistics.Win.Misc
{
	#region ValidationResult

	/// <summary>
	/// The outcome of the validation of one value against its <see cref="ValidationSettings"/>.
	/// </summary>
	public class ValidationResult
	{
		private ValidationStatus status;
		private ValidationSettings validationSettings;
		private object value;

		internal ValidationResult( ValidationStatus status, ValidationSettings validationSettings, object value )
		{
			this.Initialize( status, validationSettings, value );
		}

		// Reuses the result for another validation.
		internal void Initialize( ValidationStatus status, ValidationSettings validationSettings, object value )
		{
			this.status = status;
			this.validationSettings = validationSettings;
			this.value = value;
		}

		/// <summary>
		/// Returns whether the value passed the validation.
		/// </summary>
		public bool IsValid
		{
			get { return this.status == ValidationStatus.Valid; }
		}

		/// <summary>
		/// Returns why the value passed or failed.
		/// </summary>
		public ValidationStatus Status
		{
			get { return this.status; }
		}

		/// <summary>
		/// Returns the settings the value was validated against.
		/// </summary>
		public ValidationSettings ValidationSettings
		{
			get { return this.validationSettings; }
		}

		/// <summary>
		/// Returns the value that was validated.
		/// </summary>
		public object Value
		{
			get { return this.value; }
		}
	}

	#endregion // ValidationResult

	#region ValidatingEventArgs

	/// <summary>
	/// Event arguments for the <see cref="UltraValidator.Validating"/> event: the value and the verdict of the
	/// validator, which the handler may overrule by setting <see cref="IsValid"/> to false.
	/// </summary>
	public class ValidatingEventArgs : EventArgs
	{
		private object entity;
		private ValidationSettings validationSettings;
		private object value;
		private bool isValid;
		private ValidationTrigger trigger;
		private ValidationStatus status;

		internal ValidatingEventArgs( object entity, ValidationSettings validationSettings, object value,
			bool isValid, ValidationTrigger trigger, ValidationStatus status )
		{
			this.entity = entity;
			this.validationSettings = validationSettings;
			this.value = value;
			this.isValid = isValid;
			this.trigger = trigger;
			this.status = status;
		}

		/// <summary>
		/// Returns the control or editor whose value is validated.
		/// </summary>
		public object Entity
		{
			get { return this.entity; }
		}

		/// <summary>
		/// Returns or sets whether the value is valid.
		/// </summary>
		public bool IsValid
		{
			get { return this.isValid; }
			set { this.isValid = value; }
		}

		/// <summary>
		/// Returns why the validator judged the value as it did.
		/// </summary>
		public ValidationStatus Status
		{
			get { return this.status; }
		}

		/// <summary>
		/// Returns what started the validation.
		/// </summary>
		public ValidationTrigger Trigger
		{
			get { return this.trigger; }
		}

		/// <summary>
		/// Returns the settings the value is validated against.
		/// </summary>
		public ValidationSettings ValidationSettings
		{
			get { return this.validationSettings; }
		}

		/// <summary>
		/// Returns the value being validated.
		/// </summary>
		public object Value
		{
			get { return this.value; }
		}
	}

	#endregion // ValidatingEventArgs

	#region ValidationErrorEventArgs

	/// <summary>
	/// Event arguments for the <see cref="UltraValidator.ValidationError"/> event: the failed validation and the
	/// notification that will follow it, which the handler may change.
	/// </summary>
	public class ValidationErrorEventArgs : EventArgs
	{
		private Validation validation;
		private object entity;
		private NotificationSettings notificationSettings;

		internal ValidationErrorEventArgs( Validation validation ) : this( validation, null, null )
		{
		}

		internal ValidationErrorEventArgs( Validation validation, object entity, NotificationSettings notificationSettings )
		{
			this.validation = validation;
			this.entity = entity;
			this.notificationSettings = notificationSettings;
		}

		/// <summary>
		/// Returns the control or editor whose value failed, or null when several controls were validated.
		/// </summary>
		public object Entity
		{
			get { return this.entity; }
		}

		/// <summary>
		/// Returns or sets how the user is told of the failure.
		/// </summary>
		public NotificationSettings NotificationSettings
		{
			get { return this.notificationSettings; }
			set { this.notificationSettings = value; }
		}

		/// <summary>
		/// Returns the failed validation.
		/// </summary>
		public Validation Validation
		{
			get { return this.validation; }
		}
	}

	#endregion // ValidationErrorEventArgs
}
