#region Using directives

using System;
using System.ComponentModel;
using Microsoft.Win32;
using System.Windows.Forms;
using System.Drawing;

using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters;
using System.Runtime.Serialization.Formatters.Soap;
using Infragistics.Win.Layout;

using Infragistics.Win.AppStyling;
using Infragistics.Win.AppStyling.Definitions;

#endregion // Using directives

namespace Infragistics.Win.UltraWinGrid
{
    /// <summary>
    /// Represents a display layout in an <see cref="UltraGrid"/> control. 
    /// </summary>
    /// <remarks>
    /// <p class="body">One or more <see cref="UltraGridLayout"/> objects can determines how a grid will close the data returned from the data source. You can use multiple layouts to change the way your grid displays information.</p>
    /// <p class="body">The grid supports two levels of layouts: <b>Primary</b> and <b>Print</b>. The primary layout is used to display data on the grid's display area. The print layout represents how the data is displayed on the various pages of the printed output when the Print command is issued on the grid.</p>
    /// <p class="body">The print layout can be accessed using the <see cref="UltraGrid.PrintLayout"/> property. It is always possible to access the print layout irrespective of whether the print layout is enabled or not by using the <see cref="UltraGrid.PrintLayout"/> property.</p>
    /// <p class="body">The primary can be cloned using the <see cref="Clone()"/> method to create an additional layout.</p>
    /// <p class="body">Several layouts can be used to display a set of data. For example, one layout could be used to used to display all the columns sorted by one column and grouped by another, another layout could be used to show tabbed pages of the same record. You can set the <see cref="UltraGrid.DisplayLayout"/> property to switch between layouts. Values entered in cells will be the same no mater which layout they are displayed from.</p>
    /// </remarks>
    public partial class UltraGridLayout : KeyedSubObjectBase, ICloneable, ISelectionStrategyProvider,
		System.Runtime.Serialization.ISerializable,
		IImageListProvider, ISupportPresets
	{
        #region OnSubObjectPropChanged
		// When a subpart changes, it calls this to notify the listeners.
        // 
        protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
		{
            if ( propChange.Source == this.overrideObj )
            {
                OnOverrideChanged(propChange, null);

                this.NotifyPropChange(PropertyIds.Override, propChange);
                return ;
            }
			
            if ( propChange.Source == this.addNewBox )
            {
                bool dirtyGridElement = false;

                // Check which property changed before doing any work so we don't do unnecessary work.
                if (propChange.PropId is PropertyIds)
                {
                    switch ((PropertyIds)propChange.PropId)
                    {
                        case PropertyIds.AddNewBoxStyle:
                        case PropertyIds.Appearance:
                        case PropertyIds.ButtonAppearance:
                        case PropertyIds.Hidden:
                            dirtyGridElement = true;
                            break;
                    }

                    if (dirtyGridElement)
                    {
                        this.DirtyGridElement(true);
                    }
                    else
                    {
                        UIElement elem = this.GetUIElement(false);

                        if (elem != null)
                        {
                            elem = elem.GetDescendant(typeof(AddNewBoxUIElement));

                            if (elem != null)
                                elem.DirtyChildElements();
                        }
                    }
                }

                this.NotifyPropChange(PropertyIds.AddNewBox, propChange);
                return;
            }

            if (propChange.Source == this.groupByBox)
            {
                bool dirtyGridElement = false;

                // Check which property changed before doing any work so we don't do unnecessary work.
                if ( propChange.PropId is PropertyIds )
                {
                    switch ( (PropertyIds) propChange.PropId )
                    {
                        case PropertyIds.AddNewBoxStyle:
                        case PropertyIds.Appearance:
                        case PropertyIds.ButtonAppearance:
                        case PropertyIds.Hidden:
                        case PropertyIds.Prompt:
                        case PropertyIds.PromptAppearance:
                        case PropertyIds.PromptStyle:
                        case PropertyIds.GroupByBoxStyle:
                            dirtyGridElement = true;
                            break;
                    }

                    if (dirtyGridElement)
                    {
                        this.DirtyGridElement(true);
                    }
                    else
                    {
                        UIElement elem = this.GetUIElement(false);

                        if ( elem != null )
                        {
                            elem = elem.GetDescendant(typeof(GroupByBoxUIElement));

                            if ( elem != null )
                                elem.DirtyChildElements();
                        }
                    }
                }

                this.NotifyPropChange(PropertyIds.GroupByBox, propChange);
                return ;
            }
			
            if ( propChange.Source == this.bands )
			{
				this.NotifyPropChange( PropertyIds.Bands, propChange );
				return;
			}

            if ( propChange.Source == this.colScrollRegions )
            {
                this.NotifyPropChange( PropertyIds.ColScrollRegions, propChange );
                return;
            }
			
            if ( propChange.Source == this.rowScrollRegions )
            {
                this.NotifyPropChange( PropertyIds.RowScrollRegions, propChange );
                return;
            }

            if ( propChange.Source == this.valuelists )
            {
                this.NotifyPropChange( PropertyIds.ValueLists, propChange );
                return;
            }

            if ( propChange.Source == this.appearances )
            {
                this.NotifyPropChange( Infragistics.Win.AppearancePropIds.AppearancesCollection, propChange );
                return;
            }
			
            if ( propChange.Source == this.scrollbarLook )
            {
                this.NotifyPropChange( PropertyIds.ScrollBarLook, propChange );
                return;
            }
			
			if ( this.filterOperatorValueListAll == propChange.Source )
			{
				this.NotifyPropChange( PropertyIds.FilterOperatorsValueList, propChange );
				return;
			}

            if ( this.emptyRowSettings == propChange.Source )
            {
                this.BumpGrandVerifyVersion();
                this.BumpCellChildElementsCacheVersion();
                this.DirtyGridElement( true );

                this.NotifyPropChange( PropertyIds.EmptyRowSettings, propChange );
                return;					
            }

            if ( this.rowSelectorImages == propChange.Source )
            {
                this.DirtyGridElement( );
                this.NotifyPropChange( PropertyIds.RowSelectorImages, propChange );
                return;					
            }

            if ( null != this.appearanceHolders )
            {
                for ( int i = 0; i < appearanceHolders.Length; i++ )
                {
                    if ( null != this.appearanceHolders[i] && this.appearanceHolders[i].HasAppearance &&
                        propChange.Source == this.appearanceHolders[i].RootAppearance )
                    {
                        bool needToUpdateAll = ( null != propChange.FindPropId( Infragistics.Win.AppearancePropIds.BorderColor ) );
                        bool needToUpdateFont = ( null != propChange.FindPropId( Infragistics.Win.AppearancePropIds.FontData ) );
                        
                        // If the font size included an fractions, the cache row height was not being reset
                        // correctly.
                        // 
                        bool needToUpdateFontExt = true;
                        if ( null != propChange.FindPropId( Infragistics.Win.AppearancePropIds.FontSizeDelta ) ||
                            null != propChange.FindPropId( Infragistics.Win.AppearancePropIds.FontOrientation )  )
                        {
                        }
                        else
                        {
                            needToUpdateFontExt = false;
                        }

                        // Set the grid's back color to the appearance one.
                        // 
                        if ( 0 == i ) 
                        {
                            if ( Infragistics.Win.AppearancePropIds.BackColor == (Infragistics.Win.AppearancePropIds)propChange.PropId )
                                this.SynchGridBackColor();
                            
                            this.OnBaseFontChanged( );

                            if ( needToUpdateFont )
                                this.BumpCellChildElementsCacheVersion( );
                        }

                        if ( needToUpdateAll || needToUpdateFont || needToUpdateFontExt )
                            this.DirtyGridElement( true );
                        
                        this.cachedCaptionHeight = 0;						
                            
                        this.NotifyPropChange( AppearancePropIds[i], propChange );
                        return;
                    }
                }
            }
			
		}

        #endregion // OnSubObjectPropChanged

        #region OnObjectPropChanged

        // Dirties the cached property values when one of the properties that they
        // depend on changes.
        // 
        protected override void OnObjectPropChanged(PropChangeInfo propChange)
        {
            if ( null != propChange && propChange.PropId is PropertyIds)
            {
                switch ((PropertyIds)propChange.PropId)
                {
					case PropertyIds.BorderStyleCell:
					case PropertyIds.BorderStyleRow:
					case PropertyIds.HeaderStyle:
					case PropertyIds.RowSelectorStyle:
					case PropertyIds.UseFixedHeaders:
                    case PropertyIds.SupportThemes:
                    case PropertyIds.UseCustomTextRendering:
					case PropertyIds.RowSelectorHeaderStyle:
					case PropertyIds.ButtonStyle:
					case PropertyIds.CellPadding:
					case PropertyIds.CellSpacing:
						StyleUtils.DirtyCachedPropertyVals(this);
						break;
                }
            }

            base.OnObjectPropChanged( propChange );            
        }
        #endregion // OnObjectPropChanged

        #region ClearCachedCaptionHeight

        internal void ClearCachedCaptionHeight( )
        {
            this.cachedCaptionHeight = 0;
        }

        #endregion // ClearCachedCaptionHeight
		
		#region ICloneable Implementation

        /// <summary>
        /// Creates a new UltraGridLayout that is a copy of the current UltraGridLayout. 
        /// </summary>
        /// <returns>A new UltraGridLayout that is a copy of this UltraGridLayout</returns>
        /// <remarks>The Clone method copies all UltraGridLayout information including the bands and columns collections.</remarks>
        public UltraGridLayout Clone() // convenience method - shouldn't be necessary
		{
            return this.Clone( PropertyCategories.All );
        }

        /// <summary>
        /// Creates a new UltraGridLayout that is a copy of the current UltraGridLayout. 
        /// </summary>
        /// <param name="propertyCategories">The categories of properties to copy.</param>
        /// <returns>A new UltraGridLayout that is a copy of this UltraGridLayout</returns>
        /// <remarks>The Clone method copies all UltraGridLayout information including the bands and columns collections.</remarks>
        public UltraGridLayout Clone( PropertyCategories propertyCategories ) // convenience method - shouldn't be necessary
        {
            UltraGridLayout clonedLayout = new UltraGridLayout( );
            clonedLayout.InitializeFrom(this, propertyCategories);
            return clonedLayout;
        }

        /// <summary>
        /// Copies all UltraGridLayout information except the key from another UltraGridLayout. 
        /// </summary>
        /// <param name="source">The UltraGridLayout to copy from</param>
        /// <remarks>The CopyFrom method copies all UltraGridLayout information except the key, including the bands and columns collections.</remarks>
        public void CopyFrom(UltraGridLayout source) // convenience method - shouldn't be necessary
		{
            this.CopyFrom( source, PropertyCategories.All );
        }

        /// <summary>
        /// Copies all UltraGridLayout information except the key from another UltraGridLayout. 
        /// </summary>
        /// <param name="source">The UltraGridLayout to copy from</param>
        /// <param name="propertyCategories">The categories of properties to copy.</param>
        /// <remarks>The CopyFrom method copies all UltraGridLayout information except the key, including the bands and columns collections.</remarks>
        public void CopyFrom( UltraGridLayout source, PropertyCategories propertyCategories ) // convenience method - shouldn't be necessary
        {			
			string key = this.Key;
            if (source != null)
            {
                this.SuspendCalcManagerNotifications();
                this.initializingAllSubItems = true;
                try
                {
                    this.InitializeFrom(source, propertyCategories);
                }
                finally
                {
                    this.initializingAllSubItems = false;
                    this.ResumeCalcManagerNotifications();
                }
                this.Key = key;
            }
        }
        #endregion ICloneable Implementation

        #region ClipRectToParentControl

        internal void ClipToParent( ref System.Drawing.Rectangle rectToClip )
        {
            this.ClipToParent( ref rectToClip, false );
        }

        /// <summary>
        /// Clips the specified rectangle to the boundaries of grid's display region.
        /// </summary>
        /// <param name="rectToClip">Rectangle to clip in client area cooridnates.</param>
        /// <param name="clientCoords">Boolean to specify whether the rect to clip is in client coordinates.</param>
        internal void ClipToParent( ref System.Drawing.Rectangle rectToClip, bool clientCoords )
        {
            System.Drawing.Rectangle limits = this.Grid.ControlForGridDisplay.Bounds;
            
            if ( clientCoords )
            {
                Point controlLocation = this.Grid.ControlForGridDisplay.Location;
                
                limits.Offset( -controlLocation.X, -controlLocation.Y );
            }
                
            rectToClip = Rectangle.Intersect( limits, rectToClip );            
        }
		#endregion // ClipRectToParentControl

        #region SynchronizedColListsDirty

        internal bool SynchronizedColListsDirty
        {
            get { return this.synchronizedColListsDirty; }

            set
            {
                // If we are initializing layout then set the synchronized scroll region's 
                // dirty flag to true all the time. After initialize layout function is
                // done, it will synchronize the collections. 
                //
                if ( null != this.grid && this.grid.InInitializeLayout )
                {
                    this.synchronizedColListsDirty = true;
                    return;
                }

                if ( value == false || ( null != this.colScrollRegions &&
					!this.colScrollRegions.InitializingMetrics ) )
                    this.synchronizedColListsDirty = value;
            }
        }

        #endregion // SynchronizedColListsDirty

        #region InitializeColScrollRegionMetrics

        /// <summary>
        /// Returns the ColScrollRegions collection.
        /// </summary>
        /// <param name="initializeMetrics">Whether to initialize the metrics of the regions first.</param>
        /// <returns>The ColScrollRegions collection.</returns>
        internal ColScrollRegionsCollection GetColScrollRegions( bool initializeMetrics )
        {
            if ( initializeMetrics && null != this.grid &&
                this.grid.IsHandleCreated &&
                !this.grid.FirstDraw && !this.grid.InInitializeLayout )
            {
                this.ColScrollRegions.InitializeMetrics( );
            }

            return this.ColScrollRegions;			
        }

        #endregion // InitializeColScrollRegionMetrics

        #region ScrollableRowCountVersion

        internal int ScrollableRowCountVersion
        {
            get
            {
                return this.scrollableRowCountVersion;
            }
        }

        internal void BumpScrollableRowCountVersion( )
        {
            this.scrollableRowCountVersion++;
            this.BumpGrandVerifyVersion();
            this.DirtyGridElement( true );
        }

        #endregion // ScrollableRowCountVersion

        #region GetUIElement
        internal UIElement GetUIElement( bool verify )
        {
            return this.GetUIElement( verify, false );
        }

        /// <summary>
        /// Initializes the ultra grid ui element rect so that the main grid element's rect (layout.uielement.rect)
        /// is synched with the grid's own rect as returned by this.grid.ControlForGridDisplay.Size.
        /// </summary>
        internal void EnsureUIElementRectInitialized( )
        {
            UIElement elem = this.UIElementInternal;
            if ( null != elem )
            {
                if ( elem.Rect != new Rectangle( new Point( 0, 0 ), this.grid.ControlForGridDisplay.Size ) )
                    this.GetUIElement( true, true );
            }
        }

        internal UIElement GetUIElement( bool verify, bool forceInitializeRect )
        {
            UIElement	elem = this.UIElementInternal;
				
            if ( forceInitializeRect )
                this.InternalInitializeUltraGridUIElementRect( true );

            if (verify)
                elem.VerifyChildElements(true);
			
            return elem;
        }
        #endregion GetUIElement
        
        #region private UltraGridColScrollRegion ActiveColScrollRegion

        /// <summary>
        /// Returns the active colscrollregion.
        /// </summary>
        [ Browsable(false), 
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) 
        ]
		internal ColScrollRegion ActiveColScrollRegion
        {
            get
            {
                if ( null != this.grid )
                    return this.grid.ActiveColScrollRegion;
				
                ColScrollRegionsCollection regions = this.ColScrollRegions;
                if ( null == regions ) 
                    return null;
				
                if ( regions.Count < 1 ) 
                    return null;

                return regions.DefaultActiveRegion;
            }   
        }
        #endregion ActiveColScrollRegion
		
