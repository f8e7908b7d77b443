using System;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// A control that lists the columns of a band of another grid (the source grid) with a check box each:
	/// checking or clearing it shows or hides the column, and a column can be dragged from the list onto
	/// the source grid. The list is an <see cref="ColumnChooserGrid"/> whose rows show the headers of
	/// the source grid's band and columns.
	/// </summary>
	[ToolboxItem( true )]
	public class UltraGridColumnChooser : UserControl
	{
		#region ColumnBandHolder

		/// <summary>
		/// A row of the list: the band or column of the source grid it stands for and whether that is shown.
		/// </summary>
		public class ColumnBandHolder
		{
			private readonly object wrapped;

			internal ColumnBandHolder( object wrapped )
			{
				this.wrapped = wrapped;
			}

			/// <summary>
			/// The holder itself; the list shows it in its "Value" column as the header it stands for.
			/// </summary>
			public ColumnBandHolder Value
			{
				get { return this; }
			}

			/// <summary>
			/// Returns or sets whether the band or column is shown in the source grid.
			/// </summary>
			public bool Visible
			{
				get
				{
					UltraGridColumn column = this.wrapped as UltraGridColumn;
					if ( null != column )
						return !column.Hidden;

					UltraGridBand band = this.wrapped as UltraGridBand;
					return null != band && !band.Hidden;
				}
				set
				{
					UltraGridColumn column = this.wrapped as UltraGridColumn;
					if ( null != column )
						column.Hidden = !value;
					else
					{
						UltraGridBand band = this.wrapped as UltraGridBand;
						if ( null != band )
							band.Hidden = !value;
					}
				}
			}

			internal object Wrapped
			{
				get { return this.wrapped; }
			}

			/// <summary>
			/// The caption the band or column has in the column chooser.
			/// </summary>
			public override string ToString()
			{
				UltraGridColumn column = this.wrapped as UltraGridColumn;
				if ( null != column )
					return column.ColumnChooserCaptionResolved;

				UltraGridBand band = this.wrapped as UltraGridBand;
				return null != band ? band.Header.Caption : string.Empty;
			}

			/// <summary>
			/// The band or column of the source grid the "Value" cell of a row of the list stands for.
			/// </summary>
			internal static object GetWrappedValue( UltraGridCell cell )
			{
				ColumnBandHolder holder = null != cell ? cell.Value as ColumnBandHolder : null;

				return null != holder ? holder.wrapped : null;
			}
		}

		#endregion // ColumnBandHolder

		#region Member Variables

		private readonly ColumnChooserGrid grid;
		private readonly BindingList<ColumnBandHolder> holders = new BindingList<ColumnBandHolder>();
		private UltraGridBase sourceGrid;
		private UltraGridBand currentBand;

		// Set while a column of the source grid is dragged over the list: the list is drawn with a
		// red double border.
		//
		internal bool drawAsActive;

		#endregion // Member Variables

		#region Constructor

		/// <summary>
		/// Creates the column chooser with its list.
		/// </summary>
		public UltraGridColumnChooser()
		{
			this.grid = new ColumnChooserGrid();
			this.grid.Dock = DockStyle.Fill;
			this.grid.CreationFilter = new ColumnChooserGridCreationFilter( this );
			this.grid.DrawFilter = new ColumnChooserGridDrawFilter( this );
			this.grid.DataSource = this.holders;

			this.Controls.Add( this.grid );
		}

		#endregion // Constructor

		#region SourceGrid, CurrentBand

		/// <summary>
		/// Returns or sets the grid whose columns are listed.
		/// </summary>
		[TypeConverter( typeof( ColumnChooserSourceGridFilter ) )]
		public UltraGridBase SourceGrid
		{
			get
			{
				return this.sourceGrid;
			}
			set
			{
				if ( value != this.sourceGrid )
				{
					this.sourceGrid = value;
					this.currentBand = null;
					this.VerifyInitialized();
				}
			}
		}

		/// <summary>
		/// Returns or sets the band of the source grid whose columns are listed; by default the first band.
		/// </summary>
		[Browsable( false )]
		public UltraGridBand CurrentBand
		{
			get
			{
				if ( null == this.currentBand && null != this.sourceGrid && this.sourceGrid.DisplayLayout.Bands.Count > 0 )
					return this.sourceGrid.DisplayLayout.Bands[ 0 ];

				return this.currentBand;
			}
			set
			{
				if ( value != this.currentBand )
				{
					this.currentBand = value;
					this.VerifyInitialized();
				}
			}
		}

		#endregion // SourceGrid, CurrentBand

		#region VerifyInitialized

		/// <summary>
		/// Makes the list match the current band of the source grid: its band row first, then a row for each
		/// column that is not excluded from the column chooser.
		/// </summary>
		internal void VerifyInitialized()
		{
			UltraGridBand band = this.CurrentBand;

			System.Collections.Generic.List<object> items = new System.Collections.Generic.List<object>();

			if ( null != band )
			{
				items.Add( band );

				foreach ( UltraGridColumn column in band.Columns )
				{
					if ( ExcludeFromColumnChooser.True != column.ExcludeFromColumnChooserResolved )
						items.Add( column );
				}
			}

			bool same = items.Count == this.holders.Count;
			for ( int i = 0; same && i < items.Count; i++ )
				same = items[ i ] == this.holders[ i ].Wrapped;

			if ( same )
				return;

			this.holders.RaiseListChangedEvents = false;
			this.holders.Clear();

			foreach ( object item in items )
				this.holders.Add( new ColumnBandHolder( item ) );

			this.holders.RaiseListChangedEvents = true;
			this.holders.ResetBindings();
		}

		#endregion // VerifyInitialized

		#region GetHeaderUIElement

		/// <summary>
		/// The element that shows the header of the column in the list, or null if it is not in view.
		/// </summary>
		internal UIElement GetHeaderUIElement( UltraGridColumn column )
		{
			if ( null == column )
				return null;

			UIElement gridElement = this.grid.DisplayLayout.GetUIElement( false );

			return null != gridElement ? gridElement.GetDescendant( typeof( HeaderUIElement ), column.Header ) : null;
		}

		#endregion // GetHeaderUIElement
	}
}
