using System.Windows.Forms;

namespace Infragistics.Win
{	
	/// <summary>
	/// This interface defines methods that interface with the rest of the Embeddable controls.
	/// </summary>
	public interface IEmbeddableTextBoxListener
	{
		/// <summary>Invoked when a key is pressed down.</summary>
		void OnKeyDown( KeyEventArgs e );
		/// <summary>Invoked when a character key is pressed.</summary>
		void OnKeyPress( KeyPressEventArgs e );
		/// <summary>Invoked when a key is released.</summary>
		void OnKeyUp( KeyEventArgs e );
		/// <summary>Invoked when the text changes.</summary>
		void OnTextChanged( );
		/// <summary>Invoked when the text box loses focus.</summary>
		void OnLeave( );
		/// <summary>Invoked when the mouse wheel is rotated.</summary>
		void OnMouseWheel( MouseEventArgs e );
		/// <summary>Invoked when the text box is clicked.</summary>
		void OnClick( );
		/// <summary>Invoked when the text box is double clicked.</summary>
		void OnDoubleClick( );
		/// <summary>Invoked when the mouse moves.</summary>
		void OnMouseMove( MouseEventArgs e );
		/// <summary>Invoked when the mouse hovers.</summary>
		void OnMouseHover( );
		/// <summary>Invoked when a mouse button is pressed.</summary>
		void OnMouseDown( MouseEventArgs e );
		/// <summary>Invoked when a mouse button is released.</summary>
		void OnMouseUp( MouseEventArgs e );
	}
}
