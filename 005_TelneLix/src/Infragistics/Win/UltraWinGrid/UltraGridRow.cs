#region Using directives

using Infragistics.Shared;
using Infragistics.Win;
using System;
using System.Diagnostics;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Security;
using System.Security.Permissions;
using System.Windows.Forms;

#endregion

namespace Infragistics.Win.UltraWinGrid
{
    #region UltraGridRow Class

	/// <summary>
	/// A representation of a row of cells in the UltraGrid control
	/// </summary>
    [StrongNameIdentityPermissionAttribute( SecurityAction.InheritanceDemand, PublicKey = "002400000480000094000000060200000024000052534131000400000100010001AFA6285B0AF5CDD03AA2B6FDAF33FC4759CF9CD9BCF8B778AE60B9FCF71FC8126B78DBF930519614013B7999297907DD9C00BCC487A14F4C6733FE9ADB96C053F005D7148F1666FCB882A0F9BA4307C85694B3322889DAB357AD5CEFD72CCC45E1B6973BDD2F15B2A300077B8D9DE30739200887C5407C8A68C90345CBC4F1" )]
	public partial class UltraGridRow : ActivateableGridItemBase, IUIElementTextProvider, IUIElementProvider, Infragistics.Shared.ISparseArrayMultiItem, Infragistics.Shared.ISparseArrayItem
    {
		#region Constants

		private const sbyte FILTERED_OUT = 0;
		private const sbyte FILTERED_IN = 1;
		private const sbyte FILTERS_NEVER_EVALUATED = -1;

		private const AppearancePropFlags DATA_ERROR_APPEARANCE_EXCLUDE_PROPS = (AppearancePropFlags)16832L;

		#endregion Constants

		#region Private Vars

        private UltraGridBand band = null;

		private System.Windows.Forms.AccessibleObject accessibilityObject = null;

		private System.Windows.Forms.AccessibleObject colHeadersAccessibilityObject = null;

        // the underlying object 
        //
        private object listObject = null;

        internal object listObject_ForComparison = null;

        private int lastVerifiedVersion = 0;

        // parent collection
        //
        private RowsCollection parentCollection = null;

        // collection of cell objects for ea col.
        // this is lazy-loaded
        //
        private CellsCollection cells = null;

		// collection of child row bands objects
		// this is lazy-loaded
		//
		internal ChildBandsCollection childBands = null;

        private int synchronizedRowHeightVersion = 0;
		private int rowSpacingBefore = -1;
		private int rowSpacingAfter = -1;

		private Activation activation;

		private Appearance appearance = null;

		private Appearance cellAppearance = null;

        // was the row explicity hidden?
        //
        private bool hidden = false;

        // did the row get deleted?
        //
        internal bool deleted = false;

		private bool autoPreviewHidden = false;

		private bool resizing = false;

        private bool dataChanged = false;

        internal bool dataChangedViaCalcManager = false;

		// is the row expanded or collapsed
		//
		private bool expanded = false;

		private int drawSequence;

		// Cache the height of cards
		//
		private int cachedCardHeight;

		// The display state of the expansion indicator.
		//
		private ShowExpansionIndicator	expansionIndicator;

        // Determines if the card is compressed (card view only)
        //
        bool isCardCompressed = true;

        private Infragistics.Win.DefaultableBoolean fixedHeight = Infragistics.Win.DefaultableBoolean.Default;

		private Appearance rowSelectorAppearance = null;

		private Appearance previewAppearance = null;

        private int cachedIndex = -1;

        internal bool inInitializeRowEvent = false;
        internal bool initializeRowEventFired = false;

        private bool synchronizing = false;

        private int rootHeight = 0;

        private bool isAutoSized = false;

        private bool isAddRow;

        // Indicates whether EndEdit has been called on the row.
        private bool endEditCalled;

        internal bool heightSetManually = false;

        internal object unsortedRows_SparseArrayOwnerData = null;

        internal object sortedRows_SparseArrayOwnerData = null;

        private string description = string.Empty;

        private string cardCaption = string.Empty;

        private sbyte cachedIsFilteredOut = -1;

        private RowReferenceBase calcReference = null;

        // Number of visible rows currently hosting this row.
        //
        private byte visibleRowCounter = 0;

        private Infragistics.Win.DefaultableBoolean allowFixing = Infragistics.Win.DefaultableBoolean.Default;

		private string toolTipText = null;

		private RowAutoSizeLayoutManagerHolder rowAutoSizeLayoutManagerHolder = null;

		// Indicates if the current template add row template needs to be closed after the 
		// ActionRowChanged event fires.
		// 
		internal bool forceTemplateCloseOnActionRowChanged;

		internal FixedRowStyle fixedResolvedLocationOverride;

		private UltraGridRowEditTemplate rowEditTemplate;

        #endregion Private Vars

		#region Constructor

        /// <summary>
		/// Initializes a new, unbound instance of an UltraGridRow.
		/// </summary>
		/// <param name="band">Band this row belongs to.</param>
        /// <param name="parentCollection">Parent row collection.</param>
        internal UltraGridRow( UltraGridBand band, RowsCollection parentCollection )
        {
            this.isAutoSized = false;

            if ( null == band )
                throw new System.ArgumentNullException( Shared.SR.GetString("LE_ArgumentNullException_225") );
            
            this.band = band;

            this.parentCollection = parentCollection;
        }

        #endregion Constructor

		#region InitRowsCollection

		internal void InitRowsCollection( RowsCollection parentCollection )
		{
			this.parentCollection = parentCollection;
		}

		#endregion InitRowsCollection

		#region Band

		/// <summary>
		/// Returns the band to which the row is bound.
		/// </summary>
		/// <remarks>
		/// <p class="body">You can use this property to return a reference to the UltraGridBand object to which the current row is bound. You typically use this property to return the data source object to which the row is bound, by accessing the Band object's ParentCollection property.</p>
		/// </remarks>
		public override UltraGridBand Band   
		{
			get { return this.band; }
		}

        #region BandInternal

        internal UltraGridBand BandInternal
        {
            get { return this.band; }
        }

        #endregion BandInternal
        
