/*
 * Declares the contracts between a spell checker and the text it checks. ISpellCheckTarget exposes
 * the text and selection, maps between character indexes and points, and offers replacement, undo
 * and update batching, along with paint, scroll and text-change events. IProvideTextBox exposes a
 * TextBoxBase. IUltraSpellChecker takes each target as a plain object for edit-mode notifications,
 * dialogs, error drawing and context menu items.
 */
using System;

namespace Infragistics.Win.UltraWinSpellChecker
{
	public interface IProvideTextBox
	{
		System.Windows.Forms.TextBoxBase TextBox { get; }
	}

	public interface ISpellCheckTarget
	{
		event EventHandler ControlPaint;
		event ScrolledEventHandler Scrolled;
		event EventHandler TextChanged;

		/// <summary>
		/// BeginUpdate and EndUpdate bracket a batch of changes, and IsUpdating reports whether
		/// such a batch is open.
		/// </summary>
		void BeginUpdate();

		void EndUpdate();

		void EnsureCharacterInView(int characterPosition);

		int GetBaselineOffsetAtCharIndex(int characterPosition);

		int GetCharIndexFromPoint(System.Drawing.Point location);

		int GetCharWidth(int characterPosition);

		int GetFirstVisibleCharIndex();

		System.Drawing.Point GetPointFromCharIndex(int characterPosition);

		void Replace(int startIndex, int length, string newText);

		void Undo();

		bool CanUndo { get; }

		System.Windows.Forms.Control Control { get; }

		bool IsUpdating { get; }

		System.Drawing.Point Offset { get; }

		string SelectedText { get; set; }

		int SelectionLength { get; set; }

		int SelectionStart { get; set; }

		System.Drawing.Size Size { get; }

		string Text { get; }

		bool DrawsErrors { get; }
	}

	[System.ComponentModel.TypeConverter(typeof(IUltraSpellCheckerConverter))]
	public interface IUltraSpellChecker
	{
		void OnEnterEditMode(EmbeddableEditorBase editor);

		void OnExitEditMode(EmbeddableEditorBase editor, bool forceExit, bool applyChanges);

		/// <summary>
		/// ShowSpellCheck returns a Form, while both ShowSpellCheckDialog overloads return a
		/// DialogResult, and the second overload also takes an owner window.
		/// </summary>
		System.Windows.Forms.Form ShowSpellCheck(object spellCheckTarget);

		System.Windows.Forms.DialogResult ShowSpellCheckDialog(object spellCheckTarget);

		System.Windows.Forms.DialogResult ShowSpellCheckDialog(System.Windows.Forms.IWin32Window owner, object spellCheckTarget);

		/// <summary>
		/// drawParams is passed by ref, so the caller's draw parameters are used and can be changed
		/// in place.
		/// </summary>
		void DrawErrors(object spellCheckTarget, ref UIElementDrawParams drawParams);

		MenuItemDefinition[] GetContextMenuItemsAt(object spellCheckTarget, System.Drawing.Point location);
	}

	public delegate void ScrolledEventHandler(object sender, ScrolledEventArgs e);
}
