namespace Infragistics.Win.UltraImageEditor
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;

	using System.Drawing.Drawing2D;

	/// <summary>
    /// Control wich represent background and foreground colors.
	/// </summary>
    [System.ComponentModel.ToolboxItem(false)]
    public class SelectedColorIndicator : Control
	{
		const int MinOverlap = 3;
		const int MinArrowExtent = 8;

		/// <summary>
		/// The minimum size of the space allotted to color boxes. MUST be sufficient for a simple black-bordered square with 1-pixel spacing around the colors.
		/// </summary>
		const int MinColorBoxBorderExtent = 8;

		const int InnerRectPadding = 4;

		Color selectedBackColor = Color.White;
		Color selectedForeColor = Color.Black;

		private int maximumBoxSize;
		
		private int maximumArrowExtent;

		private bool autoSize;

		/// <summary>
		/// Constructor of ColorIndicator.
		/// </summary>
		public SelectedColorIndicator()
		{
			this.SetStyle( ControlStyles.UserPaint | 
				ControlStyles.ResizeRedraw | 
				ControlStyles.UserMouse | 
				// Support transparent background color.
				// 
				ControlStyles.SupportsTransparentBackColor |
				ControlStyles.AllPaintingInWmPaint | 
				ControlStyles.OptimizedDoubleBuffer, true
				);

			this.autoSize = true;

			this.SetStyle( ControlStyles.Selectable, false );
		}

		#region SelectedBackColor

		/// <summary>
		/// Gets or sets the background color of the color indicator.
		/// </summary>
		[ DefaultValue( typeof( Color ), "White" ) ]
		public Color SelectedBackColor
		{
			get
			{
				return this.selectedBackColor;
			}
			set
			{
				if ( value == this.selectedBackColor )
					return;

				this.selectedBackColor = value;

				if ( this.IsHandleCreated )
					this.Invalidate( );

				this.OnSelectedBackColorChanged( EventArgs.Empty );
			}
		}

		#endregion // SelectedBackColor

		#region SelectedForeColor
        
		/// <summary>
		/// Gets or sets the foreground color of the color indicator.
		/// </summary>
		[ DefaultValue( typeof( Color ), "Black" ) ]
		public Color SelectedForeColor
		{
			get
			{
				return this.selectedForeColor;
			}
			set
			{
				if ( value == this.selectedForeColor )
					return;

				this.selectedForeColor = value;

				if ( this.IsHandleCreated )
					this.Invalidate( );

				this.OnSelectedForeColorChanged( EventArgs.Empty );
			}
		}

		#endregion // SelectedForeColor

		#region MaximumBoxSize

			/// <summary>
			/// Gets or sets the maximum height and width of the color boxes. 
			/// </summary>
			/// <remarks>
			/// <para class="body">
			/// This property represents the maximum height and width of the color boxes. 
			/// Color boxes represent the currently selected fore and back colors.
			/// </para>
			/// <para class="body">
			/// Set the value of this property to -1 for color boxes to get as large as possible
			/// or set it to 0 for auto size computation.
			/// </para>
			/// <para class="body">
			/// Note that for the largest box size possible, the <b>SelectedColorIndicator</b> should
			/// have equal width and height.
			/// </para>
			/// </remarks>
			/// <seealso cref="MaximumArrowExtent"/>
			[ DefaultValue( 0 ) ]
	public int MaximumBoxSize 
	{
		get
		{
			return this.maximumBoxSize;
		}
		set
		{
			if ( value == this.maximumBoxSize )
				return;

			this.maximumBoxSize = value;

			if ( this.IsHandleCreated )
				this.Invalidate( );
		}
	}

		#endregion // MaximumBoxSize

		#region MaximumArrowExtent
			/// <summary>
			/// Gets or sets the maximum extent of the arrow used for representing the swapping of the fore
			/// and the back colors. 
			/// </summary>
			/// <remarks>
			/// <para class="body">
			/// This property represents the swap arrow width and height. Set this property to 0
			/// for the size to be calculated automatically.
			/// </para>
			/// <para class="body">
			/// <i>MaximumArrowExtent</i> cannot be set to a value less than <b>MinArrowExtent</b>
			/// which is 8.
			/// </para>
			/// </remarks>
			/// <seealso cref="MaximumBoxSize"/>
			[ DefaultValue( 0 ) ]
	public int MaximumArrowExtent 
	{
		get
		{
			return this.maximumArrowExtent;
		}
		set
		{
			if ( value == this.maximumArrowExtent )
				return;

			if ( value != 0 && value < SelectedColorIndicator.MinArrowExtent )
				throw new ArgumentOutOfRangeException( );

			this.maximumArrowExtent = value;

			if ( this.IsHandleCreated )
				this.Invalidate( );
		}
	}

		#endregion // MaximumArrowExtent

		#region AutoSize
		/// <summary>
		/// Gets or sets whether the control keeps its width and height equal.
		/// </summary>
		[ DefaultValue( true ) ]
		[ Browsable( true ) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ) ]
		public override bool AutoSize 
		{
			get
			{
				return this.autoSize;
			}
			set
			{
				if ( value == this.autoSize )
					return;

				this.autoSize = value;

				if ( this.Created )
					this.SetBoundsCore( this.Left, this.Top, this.Width, this.Height, BoundsSpecified.Size );

				this.OnAutoSizeChanged( EventArgs.Empty );
			}
		}

		#endregion // AutoSize

		#region Private/Internal Properties

		private Rectangle ForeColorRect
		{
			get
			{
				Rectangle displayRect = this.InnerDisplayRect;
				Size colorBoxSize = this.ColorBoxSize;
				if ( colorBoxSize.IsEmpty )
					return Rectangle.Empty;

				Rectangle retRect = new Rectangle( displayRect.Location, colorBoxSize );
				
				// Make sure the color boxes don't overlap too much.
				// 
				if ( ( displayRect.Width / 2 + displayRect.Left ) > ( retRect.Right - SelectedColorIndicator.MinOverlap ) )
					retRect.X = displayRect.Width / 2 + displayRect.Left - ( colorBoxSize.Height - SelectedColorIndicator.MinOverlap );
				if ( ( displayRect.Height / 2 + displayRect.Top ) > ( retRect.Bottom - SelectedColorIndicator.MinOverlap ) )					
					retRect.Y = displayRect.Height / 2 + displayRect.Top - ( colorBoxSize.Height - SelectedColorIndicator.MinOverlap );

				return retRect;
			}
		}

		private Rectangle BackColorRect
		{
			get
			{
				Rectangle displayRect = this.InnerDisplayRect;
				Size colorBoxSize = this.ColorBoxSize;
				if ( colorBoxSize.IsEmpty )
					return Rectangle.Empty;

				Rectangle retRect = new Rectangle( displayRect.Location, colorBoxSize );
				DrawUtility.AdjustHAlign( HAlign.Right, ref retRect, displayRect );
				DrawUtility.AdjustVAlign( VAlign.Bottom, ref retRect, displayRect );

				// Make sure the color boxes don't overlap too much.
				// 
				if ( ( displayRect.Width / 2 + displayRect.Left ) < ( retRect.Left + SelectedColorIndicator.MinOverlap ) )
					retRect.X = displayRect.Width / 2 + displayRect.Left - SelectedColorIndicator.MinOverlap;
				if ( ( displayRect.Height / 2 + displayRect.Top ) < ( retRect.Top + SelectedColorIndicator.MinOverlap ) )					
					retRect.Y = displayRect.Height / 2 + displayRect.Top - SelectedColorIndicator.MinOverlap;

				return retRect;
			}
		}

		private Rectangle InnerDisplayRect
		{
			get
			{
				Rectangle displayRect = new Rectangle( Point.Empty, this.ClientSize );
				// Shrink the drawing rect by the padding.
				//
				displayRect.Inflate( -SelectedColorIndicator.InnerRectPadding, -SelectedColorIndicator.InnerRectPadding );
				return displayRect;
			}
		}

		// Honors the maximum box size.
		//
		private Size ColorBoxSize
		{
			get
			{
				Rectangle displayRect = this.InnerDisplayRect;

				// Height and the width of the color boxes show 70% of the height or the
				// width, whichever is less.
				//
				int width = (int)( displayRect.Width * 0.7f );
				int height = (int)( displayRect.Height * 0.7f );
				if ( height > width )
					height = width;
				else
					width = height;

				if ( width <= 0 )
					return Size.Empty;

				// If maximum size is specified them make sure it doesn't go beyond that.
				//
				if ( width > this.maximumBoxSize && this.maximumBoxSize > 0 )
				{
					int di2 = this.maximumBoxSize;
					width = di2;
					height = di2;
				}

				if ( width > (int)( displayRect.Width * 0.66f ) )
				{
					int extent = (int)(displayRect.Width * 0.66f);
					width = extent;
					height = extent;
				}

				if ( height > (int)( displayRect.Height * 0.66f ) )
				{
					int extent = (int)(displayRect.Height * 0.66f);
					height = extent;
					width = extent;
				}
				
				return new Size( width, height );
			}
		}

		private Rectangle ArrowRect
		{
			get
			{
				Rectangle foreColorRect = this.ForeColorRect;
				Rectangle backColorRect = this.BackColorRect;
				
				Rectangle arrowUseRect = new Rectangle( foreColorRect.Right, foreColorRect.Top - 4, 
					backColorRect.Right - foreColorRect.Right + 4, backColorRect.Top - foreColorRect.Top + 4 );
				
				int width = arrowUseRect.Width; 
				int height = arrowUseRect.Height;

				// If the width is more than height then set widht to be height first because
				// the arrow looks better when its square.
				//
				if ( width > height )
					width = height;

				const int DI_DefaultArrowSize = 13;
				
				// Arrow extent is going to be the minimum of the actual max size, max size specified, 
				// maximum fifty percent of min height/width and the available width of the arrow use rect.
				//
				int defaultArrowExtent;
				if ( 0 != this.maximumArrowExtent )
					defaultArrowExtent = this.maximumArrowExtent;
				else
					defaultArrowExtent = DI_DefaultArrowSize;

				int arrowExtent = Math.Min( Math.Min( defaultArrowExtent, arrowUseRect.Width ), 
					Math.Max( SelectedColorIndicator.MinArrowExtent, (int)( Math.Min( arrowUseRect.Width, arrowUseRect.Height ) / 1.5f ) ) );
				
				// This size must also not be more than the available size.
				//
				if ( width > arrowExtent )
				{
					height = width = arrowExtent;
				}

				if ( width < SelectedColorIndicator.MinArrowExtent )
					return Rectangle.Empty;

				Rectangle retRect = new Rectangle( arrowUseRect.Left, arrowUseRect.Bottom - height, width, height );

				DrawUtility.AdjustHAlign( HAlign.Center, ref retRect, arrowUseRect );
				DrawUtility.AdjustVAlign( VAlign.Middle, ref retRect, arrowUseRect );

				return retRect;
			}
		}

		#endregion Private/Internal Properties

		#region Events

		/// <summary>
		/// Event fired when the selected back color has been changed.
		/// </summary>
		public event System.EventHandler SelectedBackColorChanged;

		/// <summary>
		/// Event fired when the selected fore color has been changed.
		/// </summary>
		public event System.EventHandler SelectedForeColorChanged;
		
		/// <summary>
		/// Event fired when a switch colors is clicked.
		/// </summary>
		public event System.EventHandler ColorsSwitched;

		#endregion //Events
			
		#region On Event 

		/// <summary>
		/// Raises the <see cref="SelectedBackColorChanged"/> event.
		/// </summary>
		/// <param name="e">EventArgs</param>
		protected virtual void OnSelectedBackColorChanged( EventArgs e )
		{
			if ( null != this.SelectedBackColorChanged )
				this.SelectedBackColorChanged( this, e );
		}

		/// <summary>
		/// Raises the <see cref="SelectedForeColorChanged"/> event.
		/// </summary>
		/// <param name="e">EventArgs</param>
		protected virtual void OnSelectedForeColorChanged( EventArgs e )
		{
			if ( null != this.SelectedForeColorChanged )
				this.SelectedForeColorChanged( this, e );
		}

		/// <summary>
		/// Raises the <see cref="ColorsSwitched"/> event.
		/// </summary>
		/// <param name="e">EventArgs</param>
		protected virtual void OnColorsSwitched( EventArgs e )
		{
			if ( null != this.ColorsSwitched )
				this.ColorsSwitched( this, e );
		}

		#endregion //On Event

		#region On Paint

		/// <summary>
		/// Overridden. Paints the control.
		/// </summary>
		/// <param name="e">PaintEventArgs object carrying event information.</param>
		protected override void OnPaint(PaintEventArgs e)
		{
			// Draw back color.
			//
			this.DrawColorBox( e.Graphics, e.ClipRectangle, false );
			// Draw fore color.
			//
			this.DrawColorBox( e.Graphics, e.ClipRectangle, true );
			// Draw switch arrow.
			//
			this.DrawSwitchArrow( e.Graphics, e.ClipRectangle );

			base.OnPaint(e);
		}

		#endregion // OnPaint

		#region SetBoundsCore
		
		/// <summary>
		/// Overriden. Performs actual setting of the bounds of the control.
		/// </summary>
		/// <param name="left">Left-most part of the control.</param>
		/// <param name="top">Topmost part of the control.</param>
		/// <param name="width">Overall width of the control.</param>
		/// <param name="height">Overall Height of the control.</param>
		/// <param name="specified">One of the enumeration BoundsSpecified.</param>
		protected override void SetBoundsCore(int left, int top, int width, int height, BoundsSpecified specified)
		{
			if( this.Created && this.AutoSize &&
				// if either width or height are going to change then set both to max.
				//
				(BoundsSpecified.None != (specified & BoundsSpecified.Size ) ) &&
				// if untouched, do nothing
				//
				(height != width) )
			{
				int newSize = Math.Max(width, height);
				height = width = newSize;
			}
			base.SetBoundsCore(left, top, width, height, specified);
		}	

		#endregion // SetBoundsCore
		
		#region OnMouseDown

		/// <summary>
		/// Overriden. Handles the mouse down event.
		/// </summary>
		/// <param name="e">The mouse event parameters which identify mouse buttons and locations.</param>
		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown (e);
			this.ProcessMouseDown( e );
		}

		#endregion // OnMouseDown

		#region OnCreateControl

		/// <summary>
		/// Overriden. Performs the work of setting up the specified control display.
		/// </summary>
		protected override void OnCreateControl() 
		{
			if ( this.AutoSize )
			{
				// This will set the size.
				//
				this.SetBoundsCore( this.Left, this.Top, this.Width, this.Height, BoundsSpecified.Size );
			}

			base.OnCreateControl();
		}

		#endregion // OnCreateControl

		#region Paint Helpers

		private void DrawColorBox( Graphics g, Rectangle clipRect, bool foreColor )
		{
			Rectangle rect = foreColor ? this.ForeColorRect : this.BackColorRect;

			if ( rect.IsEmpty )
				return;

			// If clipRect does not intersect the rect then return
			//
			if ( ! rect.IntersectsWith( clipRect ) )
				return;

			if ( rect.Width > SelectedColorIndicator.MinColorBoxBorderExtent )
			{
				g.DrawRectangle( System.Drawing.Pens.Black, rect.X, rect.Y, rect.Width - 1, rect.Height - 1 );

				rect.Inflate( -1, -1 );
				g.DrawRectangle( System.Drawing.Pens.White, rect.X, rect.Y, rect.Width - 1, rect.Height - 1 );
				rect.Inflate( -1, -1 );
			}
            

			Color color = foreColor ? this.SelectedForeColor : this.SelectedBackColor;
			if ( color.IsEmpty )
				return;
			
			// if transparent then draw grid style.
			//
			if ( 0 == color.A )
			{
				using ( Brush brush = new HatchBrush(  System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal, System.Drawing.Color.Green, System.Drawing.Color.White ) )
				{
					g.FillRectangle( brush, rect );
				}
			}
			else
			{
				// Fill the box with the color.
				//
				using ( Brush brush = new SolidBrush( color ) )
				{
					g.FillRectangle( brush, rect );
				}
			}
		}

		private void DrawSwitchArrow( Graphics g, Rectangle clipRect )
		{
			// bail if smaller than min size
			Rectangle rect = this.ArrowRect;
			if ( rect.IsEmpty || rect.Width < SelectedColorIndicator.MinArrowExtent )
				return;

			// If clipRect does not intersect the rect then return
			//
			if ( ! rect.IntersectsWith( clipRect ) )
				return;

			int arrowSize = rect.Width - 5;

			int xOffset = 2;
			int yOffset = 2;

			float sizeF = 1.5f;

			Pen p = new Pen( Brushes.Black, 1 );

			CustomLineCap arrow = new AdjustableArrowCap( 3.0f, sizeF, true );
			CustomLineCap arrow2 = new AdjustableArrowCap( 2.5f, 1.5f, true );

			int startX = rect.X;
			int startY = rect.Y + yOffset;

			int endX = startX + arrowSize + xOffset;
			int endY = startY + yOffset;


			p.StartCap = LineCap.Custom;
			p.CustomStartCap = arrow;

			g.DrawLine( p, new Point( startX, startY ), new Point( startX + arrowSize, startY ) );
			g.DrawLine( System.Drawing.Pens.Black, new Point( startX + arrowSize, startY ), new Point( endX, endY ) );

			p.StartCap = LineCap.Flat;
			p.EndCap = LineCap.Custom;
			p.CustomEndCap = arrow2;
			g.DrawLine( p, new Point( endX, endY ), new Point( endX, endY + arrowSize ) );

			arrow.Dispose();
			arrow2.Dispose();
			p.Dispose();
		}


		#endregion // Paint Helpers

		#region Mouse Helpers

		private void ProcessMouseDown( MouseEventArgs e )
		{
			Rectangle rect = this.ForeColorRect;

			Color clr;
			// Show custom color box if clicked fore color box.
			//
			if ( rect.Contains( e.X, e.Y ) )
			{
				this.ShowCustomColorBox( true );
				return;
			}
			else
			{
				rect = this.BackColorRect;
                
				// Show custom color box if clicked back color box.
				//
				if ( rect.Contains( e.X, e.Y ) )
				{
					this.ShowCustomColorBox( false );
					return;
				}
				
				// Switch fore and back color if clicked on arrow.
				//
				rect = this.ArrowRect;
                if ( rect.Contains( e.X, e.Y ) )
				{
					clr = this.selectedBackColor;
					this.SelectedBackColor = this.selectedForeColor;
					this.SelectedForeColor = clr;
					this.Invalidate();
					this.OnColorsSwitched( e );
				}
			}
		}


		private void ShowCustomColorBox( bool foreColor )
		{
			using ( ColorChooser colorBox = new ColorChooser() ) 
			{
                
				colorBox.Color = foreColor ?  this.SelectedForeColor : this.SelectedBackColor;
                
				if ( colorBox.ShowDialog( this ) == DialogResult.OK )
				{
					if ( foreColor )
						this.SelectedForeColor = colorBox.Color;
					else
						this.SelectedBackColor = colorBox.Color;
				}
			}
		}
		#endregion //Mouse Helpers	

	}
}
