namespace Infragistics.Win.UltraWinToolbars
{
	using System;
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using System.Drawing.Imaging;
	using System.Windows.Forms;

	using Infragistics.Shared;
	using Infragistics.Win;
	using Infragistics.Win.UltraWinToolbars.Design;
    using Infragistics.Win.AppStyling;

	#region ApplicationMenuButtonUIElementBase

	/// <summary>
	/// Base class for <see cref="ApplicationMenuButtonUIElement"/> and <see cref="Infragistics.Win.UltraWinToolbars.ApplicationMenuControlUIElement.FileButtonUIElement"/>
	/// </summary>
    public class ApplicationMenuButtonUIElementBase : ButtonUIElementBase
	{
        internal ApplicationMenuButtonUIElementBase(UIElement parent) : base(parent) { }

		#region ButtonClick

        // This method executes the Tool when the button on the control is clicked
        // 
        /// <summary>
        /// Executes the tool when the button on the control is clicked. 
        /// </summary>
        /// <returns>True if the click is handled, false otherwise.</returns>
        protected override bool ButtonClick()
        {
            if (this.ToolbarsManager == null || this.ToolbarsManager.Customizing)
                return true;

            this.Ribbon.OnApplicationMenuButtonClick(this.Rect);
            return true;
        }
		#endregion ButtonClick	

		#region ButtonStyle
        /// <summary>
        /// Returns the current button style for the button.
        /// </summary>
        public override Infragistics.Win.UIElementButtonStyle ButtonStyle
        {
            get
            {
                return Infragistics.Win.UIElementButtonStyle.Borderless; 
            }
        }
		#endregion ButtonStyle

        #region DrawTheme

        /// <summary>
        /// Draws the themed version of the FileButtonUIElement.
        /// </summary>
        /// <param name="drawParams">UIElementDrawParams containing relevant information such as Graphics, Clipping region, etc.</param>
        /// <returns>Whether or not theme was performed</returns>
		protected override bool DrawTheme( ref UIElementDrawParams drawParams )
		{
            return false;
        }
        #endregion

        #region UIRole

        /// <summary>
        /// Returns the relevant application styling role.
        /// </summary>
        public override UIRole UIRole
        {
            get
            {
                UltraToolbarsManager manager = this.ToolbarsManager;
                if (manager == null)
                    return null;

                return StyleUtils.GetRole(manager, StyleUtils.Role.ApplicationMenuButton);
            }
        }
        #endregion UIRole

        #region Internal Properties

        internal ApplicationMenu ApplicationMenu
        {
            get
            {
                Ribbon ribbon = this.Ribbon;
                if (ribbon == null)
                    return null;

                return ribbon.ApplicationMenu;
            }
        }

        internal Ribbon Ribbon
        {
            get
            {
                Ribbon ribbon = this.GetContext(typeof (Ribbon)) as Ribbon;
                if (ribbon != null)
                    return ribbon;

                ApplicationMenu applicationMenu = this.GetContext(typeof (ApplicationMenu)) as ApplicationMenu;
                if (applicationMenu != null)
                    return applicationMenu.Ribbon;

                return null;
            }
        }

        internal UltraToolbarsManager ToolbarsManager
        {
            get
            {
                Ribbon ribbon = this.Ribbon;
                if (ribbon == null)
                    return null;

                return ribbon.ToolbarsManager;
            }
        }
        #endregion Internal Properties
	}
	#endregion ApplicationMenuButtonUIElementBase

    #region ApplicationMenuButtonUIElement

    /// <summary>
    /// Class used to represent a File Menu button in the Ribbon UI.
    /// </summary>
    public class ApplicationMenuButtonUIElement : ApplicationMenuButtonUIElementBase
    {
        #region Properties

