namespace Infragistics.Win.UltraWinGrid
{
    using System.Windows.Forms;

    /// <summary>
    /// Event arguments for UltraWinGrid click dropDown Events
    /// </summary>
    public class DropDownEventArgs : System.EventArgs
    {
        private Control owner;

        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="owner">The associated control</param>
        public DropDownEventArgs(Control owner)
        {
            this.owner = owner;
        }
        #endregion //Constructor

        #region Owner

        /// <summary>
        /// The associated Control.
        /// </summary>
        public Control Owner
        {
            get { return this.owner; }
        }
        #endregion //Owner
    }
}
