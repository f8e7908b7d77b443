#region Using directives
using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.AppStyling;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.FormattedLinkLabel;
#endregion // Using directives

namespace Infragistics.Win.UltraWinToolbars
{
    /// <summary>
    /// UIElement for all non-bullitin board toolbar tools.
    /// </summary>
    public class PopupMenuItemUIElement : UIElement, IPopupElement, IProvideToolElementResizeInfo
    {
        #region Member Variables

        private bool mouseDownSinceLastClick;
        private DateTime lastClickProcessedTime = DateTime.MinValue;

        #endregion // Member Variables

        #region Constructor

        // Sometimes an element may not be parented to a menu or a menu item. In which case
        // we need to be able to get a hold on a tool element.
        //
        /// <summary>
        /// Creates an instance of the PopupMenuItemUIElement object.
        /// </summary>
        /// <param name="parent">The parent element of the new instance.</param>
        /// <param name="menuItemContext">Menu item to which the element is associated with.</param>
        protected internal PopupMenuItemUIElement(UIElement parent, object menuItemContext) : base(parent)
        {
            if (!(menuItemContext is MenuItemBase))
                throw new ArgumentException(Shared.SR.GetString("LE_ArgumentException_InvalidMenuItemContext"), "menuItemContext");

            this.PrimaryContext = menuItemContext;
        }


        #endregion // Constructor 

        #region AccessibilityInstance

        /// <summary>
        /// Returns an instance of the <see cref="PopupMenuAccessibleObject"/> associated with the element
        /// </summary>
        public override AccessibleObject AccessibilityInstance
        {
            get
            {
                // if the menu item is null return null
                if (null == this.MenuItem)
                    return null;

                return this.MenuItem.AccessibilityObject;
            }
        }

        #endregion //AccessibilityInstance 

        #region BorderSides

        /// <summary>
        /// Determines which sides to draw the border on. This can be 
        /// combination of flags.
        /// </summary>
        public override System.Windows.Forms.Border3DSide BorderSides
        {
            get
            {
                if (this.MenuItem.IsBeingCustomized)
                    return Border3DSide.All;

                UltraToolbarsManager toolbarManager = this.ToolbarsManager;
                if (this.IsLabelHeader && toolbarManager.IsNonOffice2000Style)
                {
					if (this.MenuItem.Index == 0)
						return Border3DSide.Bottom;

					return Border3DSide.Top | Border3DSide.Bottom;
                }

                if ( ! this.MenuItem.RecentlyUsed && !toolbarManager.AlwaysShowMenusExpandedResolved &&
                    toolbarManager.StyleResolved == ToolbarStyle.Office2000 )
                {
                    Border3DSide first = 0;

                    if ( this.IsAdjacentToolRecentlyUsed( true ) )
                        first |= Border3DSide.Top;

                    if ( this.IsAdjacentToolRecentlyUsed( false ) )
                        first |= Border3DSide.Bottom;

                    return first;
                }

                if (this.MenuItem.DrawAsActive && toolbarManager.IsNonOffice2000Style)
                    return Border3DSide.All;

                return (Border3DSide)0;
            }
        }
        #endregion // BorderSides

        #region BorderStyle 

        /// <summary>
        /// Returns how the element's border will be drawn.
        /// </summary>
        public override UIElementBorderStyle BorderStyle
        {
            get
            {
                UltraToolbarsManager toolbarsManager = this.ToolbarsManager;

                if (toolbarsManager.StyleResolved == ToolbarStyle.ScenicRibbon && Utilities.IsHighContrast)
                    return UIElementBorderStyle.Solid;

                if (this.IsLabelHeader && toolbarsManager.IsNonOffice2000Style)
                    return UIElementBorderStyle.Solid;

                if (this.MenuItem.DrawAsActive)
                    return toolbarsManager.IsNonOffice2000Style ? UIElementBorderStyle.Solid : UIElementBorderStyle.None;

                if ( ! this.MenuItem.RecentlyUsed && toolbarsManager.StyleResolved == ToolbarStyle.Office2000 )
                    return UIElementBorderStyle.RaisedSoft;

                return UIElementBorderStyle.None;
            }
        }

        #endregion // BorderStyle
        
        #region ClipSelf

        /// <summary>
        /// Determines if the drawing for the elements should be clipped to this element's rectangle.
        /// </summary>
        protected override bool ClipSelf
        {
            get
            {
                UltraToolbarsManager toolbarsManager = this.ToolbarsManager;
                if (toolbarsManager.StyleResolved == ToolbarStyle.Office2007 && this.MenuItem.DrawAsActive)
                    return true;

                if (toolbarsManager.StyleResolved == ToolbarStyle.WindowsVista && this.MenuItem.DrawAsActive || this.MenuItem.DrawAsPressed)
                    return true;

                return base.ClipSelf;
            }
        }

        #endregion // ClipSelf

        #region Cursor

        /// <summary>
        /// Indicates the mouse cursor to display when the mouse is over the element.
        /// </summary>
        public override Cursor Cursor
        {
            get
            {
                Control control = this.Control;
                UltraToolbarsManager manager = this.ToolbarsManager;

                if ( manager.Customizing && null != control &&
                    ! control.IsDisposed && ! control.Disposing &&
                    this.PointInAdjustableArea( control.PointToClient( Cursor.Position ) ) )
                {
                    return manager.CustomizeToolResizeCursorEW;
                }

                return base.Cursor;
            }
        }

        #endregion // Cursor

        #region DrawBackColor

