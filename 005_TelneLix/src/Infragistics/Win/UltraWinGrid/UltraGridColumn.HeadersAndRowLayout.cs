using Infragistics.Win.Layout;
using System.Windows.Forms;
using System.Runtime.Serialization;
using Infragistics.Win.UltraWinDataSource;

using System;
using System.Collections;
using System.Drawing;

using System.Data;

using System.ComponentModel;

using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win;
using Infragistics.Win.CalcEngine;
using Infragistics.Win.UltraWinMaskedEdit;

namespace Infragistics.Win.UltraWinGrid
{
	public partial class UltraGridColumn :
			KeyedSubObjectBase,
		ISerializable,
		IValueListsCollectionProvider,
		Infragistics.Win.Layout.ILayoutChildItem,		
		IEditType,
		Infragistics.Win.CalcEngine.IFormulaProviderEx,
		IProvideRowLayoutColumnInfo
	{
		// Added code to take row and column spanning into consideration for data area header borders.
		//
		internal bool IsColumnBorderMerged
		{
			get
			{
				UltraGridBand band = this.Band;
				if ( null == band )
					return false;

				UltraGridLayout layout = this.Layout;
				if ( null == this.Layout )
					return false;

				if ( band.UseRowLayoutResolved ||
					! layout.CanMergeAdjacentBorders( band.BorderStyleCellResolved ) )
					return false;
				
				ColumnHeader header = this.Header;
				if ( null == header )
					return false;

				bool first = header.FirstItem;
				bool last  = header.LastItem;
				bool showRowSelectors = band.RowSelectorsResolved == DefaultableBoolean.True;
				bool sameAsRowBorders = layout.CanMergeAdjacentBorders( this.Band.BorderStyleRowResolved );

				if ( first && ( ! showRowSelectors || ! sameAsRowBorders ) )
					return false;

				if ( last && ! sameAsRowBorders )
					return false;

				return true;
			}
		}

		// We need a hidden property which would return true if the column or the
		// column's group is hidden.
		//
		/// <summary>
		/// Returns true if the column is hidden. This takes in consideration whether
		/// the group if this column is hidden as well. 
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public bool HiddenResolved
		{
			get
			{
				if ( null == this.band )
					return true;

                if (band.GroupsDisplayed)
				{
					UltraGridGroup group = this.GroupResolved;
					if (null == group)
					{
						if (band.RowLayoutStyle == RowLayoutStyle.None)
							return true;
					}
					else if (group.HiddenResolved)
						return true;
				}

				return this.Hidden;
			}
		}

		private void DirtyHasColSpan( )
		{
			UltraGridBand band = this.Band;
			
			if ( null != band )
			{
				UltraGridLayout layout = band.Layout;

				if ( null != layout )
					layout.needToVerifyColSpan = true;
			}
		}

		#region ImeMode
		/// <summary>
		/// Gets or sets the Input Method Editor (IME) mode of the cell when in cell edit(active) mode
		/// </summary>
		[LocalizedDescription("LD_UltraGridColumn_P_ImeMode")]
		[LocalizedCategory("LC_Behavior")]
		public System.Windows.Forms.ImeMode ImeMode
		{
			get
			{
				return this.imeMode;
			}
			set
			{
				if ( value != this.imeMode )
				{
					GridUtils.ValidateEnum( typeof( System.Windows.Forms.ImeMode ), value );

					this.imeMode = value;
					
					this.NotifyPropChange( PropertyIds.ImeMode );
				}
			}
		}

		/// <summary>
		/// Called during XML serialization to determine whether the ImeMode
		/// should be persisted
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeImeMode()
		{
			return ImeMode.Inherit != this.imeMode;
		}

		/// <summary>
		/// Resets ImeMode to its default value
		/// </summary>
		public void ResetImeMode()
		{
			this.ImeMode = ImeMode.Inherit;
		}
		#endregion // ImeMode

		#region IsSortable

		/// <summary>
		/// Internal property that tells us if this column is sortable
		/// </summary>
		internal bool IsSortable
		{
			get 
			{
				UltraGridBand band = this.Band;

				// if we are selecting (instead of sorting) when someone
				// clicks on the header then return false
				//
				if ( null != band &&
					Infragistics.Win.UltraWinGrid.HeaderClickAction.Select == band.HeaderClickActionResolved )
					return false;

				if ( Infragistics.Win.UltraWinGrid.SortIndicator.Disabled == this.Header.SortIndicator )
					return false;

				return true;
			}
		}

		#endregion // IsSortable

		#region SortSeparator

		/// <summary>
		/// Returns or sets whether to reserve space for sort indicator when auto sizing. 
		/// </summary>
		/// <remarks>
		/// <para class="body">This property determines whether to reserve space for the column's sort indicator when auto sizing. If this property is set to Default, then the grid will use the setting of the Override.ReserveSortIndicatorSpaceWhenAutoSizing property.</para>
		/// </remarks>
		public ReserveSortIndicatorSpaceWhenAutoSizing ReserveSortIndicatorSpaceWhenAutoSizing
		{
			get
			{
				return this.reserveSortIndicatorSpaceWhenAutoSizing;
			}
			set
			{
                if (this.ReserveSortIndicatorSpaceWhenAutoSizing == value)
                    return;

				GridUtils.ValidateEnum( typeof( ReserveSortIndicatorSpaceWhenAutoSizing ), value );

				this.reserveSortIndicatorSpaceWhenAutoSizing = value;

				this.NotifyPropChange( PropertyIds.ReserveSortIndicatorSpaceWhenAutoSizing );
			}
		}

		/// <summary>
		/// Called during XML serialization to determine whether the 
		/// ReserveSortIndicatorSpaceWhenAutoSizing 
		/// should be persisted
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeReserveSortIndicatorSpaceWhenAutoSizing( )
		{
			return ReserveSortIndicatorSpaceWhenAutoSizing.Default
				!= this.reserveSortIndicatorSpaceWhenAutoSizing;
		}

		/// <summary>
		/// Resets ReserveSortIndicatorSpaceWhenAutoSizing to its default value
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced )  ]
		public void ResetReserveSortIndicatorSpaceWhenAutoSizing( )
		{
			this.ReserveSortIndicatorSpaceWhenAutoSizing = 
				ReserveSortIndicatorSpaceWhenAutoSizing.Default;
		}

		/// <summary>
		/// Resolved sort space mode.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public ReserveSortIndicatorSpaceWhenAutoSizing 
			ReserveSortIndicatorSpaceWhenAutoSizingResolved
		{
			get
			{
                if (this.ShouldSerializeReserveSortIndicatorSpaceWhenAutoSizing( ))
					return this.ReserveSortIndicatorSpaceWhenAutoSizing;

				if ( null != this.Band && this.Band.HasOverride
					&& this.Band.Override.ShouldSerializeReserveSortIndicatorSpaceWhenAutoSizing( ) )
				{
					return this.Band.Override.ReserveSortIndicatorSpaceWhenAutoSizing;
				}

				if ( null != this.Band && null != this.Band.Layout 
					&& this.Band.Layout.HasOverride
					&& this.Band.Layout.Override.ShouldSerializeReserveSortIndicatorSpaceWhenAutoSizing( ) )
				{
					return this.Band.Layout.Override.ReserveSortIndicatorSpaceWhenAutoSizing;
				}

				return ReserveSortIndicatorSpaceWhenAutoSizing.WhenVisible;
			}
		}

		#endregion // SortSeparator
 
		#region HeaderCheckBox

		internal HeaderCheckBoxVisibility HeaderCheckBoxVisibilityResolved
		{
			get { return this.Header.CheckBoxVisibilityResolved; }
		}

		internal HeaderCheckBoxAlignment HeaderCheckBoxAlignmentResolved 
		{
			get { return this.Header.CheckBoxAlignmentResolved; }
		}

		internal HeaderCheckBoxSynchronization HeaderCheckBoxSynchronizationResolved
		{
			get { return this.Header.CheckBoxSynchronizationResolved; }
		}

        /// <summary>
		/// Returns the check state of the header check box for this column in the specified rows collections.
		/// </summary>
		/// <param name="rows">Rows collection to get the header check box state in. Could be null.</param>
		/// <returns>Returns the check state of the header check box for this column in the specified rows collections based on the <see cref="HeaderCheckBoxSynchronization"/>.</returns>
		/// <remarks>
		/// <p class="body">If the <see cref="HeaderCheckBoxSynchronization"/> value is <b>Band</b>, then the specified row collection (parameter) will be ignored.</p>
		/// <p class="note"><b>Note:</b> If the <see cref="HeaderCheckBoxSynchronization"/> is <b>Band</b> then this method will return the header check state for all the rows in the band regardless of the row collection that's passed in.</p>
		/// <seealso cref="UltraGridColumn.SetHeaderCheckedState(RowsCollection,CheckState)"/> <seealso cref="UltraGridColumn.SetHeaderCheckedState(RowsCollection,Boolean)"/> <seealso cref="Infragistics.Win.UltraWinGrid.HeaderCheckBoxSynchronization"/>
		/// </remarks> 
		public CheckState GetHeaderCheckedState( RowsCollection rows )
        {
			switch ( this.HeaderCheckBoxSynchronizationResolved )
			{
				case HeaderCheckBoxSynchronization.Band:
					
					if ( null == this.Band )
						return CheckState.Unchecked;

					return this.Band.GetHeaderCheckState( this );
				default:

					if ( null == rows )
						throw new NotSupportedException( SR.GetString( "LE_UltraGridColumn_GetHeaderCheckStateWithNullParameter" ) );

					return rows.GetHeaderCheckState( this );
			}
        }
		
        /// <summary>
		/// Sets the check state of the header check box of this column in the specified rows collections.
		/// </summary>
		/// <param name="rows">Rows collection in which the header check box state will be set. Could be null.</param>
		/// <param name="check">Indicates whether the header check box for this column in this rows collections is checked.</param>
		/// <remarks>
		/// <seealso cref="UltraGridColumn.GetHeaderCheckedState"/> <seealso cref="UltraGridColumn.SetHeaderCheckedState(RowsCollection,CheckState)"/> <seealso cref="Infragistics.Win.UltraWinGrid.HeaderCheckBoxSynchronization"/>
		/// </remarks> 
		public void SetHeaderCheckedState( RowsCollection rows, bool check )
        {
            this.SetHeaderCheckedState(rows, (check ? System.Windows.Forms.CheckState.Checked : System.Windows.Forms.CheckState.Unchecked));
        }

		/// <summary>
		/// Sets the check state of the header check box of this column in the specified rows collections.
		/// </summary>
		/// <param name="rows">Rows collection in which the header check box state will be set. Could be null.</param>
		/// <param name="state">Indicates the value of the header check box for this column in this rows collections.</param>
		/// <remarks>
		/// <p class="note"><b>Note:</b> You cannot set the check state to <b>Indeterminate</b> if the resolved header check box synchronization is something other than <b>None</b>.</p>
		/// <seealso cref="UltraGridColumn.GetHeaderCheckedState"/> <seealso cref="UltraGridColumn.SetHeaderCheckedState(RowsCollection,Boolean)"/> <seealso cref="Infragistics.Win.UltraWinGrid.HeaderCheckBoxSynchronization"/>
		/// </remarks> 
		public void SetHeaderCheckedState( RowsCollection rows, System.Windows.Forms.CheckState state )
		{
			this.SetHeaderCheckedStateInternal( rows, state, true );
		}

		internal void SetHeaderCheckedStateInternal( RowsCollection rows, System.Windows.Forms.CheckState state, bool isCancelable )
		{
			if ( CheckState.Indeterminate == state
				&& HeaderCheckBoxSynchronization.None != this.HeaderCheckBoxSynchronizationResolved )
			{
				throw new NotSupportedException( "CheckState.Indeterminate is not supported for the SetHeaderCheckedState() method." );
			}

			switch ( this.HeaderCheckBoxSynchronizationResolved )
			{
				case HeaderCheckBoxSynchronization.Band:

					if ( null != this.Band )
					{
					    // Specify true for beginEdit since user is interacting (or at least code is) with the
					    // header checkbox in the band.
					    // 
						this.Band.SetCheckStateCache( this, state, isCancelable, true );

						this.DirtyHeaderUIElements( null );
					}
					break;

				default:
					if ( null != rows )
					{
						rows.SetCheckStateCache( this, state, isCancelable, true );

						this.DirtyHeaderUIElements( rows );
					}
					break;
			}
		}   

		internal void SetCellValuesBasedOnCheckState( RowsCollection rows, CheckState state )
		{
			object checkValue = state;

			IEnumerator enumerator = null != rows
				? rows.GetEnumerator( )
				: this.Band.GetRowEnumerator( GridRowType.DataRow ).GetEnumerator( );

			while ( enumerator.MoveNext( ) )
			{
				UltraGridRow row = (UltraGridRow)enumerator.Current;
				if ( row.IsDataRow )
				{
					Infragistics.Win.EmbeddableEditorBase editor = row.GetEditorResolved( this );
					if ( null != editor )
					{
						GridEmbeddableEditorOwnerInfoBase ownerInfo = row.GetEditorOwnerInfo( this );
						bool displayTextValid;
						object val = editor.GetDataFilteredDestinationValue( 
							checkValue, ConversionDirection.EditorToValue, out displayTextValid, ownerInfo, this );
						if ( displayTextValid )
							row.SetCellValueConditionally( this, val );
					}
					else
					{
						row.SetCellValueConditionally( this, checkValue );
					}
				}
			}
		}

		internal CheckState GetHeaderCheckedStateBasedOnCellValues( RowsCollection rows )
		{
			// If the header check box is not visible then just return indeterminate.
			// 
			if ( ! this.IsHeaderCheckBoxVisible )
				return CheckState.Indeterminate;

            bool allUnchecked = true;
			bool allChecked = true;

			IEnumerator enumerator = null != rows 
				? rows.GetEnumerator() 
				: this.Band.GetRowEnumerator( GridRowType.DataRow ).GetEnumerator( );

			while( enumerator.MoveNext( ) )
			{
				UltraGridRow row = (UltraGridRow)enumerator.Current;

				if ( ! row.IsDataRow )
					continue;

				bool? checkValueNullable = this.ConvertObjectToBoolean( row.GetCurrentDataFilteredCellValue( this ) );

				// If the value can't be determined, the state is indeterminate.
				//
				if ( !checkValueNullable.HasValue )
					return CheckState.Indeterminate;

				if ( checkValueNullable.Value )
				{
					allUnchecked = false;
				}
				else
				{
					allChecked = false;
				}

				if ( !allChecked && !allUnchecked )
					return CheckState.Indeterminate;
			}

			if ( allChecked && !allUnchecked )
				return CheckState.Checked;
			else if ( allUnchecked && !allChecked )
				return CheckState.Unchecked;
			else
				return CheckState.Indeterminate;
		}

		/// <summary>
		/// Used to determine if the specified column has a visible header check box on left or right of it.
		/// </summary>
		internal bool ContainsVisibleHeaderCheckBoxOnLeftOrRight
		{
			get
			{
				return this.Header.ContainsVisibleHeaderCheckBoxOnLeftOrRight;
			}
		}

		internal bool IsHeaderCheckBoxVisible
		{
			get
			{
				return this.Header.IsHeaderCheckBoxVisible;
			}
		}

		internal void DirtyHeaderUIElements( RowsCollection rows )
		{
			this.Header.DirtyHeaderUIElements( rows );
		}

		private bool? ConvertObjectToBoolean( object objValue )
		{
			if ( objValue is DBNull || null == objValue )
				return null;
			else if ( objValue is bool || objValue is bool? )
				return (bool?)objValue;

			if ( objValue is CheckState )
			{
				CheckState state = (CheckState)objValue;

				switch ( state )
				{
					case CheckState.Unchecked:
						return false;
					case CheckState.Checked:
						return true;
					case CheckState.Indeterminate:
						return null;
				}
			}
			else if ( objValue is DefaultableBoolean )
			{
				DefaultableBoolean bval = (DefaultableBoolean)objValue;
                
				if ( bval == DefaultableBoolean.True )
					return true;
				else if ( bval == DefaultableBoolean.False )
					return false;
			}
           
			return null;
		}

		internal void UpdateHeaderCheckBox( RowsCollection rows )
		{
			// Dirty the header checkbox also.
			//
			// --------------------------------------------------
			if ( !this.IsHeaderCheckBoxVisible )
				return;
			
			switch ( this.HeaderCheckBoxSynchronizationResolved )
			{
				case HeaderCheckBoxSynchronization.None:
					return;
				case HeaderCheckBoxSynchronization.Band:
                    this.Band.DirtyCheckStateCacheValidEntry(this);
					this.DirtyHeaderUIElements( null );
					break;
				case HeaderCheckBoxSynchronization.Rows:
					rows.DirtyCheckStateCacheValidEntry( this );
					this.DirtyHeaderUIElements( rows );
					break;
				default:
					break;
			}
			// --------------------------------------------------
		}

		#endregion // HeaderCheckBox

		#region NAS 5.3 - Fixed and Group Headers

		/// <summary>
		/// Returns the resolved level for this UltraGridColumn. Returns 0 when the band uses the group layout style.
		/// </summary>
		internal int LevelResolved
		{
			get
			{
				if (null != this.Band
					&& RowLayoutStyle.GroupLayout == this.Band.RowLayoutStyle)
					return 0;

				return this.Level;
			}
		}

		#endregion

		// Returns true when the column is selectable.
		//
		internal bool IsSelectable
        {
			get 
			{
				return this.HiddenResolved ? false : this.Header.Enabled;
			}
        }

		#region IProvideRowLayoutColumnInfo

		UltraGridBand IProvideRowLayoutColumnInfo.Band
		{
			get { return this.Band; }
		}

		Infragistics.Win.Layout.ILayoutItem IProvideRowLayoutColumnInfo.ContentLayoutItem
		{
			get { return this; }
		}

		HeaderBase IProvideRowLayoutColumnInfo.Header
		{
			get { return this.Header; }
		}

		Infragistics.Win.Layout.IGridBagConstraint IProvideRowLayoutColumnInfo.HeaderConstraint
		{
			get { return this; }
		}

		Infragistics.Win.Layout.ILayoutItem IProvideRowLayoutColumnInfo.HeaderLayoutItem
		{
			get { return this.Header; }
		}

		System.Drawing.Size IProvideRowLayoutColumnInfo.MinimumHeaderSize
		{
			get { return this.MinimumSize; }
		}

		System.Drawing.Size IProvideRowLayoutColumnInfo.MinimumSize
		{
			get { return this.MinimumSize; }
		}

		System.Drawing.Size IProvideRowLayoutColumnInfo.PreferredHeaderSize
		{
			get { return this.CardLabelSize; }
		}

		System.Drawing.Size IProvideRowLayoutColumnInfo.PreferredSize
		{
			get { return this.PreferredSize; }
		}

		Infragistics.Win.Layout.ILayoutItem IProvideRowLayoutColumnInfo.ResizeLayoutItem
		{
			get { return this; }
		}

		RowLayoutColumnInfo IProvideRowLayoutColumnInfo.RowLayoutColumnInfo
		{
			get { return this.RowLayoutColumnInfo; }
		}

		#endregion // IProvideRowLayoutColumnInfo

		#region ILayoutChildItem

		Infragistics.Win.Layout.ILayoutGroup Infragistics.Win.Layout.ILayoutChildItem.AssociatedGroup
		{
			get { return null; }
		}

		Infragistics.Win.Layout.ILayoutGroup Infragistics.Win.Layout.ILayoutChildItem.ParentGroup
		{
			get { return UltraGridGroup.GetLayoutGroup( this.Band, this ); }
		}

		Infragistics.Win.Layout.ILayoutGroup Infragistics.Win.Layout.ILayoutChildItem.GetDropGroup( Infragistics.Win.Layout.GridBagLayoutDragStrategy.DropLocation dropLocation )
		{
			return ( (Infragistics.Win.Layout.ILayoutChildItem)this ).ParentGroup;
		}

		#endregion // ILayoutChildItem

		#region GetNullValue

		// Returns the value to store in a cell of this column that is left empty, based on
		// the specified nullable setting and the underlying data source.
		//
		internal object GetNullValue( out string message, ref bool canAcceptNull, Infragistics.Win.UltraWinGrid.Nullable nullable )
		{
			message = string.Empty;

			switch ( nullable )
			{
				case Infragistics.Win.UltraWinGrid.Nullable.Automatic:
					break;
				case Infragistics.Win.UltraWinGrid.Nullable.Null:
					canAcceptNull = true;
					return DBNull.Value;
				case Infragistics.Win.UltraWinGrid.Nullable.EmptyString:
					canAcceptNull = true;
					return string.Empty;
				case Infragistics.Win.UltraWinGrid.Nullable.Nothing:
					canAcceptNull = true;
					return null;
				case Infragistics.Win.UltraWinGrid.Nullable.Disallow:
					message = SR.GetString( "DataErrorCellUpdateEmptyValueNotAllowed", this.Header.Caption );
					canAcceptNull = false;
					return null;
			}

			IUltraDataColumn ultraDataColumn = this.PropertyDescriptor as IUltraDataColumn;
			if ( null != ultraDataColumn )
			{
				canAcceptNull = ultraDataColumn.AllowDBNull;
				return DBNull.Value;
			}

			DataColumn dataColumn = this.GetDataColumn( );
			if ( null != dataColumn )
			{
				canAcceptNull = dataColumn.AllowDBNull;

				if ( ! canAcceptNull && this.DataType == typeof( string ) )
				{
					canAcceptNull = true;
					return string.Empty;
				}

				return DBNull.Value;
			}

			if ( Infragistics.Win.Utilities.IsNullableType( this.DataType ) )
			{
				canAcceptNull = true;
				return null;
			}

			canAcceptNull = true;
			return DBNull.Value;
		}

		#endregion // GetNullValue

		#region ValueBasedAppearance

		// Added ValueBasedAppearance property on the column. This indicates an appearance
		// that's to be applied on all cells which have the specified value. We need to generate
		// entries in the AppearanceTable for each value and leave the programmer to decide
		// which one to use.
		//
		/// <summary>
		/// ValueBasedAppearance - This is an appearance that will be applied to the cells in this column that have the specified value.
		/// </summary>
		[ System.ComponentModel.Editor( "Infragistics.Win.Design.Grid_Designer.ValueAppearanceUITypeEditor, Pelvalio.Win.v10.2.Design, Version=10.2.20102.2117, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof( System.Drawing.Design.UITypeEditor ) ) ]
		[TypeConverter( typeof( System.ComponentModel.TypeConverter ) )]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ) ]
		public Infragistics.Win.IValueAppearance ValueBasedAppearance
		{
			get
			{
				return this.valueBasedAppearance;
			}
			set
			{
				if ( this.valueBasedAppearance != value )
				{
					if ( null != this.valueBasedAppearance )
						this.valueBasedAppearance.PropertyChanged -= new System.EventHandler( this.OnValueBasedAppearancePropertyChanged );

					this.valueBasedAppearance = value;

					if ( null != this.valueBasedAppearance )
						this.valueBasedAppearance.PropertyChanged += new System.EventHandler( this.OnValueBasedAppearancePropertyChanged );

					if ( null != this.Layout )
					{
						this.Layout.BumpCellChildElementsCacheVersion( );
						this.Layout.DirtyGridElement( );
					}

					this.NotifyPropChange( PropertyIds.ValueBasedAppearance );
				}
			}
		}

		/// <summary>
		/// Called by the code serializer and by the property browser to determine if the property should be serialized.
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeValueBasedAppearance( )
		{
			return null != this.valueBasedAppearance;
		}

		/// <summary>
		/// Resets the ValueBasedAppearance property to null/none.
		/// </summary>
		public void ResetValueBasedAppearance( )
		{
			this.ValueBasedAppearance = null;
		}

		/// <summary>
		/// Method used to enable free form formulas.
		/// </summary>
		/// <param name="context">The context - cell or row - in which the IUltraCalcReference is to be returned.</param>
		/// <returns>Returns an IUltraCalcReference object for the specified cell or row.</returns>
		public Infragistics.Win.CalcEngine.IUltraCalcReference GetReferenceFromContext( object context )
		{
			UltraGridCell cell = context as UltraGridCell;
			if ( null != cell )
				return cell.CalcReference;

			UltraGridRow row = context as UltraGridRow;
			if ( null != row )
				return row.CalcReference;

			return null;
		}

		/// <summary>
		/// Root level formula dialog reference node.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// This is the root level ReferenceNode to use for the formula generating dialog. The column returns null.
		/// </para>
		/// </remarks>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		[ Browsable( false ) ]
		public Infragistics.Win.CalcEngine.ReferenceNode FormulaDialogReferenceNode
		{
			get
			{
				return null;
			}
		}

		private void OnValueBasedAppearancePropertyChanged( object sender, System.EventArgs e )
		{
			if ( null != this.Layout )
			{
				this.Layout.BumpCellChildElementsCacheVersion( );
				this.Layout.DirtyGridElement( );
			}
		}

		#endregion // ValueBasedAppearance

		#region EditorComponent

		/// <summary>
		/// Gets or sets the component that provides the editor for this column.
		/// </summary>
		/// <remarks>
		/// The component must implement <see cref="Infragistics.Win.IProvidesEmbeddableEditor"/> and provide an editor that is appropriate for the column.
		/// </remarks>
        [TypeConverter( typeof( Infragistics.Win.EmbeddableEditorBase.EmbeddableEditorComponentConverter ) )]
		[ LocalizedDescription( "LD_UltraGridColumnTypeConverter_P_EditorComponent" ) ]
		public System.ComponentModel.Component EditorComponent
		{
			get
			{
				// Load from serialized data if dserialized component could not be loaded
				// right away. Delay loading is when the control gets added to the parent's
				// containment collection.
				if ( null == this.editorComponent && null != this.editorComponentName )
				{
					// Do not look for the serialized component in Visual studio designer.
					// 
					if ( this.IsInDesigner )
						return null;

					Control ctrl = GridUtils.GetRootControlForSearching( null != this.Layout ? this.Layout.Grid : null );
					System.ComponentModel.Component comp =
						Utilities.FindContainedComponentByName( ctrl, this.editorComponentName );

					if ( comp is IProvidesEmbeddableEditor &&
						this.IsEditorAppropriate( ((IProvidesEmbeddableEditor)comp).Editor ) )
					{
						this.InternalSetEditorComponent( comp );
					}

					// Clear this
					//
					this.editorComponentName = null;
				}

				return this.editorComponent;
			}
			set
			{
				System.ComponentModel.Component comp = value;

				if ( this.editorComponent != value )
				{
					if ( null != comp && ! ( comp is IProvidesEmbeddableEditor ) )
						throw new ArgumentException( SR.GetString( "LE_ArgumentException_316" ), SR.GetString( "LE_ArgumentException_317" ) );

					if ( comp != null && this.Layout != null && this.Layout.Grid != null && 
						false == this.Layout.Grid.Initializing )
					{
						IProvidesEmbeddableEditor ipede = comp as IProvidesEmbeddableEditor;
						if ( ipede != null )
						{
							EmbeddableEditorBase embeddableEditor = ipede.Editor;

							if ( false == this.IsEditorAppropriate( embeddableEditor ) )
							{
								string errorString = SR.GetString( "LER_Exception_338", ipede.GetType( ).Name );
								throw new ArgumentException( errorString, SR.GetString( "LER_ArguementException_317" ) );
							}
						}
					}

					this.InternalSetEditorComponent( comp );
				}
			}
		}

		/// <summary>
		/// Determines whether IDE should serialize EditorComponent property.
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeEditorComponent( )
		{
			return null != this.editorComponent || ! string.IsNullOrEmpty( this.editorComponentName );
		}

		protected void ResetEditorComponent(  )
		{
			this.InternalSetEditorComponent( null );
		}

		internal System.ComponentModel.Component EditorComponentResolved
		{
			get
			{
				return null != this.EditorComponent ? this.EditorComponent : this.EditorControl;
			}
		}

		private void InternalSetEditorComponent( System.ComponentModel.Component component )
		{
			if ( null != this.editorComponent )
				this.editorComponent.Disposed -= new System.EventHandler( this.OnEditorComponentDisposed );

			this.editorComponent = component;

			if ( null != this.editorComponent )
				this.editorComponent.Disposed += new System.EventHandler( this.OnEditorComponentDisposed );

			this.DirtyDefaultEditor( );
		}

		private void OnEditorComponentDisposed( object sender, System.EventArgs e )
		{
			this.ResetEditorComponent( );
		}

		#endregion // EditorComponent

		#region GroupByRowAppearance

		/// <summary>
		/// Returns an object that controls the appearance of a group's GroupByRow.
		/// </summary>
		/// <remarks>
		/// <p class="body">Use the <b>GroupByRowAppearance</b> to define the font, color settings, and border styles that are used for painting the group's GroupByRow.</p>
		/// </remarks>
		[ LocalizedCategory("LC_Appearance") ]
		[ LocalizedDescription("LD_UltraGridColumn_P_GroupByRowAppearance") ]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ) ]
		public Infragistics.Win.AppearanceBase GroupByRowAppearance
		{
			get
			{
				if ( null == this.groupByRowAppearanceHolder )
				{
					this.groupByRowAppearanceHolder = new Infragistics.Win.AppearanceHolder( );
					this.groupByRowAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				if ( null != this.Layout )
					this.groupByRowAppearanceHolder.Collection = this.Layout.Appearances;

				return this.groupByRowAppearanceHolder.Appearance;
			}
			set
			{
				if ( ! this.HasGroupByRowAppearance || value != this.groupByRowAppearanceHolder.Appearance )
				{
					if ( null == this.groupByRowAppearanceHolder )
					{
						this.groupByRowAppearanceHolder = new Infragistics.Win.AppearanceHolder( );
						this.groupByRowAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					if ( null != this.Layout )
						this.groupByRowAppearanceHolder.Collection = this.Layout.Appearances;

					this.groupByRowAppearanceHolder.Appearance = value;
					this.NotifyPropChange( PropertyIds.GroupByRowAppearance );
				}
			}
		}

		[ Browsable( false )]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		internal bool HasGroupByRowAppearance
		{
			get
			{
				return null != this.groupByRowAppearanceHolder
					? this.groupByRowAppearanceHolder.HasAppearance
					: false;
			}
		}

		/// <summary>
		/// Called by Infragistics code serializer code to determine if the GroupByRowAppearance property should be serialized.
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeGroupByRowAppearance( )
		{
			return this.HasGroupByRowAppearance
				? this.groupByRowAppearanceHolder.ShouldSerialize( )
				: false;
		}

		/// <summary>
		/// Resets the GroupByRowAppearance to its initial state.
		/// </summary>
		public void ResetGroupByRowAppearance( )
		{
			if ( this.HasGroupByRowAppearance )
			{
				this.groupByRowAppearanceHolder.Reset( );
				this.NotifyPropChange( PropertyIds.GroupByRowAppearance );
			}
		}

		#endregion // GroupByRowAppearance

		#region GroupByRowConnectorAppearance

		/// <summary>
		/// Appearance for lines connecting the group to its children rows.
		/// </summary>
		[ LocalizedCategory("LC_Appearance") ]
		[ LocalizedDescription("LD_UltraGridOverride_P_GroupByRowConnectorAppearance") ]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ) ]
		public Infragistics.Win.AppearanceBase GroupByRowConnectorAppearance
		{
			get
			{
				if ( null == this.groupByRowConnectorAppearanceHolder )
				{
					this.groupByRowConnectorAppearanceHolder = new Infragistics.Win.AppearanceHolder( );
					this.groupByRowConnectorAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				if ( null != this.Layout )
					this.groupByRowConnectorAppearanceHolder.Collection = this.Layout.Appearances;

				return this.groupByRowConnectorAppearanceHolder.Appearance;
			}
			set
			{
				if ( ! this.HasGroupByRowConnectorAppearance || value != this.groupByRowConnectorAppearanceHolder.Appearance )
				{
					if ( null == this.groupByRowConnectorAppearanceHolder )
					{
						this.groupByRowConnectorAppearanceHolder = new Infragistics.Win.AppearanceHolder( );
						this.groupByRowConnectorAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					if ( null != this.Layout )
						this.groupByRowConnectorAppearanceHolder.Collection = this.Layout.Appearances;

					this.groupByRowConnectorAppearanceHolder.Appearance = value;
					this.NotifyPropChange( PropertyIds.GroupByRowConnectorAppearance );
				}
			}
		}

		[ Browsable( false )]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		internal bool HasGroupByRowConnectorAppearance
		{
			get
			{
				return null != this.groupByRowConnectorAppearanceHolder
					? this.groupByRowConnectorAppearanceHolder.HasAppearance
					: false;
			}
		}

		/// <summary>
		/// Called by Infragistics code serializer code to determine if the GroupByRowConnectorAppearance property should be serialized.
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeGroupByRowConnectorAppearance( )
		{
			return this.HasGroupByRowConnectorAppearance
				? this.groupByRowConnectorAppearanceHolder.ShouldSerialize( )
				: false;
		}

		/// <summary>
		/// Resets the GroupByRowConnectorAppearance to its initial state.
		/// </summary>
		public void ResetGroupByRowConnectorAppearance( )
		{
			if ( this.HasGroupByRowConnectorAppearance )
			{
				this.groupByRowConnectorAppearanceHolder.Reset( );
				this.NotifyPropChange( PropertyIds.GroupByRowConnectorAppearance );
			}
		}

		#endregion // GroupByRowConnectorAppearance

		#region FilterOperandDropDownItems

		/// <summary>
		/// Filter operand that is to be dropped down for this left hand side column (this column).
		/// </summary>
		[ LocalizedCategory("LC_Behavior") ]
		[ LocalizedDescription("LD_UltraGridOverride_P_FilterDropDownOperands") ]
		[ System.ComponentModel.Editor( "Infragistics.Win.UltraWinGrid.DefaultableFlagsEnumUITypeEditor", typeof( System.Drawing.Design.UITypeEditor ) ) ]
		public FilterOperandDropDownItems FilterOperandDropDownItems
		{
			get
			{
				return this.filterOperandDropDownItems;
			}
			set
			{
				if ( this.filterOperandDropDownItems == value )
					return;

				GridUtils.ValidateEnum( "FilterDropDownOperands", typeof( FilterOperandDropDownItems ), value );

				this.filterOperandDropDownItems = value;

				this.NotifyPropChange( PropertyIds.FilterOperandDropDownItems );
			}
		}

		/// <summary>
		/// Returns the resolved value of the FilterOperandDropDownItems property.
		/// </summary>
		internal FilterOperandDropDownItems FilterOperandDropDownItemsResolved
		{
			get
			{
				if ( this.ShouldSerializeFilterOperandDropDownItems( ) )
					return this.FilterOperandDropDownItems;

				if ( this.Band.HasOverride && this.Band.Override.ShouldSerializeFilterOperandDropDownItems( ) )
					return this.Band.Override.FilterOperandDropDownItems;

				if ( this.Layout.HasOverride && this.Layout.Override.ShouldSerializeFilterOperandDropDownItems( ) )
					return this.Layout.Override.FilterOperandDropDownItems;

				return FilterOperandDropDownItems.Blanks | FilterOperandDropDownItems.NonBlanks
					| FilterOperandDropDownItems.Custom | FilterOperandDropDownItems.CellValues | FilterOperandDropDownItems.All;
			}
		}

		/// <summary>
		/// Determines if the FilterOperandDropDownItems should be routinely serialized (persisted).
		/// </summary>
		/// <returns></returns>
		protected internal bool ShouldSerializeFilterOperandDropDownItems( )
		{
			return this.filterOperandDropDownItems != FilterOperandDropDownItems.Default;
		}

		/// <summary>
		/// Resets the FilterOperandDropDownItems property to its default value.
		/// </summary>
		public void ResetFilterOperandDropDownItems( )
		{
			this.FilterOperandDropDownItems = FilterOperandDropDownItems.Default;
		}

		#endregion // FilterOperandDropDownItems
	}
}
