#region Using directives

using System.Collections;
using Infragistics.Shared;

#endregion // Using directives

namespace Infragistics.Win.UltraWinGrid
{
    /// <summary>
	/// The enumerator of the SelectedColsCollection collection. It provides the ability to enumerate
	/// the SelectedColsCollection.
	/// </summary>
	/// <remarks>
	/// Returns a strongly-typed enumerator.
	/// </remarks>
	public class ColumnHeaderEnumerator : DisposableObjectEnumeratorBase
	{
		/// <summary>
		/// The enumerator of the SelectedColsCollection collection. It provides the ability to enumerate
		/// the SelectedColsCollection.
		/// </summary>
        public ColumnHeaderEnumerator( SelectedColsCollection columnHeaders )
            : base ( (DisposableObjectCollectionBase)columnHeaders )
        {
        }

		/// <summary>
		/// Gets the current element in the collection.
		/// </summary>
		public ColumnHeader Current
		{
			get
			{
				return (ColumnHeader)((IEnumerator)this).Current;
			}
		}
	} 
}
