using System;
using System.Drawing;
using System.Windows.Forms;

using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.Layout;

namespace Infragistics.Win.UltraWinGrid
{
	public abstract partial class UltraGridBase : IGridDesignInfo
	{
		#region Member Variables

		private UltraGridRow tempActiveRow;
		private Form columnChooserForm;
		private UltraGridColumnChooser columnChooser;

		#endregion // Member Variables

		#region Temporary active row

		/// <summary>
		/// The row that becomes the active row once the rows are settled (set while rows are added,
		/// deleted or regrouped; assigned on the next paint or when a scroll region moves).
		/// </summary>
		internal UltraGridRow TempActiveRow
		{
			get
			{
				return this.tempActiveRow;
			}
			set
			{
				this.tempActiveRow = value;
			}
		}

		internal void SetTempActiveRow( UltraGridRow row, bool scrollIntoView )
		{
			this.tempActiveRow = row;
			this.tempActiveRow_ScrollIntoView = scrollIntoView;
		}

		/// <summary>
		/// Makes the temporary active row the active row (the grid does it through its own activation, which
		/// writes the previous row and scrolls the row into view when asked).
		/// </summary>
		internal void PaintTimer_Tick( object sender, EventArgs e )
		{
			UltraGrid grid = this as UltraGrid;
			if ( null != grid )
			{
				grid.EnsureTempActiveRowAssigned();
				return;
			}

			UltraGridRow row = this.tempActiveRow;
			this.tempActiveRow = null;

			if ( null != row && !row.IsDeleted && !row.Disposed )
				this.ActiveRow = row;
		}

		#endregion // Temporary active row

		#region Drawing, client area, binding

		/// <summary>
		/// True while the control paints its layout.
		/// </summary>
		internal bool Drawing
		{
			get
			{
				return null != this.layout && this.layout.IsDrawing;
			}
		}

		/// <summary>
		/// The client rectangle of the control the rows are drawn on.
		/// </summary>
		internal Rectangle ControlForGridDisplayClientAreaRectangle
		{
			get
			{
				return this.ControlForGridDisplay.ClientRectangle;
			}
		}

		/// <summary>
		/// The binding manager of a list of the data source (used for the child bands' lists).
		/// </summary>
		internal BindingManagerBase GetCurrencyManager( string dataMember )
		{
			if ( null == this.dataSource )
				return null;

			BindingContext context = this.BindingContext;
			if ( null == context )
			{
				context = new BindingContext();
				this.BindingContext = context;
			}

			return context[this.dataSource, dataMember];
		}

		/// <summary>
		/// The value list of the cell of the row in the column when the cell has one of its own: it takes
		/// precedence over the column's value list, which all the rows of the band share.
		/// </summary>
		internal IValueList GetDefaultValueList( UltraGridRow row, UltraGridColumn column )
		{
			if ( null == row || null == column || !row.HasCell( column ) )
				return null;

			return row.Cells[column].ValueList;
		}

		#endregion // Drawing, client area, binding

		#region Selection

		/// <summary>
		/// The selection strategy that applies to the item: the control's when it manages the selection,
		/// else the one of the item's band.
		/// </summary>
		internal ISelectionStrategy GetSelectionStrategy( GridItemBase item )
		{
			ISelectionManager selectionManager = this as ISelectionManager;
			if ( null != selectionManager )
				return selectionManager.GetSelectionStrategy( item );

			return null != item ? item.SelectionStrategyDefault : null;
		}

		#endregion // Selection

		#region External appearances

		/// <summary>
		/// Merges the appearances an outside source gives the cell (of the cell, its row, its column and the
		/// band's override) into the appearance data, after the grid's own settings.
		/// </summary>
		internal void ResolveExternalCellAppearanceDefaults( UltraGridRow row, UltraGridColumn column, ref AppearanceData appData, ref AppearancePropFlags requestedProps,
			bool cellAppearanceOnly, bool forceSelected, ForceActive forceActive, bool isMergedCell, bool hotTrackingCell, bool hotTrackingRow, bool isProxyResolution )
		{
			if ( 0 == requestedProps || null == column )
				return;

			AppearanceBase appearance;

			if ( this.GetExternalCellAppearance( column, row, out appearance ) && null != appearance )
				appearance.MergeData( ref appData, ref requestedProps );

			if ( !cellAppearanceOnly && null != row && 0 != requestedProps && this.GetExternalRowAppearance( row, out appearance ) && null != appearance )
				appearance.MergeData( ref appData, ref requestedProps );

			if ( 0 != requestedProps && this.GetExternalColumnCellAppearance( column, out appearance ) && null != appearance )
				appearance.MergeData( ref appData, ref requestedProps );

			UltraGridBand band = column.Band;
			if ( null == band )
				return;

			if ( 0 != requestedProps && this.GetExternalOverrideCellAppearance( band, out appearance ) && null != appearance )
				appearance.MergeData( ref appData, ref requestedProps );

			if ( !cellAppearanceOnly && 0 != requestedProps && this.GetExternalOverrideRowAppearance( band, out appearance ) && null != appearance )
				appearance.MergeData( ref appData, ref requestedProps );
		}