        #region private UltraGridRowScrollRegion ActiveRowScrollRegion

        /// <summary>
        /// Returns the active rowscrollregion.
        /// </summary>
        [ Browsable(false),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
        ]
        internal RowScrollRegion ActiveRowScrollRegion
        {
            get
            {
                if ( null != this.grid )
                    return this.grid.ActiveRowScrollRegion;
				
                RowScrollRegionsCollection regions = this.RowScrollRegions;
                if ( null == regions ) 
                    return null;
				
                if ( regions.Count < 1 ) 
                    return null;

                return regions.DefaultActiveRegion;
            }   
        }

        #endregion ActiveRowScrollRegion

        #region ValidateColRegionParam

        internal ColScrollRegion ValidateColRegionParam( ColScrollRegion colRegionParam )
        {
            ColScrollRegion colRegion = null;
			
            if ( null != colRegionParam )
            {
                colRegion = colRegionParam;
				
                if ( colRegion.Layout != this ) 
                    throw new System.InvalidOperationException( SR.GetString("LE_InvalidOperationException_175") );

                this.GetColScrollRegions( true );
            }
            else
            {			
                colRegion = this.GetActiveColScrollRegion( true );
            }

            if ( null == colRegion ) 
                throw new System.InvalidOperationException( SR.GetString("LE_InvalidOperationException_176") );
			
            return colRegion;
        }
        #endregion ValidateColRegionParam

