/*
 * Wraps an UltraFormattedTextEditor as a control UI element and exposes that editor through a
 * typed property.
 */
using System.Windows.Forms;

using Infragistics.Shared;
using Infragistics.Win;

namespace Infragistics.Win.FormattedLinkLabel
{
	/// <summary>
	/// Defines a control UIElement for UltraFormattedTextEditor.  Derives from FormattedTextEditorControlUIElementBase
	/// </summary>
	public class FormattedTextEditorControlUIElement : FormattedTextEditorControlUIElementBase
	{
		internal FormattedTextEditorControlUIElement( UltraFormattedTextEditor formattedTextEditor ) : base( formattedTextEditor )
		{
		}

		/// <summary>
		/// The explicit cast throws InvalidCastException if Control holds anything other than an
		/// UltraFormattedTextEditor.
		/// </summary>
		internal UltraFormattedTextEditor FormattedTextEditor { get { return (UltraFormattedTextEditor)this.Control; } }
	}
}