		/// <summary>
		/// The outside appearance of the cell, for callers that take an <see cref="Infragistics.Win.Appearance"/>.
		/// </summary>
		internal bool GetExternalCellAppearance( UltraGridColumn column, UltraGridRow row, out Infragistics.Win.Appearance appearance )
		{
			AppearanceBase appearanceBase;
			bool hasAppearance = this.GetExternalCellAppearance( column, row, out appearanceBase );
			appearance = appearanceBase as Infragistics.Win.Appearance;
			return hasAppearance && null != appearance;
		}

		/// <summary>
		/// The outside appearance of the row, for callers that take an <see cref="Infragistics.Win.Appearance"/>.
		/// </summary>
		internal bool GetExternalRowAppearance( UltraGridRow row, out Infragistics.Win.Appearance appearance )
		{
			AppearanceBase appearanceBase;
			bool hasAppearance = this.GetExternalRowAppearance( row, out appearanceBase );
			appearance = appearanceBase as Infragistics.Win.Appearance;
			return hasAppearance && null != appearance;
		}

		#endregion // External appearances

		#region Data errors

		/// <summary>
		/// Reports an error of the data to the user.
		/// </summary>
		internal void InternalHandleDataError( string message, Exception exception )
		{
			this.InternalHandleDataError( message, exception, true );
		}

		#endregion // Data errors

		#region IGridDesignInfo

		GridBagLayoutManager IGridDesignInfo.GetCellAreaGridBagLayoutManager( UltraGridBand band )
		{
			return band.RowLayoutManager as GridBagLayoutManager;
		}

		GridBagLayoutManager IGridDesignInfo.GetHeaderAreaGridBagLayoutManager( UltraGridBand band )
		{
			return band.HeaderLayoutManager as GridBagLayoutManager;
		}

		GridBagLayoutDragStrategy IGridDesignInfo.GridBagLayoutDragStrategy
		{
			get
			{
				UltraGrid grid = this as UltraGrid;
				return null != grid ? grid.gridBagLayoutDragStrategy : null;
			}
		}

		#endregion // IGridDesignInfo

		#region Column chooser

		/// <summary>
		/// Shows the column chooser of the band in a tool window beside the grid; the user hides and shows
		/// the band's columns by checking them there. With fireEvent the BeforeColumnChooserDisplayed event
		/// is raised first and can cancel it.
		/// </summary>
		internal void ShowColumnChooser( UltraGridBand band, bool fireEvent )
		{
			if ( fireEvent )
			{
				BeforeColumnChooserDisplayedEventArgs e = new BeforeColumnChooserDisplayedEventArgs();
				this.FireCommonEvent( CommonEventIds.BeforeColumnChooserDisplayed, e, false );
				if ( e.Cancel )
					return;
			}

			if ( null == this.columnChooserForm || this.columnChooserForm.IsDisposed )
			{
				this.columnChooser = new UltraGridColumnChooser();
				this.columnChooser.Dock = DockStyle.Fill;

				this.columnChooserForm = new Form();
				this.columnChooserForm.Text = SR.GetString( "ColumnChooserDialogCaption" );
				this.columnChooserForm.FormBorderStyle = FormBorderStyle.SizableToolWindow;
				this.columnChooserForm.ShowInTaskbar = false;
				this.columnChooserForm.StartPosition = FormStartPosition.Manual;
				this.columnChooserForm.Size = new Size( 200, 300 );
				this.columnChooserForm.Controls.Add( this.columnChooser );

				Rectangle gridBounds = this.RectangleToScreen( this.ClientRectangle );
				this.columnChooserForm.Location = new Point( gridBounds.Left + 20, gridBounds.Top + 20 );
			}

			this.columnChooser.SourceGrid = this;
			this.columnChooser.CurrentBand = band;

			if ( !this.columnChooserForm.Visible )
				this.columnChooserForm.Show( this.FindForm() );

			this.columnChooserForm.Activate();
		}

