// ScenicApplicationMenuButtonUIElement: the application menu button of a Scenic style ribbon, a captioned button at
// the left of the tab item area (and repeated in the header of the open application menu); written from its callers
// (RibbonTabAreaUIElement, ApplicationMenuControlUIElement, Ribbon.RibbonMetrics.ScenicApplicationMenuButtonWidth).
using System;
using System.Drawing;
using Infragistics.Shared;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// The application menu button of a ribbon in the Scenic style.
	/// </summary>
	public class ScenicApplicationMenuButtonUIElement : ApplicationMenuButtonUIElementBase
	{
		#region Constructor

		internal ScenicApplicationMenuButtonUIElement( RibbonTabAreaUIElement parent ) : base( parent ) { }

		internal ScenicApplicationMenuButtonUIElement( ApplicationMenuControlUIElement parent ) : base( parent ) { }

		#endregion // Constructor

		#region IsPressed

		/// <summary>
		/// The button stays pressed while the application menu is open.
		/// </summary>
		public override bool IsPressed
		{
			get
			{
				if ( this.Parent is ApplicationMenuControlUIElement )
					return true;

				ApplicationMenu applicationMenu = this.ApplicationMenu;
				return base.IsPressed || ( null != applicationMenu && applicationMenu.IsOpen );
			}
		}

		#endregion // IsPressed

		#region PositionChildElements

		/// <summary>
		/// Shows the caption of the button centered in it.
		/// </summary>
		protected override void PositionChildElements()
		{
			TextUIElement textElement = (TextUIElement)UIElement.ExtractExistingElement( this.ChildElements, typeof( TextUIElement ), true );
			this.ChildElements.Clear();

			string text = SR.GetString( "ScenicApplicationMenuButtonText" );

			if ( null == textElement )
				textElement = new TextUIElement( this, text );
			else
				textElement.Text = text;

			textElement.Rect = this.RectInsideBorders;
			this.ChildElements.Add( textElement );
		}

		#endregion // PositionChildElements

		#region InitAppearance

		/// <summary>
		/// Centers the caption in the colors of the application menu button's role.
		/// </summary>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			if ( 0 != ( requestedProps & AppearancePropFlags.TextHAlign ) )
			{
				appearance.TextHAlign = HAlign.Center;
				requestedProps &= ~AppearancePropFlags.TextHAlign;
			}

			if ( 0 != ( requestedProps & AppearancePropFlags.TextVAlign ) )
			{
				appearance.TextVAlign = VAlign.Middle;
				requestedProps &= ~AppearancePropFlags.TextVAlign;
			}

			base.InitAppearance( ref appearance, ref requestedProps );
		}

		#endregion // InitAppearance
	}
}