        #region ValidateRowRegionParam

        internal RowScrollRegion ValidateRowRegionParam( RowScrollRegion rowScrollRegionParam )
        {
            RowScrollRegion rowScrollRegion = null;
			
            if ( null != rowScrollRegionParam )
            {
                rowScrollRegion = rowScrollRegionParam;
				
                if ( rowScrollRegion.Layout != this ) 
                    throw new System.ArgumentException( SR.GetString("LE_ArgumentException_177") );
            }
            else
            {			
                rowScrollRegion = this.grid.ActiveRowScrollRegion;
            }

            if ( null == rowScrollRegion ) 
                throw new System.InvalidOperationException( SR.GetString("LE_InvalidOperationException_178") );
			
            return rowScrollRegion;
        }
        #endregion ValidateRowRegionParam
		
        #region ScrollColIntoViewPending

        internal bool ScrollColIntoViewPending
        {
            get
            {
                return this.scrollColIntoViewPending;
            }
			
            set
            {
                this.scrollColIntoViewPending = value;
            }
        }

        #endregion ScrollColIntoViewPending

        #region CanMergeAdjacentBorders

        internal bool CanMergeAdjacentBorders( Infragistics.Win.UIElementBorderStyle borderStyle1, Infragistics.Win.UIElementBorderStyle borderStyle2 )
        {
            if ( this.CanMergeAdjacentBorders( borderStyle1 ) )
                return ( ( borderStyle1 == borderStyle2 ) || this.CanMergeAdjacentBorders( borderStyle2 ) );
				
            return false;
        }
        #endregion CanMergeAdjacentBorders

