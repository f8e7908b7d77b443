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
	public class ApplicationMenuMainAreaUIElement : UIElement
	{
        ApplicationMenuMainAreaInnerUIElement innerElement;

        internal ApplicationMenuMainAreaUIElement( UIElement parent, ApplicationMenu applicationMenu )
            : base( parent )
		{
			this.PrimaryContext = applicationMenu;
		}

		/// <summary>
		/// Implementation of the method which is called to resize and position the child elements.
		/// </summary>
		protected override void PositionChildElements()
		{
            this.ChildElements.Clear();

            Rectangle rect = this.RectInsideBorders;

            this.InnerElement.Rect = rect;

            this.ChildElements.Add( this.InnerElement );
		}

        /// <summary>
        /// The <see cref="ApplicationMenu"/> that manages the UIElement.
        /// </summary>
        public ApplicationMenu ApplicationMenu
        {
            get { return this.PrimaryContext as ApplicationMenu; }
        }

        private ApplicationMenuMainAreaInnerUIElement InnerElement
        {
            get
            {
                if ( null == this.innerElement )
                    this.innerElement = new ApplicationMenuMainAreaInnerUIElement( this, this.ApplicationMenu );

                return this.innerElement;
            }
        }
	}
}
