namespace Infragistics.Win
{
	using System.Drawing;
	using System.Windows.Forms;

	/// <summary>
	/// ValueList interface used for lookups. List of allowable values.
	/// </summary>
	[System.ComponentModel.TypeConverter(typeof(IValueListTypeConverter))]
	public interface IValueList
	{
		/// <summary>
		/// This event is fired when the list changes. 
		/// </summary>
		event ValueListChangedEventHandler ListChanged;

		/// <summary>
		/// This method closes the dropdown list.
		/// </summary>
		void CloseUp();

		/// <summary>
		/// This method is called when the list needs to be activated
		/// </summary>
		/// <param name="owner">owner of the list</param>
		void Activate(IValueListOwner owner);

		/// <summary>
		/// This method is called when the list needs to be deactivated.
		/// </summary>
		/// <param name="owner">owner of the list</param>
		void DeActivate(IValueListOwner owner);

		/// <summary>
		/// This method displays the list at the given coordinates.
		/// </summary>
		/// <param name="editAreaInScreenCoords"></param>
		/// <param name="index"></param>
		/// <param name="text"></param>
		/// <returns></returns>
		bool DropDown(Rectangle editAreaInScreenCoords, int index, string text);

		/// <summary>
		/// This method returns the text corresponding to the given value parameter.
		/// </summary>
		/// <param name="dataValue">Find the text for the specified value</param>
		/// <param name="index">the index of the item that contains dataValue</param>
		/// <returns></returns>
		string GetText(object dataValue, ref int index);

		/// <summary>
		/// This method returns the text corresponding to the given index parameter.
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		string GetText(int index);

		/// <summary>
		/// This method returns the value that corresponds to the given text parameter. It returns null if not found.
		/// </summary>
		/// <param name="text">The text to search for</param>
		/// <param name="index">The index value of the text to search for</param>
		/// <returns></returns>
		object GetValue(string text, ref int index);

		/// <summary>
		/// Returns the value that corresponds to the given text parameter. 
		/// It returns null if not found.
		/// </summary>
		/// <param name="text">The text to search for</param>
		/// <param name="index">The index value of the text to search for</param>
		/// <param name="beginAtIndex">The index value in which to begin the seach</param>
		/// <param name="partial">Whether you want to search for partial strings or not</param>
		/// <returns></returns>
		object GetValue(string text, ref int index,int beginAtIndex, bool partial);

		/// <summary>
		/// This method returns the value corresponding to the given index parameter.
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		object GetValue(int index);

		/// <summary>
		/// Indicates whether the dropdown list is opened or not.
		/// </summary>
		bool IsDroppedDown{get;}

		/// <summary>
		/// Gets or sets the selected item or the item being hovered over in the dropdown list
		/// </summary>
		int SelectedItemIndex {get; set;}

		/// <summary>
		/// This property indicates the number of possible values in the list.
		/// </summary>
		int ItemCount {get;}

		/// <summary>
		///  This method is used to scroll the list a page up or down.
		/// </summary>
		/// <param name="pageUp"></param>
		void ScrollPageUpPageDown( bool pageUp);

		/// <summary>
		/// Used to update the AppearanceData structure from an element based AppearanceHolder.
		/// </summary>
		/// <param name="itemIndex"></param>
		/// <param name="appData"></param>
		/// <param name="flags"></param>
		/// <param name="componentRole">The role the object that is playing to resolve the appearance</param>
		void ResolveItemAppearance(int itemIndex, ref AppearanceData appData, ref AppearancePropFlags flags, AppStyling.ComponentRole componentRole);

		/// <summary>
		/// Used to determine if we should display the text member in the dropdown list. If false, we can call GetImage.
		/// </summary>
		bool ShouldDisplayText { get; }

		/// <summary>
		/// Used to determine if we should display a image member in the dropdown list. If false, we can call GetText.
		/// </summary>
		bool ShouldDisplayImage { get; }

		/// <summary>
		/// Indicates whether the list is sorted by value.
		/// </summary>
		bool SortByValue { get; }

		/// <summary>
		/// This method is used to move the selected item down a list or the item being hovered over down a list.
		/// </summary>
		/// <param name="previous"></param>
		void MoveNextItemPreviousItem(bool previous);


		/// <summary>
		/// This method is used to move the selected item to the first or the item being hovered over to the list.
		/// </summary>
		/// <param name="last"></param>
		void MoveFirstItemLastItem(bool last);
	}
}
