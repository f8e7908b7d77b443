using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Drawing;
using System.Security.Permissions;
using System.Windows.Forms;

using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Shared;

namespace Infragistics.Win
{
	public class ControlContainerEditor : EmbeddableEditorBase, IDisposable
	{
		class ControlInfo
		{
			#region ControlProperty enum

			// Change this enum if elements are added or removed
			internal enum ControlProperty
			{
				BackColor = 0,
				ForeColor = 1,
				BackgroundImage = 2,
				BackgroundImageLayout = 3,
			}

			#endregion 

			private bool              applyOwnerAppearance              = true;
			private Control           control                           = null;
			private bool              isPropertyChangeHooked            = false;
			private string            propertyName                      = null;
			private string            lastHookedPropertyName            = null;
			private Color             originalBackColor                 = Color.Empty;
			private Dictionary<ControlProperty, bool>   
			                          shouldSetPropertiesDictionary     = null;
			private bool              supportTransparentBackColor       = true;

			/// <summary>
			/// Returns the shouldSetPropertiesDictionary which will lazily create the dictionary.
			/// </summary>
			private Dictionary<ControlProperty, bool>  ShouldSetPropertiesDictionary
			{
				get
				{
					if (this.shouldSetPropertiesDictionary == null)
					{
						ControlProperty[] allcontrolProperties = (ControlProperty[])Enum.GetValues(typeof(ControlProperty));
						this.shouldSetPropertiesDictionary = new Dictionary<ControlProperty, bool>(allcontrolProperties.Length);

						foreach(ControlProperty controlProperty in allcontrolProperties)
							this.shouldSetPropertiesDictionary[controlProperty] = true;
					}

					return this.shouldSetPropertiesDictionary;
				}
			}

			internal bool DoesPropertyExist()
			{
				return this.DoesPropertyExist(this.PropertyNameResolved);
			}

			internal bool DoesPropertyExist(string propertyName)
			{
				if (this.control == null || propertyName == null || propertyName.Length == 0)
					return false;

				Type type = this.control.GetType();

				if (type.GetProperty(propertyName) == null)
					return false;

				return true;
			}

			/// <summary>
			/// This will be set to false if an attempt to set the property generates an exception
			/// so we don't call it again.
			/// </summary>
			/// <param name="controlProperty"></param>
			/// <param name="shouldSet"></param>
			public void SetShouldSetProperty(ControlProperty controlProperty, bool shouldSet)
			{
				this.ShouldSetPropertiesDictionary[controlProperty]= shouldSet;
			}

			public bool ShouldSetProperty(ControlProperty controlProperty)
			{
				return this.ShouldSetPropertiesDictionary[controlProperty];
			}

			#region ControlInfo Methods

			public bool ApplyOwnerAppearance
			{
				get { return this.applyOwnerAppearance; }
				set { this.applyOwnerAppearance = value; }
			}

			public Control Control
			{
				get { return this.control; }
				set 
				{
					if (this.control == value)
						return;

					this.control = value;
					
					// Let's cache the original back color so we can restore.
					//
					if (this.control != null)
						this.originalBackColor = this.control.BackColor;
					else
						this.originalBackColor = Color.Empty;

					this.supportTransparentBackColor = true;

					// reset the should set properties
					//
					this.shouldSetPropertiesDictionary = null;
				}
			}

			public bool IsPropertyChangeHooked
			{
				get { return this.isPropertyChangeHooked; }
				set 
				{
					this.isPropertyChangeHooked = value;

					if (this.isPropertyChangeHooked)
						this.LastHookedPropertyName = this.PropertyNameResolved;
					else
						this.LastHookedPropertyName = null;
				}
			}

			public string LastHookedPropertyName
			{
				get { return this.lastHookedPropertyName; }
				set { this.lastHookedPropertyName = value; }
			}

			public Color OriginalBackColor
			{
				get { return this.originalBackColor; }
			}
			
			public string PropertyName
			{
				get { return this.propertyName; }
				set { this.propertyName = value; }
			}

			public string PropertyNameResolved
			{
				get
				{
					if (this.propertyName != null && this.propertyName.Length > 0)
						return this.propertyName;

					if (this.DoesPropertyExist("Value"))
						return "Value";

					if (this.DoesPropertyExist("Text"))
						return "Text";

					return this.propertyName;
				}
			}

			public bool SupportTransparentBackColor
			{
				get { return this.supportTransparentBackColor; }
				set { this.supportTransparentBackColor = value; }
			}

			#endregion
		}

		#region ControlType

		public enum ControlType
		{
			Rendering,
			Editing
		}

		#endregion ControlType

		#region Private and Internal Variables

		private Dictionary<ControlType, ControlInfo> 
							 controlInfos                   = null;
		private ControlContainerEditorHost 
		                     controlContainerEditorHost     = null;
		private Type         dataType                       = typeof(object);
		private bool         enteringEditFromMouseClick     = false;
		private EnterEditModeMouseBehavior 
		                     enterEditModeMouseBehavior     = EnterEditModeMouseBehavior.EnterEditModeAndClick;
		private RenderingControlHost 
		                     renderingControlHost           = null;
		private object       lastEditorValue                = new object();

		private Infragistics.Win.AppStyling.UIRole cachedNullTextRole;

		#endregion Private and Internal Variables
			
		#region Constructor

		/// <summary>
		/// Creates a new ControlContainerEditor instance.
		/// </summary>
		public ControlContainerEditor( )
		{
		}

		/// <summary>
		/// Initializes a new instance of an ControlContainerEditor.
		/// </summary>
		/// <param name="defaultOwner"></param>
		public ControlContainerEditor(EmbeddableEditorOwnerBase defaultOwner) : base(defaultOwner)
		{
		}

		#endregion Constructor

		#region Public Methods, Properties And Events

		#region ApplyOwnerAppearanceToEditingControl

		/// <summary>
		/// Gets/sets whether the owner's appearance is applied to the EditingControl.
		/// Default is true.
		/// </summary>
		public bool ApplyOwnerAppearanceToEditingControl
		{
			get 
			{
				return this.ControlInfos[ControlType.Editing].ApplyOwnerAppearance;
			}
			set 
			{
				this.ControlInfos[ControlType.Editing].ApplyOwnerAppearance = value;
			}
		}

		#endregion ApplyOwnerAppearanceToEditingControl

		#region ApplyOwnerAppearanceToRenderingControl

		/// <summary>
		/// Gets/sets whether the owner's appearance is applied to the RenderingControl.
		/// Default is true.
		/// </summary>
		public bool ApplyOwnerAppearanceToRenderingControl
		{
			get 
			{
				return this.ControlInfos[ControlType.Rendering].ApplyOwnerAppearance;
			}
			set 
			{
				this.ControlInfos[ControlType.Rendering].ApplyOwnerAppearance = value;
			}
		}

		#endregion ApplyOwnerAppearanceToRenderingControl

		#region EditingControl

