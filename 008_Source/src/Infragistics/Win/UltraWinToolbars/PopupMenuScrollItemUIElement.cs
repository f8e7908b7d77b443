/*
 * Implements the up or down scroll arrow of a popup menu. Entering the element with the mouse
 * starts a scroll through the menu agent in this element's direction, or only redirects one
 * already running; leaving sets the direction to ScrollNone. The mouse handlers keep hot-tracked
 * and pressed flags, and InitAppearance reads them to choose Office2007 or ScenicRibbon colours
 * before passing any remaining properties to the base. GetImageElement reuses or creates an
 * ArrowUIElement facing the scroll direction and places it near the matching edge.
 * InitializeElement lets a reused element be pointed at another direction.
 */
using System.Drawing;
using System.Windows.Forms;

using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;


namespace Infragistics.Win.UltraWinToolbars
{
	#region PopupMenuScrollItemUIElement
	/// <summary>
	/// This object represents a single UIElement within a popup menu(s). Each one 
	/// represents either the up or down scroll area. When it is hot tracked 
	/// it displays a highlight.
	/// </summary>
    /// <remarks>
    /// <para class="body">UIElements of different types may be added as children by the UIElement's owner.</para>
    /// <para class="body">When a UIElement is added as a child, its container becomes its parent and the parent UIElement contains the child.</para>
    /// <para class="body"><b>Note:</b>Before modifying a UIElement, see <see cref="UIElement"/> for caution.</para>
    /// <seealso cref="UIElement"/> <seealso cref="UIElement.Parent"/>
    /// </remarks>
	public class PopupMenuScrollItemUIElement : PopupMenuSpecialItemUIElement
	{
		#region Member Variables
		/// <summary>
		/// Set by the constructor or InitializeElement; it chooses the arrow orientation, the UI
		/// role and the direction handed to the menu agent.
		/// </summary>
		private ScrollDirection scrollDirection;
		#endregion //Member Variables

        #region Private Vars

        /// <summary>
        /// True from OnMouseEnter until OnMouseLeave; selects the hot-tracked colour sets.
        /// </summary>
        private bool isHotTracked = false;
        /// <summary>
        /// Set in OnMouseDown and cleared in OnMouseUp; only the ScenicRibbon branch reads it, and
        /// only while the element is also hot tracked.
        /// </summary>
        private bool isMouseDown = false;

        #endregion //Private Vars

		#region Constructor

		internal PopupMenuScrollItemUIElement( UIElement parent, ScrollDirection scrollDirection )
			: base( parent )
		{
			this.scrollDirection = scrollDirection;
		}

		#endregion Constructor

		#region BorderStyle

		/// <summary>
		/// Returns the border style for the object
		/// </summary>
        /// <remarks>
        /// <para class="body">If set, causes the object's <see cref="UIElement.Rect"/> to be reduced to compensate for the border.</para>
        /// <para class="body">The default value is <see cref="UIElementBorderStyle.Solid"/>.</para>
        /// <seealso cref="Infragistics.Win.UIElementBorderStyle"/><seealso cref="UIElement.Rect"/>
        /// </remarks>
		public override Infragistics.Win.UIElementBorderStyle BorderStyle
		{
			get
			{
                // Both Office2007 and ScenicRibbon get Rounded1; any other style, or a null
                // ToolbarsManager, falls through to the base border style.
                if (this.ToolbarsManager != null)
                    switch (this.ToolbarsManager.StyleResolved)
                    {
                        case ToolbarStyle.Office2007:
                        case ToolbarStyle.ScenicRibbon:
                            return Infragistics.Win.UIElementBorderStyle.Rounded1;
                    }

				return base.BorderStyle;
			}
		}

		# endregion //BorderStyle

        #region DrawIconArea
        /// <summary>
        /// Scroll items return false in every style and state.
        /// </summary>
        internal override bool DrawIconArea
        {
            get
            {
                return false;
            }
        }
        #endregion //DrawIconArea

		#region DrawAsActive
		protected internal override bool DrawAsActive
		{
			get
			{
				UltraToolbarsManager tbm = this.ToolbarsManager;

				// Only Office2007 draws as active; ScenicRibbon does not, even though it has its
				// own colour set.
				return tbm != null && tbm.StyleResolved == ToolbarStyle.Office2007;
			}
		}
		#endregion //DrawAsActive

