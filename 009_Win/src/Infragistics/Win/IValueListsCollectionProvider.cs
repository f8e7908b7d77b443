namespace Infragistics.Win
{
    using System.Windows.Forms;

    /// <summary>
    /// Implemented by a class that presents a member of type <see cref="ValueListsCollection"/>.
    /// </summary>
    public interface IValueListsCollectionProvider
    {
        /// <summary>
        /// A <see cref="ValueListsCollection"/> associated with a <see cref="Infragistics.Win.UltraWinGrid.UltraGrid"/> instance.
        /// </summary>
        ValueListsCollection ValueLists { get; }

        /// <summary>
        /// Extendee <see cref="Control"/> for <see cref="ValueListsCollection"/>.
        /// </summary>
        Control Control { get; }
    }
}