        #region CanMergeAdjacentBorders (single border)

        internal bool CanMergeAdjacentBorders( Infragistics.Win.UIElementBorderStyle borderStyle )
        {
            switch ( borderStyle )
            {
                case Infragistics.Win.UIElementBorderStyle.Solid:
                case Infragistics.Win.UIElementBorderStyle.Dashed:
                case Infragistics.Win.UIElementBorderStyle.Dotted:
                    return true;

                // The width is always 1 for none and solid, but the 3d values depend on the flat mode.
                case Infragistics.Win.UIElementBorderStyle.None:
                    return true;

                // When the flat mode is used, the border thickness of the 3D borders is only one pixel,
                // so they can be merged like the etched borders.
                case Infragistics.Win.UIElementBorderStyle.Raised:
                case Infragistics.Win.UIElementBorderStyle.RaisedSoft:
                case Infragistics.Win.UIElementBorderStyle.Inset:
                case Infragistics.Win.UIElementBorderStyle.InsetSoft:
                    if ( this.IsPrintLayout || this.grid != null && this.grid.UseFlatModeResolved )
                        return true;
                    break;
            }

            return false;
        }

        #endregion // CanMergeAdjacentBorders  

        #region GetButtonThickness

        internal int GetButtonThickness(Infragistics.Win.UIElementButtonStyle buttonStyle)
        {
            return 3;
        }
        #endregion GetButtonThickness

