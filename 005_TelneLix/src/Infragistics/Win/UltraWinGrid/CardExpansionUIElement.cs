using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;

namespace Infragistics.Win.UltraWinGrid
{
    /// <summary>
	/// An element that allows the user to change the <see cref="UltraGridRow.CardCollapsed"/> state of a row.
	/// </summary>
    public class CardExpansionUIElement : Infragistics.Win.ImageUIElementBase
    {
        private MouseButtons lastMouseDownButton = MouseButtons.None;

        #region Constructor

        /// <summary>
        /// CardExpansionUIElement constructor
        /// </summary>
        /// <param name="parent"></param>
		public CardExpansionUIElement(UIElement parent) : base(parent) 
		{
			this.CenterImage = true;
		}

		#endregion Constructor

        #region UltraGridRow Property

		internal UltraGridRow Row
		{
			get
			{
				return (UltraGridRow)this.GetContext( typeof(UltraGridRow), true );
			}
		}

		#endregion UltraGridRow Property 

		#region InitAppearance
		
		/// <summary>
		/// Initializes the appearance structure.
		/// </summary>
		/// <param name="appData">Structure containing resolved properties for the target the UIElement represents.</param>
		/// <param name="requestedProps">Flags indicating what properties to resolve.</param>
		protected override void InitAppearance(ref AppearanceData appData, ref AppearancePropFlags requestedProps)
		{
            // show a hand cursor when themes are used and the mouse is over the icon
            if( 0 != ( AppearancePropFlags.Cursor & requestedProps )  )
            {
                bool themesBeingUsed = this.Row != null ? this.Row.Layout.ThemesBeingUsed : false;

                if ( themesBeingUsed && IsMouseOver )
                {
                    appData.Cursor = Cursors.Hand;
                    requestedProps = requestedProps & ~AppearancePropFlags.Cursor;
                }
            }

			base.InitAppearance( ref appData, ref requestedProps );
		}
		#endregion InitAppearance

        #region GetImageAttributes

		/// <summary>
		/// Called to get the image attributes.
		/// </summary>
		/// <param name="drawParams">Helper class for drawing elements</param>
		/// <returns>The image attributes.</returns>
		protected override System.Drawing.Imaging.ImageAttributes GetImageAttributes(ref UIElementDrawParams drawParams)
		{
			ImageAttributes imageAttributes = new ImageAttributes();
			imageAttributes.ClearColorKey();

			ColorMap mapBlackToTransparent = new ColorMap();
			mapBlackToTransparent.OldColor = Color.FromArgb( 0, 0, 0 );
			mapBlackToTransparent.NewColor = Color.Transparent;

			ColorMap mapDarkToNewColor = new ColorMap();
			mapDarkToNewColor.OldColor = Color.FromArgb( 192, 192, 192 );
			mapDarkToNewColor.NewColor = drawParams.AppearanceData.ForeColor;

			ColorMap[] colorMap = {
									  mapBlackToTransparent,
									  mapDarkToNewColor,
								  };

			imageAttributes.SetRemapTable( colorMap );

			return imageAttributes;
		}

		#endregion GetImageAttributes

		#region OnMouseDown