        /// <summary>
        /// Draws the background.
        /// </summary>
        /// <param name="drawParams">Parameters used for drawing.</param>
        protected override void DrawBackColor( ref UIElementDrawParams drawParams )
        {
            if (this.IsLabelHeader)
            {
                drawParams.DrawBackColor(this.RectInsideBorders);
                return;
            }

            if ( this.DrawBackColorBeforeIconArea )
                base.DrawBackColor( ref drawParams );

            UltraToolbarsManager toolbarsManager = this.ToolbarsManager;
            MenuAgentBase menuAgent = this.MenuAgent;

            if ( ! this.MenuItem.DrawAsActive )
            {
                bool isInactive = ! this.MenuItem.RecentlyUsed && ! toolbarsManager.AlwaysShowMenusExpandedResolved;

                ToolbarsManagerUtilities.DrawIconAreaBackColor( ref drawParams, isInactive,
                     drawParams.InvalidRect, this.OwningMenuItemAreaRectInsideBorders, 
                    menuAgent, 
                    this.MenuItem );
            }

            if ( ! this.DrawBackColorBeforeIconArea )
                base.DrawBackColor( ref drawParams );

            bool isWindowsVistaStyle = toolbarsManager.StyleResolved == ToolbarStyle.WindowsVista;
            bool usePressedBackColor = ! isWindowsVistaStyle && this.MenuItem.DrawStateUsingCheckmark;
            

            if ( toolbarsManager.IsNonOffice2000Style &&
                 this.MenuItem.DrawAsPressed && ! usePressedBackColor )
            {
                // Let the check mark color fill in the backcolor.
                //
                UIElement imageAndTextElement = null;
                imageAndTextElement = ExtractExistingElement(this.ChildElements, typeof(ImageAndTextUIElementEx), false) as UIElement;

                if (imageAndTextElement == null && isWindowsVistaStyle)
                    imageAndTextElement = ExtractExistingElement(this.ChildElements, typeof(CheckMarkUIElement), false) as UIElement;

                if (imageAndTextElement != null)
                {
					AppearanceData appearance = new AppearanceData();
					AppearancePropFlags appFlags = AppearancePropFlags.AllRender;
                    toolbarsManager.ResolveMenuItemCheckMarkAppearance(this.MenuItem.Tool.OwningMenuInternal, ref appearance, ref appFlags, this.MenuItem.DrawAsActive);

					Rectangle elemRect = imageAndTextElement.Rect;
					// We don't necessarily need the extra pixel to the right as a border. 
					if (isWindowsVistaStyle)
					{
						Rectangle temp = imageAndTextElement.Rect;
						temp.Width -= 1;
						elemRect = temp;
					}

                    Rectangle invalidRect = drawParams.InvalidRect;
                    invalidRect.Intersect(elemRect);

					if (menuAgent.ShouldShowAddRemoveCheckColumn(this.MenuItem) && menuAgent.ShouldShowImages(this.MenuItem))
						drawParams.DrawBackColor(ref appearance, elemRect, invalidRect, true, toolbarsManager.CheckColumnGradientBlend);
					else
						drawParams.DrawBackColor(ref appearance, elemRect, invalidRect, true, toolbarsManager.GradientBlend); 
                }
            }

            if (toolbarsManager.StyleResolved == ToolbarStyle.Office2000 && this.MenuItem.DrawAsActive)
            {
                if (menuAgent.ShouldShowImages(this.MenuItem) || menuAgent.ShouldShowAddRemoveCheckColumn(this.MenuItem))
                {
                    AppearanceData appearance = new AppearanceData();
                    AppearancePropFlags requestedProps = AppearancePropFlags.BackColor |
                                                         AppearancePropFlags.BackGradientStyle |
                                                         AppearancePropFlags.BackColor2 |
                                                         AppearancePropFlags.BackHatchStyle |
                                                         AppearancePropFlags.StateDisabled;
                    this.MenuItem.ResolveAppearance(ref appearance, ref requestedProps, false);

                    bool hasImageAppearance = false;

                    if (this.MenuItem.DisplayImage)
                    {
                        if (appearance.Image != null)
                        {
                            Image image = appearance.GetImage(this.MenuItem.ImageList);

                            if (null != image)
                                hasImageAppearance = true;
                        }
                    }

					if (hasImageAppearance || menuAgent.ShouldShowAddRemoveCheckColumn(this.MenuItem))
					{
						Rectangle unhighlightRect = this.RectInsideBorders;
						Rectangle unhighlightRect2;

						if (hasImageAppearance)
						{
							unhighlightRect.Width = this.MenuItem.GetImageRect(this).Width + 2;
						}
						else
						{
							unhighlightRect.Width = toolbarsManager.CheckMarkElementSize.Width + 2;
						}

						unhighlightRect2 = unhighlightRect;
						unhighlightRect2.Inflate(1, 1);

						drawParams.DrawBackColor(ref appearance, unhighlightRect, unhighlightRect2, true);
					}
                }
            }
            if (this.IsSegmentedPopupTool)
            {
                if (toolbarsManager.StyleResolved == ToolbarStyle.Office2007)
                {
                    // For Segmented Tools, only draw the back color differently when the tool is open.
                    if (this.MenuItem.DrawAsActive && false == this.MenuItem.IsOpen)
                    {
                        Rectangle arrowRect = this.GetArrowElementRect(); ;
                        Rectangle invalidRect = drawParams.InvalidRect;
                        invalidRect.Intersect(arrowRect);

                        Graphics graphics = drawParams.Graphics;
                        using (SolidBrush brush = new SolidBrush(Office2007ColorTable.Colors.ButtonHighlightBorderInner))
                            graphics.FillRectangle(brush, arrowRect);
                    }
                }
                else
                {
                    bool drawAsActive = this.MenuItem.DrawAsActive;

                    if (toolbarsManager.StyleResolved == ToolbarStyle.Office2000 ||
                        drawAsActive && (this.MenuItem.IsOpen || this.MenuItem.MenuAgent.IsDropdownPending) &&
                        !this.MenuItem.MenuAgent.IsCloseUpPending)
                    {
                        Rectangle arrowRect = this.GetArrowElementRect();
                        Rectangle invalidRect = drawParams.InvalidRect;
                        invalidRect.Intersect(arrowRect);

                        AppearanceData appearance = new AppearanceData();

                        if (toolbarsManager.IsNonOffice2000Style)
                        {
                            AppearancePropFlags requestedProps = AppearancePropFlags.AllRender;
                            toolbarsManager.ResolveMenuItemCheckMarkAppearance(this.MenuItem.Tool.OwningMenuInternal, ref appearance, ref requestedProps, this.MenuItem.DrawAsActive);
                        }
                        else if (toolbarsManager.StyleResolved == ToolbarStyle.Office2000)
                        {
                            AppearancePropFlags requestedProps = AppearancePropFlags.BackColor |
                                                                 AppearancePropFlags.BackGradientStyle |
                                                                 AppearancePropFlags.BackColor2 |
                                                                 AppearancePropFlags.BackHatchStyle |
                                                                 AppearancePropFlags.StateDisabled;

                            this.MenuItem.ResolveAppearance(ref appearance, ref requestedProps, false);
                        }

                        // Draw the highlight actually behind the background when the menu item is not active because
                        // it is drawing over the arrow.
                        drawParams.DrawBackColor(ref appearance, arrowRect, invalidRect, this.MenuItem.DrawAsActive == false);
                    }
                }
            }
        }

        #endregion // DrawBackColor

        #region DrawBorders

        /// <summary>
        /// Draws the border.
        /// </summary>
        /// <param name="drawParams">Parameters used for drawing.</param>
        protected override void DrawBorders( ref UIElementDrawParams drawParams )
        {
            UltraToolbarsManager toolbarsManager = this.ToolbarsManager;

            if (toolbarsManager.StyleResolved == ToolbarStyle.ScenicRibbon && Utilities.IsHighContrast)
            {
                base.DrawBorders(ref drawParams);
                return;
            }

            if (this.IsLabelHeader && toolbarsManager.StyleResolved == ToolbarStyle.Office2007)
            {
                Border3DSide borderSides = this.BorderSides;
                AppearanceData appearance = drawParams.AppearanceData;
                Rectangle elementRect = this.Rect;
                elementRect.Height -= 1;
                drawParams.DrawBorders(UIElementBorderStyle.Solid, borderSides, appearance.BorderColor, elementRect, elementRect);
                elementRect.Y += 1;
                drawParams.DrawBorders(UIElementBorderStyle.Solid, borderSides, appearance.BorderColor2, elementRect, elementRect);
                return;
            }

            if ( this.IsSegmentedPopupTool )
            {
                Border3DSide borderSides = Border3DSide.Left;
                Rectangle arrowRect = this.GetArrowElementRect();
                Rectangle invalidRect = drawParams.InvalidRect;
                invalidRect.Intersect( arrowRect );

                if (this.MenuItem.DrawAsActive == false && toolbarsManager.StyleResolved == ToolbarStyle.Office2007)
                {
                    if (base.GetAncestor(typeof(ApplicationMenuRightAreaUIElement)) == null && 
                        base.GetAncestor(typeof(ApplicationMenuLeftAreaUIElement)) == null)
                        
                    {
                        // Only draw border if not drawn amongst the application menu pages and that are smaller in height.
                        arrowRect.Inflate(0, -4);

                        // Use BorderStyles.TwoColor since we will be providing two border colors.
                        //
                        drawParams.DrawBorders(UIElementBorderStyle.TwoColor, borderSides, Corners.All, Office2007ColorTable.Colors.PopupMenuSegmentedBorderLight, Office2007ColorTable.Colors.PopupMenuSegmentedBorderDark, Color.Empty, arrowRect, invalidRect);
                    }
                }
                else
                {
                    AppearanceData appearance = new AppearanceData( );
                    AppearancePropFlags requestedProps = AppearancePropFlags.AllRender;
                    this.MenuItem.ResolveAppearance( ref appearance, ref requestedProps, toolbarsManager.StyleResolved != ToolbarStyle.Office2000 );

                    UIElementBorderStyle borderStyle;
                    if ( toolbarsManager.StyleResolved == ToolbarStyle.Office2000 )
                    {
                        if ( this.MenuItem.DrawAsActive )
                        {
                            borderSides = Border3DSide.All;

                            if ( this.MenuItem.MenuAgent.IsCloseUpPending || ( ! this.MenuItem.IsOpen &&
                                ! this.MenuItem.MenuAgent.IsDropdownPending ) )
                            {
                                borderStyle = UIElementBorderStyle.InsetSoft;
                            }
                            else
                            {
                                borderStyle = UIElementBorderStyle.RaisedSoft;
                            }
                        }
                        else
                        {
                            borderStyle = UIElementBorderStyle.Raised;
                            arrowRect.Inflate( 1,1 );
                        }

                        if ( ! appearance.HasPropertyBeenSet( AppearancePropFlags.BorderColor3DBase ) )
                            appearance.BorderColor3DBase = SystemColors.Control;
                    }
                    else
                    {
                        borderStyle = UIElementBorderStyle.Solid;
                    }

                    drawParams.DrawBorders( borderStyle, borderSides, appearance.BorderColor, 
                        appearance.BorderColor3DBase, arrowRect, invalidRect );
                }
            }
            
            bool drawAsActive = this.MenuItem.DrawAsActive;
            switch (this.MenuItem.ButtonStyle)
            {
                case UIElementButtonStyle.Office2007RibbonButton:
                    if (drawAsActive)
                    {
                        UIElementButtonState state = drawAsActive ? UIElementButtonState.Hot : UIElementButtonState.Normal;
                        DrawUtility.DrawOffice2007RibbonButtonBorders(ref drawParams, state, this.MenuItem.Enabled);
                    }
                    this.DrawBorderAroundImage(ref drawParams);
                    break;

                case UIElementButtonStyle.ScenicRibbonButton:
                    if (drawAsActive)
                    {
                        DrawUtility.DrawScenicRibbonButtonBorders(ref drawParams, UIElementButtonState.Hot);
                    }
                    this.DrawBorderAroundImage(ref drawParams);
                    break;

                case UIElementButtonStyle.WindowsVistaStateButton:
                    if (drawAsActive)
                    {
                        DrawUtility.DrawWindowsVistaToolbarButtonBorders(ref drawParams);
                    }

					if (this.MenuItem.DrawAsPressed && this.MenuAgent.ShouldShowAddRemoveCheckColumn(this.MenuItem) == false)
					{
						UIElement imageAndTextElement = ExtractExistingElement(this.ChildElements, typeof(ImageAndTextUIElementEx), false) as UIElement;

						if (imageAndTextElement == null)
							imageAndTextElement = ExtractExistingElement(this.ChildElements, typeof(CheckMarkUIElement), false) as UIElement;

						if (imageAndTextElement != null)
						{
							AppearanceData appearance = new AppearanceData();
							AppearancePropFlags appFlags = AppearancePropFlags.AllRender;
							toolbarsManager.ResolveMenuItemCheckMarkAppearance(this.MenuItem.Tool.OwningMenuInternal, ref appearance, ref appFlags, this.MenuItem.DrawAsActive);

							Rectangle elemRect = imageAndTextElement.Rect;

							Rectangle invalidRect = drawParams.InvalidRect;
							invalidRect.Intersect(elemRect);

							drawParams.DrawBorders(UIElementBorderStyle.Rounded1, Border3DSide.All, appearance.BorderColor, elemRect, invalidRect);
						}
					}
                    break;

                default:
                    base.DrawBorders( ref drawParams );

                    if ( this.ToolbarsManager.StyleResolved == ToolbarStyle.Office2007 ||
                        this.ToolbarsManager.StyleResolved == ToolbarStyle.ScenicRibbon )
                        this.DrawBorderAroundImage( ref drawParams );
                    break;
            }

            
        }
        #endregion // DrawBorders

