using System.Drawing;
using System.Drawing.Drawing2D;

namespace Infragistics.Win.UltraWinToolbars
{
    /// <summary>
    /// UIElement class corresponding to the navigation button area of the TaskPaneToolbarUIElement.
    /// </summary>
    public class NavigationButtonAreaUIElement : Infragistics.Win.UIElement
    {
        private NavigationButtonUIElement previousBtnElement;
        private NavigationButtonUIElement nextBtnElement;
        private NavigationButtonUIElement homeBtnElement;
        private NavigationToolSeparatorUIElement nextSepElement;
        private NavigationToolSeparatorUIElement homeSepElement;

		#region Constructor

		/// <summary>
		/// Initializes a new <see cref="NavigationButtonAreaUIElement"/>.
		/// </summary>
		/// <param name="parent"></param>
		public NavigationButtonAreaUIElement( TaskPaneToolbarUIElement parent ) : base( parent ) { }

		#endregion Constructor

		#region Toolbar

		internal UltraTaskPaneToolbar Toolbar
		{
			get { return this.GetContext(typeof(UltraTaskPaneToolbar), true) as UltraTaskPaneToolbar; }
		}

		#endregion Toolbar		
	
		#region PreviousButtonElement

		private NavigationButtonUIElement PreviousButtonElement
		{
			get
			{
				if (null == this.previousBtnElement)
				{
					previousBtnElement = new NavigationButtonUIElement( this,this.Toolbar.NavigatePreviousTool );
				}
				else if ( this.previousBtnElement.Tool != this.Toolbar.NavigatePreviousTool )
				{
					previousBtnElement.Initialize( this.Toolbar.NavigatePreviousTool );
				}

				return this.previousBtnElement;
			}
		}

		#endregion PreviousButtonElement

		#region NextButtonElement

		private NavigationButtonUIElement NextButtonElement
		{
			get
			{
				if (null == this.nextBtnElement)
				{
					nextBtnElement = new NavigationButtonUIElement( this,this.Toolbar.NavigateNextTool );
				}
				else if ( this.nextBtnElement.Tool != this.Toolbar.NavigateNextTool )
				{
					nextBtnElement.Initialize( this.Toolbar.NavigateNextTool );
				}

				return this.nextBtnElement;
			}
		}

		#endregion NextButtonElement

		#region HomeButtonElement

		private NavigationButtonUIElement HomeButtonElement
		{
			get
			{
				if (null == this.homeBtnElement)
				{
					homeBtnElement = new NavigationButtonUIElement( this,this.Toolbar.NavigateHomeTool );
				}
				else if ( this.homeBtnElement.Tool != this.Toolbar.NavigateHomeTool )
				{
					homeBtnElement.Initialize( this.Toolbar.NavigateHomeTool );
				}

				return this.homeBtnElement;
			}
		}

		#endregion HomeButtonElement
            
		#region NextButtonSeparatorElement

		private NavigationToolSeparatorUIElement NextButtonSeparatorElement
		{
			get 
			{
				if ( null == this.nextSepElement )
					this.nextSepElement = new NavigationToolSeparatorUIElement(this);

				return this.nextSepElement;
			}
		}

		#endregion NextButtonSeparatorElement
	
		#region HomeButtonSeparatorElement

		private NavigationToolSeparatorUIElement HomeButtonSeparatorElement
		{
			get 
			{
				if ( null == this.homeSepElement )
					this.homeSepElement = new NavigationToolSeparatorUIElement(this);

				return this.homeSepElement;
			}
		}

		#endregion HomeButtonSeparatorElement

		#region AddNavigationButtonHelper

