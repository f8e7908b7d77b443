using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// The summary values of a rows collection: one <see cref="SummaryValue"/> for each summary of the rows' band.
	/// It follows the band's summaries as they are added and removed, and it works out the heights of the
	/// lines of the summary footers of the rows.
	/// </summary>
	public class SummaryValuesCollection : SubObjectsCollectionBase
	{
		#region Constants

		// Space between the text of a summary value or footer caption and its borders, at the top and at the bottom.
		private const int TextPadding = 1;

		#endregion // Constants

		#region Member Variables

		private RowsCollection rows;
		private int verifiedSummariesVersion = -1;

		#endregion // Member Variables

		#region Constructor

		internal SummaryValuesCollection( RowsCollection rows )
		{
			if ( null == rows )
				throw new ArgumentNullException( "rows" );

			this.rows = rows;
		}

		#endregion // Constructor

		#region Base Class Overrides

		/// <summary>
		/// Returns true; the collection follows the summaries of the band.
		/// </summary>
		public override bool IsReadOnly
		{
			get { return true; }
		}

		/// <summary>
		/// The initial capacity of the list.
		/// </summary>
		protected override int InitialCapacity
		{
			get { return 4; }
		}

		/// <summary>
		/// Returns the number of summary values, one per summary of the band.
		/// </summary>
		public override int Count
		{
			get
			{
				this.VerifySummaryValues( );
				return base.Count;
			}
		}

		/// <summary>
		/// Returns the index of the summary value in the collection.
		/// </summary>
		/// <param name="obj">The summary value.</param>
		public override int IndexOf( object obj )
		{
			this.VerifySummaryValues( );
			return base.IndexOf( obj );
		}

		/// <summary>
		/// Passes on the changes of the summary values.
		/// </summary>
		/// <param name="propChange">The change.</param>
		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			this.NotifyPropChange( PropertyIds.SummaryValue, propChange );
		}

		#endregion // Base Class Overrides

		#region Public Properties

		/// <summary>
		/// Returns the summary value at the specified index.
		/// </summary>
		/// <param name="index">Index of the summary value.</param>
		public SummaryValue this[ int index ]
		{
			get
			{
				this.VerifySummaryValues( );
				return (SummaryValue)this.List[index];
			}
		}

		#endregion // Public Properties

		#region Internal Properties

		internal RowsCollection Rows
		{
			get { return this.rows; }
		}

		#endregion // Internal Properties

		#region VerifySummaryValues

		// Makes the list hold one summary value for each summary of the band, in the order of the
		// summaries, keeping the summary values of the summaries that are still there.
		//
		private void VerifySummaryValues( )
		{
			UltraGridBand band = this.rows.Band;
			SummarySettingsCollection summaries = null != band && band.HasSummaries ? band.Summaries : null;
			int summariesVersion = null != summaries ? summaries.SummariesVersion : 0;

			if ( summariesVersion == this.verifiedSummariesVersion && ( null != summaries ? summaries.Count : 0 ) == this.List.Count )
				return;

			this.verifiedSummariesVersion = summariesVersion;

			Dictionary<SummarySettings, SummaryValue> existing = new Dictionary<SummarySettings, SummaryValue>( );
			foreach ( SummaryValue summaryValue in this.List )
				existing[summaryValue.SummarySettings] = summaryValue;

			this.InternalClear( );

			if ( null != summaries )
			{
				for ( int i = 0; i < summaries.Count; i++ )
				{
					SummarySettings summary = summaries[i];
					SummaryValue summaryValue;

					if ( existing.TryGetValue( summary, out summaryValue ) )
					{
						existing.Remove( summary );
					}
					else
					{
						summaryValue = new SummaryValue( this, summary );
						summaryValue.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					this.InternalAdd( summaryValue );
				}
			}

			// Summary values of removed summaries are released.
			//
			foreach ( SummaryValue summaryValue in existing.Values )
			{
				summaryValue.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				summaryValue.Dispose( );
			}
		}

		#endregion // VerifySummaryValues

		#region Finding Summary Values

		// The summary value of the summary, or null if the summary is not one of the band's.
		//
		internal SummaryValue GetSummaryValueFor( SummarySettings summary )
		{
			int count = this.Count;

			for ( int i = 0; i < count; i++ )
			{
				SummaryValue summaryValue = (SummaryValue)this.List[i];
				if ( summaryValue.SummarySettings == summary )
					return summaryValue;
			}

			return null;
		}

		// The index-th summary value (in the order of the summaries) that is shown at the specified position
		// in one of the specified areas; for summaries shown under a column, under the specified column.
		//
		internal SummaryValue GetSummaryValueFromPosition( SummaryPosition position, UltraGridColumn column, int index, SummaryDisplayAreas displayAreas )
		{
			int count = this.Count;
			int found = 0;

			for ( int i = 0; i < count; i++ )
			{
				SummaryValue summaryValue = (SummaryValue)this.List[i];
				SummarySettings summary = summaryValue.SummarySettings;

				if ( position != summary.SummaryPosition || 0 == ( displayAreas & summary.SummaryDisplayArea ) )
					continue;

				if ( SummaryPosition.UseSummaryPositionColumn == position && column != summary.SummaryPositionColumnResolved )
					continue;

				if ( found == index )
					return summaryValue;

				found++;
			}

			return null;
		}

		// Given a summary value of a copy of the layout (for printing or exporting), returns the summary value
		// of this collection for the same formula summary: the summary of the same key, else the one at
		// the same position in the band's summaries.
		//
		internal SummaryValue GetFormulaSummaryFromPrintFormulaSummary( SummaryValue printSummaryValue )
		{
			SummarySettings printSummary = null != printSummaryValue ? printSummaryValue.SummarySettings : null;
			if ( null == printSummary || SummaryType.Formula != printSummary.SummaryType )
				return null;

			string key = printSummary.Key;
			int printIndex = null != printSummary.ParentCollection ? printSummary.ParentCollection.IndexOf( printSummary ) : -1;
			int count = this.Count;

			for ( int i = 0; i < count; i++ )
			{
				SummaryValue summaryValue = (SummaryValue)this.List[i];
				SummarySettings summary = summaryValue.SummarySettings;

				if ( SummaryType.Formula != summary.SummaryType )
					continue;

				bool matches = null != key && key.Length > 0
					? key == summary.Key
					: i == printIndex;

				if ( matches )
					return summaryValue;
			}

			return null;
		}

		#endregion // Finding Summary Values

		#region Footer Heights

		private UltraGridBand Band
		{
			get { return this.rows.Band; }
		}

		// The height of the footer's caption; there is no caption in the summaries of group-by rows.
		//
		internal int GetCaptionAreaHeight( SummaryDisplayAreaContext context )
		{
			UltraGridBand band = this.Band;

			if ( null == band || null == band.Layout || !band.SummaryFooterCaptionVisibleResolved
				|| ( null != context && context.IsGroupByRowSummaries ) )
				return 0;

			if ( !band.HasSummaries || ( !band.Summaries.HasFixedSummaries( context ) && !band.Summaries.HasFreeFormSummaries( context ) ) )
				return 0;

			AppearanceData appData = new AppearanceData( );
			ResolveAppearanceContext appearanceContext = new ResolveAppearanceContext( typeof( SummaryFooterCaptionUIElement ), AppearancePropFlags.FontData );
			appearanceContext.Role = StyleUtils.GetRole( band, StyleUtils.Role.SummaryFooterCaption, out appearanceContext.ResolutionOrder );
			band.ResolveAppearance( ref appData, ref appearanceContext );

			int textHeight = this.MeasureTextHeight( band.Layout, band.SummaryFooterCaption, ref appData );

			return textHeight + 2 * TextPadding + 2 * band.Layout.GetBorderThickness( band.BorderStyleSummaryFooterCaptionResolved );
		}

		// The height of the line of summaries shown under columns at the specified level; 0 if there is no such line.
		//
		internal int GetFixedSummaryLineHeight( SummaryDisplayAreaContext context, int level )
		{
			UltraGridBand band = this.Band;
			if ( null == band || !band.HasSummaries )
				return 0;

			List<SummarySettings> summaries = new List<SummarySettings>( );
			band.Summaries.GetFixedSummariesForLevel( context, level, summaries );

			return this.GetLineHeight( summaries, context );
		}

		// The height of the line of summaries shown at the left, center or right at the specified level; 0 if there is no such line.
		//
		internal int GetFreeFormSummaryLineHeight( SummaryDisplayAreaContext context, int level )
		{
			UltraGridBand band = this.Band;
			if ( null == band || !band.HasSummaries )
				return 0;

			List<SummarySettings> summaries = new List<SummarySettings>( );
			band.Summaries.GetFreeFormSummariesForLevel( context, level, summaries );

			return this.GetLineHeight( summaries, context );
		}

		// The height of all the lines of summaries shown under columns.
		//
		internal int GetFixedFooterAreaHeight( SummaryDisplayAreaContext context )
		{
			int height = 0;

			for ( int level = 0; ; level++ )
			{
				int lineHeight = this.GetFixedSummaryLineHeight( context, level );
				if ( lineHeight <= 0 )
					break;

				height += lineHeight;
			}

			return height;
		}

		private int GetFreeFormFooterAreaHeight( SummaryDisplayAreaContext context )
		{
			int height = 0;

			for ( int level = 0; ; level++ )
			{
				int lineHeight = this.GetFreeFormSummaryLineHeight( context, level );
				if ( lineHeight <= 0 )
					break;

				height += lineHeight;
			}

			return height;
		}

		// The height of the whole summary footer: its borders, the caption and the lines of summaries.
		// 0 if no summary is shown in the area of the context.
		//
		internal int GetSummaryFooterHeight( SummaryDisplayAreaContext context )
		{
			UltraGridBand band = this.Band;
			if ( null == band || null == band.Layout || !band.HasSummaries )
				return 0;

			int summariesHeight = this.GetFixedFooterAreaHeight( context ) + this.GetFreeFormFooterAreaHeight( context );
			if ( summariesHeight <= 0 )
				return 0;

			int borderThickness = band.Layout.GetBorderThickness( band.GetBorderStyleSummaryFooterResolved( context ) );

			return 2 * borderThickness + this.GetCaptionAreaHeight( context ) + summariesHeight;
		}

		private int GetLineHeight( List<SummarySettings> summaries, SummaryDisplayAreaContext context )
		{
			if ( 0 == summaries.Count )
				return 0;

			UltraGridBand band = this.Band;
			UltraGridLayout layout = band.Layout;
			if ( null == layout )
				return 0;

			int borderThickness = layout.GetBorderThickness( band.BorderStyleSummaryValueResolved );
			int height = 0;

			foreach ( SummarySettings summary in summaries )
			{
				SummaryValue summaryValue = this.GetSummaryValueFor( summary );
				if ( null == summaryValue )
					continue;

				AppearanceData appData = new AppearanceData( );
				AppearancePropFlags flags = AppearancePropFlags.FontData;

				if ( null != context )
					summaryValue.ResolveAppearance( ref appData, ref flags, context );
				else
					summaryValue.ResolveAppearance( ref appData, ref flags );

				int textHeight = this.MeasureTextHeight( layout, summaryValue.SummaryText, ref appData );

				height = Math.Max( height, textHeight + 2 * TextPadding + 2 * borderThickness );
			}

			return height;
		}

		// The height of the text in the resolved font, at least one line.
		//
		private int MeasureTextHeight( UltraGridLayout layout, string text, ref AppearanceData appData )
		{
			Font baseFont = null != layout.Grid ? layout.Grid.Font : Control.DefaultFont;
			Font font = appData.HasFontData ? appData.CreateFont( baseFont ) : null;
			Graphics gr = layout.GetCachedGraphics( );

			try
			{
				Font measureFont = null != font ? font : baseFont;
				int height = measureFont.Height;

				if ( null != text && text.Length > 0 )
					height = Math.Max( height, layout.MeasureString( gr, text, measureFont ).Height );

				return height;
			}
			finally
			{
				layout.ReleaseCachedGraphics( gr );

				if ( null != font )
					font.Dispose( );
			}
		}

		#endregion // Footer Heights

		#region Appearance Resolution

		// Resolves the appearance of a summary footer. The footer in a group-by row lets the row show through.
		//
		internal void ResolveSummaryFooterAppearance( SummaryDisplayAreaContext context, ref AppearanceData appData, ref AppearancePropFlags flags )
		{
			UltraGridBand band = this.Band;
			if ( null == band )
				return;

			if ( null != context && context.IsGroupByRowSummaries )
				GridUtils.ResolveBackColorsToTransparent( ref appData, ref flags );

			ResolveAppearanceContext appearanceContext = new ResolveAppearanceContext( typeof( SummaryFooterUIElement ), flags );
			appearanceContext.Role = StyleUtils.GetRole( band, StyleUtils.Role.SummaryFooter, out appearanceContext.ResolutionOrder );
			band.ResolveAppearance( ref appData, ref appearanceContext );

			flags = appearanceContext.UnresolvedProps;
		}

		// Resolves what the summary value and its summary settings leave unresolved of a summary value's appearance.
		//
		internal void ResolveSummaryValueAppearance( SummaryDisplayAreaContext context, ref AppearanceData appData, ref AppearancePropFlags flags )
		{
			UltraGridBand band = this.Band;
			if ( null == band || 0 == flags )
				return;

			ResolveAppearanceContext appearanceContext = new ResolveAppearanceContext( typeof( SummaryValueUIElement ), flags );
			appearanceContext.Role = StyleUtils.GetRole( band, StyleUtils.Role.SummaryValue, out appearanceContext.ResolutionOrder );
			band.ResolveAppearance( ref appData, ref appearanceContext );

			flags = appearanceContext.UnresolvedProps;
		}

		#endregion // Appearance Resolution
	}
}
