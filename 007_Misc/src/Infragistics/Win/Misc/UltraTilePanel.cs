using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.Serialization;
using System.Windows.Forms;

using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win.AppStyling;
using Infragistics.Win.Layout;
using Infragistics.Win.Misc.CommonControls;
using Infragistics.Win.UltraWinScrollBar;

namespace Infragistics.Win.Misc
{
	#region UltraTilePanel

	/// <summary>
	/// A panel that arranges its <see cref="Tiles"/> in a grid. A tile switched to the large state takes the large
	/// area of the panel, the normal tiles then line up beside it; the header buttons of a tile switch its state
	/// and close it.
	/// </summary>
	[ToolboxItem( true )]
	[LicenseProvider( typeof( UltraLicenseProvider ) )]
	[UltraLicense( "UltraTilePanel" )]
	public class UltraTilePanel : UltraControlBase, IAutoScrollControl, IImageListProvider, IUltraLicensedComponent
	{
		#region Constants

		internal static readonly Color DefaultBackColorInternal = SystemColors.Control;
		internal static readonly Size DefaultMinimumTileSize = new Size( 80, 60 );

		// The share of the panel the large tiles take.
		private const double LargeAreaRatio = 0.75;

		#endregion // Constants

		#region Member Variables

		private UltraTilePanelControlUIElement controlElement;
		private TileContainerPanel normalContainer;
		private TileContainerPanel largeContainer;
		private TileCollection tiles;
		private UltraTileSettings tileSettings;
		private AppearancesCollection appearances;
		private ScrollBarLook scrollBarLook;
		private ImageList imageList;
		private UIElementBorderStyle borderStyle = UIElementBorderStyle.Default;
		private Size minimumTileSize = DefaultMinimumTileSize;
		private AutoSizeMode autoSizeMode = AutoSizeMode.GrowOnly;
		private bool preventDirtyOfControlElement;
		private bool isInModeChangeOperation;
		private Rectangle dropAreaBounds = Rectangle.Empty;
		private List<Rectangle> emptyTileAreasBounds = new List<Rectangle>();
		private Size logicalCellSize = Size.Empty;

		private UltraLicense license;

		/// <summary>
		/// Implementation of IUltraLicensedComponent.License
		/// </summary>
		UltraLicense IUltraLicensedComponent.License { get { return this.license; } }

		#endregion // Member Variables

		#region Constructor

		/// <summary>
		/// Initializes a new, empty <see cref="UltraTilePanel"/>.
		/// </summary>
		public UltraTilePanel()
		{
			// verify the UltraTilePanel license at design time and runtime
			this.license = Utilities.ValidateLicense( typeof( UltraTilePanel ), this );

			this.BackColor = DefaultBackColorInternal;

			this.normalContainer = new TileContainerPanel( this );
			this.largeContainer = new TileContainerPanel( this );
			this.largeContainer.Visible = false;

			this.Controls.Add( this.normalContainer );
			this.Controls.Add( this.largeContainer );
		}

		#endregion // Constructor

		#region Events

		/// <summary>
		/// Occurs before a tile is closed; the handler may cancel it.
		/// </summary>
		public event TileClosingEventHandler TileClosing;

		/// <summary>
		/// Occurs after a tile was closed.
		/// </summary>
		public event TileClosedEventHandler TileClosed;

		/// <summary>
		/// Occurs before a tile changes between the normal and the large state; the handler may cancel it.
		/// </summary>
		public event TileStateChangingEventHandler TileStateChanging;

		/// <summary>
		/// Occurs after a tile changed its state.
		/// </summary>
		public event TileStateChangedEventHandler TileStateChanged;

		#endregion // Events

		#region Properties

		#region Appearances

		/// <summary>
		/// Returns the appearances the tile settings may share.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		[LocalizedDescription( "LD_UltraTilePanel_P_Appearances" )]
		[LocalizedCategory( "LC_Appearance" )]
		public AppearancesCollection Appearances
		{
			get
			{
				if ( this.appearances == null )
					this.appearances = new AppearancesCollection( this );

				return this.appearances;
			}
		}

		#endregion // Appearances

		#region BorderStyle

