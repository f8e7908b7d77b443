using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Security.Permissions;
using Microsoft.Win32;

using Infragistics.Win;
using Infragistics.Shared;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// The topmost UIElement for an UltraGrid.
	/// </summary>
	public class UltraGridUIElement : ControlUIElementBase
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="grid"></param>
		/// <param name="layout"></param>
		/// <param name="hookEvents"></param>

		internal UltraGridUIElement( UltraGridBase grid, UltraGridLayout layout, bool hookEvents ) : base ( grid.ControlForGridDisplay, grid, hookEvents )
		{
			this.layout					= layout;

			this.PrimaryContext = layout;
		}

		internal DataAreaUIElement DataAreaElement
		{
			get
			{
				return this.dataArea;
			}
		}

		/// <summary>
		/// Returns a reference to the grid's layout object.
		/// </summary>
		public UltraGridLayout Layout
		{
			get { return this.layout;  }
		}

		/// <summary>
		/// Returns boolean indicating that the element is on a printer.
		/// </summary>
		public override bool IsPrint
		{
			get
			{
				return this.Layout.IsPrintLayout;
			}
		}


		/// <summary>
		/// Returns the print color mode.
		/// </summary>
		public override ColorRenderMode PrintColorMode
		{
			get
			{
				UltraGridLayout layout = this.Layout;

				UltraGrid grid = this.Grid as UltraGrid;
				
				if (layout != null &&
					layout.IsPrintLayout &&
					grid != null &&
					grid.IsPrinting &&
					grid.PrintManager != null &&
					grid.PrintManager.PrintDocument != null &&
					grid.PrintManager.PrintDocument is UltraGridPrintDocument)
				{
					return ((Infragistics.Win.Printing.UltraPrintDocument)grid.PrintManager.PrintDocument).PrintColorStyle;
				}

				return default( ColorRenderMode );
			}
		}

		/// <summary>
		/// Initializes the grid's appearance
		/// </summary>
		/// <param name="appearance">Reference to the internal appearance structure</param>
		/// <param name="requestedProps">Properties to initialize</param>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			UltraGridLayout layout	= this.Layout;

			layout.ResolveLayoutAppearance( ref appearance, ref requestedProps, true );
			base.InitAppearance(ref appearance, ref requestedProps);
		}

		/// <summary>
		/// Returns the border style of the element expressed as a <see cref="UIElementBorderStyle"/>.
		/// </summary>
		public override Infragistics.Win.UIElementBorderStyle BorderStyle
		{
			get
			{
				return this.Layout.BorderStyleResolved;				
			}
		}

		/// <summary>
		/// Returns one or more <see cref="Border3DSide"/> enumeration values indicating which sides of the un-expanded Rect's border(s) should be drawn when <b>BorderStyle</b> is 3D..
		/// </summary>
		public override System.Windows.Forms.Border3DSide BorderSides
		{
			get
			{
				return Border3DSide.All;
			}
		}



		internal void InternalInitializeRect( bool verify )
		{
			if ( this.Grid != null && this.Grid.ControlForGridDisplay != null )
			{
				// The Rect must equal the size of the control proper.
				// 
				Rectangle newRect = new Rectangle(new Point( 0, 0 ), this.Grid.ControlForGridDisplay.Size );

				if ( verify )
				{
					this.Rect = newRect;
					this.VerifyChildElements( false );
				}
				else
					this.Rect = newRect;
			}
		}

		internal bool inVerifyChildElements = false;
		
		/// <summary>
		/// Overridden. Called to verify the child elements of this element.
		/// </summary>
		/// <param name="controlElement"></param>
		/// <param name="recursive"></param>
		protected override void VerifyChildElements(ControlUIElementBase controlElement, bool recursive)
		{
			bool orig = this.inVerifyChildElements;

			try
			{
				this.inVerifyChildElements = true;

				base.VerifyChildElements(controlElement, recursive);
			}
			finally
			{
				this.inVerifyChildElements = orig;
			}
		}

		/// <summary>
		/// Called when child elements need to be positioned. Derived classes should override this.
		/// </summary>
		protected override void PositionChildElements()
		{
			base.ChildElements.Clear();

			if ( this.dataArea == null || this.dataArea.Disposed )
				this.dataArea = new DataAreaUIElement( this, this.layout );

			Rectangle bounds = this.RectInsideBorders;
			
			UltraGrid grid = this.Grid as UltraGrid;

			// don't attempt to do anything else w/the grid UI elements if we're printing
			// because those areas won't be visible
			//
			if ( this.Layout.IsPrintLayout )
			{
				Rectangle footerRect = bounds;
				Rectangle headerRect = bounds;


				LogicalPageInfo pageInfo = grid.PrintManager.GetLogicalPageInfo( grid.PrintManager.CurrentPrintingPage.y );

				// We don't have to tweak this based on the print style because the PrintLayout.GetBorderThickness method
				// deals with the print style automatically.
				//
				if ( null == pageInfo )
				{
					footerRect.Height = 0;
					headerRect.Height = 0;
					headerRect.Height += 2 * grid.PrintLayout.GetBorderThickness (this.BorderStyle);
					footerRect.Height += 2 * grid.PrintLayout.GetBorderThickness (this.BorderStyle);
				}
				else
				{
					footerRect.Height = pageInfo.LogicalPageLayoutInfo.PageFooterHeight;
					headerRect.Height = pageInfo.LogicalPageLayoutInfo.PageHeaderHeight;
					
					// The page header and the page footer may have their borders drawn but
					// they are actually overlapping the data area element. So we need to add
					// the border space that the header or the footer takes.
					//
					headerRect.Height += 2 * grid.PrintLayout.GetBorderThickness (pageInfo.LogicalPageLayoutInfo.PageHeaderBorderStyle );
					footerRect.Height += 2 * grid.PrintLayout.GetBorderThickness (pageInfo.LogicalPageLayoutInfo.PageFooterBorderStyle);
				}

				if ( footerRect.Height == -1 )
					footerRect.Height = 0;

				if ( headerRect.Height == -1 )
					headerRect.Height = 0;

				if ( headerRect.Height > 0 )
				{
					if ( this.pageHeaderArea == null || this.pageHeaderArea.Disposed )
						this.pageHeaderArea = new PageHeaderUIElement(this);

					bounds.Height -= headerRect.Height;
					bounds.Offset( 0, headerRect.Height );
					
					this.ChildElements.Add(this.pageHeaderArea);
					this.pageHeaderArea.Rect = headerRect;
				}

				if ( footerRect.Height > 0 )
				{
					if ( this.pageFooterArea == null || this.pageFooterArea.Disposed )
						this.pageFooterArea = new PageFooterUIElement(this);

					bounds.Height -= footerRect.Height;
					footerRect.Offset ( 0, headerRect.Height + bounds.Height );
					
					this.ChildElements.Add( this.pageFooterArea );
					this.pageFooterArea.Rect = footerRect;
				}
			}
			else if ( grid != null )
			{
				Rectangle captionRect = bounds;
				
				captionRect.Height = this.layout.CachedCaptionHeight;

				if ( this.captionArea == null || this.captionArea.Disposed )
					this.captionArea = new CaptionAreaUIElement( this );

				if ( this.addNewBoxArea == null || this.addNewBoxArea.Disposed )
				{
					if ( ! this.Layout.AddNewBox.Hidden )
					{
						this.addNewBoxArea = new AddNewBoxUIElement(this);
						this.addNewBoxArea.InitializeAddNewBox( this.Layout.AddNewBox );
					}
				}

				if ( this.groupByBoxArea == null || this.groupByBoxArea.Disposed )
				{
					if ( ! this.Layout.GroupByBox.HiddenResolved )
					{
						this.groupByBoxArea = new GroupByBoxUIElement(this);
						this.groupByBoxArea.InitializeGroupByBox( this.Layout.GroupByBox );
					}
				}

				// designer prompt
				if ( grid.DesignMode )
				{	
					if( this.CreateDesignerPromptArea() )
						this.designerPromptAreaElement =  new DesignerPromptAreaUIElement(this);

				}

				if ( grid.HasCaption )
				{	
					bounds.Height -= captionRect.Height;
					bounds.Offset( 0, captionRect.Height );
				}

				if ( !this.Layout.GroupByBox.HiddenResolved )
				{
					Rectangle groupByBoundsRect = bounds;

					groupByBoundsRect.Height = Math.Min( bounds.Height / 2, this.Layout.GroupByBox.IdealHeight );
					this.groupByBoxArea.Rect = groupByBoundsRect;

					bounds.Y += groupByBoundsRect.Height;
					bounds.Height -= groupByBoundsRect.Height;

					this.ChildElements.Add( this.groupByBoxArea );
				}
				
				int bottomAreasHeight = 0;
				Rectangle addNewBoxBounds = bounds;
				Rectangle designerPromptRect = bounds;

				if ( grid.DesignMode && CreateDesignerPromptArea() )
					bottomAreasHeight += 32;

				if ( !this.Layout.AddNewBox.Hidden )
					bottomAreasHeight += layout.AddNewBoxMaxHeight;

				bounds.Height -= bottomAreasHeight;

				if ( !this.Layout.AddNewBox.Hidden )
				{
					addNewBoxBounds = bounds;
					addNewBoxBounds.Height = layout.AddNewBoxMaxHeight;
					addNewBoxBounds.Offset(0, bounds.Height );
				}

				if ( grid.DesignMode && CreateDesignerPromptArea())
				{
					designerPromptRect = bounds;

					designerPromptRect.Height = 32;
					designerPromptRect.Offset(0, bounds.Height );

					if ( ! this.Layout.AddNewBox.Hidden )
						designerPromptRect.Offset(0, addNewBoxBounds.Height ); 
				}
			
				// put the elements in connect with the child elements right before setting their rects,
				// in case some machine w/different font settings on it calls this function after
				// repositioning the elements 
				//
				if ( grid.HasCaption )
				{
					if ( this.Layout.CanMergeAdjacentBorders( this.Layout.BorderStyleCaptionResolved ) )
					{
						if ( ! this.Layout.Grid.UseOsThemesResolved || this.Layout.IsPrintLayout )
						{
							//column headers on top of caption rect
							captionRect.Y -= 1;
							captionRect.Height += 1;
							captionRect.X -= 1;
							captionRect.Width += 2;						
						}
					}
					
					//caption
					this.ChildElements.Add( this.captionArea );
					this.captionArea.Rect = captionRect;
				}

				// add/edit
				if ( !this.Layout.AddNewBox.Hidden )
				{
					this.ChildElements.Add( this.addNewBoxArea );
					this.addNewBoxArea.Rect = addNewBoxBounds;
				}

				if ( grid.DesignMode && CreateDesignerPromptArea() )
				{	
					this.ChildElements.Add( this.designerPromptAreaElement );
					this.designerPromptAreaElement.Rect =  designerPromptRect;
				}
			}
			else if ( this.Grid.DesignMode && CreateDesignerPromptArea() )
			{
				UltraDropDown strongShutDown = this.Grid as UltraDropDown;
				if(strongShutDown != null)
				{
					// designer prompt
					this.designerPromptAreaElement =  new DesignerPromptAreaUIElement(this);
			
					bounds.Height -= 32;
					
					Rectangle designerPromptBounds = bounds;
					designerPromptBounds.Height = 32;
					designerPromptBounds.Offset(0, bounds.Height );
			
					this.designerPromptAreaElement.Rect = designerPromptBounds;
			
					this.ChildElements.Add( this.designerPromptAreaElement );
				}
			}

			this.ChildElements.Add( this.dataArea );
			this.dataArea.Rect = bounds;

		}

		/// <summary>
		/// Returns a reference to the grid this object belongs to.
		/// </summary>
		public UltraGridBase Grid
		{
			get { return this.Layout.Grid; }
		}

		/// <summary>
		/// Called before processing a MouseDown event within the element. EVERY pre-filter
		/// message passed into PreFilterMessage should be forwared here in order to allow
		/// the container element to perform its pre-processing. If this method returns true, then the
		/// pre filter method should return true.
		/// </summary>
		/// <param name="msgInfo"></param>
		/// <returns></returns>
		protected override bool OnPreMouseDown(ref MouseMessageInfo msgInfo)
		{
			return this.OnPreMouseDownInternal( ref msgInfo, this );
		}

		internal bool OnPreMouseDownInternal( ref MouseMessageInfo msgInfo, UIElement containingElement )
		{
			// Don't focus the grid if a dropdown is showing up.
			//
			if ( !( this.Grid is UltraGrid ) )
				return false;

			UIElement innerElement = containingElement.ElementFromPoint( new Point(msgInfo.X, msgInfo.Y) );
			if ( null != innerElement )
			{
				if ( innerElement is RowColRegionIntersectionUIElement || 
					null != innerElement.GetAncestor( typeof(RowColRegionIntersectionUIElement) ) )
				{
					RowScrollRegion rsr = (RowScrollRegion)innerElement.GetContext(typeof(RowScrollRegion));
					ColScrollRegion csr = (ColScrollRegion)innerElement.GetContext(typeof(ColScrollRegion));
					bool contextYieldedToEditor = false;

					// If clicked in one of the embeddable element, then don't exit edit mode.
					//
					UltraGrid gridElement = this.Grid as UltraGrid;
					if ( null != csr && null != rsr && null != gridElement )
					{
						if ( csr != gridElement.DisplayLayout.EmbeddableElementBeingEdited_ColScrollRegion
							|| rsr != gridElement.DisplayLayout.EmbeddableElementBeingEdited_RowScrollRegion )
						{
							UltraGridCell activeCell = gridElement.ActiveCell;

							// Exit edit mode of the active cell if the click occurred on it.
							//
							if ( null != activeCell && activeCell.IsInEditMode )
							{
								UltraGridCell cell = (UltraGridCell)innerElement.GetContext( typeof ( UltraGridCell ), true );

								// We need to call ExitEditMode only if the click occurred on the active cell.
								if ( cell == activeCell )
								{
									activeCell.ExitEditMode( false, false );
									if ( activeCell.IsInEditMode )
										contextYieldedToEditor = true;
								}
							}
						}
					}

					if ( !contextYieldedToEditor )
					{
						if ( null != rsr )
						{
							// set this as the active array
							//
							this.Grid.ActiveRowScrollRegion = rsr;
						}

						if ( null != csr )
						{
							// set this as the active array
							//
							this.Grid.ActiveColScrollRegion = csr;
						}
					}
				}
            
				Control control = this.Grid.ControlForGridDisplay;

				// give focus to control if the non-right button was clicked, this
				// control is enabled and and if it doesn't already have focus
				//
				if ( MouseButtons.Right != msgInfo.Buttons &&
					control.Enabled && !control.ContainsFocus )
				{
					bool inDesigner = null != control.Site && control.Site.DesignMode;

					// Don't do this in designer as we need to first select the control before we set the focus.
					if( !inDesigner )
					{
						// try/catch since this can fail with 'Cannot focus control with validation '
						//
						try
						{
							if ( DisposableObject.HasSamePublicKey( control.GetType() ) )
								GridUtils.FocusControl( control );
							else 
								control.Focus();
						}
						catch
						{
						}
					}
	
					if ( !control.ContainsFocus && ! inDesigner )
						return true;
				}
			}
			
			return false;
		}
		

		/// <summary>
		/// Draws the grid.
		/// </summary>
		/// <param name="graphics">The graphics object.</param>
		/// <param name="invalidRectangle">The invalid rectangle.</param>
		/// <param name="doubleBuffer">Indicates whether double buffering should be used.</param>
		/// <param name="alphaBlendMode">Specifies the alpha blending mode to use.</param>
		public override void Draw( System.Drawing.Graphics graphics, Rectangle invalidRectangle, bool doubleBuffer, AlphaBlendMode alphaBlendMode )
		{
			this.Layout.ColScrollRegions.CheckIfSizeChanged();
			this.Layout.RowScrollRegions.CheckIfSizeChanged();

			// Call base class's impl.
			//
			base.Draw( graphics, invalidRectangle, doubleBuffer, alphaBlendMode );
			
		}

		/// <summary>
		/// Overridden. Called to get the key action mapping associated with this element. Derived classes may override this to return
		/// key action mapping that's specific to that UIElement.
		/// </summary>
		protected override KeyActionMappingsBase KeyActionMappings
		{
			get
			{
				return this.Grid.GetKeyActionMappings();
			}
		}

		/// <summary>
		/// Returns the current element state.
		/// </summary>
		/// <remarks>
		/// <p>Overridden. Returns the current element state based on the current activation and focus and the selected state. Derived classes may override this
		/// method to return state specific to that type of element. </p>
		/// </remarks>
		protected override long CurrentState
		{
			get
			{
				return this.Grid.GetCurrentState();
			}
		}

		/// <summary>
		/// Performs the action associated with the specified action code.
		/// </summary>
		/// <param name="actionCode">Action code to perform</param>
		/// <param name="ctlKeyDown">The ctl key is down if this is true</param>
		/// <param name="shiftKeyDown">The shift key is down if this is true</param>
		/// <returns>True if the key action was performed.</returns>
		protected override bool PerformKeyAction( Enum actionCode, bool shiftKeyDown, bool ctlKeyDown )
		{
			return this.Grid.PerformKeyAction( actionCode, shiftKeyDown, ctlKeyDown );

		}

		// Custom draw the backgoround image here if this is a print layout and the origin is set
		// to page related origin because the page header and footer at the top and the bottom
		// must not get overlapped by the backround images.
		//
		/// <summary>
		/// Overridden. Draws the image background.
		/// </summary>
		/// <param name="drawParams"></param>
		protected override void DrawImageBackground( ref UIElementDrawParams drawParams )
		{
			if ( null != this.Layout && this.Layout.IsPrintLayout )
			{
				if ( ImageBackgroundOrigin.Page != drawParams.AppearanceData.ImageBackgroundOrigin &&
					ImageBackgroundOrigin.PageMargins != drawParams.AppearanceData.ImageBackgroundOrigin &&
					ImageBackgroundOrigin.PrintableArea != drawParams.AppearanceData.ImageBackgroundOrigin )
				{
					base.DrawImageBackground( ref drawParams );
				}
				else
				{
					if ( null == drawParams.AppearanceData.ImageBackground )
						return;

					Rectangle rcSkip = this.RectInsideBorders;

					if ( !rcSkip.IntersectsWith( drawParams.InvalidRect ) )
						return;

					// Draw the background image across the rect that doesn't include the header,
					// the footer and the borders.
					//
					Rectangle rcClip = rcSkip;

					Rectangle bounds = new Rectangle( 0, 0, 0, 0 );

					switch ( drawParams.AppearanceData.ImageBackgroundOrigin )
					{
						case ImageBackgroundOrigin.Page :
						case ImageBackgroundOrigin.PageMargins :
						case ImageBackgroundOrigin.PrintableArea :
							bounds = rcSkip;
							break;
					}

					// Set the clip rect.
					//
					Region oldClip = drawParams.Graphics.Clip;
					Region clipToSet = new Region( rcClip );
					drawParams.Graphics.IntersectClip( clipToSet );
					clipToSet.Dispose( );							

					// Now draw the image.
					//
					switch ( drawParams.AppearanceData.ImageBackgroundStyle )
					{
						case ImageBackgroundStyle.Centered :

							// Get the centered rectangle.
							//
							Rectangle imageRect = new Rectangle( 0, 0, 
								drawParams.AppearanceData.ImageBackground.Width, drawParams.AppearanceData.ImageBackground.Height );

							DrawUtility.AdjustHAlign( HAlign.Center, ref imageRect, bounds );
							DrawUtility.AdjustVAlign( VAlign.Middle, ref imageRect, bounds );

							if ( imageRect.IntersectsWith( drawParams.InvalidRect ) )
                                drawParams.Graphics.DrawImageUnscaled(drawParams.AppearanceData.ImageBackground, imageRect);

							break;

						case ImageBackgroundStyle.Stretched :

                            drawParams.Graphics.DrawImage(drawParams.AppearanceData.ImageBackground, bounds);
							break;

						case ImageBackgroundStyle.Tiled :

							Rectangle imgBounds = new Rectangle( 
								0, 0, drawParams.AppearanceData.ImageBackground.Width, drawParams.AppearanceData.ImageBackground.Height );
							for (int y = bounds.Top; y < bounds.Bottom; y += imgBounds.Height)
							{
								if ( y > rcSkip.Bottom )
									break;
								if ( y + imgBounds.Height < rcSkip.Top )
									continue;
								for (int x = bounds.Left ; x < bounds.Right ; x += imgBounds.Width)
								{
									if ( x > rcSkip.Right )
										break;
									if ( x + imgBounds.Width < rcSkip.Left )
										continue;

                                    drawParams.Graphics.DrawImage(
                                        drawParams.AppearanceData.ImageBackground,
                                        x,
                                        y,
                                        imgBounds.Width,
                                        imgBounds.Height
                                        );
								}
							}

							break;

						default :
                            drawParams.Graphics.DrawImage(drawParams.AppearanceData.ImageBackground, bounds);
							break;
					}

					// Restore the old clip.
					//
					if ( null != oldClip )
					{
						drawParams.Graphics.Clip = oldClip;
						oldClip.Dispose( );
					}
				}
			}
			else
				base.DrawImageBackground( ref drawParams );
		}

		#region SuspendSyncMouseEnter/ResumeSyncMouseEnter

		internal void InternalSuspendSyncMouseEnter()
		{
			this.SuspendSyncMouseEnter();
		}

		internal void InternalResumeSyncMouseEnter()
		{
			this.ResumeSyncMouseEnter();
		}

		internal bool InternalIsSyncMouseEnterSuspended
		{
			get
			{
				return this.IsSyncMouseEnterSuspended;
			}
		}

		#endregion // SuspendSyncMouseEnter/ResumeSyncMouseEnter

		#region CreateDesignerPromptArea
		private bool CreateDesignerPromptArea()
		{
			if( !this.Grid.DesignMode )
				return false;

			RegistryKey key = null;
			try
			{
				RegistryPermission keyPerm = new RegistryPermission(RegistryPermissionAccess.AllAccess, 
					Registry.CurrentUser.Name);
				if ( Utilities.CanAssert )
					keyPerm.Assert();
				key = Registry.CurrentUser.CreateSubKey("Software\\Infragistics\\UltraWinGrid\\DesignerDialog");

				if( key != null )
					return Convert.ToBoolean( key.GetValue("ShowStartButton", true));

				return true;
			}
			catch
			{
				return true;
			}
			finally
			{
				if ( key != null )
					key.Close( );
			}

		}
		#endregion //CreateDesignerPromptArea

		/// <summary>
		/// Handles the key down events.
		/// </summary>
		/// <param name="e">Key Event Arguments</param>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public override void ProcessKeyDown( KeyEventArgs e )
		{
			// Embeddable editors are not yielding the focus to outside grid controls
			// so yield the focus here.
			//
			if ( this.Grid is UltraGrid )
				((UltraGrid)this.Grid).ForwardToValueListHelper( e );
			
			if ( ! e.Handled )
				base.ProcessKeyDown( e );

			// Forward the key stroke to the editor so that it can act on it.
			//
			if ( !e.Handled && this.Grid is UltraGrid )
				((UltraGrid)this.Grid).ForwardKeyToEditorHelper( e );
		}

		/// <summary>
		/// Returns the UIRole resolved from the IUIRoleExposer
		/// </summary>
		public override Infragistics.Win.AppStyling.UIRole UIRole
		{
			get
			{
				return StyleUtils.GetRole( this.layout, StyleUtils.GetControlAreaRole(this.layout) );
			}
		}

		#region Member_Data
		
		private CaptionAreaUIElement	captionArea		= null;
		private DataAreaUIElement		dataArea		= null;
		private AddNewBoxUIElement		addNewBoxArea	= null;
		private GroupByBoxUIElement		groupByBoxArea	= null;

		private PageFooterUIElement		pageFooterArea	= null;
		private PageHeaderUIElement		pageHeaderArea	= null;
		private DesignerPromptAreaUIElement designerPromptAreaElement	= null;
		
		private UltraGridLayout			layout			= null;

		#endregion //Member_Data
	}
}
