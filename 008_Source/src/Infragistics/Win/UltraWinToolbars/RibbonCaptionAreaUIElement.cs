#region Using directives
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;

using System.Windows.Forms;

using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinTabs;
using Infragistics.Shared;
using Infragistics.Win.Layout;
using Infragistics.Win.AppStyling;
using static Infragistics.Win.XPThemes;

using UIElementBorderStyle = Infragistics.Win.UIElementBorderStyle;

#endregion Using directives

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// UI element for caption area of ribbon.
	/// </summary>
	public class RibbonCaptionAreaUIElement : UIElement, IElementSupportsGlass
	{
		#region Private Variables

		private RibbonCaptionUIElement captionElement = null;
		QatTopAreaUIElement qatAreaElement = null;
		QatQuickCustomizeToolUIElement customizeElement = null;

		/// <summary>
		/// Contains the caption bar that includes the reagion above the contextual tab groups.
		/// </summary>
		internal Rectangle captionAreaRectIncludingContextualTabGroups = Rectangle.Empty;

		#endregion Private Variables

		#region Constructor

		internal RibbonCaptionAreaUIElement( RibbonAreaUIElement parent )
			: base( parent )
		{
		}

		#endregion Constructor

		#region Private/Internal Properties

		private RibbonCaptionUIElement CaptionElement
		{
			get
			{
				if ( null == this.captionElement )
					this.captionElement = new RibbonCaptionUIElement( this );

				return this.captionElement;
			}
		}

		private QatQuickCustomizeToolUIElement CustomizeElement
		{
			get
			{
				if ( null == this.customizeElement )
					this.customizeElement = new QatQuickCustomizeToolUIElement( this,
						this.Ribbon.QuickAccessToolbar.QuickCustomizeTool );

				return this.customizeElement;
			}
		}

		private QatTopAreaUIElement QatAreaElement
		{
			get
			{
				if ( null == this.qatAreaElement )
					this.qatAreaElement = new QatTopAreaUIElement( this );

				return this.qatAreaElement;
			}
		}

		private Ribbon Ribbon
		{
			get
			{
				return this.GetContext( typeof( Ribbon ) ) as Ribbon;
			}
		}

		#endregion Private/Internal Properties

		#region Base class overrides

		#region GetNonClientHitTestCode

		/// <summary>
		/// Overridden. Returns the caption hit test code which makes the entire non-client area act as the window caption.
		/// </summary>
		/// <param name="point">Client point.</param>
		/// <returns>HTCAPTION</returns>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public override int GetNonClientHitTestCode( Point point )
		{
            return 2; // HTCAPTION
		}

		#endregion // GetNonClientHitTestCode

		#region ContinueDescendantSearch

		/// <summary>
		/// Determines if child element search should continue given the specified type.
		/// </summary>
		/// <param name="type">Type being searched for.</param>
		/// <param name="contexts">Custom contexts specified by the caller.</param>
		protected override bool ContinueDescendantSearch( Type type, object[] contexts )
		{
			if ( typeof( RibbonGroupUIElement ) == type || 
				typeof( TaskPaneToolbarUIElement ) == type )
				return false;

			if ( contexts != null )
			{
				for ( int i = 0; i < contexts.Length; i++ )
				{
					if ( contexts[i] is UltraToolbarBase )
					{
						UltraToolbarBase toolbar = (UltraToolbarBase)contexts[i];
						return toolbar is QuickAccessToolbar || toolbar is RibbonTabItemToolbar;
					}
				}
			}

			return true;
		}
		#endregion // ContinueDescendantSearch

		#region InitAppearance

		/// <summary>
		/// Initializes the appearance properties for the element. The element
		/// sets the <paramref name="requestedProps"/> bitmask to indicate which properties still need
		/// resolution.
		/// </summary>
		/// <param name="appearance">Reference to a structure that contains the property values.</param>
		/// <param name="requestedProps">Reference to a bitmask indicating property values that still need resolution.</param>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			if ( null != this.Ribbon )
				this.Ribbon.ResolveCaptionAreaAppearance( ref appearance, ref requestedProps );

			base.InitAppearance (ref appearance, ref requestedProps);
		}
		#endregion // InitAppearance

		#region DrawBorders

		/// <summary>
		/// Draws the element's borders.
		/// </summary>
		/// <param name="drawParams">The draw paramaters representing the current clipping region, callback objects etc.</param>
		protected override void DrawBorders( ref UIElementDrawParams drawParams )
		{
			if ( Utilities.IsHighContrast == false && !this.Ribbon.IsOnGlassArea )
			{
				Color borderInner = drawParams.AppearanceData.BorderColor2;
				Color borderOuter = drawParams.AppearanceData.BorderColor;
				Color borderColorInactive = SystemColors.InactiveCaption;

				switch ( this.Ribbon.ToolbarsManager.StyleResolved )
				{
					case ToolbarStyle.Office2003:
						{
							if ( borderInner == Color.Empty )
								borderInner = Office2003Colors.ToolbarGradientDark;

							if ( borderOuter == Color.Empty )
								borderOuter = Office2003Colors.ToolbarGradientLight;

							break;
						}
					case ToolbarStyle.Office2007:
						{
							if ( borderInner == Color.Empty )
								borderInner = Office2007ColorTable.Colors.RibbonCaptionAreaBottomInnerBorder;

							if ( borderOuter == Color.Empty )
								borderOuter = Office2007ColorTable.Colors.RibbonCaptionAreaBottomOuterBorder;

							borderColorInactive = Office2007ColorTable.Colors.RibbonCaptionAreaInactive;

							break;
						}
					default:
						{
							if ( borderInner == Color.Empty )
								borderInner = SystemColors.Control;

							if ( borderOuter == Color.Empty )
								borderOuter = SystemColors.ControlLightLight;

							break;
						}
				}

				if ( !this.Ribbon.DrawCaptionAsActive && !this.Ribbon.IsOnGlassArea )
				{
					borderInner = DrawUtility.CombineRgbColors( borderInner, 0.6m, borderColorInactive, 0.4m );
					borderOuter = DrawUtility.CombineRgbColors( borderOuter, 0.6m, borderColorInactive, 0.4m );
				}

				Pen penInner = drawParams.GetPen( DrawCache.PenType.Solid, borderInner );
				Pen penOuter = drawParams.GetPen( DrawCache.PenType.Solid2, borderOuter );

				Rectangle r = drawParams.Element.Rect;

				Point prev = new Point( r.Left, r.Bottom - 2 );
				Point next = new Point( r.Right, r.Bottom - 2 );
				Point prev2 = new Point( r.Left, r.Bottom - 1 );
				Point next2 = new Point( r.Right, r.Bottom - 1 );

				drawParams.Graphics.DrawLine( penInner, prev, next );
				drawParams.Graphics.DrawLine( penOuter, prev2, next2 );
			}

			base.DrawBorders (ref drawParams);
		}
		#endregion // DrawBorders

		#region PositionChildElements

		/// <summary>
		/// Positions the child elements. Element should call PositionChildElement
		/// for each of its child UIElements.
		/// </summary>
		protected override void PositionChildElements()
		{
			Rectangle rect = this.RectInsideBorders;

			ArrayList oldElements = this.childElementsCollection;
			this.childElementsCollection = null; // This will force the creation of a new collection

			if ( rect.Height <= 0 && rect.Width <= 0 )
				return;

			Ribbon ribbon = this.Ribbon;
			if ( null == ribbon )
				return;

			Rectangle systemMenuRect = Rectangle.Empty;
			int ribbonPaddingTop = ribbon.Metrics.CaptionAreaPaddingTopResolved;
			if ( ribbon.IsSystemMenuVisibleInCaption( true ) )
			{
				systemMenuRect = rect;
				systemMenuRect.Width = Ribbon.RibbonMetrics.SystemMenuIconSize.Width;

				if ( ribbonPaddingTop > 4 )
				{
					systemMenuRect.X -= 2;

					if ( FormWindowState.Normal == ribbon.ToolbarsManager.FormWindowState )
						systemMenuRect.Y -= 3;
				}

				rect.X += systemMenuRect.Width;
				rect.Width -= systemMenuRect.Width;
			}

			FormCaptionButtons sysButtons = ribbon.GetCaptionAreaButtons( true );
			Rectangle sysButtonsRect = Rectangle.Empty;
			if ( sysButtons != 0 || this.Ribbon.ToolbarsManager.HasGlassArea )
			{
				Size captionButtonsSize = ribbon.Metrics.GetCaptionButtonsSize( true );
				int width = captionButtonsSize.Width;
				int height = captionButtonsSize.Height;

				sysButtonsRect = new Rectangle( rect.Right - width, rect.Y, width, height );
				DrawUtility.AdjustVAlign( VAlign.Middle, ref sysButtonsRect, rect );

				rect.Width -= width;
			}

			if ( ribbon.IsFluentApplicationMenuVisible )
			{
				Size size = Ribbon.RibbonMetrics.ApplicationMenuButtonSize;

				rect.X += size.Width;
				rect.Width -= size.Width;
			}

			if ( ribbon.IsQatAboveRibbon )
			{
				int qatExtent = ribbon.Metrics.QatExtentOnTop;
				bool hasExtent = qatExtent > 0;

				Rectangle qatRect = rect;
				qatRect.Width = qatExtent;
				qatRect.Y -= ribbon.Metrics.QatCaptionAreaOverlapResolved;
				qatRect.Height += ribbon.Metrics.QatCaptionAreaOverlapResolved;

				if ( RibbonStyle.Scenic == ribbon.Style &&
					ribbon.IsOnGlassArea &&
					FormWindowState.Normal == ribbon.ToolbarsManager.FormWindowState )
				{
					qatRect.Y -= 3;
				}

				#region Scenic Separator

				if ( RibbonStyle.Scenic == ribbon.Style )
				{
					if ( !Utilities.IsHighContrast )
					{
						ImageUIElement imageUIElem = new ImageUIElement( this, ribbon.ToolbarsManager.QatTopSeparatorBitmap );
						imageUIElem.CenterImage = true;
						imageUIElem.Rect = new Rectangle( qatRect.X, qatRect.Y, 10, qatRect.Height );
						this.ChildElements.Add( imageUIElem );
					}

					qatRect.X += 10;
					rect.X += 10;
					rect.Width -= 10;
				}

				#endregion // Scenic Separator

				if ( hasExtent &&
					ribbon.IsFluentApplicationMenuVisible )
				{
					qatExtent += -7;
					qatRect.X += -7;
				}

				if ( qatExtent <= rect.Width )
				{
					rect.X += qatExtent;
					rect.Width -= qatExtent;

					this.QatAreaElement.Rect = qatRect;
					if ( hasExtent )
					{
						this.ChildElements.Add( this.QatAreaElement );
						rect.X += 1;
						rect.Width -= 1;
					}

					#region Quick Customize Tool Element

					Rectangle customizeRect = rect;
					customizeRect.Width = ribbon.Metrics.QatCustomizeButtonWidth;
					if ( rect.Width >= customizeRect.Width )
					{
						customizeRect.Y = this.QatAreaElement.RectInsideBorders.Y;
						customizeRect.Height = this.QatAreaElement.RectInsideBorders.Height;

						rect.X += customizeRect.Width + 2;
						rect.Width -= customizeRect.Width + 2;

						this.CustomizeElement.Rect = customizeRect;
						this.ChildElements.Add( this.CustomizeElement );

						#region Scenic Separator

						if ( RibbonStyle.Scenic == ribbon.Style )
						{
							if ( !Utilities.IsHighContrast )
							{
								ImageUIElement imageUIElem = new ImageUIElement( this, ribbon.ToolbarsManager.QatTopSeparatorBitmap );
								imageUIElem.CenterImage = true;
								imageUIElem.Rect = new Rectangle( rect.X, qatRect.Y, 10, qatRect.Height );

								this.ChildElements.Add( imageUIElem );
							}

							rect.X += 10;
							rect.Width -= 10;
						}

						#endregion // Scenic Separator
					}

					#endregion // Quick Customize Tool Element
				}
			}

			// Now adjust the workRect for the tab items.
			//
			Rectangle origRect = rect;
			Rectangle r = rect;
			this.captionAreaRectIncludingContextualTabGroups = rect;
			this.captionAreaRectIncludingContextualTabGroups.Y = this.Rect.Y;
			this.captionAreaRectIncludingContextualTabGroups.Height = this.Rect.Height;

			#region Contextual tab group captions

			// Position the contextual tab group captions.
			//
			if ( ribbon.Metrics.ShowContextualTabGroupCaptions && rect.Width > 0 )
			{
				Rectangle rightMostTabCapRect = Rectangle.Empty;

				if ( ribbon.ContextualTabGroups.Count > 0 )
				{
					// Determine the first displayed tab item.
					//
					ITabItem firstTab = ribbon.TabManager.FirstDisplayedTabItem;

					// Now loop over the tab items and determine the contextual tab groups and
					// the bounding rectangles around all the tabs belonging to particular
					// contextual tab groups.
					//
					ContextualTabGroup lastContextTabGroup = null;
					Rectangle tabItemRect = Rectangle.Empty;
					Rectangle captionRect = origRect;
					captionRect.Height += 1;
					while ( null != firstTab )
					{
						RibbonTab tab = firstTab as RibbonTab;
						if ( null != tab )
						{
							if ( null != tab.ContextualTabGroup || null != lastContextTabGroup )
							{
								UIElement tabElem = ribbon.TabManager.GetUIElement( firstTab );
								Rectangle tabRect = null != tabElem ? tabElem.Rect : Rectangle.Empty;

								if ( tab.ContextualTabGroup != lastContextTabGroup &&
									null != lastContextTabGroup )
								{
									// Tabs can have overlaps between them. In this case, the clip rect of
									// the caption might end up clipping tabs of the adjacent group.
									//
									if ( tabRect.IntersectsWith( tabItemRect ) )
									{
										if ( tabRect.Left < tabItemRect.Right )
										{
											int diffAmt = tabItemRect.Right - tabRect.Left;
											tabRect.X += diffAmt;
											tabRect.Width -= diffAmt;
										}
										else if ( tabRect.Right > tabItemRect.Left )
										{
											int diffAmt = tabRect.Right - tabItemRect.Left;
											tabItemRect.X += diffAmt;
											tabItemRect.Width -= diffAmt;
										}
									}

									this.PositionTabGroupCaptionElement( oldElements, lastContextTabGroup, tabItemRect, captionRect, ref rightMostTabCapRect ); ;

									lastContextTabGroup = null;
								}
								else if ( null == lastContextTabGroup &&
									firstTab != ribbon.TabManager.FirstVisibleTabItem &&
									ribbon.TabManager.InterTabSpacingResolved < 0 )
								{
									tabRect.X += -ribbon.TabManager.InterTabSpacingResolved;
									tabRect.Width -= -ribbon.TabManager.InterTabSpacingResolved;
								}

								if ( null == tabElem )
									break;

								if ( null == lastContextTabGroup )
									tabItemRect = tabRect;
								else
									tabItemRect = Rectangle.Union( tabItemRect, tabRect );

								lastContextTabGroup = tab.ContextualTabGroup;
							}
						}

						firstTab = ribbon.TabManager.GetNextVisibleTabItemInRow( firstTab );
					}

					// Just in case.
					if ( null != lastContextTabGroup )
					{
						PositionTabGroupCaptionElement( oldElements, lastContextTabGroup, tabItemRect, captionRect, ref rightMostTabCapRect ); ;
						lastContextTabGroup = null;
					}
				}

				// If we have positioned contex group captions then calculate leftCaptionRect and
				// rightCaptionRec. If no context group captions were positioned then leave them empty
				// which will make the caption and icon be relative to the left of the ribbon caption area.
				//
				if ( !rightMostTabCapRect.IsEmpty )
				{
					rect.Width = rightMostTabCapRect.Left - rect.Left;

					r.X = rightMostTabCapRect.Right;
					r.Width = origRect.Right - rightMostTabCapRect.Right;

					if ( RibbonStyle.Scenic == ribbon.Style )
					{
						r.X += 3;
						r.Width -= 3;
					}
				}
			}

			#endregion // Contextual tab group captions
			
			// Now decide which rectangle got more space so we put the caption that part.
			//			

			Rectangle captionRectToUse = Rectangle.Empty;
			#region Caption rect

			// In scnic ribbon style, we don't want to draw the caption on the left when
			// we haven't drawn tabs because it'll overlap with the quick access toolbar.

			if ( RibbonStyle.Scenic == ribbon.Style )
			{
				captionRectToUse = rect;

				if ( rect.Width < r.Width )
				{
					// Get the application font.
					//
					AppearanceData appearance = new AppearanceData();
					AppearancePropFlags flags = AppearancePropFlags.FontData;
					ribbon.ResolveCaptionAreaAppearance( ref appearance, ref flags );

					Font appFont = null;
					bool disposeFont = true;

					try
					{	
						appFont = appearance.CreateFont( this.Control.Font );

						// If no font was specified then use the control's font.
						//
						if ( null == appFont )
						{
							appFont = this.Control.Font;
							disposeFont = false;
						}

						Graphics g = this.Control.CreateGraphics();
						try
						{
							float captionTextWidth = DrawUtility.MeasureString( g, "WWWWWWWW",  appFont ).Width;
		
							if ( rect.Width < captionTextWidth )
								captionRectToUse = r;
						}
						finally
						{
							if ( null != g )
								g.Dispose( );
						}
					}
					finally
					{
						if ( disposeFont && null != appFont )
							appFont.Dispose();
					}
				}
			}
			else
			{
				if ( rect.Width > r.Width )
					captionRectToUse = rect;
				else
					captionRectToUse = r;
			}
			
			#endregion // Caption rect

			// Position the caption element.
			//
            if ( captionRectToUse.Width > 0 )
			{
				if ( ribbonPaddingTop > 4 && 
					FormWindowState.Normal == ribbon.ToolbarsManager.FormWindowState )
					captionRectToUse.Y -= 3;

                this.CaptionElement.Rect = captionRectToUse;
				this.ChildElements.Add( this.CaptionElement );
			}

			#region Caption Buttons

			if ( sysButtons != 0 )
			{
				if ( ( sysButtons & FormCaptionButtons.Close ) != 0 )
					sysButtonsRect = this.PositionCaptionButton( ribbon, sysButtonsRect,
						SystemButtonId.Close, oldElements );
				if ( ( sysButtons & FormCaptionButtons.Maximize ) != 0 )
					sysButtonsRect = this.PositionCaptionButton( ribbon, sysButtonsRect,
						SystemButtonId.Maximize, oldElements );
				if ( ( sysButtons & FormCaptionButtons.Restore ) != 0 )
					sysButtonsRect = this.PositionCaptionButton( ribbon, sysButtonsRect,
						SystemButtonId.Restore, oldElements );
				if ( ( sysButtons & FormCaptionButtons.Minimize ) != 0 )
					sysButtonsRect = this.PositionCaptionButton( ribbon, sysButtonsRect,
						SystemButtonId.Minimize, oldElements );
				if ( ( sysButtons & FormCaptionButtons.ContextHelp ) != 0 )
					sysButtonsRect = this.PositionCaptionButton( ribbon, sysButtonsRect,
						SystemButtonId.ContextHelp, oldElements );
			}

			#endregion // Caption Buttons

			#region System menu

			if ( !systemMenuRect.IsEmpty )
			{
				SystemMenuTool systemMenu = ribbon.ToolbarsManager.CaptionSystemMenu;
				if ( null != systemMenu )
				{
					UIElement elem = ExtractExistingElement( oldElements, systemMenu.GetToolbarUIElementType( ), 
						true, systemMenu ) as UIElement;
					elem = systemMenu.GetToolbarUIElement( this, elem,
						systemMenu.DrawAsActive, systemMenu.IsPressed );
					elem.Rect = systemMenuRect;
					this.ChildElements.Add( elem );
				}
			}

			#endregion // System menu
		}

		private Rectangle PositionCaptionButton( Ribbon ribbon,
			Rectangle workRect, SystemButtonId id, ArrayList oldElements )
		{
			Size buttonSize = ribbon.Metrics.GetCaptionButtonSize( id );
			Rectangle buttonRect = new Rectangle( workRect.Right - buttonSize.Width, 
				workRect.Y, buttonSize.Width, buttonSize.Height );
			workRect.Width -= buttonSize.Width;

			UltraToolbarsManager tm = ribbon.ToolbarsManager;
			if ( null != tm )
			{
				if ( tm.StyleResolved != ToolbarStyle.Office2007 ||
					FormDisplayStyle.OffsetWindowOnBorder == tm.FormDisplayStyleResolved )
				{
					if ( tm.ThemesActive )
						workRect.Width -= 2;	// Provide padding in themed application.
					else
					{
						// When using themed buttons with non-themed application, Office2000 and 2003
						// style buttons will have 3DBorderStyle.RaisedSoft border. We are drawing
						// those 3D borders so the buttons will not be buttony enough, so here we are
						// adding padding for buttons for close button as close button is present in
						// applications with forms.
						//
						if ( id == SystemButtonId.Close )
							workRect.Width -= 2;	// Provide padding for the close button.
					}
				}
			}

			RibbonCaptionButtonUIElement buttonElem = ExtractExistingElement( oldElements, 
				typeof( RibbonCaptionButtonUIElement ), true, id ) as RibbonCaptionButtonUIElement;
			if ( null == buttonElem )
				buttonElem = new RibbonCaptionButtonUIElement( this, ribbon, id );

			buttonElem.Rect = buttonRect;
			this.ChildElements.Add( buttonElem );

			return workRect;
		}

		internal void PositionTabGroupCaptionElement(
			ArrayList oldElements, ContextualTabGroup tabGroup,
			Rectangle tabItemRect, Rectangle captionRect,
			ref Rectangle contextGroupsRect )
		{
			Rectangle rect = tabItemRect;
			rect.Y = captionRect.Y;

			// For scenic, make rect a little larger so it sticks out from underneath the
			// left and right of the tag item text.
			// 
			if ( this.Ribbon.Style == RibbonStyle.Scenic )
			{
				rect.X -= 2;
				rect.Width += 5;  // add 5 and not 4 because we have extra line in the left.
			}

			rect.Intersect( captionRect );
			if ( rect.Width == 0 )
				return;

			// For scenic, place the caption between the top padding and the tab items.
			// 
			if ( this.Ribbon.Style == RibbonStyle.Scenic )
			{
				rect.Y = 4;
				rect.Height = ( tabItemRect.Y - rect.Y ) - 1;
			}
			else
			{
				rect.Y = captionRect.Y;
				rect.Height = captionRect.Height;
			}

			ContextualTabGroupCaptionUIElement elem = ExtractExistingElement( oldElements, 
				typeof( ContextualTabGroupCaptionUIElement ), true, tabGroup ) as ContextualTabGroupCaptionUIElement;
			if ( null == elem )
				elem = new ContextualTabGroupCaptionUIElement( this );

			elem.Initialize( tabGroup );

			elem.Rect = rect;
			this.ChildElements.Add( elem );

			if ( contextGroupsRect.IsEmpty )
				contextGroupsRect = rect;
			else
				contextGroupsRect = Rectangle.Union( rect, contextGroupsRect );
		}
		#endregion // PositionChildElements

		#region RectInsideBorders

		/// <summary>
		/// Returns the rectangle representing the UIElement area before any XXXPadding properties.
		/// </summary>
		public override Rectangle RectInsideBorders
		{
			get
			{
				Rectangle r = this.Rect;

				Ribbon ribbon = this.Ribbon;
				if ( null != ribbon )
				{
					int ribbonPaddingTop = ribbon.Metrics.CaptionAreaPaddingTopResolved;
					r.Height -= ribbonPaddingTop + ribbon.Metrics.CaptionAreaPaddingBottomResolved;
					r.Y += ribbonPaddingTop;
				}
				else 
				{
					int defPadding = 4;
					r.Height -= defPadding + 2;
					r.Y += defPadding;
				}

				if ( null != this.parentElement )
					r.Intersect( this.parentElement.RectInsideBorders );

				return r;
			}
		}

		#endregion // RectInsideBorders

		#region UIRole Property

		/// <summary>
		/// Returns the associated UIRole object.
		/// </summary>
		public override UIRole UIRole
		{
			get
			{
				Ribbon ribbon = this.Ribbon;
				if ( null == ribbon )
					return null;

				return StyleUtils.GetRole( ribbon.ToolbarsManager, StyleUtils.Role.RibbonCaptionArea );
			}
		}

		#endregion // UIRole Property

		#region DrawTheme

		/// <summary>
		/// Draws the element using themes. 
		/// </summary>
		/// <param name="drawParams">The draw paramaters representing the current clipping region, callback objects etc.</param>
		/// <returns>True if the element was drawn using themes, otherwise false.</returns>
		/// <remarks>If this method returns true, the normal Draw method will skip calling DrawBackColor, DrawImageBackground, DrawBorders, and DrawText.</remarks>
		protected override bool DrawTheme( ref UIElementDrawParams drawParams )
		{
			Ribbon ribbon = this.Ribbon;
			UltraToolbarsManager tm = ribbon.ToolbarsManager;
			if ( null == tm )
				return base.DrawTheme( ref drawParams );

			if ( ToolbarFormBorderStyle.NonThemed == tm.CurrentToolbarFormBorderStyle )
				return base.DrawTheme( ref drawParams );

			bool drawCaptionAsActive = tm.DrawCaptionAsActive;

			Rectangle rect = this.Rect;
			Infragistics.Win.ThemedWindow.WindowEnabledState winState;
			if ( !( this.Enabled ) )
				winState = Infragistics.Win.ThemedWindow.WindowEnabledState.Disabled;
			else if ( drawCaptionAsActive )
				winState = Infragistics.Win.ThemedWindow.WindowEnabledState.Active;
			else 
				winState = Infragistics.Win.ThemedWindow.WindowEnabledState.Inactive;

			Infragistics.Win.XPThemes.Window.DrawWindowCaption( false,
				Infragistics.Win.ThemedWindow.WindowState.Normal,
				winState, ref drawParams, rect, drawParams.InvalidRect );

			return true;
		}

		#endregion // DrawTheme

		#endregion // Base class overrides

		#region IElementSupportsGlass Members

		bool IElementSupportsGlass.ShouldDrawTextWithGlow
		{
			get
			{
				return null != this.Ribbon && this.Ribbon.DrawCaptionTextWithGlow;
			}
		}

		#endregion
	}
}