        #endregion Band

        #region Base class overrides

        #region PivotOnRowScrollRegion
        /// <summary>
        /// <see cref="ActivateableGridItemBase.PivotOnRowScrollRegion"/>
        /// </summary>
        internal override bool PivotOnRowScrollRegion
        {
            get { return true; }
        }
        #endregion PivotOnRowScrollRegion

        #region PivotOnColScrollRegion
        /// <summary>
        /// <see cref="ActivateableGridItemBase.PivotOnColScrollRegion"/>
        /// </summary>
        internal override bool PivotOnColScrollRegion
        {
            get { return false; }
        }
        #endregion PivotOnColScrollRegion

        #endregion Base class overrides

        #region IsStillValid

        /// <summary>
		/// Returns true if the row is still valid. If false is returned it means that the row
		/// is no longer part of the collection (i.e it was scrolled off due to scrollbuffers 
		/// like in unbound mode). If all rows get erased due to a sort or datasource change for 
		/// example neither rows of the new collection nor rows of the old collection returns true.
		/// </summary>
		/// <remarks>
		/// <p class="body">You can use this property to determine whether the row is still valid; if the property returns <b>False</b>, the row is no longer part of the collection. This happens, for example, if the row scrolled off due to scrollbuffers, or if rows were erased due to a sort or data source change.</p>
		/// </remarks>
		public virtual bool IsStillValid
		{
			get
			{
				// catch any exceptions so we will handle
				// properly when called from inside a paint
				//
				try 
				{
					if ( this.Disposed )
						return false;

					int rowIndex = -1;
					if ( null != this.ParentCollection )
						rowIndex = this.ParentCollection.GetRowIndex( this, true );

					if ( ( rowIndex < 0 && !this.IsTemplateAddRow && !this.IsFilterRow ) || this.IsDeleted )
						return false;

					UltraGridRow parentRow = this.ParentRow;

					if ( null != parentRow )
						return parentRow.IsStillValid;

					return parentCollection == this.Layout.Rows;
				}
				catch ( Exception )
				{
					return false;
				}
			}
		}
		#endregion IsStillValid

		#region IsCard

		/// <summary>
		/// Returns true if the row is displayed in CardView mode.
		/// </summary>
		/// <remarks>
		/// <p class="body">You can use this property to determine whether an UltraGridRow is displayed in card view mode. The IsCard property returns True if the Band object's UseRowLayout property is True and card view has been applied to the grid by setting the grid's <b>CardView</b> property to True.</p>
		/// </remarks>
		public virtual bool IsCard
		{
			get 
			{
				return null != this.band && this.band.CardView;
			}
		}

        internal bool IsCardStyleCompressed
        {
            get
            {
                if ( this.Band != null &&
                     this.IsCard &&
                     CardStyle.Compressed == this.Band.CardSettings.StyleResolved )
                    return true;

                return false;
            }
        }

        internal bool IsCardStyleVariableHeight
        {
            get
            {
                if ( this.IsCard && this.band.HasCardSettings )
                    return CardStyle.VariableHeight == this.band.CardSettings.StyleResolved;

                return false;
            }
        }

        /// <summary>
        /// Determines if the card is currently compressed.
        /// This property is only valid in Card View.
        /// </summary>
        public virtual bool IsCardCompressed
        {	
            get
            {
                UltraGridBand band = this.Band;

                if ( band != null &&
                     band.Layout != null &&
                     band.Layout.Grid.DesignMode )
                {
                    return false;
                }

                if (this.IsCard && this.IsCardStyleCompressed)
                    return this.isCardCompressed;
                
                return false;
            }
            set
            {
                if (this.isCardCompressed != value)
                {
                    // make sure any active cell is exited before changing the state
                    //
                    if ( this.Band != null &&
                         this.Band.Layout != null )
                    {
                        UltraGridCell cell = this.Band.Layout.ActiveCell;
                        if (cell != null && cell.IsInEditMode)
                        {
                            cell.ExitEditMode();

                            // if the cell is still in edit mode, cancel
                            // the change
                            //
                            if ( cell.IsInEditMode )
                                return;
                        }        
                    }

                    this.isCardCompressed = value;
                                        
                    // clear cached card height
                    //
                    this.cachedCardHeight = -1;

                    // force resize of grid
                    //
                    if ( this.Layout != null )
                        this.Layout.DirtyGridElement();

                    this.NotifyPropChange( PropertyIds.IsCardCompressed );
                }
	        }
        }

        #endregion IsCard

        #region ToggleCardCompressedState

        internal void ToggleCardCompressedState( bool selectCard )
        {

            UltraGrid grid = Band.Layout == null ? null : Band.Layout.Grid as UltraGrid;

            CardCompressedState oldState = this.IsCardCompressed ?
                CardCompressedState.Expanded : CardCompressedState.Compressed;

            if (grid != null)
            {
                BeforeCardCompressedStateChangedEventArgs args =
                    new BeforeCardCompressedStateChangedEventArgs(this, oldState);

                grid.FireEvent(GridEventIds.BeforeCardCompressedStateChanged, args);

                if (args.Cancel == true)
                    return;
            }

            this.IsCardCompressed = !this.IsCardCompressed;
            
            RowScrollRegion rsr = Band.Layout.ActiveRowScrollRegion;
            if (rsr != null)
                rsr.ScrollRowIntoView(this);

            // Select the card
            if ( selectCard )
            {
                ISelectionStrategyProvider provider = this.Band as ISelectionStrategyProvider;
                SelectionStrategyBase selectionStrategy = provider.SelectionStrategyRow;

                if ((grid != null) && (provider != null) && (selectionStrategy != null))
                {
                    if (selectionStrategy.IsSingleSelect || selectionStrategy.IsMultiSelect)
                    {
                        grid.InternalSelectItem(this, true, true);
                    }
                }
            }

            // Fire the AfterCardCompressedStateChanged event after we have done 
            // our own handling. 
            // 
            if (grid != null)
            {
                AfterCardCompressedStateChangedEventArgs args =
                    new AfterCardCompressedStateChangedEventArgs(this, oldState);

                grid.FireEvent(GridEventIds.AfterCardCompressedStateChanged, args);
            }
        }
        #endregion ToggleCardCompressedState

