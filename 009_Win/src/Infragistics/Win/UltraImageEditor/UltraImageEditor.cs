// Written for the build: the pixel image editor control frmImageEditor hosts and its edit states
// draw on. It keeps the committed image and the image being edited as ARGB arrays, shows them
// magnified in a panel, passes the mouse and keys to the state of the current edit mode and keeps
// the undo and redo stacks.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Infragistics.Win.UltraImageEditor
{
	/// <summary>
	/// Edits an image pixel by pixel in a magnified view.
	/// </summary>
	[ToolboxItem(false)]
	public class UltraImageEditor : UserControl
	{
		#region ResizeType

		/// <summary>
		/// The handle a selection is resized by.
		/// </summary>
		public enum ResizeType
		{
			/// <summary>The top left corner.</summary>
			TopLeftCorner,
			/// <summary>The middle of the top side.</summary>
			TopCenter,
			/// <summary>The top right corner.</summary>
			TopRightCorner,
			/// <summary>The middle of the right side.</summary>
			RightCenter,
			/// <summary>The bottom right corner.</summary>
			BottomRightCorner,
			/// <summary>The middle of the bottom side.</summary>
			BottomCenter,
			/// <summary>The bottom left corner.</summary>
			BottomLeftCorner,
			/// <summary>The middle of the left side.</summary>
			LeftCenter
		}

		#endregion ResizeType

		#region Member Variables

		private const int DefaultImageSize = 16;
		private const float MinimumMagnification = 1f;
		private const float MaximumMagnification = 64f;

		private int[,] realImage;
		private int[,] editImage;
		private bool[,] reversePixel;
		private Rectangle darkRect = Rectangle.Empty;
		private MagnifiedView pMagView;

		private float magnificationLevel = 8f;
		private bool autoFitMagnifiedView;
		private bool drawPixelGrid;
		private int darkGridLineSpacing;
		private Color transparentHatchColor = Color.PaleGreen;

		private Color drawingForeColor = Color.Black;
		private Color drawingBackColor = Color.White;
		private Font drawingFont = new Font( Control.DefaultFont, FontStyle.Regular );
		private GradientStyle drawingGradientStyle = GradientStyle.None;
		private int brushSize = 5;
		private int eraseSize = 5;

		private Dictionary<ImageEditMode, EditStateBase> states = new Dictionary<ImageEditMode, EditStateBase>( );
		private EditStateBase editState;
		private List<EditInfo> undoStack = new List<EditInfo>( );
		private List<EditInfo> redoStack = new List<EditInfo>( );
		private bool modified;

		private Point lastVirtualPosition = new Point( -1, -1 );
		private bool isMouseOverBlowUp;

		#endregion Member Variables

		#region Events

		/// <summary>Raised after an edit was committed, undone or redone.</summary>
		public event AfterImageEditedEventHandler AfterImageEdited;

		/// <summary>Raised while an edit is in progress, each time the edited image changes.</summary>
		public event EventHandler DuringImageEdit;

		/// <summary>Raised when a drawing color was picked from the image.</summary>
		public event ColorSelectedEventHandler ColorSelectColorChanged;

		/// <summary>Raised when the mouse moves to another pixel.</summary>
		public event MouseVirtualPositionChangedEventHandler MouseVirtualPositionChanged;

		/// <summary>Raised when the hot spot of a cursor image was chosen.</summary>
		public event EventHandler HotSpotChanged;

		#endregion Events

		#region Constructor

		/// <summary>
		/// Creates an editor holding a transparent 16 by 16 image.
		/// </summary>
		public UltraImageEditor( )
		{
			this.pMagView = new MagnifiedView( this );
			this.pMagView.Dock = DockStyle.Fill;
			this.Controls.Add( this.pMagView );

			this.SetImageArrays( new int[ DefaultImageSize, DefaultImageSize ] );
			this.EditMode = ImageEditMode.DrawPoint;
		}

		#endregion Constructor

		#region Image state used by the edit states

		internal int[,] EditImage
		{
			get { return this.editImage; }
			set { this.editImage = value; }
		}

		internal int[,] RealImage
		{
			get { return this.realImage; }
		}

		internal bool[,] ReversePixel
		{
			get { return this.reversePixel; }
		}

		internal Rectangle DarkRect
		{
			get { return this.darkRect; }
			set
			{
				if ( this.darkRect == value )
					return;

				this.darkRect = value;
				this.RepaintMagView( );
			}
		}

		internal Control PMagView
		{
			get { return this.pMagView; }
		}

		internal bool IsMouseOverBlowUp
		{
			get { return this.isMouseOverBlowUp; }
		}

		private void SetImageArrays( int[,] image )
		{
			this.realImage = image;
			this.editImage = (int[,])image.Clone( );
			this.reversePixel = new bool[ image.GetLength( 0 ), image.GetLength( 1 ) ];
			this.darkRect = Rectangle.Empty;
		}

		internal void ResetEditImage( )
		{
			this.editImage = (int[,])this.realImage.Clone( );
		}

		internal void RepaintMagView( )
		{
			this.pMagView.Invalidate( );
		}

		#endregion Image state used by the edit states

		#region Coordinates

		private float EffectiveMagnification
		{
			get
			{
				if ( ! this.autoFitMagnifiedView )
					return this.magnificationLevel;

				float fit = Math.Min( (float)this.pMagView.ClientSize.Width / this.realImage.GetLength( 0 ),
					(float)this.pMagView.ClientSize.Height / this.realImage.GetLength( 1 ) );

				return Math.Max( MinimumMagnification, (float)Math.Floor( fit ) );
			}
		}

		// The image is centred in the magnified view.
		private Point ImageOrigin
		{
			get
			{
				float mag = this.EffectiveMagnification;
				return new Point(
					Math.Max( 0, (int)( ( this.pMagView.ClientSize.Width - this.realImage.GetLength( 0 ) * mag ) / 2 ) ),
					Math.Max( 0, (int)( ( this.pMagView.ClientSize.Height - this.realImage.GetLength( 1 ) * mag ) / 2 ) ) );
			}
		}

		/// <summary>Returns the x coordinate in the magnified view of the left edge of an image column.</summary>
		internal int GetRealXPixel( float virtualX )
		{
			return this.ImageOrigin.X + (int)Math.Round( virtualX * this.EffectiveMagnification );
		}

		/// <summary>Returns the y coordinate in the magnified view of the top edge of an image row.</summary>
		internal int GetRealYPixel( float virtualY )
		{
			return this.ImageOrigin.Y + (int)Math.Round( virtualY * this.EffectiveMagnification );
		}

		/// <summary>Returns the image pixel under a point given in the editor's coordinates.</summary>
		internal Point GetVirtualPosition( Point realPosition )
		{
			Point origin = this.ImageOrigin;
			float mag = this.EffectiveMagnification;

			return new Point(
				(int)Math.Floor( ( realPosition.X - this.pMagView.Left - origin.X ) / mag ),
				(int)Math.Floor( ( realPosition.Y - this.pMagView.Top - origin.Y ) / mag ) );
		}

		private bool IsInImage( Point virtualPosition )
		{
			return virtualPosition.X >= 0 && virtualPosition.Y >= 0
				&& virtualPosition.X < this.editImage.GetLength( 0 ) && virtualPosition.Y < this.editImage.GetLength( 1 );
		}

		#endregion Coordinates

		#region Public properties

		/// <summary>The edit mode; each has its own edit state.</summary>
		public ImageEditMode EditMode
		{
			get { return this.editState.EditMode; }
			set
			{
				if ( null != this.editState && this.editState.EditMode == value )
					return;

				this.ResetEditImage( );
				this.darkRect = Rectangle.Empty;
				this.editState = this.GetState( value );
				this.UpdateCursor( );
				this.RepaintMagView( );
			}
		}

		/// <summary>The color drawn with the left mouse button.</summary>
		public Color DrawingForeColor
		{
			get { return this.drawingForeColor; }
			set { this.drawingForeColor = value; }
		}

		/// <summary>The color drawn with the right mouse button.</summary>
		public Color DrawingBackColor
		{
			get { return this.drawingBackColor; }
			set { this.drawingBackColor = value; }
		}

		/// <summary>The font text is drawn with.</summary>
		public Font DrawingFont
		{
			get { return this.drawingFont; }
			set
			{
				if ( null == value )
					throw new ArgumentNullException( "value" );

				this.drawingFont = value;
			}
		}

		/// <summary>The gradient filled shapes are drawn with, from the drawing color to the other one.</summary>
		public GradientStyle DrawingGradientStyle
		{
			get { return this.drawingGradientStyle; }
			set { this.drawingGradientStyle = value; }
		}

		/// <summary>The size of the brush.</summary>
		public int BrushSize
		{
			get { return this.brushSize; }
			set
			{
				this.brushSize = Math.Max( 1, value );
				this.ApplyBrushSizes( );
			}
		}

		/// <summary>The size of the eraser.</summary>
		public int EraseSize
		{
			get { return this.eraseSize; }
			set
			{
				this.eraseSize = Math.Max( 1, value );
				this.ApplyBrushSizes( );
			}
		}

		/// <summary>The number of screen pixels an image pixel takes.</summary>
		public float MagnificationLevel
		{
			get { return this.EffectiveMagnification; }
			set
			{
				this.magnificationLevel = Math.Max( MinimumMagnification, Math.Min( MaximumMagnification, value ) );
				this.autoFitMagnifiedView = false;
				this.RepaintMagView( );
			}
		}

		/// <summary>Whether the magnification fits the image to the view.</summary>
		public bool AutoFitMagnifiedView
		{
			get { return this.autoFitMagnifiedView; }
			set
			{
				this.autoFitMagnifiedView = value;
				this.RepaintMagView( );
			}
		}

		/// <summary>Whether lines are drawn between the pixels.</summary>
		public bool DrawPixelGrid
		{
			get { return this.drawPixelGrid; }
			set
			{
				this.drawPixelGrid = value;
				this.RepaintMagView( );
			}
		}

		/// <summary>Every how many pixels a darker grid line is drawn; 0 for none.</summary>
		public int DarkGridLineSpacing
		{
			get { return this.darkGridLineSpacing; }
			set
			{
				this.darkGridLineSpacing = Math.Max( 0, value );
				this.RepaintMagView( );
			}
		}

		/// <summary>The color transparent pixels are hatched with.</summary>
		public Color TransparentHatchColor
		{
			get { return this.transparentHatchColor; }
			set
			{
				this.transparentHatchColor = value;
				this.RepaintMagView( );
			}
		}

		/// <summary>The size of the image.</summary>
		public Size ImageSize
		{
			get { return new Size( this.realImage.GetLength( 0 ), this.realImage.GetLength( 1 ) ); }
		}

		/// <summary>Whether the image was changed since it was set or <see cref="ResetModified"/> was called.</summary>
		public bool Modified
		{
			get { return this.modified; }
		}

		#endregion Public properties

		#region Edit states

		private EditStateBase GetState( ImageEditMode mode )
		{
			EditStateBase state;

			if ( this.states.TryGetValue( mode, out state ) )
				return state;

			switch ( mode )
			{
				case ImageEditMode.DrawPoint: state = new DrawPointState( this ); break;
				case ImageEditMode.DrawLine: state = new DrawLineState( this ); break;
				case ImageEditMode.DrawArc: state = new DrawArcState( this ); break;
				case ImageEditMode.DrawBrush: state = new DrawBrushState( this ); break;
				case ImageEditMode.DrawAirbrush: state = new DrawAirbrushState( this ); break;
				case ImageEditMode.DrawRectangleOutline: state = new DrawRectangleOutlineState( this ); break;
				case ImageEditMode.DrawFilledRectangle: state = new DrawFilledRectangleState( this ); break;
				case ImageEditMode.DrawFilledRectangleWithOutline: state = new DrawFilledRectangleWithOutlineState( this ); break;
				case ImageEditMode.DrawEllipseOutline: state = new DrawEllipseOutlineState( this ); break;
				case ImageEditMode.DrawFilledEllipse: state = new DrawFilledEllipseState( this ); break;
				case ImageEditMode.DrawFilledEllipseWithOutline: state = new DrawFilledEllipseWithOutlineState( this ); break;
				case ImageEditMode.DrawText: state = new DrawTextState( this ); break;
				case ImageEditMode.Fill: state = new FillState( this ); break;
				case ImageEditMode.Erase: state = new EraseState( this ); break;
				case ImageEditMode.EraseColor: state = new EraseColorState( this ); break;
				case ImageEditMode.ColorSelect: state = new ColorSelectState( this ); break;
				case ImageEditMode.SelectRectangle: state = new SelectRectangleState( this ); break;
				case ImageEditMode.ChooseHotSpot: state = new ChooseHotSpotState( this ); break;
				default: throw new InvalidEnumArgumentException( "mode", (int)mode, typeof( ImageEditMode ) );
			}

			this.states.Add( mode, state );
			this.ApplyBrushSizes( );
			return state;
		}

		private void ApplyBrushSizes( )
		{
			foreach ( EditStateBase state in this.states.Values )
			{
				DrawBrushState brush = state as DrawBrushState;
				if ( null != brush )
					brush.BrushSize = brush.EditMode == ImageEditMode.DrawBrush ? this.brushSize : this.eraseSize;
			}
		}

		internal void UpdateCursor( )
		{
			this.pMagView.Cursor = this.editState.Cursor;
		}

		internal void FireDuringImageEdit( )
		{
			if ( null != this.DuringImageEdit )
				this.DuringImageEdit( this, EventArgs.Empty );
		}

		internal void FireColorSelectColorChanged( ColorSelectedEventArgs e )
		{
			if ( null != this.ColorSelectColorChanged )
				this.ColorSelectColorChanged( this, e );
		}

		internal void FireHotSpotChangedEvent( )
		{
			this.RepaintMagView( );

			if ( null != this.HotSpotChanged )
				this.HotSpotChanged( this, EventArgs.Empty );
		}

		private void FireAfterImageEdited( )
		{
			if ( null != this.AfterImageEdited )
				this.AfterImageEdited( this, new AfterImageEditedEventArgs( ) );
		}

		#endregion Edit states

		#region Commit, undo and redo

		/// <summary>
		/// Makes the edited image the image, keeping the previous one for undo.
		/// </summary>
		internal void CommitChanges( )
		{
			EditInfo previous = new EditInfo( this.realImage, this.editState, this.modified );
			this.editState.PopulateEditInfo( previous );
			this.undoStack.Add( previous );
			this.redoStack.Clear( );

			this.realImage = (int[,])this.editImage.Clone( );
			this.modified = true;

			this.RepaintMagView( );
			this.FireAfterImageEdited( );
		}

		/// <summary>
		/// Cancels the edit in progress or, if there is none, restores the image before the last edit.
		/// </summary>
		public void Undo( )
		{
			if ( this.editState.Undo( ) )
			{
				this.RepaintMagView( );
				return;
			}

			this.Step( this.undoStack, this.redoStack );
		}

		/// <summary>
		/// Restores the image the last undo went back from.
		/// </summary>
		public void Redo( )
		{
			this.Step( this.redoStack, this.undoStack );
		}

		// Moves from the image on top of one stack, keeping the current one on the other stack.
		private void Step( List<EditInfo> from, List<EditInfo> to )
		{
			if ( 0 == from.Count )
				return;

			EditInfo target = from[ from.Count - 1 ];
			from.RemoveAt( from.Count - 1 );

			EditInfo current = new EditInfo( this.realImage, target.EditState, this.modified );
			target.EditState.BeforeEditInfoApplied( );
			target.EditState.PopulateEditInfo( current );
			to.Add( current );

			int[,] image = target.Image;
			if ( image.GetLength( 0 ) != this.realImage.GetLength( 0 ) || image.GetLength( 1 ) != this.realImage.GetLength( 1 ) )
				this.reversePixel = new bool[ image.GetLength( 0 ), image.GetLength( 1 ) ];

			this.realImage = (int[,])image.Clone( );
			this.editImage = (int[,])image.Clone( );
			this.modified = target.Modified;

			if ( target.ChangeState )
				this.editState = target.EditState;

			target.EditState.AfterEditInfoApplied( target );

			this.UpdateCursor( );
			this.RepaintMagView( );
			this.FireAfterImageEdited( );
		}

		/// <summary>Empties the undo and redo stacks.</summary>
		public void ClearUndoStack( )
		{
			this.undoStack.Clear( );
			this.redoStack.Clear( );
		}

		/// <summary>Marks the image as not modified.</summary>
		public void ResetModified( )
		{
			this.modified = false;
		}

		#endregion Commit, undo and redo

		#region Whole image operations

		/// <summary>
		/// Replaces the image; the replacement can be undone.
		/// </summary>
		public void SetImage( Image image )
		{
			if ( null == image )
				throw new ArgumentNullException( "image" );

			Bitmap bitmap = image as Bitmap ?? new Bitmap( image );
			int[,] pixels = new int[ bitmap.Width, bitmap.Height ];

			for ( int x = 0; x < bitmap.Width; x++ )
				for ( int y = 0; y < bitmap.Height; y++ )
					pixels[ x, y ] = bitmap.GetPixel( x, y ).ToArgb( );

			this.ReplaceImage( pixels );
		}

		/// <summary>
		/// Returns the image as a bitmap.
		/// </summary>
		public Image GetImage( )
		{
			return ToBitmap( this.realImage );
		}

		/// <summary>
		/// Changes the size of the image, keeping the pixels that still fit; new pixels are transparent.
		/// </summary>
		public void SetImageDimensions( int width, int height )
		{
			if ( width < 1 || height < 1 )
				throw new ArgumentOutOfRangeException( width < 1 ? "width" : "height" );

			int[,] pixels = new int[ width, height ];

			for ( int x = 0, w = Math.Min( width, this.realImage.GetLength( 0 ) ); x < w; x++ )
				for ( int y = 0, h = Math.Min( height, this.realImage.GetLength( 1 ) ); y < h; y++ )
					pixels[ x, y ] = this.realImage[ x, y ];

			this.ReplaceImage( pixels );
		}

		/// <summary>
		/// Moves the selection, or the whole image, by the offset; pixels moved out are dropped and
		/// those uncovered are transparent.
		/// </summary>
		public void OffsetImage( int deltaX, int deltaY, bool waitForKeyUp )
		{
			SelectRectangleState select = this.editState as SelectRectangleState;
			if ( null != select && select.IsSelectionMade )
			{
				select.OffsetSelection( new Point( deltaX, deltaY ), waitForKeyUp );
				return;
			}

			if ( 0 == deltaX && 0 == deltaY )
				return;

			int width = this.realImage.GetLength( 0 );
			int height = this.realImage.GetLength( 1 );
			int[,] pixels = new int[ width, height ];

			for ( int x = 0; x < width; x++ )
				for ( int y = 0; y < height; y++ )
				{
					int sx = x - deltaX;
					int sy = y - deltaY;
					if ( sx >= 0 && sy >= 0 && sx < width && sy < height )
						pixels[ x, y ] = this.realImage[ sx, sy ];
				}

			this.editImage = pixels;
			this.CommitChanges( );
		}

		/// <summary>Rotates the selection, or the whole image, a quarter turn counterclockwise.</summary>
		public void RotateLeft( )
		{
			SelectRectangleState select = this.editState as SelectRectangleState;
			if ( null != select && select.IsSelectionMade )
			{
				select.RotateLeft( );
				return;
			}

			int width = this.realImage.GetLength( 0 );
			int height = this.realImage.GetLength( 1 );
			int[,] pixels = new int[ height, width ];

			for ( int x = 0; x < width; x++ )
				for ( int y = 0; y < height; y++ )
					pixels[ y, width - 1 - x ] = this.realImage[ x, y ];

			this.ReplaceImage( pixels );
		}

		/// <summary>Rotates the selection, or the whole image, a quarter turn clockwise.</summary>
		public void RotateRight( )
		{
			SelectRectangleState select = this.editState as SelectRectangleState;
			if ( null != select && select.IsSelectionMade )
			{
				select.RotateRight( );
				return;
			}

			int width = this.realImage.GetLength( 0 );
			int height = this.realImage.GetLength( 1 );
			int[,] pixels = new int[ height, width ];

			for ( int x = 0; x < width; x++ )
				for ( int y = 0; y < height; y++ )
					pixels[ height - 1 - y, x ] = this.realImage[ x, y ];

			this.ReplaceImage( pixels );
		}

		/// <summary>Inverts the colors of the selection, or of the whole image, keeping their alpha.</summary>
		public void InvertColors( )
		{
			SelectRectangleState select = this.editState as SelectRectangleState;
			if ( null != select && select.IsSelectionMade )
			{
				select.InvertColors( );
				return;
			}

			this.ResetEditImage( );

			for ( int x = 0; x < this.editImage.GetLength( 0 ); x++ )
				for ( int y = 0; y < this.editImage.GetLength( 1 ); y++ )
					this.editImage[ x, y ] ^= 0x00FFFFFF;

			this.CommitChanges( );
		}

		/// <summary>Copies the selection, or the whole image, to the clipboard.</summary>
		public void CopyToClipboard( )
		{
			SelectRectangleState select = this.editState as SelectRectangleState;
			int[,] pixels = null != select && null != select.CopyImage ? select.CopyImage : this.realImage;

			Clipboard.SetImage( ToBitmap( pixels ) );
		}

		/// <summary>Copies the selection, or the whole image, to the clipboard and removes it.</summary>
		public void CutToClipboard( )
		{
			this.CopyToClipboard( );

			SelectRectangleState select = this.editState as SelectRectangleState;
			if ( null != select && null != select.CopyImage )
			{
				select.DeleteSelection( );
				return;
			}

			this.editImage = new int[ this.realImage.GetLength( 0 ), this.realImage.GetLength( 1 ) ];
			this.CommitChanges( );
		}

		/// <summary>Pastes the clipboard's image as a selection at the top left corner.</summary>
		public void PasteFromClipboard( )
		{
			Image image = Clipboard.ContainsImage( ) ? Clipboard.GetImage( ) : null;
			if ( null == image )
				return;

			this.EditMode = ImageEditMode.SelectRectangle;
			( (SelectRectangleState)this.editState ).SetPasteImage( image as Bitmap ?? new Bitmap( image ) );
		}

		private void ReplaceImage( int[,] pixels )
		{
			this.darkRect = Rectangle.Empty;
			this.reversePixel = new bool[ pixels.GetLength( 0 ), pixels.GetLength( 1 ) ];
			this.editImage = pixels;
			this.CommitChanges( );
		}

		private static Bitmap ToBitmap( int[,] pixels )
		{
			Bitmap bitmap = new Bitmap( pixels.GetLength( 0 ), pixels.GetLength( 1 ), System.Drawing.Imaging.PixelFormat.Format32bppArgb );

			for ( int x = 0; x < pixels.GetLength( 0 ); x++ )
				for ( int y = 0; y < pixels.GetLength( 1 ); y++ )
					bitmap.SetPixel( x, y, Color.FromArgb( pixels[ x, y ] ) );

			return bitmap;
		}

		#endregion Whole image operations

		#region Drawing on the edit image

		private bool TryGetColor( ImageEditColorType colorType, out int argb )
		{
			argb = ImageEditColorType.BackColor == colorType ? this.drawingBackColor.ToArgb( ) : this.drawingForeColor.ToArgb( );
			return ImageEditColorType.None != colorType;
		}

		private int GetOtherColor( ImageEditColorType colorType )
		{
			return ImageEditColorType.BackColor == colorType ? this.drawingForeColor.ToArgb( ) : this.drawingBackColor.ToArgb( );
		}

		private void SetPixel( int x, int y, int argb )
		{
			if ( x >= 0 && y >= 0 && x < this.editImage.GetLength( 0 ) && y < this.editImage.GetLength( 1 ) )
				this.editImage[ x, y ] = argb;
		}

		private void DrawLine( int argb, Point from, Point to )
		{
			int dx = Math.Abs( to.X - from.X ), dy = -Math.Abs( to.Y - from.Y );
			int sx = from.X < to.X ? 1 : -1, sy = from.Y < to.Y ? 1 : -1;
			int error = dx + dy;
			int x = from.X, y = from.Y;

			while ( true )
			{
				this.SetPixel( x, y, argb );

				if ( x == to.X && y == to.Y )
					break;

				int e2 = 2 * error;
				if ( e2 >= dy ) { error += dy; x += sx; }
				if ( e2 <= dx ) { error += dx; y += sy; }
			}
		}

		internal void DrawLineOnEditImage( ImageEditColorType colorType, Point from, Point to )
		{
			int argb;
			if ( this.TryGetColor( colorType, out argb ) )
				this.DrawLine( argb, from, to );
		}

		internal void DrawBezierOnEditImage( ImageEditColorType colorType, Point p0, Point p1, Point p2, Point p3 )
		{
			int argb;
			if ( ! this.TryGetColor( colorType, out argb ) )
				return;

			const int Steps = 64;
			Point previous = p0;

			for ( int i = 1; i <= Steps; i++ )
			{
				double t = (double)i / Steps, u = 1 - t;
				double a = u * u * u, b = 3 * u * u * t, c = 3 * u * t * t, d = t * t * t;
				Point next = new Point(
					(int)Math.Round( a * p0.X + b * p1.X + c * p2.X + d * p3.X ),
					(int)Math.Round( a * p0.Y + b * p1.Y + c * p2.Y + d * p3.Y ) );

				this.DrawLine( argb, previous, next );
				previous = next;
			}
		}

		internal void DrawRectangleOutlineOnEditImage( ImageEditColorType colorType, Rectangle r )
		{
			int argb;
			if ( ! this.TryGetColor( colorType, out argb ) || r.Width <= 0 || r.Height <= 0 )
				return;

			this.DrawLine( argb, new Point( r.Left, r.Top ), new Point( r.Right - 1, r.Top ) );
			this.DrawLine( argb, new Point( r.Left, r.Bottom - 1 ), new Point( r.Right - 1, r.Bottom - 1 ) );
			this.DrawLine( argb, new Point( r.Left, r.Top ), new Point( r.Left, r.Bottom - 1 ) );
			this.DrawLine( argb, new Point( r.Right - 1, r.Top ), new Point( r.Right - 1, r.Bottom - 1 ) );
		}

		// Returns the color of a pixel of a filled shape: the drawing color, blended towards the other
		// drawing color along the drawing gradient.
		private int GetFillColor( int argb, int other, Rectangle r, int x, int y )
		{
			double position;

			switch ( this.drawingGradientStyle )
			{
				case GradientStyle.Horizontal:
					position = r.Width > 1 ? (double)( x - r.Left ) / ( r.Width - 1 ) : 0;
					break;
				case GradientStyle.Vertical:
					position = r.Height > 1 ? (double)( y - r.Top ) / ( r.Height - 1 ) : 0;
					break;
				case GradientStyle.ForwardDiagonal:
					position = r.Width + r.Height > 2 ? (double)( x - r.Left + y - r.Top ) / ( r.Width + r.Height - 2 ) : 0;
					break;
				case GradientStyle.BackwardDiagonal:
					position = r.Width + r.Height > 2 ? (double)( x - r.Left + r.Bottom - 1 - y ) / ( r.Width + r.Height - 2 ) : 0;
					break;
				default:
					return argb;
			}

			Color from = Color.FromArgb( argb ), to = Color.FromArgb( other );
			return Color.FromArgb(
				(int)Math.Round( from.A + ( to.A - from.A ) * position ),
				(int)Math.Round( from.R + ( to.R - from.R ) * position ),
				(int)Math.Round( from.G + ( to.G - from.G ) * position ),
				(int)Math.Round( from.B + ( to.B - from.B ) * position ) ).ToArgb( );
		}

		internal void DrawFilledRectangleOnEditImage( ImageEditColorType colorType, Rectangle r )
		{
			int argb;
			if ( ! this.TryGetColor( colorType, out argb ) )
				return;

			int other = this.GetOtherColor( colorType );

			for ( int x = r.Left; x < r.Right; x++ )
				for ( int y = r.Top; y < r.Bottom; y++ )
					this.SetPixel( x, y, this.GetFillColor( argb, other, r, x, y ) );
		}

		private static bool IsInEllipse( Rectangle r, int x, int y )
		{
			double a = r.Width / 2.0, b = r.Height / 2.0;
			double dx = ( x + 0.5 - ( r.Left + a ) ) / a, dy = ( y + 0.5 - ( r.Top + b ) ) / b;
			return dx * dx + dy * dy <= 1.0;
		}

		internal void DrawFilledEllipseOnEditImage( ImageEditColorType colorType, Rectangle r )
		{
			this.DrawFilledEllipseOnEditImage( colorType, r, false );
		}

		// With insideOutline, the pixels of the ellipse's outline are left for the outline.
		internal void DrawFilledEllipseOnEditImage( ImageEditColorType colorType, Rectangle r, bool insideOutline )
		{
			int argb;
			if ( ! this.TryGetColor( colorType, out argb ) || r.Width <= 0 || r.Height <= 0 )
				return;

			int other = this.GetOtherColor( colorType );

			for ( int x = r.Left; x < r.Right; x++ )
				for ( int y = r.Top; y < r.Bottom; y++ )
					if ( IsInEllipse( r, x, y ) && ! ( insideOutline && IsOnEllipseOutline( r, x, y ) ) )
						this.SetPixel( x, y, this.GetFillColor( argb, other, r, x, y ) );
		}

		// An outline pixel is inside the ellipse with a 4-neighbour outside it.
		private static bool IsOnEllipseOutline( Rectangle r, int x, int y )
		{
			return ! IsInEllipse( r, x - 1, y ) || ! IsInEllipse( r, x + 1, y ) || ! IsInEllipse( r, x, y - 1 ) || ! IsInEllipse( r, x, y + 1 )
				|| x == r.Left || y == r.Top || x == r.Right - 1 || y == r.Bottom - 1;
		}

		internal void DrawEllipseOutlineOnEditImage( ImageEditColorType colorType, Rectangle r )
		{
			int argb;
			if ( ! this.TryGetColor( colorType, out argb ) || r.Width <= 0 || r.Height <= 0 )
				return;

			for ( int x = r.Left; x < r.Right; x++ )
				for ( int y = r.Top; y < r.Bottom; y++ )
					if ( IsInEllipse( r, x, y ) && IsOnEllipseOutline( r, x, y ) )
						this.SetPixel( x, y, argb );
		}

		internal void DrawBrushOnEditImage( ImageEditColorType colorType, BrushType brushType, Point topLeft, int size )
		{
			int argb;
			if ( ! this.TryGetColor( colorType, out argb ) )
				return;

			Rectangle r = new Rectangle( topLeft, new Size( size, size ) );

			for ( int x = r.Left; x < r.Right; x++ )
				for ( int y = r.Top; y < r.Bottom; y++ )
					if ( BrushType.Square == brushType || IsInEllipse( r, x, y ) )
						this.SetPixel( x, y, argb );
		}

		#endregion Drawing on the edit image

		#region Mouse and keys

		private void OnViewMouseDown( object sender, MouseEventArgs e )
		{
			this.Focus( );
			Point virtualPosition = this.TrackMouse( e.Location );
			this.editState.MouseDown( virtualPosition );
			this.UpdateCursor( );
		}

		private void OnViewMouseMove( object sender, MouseEventArgs e )
		{
			Point old = this.lastVirtualPosition;
			Point virtualPosition = this.TrackMouse( e.Location );

			SelectRectangleState select = this.editState as SelectRectangleState;
			if ( null != select )
				select.MouseMovePerRealPixel( virtualPosition, new Point( e.X + this.pMagView.Left, e.Y + this.pMagView.Top ) );

			if ( old != virtualPosition )
			{
				this.editState.ShowMousedOverPixel( old, virtualPosition );
				this.editState.MouseMove( virtualPosition );

				if ( null != this.MouseVirtualPositionChanged )
					this.MouseVirtualPositionChanged( this, new MouseVirtualPositionChangedEventArgs( virtualPosition.X, virtualPosition.Y ) );
			}

			this.UpdateCursor( );
		}

		private void OnViewMouseUp( object sender, MouseEventArgs e )
		{
			this.editState.MouseUp( this.TrackMouse( e.Location ) );
			this.UpdateCursor( );
		}

		private void OnViewMouseLeave( object sender, EventArgs e )
		{
			Point old = this.lastVirtualPosition;
			this.isMouseOverBlowUp = false;

			if ( Control.MouseButtons == MouseButtons.None )
				this.editState.ShowMousedOverPixel( old, old );

			this.RepaintMagView( );
		}

		private Point TrackMouse( Point viewLocation )
		{
			Point virtualPosition = this.GetVirtualPosition( new Point( viewLocation.X + this.pMagView.Left, viewLocation.Y + this.pMagView.Top ) );
			this.isMouseOverBlowUp = this.IsInImage( virtualPosition );

			// The states index the image with the position while a button is down; keep it inside.
			if ( Control.MouseButtons != MouseButtons.None )
				virtualPosition = new Point(
					Math.Max( 0, Math.Min( this.editImage.GetLength( 0 ) - 1, virtualPosition.X ) ),
					Math.Max( 0, Math.Min( this.editImage.GetLength( 1 ) - 1, virtualPosition.Y ) ) );

			this.lastVirtualPosition = virtualPosition;
			return virtualPosition;
		}

		/// <summary>Passes the key to the edit state.</summary>
		protected override void OnKeyDown( KeyEventArgs e )
		{
			this.editState.KeyDown( e );
			base.OnKeyDown( e );
		}

		/// <summary>Passes the key to the edit state.</summary>
		protected override void OnKeyUp( KeyEventArgs e )
		{
			this.editState.KeyUp( e );
			base.OnKeyUp( e );
		}

		/// <summary>Passes typed characters to the text state.</summary>
		protected override void OnKeyPress( KeyPressEventArgs e )
		{
			DrawTextState text = this.editState as DrawTextState;
			if ( null != text )
				e.Handled = text.KeyPress( e.KeyChar );

			base.OnKeyPress( e );
		}

		#endregion Mouse and keys

		#region Painting

		private void PaintView( Graphics g, Rectangle clip )
		{
			float mag = this.EffectiveMagnification;
			int width = this.editImage.GetLength( 0 );
			int height = this.editImage.GetLength( 1 );

			using ( HatchBrush transparent = new HatchBrush( HatchStyle.SmallCheckerBoard, this.transparentHatchColor, Color.White ) )
			using ( SolidBrush brush = new SolidBrush( Color.Empty ) )
			{
				for ( int x = 0; x < width; x++ )
				{
					int left = this.GetRealXPixel( x ), right = this.GetRealXPixel( x + 1 );
					if ( right < clip.Left || left > clip.Right )
						continue;

					for ( int y = 0; y < height; y++ )
					{
						int top = this.GetRealYPixel( y ), bottom = this.GetRealYPixel( y + 1 );
						if ( bottom < clip.Top || top > clip.Bottom )
							continue;

						Rectangle cell = Rectangle.FromLTRB( left, top, right, bottom );
						Color color = Color.FromArgb( this.editImage[ x, y ] );

						if ( this.reversePixel[ x, y ] )
							color = Color.FromArgb( 255, 255 - color.R, 255 - color.G, 255 - color.B );
						else if ( this.darkRect.Contains( x, y ) )
							color = Color.FromArgb( 255, color.R / 2, color.G / 2, color.B / 2 );

						if ( color.A < 255 )
							g.FillRectangle( transparent, cell );

						if ( color.A > 0 )
						{
							brush.Color = color;
							g.FillRectangle( brush, cell );
						}
					}
				}
			}

			if ( this.drawPixelGrid && mag >= 3 )
			{
				using ( Pen light = new Pen( Color.LightGray ) )
				using ( Pen dark = new Pen( Color.DimGray ) )
				{
					for ( int x = 0; x <= width; x++ )
					{
						Pen pen = this.darkGridLineSpacing > 0 && 0 == x % this.darkGridLineSpacing ? dark : light;
						g.DrawLine( pen, this.GetRealXPixel( x ), this.GetRealYPixel( 0 ), this.GetRealXPixel( x ), this.GetRealYPixel( height ) );
					}

					for ( int y = 0; y <= height; y++ )
					{
						Pen pen = this.darkGridLineSpacing > 0 && 0 == y % this.darkGridLineSpacing ? dark : light;
						g.DrawLine( pen, this.GetRealXPixel( 0 ), this.GetRealYPixel( y ), this.GetRealXPixel( width ), this.GetRealYPixel( y ) );
					}
				}
			}
		}

		#endregion Painting

		#region Dispose

		/// <summary>Disposes the font and the states' cursors.</summary>
		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				foreach ( EditStateBase state in this.states.Values )
				{
					if ( state is DrawPointState ) ( (DrawPointState)state ).Dispose( );
					else if ( state is DrawAirbrushState ) ( (DrawAirbrushState)state ).Dispose( );
					else if ( state is ColorSelectState ) ( (ColorSelectState)state ).Dispose( );
				}

				this.states.Clear( );
				this.drawingFont.Dispose( );
			}

			base.Dispose( disposing );
		}

		#endregion Dispose

		#region MagnifiedView

		// The double buffered panel the magnified image is shown in.
		private sealed class MagnifiedView : Panel
		{
			private UltraImageEditor owner;

			internal MagnifiedView( UltraImageEditor owner )
			{
				this.owner = owner;
				this.DoubleBuffered = true;
				this.ResizeRedraw = true;
				this.BackColor = SystemColors.AppWorkspace;

				this.MouseDown += new MouseEventHandler( owner.OnViewMouseDown );
				this.MouseMove += new MouseEventHandler( owner.OnViewMouseMove );
				this.MouseUp += new MouseEventHandler( owner.OnViewMouseUp );
				this.MouseLeave += new EventHandler( owner.OnViewMouseLeave );
			}

			protected override void OnPaint( PaintEventArgs e )
			{
				base.OnPaint( e );
				this.owner.PaintView( e.Graphics, e.ClipRectangle );
			}
		}

		#endregion MagnifiedView
	}
}
