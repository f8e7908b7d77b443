/*
 * Makes a single child control scrollable by sliding it along one axis inside this control's
 * client area. Setting Position or Orientation requests a layout. OnLayout clamps the pixel
 * offset, stores the largest allowed offset, centres the child on the other axis and moves it.
 * Adding the child records it as ControlToScroll, and removing it clears that and resets the
 * offset to zero. Internal events tell listeners when the offset, orientation, child or maximum
 * changes. Painting draws the parent underneath so the area looks transparent.
 */
#region Using directives

using System;
using System.Drawing;
using System.ComponentModel;
using System.Security.Permissions;
using System.Windows.Forms;

using Orientation = System.Windows.Forms.Orientation;

#endregion Using directives 

namespace Infragistics.Win.Pager
{
    /// <summary>
    /// Control that serves as the scrollable content area in the UltraPager. Used internally only
    /// not designed to be used at design time.
    /// </summary>
	[ToolboxItem( false )]
    [Designer( "Infragistics.Win.UltraWinToolbars.UltraPagerContentControlDesigner, Pelvalio.Win.v10.2.Design, Version=10.2.20102.2117, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb" )]
	public class UltraPagerContentControl : Control, ISupportInitialize
	{
		#region Constants

		/// <summary>
		/// Layout scrolls along the vertical axis unless Orientation is changed.
		/// </summary>
		private const Orientation OrientationDefault = Orientation.Vertical;
		private const int PositionDefault = 0;

		#endregion Constants

		#region Private Members

		/// <summary>
		/// Offset in pixels along the scrolling axis; OnLayout clamps it to the range 0 to
		/// maxScrollPosition.
		/// </summary>
		private Orientation	orientation		= OrientationDefault;
		private int				position = PositionDefault;
		private Control		controlToScroll = null;
		/// <summary>
		/// Largest offset found by the last layout pass; it is not reset when the child is removed,
		/// so the MaxScrollPosition getter guards it.
		/// </summary>
		private int				maxScrollPosition = 0;

		#endregion Private Members

		#region Events
		/// <summary>
		/// Raised only when the stored value actually changes; each handler receives
		/// EventArgs.Empty.
		/// </summary>
		internal event EventHandler PositionChanged;
		internal event EventHandler OrientationChanged;
		internal event EventHandler ControlToScrollChanged;
		internal event EventHandler MaxScrollPositionChanged;
		#endregion Events

		#region Constructor

		/// <summary>
		/// Creates an instance of an UltraPagerContentControl
		/// </summary>
		public UltraPagerContentControl()
		{
			// Double buffering and painting everything during WM_PAINT reduce flicker while the
			// child moves, and ResizeRedraw repaints the background after a resize.
			ControlStyles controlStyles	=	ControlStyles.ContainerControl | 
				ControlStyles.UserPaint | 
				ControlStyles.ResizeRedraw | 
				ControlStyles.SupportsTransparentBackColor | 
				ControlStyles.AllPaintingInWmPaint | 
				ControlStyles.DoubleBuffer;

			SetStyle(controlStyles, true);

			// The control is not selectable, so it does not take focus away from the child it
			// hosts.
			this.SetStyle( ControlStyles.Selectable, false );
		}

		#endregion Constructor

		#region Properties

		#region Public

		/// <summary>
		/// Gets/Sets the number of pixels that the control is scrolled
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		[Browsable( false )]
		internal int Position
		{
			get { return this.position; }
			// Setting a new value triggers a layout pass that may clamp it again; setting the
			// current value does nothing.
			set
			{
				if ( value == this.position )
				{
					return;
				}

				this.position = value;

				this.PerformLayout( );
				this.OnPositionChanged( EventArgs.Empty );
			}
		}

		/// <summary>
		/// Gets/Sets the orientation of the UltraPager Scroll Bar
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		internal Orientation Orientation
		{
			get { return this.orientation; }
			set
			{
				if ( value == this.orientation )
				{
					return;
				}

				this.orientation = value;

				this.PerformLayout( );
				this.OnOrientationChanged( EventArgs.Empty );
			}
		}

		/// <summary>
		/// Gets the maximum number of pixels that the control can be scrolled
		/// </summary>
		public int MaxScrollPosition
		{
			// Reports 0 when there is no child, because the stored maximum may be left over from a
			// child that was removed.
			get { return ( !this.HasChildren ? 0 : this.maxScrollPosition ); }
		}

		/// <summary>
		/// Gets the control to scroll
		/// </summary>
		internal Control ControlToScroll
		{
			get { return this.controlToScroll; }
		}

