// Written for the build: the edit states of the image editor modes that had none: text, flood fill,
// erase and erase color.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;

namespace Infragistics.Win.UltraImageEditor
{
	#region FillState

	/// <summary>
	/// Fills the area of same colored pixels under the mouse with the fore (left button) or back (right button) color.
	/// </summary>
	internal class FillState : EditStateBase
	{
		public FillState( UltraImageEditor owner ) : base( owner ) { }

		public override ImageEditMode EditMode { get { return ImageEditMode.Fill; } }

		public override void MouseDown( Point virtualPosition )
		{
			if ( ! this.owner.IsMouseOverBlowUp )
				return;

			Color color;
			if ( Control.MouseButtons == MouseButtons.Left )
				color = this.owner.DrawingForeColor;
			else if ( Control.MouseButtons == MouseButtons.Right )
				color = this.owner.DrawingBackColor;
			else
				return;

			FloodFill( this.owner.EditImage, virtualPosition, color.ToArgb( ) );
			this.owner.RepaintMagView( );
			this.owner.FireDuringImageEdit( );
		}

		public override bool Undo( )
		{
			return false;
		}

		// Replaces the 4-connected area of the start pixel's color.
		internal static void FloodFill( int[,] image, Point start, int argb )
		{
			int target = image[ start.X, start.Y ];
			if ( target == argb )
				return;

			Stack<Point> pending = new Stack<Point>( );
			pending.Push( start );

			while ( pending.Count > 0 )
			{
				Point p = pending.Pop( );
				if ( p.X < 0 || p.Y < 0 || p.X >= image.GetLength( 0 ) || p.Y >= image.GetLength( 1 ) || image[ p.X, p.Y ] != target )
					continue;

				image[ p.X, p.Y ] = argb;
				pending.Push( new Point( p.X + 1, p.Y ) );
				pending.Push( new Point( p.X - 1, p.Y ) );
				pending.Push( new Point( p.X, p.Y + 1 ) );
				pending.Push( new Point( p.X, p.Y - 1 ) );
			}
		}
	}

	#endregion FillState

	#region EraseState

	/// <summary>
	/// Paints a square of the eraser's size with the back color, whichever button is down.
	/// </summary>
	internal class EraseState : DrawBrushState
	{
		public EraseState( UltraImageEditor owner ) : base( owner )
		{
			this.brushType = BrushType.Square;
		}

		protected override ImageEditColorType GetColorType( MouseButtons button )
		{
			return MouseButtons.None == button ? ImageEditColorType.None : ImageEditColorType.BackColor;
		}

		public override ImageEditMode EditMode { get { return ImageEditMode.Erase; } }
	}

	#endregion EraseState

	#region EraseColorState

	/// <summary>
	/// Replaces the pixels of the fore color with the back color in a square of the eraser's size
	/// while the left button is down.
	/// </summary>
	internal class EraseColorState : DrawBrushState
	{
		public EraseColorState( UltraImageEditor owner ) : base( owner )
		{
			this.brushType = BrushType.Square;
		}

		public override ImageEditMode EditMode { get { return ImageEditMode.EraseColor; } }

		public override void MouseDown( Point virtualPosition )
		{
			this.MouseMove( virtualPosition );
		}

		public override void MouseMove( Point virtualPosition )
		{
			if ( this.isCancelled || Control.MouseButtons != MouseButtons.Left )
				return;

			int foreColor = this.owner.DrawingForeColor.ToArgb( );
			int backColor = this.owner.DrawingBackColor.ToArgb( );
			int[,] image = this.owner.EditImage;
			Rectangle r = new Rectangle( virtualPosition.X - this.brushSize / 2, virtualPosition.Y - this.brushSize / 2, this.brushSize, this.brushSize );

			for ( int x = Math.Max( 0, r.Left ); x < Math.Min( image.GetLength( 0 ), r.Right ); x++ )
				for ( int y = Math.Max( 0, r.Top ); y < Math.Min( image.GetLength( 1 ), r.Bottom ); y++ )
					if ( image[ x, y ] == foreColor )
						image[ x, y ] = backColor;

			this.RepaintVirtualRectangle( r, true );
			this.owner.FireDuringImageEdit( );
		}

