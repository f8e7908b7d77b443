using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Windows.Forms.Design;

#region Infragistics Namespace

namespace Infragistics.Win
{
    /// <summary>
    /// UITypeEditor for Type IFormatProvider
    /// </summary>
	public class FormatProviderEditor : UITypeEditor 
	{
        #region Private Vars

		private IWindowsFormsEditorService	edSvc;

        #endregion //Private Vars

        #region Base Class Overrides

		/// <summary>
		/// Gets the edit style used by the EditValue method.
		/// </summary>
		/// <param name="context">Specifies a ITypeDescriptorContext </param>
		/// <returns>A UITypeEditorEditStyle value that indicates the style of editor used by UITypeEditor</returns>
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			return UITypeEditorEditStyle.Modal;
		}

		/// <summary>
		/// Shows a modal dialog that allows the selection of a culture as the <see cref="IFormatProvider"/>.
		/// </summary>
		/// <param name="context">Specifies a ITypeDescriptorContext</param>
		/// <param name="provider">The service provider used to obtain the editor service</param>
		/// <param name="value">The current value of the property</param>
		/// <returns>The format provider selected in the dialog</returns>
		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value) 
		{
			edSvc			= (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));

			IFormatProvider fmtProvider = value as IFormatProvider;

			// initialize the editor dialog
			FormatProviderPropertyEditor editor = new FormatProviderPropertyEditor( ref fmtProvider );

			// show the dialog
			edSvc.ShowDialog( editor );

			// get the new format provider
			value = editor.FormatProvider;

			return value;
		}

        #endregion //Base Class Overrides
	}
}

#endregion Infragistics Namespace
