using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Infragistics.Shared;
using Infragistics.Win.AppStyling;
using Infragistics.Win.FormattedLinkLabel;

namespace Infragistics.Win.Misc
{
	#region UltraTile

	/// <summary>
	/// A tile of an <see cref="UltraTilePanel"/>: a header with its caption and buttons above the control it shows.
	/// </summary>
	[ToolboxItem( false )]
	public class UltraTile : UltraControlBase
	{
		#region Member Variables

		private UltraTilePanel owner;
		private UltraTileSettings settings;
		private UltraTileSettingsResolved settingsResolved;
		private UltraTileControlUIElement controlElement;
		private Control control;
		private TileState state = TileState.Normal;
		private ParsedFormattedTextValue captionFormatted;

		#endregion // Member Variables

		#region Constructor

		/// <summary>
		/// Initializes a new tile with the caption.
		/// </summary>
		public UltraTile( string caption )
		{
			this.Text = caption;
		}

		#endregion // Constructor

		#region Properties

		#region CaptionFormatted

		// The caption of the tile as formatted text, parsed again when the caption changes.
		internal ParsedFormattedTextValue CaptionFormatted
		{
			get
			{
				if ( this.captionFormatted == null && !string.IsNullOrEmpty( this.Text ) )
					this.captionFormatted = new ParsedFormattedTextValue( this.Text );

				return this.captionFormatted;
			}
		}

		#endregion // CaptionFormatted

		#region Control

		/// <summary>
		/// Returns or sets the control the tile shows below its header.
		/// </summary>
		[DefaultValue( null )]
		[LocalizedDescription( "LD_UltraTile_P_Control" )]
		[LocalizedCategory( "LC_Behavior" )]
		public Control Control
		{
			get { return this.control; }
			set
			{
				if ( this.control == value )
					return;

				if ( this.control != null )
					this.Controls.Remove( this.control );

				this.control = value;

				if ( this.control != null )
				{
					this.control.Dock = DockStyle.Fill;
					this.Controls.Add( this.control );
				}

				this.NotifyPropChange( TilePanelPropertyIds.Control );
			}
		}

		#endregion // Control

		#region ControlUIElement

		/// <summary>
		/// Returns the main element of the tile.
		/// </summary>
		protected override ControlUIElementBase ControlUIElement
		{
			get
			{
				if ( this.controlElement == null )
					this.controlElement = new UltraTileControlUIElement( this );

				return this.controlElement;
			}
		}

		#endregion // ControlUIElement

		#region DisplayRectangle

		/// <summary>
		/// Returns the area below (or above) the header, in which the control of the tile is placed.
		/// </summary>
		public override Rectangle DisplayRectangle
		{
			get
			{
				Rectangle rect = this.ClientRectangle;
				UIElementBorderWidths borders = DrawUtility.CalculateBorderWidths( this.SettingsResolved.BorderStyle );

				rect = Rectangle.FromLTRB( rect.Left + borders.Left, rect.Top + borders.Top,
					Math.Max( rect.Left + borders.Left, rect.Right - borders.Right ),
					Math.Max( rect.Top + borders.Top, rect.Bottom - borders.Bottom ) );

				TileHeaderPosition headerPosition = this.SettingsResolved.HeaderPosition;

				if ( headerPosition != TileHeaderPosition.Hidden )
				{
					int headerExtent = Math.Min( rect.Height, this.SettingsResolved.HeaderExtent );

					if ( headerPosition == TileHeaderPosition.Bottom )
						RectUtil.ChangeSize( ref rect, rect.Width, rect.Height - headerExtent );
					else
					{
						RectUtil.OffsetPos( ref rect, 0, headerExtent );
						RectUtil.ChangeSize( ref rect, rect.Width, rect.Height - headerExtent );
					}
				}

				return rect;
			}
		}

		#endregion // DisplayRectangle

		#region ImageList

