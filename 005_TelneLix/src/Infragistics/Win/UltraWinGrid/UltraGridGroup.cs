using System;
using System.ComponentModel;
using System.Globalization;
using System.Drawing;
using Infragistics.Shared; 
using Infragistics.Win;
using Infragistics.Shared.Serialization;
using Infragistics.Win.UltraWinGrid;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.ComponentModel.Design.Serialization;
using System.ComponentModel.Design;
using System.Reflection;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using Infragistics.Win.Layout;


using System.Drawing.Design;


#if !EXCLUDE_V6_SUPPORT
#pragma warning disable 1591
namespace Infragistics.Win.UltraWinGrid 
{
	/// <summary>
	/// An object that may represent a group of columns.
	/// </summary>
	[TypeConverter( typeof(UltraGridGroupTypeConverter) )]
	[Serializable()]
	public class UltraGridGroup :
		KeyedSubObjectBase,
		IProvideRowLayoutColumnInfo,
		ILayoutGroup,
		ISerializable
	{
		private const int MIN_GROUP_WIDTH = 14;

		//--------------------
		// PRIVATE VARIABLES: 
		//--------------------
		private int index;
		private int width;
		private AppearanceHolder cellAppearanceHolder;
		private GroupHeader header;
		private UltraGridBand band;
		private bool hidden;
		private GroupsCollection groupsCollection;
		private GroupColumnsCollection groupColumnsCollection;
		private int widthDuringDrag;
		private int orderedColumnsVersion;
		private GroupCloneData cloneData;
		private bool hasBeforePosChanged;
		private bool firstItem;
		private bool lastItem;
		private int internalID;
		private RowLayoutColumnInfo rowLayoutGroupInfo;
		private bool inVerifyRowLayoutCache;
		private LayoutContainerCalcSize layoutContainerCalcSize;
		private GridBagLayoutManager gridBagLayoutManagerHelper;
		private GridBagLayoutItemDimensionsCollection layoutItemDimensions;
		private GridBagLayoutItemDimensionsCollection layoutItemDimensionsHeaderArea;
		private GridBagLayoutItemDimensionsCollection layoutItemDimensionsCellArea;
		internal GridBagLayoutManager gridBagRowLayoutManager;
		internal GridBagLayoutManager gridBagHeaderLayoutManager;
		private GridBagLayoutManager gridBagSummaryLayoutManager;
		private GroupLayoutItemCellContent groupLayoutItemCellContent;
		private GroupLayoutItemHeaderContent groupLayoutItemHeaderContent;
		private GroupLayoutItemSummaryContent groupLayoutItemSummaryContent;
		internal bool groupWidthNeedsAdjusting;
		private int verifiedRowLayoutCacheVersion = -1;
		private Size preferredRowLayoutSize = Size.Empty;
		private Size preferredHeaderLayoutSize = Size.Empty;
		private Size minimumRowLayoutSize = Size.Empty;
		private Size minimumHeaderLayoutSize = Size.Empty;

		/// <summary>
		/// ctor
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
        public UltraGridGroup()
		{
			this.Reset();
		}

        /// <summary>
        /// Creates an instance of an UltraGridGroup object.
        /// </summary>
        /// <param name="id">id of group</param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public UltraGridGroup(int id)
		{
            this.Reset();
			this.internalID = id;
		}

        /// <summary>
        /// Creates an instance of an UltraGridGroup object.
        /// </summary>
        /// <param name="key">Key for the group</param>
        /// <param name="id">id of group</param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public UltraGridGroup(string key,int id):
            base(key)
        {
            this.Reset();
            this.internalID = id;            
        }
		    
		internal UltraGridGroup( UltraGridBand band ) : base() 
		{
			this.band = band;
            this.groupsCollection = this.band.Groups;

			this.Reset();

			if (this.band != null  &&  this.internalID == 0 )
			{
				this.internalID = this.band.Groups.GetUniqueID();
			}
		}

		internal UltraGridGroup( UltraGridBand band, string key ) : base( key )
		{
			this.band = band;
            this.groupsCollection = this.band.Groups;

			this.Reset();

			if (this.band != null  &&  this.internalID == 0 )
			{
				this.internalID = this.band.Groups.GetUniqueID();
			}
		}

		//Construct group from existing 
		internal UltraGridGroup( UltraGridGroup group, bool byMouse ) : base()  
		{
			// assign these first since they are use for AlignHeaderInFixedHeaderArea function
			this.band		  = group.Band;
            this.groupsCollection = this.band.Groups;


			this.cloneData = new GroupCloneData();
			this.Key		  = group.Key;

			if (group.header != null )
			{
				this.header = group.header.Clone();
				this.header.InitGroup( this );
			}

			if (this.cloneData != null)
			{
				this.cloneData.clonedFromGroup = group;
				this.cloneData.width		   = group.Width;

				this.cloneData.visiblePosition = group.Header.VisiblePosition;
			            group.GetGroupWidthRange( byMouse, true, ref this.cloneData.minWidth,ref this.cloneData.maxWidth );
 			}
            if ( group.groupColumnsCollection != null)
            {
                
                this.groupColumnsCollection = group.groupColumnsCollection.Clone();
            }
            else
                this.groupColumnsCollection = null;

			if(group.rowLayoutGroupInfo != null && group.ShouldSerializeRowLayoutGroupInfo())
				this.RowLayoutGroupInfo.InitializeFrom(group.RowLayoutGroupInfo);
		}
		#region InternalID

		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		internal int InternalID
		{
			get
			{
				return this.internalID;
			}
		}
		#endregion //InternalID
                
		internal protected bool ShouldSerialize()
		{
            return this.ShouldSerializeCellAppearance()                 ||
				   this.ShouldSerializeHidden()                         ||
				   this.ShouldSerializeKey()                            ||
				   this.ShouldSerializeTag()                            ||
			       this.ShouldSerializeWidth() ;
		}

		/// <summary>
		/// Resets all properties that have been set for the group instance to their default values.
		/// </summary>
		public void Reset() 
		{ 
			this.ResetHidden();
			this.ResetCellAppearance();            

            if ( this.groupColumnsCollection != null)
                 groupColumnsCollection.Clear();
		}

		/// <summary>
		/// Called when object is being disposed. This should be overriden by derived objects to clean up any
		/// internal objects that might be holding references to other objects.
		/// </summary>
		protected override void OnDispose()
		{
			if (this.header != null)
			{
				this.header.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.header.Dispose();
				this.header = null;
			}

			if (this.cellAppearanceHolder != null)
			{
				this.cellAppearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

                this.cellAppearanceHolder.Reset();

				this.cellAppearanceHolder = null;
			}

			base.OnDispose();
		}

		//----------------
		// PUBLIC METHODS: 
		//----------------
		/// <summary>
		/// Reference to the <see cref="UltraGridBand"/> object that this UltraGridGroup object is part of.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public UltraGridBand Band
		{ 
			get{ return this.band; } 
		}

		/// <summary>
		/// Returns the Group Caption if assigned. Otherwise returns group.
		/// </summary>
		/// <returns>If assigned, the Caption as a string. Otherwise the string 'Group'</returns>
		public override string ToString()
		{
			StringBuilder sb = new StringBuilder();
			if (this.Key == null || this.Key.Length == 0)
			{
				if (this.band == null)
					sb.Append("Group");
				else
				{
                    sb.Append("Group#");
					sb.Append(this.Index);
				}
			}
			else sb.Append(this.Key);

			if (this.Header.Hidden)
				sb.Append(" [hidden]");

			return sb.ToString();
		}

		/// <summary>
		/// Determines if the group is hidden or visible.
		/// </summary>
		public bool Hidden
		{
			get 
			{ 
				return this.hidden; 
			}
			set 
			{
				if ( this.hidden != value )
				{
					this.hidden = value;
					if (this.Band != null)
					{
						//  clear the row layout caches so that the layout is defined
						//  based upon the objects that are not hidden
						//
						if  (this.Band.UseRowLayoutResolved)
							this.Band.DirtyRowLayoutCachedInfo();
					}

                    if ( null != this.Band )
                        this.Band.BumpFixedHeadersVerifyVersion( );

					this.NotifyPropChange( PropertyIds.Hidden );
				}
			}
		}
		/// <summary>
		/// Determines if the Hidden property should be persisted.
		/// </summary>
		/// <returns>True if the Hidden property should be persisted</returns>
		protected bool ShouldSerializeHidden()
		{
			return this.hidden; 
		}

		/// <summary>
		/// Resets the value of the Hidden property.
		/// </summary>        
		public void ResetHidden()
		{ 			    
			this.Hidden = false;
		}

		/// <summary>
		/// Determines if the group,and any parent group that it may belong to, is hidden or visible.
		/// </summary>
		/// <remarks>
		/// <p class="note">Applies only to Row-Layout functionality.</p>
		/// </remarks>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public bool HiddenResolved
		{
			get 
			{ 
				if (this.Band == null)
					return true;

				if (this.Band.RowLayoutStyle == RowLayoutStyle.GroupLayout)
				{
					UltraGridGroup parentGroup = this.RowLayoutGroupInfo.ParentGroup;

					if ( parentGroup != null && parentGroup.HiddenResolved == true )
						return true;
				}
				return this.Hidden; 
			}
		}
        #region Index

		/// <summary>
		/// Returns the index of the group in the Band's <see cref="GroupsCollection"/>.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		[MergableProperty(false)]
		public int Index
		{ 
			get 
			{
				try
				{
					if ( this == this.band.Groups[this.index] )
						return this.index;
				}
				catch ( Exception )
				{
					// if the index is no longer good then our catch 
					// will flow into finding out our index the slow way
					// by calling IndexOf
				}

				this.index = this.band.Groups.IndexOf( this ); 
				return this.index;
			}
		}

		#endregion Index

		/// <summary>
		/// The header associated with the UltraGridGroup object.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public GroupHeader Header
		{
			get
			{
				if ( this.header == null )
				{
					this.header = new GroupHeader( this );
					this.header.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}
				
				return this.header; 
			}
		}
		/// <summary>
		/// Determines if the Header property should be persisted.
		/// </summary>
		/// <returns>True if the Header property should be persisted</returns>
		protected bool ShouldSerializeHeader()
		{
            return null != this.header && this.header.ShouldSerialize();
		}

		/// <summary>
		/// Resets the value of the Header property.
		/// </summary>        
		public void ResetHeader()
		{ 			    
			if ( null != this.header )
				this.header.Reset();
		}

		/// <summary>
		/// Determines the default appearance of cells in the group.
		/// </summary>
		[
		DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)
		]
		public AppearanceBase CellAppearance
		{
			get
			{
				if ( this.cellAppearanceHolder == null )
				{
					this.cellAppearanceHolder = new AppearanceHolder();
					this.cellAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                    
				}
				if ( this.Band != null  &&  this.Band.Layout != null )
				{
					this.cellAppearanceHolder.Collection = this.Band.Layout.Appearances;
				}

				return this.cellAppearanceHolder.Appearance;			
			}
			set
			{
				if (this.cellAppearanceHolder == null || !this.cellAppearanceHolder.HasAppearance || value != this.cellAppearanceHolder.Appearance )
				{
					if ( this.cellAppearanceHolder == null )
					{
						this.cellAppearanceHolder = new AppearanceHolder();
						this.cellAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}
					if ( this.Band != null  &&  this.Band.Layout != null )
					{
						this.cellAppearanceHolder.Collection = this.Band.Layout.Appearances;
					}

					this.cellAppearanceHolder.Appearance = value;
					this.NotifyPropChange( PropertyIds.CellAppearance );
				}
			}
		}
		/// <summary>
		/// Determines if the CellAppearance property should be persisted.
		/// </summary>
		/// <returns>True if the CellAppearance property should be persisted.</returns>
		protected bool ShouldSerializeCellAppearance()
		{
			return this.HasCellAppearance && this.cellAppearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets the value of the CellAppearance property.
		/// </summary>        
		public void ResetCellAppearance()
		{
			if ( this.HasCellAppearance )
			{
				this.cellAppearanceHolder.Reset();
				this.NotifyPropChange( PropertyIds.Appearance );
			}
		}

        /// <summary>
        /// Returns true if the Cell Appearance has been defined.
        /// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasCellAppearance
		{
			get{ return ( null != this.cellAppearanceHolder && this.cellAppearanceHolder.HasAppearance ); }
		}

		/// <summary>
		/// Determines the width of the group in pixels.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int Width
		{
			get { return this.GetWidth(); }
			set
			{
				if ( value != this.width )
				{
					this.SetWidth( value, false, true, true, true );
					this.NotifyPropChange( PropertyIds.Width );
				}
			}
		}

		/// <summary>
		/// Determines if the Width property should be persisted.
		/// </summary>
		/// <returns>True if the Width property should be persisted.</returns>
		protected bool ShouldSerializeWidth()
		{
			return this.width > 0;
		}
		/// <summary>
		/// Returns the width of the group in pixels.
		/// </summary>
		[Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int Extent
		{
			get { return this.Width; }
		}

		/// <summary>
		/// Method which returns a related <see cref="UltraGridGroup"/> to the current group. For example, if 
		/// the GetRelatedVisibleGroup method is called on the second group of an <see cref="UltraGridBand"/>, 
		/// supplying VisibleRelation.Next as the related type will return the third  UltraGridGroup.
		/// </summary>
		/// <param name="relation">VisibleRelation constant describing the relation of the return group to 
		/// the current group</param>
		/// <returns>An <see cref="UltraGridGroup"/> appropriate to the relation supplied as the first parameter, 
		/// if one is found, null if not found.</returns>
		public UltraGridGroup GetRelatedVisibleGroup( VisibleRelation relation )
		{
			if (this.band == null)
				return null;

			HeadersCollection ordered = this.band.OrderedGroupHeaders;

			if ( ordered == null || ordered.Count < 1 )
				return null;

			switch ( relation )
			{
				case VisibleRelation.First:
				{
					// return the visiblefirst group
					//
					return ordered[0].Group;
				}

				case VisibleRelation.Last:
				{
					// return the visible last group
					//
					return ordered[ordered.Count - 1].Group;
				}

				case VisibleRelation.Next:
				{
					if ( ordered.Contains( this.Header ) )
					{
						int ix = ordered.IndexOf( this.Header );
						if ( ix >= 0 && ix < ordered.Count - 1 )
							return ordered[ix + 1].Group;
					}

					break;
				}

				case VisibleRelation.Previous:
				{
					if ( ordered.Contains( this.Header ) )
					{
						int ix = ordered.IndexOf( this.Header );
						if ( ix > 0 )
							return ordered[ix - 1].Group;
					}
					
					break;
				}
			}

			return null;
		}

		internal bool FirstItem
		{
			get
			{
				return this.firstItem;
			}
			set
			{
				this.SetFirstItem( value );
			}
		}

		internal bool LastItem
		{
			get
			{
				return this.lastItem;
			}
			set
			{
				this.SetLastItem( value );
			}
		}

		internal bool HasBeforePosChanged
		{
			get{ return this.hasBeforePosChanged; }
			set{ this.hasBeforePosChanged = value;}
		}
	
		/// <summary>
		/// (Infragistics internal)
		/// </summary>
		/// <param name="propChange"></param>
		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			
			if ( propChange.Source == this.Header  )
			{
				if ( null != propChange.FindPropId( PropertyIds.CellAppearance ) )
					this.Band.ClearCachedHeaderFontHeights();

				this.NotifyPropChange( PropertyIds.Header, propChange );
			}
			else if ( propChange.Source == this.groupColumnsCollection )
			{
				this.NotifyPropChange( PropertyIds.Columns, propChange );

				if ( null != propChange.FindPropId( PropertyIds.Hidden ) )
				{
					this.groupWidthNeedsAdjusting = true;
					this.OnColumnsChanged();
				}
				else
				if ( null != propChange.FindPropId( PropertyIds.IsGroupByColumn ) )
				{
					this.groupWidthNeedsAdjusting = true;
					this.OnColumnsChanged();
				}
				else
				if ( null != propChange.FindPropId( PropertyIds.Level ) )
				{
					this.OnColumnsChanged();
				}
				else if ( null != propChange.FindPropId( PropertyIds.VisiblePosition ) )
				{
					// When a column's visible position changes, we need to re-order it's position
					// within all dependent collections.
					//
					this.OnColumnsChanged( );
				}
				else
				if ( null != propChange.FindPropId( PropertyIds.Width ) )
				{
					this.groupWidthNeedsAdjusting = true;
					this.OnColumnsChanged();
				}                
			}
			else if ( this.HasCellAppearance && propChange.Source == this.cellAppearanceHolder.RootAppearance )
			{
				this.Band.ClearCachedHeaderFontHeights();

				// Clear the font caches of all the dependent columns.
				//
				if ( null != this.groupColumnsCollection )
				{
					for ( int i = 0; i < this.groupColumnsCollection.Count; i++ )
						this.groupColumnsCollection[i].ClearFontCache( );                    
				}
                
				this.NotifyPropChange( PropertyIds.CellAppearance, propChange );
			}
			else if ( this.HasRowLayoutGroupInfo && this.RowLayoutGroupInfo == propChange.Source )
			{
				if ( this.Band != null )
					this.Band.DirtyRowLayoutCachedInfo();

				this.NotifyPropChange( PropertyIds.RowLayoutColumnInfo, propChange );
			}

		}

		internal void OnColumnsChanged()
		{
			this.band.Layout.SynchronizedColListsDirty = true;

			// Also dirty the metrics so the colwidths get reset.
			//
			this.band.Layout.GetColScrollRegions( false ).DirtyMetrics( );
		}

	

		internal void ResolveAppearance( ref AppearanceData appData, ref ResolveAppearanceContext context )
		{
			if (context.ObjectType == typeof( HeaderBase ) )
			{
				if ( null != this.Header
					&&
					this.Header.HasAppearance
					&&
					context.ResolutionOrder.UseControlInfo )
					this.Header.Appearance.MergeData( ref appData, ref context.UnresolvedProps );
			}
			else if ( this.HasCellAppearance && context.ResolutionOrder.UseControlInfo )
				this.cellAppearanceHolder.Appearance.MergeData( ref appData, ref context.UnresolvedProps );

			// if we have resolved all of our props return
			//
			if ( context.UnresolvedProps == 0 )
				return;
            
			// if 'this' is a header, then resolve the table's appearance,
			//
			if ( context.ObjectType == typeof( HeaderBase ) )
			{
				this.Band.ResolveAppearance( ref appData, ref context );

				// We still need to resolve default colors in case none of appearances in the hierarchy define any
				// colors.
				//
				this.Band.Layout.ResolveColors( ref appData, ref context,
					SystemColors.Control,SystemColors.WindowFrame,SystemColors.WindowText, false ); 
			}
			else if ( context.ObjectType == typeof( UltraGridCell ) )
			{
				// if 'this' is not a header, go to the band and get the appearance
				// from the row or the cell..
				//
				// but check the unresolved props first..
				//
				if ( context.UnresolvedProps != 0 && context.IsCellOnly )
					this.Band.ResolveAppearance( ref appData, ref context );
			}

		}

		/// <summary>
		/// Returns the relative index of this group within the <see cref="UltraGridBand"/> object.
		/// </summary>
		/// <returns>Returns the relative index of this group within the UltraGridBand object. This value
		/// is not dependent upon relative visible positions of other columns. Returns -1 if not part of a Band.</returns>
		public int GetIndex()
		{
			return null == this.groupsCollection ? -1 : this.groupsCollection.IndexOf( this );
		}

		/// <summary>
		/// Compares whether this can be swapped with the source.
        /// </summary>
		internal bool CanInitializeFrom( UltraGridGroup source )
		{
			if ( String.Compare( this.Key,
								 source.Key,
								 true,
								 CultureInfo.CurrentCulture ) == 0 )
				return true;

			return false;
		}

		/// <summary>
		/// Activation.Disabled if column or header is disabled, otherwise Activate.
		/// </summary>
		internal Activation ActivationResolved
		{
			get
			{
				if ( null == this.Header || ! this.Header.Enabled )
					return Activation.Disabled;
                
				return Activation.ActivateOnly;
			}
		}


		/// <summary>
		/// Returns the column at the specified position.
		/// </summary>		
		public UltraGridColumn GetColumn( short position )
		{	
			return null == this.groupColumnsCollection ? null : this.groupColumnsCollection[(int)position];
		}

		/// <summary>
		/// Sets the column at the specified position.
		/// </summary>
		internal void SetColumnPosition( UltraGridColumn column, short position )
		{			
			if ( column.Band != this.band )
				throw new ArgumentException(SR.GetString("LE_System.ArgumentException_134") );

			UltraGridGroup columnGroup = column.Group;
			
			if ( this != columnGroup )
				throw new ArgumentException(SR.GetString("LE_System.ArgumentException_135") );
			
			// first remove it from our collection
			columnGroup.RemoveColumn( column );
			// then reinsert at the new proper position
			this.groupColumnsCollection.InternalInsert( position, column );
		}


		/// <summary>
		/// Returns the relative index of the specified column within the group.
		/// </summary>
		/// <returns>Returns the relative index of the specified column within the group. This value
		/// is not dependent upon relative visible positions of other columns within the group. 
        /// Returns -1 if the column is not within any group.</returns>
		public int GetIndex( UltraGridColumn column )
		{
			int ret = -1;
            if ( null != this.groupColumnsCollection )
				ret = ( short ) this.groupColumnsCollection.IndexOf( column );
            
			return ret;
		}

		/// <summary>
		/// Remove specified <see cref="UltraGridColumn"/> from the <see cref="UltraGridGroup"/> and from
		/// the <see cref="UltraGridBand"/>'s <see cref="ColumnsCollection"/>.
		/// </summary>
		/// <param name="column">UltraGridColumn object.</param>
		public void RemoveColumn( UltraGridColumn column )
		{			
			if ( column.Band != this.band )
				throw new ArgumentException(SR.GetString("LE_System.ArgumentException_136") );
			
			// The column may not belong to any group. Return if the group is null.
			UltraGridGroup columnGroup = column.Group;
			if ( null == columnGroup )
				return;						

			if ( this != columnGroup )
				throw new ArgumentException(SR.GetString("LE_System.ArgumentException_137") );
			
			this.groupColumnsCollection.Remove( column );

			this.groupWidthNeedsAdjusting = true;
		}
	

		/// <summary>
		/// Collection of <see cref="UltraGridColumn"/> objects that belong to the group.
		/// </summary>
		/// <remarks>
		/// <p class="body">In the <see cref="UltraGridGroup"/> collection the columns are normally ordered by level. In other words, all the columns for level 0, then all 
		/// the columns for level 1 and so on. This enumerator returns the columns in this order.</p>
		/// <p class="body">Level of a column overrides its ordering within the group. For example, column at index 0 within group 
		/// can have its Level property set to 1 and column at index 1 can have its Level property set to 0. When enumerating such columns,
		/// the column at index 1 will be returned first since its level is lower.</p>	
		/// <seealso cref="UltraGridColumn.Level"/>
		/// </remarks>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public GroupColumnsCollection Columns
		{
			get 
			{
				if ( this.groupColumnsCollection == null )				
					this.AllocateGroupColumnsCollection();
				else if ( null != this.Band && this.Band.ColumnsVersion != this.orderedColumnsVersion )
				{
					// The band's column collection has changed and some of the columns in the group
					// may not be in it anymore. Delete them.
					//
					for ( int i = 0; i < this.groupColumnsCollection.Count; i++ )
					{
						// If the column is not in the band's column collection, clear it
						//
						if ( !this.Band.Columns.Contains( this.groupColumnsCollection[i] ) )
						{
							this.groupColumnsCollection.RemoveAt( i );
							i--;
						}
					}

					// Now update the version number
					this.orderedColumnsVersion = this.Band.ColumnsVersion;
				}
                return this.groupColumnsCollection;
			}
		}

		/// <summary>
		/// Returns true if column widths within the group can be sized by the end user via UI.
		/// </summary>
		[Browsable(false)]
		internal bool AllowSizing
		{
			get
			{
				int minWidth = 0;
				int maxWidth = 0;

				if ( !this.Header.Enabled )
					return false;

				if ( null == this.groupColumnsCollection || this.groupColumnsCollection.Count < 1 )
					return false;

				this.GetResizeRange( ref minWidth, ref maxWidth );

				return  ( minWidth != maxWidth );
			}
		}

		/// <summary>
		/// Returns the minimum and maximum widths to which a group can be sized by the end user.
		/// </summary>
		/// <param name="minWidth" type="out">Minimum allowable width.</param>
		/// <param name="maxWidth" type="out">Maximum allowable width.</param>
		public void GetResizeRange( ref int minWidth, ref int maxWidth )
		{
			minWidth	= 0;
			maxWidth	= 0;

			this.GetGroupWidthRange( true, true, ref minWidth, ref maxWidth );
        }

		internal void GetColumnWidthRange( bool byMouse, 
										   bool adjustGroupWidthAlso,
										   UltraGridColumn column, 
										   out int minWidth, 
										   out int maxWidth )
		{
			if ( null != this.groupColumnsCollection )
				this.groupColumnsCollection.GetColumnWidthRange( byMouse,  adjustGroupWidthAlso, column, out minWidth, out maxWidth );
			else
			{
				minWidth = column.MinWidth;
				maxWidth = column.MaxWidth;
			}
		}

		private void GetGroupWidthRange( bool byMouse, 
										  bool groupResize, 
										  ref int minWidth, 
										  ref int maxWidth )
		{
			if ( this.groupColumnsCollection != null )
			{
				int fixedWidth = 0;
                
				this.groupColumnsCollection.GetGroupWidthRange( byMouse, groupResize, ref minWidth, ref maxWidth, ref fixedWidth );
			}
		}


		private void AdjustGroupWidth( bool byMouse, bool groupResize, bool duringDrag )
		{
			if ( this.groupColumnsCollection != null )
				this.groupColumnsCollection.AdjustGroupWidth( byMouse, groupResize, duringDrag );
		}

		internal bool ProportionalResizeResolved
		{
			get
			{
				if ( null != this.header && this.header.proportionalResizeOverride != DefaultableBoolean.Default )
					return DefaultableBoolean.True == this.header.proportionalResizeOverride;
				
				if ( this.Band.Layout.AutoFitAllColumns )
				{
					foreach ( UltraGridColumn col in this.ColumnsResolved )
					{
						if ( ! col.HiddenResolved && col.ProportionalResize )
							return true;
					}

					if ( null != this.Band )
					{
						// Now go through the columns directly within the band rather than band hierarchy.
						//
						for ( int i = 0; i < this.Band.Columns.Count; i++ )
						{
							UltraGridColumn col = this.Band.Columns[i];
							if ( ! col.HiddenResolved && col.ProportionalResize )
								return false;
						}
					}

					return true;
				}
				return false;
			}
		}

		internal void AdjustAllColumnWidths( bool byMouse,
											bool groupResize,
											bool duringDrag,
											bool fireGroupResizeEvent,
											bool columnAdded,
											UltraGridColumn column )
		{
			if ( null != this.groupColumnsCollection )
				this.groupColumnsCollection.AdjustAllColumnWidths( byMouse, groupResize, duringDrag, 
					fireGroupResizeEvent, columnAdded, column );
		}


		/// <summary>
		/// Returns the <see cref="UltraGridColumn"/> at the specified offset. Or returns null if there isn't one.
		/// </summary>
		internal UltraGridColumn GetColumnAtOffset( UltraGridRow row, int offsetX, int offsetY, 
													bool daggingRight, bool daggingDown )
		{
			if ( this.groupColumnsCollection == null  ||  this.groupColumnsCollection.Count < 1 )
				return null;

			short level = 0;
			short levelCount = ( short ) this.band.LevelCount;

			int baseHeight;
			if ( null == row )
				baseHeight = this.band.RowHeightResolved;
			else
				baseHeight = row.BaseHeight; 

			int levelHeight = baseHeight / levelCount;

			offsetX = Math.Max( offsetX, 0 );
			offsetX = Math.Min( offsetX, this.GetActualWidth(false));

			offsetY = Math.Max( offsetY, 1 );
			offsetY = Math.Min( offsetY, baseHeight );

			if ( levelCount > 0 && offsetY > levelHeight )
				level			= ( short ) Math.Min( levelCount - 1, offsetY / levelHeight );

			UltraGridColumn lastCol	= null;

			for ( int i = 0; i < this.groupColumnsCollection.Count; i++ )
			{
				UltraGridColumn tmpCol = this.groupColumnsCollection[ i ];

				if ( ! tmpCol.HiddenResolved )
				{
					lastCol	= tmpCol;

					if ( (short)tmpCol.Level == level 
						&&
						tmpCol.RelativeOrigin <= offsetX 
						&&
						tmpCol.RelativeOrigin + tmpCol.OverallWidth >= offsetX )
						return tmpCol;
				}
			}

			if ( daggingRight )
				return lastCol;

			return null;
		}

		internal int GetActualWidth( bool ignoreDraggingWidth )
		{
            
			if ( this.widthDuringDrag > 0 && !ignoreDraggingWidth )
				return this.widthDuringDrag;

			return this.width;
		}

		private void SetWidthEx( int newWidth )
		{
			this.SetWidth( newWidth, true, true, true, true );
		}		

		private int GetWidth( )
		{
			// Adjust the group width only when the group is resized or added/removed.
			if ( this.groupWidthNeedsAdjusting)
				this.AdjustGroupWidth( false, false, false );

			if ( this.width == 0 && this.band != null )
			{
				Size preferredGroupHeaderSize = this.CalculatePreferredGroupHeaderSize( );
				return preferredGroupHeaderSize.Width;
			}					
	
			return this.width; 
		}

		internal void SetWidth( int newWidth, bool byMouse, bool fireEvents, bool fAdjustAllColsInGroup, bool fNotify )
		{		
			int minWidth = 0;
			int maxWidth = 0;
        
			this.GetGroupWidthRange( byMouse, true, ref minWidth, ref maxWidth );

			newWidth = Math.Max( newWidth, minWidth );
			if ( maxWidth > minWidth )
				newWidth = Math.Min( newWidth, maxWidth );

			widthDuringDrag=0;

			if ( newWidth == this.width )
				return;

			// Fire the BeforeGroupPosChanged event. If the client cancels it
			// then we won't set the width of the group.
			//
			UltraGridBase grid = this.band.Layout.Grid;

			if ( fireEvents && null != grid )
			{
				GroupsCollection movedGroups = new GroupsCollection( this.band );
				UltraGridGroup swappedGroup = null;
				swappedGroup = this.Clone( PosChanged.Sized, byMouse );
				swappedGroup.cloneData.width = newWidth;
				movedGroups.AddClonedGroup( this.Key );

				this.hasBeforePosChanged = true;
				GroupHeader[] headers = DragStrategy.ToGroupHeaderArray( movedGroups.All );
				BeforeGroupPosChangedEventArgs e = new BeforeGroupPosChangedEventArgs( PosChanged.Sized, headers );
				grid.FireBeforeGroupPosChanged( e );
				this.hasBeforePosChanged = false;

				if ( e.Cancel )
				{
					// Dispose off the swapped group
					//
					swappedGroup.Dispose( );
					return;
				}

				this.width = swappedGroup.cloneData.width;
                
				if ( fAdjustAllColsInGroup )
					this.AdjustAllColumnWidths( true, true, false, false, false, null );

				if ( fNotify )
					this.NotifyPropChange( PropertyIds.Width );

				// Fire the AfterGroupPosChanged event as well.
				//
				movedGroups.ClearClonedGroups();
				movedGroups.AddClonedGroup( this.Key );
				AfterGroupPosChangedEventArgs args = new AfterGroupPosChangedEventArgs( PosChanged.Sized, DragStrategy.ToGroupHeaderArray( this ) );
				grid.FireAfterGroupPosChanged( args );

				// Dispose off the swapped group
				//
				swappedGroup.Dispose( );
				movedGroups.ClearClonedGroups();
			}
			else
			{
				this.width		 = newWidth;

				if ( fAdjustAllColsInGroup )
					this.AdjustAllColumnWidths( true, true, false, false, false, null );

				if ( fNotify )
					this.NotifyPropChange( PropertyIds.Width );
			}
	
		}

		internal void SetWidthDuringDrag( int newWidth )
		{
			this.widthDuringDrag = newWidth;

			if ( this.widthDuringDrag == 0  &&  null != this.groupColumnsCollection )
			{
				for ( int i = 0; i < this.groupColumnsCollection.Count; i++ )
				{
					this.groupColumnsCollection[i].SetWidthDuringDrag( 0 );
				}
			}
		}

		internal UltraGridGroup Clone( PosChanged posChanged, bool byMouse )
		{
			UltraGridGroup clonedGroup = new UltraGridGroup( this, byMouse );

			if ( null == clonedGroup )
				return null;

			if ( null == clonedGroup.cloneData ||
				( null != this.groupColumnsCollection && null == clonedGroup.groupColumnsCollection ) )
			{
				clonedGroup = null;
				return null;
			}

			return clonedGroup;
		}

		internal UltraGridGroup GetClonedFromGroup( )
		{
			if ( null == this.cloneData )
				return null;

			return this.cloneData.clonedFromGroup;
		}

		internal UltraGridBase Grid
		{
			get
			{
				return this.band.Layout.Grid;
			}
		}

		private bool IsDragAuto()
		{
            return (!(this.band.AllowGroupMovingResolved == AllowGroupMoving.NotAllowed));
        }

        private void SetFirstItem(bool val)
		{            
			this.firstItem = val;

			bool firstItemInLevel = true;
			bool firstItemInRow = true;

			int orgX;
			short lastLevel = -1;

			if ( null != this.groupColumnsCollection && this.band.RowLayoutStyle != RowLayoutStyle.GroupLayout )
			{
				for ( int i = 0; i < this.groupColumnsCollection.Count; ++i )
				{				
					if ( this.groupColumnsCollection[i].Hidden )
						this.groupColumnsCollection[i].FirstItem = false;
				    
					else
					{
						short currentLevel = (short)this.groupColumnsCollection[i].Level;
				    
						if ( currentLevel != lastLevel )
						{
							firstItemInRow = true;
							firstItemInLevel = true;
							lastLevel = currentLevel;
						}

						// Only an item with a positive width can be the first item.
						if ( firstItemInLevel )
						{
							orgX = this.groupColumnsCollection[i].OverallWidth;
						    
							if ( orgX > 0 )
							{
								this.groupColumnsCollection[i].FirstItemInLevel = true;
								firstItemInLevel = false;
							}
							else
								this.groupColumnsCollection[i].FirstItemInLevel = false;
						}
						else 
							this.groupColumnsCollection[i].FirstItemInLevel = false;

						if ( val && firstItemInRow )
						{
							orgX = this.groupColumnsCollection[i].OverallWidth;
						    
							if ( orgX > 0 )
							{
								this.groupColumnsCollection[i].FirstItem = true;
								firstItemInRow = false;
							}
							else
								this.groupColumnsCollection[i].FirstItem = false;
						}
						else 
							this.groupColumnsCollection[i].FirstItem = false;
					}
				}
			}
		}

        private void SetLastItem(bool val)
		{            
			this.lastItem = val;

			bool lastItemInLevel = true;
			bool lastItemInRow = true;

			int orgX = 0;
			short lastLevel = -1;

			if ( null != this.groupColumnsCollection && this.band.RowLayoutStyle != RowLayoutStyle.GroupLayout )
			{
				for (int i = this.groupColumnsCollection.Count - 1; i >= 0;--i)
				{
					// Only an item with a positive width can be the last item.
					short currentLevel = (short)this.groupColumnsCollection[i].Level;
				    
					if ( currentLevel != lastLevel )
					{
						lastItemInLevel = true;
						lastItemInRow = true;
						lastLevel = currentLevel;
					}
				    
					if ( lastItemInLevel )
					{
						orgX = this.groupColumnsCollection[i].OverallWidth;
					    
						if ( orgX > 0 )
						{
							this.groupColumnsCollection[i].LastItemInLevel = true;
							lastItemInLevel = false;
						}
						else
							this.groupColumnsCollection[i].LastItemInLevel = false;
					}
					else 
						this.groupColumnsCollection[i].LastItemInLevel = false;

					if ( val && lastItemInRow )
					{
						if ( orgX > 0 )
						{
							this.groupColumnsCollection[i].LastItem = true;
							lastItemInRow = false;
						}
						else
							this.groupColumnsCollection[i].LastItem = false;
					}
					else 
						this.groupColumnsCollection[i].LastItem = false;
				}
			}
		}

		internal void ReCalculateColumnOrigins()
		{
			// We should never calculate the cached  origing unless we
			// are in non rowlayout mode
			//
			if ( null != this.band && this.band.RowLayoutStyle == RowLayoutStyle.GroupLayout )
				return;

			// Group could be null at times.
			if ( this.groupColumnsCollection == null )
				return;

			short lastLevel = -1;
						
			int orgX = 0;

			int i;

			int count = this.groupColumnsCollection.Count;

			for (i = 0; i < count; i++)
			{
                
				if ( null != this.groupColumnsCollection[i] )
				{
					short currentLevel = (short)this.groupColumnsCollection[i].Level;
							
					if ( currentLevel != lastLevel )
					{
						orgX = 0;
						lastLevel = currentLevel;
					}

					this.groupColumnsCollection[i].Header.SetOrigin(orgX);

					orgX += groupColumnsCollection[i].GetActualWidth(false);
							
					if ( this.groupColumnsCollection[i].FirstItem)
						orgX += this.groupColumnsCollection[i].Band.RowSelectorExtent ;
				}

			}
						
		}
	
		/// <summary>
		/// Indicates whether the group if part of a band whose <see cref="AllowSwappingResolved"/> is Swapping.
		/// </summary>
		[Browsable(false)]
		internal bool AllowSwapping
		{
			get
			{
				AllowGroupSwapping allowSwapping = this.Band.AllowGroupSwappingResolved;
				return ( allowSwapping != AllowGroupSwapping.NotAllowed );
			}
		}

		internal void CalculateHeaderRect( ref Rectangle headerRect, 
                                           ref Rectangle fixedHeaderRect )
		{
			headerRect.Location = new Point( 0, 0 );
			headerRect.Width = this.OverallWidth;
			headerRect.Height = this.band.GroupHeaderHeight;

			AlignHeaderInFixedHeaderArea( ref headerRect, ref fixedHeaderRect );
		}
		

		/// <summary>
		/// Helper function used for DragNDrop of Header and Columns.
		/// </summary>
		/// <param name="orderedDropCols"></param>
		/// <returns></returns>
		internal bool SetOrderedCols( OrderedDropColumns orderedDropCols )
		{
			if ( null == this.groupColumnsCollection || null == orderedDropCols )
				return false;
			
			// We will need to get the existing collection by cloning it since
			// we are going to first clear out the group colums collection.
			//
			GroupColumnsCollection groupCollection = this.groupColumnsCollection.Clone( );

			// If our clone attempt failed.
			if ( null != groupCollection )
			{			
				// First clear the group's columns
				//
				this.groupColumnsCollection.Clear( );

				int cur = 0;

				List<HeaderBase> headers = orderedDropCols.GetHeaderList( );

				if ( null == headers )
					return false;

				for ( int i = 0; i < headers.Count; i++ )
				{
					HeaderBase header = headers[i];
					ColumnHeader colHeader = (ColumnHeader)header;
				        
					if ( null != colHeader )
					{
						PositionInfo posInfo = new PositionInfo( );
					        
						posInfo = orderedDropCols.GetPositionInfo( colHeader );

						UltraGridColumn column = colHeader.Column;

						// If the column is not part of this group then add it to the 
						// group. 
						//
						if ( colHeader.Group != this )
						{
							column.Group = null;
							column.InternalSetLevel( posInfo.Level, false);
							this.groupColumnsCollection.InternalAdd( column );						
							column.InternalSetGroup( this );
							cur++;
						}
						else
						{
							for ( int j = 0; j < groupCollection.Count; j++ )
							{
								if ( column == groupCollection[j] )
								{
									column.InternalSetLevel( posInfo.Level, false);
									this.groupColumnsCollection.InternalInsert( cur, column );									
									cur++;
									break;
								}
							}
						}
					}
				}

				if ( null != headers )
				{
					headers.Clear( );
					headers = null;
				}

				this.groupWidthNeedsAdjusting = true;

				for ( int i = 0; i < this.groupColumnsCollection.Count; i++ )
				{
					this.groupColumnsCollection[i].NotifyPropChange( PropertyIds.VisiblePosition );
				}
			}

			return true;
		}


		/// <summary>
		/// Swaps a specified group with another group within the same band.
		/// </summary>
		/// <param name="swapGroup">Specifies the UltraGridGroup to be swapped with the current group.</param>
		/// <remarks>
		/// <p>The <see cref="UltraGridGroup"/> (s) to be swapped must belong to the same <see cref="UltraGridBand"/> collection.
		/// <see cref="UltraGridGroup"/> belonging to different UltraGridBands cannot be swapped. </p>
		/// <p class="body"> Note that this method is only exposed to the consumer via the UltraGrid control. 
		/// If the control used is an UltraCombo then the <see cref="Infragistics.Win.UltraWinGrid.BeforeRowPosChangedEventArgs"/> will be fired with the proper
		/// PosChanged type set to Swapped and the cancel argument of the event will be ignored.</p>
		/// <p class="body">Also note that the result of invoking this method depends on the implementation of the following two properties: AllowGroupSwapping and AutoFitStyle.</p>	
		/// <seealso cref="AllowGroupSwapping"/> <seealso cref="AutoFitStyle"/>
		/// </remarks>
		/// 
		/// <exception cref="ArgumentException">The <see cref="KeyedSubObjectBase.Key"/> value is empty.	-or-
		/// The swap UltraGridGroup object belongs a different <see cref="UltraGridBand"/>.</exception>
		public void Swap( UltraGridGroup swapGroup )
		{						
			UltraGrid grid = Band.Layout.Grid as UltraGrid;

			if( grid == null )
			{
				throw new System.NotSupportedException(SR.GetString("LE_NotSupportedException_138"));
			}

			if ( this.band != swapGroup.band )
				throw new ArgumentException(SR.GetString("LE_ArgumentException_139"));

			if ( swapGroup != null ) //We have a valid Swap Group
			{
				UltraGridGroup[] groups = new UltraGridGroup[2];

				// Create our clones, the first for the request
				// and second one to send back for verification
				//
				UltraGridGroup clonedGroup = this.Clone( PosChanged.Swapped, false );
				UltraGridGroup clonedSwapGroup = swapGroup.Clone( PosChanged.Swapped, false );

				// Null error check.
				if ( null == clonedGroup ||	null == clonedSwapGroup )
				{
					return;
				}

				if ( null == clonedGroup.cloneData ||	null == clonedSwapGroup.cloneData )
				{
					return;
				}
                
				// Set the visible postions to their proper values
				//
				int visposition = this.Header.VisiblePosition;
				int swapVisPosition = swapGroup.Header.VisiblePosition;

                // If a group is swapped, the fixed attributes should also be swapped.
                //
                bool refreshLayout = false;
                ColScrollRegion activeColScrollRegion = null == this.Band || null == this.Band.Layout ? null : this.Band.Layout.ActiveColScrollRegion;
                bool isFixed = false, isSwapFixed = false;

                if ( null != activeColScrollRegion && this.Band.AreFixedHeadersAllowed( activeColScrollRegion ) )
                {
                    isFixed = this.Header.FixedResolved;
                    isSwapFixed = swapGroup.Header.FixedResolved;
                    if ( isFixed != isSwapFixed )
                    {
                        clonedGroup.Header.InternalSetFixed( isSwapFixed );
                        clonedSwapGroup.Header.InternalSetFixed( isFixed );
                        refreshLayout = true;
                    }
                }

				clonedGroup.cloneData.visiblePosition = swapVisPosition;
				clonedSwapGroup.cloneData.visiblePosition = visposition;

				groups[0] = clonedGroup;
				groups[1] = clonedSwapGroup;

                // Update the row layout group info with the opposite group's info.
                // 
                if ( this.Band.UseRowLayoutResolved )
                {
                    clonedGroup.RowLayoutGroupInfo.InitializeFrom( clonedSwapGroup.RowLayoutGroupInfo );
                    clonedSwapGroup.RowLayoutGroupInfo.InitializeFrom( this.RowLayoutGroupInfo );
                    // Also preserve the label span to what it previously was.
                    // 
                    clonedGroup.RowLayoutGroupInfo.LabelSpan = this.RowLayoutGroupInfo.LabelSpan;
                    clonedSwapGroup.RowLayoutGroupInfo.LabelSpan = swapGroup.RowLayoutGroupInfo.LabelSpan;
                }

				this.hasBeforePosChanged = true;
				swapGroup.HasBeforePosChanged = true;
				BeforeGroupPosChangedEventArgs e = new BeforeGroupPosChangedEventArgs( PosChanged.Swapped, DragStrategy.ToGroupHeaderArray( groups ) );
				grid.FireBeforeGroupPosChanged( e );
				this.hasBeforePosChanged = false;
				swapGroup.HasBeforePosChanged = false;

				// If the result is cancel then do not swap.
				// 
				if ( e.Cancel )
				{                    
					return;
				}

                // The BeforeGroupPosChanged event may have changed 
                // the properties of the clones
				//
                if ( this.Band.UseRowLayoutResolved )
                {
                    this.RowLayoutGroupInfo.InitializeFrom( clonedGroup.RowLayoutGroupInfo );
                    swapGroup.RowLayoutGroupInfo.InitializeFrom( clonedSwapGroup.RowLayoutGroupInfo );
                }

				// If the result is not cancel, then swap the two original groups.
				//
                if ( refreshLayout )
                {
					this.Header.InternalSetFixed( isSwapFixed );
					swapGroup.Header.InternalSetFixed( isFixed );

                    // set new visible positions
                    this.Header.InternalSetVisiblePosValue( swapVisPosition );
                    swapGroup.Header.InternalSetVisiblePosValue( visposition );

                    // force order collections to get redone
                    this.Band.BumpFixedHeadersVerifyVersion( true );

                    // and regenerate the layout
                    swapGroup.Header.NotifyFixedChanged();
                    this.Header.NotifyFixedChanged();                        
                }
                else
                    this.Band.OrderedGroupHeaders.Swap( this.Header, swapGroup.Header);

				this.Band.Layout.SynchronizedColListsDirty = true;
				this.Band.Layout.DirtyGridElement( false );
				if ( null != this.Band.Layout.GetColScrollRegions( false ) )
					this.Band.Layout.GetColScrollRegions( false ).DirtyMetrics();
				
				groups[0] = this;
				groups[1] = swapGroup;				
				AfterGroupPosChangedEventArgs ea = new AfterGroupPosChangedEventArgs( PosChanged.Swapped, DragStrategy.ToGroupHeaderArray( groups ) );
                
				// Fire the event to the client.
				//
				grid.FireAfterGroupPosChanged( ea );
			}			
		}		

		internal void CreateSwapList( Infragistics.Win.ValueList swapDropDown  )
		{			
			GroupsCollection groups = this.Band.Groups;

			if ( null != groups )
			{
				ColScrollRegion activeColscrollregion = 
					null == this.Band || null == this.Band.Layout ? null : this.Band.Layout.ActiveColScrollRegion;

				this.Band.AddSwapDropdownFixUnfixItem( swapDropDown, this.Header );

				for ( int i = 0; i < groups.Count; i++ )
				{
					UltraGridGroup group = groups[i];
					
					// if the the group is the same as the group which is beng swapped 
					//skip it. We can't swap with our self.
					//
					// skip over groups that are currently hidden from view
					//
					if ( this != group && !group.HiddenResolved )
					{
						if ( null == activeColscrollregion 
							
							|| 
							
							// if the fixed states are differnet then do NOT allow swapping.
							// Users should unfix the first group they are trying to swap
							// and then swap them.
							//
							!this.Band.AreFixedHeadersAllowed( activeColscrollregion )
							||
							this.Band.IsHeaderFixed( activeColscrollregion, this.Header )
							== this.Band.IsHeaderFixed( activeColscrollregion, group.Header )
                            ||
                            ( FixedHeaderIndicator.None  != this.Header.FixedHeaderIndicatorResolved
                            &&
                            FixedHeaderIndicator.None  != group.Header.FixedHeaderIndicatorResolved )
							)
						{
							if ( this.Band.RowLayoutStyle == RowLayoutStyle.GroupLayout )
							{
								if ( IsDescendantOfGroup(this, group) || IsDescendantOfGroup(group, this) )
								{
									continue;
								}
								else if (group.RowLayoutGroupInfo.SpanXResolved != this.RowLayoutGroupInfo.SpanXResolved || 
										 group.RowLayoutGroupInfo.SpanYResolved != this.RowLayoutGroupInfo.SpanYResolved)
								{
									continue;
								}
							}
							swapDropDown.ValueListItems.Add( group, group.Header.Caption );
						}                        
					}
				}	
			}
		}

		internal bool IsClone
		{
			get
			{
				return ( null != cloneData );
			}
		}

		internal int InternalGetVisiblePosition()
		{
			if ( IsClone )
				return cloneData.visiblePosition;

			if (Band.OrderedGroupHeaders.Count > 0)
			{
				return Band.OrderedGroupHeaders.IndexOf(Header);
			}
			else
			{
				return -1;
			}
		}

		internal bool SetPositionInfo( PositionInfo PosInfo )
		{
            
			if ( null == this.cloneData )
				return false;

			cloneData.visiblePosition = PosInfo.VisiblePos;

			return true;
		}

        private bool BeforeGroupPosMovedHelper( GroupsCollection MovedGroups, short newVisPos )
		{			
			UltraGrid grid = this.Band.Layout.Grid as UltraGrid;
			
			if ( null == grid )
				throw new System.NotSupportedException(SR.GetString("LE_NotSupportedException_140") );

			if ( null == MovedGroups )
				throw new ArgumentException(SR.GetString("LE_System.ArgumentException_141") );
			
			GridEventManager gridEvent = grid.EventManager;

			if ( null != gridEvent )
			{
				MovedGroups = new GroupsCollection( this.band );
			
				UltraGridGroup movedGroup = this.Clone( PosChanged.Moved, false );

				if ( null == movedGroup || null == movedGroup.cloneData )
				{
                    MovedGroups = null;
					throw new System.Exception(SR.GetString("LE_System.Exception_142") );
				}

				PositionInfo posInfo = new PositionInfo();				
				posInfo.VisiblePos = newVisPos;				
					
				movedGroup.SetPositionInfo( posInfo );
					
				MovedGroups.Add( movedGroup.Key );

				this.hasBeforePosChanged = true;

				GroupHeader[] headers = DragStrategy.ToGroupHeaderArray( MovedGroups.All );

				// Bubble this all up to the UltraGrid and fire the event.
				//
				BeforeGroupPosChangedEventArgs e = new BeforeGroupPosChangedEventArgs( PosChanged.Moved, headers );

				this.band.Layout.Grid.FireBeforeGroupPosChanged( e );

				this.hasBeforePosChanged = false;

				if ( e.Cancel )
				{
					MovedGroups = null;
				}
				return e.Cancel;	
			}
			return true;			
		}

		private void AfterGroupPosMovedHelper( GroupsCollection MovedGroups )
		{            
			if ( null != this.band.Layout.Grid )
			{
				AfterGroupPosChangedEventArgs e = new AfterGroupPosChangedEventArgs( PosChanged.Moved, DragStrategy.ToGroupHeaderArray( MovedGroups.All ) );
				this.band.Layout.Grid.FireAfterGroupPosChanged( e );
			}
		}

		// When fixing or unfixing headers, we need to align the headers at the bottom of the fixed headers
		// area in the band header.
		//
		private void AlignHeaderInFixedHeaderArea( ref Rectangle headerRect, 
                                                    ref Rectangle fixedHeaders )
		{
			if ( fixedHeaders.Height > this.Band.GetTotalHeaderHeight( ) )
            {
                headerRect.Offset( 0, fixedHeaders.Height - this.Band.Header.Height );
            }
		}

		// When row selector are visible, the first column should also include
		// the row selector extent in the overall width.
		//
		internal int OverallWidth
		{
			get
			{
				int ret = this.GetActualWidth( false );
				ret += this.FirstItem ? this.band.RowSelectorExtent : 0;
				return ret;
			}
		}

		#region ISerializable interface methods		

		[SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
            PropertyCategories propertyCategories =
                context.Context is PropertyCategories
                ? (PropertyCategories)context.Context
                : PropertyCategories.All;

            // If we are not serializing groups, then we shouldn't serialize this
            // object either.
            //
            if ( 0 == ( propertyCategories & PropertyCategories.Groups ) )
                return;

			if ( this.ShouldSerializeCellAppearance() )
                Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "CellAppearanceHolder", this.cellAppearanceHolder);            

			if ( this.ShouldSerializeWidth() )
                Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "Width", this.width);

