using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.Serialization;
using System.Security.Permissions;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win.Layout;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// The row layout settings of a column or of a group: where its cell and label sit in the grid-bag
	/// layout of the band (origin and span, in logical layout cells), the sizes it prefers and the
	/// group it is nested in. It also serves as the layout item by which the band works out the
	/// resolved origins of relatively positioned items.
	/// </summary>
	[Serializable]
	[TypeConverter( typeof( ExpandableObjectConverter ) )]
	public class RowLayoutColumnInfo : KeyedSubObjectBase, ISerializable, ILayoutItem, IGridBagConstraint
	{
		#region Constants

		private const int DEFAULT_SPAN = 2;
		private const int DEFAULT_LABEL_SPAN = 1;

		#endregion // Constants

		#region Member Variables

		private UltraGridColumn column;
		private UltraGridGroup group;

		private int originX = GridBagConstraintConstants.Relative;
		private int originY = GridBagConstraintConstants.Relative;
		private int spanX = DEFAULT_SPAN;
		private int spanY = DEFAULT_SPAN;
		private int labelSpan = DEFAULT_LABEL_SPAN;
		private float weightX;
		private float weightY;
		private Size preferredCellSize = Size.Empty;
		private Size preferredLabelSize = Size.Empty;
		private Size minimumCellSize = Size.Empty;
		private Size minimumLabelSize = Size.Empty;
		private Insets cellInsets;
		private Insets labelInsets;

		// The group the item is nested in; after deserialization only its key and index are known until
		// the band looks the group up.
		//
		private UltraGridGroup parentGroup;
		private string parentGroupKey;
		private int parentGroupIndex = -1;

		// Set by the band and the groups while they work out the layout.
		//
		internal int cachedOriginXResolved = -1;
		internal int cachedOriginYResolved = -1;
		internal int cachedSpanXResolved;
		internal int cachedSpanYResolved;
		internal bool shouldPositionCellElement = true;
		internal bool shouldPositionLabelElement = true;
		private float weightXDefault;
		private bool spansEntireLayoutHeight;
		private Rectangle cachedItemRectCell = Rectangle.Empty;
		private Rectangle cachedItemRectHeader = Rectangle.Empty;

		// Sizes set while auto-fitting all columns to the grid; they stand for the preferred sizes while
		// the layout auto-fits its columns and are dropped when the preferred size is set.
		//
		internal Size autoFitAllColumns_preferredCellSizeOverride = Size.Empty;
		internal Size autoFitAllColumns_preferredLabelSizeOverride = Size.Empty;

		// Bumped whenever the preferred cell height changes, so that auto-sized rows drop their sizes.
		//
		internal int preferredCellSizeHeightVersion;

		#endregion // Member Variables

		#region Constructors

		/// <summary>
		/// Creates the row layout settings of a column.
		/// </summary>
		public RowLayoutColumnInfo( UltraGridColumn column )
		{
			this.column = column;
		}

		/// <summary>
		/// Creates the row layout settings of a group.
		/// </summary>
		public RowLayoutColumnInfo( UltraGridGroup group )
		{
			this.group = group;
		}

		/// <summary>
		/// Used by the runtime when deserializing the settings.
		/// </summary>
		protected RowLayoutColumnInfo( SerializationInfo info, StreamingContext context )
		{
			foreach ( SerializationEntry entry in info )
			{
				switch ( entry.Name )
				{
					case "OriginX":
						this.originX = (int)Utils.DeserializeProperty( entry, typeof( int ), this.originX );
						break;
					case "OriginY":
						this.originY = (int)Utils.DeserializeProperty( entry, typeof( int ), this.originY );
						break;
					case "SpanX":
						this.spanX = (int)Utils.DeserializeProperty( entry, typeof( int ), this.spanX );
						break;
					case "SpanY":
						this.spanY = (int)Utils.DeserializeProperty( entry, typeof( int ), this.spanY );
						break;
					case "LabelSpan":
						this.labelSpan = (int)Utils.DeserializeProperty( entry, typeof( int ), this.labelSpan );
						break;
					case "WeightX":
						this.weightX = (float)Utils.DeserializeProperty( entry, typeof( float ), this.weightX );
						break;
					case "WeightY":
						this.weightY = (float)Utils.DeserializeProperty( entry, typeof( float ), this.weightY );
						break;
					case "PreferredCellSize":
						this.preferredCellSize = (Size)Utils.DeserializeProperty( entry, typeof( Size ), this.preferredCellSize );
						break;
					case "PreferredLabelSize":
						this.preferredLabelSize = (Size)Utils.DeserializeProperty( entry, typeof( Size ), this.preferredLabelSize );
						break;
					case "MinimumCellSize":
						this.minimumCellSize = (Size)Utils.DeserializeProperty( entry, typeof( Size ), this.minimumCellSize );
						break;
					case "MinimumLabelSize":
						this.minimumLabelSize = (Size)Utils.DeserializeProperty( entry, typeof( Size ), this.minimumLabelSize );
						break;
					case "CellInsets":
						this.cellInsets = (Insets)Utils.DeserializeProperty( entry, typeof( Insets ), null );
						if ( null != this.cellInsets )
							this.cellInsets.SubObjectPropChanged += this.SubObjectPropChangeHandler;
						break;
					case "LabelInsets":
						this.labelInsets = (Insets)Utils.DeserializeProperty( entry, typeof( Insets ), null );
						if ( null != this.labelInsets )
							this.labelInsets.SubObjectPropChanged += this.SubObjectPropChangeHandler;
						break;
					case "ParentGroupKey":
						this.parentGroupKey = (string)Utils.DeserializeProperty( entry, typeof( string ), null );
						break;
					case "ParentGroupIndex":
						this.parentGroupIndex = (int)Utils.DeserializeProperty( entry, typeof( int ), this.parentGroupIndex );
						break;
					case "Tag":
						this.DeserializeTag( entry );
						break;
				}
			}
		}

		#endregion // Constructors

		#region Context

		/// <summary>
		/// Whether the settings belong to a column or to a group.
		/// </summary>
		internal RowLayoutColumnInfoContext ContextType
		{
			get
			{
				return null != this.group ? RowLayoutColumnInfoContext.Group : RowLayoutColumnInfoContext.Column;
			}
		}

		/// <summary>
		/// The column the settings belong to, or null for a group.
		/// </summary>
		internal UltraGridColumn Column
		{
			get
			{
				return this.column;
			}
		}

		/// <summary>
		/// The group the settings belong to, or null for a column.
		/// </summary>
		internal UltraGridGroup Group
		{
			get
			{
				return this.group;
			}
		}

		internal void InitColumn( UltraGridColumn column )
		{
			this.column = column;
			this.group = null;
		}

		internal void InitGroup( UltraGridGroup group )
		{
			this.group = group;
			this.column = null;
		}

		private UltraGridBand Band
		{
			get
			{
				if ( null != this.column )
					return this.column.Band;

				return null != this.group ? this.group.Band : null;
			}
		}

		/// <summary>
		/// The key of the column or group the settings belong to.
		/// </summary>
		public override string Key
		{
			get
			{
				if ( null != this.column )
					return this.column.Key;

				if ( null != this.group )
					return this.group.Key;

				return base.Key;
			}
		}

		#endregion // Context

		#region OriginX, OriginY, SpanX, SpanY, LabelSpan

		/// <summary>
		/// Returns or sets the logical column of the layout the item starts in; Relative (-1) places it
		/// after the item before it.
		/// </summary>
		[LocalizedDescription( "LD_RowLayoutColumnInfo_P_OriginX" )]
		public int OriginX
		{
			get
			{
				return this.originX;
			}
			set
			{
				if ( value != this.originX )
				{
					ValidateOrigin( value, "OriginX" );
					this.originX = value;
					this.NotifyPropChange( LayoutPropertyIds.OriginX );
				}
			}
		}

		/// <summary>
		/// Returns or sets the logical row of the layout the item starts in; Relative (-1) places it
		/// below the item before it.
		/// </summary>
		[LocalizedDescription( "LD_RowLayoutColumnInfo_P_OriginY" )]
		public int OriginY
		{
			get
			{
				return this.originY;
			}
			set
			{
				if ( value != this.originY )
				{
					ValidateOrigin( value, "OriginY" );
					this.originY = value;
					this.NotifyPropChange( LayoutPropertyIds.OriginY );
				}
			}
		}

		/// <summary>
		/// Returns or sets the number of logical columns the item (cell and label) spans; Remainder (0)
		/// spans the rest of the row.
		/// </summary>
		[LocalizedDescription( "LD_RowLayoutColumnInfo_P_SpanX" )]
		public int SpanX
		{
			get
			{
				return this.spanX;
			}
			set
			{
				if ( value != this.spanX )
				{
					ValidateSpan( value, "SpanX" );
					this.spanX = value;
					this.NotifyPropChange( LayoutPropertyIds.SpanX );
				}
			}
		}

		/// <summary>
		/// Returns or sets the number of logical rows the item (cell and label) spans; Remainder (0)
		/// spans the rest of the column.
		/// </summary>
		[LocalizedDescription( "LD_RowLayoutColumnInfo_P_SpanY" )]
		public int SpanY
		{
			get
			{
				return this.spanY;
			}
			set
			{
				if ( value != this.spanY )
				{
					ValidateSpan( value, "SpanY" );
					this.spanY = value;
					this.NotifyPropChange( LayoutPropertyIds.SpanY );
				}
			}
		}

		/// <summary>
		/// Returns or sets how many of the spanned logical cells the label takes, in the direction of the
		/// label's position.
		/// </summary>
		[LocalizedDescription( "LD_RowLayoutColumnInfo_P_LabelSpan" )]
		public int LabelSpan
		{
			get
			{
				return this.labelSpan;
			}
			set
			{
				if ( value != this.labelSpan )
				{
					if ( value < 0 )
						throw new ArgumentOutOfRangeException( "LabelSpan", value, "LabelSpan can not be negative." );

					this.labelSpan = value;
					this.NotifyPropChange( PropertyIds.RowLayoutColumnInfo );
				}
			}
		}

		/// <summary>
		/// Sets the origin and span in one go.
		/// </summary>
		internal void Initialize( int originX, int originY, int spanX, int spanY )
		{
			ValidateOrigin( originX, "OriginX" );
			ValidateOrigin( originY, "OriginY" );
			ValidateSpan( spanX, "SpanX" );
			ValidateSpan( spanY, "SpanY" );

			this.originX = originX;
			this.originY = originY;
			this.spanX = spanX;
			this.spanY = spanY;

			this.NotifyPropChange( PropertyIds.RowLayoutColumnInfo );
		}

		private static void ValidateOrigin( int value, string name )
		{
			if ( value < GridBagConstraintConstants.Relative )
				throw new ArgumentOutOfRangeException( name, value, name + " must be a non-negative number or the constant Relative." );
		}

		private static void ValidateSpan( int value, string name )
		{
			if ( value < GridBagConstraintConstants.Remainder )
				throw new ArgumentOutOfRangeException( name, value, name + " must be a positive number or the constant Remainder." );
		}

		/// <summary>
		/// Resets <see cref="OriginX"/> to Relative.
		/// </summary>
		public void ResetOriginX()
		{
			this.OriginX = GridBagConstraintConstants.Relative;
		}

		/// <summary>
		/// Resets <see cref="OriginY"/> to Relative.
		/// </summary>
		public void ResetOriginY()
		{
			this.OriginY = GridBagConstraintConstants.Relative;
		}

		#endregion // OriginX, OriginY, SpanX, SpanY, LabelSpan

		#region Resolved origins and spans

		// The dimensions the item's position was worked out in: those of the group it is nested in when
		// the band lays out its groups, else those of the band.
		//
		private GridBagLayoutItemDimensionsCollection GetLayoutItemDimensions()
		{
			UltraGridBand band = this.Band;
			if ( null == band )
				return null;

			if ( null != this.parentGroup && RowLayoutStyle.GroupLayout == band.RowLayoutStyle )
				return this.parentGroup.LayoutItemDimensions;

			return band.LayoutItemDimensions;
		}

		/// <summary>
		/// The logical column the item starts in, with relative positions worked out.
		/// </summary>
		internal int OriginXResolved
		{
			get
			{
				GridBagLayoutItemDimensionsCollection dims = this.GetLayoutItemDimensions();

				if ( null != this.group && this.cachedOriginXResolved >= 0 )
					return this.cachedOriginXResolved;

				if ( null != dims && dims.Exists( this ) )
					return dims[ this ].OriginX;

				return Math.Max( 0, this.originX );
			}
		}

		/// <summary>
		/// The logical row the item starts in, with relative positions worked out.
		/// </summary>
		internal int OriginYResolved
		{
			get
			{
				GridBagLayoutItemDimensionsCollection dims = this.GetLayoutItemDimensions();

				if ( null != this.group && this.cachedOriginYResolved >= 0 )
					return this.cachedOriginYResolved;

				if ( null != dims && dims.Exists( this ) )
					return dims[ this ].OriginY;

				return Math.Max( 0, this.originY );
			}
		}

		/// <summary>
		/// The number of logical columns the item spans; a group spans what its items take.
		/// </summary>
		internal int SpanXResolved
		{
			get
			{
				if ( null != this.group && this.cachedSpanXResolved > 0 )
					return this.cachedSpanXResolved;

				return this.spanX;
			}
		}

		/// <summary>
		/// The number of logical rows the item spans; a group spans what its items take.
		/// </summary>
		internal int SpanYResolved
		{
			get
			{
				if ( null != this.group && this.cachedSpanYResolved > 0 )
					return this.cachedSpanYResolved;

				return this.spanY;
			}
		}

		/// <summary>
		/// The logical cells the label takes: none when no label is shown.
		/// </summary>
		internal int LabelSpanResolved
		{
			get
			{
				return LabelPosition.None == this.LabelPositionResolved ? 0 : this.labelSpan;
			}
		}

		/// <summary>
		/// Where the label of the item is shown, as the band decides for columns or groups.
		/// </summary>
		internal LabelPosition LabelPositionResolved
		{
			get
			{
				UltraGridBand band = this.Band;

				if ( null == band )
					return LabelPosition.Top;

				return band.GetRowLayoutLabelPositionResolved( this.ContextType );
			}
		}

		/// <summary>
		/// Remembers whether the item reaches from the top to the bottom of the band's cell area.
		/// </summary>
		internal void InternalSetSpansEntireLayoutHeight( bool spansEntireLayoutHeight )
		{
			this.spansEntireLayoutHeight = spansEntireLayoutHeight;
		}

		#endregion // Resolved origins and spans

		#region Sizes

		/// <summary>
		/// Returns or sets the size the cell prefers; an empty width or height is worked out from the
		/// contents.
		/// </summary>
		[LocalizedDescription( "LD_RowLayoutColumnInfo_P_PreferredCellSize" )]
		public Size PreferredCellSize
		{
			get
			{
				if ( !this.autoFitAllColumns_preferredCellSizeOverride.IsEmpty && this.IsAutoFittingAllColumns )
					return this.autoFitAllColumns_preferredCellSizeOverride;

				return this.preferredCellSize;
			}
			set
			{
				this.autoFitAllColumns_preferredCellSizeOverride = Size.Empty;

				if ( value != this.preferredCellSize )
				{
					if ( value.Height != this.preferredCellSize.Height )
						this.preferredCellSizeHeightVersion++;

					this.preferredCellSize = value;
					this.NotifyPropChange( PropertyIds.RowLayoutColumnInfo );
				}
			}
		}

		/// <summary>
		/// Returns or sets the size the label prefers; an empty width or height is worked out from the
		/// caption.
		/// </summary>
		[LocalizedDescription( "LD_RowLayoutColumnInfo_P_PreferredLabelSize" )]
		public Size PreferredLabelSize
		{
			get
			{
				if ( !this.autoFitAllColumns_preferredLabelSizeOverride.IsEmpty && this.IsAutoFittingAllColumns )
					return this.autoFitAllColumns_preferredLabelSizeOverride;

				return this.preferredLabelSize;
			}
			set
			{
				this.autoFitAllColumns_preferredLabelSizeOverride = Size.Empty;

				if ( value != this.preferredLabelSize )
				{
					this.preferredLabelSize = value;
					this.NotifyPropChange( PropertyIds.RowLayoutColumnInfo );
				}
			}
		}

		private bool IsAutoFittingAllColumns
		{
			get
			{
				UltraGridBand band = this.Band;
				return null != band && null != band.Layout && band.Layout.AutoFitAllColumns;
			}
		}

		/// <summary>
		/// Returns or sets the smallest size of the cell.
		/// </summary>
		[LocalizedDescription( "LD_RowLayoutColumnInfo_P_MinimumCellSize" )]
		public Size MinimumCellSize
		{
			get
			{
				return this.minimumCellSize;
			}
			set
			{
				if ( value != this.minimumCellSize )
				{
					this.minimumCellSize = value;
					this.NotifyPropChange( PropertyIds.RowLayoutColumnInfo );
				}
			}
		}

		/// <summary>
		/// Returns or sets the smallest size of the label.
		/// </summary>
		[LocalizedDescription( "LD_RowLayoutColumnInfo_P_MinimumLabelSize" )]
		public Size MinimumLabelSize
		{
			get
			{
				return this.minimumLabelSize;
			}
			set
			{
				if ( value != this.minimumLabelSize )
				{
					this.minimumLabelSize = value;
					this.NotifyPropChange( PropertyIds.RowLayoutColumnInfo );
				}
			}
		}

		/// <summary>
		/// How the user may resize the cell, as the band allows.
		/// </summary>
		internal RowLayoutSizing AllowCellSizingResolved
		{
			get
			{
				UltraGridBand band = this.Band;
				return null != band ? band.AllowRowLayoutCellSizingResolved : RowLayoutSizing.None;
			}
		}

		/// <summary>
		/// How the user may resize the label, as the band allows.
		/// </summary>
		internal RowLayoutSizing AllowLabelSizingResolved
		{
			get
			{
				UltraGridBand band = this.Band;
				return null != band ? band.AllowRowLayoutLabelSizingResolved : RowLayoutSizing.None;
			}
		}

		#endregion // Sizes

		#region Weights

		/// <summary>
		/// Returns or sets how much of the extra width of the layout the item takes.
		/// </summary>
		[LocalizedDescription( "LD_RowLayoutColumnInfo_P_WeightX" )]
		public float WeightX
		{
			get
			{
				return this.weightX > 0 ? this.weightX : this.weightXDefault;
			}
			set
			{
				if ( value != this.weightX )
				{
					if ( value < 0 )
						throw new ArgumentOutOfRangeException( "WeightX", value, "WeightX can not be negative." );

					this.weightX = value;
					this.NotifyPropChange( LayoutPropertyIds.WeightX );
				}
			}
		}

		/// <summary>
		/// Returns or sets how much of the extra height of the layout the item takes.
		/// </summary>
		[LocalizedDescription( "LD_RowLayoutColumnInfo_P_WeightY" )]
		public float WeightY
		{
			get
			{
				return this.weightY;
			}
			set
			{
				if ( value != this.weightY )
				{
					if ( value < 0 )
						throw new ArgumentOutOfRangeException( "WeightY", value, "WeightY can not be negative." );

					this.weightY = value;
					this.NotifyPropChange( LayoutPropertyIds.WeightY );
				}
			}
		}

		/// <summary>
		/// The weight the band gives the item when no item has one set (the last item takes the extra
		/// width when the layout extends its last column).
		/// </summary>
		internal float WeightXDefault
		{
			get
			{
				return this.weightXDefault;
			}
			set
			{
				this.weightXDefault = value;
			}
		}

		#endregion // Weights

		#region Insets

		/// <summary>
		/// The space kept around the cell.
		/// </summary>
		[LocalizedDescription( "LD_RowLayoutColumnInfo_P_CellInsets" )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public Insets CellInsets
		{
			get
			{
				if ( null == this.cellInsets )
				{
					this.cellInsets = new Insets();
					this.cellInsets.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.cellInsets;
			}
		}

		/// <summary>
		/// The space kept around the label.
		/// </summary>
		[LocalizedDescription( "LD_RowLayoutColumnInfo_P_LabelInsets" )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public Insets LabelInsets
		{
			get
			{
				if ( null == this.labelInsets )
				{
					this.labelInsets = new Insets();
					this.labelInsets.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.labelInsets;
			}
		}

		/// <summary>
		/// The insets of a layout item: those of its constraint, else the label insets of a header or the
		/// cell insets of anything else that has row layout settings.
		/// </summary>
		internal static Insets GetItemInsetsHelper( ILayoutItem item )
		{
			IGridBagConstraint constraint = item as IGridBagConstraint;
			if ( null != constraint && null != constraint.Insets )
				return constraint.Insets;

			HeaderBase header = item as HeaderBase;
			RowLayoutColumnInfo info = null != header ? header.RowLayoutColumnInfo : UltraGridBand.GetRowLayoutColumnInfo( item );

			if ( null == info )
				return new Insets();

			return null != header ? info.LabelInsets : info.CellInsets;
		}

		/// <summary>
		/// Passes on a change of the insets.
		/// </summary>
		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			this.NotifyPropChange( LayoutPropertyIds.Insets, propChange );
		}

		#endregion // Insets

		#region ParentGroup

		/// <summary>
		/// Returns or sets the group the item is nested in (in the group layout style).
		/// </summary>
		[LocalizedDescription( "LD_RowLayoutColumnInfo_P_ParentGroup" )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public UltraGridGroup ParentGroup
		{
			get
			{
				return this.parentGroup;
			}
			set
			{
				if ( value == this.group && null != value )
					throw new ArgumentException( "A group can not be its own parent group.", "ParentGroup" );

				this.parentGroupKey = null != value ? value.Key : null;
				this.parentGroupIndex = null != value ? value.Index : -1;

				if ( value != this.parentGroup )
				{
					this.parentGroup = value;
					this.NotifyPropChange( PropertyIds.RowLayoutColumnInfo );
				}
			}
		}

		/// <summary>
		/// The key of the parent group, kept so that a loaded layout can find its group again.
		/// </summary>
		internal string ParentGroupKey
		{
			get
			{
				return null != this.parentGroup ? this.parentGroup.Key : this.parentGroupKey;
			}
		}

		/// <summary>
		/// The index of the parent group in the band's groups, used when the group has no key.
		/// </summary>
		internal int ParentGroupIndex
		{
			get
			{
				return null != this.parentGroup ? this.parentGroup.Index : this.parentGroupIndex;
			}
		}

		/// <summary>
		/// Takes the item out of its parent group.
		/// </summary>
		public void ResetParentGroup()
		{
			this.ParentGroup = null;
		}

		#endregion // ParentGroup

		#region Cached rectangles and positioning

		/// <summary>
		/// The rectangle the cell of the item was last positioned in.
		/// </summary>
		internal Rectangle CachedItemRectCell
		{
			get { return this.cachedItemRectCell; }
			set { this.cachedItemRectCell = value; }
		}

		/// <summary>
		/// The rectangle the label of the item was last positioned in.
		/// </summary>
		internal Rectangle CachedItemRectHeader
		{
			get { return this.cachedItemRectHeader; }
			set { this.cachedItemRectHeader = value; }
		}

		/// <summary>
		/// The rectangle of the item's header in the header area.
		/// </summary>
		internal Rectangle CachedHeaderRect
		{
			get { return this.cachedItemRectHeader; }
		}

		/// <summary>
		/// False when the item shows only its label, so no cell element is positioned for it.
		/// </summary>
		internal bool ShouldPositionCellElement
		{
			get
			{
				if ( null != this.group )
					return this.shouldPositionCellElement;

				return LabelPosition.LabelOnly != this.LabelPositionResolved;
			}
		}

		/// <summary>
		/// False when the item shows no label, so no label element is positioned for it.
		/// </summary>
		internal bool ShouldPositionLabelElement
		{
			get
			{
				if ( null != this.group )
					return this.shouldPositionLabelElement;

				return LabelPosition.None != this.LabelPositionResolved;
			}
		}

		#endregion // Cached rectangles and positioning

		#region GetColumnFromLayoutItem

		/// <summary>
		/// The column a layout item stands for: the column itself, the column of a header or of a cell
		/// item of an auto-sized row.
		/// </summary>
		internal static UltraGridColumn GetColumnFromLayoutItem( ILayoutItem item )
		{
			UltraGridColumn column = item as UltraGridColumn;
			if ( null != column )
				return column;

			HeaderBase header = item as HeaderBase;
			if ( null != header )
				return header.Column;

			RowAutoSizeLayoutManagerHolder.CellLayoutItem cellItem = item as RowAutoSizeLayoutManagerHolder.CellLayoutItem;
			if ( null != cellItem )
				return cellItem.Column;

			RowLayoutColumnInfo info = item as RowLayoutColumnInfo;
			return null != info ? info.Column : null;
		}

		#endregion // GetColumnFromLayoutItem

		#region Copying

		/// <summary>
		/// True if the settings can be taken over from the source: both belong to the same kind of item
		/// with the same key.
		/// </summary>
		internal bool CanInitializeFrom( RowLayoutColumnInfo source )
		{
			return null != source &&
				source.ContextType == this.ContextType &&
				0 == string.Compare( source.Key, this.Key, true );
		}

		/// <summary>
		/// Takes over the settings of the source.
		/// </summary>
		internal void InitializeFrom( RowLayoutColumnInfo source )
		{
			if ( null == source || source == this )
				return;

			this.originX = source.originX;
			this.originY = source.originY;
			this.spanX = source.spanX;
			this.spanY = source.spanY;
			this.labelSpan = source.labelSpan;
			this.weightX = source.weightX;
			this.weightY = source.weightY;

			if ( this.preferredCellSize.Height != source.preferredCellSize.Height )
				this.preferredCellSizeHeightVersion++;

			this.preferredCellSize = source.preferredCellSize;
			this.preferredLabelSize = source.preferredLabelSize;
			this.minimumCellSize = source.minimumCellSize;
			this.minimumLabelSize = source.minimumLabelSize;

			if ( null != source.cellInsets )
				this.CellInsets.CopyFrom( source.cellInsets );
			else if ( null != this.cellInsets )
				this.cellInsets.Reset();

			if ( null != source.labelInsets )
				this.LabelInsets.CopyFrom( source.labelInsets );
			else if ( null != this.labelInsets )
				this.labelInsets.Reset();

			// A group of the same band is the parent group itself; for a group of another band only its
			// key and index are kept for the band to look up.
			//
			this.parentGroupKey = source.ParentGroupKey;
			this.parentGroupIndex = source.ParentGroupIndex;
			this.parentGroup = null != source.parentGroup && source.parentGroup.Band == this.Band ? source.parentGroup : null;

			if ( source.ShouldSerializeTag() )
				this.tagValue = source.Tag;

			this.NotifyPropChange( PropertyIds.RowLayoutColumnInfo );
		}

		/// <summary>
		/// A copy of the settings for the same column or group.
		/// </summary>
		internal virtual RowLayoutColumnInfo Clone()
		{
			RowLayoutColumnInfo clone = null != this.group ? new RowLayoutColumnInfo( this.group ) : new RowLayoutColumnInfo( this.column );

			clone.InitializeFrom( this );

			return clone;
		}

		#endregion // Copying

		#region ShouldSerialize, Reset

		/// <summary>
		/// Returns true if any setting differs from its default.
		/// </summary>
		internal bool ShouldSerialize()
		{
			return GridBagConstraintConstants.Relative != this.originX ||
				GridBagConstraintConstants.Relative != this.originY ||
				DEFAULT_SPAN != this.spanX ||
				DEFAULT_SPAN != this.spanY ||
				DEFAULT_LABEL_SPAN != this.labelSpan ||
				0 != this.weightX ||
				0 != this.weightY ||
				!this.preferredCellSize.IsEmpty ||
				!this.preferredLabelSize.IsEmpty ||
				!this.minimumCellSize.IsEmpty ||
				!this.minimumLabelSize.IsEmpty ||
				( null != this.cellInsets && this.cellInsets.ShouldSerialize() ) ||
				( null != this.labelInsets && this.labelInsets.ShouldSerialize() ) ||
				null != this.ParentGroupKey ||
				this.ParentGroupIndex >= 0 ||
				this.ShouldSerializeTag();
		}

		/// <summary>
		/// Resets all the settings to their defaults.
		/// </summary>
		public void Reset()
		{
			this.originX = GridBagConstraintConstants.Relative;
			this.originY = GridBagConstraintConstants.Relative;
			this.spanX = DEFAULT_SPAN;
			this.spanY = DEFAULT_SPAN;
			this.labelSpan = DEFAULT_LABEL_SPAN;
			this.weightX = 0;
			this.weightY = 0;

			if ( !this.preferredCellSize.IsEmpty )
				this.preferredCellSizeHeightVersion++;

			this.preferredCellSize = Size.Empty;
			this.preferredLabelSize = Size.Empty;
			this.minimumCellSize = Size.Empty;
			this.minimumLabelSize = Size.Empty;
			this.autoFitAllColumns_preferredCellSizeOverride = Size.Empty;
			this.autoFitAllColumns_preferredLabelSizeOverride = Size.Empty;

			if ( null != this.cellInsets )
				this.cellInsets.Reset();

			if ( null != this.labelInsets )
				this.labelInsets.Reset();

			this.parentGroup = null;
			this.parentGroupKey = null;
			this.parentGroupIndex = -1;

			this.ResetTag();

			this.NotifyPropChange( PropertyIds.RowLayoutColumnInfo );
		}

		#endregion // ShouldSerialize, Reset

		#region ISerializable

		[SecurityPermission( SecurityAction.Demand, Flags = SecurityPermissionFlag.SerializationFormatter )]
		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
		{
			if ( GridBagConstraintConstants.Relative != this.originX )
				Utils.SerializeProperty( info, "OriginX", this.originX );
			if ( GridBagConstraintConstants.Relative != this.originY )
				Utils.SerializeProperty( info, "OriginY", this.originY );
			if ( DEFAULT_SPAN != this.spanX )
				Utils.SerializeProperty( info, "SpanX", this.spanX );
			if ( DEFAULT_SPAN != this.spanY )
				Utils.SerializeProperty( info, "SpanY", this.spanY );
			if ( DEFAULT_LABEL_SPAN != this.labelSpan )
				Utils.SerializeProperty( info, "LabelSpan", this.labelSpan );
			if ( 0 != this.weightX )
				Utils.SerializeProperty( info, "WeightX", this.weightX );
			if ( 0 != this.weightY )
				Utils.SerializeProperty( info, "WeightY", this.weightY );
			if ( !this.preferredCellSize.IsEmpty )
				Utils.SerializeProperty( info, "PreferredCellSize", this.preferredCellSize );
			if ( !this.preferredLabelSize.IsEmpty )
				Utils.SerializeProperty( info, "PreferredLabelSize", this.preferredLabelSize );
			if ( !this.minimumCellSize.IsEmpty )
				Utils.SerializeProperty( info, "MinimumCellSize", this.minimumCellSize );
			if ( !this.minimumLabelSize.IsEmpty )
				Utils.SerializeProperty( info, "MinimumLabelSize", this.minimumLabelSize );
			if ( null != this.cellInsets && this.cellInsets.ShouldSerialize() )
				Utils.SerializeProperty( info, "CellInsets", this.cellInsets );
			if ( null != this.labelInsets && this.labelInsets.ShouldSerialize() )
				Utils.SerializeProperty( info, "LabelInsets", this.labelInsets );
			if ( null != this.ParentGroupKey )
				Utils.SerializeProperty( info, "ParentGroupKey", this.ParentGroupKey );
			if ( this.ParentGroupIndex >= 0 )
				Utils.SerializeProperty( info, "ParentGroupIndex", this.ParentGroupIndex );

			this.SerializeTag( info );
		}

		#endregion // ISerializable

		#region ILayoutItem, IGridBagConstraint

		// The settings are the layout item by which the band and the groups work out where relatively
		// positioned columns and groups end up: the constraint is the origin as set and the span.
		//
		Size ILayoutItem.MinimumSize
		{
			get
			{
				if ( null != this.group )
					return ( (IProvideRowLayoutColumnInfo)this.group ).MinimumSize;

				return null != this.column ? ( (IProvideRowLayoutColumnInfo)this.column ).MinimumSize : this.minimumCellSize;
			}
		}

		Size ILayoutItem.PreferredSize
		{
			get
			{
				if ( null != this.group )
					return ( (IProvideRowLayoutColumnInfo)this.group ).PreferredSize;

				return null != this.column ? ( (IProvideRowLayoutColumnInfo)this.column ).PreferredSize : this.preferredCellSize;
			}
		}

		bool ILayoutItem.IsVisible
		{
			get
			{
				if ( null != this.group )
					return this.group.IsVisibleInLayout;

				return null != this.column && this.column.IsVisibleInLayout;
			}
		}

		AnchorType IGridBagConstraint.Anchor
		{
			get { return AnchorType.Center; }
		}

		FillType IGridBagConstraint.Fill
		{
			get { return FillType.Both; }
		}

		Insets IGridBagConstraint.Insets
		{
			get { return this.CellInsets; }
		}

		int IGridBagConstraint.OriginX
		{
			get { return this.originX; }
		}

		int IGridBagConstraint.OriginY
		{
			get { return this.originY; }
		}

		int IGridBagConstraint.SpanX
		{
			get { return this.SpanXResolved; }
		}

		int IGridBagConstraint.SpanY
		{
			get { return this.SpanYResolved; }
		}

		float IGridBagConstraint.WeightX
		{
			get { return this.WeightX; }
		}

		float IGridBagConstraint.WeightY
		{
			get { return this.WeightY; }
		}

		#endregion // ILayoutItem, IGridBagConstraint
	}
}
