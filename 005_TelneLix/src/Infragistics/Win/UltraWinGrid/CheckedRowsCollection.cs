namespace Infragistics.Win.UltraWinGrid
{
	using System;
	using System.Collections.Generic;
	using System.Windows.Forms;

	/// <summary>
	/// The rows of a combo whose check state cell (the column of <see cref="CheckedListSettings.CheckStateMember"/>)
	/// is checked, in the order of the rows. Worked out again after it is dirtied.
	/// </summary>
	internal class CheckedRowsCollection
	{
		#region Member Variables

		private UltraCombo combo;
		private List<UltraGridRow> rows;

		#endregion // Member Variables

		#region Constructor

		internal CheckedRowsCollection( UltraCombo combo )
		{
			this.combo = combo;
		}

		#endregion // Constructor

		#region Rows

		// The checked rows, worked out from the check state cells when the collection was dirtied.
		//
		private List<UltraGridRow> Rows
		{
			get
			{
				if ( null == this.rows )
				{
					this.rows = new List<UltraGridRow>( );

					UltraGridColumn checkStateColumn = this.combo.CheckStateColumn;
					if ( null != checkStateColumn )
					{
						foreach ( UltraGridRow row in this.combo.Rows )
						{
							object cellValue = row.GetCellValue( checkStateColumn );
							if ( CheckState.Checked == CheckedListSettings.ToCheckState( checkStateColumn, cellValue ) )
								this.rows.Add( row );
						}
					}
				}

				return this.rows;
			}
		}

		#endregion // Rows

		#region Values

		// The values (of the value member column) of the checked rows.
		//
		internal List<object> Values
		{
			get
			{
				List<object> values = new List<object>( );
				UltraGridColumn valueColumn = this.combo.GetValueMemberColumnResolved( );

				if ( null != valueColumn )
				{
					foreach ( UltraGridRow row in this.Rows )
						values.Add( row.GetCellValue( valueColumn ) );
				}

				return values;
			}
		}

		#endregion // Values

		#region DirtyAll

		// Makes the collection work out the checked rows again.
		//
		internal void DirtyAll( )
		{
			this.rows = null;
		}

		#endregion // DirtyAll

		#region Equals

		// Returns true if the values of the checked rows are the specified values, in the same order.
		//
		internal bool Equals( List<object> values )
		{
			if ( null == values )
				return false;

			List<object> currentValues = this.Values;
			if ( currentValues.Count != values.Count )
				return false;

			for ( int i = 0; i < values.Count; i++ )
			{
				if ( !object.Equals( currentValues[i], values[i] ) )
					return false;
			}

			return true;
		}

		#endregion // Equals
	}
}