		internal ImageList ImageList
		{
			get { return this.owner != null ? this.owner.ImageList : null; }
		}

		#endregion // ImageList

		#region MainRole

		internal UIRole MainRole
		{
			get { return StyleUtils.GetRole( this.owner != null ? (UltraControlBase)this.owner : this, StyleUtils.Role.UltraTile ); }
		}

		#endregion // MainRole

		#region Owner

		/// <summary>
		/// Returns the tile panel of the tile.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public UltraTilePanel Owner
		{
			get { return this.owner; }
		}

		#endregion // Owner

		#region Settings

		/// <summary>
		/// Returns the settings of this tile, which come before the tile settings of the panel.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		[LocalizedDescription( "LD_UltraTile_P_Settings" )]
		[LocalizedCategory( "LC_Appearance" )]
		public UltraTileSettings Settings
		{
			get
			{
				if ( this.settings == null )
				{
					this.settings = new UltraTileSettings( this );
					this.settings.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.OnSettingsChanged );
				}

				return this.settings;
			}
		}

		internal UltraTileSettingsResolved SettingsResolved
		{
			get
			{
				if ( this.settingsResolved == null )
					this.settingsResolved = new UltraTileSettingsResolved( this );

				return this.settingsResolved;
			}
		}

		#endregion // Settings

		#region State

		/// <summary>
		/// Returns or sets whether the tile is shown large or normal; a change goes through the panel's
		/// TileStateChanging event.
		/// </summary>
		[DefaultValue( TileState.Normal )]
		[LocalizedDescription( "LD_UltraTile_P_State" )]
		[LocalizedCategory( "LC_Behavior" )]
		public TileState State
		{
			get { return this.state; }
			set
			{
				if ( this.state == value )
					return;

				if ( this.owner != null )
					this.owner.SetTileState( this, value );
				else
					this.InternalSetState( value );
			}
		}

		internal void InternalSetState( TileState value )
		{
			this.state = value;
			this.NotifyPropChange( TilePanelPropertyIds.State );
		}

		#endregion // State

		#endregion // Properties

		#region Methods

		#region CreateComponentRole

		/// <summary>
		/// Creates the role of a tile outside a panel; in a panel the tile takes the panel's role.
		/// </summary>
		protected override ComponentRole CreateComponentRole()
		{
			return new MiscControlRole( this, StyleUtils.ComponentType.UltraTile );
		}

		#endregion // CreateComponentRole

		#region OnHeaderButtonClick

		// A header button was clicked: the state change button switches the state, the close button closes the tile.
		internal void OnHeaderButtonClick( TileHeaderButtonType buttonType )
		{
			if ( buttonType == TileHeaderButtonType.Close )
			{
				if ( this.owner != null )
					this.owner.CloseTile( this );
				else
					this.Visible = false;
			}
			else
				this.State = this.state == TileState.Large ? TileState.Normal : TileState.Large;
		}

		#endregion // OnHeaderButtonClick

		#region OnPropertyChanged

		/// <summary>
		/// Rebuilds the header and lays the control out again when a property of the tile changes.
		/// </summary>
		protected override void OnPropertyChanged( PropertyChangedEventArgs e )
		{
			this.ControlUIElement.DirtyChildElements();
			this.PerformLayout();
			this.Invalidate();

			base.OnPropertyChanged( e );
		}

		#endregion // OnPropertyChanged

		#region OnSettingsChanged

		private void OnSettingsChanged( PropChangeInfo propChange )
		{
			this.NotifyPropChange( TilePanelPropertyIds.Settings, propChange );
		}

		#endregion // OnSettingsChanged

		#region OnTextChanged

		/// <summary>
		/// Parses the new caption and redraws the header.
		/// </summary>
		protected override void OnTextChanged( EventArgs e )
		{
			this.captionFormatted = null;
			this.NotifyPropChange( TilePanelPropertyIds.Caption );

			base.OnTextChanged( e );
		}