        #region DrawForeground

        /// <summary>
        /// Draws the foreground
        /// </summary>
        /// <param name="drawParams"></param>
        protected override void DrawForeground( ref UIElementDrawParams drawParams )
        {
            base.DrawForeground(ref drawParams);

            UltraToolbarsManager tbm = this.ToolbarsManager;

            if ( tbm.ShouldDisplayInsertionPoint(this.MenuItem.Tool, this) )
            {
                UltraToolbarsManager.DrawToolDragInsertionPoint( false, tbm.DrawInsertionPointAtFarEnd, 
                    this, ref drawParams );
            }
        }

        #endregion // DrawForeground

        #region DrawImageBackground

        /// <summary>
        /// Draws the background of image area.
        /// </summary>
        /// <param name="drawParams">Parameters used for drawing.</param>
        protected override void DrawImageBackground( ref UIElementDrawParams drawParams )
        {
            base.DrawImageBackground( ref drawParams );

            if ( this.IsLabelHeader )
                return;

            if ( ! this.MenuItem.DrawAsActive )
            {
                bool isInactive = ! this.MenuItem.RecentlyUsed && ! this.ToolbarsManager.AlwaysShowMenusExpandedResolved;

                ToolbarsManagerUtilities.DrawIconAreaImageBackground( ref drawParams, isInactive, this.MenuItem.Enabled,
                    drawParams.InvalidRect, this.OwningMenuItemAreaRectInsideBorders, this.MenuAgent, this.MenuItem );
            }
        }

        #endregion // DrawImageBackground

        #region GetContext

        /// <summary>
        /// Returns the context object at this level in the UIElement tree.
        /// </summary>
        /// <param name="type">The type of context to retrieve</param>
        /// <param name="checkParentElementContexts">If true will walk up the ui element tree checking the parent context</param>
        /// <returns>An instance of the context object or null if not found</returns>
        public override object GetContext( Type type, bool checkParentElementContexts )
        {
            object instance = this.MenuItem.GetContext( type );
            if ( null != instance )
                return instance;
                
            return base.GetContext( type, checkParentElementContexts );
        }

        #endregion // GetContext

        #region InitAppearance

        /// <summary>
        /// Overridden. Called to process an appearance that needs to be resolved.
        /// </summary>
        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            InitAppearanceInternal(ref appearance, ref requestedProps);
        }
        #endregion // InitAppearance

        #region IsAccessibleElement

        /// <summary>
        /// Determines if the element is an accessible element.
        /// </summary>
        public override bool IsAccessibleElement
        {
            get
            {
                return null != this.AccessibilityInstance;
            }
        }
        #endregion // IsAccessibleElement

        #region OnClick

        /// <summary>
        /// Processes the mouse click invoking the default action.
        /// </summary>
        protected override void OnClick()
        {
            // We should never perform the default processing
            // from the mouse function. Instead we'll do it from
            // the mouse-up ourselves.
        }

        /// <summary>
        /// Processes a double-click on the element.
        /// </summary>
        protected override void OnDoubleClick(bool adjustableArea)
		{
			this.OnClick (); 
		}
        #endregion // OnDoubleClick

        #region OnAfterDraw

        /// <summary>
        /// Called after the element is drawn.
        /// </summary>
        /// <param name="drawParams">Parameters used for drawing.</param>
        protected override void OnAfterDraw( ref UIElementDrawParams drawParams )
        {
            UltraToolbarsManager tbm = this.ToolbarsManager;

            if ( this.MenuItem.IsBeingCustomized )
                tbm.DrawToolSelectionRect( this, ref drawParams, this.MenuItem.Tool );

            if ( tbm.ShouldDisplayInsertionPoint(this.MenuItem.Tool, this) )
            {
                UltraToolbarsManager.DrawToolDragInsertionPoint( false, tbm.DrawInsertionPointAtFarEnd, 
                    this, ref drawParams );
            }
        }

		#endregion // OnAfterDraw

        #region OnMouseDown

        /// <summary>
        /// Called when the left mouse button is pressed while the mouse is over the element.
        /// </summary>
        /// <param name="e">MouseEventArgs</param>
        /// <param name="adjustableArea">True if the mouse is over the adjustable area of the element.</param>
        /// <param name="captureMouseForElement">This is a return value that indicates the element that should
        /// capture the mouse. This is useful for UIElement to capture the mouse for its parent element. If this
        /// parameter is null upon return, this UIElement's exit event will be sent to the UIElement underneath.
        /// This parameter is generally useful when the element is in the adjustable area.
        /// </param>
        /// <returns>True if further processing should NOT be performed.</returns>
        protected override bool OnMouseDown(System.Windows.Forms.MouseEventArgs e, bool adjustableArea,
            ref UIElement captureMouseForElement)
        {
            UltraToolbarsManager tbm = this.ToolbarsManager;

            // We'll want to know if the button was pressed so we can 
            // process the activation on the mouse up. The problem 
            // otherwise is this is processed on the down and by the
            // time the mouse up is processed, the tool may no longer
            // be active.
            //
            tbm.LeftButtonDownOnMenuItem =
                (System.Windows.Forms.MouseButtons.Left & e.Button) == System.Windows.Forms.MouseButtons.Left;

            this.mouseDownSinceLastClick = true;

			if (tbm.Customizing)
                return true;

            MenuAgentBase menuAgent = this.MenuAgent;

            if ( null != tbm.ToolBeingEdited && tbm.ToolBeingEdited != this.MenuItem.Tool
                && ((tbm.ToolBeingEdited.OwnerIsMenuInternal && tbm.ToolBeingEdited.OwningMenuInternal == menuAgent.PopupTool) ||
                    (tbm.ToolBeingEdited.OwnerIsApplicationMenuArea && tbm.ToolBeingEdited.OwningApplicationMenuArea.ApplicationMenu.MenuAgent == menuAgent)))
            {
                tbm.ForceExitEditMode();

                if ( ! this.MenuItem.IsActive )
                {
                    this.MenuItem.Activate( );

                    if ( null != menuAgent.PopupControl && null != menuAgent.PopupControl.ControlElement )
                        menuAgent.PopupControl.ControlElement.DirtyChildElements();
                }
            }

            bool retVal = base.OnMouseDown( e, adjustableArea, ref captureMouseForElement );

            // Don't activate the tool if not on it.
            //
            if ( e.Button == System.Windows.Forms.MouseButtons.Left && this.MenuItem.IsPopup )
            {
                bool handle = true;

                // For segmented tools, only drop down when the mouse is in the dropdown arrow.
                //
                if ( this.IsSegmentedPopupTool )
                {
                    Rectangle arrowRect = this.GetArrowElementRect();

                    if ( !arrowRect.IsEmpty && ! arrowRect.Contains( e.X, e.Y ) )
                    {
                        handle = false;
                    }
                }

                if ( handle )
                {
                    if ( !this.MenuItem.IsActive )
                        this.MenuItem.Activate( );

                    // Drop down the menu after it is activated.
                    //
                    if ( this.MenuItem.IsActive )
                    {
                        tbm.DropdownCloseupManager.ClearPendingRequests();
                        menuAgent.CancelPendingSubmenuDropDowns();

                        // Cancel the pending full menu display timer so that full menu doesn't
                        // get displayed while dropping down this menu because we are re-positioning 
                        // this menu's dropdown.
                        //
                        menuAgent.CancelPendingFullMenuDisplay();

                        this.DropdownPopupItem( false, false );
                    }
                }
            }

            return retVal;
        }

