using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Collections.Generic;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win
{
	#region TabbedColorPicker UserControl
	/// Provides a tabbed interface for users to select colors.
	[System.ComponentModel.ToolboxItem(false)]
	public class TabbedColorPicker : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.TabPage tabCustom;
		private CustomColorBox customColorBox;
		private System.Windows.Forms.TabPage tabWeb;
		private ColorListBox webColorListBox;
		private System.Windows.Forms.TabPage tabSystem;
		private ColorListBox systemColorListBox;
		private ColorPickerTabContainer tabContainer;
		private System.ComponentModel.Container components = null;
		private bool isHandlingEscapeKey = false;



		public event System.EventHandler ColorChanged;

		public event System.Windows.Forms.MouseEventHandler MouseUpOnColor;

		/// <summary>
		/// Gets or sets the selected color. "TabbedColorPicker.Color"
		/// </summary>
		public Color Color
		{
			get
			{
				return this.color;
			}
			set
			{
				if (value != this.color)
					this.color = value;

				// Update the selected items in the various underlying color boxes.
				if (this.color.IsSystemColor)
				{
					this.tabContainer.SelectedIndex = 2;
					this.systemColorListBox.Color = this.color;
				}
				else if (this.color.IsKnownColor || this.color.IsNamedColor)
				{
					this.tabContainer.SelectedIndex = 1;
					this.webColorListBox.Color = this.color;
				}
				else
				{
					this.tabContainer.SelectedIndex = 0;
					this.customColorBox.Color = this.color;
				}

				this.Invalidate();
			}
		}


		/// <summary>
		/// Underlying color.
		/// </summary>
		private Color color = SystemColors.Control;



        /// <summary>
        /// Constructs a TabbedColorPicker
        /// </summary>
		public TabbedColorPicker()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			this.tabCustom.Text = SR.GetString("ColorEditorTabCustom");
			this.tabWeb.Text = SR.GetString("ColorEditorTabWeb");
			this.tabSystem.Text = SR.GetString("ColorEditorTabSystem");

		}


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}


		private void InitializeComponent()
		{
			this.tabContainer = new ColorPickerTabContainer();
			this.tabCustom = new System.Windows.Forms.TabPage();
			this.customColorBox = new CustomColorBox();
			this.tabWeb = new System.Windows.Forms.TabPage();
			this.webColorListBox = new ColorListBox();
			this.tabSystem = new System.Windows.Forms.TabPage();
			this.systemColorListBox = new ColorListBox();
			this.tabContainer.SuspendLayout();
			this.tabCustom.SuspendLayout();
			this.tabWeb.SuspendLayout();
			this.tabSystem.SuspendLayout();
			this.SuspendLayout();
			// 
			// tabContainer
			// 
			this.tabContainer.Controls.AddRange(new System.Windows.Forms.Control[] {
																					   this.tabCustom,
																					   this.tabWeb,
																					   this.tabSystem});
			this.tabContainer.Name = "tabContainer";
			this.tabContainer.SelectedIndex = 0;
			this.tabContainer.Size = new System.Drawing.Size(205, 223);
			this.tabContainer.TabIndex = 2;
			this.tabContainer.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Control_KeyPress);
			this.tabContainer.KeyUp += new System.Windows.Forms.KeyEventHandler(this.Control_KeyUp);
			this.tabContainer.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TabControl_KeyDown);
			// 
			// tabCustom
			// 
			this.tabCustom.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.customColorBox});
			this.tabCustom.Location = new System.Drawing.Point(4, 22);
			this.tabCustom.Name = "tabCustom";
			this.tabCustom.Size = new System.Drawing.Size(197, 197);
			this.tabCustom.TabIndex = 0;
			this.tabCustom.Text = "Custom";
			// 
			// customColorBox
			// 
			this.customColorBox.Color = System.Drawing.Color.White;
			this.customColorBox.Name = "customColorBox";
			this.customColorBox.TabIndex = 0;
			this.customColorBox.Text = "customColorBox1";
			this.customColorBox.ColorChanged += new System.EventHandler(this.customColorBox_ColorChanged);
			this.customColorBox.MouseUpOnColor += new System.Windows.Forms.MouseEventHandler(this.SubControl_MouseUp);
			// 
			// tabWeb
			// 
			this.tabWeb.Controls.AddRange(new System.Windows.Forms.Control[] {
																				 this.webColorListBox});
			this.tabWeb.Location = new System.Drawing.Point(4, 22);
			this.tabWeb.Name = "tabWeb";
			this.tabWeb.Size = new System.Drawing.Size(197, 197);
			this.tabWeb.TabIndex = 1;
			this.tabWeb.Text = "Web";
			// 
			// webColorListBox
			// 
			this.webColorListBox.Color = System.Drawing.Color.White;
			this.webColorListBox.ColorStyle = ColorStyle.WebColors;
			this.webColorListBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.webColorListBox.Name = "webColorListBox";
			this.webColorListBox.Size = new System.Drawing.Size(200, 200);
			this.webColorListBox.TabIndex = 0;
			this.webColorListBox.SelectedIndexChanged += new System.EventHandler(this.webColorListBox_SelectedIndexChanged);
			this.webColorListBox.MouseUp += new System.Windows.Forms.MouseEventHandler(this.SubControl_MouseUp);
			// 
			// tabSystem
			// 
			this.tabSystem.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.systemColorListBox});
			this.tabSystem.Location = new System.Drawing.Point(4, 22);
			this.tabSystem.Name = "tabSystem";
			this.tabSystem.Size = new System.Drawing.Size(197, 197);
			this.tabSystem.TabIndex = 2;
			this.tabSystem.Text = "System";
			// 
			// systemColorListBox
			// 
			this.systemColorListBox.Color = System.Drawing.Color.White;
			this.systemColorListBox.ColorStyle = ColorStyle.SystemColors;
			this.systemColorListBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.systemColorListBox.Name = "systemColorListBox";
			this.systemColorListBox.Size = new System.Drawing.Size(200, 200);
			this.systemColorListBox.TabIndex = 0;
			this.systemColorListBox.SelectedIndexChanged += new System.EventHandler(this.systemColorListBox_SelectedIndexChanged);
			this.systemColorListBox.MouseUp += new System.Windows.Forms.MouseEventHandler(this.SubControl_MouseUp);
			// 
			// TabbedColorPicker
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.tabContainer});
			this.Name = "TabbedColorPicker";
			this.Size = new System.Drawing.Size(205, 223);
			this.tabContainer.ResumeLayout(false);
			this.tabCustom.ResumeLayout(false);
			this.tabWeb.ResumeLayout(false);
			this.tabSystem.ResumeLayout(false);
			this.ResumeLayout(false);


			List<Control> colorControls = new List<Control>( new Control [ ] { this.systemColorListBox, 
				this.webColorListBox, this.customColorBox } ); 
			foreach ( Control control in colorControls )
			{
				IColorPickerChildControl cpcc = control as IColorPickerChildControl;
				if ( null != cpcc )
					cpcc.SelectionCommittedDelegate = new ColorPickerControlSelectionCommittedDelegate(
						this.OnColorPickerControlSelectionCommitted );
			}
		}


		/// Default size of this control.
		protected override System.Drawing.Size DefaultSize
		{
			get
			{
				return new System.Drawing.Size( 205, 223 );
			}
		}

		/// <summary>
		/// Gets or sets the custom colors. 
		/// </summary>
		/// <remarks>
		/// <p class="body">This is simply forwarded to the 'Custom Colors' tab child control <see cref="CustomColorBox.CustomColors"/>.</p>
		/// </remarks>
		/// <value>An array of <see cref="CustomColor"/> items containing the custom colors.</value>
		public CustomColor[] CustomColors
		{
			set
			{
				this.customColorBox.CustomColors = value;
			}
			get
			{
				return this.customColorBox.CustomColors;
			}
		}


		/// <summary>
		/// Overridden to put bounds on the size of the TabbedColorPicker. By locking it to a standard size,
		/// this TabbedColorPicker will always look the same. 
		/// </summary>
		protected override void SetBoundsCore(int x, int y, int width, int height, System.Windows.Forms.BoundsSpecified specified)
		{
			base.SetBoundsCore(x, y, 205, 223, specified);
		}


		private void customColorBox_ColorChanged(object sender, System.EventArgs e)
		{
            this.FireColorChanged(this.customColorBox.Color);
		}

		private void webColorListBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			this.FireColorChanged(this.webColorListBox.Color);
		}

		private void systemColorListBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			this.FireColorChanged(this.systemColorListBox.Color);
		}

		private void Control_KeyPress(object sender, KeyPressEventArgs e)
		{
			this.OnKeyPress( e );
		}

		private void Control_KeyUp(object sender, KeyEventArgs e)
		{
			this.OnKeyUp( e );
		}


		internal void ProcessKeyDown( Keys keyData )
		{
			switch ( keyData )
			{
				case Keys.Tab:
					if ( ! this.tabContainer.ContainsFocus )
					{
						// Focus the tab container, so focus will be on the tab and the color scheme in 
						// the tab, then pressing the Tab key will jump to the next control, which 
						// will be the document color textbox possibly. If we don't do this, the next 
						// Tab key press will bring focus to the tab container, and couple of tabs 
						// will be wasted.
						//
						Utilities.FocusControl( tabContainer );
					}
					
					return;
				case Keys.Escape:
					this.ProcessEscapeKey( );
					return;
				case Keys.Left:
				case Keys.Right:
				case Keys.Up:
				case Keys.Down:
				{
					// When an arrow key is pressed, give focus to the current color picker control. 
					// This is done because while the tab container has focus and since we by default 
					// use up-down arrow keys to navigate between tabs, we would have to press left-right
					// arrow key twice or more to move out of the color selection. So we give focus to 
					// the control within so pressing up-down arrow key will navigate within the Webs 
					// tab.
					// 
					if ( null != this.tabContainer.SelectedTab )
					{
						Control innerControl = this.tabContainer.SelectedTab.Controls[0];
						if ( null != innerControl )
						{
							Utilities.FocusControl( innerControl );

							if ( innerControl.ContainsFocus )
							{
								IColorPickerChildControl cpcc = innerControl as IColorPickerChildControl;
								if ( null != cpcc )
									// Process the key after focussing the control within.
									cpcc.ProcessKey( keyData );
							}
						}
					}

					return;
				}
			}
		}


		// These are delegates given to our child controls to let us know if the selection 
		// has been committed or canceled (Escape key).
		// 
		private void OnColorPickerControlSelectionCommitted( Color color, bool canceled )
		{
			if ( ! canceled )
			{
				// Commit the select on color selection or Enter key press.
				this.Color = color;
				this.SubControl_MouseUp( null, null );
			}
			else
			{
				// If the Escape key is pressed, then restore the original color and close the 
				// color picker.
				// 
				this.ProcessEscapeKey( );
			}
		}

		

		// Internal static.
		// 
		internal static bool InternalIsInputKey( Keys keyData ) 
		{
			if ( keyData == Keys.Escape )
				return true;

			switch ( keyData )
			{
				case Keys.Up:
				case Keys.Down:
				case Keys.Left:
				case Keys.Right:
					return true;
			}

			return false;
		}


		private void SubControl_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			this.OnMouseUp( e );

			if (null != this.MouseUpOnColor)
				this.MouseUpOnColor( this, e );
		}

		private void TabControl_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
            this.OnKeyDown(e);
            if (e.Handled)
                return;

            if (e.KeyCode == System.Windows.Forms.Keys.Escape)
                this.ProcessEscapeKey();

            // Give focus to the inner control.
            tabContainer.TabPages[tabContainer.SelectedIndex].Controls[0].Focus();
		}

        private void FireColorChanged(Color newColor)
        {
            this.color = newColor;
            if (this.ColorChanged != null)
                this.ColorChanged(this, new EventArgs());
        }

		internal CustomColorBox CustomColorBox { get { return this.customColorBox; } }

		internal bool IsHandlingEscapeKey { get { return this.isHandlingEscapeKey; } }

		internal void ProcessEscapeKey( )
		{
			try
			{
				this.isHandlingEscapeKey = true;

				this.SubControl_MouseUp( null, null );
			}
			finally
			{
				this.isHandlingEscapeKey = false;
			}
		}
	}
	#endregion TabbedColorPicker UserControl

	#region ColorPickerTabContainer Class
	internal class ColorPickerTabContainer : TabControl
	{
		protected override bool IsInputKey(Keys keyData)
		{
			if ( keyData == Keys.Escape )
				return true;

			return base.IsInputKey( keyData );
		}
	}
	#endregion ColorPickerTabContainer Class
}
