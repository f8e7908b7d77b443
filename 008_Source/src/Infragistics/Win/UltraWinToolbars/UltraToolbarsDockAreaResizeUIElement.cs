using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// UI element that represents one of the resize borders or corners of a toolbars dock area.
	/// </summary>
    public class UltraToolbarsDockAreaResizeUIElement : UIElement
    {
		#region Private/Internal Variables

		private UltraToolbarsDockArea dockArea;
		private int hitTestCode;

        #endregion Private/Internal Variables

        #region Constructors

        internal UltraToolbarsDockAreaResizeUIElement( UIElement parent, UltraToolbarsDockArea ultraToolbarsDockArea, 
			int hitTestCode )
			: base( parent )
        {
			this.dockArea = ultraToolbarsDockArea;
			this.hitTestCode = hitTestCode;
		}

		#endregion Constructors

		#region Methods

		#region Other Methods

		#region AdjustRectInner

		private Rectangle AdjustRectInner( Rectangle originalRect, Rectangle rect, bool useRemainingSpace, int sideHitTestCode )
		{
			int sideHitTest = sideHitTestCode;

			switch ( sideHitTest )
			{
				case (int)NonClientArea.Left:
				{
					int x = rect.X + 1;
					int width = useRemainingSpace ? ( originalRect.Right - x ) : 1;
					int height = rect.Height;

					if ( hitTestCode == (int)NonClientArea.Bottom )
						height--;

					return new Rectangle( x, rect.Y, width, height );
				}
				case (int)NonClientArea.Right:
				{	
					int x = useRemainingSpace ? originalRect.Left : rect.Left - 1;
					int width = useRemainingSpace ? ( rect.Left - x ) : 1;
					int height = rect.Height;

					if ( hitTestCode == (int)NonClientArea.Bottom )
						height--;

					return new Rectangle( x, rect.Y, width, height );
				}
				case (int)NonClientArea.Bottom:
				{
					int y = useRemainingSpace ? originalRect.Top : rect.Top - 1;
					int height = useRemainingSpace ? ( rect.Top - y ) : 1;

					return new Rectangle( rect.X, y, rect.Width, height );
				}
			}
			return rect;
		}

		#endregion // AdjustRectInner

		#region DrawBorderSide

		/// <summary>
		/// Draws a specific border side
		/// </summary>
		/// <param name="drawParams">The drawing parameters</param>
		/// <param name="rect">The rectangle in which to draw</param>
		/// <param name="sideHitTestCode">The identification code as returned by the hit test</param>
		private void DrawBorderSide( ref UIElementDrawParams drawParams, Rectangle rect, int sideHitTestCode )
		{
			// Always just modify the original rectangle id draw border.
			Rectangle originalRect = rect;

			#region Setup

			// Access some member variables to cache things like
			// the appearance and graphics objects. This will also help
			// us use less code in this function
			//
			AppearanceData appearance = drawParams.AppearanceData;
			Graphics graphics = drawParams.Graphics;

			using ( Brush sideBrush = drawParams.CreateSolidBrush( appearance.BorderColor ) )
			{
				int height;

				switch ( sideHitTestCode )
				{
					case (int)NonClientArea.Top:
					{
						graphics.FillRectangle( sideBrush, new Rectangle( rect.Left, rect.Top, rect.Width, 1 ) );
						return;
					}
					case (int)NonClientArea.Bottom:
					{
						graphics.FillRectangle( sideBrush, new Rectangle( rect.Left, rect.Bottom - 1, rect.Width, 1 ) );

						rect.Offset( 0, rect.Height - 2 );
						rect.Height = 1;
						break;
					}
					case (int)NonClientArea.Left:
					{
						graphics.FillRectangle( sideBrush, new Rectangle( rect.Left, rect.Top, 1, rect.Height ) );

						rect.X += 1;
						rect.Width = 1;

						if ( hitTestCode == (int)NonClientArea.Bottom )
							rect.Height -= 1;

						break;
					}
					case (int)NonClientArea.Right:
					{
						graphics.FillRectangle( sideBrush, new Rectangle( rect.Right - 1, rect.Top, 1, rect.Height ) );

						rect.Offset( rect.Width - 2, 0 );
						rect.Width = 1;

						if ( hitTestCode == (int)NonClientArea.Bottom )
							rect.Height -= 1;

						break;
					}
				}

				#endregion //Setup

				#region SetupInnerRects

				// Check if the dock area is in the top docking area
				// If so, then make sure that we do not draw the resize border over the rounded form border.
				if (this.dockArea.DockedPosition == DockedPosition.Top)
				{
					UltraToolbarsManager tbm = this.dockArea.ToolbarsManager;
					height = tbm.Ribbon.Metrics.CaptionAreaHeight;
					if( rect.Height > height )
					{
						rect.Y += height;
						rect.Height -= height;
					}
					else
						return;
				}

				#endregion //SetupInnerRects

				// Create a secondary brush (used for drawing borders.)
				using ( Brush secondBrush = drawParams.CreateSolidBrush( appearance.BorderColor2 ) )
				{
					#region SetupBorderBrush
					// Fill the border with the brush
					graphics.FillRectangle( secondBrush, rect );

					#endregion //SetupBorderBrush

					// Create a third brush (used for drawing borders.)
					using ( Brush thirdBrush = drawParams.CreateSolidBrush( appearance.BorderColor3DBase ) )
					{
						#region SetupThirdBrush
						// Adjust the rectangle to remove the outer borders
						rect = this.AdjustRectInner( originalRect, rect, false, sideHitTestCode );

						// Fill the border with the brush
						graphics.FillRectangle( thirdBrush, rect );

						// Create a fourth brush (used for drawing borders.)
						using ( Brush fourthBrush = drawParams.CreateSolidBrush( appearance.BackColor ) )
						{
							// Adjust the rectangle to remove the outer borders
							rect = this.AdjustRectInner( originalRect, rect, true, sideHitTestCode );

							// Fill the border with the brush
							graphics.FillRectangle( fourthBrush, rect );

							#endregion //SetupThirdBrush
						}
					}
				}
			}
		}

		#endregion // DrawBorderSide

		#region DrawBorders

		/// <summary>
        /// Draws borders for the element.
        /// </summary>
        /// <param name="drawParams">Draw parameters.</param>
        protected override void DrawBorders( ref UIElementDrawParams drawParams )
        {
			UltraToolbarsManager tbm = this.dockArea.ToolbarsManager;
			if( tbm == null )
			{
				base.DrawBorders( ref drawParams );
				return;
			}

			// Only draw the custom borders in the rounded form border style.
			if( tbm.CurrentToolbarFormBorderStyle != ToolbarFormBorderStyle.Office2007 && tbm.CurrentToolbarFormBorderStyle != ToolbarFormBorderStyle.ScenicRibbon )
			{
				base.DrawBorders( ref drawParams );
				return;
			}

			Rectangle rect = this.Rect;
			bool isCorner = this.IsCorner;

			// Cache the appearance and graphics.
			AppearanceData appearance = drawParams.AppearanceData;
			Graphics graphics = drawParams.Graphics;

			if( isCorner )
			{
				using ( Pen pen = new Pen( drawParams.GetAlphaBlendColor( appearance.BorderColor ) ) )
				using ( Pen pen2 = new Pen( drawParams.GetAlphaBlendColor( appearance.BorderColor2 ) ) )
				{
					int diameter = 8;
					float startAngle = 0;
					float sweepAngle = 0;

					Rectangle corner1 = rect;
					Rectangle corner2 = rect;
					corner1.Width = diameter;
					corner1.Height = diameter;
					corner2.Width = diameter - 2;
					corner2.Height = diameter - 2;

					switch( this.hitTestCode ) 
					{
						case (int)NonClientArea.BottomLeft:
							startAngle = 90;
							sweepAngle = 90;
							corner1.X = rect.Left;
							corner1.Y = rect.Bottom - ( diameter + 1 );
							break;

						case (int)NonClientArea.BottomRight:
							startAngle = 0;
							sweepAngle = 90;
							corner1.X = rect.Right - ( diameter + 1 );
							corner1.Y = rect.Bottom - ( diameter + 1 );
							break;

						case (int)NonClientArea.TopLeft:
							startAngle = 180;
							sweepAngle = 90;
							break;

						case (int)NonClientArea.TopRight:
							startAngle = 270;
							sweepAngle = 90;
							corner1.X = rect.Right - ( diameter + 1 );
							corner1.Y = rect.Top;
							break;

						default:
							return;
					}

					corner2.X = corner1.X + 1;
					corner2.Y = corner1.Y + 1;

					// Save the old smoothing mode.
					SmoothingMode oldSmoothingMode = graphics.SmoothingMode;
					graphics.SmoothingMode = SmoothingMode.AntiAlias;

					// Draw the corner lines.
					graphics.DrawArc( pen2, corner2, startAngle, sweepAngle );
					graphics.DrawArc( pen,  corner1,  startAngle, sweepAngle );

					// Restore smoothing mode
					graphics.SmoothingMode = oldSmoothingMode;
				}
			}
			else
			{
				// Draw the appropriate border side.
				this.DrawBorderSide( ref drawParams, rect, this.hitTestCode );

				if( this.hitTestCode == (int)NonClientArea.Bottom )
				{
					int diameter = tbm.RoundedFormBorderWidth;

					Rectangle leftRect = rect;
					leftRect.Width = diameter;
					this.DrawBorderSide( ref drawParams, leftRect, (int)NonClientArea.Left );

					Rectangle rightRect = rect;
					rightRect.Width = diameter;
					rightRect.X = rect.Right - diameter;
					this.DrawBorderSide( ref drawParams, rightRect, (int)NonClientArea.Right );
				}
			}
        }

		#endregion //DrawBorders

		#region DrawTheme

		/// <summary>
		/// Called to override default system theme rendering for the element.
		/// </summary>
		/// <param name="drawParams">Params controlling the drawing.</param>
		/// <returns>False if an error occurs.</returns>
        protected override bool DrawTheme( ref UIElementDrawParams drawParams )
        {
            UltraToolbarsManager tbm = this.dockArea.ToolbarsManager;

			if( tbm == null )
                return base.DrawTheme( ref drawParams );


			if( tbm.CurrentToolbarFormBorderStyle != ToolbarFormBorderStyle.XPStyle )
				return base.DrawTheme( ref drawParams );

			bool active = tbm.DrawCaptionAsActive;

			Rectangle rect = this.Rect;

            ThemedWindow.FramePart framePart = ThemedWindow.FramePart.Left;

			// NOTE: For now the top border doesn't do anything in xp style border.
            switch ( hitTestCode ) 
            {
				case (int)NonClientArea.TopLeft:
				case (int)NonClientArea.TopRight:
				case (int)NonClientArea.Top:
				case (int)NonClientArea.BottomLeft:
				case (int)NonClientArea.BottomRight:
					return true;

				case (int)NonClientArea.Bottom:
					framePart = ThemedWindow.FramePart.Bottom;
					break;

				case (int)NonClientArea.Left:
					framePart = ThemedWindow.FramePart.Left;
					break;

				case (int)NonClientArea.Right:
					framePart = ThemedWindow.FramePart.Right;
					break;
			}

            if ( this.dockArea.DockedPosition == DockedPosition.Top )
            {
                int height = this.dockArea.ToolbarsManager.Ribbon.Metrics.CaptionAreaHeight;
                if (rect.Height > height)
                {
                    rect.Y += height;
                    rect.Height -= height;
                }
                else
                    return true;
            }

            Rectangle intersectRect;
            Size controlSize;
            Rectangle controlRect;

            switch ( framePart ) 
            {
				case ThemedWindow.FramePart.Left:
				case ThemedWindow.FramePart.Right:
                    intersectRect = Rectangle.Intersect(rect, drawParams.InvalidRect);

                    if ( intersectRect.IsEmpty ) 
                        return true;

                    if ( tbm.DockWithinContainer != null ) 
                    {
                        controlSize = tbm.DockWithinContainer.ClientSize;
                        controlRect = new Rectangle(
                            rect.X,
                            -this.Control.Bounds.Y,
                            rect.Width, controlSize.Height );

                        XPThemes.Window.DrawWindowFrame(
                            false, 
                            framePart, 
							active, 
                            ref drawParams,
                            controlRect, intersectRect );
                    }

                    break;

				case ThemedWindow.FramePart.Bottom:
                    XPThemes.Window.DrawWindowFrame(
                        false, 
                        framePart, 
						active, 
                        ref drawParams, rect, drawParams.InvalidRect );
                    break;
            }

            return true;
        }

		#endregion //DrawTheme

		#endregion //Other Methods

		#endregion //Methods

		#region Properties

		#region Public Properties

		#region BorderSides

		/// <summary>
		/// Border sides of an element.
		/// </summary>
		public override Border3DSide BorderSides
		{
			get
			{
				UltraToolbarsManager tbm = this.dockArea.ToolbarsManager;
				if (tbm == null)
					return base.BorderSides;

				if ( tbm.CurrentToolbarFormBorderStyle == ToolbarFormBorderStyle.VsNetStyle )
				{
					switch ( this.hitTestCode )
					{
						case (int)NonClientArea.TopLeft: return Border3DSide.Left		| Border3DSide.Top;
						case (int)NonClientArea.TopRight: return Border3DSide.Right		| Border3DSide.Top;
						case (int)NonClientArea.BottomLeft: return Border3DSide.Left	| Border3DSide.Bottom;
						case (int)NonClientArea.BottomRight: return Border3DSide.Right	| Border3DSide.Bottom;
						case (int)NonClientArea.Top: return Border3DSide.Top;
						case (int)NonClientArea.Bottom: return Border3DSide.Bottom;
						case (int)NonClientArea.Left: return Border3DSide.Left; 
						case (int)NonClientArea.Right: return Border3DSide.Right;
					}
				}

				return base.BorderSides;
			}
			set
			{
				base.BorderSides = value;
			}
		}

		#endregion // BorderSides

		#region BorderStyle

		/// <summary>
		/// Border style of the element.
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get
			{
				UltraToolbarsManager tbm = this.dockArea.ToolbarsManager;
				if (tbm == null)
					return base.BorderStyle;

				if ( tbm.CurrentToolbarFormBorderStyle == ToolbarFormBorderStyle.VsNetStyle )
					return UIElementBorderStyle.Raised;

				return base.BorderStyle;
			}
			set
			{
				base.BorderStyle = value;
			}
		}

		#endregion // BorderStyle

		#region IsCorner

		/// <summary>
		/// Returns whether the element is a corner.
		/// </summary>
		private bool IsCorner
		{
			get
			{
				switch ( this.hitTestCode )
				{
					case (int)NonClientArea.TopLeft: return true;
					case (int)NonClientArea.TopRight: return true;
					case (int)NonClientArea.BottomLeft: return true;
					case (int)NonClientArea.BottomRight: return true;
				}
				return false;
			}
		}

		#endregion //IsCorner

		#region IsTop

		/// <summary>
		/// Returns if the element is the top.
		/// </summary>
		internal bool IsTop
		{
			get
			{
				return this.hitTestCode == (int)NonClientArea.Top;
			}
		}

		#endregion //IsTop

		#region UIRole

		/// <summary>
		/// Returns the UIRole which will be used to access the intended StyleSetting instance for calculating the element's color(s), size, image, and/or text.
		/// </summary>
		public override Infragistics.Win.AppStyling.UIRole UIRole
		{
			get
			{
				UltraToolbarsManager tbm = this.dockArea.ToolbarsManager;
				return StyleUtils.GetRole( tbm, StyleUtils.Role.ToolbarFormBorder );
			}
		}

		#endregion // UIRole

		#endregion Public Properties

		#endregion Properties

		#region Overrides

		#region Contains

		/// <summary>
		/// Overridden. Contains custom logic that returns false if this element is one of the corner elements
		/// and the point specified is within the bounds of the element but outside the visible round part
		/// of the corner.
		/// </summary>
		/// <param name="point">The point to test.</param>
		/// <param name="ignoreClipping">True to ignore clipping.</param>
		/// <returns>True if the element contains the point.</returns>
		public override bool Contains( Point point, bool ignoreClipping )
		{
			bool baseContains = base.Contains( point, ignoreClipping );

			// Only relevant when this is drawing for one of the corners.
			if ( ! baseContains || ! IsCorner )
				return baseContains;

			Rectangle elementRect = this.Rect;
			int rounding = this.dockArea.ToolbarsManager.RoundedFormBorderWidth;

			Rectangle containedRect = elementRect;
			Rectangle excludedRect = new Rectangle( elementRect.Location, new Size( 2, 2 ) );
			switch ( this.hitTestCode )
			{
				case (int)NonClientArea.TopLeft:
					containedRect.Offset( rounding, rounding );
					break;
				case (int)NonClientArea.TopRight:
					containedRect.Offset( -rounding, rounding );
					excludedRect.Offset( excludedRect.Left - excludedRect.Width, 0 );
					break;
				case (int)NonClientArea.BottomLeft:
					containedRect.Offset( rounding, -rounding );
					excludedRect.Offset( 0, excludedRect.Top - excludedRect.Height );
					break;
				case (int)NonClientArea.BottomRight:
					containedRect.Offset( -rounding, -rounding );
					excludedRect.Offset( excludedRect.Left - excludedRect.Width, excludedRect.Top - excludedRect.Height );
					break;
			}

			// Return false if the rect is contained within the rounded corner and not on one
			// of the two border edges.
			return ! containedRect.Contains( point ) || excludedRect.Contains( point );
		}

		#endregion // Contains

		#region InitAppearance

		/// <summary>
		/// See UIElement.InitAppearance.
		/// </summary>
		/// <param name="appearance">The appearance structure to initialize.</param>
		/// <param name="requestedProps">The properties that are needed.</param>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			// Set alpha blending.
			appearance.BackColorAlpha = Alpha.UseAlphaLevel;

			// Since we are clipping out the whole toolbars manager area, don't resolve
			// this UI element's transparent color to the glass color. This way this
			// UI element's back color will be blended with the form back color.
			//
			requestedProps = requestedProps & ~AppearancePropFlags.BackColor;

			requestedProps = requestedProps & ~AppearancePropFlags.BorderColor;

			bool hasTransparentRegion = this.Parent != null
				&& this.Parent.Control != null
				&& this.Parent.Control is ISupportGlass
				&& ((ISupportGlass)this.Parent.Control).HasTransparentRegion;

			if ( (int)NonClientArea.Top == this.hitTestCode )
			{
				if ( hasTransparentRegion )
				{
					appearance.BorderAlpha = Alpha.UseAlphaLevel;

					requestedProps = requestedProps & ~AppearancePropFlags.BorderColor;
				}
			}

			// ------------------------------------------------------------------
			((IToolbarsManager)dockArea.ToolbarsManager).ResolveFormBorderAppearance( ref appearance, ref requestedProps );
			// ------------------------------------------------------------------
		}

		#endregion //InitAppearance

		#endregion //Overrides

		#region GetNonClientHitTestCode
		/// <summary>
		/// Returns the non-client hit test code for the specified point.
		/// </summary>
		/// <param name="point">The point to test.</param>
		/// <returns>The hit test code of this border if it contains the point; otherwise the client area code.</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override int GetNonClientHitTestCode(Point point)
		{
			if (this.dockArea.ToolbarsManager.IsFormRounded 
				&& ToolbarsManagerUtilities.ShouldToolbarsManagerRenderCustomGlassArea(this.dockArea.ToolbarsManager.CurrentFormDisplayStyle)
				&& this.Contains(point))
			{
				return this.hitTestCode;
			}

			return (int)NonClientArea.Client;
		} 
		#endregion // GetNonClientHitTestCode
	}
}