		#endregion // OnTextChanged

		#region SetOwner

		internal void SetOwner( UltraTilePanel owner )
		{
			this.owner = owner;
		}

		#endregion // SetOwner

		#endregion // Methods
	}

	#endregion // UltraTile

	#region TileCollection

	/// <summary>
	/// The tiles of an <see cref="UltraTilePanel"/>.
	/// </summary>
	public class TileCollection : ICollection
	{
		private UltraTilePanel owner;
		private List<UltraTile> list = new List<UltraTile>();

		internal TileCollection( UltraTilePanel owner )
		{
			this.owner = owner;
		}

		/// <summary>
		/// Returns the number of tiles.
		/// </summary>
		public int Count
		{
			get { return this.list.Count; }
		}

		/// <summary>
		/// Returns the tile at the index.
		/// </summary>
		public UltraTile this[ int index ]
		{
			get { return this.list[ index ]; }
		}

		/// <summary>
		/// Adds a tile to the panel.
		/// </summary>
		public void Add( UltraTile tile )
		{
			if ( tile == null )
				throw new ArgumentNullException( "tile" );

			this.list.Add( tile );
			tile.SetOwner( this.owner );
			this.owner.LayoutTiles();
		}

		/// <summary>
		/// Removes a tile from the panel.
		/// </summary>
		public void Remove( UltraTile tile )
		{
			if ( this.list.Remove( tile ) )
			{
				tile.SetOwner( null );
				tile.Parent = null;
				this.owner.LayoutTiles();
			}
		}

		/// <summary>
		/// Returns an enumerator over the tiles.
		/// </summary>
		public IEnumerator GetEnumerator()
		{
			return this.list.GetEnumerator();
		}

		void ICollection.CopyTo( Array array, int index )
		{
			( (ICollection)this.list ).CopyTo( array, index );
		}

		bool ICollection.IsSynchronized
		{
			get { return false; }
		}

		object ICollection.SyncRoot
		{
			get { return ( (ICollection)this.list ).SyncRoot; }
		}
	}

	#endregion // TileCollection

	#region TileHeaderUIElement

	/// <summary>
	/// The header of a tile: its caption, and its state change and close buttons on the right.
	/// </summary>
	public class TileHeaderUIElement : UIElement
	{
		private TextUIElement captionElement;
		private TileHeaderButtonUIElement stateChangeButton;
		private TileHeaderButtonUIElement closeButton;

		/// <summary>
		/// Initializes a new header.
		/// </summary>
		public TileHeaderUIElement( UIElement parent ) : base( parent )
		{
		}

		internal UltraTile Tile
		{
			get { return this.Control as UltraTile; }
		}

		/// <summary>
		/// Takes the header appearance of the tile settings.
		/// </summary>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			UltraTile tile = this.Tile;

			if ( tile != null )
				tile.SettingsResolved.ResolveHeaderAppearance( ref appearance, ref requestedProps );
		}

		/// <summary>
		/// Places the buttons the tile shows on the right and the caption in the rest of the header.
		/// </summary>
		protected override void PositionChildElements()
		{
			this.ChildElements.Clear();

			UltraTile tile = this.Tile;

			if ( tile == null )
				return;

			Rectangle rect = this.RectInsideBorders;
			int buttonExtent = Math.Min( rect.Height, 16 );

			if ( tile.SettingsResolved.ShowCloseButton )
			{
				if ( this.closeButton == null )
					this.closeButton = new TileHeaderButtonUIElement( this, TileHeaderButtonType.Close );

				this.closeButton.Rect = new Rectangle( rect.Right - buttonExtent - 1, rect.Y + ( rect.Height - buttonExtent ) / 2, buttonExtent, buttonExtent );
				this.ChildElements.Add( this.closeButton );
				rect.Width -= buttonExtent + 2;
			}

			if ( tile.SettingsResolved.ShowStateChangeButton )
			{
				if ( this.stateChangeButton == null )
					this.stateChangeButton = new TileHeaderButtonUIElement( this, TileHeaderButtonType.StateChange );

				this.stateChangeButton.Rect = new Rectangle( rect.Right - buttonExtent - 1, rect.Y + ( rect.Height - buttonExtent ) / 2, buttonExtent, buttonExtent );
				this.ChildElements.Add( this.stateChangeButton );
				rect.Width -= buttonExtent + 2;
			}

			if ( this.captionElement == null )
				this.captionElement = new TextUIElement( this, tile.Text );

			this.captionElement.Text = tile.Text;
			this.captionElement.Rect = new Rectangle( rect.X + 2, rect.Y, Math.Max( 0, rect.Width - 2 ), rect.Height );
			this.ChildElements.Add( this.captionElement );
		}
	}

	#endregion // TileHeaderUIElement

	#region TileHeaderButtonUIElement

	/// <summary>
	/// The state change or close button in the header of a tile; it draws a glyph in the fore color.
	/// </summary>
	public class TileHeaderButtonUIElement : ButtonUIElementBase
	{
		private TileHeaderButtonType buttonType;

		internal TileHeaderButtonUIElement( UIElement parent, TileHeaderButtonType buttonType ) : base( parent )
		{
			this.buttonType = buttonType;
		}

		private UltraTile Tile
		{
			get { return this.Control as UltraTile; }
		}

		/// <summary>
		/// Clicks the button of the tile.
		/// </summary>
		protected override bool ButtonClick()
		{
			UltraTile tile = this.Tile;

			if ( tile != null )
				tile.OnHeaderButtonClick( this.buttonType );

			return true;
		}

		/// <summary>
		/// Takes the appearance of the button from the tile settings, hot tracked under the mouse.
		/// </summary>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			UltraTile tile = this.Tile;

			if ( tile != null )
			{
				bool hotTrack = this.IsHotTracked;

				if ( this.buttonType == TileHeaderButtonType.Close )
					tile.SettingsResolved.ResolveCloseButtonAppearance( ref appearance, ref requestedProps, hotTrack );
				else if ( tile.State == TileState.Large )
					tile.SettingsResolved.ResolveStateChangeButtonLargeAppearance( ref appearance, ref requestedProps, hotTrack );
				else
					tile.SettingsResolved.ResolveStateChangeButtonNormalAppearance( ref appearance, ref requestedProps, hotTrack );
			}

			base.InitAppearance( ref appearance, ref requestedProps );
		}

		/// <summary>
		/// Draws a cross for the close button, a single frame for a large tile's button (back to normal) and a
		/// double frame for a normal tile's button (make large).
		/// </summary>
		protected override void DrawForeground( ref UIElementDrawParams drawParams )
		{
			Rectangle rect = this.RectInsideBorders;
			UltraTile tile = this.Tile;

			rect.Inflate( -3, -3 );

			if ( rect.Width <= 0 || rect.Height <= 0 || tile == null )
				return;

			using ( Pen pen = new Pen( drawParams.AppearanceData.ForeColor.IsEmpty ? SystemColors.ControlText : drawParams.AppearanceData.ForeColor ) )
			{
				if ( this.buttonType == TileHeaderButtonType.Close )
				{
					drawParams.Graphics.DrawLine( pen, rect.Left, rect.Top, rect.Right, rect.Bottom );
					drawParams.Graphics.DrawLine( pen, rect.Left, rect.Bottom, rect.Right, rect.Top );
				}
				else
				{
					drawParams.Graphics.DrawRectangle( pen, rect );

					if ( tile.State == TileState.Normal )
						drawParams.Graphics.DrawLine( pen, rect.Left, rect.Top + 1, rect.Right, rect.Top + 1 );
				}
			}
		}
	}

	#endregion // TileHeaderButtonUIElement
}
