using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Serialization;

using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.AppStyling;
using Infragistics.Win.AppStyling.Definitions;

namespace Infragistics.Win.AppStyling.Runtime
{
	/// <summary>
	/// Represents the settings for the Inbox Control object that are persisted into the related
	/// Inbox Control Styler.
	/// </summary>
	[TypeConverter(typeof(InboxControlStyleSettings.InboxControlStyleSettingsConverter))]
	[LocalizedDescription("LD_InboxControlStyleSettings")]
	public class InboxControlStyleSettings : SubObjectBase
	{
		#region Constants

		private const string DEFAULT_SETTINGS_STYLESETNAME = "";
		private const DefaultableBoolean DEFAULT_SETTINGS_USEAPPSTYLING = DefaultableBoolean.Default;

		#endregion // Constants

		#region Private Members

		private InboxControlStyler _inboxControlStyler;
		private Control _control;
		private DefaultableBoolean _useAppStyling;
		private string _styleSetName = DEFAULT_SETTINGS_STYLESETNAME;
		private string _styleLibraryName = "";

		private ComponentRole _componentRole;

		private Dictionary<string, PropValueHolder> __propValues;
		#endregion // Private Members

		#region Constructors

		/// <summary>
		/// Creates an instance of the InboxControlStyleSettings class.
		/// </summary>
		public InboxControlStyleSettings()
			: this(DEFAULT_SETTINGS_STYLESETNAME, DEFAULT_SETTINGS_USEAPPSTYLING)
		{
		}

		/// <summary>
		/// Creates an instance of the InboxControlStyleSettings class.
		/// </summary>
		/// <param name="useAppStyling">Defines the setting used to determine if the Inbox Control object will use Infragistics Appearance Manager style settings.</param>
		public InboxControlStyleSettings(DefaultableBoolean useAppStyling)
			: this(DEFAULT_SETTINGS_STYLESETNAME, useAppStyling)
		{
		}

		/// <summary>
		/// Creates an instance of the InboxControlStyleSettings class.
		/// </summary>
		/// <param name="styleSetName">Defines the style set name this InboxControlStyleSettings object will use.</param>
		public InboxControlStyleSettings(string styleSetName)
			: this(styleSetName, DEFAULT_SETTINGS_USEAPPSTYLING)
		{
		}

		/// <summary>
		/// Creates an instance of the InboxControlStyleSettings class.
		/// </summary>
		/// <param name="styleSetName">Defines the style set name this InboxControlStyleSettings object will use.</param>
		/// <param name="useAppStyling">Defines the setting used to determine if the Inbox Control object will use Infragistics Appearance Manager style settings.</param>
		public InboxControlStyleSettings(string styleSetName, DefaultableBoolean useAppStyling)
		{
			this._styleSetName = styleSetName;
			this._useAppStyling = useAppStyling;
		}
		#endregion //Constructors

		#region Public Properties

		/// <summary>
		/// Specifies the style library that the Inbox Control object is using.
		/// </summary>
		[LocalizedDescription("LD_InboxControlStyleSettings_P_StyleLibraryName")]
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue("")]
		public string StyleLibraryName
		{
			get
			{
				return _styleLibraryName;
			}
			set
			{
				if (value == null)
				{
					value = String.Empty;
				}

				if (value != _styleLibraryName)
				{
					_styleLibraryName = value;
					VerifyComponentRoleStyleLibraryName();
					this.NotifyPropChange((Enum)InboxControlStylerPropertyIds.StyleLibraryName);
				}
			}
		}

		/// <summary>
		/// Provides a statically resolved style library name based on this style settings style library name.
		/// If this style settings style library name is null or empty, the style library name is used from the StyleLibraryName property of the Inbox Control Styler.
		/// </summary>
		[Browsable(false)]
		public string StyleLibraryNameResolved
		{
			get
			{
				if (this.StyleLibraryName != null &&
					this.StyleLibraryName.Length > 0)
				{
					return this.StyleLibraryName;
				}

				return this.InboxControlStyler.DefaultStyleLibraryName;
			}
		}

