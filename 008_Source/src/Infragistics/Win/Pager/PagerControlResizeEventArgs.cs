using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinTabs;

namespace Infragistics.Win.Pager
{
	/// <summary>
	/// Class used by the <see cref="PagerControlResizeEventHandler"/>
	/// </summary>
	public class PagerControlResizeEventArgs : System.EventArgs
	{
		#region Private Members

		private Size availableSize;
		private Orientation orientation;
		private Size controlSize;
		private Control control;

		#endregion Private Members

		#region Constructor

		/// <summary>
		/// Initializes a <see cref="PagerControlResizeEventArgs"/>
		/// </summary>
		/// <param name="orientation">The 'orientation' that the control will be resized, i.e. if the Width or Height is being modified.</param>
		/// <param name="availableSize">The available width/height into which the control is being requested to be sized</param>
		/// <param name="controlSize">The current width/height of the control</param>
		/// <param name="control">The control being resized</param>
		public PagerControlResizeEventArgs( Orientation orientation, Size availableSize, Size controlSize, Control control )
		{
			this.orientation = orientation;
			this.availableSize = availableSize;
			this.controlSize = controlSize;
			this.control = control;
		}

		#endregion Constructor

		#region Properties

		#region Orientation

		/// <summary>
		/// Gets the 'orientation' that indicates if the requested size is the control's height or width.
		/// </summary>
		public Orientation Orientation
		{
			get { return this.orientation; }
		}

		#endregion Orientation

		#region Control

		/// <summary>
		/// The control being resized.
		/// </summary>
		public Control Control
		{
			get { return this.control; }
		}
		#endregion Control

		#region AvailableSize

		/// <summary>
		/// Gets the available height in which the height is being calculated or the width in which the new width is being calculated
		/// </summary>
		public Size AvailableSize
		{
			get { return this.availableSize; }
		}

		#endregion AvailableSize

		#region NewControlSize

		/// <summary>
		/// Gets/sets the new size of the control.
		/// </summary>
		/// <remarks>
		/// <p class="body">The initial value is the current control <see cref="Control.Size"/>. The size value of the control along the  
		/// <see cref="Orientation"/>, i.e. <see cref="Size.Width"/> or <see cref="Size.Height"/> accordingly, can be changed to provide a 
		/// custom size for the control.</p>
		/// </remarks>
		public Size NewControlSize
		{
			get { return this.controlSize; }
			set { this.controlSize = value; }
		}
		#endregion NewControlSize

		#endregion Properties
	}
}
