/*
 * Draws and lays out a tile panel and carries its settings through serialization. The UI element
 * gets its border style, appearance and role from the panel. While the panel changes mode, it
 * paints tile shadows after the normal draw. On each layout pass it positions scrollbars for the
 * normal and large tile containers and disposes the child elements it replaced. The layout
 * container adapter writes layout results back to the panel as tile bounds, empty-area bounds or
 * the drop-area bounds. The streamer writes through its panel and reads values into its own
 * fields.
 */
using System;
using System.Drawing;
using System.ComponentModel;

using Infragistics.Win;
using Infragistics.Win.Layout;
using Infragistics.Win.AppStyling;
using Infragistics.Shared.Serialization;
using Infragistics.Shared;
using System.Windows.Forms;

namespace Infragistics.Win.Misc
{
	/// <summary>
	/// Root element of the tile panel control; nearly every value it exposes is delegated to the
	/// panel passed to the constructor.
	/// </summary>
	public class UltraTilePanelControlUIElement : Infragistics.Win.Misc.CommonControls.AutoScrollControlUIElement
	{
		UltraTilePanel tilePanel;

		public UltraTilePanelControlUIElement(UltraTilePanel tilePanel)
			: base(tilePanel, tilePanel)
		{
			this.tilePanel = tilePanel;
		}

		public override UIElementBorderStyle BorderStyle
		{
			get
			{
				return this.tilePanel.BorderStyleResolved;
			}
		}
		
		protected override void DrawBackColor(ref UIElementDrawParams drawParams)
		{
			base.DrawBackColor(ref drawParams);
		}

		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			// The panel resolves the appearance first, and the base implementation then works on
			// the same appearance and flags.
			this.tilePanel.ResolveAppearance(ref appearance, ref requestedProps);

			base.InitAppearance(ref appearance, ref requestedProps);
		}

		protected override void OnAfterDraw(ref UIElementDrawParams defaultDrawParams)
		{
			base.OnAfterDraw(ref defaultDrawParams);
			// Tile shadows are drawn only during a mode change; at any other time nothing is
			// painted beyond the base drawing.
			if (!this.tilePanel.IsInModeChangeOperation)
				return;

			TileCollection tiles = this.tilePanel.Tiles;
			for (int i = 0; i < tiles.Count; ++i)
			{
				UltraTile tile = tiles[i];
				// Only paint the drop shadow if the tile is visible and the tile overlaps the tile panel
				// because otherwise we might end up drawing over neighboring fixed tile panels.
				// 
				if (tile.Visible && tile.SettingsResolved.ShowTileShadow)
					if (tile.Bounds.IntersectsWith(this.tilePanel.ClientRectangle))
						DrawUtility.DrawBorderShadow(defaultDrawParams.Graphics, defaultDrawParams.InvalidRect, tile.Bounds, Color.Black, 128, 0, 4);
			}
		}

		protected override void PositionChildElements()
		{
			// The current children are detached so positioning builds a new collection. The old
			// collection is passed along so positioning can consult its elements, and whatever
			// non-null elements it still holds are disposed in the finally block, even if
			// positioning throws.
			UIElementsCollection oldElementsCollection = this.childElementsCollection;
			this.childElementsCollection = null;

			try
			{
				// The normal container is handled before the large one; each one is skipped on its
				// own if it is hidden or not in full trust.
				this.PositionContainerScrollbars(TileState.Normal, oldElementsCollection);
				this.PositionContainerScrollbars(TileState.Large, oldElementsCollection);
			}
			finally
			{
				if (null != oldElementsCollection)
				{
					for (int i = 0; i < oldElementsCollection.Count; i++)
					{
						UIElement element = oldElementsCollection[i];
						if (null != element)
							element.Dispose();
					}
				}
			}
		}

		public override UIRole UIRole
		{
			get
			{
				return this.tilePanel.MainRole;
			}
		}

