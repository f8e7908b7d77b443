using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Design;
using System.Drawing.Imaging;
using System.Windows.Forms.Design;
using Infragistics.Win.Design;
using Infragistics.Shared;

namespace Infragistics.Win.Design
{
	/// <summary>
	/// Provides a type editor for integer properties that which allows the user to specify a value 
	/// by using a slider control.
	/// </summary>
	/// <remarks>
	/// <p class="body">To apply the TrackBarEditor to a specific property, apply the 
	/// <see cref="EditorAttribute"/> to the property.</p>
	/// </remarks>
	[System.Runtime.InteropServices.ComVisible(false)]
	public class TrackBarEditor : UITypeEditor
	{
		private TrackBarEditorControl editorControl;
		private System.ComponentModel.ITypeDescriptorContext editContext;
		private System.IServiceProvider serviceProvider;

		/// <summary>
		/// Gets the editing style of the track bar editor.  
		/// </summary>
		/// <param name="context"></param>
		/// <returns>The editing style of the track bar editor.</returns>
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			return UITypeEditorEditStyle.DropDown;
		}
        
		/// <summary>
		/// Displays a user interface (UI) that allows a user to interactively edit a value.
		/// </summary>
		/// <param name="context">An ITypeDescriptorContext that can be used to gain additional context information.</param>
		/// <param name="provider">An IServiceProvider that this editor can use to obtain services.</param>
		/// <param name="value">The Object to edit.</param>
		/// <returns>The new value of the object. If the value of the object has not changed, this should return the same object it was passed. </returns>
		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			if (provider == null) 
				return value;

			IWindowsFormsEditorService editorService = null;
			editorService = (IWindowsFormsEditorService)provider.GetService(typeof (IWindowsFormsEditorService));

			if (editorService != null)
			{
				this.serviceProvider = provider;
				this.editContext = context;

				this.editorControl = new TrackBarEditorControl(this.PaintPreviewSupported);
				
                EventHandler editCancelledDelegate = new EventHandler(this.OnEditCancelled);
                EventHandler valueChangedDelegate = new EventHandler(this.OnValueChanged);
				PaintEventHandler paintPreviewDelegate = new PaintEventHandler( this.OnPaintPreview );

				this.editorControl.EditCancelled += editCancelledDelegate;
				this.editorControl.ValueChanged += valueChangedDelegate;
				this.editorControl.PaintPreview += paintPreviewDelegate;

				this.InitializeTrackBar(this.editorControl.TrackBar);

				int currentValue = Convert.ToInt32(value);

				this.editorControl.Value = Math.Max(Math.Min(this.editorControl.TrackBar.Maximum, currentValue), this.editorControl.TrackBar.Minimum);

				editorService.DropDownControl(editorControl);

				this.editorControl.EditCancelled -= editCancelledDelegate;
				this.editorControl.ValueChanged -= valueChangedDelegate;
				this.editorControl.PaintPreview -= paintPreviewDelegate;

				if (!this.editorControl.Cancelled)
					value = this.editorControl.Value;

				this.editorControl.Dispose();
				this.editorControl = null;

                this.serviceProvider = null;
                this.editContext = null;
			}

			return value;
		}

		/// <summary>
		/// The current value set in the editor.
		/// </summary>
		protected int CurrentValue
		{
			get { return this.editorControl == null ? -1 : this.editorControl.Value; }
		}

		/// <summary>
		/// The <see cref="System.ComponentModel.ITypeDescriptorContext"/> provided when <see cref="EditValue"/> was called.
		/// </summary>
		protected ITypeDescriptorContext Context
		{
			get { return this.editContext; }
		}

		/// <summary>
		/// The <see cref="System.IServiceProvider"/> provided when <see cref="EditValue"/> was called.
		/// </summary>
		protected IServiceProvider ServiceProvider
		{
			get { return this.serviceProvider; }
		}

        /// <summary>
        /// Gets a value indicating whether the paint preview is supported by the editor.
        /// </summary>
        protected virtual bool PaintPreviewSupported
        {
            get { return true; }
        }

		/// <summary>
		/// Initializes the trackbar used in the editor (will be called before the first call to EditValue).
		/// </summary>
		/// <param name="trackBar">The track bar used within the editor.</param>
		protected virtual void InitializeTrackBar(TrackBar trackBar)
		{
		}

        private void OnEditCancelled(object sender, System.EventArgs e)
        {
            this.OnEditCancelled();
        }

		/// <summary>
		/// Occurs when the edit is cancelled via the escape key.
		/// </summary>
		protected virtual void OnEditCancelled()
		{
		}

        private void OnValueChanged(object sender, System.EventArgs e)
        {
            this.OnValueChanged();
        }

		/// <summary>
		/// Occurs when the trackbar value changes via the user.
		/// </summary>
		protected virtual void OnValueChanged()
		{
		}

        private void OnPaintPreview(object sender, PaintEventArgs e)
		{
			this.OnPaintPreview(e);		
		}

		/// <summary>
		/// Occurs when the label control used for paint preview needs to re-draw.
		/// </summary>
		/// <param name="e">PaintEventArgs for the label control.</param>
		protected virtual void OnPaintPreview(PaintEventArgs e)
		{
		}
	}
}