		/// <summary>
		/// Returns or sets the border of the panel.
		/// </summary>
		[DefaultValue( UIElementBorderStyle.Default )]
		[LocalizedDescription( "LD_UltraTilePanel_P_BorderStyle" )]
		[LocalizedCategory( "LC_Appearance" )]
		public UIElementBorderStyle BorderStyle
		{
			get { return this.borderStyle; }
			set
			{
				if ( this.borderStyle != value )
				{
					this.borderStyle = value;
					this.NotifyPropChange( TilePanelPropertyIds.BorderStyle );
				}
			}
		}

		internal UIElementBorderStyle BorderStyleResolved
		{
			get
			{
				return StyleUtils.GetResolvedBorderStyle( this, StyleUtils.Role.UltraTilePanel,
					this.borderStyle, UIElementBorderStyle.None );
			}
		}

		#endregion // BorderStyle

		#region ControlUIElement

		/// <summary>
		/// Returns the main element of the control.
		/// </summary>
		protected override ControlUIElementBase ControlUIElement
		{
			get
			{
				if ( this.controlElement == null )
					this.controlElement = new UltraTilePanelControlUIElement( this );

				return this.controlElement;
			}
		}

		#endregion // ControlUIElement

		#region DropAreaBounds / EmptyTileAreasBounds / LogicalCellSize

		internal Rectangle DropAreaBounds
		{
			get { return this.dropAreaBounds; }
			set { this.dropAreaBounds = value; }
		}

		internal List<Rectangle> EmptyTileAreasBounds
		{
			get { return this.emptyTileAreasBounds; }
		}

		internal Size LogicalCellSize
		{
			get { return this.logicalCellSize; }
			set { this.logicalCellSize = value; }
		}

		#endregion // DropAreaBounds / EmptyTileAreasBounds / LogicalCellSize

		#region ImageList

		/// <summary>
		/// Returns or sets the image list for the header images of the tiles.
		/// </summary>
		[DefaultValue( null )]
		[LocalizedDescription( "LD_UltraTilePanel_P_ImageList" )]
		[LocalizedCategory( "LC_Appearance" )]
		public ImageList ImageList
		{
			get { return this.imageList; }
			set
			{
				if ( this.imageList != value )
				{
					this.imageList = value;
					this.NotifyPropChange( TilePanelPropertyIds.ImageList );
				}
			}
		}

		#endregion // ImageList

		#region IsInModeChangeOperation

		// Set while the tiles move between the normal and the large arrangement.
		internal bool IsInModeChangeOperation
		{
			get { return this.isInModeChangeOperation; }
		}

		#endregion // IsInModeChangeOperation

		#region MainRole

		internal UIRole MainRole
		{
			get { return StyleUtils.GetRole( this, StyleUtils.Role.UltraTilePanel ); }
		}

		#endregion // MainRole

		#region MinimumTileSize

		/// <summary>
		/// Returns or sets the smallest size a tile gets; a panel too small for its tiles scrolls.
		/// </summary>
		[LocalizedDescription( "LD_UltraTilePanel_P_MinimumTileSize" )]
		[LocalizedCategory( "LC_Layout" )]
		public Size MinimumTileSize
		{
			get { return this.minimumTileSize; }
			set
			{
				if ( this.minimumTileSize != value )
				{
					this.minimumTileSize = value;
					this.NotifyPropChange( TilePanelPropertyIds.MinimumTileSize );
				}
			}
		}

		#endregion // MinimumTileSize

		#region PreventDirtyOfControlElement

		internal bool PreventDirtyOfControlElement
		{
			get { return this.preventDirtyOfControlElement; }
			set { this.preventDirtyOfControlElement = value; }
		}

		#endregion // PreventDirtyOfControlElement

		#region ScrollBarLook

		/// <summary>
		/// Returns the look of the scroll bars the panel draws for its areas.
		/// </summary>
		[LocalizedDescription( "LD_UltraTilePanel_P_ScrollBarLook" )]
		[LocalizedCategory( "LC_Appearance" )]
		public ScrollBarLook ScrollBarLook
		{
			get
			{
				if ( this.scrollBarLook == null )
					this.scrollBarLook = new ScrollBarLook();

				return this.scrollBarLook;
			}
		}

		internal bool HasScrollBarLook
		{
			get { return this.scrollBarLook != null; }
		}

		#endregion // ScrollBarLook

		#region ShouldDisplayCustomScrollbars

		// The panel draws the scroll bars of its areas only when it has a scroll bar look.
		internal bool ShouldDisplayCustomScrollbars
		{
			get { return this.HasScrollBarLook && !this.DesignMode; }
		}

