using System;
using System.Security.Permissions;
using System.Drawing;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win;
using Infragistics.Win.AppStyling;
using System.Runtime.Serialization;
using System.CodeDom;

namespace Infragistics.Win.UltraWinToolbars
{

	/// <summary>
	/// A Popup ColorPicker tool.
	/// </summary>
	[Serializable()]
    [TypeConverter(typeof(PopupColorPickerTool.PopupColorPickerToolConverter))]
    public class PopupColorPickerTool : PopupControlContainerToolBase, ISerializable
	{
		#region Member Vars

		private CustomColorBox colorControl;
		PopupColorPickerToolExtraSharedProps serializedProps;
		private CustomColor[] customColors;

		#endregion // Member Vars

		#region Constructor

		/// <summary>
		/// Initializes a new <see cref="PopupColorPickerTool"/> instance given a unique key, used to retrieve by calling the indexer (this[string] property) on a Tools collection.
		/// </summary>
		/// <param name="key">Unique string key.</param>
		public PopupColorPickerTool(string key) : base(key)
		{
		}

		#endregion // Constructor

		#region Deserialization Constructor

		/// <summary>
		/// Used internally by Infragistics remoting capabilities.
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		protected PopupColorPickerTool(SerializationInfo info, StreamingContext context) : base(info, context)
		{
			foreach (SerializationEntry infoItem in info)
			{
				switch (infoItem.Name)
				{
					case "ReplaceableColor": 
						this.SerializedProps.replaceableColor = (Color)Utils.DeserializeProperty(infoItem, typeof(Color), this.SerializedProps.replaceableColor);
						break;
					case "SelectedColor": 
						this.SerializedProps.selectedColor = (Color)Utils.DeserializeProperty(infoItem, typeof(Color), this.SerializedProps.selectedColor);
						break;
					case "ShowTransparentColor": 
						this.SerializedProps.showTransparentColor = (bool)Utils.DeserializeProperty(infoItem, typeof(bool), this.SerializedProps.showTransparentColor);
						break;
					case "ShowAutomaticColor": 
						this.SerializedProps.showAutomaticColor = (bool)Utils.DeserializeProperty(infoItem, typeof(bool), this.SerializedProps.showAutomaticColor);
						break;
				}
			}
		}
		
		/// <summary>
		/// Used internally by Infragistics remoting capabilities. Serializes the tool's properties.
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
			void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			this.GetObjectData(info, context);
		}
		#endregion //Deserialization Constructor

		#region Properties

		#region Public

		#region ReplaceableColor

