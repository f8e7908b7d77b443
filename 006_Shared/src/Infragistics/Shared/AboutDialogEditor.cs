using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Design;
using Infragistics.Shared;

namespace Infragistics.Shared
{
	/// <summary>
	/// Provides a user edit to display an about dialog if this class is specified in a propety
	/// as its editor.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
    [System.Runtime.InteropServices.ComVisible(false)]
	public sealed class AboutDialogEditor : UITypeEditor
	{
		#region GetEditStyle

		/// <summary>
		/// Returns the editing style of the Edit Value method.
		/// </summary>
		/// <param name="context"></param>
		/// <returns>Indicates the UITypeEditorEditStyle.Modal style</returns>
		public override UITypeEditorEditStyle GetEditStyle( ITypeDescriptorContext context ) 
		{
			return UITypeEditorEditStyle.Modal;
		}

		#endregion //GetEditStyle

		#region EditValue

		/// <summary>
		/// Displays the modal about dialog for the licensed component being edited.
		/// </summary>
		/// <param name="context"></param>
		/// <param name="provider"></param>
		/// <param name="value"></param>
		/// <returns></returns>
		public override object EditValue( ITypeDescriptorContext context, System.IServiceProvider provider, object value )
		{
			IUltraLicensedComponent component = context.Instance as IUltraLicensedComponent;
			if ( component != null )
			{
				AboutDialog aboutBox = new AboutDialog( component );
				aboutBox.ShowDialog();
                aboutBox.Dispose();
			}
			return null;
		}

		#endregion //EditValue
	}
}
