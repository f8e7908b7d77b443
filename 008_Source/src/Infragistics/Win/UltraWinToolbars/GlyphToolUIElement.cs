using System.Windows.Forms;
using System.Drawing;
using Infragistics.Win;
using System.Drawing.Imaging;

namespace Infragistics.Win.UltraWinToolbars
{
    #region GlyphToolUIElement class

    internal class GlyphToolUIElement : ButtonUIElementBase, IButtonDrawStateSource
    {
        #region Member Variables

        private CheckIndicatorUIElement checkElement;
        private OptionButtonIndicatorUIElement radioButtonElement;
        private ImageAndTextUIElementEx imageAndTextElement;

        #endregion // Member Variables

        #region Constructor
        internal GlyphToolUIElement(UIElement parent, StateButtonTool tool)
            : base(parent)
        {
            this.PrimaryContext = tool;
        }
        #endregion // Constructor

        #region Base class overrides

        #region ButtonStyle
        public override UIElementButtonStyle ButtonStyle
        {
            get { return UIElementButtonStyle.OfficeXPToolbarButton; }
        }
        #endregion // ButtonStyle

        #region ButtonType
        /// <summary>
        /// Returns/sets a value determining the button type.
        /// </summary>
        public override UIElementButtonType ButtonType
        {
            get
            {
                return UIElementButtonType.Toggle;
            }

            set
            {
                base.ButtonType = value;
            }
        }
        #endregion // ButtonType

        #region DrawTheme
        /// <summary>
        /// Overridden method that indicates that the themes should <b>not</b> be used to draw the element.
        /// </summary>
        protected override bool DrawTheme(ref UIElementDrawParams drawParams) 
        { 
            // Always return false. This elements periodically uses the theme, 
            // however it is usually the UIElement which has been removed. 
            // Using the theme here, would just be *in addition* to the UIElement 
            // theme and therefore there is no place to set partial elements 
            // of the theme. 
            return false; 
        }
        #endregion // DrawTheme

        #region InitAppearance
        protected override void InitAppearance(ref AppearanceData appearanceData, ref AppearancePropFlags requestedProps)
        {
            object extraState = null;

            UltraToolbarsManager mgr = this.ToolbarsManager;
            if (mgr != null)
            {
                switch (mgr.StyleResolved)
                {
                    case ToolbarStyle.Office2007:
                    case ToolbarStyle.ScenicRibbon:
                        extraState = new ToolBase.ResolveAppearanceRibbonButtonInfo(UIElementButtonType.PushButton, 0);
                        break;
                }
            }

            this.Tool.ResolveAppearance(false, ref appearanceData, ref requestedProps, false, false, extraState);

            // when the tool is rendered in the quick access toolbar above the ribbon
            // this appearance property is not resolved since it would not match the
            // way the qat behaves normally
            QuickAccessToolbar qat = this.Tool.OwningToolbarBase as QuickAccessToolbar;
            if (qat != null && qat.Location == QuickAccessToolbarLocation.AboveRibbon)
                requestedProps &= ~AppearancePropFlags.ForceDisplayAppearance;
        }
        #endregion // InitAppearance

        #region OnAfterDraw

        /// <summary>
        /// Called after the element draws
        /// </summary>
        /// <param name="drawParams">Contains helper objects and members to use when drawing and positioning elements</param>
        protected override void OnAfterDraw(ref UIElementDrawParams drawParams)
        {
            if (this.ToolbarsManager == null)
                return;

            // draw a selection rectangle around the tool in view design mode
            if (this.ToolbarsManager.CustomizingTool(this.Tool))
                this.ToolbarsManager.DrawToolSelectionRect(this, ref drawParams, this.Tool);

            if (this.Tool != null)
                this.Tool.DrawToolInsertionBar(this, ref drawParams);
        }


        #endregion // OnAfterDraw

        #region OnCheckStateChange
        /// <summary>
		/// Called when the checkstate has changed
		/// </summary>
        protected override void OnCheckStateChange()
        {
            // close any popup windows on a check state changed
            UltraToolbarsManager manager = this.ToolbarsManager;

            if (manager != null)
                manager.PopupManager.CloseAllPopups(true);

            switch (this.CheckState)
            {
                case System.Windows.Forms.CheckState.Checked:

                    this.Tool.Checked = true;
                    break;

                case System.Windows.Forms.CheckState.Unchecked:

                    this.Tool.Checked = false;

                    // If the state button tool has been included in an
                    // option set, then setting the Tool.Checked
                    // property to false means that none of the tools in the set
                    // are checked. We need to check if the tool is in a set and 
                    // display the checked state.
                    //
                    if (this.Tool.Checked)
                        base.InitializeCheckState(CheckState.Checked);
                    break;
            }
        }
        #endregion // OnCheckStateChange

        #region OnMouseEnter

