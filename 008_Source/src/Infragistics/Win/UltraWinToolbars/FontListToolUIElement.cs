using Infragistics.Win;
using Infragistics.Shared;
using Infragistics.Win.UltraWinEditors;



namespace Infragistics.Win.UltraWinToolbars
{
	#region FontListToolUIElement class

	/// <summary>
	/// The ui element which represents a font list.
	/// </summary>
	public class FontListToolUIElement : ComboBoxToolUIElement
	{
		#region Constructor

		/// <summary>
		/// Creates a font list tool element instance
		/// </summary>
		/// <param name="tool">The object associated with this element</param>
        /// <param name="parent">The parent of this element</param>
        public FontListToolUIElement(UIElement parent, ToolBase tool)
            : base(parent, tool)
        { 
        }

		#endregion // Constructor
	}
	#endregion // FontListToolUIElement class

}
