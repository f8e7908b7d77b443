#region Using directives


#endregion // Using directives


namespace Infragistics.Win
{
    /// <summary>    
    /// A class that is used to enumerate manual value list collections.
    /// </summary>
    /// <see cref="ValueListItemsCollection"/>
    public class ValueListItemEnumerator : Infragistics.Shared.DisposableObjectEnumeratorBase
    {
        /// <summary>
        /// Creates a new ValueListItemEnumerator
        /// </summary>
        /// <param name="valueListItems"></param>
        public ValueListItemEnumerator( ValueListItemsCollection valueListItems ) : base( valueListItems )
        {
        }

        /// <summary>
        /// Returns a strongly-typed ValueListItem.
        /// </summary>
        public ValueListItem Current
        {
            get
            {
                return (ValueListItem)base.Current;
            }
        }

    }
}