		#endregion Public

		#endregion Properties

		#region Methods

		#region Private

		/// <summary>
		/// Paints the transparent background of the scroll control
		/// </summary>
		/// <param name="g"></param>
		/// <param name="clipRectangle"></param>
		private void PaintTransparentBackground( Graphics g, Rectangle clipRectangle )
		{
			// The saved transform is restored after each parent call, so the two translations
			// never add up.
			System.Drawing.Drawing2D.Matrix oldTransform = g.Transform;

			Rectangle translatedClipRectangle = clipRectangle;

			// The clip rectangle is moved into the parent's coordinates by adding this control's
			// offset within the parent.
			translatedClipRectangle.X += this.Left;
			translatedClipRectangle.Y += this.Top;

			PaintEventArgs args = new PaintEventArgs( g, translatedClipRectangle );

			// Shifting the origin by -Left, -Top makes the parent's drawing at its own coordinates
			// line up with this control's surface.
			g.TranslateTransform( -this.Left, -this.Top, System.Drawing.Drawing2D.MatrixOrder.Append );

			this.InvokePaintBackground( this.Parent, args );

			g.Transform = oldTransform;

			g.TranslateTransform( -this.Left, -this.Top, System.Drawing.Drawing2D.MatrixOrder.Append );

			this.InvokePaint( this.Parent, args );

			g.Transform = oldTransform;
			oldTransform.Dispose();
		}

		#endregion Private

		#region Internal	

		/// <summary>
		/// Returns the maximum the ScrollControl can be scrolled
		/// </summary>
		/// <param name="control"></param>
		/// <returns></returns>
		internal int GetMaxScrollPosition( Control control )
		{
			if ( control == null )
			{
				return 0;
			}

			// For example, a horizontal pager with a 300-pixel-wide control and a 120-pixel client
			// width gives 180; a control narrower than the client gives 0.
			bool	isVertical	= this.Orientation == Orientation.Vertical;
			int		size			= isVertical ? control.Height : control.Width;

			if ( isVertical )
			{
                return Math.Max(0, size - this.ClientSize.Height);
			}
			else
			{
				return Math.Max(0, size - this.ClientSize.Width);
			}
		}

		/// <summary>
		/// Sets the control to scroll
		/// </summary>
		/// <param name="ctrl"></param>
		private void SetControlToScroll( Control ctrl )
		{
			if ( this.controlToScroll == ctrl )
			{
				return;
			}

			this.controlToScroll = ctrl;

			this.OnControlToScrollChanged( EventArgs.Empty );
		}

		/// <summary>
		/// Sets the max scroll position
		/// </summary>
		/// <param name="maxScrollPosition"></param>
		private void SetMaxScrollPosition( int maxScrollPosition )
		{
			// A negative value, meaning the child is smaller than the client area, is stored as 0.
			maxScrollPosition = Math.Max(0, maxScrollPosition);

			if ( maxScrollPosition == this.maxScrollPosition )
			{
				return;
			}

			this.maxScrollPosition = maxScrollPosition;

			this.OnMaxScrollPositionChanged( EventArgs.Empty );
		}


		#region Events

		internal void OnPositionChanged( EventArgs e )
		{
			if ( this.PositionChanged != null )
			{
				this.PositionChanged( this, EventArgs.Empty );
			}
		}

		internal void OnOrientationChanged( EventArgs e )
		{
			if ( this.OrientationChanged != null )
			{
				this.OrientationChanged( this, EventArgs.Empty );
			}
		}

		internal void OnControlToScrollChanged( EventArgs e )
		{
			if ( this.ControlToScrollChanged != null )
			{
				this.ControlToScrollChanged( this, EventArgs.Empty );
			}
		}

		internal void OnMaxScrollPositionChanged( EventArgs e )
		{
			if ( this.MaxScrollPositionChanged != null )
			{
				this.MaxScrollPositionChanged( this, EventArgs.Empty );
			}
		}

		#endregion Events

		#endregion Internal

		#endregion Methods

		#region Overrides
        /// <summary>
        /// Overrides <see cref="Control.CreateControlsInstance"/>
        /// </summary>
        /// <returns></returns>
		protected override System.Windows.Forms.Control.ControlCollection CreateControlsInstance(  )
		{
			// Replacing the collection limits this control to one child.
			return new UltraPagerContentControlCollection( this );
		}

        /// <summary>
        /// Overrides <see cref="Control.OnControlAdded"/>
        /// </summary>
        /// <param name="e"></param>
		protected override void OnControlAdded( ControlEventArgs e )
		{
			// The new child is recorded before the base class raises ControlAdded.
			this.SetControlToScroll( e.Control );
			base.OnControlAdded( e );
		}