		#endregion // ShouldDisplayCustomScrollbars

		#region Tiles

		/// <summary>
		/// Returns the tiles of the panel.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public TileCollection Tiles
		{
			get
			{
				if ( this.tiles == null )
					this.tiles = new TileCollection( this );

				return this.tiles;
			}
		}

		#endregion // Tiles

		#region TileSettings

		/// <summary>
		/// Returns the settings shared by all tiles; a tile's own settings come first.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		[LocalizedDescription( "LD_UltraTilePanel_P_TileSettings" )]
		[LocalizedCategory( "LC_Appearance" )]
		public UltraTileSettings TileSettings
		{
			get
			{
				if ( this.tileSettings == null )
					this.tileSettings = new UltraTileSettings( this );

				return this.tileSettings;
			}
		}

		#endregion // TileSettings

		#endregion // Properties

		#region Methods

		#region AreScrollBarsVisible

		internal void AreScrollBarsVisible( TileState state, out bool horizontal, out bool vertical )
		{
			TileContainerPanel container = this.GetTileContainer( state );

			horizontal = container.IsHorizontalScrollbarVisible;
			vertical = container.IsVerticalScrollbarVisible;
		}

		#endregion // AreScrollBarsVisible

		#region CloseTile

		// Closes the tile after TileClosing, unless a handler cancels.
		internal void CloseTile( UltraTile tile )
		{
			TileClosingEventArgs closing = new TileClosingEventArgs( tile );

			if ( this.TileClosing != null )
				this.TileClosing( this, closing );

			if ( closing.Cancel )
				return;

			tile.Visible = false;
			this.LayoutTiles();

			if ( this.TileClosed != null )
				this.TileClosed( this, new TileClosedEventArgs( tile ) );
		}

		#endregion // CloseTile

		#region CreateComponentRole

		/// <summary>
		/// Creates the role through which the panel takes its look from the application style.
		/// </summary>
		protected override ComponentRole CreateComponentRole()
		{
			return new MiscControlRole( this, StyleUtils.ComponentType.UltraTilePanel );
		}

		#endregion // CreateComponentRole

		#region DirtyControlElement

		internal void DirtyControlElement()
		{
			if ( this.preventDirtyOfControlElement )
				return;

			this.ControlUIElement.DirtyChildElements();
			this.Invalidate();
		}

		#endregion // DirtyControlElement

		#region GetContainerRectangle

		// The part of the panel an area takes: the whole inside of the border without large tiles; with large
		// tiles, the large area on the left and the normal tiles in a column on the right.
		internal Rectangle GetContainerRectangle( TileState state )
		{
			Rectangle rect = this.ControlUIElement.RectInsideBorders;

			if ( !this.largeContainer.Visible )
				return state == TileState.Normal ? rect : Rectangle.Empty;

			int largeWidth = (int)( rect.Width * LargeAreaRatio );

			if ( state == TileState.Large )
				return new Rectangle( rect.X, rect.Y, largeWidth, rect.Height );

			return new Rectangle( rect.X + largeWidth, rect.Y, rect.Width - largeWidth, rect.Height );
		}

		#endregion // GetContainerRectangle

		#region GetObjectData

		internal void GetObjectData( SerializationInfo info, StreamingContext context )
		{
			if ( this.appearances != null && this.appearances.Count > 0 )
				Utils.SerializeProperty( info, "Appearances", this.appearances );

			if ( this.borderStyle != UIElementBorderStyle.Default )
				Utils.SerializeProperty( info, "BorderStyle", this.borderStyle );

			if ( this.minimumTileSize != DefaultMinimumTileSize )
				Utils.SerializeProperty( info, "MinimumTileSize", this.minimumTileSize );

			if ( this.tileSettings != null && this.tileSettings.ShouldSerialize() )
				Utils.SerializeProperty( info, "TileSettings", this.tileSettings );
		}

		#endregion // GetObjectData

		#region GetTileContainer

		internal TileContainerPanel GetTileContainer( TileState state )
		{
			return state == TileState.Large ? this.largeContainer : this.normalContainer;
		}

		#endregion // GetTileContainer

		#region GetTileHeaderButtonRole

