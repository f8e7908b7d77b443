using System;
using System.Windows.Forms;

namespace Infragistics.Win.Misc
{
	#region SplitterDragStartEventArgs

	/// <summary>
	/// Event arguments for the SplitterDragStart event of the <see cref="UltraSplitter"/>.
	/// </summary>
	public class SplitterDragStartEventArgs : EventArgs
	{
		private Orientation splitterOrientation;

		/// <summary>
		/// Initializes a new <see cref="SplitterDragStartEventArgs"/>.
		/// </summary>
		public SplitterDragStartEventArgs( Orientation splitterOrientation )
		{
			this.splitterOrientation = splitterOrientation;
		}

		/// <summary>
		/// Returns whether the splitter being dragged is vertical or horizontal.
		/// </summary>
		public Orientation SplitterOrientation
		{
			get { return this.splitterOrientation; }
		}
	}

	#endregion // SplitterDragStartEventArgs

	#region SplitterDraggingEventArgs

	/// <summary>
	/// Event arguments for the SplitterDragging event of the <see cref="UltraSplitter"/>: the extent the
	/// target control would get, which a handler may change within the minimum and maximum.
	/// </summary>
	public class SplitterDraggingEventArgs : SplitterDragStartEventArgs
	{
		private UltraSplitterUIElement.UltraSplitterUIElementDraggingInfo info;

		/// <summary>
		/// Initializes a new <see cref="SplitterDraggingEventArgs"/> over the drag information of the splitter element.
		/// </summary>
		public SplitterDraggingEventArgs( UltraSplitterUIElement.UltraSplitterUIElementDraggingInfo info )
			: base( info.SplitterOrientation )
		{
			this.info = info;
		}

		/// <summary>
		/// Returns or sets the extent of the target control at the current mouse position.
		/// </summary>
		public int NewTargetExtent
		{
			get { return this.info.NewTargetExtent; }
			set { this.info.NewTargetExtent = value; }
		}
	}

	#endregion // SplitterDraggingEventArgs

	#region SplitterDragCompletedEventArgs

	/// <summary>
	/// Event arguments for the SplitterDragCompleted event of the <see cref="UltraSplitter"/>.
	/// </summary>
	public class SplitterDragCompletedEventArgs : SplitterDragStartEventArgs
	{
		/// <summary>
		/// Initializes a new <see cref="SplitterDragCompletedEventArgs"/>.
		/// </summary>
		public SplitterDragCompletedEventArgs( Orientation splitterOrientation ) : base( splitterOrientation )
		{
		}
	}

	#endregion // SplitterDragCompletedEventArgs

	#region SplitterDragCancelledEventArgs

	/// <summary>
	/// Event arguments for the SplitterDragCancelled event of the <see cref="UltraSplitter"/>.
	/// </summary>
	public class SplitterDragCancelledEventArgs : SplitterDragStartEventArgs
	{
		/// <summary>
		/// Initializes a new <see cref="SplitterDragCancelledEventArgs"/>.
		/// </summary>
		public SplitterDragCancelledEventArgs( Orientation splitterOrientation ) : base( splitterOrientation )
		{
		}
	}

	#endregion // SplitterDragCancelledEventArgs
}
