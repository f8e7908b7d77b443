using System;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// An editor owner that hands a single value to the editor it is passed to (a group-by row's image
	/// renderer gets the group's cell value through it). It has no editor or element of its own; the
	/// other settings are the defaults of EmbeddableEditorOwnerBase.
	/// </summary>
	internal class ValueEmbeddableEditorOwner : EmbeddableEditorOwnerBase
	{
		private object value;

		internal ValueEmbeddableEditorOwner( object value )
		{
			this.value = value;
		}

		public override bool DesignMode
		{
			get { return false; }
		}

		public override object GetValue( object ownerContext )
		{
			return this.value;
		}

		public override EmbeddableEditorBase GetEditor( object ownerContext )
		{
			return null;
		}

		public override EmbeddableUIElementBase GetEditorElement( object ownerContext )
		{
			return null;
		}
	}
}
