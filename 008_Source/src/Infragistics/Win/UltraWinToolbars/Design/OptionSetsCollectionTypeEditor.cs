using System;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.ComponentModel;

using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;

namespace Infragistics.Win.UltraWinToolbars.Design
{
	/// <summary>
	/// Collections Editor form to edit the OptionSetsCollections on designtime.
	/// </summary>
	public sealed class OptionSetsCollectionTypeEditor : UITypeEditor
	{
		#region Private Variables
		/// <summary>
		/// The UITypeEditor's edit service.
		/// </summary>
		private IWindowsFormsEditorService	edSvc		= null;
    
		/// <summary>
		/// private variable containing the editor form
		/// </summary>
		private OptionSetsCollectionTypeEditorForm editorForm = null;
		
		#endregion	//Private Variables

		#region Methods
		/// <summary>
		/// Gets the edit style.
		/// </summary>
		/// <param name="context">The context.</param>
		/// <returns>
		/// A <see cref="UITypeEditorEditStyle"/> with the style.
		/// </returns>
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			return UITypeEditorEditStyle.Modal;
		}

		/// <summary>
		/// Edits the value.
		/// </summary>
		/// <param name="context">The context.</param>
		/// <param name="provider">The provider.</param>
		/// <param name="value">The value.</param>
		/// <returns>the value object</returns>
		public override object EditValue( ITypeDescriptorContext context,
									System.IServiceProvider provider, 
									object value )
		{
			if ( context != null && context.Instance != null && provider != null )
			{
				this.edSvc = (IWindowsFormsEditorService)provider.GetService( typeof(IWindowsFormsEditorService) );
            
				if ( this.edSvc != null )
				{
					OptionSetsCollection os = value as OptionSetsCollection;

					if (os == null)
						return value;

					//create the editor form
					editorForm = new OptionSetsCollectionTypeEditorForm( os );
					
					// Display the form.
					this.edSvc.ShowDialog(this.editorForm);
				}
			}
			
			// return the value.
			return value;
		}
		#endregion
	}
}
