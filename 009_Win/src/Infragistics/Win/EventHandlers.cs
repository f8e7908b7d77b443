using System;

namespace Infragistics.Win
{
	/// <summary>
	/// Delegate for drawing a value list item.
	/// </summary>
	public delegate void DrawValueListItemEventHandler( object sender, DrawValueListItemEventArgs e );

	/// <summary>
	/// Delegate for a click on an embeddable element.
	/// </summary>
	public delegate void EmbeddableClickEventHandler( object sender, EmbeddableClickEventArgs e );

	/// <summary>
	/// Delegate for a mouse down on an embeddable element.
	/// </summary>
	public delegate void EmbeddableMouseDownEventHandler( object sender, EmbeddableMouseDownEventArgs e );

	/// <summary>
	/// Delegate for a mouse event on an embeddable element.
	/// </summary>
	public delegate void EmbeddableMouseEventHandler( object sender, EmbeddableMouseEventArgs e );
}
