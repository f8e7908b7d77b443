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
	public class ApplicationMenuLeftAreaUIElement : MenuItemAreaUIElement
	{
		ApplicationMenuLeftArea toolArea;

		internal ApplicationMenuLeftAreaUIElement( UIElement parent, ApplicationMenuLeftArea toolArea )
            : base( parent, toolArea.ApplicationMenu.MenuAgent )
		{
			this.toolArea = toolArea;

			this.PrimaryContext = toolArea;
		}

		/// <summary>
		/// Gets the border sides.
		/// </summary>
		public override System.Windows.Forms.Border3DSide BorderSides
		{
			get
			{
				return this.toolArea.BorderSides;
			}
		}

		/// <summary>
		/// Gets the border style.
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get
			{
				return toolArea.BorderStyle;
			}
		}

		/// <summary>
		/// Implementation of the method which inits the <see cref="Infragistics.Win.AppearanceData"/> for the element.
		/// </summary>
		/// <param name="appearance"></param>
		/// <param name="requestedProps"></param>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			this.toolArea.ResolveAppearance( this.toolArea.UIRole, ref appearance, ref requestedProps );
		}

		/// <summary>
		/// The <see cref="Infragistics.Win.AppStyling.UIRole"/> associated with the UIElement.
		/// </summary>
		public override Infragistics.Win.AppStyling.UIRole UIRole
		{
			get { return toolArea.UIRole; }
		}

		/// <summary>
		/// Implementation of the method which is called to resize and position the child elements.
		/// </summary>
		protected override void PositionChildElements()
		{
			this.PositionMenuItems( this.toolArea.ApplicationMenu.MenuAgent.MenuItemsLeft, this.toolArea.ApplicationMenu.MenuAgent.FirstItemIndexLeft );
		}

        internal void SetParentInternal( UIElement parent )
        {
            this.SetParent( parent );
        }
	}
}
