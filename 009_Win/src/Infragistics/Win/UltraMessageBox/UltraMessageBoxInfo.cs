using System.Collections.Generic;
using System;
using System.Windows.Forms;
using System.ComponentModel;
using Infragistics.Shared;
using System.Drawing;
using System.Drawing.Design;
using Infragistics.Win.AppStyling;
using Infragistics.Win.FormattedLinkLabel;

#pragma warning disable 1591

namespace Infragistics.Win.UltraMessageBox
{
	#region UltraMessageBoxInfo

	/// <summary>
	/// Class that encapsulates the configuration and display of messages in multiple display styles.
	/// </summary>
	public class UltraMessageBoxInfo : SubObjectBase
	{
		#region Member variables

		// Message-related
		private string caption = string.Empty;
		private string text = string.Empty;
		private string footer = string.Empty;
		private string footerFormatted = string.Empty;
		private string header = string.Empty;
		private string headerFormatted = string.Empty;
		private string textFormatted = string.Empty;
		private MessageBoxButtons buttons = MessageBoxButtons.OK;
		private MessageBoxDefaultButton defaultButton = MessageBoxDefaultButton.Button1;
		private HelpInfo helpInfo;
		private MessageBoxIcon icon = MessageBoxIcon.None;
		private IWin32Window owner;
		private DefaultableBoolean showHelpButton = DefaultableBoolean.Default;

		// Resolved Properties Members
		private HAlign buttonAlignment = HAlign.Default;
		private DefaultableBoolean enableSounds = DefaultableBoolean.Default;
		private ParsedFormattedTextValue footerParsed = null;
		private ParsedFormattedTextValue headerParsed = null;
		private int maximumWidth = 0;
		private int minimumWidth = 0;
		private MessageBoxStyle style = MessageBoxStyle.Default;
		private ParsedFormattedTextValue textParsed = null;
	
		// Appearance-Related Members
		private AppearancesCollection appearances = null;

		private AppearanceHolder appearanceHolder = null;
		private AppearanceHolder headerAppearanceHolder = null;
		private AppearanceHolder contentAreaAppearanceHolder = null;
		private AppearanceHolder buttonAreaAppearanceHolder = null;
		private AppearanceHolder buttonAppearanceHolder = null;
		private AppearanceHolder footerAppearanceHolder = null;
		private AppearanceHolder buttonPressedAppearanceHolder = null;
		private AppearanceHolder buttonHotTrackAppearanceHolder = null;
		
		// Utility
		private Dictionary<MessageBoxIcon, Image> iconImageCache;
		private UltraMessageBoxManager manager;
		private MessageBoxControl messageBoxControl;
		private MessageBoxMetrics metrics;

		#endregion //Member variables

		#region Constructor

		/// <summary>
		/// Initializes a new instance of the UltraMessageBoxInfo class.
		/// </summary>
		public UltraMessageBoxInfo()
		{
		}

		/// <summary>
		/// Initializes a new instance of the UltraMessageBoxInfo class.
		/// </summary>
		public UltraMessageBoxInfo(
			MessageBoxStyle style,
			IWin32Window owner,
			string text,
			string caption,
			MessageBoxButtons buttons,
			MessageBoxIcon icon,
			MessageBoxDefaultButton defaultButton,
			DefaultableBoolean showHelpButton)
		{
			this.style = style;
			this.owner = owner;

			this.text = text;
			this.caption = caption;
			this.buttons = buttons;
			this.icon = icon;
			this.defaultButton = defaultButton;
			this.showHelpButton = showHelpButton;
		}

		/// <summary>
		/// Initializes a new instance of the UltraMessageBoxInfo class.
		/// </summary>
		public UltraMessageBoxInfo(
			MessageBoxStyle style,
			IWin32Window owner,
			string text,
			string caption,
			MessageBoxButtons buttons,
			MessageBoxIcon icon,
			MessageBoxDefaultButton defaultButton,
			DefaultableBoolean showHelpButton,
			HelpInfo helpInfo)
			: this(style, owner, text, caption, buttons, icon, defaultButton, showHelpButton)
		{
			this.helpInfo = helpInfo;
		}

		/// <summary>
		/// Initializes a new instance of the UltraMessageBoxInfo class.
		/// </summary>
		public UltraMessageBoxInfo(
			MessageBoxStyle style,
			IWin32Window owner,
			string text,
			string textFormatted,
			string header,
			string headerFormatted,
			string footer,
			string footerFormatted,
			string caption,
			MessageBoxButtons buttons,
			MessageBoxIcon icon,
			MessageBoxDefaultButton defaultButton,
			DefaultableBoolean showHelpButton,
			HelpInfo helpInfo)
			: this(style, owner, text, caption, buttons, icon, defaultButton, showHelpButton, helpInfo)
		{
			this.textFormatted = textFormatted;
			this.header = header;
			this.headerFormatted = headerFormatted;
			this.footer = footer;
			this.footerFormatted = footerFormatted;
		}

		#endregion // Constructor

		#region Dispose

		/// <summary>
		/// Releases the resources used by the <b>UltraMessageBoxInfo</b>.
		/// </summary>
		protected override void OnDispose()
		{
			if (appearanceHolder != null)
			{
				appearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				appearanceHolder.Reset();
				appearanceHolder = null;
			}

			if (headerAppearanceHolder != null)
			{
				headerAppearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				headerAppearanceHolder.Reset();
				headerAppearanceHolder = null;
			}

			if (contentAreaAppearanceHolder != null)
			{
				contentAreaAppearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				contentAreaAppearanceHolder.Reset();
				contentAreaAppearanceHolder = null;
			}

			if (buttonAreaAppearanceHolder != null)
			{
				buttonAreaAppearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				buttonAreaAppearanceHolder.Reset();
				buttonAreaAppearanceHolder = null;
			}

			if (buttonAppearanceHolder != null)
			{
				buttonAppearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				buttonAppearanceHolder.Reset();
				buttonAppearanceHolder = null;
			}

			if (footerAppearanceHolder != null)
			{
				footerAppearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				footerAppearanceHolder.Reset();
				footerAppearanceHolder = null;
			}

			if (buttonPressedAppearanceHolder != null)
			{
				buttonPressedAppearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				buttonPressedAppearanceHolder.Reset();
				buttonPressedAppearanceHolder = null;
			}

			if (buttonHotTrackAppearanceHolder != null)
			{
				buttonHotTrackAppearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				buttonHotTrackAppearanceHolder.Reset();
				buttonHotTrackAppearanceHolder = null;
			}

			if (this.metrics != null)
			{
				this.metrics.Dispose();
				this.metrics = null;
			}

			if (iconImageCache != null)
			{
				foreach (MessageBoxIcon key in Enum.GetValues(typeof(MessageBoxIcon)))
				{
					if (iconImageCache.ContainsKey(key) && iconImageCache[key] != null)
					{
						iconImageCache[key].Dispose();
						iconImageCache[key] = null;
					}
				}

				iconImageCache = null;
			}

			this.owner = null;
			this.manager = null;
			this.messageBoxControl = null;
		}
		#endregion Dispose

		#region Public

		#region Appearance

		/// <summary>
		/// Returns the object that controls the appearance of the elements in the control.
		/// </summary>
		/// <value>An instance of the Appearances collection that contains all the appearances.</value>
		[LocalizedCategory("LC_Appearance")]
		public AppearanceBase Appearance
		{
			get
			{
				if (this.appearanceHolder == null)
				{
					this.appearanceHolder = new AppearanceHolder();
					this.appearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
				}

				// always sync the collection just incase it changed 
				this.appearanceHolder.Collection = this.appearances;

				return this.appearanceHolder.Appearance;
			}

			set
			{
				if (this.appearanceHolder == null ||
					!this.appearanceHolder.HasAppearance ||
					value != this.appearanceHolder.Appearance)
				{
					if (this.appearanceHolder == null)
					{
						this.appearanceHolder = new AppearanceHolder();
						this.appearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
					}

					// always sync the collection just incase it changed 
					this.appearanceHolder.Collection = this.appearances;

					this.appearanceHolder.Appearance = value;
					this.NotifyPropChange(MessageBoxPropertyIds.Appearance);
				}
			}
		}