        #region GetBorderThickness

        internal int GetBorderThickness(Infragistics.Win.UIElementBorderStyle borderStyle)
        {
            switch ( borderStyle )
            {
                case Infragistics.Win.UIElementBorderStyle.Solid:
                    return 1;

                // When the flat mode is used, the border thickness of the etched and 3D borders 
                // should be only one pixel.
                case Infragistics.Win.UIElementBorderStyle.Etched:
                case Infragistics.Win.UIElementBorderStyle.Raised:
                case Infragistics.Win.UIElementBorderStyle.RaisedSoft:
                    if ( this.IsPrintLayout || this.grid != null && this.grid.UseFlatModeResolved )
                        return 1;
                    break;
            }

            return Infragistics.Win.DrawUtility.CalculateBorderWidths( borderStyle, System.Windows.Forms.Border3DSide.Left, this.grid != null && this.grid.UseFlatModeResolved ).Left;
        }

        #endregion // GetBorderThickness

        #region SizeOfImages

        /// <summary>
        /// Returns the size needed to display the images from imagelist or image property.
        /// </summary>
		[ Browsable(false),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
        ]
		internal System.Drawing.Size SizeOfImages
        {
            get
            {
                if ( null != this.grid ) 
                    return this.grid.GetSizeOfImages( );
				
                return new Size( 0, 0 );
            }
        }

        #endregion SizeOfImages

        #region RowScrollRange

        /// <summary>
        /// Returns the range of the row scroll
        /// </summary>
		internal int RowScrollRange
        {
            get
            {
                if ( null == this.Rows ) 
                    return 0;
				
                return this.Rows.ScrollCount;
            }
        }
        #endregion RowSCrollRange
		
        #region BandZero

        /// <summary>
        /// Returns the BandZero band. This is band with index 0.
        /// </summary>
		internal UltraGridBand BandZero
        {
            get
            {
                if ( null == this.SortedBands || this.sortedBands.Count <= 0)
                    return null;
				
                return this.sortedBands[0];
            }
        }
        #endregion BandZero

        #region GetActiveColScrollRegion

        /// <summary>
        /// gets the active col region. If there is no active region, returns
        /// the first region. initializeMetrics is a flag determining
        /// whether to call InitializeMetrics on the colScrollRegionsCollection.
        /// This needs to be done in certain cases because InitializeLayout
        /// will not be called on print.
        /// </summary>
		internal ColScrollRegion GetActiveColScrollRegion( bool initializeMetrics )
        {
            if ( null != this.grid )
                return this.grid.GetActiveColScrollRegion( initializeMetrics );
			
            ColScrollRegionsCollection regions = this.GetColScrollRegions( true );
            if ( null == regions ) 
                return null;
			
            if ( regions.Count < 1 ) 
                return null;

            return regions.DefaultActiveRegion;

        }
        #endregion GetActiveColScrollRegion

        #region GetRowAtScrollPos

