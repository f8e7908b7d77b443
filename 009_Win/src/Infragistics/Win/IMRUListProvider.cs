using System.Collections;
using System.ComponentModel;
using System.Security.Permissions;


namespace Infragistics.Win
{
	/// <summary>
	/// Interface implemented by objects that support a Most Recently Used list.
	/// </summary>
	[TypeConverter( typeof( IValueListTypeConverter ) )]
	public interface IMRUListProvider
	{
		#region SupportsMRUList

		/// <summary>
		/// Indicates whether the editor supports Most Recently Used list feature.
		/// </summary>
		bool SupportsMRUList
		{
			get;
		} 
		#endregion // SupportsMRUList

		#region MRUList

		/// <summary>
		/// Returns a list of ValueListItem instances in the order in which they have been selected with the most recently selected first.
		/// </summary>
		ArrayList MRUList
		{
			get;
		}
		#endregion // MRUList

		#region MaxItems

		/// <summary>
		/// Returns the maximum number of items allowed in the MRUList.
		/// </summary>
		int MaxItems
		{
			get;
		}
		#endregion // MaxItems

		#region OnSelectionChangeCommitted

		/// <summary>
		/// Adds the specified ValueListItem to the list of items that have been selected.
		/// </summary>
		void OnSelectionChangeCommitted( ValueListItem item );
		#endregion // OnSelectionChangeCommitted
	}
}