		/// <summary>
		/// Gets/sets the control that will be used to edit in the editing element
		/// </summary>
		public Control EditingControl
		{
			get
			{
				return this.ControlInfos[ControlType.Editing].Control;
			}
			set
			{
				ControlInfo editingControlInfo = this.ControlInfos[ControlType.Editing];

				if (editingControlInfo.Control == value)
					return;

				if (value != null && value == this.ControlInfos[ControlType.Rendering].Control)
					throw new ArgumentException(SR.GetString("LE_ArgumentException_189"));

				this.UnHookEvents(ControlType.Editing);
				this.UnHookPropertyChanged(ControlType.Editing);

				editingControlInfo.Control = value;

				this.SetControlVisibility(ControlType.Editing, false);

				this.HookPropertyChanged(ControlType.Editing);
				this.HookEvents(ControlType.Editing);
			}
		}

		#endregion EditingControl

		#region EditingControlPropertyName

		/// <summary>
		/// Gets/sets the name of the property on the EditingControl that will be used to get/set the editing value.
		/// </summary>
		public string EditingControlPropertyName
		{
			get
			{
				return this.ControlInfos[ControlType.Editing].PropertyName;
			}
			set
			{
				ControlInfo editControlInfo = this.ControlInfos[ControlType.Editing];

				if (editControlInfo.PropertyName == value)
					return;

				this.UnHookPropertyChanged(ControlType.Editing);
				editControlInfo.PropertyName = value;
				this.HookPropertyChanged(ControlType.Editing);
			}
		}

		#endregion EditingControlPropertyName

		#region EnterEditModeMouseBehavior

		/// <summary>
		/// Gets/sets whether the click that was used to enter edit mode will also be send to the EditingControl
		/// </summary>
		public EnterEditModeMouseBehavior EnterEditModeMouseBehavior
		{
			get
			{
				return this.enterEditModeMouseBehavior;
			}
			set
			{
				if (!Enum.IsDefined(typeof(EnterEditModeMouseBehavior), value))
					throw new InvalidEnumArgumentException("EnterEditModeMouseBehavior", (int)value, typeof(EnterEditModeMouseBehavior));

				this.enterEditModeMouseBehavior = value;
			}
		}

		#endregion EnterEditModeMouseBehavior

		#region RenderingControl

		/// <summary>
		/// Gets/sets the control that will be used to render the embedded element
		/// </summary>
		public Control RenderingControl
		{
			get
			{
				return this.ControlInfos[ControlType.Rendering].Control;
			}
			set
			{
				ControlInfo renderingControlInfo = this.ControlInfos[ControlType.Rendering];

				if (value != null && value == this.ControlInfos[ControlType.Editing].Control)
					throw new ArgumentException(SR.GetString("LE_ArgumentException_189"));

				if (renderingControlInfo.Control == value)
					return;

				this.UnHookEvents(ControlType.Rendering);

				renderingControlInfo.Control = value;

				this.SetControlVisibility(ControlType.Rendering, false);

				this.HookEvents(ControlType.Rendering);
			}
		}

		#endregion RenderingControl

		#region RenderingControlPropertyName

		/// <summary>
		/// Gets/sets the name of the property on the RenderingControl that will be used to get/set the rendering value.
		/// </summary>
		public string RenderingControlPropertyName
		{
			get
			{
				return this.ControlInfos[ControlType.Rendering].PropertyName;
			}
			set
			{
				ControlInfo renderControlInfo = this.ControlInfos[ControlType.Rendering];

				if (renderControlInfo.PropertyName == value)
					return;

				renderControlInfo.PropertyName = value;
			}
		}

		#endregion RenderingControlPropertyName

		#region ControlContainerEditorHost

		internal virtual ControlContainerEditorHost ControlContainerEditorHost
		{
			get
			{
				if (this.controlContainerEditorHost == null && !this.Disposed)
				{
					try
					{
						// Permit only minimum necessary permissions
						SecurityPermission securityPermission = new SecurityPermission(SecurityPermissionFlag.UnmanagedCode);

						if (Utilities.CanAssert)
							securityPermission.Assert();

						this.CreateControlHostContainerWithUIPermissions();
					}
					catch
					{
						this.controlContainerEditorHost = new ControlContainerEditorHost(this);
					}

					// position it off the visible area.
					this.controlContainerEditorHost.Location = new Point(-10000, -10000);
				}

				return this.controlContainerEditorHost;
			}
		}

		#endregion ControlContainerEditorHost

		#region ControlInfos

		Dictionary<ControlType, ControlInfo> ControlInfos
		{
			get
			{
				if (this.controlInfos == null)
				{
					this.controlInfos = new Dictionary<ControlType, ControlInfo>(2);

					ControlInfo controlInfo = new ControlInfo();
					this.controlInfos.Add(ControlType.Rendering, controlInfo);

					controlInfo = new ControlInfo();
					this.controlInfos.Add(ControlType.Editing, controlInfo);
				}

				return this.controlInfos;
			}
		}

		#endregion ControlInfos

		#region EditorValue

		/// <summary>
		/// This property is called when a generic editor operation needs to
		/// set or get the value from the EditingControl.
		/// </summary>
		protected internal virtual object EditorValue
		{
			get
			{
				return this.GetControlValue(ControlType.Editing);
			}
			set
			{
				this.SetControlValue(ControlType.Editing, value);
				this.lastEditorValue = this.EditorValue;
			}
		}

		#endregion EditorValue

		#region Internal EnteringEditFromMouseClick

		internal bool EnteringEditFromMouseClick
		{
			get
			{
				return this.enteringEditFromMouseClick;
			}
			set
			{
				this.enteringEditFromMouseClick = value;
			}
		}

		#endregion EnteringEditFromMouseClick

		#region GetControlValue

		private object GetControlValue(ControlType controlType)
		{
			ControlInfo controlInfo = this.ControlInfos[controlType];

			PropertyDescriptorCollection props = TypeDescriptor.GetProperties(controlInfo.Control);
			PropertyDescriptor prop = props[controlInfo.PropertyNameResolved];

			if (prop == null)
				throw new ArgumentException(SR.GetString("LE_ArgumentException_190", controlInfo.PropertyNameResolved, controlInfo.Control.GetType()));

			return prop.GetValue(controlInfo.Control);
		}

		#endregion GetControlValue

		#region SetControlVisibility

		private void SetControlVisibility(ControlType controlType, bool visible)
		{
			ControlInfo controlInfo = this.ControlInfos[controlType];

			if (controlInfo.Control == null)
				return;

			if (controlInfo.Control.Site != null && controlInfo.Control.Site.DesignMode)
				return;

			PropertyDescriptorCollection props = TypeDescriptor.GetProperties(controlInfo.Control);
			PropertyDescriptor prop = props["Visible"];

			if (prop == null)
				return;

			prop.SetValue(controlInfo.Control, visible);
		}

		#endregion SetControlVisibility

		#region RenderingControlHost