        /// <summary>
        /// Overrides <see cref="Control.OnControlRemoved"/>
        /// </summary>
        /// <param name="e"></param>
		protected override void OnControlRemoved( ControlEventArgs e )
		{
			this.SetControlToScroll( null );
			// Resetting the offset also triggers a layout pass through the Position setter.
			this.Position = PositionDefault;

			base.OnControlRemoved( e );
		}

        /// <summary>
        /// Overrides <see cref="Control.OnLayout"/>
        /// </summary>
        /// <param name="e"></param>
		protected override void OnLayout( LayoutEventArgs e )
		{
			// Layout runs only when there is a child and a window handle exists.
			if ( this.HasChildren && this.IsHandleCreated )
			{
				Control control = this.ControlToScroll;
				if ( control == null  &&  !this.HasChildren )
					return;
				
				// The first child is used because the collection allows only one.
				control = this.Controls[0];

                bool isVertical = this.Orientation == Orientation.Vertical;

                Size clientSize = this.ClientSize;

                Size controlSize = control.Size;

				// Despite its name, this holds the child's extent along the scrolling axis.
				int controlHeight = isVertical ? controlSize.Height : controlSize.Width;

				Rectangle bounds = new Rectangle( Point.Empty, controlSize );
                
                if ( isVertical )
				{
					this.SetMaxScrollPosition( controlHeight - clientSize.Height );
					// Worked example: with a child 500 high, a client 200 high and a position of
					// 400, the maximum is 300, and bounds.Y becomes -min(400, 300) = -300.
					bounds.Y = -Math.Max( 0, Math.Min( this.position, controlHeight - clientSize.Height ) );
				}
				else
				{
					this.SetMaxScrollPosition( controlHeight - clientSize.Width );
					bounds.X = -Math.Max( 0, Math.Min( this.position, controlHeight - clientSize.Width ) );
				}
                
                if ( isVertical )
				{
					// The child is centred on the axis that does not scroll, within
					// DisplayRectangle.
					DrawUtility.AdjustHAlign( HAlign.Center, ref bounds, this.DisplayRectangle );
				}
				else
				{
					DrawUtility.AdjustVAlign( VAlign.Middle, ref bounds, this.DisplayRectangle );
				}

                if ( isVertical )
				{
					// The clamped offset is written back, so a position beyond the end becomes the
					// maximum (300 in the example). The setter ignores it if the value is
					// unchanged.
					this.Position = Math.Max( 0, -bounds.Y );
				}
				else
				{
					this.Position = Math.Max(0, -bounds.X);
				}

				control.Location = bounds.Location;

				// A child that was added without being recorded is picked up here.
				if ( this.ControlToScroll == null )
				{
					this.SetControlToScroll( control );
				}
			}

			base.OnLayout( e );
		}


        /// <summary>
        /// Overrides <see cref="Control.OnPaint"/>
        /// </summary>
        /// <param name="e"></param>
		protected override void OnPaint( PaintEventArgs e )
		{
			// The parent is painted first, then the base paint runs on top of it.
			this.PaintTransparentBackground( e.Graphics, e.ClipRectangle );
			base.OnPaint( e );
		}

        /// <summary>
        /// Overrides <see cref="Control.Dispose"/>
        /// </summary>
        /// <param name="disposing"></param>
		protected override void Dispose( bool disposing )
		{
			base.Dispose( disposing );
		}

		#endregion Overrides

		#region ISupportInitialize Members
		void ISupportInitialize.BeginInit()
		{
		}

		/// <summary>
		/// BeginInit does nothing; EndInit requests one layout once initialization is complete.
		/// </summary>
		void ISupportInitialize.EndInit()
		{
			this.PerformLayout();
		}
		#endregion

		#region UltraPagerContentControlCollection
        [System.Runtime.InteropServices.ComVisible( false )]
        private class UltraPagerContentControlCollection : ControlCollection
        {
            public UltraPagerContentControlCollection(UltraPagerContentControl owner) : base((Control)owner)
            {
            }
            
            public override void Add(Control value)
            {
                // A second Add throws an ArgumentException, so Controls[0] is always the only
                // child.
                if (this.Count > 0)
                {
                    throw new System.ArgumentException("Only 1 control can be contained.");
                }

                base.Add(value);
            }

            public override void Remove(Control value)
            {
                base.Remove(value);
            }

        }
		#endregion UltraPagerContentControlCollection
	}
}
