using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Security.Permissions;

using Infragistics.Shared;
using Infragistics.Shared.Serialization;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// The column filters of a band (or of a rows collection when rows are filtered per sibling rows).
	/// It holds one <see cref="ColumnFilter"/> per column of the band, made when it is first asked for;
	/// its indexes are those of the band's columns.
	/// </summary>
	[Serializable]
	public class ColumnFiltersCollection : SubObjectBase, ISerializable
	{
		#region Member Variables

		private UltraGridBand band;
		private Dictionary<UltraGridColumn, ColumnFilter> filters;
		private FilterLogicalOperator logicalOperator = FilterLogicalOperator.And;

		// Filters read from a saved layout, until they are copied into a band's filters.
		private List<ColumnFilter> deserializedFilters;

		#endregion // Member Variables

		#region Constructors

		internal ColumnFiltersCollection( UltraGridBand band )
		{
			if ( null == band )
				throw new ArgumentNullException( "band" );

			this.band = band;
		}

		/// <summary>
		/// Constructor used during deserialization.
		/// </summary>
		/// <param name="info">Serialization information.</param>
		/// <param name="context">Streaming context.</param>
		protected ColumnFiltersCollection( SerializationInfo info, StreamingContext context )
		{
			foreach ( SerializationEntry entry in info )
			{
				if ( typeof( ColumnFilter ).IsAssignableFrom( entry.ObjectType ) )
				{
					ColumnFilter columnFilter = (ColumnFilter)Utils.DeserializeProperty( entry, typeof( ColumnFilter ), null );
					if ( null != columnFilter )
					{
						if ( null == this.deserializedFilters )
							this.deserializedFilters = new List<ColumnFilter>( );

						this.deserializedFilters.Add( columnFilter );
					}
					continue;
				}

				switch ( entry.Name )
				{
					case "LogicalOperator":
						this.logicalOperator = (FilterLogicalOperator)Utils.DeserializeProperty( entry, typeof( FilterLogicalOperator ), this.logicalOperator );
						break;
					case "Tag":
						this.DeserializeTag( entry );
						break;
				}
			}
		}

		#endregion // Constructors

		#region Public Properties

		#region Count

		/// <summary>
		/// Returns the number of columns of the band, which is the number of filters the collection can hold.
		/// </summary>
		public int Count
		{
			get { return null != this.band ? this.band.Columns.Count : 0; }
		}

		#endregion // Count

		#region Indexers

		/// <summary>
		/// Returns the filter of the column, making it if the column has none yet.
		/// </summary>
		/// <param name="column">A column of the band.</param>
		public ColumnFilter this[ UltraGridColumn column ]
		{
			get
			{
				if ( null == column )
					throw new ArgumentNullException( "column" );

				if ( column.Band != this.band )
					throw new ArgumentException( "The column does not belong to the band of the column filters.", "column" );

				ColumnFilter columnFilter;
				if ( null == this.filters )
					this.filters = new Dictionary<UltraGridColumn, ColumnFilter>( );

				if ( !this.filters.TryGetValue( column, out columnFilter ) )
				{
					columnFilter = new ColumnFilter( column );
					columnFilter.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					this.filters[column] = columnFilter;
				}

				return columnFilter;
			}
		}

		/// <summary>
		/// Returns the filter of the band's column at the specified index, making it if the column has none yet.
		/// </summary>
		/// <param name="index">Index of the column in the band's columns.</param>
		public ColumnFilter this[ int index ]
		{
			get { return this[ this.band.Columns[index] ]; }
		}

		#endregion // Indexers

		#region LogicalOperator

		/// <summary>
		/// Returns or sets how the filters of the columns are combined: a row passes if it passes all of them (And) or any of them (Or).
		/// </summary>
		public FilterLogicalOperator LogicalOperator
		{
			get { return this.logicalOperator; }
			set
			{
				if ( value != this.logicalOperator )
				{
					if ( !Enum.IsDefined( typeof( FilterLogicalOperator ), value ) )
						throw new System.ComponentModel.InvalidEnumArgumentException( "value", (int)value, typeof( FilterLogicalOperator ) );

					this.logicalOperator = value;
					this.NotifyPropChange( PropertyIds.LogicalOperator );
				}
			}
		}

		#endregion // LogicalOperator

		#endregion // Public Properties

		#region Public Methods

		#region HasColumnFilter

		/// <summary>
		/// Returns true if a filter has been made for the column.
		/// </summary>
		/// <param name="column">A column of the band.</param>
		public bool HasColumnFilter( UltraGridColumn column )
		{
			return null != column && null != this.filters && this.filters.ContainsKey( column );
		}

		/// <summary>
		/// Returns true if a filter has been made for the band's column at the specified index.
		/// </summary>
		/// <param name="index">Index of the column in the band's columns.</param>
		public bool HasColumnFilter( int index )
		{
			if ( index < 0 || index >= this.Count )
				return false;

			return this.HasColumnFilter( this.band.Columns[index] );
		}

		#endregion // HasColumnFilter

		#region ClearAllFilters

		/// <summary>
		/// Removes the conditions of every column filter, so that no row is filtered out.
		/// </summary>
		public void ClearAllFilters( )
		{
			if ( null == this.filters )
				return;

			foreach ( ColumnFilter columnFilter in new List<ColumnFilter>( this.filters.Values ) )
			{
				columnFilter.ClearFilterConditions( );
				columnFilter.displayTextOverride = null;
				columnFilter.ClearEditModeInfo( );
			}
		}

		#endregion // ClearAllFilters

		#endregion // Public Methods

		#region Internal Properties and Methods

		#region IsAnyColumnFilterActive

		// True if a filter of a column of the band has conditions.
		//
		internal bool IsAnyColumnFilterActive
		{
			get
			{
				if ( null == this.filters )
					return false;

				foreach ( ColumnFilter columnFilter in this.filters.Values )
				{
					if ( this.IsActive( columnFilter ) )
						return true;
				}

				return false;
			}
		}

		#endregion // IsAnyColumnFilterActive

		#region DoesRowPassFilters

		// Returns true if the row passes the filters of the columns, combined with the logical operator.
		// The filter of excludeColumn, if given, is left out (the filter drop down of a column lists the
		// values of the rows the other columns' filters let pass).
		//
		internal bool DoesRowPassFilters( UltraGridRow row, UltraGridColumn excludeColumn )
		{
			if ( null == this.filters )
				return true;

			bool isOr = FilterLogicalOperator.Or == this.logicalOperator;
			bool anyActive = false;

			foreach ( ColumnFilter columnFilter in this.filters.Values )
			{
				if ( columnFilter.Column == excludeColumn || !this.IsActive( columnFilter ) )
					continue;

				bool passes = columnFilter.DoesRowPassFilter( row );

				if ( isOr )
				{
					if ( passes )
						return true;

					anyActive = true;
				}
				else if ( !passes )
				{
					return false;
				}
			}

			return !isOr || !anyActive;
		}

		#endregion // DoesRowPassFilters

		#region InternalShouldSerialize

		// True if there is something to save: a filter with conditions or a logical operator other than And.
		//
		internal bool InternalShouldSerialize( )
		{
			return FilterLogicalOperator.And != this.logicalOperator
				|| this.IsAnyColumnFilterActive
				|| this.ShouldSerializeTag( );
		}

		#endregion // InternalShouldSerialize

		#region InitializeFrom

		// Takes over the logical operator and the filters of the source, matching its columns to the
		// columns of this band by key (a source read from a saved layout holds column ids instead).
		//
		internal void InitializeFrom( ColumnFiltersCollection source, PropertyCategories propertyCategories )
		{
			if ( PropertyCategories.ColumnFilters != ( propertyCategories & PropertyCategories.ColumnFilters ) )
				return;

			if ( source.ShouldSerializeTag( ) )
				this.tagValue = source.tagValue;

			this.logicalOperator = source.logicalOperator;

			// Filters of columns the source does not filter are cleared.
			//
			if ( null != this.filters )
			{
				foreach ( ColumnFilter columnFilter in this.filters.Values )
				{
					columnFilter.ClearFilterConditions( );
					columnFilter.displayTextOverride = null;
				}
			}

			List<ColumnFilter> sourceFilters = new List<ColumnFilter>( );
			if ( null != source.filters )
				sourceFilters.AddRange( source.filters.Values );
			if ( null != source.deserializedFilters )
				sourceFilters.AddRange( source.deserializedFilters );

			foreach ( ColumnFilter sourceFilter in sourceFilters )
			{
				if ( !sourceFilter.HasFilterConditions )
					continue;

				UltraGridColumn column = this.GetMatchingColumn( sourceFilter );
				if ( null != column )
					this[column].InitializeFrom( sourceFilter );
			}

			this.NotifyPropChange( PropertyIds.ColumnFilters );
		}

		#endregion // InitializeFrom

		#region OnSubObjectPropChanged

		/// <summary>
		/// Passes on the changes of the column filters.
		/// </summary>
		/// <param name="propChange">The change.</param>
		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			this.NotifyPropChange( PropertyIds.ColumnFilters, propChange );
		}

		#endregion // OnSubObjectPropChanged

		#region Private Methods

		// A filter counts only while its column is still a column of the band and it has conditions.
		//
		private bool IsActive( ColumnFilter columnFilter )
		{
			UltraGridColumn column = columnFilter.Column;

			return columnFilter.HasFilterConditions
				&& null != column && column.Band == this.band
				&& this.band.Columns.Contains( column );
		}

		private UltraGridColumn GetMatchingColumn( ColumnFilter sourceFilter )
		{
			UltraGridColumn sourceColumn = sourceFilter.Column;

			if ( null != sourceColumn )
			{
				if ( sourceColumn.Band == this.band )
					return sourceColumn;

				string key = sourceColumn.Key;
				return null != key && key.Length > 0 && this.band.Columns.Exists( key ) ? this.band.Columns[key] : null;
			}

			return null != sourceFilter.SerializedColumnId
				? this.band.GetMatchingColumn( sourceFilter.SerializedColumnId )
				: null;
		}

		#endregion // Private Methods

		#endregion // Internal Properties and Methods

		#region ISerializable Members

		/// <summary>
		/// Saves the logical operator and the filters that have conditions.
		/// </summary>
		/// <param name="info">Serialization information.</param>
		/// <param name="context">Streaming context.</param>
		[SecurityPermission( SecurityAction.Demand, Flags = SecurityPermissionFlag.SerializationFormatter )]
		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
		{
			this.SerializeTag( info );

			if ( FilterLogicalOperator.And != this.logicalOperator )
				Utils.SerializeProperty( info, "LogicalOperator", this.logicalOperator );

			int index = 0;

			if ( null != this.filters )
			{
				foreach ( ColumnFilter columnFilter in this.filters.Values )
				{
					if ( this.IsActive( columnFilter ) )
						Utils.SerializeProperty( info, ( index++ ).ToString( ), columnFilter );
				}
			}

			if ( null != this.deserializedFilters )
			{
				foreach ( ColumnFilter columnFilter in this.deserializedFilters )
					Utils.SerializeProperty( info, ( index++ ).ToString( ), columnFilter );
			}
		}

		#endregion // ISerializable Members
	}
}