		/// <summary>
		/// Returns or sets a value that determines whether the Appearance property is set.
		/// </summary>
		/// <value><b>True</b> if the Appearance property is set and an Appearance object exists, otherwise <b>False</b>.</value>
		/// <remarks>
		/// <p class="body">The <b>HasAppearance</b> property can be used to determine whether the <see cref="UltraMessageBoxInfo.Appearance"/> property has been set without causing the Appearance object to be created if it hasn't been set.</p>
		/// </remarks>
		/// <seealso cref="UltraMessageBoxInfo.Appearance"/>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasAppearance
		{
			get
			{
				return this.appearanceHolder != null &&
					this.appearanceHolder.HasAppearance;
			}
		}


		/// <summary>
		///  Returns true if the object's Appearance property is set and the object is not using the default Resetable value.
		/// </summary>
		/// <returns>True if this object states it should be serialized.</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeAppearance()
		{
			if (this.HasAppearance)
				return appearanceHolder.ShouldSerialize();
			else
				return false;
		}

		/// <summary>
		///  Resets the object's Appearance property to default.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetAppearance()
		{
			if (this.HasAppearance)
			{
				this.appearanceHolder.Reset();
				this.NotifyPropChange(MessageBoxPropertyIds.Appearance);
			}
		}

		/// <summary>
		/// Contains the appearance settings for all elements of the message box.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		public AppearancesCollection Appearances
		{
			get
			{
				if (this.appearances == null)
				{
					this.appearances = new AppearancesCollection(null);
					this.appearances.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
				}

				return this.appearances;
			}
		}

		/// <summary>
		///  Returns whether the Appearances property should be serialized.
		/// </summary>
		/// <returns>True if any items have been added to the collection.</returns>
		protected bool ShouldSerializeAppearances()
		{
			return this.appearances != null &&
				this.appearances.Count > 0;
		}

		
		/// <summary>
		/// Clears the contents of the Appearances collection that is exposed by the Appearances property.
		/// </summary>
		public virtual void ResetAppearances()
		{
			if (this.appearances != null)
			{
				this.appearances.Clear();

				this.NotifyPropChange(MessageBoxPropertyIds.Appearances);
			}
		}
		#endregion Appearance

		/// <summary>
		/// Gets or sets the horizontal alignment of the buttons within the button area.
		/// </summary>
		public HAlign ButtonAlignment
		{
			get
			{
				return this.buttonAlignment;
			}
			set
			{
				if (this.buttonAlignment != value)
				{
					this.buttonAlignment = value;
					this.NotifyPropChange(MessageBoxPropertyIds.ButtonAlignment);
				}
			}
		}

		#region ButtonAppearance

		/// <summary>
		/// Returns the object that controls the appearance of the buttons in the control.
		/// </summary>
		/// <value>An instance of the UltraMessageBoxAppearance object that controls the appearance of <see cref="UltraMessageBox"/>'s buttons.</value>
		[LocalizedCategory("LC_Appearance")]
		public AppearanceBase ButtonAppearance
		{
			get
			{
				if (this.buttonAppearanceHolder == null)
				{
					this.buttonAppearanceHolder = new AppearanceHolder();
					this.buttonAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
				}

				this.buttonAppearanceHolder.Collection = this.appearances;

				return this.buttonAppearanceHolder.Appearance;
			}

			set
			{
				if (this.buttonAppearanceHolder == null ||
					!this.buttonAppearanceHolder.HasAppearance ||
					value != this.buttonAppearanceHolder.Appearance)
				{
					if (this.buttonAppearanceHolder == null)
					{
						this.buttonAppearanceHolder = new AppearanceHolder();
						this.buttonAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
					}

					this.buttonAppearanceHolder.Collection = this.appearances;

					this.buttonAppearanceHolder.Appearance = value;
					this.NotifyPropChange(MessageBoxPropertyIds.ButtonAppearance);
				}
			}
		}


		/// <summary>
		/// Returns or sets a value that determines whether the ButtonAppearance property is set.
		/// </summary>
		/// <value><b>True</b> if the ButtonAppearance property is set and an ButtonAppearance object exists, otherwise <b>False</b>.</value>
		/// <remarks>
		/// <p class="body">The <b>HasButtonAppearance</b> property can be used to determine whether the <see cref="UltraMessageBoxInfo.ButtonAppearance"/> property has been set without causing the ButtonAppearance object to be created if it hasn't been set.</p>
		/// </remarks>
		/// <seealso cref="UltraMessageBoxInfo.ButtonAppearance"/>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasButtonAppearance
		{
			get
			{
				return this.buttonAppearanceHolder != null &&
					this.buttonAppearanceHolder.HasAppearance;
			}
		}


		/// <summary>
		///  Returns true if the object's ButtonAppearance property is set and the object is not using the default Resetable value.
		/// </summary>
		/// <returns>True if this object states it should be serialized.</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeButtonAppearance()
		{
			if (this.HasButtonAppearance)
				return buttonAppearanceHolder.ShouldSerialize();
			else
				return false;
		}

		/// <summary>
		///  Resets the object's ButtonAppearance property to default.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetButtonAppearance()
		{
			if (this.HasButtonAppearance)
			{
				this.buttonAppearanceHolder.Reset();
				this.NotifyPropChange(MessageBoxPropertyIds.ButtonAppearance);
			}
		}
		#endregion ButtonAppearance

		#region ButtonPressedAppearance

		/// <summary>
		/// Returns the object that controls the appearance of the buttons in the control.
		/// </summary>
		/// <value>An instance of the UltraMessageBoxAppearance object that controls the appearance of <see cref="UltraMessageBox"/>'s buttons.</value>
		[LocalizedCategory("LC_Appearance")]
		public AppearanceBase ButtonPressedAppearance
		{
			get
			{
				if (this.buttonPressedAppearanceHolder == null)
				{
					this.buttonPressedAppearanceHolder = new AppearanceHolder();
					this.buttonPressedAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
				}

				// always sync the collection just incase it changed 
				this.buttonPressedAppearanceHolder.Collection = this.appearances;

				return this.buttonPressedAppearanceHolder.Appearance;
			}

			set
			{
				if (this.buttonPressedAppearanceHolder == null ||
					!this.buttonPressedAppearanceHolder.HasAppearance ||
					value != this.buttonPressedAppearanceHolder.Appearance)
				{
					if (this.buttonPressedAppearanceHolder == null)
					{
						this.buttonPressedAppearanceHolder = new AppearanceHolder();
						this.buttonPressedAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
					}

					// always sync the collection just incase it changed 
					this.buttonPressedAppearanceHolder.Collection = this.appearances;

					this.buttonPressedAppearanceHolder.Appearance = value;
					this.NotifyPropChange(MessageBoxPropertyIds.ButtonPressedAppearance);
				}
			}
		}


		/// <summary>
		/// Returns or sets a value that determines whether the ButtonPressedAppearance property is set.
		/// </summary>
		/// <value><b>True</b> if the ButtonPressedAppearance property is set and an ButtonPressedAppearance object exists, otherwise <b>False</b>.</value>
		/// <remarks>
		/// <p class="body">The <b>HasButtonPressedAppearance</b> property can be used to determine whether the <see cref="UltraMessageBoxInfo.ButtonPressedAppearance"/> property has been set without causing the ButtonPressedAppearance object to be created if it hasn't been set.</p>
		/// </remarks>
		/// <seealso cref="UltraMessageBoxInfo.ButtonPressedAppearance"/>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasButtonPressedAppearance
		{
			get
			{
				return this.buttonPressedAppearanceHolder != null &&
					this.buttonPressedAppearanceHolder.HasAppearance;
			}
		}


		/// <summary>
		///  Returns true if the object's ButtonPressedAppearance property is set and the object is not using the default Resetable value.
		/// </summary>
		/// <returns>True if this object states it should be serialized.</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeButtonPressedAppearance()
		{
			if (this.HasButtonPressedAppearance)
				return buttonPressedAppearanceHolder.ShouldSerialize();
			else
				return false;
		}

