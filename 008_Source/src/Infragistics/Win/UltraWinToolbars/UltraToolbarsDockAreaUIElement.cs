using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;

using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinToolbars.Design;
using Infragistics.Win.AppStyling;
using Infragistics.Win.AppStyling.Runtime;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// UIElement for the Dockarea.
	/// </summary>
	public class UltraToolbarsDockAreaUIElement : ControlUIElementBase
	{
		private const int HTLEFT = 10;
		private const int HTRIGHT = 11;
		private const int HTTOP = 12;
		private const int HTTOPLEFT = 13;
		private const int HTTOPRIGHT = 14;
		private const int HTBOTTOM = 15;
		private const int HTBOTTOMLEFT = 16;
		private const int HTBOTTOMRIGHT = 17;

		private UltraToolbarsDockArea ultraToolbarsDockArea;

		private UltraToolbar toolbarBeingDragged;

		private bool isPopupArea;

		private UltraToolbarsDockAreaResizeUIElement[] resizeAreas;
		/// <summary>
		/// Creates a new element for the specified dock area.
		/// </summary>
		/// <param name="ultraToolbarsDockArea">The dock area that owns the element.</param>
		/// <param name="isPopupArea">True if the dock area is a popup area.</param>
		internal UltraToolbarsDockAreaUIElement(UltraToolbarsDockArea ultraToolbarsDockArea, bool isPopupArea)
			: base(ultraToolbarsDockArea, ultraToolbarsDockArea.ToolbarsManager)
		{
			this.ultraToolbarsDockArea = ultraToolbarsDockArea;
			this.isPopupArea = isPopupArea;
		}

		/// <summary>Translates the specified point into co-ordinates appropriate for hit-testing the current element.</summary>
		/// <param name="clientPt">Co-ordinates of the point, relative to the control.</param>
		/// <returns>The translated co-ordinates.</returns>
		protected override Point AdjustMousePosition(Point clientPt)
		{
			if (this.ultraToolbarsDockArea.IsRibbonVisibleInDockArea &&
				this.ToolbarsManager != null &&
				this.ToolbarsManager.CurrentFormWindowState == FormWindowState.Maximized &&
				this.ToolbarsManager.Ribbon.QuickAccessToolbar.Location == QuickAccessToolbarLocation.Above)
			{
				int verticalAdjustment = this.ToolbarsManager.Ribbon.Metrics.CaptionAreaPaddingTopResolved;

				// check for points that are above the ribbon tabs
				if (clientPt.Y < 2 + verticalAdjustment)
				{
					// perform our element-from-point hittest logic
					UIElement element = this.ElementFromPoint(clientPt, false, UIElementInputType.Mouse);

					// if the point is over our qat top element, adjust the point
					if (element is QatTopAreaUIElement)
						clientPt.Y = 2 + verticalAdjustment;
				}
			}

			return clientPt;
		}

		/// <summary>
		/// Overridden. Draws the background color of this item.
		/// </summary>
		/// <param name="drawParams"></param>
		protected override void DrawBackColor(ref UIElementDrawParams drawParams)
		{
			if (!ToolbarsManagerUtilities.DrawRegionedAreaForGlass(
				this.ultraToolbarsDockArea,
				this,
				ref drawParams))
				base.DrawBackColor(ref drawParams);
		}

		/// <summary>
		/// Overridden. Draws the background image of this item.
		/// </summary>
		/// <param name="drawParams"></param>
		protected override void DrawImageBackground(ref UIElementDrawParams drawParams)
		{
			if (!ToolbarsManagerUtilities.DrawRegionedBackgroundImageForGlass(
				this.ultraToolbarsDockArea,
				this,
				ref drawParams))
				base.DrawImageBackground(ref drawParams);
		}

		/// <summary>
		/// Returns the style of border that is drawn around the borders of the docked area.
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get { return UIElementBorderStyle.None; }
		}

		/// <summary>
		/// Overriden.  Returns a guesstimate of how many child elements there will be at form load time.
		/// </summary>
		protected override int ChildElementArrayCapacity
		{
			get
			{
				return 5;
			}
		}

		/// <summary>
		/// Gets the default ToolTipDisplayStyle
		/// </summary>
		protected override ToolTipDisplayStyle DefaultToolTipDisplayStyle
		{
			get
			{
				if (this.ToolbarsManager != null &&
					this.ToolbarsManager.StyleResolved == ToolbarStyle.Office2007)
					return ToolTipDisplayStyle.Office2007;

				return base.DefaultToolTipDisplayStyle;
			}
		}

		/// <summary>
		/// Method that allows a UIElement to specify the glyph that should be used for the specified glyph type.
		/// <returns>True to specify that this element reports overriden glyph; otherwise, false.</returns>
		/// <param name="glyphType">The type of glyph for which to look up an overriden style glyph.</param>
		/// <param name="glyphInfo">The GlyphInfo object (passed by reference), that is set to the overriden style.</param>
		/// </summary>
		/// <remarks>
		/// <para class="body">The return value is used to determine which overridable glyph we should use, and whether 
		/// we should use the style-specific glyph or the glyph from <see cref="P:Infragistics.Win.UIElement.ResolveAppearance(Infragistics.Win.AppearanceData&amp;,Infragistics.Win.AppearancePropFlags&amp;):ResolveAppearance"/>.
		/// </para>
		/// </remarks>
		protected override bool GetGlyphInfo(GlyphType glyphType, out GlyphInfoBase glyphInfo)
		{
			// First get the appropriate glyph infos based on the component and ui roles.
			ComponentRole component = this.ComponentRole;
			if (component != null)
			{
				ResolutionOrderInfo info = component.GetResolutionOrderInfo();
				if (info.UseStyleBefore || info.UseStyleAfter)
				{
					switch (glyphType)
					{
						case GlyphType.CheckBox:
							glyphInfo = component.CheckBoxGlyphInfo;
							break;

						case GlyphType.RadioButton:
							glyphInfo = component.RadioButtonGlyphInfo;
							break;

						default:
							glyphInfo = null;
							break;
					}

					if (glyphInfo != null)
						return true;
				}
			}

			switch (this.ToolbarsManager.StyleResolved)
			{
				case ToolbarStyle.Office2007:
					switch (glyphType)
					{
						case GlyphType.CheckBox:
							glyphInfo = UIElementDrawParams.Office2007CheckBoxGlyphInfo;
							break;
						case GlyphType.RadioButton:
							glyphInfo = UIElementDrawParams.Office2007RadioButtonGlyphInfo;
							break;
						default:
							glyphInfo = null;
							break;
					}

					break;

				case ToolbarStyle.ScenicRibbon:
					switch (glyphType)
					{
						case GlyphType.CheckBox:
							glyphInfo = UIElementDrawParams.ScenicRibbonCheckBoxGlyphInfo;
							break;
						case GlyphType.RadioButton:
							glyphInfo = UIElementDrawParams.ScenicRibbonRadioButtonGlyphInfo;
							break;
						default:
							glyphInfo = null;
							break;
					}

					break;

				default:
					glyphInfo = null;
					break;
			}

			return (null != glyphInfo);
		}
		/// <summary>
		/// Initalizes the appearance.
		/// </summary>
		/// <param name="appearance"></param>
		/// <param name="requestedProps"></param>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{

			UltraToolbarsManager manager = this.ToolbarsManager;
			if (manager == null)
				return;

			manager.ResolveDockAreaAppearance(ultraToolbarsDockArea, ref appearance, ref requestedProps);
		}

		/// <summary>
		/// Invoked after drawing of this element has completed.
		/// </summary>
		/// <param name="drawParams">The drawing parameters used to draw the UIElement, structure's Element and Context properties are set to this UIElement.</param>
		/// <remarks>
		/// <p class="body">You must override this method to perform drawing of the element after its <see cref="UIElement"/> child class has been drawn.</p>
		/// <p class="note"><b>Note:</b> To avoid flicker use appropriate buffering hints, such as <see cref="Infragistics.Win.IParentUIElement"/> and/or <see cref="Infragistics.Win.IDoubleBufferedBorderUIElement"/> or specify double buffering on the containing control.</p>
		/// </remarks>
		protected override void OnAfterDraw(ref UIElementDrawParams drawParams)
		{
			if (this.ToolbarsManager != null && this.ToolbarsManager.Customizing && this.ToolbarsManager.ToolBeingResized != null)
			{
				this.ToolbarsManager.OnDrawToolResizeRect(this.Control, ref drawParams);
			}
		}
		
		/// <summary>
		/// Notifies the element that graphical layout is invalid because the capture that the element has
		/// taken was aborted because the control it is based upon was disabled or removed from the message
		/// filter due to the tree it belongs to being disposed. Elements must override this to reset their
		/// state in a manner that forcefully terminates capture.
		/// </summary>
		protected override void OnCaptureAborted()
		{
			if (this.toolbarBeingDragged != null 
				&& this.ToolbarsManager != null &&
				this.ToolbarsManager.IsToolbarBeingDragged(this.toolbarBeingDragged))
				this.ToolbarsManager.OnDragToolbarEnd();

			this.toolbarBeingDragged = null;

			if (this.ToolbarsManager != null && this.ToolbarsManager.Customizing)
			{
				if (this.ToolbarsManager.ToolBeingDragged != null)
					this.ToolbarsManager.OnDragToolEnd();
				if (this.ToolbarsManager.ToolBeingResized != null)
					this.ToolbarsManager.OnResizeToolEnd();
			}

			base.OnCaptureAborted();
		}

		/// <summary>
		/// Handles the mouse entering the bounds of this element.
		/// </summary>
		/// <remarks><para class="body">If UseMouseHoverState is set to true, then this method will set the mouseHoverValue field to true and dirty the element. Override this to perform any custom handling you wish to.</para></remarks>
		protected override void OnMouseEnter()
		{
			if (this.ToolbarsManager == null)
				return;

			if (this.ToolbarsManager.Customizing)
				return;

			// when the mouse enters a floating area holding a single toolbar, keep an open
			// quick customize menu of one of its root toolbars from closing up
			if (this.ultraToolbarsDockArea.DockedPosition == DockedPosition.Floating &&
				this.ultraToolbarsDockArea.DockRows.Count == 1 &&
				this.ultraToolbarsDockArea.DockRows[0].Toolbars.Count == 1)
			{
				// there should be only 1 toolbar
				UltraToolbarBase toolbar = this.ultraToolbarsDockArea.DockRows[0].Toolbars[0];

				if (toolbar != null && toolbar.RootToolbars != null)
				{
					foreach (UltraToolbarBase root in toolbar.RootToolbars)
					{
						if (root != null && root.QuickCustomizeTool != null && root.QuickCustomizeTool.IsOpen)
						{
							this.ToolbarsManager.DropdownCloseupManager.CancelPendingCloseup(root.QuickCustomizeTool.MenuAgent);
							break;
						}
					}
				}
			}

			base.OnMouseEnter();
		}

		/// <summary>
		/// Processes MouseMove messages.
		/// </summary>
		/// <param name="e">Event arguments.</param>
		protected override void OnMouseMove(MouseEventArgs e)
		{
			if (this.toolbarBeingDragged != null && this.ToolbarsManager != null && 
				this.ToolbarsManager.IsToolbarBeingDragged(this.toolbarBeingDragged))
			{
				if (this.ControlElement.ElementWithMouseCapture == this)
				{	
					this.ToolbarsManager.OnDragToolbarMove();
				}
				else
				{
					this.ToolbarsManager.OnDragToolbarEnd();
				}
			}
			else 
				this.toolbarBeingDragged = null;
		}

		/// <summary>
		/// Called when mouse is up and the capture has left the element.
		/// </summary>
		/// <param name="e">Event arguments.</param>
		/// <returns>True if event is to be consumed and not be sent to the control, otherwise false.</returns>
		/// <remarks>
		/// <p class="body">Override this method if you need to handle MouseUp to determine the action taken when the mouse is up after capture has left the element. The Button property of the MouseEventArgs indicates the mouse button that was released.</p>
		/// <p class="note"><b>Note:</b></p>In order for OnMouseUp to be called, the element must have already received one <see cref="UIElement.OnMouseDown"/> message.
		/// </remarks>
		protected override bool OnMouseUp(MouseEventArgs e)
		{
			// When dragging a docked toolbar, it was remaining retracted when we do in fact have
			// focus. This was happening b/c we were not handling the mouseup message that was 
			// happening after that we released the capture.
			//
			if (this.toolbarBeingDragged != null && this.ToolbarsManager != null && 
				this.ToolbarsManager.IsToolbarBeingDragged(this.toolbarBeingDragged))
			{
				this.ToolbarsManager.OnDragToolbarEnd();
			}

			this.toolbarBeingDragged = null;
			return base.OnMouseUp(e);
		}
		/// <summary>
		/// Called prior to processesing the MouseDown event
		/// </summary>
		/// <param name="msgInfo"></param>
		/// <returns>True to indicate the event has been consumed and should be ignored.</returns>
		protected override bool OnPreMouseDown(ref MouseMessageInfo msgInfo)
		{
			if (this.ToolbarsManager.IsDesignMode)
				this.ToolbarsManager.EnsureComponentIsSelectedInDesigner();

			// check for right click
			if ((msgInfo.Buttons & MouseButtons.Right) == MouseButtons.Right)
			{
				if (this.ToolbarsManager.Customizing && this.ToolbarsManager.CustomizeDialog.ShouldDisplayToolbarList)
				{
					Point p = new Point(msgInfo.X, msgInfo.Y);
					Point screenPt = this.Control.PointToScreen(p);

					this.ToolbarsManager.CustomizeDialog.DisplayToolbarList(screenPt);

					return true;
				}
				// only handle the rclick if we are not in customize mode (at runtime)
				else 
				{
					if (!this.ToolbarsManager.Customizing && !this.ToolbarsManager.IsDesignMode && this.ToolbarsManager.Enabled)
					{
						// Honor the OnlyShowToolbarListForTools for the QatQuickCustomizeTool when
						// invoked from the drop down arrow. However, when that tool bumps tools,
						// we want to honor the toolbar list request anyway.
						Point p = new Point(msgInfo.X, msgInfo.Y);

						UIElement uiElement = this.ElementFromPoint(p, false, UIElementInputType.RightMouseDown);
						ToolBase toolUnderMouse = uiElement == null ? null : uiElement.GetContext(typeof(ToolBase)) as ToolBase;

						QatQuickCustomizeTool quick = toolUnderMouse as QatQuickCustomizeTool;

						if (quick != null && quick.Toolbar != null && !quick.Toolbar.ToolsHaveBeenBumped)
							return false;

						bool show = (toolUnderMouse != null || !this.ultraToolbarsDockArea.OnlyShowToolbarListForTools);

						// In order to display the mdi child list for the mdi parent main menu bar,
						// we don't want to not display it if OnlyShowToolbarListForTools is true.
						// 
						if ( null != this.ultraToolbarsDockArea.OwningMenuAgent && this.ultraToolbarsDockArea.OwningMenuAgent is RibbonMenuAgentBase )
							show = true;

						// If the tool is in edit, then show the context menu.
						if ( null != toolUnderMouse && toolUnderMouse.IsToolInEditMode )
							show = false;

						// Do not display the toolbar list when right clicking over the title bar.
						//
						if (null != uiElement && uiElement.GetAncestor(typeof(RibbonCaptionButtonUIElement)) != null)
							show = false;

						if (null != uiElement)
						{
							UltraToolbarBase toolbar = uiElement.GetContext(typeof(UltraToolbarBase)) as UltraToolbarBase;

							if (toolbar is MdiParentMainMenuBar)
								show = false;
						}

						if (show)
						{
							if (null == toolUnderMouse && null != uiElement)
							{
								RibbonGroupCaptionAreaUIElement groupCaption = uiElement.GetAncestor(typeof(RibbonGroupCaptionAreaUIElement)) as RibbonGroupCaptionAreaUIElement;
								RibbonGroup group = null != groupCaption ? groupCaption.Group : null;

								if (null == group)
								{
									// The right-clicking of the QAT group did not display the expand group above the ribbon
									// option. This is because the exclusion to always display that/auto-hide behaviors in
									// Office2007 requires that the tool used to display the list be on a toolbar that does not
									// support drawing tool select borders. The QAT supports that so we would not show that/auto-hide.
									// To handle this we'll attempt to navigate to the parent popup tool of the group.
									//
									RibbonGroupButtonUIElement groupElement = uiElement.GetAncestor(typeof(RibbonGroupButtonUIElement)) as RibbonGroupButtonUIElement;
	
									group = null != groupElement ? groupElement.Group : null;
								}

								// The custom group options are attached to the popup so we
								// should use the owning popup tool so that the list of groups
								// is the same for groups on the qat as for groups on a tab.
								//
								if (null != group && null == group.OwningPopupTool)
								{
									toolUnderMouse = group.GetRootPopupTool();
								}
								else if (null != group && null != group.UnderlyingGroup)
								{
									// For a group on the Qat, use the root popup tool of the
									// group it was created from.
									//
									toolUnderMouse = group.UnderlyingGroup.GetRootPopupTool();
								}
							}
							
							this.ultraToolbarsDockArea.ToolbarsManager.ShowToolbarListPopup(this.Control.PointToScreen(p), toolUnderMouse, this.Control);

							return true;
						}
					}
				}
			}

			return base.OnPreMouseDown(ref msgInfo);
		}
		/// <summary>
		/// Returns the object that supplies role based settings when the element is resolving its appearance or performing drawing.
		/// </summary>
		public override UIRole UIRole
		{
			get
			{
				if (ultraToolbarsDockArea == null)
					return null;

				return this.ultraToolbarsDockArea.UIRole;
			} 
		}

		/// <summary>
		/// Positions the UIElement's "ChildElements" element collection.
		/// </summary>
		/// <remarks>Abstract UIElements should override this method to deal out their "ChildElements" collection given the position and dimensions of the element (defined by it's "Rect").</remarks>
		protected override void PositionChildElements()
		{
			if (ultraToolbarsDockArea.DockedPosition == DockedPosition.Floating)
			{
				this.PositionChildElementsFloating();
				return;
			}

			Rectangle child = new Rectangle(0,0,0,0);
			UIElementsCollection children = this.ChildElements;
			this.childElementsCollection = null;
			Rectangle outlineRect = this.RectInsideBorders;

			UltraToolbarsManager manager = null != this.ToolbarsManager ? this.ToolbarsManager.MdiParentManagerInternal : null;

			bool isRoundedManager = false;
			if (null == manager || (!manager.IsFormRounded && ToolbarsManager.IsFormRounded))
				manager = ToolbarsManager;

			// Draw border elements
			if (null != manager && manager.IsFormRounded)
			{
				if (ultraToolbarsDockArea.ContainsResizingArea ||
					ultraToolbarsDockArea.DockedPosition == DockedPosition.Top)
				{
					isRoundedManager = true;

					const int RESIZE_AREA = 8;
					UltraToolbarsDockArea bottom = ToolbarsManager.GetDockAreas()[1];

					switch (ultraToolbarsDockArea.DockedPosition)
					{
						case DockedPosition.Left:
							{
								int borderWidth = ToolbarsManager.RoundedFormBorderWidth;

								this.InitBorderElement(0, HTLEFT, new Rectangle(outlineRect.X, outlineRect.Y, borderWidth, outlineRect.Height));

								if (null != bottom && bottom.IsOutermostDockArea &&
									bottom.Size.Height == borderWidth)
								{
									// scale the bottom-left corner.
									this.InitBorderElement(1, HTBOTTOMLEFT, new Rectangle(outlineRect.X, outlineRect.Bottom + borderWidth - RESIZE_AREA, RESIZE_AREA, RESIZE_AREA));
								}
								else
								{
									UnInitBorderElement(1);
								}

								outlineRect.X += borderWidth;
								outlineRect.Width -= borderWidth;
							}
							break;

						case DockedPosition.Right:
							{
								int borderWidth = ToolbarsManager.RoundedFormBorderWidth;

								this.InitBorderElement(0, HTRIGHT, new Rectangle(outlineRect.Right - borderWidth, outlineRect.Y, borderWidth, outlineRect.Height));

								if (null != bottom && bottom.IsOutermostDockArea &&
									bottom.Size.Height == borderWidth)
								{
									// Scale the bottom-right corner.
									this.InitBorderElement(1, HTBOTTOMRIGHT, new Rectangle(outlineRect.Right - RESIZE_AREA, outlineRect.Bottom + borderWidth - RESIZE_AREA, RESIZE_AREA, RESIZE_AREA));
								}
								else
								{
									UnInitBorderElement(1);
								}

								outlineRect.Width -= borderWidth;														
							}
							break;

						case DockedPosition.Top:
						case DockedPosition.Bottom:
							{
								UltraToolbarsDockArea left = manager.GetValidDockArea(DockedPosition.Left);
								UltraToolbarsDockArea right = manager.GetValidDockArea(DockedPosition.Right);
								bool isResizableLeft = null != left && left.ContainsResizingArea;
								bool isResizableRight = null != right && right.ContainsResizingArea;

								int borderWidth = ToolbarsManager.RoundedFormBorderWidth;

								if (ultraToolbarsDockArea.DockedPosition == DockedPosition.Top)
								{
									int topBorderHeight = this.ToolbarsManager.HasGlassArea ? 4 : borderWidth;

									this.InitBorderElement(0, HTTOP, new Rectangle(outlineRect.X, outlineRect.Top, outlineRect.Width, topBorderHeight));

									int resizeArea = RESIZE_AREA;

									// scale the top-left corner.
									if (isResizableLeft)
										InitBorderElement(3, HTTOPLEFT, new Rectangle(outlineRect.X, outlineRect.Y, resizeArea, resizeArea));
									else
										UnInitBorderElement(3);

									// scale the top-right corner.
									if (isResizableRight)
										InitBorderElement(4, HTTOPRIGHT, new Rectangle(outlineRect.Right - RESIZE_AREA, outlineRect.Y, RESIZE_AREA, RESIZE_AREA));
									else
										UnInitBorderElement(4);
								}
								else
								{
									if (this.ToolbarsManager.ShouldIncludeResizeArea(DockedPosition.Bottom))
									{
										// Scale the bottom.
										InitBorderElement(0, HTBOTTOM, new Rectangle(outlineRect.X, outlineRect.Bottom - borderWidth, outlineRect.Width, borderWidth));
									}
									else
									{
										UnInitBorderElement(0);
									}

									// Scale the bottom-left corner.
									if (isResizableLeft)
										InitBorderElement(3, HTBOTTOMLEFT, new Rectangle(outlineRect.X, outlineRect.Bottom - RESIZE_AREA, RESIZE_AREA, RESIZE_AREA));
									else
										UnInitBorderElement(3);

									// Scale the bottom-right corner.
									if (isResizableRight)
										InitBorderElement(4, HTBOTTOMRIGHT, new Rectangle(outlineRect.Right - RESIZE_AREA, outlineRect.Bottom - RESIZE_AREA, RESIZE_AREA, RESIZE_AREA));
									else
										UnInitBorderElement(4);
								}

								if (ultraToolbarsDockArea.DockedPosition != DockedPosition.Top
                                    && bottom.Size.Height <= borderWidth)
								{
									UnInitBorderElement(1);
									UnInitBorderElement(2);
								}
								else
								{
									// Scale the left.
									if (isResizableLeft)
										this.InitBorderElement(1, HTLEFT, new Rectangle(outlineRect.X, outlineRect.Y, borderWidth, outlineRect.Height));
									else
										UnInitBorderElement(1);

									// Scale the right.
									if (isResizableRight)
										InitBorderElement(2, HTRIGHT, new Rectangle(outlineRect.Right - borderWidth, outlineRect.Y, borderWidth, outlineRect.Height));
									else
										UnInitBorderElement(2);
								}


								if (isResizableLeft)
								{
									outlineRect.Width -= borderWidth;
									outlineRect.X += borderWidth;
								}

								if (isResizableRight)
								{
									outlineRect.Width -= borderWidth;
								}


								if (DockedPosition.Bottom == ultraToolbarsDockArea.DockedPosition && this.ToolbarsManager.ShouldIncludeResizeArea(DockedPosition.Bottom))
									outlineRect.Height -= borderWidth;
							}
							break;
					}
				}
				else 
				{
					// Unscale any resizing areas.
					if (resizeAreas != null)
					{
						for (int i = 0, count = resizeAreas.Length; i < count; i++)
							UnInitBorderElement(i);
					}

					DockedPosition dockedPosition = ultraToolbarsDockArea.DockedPosition;

					int borderWidth = ToolbarsManager.RoundedFormBorderWidth;

					// Scale each side intersecting a resizeable area.
					if ( dockedPosition == DockedPosition.Top ||
						( dockedPosition == DockedPosition.Bottom && this.ultraToolbarsDockArea.Size.Height > borderWidth ) )
					{
						// Scale the left and right if they are resizeable.
						UltraToolbarsDockArea left = ToolbarsManager.GetValidDockArea(DockedPosition.Left);

						if (left != null && left.ContainsResizingArea)
						{
							InitBorderElement(1, HTLEFT, new Rectangle(outlineRect.X, outlineRect.Y, borderWidth, outlineRect.Height));

							outlineRect.Width -= borderWidth;
							outlineRect.X += borderWidth;	
						}
						else
						{
							UnInitBorderElement(1);
						}

						UltraToolbarsDockArea right = ToolbarsManager.GetValidDockArea(DockedPosition.Right);

						if (right != null && right.ContainsResizingArea)
						{
							InitBorderElement(2, HTRIGHT, new Rectangle(outlineRect.Right - borderWidth, outlineRect.Y, borderWidth, outlineRect.Height));
							
							outlineRect.Width -= borderWidth;
						}
						else
						{
							UnInitBorderElement(2);
						}
					}
				}
			}

			// Draw the Ribbon if necessary
			if (isRoundedManager || (null != ToolbarsManager && ToolbarsManager.HasRibbon && ToolbarsManager.Ribbon.VisibleResolved))
			{
				if (DockedPosition.Top == ultraToolbarsDockArea.DockedPosition)
				{
					RibbonAreaUIElement ribbonArea = Infragistics.Win.UIElement.ExtractExistingElement(children, typeof(RibbonAreaUIElement), true) as RibbonAreaUIElement;

					if (null == ribbonArea)
						ribbonArea = new RibbonAreaUIElement(this);

					Rectangle rect = outlineRect;

					rect.X = this.RectInsideBorders.X;
					rect.Width = this.RectInsideBorders.Width;
					rect.Height = Math.Min(rect.Height, ToolbarsManager.Ribbon.Metrics.RibbonHeight);
					ribbonArea.Rect = rect;

					this.ChildElements.Add(ribbonArea);

					// Adjust the outline rectangle
					// 
					outlineRect.Y += rect.Height;
					outlineRect.Height -= rect.Height;
				}
			}

			// Draw the navigation toolbar.
			// 
			if (null != ToolbarsManager && ToolbarsManager.HasNavigationToolbar && ToolbarsManager.NavigationToolbar.VisibleResolved
				&& DockedPosition.Top == ultraToolbarsDockArea.DockedPosition)
			{
				NavigationToolbarUIElement navigationElement = Infragistics.Win.UIElement.ExtractExistingElement(children, typeof(NavigationToolbarUIElement), true) as NavigationToolbarUIElement;

				if (null == navigationElement)
					navigationElement = new NavigationToolbarUIElement(this, ToolbarsManager.NavigationToolbar, ultraToolbarsDockArea);

				Rectangle navigationRect = outlineRect;

				navigationRect.X = this.RectInsideBorders.X;
				navigationRect.Width = this.RectInsideBorders.Width;
				navigationRect.Height = Math.Min(navigationRect.Height, ToolbarsManager.NavigationToolbar.Height);
				navigationElement.Rect = navigationRect;

				this.ChildElements.Add(navigationElement);

				// Adjust the outline rectangle
				// 
				outlineRect.Y += navigationRect.Height;
				outlineRect.Height -= navigationRect.Height;
			}

			if ( this.ultraToolbarsDockArea.IsMdiParentMenuBarInDockArea )
			{
				MdiParentMainMenuBar toolbar = ultraToolbarsDockArea.ToolbarsManager.MdiParentMainMenuBar;

				ToolbarUIElement tUIElem = Infragistics.Win.UIElement.ExtractExistingElement(
					children, typeof( ToolbarUIElement ), true, toolbar ) as ToolbarUIElement;

				if ( tUIElem == null )
					tUIElem = new ToolbarUIElement( this, toolbar, this.ultraToolbarsDockArea );

				Rectangle childRect = outlineRect;
				childRect.Height = Math.Min(childRect.Height, toolbar.Height);
				tUIElem.Rect = childRect;

				// There should only be one MdiParentMainMenuBar so we do not need to check for duplicates here
				this.ChildElements.Add(tUIElem);

				// Adjust the outline rectangle
				// 
				outlineRect.Y += childRect.Height;
				outlineRect.Height -= childRect.Height;
			}

			int begin;
			switch (ultraToolbarsDockArea.DockedPosition)
			{
				case DockedPosition.Right: begin = outlineRect.Right; break;
				case DockedPosition.Left: begin = outlineRect.Left; break;
				case DockedPosition.Bottom: begin = outlineRect.Bottom; break;
				default:
				case DockedPosition.Top: begin = outlineRect.Top; break;
			}

			foreach (DockRow dr in ultraToolbarsDockArea.DockRows)
			{
				// We need to also offset by the padding.
				// 
				int rowPadding = dr.Padding;
				// Make sure the padding is rounded up per low color mode
				int padding = null != ToolbarsManager.MSColors ? ( rowPadding + 1 ) / 2 : rowPadding;

				int toolbarHeight = dr.CachedLogicalHeight;
				if ( 0 == toolbarHeight )
					continue;

				Rectangle[] positions = dr.CachedToolbarPositions;

				bool hasBumpedToolInLastRow = false;
				for (int i = 0; i < dr.Toolbars.Count; i++)
				{
					toolbarHeight = positions[i].Height;

					UltraToolbarBase toolbar = dr.Toolbars[i];

					if (toolbar.VisibleResolved == false)
						continue;

					hasBumpedToolInLastRow = toolbar.ToolsHaveBeenBumped;
					bool isCurrentLastInRow = hasBumpedToolInLastRow 
						&& ( i == dr.Toolbars.Count - 1 || positions[i].Y != positions[i+1].Y )
						// We shouldn't reset the toolbar sizes if the tool shouldn't fill the entire row.
						// 
						&& !toolbar.FillEntireRowResolved;

					Infragistics.Win.UIElement element;

					if (toolbar is UltraTaskPaneToolbar)
					{
						element = (TaskPaneToolbarUIElement)Infragistics.Win.UIElement.ExtractExistingElement(children, typeof(TaskPaneToolbarUIElement), true);

						// try to see if we have an element for this toolbar
						if (null == element)
 							element = new TaskPaneToolbarUIElement(this, toolbar as UltraTaskPaneToolbar, ultraToolbarsDockArea);
						else
							((TaskPaneToolbarUIElement)element).InitializeElement(toolbar as UltraTaskPaneToolbar);
					}
					else
					{
						element = (ToolbarUIElement)Infragistics.Win.UIElement.ExtractExistingElement(children, typeof(ToolbarUIElement), true);

						// try to see if we have an element for this toolbar
						if (null == element)
							element = new ToolbarUIElement(this, toolbar, ultraToolbarsDockArea);
						else
							((ToolbarUIElement)element).InitializeElement(toolbar);
					}

					// set the element's rect
					int fill;
					if (IsVertical)
						fill = outlineRect.Y;
					else
						fill = outlineRect.X;

					// Initialize the to the whole length by default and only modify it in case FillEntireRow
					// is false.
					// 
					int len;
					if ( toolbar.FillEntireRowResolved )
					{
                        if (IsVertical)
                            len = outlineRect.Height;
                        else
                            len = outlineRect.Width;
					} 
					else 
					{
						fill += positions[i].X;
						len = positions[i].Width;
					}

					if (IsVertical)
					{
						child.Width = toolbarHeight;
						child.Height = len;
                        if (isCurrentLastInRow || child.Height > outlineRect.Height)
                            child.Height = outlineRect.Bottom - fill;
					}
					else 
					{
						child.Width = len;
						child.Height = toolbarHeight;
                        if (isCurrentLastInRow || child.Width > outlineRect.Width)
                            child.Width = outlineRect.Right - fill;
					}

					int currentPositionDifference;
					if(positions[i+1].Y - positions[i].Y != 0)
						currentPositionDifference = positions[i+1].Y - positions[i].Y;
					else
						currentPositionDifference = 0;

					switch (ultraToolbarsDockArea.DockedPosition)
					{
						case DockedPosition.Right: 
							child.X = begin - (toolbarHeight + (dr.Padding/2));
							child.Y = fill; 
							begin -= currentPositionDifference;
							break;
						case DockedPosition.Left: 
							child.X = begin + ((dr.Padding+1)/2);
							child.Y = fill; 
							begin += currentPositionDifference;
							break;
						case DockedPosition.Bottom: 
							child.X = fill;
							child.Y = begin - (dr.Padding / 2 + child.Height); 
							begin -= currentPositionDifference;
							break;
						default:
						case DockedPosition.Top: 
							child.X = fill;
							child.Y = begin + ((dr.Padding+1)/2); 
							begin += currentPositionDifference;
							break;
					}

					element.Rect = child;

					this.ChildElements.Add(element);
				}
				
				// We need to also offset by the padding.
				// 
				// ------------------------------------------------------
				switch (ultraToolbarsDockArea.DockedPosition)
				{
					case DockedPosition.Right: begin -= toolbarHeight + padding; break;
					case DockedPosition.Left: begin += toolbarHeight + padding; break;
					case DockedPosition.Bottom: begin -= toolbarHeight + padding; break;
					default:
					case DockedPosition.Top: begin += toolbarHeight + padding; break;
				}
				// ------------------------------------------------------
			}

	
			//Create Mini-Toolbar buttons for designtimes
			//
			if (ultraToolbarsDockArea.DisplayDesignerButtons)
			{
				Rectangle boundRect = outlineRect;
				for (int i = 0; i < 4; i++)
				{
					string caption = null;
					Size size = Size.Empty;
					ImageAndTextButtonExUIElement btnElement = null;

					if( i == 0 )
					{
						btnElement = (ImageAndTextButtonExUIElement)Infragistics.Win.UIElement.ExtractExistingElement(children, typeof( Infragistics.Win.UltraWinToolbars.Design.NewToolbarButtonUIElement), true, null);

						if (null == btnElement)
							btnElement = new Infragistics.Win.UltraWinToolbars.Design.NewToolbarButtonUIElement(this); 
						caption = Infragistics.Shared.SR.GetString( "NewToolbarButtonCaption" );
						size = this.ToolbarsManager.NewToolbarButtonSize; 
					}
					else if (i == 1)
					{
						if (this.ToolbarsManager.SupportsOffice2007ViewStyle)
						{
							btnElement = (ImageAndTextButtonExUIElement)Infragistics.Win.UIElement.ExtractExistingElement(children, typeof(Infragistics.Win.UltraWinToolbars.Design.ShowRibbonButtonUIElement), true, null);

							if (null == btnElement)
								btnElement = new Infragistics.Win.UltraWinToolbars.Design.ShowRibbonButtonUIElement(this);
							if (!this.ToolbarsManager.Ribbon.Visible)
								caption = Infragistics.Shared.SR.GetString("ShowRibbonButtonCaption");
							else
								caption = Infragistics.Shared.SR.GetString("HideRibbonButtonCaption");

							size = this.ToolbarsManager.ShowRibbonButtonSize;
						}
					}
					else if (i == 2 )
					{
						if (this.ToolbarsManager.Ribbon.Visible && this.ToolbarsManager.SupportsOffice2007ViewStyle)
						{
							btnElement = (ImageAndTextButtonExUIElement)Infragistics.Win.UIElement.ExtractExistingElement(children, typeof(Infragistics.Win.UltraWinToolbars.Design.Office2007UICompatibilityButtonUIElement), true, null);

							if (null == btnElement)
								btnElement = new Infragistics.Win.UltraWinToolbars.Design.Office2007UICompatibilityButtonUIElement(this);

							if (!this.ToolbarsManager.Office2007UICompatibility)
								caption = Infragistics.Shared.SR.GetString("EnableOffice2007UICompatibility");
							else
								caption = Infragistics.Shared.SR.GetString("DisableOffice2007UICompatibility");

							size = this.ToolbarsManager.ToggleOffice2007CompatibilityButtonSize;
						}
					}
					else if (i == 3 )
					{
						btnElement = (ImageAndTextButtonExUIElement)Infragistics.Win.UIElement.ExtractExistingElement(children, typeof(Infragistics.Win.UltraWinToolbars.Design.DesignMiniToolbarButtonUIElement), true, null);

						if (null == btnElement)
							btnElement = new Infragistics.Win.UltraWinToolbars.Design.DesignMiniToolbarButtonUIElement(this);

						caption = Infragistics.Shared.SR.GetString("DesignMiniToolbar");

						size = this.ToolbarsManager.DesignMiniToolbarButtonSize;
					}

					if (null != btnElement)
					{
						btnElement.ImageAndTextElement.Text = caption;
						btnElement.Style = UIElementButtonStyle.Button3D;
						btnElement.ImageAndTextElement.UseTextPlacement = false;
						btnElement.ImageAndTextElement.TextHAlign = HAlign.Center;
						btnElement.ImageAndTextElement.TextVAlign = VAlign.Middle;
						btnElement.ImageAndTextElement.ImageHAlign = HAlign.Left;
						btnElement.ImageAndTextElement.ImageVAlign = VAlign.Middle;

						Rectangle btnRect = new Rectangle(boundRect.X + 4, boundRect.Bottom - size.Height, size.Width, size.Height);

						boundRect.X += size.Width + 4;
						boundRect.Width -= size.Width + 4;
	
						btnElement.ButtonState |= UIElementButtonState.Preselected; 
						btnElement.Rect = btnRect;
						this.ChildElements.Add(btnElement);
					}
				}
			}

			if( manager != null && manager.IsFormRounded )
			{
				if (null != this.resizeAreas)
				{
					bool hasGlassArea = this.ToolbarsManager.HasGlassArea;

					for (int i = 0; i < this.resizeAreas.Length; ++i)
					{
						if (null != this.resizeAreas[i])
						{
							if (!hasGlassArea || (hasGlassArea && this.resizeAreas[i].IsTop))
								this.ChildElements.Add(this.resizeAreas[i]);
						}
					}
				}
			}
		}
		/// <summary>
		/// Positions the UIElement's "ChildElements" element collection for floating rectangles.
		/// </summary>
		/// <remarks>Abstract UIElements should override this method to deal out their "ChildElements" collection given the position and dimensions of the element (defined by it's "Rect").</remarks>
		protected void PositionChildElementsFloating()
		{
			UIElementsCollection children = this.ChildElements;
			this.childElementsCollection = null;

			if (null != ultraToolbarsDockArea.OwningMenuAgent as RibbonTabMenuAgent)
			{
				RibbonTabMenuAgent tabAgent = ultraToolbarsDockArea.OwningMenuAgent as RibbonTabMenuAgent;

				RibbonTabPageUIElement pageElement = (RibbonTabPageUIElement)Infragistics.Win.UIElement.ExtractExistingElement(children, typeof(RibbonTabPageUIElement), true);

				if (null == pageElement)
					pageElement = new RibbonTabPageUIElement(this);

				pageElement.Initialize(tabAgent.Ribbon.SelectedTab);
				pageElement.Rect = this.RectInsideBorders;

				this.ChildElements.Add(pageElement);
			}
			else if (null != ultraToolbarsDockArea.OwningMenuAgent as RibbonGroupMenuAgent)
			{
				RibbonGroupMenuAgent groupAgent = ultraToolbarsDockArea.OwningMenuAgent as RibbonGroupMenuAgent;

				RibbonTabPageUIElement pageElement = (RibbonTabPageUIElement)Infragistics.Win.UIElement.ExtractExistingElement(children, typeof(RibbonTabPageUIElement), true, groupAgent.Group);

				if (null == pageElement)
					pageElement = new RibbonTabPageUIElement(this);

                pageElement.Initialize(groupAgent.Group.Tab, groupAgent);

                pageElement.Rect = this.RectInsideBorders;

                this.ChildElements.Add(pageElement);
            }
			else
			{
				DockRow floatingDockRow = ultraToolbarsDockArea.DockRows[0];
				UltraToolbarBase toolbar = floatingDockRow.Toolbars[0];

				Infragistics.Win.UIElement element;
				if (toolbar is UltraTaskPaneToolbar)
				{
					element = (TaskPaneToolbarUIElement)Infragistics.Win.UIElement.ExtractExistingElement(children, typeof(TaskPaneToolbarUIElement), true);

					// try to see if we have an element for this toolbar
					if (null == element)
						element = new TaskPaneToolbarUIElement(this, toolbar as UltraTaskPaneToolbar, ultraToolbarsDockArea);
					else
						((TaskPaneToolbarUIElement)element).InitializeElement(toolbar as UltraTaskPaneToolbar);
				}
				else
				{
					element = (ToolbarUIElement)Infragistics.Win.UIElement.ExtractExistingElement(children, typeof(ToolbarUIElement), true);

					// try to see if we have an element for this toolbar
					if (null == element)
						element = new ToolbarUIElement(this, toolbar, ultraToolbarsDockArea);
					else
						((ToolbarUIElement)element).InitializeElement(toolbar);
				}

				// very simple since it only has 1 toolbar
                if (toolbar.TearawayToolOwnerInternal == null || !toolbar.TearawayToolOwnerInternal.IsControlContainer)
				{
					Rectangle childRect = this.RectInsideBorders;
                    if ( toolbar.ShowFloatingWindowCaption )
                        childRect.Inflate(0, -1);
                    else
                        childRect.Inflate(0, 0);
					element.Rect = childRect;
				}
                // For controlcontainertools used in tear-offs, we want to start
                // at the form's client area and have it overlay the borders slightly.
                // 
                else
                {
                    Rectangle bounds = this.RectInsideBorders;
                    bounds.Offset(1, 1);

                    element.Rect = bounds;
                }

				this.ChildElements.Add(element);
			}
		}

		private void InitBorderElement(int index, int hitTestCode, Rectangle rect)
		{
			if (null == resizeAreas)
				resizeAreas = new UltraToolbarsDockAreaResizeUIElement[5];

			if (null == resizeAreas[index])
				resizeAreas[index] = new UltraToolbarsDockAreaResizeUIElement(this, ultraToolbarsDockArea, hitTestCode);

			resizeAreas[index].Rect = rect;
		}

		internal void InvalidateResizeAreas()
		{
			if (null != resizeAreas)
			{
				for (int i = 0; i < resizeAreas.Length; i++)
				{
					if (null != resizeAreas[i])
					{
						resizeAreas[i].Invalidate();
					}
				}
			}
		}
		internal void OnDragToolbarBegin(UltraToolbar toolbar)
		{
			toolbarBeingDragged = toolbar;
		}

		internal void TransferToolbarDragCapture(UltraToolbarsDockAreaUIElement dockAreaToReceiveCapture)
		{
			if (null == this.toolbarBeingDragged || this != ControlElementWithMouseCapture)
				return;

			if (null == dockAreaToReceiveCapture)
				return;

			UltraToolbar toolbar = this.toolbarBeingDragged;
			this.toolbarBeingDragged = null;

			this.TerminateCapture();

			dockAreaToReceiveCapture.OnDragToolbarBegin(toolbar);
			dockAreaToReceiveCapture.CaptureMouseForElement(dockAreaToReceiveCapture);
		}

		private void UnInitBorderElement(int index)
		{
			if (null == resizeAreas)
				return;

			if (null == resizeAreas[index])
				return;

			resizeAreas[index].Dispose();
			resizeAreas[index] = null;
		}

		/// <summary>
		/// The UltraToolbarsDockAreaUIElement's vertial state
		/// </summary>
		public bool IsVertical
		{
			get 
			{
				return ultraToolbarsDockArea.DockedPosition == DockedPosition.Left ||
					ultraToolbarsDockArea.DockedPosition == DockedPosition.Right;
			}
		}
		/// <summary>
		/// The UltraToolbarsDockAreaUIElement's UltraToolbarsManager
		/// </summary>
		public UltraToolbarsManager ToolbarsManager
		{
			get { return ultraToolbarsDockArea.ToolbarsManager; }
		}

		/// <summary>
		/// Returns true if this dock area is a popup area. Popup areas are there to contains tools that should popup.
		/// </summary>
		internal bool IsPopupArea { get { return isPopupArea; } }
	}
}