		/// <summary>
		/// Specifies a style set by name to use for styling the Inbox Control object.
		/// </summary>
		[LocalizedDescription("LD_InboxControlStyleSettings_P_StyleSetName")]
		[LocalizedCategory("LC_Behavior")]
		public string StyleSetName
		{
			get
			{
				return this._styleSetName;
			}
			set
			{
				if (value != this._styleSetName)
				{
					this._styleSetName = value;

					if (this.IsInitialized)
					{
						this.ComponentRole.StyleSetName = value;
					}
					this.NotifyPropChange((Enum)InboxControlStylerPropertyIds.StyleSetName);
				}
			}
		}

		/// <summary>
		/// Determines whether the StyleSetName property is different from its default value.
		/// </summary>
		/// <returns>True if the value of StyleSetName property has been changed from the default value.</returns>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeStyleSetName()
		{
			return this._styleSetName != DEFAULT_SETTINGS_STYLESETNAME;
		}

		/// <summary>
		/// Resets the StyleSetName property to its initial default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetStyleSetName()
		{
			this.StyleSetName = DEFAULT_SETTINGS_STYLESETNAME;
		}

		/// <summary>
		/// Provides a statically resolved style property based on this settings style set name.
		/// If this style settings style set name is null or empty, the style set name is used from the StyleSetName property of the Inbox Control Styler.
		/// </summary>
		[Browsable(false)]
		public string StyleSetNameResolved
		{
			get
			{
				if (this.StyleSetName != null &&
					this.StyleSetName.Trim().Length > 0)
				{
					return this.StyleSetName;
				}

				return this.InboxControlStyler.DefaultStyleSetName;
			}
		}

		/// <summary>
		/// Specifies if the Inbox Control object will use Infragistics Appearance Manager style settings.
		/// </summary>
		[LocalizedDescription("LD_InboxControlStyleSettings_P_UseAppStyling")]
		[LocalizedCategory("LC_Behavior")]
		public DefaultableBoolean UseAppStyling
		{
			get
			{
				return this._useAppStyling;
			}
			set
			{
				if (value != this._useAppStyling)
				{
					this._useAppStyling = value;
					this.VerifyComponentRoleEnabled();
					this.NotifyPropChange((Enum)InboxControlStylerPropertyIds.UseAppStyling);
				}
			}
		}

		/// <summary>
		/// Determines whether the UseAppStyling property is different from its default value.
		/// </summary>
		/// <returns>True if the value of UseAppStyling property has been changed from the default value.</returns>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeUseAppStyling()
		{
			return this._useAppStyling != DefaultableBoolean.Default;
		}

		/// <summary>
		/// Resets the UseAppStyling property to its initial default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetUseAppStyling()
		{
			this.UseAppStyling = DefaultableBoolean.Default;
		}

		/// <summary>
		/// Provides a statically resolved style property based on this settings useAppLookAndFeel property and 
		/// the Inbox Control Styler's ApplyAppStyling property.
		/// </summary>
		[Browsable(false)]
		public bool UseAppStylingResolved
		{
			get
			{
				if (this.InboxControlStyler.ApplyAppStyling == ApplyAppStyling.Always)
				{
					return true;
				}

				if (this.InboxControlStyler.ApplyAppStyling == ApplyAppStyling.Never)
				{
					return false;
				}

				if (this.UseAppStyling == DefaultableBoolean.True)
				{
					return true;
				}

				if (this.UseAppStyling == DefaultableBoolean.False)
				{
					return false;
				}

				if (this.InboxControlStyler.ApplyAppStyling == ApplyAppStyling.UseControlSettingAndDefaultToDisabled)
				{
					return false;
				}

				return true;
			}
		}
		#endregion //Public Properties

		#region Internal Properties

		internal ComponentRole ComponentRole
		{
			get
			{
				return _componentRole;
			}
		}

		internal Control Control
		{
			get
			{
				return _control;
			}
			set
			{
				if (_control != value)
				{
					_control = value;
				}
			}
		}

		internal InboxControlStyler InboxControlStyler
		{
			get
			{
				return _inboxControlStyler;
			}
			set
			{
				_inboxControlStyler = value;
			}
		}

		internal bool IsInitialized
		{
			get
			{
				return _componentRole != null;
			}
		}

		private bool PropertiesRequirePostHandleCreation
		{
			get
			{
				return Control is PropertyGrid;
			}
		}

		private Dictionary<string, PropValueHolder> PropValues
		{
			get
			{
				if (__propValues == null)
				{
					__propValues = new Dictionary<string, PropValueHolder>(StyleManager.GetComponentProperties(this.ComponentRole.Name).Length);
				}
				return __propValues;
			}
		}
		#endregion //Internal Properties