		/// <summary>
		///  Resets the object's ButtonPressedAppearance property to default.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetButtonPressedAppearance()
		{
			if (this.HasButtonPressedAppearance)
			{
				this.buttonPressedAppearanceHolder.Reset();
				this.NotifyPropChange(MessageBoxPropertyIds.ButtonPressedAppearance);
			}
		}
		#endregion ButtonPressedAppearance

		#region ButtonHotTrackAppearance

		/// <summary>
		/// Returns the object that controls the appearance of the buttons in the control.
		/// </summary>
		/// <value>An instance of the UltraMessageBoxAppearance object that controls the appearance of <see cref="UltraMessageBox"/>'s buttons.</value>
		[LocalizedCategory("LC_Appearance")]
		public AppearanceBase ButtonHotTrackAppearance
		{
			get
			{
				if (this.buttonHotTrackAppearanceHolder == null)
				{
					this.buttonHotTrackAppearanceHolder = new AppearanceHolder();
					this.buttonHotTrackAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
				}

				// always sync the collection just incase it changed 
				this.buttonHotTrackAppearanceHolder.Collection = this.appearances;

				return this.buttonHotTrackAppearanceHolder.Appearance;
			}

			set
			{
				if (this.buttonHotTrackAppearanceHolder == null ||
					!this.buttonHotTrackAppearanceHolder.HasAppearance ||
					value != this.buttonHotTrackAppearanceHolder.Appearance)
				{
					if (this.buttonHotTrackAppearanceHolder == null)
					{
						this.buttonHotTrackAppearanceHolder = new AppearanceHolder();
						this.buttonHotTrackAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
					}

					// always sync the collection just incase it changed 
					this.buttonHotTrackAppearanceHolder.Collection = this.appearances;

					this.buttonHotTrackAppearanceHolder.Appearance = value;
					this.NotifyPropChange(MessageBoxPropertyIds.ButtonHotTrackAppearance);
				}
			}
		}


		/// <summary>
		/// Returns or sets a value that determines whether the ButtonHotTrackAppearance property is set.
		/// </summary>
		/// <value><b>True</b> if the ButtonHotTrackAppearance property is set and an ButtonHotTrackAppearance object exists, otherwise <b>False</b>.</value>
		/// <remarks>
		/// <p class="body">The <b>HasButtonHotTrackAppearance</b> property can be used to determine whether the <see cref="UltraMessageBoxInfo.ButtonHotTrackAppearance"/> property has been set without causing the ButtonHotTrackAppearance object to be created if it hasn't been set.</p>
		/// </remarks>
		/// <seealso cref="UltraMessageBoxInfo.ButtonHotTrackAppearance"/>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasButtonHotTrackAppearance
		{
			get
			{
				return this.buttonHotTrackAppearanceHolder != null &&
					this.buttonHotTrackAppearanceHolder.HasAppearance;
			}
		}


		/// <summary>
		///  Returns true if the object's ButtonHotTrackAppearance property is set and the object is not using the default Resetable value.
		/// </summary>
		/// <returns>True if this object states it should be serialized.</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeButtonHotTrackAppearance()
		{
			if (this.HasButtonHotTrackAppearance)
				return buttonHotTrackAppearanceHolder.ShouldSerialize();
			else
				return false;
		}

		/// <summary>
		///  Resets the object's ButtonHotTrackAppearance property to default.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetButtonHotTrackAppearance()
		{
			if (this.HasButtonHotTrackAppearance)
			{
				this.buttonHotTrackAppearanceHolder.Reset();
				this.NotifyPropChange(MessageBoxPropertyIds.ButtonHotTrackAppearance);
			}
		}
		#endregion ButtonHotTrackAppearance

		#region ButtonAreaAppearance

		/// <summary>
		/// Returns the object that controls the appearance of the buttonarea in the control.
		/// </summary>
		/// <value>An instance of the UltraMessageBoxAppearance object that controls the appearance of <see cref="UltraMessageBox"/>'s buttonarea.</value>
		[LocalizedCategory("LC_Appearance")]
		public AppearanceBase ButtonAreaAppearance
		{
			get
			{
				if (this.buttonAreaAppearanceHolder == null)
				{
					this.buttonAreaAppearanceHolder = new AppearanceHolder();
					this.buttonAreaAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
				}

				// always sync the collection just incase it changed 
				this.buttonAreaAppearanceHolder.Collection = this.appearances;

				return this.buttonAreaAppearanceHolder.Appearance;
			}

			set
			{
				if (this.buttonAreaAppearanceHolder == null ||
					!this.buttonAreaAppearanceHolder.HasAppearance ||
					value != this.buttonAreaAppearanceHolder.Appearance)
				{
					if (this.buttonAreaAppearanceHolder == null)
					{
						this.buttonAreaAppearanceHolder = new AppearanceHolder();
						this.buttonAreaAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
					}

					// always sync the collection just incase it changed 
					this.buttonAreaAppearanceHolder.Collection = this.appearances;

					this.buttonAreaAppearanceHolder.Appearance = value;
					this.NotifyPropChange(MessageBoxPropertyIds.ButtonAreaAppearance);
				}
			}
		}


		/// <summary>
		/// Returns or sets a value that determines whether the ButtonAreaAppearance property is set.
		/// </summary>
		/// <value><b>True</b> if the ButtonAreaAppearance property is set and an ButtonAreaAppearance object exists, otherwise <b>False</b>.</value>
		/// <remarks>
		/// <p class="body">The <b>HasButtonAreaAppearance</b> property can be used to determine whether the <see cref="UltraMessageBoxInfo.ButtonAreaAppearance"/> property has been set without causing the ButtonAreaAppearance object to be created if it hasn't been set.</p>
		/// </remarks>
		/// <seealso cref="UltraMessageBoxInfo.ButtonAreaAppearance"/>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasButtonAreaAppearance
		{
			get
			{
				return this.buttonAreaAppearanceHolder != null &&
					this.buttonAreaAppearanceHolder.HasAppearance;
			}
		}


		/// <summary>
		///  Returns true if the object's ButtonAreaAppearance property is set and the object is not using the default Resetable value.
		/// </summary>
		/// <returns>True if this object states it should be serialized.</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeButtonAreaAppearance()
		{
			if (this.HasButtonAreaAppearance)
				return buttonAreaAppearanceHolder.ShouldSerialize();
			else
				return false;
		}

		/// <summary>
		///  Resets the object's ButtonAreaAppearance property to default.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetButtonAreaAppearance()
		{
			if (this.HasButtonAreaAppearance)
			{
				this.buttonAreaAppearanceHolder.Reset();
				this.NotifyPropChange(MessageBoxPropertyIds.ButtonAreaAppearance);
			}
		}
		#endregion ButtonAreaAppearance

		/// <summary>
		/// Gets or sets the buttons to display.
		/// </summary>
		public MessageBoxButtons Buttons
		{
			get
			{
				return this.buttons;
			}
			set
			{
				if (this.buttons != value)
				{
					this.buttons = value;
					// Create our buttons.
					this.Metrics.CreateButtons(
						this.buttons,
						this.ShowHelpButtonResolved);
					this.NotifyPropChange(MessageBoxPropertyIds.Buttons);
				}
			}
		}

		/// <summary>
		/// Gets or sets the caption of the message window.
		/// </summary>
		public string Caption
		{
			get
			{
				return this.caption;
			}
			set
			{
				if (this.caption != value)
				{
					this.caption = value;
					this.NotifyPropChange(MessageBoxPropertyIds.Caption);
				}
			}
		}

		#region ContentAreaAppearance