		#region InitAppearance

		protected override void InitAppearance(
			ref Infragistics.Win.AppearanceData appearance,
			ref Infragistics.Win.AppearancePropFlags requestedProps
			)
		{
			// Each branch sets a property only when it was requested and clears that flag, so the
			// base cannot override it. Example: Office2007, hot tracked, with BackColor,
			// BorderColor and ForeColor requested sets back colour and border, and only ForeColor
			// reaches the base.
			UltraToolbarsManager tbm = this.ToolbarsManager;

			if (tbm != null)
				switch (tbm.StyleResolved)
				{
					case ToolbarStyle.Office2007:
						// Office2007 hot tracking uses a dark-to-light GlassTop50 gradient; the
						// normal state below uses light-to-dark with a Vertical gradient.
						if (this.isHotTracked == true)
						{
							if ((requestedProps & AppearancePropFlags.BackColor) != 0)
							{
								requestedProps &= ~AppearancePropFlags.BackColor;
								appearance.BackColor = Office2007ColorTable.Colors.PopupMenuScrollItemHotTrackedGradientDark;
							}

							if ((requestedProps & AppearancePropFlags.BackColor2) != 0)
							{
								requestedProps &= ~AppearancePropFlags.BackColor2;
								appearance.BackColor2 = Office2007ColorTable.Colors.PopupMenuScrollItemHotTrackedGradientLight;
							}

							if ((requestedProps & AppearancePropFlags.BackGradientStyle) != 0)
							{
								requestedProps &= ~AppearancePropFlags.BackGradientStyle;
								appearance.BackGradientStyle = GradientStyle.GlassTop50;
							}
						
							if ((requestedProps & AppearancePropFlags.BorderColor) != 0)
							{
								requestedProps &= ~AppearancePropFlags.BorderColor;
								appearance.BorderColor = Office2007ColorTable.Colors.PopupMenuScrollItemHotTrackedBorder;
							}
						}
						else
						{
							if ((requestedProps & AppearancePropFlags.BackColor) != 0)
							{
								requestedProps &= ~AppearancePropFlags.BackColor;
								appearance.BackColor = Office2007ColorTable.Colors.PopupMenuScrollItemGradientLight;
							}

							if ((requestedProps & AppearancePropFlags.BackColor2) != 0)
							{
								requestedProps &= ~AppearancePropFlags.BackColor2;
								appearance.BackColor2 = Office2007ColorTable.Colors.PopupMenuScrollItemGradientDark;
							}

							if ((requestedProps & AppearancePropFlags.BackGradientStyle) != 0)
							{
								requestedProps &= ~AppearancePropFlags.BackGradientStyle;
								appearance.BackGradientStyle = GradientStyle.Vertical;
							}

							if ((requestedProps & AppearancePropFlags.BorderColor) != 0)
							{
								requestedProps &= ~AppearancePropFlags.BorderColor;
								appearance.BorderColor = Office2007ColorTable.Colors.PopupMenuScrollItemBorder;
							}
						}
						break;
					case ToolbarStyle.ScenicRibbon:
						// The pressed colours need both flags, so a button still held after the
						// mouse has left shows the normal colours.
						if (this.isHotTracked == true)
						{
							if (isMouseDown)
							{
								if ((requestedProps & AppearancePropFlags.BackColor) != 0)
								{
									requestedProps &= ~AppearancePropFlags.BackColor;
									appearance.BackColor = ScenicRibbonColorTable.Colors.PopupMenuScrollItemPressedGradientDark;
								}

								if ((requestedProps & AppearancePropFlags.BackColor2) != 0)
								{
									requestedProps &= ~AppearancePropFlags.BackColor2;
									appearance.BackColor2 = ScenicRibbonColorTable.Colors.PopupMenuScrollItemPressedGradientLight;
								}

								if ((requestedProps & AppearancePropFlags.BorderColor) != 0)
								{
									requestedProps &= ~AppearancePropFlags.BorderColor;
									appearance.BorderColor = ScenicRibbonColorTable.Colors.PopupMenuScrollItemPressedBorder;
								}
							}
							else
							{
								if ((requestedProps & AppearancePropFlags.BackColor) != 0)
								{
									requestedProps &= ~AppearancePropFlags.BackColor;
									appearance.BackColor = ScenicRibbonColorTable.Colors.PopupMenuScrollItemHotTrackedGradientDark;
								}

								if ((requestedProps & AppearancePropFlags.BackColor2) != 0)
								{
									requestedProps &= ~AppearancePropFlags.BackColor2;
									appearance.BackColor2 = ScenicRibbonColorTable.Colors.PopupMenuScrollItemHotTrackedGradientLight;
								}
	                        
								if ((requestedProps & AppearancePropFlags.BorderColor) != 0)
								{
									requestedProps &= ~AppearancePropFlags.BorderColor;
									appearance.BorderColor = ScenicRibbonColorTable.Colors.PopupMenuScrollItemHotTrackedBorder;
								}
							}
						}
						else
						{
							if ((requestedProps & AppearancePropFlags.BackColor) != 0)
							{
								requestedProps &= ~AppearancePropFlags.BackColor;
								appearance.BackColor = ScenicRibbonColorTable.Colors.PopupMenuScrollItemGradientDark;
							}

							if ((requestedProps & AppearancePropFlags.BackColor2) != 0)
							{
								requestedProps &= ~AppearancePropFlags.BackColor2;
								appearance.BackColor2 = ScenicRibbonColorTable.Colors.PopupMenuScrollItemGradientLight;
							}

							if ((requestedProps & AppearancePropFlags.BorderColor) != 0)
							{
								requestedProps &= ~AppearancePropFlags.BorderColor;
								appearance.BorderColor = ScenicRibbonColorTable.Colors.PopupMenuScrollItemBorder;
							}
						}

						// Applied in all three ScenicRibbon states, unlike Office2007, which
						// changes the gradient style with hot tracking.
						if ((requestedProps & AppearancePropFlags.BackGradientStyle) != 0)
						{
							requestedProps &= ~AppearancePropFlags.BackGradientStyle;
							appearance.BackGradientStyle = GradientStyle.GlassTop50;
						}
 
						break;
				}

			// The base is skipped only when the style branches met every request; for other styles
			// or a null manager, all flags pass through.
			if ( requestedProps != 0 )
			{
				base.InitAppearance( ref appearance, ref requestedProps );
			}
		}