		#endregion // OnMouseDown

		#region OnMouseEnter

		/// <summary>
		/// Called when the mouse enters the element.
		/// </summary>
		protected override void OnMouseEnter()
		{
            UltraToolbarsManager tbm = this.ToolbarsManager;

            if ( tbm.Customizing )
                return;

			base.OnMouseEnter();

            if (null != this.MenuItem && this.MenuItem.CanDisplayToolTip)
                this.MenuItem.DisplayToolTip();

            MenuAgentBase menuAgent = this.MenuAgent;

            if ( null != tbm.ToolBeingEdited && tbm.ToolBeingEdited.OwnerIsMenuInternal && 
                tbm.ToolBeingEdited.OwningMenuInternal == menuAgent.PopupTool )
            {
                return;
            }

            if ( null != tbm.ToolBeingEdited && tbm.ToolBeingEdited.OwnerIsApplicationMenuArea && 
                tbm.ToolBeingEdited.OwningApplicationMenuArea.ApplicationMenu.MenuAgent == menuAgent )
            {
                return;
            }

            this.MenuItem.Activate( );

            if ( ! this.MenuItem.IsActive )
                return;

            // Call this after the tool is activated so the cool burst
            // will reflect the active state.
            //
            this.DirtyChildElements();

            // Invalidate the whole area because our element hierarchy
            // is not setup like everyone else and this causes the tools
            // to be invalidated but not the off image area.
            //
            this.Parent.Invalidate();

            menuAgent.CloseOpenSubmenuTools( this.MenuItem, true );

            menuAgent.CancelPendingSubmenuDropDowns();
            tbm.DropdownCloseupManager.CancelPendingCloseup(menuAgent);

            // Cancel any outstanding submenu dropdowns.
            //
            if (null != menuAgent.PopupTool && menuAgent.PopupTool.OwnerIsMenuInternal)
                menuAgent.PopupTool.OwningMenuInternal.MenuAgent.CancelPendingSubmenuDropDowns();
            else if ( null != menuAgent.PopupTool && menuAgent.PopupTool.OwnerIsApplicationMenuArea )
                menuAgent.PopupTool.OwningApplicationMenuArea.ApplicationMenu.MenuAgent.CancelPendingSubmenuDropDowns();

            if (!menuAgent.IsShowFullMenuTimerExpired)
            {
                // We cancel and restart the timer because we need to
                // reset the timer each time the mouse moves over a 
                // new item.
                //
                menuAgent.CancelPendingFullMenuDisplay();

                // Start the the timer that displays the entire menu
                // after waiting for the specified delay.
                //
                menuAgent.ShowFullMenu( menuAgent.ShowFullMenuDelayLong );
            }
            

            if ( this.MenuItem.Enabled && this.MenuItem.IsPopup )
            {
                // If we're mousing over a menu that is pending closeup, cancel
                // the pending closeup so we don't cause flickering when the
                // dropdown gets closed and reopened
                //
                if (this.MenuItem.Tool.PopupTool.IsMenuAgentCreated)
                    tbm.DropdownCloseupManager.CancelPendingCloseup(this.MenuItem.Tool.PopupTool.MenuAgent);

                // Cancel the pending full menu display timer so that full menu doesn't
                // get displayed while dropping down thsi menu item.
                //
                menuAgent.CancelPendingFullMenuDisplay();

                this.DropdownPopupItem( true, false );
            }
        }

        #endregion // OnMouseEnter

        #region OnMouseHover

		/// <summary>
		/// Called after the cursor has hovered over the element for the configured tooltip delay.
		/// </summary>
		protected override void OnMouseHover()
		{
			if (this.ToolbarsManager != null && MenuItem != null && MenuItem.CanDisplayToolTip)
			{
				this.ToolbarsManager.ImmediateToolTipDisplayMode = true;

				// If a popup is open, don't display the tooltip.
				if (null == this.ToolbarsManager.ActiveTool)
				    this.MenuItem.DisplayToolTip();
			}

			base.OnMouseHover ();
		}
		#endregion //OnMouseHover

		#region OnMouseLeave

		/// <summary>
		/// Called when the mouse leaves the element.
		/// </summary>
		protected override void OnMouseLeave()
		{
            UltraToolbarsManager tbm = this.ToolbarsManager;

            if ( null == tbm || tbm.Customizing )
                return;

			base.OnMouseLeave();

            // Hide any tooltips since sometimes we can hide the parent window without actually
			// firing an exit event for the element under the cursor.
            //
			if (null != this.MenuItem)
				this.MenuItem.HideToolTip();

			tbm.ImmediateToolTipDisplayMode = false;

            // We need to deactivate the item in case the submenu of that item is about to drop down.
            //
            if ( this.MenuAgent.IsOpen )
            {
                this.MenuItem.Deactivate();
                this.DirtyChildElements( );
            }
        }

        #endregion // OnMouseLeave

        #region OnMouseUp

        /// <summary>
        /// Called when the left mouse button is released over the element.
        /// </summary>
        /// <param name="e">MouseEventArgs</param>
        /// <returns>True if further processing should NOT be performed.</returns>
        protected override bool OnMouseUp(System.Windows.Forms.MouseEventArgs e)
        {
            // If the mouse was no longer on the element then we shouldn't
            // do any click processing.
            //
            if (!this.Rect.Contains(new Point(e.X, e.Y)))
                return base.OnMouseUp( e );

            return DoClickProcessing( e );
        }
        #endregion // OnMouseUp

        #region PointInAdjustableArea

        /// <summary>
        /// Determines if the point is in the area used to resize the tool while customizing.
        /// </summary>
        /// <param name="point">The point to test.</param>
        /// <returns>True if the point is in the adjustable area.</returns>
        public override bool PointInAdjustableArea(Point point)
        {
            return null != this.MenuItem.Tool && this.MenuItem.Tool.CanSetToolWidth && this.MenuItem.IsBeingCustomized &&
                UltraToolbarsManager.PointInToolResizeArea(ToolResizeEdges.Left | ToolResizeEdges.Right, this.Rect, point);
        }

        #endregion // PointInAdjustableArea

        #region Region

        /// <summary>
        /// Region that indicates the element's bounds.
        /// </summary>
        /// <remarks>
        /// <p class="body">When this property is set to a non-null value, both the <see cref="UIElement.Rect"/> and this
        /// region represent the bounds of the element. The difference are that the <b>Rect</b> is just the rectangle which bounds this
        /// region.</p>
        /// </remarks>
        public override System.Drawing.Region Region
        {
            get
            {
                UltraToolbarsManager toolbarsManager = this.ToolbarsManager;

                if (toolbarsManager.StyleResolved == ToolbarStyle.Office2007 && this.MenuItem.DrawAsActive)
                    return DrawUtility.CreateBorderRegion(this.Rect, UIElementBorderStyle.Rounded1);

                if (toolbarsManager.StyleResolved == ToolbarStyle.WindowsVista && this.MenuItem.DrawAsActive || this.MenuItem.DrawAsPressed)
                    return DrawUtility.CreateBorderRegion(this.Rect, UIElementBorderStyle.Rounded1);

                return base.Region;
            }
        }
        #endregion // Region

        #region UIRole