		internal RenderingControlHost RenderingControlHost
		{
			get
			{
				if (this.renderingControlHost == null)
					this.renderingControlHost = new RenderingControlHost();

				return this.renderingControlHost;
			}
		}

		#endregion RenderingControlHost

		#region RendererValue

		/// <summary>
		/// This property is called when a generic editor operation needs to
		/// set or get the value from the RenderingControl.
		/// </summary>
		protected internal virtual object RendererValue
		{
			get
			{
				return this.GetControlValue(ControlType.Rendering);
			}
			set
			{
				this.SetControlValue(ControlType.Rendering, value);
			}
		}

		#endregion RendererValue

		#region SetControlValue

		private void SetControlValue(ControlType controlType, object newValue)
		{
			ControlInfo controlInfo = this.ControlInfos[controlType];

			if (!controlInfo.DoesPropertyExist())
				return;

			if (controlInfo.Control.Site != null && controlInfo.Control.Site.DesignMode)
				return;

			PropertyDescriptorCollection props = TypeDescriptor.GetProperties(controlInfo.Control);
			PropertyDescriptor prop = props[controlInfo.PropertyNameResolved];

			if (prop == null)
				throw new ArgumentException(SR.GetString("LE_ArgumentException_190", controlInfo.PropertyNameResolved, controlInfo.Control.GetType()));

			object valueToSet = newValue;

			if (newValue != null)
				valueToSet = ValueConstraint.ValueToDataValue(newValue, prop.PropertyType, null, null);

			try
			{
				prop.SetValue(controlInfo.Control, valueToSet);
				return;
			}
			catch { }

			// if the value is dbnull and we weren't able to set the property then we should
			// set the value as null if the property's type accepts null. for exmple, if it
			// was type string or nullable value type like int? - otherwise there's nothing
			// we can do
			try
			{
				if (valueToSet is DBNull)
				{
					if (prop.PropertyType == typeof(string) ||
						Utilities.IsNullableType(prop.PropertyType))
					{
						valueToSet = null;
					}
				}

				prop.SetValue(controlInfo.Control, valueToSet);
			}
			catch { }
		}

		#endregion SetControlValue

		#region ShouldRenderRenderingControl

		internal bool ShouldRenderRenderingControl
		{
			get
			{
				Control renderingControl = this.RenderingControl;

				if (renderingControl == null)
					return false;

				// if the rendering control is associated with a site in designmode then
				// ignore it. don't display it as it will be disruptive to the user's view
				//
				bool isDesignMode = renderingControl.Site != null ? renderingControl.Site.DesignMode : false;
				return !isDesignMode;
			}
		}

		#endregion ShouldRenderRenderingControl

		#region CreateControlHostContainerWithUIPermissions

