/*
 * Describes a button tool for toolbars, menus and ribbon groups and works out its logical size
 * from its image, its caption and its button borders. The instance method passes the tool to a
 * static helper. That helper collects the image and text sizes and hands them to an overload that
 * does the pixel math. The button style, accessibility data, default action and AppStyling roles
 * all come from the toolbars manager the tool is in and from what owns the tool. Toolbar and
 * ribbon element requests share one private factory path. A nested converter lets designer code
 * rebuild the tool from its Key alone.
 */
#region Using directives
using System;
using System.Text;
using System.ComponentModel;
using System.Security.Permissions;
using System.Runtime.Serialization;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using Infragistics.Shared;
using Infragistics.Win;
using System.Reflection;
using System.Windows.Forms;

#endregion

namespace Infragistics.Win.UltraWinToolbars
{
    /// <summary>
    /// The converter makes designer code serialization emit a call to the single-string
    /// constructor, passing the tool's Key.
    /// </summary>
    [TypeConverterAttribute(typeof(ButtonTool.ButtonToolConverter))]
    [Serializable]
	public class ButtonTool : ToolBase, ISerializable 
	{

		/// <summary>
		/// Clone and the converter both create new tools through this key-only constructor.
		/// </summary>
		public ButtonTool( string key)
			: base(key)
		{
			//intentionally empty.
		}
        #region Constructor for serialization
        protected ButtonTool(SerializationInfo info, StreamingContext context)
            : base(info, context)
        { }

        /// <summary>
        /// The link demand limits direct callers to code holding the serialization formatter
        /// permission; this class adds no fields, so the base type writes all state.
        /// </summary>
        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
        }
        #endregion //Constructor for serialization


		/// <summary>
		/// When the tool is owned by the toolbars manager itself, the result is DefaultSize, with
		/// the width replaced by the text width if text is shown. Otherwise the image and text
		/// sizes are gathered, adjusted for orientation and ribbon rules, and passed to the
		/// overload.
		/// </summary>
		internal static Size CalculateLogicalSizeOfToolInstanceHelper( ToolBase tool )
		{
            if (tool.OwnerIsToolbarsManager)
            {
                Size retValue = tool.DefaultSize;

                if (tool.InstanceDisplaysText)
                    retValue.Width = tool.GetTextSize().Width;

                return retValue;
            }

			bool displayImage = tool.InstanceDisplaysImage;
			Size imageSize = displayImage ? tool.ImageSizeResolved : Size.Empty;

			Size textSize = tool.InstanceDisplaysText ? tool.GetTextSize() : Size.Empty;

			// A vertical tool draws its image turned, so the image width and height swap; a 16x24
			// image is measured as 24x16.
			if ( displayImage && tool.IsVertical )
			{
				int swap = imageSize.Height;
				imageSize.Height = imageSize.Width;
				imageSize.Width = swap;
			}

			// This only applies to a Normal-size ribbon tool that shows both text and an image.
			// Only the Image appearance property is resolved, and if no image results, the width
			// is zeroed so no image width is reserved, while the height stays.
			if (tool.OwnerIsRibbonGroup && !textSize.IsEmpty && !imageSize.IsEmpty && ToolBase.RibbonToolSizeInfo.Normal.Equals(tool.CurrentToolSizeInfo))
			{
				AppearanceData appData = new AppearanceData();
				AppearancePropFlags requestedProps = AppearancePropFlags.Image;

				tool.ResolveAppearance(false, ref appData, ref requestedProps, false, false);

				if (null == appData.Image)
					imageSize.Width = 0;
			}

            return ButtonTool.CalculateLogicalSizeOfToolInstanceHelper(imageSize, textSize, tool.CaptionPlacement, tool.DefaultSize, tool.ButtonStyle,tool.ToolbarsManagerInControl.ShouldToolImagesReserveShadowSpace);
		}

