using System;
using System.Drawing;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// The prompt a special row shows over its cells while it invites input, for example the
	/// template add-row prompt or the filter row prompt.
	/// </summary>
	public class RowPromptUIElement : UIElement
	{
		#region Private Members

		private string prompt;

		#endregion Private Members

		#region Constructor

		/// <summary>
		/// Creates a row prompt element.
		/// </summary>
		/// <param name="parent">The row cell area or the cell the prompt is shown over.</param>
		public RowPromptUIElement( UIElement parent ) : base( parent )
		{
		}

		#endregion Constructor

		#region AddRowPromptElementHelper

		// Adds the row's prompt to the parent if the prompt belongs there: over the cell of the band's
		// SpecialRowPromptField column when one is set, otherwise over the whole row cell area. The
		// prompt is shown while the row has one and is not the active row (once the row is being
		// edited the prompt would cover the editors). An existing element is reused: it is either passed
		// in or taken from oldElements.
		//
		internal static void AddRowPromptElementHelper( UltraGridRow row, UIElement parent, 
			UIElementsCollection oldElements, RowPromptUIElement existingElement )
		{
			RowPromptUIElement elem = existingElement;

			if ( null == elem )
				elem = (RowPromptUIElement)UIElement.ExtractExistingElement( oldElements, typeof( RowPromptUIElement ), true );

			string prompt = null != row ? row.RowPromptResolved : null;
			bool show = null != prompt && prompt.Length > 0 && !row.IsActiveRow;

			if ( show )
			{
				UltraGridColumn promptColumn = row.BandInternal.SpecialRowPromptFieldResolved;
				CellUIElementBase cellElem = parent as CellUIElementBase;

				if ( null != cellElem )
					show = null != promptColumn && cellElem.Column == promptColumn;
				else
					show = null == promptColumn;
			}

			if ( !show )
			{
				if ( null != elem )
					elem.Dispose( );

				return;
			}

			if ( null == elem )
				elem = new RowPromptUIElement( parent );

			elem.prompt = prompt;

			parent.ChildElements.Add( elem );
			elem.Rect = parent.RectInsideBorders;
		}

		#endregion AddRowPromptElementHelper

		#region DrawForeground

		/// <summary>
		/// Draws the prompt text in the appearance of the row or cell it is shown over.
		/// </summary>
		/// <param name="drawParams">Structure containing context information required for drawing</param>
		protected override void DrawForeground( ref UIElementDrawParams drawParams )
		{
			if ( null != this.prompt && this.prompt.Length > 0 )
				drawParams.DrawString( this.RectInsideBorders, this.prompt, false, false );
		}

		#endregion DrawForeground

		#region DrawBackColor, DrawImageBackground

		/// <summary>
		/// The prompt is drawn over the cells: it leaves their backgrounds visible.
		/// </summary>
		/// <param name="drawParams">Structure containing context information required for drawing</param>
		protected override void DrawBackColor( ref UIElementDrawParams drawParams )
		{
		}

		/// <summary>
		/// The prompt is drawn over the cells: it leaves their background images visible.
		/// </summary>
		/// <param name="drawParams">Structure containing context information required for drawing</param>
		protected override void DrawImageBackground( ref UIElementDrawParams drawParams )
		{
		}

		#endregion DrawBackColor, DrawImageBackground
	}
}