		// Shows the eraser's square without painting.
		public override void ShowMousedOverPixel( Point oldVirtualPosition, Point virtualPosition )
		{
			this.owner.DarkRect = this.owner.IsMouseOverBlowUp
				? new Rectangle( virtualPosition.X - this.brushSize / 2, virtualPosition.Y - this.brushSize / 2, this.brushSize, this.brushSize )
				: Rectangle.Empty;
		}
	}

	#endregion EraseColorState

	#region DrawTextState

	/// <summary>
	/// Draws the typed text with the drawing font and fore color where the image was clicked; Enter
	/// or a click elsewhere keeps the text, Escape drops it.
	/// </summary>
	internal class DrawTextState : EditStateBase
	{
		private Point location;
		private string text = string.Empty;
		private bool isTyping;

		public DrawTextState( UltraImageEditor owner ) : base( owner ) { }

		public override ImageEditMode EditMode { get { return ImageEditMode.DrawText; } }

		public override Cursor Cursor
		{
			get { return this.owner.IsMouseOverBlowUp ? Cursors.IBeam : Cursors.Arrow; }
		}

		public override void MouseDown( Point virtualPosition )
		{
			if ( ! this.owner.IsMouseOverBlowUp )
				return;

			this.Finish( );

			this.location = virtualPosition;
			this.text = string.Empty;
			this.isTyping = true;
		}

		// The text is kept by Enter or the next click, not when the button is released.
		public override void MouseUp( Point virtualPosition )
		{
		}

		public override void KeyDown( KeyEventArgs e )
		{
			if ( e.KeyData == Keys.Enter )
				this.Finish( );
			else if ( e.KeyData == Keys.Escape )
				this.Undo( );
		}

		internal bool KeyPress( char c )
		{
			if ( ! this.isTyping )
				return false;

			if ( '\b' == c )
			{
				if ( this.text.Length > 0 )
					this.text = this.text.Substring( 0, this.text.Length - 1 );
			}
			else if ( ! char.IsControl( c ) )
				this.text += c;
			else
				return false;

			this.Render( );
			return true;
		}

		public override bool Undo( )
		{
			if ( ! this.isTyping )
				return false;

			this.isTyping = false;
			this.text = string.Empty;
			this.owner.ResetEditImage( );
			this.owner.RepaintMagView( );
			return true;
		}

		private void Finish( )
		{
			if ( this.isTyping && this.text.Length > 0 )
				this.owner.CommitChanges( );

			this.isTyping = false;
			this.text = string.Empty;
		}

		// Draws the text on a copy of the image and takes the pixels the text covered.
		private void Render( )
		{
			this.owner.ResetEditImage( );
			int[,] image = this.owner.EditImage;
			int width = image.GetLength( 0 ), height = image.GetLength( 1 );
			int foreColor = this.owner.DrawingForeColor.ToArgb( );

			using ( Bitmap mask = new Bitmap( width, height ) )
			{
				using ( Graphics g = Graphics.FromImage( mask ) )
				{
					g.Clear( Color.Black );
					g.TextRenderingHint = TextRenderingHint.SingleBitPerPixelGridFit;
					g.DrawString( this.text, this.owner.DrawingFont, Brushes.White, this.location );
				}

				for ( int x = 0; x < width; x++ )
					for ( int y = 0; y < height; y++ )
						if ( mask.GetPixel( x, y ).R > 127 )
							image[ x, y ] = foreColor;
			}

			this.owner.RepaintMagView( );
			this.owner.FireDuringImageEdit( );
		}
	}

	#endregion DrawTextState
}