        /// <summary>
        /// Returns the <see cref="UIRole"/> for this <see cref="UIElement"/>.
        /// </summary>
        public override UIRole UIRole
        {
            get
            {
                MenuItemBase item = this.MenuItem;
                if (item != null)
                    return item.UIRole;
                return null;
            }
        }

        #endregion

        #region WantsMouseHoverNotification

        /// <summary>
        /// Indicates if the element requires notification upon mouse hover.
        /// </summary>
        protected override bool WantsMouseHoverNotification
        {
            get
            {
                UltraToolbarsManager tbm = this.ToolbarsManager;

                if (null == tbm || tbm.Customizing)
                    return false;

                if (base.WantsMouseHoverNotification)
                    return true;

                return (null != this.MenuItem && this.MenuItem.CanDisplayToolTip);
            }
        }

        #endregion //WantsMouseHoverNotification

        #region IPopupElement

        void IPopupElement.ShowDropdown(bool delay)
        {
            if (this.MenuItem.IsPopup)
                this.DropdownPopupItem(delay, true);
        }

        #endregion // IPopupElement

        #region IsLabelHeader / IsSegmentedPopupTool

        internal bool IsLabelHeader
        {
            get
            {
                return this.MenuItem.IsLabelHeader;
            }
        }

        // When we are drawing a popup segmented tool, we need to treater the PopupLabelTool as a normal tool.
        internal bool IsSegmentedPopupTool
        {
            get
            {
                return
                    this.MenuItem.IsPopup && this.MenuItem.MenuAgent != null &&
                    (
                        this.MenuItem.DropDownArrowStyle == DropDownArrowStyle.Segmented ||
                        this.MenuItem.DropDownArrowStyle == DropDownArrowStyle.SegmentedStateButton
                    );
            }
        }
        #endregion // IsLabelHeader / IsSegmentedPopupTool

        #region MenuItem

        internal MenuItemBase MenuItem
        {
            get
            {
                return this.PrimaryContext as MenuItemBase;
            }
        }

		#endregion // MenuItem 

		#region MenuAgent

		internal MenuAgentBase MenuAgent
		{
			get
			{
                return this.PopupControl.MenuAgent;
			}
		}

        #endregion // MenuAgent

		#region PopupControl

		internal PopupControlBase PopupControl
		{
			get
			{
				return (PopupControlBase)this.Control;
			}
		}

        #endregion // PopupContol

		#region ToolbarsManager

		internal UltraToolbarsManager ToolbarsManager
		{
            get { return this.PopupControl.ToolbarsManager; }
		}
        #endregion // ToolbarsManager

        #region DrawBackColorBeforeIconArea

        /// <summary>
        /// Indicates if the backcolor should be drawn before or after the icon area.
        /// </summary>
        protected virtual bool DrawBackColorBeforeIconArea
        {
            get { return true; }
        }

        #endregion // DrawBackColorBeforeIconArea

        #region OwningMenuItemAreaRectInsideBorders
        private Rectangle OwningMenuItemAreaRectInsideBorders
        {
            get
            {
                MenuItemAreaUIElement menuItemArea = (MenuItemAreaUIElement)this.GetAncestor(typeof(MenuItemAreaUIElement));

                if (menuItemArea == null)
                    return this.Rect;

                return menuItemArea.RectInsideBorders;
            }
        }
        #endregion

        #region PositionChildElements

        /// <summary>
        /// Positions the child elements of the menu item.
        /// </summary>
        protected override void PositionChildElements()
        {
            MenuAgentBase menuAgent = this.MenuAgent;

            if (null == menuAgent || null == this.MenuItem || this.MenuItem.MenuAgent != menuAgent)
                return;

            Rectangle rect = this.RectInsideBorders;

            Rectangle overallRect = this.MenuItem.DrawAsActive ? this.Rect : rect;

            Rectangle rectText = new Rectangle(0, 0, 0, 0);

            // Offset text for left significant check marks
            Rectangle imageRect = MenuItem.GetImageRect(this);
            int indexOffset = imageRect.Width;
            bool isHeader = this.IsLabelHeader;

            // Do not call GetChildCollection since it marks this element
            // as dirty. We're in the process of recalculating the elements
            // and will mark it as not dirty when we're done (which would
            // kinda wipe out the calling of this method). Instead, go ahead
            // and get the current collection.
            //
            UIElementsCollection oldElements = this.ChildElements;

            this.childElementsCollection = null;
            UltraToolbarsManager toolbarsManager = this.ToolbarsManager;

            if ( ! isHeader && menuAgent.ShouldShowAddRemoveCheckColumn( this.MenuItem ) )
            {
                Size boxSize = toolbarsManager.CheckMarkElementSize;

                if ( this.MenuItem.IsCheckedAsVisible )
                {
                    Rectangle boxRect = this.Rect;
                    boxRect.Size = boxSize;

                    boxRect.Offset( 1, ( this.Rect.Height - boxSize.Height ) / 2 );

                    CheckMarkUIElement checkMarkUIElement = (CheckMarkUIElement)ExtractExistingElement( oldElements, typeof( CheckMarkUIElement ), true );

                    if ( null == checkMarkUIElement )
                        checkMarkUIElement = new CheckMarkUIElement( this, toolbarsManager );

					checkMarkUIElement.Initialize(this.MenuItem.DrawAsActive);
                    checkMarkUIElement.Rect = boxRect;

                    this.ChildElements.Add( checkMarkUIElement );
                }

                // In office2000 and Office XP style, we only need to offset the text by the size of our 
                // checkbox plus 1 pixel (for layout consistency) because we don't draw the dual colored
                // area like Office2003.
                //
                int offset = boxSize.Width + 1;

                // Use the toolbarsManager so that it is based on exactly the same settings
                // that the toolbars manager is using.
                //
                if ( toolbarsManager.IsNonOffice2000Style )
                    offset += 1;

                imageRect.X += offset;
                imageRect.Width -= offset;
            }

            if ( !isHeader )
            {
				// When the tool is in the checked state then even in the non-office2000
				// styles, we need to draw a sunken area around the image.
				//
				if ( toolbarsManager.IsNonOffice2000Style && this.MenuItem.DrawStateUsingCheckmark )
				{
					if ( this.MenuItem.DrawAsPressed )
					{
						CheckMarkUIElement checkMarkUIElement = (CheckMarkUIElement)ExtractExistingElement( oldElements, typeof( CheckMarkUIElement ), true );

						if ( null == checkMarkUIElement )
							checkMarkUIElement = new CheckMarkUIElement( this, toolbarsManager );

						checkMarkUIElement.Initialize( this.MenuItem.DrawAsActive );
						checkMarkUIElement.Rect = imageRect;

						this.ChildElements.Add( checkMarkUIElement );
					}
				}
				else if ( toolbarsManager.StyleResolved == ToolbarStyle.Office2000 &&
					this.MenuItem.DrawStateUsingCheckmark && this.MenuItem.DrawAsPressed )
				{
					PopupMenuItemImageAreaUIElement imageAreaElement = (PopupMenuItemImageAreaUIElement)ExtractExistingElement( oldElements, typeof( PopupMenuItemImageAreaUIElement ), true );

					if ( null == imageAreaElement )
						imageAreaElement = new PopupMenuItemImageAreaUIElement( this );

					imageAreaElement.Rect = imageRect;
					this.ChildElements.Add( imageAreaElement );
				}
				else if ( menuAgent.ShouldShowImages(this.MenuItem) && this.MenuItem.DisplayImage )
				{
					// If the style is not Office 2000 then put a ImageAndTextUIElement
					// in the image area
                        
					// Make it resolve the appearance using the DisplayImage. We don't know the
					// image to be used here until it is resolved.
					//
					AppearanceData appearanceData = new AppearanceData( );
					AppearancePropFlags flags = AppearancePropFlags.Image | 
						AppearancePropFlags.ImageAlpha | AppearancePropFlags.ImageBackground;
					this.MenuItem.ResolveAppearance( ref appearanceData, ref flags, this.MenuItem.DrawAsActive );

					if ( null != appearanceData.Image )
					{
						Image image = appearanceData.GetImage( this.MenuItem.ImageList );

						if ( null != image )
						{
							if ( this.ToolbarsManager.IsNonOffice2000Style )
							{
								ImageAndTextUIElementEx imageElement = (ImageAndTextUIElementEx)ExtractExistingElement( oldElements, typeof( ImageAndTextUIElementEx ), true );

								if ( null == imageElement )
									imageElement = new ImageAndTextUIElementEx( this );
                                
								imageElement.Image = image;

                                if (this.ToolbarsManager.StyleResolved == ToolbarStyle.OfficeXP)
                                {
                                    imageElement.ReserveShadowSpace = true;
                                    imageElement.ShadowImage = this.MenuItem.DrawAsActive;
                                }
                                else
                                {
                                    imageElement.ReserveShadowSpace = false;
                                    imageElement.ShadowImage = false;
                                }
                                
                                imageElement.ImageHAlign = HAlign.Center;
                                imageElement.ImageVAlign = VAlign.Middle;
                                imageElement.UseTextPlacement = false;

								Size sizeBase = menuAgent.GetImageBaseSize(this.MenuItem);
                                imageElement.ScaledImageSize = sizeBase;

                                imageElement.ScaleImage = this.ToolbarsManager.ShouldScaleImage( image.Size, sizeBase ) ? ScaleImage.Always : ScaleImage.Never;

					            // We should be using the menuitem and pass pressed as false.
					            //
                                if (null != this.MenuItem.Tool)
                                    imageElement.ImageElement.ColorMaps = this.MenuItem.Tool.GetColorRemapTable( appearanceData.Image, false,false );

                                // We don't need the highlighting borders in the non-Office2000 styles.
                                //
                                if ( this.MenuItem.DrawAsPressed && ! menuAgent.ShouldShowAddRemoveCheckColumn(this.MenuItem) && toolbarsManager.StyleResolved != ToolbarStyle.WindowsVista )
                                {
                                    if (this.ToolbarsManager.StyleResolved == ToolbarStyle.Office2007 || this.ToolbarsManager.StyleResolved == ToolbarStyle.ScenicRibbon)
                                        imageElement.BorderStyle = UIElementBorderStyle.None;
                                    else
                                    {
                                        imageElement.BorderStyle = UIElementBorderStyle.Solid;
                                        imageRect.Inflate( 1, 1 );
                                    }
                                }
                                else
                                {
                                    imageElement.BorderStyle = UIElementBorderStyle.None;
                                }

								imageElement.Rect = imageRect;
								this.ChildElements.Add( imageElement );
							}
							else
							{
								// This is based off of Office2000 style so we'll need to 
								// draw the image ourselves.
								//
								PopupMenuItemImageAreaUIElement imageElement =
									(PopupMenuItemImageAreaUIElement)ExtractExistingElement(
									oldElements,typeof(PopupMenuItemImageAreaUIElement),
									true);

								if ( null == imageElement )
									imageElement = new PopupMenuItemImageAreaUIElement( this );

								imageElement.Rect = imageRect;
								this.ChildElements.Add( imageElement );
							}
						}
					}
				}
				else if (!menuAgent.ShouldShowImages(this.MenuItem) && !menuAgent.ShouldShowAddRemoveCheckColumn(this.MenuItem))
					indexOffset = 0;
			}

            // Offset text for left signficant check marks
            rectText = overallRect;
            if ( isHeader )
            {
                indexOffset = menuAgent.Metrics.MenuitemTextPaddingLeft;
            }
            else
            {
				if (menuAgent.ShouldShowAddRemoveCheckColumn(this.MenuItem) && !menuAgent.ShouldShowImages(this.MenuItem))
					indexOffset += menuAgent.Metrics.MenuitemTextPaddingLeft;
				else
					indexOffset += menuAgent.Metrics.MenuitemImagePaddingLeft +
						menuAgent.Metrics.MenuitemImagePaddingRight + 
						menuAgent.Metrics.MenuitemTextPaddingLeft;
                
                if (toolbarsManager.StyleResolved == ToolbarStyle.Office2000 && 
                    ! this.MenuItem.DrawAsActive && 
                    menuAgent.ShouldShowImages(this.MenuItem) &&
                    !menuAgent.ShouldShowAddRemoveCheckColumn(this.MenuItem))
                {
                    indexOffset += 2;
                }
            }

            rectText.X += indexOffset;
            rectText.Width -= indexOffset;


			if (menuAgent.EnforceIsVisibleOnMenus && null != this.MenuItem.Tool)
			{
				if (!this.MenuItem.Tool.IsVisibleOnMenus || !this.MenuItem.Tool.IsVisibleOnMenu(menuAgent.PopupTool as PopupMenuTool))
					return;
			}

            this.PositionTextAreaElements( rectText, overallRect, oldElements );
        }