        #region Private Properties
        private bool DrawAsActive
        {
            get
            {
                bool per_se_result = this.IsHotTracked;

                Ribbon ribbon = this.Ribbon;

                if (per_se_result)
                {
                    if (ribbon != null && !ribbon.ApplicationMenu.IsOpen)
                    {
                        UltraToolbarsManager manager = ribbon != null ? ribbon.ToolbarsManager : null;

                        if (manager == null || manager.IsDesignMode)
                        {
                            per_se_result = false;
                        }
                        else if (manager.ToolOwnerWithCapture != null && !manager.CanHotTrackWhileInEditMode)
                        {
                            per_se_result = false;
                        }
                        else if (manager.CurrentPopupControl != null && !(manager.CurrentPopupControl is ApplicationMenuControl))
                        {
                            per_se_result = false;
                        }
                    }
                }
                else if (ribbon != null && ribbon.ItemWithFocus != null && ribbon.ItemWithFocus.ItemType == RibbonItemType.ApplicationMenu)
                {
                    per_se_result = true;
                }

                return per_se_result;
            }
        }
        #endregion Private Properties

        #region Public Properties

        #region ClipSelf
        /// <summary>
        /// Returns true if element should be clipped when drawn.
        /// </summary>
        protected override bool ClipSelf
        {
            get
            {
                return true;
            }
        }
        #endregion ClipSelf

        #endregion Public Properties

        #endregion Properties

        #region Constructor

		// Constructor
        // 
        // <param name="parent">of this ribbon button UIElement</param>
		internal ApplicationMenuButtonUIElement(RibbonAreaUIElement parent) : base(parent) { }

        internal ApplicationMenuButtonUIElement(ApplicationMenuControlUIElement parent) : base(parent) { }

		#endregion // Constructor

        #region Overrides
			
		#region DrawBackColor

        /// <summary>
        /// Draws the background for the button.
        /// </summary>
        /// <param name="drawParams">UIElementDrawParams containing relevant information such as Graphics, Clipping region, etc.</param>
		protected override void DrawBackColor( ref UIElementDrawParams drawParams )
		{
            if (Utilities.IsHighContrast)
            {
                Rectangle rect = drawParams.Element.Rect;
                rect.Inflate(-5, -5);

                using (GraphicsPath path = new GraphicsPath())
                {
                    path.AddEllipse(rect);
                    drawParams.Graphics.FillPath(drawParams.BackBrush, path);
                }
            }
            else
            {
                base.DrawBackColor(ref drawParams);
            }
		}
		#endregion // DrawBackColor

		// Draws the button borders for the button.
		// 
		// <param name="drawParams">UIElementDrawParams containing relevant information such as Graphics, Clipping region, etc.</param>
		protected override void DrawBorders( ref UIElementDrawParams drawParams )
		{
            if (Utilities.IsHighContrast)
            {
                Rectangle rect = drawParams.Element.Rect;
                int borderWidth = 4;

                rect.Inflate(-borderWidth + 1, -borderWidth + 1);
                Pen pen = drawParams.GetPen((Infragistics.Win.DrawCache.PenType.Solid), drawParams.AppearanceData.BorderColor);
                drawParams.Graphics.DrawEllipse(pen, rect);

                rect.Inflate(-1, -1);
                Pen pen2 = drawParams.GetPen((Infragistics.Win.DrawCache.PenType.Solid2), drawParams.AppearanceData.BorderColor2);
                drawParams.Graphics.DrawEllipse(pen2, rect);

                rect.Inflate(-1, -1);
                drawParams.Graphics.DrawEllipse(pen, rect);
            }
            else
            {
                base.DrawBorders(ref drawParams);
            }
		}

		#region DrawImage
        /// <summary>
        /// Draws the image for the button. 
        /// </summary>
        /// <param name="drawParams">The <see cref="UIElementDrawParams"/> to use.</param>
		protected override void DrawImage( ref UIElementDrawParams drawParams )
		{
            Image image = drawParams.AppearanceData.GetImage(null);
            if (image != null)
            {
                Size imageSize = new Size(Math.Min(image.Width, 32), Math.Min(image.Height, 32));

                Rectangle imageRect = new Rectangle(Point.Empty, imageSize);
                DrawUtility.AdjustHAlign(HAlign.Center, ref imageRect, this.RectInsideBorders);
                DrawUtility.AdjustVAlign(VAlign.Middle, ref imageRect, this.RectInsideBorders);

                drawParams.DrawImage(image, imageRect, true, null, true);
            }
		}
		#endregion DrawImage

		#region InitAppearance