        /// <summary>
		/// Called when the mouse has entered the element.
		/// </summary>
        protected override void OnMouseEnter()
        {
            UltraToolbarsManager manager = this.ToolbarsManager;

            if (manager == null)
                return;

			if ( manager.Customizing )
				return;

			this.Tool.DisplayToolTip();

			// if the tool is disabled, we don't want to let the mouse 
			// interact with it
			//
			if( false == this.Tool.EnabledResolved )
				return;

			base.OnMouseEnter(); 
        }
        #endregion // OnMouseEnter

        #region OnMouseHover

        /// <summary>
        /// Called while the mouse is hovering over an element that returns true for WantsMouseHoverNotification
        /// to switch to immediate tool-tip mode
        /// </summary>
        protected override void OnMouseHover()
        {
			// no need to display a toolip for this tool if a mouse button is 
			// pressed. this is especially important for buttons where the 
			// MouseDisplayStyle of ToolbarButtonDisplayStyle.InMenusAndDontInToolbars
			// is used because if the quick access toolbar button is hovered while 
			// the menu is displayed, it would execute the code to pop up the menu 
			// and therefore repopup the menu.
			//
			if (this.IsMouseDown)
				return;

			UltraToolbarsManager manager = this.ToolbarsManager;

			if (manager == null)
				return;

			// We only want to display tool tips if there aren't any popups
			// on the screen. We don't want to get as far as showing a tool tip
			// and then notice there is an active tool and have to undo what we've already done.
			//
			manager.ImmediateToolTipDisplayMode = true;
			if( manager.ActiveTool == null )
				this.Tool.DisplayToolTip();
        }
        #endregion // OnMouseHover

        #region OnMouseLeave

        /// <summary>
		/// Called when the mouse leaves the element.
		/// </summary>
        protected override void OnMouseLeave()
        {
            UltraToolbarsManager manager = this.ToolbarsManager;

            if (manager == null)
                return;

			if( manager.Customizing  )
			{
				base.OnMouseLeave();
				return;
			}

			ToolBase tool = this.Tool;

			// Reset this tool's ForceDrawAsActive state so that it stays
			// consistent with the tools in the other toolbars.
			//
			if (tool != null)
				tool.ForceDrawAsActive = false;

            // hide any tool tips over the tool when the mouse leaves it 
			tool.HideToolTip();

			manager.ImmediateToolTipDisplayMode = false;

			// If tool is disabled, no point in doing anything else...
			//
			if( false == tool.EnabledResolved )
				return;

			base.OnMouseLeave();
	
			ToolBase activeTool = manager.ActiveTool;

			if (activeTool == tool ||
				activeTool == tool.UnderlyingTool)
			{
				tool.DeactivateToolUnlessOwnerHasCapture();
			}
        }
        #endregion // OnMouseLeave

        #region PositionChildElements

        /// <summary>
        /// Called when the element's <see cref="UIElement.ChildElements"/> should be re-initialized.
        /// </summary>
        protected override void PositionChildElements()
        {
            // always clear
            this.ChildElements.Clear();

            Rectangle border = this.RectInsideBorders;
            Rectangle glyphBounds = new Rectangle(Point.Empty, this.Tool.GlyphSize);
            if (!this.Tool.IsVertical)
            {
                DrawUtility.AdjustHAlign(HAlign.Left, ref glyphBounds, border);
                DrawUtility.AdjustVAlign(VAlign.Middle, ref glyphBounds, border);

                glyphBounds.X += 5;
            }
            else
            {                
                DrawUtility.AdjustHAlign(HAlign.Center, ref glyphBounds, border);
                DrawUtility.AdjustVAlign(VAlign.Top, ref glyphBounds, border);

                glyphBounds.Y += 5;
            }


            if (this.Tool.OptionSet == null)
            {
                this.CheckElement.Rect = glyphBounds;
                this.ChildElements.Add(this.CheckElement);
            }
            else
            {
                this.RadioButtonElement.Rect = glyphBounds;
                this.ChildElements.Add(this.RadioButtonElement);
            }
           
            AppearanceData appearance = new AppearanceData();
            AppearancePropFlags flags = 0;

            if (this.Tool.InstanceDisplaysImage)
                flags |= AppearancePropFlags.Image;

            if (this.Tool.InstanceDisplaysText)
                flags |= AppearancePropFlags.ForeColor | AppearancePropFlags.TextHAlign | AppearancePropFlags.TextVAlign | AppearancePropFlags.FontData;

            if (flags != 0)
                this.Tool.ResolveAppearance(ref appearance, ref flags);

            if (this.Tool.InstanceDisplaysText)
            {
                this.ImageAndTextElement.Text = this.Tool.CaptionResolved;
                this.ImageAndTextElement.TextHAlign = appearance.TextHAlign;
                this.ImageAndTextElement.TextVAlign = appearance.TextVAlign;
                this.ImageAndTextElement.ImageHAlign = appearance.ImageHAlign;
                this.ImageAndTextElement.ImageVAlign = appearance.ImageVAlign;
            }
            else
                this.ImageAndTextElement.Text = null;

            if (this.Tool.InstanceDisplaysImage)
            {
                ImageList imageList = this.Tool.ImageList;
                Image image = appearance.GetImage(imageList);
                this.ImageAndTextElement.Image = image;

                if (null != image)
                {
                    // set the image transparency color
                    Color transparentColor = this.ToolbarsManager.ImageTransparentColor;
                    if (this.ToolbarsManager.ShouldSerializeImageTransparentColor() && transparentColor != Color.Transparent)
                    {
                        ColorMap[] colorMaps = new ColorMap[1];
                        colorMaps[0] = new ColorMap();
                        colorMaps[0].NewColor = Color.Transparent;
                        colorMaps[0].OldColor = transparentColor;
                        this.ImageAndTextElement.ImageElement.ColorMaps = colorMaps;
                    }
                    else
                        this.ImageAndTextElement.ImageElement.ColorMaps = null;
                }
            }
            else
                this.ImageAndTextElement.Image = null;


            Rectangle textRect;

            if (!this.Tool.IsVertical)
                textRect = new Rectangle(glyphBounds.Right + 5, border.Y, border.Right  - (glyphBounds.Right + 5), border.Height);
            else
                textRect = new Rectangle(border.X, glyphBounds.Bottom + 5, border.Width, border.Bottom - (glyphBounds.Bottom + 5));

			this.ImageAndTextElement.Vertical = this.Tool.IsVertical;
			this.ImageAndTextElement.TranslateAlignments = this.Tool.IsVertical;
            this.ImageAndTextElement.TextPlacement = this.Tool.CaptionPlacement;

            this.ImageAndTextElement.Rect = textRect;
            this.ChildElements.Add(this.ImageAndTextElement);
        }

