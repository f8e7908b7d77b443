using System;
using System.Windows.Forms;

using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// The dialog in which the user builds the conditions of a column filter (the "(Custom)" item of the
	/// filter drop down). It hosts a <see cref="CustomRowFiltersControl"/>; when the user accepts it the
	/// conditions are written into the column filter it was initialized with.
	/// </summary>
	public class CustomRowFiltersDialog : AppStyledDialogBase
	{
		#region Member Variables

		private UltraGridBase grid;
		private CustomRowFiltersControl filtersControl;

		#endregion // Member Variables

		#region Constructor

		internal CustomRowFiltersDialog( UltraGridBase grid )
		{
			this.grid = grid;

			this.filtersControl = new CustomRowFiltersControl( grid );
			this.filtersControl.Dock = DockStyle.Fill;

			this.SuspendLayout( );

			this.FormBorderStyle = FormBorderStyle.SizableToolWindow;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.ClientSize = this.filtersControl.Size;
			this.Controls.Add( this.filtersControl );

			this.AcceptButton = this.filtersControl.OKButton as IButtonControl;
			this.CancelButton = this.filtersControl.CancelButton as IButtonControl;

			this.ResumeLayout( false );
		}

		#endregion // Constructor

		#region InitializeDialog

		// Fills the dialog with the conditions of the column filter; the dialog's title names the column.
		// Returns false if the column is no longer a column of its band.
		//
		internal bool InitializeDialog( UltraGridColumn column, ColumnFilter columnFilter, RowsCollection rows )
		{
			bool initialized = this.filtersControl.InitializeDialog( column, columnFilter, rows );

			this.Text = this.filtersControl.Text;

			if ( null != this.filtersControl.IconDialog )
				this.Icon = this.filtersControl.IconDialog;

			return initialized;
		}

		#endregion // InitializeDialog

		#region InternalShowDialog

		// Shows the dialog over the grid's form. When the user accepts it, the conditions are written into
		// the column filter.
		//
		internal DialogResult InternalShowDialog( )
		{
			IWin32Window owner = null != this.grid ? this.grid.FindForm( ) : null;

			DialogResult result = null != owner ? this.ShowDialog( owner ) : this.ShowDialog( );

			if ( DialogResult.OK != result || this.filtersControl.CancellingDialog )
				return DialogResult.Cancel;

			this.filtersControl.GetColumnFilters( );

			return result;
		}

		#endregion // InternalShowDialog

		#region App styling

		/// <summary>
		/// Passes the style library name on to the hosted control.
		/// </summary>
		protected override void OnStyleLibraryNameChanged( string styleLibraryName )
		{
			this.filtersControl.StyleLibraryName = styleLibraryName;
		}

		/// <summary>
		/// Passes the style set name on to the hosted control.
		/// </summary>
		protected override void OnStyleSetNameChanged( string styleSetName )
		{
			this.filtersControl.StyleSetName = styleSetName;
		}

		/// <summary>
		/// Passes the app styling setting on to the hosted control.
		/// </summary>
		protected override void OnUseAppStylingChanged( bool useAppStyling )
		{
			this.filtersControl.UseAppStyling = useAppStyling;
		}

		#endregion // App styling
	}
}