		internal static StyleUtils.Role GetTileHeaderButtonRole( TileHeaderButtonType buttonType, TileState state )
		{
			if ( buttonType == TileHeaderButtonType.Close )
				return StyleUtils.Role.TileCloseButton;

			return state == TileState.Large
				? StyleUtils.Role.TileStateChangeButtonLarge
				: StyleUtils.Role.TileStateChangeButtonNormal;
		}

		#endregion // GetTileHeaderButtonRole

		#region LayoutTiles

		// Moves each tile into the area of its state and places the tiles of each area in a grid of equal cells.
		internal void LayoutTiles()
		{
			List<UltraTile> normal = new List<UltraTile>();
			List<UltraTile> large = new List<UltraTile>();

			foreach ( UltraTile tile in this.Tiles )
			{
				if ( !tile.Visible )
					continue;

				if ( tile.State == TileState.Large )
					large.Add( tile );
				else
					normal.Add( tile );
			}

			this.largeContainer.Visible = large.Count > 0;

			foreach ( UltraTile tile in normal )
				tile.Parent = this.normalContainer;

			foreach ( UltraTile tile in large )
				tile.Parent = this.largeContainer;

			Rectangle normalRect = this.GetContainerRectangle( TileState.Normal );
			Rectangle largeRect = this.GetContainerRectangle( TileState.Large );

			this.normalContainer.InternalSetLocation( normalRect.Location );
			this.normalContainer.InternalSetSize( normalRect.Size );
			this.largeContainer.InternalSetLocation( largeRect.Location );
			this.largeContainer.InternalSetSize( largeRect.Size );

			this.emptyTileAreasBounds.Clear();

			this.LayoutTiles( normal, TileState.Normal, large.Count > 0 ? 1 : 0 );
			this.LayoutTiles( large, TileState.Large, 1 );

			this.DirtyControlElement();
		}

		// Lays the tiles out in rows of the given number of columns (0: a square grid).
		private void LayoutTiles( List<UltraTile> tiles, TileState state, int columns )
		{
			if ( tiles.Count == 0 )
				return;

			TileContainerPanel container = this.GetTileContainer( state );
			ILayoutContainer layoutContainer = new TileLayoutContainer( this, state );
			Rectangle bounds = layoutContainer.GetBounds( null );

			if ( columns <= 0 )
				columns = (int)Math.Ceiling( Math.Sqrt( tiles.Count ) );

			int rows = ( tiles.Count + columns - 1 ) / columns;
			Size minimum = state == TileState.Large ? Size.Empty : this.minimumTileSize;
			int cellWidth = Math.Max( minimum.Width, bounds.Width / columns );
			int cellHeight = Math.Max( minimum.Height, bounds.Height / rows );

			container.AutoScrollMinSize = new Size( cellWidth * columns, cellHeight * rows );

			for ( int i = 0; i < tiles.Count; i++ )
			{
				Rectangle cell = new Rectangle( bounds.X + ( i % columns ) * cellWidth,
					bounds.Y + ( i / columns ) * cellHeight, cellWidth, cellHeight );

				layoutContainer.PositionItem( new TileLayoutItem( tiles[ i ] ), cell, null );
			}
		}

		#endregion // LayoutTiles

		#region OnLayout

		/// <summary>
		/// Arranges the tiles for the new size of the panel.
		/// </summary>
		protected override void OnLayout( LayoutEventArgs levent )
		{
			base.OnLayout( levent );

			if ( this.normalContainer != null )
				this.LayoutTiles();
		}

		#endregion // OnLayout

		#region OnPropertyChanged

		/// <summary>
		/// Arranges and redraws the tiles when a property of the panel or its tile settings changes.
		/// </summary>
		protected override void OnPropertyChanged( PropertyChangedEventArgs e )
		{
			this.LayoutTiles();

			base.OnPropertyChanged( e );
		}

		#endregion // OnPropertyChanged

		#region ResolveAppearance

		internal void ResolveAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			StyleUtils.ResolveAppearance( this, null, StyleUtils.Role.UltraTilePanel, RoleState.Normal,
				ref appearance, ref requestedProps );
		}

		#endregion // ResolveAppearance

		#region SetTileBounds

		internal void SetTileBounds( UltraTile tile, Rectangle rect )
		{
			tile.Bounds = rect;
		}

		#endregion // SetTileBounds

		#region SetTileState