        #endregion // PositionChildElements

        #region WantsMouseHoverNotification

        /// <summary>
        /// Determines whether this tool should be told on mouse hover
        /// </summary>
        protected override bool WantsMouseHoverNotification
        {
            get
            {
				UltraToolbarsManager mgr = this.ToolbarsManager;

				if (mgr == null || mgr.Customizing)
					return false;

				return true;
            }
        }
        #endregion // WantsMouseHoverNotification

        #endregion // Base class overrides

        #region Properties

        #region Private/Internal Properties

        #region CheckElement

        private CheckIndicatorUIElement CheckElement
        {
            get
            {
                if (this.checkElement == null)
                    this.checkElement = new CheckIndicatorUIElement(this, this);

                return this.checkElement;
            }
        }
        #endregion // CheckElement

        #region ImageAndTextElement

        private ImageAndTextUIElementEx ImageAndTextElement
        {
            get
            {
                if (this.imageAndTextElement == null)
                    this.imageAndTextElement = new ImageAndTextUIElementEx(this);

                return this.imageAndTextElement;
            }
        }
        #endregion // ImageAndTextElement

        #region RadioButtonElement

        private OptionButtonIndicatorUIElement RadioButtonElement
        {
            get
            {
                if (this.radioButtonElement == null)
                    this.radioButtonElement = new OptionButtonIndicatorUIElement(this, this);

                return this.radioButtonElement;
            }
        }
        #endregion // RadioButtonElement

        #region Tool
        private StateButtonTool Tool
        {
            get 
            {
                return this.PrimaryContext as StateButtonTool;
            }
        }
        #endregion // Tool

        #region ToolbarsManager
        private UltraToolbarsManager ToolbarsManager
        {
            get
            {
                return this.Tool.ToolbarsManager;
            }
        }
        #endregion // ToolbarsManager

        #endregion // Private/Internal Properties

        #endregion // Properties

        #region IButtonDrawStateSource Members
        ButtonState IButtonDrawStateSource.ButtonDrawState
        {
            get
            {
                System.Windows.Forms.ButtonState drawState = System.Windows.Forms.ButtonState.Normal;

                if ( (this.ButtonState & UIElementButtonState.MouseDownAndOver) == UIElementButtonState.MouseDownAndOver )
                {
                    drawState |= System.Windows.Forms.ButtonState.Pushed;
                }
                else
                {
                    drawState |= System.Windows.Forms.ButtonState.Normal;
                }

                if ( (this.ButtonState & UIElementButtonState.StateButtonDown) == UIElementButtonState.StateButtonDown )
                    drawState |= System.Windows.Forms.ButtonState.Checked;

                if (!this.Tool.EnabledResolved)
                    drawState |= System.Windows.Forms.ButtonState.Inactive;

                return drawState;

            }
        }

        CheckState IButtonDrawStateSource.CheckState
        {
            get
            {
                if ((this.ButtonState & UIElementButtonState.StateButtonDown) == UIElementButtonState.StateButtonDown)
                    return CheckState.Checked;

                return CheckState.Unchecked;
            }
        }

        UIElementButtonState IButtonDrawStateSource.ElementButtonState
        {
            get
            {
                UIElementButtonState state = this.ButtonState;

                UltraToolbarsManager mgr = this.ToolbarsManager;

                if (mgr == null || mgr.Customizing)
                    state &= ~UIElementButtonState.MouseOver;

                return state;
            }
        }
        #endregion // IButtonDrawStateSource Members
    }

    #endregion // GlyphToolUIElement class
}
