using System;
using System.Text;

using Infragistics.Win;
using System.ComponentModel;
using System.Data;
using Infragistics.Shared;

using System.Drawing;
using System.Runtime.Serialization;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing.Design;
using System.Security.Permissions;
using Infragistics.Win.Printing;
using System.Data.Common;
using Microsoft.Win32;
using Infragistics.Win.CalcEngine;
using Infragistics.Win.Layout;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinGrid
{
	#region UltraGridBand Class
	/// <summary>
	/// Represents a band in an UltraGrid.
	/// </summary>
	public partial class UltraGridBand : Infragistics.Shared.KeyedSubObjectBase, Infragistics.Win.UltraWinGrid.ISelectionStrategyProvider, System.Runtime.Serialization.ISerializable,
		Infragistics.Win.Layout.ILayoutGroup
	{
		#region Public Properties

		#region Misc

		/// <summary>
		/// This property is used to restrict the maximum number of rows that can be added to this band.
		/// By default, there is no limit to the maximum number of rows that can be added to a band.
		/// You can specify the maximum allowable rows by setting this property to a non-zero value.
		/// The default value of this property is Int32.MaxValue.
		/// </summary>
		[LocalizedDescription("LD_UltraGridBand_P_MaxRows")]
		[LocalizedCategory("LC_Behavior")]
		public int MaxRows
		{
			get
			{
				return this.maxRows;
			}
			set
			{
				if (value < 0)
					throw new ArgumentOutOfRangeException("MaxRows", value, Shared.SR.GetString("LE_ArgumentOutOfRangeException_40"));

				if (this.maxRows != value)
				{
					this.maxRows = value;

					if (Infragistics.Win.UltraWinGrid.XsdConstraintFlags.MaxRows == ( this.XsdSuppliedConstraints & Infragistics.Win.UltraWinGrid.XsdConstraintFlags.MaxRows ))
						this.XsdSuppliedConstraints = this.XsdSuppliedConstraints & ~( Infragistics.Win.UltraWinGrid.XsdConstraintFlags.MaxRows );

					this.NotifyPropChange( PropertyIds.MaxRows );
				}
			}
		}

		/// <summary>
		///  We need this method so we do not serialize maxRows when it equals to
		///  the default value.. 
		/// </summary>
		/// <returns>Whether the maxRows property is dirty.</returns>
		protected bool ShouldSerializeMaxRows()
		{
			return this.maxRows < int.MaxValue;
		}

		/// <summary>
		/// Method to enable control in the designer to reset the MaxRows.
		///  To reset the maxRows to its default value.. 
		/// </summary>
		public void ResetMaxRows()
		{
			this.MaxRows = int.MaxValue;
		}

		/// <summary>
		/// The base grid's XSD constraints.
		/// </summary>
		internal XsdConstraintFlags XsdSuppliedConstraints
		{
			get { return this.xsdSuppliedConstraints; }
			set { this.xsdSuppliedConstraints = value; }
		}



        internal GridBagLayoutAllowMoving AllowRowLayoutColMovingResolved
        {
            get
            {
                UltraGridLayout gridLayout = this.Layout;
                if (null != gridLayout)
                {
                    UltraGridBase grid = gridLayout.Grid;
                    if (null != grid && this.Layout.Grid.DesignMode)
                        return GridBagLayoutAllowMoving.AllowAll;
                }

                UltraGridLayout layout = this.Layout;
                if (null != layout && !(layout.Grid is UltraGrid))
                    return GridBagLayoutAllowMoving.None;

                GridBagLayoutAllowMoving val;
                if (layout.Grid.GetExternalAllowRowLayoutColMovingResolved(out val))
                    return val;

                GridBagLayoutAllowMoving ret = GridBagLayoutAllowMoving.Default;

                if (this.HasOverride)
                    ret = this.overrideObj.AllowRowLayoutColMoving;

                if (ret == GridBagLayoutAllowMoving.Default && this.layout.HasOverride)
                    ret = this.layout.Override.AllowRowLayoutColMoving;

                // If both are not set then look at the col moving and if col moving is enabled then enable col labels.
                //
                if (ret == GridBagLayoutAllowMoving.Default && this.HasOverride)
                {
                    AllowColMoving cm = this.overrideObj.AllowColMoving;

                    if (cm == AllowColMoving.WithinBand || cm == AllowColMoving.WithinGroup)
                        return GridBagLayoutAllowMoving.AllowAll;
                }

                if (ret == GridBagLayoutAllowMoving.Default && this.layout.HasOverride)
                {
                    AllowColMoving cm = this.layout.Override.AllowColMoving;

                    if (cm == AllowColMoving.WithinBand || cm == AllowColMoving.WithinGroup)
                        return GridBagLayoutAllowMoving.AllowAll;
                }

                if (ret == GridBagLayoutAllowMoving.Default)
                    ret = GridBagLayoutAllowMoving.None;

                return ret;
            }
        }

        internal GridBagLayoutAllowSpanSizing AllowRowLayoutCellSpanSizingResolved
        {
            get
            {
                UltraGridLayout gridLayout = this.Layout;
                if (null != gridLayout)
                {
                    UltraGridBase grid = gridLayout.Grid;
                    if (null != grid && this.Layout.Grid.DesignMode)
                        return GridBagLayoutAllowSpanSizing.AllowAll;
                }

                UltraGridLayout layout = this.Layout;
                if (null != layout && !(layout.Grid is UltraGrid))
                    return GridBagLayoutAllowSpanSizing.None;

                GridBagLayoutAllowSpanSizing ret = GridBagLayoutAllowSpanSizing.Default;

                if (this.HasOverride)
                    ret = this.overrideObj.AllowRowLayoutCellSpanSizing;

                if (ret == GridBagLayoutAllowSpanSizing.Default && this.layout.HasOverride)
                    ret = this.layout.Override.AllowRowLayoutCellSpanSizing;

                if (ret == GridBagLayoutAllowSpanSizing.Default)
                    ret = GridBagLayoutAllowSpanSizing.None;

                return ret;
            }
        }

        internal GridBagLayoutAllowSpanSizing AllowRowLayoutLabelSpanSizingResolved
        {
            get
            {
                UltraGridLayout gridLayout = this.Layout;
                if (null != gridLayout)
                {
                    UltraGridBase grid = gridLayout.Grid;
                    if (null != grid && this.Layout.Grid.DesignMode)
                        return GridBagLayoutAllowSpanSizing.AllowAll;
                }

                UltraGridLayout layout = this.Layout;
                if (null != layout && !(layout.Grid is UltraGrid))
                    return GridBagLayoutAllowSpanSizing.None;

                GridBagLayoutAllowSpanSizing ret = GridBagLayoutAllowSpanSizing.Default;

                if (this.HasOverride)
                    ret = this.overrideObj.AllowRowLayoutLabelSpanSizing;

                if (ret == GridBagLayoutAllowSpanSizing.Default && this.layout.HasOverride)
                    ret = this.layout.Override.AllowRowLayoutLabelSpanSizing;

                if (ret == GridBagLayoutAllowSpanSizing.Default)
                    ret = GridBagLayoutAllowSpanSizing.None;

                return ret;
            }
        }

		/// <summary>
		/// Specifies a boolean value that determines whether the current band can appear in the column chooser.
		/// </summary>
		/// <seealso cref="UltraGridColumn.ExcludeFromColumnChooser"/>
		[LocalizedDescription("LD_UltraGridBand_P_ExcludeFromColumnChooser")]
		public Infragistics.Win.UltraWinGrid.ExcludeFromColumnChooser ExcludeFromColumnChooser
		{
			get
			{
				return this.excludeFromColumnChooser;
			}
			set
			{
				if (value != this.excludeFromColumnChooser)
				{
					GridUtils.ValidateEnum(typeof(Infragistics.Win.UltraWinGrid.ExcludeFromColumnChooser), value);

					this.excludeFromColumnChooser = value;
					this.NotifyPropChange(PropertyIds.ExcludeFromColumnChooser);
				}				
			}
		}

		/// <summary>
		/// Returns true if non-default (ExcludeFromColumnChooser.Default) value has be assigned to this object's ExcludeFromColumnChooser property.
		/// </summary>
		// Added so it can get serialized
		//
		protected internal bool ShouldSerializeExcludeFromColumnChooser() 
		{ 
			return Infragistics.Win.UltraWinGrid.ExcludeFromColumnChooser.Default != this.excludeFromColumnChooser;
		}

		/// <summary>
		/// Resets ExcludeFromColumnChooser back to default.
		/// </summary>
		// Added so it can get serialized
		//
		public void ResetExcludeFromColumnChooser() { this.ExcludeFromColumnChooser = Infragistics.Win.UltraWinGrid.ExcludeFromColumnChooser.Default; }


		/// <summary>
		/// Resolved placement for this band header.
		/// </summary>
		// Added a band header related property to column because we have moved the
		// basic code for that property into the headers. Since header placement is a common
		// code, added this band level property.
		//
		[ Browsable( false ) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public HeaderPlacement HeaderPlacementResolved
		{
			get
			{
				// In commands mode, always make the header fixed on top.
				ViewStyleBase vs = this.Layout == null ? null : this.Layout.ViewStyleImpl;
				if ( null != vs && ( !vs.IsMultiBandDisplay || vs.HasMultiRowTiers ) )
					return HeaderPlacement.FixedOnTop;

				HeaderPlacement headerPlacement = this.HasOverride ? this.overrideObj.HeaderPlacement : HeaderPlacement.Default;

				if ( HeaderPlacement.Default == headerPlacement && this.layout.HasOverride )
					headerPlacement = this.layout.Override.HeaderPlacement;

				if ( HeaderPlacement.Default == headerPlacement )
					headerPlacement = HeaderPlacement.RepeatOnBreak;

				return headerPlacement;
			}
		}

		// Added HeadersAreaVisible property. This property is used by the layout
		// to check whether the headers are visible on the current rows.
		// Had to do this because previously we were just checking the resolved
		// header placement to see if headers are visible. Because of the exception
		// in comand mode, we just wanted to double check if the headers were really
		// visible on the specified rows.
		//
		internal bool HeadersAreaVisible
		{
			get
			{
				return this.GetTotalHeaderHeight() > 0;
			}
		}

		private void VerifyTabOrderedColumns()
		{
			if ( null == this.tabOrderedColumns )
			{
				// Get unordered list of columns first.
				//
				Infragistics.Win.UltraWinGrid.HeadersCollection hdrsCol = this.OrderedColumnHeaders;
				List<UltraGridColumn> unorderedColumns = new List<UltraGridColumn>( );
				foreach ( HeaderBase header in hdrsCol )
				{
					UltraGridColumn column = header.Column;
					if ( ((ILayoutItem)column).IsVisible && column.IsVisibleInLayout )
					{
						unorderedColumns.Add( column );
					}
				}

				// Get all the visible columns from the bands's Columns collection by navigating
				// through it using GetRelatedVisibleCol. This way we will get the columns that
				// are in between for each navigation.
				//
				List<UltraGridColumn> allVisibleColumns = new List<UltraGridColumn>( );
				UltraGridColumn allVisibleColumn = this.GetRelatedVisibleCol( null, NavigateType.First, true, false );
				while ( null != allVisibleColumn )
				{
					allVisibleColumns.Add( allVisibleColumn );
					allVisibleColumn = this.GetRelatedVisibleCol( allVisibleColumn, NavigateType.Next, true, false );
				}

				// Sort the columns in place by their closeness to the first column in the Columns col.
				//
				UltraGridColumn[] orderedColumns = unorderedColumns.ToArray( );
				Utilities.SortMergeGeneric( orderedColumns,
					new UltraGridBand.TabIndexComparer( allVisibleColumns ) );

				// Add the ordered columns to the TabOrderedColumns collection.
				//
				if ( null == this.tabOrderedColumns )
				{
					this.tabOrderedColumns = new HeadersCollection( orderedColumns.Length );
				}

				// InternalClear is faster than Clear.
				//
				this.tabOrderedColumns.InternalClear( );

				foreach ( UltraGridColumn column in orderedColumns )
				{
					this.tabOrderedColumns.InternalAdd( column.Header );
				}
			}
		}

		internal void DirtyTabOrderedColumns()
		{
			this.tabOrderedColumns = null;
		}

		internal HeadersCollection TabOrderedColumns
		{
			get
			{
				this.VerifyTabOrderedColumns( );

				return this.tabOrderedColumns;
			}
		}

		#endregion Misc

		#region Multi-Cell Operations Related

		internal AllowMultiCellOperation AllowMultiCellOperationsResolved
		{
			get
			{
				int /* AllowMultiCellOperation */ ret = this.HasOverride ? (int)this.overrideObj.AllowMultiCellOperations : (int)AllowMultiCellOperation.Default;

				if ( AllowMultiCellOperation.Default == (AllowMultiCellOperation)ret && this.layout.HasOverride )
				{
					ret = (int)this.layout.Override.AllowMultiCellOperations;
				}

				if ( AllowMultiCellOperation.Default == (AllowMultiCellOperation)ret )
					ret = (int)AllowMultiCellOperation.None;

				return (AllowMultiCellOperation)ret;
			}
		}

		internal bool IsMultiCellOperationAllowed( MultiCellOperation operation )
		{
			AllowMultiCellOperation allowed = this.AllowMultiCellOperationsResolved;
			bool ret = false;

			switch ( operation )
			{
				case MultiCellOperation.Copy:
					ret = ( 0 != ( 6/*AllowMultiCellOperation.Copy | AllowMultiCellOperation.CopyWithHeaders*/ & (int)allowed ) );
					break;
				case MultiCellOperation.Cut:
					ret = ( 0 != ( 8/*AllowMultiCellOperation.Cut*/ & (int)allowed ) );
					break;
				case MultiCellOperation.Delete:
					ret = ( 0 != ( 16/*AllowMultiCellOperation.Delete*/ & (int)allowed ) );
					break;
				case MultiCellOperation.Paste:
					ret = ( 0 != ( UltraGridBand.SUMMARY_LAYOUT_MANAGER_CACHE_LENGTH/*AllowMultiCellOperation.Paste*/ & (int)allowed ) );
					break;
				case MultiCellOperation.Undo:
					ret = ( 0 != ( 64/*AllowMultiCellOperation.Undo*/ & (int)allowed ) );
					break;
				case MultiCellOperation.Redo:
					ret = ( 0 != ( 128/*AllowMultiCellOperation.Redo*/ & (int)allowed ) );
					break;
			}

			return ret;
		}

		// Added IEnumerable to pass the RowEnumerator to. We need to enumerate rows
		// in different ways because of cell range selection behavior where just by
		// expanding the parent row doesn't select the child rows and the only way
		// to select them would be if you used the shift key.
		//
		/// <summary>
		/// Returns RowEnumerator
		/// </summary>
		public IEnumerable GetRowEnumerator( GridRowType rowTypes )
		{
			return this.Layout.Rows.GetRowEnumerator( rowTypes, this, this );
		}



		#endregion // Multi-Cell Operations Related

		#region MultiCellSelectionModeResolved

		internal MultiCellSelectionMode MultiCellSelectionModeResolved
		{
			get
			{
				// Use overriden value if available.  
				//
				int _multiCellSelectionMode = this.HasOverride ? (int)this.overrideObj.MultiCellSelectionMode : (int)MultiCellSelectionMode.Inherit;

				if ( (int)MultiCellSelectionMode.Inherit == _multiCellSelectionMode && this.layout.HasOverride )
					_multiCellSelectionMode = (int)this.layout.Override.MultiCellSelectionMode;

				if ( (int)MultiCellSelectionMode.Inherit == _multiCellSelectionMode )
					_multiCellSelectionMode = (int)MultiCellSelectionMode.Standard;
					
				return (MultiCellSelectionMode)_multiCellSelectionMode;
			}
		}

		internal bool SnakeCellSelectionResolved
		{
			get
			{
				MultiCellSelectionMode mode = this.MultiCellSelectionModeResolved;

				if ( MultiCellSelectionMode.Snaking == mode )
					return true;

				return this.Layout.Snaking;
			}
		}



		#endregion // MultiCellSelectionModeResolved

		#region UIP Related

		#region RowEditTemplate

		/// <summary>
		/// A user-defined control that can be displayed for edit purposes when the row enters edit mode.
		/// </summary>
		/// <seealso cref="UltraGridRowEditTemplate.Band"/>
		/// <seealso cref="PropertyIds.RowEditTemplateUIType" access="read/write"/>
		[LocalizedDescription("LD_UltraGridBand_P_RowEditTemplate")]
		[LocalizedCategory("LC_Behavior")]
		[Editor( "Infragistics.Win.UltraWinGrid.RowEditTemplateUITypeEditor", typeof( UITypeEditor ) )]
		public UltraGridRowEditTemplate RowEditTemplate
		{
			get
			{
				// Added serialization support for the RowEditTemplate property.
				// 
				if ( null != this.rowEditTemplate )
					return this.rowEditTemplate;

				if ( null != this.rowEditTemplateControlName )
				{
					UltraGridRowEditTemplate rowEditTmpl 
						= this.SearchForTemplateWithName( this.rowEditTemplateControlName );
					if ( null != rowEditTmpl )
					{
						if ( null == rowEditTmpl.Band || rowEditTmpl.Band == this )
							this.rowEditTemplate = rowEditTmpl;
					}

					this.rowEditTemplateControlName = null;
				}

				return this.rowEditTemplate;
			}
			set
			{
				if ( this.rowEditTemplate == value )
					return;

				if ( null != value && null != value.Band && value.Band != this )
					throw new InvalidOperationException( Shared.SR.GetString( "LE_UltraGridRowEditTemplate_SetToMultipleBands" ) );

				if ( null != this.rowEditTemplate )
				{
					if ( this.rowEditTemplate.IsShown )
						throw new InvalidOperationException( Shared.SR.GetString( "LE_UltraGridRowOrBand_SetTemplateWhileShown" ) );

					this.rowEditTemplate.Initialize( null );
				}

				this.rowEditTemplate = value;
				if ( null != this.rowEditTemplate )
					this.rowEditTemplate.Initialize( this );

				this.NotifyPropChange( PropertyIds.RowEditTemplate );
			}
		}

		/// <summary>
		/// returns true if value has been assigned to the bands Row Edit Template
		/// Used by design time serialization
		/// </summary>
		protected bool ShouldSerializeRowEditTemplate( )
		{
			return null != this.rowEditTemplate || ( null != this.rowEditTemplateControlName && this.rowEditTemplateControlName.Length > 0 );
		}
		
		/// <summary>
		/// Sets the Row Edit Template to null
		/// </summary>
		public void ResetRowEditTemplate( )
		{
			this.RowEditTemplate = null;
		}
		
		private RowEditTemplateUIType RowEditTemplateUITypeResolvedDefault
		{
			get
			{
				if ( this.HasOverride && this.Override.ShouldSerializeRowEditTemplateUIType( ) )
					return this.Override.RowEditTemplateUIType;

				if ( this.layout.HasOverride
					&& this.layout.Override.ShouldSerializeRowEditTemplateUIType( ) )
					return this.layout.Override.RowEditTemplateUIType;

				return RowEditTemplateUIType.Default;
			}
		}

		internal RowEditTemplateUIType RowEditTemplateUITypeResolved
		{
			get
			{
				RowEditTemplateUIType rowEditTemplateUIType = this.RowEditTemplateUITypeResolvedDefault;

				if ( RowEditTemplateUIType.Default == rowEditTemplateUIType )
				{
					// Don't show the row selector image unless enabled by setting the
					// RowEditTemplateUIType property to include the RowSelectorImage.
					// 
					return RowEditTemplateUIType.OnEnterEditMode;
				}

				return rowEditTemplateUIType;
			}
		}

		UltraGridRowEditTemplate SearchForTemplateWithName( string ctrlName )
		{
			UltraGridRowEditTemplate findTemplate = null;
			
			try
			{
				Control rootControl = null; 
				
				if (  this.Layout != null )
				{
					UltraGridBase gridBase = this.Layout.Grid;

					if ( gridBase != null )
					{
						Control parent = gridBase.Parent;

						while ( parent  != null )
						{
							if (  parent.Controls != null )
							{
								findTemplate = this.SearchForTemplateWithName( parent.Controls,
									ctrlName, false );
							}

							if ( findTemplate != null )
							{
							
								return findTemplate;
							}

							parent = parent.Parent;
						}
					}
				}

				rootControl = GridUtils.GetRootControlForSearching( this.Layout == null ? null : this.Layout.Grid ); 
				
				if( rootControl != null )
					findTemplate = this.SearchForTemplateWithName( 
						rootControl.Controls, ctrlName, true );
			}
			catch ( Exception )
			{				
			}

			return findTemplate;
		}

		private UltraGridRowEditTemplate SearchForTemplateWithName( 
			Control.ControlCollection controls, string name, bool recursive )
		{
			if ( null == controls )
				return null;

			UltraGridRowEditTemplate findTemplate = null;

			foreach ( Control ctrl in controls )
			{
				if ( ctrl is UltraGridRowEditTemplate && ctrl.Name.Equals( name ) )
				{
					findTemplate = ctrl as UltraGridRowEditTemplate;
					break;
				}
				else if ( ( ctrl.Controls != null ) && ( ctrl.Controls.Count > 0 ) 
					&& recursive )
				{
					findTemplate = this.SearchForTemplateWithName( ctrl.Controls, name, recursive );
					if ( findTemplate != null )
						break;
				}
			}

			return findTemplate;
		}

		private Image RowEditTemplateRowSelectorImageDefault
		{
			get
			{
				if ( null == this.rowEditTemplateRowSelectorImageDefault )
					this.rowEditTemplateRowSelectorImageDefault 
						= UltraGridLayout.GetImageFromResourse( "Images.UltraGridRowEditTemplateLauncher.png" );

				return this.rowEditTemplateRowSelectorImageDefault;
			}
		}

		internal Image RowEditTemplateRowSelectorImageResolved
		{
			get
			{
				object val;
				if ( !StyleUtils.GetCachedPropertyVal( this, StyleUtils.CustomProperty.RowEditTemplateRowSelectorImage, out val ) )
				{
					Image image = null != this.overrideObj 
						? this.overrideObj.RowEditTemplateRowSelectorImage 
						: null;

					if ( null == image && this.layout.HasOverride ) 
						image = this.layout.Override.RowEditTemplateRowSelectorImage;

					val = StyleUtils.CachePropertyValue( this, StyleUtils.CustomProperty.RowEditTemplateRowSelectorImage, image, null, this.RowEditTemplateRowSelectorImageDefault );
				}

				return (Image)val;
			}
		}

		#endregion // RowEditTemplate

		#region PerformAutoResizeColumns

		/// <summary>
		/// Resizes all the visible columns in a band to their optimal widths as calculated by <see cref="Infragistics.Win.UltraWinGrid.UltraGridColumn.CalculateAutoResizeWidth(PerformAutoSizeType,bool)" />.
		/// </summary>
		/// <param name="sizeHiddenColumns">Determines whether to resize hidden columns as well.</param>
		/// <param name="autoSizeType">Determines the type of resize calculation to perform when sizing columns for which <see cref="Infragistics.Win.UltraWinGrid.UltraGridColumn.CanPerformAutoResize"/> is true..</param>
		public void PerformAutoResizeColumns( bool sizeHiddenColumns, PerformAutoSizeType autoSizeType )
		{
			this.PerformAutoResizeColumns( sizeHiddenColumns, autoSizeType, true );
		}

		/// <summary>
		/// Resizes all the visible columns in a band to their optimal widths as calculated by <see cref="Infragistics.Win.UltraWinGrid.UltraGridColumn.CalculateAutoResizeWidth(PerformAutoSizeType, bool)" />.
		/// </summary>
		/// <param name="sizeHiddenColumns">Determines whether to resize hidden columns as well.</param>
		/// <param name="autoSizeType">Determines the type of resize calculation to perform when sizing columns for which <see cref="UltraGridColumn.CanPerformAutoResize"/> is true.</param>
		/// <param name="includeHeader"> Determines whether the header is included in resize calculations.</param> 
		public void PerformAutoResizeColumns( bool sizeHiddenColumns, PerformAutoSizeType autoSizeType, bool includeHeader)
		{
			// Now call a private worker function to actually resize the columns
			//
			this.PerformAutoResizeHelper( sizeHiddenColumns, autoSizeType, includeHeader );
			
		}


		/// <summary>
		/// Resizes all the visible columns in a band to their optimal widths as calculated by <see cref="Infragistics.Win.UltraWinGrid.UltraGridColumn.CalculateAutoResizeWidth(PerformAutoSizeType,AutoResizeColumnWidthOptions)" />.
		/// </summary>
		/// <param name="sizeHiddenColumns">Determines whether to resize hidden columns as well.</param>
		/// <param name="autoSizeType">Determines the type of resize calculation to perform when sizing columns for which <see cref="Infragistics.Win.UltraWinGrid.UltraGridColumn.CanPerformAutoResize"/> is true..</param>
		/// <param name="autoResizeColumnWidthOptions">Options to consider for auto-sizing</param>
		public void PerformAutoResizeColumns(bool sizeHiddenColumns, PerformAutoSizeType autoSizeType, AutoResizeColumnWidthOptions autoResizeColumnWidthOptions)
		{
			this.PerformAutoResizeHelper(sizeHiddenColumns, autoSizeType, autoResizeColumnWidthOptions);
		}
		private void PerformAutoResizeHelper(bool sizeHiddenColumns, PerformAutoSizeType autoSizeType, bool includeHeader)
		{
			// if in card view do not resize
			//
			if ( this.CardView )
				return;

			// If we are not sizing hidden columns and this band is hidden
			// then eject out straight away
			//
			if ( this.HiddenResolved && !sizeHiddenColumns )
				return;

			// if not then resize all columns in the band
			//
			foreach( UltraGridColumn column in this.Columns )
			{
				if ( !column.IsChaptered
					&& ( sizeHiddenColumns || !column.HiddenResolved ) )
				{
					column.PerformAutoResize( autoSizeType, includeHeader );
				}
			}
		}
		private void PerformAutoResizeHelper(bool sizeHiddenColumns, PerformAutoSizeType autoSizeType, AutoResizeColumnWidthOptions autoResizeColumnWithOptions)
		{
			// if in card view do not resize
			//
			if ( this.CardView )
				return;

			// If we are not sizing hidden columns and this band is hidden
			// then eject out straight away
			//
			if ( this.HiddenResolved && !sizeHiddenColumns )
				return;

			// if not then resize all columns in the band
			//
			foreach( UltraGridColumn column in this.Columns )
			{
				if ( !column.IsChaptered
					&& ( sizeHiddenColumns || !column.HiddenResolved ) )
				{
					column.PerformAutoResize( autoSizeType, autoResizeColumnWithOptions );
				}
			}
		}


		#endregion // PerformAutoResizeColumns

		#region PerformAutoResizeCards
		/// <summary>
		/// Resizes the card cells and card labels to their optimal widths as calculated by the <see cref="UltraGridColumn.CalculateAutoResizeWidth(PerformAutoSizeType, bool)"/> method.
		/// </summary>
		/// <remarks>
		/// <p class="body">In order to size the card label, if the <see cref="UltraGridCardSettings.Style"/> property of the band's <see cref="UltraGridBand.CardSettings"/> object is set to the <b>FixedLabelWidth</b> member of the CardStyle enumeration, the CardSettings.<see cref="UltraGridCardSettings.LabelWidth"/> property is also set based on the size of the card labels. The card label width is independent for each band. 
		/// </p>
		/// <p class="note"><b>Note</b>  
		/// This method can only be called when the <see cref="UltraGridBand.CardView"/> property of the band is set to <b>True</b>.
		/// </p>
		/// </remarks>
		/// <param name="includeHiddenColumns">Determines whether to resize hidden columns as well. Visibility is determined by the value of the <see cref="UltraGridColumn.Hidden"/> property.</param>
		/// <seealso cref="UltraGridBand.CardView"/>
		/// <seealso cref="UltraGridLayout.CardSettings"/>
		/// <seealso cref="UltraGridBand.CardSettings"/>
		/// <seealso cref="UltraGridCardSettings.LabelWidth"/>
		/// <seealso cref="UltraGridCardSettings.Width"/>
		/// <seealso cref="UltraGridCardSettings.Style"/>
		/// <seealso cref="UltraGridColumn.CalculateAutoResizeWidth"/>
		/// <seealso cref="UltraGridBand.PerformAutoResizeColumns"/> 
		/// <seealso cref="UltraGridColumn.PerformAutoResize(PerformAutoSizeType, bool)"/>
		public void PerformAutoResizeCards( bool includeHiddenColumns )
		{
			// Exit out if we are not in card view
			//
			if ( !this.CardView )
				return;

			// In classic mode, the other columns in that band are not 
			// visible, hence, we shouldn't auto-size columns for that
			// band.
			//
			if ( this.HiddenResolved && !includeHiddenColumns )
				return;

			// Calculate the max width of all the columns.
			//
			int maxCardWidth = 0;
			if ( includeHiddenColumns || !this.HiddenResolved )
			{
				foreach( UltraGridColumn column in this.Columns )
				{
					if ( !column.IsChaptered && ( includeHiddenColumns || !column.HiddenResolved ) )
					{
						// Calculate the resize width. 
						//
						int width = column.CalculateAutoResizeWidth( 
							PerformAutoSizeType.AllRowsInBand,
							false );

						// Add the columns to the maximum
						//
						maxCardWidth = Math.Max( maxCardWidth, width );
					}
				}
			}

			// Add the card label width the the max we have.
			//
			if ( CardStyle.CardAreaOnly != this.CardSettings.StyleResolved )
				maxCardWidth += this.CardLabelWidthResolvedHelper( false );

			this.CardSettings.Width = maxCardWidth;
		}
		#endregion // PerformAutoResizeCards

		#region ColumnHeaderTextOrientation

		internal TextOrientationInfo ColumnHeaderTextOrientationResolved
		{
			get
			{
				if ( null != this.overrideObj
					&& this.overrideObj.ShouldSerializeColumnHeaderTextOrientation( ) )
					return this.overrideObj.ColumnHeaderTextOrientation;

				if ( this.layout.HasOverride && this.layout.Override.ShouldSerializeColumnHeaderTextOrientation( ) )
					return this.layout.Override.ColumnHeaderTextOrientation;

				return null;
			}
		}

		#endregion // ColumnHeaderTextOrientation

		#region GroupHeaderTextOrientation

		internal TextOrientationInfo GroupHeaderTextOrientationResolved
		{
			get
			{
				if ( null != this.overrideObj && this.overrideObj.ShouldSerializeGroupHeaderTextOrientation( ) )
					return this.overrideObj.GroupHeaderTextOrientation;

				if ( this.layout.HasOverride && this.layout.Override.ShouldSerializeGroupHeaderTextOrientation( ) )
					return this.layout.Override.GroupHeaderTextOrientation;

				return null;
			}
		}
		#endregion // GroupHeaderTextOrientation

		#endregion UIP Related

		#region VisiblePosition

		/// <summary>
		/// Determines the horizontal position of the band relative to the other bands. This property is enabled only when <see cref="UltraGridLayout.ViewStyle"/> is set to <b>MultiBand</b>.
		/// </summary>
		///
		/// <remarks>
		/// Hidden bands are removed from the hierarchy (therefore from the sorted bands collection) and all of the visible bands are rearranged to reflect the hierarchy. The band position, however, is not changed, so if hidden bands are unhidden they will appear in the same position they were in before.
		/// For example, there are 3 related bands: parent, child, grandchild. <i>VisiblePosition</i> is equal to 1 for parent, 2 for child and 3 for grandchild. In this case , the order of the bands will be: parent, child, grandchild.  
		/// If we make the parent band invisible - child band will become the first, grandchild will move to the second place. 
		/// If the parent band is visible again, it will switch back to the first position.
		/// </remarks>
		/// <seealso cref="UltraGridLayout.SortedBands"/>
		[ LocalizedCategory("LC_Display") ]
		[ LocalizedDescription("LD_UltraGridBand_P_VisiblePosition") ]
		public int VisiblePosition 
		{
			get { return visiblePosition; }
			set 
			{ 
				if ( visiblePosition != value )
				{
					visiblePosition = value;
					this.NotifyPropChange( PropertyIds.VisiblePosition, null );
				}
			}
		}

		
		/// <summary>
		/// Shoulds the serialize VisiblePosition property
		/// </summary>
		/// <returns>true if the property has been changed from its default value</returns>
		protected bool ShouldSerializeVisiblePosition() 
		{
			return 0 != this.visiblePosition;
		}
		
		/// <summary>
		/// Resets the VisiblePosition property to its default value
		/// </summary>
		public void ResetVisiblePosition()
		{
			this.VisiblePosition = 0;
		}

		#endregion VisiblePosition

		#region SortedIndex
		/// <summary>
		/// Indicates the index of this band within the layout's SortedBands collection.
		/// </summary>
		[ Browsable( false )]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		[ LocalizedDescription("LD_UltraGridBand_P_SortedIndex")]
		[ MergableProperty( false ) ]
		public int SortedIndex
		{
			get 
			{
				return this.layout.SortedBands.IndexOf( this );
			}
		}
		#endregion SortedIndex

		#endregion Public Properties

		#region Header CheckBox Related

		internal void ResetCachedList( )
		{
			this.cachedList = null;
		}

		internal CheckState GetHeaderCheckState( UltraGridColumn column )
		{
			if ( !this.IsCachedCheckStateValid( column ) )
			{
				CheckState checkState = column.GetHeaderCheckedStateBasedOnCellValues( null );
				this.SetCheckStateCache( column, checkState, false, false );
			}
			
			return this.checkStateCache[ column ];
		}

		private bool IsCachedCheckStateValid( UltraGridColumn column )
		{
			if ( !this.checkStateCacheValidHashTable.ContainsKey( column ) )
				return false;

			return this.checkStateCacheValidHashTable[ column ];
		}

		internal void DirtyCheckStateCacheValidEntry( UltraGridColumn column )
		{
			if ( null == column )
			{
				this.checkStateCacheValidHashTable.Clear( );
			}
			else
			{
				this.checkStateCacheValidHashTable[ column ] = false;
			}
		}

		internal void SetCheckStateCache( UltraGridColumn column, CheckState state, 
			bool isCancelable, bool synchronize )
		{
			// Exit edit mode if we are about to change header checkbox check state.
			//
			if ( synchronize )
			{
				UltraGrid grid = this.Layout.Grid as UltraGrid;
				if ( null != grid && null != grid.ActiveCell && grid.ActiveCell.IsInEditMode && 
					grid.ActiveCell.ExitEditMode( false, false ) )
					return;
			}

			CheckState newState = state;
			bool oldStatesContainsColumn = this.checkStateCache.ContainsKey( column );

			if ( !oldStatesContainsColumn || this.checkStateCache[ column ] != newState )
			{
				// First fire BeforeHeaderCheckStateChanged even since this is the common
				// code and is called for band, row and column colleciotn. 
				//
				// The old check state parameter is passed for backwards compatibility so
				// we can preserve the old value.
				//
				CheckState oldCheckState = oldStatesContainsColumn 
					  ? this.checkStateCache[ column ] 
					  : CheckState.Indeterminate;
				BeforeHeaderCheckStateChangedEventArgs e = 
					new BeforeHeaderCheckStateChangedEventArgs( column, null, newState, oldCheckState, isCancelable );

				this.Layout.Grid.FireCommonEvent( CommonEventIds.BeforeHeaderCheckStateChanged, e );

				if ( e.Cancel && isCancelable )
					return;

				newState = e.NewCheckState;

				this.checkStateCache[ column ] = newState;

				// Dirty the UI elements.
				//
				column.DirtyHeaderUIElements( null );

				if ( synchronize 
					&& HeaderCheckBoxSynchronization.Band == column.HeaderCheckBoxSynchronizationResolved
					&& ( CheckState.Indeterminate != newState ) )
					column.SetCellValuesBasedOnCheckState( null, newState );

				// Fire after event.
				//
				this.Layout.Grid.FireCommonEvent( CommonEventIds.AfterHeaderCheckStateChanged, new AfterHeaderCheckStateChangedEventArgs( column, null ) );
			}

			this.checkStateCacheValidHashTable[ column ] = true;
		}

		internal bool ContainsColumnWithVisibleHeaderCheckBoxOnTopOrBottom
		{
			get
			{
				if ( !this.isCachedContainsCheckboxOnTopOrBottomValid )
				{
					bool containsCheckboxOnTopOrBottom = false;
					foreach ( UltraGridColumn column in this.Columns )
					{
						HeaderCheckBoxAlignment align = column.HeaderCheckBoxAlignmentResolved;
						if ( !column.HiddenResolved && !column.Header.HiddenResolved
							&& column.IsHeaderCheckBoxVisible )
						{
							if ( HeaderCheckBoxAlignment.Top == align || HeaderCheckBoxAlignment.Bottom == align )
							{
								containsCheckboxOnTopOrBottom = true;
								break;
							}
						}
					}

					this.cachedContainsCheckboxOnTopOrBottom = containsCheckboxOnTopOrBottom;
					this.isCachedContainsCheckboxOnTopOrBottomValid = true;
				}

				return this.cachedContainsCheckboxOnTopOrBottom;
			}
		}

		internal HeaderCheckBoxVisibility HeaderCheckBoxVisibilityResolved
		{
			get
			{
				if ( this.HasOverride && this.Override.ShouldSerializeHeaderCheckBoxVisibility( ) )
					return this.Override.HeaderCheckBoxVisibility;

				if ( null != this.Layout && this.Layout.HasOverride
					&& this.Layout.Override.ShouldSerializeHeaderCheckBoxVisibility( ) )
					return this.Layout.Override.HeaderCheckBoxVisibility;

				return HeaderCheckBoxVisibility.Never;
			}
		}

		internal HeaderCheckBoxAlignment HeaderCheckBoxAlignmentResolved
		{
			get
			{
				HeaderCheckBoxAlignment align = HeaderCheckBoxAlignment.Default;

				object cachedAlignment;
				if ( !StyleUtils.GetCachedPropertyVal( this, StyleUtils.CustomProperty.HeaderCheckBoxAlignment, out cachedAlignment ) )
				{
					if ( this.HasOverride && this.Override.ShouldSerializeHeaderCheckBoxAlignment( ) )
						align = this.Override.HeaderCheckBoxAlignment;
					else if ( null != this.Layout && this.Layout.HasOverride 
						&& this.Layout.Override.ShouldSerializeHeaderCheckBoxAlignment( ) )
						align = this.Layout.Override.HeaderCheckBoxAlignment;

					cachedAlignment = StyleUtils.CachePropertyValue( this, StyleUtils.CustomProperty.HeaderCheckBoxAlignment,
						align, HeaderCheckBoxAlignment.Default, HeaderCheckBoxAlignment.Default );
				}

				return (HeaderCheckBoxAlignment)cachedAlignment;
			}
		}

		internal HeaderCheckBoxSynchronization HeaderCheckBoxSynchronizationResolved
		{
			get
			{
				if ( this.HasOverride && this.Override.ShouldSerializeHeaderCheckBoxSynchronization( ) )
					return this.Override.HeaderCheckBoxSynchronization;

				if ( null != this.Layout && this.Layout.HasOverride 
					&& this.Layout.Override.ShouldSerializeHeaderCheckBoxSynchronization( ) )
					return this.Layout.Override.HeaderCheckBoxSynchronization;

				return HeaderCheckBoxSynchronization.Default;
			}
		}
		

		// We need a version int that gets incremented every time new checkbox state
		// is set.
		//
		internal int HeaderCheckBoxSynchronizationVersion
		{
			get { return this.headerCheckBoxSynchronizationVersion; }
		}

		internal void BumpHeaderCheckBoxSynchronizationVersion( )
		{
			unchecked
			{
				this.headerCheckBoxSynchronizationVersion++;
			}
		}

		internal bool IsCachedContainsCheckboxOnTopOrBottomValid
		{
			get { return this.isCachedContainsCheckboxOnTopOrBottomValid; }
		}

		internal void DirtyCachedContainsCheckboxOnTopOrBottom( )
		{
			this.isCachedContainsCheckboxOnTopOrBottomValid = false;
		}
		#endregion Header CheckBox Related

		#region IFilterUIProviderResolved

		internal IFilterUIProvider FilterUIProviderResolved
		{
			get
			{
				if ( null != this.overrideObj && this.overrideObj.ShouldSerializeFilterUIProvider( ) )
					return this.overrideObj.FilterUIProvider;

				if ( this.layout.HasOverride 
					&& this.layout.Override.ShouldSerializeFilterUIProvider( ) )
					return this.layout.Override.FilterUIProvider;

				return null;
			}
		}

		#endregion // IFilterUIProviderResolved
	}
	#endregion UltraGridBand Class
}
