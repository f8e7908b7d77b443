using System.Drawing;


using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.Misc.UltraWinNavigationBar;

namespace Infragistics.Win.Misc
{
	/// <summary>
	/// A UIElement within an UltraNavigationBarUIElement that represents the area displaying the
	/// currently selected locations image.
	/// </summary>
	/// <remarks>
	/// <para class="body">The image area will only be rendered if the <see cref="UltraNavigationBar.SelectedLocationImage"/> property is non-null.</para>
	/// </remarks>
	public class SelectedLocationImageAreaUIElement : NavigationBarBorderedAreaUIElementBase
	{
		public SelectedLocationImageAreaUIElement( UltraNavigationBarUIElement parentElement )
			: base( parentElement )
		{
		}

		#region RoleId
		internal override UltraWinNavigationBar.UltraNavigationBarApplicationStylingRole RoleId
		{
			get
			{
				return UltraWinNavigationBar.UltraNavigationBarApplicationStylingRole.NavigationBarSelectedLocationImageArea;
			}
		}
		#endregion // RoleId

		#region PositionChildElements

		protected override void PositionChildElements()
		{
			UIElementsCollection oldElements = this.ChildElements;

			childElementsCollection = null;

			UltraNavigationBar navigationBar = this.NavigationBar;
			Rectangle rectBorders = this.RectInsideBorders;
			Size imageSize = null != navigationBar
				? navigationBar.ImageSizeResolved
				: System.Drawing.Size.Empty;
			Margins imagePadding = NavigationBarMetrics.ImagePadding;

			// don't display if the image size is zero or the image size is null
			Image image = ! imageSize.IsEmpty ? navigationBar.SelectedLocationImage : null;

			if ( null != image )
			{
				// get the old element if possible
				NavigationBarImageUIElement imageElement = UIElement.ExtractExistingElement(
					oldElements, typeof( NavigationBarImageUIElement ), true ) as NavigationBarImageUIElement;

				if ( null == imageElement )
					imageElement = new NavigationBarImageUIElement( this, image, imageSize );
				else
					imageElement.Initialize( image, imageSize );

				Rectangle imageRect = this.RectInsideBorders;
				imageRect.Size = new Size( imageSize.Width + imagePadding.Width,
					imageSize.Height + imagePadding.Height );

				AppearanceData appData = new AppearanceData( );
				AppearancePropFlags requestedProps = AppearancePropFlags.ImageHAlign | AppearancePropFlags.ImageVAlign;
				navigationBar.AppearanceManager.ResolveControlAppearance( ref appData, ref requestedProps, ControlUIState.Normal );

				NavigationBarUtilities.Draw.AdjustRect( ref imageRect, rectBorders,
					appData.ImageHAlign, appData.ImageVAlign );

				imageElement.Rect = imageRect;

				this.ChildElements.Add( imageElement );
			}
		}
		#endregion // PositionChildElements
	}
}
