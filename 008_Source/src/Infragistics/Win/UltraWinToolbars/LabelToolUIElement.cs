namespace Infragistics.Win.UltraWinToolbars {
    #region Using directives

    using System;
    using System.Drawing;
    using System.Drawing.Design;
    using System.Drawing.Imaging;
    using System.Drawing.Text;
    using System.ComponentModel.Design;
    using System.ComponentModel.Design.Serialization;
    using System.Runtime.Remoting;
    using System.Runtime.Serialization.Formatters;
    using System.Windows.Forms;
    using System.Windows.Forms.Design;

    using Infragistics.Win;
    using Infragistics.Win.Misc;

    #endregion Using directives

    #region LabelToolUIElement

    /// <summary>
    /// A Ui Element for LabelTools.
    /// </summary>
    public class LabelToolUIElement : UIElement, IProvideToolElementResizeInfo {
        #region Member Variables

        private bool leftButtonDown = false;

        #endregion Member Variables

        #region Constructor

        internal LabelToolUIElement( UIElement parent, ToolBase labelTool )
            : base( parent )
        {
            // If the tool isn't owned by an internal toolbar or a ribbon group, then don't set the
            // primary context.
            //
            if ( !labelTool.OwnerIsToolbarInternal && !labelTool.OwnerIsRibbonGroup )
                return;

            this.PrimaryContext = labelTool;
        }

        #endregion Constructor

        #region InitAppearance

        /// <summary>
        /// Initializes the specified appearance with property values from this UIElement's associated primary context.
        /// </summary>
        /// <param name="appearance">The appearance to which property values are to be assigned.</param>
        /// <param name="requestedProps">Flags indicating the properties for which values are being requested.</param>
        /// <remarks>
        /// <p class="body">If no primary context is defined, or if the primary context does not have an associated appearance, the method has no effect.</p>
        /// </remarks>
        protected override void InitAppearance(ref AppearanceData appearance,
            ref AppearancePropFlags requestedProps ) {

            object context = null;

            bool isRibbon = false;

            UltraToolbarsManager tm = this.ToolbarsManager;

            if (null != tm)
            {
                switch (tm.StyleResolved)
                {
                    case ToolbarStyle.Office2007:
                    case ToolbarStyle.ScenicRibbon:
                        isRibbon = true;
                        break;
                }
            }

            if (isRibbon)
            {
                context = new ToolBase.ResolveAppearanceRibbonButtonInfo(UIElementButtonType.PushButton, UIElementButtonState.StateButtonUp);
            }

            this.Tool.ResolveAppearance(false, ref appearance, ref requestedProps, false, false, context);

			// Vertical toolbars with right-aligned text or left-aligned text don't work
			// when we are  flipping the text. When we flip the text, we need to flip the
			// horizontal alignment. This is because the word wrapping area is going to be
			// based on the variables in the flipped matrix, so the text needs to be aligned
			// against the correct text boundary.
			// 
			if (this.Tool.IsVertical && appearance.HasPropertyBeenSet(AppearancePropFlags.TextHAlign) && appearance.HasPropertyBeenSet(AppearancePropFlags.TextVAlign))
			{
				HAlign hAlign = appearance.TextHAlign;
				VAlign vAlign = appearance.TextVAlign;
				DrawUtility.VerticalTranslateAlignment(ref hAlign, ref vAlign, false);
				appearance.TextHAlign = hAlign;
				appearance.TextVAlign = vAlign;
			}

            QuickAccessToolbar quickAccessToolbar = this.Tool.OwningToolbarBase as QuickAccessToolbar;
            if ( null != quickAccessToolbar && quickAccessToolbar.Location == QuickAccessToolbarLocation.AboveRibbon )
                requestedProps = requestedProps & ~AppearancePropFlags.BorderColor;
		}

        #endregion InitAppearance

        #region OnAfterDraw

        /// <summary>
        /// Called immediately after all other drawing for this element.
        /// </summary>
        /// <param name="drawParams">Contains the parameters used to draw this element.</param>
        protected override void OnAfterDraw( ref UIElementDrawParams drawParams )
        {
            if ( null == this.ToolbarsManager )
                return;

			if (this.ToolbarsManager.CustomizingTool(this.Tool))
				this.ToolbarsManager.DrawToolSelectionRect(this, ref drawParams, this.Tool);

            if (null != this.Tool)
                this.Tool.DrawToolInsertionBar(this, ref drawParams);
        }

        #endregion OnAfterDraw

        #region OnClick

        /// <summary>
        /// Called when the element receives a Click message.
        /// </summary>
        protected override void OnClick()
        {
            if (!this.leftButtonDown)
                return;

            if (this.ToolbarsManager == null)
                return;

            if (this.ToolbarsManager.Customizing)
                return;

            // Check whether the tool is enabled. If it is, call the ToolClick method
            //
            if ( !this.Tool.EnabledResolved )
                return;

            this.Tool.IncrementClickCount();
            this.Tool.OnToolClick();
        }

        #endregion OnClick

        #region OnDoubleClick

        /// <summary>
        /// Called when the element receives a DoubleClick message.
        /// </summary>
        /// <param name="adjustableArea">
        /// True if the double-click occurred in an 'adjustable' area of the element (such as a ToolbarUIElement's dock area).
        /// </param>
        protected override void OnDoubleClick( bool adjustableArea )
        {
            // Fire ToolDoubleClicked event for tools owned by an internal toolbar.
            //
            if ( !( this.Tool is TaskPaneToolbarLabelTool ) && null != this.Tool && this.Tool.OwnerIsToolbarInternal )
            {
                // This simply invokes the ToolDoubleClicked event on the manager.
                //
                this.ToolbarsManager.FireEvent( ToolbarEventIds.ToolDoubleClick, new ToolEventArgs( this.Tool ) );
            }
            else
                base.OnDoubleClick( adjustableArea );
        }

        #endregion OnDoubleClick

        #region OnMouseDown

        /// <summary>
        /// Called when the element receives a MouseDown message.
        /// </summary>
        /// <param name="e">Provides information about the mouse event.</param>
        /// <param name="adjustableArea">Indicates whether the mouse was clicked in an adjustable area.</param>
        /// <param name="captureMouseForElement">Element to have captured.</param>
        protected override bool OnMouseDown( System.Windows.Forms.MouseEventArgs e, bool adjustableArea,
            ref UIElement captureMouseForElement )
        {
            this.leftButtonDown = ( e.Button & MouseButtons.Left ) == MouseButtons.Left;

            if (this.ToolbarsManager == null)
                return true;

            if ( this.ToolbarsManager.Customizing )
                return true;

            return this.Tool is TaskPaneToolbarLabelTool && base.OnMouseDown( e, adjustableArea, ref captureMouseForElement );
        }

        #endregion OnMouseDown

        #region OnMouseEnter

        /// <summary>
        /// Called when the mouse enters an element
        /// </summary>
        protected override void OnMouseEnter()
        {
            if ( this.ToolbarsManager == null || this.ToolbarsManager.Customizing )
                return;

            // Display ToolTip
            this.Tool.DisplayToolTip();

            base.OnMouseEnter();
        }

        #endregion OnMouseEnter

        #region OnMouseHover

        /// <summary>
        /// Called when the mouse hovers over an element.
        /// </summary>
        protected override void OnMouseHover()
        {
            if ( this.ToolbarsManager == null )
                return;

            this.ToolbarsManager.ImmediateToolTipDisplayMode = true;

            if ( null == this.ToolbarsManager.ActiveTool )
            {
                // Display ToolTip.
                //
                this.Tool.DisplayToolTip();
            }
        }

        #endregion OnMouseHover

        #region OnMouseLeave

        /// <summary>
        /// Called when the mouse leaves the element
        /// </summary>
        protected override void OnMouseLeave()
        {
            if ( this.ToolbarsManager == null || this.ToolbarsManager.Customizing )
                return;
            this.Tool.HideToolTip( );

            this.ToolbarsManager.ImmediateToolTipDisplayMode = false;

			base.OnMouseLeave();
		}

        #endregion OnMouseLeave

        #region OnMouseMove

        /// <summary>
        /// does any necessary mousemove processing
        /// </summary>
        /// <param name="e">Event args</param>
        protected override void OnMouseMove(System.Windows.Forms.MouseEventArgs e)
        {
            if (this.ToolbarsManager == null || this.ToolbarsManager.Customizing)
                return;

            this.Tool.DisplayToolTip();
            base.OnMouseMove(e);
        }

        #endregion OnMouseMove

        #region PointInAdjustableArea

        /// <summary>
        /// Returns true if the point is in an 'adjustable' area. An adjustable area represents with area can be clicked and 
        /// dragged to adjust the size of an element.
        /// </summary>
        /// <param name="point">The point in client coordinates to test</param>
        /// <returns>True if the point is in an 'adjustable' area.</returns>
        public override bool PointInAdjustableArea(Point point)
        {
            if (this.Tool.IsVertical)
                return UltraToolbarsManager.PointInToolResizeArea( ToolResizeEdges.Top | ToolResizeEdges.Bottom, this.Rect, point );
            else
                return UltraToolbarsManager.PointInToolResizeArea( ToolResizeEdges.Left | ToolResizeEdges.Right, this.Rect, point );
        }

        #endregion PointInAdjustableArea

        #region WantsMouseHoverNotification

        /// <summary>
        /// Indicates whether the element wants mouse hover messages.
        /// </summary>
        /// <returns>True if the element wants mouse hover notification</returns>
        protected override bool WantsMouseHoverNotification
        {
            get
            {
                if ( this.ToolbarsManager == null || this.ToolbarsManager.Customizing )
                    return false;

                return this.Tool != null && this.Tool.ToolTipTextResolved.Length > 0;
            }
        }

        #endregion WantsMouseHoverNotification

        #region UIRole

        /// <summary>
        /// The UIRole of a LabelToolUIElement depends if it is on a ribbon group vs a toolbar. 
        /// We look at if the owner isn't toolbarbase internal then it it on a ribbon group, 
        /// otherwise use the toolbar role.
        /// </summary>
        /// <value>Returns UIRole.ToolbarButton if the owner of the tool is null or if the tool isn't owned by a ribbon group, 
        /// otherwise returns the UIRole for a UltraToolbarsManager's RibbonTab.ToolGroup.Tools[,].</value>
        /// <see cref="UltraToolbarsManager.UIRole"/>
        public override Infragistics.Win.AppStyling.UIRole UIRole
        {
            get
            {
                ToolBase toolBase = this.Tool;
                if (toolBase != null)
                {
                    if (toolBase.OwnerIsRibbonGroup)
                    {
                        return toolBase.UIRoleOnRibbonGroups;
                    }
                    return toolBase.UIRoleOnToolbars;
                }
                return null;
            }
        }

        #endregion //UIRole

        #region PositionChildElements

        /// <summary>
        /// Positions/sizes child elements
        /// </summary>
        protected override void PositionChildElements()
        {
            if ( null == this.ToolbarsManager )
            {
                this.ChildElements.Clear( );
                return;
            }

            // Calculate the text rect
            //
            Rectangle rect = this.Tool.DrawAsActive ? this.Rect : this.RectInsideBorders;
            Rectangle textRect = Rectangle.Empty;
            Rectangle imageRect = Rectangle.Empty;
            TextPlacement captionPlacement = this.Tool.CaptionPlacement;

            UIElementsCollection elements = this.ChildElements;
            this.childElementsCollection = null;

            // Calculate text.
            //
            TextUIElement textElem = null;
            if (this.Tool.InstanceDisplaysText)
            {
                // Text displayed.
                //
                textElem = (TextUIElement)UIElement.ExtractExistingElement( elements, typeof( TextUIElement ), true );

                if (textElem == null)
                    textElem = new TextUIElement(this, this.Tool.CaptionResolved);
                else
                {
                    // Only assign if different.
                    //
                    textElem.Text = this.Tool.CaptionResolved;
                }

                textElem.HotkeyPrefix = this.Tool.HotkeyPrefix;
                // Need to flip height/width when text is vertical.
                //
                textElem.Vertical = this.Tool.IsVertical;
                textElem.MultiLine = true;
            }

            // Calculate image.
            //
            ImageUIElement imageElem = null;
            if (this.Tool.InstanceDisplaysImage)
            {
                // Image may be displayed.
                //
                AppearanceData appearance = new AppearanceData();
                AppearancePropFlags flags = AppearancePropFlags.Image | AppearancePropFlags.ImageHAlign | AppearancePropFlags.ImageVAlign;
                Image image = null;
                this.InitAppearance(ref appearance, ref flags);

                if (appearance.Image != null)
                    image = appearance.GetImage(this.Tool.ImageList);

                // If there was no image specified or resolved at this point and no text is
                // displayed, use the tool's DefaultImage.
                //
                if ( null == image && !this.Tool.InstanceDisplaysText )
                    image = this.Tool.DefaultImage;

                if (image != null)
                {
                    imageElem = (ImageUIElement)UIElement.ExtractExistingElement(elements, typeof(ImageUIElement), true);

                    if (imageElem == null)
                        imageElem = new ImageUIElement(this, image);
                    else
                    {
                        // Only assign if different.
                        //
                        imageElem.Image = image;
                    }

                    imageElem.ColorMaps = this.Tool.GetColorRemapTable(appearance.Image, true, false);
                }
            }

            Size imageSize = this.Tool.ImageSizeResolved;

            // Calculate the image rect first.
            //
            if (imageElem != null)
            {
                imageRect = rect;

                if (this.Tool.IsVertical)
                {
                    if (captionPlacement == TextPlacement.LeftOfImage || captionPlacement == TextPlacement.RightOfImage)
                    {
                        imageRect.X += ((rect.Width - imageSize.Width) / 2);
                        imageRect.Width = imageSize.Width;
                        imageRect.Height = imageSize.Height;

                        if (textElem == null)
                            imageRect.Y += (rect.Height - imageRect.Height) / 2;
                        else if (captionPlacement == TextPlacement.RightOfImage)
                            imageRect.Y += 2;
                        else
                            imageRect.Y = rect.Bottom - imageRect.Height - 2;
                    }
                    else if (captionPlacement == TextPlacement.AboveImage || captionPlacement == TextPlacement.BelowImage)
                    {
                        imageRect.Y += ((rect.Height - imageSize.Height) / 2);
                        imageRect.Height = imageSize.Height;
                        imageRect.Width = imageSize.Width;

                        if (textElem == null)
                            imageRect.X += (rect.Width - imageSize.Width) / 2;
                        else if (captionPlacement == TextPlacement.AboveImage)
                            imageRect.X += 2;
                        else
                            imageRect.X = rect.Right - imageRect.Width - 2;
                    }
                }
                else
                {
                    if (captionPlacement == TextPlacement.LeftOfImage || captionPlacement == TextPlacement.RightOfImage)
                    {
                        imageRect.Y += ((rect.Height - imageSize.Height) / 2);
                        imageRect.Height = imageSize.Height;
                        imageRect.Width = imageSize.Width;

                        if (textElem == null)
                            imageRect.X += (rect.Width - imageRect.Width) / 2;
                        else if (captionPlacement == TextPlacement.RightOfImage)
                            imageRect.X += 2;
                        else
                            imageRect.X = rect.Right - imageRect.Width - 2;

                        if (this.Tool.OwnerIsRibbonGroup)
                            imageRect.X += 1;
                    }
                    else if (captionPlacement == TextPlacement.AboveImage || captionPlacement == TextPlacement.BelowImage)
                    {
                        imageRect.X += ((rect.Width - imageSize.Width) / 2);
                        imageRect.Width = imageSize.Width;
                        imageRect.Height = imageSize.Height;

                        if (textElem == null)
                            imageRect.Y += (rect.Height - imageSize.Height) / 2;
                        else if (captionPlacement == TextPlacement.AboveImage)
                            imageRect.Y = rect.Bottom - imageRect.Height - 2;
                        else
                            imageRect.Y += 2;
                    }
                }
            }

            // Now set the text rect, accounting for the image rect, if one exists.
            //
            if (textElem != null)
            {
                textRect = rect;
                
                if (this.Tool.IsVertical)
                {
					if (captionPlacement == TextPlacement.LeftOfImage || captionPlacement == TextPlacement.RightOfImage)
					{
						textRect.X = textRect.X + (1 + rect.Width - this.Tool.GetTextSize().Height) / 2;
						textRect.Width = this.Tool.GetTextSize().Height;
						textRect.Height = this.Tool.GetTextSize().Width;

						if (imageElem == null)
						{
							textRect.Height = rect.Height - 1;
							textRect.Y += 1;
						}
						else
						{
							textRect.Height = rect.Height - imageRect.Height - 1;

							if (captionPlacement == TextPlacement.RightOfImage)
								textRect.Y = rect.Bottom - textRect.Height - 1;
							else
								textRect.Y += 1;
						}
					}
					else if (captionPlacement == TextPlacement.AboveImage || captionPlacement == TextPlacement.BelowImage)
					{
						textRect.Y += 1;
						textRect.Height = rect.Height - 1;
						textRect.Width = this.Tool.GetTextSize().Height;

						if (imageElem == null)
						{
							textRect.X = textRect.X + (1 + rect.Width - this.Tool.GetTextSize().Height) / 2;
						}
						else
						{
							if (captionPlacement == TextPlacement.AboveImage)
								textRect.X = rect.Right - this.Tool.GetTextSize().Height - 1;
							else
								textRect.X += 1;
						}
					}
                }
                else
                {
					if (captionPlacement == TextPlacement.LeftOfImage || captionPlacement == TextPlacement.RightOfImage)
					{
						textRect.Y = textRect.Y + (1 + rect.Height - this.Tool.GetTextSize().Height) / 2;
						textRect.Height = this.Tool.GetTextSize().Height;

						if (imageElem == null)
						{
							textRect.Width = rect.Width - 1;
							textRect.X += 1;
						}
						else
						{
							textRect.Width = rect.Width - imageRect.Width - 1;

							if (captionPlacement == TextPlacement.RightOfImage)
								textRect.X = rect.Right - textRect.Width - 1;
							else
								textRect.X += 1;
						}
					}
					else if (captionPlacement == TextPlacement.AboveImage || captionPlacement == TextPlacement.BelowImage)
					{
						textRect.X += 1;
						textRect.Width = rect.Width - 1;
						textRect.Height = this.Tool.GetTextSize().Height;

						if (imageElem == null)
						{
							textRect.Y = textRect.Y + (1 + rect.Height - this.Tool.GetTextSize().Height) / 2;
						}
						else
						{
							if (captionPlacement == TextPlacement.AboveImage)
								textRect.Y += 1;
							else
								textRect.Y = rect.Bottom - textRect.Height - 1;
						}
					}
                }
            }


            if (textElem != null)
                textElem.Rect = textRect;

            if (imageElem != null)
                imageElem.Rect = imageRect;


            if (textElem != null)
                this.ChildElements.Add( textElem );

            if ( imageElem != null )
                this.ChildElements.Add(imageElem);
        }

        #endregion PositionChildElements

        #region Tool

        /// <summary>
        /// Returns the tool being represented by this object.
        /// </summary>
        public ToolBase Tool
        {
            get { return this.PrimaryContext as ToolBase; }
        }

        #endregion Tool

        #region ToolbarsManager

        /// <summary>
        /// Returns the associated UltraToolbarsManager
        /// </summary>
        public UltraToolbarsManager ToolbarsManager
        {
            get { return this.Tool.ToolbarsManager; }
        }

        #endregion ToolbarsManager

        #region InitializeElement
        internal void InitializeElement( ToolBase labelTool )
        {
            this.PrimaryContext = labelTool;
        }
        #endregion InitializeElement

        #region IProvideToolElementResizeInfo Members

        bool IProvideToolElementResizeInfo.CanResizeHeight
        {
            get
            {
                return this.Tool.IsVertical;
            }
        }

        bool IProvideToolElementResizeInfo.CanResizeWidth
        {
            get
            {
                return ! this.Tool.IsVertical;
            }
        }

        #endregion
    }

    #endregion LabelToolUIElement
}
