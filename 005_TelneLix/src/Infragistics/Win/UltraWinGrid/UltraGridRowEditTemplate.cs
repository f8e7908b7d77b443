using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Infragistics.Shared;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// A control designed by the developer to edit a row of a band as a form: the controls on it are bound
	/// to the band's data (the band's binding manager), so that showing the template for a row moves the
	/// binding to that row. It is shown in a dialog over the grid, modal or modeless.
	/// </summary>
	[ToolboxItem( true )]
	public class UltraGridRowEditTemplate : UserControl
	{
		#region Member Variables

		private UltraGridBand band;
		private UltraGridRow row;
		private Form dialog;
		private RowEditTemplateDisplayMode displayMode = RowEditTemplateDisplayMode.Modal;

		#endregion // Member Variables

		#region Properties

		/// <summary>
		/// The band the template edits the rows of.
		/// </summary>
		[Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public UltraGridBand Band
		{
			get { return this.band; }
		}

		/// <summary>
		/// The row the template shows, or null.
		/// </summary>
		[Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public UltraGridRow Row
		{
			get { return this.row; }
		}

		/// <summary>
		/// True while the template is shown.
		/// </summary>
		[Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool IsShown
		{
			get { return null != this.dialog && this.dialog.Visible; }
		}

		/// <summary>
		/// Whether the template is shown as a modal dialog or a modeless one.
		/// </summary>
		[DefaultValue( RowEditTemplateDisplayMode.Modal )]
		public RowEditTemplateDisplayMode DisplayMode
		{
			get { return this.displayMode; }
			set { this.displayMode = value; }
		}

		#endregion // Properties

		#region Initialize

		/// <summary>
		/// Assigns the template to a band (null releases it).
		/// </summary>
		internal void Initialize( UltraGridBand band )
		{
			this.band = band;
			this.row = null;
		}

		#endregion // Initialize

		#region Show, Close

		/// <summary>
		/// Shows the template for the row: the row becomes the active row and the current row of the band's
		/// binding manager, which the template's controls are bound to. Returns false if it could not be shown.
		/// </summary>
		internal bool Show( UltraGridRow row, TemplateDisplaySource source, bool throwExceptionOnFailure )
		{
			if ( null == row || row.Band != this.band || row.IsDeleted )
			{
				if ( throwExceptionOnFailure )
					throw new InvalidOperationException( SR.GetString( "LER_InvalidOperationException_NoRowEditTemplate" ) );
				return false;
			}

			if ( this.IsShown )
			{
				if ( row == this.row )
					return true;

				if ( !this.Close( true, false ) )
					return false;
			}

			UltraGridBase grid = this.band.Layout.Grid;
			grid.ActiveRow = row;
			if ( grid.ActiveRow != row )
				return false;

			this.row = row;
			this.MoveBindingToRow();
			this.RefreshBindings( this.band );

			if ( null == this.dialog )
			{
				this.dialog = new Form();
				this.dialog.FormBorderStyle = FormBorderStyle.SizableToolWindow;
				this.dialog.ShowInTaskbar = false;
				this.dialog.StartPosition = FormStartPosition.CenterParent;
				this.dialog.FormClosing += this.OnDialogClosing;
			}

			this.dialog.Text = this.band.Header.Caption;
			this.dialog.ClientSize = this.Size;
			this.Dock = DockStyle.Fill;
			if ( this.Parent != this.dialog )
				this.dialog.Controls.Add( this );

			Form owner = grid.FindForm();
			if ( RowEditTemplateDisplayMode.Modal == this.displayMode )
			{
				Form dialog = this.dialog;
				dialog.ShowDialog( owner );
				if ( dialog == this.dialog )
					this.DetachFromDialog();
				dialog.Dispose();
			}
			else
			{
				this.dialog.Show( owner );
			}

			return true;
		}

		/// <summary>
		/// Closes the template, writing the values of its controls to the row and the row to the data source
		/// when saveChanges is true, else throwing the row's changes away. Returns false if the row could not
		/// be written and forceClose is false.
		/// </summary>
		internal bool Close( bool saveChanges, bool forceClose )
		{
			if ( !this.IsShown )
				return true;

			if ( !this.EndRowEdit( saveChanges, forceClose ) )
				return false;

			Form dialog = this.DetachFromDialog();
			dialog.Close();
			dialog.Dispose();

			return true;
		}

		// Writes the values of the controls to the row and the row to the data source (or throws the row's
		// changes away); returns false if the row could not be written and forceClose is false.
		private bool EndRowEdit( bool saveChanges, bool forceClose )
		{
			UltraGridRow row = this.row;
			if ( null == row || row.IsDeleted )
				return true;

			if ( saveChanges )
			{
				this.WriteBindings();

				if ( row.DataChanged && !row.Update() && !forceClose )
					return false;
			}
			else
			{
				row.CancelUpdate();
			}

			return true;
		}

		// Takes the template off its dialog; returns the dialog.
		private Form DetachFromDialog()
		{
			Form dialog = this.dialog;
			this.dialog = null;
			this.row = null;

			dialog.FormClosing -= this.OnDialogClosing;
			dialog.Controls.Remove( this );
			return dialog;
		}

		// Closing the dialog by its close box keeps the values entered.
		private void OnDialogClosing( object sender, FormClosingEventArgs e )
		{
			if ( sender != this.dialog )
				return;

			if ( !this.EndRowEdit( true, false ) )
			{
				e.Cancel = true;
				return;
			}

			Form dialog = this.DetachFromDialog();
			if ( !dialog.Modal )
				dialog.FormClosed += delegate { dialog.Dispose(); };
		}

		#endregion // Show, Close

		#region Bindings

		// Makes the template's row the current item of the band's binding manager.
		private void MoveBindingToRow()
		{
			BindingManagerBase bindingManager = this.band.BindingManager;
			if ( null != bindingManager && this.row.ListIndex >= 0 && this.row.ListIndex < bindingManager.Count )
				bindingManager.Position = this.row.ListIndex;
		}

		/// <summary>
		/// Reads the values of the bound controls on the template again from the data source.
		/// </summary>
		internal void RefreshBindings( UltraGridBand band )
		{
			if ( band != this.band )
				return;

			foreach ( Binding binding in this.GetBindings() )
				binding.ReadValue();
		}

		private void WriteBindings()
		{
			foreach ( Binding binding in this.GetBindings() )
				binding.WriteValue();
		}

		private System.Collections.Generic.List<Binding> GetBindings()
		{
			System.Collections.Generic.List<Binding> bindings = new System.Collections.Generic.List<Binding>();
			this.AddBindings( this, bindings );
			return bindings;
		}

		private void AddBindings( Control control, System.Collections.Generic.List<Binding> bindings )
		{
			foreach ( Control child in control.Controls )
			{
				foreach ( Binding binding in child.DataBindings )
					bindings.Add( binding );

				this.AddBindings( child, bindings );
			}
		}

		/// <summary>
		/// The cell proxies on the template show the row's values again.
		/// </summary>
		internal void DirtyAllProxies()
		{
			this.InvalidateProxies( this );
		}

		private void InvalidateProxies( Control control )
		{
			foreach ( Control child in control.Controls )
			{
				if ( child is UltraGridCellProxy )
					child.Invalidate();

				this.InvalidateProxies( child );
			}
		}

		#endregion // Bindings

		#region Notifications

		/// <summary>
		/// The band's columns changed: the proxies are drawn again.
		/// </summary>
		internal void OnBandColumnsChanged()
		{
			this.DirtyAllProxies();
		}

		/// <summary>
		/// The edit of the row was cancelled: the controls show the row's values as they were.
		/// </summary>
		internal void OnRowCancelEdit()
		{
			if ( null != this.band )
				this.RefreshBindings( this.band );

			this.DirtyAllProxies();
		}

		/// <summary>
		/// The edit of the row ends: the values of the controls are written to the row first.
		/// </summary>
		internal void OnRowEndEdit()
		{
			if ( this.IsShown )
				this.WriteBindings();
		}

		/// <summary>
		/// The application style changed: the template is drawn again.
		/// </summary>
		internal void OnAppStyleChanged()
		{
			this.Invalidate( true );
		}

		#endregion // Notifications
	}
}