		/// <summary>
		/// The column chooser shown by the grid, or null.
		/// </summary>
		internal UltraGridColumnChooser ShownColumnChooser
		{
			get
			{
				return null != this.columnChooserForm && !this.columnChooserForm.IsDisposed && this.columnChooserForm.Visible
					? this.columnChooser
					: null;
			}
		}

		/// <summary>
		/// Lists the columns in the shown column chooser again (the bands or columns changed).
		/// </summary>
		internal void RefreshColumnChoosers()
		{
			UltraGridColumnChooser chooser = this.ShownColumnChooser;
			if ( null != chooser )
				chooser.VerifyInitialized();
		}

		/// <summary>
		/// Hides or shows the column, as the user asked in the column chooser.
		/// </summary>
		internal void ColumnChooser_SetHidden( UltraGridColumn column, bool hidden )
		{
			if ( null == column || column.Hidden == hidden )
				return;

			column.Hidden = hidden;
			this.RefreshColumnChoosers();
		}

		/// <summary>
		/// Hides or shows the band, as the user asked in the column chooser.
		/// </summary>
		internal void ColumnChooser_SetHidden( UltraGridBand band, bool hidden )
		{
			if ( null == band || band.Hidden == hidden )
				return;

			band.Hidden = hidden;
			this.RefreshColumnChoosers();
		}

		#endregion // Column chooser

		#region Accessibility

		/// <summary>
		/// Creates the accessible object of a grid object or element: rows and cells get their own, the
		/// grid's elements theirs.
		/// </summary>
		internal AccessibleObject CreateAccessibilityInstance( object context )
		{
			AccessibleObjectWrapper wrapper = context as AccessibleObjectWrapper;

			if ( null == wrapper )
			{
				if ( context is UltraGridRow )
					wrapper = new UltraGridRow.RowAccessibleObject( (UltraGridRow)context );
				else if ( context is UltraGridCell )
					wrapper = new UltraGridCell.CellAccessibleObject( (UltraGridCell)context );
				else if ( context is DataAreaUIElement )
					wrapper = new DataAreaUIElement.DataAreaAccessibleObject( (DataAreaUIElement)context );
				else if ( context is RowColRegionIntersectionUIElement )
					wrapper = new RowColRegionIntersectionUIElement.RowColRegionAccessibleObject( (RowColRegionIntersectionUIElement)context );
				else if ( context is CaptionAreaUIElement )
					wrapper = new CaptionAreaUIElement.CaptionAreaAccessibleObject( (CaptionAreaUIElement)context );
				else if ( context is GroupByButtonUIElement )
					wrapper = new GroupByButtonUIElement.GroupByButtonAccessibleObject( (GroupByButtonUIElement)context );
				else if ( context is GroupByBoxPromptUIElement )
					wrapper = new GroupByBoxPromptUIElement.GroupByPromptAccessibleObject( (GroupByBoxPromptUIElement)context );
				else if ( context is GroupByBandLabelUIElement )
					wrapper = new GroupByBandLabelUIElement.GroupByBandlLabelAccessibleObject( (GroupByBandLabelUIElement)context );
				else if ( context is AddNewRowButtonUIElement )
					wrapper = new AddNewRowButtonUIElement.AddNewButtonAccessibleObject( (AddNewRowButtonUIElement)context );
				else if ( context is GroupByBoxUIElement )
					wrapper = new UIElementAccessibleObject( (UIElement)context, AccessibleRole.Grouping, SR.GetString( "AccessibleName_GroupByBox" ) );
				else if ( context is AddNewBoxUIElement )
					wrapper = new UIElementAccessibleObject( (UIElement)context, AccessibleRole.Grouping, SR.GetString( "AccessibleName_AddNewBox" ) );
				else if ( context is UIElement )
					wrapper = new UIElementAccessibleObject( (UIElement)context );
				else
					throw new ArgumentException( "context" );
			}

			return this.CreateAccessibilityInstance( wrapper );
		}

		#endregion // Accessibility
	}
}