		/// <summary>
		/// Called when a mouse down is detected.
		/// </summary>
		/// <param name="e">Mouse Event object.</param>
		/// <param name="adjustableArea">True if over an adjustable area.</param>
		/// <param name="captureMouseForElement">A reference to an UIElement object.</param>
		/// <returns></returns>
		protected override bool OnMouseDown(MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
		{
			if (!adjustableArea && e.Button == MouseButtons.Left)
			{
				this.lastMouseDownButton = e.Button;
				return true;
			}
			return base.OnMouseDown(e, adjustableArea, ref captureMouseForElement) ;
		}

		#endregion OnMouseDown

		#region OnMouseUp

		/// <summary>
		/// Called when a mouse up is detected
		/// </summary>
		/// <param name="e">Mouse Event object.</param>
		/// <returns></returns>
		protected override bool OnMouseUp(MouseEventArgs e)
		{
			if ( this.lastMouseDownButton == MouseButtons.Left )
			{
                this.lastMouseDownButton = MouseButtons.None;
                UltraGridRow row = this.Row;
                if (null != row)
                {
                    row.ToggleCardCompressedState(false);
                    return true;
                }
			}

			return base.OnMouseUp(e);
		}

		#endregion OnMouseUp

		#region DrawTheme

		/// <summary>
		/// Draws the element with Windows XP theming.
		/// </summary>
		/// <param name="drawParams">Object containing the draw parameters</param>
		/// <returns>True if the element was actually themed.</returns>
		protected override bool DrawTheme(ref UIElementDrawParams drawParams)
		{
			bool greenPlusBox = this.Row.IsCardCompressed;
			bool highlighted = this.Row.Selected;

			ThemedExplorer explorer = Infragistics.Win.XPThemes.Explorer;

			ThemedExplorer.ExplorerButtonType buttonType;

			if ( highlighted )
			{
				if ( ! greenPlusBox )
					buttonType = ThemedExplorer.ExplorerButtonType.SpecialGroupCollapse;
				else 
					buttonType = ThemedExplorer.ExplorerButtonType.SpecialGroupExpand;
			}
			else
			{
				if ( ! greenPlusBox )
					buttonType = ThemedExplorer.ExplorerButtonType.NormalGroupCollapse;
				else 
					buttonType = ThemedExplorer.ExplorerButtonType.NormalGroupExpand;
			}

			ThemedExplorer.ExplorerButtonState state = 
				IsMouseOver == false ? ThemedExplorer.ExplorerButtonState.Normal : ThemedExplorer.ExplorerButtonState.Hot;

			return explorer.DrawButton( buttonType, state, ref drawParams, this.Rect, this.ClipRect );
		}

		#endregion DrawTheme

		#region IsMouseOver

		// check to see if the mouse is over the element.
		//
		private bool IsMouseOver
		{
			get
			{
				Point mousePos = System.Windows.Forms.Control.MousePosition;
				Control c = this.Control;

				if ( c != null )
				{
					Rectangle r = this.Rect;

					return r.Contains( c.PointToClient( mousePos ) );
				}

				return false;
			}
		}
		#endregion IsMouseOver

        #region OnMouseEnter

        /// <summary>
        /// Called when the mouse enters the element.
        /// </summary>
		protected override void OnMouseEnter()
		{
			// draw only ui
			DirtyChildElements();
		}
		#endregion OnMouseEnter

		#region OnMouseLeave

		/// <summary>
		/// Called when the mouse leaves the element.
		/// </summary>
		protected override void OnMouseLeave()
		{
			// draw only ui
			DirtyChildElements();
		}
		#endregion OnMouseLeave

        #region OnDoubleClick

        /// <summary>
        /// Called when a double click within the element is detected.
        /// </summary>
        /// <param name="adjustableArea">True if the mouse point resides in an adjustable area.</param>
        protected override void OnDoubleClick(bool adjustableArea)
        {
        }

		#endregion OnDoubleClick

		#region Image

		/// <summary>
		/// Gets the image we've provided specific to the Expansion Indicators.
		/// </summary>
		public override Image Image
		{
			get
			{
				// a compressed card shows the expansion image, an expanded card the inverse one
				if (this.Row.IsCardCompressed)
					return this.Row.Layout.CardExpansionImage;
				else
					return this.Row.Layout.CardExpansionImageInverse;
			}
			set
			{
                throw new NotSupportedException(Shared.SR.GetString("LE_V2_NotSupportedException_305"));				
			}
		}

		#endregion Image

		#region BorderStyle

		/// <summary>
		/// Gets the border style applied to the expansion indicator.
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get
			{
				return this.IsMouseOver ? UIElementBorderStyle.RaisedSoft : UIElementBorderStyle.None;
			}
		}

		#endregion BorderStyle
	}
}