		#region Internal Methods

		internal void InitializeComponentRole(ComponentRole componentRole)
		{
			if (componentRole != null)
			{
				this._componentRole = componentRole;
				this.VerifyComponentRoleEnabled();

				this.VerifyComponentRoleStyleSetName();
				this.VerifyComponentRoleStyleLibraryName();

				this.OnComponentRoleStyleChanged();
			}
		}

		internal void OnComponentRoleStyleChanged()
		{
			if (this.Disposed)
				return;

			this.OnComponentRoleStyleChanged(false);
		}

		private void OnComponentRoleStyleChanged(bool reset)
		{
			if (this.IsInitialized == false)
				return;

			if (this._inboxControlStyler != null && this._inboxControlStyler.IsDesignMode == true)
				return;

			if (this._control.Site != null && this._control.Site.DesignMode == true)
				return;

			if (this._control.IsHandleCreated == false)
			{
				if (this.PropertiesRequirePostHandleCreation)
				{
					this._control.HandleCreated -= new EventHandler(this.OnControlHandleCreated);

					if (!reset)
						this._control.HandleCreated += new EventHandler(this.OnControlHandleCreated);
				}
			}

			PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(this._control.GetType());
			AppStyleProperty[] appProperties = StyleManager.GetComponentProperties(this.ComponentRole.Name);

			ResolutionOrderInfo resolutionOrderInfo;
			if (reset)
				resolutionOrderInfo = new ResolutionOrderInfo(ResolutionOrder.ControlOnly);
			else
				resolutionOrderInfo = this.ComponentRole.GetResolutionOrderInfo();

			bool controlOnly = resolutionOrderInfo.UseControlInfo && resolutionOrderInfo.UseStyleAfter == false && resolutionOrderInfo.UseStyleBefore == false;
			bool useStyle = resolutionOrderInfo.UseStyleAfter == true || resolutionOrderInfo.UseStyleBefore == true;
			bool styleFirst = resolutionOrderInfo.UseControlInfo == false && (resolutionOrderInfo.UseStyleAfter == true || resolutionOrderInfo.UseStyleBefore == true);
			bool useControlInfo = resolutionOrderInfo.UseControlInfo;
			bool styleResetOnly = resolutionOrderInfo.UseControlInfo == false && resolutionOrderInfo.UseStyleAfter == false && resolutionOrderInfo.UseStyleBefore == false;

			foreach (AppStyleProperty prop in appProperties)
			{
				string propertyName = prop.PropertyName;
				PropertyDescriptor controlProperty = properties.Find(propertyName, true);

				if (controlProperty != null)
				{
					// cache the control's current property value
					object curValue = controlProperty.GetValue(_control);
					PropValueHolder holder;
					if (!this.PropValues.TryGetValue(propertyName, out holder))
					{
						// set a default value for Unset
						object cachedValue;
						if (controlProperty.ShouldSerializeValue(_control))
							cachedValue = curValue;
						else
							cachedValue = UnSetValue.Default;

						holder = new PropValueHolder(cachedValue, null);
						this.PropValues.Add(propertyName, holder);
					}
					else
					{
						bool preserveOriginalValue;

						if (holder.LastStyleValue is UnSetValue)
							preserveOriginalValue = controlProperty.ShouldSerializeValue(_control);
						else
							preserveOriginalValue = !Object.Equals(curValue, holder.LastStyleValue);

						if (preserveOriginalValue)
						{
							if (controlProperty.ShouldSerializeValue(_control))
								holder.OriginalControlValue = curValue;
							else
								holder.OriginalControlValue = UnSetValue.Default;
						}
					}

					try
					{
						if (styleFirst)
						{
							if (this.ComponentRole.HasProperty(propertyName))
							{
								#region TotalVisibility

								object newValue = this.ComponentRole.GetProperty(propertyName);

								controlProperty.SetValue(_control, newValue);

								#endregion //TotalVisibility
							
								holder.LastStyleValue = newValue;
							}
							else
							{
								// no style property so reset the value ourselves

								#region TotalVisibility

								ResetValue( controlProperty );
								holder.LastStyleValue = UnSetValue.Default;

								#endregion //TotalVisibility

							}
						}
						else if (controlOnly)
						{
							if (holder.OriginalControlValue is UnSetValue)
							{
								#region TotalVisibility

								ResetValue(controlProperty);

								#endregion //TotalVisibility

							}
							else
							{
								#region TotalVisibility

								controlProperty.SetValue(_control, holder.OriginalControlValue);

								#endregion //TotalVisibility

							}
						}
						else if (useStyle && this.ComponentRole.HasProperty(propertyName))
						{
							object newValue = this.ComponentRole.GetProperty(propertyName);
							controlProperty.SetValue(_control, newValue);
							holder.LastStyleValue = newValue;
						}
						else if (useControlInfo)
						{
							if (holder.OriginalControlValue is UnSetValue)
							{
								#region TotalVisibility

								ResetValue(controlProperty);

								#endregion //TotalVisibility

							}
							else
							{
								#region TotalVisibility

								controlProperty.SetValue( _control, holder.OriginalControlValue );

								#endregion //TotalVisibility

							}
						}
						else if (styleResetOnly)
						{
							#region TotalVisibility

							ResetValue(controlProperty);

							#endregion //TotalVisibility

							holder.LastStyleValue = UnSetValue.Default;
						}
					}
					catch (Exception)
					{

						// move on to the next property
					}
				}
			}

			if (reset)
				this.PropValues.Clear();
		}

