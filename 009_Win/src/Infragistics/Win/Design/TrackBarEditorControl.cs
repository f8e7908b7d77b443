/*
 * A drop-down panel showing a 0 to 100 track bar, a numeric readout and an optional square preview
 * area that subscribers paint. The track bar's Scroll and ValueChanged events both go through
 * OnValueChanged, which updates the readout, repaints the preview and raises this control's
 * ValueChanged. Escape sets a sticky cancelled flag and raises EditCancelled. The preview label's
 * Paint is passed on to PaintPreview subscribers with this control as sender.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Data;

using Infragistics.Shared;

namespace Infragistics.Win.Design
{
	/// <summary>
	/// Drop down control hosting the track bar used by the TrackBarEditor.
	/// </summary>
	internal sealed class TrackBarEditorControl : UserControl
	{
		private System.Windows.Forms.TrackBar trackBarMain;
		private System.Windows.Forms.Label labelValue;
		private System.Windows.Forms.Label labelValueTitle;
		private bool cancelled;
		private System.Windows.Forms.Label labelPaintValue;

		// required designer variable
		private System.ComponentModel.Container components = null;

		#region Constructor

		internal TrackBarEditorControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// set the background color to the control color to make it look like its seemlessly part of the form
			this.BackColor = SystemColors.Control;

			this.labelValueTitle.Text = SR.GetString("TrackBarUITypeEditor_ValueLabel");
		}

		internal TrackBarEditorControl(bool paintPreviewSupported) : this()
		{
			if (!paintPreviewSupported)
			{
				this.labelPaintValue.Visible = false;
				// The offset is the gap between the preview and the title, 60 - 4 = 56. Moving
				// every remaining control left by 56 and shrinking the width from 312 to 256
				// closes the space the hidden preview leaves.
				int translate = this.labelValueTitle.Left - this.labelPaintValue.Left;
				this.labelValueTitle.Left -= translate;
				this.labelValue.Left -= translate;
				this.trackBarMain.Left -= translate;

				this.Width -= translate;
			}
		}
		#endregion // Constructor

		#region Dispose

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
					components.Dispose();
			}

			base.Dispose( disposing );
		}

		#endregion // Dispose

		#region Component Designer generated code
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.trackBarMain = new System.Windows.Forms.TrackBar();
			this.labelPaintValue = new System.Windows.Forms.Label();
			this.labelValue = new System.Windows.Forms.Label();
			this.labelValueTitle = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.trackBarMain)).BeginInit();
			this.SuspendLayout();
			// 
			// trackBarMain
			// 
			this.trackBarMain.AutoSize = false;
			this.trackBarMain.LargeChange = 10;
			this.trackBarMain.Location = new System.Drawing.Point(120, 8);
			this.trackBarMain.Maximum = 100;
			this.trackBarMain.Name = "trackBarMain";
			this.trackBarMain.Size = new System.Drawing.Size(188, 45);
			this.trackBarMain.TabIndex = 0;
			this.trackBarMain.TickFrequency = 10;
			this.trackBarMain.TickStyle = System.Windows.Forms.TickStyle.Both;
			this.trackBarMain.ValueChanged += new System.EventHandler(this.OnTrackBarValueChanged);
			this.trackBarMain.Scroll += new System.EventHandler(this.OnTrackBarScroll);
			// 
			// labelPaintValue
			// 
			this.labelPaintValue.BackColor = SystemColors.AppWorkspace;
			this.labelPaintValue.Location = new System.Drawing.Point(4, 4);
			this.labelPaintValue.Name = "labelPaintValue";
			this.labelPaintValue.Size = new System.Drawing.Size(48, 48);
			this.labelPaintValue.TabIndex = 1;
			this.labelPaintValue.Paint += new PaintEventHandler(this.OnPaintPreview);
			// labelValue
			// 
			this.labelValue.Location = new System.Drawing.Point(60, 32);
			this.labelValue.Name = "labelValue";
			this.labelValue.Size = new System.Drawing.Size(56, 16);
			this.labelValue.TabIndex = 2;
			this.labelValue.Text = "0";
			this.labelValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelValueTitle
			// 
			this.labelValueTitle.Location = new System.Drawing.Point(60, 12);
			this.labelValueTitle.Name = "labelValueTitle";
			this.labelValueTitle.Size = new System.Drawing.Size(56, 16);
			this.labelValueTitle.TabIndex = 3;
			this.labelValueTitle.Text = "Value:";
			this.labelValueTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// TrackBarEditorControl
			// 
			this.Controls.Add(this.labelValueTitle);
			this.Controls.Add(this.labelValue);
			this.Controls.Add(this.trackBarMain);
			this.Controls.Add(this.labelPaintValue);
			this.Name = "TrackBarEditorControl";
			this.Size = new System.Drawing.Size(312, 56);
			((System.ComponentModel.ISupportInitialize)(this.trackBarMain)).EndInit();
			this.ResumeLayout(false);
		}
		
		#endregion // Component Designer generated code

		#region EventHandlers

		private void OnTrackBarScroll(object sender, EventArgs e)
		{
			this.OnValueChanged(EventArgs.Empty);
		}

		/// <summary>
		/// Unlike Scroll, this also fires when the value is set through the Value property.
		/// </summary>
		private void OnTrackBarValueChanged(object sender, EventArgs e)
		{
			this.OnValueChanged(EventArgs.Empty);
		}

		private void OnPaintPreview(object sender, PaintEventArgs e)
		{
			if (this.PaintPreview == null)
				return;

			this.PaintPreview(this, e);
		}

		#endregion EventHandlers

		#region Properties

		internal TrackBar TrackBar
		{
			get { return this.trackBarMain; }
		}

		/// <summary>
		/// Once set by Escape this stays true, because nothing resets it.
		/// </summary>
		internal bool Cancelled
		{
			get
			{
				return this.cancelled;
			}
		}

		#endregion // Properties

		#region OnXXX Methods

		private void OnEditCancelled(System.EventArgs e)
		{
			this.cancelled = true;
			if (this.EditCancelled != null)
				this.EditCancelled(this, e);
		}

		private void OnValueChanged(System.EventArgs e)
		{
			this.labelValue.Text = trackBarMain.Value.ToString();
			// Refresh repaints at once, so subscribers can draw the preview from the new value.
			if (labelPaintValue.Visible)
				this.labelPaintValue.Refresh();
			if (this.ValueChanged != null)
				this.ValueChanged(this, e);
		}

		#endregion OnXXX Methods

		#region Public Properties

		internal int Value
		{
			get { return this.TrackBar.Value; }
			// TrackBar rejects values outside Minimum..Maximum (0..100 here) with
			// ArgumentOutOfRangeException.
			set { this.TrackBar.Value = value; }
		}
		#endregion // Public Properties

		#region Events

		internal event EventHandler ValueChanged;

		internal event EventHandler EditCancelled;

		internal event PaintEventHandler PaintPreview;

		#endregion // Events

		#region Base Class Overrides

		protected override bool ProcessDialogKey(Keys keyData)
		{
			// The cancel is raised before base handling, and the base result is still returned.
			if (keyData == Keys.Escape)
				this.OnEditCancelled(EventArgs.Empty);

			return base.ProcessDialogKey(keyData);
		}

		#endregion // Base Class Overrides
	}
}