        #region AreAllAncestorsCurrentRows

		/// <summary>
		/// Returns true if all the ancestors of this row are current rows.
		/// </summary>
		internal bool AreAllAncestorsCurrentRows
		{
			get
			{	
				UltraGridRow parentRow = this.ParentRow;

				if ( null != parentRow && ! parentRow.AreAllAncestorsCurrentRows )
					return false;

				if ( this.IsGroupByRow )
					return true;

				System.Windows.Forms.BindingManagerBase bindingManager = this.BandInternal.BindingManager;
				if ( bindingManager != null)
					return bindingManager.Position == this.ListIndex;
				else
					return false;
			}
		}

        // ParentRow may return a group-by row. This returns the nearest
        // ancestor row that is not a group-by row.
        // 
        internal UltraGridRow FindActualAncestorRow
        {
            get
            {
                UltraGridRow parentRow = this.ParentRow;
                if ( parentRow is UltraGridGroupByRow )
                    return parentRow.FindActualAncestorRow;

                return parentRow;
            }
        }

		#endregion AreAllAncestorsCurrentRows

		#region InternalDecrementVerifiedVersion
		internal void InternalDecrementVerifiedVersion( )
		{
			this.lastVerifiedVersion--;
		}
		#endregion InternalDecrementVerifiedVersion

		#region InternalCachedListObject

		internal object InternalCachedListObject
		{
			get
			{
				return this.listObject;
			}
			set
			{
				this.listObject = value;
				this.listObject_ForComparison = RowsCollection.GetObjectForRowComparision( this.listObject );
			}
		}

		#endregion // InternalCachedListObject

		#region ListObject

        /// <summary>
		/// Returns the underlying object that the row represents.
		/// </summary>
		/// <remarks>
		/// <p class="body">Use this property to return a reference to the underlying object to which the row is bound. For example, if the grid is bound to an ADO.NET DataSet, you can use this property to return a DataRowView or DataRow object. </p>
		/// </remarks>
		public object ListObject
		{
			get
			{
				if ( null == this.listObject || 
					this.lastVerifiedVersion != this.parentCollection.VerifyVersion )
				{
					if ( null == this.band.BindingList )
					{

						// mark the cached object as invalid
						//
						this.listObject = null;
                        
						try
						{
							int rowIndex = this.ListIndex;

							if ( rowIndex < 0 )
								return null;

							object dataListObject = this.ParentCollection.Data_List[ rowIndex ];
							this.InternalCachedListObject = dataListObject;
							return dataListObject;
						}
						catch (Exception e)
						{
							// in case we are called from inside a paint
							//								
							if ( this.parentCollection != null
								&& this.IsStillValid )
								this.parentCollection.DirtyRows( );
							
							UltraGridLayout layout = this.Layout;

							if ( null != layout )
								layout.Grid.InternalHandleDataError( Shared.SR.GetString( "DataError_RowListObjectRetrieval" ), e, true );
						}

						return null;
					}
					else
					{
						try 
						{
							int rowIndex = this.ListIndex;

							if ( rowIndex < 0 )
								return null;

							System.Collections.IList resolvedDataList = this.parentCollection.ResolvedDataList;
							this.InternalCachedListObject = resolvedDataList[ rowIndex ];
							this.lastVerifiedVersion = this.parentCollection.VerifyVersion;
						}
						catch (Exception e)
						{
							// in case we are called from inside a paint
							//
							if ( this.parentCollection != null
								&& this.IsStillValid )
								this.parentCollection.DirtyRows( );

							UltraGridLayout layout = this.Layout;

							if ( null != layout )
								layout.Grid.InternalHandleDataError( Shared.SR.GetString( "DataError_RowListObjectRetrieval" ), e, true );
						}

					}
				}

                return this.listObject;
			}
		}

		#endregion ListObject

		#region ListIndex

		/// <summary>
		/// Returns the index of this list object as contained in the data source binding.
		/// </summary>
		/// <remarks>
		/// <p class="body">Use this property to determine whether the index of this list object as contained in the data source. This property is read-only at run-time.</p>
		/// </remarks>
		public int ListIndex
		{
			get 
			{
                return this.ParentCollection.UnSortedActualRows.IndexOf( this );
			}
		}

		#endregion // ListIndex

		#region GetUIElement

		/// <summary>
		/// Returns the UI element associated with this object by searching up the UI Element tree as far as necessary.
		/// </summary>
		public override Infragistics.Win.UIElement GetUIElement( RowScrollRegion rsr, ColScrollRegion csr, bool verifyElements )
		{
			if ( !this.IsPotentiallyVisibleOnScreen )
				return null;

			UIElement els = this.band.Layout.GetUIElement(verifyElements);
			els = this.band.Layout.DataAreaElement;

			if (els != null)
				els = els.GetDescendant(typeof(RowUIElementBase), this, rsr, csr);

			return els;
		}

		#endregion GetUIElement
        
        #region VisibleRowCounter

        internal byte VisibleRowCounter { get { return this.visibleRowCounter; } }

        internal bool IsPotentiallyVisibleOnScreen
        {
            get
            {
                return 0 < this.visibleRowCounter || this.IsCard;
            }
        }

        internal void IncrementVisibleRowCounter()
        {
            this.visibleRowCounter++;
        }

        internal void DecrementVisibleRowCounter()
        {
            this.visibleRowCounter--;
        }

        #endregion VisibleRowCounter

        #region CancelEdit

		/// <summary>
		/// Begins edit on the underlying list object.
		/// </summary>
		internal void BeginEdit( )
		{
			System.ComponentModel.IEditableObject editable = this.ListObject as System.ComponentModel.IEditableObject;

			if ( null != editable )
				editable.BeginEdit( );
		}

