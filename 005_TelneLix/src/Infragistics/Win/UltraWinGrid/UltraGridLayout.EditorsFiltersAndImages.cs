using System;
using System.ComponentModel;
using System.Resources;
using System.Text;
using System.Drawing;
using System.Diagnostics;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;

namespace Infragistics.Win.UltraWinGrid
{
	public partial class UltraGridLayout : Infragistics.Shared.KeyedSubObjectBase, System.ICloneable, ISelectionStrategyProvider, System.Runtime.Serialization.ISerializable, Infragistics.Win.IImageListProvider, Infragistics.Win.ISupportPresets
    {
        private void OnMaskEditControlInvalidOperation( object sender, Infragistics.Win.UltraWinMaskedEdit.InvalidOperationEventArgs e )
        {
            // The embeddable editor that is using this control will take care of beeping when appropriate.
            e.Beep = false;
        }

        internal Infragistics.Win.EditorWithText EditorWithText
        {
            get
            {
                if ( null == this.editorWithText )
                    this.editorWithText = new Infragistics.Win.EditorWithText();

                return this.editorWithText;

            }
        }

		internal Infragistics.Win.ColorPickerEditor ColorPickerEditor
		{
			get
			{
				if ( null == this.colorPickerEditor )
					this.colorPickerEditor = new Infragistics.Win.ColorPickerEditor();

				return this.colorPickerEditor;

			}
		}

        internal Infragistics.Win.CheckEditor CheckEditorTriState
        {
            get
            {
                if ( null == this.checkEditorTriState )
                {
                    this.checkEditorTriState = new Infragistics.Win.CheckEditor();
                    this.checkEditorTriState.ThreeState = true;   
					this.checkEditorTriState.CheckAlign = ContentAlignment.MiddleCenter;
                }

                return this.checkEditorTriState;
            }
        }

        internal Infragistics.Win.EmbeddableImageRenderer ImageRenderer
        {
            get
            {
                if ( null == this.imageRenderer )
                {
                    this.imageRenderer = new Infragistics.Win.EmbeddableImageRenderer();
                    // Hide border
                    //
                    this.imageRenderer.DrawBorderShadow = false;
                }

                return this.imageRenderer;
            }
        }

        /// <summary>
        /// Returns a Infragistics.Win.EmbeddableImageRenderer that can be used to draw images in a group-by row.
        /// </summary>
        internal Infragistics.Win.EmbeddableImageRenderer GroupByRowImageRenderer
        {
            get
            {
                if ( null == this.groupByRowImageRenderer )
                {
                    this.groupByRowImageRenderer = new Infragistics.Win.EmbeddableImageRenderer();
                    // Hide border
                    //
                    this.groupByRowImageRenderer.DrawBorderShadow = false;
                }

                return this.groupByRowImageRenderer;
            }
        }

        internal Infragistics.Win.CheckEditor CheckEditor
        {
            get
            {
                if ( null == this.checkEditor )
                {
                    this.checkEditor = new Infragistics.Win.CheckEditor();
					this.checkEditor.CheckAlign = ContentAlignment.MiddleCenter;
                }

                return this.checkEditor;
            }
        }

        internal Infragistics.Win.DateTimeEditor DateTimeEditor
        {
            get
            {
                if (this.dateTimeEditor == null)
                {
                    this.dateTimeEditor = new Infragistics.Win.DateTimeEditor();

                    RemoveTabKeyActions(this.dateTimeEditor.KeyActionMappings);
                }

                return this.dateTimeEditor;
            }
        }
        
		internal Infragistics.Win.EmbeddableEditorBase GetFilterOperatorEditor( UltraGridColumn column )
        {
			if ( FilterOperatorLocation.AboveOperand == column.FilterOperatorLocationResolved )
			{
				if ( null == this.filterOperatorEditor_AboveOperand )
				{
					this.filterOperatorEditor_AboveOperand = new EditorWithCombo();
				}

				return this.filterOperatorEditor_AboveOperand;
			}
			else
			{
				if ( null == this.filterOperatorEditor_WithOperand )
				{
					EditorWithCombo editor = new EditorWithCombo();

					editor.ButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
					EditorButton editorButton = new EditorButton();
					editorButton.Width = 18;
					editor.ButtonsRight.Add( editorButton );

					this.filterOperatorEditor_WithOperand = editor;
				}

				return this.filterOperatorEditor_WithOperand;
			}
        }

		internal FilterComparisionOperator GetAssociatedFilterComparisionOperator(FilterOperatorDefaultValue filterOperatorDefaultValue )
		{
			this.InitFilterRowCache();

			for ( int i = 0; i < this.filterRowCache.Length; i += 6 )
			{
				if ( filterOperatorDefaultValue == (FilterOperatorDefaultValue)this.filterRowCache[ i + 2 ] )
					return (FilterComparisionOperator)this.filterRowCache[ i + 1 ];
			}

			Debug.Assert( false, string.Format("Couldn't find a match for off the supported FilterOperatorDefaultValue: {0}.",  filterOperatorDefaultValue) );

			return FilterComparisionOperator.Custom;
		}

