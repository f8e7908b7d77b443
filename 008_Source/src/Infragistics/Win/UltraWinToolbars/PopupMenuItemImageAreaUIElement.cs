using System.Drawing;

using Infragistics.Win;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Represents a UIElement corresponding to the part of the <see cref="PopupMenuItemUIElement"/> that displays the image or presentation of the 
	/// checked state for the associated item.
	/// </summary>
    /// <remarks>
    /// <para class="body">This UIElement belongs to parent <see cref="PopupMenuItemUIElement"/>.</para>
    /// <para class="body"><b>Note:</b>Before modifying a UIElement, see <see cref="UIElement"/> for caution.</para>
    /// <seealso cref="UIElement"/> <seealso cref="UIElement.Parent"/>
    /// </remarks>   
	public class PopupMenuItemImageAreaUIElement : UIElement
	{
		#region Constructor

        /// <summary>
		/// Initializes a new <b>PopupMenuItemImageAreaUIElement</b>.
		/// </summary>
		/// <param name="parent">The parent element.</param>
		public PopupMenuItemImageAreaUIElement( UIElement parent ) : base( parent )
		{
		}

		#endregion Constructor	

		#region BorderStyle
        /// <summary>
        /// Returns <b>None</b>
        /// </summary>
        /// <value>This property returns <b>None</b> and isn't meant to be set.</value>
		/// <seealso cref="Infragistics.Win.UIElementBorderStyle"/>
		/// <seealso cref="Infragistics.Win.UIElement.Rect"/>
		public override Infragistics.Win.UIElementBorderStyle BorderStyle
		{
			get
			{
				return Infragistics.Win.UIElementBorderStyle.None;
			}
		}
		#endregion BorderStyle	

		#region DrawBackColor
		/// <summary>
		/// Called when the background color should be drawn.
		/// </summary>
		/// <param name="drawParams">Where the drawing occurs.</param>
		protected override void DrawBackColor( ref UIElementDrawParams drawParams )
		{
            MenuItemBase menuItem = this.MenuItem;

            if (menuItem.DrawAsActive == false && menuItem.DrawAsPressed == false)
            {
                base.DrawBackColor(ref drawParams);
                return;
            }

            AppearanceData appData = new AppearanceData();
            AppearancePropFlags requestedProps = AppearancePropFlags.BackColor;

            if (this.MenuItem.DrawAsPressed)
            {
                appData.BackHatchStyle = Infragistics.Win.BackHatchStyle.DiagonalBrick;
                appData.BackColor2 = Color.White;
                appData.BackGradientStyle = GradientStyle.ForwardDiagonal;
                

                requestedProps &= ~(AppearancePropFlags.BackGradientStyle |
                    AppearancePropFlags.BackColor2 |
                    AppearancePropFlags.BackHatchStyle);
            }

            this.MenuItem.ResolveAppearance(ref appData, ref requestedProps, false);


			Rectangle rect = this.Rect;
			rect.Inflate(1, 1);

			drawParams.DrawBackColor(ref appData, this.Parent.RectInsideBorders, rect,
				true );
		}
		#endregion DrawBackColor

		#region InitAppearance
		/// <summary>
		/// Resolves the appearance for this element.
		/// </summary>
		/// <param name="appearance">The structure to populate</param>
		/// <param name="requestedProps">The flags indicating which properties have not been set yet</param>
		protected override void InitAppearance(
			ref AppearanceData appearance,
			ref AppearancePropFlags requestedProps )
		{
            this.MenuItem.ResolveAppearance(ref appearance, ref requestedProps, false);
		}
		#endregion InitAppearance

		#region MenuItem
		internal MenuItemBase MenuItem
		{
			get
			{
                PopupMenuItemUIElement popupItemUIElement = this.GetAncestor(typeof(PopupMenuItemUIElement)) as PopupMenuItemUIElement;

                if (popupItemUIElement != null)
                    return popupItemUIElement.MenuItem;

                return null;
			}
		}
		#endregion MenuItem

        #region ToolbarsManager

        internal UltraToolbarsManager ToolbarsManager
        {
            get
            {
                PopupMenuItemUIElement popupItemUIElement = this.GetAncestor(typeof(PopupMenuItemUIElement)) as PopupMenuItemUIElement;

                if (popupItemUIElement != null)
                    return popupItemUIElement.ToolbarsManager;

                return null;
            } // get()

        } // ToolbarsManager

        #endregion // ToolbarsManager

		#region PositionChildElements
		/// <summary>
		/// Positions the child elements.
		/// </summary>
		protected override void PositionChildElements()
		{
			Rectangle bounds;

			Infragistics.Win.UIElementsCollection oldElements = this.ChildElements;

			childElementsCollection = null;

			//Check to see if we need to show the Add/Remove col
            bool shouldShowCheckColumn = this.MenuItem.MenuAgent.ShouldShowAddRemoveCheckColumn(this.MenuItem);
			if (this.MenuItem.DrawStateUsingCheckmark )
            {
                if (this.MenuItem.DrawAsPressed)
                {
                    CheckMarkUIElement checkMarkElement = (CheckMarkUIElement)UIElement.ExtractExistingElement(oldElements, typeof(CheckMarkUIElement), true);

                    if (checkMarkElement == null)
                        checkMarkElement = new CheckMarkUIElement(this, this.ToolbarsManager);

                    checkMarkElement.Initialize(this.MenuItem.DrawAsActive);

                    bounds = this.RectInsideBorders;
                    Size imageSize = this.MenuItem.MenuAgent.GetImageSize(this.MenuItem);
                    bounds.Height = imageSize.Height;
                    bounds.Width = imageSize.Width;
                    
                    //Add the height so that we position the rect in the middle
                    bounds.X += ((this.RectInsideBorders.Width - bounds.Width) / 2);
                    bounds.Y += ((this.RectInsideBorders.Height - bounds.Height) / 2);

                    if ((this.MenuItem.DrawAsActive || this.MenuItem.DrawAsPressed) && !shouldShowCheckColumn )
                    {
                        //Add 1 to the rect to accomodate the border
                        bounds.Inflate(1, 1);
                    }

                    checkMarkElement.Rect = bounds;

                    this.ChildElements.Add(checkMarkElement);
                }
			}
            else if (this.MenuItem.DisplayImage)
			{
				// Get the image from the appearance at this point
				AppearanceData appData = new AppearanceData();
				AppearancePropFlags requestedProps = 
					AppearancePropFlags.Image | 
					AppearancePropFlags.ImageHAlign | 
					AppearancePropFlags.ImageVAlign;

				this.MenuItem.ResolveAppearance(ref appData, ref requestedProps, this.MenuItem.DrawAsActive);

				if ( appData.Image != null )
				{
					Image image = appData.GetImage( this.MenuItem.ImageList );
					if ( image != null )
					{
						ImageUIElement imageElement = 
							(ImageUIElement)UIElement.ExtractExistingElement(oldElements, typeof(ImageUIElement), true);

						if (imageElement == null)
							imageElement = new ImageUIElement(this, image); 
						else
							imageElement.Image = image;

						if ( this.MenuItem.DrawAsPressed && !shouldShowCheckColumn )
							imageElement.BorderStyle = Infragistics.Win.UIElementBorderStyle.InsetSoft;
						else if ( this.MenuItem.DrawAsActive && !shouldShowCheckColumn )
							imageElement.BorderStyle = Infragistics.Win.UIElementBorderStyle.RaisedSoft;
						else
							imageElement.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;

						imageElement.Scaled = this.ToolbarsManager.ShouldScaleImage( image.Size,
							this.MenuItem.MenuAgent.GetImageBaseSize( MenuItem ) );

						if ( this.MenuItem.Tool != null )
							imageElement.ColorMaps = MenuItem.Tool.GetColorRemapTable(appData.Image, false, false );

						bounds = this.RectInsideBorders;

						Size imageSize = this.MenuItem.MenuAgent.GetImageSize(this.MenuItem);
						bounds.Height = imageSize.Height;
						bounds.Width = imageSize.Width;

						//Add the height so that we position the rect in the middle
						bounds.X += ((this.RectInsideBorders.Width - bounds.Width) / 2);
						bounds.Y += ((this.RectInsideBorders.Height - bounds.Height) / 2);

						if (this.MenuItem.DrawAsActive && !shouldShowCheckColumn || this.MenuItem.DrawAsPressed && !shouldShowCheckColumn)
						{
							//Add 1 to the rect to accomodate the border
							bounds.Inflate(1, 1);
						}

						imageElement.CenterImage = true;

						imageElement.Rect = bounds;

						this.ChildElements.Add(imageElement);
					}
				}
			}
		}
		#endregion PositionChildElements
	}
}