		// Changes the state of the tile after TileStateChanging, unless a handler cancels, and rearranges the tiles.
		internal bool SetTileState( UltraTile tile, TileState newState )
		{
			TileStateChangingEventArgs changing = new TileStateChangingEventArgs( tile, newState );

			if ( this.TileStateChanging != null )
				this.TileStateChanging( this, changing );

			if ( changing.Cancel )
				return false;

			this.isInModeChangeOperation = true;

			try
			{
				tile.InternalSetState( newState );
				this.LayoutTiles();
			}
			finally
			{
				this.isInModeChangeOperation = false;
			}

			if ( this.TileStateChanged != null )
				this.TileStateChanged( this, new TileStateChangedEventArgs( tile ) );

			return true;
		}

		#endregion // SetTileState

		#endregion // Methods

		#region IAutoScrollControl

		void IAutoScrollControl.DirtyControlElement()
		{
			this.DirtyControlElement();
		}

		bool IAutoScrollControl.AutoScroll
		{
			get { return this.normalContainer.AutoScroll; }
			set
			{
				this.normalContainer.AutoScroll = value;
				this.largeContainer.AutoScroll = value;
			}
		}

		AutoSizeMode IAutoScrollControl.AutoSizeMode
		{
			get { return this.autoSizeMode; }
			set { this.autoSizeMode = value; }
		}

		Control IAutoScrollControl.Control
		{
			get { return this; }
		}

		ControlUIElementBase IAutoScrollControl.ControlElement
		{
			get { return this.ControlUIElement; }
		}

		bool IAutoScrollControl.HasMultipleScrollRegions
		{
			get { return true; }
		}

		bool IAutoScrollControl.HasScrollBarLook
		{
			get { return this.HasScrollBarLook; }
		}

		ScrollBarLook IAutoScrollControl.ScrollBarLook
		{
			get { return this.ScrollBarLook; }
		}

		#endregion // IAutoScrollControl
	}

	#endregion // UltraTilePanel

	#region TileContainerPanel

	/// <summary>
	/// One of the two areas of an <see cref="UltraTilePanel"/> (normal and large tiles); it scrolls its tiles.
	/// </summary>
	internal class TileContainerPanel : AutoScrollContainerPanel
	{
		internal TileContainerPanel( UltraTilePanel tilePanel ) : base( tilePanel )
		{
			this.AutoScroll = true;
		}

		// Custom scroll bars need the native scroll calls, which only a fully trusted application may make.
		internal bool IsFullTrust
		{
			get { return AppDomain.CurrentDomain.IsFullyTrusted; }
		}

		internal void InternalSetLocation( Point location )
		{
			if ( this.Location != location )
				this.Location = location;
		}

		internal void InternalSetSize( Size size )
		{
			if ( this.Size != size )
				this.Size = size;
		}
	}

	#endregion // TileContainerPanel

	#region TileLayoutItem

	/// <summary>
	/// A tile as an item placed by the tile layout.
	/// </summary>
	internal class TileLayoutItem : ILayoutItem
	{
		private UltraTile tile;

		internal TileLayoutItem( UltraTile tile )
		{
			this.tile = tile;
		}

		internal UltraTile Tile
		{
			get { return this.tile; }
		}

		Size ILayoutItem.MinimumSize
		{
			get { return this.tile.Owner != null ? this.tile.Owner.MinimumTileSize : UltraTilePanel.DefaultMinimumTileSize; }
		}

		Size ILayoutItem.PreferredSize
		{
			get { return this.tile.Size; }
		}

		bool ILayoutItem.IsVisible
		{
			get { return this.tile.Visible; }
		}
	}

	#endregion // TileLayoutItem

	#region EmptyTileAreaLayoutItem

	/// <summary>
	/// An empty cell of the tile layout, or the cell a dragged tile would be dropped into.
	/// </summary>
	internal class EmptyTileAreaLayoutItem : ILayoutItem
	{
		private bool isDropArea;

		internal EmptyTileAreaLayoutItem( bool isDropArea )
		{
			this.isDropArea = isDropArea;
		}

		internal bool IsDropArea
		{
			get { return this.isDropArea; }
		}

		Size ILayoutItem.MinimumSize
		{
			get { return Size.Empty; }
		}

		Size ILayoutItem.PreferredSize
		{
			get { return Size.Empty; }
		}

		bool ILayoutItem.IsVisible
		{
			get { return true; }
		}
	}

	#endregion // EmptyTileAreaLayoutItem
}
