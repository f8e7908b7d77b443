using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using ValueList = Infragistics.Win.ValueList;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Element that displays the swap drop-down button inside a column header.
	/// </summary>
	public class SwapButtonUIElement : Infragistics.Win.UIElement
	{
		internal const int SWAP_DROPDOWN_BUTTON_WIDTH = 9;	// in pixels.

        /// <summary>
		/// Constructor
		/// </summary>
		public SwapButtonUIElement( Infragistics.Win.UIElement parent ) : base( parent )
		{
		}


		/// <summary>
		/// Called to draw the foreground 
		/// </summary>
		/// <param name="drawParams">Structure containing context information required for drawing</param>
		protected override void DrawForeground(ref UIElementDrawParams drawParams)
		{
			// Draw a simple triangle.
			Rectangle r = this.rectValue;

			int triangleWidth = 5;
			int triangleHeight = 3;

			Point[] trianglePoints = new Point[ 3 ];

			trianglePoints[ 0 ] = new Point( 0, 0 );
			trianglePoints[ 1 ] = new Point( triangleWidth, 0 );
			trianglePoints[ 2 ] = new Point( triangleWidth / 2, triangleHeight );

			int tX = r.Left + ( ( r.Width  - triangleWidth  ) / 2 );
			int tY = r.Top  + ( ( r.Height + 1 - triangleHeight ) / 2 );

			trianglePoints[ 0 ].Offset( tX, tY );
			trianglePoints[ 1 ].Offset( tX, tY );
			trianglePoints[ 2 ].Offset( tX, tY );

			// Get the header's appearance. Need foreground color.
			AppearanceData appData = new AppearanceData();

			HeaderBase header = (HeaderBase)this.Parent.GetContext( typeof( HeaderBase ) );
			if ( header != null )
				header.ResolveAppearance( ref appData, Infragistics.Win.AppearancePropFlags.ForeColor | Infragistics.Win.AppearancePropFlags.ForeColorDisabled );
			
			// Load forecolor if not set
			//
			if ( !appData.HasPropertyBeenSet( Infragistics.Win.AppearancePropFlags.ForeColor ) )
				appData.ForeColor = SystemColors.ControlText;	
			
			// Load foreColorDisabled if not set
			//
			if ( !appData.HasPropertyBeenSet( Infragistics.Win.AppearancePropFlags.ForeColorDisabled ) )
				appData.ForeColorDisabled = SystemColors.GrayText;	

			Color c = this.Control.Enabled ? appData.ForeColor : appData.ForeColorDisabled;

			// Create the brush.
			Brush bbrush = drawParams.CreateSolidBrush( c );

			// Draw the triangle.
			drawParams.Graphics.FillPolygon( bbrush, trianglePoints );

			// Dispose the brush.
			if ( bbrush != null )
				bbrush.Dispose();	
		}
		

		/// <summary>
		/// Called to draw the background color
		/// </summary>
		/// <param name="drawParams">Structure containing context information required for drawing</param>
		/// <remarks>
		/// The default implementation does a solid fill with SystemColors.Control . Override to draw something different
		/// </remarks>
		protected override void DrawBackColor(ref UIElementDrawParams drawParams)
		{
			// NoOp.
		}

		/// <summary>
		/// Called to draw an image background.
		/// </summary>
		/// <param name="drawParams">Structure containing context information required for drawing</param>
		/// <remarks>
		/// The default implementation calls DrawBackColor if there is no array of ButtonState images.
		/// </remarks>
		protected override void DrawImageBackground(ref UIElementDrawParams drawParams)
		{
			// NoOp.
		}
		/// <summary>
		/// Called to draw the focus rectangle
		/// </summary>
		/// <param name="drawParams">Structure containing context information required for drawing</param>
		protected override void DrawFocus(ref UIElementDrawParams drawParams)
		{
			// NoOp.
		}

		
		/// <summary>
		/// Called when the mouse enters an element. Default implementation invalidates the element so that hot-tracking can be drawn.
		/// </summary>
		protected override void OnMouseEnter()
		{
			// Give the base a chance to sound
			base.OnMouseEnter();

			this.Invalidate();
		}


		/// <summary>
		/// Called when the mouse exits an element. Default implementation invalidates the element so that hottracking is removed..
		/// </summary>
		protected override void OnMouseLeave()
		{			
			// Give the base a chance to sound
			base.OnMouseLeave();

			this.Invalidate();
		}


		internal bool IsDroppedDown
		{
			get { return this.droppedDown; }
		}

		

		private bool droppedDown = false;
		private bool inMouseDown = false;

		/// <summary>
		/// Gets the border style of the element based on its dropped-down, pressed and hot-tracked state.
		/// </summary>
		/// <returns>InsetSoft while dropped down or pressed, RaisedSoft while the mouse is over the element, otherwise None.</returns>
		public override Infragistics.Win.UIElementBorderStyle BorderStyle
		{
			get
			{
				HeaderBase headerBase = (HeaderBase)this.Parent.GetContext( typeof( HeaderBase ) );

				UltraGrid grid = null;

				if ( null != headerBase )
					grid = headerBase.Band.Layout.Grid as UltraGrid;

				if ( null != grid )
					this.droppedDown = ((IValueList)grid.SwapDropDown).IsDroppedDown && grid.SwapDropDown.Owner == headerBase;

				UIElementBorderStyle borderStyle = UIElementBorderStyle.None;
				bool inElement = false;

				Point screenCursorPosition = this.Control.PointToClient( Control.MousePosition );

				if ( this.PointInElement( screenCursorPosition ) )
					inElement = true;

                if (this.droppedDown || this.inMouseDown)
					borderStyle = UIElementBorderStyle.InsetSoft;
				else
				{
					if (inElement)
						borderStyle = UIElementBorderStyle.RaisedSoft;
				}

				return borderStyle;
			}
		}

		/// <summary>
		/// Called when the element recognizes a MouseDown notification
		/// </summary>
		/// <param name="e">The MouseEventArgs instance containing the event data.</param>
		/// <param name="adjustableArea">Indicates whether the mouse is over an adjustable area like the boundary between rows or columns or band boundaries etc.</param>
		/// <param name="captureMouseForElement">If the reference is set then mouse capture will be set to this element. This will allow UIElement methods like OnMouseMove etc. to still be called even when the mouse is outside the element</param>
		/// <returns>Returning true indicates that this element wants to cancel any other interactions</returns>
		protected override bool OnMouseDown(MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
		{
			this.inMouseDown = true;

			try
			{
				this.Invalidate(true);

				if ( this.Enabled )						
				{
					HeaderBase header = (HeaderBase)this.Parent.GetContext( typeof( HeaderBase ) );

					if ( null == header )
						return true;

					HeaderUIElement headerElem = (HeaderUIElement)this.GetAncestor( typeof( HeaderUIElement ) );

					if ( null != headerElem )
					{
						Rectangle rect = headerElem.Rect;
                        header.OnClickSwapButton(rect);

					}
				}
	
				captureMouseForElement = null;
			}
			finally
			{
				this.inMouseDown = false;
			}

			return true;
		}
	}
}