		#endregion InitAppearance

		#region OnMouseDown

		protected override bool OnMouseDown(MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
		{
			// Only records the pressed state for InitAppearance; no repaint is requested here.
			this.isMouseDown = true;
			return base.OnMouseDown (e, adjustableArea, ref captureMouseForElement);
		}

		#endregion //OnMouseDown

		#region OnMouseEnter

		protected override void OnMouseEnter()
		{
			// The flag is set before Invalidate so the repaint picks up the hot-tracked colours.
			this.isHotTracked = true;

            this.Invalidate();
          
			base.OnMouseEnter();

			// A new scroll starts only when the agent reports none for this element; otherwise
			// only the direction of the current scroll is changed.
			if (this.MenuAgent.GetScrollDirection(this) == ScrollDirection.ScrollNone)
				this.MenuAgent.StartScroll(this.scrollDirection, this);
			else 
				this.MenuAgent.SetScrollDirection(this.scrollDirection, this);
		}
		#endregion OnMouseEnter

		#region OnMouseLeave

		protected override void OnMouseLeave()
		{
            this.isHotTracked = false;
            this.Invalidate();

			base.OnMouseLeave ();
			// Leaving stops scrolling by setting the direction to ScrollNone through the agent,
			// not by a separate stop call.
			this.MenuAgent.SetScrollDirection(ScrollDirection.ScrollNone, this);
		}
		#endregion OnMouseLeave

		#region OnMouseUp

		protected override bool OnMouseUp(MouseEventArgs e)
		{
			// Clearing the flag returns a hot-tracked ScenicRibbon button from pressed to
			// hot-tracked colours on the next paint.
			this.isMouseDown = false;
			return base.OnMouseUp (e);
		}

		#endregion //OnMouseUp

		#region UIRole

		public override Infragistics.Win.AppStyling.UIRole UIRole
		{
			get
			{
				UltraToolbarsManager toolbarsManager = this.ToolbarsManager;
				if ( toolbarsManager != null )
				{
					// Yields null when there is no manager or when the direction is neither up nor
					// down, for example ScrollNone.
					if ( this.scrollDirection == ScrollDirection.ScrollUp )
						return StyleUtils.GetRole( toolbarsManager, StyleUtils.Role.MenuScrollButtonUp );
					else if ( this.scrollDirection == ScrollDirection.ScrollDown )
						return StyleUtils.GetRole( toolbarsManager, StyleUtils.Role.MenuScrollButtonDown );
				}

				return null;
			}
		}

		#endregion //UIRole

		#region GetImageElement
		/// <summary>
		/// Retrieves a ImageUIElement positioned inside of the passed in rect
		/// </summary>
		/// <param name="oldElements">Existing element collection</param>
		/// <param name="rectParent">Rect to draw the image in</param>
		/// <returns>ImageUIElement to draw for this element</returns>
		protected internal override ImageUIElementBase GetImageElement( UIElementsCollection oldElements, Rectangle rectParent )
		{
			// Retrieve our appearance with just the image information.
			AppearanceData appData = new AppearanceData();

			// No style branch in InitAppearance handles these image flags, so this call always
			// passes them on to the base.
			AppearancePropFlags requestedProps = AppearancePropFlags.Image |
				AppearancePropFlags.ImageHAlign |
				AppearancePropFlags.ImageVAlign;

			InitAppearance(ref appData, ref requestedProps);

            ArrowUIElement.ArrowOrientation ORIENTATION;

			if (scrollDirection == ScrollDirection.ScrollUp)
                ORIENTATION = ArrowUIElement.ArrowOrientation.Up;
			else
                ORIENTATION = ArrowUIElement.ArrowOrientation.Down;

            // Reuses an arrow from the previous children when one exists; Initialize then resets
            // orientation and size.
            ArrowUIElement arrowUIElement = (ArrowUIElement)ExtractExistingElement(oldElements, typeof(ArrowUIElement), true);

			// If we didn't reuse an element create a new one
			if (arrowUIElement == null)
                arrowUIElement = new ArrowUIElement(this, this.ToolbarsManager, ORIENTATION, ArrowUIElement.ArrowSize.Medium);
			else
                arrowUIElement.Initialize(ORIENTATION, ArrowUIElement.ArrowSize.Medium);	// just in case its been positioned as a checkmark


			Image image = arrowUIElement.Image;

			// If our image width is greater than the width of the rect that was passed in,
			// we will need to make sure we draw it left aligned.
			Rectangle imageRect = rectParent;
			// Centres the arrow horizontally using integer division: a rect 20 wide and an image 8
			// wide give X += 6, and the width becomes 8.
			imageRect.X += (imageRect.Width - image.Size.Width) / 2;
			imageRect.Width = image.Size.Width;
			if (scrollDirection == ScrollDirection.ScrollUp)
			{
				// Centres the up arrow within the top 12 pixels of the rect: an image 6 high gives
				// Y += 3.
				imageRect.Y += (12-image.Size.Height) / 2;
				imageRect.Height = image.Size.Height;
			}
			else
			{
				// Places the down arrow within the bottom 12 pixels and stretches the rect to the
				// parent's bottom: with bottom 100 and an image 6 high, Y = 100 - 6 - 3 = 91 and
				// Height = 9.
				imageRect.Y = rectParent.Bottom - image.Size.Height - (12-image.Size.Height) / 2;
				imageRect.Height = rectParent.Bottom - imageRect.Y;
			}
					

			arrowUIElement.Rect = imageRect;

			return arrowUIElement;

		}
		#endregion //GetImageElement

		#region InitializeElement

		internal void InitializeElement( ScrollDirection scrollDirection )
		{
			// Changes only the stored direction; the arrow and role follow it the next time they
			// are read.
			this.scrollDirection = scrollDirection;
		}

		#endregion //InitializeElement
	}
	#endregion PopupMenuScrollItemUIElement
}
