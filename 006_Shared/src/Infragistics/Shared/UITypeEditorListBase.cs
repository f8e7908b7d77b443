using System;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Drawing.Design;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace Infragistics.Shared
{
	/// <summary>
	/// Base class for UITypeEditors which require a ListBox.
	/// </summary>
	[ComVisible(false)]
	public abstract class UITypeEditorListBase : UITypeEditor
	{
		/// <summary>
		/// WindowsFormsEditorService
		/// </summary>
		private IWindowsFormsEditorService	edSvc;

		/// <summary>
		/// EditValue
		/// </summary>
		public override object EditValue( ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			if( context != null && context.Instance != null && provider != null )
			{
				this.edSvc = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));

				if( this.edSvc != null )
				{
					object currentEntry = null;
					object[] items = this.GetListItems( context, provider, value, ref currentEntry );

					Infragistics.Win.DropDownListBox listbox = this.CreateListBox( value, ref currentEntry, items );

					this.edSvc.DropDownControl(listbox);

					if ( listbox.SelectedItem != null && listbox.WasItemClicked )
					{
						object selectedEntry = listbox.SelectedItem;
						return this.ValidateEditItem( context, provider, value, selectedEntry );
					}
				}
			}

			return value;
		}

		/// <summary>
		/// Returns the list for the dropdown.
		/// </summary>
		/// <param name="context">Context</param>
		/// <param name="provider">Service Provider</param>
		/// <param name="value">The value being edited</param>
		/// <param name="currentEntry">ref - Returns the current entry in the dropdown list</param>
		protected abstract object [] GetListItems( ITypeDescriptorContext context, 
			IServiceProvider provider, object value, ref object currentEntry );

		/// <summary>
		/// Allows the derived classes to set additional properties on the DropDown.
		/// </summary>
		/// <param name="listbox">DropDown listbox</param>
		protected virtual void InitializeListBox( ListBox listbox )
		{
		}

		private Infragistics.Win.DropDownListBox CreateListBox( object value, ref object currentEntry, object [] items )
		{
			Infragistics.Win.DropDownListBox listBox = null;

			// create and fill in the listbox
			listBox = new Infragistics.Win.DropDownListBox( items, currentEntry, false );
			listBox.Click += new EventHandler( this.OnListClick );

			if( listBox.PreferredHeight < listBox.Height )
			{
				listBox.Height = listBox.PreferredHeight;
			}
			InitializeListBox( listBox );
			return listBox;
		}

		// Make sure that the dropdown goes away when the value is chosen.
		private void OnListClick( object sender, EventArgs e )
		{
			if ( this.edSvc != null )
				this.edSvc.CloseDropDown();
		}

		/// <summary>
		/// Validate the item selected in the dropdown.
		/// </summary>
		/// <param name="context">Design time context</param>
		/// <param name="provider">Service provider</param>
		/// <param name="value">The value that was being edited</param>
		/// <param name="selectedEntry">The entry that was clicked on</param>
		protected abstract object ValidateEditItem( ITypeDescriptorContext context, IServiceProvider  provider, object value, object selectedEntry );

		/// <summary>
		/// GetEditStyle
		/// </summary>
		public override UITypeEditorEditStyle GetEditStyle( ITypeDescriptorContext context )
		{
			return UITypeEditorEditStyle.DropDown;
		}
	}
}
