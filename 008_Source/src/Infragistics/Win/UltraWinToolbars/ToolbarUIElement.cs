namespace Infragistics.Win.UltraWinToolbars
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;
    using Infragistics.Win;
    using Infragistics.Shared;
	using Infragistics.Win.AppStyling;

	/// <summary>
	/// Class used for an element that represents a toolbar within an <see cref="UltraToolbarsManager"/> UI.
	/// </summary>
	/// <seealso cref="UltraToolbarsDockArea.UIElement"/>
    public class ToolbarUIElement : UIElement
    {
        private UltraToolbarsDockArea ultraToolbarsDockArea;
        private MouseButtons lastMouseUpOrDownButton;

        internal ToolbarUIElement(UIElement parent, UltraToolbarBase toolbar, UltraToolbarsDockArea ultraToolbarsDockArea)
            : base(parent)
        {
            this.ultraToolbarsDockArea = ultraToolbarsDockArea;
            this.PrimaryContext = toolbar;
        }

		/// <summary>
		/// Returns or sets the 3D border style for the element
		/// </summary>
		public override Border3DSide BorderSides
		{
			get
			{
				if (this.ToolbarInternal is ApplicationMenuFooterToolbar)
				{
					// only show a line at the top of the toolbar since the back color will provide
					// some separation from the grab handle area.
					if (((ApplicationMenuFooterToolbar)this.ToolbarInternal).RibbonStyle == RibbonStyle.Scenic)
						return Border3DSide.Top;
				}
				return base.BorderSides;
			}
		}

		/// <summary>
		/// Returns or sets the border style of the element.
		/// </summary>
		public override Infragistics.Win.UIElementBorderStyle BorderStyle
		{
			get
			{
				UltraToolbarBase toolbar = this.ToolbarInternal;
				
				if (toolbar is ApplicationMenuFooterToolbar)
				{
					if (((ApplicationMenuFooterToolbar)toolbar).RibbonStyle == RibbonStyle.Scenic)
						return Infragistics.Win.UIElementBorderStyle.Solid;
				}

				if (toolbar.ToolbarType == ToolbarType.Popup && !toolbar.IsMainMenuBarInternal)
				{
					UltraToolbarsManager manager = this.ToolbarsManager;
					if (manager != null && manager.StyleResolved == ToolbarStyle.ScenicRibbon)
					{
						if (Utilities.IsHighContrast)
							return UIElementBorderStyle.Dotted;
					}
				}

				if(this.ultraToolbarsDockArea.DockedPosition != DockedPosition.Floating)
					return toolbar.BorderStyleDockedResolved;
				else
					return UIElementBorderStyle.None;
			}
		}

		/// <summary>
		/// Returns a boolean indicating if self element clipping is required.
		/// </summary>
		protected override bool ClipSelf
		{
			get
			{
				if (this.DrawRoundedCorners)
					return true;

				return base.ClipSelf;
			}
		}

		/// <summary>
		/// Called before the system starts to process an operation that affects an element's appearance (Read-Only)
		/// </summary>
		protected override bool ContinueDescendantSearch(System.Type type, object[] contexts)
		{
			if (contexts == null)
				return true;

			UltraToolbarBase toolbarContext = null;

			for (int i = 0; i < contexts.Length; i++)
			{
				if (contexts[i] is ToolBase)
					toolbarContext = ((ToolBase)contexts[i]).OwningToolbarInternal;
				else
					toolbarContext = contexts[i] as UltraToolbarBase;

				if (toolbarContext != null)
				{
					if (toolbarContext == this.ToolbarInternal)
						return true;

					if (toolbarContext.RootToolbars != null)
						for (int j = 0; j < toolbarContext.RootToolbars.Length; j++)
						{
							if (toolbarContext.RootToolbars[j] == this.ToolbarInternal)
								return true;
						}

					if (this.ToolbarInternal.RootToolbars != null)
						for (int j = 0; j < this.ToolbarInternal.RootToolbars.Length; j++)
						{
							if (this.ToolbarInternal.RootToolbars[j] == toolbarContext)
								return true;
						}

					return toolbarContext.UnderlyingToolbar == this.ToolbarInternal || toolbarContext == this.ToolbarInternal.UnderlyingToolbar;
				}
			}

			return true;
		}

		/// <summary>
		/// Draw the back color for the element.
		/// </summary>
		/// <param name="drawParams">A UIElementDrawParams structure that is used to pass draw helper argumnets to the new drawing architecture</param>
		protected override void DrawBackColor(ref UIElementDrawParams drawParams)
		{
            if (this.ToolbarsManager == null)
                return;

			// If this is a popup and other toolbars are stacked above or below - for example the thumbtool popup
			// that's flush with the other toolbars and also part of the appstyling - then we'll select the piece
			// of the background for which the toolbar itself is providing color so we don't overwrite the other areas.
			if (this.ToolbarsManager.MSColors != null && null != this.Toolbar && this.Toolbar.DockedPosition == DockedPosition.Floating && this.Toolbar.Tools.Count > 0)
			{
				Rectangle inflatedRect = this.RectInsideBorders;
				UltraToolbarBase.ToolAreaInformation info = UltraToolbarBase.ToolAreaInformation.FromToolbar(this.Toolbar, inflatedRect);
				UltraToolbarBase.ToolbarToolRow[] rows = info.ToolbarMetrics.GetToolRows();

				int top = inflatedRect.Y;
				for (int i = 0; i < rows.Length; i++)
				{
					Rectangle newRect = new Rectangle(inflatedRect.X, top, inflatedRect.Width, rows[i].Size.Height);

					if (i == 0)
						newRect.Height += this.Toolbar.SettingsResolved.PaddingTopResolved;
					
					if (i == rows.Length - 1)
						newRect.Height += this.Toolbar.SettingsResolved.PaddingBottomResolved;

                    drawParams.DrawBackColor(ref drawParams.AppearanceData, newRect, newRect, this.Enabled, this.ToolbarsManager.GradientBlend); 

					top += newRect.Height;
				}
			}
			else if ( this.ToolbarsManager.StyleResolved == ToolbarStyle.VisualStudio2005 )
			{
                drawParams.DrawBackColor(ref drawParams.AppearanceData, this.Rect, this.Rect, this.Enabled, this.ToolbarsManager.GradientBlend);
            }
			else
				base.DrawBackColor(ref drawParams);

			// if we are to round the edges and there is a toolbar, draw some extra lines
			// at the corners
			//
            if (this.DrawRoundedCorners && null != this.Toolbar && this.Toolbar.IsMainMenuBar == false)
			{
                Rectangle rect = this.Rect;

                Pen shadowLine = drawParams.GetPen(DrawCache.PenType.Solid, this.ToolbarsManager.MSColors.ToolbarCornerShadowLight);
                drawParams.Graphics.DrawLine(shadowLine, new Point(rect.Left, rect.Top + 1), new Point(rect.Left + 1, rect.Top));

                Pen underlineLine = drawParams.GetPen(DrawCache.PenType.Solid2, this.ToolbarsManager.MSColors.ToolbarUnderline);                

                if (this.Toolbar.IsVertical)
                    drawParams.Graphics.DrawLine(underlineLine, new Point(rect.Right - 1, rect.Top + 1), new Point(rect.Right - 1, rect.Bottom));
                else
                    drawParams.Graphics.DrawLine(underlineLine, new Point(rect.Left + 2, rect.Bottom - 1), new Point(rect.Right, rect.Bottom-1));                                
			}
		}

		/// <summary>
		/// Initializes the appearance for the toolbar
		/// </summary>
		/// <param name="appearance"><see cref="Infragistics.Win.AppearanceData"/> structure that should be updated with the final resolved values.</param>
		/// <param name="requestedProps">Flags indicating which properties the caller is initializing.</param>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			this.ToolbarsManager.ResolveToolbarAppearance(this.ToolbarInternal, ref appearance, ref requestedProps);
		}

		/// <summary>
		/// Called after the element has been drawn.
		/// </summary>
		/// <param name="drawParams">A UIElementDrawParams structure that is used to pass draw helper argumnets to the new drawing architecture</param>
		protected override void OnAfterDraw(ref UIElementDrawParams drawParams)
		{
			UltraToolbarsManager manager = this.ToolbarsManager;

			if (manager != null)
			{
				if (manager.Customizing && manager.CustomizeDialog != null && manager.CustomizeDialog.SelectedObject == this.ToolbarInternal)
				{
					manager.DrawToolSelectionRect(Rectangle.Inflate(this.Rect, -1, -1), ref drawParams);
				}
			}

			base.OnAfterDraw(ref drawParams);
		}
		/// <summary>
		/// Called when the element has been double-clicked
		/// </summary>
		/// <param name="adjustableArea">True if the mouse pointer is over an area that can
		/// have its size adjusted (i.e. window border or splitter) - Read-Only</param>
		protected override void OnDoubleClick(bool adjustableArea)
		{
			this.ProcessDoubleClick();
		}


		/// <summary>
		/// Called when the left mouse button was pressed while the mouse pointer was over the element.
		/// </summary>
		/// <param name="e"><see cref="System.Windows.Forms.MouseEventArgs"/> instance containing the event data.</param>
		/// <param name="adjustableArea">Boolean indicating whether the area under the mouse's cursor is adjustable<br /></param>
		/// <param name="captureMouseForElement">This element can be set to cause the specified element to capture the mouse</param>
		/// <returns>True if processing of the mouse event should be terminated and the element should not be checked </returns>
		/// <remarks>
		/// <p class="body">Overrides of this method are called regardless of the <see cref="MouseDownNotification"/> value.</p>
		/// </remarks>
		protected override bool OnMouseDown(System.Windows.Forms.MouseEventArgs e, bool adjustableArea, ref Infragistics.Win.UIElement captureMouseForElement)
		{
			this.SaveMouseButton(e.Button);

			//someone is trying to drag-n-drop the toolbar
			if (null != this.Toolbar && (!this.ToolbarsManager.LockToolbars || this.Toolbar.DockedPosition == DockedPosition.Floating))
			{
				if ((e.Button & MouseButtons.Left) == MouseButtons.Left)
				{
					UltraToolbarsDockAreaUIElement dockAreaUIElem = this.GetAncestor(typeof(UltraToolbarsDockAreaUIElement)) as UltraToolbarsDockAreaUIElement;

					// except for popup windows
					//
					if (dockAreaUIElem != null && !dockAreaUIElem.IsPopupArea)
					{
						captureMouseForElement = dockAreaUIElem;

						UltraToolbar toolbar = (null == this.Toolbar.OwningTaskPaneToolbar) ? this.Toolbar : this.Toolbar.OwningTaskPaneToolbar;
						Point dragOffset = ToolbarUIElement.GetToolbarDragOffset(toolbar, this, new Point(e.X, e.Y));

						dockAreaUIElem.OnDragToolbarBegin(toolbar);

						this.ToolbarsManager.OnDragToolbarBegin(toolbar, dragOffset);

						return true;
					}
				}
			}

			return base.OnMouseDown(e, adjustableArea, ref captureMouseForElement);
		}

		/// <summary>
		/// Called when the left mouse button is released while the mouse pointer is over the element.
		/// </summary>
		/// <param name="e"><see cref="System.Windows.Forms.MouseEventArgs"/> instance containing the event data.</param>
		/// <returns>True if processing of the mouse event should be terminated and the element should not be checked </returns>
		/// <remarks>
		/// <p class="body">Overrides of this method are called regardless of the <see cref="MouseDownNotification"/> value.</p>
		/// </remarks>
		protected override bool OnMouseUp(System.Windows.Forms.MouseEventArgs e)
		{
			this.SaveMouseButton(e.Button);

			return base.OnMouseUp(e);
		}

		/// <summary>
		/// Returns the clipping region. This is useful for drawing elements that are not rectangular or for making "holes" in elements.
		/// Returns null if the clip region is same as the element's rectangle.
		/// </summary>
		public override Region Region
        {
            get
            {
                if (this.DrawRoundedCorners)
                {
                    Rectangle r = this.Rect;
                    Region region = base.Region;

                    GraphicsPath gp = new GraphicsPath();
					bool isMainMenu = this.ToolbarInternal.IsMainMenuBarInternal;

					if ( false == isMainMenu )
					{
						gp.AddPolygon(new Point[] { new Point(r.Left, r.Top + 1), new Point(r.Left + 0, r.Top + 0), new Point(r.Left + 1, r.Top + 0) });
						gp.CloseFigure();
					}

					if ( false == isMainMenu )
					{
						gp.AddPolygon(new Point[] { new Point(r.Right, r.Top + 0), new Point(r.Right - 1, r.Top + 0), new Point(r.Right, r.Top + 1) });
						gp.CloseFigure();
					}

					if ( false == isMainMenu || this.ToolbarInternal.IsVertical )
					{
						gp.AddPolygon(new Point[] { new Point(r.Right, r.Bottom), new Point(r.Right, r.Bottom - 2), new Point(r.Right - 3, r.Bottom) });
						gp.CloseFigure();
					}
					

					if ( this.ToolbarInternal.IsVertical )
					{
						gp.AddPolygon(new Point[] { new Point(r.Left, r.Bottom), new Point(r.Left, r.Bottom - 2), new Point(r.Left + 2 , r.Bottom) });
						gp.CloseFigure();
					}
					else if ( false == isMainMenu )
					{
						gp.AddPolygon(new Point[] { new Point(r.Left, r.Bottom), new Point(r.Left, r.Bottom - 3), new Point(r.Left + 3, r.Bottom) });
						gp.CloseFigure();
					}

                    region.Exclude(gp);
                    gp.Dispose();

                    return region;
                }
                else
                    return base.Region;
            }
        }

		/// <summary>
		/// Returns the <see cref="UIRole"/> for the element. (read-only)
		/// </summary>
		public override Infragistics.Win.AppStyling.UIRole UIRole 
        {
            get
            {
                UltraToolbarBase tb = this.ToolbarInternal;

                if (tb != null)
                    return tb.UIRole;
                else
                    return null;
            }
        }

		/// <summary>
		/// Determines if things like <i>OnMouseEnter</i>nd <i>OnMouseLeave</i>re supported
		/// </summary>
		/// <param name="inputType">the type of input</param>
		/// <param name="point">the point of the mouse measured in client coordinates. (may be <see cref="Point.Empty"/>)</param>
		/// <returns>True if the element wants notification of the itype of input</returns>
		protected override bool WantsInputNotification(UIElementInputType inputType, Point point)
		{
			return null != ToolbarInternal && !ToolbarInternal.PreventMouseInputNotification(inputType);
		}

       
        /// <summary>
        /// Handles positioning of the child elements.
        /// </summary>
        protected override void PositionChildElements()
        {
			Rectangle labelRect = new Rectangle(0, 0, 0, 0);
			
			Rectangle inflatedRect = this.RectInsideBorders;
			bool isVertical = this.ToolbarInternal.IsVertical;

			UltraToolbarBase.ToolAreaInformation info = UltraToolbarBase.ToolAreaInformation.FromToolbar(this.ToolbarInternal, this.Rect);

			Rectangle toolsRect = info.ToolArea;
			Point offset = info.FirstToolLocation;

			UIElementsCollection chiElements = this.ChildElements;

			// clear the cache - this is needed since we've moved some things out of the ChildElements
			// collection to use when the child elements are positioned (i.e. grab handle and nav area) -
			// this is needed because if the child elements call positionchildelements we may have old
			// ui elements in the collection to reuse
			this.childElementsCollection = null;

			// prepare the grabhandle element
			//
			if (this.ToolbarInternal.GrabHandleWidth > 0 && null != this.Toolbar)
			{
				GrabHandleUIElement grabHandleElement = (GrabHandleUIElement)UIElement.ExtractExistingElement(chiElements, typeof(GrabHandleUIElement), true);

				if (null == grabHandleElement)
					grabHandleElement = new GrabHandleUIElement(this, this.Toolbar, this.ultraToolbarsDockArea);
				else
					grabHandleElement.InitializeElement(this.Toolbar);

				grabHandleElement.Rect = info.GrabHandleArea;
				
				base.ChildElements.Add(grabHandleElement);
			}

            if (this.ToolbarInternal.NavigationToolbarRecentHistoryButtonWidth > 0)
			{
                NavigationToolbarRecentHistoryButtonUIElement navBackElement = (NavigationToolbarRecentHistoryButtonUIElement)UIElement.ExtractExistingElement(chiElements, typeof(NavigationToolbarRecentHistoryButtonUIElement), true);

				// create a new element if we need it
                if (null == navBackElement)
                    navBackElement = new NavigationToolbarRecentHistoryButtonUIElement(this);

				navBackElement.Rect = new Rectangle(info.NavigationToolbarRecentFilesButtonArea.X, info.NavigationToolbarRecentFilesButtonArea.Y, info.NavigationToolbarRecentFilesButtonArea.Width, info.NavigationToolbarRecentFilesButtonArea.Height);
				this.ChildElements.Add(navBackElement);
			}

			if (this.ToolbarInternal.NavigationToolbarButtonAreaWidth > 0)
			{
				NavigationToolbarButtonAreaUIElement navAreaElement = (NavigationToolbarButtonAreaUIElement)UIElement.ExtractExistingElement(chiElements, typeof(NavigationButtonAreaUIElement), true);

				// create a new element if we need it
				if (null == navAreaElement)
					navAreaElement = new NavigationToolbarButtonAreaUIElement(this);

				navAreaElement.Rect = new Rectangle(info.NavigationToolbarButtonArea.X, info.NavigationToolbarButtonArea.Y, info.NavigationToolbarButtonArea.Width, info.NavigationToolbarButtonArea.Height);

				this.ChildElements.Add(navAreaElement);
			}
			
			// get the spacing between the tools
			//
			int toolSpacing = this.ToolbarInternal.ToolSpacingResolved;

			bool isFloating = this.ultraToolbarsDockArea.DockedPosition == DockedPosition.Floating;

			// store the rows in a local variable so they are calculated only once
			UltraToolbarBase.ToolbarToolRow[] toolbarMetricRows = info.ToolbarMetrics.GetToolRows();

			if ( null != this.ToolbarInternal.TearawayToolOwnerInternal && 
				this.ToolbarInternal.TearawayToolOwnerInternal.IsControlContainer )
			{
				// this is a toolbar owned by a controlcontainertool so we don't need this
			}
			else if ( this.ToolbarInternal.IsVertical )
			{
				int spaceUnder = this.Rect.Width - info.ToolbarMetrics.Size.Height;

				if ( spaceUnder > 1 ) // in case there's one pixel extra
				{
					// we're diving by 2 so add the extra space back in
					//
					toolsRect.Width -= spaceUnder;
					toolsRect.X -= spaceUnder  / 2;
					offset.X -= spaceUnder  / 2;
				}
			}
			else
			{
				int totalExtraSpace = this.Rect.Height - info.ToolbarMetrics.Size.Height;

				if ( this.ToolbarInternal.NavigationToolbarButtonAreaHeight > 0
                    && toolbarMetricRows.Length == 1)
				{
					totalExtraSpace = this.Rect.Height -
                        toolbarMetricRows[0].Size.Height - 
						(this.ToolbarInternal.PaddingBottomResolved + this.ToolbarInternal.PaddingTopResolved);
					
				}

				if ( totalExtraSpace > 1 )
				{
					// we're diving by 2 so add the extra space back in
					//
					toolsRect.Height -= totalExtraSpace;
					toolsRect.Y += totalExtraSpace / 2;
					offset.Y += totalExtraSpace / 2;
				}
			}
            
            int startFlowPos = isVertical ? offset.Y : offset.X;
			int visibleToolActualCount = 0;

            // elements that have to be moved in a second pass (right aligned tools and those after them)
            List<UIElement> toolsNeedingAdjustments = new List<UIElement>(10);
            
            // iterate over all the rows (and break out if appropriate
			for (int iRow = 0; iRow < toolbarMetricRows.Length; iRow++)
			{
                // get the flow-pos for the current row
                if (isVertical)
                    offset.Y = startFlowPos;
                else
                    offset.X = startFlowPos;

				Size rowSize = toolbarMetricRows[iRow].Size;
                
                #region Add Separator if need be
				// add a line at the beginning of the row
				if ( toolbarMetricRows[iRow].NeedsHorizontalSeparator )
				{
					ToolSeparatorUIElement sep = (ToolSeparatorUIElement)UIElement.ExtractExistingElement(chiElements, typeof(ToolSeparatorUIElement), true);

					if ( null == sep )
						sep = new ToolSeparatorUIElement(this);

					sep.Initialize( isVertical, this.ToolbarsManager.StyleResolved);

					Rectangle sepRect = inflatedRect;

					if ( isVertical )
					{
						sepRect.X = offset.X - 6;
						sepRect.Y = offset.Y; 
						sepRect.Width = 6;
						sepRect.Height = toolsRect.Height - 2;
						offset.X -= 6;
					}
					else
					{
						sepRect.X = offset.X;
						sepRect.Y = offset.Y;
						sepRect.Width = toolsRect.Width - 2;
						sepRect.Height = 5;

						if (  this.ToolbarsManager.IsNonOffice2000Style )
							sepRect.Y += 1;

						offset.Y += 5;
					}

					sep.Rect = sepRect;
					this.ChildElements.Add(sep);
				}
                #endregion

				// create the element for each tool
				//
				ToolBase[] tools = toolbarMetricRows[iRow].GetTools();
                int bottomMostToolBottom = 0;
                
                toolsNeedingAdjustments.Clear();

                bool restrictWidth = this.ToolbarInternal.RestrictToolToToolbarWidth;

				// iterate over all the tools
				for (int iTool = 0; iTool < tools.Length; iTool++)
				{
					ToolBase tool = tools[iTool];
                    bottomMostToolBottom = Math.Max(bottomMostToolBottom, tool.Height);
					
                    // for regular tools, create ui elements for visible tools only
					if ( tool.VisibleResolved )
					{
						UIElement element;

						if (isVertical)
						{
							element = (UIElement)UIElement.ExtractExistingElement(chiElements, tool.GetVerticalToolbarUIElementType(), true, tool);
							element = tool.GetVerticalToolbarUIElement(this, element, tool.DrawAsActive, tool.IsPressed);
						}
						else
						{
							element = (UIElement)UIElement.ExtractExistingElement(chiElements, tool.GetToolbarUIElementType(), true, tool);
							element = tool.GetToolbarUIElement(this, element, tool.DrawAsActive, tool.IsPressed);
						}

						if ( null != element )
						{
							element.Enabled = tool.EnabledResolved;

							// add the additional spacing for the close window button
							if (tool is SystemActionTool && tool == ToolbarInternal.CloseWindowTool)
							{
								if (isVertical)
									offset.Y += 2;
								else
									offset.X += 2;
							}

							// set the rect on the newly created tool element
							if (0 == iTool)
							{
								if ( isVertical )
									labelRect.Y = offset.Y;
								else 
									labelRect.X = offset.X;
							}
							else
							{
								// add a separator if needed
								if ( tool.IsFirstInGroupResolved )
								{
									ToolSeparatorUIElement sep = (ToolSeparatorUIElement)UIElement.ExtractExistingElement(chiElements, typeof(ToolSeparatorUIElement), true);

									if ( null == sep )
										sep = new ToolSeparatorUIElement(this);

									sep.Initialize( !isVertical, this.ToolbarsManager.StyleResolved);

									Rectangle sepRect = inflatedRect;

									if ( isVertical )
									{
										sepRect.X = offset.X - (rowSize.Height + 1);
										sepRect.Y = offset.Y;
										sepRect.Width = rowSize.Height + 1;
										sepRect.Height = 5;
										offset.Y += 5;
									}
									else
									{
										sepRect.X = offset.X;
										sepRect.Y = offset.Y - 1;
										sepRect.Width = 6;
										sepRect.Height = rowSize.Height + 1;
										offset.X += 6;
									}

									sep.Rect = sepRect;

									this.ChildElements.Add(sep);

									// a separator before a right aligned tool (or after one) moves with it
									if (tool.AlignRightOnToolbar || toolsNeedingAdjustments.Count > 0)
										toolsNeedingAdjustments.Add(sep);
								}

								if (isVertical)
									labelRect.Y = offset.Y + toolSpacing;
								else
									labelRect.X = offset.X + toolSpacing;
							}

							int wid = tool.WidthResolved;

							if ( isVertical )
							{
                                // Restrict the width of the tool to the height of the toolbar
                                // itself (seems counter-intuitive, but the width and height
                                // are switched around when you get below all the proxy stuff
                                if (restrictWidth)
                                    wid = Math.Min(wid, info.ToolArea.Height);

                                labelRect.X = offset.X - rowSize.Height;

                                // make sure the quick customize element is as big as possible
                                if (tool is QuickCustomizeTool)
                                {
                                    labelRect.Y = inflatedRect.Bottom - wid;
                                    labelRect.X = inflatedRect.X;
                                    labelRect.Width = Math.Max(22, inflatedRect.Width);
                                }
                                else
                                {
                                    labelRect.Width = tool.Height;
                                }
                                labelRect.Height = wid;

								// the height of the tool is 22 so if the rowheight is higher than that we
								// should try to center it vertically on the toolbar
								//
								if ( labelRect.Width < rowSize.Height )
									labelRect.Offset( (rowSize.Height - labelRect.Width) / 2, 0);

								offset.Y = labelRect.Bottom;
							}
							else
							{
                                // Restrict the width of the tool to the width of the toolbar
                                // itself (seems counter-intuitive, but the width and height
                                // are switched around when you get below all the proxy stuff
                                if (restrictWidth)
                                    wid = Math.Min(wid, info.ToolArea.Width);

                                labelRect.Y = offset.Y;
                                labelRect.Width = wid;

                                // make sure the quick customize element is as big as possible
                                if (tool is QuickCustomizeTool)
                                {
                                    labelRect.X = inflatedRect.Right - wid;
                                    labelRect.Y = inflatedRect.Y;
                                    labelRect.Height = Math.Max(22, inflatedRect.Height);
                                }
                                else
                                {
                                    labelRect.Height = tool.Height;
                                }

								// the height of the tool is 22 so if the rowheight is higher than that we
								// should try to center it vertically on the toolbar
								//
								if ( labelRect.Height < rowSize.Height )
									labelRect.Offset( 0, (rowSize.Height - labelRect.Height) / 2);

								offset.X = labelRect.Right;
							}

							element.Rect = labelRect;

							this.ChildElements.Add(element);

						    if (tool.AlignRightOnToolbar || toolsNeedingAdjustments.Count > 0)
						        toolsNeedingAdjustments.Add(element);

							// increment the visible count
							//
							if ( !(tool is QuickCustomizeTool) )
								visibleToolActualCount++;
						}
					}
				}

				// handle pass #2
				//
				if ( toolsNeedingAdjustments.Count > 0 )
				{
					Size delta = Size.Empty;

					if ( isVertical )
					{
						if ( toolsRect.Bottom > offset.Y )
                            delta.Height = toolsRect.Bottom - offset.Y;
					}
					else
					{
						if ( toolsRect.Right > offset.X )
							delta.Width = toolsRect.Right - offset.X;
					}

					foreach ( UIElement element in toolsNeedingAdjustments)
						element.Offset( delta.Width, delta.Height, false); 
				}

				// check for the end of the flow.
				//
				if ( false == isFloating && 
                    ( false == this.ToolbarsManager.Customizing || (null != this.ToolbarsManager.CustomizeDialog && 
                      false == this.ToolbarsManager.CustomizeDialog.ExpandToolbarsToDisplayAllTools ) ) &&
					false == this.ToolbarInternal.WrapTools )
						break;
                
                // no need to wrap on a toolbar owned by a task pane toolbar
                if (this.ToolbarInternal.OwningTaskPaneToolbar != null)
                    break;
                
                // If the toolbar is flowing vertically, we need to move the offset so that 
				// layout continues horizontally
				if (isVertical)
					offset.X -= rowSize.Height;
				else
					offset.Y += rowSize.Height;                
			}


            // paint the open area if there are no visible tools and the toolbar customize mode is on
            //
            UltraToolbarBase toolbar = this.Toolbar ?? this.ToolbarInternal as NavigationToolbar as UltraToolbarBase;

            if (toolbar != null && visibleToolActualCount == 0 && this.ToolbarsManager.Customizing)
			{
				// create the empty element if there are no tools to display
				//
				EmptyToolbarToolUIElement emptyUIElement = (EmptyToolbarToolUIElement)UIElement.ExtractExistingElement(chiElements, typeof(EmptyToolbarToolUIElement), true);

				if ( null == emptyUIElement )
					emptyUIElement = new EmptyToolbarToolUIElement(this, toolbar);
				else
					emptyUIElement.InitializeElement( toolbar );

				if (isVertical)
				{
					labelRect.X = info.FirstToolLocation.X - 16;
					labelRect.Y = info.FirstToolLocation.Y;
				}
				else
				{
					labelRect.X = info.FirstToolLocation.X;
					labelRect.Y = info.FirstToolLocation.Y;
				}


				// make the width/height 16
				labelRect.Width = 16;

				if ( labelRect.Right > inflatedRect.Right )
					labelRect.Width = inflatedRect.Right - labelRect.X;
				else if (labelRect.Width < inflatedRect.Width)
				{
					if (isVertical)
						labelRect.X = inflatedRect.X + (inflatedRect.Width - labelRect.Width) / 2;
				}

				labelRect.Height = 16;

				if ( labelRect.Bottom > inflatedRect.Bottom )
					labelRect.Height = inflatedRect.Bottom - labelRect.Y;
				else if (labelRect.Height < inflatedRect.Height)
				{
					if (!isVertical)
						labelRect.Y = labelRect.Y + (inflatedRect.Height - labelRect.Height) / 2;
				}

				emptyUIElement.Rect = labelRect;
				this.ChildElements.Add(emptyUIElement);
			}
		}

		/// <summary>
		/// Returns the toolbar (if any) associated with this element.
		/// </summary>
        public UltraToolbar Toolbar
        {
            get
            {
                return this.PrimaryContext as UltraToolbar;
            }
        }

        /// <summary>
		/// Returns the <see cref="UltraToolbarsManager"/> instance associated with this element.
		/// </summary>
        public UltraToolbarsManager ToolbarsManager
        {
            get
            {
                return this.ToolbarInternal.ToolbarsManager;
            }
        }

        /// <summary>
        /// Returns the toolbar associated with this element.
        /// </summary>
        internal UltraToolbarBase ToolbarInternal
        {
            get
            {
                return this.PrimaryContext as UltraToolbarBase;
            }
        }

		/// <summary>
		/// Returns true if the edges should be rounded.
		/// </summary>
		private bool DrawRoundedCorners
		{
			get
			{
				// only draw rounded corners in the office 2003 and non-floating ui
				//
				UltraToolbar tb = this.Toolbar;

				if ( null == tb )
					return false;
				
				if ( null != tb.OwningTaskPaneToolbar )
					return false;

				if ( tb.DockedPosition == DockedPosition.Floating )
					return false;

				UltraToolbarsManager manager = tb.ToolbarsManager;
				
				if (null == manager)
					return false;

                if (null == manager.MSColors)
                    return false;

                ToolbarStyle style = manager.StyleResolved;
                
                // not in the vista ui
                if (style == ToolbarStyle.WindowsVista)
                    return false;

				return true;
			}
		}


		/// <summary>
		/// Reinitializes an existing element.
		/// </summary>
		/// <param name="toolbar">The  toolbar this element represents.</param>
		internal void InitializeElement(UltraToolbarBase toolbar)
		{
            this.PrimaryContext = toolbar;
		}

        internal void ProcessDoubleClick()
        {
            UltraToolbarsManager manager = this.ToolbarsManager;

			if (manager == null) return;

			UltraToolbar toolbar = this.Toolbar;

			// Don't treat the BumpedToolsToolbar like a regular toolbar for purposes of docking/undocking.
			if (null == toolbar || toolbar.IsBumpedToolsToolbar)
				return;
            
            if (null != toolbar.OwningTaskPaneToolbar)
				toolbar = toolbar.OwningTaskPaneToolbar;

			// Don't allow docking/undocking when manager isn't enabled
			// or toolbars are locked.	
			if (!manager.IsDesignMode)
			{
				if (!manager.Enabled || manager.LockToolbars ||
					(toolbar.DockedPosition != DockedPosition.Floating &&
					toolbar.SettingsResolved.AllowFloatingResolved == false))
					return;
			}

            manager.OnDragToolbarEnd();

			// Only docking or floating toolbars on a left double click.
			if ((this.lastMouseUpOrDownButton & MouseButtons.Left) == MouseButtons.Left)
			{
				if (toolbar.DockedPosition == DockedPosition.Floating)
				{
					if (toolbar.RestoreLastDockedPosition() || toolbar.SetNewDockedPosition())
					{
                        
						ToolbarModifiedEventArgs eTooltipModified = new ToolbarModifiedEventArgs(toolbar, ToolbarChangeType.Docked);
						manager.FireEvent(ToolbarEventIds.ToolbarModified, eTooltipModified);
					}
				}
				else
				{
                    toolbar.DockedPosition = DockedPosition.Floating;
					
					ToolbarModifiedEventArgs e = new ToolbarModifiedEventArgs(toolbar, ToolbarChangeType.Undocked);

					if (toolbar.FloatingLocation != Point.Empty)
					{
						FloatingToolbarWindowBase floatingWindow = manager.GetFloatingWindow(toolbar);
						if (floatingWindow != null) floatingWindow.Location = toolbar.FloatingLocation;
					}
					manager.FireEvent(ToolbarEventIds.ToolbarModified, e);
				}
			}
        }

        internal static Point GetToolbarDragOffset(UltraToolbar toolbarBeingDragged, UIElement toolbarElement, Point dragPoint)
        {
			if (toolbarBeingDragged.DockedPosition == DockedPosition.Floating)
				return new Point(Math.Max(20, toolbarBeingDragged.FloatingSize.Width / 2), 4 + toolbarBeingDragged.ToolbarsManager.FloatingToolbarCaptionHeight / 2);
            
            if (toolbarBeingDragged.IsVertical)
            {
                Size floatingSize = toolbarBeingDragged.CalculateFloatingWindowSize();

                return new Point(floatingSize.Width / 2,
                    Math.Min(toolbarBeingDragged.ToolbarsManager.FloatingToolbarCaptionHeight / 2, dragPoint.Y - toolbarElement.Rect.Y));
            }
            else
            {
                if (toolbarBeingDragged.SettingsResolved.FillEntireRowResolved)
                {
                    Size floatingSize = toolbarBeingDragged.CalculateFloatingWindowSize();

                    floatingSize.Width = Math.Max(10, floatingSize.Width);

                    return new Point(Math.Min(floatingSize.Width, (dragPoint.X - toolbarElement.Rect.X) * floatingSize.Width / Math.Max(1, toolbarElement.Rect.Width)),
                        dragPoint.Y - toolbarElement.Rect.Y);
                }
				else
				{
	                return new Point(dragPoint.X - toolbarElement.Rect.X, dragPoint.Y - toolbarElement.Rect.Y);
				}
            }
        }

		private void SaveMouseButton(MouseButtons mouseButtons)
		{
			this.lastMouseUpOrDownButton = MouseButtons.None;

			if ((mouseButtons & MouseButtons.Left) == MouseButtons.Left)
				this.lastMouseUpOrDownButton |= MouseButtons.Left;

			if ((mouseButtons & MouseButtons.Right) == MouseButtons.Right)
				this.lastMouseUpOrDownButton |= MouseButtons.Right;
		}
    }

}
