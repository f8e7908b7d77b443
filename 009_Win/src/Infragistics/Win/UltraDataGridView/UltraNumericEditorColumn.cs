/*
 * Masked-edit grid column whose NumericType picks the value type the column reports: Integer gives
 * int, Double gives double, and any other value keeps the mask column's default.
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
using Infragistics.Win.UltraWinProgressBar;
using Infragistics.Win.UltraWinToolTip;

namespace Infragistics.Win.UltraDataGridView
{
	[ToolboxBitmap(typeof(UltraControlBase), "ToolboxBitmaps.CLR2.UltraNumericEditor.bmp")]
	public class UltraNumericEditorColumn : UltraMaskEditorColumn
	{
		/// <summary>
		/// Backing field for NumericType. The setter only stores it, and DefaultValueType reads it
		/// each time it is asked.
		/// </summary>
		private Infragistics.Win.UltraWinEditors.NumericType numericType;

		[RefreshProperties(RefreshProperties.All), LocalizedCategory("LC_Behavior"), DefaultValue(Infragistics.Win.UltraWinEditors.NumericType.Integer), LocalizedDescription("LD_UltraNumericEditor_P_NumericType")]
		public Infragistics.Win.UltraWinEditors.NumericType NumericType
		{
			get
			{
				return numericType;
			}
			set
			{
				if (numericType != value)
				{
					numericType = value;
				}
			}
		}

		protected internal override Type DefaultValueType
		{
			get
			{
				Infragistics.Win.UltraWinEditors.NumericType nt = numericType;
				// For example, NumericType.Double makes DefaultValueType return typeof(double);
				// values outside the two cases fall back to base.
				switch (nt)
				{
				case Infragistics.Win.UltraWinEditors.NumericType.Integer:
					return typeof(int);
				case Infragistics.Win.UltraWinEditors.NumericType.Double:
					return typeof(double);
				default:
					return base.DefaultValueType;
				}
			}
		}

		public UltraNumericEditorColumn()
		{
		}

		public UltraNumericEditorColumn(IContainer container)
			: base(container)
		{
		}
	}
}
