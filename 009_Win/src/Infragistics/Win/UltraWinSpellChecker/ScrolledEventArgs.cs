using System;
using System.Windows.Forms;
using System.Diagnostics;

namespace Infragistics.Win.UltraWinSpellChecker
{
	/// <summary>
	/// Scrolled event arguments
	/// </summary>
	[DebuggerDisplay("ScrollOrientation: {scrollOrientation}, IsScrollEnd: {isScrollEnd}")]
	public class ScrolledEventArgs : EventArgs
	{
		#region Private Vars

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private Orientation scrollOrientation;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private bool isScrollEnd;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int thumbPosition;

		#endregion //Private Vars

		#region Constructor

		/// <summary>
		/// Initializes a new instance of ScrolledEventArgs.
		/// </summary>
		public ScrolledEventArgs(Orientation scrollOrientation, bool isScrollEnd)
			: this( scrollOrientation, isScrollEnd, -1 )
		{
		}

		/// <summary>
		/// Initializes a new instance of ScrolledEventArgs.
		/// </summary>
		public ScrolledEventArgs( Orientation scrollOrientation, bool isScrollEnd, int thumbPosition )
		{
			this.scrollOrientation = scrollOrientation;
			this.isScrollEnd = isScrollEnd;
			this.thumbPosition = thumbPosition;
		}
		#endregion //Constructor

		#region Properties Public

		/// <summary>
		/// Gets the orientation of the scroll. Indicates the arrows that have been clicked.
		/// </summary>
		public Orientation ScrollOrientation
		{
			get { return this.scrollOrientation; }
		}

		/// <summary>
		/// Indicates if the scroll is at the end of the control, i.e. if the limit of the scroll
		/// has been reached in the corresponding position.
		/// </summary>
		public bool IsScrollEnd
		{
			get { return this.isScrollEnd; }
		}

		/// <summary>
		/// Indicates the position of the thumb when the scoll event has occured
		/// </summary>
		public int ThumbPosition
		{
			get { return this.thumbPosition; }
		}
		#endregion //Properties 
	}
}
