using System;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// The square between the horizontal and the vertical scroll bar of the grid's data area.
	/// </summary>
	public class GridScrollbarIntersectionUIElement : ScrollbarIntersectionUIElement
	{
		#region Constructor

		/// <summary>
		/// Creates the intersection element.
		/// </summary>
		/// <param name="parent">The data area element.</param>
		public GridScrollbarIntersectionUIElement( UIElement parent ) : base( parent )
		{
		}

		#endregion Constructor

		#region ResolveControlAppearance

		/// <summary>
		/// Applies the layout's <see cref="UltraGridLayout.ScrollbarIntersectionAppearance"/>.
		/// </summary>
		/// <param name="appData">The appearance being resolved.</param>
		/// <param name="requestedProps">The properties still to resolve.</param>
		protected override void ResolveControlAppearance( ref AppearanceData appData, ref AppearancePropFlags requestedProps )
		{
			DataAreaUIElement dataArea = this.Parent as DataAreaUIElement;

			if ( null != dataArea && null != dataArea.Layout )
				dataArea.Layout.MergeLayoutAppearances( ref appData, ref requestedProps, 
					UltraGridLayout.LayoutAppearanceIndex.ScrollbarIntersectionAppearance );
		}

		#endregion ResolveControlAppearance
	}
}
