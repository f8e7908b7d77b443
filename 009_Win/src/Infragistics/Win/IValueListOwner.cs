namespace Infragistics.Win
{
	using System.Drawing;
	using System.Windows.Forms;

	/// <summary>
	/// ValueListOwner interface that "owns"/uses the ValueList. Typically will be EmbeddableImageTextElement.
	/// EmbeddableImageTextElement will generally be used by an EmbeddableEditorBase(Editor) so the IValueListOwner methods will need to pass some information to their
	/// owner.
	/// </summary>
    public interface IValueListOwner
    {
		/// <summary>
		/// The Control for which the ValueList is associated. Used commonly for identifying the control
		/// </summary>
		Control Control	{get;}

		/// <summary>
		/// Same as Control, but gets back a UltraControlBase. Used commonly for identifying the control.
		/// </summary>
		IUltraControl UltraControl { get; }

		/// <summary>
		/// Same as Control, but for editor owners(Editor and UltraCalcManager.FormulaTextEditor). Used for when control doesn't make since (Formula Editor).
		/// </summary>
		Control		EditControl	{get;}

		/// <summary>
		/// Returns the Image List used for the ValueListItems which have images.
		/// </summary>
		ImageList	ImageList	{get;}

		/// <summary>
		/// Indicates whether it is painted like a DropDownList (like the ComboBox). This will impact painting and other actions.
		/// </summary>
		bool IsDropDownList	{get;}

		/// <summary>
		/// Indicates that the ValueList has closed the DownDownList. This is optional, since IValueListOwners won't follow the same patterns.
		/// EditorWithComboValueListButton will follow this pattern to some degree.
		/// </summary>
		void OnCloseUp();

		/// <summary>
		/// Indicates that the SelectedItem has changed in the DropDownList.  This is optional, since IValueListOwners won't follow the same patterns.
		/// EditorWithComboValueListButton will follow this pattern to some degree.
		/// </summary>
		void OnSelectedItemChanged();

		/// <summary>
		/// Indicates that the SelectedItem has been committed.  This is optional, since IValueListOwners won't follow the same patterns.
		/// EditorWithCombo will follow this pattern to some degree.
		/// </summary>
		void OnSelectionChangeCommitted();

		/// <summary>
		/// The size of the value list items
		/// </summary>
		Size SizeOfImages{get;}
			

		/// <summary>
		/// Used to update the AppearanceData structure from an element based AppearanceHolder.
		/// </summary>
		/// <param name="appData"></param>
		/// <param name="requestedProps"></param>
		void ResolveValueListAppearance(ref AppearanceData appData, AppearancePropFlags requestedProps);

		/// <summary>
		/// Used to get the owners ValueLists collection
		/// </summary>
		ValueListsCollection ValueLists { get; }

		/// <summary>
		/// Used to indicate that the list has received focus
		/// </summary>		
		void OnListGotFocus();

		/// <summary>
		/// Gets the <see cref="UltraWinScrollBar.ScrollBarLook"/> to use for any scroll bars associated with the DropDownList.
		/// </summary>
		UltraWinScrollBar.ScrollBarLook ScrollBarLook { get; }

		/// <summary>
		/// Gets the <see cref="Infragistics.Win.UltraWinScrollBar.ScrollBarViewStyle"/> to use for any scroll bars associated with the DropDownList.
		/// </summary>
		UltraWinScrollBar.ScrollBarViewStyle ScrollBarViewStyle { get; } 

		/// <summary>
		/// Gets the display style of the owner.
		/// </summary>
		EmbeddableElementDisplayStyle DisplayStyle { get; } 
	}
}
