using System;
using System.Drawing;
using System.Drawing.Drawing2D;


namespace Infragistics.Win.UltraWinTabs
{
	/// <summary>
	/// Summary description for TabUtilities.
	/// </summary>
	internal class TabUtilities
	{
		private TabUtilities( )
		{
		}

		/// <summary>
		/// Calculate slope extent for property page 2003 tab borders.
		/// </summary>
		/// <param name="height">Height of tab.</param>
		/// <returns></returns>
		internal static double CalculatePropertyPage2003SlopeExtent( int height )
		{
			int width = (int) TabUtilities.CalculatePropertyPage2003TabWidth( height );
			return Math.Sqrt( Math.Pow( height, 2 ) + Math.Pow( width, 2 ) );
		}

		/// <summary>
		/// Calculate tab width for property page 2003 tab borders.
		/// </summary>
		/// <param name="height">Height of tab.</param>
		/// <returns></returns>
		internal static double CalculatePropertyPage2003TabWidth( int height )
		{
			return Math.Min( ( double ) height, 15f );
		}

		/// <summary>
		/// Retrieves a gradphicspath for a property page 2003 tab.
		/// </summary>
		/// <param name="r">Rectangle for tab.</param>
		/// <param name="leadingSlopeExtent">Leading slope extent for tab.</param>
		/// <returns>A GraphicsPath.</returns>
		internal static GraphicsPath GetPropertyPage2003Path( TabOrientation tabOrientation, Rectangle r, int leadingSlopeExtent )
		{
			GraphicsPath g = new GraphicsPath( FillMode.Winding );
			Matrix transform = null;

			RectangleF rect = new RectangleF( r.X, r.Y, r.Width, r.Height );

			double tabWidth;
			double slopeExtent;
			int slopeControl;
			double tabHeight;
			double slopeExtent2;
			int slopeControl2;

			switch ( tabOrientation )
			{
				case TabOrientation.TopLeft:
				case TabOrientation.TopRight:
				case TabOrientation.BottomLeft:
				case TabOrientation.BottomRight:
				default:
				{
					if ( tabOrientation == TabOrientation.TopRight )
					{
						// <summary>
						// Translate in x by + reflect midway.
						// </summary>
						transform = new Matrix( -1f, 0f, 0f, 1f, rect.Right + rect.Left, 0f );
					}
					else if ( tabOrientation == TabOrientation.BottomLeft )
					{
						// <summary>
						// 180 rotation around center.
						// </summary>
						transform = new Matrix( -1f, 0f, 0f, 1f, rect.Right + rect.Left, 0f );
						transform.RotateAt( 180f, new PointF( rect.Left + rect.Width / 2f, rect.Top + rect.Height / 2f ) );
					}
					else if ( tabOrientation == TabOrientation.BottomRight )
					{
						// <summary>
						// Just reflect across center.
						// </summary>
						transform = new Matrix();

						transform.RotateAt( 180f, new PointF( rect.Left + rect.Width / 2f, rect.Top + rect.Height / 2f ) );
					}

					// <summary>
					// Use heigth for the tab width.
					// Combine tab width with overlap to get the X coordinate that the bezier will be drawn at.
					// </summary>
					// <summary>
					// Bezier control
					// </summary>
					// <summary>
					// Begin path.
					// </summary>
					if ( leadingSlopeExtent > rect.Width - 3 )
						leadingSlopeExtent = ( int ) rect.Width - 3;

					// <summary>
					// Tab on an angle.
					// </summary>
					tabWidth = TabUtilities.CalculatePropertyPage2003TabWidth( ( int ) rect.Height );
					slopeExtent = tabWidth + 3;
					// <summary>
					// Account for border in slope control.
					// </summary>
					slopeControl = ( int ) Math.Round( slopeExtent + rect.Left + 1 );
					// <summary>
					// Outside tab border
					// </summary>

					g.AddLine( rect.Left, rect.Bottom, rect.Left + 1, rect.Bottom - 1 );

					g.AddBezier( rect.Left + 1, rect.Bottom - 1, slopeControl, rect.Top, slopeControl, rect.Top, rect.Left + leadingSlopeExtent + 3, rect.Top );


					g.AddLine( rect.Left + leadingSlopeExtent + 3, rect.Top - .5f, rect.Right - 3, rect.Top - .5f );
					g.AddLine( rect.Right - 2, rect.Top + 1, rect.Right, rect.Top + 3 );
					g.AddLine( rect.Right + .5f, rect.Top + 3, rect.Right + .5f, rect.Bottom );

					g.AddLine( rect.Right, rect.Bottom + .5f, rect.Left, rect.Bottom + .5f );
					break;
				}
				case TabOrientation.LeftTop:
				case TabOrientation.LeftBottom:
				case TabOrientation.RightTop:
				case TabOrientation.RightBottom:
				{
					if ( tabOrientation == TabOrientation.LeftBottom )
					{
						// <summary>
						// Reflect across the horizontal middle.
						// </summary>
						transform = new Matrix( 1f, 0f, 0f, -1f, 0f, rect.Bottom + rect.Top );
					}
					else if ( tabOrientation == TabOrientation.RightBottom )
					{
						// <summary>
						// Translate in x by .5.
						// </summary>
						transform = new Matrix();
						transform.Translate( .5f, 0f );
						transform.RotateAt( 180f, new PointF( rect.Left + rect.Width / 2f, rect.Top + rect.Height / 2f ) );
					}
					else if ( tabOrientation == TabOrientation.RightTop )
					{
						// <summary>
						// 180 rotation around center.
						// </summary>
						transform = new Matrix( 1f, 0f, 0f, -1f, 0f, rect.Bottom + rect.Top );
						transform.RotateAt( 180f, new PointF( rect.Left + rect.Width / 2f, rect.Top + rect.Height / 2f ) );
					}

					// <summary>
					// Use width for the tab width.
					// Combine tab width with overlap to get the Y coordinate that the bezier will be drawn at.
					// </summary>
					// <summary>
					// Bezier control
					// </summary>
					// <summary>
					// Begin path.
					// </summary>
					if ( leadingSlopeExtent > rect.Height - 3 )
						leadingSlopeExtent = ( int ) rect.Height - 3;

					// <summary>
					// Tab on an angle.
					// </summary>
					tabHeight = TabUtilities.CalculatePropertyPage2003TabWidth( ( int ) rect.Width );
					slopeExtent2 = tabHeight + 3;
					// <summary>
					// Account for border in slope control.
					// </summary>
					slopeControl2 = ( int ) Math.Round( slopeExtent2 + rect.Top + 1 );
					// <summary>
					// Outside tab border
					// </summary>

					g.AddLine( rect.Right + .5f, rect.Top, rect.Right - 1, rect.Top + 1 );

					g.AddBezier( rect.Right - 1, rect.Top + 1, rect.Left, slopeControl2, rect.Left, slopeControl2, rect.Left, rect.Top + leadingSlopeExtent + 2 );

					g.AddLine( rect.Left, rect.Top + leadingSlopeExtent + 2, rect.Left, rect.Bottom - 3 );
					g.AddLine( rect.Left + 1, rect.Bottom - 2, rect.Left + 3, rect.Bottom );
					g.AddLine( rect.Left + 3, rect.Bottom + .5f, rect.Right + .5f, rect.Bottom + .5f );

					g.AddLine( rect.Right + .5f, rect.Top, rect.Right + .5f, rect.Bottom + .5f );

					break;
				}
			}

			if ( transform != null )
			{
				g.Transform( transform );
				transform.Dispose( );
			}
			return g;
		}