        internal void CancelEditHelper_ActivateNearestRow()
        {
            // Cache this, because this.Layout is null after you call CancelEdit.
            UltraGridLayout layout = this.Layout;

            // Find the nearest data row, preferring rows that aren't filtered out.
            // 
            UltraGridRow nearestSibling = GridUtils.GetNearestDataRow( this, false );
            if ( null == nearestSibling )
                nearestSibling = GridUtils.GetNearestDataRow( this, true );

            // Cancel the edit
            //
            this.CancelEdit();

            // If we found a valid data row, try to activate it.
            // 
            if ( nearestSibling != null && nearestSibling.IsStillValid &&
                !this.IsStillValid && layout != null )
            {
                if ( null == layout.ActiveRowInternal
                    || this == layout.ActiveRowInternal )
                {
                    nearestSibling.Activate();
                }
            }
        }

		private bool CancelEditOnIEditableObject( System.ComponentModel.IEditableObject editableObject )
		{
			if ( editableObject != null )
			{
				editableObject.CancelEdit( );

				// Notify RowEditTemplate that row edit cancelled.
				UltraGridRowEditTemplate rowEditTemplate = this.RowEditTemplateResolved;
				if (rowEditTemplate != null)
					rowEditTemplate.OnRowCancelEdit();

                this.SetDataChanged( false );

                this.ParentCollection.NotifyCalcManager_ValueChanged(this);
                this.ParentCollection.DataChanged_DirtySummaries();

                return true;
			}

			return false;
		}

		// Cancels edit on data list containing ICancelAddNew.
		//
		private bool CancelEditOnICancelAddNew( System.ComponentModel.ICancelAddNew cancelAddNew,
			System.Collections.IList dataList )
		{
			if ( !this.endEditCalled && this.IsAddRow )
			{
				int rowIndex = this.ListIndex;

				if ( cancelAddNew != null && rowIndex >= 0 && rowIndex < dataList.Count )
				{
					cancelAddNew.CancelNew( rowIndex );
					return true;
				}
			}

			return false;
		}

		// If CancelEdit on IEditableObject and ICancelAddNew failed, then simply
		// delete if it's an add row.
		//
		private void CancelEditDefault( )
		{
			if ( !this.endEditCalled && this.IsAddRow )
			{
				this.DeleteHelper();
			}
		}

		/// <summary>
		/// Cancels edit on this row.
		/// </summary>
		internal void CancelEdit( )
		{
			bool triedCancel = false;

			System.Collections.IList dataList = this.ParentCollection.Data_List;
			System.ComponentModel.IEditableObject editable = 
				this.ListObject as System.ComponentModel.IEditableObject;
			System.ComponentModel.ICancelAddNew cancelAddNew = dataList as System.ComponentModel.ICancelAddNew;
			AddRowEditNotificationInterface notifInterface = 
				this.Band.EndEditNotificationInterfacesResolved;

			switch ( notifInterface )
			{
				case AddRowEditNotificationInterface.ICancelAddNewNotImplemented:
					triedCancel = !this.CancelEditOnICancelAddNew( cancelAddNew, dataList );
					triedCancel = triedCancel | !this.CancelEditOnIEditableObject( editable );

					if ( triedCancel )
						this.CancelEditDefault();

					break;

				case AddRowEditNotificationInterface.ICancelAddNew:
					if ( !this.CancelEditOnICancelAddNew( cancelAddNew, dataList)
						&& !this.CancelEditOnIEditableObject( editable ) )
						this.CancelEditDefault();

					break;

				case AddRowEditNotificationInterface.IEditableObjectNotImplemented:
					triedCancel = !this.CancelEditOnIEditableObject( editable );
					triedCancel = triedCancel | !this.CancelEditOnICancelAddNew( cancelAddNew, dataList );

					if ( triedCancel )
						this.CancelEditDefault();

					break;

				case AddRowEditNotificationInterface.IEditableObject:
					if ( !this.CancelEditOnIEditableObject( editable )
						&& !this.CancelEditOnICancelAddNew( cancelAddNew, dataList ) )
						this.CancelEditDefault();

					break;

				default:
					Debug.Assert( false, "Unknown AddRowEditNotificationInterface type: " + notifInterface );
					break;
			}
		}

		#endregion CancelEdit

		#region EndEdit

