using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Windows.Forms;

using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win.Misc.UltraWinValidator;

namespace Infragistics.Win.Misc
{
	#region NotificationSettings

	/// <summary>
	/// How the user is told that a value failed its validation: by an error image beside the control, a
	/// balloon tip, a message box or only a sound, with the caption, text, image and sound to use.
	/// </summary>
	[Serializable]
	[TypeConverter( typeof( ExpandableObjectConverter ) )]
	public class NotificationSettings : SubObjectBase, ISerializable
	{
		#region Member Variables

		private NotificationAction action = NotificationAction.Default;
		private string caption;
		private string text;
		private Image image;
		private object sound;

		#endregion // Member Variables

		#region Constructors

		/// <summary>
		/// Initializes new, empty notification settings.
		/// </summary>
		public NotificationSettings()
		{
		}

		internal NotificationSettings( NotificationAction action, string caption, string text, Image image, object sound )
		{
			this.action = action;
			this.caption = caption;
			this.text = text;
			this.image = image;
			this.sound = sound;
		}

		/// <summary>
		/// Initializes the settings from their serialized form.
		/// </summary>
		protected NotificationSettings( SerializationInfo info, StreamingContext context )
		{
			foreach ( SerializationEntry entry in info )
			{
				switch ( entry.Name )
				{
					case "Action":
						this.action = (NotificationAction)Utils.DeserializeProperty( entry, typeof( NotificationAction ), this.action );
						break;
					case "Caption":
						this.caption = (string)Utils.DeserializeProperty( entry, typeof( string ), this.caption );
						break;
					case "Text":
						this.text = (string)Utils.DeserializeProperty( entry, typeof( string ), this.text );
						break;
					case "Image":
						this.image = (Image)Utils.DeserializeProperty( entry, typeof( Image ), this.image );
						break;
					case "Sound":
						this.sound = Utils.DeserializeProperty( entry, typeof( object ), this.sound );
						break;
				}
			}
		}

		#endregion // Constructors

		#region Properties

		/// <summary>
		/// Returns or sets how the failure is shown; Default takes the action of the validator, else an error image.
		/// </summary>
		[DefaultValue( NotificationAction.Default )]
		[LocalizedDescription( "NotificationSettings_P_Action" )]
		public NotificationAction Action
		{
			get { return this.action; }
			set
			{
				if ( this.action != value )
				{
					this.action = value;
					this.NotifyPropChange( ValidatorPropertyIds.Action );
				}
			}
		}

		/// <summary>
		/// Returns or sets the caption of the message box, balloon tip or error image tooltip.
		/// </summary>
		[DefaultValue( null )]
		[LocalizedDescription( "NotificationSettings_P_Caption" )]
		public string Caption
		{
			get { return this.caption; }
			set
			{
				if ( this.caption != value )
				{
					this.caption = value;
					this.NotifyPropChange( ValidatorPropertyIds.Caption );
				}
			}
		}

		/// <summary>
		/// Returns or sets the image shown beside an invalid control.
		/// </summary>
		[DefaultValue( null )]
		[LocalizedDescription( "NotificationSettings_P_Image" )]
		public Image Image
		{
			get { return this.image; }
			set
			{
				if ( this.image != value )
				{
					this.image = value;
					this.NotifyPropChange( ValidatorPropertyIds.Image );
				}
			}
		}

		/// <summary>
		/// Returns or sets the sound played on a failure: the path of a wave file or a <see cref="SoundEvents"/> value.
		/// </summary>
		[DefaultValue( null )]
		[LocalizedDescription( "NotificationSettings_P_Sound" )]
		public object Sound
		{
			get { return this.sound; }
			set
			{
				if ( this.sound != value )
				{
					this.sound = value;
					this.NotifyPropChange( ValidatorPropertyIds.Sound );
				}
			}
		}

		/// <summary>
		/// Returns or sets the text telling the user what is wrong.
		/// </summary>
		[DefaultValue( null )]
		[LocalizedDescription( "NotificationSettings_P_Text" )]
		public string Text
		{
			get { return this.text; }
			set
			{
				if ( this.text != value )
				{
					this.text = value;
					this.NotifyPropChange( ValidatorPropertyIds.Text );
				}
			}
		}

		#endregion // Properties

		#region Methods

		#region Notify

		// Tells the user that the value of the entity failed, in the way the resolved settings say.
		internal static void Notify( UltraValidator validator, object entity, object value,
			ValidationSettings validationSettings, NotificationSettings settings )
		{
			if ( settings == null || validator == null || settings.Action == NotificationAction.None )
				return;

			if ( settings.sound is SoundEvents )
				UltraControlBase.PlaySound( (SoundEvents)settings.sound );
			else if ( settings.sound is string && ( (string)settings.sound ).Length > 0 )
				UltraControlBase.PlaySound( (string)settings.sound );

			Control control = validationSettings != null ? validationSettings.Control : entity as Control;

			switch ( settings.Action )
			{
				case NotificationAction.MessageBox:
					Infragistics.Win.UltraMessageBox.UltraMessageBoxManager.Show( ValidatorUtilities.GetForm( control ),
						settings.Text, settings.Caption, MessageBoxButtons.OK, validator.MessageBoxIcon );
					break;

				case NotificationAction.BalloonTip:
					if ( control != null && validationSettings != null )
						validator.ShowBalloonTip( control, settings.Caption, settings.Text );
					break;

				case NotificationAction.Image:
				case NotificationAction.Default:
					if ( validationSettings != null )
						validationSettings.ShowErrorImage( settings.Caption, settings.Text, settings.Image );
					break;
			}
		}

		#endregion // Notify

		#region Reset

		/// <summary>
		/// Clears all the settings.
		/// </summary>
		public void Reset()
		{
			this.action = NotificationAction.Default;
			this.caption = null;
			this.text = null;
			this.image = null;
			this.sound = null;

			this.NotifyPropChange( ValidatorPropertyIds.NotificationSettings );
		}

		#endregion // Reset

		#region ShouldSerialize

		/// <summary>
		/// Returns whether any setting differs from its default.
		/// </summary>
		public bool ShouldSerialize()
		{
			return this.action != NotificationAction.Default || this.caption != null || this.text != null
				|| this.image != null || this.sound != null;
		}

		#endregion // ShouldSerialize

		#endregion // Methods

		#region ISerializable

		[SecurityPermission( SecurityAction.Demand, Flags = SecurityPermissionFlag.SerializationFormatter )]
		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
		{
			if ( this.action != NotificationAction.Default )
				Utils.SerializeProperty( info, "Action", this.action );

			if ( this.caption != null )
				Utils.SerializeProperty( info, "Caption", this.caption );

			if ( this.text != null )
				Utils.SerializeProperty( info, "Text", this.text );

			if ( this.image != null )
				Utils.SerializeProperty( info, "Image", this.image );

			if ( this.sound != null )
				Utils.SerializeProperty( info, "Sound", this.sound );
		}

		#endregion // ISerializable
	}

	#endregion // NotificationSettings
}
