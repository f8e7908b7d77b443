using System;
using System.Collections;

using Infragistics.Win;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// The descriptor of the single column of a band bound to a list of simple values (strings, numbers,
	/// dates): the value of a row is the list item itself, and setting it replaces the item in the list.
	/// </summary>
	internal class ValuePropertyDescriptor : ValuePropertyDescriptorBase
	{
		private UltraGridBand band;

		internal ValuePropertyDescriptor( Type type, UltraGridBand band, string name )
			: base( type, name )
		{
			this.band = band;
		}

		public override bool IsReadOnly
		{
			get
			{
				IList list = this.band.List;
				return null == list || list.IsReadOnly;
			}
		}

		/// <summary>
		/// The value of a row (its list item), or the item itself when an item is passed.
		/// </summary>
		public override object GetValue( object component )
		{
			UltraGridRow row = component as UltraGridRow;
			return null != row ? row.ListObject : component;
		}

		/// <summary>
		/// Replaces the list item of the row with the value.
		/// </summary>
		public override void SetValue( object component, object value )
		{
			UltraGridRow row = component as UltraGridRow;
			IList list = this.band.List;

			if ( null == row || null == list || row.ListIndex < 0 || row.ListIndex >= list.Count )
				throw new InvalidOperationException( "The value can only be set for a row of the band's list." );

			list[row.ListIndex] = value;
			this.OnValueChanged( row, EventArgs.Empty );
		}
	}
}