		// Creates the host in a separate method that requires the UI permissions.
		[SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
		private void CreateControlHostContainerWithUIPermissions()
		{
			this.controlContainerEditorHost = new ControlContainerEditorHostWithUIPermissions(this);
		}

		#endregion CreateControlHostContainerWithUIPermissions

		#region HookPropertyChanged

		private void HookPropertyChanged(ControlType controlType)
		{
			ControlInfo controlInfo = this.ControlInfos[controlType];

			if (controlInfo.IsPropertyChangeHooked)
				return;

			controlInfo.IsPropertyChangeHooked = false;

			if (controlInfo.Control == null)
				return;

			INotifyPropertyChanged npc = controlInfo.Control as INotifyPropertyChanged;

			if (npc != null)
			{
				npc.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(this.iNotifyPropertyChanged_PropertyChanged);
			}
			else
			{
				EventDescriptorCollection eventDescriptors = TypeDescriptor.GetEvents(controlInfo.Control);
				EventDescriptor eventDescriptor = eventDescriptors[controlInfo.PropertyNameResolved + "Changed"];

				if (eventDescriptor == null)
					return;

				if (eventDescriptor.EventType != typeof(EventHandler))
					return;

				eventDescriptor.AddEventHandler(controlInfo.Control, new EventHandler(this.control_PropertyChanged));
			}

			controlInfo.IsPropertyChangeHooked = true;
		}

		#endregion HookPropertyChanged

		#region UnHookPropertyChanged

		private void UnHookPropertyChanged(ControlType controlType)
		{
			ControlInfo controlInfo = this.ControlInfos[controlType];

			if (controlInfo.IsPropertyChangeHooked == false)
				return;

			if (controlInfo.Control == null)
				return;

			INotifyPropertyChanged npc = controlInfo.Control as INotifyPropertyChanged;
			
			if (npc != null)
			{
				npc.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(this.iNotifyPropertyChanged_PropertyChanged);
			}
			else
			{
				EventDescriptorCollection eventDescriptors = TypeDescriptor.GetEvents(controlInfo.Control);
				EventDescriptor eventDescriptor = eventDescriptors[controlInfo.LastHookedPropertyName + "Changed"];

				if (eventDescriptor == null)
					return;

				eventDescriptor.RemoveEventHandler(controlInfo.Control, new EventHandler(this.control_PropertyChanged));
			}

			controlInfo.IsPropertyChangeHooked = false;
		}

		#endregion UnHookPropertyChanged

		#region InternalDataValueToText

		internal string InternalDataValueToText(object valueToConvert, EmbeddableEditorOwnerBase owner, object ownerContext, bool applyFormatString)
		{
			string valueListText = EditorWithCombo.GetValueListItemDisplayTextFromDataValue(valueToConvert, owner, ownerContext, this.IsInEditMode);

			if (valueListText != null)
				return valueListText;

			return base.DataValueToText(valueToConvert, owner, ownerContext, applyFormatString);
		}

		#endregion InternalDataValueToText

		#region IsControlNull

		private bool IsControlNull(ControlType controlType)
		{
			switch (controlType)
			{
				case ControlType.Rendering:
					return (this.RenderingControl == null);

				case ControlType.Editing:
					return (this.EditingControl == null);

				default:
					throw new ArgumentException("Unknown ControlType");
			}
		}

		#endregion IsControlNull

		#region ResolveNullTextAppearance

		internal bool ResolveNullTextAppearance(
			ref	AppearanceData appearance, 
			ref AppearancePropFlags requestedProps,
			EmbeddableEditorOwnerBase owner, 
			object ownerContext, 
			bool isHotTracking)
		{
			if (null == owner)
				return false;

			EmbeddableUIElementBase elementBeingEdited = this.ElementBeingEdited;
			if (elementBeingEdited != null && elementBeingEdited.Owner == owner && elementBeingEdited.OwnerContext == ownerContext)
				return false;

			string nullText = string.Empty;

			if (owner.GetNullText(ownerContext, out nullText))
			{
				if (nullText != null && nullText.Length > 0)
				{
					object dataFilteredNullValue = this.GetDataFilteredDestinationValue(ConversionDirection.OwnerToEditor, owner, ownerContext);

					if (dataFilteredNullValue == null || dataFilteredNullValue == DBNull.Value)
					{
						Infragistics.Win.AppStyling.ResolutionOrderInfo order;
						Infragistics.Win.AppStyling.UIRole role = Infragistics.Win.AppStyling.StyleUtilities.GetCachedRoleHelper(
							ref this.cachedNullTextRole, owner, ownerContext, 
							"NullText", 
							out order);

						Infragistics.Win.AppStyling.StyleUtilities.ResolveAppearance(true, order, role, ref appearance, ref requestedProps, Infragistics.Win.AppStyling.RoleState.Normal);

						if (order.UseControlInfo)
							owner.ResolveAppearance(ownerContext, ref appearance, ref requestedProps, EmbeddableEditorArea.NullText, isHotTracking);

						Infragistics.Win.AppStyling.StyleUtilities.ResolveAppearance(false, order, role, ref appearance, ref requestedProps, Infragistics.Win.AppStyling.RoleState.Normal);
					}
				}
			}
			return false;
		}

		#endregion ResolveNullTextAppearance

		#region ResolveOwnerNullTextAppearance

		internal override void ResolveOwnerNullTextAppearance(ref  AppearanceData appearance, ref AppearancePropFlags requestedProps, EmbeddableEditorOwnerBase owner, object ownerContext)
		{
			this.ResolveNullTextAppearance(ref appearance, ref requestedProps, owner, ownerContext, false);
		}

		#endregion ResolveOwnerNullTextAppearance

		#region ResolveOwnerAppearance

		internal static AppearanceData ResolveOwnerAppearance(EmbeddableEditorOwnerBase owner, object ownerContext)
		{
			AppearancePropFlags propFlags = AppearancePropFlags.AllRender;
			AppearanceData appearance = new AppearanceData();

			owner.ResolveAppearance(ownerContext, ref appearance, ref propFlags);

			return appearance;
		}
		#endregion ResolveOwnerAppearance

		#region SetFocusWithValidation

		internal bool SetFocusWithValidation()
		{
			if (this.EditingControl.Focused)
				return true;

			bool focused = Utilities.FocusControl(this.EditingControl);

			if (!focused)
				this.ExitEditMode(false, true);

			return focused;
		}
		#endregion SetFocusWithValidation

		#region SimulateMouseDown

		private void SimulateMouseDown()
		{
			ControlContainerEditorHostWithUIPermissions unSharableEditor = this.ControlContainerEditorHost as ControlContainerEditorHostWithUIPermissions;
			if (unSharableEditor != null)
				unSharableEditor.SimulateLButtonDown();
		}

		#endregion SimulateMouseDown

		#region HookEvents

		private void HookEvents(ControlType controlType)
		{
			this.UnHookEvents(controlType);

			ControlInfo controlInfo = this.ControlInfos[controlType];

			if (controlInfo.Control == null)
				return;

			switch (controlType)
			{
				case ControlType.Rendering:
					controlInfo.Control.Disposed += new EventHandler(this.RenderingControl_Disposed);
					break;

				case ControlType.Editing:
					controlInfo.Control.Disposed += new EventHandler(this.EditingControl_Disposed);
					break;

				default:
					throw new ArgumentException("Unknown ControlType");
			}
		}
		#endregion HookEvents

		#region UnHookEvents

		private void UnHookEvents(ControlType controlType)
		{
			ControlInfo controlInfo = this.ControlInfos[controlType];

			if (controlInfo.Control == null)
				return;

			switch (controlType)
			{
				case ControlType.Rendering:
					controlInfo.Control.Disposed -= new EventHandler(this.RenderingControl_Disposed);
					break;

				case ControlType.Editing:
					controlInfo.Control.Disposed -= new EventHandler(this.EditingControl_Disposed);
					break;

				default:
					throw new ArgumentException("Unknown ControlType");
			}
		}
		#endregion UnHookEvents

		#region ApplyOwnerAppearance

		protected internal void ApplyOwnerAppearance(ControlType controlType, ref AppearanceData appearance)
		{
			ControlInfo controlInfo = this.ControlInfos[controlType];

			if (controlInfo.ApplyOwnerAppearance == false)
				return;

			Control control = controlInfo.Control;

			bool shouldSetBackColor		= controlInfo.ShouldSetProperty(ControlInfo.ControlProperty.BackColor);
			bool shouldSetForeColor		= controlInfo.ShouldSetProperty(ControlInfo.ControlProperty.ForeColor);
			bool shouldSetBackImage		= controlInfo.ShouldSetProperty(ControlInfo.ControlProperty.BackgroundImage);  
			bool shouldSetBackImageLayout = controlInfo.ShouldSetProperty(ControlInfo.ControlProperty.BackgroundImageLayout);

			if (shouldSetBackColor)
			{
				bool backcolorSet = false;

				// Support transparent backColor but use original backcolor if setting it generates
				// an exception. Use A instead of Transparent, because there could be other colors
				// returned by ResolveAppearance with transparent A values.
				//
				if (appearance.BackColor.A == 255)
				{
					try
					{
						control.BackColor = appearance.BackColor;
						backcolorSet = true;
					}
					catch
					{
						// don't try to set the backcolor again
						controlInfo.SetShouldSetProperty(ControlInfo.ControlProperty.BackColor, false);
					}
				}
				// if the control supports a transparent backcolor then try to use it as is.
				//
				else if (controlInfo.SupportTransparentBackColor)
				{
					try
					{
						control.BackColor = appearance.BackColor;
						backcolorSet = true;
					}
					catch (ArgumentException)
					{
						// if an argument exception is thrown we know that it doesn't support a transparent
						// backcolor so avoid the exception case from now on
						//
						controlInfo.SupportTransparentBackColor = false;
					}
					catch
					{
						// don't try to set the backcolor again
						controlInfo.SetShouldSetProperty(ControlInfo.ControlProperty.BackColor, false);
					}
				}

				shouldSetBackColor = controlInfo.ShouldSetProperty(ControlInfo.ControlProperty.BackColor);

				if (shouldSetBackColor && !backcolorSet)
				{
					// Since backcolor doesn't support transparency, avoid setting it to transparent.
					// Check for a fully transparent color, since some colors returned from ResolveAppearance
					// could be partially transparent.
					//
                    if (appearance.BackColor.IsEmpty || appearance.BackColor == Color.Transparent)
						control.BackColor = controlInfo.OriginalBackColor;
					else
						control.BackColor = Color.FromArgb(appearance.BackColor.R, appearance.BackColor.G, appearance.BackColor.B);
				}
			}

			if (shouldSetForeColor)
			{
				try
				{
					control.ForeColor = appearance.ForeColor;
				}
				catch
				{
					// don't try to set the forecolor again
					controlInfo.SetShouldSetProperty(ControlInfo.ControlProperty.ForeColor, false);
				}
			}

			if (shouldSetBackImage)
			{
				try
				{
					control.BackgroundImage = appearance.ImageBackground;
				}
				catch
				{
					// don't try to set the backimage again
					controlInfo.SetShouldSetProperty(ControlInfo.ControlProperty.BackgroundImage, false);
				}
			}

			if (shouldSetBackImageLayout)
			{
				try
				{
					switch (appearance.ImageBackgroundStyle)
					{
						case ImageBackgroundStyle.Centered:
							control.BackgroundImageLayout = ImageLayout.Center;
							break;

						case ImageBackgroundStyle.Stretched:
							control.BackgroundImageLayout = ImageLayout.Stretch;
							break;

						case ImageBackgroundStyle.Tiled:
							control.BackgroundImageLayout = ImageLayout.Tile;
							break;

						default:
							control.BackgroundImageLayout = ImageLayout.None;
							break;
					}
				}
				catch
				{
					// don't try to set the BackgroundImageLayout again
					controlInfo.SetShouldSetProperty(ControlInfo.ControlProperty.BackgroundImageLayout, false);
				}
			}
		}
		#endregion ApplyOwnerAppearance

		public Image GetRendererImage(
			Size imageSize,
			EmbeddableEditorOwnerBase owner, 
			object ownerContext,
			ControlContainerEmbeddableUIElement controlContainerEmbeddableUIElement)
		{
			Control renderingControl = this.RenderingControl;

			if (renderingControl == null)
				return null;

			renderingControl.Size = imageSize;

			AppearanceData appearance = ControlContainerEditor.ResolveOwnerAppearance(owner, ownerContext);

			this.ApplyOwnerAppearance(ControlType.Rendering, ref appearance);
			
			// set the value of the rendered control
			//
			object val = this.GetDataFilteredDestinationValue(ConversionDirection.OwnerToEditor, owner, ownerContext);
			this.RendererValue = val;

			RenderingControlHost renderingControlHost = null;

			// position the windows form
			//
			Control ownerControl = owner.GetControl(ownerContext);
			if (ownerControl != null)
			{
				renderingControlHost = this.RenderingControlHost;
				renderingControlHost.SetEmbeddableElement(controlContainerEmbeddableUIElement);
				renderingControlHost.SetBounds(-32768, -32768, imageSize.Width, imageSize.Height);
				
				if ( false == ownerControl.Controls.Contains( renderingControlHost ) )
					ownerControl.Controls.Add(renderingControlHost);

				renderingControl.Dock = DockStyle.Fill;				

				if ( false == renderingControlHost.Controls.Contains( renderingControl ) )
					renderingControlHost.Controls.Add(renderingControl);

				// Don't turn the visibility of the host on and off as this generates an annoying flicker in
				// some host applications.
				if ( false == renderingControl.Visible )
					this.SetControlVisibility(ControlType.Rendering, true);
			}

			Bitmap bitmap = new Bitmap(imageSize.Width, imageSize.Height);
			renderingControl.DrawToBitmap(bitmap, new Rectangle(Point.Empty, imageSize));

			if ( null != renderingControlHost )
				renderingControlHost.SetEmbeddableElement(null);

			return bitmap;
		}

		#region CanEditType

		/// <summary>
		/// Returns true if the editor can edit values of the specified type.
		/// </summary>
		/// <param name="type"></param>
		/// <returns></returns>		
		public override bool CanEditType(Type type)
		{
			if (this.EditingControl == null)
				return false;

			return this.CanRenderType(type);
		}

		#endregion CanEditType

		#region CanFocus

		/// <summary>
		/// Returns a boolean indicating if the editor can receive input focus.
		/// </summary>
		/// <value></value>
		public override bool CanFocus
		{
			get
			{
				return (this.EditingControl != null);
			}
		}

		#endregion CanFocus

		#region CanRenderType

		/// <summary>
		/// Returns whether the editor can render values of the specified type.
		/// </summary>
		/// <param name="type"></param>
		/// <returns></returns>
		public override bool CanRenderType(Type type)
		{
			// ControlContainers can render any value.
			return true;
		}

		#endregion CanRenderType

		#region Clone

		/// <summary>
		/// Returns a clone of the editor.
		/// </summary>
		/// <param name="defaultOwner"></param>
		/// <returns></returns>
		public override EmbeddableEditorBase Clone(EmbeddableEditorOwnerBase defaultOwner)
		{
			throw new NotSupportedException();
		}

		#endregion Clone

		#region CurrentEditText

		/// <summary>
		/// Returns the text representation of Value. This value will change based 
		/// on the state of the editor. When in EditMode, it will return the 
		/// text in its native editing format otherwise it will return the edit 
		/// text in its display format.
		/// </summary>
		public override string CurrentEditText
		{
			get
			{
				if (this.IsInEditMode == false)
					throw new ArgumentException(SR.GetString("LE_ArgumentException_15"));

				EmbeddableUIElementBase elementBeingEdited = this.ElementBeingEdited;

				return this.DataValueToText(this.EditorValue, elementBeingEdited.Owner, elementBeingEdited.OwnerContext);
			}
		}
		#endregion CurrentEditText

		#region Focus

		/// <summary>
		/// Gives the input focus to the editor.
		/// </summary>
		/// <returns></returns>
		public override bool Focus()
		{
			if (this.EditingControl == null)
				return false;

			if (this.IsInEditMode == false)
				return false;

			if (this.Focused || this.EditingControl.ContainsFocus)
				return true;

			return this.EditingControl.Focus();
		}
		#endregion Focus

		#region Focused

		/// <summary>
		/// Indicates whether the editor has input focus.
		/// </summary>
		/// <value></value>
		public override bool Focused
		{
			get
			{
				if (this.EditingControl == null)
					return false;

				if (this.IsInEditMode == false)
					return false;

				return this.EditingControl.Focused;
			}
		}

		#endregion Focused

		#region GetAutoConvertedDestinationValue

		protected override object GetAutoConvertedDestinationValue(ConversionDirection direction, object sourceVal, Type destinationType, out bool isValidConversion, EmbeddableEditorOwnerBase owner, object ownerContext)
		{
			switch (direction)
			{
				case ConversionDirection.EditorToDisplay:
				{
					isValidConversion = true;

					string nullText = string.Empty;

					// If nulltext is null, return an empty string
					owner.GetNullText(ownerContext, out nullText);

					// First see if we can return a display text from the embeddable editor
					string displayText = null;

					#region Get ValueList DisplayText

					// Make use of the cached value list item index where available to speed up the lookup.
					// 
					IValueList valueList = owner.GetValueList( ownerContext );

					if ( null != valueList )
					{
						int selectedItemIndex = -1;

						// If in edit mode then get value list index from value list itself.
						// Otherwise check the editor context to see if the value list index was saved the 
						// last time the value list was displayed.
						// 
						if ( this.IsInEditMode )
							selectedItemIndex = valueList.SelectedItemIndex;
						else
						{
							object val = owner.GetEditorContext( ownerContext );
							if ( val is int )
								selectedItemIndex = (int)val;
						}

						displayText = valueList.GetText( sourceVal, ref selectedItemIndex );

						if ( selectedItemIndex > -1 )
							owner.SetEditorContext( ownerContext, selectedItemIndex );

						if ( null != displayText )
						{
							EditorWithText.ApplyCharacterCasing(this.ElementBeingEdited, ref displayText);
							return displayText;
						}
                    }
					#endregion ValueList DisplayText

					if (null == sourceVal || sourceVal is DBNull)
						return nullText;

					// Next try to use the element's display text if the element exists
					string elementText = string.Empty;
					bool isElementInEditMode = this.IsInEditMode;

					bool isInEditMode = !isElementInEditMode;

					elementText = this.DataValueToText(sourceVal, owner, ownerContext, isInEditMode);
					
					if (null == elementText)
						return nullText;

					return elementText;
				}	

				default:
				{
					// Default behavior
					return base.GetAutoConvertedDestinationValue(direction, sourceVal, destinationType, out isValidConversion, owner, ownerContext);
				}
			}
		}

		#endregion GetAutoConvertedDestinationValue

		#region GetElementText

		/// <summary>
		/// Converts the embeddable element'ss value to a display string
		/// </summary>
		/// <param name="element">The embeddable element refering to the associated value and owner</param>
		/// <param name="ignorePasswordChar">Indicates whether passwordchar should be ignored</param>
		/// <returns>A display string</returns>
		protected internal virtual string GetElementText(EmbeddableUIElementBase element, bool ignorePasswordChar)
		{
			// If the editor instance does not match our editor return emptystring
			if (element.Editor != this)
				return string.Empty;
			

			// FIRST - get the data value passed in 
			//
			EmbeddableEditorOwnerBase owner = element.Owner;
			object ownerContext = element.OwnerContext;

			object sourceVal = null;
			if ( element != null && element == this.ElementBeingEdited && this.IsInEditMode && !this.isInOnBeforeEnterEditMode )
				sourceVal = this.EditorValue;	
			else
                sourceVal = this.GetDataFilteredDestinationValue(  ConversionDirection.OwnerToEditor, owner, ownerContext );

			// We need to respect the stored value in case we're dealing with a filtered value.
			//
			bool isFilteredValue = false;
			object storedValue = null;
			
			if (this.DataFilter != null)
				storedValue = this.GetDataFilteredDestinationValue(sourceVal,  ConversionDirection.EditorToDisplay, out isFilteredValue, element.Owner, element.OwnerContext);

			#region Use DataFilter

			// Only use DataFilter if the actual embeddable editor exists and can handle
			// EditorToDisplay datatype conversions
			if (this.DataFilter != null && (DefaultableBoolean.True == dfCache.CanHandle[1]))
			{
				if (isFilteredValue)
					return (string)storedValue;

				// Push the display text of the element being edited as it's being changed.
				// 
				bool isBeingEdited = element != null && element == this.ElementBeingEdited;
				if (isBeingEdited)
					return this.CurrentEditText;

				// If the element is not in edit mode then we should be returning string.empty.
				// 
				return string.Empty;
			}
			#endregion Use DataFilter

			#region Get ValueList DisplayText

			string nullText = string.Empty;
			element.Owner.GetNullText( element.OwnerContext, out nullText );

			// Re-use the valuelist item corresponding to the current value.
			// 
			string valListElementText = null;
			IValueList valueList = element.Owner.GetValueList( element.OwnerContext );

			if ( null != valueList )
			{
				int selectedItemIndex = -1;
				bool elementBeingEdited = element == this.ElementBeingEdited;

				// If in edit mode and the element is the one being edited then get value list index from 
				// value list itself. Otherwise check the editor context to see if the value list index was
				// saved the last time the value list was displayed.
				// 
				if ( elementBeingEdited && this.IsInEditMode )
					selectedItemIndex = valueList.SelectedItemIndex;
				else
				{
					object val = element.Owner.GetEditorContext( element.OwnerContext );
					if ( val is int )
						selectedItemIndex = (int)val;
				}

				valListElementText = valueList.GetText( sourceVal, ref selectedItemIndex );

				if ( selectedItemIndex > -1 )
					element.Owner.SetEditorContext( element.OwnerContext, selectedItemIndex );
								
				if ( null != valListElementText )
				{
					if (!EditorWithText.ApplyPasswordChar(element, ref valListElementText))
					{
						EditorWithText.ApplyCharacterCasing(element, ref valListElementText);
					}					
					return valListElementText;
				}
			}
			#endregion Get ValueList DisplayText

			// If null, return nulltext if its an inactive element or empty-string if its
			// an activecell, since we don't want to display nulltext in activecells
			if (null == sourceVal || sourceVal is DBNull)
			{
				if (!element.IsInEditMode)
					return nullText;
				else
					return string.Empty;
			}

			string elementText = string.Empty;

			bool isInEditMode = element.Editor.IsInEditMode && element == element.Editor.ElementBeingEdited;
			bool isInEditModeHelper = !isInEditMode;
			elementText = this.InternalDataValueToText( sourceVal, element.Owner, element.OwnerContext, isInEditModeHelper );

			if ( null == elementText )
				return nullText;

			if ( !ignorePasswordChar )
			{
				// Apply PasswordChar and CharacterCasing if available,			
				if ( !EditorWithText.ApplyPasswordChar( element, ref elementText ) )
					EditorWithText.ApplyCharacterCasing( element, ref elementText );
			}
			else
			{
				// Apply CharacterCasing if available,			
				EditorWithText.ApplyCharacterCasing( element, ref elementText );
			}

			return elementText;
		}

		/// <summary>
		/// Returns the value to be edited, which is the raw type version of the stored value.
		/// </summary>
		/// <returns></returns>
		protected override object GetEditorValue()
		{
			return this.EditorValue;
		}

		#endregion GetElementText

		#region GetEmbeddableElement

		/// <summary>
		/// Creates or reinitializes an embeddable element with the current property values of the editor.
		/// </summary>
		/// <param name="parentElement"></param>
		/// <param name="owner"></param>
		/// <param name="ownerContext"></param>
		/// <param name="includeEditElements"></param>
		/// <param name="reserveSpaceForEditElements"></param>
		/// <param name="drawOuterBorders"></param>
		/// <param name="isToolTip"></param>
		/// <param name="previousElement"></param>
		/// <returns></returns>
		public override EmbeddableUIElementBase GetEmbeddableElement(
			UIElement parentElement,
			EmbeddableEditorOwnerBase owner,
			object ownerContext,
			bool includeEditElements,
			bool reserveSpaceForEditElements,
			bool drawOuterBorders,
			bool isToolTip,
			EmbeddableUIElementBase previousElement)
		{
			// We shouldn't make a new element every time an editor checks to see whether it should
			// create an element. We should first check to see if an element is already there or not.
			//
			ControlContainerEmbeddableUIElement onlyUsedForCast = null;
			if (null != previousElement && typeof(ControlContainerEmbeddableUIElement) == previousElement.GetType())
				onlyUsedForCast = previousElement as ControlContainerEmbeddableUIElement;

			// If the previousElement is in the middle of edit operation, then we definitely
			// need to use it to preserve the value being edited.
			// 
			if (null != previousElement && ElementBeingEdited == previousElement)
			{
				previousElement.Initialize( owner, this, ownerContext, includeEditElements, reserveSpaceForEditElements, drawOuterBorders, isToolTip);
				return previousElement;
			}
			// If the parent and other stuff is the same then use previous element.
			//
			else if (null != onlyUsedForCast && onlyUsedForCast.Parent == parentElement 
				&& previousElement is ControlContainerEmbeddableUIElement 
				)
			{
				previousElement.Initialize(owner, this, ownerContext, includeEditElements, reserveSpaceForEditElements, drawOuterBorders, isToolTip);
				return previousElement;
			}

			return new ControlContainerEmbeddableUIElement(parentElement, owner, this, ownerContext, includeEditElements, reserveSpaceForEditElements, drawOuterBorders, isToolTip);
		}

		#endregion GetEmbeddableElement

		#region GetEmbeddableElementType

		/// <summary>
		/// Returns the type of the embeddable element this editor uses to render itself.
		/// </summary>
		/// <returns></returns>
		public override Type GetEmbeddableElementType()
		{
			return typeof(ControlContainerEmbeddableUIElement);
		}

		#endregion GetEmbeddableElementType

		#region GetSize
		/// <summary>
		/// Returns the preferred size of the embeddable element using specified parameters.
		/// </summary>
		/// <param name="sizeInfo"></param>
		/// <returns></returns>
		protected override Size GetSize(ref EditorSizeInfo sizeInfo)
		{
			Size editorSize = Size.Empty;

			EmbeddableEditorOwnerBase owner = sizeInfo.Owner;
			object ownerContext = sizeInfo.OwnerContext;

			AppearanceData appearance;
			
			if ( this.ShouldRenderRenderingControl )
			{
				// FIRST - get the owner's value and render using it
				//

				// get the value from the owner and place it into the rendering editor
				//
				object val = this.GetDataFilteredDestinationValue(ConversionDirection.OwnerToEditor, owner, ownerContext);
				this.RendererValue = val;

				// resolve the appearance and apply it to the rendering control
				//
				appearance = ControlContainerEditor.ResolveOwnerAppearance(owner, ownerContext);
				this.ApplyOwnerAppearance(ControlType.Rendering, ref appearance);

				editorSize = this.RenderingControl.PreferredSize;
			}
			else
			{
				bool full = sizeInfo.Full;

				// General sizing logic:
				// - owner's padding
				// - text deltaSize
				// - owner's borders (if IncludeBorders = true)

				Size ownerPadding = Size.Empty;
				owner.GetPadding(ownerContext, out ownerPadding);
				editorSize.Width += ownerPadding.Width * 2;
				editorSize.Height += ownerPadding.Height * 2;

				if (sizeInfo.IncludeBorders == true)
					this.AdjustSizeForOwnerBorders(owner, ownerContext, ref editorSize);

				editorSize.Width += 2; // allow for a border...

				int maxWidth = full == true ? sizeInfo.MaxTextWidth - editorSize.Width : 0;

				// Pass the OwnerContext and let the owner determine the text
				// to use based on the context...
				Size sizeOfTheTextToDisplay = this.GetTextSizeOfValue(owner, sizeInfo.OwnerContext, true, maxWidth, sizeInfo.IsToolTip);

				editorSize.Width += full == true ? sizeOfTheTextToDisplay.Width : 0;
				editorSize.Height += sizeOfTheTextToDisplay.Height;

				EmbeddableElementDisplayStyle displayStyle = owner.GetDisplayStyle( ownerContext );
				switch (displayStyle)
				{
					case EmbeddableElementDisplayStyle.Standard:
					case EmbeddableElementDisplayStyle.Default:
						break;

					default:
						EditorWithText.ExpandForDisplayStyle(displayStyle, ref editorSize );
						break;
				}

                // Use the overload that doesn't require us to create an element.
                // The ResolveAppearance method requires an element to be validated already.
                //
                appearance = new AppearanceData();
                AppearancePropFlags requiredFlags = AppearancePropFlags.ImageHAlign | AppearancePropFlags.ImageVAlign |
                    AppearancePropFlags.Image;

                owner.ResolveAppearance(ownerContext, ref appearance, ref requiredFlags);
			}

			// Factor in the image sizes.
			Size sizeOfImages = Size.Empty;

			if (appearance.Image != null)
			{
				ImageList imageList = owner.GetImageList(ownerContext);
				Image image = appearance.GetImage(imageList);

				if (owner.GetSizeOfImages(ownerContext, out sizeOfImages) == false)
                    sizeOfImages = image.Size;
			}

			// Add the size of the image
			if (appearance.ImageVAlign == VAlign.Middle)
				editorSize.Height = Math.Max(sizeOfImages.Height, editorSize.Height);
			else
				editorSize.Height += sizeOfImages.Height;

			if (appearance.ImageHAlign == HAlign.Center)
				editorSize.Width = Math.Max(sizeOfImages.Width, editorSize.Width);
			else
				editorSize.Width += sizeOfImages.Width;

			return editorSize;
		}
		#endregion GetSize

		#region IsInputKey
		/// <summary>
		/// Returns true if the key is an input key; otherwise it returns false. An input key is a key that you want the control to receive when it has focus. 
		/// </summary>
		/// <param name="keyData"></param>
		/// <returns></returns>
		public override bool IsInputKey(Keys keyData)
		{
			// Never handle any keystrokes directly. Always let the embedded control handle them directly.
			return false;
		}
		#endregion IsInputKey

		#region OnAfterEnterEditMode

		/// <summary>
		/// Called after the editor has entered edit mode.
		/// </summary>
		protected override void OnAfterEnterEditMode()
		{
			this.ElementBeingEdited.DirtyChildElements();
			this.ElementBeingEdited.VerifyChildElements( true );

			if (this.EnteringEditFromMouseClick && this.EnterEditModeMouseBehavior == EnterEditModeMouseBehavior.EnterEditModeAndClick)
			{
				try
				{
					this.SimulateMouseDown();
				}
				catch { }

				this.EnteringEditFromMouseClick = false;
			}

			base.OnAfterEnterEditMode();
		}
		#endregion OnAfterEnterEditMode

		#region OnBeforeEnterEditMode

		/// <summary>
		/// Called before the editor enters edit mode. This gives the editor a chance to suppress the Enter EditMode event.
		/// </summary>
		/// <param name="cancel"></param>
		protected override void OnBeforeEnterEditMode(ref bool cancel)
		{
			base.OnBeforeEnterEditMode (ref cancel);

			if (cancel == true)
				return;

			#region OnBeforeEnterEditMode

			// if the element being edited is a ControlContainerEmbeddableUIElement
			//
			ControlContainerEmbeddableUIElement controlContainerElement = this.ElementBeingEdited as ControlContainerEmbeddableUIElement;
			if (controlContainerElement != null)
			{
				EmbeddableEditorOwnerBase owner = controlContainerElement.Owner;
				object ownerContext = controlContainerElement.OwnerContext;

				// get the value for the editing control
				//
				object val = this.GetDataFilteredDestinationValue(ConversionDirection.OwnerToEditor, owner, ownerContext);

				// get the editingControl
				// 
				Control editingControl = this.EditingControl;

				// set the position
				//
				Rectangle editAreaRect = controlContainerElement.EditArea;
				this.ControlContainerEditorHost.SetBounds(editAreaRect.Left,
														  editAreaRect.Top,
														  editAreaRect.Width,
														  editAreaRect.Height);
				editingControl.Dock = DockStyle.Fill;
				editingControl.TabIndex = 1;

				this.EditorValue = val;
				this.lastEditorValue = this.EditorValue;

				// resolve the appearance and apply it to the editing control
				AppearanceData appearance = ControlContainerEditor.ResolveOwnerAppearance(owner, ownerContext);

				// apply the appearance
				this.ApplyOwnerAppearance(ControlType.Editing, ref appearance);

				// add the control to the embeddable editor
				this.ControlContainerEditorHost.Controls.Add(editingControl);

				if (!editingControl.Visible)
					this.SetControlVisibility(ControlType.Editing, true);

				// See if the owner can give us an owner control
				Control ownerControl = owner.GetControl(ownerContext);
				if (ownerControl != null)
					ownerControl.Controls.Add(this.ControlContainerEditorHost);

				if (false == this.ControlContainerEditorHost.Visible)
					this.ControlContainerEditorHost.Visible = true;

				editingControl.Focus();
			}

			#endregion OnBeforeEnterEditMode
			
		}
		#endregion OnBeforeEnterEditMode

		#region OnBeforeExitEditMode

		/// <summary>
		/// Called before the editor exits edit mode. This gives the editor a chance to suppress the Exit EditMode event.
		/// </summary>
		/// <param name="cancel"></param>
		/// <param name="forceExit"></param>
		/// <param name="applyChanges"></param>
		protected override void OnBeforeExitEditMode(ref bool cancel, bool forceExit, bool applyChanges)
		{
			// Validate the children of the host; if validation fails for one of the
			// hosted controls then don't exit edit mode.
			//
			bool valid = this.ControlContainerEditorHost.ValidateChildren();

			if (!valid)
			{
				cancel = true;
				return;
			}

			base.OnBeforeExitEditMode (ref cancel, forceExit, applyChanges);

			if (cancel == true)
				return;

			if (null != this.ElementBeingEdited && null != this.ElementBeingEdited.Owner)
			{
				EmbeddableEditorOwnerBase owner = this.ElementBeingEdited.Owner;
				object ownerContext = this.ElementBeingEdited.OwnerContext;

				// Restore the focus to the owner control if the host had the active control.
				Control ownerControl = owner.GetControl(ownerContext);
				Utilities.SetFocusToOwnerIfActive(ownerControl, this.ControlContainerEditorHost, Utilities.IsActiveControlInContainer(this.ControlContainerEditorHost) );
			}

			// Hide the ControlContainerEditorHost if it doesn't contain the focus.
			//
			if (false == this.ControlContainerEditorHost.ContainsFocus)
			{
				this.ControlContainerEditorHost.Hide(  );

				// also, correct the ActiveControl so that the focus isn't returned to the last child control
				// we had focus in since the host has since lost focus.
				Utilities.CorrectActiveControl(this.ControlContainerEditorHost);
			}
			else
			{
				// Move the host off instead of hiding it as otherwise the focus will get moved to the control
				// in the host.
				//
				this.ControlContainerEditorHost.SetBounds( -32768, 
					-32768, 0, 0, BoundsSpecified.Location );
			}

			if (this.ElementBeingEdited != null)
				this.ElementBeingEdited.DirtyChildElements();
		}
		#endregion OnBeforeExitEditMode

		#region OnDispose

		/// <summary>
		/// Called when the object is being disposed.
		/// </summary>
		protected override void OnDispose()
		{
			if (this.controlContainerEditorHost != null)
			{
				this.controlContainerEditorHost.Dispose();
			}

			if (this.renderingControlHost != null)
			{
				this.renderingControlHost.Dispose();
			}

			base.OnDispose();
		}
		#endregion OnDispose

		#region SetEditorValue

		/// <summary>
		/// Sets the editor's value without validation
		/// </summary>
		/// <param name="newVal"></param>
		public override void SetEditorValueInternal(object newVal)
		{
			if ( EmbeddableEditorBase.AreValuesEqual( this.lastEditorValue, newVal ) )
				return;
			
			this.EditorValue = newVal;
			this.lastEditorValue = this.EditorValue;

			// If the editor value is modified, then the element needs to be
			// dirtied.
			// 
			if ( null != this.ElementBeingEdited )
				this.ElementBeingEdited.DirtyChildElements( );

			this.RaiseValueChangedEvent();
		}
		#endregion SetEditorValue

		#region Value

		/// <summary>
		/// Most editors store a primary value, and this property accesses it.
		/// </summary>
		public override object Value
		{
			get
			{
				return base.Value;
			}
			set
			{
				if (this.IsInEditMode == false)
					throw new ArgumentException(SR.GetString("LE_ArgumentException_15"));

				// Conversion away from database type
				value = this.GetDataFilteredDestinationValue(value, ConversionDirection.OwnerToEditor, this.ElementBeingEdited.Owner, this.ElementBeingEdited.OwnerContext);

				// Set the editor value without running it through the ValueConstraint.
				this.SetEditorValueInternal(value);
			}
		}
		#endregion Value

		#region Event Handlers

		/// <summary>
		/// Handles the PropertyChanged event on a control.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void control_PropertyChanged(object sender, EventArgs e)
		{
			this.RaiseValueChangedEvent();
		}

		/// <summary>
		/// Handles the core PropertyChanged event for an INotifyPropertyChanged object.
		/// </summary>
		private void iNotifyPropertyChanged_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			ControlInfo controlInfo = this.ControlInfos[ControlType.Editing];

			if (string.Compare(controlInfo.PropertyNameResolved, e.PropertyName, false) == 0)
				this.RaiseValueChangedEvent();
		}

		private void EditingControl_Disposed(object sender, EventArgs e)
		{
			this.EditingControl = null;
		}

		private void RenderingControl_Disposed(object sender, EventArgs e)
		{
			this.RenderingControl = null;
		}

		#endregion Event Handlers

		#region IDisposable Members

		void IDisposable.Dispose()
		{
			this.Dispose();
		}

		#endregion IDisposable Members
		#endregion Public Methods, Properties And Events
	}
}