		/// <summary>
		/// Returns the object that controls the appearance of the content area in the control.
		/// </summary>
		/// <value>An instance of the UltraMessageBoxAppearance object that controls the appearance of <see cref="UltraMessageBox"/>'s content area.</value>
		[LocalizedCategory("LC_Appearance")]
		public AppearanceBase ContentAreaAppearance
		{
			get
			{
				if (this.contentAreaAppearanceHolder == null)
				{
					this.contentAreaAppearanceHolder = new AppearanceHolder();
					this.contentAreaAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
				}

				this.contentAreaAppearanceHolder.Collection = this.appearances;

				return this.contentAreaAppearanceHolder.Appearance;
			}

			set
			{
				if (this.contentAreaAppearanceHolder == null ||
						!this.contentAreaAppearanceHolder.HasAppearance ||
						value != this.contentAreaAppearanceHolder.Appearance)
				{
					if (this.contentAreaAppearanceHolder == null)
					{
						this.contentAreaAppearanceHolder = new AppearanceHolder();
						this.contentAreaAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
					}

					this.contentAreaAppearanceHolder.Collection = this.appearances;

					this.contentAreaAppearanceHolder.Appearance = value;
					this.NotifyPropChange(MessageBoxPropertyIds.ContentAreaAppearance);
				}
			}
		}


		/// <summary>
		/// Returns or sets a value that determines whether the ContentAreaAppearance property is set.
		/// </summary>
		/// <value><b>True</b> if the ContentAreaAppearance property is set and an ContentAreaAppearance object exists, otherwise <b>False</b>.</value>
		/// <remarks>
		/// <p class="body">The <b>HasContentAreaAppearance</b> property can be used to determine whether the <see cref="UltraMessageBoxInfo.ContentAreaAppearance"/> property has been set without causing the ContentAreaAppearance object to be created if it hasn't been set.</p>
		/// </remarks>
		/// <seealso cref="UltraMessageBoxInfo.ContentAreaAppearance"/>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasContentAreaAppearance
		{
			get
			{
				return this.contentAreaAppearanceHolder != null &&
					this.contentAreaAppearanceHolder.HasAppearance;
			}
		}


		/// <summary>
		///  Returns true if the object's ContentAreaAppearance property is set and the object is not using the default Resetable value.
		/// </summary>
		/// <returns>True if this object states it should be serialized.</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeContentAreaAppearance()
		{
			if (this.HasContentAreaAppearance)
				return contentAreaAppearanceHolder.ShouldSerialize();
			else
				return false;
		}

		/// <summary>
		///  Resets the object's ContentAreaAppearance property to default.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetContentAreaAppearance()
		{
			if (this.HasContentAreaAppearance)
			{
				this.contentAreaAppearanceHolder.Reset();
				this.NotifyPropChange(MessageBoxPropertyIds.ContentAreaAppearance);
			}
		}
		#endregion ContentAreaAppearance

		/// <summary>
		/// Gets or sets the default button.
		/// </summary>
		public MessageBoxDefaultButton DefaultButton
		{
			get
			{
				return this.defaultButton;
			}
			set
			{
				if (this.defaultButton != value)
				{
					this.defaultButton = value;
					this.NotifyPropChange(MessageBoxPropertyIds.DefaultButton);
				}
			}
		}

		/// <summary>
		/// Gets or sets whether to play system sounds when the message boxes are opened.
		/// </summary>
		public DefaultableBoolean EnableSounds
		{
			get
			{
				return this.enableSounds;
			}
			set
			{
				if (this.enableSounds != value)
				{
					this.enableSounds = value;
					this.NotifyPropChange(MessageBoxPropertyIds.EnableSounds);
				}
			}
		}

		/// <summary>
		/// Gets or sets the text to display in the Footer region of the message box.
		/// </summary>
		public string Footer
		{
			get
			{
				return this.footer;
			}
			set
			{
				if (this.footer != value)
				{
					this.footer = value;
					this.NotifyPropChange(MessageBoxPropertyIds.Footer);
				}
			}
		}

		#region FooterAppearance

		/// <summary>
		/// Returns the object that controls the appearance of the FooterArea element.
		/// </summary>
		/// <value>An instance of an UIElementAppearance object that controls the appearance of an UltraMessageBox's footer.</value>
		[LocalizedCategory("LC_Appearance")]
		public AppearanceBase FooterAppearance
		{
			get
			{
				if (this.footerAppearanceHolder == null)
				{
					this.footerAppearanceHolder = new AppearanceHolder();
					this.footerAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
				}

				// always sync the collection just incase it changed 
				this.footerAppearanceHolder.Collection = this.appearances;

				return this.footerAppearanceHolder.Appearance;
			}

			set
			{
				if (this.footerAppearanceHolder == null ||
					!this.footerAppearanceHolder.HasAppearance ||
					value != this.footerAppearanceHolder.Appearance)
				{
					if (this.footerAppearanceHolder == null)
					{
						this.footerAppearanceHolder = new AppearanceHolder();
						this.footerAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
					}

					// always sync the collection just incase it changed 
					this.footerAppearanceHolder.Collection = this.appearances;

					this.footerAppearanceHolder.Appearance = value;
					this.NotifyPropChange(MessageBoxPropertyIds.FooterAppearance);
				}
			}
		}


		/// <summary>
		/// Returns or sets a value that determines whether the FooterAppearance property is set.
		/// </summary>
		/// <value><b>True</b> if the FooterAppearance property is set and an FooterAppearance object exists, otherwise <b>False</b>.</value>
		/// <remarks>
		/// <p class="body">The <b>HasFooterAppearance</b> property can be used to determine whether the <see cref="UltraMessageBoxInfo.FooterAppearance"/> property has been set without causing the FooterAppearance object to be created if it hasn't been set.</p>
		/// </remarks>
		/// <seealso cref="UltraMessageBoxInfo.FooterAppearance"/>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasFooterAppearance
		{
			get
			{
				return this.footerAppearanceHolder != null &&
					this.footerAppearanceHolder.HasAppearance;
			}
		}


		/// <summary>
		///  Returns true if the object's FooterAppearance property is set and the object is not using the default Resetable value.
		/// </summary>
		/// <returns>True if this object states it should be serialized.</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeFooterAppearance()
		{
			if (this.HasFooterAppearance)
				return footerAppearanceHolder.ShouldSerialize();
			else
				return false;
		}

		/// <summary>
		///  Resets the object's FooterAppearance property to default.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetFooterAppearance()
		{
			if (this.HasFooterAppearance)
			{
				this.footerAppearanceHolder.Reset();
				this.NotifyPropChange(MessageBoxPropertyIds.FooterAppearance);
			}
		}
		#endregion FooterAppearance

		/// <summary>
		/// Gets or sets the footer text with HTML and CSS formatting applied.  The formatted value is displayed in the footer area.
		/// </summary>
		public string FooterFormatted
		{
			get
			{
				return this.footerFormatted;
			}
			set
			{
				if (this.footerFormatted != value)
				{
					this.footerFormatted = value;
					this.footerParsed = null;
					this.NotifyPropChange(MessageBoxPropertyIds.FooterFormatted);
				}
			}
		}

		/// <summary>
		/// Gets or sets the text to display in the Header region of the message box.
		/// </summary>
		public string Header
		{
			get
			{
				return this.header;
			}
			set
			{
				if (this.header != value)
				{
					this.header = value;
					this.NotifyPropChange(MessageBoxPropertyIds.Header);
				}
			}
		}

		#region HeaderAppearance

		/// <summary>
		/// Returns the object that controls the appearance of the HeaderArea element.
		/// </summary>
		/// <value>An instance of the UltraMessageBoxAppearance object that controls the appearance of <see cref="UltraMessageBox"/>'s header.</value>
		[LocalizedCategory("LC_Appearance")]
		public AppearanceBase HeaderAppearance
		{
			get
			{
				if (this.headerAppearanceHolder == null)
				{
					this.headerAppearanceHolder = new AppearanceHolder();
					this.headerAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
				}

				// always sync the collection just incase it changed 
				this.headerAppearanceHolder.Collection = this.appearances;

				return this.headerAppearanceHolder.Appearance;
			}

			set
			{
				if (this.headerAppearanceHolder == null ||
					!this.headerAppearanceHolder.HasAppearance ||
					value != this.headerAppearanceHolder.Appearance)
				{
					if (this.headerAppearanceHolder == null)
					{
						this.headerAppearanceHolder = new AppearanceHolder();
						this.headerAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
					}

					// always sync the collection just incase it changed 
					this.headerAppearanceHolder.Collection = this.appearances;

					this.headerAppearanceHolder.Appearance = value;
					this.NotifyPropChange(MessageBoxPropertyIds.HeaderAppearance);
				}
			}
		}