		internal FilterOperatorDropDownItems GetAssociatedFilterDropDownItem( FilterComparisionOperator filterComparisionOperator )
		{
			this.InitFilterRowCache();

			for ( int i = 0; i < this.filterRowCache.Length; i += 6 )
			{
				if ( filterComparisionOperator == (FilterComparisionOperator)this.filterRowCache[ i + 1 ] )
					return ( FilterOperatorDropDownItems ) this.filterRowCache[ i + 0 ];
			}

			Debug.Assert( FilterComparisionOperator.Custom == filterComparisionOperator );

			return FilterOperatorDropDownItems.None;
		}

		internal FilterOperatorDropDownItems GetAssociatedFilterDropDownItem( FilterOperatorDefaultValue filterOperatorDefaultValue )
		{
			return this.GetAssociatedFilterDropDownItem( this.GetAssociatedFilterComparisionOperator( filterOperatorDefaultValue ) );
		}

		private Image GetFilterComparisonOperatorSymbolHelper(FilterComparisionOperator filterOperator, string symbol)
		{		
			// Make sure we dispose of the graphics object. GDI+ graphics object are limited and need to be 
			// disposed of immediately.
			//
			Graphics refGraphics  = null;
			Graphics bitmapGraphics = null;
			Font symbolFont = null;
			Image symbolIcon = null;

			Image returnValue = null;

			try
			{
                symbolIcon = GetImageFromResourse("Images.FilterOp_" + filterOperator.ToString() + ".png");

				if (symbolIcon != null)
				{
					// We need to account for the padding that will be applied elsewhere.
					if ( symbolIcon is Bitmap )
					{
						Image paddedIcon = GridUtils.AddPadding((Bitmap)symbolIcon, new Layout.Insets(1, 0, 0, 0 ), Color.Transparent );
						symbolIcon.Dispose();
						symbolIcon = paddedIcon;
					}
						
					returnValue = symbolIcon;
				}
				else
				{
					AppearanceData appData = new AppearanceData();
					// Use helper method to establish dimensioning so
					// that we can allow for custom images and fonts
					//
					Size size = this.CalculateFontSize( ref appData, symbol );
					Font font = FontDefault;

					symbolFont = appData.CreateFont(font);

					if ( null != symbolFont )
						font = symbolFont;

					refGraphics = this.GetCachedGraphics();

					Bitmap symbolBitmap = new Bitmap(size.Width, size.Height, refGraphics);


					Rectangle rect = new Rectangle(0, 0, symbolBitmap.Width, symbolBitmap.Height );

					bitmapGraphics = Graphics.FromImage( symbolBitmap );
					bitmapGraphics.FillRectangle( Brushes.Transparent, rect );

					bitmapGraphics.DrawString(symbol, font, Brushes.Black, (RectangleF)rect );

					symbolIcon = symbolBitmap;
					
					returnValue = symbolBitmap;
				}
			}
			finally
			{
				// Dispose of the graphics.
				//
				if ( null != refGraphics )
					this.ReleaseCachedGraphics( refGraphics );

				// Dispose of the graphics for the bitmap.
				//
				if ( null != bitmapGraphics )
					bitmapGraphics.Dispose();

				// Dispose of the font
				//
				if ( null != symbolFont )
					symbolFont.Dispose();
			}

			return returnValue;
		}

		internal string GetFilterComparisonOperatorName( FilterComparisionOperator filterComparisionOperator )
		{
			this.InitFilterRowCache();
			for ( int i = 0; i < this.filterRowCache.Length; i+=6 )
			{
				if ( filterComparisionOperator == (FilterComparisionOperator)this.filterRowCache[ i + 1 ] )
					return this.filterRowCache[ i + 3 ].ToString();
			}

			Debug.Assert(FilterComparisionOperator.Custom == filterComparisionOperator);

			return string.Empty;
		}