        /// <summary>
        /// Initializes the appearance object. 
        /// </summary>
        /// <param name="appearanceData">A structure that contains appearance attributes and for keeping track of which appearance attributes have been resolved.</param>
        /// <param name="requestedProps">Embedders should set this flag to indicate which appearance attributes are to be resolved.  </param>
		protected override void InitAppearance( ref AppearanceData appearanceData, ref AppearancePropFlags requestedProps ) 
		{           
			Ribbon ribbon = this.Ribbon;

			if (0 != (requestedProps & AppearancePropFlags.BackColor))
			{
                if (Utilities.IsHighContrast)
                {
                    if (this.IsHotTracked || this.IsPressed)
                    {
                        appearanceData.BackColor = SystemColors.Highlight;
                    }
                    else
                    {
                        appearanceData.BackColor = SystemColors.Control;
                    }
                }
                else
                {
                    appearanceData.BackColor = Color.Transparent;
                }

				requestedProps &= ~AppearancePropFlags.BackColor;
			}

            ResolutionOrderInfo roInfo = StyleUtils.GetResolutionOrder(this.ToolbarsManager);
            UIRole role = this.UIRole;

            bool drawAsActive = this.DrawAsActive;
            bool down = this.IsPressed;

            RoleState state;
            if (down)
                state = RoleState.Pressed;
            else
            if (drawAsActive)
                state = RoleState.HotTracked;
            else
                state = RoleState.Normal;


            if (roInfo.UseStyleBefore && role != null)
                role.ResolveAppearance(ref appearanceData, ref requestedProps, state);

			if ( roInfo.UseControlInfo && 0 != ( requestedProps & AppearancePropFlags.Image ) && null != ribbon && ribbon.ApplicationMenuButtonImage != null )
			{
				appearanceData.Image = ribbon.ApplicationMenuButtonImage;

				requestedProps = requestedProps & ~AppearancePropFlags.Image;
			}

            if (roInfo.UseStyleAfter && role != null)
                role.ResolveAppearance(ref appearanceData, ref requestedProps, state);

			if ( ( requestedProps & AppearancePropFlags.ImageBackground) != 0 && !Utilities.IsHighContrast)
			{
				appearanceData.ImageBackground = ribbon.ToolbarsManager.GetApplicationMenuButtonImage( drawAsActive, down );
				requestedProps = requestedProps & ~AppearancePropFlags.ImageBackground;
			}

            if (Utilities.IsHighContrast)
            {
                if ((requestedProps & AppearancePropFlags.BorderColor) != 0)
                {
                    if (this.IsMouseDownAndOver || this.IsPressed)
                        appearanceData.BorderColor = SystemColors.ControlDark;
                    else if (this.IsMouseOver)
                        appearanceData.BorderColor = SystemColors.HighlightText;
                    else
                        appearanceData.BorderColor = SystemColors.ControlLightLight;

                    requestedProps &= ~AppearancePropFlags.BorderColor;
                }

                if ((requestedProps & AppearancePropFlags.BorderColor2) != 0)
                {
                    appearanceData.BorderColor2 = SystemColors.WindowFrame;

                    requestedProps &= ~AppearancePropFlags.BorderColor2;
                }
            }

			base.InitAppearance ( ref appearanceData, ref requestedProps );
			requestedProps = (AppearancePropFlags)0; 
		}
		#endregion InitAppearance

		#region IsButtonStyleMouseActive
		/// <summary>
		/// Returns true if the button responds to various mouse movements.
		/// </summary>
		protected override bool IsButtonStyleMouseActive 
		{ 
			get { return true; }
		}
		#endregion IsButtonStyleMouseActive

		#region IsPressed
		/// <summary>
		/// Returns true if the button is pressed.
		/// </summary>
		public override bool IsPressed
		{
			get
			{
				if ( this.Parent is ApplicationMenuControlUIElement )
					return true;

				return base.IsPressed || this.Ribbon.ApplicationMenu.IsOpen;
			}
		}
		#endregion IsPressed

