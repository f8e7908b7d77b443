/*
 * Maps the override's cell, column and row select types to selection strategies for
 * ISelectionStrategyProvider by asking the owning layout for each one. A null result means this
 * override sets no strategy of its own.
 */
using System;

using Infragistics.Win;

namespace Infragistics.Win.UltraWinGrid
{
	public partial class UltraGridOverride : ISelectionStrategyProvider
	{
		// The strategy for the override's select type, or null when the override leaves it to the layout.
		private SelectionStrategyBase GetSelectionStrategy( SelectType selectType )
		{
			// Both Default and UseOwnerCellValue return null, and so does an override that has not
			// been attached to a layout yet.
			if ( SelectType.Default == selectType || SelectType.UseOwnerCellValue == selectType || null == this.layout )
				return null;

			return this.layout.GetSelectionStrategy( selectType );
		}

		SelectionStrategyBase ISelectionStrategyProvider.SelectionStrategyCell
		{
			get { return this.GetSelectionStrategy( this.selectTypeCell ); }
		}

		SelectionStrategyBase ISelectionStrategyProvider.SelectionStrategyColumn
		{
			get { return this.GetSelectionStrategy( this.selectTypeCol ); }
		}

		SelectionStrategyBase ISelectionStrategyProvider.SelectionStrategyRow
		{
			get { return this.GetSelectionStrategy( this.selectTypeRow ); }
		}

		SelectionStrategyBase ISelectionStrategyProvider.SelectionStrategyGroupByRow
		{
			// Group-by rows read selectTypeRow, so they get the same strategy as ordinary rows.
			get { return this.GetSelectionStrategy( this.selectTypeRow ); }
		}
	}
}
