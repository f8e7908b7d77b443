using System.Drawing.Drawing2D;

using Infragistics.Win;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinGrid
{
    /// <summary>
	/// UI Element for the ellipsis or dropdown button in a cell that is displaying a non-button provider
	/// </summary>
	public class EditButtonSpaceHolderUIElement : UIElement
	{
        /// <summary>
		/// Constructor. This method is called from InitializeElements
		/// </summary>
		/// <param name="parent">The parent element</param>
		public EditButtonSpaceHolderUIElement( UIElement parent ) : base( parent )
		{
		}

		/// <summary>
		/// InitAppearance
		/// </summary>
		/// <param name="appearance">AppearanceData structure to be initialized</param>
		/// <param name="requestedProps">AppearancePropFlags value indicating which properties are required</param>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			CellUIElementBase parentCell = this.parentElement as CellUIElementBase;

			if ( parentCell != null )
				parentCell.InternalInitAppearance(  ref appearance, ref requestedProps );
		}

	}
}
