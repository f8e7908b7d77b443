using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// A UIElement associated with a <see cref="QuickCustomizeTool"/>.
	/// </summary>
	public class QuickCustomizeToolUIElement : UIElement
	{
		#region Constructor
        internal QuickCustomizeToolUIElement(UIElement parent, UltraToolbarBase toolbar)
			: base(parent)
		{			
			this.PrimaryContext = toolbar.QuickCustomizeTool;
		}
		#endregion Constructor

		#region BorderSides
		/// <summary>
		/// Returns the sides of the rect that the border needs to be drawn on.
		/// </summary>
		public override System.Windows.Forms.Border3DSide BorderSides
		{
			get
			{
				QuickCustomizeToolBase quickTool = this.Toolbar.QuickCustomizeTool;

				if (quickTool != null &&
					quickTool.IsOpen &&
					quickTool.ToolbarsManager.IsNonOffice2000Style)
				{
					Control elementControl = this.Control;

					if (elementControl == null || elementControl.IsDisposed || elementControl.Disposing)
						return 0;

					Control popupControl = quickTool.MenuAgent.PopupControl;

					if (popupControl == null || popupControl.IsDisposed || popupControl.Disposing)
						return 0;

					Rectangle elementRectInScreen = elementControl.RectangleToScreen(this.Rect);

					Rectangle popupRectInScreen = popupControl.RectangleToScreen(
						quickTool.MenuAgent.PopupControl.Bounds);

					switch (quickTool.DropDownLocation)
					{
						case DropDownLocation.Below:
							elementRectInScreen.Height += 1;
							if (!elementRectInScreen.IntersectsWith(popupRectInScreen))
								return System.Windows.Forms.Border3DSide.Left |
									System.Windows.Forms.Border3DSide.Top |
									System.Windows.Forms.Border3DSide.Right |
									System.Windows.Forms.Border3DSide.Bottom;
							return System.Windows.Forms.Border3DSide.Left |
								System.Windows.Forms.Border3DSide.Top |
								System.Windows.Forms.Border3DSide.Right;
						case DropDownLocation.Above:
							elementRectInScreen.Y -= 1;
							if (!elementRectInScreen.IntersectsWith(popupRectInScreen))
								return System.Windows.Forms.Border3DSide.Left |
									System.Windows.Forms.Border3DSide.Top |
									System.Windows.Forms.Border3DSide.Right |
									System.Windows.Forms.Border3DSide.Bottom;
							return System.Windows.Forms.Border3DSide.Left |
								System.Windows.Forms.Border3DSide.Right |
								System.Windows.Forms.Border3DSide.Bottom;
						case DropDownLocation.Left:
							elementRectInScreen.X -= 1;
							if (!elementRectInScreen.IntersectsWith(popupRectInScreen))
								return System.Windows.Forms.Border3DSide.Left |
									System.Windows.Forms.Border3DSide.Top |
									System.Windows.Forms.Border3DSide.Right |
									System.Windows.Forms.Border3DSide.Bottom;
							return System.Windows.Forms.Border3DSide.Top |
								System.Windows.Forms.Border3DSide.Right |
								System.Windows.Forms.Border3DSide.Bottom;
						case DropDownLocation.Right:
							elementRectInScreen.Width += 1;
							if (!elementRectInScreen.IntersectsWith(popupRectInScreen))
								return System.Windows.Forms.Border3DSide.Left |
									System.Windows.Forms.Border3DSide.Top |
									System.Windows.Forms.Border3DSide.Right |
									System.Windows.Forms.Border3DSide.Bottom;
							return System.Windows.Forms.Border3DSide.Left |
								System.Windows.Forms.Border3DSide.Top |
								System.Windows.Forms.Border3DSide.Bottom;
						default:
							Debug.Fail("Unexpected condition in QuickCustomizeToolUIElement.BorderSides()");
							return base.BorderSides;
					}
				}

				return base.BorderSides;
			}
		}
		#endregion BorderSides

		#region BorderStyle
		/// <summary>
		/// Specifies the style of the border drawn around the element.
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get
			{
				if (this.ToolbarsManager.MSColors != null)
				{
					if (this.Parent is FloatingToolbarCaptionAreaUIElement)
					{
						if (this.Toolbar.QuickCustomizeTool.IsActiveTool || this.Toolbar.QuickCustomizeTool.IsOpen)
							return UIElementBorderStyle.Solid;
					}

					return UIElementBorderStyle.None;
				}

				if (this.Toolbar.QuickCustomizeTool.IsOpen)
				{
					if (this.ToolbarsManager.StyleResolved == ToolbarStyle.Office2000)
					{
						if (this.Parent is FloatingToolbarCaptionAreaUIElement)
							return UIElementBorderStyle.None;

						return UIElementBorderStyle.InsetSoft;
					}
					return UIElementBorderStyle.Solid;
				}
				else if (this.ActiveBorders && this.Toolbar.QuickCustomizeTool.IsActiveTool)
				{
					if (this.ToolbarsManager.StyleResolved == ToolbarStyle.Office2000)
					{
						if (this.Parent is FloatingToolbarCaptionAreaUIElement)
							return UIElementBorderStyle.None;

						return UIElementBorderStyle.RaisedSoft;
					}
					return UIElementBorderStyle.Solid;
				}
				
				return UIElementBorderStyle.None;
			}
		}
		#endregion BorderStyle

		#region ClipSelf
		/// <summary>
		/// Returns whether the ClipRect property of the DrawParams object should be modified inside the Draw methods of the <see cref="UIElement"/>.
		/// </summary>
		protected override bool ClipSelf
		{
			get
			{
				if (this.ToolbarsManager.MSColors != null &&
					!this.Toolbar.IsFloating)
					return true;

				return base.ClipSelf;
			}
		}
		#endregion ClipSelf

		#region DrawBackColor
		/// <summary>
		/// Draws the background for the element
		/// </summary>
		/// <param name="drawParams">Drawing parameters.</param>
		protected override void DrawBackColor(ref UIElementDrawParams drawParams)
		{
			base.DrawBackColor(ref drawParams);

			if (this.QuickCustomizeTool.ButtonStyle == UIElementButtonStyle.WindowsVistaToolbarButton)
			{
				UIElementButtonState buttonState = this.ButtonState;
				bool isChecked = this.QuickCustomizeTool.IsOpen || this.QuickCustomizeTool.IsOpen;
				// The state is a combination of flags, so check for the presence of the flag.
				//
				bool isPressed = ((buttonState & UIElementButtonState.Pressed) == UIElementButtonState.Pressed);

				if (!isChecked)
				{
					DrawUtility.DrawWindowsVistaToolbarButtonOverlay(ref drawParams,
						this.Enabled, isPressed,
						/*isChecked*/false, /* isFocused */false /* isInCheckedArea*/,
						this.IsMouseOver);
				}

				return;
			}

			if (this.ToolbarsManager.MSColors != null &&
				!this.Toolbar.IsFloating)
			{
				// Set the clip region.
				Region regTemp = new Region(this.Rect);
				Region originalClip = drawParams.Graphics.Clip;
				drawParams.Graphics.Clip = regTemp;

				Rectangle rect = this.Rect;

				// Create the pens to draw the corners.
				Pen penLight = Infragistics.Win.Utilities.CreatePen(this.ToolbarsManager.MSColors.ToolbarCornerShadowMedium);
				Pen penDark = Infragistics.Win.Utilities.CreatePen(this.ToolbarsManager.MSColors.ToolbarCornerShadowDark);

				// Outside corners (lines formed by two dashes)
				//
				if (this.IsVertical)
				{
					// Top left
					drawParams.Graphics.DrawLine(penLight, new Point(rect.Left, rect.Top), new Point(rect.Left + 1, rect.Top + 1));

					// Bottom left
					drawParams.Graphics.DrawLine(penLight, new Point(rect.Left, rect.Bottom - 2), new Point(rect.Left + 1, rect.Bottom - 1));

					// Top Right
					drawParams.Graphics.DrawLine(penDark, new Point(rect.Right - 2, rect.Top + 1), new Point(rect.Right - 1, rect.Top));
					
					// Bottom Right
					drawParams.Graphics.DrawLine(penDark, new Point(rect.Right - 2, rect.Bottom - 1), new Point(rect.Right - 1, rect.Bottom - 2));
				}
				else
				{
					// Top left
					drawParams.Graphics.DrawLine(penLight, new Point(rect.Left, rect.Top), new Point(rect.Left + 1, rect.Top + 1));

					// Bottom left
					drawParams.Graphics.DrawLine(penDark, new Point(rect.Left, rect.Bottom - 1), new Point(rect.Left + 1, rect.Bottom - 2));

					// Top Right
					drawParams.Graphics.DrawLine(penLight, new Point(rect.Right - 2, rect.Top), new Point(rect.Right - 1, rect.Top + 1));
					
					// Bottom Right
					drawParams.Graphics.DrawLine(penDark, new Point(rect.Right - 2, rect.Bottom - 1), new Point(rect.Right - 1, rect.Bottom - 2));
				}

				// Cleanup
				penDark.Dispose();
				penLight.Dispose();

				// Restore the clip region.
				drawParams.Graphics.Clip = originalClip;
			}
		}
		#endregion DrawBackColor

		#region DrawBorders

		/// <summary>
		/// Draws area border.
		/// </summary>
		/// <param name="drawParams"></param>
		protected override void DrawBorders(ref UIElementDrawParams drawParams)
		{
			if (this.QuickCustomizeTool.ButtonStyle == UIElementButtonStyle.WindowsVistaToolbarButton)
			{
				if (this.ShouldDrawRoundedBorders)
				{
					DrawUtility.DrawWindowsVistaToolbarButtonBorders(ref drawParams, Corners.Top | Corners.Bottom | Corners.Left | Corners.Right);
				}

				// We must not draw a standard border.
				return;
			}


			base.DrawBorders(ref drawParams);
		}

		#endregion DrawBorders	
					
		#region InitAppearance

		/// <summary>
		/// Sets the appearance to be used for the item
		/// </summary>
		/// <param name="appearance">Appearance object to be initialized</param>
		/// <param name="requestedProps">Flags indicating which properties have not yet been resolved</param>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			bool isOpen = this.Toolbar.QuickCustomizeTool.IsOpen;

			bool isActiveElement = false;
			if (!isOpen)
				isActiveElement = this.Toolbar.QuickCustomizeTool.DrawAsActive;

			// An open tool with the vista toolbar button style is drawn as active too.
			if (isOpen && this.QuickCustomizeTool.ButtonStyle == UIElementButtonStyle.WindowsVistaToolbarButton)
				isActiveElement = true;

			bool isFloatingCaption = this.Parent is FloatingToolbarCaptionAreaUIElement;
			if (isFloatingCaption)
				requestedProps &= ~(AppearancePropFlags.ImageBackgroundAlpha
								 | AppearancePropFlags.AlphaLevel | AppearancePropFlags.BackColorAlpha);

			UIRole uiRole = this.UIRole;
			ResolutionOrderInfo order = StyleUtils.GetResolutionOrder(this.ToolbarsManager);
			if (isActiveElement)
			{
				if (order.UseStyleBefore && uiRole != null)
					uiRole.ResolveAppearance(ref appearance, ref requestedProps, RoleState.HotTracked);

				this.Toolbar.QuickCustomizeTool.ResolveAppearance(ref appearance, ref requestedProps, isActiveElement, false);

				if (order.UseStyleAfter && uiRole != null)
					uiRole.ResolveAppearance(ref appearance, ref requestedProps, RoleState.HotTracked);
			}

			if( order.UseStyleBefore && uiRole != null)
				uiRole.ResolveAppearance( ref appearance, ref requestedProps, Infragistics.Win.AppStyling.RoleState.Normal);

			AppearancePropFlags removeFlags = 0;

			if (isFloatingCaption)
			{
				if ( !this.ToolbarsManager.IsNonOffice2000Style || (!isActiveElement && !isOpen) )
				{
					// we still want the backcolor to match the toolbar since we are on 
					// the caption
					removeFlags = requestedProps & AppearancePropFlags.BackColor;
				}
			}

			requestedProps = requestedProps & ~removeFlags;
			this.Toolbar.QuickCustomizeTool.ResolveAppearance(ref appearance, ref requestedProps, false, false);
			requestedProps = requestedProps | removeFlags;

			if( order.UseStyleAfter && uiRole != null)
				uiRole.ResolveAppearance( ref appearance, ref requestedProps, Infragistics.Win.AppStyling.RoleState.Normal);

			if (isFloatingCaption)
			{
				if ( !this.ToolbarsManager.IsNonOffice2000Style || (!isActiveElement && !isOpen) )
				{
					appearance.BackColor = Color.Transparent;
				}
			}
		}
		#endregion InitAppearance

		#region OnDoubleClick
		/// <summary>
		/// Called when the mouse is double clicked on this element.
		/// </summary>
		/// <param name="adjustableArea">True of the mouse pointer is on an adjustable area.</param>
		protected override void OnDoubleClick(bool adjustableArea)
		{
			// We will take the responsibility of dropping down on ourselves.
		}
		#endregion

		#region OnMouseEnter
		/// <summary>
		/// Called when the mouse is over the element and activation needs to be tracked.
		/// </summary>
		protected override void OnMouseEnter()
		{
			this.isMouseOver = true;

			if (this.ToolbarsManager.Customizing)
				return;

			if (this.ToolbarsManager.ToolBeingEdited != null && 
				!this.ToolbarsManager.CanHotTrackWhileInEditMode)
				return;

			if (!this.Toolbar.QuickCustomizeTool.IsOpen)
				this.Toolbar.QuickCustomizeTool.DisplayToolTip();

			base.OnMouseEnter();

			// Use the InternalSetActiveTool method to enforce the tool
			// being active.
			//
			if (this.ToolbarsManager.IsInEditMode)
			{
				this.ToolbarsManager.InternalSetActiveTool(this.Toolbar.QuickCustomizeTool, true, false);
			}
			else if (this.ActiveBorders)
			{
				this.ToolbarsManager.InternalSetActiveTool(this.Toolbar.QuickCustomizeTool, true, true);
			}
			

			if (this.Toolbar.Equals(this.ToolbarsManager.ToolbarWithCapture))
			{
				this.Toolbar.ToolbarsManager.AllowToolbarCaptureRelease = false;
				try
				{
					// Closes any currently open tools or any pending dropdowns for tools in the submenu branch.
					this.Toolbar.CancelPendingSubmenuDropDowns();
					this.Toolbar.CloseOpenSubmenuTools(this.Toolbar.QuickCustomizeTool);
				}
				finally
				{
					this.Toolbar.ToolbarsManager.AllowToolbarCaptureRelease = true;
				}

				// AutoDrop support.
				if (this.Toolbar.AutoDropDownMode)
				{
					// If the tool itself is in the process of closing up, then the pending closeup timer needs
					// to be cancelled.
					if (this.Toolbar.QuickCustomizeTool != null && this.Toolbar.QuickCustomizeTool.IsMenuAgentCreated)
						this.ToolbarsManager.DropdownCloseupManager.CancelPendingCloseup(this.Toolbar.QuickCustomizeTool.MenuAgent);

					this.DropDownPopupMenu(true, false);
				}
			}
			
			if (this.ActiveBorders)
				this.Invalidate(true);
		}
		#endregion //OnMouseEnter

		#region OnMouseHover
		/// <summary>
		/// Called when the mouse has hovered over the element for a specified amount of time.
		/// </summary>
		protected override void OnMouseHover()
		{
			// We don't need to immediately display the tooltip when a tool 
			// has stolen the capture using the AutoDropDownMode. This is because
			// in this case there is a methodical walking over items and we don't want
			// to flash the tooltip unnecessarily.
			if (this.Toolbar == this.ToolbarsManager.ToolbarWithCapture)
				return;

			// tell the tools manager we are immediately hovering
			this.ToolbarsManager.ImmediateToolTipDisplayMode = true;

			this.Toolbar.QuickCustomizeTool.DisplayToolTip();
		}
		#endregion //OnMouseHover

		#region OnMouseLeave
		/// <summary>
		/// Called when the mouse leaves the element and activation needs to be tracked.
		/// </summary>
		protected override void OnMouseLeave()
		{
			this.Toolbar.QuickCustomizeTool.ForceDrawAsActive = false;
			this.isMouseOver = false;

			// If last item is in the middle of getting deleted. There is a
			// chance we got here through Process Messages DisposePending() cycle so the
			// ToolbarsManager is going to be null because it is in mid-destroy.
			//
			if (null == this.ToolbarsManager ||
				this.ToolbarsManager.Customizing)
				return;

			this.Toolbar.QuickCustomizeTool.HideToolTip();

			// tell the tools manager we are not longer immediately hovering
			this.ToolbarsManager.ImmediateToolTipDisplayMode = false;

			base.OnMouseLeave();

			// Use the InternalSetActiveTool method to enforce the tool
			// being inactive.
			//
			if (this.ActiveBorders)
			{
				if (this.ToolbarsManager.ActiveTool == this.Toolbar.QuickCustomizeTool)
				{
					this.ToolbarsManager.InternalSetActiveTool(this.Toolbar.QuickCustomizeTool, false, false);
				}

				this.Invalidate(true);
			}
		}
		#endregion //OnMouseLeave

		#region OnMouseDown
		/// <summary>
		/// Called when the mouse is pressed down on an element.
		/// </summary>
		/// <param name="e">The event arguments.</param>
		/// <param name="adjustableArea">True of the mouse pointer is on an adjustable area.</param>
		/// <param name="captureMouseForElement">UIElement that should capture the mouse.</param>
		/// <returns>A boolean value that determines whether the mouse pointer should be captured by this UIElement.</returns>
		protected override bool OnMouseDown(MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
		{
			if (this.ToolbarsManager.Customizing)
			{
				return true;
			}

			if ((e.Button & MouseButtons.Left) == MouseButtons.Left)
			{
				if (this.Toolbar.QuickCustomizeTool.IsOpen)
					this.popupAlreadyOpen = true;
				else
				{
					DropDownPopupMenu(false, false);
					// Ignore the next mouse click so we don't close the
					// popup when we see the mouse up.
					if (this.Control is UltraToolbarsDockArea)
						((UltraToolbarsDockArea)this.Control).IgnoreNextMouseClick = true;
				}

				captureMouseForElement = this;
				return true;
			}
			this.popupAlreadyOpen = false;

			return base.OnMouseDown(e, adjustableArea, ref captureMouseForElement);
		}
		#endregion OnMouseDown

		#region OnMouseUp
		/// <summary>
		/// Called when the mouse is up on an element.
		/// </summary>
		/// <param name="e">The event arguments.</param>
		/// <returns>A boolean value that determines whether mouse move/clicks from this UIElement should be suppressed.</returns>
		protected override bool OnMouseUp(MouseEventArgs e)
		{
			if (this.ToolbarsManager.Customizing)
			{
				return true;
			}

			if (this.popupAlreadyOpen)
			{
				this.popupAlreadyOpen = false;

				// Close the popup - but ignore mouse up if we were outside the
				// bounds of the element.
				// 
				Point mousePoint = new Point(e.X, e.Y);
				if (this.Rect.Contains(mousePoint))
				{
					// Close the popup of the menu agent.
					((QuickCustomizeTool)this.Toolbar.QuickCustomizeTool).CloseToolbarPickerMenu();

					// Close menu agent.
					this.Toolbar.QuickCustomizeTool.MenuAgent.CloseDropDown(false);
				}
			}
			return base.OnMouseUp(e);
		}
		#endregion OnMouseUp

		#region Region
		/// <summary>
		/// <see cref="UIElement.Region"/>
		/// </summary>
		public override Region Region
		{
			get
			{
				if (this.ToolbarsManager.StyleResolved == ToolbarStyle.WindowsVista)
				{
					return DrawUtility.CreateBorderRegion(this.Rect, UIElementBorderStyle.Rounded1);
				}

				if (this.ToolbarsManager.MSColors != null &&
					!this.Toolbar.IsFloating)
				{
					Rectangle rect = this.Rect;

					// These corners need to be cut off so that we can draw the lines of the highlight.
					Region region = base.Region;
					if (this.IsVertical)
						region.Exclude(new Region(new Rectangle(rect.Left + 1, rect.Top, rect.Width - 2, 2)));
					else
						region.Exclude(new Region(new Rectangle(rect.Left, rect.Top + 1, 2, rect.Height - 2)));
					
					return region;
				}

				return base.Region;
			}
		}
		#endregion

		#region WantsMouseHoverNotification
		/// <summary>
		/// Returns true if the element wants mouse hover notifications
		/// </summary>
		protected override bool WantsMouseHoverNotification
		{
			get
			{
				if (null == this.ToolbarsManager ||
					this.ToolbarsManager.Customizing)
					return false;
				return true;
			}
		}
		#endregion //WantsMouseHoverNotification

		#region UIRole
		/// <summary>
		/// Returns the <see cref="UIRole"/> for the UIElement.
		/// </summary>
		public override UIRole UIRole
		{
			get
			{
				UltraToolbarBase tb = this.Toolbar;

				if (null != tb)
				{
					ToolBase tool = tb.QuickCustomizeTool;

					if (null != tool)
					{
						if(tool.OwnerIsRibbonGroup)
						{
							return tool.UIRoleOnRibbonGroups;
						}
						else
						{
							return tool.UIRoleOnToolbars;
						}
					}
				}

				return null;
			}
		}
		#endregion //UIRole

		#region PositionChildElements
		/// <summary>
		/// Adds child elements to the collection (needs to be implemented by derived class)
		/// </summary>
		protected override void PositionChildElements()
		{
			Rectangle rect = this.Rect;

			Rectangle r = new Rectangle(0, 0, 0, 0);
			Rectangle _r = new Rectangle(0, 0, 0, 0);

			// Clear our collection (we're being lazy here and re-creating on EVERY draw.)
			// 
			this.ChildElements.Clear();

			bool isEnhancedAppearance = this.ToolbarsManager.MSColors != null && !this.Toolbar.IsFloating &&
				!(this.ToolbarsManager.StyleResolved == ToolbarStyle.WindowsVista);
			ImageUIElementBase elem;

			if (isEnhancedAppearance)
			{
				elem = this.QuickCustomize2003Element;
			}
			else
			{
				// This gets created lazily
				elem = this.ArrowElement;
			}

			r.Size = elem.Image.Size;

			if (this.IsVertical)
			{
				if (isEnhancedAppearance)
				{
					if (this.QuickCustomizeTool.UseLargeImagesOnToolbarResolved)
						r.Offset(rect.Right - r.Width - 3, rect.Top + (rect.Height - r.Height) / 2 + 1);
					else
						r.Offset(rect.Right - r.Width - 3, rect.Top + (rect.Height - r.Height) / 2 + 2);
				}
				else
				{
					r.Offset(rect.Left + 5, rect.Top + (rect.Height - r.Height) / 2);
				}
			}
			else
			{
				if (isEnhancedAppearance)
				{
					if (this.QuickCustomizeTool.UseLargeImagesOnToolbarResolved)
						r.Offset(rect.Left + (rect.Width - r.Width) / 2 + 1, rect.Bottom - (5 + r.Height));
					else
						r.Offset(rect.Left + (rect.Width - r.Width) / 2 + 2, rect.Bottom - (3 + r.Height));
				}
				else
				{
					r.Offset(rect.Left + (rect.Width - r.Width) / 2, rect.Bottom - (5 + r.Height));
				}

				if (this.ToolbarsManager.IsNonOffice2000Style && this.Toolbar.IsFloating &&
					this.ToolbarsManager.StyleResolved != ToolbarStyle.WindowsVista)
					r.Offset(0, -1);
			}

			elem.Rect = r;

			this.ChildElements.Add(elem);

			if (this.Toolbar.ToolsHaveBeenBumped)
			{
				ImageUIElementBase elem2;

				if (isEnhancedAppearance)
				{
					elem2 = this.QuickCustomizeBumped2003Element;
				}
				else
				{
					// This gets created lazily
					elem2 = this.ChevronElement;
				}

				// Compute rect for this one too
				_r.Size = elem2.Image.Size;

				if (this.IsVertical)
				{
					if (isEnhancedAppearance)
					{
						if (this.QuickCustomizeTool.UseLargeImagesOnToolbarResolved)
							_r.Offset(rect.Left + 5, rect.Top + (rect.Height - _r.Height) / 2 + 1);
						else
							_r.Offset(rect.Left + 3, rect.Top + (rect.Height - _r.Height) / 2 + 1);
					}
					else
					{
						_r.Offset(rect.Right - (_r.Width + 5), rect.Top + (rect.Height + 1 - _r.Height) / 2);
					}
				}
				else
				{
					if (isEnhancedAppearance)
					{
						if (this.QuickCustomizeTool.UseLargeImagesOnToolbarResolved)
							_r.Offset(rect.Left + (rect.Width - _r.Width) / 2 + 1, rect.Top + 5);
						else
							_r.Offset(rect.Left + (rect.Width - _r.Width) / 2 + 1, rect.Top + 3);
					}
					else
					{
						_r.Offset(rect.Left + (rect.Width + 1 - _r.Width) / 2, rect.Top + 5);

						if (this.ToolbarsManager.MSColors != null)
						{
							if (this.QuickCustomizeTool.UseLargeImagesOnToolbarResolved)
								_r.Offset(1, 0);
							else
								_r.Offset(1, -2);
						}
					}
				}

				elem2.Rect = _r;
				this.ChildElements.Add(elem2);
			}


			if (this.QuickCustomizeTool.IsOpen)
			{
				Control control = this.Control;
				if (control == null || control.IsDisposed || control.Disposing)
					return;

				this.QuickCustomizeTool.MenuAgent.ExclusionRect = control.RectangleToScreen(this.Rect);
				this.QuickCustomizeTool.MenuAgent.PositionSupplementalShadows();

				this.QuickCustomizeTool.MenuAgent.PopupControl.ControlElement.DirtyChildElements();
                this.QuickCustomizeTool.MenuAgent.PopupControl.Refresh();
			}
		}
		#endregion PositionChildElements

		#region Toolbar
		/// <summary>
		/// Returns the <see cref="UltraToolbar"/>.
		/// </summary>
		public UltraToolbarBase Toolbar { get { return this.QuickCustomizeTool.Toolbar; } }
		#endregion Toolbar


		#region ToolbarsManager
		/// <summary>
		/// Returns the <see cref="UltraToolbarsManager"/> control.
		/// </summary>
		public UltraToolbarsManager ToolbarsManager { get { return this.Toolbar.ToolbarsManager; } }
		#endregion ToolbarsManager

		#region ActiveBorders
		/// <summary>
		/// Returns whether this element should have active borders
		/// </summary>
		/// <returns>True if borders should be active</returns>
		protected internal virtual bool ActiveBorders
		{
			get
			{
				if (null != this.ToolbarsManager.ToolBeingEdited)
					return false;

				if (this.ToolbarsManager.ToolbarWithCapture == this.Toolbar)
					return true;

				return (this.ToolbarsManager.ToolbarWithCapture == null);
			}
		}
		#endregion ActiveBorders

		#region ArrowElement
		internal ArrowUIElement ArrowElement
		{
			get
			{
				ArrowUIElement.ArrowOrientation orientation;

				if (this.IsVertical)
					orientation = ArrowUIElement.ArrowOrientation.Left;
				else
					orientation = ArrowUIElement.ArrowOrientation.Down;

				ArrowUIElement.ArrowSize arrowSize = this.QuickCustomizeTool.ArrowSize;

				if (this.arrowElement == null)
					this.arrowElement = new ArrowUIElement(this,
						this.Toolbar.ToolbarsManager, orientation, arrowSize);
				else 
					this.arrowElement.Initialize(orientation, arrowSize);
				
				return this.arrowElement;
			}
		}
		#endregion ArrowElement

		#region ChevronElement
		internal ChevronUIElement ChevronElement
		{
			get
			{
				if (this.chevronElement == null)
				{
					this.chevronElement = new ChevronUIElement(this, 
						this.ToolbarsManager.GetChevronBitmap(true, this.IsVertical, 
						this.QuickCustomizeTool.UseLargeImagesOnToolbarResolved));
				}

				return this.chevronElement;
			}
		}
		#endregion ChevronElement

		#region IsVertical
		internal bool IsVertical { get { return this.Toolbar.IsVertical; } }
		#endregion IsVertical

		#region QuickCustomize2003Element
		internal ImageUIElementBase QuickCustomize2003Element
		{
			get
			{
				if (this.quickCustomize2003Element == null)
				{
					this.quickCustomize2003Element = new QuickCustomize2003UIElement(this, this.Toolbar);
				}
				else
				{
					this.quickCustomize2003Element.Initialize(this.Toolbar);
				}

				return this.quickCustomize2003Element;
			}
		}
		#endregion QuickCustomize2003Element

		#region QuickCustomizeBumped2003Element
		internal ImageUIElementBase QuickCustomizeBumped2003Element
		{
			get
			{
				if (this.quickCustomizeBumped2003Element == null)
				{
					this.quickCustomizeBumped2003Element =
						new QuickCustomizeBumped2003UIElement(this, this.Toolbar);
				}
				else
				{
					this.quickCustomizeBumped2003Element.Initialize(this.Toolbar);
				}

				return this.quickCustomizeBumped2003Element;
			}
		}
		#endregion QuickCustomizeBumped2003Element

		#region QuickCustomizeTool

		internal QuickCustomizeTool QuickCustomizeTool
		{
			get { return this.PrimaryContext as QuickCustomizeTool; }
		}
		#endregion // QuickCustomizeTool

		#region IsMouseOver

		internal bool IsMouseOver
		{
			get { return this.isMouseOver; }
		}
		#endregion // IsMouseOver

		#region ButtonState
		/// <summary>
		/// Returns a value indicating the state of the button.
		/// </summary>
		public UIElementButtonState ButtonState
		{
			get
			{
				UIElementButtonState state = UIElementButtonState.None;

				QuickCustomizeTool tool = this.QuickCustomizeTool;

				if (tool.EnabledResolved)
				{
					// Just because we are positioned over a disabled tool doesn't
					// mean we shouldn't show the hot state however the button
					// will likely show up with a disabled appearance.
					//
					if (this.IsMouseOver)
					{
						state |= UIElementButtonState.Hot;
					}

					if (this.IsMouseOver && tool.IsPressed)
					{
						state |= UIElementButtonState.Pressed;
					}
				}

				return state;
			}
		}
		#endregion // ButtonState

		#region ShouldDrawRoundedBorders

		private bool ShouldDrawRoundedBorders
		{
			get
			{
				QuickCustomizeTool tool = this.QuickCustomizeTool;
				if (tool == null)
					return false;

				if (tool.ButtonStyle != UIElementButtonStyle.WindowsVistaToolbarButton)
				{
					return false;
				}
				else
				{
					if (tool.DrawAsActive
					    // We're also going to draw the border rounded if the popup for this control 
					    // is currently open or opening.
						|| tool.IsOpen || tool.IsOpening
					    )
					{
						return true;
					}
				}

				return false;
			}
		}

		#endregion // ShouldDrawRoundedBorders

		#region Internal

		internal void InitAppearanceInternal(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			this.InitAppearance(ref appearance, ref requestedProps);
		}

		internal void InitializeElement(
			UltraToolbarBase toolbar
			)
		{
			this.PrimaryContext = toolbar.QuickCustomizeTool;

			// the wrapped UIElement may have been destroyed and
			// recreated recently.
			this.chevronElement = null;
			this.arrowElement = null;
		}
		#endregion //Internal
		
		#region Private
		private void DropDownPopupMenu(bool delay, bool closeIfAlreadyOpen)
		{
			Control control = this.Control;
			if (control == null || control.IsDisposed || control.Disposing)
				return;

			Rectangle rectInScreen = control.RectangleToScreen(this.Rect);

			Infragistics.Win.DropDownPosition dropDownPosition = this.IsVertical ? Infragistics.Win.DropDownPosition.RightOfExclusionRect : Infragistics.Win.DropDownPosition.BelowExclusionRect;

			Point ownerOrigin;
			if (this.IsVertical)
				ownerOrigin = Control.PointToScreen(new Point(this.Rect.X, this.Rect.Top));
			else
				ownerOrigin = Control.PointToScreen(new Point(this.Rect.Right, this.Rect.Bottom));

			bool isFlush = this.IsVertical ? false : true;

			Toolbar.QuickCustomizeTool.DropDown(this.Control, ownerOrigin, rectInScreen, dropDownPosition, delay, closeIfAlreadyOpen, isFlush, true, null);
		}
		#endregion //Private

		#region Member Variables

		private bool popupAlreadyOpen = false;

		ChevronUIElement chevronElement;
		ArrowUIElement arrowElement;
		QuickCustomize2003UIElement quickCustomize2003Element;
		QuickCustomizeBumped2003UIElement quickCustomizeBumped2003Element;

		private bool isMouseOver;
		#endregion // Member Variables

	}
}
