using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.Serialization;
using System.Windows.Forms;

using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win;
using Infragistics.Win.UltraWinScrollBar;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Base of the row and column scroll regions: the region's origin and extent in the data area, its
	/// scrollbar, whether it is hidden or fixed in size, and the clone a region is scrolled through.
	/// </summary>
	[Serializable]
	public abstract class ScrollRegionBase : SubObjectBase
	{
		#region Member Variables

		// Scrolling by blitting moves the pixels of the region; the scroll origin follows the number of
		// pixels moved so that dotted lines keep their phase (see PenOrigin).
		internal const int SCROLL_ORIGIN_BASE = 0;

		internal int cachedScrollOriginValue = SCROLL_ORIGIN_BASE;
		internal SubObjectsCollectionBase collectionValue;
		internal ScrollRegionBase clonedFromRegion;
		internal ScrollBarInfo scrollBarInfoValue;
		internal bool scrollbarRectSet;
		internal bool scrollbarPositionDirty;
		internal bool eventInterrupted;
		internal int extentLastResize = -1;
		internal ScrollEventType lastScrollType = ScrollEventType.EndScroll;

		private int origin;
		private int extent;
		private bool hidden;
		private SizingMode sizingMode = SizingMode.Free;
		private Scrollbar scrollbar = Scrollbar.ShowIfNeeded;
		private Rectangle scrollbarRect = Rectangle.Empty;

		#endregion // Member Variables

		#region Constructors

		/// <summary>
		/// Creates a region that is not yet part of a collection.
		/// </summary>
		protected ScrollRegionBase()
		{
		}

		internal ScrollRegionBase( SubObjectsCollectionBase collection )
		{
			this.collectionValue = collection;
		}

		/// <summary>
		/// Deserialization constructor.
		/// </summary>
		protected ScrollRegionBase( SerializationInfo info, StreamingContext context )
		{
			foreach ( SerializationEntry entry in info )
			{
				switch ( entry.Name )
				{
					case "Tag":
						this.DeserializeTag( entry );
						break;
					case "Extent":
						this.extent = (int)Utils.DeserializeProperty( entry, typeof( int ), this.extent );
						break;
					case "Hidden":
						this.hidden = (bool)Utils.DeserializeProperty( entry, typeof( bool ), this.hidden );
						break;
					case "SizingMode":
						this.sizingMode = (SizingMode)Utils.DeserializeProperty( entry, typeof( SizingMode ), this.sizingMode );
						break;
					case "Scrollbar":
						this.scrollbar = (Scrollbar)Utils.DeserializeProperty( entry, typeof( Scrollbar ), this.scrollbar );
						break;
				}
			}
		}

		/// <summary>
		/// Stores the settings of the region.
		/// </summary>
		internal void GetObjectData( SerializationInfo info, StreamingContext context )
		{
			this.SerializeTag( info );

			Utils.SerializeProperty( info, "Extent", this.extent );

			if ( this.hidden )
				Utils.SerializeProperty( info, "Hidden", this.hidden );
			if ( SizingMode.Free != this.sizingMode )
				Utils.SerializeProperty( info, "SizingMode", this.sizingMode );
			if ( Scrollbar.ShowIfNeeded != this.scrollbar )
				Utils.SerializeProperty( info, "Scrollbar", this.scrollbar );
		}

		#endregion // Constructors

		#region Layout

		/// <summary>
		/// The layout of the region's collection.
		/// </summary>
		[Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public UltraGridLayout Layout
		{
			get
			{
				RowScrollRegionsCollection rsrs = this.collectionValue as RowScrollRegionsCollection;
				if ( null != rsrs )
					return rsrs.Layout;

				ColScrollRegionsCollection csrs = this.collectionValue as ColScrollRegionsCollection;
				return null != csrs ? csrs.Layout : null;
			}
		}

		internal void InitCollection( SubObjectsCollectionBase collection )
		{
			this.collectionValue = collection;
		}

		#endregion // Layout

		#region Origin, Extent

		/// <summary>
		/// The position of the region in the data area (top for a row region, left for a column region).
		/// </summary>
		[Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public int Origin
		{
			get
			{
				return this.origin;
			}
			set
			{
				this.origin = value;
			}
		}

		/// <summary>
		/// The size of the region (height of a row region, width of a column region).
		/// </summary>
		public int Extent
		{
			get
			{
				return this.extent;
			}
			set
			{
				if ( value < 0 )
					throw new ArgumentOutOfRangeException( "Extent" );

				this.extent = value;
			}
		}

		/// <summary>
		/// Sets the origin and extent the data area gives the region.
		/// </summary>
		internal virtual void SetOriginAndExtent( int origin, int extent )
		{
			this.origin = origin;
			this.extent = Math.Max( 0, extent );
		}

		#endregion // Origin, Extent

		#region Hidden, SizingMode, Scrollbar

		/// <summary>
		/// Whether the region is hidden.
		/// </summary>
		public bool Hidden
		{
			get
			{
				return this.hidden;
			}
			set
			{
				if ( value != this.hidden )
				{
					this.hidden = value;

					if ( null != this.Layout )
						this.Layout.DirtyGridElement();

					this.NotifyPropChange( PropertyIds.Hidden );
				}
			}
		}

		/// <summary>
		/// Whether the user can resize the region.
		/// </summary>
		public SizingMode SizingMode
		{
			get
			{
				return this.sizingMode;
			}
			set
			{
				if ( value != this.sizingMode )
				{
					GridUtils.ValidateEnum( typeof( SizingMode ), value );
					this.sizingMode = value;
					this.NotifyPropChange( PropertyIds.SizingMode );
				}
			}
		}

		/// <summary>
		/// When the region shows its scrollbar.
		/// </summary>
		public Scrollbar Scrollbar
		{
			get
			{
				return this.scrollbar;
			}
			set
			{
				if ( value != this.scrollbar )
				{
					GridUtils.ValidateEnum( typeof( Scrollbar ), value );
					this.scrollbar = value;

					if ( null != this.Layout )
						this.Layout.DirtyGridElement();

					this.NotifyPropChange( PropertyIds.Scrollbar );
				}
			}
		}

		/// <summary>
		/// The region's scrollbar setting combined with the layout's Scrollbars setting.
		/// </summary>
		internal Scrollbar ScrollbarResolved
		{
			get
			{
				UltraGridLayout layout = this.Layout;
				if ( null == layout )
					return this.scrollbar;

				switch ( layout.Scrollbars )
				{
					case Scrollbars.None:
						return Scrollbar.Hide;
					case Scrollbars.Horizontal:
						return this.IsVerticalScrollbar ? Scrollbar.Hide : this.scrollbar;
					case Scrollbars.Vertical:
						return this.IsVerticalScrollbar ? this.scrollbar : Scrollbar.Hide;
					default:
						return this.scrollbar;
				}
			}
		}

		#endregion // Hidden, SizingMode, Scrollbar

		#region Clone

		internal bool IsClone
		{
			get
			{
				return null != this.clonedFromRegion;
			}
		}

		/// <summary>
		/// The region this one is a clone of.
		/// </summary>
		internal ScrollRegionBase ClonedFrom
		{
			get
			{
				return this.clonedFromRegion;
			}
		}

		#endregion // Clone

		#region Visible regions

		internal bool IsLastVisibleRegion
		{
			get
			{
				RowScrollRegionsCollection rsrs = this.collectionValue as RowScrollRegionsCollection;
				if ( null != rsrs )
					return rsrs.LastVisibleRegion == this;

				ColScrollRegionsCollection csrs = this.collectionValue as ColScrollRegionsCollection;
				return null != csrs && csrs.LastVisibleRegion == this;
			}
		}

		/// <summary>
		/// Whether the region is the active one of its kind.
		/// </summary>
		public abstract bool IsActiveScrollRegion { get; }

		/// <summary>
		/// The rectangle of the region in the grid.
		/// </summary>
		public abstract Rectangle Rect { get; }

		#endregion // Visible regions

		#region Scrollbar

		/// <summary>
		/// True for the vertical scrollbar of a row region.
		/// </summary>
		protected abstract bool IsVerticalScrollbar { get; }

		internal bool HasScrollBarInfo
		{
			get
			{
				return null != this.scrollBarInfoValue;
			}
		}

		/// <summary>
		/// The scrollbar of the region.
		/// </summary>
		internal ScrollBarInfo ScrollBarInfo
		{
			get
			{
				if ( null == this.scrollBarInfoValue )
				{
					UltraGridLayout layout = this.Layout;
					Control control = null != layout && null != layout.Grid ? layout.Grid.ControlForGridDisplay : null;

					this.scrollBarInfoValue = new ScrollBarInfo( control,
						this.IsVerticalScrollbar ? Orientation.Vertical : Orientation.Horizontal,
						null != layout ? layout.Appearances : null );

					if ( null != layout )
					{
						this.scrollBarInfoValue.PriorityScrolling = layout.PriorityScrolling;
						if ( null != layout.ScrollBarLook )
							this.scrollBarInfoValue.ScrollBarLook = layout.ScrollBarLook;
					}

					this.scrollBarInfoValue.Scroll += new ScrollEventHandler( this.OnScrollBarScroll );
					this.ResetScrollInfo();
				}

				return this.scrollBarInfoValue;
			}
		}

		private void OnScrollBarScroll( object sender, ScrollEventArgs e )
		{
			this.OnScroll( (ScrollBarInfo)sender, e.Type, true, true );
		}

		/// <summary>
		/// The rectangle of the scrollbar, empty when the scrollbar is not shown. Set by the data area.
		/// </summary>
		internal Rectangle ScrollbarRect
		{
			get
			{
				return this.scrollbarRect;
			}
			set
			{
				this.scrollbarRect = value;
				this.scrollbarRectSet = true;

				if ( this.scrollbarPositionDirty )
					this.PositionScrollbar( true );
			}
		}

		/// <summary>
		/// Shows or hides the scrollbar, bringing its range up to date first when asked.
		/// </summary>
		internal void ShowScrollbar( bool show, bool resetScrollInfo )
		{
			if ( show )
			{
				if ( resetScrollInfo )
					this.ResetScrollInfo();

				this.ScrollBarInfo.Show();
			}
			else if ( null != this.scrollBarInfoValue )
			{
				this.scrollBarInfoValue.Hide();
			}
		}

		/// <summary>
		/// The phase of dotted lines drawn in the region after it was scrolled by blitting.
		/// </summary>
		internal int PenOrigin
		{
			get
			{
				return ( this.cachedScrollOriginValue - SCROLL_ORIGIN_BASE ) % 2;
			}
		}

		/// <summary>
		/// Brings the range, position and enabled state of the scrollbar up to date.
		/// </summary>
		protected abstract void ResetScrollInfo();

		internal bool OnScroll( ScrollBarInfo scrollBar, ScrollEventType scrollType )
		{
			return this.OnScroll( scrollBar, scrollType, true, true );
		}

		internal abstract bool OnScroll( ScrollBarInfo scrollBar, ScrollEventType scrollType, bool exitEditMode, bool invalidateRegion );

		internal abstract void CheckIfSizeChanged();

		internal abstract bool WillScrollbarBeShown( ScrollbarVisibility assumeScrollbarsVisible );

		internal bool WillScrollbarBeShown()
		{
			return this.WillScrollbarBeShown( ScrollbarVisibility.Check );
		}

		internal abstract void PositionScrollbar( bool resetScrollInfo );

		#endregion // Scrollbar

		#region Invalidate

		/// <summary>
		/// Repaints the region.
		/// </summary>
		internal void Invalidate()
		{
			this.Invalidate( this.Rect );
		}

		/// <summary>
		/// Repaints part of the grid control.
		/// </summary>
		internal void Invalidate( Rectangle rect )
		{
			UltraGridLayout layout = this.Layout;
			UltraGridBase grid = null != layout ? layout.Grid : null;
			if ( null != grid && grid.IsHandleCreated )
				grid.ControlForGridDisplay.Invalidate( rect, false );
		}

		#endregion // Invalidate

		#region ShouldSerialize, Reset

		/// <summary>
		/// Returns true if any setting of the region differs from its default.
		/// </summary>
		public virtual bool ShouldSerialize()
		{
			return this.hidden || SizingMode.Free != this.sizingMode || Scrollbar.ShowIfNeeded != this.scrollbar || this.ShouldSerializeTag();
		}

		/// <summary>
		/// Resets the settings of the region.
		/// </summary>
		public virtual void Reset()
		{
			this.hidden = false;
			this.sizingMode = SizingMode.Free;
			this.scrollbar = Scrollbar.ShowIfNeeded;
			this.ResetTag();
		}

		#endregion // ShouldSerialize, Reset

		#region OnDispose

		/// <summary>
		/// Releases the scrollbar.
		/// </summary>
		protected override void OnDispose()
		{
			if ( null != this.scrollBarInfoValue )
			{
				this.scrollBarInfoValue.Scroll -= new ScrollEventHandler( this.OnScrollBarScroll );

				if ( !this.IsClone )
					this.scrollBarInfoValue.Dispose();

				this.scrollBarInfoValue = null;
			}

			base.OnDispose();
		}

		#endregion // OnDispose
	}
}
