using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

using Infragistics.Shared;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinGrid
{
	#region HeadersCollection

	/// <summary>
	/// An ordered list of headers, such as the column or group headers of a band in visible order.
	/// The band fills it and then makes it read-only.
	/// </summary>
	public class HeadersCollection : SubObjectsCollectionBase
	{
		#region Member Variables

		private bool readOnly;
		private int initialCapacity = 10;

		#endregion // Member Variables

		#region Constructors

		internal HeadersCollection()
		{
		}

		internal HeadersCollection( int capacity )
		{
			this.initialCapacity = Math.Max( 1, capacity );
		}

		#endregion // Constructors

		#region Base overrides

		/// <summary>
		/// True once the band has filled the list.
		/// </summary>
		public override bool IsReadOnly
		{
			get
			{
				return this.readOnly;
			}
		}

		/// <summary>
		/// The initial capacity of the list.
		/// </summary>
		protected override int InitialCapacity
		{
			get
			{
				return this.initialCapacity;
			}
		}

		#endregion // Base overrides

		#region Indexer

		/// <summary>
		/// Returns the header at the index.
		/// </summary>
		public HeaderBase this[int index]
		{
			get
			{
				return (HeaderBase)this.GetItem( index );
			}
		}

		#endregion // Indexer

		#region Internal list handling

		internal int Capacity
		{
			set
			{
				if ( value > this.List.Capacity )
					this.List.Capacity = value;
			}
		}

		internal void SetReadOnly( bool value )
		{
			this.readOnly = value;
		}

		internal int InternalAdd( HeaderBase header )
		{
			return base.InternalAdd( header );
		}

		internal void InternalInsert( int index, HeaderBase header )
		{
			base.InternalInsert( Math.Max( 0, Math.Min( index, this.Count ) ), header );
		}

		internal void InternalRemove( HeaderBase header )
		{
			base.InternalRemove( header );
		}

		internal new void InternalClear()
		{
			base.InternalClear();
		}

		internal void Sort( IComparer comparer )
		{
			this.List.Sort( comparer );
		}

		/// <summary>
		/// Swaps the positions of two headers of the list.
		/// </summary>
		internal void Swap( HeaderBase header1, HeaderBase header2 )
		{
			int index1 = this.IndexOf( header1 );
			int index2 = this.IndexOf( header2 );

			if ( index1 < 0 || index2 < 0 || index1 == index2 )
				return;

			this.List[index1] = header2;
			this.List[index2] = header1;
		}

		#endregion // Internal list handling

		#region First/LastVisibleHeader

		/// <summary>
		/// The first header that is not hidden.
		/// </summary>
		internal HeaderBase FirstVisibleHeader
		{
			get
			{
				for ( int i = 0; i < this.Count; i++ )
				{
					if ( !this[i].Hidden )
						return this[i];
				}
				return null;
			}
		}

		/// <summary>
		/// The last header that is not hidden.
		/// </summary>
		internal HeaderBase LastVisibleHeader
		{
			get
			{
				for ( int i = this.Count - 1; i >= 0; i-- )
				{
					if ( !this[i].Hidden )
						return this[i];
				}
				return null;
			}
		}

		#endregion // First/LastVisibleHeader

		#region HeadersAccessibleObject

		/// <summary>
		/// The accessible object of the column headers of a band (shown once above the band's rows, or
		/// above a row when the headers repeat).
		/// </summary>
		public class HeadersAccessibleObject : AccessibleObjectWrapper
		{
			private UltraGridBand band;
			private UltraGridRow row;
			private Hashtable headerAccessibleObjects;

			/// <summary>
			/// Creates the accessible object of the headers of the band.
			/// </summary>
			public HeadersAccessibleObject( UltraGridBand band )
			{
				if ( null == band )
					throw new ArgumentNullException( "band" );

				this.band = band;
			}

			/// <summary>
			/// Creates the accessible object of the headers shown above the row.
			/// </summary>
			public HeadersAccessibleObject( UltraGridRow row )
			{
				if ( null == row )
					throw new ArgumentNullException( "row" );

				this.row = row;
				this.band = row.Band;
			}

			/// <summary>
			/// The headers in the order they are displayed: the band header, then the group or column headers.
			/// </summary>
			internal HeadersCollection Headers
			{
				get
				{
					HeadersCollection headers = new HeadersCollection();

					if ( !this.band.Header.Hidden )
						headers.InternalAdd( this.band.Header );

					HeadersCollection ordered = this.band.UseRowLayoutResolved
						? this.band.LayoutOrderedVisibleColumnHeaders
						: this.band.OrderedHeaders;

					if ( null != ordered )
					{
						for ( int i = 0; i < ordered.Count; i++ )
						{
							if ( !ordered[i].Hidden )
								headers.InternalAdd( ordered[i] );
						}
					}

					return headers;
				}
			}

			/// <summary>
			/// The element showing the headers (the band's headers element, or the row's element when
			/// the headers are shown with the row).
			/// </summary>
			internal UIElement UIElement
			{
				get
				{
					UltraGridLayout layout = this.band.Layout;
					if ( null == layout || null == layout.UIElementInternal )
						return null;

					if ( null != this.row )
						return layout.UIElementInternal.GetDescendant( typeof( BandHeadersUIElement ), this.row );

					return layout.UIElementInternal.GetDescendant( typeof( BandHeadersUIElement ), this.band );
				}
			}

			/// <summary>
			/// Returns the accessible object of the header, creating it the first time.
			/// </summary>
			internal AccessibleObject GetAccessibleObjectFor( HeaderBase header )
			{
				if ( null == header )
					return null;

				if ( null == this.headerAccessibleObjects )
					this.headerAccessibleObjects = new Hashtable();

				AccessibleObject accessibleObject = this.headerAccessibleObjects[header] as AccessibleObject;
				if ( null != accessibleObject )
					return accessibleObject;

				AccessibleObjectWrapper wrapper;
				if ( header is ColumnHeader )
					wrapper = new ColumnHeader.ColumnHeaderAccessibleObject( (ColumnHeader)header, this );
				else if ( header is GroupHeader )
					wrapper = new GroupHeader.GroupHeaderAccessibleObject( (GroupHeader)header, this );
				else
					wrapper = new BandHeader.BandHeaderAccessibleObject( (BandHeader)header, this );

				accessibleObject = this.band.Layout.Grid.CreateAccessibilityInstance( wrapper );
				this.headerAccessibleObjects[header] = accessibleObject;
				return accessibleObject;
			}

			/// <summary>
			/// The grid control.
			/// </summary>
			protected override Control GetMarshallingControl()
			{
				return null != this.band.Layout ? this.band.Layout.Grid : null;
			}

			/// <summary>
			/// Returns the accessible object of the header at the index.
			/// </summary>
			public override AccessibleObject GetChild( int index )
			{
				HeadersCollection headers = this.Headers;
				if ( index < 0 || index >= headers.Count )
					return null;

				return this.GetAccessibleObjectFor( headers[index] );
			}

			/// <summary>
			/// The number of displayed headers.
			/// </summary>
			public override int GetChildCount()
			{
				return this.Headers.Count;
			}

			/// <summary>
			/// The screen bounds of the headers.
			/// </summary>
			public override Rectangle Bounds
			{
				get
				{
					UIElement element = this.UIElement;
					if ( null == element || null == element.Control )
						return Rectangle.Empty;

					return element.Control.RectangleToScreen( element.ClipRect );
				}
			}

			/// <summary>
			/// The name of the headers.
			/// </summary>
			public override string Name
			{
				get
				{
					return SR.GetString( "AccessibleName_ColumnHeaders" );
				}
			}

			/// <summary>
			/// The accessible object of the row or of the grid.
			/// </summary>
			public override AccessibleObject Parent
			{
				get
				{
					if ( null != this.row )
						return this.row.AccessibilityObject;

					UltraGridBase grid = this.band.Layout.Grid;
					return null != grid ? grid.AccessibilityObject : null;
				}
			}

			/// <summary>
			/// Header row role.
			/// </summary>
			public override AccessibleRole Role
			{
				get
				{
					return AccessibleRole.Row;
				}
			}
		}

		#endregion // HeadersAccessibleObject
	}

	#endregion // HeadersCollection
}
