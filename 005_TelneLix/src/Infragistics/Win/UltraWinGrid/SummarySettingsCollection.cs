using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.Serialization;
using System.Security.Permissions;

using Infragistics.Shared;
using Infragistics.Shared.Serialization;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// The summaries of a band (<see cref="UltraGridBand.Summaries"/>).
	/// </summary>
	/// <remarks>
	/// <para class="body">In a summary footer a summary shown under a column (the fixed summaries) takes the
	/// first free line under that column, and a summary shown at the left, center or right (the free-form
	/// summaries) takes the first line whose place at that position is free.</para>
	/// </remarks>
	[Serializable]
	public class SummarySettingsCollection : KeyedSubObjectsCollectionBase, ISerializable
	{
		#region Member Variables

		private UltraGridBand band;

		// Bumped when summaries are added or removed.
		private int summariesVersion;

		#endregion // Member Variables

		#region Constructors

		internal SummarySettingsCollection( UltraGridBand band )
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
		protected SummarySettingsCollection( SerializationInfo info, StreamingContext context )
		{
			foreach ( SerializationEntry entry in info )
			{
				if ( typeof( SummarySettings ).IsAssignableFrom( entry.ObjectType ) )
				{
					SummarySettings summary = (SummarySettings)Utils.DeserializeProperty( entry, typeof( SummarySettings ), null );
					if ( null != summary )
						this.List.Add( summary );
				}
				else if ( "Tag" == entry.Name )
				{
					this.DeserializeTag( entry );
				}
			}
		}

		#endregion // Constructors

		#region Base Class Overrides

		/// <summary>
		/// Returns false; summaries are added with the Add methods.
		/// </summary>
		public override bool IsReadOnly
		{
			get { return false; }
		}

		/// <summary>
		/// The initial capacity of the list.
		/// </summary>
		protected override int InitialCapacity
		{
			get { return 4; }
		}

		/// <summary>
		/// Passes on the changes of the summaries.
		/// </summary>
		/// <param name="propChange">The change.</param>
		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			// A summary that changes what it calculates needs the grid to recalculate and redraw.
			//
			this.NotifyPropChange( PropertyIds.Summaries, propChange );
		}

		#endregion // Base Class Overrides

		#region Public Properties

		/// <summary>
		/// Returns the band the summaries belong to.
		/// </summary>
		public UltraGridBand Band
		{
			get { return this.band; }
		}

		/// <summary>
		/// Returns the summary at the specified index.
		/// </summary>
		/// <param name="index">Index of the summary.</param>
		public SummarySettings this[ int index ]
		{
			get { return (SummarySettings)this.GetItem( index ); }
		}

		/// <summary>
		/// Returns the summary with the specified key.
		/// </summary>
		/// <param name="key">Key of the summary.</param>
		public SummarySettings this[ string key ]
		{
			get { return (SummarySettings)this.GetItem( key ); }
		}

		#endregion // Public Properties

		#region Public Methods

		/// <summary>
		/// Adds a summary of the specified type over the specified column, shown under that column.
		/// </summary>
		/// <param name="summaryType">What is calculated; Custom needs a calculator and can not be added this way.</param>
		/// <param name="sourceColumn">Column of this band or of a descendant band whose values are summarized.</param>
		/// <returns>The new summary.</returns>
		public SummarySettings Add( SummaryType summaryType, UltraGridColumn sourceColumn )
		{
			if ( null == sourceColumn )
				throw new ArgumentNullException( "sourceColumn" );

			if ( null == sourceColumn.Band || ( sourceColumn.Band != this.band && !sourceColumn.Band.IsDescendantOfBand( this.band ) ) )
				throw new ArgumentException( "The source column must be a column of the band of the summaries or of a descendant band.", "sourceColumn" );

			SummarySettings summary = new SummarySettings( this, null, summaryType, null, sourceColumn,
				SummaryPosition.UseSummaryPositionColumn, null );

			this.AddHelper( summary );

			return summary;
		}

		/// <summary>
		/// Removes the summary.
		/// </summary>
		/// <param name="summary">The summary to remove.</param>
		public void Remove( SummarySettings summary )
		{
			if ( null == summary || !this.Contains( summary ) )
				return;

			summary.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

			this.InternalRemove( summary );
			summary.Dispose( );

			this.summariesVersion++;
			this.NotifyPropChange( PropertyIds.Remove );
		}

		/// <summary>
		/// Removes all the summaries.
		/// </summary>
		public void Clear( )
		{
			if ( 0 == this.Count )
				return;

			SummarySettings[] summaries = new SummarySettings[this.Count];
			this.List.CopyTo( summaries );

			this.InternalClear( );

			foreach ( SummarySettings summary in summaries )
			{
				summary.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				summary.Dispose( );
			}

			this.summariesVersion++;
			this.NotifyPropChange( PropertyIds.Clear );
		}

		#endregion // Public Methods

		#region Internal Properties and Methods

		internal int SummariesVersion
		{
			get { return this.summariesVersion; }
		}

		// Called when the data of the rows of the band changes: the summaries over columns of that
		// band (or of one of its descendants) recalculate. Returns true if any summary was dirtied.
		//
		internal bool DirtySummarySettings( UltraGridBand changedBand )
		{
			bool dirtied = false;

			for ( int i = 0; i < this.Count; i++ )
			{
				SummarySettings summary = this[i];
				UltraGridColumn sourceColumn = summary.SourceColumn;
				UltraGridBand sourceBand = null != sourceColumn ? sourceColumn.Band : null;

				if ( null == changedBand || null == sourceBand
					|| sourceBand == changedBand || sourceBand.IsDescendantOfBand( changedBand ) )
				{
					summary.DirtySummaryCalculations( );
					dirtied = true;
				}
			}

			return dirtied;
		}

		// Takes over copies of the summaries of the source, whose columns are matched to the columns of this band.
		//
		internal void InitializeFrom( SummarySettingsCollection source, PropertyCategories propertyCategories )
		{
			if ( PropertyCategories.Summaries != ( propertyCategories & PropertyCategories.Summaries ) )
				return;

			if ( source.ShouldSerializeTag( ) )
				this.tagValue = source.tagValue;

			this.Clear( );

			for ( int i = 0; i < source.Count; i++ )
			{
				SummarySettings sourceSummary = source[i];

				SummarySettings summary = new SummarySettings( this, sourceSummary.Key, SummaryType.Sum, null, null,
					SummaryPosition.UseSummaryPositionColumn, null );

				summary.InitializeFrom( sourceSummary );

				this.AddHelper( summary );
			}
		}

		#region Footer line layout

		// Fixed summaries are the summaries shown in the area under a visible column of the band.
		//
		private bool IsFixedSummary( SummarySettings summary, SummaryDisplayAreaContext context )
		{
			if ( null != context && !context.DoesSummaryMatch( summary ) )
				return false;

			UltraGridColumn column = summary.SummaryPositionColumnResolved;

			return null != column && !column.HiddenResolved;
		}

		// Free-form summaries are the summaries shown at the left, center or right of a footer line.
		//
		private bool IsFreeFormSummary( SummarySettings summary, SummaryDisplayAreaContext context )
		{
			if ( null != context && !context.DoesSummaryMatch( summary ) )
				return false;

			return SummaryPosition.UseSummaryPositionColumn != summary.SummaryPosition;
		}

		// The line a fixed summary takes: the number of fixed summaries before it under the same column.
		//
		private int GetFixedSummaryLevel( SummarySettings summary, SummaryDisplayAreaContext context )
		{
			UltraGridColumn column = summary.SummaryPositionColumnResolved;
			int level = 0;

			for ( int i = 0; i < this.Count; i++ )
			{
				SummarySettings other = this[i];

				if ( other == summary )
					break;

				if ( this.IsFixedSummary( other, context ) && other.SummaryPositionColumnResolved == column )
					level++;
			}

			return level;
		}

		// The line a free-form summary takes: the number of free-form summaries before it at the same position.
		//
		private int GetFreeFormSummaryLevel( SummarySettings summary, SummaryDisplayAreaContext context )
		{
			int level = 0;

			for ( int i = 0; i < this.Count; i++ )
			{
				SummarySettings other = this[i];

				if ( other == summary )
					break;

				if ( this.IsFreeFormSummary( other, context ) && other.SummaryPosition == summary.SummaryPosition )
					level++;
			}

			return level;
		}

		internal bool HasFixedSummaries( SummaryDisplayAreaContext context )
		{
			for ( int i = 0; i < this.Count; i++ )
			{
				if ( this.IsFixedSummary( this[i], context ) )
					return true;
			}

			return false;
		}

		internal bool HasFreeFormSummaries( SummaryDisplayAreaContext context )
		{
			for ( int i = 0; i < this.Count; i++ )
			{
				if ( this.IsFreeFormSummary( this[i], context ) )
					return true;
			}

			return false;
		}

		// Adds the fixed summaries of the line at the specified level to the list.
		//
		internal void GetFixedSummariesForLevel( SummaryDisplayAreaContext context, int level, List<SummarySettings> summaries )
		{
			for ( int i = 0; i < this.Count; i++ )
			{
				SummarySettings summary = this[i];

				if ( this.IsFixedSummary( summary, context ) && level == this.GetFixedSummaryLevel( summary, context ) )
					summaries.Add( summary );
			}
		}

		// Adds the free-form summaries of the line at the specified level to the list.
		//
		internal void GetFreeFormSummariesForLevel( SummaryDisplayAreaContext context, int level, List<SummarySettings> summaries )
		{
			for ( int i = 0; i < this.Count; i++ )
			{
				SummarySettings summary = this[i];

				if ( this.IsFreeFormSummary( summary, context ) && level == this.GetFreeFormSummaryLevel( summary, context ) )
					summaries.Add( summary );
			}
		}

		// The number of lines of summaries shown under the column.
		//
		internal int GetFixedSummaryLineCount( UltraGridColumn column, SummaryDisplayAreaContext context )
		{
			int count = 0;

			for ( int i = 0; i < this.Count; i++ )
			{
				SummarySettings summary = this[i];

				if ( this.IsFixedSummary( summary, context ) && summary.SummaryPositionColumnResolved == column )
					count++;
			}

			return count;
		}

		// The left of the left-most column a fixed summary is shown under, relative to the left of the
		// band's rows (int.MaxValue if there is no fixed summary).
		//
		internal int GetLeftOfLeftMostSummary( SummaryDisplayAreaContext context )
		{
			int left = int.MaxValue;

			for ( int i = 0; i < this.Count; i++ )
			{
				SummarySettings summary = this[i];

				if ( !this.IsFixedSummary( summary, context ) )
					continue;

				int x = 0, width = 0;
				summary.SummaryPositionColumnResolved.Header.GetDimensions( PositionDimensions.InsidePreRowSelectors,
					DimOriginBase.Normalized, ref x, ref width, null );

				left = Math.Min( left, x );
			}

			return left;
		}

		#endregion // Footer line layout

		private void AddHelper( SummarySettings summary )
		{
			this.InternalAdd( summary );
			summary.SubObjectPropChanged += this.SubObjectPropChangeHandler;

			this.summariesVersion++;
			this.NotifyPropChange( PropertyIds.Add );
		}

		#endregion // Internal Properties and Methods

		#region ISerializable Members

		/// <summary>
		/// Saves the summaries.
		/// </summary>
		/// <param name="info">Serialization information.</param>
		/// <param name="context">Streaming context.</param>
		[SecurityPermission( SecurityAction.Demand, Flags = SecurityPermissionFlag.SerializationFormatter )]
		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
		{
			this.SerializeTag( info );

			for ( int i = 0; i < this.Count; i++ )
				Utils.SerializeProperty( info, i.ToString( ), this[i] );
		}

		#endregion // ISerializable Members
	}
}
