/*
 * Grid column whose cells are edited by an OptionSetEditor. The options come from the column's own
 * ValueList, which the nested ColumnOwner hands out through GetValueList. Layout properties read
 * and write the editor found by casting Editor. Editing starts from typing keys or a mouse down:
 * OnCellMouseDown sets shouldEnterEditMode, and PrepareForEdit then enters the editor and
 * processes a mouse down and up for the cell. The Custom area and the "ItemAppearance" custom area
 * get a transparent back color instead of the base resolution.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Shared.Serialization;
using Infragistics.Win.UltraWinProgressBar;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinScrollBar;
using Infragistics.Win.Design;
using Infragistics.Win.Layout;
using Infragistics.Win.UltraWinToolTip;

namespace Infragistics.Win.UltraDataGridView
{
	[ToolboxBitmap(typeof(UltraControlBase), "ToolboxBitmaps.CLR2.UltraOptionSet.bmp")]
	public class UltraOptionSetEditorColumn : UltraColumnBase
	{
		protected internal new class ColumnOwner : UltraColumnBase.ColumnOwner
		{
			private UltraOptionSetEditorColumn UltraOptionSetEditorColumn => Column as UltraOptionSetEditorColumn;

			public ColumnOwner(UltraOptionSetEditorColumn column)
				: base(column)
			{
			}

			public override IValueList GetValueList(object ownerContext)
			{
				return UltraOptionSetEditorColumn.ValueList;
			}
		}

		/// <summary>
		/// A list made by the getter has its SubObjectPropChanged hooked to this column. The setter
		/// and Dispose unhook whichever list is held.
		/// </summary>
		private ValueList valueList;

		[LocalizedCategory("LC_Behavior"), LocalizedDescription("LD_UltraOptionSetEditorColumn_P_ValueList")]
		public virtual ValueList ValueList
		{
			get
			{
				if (valueList == null)
				{
					valueList = new ValueList();
					valueList.SubObjectPropChanged += SubObjectPropChangeEventHandler;
				}
				return valueList;
			}
			set
			{
				// Assigning null leaves the field empty, so the next get creates and hooks a fresh
				// list.
				if (valueList != null)
				{
					valueList.SubObjectPropChanged -= SubObjectPropChangeEventHandler;
				}
				valueList = value;
				SafeDirtyChildElements();
			}
		}

		[LocalizedCategory("LC_Appearance"), LocalizedDescription("LD_UltraOptionSetEditorColumn_P_ItemOrigin")]
		public Point ItemOrigin
		{
			get
			{
				return OptionSetEditor.ItemOrigin;
			}
			set
			{
				OptionSetEditor.ItemOrigin = value;
				SafeDirtyChildElements();
			}
		}

		[LocalizedDescription("LD_UltraOptionSetEditorColumn_P_ItemSpacingHorizontal"), LocalizedCategory("LC_Appearance")]
		public int ItemSpacingHorizontal
		{
			get
			{
				return OptionSetEditor.HorizontalItemSpacing;
			}
			set
			{
				OptionSetEditor.HorizontalItemSpacing = value;
			}
		}

		[LocalizedDescription("LD_UltraOptionSetEditorColumn_P_ItemSpacingVertical"), LocalizedCategory("LC_Appearance")]
		public int ItemSpacingVertical
		{
			get
			{
				return OptionSetEditor.VerticalItemSpacing;
			}
			set
			{
				OptionSetEditor.VerticalItemSpacing = value;
			}
		}

		[LocalizedCategory("LC_Appearance"), LocalizedDescription("LD_UltraOptionSetEditorColumn_P_TextIndentation")]
		public int TextIndentation
		{
			get
			{
				return OptionSetEditor.TextIndentation;
			}
			set
			{
				OptionSetEditor.TextIndentation = value;
			}
		}

		protected internal override Type FormattedValueType => typeof(object);

		private OptionSetEditor OptionSetEditor => Editor as OptionSetEditor;

		public UltraOptionSetEditorColumn()
		{
		}

		public UltraOptionSetEditorColumn(IContainer container)
			: base(container)
		{
		}

		protected override EmbeddableEditorBase CreateEditor()
		{
			return CreateEditorInternal();
		}

		protected override UltraColumnBase.ColumnOwner CreateOwner()
		{
			return new UltraOptionSetEditorColumn.ColumnOwner(this);
		}

		protected override void Dispose(bool disposing)
		{
			if (valueList != null)
			{
				valueList.SubObjectPropChanged -= SubObjectPropChangeEventHandler;
			}
			base.Dispose(disposing);
		}

		protected internal override bool KeyEntersEditMode(KeyEventArgs e)
		{
			// Accepts A–Z, 0–9, NumPad0 through F24 (keypad and function keys), Oem1 through
			// OemBackslash, and Space without Shift. F1 and F10 are then excluded, as is any of
			// these keys with Alt or Control. So Q alone returns true, while Ctrl+Q and F1 fall
			// through to the base decision.
			if ((e.KeyCode >= Keys.A && e.KeyCode <= Keys.Z) || (e.KeyCode >= Keys.D0 && e.KeyCode <= Keys.D9) || (e.KeyCode >= Keys.NumPad0 && e.KeyCode <= Keys.F24) || (e.KeyCode >= Keys.Oem1 && e.KeyCode <= Keys.OemBackslash) || (e.KeyCode == Keys.Space && !e.Shift))
			{
				switch (e.KeyCode)
				{
				case Keys.F10:
				case Keys.F1:
					break;
				default:
					if (!e.Alt && !e.Control)
					{
						return true;
					}
					break;
				}
			}
			return base.KeyEntersEditMode(e);
		}

		protected internal override void OnCellKeyDown(KeyEventArgs e, int rowIndex)
		{
			// Passes the key straight to the owner's KeyDown; the base implementation is not
			// called.
			Owner.RaiseKeyDown(e);
		}

		protected internal override void PrepareForEdit(bool selectAll, UltraDataGridViewCell cell)
		{
			// Does nothing unless edit mode should be entered and the cell's editor is not already
			// editing, so repeated calls do not enter twice.
			if (ShouldEnterEditModeResolved && !cell.EditorIsInEditMode)
			{
				if (!cell.Selected)
				{
					cell.Selected = true;
				}
				// Entered on the cell's UI element. The same cell then gets a mouse down and up,
				// and the editor is recorded as lastEditorInEditMode.
				OptionSetEditor.EnterEditMode(ControlUIElement.GetElementFromCell(cell));
				ProcessMouseDown(cell);
				ProcessMouseUp(cell);
				lastEditorInEditMode = Editor;
			}
		}

		protected internal override bool IsInputKey(Keys keyData, bool dataGridViewWantsInputKey)
		{
			// Delete is always claimed as an input key. Left with the caret at 0, and Right with
			// the caret at the end of the value's text, return false. For example, with value
			// "Yes" and caret at 3, Right is not an input key.
			if (keyData == Keys.Delete)
			{
				return true;
			}
			if (keyData == Keys.Left && Editor.IsInEditMode && Editor.SelectionStart == 0)
			{
				return false;
			}
			if (keyData == Keys.Right && Editor.IsInEditMode && Editor.SelectionStart == Editor.Value.ToString().Length)
			{
				return false;
			}
			return base.IsInputKey(keyData, dataGridViewWantsInputKey);
		}

		protected internal override void OnCellMouseDown(DataGridViewCellMouseEventArgs e)
		{
			// Set before the base handling runs, so a mouse down always counts as a request to
			// enter edit mode.
			shouldEnterEditMode = true;
			base.OnCellMouseDown(e);
		}

		protected override void InitializeFrom(UltraColumnBase source)
		{
			base.InitializeFrom(source);
			if (source is UltraOptionSetEditorColumn ultraOptionSetEditorColumn)
			{
				ItemOrigin = ultraOptionSetEditorColumn.ItemOrigin;
				ItemSpacingHorizontal = ultraOptionSetEditorColumn.ItemSpacingHorizontal;
				ItemSpacingVertical = ultraOptionSetEditorColumn.ItemSpacingVertical;
				TextIndentation = ultraOptionSetEditorColumn.TextIndentation;
				// Assigns the source's list object itself, so both columns then refer to one
				// ValueList.
				ValueList = ultraOptionSetEditorColumn.ValueList;
			}
		}

		protected internal override void ResolveAppearancePhase(object ownerContext, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, EmbeddableEditorArea area, bool hotTracking, string customArea, AppearancePhase phase)
		{
			// For these areas only the back color is resolved, to transparent, and the base phase
			// is skipped. The & -2 clears the lowest bit of requestedProps once the color is set.
			if (area == EmbeddableEditorArea.Custom || customArea == "ItemAppearance")
			{
				if (UltraColumnBase.ShouldSetAppearanceProp(ref appearance, ref requestedProps, AppearancePropFlags.BackColor))
				{
					appearance.BackColor = Color.Transparent;
					requestedProps = (AppearancePropFlags)((long)requestedProps & -2);
				}
			}
			else
			{
				base.ResolveAppearancePhase(ownerContext, ref appearance, ref requestedProps, area, hotTracking, customArea, phase);
			}
		}

		private OptionSetEditor CreateEditorInternal()
		{
			return new OptionSetEditor(Owner);
		}
	}
}