		private Rectangle AddNavigationButtonHelper(Rectangle workRect, bool isFirst, NavigationButtonUIElement buttonElement, NavigationToolSeparatorUIElement separatorElement)
		{
			// When this is not the first button and it starts a group, we'll add space to separate this button 
			// from the button before it and draw a separator between them.

			if ( null != separatorElement && isFirst == false && buttonElement.Tool.IsFirstInGroupResolved )
			{									// Add the space where we'll draw the separator line
				workRect.X += 3;
				workRect.Width -= 3;

				Rectangle separatorRect = new Rectangle( workRect.X, workRect.Y, 2, workRect.Height ); 
				separatorElement.Rect = separatorRect;
				this.ChildElements.Add( separatorElement );

				// Add the space we'll use to separate the button from the separator line,
				// to padd the separator and to separate the button from the separator over-all.
				workRect.X += separatorRect.Width + 3;
				workRect.Width -= separatorRect.Width + 3;
			}

			// Add the space we'll use to separate the button from its left man-made border.
			workRect.X += 2;
			workRect.Width -= 2;

			TaskPaneNavigationTool tool = buttonElement.Tool;
			buttonElement.UseTextPlacement = false;

			buttonElement.ImageAndTextElement.TranslateAlignments = false;
			buttonElement.Text = null;
			buttonElement.Image = null;

			AppearanceData appearance = new AppearanceData();
			AppearancePropFlags flags = AppearancePropFlags.Image | AppearancePropFlags.ImageHAlign 
				| AppearancePropFlags.ImageVAlign;

			Image image = null;
			tool.ResolveAppearance( ref appearance, ref flags,
				tool.DrawAsActive, buttonElement.IsMouseDown );

			if ( appearance.Image != null )
				image = appearance.GetImage( tool.ImageList );

			if ( image == null && !tool.InstanceDisplaysText )
				image = tool.DefaultImage;

			if ( image != null )
			{
				buttonElement.Image = image;
				buttonElement.ImagePadding = new Size( 2, 2 );
				buttonElement.ReserveShadowSpace = tool.ToolbarsManagerInControl.ShouldToolImagesReserveShadowSpace;
				buttonElement.ScaleImage = ScaleImage.Never;

				// We should always remap colors if color remaps exist. Not remapping them may cause cleartype to not work correctly.
				((Infragistics.Win.ImageUIElementBase)
					buttonElement.ImageAndTextElement.ImageElement).ColorMaps =
					tool.GetColorRemapTable( appearance.Image, true,
					buttonElement.IsHotTracked );
			}

			Rectangle buttonRect = new Rectangle( workRect.Location, tool.CalculateLogicalSizeOfToolInstanceHelper() );
			buttonElement.Rect = buttonRect;
			this.ChildElements.Add( buttonElement );
			
			// Resize the button and then reduce our work rect by the length of the button
			workRect.X += buttonRect.Width;
			workRect.Width -= buttonRect.Width;

			return workRect;
		}

		#endregion AddNavigationButtonHelper

		#region ClipSelf

		/// <summary>
		/// Specifies if the element will require clipping when drawn. This property is used
		/// to optimize drawing to a temporary buffer during double buffering. <see cref="Infragistics.Win.UIElement.ClipRect"/>
		/// will be set to the resulting clipping rectangle.
		/// </summary>
		/// <remarks>
		/// <p class="body">You should override this property for elements that paint areas other
		/// than their own rectangle or when child elements may paint outside this element's
		/// rectangle.</p>
		/// </remarks>
		protected override bool ClipSelf { get { return true; } }

		#endregion  ClipSelf

		#region InitAppearance

		/// <summary>
		/// Returns or set the appearance of the element.
		/// </summary>
		/// <param name="appearance">AppearanceData structure to be initialized.</param>
		/// <param name="requestedProps">Members to resolve.</param>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			if( null != this.Toolbar )
			{
				this.Toolbar.ResolveNavigationAreaAppearance( ref appearance, ref requestedProps );
			}

			base.InitAppearance( ref appearance, ref requestedProps );
		}

		#endregion InitAppearance

		#region Region

