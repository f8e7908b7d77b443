namespace Infragistics.Win.UltraWinToolbars
{
	using System.Windows.Forms;
    using System.Drawing;
	using Infragistics.Win;
    using Infragistics.Win.AppStyling;

	/// <summary>
	/// UIElement for a <see cref="ApplicationMenu"/> object.
	/// </summary>
	/// <remarks>
	/// <para class="body">A UI element represents an object on the screen, and has a rectangular shape. 
	/// The ApplicationMenuUIElement represents the <see cref="ApplicationMenu" />.</para>
	/// <para class="body">A similar UIElement exists for each UI object. For all objects there is an 
	/// associated UI element object together with a set of classes to draw and 
	/// manipulate the UI element. A UIElement is an abstraction of what a particular 
	/// user interface object looks like, can and does do so the associated object 
	/// drawing code knows how to display it, animate it, select it, and edit it. </para>
	/// <para class="body">If your application's look and feel is not satisfactory using 
	/// the existing UIElement objects, you can modify their display by creating your own
	/// UIElement class and then replacing the appropriate existing UIElement object in
	/// your UltraWebToolbarsManager for those objects you want to customize. You could
	/// implement methods of your UIElement class and overrides of methods of your EditorProvider
	/// class that would draw ButtonTools and MenuTools differently than the default UIElements.</para>
	/// </remarks>
	public class ApplicationMenuMainAreaInnerUIElement : UIElement
	{
        internal ApplicationMenuMainAreaInnerUIElement( UIElement parent, ApplicationMenu applicationMenu )
            : base( parent )
		{
			this.PrimaryContext = applicationMenu;
		}

		/// <summary>
		/// Gets the border style.
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get
			{
                RibbonStyle ribbonStyle = RibbonStyle.Fluent;
                ApplicationMenu applicationMenu = this.ApplicationMenu;
                if ( null != applicationMenu )
                    ribbonStyle = applicationMenu.Ribbon.Style;

                switch ( ribbonStyle )
                {
                    case RibbonStyle.Scenic:
                        return UIElementBorderStyle.None;
                    case RibbonStyle.Fluent:
                    default:
                        return UIElementBorderStyle.TwoColor;
                }
			}
		}

		/// <summary>
		/// Implementation of the method which inits the <see cref="Infragistics.Win.AppearanceData"/> for the element.
		/// </summary>
		/// <param name="appearance"></param>
		/// <param name="requestedProps"></param>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			if ( 0 != ( AppearancePropFlags.BorderColor & requestedProps ) )
			{
				appearance.BorderColor = Office2007ColorTable.Colors.ApplicationMenuMainAreaBorderColor2;
				requestedProps ^= AppearancePropFlags.BorderColor;
			}

			if ( 0 != ( AppearancePropFlags.BorderColor2 & requestedProps ) )
			{
				appearance.BorderColor2 = Office2007ColorTable.Colors.ApplicationMenuMainAreaBorderColor;
				requestedProps ^= AppearancePropFlags.BorderColor2;
			}

			base.InitAppearance( ref appearance, ref requestedProps );
		}

		/// <summary>
		/// Implementation of the method which is called to resize and position the child elements.
		/// </summary>
		protected override void PositionChildElements()
		{
            this.ChildElements.Clear();

            Rectangle rect = this.RectInsideBorders;

            ApplicationMenuLeftAreaUIElement leftAreaElement = (ApplicationMenuLeftAreaUIElement)this.ApplicationMenu.ToolAreaLeft.GetUIElement( this );
            leftAreaElement.SetParentInternal( this );

            Size leftSize = this.ApplicationMenu.ToolAreaLeft.CalculateRequiredSize( );
            Rectangle leftRect = new Rectangle( rect.Location, new Size( leftSize.Width, rect.Height ) );
            rect.X += leftRect.Width;
            rect.Width -= leftRect.Width;
            leftAreaElement.Rect = leftRect;

            this.ChildElements.Add( leftAreaElement );

            ApplicationMenuRightAreaUIElement rightAreaElement = (ApplicationMenuRightAreaUIElement)this.ApplicationMenu.ToolAreaRight.GetUIElement( this );
            rightAreaElement.SetParentInternal( this );

            Rectangle rightRect = rect;

            rightAreaElement.Rect = rightRect;

            this.ChildElements.Add( rightAreaElement );	
		}
				
		/// <summary>
		/// The <see cref="ApplicationMenu"/> that manages the UIElement.
		/// </summary>
		public ApplicationMenu ApplicationMenu
		{
			get { return this.PrimaryContext as ApplicationMenu; }
		}
	}
}
