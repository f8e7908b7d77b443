using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinGrid
{

	/// <summary>
	/// UI element for filter drop-down button
	/// </summary>
	public class FilterDropDownButtonUIElement : UIElement
	{
		internal static int FILTER_DROPDOWN_BUTTON_WIDTH = 13;

		/// <summary>
		/// Initializes a new <see cref="FilterDropDownButtonUIElement"/>
		/// </summary>
		/// <param name="parent"></param>
		public FilterDropDownButtonUIElement( UIElement parent )
			: base( parent )
		{
		}

		private HeaderBase Header
		{
			get
			{
				return (HeaderBase)this.GetContext( typeof( HeaderBase ), true );
			}
		}

		/// <summary>
		/// Returns the current border style
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get
			{
				HeaderBase header = this.Header;
				UltraGrid grid = header != null
					? header.Band.Layout.Grid as UltraGrid
					: null;
				if ( grid == null || grid.DesignMode )
					return UIElementBorderStyle.None;

				bool hasMouse = false;
				bool isDroppedDown = false;

				if( grid.HasFilterDropDown )
				{
					Infragistics.Win.UltraWinGrid.ColumnHeader.RowFilterDropDownOwner owner =
						grid.FilterDropDown.Owner as Infragistics.Win.UltraWinGrid.ColumnHeader.RowFilterDropDownOwner;

					if (owner != null &&
						((IValueList)grid.FilterDropDown).IsDroppedDown)
						isDroppedDown = owner.ColumnHeader == header;
				}

				UIElementBorderStyle defaultStyle = UIElementBorderStyle.None;

				Point pointInControl = this.Control.PointToClient( System.Windows.Forms.Control.MousePosition );

				if( this.PointInElement(pointInControl) )
					hasMouse = true;

				if( isDroppedDown )
					return UIElementBorderStyle.InsetSoft;
				else if( hasMouse )
					return UIElementBorderStyle.RaisedSoft;

				return defaultStyle;
			}
		}

		/// <summary>
		/// Draws the foreground portion of the UI element.
		/// </summary>
		/// <param name="drawParams">Structure containing information about what is to be painted and where it is to be painted.</param>
		/// <remarks>
		/// <para class="body">For a description of the members that provide preinitialized parameters, see the <i>Painting UIElements</i> topic.</para>
		/// </remarks>
		/// <seealso cref="UIElement.Rect"/>
		/// <seealso cref="UIElement.SkipBorderThicknessAdjustments(ref UIElementDrawParams)"/>
		/// <seealso cref="UIElementDrawParams.ClipRect"/>
		/// <seealso cref="UIElementDrawParams.Graphics"/>
		/// <seealso cref="UIElementDrawParams.GraphicsContext"/>
		/// <seealso cref="UIElementDrawParams.DrawImage(Image, Rectangle, Rectangle, ImageAttributes)"/>
		protected override void DrawForeground(ref UIElementDrawParams drawParams)
		{
			if (null == this.Header)
				return;

			UltraGridLayout layout = this.Header.Band.Layout;

			if (null == layout)
				return;

			Rectangle rectImg = this.Rect;

			int borderThickness = layout.GetBorderThickness(UIElementBorderStyle.RaisedSoft);
			rectImg.Inflate(-borderThickness, -borderThickness);

			Image img = null;
			// If the column is filtered, use a different image for the drop-down button
			ColumnHeader colHeader = this.Header as ColumnHeader;
			bool isFiltered = false;
			if ( null != colHeader )
			{
				RowsCollection rows = (RowsCollection)this.GetContext(typeof(RowsCollection), true);
				if ( colHeader.AreFiltersActive( rows ) ) 
				{
					isFiltered = true;			
				}
			}
			img = isFiltered ? layout.FilterDropDownButtonImageActive : layout.FilterDropDownButtonImage;

			if (null == img)
				return;

			int width = img.Width;
			int height = img.Height;

			if (width > rectImg.Width || height > rectImg.Height)
			{
				double scale = Math.Min((double)rectImg.Width / (double)width, (double)rectImg.Height / (double)height);
				width = (int)(scale * width);
				height = (int)(scale * height);
			}

			Rectangle rect = new Rectangle(
				rectImg.X + (rectImg.Width - width) / 2,
				rectImg.Y + (rectImg.Height - height) / 2,
				width,
				height);

			if ( img == layout.FilterDropDownButtonImageFromResource || img == layout.FilterDropDownButtonImageFromResourceActive )
			{
				AppearanceData appData = new AppearanceData();
				AppearancePropFlags requestedProps = AppearancePropFlags.BackColor | AppearancePropFlags.ForeColor | AppearancePropFlags.BackColorDisabled |
					AppearancePropFlags.ForeColorDisabled;

				colHeader.ResolveAppearance( ref appData, requestedProps );

				if( !appData.HasPropertyBeenSet( AppearancePropFlags.BackColor ))
					appData.BackColor = SystemColors.Control;

				if( !appData.HasPropertyBeenSet( AppearancePropFlags.ForeColor ))
					appData.ForeColor = SystemColors.WindowText;

				if( !appData.HasPropertyBeenSet( AppearancePropFlags.BackColorDisabled ))
					appData.BackColorDisabled = SystemColors.Control;

				if( !appData.HasPropertyBeenSet( AppearancePropFlags.ForeColorDisabled ))
					appData.ForeColorDisabled = SystemColors.WindowText;

				Color foreColor = appData.ForeColor;

				// can't replace white due to alpha blending performance issue
				// so adjusting the blue and hoping nobody notices :)
				if ( Color.White.R == foreColor.R && Color.White.G == foreColor.G && Color.White.B == foreColor.B )
					appData.ForeColor = Color.FromArgb(foreColor.A, 254,255,255);

				ImageAttributes ia = new ImageAttributes();
				// Inactive default colors are different since we want the DropDown button
				// in unfiltered columns to look a little bit different
				ColorMap[] map = new ColorMap[ isFiltered ? 1 : 4 ];
				int i = 0;
				map[i] = new ColorMap();
				map[i].OldColor = Color.FromArgb( 0, 0, 0);	
				map[i++].NewColor = appData.ForeColor;
				if ( !isFiltered ) // not filtered
				{
					map[i] = new ColorMap();
					map[i].OldColor =  Color.FromArgb(120, 120, 120);
					map[i++].NewColor = UltraGridLayout.LightenColor( appData.ForeColor, 120);
					map[i] = new ColorMap();
					map[i].OldColor =  Color.FromArgb(220, 220, 220);
					map[i++].NewColor = UltraGridLayout.LightenColor( appData.ForeColor, 220);
					map[i] = new ColorMap();
					map[i].OldColor =  Color.FromArgb(240, 240, 240);	
					map[i++].NewColor = UltraGridLayout.DarkenColor( appData.BackColor, 20);
				}

				ia.SetColorKey(Color.FromArgb( 255, 255,255), Color.FromArgb( 255, 255,255));

				ia.SetRemapTable(map);

				drawParams.DrawImage(img, rect, new Rectangle(Point.Empty, rect.Size), ia);

				if (null != ia)
					ia.Dispose();

				ia = null;
			}
			else
			{
				drawParams.DrawImage( img, rect, new Rectangle(Point.Empty, img.Size), null);
			}
		}

		/// <summary>
		/// Draws the background color of this element
		/// </summary>
		/// <param name="drawParams">Structure containing information about what is to be painted and where it is to be painted.</param>
		protected override void DrawBackColor(ref UIElementDrawParams drawParams)
		{
			// don't fill our background
		}

		/// <summary>
		/// Draws the background image for this element
		/// </summary>
		/// <param name="drawParams">Structure containing information about what is to be painted and where it is to be painted.</param>
		protected override void DrawImageBackground(ref UIElementDrawParams drawParams)
		{
			// don't fill our background
		}

		/// <summary>
		/// Draws the focus indication for this element
		/// </summary>
		/// <param name="drawParams">Structure containing information about what is to be painted and where it is to be painted.</param>
		protected override void DrawFocus( ref UIElementDrawParams drawParams )
		{
			// do nothing since we're not really selectable
		}

		/// <summary>
		/// Invoked when the mouse moves into the bounding rect of the element.
		/// </summary>
		protected override void OnMouseEnter()
		{
			base.OnMouseEnter();
			this.Invalidate();
		}

		/// <summary>
		/// Invoked after the mouse has left the bounding rectangle of the element. 
		/// </summary>
		/// <remarks>
		/// Default implementation dirties the element so that it can draw itself differently based
		/// on the mouse's position relative to itself.
		/// </remarks>
		protected override void OnMouseLeave()
		{
			base.OnMouseLeave();
			this.Invalidate();
		}

		/// <summary>
		/// Invoked when the mouse is down and within the UIElement's rectangle.
		/// </summary>
		/// <param name="e">The mouse event's arguments.</param>
		/// <param name="adjustableArea">Indicates whether or not the area on which the mouse went down was considered to be adjustable.</param>
		/// <param name="captureMouseForElement">Through this out parameter, the element can request the mouse to be captured for it.</param>
		/// <returns>
		/// If the method returns true then the base Control.OnMouseDown won't be invoked.
		/// </returns>
		protected override bool OnMouseDown( System.Windows.Forms.MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
		{
			if ( null != this.Header &&
				null != this.Header.Band.Layout.ActiveCell &&
				this.Header.Band.Layout.ActiveCell.IsInEditMode )
			{
				if ( this.Header.Band.Layout.ActiveCell.ExitEditMode() )
				{
					return true;
				}
			}
			if ( this.Enabled )
			{
				HeaderBase header = this.Header;

				if ( null == header )
					return true;

				HeaderUIElement headerUIElement = (HeaderUIElement)this.GetAncestor(typeof(HeaderUIElement));
				if ( null != headerUIElement )
				{
					HeaderUIElement hue = headerUIElement;
					// send the control key state to show the filter row where relevant
					bool ctrlKeyPressed = Keys.Control == (System.Windows.Forms.Control.ModifierKeys & Keys.Control);
					header.OnClickFilterDropDown(hue, ctrlKeyPressed);
				}
			}

			captureMouseForElement = null;
			this.Invalidate();
			return true;
		}
	}
}
