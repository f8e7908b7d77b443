/*
 * Provides a drop-down property editor for a ScrollButtonTypes flags value. EditValue hosts a
 * borderless child form in the Windows Forms editor service drop-down, waits until it closes, and
 * returns whatever the form's ScrollButtonTypes property reports. The form offers a Default option
 * or check boxes for individual flags. Closing it with either button raises Closing, and the
 * editor answers by closing the drop-down. A cancel click sets a flag so that the starting value
 * comes back unchanged.
 */
using System;
using System.Drawing;
using System.Drawing.Design;
using System.Data;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Runtime.InteropServices;

using Infragistics.Win;
using Infragistics.Shared;
using Infragistics.Win.UltraWinTabs;

namespace Infragistics.Win.UltraWinTabs.Design
{
	/// <summary>
	/// ScrollButtonTypesUITypeEditor.
	/// </summary>
    [ComVisible(false)]
	public class ScrollButtonTypesUITypeEditor : System.Drawing.Design.UITypeEditor
	{
		/// <summary>
		/// Kept in a field so the Closing handler can reach the service that opened the drop-down.
		/// </summary>
		IWindowsFormsEditorService edSvc;
		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			// Without a context, instance or provider, or without the editor service, the incoming
			// value is returned untouched.
			if (context != null && context.Instance != null && provider != null)
			{
				edSvc = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
				if (edSvc != null)
				{
					ScrollButtonTypesUITypeEditorForm form = new ScrollButtonTypesUITypeEditorForm((ScrollButtonTypes)value);
                    // DropDownControl hosts the form as a child control, which a top-level form
                    // cannot be.
                    form.TopLevel = false;
					form.Closing += new CancelEventHandler(OnEditorFormClosing);
					// Blocks until CloseDropDown is called, normally from OnEditorFormClosing.
					edSvc.DropDownControl(form);
                    // Read before Dispose; after a cancel this is the value that was passed in.
                    value = form.ScrollButtonTypes;
                    form.Dispose();
				}//edSvc != null
			}
            return value;
		}
		public override System.Drawing.Design.UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			// Tells the designer to show a drop-down arrow that calls EditValue.
			return System.Drawing.Design.UITypeEditorEditStyle.DropDown;
		}
		/// <summary>
		/// OnEditorFormClosing
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnEditorFormClosing(object sender, CancelEventArgs e)
		{
			// Ends the DropDownControl call that EditValue is waiting on.
			if (edSvc != null)
                edSvc.CloseDropDown();
		}
	}

	/// <summary>
	/// <see cref="ScrollButtonTypesUITypeEditorForm"/> subclasses <see cref="Form"/>
	/// to provide a form for <see cref="ScrollButtonTypesUITypeEditor"/>.
	/// </summary>
	internal sealed class ScrollButtonTypesUITypeEditorForm : Form
	{
		private System.Windows.Forms.Button cmdEnter;
		private System.Windows.Forms.Button cmdClose;
        private ScrollButtonTypes currentScrollButtonTypes;
        /// <summary>
        /// Set only by the Close button; it makes ScrollButtonTypes return the starting value.
        /// </summary>
        private bool cancelled;
		private System.Windows.Forms.GroupBox grpSpecific;
		private System.Windows.Forms.CheckBox chkFirstLast;
		private System.Windows.Forms.CheckBox chkNextPagePreviousPage;
		private System.Windows.Forms.CheckBox chkNextPrevious;
		private System.Windows.Forms.RadioButton optDefault;
		private System.Windows.Forms.RadioButton optSpecific;
		private System.Windows.Forms.CheckBox chkThumb;

		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Gets the scroll button types selected using the current form.
		/// </summary>
        public ScrollButtonTypes ScrollButtonTypes
		{
			get
			{
                if (this.cancelled)
                    return this.currentScrollButtonTypes;

                ScrollButtonTypes result = ScrollButtonTypes.None;

                // Default overrides the check boxes: their states are ignored and Default alone is
                // returned.
                if (this.optDefault.Checked)
                    return ScrollButtonTypes.Default;

                // Otherwise each checked box adds its flag, and with none checked the result is
                // None. Example: NextPrevious and Thumb checked gives NextPrevious | Thumb.
                if (this.chkNextPrevious.Checked)
                    result |= ScrollButtonTypes.NextPrevious;

                if (this.chkNextPagePreviousPage.Checked)
                    result |= ScrollButtonTypes.NextPagePreviousPage;

                if (this.chkFirstLast.Checked)
                    result |= ScrollButtonTypes.FirstLast;

                if (this.chkThumb.Checked)
                    result |= ScrollButtonTypes.Thumb;

                return result;
			}
		}

		/// <summary>
		/// Instantiates a new instance of the <see cref="ScrollButtonTypesUITypeEditorForm"/> class.
		/// </summary>
        public ScrollButtonTypesUITypeEditorForm(ScrollButtonTypes scrollButtonTypes)
		{
            // Saved so that a cancel can return it.
            currentScrollButtonTypes = scrollButtonTypes;

			InitializeComponent();

			chkNextPrevious.Text = SR.GetString("ScrollButtonTypesEditorNextPrevious");
			chkNextPagePreviousPage.Text = SR.GetString("ScrollButtonTypesEditorNextPagePreviousPage");
			chkFirstLast.Text = SR.GetString("ScrollButtonTypesEditorFirstLast");
            chkThumb.Text = SR.GetString("ScrollButtonTypesEditorThumb");
			optSpecific.Text = SR.GetString("ScrollButtonTypesEditorSpecific");
			optDefault.Text = SR.GetString("ScrollButtonTypesEditorDefault");

            // Each box shows whether all bits of its flag are set in the starting value; the boxes
            // are set even when Default is chosen, so switching to Specific shows those flags.
            chkNextPrevious.Checked = (scrollButtonTypes & ScrollButtonTypes.NextPrevious) == ScrollButtonTypes.NextPrevious;
            chkNextPagePreviousPage.Checked = (scrollButtonTypes & ScrollButtonTypes.NextPagePreviousPage) == ScrollButtonTypes.NextPagePreviousPage;
            chkFirstLast.Checked = (scrollButtonTypes & ScrollButtonTypes.FirstLast) == ScrollButtonTypes.FirstLast;
            chkThumb.Checked = (scrollButtonTypes & ScrollButtonTypes.Thumb) == ScrollButtonTypes.Thumb;

            // Checking a radio button raises CheckedChanged, which enables or disables the group
            // of check boxes to match.
            if ((scrollButtonTypes & ScrollButtonTypes.Default) == ScrollButtonTypes.Default)
				this.optDefault.Checked = true;
            else
				this.optSpecific.Checked = true;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(this.components != null)
				{
					this.components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.cmdEnter = new System.Windows.Forms.Button();
			this.cmdClose = new System.Windows.Forms.Button();
			this.grpSpecific = new System.Windows.Forms.GroupBox();
			this.chkThumb = new System.Windows.Forms.CheckBox();
			this.chkFirstLast = new System.Windows.Forms.CheckBox();
			this.chkNextPagePreviousPage = new System.Windows.Forms.CheckBox();
			this.chkNextPrevious = new System.Windows.Forms.CheckBox();
			this.optDefault = new System.Windows.Forms.RadioButton();
			this.optSpecific = new System.Windows.Forms.RadioButton();
			this.grpSpecific.SuspendLayout();
			this.SuspendLayout();
			// 
			// cmdEnter
			// 
			this.cmdEnter.Location = new System.Drawing.Point(8, 312);
			this.cmdEnter.Name = "cmdEnter";
			this.cmdEnter.Size = new System.Drawing.Size(136, 24);
			this.cmdEnter.TabIndex = 3;
			this.cmdEnter.TabStop = false;
			this.cmdEnter.Click += new System.EventHandler(this.cmdEnter_Click);
			// 
			// cmdClose
			// 
			this.cmdClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdClose.Location = new System.Drawing.Point(200, 312);
			this.cmdClose.Name = "cmdClose";
			this.cmdClose.Size = new System.Drawing.Size(136, 24);
			this.cmdClose.TabIndex = 4;
			this.cmdClose.TabStop = false;
			this.cmdClose.Click += new System.EventHandler(this.cmdClose_Click);
			// 
			// grpSpecific
			// 
			this.grpSpecific.Controls.AddRange(new System.Windows.Forms.Control[] {
																					  this.chkThumb,
																					  this.chkFirstLast,
																					  this.chkNextPagePreviousPage,
																					  this.chkNextPrevious});
			this.grpSpecific.Location = new System.Drawing.Point(10, 50);
			this.grpSpecific.Name = "grpSpecific";
			this.grpSpecific.Size = new System.Drawing.Size(240, 215);
			this.grpSpecific.TabIndex = 5;
			this.grpSpecific.TabStop = false;
			// 
			// chkThumb
			// 
			this.chkThumb.Location = new System.Drawing.Point(16, 166);
			this.chkThumb.Name = "chkThumb";
			this.chkThumb.Size = new System.Drawing.Size(210, 36);
			this.chkThumb.TabIndex = 6;
			this.chkThumb.Text = "&Thumb";
			this.chkThumb.CheckedChanged += new System.EventHandler(this.chkThumb_CheckedChanged);
			// 
			// chkFirstLast
			// 
			this.chkFirstLast.Location = new System.Drawing.Point(16, 122);
			this.chkFirstLast.Name = "chkFirstLast";
			this.chkFirstLast.Size = new System.Drawing.Size(210, 36);
			this.chkFirstLast.TabIndex = 5;
			this.chkFirstLast.Text = "&First and last";
			// 
			// chkNextPagePreviousPage
			// 
			this.chkNextPagePreviousPage.Location = new System.Drawing.Point(16, 78);
			this.chkNextPagePreviousPage.Name = "chkNextPagePreviousPage";
			this.chkNextPagePreviousPage.Size = new System.Drawing.Size(210, 36);
			this.chkNextPagePreviousPage.TabIndex = 4;
			this.chkNextPagePreviousPage.Text = "Next &page and previous page";
			// 
			// chkNextPrevious
			// 
			this.chkNextPrevious.Location = new System.Drawing.Point(16, 34);
			this.chkNextPrevious.Name = "chkNextPrevious";
			this.chkNextPrevious.Size = new System.Drawing.Size(210, 36);
			this.chkNextPrevious.TabIndex = 3;
			this.chkNextPrevious.Text = "&Next and previous";
			// 
			// optDefault
			// 
			this.optDefault.Location = new System.Drawing.Point(19, 10);
			this.optDefault.Name = "optDefault";
			this.optDefault.Size = new System.Drawing.Size(224, 30);
			this.optDefault.TabIndex = 6;
			this.optDefault.Text = "&Default";
			this.optDefault.CheckedChanged += new System.EventHandler(this.optDefault_CheckedChanged);
			// 
			// optSpecific
			// 
			this.optSpecific.Location = new System.Drawing.Point(19, 47);
			this.optSpecific.Name = "optSpecific";
			this.optSpecific.Size = new System.Drawing.Size(214, 22);
			this.optSpecific.TabIndex = 7;
			this.optSpecific.Text = "&Specific buttons";
			this.optSpecific.CheckedChanged += new System.EventHandler(this.optSpecific_CheckedChanged);
			// 
			// ScrollButtonTypesUITypeEditorForm
			// 
			this.AcceptButton = this.cmdEnter;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.cmdClose;
			this.ClientSize = new System.Drawing.Size(258, 275);
			this.ControlBox = false;
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		   this.optSpecific,
																		   this.optDefault,
																		   this.grpSpecific,
																		   this.cmdClose,
																		   this.cmdEnter});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.MaximumSize = new System.Drawing.Size(258, 275);
			this.Name = "ScrollButtonTypesUITypeEditorForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.grpSpecific.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region Event Handling

		private void cmdClose_Click(object sender, System.EventArgs e)
		{
            // Must be set before Close, because Close raises Closing and EditValue then reads
            // ScrollButtonTypes; the Escape key reaches here through CancelButton.
            this.cancelled = true;
			Close();
		}

		private void cmdEnter_Click(object sender, System.EventArgs e)
		{
			// Closing without setting cancelled commits the current choices; the Enter key reaches
			// here through AcceptButton.
			Close();
		}

		private void optDefault_CheckedChanged(object sender, System.EventArgs e)
		{
			// The check boxes can be edited only while Specific is chosen.
			this.grpSpecific.Enabled = this.optSpecific.Checked;
		}

		private void optSpecific_CheckedChanged(object sender, System.EventArgs e)
		{
			this.grpSpecific.Enabled = this.optSpecific.Checked;
		}

		#endregion

		private void chkThumb_CheckedChanged(object sender, System.EventArgs e)
		{
		
		}
	}
}
