using System;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Drawing.Design;

namespace Infragistics.Win.Design
{
	/// <summary>
	/// A UITypeEditor that allows a user to enter a regular expression.
	/// </summary>
	public class RegexUITypeEditor : UITypeEditor
	{
		/// <summary>
		/// Gets the edit style.
		/// </summary>
		/// <param name="context">
		/// A ITypeDescriptorContext that can be used to gain additional context information.
		/// </param>
		/// <returns>Returns the editor style.</returns>
		public override UITypeEditorEditStyle GetEditStyle( System.ComponentModel.ITypeDescriptorContext context )
		{
			return UITypeEditorEditStyle.Modal;
		}

		/// <summary>
		/// Edits the value.
		/// </summary>
		/// <param name="context">
		/// A ITypeDescriptorContext that can be used to gain additional context information.
		/// </param>
		/// <param name="provider">
		/// An IServiceProvider that this editor can use to obtain services.
		/// </param>
		/// <param name="value">The value to be edited.</param>
		/// <returns>The new value of the object.</returns>
		public override object EditValue( System.ComponentModel.ITypeDescriptorContext context,
			IServiceProvider provider,
			object value )
		{
			if ( provider != null )
			{
				IWindowsFormsEditorService editorService = provider.GetService(
					typeof( IWindowsFormsEditorService ) ) as IWindowsFormsEditorService;

				if ( editorService != null )
				{
					RegexUITypeEditorForm regexDlg = new RegexUITypeEditorForm( value as String );
					
					if ( editorService.ShowDialog( regexDlg ) == DialogResult.OK )
						value = regexDlg.Regex;
				}
			}

			return value;
		}
	}
}