		internal void InitFilterRowCache()
		{
			if (null != this.filterRowCache)
				return;

			// Each row holds the drop down item, the comparison operator, the default operand value,
			// the resource key of the display text, the symbol and the symbol image.
			//
			this.filterRowCache = new object[] {
												   FilterOperatorDropDownItems.Equals,
												   null,
												   null,
												   "RowFilterDropDownEquals",
												   "=",
												   (Image)null,
												   
												   FilterOperatorDropDownItems.NotEquals,
												   null,
												   null,
												   "RowFilterDropDownNotEquals",
												   "!=",
												   (Image)null,

												   FilterOperatorDropDownItems.LessThan,
												   null,
												   null,
												   "RowFilterDropDownLessThan",
												   "<",
												   (Image)null,

												   FilterOperatorDropDownItems.LessThanOrEqualTo,
												   null,
												   null,
												   "RowFilterDropDownLessThanOrEqualTo",
												   "<=",
												   (Image)null,

												   FilterOperatorDropDownItems.GreaterThan,
												   null,
												   null,
												   "RowFilterDropDownGreaterThan",
												   ">",
												   (Image)null,

												   FilterOperatorDropDownItems.GreaterThanOrEqualTo,
												   null,
												   null,
												   "RowFilterDropDownGreaterThanOrEqualTo",
												   ">=",
												   (Image)null,

												   FilterOperatorDropDownItems.Like,
												   null,
												   null,
												   "RowFilterDropDownLike",
												   "L",
												   (Image)null,

												   FilterOperatorDropDownItems.Match,
												   null,
												   null,
												   "RowFilterDropDownMatch",
												   "M",
												   (Image)null,

												   FilterOperatorDropDownItems.StartsWith,
												   null,
												   null,
												   "RowFilterDropDown_Operator_StartsWith",
												   "T..",
												   (Image)null,

												   FilterOperatorDropDownItems.Contains,
												   null,
												   null,
												   "RowFilterDropDown_Operator_Contains",
												   "..T..",
												   (Image)null,

												   FilterOperatorDropDownItems.EndsWith,
												   null,
												   null,
												   "RowFilterDropDown_Operator_EndsWith",
												   "..T",
												   (Image)null,

												   FilterOperatorDropDownItems.DoesNotStartWith,
												   null,
												   null,
												   "RowFilterDropDown_Operator_DoesNotStartWith",
												   "!T..",
												   (Image)null,

												   FilterOperatorDropDownItems.DoesNotContain,
												   null,
												   null,
												   "RowFilterDropDown_Operator_DoesNotContain",
												   "!..T..",
												   (Image)null,

												   FilterOperatorDropDownItems.DoesNotEndWith,
												   null,
												   null,
												   "RowFilterDropDown_Operator_DoesNotEndWith",
												   "!..T",
												   (Image)null,

												   FilterOperatorDropDownItems.DoesNotMatch,
												   null,
												   null,
												   "RowFilterDropDown_Operator_DoesNotMatch",
												   "!M",
												   (Image)null,

												   FilterOperatorDropDownItems.NotLike,
												   null,
												   null,
												   "RowFilterDropDown_Operator_NotLike",
												   "!L",
												   (Image)null
											   };

			// Resolve the proper operator and operand values for a row.
			for ( int i = 0; i < this.filterRowCache.Length; i += 6 )
			{
				FilterOperatorDropDownItems filterOpDropDownItem = (FilterOperatorDropDownItems) this.filterRowCache[ i + 0 ];

				try
				{
					// retrieve the name of the FilterOperatorDropDownItem, which should match both the name of the 
					// FilterComparisonOperator AND the name of the FilterOperatorDefaultValue.
					//
					string filterOpName = filterOpDropDownItem.ToString();
					
					FilterComparisionOperator filterOperatorEnum = (FilterComparisionOperator) Enum.Parse( typeof(FilterComparisionOperator), filterOpName );
					this.filterRowCache[ i + 1 ] = filterOperatorEnum;
					
					FilterOperatorDefaultValue filterOperandEnum = (FilterOperatorDefaultValue) Enum.Parse( typeof(FilterOperatorDefaultValue), filterOpName );
					this.filterRowCache[ i + 2 ] = filterOperandEnum;
				}
				catch
				{
					continue;
				}
				
				string localizeeResourceKey = this.filterRowCache[ i + 3 ].ToString( );
				this.filterRowCache[ i + 3 ] = new LocalizedResourceGetter( localizeeResourceKey );
			}
        }

		internal void ClearFilterRowCache()
		{
			if (null != this.filterRowCache)
			{
				object[]			localCacheArray	= this.filterRowCache;
				this.filterRowCache						= null;
	
				for (int i = 0; i < localCacheArray.Length; i += 6)
				{
					if (localCacheArray[4+i] is Image)
						((Image)localCacheArray[4+i]).Dispose();
				}
			}


			if (null != this.filterClearButtonImageFromResource)
			{
				this.filterClearButtonImageFromResource.Dispose();
				this.filterClearButtonImageFromResource = null;
			}

			// Rather than keep a cached list onhand, just reset it so it'll
			// be reset later on
			this.InternalResetFilterOperatorsValueList();
		}

		#region NA 2008 Vol 3 - Grid Filter Row Operator Improvements

		// Rather than keep a cached list onhand, just reset it so it'll
		// be reset later on
		internal void InternalResetFilterOperatorsValueList()
		{
			if (this.filterOperatorValueListAll != null)
			{
				this.filterOperatorValueListAll.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.filterOperatorValueListAll.Dispose();
				this.filterOperatorValueListAll = null;
			}
		}

		internal void LoadFilterOperatorValueList(Infragistics.Win.ValueList valueList, FilterOperatorDropDownItems items)
		{
			valueList.ValueListItems.Clear();

			// Get the filter cache loaded so we have the operator/resource data
			this.InitFilterRowCache();

			if (this.filterOperatorValueListAll != null && valueList != this.filterOperatorValueListAll)
			{
				valueList.DisplayStyle = this.filterOperatorValueListAll.DisplayStyle;
				valueList.ScaleItemImage = this.filterOperatorValueListAll.ScaleItemImage;
				valueList.SortStyle = this.filterOperatorValueListAll.SortStyle;

				// Loop through the FilterComparisionOperator value list's items, adding the items with a
				// an associated FilterOperatorDropDownItems item that was included if any
				foreach (Infragistics.Win.ValueListItem valueListItem in this.filterOperatorValueListAll.ValueListItems)
				{
					// These have a FilterComparisionOperator value
					object filterOperatorValue = valueListItem.DataValue;

					if (filterOperatorValue is FilterComparisionOperator)
					{
						// Find the associated Filter Operator Item from the cache
						FilterOperatorDropDownItems operatorItem = this.GetAssociatedFilterDropDownItem((FilterComparisionOperator)filterOperatorValue);

						// Add if it's specified
						if ((operatorItem & items) != 0)
						{
							Infragistics.Win.ValueListItem item = new Infragistics.Win.ValueListItem();
							item.Appearance = valueListItem.Appearance;
							item.DataValue = valueListItem.DataValue;
							item.DisplayText = valueListItem.DisplayText;
							item.Tag = valueListItem.Tag;

							valueList.ValueListItems.Add(item);
						}
					}
				}
			}
			else
			{
				valueList.DisplayStyle = ValueListDisplayStyle.DisplayTextAndPicture;
				valueList.ScaleItemImage = ScaleImage.Never;

				object[] localCache = this.filterRowCache;

				for (int row = 0; row < localCache.Length; row += 6)
				{
					FilterOperatorDropDownItems filterOpDropDownItem = (FilterOperatorDropDownItems)localCache[row + 0];

					FilterComparisionOperator filterOperator = (FilterComparisionOperator)localCache[row + 1];

					if (filterOpDropDownItem == (filterOpDropDownItem & items))
					{
						string displayText = localCache[row+3].ToString();
						string symbol = localCache[row+4].ToString();
						Image image = (Image)localCache[row+5];

						// Create the symbol image on first use and keep it in the cache
						if (image == null)
						{
							image = this.GetFilterComparisonOperatorSymbolHelper(filterOperator, symbol);
							localCache[row + 5] = image;
						}

						Infragistics.Win.ValueListItem item = valueList.ValueListItems.Add(filterOperator, displayText);

						if (image != null)
							item.Appearance.Image = image;
					}
				}
			}
		}

