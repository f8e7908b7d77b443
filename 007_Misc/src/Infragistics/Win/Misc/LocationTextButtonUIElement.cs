#region Using directives

using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Imaging;
using System.Security.Permissions;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.Misc.UltraWinNavigationBar;

#endregion	// Using directives

namespace Infragistics.Win.Misc
{
	/// <summary>
	/// UIElement that represents the clickable text part of the location header.
	/// </summary>
	public class LocationTextButtonUIElement : LocationButtonUIElementBase
	{

		#region Constructor

		/// <summary>
		/// Creates a new instance of the LocationTextButtonUIElement class.
		/// </summary>
		/// <param name="parentElement"></param>
		public LocationTextButtonUIElement(LocationUIElement parentElement)
			: base(parentElement)
		{
		}

		#endregion //Constructor 

		#region Properties

		#region Non-Public

		#region ButtonKind

		internal override LocationButtonKind ButtonKind
		{
			get { return LocationButtonKind.Text; }
		}

		#endregion //ButtonKind

		#region IsTextFullyVisible
		
		internal override bool IsTextFullyVisible
		{
			get
			{
				int textWidth = 0;
				int buttonWidth = 0;
				bool textFullyVisible = true;

				this.Location.GetButtonSize(out textWidth, out buttonWidth, out textFullyVisible);

				return textFullyVisible;
			}
		}

		#endregion //IsTextFullyVisible

		#region DrawsOuterRightBorder
		
		internal override bool DrawsOuterRightBorder
		{
			get
			{
				UltraNavigationBarLocation location = this.Location;

				if (null == location)
					return false;

				return location.TextButtonDrawsOuterRightBorder;
			}
		}

		#endregion //DrawsOuterRightBorder

		#endregion //Non-Public

		#endregion //Properties

		#region Methods

		#region Non-Public

		#region PositionChildElements

		internal override void PositionChildElements(UIElementsCollection oldElements, Rectangle rectInsideBorders)
		{
			UltraNavigationBarLocation location = this.Location;
			UltraNavigationBar navBar = this.NavigationBar;
			NavigationBarMetrics metrics = navBar.Metrics;
			Size imageSize = navBar.ImageSizeResolved;
			Margins textPadding = NavigationBarMetrics.LocationButtonTextPadding;
			Margins imagePadding = NavigationBarMetrics.LocationButtonImagePadding;

			bool drawsText = false;
			bool drawsImage = false;
			bool hasImageOnly = false;

			location.GetTextButtonInfo(out hasImageOnly, out drawsText, out drawsImage);

			TextUIElement textUIElement = null;
			NavigationBarImageUIElement imageUIElement = null;
			AppearanceData appData = new AppearanceData();
			AppearancePropFlags requestedProps = AppearancePropFlags.TextVAlign;

			if (drawsText)
				requestedProps |= AppearancePropFlags.ForeColor;

			if (drawsImage)
				requestedProps |= AppearancePropFlags.ImageHAlign | AppearancePropFlags.ImageVAlign | AppearancePropFlags.Image;

			this.InitAppearance(ref appData, ref requestedProps);

			Size imagePaddedSize = drawsImage ? new Size(imageSize.Width + imagePadding.Width, imageSize.Height + imagePadding.Height) : Size.Empty;

			if (drawsText)
			{
				string text = location.DisplayTextResolved;

				// First see if there's an existing element in the 'oldElements' collection that can be re-used.
				// If not we need to create one.
				//
				textUIElement = UIElement.ExtractExistingElement(oldElements, typeof(TextUIElement), true) as TextUIElement;
				if (textUIElement == null)
					textUIElement = new TextUIElement(this, text);
				else
					textUIElement.Text = text;

				// The text area is the area inside the borders.
				//
				Rectangle textRect = rectInsideBorders;

				// If drawing the text and image on the same line, then limit the text rect
				// so there's room for the image. The image will always be at the far left or far
				// right, so just subtract the image's horizontal area from the text rect.
				//
				if (drawsImage && appData.ImageHAlign != HAlign.Center)
				{
					textRect.Width -= imagePaddedSize.Width;

					// If the image is at the left, move the text rect to the right.
					//
					if (appData.ImageHAlign == HAlign.Left)
						textRect.X += imagePaddedSize.Width;
				}

				// The text will take up only a single line's height. Each line will take up the line height
				// plus the vertical padding (top and bottom).
				//
				Rectangle textUIElementRect = textRect;
				textUIElementRect.Height = metrics.LocationButtonTextHeight + textPadding.Height;
				NavigationBarUtilities.Draw.AdjustRect(ref textUIElementRect, textRect, HAlign.Center, appData.TextVAlign);

				textUIElement.Rect = textUIElementRect;

				// Add the element to the child elements collection
				//
				this.ChildElements.Add(textUIElement);
			}

			if (drawsImage)
			{
				Image image = appData.GetImage(null);

				if (image != null)
				{
					// First see if there's an existing element in the 'oldElements' collection that can be re-used.
					// If not we need to create one.
					//
					imageUIElement = UIElement.ExtractExistingElement(oldElements, typeof(NavigationBarImageUIElement), true) as NavigationBarImageUIElement;
					if (imageUIElement == null)
						imageUIElement = new NavigationBarImageUIElement(this, image, imageSize);
					else
						imageUIElement.Initialize(image, imageSize);

					// Use the same rect initially as that used by the text. The height will get 
					// overwritten with the image height.
					//
					Rectangle imageUIElementRect = rectInsideBorders;

					imageUIElementRect.Width = imagePaddedSize.Width;
					
					// Position the image horizontally at the far left or far right
					// based on the button's image HAlign.
					//
					if (appData.ImageHAlign != HAlign.Center)
					{
						// If the image is at the right, move the image rect to the right edge.
						//
						if (appData.ImageHAlign == HAlign.Right)
							imageUIElementRect.X = rectInsideBorders.Right - imagePaddedSize.Width;
					}

					Rectangle imageAreaRect = imageUIElementRect;
					imageUIElementRect.Height = imagePaddedSize.Height;

					// Keep the image vertically aligned with the text.
					// 
					NavigationBarUtilities.Draw.AdjustRect(ref imageUIElementRect, imageAreaRect, HAlign.Center, appData.ImageVAlign);

					imageUIElement.Rect = imageUIElementRect;

					// Add the element to the child elements collection
					//
					this.ChildElements.Add(imageUIElement);
				}
			}
		}

		#endregion //PositionChildElements
	
		#endregion //Non-Public

		#region Protected

		#region OnClick

		/// <summary>
		/// Override of OnClick for when the mouse is pressed and released while over the element.
		/// </summary>
		protected override void OnClick()
		{
			base.OnClick();

			if (this.LastMouseButtonDown == MouseButtons.Left)
			{
				UltraNavigationBar navigationBar = this.NavigationBar;

				if (null != navigationBar)
				{
					navigationBar.OnLocationElementClick(this.Location, LocationElementKind.TextButton, this);

					this.DirtyChildElements(true);
				}
			}
		}

		#endregion //OnClick

		#endregion //Protected

		#endregion //Methods
	}
}
