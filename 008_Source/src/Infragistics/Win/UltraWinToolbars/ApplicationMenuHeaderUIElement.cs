namespace Infragistics.Win.UltraWinToolbars
{
	using System.Windows.Forms;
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
	public class ApplicationMenuHeaderUIElement : UIElement
	{
		internal ApplicationMenuHeaderUIElement( UIElement parent )
            : base( parent )
		{
		}

		/// <summary>
		/// Gets the border style.
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get
			{
                ApplicationMenu applicationMenu = this.ApplicationMenu;
                if ( null != applicationMenu
                    && applicationMenu.Ribbon.Style == RibbonStyle.Scenic )
                {
                    return UIElementBorderStyle.Solid;
                }
                else
                    return base.BorderStyle;
			}
		}

		/// <summary>
		/// Gets the border sides.
		/// </summary>
		public override System.Windows.Forms.Border3DSide BorderSides
		{
			get
			{
                ApplicationMenu applicationMenu = this.ApplicationMenu;
                if ( null != applicationMenu
                    && applicationMenu.Ribbon.Style == RibbonStyle.Scenic )
                {
                    return Border3DSide.Bottom;
                }
                else
                    return base.BorderSides;
			}
		}

		/// <summary>
		/// Implementation of the method which inits the <see cref="Infragistics.Win.AppearanceData"/> for the element.
		/// </summary>
		/// <param name="appearance"></param>
		/// <param name="requestedProps"></param>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
            RibbonStyle ribbonStyle = RibbonStyle.Fluent;
            ApplicationMenu applicationMenu = this.ApplicationMenu;
            if ( null != applicationMenu )
                ribbonStyle = applicationMenu.Ribbon.Style;

            switch ( ribbonStyle )
            {
                case RibbonStyle.Fluent:
			        if ( 0 != ( AppearancePropFlags.BackColor & requestedProps ) )
			        {
                        appearance.BackColor = Office2007ColorTable.Colors.ApplicationMenuHeaderGradientDark;
				        requestedProps ^= AppearancePropFlags.BackColor;
			        }

			        if ( 0 != ( AppearancePropFlags.BackColor2 & requestedProps ) )
			        {
				        appearance.BackColor2 = Office2007ColorTable.Colors.ApplicationMenuHeaderGradientLight;
				        requestedProps ^= AppearancePropFlags.BackColor2;
			        }

                    if ( 0 != ( AppearancePropFlags.BackGradientStyle & requestedProps ) )
			        {
                        switch ( Infragistics.Win.Office2007ColorTable.ColorSchemeResolved )
                        {
                            case Office2007ColorScheme.Black:
				                appearance.BackGradientStyle = GradientStyle.None;
                                break;
                            default:
                            case Office2007ColorScheme.Blue:
				                appearance.BackGradientStyle = GradientStyle.GlassIconAreaBlue;
                                break;
                            case Office2007ColorScheme.Silver:
				                appearance.BackGradientStyle = GradientStyle.GlassIconAreaSilver;
                                break;
                        }
				        requestedProps = requestedProps ^ AppearancePropFlags.BackGradientStyle;
			        }
                    break;
                case RibbonStyle.Scenic:
			        if ( 0 != ( AppearancePropFlags.BackColor & requestedProps ) )
			        {
                        appearance.BackColor = ScenicRibbonColorTable.Colors.ApplicationMenuHeaderGradientLight;
				        requestedProps ^= AppearancePropFlags.BackColor;
			        }

			        if ( 0 != ( AppearancePropFlags.BackColor2 & requestedProps ) )
			        {
				        appearance.BackColor2 = ScenicRibbonColorTable.Colors.ApplicationMenuHeaderGradientDark;
				        requestedProps ^= AppearancePropFlags.BackColor2;
			        }

                    if ( 0 != ( AppearancePropFlags.BackGradientStyle & requestedProps ) )
			        {
				        appearance.BackGradientStyle = GradientStyle.VistaVertical;
				        requestedProps = requestedProps ^ AppearancePropFlags.BackGradientStyle;
			        }

			        if ( ( ( (long)AppearancePropFlags.BorderColor ) & ( (long)requestedProps ) ) != 0 )
			        {
				        appearance.BorderColor = ScenicRibbonColorTable.Colors.ApplicationMenuHeaderBorderBottom;
				        requestedProps ^= AppearancePropFlags.BorderColor;
			        }
                    break;
            } 
		}


        /// <summary>
        /// The <see cref="ApplicationMenu"/> that manages the UIElement.
        /// </summary>
        public ApplicationMenu ApplicationMenu
        {
            get { return this.GetContext( typeof( ApplicationMenu ) ) as ApplicationMenu; }
        }
	}
}
