#region Using directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.AppStyling;

#endregion // Using directives

namespace Infragistics.Win.UltraWinScrollBar
{
	/// <summary>
	/// A scroll bar control. The scrolling itself is done by its <see cref="ScrollBarInfo"/>, which the control
	/// shows through an <see cref="UltraScrollBarControlUIElement"/>.
	/// </summary>
	[ToolboxBitmap(typeof(UltraControlBase), "ToolboxBitmaps.CLR2.UltraScrollBar.bmp")]
	[DefaultProperty("Value")]
	[DefaultEvent("ValueChanged")]
	public class UltraScrollBar : UltraControlBase
	{
		#region Member Variables

		private ScrollBarInfo scrollBarInfo;
		private AppearancesCollection appearances;
		private UltraScrollBarControlUIElement controlUIElement;
		private ScrollBarKeyActionMappings keyActionMappings;
		private UltraScrollBarEventManager eventManager;
		private ScrollContextMenu scrollContextMenu;
		private Size nonAutoSize;

		private EventHandler valueChanged;
		private ScrollEventHandler scroll;

		#endregion // Member Variables

		#region Constructor

		/// <summary>
		/// Creates a horizontal scroll bar.
		/// </summary>
		public UltraScrollBar( )
		{
			this.SetStyle( ControlStyles.ResizeRedraw, true );
			this.SetStyle( ControlStyles.UserPaint, true );
			this.SetStyle( ControlStyles.AllPaintingInWmPaint, true );
			this.SetStyle( ControlStyles.OptimizedDoubleBuffer, true );

			this.scrollBarInfo = new ScrollBarInfo( this, Orientation.Horizontal, this.Appearances );
			this.scrollBarInfo.ValueChanged += new EventHandler( this.OnScrollBarInfoValueChanged );
			this.scrollBarInfo.Scroll += new ScrollEventHandler( this.OnScrollBarInfoScroll );
			this.scrollBarInfo.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.OnScrollBarInfoPropChanged );

			this.nonAutoSize = this.DefaultSize;
		}

		#endregion // Constructor

		#region Base Class Overrides

		/// <summary>
		/// Returns the main element of the control.
		/// </summary>
		protected override ControlUIElementBase ControlUIElement
		{
			get
			{
				if ( null == this.controlUIElement || this.controlUIElement.Disposed )
					this.controlUIElement = new UltraScrollBarControlUIElement( this );

				return this.controlUIElement;
			}
		}

		/// <summary>
		/// Creates the component role of the control.
		/// </summary>
		protected override ComponentRole CreateComponentRole( )
		{
			return new UltraControlRole( this, "UltraScrollBar" );
		}

		/// <summary>
		/// Returns the default size: the width of a scroll bar and the height of an arrow button.
		/// </summary>
		protected override Size DefaultSize
		{
			get { return new Size( 100, SystemInformation.HorizontalScrollBarHeight ); }
		}

		/// <summary>
		/// Shows the scroll context menu on a right click.
		/// </summary>
		protected override void OnMouseUp( MouseEventArgs e )
		{
			base.OnMouseUp( e );

			if ( MouseButtons.Right == e.Button && !this.DesignMode )
			{
				if ( null == this.scrollContextMenu )
					this.scrollContextMenu = new ScrollContextMenu( this );

				this.scrollContextMenu.Show( this, e.Location );
			}
		}

		/// <summary>
		/// Releases the scroll bar info, the appearances and the context menu.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				if ( null != this.controlUIElement )
				{
					this.controlUIElement.Dispose( );
					this.controlUIElement = null;
				}

				if ( null != this.scrollBarInfo )
				{
					this.scrollBarInfo.ValueChanged -= new EventHandler( this.OnScrollBarInfoValueChanged );
					this.scrollBarInfo.Scroll -= new ScrollEventHandler( this.OnScrollBarInfoScroll );
					this.scrollBarInfo.SubObjectPropChanged -= new SubObjectPropChangeEventHandler( this.OnScrollBarInfoPropChanged );
					this.scrollBarInfo.Dispose( );
					this.scrollBarInfo = null;
				}