		/// <summary>
		/// Gets/sets the color that will be replaced in the bitmap image defined for it used when the tool is displayed in toolbars. 
		/// </summary>
		/// <remarks>
		/// <para class="body">The tool's appearance (as exhibted by <see cref="UltraToolbar"/>s) will alter the <see cref="DefaultImage"/> of the tool by changing all occurences of the <b>ReplaceableColor</b> with the color defined by the <see cref="SelectedColor"/> property value.</para>
		/// </remarks>
        [LocalizedDescription("LD_PopupColorPickerTool_P_ReplaceableColor")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public System.Drawing.Color ReplaceableColor
		{
			get
			{ 
				return ExtraSharedProps.ReplaceableColor;
			}
			set
			{ 
				ExtraSharedProps.ReplaceableColor = value;				
			}
		}

		/// <summary>
		/// Determines if it is necessary to serialize the ReplaceableColor property.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeReplaceableColor()
		{
			return ( this.IsRootTool && this.ReplaceableColor != Color.Magenta );
		}

		/// <summary>
		/// Resets the value of the ReplaceableColor property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetReplaceableColor()
		{
			this.ReplaceableColor = Color.Magenta;
		}
		#endregion //ReplaceableColor
		#region SelectedColor

		/// <summary>
		/// Gets/sets the color selected by the user, as well as the color that will replace the color defined by the <see cref="ReplaceableColor"/> property in the <see cref="DefaultImage"/> of the tool.
		/// </summary>
		[LocalizedCategory("LC_Data")]
		[LocalizedDescription("LD_PopupColorPickerTool_P_SelectedColor")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public System.Drawing.Color SelectedColor
		{
			get
			{ 
				return ExtraSharedProps.SelectedColor;
			}
			set
			{	
				if ( this.ExtraSharedProps.SelectedColor != value )
				{
					ExtraSharedProps.SelectedColor = value;
					
					if (this.ToolbarsManager is UltraToolbarsManager && this.ToolbarsManager.Initialized)
					{
						foreach( PopupColorPickerTool tool in SharedProps.ToolInstances)
						{
							if (!tool.IsRootTool)
								tool.SynchronizeColorChange();
						}

						this.ToolbarsManager.FireEvent(ToolbarEventIds.ToolValueChanged, new ToolEventArgs(this));
					}
				}
			}
		}
		
		/// <summary>
		/// Determines if it is necessary to serialize the SelectedColor property.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeSelectedColor()
		{
			return ( this.IsRootTool && this.SelectedColor != Color.Empty );
		}

		/// <summary>
		/// Resets the value of the SelectedColor property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetSelectedColor()
		{
			this.SelectedColor = Color.Empty;
		}

		#endregion //SelectedColor
		#region ShowTransparentColor

		/// <summary>
		/// Gets/sets whether color control will show the "transparent color" selection.
		/// </summary>
		[LocalizedDescription("LD_PopupColorPickerTool_P_ShowTransparentColor")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public bool ShowTransparentColor
		{
			get
			{ 
				return ExtraSharedProps.ShowTransparentColor;
			}
			set
			{
				ExtraSharedProps.ShowTransparentColor = value;
			}
		}

		/// <summary>
		/// Determines if it is necessary to serialize the ShowTransparentColor property.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeShowTransparentColor()
		{
			return ( this.IsRootTool && this.ShowTransparentColor == true );
		}

		/// <summary>
		/// Resets the value of the ShowTransparentColor property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetShowTransparentColor()
		{
			this.ShowTransparentColor = false;
		}
		#endregion //ShowTransparentColor
		#region ShowAutomaticColor

		/// <summary>
		/// Gets/sets whether the color control will show the 'automatic color' selection.
		/// </summary>
        [LocalizedDescription("LD_PopupColorPickerTool_P_ShowAutomaticColor")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public bool ShowAutomaticColor
		{
			get
			{ 
				return this.ExtraSharedProps.ShowAutomaticColor;
			}
			set
			{ 
				this.ExtraSharedProps.ShowAutomaticColor = value;				
			}
		}

		/// <summary>
		/// Determines if it is necessary to serialize the ShowAutomaticColor property.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeShowAutomaticColor()
		{
			return ( this.IsRootTool && this.ShowAutomaticColor == false );
		}

		/// <summary>
		/// Resets the value of the ShowAutomaticColor property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetShowAutomaticColor()
		{
			this.ShowAutomaticColor = true;
		}
		#endregion //ShowAutomaticColor

		#endregion

		#region Private

		private PopupColorPickerToolExtraSharedProps SerializedProps
		{
			get
			{
				if ( this.serializedProps == null )
					this.serializedProps = new PopupColorPickerToolExtraSharedProps(this);

				return this.serializedProps;
			}
		}

		#endregion

		#endregion

		#region Methods

		#region Public

		/// <summary>
		/// Resets the <see cref="SelectedColor"/> property to its default value.
		/// </summary>
		public override void Reset()
		{
			base.Reset();

			this.ResetSelectedColor();
		}

		#endregion //Public

		#region Private

		internal void SynchronizeColorChange()
		{
			if (this.colorControl != null)
			{
				this.colorControl.Color = this.SelectedColor;
				this.colorControl.ShowTransparentColor = this.ShowTransparentColor;
				this.colorControl.ShowAutomaticColor = this.ShowAutomaticColor;

				// Set the displayStyle for the color control
				//
				ToolbarStyle style = this.ToolbarsManager.StyleResolved;
				switch ( style )
				{
					case ToolbarStyle.OfficeXP:
						this.colorControl.DisplayStyle = CustomColorBoxDisplayStyle.OfficeXP;
						break;
					case ToolbarStyle.Office2003:
						this.colorControl.DisplayStyle = CustomColorBoxDisplayStyle.Office2003;
						break;
					case ToolbarStyle.VisualStudio2005:
						this.colorControl.DisplayStyle = CustomColorBoxDisplayStyle.VisualStudio2005;
						break;
					case ToolbarStyle.Office2007:
					case ToolbarStyle.ScenicRibbon:
						this.colorControl.DisplayStyle = CustomColorBoxDisplayStyle.Office2007;
						break;
					default:
						this.colorControl.DisplayStyle = CustomColorBoxDisplayStyle.Default;
						break;
				}

			}
		}

		private void DisposeColorControl()
		{
			// Release the color control
			//
			if (this.colorControl != null)
			{
				this.colorControl.Disposed	-= new EventHandler(this.OnControlDisposed);
				this.colorControl.ColorChanged	-= new EventHandler(this.OnColorChange);
				this.colorControl.Dispose();
				this.colorControl = null;
			}		
		}

		private void OnBeforeShowMoreColorsDialog(object sender, CancelEventArgs e)
		{
			if (this.colorControl is CustomColorBox)
			{
				this.colorControl.ColorChanged += new EventHandler(OnMoreColorsDialogColorChanged);

				if (null != this.customColors)
				{
					this.colorControl.CustomColors = this.customColors;
				}
			}
			
			this.ToolbarsManager.PopupManager.CloseAllPopups();
		}

		private void OnMoreColorsDialogColorChanged (object sender, System.EventArgs e)
		{	
			CustomColorBox cbc = sender as CustomColorBox;
			if (cbc != null)
			{
				this.SelectedColor = cbc.Color;				
				cbc.ColorChanged -= new EventHandler(OnMoreColorsDialogColorChanged);
                this.customColors = cbc.CustomColors;
			}
		}

		private void OnColorChange (object sender, System.EventArgs e)
		{	
			this.SelectedColor = this.colorControl.Color;

			this.ToolbarsManager.PopupManager.CloseAllPopups(true);
		}

		private void OnControlDisposed (object sender, System.EventArgs e)
		{	
			// Release the color control
			//
			if (this.colorControl != null)
			{
				this.colorControl.Disposed	-= new EventHandler(this.OnControlDisposed);
				this.colorControl.ColorChanged	-= new EventHandler(this.OnColorChange);
				this.colorControl.BeforeShowMoreColorsDialog -= new CancelEventHandler(this.OnBeforeShowMoreColorsDialog);
				this.colorControl = null;
			}
		}


		#endregion //Private

		#region Base Overrides

		

		#region Clone
		/// <summary>
		/// Creates a copy of this control
		/// </summary>
		/// <param name="cloneNewInstance">Indicates whether you want to create a new instance as opposed to copying the existing instance</param>		
		/// <returns></returns>
		protected internal override ToolBase Clone(bool cloneNewInstance)
		{
			PopupColorPickerTool newTool = new PopupColorPickerTool(this.Key);
			newTool.InitializeFrom(this, cloneNewInstance);
			return newTool;
		}

		#endregion //Clone

		#region Control

		/// <summary>
		/// Returns or sets the control instance used by the tool.
		/// </summary>
		/// <remarks>
		/// <p class="body">Use this property to retrieve the control instance used by the tool. For controls that are out-of-the-box behaving controls (such as <see cref="PopupColorPickerTool"/>), setting this method will result in an exception, since the control must be tightly integrated into the UltraToolbarsManager. This is enforced in order to ensure consistency of the control hierarchy (UltraToolbarDockAreas).</p>
		/// </remarks>
		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		public override Control Control
		{
			get
			{ 
				// if the color control isn't created yet then create it
				//
				if (this.colorControl == null && this.ToolbarsManager != null)
				{
					this.colorControl = new CustomColorBox();

					this.colorControl.ColorChanged += new EventHandler(OnColorChange);
					this.colorControl.Disposed	+= new EventHandler(this.OnControlDisposed);
					this.colorControl.BeforeShowMoreColorsDialog += new CancelEventHandler(this.OnBeforeShowMoreColorsDialog);
					
					SynchronizeColorChange();
				}


				return this.colorControl;
			}
			set
			{ 
				throw new System.NotSupportedException(Shared.SR.GetString("LE_V2_Exception_35"));
			}
		}
		#endregion //Control

		#region DefaultAccessibleRole

		/// <summary>
		/// Returns the default <see cref="AccessibleRole"/> for the tool's accessibility object. This value is used for the <see cref="AccessibleObject.Role"/> property of the <b>AccessibilityObject</b> returned from the <see cref="ToolBase.AccessibilityInstance"/> property. Derived classes can override this property to return their own Accessible Role.
		/// </summary>
		protected override System.Windows.Forms.AccessibleRole DefaultAccessibleRole
		{
			get
			{
				return System.Windows.Forms.AccessibleRole.ButtonDropDown;
			}
		}

		#endregion // DefaultAccessibleRole

		#region DefaultImage

		/// <summary>
		/// Returns the bitmap used by popup color picker tools.
		/// </summary>
		protected internal override Image DefaultImage
		{
			get
			{ 
				UltraToolbarsManager tbm = this.ToolbarsManager as UltraToolbarsManager;

				if (tbm == null)
					return null;

				return tbm.GetDefaultPopupColorPickerBitmap();

			}
		}
		#endregion //DefaultImage

		#region GetColorRemapTable

		/// <summary>
		/// Gets an array of remap instances used to indicate which colors to replace when this tool's images are drawn.
		/// </summary>
		/// <param name="image">Image we're trying to get the transparency color from.</param>
		/// <param name="isOnToolbar">Indicates whether image is displayed on a toolbar or a menu.</param>
		/// <param name="isHotTracked">Indicates whether image is used to paint a toolbar/menu in hot-tracked state.</param>		
		/// <returns>An array of <see cref="ColorMap"/> which indicate which colors to replace.</returns>
		protected internal override System.Drawing.Imaging.ColorMap[] GetColorRemapTable(object image,bool isOnToolbar, bool isHotTracked)
		{
			System.Drawing.Imaging.ColorMap[] remapTable;

			System.Drawing.Imaging.ColorMap transparencyColorMap = this.ToolbarsManager.GetTransparentColorMap(image,isOnToolbar);
			int usedEntries = 0;

			if (transparencyColorMap != null)
			{
				remapTable = new System.Drawing.Imaging.ColorMap[2];
				remapTable[0] = transparencyColorMap;
				usedEntries = 1;
			}
			else
			{
				remapTable = new System.Drawing.Imaging.ColorMap[1];
				usedEntries = 0;
			}

			remapTable[usedEntries] = new System.Drawing.Imaging.ColorMap();
			remapTable[usedEntries].NewColor = this.SelectedColor;	
			remapTable[usedEntries].OldColor = this.ReplaceableColor;	

			return remapTable;
		}

		#endregion //GetColorRemapTable

		#region GetObjectData

		/// <summary>
		/// Used internally by Infragistics remoting capabilities. Serializes properties that are different than their default values so that the remote control's properties will be synchronized.
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		protected override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
			if (this.ShouldSerializeReplaceableColor())
				Utils.SerializeProperty(info, "ReplaceableColor", this.ReplaceableColor);
			if (this.ShouldSerializeSelectedColor())
				Utils.SerializeProperty(info, "SelectedColor", this.SelectedColor);
			if (this.ShouldSerializeShowTransparentColor())
				Utils.SerializeProperty(info, "ShowTransparentColor", this.ShowTransparentColor);
			if (this.ShouldSerializeShowAutomaticColor())
				Utils.SerializeProperty(info, "ShowAutomaticColor", this.ShowAutomaticColor);
		}
		#endregion //GetObjectData

		#region Initialize

		/// <summary>
		/// Called when the Tools collection this tool has been added to gets an UltraToolbarsManager assigned. This method can be overridden to perform other initialization. 
		/// </summary>
		/// <param name="parentCollection"></param>
		protected internal override void Initialize(ToolsCollectionBase parentCollection)
		{			
			base.Initialize(parentCollection);

			if ( this.serializedProps != null )
			{
				this.ExtraSharedProps.replaceableColor = this.serializedProps.replaceableColor;
				this.ExtraSharedProps.selectedColor = this.serializedProps.selectedColor;
				this.ExtraSharedProps.showTransparentColor = this.serializedProps.showTransparentColor;
				this.ExtraSharedProps.showAutomaticColor = this.serializedProps.showAutomaticColor;
				this.serializedProps = null;
			}
		}

		#endregion //Initialize

		#region InitializeFrom
		/// <summary>
		/// Initializes a tool with the property settings of another.
		/// </summary>
		/// <param name="sourceTool">Source tool to copy properties from.</param>
		/// <param name="cloneNewInstance">Indicates whether you want to create a new instance as opposed to copying the existing instance</param>
		protected internal override void InitializeFrom(ToolBase sourceTool, bool cloneNewInstance)
		{
			base.InitializeFrom(sourceTool, cloneNewInstance);

			PopupColorPickerTool pcpTool = sourceTool as PopupColorPickerTool;

			// Only assign unshared properties when we are initializing an instance
			if ( false == cloneNewInstance
				&& pcpTool != null )
			{
				this.ExtraSharedProps.selectedColor = pcpTool.ExtraSharedProps.SelectedColor;
				this.ExtraSharedProps.replaceableColor = pcpTool.ExtraSharedProps.ReplaceableColor;
				this.ExtraSharedProps.showTransparentColor = pcpTool.ExtraSharedProps.ShowTransparentColor;
				this.ExtraSharedProps.showAutomaticColor = pcpTool.ExtraSharedProps.showAutomaticColor;
			}
		}

		#endregion //InitializeFrom

		#region ToolWithContainedControl

		/// <summary>
		/// This property determines which tool will get assigned the contained control if we are in a popup (we return this tool if we want the contained control to be assigned to us).
		/// </summary>
		/// <remarks>
		/// <p class="body">If this property returns a different tool, before displaying this tool's container, the tool that was returned will be assigned this tool's contained control. This property is abstract and must be overridden by derived classes.</p>
		/// </remarks>
		protected internal override ToolBase ToolWithContainedControl
		{
			get
			{
				try 
				{ 
					if (this.Control.Parent != null)
						return this.ToolBeingDisplayed;
				}
				catch 
				{
				}

				return null;
			}
		}

		#endregion //ToolWithContainedControl	

		#region OnDispose

		/// <summary>
		/// Called when the tool is being disposed.
		/// </summary>
		protected override void OnDispose()
		{			
			this.DisposeColorControl();

			if (this.IsRootTool)
				this.ExtraSharedProps.Dispose();
            
			base.OnDispose();
		}

		#endregion //OnDispose	

		#region OnToolbarManagerDisposing

		/// <summary>
		/// Called when the <see cref="UltraToolbarsManager"/> is being disposed.
		/// </summary>
		internal override void OnToolbarManagerDisposing()
		{
			this.DisposeColorControl();

			base.OnToolbarManagerDisposing();
		}
		#endregion //OnToolbarManagerDisposing

		#endregion //Base Overrides

		#endregion //Methods

		#region Properties

		#region Public

		#region UIRoleOnMenus

		/// <summary>
		/// Returns the UI role that corresponds to the <see cref="UltraToolbarsManager"/>, when the tool appears on a menu or popup.
		/// </summary>
        /// <seealso cref="StyleUtils.PopupColorPicker"/>
        /// <seealso cref="UIRoleOnRibbonGroups"/>
        /// <seealso cref="UIRoleOnToolbars"/>
        /// <seealso cref="ToolbarBaseUIElement.UIRole"/>
        /// <seealso cref="UltraToolbarsManager.UIRoleToolbars"/>
        /// <seealso cref="UltraToolbarsManager.UIRoleRibbonTabItem"/>
        /// <seealso cref="UltraToolbarsManager.UIRoleStatusBar"/>
        /// <seealso cref="UltraToolbarsManager.UIRoleMenus"/>
		public override UIRole UIRoleOnMenus
		{
			get { return StyleUtils.GetRole(this.ToolbarsManagerInControl, StyleUtils.Role.MenuItemPopupColorPicker); }
		}

		#endregion //UIRoleOnMenus

		#region UIRoleOnRibbonGroups

		/// <summary>
		/// Returns the UI role that corresponds to the <see cref="UltraToolbarsManager"/>, when the tool appears on a ribbon group.
		/// </summary>
		/// <seealso cref="StyleUtils.PopupColorPicker"/>
		/// <seealso cref="UIRoleOnMenus"/>
		/// <seealso cref="UIRoleOnToolbars"/>
		/// <seealso cref="ToolbarBaseUIElement.UIRole"/>
		/// <seealso cref="UltraToolbarsManager.UIRoleToolbars"/>
		/// <seealso cref="UltraToolbarsManager.UIRoleRibbonTabItem"/>
		/// <seealso cref="UltraToolbarsManager.UIRoleStatusBar"/>
		/// <seealso cref="UltraToolbarsManager.UIRoleMenus"/>
		public override UIRole UIRoleOnRibbonGroups
		{
			get 
			{
				UltraToolbarsManager tbMgr = this.ToolbarsManagerInControl;

				if (tbMgr == null)
					return null;

				return StyleUtils.GetRole(tbMgr, StyleUtils.Role.RibbonGroupItemPopupColorPicker); 
			}
		}

		#endregion // UIRoleOnRibbonGroups

		#region UIRoleOnToolbars

		/// <summary>
		/// Returns the UI role that corresponds to the <see cref="UltraToolbarsManager"/>, when the tool appears on a toolbar.
		/// </summary>
		/// <seealso cref="StyleUtils.PopupColorPicker"/>
		/// <seealso cref="UIRoleOnMenus"/>
		/// <seealso cref="UIRoleOnRibbonGroups"/>
		/// <seealso cref="ToolbarBaseUIElement.UIRole"/>
		/// <seealso cref="UltraToolbarsManager.UIRoleToolbars"/>
		/// <seealso cref="UltraToolbarsManager.UIRoleRibbonTabItem"/>
		/// <seealso cref="UltraToolbarsManager.UIRoleStatusBar"/>
		/// <seealso cref="UltraToolbarsManager.UIRoleMenus"/>
		public override UIRole UIRoleOnToolbars
		{
			get { return StyleUtils.GetRole(this.ToolbarsManagerInControl, StyleUtils.Role.ToolbarItemPopupColorPicker); }
		}

		#endregion // UIRoleOnToolbars

		#endregion //Public

		#region Private

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		protected override int ExtraSharedPropsCount
		{
			get
			{
				return base.ExtraSharedPropsCount + 1;
			}
		}
		
		private PopupColorPickerToolExtraSharedProps ExtraSharedProps
		{
			get
			{ 
				PopupColorPickerToolExtraSharedProps extraProps = this.GetExtraSharedProps(base.ExtraSharedPropsCount) as PopupColorPickerToolExtraSharedProps;

				// If uninitialized, create an instance and save it to the base class.
				if ( extraProps == null )
				{
					if ( this.SharedProps.RootTool != null )
					{
						PopupColorPickerTool rootTool = this.SharedProps.RootTool as PopupColorPickerTool;
						extraProps = new PopupColorPickerToolExtraSharedProps(rootTool);
					}
					else
						extraProps = new PopupColorPickerToolExtraSharedProps(this);

					this.SetExtraSharedProps(extraProps, base.ExtraSharedPropsCount);
				}

				return extraProps;
			}
		}
		#endregion //Private

		#endregion //Properties

		#region PopupColorPickerToolConverter Class


		/// <summary>
		/// A custom TypeConverter class used for serializing our PopupColorPicker tool class. 
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// To serialize our PopupColorPicker tool
		/// as source code (from the Windows Form Designer),
		/// we must convert it to a InstanceDescriptor type that
		/// the code dom can use to emit the appropriate code. 
		/// In our case, we want to emit a line of code that calls
		/// the constructor for our PopupColorPicker tool giving it
		/// its unique string key. 
		/// </para>
		/// </remarks>
		public class PopupColorPickerToolConverter : ExpandableObjectConverter 
		{
			#region CanConvertTo
			/// <summary>
			/// Returns whether this converter can convert an object to the given destination type using the specified context.
			/// </summary>
			/// <param name="context"><see cref="ITypeDescriptorContext"/></param>
			/// <param name="destinationType">A System.Type that represents the type you want to convert to</param>
			/// <returns></returns>
			public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType) 
			{
				if (destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor)) 
				{
					return true;
				}
				
				return base.CanConvertTo(context, destinationType);
			}
			#endregion CanConvertTo

			#region ConvertTo
			/// <summary>
			/// Converts the given value object to the specified destination type using the specified context and arguments.
			/// </summary>
			/// <param name="context"><see cref="ITypeDescriptorContext"/></param>
			/// <param name="culture">A <see cref="System.Globalization.CultureInfo"/>. If null is passed, the current culture is assumed.</param>
			/// <param name="value">The <see cref="PopupColorPickerTool"/> to convert</param>
			/// <param name="destinationType"><see cref="System.ComponentModel.Design.Serialization.InstanceDescriptor"/></param>
			/// <returns></returns>
			public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType) 
			{
				if (destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor)) 
				{					
					ConstructorInfo ci = typeof(PopupColorPickerTool).GetConstructor( new Type[] {typeof(string)} );
					PopupColorPickerTool tool = (PopupColorPickerTool)value;
					return new System.ComponentModel.Design.Serialization.InstanceDescriptor(ci, new object[] { tool.Key }, false );
				}
				
				return base.ConvertTo(context, culture, value, destinationType);				
			}
			#endregion ConvertTo
		}
		#endregion PopupColorPickerToolConverter Class

		#region PopupColorPickerToolExtraSharedProps

		private class PopupColorPickerToolExtraSharedProps : SubObjectBase
		{
			#region Member Vars

			private PopupColorPickerTool owningTool = null;
			internal bool showTransparentColor = false;
			internal Color selectedColor = Color.Empty;
			internal Color replaceableColor = Color.Magenta;
			internal bool showAutomaticColor = true;

			#endregion //Member Vars

			#region Constructor

			internal PopupColorPickerToolExtraSharedProps(PopupColorPickerTool owningTool)
			{
				this.owningTool = owningTool;
			}

			#endregion Constructor

			#region ReplaceableColor

			internal Color ReplaceableColor
			{
				get
				{ 
					return replaceableColor;
				}
				set
				{ 
					if (this.replaceableColor != value)
					{
						this.owningTool.VerifyCanBeModified();

						this.replaceableColor = value;

						this.owningTool.CallNotifyPropChange(PropertyIds.ReplaceableColor);
					}
				}
			}

			#endregion

			#region SelectedColor

			internal Color SelectedColor
			{
				get
				{ 
					return selectedColor;
				}
				set
				{	
					if ( this.selectedColor != value )
					{
						this.owningTool.VerifyCanBeModified();
						
						selectedColor = value;
					
						this.owningTool.CallNotifyPropChange(PropertyIds.SelectedColor);
					}
				}
			}

			#endregion

			#region ShowTransparentColor

			internal bool ShowTransparentColor
			{
				get
				{ 
					return showTransparentColor;
				}
				set
				{
					if (value != this.showTransparentColor)
					{
						this.owningTool.VerifyCanBeModified();

						this.showTransparentColor = value;

						this.owningTool.CallNotifyPropChange(PropertyIds.ShowTransparentColor);
					}
				}
			}

			#endregion

			#region ShowAutomaticColor

			internal bool ShowAutomaticColor
			{
				get
				{ 
					return showAutomaticColor;
				}
				set
				{ 					
					if (value != this.showAutomaticColor)
					{
						this.owningTool.VerifyCanBeModified();

						this.showAutomaticColor = value;

						this.owningTool.CallNotifyPropChange(PropertyIds.ShowAutomaticColor);
					}
				}
			}

			#endregion
		}

		#endregion PopupColorPickerToolExtraSharedProps
	}
}