		/// <summary>
		/// Width and height are computed independently. Example: RightOfImage, image 16x16, text
		/// 40x13, default 0x0, 1-pixel borders, shadow reserved. Width = max(0,56)+1+1 = 58, plus
		/// 5+2 = 65. Height takes the side-by-side branch: 16 &gt; 13, so max(0,16)+4+2 = 22, plus
		/// 2 border = 24. Result 65x24.
		/// </summary>
		internal static Size CalculateLogicalSizeOfToolInstanceHelper( 
            Size imageSize, Size textSize, TextPlacement captionPlacement, 
			Size defaultSize, UIElementButtonStyle buttonStyle,
			bool reserveImageShadowSpace )
		{
			// The extra 2 pixels for the image shadow are only ever added together with image
			// padding, never with text-only padding.
			int xOffset = reserveImageShadowSpace ? 2 : 0;

			// Borders are measured for the Normal button state on all sides, so the size does not
			// change when the tool is hot or pressed.
			UIElementBorderWidths borderWidth = DrawUtility.CalculateButtonBorderWidths(buttonStyle, UIElementButtonState.Normal, Border3DSide.All, null, true);

			int retWidth = 0;

			// Side-by-side placements add image and text widths. Padding depends on which parts
			// are present: image only 4+xOffset, text only 2, both 5+xOffset, neither nothing.
			if ( captionPlacement == TextPlacement.RightOfImage 
				|| captionPlacement == TextPlacement.LeftOfImage )
			{
				// The caption and button should be on the same horizontal line
				// With the Image to the left of the caption
				retWidth = 
    				Math.Max(defaultSize.Width, imageSize.Width
    				         + textSize.Width ) + borderWidth.Left + borderWidth.Right;

				if (imageSize.Width > 0 && textSize.Width == 0)
					retWidth += 4 + xOffset;
				else if (imageSize.Width == 0 && textSize.Width > 0)
					retWidth += 2;
				else if (imageSize.Width > 0 && textSize.Width > 0)
					retWidth += 5 + xOffset;

			}
			else
			{
				// when the images exceeds the size of the relative size + the offset, so the shadow can be positioned correctly
				if (imageSize.Width > textSize.Width)
				{
					retWidth = Math.Max( defaultSize.Width, imageSize.Width ) + 4 + xOffset;
				}
				else
				{
					// we need to add a small buffer, there is a 2 pixel buffer on bottom of the text, so add another two pixels
					retWidth = Math.Max( defaultSize.Width, textSize.Width ) + 2;
				}

				// For borders, we need to reserve width for all 4 borders
				retWidth += borderWidth.Left + borderWidth.Right;
			}


			// The height mirrors the width logic, with the axes swapped: Below/Above placements
			// add the heights together, while other placements take the taller part.
			int sizeVal = 0;

            if (captionPlacement == TextPlacement.BelowImage || captionPlacement == TextPlacement.AboveImage)
            {
                sizeVal = Math.Max(defaultSize.Height, imageSize.Height + textSize.Height) + borderWidth.Top + borderWidth.Bottom;
                if (imageSize.Height > 0 && textSize.Height == 0)
                    sizeVal += 4 + xOffset;
                else if (imageSize.Height == 0 && textSize.Height > 0)
                    sizeVal += 2;
                else if (imageSize.Height > 0 && textSize.Height > 0)
                    sizeVal += 5 + xOffset;
            }
            else
            {
                // On equal heights the text branch is taken, adding 2 rather than 4+xOffset.
                if (imageSize.Height > textSize.Height)
                {
                    sizeVal = Math.Max(defaultSize.Height, imageSize.Height) + 4 + xOffset;
                }
                else
                {
                    sizeVal = Math.Max(defaultSize.Height, textSize.Height) + 2;
                }

                // For borders, we need to reserve width for all 4 borders
                sizeVal += borderWidth.Top + borderWidth.Bottom;
            }

			return new Size( retWidth, sizeVal );

		}

		protected internal override Size CalculateLogicalSizeOfToolInstance()
		{
			return ButtonTool.CalculateLogicalSizeOfToolInstanceHelper( this );
		}

		/// <summary>
		/// Maps the toolbar style to a matching button style; any style not listed falls back to
		/// PopupSoft.
		/// </summary>
		internal static UIElementButtonStyle GetDefaultButtonStyle( ToolbarStyle style )
		{
			switch ( style )
			{
				case ToolbarStyle.OfficeXP:
					return UIElementButtonStyle.OfficeXPToolbarButton;
				case ToolbarStyle.Office2003:
					return UIElementButtonStyle.Office2003ToolbarButton;
				case ToolbarStyle.VisualStudio2005:
					return UIElementButtonStyle.VisualStudio2005Button;
				case ToolbarStyle.Office2007:
					return UIElementButtonStyle.Office2007RibbonButton;
				case ToolbarStyle.WindowsVista:
					return UIElementButtonStyle.WindowsVistaToolbarButton;
				case ToolbarStyle.ScenicRibbon:
					return UIElementButtonStyle.ScenicRibbonButton;
				default:
					return UIElementButtonStyle.PopupSoft;
			}
		}

        /// <summary>
        /// Without a toolbars manager in the control there is no resolved style, so the base value
        /// is used.
        /// </summary>
        internal override UIElementButtonStyle ButtonStyle
        {
            get
            {
                UltraToolbarsManager manager = this.ToolbarsManagerInControl;
                if (manager != null)
                {
                    ToolbarStyle style = manager.StyleResolved;

                    return ButtonTool.GetDefaultButtonStyle(style);
                }
                return base.ButtonStyle;
            }
        }