        /// <summary>
        /// Returns the row at the specified scroll position.
        /// </summary>
		internal UltraGridRow GetRowAtScrollPos(int pos)
        {
            if ( null == this.Rows )
                return null;
			
            return this.Rows.GetRowAtScrollIndex( pos );
        }
        #endregion GetRowAtScrollPos

        #region MinRowHeight

        /// <summary>
        /// Returns the minimum row height.
        /// </summary>
		internal int MinRowHeight
        {
            get
            {
                // The same default as the one used for all bands.
                //
                int minRowHeight = 10;
                

                BandsCollection orderedBands = this.sortedBands;
                if ( orderedBands.Count > 0 )
                {
                    int index = 0;

                    // Intialize minRowHeight to the first band.
                    //
                    minRowHeight = orderedBands[index].GetMinRowHeight( );
                    index++;
                    
                    for (; index < orderedBands.Count; index++)
                    {
                        // Pick the minimum among those bands that are not hidden.
                        // 
                        if ( !orderedBands[ index ].HiddenResolved )
                            minRowHeight = Math.Min( minRowHeight, orderedBands[ index ].GetMinRowHeight( ) );
                    }
                }

                return minRowHeight;
            }
        }
        #endregion MinRowHeight

        #region FontDefault

        private System.Drawing.Font FontDefault
        {
            get
            {
                System.Drawing.Font fontDefault = null;
                
                if ( null != grid )
                    fontDefault = grid.Font;

                return fontDefault;
            }
        }

        #endregion FontDefault

        #region OnBaseFontChanged

        internal void OnBaseFontChanged( )
        {
            this.cachedFontHeight = 0;
            this.cachedBaseFontHeight = 0;

            // bump the ApproximateColumnWidth version.
            if ( null != bands )
                bands.OnBaseFontChanged( );
        }
        #endregion // OnBaseFontChanged

        #region DefaultFontHeight

        internal int DefaultFontHeight
        {
            get
            {
                if ( this.cachedFontHeight < 1 )
                {
					Infragistics.Win.AppearanceData appDataColumnAppearance = new Infragistics.Win.AppearanceData();
					Infragistics.Win.AppearancePropFlags columnFlags = Infragistics.Win.AppearancePropFlags.FontData;
					this.MergeLayoutAppearances(ref appDataColumnAppearance, ref columnFlags, 
						UltraGridLayout.LayoutAppearanceIndex.Default,
						StyleUtils.GetControlAreaRole(this), Infragistics.Win.AppStyling.RoleState.Normal);


                    this.cachedFontHeight = this.CalculateFontHeight(ref appDataColumnAppearance);
                }

                return this.cachedFontHeight;
            }
        }
        #endregion // DefaultFontHeight

        #region CalculateFontHeight

        internal int CalculateFontHeight( ref AppearanceData appData )
        {
            System.Drawing.Font font = this.FontDefault;

            if ( null == font )
                return SUMMARY_FOOTER_SHADE_AMOUNT;

            System.Drawing.Font newFont = null;

            // If appData.HasFontData is false, then we don't need to create the font. 
            // 
            if ( appData.HasFontData )
            {
                newFont = appData.CreateFont( font );
                if ( null != newFont )
                    font = newFont;
            }

            int fontHeight = this.CalculateFontHeight( font );

            if (null != newFont)
                newFont.Dispose();

            return fontHeight;
        }
        #endregion CalculateFontHeight

        #region CalculateFontSize
        internal System.Drawing.Size	CalculateFontSize( ref AppearanceData appData, string text )
        {
            return this.CalculateFontSize( ref appData, text, -1 );
        }

        // Added an overload that takes in the text orientation object.
        // 
        internal System.Drawing.Size	CalculateFontSize( ref AppearanceData appData, string text, TextOrientationInfo textOrientation )
        {
            return this.CalculateFontSize( ref appData, text, -1, textOrientation );
        }

        internal System.Drawing.Size	CalculateFontSize( ref AppearanceData appData, string text, int maxWidth )
        {
            return this.CalculateFontSize( ref appData, text, maxWidth, null );
        }

        internal System.Drawing.Size	CalculateFontSize( ref AppearanceData appData, string text, int maxWidth, TextOrientationInfo textOrientation )
        {
            System.Drawing.Font font = this.FontDefault;

            if ( null == font )
                return new Size( SUMMARY_FOOTER_SHADE_AMOUNT, SUMMARY_FOOTER_SHADE_AMOUNT );

            System.Drawing.Font newFont = null;

            // If appData.HasFontData is false, then we don't need to create the font. 
            // 
            if ( appData.HasFontData )
            {
                newFont = appData.CreateFont( font );
                if ( null != newFont )
                    font = newFont;
            }

            System.Drawing.Size size = this.CalculateFontSize( font, text, maxWidth, textOrientation );

            if (null != newFont)
                newFont.Dispose();

            return size;
        }