		internal Infragistics.Win.ValueList FilterOperatorValueListAll
		{
			get
			{
				if (this.filterOperatorValueListAll == null)
				{
					this.filterOperatorValueListAll = new Infragistics.Win.ValueList();

					this.LoadFilterOperatorValueList(this.filterOperatorValueListAll, FilterOperatorDropDownItems.All);

					this.filterOperatorValueListAll.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.filterOperatorValueListAll;
			}
		}

		[LocalizedDescription("LD_UltraGridLayout_P_FilterOperatorsValueList")]
		[Browsable(false)]
		[LocalizedCategory("LC_Display")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Infragistics.Win.ValueList FilterOperatorsValueList
		{
			get
			{
				return this.FilterOperatorValueListAll;
			}
		}

		/// <summary>
		/// Resets the default filter operator value list containing all supported filter operators
		/// </summary>
		/// <seealso cref="FilterOperatorsValueList"/>
		public void ResetFilterOperatorsValueList()
		{
			this.InternalResetFilterOperatorsValueList();
		}

		#endregion //NA 2008 Vol 3 - Grid Filter Row Operator Improvements

		internal Infragistics.Win.EmbeddableEditorBase GetFilterOperandEditor( UltraGridColumn column )
		{
			FilterOperandStyle filterOperandStyle = column.FilterOperandStyleResolved;

			EmbeddableEditorBase editor = null;

			switch ( filterOperandStyle )
			{
				case FilterOperandStyle.Default:
				case FilterOperandStyle.FilterUIProvider:
				{
					IFilterUIProvider filterUIProvider = null == column.Band ? null : column.Band.FilterUIProviderResolved;

					if ( null != filterUIProvider )
					{
						EmbeddableEditorBase filterEditor = filterUIProvider.GetFilterCellEditor( column );

						if ( null != filterEditor )
						{
							editor = filterEditor;
							break;
						}
					}
					
					goto case FilterOperandStyle.None;
				}
				case FilterOperandStyle.None:
				case FilterOperandStyle.Disabled:
				case FilterOperandStyle.Edit:
				{
					if ( null == this.filterRowTextEditor )
						this.filterRowTextEditor = new Infragistics.Win.EditorWithText();

					editor = this.filterRowTextEditor;

					break;
				}
				case FilterOperandStyle.Combo:
				case FilterOperandStyle.DropDownList:
				{
					if ( null == this.filterRowComboEditor )
						this.filterRowComboEditor = new FilterOperandEditorWithCombo();

					editor = this.filterRowComboEditor;
					
					break;
				}
				case FilterOperandStyle.UseColumnEditor:
				{
					editor = column.Editor;
					break;
				}
				default:
				{
					goto case FilterOperandStyle.None;
				}
			}

			return editor;
		}

		#region MaxBandDepth

		/// <summary>
		/// Indicates the maximum allowed depth of band nesting for child bands.
		/// </summary>
		[LocalizedDescription("LD_UltraGridLayout_P_MaxBandDepth")]
		[LocalizedCategory("LC_Behavior")]
		public int MaxBandDepth
		{
			get
			{
				return this.maxBandDepth;
			}
			set
			{
				if ( this.maxBandDepth == value )
					return;

				if ( value < 1 || value > 100 )
					throw new ArgumentNullException( SR.GetString( "LE_ArgumentNullException_184" ), SR.GetString( "LE_ArgumentNullException_335" ) );

				this.maxBandDepth = value;
				
				this.NotifyPropChange( PropertyIds.MaxBandDepth );
			}
		}

		/// <summary>
		/// Returns true if property is not default.
		/// </summary>
		/// <returns>True if property is not default.</returns>
		protected bool ShouldSerializeMaxBandDepth( )
		{
			return ( 100 != this.MaxBandDepth );
		}

		/// <summary>
		/// Resets property to its default value.
		/// </summary>
		public void ResetMaxBandDepth( )
		{
			this.MaxBandDepth = 100;
		}

		internal int MaxBandDepthEnforced
		{
			get
			{
				return this.maxBandDepthCurrentlyEnforced;
			}
		}

		#endregion // MaxBandDepth

		#region PriorityScrolling
		
		
		/// <summary>
		/// Returns or sets whether horizontal and vertical scrolling takes priority over row resizing/row splitter scrolling.
		/// </summary>
		/// <remarks>
		/// <para class="body">Normally the grid displays each group and 
		/// child band as a pair of splitter bars, with the upper one attached
		/// to the parent band and the lower one attached to the child band.
		/// (This allows the user to split a parent row or child row region into
		/// two parts.) The horizontal scrollbar appears between these two
		/// splitter bars. Setting this property to false (the default) allows
		/// the user to drag the scrollbar down to the lower splitter bar.
		/// Once this is done the lower splitter bar will no longer be visible
		/// and the user will be unable to drag scrollbar back up to the
		/// upper splitter bar. Setting this property to true will prevent
		/// this situation. The scrollbar will always remain with the top
		/// splitter bar, immediately below the scrollable parent band rows.
		/// </para>
		/// <para class="body">See <see cref="SplitterStyle "/> for additional information.</para>
		/// </remarks>
		/// <seealso cref="SplitterStyle"/>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_DisplayLayoutTypeConverter_P_PriorityScrolling")]
		public bool PriorityScrolling
		{
			get { return this.priorityScrolling; }
			set 
			{ 
				if ( value != this.priorityScrolling ) 
				{
					this.priorityScrolling = value; 

					this.SyncronizePriorityScrollingToScrollRegions();

					this.NotifyPropChange( PropertyIds.PriorityScrolling );
				}
			}
		}

		private void SyncronizePriorityScrollingToScrollRegions()
		{
			if ( null != this.rowScrollRegions )
			{
				for ( int i = 0; i < this.rowScrollRegions.Count; i++ )
				{
					ScrollRegionBase scrollRegion = this.rowScrollRegions[i];

					if ( null != scrollRegion && scrollRegion.HasScrollBarInfo )
						scrollRegion.ScrollBarInfo.PriorityScrolling = this.PriorityScrolling;
				}
			}

			if ( null != this.colScrollRegions )
			{
				for ( int i = 0; i < this.colScrollRegions.Count; i++ )
				{
					ScrollRegionBase scrollRegion = this.colScrollRegions[i];

					if ( null != scrollRegion && scrollRegion.HasScrollBarInfo )
						scrollRegion.ScrollBarInfo.PriorityScrolling = this.PriorityScrolling;
				}
			}
		}

		/// <summary>
		/// Indicates whether property value is not default.
		/// </summary>
		/// <returns>True if property value is not default.</returns>
		protected bool ShouldSerializePriorityScrolling()
		{
			return this.priorityScrolling;
		}

		/// <summary>
		/// Resets PriorityScrolling to its default value
		/// </summary>
		public void ResetPriorityScrolling()
		{
			this.PriorityScrolling = false;
		}

		#endregion // PriorityScrolling

		#region FilterDropDownButtonImage

		/// <summary>
		/// Returns or sets the image displayed in the filter dropdown button.
		/// </summary>
        /// <remarks>
        /// <para class="body">This image is displayed in the filter dropdow button of a specific row header or column header that specifies a custom filter. This property is ignored if a custom theme is applied and a non 24-bit color depth is used.</para>
        /// <para class="body">UltraWinGrid uses the text color of the FilterDropDownButtonImage as the basis for determining the active color of the FilterDropDownButtonImage. If the FilterDropDownButtonImage is a bitmap that does not contain any colors with RGB values equal to 120, 220, or 240 and no FilterDropDownButtonImageActive is specified, then the text color of the FilterDropDownButtonImage will not change when it is clicked. However, if the active color is also not specified, then it will change to Blue, or 0x0000F0</para>
        /// <para class="body">For more info, see the Remarks for the FilterDropDownButtonImageActive property.</para>
        /// </remarks>
        /// <seealso cref="UltraGridLayout.FilterDropDownButtonImageActive"/>
		[LocalizedDescription("LDR_FilterDropDownButtonImage")]
		[ LocalizedCategory("LC_Appearance") ]
		public System.Drawing.Image FilterDropDownButtonImage
		{
			get
			{
				return (Image)StyleUtils.GetCachedPropertyVal(this, StyleUtils.CustomProperty.FilterDropDownButtonImage, this.filterDropDownButtonImage, null, this.FilterDropDownButtonImageFromResource );
			}

			set
			{
				if ( value != this.filterDropDownButtonImage )
				{
					// Assigning the default image clears the cached member so that it
					// is not serialized.
					UltraGrid grid = this.Grid as UltraGrid;
					if( grid != null && this.FilterDropDownButtonImageFromResource == value )
						this.filterDropDownButtonImage = null;
					else
						this.filterDropDownButtonImage = value;
					this.DirtyGridElement( false, true );
					StyleUtils.DirtyCachedPropertyVals(this);
					this.NotifyPropChange( PropertyIds.FilterDropDownButtonImage );
				}
			}
		}

		internal System.Drawing.Image FilterDropDownButtonImageFromResource
		{
			get
			{
				if ( null == this.filterDropDownButtonImageFromResource )
				{
                    this.filterDropDownButtonImageFromResource =
                        GetImageFromResourse("filter.bmp");
				}
				return this.filterDropDownButtonImageFromResource;
			}
		}

        #region NA 2008 Vol 3 - Have Image for Active state of Filter Dropdown Row Selector

        /// <summary>
        /// Returns or sets the image displayed in the filter dropdown button when it is active.
        /// </summary>
        /// <remarks>
        /// <para class="body">This image is displayed in the filter dropdown button of a specific row header or column header that specifies a custom filter. This property is ignored if a custom theme is applied and a non 24-bit color depth is used.</para>
        /// <para class="body">UltraWinGrid uses the text color of the FilterDropDownButtonImage as the basis for determining the active color of the FilterDropDownButtonImage. If the FilterDropDownButtonImage is a bitmap that does not contain any colors with RGB values equal to 120 or 220 and no FilterDropDownButtonImageActive is specified, then the text color of the FilterDropDownButtonImage will not change when it is clicked. However, if the active color is also not specified, then it will change to Blue, or 0x0000F0</para>
        /// <para class="body">If the FilterDropDownButtonImageActive is not specified, then all pixels of the default image with a value of (120,120,120), (220,220,220), and (240,240,240) will be replaced with blue, or (0,0,240).</para>
        /// <para class="body">If your FilterDropDownButtonImage is completely custom and not bitmap based, then you probably want to set the FilterDropDownButtonImageActive as well. This is a Bitmap that will be displayed instead of FilterDropDownButtonImage when the user clicks the button.</para>
        /// </remarks>
        /// <seealso cref="UltraGridLayout.FilterDropDownButtonImage"/>
        [LocalizedDescription("LDR_FilterDropDownButtonImageActive")]
        [LocalizedCategory("LC_Appearance")]
        public System.Drawing.Image FilterDropDownButtonImageActive
        {
            get
            {
                return (Image)StyleUtils.GetCachedPropertyVal(this, StyleUtils.CustomProperty.FilterDropDownButtonImageActive, this.filterDropDownButtonImageActive, null, this.FilterDropDownButtonImageFromResourceActive);
            }

            set
            {
                if (value != this.filterDropDownButtonImageActive)
                {
                    if (this.FilterDropDownButtonImageFromResourceActive == value)
                        this.filterDropDownButtonImageActive = null;
                    else
                        this.filterDropDownButtonImageActive = value;
                    this.DirtyGridElement(false, true);
                    StyleUtils.DirtyCachedPropertyVals(this);
                    this.NotifyPropChange(PropertyIds.FilterDropDownButtonImageActive);
                }
            }
        }

        internal System.Drawing.Image FilterDropDownButtonImageFromResourceActive
        {
            get
            {
                if (defaultActiveFilterDropDownButtonImage == null)
                {
                    Bitmap baseBitmap = this.FilterDropDownButtonImageFromResource as Bitmap;
                    if (baseBitmap != null)
                    {
                        Bitmap tempActiveBitmap = new Bitmap(baseBitmap);
                        //change the dark pixels to the specified color
                        for (int y = 0; y < baseBitmap.Height; y++)
                        {
                            for (int x = 0; x < baseBitmap.Width; x++)
                            {
                                Color curPixelColor = baseBitmap.GetPixel(x, y);
                                if (curPixelColor.R == 120 && curPixelColor.G == 120 && curPixelColor.B == 120 ||
                                    curPixelColor.R == 220 && curPixelColor.G == 220 && curPixelColor.B == 220 ||
                                    curPixelColor.R == 240 && curPixelColor.G == 240 && curPixelColor.B == 240)
                                {
                                    curPixelColor = Color.FromArgb(0, 0, 240);
                                    tempActiveBitmap.SetPixel(x, y, curPixelColor);
                                }
                            }
                        }
                        defaultActiveFilterDropDownButtonImage = tempActiveBitmap;
                    }
                }
                return this.defaultActiveFilterDropDownButtonImage;
            }
        }

        internal System.Drawing.Image FilterClearButtonImageFromResource
        {
            get
            {
                if (null == this.filterClearButtonImageFromResource)
                {
                    this.filterClearButtonImageFromResource = GetImageFromResourse("Images.FilterClearButton.png");
                }
                return this.filterClearButtonImageFromResource;
            }
        }

        #region NA 2008 Vol 3 - Grid Filter Row Operator Improvements

        internal System.Drawing.Image FilterRowSelectorImageFromResource
        {
            get
            {
                if (null == this.filterRowSelectorImageFromResource)
                {
                    this.filterRowSelectorImageFromResource = GetImageFromResourse("Images.Filter.png");
                }
                return this.filterRowSelectorImageFromResource;
            }
        }

        #endregion //NA 2008 Vol 3 - Grid Filter Row Operator Improvements

        #endregion // NA 2008 Vol 3 - Have Image for Active state of Filter Dropdown Row Selector

        internal System.Drawing.Image SummaryButtonImageFromResource
        {
            get
            {
                if (null == this.sigmaImageFromResource)
                {
                    this.sigmaImageFromResource = GetImageFromResourse("sigma.bmp");
                }
                return this.sigmaImageFromResource;
            }
        }

        /// <summary>
		/// Indicates whether FilterDropDownButtonImage image is not null.
		/// </summary>
		/// <returns>True if FilterDropDownButtonImage is not null.</returns>
		protected bool ShouldSerializeFilterDropDownButtonImage( )
		{
            System.Drawing.Image FilterDropDownButtonImage = this.filterDropDownButtonImage as System.Drawing.Image;
			return ( null != FilterDropDownButtonImage );
		}

		/// <summary>
		/// Resets FilterDropDownButtonImage to its default value.
		/// </summary>
		public void ResetFilterDropDownButtonImage( )
		{
			this.FilterDropDownButtonImage = null;
		}

        /// <summary>
        /// Indicates whether FilterDropDownButtonImageActive image is not null.
        /// </summary>
        /// <returns>True if FilterDropDownButtonImageActive is not null.</returns>
        protected bool ShouldSerializeFilterDropDownButtonImageActive()
        {
            System.Drawing.Image FilterDropDownButtonImageActive = this.filterDropDownButtonImageActive;
            return (null != FilterDropDownButtonImageActive);
        }

        /// <summary>
        /// Resets FilterDropDownButtonImageActive to its default value.
        /// </summary>
        public void ResetFilterDropDownButtonImageActive()
        {
            this.FilterDropDownButtonImageActive = null;
        }

		#endregion // FilterDropDownButtonImage

		#region SummaryButtonImage

		
		/// <summary>
		/// Returns or sets the image displayed in the summary button.
		/// </summary>
		[ LocalizedCategory("LC_Appearance") ]
		[ LocalizedDescription("LDR_SummaryButtonImage") ]
		public System.Drawing.Image SummaryButtonImage
		{
			get
			{
				return (Image)StyleUtils.GetCachedPropertyVal(this, StyleUtils.CustomProperty.SummaryButtonImage, this.sigmaImage, null, this.SummaryButtonImageFromResource );
			}

			set
			{
				if ( value != this.sigmaImage )
				{
					// Assigning the default image clears the cached member so that it
					// is not serialized.
					if( this.SummaryButtonImageFromResource == value )
						this.sigmaImage = null;
					else
						this.sigmaImage = value;
					
					this.DirtyGridElement( false, true );
					StyleUtils.DirtyCachedPropertyVals(this);
					this.NotifyPropChange( PropertyIds.SummaryButtonImage );
				}
			}
		}

		/// <summary>
		/// Indicates whether SummaryButtonImage image is not null.
		/// </summary>
		/// <returns>True if SummaryButtonImage is not null.</returns>
		protected bool ShouldSerializeSummaryButtonImage( )
		{
            System.Drawing.Image SummaryButtonImage = this.sigmaImage;
			return ( null != SummaryButtonImage );
		}

		/// <summary>
		/// Resets ShouldSerializeSummaryButtonImage to its default value.
		/// </summary>
		public void ResetSummaryButtonImage( )
		{
			this.SummaryButtonImage = null;
		}

		#endregion // SummaryButtonImage

		#region CardExpansionImage

        /// <summary>
        /// Returns the default image for when a card is collapsed.
        /// </summary>
        /// <remarks>
        /// <para class="body">This image is used for the expansion indicator of UltraGridCardView when in Normal mode.</para>
        /// </remarks>
		internal System.Drawing.Image CardExpansionImage
		{
			get
			{
				if ( null == this.cardExpansionImage )
					this.cardExpansionImage = GetImageFromResourse( "cardcompress.bmp" );

                return (Image)StyleUtils.GetCachedPropertyVal(this,
                    StyleUtils.CustomProperty.CardCollapsedIndicatorImage,
                    null,   // Style and Control not supported with cardcompress.bmp
                    null,   // Appearance not supported right now
                    this.cardExpansionImage);
			}
		}

		internal System.Drawing.Image CardExpansionImageInverse
		{
			get
			{
				if ( null == this.cardExpansionImageInverse )
				{
					Image image = this.CardExpansionImage;

					if ( null != image )
					{
						Bitmap bitmap = new Bitmap( image );

						bitmap.RotateFlip( RotateFlipType.Rotate180FlipNone );

						this.cardExpansionImageInverse = bitmap;
					}

				}
                return (Image)StyleUtils.GetCachedPropertyVal(this,
                    StyleUtils.CustomProperty.CardExpandedIndicatorImage,
                    null,   // Style and Control not supported with cardcompress.bmp
                    null,   // Appearance not supported right now
                    this.cardExpansionImageInverse);
			}
		}

		#endregion // CardExpansionImage

		#region UseOsThemes
		internal bool ThemesBeingUsed
		{
			get
			{
				return this.Grid != null &&
					this.Grid.UseOsThemesResolved &&
					XPThemes.ThemesSupported && 
					XPThemes.IsThemeActive &&
					XPThemes.AppControlsThemeThemed;
			}
		}
		#endregion //UseOsThemes

		#region Refresh Methods
		/// <summary>
		/// Updates the grid to reflect any changes in the filters.
		/// </summary>
		/// <remarks>
		/// <para class="body">Calling the RefreshFilters method will cause UltraWinGrid to update any dynamic elements 
		/// used to indicate rows have been hidden by the Filter mechanism.</para>
		/// <para class="note"><b>Note:</b> For all internal cases, this method is automatically called as required by different operations. Calling it explicitly is an external efficiency.</para>
		/// </remarks>
		public void RefreshFilters()
		{
			// We should bump the version numbers so that the current row may be invalidated,
			// due to the fact that a filter or group-by could prevent the row from being 
			// located at its old pixel offset - but instead it may need to be moved upward.
			//
			this.BumpRowFiltersVersion();
			this.BumpScrollableRowCountVersion();
			this.DirtyGridElement( true );
		}

		/// <summary>
		/// Updates the grid to reflect any changes in any aspect of the summary configuration.
		/// </summary>
		/// <remarks>
		/// <para class="body">Calling the RefreshSummaries method will cause UltraWinGrid to update any summary information from the datasource. This may include
		/// RowCounts, Recalculation of the Sum, Min, Max or a user-defined summary function.</para>
		/// <para class="note"><b>Note:</b> For all internal cases, this method is automatically called as required by different operations. Calling it explicitly is an external efficiency.
		/// Deciding when to call this method may depend on the semantics of the Summary function. Calling should be optimized by your application, as it is an expensive operation noticeable by the user.</para>
		/// </remarks>
		public void RefreshSummaries()
		{
			this.BumpSummariesVersion();

			// Invalidate the element instead of re-positioning it
			// since we don't want other elements to go though layout
			// and whatnot
			//
			this.DirtyDataAreaElement( false, true, true );
		}
		#endregion //Refresh Methods

		#region CachedCellResolvedAppearance
		internal void ResolvedCachedCellAppearance( UltraGridRow row, UltraGridColumn column, ref Infragistics.Win.AppearanceData appData, ref Infragistics.Win.AppearancePropFlags flags, bool hotTrackingCell, bool hotTrackingRow ) 
		{
			if ( row == null )
				return;

			if ( AppearancePropFlags.AllRender != ( flags & AppearancePropFlags.AllRender ) )
				row.ResolveCellAppearance( column, ref appData, ref flags, false, false, ForceActive.None, false, hotTrackingCell, hotTrackingRow, false );
			else
			{
				if ( this.lastResolvedCellRow != row || this.lastResolvedCellColumn != column 
					|| this.lastResolvedHotTrackingRow != hotTrackingRow || this.lastResolvedHotTrackingCell != hotTrackingCell  
					)
				{
					this.lastResolvedCellFlags = AppearancePropFlags.AllRender;
					this.lastResolvedCellAppData = new Infragistics.Win.AppearanceData( );
						
					row.ResolveCellAppearance( column, ref this.lastResolvedCellAppData, ref this.lastResolvedCellFlags, false, false, ForceActive.None, false, hotTrackingCell, hotTrackingRow, false );

					this.lastResolvedCellColumn = column;
					this.lastResolvedCellRow    = row;
					this.lastResolvedHotTrackingRow = hotTrackingRow;
					this.lastResolvedHotTrackingCell = hotTrackingCell;
				}
				
				if ( AppearancePropFlags.AllRender == flags )
				{
					appData = this.lastResolvedCellAppData;
					flags &= this.lastResolvedCellFlags;
				}
				else
					Infragistics.Win.AppearanceData.Merge( ref appData, ref this.lastResolvedCellAppData, ref flags );
			}
		}

		internal void DirtyCachedCellAppearanceData( ) 
		{
			this.lastResolvedCellRow = null;
			this.lastResolvedCellColumn = null;
		}
		#endregion //CachedCellResolvedAppearance

		#region RetainRowPropertyCategories

		internal RowPropertyCategories RetainRowPropertyCategories
		{
			get{ return this.retainRowPropertyCategories;  }
			set{ this.retainRowPropertyCategories = value; }
		}

		#endregion //RetainRowPropertyCategories

		#region ForceSerialization
		[ DefaultValue( false ) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		[ Browsable( false ) ]
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public bool ForceSerialization
		{
			get 
			{
				//if we're in DesignMode
				if (  null != this.Grid && this.Grid.DesignMode && this.IsDisplayLayout )
				{
					System.ComponentModel.InheritanceAttribute inheritanceAttribute = Infragistics.Win.Utilities.GetInheritanceAttribute(this.Grid);

					//and we are inherited..
					if( null != inheritanceAttribute && inheritanceAttribute.InheritanceLevel == System.ComponentModel.InheritanceLevel.Inherited )
						return ! this.ShouldSerialize();

				}

				return false;
			}
			set
			{
			}
		}

		#endregion // ForceSerialization        

		#region RowLayoutVersion
		internal int RowLayoutVersion
		{
			get { return this.rowLayoutVersion; }
		}

		internal void BumpRowLayoutVersion()
		{
			this.DirtyGridElement(true);

			// The vertical positioning of cells within a row could change as a result 
			// of a change in the height of the row or layout, so the calculation of the
			// regions depending on the rowcolscrollregions need to change.
			if (null != this.colScrollRegions)
				this.colScrollRegions.DirtyMetrics();
			
			this.rowLayoutVersion++;

			this.BumpGrandVerifyVersion( );
		}
		#endregion // RowLayoutVersion

		#region IsExportLayout
		/// <summary>
		/// Returns a value indicating whether this layout is being used for exporting.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool IsExportLayout
		{
			get { return this.isExportLayout; }
		}

		internal void InternalSetIsExportLayout(bool isExportLayout)
		{
			this.isExportLayout = isExportLayout;
		}
		#endregion IsExportLayout

        #region CellGoingIntoEditMode
        internal UltraGridCell CellGoingIntoEditMode
        {
            get { return this.cellGoingIntoEditMode; }
            set { this.cellGoingIntoEditMode = value; }
        } 
        #endregion //CellGoingIntoEditMode
    }
}
