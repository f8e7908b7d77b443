/*
 * Grid column whose cells are edited by a FontNameEditor, built on the combo editor column. The
 * two display flags have no fields of their own: they read and write the editor found by casting
 * Editor. InitializeFrom copies both flags from another font name column after the base copy.
 * ValueList can be read through the base but cannot be assigned.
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
	[ToolboxBitmap(typeof(UltraControlBase), "ToolboxBitmaps.CLR2.UltraFontNameEditor.bmp")]
	public class UltraFontNameEditorColumn : UltraComboEditorColumn
	{
		protected class ColumnOwner : UltraComboEditorColumn.ColumnOwner
		{
			public ColumnOwner(UltraFontNameEditorColumn column)
				: base(column)
			{
			}
		}

		[LocalizedCategory("LC_Appearance"), LocalizedDescription("LD_UltraFontNameEditorColumn_P_ShowFontNamesInFont"), DefaultValue(true)]
		public bool ShowFontNamesInFont
		{
			get
			{
				return FontNameEditor.ShowFontNamesInFont;
			}
			set
			{
				if (value != FontNameEditor.ShowFontNamesInFont)
				{
					FontNameEditor.ShowFontNamesInFont = value;
				}
			}
		}

		[LocalizedCategory("LC_Appearance"), LocalizedDescription("LD_UltraFontNameEditorColumn_P_ShowFontTypeIndicator"), DefaultValue(true)]
		public bool ShowFontTypeIndicator
		{
			get
			{
				return FontNameEditor.ShowFontTypeIndicator;
			}
			set
			{
				if (value != FontNameEditor.ShowFontTypeIndicator)
				{
					FontNameEditor.ShowFontTypeIndicator = value;
				}
			}
		}

		/// <summary>
		/// Cast with as; both flag properties depend on CreateEditor having returned a
		/// FontNameEditor.
		/// </summary>
		private FontNameEditor FontNameEditor => Editor as FontNameEditor;

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override ValueList ValueList
		{
			get
			{
				return base.ValueList;
			}
			set
			{
				// Any assignment, null included, throws NotSupportedException. The attributes also
				// hide the property from the property browser and from designer serialization.
				throw new NotSupportedException();
			}
		}

		public UltraFontNameEditorColumn()
		{
		}

		public UltraFontNameEditorColumn(IContainer container)
			: base(container)
		{
		}

		protected override EmbeddableEditorBase CreateEditor()
		{
			return new FontNameEditor(Owner);
		}

		protected override void InitializeFrom(UltraColumnBase source)
		{
			base.InitializeFrom(source);
			if (source is UltraFontNameEditorColumn ultraFontNameEditorColumn)
			{
				// Only a source of this same column type has these flags; any other source gets
				// just the base copy.
				ShowFontNamesInFont = ultraFontNameEditorColumn.ShowFontNamesInFont;
				ShowFontTypeIndicator = ultraFontNameEditorColumn.ShowFontTypeIndicator;
			}
		}
	}
}