		/// <summary>
		/// Draws a property page 2003 tab border.
		/// </summary>
		/// <param name="drawParams">Draw params for associated tab element.</param>
		/// <param name="rect">Rect to draw into.</param>
		/// <param name="leadingSlopeExtent">Leading slope extent.</param>
		internal static void DrawPropertyPage2003TabBorder( ref UIElementDrawParams drawParams, TabOrientation tabOrientation, Rectangle rect, int leadingSlopeExtent )
		{
			Matrix transform2 = null;
			Matrix transform = null;

			Color borderColor;

			borderColor = drawParams.AppearanceData.BorderColor;

			if ( borderColor.IsEmpty )
				borderColor = drawParams.AppearanceData.ForeColor;

			Color light = Color.FromArgb( borderColor.A, Color.White );
			Color ultraLightLight = DrawUtility.LightLight( borderColor );
			Color ultraLight = borderColor;
			// <summary>
			// Shadow color.
			// </summary>
			Pen p = drawParams.GetPen( DrawCache.PenType.Solid, light );
			Graphics g = drawParams.Graphics;

			double tabWidth;
			double slopeExtent;
			int slopeControl;
			double tabHeight;
			double slopeExtent2;
			int slopeControl2;

			switch ( tabOrientation )
			{
				case TabOrientation.TopLeft:
				case TabOrientation.TopRight:
				case TabOrientation.BottomLeft:
				case TabOrientation.BottomRight:
				default:
				{
					if ( tabOrientation == TabOrientation.TopRight )
					{
						// <summary>
						// Translate in x by + reflect midway.
						// </summary>
						transform2 = g.Transform;
						transform = new Matrix( -1f, 0f, 0f, 1f, rect.Right + rect.Left + transform2.OffsetX, 0f + transform2.OffsetY );
						g.Transform = transform;
					}
					else if ( tabOrientation == TabOrientation.BottomLeft )
					{
						// <summary>
						// 180 rotation around center.
						// </summary>
						transform2 = g.Transform;
						transform = new Matrix( -1f, 0f, 0f, 1f, rect.Right + rect.Left + transform2.OffsetX, transform2.OffsetY );

						transform.RotateAt( 180f, new PointF( rect.Left + rect.Width / 2f, rect.Top + rect.Height / 2f ) );
						g.Transform = transform;

						// <summary>
						// Since we drew at bottom of rect using a point line, there is an extra line left over
						// at the bottom that we need to blank out.
						// </summary>
						rect.Y = rect.Y + 1;
						rect.Height = rect.Height - 1;
						rect.Width = rect.Width - 1;
					}
					else if ( tabOrientation == TabOrientation.BottomRight )
					{
						transform2 = g.Transform;
						// <summary>
						// Just reflect across center.
						// </summary>
						transform = new Matrix( 1f, 0f, 0f, 1f, transform2.OffsetX, transform2.OffsetY );

						transform.RotateAt( 180f, new PointF( rect.Left + rect.Width / 2f, rect.Top + rect.Height / 2f ) );
						g.Transform = transform;

						// <summary>
						// Since we drew at bottom of rect using a point line, there is an extra line left over
						// at the bottom that we need to blank out.
						// </summary>
						rect.X = rect.X + 1;
						rect.Y = rect.Y + 1;
						rect.Height = rect.Height - 1;
						rect.Width = rect.Width - 1;
					}
					else
					{
						// <summary>
						// Adjust by -1. Otherwise, the line is one pixel off.
						// </summary>
						rect.X = rect.X - 1;
					}

					// <summary>
					// Use heigth for the tab width.
					// Combine tab width with overlap to get the X coordinate that the bezier will be drawn at.
					// </summary>
					// <summary>
					// Bezier control
					// </summary>
					if ( leadingSlopeExtent > rect.Width - 3 )
						leadingSlopeExtent = rect.Width - 3;

					// <summary>
					// Tab on an angle.
					// </summary>
					tabWidth = TabUtilities.CalculatePropertyPage2003TabWidth( rect.Height );
					slopeExtent = tabWidth + 2;
					// <summary>
					// Account for border in slope control.
					// </summary>
					slopeControl = ( int ) Math.Round( slopeExtent + rect.Left + 1 );

					// <summary>
					// Draw shadow.
					// </summary>
					g.TranslateTransform( 0f, 1f );

					g.DrawBezier( p, rect.Left + 1, rect.Bottom - 1, slopeControl, rect.Top, slopeControl, rect.Top, rect.Left + leadingSlopeExtent, rect.Top );


					g.DrawLine( p, rect.Left + leadingSlopeExtent, rect.Top, rect.Right - 3, rect.Top );

					p = drawParams.GetPen( DrawCache.PenType.Solid, ultraLightLight );

					g.DrawLine( p, rect.Right - 2, rect.Top, rect.Right - 1, rect.Top + 1 );
					g.DrawLine( p, rect.Right - 1, rect.Top + 2, rect.Right - 1, rect.Bottom - 1 );


					p = drawParams.GetPen( DrawCache.PenType.Solid, ultraLight );

					// <summary>
					// Outside tab border
					// </summary>
					g.TranslateTransform( 0f, -1f );

					g.DrawLine( p, rect.Left, rect.Bottom, rect.Left + 1, rect.Bottom - 1 );

					g.DrawBezier( p, rect.Left + 1, rect.Bottom - 1, slopeControl, rect.Top, slopeControl, rect.Top, rect.Left + leadingSlopeExtent, rect.Top );


					g.DrawLine( p, rect.Left + leadingSlopeExtent, rect.Top, rect.Right - 2, rect.Top );
					g.DrawLine( p, rect.Right - 1, rect.Top + 1, rect.Right, rect.Top + 2 );


					g.DrawLine( p, rect.Right, rect.Top + 2, rect.Right, rect.Bottom );
					break;
				}
				case TabOrientation.LeftTop:
				case TabOrientation.LeftBottom:
				case TabOrientation.RightTop:
				case TabOrientation.RightBottom:
				{
					if ( tabOrientation == TabOrientation.LeftBottom )
					{
						transform2 = g.Transform;
						// <summary>
						// Reflect across the horizontal middle.
						// </summary>
						transform = new Matrix( 1f, 0f, 0f, -1f, 0f + transform2.OffsetX, rect.Bottom + rect.Top + transform2.OffsetY );

						g.Transform = transform;
					}
					else if ( tabOrientation == TabOrientation.RightBottom )
					{
						// <summary>
						// 180 rotation around center.
						// </summary>
						transform2 = g.Transform;
						transform = new Matrix( 1f, 0f, 0f, 1f, transform2.OffsetX, transform2.OffsetY );
						transform.RotateAt( 180f, new PointF( rect.Left + rect.Width / 2f, rect.Top + rect.Height / 2f ) );

						g.Transform = transform;

						// <summary>
						// Since we drew at right of rect using a point line, there is an extra line left over
						// at the right that we need to blank out.
						// </summary>
						rect.X = rect.X + 1;
						rect.Y = rect.Y + 1;
						rect.Height = rect.Height - 1;
						rect.Width = rect.Width - 1;
					}
					else if ( tabOrientation == TabOrientation.RightTop )
					{
						// <summary>
						// 180 rotation around center.
						// </summary>
						transform2 = g.Transform;
						transform = new Matrix( 1f, 0f, 0f, -1f, 0f + transform2.OffsetX, rect.Bottom + rect.Top + transform2.OffsetY );

						transform.RotateAt( 180f, new PointF( rect.Left + rect.Width / 2f, rect.Top + rect.Height / 2f ) );
						g.Transform = transform;

						// <summary>
						// Since we drew at top of rect using a point line, there is an extra line left over
						// at the top that we need to blank out.
						// </summary>
						rect.X = rect.X + 1;
						rect.Height = rect.Height - 1;
						rect.Width = rect.Width - 1;
					}
					else
					{
						// <summary>
						// Adjust by -1. Otherwise, the line is one pixel off.
						// </summary>
						rect.Y = rect.Y - 1;
					}

					// <summary>
					// Use width for the tab width.
					// Combine tab width with overlap to get the Y coordinate that the bezier will be drawn at.
					// </summary>
					// <summary>
					// Bezier control
					// </summary>
					if ( leadingSlopeExtent > rect.Height - 3 )
						leadingSlopeExtent = rect.Height - 3;

					// <summary>
					// Tab on an angle.
					// </summary>
					tabHeight = TabUtilities.CalculatePropertyPage2003TabWidth( rect.Width );
					slopeExtent2 = tabHeight + 2;
					// <summary>
					// Account for border in slope control.
					// </summary>
					slopeControl2 = ( int ) Math.Round( slopeExtent2 + rect.Top + 1 );

					// <summary>
					// Draw shadow.
					// </summary>

					g.TranslateTransform( 1f, 0f );

					g.DrawBezier( p, rect.Right - 1, rect.Top + 1, rect.Left, slopeControl2, rect.Left, slopeControl2, rect.Left, rect.Top + leadingSlopeExtent );

					g.DrawLine( p, rect.Left, rect.Top + leadingSlopeExtent, rect.Left, rect.Bottom - 3 );

					p = drawParams.GetPen( DrawCache.PenType.Solid, ultraLightLight );

					g.DrawLine( p, rect.Left, rect.Bottom - 2, rect.Left + 1, rect.Bottom - 1 );
					g.DrawLine( p, rect.Left + 2, rect.Bottom - 1, rect.Right - 1, rect.Bottom - 1 );


					p = drawParams.GetPen( DrawCache.PenType.Solid, ultraLight );

					// <summary>
					// Outside tab border
					// </summary>
					g.TranslateTransform( -1f, 0f );

					g.DrawLine( p, rect.Right, rect.Top, rect.Right - 1, rect.Top + 1 );

					g.DrawBezier( p, rect.Right - 1, rect.Top + 1, rect.Left, slopeControl2, rect.Left, slopeControl2, rect.Left, rect.Top + leadingSlopeExtent );


					g.DrawLine( p, rect.Left, rect.Top + leadingSlopeExtent, rect.Left, rect.Bottom - 2 );
					g.DrawLine( p, rect.Left + 1, rect.Bottom - 1, rect.Left + 2, rect.Bottom );
					g.DrawLine( p, rect.Left + 2, rect.Bottom, rect.Right, rect.Bottom );

					break;
				}
			}

			if ( transform2 != null )
			{
				g.Transform = transform2;
			}
			if ( transform != null )
			{
				transform.Dispose( );
			}
		}
	}

}