		private void ResetValue(PropertyDescriptor property)
		{
			if (property.ShouldSerializeValue(_control) == false)
				return;

			if (property.CanResetValue(_control))
			{
				property.ResetValue(_control);
			}
			else
			{
				this.ResetValueCustom(property);
			}
		}

		private void ResetValueCustom(PropertyDescriptor property)
		{
			object value;

			// We don't want to actually take the time to figure out the effective colors
			// at this point so just use a standard Empty or System one.
			//
			switch (property.Name)
			{
				case "ActiveLinkColor":
				case "DisabledLinkColor":
				case "LinkColor":
				case "VisitedLinkColor":
				case "CommandsBackColor":
				case "CommandsForeColor":
					value = Color.Empty;
					break;
				case "LineColor":
					value = SystemColors.ScrollBar;
					break;
				case "CalendarTitleForeColor":
				case "TitleForeColor":
					value = SystemColors.ActiveCaptionText;
					break;
				case "CalendarTitleBackColor":
				case "TitleBackColor":
					value = SystemColors.ActiveCaption;
					break;
				case "CalendarTrailingForeColor":
				case "TrailingForeColor":
					value = SystemColors.GrayText;
					break;
				case "CalendarForeColor":
					value = SystemColors.ControlText;
					break;
				case "CalendarMonthBackground":
					value = SystemColors.Window;
					break;
				case "HelpBackColor":
					value = SystemColors.Control;
					break;
				case "HelpForeColor":
					value = SystemColors.ControlText;
					break;
				case "ViewBackColor":
					value = SystemColors.Window;
					break;
				case "ViewForeColor":
					value = SystemColors.WindowText;
					break;

				default:

					// A splitter's size is given a small fixed value instead of being left unset.
					if (property.Name == "Size" && this._control is Splitter)
						value = new Size(3, 3);
					else
						value = UnSetValue.Default;
					break;
			}

			if (value != UnSetValue.Default)
				property.SetValue(_control, value);
		}

		internal void VerifyComponentRoleEnabled()
		{
			if (this.IsInitialized)
				this.ComponentRole.Enabled= this.UseAppStylingResolved;
		}

		internal void VerifyComponentRoleStyleLibraryName()
		{
			if (this.IsInitialized)
				this.ComponentRole.StyleLibraryName = this.StyleLibraryNameResolved;
		}

		internal void VerifyComponentRoleStyleSetName()
		{
			if (this.IsInitialized && this.ComponentRole.StyleSetName != this.StyleSetNameResolved)
			{
				this.ComponentRole.StyleSetName = this.StyleSetNameResolved;
			}
		}
		#endregion //Internal Methods

		#region Private Methods

		private void OnControlHandleCreated(object sender, EventArgs e)
		{
			(sender as Control).HandleCreated -= new EventHandler(this.OnControlHandleCreated);
			(sender as Control).BeginInvoke(new MethodInvoker(this.OnComponentRoleStyleChangedDelayed));
		}

		private void OnComponentRoleStyleChangedDelayed()
		{
			if (!this.Disposed && _control != null)
				this.OnComponentRoleStyleChanged();
		}
		#endregion //Private Methods

		#region Base Overrides

