/*
 * Grid column whose cells are edited by an EditorWithText. The multi-line and password character
 * settings live in column fields and reach the editor through the ColumnOwner's overrides.
 * ScrollBars is stored on the editor itself. The field setters also call SafeDirtyChildElements.
 * InitializeFrom copies all three settings from another text editor column.
 */
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using Infragistics.Win.UltraWinProgressBar;
using Infragistics.Shared.Serialization;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinScrollBar;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.Design;
using Infragistics.Win.UltraWinMaskedEdit;
using Infragistics.Win.UltraWinToolTip;

namespace Infragistics.Win.UltraDataGridView
{
	[ToolboxBitmap(typeof(UltraControlBase), "ToolboxBitmaps.CLR2.UltraTextEditor.bmp")]
	public class UltraTextEditorColumn : UltraTextEditorColumnBase
	{
		protected new class ColumnOwner : UltraTextEditorColumnBase.ColumnOwner
		{
			private UltraTextEditorColumn UltraTextEditorColumnBase => Column as UltraTextEditorColumn;

			public ColumnOwner(UltraTextEditorColumn column)
				: base(column)
			{
			}

			public override bool GetPasswordChar(object ownerContext, out char passwordChar)
			{
				// Always reports a password character, returning true even when the column holds
				// the default '\0'.
				passwordChar = UltraTextEditorColumnBase.PasswordChar;
				return true;
			}

			public override ScrollBars GetTextBoxScrollBars(object ownerContext)
			{
				return UltraTextEditorColumnBase.ScrollBars;
			}

			public override bool IsMultiLine(object ownerContext)
			{
				return UltraTextEditorColumnBase.MultiLine;
			}
		}

		/// <summary>
		/// Starts true, matching the DefaultValue(true) on MultiLine, so new columns are
		/// multi-line.
		/// </summary>
		private bool multiLine = true;

		/// <summary>
		/// Defaults to '\0', the value the DefaultValue attribute on PasswordChar names.
		/// </summary>
		private char passwordChar;

		[LocalizedDescription("LD_UltraTextEditorColumn_P_MultiLine"), LocalizedCategory("LC_Appearance"), DefaultValue(true)]
		public bool MultiLine
		{
			get
			{
				return multiLine;
			}
			set
			{
				multiLine = value;
				SafeDirtyChildElements();
			}
		}

		[DefaultValue('\0'), LocalizedCategory("LC_Appearance"), LocalizedDescription("LD_UltraTextEditorColumn_P_PasswordChar")]
		public char PasswordChar
		{
			get
			{
				return passwordChar;
			}
			set
			{
				passwordChar = value;
				SafeDirtyChildElements();
			}
		}

		[LocalizedDescription("LD_UltraTextEditorColumn_P_ScrollBars"), LocalizedCategory("LC_Appearance"), DefaultValue(ScrollBars.None)]
		public ScrollBars ScrollBars
		{
			get
			{
				return EditorWithText.ScrollBars;
			}
			set
			{
				EditorWithText.ScrollBars = value;
			}
		}

		/// <summary>
		/// Cast with as; ScrollBars relies on CreateEditor returning an EditorWithText.
		/// </summary>
		private EditorWithText EditorWithText => Editor as EditorWithText;

		public UltraTextEditorColumn()
		{
		}

		public UltraTextEditorColumn(IContainer container)
			: base(container)
		{
		}

		protected override EmbeddableEditorBase CreateEditor()
		{
			return new EditorWithText(Owner);
		}

		protected override UltraColumnBase.ColumnOwner CreateOwner()
		{
			return new UltraTextEditorColumn.ColumnOwner(this);
		}

		protected override void InitializeFrom(UltraColumnBase source)
		{
			base.InitializeFrom(source);
			if (source is UltraTextEditorColumn ultraTextEditorColumn)
			{
				// The two fields are assigned directly, bypassing the setters and their
				// SafeDirtyChildElements calls. ScrollBars goes through its property because it is
				// kept on the editor.
				multiLine = ultraTextEditorColumn.multiLine;
				passwordChar = ultraTextEditorColumn.passwordChar;
				ScrollBars = ultraTextEditorColumn.ScrollBars;
			}
		}
	}
}
