using System.ComponentModel;

namespace Infragistics.Win.UltraWinDataSource
{
    /// <summary>
    /// Provides data for the <see cref="UltraDataSource.ListChanged"/> event.
    /// </summary>
    public class UltraDataSourceListChangedEventArgs : ListChangedEventArgs
    {
        #region Constructor

        /// <summary>
        /// Constructs an instance of an <see cref="UltraDataSourceListChangedEventArgs"/>.
        /// </summary>
        /// <param name="listChangedType">The <see cref="ListChangedType"/> value describing the operation which caused the event.</param>
        /// <param name="newIndex">The new index of the changed item.</param>
        /// <param name="oldIndex">The old index of the changed item.</param>
        public UltraDataSourceListChangedEventArgs(ListChangedType listChangedType, int newIndex, int oldIndex)
            : base(listChangedType, newIndex, oldIndex)
        {
        }

        /// <summary>
        /// Constructs an instance of an <see cref="UltraDataSourceListChangedEventArgs"/>.
        /// </summary>
        /// <param name="listChangedType">The <see cref="ListChangedType"/> value describing the operation which caused the event.</param>
        /// <param name="propDesc">The metadata information of the property which change triggered the event.</param>
        public UltraDataSourceListChangedEventArgs(ListChangedType listChangedType, PropertyDescriptor propDesc)
            : base(listChangedType, propDesc)
        {
        }

        /// <summary>
        /// Constructs an instance of an <see cref="UltraDataSourceListChangedEventArgs"/>.
        /// </summary>
        /// <param name="listChangedType">The <see cref="ListChangedType"/> value describing the operation which caused the event.</param>
        /// <param name="newIndex">The index of the item involved.</param>
        public UltraDataSourceListChangedEventArgs(ListChangedType listChangedType, int newIndex)
            : base(listChangedType, newIndex)
        {
        }

        /// <summary>
        /// Constructs an instance of an <see cref="UltraDataSourceListChangedEventArgs"/>, where the event was caused by the addidtion or removal of a property from an item in the list. 
        /// </summary>
        /// <param name="listChangedType">The <see cref="ListChangedType"/> value describing the operation which caused the event.</param>
        /// <param name="newIndex">The index of the item involved</param>
        /// <param name="propertyDescriptor">A <see cref="PropertyDescriptor"/> that describes the metadata information of the new property.</param>
        public UltraDataSourceListChangedEventArgs(ListChangedType listChangedType, int newIndex, PropertyDescriptor propertyDescriptor)
            : base(listChangedType, newIndex, propertyDescriptor)
        {
        }
 
        #endregion
    }
}
