using System;
using Infragistics.Win.CalcEngine;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Reference to one group-by level of a band (//grid/band/groupByColumn/...): the summaries calculated
	/// for the rows under the group-by rows of the column hang under it.
	/// </summary>
	internal class GroupLevelReference : UltraGridRefBase
	{
		#region Member Variables

		private UltraGridRefBase parentReference;
		private UltraGridColumn groupByColumn;

		#endregion // Member Variables

		#region Constructor

		/// <param name="parentReference">The band's reference or the reference of the group-by level above.</param>
		/// <param name="groupByColumn">The group-by column of the level.</param>
		internal GroupLevelReference( UltraGridRefBase parentReference, UltraGridColumn groupByColumn ) : base( groupByColumn.Layout, groupByColumn )
		{
			this.parentReference = parentReference;
			this.groupByColumn = groupByColumn;
		}

		#endregion // Constructor

		#region GroupByColumn

		internal UltraGridColumn GroupByColumn
		{
			get { return this.groupByColumn; }
		}

		#endregion // GroupByColumn

		#region ElementName, BaseParent

		public override string ElementName
		{
			get { return this.groupByColumn.FormulaHolder.ReferenceName; }
		}

		public override RefBase BaseParent
		{
			get { return this.parentReference; }
		}

		#endregion // ElementName, BaseParent

		#region FindItem, FindAll, FindSummaryItem

		/// <summary>
		/// Columns are found in the band of the group-by column.
		/// </summary>
		public override IUltraCalcReference FindItem( string name )
		{
			return this.groupByColumn.Band.CalcReference.FindItem( name );
		}

		public override IUltraCalcReference FindAll( string name )
		{
			return this.FindItem( name );
		}

		/// <summary>
		/// Summaries are found at this group-by level.
		/// </summary>
		public override IUltraCalcReference FindSummaryItem( string name )
		{
			UltraGridBand band = this.groupByColumn.Band;
			SummarySettings summary = RefUtils.GetSummarySettings( band, name );

			if ( null == summary )
				return RefUtils.GetSummarySettingsReference( band, name );

			SummarySettingsReference summaryRef = band.CalcReference.GetSummarySettingsReference( summary, this.groupByColumn );

			if ( null == summaryRef )
				return new UltraCalcReferenceError( name, Infragistics.Shared.SR.GetString( "LER_Calc_SummaryNotFound", band.CalcReferenceName, name ) );

			return summaryRef;
		}

		#endregion // FindItem, FindAll, FindSummaryItem
	}
}