		#region OnAfterDraw
        /// <summary>
        /// Called after the element is drawn. 
        /// </summary>
        /// <param name="drawParams">An UIElementDrawParams that contains the graphics object and other info.</param>
		protected override void OnAfterDraw( ref UIElementDrawParams drawParams )
		{
            UltraToolbarsManager tm = this.ToolbarsManager;
            ApplicationMenu fileMenu = this.ApplicationMenu;

            if (tm != null && fileMenu != null && tm.Customizing && tm.CustomizeDialog != null && tm.CustomizeDialog.SelectedObject == fileMenu)
            {
                using (Pen pen = Utilities.CreatePen(SystemColors.ControlText, 2.0f))
                {
                    Rectangle rectInside = Rectangle.Inflate(this.RectInsideBorders, -2, -2);
                    rectInside.Width -= 1;
                    rectInside.Height -= 1;

                    drawParams.Graphics.DrawEllipse(pen, rectInside);
                }
            }

            base.OnAfterDraw(ref drawParams);
		}
		#endregion OnAfterDraw

		#region OnDoubleClick
        /// <summary>
        /// Called when the element is double clicked.
        /// </summary>
        /// <param name="adjustableArea">True if the double click occurred over the adjustable area of the element.</param>
		protected override void OnDoubleClick( bool adjustableArea )
		{
			if ( !adjustableArea && this.leftButtonDown )
			{
				this.leftButtonDown = false;
				Ribbon ribbon = this.Ribbon;
				if ( null != ribbon )
					ribbon.OnApplicationMenuButtonDoubleClick();
				return;
			}

			base.OnDoubleClick( adjustableArea );
		}
		#endregion OnDoubleClick

        #region OnMouseHover
	    /// <summary>
        /// Called when the mouse stops moving over the element for the amount of time specified by SystemInformation.MouseHoverTime.
	    /// </summary>
	    protected override void OnMouseHover()
		{
            if (this.ToolbarsManager != null && !this.ToolbarsManager.Customizing)
            {
                Point pt = Control.MousePosition;
                pt.Offset(0, 20);

                // We need to show tooltips immediately so tip does not hide behind file menu when displayed
                this.ToolbarsManager.ImmediateToolTipDisplayMode = true;

				string tooltipText = this.ApplicationMenu.ToolTipText;
				string tooltipTitle = this.ApplicationMenu.ToolTipTitle;
				string tooltipTextFormatted = this.ApplicationMenu.ToolTipTextFormatted;

				// Pass a manually created rectangle instead of using the one in the application menu element. We want
				// the tool tip to display immediately, but that will not happen if the tool element is the same as the 
				// old one.
				this.ToolbarsManager.DisplayToolTipHelper(tooltipText, tooltipTitle, tooltipTextFormatted, string.Empty, true, Rectangle.Empty, pt);
            }

			base.OnMouseHover();
		}
		#endregion // OnMouseHover

		#region OnMouseLeave
        /// <summary>
        /// Resets any properties to indicate element is not being hot tracked. Failing to call this method won't reset hot tracking properly.  
        /// </summary>
		protected override void OnMouseLeave()
		{
            UltraToolbarsManager tm = this.ToolbarsManager;
            if (tm != null)
            {
                tm.ImmediateToolTipDisplayMode = false;
                tm.HideToolTip();

                if (tm.Ribbon.AreTransitionsEnabled)
                    this.InitiateTransition(UltraToolbarsManager.DefaultTransitionSettings, UIElementTransitionType.ShowLinearGradientSlideOut);
            }
				
			base.OnMouseLeave();
		}
		#endregion OnMouseLeave

		#region Region
        /// <summary>
        /// Returns a region which specifies which areas should response and which should ignore mouse events.
        /// </summary>
        public override Region Region
        {
            get
            {
                using (GraphicsPath path = new GraphicsPath())
                {
                    path.AddEllipse(this.Rect);
                    return new Region(path);
                }
            }
        }
		#endregion Region

        #region WantsMouseHoverNotification

        /// <summary>
        /// Returns true if OnMouseHover should be called for this element.
        /// </summary>
        protected override bool WantsMouseHoverNotification
        {
            get
            {
                if (this.IsPressed)
                    return false;

                if (this.ToolbarsManager == null || this.ToolbarsManager.Customizing)
                    return false;

                return true;
            }
        }

        #endregion // WantsMouseHoverNotification

        #endregion // Overrides
    }
    #endregion ApplicationMenuButtonUIElement

}