		/// <summary>
		/// Returns or sets a value that determines whether the HeaderAppearance property is set.
		/// </summary>
		/// <value><b>True</b> if the HeaderAppearance property is set and an HeaderAppearance object exists, otherwise <b>False</b>.</value>
		/// <remarks>
		/// <p class="body">The <b>HasHeaderAppearance</b> property can be used to determine whether the <see cref="UltraMessageBoxInfo.HeaderAppearance"/> property has been set without causing the HeaderAppearance object to be created if it hasn't been set.</p>
		/// </remarks>
		/// <seealso cref="UltraMessageBoxInfo.HeaderAppearance"/>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasHeaderAppearance
		{
			get
			{
				return this.headerAppearanceHolder != null &&
					this.headerAppearanceHolder.HasAppearance;
			}
		}


		/// <summary>
		///  Returns true if the object's HeaderAppearance property is set and the object is not using the default Resetable value.
		/// </summary>
		/// <returns>True if this object states it should be serialized.</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeHeaderAppearance()
		{
			if (this.HasHeaderAppearance)
				return headerAppearanceHolder.ShouldSerialize();
			else
				return false;
		}

		/// <summary>
		///  Resets the object's HeaderAppearance property to default.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetHeaderAppearance()
		{
			if (this.HasHeaderAppearance)
			{
				this.headerAppearanceHolder.Reset();
				this.NotifyPropChange(MessageBoxPropertyIds.HeaderAppearance);
			}
		}
		#endregion HeaderAppearance


		/// <summary>
		/// Gets or sets the header text with HTML and CSS formatting applied.  The formatted value is displayed in the header area.
		/// </summary>
		public string HeaderFormatted
		{
			get
			{
				return this.headerFormatted;
			}
			set
			{
				if (this.headerFormatted != value)
				{
					this.headerFormatted = value;
					this.headerParsed = null;
					this.NotifyPropChange(MessageBoxPropertyIds.HeaderFormatted);
				}
			}
		}

		/// <summary>
		/// Gets or sets the help info to associate with a custom help button.
		/// </summary>
		/// <remarks>If specified the Help button will be displayed.</remarks>
		public HelpInfo HelpInfo
		{
			get
			{
				return this.helpInfo;
			}
			set
			{
				if (this.helpInfo != value)
				{
					this.helpInfo = value;
					this.NotifyPropChange(MessageBoxPropertyIds.HelpInfo);
				}
			}
		}

		/// <summary>
		/// Gets or sets the icon to display.
		/// </summary>
		public MessageBoxIcon Icon
		{
			get
			{
				return this.icon;
			}
			set
			{
				if (this.icon != value)
				{
					this.icon = value;
					this.NotifyPropChange(MessageBoxPropertyIds.Icon);
				}
			}
		}

		/// <summary>
		/// Gets or sets the maximum width of the form.
		/// </summary>
		public int MaximumWidth
		{
			get
			{
				return this.maximumWidth;
			}
			set
			{
				if (this.maximumWidth != value)
				{
					this.maximumWidth = value;
					this.NotifyPropChange(MessageBoxPropertyIds.MaximumWidth);
				}
			}
		}

		/// <summary>
		/// Gets or sets the minimum width of the form.
		/// </summary>
		public int MinimumWidth
		{
			get
			{
				return this.minimumWidth;
			}
			set
			{
				if (this.minimumWidth != value)
				{
					this.minimumWidth = value;
					this.NotifyPropChange(MessageBoxPropertyIds.MinimumWidth);
				}
			}
		}

		/// <summary>
		/// Gets or sets the owner of the message window.
		/// </summary>
		public IWin32Window Owner
		{
			get
			{
				return this.owner;
			}
			set
			{
				if (this.owner != value)
				{
					this.owner = value;
					this.NotifyPropChange(MessageBoxPropertyIds.Owner);
				}
			}
		}

		/// <summary>
		/// Gets or sets whether to display the Help button on the message box.
		/// </summary>
		public DefaultableBoolean ShowHelpButton
		{
			get
			{
				return this.showHelpButton;
			}
			set
			{
				if (this.showHelpButton != value)
				{
					this.showHelpButton = value;
					this.NotifyPropChange(MessageBoxPropertyIds.ShowHelpButton);
				}
			}
		}

		/// <summary>
		/// Gets or sets the style of the message box.
		/// </summary>
		public MessageBoxStyle Style
		{
			get
			{
				return this.style;
			}
			set
			{
				if (this.style != value)
				{
					this.style = value;
					this.NotifyPropChange(MessageBoxPropertyIds.Style);
				}
			}
		}

		/// <summary>
		/// Gets or sets the text to display.
		/// </summary>
		public string Text
		{
			get
			{
				return this.text;
			}
			set
			{
				if (this.text != value)
				{
					this.text = value;
					this.NotifyPropChange(MessageBoxPropertyIds.Text);
				}
			}
		}

		/// <summary>
		/// Gets or sets the text to display with HTML and CSS formatting applied.  The formatted value is displayed in the client area rather than the plain Text value.
		/// </summary>
		public string TextFormatted
		{
			get
			{
				return this.textFormatted;
			}
			set
			{
				if (this.textFormatted != value)
				{
					this.textFormatted = value;
					this.textParsed = null;
					this.NotifyPropChange(MessageBoxPropertyIds.TextFormatted);
				}
			}
		}
		#endregion Public

		#region Internal

		#region InternalProps

		#region ButtonAlignmentResolved
		internal HAlign ButtonAlignmentResolved
		{
			get
			{
				HAlign resolverButtonAlignment = HAlign.Default;

				if (this.buttonAlignment != HAlign.Default)
				{
					resolverButtonAlignment = this.buttonAlignment;
				}
				else if (this.HasManager && this.manager.ButtonAlignment != HAlign.Default)
				{
					resolverButtonAlignment = this.manager.ButtonAlignment;
				}

				ComponentRole role = this.MessageBoxControl.ComponentRole;
				if (null != role)
				{
					resolverButtonAlignment = (HAlign)StyleUtilities.CalculateResolvedValue(role,
						role.GetProperty("ButtonAlignment"),
						resolverButtonAlignment,
						HAlign.Default,
						this.StyleResolved == MessageBoxStyle.Standard ? HAlign.Center : HAlign.Right); 
				}

				return resolverButtonAlignment;
			}
		}
		#endregion //ButtonAlignmentResolved

		#region EnableSoundsResolved
		internal DefaultableBoolean EnableSoundsResolved
		{
			get
			{
				if (this.enableSounds != DefaultableBoolean.Default)
				{
					return this.enableSounds;
				}
				else if (this.HasManager &&
					this.manager.EnableSounds != DefaultableBoolean.Default)
				{
					return this.manager.EnableSounds;
				}

				return DefaultableBoolean.True;
			}
		}
		#endregion //EnableSoundsResolved

		#region FooterParsed
		internal ParsedFormattedTextValue FooterParsed
		{
			get
			{
				if (!string.IsNullOrEmpty(this.footerFormatted) && this.footerParsed == null)
				{
					Exception exception;
					this.footerParsed = ParsedFormattedTextValue.ParseFormattedText(this.footerFormatted, out exception);
				}

				return this.footerParsed;
			}
		}
		#endregion //FooterParsed

		#region HasFooter
		internal bool HasFooter
		{
			get
			{
				if (string.IsNullOrEmpty(this.footer))
				{
					if (!string.IsNullOrEmpty(this.footerFormatted))
						return this.FooterParsed != null;
					
					return false;
				}
				
				return true;
			}
		}
		#endregion //HasFooter

		#region HasHeader
		internal bool HasHeader
		{
			get
			{
				if (string.IsNullOrEmpty(this.header))
				{
					if (!string.IsNullOrEmpty(this.headerFormatted))
						return this.HeaderParsed != null;

					return false;
				}

				return true;
			}
		}
		#endregion //HasHeader

		#region HasManager
		internal bool HasManager
		{
			get
			{
				return this.manager != null;
			}
		}
		#endregion // HasManager

