using System;
using System.Windows.Forms;
using Infragistics.Win.UltraWinToolbars;

using Infragistics.Win;
using System.Drawing;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// This is a class that represents the UI <see cref="UIElement"/> for a <see cref="Infragistics.Win.UltraWinToolbars.ApplicationMenuControl"/>
	/// control.
	/// </summary>
	public class ApplicationMenuControlUIElement : ControlUIElementBase
	{
		private ApplicationMenuButtonUIElement buttonElement;
		private ApplicationMenu fileMenu;
		private ApplicationMenuHeaderUIElement headerElement;
		private ApplicationMenuMainAreaUIElement mainElement;
		private ScenicApplicationMenuButtonUIElement scenicButtonElement;
		private ApplicationMenuSideBarUIElement sideBarLeftElement;
		private ApplicationMenuSideBarUIElement sideBarRightElement;

		/// <summary>
		/// Initializes a new <b>ApplicationMenuControlUIElement</b> object.
		/// </summary>
		internal ApplicationMenuControlUIElement( ApplicationMenuControl menuControl ) : base( menuControl, menuControl.ToolbarsManager )
		{
			this.fileMenu = menuControl.ApplicationMenu;
			this.PrimaryContext = menuControl;
		}

		/// <summary>
		/// Returns the sides of the element on which borders are drawn (read-only).
		/// </summary>
		public override Border3DSide BorderSides
		{
			get
			{
				return this.fileMenu.MenuAgent.DropDownBorderSides;
			}
		}

		/// <summary>
		/// Returns the border style that is used for the borders of this element (read-only).
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get { return this.fileMenu.MenuAgent.DropDownBorderStyle; }
		}

		/// <summary>
		/// Draws the element's child elements.  For the Fluent ribbon style it also draws
		/// an inner rounded border and the application menu button.
		/// </summary>
		/// <param name="drawParams">Contains information needed to draw the element</param>
		protected override void DrawChildElements( ref UIElementDrawParams drawParams )
		{
			base.DrawChildElements( ref drawParams );

			// ----------------------------------------------------------------------------------------
			// Fluent Office2007 Checks 
			// ----------------------------------------------------------------------------------------	
			if ( RibbonStyle.Fluent == this.fileMenu.Ribbon.Style )
			{				
				using ( Pen borderPen = new System.Drawing.Pen( Office2007ColorTable.Colors.ApplicationMenuBorderColor2 ) )
				{
					DrawUtility.DrawRounded1Border( drawParams.Graphics,
						Border3DSide.All,
						borderPen,
						Rectangle.Inflate( this.Rect, -1, -1 ),
						drawParams.InvalidRect,
						Corners.All,
						true );
				}

				this.ButtonElement.DrawElement( ref drawParams );
			}
		}

		/// <summary>
		/// Returns an object that is related to this <see cref="UIElement"/> instance.
		/// </summary>
		/// <param name="type">The type of context being requested.</param>
		/// <param name="checkParentElementContexts">If false only the current element's context will be considered.</param>
		/// <returns>An object this element is associated with of the specified type or null if no such context is available.</returns>
		public override object GetContext( Type type, bool checkParentElementContexts )
		{
			if ( type != null )
			{
				if ( type.IsAssignableFrom( this.fileMenu.GetType() ) )
					return this.fileMenu;
				if ( type.IsAssignableFrom( typeof( Ribbon ) ) )
					return fileMenu.Ribbon;
			}
			return base.GetContext( type, checkParentElementContexts );
		}

		/// <summary>
		/// Override to supply either either dynamic properties or hardcoded property values.
		/// </summary>
		/// <remarks>
		/// <p class="body">The InitAppearance method is called on all elments when the control's 
		/// 'ResolveAppearance' method is called.  This method allows elements 
		/// to set appearance properties (via the Color scheme or hard-coded) 
		/// before they are drawn or their sizes are calculated. Only set properties
		/// that are requested and clear properties from RequestedProps that you
		/// have resolved. </p> 
		/// </remarks>
		/// <param name="appearance">An <see cref="AppearanceData"/> structure that is passed in defined the attributes of the appearance to be resolved.</param>
		/// <param name="requestedProps">An <see cref="AppearancePropFlags"/> enumeration that defines which properties of the <b>appearance</b> object still need to be resolved.</param>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			if ( 0 != ( requestedProps & AppearancePropFlags.BorderColor ) )
			{

				// ----------------------------------------------------------------------------------------
				// Office2007 Checks 
				// ----------------------------------------------------------------------------------------
				switch ( this.fileMenu.Ribbon.Style )
				{
					case Infragistics.Win.UltraWinToolbars.RibbonStyle.Fluent:
					{
						appearance.BorderColor = Office2007ColorTable.Colors.ApplicationMenuBorderColor;
						break;
					}
					case Infragistics.Win.UltraWinToolbars.RibbonStyle.Scenic:
					{
						appearance.BorderColor = ScenicRibbonColorTable.Colors.ApplicationMenuBorderColor;
						break;
					}
				}

				requestedProps = requestedProps & ( ~AppearancePropFlags.BorderColor );
			}

			base.InitAppearance( ref appearance, ref requestedProps );
		}

		/// <summary>
		/// Called during layout to set the position of this element's child elements.
		/// </summary>
		protected override void PositionChildElements()
		{
			this.ChildElements.Clear();
			if ( !this.fileMenu.IsOpen && !this.fileMenu.IsOpening ) return;

			Rectangle rectInsideBorders = this.RectInsideBorders;

			int headerHeight = this.fileMenu.HeaderHeight;
			int sidebarWidthLeft = this.fileMenu.SidebarWidthLeft;
			int sidebarWidthRight = this.fileMenu.SidebarWidthRight;

			Rectangle rectHeader = rectInsideBorders;
			rectHeader.Height = headerHeight;
			this.HeaderElement.Rect = rectHeader;
			this.ChildElements.Add( this.HeaderElement );

			Rectangle rectMainArea = rectInsideBorders;
			rectMainArea.X += sidebarWidthLeft;
			rectMainArea.Width -= sidebarWidthLeft + sidebarWidthRight;
			rectMainArea.Y += headerHeight;
			rectMainArea.Height -= this.fileMenu.FooterDockArea.Height + headerHeight;
			this.MainElement.Rect = rectMainArea;
			this.ChildElements.Add( this.MainElement );

			if ( sidebarWidthLeft > 0 )
			{
				Rectangle rectSidebar = rectMainArea;
				rectSidebar.X -= sidebarWidthLeft;
				rectSidebar.Width = sidebarWidthLeft;
				this.SideBarLeftElement.Rect = rectSidebar;
				this.ChildElements.Add( this.SideBarLeftElement );
			}
			
			if ( sidebarWidthRight > 0 )
			{
				Rectangle rectSidebar = rectMainArea;
				rectSidebar.X = rectMainArea.Right;
				rectSidebar.Width = sidebarWidthRight;
				this.SideBarRightElement.Rect = rectSidebar;
				this.ChildElements.Add( this.SideBarRightElement );
			}

			// ----------------------------------------------------------------------------------------
			// Office2007/Fluent recirates the application menu button
			// ----------------------------------------------------------------------------------------
			switch ( this.fileMenu.Ribbon.Style )
			{
				case Infragistics.Win.UltraWinToolbars.RibbonStyle.Fluent:
				default:
					{
						UIElement ribbonRecreatedAppMenuButtonUIElement = this.fileMenu.Ribbon.ToolbarsManager.GetUIElement( typeof( ApplicationMenuButtonUIElement ), null ) as ApplicationMenuButtonUIElement;

						if ( ribbonRecreatedAppMenuButtonUIElement == null )
							return;

						Rectangle ribbonRecreatedAppMenuRectangle = this.Control.RectangleToClient( ribbonRecreatedAppMenuButtonUIElement.Control.RectangleToScreen( ribbonRecreatedAppMenuButtonUIElement.Rect ) );

						if ( !this.Rect.IntersectsWith( ribbonRecreatedAppMenuRectangle ) )
							return;

						this.ButtonElement.Rect = ribbonRecreatedAppMenuRectangle;

						this.ChildElements.Add( this.ButtonElement );
						return;
					}
				case Infragistics.Win.UltraWinToolbars.RibbonStyle.Scenic:
					{
						UIElement ribbonRecreatedAppMenuButtonUIElement =  this.fileMenu.Ribbon.ToolbarsManager.GetUIElement( typeof( ScenicApplicationMenuButtonUIElement ), null ) as ScenicApplicationMenuButtonUIElement;

						if ( ribbonRecreatedAppMenuButtonUIElement == null )
							return;

						Point ribbonRecreatedAppMenurectangle = this.Control.PointToClient( ribbonRecreatedAppMenuButtonUIElement.Control.PointToScreen( ribbonRecreatedAppMenuButtonUIElement.Rect.Location ) );

						if ( !this.Rect.Contains( ribbonRecreatedAppMenurectangle ) )
							return;

						Rectangle rectButton = new Rectangle( ribbonRecreatedAppMenurectangle.X, rectHeader.Y, this.fileMenu.Ribbon.Metrics.ScenicApplicationMenuButtonWidth, rectHeader.Height - 1 );

						this.ScenicButtonElement.Rect = rectButton;
						this.ChildElements.Add( this.ScenicButtonElement );
					}
					break;
			}
		}

		private ApplicationMenuButtonUIElement ButtonElement
		{
			get
			{
				if ( null == this.buttonElement )
					this.buttonElement = new ApplicationMenuButtonUIElement( this );
				return this.buttonElement;
			}
		}

		private ApplicationMenuHeaderUIElement HeaderElement
		{
			get
			{
				if ( null == this.headerElement )
					this.headerElement = new ApplicationMenuHeaderUIElement( this );
				return this.headerElement;
			}
		}

		private ApplicationMenuMainAreaUIElement MainElement
		{
			get
			{
				if ( this.mainElement == null )
					this.mainElement = new ApplicationMenuMainAreaUIElement( this, this.fileMenu );
				return this.mainElement;
			}
		}

		private ScenicApplicationMenuButtonUIElement ScenicButtonElement
		{
			get
			{
				if ( null == this.scenicButtonElement )
					this.scenicButtonElement = new ScenicApplicationMenuButtonUIElement( this );
				return this.scenicButtonElement;
			}
		}

		private ApplicationMenuSideBarUIElement SideBarLeftElement
		{
			get
			{
				if ( null == this.sideBarLeftElement )
					this.sideBarLeftElement = new ApplicationMenuSideBarUIElement( this );
				return this.sideBarLeftElement;
			}
		}

		private ApplicationMenuSideBarUIElement SideBarRightElement
		{
			get
			{
				if ( null == this.sideBarRightElement )
					this.sideBarRightElement = new ApplicationMenuSideBarUIElement( this );
				return this.sideBarRightElement;
			}
		}
	}
}
