/*
 * Offers a design-time drop-down for choosing a System.Type from a fixed list. EditValue gets the
 * editor service and fills a list box from Types. It wires the list box's Click to OnListClick and
 * blocks in DropDownControl until OnListClick closes the drop-down. The picked type then replaces
 * the value.
 */
namespace Infragistics.Win.Design
{
	using System.Drawing;
	using System;
	using System.Windows.Forms.Design;
	using System.Drawing.Design;
	using System.ComponentModel;
	using System.Windows.Forms;

    /// <summary>
    /// UITypeEditor for DataType
    /// </summary>
    public class DataTypeUITypeEditor : UITypeEditor
	{
		/// <summary>
		/// Stored by EditValue so OnListClick can close the drop-down; it holds the service from
		/// the latest edit.
		/// </summary>
		IWindowsFormsEditorService	edSvc;
	
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			return UITypeEditorEditStyle.DropDown;
		}

		public override object EditValue( ITypeDescriptorContext context, IServiceProvider provider, object value )
		{
			if (context != null && context.Instance != null && provider != null && null != (edSvc = (IWindowsFormsEditorService)provider.GetService( typeof( IWindowsFormsEditorService ))))
			{
				object[] objTypes = new object[this.Types.Length];
				Type[] types = this.Types;
				types.CopyTo(objTypes, 0);

				DropDownListBox	listBox = new DropDownListBox( objTypes, typeof( System.String ).GetType() );
				listBox.Click += new EventHandler( this.OnListClick );

				// The default height is too small for this ListBox. Fix this by setting a more reasonable height.
				//
				if ( listBox.PreferredHeight < listBox.Height )
					listBox.Height = listBox.PreferredHeight;
				
				edSvc.DropDownControl( listBox );
		
				// Only a clicked selection is taken; closing the drop-down any other way returns
				// the incoming value unchanged.
				if ( null != listBox.SelectedItem && listBox.WasItemClicked )
					value = listBox.SelectedItem as System.Type;
			}
			return value;
		}

		private void OnListClick( object sender, EventArgs e )
		{
			if (edSvc != null)
				edSvc.CloseDropDown();
		}

		/// <summary>
		/// Builds a new array on each read, so the copy in EditValue never alters it. A derived
		/// editor can override this to offer other types, and the list order follows the array
		/// order.
		/// </summary>
		protected virtual Type[] Types 
		{ 
			get 
			{
				return new Type[]
				{
					typeof(System.String),
					typeof(System.Boolean),
					typeof(System.Int32),
					typeof(System.Double),
					typeof(System.Single),
					typeof(System.DateTime),
					typeof(System.UInt32),
					typeof(System.Int64),
					typeof(System.Int16),
					typeof(System.UInt64),
					typeof(System.UInt16),
					typeof(System.Decimal),
					typeof(System.Byte),
					typeof(System.SByte),
					typeof(System.Guid),
					typeof(System.Drawing.Color),
					typeof(System.Object),
					typeof(System.Drawing.Bitmap),
				};
			} 
		}
	}
}