		/// <summary>
		/// Resets InboxControlStyleSettings to its default state.
		/// </summary>
		public void Reset()
		{
			this.ResetStyleSetName();
			this.ResetUseAppStyling();

			this.StyleLibraryName = "";
		}
		
		/// <summary>
		/// Returns true if any InboxControlStyleSetting has non-default values and therefore should be serialized.
		/// </summary>
		/// <returns>
		/// True if any property is non-default and hence should be serialized.
		/// </returns>
		public bool ShouldSerialize()
		{
			return true;
		}

		/// <summary>
		/// Clean-up associated with this style settings object.
		/// </summary>
		protected override void OnDispose()
		{
			// if we were initialized at some point then when the control is disposed
			// we should get back to the original settings.
			//
			if (this.Control != null && this.Control.IsDisposed == false && this.Control.Disposing == false)
				this.OnComponentRoleStyleChanged(true);

			if (this._control != null)
				this._control.HandleCreated -= new EventHandler(this.OnControlHandleCreated);

			if(_componentRole != null)
				_componentRole.Dispose();

			base.OnDispose();
		}
		#endregion //Base Overrides

		#region InboxControlStyleSettingsConverter

		/// <summary>
		/// TypeConverter for converting InboxControlStyleSettings into various representations.
		/// </summary>
		public sealed class InboxControlStyleSettingsConverter : ExpandableObjectConverter
		{
			/// <summary>
			/// Returns whether this converter can convert the object to the specified type.
			/// </summary>
			/// <param name="context">Describes the context information of a component such as a container and the property grid.</param>
			/// <param name="destinationType">Type to which the value needs to be converted.</param>
			/// <returns>Bool value indicating whether the conversion is possible.</returns>
			public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
			{
				if (destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor))
					return true;
				
				return base.CanConvertTo (context, destinationType);
			}

			/// <summary>
			/// Converts the InboxControlStyleSettings to the instance descriptor.
			/// </summary>
			/// <param name="context">Describes the context information of a component such as a container and the property grid.</param>
			/// <param name="culture"> Specifies the CultureInfo to represent Data and Time conventions.</param>
			/// <param name="value">Object to be converted.</param>
			/// <param name="destinationType">Type to which the value needs to be converted.</param>
			/// <returns>Converted object.</returns>
			public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
			{
				if (destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor) &&
					value is InboxControlStyleSettings)
				{
					InboxControlStyleSettings instance = (InboxControlStyleSettings)value;

					System.ComponentModel.Design.Serialization.InstanceDescriptor id;
					if (String.IsNullOrEmpty(instance.StyleSetName))
					{
						ConstructorInfo ci = value.GetType().GetConstructor(new Type[] { typeof(DefaultableBoolean) });
						id = new System.ComponentModel.Design.Serialization.InstanceDescriptor(ci, new object[] { instance.UseAppStyling }, String.IsNullOrEmpty(instance.StyleLibraryName));
					}
					else
					{
						ConstructorInfo ci = value.GetType().GetConstructor(new Type[] { typeof(string), typeof(DefaultableBoolean) });
						id = new System.ComponentModel.Design.Serialization.InstanceDescriptor(ci, new object[] { instance.StyleSetName, instance.UseAppStyling }, String.IsNullOrEmpty(instance.StyleLibraryName));
					}

					if (id != null)
						return id;
				}

				return base.ConvertTo (context, culture, value, destinationType);
			}
		}
		#endregion //InboxControlStyleSettingsConverter

		#region UnSetValue Clas
		private class UnSetValue
		{
			private UnSetValue()
			{
			}

			internal static readonly UnSetValue Default = new UnSetValue();
		}
		#endregion //UnSetValue Class

		#region PropValueHolder Class
		private class PropValueHolder
		{
			private object _originalControlValue;
			private object _lastStyleValue;

			internal PropValueHolder(object originalControlValue, object lastStyleValue)
			{
				_originalControlValue = originalControlValue;
				_lastStyleValue = lastStyleValue;
			}

			internal object LastStyleValue
			{
				get
				{
					return _lastStyleValue;
				}
				set
				{
					_lastStyleValue = value;
				}
			}

			internal object OriginalControlValue
			{
				get
				{
					return _originalControlValue;
				}
				set
				{
					_originalControlValue = value;
				}
			}
		}
		#endregion //PropValueHolder Class
	}
}
