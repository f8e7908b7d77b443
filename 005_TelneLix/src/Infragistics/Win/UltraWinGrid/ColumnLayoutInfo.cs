using System;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// The row layout settings a column owns (its <see cref="UltraGridColumn.RowLayoutColumnInfo"/>), as
	/// opposed to free-standing settings kept in a row layout.
	/// </summary>
	[Serializable]
	[TypeConverter( typeof( ExpandableObjectConverter ) )]
	public class ColumnLayoutInfo : RowLayoutColumnInfo
	{
		internal ColumnLayoutInfo( UltraGridColumn column )
			: base( column )
		{
		}

		/// <summary>
		/// Used by the runtime when deserializing the settings.
		/// </summary>
		protected ColumnLayoutInfo( SerializationInfo info, StreamingContext context )
			: base( info, context )
		{
		}

		internal override RowLayoutColumnInfo Clone()
		{
			ColumnLayoutInfo clone = new ColumnLayoutInfo( this.Column );

			clone.InitializeFrom( this );

			return clone;
		}
	}
}