        #endregion CalculateFontSize

        #region CalculateFontHeight

        internal int	CalculateFontHeight( System.Drawing.Font font )
        {
            System.Drawing.Size size = this.CalculateFontSize( font, null );
			
            return size.Height;
        }

        #endregion CalculateFontHeight

        #region CalculateFontSize

        internal System.Drawing.Size CalculateFontSize( System.Drawing.Font font, string text )
        {
            return this.CalculateFontSize( font, text, -1 );
        }

        internal System.Drawing.Size CalculateFontSize( System.Drawing.Font font, string text, int maxWidth )
        {
            return this.CalculateFontSize( font, text, maxWidth, null );
        }

        // If maxWidth is greater than 0 and font is the default font, don't use the 
        // cached value. Pass in the max width to the measuring call.
        // 
        internal System.Drawing.Size CalculateFontSize( System.Drawing.Font font, string text, int maxWidth, TextOrientationInfo textOrientation )
        {
            System.Drawing.Font defFont = this.FontDefault;
            
            if ( text == null && this.cachedBaseFontHeight > 0 )
            {
                if ( font == defFont || font == null )
                    return new Size( 0, this.cachedBaseFontHeight );
            }
            if ( font == null )
                font = defFont;

            if ( null == font )
                return new Size( SUMMARY_FOOTER_SHADE_AMOUNT, SUMMARY_FOOTER_SHADE_AMOUNT );

            Graphics graphics = this.GetCachedGraphics( );

            Size size = this.MeasureString(graphics, ( text != null && text.Length > 0 ) ? text : "lWg", font, maxWidth, null, textOrientation);

            this.ReleaseCachedGraphics( graphics );

            // If we are measuring the default font height then cache it.
            // 
            if ( null == text && font == defFont )
                this.cachedBaseFontHeight = size.Height;

            return size;
        }
        #endregion CalculateFontSize

        #region MeasureString

        /// <summary>
        /// Determines the X,Y dimensions needed to display the specified text
        /// with the specified font.  (this function does NOT take runes into consideration)
        /// </summary>
        /// <param name="gr">The graphics context to be used for drawing.</param>
        /// <param name="text">The text to measure</param>
        /// <param name="font">The font used to display the text</param>
        /// <returns>The size needed to display the text.</returns>        
        internal System.Drawing.Size MeasureString( System.Drawing.Graphics gr, string text, System.Drawing.Font font )
        {
			return this.MeasureString( gr, text, font, 0 );
        }

        /// <summary>
        /// Determines the X,Y dimensions needed to display the specified text
        /// with the specified font while constrained by a maximum width.  (this function does NOT take runes into consideration)
        /// </summary>
        /// <param name="gr">The graphics context to be used for drawing.</param>
        /// <param name="text">The text to measure</param>
        /// <param name="font">The font used to display the text</param>
        /// <param name="maxWidth">The maximum width that the text can be displayed in.</param>
        /// <returns>The size needed to display the text.</returns>        
        internal System.Drawing.Size MeasureString( System.Drawing.Graphics gr, string text, System.Drawing.Font font, int maxWidth )
        {
			// The result is rounded up so that there is no rounding difference between the 
			// measured and the returned sizes.
            return Size.Ceiling(MeasureStringF(gr, text, font, maxWidth));
        }

        /// <summary>
        /// Determines the X,Y dimensions needed to display the specified text
        /// with the specified font using the specified formatting attributes.
        /// (this function does NOT take runes into consideration)
        /// </summary>
        /// <param name="gr">The graphics context to be used for drawing.</param>
        /// <param name="text">The text to measure</param>
        /// <param name="font">The font used to display the text</param>
        /// <param name="sf">Specifies the formatting attributes that will applied to the text bounds.</param>
        /// <returns>The size needed to display the text.</returns>
        internal System.Drawing.Size MeasureString( System.Drawing.Graphics gr, string text, System.Drawing.Font font, System.Drawing.StringFormat sf )
        {
            return this.MeasureString( gr, text, font, 0, sf );
        }

        /// <summary>
        /// Determines the X,Y dimensions needed to display the specified text
        /// with the specified font using the specified formatting attributes
        /// constrained by a mamimum width.  (this function does NOT take runes into consideration)
        /// </summary>
        /// <param name="gr">The graphics context to be used for drawing.</param>
        /// <param name="text">The text to measure</param>
        /// <param name="font">The font used to display the text</param>
        /// <param name="maxWidth">The maximum width that the text can be displayed in.</param>
        /// <param name="sf">Specifies the formatting attributes that will applied to the text bounds.</param>
        /// <returns>The size needed to display the text.</returns>
        internal System.Drawing.Size MeasureString( System.Drawing.Graphics gr, string text, System.Drawing.Font font, int maxWidth, System.Drawing.StringFormat sf )
        {
            // pass the maxWidth param to TextOrientationInfo
            return MeasureString( gr, text, font, maxWidth, sf, null );
        }

