namespace Infragistics.Win.UltraWinToolbars
{
    using System.Windows.Forms;
    using Infragistics.Win;
    using Infragistics.Win.UltraWinToolbars;
    using System.Drawing;
    using System.Drawing.Drawing2D;

    /// <summary>
    /// Represents an element corresponding to a navigation toolbar
    /// </summary>
    public class NavigationToolbarUIElement : ToolbarUIElement
    {
        /// <summary>
        /// Creates the navigationelement
        /// </summary>
        /// <param name="parent">ElementThisElementGetscreatedon</param>
        /// <param name="toolbar">the navigationtoolbar</param>
        /// <param name="dockArea">Thedocking area</param>
        internal NavigationToolbarUIElement(UIElement parent, NavigationToolbar toolbar, UltraToolbarsDockArea dockArea) : base( parent, toolbar, dockArea ) 
        {
        }

        private NavigationToolbar NavigationToolbar
        {
            get { return base.PrimaryContext as NavigationToolbar; }
        }

		/// <summary>
		/// Initialize the appearance
		/// </summary>
		/// <param name="appearance">structure that needs to be initialized</param>
		/// <param name="requestedProps">props that are initialized</param>
		/// <remarks>
		/// <para class="body">in glass we have to set the backcolor to transparent</para>
		/// </remarks>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
			if (this.NavigationToolbar != null && this.NavigationToolbar.IsOnGlassArea)
			{
				if (0 != (requestedProps & AppearancePropFlags.BackColor) && !appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
				{
					appearance.BackColor = Color.Transparent;
					requestedProps ^= AppearancePropFlags.BackColor;
				}

				if (0 != (requestedProps & AppearancePropFlags.BackGradientStyle) && !appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientStyle))
				{
					appearance.BackGradientStyle = GradientStyle.None;
					requestedProps ^= AppearancePropFlags.BackGradientStyle;
				}
			}
            
            base.InitAppearance(ref appearance, ref requestedProps);
        }
    }
}