		/// <summary>
		/// Gets the region for this element.
		/// </summary>
		public override System.Drawing.Region Region
		{
			get
			{
				// Create a region with a square bounding border
				Region region	 = new Region( this.ClipRect );

				// Create a rectangle representing the outside dimensions of this
				// entire element. This is the outside edge boundary for all GraphicsPath
				// objects we are going to subtract from our region to create it's final
				// shape.
				RectangleF outerBounds			 = this.Rect;
				outerBounds.Width				+= 0.5f;
				outerBounds.Height				+= 0.5f;

				// Create a GraphicsPath object which will contain the regional shape of this
				// element.
				using ( GraphicsPath gp			 = new GraphicsPath() )
				{
					// Define corner radius of region graphics path
					float radius				 = 12.0f;

					// Create a region which is just the entire element's rectangle.
					gp.AddLine( outerBounds.Left, outerBounds.Top,
								outerBounds.Right - 1.0f, outerBounds.Top );
					gp.AddLine( outerBounds.Right - 1.0f, outerBounds.Top,
								outerBounds.Right - 1.0f, outerBounds.Bottom - radius );
					gp.AddArc(  outerBounds.Right - 1.0f - radius,
								outerBounds.Bottom - 1.0f - radius,
								radius, radius, 0.0f, 90.0f );
					gp.AddLine( outerBounds.Right - 1.0f - radius,
								outerBounds.Bottom - 1.0f,
								outerBounds.Left, outerBounds.Bottom - 1.0f );
					gp.AddLine( outerBounds.Left, outerBounds.Top,
								outerBounds.Left, outerBounds.Bottom -1.0f );

					// Take our graphics path, and intersect it with our clip rectangle.
					region.Intersect( gp );
				}

				// Return the resulting region.
				return region;
			}
		}

		#endregion Region

		#region PositionChildElements

		/// <summary>
		/// Notification that the element should position its child elements according to the element's size.
		/// </summary>
		/// <remarks>
		/// <p class="body">This method is called when the element is created, when the element's <see cref="Infragistics.Win.UIElement.Rect"/> is resized and when child elements are directly added or removed.</p>
		/// </remarks>
		protected override void PositionChildElements()
		{
			// Always clear the element's collection of child elements first
			this.ChildElements.Clear();

			// Get the clientArea of the tab area. 
			Rectangle workRect = this.RectInsideBorders;
			workRect.X += 3;
			workRect.Width -= 8;

			if( workRect.Width <= 0 || workRect.Height <= 0 )
				return;

			UltraTaskPaneToolbar toolbar = this.Toolbar;

			if( null == toolbar )
				return;

			int buttonsDisplayed = 0;

			// position previous and next buttons if enabled
			if( toolbar.ShowNextPreviousButtons && toolbar.ShowNextPreviousButtonInToolbar == false )
			{
				workRect = this.AddNavigationButtonHelper(workRect, 0==buttonsDisplayed, this.PreviousButtonElement, null);
				buttonsDisplayed++;

				workRect = this.AddNavigationButtonHelper(workRect, 0==buttonsDisplayed, this.NextButtonElement, this.NextButtonSeparatorElement);
				buttonsDisplayed++;
			}

			// bail if we don't have anymore room
			if( workRect.Width <= 0 || workRect.Height <= 0 )
				return;

			// position the home button if enabled
			if( toolbar.ShowHomeButtonResolved && toolbar.ShowHomeButtonInToolbar == false )
			{
				workRect = this.AddNavigationButtonHelper(workRect, 0==buttonsDisplayed, this.HomeButtonElement, this.HomeButtonSeparatorElement);
				buttonsDisplayed++;			
			}
		}

		#endregion PositionChildElements

		#region UIRole

		/// <summary>
		/// Returns the associated UIRole (null by default).
		/// </summary>
		public override Infragistics.Win.AppStyling.UIRole UIRole
		{ 
			get
			{
				UltraToolbar toolbar = this.Toolbar;
				if (toolbar == null)
					return null;

				UltraToolbarsManager toolbarsManager = toolbar.ToolbarsManager;
				if (toolbarsManager == null)
					return null;

				return StyleUtils.GetRole(toolbarsManager, StyleUtils.Role.TaskPaneNavigationButtonArea);
			}
		}

		#endregion	//UIRole
	}
}
