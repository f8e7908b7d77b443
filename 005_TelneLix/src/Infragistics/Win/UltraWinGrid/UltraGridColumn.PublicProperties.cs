using System;
using System.Runtime;
using System.Runtime.Serialization;
using System.Collections;
using System.ComponentModel;
using System.Collections.Generic;
using System.Drawing;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Diagnostics;

using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.Layout;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Represents a column displayed by the grid.
	/// </summary>
	/// <remarks>
	/// <para class="body">Each member of the UltraGridColumns collection represents the state of the column that will visually appear in the UltraWinGrid. As each column is added to the UltraGridColumns collection, the members of that collection can be used to change its appearance to suit a specific presentation.</para>
	/// </remarks>
	/// <seealso cref="UltraGridColumn.Band"/>
	/// <seealso cref="UltraGridColumn.Format"/> 
	/// <seealso cref="UltraGridColumn.Width"/>
	/// <seealso cref="UltraGridColumn.Level"/>
	/// <seealso cref="UltraGridColumn.Hidden"/>
	/// <seealso cref="UltraGridColumn.CellAppearance"/>
	/// <seealso cref="UltraGridColumn.CellActivation"/>
	/// <seealso cref="UltraGridColumn.Header"/>
	public partial class UltraGridColumn : KeyedSubObjectBase, ISerializable, IValueListsCollectionProvider, ILayoutChildItem, IEditType, Infragistics.Win.CalcEngine.IFormulaProviderEx, IProvideRowLayoutColumnInfo
	{
		// Appearance properties resolved when measuring text.
		private const AppearancePropFlags FontMeasurementPropFlags = (AppearancePropFlags)0x3E00008;

        /// <summary>
        /// Resets the <see cref="Hidden"/> property to its default value (false).
        /// </summary>
        [EditorBrowsable(  EditorBrowsableState.Advanced  )]
        public void ResetHidden( )
        {
            this.hidden = false;
            this.NotifyPropChange( PropertyIds.Hidden, null );
        }

        /// <summary>
        /// Returns/sets whether the column is hidden when in group by mode
        /// </summary>
		[LocalizedDescription("LD_AppearanceCache_P_HiddenWhenGroupBy")]
		[LocalizedCategory("LC_Display")]
        public DefaultableBoolean HiddenWhenGroupBy
        {
            get
            {
                return this.hiddenWhenGroupBy;
            }
            set
            {
                if ( value != this.hiddenWhenGroupBy )
                {
                    if (!Enum.IsDefined(typeof(Infragistics.Win.DefaultableBoolean), value))
                        throw new System.ComponentModel.InvalidEnumArgumentException("HiddenWhenGroupBy", (int)value, typeof(Infragistics.Win.DefaultableBoolean));

                    this.hiddenWhenGroupBy = value;
                    if ( null != this.Band )
                        this.Band.BumpFixedHeadersVerifyVersion();
                    this.NotifyPropChange(PropertyIds.HiddenWhenGroupBy, null);

                }
            }
        }

        /// <summary>
        /// Indicates if the property should be serialized.
        /// </summary>
        /// <returns>True if property should be persisted</returns>
        protected internal bool ShouldSerializeHiddenWhenGroupBy()
        {
            return this.hiddenWhenGroupBy != DefaultableBoolean.Default;
        }

        /// <summary>
        /// Resets the <see cref="HiddenWhenGroupBy"/> property to its default value.
        /// </summary>
        public void ResetHiddenWhenGroupBy()
        {
            this.HiddenWhenGroupBy = DefaultableBoolean.Default;
        }

		/// <summary>
		/// Returns a reference to the UltraGridColumn.Header object
		/// </summary>
		[ LocalizedDescription("LD_AppearanceCache_P_Header") ]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Content) ]
        [LocalizedCategory("LC_Default")]
		public ColumnHeader Header
		{
			get 
			{ 
				if ( this.header == null )
				{
					this.header  = new ColumnHeader( this );
					this.header.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.header; 
			}			
		}

		internal bool IsHeaderAllocated
		{
			get
			{
				return null != (object)this.header;
			}
		}	

		/// <summary>
		/// Indicates whether the header property should be persisted.
		/// </summary>
		/// <returns>Returns true if the property should be persisted.</returns>
		protected bool ShouldSerializeHeader( )
		{
			if ( this.header != null )
				return this.header.ShouldSerialize();
			else
				return false;
		}

		/// <summary>
		/// Resets the Header property to its default value (a reference to an empty Header object).
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetHeader( )
		{
			if ( this.header != null )
				this.header.Reset();
		}

		internal int CellWidthDefault
		{
			get
			{
				Size size = this.CellSizeDefault;
				return size.Width;
			}
		}

		internal Size CellSizeDefault
		{
			get
			{
				this.band.ValidateColumnCardFontCache( );

				Size ret = this.cachedCellSizeDefault;

				if ( ret.Width <= 0 || ret.Height <= 0 )
				{
					if ( null == this.Layout.Grid )
						return new Size( 100, 18 );

					// Base the bounds of the cell on the resolved cell font.
					//
					AppearanceData appData = new AppearanceData( );
					ResolveAppearanceContext context = new ResolveAppearanceContext( typeof( UltraGridCell ), FontMeasurementPropFlags );
                    context.IsCellOnly = true;                
					this.ResolveAppearance( ref appData, ref context );

					String testString = null;
					if ( this.DataType == typeof(String) )
						testString = "One sample string";
					else if ( this.DataType == typeof(System.DateTime) )
						// Not a real date, so that regional settings don't matter.
						testString = "23_23_2002";
					else if ( this.DataType == typeof( Boolean ) )
						testString = "false";
					else if ( this.DataType == typeof(int) || this.DataType == typeof(float) || this.DataType == typeof(uint) )
						testString = "3,456,789";
					else if ( this.DataType == typeof(long) || this.DataType == typeof(ulong) || 
						this.DataType == typeof(double) || this.DataType == typeof(decimal) )
						testString = "1,123,456,789";
					else if ( this.DataType == typeof(short) || this.DataType == typeof(ushort) )
						testString = "-13,456";
					else if ( this.DataType == typeof(byte) || this.DataType == typeof(sbyte) || this.DataType == typeof(char) )
						testString = "W";
					else if ( this.DataType == typeof(Guid) )
						testString = "{C0E65F47-F307-41d7-ADB3-04CA00C01F10}";
					else if ( typeof( System.Drawing.Color ) == this.DataType )
						testString = "(255, 255, 255)";
					else
						testString = "WWWg"; 

					int borderThickness = this.Layout.GetBorderThickness( this.band.BorderStyleCellResolved );

					ret = this.Layout.CalculateFontSize( ref appData, testString );
					int twiceOffset = 2 * ( borderThickness + this.band.CellPaddingResolved + this.band.CellSpacingResolved );
				
					ret.Width  = ret.Width  + twiceOffset;
					ret.Height = ret.Height + twiceOffset;

					// get the style of cell/column
					ColumnStyle style		= this.GetStyleResolved( null );

					switch ( style )
					{
						case ColumnStyle.EditButton:
						case ColumnStyle.DropDown:
						case ColumnStyle.DropDownList:
						case ColumnStyle.DropDownValidate:
						case ColumnStyle.DropDownCalendar:
							ret.Width = ret.Width + ( SystemInformation.VerticalScrollBarWidth + 3 );
							break;
					}

					// Constrain the width to the client area of the grid so that wide
					// columns don't give each row a horizontal scrollbar.
					//
					if ( null != this.Layout.Grid && this.Layout.Grid is UltraGrid &&
						null != this.Layout.Grid.ControlForGridDisplay && 
						this.Layout.Grid.ControlForGridDisplay.Created && this.Layout.Grid.ControlForGridDisplay.IsHandleCreated )
					{
						int extent = ret.Width;
						Rectangle rect = this.Layout.Grid.ControlForGridDisplayClientAreaRectangle;
						ret.Width = Math.Min( extent, rect.Width - 2 * this.Layout.GetBorderThickness( this.Layout.BorderStyleResolved ) );
					}

					this.cachedCellSizeDefault = ret;
				}

				if ( this.maxWidth > 0 && ret.Width > this.maxWidth )
				{
					ret.Width = this.maxWidth;
				}

				if ( this.minWidth > 0 && ret.Width < this.minWidth )
				{
					ret.Width = this.minWidth;
				}
				
				return ret;                
			}
		}

		/// <summary>
		/// Returns or sets the initial width of the column.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// <see cref="UltraGridColumn.Width"/> Indicates the initial width of the column when the grid is first loaded or a new content is loaded into a grid after it is already in the display.
		/// </para>
		/// <para class="note"><b>Note</b> After the layout manager is initialized, <see cref="UltraGridColumn.Width">Width</see> returns the width of the column as it is displayed. Thus, in the case where the width of the grid has not been explicitly set with the Width property of the <b>UltraWinGrid</b> (such as when the grid has a docked layout or an anchored layout), or with the COLWIDTH or GRIDWIDTH attributes when using a structured text file, the width value returned by <see cref="UltraGridColumn.Width">Width</see>, will be larger than the width value that was initially supplied. In the case of a grid that exceeds available width, the width value returned would be smaller.</para>
		/// <para class="note"><b>Note</b> If Width is not set or set to a non-positive value, the initial width of the column is calculated from its data type and header unless the column has other constraints such as <see cref="UltraGridBand.ColWidth"/>.</para>
		/// </remarks>
		/// <seealso cref="ResetWidth"/> <seealso cref="UltraGridColumn.Width"/>
		/// <exception cref="System.ArgumentOutOfRangeException">
		/// The value is negative.
		/// </exception>
		[LocalizedDescription("LD_AppearanceCache_P_Width")]
		[LocalizedCategory("LC_Appearance")]
		public int Width
		{
			get 
			{
				UltraGridBand band = this.Band;

                if ( null == band || !band.UseRowLayoutResolved )
                    if ( this.synchronizedWidth > 0 )
                        return this.synchronizedWidth;
              
				if ( this.width < 1 && null != this.band )
				{
                    
					if ( band.ColWidthResolved > 0 )
						return band.ColWidthResolved;

					int width = 0;

					if ( band.CardView || band.UseRowLayoutResolved && !band.AreColumnHeadersInSeparateLayoutArea ) 
					{
						// If zero, return the default column width which is based on column's
						// data type.
						width = this.CellWidthDefault;
					}
					else
					{
						Size size = this.CardLabelSize;
						width = Math.Max( size.Width + 4, this.CellWidthDefault );
					}

					if ( this.ContainsVisibleHeaderCheckBoxOnLeftOrRight )
					{
						Size checkBoxSize = Infragistics.Win.UIElementDrawParams.GetGlyphSize( GlyphType.CheckBox, this.Layout.UIElementInternal );
						width += checkBoxSize.Width + 3;
					}

					return width;
				}

				return width;
			}
			set
			{
				if ( value < 0 )
                    throw new ArgumentOutOfRangeException( 
                        SR.GetString( "LE_ArgumentOutOfRangeException_67" ), value, 
                        SR.GetString( "LE_ArgumentOutOfRangeException_310" ) );


				if ( this.IsChaptered )
				{
					// The width of a chapter column is ignored.
					return;
				}

				// If the Layout is allocated, the grid is initialized.
				// 
				if ( null != this.Band && null != this.Band.Layout )
				{
					this.SetWidth(value, false, true, true, true, true);
					return;
				}

				if (this.width != value)
				{
					this.width = value;
					this.NotifyPropChange( PropertyIds.Width, null );
					return;
				}
			}
		}

		/// <summary>
		/// Indicates whether the width property should be persisted.
		/// </summary>
		/// <returns>Returns true if the property should be persisted.</returns>
		protected bool ShouldSerializeWidth( )
		{
			return this.width > 0;
		}

		/// <summary>
		/// Resets the Width property to its default value (0).
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetWidth( )
		{
			if ( this.width != 0 )
			{
				this.width = 0;
                
                this.NotifyPropChange( PropertyIds.Width, null );
			}
		}

		/// <summary>
		/// [Getting]Returns the width of a column.
		/// </summary>
		/// <remarks>
		/// <para class="note"><b>Note:</b> Use this property only when UI is initialized (in bind event for the UltraWinGrid). If it is called before UI is being initialized, the grid will attempt to initialize the UI by creating the handle for the control itself and it may throw an exception.</para>
		/// </remarks>
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		[ System.ComponentModel.Browsable( false ) ]
		[ LocalizedDescription("LD_AppearanceCache_P_Extent") ]
		[ System.ComponentModel.EditorBrowsable( EditorBrowsableState.Never ) ]
		public int Extent
		{
			get 
			{ 
				return this.Width;
			}
		}

		private void VerifyCardLabelSizeCache( )
		{
			this.band.ValidateColumnCardFontCache( );

			bool haveValidSizeCache = null != this.Layout && this.verifiedColumnHeaderHeightVersionNumber == this.Layout.ColumnHeaderHeightVersionNumber;
			// reset cache version number
			this.verifiedColumnHeaderHeightVersionNumber = this.Layout.ColumnHeaderHeightVersionNumber;

			bool wrapHeaderTextInUse = this.Band != null && this.Band.WrapHeaderTextResolved;
            
			TextOrientationInfo textOrientation = this.Header.TextOrientationResolved;
			bool requiresTextWrapping = null != textOrientation && ! textOrientation.Equals( TextOrientationInfo.Horizontal );
			if ( ! requiresTextWrapping )
				requiresTextWrapping = wrapHeaderTextInUse;

			if ( !this.cachedCardLabelSize.IsEmpty && !requiresTextWrapping )
				return;

			// if it is a valid cache and text wrapping is required then
			// return
			if ( haveValidSizeCache && requiresTextWrapping )
				return;

			if ( null == this.Layout.Grid )
				return;

			AppearanceData appData = new AppearanceData();
			
			this.Header.ResolveAppearance( ref appData, FontMeasurementPropFlags );

			// ReMap Hdr string to ""
			string headerStr = this.Header.Caption;
			if ( headerStr == null || headerStr.Length < 1 )
				headerStr = "Wg";

			HeaderStyle headerStyle = this.Band.HeaderStyleResolved;

			if ( wrapHeaderTextInUse )
			{
				int wrapWidth;

				// If row layout is in use, then use the RowLayoutColumnInfo.CachedItemRectHeader
				// for the wrapWidth.
				//
				if ( this.Band.UseRowLayoutResolved )
				{
					Rectangle headerRect = this.RowLayoutColumnInfo.CachedItemRectHeader;

					if ( headerRect.Width > 0 )
						wrapWidth = headerRect.Width;
					else
						wrapWidth = this.Width;
				}
				else if ( this.Band.CardView )
				{
					wrapWidth = this.Band.CardLabelWidthResolvedHelper( true );
				}
				else
				{
					// Use what's set in the cached width.
					wrapWidth = this.synchronizedWidth;
					if ( wrapWidth < 1 )
					{
						if ( this.ShouldSerializeWidth() )
							wrapWidth = this.Width;
						else
							wrapWidth = this.MaxWidthActual;
					}

					if ( this.Band.RowSelectorHeaderStyleResolved == RowSelectorHeaderStyle.SeparateElement && wrapWidth > 0 )
					{
						wrapWidth = wrapWidth + this.Header.RowSelectorExtent;
					}
				}

				if ( wrapWidth > 0 )
				{
					wrapWidth -= this.WidthOfHeaderAdornments;
    
					if ( headerStyle == HeaderStyle.XPThemed )
						wrapWidth -= 6;
					else
						wrapWidth -= 2;
        
					if ( this.Layout.CanMergeAdjacentBorders( this.Band.BorderStyleHeaderResolved ) &&
						!this.Header.FirstItem )
						wrapWidth += 1;

					// Take into acccount if the header has sort indicator.
					// 
					if ( wrapWidth > 40 )
					{
						if ( this.SortIndicator == SortIndicator.Ascending
							|| this.SortIndicator == SortIndicator.Descending
							|| this.SortIndicator == SortIndicator.Disabled )
						{
							wrapWidth -= ( SortIndicatorUIElement.SORTIND_WIDTH );
							wrapWidth -= 2;
						}
					}
				}

				if ( wrapWidth > 0 )
					this.cachedCardLabelSize = this.Layout.CalculateFontSize( ref appData, headerStr, wrapWidth, this.Header.TextOrientationResolved );
				else
					this.cachedCardLabelSize = this.Layout.CalculateFontSize( ref appData, headerStr, this.Header.TextOrientationResolved );

				if ( ! haveValidSizeCache )
				{
					// reset cache version number
					if ( null != this.Layout )
						this.verifiedColumnHeaderHeightVersionNumber = this.Layout.ColumnHeaderHeightVersionNumber;
				}
			}
			else
				
				this.cachedCardLabelSize = this.Layout.CalculateFontSize( ref appData, headerStr, this.Header.TextOrientationResolved );

			if ( headerStyle == HeaderStyle.XPThemed )
				this.cachedCardLabelSize.Width += 7;
            
			this.cachedCardLabelSize.Height += ( 2 * this.Band.HeaderBorderThickness );
			this.cachedCardLabelSize.Width += SortIndicatorUIElement.SORTIND_WIDTH;
            if ( this.ContainsVisibleHeaderCheckBoxOnLeftOrRight)
            {
				Size checkBoxSize = Infragistics.Win.UIElementDrawParams.GetGlyphSize( GlyphType.CheckBox, this.Layout.UIElementInternal );
                this.cachedCardLabelSize.Width += ( checkBoxSize.Width + 3 );
            }
            else if(this.band.ContainsColumnWithVisibleHeaderCheckBoxOnTopOrBottom)
            {
				Size checkBoxSize = Infragistics.Win.UIElementDrawParams.GetGlyphSize( GlyphType.CheckBox, this.Layout.UIElementInternal );
				this.cachedCardLabelSize.Height += ( checkBoxSize.Height + 3 );
            }

			// Dirty the row layout cache if the height of the header changes.
			// 
			if ( this.cachedCardLabelSize_Prev.Height != this.cachedCardLabelSize.Height
				&& null != this.Layout )
			{
				if ( wrapHeaderTextInUse )
					this.Band.DirtyRowLayoutCachedInfo( );

				this.Layout.DirtyGridElement( true );
			}

			this.cachedCardLabelSize_Prev = this.cachedCardLabelSize;
		}

		private int WidthOfHeaderAdornments
		{
			get
			{
				int extent = 0;
				HeaderBase header = this.Header;
				if ( null != header )
				{
                    if (header.AllowSwapping)
						extent += 9;

					// Account for the filter drop down button
					if ( header.HasFilterIcons )
						extent += FilterDropDownButtonUIElement.FILTER_DROPDOWN_BUTTON_WIDTH;

					// Account for the width of the summaries button.
					if ( null != header && header.AllowRowSummaries )
						extent += RowSummariesButtonUIElement.ROW_SUMMARIES_BUTTON_WIDTH;

					// Factor in the width of the fixed header indicator.
					//
					if ( this.Band.UseFixedHeaders 
						&& FixedHeaderIndicator.None != header.FixedHeaderIndicatorResolved )
						extent += 11;
				}

				return extent;
			}
		}

		internal Size CardLabelSize
		{
			get
			{
				// Cache header label size
				this.VerifyCardLabelSizeCache();

				Size ret = this.cachedCardLabelSize;
				ret.Width += this.WidthOfHeaderAdornments;

				return ret;
			}
		}


		internal int CardCellHeight
		{
			get
			{
				// Cache header label size
				this.VerifyCardLabelSizeCache();

				int height;
				Size size = this.CellSizeDefault;
				height = size.Height;
				if ( this.Layout == null || !this.Band.UseRowLayoutResolved )
				{
					Size labelsize = this.CardLabelSize;
                    height = Math.Max(height, labelsize.Height);
				}
				return height;
			}
		}

		/// <summary>
		/// Indicates whether the cells in the column contain a list of additional bands.
		/// </summary>
		[ System.ComponentModel.Browsable (false) ]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool IsChaptered
		{
			get
			{
				return this.cachedIsChaptered;
			}
		}

		internal void InternalSetCachedIsChaptered( bool val )
		{
			this.cachedIsChaptered = val;
		}

		internal System.Windows.Forms.BindingManagerBase CreateChildBandBindingManagerHelper( out string newDataMember )
		{
			UltraGridBand band = this.Band;
			UltraGridLayout layout = null  == band ? null : band.Layout;

			if ( band.DataMember == null || band.DataMember.Length < 1 )
				newDataMember = this.propertyDescriptor.Name;
			else
				newDataMember = band.DataMember + "."  + this.propertyDescriptor.Name;

			System.Windows.Forms.BindingManagerBase retVal = null;

			try
			{
				if (retVal == null && band.BindingManager != null )
				{
					if ( this.propertyDescriptor.Name != band.Key || ! ( band.List is System.Windows.Forms.BindingSource ) )
					{
						retVal = layout.Grid.GetCurrencyManager( newDataMember );
					}
				}
			}
			catch ( Exception ex )
			{
				// Don't rethrow, rather let the grid handle the data error.
				if ( null != layout && null != layout.Grid )
					layout.Grid.InternalHandleDataError( SR.GetString( "DataError_CurrencyManagerRetrievalFailure" ), ex, true );
			}
            
			return retVal;
		}

		internal void InitPropertyDescriptor(PropertyDescriptor propertyDescriptor, UltraGridBand[] oldBands)
		{
			// A property descriptor that is not browsable makes the column hidden.
			//
			this.propertyDescriptor = propertyDescriptor;
			UltraGridLayout layout = this.Band == null ? null : this.Band.Layout;

			if ( this.propertyDescriptor != null && this.propertyDescriptor.Attributes != null 
				&& this.propertyDescriptor.Attributes.Contains( System.ComponentModel.BrowsableAttribute.No ) )
				this.hidden = true;

			if ( ! this.hidden && this.propertyDescriptor != null && ! this.propertyDescriptor.IsBrowsable )
				this.hidden = true;

			// if the the property descriptor is of a list or array type then this is a chapter

			if ( this.propertyDescriptor != null )
			{
				Type colType = this.propertyDescriptor.PropertyType;

				// Support for IList<T> and IEnumerable<T>
				// 
				bool implementsGenericIEnum = DataBindingUtils.ImplementsGenericIEnumerable( colType );

				this.cachedIsChaptered = ( typeof(System.Collections.IList).IsAssignableFrom(colType) || implementsGenericIEnum )
					&& ! typeof(System.Array).IsAssignableFrom(colType);
			}
			else
				this.cachedIsChaptered = false;

			// We only need to check for image cell values if the data type of the property
			// descriptor is object or an image.
			//
			this.shouldCheckForImageCellValue = true;
			if ( null != this.propertyDescriptor
				// Values of a ValuePropertyDescriptor could have been set on the grid rather
				// than the underlying source.
				//
				&& ! ( this.propertyDescriptor is ValuePropertyDescriptor ) )
			{
				Type colType = this.propertyDescriptor.PropertyType;
				if ( typeof(object) != colType && typeof(System.Drawing.Image) != colType  
					&& ! typeof(System.Drawing.Image).IsAssignableFrom( colType ) )
					this.shouldCheckForImageCellValue = false;
			}

			this.bound = true;

			// if this is a chapter column then create a band for this column in the
			// band collection of the layout with the specified property descriptor
			if ( this.IsChaptered )
			{
				// set the column data type for chapter column
				this.dataType = typeof(ChapteredColumnType);

                UltraGridBand childBand = null != layout ? layout.Bands.GetChildBand( this ) : null;

				int maxBandDepth = null != layout ? layout.MaxBandDepthEnforced : 100;
				
				if ( band.HierarchicalLevel < maxBandDepth - 1 )
				{
					// Create a new band for the child and set it's properties
					try
					{
						string newDataMember;
						System.Windows.Forms.BindingManagerBase newCurrencyManager = this.CreateChildBandBindingManagerHelper ( out newDataMember );

						UltraGridBand newBand = childBand;
						if ( null == newBand )
						{
							bool newBandAdded;
							newBand = layout.Bands.InternalAdd( this.Band, this, oldBands, out newBandAdded );
	
							// If the layout's new band load style is Hide then mark this
							// band as hidden.
							//
							if ( null != layout && NewBandLoadStyle.Hide == layout.NewBandLoadStyleInEffect && newBandAdded )
							{
								newBand.Hidden = true;
							}
						}
						
						newBand.InitListManager(newCurrencyManager, newDataMember, oldBands);
					}
					catch ( Exception ex )
					{
						// Don't rethrow, rather let the grid handle the data error.
						if ( layout != null && layout.Grid != null )
							layout.Grid.InternalHandleDataError( SR.GetString( "DataError_CurrencyManagerRetrievalFailure" ), ex, true );
					}
				}
			}
			else
			{
				// if this is not a chapter column then get it's data type
				this.dataType = this.propertyDescriptor.PropertyType;

        
				this.ClearFontCache();

				if ( null != this.Band )
					this.Band.DirtyRowLayoutCachedInfo( );

				this.DirtyDefaultEditor( );

				this.cachedDataColumn_lastPropDesc = null;
				this.cachedDataColumn = null;
			}
		}

        
        /// <summary>
        /// Returns the property descriptor the column is bound to.
        /// </summary>
        /// <seealso cref="Infragistics.Win.UltraWinGrid.UltraGridLayout.BeforeColumnListPopulate"/> <seealso cref="PropertyDescriptor"/>
		[System.ComponentModel.DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[System.ComponentModel.Browsable ( false )]
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public System.ComponentModel.PropertyDescriptor PropertyDescriptor
		{
			get
			{
				return this.propertyDescriptor;
			}
		}

		/// <summary>
		/// Indicates the level within the Header Layout at which the header is to be displayed. Level 0 is the highest level of the group headers, if used.
		/// </summary>
		[ LocalizedDescription("LD_AppearanceCache_P_Level") ]
		[ LocalizedCategory("LC_Appearance") ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public int Level
		{
			get
			{
				return this.level;
			}
			set
			{
				if (value < 0 || value >= this.Band.LevelCount)
                    throw new ArgumentOutOfRangeException( 
                        SR.GetString( "LE_ArgumentOutOfRangeException_69" ), value,
                        SR.GetString( "LE_ArgumentOutOfRangeException_311" ) );

				// Only change the level if the level value has changed and the number of levels is
				// greater than 1.
				//
				if (this.level != value && this.Band.LevelCount > 1)
				{
					this.InternalSetLevel(value, true);
				}
			}
		}

		/// <summary>
		/// Indicates whether the column is the first visible column on its level.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[System.ComponentModel.Browsable( false )]
		public bool IsFirstVisibleColumnOnLevel
		{
			get
			{
				if (this.FirstItemInLevel && this.Band.RowSelectorExtent > 0)
				{
					if (this.GroupResolved != null)
					{
						return this.GroupResolved.FirstItem;
					}
					else
					{
						return true;
					}
				}
				return false;
			}
		}

		/// <summary>
		/// [Getting] Returns the index of this column in the column collection
		/// </summary>
		/// <remarks>
		/// <p class="body">Index values are arbitrary. As the members of a collection change their position in an array, their index property is updated to reflect the new ordinal position.</p>
		/// </remarks>
		[LocalizedCategory("LC_Default")]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[MergableProperty (false)]
		[LocalizedDescription("LD_AppearanceCache_P_Index")]
		public int Index
		{
			get
			{
				try
				{
					if ( this.index >= 0 &&
						this.index < this.band.columns.Count &&
						this == this.band.columns[this.index] )
						return this.index;

				}
				catch { }
			
				this.index = this.band.Columns.IndexOf(this);
				
				return this.index;
			}
		}

		/// <summary>
		/// Returns or sets the format used to display cell values.
		/// </summary>
		/// <remarks>The format applies to numeric or date values, in addition to those which are specified by the property descriptor.</remarks>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_AppearanceCache_P_Format")]
		[Localizable( true )]
		public string Format 
		{
			get 
			{
				return this.format;
			}
			set 
			{
				if (this.format != value)
				{
					this.format = value;
					this.NotifyPropChange( PropertyIds.ColumnFormat );
				}
			}
		}

		/// <summary>
		/// Indicates whether the format property should be persisted.
		/// </summary>
		/// <returns>Returns true if a format has been set.</returns>
		protected internal bool ShouldSerializeFormat()
		{
            return ( this.format != null );
		}

		/// <summary>
		/// Resets the Format property to its default value (a null reference).
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetFormat()
		{
			this.Format = null;
		}

		/// <summary>
		/// Returns or sets the culture specific display formatting to be used in conjunction with the Format property.
		/// </summary>
		/// <remarks>NumberFormatInfo or DateTimeFormatInfo objects can be stored in FormatInfo.</remarks>
        /// <seealso cref="Infragistics.Win.UltraWinGrid.UltraGridLayout.BeforeColumnListPopulate"/>
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		[ System.ComponentModel.Browsable( false ) ]
		public IFormatProvider FormatInfo
		{
			get 
			{
				return this.formatInfo;
			}
			set 
			{
				if (this.formatInfo != value)
				{
					this.formatInfo = value;
					// Clear the cached parsed mask.
					// 
					this.ClearCachedParsedMask( );

					this.NotifyPropChange( PropertyIds.ColumnFormat );
				}
			}
		}

		/// <summary>
		/// Indicates whether the column is read-only.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[System.ComponentModel.Browsable( false )]
		public bool IsReadOnly
		{
			get
			{

				if ( this.band.IsBoundListReadOnly && this.IsBound )
					return true;

				PropertyDescriptor descriptor = this.PropertyDescriptor;

				if ( this.IsBound )
				{
					if ( descriptor == null )
						return true;

					return descriptor.IsReadOnly ;
				}

				return false;
			}
		}

		/// <summary>
		/// Specifies or returns the group to which the column belongs.
		/// </summary>
		/// <remarks>
		/// Columns can belong to a group that may be used as headers for a group of columns.
		/// </remarks>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[ LocalizedDescription("LD_AppearanceCache_P_Group") ]
		[System.ComponentModel.Browsable( false ) ]
		public UltraGridGroup Group
		{
			get 
			{
				return this.group;
			}
			set 
			{
				if( value != this.Group )
				{
					this.SetGroup( value , - 1, this.level);
				}
			}
		}

		/// <summary>
		/// Returns the group in which the column will be displayed.
		/// </summary>
		/// <remarks>
		/// <para class="body">This property has the same value as the <see cref="UltraGridColumn.Group"/> property of the UltraGridColumn object unless a row layout is being used. Row layouts are done through the <see cref="UltraGridBand.RowLayoutStyle"/> property. With a column layout this property returns null; with a group layout it returns the parent group of the column's row layout info.</para>
		/// </remarks>
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		[ System.ComponentModel.Browsable( false ) ]
		public UltraGridGroup GroupResolved
		{
			get
			{
				if ( null == this.band )
					return null;
				
				switch ( this.band.RowLayoutStyle )
				{
					case RowLayoutStyle.None :
						return this.Group;
					case RowLayoutStyle.ColumnLayout :
						return null;
					case RowLayoutStyle.GroupLayout :
						return this.RowLayoutColumnInfo.ParentGroup;
					default:
						Debug.Assert( false, "Invalid RowLayoutStyle" );
						return null;
				}
			}
		}

		/// <summary>
		/// Indicates whether the column has been bound to a data source.
		/// </summary>
		/// <remarks>If the property is false, data binding does not apply to the column, regardless of which other properties are set.</remarks>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[System.ComponentModel.Browsable( false ) ]
		public bool IsBound
		{
			get 
			{
				return this.bound;
			}
		}

		/// <summary>
		/// Specifies the text string used to identify the collection member.
		/// </summary>
		/// <exception cref="NotSupportedException">When setting this property, a NotSupportedException is thrown if the Key is associated 
		/// with the PropertyDescriptor (indicating the data binding) and the column is in the DisplayLayout.</exception>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[MergableProperty (false)]
		[LocalizedCategory("LC_Default")]
		[LocalizedDescription("LD_AppearanceCache_P_Key")]
		public override string Key
		{
			get
			{
				// Always return the name of the underlying
				// PropertyDescriptor for bound columns.
				if ( this.IsBound && this.propertyDescriptor != null )
					return this.propertyDescriptor.Name;

				return base.Key;
			}
			set
			{
				if ( this.IsBound )
				{
					if ( this.band != null &&
						this.band.Layout != null &&
						this.Layout.Grid != null &&
						this.Layout.Grid.DataSource != null )
					{
						// In a display, print or export layout the key of a bound column can't be changed.
						//
						if (this.band.Layout.IsDisplayLayout || this.band.Layout.IsPrintLayout || this.band.Layout.IsExportLayout)
						{
							throw new NotSupportedException( SR.GetString( "LE_NotSupportedException_71" ) );
                
						}
					}
				}


				if ( this.Key.Equals( value ) == false )
				{
					this.FormulaHolder.RemoveReferenceFromCalcNetwork();
    			
					base.Key = value;

					this.FormulaHolder.AddReferenceToCalcNetwork();

					this.NotifyPropChange( PropertyIds.Key, null );
				}
			}
		}

		// Resets the Key so that it is equal to the propertyDescriptor.Name
		internal void InternalResetInternedKey()
		{
			this.ResetInternedKey();
		}

		/// <summary>
		/// Indicates whether the key property should be persisted.
		/// </summary>
		/// <returns>Returns true if the boolean should be persisted.</returns>
		public override bool ShouldSerializeKey()
		{
			// for bound columns always return false.
			if ( this.bound )
				return false;
    
			return this.Key.Length > 0;
		}

		/// <summary>
		/// Resets the Key property to its default value (an empty string)
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public override void ResetKey()
		{
			if ( ! this.IsBound )
				base.Key = string.Empty;
		}


		/// <summary>
		/// Returns or sets the activation for the cells in the column.
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_AppearanceCache_P_CellActivation")]
		public Activation CellActivation 
		{
			get
			{
				return this.activation;
			}
		
			set
			{
				if (this.activation != value)
				{
					if (!Enum.IsDefined(typeof(Activation), value))
                        throw new System.ComponentModel.InvalidEnumArgumentException("CellActivation", (int)value, typeof(Activation));

					this.activation = value;  
                    this.NotifyPropChange( PropertyIds.Activation, null );
				}
			}		
		}

		/// <summary>
		/// Indicates whether the cell activation property should be persisted.
		/// </summary>
		/// <returns>Returns true if the property should be persisted.</returns>
		protected bool ShouldSerializeCellActivation()
		{
			return this.activation != Activation.AllowEdit;
		}

		/// <summary>
		/// Resets the CellActivation property to its default value (Activation.AllowEdit).
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetCellActivation()
		{
			this.CellActivation = Activation.AllowEdit;
		}		

        /// <summary>
        /// Returns a pointer to the appearance object that controls the visual formatting of cells in the column
        /// </summary>      
        /// <remarks>
        /// <P>In order for this UltraWinGrid.AppearanceBase object to be set  be 
        /// sure that the <see cref="UltraWinGrid.AppearanceBase.BackColor">AppearanceStyle.BackColor</see> is set.  
        /// By default this property is an empty appearance structure with the transient properties set.</P>
        /// <P>Use the <see cref="UltraWinGrid.AppearanceBase.Reset">Appearance.Reset()</see> routine to remove all 
        /// of the properties in the UltraWinGrid.AppearanceBase object.</P>
        /// <seealso cref="UltraGridColumn.Header"/>
        /// </remarks>
		[LocalizedDescription("LD_AppearanceCache_P_CellAppearance")]
		[LocalizedCategory("LC_Appearance")]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Visible) ]
		public AppearanceBase CellAppearance
		{
			get
			{
				if ( this.cellAppearanceHolder == null )
				{
					this.cellAppearanceHolder = new AppearanceHolder();
					this.cellAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				if ( null != this.Layout )
					this.cellAppearanceHolder.Collection = this.Layout.Appearances;

					return this.cellAppearanceHolder.Appearance;
			}
			set
			{
				if ( this.cellAppearanceHolder == null ||
					!this.cellAppearanceHolder.HasAppearance ||
					value != this.cellAppearanceHolder.Appearance )
				{
					if ( this.cellAppearanceHolder == null )
					{
						this.cellAppearanceHolder = new AppearanceHolder();
						this.cellAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					if ( null != this.Layout )
						this.cellAppearanceHolder.Collection = this.Layout.Appearances;

					this.cellAppearanceHolder.Appearance = value;
                    this.NotifyPropChange( PropertyIds.CellAppearance );
				}
			}
		}
	}
}
