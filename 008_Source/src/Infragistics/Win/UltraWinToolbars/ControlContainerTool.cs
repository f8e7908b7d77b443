namespace Infragistics.Win.UltraWinToolbars
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    using System.Runtime.Serialization;
    using System.Security;
    using System.Security.Permissions;
    using Infragistics.Shared.Serialization;

    using Infragistics.Shared;

    using System.ComponentModel.Design.Serialization;
    using System.Reflection;
    using System.Globalization;




    using Infragistics.Win.AppStyling;
    using Infragistics.Win.AppStyling.Definitions;

    /// <summary>
    /// Wraps a control for display on a toolbar, menu or ribbon.
    /// </summary>
    [Serializable()]
	[TypeConverter(typeof(ControlContainerTool.ControlContainerToolConverter))]
	public class ControlContainerTool : ToolBase, ISerializable
	{
		#region Constants

		internal const int MINIMUM_CONTROL_CONTAINER_HEIGHT = 8;
		internal const int MINIMUM_CONTROL_CONTAINER_WIDTH = 8;
		internal const int CONTROL_CONTAINER_WIDTH_BUFFER = 0;

		#endregion // Constants

		#region Constructors

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="key">Key of the Tool</param>
		public ControlContainerTool(string key)
			: base(key)
		{


		}

		#endregion // Constructors

		#region Private Vars

		private int resizeSequence;
		private string controlName;

		private ControlContainerToolExtraSharedProps serializedProps;

		private Control controlEventHooked = null;
		private bool isSettingSize;

        //Adding a protected Constructor for the serialization support
		/// <summary>
		/// Protected constructor used in the derialization
		/// </summary>
		/// <param name="info">Serialization info object</param>
		/// <param name="context">Streaming Context</param>
		protected ControlContainerTool(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			SerializationInfoEnumerator infoEnumerator = info.GetEnumerator();

			while (infoEnumerator.MoveNext())
			{
				// Retrieve the SerializationEntry from the enumerator.
				SerializationEntry entry = infoEnumerator.Current;

				switch (entry.Name)
				{
                    case "CanSetWidth":
                        bool _CanSetWidthDeserialized_;
                        bool _CanSetWidth_ = (bool)Utils.DeserializeProperty(entry, typeof(bool), false, out _CanSetWidthDeserialized_);
                        if (_CanSetWidthDeserialized_) this.SerializedProps.canSetWidth = _CanSetWidth_;
                        continue;
					case "Control":
						this.controlName = (string)Utils.DeserializeProperty(
							entry, typeof(string), this.controlName);
						continue;
					case "VerticalDisplayStyle":
						this.SerializedProps.verticalDisplayStyle = (VerticalDisplayStyle)Utils.DeserializeProperty(
							entry, typeof(VerticalDisplayStyle), this.SerializedProps.verticalDisplayStyle);
						continue;
				}
			}
		}

		
		#region ISerializable.GetObjectData
		/// <summary>
		/// This interface is only implemented for the serialization support and is not meant to be used directly from your code.
		/// </summary>
		/// <param name="info">Serialization info</param>
		/// <param name="context">Streaming context</param>
        [SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			this.GetObjectData(info, context);
		}
		#endregion //ISerializable.GetObjectData
		#endregion //Constructors

		#region Public/Properties
        #region CanSetWidth Property
        /// <summary>
        /// Indicates whether the user can change the width of the tool by dragging its border.
        /// </summary>
        [Browsable(true)]
        [LocalizedDescription("LD_ControlContainerTool_P_CanSetWidth")]
        [LocalizedCategory("LC_Behavior")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool CanSetWidth
        {
            get
            {
                return this.ExtraSharedProps.CanSetWidth;
            }
            set
            {
                this.ExtraSharedProps.CanSetWidth = value;
            }
        }

        /// <summary>
        /// Returns a boolean indicates whether the CanSetWidth property is needed to be serilized.
        /// </summary>
        protected bool ShouldSerializeCanSetWidth()
        {
            return this.ExtraSharedProps.CanSetWidth;
        }

        /// <summary>
        /// Resets CanSetWidth to the default value
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetCanSetWidth()
        {
            this.ExtraSharedProps.CanSetWidth = false;
        }
        #endregion // CanSetWidth
        #region Other ControlContainer Properties

		/// <summary>
		/// Gets or sets the <see cref="System.Windows.Forms.Control"/> that is contained within the <see cref="ControlContainerTool"/>.
		/// </summary>
		[TypeConverter("Infragistics.Win.UltraWinToolbars.Design.ContainerToolControlConverter, Pelvalio.Win.v10.2.Design, Version=10.2.20102.2117, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[LocalizedDescription("LD_ControlContainerTool_P_Control")]
		[LocalizedCategory("LC_Data")]
		[EditorBrowsable(EditorBrowsableState.Always)]
		[Browsable(true)]
		public override System.Windows.Forms.Control Control
		{
			get
			{
				// We need to make sure the visible state is in sync before we return the control, so do it before.
				this.SynchronizeVisibleSetting();

				return this.ExtraSharedProps.Control;
			}
			set
			{
				if (ControlContainerUtilities.SetControl(this, this.ExtraSharedProps, value))
				{
					this.controlName = null;
				}
			}
		}


		/// <summary>
		/// Indicates whether the control should be serialized as a regular property.
		/// </summary>
		protected bool ShouldSerializeControl()
		{
			return ControlContainerTool.ShouldSerializeControlReference(this);
		}

		/// <summary>
		/// Resets the <see cref="Control"/> property to its default value which is null.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetControl()
		{
			this.ExtraSharedProps.Control = null;
		}

		/// <summary>
		/// Returns or sets the name of the control contained in this tool.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public string ControlName
		{
			get
			{
				this.SynchronizeVisibleSetting();

				return this.ExtraSharedProps.ControlName;
			}
			set
			{
				this.ExtraSharedProps.ControlName = value;
			}
		}


		/// <summary>
		/// Indicates whether the name of the contained control should be serialized.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeControlName()
		{
			
			return ExtraSharedProps.ControlName != null && !ShouldSerializeControl();

		}



		/// <summary>
		/// Determines how the <see cref="ControlContainerTool"/> will be displayed on a vertical toolbar.
		/// </summary>
		/// <value>A <see cref="Infragistics.Win.UltraWinToolbars.VerticalDisplayStyle"/> enumeration value.</value>
		/// <remarks>
		/// <p class="body">This property determines how a <see cref="ControlContainerTool"/> will behave when displayed on a vertical toolbar.</p>
		/// <p class="body">Note that <see cref="ControlContainerTool"/> does not support Office2003 vertical toolbar display, this property is only applicable to vertical toolbars displayed in other <see cref="Infragistics.Win.UltraWinToolbars.ToolbarStyle"/> styles.</p>
		/// </remarks>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_ControlContainerTool_P_VerticalDisplayStyle")]
		public VerticalDisplayStyle VerticalDisplayStyle
		{
			get
			{
				return this.ExtraSharedProps.VerticalDisplayStyle;
			}
			set
			{
				this.ExtraSharedProps.VerticalDisplayStyle = value;
			}
		}

		/// <summary>
		/// Returns whether the VerticalDisplayStyle property needs to be serialized.
		/// </summary>
		protected internal bool ShouldSerializeVerticalDisplayStyle()
		{
			if (this.IsRootTool &&
				ExtraSharedProps.VerticalDisplayStyle != VerticalDisplayStyle.ShowAsButton)
				return true;

			return false;
		}

		/// <summary>
		/// Resets the <see cref="VerticalDisplayStyle"/> property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetVerticalDisplayStyle()
		{
			this.VerticalDisplayStyle = VerticalDisplayStyle.ShowAsButton;
		}



		#endregion // Other ControlContainer Properties
		#endregion //Public/Properties

		#region Internal

		internal bool IsSettingSize
		{
			get { return this.isSettingSize; }
		}

		internal bool ResizePending
		{
			get { return this.resizeSequence != ToolbarsManager.SettingsSequence; }
			set
			{
				if (value)
					this.resizeSequence = 0;
				else
					this.resizeSequence = ToolbarsManager.SettingsSequence;
			}
		}

		// We should only create the extra shared props object in one place.
		private ControlContainerToolExtraSharedProps SerializedProps
		{
			get
			{
				if (this.serializedProps == null)
					this.serializedProps = new ControlContainerToolExtraSharedProps(this);

				return this.serializedProps;
			}
		}

		private ControlContainerTool ToolForTextSize
		{
			get
			{
				ControlContainerTool tool = null;

				// Get the first tool instance showing text.
				//
				foreach (ToolBase toolInstance in this.SharedProps.ToolInstances)
				{
					if (toolInstance.InstanceDisplaysText)
					{
						tool = toolInstance.UnderlyingTool as ControlContainerTool;
						break;
					}
				}

				if (tool == null)
					tool = this;

				return tool;
			}
		}
 

		public override void Reset()
		{
			base.Reset ();

			this.ResetControl();

            this.ResetCanSetWidth();

			this.ResetVerticalDisplayStyle();
		}

		internal void OnControlSet()
		{
			if (this.controlEventHooked != null)
			{
				this.controlEventHooked.Resize -= new EventHandler(OnControlResized);
				this.controlEventHooked.Disposed -= new EventHandler(this.OnControlDisposed);
			}

			this.controlEventHooked = this.ExtraSharedProps.Control;

			this.DirtyMetrics();

			if (this.controlEventHooked != null)
			{
				this.controlEventHooked.Resize += new EventHandler(OnControlResized);
				this.controlEventHooked.Disposed += new EventHandler(this.OnControlDisposed);
			}
		}

		internal void SetControlSize(Size size)
		{
			Control control = this.Control;

			if (control == null)
				return;

			bool oldSynchronizingWidth = this.ExtraSharedProps.SynchronizingWidth;
			bool oldSettingSize = this.isSettingSize;
			try
			{
				this.ExtraSharedProps.SynchronizingWidth = true;
				this.isSettingSize = true;

				control.Size = size;

				if (control.Size != size)
				{
					foreach (ToolBase tool in this.SharedProps.ToolInstances)
					{
						RibbonGroup ribbonGroup = tool.OwningRibbonGroup;

						if (ribbonGroup != null)
						{
							ribbonGroup.DirtyAllMetrics();

							UIElement ribbonGroupUIElement = ribbonGroup.UIElement;

							if (ribbonGroupUIElement != null)
							{
								UIElement ribbonTabPageUIElement = ribbonGroupUIElement.GetAncestor(typeof(RibbonTabPageUIElement));
								
								if (ribbonTabPageUIElement != null)
									ribbonTabPageUIElement.DirtyChildElements();
							}
						}
					}
				}
			}
			finally
			{
				this.isSettingSize = oldSettingSize;
				this.ExtraSharedProps.SynchronizingWidth = oldSynchronizingWidth;
			}
		}

		internal static bool ShouldSerializeControlReference(ToolBase tool)
		{
			if (null != tool)
			{
				Control control = tool.Control;
				string controlName = ToolbarsManagerUtilities.GetName(control);

				if (null != controlName)
				{
					UltraToolbarsManager manager = tool.ToolbarsManager;
					if (null != manager && null == manager.GetControlFromName(controlName))
						return true;
				}
			}

			return false;
		}

		internal void SyncControlWithName()
		{
			ControlContainerUtilities.SyncControlWithName(this, this.ExtraSharedProps);
		}

		private Size CalculateLogicalSizeHelper(bool calcMinimumSize)
		{
			return this.CalculateLogicalSizeHelper(calcMinimumSize, this.Control != null ? this.Control.Size : Size.Empty);
		}

		private Size CalculateLogicalSizeHelper(bool calcMinimumSize, Size controlSize)
		{
			if (this.IsVertical)
			{
				return this.CalculateLogicalSizeOfToolInstanceAsButton();
			}

			Size size = Size.Empty;
			bool drawAsActive = this.DrawAsActive;

			if (calcMinimumSize)
			{
				size = new Size(MINIMUM_CONTROL_CONTAINER_WIDTH, MINIMUM_CONTROL_CONTAINER_HEIGHT);
			}
			else
			{
				if (this.Control != null)
				{
					size = controlSize;
					size.Width = size.Width - CONTROL_CONTAINER_WIDTH_BUFFER;
					size.Width = Math.Max(MINIMUM_CONTROL_CONTAINER_WIDTH, size.Width);
				}
				else
				{
					AppearanceData appData = new AppearanceData();
					AppearancePropFlags requestedProps = (
						AppearancePropFlags.FontData |
						AppearancePropFlags.FontSize);
					this.ResolveAppearance(false, ref appData, ref requestedProps, drawAsActive, false);

					string strNoControl = Infragistics.Shared.SR.GetString("ControlNotSet");

					if (strNoControl != null && strNoControl.Length > 0)
						size = this.MeasureString(ref appData, null, strNoControl);
					else
						size = this.MeasureString(ref appData, null, "Wy");
				}
			}

			// Call this.CalculateTextSize() so we get back a size with the width of the ControlContainerTool's text appearance.
			//
			Size textSize = this.CalculateTextSize();

			if (!textSize.IsEmpty)
			{
				size.Width += textSize.Width;
				size.Height = Math.Max(size.Height, textSize.Height);
			}

			if (this.InstanceDisplaysImage)
			{
				AppearanceData imageAppData = new AppearanceData();
				AppearancePropFlags requestedProps = AppearancePropFlags.Image;
				this.ResolveAppearance(false, ref imageAppData, ref requestedProps, drawAsActive, false);

				Image image = imageAppData.GetImage(this.ImageList);
				if (null == image)
					image = this.DefaultImage;

				if (null != image)
				{
					UltraToolbarsManager manager = this.ToolbarsManagerInControl; 

					Size imageSize;


					if (null != manager)
					{
						bool isToolbarOfficeXPStyle = manager.StyleResolved == ToolbarStyle.OfficeXP;
						Size containerSize = this.ImageSizeResolved;
						Infragistics.Win.ScaleImage scaleImage = manager.ShouldScaleImage(image.Size, containerSize) ? Win.ScaleImage.OnlyWhenNeeded : Win.ScaleImage.Never;

						imageSize = Infragistics.Win.ImageAndTextUIElement.CalculateImageSize(image, scaleImage, containerSize, isToolbarOfficeXPStyle);
					}
					else
						imageSize = this.ImageSizeResolved;

					imageSize.Width += 4;
					imageSize.Height += 4;

					size.Width += imageSize.Width;
					size.Height = Math.Max(size.Height, imageSize.Height);
				}
			}

			if (!calcMinimumSize && null != this.InstanceProps)
			{
				int maxWidth = this.MaxWidthResolved;
				if (maxWidth > 0)
					size.Width = Math.Min(size.Width, maxWidth);

				size.Width = Math.Max(size.Width, this.MinWidthResolved);
			}

			return size;
		}

		private Size CalculateTextSize()
		{
			Size textSize = Size.Empty;

			UltraToolbarsManager manager = this.ToolbarsManager; 

			// Only calculate the text rect if we have a manager and we are supposed to display
			// text.
			//
			if (this.InstanceDisplaysText && null != manager)
			{
				string strText = this.CaptionResolved;
				if (null != strText && strText.Length > 0)
				{
					AppearanceData capAppData = new AppearanceData();
					AppearancePropFlags capFlags = AppearancePropFlags.FontData |
						AppearancePropFlags.FontSize;
					this.ResolveAppearance(false, ref capAppData, ref capFlags, this.DrawAsActive, false);

					textSize = this.MeasureString(ref capAppData, null, strText);
					textSize.Width += 2;
				}
			}

			return textSize;
		}


		// When a control is disposed, we should not hold onto it anymore.
		private void OnControlDisposed(object sender, EventArgs e)
		{
			if (sender == this.ExtraSharedProps.Control)
				this.Control = null;
		}

		private void OnControlEnter(object sender, EventArgs args)
		{
			// Don't activate the tool if a control is being edited.
			//
			UltraToolbarsManager manager = this.ToolbarsManagerInControl; 
			if (null != manager && null != manager.ToolEnteringEditMode)
				return;

			if (null == this.UIElement)
				return;

			
			bool activate = false;
			if ( this.OwnerIsRibbonGroup )
			{
				activate = true;
			}
			else if ( this.OwnerIsToolbar )
			{
				UltraToolbar toolbar = this.OwningToolbar;
				if ( toolbar.IsBumpedToolsToolbar)
					activate = true;
				else
					return;
			}

            if (activate)
                this.ToolbarsManager.ActiveTool = this;
		}

		private void OnControlResized(object sender, System.EventArgs e)
		{
			#region Catch exceptions
			try
			{
			#endregion // Catch exceptions
				// If the control is resized, we want to shrink our toolbar button to fit the new
				// size of the control.
				//
				if (sender == this.ExtraSharedProps.Control)
				{
					this.SynchronizeToolWidthFromControl();
				}
			#region Catch exceptions
			}
			catch
			{
			}
			#endregion // Catch exceptions

		}

		private UIElement GetControlContainerToolUIElement(ToolBase tool, UIElement parentElement, UIElement previousElement, bool drawAsActive, bool drawAsPressed)
		{
			ControlContainerToolUIElement containerToolUIElement = null;

			if (previousElement != null && previousElement.GetType() == typeof(ControlContainerToolUIElement))
				containerToolUIElement = previousElement as ControlContainerToolUIElement;

			if (containerToolUIElement == null)
				containerToolUIElement = new ControlContainerToolUIElement(parentElement, tool, this.Control);
			else
				containerToolUIElement.InitializeElement(tool, this.Control);

			return containerToolUIElement;

		}

		private void SetToolWidthHelper(int width)
		{
			this.SharedProps.Width = width;

			foreach (ToolBase instanceTool in this.SharedProps.ToolInstances)
			{
				if (instanceTool.IsRootTool == false && instanceTool.InstanceProps != null)
				{
					instanceTool.InstanceProps.Width = width;
				}
			}



			if (this.OwnerIsToolbarInternal == true)
			{
				UltraToolbarsDockArea dockArea = this.ToolbarsManagerInControl.GetToolbarDockArea(this.OwningToolbarInternal);
				if (dockArea != null)
					dockArea.DirtyChildElements();
			}
		}

		private void SynchronizeControlWidthFromTool()
		{
			if (this.ExtraSharedProps.SynchronizingWidth)
				return;

			UltraToolbarsManager manager = this.ToolbarsManager;
			if (manager == null || manager.Initialized == false || manager.Loading)
				return;

			Control control = this.ExtraSharedProps.Control;
			if (control == null)
				return;

			if (this.IsVertical)
				return;

			if (this.IsToolbarBeingDragged)
				return;
            
			this.ExtraSharedProps.SynchronizingWidth = true;
			int newWidth = this.WidthResolved;
			int textWidth;
			Size size;

			ControlContainerTool toolForTextSize = this.ToolForTextSize;

			Size textSize = toolForTextSize.CalculateLogicalSizeHelper(false, Size.Empty);
			textWidth = textSize.Width;
			newWidth -= textWidth;

			size = control.Size;

			if (newWidth != size.Width)
			{
				control.Size = new Size(newWidth, size.Height);

				this.SetToolWidthHelper(control.Size.Width + textWidth);
			}

			this.ExtraSharedProps.SynchronizingWidth = false;
		}

		private void SynchronizeToolWidthFromControl()
		{
			if (this.ExtraSharedProps.SynchronizingWidth)
				return;

			UltraToolbarsManager manager = this.ToolbarsManager;
			if (manager == null || manager.Initialized == false || manager.Loading)
				return;

			Control control = this.ExtraSharedProps.Control;
			if (control == null)
				return;

			if (this.IsVertical)
				return;

			if (this.IsToolbarBeingDragged)
				return;

			this.ExtraSharedProps.SynchronizingWidth = true;

			try
			{
				ControlContainerTool toolForTextSize = this.ToolForTextSize;
				int widthResolved = toolForTextSize.CalculateWidthResolved(false);
				Size logicalSize = toolForTextSize.CalculateLogicalSizeHelper(false);

				if (widthResolved != logicalSize.Width)
					this.SetToolWidthHelper(logicalSize.Width);
			}
			#region Catch and ignore exceptions
			catch { }
			#endregion // Catch and ignore exceptions
			finally
			{
				this.ExtraSharedProps.SynchronizingWidth = false;
			}
		}

		private void SynchronizeVisibleSetting()
		{
			ControlContainerUtilities.SynchronizeVisibleSetting(this, this.ExtraSharedProps, typeof(UltraToolbarsDockArea), true);
		}

		#endregion // Internal

		#region Overrides
		
		internal override void AddMenuItems(ToolBase tool, MenuItemsCollection menuItems, MenuItemBase[] oldMenuItems)
		{
			menuItems.Add(new ControlContainerToolMenuItem(tool));
		}

		/// <summary>
		/// Calculates the size of this tool.
		/// </summary>
		/// <returns>Returns the <see cref="System.Drawing.Size"/> of this tool.</returns>
		protected internal override Size CalculateLogicalSizeOfToolInstance()
		{
			return this.CalculateLogicalSizeHelper(false);
		}

		/// <summary>
		/// This property is overriden to allow setting the DisplayStyle for the ControlContainerTool only at Design time.
		/// </summary>
		protected internal override bool CanSetDisplayStyle
		{
			get
			{
				return this.IsDesignMode;
			}
		}

		/// <summary>
		/// Returns true when the tool width can be changed.
		/// </summary>
		protected internal override bool CanSetToolWidth
		{
			get
			{
				if (this.IsVertical)
					return false;

				UltraToolbarsManager manager = this.ToolbarsManager;
				if (manager != null && manager.IsDesignMode)
					return true;

				return CanSetWidth;
			}
		}

		protected internal override ToolBase Clone(bool cloneNewInstance)
		{
			ControlContainerTool cloned = new ControlContainerTool(this.Key);
            cloned.InitializeFrom(this, cloneNewInstance);
			return cloned;
		}

		/// <summary>
		/// Returns the default accessible role of the tool.
		/// </summary>
		protected override AccessibleRole DefaultAccessibleRole
		{
			get { return AccessibleRole.None; }
		}

		/// <summary>
		/// Returns the default accessible action of the tool.
		/// </summary>
		protected override string DefaultAction
		{
			get { return null; }
		}

		/// <summary>
		/// Returns false as a control container tool doesn't allow multiple instances by default.
		/// </summary>
		protected internal override bool DefaultAllowMultipleInstances
		{
			get { return false; }
		}

		/// <summary>
		/// Returns the default image of the tool, which is null.
		/// </summary>
		protected internal override Image DefaultImage
		{
			get { return null; }
		}

		/// <summary>
		/// Returns false as the tool doesn't display text on toolbars by default.
		/// </summary>
		protected internal override bool DefaultInstanceDisplaysTextOnToolbars
		{
			get { return false; }
		}

		/// <summary>
		/// Returns false as the tool doesn't display an image on toolbars by default.
		/// </summary>
		protected internal override bool DefaultInstanceDisplaysImageOnToolbars
		{
			get { return false; }
		}

		/// <summary>
		/// Returns the default minimum size of the tool on a ribbon group.
		/// </summary>
		protected internal override RibbonToolSize DefaultMinimumSizeOnRibbon
		{
			get { return RibbonToolSize.Large; }
		}

		/// <summary>
		/// Returns the default preferred size of the tool on a ribbon group.
		/// </summary>
		protected internal override RibbonToolSize DefaultPreferredSizeOnRibbon
		{
			get { return RibbonToolSize.Large; }
		}


		/// <summary>
		/// Returns the position of the image within the tool.
		/// </summary>
		/// <returns></returns>
		protected internal override System.Drawing.Rectangle GetImageRect()
		{
			ControlContainerToolUIElement containerToolUI = this.ToolBeingDisplayed.UIElement as ControlContainerToolUIElement;
			if (null != containerToolUI)
			{
				Rectangle retVal = Rectangle.Empty;
				UIElement uiElement = containerToolUI.GetDescendant(typeof(ControlContainerToolUIElement.ToolImageUIElement));
				if (null != uiElement)
					retVal = uiElement.Control.RectangleToScreen(uiElement.Rect);


				return retVal;
			}

			return base.GetImageRect();

		}

		/// <summary>
		/// Creates an instance of a ui element for the menu.
		/// </summary>
		/// <param name="tool">The tool instance.</param>
		/// <param name="parentElement">The parent element.</param>
		/// <param name="menuItemContext">The menu item.</param>
		/// <returns>A new instance of a <see cref="UIElement"/>.</returns>
		protected internal override UIElement GetMenuUIElement(ToolBase tool, UIElement parentElement, object menuItemContext)
		{
			return new ControlContainerToolMenuItemUIElement(parentElement, (MenuItemBase)menuItemContext);
		}

		/// <summary>
		/// Returns the UIElement Type for the ButtonTool
		/// </summary>
		/// <returns>Returns the typeof(ControlContainerToolUIElement)</returns>
		protected internal override Type GetMenuUIElementType()
		{
			return typeof(ControlContainerToolUIElement);
		}
		/// <summary>
		/// Serializes this object a SerializationInfo object
		/// </summary>
		/// <param name="info">The SerializationInfo to point to</param>
		/// <param name="context">The context of the streaming operation</param>
        [SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		protected override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData (info, context);

            if (this.ShouldSerializeCanSetWidth())
            {
                Utils.SerializeProperty(info, "CanSetWidth", this.CanSetWidth);
            }

			if (this.ShouldSerializeControl())
			{
				// Store the serialized control reference as the name of the control so the reference can be looked up at deserialization.
				Utils.SerializeProperty(info, "Control", ToolbarsManagerUtilities.GetName(this.Control));
			}
			else if (this.ShouldSerializeControlName())
			{
				Utils.SerializeProperty(info, "Control", this.ControlName);
			}

			if (this.ShouldSerializeVerticalDisplayStyle())
				Utils.SerializeProperty(info, "VerticalDisplayStyle", this.VerticalDisplayStyle);
		}


		/// <summary>
		/// Creates an instance of a ui element for the ribbon tool.
		/// </summary>
		/// <param name="tool">The tool instance.</param>
		/// <param name="parentElement">The parent element.</param>
		/// <param name="previousElement">The existing element. May be null.</param>
		/// <param name="drawAsActive">True if we are over the tool.</param>
		/// <param name="drawAsPressed">True if pressed.</param>
		/// <returns>A new instance of a <see cref="UIElement"/>.</returns>
		protected internal override UIElement GetRibbonToolUIElement(ToolBase tool, UIElement parentElement, UIElement previousElement, bool drawAsActive, bool drawAsPressed)
		{
			return this.GetControlContainerToolUIElement(tool, parentElement, previousElement, drawAsActive, drawAsPressed);
		}

		/// <summary>
		/// Returns the UIElement Type for the ButtonTool
		/// </summary>
		/// <returns>Returns the typeof(ControlContainerToolUIElement)</returns>
		protected internal override Type GetRibbonToolUIElementType()
		{
			return typeof(ControlContainerToolUIElement);
		}



		/// <summary>
		/// Creates an instance of a ui element for the toolbar.
		/// </summary>
		/// <param name="tool">The tool instance.</param>
		/// <param name="parentElement">The parent element.</param>
		/// <param name="previousElement">The existing element. May be null.</param>
		/// <param name="drawAsActive">True if we are over the tool.</param>
		/// <param name="drawAsPressed">True if pressed.</param>
		/// <returns>A new instance of a <see cref="UIElement"/>.</returns>
		protected internal override UIElement GetToolbarUIElement(ToolBase tool, UIElement parentElement, UIElement previousElement, bool drawAsActive, bool drawAsPressed)
		{
			if (this.IsVertical)
				return this.GetToolbarButtonUIElement(tool, parentElement, previousElement, drawAsActive, drawAsPressed);

			return this.GetControlContainerToolUIElement(tool, parentElement, previousElement, drawAsActive, drawAsPressed);
		}

		/// <summary>
		/// Returns the UIElement Type for the ButtonTool
		/// </summary>
		/// <returns>Returns the typeof(ControlContainerToolUIElement)</returns>
		protected internal override Type GetToolbarUIElementType()
		{
			if (this.IsVertical)
				return typeof(ButtonToolUIElement);

			return typeof(ControlContainerToolUIElement);
		}

		/// <summary>
		/// Initializes the tool when it's added to a tools collection.
		/// </summary>
		/// <param name="parentCollection">A <see cref="ToolsCollectionBase"/> derived collection object.</param>
		protected internal override void Initialize(ToolsCollectionBase parentCollection)
		{
			base.Initialize(parentCollection);

			if (serializedProps != null)
			{
				this.ExtraSharedProps.canSetWidth = this.serializedProps.canSetWidth;
				this.ExtraSharedProps.verticalDisplayStyle = this.serializedProps.verticalDisplayStyle;

				this.serializedProps = null;
			}

			if (ControlContainerUtilities.InitializeControl(this, this.controlName))
			{
                this.SynchronizeControlWidthFromTool();
			}
		}

		protected internal override void InitializeFrom(ToolBase sourceTool, bool cloneNewInstance)
		{
			base.InitializeFrom(sourceTool, cloneNewInstance);

			ControlContainerTool sourceContainerTool = sourceTool as ControlContainerTool;

			if (sourceContainerTool == null)
				return;

			if (cloneNewInstance == false)
			{
				this.ExtraSharedProps.canSetWidth = sourceContainerTool.ExtraSharedProps.CanSetWidth;

				// prevent actually setting the control
				this.controlName = sourceContainerTool.controlName;
				this.ExtraSharedProps.verticalDisplayStyle = sourceContainerTool.ExtraSharedProps.VerticalDisplayStyle;
			}
		}

		/// <summary>
		/// Called after deserialization to initialize ToolWithControl. This allows the framework
		/// to call it after a command-tool association has been established.
		/// </summary>
		/// <param name="tool"></param>
		protected internal override void InternalSetToolWithContainedControl(ToolBase tool)
		{
			this.ExtraSharedProps.ToolWithControl = tool;
		}

		/// <summary>
		/// Returns true as control container tools are controls containers.
		/// </summary>
		public override bool IsControlContainer
		{
			get { return true; }
		}

		/// <summary>
		/// Returns true as ControlContainerTool has control containing properties shared by all the instances of the tool. This flag indicates
		/// whether the Control and ControlAlignment properties are shared by all the instances of the tool.
		/// </summary>
		protected internal override bool IsContainedControlShared
		{
			get { return true; }
		}

		/// <summary>
		/// Returns false as ControlContainer tools don't get displayed under Toolbars dropdown.
		/// </summary>
		protected internal override bool IsVisibleOnMenus
		{
			get { return false; }
		}

		/// <summary>
		/// Returns true if the tool is visible on the ribbon group.
		/// </summary>
		protected internal override bool IsVisibleOnRibbonGroup
		{
			get { return true; }
		}

		/// <summary>
        /// Returns whether the tool instance is visible on the toolbar.
        /// </summary>
        /// <param name="toolbar">Toolbar instance.</param>
        /// <returns>Indicates whether the tool instance is visible on the toolbar.</returns>
		internal override bool IsVisibleOnToolbar(UltraToolbarBase toolbar)
		{
			return base.IsVisibleOnToolbar(toolbar) && toolbar is UltraToolbar;
		}

		/// <summary>
		/// Returns whether a ControlContainer tool instance should be visible on the toolbars or not. Indicates whether the control to be wrapped by
		/// the ControlContainer tool has been set or not.
		/// </summary>
		protected internal override bool IsVisibleOnToolbars
		{
			get 
			{
				UltraToolbarsManager tbManager = this.ToolbarsManager;
				if (null == tbManager || tbManager.IsDesignMode || null != this.ExtraSharedProps.Control)
					return true;

				return false;
			}

		}

		/// <summary>
		/// Indicates whether the tool should be visible on vertical toolbars or not.
		/// </summary>
		protected internal override bool IsVisibleOnVerticalToolbars
		{
			get 
			{
				if (this.ExtraSharedProps.VerticalDisplayStyle == VerticalDisplayStyle.Hide)
					return false;

				return this.IsVisibleOnToolbars;
			}
		}

		/// <summary>
		/// Returns the minimum size.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public override Size MinimumSize
		{
			get
			{
				return this.CalculateLogicalSizeHelper(true);
			}
		}

		/// <summary>
		/// Called when the tool is made active.
		/// </summary>
		protected internal override void OnActivate()
		{
			// Activate the control if necessary when the tool is made active.
			//
			if ( this.ExtraSharedProps.ToolWithControl == this.ToolBeingDisplayed && this.Control != null && !this.Control.ContainsFocus )
			{
                Control parent = ToolbarsManagerUtilities.GetParent(this.Control);

                if (parent != null)
                {
                    IContainerControl containerControl = ToolbarsManagerUtilities.GetContainerControl(parent);

                    if (containerControl != null)
                    {
                        ToolbarsManagerUtilities.SetActiveControl(containerControl, this.Control);
                    }
                }
			}

			base.OnActivate ();
		}

		/// <summary>
		/// Called when the user begins to customize the toolbars and related items.
		/// </summary>
		protected internal override void OnCustomizeModeBegin()
		{
			this.ExtraSharedProps.OnCustomizeModeBegin();
		}

		/// <summary>
		/// Called when the user finishes customizing the toolbars and related items.
		/// </summary>
		protected internal override void OnCustomizeModeEnd()
		{
			this.ExtraSharedProps.OnCustomizeModeEnd();
		}

		/// <summary>
		/// Called when the tool is no longer the type of object in the UIElement is no longer active
		/// </summary>
		protected internal override void OnDeactivate()
		{
			Control control = this.Control;

			if (control != null && control.Focused)
			{
				UIElement element = this.UIElement;

				if (element != null)
				{
					for (Control c = element.Control; null != c; c = ToolbarsManagerUtilities.GetParent(c))
					{
						if (c is PopupControlBase)
						{
							((PopupControlBase)c).TakeFocus();
							break;
						}
					}
				}
			}

			base.OnDeactivate ();
		}

		/// <summary>
		/// Notification that a property on one of our subobjects has changed.
		/// </summary>
		/// <param name="propChange">Object that describes the property change that occurred.</param>
		protected override void OnSubObjectPropChanged(Infragistics.Shared.PropChangeInfo propChange)
		{
			this.ResizePending = true;
			base.OnSubObjectPropChanged (propChange);

			this.SynchronizeVisibleSetting();

			if ( propChange.PropId is PropertyIds )
			{
				PropertyIds propId = (PropertyIds)propChange.PropId;

				if ( propId == PropertyIds.Width )
				{
					// When the tool width changes, resize the contained control to fit.
					//
					this.SynchronizeControlWidthFromTool();
				}
			}
		}

		/// <summary>
		/// Performs actions when the ToolbarManager is about to be disposed.
		/// </summary>
		internal override void OnToolbarManagerDisposing()
		{
			ControlContainerUtilities.OnToolbarManagerDisposing(this);

			base.OnToolbarManagerDisposing();
		}

		/// <summary>
		/// Syncs the control by its name, tool with control.
		/// </summary>
		internal override void SyncControlAfterLoad()
		{
			if (false == this.ExtraSharedProps.SyncControlWithName(true))
				base.SyncControlAfterLoad();
			else
			{
				// Make sure the tool with the contained control is set.
				//
				if (null == this.ToolWithContainedControl)
				{
                    this.ToolbarsManager.InternalSetToolWithControlHelper(null, this, null);
				}
				
				base.SyncControlAfterLoad();
			}
		}

		/// <summary>
		/// Notification that tool's visibility has changed.
		/// </summary>
		protected internal override void OnVisibleChanged()
		{
			this.SynchronizeVisibleSetting();
		}

		/// <summary>
		/// Indicates whether the tool width and height should be serialized. Overriden by derived classes to explicitly specify whether the 
		/// default value and/or undefined value (for height) be serialized. By default, they are not serialized.
		/// </summary>
        protected internal override bool ShouldSerializeWidthProperties
        {
            get
            {
                // We always want to serialize the width property so we can sync the control on deserialization.
                //
				return true;
			}
		}

		/// <summary>
		/// Tool that contains the control as opposed to tool instances.
		/// </summary>
		protected internal override ToolBase ToolWithContainedControl
		{
			get
			{
				return this.ExtraSharedProps.ToolWithControl;
			}
		}

		/// <summary>
		/// Identifies which tool role is to be associated with the tool when it is displayed on menus.
		/// </summary>
		public override Infragistics.Win.AppStyling.UIRole UIRoleOnMenus
		{
			get
			{
				if (!this.IsVisibleOnMenus)
					return null;

				UltraToolbarsManager manager = this.ToolbarsManagerInControl;
				if (null == manager)
					return null;

				return StyleUtils.GetRole( manager, StyleUtils.Role.RibbonGroupItemControlContainer );
			}
		}

		/// <summary>
		/// Identifies which tool role is to be associated with the tool when it is displayed on ribbon groups.
		/// </summary>
		public override Infragistics.Win.AppStyling.UIRole UIRoleOnRibbonGroups
		{
			get
			{
				UltraToolbarsManager manager = this.ToolbarsManagerInControl;
				if (null == manager)
					return null;

				return StyleUtils.GetRole(manager, StyleUtils.Role.RibbonGroupItemControlContainer);
			}
		}

		/// <summary>
		/// Identifies which tool role is to be associated with the tool when it is displayed on a toolbar.
		/// </summary>
		public override Infragistics.Win.AppStyling.UIRole UIRoleOnToolbars
		{
			get
			{
				UltraToolbarsManager manager = this.ToolbarsManagerInControl;

				return StyleUtils.GetRole(manager, StyleUtils.Role.ToolbarItemControlContainer);
			}
		}

		#endregion // Overrides

		#region Abstract/Virtual Methods
		/// <summary>
		/// Returns a count of the number of SharedProps objects used by the ToolBase derived object.
		/// Derived classes should increase this number if there are additional
		/// SharedProps objects used by the derived class.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		protected override int ExtraSharedPropsCount
		{
			get
			{
				return base.ExtraSharedPropsCount + 1;
			}
		}
		#endregion	//Abstract/VirtualMethods

		#region ExtraSharedProps

		private ControlContainerToolExtraSharedProps ExtraSharedProps
		{
			get
			{
				ControlContainerToolExtraSharedProps retVal = this.GetExtraSharedProps( base.ExtraSharedPropsCount ) as ControlContainerToolExtraSharedProps;
				if ( null == retVal )
				{
                    if (null != this.SharedProps.RootTool)
                        retVal = new ControlContainerToolExtraSharedProps(this.SharedProps.RootTool as ControlContainerTool);
                    else
					    retVal = new ControlContainerToolExtraSharedProps(this);
					this.SetExtraSharedProps( retVal, base.ExtraSharedPropsCount );
				}

				return retVal;
			}
		}

		private class ControlContainerToolExtraSharedProps : SubObjectBase, IControlContainerExtraSharedProps
		{
			private ControlContainerTool owningTool = null;

			private Control control = null;
			private string controlName;
			private ToolBase toolWithControl = null;
			internal bool canSetWidth; 

			private Point locationPreCustomize;
			private bool customizing;

			internal VerticalDisplayStyle verticalDisplayStyle;

			private bool synchronizingWidth = false;

			internal ControlContainerToolExtraSharedProps(ControlContainerTool owningTool)
			{
				this.owningTool = owningTool;
			}

            internal bool CanSetWidth
            {
                get
                {
                    return this.canSetWidth;
                }
                set
                {
                    if (value == this.canSetWidth)
                        return;
				
                    this.owningTool.VerifyCanBeModified();

                    this.canSetWidth = value;
                    this.owningTool.CallNotifyPropChange(PropertyIds.CanSetWidth);
                }
            }

			public Control Control
			{
				get
				{
					return this.control;
				}
				set
				{
					if (value == this.control)
						return;
				
					this.owningTool.VerifyCanBeModified();

					if (null != this.owningTool.ToolWithContainedControl)
						this.owningTool.ToolWithContainedControl.SetToolWithContainedControl(false, null);

					this.control = value;
					this.controlName = ToolbarsManagerUtilities.GetName(value);

					UltraToolbarsManager toolbarsManager = this.owningTool.ToolbarsManager;
					if (this.control != null && toolbarsManager != null && toolbarsManager.Initialized)
					{
						toolbarsManager.InternalSetToolWithControlHelper(this.owningTool.ToolWithContainedControl, this.owningTool.SharedProps.RootTool, null);
					}

					this.owningTool.CallNotifyPropChange(PropertyIds.Control);
					this.owningTool.OnControlSet();
				}
			}

			internal string ControlName
			{
				get
				{
					if (null != this.control)
						return ToolbarsManagerUtilities.GetName(this.control);

					return this.controlName;
				}
				set
				{
					if (null != value && value.Length == 0)
						value = null;

					if (value != this.controlName)
					{
						this.owningTool.VerifyCanBeModified();
						
						this.controlName = value;
						this.SyncControlWithName(false);
					}
				}
			}

			internal bool SynchronizingWidth
			{
				get { return this.synchronizingWidth; }
				set { this.synchronizingWidth = value; }
			}

			internal VerticalDisplayStyle VerticalDisplayStyle
			{
				get { return this.verticalDisplayStyle; }
				set
				{
					if (value == this.verticalDisplayStyle)
						return;

					this.owningTool.VerifyCanBeModified();

					if (false == Enum.IsDefined(typeof(VerticalDisplayStyle), value))
					{
						//  Have meaningful exception message
						//
						throw new System.ComponentModel.InvalidEnumArgumentException(
							Shared.SR.GetString("LE_V2_Exception_51")
							);
					}

					this.verticalDisplayStyle = value;

					this.owningTool.CallNotifyPropChange(PropertyIds.VerticalDisplayStyle);
				}
			}


			internal ToolBase ToolWithControl
			{
				get
				{
					if (null == this.toolWithControl)
						return null;

					try
					{
						if (null == this.Control.Parent)
							return null;
					}
					catch
					{
					}

					return this.toolWithControl;
				}
				set
				{
					if (value == this.toolWithControl)
						return;

					ControlContainerTool oldTool = this.toolWithControl as ControlContainerTool;
					if (null != oldTool && null != this.Control)
						this.Control.Enter -= new EventHandler(oldTool.OnControlEnter);

					this.toolWithControl = value;

					ControlContainerTool newTool = this.toolWithControl as ControlContainerTool;
					if (null != newTool && null != this.Control)
						this.Control.Enter += new EventHandler(newTool.OnControlEnter);
				}
			}

			internal void OnCustomizeModeBegin()
			{
				if (this.customizing || null == this.control)
					return;
                
                this.customizing = true;

				if (this.owningTool.ToolbarsManager.IsDesignMode)
					return;

				// Move the control off the screen so the user never sees it behind the customize dialog.
				//
				this.locationPreCustomize = this.control.Location;
				this.control.Location = new Point(-10000, -10000);
			}

			internal void OnCustomizeModeEnd()
			{
				if (false == this.customizing)
					return;

                this.customizing = false;

				if (this.owningTool.ToolbarsManager.IsDesignMode)
					return;

				if (null != this.control)
					this.control.Location = this.locationPreCustomize;
			}

			public bool SyncControlWithName(bool allowUpdateControlName)
			{
				if (null == this.controlName)
				{
					if (allowUpdateControlName)
					{
						if (null != this.Control)
							this.controlName = ToolbarsManagerUtilities.GetName(this.Control);
					}
					else
					{
						this.Control = null;
					}

					return true;
				}

				// if Control exists and it has the same Name as the ControlName,
				// skip.
				//
				if (null != this.control && ToolbarsManagerUtilities.GetName(this.control) == this.controlName)
					return true;

				UltraToolbarsManager manager = this.owningTool.ToolbarsManager;
				if (null != manager && manager.Initialized)
				{
					Control control = manager.GetControlFromName(this.controlName);

					if (null != control)
					{
						this.Control = control;
						return true;
					}
				}

				this.Control = null;
				return false;
			}
		}
		#endregion //ExtraSharedProps

		#region ControlContainerToolConverter Class
		/// <summary>
		/// Type converter for the <see cref="ControlContainerTool"/>.
		/// </summary>
		public class ControlContainerToolConverter : System.ComponentModel.ExpandableObjectConverter
		{
			/// <summary>
			/// Determines if this converter can convert an object to the specified type.
			/// </summary>
			public override bool CanConvertTo(System.ComponentModel.ITypeDescriptorContext context, System.Type destinationType)
			{
				if( destinationType == typeof(InstanceDescriptor) )
					return true;
				else
					return base.CanConvertTo(context, destinationType);
			}
			
			/// <summary>
			/// Creates the instance descriptor
			/// </summary>
			public override object ConvertTo(System.ComponentModel.ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, System.Type destinationType)
			{
				if (destinationType == typeof(InstanceDescriptor))
				{
					ConstructorInfo ctor = typeof(ControlContainerTool).GetConstructor(new Type[] {typeof(string)});
					ControlContainerTool tool = (ControlContainerTool)value;

					return new InstanceDescriptor(ctor, new object[] {tool.Key}, false);
				}

                return base.ConvertTo (context, culture, value, destinationType);
			}
		}
		#endregion //ControlContainerToolConverter Class
	}
}