        // Added an overload that takes in the TextOrientationInfo.
        // 
		internal System.Drawing.Size MeasureString( System.Drawing.Graphics gr, 
            string text, System.Drawing.Font font, int maxWidth, System.Drawing.StringFormat sf, TextOrientationInfo textOrientation )
		{
            return Size.Ceiling(this.MeasureStringF(gr, text, font, maxWidth, sf, textOrientation));
        }

        internal System.Drawing.SizeF MeasureStringF( System.Drawing.Graphics gr, string text, System.Drawing.Font font )
        {
            return this.MeasureStringF( gr, text, font, 0 );
        }

        internal System.Drawing.SizeF MeasureStringF( System.Drawing.Graphics gr, string text, System.Drawing.Font font, int maxWidth )
        {
            // pass the maxWidth param to TextOrientationInfo
            return this.MeasureStringF( gr, text, font, maxWidth, null, null );
        }

        internal System.Drawing.SizeF MeasureStringF( System.Drawing.Graphics gr, string text, System.Drawing.Font font, System.Drawing.StringFormat sf )
        {
            return this.MeasureStringF( gr, text, font, 0, sf, null );
        }

        // Added an overload that takes in the TextOrientationInfo.
        // 
        internal System.Drawing.SizeF MeasureStringF( System.Drawing.Graphics gr, 
            string text, System.Drawing.Font font, int maxWidth, System.Drawing.StringFormat sf, TextOrientationInfo textOrientation )
        {
			GdiDrawStringFlags gdiDrawStringFlags = GdiDrawStringFlags.None;
			if ( this.IsPrintLayout )
				gdiDrawStringFlags |= GdiDrawStringFlags.IsPrinting;

			Infragistics.Win.TextRenderingMode textRenderingMode = this.grid.TextRenderingMode;
			if ( Infragistics.Win.TextRenderingMode.GDI == textRenderingMode )
				gdiDrawStringFlags |= GdiDrawStringFlags.GDI;
			else if ( Infragistics.Win.TextRenderingMode.GDIPlus == textRenderingMode )
				gdiDrawStringFlags |= GdiDrawStringFlags.GDIPlus;
            
            // Since zero can be a valid value we will set maxWidth to zero
            // if it is less than zero so that it can be tested for
            // zero inside of TextOrientationInfo
            System.Drawing.RectangleF bounds = new RectangleF( 0, 0, maxWidth, 0 );
            if ( maxWidth < 0 )
                bounds.Width = 0;

            Infragistics.Win.DrawStringParameters dsp = new Infragistics.Win.DrawStringParameters( gr, 
                text, font, null, bounds, sf, gdiDrawStringFlags, textOrientation );

            return Infragistics.Win.DrawUtility.MeasureString(ref dsp);
        }
		#endregion MeasureString

		#region ClientRect

		/// <summary>
		/// Returns the grid's client rectangle.
		/// </summary>
		internal System.Drawing.Rectangle ClientRect
		{
			get
			{
				if ( null == this.grid || !this.grid.Created || !this.grid.Visible )
					throw new System.InvalidOperationException( SR.GetString( "LE_InvalidOperationException_179" ) );
				
                return this.grid.GridClientAreaRectangle;
			}       
		}

		#endregion ClientRect

        #region Snaking _BTW_TESTING

        internal bool Snaking
        {
            get { return this.snaking; }

            set
            {
                if (this.snaking != value)
                {
                    this.snaking = value;
                }
            }
        }
        #endregion		

        #region TextControlPositionDirty

        // used by column headers when UseOSNonClientMetrics is set to true so
        // that the column headers in the GroupByRow area, can synchronize with
        // each other based on the items in the group's displayed header collections
        //
        internal bool TextControlPositionDirty
        {
            get { return this.textControlPositionDirty; }

            set { this.textControlPositionDirty = value; }
        }

        #endregion // TextControlPositionDirty

        #region DontUpdateWhenSelecting
        // We use this property to know if we should update the selected rows
        // collection every time our Rows collection gets updated.  In the case
        // of being in Group By Mode, we don't need to update everytime that 
        // happens because we will do the call when we apply the filters.
        //
        internal bool DontUpdateWhenSelecting
        {
            get
            {
                return this.dontUpdateWhenSelecting;
            }
            set
            {
                this.dontUpdateWhenSelecting = value;
            }
        }
        #endregion   

    }
}