        #endregion PositionChildElements

        #region PositionTextAreaElements

        /// <summary>
        /// Positions the elements in the text area including the text, editor and arrow.
        /// </summary>
        /// <param name="rectText">Text rect after the image and checkmark areas have been resolved.</param>
        /// <param name="rectFull">Full rect of the menu item.</param>
        /// <param name="oldElements">Old child elements collection.</param>
        protected virtual void PositionTextAreaElements( Rectangle rectText, Rectangle rectFull, UIElementsCollection oldElements )
        {
            MenuAgentBase menuAgent = this.MenuAgent;

            Rectangle innerRect = this.RectInsideBorders;
            UltraToolbarsManager toolbarsManager = this.ToolbarsManager;

            Size textSize = Size.Empty;

            // Add a child element for the caption of the item
            // and one for the control if it's present.
            //
            TextUIElement textElement;

            if (null != this.MenuItem.Tool)
            {
                ParsedFormattedTextValue formattedText = this.MenuItem.FormattedDescriptionOnMenu;

                if (null != formattedText)
                {
                    AppearanceData appData = new AppearanceData();
                    AppearancePropFlags flags = FormattedCachedTextMetricsHelper.DescriptionOnMenuFontFlags;
                    this.InitAppearance(ref appData, ref flags);

                    Size descSize = formattedText.CalcSize(this.Control, ref appData, rectText.Width);

                    rectText.Height -= descSize.Height;

                    if (rectText.Height >= 8) // 8 pixels gap
                        rectText.Height -= 8;

                    Rectangle descRect = new Rectangle(rectText.X, rectText.Bottom, descSize.Width, descSize.Height);

                    PopupMenuItemDescriptionUIElement descElem = (PopupMenuItemDescriptionUIElement)ExtractExistingElement( oldElements, typeof(PopupMenuItemDescriptionUIElement), true);
                    if ( null == descElem )
                        descElem = new PopupMenuItemDescriptionUIElement( this );

                    descElem.Value = formattedText;
                    descElem.Rect = descRect;

                    this.ChildElements.Add(descElem);
                }
            }

			string itemText = this.MenuItem.Text;

            textElement = (TextUIElement)UIElement.ExtractExistingElement( oldElements, typeof( TextUIElement ), true );

            if (null == textElement)
                textElement = new TextUIElement( this, itemText );
            else
            {
                textElement.Text = itemText;
            }

            textElement.HotkeyPrefix = this.MenuItem.HotkeyPrefix;
            textElement.MultiLine = true;

            textElement.Rect = rectText;

            this.ChildElements.Add( textElement );

            // We can't determine the size accurately in a thread so
            // we'll rely on the size that was returned before to 
            // calculate the text size.
            //
            if (null != itemText && itemText.Length > 0)
                textSize = this.MenuItem.GetTextSize();

            if (null != this.MenuItem.Editor)
            {
                // create an element for it:
                ToolEditorAreaUIElement ed = (ToolEditorAreaUIElement)ExtractExistingElement(oldElements,typeof(ToolEditorAreaUIElement),true);

                if (null == ed)
                    ed = new ToolEditorAreaUIElement(this, this.MenuItem.Tool);

                if (null != ed)
                {
                    // Adjust the rest of the text area
                    if (null != itemText && itemText.Length > 0)
                    {
                        rectText.X += textSize.Width + 2;
                        rectText.Width -= textSize.Width + 2;
                    }

                    if (!rectText.IsEmpty)
                    {
                        ed.Rect = rectText;
                        this.ChildElements.Add(ed);
                    }
                }

                return;
            }
            else if (null == this.MenuItem.Editor && ! ToolbarsManagerUtilities.IsNullOrEmpty(this.MenuItem.ShortcutText ))
            {
                // Add the shortcut text
				// if this is not a Item with an editor
                //
                TextUIElement accTextElement = (TextUIElement)ExtractExistingElement( oldElements, typeof( TextUIElement ), true );

                if (null == accTextElement)
                    accTextElement = new TextUIElement(this, this.MenuItem.ShortcutText);
                else
                {
                    accTextElement.Text = this.MenuItem.ShortcutText;
                }
    
                accTextElement.TextHAlign = HAlign.Left;

                // Align shortcut text to text element for two line support
                AppearanceData appData = new AppearanceData();
                AppearancePropFlags flags = MenuItemBase.FontAndTextFlags;

                this.MenuItem.ResolveAppearance( ref appData, ref flags, this.MenuItem.DrawAsActive );
                // Use the MeasureString method of the menu item which doesn't
                // include the pad per side in calculating the width.
                //
                Size textAreaSize = this.MenuItem.MeasureString(ref appData, null, this.MenuItem.ShortcutText);

                Rectangle shortcuttextRect = rectFull;

                shortcuttextRect.X = shortcuttextRect.Right - menuAgent.Metrics.MenuitemArrowAreaWidth - textAreaSize.Width;
                shortcuttextRect.Width = innerRect.Right - shortcuttextRect.Left;
                shortcuttextRect.Height = rectText.Height;

                accTextElement.Rect = shortcuttextRect; 
				if (shortcuttextRect.Left >= rectText.Left + textSize.Width)
					this.ChildElements.Add(accTextElement);
            }

            // Add the dropdown arrow:
            //
            if (this.MenuItem.IsPopup)
            {
                AppearanceData appData = new AppearanceData();
				AppearancePropFlags flags = AppearancePropFlags.BackColor | AppearancePropFlags.BackColor2;

                this.MenuItem.ResolveAppearance(ref appData, ref flags, this.MenuItem.DrawAsActive);

                ArrowUIElement.ArrowOrientation arrowOrientation;
                ArrowUIElement.ArrowSize arrowSize;

                if (this is AddRemoveButtonsUIElement)
                {
                    arrowOrientation = ArrowUIElement.ArrowOrientation.Down; 
                    arrowSize = ArrowUIElement.ArrowSize.Small;
                }
                else
                {
                    arrowOrientation = ArrowUIElement.ArrowOrientation.Right;
                    arrowSize = ArrowUIElement.ArrowSize.Medium;
                }

                ArrowUIElement arrowElement = (ArrowUIElement)ExtractExistingElement(oldElements, typeof(ArrowUIElement),true);
                
                if ( null == arrowElement )
                {
                    arrowElement = new ArrowUIElement(this, toolbarsManager, arrowOrientation, arrowSize);
                }
                else
                {
                    arrowElement.Initialize( arrowOrientation, arrowSize);
                }

                Size size = arrowElement.Image.Size;

				Rectangle arrowRect = rectFull;
				arrowRect.X = rectFull.Right - menuAgent.Metrics.MenuitemArrowAreaWidth / 2 - size.Width / 2;
                arrowRect.Width = size.Width;
                arrowRect.Y += (rectFull.Height - size.Height) / 2 + 1;
                arrowRect.Height = size.Height;

                arrowElement.Rect = arrowRect;

                this.ChildElements.Add(arrowElement);

                // If the menu is still open then reposition it.
                //
                if (this.MenuItem.IsOpen)
                {
                    Control control = this.Control;

                    if (null != control && !control.IsDisposed && !control.Disposing)
                    { 
                        this.MenuItem.RepositionDropDown( 
                            control.PointToScreen( this.GetMenuDropDownPoint() ),
                            control.RectangleToScreen( this.GetMenuDropDownExclusionRect() ) );
                    }
                }
            }
        }

