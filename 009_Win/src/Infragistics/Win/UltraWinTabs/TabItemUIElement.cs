using System;
using Infragistics.Shared;
using System.Windows.Forms;
using System.Drawing;
using Infragistics.Win;

using System.Drawing.Drawing2D;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinTabs
{
	/// <summary>
	/// UIElement for a tab item
	/// </summary>
	public class TabItemUIElement : ImageAndTextUIElementEx
	{
		#region Member Variables

		private ITabItem				tabItem;
		private TabManager				tabManager;

        private Timer                   timer;
        
        private TabCloseButtonUIElement closeBtnElement;
		#endregion //Member Variables
		#region Constructor

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="parent">Parent</param>
		/// <param name="tab">Tab item</param>
		/// <param name="tabManager">Tab manager</param>
		public TabItemUIElement( UIElement parent, ITabItem tab,
			TabManager tabManager ) : base( parent )
		{
			this.TabItem = tab;
			this.tabManager = tabManager;
		}

		#endregion // Constructor

		#region Properties

		/// <summary>
		/// The tab
		/// </summary>
		public ITabItem TabItem
		{
			get{ return this.tabItem; }
			set
			{
				// ignore dups
				if ( this.tabItem == value )
					return;

				this.tabItem = value;
				this.PrimaryContext = value;
                
				if ( ! this.IsDrawing )
					this.DirtyChildElements();
			}
		}

		/// <summary>
		/// Tab manager
		/// </summary>
		public TabManager TabManager
		{
			get{ return this.tabManager; }
		}

		#endregion // Properties

		#region Base class overrides

		#region BorderStyle

		/// <summary>
		/// <see cref="UIElement.BorderStyle"/>
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get
			{
				TabManager tm = this.TabManager;

				if ( tm == null )
					return UIElementBorderStyle.Solid;

				return tm.BaseBorderStyle;
			}
			set
			{
				base.BorderStyle = value;
			}
		}

		#endregion // BorderStyle

		#region CancelCaptureOnEscape

		/// <summary>
		/// <see cref="UIElement.CancelCaptureOnEscape"/>
		/// </summary>
		public override bool CancelCaptureOnEscape
		{
			get{ return false; }
		}
		#endregion // CancelCaptureOnEscape
		
		
		#region WantsMouseHoverNotification
		/// <summary>
		/// <see cref="UIElement.WantsMouseHoverNotification"/>
		/// </summary>
		protected override bool WantsMouseHoverNotification
		{
			get { return true; }
		}
		#endregion // WantsMouseHoverNotification

		#region Enabled

		/// <summary>
		/// <see cref="UIElement.Enabled"/>
		/// </summary>
		public override bool Enabled
		{
			get
			{
				bool enabled = base.Enabled;				

				// Evaluate whether this item is explicitly disabled
				if ( enabled )
				{
					ITabItem ti = this.TabItem;

					if ( ti != null )
						return ti.Enabled;
				}
				
				return false;
			}
			set { base.Enabled = value; }
		}
		#endregion // Enabled

		#region BorderSides
		
		/// <summary>
		/// Returns the sides that should be drawn, dependent upon the orientation of the tabs.
		/// </summary>
		public override Border3DSide BorderSides
		{
			get
			{
				return tabManager.TabBorderSides;
			}
		}
		#endregion // BorderSides

		#region DrawsFocusRect
		/// <summary>
		/// Returns true if the tab can draw a dotted focus rect.
		/// </summary>
		protected override bool DrawsFocusRect
		{
			get
			{
				if (this.tabManager.TabProvider.ShowFocus )
					return (tabManager.GetTabItemState(tabItem) & TabState.Active) == TabState.Active;
				
				return false;

			}
		}
		#endregion // DrawsFocusRect

		#region IsSelectedTab
		private bool IsSelectedTab
		{
			get
			{
				return this.tabItem == this.tabManager.SelectedTabItem;
			}
		}
		#endregion // IsSelectedTab

		#region ClipSelf

		/// <summary>
		/// <see cref="UIElement.ClipSelf"/>
		/// </summary>
		protected override bool ClipSelf
		{
			get
			{
				TabManager tabManager = this.TabManager;

				if (tabManager != null)
				{
					TabStyle tabStyle = tabManager.StyleResolved;

					switch (tabStyle)
					{
						case TabStyle.Dropdown:
						case TabStyle.DropdownList:
						case TabStyle.InstantiatedOffice2003Property:
						case TabStyle.Office2007Ribbon:
                        case TabStyle.PropertyPage2003:
						case TabStyle.PropertyPageFlat:
						case TabStyle.PropertyPageFlatSelected:
							return true;
					}
				}

				return base.ClipSelf;
			}
		}

		#endregion ClipSelf

		#region Region

		/// <summary>
		/// <see cref="UIElement.Region"/>
		/// </summary>
		public override System.Drawing.Region Region
		{
			get
			{
				TabManager tabManager = this.TabManager;

				if (tabManager != null)
				{
					TabStyle tabStyle = tabManager.StyleResolved;

					switch (tabStyle)
					{
						case TabStyle.Dropdown:
						case TabStyle.DropdownList:
						case TabStyle.PropertyPageFlat:
						case TabStyle.PropertyPageFlatSelected:
						
							{
								// this region is only used for clipping and we need to clip out
								// the display of the 2 extra pixels that are drawn as a property
								// page when orderintab is forced to always,
								Region region	 = base.Region;
								GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath();
								Rectangle rect	 = this.Rect;
								TabOrientation orientation	= tabManager.TabOrientationResolved;

								switch ( orientation )
								{
									case TabOrientation.LeftTop:
									case TabOrientation.LeftTopVertical:
									default:
									path.AddPolygon( new Point[]
										{
											new Point(rect.Left,rect.Top),
											new Point(rect.Left + 2,rect.Top),
											new Point(rect.Left, rect.Top + 2),
										}
									);
									
									path.CloseFigure();

									path.AddPolygon( new Point[]
										{
											new Point(rect.Right - 2,rect.Top),
											new Point(rect.Right,rect.Top),
											new Point(rect.Right, rect.Top + 2),
										}
									);

									path.CloseFigure();
									break;

								case TabOrientation.LeftBottom:
								case TabOrientation.LeftBottomVertical:
									path.AddPolygon( new Point[]
										{
											new Point(rect.Left,rect.Bottom - 3),
											new Point(rect.Left, rect.Bottom),
											new Point(rect.Left + 2,rect.Bottom),
										}
									);
									
									path.CloseFigure();

									path.AddPolygon( new Point[]
										{
											new Point(rect.Right - 3,rect.Bottom),
											new Point(rect.Right,rect.Bottom - 3),
											new Point(rect.Right, rect.Bottom),
										}
									);
									
									path.CloseFigure();
									break;

								case TabOrientation.RightTop:
								case TabOrientation.RightTopVertical:
									path.AddPolygon( new Point[]
										{
											new Point(rect.Left,rect.Top),
											new Point(rect.Left + 2,rect.Top),
											new Point(rect.Left, rect.Top + 2),
										}
									);
									
									path.CloseFigure();

									path.AddPolygon( new Point[]
										{
											new Point(rect.Left,rect.Bottom - 3),
											new Point(rect.Left, rect.Bottom),
											new Point(rect.Left + 2,rect.Bottom),
										}
									);
									
									path.CloseFigure();
									break;

								case TabOrientation.RightBottom:
								case TabOrientation.RightBottomVertical:
									path.AddPolygon( new Point[]
										{
											new Point(rect.Right - 2,rect.Top),
											new Point(rect.Right,rect.Top),
											new Point(rect.Right, rect.Top + 2),
										}
									);
									
									path.CloseFigure();

									path.AddPolygon( new Point[]
										{
											new Point(rect.Right - 3,rect.Bottom),
											new Point(rect.Right, rect.Bottom - 3),
											new Point(rect.Right, rect.Bottom),
										}
									);
									
									path.CloseFigure();
									break;
							}
								
								// Exclude the matching region so the rect wont
								// be visible.
								region.Exclude( path );
								
								path.Dispose();

								return region;
							}

						case TabStyle.InstantiatedOffice2003Property:

							{
								Region region	 = base.Region;
								GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath();
								Rectangle rect	 = this.Rect;
								TabOrientation orientation	= tabManager.TabOrientationResolved;

								switch ( orientation )
								{
									case TabOrientation.LeftTop:
									case TabOrientation.LeftTopVertical:
									default:
										path.AddLines( new Point[]
											{
												new Point(rect.X - 1,rect.Bottom),
												new Point(rect.X + 7,rect.Top),
												new Point(rect.X,rect.Top),
											}
										);
										
										path.CloseFigure();
										
										region.Exclude( path );

										// reset the path
										path.Reset();

										path.AddLines( new Point[]
											{
												new Point(rect.Right - 8,rect.Top),
												new Point(rect.Right, rect.Top),
												new Point(rect.Right,rect.Bottom),
											}
										);
 									
										path.CloseFigure();
										break;

									case TabOrientation.LeftBottom:
									case TabOrientation.LeftBottomVertical:
										path.AddLines( new Point[]
											{
												new Point(rect.X - 1,rect.Top),
												new Point(rect.X + 7,rect.Bottom),
												new Point(rect.X,rect.Bottom),
											}
										);
										
										path.CloseFigure();
										
										region.Exclude( path );

										// reset the path
										path.Reset();

										path.AddLines( new Point[]
											{
												new Point(rect.Right - 8,rect.Bottom),
												new Point(rect.Right, rect.Top),
												new Point(rect.Right,rect.Bottom),
											}
										);
 									
										path.CloseFigure();
										break;

									case TabOrientation.RightTop:
									case TabOrientation.RightTopVertical:
										path.AddLines( new Point[]
											{
												new Point(rect.Left,rect.Top - 1),
												new Point(rect.Right,rect.Top - 1),
												new Point(rect.Left, rect.Top + 7),
											}
										);
 									
										path.CloseFigure();
										
										region.Exclude( path );

										path.Reset();

										path.AddLines( new Point[]
											{
												new Point(rect.Left,rect.Bottom - 8),
												new Point(rect.Left, rect.Bottom),
												new Point(rect.Right,rect.Bottom),
											}
										);
 									
										path.CloseFigure();
										break;

									case TabOrientation.RightBottom:
									case TabOrientation.RightBottomVertical:
										path.AddLines( new Point[]
											{
												new Point(rect.Right,rect.Top - 1),
												new Point(rect.Left,rect.Top - 1),
												new Point(rect.Right, rect.Top + 7),
											}
										);
 									
										path.CloseFigure();
										
										region.Exclude( path );

										path.Reset();

										path.AddLines( new Point[]
											{
												new Point(rect.Right,rect.Bottom - 8),
												new Point(rect.Right, rect.Bottom),
												new Point(rect.Left,rect.Bottom),
											}
										);
 									
										path.CloseFigure();
										break;
								}
								
								// Exclude the matching region so the rect wont
								// be visible.
								region.Exclude( path );

								return region;
							}

						case TabStyle.Office2007Ribbon:
							{
								Rectangle rect = this.Rect;
								GraphicsPath path;

								// Round the corners on the side facing away from the tab client area
								switch ( tabManager.TabOrientationResolved )
								{
									case TabOrientation.LeftTop:
									case TabOrientation.LeftTopVertical:
									default:
										path = DrawUtility.GetRoundedRectPath( rect, 5, Corners.Top );
										break;

									case TabOrientation.LeftBottom:
									case TabOrientation.LeftBottomVertical:
										path = DrawUtility.GetRoundedRectPath( rect, 5, Corners.Bottom );
										break;

									case TabOrientation.RightTop:
									case TabOrientation.RightTopVertical:
										path = DrawUtility.GetRoundedRectPath( rect, 5, Corners.Left );
										break;

									case TabOrientation.RightBottom:
									case TabOrientation.RightBottomVertical:
										path = DrawUtility.GetRoundedRectPath( rect, 5, Corners.Right );
										break;
								}

								Region region = new Region( path );

								path.Dispose();

								return region;
							}

                        case TabStyle.PropertyPage2003:
                            {
                                Rectangle rect = this.Rect;

                                GraphicsPath path;
                                path = TabUtilities.GetPropertyPage2003Path(tabManager.TabOrientationResolved,
                                                                                rect,
                                                                                (int)TabUtilities.CalculatePropertyPage2003SlopeExtent((tabManager.IsVerticalTab) ? rect.Width : rect.Height));

                                Region region = new Region(path);

                                // If the tab is being dragged, widen its clip path
                                // that way, the shadow outline drawn by the tab manager
                                // when determining where to drag the tab will not be clipped off
                                if (tabManager.IsInitiatingDrag)
                                {
                                    using (Pen outlinePen = new Pen( Color.Black, -1f ))
                                    {
                                        outlinePen.Alignment = PenAlignment.Center;

                                        // widen the outline path twice to get a net positive result
                                        path.Widen(outlinePen);
                                        region.Union(path);
                                        path.Widen(outlinePen);
                                        region.Union(path);
                                    }
                                }

                                path.Dispose();

                                return region;

                            }
					}
				}

				return base.Region;
			}
		}

		#endregion Region
	
		#region ChildElementRect
		/// <summary>
		/// Gets the rectangle within which child elements should be positioned. This
		/// rectangle is based on the UIElement's rect but is inset to allow for borders
		/// and padding.
		/// </summary>
		protected override System.Drawing.Rectangle ChildElementRect
		{
			get
			{
				Rectangle rect = base.ChildElementRect;
                
				TabManager t = this.TabManager;

				if ( t != null )
				{
					t.RemoveTabPadding( ref rect );

					bool itemIsSelectedTab = (this.TabManager.TabProvider.GetTabItemState(this.TabItem) & TabState.Selected) == TabState.Selected;
					
					if ( t.CanShowCloseButton( this.TabItem ) )
                    {
						// Update the rect to take into account the close button.
                        //
						TabGroupUIElement.GetButtonRectangle( t.ButtonSize, t.GetCloseButtonTabOrientation(this.TabItem),
							ref rect, t.ButtonAlignment, rect, TabAction.Close );
					}
					
					if (itemIsSelectedTab)
					{

						int selIncrease			= t.SelectTabHeightIncrease;
						int selectedClientEdge	= (t.DisplayTabClientEdge && t.TabLineHeight > 0) ? t.TabLineHeight : 0;
						int totalSelectedIncrease = selectedClientEdge + selIncrease;

						if (totalSelectedIncrease > 0)
						{
							switch ( t.TabOrientationResolved )
							{
								case TabOrientation.LeftTop:
								case TabOrientation.LeftTopVertical:
								default:
									rect.Height -= totalSelectedIncrease;
									break;
								case TabOrientation.LeftBottom:
								case TabOrientation.LeftBottomVertical:
									rect.Height -= totalSelectedIncrease;
									rect.Y += totalSelectedIncrease;
									break;
								case TabOrientation.RightTop:
								case TabOrientation.RightTopVertical:
									rect.Width -= totalSelectedIncrease;
									break;
								case TabOrientation.RightBottom:
								case TabOrientation.RightBottomVertical:
									rect.Width -= totalSelectedIncrease;
									rect.X += totalSelectedIncrease;
									break;
							}
						}
					}
				}
				
				return rect;
			}
		}




		#endregion ChildElementRect

		#region UIRole
		/// <summary>
		/// <see cref="UIElement.UIRole"/>
		/// </summary>
		public override AppStyling.UIRole UIRole
		{
			get
			{
				return this.TabManager.GetTabItemRole( this.tabItem );
			}
		}
  	
		#endregion //UIRole
		
		#endregion // Base class overrides

		#region Methods

        #region CloseBtnElement

        private TabCloseButtonUIElement CloseBtnElement
        {
            get
            {
                if (this.closeBtnElement == null)
                    this.closeBtnElement = new TabCloseButtonUIElement(this);

                return this.closeBtnElement;
            }
        }

        #endregion //CloseBtnElement	
			
		#region ThemedTabItemState
		/// <summary>
		/// Returns the state of the tab, only Normal, Hot, or Selected.<br />
		/// Used when drawing using XP Themes.
		/// </summary>
		protected virtual TabState ThemedTabItemState
		{
			get
			{
				return this.TabManager.GetTabItemState(this.TabItem);
			}
		}
		#endregion // ThemedTabItemState

		#region DrawFocus

		/// <summary>
		/// <see cref="UIElement.DrawFocus"/>
		/// </summary>
		protected override void DrawFocus( ref UIElementDrawParams drawParams )
		{
			Rectangle rect = this.RectInsideBorders;
			rect = Rectangle.FromLTRB( rect.Left + 1, rect.Top + 1, rect.Right - 2, rect.Bottom - 2 );
			drawParams.DrawFocusRectangle( rect );
		}
		#endregion // DrawFocus

		#region GetBorderWidths

		/// <summary>
		/// <see cref="UIElement.GetBorderWidths"/>
		/// </summary>
		public override UIElementBorderWidths GetBorderWidths( UIElementBorderStyle style, System.Windows.Forms.Border3DSide sides )
		{
			return this.tabManager.TabBorderWidths;
		}
		#endregion // GetBorderWidths

		#region InitAppearance

		/// <summary>
		/// <see cref="UIElement.InitAppearance"/>
		/// </summary>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			ITabItem tab = this.TabItem;

			if ( tab != null )
			{
				TabState		state	= this.tabManager.GetTabItemState( tab );

				tab.ResolveAppearance( state, ref appearance, ref requestedProps );

				TabManager tabManager = this.TabManager;

				if ( tabManager != null )
				{
					// Reverse Alignments if Vertical Text id displayed
					bool	isVerticalText		= tabManager.IsVerticalText;
					bool	isTextRotated		= tabManager.IsRotatedText;
					
					HAlign textHAlign			= appearance.TextHAlign;
					VAlign textVAlign			= appearance.TextVAlign;
					HAlign imageHAlign			= appearance.ImageHAlign;
					VAlign imageVAlign			= appearance.ImageVAlign;

					Infragistics.Win.UltraWinTabs.TabManager.TranslateAlignment( ref textHAlign, ref textVAlign, isVerticalText, isTextRotated );
					Infragistics.Win.UltraWinTabs.TabManager.TranslateAlignment( ref imageHAlign, ref imageVAlign, isVerticalText, isTextRotated );

					appearance.TextHAlign	 = textHAlign;
					appearance.TextVAlign	 = textVAlign;
					appearance.ImageHAlign	 = imageHAlign;
					appearance.ImageVAlign	 = imageVAlign;
				}

				// Unselected tabs in a multi-row highlight style are drawn semi-transparent
				if ( ( state & TabState.Selected ) == 0
					&& tabManager.IsMultiRowTabStyle
					&& tabManager.MultiRowSelectionStyleResolved == MultiRowSelectionStyle.HighlightTab )
				{
					if ( (state & TabState.Hot) == 0 || false == tabManager.TabProvider.HotTrack )
					{
						if( (requestedProps & AppearancePropFlags.AlphaLevel) != 0
							&& false == appearance.HasPropertyBeenSet(AppearancePropFlags.AlphaLevel) )
						{
							appearance.AlphaLevel = 127;
							requestedProps &=~ AppearancePropFlags.AlphaLevel;
						}
					}
				}
			}

			base.InitAppearance( ref appearance, ref requestedProps );
		}
		#endregion // InitAppearance

		#region OnMouseEnter
		/// <summary>
		/// <see cref="UIElement.OnMouseEnter"/>
		/// </summary>
		protected override internal void OnMouseEnter()
		{
			base.OnMouseEnter();

			// Start the auto-select timer
			this.StartTimer();
			this.tabManager.MouseEnterTab( this.TabItem );
			
			if ( this.tabManager.TabProvider.HotTrack && !this.IsDrawing )
				this.DirtyChildElements();
		}
		#endregion // OnMouseEnter

		#region OnMouseLeave
		/// <summary>
		/// <see cref="UIElement.OnMouseLeave"/>
		/// </summary>
		protected override internal void OnMouseLeave()
		{
			base.OnMouseLeave();

			// Stop the auto-select timer
			this.StopTimer();
			this.tabManager.MouseLeaveTab( this.TabItem );

			if ( this.tabManager.TabProvider.HotTrack && ! this.IsDrawing )
				this.DirtyChildElements();
		}
		#endregion // OnMouseLeave

		#region OnMouseDown
		/// <summary>
		/// <see cref="UIElement.OnMouseDown"/>
		/// </summary>
		protected override internal bool OnMouseDown( System.Windows.Forms.MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
		{
			bool leftButtonDown = 0 != ( e.Button & MouseButtons.Left );

			// Just in case the timer didn't get stopped by OnMouseLeave.
			// Stop the timer first thing in case the event handlers
			// below cause anything to get disposed.
			//
			this.StopTimer( );
			
			// The events in the event handlers below can cause the tab manager
			// to be disposed, so check here for the TabManager being disposed.
			//
			if (this.tabManager.Disposed)
				return false;
			
			ITabItem tabItem = this.TabItem;

			// Notify the manager and the provider of the mouse down
			if ( null != tabItem && tabItem.Visible
				&& this.tabManager.MouseDownTab( this, tabItem, e ) )
			{
				return true;
			}

			// Notify the provider of the left click
			// Ignore the click if the tab is disabled
			if(leftButtonDown && this.Enabled)
				this.tabManager.TabClick( tabItem );

			// Notify the manager and provider of the mouse down
			if ( null != tabItem && tabItem.Visible
				&& this.tabManager.AfterMouseDownTab( this, tabItem, e ) )
			{
				return true;
			}

			return base.OnMouseDown( e, adjustableArea, ref captureMouseForElement );
		}
		#endregion // OnMouseDown

		#region DrawBorders

		/// <summary>
		/// <see cref="UIElement.DrawBorders"/>
		/// </summary>
		protected override void DrawBorders( ref UIElementDrawParams drawParams )
		{
			// Now draw the border - it should appear as a bottom border on the tabs regardless of
			// the orientation. The pen width however will change based on the orientation.
			if ( this.tabManager.DrawTabBorders( this.TabItem, ref drawParams ) )
				return;
	
			base.DrawBorders( ref drawParams );
		}
		#endregion // DrawBorders
		
		#region StartTimer
		private void StartTimer( )
		{
			this.StopTimer( );

			// Attempting to create a timer once the window is disposed causes an
			// ArgumentNullException, so check for the tab item and the disposed
			// state of the manager before creating the timer.
			if( this.TabItem == null || this.tabManager.Disposed ) return;

			// Only create a timer for the auto-select tab
			if  ( ! this.tabManager.TabProvider.AutoSelect )
				return;

			// Make sure that we do not select a tab while dragging
			if ( this.tabManager.IsDragging )
				return;

			// Start the auto-select timer
			this.timer = Utilities.CreateTimer( );
			this.timer.Tick += new EventHandler( this.OnTimerTick );

			int autoSelectDelay = this.tabManager.TabProvider.AutoSelectDelay;

			if ( autoSelectDelay < 1 )
				autoSelectDelay = 1;

			this.timer.Interval = autoSelectDelay;
			this.timer.Start( );
		}
		#endregion // StartTimer

		#region OnTimerTick
		private void OnTimerTick( object sender, EventArgs e )
		{
			this.StopTimer( );

			if ( this.Control == null || this.Control.IsDisposed || this.tabManager.Disposed )
				return;

			// We may have stopped auto-select while we were waiting,
			// so check if the manager reference is still valid
			if ( this.tabManager == null || this.tabManager.IsDragging )
				return;

			this.tabManager.AutoSelectTab( this.TabItem );
		}
		#endregion // OnTimerTick
		
		#region StopTimer
		private void StopTimer( )
		{
			if ( this.timer == null )
				return;

			this.timer.Stop( );
			this.timer.Tick -= new EventHandler( this.OnTimerTick );
			this.timer.Dispose( );
			this.timer = null;
		}

		#endregion // StopTimer

		#region OnDispose

        /// <summary>
        /// Called when the element is being disposed.
        /// </summary>
		protected override void OnDispose()
		{
			this.StopTimer();
			base.OnDispose();
		}

		#endregion // OnDispose

		#region OnMouseHover
		/// <summary>
		/// <see cref="UIElement.OnMouseHover"/>
		/// </summary>
		protected override internal void OnMouseHover()
		{
			ITabItem tabItem = this.TabItem;

			if ( tabItem != null && ! this.tabManager.Disposed )
			{
				bool fullyRendered = tabItem.Text == null;
			
				if ( ! fullyRendered )
					fullyRendered = tabItem.Text.Length == this.TextElement.CharactersRendered;

				this.tabManager.MouseHoverTab( this, tabItem, fullyRendered );
			}
		}
		#endregion // OnMouseHover

		#region OnClick
		/// <summary>
		/// <see cref="UIElement.OnClick"/>
		/// </summary>
		protected override internal void OnClick()
		{
			// Call the base first
			base.OnClick();

			ITabItem tabItem = this.TabItem;

			if ( tabItem != null && ! this.tabManager.Disposed )
				this.tabManager.ClickTab( this, tabItem );
		}
		#endregion // OnClick

		#region OnDoubleClick
		/// <summary>
		/// <see cref="UIElement.OnDoubleClick"/>
		/// </summary>
		protected override internal void OnDoubleClick( bool adjustableArea )
		{
			// Call the base first
			base.OnDoubleClick( adjustableArea );

			ITabItem tabItem = this.TabItem;

			if ( tabItem != null && ! this.tabManager.Disposed )
				this.tabManager.DoubleClickTab( this, tabItem );
		}
		#endregion // OnDoubleClick

		#region OnMouseMove
		/// <summary>
		/// <see cref="UIElement.OnMouseMove"/>
		/// </summary>
		protected override internal void OnMouseMove( MouseEventArgs e )
		{
			// Call the base first
			base.OnMouseMove( e );

			// Notify the manager of the tab mouse move.
			ITabItem tabItem = this.TabItem;

			if ( tabItem != null && ! this.tabManager.Disposed )
				this.tabManager.MouseMoveTab( this, tabItem, e );
		}
		#endregion // OnMouseMove

		#region OnMouseUp
		/// <summary>
		/// <see cref="UIElement.OnMouseUp"/>
		/// </summary>
		protected override internal bool OnMouseUp(MouseEventArgs e)
		{
			// Notify the base first
			bool handled = base.OnMouseUp(e);

			// Notify the manager of the tab mouse up
			ITabItem tabItem = this.TabItem;

			if ( tabItem != null && ! this.tabManager.Disposed )
			{
				if  ( this.tabManager.MouseUpTab( this, tabItem, e ) )
					return true;
			}

			return handled;
		}
		#endregion // OnMouseUp

		#region DrawTheme

		/// <summary>
		/// Draws tab in XP Theme
		/// </summary>
		protected override bool DrawTheme( ref UIElementDrawParams drawParams )
		{
			TabStyle style	= this.TabManager.StyleResolved;

			switch ( style )
			{
				case TabStyle.PropertyPage:
				case TabStyle.PropertyPageSelected:
				{
					TabState state;
					// Use the ThemedTabItemState property in case a derived class needs to
					// override the state.
					// 
					state = this.ThemedTabItemState;

					bool enabled = this.Enabled;
					UIElementButtonState elementState = enabled ? UIElementButtonState.Normal : UIElementButtonState.Disabled;

					if ((state & TabState.Hot) == TabState.Hot)
					{
                        // If we are at design-time, no need to set this since we aren't going to
                        // draw hot.
                        //
						System.Windows.Forms.Control ctrl = drawParams.ControlElement.Control;
                        if (ctrl == null || ctrl.Site == null || !ctrl.Site.DesignMode)
							elementState |= UIElementButtonState.MouseOver;
					}
					else
					{
						// at the designtime only the selected tab item should be
						// drawn as flat
						//
						if ( style == TabStyle.PropertyPageSelected && this.TabManager.SelectedTabItem != this.TabItem )
							return true;
					}

					TabLocation tabPlacement;

					bool firstTab = false;
					bool lastTab = false;

					// Use this.Rect instead of this.VisibleRect in case the
					// tab is partially visible.
					// 
					Rectangle rc	= this.Rect;
					Rectangle parentRect = this.Parent.Rect;

					switch ( this.TabManager.TabOrientationResolved)
					{
						case TabOrientation.LeftTop:
						case TabOrientation.LeftTopVertical:
						default:
						{
							firstTab = rc.Left == parentRect.Left;
							lastTab = rc.Right == parentRect.Right; 

							tabPlacement = TabLocation.Top;
							break;
						}
						case TabOrientation.LeftBottom:
						case TabOrientation.LeftBottomVertical:
						{
							firstTab = rc.Left == parentRect.Left; 
							lastTab = rc.Right == parentRect.Right;

							tabPlacement = TabLocation.Bottom;
							break;
						}
						case TabOrientation.RightTop:
						case TabOrientation.RightTopVertical:
						{
							firstTab = rc.Top == parentRect.Top; 
							lastTab = rc.Bottom == parentRect.Bottom; 

							tabPlacement = TabLocation.Left;
							break;
						}
						case TabOrientation.RightBottom:
						case TabOrientation.RightBottomVertical:
						{
							firstTab = rc.Top == parentRect.Top; 
							lastTab = rc.Bottom == parentRect.Bottom; 

							tabPlacement = TabLocation.Right;
							break;
						}
					}

					// use our mouseover/focus, the theme's don't handle focus
					return XPThemes.Tab.DrawTabItem( firstTab, lastTab, false, 
						(state & TabState.Selected) == TabState.Selected /*focus*/
						, elementState, ref drawParams, rc, drawParams.InvalidRect, tabPlacement );
				}							
			}
			
			return false;
		}

		#endregion // DrawTheme

		#region Contains

		/// <summary>
		/// <see cref="UIElement.Contains"/>
		/// </summary>
		public override bool Contains( System.Drawing.Point point, bool ignoreClipping )
		{
			if ( this.ClipSelf )
			{
				if ( false == base.Contains( point, ignoreClipping ) )
					return false;

				using ( Region region = this.Region )
					return region.IsVisible( point );
			}

			return base.Contains( point, ignoreClipping );
		}
		#endregion // Contains

		#region Invalidate

		/// <summary>
		/// <see cref="UIElement.Invalidate"/>
		/// </summary>
		public override void Invalidate( bool update )
		{
			TabManager tabManager = this.TabManager;

			if ( null != tabManager )
			{
				switch ( tabManager.StyleResolved )
				{
					case TabStyle.Dropdown:
					case TabStyle.DropdownList:
					case TabStyle.Office2007Ribbon:
						{
							// when the regions are clipped the Control.Invalidate does not invalidate the part 
							// to be clipped. for these styles we cannot bail on the element being offscreen,
							// so invalidate the arect.
							Control	 ulc = this.Control;
							UltraControlBase ubc = ulc as UltraControlBase;

							if ( ulc == null ||
								(  ubc != null && ubc.IsUpdating ) )
								return;

							Rectangle rect = this.Rect;

							if ( !rect.Size.IsEmpty )
							{
								
								// inflate the invalidation rect so that we include the
								// ad antialiasing border as well
								if (tabManager.StyleResolved == TabStyle.Office2007Ribbon)
									rect.Inflate( 2, 2 );
								else
									rect.Inflate( 1, 1 );

								ulc.Invalidate( rect );

								if ( update )
									ulc.Update();
							}
							// early return otherwise drop through
							return;
						}

				}
			}

			base.Invalidate( update );
		}

		#endregion Invalidate
		
		#region PositionChildElements

		/// <summary>
		/// <see cref="UIElement.PositionChildElements"/>
		/// </summary>
		protected override void PositionChildElements()
		{
			TabManager tabManager = this.TabManager;
			ITabItem tabItem = this.TabItem;

			if ( tabItem != null && tabManager != null )
			{
				ImageAndTextUIElementEx imageAndTextElement = this as ImageAndTextUIElementEx;

				if ( imageAndTextElement != null )
				{
					bool isVerticalText		= tabManager.IsVerticalText;
					bool isTextRotated		= tabManager.IsRotatedText;
					bool useAutomaticSizeCompressedStyle = tabManager.TabProvider.TabLayoutStyle == TabLayoutStyle.SingleRowCompressed;
					TabState state = tabManager.GetTabItemState( tabItem );
					bool itemIsSelectedTab = (state & TabState.Selected) == TabState.Selected;

					AppearanceData appData = new AppearanceData();
					AppearancePropFlags	flags	= AppearancePropFlags.AllRender;
					
					tabItem.ResolveAppearance( state, ref appData, ref flags );
					
					HAlign textHAlign			= appData.TextHAlign;
					VAlign textVAlign			= appData.TextVAlign;
					HAlign imageHAlign			= appData.ImageHAlign;
					VAlign imageVAlign			= appData.ImageVAlign;

					Infragistics.Win.UltraWinTabs.TabManager.TranslateAlignment( ref textHAlign, ref textVAlign, isVerticalText, isTextRotated );
					Infragistics.Win.UltraWinTabs.TabManager.TranslateAlignment( ref imageHAlign, ref imageVAlign, isVerticalText, isTextRotated );

					ImageList imagelist	= tabManager.GetImageList( tabItem );

					imageAndTextElement.Image				= appData.GetImage( imagelist );
					imageAndTextElement.ImageElement.ColorMaps	= tabManager.GetImageColorMapTable( tabItem, appData.Image );
					imageAndTextElement.ScaledImageSize		= this.tabManager.TabProvider.ImageSize;
					imageAndTextElement.ScaleImage			= this.tabManager.TabProvider.ScaleImages;
					imageAndTextElement.UseTextPlacement	= false;
			
					if ( useAutomaticSizeCompressedStyle && !itemIsSelectedTab)
					{
						imageAndTextElement.Text			= null;
					}
					else
					{
						imageAndTextElement.Text			= tabItem.Text;
					}

					// TextHAlign and TextVAlign should be the translated alignments.
					// 
					imageAndTextElement.TextHAlign			= textHAlign;
					imageAndTextElement.TextVAlign			= textVAlign;
					imageAndTextElement.ImageHAlign			= imageHAlign;
					imageAndTextElement.ImageVAlign			= imageVAlign;
					imageAndTextElement.DrawsBackColor		= true;
					imageAndTextElement.DrawsImageBackground = true;
					imageAndTextElement.TextElement.TrackCharactersRendered   = true;
					imageAndTextElement.TextElement.FocusableMouseButtons = MouseButtons.Left;							
					imageAndTextElement.RotateText			= isTextRotated;
					imageAndTextElement.Vertical			= isVerticalText;
					imageAndTextElement.HotkeyPrefix		= tabManager.TabProvider.HotkeyPrefix;
					imageAndTextElement.MultiLine			= true;
				}
			}
			base.PositionChildElements();
		
			// Note: We're positioning the child elements after calling the base member
			// because the base member repositions it's child elements so this way we 
			// don't have to worry about changes made by the base member.
			// 
			if ( tabItem != null && tabManager != null && tabManager.ShowCloseButton(tabItem))
			{
				Rectangle			rect				= base.ChildElementRect;

				// Use the rect with the padding removed.
				tabManager.RemoveTabPadding(ref rect);
				
				Rectangle buttonRect		= TabGroupUIElement.GetButtonRectangle( tabManager.ButtonSize, tabManager.GetCloseButtonTabOrientation( this.tabItem ), ref rect, this.TextVAlign, rect, TabAction.Close );

				CloseBtnElement.Rect = buttonRect;
				this.ChildElements.Add(this.CloseBtnElement);

			} // if ( tabItem != null && tabManager != null );
		}
		
		#endregion // PositionChildElements

		#region OnCaptureAborted

		/// <summary>
		/// <see cref="UIElement.OnCaptureAborted"/>
		/// </summary>
		protected override internal void OnCaptureAborted()
		{
			base.OnCaptureAborted();

			// Notify the manager that the mouse capture has been taken away.
			if ( this.tabManager != null )
				this.tabManager.ElementCaptureAborted( this );

		}
		#endregion // OnCaptureAborted

		#region DrawBackColor

		/// <summary>
		/// <see cref="UIElement.DrawBackColor"/>
		/// </summary>
		protected override void DrawBackColor(ref UIElementDrawParams drawParams)
		{
			base.DrawBackColor( ref drawParams );

			ITabItem tab = this.TabItem;
			int start, stop;
			int midpoint;
			bool useTop;

			// Should we draw the glow?
			bool drawGlow;
			// What is the color of the glow?
			Color colorGlow;
			// What orientation does the glow have?
			GlowOrientation orientation;

			this.TabManager.ShouldDrawGlow(tab, out drawGlow, out colorGlow, out orientation, out start, out stop, out midpoint, out useTop);

			if ( drawGlow && colorGlow != Color.Empty )
			{
				DrawUtility.DrawGlowGradient(drawParams.Element.Rect, orientation, drawParams.Graphics, colorGlow, Color.Transparent, start, stop, midpoint);

				// Draw the ambient glow if the user wants it
				if (useTop && this.TabManager != null)
					DrawAmbientGlow(ref drawParams, this.TabManager.TabOrientationResolved, colorGlow);
			}
		}

		private static void DrawAmbientGlow(ref UIElementDrawParams drawParams, TabOrientation orientation, Color glowColor)
		{
			LinearGradientMode ambMode = LinearGradientMode.Vertical;
			Color ambStart = Color.Transparent, ambEnd = Color.Transparent;

			// Now tweak the values based upon the tab orientation
			switch (orientation)
			{
				case TabOrientation.LeftTop:
				case TabOrientation.LeftTopVertical:
					ambMode = LinearGradientMode.Vertical;
					ambStart = Color.Transparent;
					ambEnd = Color.FromArgb(75, glowColor);
					break;
				case TabOrientation.LeftBottom:
				case TabOrientation.LeftBottomVertical:
					ambMode = LinearGradientMode.Vertical;
					ambStart = Color.FromArgb(75, glowColor);
					ambEnd = Color.Transparent;
					break;
				case TabOrientation.RightTop:
				case TabOrientation.RightTopVertical:
					ambMode = LinearGradientMode.Horizontal;
					ambStart = Color.Transparent;
					ambEnd = Color.FromArgb(75, glowColor);
					break;
				case TabOrientation.RightBottom:
				case TabOrientation.RightBottomVertical:
					ambMode = LinearGradientMode.Horizontal;
					ambStart = Color.FromArgb(75, glowColor);
					ambEnd = Color.Transparent;
					break;
			}

			// Draw using a color fade		
			 
			Graphics g = drawParams.Graphics;
			Rectangle r = drawParams.Element.Rect;
			using (LinearGradientBrush lgb = new LinearGradientBrush(r, ambStart, ambEnd,ambMode))
				g.FillRectangle(lgb, r);
		}

		#endregion // DrawBackColor

		#endregion // Methods
	}
}
