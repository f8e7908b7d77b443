using System.ComponentModel;
using System.Security.Permissions; 

namespace Infragistics.Win
{
	/// <summary>
	/// Interface implemented by objects that provide an embeddable editor.
	/// </summary>
	public interface IProvidesEmbeddableEditor
	{
		/// <summary>
		/// Returns the embeddable editor.
		/// </summary>
		EmbeddableEditorBase Editor { get; }

	}
}
