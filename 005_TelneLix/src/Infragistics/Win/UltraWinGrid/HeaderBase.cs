using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.Serialization;
using System.Windows.Forms;

using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win;
using Infragistics.Win.AppStyling;
using Infragistics.Win.Layout;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Base class of the column, group and band headers: caption, appearance, position within the band,
	/// fixing, the exclusive column scroll region and the swap drop-down.
	/// </summary>
	[Serializable]
	public abstract class HeaderBase : GridItemBase, IValueListOwner, ILayoutChildItem
	{
		#region Member Variables

		internal AppearanceHolder appearanceHolder;
		internal int visiblePos = -1;
		internal DefaultableBoolean proportionalResizeOverride = DefaultableBoolean.Default;

		private string caption;
		private string toolTipText;
		private bool enabled = true;
		private bool fixedValue;
		private bool fixOnRight;
		private FixedHeaderIndicator fixedHeaderIndicator = FixedHeaderIndicator.Default;
		private ColScrollRegion exclusiveColScrollRegion;
		private int serializedVisiblePosition = -1;
		private int origin;
		private bool firstItem;
		private bool lastItem;

		#endregion // Member Variables

		#region Constructors

		/// <summary>
		/// Creates a header.
		/// </summary>
		protected HeaderBase()
		{
		}

		/// <summary>
		/// Deserialization constructor; derived headers read their members through <see cref="DeserializeHelper"/>.
		/// </summary>
		protected HeaderBase( SerializationInfo info, StreamingContext context )
		{
			if ( null != info )
				this.DeserializeHelper( info, context );
		}

		#endregion // Constructors

		#region Serialization

		internal void DeserializeHelper( SerializationInfo info, StreamingContext context )
		{
			SerializationInfoEnumerator enumerator = info.GetEnumerator();

			while ( enumerator.MoveNext() )
			{
				SerializationEntry entry = enumerator.Current;

				switch ( entry.Name )
				{
					case "Tag":
						this.DeserializeTag( entry );
						break;
					case "Caption":
						this.caption = (string)Utils.DeserializeProperty( entry, typeof( string ), this.caption );
						break;
					case "ToolTipText":
						this.toolTipText = (string)Utils.DeserializeProperty( entry, typeof( string ), this.toolTipText );
						break;
					case "Enabled":
						this.enabled = (bool)Utils.DeserializeProperty( entry, typeof( bool ), this.enabled );
						break;
					case "Fixed":
						this.fixedValue = (bool)Utils.DeserializeProperty( entry, typeof( bool ), this.fixedValue );
						break;
					case "FixOnRight":
						this.fixOnRight = (bool)Utils.DeserializeProperty( entry, typeof( bool ), this.fixOnRight );
						break;
					case "FixedHeaderIndicator":
						this.fixedHeaderIndicator = (FixedHeaderIndicator)Utils.DeserializeProperty( entry, typeof( FixedHeaderIndicator ), this.fixedHeaderIndicator );
						break;
					case "VisiblePosition":
						this.visiblePos = (int)Utils.DeserializeProperty( entry, typeof( int ), this.visiblePos );
						this.serializedVisiblePosition = this.visiblePos;
						break;
					case "Appearance":
						this.appearanceHolder = (AppearanceHolder)Utils.DeserializeProperty( entry, typeof( AppearanceHolder ), null );
						if ( null != this.appearanceHolder )
							this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
						break;
				}
			}
		}

		/// <summary>
		/// Stores the header settings that differ from their defaults.
		/// </summary>
		internal void GetObjectData( SerializationInfo info, StreamingContext context )
		{
			this.SerializeTag( info );

			if ( this.ShouldSerializeCaption() )
				Utils.SerializeProperty( info, "Caption", this.caption );
			if ( this.ShouldSerializeToolTipText() )
				Utils.SerializeProperty( info, "ToolTipText", this.toolTipText );
			if ( !this.enabled )
				Utils.SerializeProperty( info, "Enabled", this.enabled );
			if ( this.ShouldSerializeFixed() )
				Utils.SerializeProperty( info, "Fixed", this.fixedValue );
			if ( this.fixOnRight )
				Utils.SerializeProperty( info, "FixOnRight", this.fixOnRight );
			if ( this.ShouldSerializeFixedHeaderIndicator() )
				Utils.SerializeProperty( info, "FixedHeaderIndicator", this.fixedHeaderIndicator );
			if ( this.ShouldSerializeVisiblePosition() )
				Utils.SerializeProperty( info, "VisiblePosition", this.VisiblePosition );
			if ( this.HasAppearance && this.appearanceHolder.ShouldSerialize() )
				Utils.SerializeProperty( info, "Appearance", this.appearanceHolder );
		}

		/// <summary>
		/// The visible position the header was loaded with, or -1.
		/// </summary>
		internal int SerializedVisiblePosition
		{
			get
			{
				return this.serializedVisiblePosition;
			}
		}

		#endregion // Serialization

		#region Band, Layout, Column, Group

		internal UltraGridLayout Layout
		{
			get
			{
				UltraGridBand band = this.Band;
				return null != band ? band.Layout : null;
			}
		}

		/// <summary>
		/// The column of a column header, otherwise null.
		/// </summary>
		[Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public UltraGridColumn Column
		{
			get
			{
				return this.GetColumn();
			}
		}

		/// <summary>
		/// The group of a group header or of the column of a column header, otherwise null.
		/// </summary>
		[Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public virtual UltraGridGroup Group
		{
			get
			{
				return null;
			}
		}

		internal virtual bool IsGroup
		{
			get
			{
				return false;
			}
		}

		#endregion // Band, Layout, Column, Group

		#region Caption

		internal abstract string DefaultHeaderCaption { get; }

		/// <summary>
		/// The text shown in the header. Defaults to the caption of the underlying data.
		/// </summary>
		[Localizable( true )]
		public string Caption
		{
			get
			{
				if ( null != this.caption )
					return this.caption;

				string defaultCaption = this.DefaultHeaderCaption;
				return null != defaultCaption ? defaultCaption : string.Empty;
			}
			set
			{
				if ( value != this.caption )
				{
					this.caption = value;

					if ( null != this.Layout )
						this.Layout.BumpColumnHeaderHeightVersionNumber();

					this.NotifyPropChange( PropertyIds.Caption );
				}
			}
		}

		internal bool ShouldSerializeCaption()
		{
			return null != this.caption;
		}

		/// <summary>
		/// Resets the caption to the default one.
		/// </summary>
		public void ResetCaption()
		{
			this.Caption = null;
		}

		#endregion // Caption

		#region ToolTipText

		/// <summary>
		/// The text of the tool tip shown over the header.
		/// </summary>
		[Localizable( true )]
		public string ToolTipText
		{
			get
			{
				return null != this.toolTipText ? this.toolTipText : string.Empty;
			}
			set
			{
				if ( value != this.toolTipText )
				{
					this.toolTipText = value;
					this.NotifyPropChange( PropertyIds.ToolTipText );
				}
			}
		}

		internal bool ShouldSerializeToolTipText()
		{
			return null != this.toolTipText && this.toolTipText.Length > 0;
		}

		internal TipStyle TipStyleHeaderResolved
		{
			get
			{
				return null != this.Band ? this.Band.TipStyleHeaderResolved : TipStyle.Show;
			}
		}

		#endregion // ToolTipText

		#region Appearance

		/// <summary>
		/// The appearance of the header.
		/// </summary>
		public AppearanceBase Appearance
		{
			get
			{
				if ( null == this.appearanceHolder )
				{
					this.appearanceHolder = new AppearanceHolder();
					this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				this.InitAppearanceHolder();
				return this.appearanceHolder.Appearance;
			}
			set
			{
				if ( null == this.appearanceHolder )
				{
					this.appearanceHolder = new AppearanceHolder();
					this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				this.InitAppearanceHolder();

				if ( !this.appearanceHolder.HasAppearance || this.appearanceHolder.Appearance != value )
				{
					this.appearanceHolder.Appearance = value;
					this.NotifyPropChange( PropertyIds.Appearance );
				}
			}
		}

		internal bool HasAppearance
		{
			get
			{
				return null != this.appearanceHolder && this.appearanceHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Points the appearance holder at the layout's appearances collection.
		/// </summary>
		internal void InitAppearanceHolder()
		{
			UltraGridLayout layout = this.Layout;
			if ( null != this.appearanceHolder && null != layout )
				this.appearanceHolder.Collection = layout.Appearances;
		}

		internal bool HasHotTrackingAppearances
		{
			get
			{
				UltraGridBand band = this.Band;
				if ( null == band )
					return false;

				return band.HasBLOverrideAppearance( UltraGridOverride.OverrideAppearanceIndex.HotTrackHeaderAppearance );
			}
		}

		/// <summary>
		/// Resolves all the rendering properties of the header's appearance.
		/// </summary>
		public void ResolveAppearance( ref AppearanceData appData )
		{
			this.ResolveAppearance( ref appData, AppearancePropFlags.AllRender );
		}

		/// <summary>
		/// Resolves the appearance of the header.
		/// </summary>
		public void ResolveAppearance( ref AppearanceData appData, AppearancePropFlags requestedProps )
		{
			this.ResolveAppearance( ref appData, ref requestedProps, true, false );
		}

		/// <summary>
		/// Resolves the header appearance: hot tracking, group-by and fixed appearances first, then the
		/// header's own appearance, then the band's and the layout's header appearances. The default colors
		/// are only filled in when resolveDefaultColors is true.
		/// </summary>
		internal void ResolveAppearance( ref AppearanceData appData, ref AppearancePropFlags requestedProps, bool resolveDefaultColors, bool hotTracking )
		{
			this.ResolveAppearance( ref appData, ref requestedProps, resolveDefaultColors, hotTracking, false );
		}

		/// <summary>
		/// Resolves the header appearance; a header shown as a button of the group-by box takes the role
		/// of the group-by box's column headers in the application style.
		/// </summary>
		internal void ResolveAppearance( ref AppearanceData appData, ref AppearancePropFlags requestedProps, bool resolveDefaultColors, bool hotTracking, bool inGroupByBox )
		{
			UltraGridBand band = this.Band;
			if ( null == band || null == band.Layout )
				return;

			ResolveAppearanceContext context = new ResolveAppearanceContext( typeof( HeaderBase ), requestedProps );
			context.Role = StyleUtils.GetRole( band, StyleUtils.GetHeaderRole( this, inGroupByBox ), out context.ResolutionOrder );
			context.ResolveDefaultColors = resolveDefaultColors;

			if ( hotTracking )
				band.MergeBLOverrideAppearances( ref appData, ref context, UltraGridOverride.OverrideAppearanceIndex.HotTrackHeaderAppearance, RoleState.HotTracked );

			UltraGridColumn column = this.Column;
			if ( null != column && column.IsGroupByColumn )
				band.MergeBLOverrideAppearances( ref appData, ref context, UltraGridOverride.OverrideAppearanceIndex.GroupByColumnHeader, RoleState.GroupByColumn );

			if ( this.FixedResolved )
				band.MergeBLOverrideAppearances( ref appData, ref context, UltraGridOverride.OverrideAppearanceIndex.FixedHeaderAppearance, RoleState.FixedColumn );

			if ( context.ResolutionOrder.UseStyleBefore )
				StyleUtils.ResolveAppearance( RoleState.Normal, ref appData, ref context );

			if ( this.HasAppearance && context.ResolutionOrder.UseControlInfo )
				this.appearanceHolder.Appearance.MergeData( ref appData, ref context.UnresolvedProps );

			band.ResolveAppearance( ref appData, ref context );

			requestedProps = context.UnresolvedProps;
		}

		#endregion // Appearance

		#region Enabled

		/// <summary>
		/// Whether the header (and for column headers, the column) can be clicked, selected and activated.
		/// </summary>
		public bool Enabled
		{
			get
			{
				return this.enabled;
			}
			set
			{
				if ( value != this.enabled )
				{
					this.enabled = value;
					this.NotifyPropChange( PropertyIds.Activation );
				}
			}
		}

		#endregion // Enabled

		#region Fixed

		/// <summary>
		/// Whether the header is fixed: it stays in view when the column scroll region scrolls.
		/// </summary>
		public virtual bool Fixed
		{
			get
			{
				return this.fixedValue;
			}
			set
			{
				if ( value != this.fixedValue )
				{
					this.InternalSetFixed( value );
					this.NotifyFixedChanged();
				}
			}
		}

		internal bool ShouldSerializeFixed()
		{
			return this.fixedValue;
		}

		/// <summary>
		/// Unfixes the header.
		/// </summary>
		public virtual void ResetFixed()
		{
			this.Fixed = false;
		}

		internal void InternalSetFixed( bool value )
		{
			this.fixedValue = value;
		}

		internal void NotifyFixedChanged()
		{
			UltraGridBand band = this.Band;
			if ( null != band )
				band.BumpFixedHeadersVerifyVersion();

			this.NotifyPropChange( PropertyIds.Fixed );
		}

		/// <summary>
		/// Whether a fixed header is fixed on the right side instead of the left.
		/// </summary>
		internal bool FixOnRight
		{
			get
			{
				return this.fixOnRight;
			}
		}

		internal void InternalSetFixOnRight( bool value )
		{
			this.fixOnRight = value;
		}

		/// <summary>
		/// Whether the header is fixed in effect: fixed headers are used by the band and the header
		/// (or, for a column in a group, the group's header) is fixed.
		/// </summary>
		internal bool FixedResolved
		{
			get
			{
				UltraGridBand band = this.Band;
				if ( null == band || !band.UseFixedHeaders )
					return false;

				if ( !this.IsGroup && null != this.Group && band.GroupsDisplayed && null != this.Group.Header )
					return this.Group.Header.FixedResolved;

				return this.fixedValue;
			}
		}

		internal bool FixOnRightResolved
		{
			get
			{
				if ( !this.IsGroup && null != this.Group && null != this.Band && this.Band.GroupsDisplayed && null != this.Group.Header )
					return this.Group.Header.FixOnRightResolved;

				return this.fixOnRight && this.FixedResolved;
			}
		}

		/// <summary>
		/// Whether the header shows the button that fixes and unfixes it.
		/// </summary>
		public virtual FixedHeaderIndicator FixedHeaderIndicator
		{
			get
			{
				return this.fixedHeaderIndicator;
			}
			set
			{
				if ( value != this.fixedHeaderIndicator )
				{
					GridUtils.ValidateEnum( typeof( FixedHeaderIndicator ), value );
					this.fixedHeaderIndicator = value;
					this.NotifyPropChange( PropertyIds.FixedHeaderIndicator );
				}
			}
		}

		internal bool ShouldSerializeFixedHeaderIndicator()
		{
			return FixedHeaderIndicator.Default != this.fixedHeaderIndicator;
		}

		/// <summary>
		/// Resets the fixed header indicator to the band's setting.
		/// </summary>
		public virtual void ResetFixedHeaderIndicator()
		{
			this.FixedHeaderIndicator = FixedHeaderIndicator.Default;
		}

		internal FixedHeaderIndicator FixedHeaderIndicatorResolved
		{
			get
			{
				if ( FixedHeaderIndicator.Default != this.fixedHeaderIndicator )
					return this.fixedHeaderIndicator;

				UltraGridBand band = this.Band;
				return null != band ? band.FixedHeaderIndicatorResolved : FixedHeaderIndicator.None;
			}
		}

		#endregion // Fixed

		#region ExclusiveColScrollRegion

		/// <summary>
		/// The column scroll region the header is shown in exclusively, or null to show it in all regions.
		/// A column in a group takes the region of its group.
		/// </summary>
		[Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public ColScrollRegion ExclusiveColScrollRegion
		{
			get
			{
				if ( !this.IsGroup && null != this.Group && null != this.Band && this.Band.GroupsDisplayed && null != this.Group.Header )
					return this.Group.Header.ExclusiveColScrollRegion;

				return this.exclusiveColScrollRegion;
			}
			set
			{
				if ( value != this.exclusiveColScrollRegion )
				{
					this.exclusiveColScrollRegion = value;

					if ( null != this.Layout )
						this.Layout.SynchronizedColListsDirty = true;

					this.NotifyPropChange( PropertyIds.ExclusiveColScrollRegion );
				}
			}
		}

		/// <summary>
		/// The exclusive region if it still belongs to the layout's column scroll regions, otherwise null.
		/// </summary>
		internal ColScrollRegion ExclusiveColScrollRegionResolved
		{
			get
			{
				ColScrollRegion csr = this.ExclusiveColScrollRegion;
				if ( null == csr || null == this.Layout )
					return null;

				ColScrollRegionsCollection csrs = this.Layout.GetColScrollRegions( false );
				return null != csrs && csrs.Contains( csr ) ? csr : null;
			}
		}

		#endregion // ExclusiveColScrollRegion

		#region Position and extent

		/// <summary>
		/// The position of the header among the headers of its band (or group).
		/// </summary>
		public virtual int VisiblePosition
		{
			get
			{
				return this.visiblePos >= 0 ? this.visiblePos : this.DefaultVisiblePosition;
			}
			set
			{
				if ( value != this.visiblePos )
				{
					this.visiblePos = value;

					if ( null != this.Layout )
						this.Layout.SynchronizedColListsDirty = true;

					this.NotifyPropChange( PropertyIds.VisiblePosition );
				}
			}
		}

		/// <summary>
		/// Returns true if the visible position should be stored.
		/// </summary>
		protected virtual bool ShouldSerializeVisiblePosition()
		{
			return this.visiblePos >= 0;
		}

		internal virtual int DefaultVisiblePosition
		{
			get
			{
				return 0;
			}
		}

		internal void InternalSetVisiblePosValue( int value )
		{
			this.visiblePos = value;
		}

		internal void InternalResetVisiblePos()
		{
			this.visiblePos = -1;
		}

		/// <summary>
		/// The origin of the header relative to the band (or to its group for a column in a group).
		/// </summary>
		internal int Origin
		{
			get
			{
				return this.origin;
			}
		}

		internal virtual void SetOrigin( int origin )
		{
			this.origin = origin;
		}

		/// <summary>
		/// The origin of the header relative to the start of the whole band area (including the band's
		/// pre-row area).
		/// </summary>
		internal virtual int OverallOrigin
		{
			get
			{
				UltraGridBand band = this.Band;
				if ( null == band || this.Hidden )
					return 0;

				return band.GetOrigin( BandOrigin.PreRowArea ) + band.PreRowAreaExtent + this.origin;
			}
		}

		internal abstract int Extent { get; }

		/// <summary>
		/// The extent including the band's pre-row area for the first header of the band.
		/// </summary>
		internal int OverallExtent
		{
			get
			{
				UltraGridBand band = this.Band;
				if ( null == band )
					return this.Extent;

				if ( this is BandHeader || this.FirstItem )
					return this.Extent + band.PreRowAreaExtent;

				return this.Extent;
			}
		}

		internal virtual int RowSelectorExtent
		{
			get
			{
				UltraGridBand band = this.Band;
				return this.FirstItem && null != band ? band.RowSelectorExtent : 0;
			}
		}

		internal virtual bool FirstItem
		{
			get
			{
				return this.firstItem;
			}
			set
			{
				this.firstItem = value;
			}
		}

		internal virtual bool LastItem
		{
			get
			{
				return this.lastItem;
			}
			set
			{
				this.lastItem = value;
			}
		}

		internal abstract int GetActualWidth( bool ignoreDraggingWidth );

		internal abstract void InternalSetWidth( int newWidth, bool autofit );

		/// <summary>
		/// The height of the header.
		/// </summary>
		[Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public abstract int Height { get; }

		/// <summary>
		/// The size of the header as displayed.
		/// </summary>
		[Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public abstract Size SizeResolved { get; }

		internal abstract bool Hidden { get; }

		/// <summary>
		/// Returns the origin of the header on screen in the column scroll region: the overall origin less the
		/// region's scroll position, or the unscrolled position for a fixed header. The first header of the band
		/// spans the row selectors; without includeRowSelectors its origin is where its cells start, past them.
		/// </summary>
		internal int GetOnScreenOrigin( ColScrollRegion csr, bool includeRowSelectors )
		{
			int x = this.OverallOrigin;
			UltraGridBand band = this.Band;

			if ( ! includeRowSelectors )
				x += this.RowSelectorExtent;

			if ( null == csr )
				return x;

			if ( null != band && band.IsHeaderFixed( csr, this ) )
				return x - band.GetFixedHeaders_OriginDelta( csr, this );

			return x - csr.Position + csr.Origin;
		}

		/// <summary>
		/// Returns the horizontal position and width of the header in the given column scroll region.
		/// </summary>
		internal void GetDimensions( PositionDimensions dimensions, DimOriginBase originBase, ref int x, ref int width, ColScrollRegion csr )
		{
			UltraGridBand band = this.Band;
			width = this.Extent;

			switch ( originBase )
			{
				case DimOriginBase.OnScreen:
					x = this.GetOnScreenOrigin( csr, true );
					break;
				case DimOriginBase.Relative:
					x = this.OverallOrigin;
					break;
				default:
					x = this.origin;
					break;
			}

			if ( PositionDimensions.InsidePreRowSelectors == dimensions && null != band )
			{
				int rowSelectorExtent = this.RowSelectorExtent;
				x += rowSelectorExtent;
				width -= rowSelectorExtent;
			}
		}

		/// <summary>
		/// Returns the rect of the header's cell in the visible row: boundsOfHeader gets the whole cell
		/// (the header's horizontal span over the row's height), rect the same area or, for
		/// CellTextAndPicture, the area inside the cell borders and padding.
		/// </summary>
		internal void GetDimensions( VisibleRow vr, PositionDimensions dimensions, DimOriginBase originBase,
			out Rectangle rect, ColScrollRegion csr, ref AppearanceData appData, ref Rectangle boundsOfHeader )
		{
			int x = 0, width = 0;
			this.GetDimensions( dimensions, originBase, ref x, ref width, csr );

			Rectangle rowRect = vr.GetDimensions( csr, VisibleRowDimensions.OutsideRow, originBase );

			boundsOfHeader = new Rectangle( x, rowRect.Y, width, rowRect.Height );
			rect = boundsOfHeader;

			if ( PositionDimensions.CellTextAndPicture == dimensions )
			{
				this.AdjustForCellBorders( ref rect );
				this.AdjustForCellPadding( ref rect );
			}
		}

		#endregion // Position and extent

		#region Cell rect adjustments

		internal virtual void AdjustForCellLevel( ref Rectangle rect, UltraGridRow row )
		{
			// Only the column of a column header sits on a level of the row; other headers span the row.
		}

		internal virtual bool AdjustForCellPicture( ref Rectangle rect, ref Rectangle pictureRect, ref AppearanceData resolvedCellAppearance )
		{
			pictureRect = Rectangle.Empty;
			return false;
		}

		/// <summary>
		/// Shrinks the rect by the cell padding of the band.
		/// </summary>
		internal void AdjustForCellPadding( ref Rectangle rect )
		{
			UltraGridBand band = this.Band;
			if ( null == band )
				return;

			int padding = band.CellPaddingResolved;
			if ( padding > 0 )
				rect.Inflate( -padding, -padding );
		}

		/// <summary>
		/// Shrinks the rect by the thickness of the cell borders of the band.
		/// </summary>
		internal void AdjustForCellBorders( ref Rectangle rect )
		{
			UltraGridBand band = this.Band;
			if ( null == band || null == band.Layout )
				return;

			int thickness = band.Layout.GetBorderThickness( band.BorderStyleCellResolved );
			if ( thickness > 0 )
				rect.Inflate( -thickness, -thickness );
		}

		#endregion // Cell rect adjustments

		#region Columns of the header

		// The visible columns shown under this header, in visible order.
		private List<UltraGridColumn> GetHeaderColumns()
		{
			List<UltraGridColumn> list = new List<UltraGridColumn>();
			UltraGridColumn column = this.GetFirstVisibleCol( true );

			while ( null != column && !list.Contains( column ) )
			{
				list.Add( column );
				column = this.GetNextVisibleCol( column, true );
			}

			return list;
		}

		internal virtual UltraGridColumn GetFirstVisibleCol( bool includeNonActivateable )
		{
			return null;
		}

		internal virtual UltraGridColumn GetNextVisibleCol( UltraGridColumn column, bool includeNonActivateable )
		{
			return null;
		}

		internal virtual UltraGridColumn GetPrevVisibleCol( UltraGridColumn column, bool includeNonActivateable )
		{
			return null;
		}

		internal virtual UltraGridColumn GetLastVisibleCol( bool includeNonActivateable )
		{
			return null;
		}

		internal virtual UltraGridColumn GetVisibleColAbove( UltraGridColumn column, bool topMost, bool includeNonActivateable )
		{
			return null;
		}

		internal virtual UltraGridColumn GetVisibleColBelow( UltraGridColumn column, bool bottomMost, bool includeNonActivateable )
		{
			return null;
		}

		/// <summary>
		/// Returns the visible column related to the column in the given direction among the columns of this header.
		/// </summary>
		internal virtual UltraGridColumn GetRelatedVisibleCol( UltraGridColumn column, NavigateType navType, bool includeNonActivateable )
		{
			switch ( navType )
			{
				case NavigateType.First:
					return this.GetFirstVisibleCol( includeNonActivateable );
				case NavigateType.Last:
					return this.GetLastVisibleCol( includeNonActivateable );
				case NavigateType.Next:
					return this.GetNextVisibleCol( column, includeNonActivateable );
				case NavigateType.Prev:
					return this.GetPrevVisibleCol( column, includeNonActivateable );
				case NavigateType.Above:
					return this.GetVisibleColAbove( column, false, includeNonActivateable );
				case NavigateType.Below:
					return this.GetVisibleColBelow( column, false, includeNonActivateable );
				case NavigateType.Topmost:
					return this.GetVisibleColAbove( column, true, includeNonActivateable );
				case NavigateType.Bottommost:
					return this.GetVisibleColBelow( column, true, includeNonActivateable );
			}

			return null;
		}

		#endregion // Columns of the header

		#region Column synchronization

		// A header without a column of its own (a group header) synchronizes the columns it holds.

		internal virtual void Synchronize()
		{
			foreach ( UltraGridColumn column in this.GetHeaderColumns() )
				column.Header.Synchronize();
		}

		internal virtual void InitSynchronization()
		{
			foreach ( UltraGridColumn column in this.GetHeaderColumns() )
				column.Header.InitSynchronization();
		}

		internal virtual void AddColsToSyncColsList( SynchedBandAbove synchedBandAbove )
		{
			foreach ( UltraGridColumn column in this.GetHeaderColumns() )
				column.Header.AddColsToSyncColsList( synchedBandAbove );
		}

		internal virtual int GetTotalColSyncPositions( ColScrollRegion exclusiveRegion )
		{
			int total = 0;
			foreach ( UltraGridColumn column in this.GetHeaderColumns() )
				total += column.Header.GetTotalColSyncPositions( exclusiveRegion );
			return total;
		}

		internal virtual int GetRelativeColSyncPosition( UltraGridColumn column )
		{
			int position = 0;
			foreach ( UltraGridColumn col in this.GetHeaderColumns() )
			{
				if ( col == column )
					return position + col.Header.GetRelativeColSyncPosition( col );

				position += col.Header.GetTotalColSyncPositions( col.Header.ExclusiveColScrollRegion );
			}

			return -1;
		}

		internal virtual UltraGridColumn GetColAtRelativeSyncPosition( int nRelativeSyncPosition, int nLevel, int nTotalSyncPositions, ColScrollRegion exclusiveRegion )
		{
			int position = 0;
			foreach ( UltraGridColumn col in this.GetHeaderColumns() )
			{
				int colPositions = col.Header.GetTotalColSyncPositions( exclusiveRegion );
				UltraGridColumn found = col.Header.GetColAtRelativeSyncPosition( nRelativeSyncPosition - position, nLevel, colPositions, exclusiveRegion );
				if ( null != found )
					return found;

				position += colPositions;
			}

			return null;
		}

		#endregion // Column synchronization

		#region Behavior

		internal virtual bool AllowSizing
		{
			get
			{
				return false;
			}
		}

		internal virtual bool AllowSwapping
		{
			get
			{
				return false;
			}
		}

		internal virtual bool AllowRowSummaries
		{
			get
			{
				return false;
			}
		}

		internal virtual bool HasFilterIcons
		{
			get
			{
				return false;
			}
		}

		internal virtual SortIndicator SortIndicator
		{
			get
			{
				return SortIndicator.None;
			}
		}

		internal abstract bool IsValidDropArea( DropLocationInfo dropLocationInfo, Point point );

		internal virtual void GetResizeRange( ref int minWidth, ref int maxWidth )
		{
			minWidth = 0;
		}

		internal virtual TextOrientationInfo DefaultTextOrientation
		{
			get
			{
				return null;
			}
		}

		internal TextOrientationInfo TextOrientationResolved
		{
			get
			{
				return this.DefaultTextOrientation;
			}
		}

		/// <summary>
		/// The row-layout settings of the header (those of its column or group).
		/// </summary>
		internal protected virtual RowLayoutColumnInfo RowLayoutColumnInfo
		{
			get
			{
				UltraGridColumn column = this.Column;
				return null != column ? column.RowLayoutColumnInfo : null;
			}
		}

		internal IProvideRowLayoutColumnInfo RowLayoutColumnInfoProvider
		{
			get
			{
				if ( this.IsGroup )
					return this.Group;

				return this.Column;
			}
		}

		internal virtual void OnClickFilterDropDown( HeaderUIElement headerElem, bool shiftKeyDown )
		{
			// Group and band headers show no filter drop-down button; column headers override this.
		}

		internal virtual void OnClickSummaryRowsButton( HeaderUIElement headerElement )
		{
			// Group and band headers show no summary button; column headers override this.
		}

		#endregion // Behavior

		#region Selection

		/// <summary>
		/// Sets the selected flag of the header alone (a group header's flag follows its columns).
		/// </summary>
		internal void SetSelectedFlag( bool value )
		{
			if ( value != this.selectedValue )
			{
				this.selectedValue = value;
				this.InvalidateItem();
			}
		}

		/// <summary>
		/// Returns the headers between the pivot header and this one, in visible order.
		/// </summary>
		internal HeadersCollection GetHeadersForSelection( bool select, HeaderBase pivotHeader )
		{
			HeadersCollection result = new HeadersCollection();
			UltraGridBand band = this.Band;
			if ( null == band )
				return result;

			HeadersCollection ordered = this.IsGroup ? band.OrderedGroupHeaders : band.OrderedColumnHeaders;
			if ( null == ordered )
				return result;

			int thisIndex = ordered.IndexOf( this );
			int pivotIndex = null != pivotHeader ? ordered.IndexOf( pivotHeader ) : thisIndex;
			if ( thisIndex < 0 )
				return result;
			if ( pivotIndex < 0 )
				pivotIndex = thisIndex;

			int first = Math.Min( thisIndex, pivotIndex );
			int last = Math.Max( thisIndex, pivotIndex );

			for ( int i = first; i <= last; i++ )
			{
				HeaderBase header = ordered[i];
				if ( header.Hidden || header.IsDisabled || ( !header.Selectable && select ) )
					continue;

				result.InternalAdd( header );
			}

			return result;
		}

		/// <summary>
		/// Repaints the header wherever it is displayed.
		/// </summary>
		internal void InvalidateItem()
		{
			UltraGridLayout layout = this.Layout;
			UIElement mainElement = null != layout ? layout.UIElementInternal : null;
			if ( null != mainElement )
				this.InvalidateHeaderElements( mainElement );
		}

		private void InvalidateHeaderElements( UIElement element )
		{
			HeaderUIElement headerElement = element as HeaderUIElement;
			if ( null != headerElement && headerElement.Header == this )
			{
				headerElement.Invalidate();
				return;
			}

			if ( null == element.ChildElements )
				return;

			foreach ( UIElement child in element.ChildElements )
				this.InvalidateHeaderElements( child );
		}

		#endregion // Selection

		#region Drag image

		/// <summary>
		/// Gives the drag effect the image of the dragged header, or of all the selected headers of the
		/// band side by side when several are dragged.
		/// </summary>
		internal void SetDragBitmap( DragEffect dragEffect, bool multiItemDrag )
		{
			UltraGridLayout layout = this.Layout;
			if ( null == dragEffect || null == layout || null == layout.UIElementInternal || null == layout.Grid )
				return;

			List<HeaderUIElement> elements = new List<HeaderUIElement>();
			HeaderUIElement thisElement = null;
			this.FindHeaderElement( layout.UIElementInternal, ref thisElement );
			if ( null == thisElement )
				return;

			UltraGrid grid = layout.Grid as UltraGrid;
			if ( multiItemDrag && null != grid && grid.HasSelectedBeenAllocated )
			{
				foreach ( ColumnHeader header in grid.Selected.Columns )
				{
					HeaderUIElement element = null;
					if ( header.Band == this.Band )
						header.FindHeaderElement( layout.UIElementInternal, ref element );
					if ( null != element && !elements.Contains( element ) )
						elements.Add( element );
				}
				elements.Sort( delegate( HeaderUIElement x, HeaderUIElement y ) { return x.Rect.X.CompareTo( y.Rect.X ); } );
			}

			if ( !elements.Contains( thisElement ) )
				elements.Insert( 0, thisElement );

			int width = 0, height = 0;
			foreach ( HeaderUIElement element in elements )
			{
				width += element.Rect.Width;
				height = Math.Max( height, element.Rect.Height );
			}

			if ( width <= 0 || height <= 0 )
				return;

			Bitmap bitmap = new Bitmap( width, height );
			using ( Graphics g = Graphics.FromImage( bitmap ) )
			{
				int x = 0;
				foreach ( HeaderUIElement element in elements )
				{
					element.Header.DrawDragImage( g, new Rectangle( x, 0, element.Rect.Width, height ), layout.Grid.Font );
					x += element.Rect.Width;
				}
			}

			Point cursor = layout.Grid.ControlForGridDisplay.PointToClient( Control.MousePosition );
			Point offset = new Point( thisElement.Rect.X - cursor.X, thisElement.Rect.Y - cursor.Y );

			dragEffect.SetBitmap( bitmap, new Region( new Rectangle( 0, 0, width, height ) ), offset );
		}

		private void DrawDragImage( Graphics g, Rectangle rect, Font font )
		{
			AppearanceData appData = new AppearanceData();
			AppearancePropFlags flags = AppearancePropFlags.BackColor | AppearancePropFlags.ForeColor | AppearancePropFlags.BorderColor;
			this.ResolveAppearance( ref appData, ref flags, true, false );

			Color backColor = appData.BackColor.IsEmpty ? SystemColors.Control : appData.BackColor;
			Color foreColor = appData.ForeColor.IsEmpty ? SystemColors.ControlText : appData.ForeColor;
			Color borderColor = appData.BorderColor.IsEmpty ? SystemColors.ControlDark : appData.BorderColor;

			using ( SolidBrush brush = new SolidBrush( backColor ) )
				g.FillRectangle( brush, rect );
			using ( Pen pen = new Pen( borderColor ) )
				g.DrawRectangle( pen, rect.X, rect.Y, rect.Width - 1, rect.Height - 1 );

			using ( StringFormat format = new StringFormat( StringFormatFlags.NoWrap ) )
			using ( SolidBrush textBrush = new SolidBrush( foreColor ) )
			{
				format.LineAlignment = StringAlignment.Center;
				format.Trimming = StringTrimming.EllipsisCharacter;
				g.DrawString( this.Caption, null != font ? font : Control.DefaultFont, textBrush,
					new RectangleF( rect.X + 2, rect.Y, rect.Width - 4, rect.Height ), format );
			}
		}

		private void FindHeaderElement( UIElement element, ref HeaderUIElement found )
		{
			if ( null != found )
				return;

			HeaderUIElement headerElement = element as HeaderUIElement;
			if ( null != headerElement && headerElement.Header == this )
			{
				found = headerElement;
				return;
			}

			if ( null == element.ChildElements )
				return;

			foreach ( UIElement child in element.ChildElements )
				this.FindHeaderElement( child, ref found );
		}

		#endregion // Drag image

		#region Swap drop-down

		internal abstract void CreateSwapList( ValueList swapDropDown );

		internal abstract void Swap( HeaderBase swapItem );

		/// <summary>
		/// Shows the grid's swap drop-down below the header listing the headers this one can swap with.
		/// </summary>
		internal void OnClickSwapButton( Rectangle headerRect )
		{
			UltraGridLayout layout = this.Layout;
			UltraGrid grid = null != layout ? layout.Grid as UltraGrid : null;
			if ( null == grid )
				return;

			ValueList swapDropDown = grid.SwapDropDown;
			IValueList list = swapDropDown;

			if ( list.IsDroppedDown )
			{
				list.CloseUp();
				return;
			}

			swapDropDown.ValueListItems.Clear();
			this.CreateSwapList( swapDropDown );

			if ( 0 == swapDropDown.ValueListItems.Count )
				return;

			list.Activate( this );
			list.DropDown( grid.ControlForGridDisplay.RectangleToScreen( headerRect ), -1, null );
		}

		#endregion // Swap drop-down

		#region IValueListOwner

		Control IValueListOwner.Control
		{
			get
			{
				UltraGridLayout layout = this.Layout;
				return null != layout && null != layout.Grid ? layout.Grid.ControlForGridDisplay : null;
			}
		}

		IUltraControl IValueListOwner.UltraControl
		{
			get
			{
				UltraGridLayout layout = this.Layout;
				return null != layout ? layout.Grid : null;
			}
		}

		Control IValueListOwner.EditControl
		{
			get
			{
				return null;
			}
		}

		ImageList IValueListOwner.ImageList
		{
			get
			{
				UltraGridLayout layout = this.Layout;
				return null != layout && null != layout.Grid ? layout.Grid.ImageList : null;
			}
		}

		bool IValueListOwner.IsDropDownList
		{
			get
			{
				return true;
			}
		}

		void IValueListOwner.OnCloseUp()
		{
			UltraGridLayout layout = this.Layout;
			if ( null != layout && null != layout.Grid )
				layout.Grid.Focus();

			this.InvalidateItem();
		}

		// Picking an item of the swap list swaps this header with the picked one, or fixes/unfixes it.
		void IValueListOwner.OnSelectedItemChanged()
		{
			UltraGridLayout layout = this.Layout;
			UltraGrid grid = null != layout ? layout.Grid as UltraGrid : null;
			if ( null == grid )
				return;

			ValueListItem item = grid.SwapDropDown.SelectedItem as ValueListItem;
			if ( null == item )
				return;

			object value = item.DataValue;
			HeaderBase swapHeader = value as HeaderBase;

			if ( null == swapHeader && value is UltraGridColumn )
				swapHeader = ( (UltraGridColumn)value ).Header;
			else if ( null == swapHeader && value is UltraGridGroup )
				swapHeader = ( (UltraGridGroup)value ).Header;

			if ( null != swapHeader )
			{
				this.Swap( swapHeader );
			}
			else if ( value is bool )
			{
				this.Fixed = (bool)value;
			}
		}

		void IValueListOwner.OnSelectionChangeCommitted()
		{
			this.InvalidateItem();
		}

		Size IValueListOwner.SizeOfImages
		{
			get
			{
				return Size.Empty;
			}
		}

		void IValueListOwner.ResolveValueListAppearance( ref AppearanceData appData, AppearancePropFlags requestedProps )
		{
			UltraGridLayout layout = this.Layout;
			if ( null == layout )
				return;

			ResolveAppearanceContext context = new ResolveAppearanceContext( typeof( UltraGridLayout ), requestedProps );
			layout.ResolveColors( ref appData, ref context, SystemColors.Window, SystemColors.WindowFrame, SystemColors.WindowText, false );
			layout.ResolveAppearance( ref appData, ref context );
		}

		ValueListsCollection IValueListOwner.ValueLists
		{
			get
			{
				return null;
			}
		}

		void IValueListOwner.OnListGotFocus()
		{
			UltraGridLayout layout = this.Layout;
			if ( null != layout && null != layout.Grid )
				layout.Grid.Focus();
		}

		Infragistics.Win.UltraWinScrollBar.ScrollBarLook IValueListOwner.ScrollBarLook
		{
			get
			{
				UltraGridLayout layout = this.Layout;
				return null != layout ? layout.ScrollBarLook : null;
			}
		}

		Infragistics.Win.UltraWinScrollBar.ScrollBarViewStyle IValueListOwner.ScrollBarViewStyle
		{
			get
			{
				return Infragistics.Win.UltraWinScrollBar.ScrollBarViewStyle.Default;
			}
		}

		EmbeddableElementDisplayStyle IValueListOwner.DisplayStyle
		{
			get
			{
				return EmbeddableElementDisplayStyle.Default;
			}
		}

		#endregion // IValueListOwner

		#region ILayoutChildItem

		Size ILayoutItem.MinimumSize
		{
			get
			{
				RowLayoutColumnInfo info = this.RowLayoutColumnInfo;
				return null != info ? info.MinimumLabelSize : Size.Empty;
			}
		}

		Size ILayoutItem.PreferredSize
		{
			get
			{
				RowLayoutColumnInfo info = this.RowLayoutColumnInfo;
				return null != info ? info.PreferredLabelSize : this.SizeResolved;
			}
		}

		bool ILayoutItem.IsVisible
		{
			get
			{
				return !this.Hidden;
			}
		}

		ILayoutGroup ILayoutChildItem.AssociatedGroup
		{
			get
			{
				return null;
			}
		}

		ILayoutGroup ILayoutChildItem.ParentGroup
		{
			get
			{
				RowLayoutColumnInfo info = this.RowLayoutColumnInfo;
				return null != info ? info.ParentGroup : null;
			}
		}

		ILayoutGroup ILayoutChildItem.GetDropGroup( GridBagLayoutDragStrategy.DropLocation dropLocation )
		{
			return ( (ILayoutChildItem)this ).ParentGroup;
		}

		#endregion // ILayoutChildItem

		#region ShouldSerialize / Reset / InitializeFrom

		/// <summary>
		/// Returns true if any setting of the header differs from its default.
		/// </summary>
		internal protected virtual bool ShouldSerialize()
		{
			return this.ShouldSerializeCaption() ||
				this.ShouldSerializeToolTipText() ||
				!this.enabled ||
				this.ShouldSerializeFixed() ||
				this.fixOnRight ||
				this.ShouldSerializeFixedHeaderIndicator() ||
				this.ShouldSerializeVisiblePosition() ||
				( this.HasAppearance && this.appearanceHolder.ShouldSerialize() ) ||
				this.ShouldSerializeTag();
		}

		/// <summary>
		/// Resets the settings of the header to their defaults.
		/// </summary>
		public virtual void Reset()
		{
			this.caption = null;
			this.toolTipText = null;
			this.enabled = true;
			this.fixedValue = false;
			this.fixOnRight = false;
			this.fixedHeaderIndicator = FixedHeaderIndicator.Default;
			this.visiblePos = -1;
			this.exclusiveColScrollRegion = null;

			if ( null != this.appearanceHolder )
				this.appearanceHolder.Reset();

			this.ResetTag();
			this.NotifyPropChange( PropertyIds.Header );
		}

		/// <summary>
		/// Copies the settings of another header of the same kind.
		/// </summary>
		internal virtual void InitializeFrom( HeaderBase source, PropertyCategories propertyCategories )
		{
			if ( null == source || source == this )
				return;

			this.caption = source.caption;
			this.toolTipText = source.toolTipText;
			this.enabled = source.enabled;
			this.fixedValue = source.fixedValue;
			this.fixOnRight = source.fixOnRight;
			this.fixedHeaderIndicator = source.fixedHeaderIndicator;
			this.visiblePos = source.visiblePos;
			this.serializedVisiblePosition = source.serializedVisiblePosition;
			this.proportionalResizeOverride = source.proportionalResizeOverride;
			this.tagValue = source.tagValue;

			if ( source.HasAppearance )
			{
				if ( null == this.appearanceHolder )
				{
					this.appearanceHolder = new AppearanceHolder();
					this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				this.appearanceHolder.InitializeFrom( source.appearanceHolder );
				this.InitAppearanceHolder();
			}
			else if ( null != this.appearanceHolder )
			{
				this.appearanceHolder.Reset();
			}
		}

		#endregion // ShouldSerialize / Reset / InitializeFrom

		#region OnSubObjectPropChanged / OnDispose

		/// <summary>
		/// Passes a change of the header's appearance on to the owner.
		/// </summary>
		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			if ( null != this.appearanceHolder && propChange.Source == this.appearanceHolder.RootAppearance )
				this.NotifyPropChange( PropertyIds.Appearance, propChange );
			else
				this.NotifyPropChange( PropertyIds.Header, propChange );
		}

		/// <summary>
		/// Unhooks from the appearance.
		/// </summary>
		protected override void OnDispose()
		{
			if ( null != this.appearanceHolder )
			{
				this.appearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.appearanceHolder = null;
			}

			base.OnDispose();
		}

		#endregion // OnSubObjectPropChanged / OnDispose

		#region HeaderAccessibleObjectBase

		/// <summary>
		/// Base of the accessible objects of the headers.
		/// </summary>
		public abstract class HeaderAccessibleObjectBase : AccessibleObjectWrapper
		{
			private HeaderBase header;
			private HeadersCollection.HeadersAccessibleObject parent;

			/// <summary>
			/// Creates the accessible object of the header.
			/// </summary>
			protected HeaderAccessibleObjectBase( HeaderBase header, HeadersCollection.HeadersAccessibleObject parent )
			{
				if ( null == header )
					throw new ArgumentNullException( "header" );

				this.header = header;
				this.parent = parent;
			}

			/// <summary>
			/// The header.
			/// </summary>
			public HeaderBase Header
			{
				get
				{
					return this.header;
				}
			}

			internal HeadersCollection.HeadersAccessibleObject ParentInternal
			{
				get
				{
					return this.parent;
				}
			}

			internal UltraGridBand Band
			{
				get
				{
					return this.header.Band;
				}
			}

			internal UltraGridColumn Column
			{
				get
				{
					return this.header.Column;
				}
			}

			internal bool HiddenResolved
			{
				get
				{
					ColumnHeader columnHeader = this.header as ColumnHeader;
					return null != columnHeader ? columnHeader.HiddenResolved : this.header.Hidden;
				}
			}

			internal bool IsSortingAllowed
			{
				get
				{
					UltraGridColumn column = this.Column;
					UltraGridBand band = this.Band;
					if ( null == column || null == band )
						return false;

					HeaderClickAction action = band.HeaderClickActionResolved;
					return HeaderClickAction.SortMulti == action || HeaderClickAction.SortSingle == action ||
						HeaderClickAction.ExternalSortMulti == action || HeaderClickAction.ExternalSortSingle == action;
				}
			}

			/// <summary>
			/// The grid control.
			/// </summary>
			protected override Control GetMarshallingControl()
			{
				UltraGridLayout layout = this.header.Layout;
				return null != layout ? layout.Grid : null;
			}

			/// <summary>
			/// The screen bounds of the header.
			/// </summary>
			public override Rectangle Bounds
			{
				get
				{
					UltraGridLayout layout = this.header.Layout;
					if ( null == layout || null == layout.UIElementInternal )
						return Rectangle.Empty;

					HeaderUIElement element = null;
					this.header.FindHeaderElement( layout.UIElementInternal, ref element );

					if ( null == element || null == element.Control )
						return Rectangle.Empty;

					return element.Control.RectangleToScreen( element.ClipRect );
				}
			}

			/// <summary>
			/// The caption of the header.
			/// </summary>
			public override string Name
			{
				get
				{
					return this.header.Caption;
				}
			}

			/// <summary>
			/// The accessible object of the headers collection.
			/// </summary>
			public override AccessibleObject Parent
			{
				get
				{
					return null != this.parent ? this.parent.AccessibleObject : null;
				}
			}

			/// <summary>
			/// Column header role.
			/// </summary>
			public override AccessibleRole Role
			{
				get
				{
					return AccessibleRole.ColumnHeader;
				}
			}

			/// <summary>
			/// Invisible, unavailable, selectable and selected states of the header.
			/// </summary>
			public override AccessibleStates State
			{
				get
				{
					AccessibleStates states = AccessibleStates.None;

					if ( this.HiddenResolved )
						states |= AccessibleStates.Invisible;

					if ( this.header.IsDisabled )
						states |= AccessibleStates.Unavailable;

					if ( this.header.Selectable )
						states |= AccessibleStates.Selectable;

					if ( this.header.Selected )
						states |= AccessibleStates.Selected;

					return states;
				}
			}
		}

		#endregion // HeaderAccessibleObjectBase
	}
}
