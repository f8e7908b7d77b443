using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Drawing.Design;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace Infragistics.Win.Design
{
	/// <summary>
	/// A UITypeEditor that will show a list of all the appearances used within a collection that
	/// contains an AppearanceHolder that the given AppearanceBase matches.
	/// If that Collection is an AppearancesCollection, a drop down will show the names of the appearances
	/// that are within the chain of items that visually contain it.
	/// </summary>
	[ComVisible(false)]
	public class AppearanceUITypeEditor : UITypeEditor
	{
		private IWindowsFormsEditorService edSvc = null;

        /// <summary>
		/// Gets the edit style for the AppearanceUITypeEditor, no matter what the ITypeDescriptorContext might be.
		/// </summary>
		/// <param name="context">Not used.</param>
		/// <returns>A value indicating that the editor provides a drop down dialog box.</returns>
		public override UITypeEditorEditStyle GetEditStyle( System.ComponentModel.ITypeDescriptorContext context )
		{
			return UITypeEditorEditStyle.DropDown;
		}

		/// <summary>
		/// Callback for when the AppearanceUITypeEditor is requested to edit a value.
		/// </summary>
		public override object EditValue( System.ComponentModel.ITypeDescriptorContext context, System.IServiceProvider provider, object value )
		{
			if ( context != null && context.Instance != null && provider != null)
			{
				this.edSvc = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));

				AppearanceBase appearance = value as AppearanceBase;
				if ( this.edSvc != null && null != appearance )
				{
					if (appearance.Holder == null ||
						appearance.Holder.Collection == null ||
						appearance.Holder.Collection.Count == 0)
						return value;

					// create the drop down listbox
					DropDownListBox lb = this.CreateListBox( appearance );

					// Set the height of the listbox control before calling Show
					if ( lb.PreferredHeight < lb.Height )
						lb.Height = lb.PreferredHeight;

					// show the drop down window
					this.edSvc.DropDownControl(lb);

					// if an item was selected from the listbox then return the selected item
					if ( null != lb.SelectedItem && lb.WasItemClicked)
					{
						value = lb.SelectedItem;
					}
				}
			}
			//Default to passing the original value unchanged
			return value;
		}

		private DropDownListBox CreateListBox( AppearanceBase appearance )
		{
			DropDownListBox lb = null;

			Appearance [] appearanceArray = AppearanceUITypeEditor.GetAppearanceItems( appearance );
			lb = new DropDownListBox( appearanceArray, appearance );
			
			lb.Click += new EventHandler( this.OnListClick );

			return lb;
		}	
	
		private static Appearance [] GetAppearanceItems( AppearanceBase appearance )
		{
			if ( null == appearance || null == appearance.Holder )
				throw new ArgumentNullException( Shared.SR.GetString("LE_ArgumentNullException_4") );

			AppearancesCollection appearanceCollection = appearance.Holder.Collection;

			if ( null == appearanceCollection )
				return new Appearance[0];

			System.Collections.Generic.List<Appearance> returnList = new System.Collections.Generic.List<Appearance>( appearanceCollection.Count );

			foreach ( Appearance item in appearanceCollection )
			{
				returnList.Add( item );
			}
			
			return returnList.ToArray();
		}
	
		private void OnListClick(object sender, EventArgs e)
		{
			if (this.edSvc != null)
				this.edSvc.CloseDropDown();
		}
	}
}
