using System;
using System.ComponentModel;
using System.Drawing;

using Infragistics.Shared;
using Infragistics.Win;

namespace Infragistics.Win.FormattedLinkLabel
{
	#region UltraFormattedLinkLabel

	/// <summary>
	/// A label that shows formatted text with links; it takes no focus and raises
	/// <see cref="UltraFormattedTextEditorBase"/>'s LinkClicked when a link is clicked.
	/// </summary>
	[ToolboxItem( true )]
	public class UltraFormattedLinkLabel : UltraFormattedTextEditorBase
	{
		#region CreateControlUIElement

		internal override FormattedTextEditorControlUIElementBase CreateControlUIElement()
		{
			return new FormattedLinkLabelControlUIElement( this );
		}

		#endregion // CreateControlUIElement

		#region CreateEditorOwner

		/// <summary>
		/// Creates the owner through which the embedded editor reads the settings of the label.
		/// </summary>
		protected override EmbeddableEditorOwnerBase CreateEditorOwner()
		{
			return new FormattedLinkLabelOwnerInfo( this );
		}

		#endregion // CreateEditorOwner
	}

	#endregion // UltraFormattedLinkLabel
}