        /// <summary>
        /// Focusable is added only when the tool is both visible and enabled after resolution.
        /// </summary>
        protected internal override AccessibleStates AccessibleState
        {
            get
            {
                AccessibleStates accessibleState = base.AccessibleState;

                if (this.VisibleResolved && this.EnabledResolved)
                    accessibleState |= AccessibleStates.Focusable;

                return accessibleState;

            }
        }

        /// <summary>
        /// Always true, so the display style can be set on every button tool; the property is
        /// hidden from the property grid and from code serialization.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        protected internal override bool CanSetDisplayStyle
        {
            get { return true; }
        }

        /// <summary>
        /// A tool on a menu or in the application menu area reports itself as a menu item; anywhere
        /// else it reports as a push button.
        /// </summary>
        protected override System.Windows.Forms.AccessibleRole DefaultAccessibleRole
        {
            get 
            {
                // Return MenuItem role when owned by a menu
                //
                if (this.OwnerIsMenuInternal || this.OwnerIsApplicationMenuArea)
                    return AccessibleRole.MenuItem;

                // Return pushbutton for other button tools
                //
                return AccessibleRole.PushButton; 
            }
        }

        #region DefaultAction

        // Return and DefaultAction method depending on which Owner we have
        // as well as whether the tool is enabled
        //
        protected override string DefaultAction
        {
            // A disabled tool reports no default action; otherwise a localized string is chosen by
            // the owner, matching DefaultAccessibleRole.
            get
            {
                if ( false == this.EnabledResolved )
                    return null;

                // For menu buttons return the Execute string
                //
                if (this.OwnerIsMenuInternal || this.OwnerIsApplicationMenuArea)
                    return SR.GetString("DefaultAction_Item_On_Menu");

                // For other button tools return the Click string
                //
                return SR.GetString("DefaultAction_ButtonTool_On_Toolbar");
            }
        }

        // implement the performing of the default action
        //
        protected override void DoDefaultAction()
        {
            // The same enabled check as DefaultAction keeps accessibility clients from invoking a
            // disabled tool; invoking runs the shortcut-key path.
            if (false == this.EnabledResolved)
                return;
            
            this.OnShortcutKeyPressed( );
        }
        #endregion //DefaultAction

        /// <summary>
        /// Returns the image area in screen coordinates. It falls back to the base rect when the
        /// displayed element is not a ButtonToolUIElement or has no image.
        /// </summary>
        protected internal override Rectangle GetImageRect()
        {
            ButtonToolUIElement uiElement = this.ToolBeingDisplayed.UIElement as ButtonToolUIElement;
            if ( uiElement == null )
                return base.GetImageRect();

            // Make sure everything is allocated before getting the rect.
            uiElement.VerifyChildElements();

            if ( uiElement.Image == null )
                return base.GetImageRect();

            return uiElement.Control.RectangleToScreen( uiElement.ImageAndTextElement.ImageElement.Rect );
        }        

        #region GetRibbonToolUIElement

		/// <summary>
		/// Ribbon requests share the toolbar factory path but skip the owning-toolbar check that
		/// GetToolbarUIElement makes.
		/// </summary>
		protected internal override Infragistics.Win.UIElement GetRibbonToolUIElement(
			ToolBase tool, UIElement parentElement, UIElement previousElement, bool drawAsActive, bool drawAsPressed )
		{
            return this.GetToolUIElement(tool, parentElement, previousElement, drawAsActive, drawAsPressed);
		}

        protected internal override Type GetRibbonToolUIElementType()
		{
			return typeof(ButtonToolUIElement);
		}
        #endregion // GetRibbonToolUIElement

        #region GetToolbarUIElement

        protected internal override Infragistics.Win.UIElement GetToolbarUIElement(
            ToolBase tool, UIElement parentElement, UIElement previousElement, bool drawAsActive, bool drawAsPressed )
		{
			// we should only have button tools on toolbars, not on ribbon tabs
			UltraToolbarBase parent = this.OwningToolbarInternal;
			// Asking for a toolbar element when the tool has no owning toolbar is an error.
			if ( null == parent )
				throw new System.InvalidOperationException( SR.GetString("LE_V2_Exception_1") );

            return this.GetToolUIElement(tool, parentElement, previousElement, drawAsActive, drawAsPressed);
		}

        /// <summary>
        /// Single funnel shared by the ribbon and toolbar element requests.
        /// </summary>
        private UIElement GetToolUIElement(
            ToolBase tool, UIElement parentElement, UIElement previousElement, bool drawAsActive, bool drawAsPressed)
        {
            return this.GetToolbarButtonUIElement(tool, parentElement, previousElement, drawAsActive, drawAsPressed);
        }

