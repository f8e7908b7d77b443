using System;
using System.ComponentModel;

using Infragistics.Shared;

namespace Infragistics.Win.UltraWinStatusBar
{
	#region KeyStateInfo

	/// <summary>
	/// Defines the toggle key an <see cref="UltraStatusPanel"/> of the <see cref="PanelStyle.KeyState"/> style shows
	/// and the text it shows while the key is on and off.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class KeyStateInfo : SubObjectBase
	{
		#region Constants

		private const KeyState KeyDefault = KeyState.NumLock;
		private const KeyStateDisplayStyle DisplayStyleDefault = KeyStateDisplayStyle.Dim;

		#endregion // Constants

		#region Member Variables

		private KeyState key = KeyDefault;
		private string onText = string.Empty;
		private string offText = string.Empty;
		private KeyStateDisplayStyle displayStyle = DisplayStyleDefault;
		private bool toggled;

		#endregion // Member Variables

		#region Public Properties

		#region Key

		/// <summary>
		/// Gets or sets the toggle key whose state the panel shows.
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue(KeyDefault)]
		public KeyState Key
		{
			get { return this.key; }
			set
			{
				if (this.key == value)
					return;

				if (!Enum.IsDefined(typeof(KeyState), value))
					throw new InvalidEnumArgumentException("value", (int)value, typeof(KeyState));

				this.key = value;

				this.NotifyPropChange(StatusBarPropertyIds.Key);
			}
		}

		#endregion // Key

		#region OnText

		/// <summary>
		/// Gets or sets the text shown while the key is on; when empty, the key's own name is shown.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue("")]
		[Localizable(true)]
		public string OnText
		{
			get { return this.onText; }
			set
			{
				if (value == null)
					value = string.Empty;

				if (this.onText == value)
					return;

				this.onText = value;

				this.NotifyPropChange(StatusBarPropertyIds.OnText);
			}
		}

		#endregion // OnText

		#region OffText

		/// <summary>
		/// Gets or sets the text shown while the key is off when <see cref="DisplayStyle"/> is <see cref="KeyStateDisplayStyle.ChangeText"/>; when empty, the on text is shown.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue("")]
		[Localizable(true)]
		public string OffText
		{
			get { return this.offText; }
			set
			{
				if (value == null)
					value = string.Empty;

				if (this.offText == value)
					return;

				this.offText = value;

				this.NotifyPropChange(StatusBarPropertyIds.OffText);
			}
		}

		#endregion // OffText

		#region DisplayStyle

		/// <summary>
		/// Gets or sets whether the text is dimmed or changed while the key is off.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(DisplayStyleDefault)]
		public KeyStateDisplayStyle DisplayStyle
		{
			get { return this.displayStyle; }
			set
			{
				if (this.displayStyle == value)
					return;

				if (!Enum.IsDefined(typeof(KeyStateDisplayStyle), value))
					throw new InvalidEnumArgumentException("value", (int)value, typeof(KeyStateDisplayStyle));

				this.displayStyle = value;

				this.NotifyPropChange(StatusBarPropertyIds.DisplayStyle);
			}
		}

		#endregion // DisplayStyle

		#region Toggled

		/// <summary>
		/// Returns whether the key is on.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool Toggled
		{
			get { return this.toggled; }
			set
			{
				if (this.toggled == value)
					return;

				this.toggled = value;

				this.NotifyPropChange(StatusBarPropertyIds.KeyStateToggled);
			}
		}

		#endregion // Toggled

		#region OnTextResolved

		/// <summary>
		/// Returns the text shown while the key is on.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string OnTextResolved
		{
			get
			{
				if (this.onText.Length > 0)
					return this.onText;

				return SR.GetString("KeyState_" + this.key.ToString());
			}
		}

		#endregion // OnTextResolved

		#region OffTextResolved

		/// <summary>
		/// Returns the text shown while the key is off.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string OffTextResolved
		{
			get
			{
				if (this.offText.Length > 0)
					return this.offText;

				return this.OnTextResolved;
			}
		}

		#endregion // OffTextResolved

		#endregion // Public Properties

		#region Methods

		/// <summary>
		/// Returns true if a property is set to other than its default.
		/// </summary>
		public bool ShouldSerialize()
		{
			return this.key != KeyDefault ||
				this.onText.Length > 0 ||
				this.offText.Length > 0 ||
				this.displayStyle != DisplayStyleDefault;
		}

		/// <summary>
		/// Resets the properties to their defaults.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void Reset()
		{
			this.Key = KeyDefault;
			this.OnText = string.Empty;
			this.OffText = string.Empty;
			this.DisplayStyle = DisplayStyleDefault;
		}

		#endregion // Methods
	}

	#endregion // KeyStateInfo
}
