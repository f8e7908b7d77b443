using System;
using Infragistics.Win.CalcEngine;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Base class of the references to a row: its name is the row's name in its collection with the row's
	/// index, e.g. band(3).
	/// </summary>
	internal abstract class RowReferenceBase : UltraGridRefBase
	{
		#region Member Variables

		private UltraGridRow row;

		#endregion // Member Variables

		#region Constructor

		internal RowReferenceBase( UltraGridRow row ) : base( row.Layout, row )
		{
			this.row = row;
		}

		#endregion // Constructor

		#region Row

		internal UltraGridRow Row
		{
			get { return this.row; }
		}

		#endregion // Row

		#region ElementName, BaseParent

		/// <summary>
		/// The name rows of the row's collection go by in references.
		/// </summary>
		protected abstract string RowsName { get; }

		public override string ElementName
		{
			get { return this.RowsName + RefParser.RefBeginScope + RefUtils.GetRowCalcIndex( this.row ).ToString( RefUtils.UltraCalcCulture ) + RefParser.RefEndScope; }
		}

		/// <summary>
		/// The reference of the row's collection.
		/// </summary>
		public override RefBase BaseParent
		{
			get { return RefUtils.GetRowsReference( this.row.ParentCollection ); }
		}

		#endregion // ElementName, BaseParent

		#region FindItem, FindAll, FindSummaryItem

		/// <summary>
		/// A column of the row's band gives the row's cell, a child band the row's child rows.
		/// </summary>
		public override IUltraCalcReference FindItem( string name )
		{
			UltraGridBand band = this.row.Band;
			UltraGridColumn column = RefUtils.GetColumn( band, name, false );

			if ( null == column )
				return RefUtils.CreateMissingColumnReference( band, name );

			if ( column.IsChaptered )
				return RefUtils.GetChildBandRowsReference( this.row, name );

			return RefUtils.GetCellReference( this.row, column );
		}

		public override IUltraCalcReference FindAll( string name )
		{
			return this.FindItem( name );
		}

		/// <summary>
		/// Summaries are those of the row's collection.
		/// </summary>
		public override IUltraCalcReference FindSummaryItem( string name )
		{
			return RefUtils.GetSummaryValueReference( this.row.ParentCollection, name );
		}

		/// <summary>
		/// A row of a child band found by its identifier.
		/// </summary>
		public override IUltraCalcReference FindItem( string name, string index )
		{
			return RefUtils.FindChildBandRowReference( this.row, name, index );
		}

		/// <summary>
		/// A relative index gives the cell of the row that far from this one; an absolute index the row
		/// of a child band at that index.
		/// </summary>
		public override IUltraCalcReference FindItem( string name, int index, bool isRelative )
		{
			if ( ! isRelative )
				return RefUtils.GetChildBandRowReference( this.row, name, index );

			IUltraCalcReference rowRef = RefUtils.GetRowRelativeReference( this.row, index, name );

			return rowRef is RowReferenceBase ? ((RowReferenceBase)rowRef).FindItem( name ) : rowRef;
		}

		#endregion // FindItem, FindAll, FindSummaryItem

		#region IsDisposedReference

		public override bool IsDisposedReference
		{
			get { return ! this.row.IsStillValid; }
		}

		#endregion // IsDisposedReference
	}
}
