using Infragistics.Win;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// ToolbarPickerMenuControlUIElement.
	/// </summary>
    public class ToolbarPickerMenuControlUIElement : Infragistics.Win.UltraWinToolbars.PopupMenuControlUIElement
    {
        #region Constructor
        internal ToolbarPickerMenuControlUIElement( ToolbarPickerMenuControl popupControl ) : base( popupControl )
		{
		}
        #endregion Constructor

        #region Properties
		#region ChildElementArrayCapacity

		/// <summary>
		/// Gets the capacity of the child array.
		/// </summary>
		protected override int ChildElementArrayCapacity
		{
			get 
			{ 
				return this.Toolbar.Tools.Count + 5;
			}
		}

		#endregion ChildElementArrayCapacity

        #region Toolbar
		
		/// <summary>
		/// Returns the toolbar associated with the PopupControl of the Element.
		/// </summary>
		public UltraToolbar Toolbar
		{
			get { return ((ToolbarPickerMenuControl)this.PopupControl).Toolbar as UltraToolbar; }
		}
		#endregion Toolbar
        #endregion Properties
    }
}