		#region HeaderParsed
		internal ParsedFormattedTextValue HeaderParsed
		{
			get
			{
				if (!string.IsNullOrEmpty(this.headerFormatted) && this.headerParsed == null)
				{
					Exception exception;
					this.headerParsed = ParsedFormattedTextValue.ParseFormattedText(this.headerFormatted, out exception);
				}

				return this.headerParsed;
			}
		}
		#endregion //HeaderParsed

		#region IconImageCache
		internal Dictionary<MessageBoxIcon, Image> IconImageCache
		{
			get
			{
				if (this.iconImageCache == null)
				{
					this.iconImageCache = new Dictionary<MessageBoxIcon, Image>();
				}

				return this.iconImageCache;
			}
		}
		#endregion //IconImageCache

		#region Manager

		internal UltraMessageBoxManager Manager
		{
			get
			{
				return this.manager;
			}
			set
			{
				if (this.manager != value)
				{
					this.manager = value;
				}
			}
		}
		#endregion // Manager

		#region MaximumWidthResolved
		internal int MaximumWidthResolved
		{
			get
			{
				if (this.maximumWidth > 0)
				{
					return this.maximumWidth;
				}
				else if (this.HasManager && manager.MaximumWidth > 0)
				{
					return this.manager.MaximumWidth;
				}

				return 0;
			}
		}
		#endregion //MaximumWidthResolved

		#region MessageBoxControl
		internal MessageBoxControl MessageBoxControl
		{
			get
			{
				return this.messageBoxControl;
			}
			set
			{
				this.messageBoxControl = value;
			}
		}
		#endregion //MessageBoxControl

		#region Metrics
		internal MessageBoxMetrics Metrics
		{
			get
			{
				if (this.metrics == null)
				{
					this.metrics = new MessageBoxMetrics(this);
				}

				return this.metrics;
			}
		}
		#endregion //Metrics	

		#region MinimumWidthResolved
		internal int MinimumWidthResolved
		{
			get
			{
				if (this.minimumWidth > 0)
				{
					return this.minimumWidth;
				}
				else if (this.HasManager && manager.MinimumWidth > 0)
				{
					return this.manager.MinimumWidth;
				}

				return 0;
			}
		}
		#endregion //MinimumWidthResolved

		#region ShowHelpButtonResolved
		internal DefaultableBoolean ShowHelpButtonResolved
		{
			get
			{
				if (this.showHelpButton == DefaultableBoolean.Default)
				{
					return this.helpInfo == null ? DefaultableBoolean.False : DefaultableBoolean.True;
				}

				return this.showHelpButton;
			}
		}
		#endregion //ShowHelpButtonResolved

		#region Style
		internal MessageBoxStyle StyleResolved
		{
			get
			{
				MessageBoxStyle resolvedStyle = this.style;

				if (resolvedStyle == MessageBoxStyle.Default &&
						this.HasManager)
				{
					resolvedStyle = this.Manager.Style;
				}

				ComponentRole role = this.MessageBoxControl.ComponentRole;
				if (null != role)
				{
					resolvedStyle = (MessageBoxStyle)StyleUtilities.CalculateResolvedValue(role,
						role.GetProperty("Style"),
						resolvedStyle,
						MessageBoxStyle.Default,
						MessageBoxStyle.Vista);
				}

				if (resolvedStyle != MessageBoxStyle.Standard)
				{
					// If we're below Vista, we have to use the standard (and only) style.
					OperatingSystem osSysInfo = Environment.OSVersion;

					if (!Infragistics.Win.Utilities.IsVista)
					{
						return MessageBoxStyle.Standard;
					}
				}

				return resolvedStyle == MessageBoxStyle.Standard ? MessageBoxStyle.Standard : MessageBoxStyle.Vista;
			}
		}
		#endregion //Style

		#region TextParsed

		internal ParsedFormattedTextValue TextParsed
		{
			get
			{
				if (!string.IsNullOrEmpty(this.textFormatted) && this.textParsed == null)
				{
					Exception exception;
					this.textParsed = ParsedFormattedTextValue.ParseFormattedText(this.textFormatted, out exception);
				}

				return this.textParsed;
			}
		}

		#endregion // TextParsed

		#endregion InternalProps

		#region Methods

		#region ResolveAppearance
		
		/// <summary>
		/// Resolves the appearance for the full UltraMessageBox.  This call will merge the appearance from the UltraMessageBox's appearance collection with the one for the control itself.
		/// </summary>
		/// <param name="appearance">AppearanceData used to store the resolved properties.</param>
		/// <param name="requestedProps">The flags that are to be resolved.</param>
		/// <param name="resolveDefaults">Flag used to indicate that the method should apply default values for all unset properties that were requested.</param>
		public void ResolveAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool resolveDefaults)
		{
			AppearancePropFlags propsImage = requestedProps & AppearancePropFlags.AllImageProps;

			try
			{
				// We need to mask out any of the image props because
				// we don't want to cause them to be initialized.
				//
				requestedProps &= ~propsImage;

				RoleState roleState = RoleState.Normal;
				ComponentRole role = this.MessageBoxControl.ComponentRole;
				ResolutionOrderInfo orderInfo = ComponentRole.GetResolutionOrderInfo(role);
				UIRole uiRoleMessageBox = role.GetRole("MessageBox");
				if (orderInfo.UseStyleBefore && uiRoleMessageBox != null)
					uiRoleMessageBox.ResolveAppearance(ref appearance, ref requestedProps, roleState);

				if (orderInfo.UseControlInfo)
				{
					if (this.HasAppearance)
						this.Appearance.MergeData(ref appearance, ref requestedProps);

					if (this.HasManager && this.Manager.HasAppearance)
						this.Manager.Appearance.MergeData(ref appearance, ref requestedProps);
				} //if (orderInfo.UseControlInfo)

				if (orderInfo.UseStyleAfter && uiRoleMessageBox != null)
					uiRoleMessageBox.ResolveAppearance(ref appearance, ref requestedProps, roleState);

				if (requestedProps != 0 && resolveDefaults)
					ApplyAppearanceDefaults(ref appearance, ref requestedProps, MessageBoxElement.Base);
			}
			finally
			{
				// Add the image props back so that the caller will
				// know that the caller app requested these props.
				//
				requestedProps |= propsImage;
			}
		}

		#endregion ResolveAppearance

		#region ResolveButtonAppearance