		/// <summary>
		/// Either sizes the container to its rectangle or lays out custom scrollbars beside it,
		/// then moves the container to the area the scrollbars leave free.
		/// </summary>
		private void PositionContainerScrollbars(TileState state, UIElementsCollection oldElements)
		{
			TileContainerPanel containerPanel = this.tilePanel.GetTileContainer(state);

			if (false == containerPanel.IsFullTrust || false == containerPanel.Visible)
				return;

			Rectangle clipRect = this.tilePanel.GetContainerRectangle(state);

			// With the system scrollbars, no bars are positioned here and only the container's
			// size is set; its location is left unchanged.
			if (false == this.tilePanel.ShouldDisplayCustomScrollbars)
			{
				containerPanel.InternalSetSize(clipRect.Size);
				return;
			}

			// The flag is forced true while the scrollbars are placed, so this work does not mark
			// the control element dirty. The finally block restores the previous value, even when
			// an exception is thrown.
			bool backupPreventDirty = this.tilePanel.PreventDirtyOfControlElement;

			try
			{
				this.tilePanel.PreventDirtyOfControlElement = true;

				bool horzBarVisible, vertBarVisible;
				this.tilePanel.AreScrollBarsVisible(state, out horzBarVisible, out vertBarVisible);

				// The clip rectangle is passed by reference, so the location applied next is the
				// one left after room is taken for the visible bars.
				this.PositionScrollBars(containerPanel, ref clipRect, vertBarVisible, horzBarVisible, oldElements);

				containerPanel.InternalSetLocation(clipRect.Location);
			}
			finally
			{
				this.tilePanel.PreventDirtyOfControlElement = backupPreventDirty;
			}
		}
	}

	/// <summary>
	/// Adapter that the layout engine calls for the container of a single tile state; it stores the
	/// positions it receives on the panel.
	/// </summary>
	internal class TileLayoutContainer : ILayoutContainer
	{
		private TileState state;
		private UltraTilePanel tilePanel;

		public TileLayoutContainer( UltraTilePanel tilePanel, TileState state )
		{
			this.tilePanel = tilePanel;
			this.state = state;
		}

		#region ILayoutContainer Members

		Rectangle ILayoutContainer.GetBounds( object containerContext )
		{
			Control container = this.tilePanel.GetTileContainer( this.state );
			// The origin is the container's display rectangle location, which for a scrolled
			// control includes the scroll offset, paired with the visible client size.
			return new Rectangle( container.DisplayRectangle.Location, container.ClientSize );
		}

		void ILayoutContainer.PositionItem( ILayoutItem item, Rectangle rect, object containerContext )
		{
			EmptyTileAreaLayoutItem etaitem = item as EmptyTileAreaLayoutItem;
			if ( null != etaitem )
			{
				// A drop area replaces the single drop-area rectangle, while other empty areas are
				// added to a list, so that list grows with each call until something clears it.
				if ( etaitem.IsDropArea )
					this.tilePanel.DropAreaBounds = rect;
				else
					this.tilePanel.EmptyTileAreasBounds.Add( rect );

				return;
			}

			TileLayoutItem tileItem = item as TileLayoutItem;
			if ( null == tileItem )
				return;

			// Keep track of the logical tile size so we can reuse it during tile dragging.
			// 
			this.tilePanel.LogicalCellSize = rect.Size;

			Size maxSize = tileItem.Tile.SettingsResolved.MaximumSize;
			// A maximum of zero or less means no limit. Example: a 200-wide cell with a maximum
			// width of 150 gets X moved by (200 - 150) / 2 = 25 and width 150, centering the tile
			// in the cell. The height is handled the same way.
			if ( 0 < maxSize.Width && maxSize.Width < rect.Width )
			{
				rect.X += ( rect.Width - maxSize.Width ) / 2;
				rect.Width = maxSize.Width;
			}
			if ( 0 < maxSize.Height && maxSize.Height < rect.Height )
			{
				rect.Y += ( rect.Height - maxSize.Height ) / 2;
				rect.Height = maxSize.Height;
			}

			// The logical cell size stored above is the full cell, taken before any clamping to
			// the maximum size.
			this.tilePanel.SetTileBounds( tileItem.Tile, rect );
		}

		#endregion
	}

	/// <summary>
	/// Serialization holder for the panel. When created with a panel, it writes the panel's own
	/// data. When created by deserialization, it only holds the values that were read, for later
	/// use.
	/// </summary>
	[Serializable]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
	public sealed class UltraTilePanelStreamer : System.Runtime.Serialization.ISerializable
	{
		private UltraTilePanel tilePanel;
		internal AppearancesCollection appearances;
		internal AppearancesManager appearancesManager;
		internal bool animationsEnabled = true;
		internal Color backColorInternal = UltraTilePanel.DefaultBackColorInternal;
		internal UIElementBorderStyle borderStyle;
		internal UIElementBorderStyle dropAreaBorderStyle;
		internal UIElementBorderStyle emptyTileAreaBorderStyle;
		internal TileOrientation largeTileOrientation;
		internal LargeTilePosition largeTilePosition;
		internal int maximumColumns;
		internal int maximumRows;
		internal int maximumVisibleLargeTiles;
		internal int minimumColumns;
		internal int minimumRows;
		internal Size minimumTileSize = UltraTilePanel.DefaultMinimumTileSize;
		internal UltraWinScrollBar.ScrollBarLook scrollBarLook;
		internal TileCollection tiles;
		internal UltraTileSettings tileSettings;
	
		internal UltraTilePanelStreamer(UltraTilePanel tilePanel)
		{
			this.tilePanel = tilePanel;
		}
		
		/// <summary>
		/// Entries are matched by name, and unknown names are ignored. Each read is given the
		/// current field value as its fallback. Fields missing from the stream keep their initial
		/// values: true for animations, the panel's default back color and minimum tile size, and
		/// the type default for all others.
		/// </summary>
		private UltraTilePanelStreamer(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			// Loop through and deserialize each item in the SerializationInfo
			System.Runtime.Serialization.SerializationInfoEnumerator e = info.GetEnumerator();
			while(e.MoveNext())
			{
				System.Runtime.Serialization.SerializationEntry entry = e.Current;
				switch (entry.Name)
				{
					case "AnimationsEnabled":
						this.animationsEnabled = (bool)Utils.DeserializeProperty(entry, typeof(bool), this.animationsEnabled);
						break;
					case "Appearances":
						this.appearances = (AppearancesCollection)Utils.DeserializeProperty(entry, typeof(AppearancesCollection), this.appearances);
						break;
					case "AppearancesManager":          
						this.appearancesManager = (AppearancesManager)Utils.DeserializeProperty(entry, typeof(AppearancesManager), this.appearancesManager);
						break;
					case "BackColorInternal":
						this.backColorInternal = (Color) Utils.DeserializeProperty(entry, typeof(Color), this.backColorInternal);
						break;
					case "BorderStyle":
						this.borderStyle = (UIElementBorderStyle) Utils.DeserializeProperty(entry, typeof(UIElementBorderStyle), this.borderStyle);
						break;
					case "DropAreaBorderStyle":
						this.dropAreaBorderStyle = (UIElementBorderStyle) Utils.DeserializeProperty(entry, typeof(UIElementBorderStyle), this.dropAreaBorderStyle);
						break;
					case "EmptyTileAreaBorderStyle":
						this.emptyTileAreaBorderStyle = (UIElementBorderStyle) Utils.DeserializeProperty(entry, typeof(UIElementBorderStyle), this.emptyTileAreaBorderStyle);
						break;
					case "LargeTileOrientation":
						this.largeTileOrientation = (TileOrientation) Utils.DeserializeProperty(entry, typeof(TileOrientation), this.largeTileOrientation);
						break;
					case "LargeTilePosition":
						this.largeTilePosition = (LargeTilePosition) Utils.DeserializeProperty(entry, typeof(LargeTilePosition), this.largeTilePosition);
						break;
					case "MaximumColumns":
						this.maximumColumns = (int) Utils.DeserializeProperty(entry, typeof(int), this.maximumColumns);
						break;
					case "MaximumRows":
						this.maximumRows = (int) Utils.DeserializeProperty(entry, typeof(int), this.maximumRows);
						break;
					case "MaximumVisibleLargeTiles":
						this.maximumVisibleLargeTiles = (int) Utils.DeserializeProperty(entry, typeof(int), this.maximumVisibleLargeTiles);
						break;
					case "MinimumColumns":
						this.minimumColumns = (int) Utils.DeserializeProperty(entry, typeof(int), this.minimumColumns);
						break;
					case "MinimumRows":
						this.minimumRows = (int) Utils.DeserializeProperty(entry, typeof(int), this.minimumRows);
						break;
					case "MinimumTileSize":
						this.minimumTileSize = (Size) Utils.DeserializeProperty(entry, typeof(Size), this.minimumTileSize);
						break;
					case "ScrollBarLook":
						this.scrollBarLook = (UltraWinScrollBar.ScrollBarLook) Utils.DeserializeProperty(entry, typeof(UltraWinScrollBar.ScrollBarLook), this.scrollBarLook);
						break;
					case "Tiles":
						this.tiles = (TileCollection) Utils.DeserializeProperty(entry, typeof(TileCollection), this.tiles);
						break;
					case "TileSettings":
						this.tileSettings = (UltraTileSettings) Utils.DeserializeProperty(entry, typeof(UltraTileSettings), this.tileSettings);
						break;
				}
			}
		}

		[System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.LinkDemand, Flags=System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
		void System.Runtime.Serialization.ISerializable.GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			// A streamer built by deserialization has no panel, so serializing it again writes no
			// entries.
			if (null == this.tilePanel)
				return;

			this.tilePanel.GetObjectData(info, context);
		}
	}
}
