/*
 * Combo-style grid column whose cells are edited by a TimeZoneEditor created in CreateEditor.
 * ValueList can be read through the base, but any assignment throws NotSupportedException. The
 * property is also hidden from the property browser and from designer serialization.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using Infragistics.Shared.Serialization;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinScrollBar;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinToolTip;

namespace Infragistics.Win.UltraDataGridView
{
	[ToolboxBitmap(typeof(UltraControlBase), "ToolboxBitmaps.CLR2.UltraTimeZoneEditor.bmp")]
	public class UltraTimeZoneEditorColumn : UltraComboEditorColumn
	{
		protected new class ColumnOwner : UltraComboEditorColumn.ColumnOwner
		{
			public ColumnOwner(UltraTimeZoneEditorColumn column)
				: base(column)
			{
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
		public override ValueList ValueList
		{
			get
			{
				return base.ValueList;
			}
			set
			{
				throw new NotSupportedException();
			}
		}

		public UltraTimeZoneEditorColumn()
		{
		}

		public UltraTimeZoneEditorColumn(IContainer container)
			: base(container)
		{
		}

		protected override EmbeddableEditorBase CreateEditor()
		{
			return new TimeZoneEditor(Owner);
		}
	}
}
