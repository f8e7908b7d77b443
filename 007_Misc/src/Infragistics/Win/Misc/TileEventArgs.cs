using System;
using System.ComponentModel;

namespace Infragistics.Win.Misc
{
	#region TileEventArgs

	/// <summary>
	/// Event arguments naming the tile of a tile panel event.
	/// </summary>
	public class TileEventArgs : EventArgs
	{
		private UltraTile tile;

		/// <summary>
		/// Initializes the arguments for the tile.
		/// </summary>
		public TileEventArgs( UltraTile tile )
		{
			this.tile = tile;
		}

		/// <summary>
		/// Returns the tile of the event.
		/// </summary>
		public UltraTile Tile
		{
			get { return this.tile; }
		}
	}

	/// <summary>
	/// Event arguments naming the tile of a tile panel event that can be cancelled.
	/// </summary>
	public class CancelableTileEventArgs : CancelEventArgs
	{
		private UltraTile tile;

		/// <summary>
		/// Initializes the arguments for the tile.
		/// </summary>
		public CancelableTileEventArgs( UltraTile tile )
		{
			this.tile = tile;
		}

		/// <summary>
		/// Returns the tile of the event.
		/// </summary>
		public UltraTile Tile
		{
			get { return this.tile; }
		}
	}

	#endregion // TileEventArgs

	#region Closing and state

	/// <summary>Event arguments for the TileClosing event of the <see cref="UltraTilePanel"/>.</summary>
	public class TileClosingEventArgs : CancelableTileEventArgs
	{
		/// <summary>Initializes the arguments for the tile being closed.</summary>
		public TileClosingEventArgs( UltraTile tile ) : base( tile ) { }
	}

	/// <summary>Event arguments for the TileClosed event of the <see cref="UltraTilePanel"/>.</summary>
	public class TileClosedEventArgs : TileEventArgs
	{
		/// <summary>Initializes the arguments for the closed tile.</summary>
		public TileClosedEventArgs( UltraTile tile ) : base( tile ) { }
	}

	/// <summary>Event arguments for the TileStateChanging event of the <see cref="UltraTilePanel"/>.</summary>
	public class TileStateChangingEventArgs : CancelableTileEventArgs
	{
		private TileState newState;

		/// <summary>Initializes the arguments for the tile and the state it is about to take.</summary>
		public TileStateChangingEventArgs( UltraTile tile, TileState newState ) : base( tile )
		{
			this.newState = newState;
		}

		/// <summary>Returns the state the tile is about to take.</summary>
		public TileState NewState
		{
			get { return this.newState; }
		}
	}

	/// <summary>Event arguments for the TileStateChanged event of the <see cref="UltraTilePanel"/>.</summary>
	public class TileStateChangedEventArgs : TileEventArgs
	{
		/// <summary>Initializes the arguments for the tile whose state changed.</summary>
		public TileStateChangedEventArgs( UltraTile tile ) : base( tile ) { }
	}

	#endregion // Closing and state

	#region Dragging and moving

	/// <summary>Event arguments for the TileDragging event of the <see cref="UltraTilePanel"/>.</summary>
	public class TileDraggingEventArgs : CancelableTileEventArgs
	{
		/// <summary>Initializes the arguments for the tile about to be dragged.</summary>
		public TileDraggingEventArgs( UltraTile tile ) : base( tile ) { }
	}

	/// <summary>Event arguments for the TileDragged event of the <see cref="UltraTilePanel"/>.</summary>
	public class TileDraggedEventArgs : TileEventArgs
	{
		/// <summary>Initializes the arguments for the dragged tile.</summary>
		public TileDraggedEventArgs( UltraTile tile ) : base( tile ) { }
	}

	/// <summary>Event arguments for the TileDragOverPosition event of the <see cref="UltraTilePanel"/>.</summary>
	public class TileDragOverPositionEventArgs : CancelableTileEventArgs
	{
		/// <summary>Initializes the arguments for the tile dragged over a position.</summary>
		public TileDragOverPositionEventArgs( UltraTile tile ) : base( tile ) { }
	}

	/// <summary>Event arguments for the TileDropped event of the <see cref="UltraTilePanel"/>.</summary>
	public class TileDroppedEventArgs : TileEventArgs
	{
		/// <summary>Initializes the arguments for the dropped tile.</summary>
		public TileDroppedEventArgs( UltraTile tile ) : base( tile ) { }
	}

	/// <summary>Event arguments for the TileMoving event of the <see cref="UltraTilePanel"/>.</summary>
	public class TileMovingEventArgs : CancelableTileEventArgs
	{
		/// <summary>Initializes the arguments for the tile about to move.</summary>
		public TileMovingEventArgs( UltraTile tile ) : base( tile ) { }
	}

	/// <summary>Event arguments for the TileMoved event of the <see cref="UltraTilePanel"/>.</summary>
	public class TileMovedEventArgs : TileEventArgs
	{
		/// <summary>Initializes the arguments for the moved tile.</summary>
		public TileMovedEventArgs( UltraTile tile ) : base( tile ) { }
	}

	#endregion // Dragging and moving

	#region Header buttons

	/// <summary>Event arguments for a click on a header button of a tile, before the button acts.</summary>
	public class TileHeaderButtonClickingEventArgs : CancelableTileEventArgs
	{
		private TileHeaderButtonType buttonType;

		/// <summary>Initializes the arguments for the tile and the clicked button.</summary>
		public TileHeaderButtonClickingEventArgs( UltraTile tile, TileHeaderButtonType buttonType ) : base( tile )
		{
			this.buttonType = buttonType;
		}

		/// <summary>Returns the clicked button.</summary>
		public TileHeaderButtonType ButtonType
		{
			get { return this.buttonType; }
		}
	}

	/// <summary>Event arguments for a click on a header button of a tile, after the button acted.</summary>
	public class TileHeaderButtonClickedEventArgs : TileEventArgs
	{
		private TileHeaderButtonType buttonType;

		/// <summary>Initializes the arguments for the tile and the clicked button.</summary>
		public TileHeaderButtonClickedEventArgs( UltraTile tile, TileHeaderButtonType buttonType ) : base( tile )
		{
			this.buttonType = buttonType;
		}

		/// <summary>Returns the clicked button.</summary>
		public TileHeaderButtonType ButtonType
		{
			get { return this.buttonType; }
		}
	}

	#endregion // Header buttons
}
