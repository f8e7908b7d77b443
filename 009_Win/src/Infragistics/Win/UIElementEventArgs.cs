#region Using directives

using System;
using System.Drawing;
using System.Windows.Forms;

#endregion Using directives

namespace Infragistics.Win
{
	/// <summary>
	/// The event arguments for the UIElement events.
	/// </summary>
	public class UIElementEventArgs : System.EventArgs
	{
		#region Private Members

		private UIElement element;

		#endregion Private Members

		#region Constructor

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="element">UIElement</param>
		public UIElementEventArgs( UIElement element )
		{
			if ( null == element )
				throw new ArgumentNullException();

			this.element = element;
		}

		#endregion Constructor

		#region Element

		/// <summary>
		/// The UIElement for the event.
		/// </summary>
		public UIElement Element { get { return this.element; } }

		#endregion Element
	}

	/// <summary>
	/// The event arguments for the UIElement AfterPositionChanged and
	/// BeforePositionChanged events.
	/// </summary>
	public class UIElementAdjustedEventArgs : UIElementEventArgs
	{
		#region Private Members

		private Point delta;

		#endregion Private Members

		#region Constructor

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="element">UIElement</param>
		/// <param name="delta">Point representing the amount of adjustment</param>
		public UIElementAdjustedEventArgs( AdjustableUIElement element, Point delta )
			: base ( element )
		{
			if ( null == element )
				throw new ArgumentNullException();

			this.delta = delta;
		}

		#endregion Constructor

		#region Delta

		/// <summary>
		/// Point representing the amount of change in adjustment
		/// </summary>
		public Point Delta { get { return this.delta; } }

		#endregion Delta
	}
}