		/// <summary>
		/// Ends edit on the underlying list if this is an add row.
		/// </summary>
		private bool EndEditOnICancelAddNew( System.ComponentModel.ICancelAddNew cancelAddNew,
			System.Collections.IList dataList )
		{
			if ( !this.IsAddRow )
				return false;

			if ( cancelAddNew != null )
			{
				int rowIndex = this.ListIndex;

				if ( rowIndex >= 0 && rowIndex < dataList.Count )
				{
					cancelAddNew.EndNew( rowIndex );
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// Ends edit on the IEditableObject.
		/// </summary>
		private bool EndEditOnIEditableObject( System.ComponentModel.IEditableObject editableObject )
		{
			if ( editableObject != null )
			{
				// Notify RowEditTemplate that row edit ended.
				UltraGridRowEditTemplate rowEditTemplate = this.RowEditTemplateResolved;
				if (rowEditTemplate != null)
					rowEditTemplate.OnRowEndEdit();

				editableObject.EndEdit( );
				return true;
			}

			return false;
		}

		/// <summary>
		/// Ends edit on this row.
		/// </summary>
		internal void EndEdit( )
		{
			System.Collections.IList dataList = this.ParentCollection.Data_List;
			System.ComponentModel.IEditableObject editable = 
				this.ListObject as System.ComponentModel.IEditableObject;
			System.ComponentModel.ICancelAddNew cancelAddNew = 
				dataList as System.ComponentModel.ICancelAddNew;
			AddRowEditNotificationInterface notifInterface = this.Band.EndEditNotificationInterfacesResolved;

			switch ( notifInterface )
			{
				case AddRowEditNotificationInterface.ICancelAddNewNotImplemented:
					this.EndEditOnICancelAddNew( cancelAddNew, dataList );
					this.EndEditOnIEditableObject( editable );
					break;

				case AddRowEditNotificationInterface.ICancelAddNew:
					if ( !this.EndEditOnICancelAddNew( cancelAddNew, dataList ) )
						this.EndEditOnIEditableObject( editable );
					break;

				case AddRowEditNotificationInterface.IEditableObjectNotImplemented:
					this.EndEditOnIEditableObject( editable );
					this.EndEditOnICancelAddNew( cancelAddNew, dataList );
					break;

				case AddRowEditNotificationInterface.IEditableObject:
					if ( !this.EndEditOnIEditableObject( editable ) )
						this.EndEditOnICancelAddNew( cancelAddNew, dataList );
					break;
			}

            this.endEditCalled = true;
			// clean reference
			if ( this.ParentCollection.CurrentAddRow == this )
				this.ParentCollection.CurrentAddRow = null;

			// Reset Modified status.
			this.SetDataChanged( false );
		}

		#endregion EndEdit

        #region Index

        /// <summary>
        /// Returns the ordinal position of the row within the Rows collection.
        /// </summary>
        /// <remarks>
        /// <p class="body">
        /// You can use this property to obtain the ordinal position of the row within the Rows
        /// collection.
        /// </p>
        /// </remarks>
        public int Index
        {
            get
            {
                RowsCollection tempParentCollection = this.ParentCollection;

                if (this.cachedIndex >= 0 && 
                    this.cachedIndex < tempParentCollection.Count)
                {
                    if (tempParentCollection[this.cachedIndex] == this)
                        return this.cachedIndex;
                }

                this.cachedIndex = tempParentCollection.IndexOf(this);

                return this.cachedIndex;
            }
        }

        #endregion Index

		#region VisibleIndex

		/// <summary>
		/// Returns the ordinal position of the row within the Rows collection.
		/// </summary>
		/// <remarks>
		/// <p class="note"><b>Note:</b> If the rows are filtered, the VisibleIndex
		/// of a row will differ from its Index property. Index property returns the ordinal
		/// position of a row including the rows that are filtered out whereas VisibleIndex 
		/// property returns the ordinal position of visible rows (rows that are not filtered out).</p>
		/// </remarks>
		public int VisibleIndex
		{
			get
			{
				if ( null == this.parentCollection )
					return -1;

				return this.parentCollection.GetVisibleIndex( this );
			}
		}

		#endregion // VisibleIndex

		#region OverallSelectionPosition

		internal long OverallSelectionPosition
		{
			get
			{
				return ( (long) this.ScrollPosition << 32 ) + (long) Index;
			}
		}

		#endregion // OverallSelectionPosition

		#region AllAncestorsExpanded

		/// <summary>
		/// Returns true if all the ancestors of this row are expanded.
		/// </summary>
		public bool AllAncestorsExpanded
		{
			get
			{
				UltraGridRow parentRow = this.ParentRow;

				if ( null == parentRow )
					return true;

				if ( !parentRow.Expanded )
					return false;

				return parentRow.AllAncestorsExpanded;
			}
		}

		#endregion // AllAncestorsExpanded

		#region InInitializeRowEvent

		/// <summary>
		/// Returns True while in initialize row event
		/// </summary>
		public bool InInitializeRowEvent
		{
			get
			{
				return this.inInitializeRowEvent;
			}
		}

		#endregion 

		#region Synchronizing

		internal bool Synchronizing
		{
			get
			{
				return this.synchronizing;
			}
		}

		#endregion // Synchronizing

		#region FireInitializeRow

		internal virtual void FireInitializeRow( )
		{
			UltraGridLayout layout = this.Layout;

			// check against the flag to see if the event
			// should be fired for this row
			//
			bool suspended = layout.SuspendInitializeRowFor( this );

			if ( suspended )
				return;

			this.inInitializeRowEvent = true;
			try
			{
				layout.Grid.FireInitializeRow( new InitializeRowEventArgs( this, this.initializeRowEventFired ) );
			}
			finally
			{
				// set the event fired flag
				//			
				this.initializeRowEventFired = true;
				this.inInitializeRowEvent = false;
				layout.ResumeInitializeRowFor( this );
			}
		}

		// Fires InitializeRow again for a row whose columns changed; the event then tells the
		// handler that the row is being re-initialized.
		//
		internal void FireInitializeRow( bool reInitialize )
		{
			if ( reInitialize )
				this.initializeRowEventFired = true;

			this.FireInitializeRow( );
		}

		#endregion // FireInitializeRow

        #region ChildBands

		/// <summary>
		/// Returns the collection of child band objects.
		/// </summary>
		/// <remarks>
		/// <p class="body">Use this property to access the collection of child bands that is part of an UltraGridRow. At design-time, this property is essential for enabling the user to set properties for child bands, including column and cell properties.
		/// </p>
		/// </remarks>
		public virtual ChildBandsCollection ChildBands
		{
			get
			{
				// ensure the childBands collection is created
				//
				if ( null == this.childBands &&
						this.band.HasChildBands(false) )
				{
					this.childBands = new ChildBandsCollection( this );
				}
				return this.childBands;
			}
		}

		#endregion ChildBands

		#region BumpChildRowsVerifyVersion

		internal void BumpChildRowsVerifyVersion( )
		{
			if ( null != this.childBands )
			{
				for ( int i = 0; i < this.childBands.Count; i++ )
				{
					UltraGridChildBand childBand = this.childBands[ i ];

					if ( null != childBand && childBand.HaveRowsBeenInitialized )
						childBand.Rows.BumpVerifyVersion( );
				}
			}
		}

		#endregion BumpChildRowsVerifyVersion

        #region HaveChildRowsBeenCreated

		/// <summary>
		/// Returns true if any rows were created from the specified child band.
		/// </summary>
		internal bool HaveChildRowsBeenCreated ( UltraGridBand band )
		{
			// make sure the childBands collection has been created
			//
			if ( null != this.childBands )
			{
				int bandCount = this.childBands.Count;

				for ( int i = 0; i < bandCount; i++ )
				{
					UltraGridChildBand childBand = this.childBands[i];

					if ( band == childBand.Band )
						return childBand.HaveRowsBeenInitialized;
				}
			}

			return false;
		}
        #endregion HaveChildRowsBeenCreated

		#region HasChildRows

		/// <summary>
		/// Returns True if the row has one or more child rows.
		/// </summary>
		internal bool HasChildRows
		{
			get
			{
				return this.HasChildRowsInternal( IncludeRowTypes.DataRowsOnly );
			}
		}

		internal bool HasChildRowsInternal( IncludeRowTypes includeRowTypes )
		{
			// No need to initialize the child bands collection if there are no child bands.
			if ( null == this.childBands && 0 == this.band.GetChildBandCount() )
				return false;

			return null != this.ChildBands && this.ChildBands.HasChildRowsInternal( includeRowTypes );
		}

		#endregion HasChildRows

		#region Cells

        /// <summary>
        /// Returns the collection of cells currently contained within a row.
        /// </summary>
		/// <seealso cref="Activation"/>
		/// <seealso cref="UltraGridOverride.AllowRowFiltering"/>
		/// <seealso cref="UltraGridOverride.RowFilterMode"/>
		/// <seealso cref="RowSelectionStyle"/>
		/// <seealso cref="SelectTypeCell"/>
		public virtual CellsCollection Cells
		{
			get
			{
				if ( null == this.cells )
				{
					this.cells = new CellsCollection( this );
				}
				return this.cells;
			}
		}

		internal bool HasCells
		{
			get
			{
				return null != this.cells;
			}
		}

		#region HasCell

		/// <summary>
		/// Returns true if there is a cell allocated for the corresponding column.
		/// </summary>
		/// <param name="column">The column.</param>
		/// <returns>Returns true if there is a cell allocated for the corresponding column.</returns>
		public bool HasCell( UltraGridColumn column )
		{
			return null != this.cells && this.cells.HasCell( column );
		}

		/// <summary>
		/// Returns true if there is a cell allocated for the corresponding column.
		/// </summary>
		/// <param name="columnIndex">Index of the column.</param>
		/// <returns>Returns true if there is a cell allocated for the corresponding column.</returns>
		public bool HasCell( int columnIndex )
		{
			return null != this.cells && this.cells.HasCell( columnIndex );
		}

		/// <summary>
		/// Returns true if there is a cell allocated for the corresponding column.
		/// </summary>
		/// <param name="columnKey">The column key.</param>
		/// <returns>Returns true if there is a cell allocated for the corresponding column.</returns>
		/// <exception cref="ArgumentNullException">Thrown if the columnKey is null or empty string.</exception>
		/// <exception cref="ArgumentException">Thrown if there is no column with the corresponding key.</exception>
		public bool HasCell( string columnKey )
		{
			return null != this.cells && this.cells.HasCell( columnKey );
		}

		#endregion // HasCell

		#region GetCellIfAllocated

		// Returns the cell only if it was already created.
		//
		internal UltraGridCell GetCellIfAllocated( UltraGridColumn column )
		{
			return null != this.cells ? this.cells.GetCellIfAllocated( column ) : null;
		}

		#endregion // GetCellIfAllocated

		#endregion Cells

		#region OnDeleted

		/// <summary>
		/// Called internally when the row is deleted; sets Deleted and Hidden to true.
		/// </summary>
		internal void OnDeleted( )
		{
			this.deleted = true;
			this.hidden  = true;
		}

		#endregion OnDeleted

		#region IsDeleted

		/// <summary>
		/// Returns True if the row has been deleted through code or end-user interaction.
		/// </summary>
		public bool IsDeleted
		{
			get
			{
				return this.deleted;
			}
		}

		#endregion IsDeleted


		#region GetRow

		internal override UltraGridRow GetRow( )
		{
			return this;
		}

		#endregion GetRow


        #region GetCellRect

        internal void GetCellRect( UltraGridColumn column,
            ref Rectangle rect, ref AppearanceData appData )
        {
            // Get the active col scroll region and row scroll region and pass
            // those to the overload which actually does the work of finding the rect.
            //
            RowScrollRegion rsr = this.Layout.ActiveRowScrollRegion;
            ColScrollRegion csr = this.Layout.GetActiveColScrollRegion( false );

            this.GetCellRect( column, ref rect, ref appData, rsr, csr );
        }

		internal void GetCellRect( UltraGridColumn column,
			ref Rectangle rectInsideBorders, ref AppearanceData appData, RowScrollRegion rsr, ColScrollRegion csr )
		{
			if ( rsr == null )
				throw new System.ArgumentNullException( Shared.SR.GetString("LE_ArgumentNullException_226"), Shared.SR.GetString("LE_ArgumentNullException_339") );
			if ( csr == null )
				throw new System.ArgumentNullException( Shared.SR.GetString("LE_ArgumentNullException_228"), Shared.SR.GetString("LE_ArgumentNullException_340") );

			VisibleRow vr				= null;

			if ( rsr != null )
				vr = rsr.GetVisibleRow( this );

			if ( vr == null || csr == null || rsr == null )
			{
				// reset the cell rect to empty
				//
				rectInsideBorders = Rectangle.Empty;
				return;
			}

			this.ResolveCellAppearance( column, ref appData, (AppearancePropFlags)137438953471L );

			Rectangle boundsOfColumnHeader = Rectangle.Empty;
			column.Header.GetDimensions( vr, PositionDimensions.CellTextAndPicture, DimOriginBase.OnScreen,
				out rectInsideBorders, csr, ref appData, ref boundsOfColumnHeader );
		
			// We need to adjust the rectangle for header level offset and padding.
			//
			int levelCount = this.Band.LevelCountResolved;

			if ( levelCount > 1 )
			{
				int left = rectInsideBorders.Left;
				int right = rectInsideBorders.Right;
				int level = column.GetDisplayLevel( );
				int levelOffset = this.GetLevelOffset( level, true );
				rectInsideBorders.Y = rectInsideBorders.Y + ( levelOffset );
				int hgt = rectInsideBorders.Bottom - rectInsideBorders.Top;
				int offset = ( hgt + levelCount / 2 ) / levelCount;
				rectInsideBorders.Height = offset - 1;

				column.AdjustForRowBorders( ref rectInsideBorders );
				column.Header.AdjustForCellPadding(ref rectInsideBorders);

				rectInsideBorders.X = left;
				rectInsideBorders.Width = right - rectInsideBorders.X;
			}
		}

        #endregion GetCellRect

        #region Cell values

		/// <summary>
		/// Returns the display text in the specified cell.
		/// </summary>
		/// <param name="column">Column whose cell's display text is returned.</param>
		public string GetCellText( UltraGridColumn column )
		{
            if ( this.deleted )
                return string.Empty;

			return column.GetCellText( this );
		}

        #region GetSampleDataForType

        /// <summary>
        /// Returns sample data for a specified type.
        /// </summary>
        /// <param name="type">The type for which you want to retrieve sample data.</param>
        /// <returns>An object containing sample data for the specified type.</returns>
        internal static object GetSampleDataForType( Type type )
        {
            return DataBindingUtils.GetSampleDataForType( type );
        }

        #endregion GetSampleDataForType

        /// <summary>
		/// Returns the value of the specified cell.
		/// </summary>
		/// <param name="columnKey">Key of the column in the specified row that returns a cell whose value will be retrieved.</param>
		/// <returns>A <seealso cref="System.Object"/> containing the value in the specified cell.</returns>
		public object GetCellValue( string columnKey )
		{
			UltraGridColumn col = this.Band.Columns[columnKey];
			return this.GetCellValue( col );
		}

		/// <summary>
		/// Returns the value of the specified cell.
		/// </summary>
		/// <param name="column"><see cref="UltraGridColumn"/> object in the specified row that returns a cell whose value will be retrieved.</param>
		/// <returns>The value in the specified cell.</returns>
		/// <remarks>
		/// <p class="body">You can use this method to determine the value in the currently active row.</p> 
		/// <p class="body">You typically refer to a cell in one of two ways. You can refer to a cell in a Rows or SelectedRow collection by row and column indexes, or you can pass the object directly.</p>
		/// </remarks>
		public virtual object GetCellValue( UltraGridColumn column )
        {
            if ( this.IsTemplateAddRow )
				return this.parentCollection.GetTemplateAddRowValue( column );

			if ( !column.IsBound )
			{
				return this.Cells[column].Value;
			}

			// if we're not displaying data from the datasource, return sample data.
			//
			if ( null == this.listObject && !this.Layout.ShouldDisplayDataFromDataSource )
            {
                return GetSampleDataForType( column.DataType );
            }

            // A deleted row has no list object.
            //
            if (this.deleted)
                return null;

			try
			{
				return column.PropertyDescriptor.GetValue( this.ListObject );
			}
			catch (Exception e)
			{
				UltraGridLayout layout = this.Layout;

				if ( null != layout )
					layout.Grid.InternalHandleDataError( Shared.SR.GetString( "DataError_CellValueRetrieval" ), e, true );
			}
			return null;
		}

		/// <summary>
		/// Sets the value of the specified cell.
		/// </summary>
		/// <param name="column"><see cref="UltraGridColumn"/> whose cell's value will be changed.</param>
		/// <param name="val">New value to be assigned to the cell.</param>
		/// <returns>True if the value was set.</returns>
		internal bool SetCellValue( UltraGridColumn column, object val )
		{
			return this.SetCellValue( column, val, false );
		}

		internal bool SetCellValue( UltraGridColumn column, object val, bool suppressErrorMessagePrompt )
		{
			return this.SetCellValue( column, val, suppressErrorMessagePrompt, false );
		}

		internal virtual bool SetCellValue( UltraGridColumn column, object val, bool suppressErrorMessagePrompt,
			bool throwExceptionOnError )
		{
			return this.SetCellValue( column, val, suppressErrorMessagePrompt, throwExceptionOnError, true );
		}

		internal bool SetCellValue( UltraGridColumn column, object val, bool suppressErrorMessagePrompt,
			bool throwExceptionOnError, bool fireDataChanged )
		{
			return this.SetCellValue( column, val, suppressErrorMessagePrompt, throwExceptionOnError, fireDataChanged, false );
		}

		internal bool SetCellValue( UltraGridColumn column, object val, bool suppressErrorMessagePrompt,			
			bool throwExceptionOnError, bool fireDataChanged, bool fireCellUpdateEvents )
		{
			UltraGridLayout layout = this.Layout;

			try
			{
				if (layout != null)
					layout.IsInSetCellValue = true;

				if ( this.deleted )
					return false;
				if ( null == column)
					return false;

				if ( this.IsTemplateAddRow )
				{
					this.parentCollection.SetTemplateAddRowValue( column, val );
					return true;
				}

				this.BeginEdit( );

				object modifiedValue = null;

				bool success = false;
				if ( val != null || Nullable.Nothing != column.Nullable )
					success = column.ConvertValueToDataType( val, out modifiedValue );

				if ( !( success || null != modifiedValue ) )
				{
					if ( val != null || Nullable.Nothing != column.Nullable )
					{
						UltraGridCell cell = this.HasCell( column ) ? this.Cells[ column ] : null;

						if ( ( null != cell && cell.InCommitEditValue )
							|| throwExceptionOnError )
						{
							// throw an exception now to notify the designers that the value is bad
							throw new Exception( Shared.SR.GetString( "DataErrorCellUpdateUnableToConvert", val == null ? "null" : val.GetType().ToString( ), column.PropertyDescriptor.PropertyType ) );
						}

						if ( this.Layout.Grid is UltraGrid )
						{
							DataErrorInfo dataError = new DataErrorInfo( null, val, this, this.Cells[column],
								DataErrorSource.Unspecified,
								Shared.SR.GetString( "DataErrorCellUpdateUnableToConvert", val != null ? val.GetType() : (object)"(null)",
								column.PropertyDescriptor.PropertyType ) );

							((UltraGrid)this.Layout.Grid).InternalHandleDataError( dataError, suppressErrorMessagePrompt );
						}

						return false;
					}
				}

				if ( column.PropertyDescriptor != null )
				{
					UltraGrid grid = null != layout ? this.Layout.Grid as UltraGrid : null;

					// Fire the BeforeCellUpdate event.
					// 
					if ( fireCellUpdateEvents && grid != null )
					{
						BeforeCellUpdateEventArgs e = new BeforeCellUpdateEventArgs(this, column, modifiedValue);
						grid.FireEvent(GridEventIds.BeforeCellUpdate, e);
						if ( e.Cancel )
							return false; 
					}

					// Value property descriptors take the row itself, others
					// take the underlying list object.
					//
					if ( column.PropertyDescriptor is ValuePropertyDescriptor )
					{
						column.PropertyDescriptor.SetValue( this, modifiedValue );
					}
					else
					{
						column.PropertyDescriptor.SetValue( this.ListObject, modifiedValue );

						this.SetDataChanged( true );
					}

					if ( this.ParentCollection != null )
					{
						this.ParentCollection.DataChanged_DirtySummaries();

						if ( fireDataChanged )
						{
							this.ParentCollection.FireDataChanged( new CheckedListSettings.DataChangedEventArgs( this, column == null ? string.Empty : column.Key, null ) );
						}
					}

                    if (this.Band != null && this.Band.Layout != null &&
                        this.Band.AutoPreviewEnabled &&
                        this.Band.AutoPreviewField != null &&
                        column.Key != null &&
                        this.Band.AutoPreviewField.Equals( column.Key, StringComparison.CurrentCultureIgnoreCase ) )
                    {
                        this.Band.Layout.DirtyGridElement( true, true );
                    }

					// Fire the AfterCellUpdate event.
					// 
					if ( fireCellUpdateEvents && grid != null )
					{
						CellEventArgs e = new CellEventArgs( this, column );
						grid.FireEvent( GridEventIds.AfterCellUpdate, e );
					}
						
					this.ParentCollection.NotifyCalcManager_ValueChanged( this, column );
				}
				return true;
			}
			finally
			{
				if (layout != null)
					layout.IsInSetCellValue = false;
			}
		}

		// Sets the value of a cell only if the value will actually be changed.
		internal bool SetCellValueConditionally( UltraGridColumn column, object val )
		{
			object currValue = this.GetCellValue( column );
			currValue = ResolveEnumValue( column, currValue );

			if ( null != currValue && currValue.Equals( val ) )
				return false;

			this.InvalidateCellAllRegions( column, true, false );

			bool wasInitializeRowSuspended = this.Layout.IsInitializeRowSuspendedFor( this );
			this.Layout.SuspendInitializeRowFor( this );
			try
			{
				if ( null != column.PropertyDescriptor )
					return this.SetCellValue( column, val, false, false, true, true );
				else
					return this.Cells[ column ].SetValueInternal( val );
			}
			finally
			{
				if ( !wasInitializeRowSuspended )
					this.Layout.ResumeInitializeRowFor( this );

                this.FireInitializeRow( );
			}
		}

		// Converts the value to the column's enum data type if the column's data type is an enum.
		// 
		private static object ResolveEnumValue( UltraGridColumn column, object currentValue )
		{
			if ( null != column.DataType && column.DataType.IsEnum )
			{
				try
				{
					return System.Enum.ToObject( column.DataType, currentValue );
				}
				catch ( Exception ) { }
			}

			return currentValue;
		}
		#endregion Cell values

		#region GetSibling

		/// <summary>
		/// Returns the requested sibling row.
		/// </summary>
		/// <param name="sibling">The sibling row to return.</param>
		/// <returns>The requested sibling row.</returns>
		/// <remarks>
        /// <p class="body">This method returns the sibling row of the current row, based on the value of the sibling parameter: Use this method to obtain the Next or Previous sibling rows.</p>
        /// <p class="body"><b>Note: </b>Calling this method invokes data retrieval from ADO.NET DataSets and can slow performance in large sets.</p>
		/// </remarks>
		public UltraGridRow GetSibling( SiblingRow sibling )
		{
			return GetSibling( sibling, false );
		}

		/// <summary>
		/// Returns the requested sibling row. 
		/// </summary>
		/// <param name="sibling">The sibling row to return.</param>
		/// <param name="spanBands">If true, the span all of the bands in the layout.</param>
		/// <returns>The requested sibling row.</returns>
		/// <remarks>
		/// <p class="body">This method returns the sibling row of the current row, based on the value of the sibling parameter: Use this method to obtain the Next or Previous sibling rows</p>
		/// <p class="note"><b>Note:</b> Calling this method will invoke data retrieval from ADO.NET DataSets and can slow performance in large sets.</p>
		/// <p class="body">The value of the sibling parameter can be one of the values in the list below. Note that the values listed below are members of the <seealso cref="Infragistics.Win.UltraWinGrid.SiblingRow"/> enumeration.</p>
		/// <ul>
		/// <li>FirstFiltered</li>
		/// <li>FirstSorted</li>
		/// <li>FirstUnSorted</li>
		/// <li>FirstUnFiltered</li>
		/// <li>LastFiltered</li>
		/// <li>LastSorted</li>
		/// <li>LastUnSorted</li>
		/// <li>LastUnFiltered</li>
		/// <li>NextFiltered</li>
		/// <li>NextSorted</li>
		/// <li>NextUnSorted</li>
		/// <li>NextUnFiltered</li>
		/// <li>PrevFiltered</li>
		/// <li>PrevSorted</li>
		/// <li>PrevUnSorted</li>
		/// <li>PrevUnFiltered</li>
		/// </ul>
		/// </remarks>
		public UltraGridRow GetSibling( SiblingRow sibling, bool spanBands )
		{
			return this.GetSibling( sibling, spanBands, false );
		}

		#region GetSibling [ , spanBands , excludeCardBands ]

		/// <summary>
		/// Returns the requested sibling row. 
		/// </summary>
		/// <param name="sibling">The sibling row to return.</param>
		/// <param name="spanBands">If true, the span all of the bands in the layout.</param>
		/// <param name="excludeCardBands">If true, then any bands that use row layouts will not be spanned</param>
		/// <returns>The requested sibling row.</returns>
		public UltraGridRow GetSibling( SiblingRow sibling, bool spanBands, bool excludeCardBands )
		{
			return this.GetSibling( sibling, spanBands, excludeCardBands, IncludeRowTypes.DataRowsOnly );
		}

		#endregion 
 
        #endregion GetSibling
    }
	#endregion UltraGridRow Class
}
