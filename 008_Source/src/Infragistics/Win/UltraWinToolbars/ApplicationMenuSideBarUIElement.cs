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
	public class ApplicationMenuSideBarUIElement : UIElement
	{
		internal ApplicationMenuSideBarUIElement( UIElement parent )
            : base( parent )
		{
		}

		/// <summary>
		/// Implementation of the method which inits the <see cref="Infragistics.Win.AppearanceData"/> for the element.
		/// </summary>
		/// <param name="appearance"></param>
		/// <param name="requestedProps"></param>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			if ( 0 != ( AppearancePropFlags.BackColor & requestedProps ) )
			{
				appearance.BackColor = Office2007ColorTable.Colors.ApplicationMenuSideStripGradientDark;
				requestedProps ^= AppearancePropFlags.BackColor;
			}

			if ( 0 != ( AppearancePropFlags.BackColor2 & requestedProps ) )
			{
				appearance.BackColor2 = Office2007ColorTable.Colors.ApplicationMenuSideStripGradientLight;
				requestedProps ^= AppearancePropFlags.BackColor2;
			}

			if ( 0 != ( AppearancePropFlags.BackGradientStyle & requestedProps ) )
			{
				appearance.BackGradientStyle = GradientStyle.Vertical;
				requestedProps = requestedProps ^ AppearancePropFlags.BackGradientStyle;
			}
		}
	}
}