        #endregion // PositionTextAreaElements

        #region Rect_InsideBorders

        /// <summary>
        /// Returns the client area inside of the borders.
        /// </summary>
        public override Rectangle RectInsideBorders
        {
            get
            {
                Rectangle rect = base.RectInsideBorders;

                if (this.IsLabelHeader && this.ToolbarsManager.StyleResolved == ToolbarStyle.Office2007)
                {
                    // Make sure that we account for the top and bottom shared borders
                    // so the sunken look of the header doesn't allow a 1x1 rect to get through.
                    if (this.MenuItem.Index == 0)
                        rect.Height -= 1;
                    else
                    {
                        rect.Y += 1;
                        rect.Height -= 2;
                    }
                }

                return rect;
            }
        }
        #endregion // Rect_InsideBorders

        #region GetImageRect

        internal Rectangle GetImageRect()
        {
            MenuAgentBase menuAgent = this.MenuAgent;

            if (menuAgent == null || this.MenuItem == null || this.MenuItem.MenuAgent != menuAgent)
                return Rectangle.Empty;

            Rectangle rect = this.MenuItem.GetImageRect(this);

            if (this.IsLabelHeader)
                return rect;

            UltraToolbarsManager manager = this.ToolbarsManager;
            if (menuAgent.ShouldShowAddRemoveCheckColumn(this.MenuItem))
            {
                int offset = manager.CheckMarkElementSize.Width + 1;

                if (manager.IsNonOffice2000Style)
                    offset++;

                rect.X += offset;
                rect.Width -= offset;
            }

            if (this.MenuItem.DrawStateUsingCheckmark && (manager.IsNonOffice2000Style || this.MenuItem.DrawAsPressed))
                return rect;

            if (menuAgent.ShouldShowImages(this.MenuItem) && this.MenuItem.DisplayImage)
            {
                AppearanceData appearance = new AppearanceData();
                AppearancePropFlags requestedProps = AppearancePropFlags.Image | AppearancePropFlags.ImageAlpha | AppearancePropFlags.ImageBackground;

                this.MenuItem.ResolveAppearance(ref appearance, ref requestedProps, this.MenuItem.DrawAsActive);

                if (appearance.Image != null)
                {
                    Image image = appearance.GetImage(this.MenuItem.ImageList);

                    if (image != null && manager.IsNonOffice2000Style && this.MenuItem.DrawAsPressed
                        && menuAgent.ShouldShowAddRemoveCheckColumn(this.MenuItem) == false)
                    {
                        rect.Inflate(1, 1);
                    }
                }
            }

            return rect;
        }

        #endregion // GetImageRect

		#region InitAppearanceInternal

		internal void InitAppearanceInternal(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			this.MenuItem.ResolveAppearance(ref appearance, ref requestedProps, this.MenuItem.DrawAsActive);

            requestedProps = requestedProps & ~(MenuItemBase.FontAndTextFlags);
		}
        #endregion // InitAppearanceInternal

        #region Initialzie

        internal void InitializeElement( MenuItemBase menuItem, UIElement parentElement  )
        {
            this.SetParent(parentElement);
            // Since we delay calcing the child elements, we need to change
            // the context of our element so we will know what to do when the
            // position pass is done.
            //
            this.PrimaryContext = menuItem;
        }

        #endregion // Initialize

        #region IsAdjacentToolRecentlyUsed

        private bool IsAdjacentToolRecentlyUsed( bool searchBackwards )
        {
            int index = this.MenuItem.Index;

            // The first item has no adjacent tools, so no need to search.
            //
            if (index == 0)
                return true;

            MenuItemsCollection parentCollection = this.MenuItem.ParentCollection;

            if (null == parentCollection)
                return true;

            if (searchBackwards)
            {
                if (index > 0)
                    return parentCollection[index - 1].RecentlyUsed;
            }
            else
            {
                if (index < parentCollection.Count - 1)
                    return parentCollection[index + 1].RecentlyUsed;
            }

            return true;
        }
        #endregion //IsAdjacentToolRecentlyUsed

        #region DoClickProcessing

