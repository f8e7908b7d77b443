/*
 * Draws and runs the resize grip of a toolbars manager's popup menu. The constructor stores the
 * popup control as the element's primary context, and the manager reached through it is consulted
 * for every decision. Those decisions are whether a drag may start, which cursor to show, the
 * grab-handle colors and the element appearance. Appearance layers app-style and manager settings,
 * then fills remaining background and border values from a color table chosen by the resolved
 * toolbar style.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;

// shared stuff
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.AppStyling;
using System.Windows.Forms;


// user stuff
namespace Infragistics.Win.UltraWinToolbars
{
	#region DropDownResizeHandleUIElement


	[ SuppressMessage("Microsoft.Usage", "CA2237:MarkISerializableTypesWithSerializable") ]
	public class PopupMenuResizeHandleUIElement : DropDownResizeHandleUIElement
	{
		#region Constructor

		/// <summary>
		/// The popup control becomes the primary context, which PopupControl and ToolbarsManager
		/// read back, so it must be a non-null PopupControlBase or those properties throw on use.
		/// </summary>
		internal PopupMenuResizeHandleUIElement( UIElement parent, PopupControlBase popupControl ) : base( parent  ) 
        {
            this.PrimaryContext = popupControl;
		}
		#endregion Constructor

        #region BorderSides
		/// <summary>
		/// Only the top edge gets a border, drawn in the Solid style returned by BorderStyle.
		/// </summary>
		public override System.Windows.Forms.Border3DSide BorderSides
		{
			get
			{
				return  System.Windows.Forms.Border3DSide.Top;
			} 
		}
		#endregion BorderSides

		#region BorderStyle
		public override Infragistics.Win.UIElementBorderStyle BorderStyle
		{
			get
			{
                return Infragistics.Win.UIElementBorderStyle.Solid;
			}
		}
		#endregion BorderStyle

        #region CanStartAdjustment

        // Overrode since we need to see if we are in edit mode.
        //
        protected override bool CanStartAdjustment( System.Windows.Forms.MouseEventArgs e)
        {
            // With no control element the edit-mode check is skipped and only the base class
            // decides.
            ControlUIElementBase ctlElem = this.ControlElement;
            
            if ( ctlElem != null )
            {
                UltraToolbarsManager toolbarsManager = this.ControlElement.UltraControl as UltraToolbarsManager;

                // In edit mode the drag is refused unless ExitEditMode reports success. Outside
                // edit mode, or after a successful exit, the base class decides.
                if ( toolbarsManager.IsInEditMode && !toolbarsManager.ExitEditMode() )
                    return false;
            }

            return base.CanStartAdjustment( e );		
        }

        #endregion //CanStartAdjustment

        #region GetAdjustableCursor

		///<summary>
		/// Returns the mousecursor depending on the adjustmentstyle.
		///</summary>
		///<param name="point">The point relative to the control of the element.</param>
		///<returns>The cursor to be used by the control.</returns>
		public override System.Windows.Forms.Cursor GetAdjustableCursor( System.Drawing.Point point )
		{
			// While the manager is customizing, null is returned instead of the base resize
			// cursor.
			if ( this.ToolbarsManager.Customizing )
				return null;
			else
                return base.GetAdjustableCursor( point );
		}
		#endregion GetAdjustableCursor

        #region GrabHandleDarkColor
        protected override Color GrabHandleDarkColor
        {
            get
            {
                UltraToolbarsManager tbm = this.ToolbarsManager;
                // Only ScenicRibbon uses this fixed dark gray. Every other style, and a null
                // manager, falls to the Office2007 table value.
                if ( tbm != null && tbm.StyleResolved == ToolbarStyle.ScenicRibbon )
                    return Color.FromArgb(128, 135, 145);

                return Office2007ColorTable.Colors.DropdownResizeGrabHandleDarkSquare;
            }
        }
        #endregion //GrabHandleDarkColor

        #region GrabHandleLightColor
        protected override Color GrabHandleLightColor
        {
            get
            {
                UltraToolbarsManager tbm = this.ToolbarsManager;
                // As with the dark color, ScenicRibbon gets plain white and all other cases use
                // the Office2007 table.
                if ( tbm != null && tbm.StyleResolved == ToolbarStyle.ScenicRibbon )
                    return Color.White;

                return Office2007ColorTable.Colors.DropdownResizeGrabHandleLightSquare;
            }
        }
        #endregion //GrabHandleLightColor

        #region InitAppearance
        protected override void InitAppearance(ref AppearanceData appearance,
            ref AppearancePropFlags requestedProps)
        {
            UltraToolbarsManager tbm = this.ToolbarsManager;
            
            // With no manager the method returns before anything is merged, and the base class is
            // not called either.
            if (tbm == null)
                return;

            // The resolution order says whether the app style is applied before the manager's
            // Appearance, after it, or both. Each step works on the same appearance and
            // requestedProps.
            Infragistics.Win.AppStyling.ResolutionOrderInfo resolutionOrder = 
                StyleUtils.GetResolutionOrder(tbm);

            if (resolutionOrder.UseStyleBefore)
            {
                UIRole role = this.UIRole;

                StyleUtils.ResolveAppearance(ref appearance, ref requestedProps, Infragistics.Win.AppStyling.RoleState.Normal, role);
            }

            // The manager's Appearance is merged only when control settings are enabled and an
            // Appearance object exists.
            if (resolutionOrder.UseControlInfo && tbm.HasAppearance)
                tbm.Appearance.MergeData(ref appearance, ref requestedProps);

            if (resolutionOrder.UseStyleAfter)
            {
                UIRole role = this.UIRole;

                StyleUtils.ResolveAppearance(ref appearance, ref requestedProps, Infragistics.Win.AppStyling.RoleState.Normal, role);
            }




            // For Office2007 and ScenicRibbon, each value is filled only if its flag is still
            // requested, and the flag is then cleared so later steps do not overwrite it. For
            // example, if only BackColor and BorderColor remain under Office2007, both are set and
            // requestedProps reaches the base class empty. Any other style leaves everything for
            // the base class.
            switch (tbm.StyleResolved)
            {
                case ToolbarStyle.Office2007:
                    if ((requestedProps & AppearancePropFlags.BackColor) != 0)
                    {
                        appearance.BackColor = Office2007ColorTable.Colors.PopupGalleryResizeHandleGradientLight;
                        requestedProps &= ~AppearancePropFlags.BackColor;
                    }

                    if ((requestedProps & AppearancePropFlags.BackColor2) != 0)
                    {
                        appearance.BackColor2 = Office2007ColorTable.Colors.PopupGalleryResizeHandleGradientDark;
                        requestedProps &= ~AppearancePropFlags.BackColor2;
                    }

                    if ((requestedProps & AppearancePropFlags.BackGradientStyle) != 0)
                    {
                        // Under both styles the light and dark colors form a vertical gradient.
                        appearance.BackGradientStyle = GradientStyle.Vertical;
                        requestedProps &= ~AppearancePropFlags.BackGradientStyle;
                    }

                    if ((requestedProps & AppearancePropFlags.BorderColor) != 0)
                    {
                        appearance.BorderColor = Office2007ColorTable.Colors.PopupGalleryResizeHandleBorderColor;
                        requestedProps &= ~AppearancePropFlags.BorderColor;
                    }
                    break;
                case ToolbarStyle.ScenicRibbon:
                    if ((requestedProps & AppearancePropFlags.BackColor) != 0)
                    {
                        appearance.BackColor = ScenicRibbonColorTable.Colors.PopupGalleryResizeHandleGradientLight;
                        requestedProps &= ~AppearancePropFlags.BackColor;
                    }

                    if ((requestedProps & AppearancePropFlags.BackColor2) != 0)
                    {
                        appearance.BackColor2 = ScenicRibbonColorTable.Colors.PopupGalleryResizeHandleGradientDark;
                        requestedProps &= ~AppearancePropFlags.BackColor2;
                    }

                    if ((requestedProps & AppearancePropFlags.BackGradientStyle) != 0)
                    {
                        appearance.BackGradientStyle = GradientStyle.Vertical;
                        requestedProps &= ~AppearancePropFlags.BackGradientStyle;
                    }

                    if ((requestedProps & AppearancePropFlags.BorderColor) != 0)
                    {
                        appearance.BorderColor = ScenicRibbonColorTable.Colors.PopupGalleryResizeHandleBorderColor;
                        requestedProps &= ~AppearancePropFlags.BorderColor;
                    }
                    break;
            }

            // The base class fills whatever properties are still requested after the style- and
            // table-based steps.
            base.InitAppearance(ref appearance, ref requestedProps);

		}
		#endregion InitAppearance

        #region UIRole

        public override Infragistics.Win.AppStyling.UIRole UIRole
        {
            get 
            {
                // The PopupMenuResizeHandle role is resolved through the manager and used by
                // InitAppearance when it applies app-style settings.
                return StyleUtils.GetRole(this.ToolbarsManager, StyleUtils.Role.PopupMenuResizeHandle);
            }
        }

        #endregion // UIRole	

        #region Control

		internal PopupControlBase PopupControl
		{
			get
			{                
                // The `as` cast yields null if the primary context is not a PopupControlBase.
                return this.PrimaryContext as PopupControlBase;
			}
		}

        #endregion // Control

        #region ToolbarsManager

		/// <summary>
		/// Provides access to the reference <see cref="UltraToolbarsManager"/> for this element.
		/// </summary>
		internal UltraToolbarsManager ToolbarsManager
		{
			get
			{ 
				// Every manager-dependent member goes through this property, which dereferences
				// PopupControl without a null check.
				return this.PopupControl.ToolbarsManager;
			}		    
		}
		
		#endregion // ToolbarsManager
	}
	#endregion DropDownResizeHandleUIElement
}
