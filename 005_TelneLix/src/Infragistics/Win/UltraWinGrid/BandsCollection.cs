using System;
using System.Collections;
using System.Diagnostics;
using System.Drawing.Design;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// A collection of UltraGridBand objects
	/// </summary>
	[ TypeConverter(typeof(Infragistics.Win.UltraWinGrid.BandsCollectionConverter))]
	[ Editor( typeof(Infragistics.Win.UltraWinGrid.BandsCollectionUITypeEditor), typeof(System.Drawing.Design.UITypeEditor)) ]
	[ Serializable() ]
	public class BandsCollection 
		: 
		Infragistics.Shared.KeyedSubObjectsCollectionBase,
		ISerializable
	{

		public BandsCollection( UltraGridLayout layout ) : this( layout, false )
		{
		}

		

		#region Constructors

		

        public BandsCollection( UltraGridLayout layout, bool sort )
		{
			this.sort	= sort;
			this.layout	= layout;
		}

		#endregion Constructors

		#region Private Variables

		bool sort;
		private bool	originsDirty = true;
		private int		extent;

        private UltraGridLayout layout;

		private int initialCapacity = 5;

		#endregion Private Variables

		#region Dispose

		/// <summary>
		/// Called by the base class when the collection is being disposed. Derived
		/// classes can implement to perform their desired cleanup.
		/// </summary>
		protected override void OnDispose()
		{
			if (!sort)
			{
				// Disposing in reverse order because a band 
				// collection is likely to have relatively few parent 
				// bands, and in those cases it is the higher index 
				// bands which are most likely to be child bands of 
				// the parent bands.
				// 
				for ( int i = this.Count - 1; i >= 0; i-- )
				{
					UltraGridBand band = this[i];
			
					if ( null != band )
					{
						band.Dispose( );
					}
				}
			}
			
			this.Clear( );
		}

		#endregion Dispose

		#region ToString

		/// <summary>
		/// Overrides ToString()
		/// </summary>
		/// <returns>String representation of the collection object</returns>
		public override String ToString()
		{
			return string.Empty;
		}

		#endregion ToString

		#region HasGroupBySortColumns
		internal bool HasGroupBySortColumns 
		{
			get 
			{
				// Return false right away if the view style band is not outlook
				// group by.
				//
				if ( ViewStyleBand.OutlookGroupBy != this.Layout.ViewStyleBand )
					return false;

				for ( int i = 0; i < this.Count; i++ )
				{
					if ( ! this[i].HiddenResolved && this[i].HasGroupBySortColumns )
						return true;
				}

				return false;
			}
		}
		#endregion HasGroupBySortColumns

		#region CalculateBandMetrics
		internal int CalculateBandMetrics()
		{
			return this.CalculateBandMetrics( this.Layout.AutoFitAllColumns ? -1 : 0 );
		}

		private int CalculateBandMetrics( int pass )
		{
			// get size of all visible columns
			//
			int bandExtent = 0;

			UltraGridBand prevBand = null;

			bool inDesigner = null != this.layout && null != this.layout.Grid && this.layout.Grid.DesignMode;

			int oldExtent = this.Count > 0 ? this[0].GetExtent() : 0;

			// Exclude non-visible bands.
			//
			for ( int i = 0; i < this.Count; i++ )
			{
				UltraGridBand band = this[i];

				if ( ! band.HiddenResolved || ( inDesigner && band.UseRowLayoutResolved ) )
				{
					// In the second pass only the bands with synchronized column sizing
					// are recalculated since the column lists get synchronized below.
					//
					if ( 1 != pass || AllowColSizing.Synchronized == band.AllowColSizingResolved )
						band.CalculateBandMetrics( prevBand );

					prevBand = band;
				}
			}
			
			if ( 0 == pass )
			{
				if ( null != this.Layout )
					this.Layout.ClearSynchronizedColLists( );
			}
			else
			{
				if ( this.Count > 1 )
				{
					for ( int i = 0; i < this.Count; i++ )
					{
						UltraGridBand band = this[i];

						if ( ! band.HiddenResolved && ! band.CardView )
							band.SynchronizeColWidths( );
					}
				}
			}
			
			// Update the exclusive region width on the column scroll regions.
			// 
			for ( int i = 0; i < this.Count; i++ )
			{
				UltraGridBand band = this[i];
				if ( ! band.HiddenResolved )
					band.UpdateExclusizeColRegionWidths( );
			}

			if ( -1 == pass )
			{
				Debug.Assert( this.Layout != null, "No layout ?!" );
				this.Layout.ViewStyleImpl.FitColumnsToWidth( );
			}

			// After we have autosized all the columns, do this again as it needs to be done
			// after the columns are all autosized.
			// 
			if ( 0 == pass )
			{
				Debug.Assert( this.Layout != null, "No layout ?!" );
				this.Layout.ViewStyleImpl.FitColumnsToWidth();
				
				this.Layout.synchronizedColListsDirty = true;
				this.CalculateBandMetrics( 1 );
			}
			

			// get the last band with a nonzero origin whot that 
			// we can build the extent property
			//
			for ( int i = 0; i < this.Count; i++ )
			{
				UltraGridBand band = this[i];

				if ( ! band.cacheHiddenResolved )
				{
					int bandRight = band.GetOrigin() + band.GetExtent();

					if ( bandRight > bandExtent )
						bandExtent = bandRight;

					// In multi band display all the bands need to be iterated.
					//
					if ( ! this.Layout.ViewStyleImpl.IsMultiBandDisplay )
						break;
				}
			}
			
			if ( oldExtent != ( this.Count > 0 ? this[0].GetExtent() : 0 ) )
			{
				UltraDropDownBase popup = this.Layout.Grid as UltraDropDownBase;
				
				if ( null != popup && 0 != pass )
				{
					popup.ReCalculateDropDownSize( true, false );
				}
			}
			
			return bandExtent;
		}

		#endregion CalculateBandMetrics

		#region OnSubObjectPropChanged

		/// <summary>
		/// called when a subobject fires its PropChanged event
		/// </summary>
		/// <param name="propChange">stuff about this specific notification.</param>
		protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
		{
			if ( null != this.Layout )
				this.Layout.BumpGrandVerifyVersion();

			if ( propChange.PropId is PropertyIds )
			{
				PropertyIds propId = (PropertyIds)propChange.PropId;

				if ( PropertyIds.AddButtonCaption == propId )
				{
					layout.DirtyGridElement( false );
				}
				else if ( PropertyIds.Columns == propId )
				{
					// Nothing to dirty.
				}
				else if ( PropertyIds.RowEditTemplate == propId )
				{
					layout.GetColScrollRegions( false ).DirtyMetrics();
				}
				else if ( PropertyIds.RowLayoutStyle == propId )
				{
					if ( null != layout )
					{
						layout.BumpCellChildElementsCacheVersion( );
						layout.ClearBandRowHeightMetrics( null );
						layout.SynchronizedColListsDirty = true;
						layout.DirtyGridElement( true );

						if ( null != layout.ColScrollRegions )
							layout.ColScrollRegions.DirtyMetrics( );
					}
				}
				else if ( PropertyIds.SpecialRowSeparator == propId ||
					PropertyIds.SpecialRowSeparatorHeight == propId ||
					PropertyIds.ExpansionIndicator == propId )
				{
					// Reposition the rows and dirty the row regions.
					//
					layout.DirtyGridElement( true );
					
					// This method should get called so that the scroll regions recalculate
					// the origins of the rows. Otherwise the rows will be left at their old
					// placements.
					//
					if ( null != layout.GetColScrollRegions( false ) )
						layout.GetColScrollRegions( false ).DirtyMetrics( );
				}
				else if ( PropertyIds.CardView == propId || 
					PropertyIds.Hidden == propId ||
					PropertyIds.Indentation == propId )
				{
					# region CardView,  Related Code

					this.layout.SynchronizedColListsDirty = true;

					layout.DirtyGridElement( true );

					if ( null != layout.GetColScrollRegions( false ) )
						layout.GetColScrollRegions( false ).DirtyMetrics( );

					// Bump the version of the rows collections.
					// 
					layout.BumpScrollableRowCountVersion( );

					// Fixed rows must be revalidated.
					// 
					layout.BumpFixedRowsCollectionsVersion( );

					// Dirty the style cached properties on the layout.
					//
					StyleUtils.DirtyCachedPropertyVals( layout );
					# endregion // CardView,  Related Code
				}
				else if ( PropertyIds.LevelCount == propId )
				{
					# region LevelCount Related Code
					
					// We call the DirtyMetrics of the columns scroll regions bacause
					// we want to replace all the cells and reset the text to the cell because
					// the data in the data source may not be the same as data in the
					// cells. This kind of thing happens when combining two tables into one. So the
					// data source getting reset is not enough, we have to reload the data in the cell
					// also.
					//
					layout.ClearBandRowHeightMetrics( null );

					layout.SynchronizedColListsDirty = true;

					layout.DirtyGridElement(true);
					
					// The column scroll regions may not have been initialized yet.
					//
					if ( null != layout.GetColScrollRegions( false ) )
						layout.GetColScrollRegions( false ).DirtyMetrics( );

					# endregion // LevelCount Related Code
				}
				else if ( PropertyIds.SpecialRowPromptField == propId ||
					PropertyIds.SummaryFooterCaption == propId ||
					PropertyIds.Expandable == propId ||
					PropertyIds.AutoPreviewEnabled == propId ||
					PropertyIds.AutoPreviewField == propId ||
					PropertyIds.AutoPreviewMaxLines == propId ||
					PropertyIds.ColHeaderLines == propId ||
					PropertyIds.ColHeadersVisible == propId ||
					PropertyIds.GroupHeaderLines == propId ||
					PropertyIds.GroupHeadersVisible == propId ||
					PropertyIds.HeaderVisible == propId )
				{
					this.layout.BumpGrandVerifyVersion( );

					// Bump the cell child elements cache version.
					// 
					layout.BumpCellChildElementsCacheVersion( );

					this.layout.RowScrollRegions.DirtyAllVisibleRows( );
					layout.DirtyGridElement( true );
				}
				else if ( PropertyIds.VisiblePosition == propId )
				{
					// Since the grouping turns on and off based on the visible position
					// of the bands.
					this.BumpSortedBandsVersion( );

					layout.DirtyGridElement( true );
					this.layout.Grid.RefreshColumnChoosers( );
				}
				else
				{
					layout.DirtyGridElement( false );
				}
			}
			else
			{
				layout.DirtyGridElement( false );
			}

			// Added this so that the ui can know about changes to bands and set
			// the modified flag for the UltraGrid control.
			//
			base.NotifyPropChange( PropertyIds.Band, propChange );
			
		}

		#endregion OnSubObjectPropChanged
		
		/// <summary>
		/// Indicates if the collecion can be edited by the host.
		/// Append, Insert, Remove cannot be called if this property
		/// returns True.
		/// </summary>
		public override bool IsReadOnly
		{
			get
			{
				// You cannot add bands from the host.
				//
				return true;
			}
		}

		#region this[int], this[string]

		/// <summary>
		/// Returns the Band object having the specified index.
		/// Read-only property.
		/// </summary>
		public UltraGridBand this[ int index ]
		{
			get 
			{
				this.VerifySortedBands( );
				return (UltraGridBand)this.GetItem( index ); 
			}
		}
		
		/// <summary>
		/// Returns the Band obect having the specified key.
		/// Read-only property.
		/// </summary>
		public UltraGridBand this[ String key ]
		{
			get 
			{ 
				this.VerifySortedBands( );
				return (UltraGridBand)this.GetItem( key ); 
			}
		}

		#endregion // this[int], this[string]

		#region OriginsDirty

		/// <summary>
		/// True if some band's origins have been dirtied.
		/// </summary>
		[ 
		System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Hidden ),
		Browsable( false )
		]
		public bool OriginsDirty
		{
			get
			{
				return this.originsDirty;
			}
		}

		/// <summary>
		/// Marks the origins of the bands as dirty so that they will be recalculated.
		/// </summary>
		public void DirtyOrigins( )
		{
			this.originsDirty = true;
		}

		#endregion OriginsDirty

		#region Extent


		/// <summary>
		/// Calculated the horizontal distance from the first band's left edge
		/// to the last band's right edge
		/// </summary>
		public int Extent
		{
			get { return this.extent; }
		}

		#endregion Extent

		/// <summary>
		/// Returns the object associated with the collection.
		/// Read-only property.
		/// </summary>
		[ Browsable( false ) ]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ] 
		public UltraGridLayout Layout 
		{
			get { return this.layout; } 
		}

		#region InitialCapacity
		/// <summary>
		/// The number of objects the collection can contain
		/// without resizing itself. Read-only property.
		/// </summary>
		[ Browsable( false ) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		protected override int InitialCapacity { get { return this.initialCapacity; } }
		#endregion InitialCapacity

		#region All

		/// <summary>
		/// Read Only property used internally to set or retrieve the contents of the collection.
		/// </summary>
		[ Browsable( false ) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public override object[] All
		{
			get
			{
				return base.All;
			}
			set
			{
				// Setting is not supported because the band constructor requires
				// a parent band.
				//
				throw new NotSupportedException( );
			}
		}


		#endregion All

		#region AllowDuplicateKeys

		// Added this so that we don't allocate an hashtable which could
		// be slow when assigning a large number of bands to the bands
		// collection.
		//
		/// <summary>
		/// AllowDuplicateKeys property of the list.
		/// </summary>
		public override bool AllowDuplicateKeys
		{
			get
			{
				return true;
			}
		}

		#endregion AllowDuplicateKeys

		#region InternalAdd, FindBand, InternalRemove, ClearAllButBandZero, Clear

		internal UltraGridBand InternalAdd( UltraGridBand parentBand, UltraGridColumn parentColumn, UltraGridBand[] oldBands )
		{	
			bool newBandCreated;
			return this.InternalAdd( parentBand, parentColumn, oldBands, out newBandCreated );
		}

		internal UltraGridBand InternalAdd( UltraGridBand parentBand, UltraGridColumn parentColumn, UltraGridBand[] oldBands, out bool newBandCreated )
		{
			newBandCreated = false;
			
			UltraGridBand band = null;

			if ( null != oldBands )
				for ( int i = 0; i < oldBands.Length; i++ )
					if ( null != oldBands[i] && oldBands[i].ParentColumn == parentColumn )
					{
						band = oldBands[i];
						oldBands[i] = null;
						break;
					}

			if ( null == band )
			{
				band = new UltraGridBand( layout, parentBand, parentColumn );
				newBandCreated = true;
			}

			band.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			
			// We don't want to append the child bands at the end of the collection
			// in case we encounter this when reading from a saved layout file. If
			// we do that, then the band indeces in the collection will mess up because
			// the child bands are being de-serialized also.
			//
			int parentIndex = (null != parentBand) ? this.IndexOf( parentBand ) : -1;

			if ( parentIndex >= 0 )
			{
				// If the parentIndex is >= 0 then start at the next index so that
				// find a location to insert this at that is beyond the descendents
				// of the parent band.
				parentIndex++;
                				
				while( parentIndex< this.Count 
					&& this[parentIndex].IsDescendantOfBand(parentBand))
					parentIndex++;
				
				this.InternalInsert( parentIndex, band );
			}
			else
			{
				this.InternalAdd( band );
			}

			if ( null != parentBand )
				parentBand.BumpColumnsVersion( );

			this.BumpSortedBandsVersion( );

			return band;
		}

		internal UltraGridBand FindBand( UltraGridColumn chapteredColumn )
		{
			for ( int i = 0; i < this.Count; i++ )
				if ( this[i].ParentColumn == chapteredColumn )
					return this[i];

			return null;
		}

		internal void InternalRemove( UltraGridBand band )
		{
			// Unwire the event handlers hooked onto the underlying list
			// by BindingContext
			band.UnWireDataSource();

			band.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

			int index = this.IndexOf( band );
			if ( index >= 0 )
				this.InternalRemoveAt( index );

			if ( null != band && null != band.ParentBand )
				band.ParentBand.BumpColumnsVersion( );

			// Layout needs to be notified.
			//
			if ( null != this.Layout )
			{
				this.Layout.BumpGrandVerifyVersion( );
				
				// Bump the cell child elements cache version.
				// 
				this.Layout.BumpCellChildElementsCacheVersion( );
                				
				this.Layout.DirtyGridElement( true );
				this.Layout.ColScrollRegions.DirtyMetrics( );
			}

			this.BumpSortedBandsVersion( );
		}

		// Removes all the bands except band 0 from the band collection.
		// This utility method is for removing existing bands when a new
		// BandsSerializer collection gets assigned in de-serialization.
		//
		internal UltraGridBand[] ClearAllButBandZero()
		{
			UltraGridBand[] list = null;
			if ( this.Count > 1 )
			{
				list = new UltraGridBand[ this.Count - 1 ];
				for ( int i = 0; i < list.Length; i++ )
				{
					list[i] = this[i+1];
					list[i].UnWireDataSource( );
					list[i].SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				}

				this.List.RemoveRange( 1, this.Count - 1 );
			}

			this.BumpSortedBandsVersion( );

			return list;
		}

		internal void Clear( )
		{
			// If the band being cleared is the loaded bands collection, then don't unwire
			// from the data source as the grid bands are still in use
			//
			if ( null == this.Layout || this != this.Layout.LoadedBandsInternal )
			{
				foreach ( UltraGridBand band in this )
				{
					band.UnWireDataSource( );
					band.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				}
			}

			this.InternalClear( );

			this.BumpSortedBandsVersion( );
		}

		#endregion InternalAdd, FindBand, InternalRemove, ClearAllButBandZero, Clear

		#region OnBaseFontChanged
       
		internal void OnBaseFontChanged( )
		{	
			for ( int i = 0; i < this.Count; i++ )
			{
				this[i].ClearCachedHeightValues( );
			}

			if ( ! this.layout.InitializingAllSubItems )
				layout.GetColScrollRegions( false ).DirtyMetrics( );
		}

		#endregion OnBaseFontChanged

		#region ClearDrawCache

		internal void ClearDrawCache( )
		{
			for ( int i = 0; i < this.Count; i++ )
			{
				this[i].ClearDrawCache( );
			}
		}

		#endregion ClearDrawCache

		#region GetEnumerator

		/// <summary>
		/// Returns an enumerator that can be used to iterate through a collection.
		/// </summary>
		/// <returns>An enumerator that can be used to iterate through the collection</returns>
		public BandEnumerator GetEnumerator( )
		{
			return new BandEnumerator( this );
		}
		#endregion GetEnumerator
	
		#region serialization
		// GetObjectData and the protected constructor are necessary
		// for a class that implements the ISerializable interface.
		//
		#region ISerializable.GetObjectData

		// get object data for serializing
		//
		/// <summary>
		/// GetObjectData() method of ISerializable.
		/// </summary>
		/// <param name="info">The SerializationInfo buffer</param>
		/// <param name="context">The streaming context</param>
		[SecurityPermission(SecurityAction.Demand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
		{
			PropertyCategories categories = context.Context is PropertyCategories
											? (PropertyCategories)context.Context
											: PropertyCategories.All;

			if ( 0 == (categories & PropertyCategories.Bands ) )
				return;

			// save the Count property
			//
			Utils.SerializeProperty( info, "Count", this.Count );

			// save each element with the index as the " property name
			//
			for ( int i = 0; i < this.Count; i++ )
				Utils.SerializeProperty( info, i.ToString(), this[i] );
			
			// call base class to serialize Tag property
			//
			this.SerializeTag( info );
		}

		#endregion // Infragistics.Shared.Serialization.ISerializable.GetObjectData

		#region constructor - for deserialization

		// protected construction used for deserialization
		//
		/// <summary>
		/// Constructor used when deserializing the collection
		/// </summary>
		/// <param name="info">The SerializationInfo buffer</param>
		/// <param name="context">The streaming context</param>
		protected BandsCollection( SerializationInfo info, StreamingContext context )
		{
			PropertyCategories categories = context.Context is PropertyCategories
											? (PropertyCategories)context.Context
											: PropertyCategories.All;

			if ( 0 == ( categories & PropertyCategories.Bands ) )
				return;

			// initialize layout to null
			//
			this.layout = null;

			// loop through each property and set it accordingly
			//
			foreach ( SerializationEntry entry in info )
			{
				// check for elements and add to collection
				//
				if ( typeof(UltraGridBand) == entry.ObjectType )
				{
					UltraGridBand band = (UltraGridBand)Utils.DeserializeProperty( 
						entry, typeof(UltraGridBand), null );

					if ( null != band )
						this.InternalAdd( band );

					continue;
				}

				// look at the property name
				//
				switch( entry.Name )
				{
					case "Count":
						{
							// set the initial capacity to match what was
							// saved. Note: The collection base will adjust
							// for the min capacity if necessary.
							//
							int capacity = (int)
								Utils.DeserializeProperty( entry, typeof(int), this.initialCapacity );
						
							this.initialCapacity = Math.Max( initialCapacity, capacity );
						
							break;
						}

					case "Tag":
						this.DeserializeTag( entry );
						break;

				}
			}
		}

		#endregion // constructor - for deserialization
		#endregion // serialization
		
        internal void InitLayout( UltraGridLayout layout)
        {
            this.InitLayout( layout, false );
        }

        internal void InitLayout( UltraGridLayout layout, bool calledFromEndInit )
        {
            this.layout = layout;
			
            for ( int i = 0; i < this.Count; i++ )
            {
                this[i].InitLayout( this.layout, calledFromEndInit );

				// If this is called from end init, we shouldn't be wiring the
				// prop notification handlers
				//
				if (!calledFromEndInit)
					this[i].SubObjectPropChanged += this.SubObjectPropChangeHandler;
            }
        }

        internal void InitAppearanceHolders()
        {
            for ( int index = 0; index < this.Count; index++ )
            {
                if (this[index].HasOverride)
                    this[index].Override.InitAppearanceHolders();
            }
        }
		
        internal static void InitializeParentBandPointers(BandsCollection source)
        {
            for(int i = 0; i < source.Count; ++i )
            {
                UltraGridBand band = source[i];

                if(band.ParentBand == null &&
                    band.ParentIndex != -1)
                {
                    band.SetParentBand( source[band.ParentIndex] );
                }
            }
        }

        internal void InitializeFrom( BandsCollection source, PropertyCategories categories  )
		{
			//If there was a UITag set copy it
			//
			if ( source.ShouldSerializeTag() )
				this.tagValue = source.Tag;

            // go throug the collection of source bands and
            // and set set their ParentBand pointer if it wasn't
            // set because their parent bands come later on the chain
            BandsCollection.InitializeParentBandPointers( source );

			// for printing and exporting and rowlayouts no height or width adjusting just
			// copy the structure
			//
            if ( this.Layout.IsDisplayLayout 
                || this.Layout.IsPrintLayout 
                || this.Layout.IsExportLayout)
            {
                // copy or initialize ourself from the first band in the collection

                UltraGridBand targetBand = this.Count > 0 ? this[0] : null;
                UltraGridBand sourceBand = source.Count > 0 ? source[0] : null;

                if (targetBand != null
                    && sourceBand != null)
                {
                    if (targetBand.CanInitializeFrom(sourceBand))
                    {
                        this.InitBandWithChildren(source, sourceBand, targetBand, categories);
                        return;
                    }
                    else if (this.Layout.IsApplyingLayout)
                    {
                        if (this.Layout.NewColumnLoadStyleInEffect != NewColumnLoadStyle.Show ||
                            this.Layout.NewBandLoadStyleInEffect != NewBandLoadStyle.Show)
                        {
                            if (targetBand.HasColumnsBeenAllocated)
                            {
                                for (int i = 0; i < targetBand.Columns.Count; i++)
                                {
                                    UltraGridColumn column = targetBand.Columns[i];

                                    if (column != null &&
                                        this.Layout.NewColumnLoadStyleInEffect == NewColumnLoadStyle.Hide)
                                    {
                                        column.Hidden = true;
                                    }
                                }

                                for (int i = 0; i < this.Count; i++)
                                {
                                    UltraGridBand band = this[i];

                                    if (band != null &&
                                        band != targetBand &&
                                        this.Layout.NewBandLoadStyleInEffect == NewBandLoadStyle.Hide)
                                    {
                                        band.Hidden = true;
                                    }
                                }
                            }
                        }
                    }
                }
                return;
            }



			// first clear out the collection
			//
			this.Clear();

			// bail out if no source bands
			//
			if ( source.Count < 1 )
				return;

			// Recursively copy the first source band with all its child bands
			//
            this.CopyBandWithChildren(source, source[0], null, categories);
		}
		
        internal object Clone()
        {
            BandsCollection dest = new BandsCollection(layout);
            dest.InitializeFrom( this, PropertyCategories.All);

            return dest;
        }

		internal void CopyBandWithChildren(BandsCollection sourceBands, UltraGridBand source, UltraGridBand parentBand, PropertyCategories categories )
        {	
            UltraGridColumn parentColumn = null;

            if ( null != parentBand && null != source.ParentColumn )
            {
                int index = source.ParentColumn.Index;

                if ( index >= 0 )
                    parentColumn = parentBand.Columns[index];
            }
			
            UltraGridBand band = new UltraGridBand( layout, parentBand, parentColumn );

            this.InternalAdd( band );

			// Initialize the properties from source
			//
			band.InitializeFrom( source, categories );

			// Loop through each source band checking to see if it's
			// parent is our current source band, if so call the
			// recursive method to copy the child criteria.
			//
			for ( int i = 0; i < sourceBands.Count; i++ )
			{
				if ( sourceBands[i].ParentBand == source )
					this.CopyBandWithChildren( sourceBands, sourceBands[i], band, categories );
			}
		}

        internal void InitBandWithChildren(BandsCollection sourceBands, UltraGridBand source, UltraGridBand target, PropertyCategories categories)
        {
			// Initialize the properties from source
			//
			target.InitializeFrom( source, categories );

            for(int i = 0; i < this.Count; ++i )
            {
                if(this[i].ParentBand == target)
                {
                    for(int j = 0; j < sourceBands.Count; ++j)
                    {
                        if(sourceBands[j].ParentBand == source &&
                            this[i].CanInitializeFrom(sourceBands[j]))
                        {
                            this.InitBandWithChildren(sourceBands, sourceBands[j], this[i], categories);
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Internal method
        /// </summary>
        internal void InternalCopyFromBandsSerializer(BandsSerializer source, bool clearSource)
        {
            this.InternalCopyFromBandsSerializer(source, clearSource, false);
        }

        /// <summary>
        /// Internal method
        /// </summary>
        internal void InternalCopyFromBandsSerializer(BandsSerializer source, bool clearSource, bool calledFromEndInit)
        {
			if ( null != source )
			{
                int index;

				// In applying layout ... only the root band was getting restored including
				// the level count of 1. After this, the level count was set again to 3 by
				// virtue of an object getting de-serialized from the xml file (the re-deserialized
				// object contained level count info and when that was restored it bumped up the
				// level count to 3). Therefore in the DeserializeChildBands method we added a
				// check to see if the band is present in this Bands collection and if it is, then
				// we would just use that band instead of creating a new one. But now we add all
				// those bands to this Bands collection again because at the time they are re-created,
				// the level count would have been incorrect and therefore they would be NOT added to
				// this bands collection bands. So here, if the bands have already been added to this
				// collection, we don't add them again. The order in which things are destroyed is band
				// 1 would fail the check and be added to the bands collection and similarly all the 
				// other bands after giving us the band hierarchy as it existed before applying the
				// the layout.
				//	
				// In case of tabbed bands, we should include the redundant bands in this check. 
				// 
				bool allAddedInBandsSerializer = true;
				for ( index = 0; allAddedInBandsSerializer && index < source.Count; index++ )
					allAddedInBandsSerializer = source[index].addedInBandsSerializer;

				if ( allAddedInBandsSerializer )
					return;

				this.Clear( );

				// When applying a layout, the above call to Clear will remove all bands other than band
                // 0 (assuming correct layout). In case the tabbed bands are present, band 0 of the sources
                // collection would be a redundant band and therefore we first remove all
                // the redundant bands from the front. Actually not just in case of the tabbed bands but
                // in general we want to remove all bands from the front till the first non-redundant
                // band since initial band 0 is supposed to be a real band not a redundant band. Also
                // when applying a layout again, we also need to remove all the bands from the front
                // because that's the only way to get back to the previous layout.
                while ( 0 < source.Count && source[ 0 ].addedInBandsSerializer )
                    source.InternalRemoveAt( 0 ); 
			    
				// Always add the new collection as the first one since initial full layout 
				// regeneration, applying layout can result in child bands being initialized 
				// first.
				// 
				for( index = 0; index < source.Count; index++ )
				{
					if ( null != source[ index ] )
					{
						this.InternalAdd( source[ index ] );
						source[ index ].InitLayout( this.layout, calledFromEndInit );
                        source[ index ].SubObjectPropChanged -= this.SubObjectPropChangeHandler;
                        source[ index ].SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}
				}

                if ( clearSource & !this.layout.IsPrintLayout && !this.layout.IsExportLayout )
					source.Clear();
			}
		}

        internal UltraGridBand GetChildBand( UltraGridColumn chapteredColumn )
		{
			UltraGridBand childBand = null;

            for (int i = 0; childBand == null && i < this.Count; i++)
			{
                if (chapteredColumn == this[i].ParentColumn)
                    childBand = this[i];
			}

			return childBand;
		}

		#region SortedBands code

		private void BumpSortedBandsVersion( )
		{
			if ( null != this.layout )
				this.layout.BumpSortedBandsVersion( );
		}

		#region BandSortComparer

		private class BandSortComparer : System.Collections.IComparer
		{
			int IComparer.Compare( object x, object y )
			{
				return Compare( (UltraGridBand)x, (UltraGridBand)y );
			}

			private int Compare( UltraGridBand bandX, UltraGridBand bandY )
			{
				if ( bandX == bandY )
					return 0;
				else if ( null == bandX )
					return -1;
				else if ( null == bandY )
					return 1;
				else if ( bandX.IsRootBand )
					return -1;
				else if ( bandY.IsRootBand )
					return 1;

				int diff;

				int hierarchicalLevelX = bandX.HierarchicalLevel;
				int hierarchicalLevelY = bandY.HierarchicalLevel;
				if ( hierarchicalLevelX < hierarchicalLevelY )
				{
					diff = this.Compare( bandX, bandY.ParentBand );
					if ( diff != 0 )
						return diff;

					// If parent bands are the same then compare the levels.
					// No need to call Compare recursively
					//
					return -1;
				}
				else if ( hierarchicalLevelX > hierarchicalLevelY )
				{
					diff = this.Compare( bandX.ParentBand, bandY );
					if ( diff != 0 )
						return diff;

					return 1;
				}

				// If the hierarchical levels are equal then compare the parent bands
				//
				diff = this.Compare( bandX.ParentBand, bandY.ParentBand );
				if ( diff != 0 )
					return diff;

				int visPos = bandX.VisiblePosition;
				diff = visPos.CompareTo( bandY.VisiblePosition );
				if ( diff != 0 )
					return diff;

				int index = bandX.Index;
				return index.CompareTo( bandY.Index );
			}
		}

		#endregion // BandSortComparer

		[ DebuggerBrowsable( DebuggerBrowsableState.Never ) ]
		public override int Count
		{
			get
			{
				this.VerifySortedBands( );

				return base.Count;
			}
		}

		private void VerifySortedBands( )
		{
			if ( this.isInVerifySortedBands )
				return;

			if ( !this.sort )
				return;

			if ( null == this.layout )
				return;

			if ( this.lastGoodSortedBandsVersion == this.layout.sortedBandsVersion )
				return;

			BandsCollection actualBands = this.layout.Bands;

			this.isInVerifySortedBands = true;
			try
			{
				this.List.Clear( );
				foreach ( UltraGridBand band in actualBands )
					this.List.Add( band );

				Utilities.SortMerge( this.List, new BandSortComparer( ) );

				this.lastGoodSortedBandsVersion = this.layout.sortedBandsVersion;
			}
			finally
			{
				this.isInVerifySortedBands = false;
			}
		}

		// Added sorted bands collection which is used in the drag and drop feature.
		// 
		private bool isInVerifySortedBands = false;

		private int lastGoodSortedBandsVersion = int.MaxValue;

		#endregion // SortedBands code

		// Use this method to dirty the cached contains checkbox on top or buttom property. This property is some
		// what expensive to calculate and thus we cache it on Layout class.
		// 
		internal void DirtyCachedContainsCheckboxOnTopOrBottom( )
		{
			for ( int i = 0; i < this.Count; i++ )
				this[i].DirtyCachedContainsCheckboxOnTopOrBottom( );
		}
    }

	/// <summary>
	/// The basic class of the ultra-winform ui layout system. This
	/// class is used by the UltraGridLayout h collection class to streamline
	/// load/save layout operations.
	/// </summary>
	[Editor( typeof(Infragistics.Win.UltraWinGrid.BandsCollectionUITypeEditor), typeof(System.Drawing.Design.UITypeEditor) )]
	[TypeConverter(typeof(Infragistics.Win.UltraWinGrid.BandsCollectionConverter))]
	public class BandsSerializer : BandsCollection
	{
		/// <summary>
		/// The BandsSerializer collection should not be publicly used.
		/// Use the bands collection of the grid for setting the bands.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public BandsSerializer( Infragistics.Win.UltraWinGrid.UltraGridLayout layout )
            :
			base( layout )
		{
		}

		/// <summary>
		/// The BandsSerializer collection should not be publicly used.
		/// Use the bands collection of the grid for setting the bands.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public int Add( object obj )
		{
			if ( null == obj )
				throw new ArgumentNullException( Shared.SR.GetString("LE_ArgumentNullException_22" ) );

			if ( !(obj is UltraGridBand) )
				throw new ArgumentException( Shared.SR.GetString("LE_ArgumentException_23" ) ); 

			return base.InternalAdd( (UltraGridBand)obj );
		}
	}

	/// <summary>
	/// Band enumerator
	/// </summary>
	public class BandEnumerator : DisposableObjectEnumeratorBase
	{
		/// <summary>
		/// Constructor for band enumerator
		/// </summary>
		/// <param name="bands">Collection of bands to enumerate</param>
		public BandEnumerator( BandsCollection bands) : base( bands )
		{
		}
	
		#region Infragistics.Shared.DisposableObjectCollectionBase.Current

		/// <summary>
		/// Current
		/// </summary>
		public UltraGridBand Current
		{
			get
			{
				return (UltraGridBand)base.Current;
			}
		}

		#endregion // Infragistics.Shared.DisposableObjectCollectionBase.Current

	}

	/// <summary>
	/// UI type editor for the BandsCollection. Offers no editing UI.
	/// </summary>
	public sealed class BandsCollectionUITypeEditor : UITypeEditor
	{
		/// <summary>
		/// Returns the edit style of the editor.
		/// </summary>
		/// <param name="context">An ITypeDescriptorContext that provides a format context.</param>
		/// <returns>UITypeEditorEditStyle.None</returns>
		public override UITypeEditorEditStyle GetEditStyle( ITypeDescriptorContext context )
		{
			return UITypeEditorEditStyle.None;
		}
	}
}