		/// <summary>
		/// Resolves the appearance for the full UltraMessageBox.  This call will merge the appearance from the UltraMessageBox's appearance collection with the one for the control itself.
		/// </summary>
		/// <param name="appearance">AppearanceData used to store the resolved properties.</param>
		/// <param name="requestedProps">The flags that are to be resolved.</param>
		/// <param name="resolveDefaults">Flag used to indicate that the method should apply default values for all unset properties that were requested.</param>
		public void ResolveButtonAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool resolveDefaults)
		{
			this.ResolveButtonAppearance(ref appearance, ref requestedProps, resolveDefaults, 0);
		}

		/// <summary>
		/// Resolves the appearance for the full UltraMessageBox.  This call will merge the appearance from the UltraMessageBox's appearance collection with the one for the control itself.
		/// </summary>
		/// <param name="appearance">AppearanceData used to store the resolved properties.</param>
		/// <param name="requestedProps">The flags that are to be resolved.</param>
		/// <param name="resolveDefaults">Flag used to indicate that the method should apply default values for all unset properties that were requested.</param>
		/// <param name="buttonState">UIElement state for which the appearance is queried.</param>
		public void ResolveButtonAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool resolveDefaults, UIElementButtonState buttonState)
		{
			RoleState roleState = RoleState.Normal;
			ComponentRole role = this.MessageBoxControl.ComponentRole;
			ResolutionOrderInfo orderInfo = ComponentRole.GetResolutionOrderInfo(role);
			UIRole uiRoleButton = role.GetRole("MessageBoxButton");
			bool isMouseDown = 0 != (buttonState & UIElementButtonState.MouseDown), isMouseOver = 0 != (buttonState & UIElementButtonState.MouseOver);
			if (isMouseDown)
				roleState = RoleState.Pressed;
			else if (isMouseOver)
				roleState = RoleState.HotTracked;

			if (orderInfo.UseStyleBefore && uiRoleButton != null)
				uiRoleButton.ResolveAppearance(ref appearance, ref requestedProps, roleState);

			if (orderInfo.UseControlInfo)
			{
				if (isMouseDown)
				{
					if (this.HasButtonPressedAppearance)
						this.ButtonPressedAppearance.MergeData(ref appearance, ref requestedProps);

					if (this.HasManager && this.Manager.HasButtonPressedAppearance)
						this.Manager.ButtonPressedAppearance.MergeData(ref appearance, ref requestedProps);
				}

				if (isMouseOver)
				{
					if (this.HasButtonHotTrackAppearance)
						this.ButtonHotTrackAppearance.MergeData(ref appearance, ref requestedProps);

					if (this.HasManager && this.Manager.HasButtonHotTrackAppearance)
						this.Manager.ButtonHotTrackAppearance.MergeData(ref appearance, ref requestedProps);
				}

				if (this.HasButtonAppearance)
					this.ButtonAppearance.MergeData(ref appearance, ref requestedProps);

				if (this.HasManager && this.Manager.HasButtonAppearance)
					this.Manager.ButtonAppearance.MergeData(ref appearance, ref requestedProps);
			} //if (orderInfo.UseControlInfo)

			if (orderInfo.UseStyleAfter && uiRoleButton != null)
				uiRoleButton.ResolveAppearance(ref appearance, ref requestedProps, roleState);

			//	Check see if there are anymore properties to resolve
			if (requestedProps != 0 && resolveDefaults)
				ApplyAppearanceDefaults(ref appearance, ref requestedProps, MessageBoxElement.Button);
		}

		#endregion ResolveButtonAppearance

		#region ResolveButtonAreaAppearance

		/// <summary>
		/// Resolves the appearance for the full UltraMessageBox.  This call will merge the appearance from the UltraMessageBox's appearance collection with the one for the control itself.
		/// </summary>
		/// <param name="appearance">AppearanceData used to store the resolved properties.</param>
		/// <param name="requestedProps">The flags that are to be resolved.</param>
		/// <param name="resolveDefaults">Flag used to indicate that the method should apply default values for all unset properties that were requested.</param>
		public void ResolveButtonAreaAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool resolveDefaults)
		{
			RoleState roleState = RoleState.Normal;
			ComponentRole role = this.MessageBoxControl.ComponentRole;
			ResolutionOrderInfo orderInfo = ComponentRole.GetResolutionOrderInfo(role);
			UIRole uiRoleButtonArea = role.GetRole("MessageBoxButtonArea");

			if (orderInfo.UseStyleBefore && uiRoleButtonArea != null)
				uiRoleButtonArea.ResolveAppearance(ref appearance, ref requestedProps, roleState);

			if (orderInfo.UseControlInfo)
			{
				if (this.HasButtonAreaAppearance)
					this.ButtonAreaAppearance.MergeData(ref appearance, ref requestedProps);

				if (this.HasManager && this.Manager.HasButtonAreaAppearance)
					this.Manager.ButtonAreaAppearance.MergeData(ref appearance, ref requestedProps);
			} //if (orderInfo.UseControlInfo)

			if (orderInfo.UseStyleAfter && uiRoleButtonArea != null)
				uiRoleButtonArea.ResolveAppearance(ref appearance, ref requestedProps, roleState);

			this.ResolveAppearance( ref appearance, ref requestedProps, false );

			//	Check see if there are anymore properties to resolve
			if (requestedProps != 0 && resolveDefaults)
				ApplyAppearanceDefaults(ref appearance, ref requestedProps, MessageBoxElement.ButtonArea);
		}

		#endregion ResolveButtonAreaAppearance

		#region ResolveContentAreaAppearance

		/// <summary>
		/// Resolves the appearance for the full UltraMessageBox.  This call will merge the appearance from the UltraMessageBox's appearance collection with the one for the control itself.
		/// </summary>
		/// <param name="appearance">AppearanceData used to store the resolved properties.</param>
		/// <param name="requestedProps">The flags that are to be resolved.</param>
		/// <param name="resolveDefaults">Flag used to indicate that the method should apply default values for all unset properties that were requested.</param>
		public void ResolveContentAreaAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool resolveDefaults)
		{
			RoleState roleState = RoleState.Normal;
			ComponentRole role = this.MessageBoxControl.ComponentRole;
			ResolutionOrderInfo orderInfo = ComponentRole.GetResolutionOrderInfo(role);
			UIRole uiRoleContentArea = role.GetRole("MessageBoxContentArea");
			
			if (orderInfo.UseStyleBefore && uiRoleContentArea != null)
				uiRoleContentArea.ResolveAppearance(ref appearance, ref requestedProps, roleState);

			if (orderInfo.UseControlInfo)
			{				
				if (this.HasContentAreaAppearance)
					this.ContentAreaAppearance.MergeData(ref appearance, ref requestedProps);

				if (this.HasManager && this.Manager.HasContentAreaAppearance)
					this.Manager.ContentAreaAppearance.MergeData(ref appearance, ref requestedProps);
			} //if (orderInfo.UseControlInfo)

			if (orderInfo.UseStyleAfter && uiRoleContentArea != null)
				uiRoleContentArea.ResolveAppearance(ref appearance, ref requestedProps, roleState);

			this.ResolveAppearance( ref appearance, ref requestedProps, false );
			
			//	Check see if there are anymore properties to resolve
			if (requestedProps != 0 && resolveDefaults)
				ApplyAppearanceDefaults(ref appearance, ref requestedProps, MessageBoxElement.ContentArea);
		}

		#endregion ResolveContentAreaAppearance

		#region ResolveFooterAppearance

		/// <summary>
		/// Resolves the appearance for the footer element
		/// </summary>
		/// <param name="appearance">The <see cref="AppearanceData"/> object whose properties should be resolved.</param>
		/// <param name="requestedProps">A combination of one or more <see cref="AppearancePropFlags"/> that indicate which properties should be resolved.</param>
		/// <param name="resolveDefaults">If true and any properties are still unresolved after all the appearance objects have been checked, <br/>
		/// the appropriate default values will be supplied; otherwise the properties that haven't been resolved will be unchanged.</param>
		public void ResolveFooterAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool resolveDefaults)
		{
			RoleState roleState = RoleState.Normal;
			ComponentRole role = this.MessageBoxControl.ComponentRole;
			ResolutionOrderInfo orderInfo = ComponentRole.GetResolutionOrderInfo(role);
			UIRole uiRoleFooter = role.GetRole("MessageBoxFooter");
			
			if (orderInfo.UseStyleBefore && uiRoleFooter != null)
				uiRoleFooter.ResolveAppearance(ref appearance, ref requestedProps, roleState);

			if (orderInfo.UseControlInfo)
			{
				if (this.HasFooterAppearance)
					this.FooterAppearance.MergeData(ref appearance, ref requestedProps);

				if (this.HasManager && this.Manager.HasFooterAppearance)
					this.Manager.FooterAppearance.MergeData(ref appearance, ref requestedProps);
			} //if (orderInfo.UseControlInfo)

			if (orderInfo.UseStyleAfter && uiRoleFooter != null)
				uiRoleFooter.ResolveAppearance(ref appearance, ref requestedProps, roleState);

			this.ResolveAppearance( ref appearance, ref requestedProps, false );

			//	Check see if there are anymore properties to resolve
			if (requestedProps != 0 && resolveDefaults)
				ApplyAppearanceDefaults(ref appearance, ref requestedProps, MessageBoxElement.FooterArea);
		}

		#endregion ResolveFooterAppearance

		#region ResolveHeaderAppearance

		/// <summary>
		/// Resolves the appearance for the header element
		/// </summary>
		/// <param name="appearance">The <see cref="AppearanceData"/> object whose properties should be resolved.</param>
		/// <param name="requestedProps">A combination of one or more <see cref="AppearancePropFlags"/> that indicate which properties should be resolved.</param>
		/// <param name="resolveDefaults">If true and any properties are still unresolved after all the appearance objects have been checked, <br/>
		/// the appropriate default values will be supplied; otherwise the properties that haven't been resolved will be unchanged.</param>
		public void ResolveHeaderAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool resolveDefaults)
		{
			RoleState roleState = RoleState.Normal;
			ComponentRole role = this.MessageBoxControl.ComponentRole;
			ResolutionOrderInfo orderInfo = ComponentRole.GetResolutionOrderInfo(role);
			UIRole uiRoleHeader = role.GetRole("MessageBoxHeader");

			if (orderInfo.UseStyleBefore && uiRoleHeader != null)
				uiRoleHeader.ResolveAppearance(ref appearance, ref requestedProps, roleState);

			if (orderInfo.UseControlInfo)
			{
				if (this.HasHeaderAppearance)
					this.HeaderAppearance.MergeData(ref appearance, ref requestedProps);

				if (this.HasManager && this.Manager.HasHeaderAppearance)
					this.Manager.HeaderAppearance.MergeData(ref appearance, ref requestedProps);
			} //if (orderInfo.UseControlInfo)

			if (orderInfo.UseStyleAfter && uiRoleHeader != null)
				uiRoleHeader.ResolveAppearance(ref appearance, ref requestedProps, roleState);

			this.ResolveAppearance( ref appearance, ref requestedProps, false );

			//	Check see if there are anymore properties to resolve
			if (requestedProps != 0 && resolveDefaults)
				ApplyAppearanceDefaults(ref appearance, ref requestedProps, MessageBoxElement.HeaderArea);
		}

		#endregion ResolveHeaderAppearance

		#endregion //Methods



		#endregion Internal

		#region Private

		#region ApplyAppearanceDefaults

		private void ApplyAppearanceDefaults(ref AppearanceData appearance, 
			ref AppearancePropFlags requestedProps, 
			MessageBoxElement appearanceType)
		{
			switch (appearanceType)
			{
				case MessageBoxElement.Base:
					if ((requestedProps & AppearancePropFlags.ForeColor) == AppearancePropFlags.ForeColor &&
							!appearance.HasPropertyBeenSet(AppearancePropFlags.ForeColor))
					{
						appearance.ForeColor = XPThemes.Window.GetThemeSystemColor(SystemColor.WindowText);
						requestedProps &= ~AppearancePropFlags.ForeColor;
					}

					if ((requestedProps & AppearancePropFlags.FontData) == AppearancePropFlags.FontData &&
							!appearance.HasFontData)
					{
						appearance.FontData.MergeFont(SystemFonts.MessageBoxFont, false);
						requestedProps &= ~(AppearancePropFlags.FontData |
							AppearancePropFlags.FontBold |
							AppearancePropFlags.FontItalic |
							AppearancePropFlags.FontName |
							AppearancePropFlags.FontSize |
							AppearancePropFlags.FontStrikeout |
							AppearancePropFlags.FontUnderline |
							AppearancePropFlags.FontCharSet |
							AppearancePropFlags.FontVerticalAlign);
					}

					SetDefaultBackColor(ref appearance, ref requestedProps, XPThemes.Window.GetThemeSystemColor(SystemColor.Control));

					break;
				case MessageBoxElement.HeaderArea:
					if (!appearance.HasPropertyBeenSet(AppearancePropFlags.ForeColor) &&
						(requestedProps & AppearancePropFlags.ForeColor) == AppearancePropFlags.ForeColor)
					{
						appearance.ForeColor = Color.FromArgb(255, 83, 151, 195);
						requestedProps &= ~AppearancePropFlags.ForeColor;
					}

					if (!appearance.HasPropertyBeenSet(AppearancePropFlags.FontBold))
					{
						appearance.FontData.Bold = DefaultableBoolean.True;
						requestedProps &= ~AppearancePropFlags.FontBold;
					}

					if (!appearance.HasPropertyBeenSet(AppearancePropFlags.FontSize))
					{
						appearance.FontData.SizeInPoints = this.MessageBoxControl.Font.SizeInPoints * 1.25f;
						requestedProps &= ~AppearancePropFlags.FontSize;
					}

					if (this.StyleResolved == MessageBoxStyle.Vista)
						SetDefaultBackColor(ref appearance, ref requestedProps, XPThemes.Window.GetThemeSystemColor(SystemColor.Window));
					else
						SetDefaultBackColor(ref appearance, ref requestedProps, XPThemes.Window.GetThemeSystemColor(SystemColor.Control));

					this.ApplyAppearanceDefaults(ref appearance, ref requestedProps, MessageBoxElement.Base);
					break;
				case MessageBoxElement.ContentArea:
					if ((requestedProps & AppearancePropFlags.Image) == AppearancePropFlags.Image &&
						!appearance.HasPropertyBeenSet(AppearancePropFlags.Image))
					{
						appearance.Image = this.GetIconImage(this.Icon);

						if (appearance.Image != null)
							requestedProps &= ~AppearancePropFlags.Image;
					}

					if (this.StyleResolved == MessageBoxStyle.Vista)
						SetDefaultBackColor(ref appearance, ref requestedProps, XPThemes.Window.GetThemeSystemColor(SystemColor.Window));
					else
						SetDefaultBackColor(ref appearance, ref requestedProps, XPThemes.Window.GetThemeSystemColor(SystemColor.Control));

					this.ApplyAppearanceDefaults(ref appearance, ref requestedProps, MessageBoxElement.Base);
					break;
				case MessageBoxElement.ButtonArea:
					SetDefaultBackColor(ref appearance, ref requestedProps, XPThemes.Window.GetThemeSystemColor(SystemColor.Control));
					this.ApplyAppearanceDefaults(ref appearance, ref requestedProps, MessageBoxElement.Base);
					break;
				case MessageBoxElement.FooterArea:
					SetDefaultBackColor(ref appearance, ref requestedProps, XPThemes.Window.GetThemeSystemColor(SystemColor.Control));
					this.ApplyAppearanceDefaults(ref appearance, ref requestedProps, MessageBoxElement.Base);
					break;
				case MessageBoxElement.Button:
					break;
				default:
					break;
			}
		}
		#endregion //ApplyAppearanceDefaults

		#region GetIconImage

		private Image GetIconImage(MessageBoxIcon key)
		{
			if (!this.IconImageCache.ContainsKey(key))
			{
				Image image = null;

				switch (key)
				{
					case MessageBoxIcon.None:
						// This value is generated in the situations where a consumer wants to use the icon that is in the IWind32Window object.
						// Implemting IWind32Window is handled natively by the .NET MessageBox class.  That functionality won't be available in UltraMessageBox.
						break;
					case MessageBoxIcon.Asterisk:		// Icon.Information
						image = SystemIcons.Information.ToBitmap();
						break;
					case MessageBoxIcon.Exclamation:	// Icon.Exclamation = Warning
						image = SystemIcons.Exclamation.ToBitmap();
						break;
					case MessageBoxIcon.Question:		// = Icon.Question, .NET doesn't use this but it might be used in non-.NET applications.
						image = SystemIcons.Question.ToBitmap();
						break;
					case MessageBoxIcon.Hand:			// Icon.Stop
						image = SystemIcons.Error.ToBitmap();
						break;
				}

				this.IconImageCache[key] = image;
			}

			return this.IconImageCache[key];
		}
		#endregion GetIconImage

		#region OnSubObjectPropChange
		private void OnSubObjectPropChange(PropChangeInfo propChangeInfo)
		{
		}
		#endregion //OnSubObjectPropChange

		#region SetDefaultBackColor
		private void SetDefaultBackColor(
											ref AppearanceData appearance,
											ref AppearancePropFlags requestedProps,
											Color backColor)
		{
			if ((requestedProps & AppearancePropFlags.BackColor) ==
							AppearancePropFlags.BackColor &&
							!appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
			{
				appearance.BackColor = backColor;
				requestedProps &= ~AppearancePropFlags.BackColor;
			}
		}
		#endregion //SetDefaultBackColor


		#endregion Private
	}
	#endregion //UltraMessageBoxInfo
}

#pragma warning restore 1591