        private bool DoClickProcessing( System.Windows.Forms.MouseEventArgs e )
        {
            bool handled = false;

            DateTime currentClickTime = System.DateTime.Now;
            DateTime lastClickTime = this.lastClickProcessedTime;

            UltraToolbarsManager tbm = this.ToolbarsManager;

            // Only process the click if the left button was pressed on a menu item.
            //
            if ( ! tbm.LeftButtonDownOnMenuItem )
                return handled;

            tbm.LeftButtonDownOnMenuItem = false;

            try
            {
                // If the mouse down was already processed then we don't want to
                // double-click handle it here. Otherwise, we do.
                //
                if ( ! this.mouseDownSinceLastClick )
                {
                    // double click doesn't really make much sense for menu items.
                    //
                    if ( currentClickTime.Subtract( lastClickTime ).TotalMilliseconds <
                        SystemInformation.DoubleClickTime )
                    {
                        return handled;
                    }
                }

                if ( tbm.Customizing )
                    return handled;

                // Don't do any click processing if the menu item is disabled
                //
                if ( !this.MenuItem.Enabled )
                    return handled;

                if ( null != this.MenuItem.Editor )
                {
                    if ( null != this.MenuItem.Tool )
                        this.MenuItem.Tool.EnterEditMode( EnterEditModeSource.ClickOnLabel, false, true );
                    else
                        this.MenuItem.IsInEditMode = true;

                    if (this.MenuItem.IsInEditMode && this.MenuItem.Editor.CanFocus)
                        this.MenuItem.Editor.Focus();
                    
                    return handled;
                }

                if ( null != e )
                    handled = base.OnMouseUp( e );
                else
                    base.OnClick();

                // Increment the click count when the item is clicked using the mouse.
                //
                this.MenuItem.IncrementClickCount( );

                if ( ! this.MenuItem.IsActive )
                    this.MenuItem.Activate( );

                if ( this.MenuItem.IsActive )
                {
                    bool closeMenus = ! this.MenuItem.IsPopup;
                    bool dropDownFromArrow = false;

                    // For segmented tools, a click on the dropdown arrow drops down the
                    // menu; a click on the menu item part closes the menus.
                    //
                    if ( this.IsSegmentedPopupTool )
                    {
                        if ( null != e && this.GetArrowElementRect().Contains( e.X, e.Y ) )
                            dropDownFromArrow = true;
                        else
                            closeMenus = true;
                    }

                    if ((object)this.MenuItem is AddRemoveToolMenuItem)
                    {
                        this.DirtyChildElements(true);
                    }
                    else if (closeMenus)
                    {
                        if (this.MenuItem.CloseAllMenusWhenClicked)
                        {
                            tbm.PopupManager.CloseAllPopups(true);
                            tbm.ExitHotkeyMode();

                            if ( tbm.HasMiniToolbar && null != tbm.MiniToolbar.Window )
                            {
                                ToolBase currentTool = this.MenuItem.Tool;

                                if (null == currentTool || currentTool.UltimateOwner != tbm.MiniToolbar)
                                    tbm.MiniToolbar.Window.Close();
                            }
                        }
                        else
                        {
                            this.MenuAgent.CloseDropDown( false );
                        }
                    }

                    if ( dropDownFromArrow )
                        this.DropdownPopupItem( false, false );
                    else
                        this.MenuItem.OnClick();

                    // If all the popups have been closed, then release the captured tool.
                    //
                    if ( null == tbm.CurrentPopupControl )
                    {
                        tbm.InternalSetActiveTool(null, false, true);
                        tbm.AllowToolbarCaptureRelease = true;
                        tbm.ToolOwnerWithCapture = null;
                    }
                }
            }
            finally
            {
                this.lastClickProcessedTime = System.DateTime.Now;

                this.mouseDownSinceLastClick = false;

            }
            return handled;

        }
        #endregion // DoClickProcessing

        #region DrawBorderAroundImage

        private void DrawBorderAroundImage(ref UIElementDrawParams drawParams)
        {
            if (this.MenuItem.DrawAsPressed && this.MenuItem.DrawStateUsingCheckmark == false)
            {
                // Something of a hack to ensure that the border is drawn around the image.
                //
				UIElement imageAndTextElement = ExtractExistingElement(this.ChildElements, typeof(ImageAndTextUIElementEx), false) as UIElement;
            
                if (imageAndTextElement != null)
                {
                    Rectangle elemRect = imageAndTextElement.Rect;
                    Rectangle invalidRect = drawParams.InvalidRect;
                    invalidRect.Intersect(elemRect);

					MenuAgentBase agent = this.MenuAgent;
					if (agent.ShouldShowAddRemoveCheckColumn(this.MenuItem) == false || agent.ShouldShowImages(this.MenuItem) == false)
						drawParams.DrawBorders(UIElementBorderStyle.Rounded1, Border3DSide.All, Color.FromArgb(242, 149, 54), elemRect, invalidRect);
                }
            }
        }

        #endregion // DrawBorderAroundImage

        #region DropdownPopupItem

        private void DropdownPopupItem(bool delay,bool closeIfAlreadyOpen)
        {
            if (false == this.MenuItem.IsPopup)
                return;

            // We want to use the base control class because we don't care about the
            // presentation structure; the menu item is just concerned about where it is
            // parented to in relation to the control.
            //
            Control control = this.MenuAgent.PopupControl;

            if (null == control || control.IsDisposed || control.Disposing)
                return;

            Control parentControl = this.Control;

            if ( null == parentControl || parentControl.IsDisposed || parentControl.Disposing )
                return;

            UltraToolbarsManager toolbarsManager = this.ToolbarsManager;
            bool rightAligned = toolbarsManager.RightAlignedMenusResolved;

            this.MenuItem.DropDown(
				control,
				parentControl.PointToScreen(this.GetMenuDropDownPoint()),
                parentControl.RectangleToScreen(this.GetMenuDropDownExclusionRect()),
				rightAligned ? DropDownPosition.LeftOfExclusionRect : DropDownPosition.RightOfExclusionRect,
				delay,
				closeIfAlreadyOpen,
				rightAligned,
				!toolbarsManager.Customizing);
		}

        #endregion // DropdownPopupItem

        #region GetArrowElementRect

        private Rectangle GetArrowElementRect()
        {
            if ( null != this.childElementsCollection && this.childElementsCollection.Count > 0 )
            {
                MenuAgentBase menuAgent = this.MenuAgent;

                if ( null != menuAgent )
                {
                    UIElement arrowElement = UIElement.ExtractExistingElement( this.childElementsCollection,
                        typeof( ArrowUIElement ), false ) as UIElement;

                    if ( null != arrowElement )
                    {
                        Rectangle rect = this.Rect;

                        return new Rectangle( rect.Right - menuAgent.Metrics.MenuitemArrowAreaWidth,
                            this.Rect.Y, menuAgent.Metrics.MenuitemArrowAreaWidth, this.Rect.Height );
                    }
                }
            }

            return Rectangle.Empty;
        }
        #endregion // GetArrowElementRect
        #region GetMenuDropDownPoint

        private Point GetMenuDropDownPoint()
        {
            UltraToolbarsManager toolbarsManager = this.ToolbarsManager;

            if ( this.MenuItem.Tool != null && this.MenuItem.Tool.OwningApplicationMenuArea is ApplicationMenuLeftArea )
            {
                Rectangle rect = toolbarsManager.Ribbon.ApplicationMenu.LeftAreaOwnedMenuDropDownRect;

                PopupControlContainerToolBase popControlContainer = this.MenuItem.Tool.PopupTool as PopupControlContainerToolBase;

                if (null == popControlContainer)
                    return rect.Location;

                Size size;
                using ( PopupControlBase popupControl = popControlContainer.MenuAgent.GetPopupControl() )
                {
                    size = popupControl.Size;
                }

                Point gallery = new Point( rect.X, this.Rect.Top );

                // Need to keep within the application menu rect
                //
                int d = gallery.Y + size.Height - rect.Bottom;

                if ( 0 < d )
                    gallery.Y -= d;

                if ( gallery.Y < rect.Y )
                    gallery.Y = rect.Y;

                return gallery;
            }

            if ( toolbarsManager.RightAlignedMenusResolved )
            {
                // Try to not obscure this menu.
                //
                Rectangle rect = this.GetMenuDropDownExclusionRect();
                return new Point( rect.Left, this.Rect.Top );
            }
            else
            {
                // Try to not obscure this menu.
                //
                Rectangle rect = this.GetMenuDropDownExclusionRect();
                return new Point( rect.Right, this.Rect.Top );
            }
        }
        #endregion // GetMenuDropDownPoint

        #region GetMenuDropDownExclusionRect

        private Rectangle GetMenuDropDownExclusionRect()
        {
            Rectangle rect;

            if ( this.ToolbarsManager.IsNonOffice2000Style )
            {
				PopupMenuControlUIElement popupMenuControl = this.GetAncestor(typeof(PopupMenuControlUIElement)) as PopupMenuControlUIElement;

                if ( popupMenuControl != null )
                {
					rect = popupMenuControl.Rect;
                    rect.Inflate( -1, -1 );
                }
                else
                {
                    rect = this.Rect;
                }
            }
            else
            {
                rect = this.Rect;
            }

            return rect;
        }
        #endregion // GetMenuDropDownExclusionRect

        #region IProvideToolElementResizeInfo

        bool IProvideToolElementResizeInfo.CanResizeHeight
        {
            get { return false; }
        }

        bool IProvideToolElementResizeInfo.CanResizeWidth
        {
            get
            {
                return null != this.MenuItem.Tool && this.MenuItem.Tool.CanSetToolWidth && this.MenuItem.IsBeingCustomized;
            }
        }

        #endregion // IProvideToolElementResizeInfo
    }
}