            if ( this.ShouldSerializeHidden() )
                Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "Hidden", this.hidden);

            if ( this.ShouldSerializeKey() )
                Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "Key", this.Key);

			this.SerializeTag(info);

            // Serialize the Columns
            Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "Columns", this.Columns);

            if ( this.Header.ShouldSerialize() )
                Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "Header", this.Header);

			if( this.ShouldSerializeRowLayoutGroupInfo() )
				Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "RowLayoutGroupInfo", this.rowLayoutGroupInfo);


		}
        /// <summary>
        /// Used by the runtime when deserializing a UltraGridGroup instance.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        protected UltraGridGroup(SerializationInfo info, StreamingContext context)
                                                    
        {
            this.verifiedRowLayoutCacheVersion	= -1;
            this.preferredRowLayoutSize			= Size.Empty;
            this.preferredHeaderLayoutSize		= Size.Empty;
            this.minimumRowLayoutSize			= Size.Empty;
            this.minimumHeaderLayoutSize		= Size.Empty;

            PropertyCategories propertyCategories =
                context.Context is PropertyCategories
                ? (PropertyCategories)context.Context
                : PropertyCategories.All;

            // If we are not serializing groups, then we shouldn't serialize this
            // object either.
            //
            if ( 0 == ( propertyCategories & PropertyCategories.Groups ) )
                return;

			this.Reset();

			foreach ( SerializationEntry entry in info )
			{                
				switch ( entry.Name )
				{
					case "CellAppearanceHolder":
						this.cellAppearanceHolder = (AppearanceHolder)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(AppearanceHolder), null);
						break;
					case "Width":
                        this.width = (int)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(int), this.width);
						break;
                    case "Hidden":
                        this.hidden = (bool)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(bool), this.hidden);
                        break;
                    case "Key":
                        this.Key = (string)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(string), this.Key);
                        break;
                    case "Tag":
						this.DeserializeTag(entry);
                        break;
                    case "Columns":
                        this.groupColumnsCollection = (GroupColumnsCollection)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(GroupColumnsCollection), null);
                        break;
                    case "Header":
                        this.header = (GroupHeader)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(GroupHeader), null);
                        break;	
					case "RowLayoutGroupInfo":
						this.rowLayoutGroupInfo = (RowLayoutColumnInfo)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(RowLayoutColumnInfo), null);
						break;
				}
			}
        }


		/// <summary>
		/// Initializes the groups columns collection after all the columns have been deserialized.
		/// </summary>
		private void InitGroupColumnsOnDeserialization()
		{
			if ( null == this.band )
				return;
            
			// go through all the columns and find out how many columns are assigned to this group
			int colCount = 0;
			int maxIndex = 0;

			if ( null != this.band.Columns )
			{
				foreach( UltraGridColumn col in this.band.Columns )
				{
					if ( col.GroupId == this.internalID )
					{
						colCount++;
						maxIndex = Math.Max( maxIndex, col.IndexInGroup );
					}
				}
			}

			if ( colCount < 1 )
				return;

			if ( maxIndex != colCount - 1 )
				return;

			// allocate an array and go through the columns again and store the references 
			// to each column in the array
			// 
			UltraGridColumn[] groupColumns = new UltraGridColumn[ colCount ]; 

			foreach( UltraGridColumn col in this.band.Columns )
			{
				if ( col.GroupId == this.internalID )
				{
					if ( null != groupColumns[col.IndexInGroup] )
						return;

					groupColumns[col.IndexInGroup] = col;
				}
			}           

            if ( null==this.groupColumnsCollection )
                this.groupColumnsCollection = new GroupColumnsCollection( this );
			this.groupColumnsCollection.InitDuringDeserialization( groupColumns );
		}
		

		#endregion


        /// <summary>
        /// Used by the runtime to initialize the collection and tells the collection who owns it, 
        /// which at design time is the form that UltraGrid is on, and at runtime is the grid.
        /// </summary>
        /// <param name="band"></param>
        /// <param name="calledFromEndInit"></param>
        internal void InitBand( UltraGridBand band, bool calledFromEndInit)
        {
            this.band = band;

			if ( calledFromEndInit )
			{
				InitGroupColumnsOnDeserialization();
				return;
			}

            if ( null != this.header )
                this.header.InitGroup( this );            

            if ( null!=this.band && null!=this.cellAppearanceHolder )
			    this.cellAppearanceHolder.Collection = this.band.Layout.Appearances;

			if ( null != this.band  &&  this.internalID == 0 )
			{
				this.internalID = this.band.Groups.GetUniqueID();
			}		

            if ( null != this.groupColumnsCollection )
                this.groupColumnsCollection.InitBand( band, this );

        } // InitBand


		internal void AllocateGroupColumnsCollection()
		{
			if ( null == this.groupColumnsCollection )
			{
				this.groupColumnsCollection = new GroupColumnsCollection( this );
				// Hook in the prop changed notifications on this object.
				//
				if ( null != this.groupColumnsCollection )
					this.groupColumnsCollection.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			}
		}

        internal void InitializeFrom( UltraGridGroup source , PropertyCategories propCat)
        {
            if ( 0 == ( propCat & PropertyCategories.Groups ) )
                return;

			this.Key			= source.Key;
			this.width          = source.width;
			this.hidden         = source.hidden;

            if (source.ShouldSerializeTag())
			    this.tagValue	= source.Tag;
          
			if ( this.internalID == 0 )
				this.internalID = source.InternalID;

			if ( source.HasCellAppearance )
			{
				if ( ! this.HasCellAppearance )
					this.cellAppearanceHolder = new AppearanceHolder();

				this.cellAppearanceHolder.InitializeFrom( source.cellAppearanceHolder );
			}
			this.Header.InitializeFrom( source.Header , propCat );

			if ( null != source.Columns )
			{
				this.AllocateGroupColumnsCollection( );
				this.groupColumnsCollection.InitializeFrom( source.Columns , propCat );
			}
			else
			{
				// If the source group's columns collection is null then clear it. 
				//
				if ( null != this.groupColumnsCollection )
					this.groupColumnsCollection.Clear( );
            }

			if(null != source.rowLayoutGroupInfo)
				this.RowLayoutGroupInfo.InitializeFrom(source.rowLayoutGroupInfo);
			else if(null != this.rowLayoutGroupInfo)
				this.rowLayoutGroupInfo.Reset();
        }

       

		internal bool AllowParentGroupChangeResolved
		{
			get
			{
				AllowGroupMoving allowGroupMoving = this.Band.AllowGroupMovingResolved;
				switch ( allowGroupMoving )
				{
					case					AllowGroupMoving.WithinBand:
						return			true;
				}

				return				false;
			}
		}


		// Computes the minimum size that is needed to display the group header.
		//
		private Size CalculatePreferredGroupHeaderSize( )
		{			
			if ( null == this.band )
				return Size.Empty; 
            
			Size totalHeight = new Size( 0, 0 );
            
			if ( null != this.Header )
			{
				string str = this.Header.Caption;
				int strLen = str.Length;

				if ( strLen > 0 )
				{
					AppearanceData appData = new AppearanceData( );

					this.Header.ResolveAppearance( ref appData, 
												   AppearancePropFlags.FontData			|
												   AppearancePropFlags.ForeColor );	                
				
					// Calculate the preferred width first.
					//
					totalHeight = this.band.Layout.CalculateFontSize(
						ref appData,
						str );
				}
			}
            
			if ( this.AllowSwapping )
				totalHeight.Width += 10;
   
			totalHeight.Width += UltraGridGroup.MIN_GROUP_WIDTH;

			return totalHeight;
		}

		#region Infragistics Private/Internal Area

		#region CalcLayoutHelper

		private void CalcLayoutHelper()
		{
			this.CalcLayoutHelper( -1 );
		}

		private void CalcLayoutHelper( int bandExtent )
		{
			UltraGridBand band = this.Band;

			if ( null == band )
				return;

			this.layoutItemDimensionsCellArea	= null;
			this.layoutItemDimensionsHeaderArea	= null;
			if ( false == band.CardView )
			{
				if ( bandExtent < 0 )
					bandExtent = band.GetExtentLayout( );

				LayoutContainerCalcSize layoutContainerCalcSize;

				if ( band.AreColumnHeadersInSeparateLayoutArea )
				{
					layoutContainerCalcSize = this.GetCachedLayoutContainerCalcSize( );
					layoutContainerCalcSize.Initialize( this.PreferredHeaderLayoutSize );
					this.HeaderLayoutManager.LayoutContainer( layoutContainerCalcSize, null );

					this.layoutItemDimensionsHeaderArea	= this.gridBagHeaderLayoutManager.GetLayoutItemDimensions( layoutContainerCalcSize, null );
				}

				layoutContainerCalcSize = this.GetCachedLayoutContainerCalcSize( );
				layoutContainerCalcSize.Initialize( this.PreferredRowLayoutSize);
				this.RowLayoutManager.LayoutContainer( layoutContainerCalcSize, null );
				this.layoutItemDimensionsCellArea	= this.gridBagRowLayoutManager.GetLayoutItemDimensions( layoutContainerCalcSize, null );
			}
			else
			{
				if ( band.AreColumnHeadersInSeparateLayoutArea )
				{
					LayoutContainerCalcSize layoutContainerCalcSize = this.GetCachedLayoutContainerCalcSize( );
					layoutContainerCalcSize.Initialize( );
					this.HeaderLayoutManager.LayoutContainer( layoutContainerCalcSize, null );

					this.layoutItemDimensionsHeaderArea	= this.gridBagHeaderLayoutManager.GetLayoutItemDimensions( layoutContainerCalcSize, null );
				}

				Rectangle bandRect = new Rectangle( 0, 0, band.CardWidthResolved, this.PreferredRowLayoutSize.Height );
				LayoutContainerCalcSize rowLayoutContainerCalcSize = this.GetCachedLayoutContainerCalcSize( );
				rowLayoutContainerCalcSize.Initialize( bandRect );
				this.RowLayoutManager.LayoutContainer( rowLayoutContainerCalcSize, null );
				this.layoutItemDimensionsCellArea = this.gridBagRowLayoutManager.GetLayoutItemDimensions( rowLayoutContainerCalcSize, null );

			}
			

			// This pre-initializes the label extent for all the columns even if they are not card label header visible 
			// so that columns that do get located in the header area have the right width. There is no harm in 
			// initializing the label extent cache without even card label headers being visible.
			//
			UltraGridColumn[] visibleCols = this.GetLayoutVisibleColumns( );
			for ( int i = 0; i < visibleCols.Length; i++ )
			{
				Size cardLabelSize = visibleCols[i].CardLabelSize;
			}

			// reset all flags because they are only valid for the PreferredRowLayoutSize
			//
			band.BumpMajorRowHeightVersion();
		}

		#endregion // CalcLayoutHelper

		#region ChildGroupsResolved

		internal IEnumerable<UltraGridGroup> ChildGroupsResolved
		{
			get
			{
				if ( null != this.Band && this.Band.RowLayoutStyle == RowLayoutStyle.GroupLayout )
					return new GroupLayoutChildGroupsEnumerable( this );
            
				return null;
			}
		}

		#endregion // ChildGroupsResolved

		#region ColumnsResolved

		internal IEnumerable<UltraGridColumn> ColumnsResolved
		{
			get
			{
				if ( null != this.Band && this.Band.RowLayoutStyle == RowLayoutStyle.GroupLayout )
					return new GroupLayoutColumnsEnumerable( this );
				else
					return this.Columns;
			}
		}

		#endregion // ColumnsResolved



		#region FirstSelectableColumn

		internal UltraGridColumn FirstSelectableColumn
		{
			get
			{
				foreach ( UltraGridColumn col in this.ColumnsResolved )
				{
					if ( col.IsSelectable )
						return col;
				}

				return null;
			}
		}

		#endregion // FirstSelectableColumn

		#region GetDescendantColumns

		internal List<UltraGridColumn> GetDescendantColumns( bool recursive )
		{
			List<UltraGridColumn> columnsList = new List<UltraGridColumn>( );
			this.GetDescendantColumnsHelper( recursive, columnsList );
			return columnsList;
		}

		internal void GetDescendantColumnsHelper( bool recursive, List<UltraGridColumn> columnsList )
		{
			IEnumerable<UltraGridColumn> childColumns = this.ColumnsResolved;
			List<UltraGridColumn> matchingChildColumns = new List<UltraGridColumn>( childColumns );

			foreach ( UltraGridColumn column in matchingChildColumns )
			{
				columnsList.Add( column );
			}

			if ( recursive )
			{
				IEnumerable<UltraGridGroup> childGroups = this.ChildGroupsResolved;
				if ( null != childGroups )
				{
					foreach ( UltraGridGroup group in childGroups )
					{
						group.GetDescendantColumnsHelper( recursive, columnsList );
					}
				}
			}
		}

		#endregion // GetDescendantColumns

		#region GetCachedLayoutContainerCalcSize

		internal LayoutContainerCalcSize GetCachedLayoutContainerCalcSize( )
		{
			if ( null == this.layoutContainerCalcSize )
				this.layoutContainerCalcSize = new LayoutContainerCalcSize( );

			return this.layoutContainerCalcSize;
		}

		#endregion // GetCachedLayoutContainerCalcSize

		#region GetLayoutVisibleColumns

		// Returns visible columns for the appropriate groups only rather than
		// for all the columns in the band's column collection.
		// 
		internal UltraGridColumn[ ] GetLayoutVisibleColumns( )
		{
			UltraGridBand grid = this.Band;

			if ( null == grid )
				return new UltraGridColumn[ 0 ];

			ColumnsCollection columnsCollection = grid.Columns;
			List<UltraGridColumn> list = new List<UltraGridColumn>( columnsCollection.Count );

			for ( int i = 0, count = columnsCollection.Count; i < count; i++ )
			{
				UltraGridColumn column = columnsCollection[i];
					
				if ( null != column && column.IsVisibleInLayout && this.ShouldIncludeInGroupLayout( column ) )
				{
					list.Add( column );
				}
			}

			return list.ToArray( );
		}
		#endregion // GetLayoutVisibleColumns

		#region GetLayoutVisibleGroups

		internal UltraGridGroup[ ] GetLayoutVisibleGroups( )
		{
			UltraGridBand grid = this.Band;

			if ( null == grid || grid.RowLayoutStyle != RowLayoutStyle.GroupLayout )
				return new UltraGridGroup[ 0 ];

			GroupsCollection groupsCollection = grid.Groups;
			List<UltraGridGroup> list = new List<UltraGridGroup>( groupsCollection.Count );			

			for ( int i = 0, count = groupsCollection.Count; i < count; i++ )
			{
				UltraGridGroup group = groupsCollection[i];
                
				if ( null != group && group.IsVisibleInLayout && this.ShouldIncludeInGroupLayout( group ) )
				{
					list.Add( group );					
				}
			}

			return list.ToArray( );
		}
		#endregion // GetLayoutVisibleGroups

		#region GetLayoutGroup

		internal static ILayoutGroup GetLayoutGroup( UltraGridBand band, ILayoutChildItem layoutItem )
		{
			RowLayoutStyle rowLayoutStyle = band.RowLayoutStyle;
			switch ( rowLayoutStyle )
			{
				case RowLayoutStyle.None:
					return null;
				case RowLayoutStyle.ColumnLayout:
					return band;
				case RowLayoutStyle.GroupLayout:
					RowLayoutColumnInfo rowLayoutColumnInfo = UltraGridBand.GetRowLayoutColumnInfo( layoutItem );
					if ( null == rowLayoutColumnInfo )
						return null;

					UltraGridGroup parentGroup = rowLayoutColumnInfo.ParentGroup;
					if ( null == parentGroup )
						return band;
        
					return parentGroup;
				default:
					return null;
			}
		}
		#endregion // GetLayoutGroup

		#region GetRightMostColumn

		internal UltraGridColumn GetRightMostColumn( )
		{
			GridBagLayoutItemDimensionsCollection layoutItemDimensions = this.LayoutItemDimensions;
			UltraGridColumn rightMostColumn = GetRightMostItem<UltraGridColumn>( this.GetLayoutVisibleColumns( ),
				layoutItemDimensions );
			UltraGridGroup rightMostGroup = GetRightMostItem<UltraGridGroup>( this.GetLayoutVisibleGroups( ),
				layoutItemDimensions );

			if ( null == rightMostGroup )
				return rightMostColumn;

			if ( null != rightMostColumn )
			{
				int rightMostGroupOriginX	= layoutItemDimensions[ rightMostGroup.RowLayoutGroupInfo ].OriginX;
				int rightMostColumnOrigin	= layoutItemDimensions[ rightMostColumn.RowLayoutColumnInfo ].OriginX;

				if ( rightMostGroupOriginX <= rightMostColumnOrigin )
					return rightMostColumn;
			}

			UltraGridColumn returnColumn = rightMostGroup.GetRightMostColumn( );

			if ( returnColumn == null )
				returnColumn = rightMostColumn;

			return returnColumn;
		}

		private static T GetRightMostItem<T>( T[ ] items,
			GridBagLayoutItemDimensionsCollection layoutItemDimensions ) where T : IProvideRowLayoutColumnInfo
		{
			T toReturn = default( T );

			IProvideRowLayoutColumnInfo item;
			RowLayoutColumnInfo rowLayoutColumnInfo;
			foreach ( T current in items )
			{
				item = current;

				rowLayoutColumnInfo = item.RowLayoutColumnInfo;

				if ( layoutItemDimensions.Exists( rowLayoutColumnInfo ) )
				{
					if ( null == toReturn ||
						layoutItemDimensions[ rowLayoutColumnInfo ].OriginX > layoutItemDimensions[ toReturn.RowLayoutColumnInfo ].OriginX )
					{
						toReturn = current;
						continue;
					}
				}
			}
            
			return toReturn;
		}

		#endregion // GetRightMostColumn

		#region GroupLayoutItemCellContent

		internal GroupLayoutItemCellContent GroupLayoutItemCellContent
		{
			get
			{
				if ( null == this.groupLayoutItemCellContent )
					this.groupLayoutItemCellContent = new GroupLayoutItemCellContent( this );

				return this.groupLayoutItemCellContent;
			}
		}
		#endregion // GroupLayoutItemCellContent

		#region GroupLayoutItemHeaderContent
		internal GroupLayoutItemHeaderContent GroupLayoutItemHeaderContent
		{
			get
			{
				if ( null == this.groupLayoutItemHeaderContent )
					this.groupLayoutItemHeaderContent = new GroupLayoutItemHeaderContent( this );

				return this.groupLayoutItemHeaderContent;
			}
		}
		#endregion // GroupLayoutItemHeaderContent

		#region GroupLayoutItemSummaryContent
		internal GroupLayoutItemSummaryContent GroupLayoutItemSummaryContent
		{
			get
			{
				if ( null == this.groupLayoutItemSummaryContent )
					this.groupLayoutItemSummaryContent = new GroupLayoutItemSummaryContent( this );

				return this.groupLayoutItemSummaryContent;
			}
		}
		#endregion // GroupLayoutItemSummaryContent

		#region HasRowLayoutGroupInfo

		internal bool HasRowLayoutGroupInfo
		{
			get
			{
				return null != this.rowLayoutGroupInfo;
			}
		}
		#endregion // HasRowLayoutGroupInfo

		#region HasSummaries

		internal bool HasSummaries
		{
			get
			{
				if ( null == this.Band )
					return false;
				return this.Band.HasSummaries;
			}
		}
		#endregion // HasSummaries

		#region HeaderLayoutManager

		internal LayoutManagerBase HeaderLayoutManager
		{
			get
			{
				this.VerifyBandRowLayoutCache( );
				return this.gridBagHeaderLayoutManager;
			}
		}
		#endregion // HeaderLayoutManager

		#region IsDescendantOfGroup

		internal static bool IsDescendantOfGroup( UltraGridGroup group, IProvideRowLayoutColumnInfo iProvideRowLayoutColumnInfo )
		{
			bool toReturn = iProvideRowLayoutColumnInfo == group;

			UltraGridGroup parent = iProvideRowLayoutColumnInfo.RowLayoutColumnInfo.ParentGroup;
			while ( null != parent && !toReturn )
			{
				if ( parent == group )
				{
					toReturn = true;
				}
				parent = parent.RowLayoutGroupInfo.ParentGroup;
			}

			return toReturn;
		}
		#endregion // IsDescendantOfGroup

		#region IsVisibleInLayout

		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool IsVisibleInLayout
		{
			get
			{
				return false == this.HiddenResolved;
			}
		}

		#endregion // IsVisibleInLayout

		#region LastSelectableColumn

		internal UltraGridColumn LastSelectableColumn
		{
			get
			{
				UltraGridColumn lastSelectableColumn = null;

				foreach ( UltraGridColumn col in this.ColumnsResolved )
				{
					if ( col.IsSelectable )
						lastSelectableColumn = col;
				}

				return lastSelectableColumn;
			}
		}
		#endregion // LastSelectableColumn

		#region LayoutItemDimensions

		internal GridBagLayoutItemDimensionsCollection LayoutItemDimensions
		{
			get
			{
				this.VerifyBandRowLayoutCache();
				return this.layoutItemDimensions;
			}
		}
		#endregion // LayoutItemDimensions

		#region LayoutItemDimensionsHeaderArea

		internal GridBagLayoutItemDimensionsCollection LayoutItemDimensionsHeaderArea
		{
			get
			{
				this.VerifyBandRowLayoutCache();
				return this.layoutItemDimensionsHeaderArea;
			}
		}
		#endregion // LayoutItemDimensionsHeaderArea

		#region LayoutItemDimensionsCellArea

		internal GridBagLayoutItemDimensionsCollection LayoutItemDimensionsCellArea
		{
			get
			{
				this.VerifyBandRowLayoutCache();
				return this.layoutItemDimensionsCellArea;
			}
		}
		#endregion // LayoutItemDimensionsCellArea

		#region LabelSpanSize

		internal Size LabelSpanSize
		{
			get
			{
				int x = 0;
				int y = 0;

				switch( this.RowLayoutGroupInfo.LabelPositionResolved )
				{
					case LabelPosition.Default:
					case LabelPosition.None:
						break;

					case LabelPosition.Left:
					case LabelPosition.Right:
						x = this.RowLayoutGroupInfo.LabelSpan;
						break;

					case LabelPosition.Top:
					case LabelPosition.Bottom:
						y = this.RowLayoutGroupInfo.LabelSpan;
						break;

					case LabelPosition.LabelOnly:
						break;
				}

				return new Size( x, y );
			}
		}
		#endregion // LabelSpanSize
        
        #region MinimumSize

        internal Size MinimumSize
		{
			get
			{
				return this.RowLayoutGroupInfo.MinimumLabelSize;
			}
		}

		#endregion // MinimumSize

		#region PreferredHeaderLayoutSize

		internal Size PreferredHeaderLayoutSize
		{
			get
			{
				this.VerifyBandRowLayoutCache();
				return this.preferredHeaderLayoutSize;
			}
		}
		#endregion // PreferredHeaderLayoutSize

		#region PreferredRowLayoutSize

		internal Size PreferredRowLayoutSize
		{
			get
			{
				this.VerifyBandRowLayoutCache();
				return this.preferredRowLayoutSize;
			}
		}
		#endregion // PreferredRowLayoutSize

		#region RowLayoutGroupInfo

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public RowLayoutColumnInfo RowLayoutGroupInfo
		{
			get
			{
				if( this.rowLayoutGroupInfo == null )
				{
					this.rowLayoutGroupInfo = new GroupLayoutInfo(this);
					this.rowLayoutGroupInfo.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.rowLayoutGroupInfo;
			}
		}

		protected bool ShouldSerializeRowGroupInfo()
		{
			return null != this.rowLayoutGroupInfo ? this.rowLayoutGroupInfo.ShouldSerialize() : false;
		}

		/// <summary>
		/// Resets the value of the RowLayoutGroupInfo property.
		/// </summary>        
		public void ResetRowLayoutGroupInfo()
		{
			if( this.rowLayoutGroupInfo != null )
				this.rowLayoutGroupInfo.Reset();
		}
		#endregion // RowLayoutGroupInfo

		#region RowLayoutManager

		internal LayoutManagerBase RowLayoutManager
		{
			get
			{
				this.VerifyBandRowLayoutCache();
				return this.gridBagRowLayoutManager;
			}
		}
		#endregion // RowLayoutManager

		#region ShouldIncludeInGroupLayout

		private bool ShouldIncludeInGroupLayout( IProvideRowLayoutColumnInfo iProvideRowLayoutColumnInfo )
		{
			RowLayoutStyle rowLayoutStyle = this.band.RowLayoutStyle;
			switch ( rowLayoutStyle )
			{
				case RowLayoutStyle.None:
					return false;
				case RowLayoutStyle.ColumnLayout:
					return false;
				case RowLayoutStyle.GroupLayout:
					return this == iProvideRowLayoutColumnInfo.RowLayoutColumnInfo.ParentGroup;
				default:
					return true;
			}
		}

		#endregion // ShouldIncludeInGroupLayout

		#region ShouldSerializeRowLayoutGroupInfo

		protected bool ShouldSerializeRowLayoutGroupInfo()
		{
			return null != this.rowLayoutGroupInfo ? this.rowLayoutGroupInfo.ShouldSerialize() : false;
		}
		#endregion // ShouldSerializeRowLayoutGroupInfo

		#region SummaryLayoutManager

		internal LayoutManagerBase SummaryLayoutManager
		{
			get
			{
				if ( !this.HasSummaries )
					return null;

				this.VerifyBandRowLayoutCache();
				return this.gridBagSummaryLayoutManager;
			}
		}		
		#endregion // SummaryLayoutManager

		#region VerifyBandRowLayoutCache

		private void VerifyBandRowLayoutCache()
		{
			this.Band.VerifyRowLayoutCache();
		}
		#endregion // VerifyBandRowLayoutCache

		#region VerifyRowLayoutCache

		internal void VerifyRowLayoutCache( )
		{
			UltraGridBand band = this.Band;

			if ( null == band )
				return;
			if ( this.verifiedRowLayoutCacheVersion == band.RowLayoutCacheVersion )
				return;
			if ( this.inVerifyRowLayoutCache )
				return;
			if ( band.dontVerifyRowLayoutCache )
				return;

			this.inVerifyRowLayoutCache = true;
			this.verifiedRowLayoutCacheVersion = band.RowLayoutCacheVersion;

			LayoutContainerCalcSize layoutContainerCalcSize = this.GetCachedLayoutContainerCalcSize( );
			layoutContainerCalcSize.Initialize( );
            
			try
			{
				bool columnHeadersInSeparateArea = band.AreColumnHeadersInSeparateLayoutArea;

				// Sort the columns and groups by their visible positions.
				//
				UltraGridColumn[] columns = this.GetLayoutVisibleColumns();
				Infragistics.Win.Utilities.SortMerge( columns, new UltraGridBand.ColumnVisiblePositionComparer() );
                
				UltraGridGroup[] groups = this.GetLayoutVisibleGroups( );
				Infragistics.Win.Utilities.SortMerge( groups, new UltraGridBand.GroupVisiblePositionComparer() );													

				for ( int i = 0; i < groups.Length; i++ )
				{
					UltraGridGroup group = groups[i];
					group.VerifyRowLayoutCache( );
				}

				if ( null == this.gridBagLayoutManagerHelper )
					this.gridBagLayoutManagerHelper = UltraGridBand.CreateGridBagLayoutManager( );

				this.gridBagLayoutManagerHelper.LayoutItems.Clear( );

				for ( int i = 0; i < groups.Length; i++ )
				{
					UltraGridGroup group = groups[i];
					RowLayoutColumnInfo rowLayoutColumnInfo = group.RowLayoutGroupInfo;
					GridBagConstraint constraint = new GridBagConstraint( rowLayoutColumnInfo.OriginX,
						rowLayoutColumnInfo.OriginY,
						rowLayoutColumnInfo.SpanXResolved,
						rowLayoutColumnInfo.SpanYResolved );

					this.gridBagLayoutManagerHelper.LayoutItems.Add( rowLayoutColumnInfo, constraint );
				}

				for ( int i = 0; i < columns.Length; i++ )
				{
					UltraGridColumn column = columns[i];
					RowLayoutColumnInfo rowLayoutColumnInfo = column.RowLayoutColumnInfo;

					this.gridBagLayoutManagerHelper.LayoutItems.Add( rowLayoutColumnInfo, rowLayoutColumnInfo );
				}

				this.layoutItemDimensions = this.gridBagLayoutManagerHelper.GetLayoutItemDimensions( layoutContainerCalcSize, null );
                
				this.SetCachedLayoutItemDimensions( groups );

				// reset the weights
				//
				for ( int i = 0; i < columns.Length; i++ )
					columns[i].RowLayoutColumnInfo.WeightXDefault = 0;
				for ( int i = 0; i < groups.Length; i++ )
					groups[i].RowLayoutGroupInfo.WeightXDefault = 0;

				if ( null == this.gridBagRowLayoutManager )
					this.gridBagRowLayoutManager = UltraGridBand.CreateGridBagLayoutManager( );

				this.gridBagRowLayoutManager.LayoutItems.Clear( );
				if ( null == this.gridBagHeaderLayoutManager )
					this.gridBagHeaderLayoutManager = UltraGridBand.CreateGridBagLayoutManager( );

				this.gridBagHeaderLayoutManager.LayoutItems.Clear( );

				if ( band.HasSummaries && false == band.CardView )
				{
					if ( null == this.gridBagSummaryLayoutManager )
						this.gridBagSummaryLayoutManager = UltraGridBand.CreateGridBagLayoutManager( );

					this.gridBagSummaryLayoutManager.LayoutItems.Clear( );
				}
				else
				{
					if ( null != this.gridBagSummaryLayoutManager )
						this.gridBagSummaryLayoutManager.LayoutItems.Clear( );

					this.gridBagSummaryLayoutManager = null;
				}

				// -------------------------------------------------------------------------------------
				if ( columnHeadersInSeparateArea )
				{
					for ( int i = 0; i < groups.Length; i++ )
					{
						UltraGridGroup group = groups[i];
						this.gridBagRowLayoutManager.LayoutItems.Add( group.GroupLayoutItemCellContent, group.GroupLayoutItemCellContent );

						bool shouldAdd = UltraGridBand.ShouldAddGroupHeaderToCellArea( group );
						if ( shouldAdd )
							this.gridBagRowLayoutManager.LayoutItems.Add( group.Header, group.Header );

						this.gridBagHeaderLayoutManager.LayoutItems.Add( group.GroupLayoutItemHeaderContent, group.GroupLayoutItemHeaderContent );
						this.gridBagHeaderLayoutManager.LayoutItems.Add( group.Header, group.Header );
                
						if ( null != this.gridBagSummaryLayoutManager )
						{
							this.gridBagSummaryLayoutManager.LayoutItems.Add( group.GroupLayoutItemSummaryContent, group.GroupLayoutItemSummaryContent );

							if ( shouldAdd )
								this.gridBagSummaryLayoutManager.LayoutItems.Add( group.Header, group.Header );
						}
					}

					for ( int i = 0; i < columns.Length; i++ )
					{
						UltraGridColumn column = columns[i];
						this.gridBagRowLayoutManager.LayoutItems.Add( column, column );
						this.gridBagHeaderLayoutManager.LayoutItems.Add( column.Header, column.Header );

						if ( null != this.gridBagSummaryLayoutManager )
							this.gridBagSummaryLayoutManager.LayoutItems.Add( new SummaryLayoutItem( column ), column );
					}
				}
				else
				{
					for ( int i = 0; i < groups.Length; i++ )
					{
						UltraGridGroup group = groups[i];

						LabelPosition labelPosition = group.RowLayoutGroupInfo.LabelPositionResolved;

						if ( LabelPosition.LabelOnly == labelPosition ||
							LabelPosition.Left == labelPosition ||
							LabelPosition.Top == labelPosition )
						{
							this.gridBagRowLayoutManager.LayoutItems.Add( group.Header, group.Header );                    

							if ( null != this.gridBagSummaryLayoutManager )
								this.gridBagSummaryLayoutManager.LayoutItems.Add( group.Header, group.Header );
						}

						if ( LabelPosition.LabelOnly != labelPosition )
						{
							this.gridBagRowLayoutManager.LayoutItems.Add( group.GroupLayoutItemCellContent, group.GroupLayoutItemCellContent );

							if ( null != this.gridBagSummaryLayoutManager )
								this.gridBagSummaryLayoutManager.LayoutItems.Add( group.GroupLayoutItemSummaryContent, group.GroupLayoutItemSummaryContent );
						}

						if ( LabelPosition.Right == labelPosition ||
							LabelPosition.Bottom == labelPosition )
						{
							this.gridBagRowLayoutManager.LayoutItems.Add( group.Header, group.Header );
							if ( null != this.gridBagSummaryLayoutManager )
								this.gridBagSummaryLayoutManager.LayoutItems.Add( group.Header, group.Header );
						}
					}

					for ( int i = 0; i < columns.Length; i++ )
					{
						UltraGridColumn column = columns[i];
						LabelPosition labelPosition = column.RowLayoutColumnInfo.LabelPositionResolved;

						if ( LabelPosition.LabelOnly == labelPosition ||
							LabelPosition.Left == labelPosition ||
							LabelPosition.Top == labelPosition )
						{
							this.gridBagRowLayoutManager.LayoutItems.Add( column.Header, column.Header );                    

							if ( null != this.gridBagSummaryLayoutManager )
								this.gridBagSummaryLayoutManager.LayoutItems.Add( column.Header, column.Header );
						}

						if ( LabelPosition.LabelOnly != labelPosition )
						{
							this.gridBagRowLayoutManager.LayoutItems.Add( column, column );
							if ( null != this.gridBagSummaryLayoutManager )
								this.gridBagSummaryLayoutManager.LayoutItems.Add( new SummaryLayoutItem( column ), column );
						}

						if ( LabelPosition.Right == labelPosition ||
							LabelPosition.Bottom == labelPosition )
						{
							this.gridBagRowLayoutManager.LayoutItems.Add( column.Header, column.Header );
							if ( null != this.gridBagSummaryLayoutManager )
								this.gridBagSummaryLayoutManager.LayoutItems.Add( column.Header, column.Header );
						}
					}
				}
				// -------------------------------------------------------------------------------------

				this.preferredRowLayoutSize = this.gridBagRowLayoutManager.CalculatePreferredSize( layoutContainerCalcSize, null );

				this.preferredHeaderLayoutSize		= columnHeadersInSeparateArea
					? this.gridBagHeaderLayoutManager.CalculatePreferredSize( layoutContainerCalcSize, null )
					: Size.Empty;

				this.minimumRowLayoutSize = this.gridBagRowLayoutManager.CalculateMinimumSize( layoutContainerCalcSize, null );

				this.minimumHeaderLayoutSize		= columnHeadersInSeparateArea
					? this.gridBagHeaderLayoutManager.CalculateMinimumSize( layoutContainerCalcSize, null )
					: Size.Empty;

				if ( columnHeadersInSeparateArea )
				{
					GridBagLayoutManager layoutManager1 = this.gridBagRowLayoutManager;
					GridBagLayoutManager layoutManager2 = this.gridBagHeaderLayoutManager;

					int[] columnWidths1 = layoutManager1.ColumnWidths;
					int[] columnWidths2 = layoutManager2.ColumnWidths;
					int[] rowHeights1 = layoutManager1.RowHeights;
					int[] rowHeights2 = layoutManager2.RowHeights;

					if ( columnWidths1 != null && rowHeights1 != null && columnWidths2 != null && rowHeights2 != null )
					{
						int[] widtsToUpdate = null;
						int[] widthsForComparision = null;
						if ( band.CardView )
						{
							widtsToUpdate = rowHeights1;
							widthsForComparision = rowHeights2;
						}
						else
						{
							widtsToUpdate = columnWidths1;
							widthsForComparision = columnWidths2;
						}

						int toCount = Math.Min( widtsToUpdate.Length, widthsForComparision.Length );
						for ( int i = 0; i < toCount; i++ )
						{
							widtsToUpdate[i] = widthsForComparision[i] =
								Math.Max( widtsToUpdate[i], widthsForComparision[i] );
						}
					} 
				}

				// The summaries take the column extents of the cell area.
				//
				GridBagLayoutManager rowLayoutManager = this.gridBagRowLayoutManager;
				if ( null != this.gridBagSummaryLayoutManager )
				{
					int[] rowColumnWidths			= rowLayoutManager.ColumnWidths;
					int[] rowRowHeights				= rowLayoutManager.RowHeights;

					int[] summaryColumnWidths		= this.gridBagSummaryLayoutManager.ColumnWidths;
					int[] summaryRowHeights			= this.gridBagSummaryLayoutManager.RowHeights;

					int count = Math.Min( rowColumnWidths.Length, summaryColumnWidths.Length ) - 1;
					for ( int i = count; i >= 0; i-- )
					{
						summaryColumnWidths[i] = rowColumnWidths[i];
					}
				} 

				this.CalcLayoutHelper( );
			}
			finally
			{
				this.inVerifyRowLayoutCache = false;
			}
		}
		#endregion // VerifyRowLayoutCache

		#region IProvideRowLayoutColumnInfo Members

		UltraGridBand IProvideRowLayoutColumnInfo.Band
		{
			get
			{
				return this.Band;
			}
		}

		ILayoutItem IProvideRowLayoutColumnInfo.ContentLayoutItem
		{
			get
			{
				return this.GroupLayoutItemCellContent;
			}
		}

		HeaderBase IProvideRowLayoutColumnInfo.Header
		{
			get
			{
				return this.Header;
			}
		}

		IGridBagConstraint IProvideRowLayoutColumnInfo.HeaderConstraint
		{
			get
			{
				return this.GroupLayoutItemHeaderContent;
			}
		}

		ILayoutItem IProvideRowLayoutColumnInfo.HeaderLayoutItem
		{
			get
			{
				return this.Header;
			}
		}

		Size IProvideRowLayoutColumnInfo.MinimumHeaderSize
		{
			get
			{
				return this.CalculatePreferredGroupHeaderSize();
			}
		}

		Size IProvideRowLayoutColumnInfo.MinimumSize
		{
			get
			{
				return this.MinimumSize;
			}
		}

		int IProvideRowLayoutColumnInfo.MinWidth
		{
			get
			{
				return 0;
			}
		}

		Size IProvideRowLayoutColumnInfo.PreferredHeaderSize
		{
			get
			{
				Size ret = this.RowLayoutGroupInfo.PreferredLabelSize;
				LabelPosition labelPosition = this.RowLayoutGroupInfo.LabelPositionResolved;

				if ( 0 == ret.Width )
				{
					if ( LabelPosition.Top == labelPosition || LabelPosition.Bottom == labelPosition )
						ret.Width = this.PreferredHeaderLayoutSize.Width;
				}

				if ( 0 == ret.Height )
				{
					if ( LabelPosition.Left == labelPosition || LabelPosition.Right == labelPosition )
						ret.Height = this.PreferredHeaderLayoutSize.Height;
				}

				if ( ret.Width <= 0 )
				{
					Size header1Size = this.CalculatePreferredGroupHeaderSize( );
					ret.Width = header1Size.Width;
				}

				if ( ret.Height <= 0 )
				{
					ret.Height = this.Header.Height;

					if ( this.Band.CardView && this.Band.AreColumnHeadersInSeparateLayoutArea )
						ret.Height = Math.Max( ret.Height, this.Header.Height );
				}

				Size minimumSize = this.RowLayoutGroupInfo.MinimumLabelSize;
				ret.Width = Math.Max( ret.Width, minimumSize.Width );
				ret.Height = Math.Max( ret.Height, minimumSize.Height );

				return ret;
			}
		}

		Size IProvideRowLayoutColumnInfo.PreferredSize
		{
			get
			{
				Size ret = this.RowLayoutGroupInfo.PreferredCellSize;
				LabelPosition labelPosition = this.RowLayoutGroupInfo.LabelPositionResolved;

				if ( 0 == ret.Width )
				{
					if ( LabelPosition.Top == labelPosition || LabelPosition.Bottom == labelPosition )
						ret.Width = this.PreferredRowLayoutSize.Width;
				}

				if ( ret.Width <= 0 )
				{
					Size header1Size = this.CalculatePreferredGroupHeaderSize( );
					ret.Width = header1Size.Width;
				}

				if ( ret.Height == 0 )
				{
					if ( LabelPosition.Left == labelPosition || LabelPosition.Right == labelPosition )
						ret.Height = this.PreferredRowLayoutSize.Height;
				}

				if ( ret.Height <= 0 )
				{
					ret.Height = this.Header.Height;

					if ( this.Band.CardView && this.Band.AreColumnHeadersInSeparateLayoutArea )
						ret.Height = Math.Max( ret.Height, this.Header.Height );
				}

				Size minimumSize = this.RowLayoutGroupInfo.MinimumCellSize;
				ret.Width = Math.Max( ret.Width, minimumSize.Width );
				ret.Height = Math.Max( ret.Height, minimumSize.Height );

				return ret;
			}
		}

		ILayoutItem IProvideRowLayoutColumnInfo.ResizeLayoutItem
		{
			get
			{
				UltraGridBand band = this.Band;
				UltraGridBase grid = band.Layout.Grid;
				bool shouldUseHeaderLayoutManager = band.AreColumnHeadersInSeparateLayoutArea;
				
				GridBagLayoutManager gridBagLayoutManager = shouldUseHeaderLayoutManager
					? ( (IGridDesignInfo)grid ).GetHeaderAreaGridBagLayoutManager( band )
					: ( (IGridDesignInfo)grid ).GetCellAreaGridBagLayoutManager( band );

				IGridBagConstraint constraint = (IGridBagConstraint)gridBagLayoutManager.LayoutItems.GetConstraint( this.Header );
				if ( null == constraint )
					return this.GroupLayoutItemCellContent;

				bool isCardView = band.CardView;
				int layoutLineOfHeader = isCardView
					? ( constraint.OriginY + constraint.SpanY )
					: ( constraint.OriginX + constraint.SpanX );

				foreach ( ILayoutItem layoutItem in gridBagLayoutManager.LayoutItems )
				{
					IGridBagConstraint c = (IGridBagConstraint)gridBagLayoutManager.LayoutItems.GetConstraint( layoutItem );
					int layoutLine = isCardView
						? ( c.OriginY + c.SpanY )
						: ( c.OriginX + c.SpanX );

					if ( layoutLine == layoutLineOfHeader )
					{
						ColumnHeader header = layoutItem as ColumnHeader;
						if ( null != header )
							return header.Column;

						UltraGridColumn column = layoutItem as UltraGridColumn;

						if ( column != null )
							return column;
					}
				}

				return this.GroupLayoutItemCellContent;
			}
		}

		RowLayoutColumnInfo IProvideRowLayoutColumnInfo.RowLayoutColumnInfo
		{
			get
			{
				return this.RowLayoutGroupInfo;
			}
		}

		private void SetCachedLayoutItemDimensions( UltraGridGroup[] groupsArr )
		{
			this.SetCachedSpans();

			for ( int i = 0; i < groupsArr.Length; i++ )
			{
				UltraGridGroup group = groupsArr[i];
				RowLayoutColumnInfo rowLayoutColumnInfo = group.RowLayoutGroupInfo;
                
				rowLayoutColumnInfo.cachedOriginXResolved = this.layoutItemDimensions[rowLayoutColumnInfo].OriginX;
				rowLayoutColumnInfo.cachedOriginYResolved = this.layoutItemDimensions[rowLayoutColumnInfo].OriginY;
			}

			// Set whether cells for groups should have the row element positioned. This is false when the label
			// position for a group is LabelOnly.
			//
			this.RowLayoutGroupInfo.shouldPositionCellElement =
				LabelPosition.LabelOnly != this.RowLayoutGroupInfo.LabelPositionResolved;

			// Set whether the label elements should have their rects positioned. This is false when the label position
			// for a group is none.
			//
			this.RowLayoutGroupInfo.shouldPositionLabelElement =
				LabelPosition.None != this.RowLayoutGroupInfo.LabelPositionResolved;
		}

		private void SetCachedSpans()
		{
			this.RowLayoutGroupInfo.cachedSpanXResolved = this.gridBagLayoutManagerHelper.ColumnWidths.Length;
			this.RowLayoutGroupInfo.cachedSpanYResolved = this.gridBagLayoutManagerHelper.RowHeights.Length;

			LabelPosition labelPosition = this.RowLayoutGroupInfo.LabelPositionResolved;
			switch ( labelPosition )
			{
				case LabelPosition.Default:
					break;
				case LabelPosition.None:
					break;
				case LabelPosition.Left:
				case LabelPosition.Right:
					this.RowLayoutGroupInfo.cachedSpanXResolved += this.RowLayoutGroupInfo.LabelSpan;
					break;
				case LabelPosition.Top:
				case LabelPosition.Bottom:
					this.RowLayoutGroupInfo.cachedSpanYResolved += this.RowLayoutGroupInfo.LabelSpan;
					break;
				case LabelPosition.LabelOnly:
					this.RowLayoutGroupInfo.cachedSpanYResolved = this.RowLayoutGroupInfo.LabelSpan;
					this.RowLayoutGroupInfo.cachedSpanXResolved = this.RowLayoutGroupInfo.SpanX;
					break;
			}

			if ( this.RowLayoutGroupInfo.cachedSpanXResolved <= 0 )
				this.RowLayoutGroupInfo.cachedSpanXResolved = this.RowLayoutGroupInfo.SpanX;

			if ( this.RowLayoutGroupInfo.cachedSpanYResolved <= 0 )
				this.RowLayoutGroupInfo.cachedSpanYResolved = this.RowLayoutGroupInfo.SpanY;

			if ( this.RowLayoutGroupInfo.cachedSpanXResolved <= 0 )
				this.RowLayoutGroupInfo.cachedSpanXResolved = 1;

			if ( this.RowLayoutGroupInfo.cachedSpanYResolved <= 0 )
				this.RowLayoutGroupInfo.cachedSpanYResolved = 1;
		}
		#endregion IProvideRowLayoutColumnInfo Members

		#region ILayoutGroup Members

		Hashtable ILayoutGroup.GetResolvedGCs( Hashtable allConstraints )
		{
			List<ILayoutItem> list = ( ( ILayoutGroup )this ).GetVisibleLayoutItems();
			Hashtable resolvedConstraints = new Hashtable();
			foreach ( ILayoutItem layoutItem in list )
			{
				GridBagConstraint tmpGC = ( GridBagConstraint )allConstraints[ layoutItem ];
				if ( null != tmpGC )
					resolvedConstraints[ layoutItem ] = tmpGC;
			}
			return resolvedConstraints;
		}

		List<ILayoutItem> ILayoutGroup.GetVisibleLayoutItems()
		{
			IGridDesignInfo gridDesignInfo = this.Band.Layout.Grid;
			ILayoutItem[] allItems = gridDesignInfo.GridBagLayoutDragStrategy.GridBagLayoutDragManager.GetVisibleLayoutItems();

			List<ILayoutItem> list = new List<ILayoutItem>( );

			foreach ( ILayoutItem layoutItem in allItems )
			{
				ILayoutChildItem child = layoutItem as ILayoutChildItem;
				ILayoutGroup group = child.ParentGroup;
				if ( this == group )
				{
					list.Add( layoutItem );
				}
			}

			return list;
		}

		ILayoutItem ILayoutGroup.GetLayoutItem()
		{
			UltraGrid grid = (UltraGrid)this.Band.Layout.Grid;
			return ( (GridBagLayoutDragManager)grid.gridBagLayoutDragStrategy.GridBagLayoutDragManager ).GetLayoutItem( this );
		}

		Size ILayoutGroup.LabelSpanSize
		{
			get
			{
				return this.LabelSpanSize;
			}
		}

		Point ILayoutGroup.OriginToAbsolute( Point clientOrigin,
			Infragistics.Win.UIElement containerElement )
		{
			return UltraGridGroup.ConvertOrigin( this, clientOrigin, containerElement, true );
		}

		Point ILayoutGroup.OriginToClient( Point absoluteOrigin,
			Infragistics.Win.UIElement containerElement )
		{
			return UltraGridGroup.ConvertOrigin( this, absoluteOrigin, containerElement, false );
		}

		private static Point ConvertOrigin( UltraGridGroup group,
			Point originalOrigin,
			UIElement containerElement,
			bool convertToAbsolute )
		{
			int x = 0;
			int y = 0;

			while ( null != group )
			{
				RowLayoutColumnInfo rowLayoutColumnlInfo = group.RowLayoutGroupInfo;
				x += rowLayoutColumnlInfo.OriginXResolved;
				y += rowLayoutColumnlInfo.OriginYResolved;

				if ( ShouldIncludeLabelSize( group, containerElement ) )
				{
					switch( rowLayoutColumnlInfo.LabelPositionResolved )
					{
						case LabelPosition.Left:
							x += rowLayoutColumnlInfo.LabelSpan;
							break;

						case LabelPosition.Top:
							y += rowLayoutColumnlInfo.LabelSpan;
							break;
					}
				}

				group = group.RowLayoutGroupInfo.ParentGroup;
			}

			if ( convertToAbsolute )
			{
				x = x * -1;
				y = y * -1;
			}

			return new Point( originalOrigin.X - x, originalOrigin.Y - y );
		}


		private static bool ShouldIncludeLabelSize( UltraGridGroup group, UIElement containerElement )
		{
			if( containerElement is BandHeadersUIElement )
				return true;

			if( containerElement is CardLabelAreaUIElement )
				return true;

			if( UltraGridBand.ShouldAddGroupHeaderToCellArea( group ) )
				return true;

			UltraGridBand band = group.Band;
			if( null == band )
				return true;

			UltraGridLayout layout = band.Layout;
			if ( null == layout )
				return true;

			UltraGrid grid = layout.Grid as UltraGrid;
			if( null == grid || null == grid.gridBagLayoutDragStrategy )
				return true;

			GridBagLayoutDragManager layoutDragManager = grid.gridBagLayoutDragStrategy.GridBagLayoutDragManager as GridBagLayoutDragManager;
			if ( null == layoutDragManager )
				return true;

			return ! layoutDragManager.AreColumnHeadersInSeparateArea;
		}

		#endregion // ILayoutGroup Members

		#region UltraGridGroupTypeConverter Nested Class

		/// <summary>
		/// TypeConverter for UltraGridGroup objects
		/// </summary>
		public sealed class UltraGridGroupTypeConverter : ExpandableObjectConverter
		{
			/// <summary>
			/// Returns true if can convert to the specified target type.
			/// </summary>
			/// <param name="context">ITypeDescriptorContext</param>
			/// <param name="destinationType">Target type</param>
			/// <returns>True if the object can convert</returns>
			public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
			{
				if (destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor))
				{
					return true;
				}
				return base.CanConvertTo(context, destinationType);
			}

			/// <summary>
			/// Performs the conversion to a specified type.
			/// </summary>
			/// <param name="context">ITypeDescriptorContext</param>
			/// <param name="culture">CultureInfo object that specifies the target cultire</param>
			/// <param name="value">object to convert from</param>
			/// <param name="destinationType">Target type</param>
			/// <returns>The converted object</returns>
			public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
			{

				if (destinationType == null)
				{
					throw new ArgumentNullException(SR.GetString("LER_System.ArgumentNullException_115") );
				}

				if ((destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor)) && (value is UltraGridGroup))
				{
					UltraGridGroup ultraGridGroup = (UltraGridGroup)value;
					System.Reflection.ConstructorInfo ctor;

					bool useGroupKey = ultraGridGroup.Key != null && ultraGridGroup.Key.Length > 0;

					if (useGroupKey)
					{
						ctor = typeof(UltraGridGroup).GetConstructor(new Type[] {typeof(string), typeof(int) });
					}
					else
					{
						ctor = typeof(UltraGridGroup).GetConstructor(new Type[] { typeof(int) });	
					}
					
					if (ctor != null)
					{
						if (useGroupKey)
						{
							return new System.ComponentModel.Design.Serialization.InstanceDescriptor(ctor, new object[] { ultraGridGroup.Key, ultraGridGroup.InternalID } , false);
						}
						else
						{
							return new System.ComponentModel.Design.Serialization.InstanceDescriptor(ctor, new object[]{ ultraGridGroup.InternalID }, false);
						}
					}
				}

				return base.ConvertTo(context, culture, value, destinationType);
			}
		}
		#endregion // UltraGridGroupTypeConverter Nested Class

		#region RowLayoutInfo Nested Classes

		[Serializable]
		[TypeConverter( typeof( ExpandableObjectConverter ) )]
		public class GroupLayoutInfo : RowLayoutColumnInfo
		{
			internal GroupLayoutInfo( UltraGridGroup group )
				: base( group )
			{
			}

			protected GroupLayoutInfo( SerializationInfo info, StreamingContext context )
				: base( info, context )
			{
			}

			internal override RowLayoutColumnInfo Clone()
			{
				GroupLayoutInfo clonedResult = new GroupLayoutInfo( this.Group );

				clonedResult.InitializeFrom( this );

				return clonedResult;
			}
		}

		private class GroupLayoutChildGroupsEnumerable : IEnumerable<UltraGridGroup>
		{
			private UltraGridGroup parentGroup;

			public GroupLayoutChildGroupsEnumerable( UltraGridGroup parentGroup )
			{
				this.parentGroup = parentGroup;
            }

			IEnumerator<UltraGridGroup> IEnumerable<UltraGridGroup>.GetEnumerator()
			{
                if ( null != this.parentGroup.Band )
				{
					foreach ( HeaderBase header in this.parentGroup.Band.OrderedGroupHeaders )
					{
						UltraGridGroup group = header.Group;
						if ( null != group && group.RowLayoutGroupInfo.ParentGroup == this.parentGroup )
							yield return group;
					}
				}
			}

			IEnumerator IEnumerable.GetEnumerator()
			{
				IEnumerator<UltraGridGroup> iEnumerator = ( (IEnumerable<UltraGridGroup>)this ).GetEnumerator();
				
				while ( iEnumerator.MoveNext() )
				{
					yield return iEnumerator.Current;
				}
			}
		}

		private class GroupLayoutColumnsEnumerable : IEnumerable<UltraGridColumn>
		{
			private UltraGridGroup parentGroup;

			public GroupLayoutColumnsEnumerable( UltraGridGroup parentGroup )
			{
				this.parentGroup = parentGroup;
			}

			IEnumerator<UltraGridColumn> IEnumerable<UltraGridColumn>.GetEnumerator()
			{
				if ( null != this.parentGroup.Band )
				{
					foreach ( HeaderBase header in this.parentGroup.Band.OrderedColumnHeaders )
					{
						UltraGridColumn column = header.Column;
						if ( null != column && column.RowLayoutColumnInfo.ParentGroup == this.parentGroup )
							yield return column;
					}
				}
			}

			IEnumerator IEnumerable.GetEnumerator()
			{
				IEnumerator<UltraGridColumn> iEnumerator = ( (IEnumerable<UltraGridColumn>)this ).GetEnumerator();

				while ( iEnumerator.MoveNext() )
				{
					yield return iEnumerator.Current;
				}
			}
		}
		#endregion // RowLayoutInfo Nested Classes

		#endregion // Infragistics Private/Internal Area

	}
}

#pragma warning restore 1591
#endif