				if ( null != this.scrollContextMenu )
				{
					this.scrollContextMenu.Dispose( );
					this.scrollContextMenu = null;
				}

				if ( null != this.appearances )
				{
					this.appearances.Dispose( );
					this.appearances = null;
				}
			}

			base.Dispose( disposing );
		}

		#endregion // Base Class Overrides

		#region Properties

		/// <summary>
		/// Returns the object that does the scrolling and holds the settings of the scroll bar.
		/// </summary>
		[LocalizedDescription("LD_UltraScrollBar_P_ScrollBarInfo")]
		[LocalizedCategory("LC_Behavior")]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public ScrollBarInfo ScrollBarInfo
		{
			get { return this.scrollBarInfo; }
		}

		/// <summary>
		/// Returns the appearances the appearances of the scroll bar may refer to.
		/// </summary>
		[LocalizedDescription("LD_UltraScrollBar_P_Appearances")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public AppearancesCollection Appearances
		{
			get
			{
				if ( null == this.appearances )
					this.appearances = new AppearancesCollection( (IImageListProvider)null );

				return this.appearances;
			}
		}

		/// <summary>
		/// Gets or sets the appearance of the scroll bar.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public AppearanceBase Appearance
		{
			get { return this.scrollBarInfo.ScrollBarLook.Appearance; }
			set { this.scrollBarInfo.ScrollBarLook.Appearance = value; }
		}

		/// <summary>Gets or sets the smallest value.</summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public int Minimum
		{
			get { return this.scrollBarInfo.Minimum; }
			set { this.scrollBarInfo.Minimum = value; }
		}

		/// <summary>Gets or sets the largest value.</summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public int Maximum
		{
			get { return this.scrollBarInfo.Maximum; }
			set { this.scrollBarInfo.Maximum = value; }
		}

		/// <summary>Gets or sets the position of the thumb.</summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public int Value
		{
			get { return this.scrollBarInfo.Value; }
			set { this.scrollBarInfo.Value = value; }
		}

		/// <summary>Gets or sets the amount a click on the track scrolls.</summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public int LargeChange
		{
			get { return this.scrollBarInfo.LargeChange; }
			set { this.scrollBarInfo.LargeChange = value; }
		}

		/// <summary>Returns the largest value the thumb can be dragged to.</summary>
		[Browsable( false )]
		public int MaximumDragValue
		{
			get { return this.scrollBarInfo.MaximumDragValue; }
		}

		/// <summary>Gets or sets whether the scroll bar is horizontal or vertical.</summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public Orientation Orientation
		{
			get { return this.scrollBarInfo.Orientation; }
			set { this.scrollBarInfo.Orientation = value; }
		}

		/// <summary>
		/// Gets or sets the size of the control; setting it sizes the control.
		/// </summary>
		[LocalizedDescription("LD_UltraScrollBar_P_NonAutoSize")]
		[LocalizedCategory("LC_Layout")]
		public Size NonAutoSize
		{
			get { return this.nonAutoSize; }
			set
			{
				this.nonAutoSize = value;
				this.Size = value;
			}
		}

		/// <summary>
		/// Returns the mappings of keys to scroll bar actions.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public ScrollBarKeyActionMappings KeyActionMappings
		{
			get
			{
				if ( null == this.keyActionMappings )
					this.keyActionMappings = new ScrollBarKeyActionMappings( );

				return this.keyActionMappings;
			}
		}

		/// <summary>
		/// Returns the state of the scroll bar the key action mappings are checked against.
		/// </summary>
		[Browsable( false )]
		public ScrollBarState CurrentState
		{
			get
			{
				ScrollBarState state = Orientation.Vertical == this.Orientation ? ScrollBarState.Vertical : ScrollBarState.Horizontal;

				if ( this.scrollBarInfo.IsThumbInDrag )
					state |= ScrollBarState.ThumbDrag;

				return state;
			}
		}

		/// <summary>
		/// Returns the object that enables and disables the events of the control.
		/// </summary>
		[Browsable( false )]
		public UltraScrollBarEventManager EventManager
		{
			get
			{
				if ( null == this.eventManager )
					this.eventManager = new UltraScrollBarEventManager( this );

				return this.eventManager;
			}
		}

		#endregion // Properties

		#region Events

		/// <summary>
		/// Raised after the value of the scroll bar changed.
		/// </summary>
		[LocalizedDescription("LD_UltraScrollBar_E_ValueChanged")]
		public event EventHandler ValueChanged
		{
			add { this.valueChanged = (EventHandler)Delegate.Combine( this.valueChanged, value ); }
			remove { this.valueChanged = (EventHandler)Delegate.Remove( this.valueChanged, value ); }
		}

		/// <summary>
		/// Raised when the thumb is moved by the mouse or the keyboard.
		/// </summary>
		[LocalizedDescription("LD_UltraScrollBar_E_Scroll")]
		public event ScrollEventHandler Scroll
		{
			add { this.scroll = (ScrollEventHandler)Delegate.Combine( this.scroll, value ); }
			remove { this.scroll = (ScrollEventHandler)Delegate.Remove( this.scroll, value ); }
		}

		private void OnScrollBarInfoValueChanged( object sender, EventArgs e )
		{
			if ( null != this.valueChanged && this.EventManager.IsEnabled( UltraScrollBarEventIds.ValueChanged ) )
				this.valueChanged( this, e );
		}

		private void OnScrollBarInfoScroll( object sender, ScrollEventArgs e )
		{
			if ( null != this.scroll && this.EventManager.IsEnabled( UltraScrollBarEventIds.Scroll ) )
				this.scroll( this, e );
		}

		private void OnScrollBarInfoPropChanged( PropChangeInfo propChange )
		{
			ControlUIElementBase element = this.ControlUIElement;

			if ( null != element )
				element.DirtyChildElements( );
		}

		#endregion // Events

		#region Methods

		/// <summary>
		/// Sets the range and the changes of the scroll bar at once.
		/// </summary>
		public void Initialize( int minimum, int maximumDragValue, int smallChange, int largeChange )
		{
			this.scrollBarInfo.Initialize( minimum, maximumDragValue, smallChange, largeChange );
		}

		/// <summary>
		/// Performs a scroll bar action, as a key would.
		/// </summary>
		public bool PerformAction( ScrollBarAction actionCode )
		{
			return this.scrollBarInfo.PerformAction( actionCode );
		}

		internal bool InternalPerformKeyAction( ScrollBarAction actionCode, bool shift, bool control, bool fromContextMenu )
		{
			return this.scrollBarInfo.PerformAction( actionCode, !fromContextMenu );
		}

		/// <summary>
		/// Scrolls so that the thumb is centered at the point (in client coordinates) along the track.
		/// </summary>
		public void ScrollHere( Point point )
		{
			Rectangle track = this.ClientRectangle;
			UIElement trackElement = null != this.controlUIElement ? this.controlUIElement.GetDescendant( typeof( ScrollTrackUIElement ) ) : null;

			if ( null != trackElement )
				track = trackElement.Rect;

			Rectangle thumb = this.scrollBarInfo.ThumbRect;
			bool vertical = Orientation.Vertical == this.Orientation;

			int trackStart = vertical ? track.Top : track.Left;
			int trackLength = vertical ? track.Height : track.Width;
			int thumbLength = vertical ? thumb.Height : thumb.Width;
			int position = ( vertical ? point.Y : point.X ) - trackStart - thumbLength / 2;

			int minimum = this.scrollBarInfo.Minimum;
			int maximum = this.scrollBarInfo.MaximumDragValue;
			int span = trackLength - thumbLength;

			int value = span <= 0 ? minimum : minimum + (int)Math.Round( (double)position * ( maximum - minimum ) / span );
			value = Math.Max( minimum, Math.Min( maximum, value ) );

			this.scrollBarInfo.OnScrollHelper( ScrollEventType.ThumbPosition, value );
			this.scrollBarInfo.Value = value;
			this.scrollBarInfo.OnScrollHelper( ScrollEventType.EndScroll, value );
		}

		#endregion // Methods
	}
}
