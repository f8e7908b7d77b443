using Infragistics.Win;

namespace Infragistics.Win.UltraWinEditors.UltraWinCalc
{
	/// <summary>
	/// The embeddable element of a <see cref="CalcDropDownEditor"/>: a text area with the button that drops
	/// the calculator down. Its type identifies the elements the editor can reuse.
	/// </summary>
	public class EmbeddableCalcDropDownUIElement : EditorWithTextAndDropDownUIElementBase
	{
		/// <summary>
		/// Initializes a new <see cref="EmbeddableCalcDropDownUIElement"/>.
		/// </summary>
		public EmbeddableCalcDropDownUIElement( UIElement parentElement, EmbeddableEditorOwnerBase owner, CalcDropDownEditor editor, object ownerContext, bool includeEditElements, bool reserveSpaceForEditElements, bool drawOuterBorders, bool isToolTip )
			: base( parentElement, owner, editor, ownerContext, includeEditElements, reserveSpaceForEditElements, drawOuterBorders, isToolTip )
		{
		}
	}
}
