using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{

	/// <summary>
	/// A tool that allows text to be shown on a toolbar.
	/// </summary>
	[Serializable()]
	[TypeConverter(typeof(LabelTool.LabelToolConverter))]
	public class LabelTool : ToolBase, ISerializable
	{
		/// <summary>
		/// For non-CLS compliant languages use the constructor with the 'key' parameter.
		/// </summary>
		public LabelTool( string key ) : base( key ) { }

		#region Serialization

		/// <summary>
		/// Methods and properties not intended for use by end users.
		/// </summary>
		protected LabelTool( System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context ) : base( info, context ) { }

		[SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
		{
			this.GetObjectData( info, context );
		}

		#endregion Serialization

		#region LabelToolConverter Class

		/// <summary>
		/// A TypeConverter for the LabelTool's instances which allows serializing
		/// using an InstanceDescriptor.
		/// </summary>
		public class LabelToolConverter : ExpandableObjectConverter
		{
			/// <summary>
			/// Override <see cref="ExpandableObjectConverter.CanConvertTo(ITypeDescriptorContext, System.Type)"/>
			/// to return the destinationType is a <see cref="System.ComponentModel.Design.Serialization.InstanceDescriptor"/>
			/// </summary>
			/// <param name="context">The context information.</param>
			/// <param name="destinationType">The type to which to convert.</param>
			/// <returns>True if the instance can be converted to the specfied type.</returns>
            public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
			{
				if (destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor))
					return true;

				return base.CanConvertTo(context, destinationType);
			}

			/// <summary>
			/// Override <see cref="ExpandableObjectConverter.ConvertTo(ITypeDescriptorContext, 
			/// System.Globalization.CultureInfo, Object, Type)"/> to return an instance of object
			/// which can be used to serialize the instance.
			/// </summary>
			/// <param name="context">The context information.</param>
			/// <param name="culture">The culture information.</param>
			/// <param name="value">The value to convert.</param>
			/// <param name="destinationType">The type that the value parameter should be converted to.</param>
			/// <returns>An instance descriptor which can be used to serialize the LabelTool.</returns>
			public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
			{
				if (destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor))
				{
					System.Reflection.ConstructorInfo cInfo = typeof(LabelTool).GetConstructor(new Type[] { typeof(string) });
					LabelTool pt = (LabelTool)value;
					return new System.ComponentModel.Design.Serialization.InstanceDescriptor(cInfo, new object[] { pt.Key }, false);
				}

				return base.ConvertTo(context, culture, value, destinationType);
			}
		} 
		#endregion // LabelToolConverter Class

		#region Base class overrides

		#region CanActivate

		/// <summary>
		/// Indicates whether tool can be activated (i.e. clicked). This property always returns false.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public override bool CanActivate { get { return false; } }

		#endregion // CanActivate

        #region CanSetToolWidth
        /// <summary>
        /// Returns true if the width of <see cref="ToolOverride"/> can be set on the tool.
        /// </summary>
        protected internal override bool CanSetToolWidth
        {
            get { return true; }
        } 
        #endregion //CanSetToolWidth

        #region ButtonStyle
        internal override UIElementButtonStyle ButtonStyle
        {
            get
            {
                switch (this.ToolbarsManager != null ? this.ToolbarsManager.StyleResolved : ToolbarStyle.Office2003)
                {
                    case ToolbarStyle.Office2007:
                        return UIElementButtonStyle.Office2007RibbonButton;
                    case ToolbarStyle.WindowsVista:
                        return UIElementButtonStyle.WindowsVistaToolbarButton;
                    case ToolbarStyle.ScenicRibbon:
                        // the new ScenicRibbon headers have a non-raised button style
                        return this.IsLabelHeader ? UIElementButtonStyle.Borderless : UIElementButtonStyle.ScenicRibbonButton;
                    default:
                        return base.ButtonStyle;
                }
            }
        } 
        #endregion //ButtonStyle

        #region CalculateLogicalSizeOfToolInstance

        /// <summary>
        /// Calculates the logical size of the tool.
        /// </summary>
        /// <returns>The calculated size.</returns>
        protected internal override Size CalculateLogicalSizeOfToolInstance()
        {
            Size size = ButtonTool.CalculateLogicalSizeOfToolInstanceHelper(this);

            // reduce the borders and frame thickness while keeping
            // a minimum size for the label tool.
            size.Width = Math.Max(this.DefaultSize.Width, size.Width - 2);
            size.Height = Math.Max(this.DefaultSize.Height, size.Height - 2);

            return size;
        } 
        #endregion //CalculateLogicalSizeOfToolInstance

        #region CanAddToQuickAccessToolbar

        /// <summary>
        /// Indicates if the tool can be added to the <see cref="UltraToolbarsManager.QuickAccessToolbar"/>
        /// </summary>
        protected internal override bool CanAddToQuickAccessToolbar { get { return false; } }
        #endregion //CanAddToQuickAccessToolbar

		#region CanSetDisplayStyle

		/// <summary>
		/// Indicates whether the tool can be displayed only as a text or image.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		protected internal override bool CanSetDisplayStyle
		{
			get 
			{
				return true;
			}
		}

		#endregion // CanSetDisplayStyle

		#region Clone

		/// <summary>
		/// Creates a clone of the tool. A new key is autogenerated.
		/// </summary>
		/// <param name="cloneNewInstance">True to clone a new instance</param>
		/// <returns></returns>
		protected internal override ToolBase Clone( bool cloneNewInstance )
		{
			LabelTool newTool = new LabelTool( this.Key );

			newTool.InitializeFrom( this, cloneNewInstance );

			return newTool;
		}

        #endregion Clone

        #region DefaultAccessibleRole

		/// <summary>
		/// Returns the default accessible role for the tool.
		/// </summary>
		protected override AccessibleRole DefaultAccessibleRole { get { return AccessibleRole.None; } }

        #endregion // DefaultAccessibleRole

        #region DefaultAction

        /// <summary>
		/// Returns the default action shortcut key for the tool, which is specified at the tool's ancestor level.
		/// </summary>
		protected override string DefaultAction { get { return null; } }

		#endregion // DefaultAction

        #region DefaultTextHAlign
        /// <summary>
        /// Returns the default text HAlign
        /// </summary>
        protected internal override Infragistics.Win.HAlign DefaultTextHAlign
        {
            get
            {
                if (this.OwnerIsToolbarInternal)
                {
                    switch (this.OwningToolbarInternal.CaptionPlacementResolved)
                    {
                        case Infragistics.Win.TextPlacement.RightOfImage:
                            return HAlign.Left;

                        case Infragistics.Win.TextPlacement.LeftOfImage:
                            return HAlign.Right;
                    }
                }
                return HAlign.Center;
            }
        }
        #endregion //DefaultTextHAlign

		#region DefaultToolTipText
		/// <summary>
		/// Returns an empty string.
		/// </summary>
		internal override string DefaultToolTipText
		{
			get { return string.Empty; }
		}
		#endregion

		#region GetImageRect
		/// <summary>
		/// Returns the screen coordinates of the image of the tool.
		/// </summary>
		/// <returns>A Rectangle object containing the screen coordinates of the image of the tool.</returns>
		protected internal override Rectangle GetImageRect()
		{
			LabelToolUIElement labelToolUIElement = this.ToolBeingDisplayed.UIElement as LabelToolUIElement;

			if ( null == labelToolUIElement )
				return base.GetImageRect ();

			labelToolUIElement.VerifyChildElements ();

			ImageUIElement imageUIElement = null;

			foreach ( UIElement childUIElement in labelToolUIElement.ChildElements )
			{
				imageUIElement = childUIElement as ImageUIElement;

				if ( null != imageUIElement )
					break;
			}

			if ( null == imageUIElement )
				return base.GetImageRect();

			return imageUIElement.Control.RectangleToScreen( imageUIElement.Rect );
		}
		#endregion // GetImageRect

		#region GetKeyTipProviders

		internal override IKeyTipProvider[] GetKeyTipProviders()
		{
			return new IKeyTipProvider[0];
		}


		#endregion //GetKeyTipProviders

		#region GetRibbonToolUIElement

        // We have to keep the order of the methods in the method call the same as in the ButtonTool
        // class so that we don't try to use an element of the wrong type
        //
		/// <summary>
		/// Returns a UIElement that represents the tool on a ribbon.
		/// </summary>
		/// <param name="tool">The tool for which UIElement is needed.</param>
		/// <param name="parentElement">The parent UIElement</param>
		/// <param name="previousElement">The element that was returned the last time this method was called. This allows the element to be re-used rather than creating a new element each time.</param>
		/// <param name="drawAsActive">True if the tool needs to be drawn as an active tool.</param>
		/// <param name="drawAsPressed">True if the tool needs to be drawn as a pressed tool.</param>
		protected internal override UIElement GetRibbonToolUIElement(ToolBase tool, UIElement parentElement, UIElement previousElement, bool drawAsActive, bool drawAsPressed)
		{
			return GetToolUIElement( tool, parentElement, previousElement, drawAsActive, drawAsPressed );
		}
		#endregion // GetRibbonToolUIElement

        #region GetRibbonToolUIElementType
        /// <summary>
        /// Returns the UIElement object type used to draw the ribbon tool.
        /// </summary>
        /// <returns>A UIElement derived object type.</returns>
        protected internal override Type GetRibbonToolUIElementType()
        {
            return typeof(LabelToolUIElement);
        } 
        #endregion //GetRibbonToolUIElementType

		#region GetToolbarUIElement

        // We have to keep the order of the methods in the method call the same as in the ButtonTool
        // class so that we don't try to use an element of the wrong type
        //
		/// <summary>
		/// Returns a UIElement that represents the tool on a toolbar.
		/// </summary>
		/// <param name="tool">The tool for which UIElement is needed.</param>
		/// <param name="parentElement">The parent UIElement</param>
		/// <param name="previousElement">The element that was returned the last time this method was called. This allows the element to be re-used rather than creating a new element each time.</param>
		/// <param name="drawAsActive">True if the tool needs to be drawn as an active tool.</param>
		/// <param name="drawAsPressed">True if the tool needs to be drawn as a pressed tool.</param>
		protected internal override UIElement GetToolbarUIElement( ToolBase tool, UIElement parentElement, UIElement previousElement, bool drawAsActive, bool drawAsPressed )
		{
			// Return the LabelToolUIElement object.
			//
			return GetToolUIElement( tool, parentElement, previousElement, drawAsActive, drawAsPressed );
		}

		#endregion // GetToolbarUIElement

        #region GetToolbarUIElementType
        /// <summary>
        /// Returns the UIElement object type used to draw the toolbar tool.
        /// </summary>
        /// <returns>A UIElement derived object type.</returns>
        protected internal override Type GetToolbarUIElementType()
        {
            return typeof(LabelToolUIElement);
        }
        #endregion //GetToolbarUIElementType

		#region GetToolUIElement
		private static UIElement GetToolUIElement( ToolBase tool, UIElement parentElement, UIElement previousElement, bool drawAsActive, bool drawAsPressed )
		{
			LabelToolUIElement labelToolUIElement = null;

			if ( null != previousElement && previousElement.GetType() == typeof( LabelToolUIElement ) )
			{
				labelToolUIElement = (LabelToolUIElement)previousElement;
				labelToolUIElement.InitializeElement( tool );
			}
			else
			{
				labelToolUIElement = new LabelToolUIElement( parentElement, tool );
				
			}

			return labelToolUIElement;
		}

		#endregion // GetToolUIElement

		#region InitializeFrom
		/// <summary>
		/// Copies relevant properties from a source tool.
		/// </summary>
		/// <param name="sourceTool">The source tool</param>
		/// <param name="cloneNewInstance"></param>
		protected internal override void InitializeFrom( ToolBase sourceTool, bool cloneNewInstance )
		{
			base.InitializeFrom( sourceTool, cloneNewInstance );
		}
		#endregion //InitializeFrom

        #region InstanceDisplaysImageInternal
        internal override bool InstanceDisplaysImageInternal
        {
            get
            {
                if (this.OwnerIsMenuInternal &&
                    this.OwningMenu.SettingsResolved.LabelDisplayStyleResolved == LabelMenuDisplayStyle.Header)
                    return false;
                else if( this.OwnerIsApplicationMenuArea &&
                         this.OwningApplicationMenuArea.SettingsResolved.LabelDisplayStyleResolved == LabelMenuDisplayStyle.Header ) 
                {
                    return false;
                }

                return base.InstanceDisplaysImageInternal;
            }
        } 
        #endregion //InstanceDisplaysImageInternal
        
		
		#region IsLabelHeader

        internal override bool IsLabelHeader
        {
            get
            {
                if (OwnerIsMenuInternal)
                    return this.OwningMenuInternal.SettingsResolved.LabelDisplayStyleResolved == LabelMenuDisplayStyle.Header;
                else if (OwnerIsApplicationMenuArea)
                    return this.OwningApplicationMenuArea.SettingsResolved.LabelDisplayStyleResolved == LabelMenuDisplayStyle.Header;
                else if (this.OwnerIsToolbarsManager)
                    return this.ToolbarsManager.MenuSettings.LabelDisplayStyle == LabelMenuDisplayStyle.Header;
                    
                return false;
            }
        }

		#endregion //IsLabelHeader

        #region IsVisibleOnRibbonGroup

        /// <summary>
        /// Indicates whether the tool is visible when it is added to an <see cref="IRibbonItem.Tools"/> collection.
        /// </summary>
        /// <returns>True if the tool is visible on the ribbon group.</returns>
        protected internal override bool IsVisibleOnRibbonGroup 
        { 
            get 
            { 
                return true; 
            } 
        } 
        #endregion //IsVisibleOnRibbonGroup

        #region DefaultInstanceDisplaysTextOnToolbars
        /// <summary>
        /// Indicates whether the tool will display text on toolbars when its <see cref="ButtonDisplayStyle"/> property
        /// is set to <see cref="ButtonDisplayStyle.Default"/>.
        /// </summary>
        protected internal override bool DefaultInstanceDisplaysTextOnToolbars
        {
            get { return true; }
        }
        #endregion //DefaultInstanceDisplaysTextOnToolbars

		#region MinimumSize

        /// <summary>
        /// Returns the minimum size.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Size MinimumSize
        {
            get
            {
                Size baseSize = base.MinimumSize;

                int imageWidth = this.InstanceDisplaysImage && this.OwnerIsToolbarInternal ? this.ImageSizeResolved.Width : 0;
                int textWidth = this.InstanceDisplaysText ? this.GetTextSize().Width : 0;

                baseSize.Width = textWidth + imageWidth + 2 + 4; // 4px for borders
                return baseSize;
            }
        }

		#endregion //MinimumSize

        #region ResolveAppearancePhaseDefaults

        internal override void ResolveAppearancePhaseDefaults(ref ResolveAppearancePhaseInfo phaseInfo, ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            if (phaseInfo.Phase == AppearanceResolutionPhase.ToolOwner)
            {
                bool isOnMenus = phaseInfo.MenuSettings != null || this.OwnerIsApplicationMenuArea;
                if (isOnMenus && IsLabelHeader)
                {
                    if ((requestedProps & AppearancePropFlags.FontBold) == AppearancePropFlags.FontBold)
                    {
                        requestedProps = requestedProps ^ AppearancePropFlags.FontBold;
                        appearance.FontData.Bold = DefaultableBoolean.True;
                    }
                    
                    UltraToolbarsManager manager = this.ToolbarsManagerInControl;

                    if (manager.StyleResolved == ToolbarStyle.ScenicRibbon)
                    {
                        if ((requestedProps & AppearancePropFlags.BorderColor) == AppearancePropFlags.BorderColor)
                        {
                            requestedProps = requestedProps ^ AppearancePropFlags.BorderColor;
                            appearance.BorderColor = ScenicRibbonColorTable.Colors.MenuHeaderBorderColor;
                        }

                        if ((requestedProps & AppearancePropFlags.BorderColor2) == AppearancePropFlags.BorderColor2)
                        {
                            requestedProps = requestedProps ^ AppearancePropFlags.BorderColor2;
                            appearance.BorderColor2 = ScenicRibbonColorTable.Colors.MenuHeaderBorderColor2;
                        }

                        if ((requestedProps & AppearancePropFlags.BackColor) == AppearancePropFlags.BackColor)
                        {
                            requestedProps = requestedProps ^ AppearancePropFlags.BackColor;
                            appearance.BackColor = ScenicRibbonColorTable.Colors.MenuHeaderBackColor;
                        }

                        if ((requestedProps & AppearancePropFlags.ForeColor) == AppearancePropFlags.ForeColor)
                        {
                            requestedProps = requestedProps ^ AppearancePropFlags.ForeColor;
                            appearance.ForeColor = ScenicRibbonColorTable.Colors.MenuHeaderForeColor;
                        } 
                    }
                    else if (manager.IsNonOffice2000Style)
                    {
                        if ((requestedProps & AppearancePropFlags.BorderColor) == AppearancePropFlags.BorderColor)
                        {
                            requestedProps = requestedProps ^ AppearancePropFlags.BorderColor;
                            appearance.BorderColor = Office2007ColorTable.Colors.ColorBoxBorder;
                        }

                        if ((requestedProps & AppearancePropFlags.BorderColor2) == AppearancePropFlags.BorderColor2)
                        {
                            requestedProps = requestedProps ^ AppearancePropFlags.BorderColor2;
                            appearance.BorderColor2 = Color.White;
                        }

                        if ((requestedProps & AppearancePropFlags.BackColor) == AppearancePropFlags.BackColor)
                        {
                            requestedProps = requestedProps ^ AppearancePropFlags.BackColor;
                            appearance.BackColor = Office2007ColorTable.Colors.MenuHeaderBackColor;
                        }
                    }
                }
            }

            base.ResolveAppearancePhaseDefaults(ref phaseInfo, ref appearance, ref requestedProps);
        } 
        #endregion //ResolveAppearancePhaseDefaults

        #region UIRoleOnMenus

        /// <summary>
        /// Returns the <see cref="StyleUtils.Role"/> that defines how the tool will draw when on a menu.
        /// </summary>
        public override Infragistics.Win.AppStyling.UIRole UIRoleOnMenus
        {
            get
            {
                UltraToolbarsManager tbarsManager = this.ToolbarsManagerInControl;

                if (null == tbarsManager)
                    return null;

                if (this.IsLabelHeader)
                    return StyleUtils.GetRole(this.ToolbarsManagerInControl, StyleUtils.Role.MenuItemLabelHeader);

                return StyleUtils.GetRole(this.ToolbarsManagerInControl, StyleUtils.Role.MenuItemLabel);
            }
        } 
        #endregion //UIRoleOnMenus

        #region UIRoleOnRibbonGroups

        /// <summary>
        /// Returns the <see cref="StyleUtils.Role"/> that defines how the tool will draw when on a RibbonGroup.
        /// </summary>
        public override Infragistics.Win.AppStyling.UIRole UIRoleOnRibbonGroups
        {
            get 
            {
                UltraToolbarsManager tbarsManager = this.ToolbarsManagerInControl;

                if (null == tbarsManager)
                    return null;

                return StyleUtils.GetRole(tbarsManager, StyleUtils.Role.RibbonGroupItemLabel);
            }
        } 
        #endregion //UIRoleOnRibbonGroups

        #region UIRoleOnToolbars

        /// <summary>
        /// Returns the <see cref="StyleUtils.Role"/> that defines how the tool will draw when on a Toolbar.
        /// </summary>
        public override Infragistics.Win.AppStyling.UIRole UIRoleOnToolbars
        {
            get 
            {
                UltraToolbarsManager tbarsManager = this.ToolbarsManagerInControl;

                if (null == tbarsManager)
                    return null;

                return StyleUtils.GetRole(tbarsManager, this.IsVertical ? StyleUtils.Role.ToolbarItemLabelVertical : StyleUtils.Role.ToolbarItemLabel);
            }
        } 
        #endregion //UIRoleOnToolbars

		#endregion // Base class overrides
	}
}
