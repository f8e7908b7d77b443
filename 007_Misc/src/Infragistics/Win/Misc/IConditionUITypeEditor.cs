using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

using Infragistics.Win.Design;

namespace Infragistics.Win.Misc
{
	#region IConditionUITypeEditor

	/// <summary>
	/// Edits the <see cref="ValidationSettings.Condition"/> of a control in the property grid with the condition dialog.
	/// </summary>
	public class IConditionUITypeEditor : UITypeEditor
	{
		/// <summary>
		/// The condition is edited in a dialog.
		/// </summary>
		public override UITypeEditorEditStyle GetEditStyle( ITypeDescriptorContext context )
		{
			return UITypeEditorEditStyle.Modal;
		}

		/// <summary>
		/// Shows the condition dialog on the current condition and returns the condition chosen in it.
		/// </summary>
		public override object EditValue( ITypeDescriptorContext context, IServiceProvider provider, object value )
		{
			IWindowsFormsEditorService service = provider != null
				? provider.GetService( typeof( IWindowsFormsEditorService ) ) as IWindowsFormsEditorService
				: null;

			if ( service == null )
				return value;

			using ( ConditionEditor editor = new ConditionEditor( value as ICondition ) )
			{
				if ( service.ShowDialog( editor ) == DialogResult.OK )
					return editor.SelectedCondition;
			}

			return value;
		}
	}

	#endregion // IConditionUITypeEditor
}
