/*
 * A small panel with a check box and a preview copy of a Windows Forms ToolBar. Initialize stores
 * the source toolbar and copies its image list, button size, drop-down arrows, text alignment and
 * wrapping. It adds a new button for each source button and labels the check box with the
 * toolbar's site name or control name. Toggling the check box raises OnSelectionChanged, and
 * Selected reports the check state. When the preview resizes, the panel grows so the preview fits.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
	#region ToolbarPickerControl

	/// <summary>
	/// Allows the user to quickly view a flat toolbar that contains the buttons of the
	/// underlying toolbar. Additionally this control also allows the user to
	/// check the toolbar that hosts the underlying toolbar.
	/// </summary>
	[ ToolboxItem( false ) ]
	internal class ToolbarPickerControl : UserControl
	{
		#region Constructor

		public ToolbarPickerControl( )
		{
			InitializeComponent( );
		}

		#endregion // Constructor

		#region Dispose

		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				// components is never assigned in this class, so it stays null and the check skips
				// it.
				if ( null != this.components )
					this.components.Dispose( );
			}
			base.Dispose( disposing );
		}

		#endregion // Dispose

		#region InitializeComponent
		private void InitializeComponent()
		{
			this.chSelected = new System.Windows.Forms.CheckBox();
			this.tbarDisplay = new System.Windows.Forms.ToolBar();
			this.SuspendLayout();
			// 
			// chSelected
			// 
			this.chSelected.Location = new System.Drawing.Point(8, 4);
			this.chSelected.Name = "chSelected";
			this.chSelected.Size = new System.Drawing.Size(224, 16);
			this.chSelected.TabIndex = 0;
			this.chSelected.Text = "Toolbar ?";
			this.chSelected.CheckedChanged += new System.EventHandler(this.chSelected_CheckedChanged);
			// 
			// tbarDisplay
			// 
			this.tbarDisplay.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.tbarDisplay.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.tbarDisplay.Divider = false;
			this.tbarDisplay.Dock = System.Windows.Forms.DockStyle.None;
			this.tbarDisplay.DropDownArrows = true;
			this.tbarDisplay.Location = new System.Drawing.Point(24, 28);
			this.tbarDisplay.Name = "tbarDisplay";
			this.tbarDisplay.ShowToolTips = true;
			this.tbarDisplay.Size = new System.Drawing.Size(208, 38);
			this.tbarDisplay.TabIndex = 1;
			this.tbarDisplay.Resize += new System.EventHandler(this.tbarDisplay_Resize);
			// 
			// ToolbarPickerControl
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.tbarDisplay,
																		  this.chSelected});
			this.Name = "ToolbarPickerControl";
			this.Size = new System.Drawing.Size(240, 72);
			this.ResumeLayout(false);

		}
		#endregion // InitializeComponent

		#region Event Handlers

		private void chSelected_CheckedChanged(object sender, System.EventArgs e)
		{
			// The event fires only when a handler is attached, and always with EventArgs.Empty.
			if ( null != this.OnSelectionChanged )
				this.OnSelectionChanged( this, EventArgs.Empty );
		}

		private void tbarDisplay_Resize(object sender, System.EventArgs e)
		{
			// Example: preview Bottom 70 and Height 72 gives 73 > 72, so Height becomes 73. The
			// height only ever grows, never shrinks.
			if ( this.tbarDisplay.Bottom + 3 > this.Height )
				this.Height = this.tbarDisplay.Bottom + 3;
		}

		#endregion // Event Handlers

		#region Properties

		#region Selected

		internal bool Selected { get { return this.chSelected.Checked; } }

		#endregion // Selected

		#region Toolbar

		internal System.Windows.Forms.ToolBar Toolbar { get { return this.toolbar; } }

		#endregion // Toolbar

		#endregion // Properties

		#region Methods

		#region Initialize

		internal void Initialize( ToolBar toolbar )
		{
			this.toolbar = toolbar;

			this.InitToolbar( toolbar );

			// A sited component, such as one on a design surface, is labelled with its site name;
			// otherwise the control's Name is used.
			if ( null != toolbar.Site )
				this.chSelected.Text = toolbar.Site.Name;
			else
				this.chSelected.Text = toolbar.Name;
		}

		#endregion // Initialize

		#region Private

		private static ToolBarButton CloneToolbarButton( ToolBarButton existingButton )
		{
			// Each copy is a new ToolBarButton, but DropDownMenu and Tag are shared by reference
			// with the source button.
			return new ToolBarButton( )
			{
				DropDownMenu = existingButton.DropDownMenu,
				Enabled = existingButton.Enabled,
				ImageIndex = existingButton.ImageIndex,
				ImageKey = existingButton.ImageKey,
				PartialPush = existingButton.PartialPush,
				Pushed = existingButton.Pushed,
				Style = existingButton.Style,
				Tag = existingButton.Tag,
				Text = existingButton.Text,
				ToolTipText = existingButton.ToolTipText,
				Visible = existingButton.Visible
			};
		}

		private void InitToolbar( ToolBar toolbar )
		{
			// The image list and button settings are copied before the buttons, so image indexes
			// and keys resolve against the same list.
			this.tbarDisplay.ImageList = toolbar.ImageList;
			this.tbarDisplay.ButtonSize = toolbar.ButtonSize;
			this.tbarDisplay.DropDownArrows = toolbar.DropDownArrows;
			this.tbarDisplay.TextAlign = toolbar.TextAlign;
			this.tbarDisplay.Wrappable = toolbar.Wrappable;

			foreach ( System.Windows.Forms.ToolBarButton button in toolbar.Buttons )
			{
				this.tbarDisplay.Buttons.Add( CloneToolbarButton( button ) );
			}
		}

		#endregion // Private

		#endregion // Methods

		#region Events

		#region OnSelectionChanged

		public event OnSelectionChangedEventHandler OnSelectionChanged;

		public delegate void OnSelectionChangedEventHandler( object sender, System.EventArgs e );

		#endregion // OnSelectionChanged

		#endregion // Events

		#region Data

		private System.Windows.Forms.CheckBox chSelected;
		private System.Windows.Forms.ToolBar tbarDisplay;
		private System.ComponentModel.Container components;

		/// <summary>
		/// The source toolbar passed to Initialize, returned by the Toolbar property; the preview
		/// holds only copies of its buttons.
		/// </summary>
		private System.Windows.Forms.ToolBar toolbar;

		#endregion // Data
	}

	#endregion // ToolbarPickerControl
}