        protected internal override Type GetToolbarUIElementType()
		{
			return typeof(ButtonToolUIElement);
        }
        #endregion // GetToolbarUIElement

        #region Clone

        /// <summary>
        /// Builds a fresh tool with the same Key, then copies the state through InitializeFrom,
        /// passing cloneNewInstance along.
        /// </summary>
        protected internal override ToolBase Clone(bool cloneNewInstance)
        {
            ButtonTool result = new ButtonTool(this.Key);
            result.InitializeFrom(this, cloneNewInstance);
            return result;
        }

        /// <summary>
        /// This type has no state of its own, so the base copy is complete.
        /// </summary>
        protected internal override void InitializeFrom(ToolBase sourceTool, bool cloneNewInstance)
        {
            base.InitializeFrom(sourceTool, cloneNewInstance);
        }
        #endregion //Clone

        #region IsVisibleOnRibbonGroup

        /// <summary>
        /// Indicates that the instance of this tool can be displayed in a ribbon group. The default value is true.
        /// </summary>
        protected internal override bool IsVisibleOnRibbonGroup { get { return true; } }
        #endregion // IsVisibleOnRibbonGroup

        #region OnEnterKeyPressed

        /// <summary>
        /// Enter fires the tool's click and always returns true to the caller.
        /// </summary>
        protected internal override bool OnEnterKeyPressed()
        {
            this.OnToolClick();
            return true;
        }
        #endregion //OnEnterKeyPressed

		#region UIRoleOnMenus

		/// <summary>
		/// Identifies the <see cref="Infragistics.Win.AppStyling.UIRole"/> to use for when this tool is displayed in a Menu.
		/// </summary>
		public override Infragistics.Win.AppStyling.UIRole UIRoleOnMenus
		{
			get
			{
				return StyleUtils.GetRole( this.ToolbarsManagerInControl, StyleUtils.Role.MenuItemButton );
			}
		}
		#endregion // UIRoleOnMenus

		#region UIRoleOnRibbonGroups

		/// <summary>
		/// Identifies the <see cref="Infragistics.Win.AppStyling.UIRole"/> to use for when this tool is displayed in a RibbonGroup.
		/// </summary>
		public override Infragistics.Win.AppStyling.UIRole UIRoleOnRibbonGroups
		{
			get
			{
				// Returns null when there is no manager, while the menu and toolbar roles pass the
				// manager to GetRole unchecked.
				UltraToolbarsManager manager = this.ToolbarsManagerInControl;
				if ( null == manager )
					return null;

				return StyleUtils.GetRole( manager, StyleUtils.Role.RibbonGroupItemButton );
			}
		}
		#endregion // UIRoleOnRibbonGroups

		#region UIRoleOnToolbars

		/// <summary>
		/// Identifies the <see cref="Infragistics.Win.AppStyling.UIRole"/> to use for when this tool is displayed in a Toolbars.
		/// </summary>
		public override Infragistics.Win.AppStyling.UIRole UIRoleOnToolbars
		{
			get
			{
				// Precedence: task pane navigation on a task pane toolbar first, then the vertical
				// role, else the plain button role. The owner check comes first, so
				// OwningToolbarInternal is only read when the tool is on a toolbar.
				StyleUtils.Role role = StyleUtils.Role.ToolbarItemButton;
				if ( this.OwnerIsToolbarInternal && null != this.OwningToolbarInternal.OwningTaskPaneToolbar )
					role = StyleUtils.Role.ToolbarItemTaskPaneNavigation;
				else if ( this.IsVertical )
					role = StyleUtils.Role.ToolbarItemButtonVertical;

				return StyleUtils.GetRole( this.ToolbarsManagerInControl, role );
			}
		}
		#endregion // UIRoleOnToolbars

		#region ButtonToolConverter class

		/// <summary>
		/// Only conversion to InstanceDescriptor is handled here; every other request goes to the
		/// expandable-object base.
		/// </summary>
		public class ButtonToolConverter : ExpandableObjectConverter
		{
			public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
			{
				if (destinationType == typeof(InstanceDescriptor))
				{
					return true;
				}

				return base.CanConvertTo(context, destinationType);
			}

			public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture,
				object value, Type destinationType)
			{
				if (destinationType == typeof(InstanceDescriptor))
				{
					// The descriptor names the string constructor with the tool's Key; passing
					// false marks it incomplete, so the designer serializer also writes the
					// remaining properties.
					ConstructorInfo ci = typeof(ButtonTool).GetConstructor(new Type[] { typeof(string) });
					ButtonTool t = (ButtonTool)value;
					return new InstanceDescriptor(ci, new object[] { t.Key }, false);
				}

				return base.ConvertTo(context, culture, value, destinationType);
			}
		}
		#endregion //ButtonToolConverter class
	}
}
