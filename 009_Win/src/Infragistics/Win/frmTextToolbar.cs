/*
 * Shows a small top-most tool window where the user picks a font family, a size and bold, italic,
 * underline or strikeout, and reports changes to the owning image editor form. Each style button
 * works as a toggle: its Tag holds the pressed state as a bool, its back color shows that state,
 * and a click flips the matching bit in the shared fontStyle field. The constructor wires the
 * handlers, fills both dropdowns, and then loads the initial font with notifications suspended.
 * The editor reads the result back through FontName, FontSize and FontStyle, and FontStyle may
 * swap in a style that the chosen family supports.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>
	/// Summary description for frmTextToolbar.
	/// </summary>
	internal class frmTextToolbar : System.Windows.Forms.Form
	{
		// required designer variable.
		//
		private System.ComponentModel.IContainer components;

		// form controls.
		private System.Windows.Forms.ComboBox cboFontNames;
		private System.Windows.Forms.ComboBox cboFontSize;
		private System.Windows.Forms.Button cmdBold;
		private System.Windows.Forms.Button cmdItalic;
		private System.Windows.Forms.Button cmdUnderline;
		private System.Windows.Forms.Button cmdStrikeout;
		private System.Windows.Forms.ToolTip toolTip1;

		// owning form.
		//
		private Infragistics.Win.UltraImageEditor.frmImageEditor owningImageEditorForm;

		// private fields.
		//
        private System.Drawing.FontStyle fontStyle;
		/// <summary>
		/// fontName is the default family until the user picks one, and PopulateFontNamesDropdown
		/// writes it into the combo. lastFontSize keeps the last size text that passed validation
		/// and is put back after bad input.
		/// </summary>
		private string fontName = "Microsoft Sans Serif";
		private string lastFontSize = "8";
		/// <summary>
		/// While this is true, allControls_ValueChanged does not call the editor, so
		/// InitializeFromFont can set controls without reporting them back.
		/// </summary>
		private bool suspendNotifications;

		internal frmTextToolbar( Infragistics.Win.UltraImageEditor.frmImageEditor imageEditorForm, System.Drawing.Font initialFont )
		{
			if ( null == imageEditorForm )
				throw new Exception( "Must provide an frmImageEditor instance to frmTextToolbar constructor." );
			if ( null == initialFont )
				throw new Exception( "Must provide a Font to frmTextToolbar constructor." );

			this.owningImageEditorForm = imageEditorForm;
			
			//
			// Required designer code
			//
			InitializeComponent();
			//
			//

			this.Text = Shared.SR.GetString("frmTextToolbar_Text");

			// add button tag information.
			//
			this.cmdBold.Tag		= false;
			this.cmdItalic.Tag		= false;
			this.cmdUnderline.Tag	= false;
			this.cmdStrikeout.Tag	= false;

			// add event handlers.
			//
			this.cmdBold.Click					+= new EventHandler( this.cmdFontStyle_Click );
			this.cmdItalic.Click				+= new EventHandler( this.cmdFontStyle_Click );
			this.cmdUnderline.Click				+= new EventHandler( this.cmdFontStyle_Click );
			this.cmdStrikeout.Click				+= new EventHandler( this.cmdFontStyle_Click );
			this.cboFontNames.SelectedIndexChanged += new EventHandler( this.cboFontNames_SelectedIndexChanged );
			this.cboFontSize.KeyDown			+= new KeyEventHandler( this.cboFontSize_KeyDown );
			this.cboFontSize.Validating			+= new CancelEventHandler( this.cboFontSize_Validating );

			// set the tooltips.
			//
			toolTip1.SetToolTip( this.cmdBold,
				Shared.SR.GetString("frmTextToolbar_cmdBold_ToolTipText") );

			toolTip1.SetToolTip( this.cmdItalic,
				Shared.SR.GetString("frmTextToolbar_cmdItalic_ToolTipText") );

			toolTip1.SetToolTip( this.cmdUnderline,
				Shared.SR.GetString("frmTextToolbar_cmdUnderline_ToolTipText") );

			toolTip1.SetToolTip( this.cmdStrikeout,
				Shared.SR.GetString("frmTextToolbar_cmdStrikeout_ToolTipText") );

			// add font names to the dropdown.
			//
			this.PopulateFontNamesDropdown();

			// add font sizes to the dropdown.
			//
			this.PopulateFontSizeDropdown();

			// add all-important ValueChanged event handler.
			//
			this.cboFontNames.SelectedIndexChanged	+= new EventHandler( this.allControls_ValueChanged );
			this.cboFontSize.TextChanged			+= new EventHandler( this.allControls_ValueChanged );
			this.cmdBold.Click						+= new EventHandler( this.allControls_ValueChanged );
			this.cmdItalic.Click					+= new EventHandler( this.allControls_ValueChanged );
			this.cmdUnderline.Click					+= new EventHandler( this.allControls_ValueChanged );
			this.cmdStrikeout.Click					+= new EventHandler( this.allControls_ValueChanged );

			// Initialize the form controls from the given font.
			//
			this.InitializeFromFont( initialFont );
		}

		#region Windows Form Designer generated code

		#region Dispose
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		#region InitializeComponent

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.cboFontNames = new System.Windows.Forms.ComboBox();
			this.cboFontSize = new System.Windows.Forms.ComboBox();
			this.cmdBold = new System.Windows.Forms.Button();
			this.cmdItalic = new System.Windows.Forms.Button();
			this.cmdUnderline = new System.Windows.Forms.Button();
			this.cmdStrikeout = new System.Windows.Forms.Button();
			this.toolTip1 = new System.Windows.Forms.ToolTip( this.components );
			this.SuspendLayout();
			// 
			// cboFontNames
			// 
			this.cboFontNames.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboFontNames.Location = new System.Drawing.Point( 8, 8 );
			this.cboFontNames.Name = "cboFontNames";
			this.cboFontNames.Size = new System.Drawing.Size( 165, 21 );
			this.cboFontNames.TabIndex = 0;
			// 
			// cboFontSize
			// 
			this.cboFontSize.Location = new System.Drawing.Point( 176, 8 );
			this.cboFontSize.Name = "cboFontSize";
			this.cboFontSize.Size = new System.Drawing.Size( 53, 21 );
			this.cboFontSize.TabIndex = 1;
			this.cboFontSize.Text = "8";
			// 
			// cmdBold
			// 
			this.cmdBold.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.cmdBold.Font = new System.Drawing.Font( "Bookman Old Style", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)) );
			this.cmdBold.Location = new System.Drawing.Point( 236, 8 );
			this.cmdBold.Name = "cmdBold";
			this.cmdBold.Size = new System.Drawing.Size( 21, 21 );
			this.cmdBold.TabIndex = 2;
			this.cmdBold.Text = "B";
			// 
			// cmdItalic
			// 
			this.cmdItalic.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.cmdItalic.Font = new System.Drawing.Font( "Times New Roman", 12F, ((System.Drawing.FontStyle)(System.Drawing.FontStyle.Bold|System.Drawing.FontStyle.Italic)), System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)) );
			this.cmdItalic.Location = new System.Drawing.Point( 262, 8 );
			this.cmdItalic.Name = "cmdItalic";
			this.cmdItalic.Size = new System.Drawing.Size( 21, 21 );
			this.cmdItalic.TabIndex = 3;
			this.cmdItalic.Text = "I";
			// 
			// cmdUnderline
			// 
			this.cmdUnderline.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.cmdUnderline.Font = new System.Drawing.Font( "Times New Roman", 10F, ((System.Drawing.FontStyle)(System.Drawing.FontStyle.Bold|System.Drawing.FontStyle.Underline)), System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)) );
			this.cmdUnderline.Location = new System.Drawing.Point( 288, 8 );
			this.cmdUnderline.Name = "cmdUnderline";
			this.cmdUnderline.Size = new System.Drawing.Size( 21, 21 );
			this.cmdUnderline.TabIndex = 4;
			this.cmdUnderline.Text = "U";
			// 
			// cmdStrikeout
			// 
			this.cmdStrikeout.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.cmdStrikeout.Font = new System.Drawing.Font( "Times New Roman", 12F, ((System.Drawing.FontStyle)(System.Drawing.FontStyle.Bold|System.Drawing.FontStyle.Strikeout)), System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)) );
			this.cmdStrikeout.Location = new System.Drawing.Point( 315, 8 );
			this.cmdStrikeout.Name = "cmdStrikeout";
			this.cmdStrikeout.Size = new System.Drawing.Size( 21, 21 );
			this.cmdStrikeout.TabIndex = 5;
			this.cmdStrikeout.Text = "S";
			// 
			// frmTextToolbar
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size( 5, 13 );
			this.ClientSize = new System.Drawing.Size( 346, 40 );
			this.Controls.Add( this.cmdStrikeout );
			this.Controls.Add( this.cmdUnderline );
			this.Controls.Add( this.cmdItalic );
			this.Controls.Add( this.cmdBold );
			this.Controls.Add( this.cboFontSize );
			this.Controls.Add( this.cboFontNames );
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "frmTextToolbar";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Fonts";
			this.TopMost = true;
			this.ResumeLayout( false );

		}
		#endregion
		//
		#endregion
	

		#region cmdFontStyle_Click
		private void cmdFontStyle_Click( object sender, EventArgs e )
		{
			// Shared by all four style buttons, which are told apart by reference.
			Button cmd = sender as Button;
			
			if ( (null == cmd) || (null == cmd.Tag) )
				return;

			bool isPressed = (bool) cmd.Tag;

			// reverse button pressed state.
			//
			isPressed = ! isPressed;

			// set backcolor
			//
			if ( isPressed ) 
				cmd.BackColor = SystemColors.ControlDark;
			else
				cmd.BackColor = SystemColors.Control;

			if ( isPressed )
			{
				if ( cmd == this.cmdBold )
					this.fontStyle |= FontStyle.Bold;
				else if ( cmd == this.cmdItalic )
					this.fontStyle |= FontStyle.Italic;
				else if ( cmd == this.cmdUnderline )
					this.fontStyle |= FontStyle.Underline;
				else if ( cmd == this.cmdStrikeout )
					this.fontStyle |= FontStyle.Strikeout;
			}
			else
			{
				if ( cmd == this.cmdBold )
					this.fontStyle &= ~FontStyle.Bold;
				else if ( cmd == this.cmdItalic )
					this.fontStyle &= ~FontStyle.Italic;
				else if ( cmd == this.cmdUnderline )
					this.fontStyle &= ~FontStyle.Underline;
				else if ( cmd == this.cmdStrikeout )
					this.fontStyle &= ~FontStyle.Strikeout;
			}

			// reset button tag
			//
			cmd.Tag = isPressed;
		}
		#endregion

		#region cboFontName_SelectedIndexChanged
		/// <summary>
		/// Runs VerifyFontStyle so that styles the family lacks are disabled.
		/// </summary>
		private void cboFontNames_SelectedIndexChanged( object sender, EventArgs e )
		{
			if ( this.cboFontNames.SelectedItem != null )
			{
				// The items are the strings added by PopulateFontNamesDropdown, so the cast yields
				// the family name.
				this.fontName = this.cboFontNames.SelectedItem as string;
				this.VerifyFontStyle( this.fontName );
			}
		}
		#endregion

		#region cboFontSize_KeyDown
		
		private void cboFontSize_KeyDown( object sender, KeyEventArgs e )
		{
			// Only a bare Delete is suppressed. KeyData includes modifiers, so Shift+Delete does
			// not match.
			if ( e.KeyData == Keys.Delete )
				e.Handled = true;
		}

		#endregion // cboFontSize_KeyDown

		#region cboFontSize_Validating

		/// <summary>
		/// Setting Cancel keeps focus in the size box until its text parses. Restoring lastFontSize
		/// raises TextChanged, so allControls_ValueChanged then reports the restored size.
		/// </summary>
		private void cboFontSize_Validating( object sender, CancelEventArgs e )
		{
			try
			{
				// The parsed value is thrown away, because only whether it parses matters.
				double.Parse( this.cboFontSize.Text ).ToString();
				lastFontSize = this.cboFontSize.Text;
			}
			catch
			{
				e.Cancel = true;
				this.cboFontSize.Text = lastFontSize;
				this.cboFontSize.SelectAll();
				Win.UltraMessageBox.UltraMessageBoxManager.Show( this,
					Shared.SR.GetString("frmTextToolbar_InvalidFontSizeError_Message"),
					Shared.SR.GetString("frmTextToolbar_InvalidFontSizeError_Title") );
			}
		}
		
		#endregion // cboFontSize_Validating

		#region allControls_ValueChanged
		/// <summary>
		/// The size combo is checked before the editor is called. Buttons and the font-name combo
		/// reach the notification directly.
		/// </summary>
		private void allControls_ValueChanged( object sender, EventArgs e )
		{
			ComboBox cmb = sender as ComboBox;

			if ( null != cmb && cmb == this.cboFontSize )
			{
				// An empty box, such as mid-edit, is ignored without an error and without telling
				// the editor.
				if ( this.cboFontSize.Text.Length == 0 )
					return;

				try
				{
					float size = float.Parse( this.cboFontSize.Text );

					// Example: "0" or "-2" parses but is rejected. Writing lastFontSize back
					// raises TextChanged and re-enters this handler with a valid value, and that
					// nested call notifies the editor. lastFontSize changes only on validation, so
					// typing "12" and then "0" falls back to the last validated size.
					if( size <= 0 )
					{
						Win.UltraMessageBox.UltraMessageBoxManager.Show( this,
							Shared.SR.GetString("frmTextToolbar_InvalidFontSizeError_Message"),
							Shared.SR.GetString("frmTextToolbar_InvalidFontSizeError_Title") );

						this.cboFontSize.Text = lastFontSize;
						return;
					}
				}
				catch
				{
					Win.UltraMessageBox.UltraMessageBoxManager.Show( this,
						Shared.SR.GetString("frmTextToolbar_InvalidFontSizeError_Message"),
						Shared.SR.GetString("frmTextToolbar_InvalidFontSizeError_Title") );

					this.cboFontSize.Text = lastFontSize;
					return;
				}
			}

			if ( !this.suspendNotifications )
				owningImageEditorForm.TextToolbar_OnFontChanged();
		}
		#endregion

		#region FontStyle
		/// <summary>
		/// Reading this can change state. If the family lacks the whole requested combination,
		/// fontStyle becomes Regular when Regular exists. Otherwise it becomes the first available
		/// style, in the order Bold, Italic, Underline, Strikeout, and that button is shown
		/// pressed. If none of these is available, fontStyle is returned unchanged.
		/// </summary>
		public System.Drawing.FontStyle FontStyle
		{
			get 
			{
				// check to make sure the desired font style is available.
				//
				FontFamily family = new FontFamily( this.fontName );

				if ( false == family.IsStyleAvailable( this.fontStyle ) )
				{
					bool IsRegularAvailable = family.IsStyleAvailable( FontStyle.Regular );
					bool IsBoldAvailable = family.IsStyleAvailable( FontStyle.Bold );
					bool IsItalicAvailable = family.IsStyleAvailable( FontStyle.Italic );
					bool IsUnderlineAvailable = family.IsStyleAvailable( FontStyle.Underline );
					bool IsStrikeoutAvailable = family.IsStyleAvailable( FontStyle.Strikeout );

					if ( ! IsRegularAvailable )
					{
						if ( IsBoldAvailable )
						{
							this.fontStyle = FontStyle.Bold;

							this.cmdBold.BackColor	= SystemColors.ControlDark;
							this.cmdBold.Tag		= true;
						}
						else if ( IsItalicAvailable )
						{
							this.fontStyle = FontStyle.Italic;

							this.cmdItalic.BackColor = SystemColors.ControlDark;
							this.cmdItalic.Tag		 = true;
						}
						else if ( IsUnderlineAvailable )
						{
							this.fontStyle = FontStyle.Underline;

							this.cmdUnderline.BackColor = SystemColors.ControlDark;
							this.cmdUnderline.Tag		= true;
						}
						else if ( IsStrikeoutAvailable )
						{
							this.fontStyle = FontStyle.Strikeout;

							this.cmdStrikeout.BackColor = SystemColors.ControlDark;
							this.cmdStrikeout.Tag		= true;
						}
					}
					else
					{
						// Example: Bold|Italic on a family without that combination but with
						// Regular returns Regular. Bold and Italic are both dropped, not just one
						// of them.
						this.fontStyle = FontStyle.Regular;
					}
				}

				return this.fontStyle;
			}
		}
		#endregion 

		#region FontName
		public string FontName
		{
			get { return this.fontName; }
		}
		#endregion 

		#region FontSize
		/// <summary>
		/// Falls back to 8 if the text does not parse. Zero and negative values are not checked
		/// here.
		/// </summary>
		public float FontSize
		{
			get
			{
				float size = 8;
				
				try
				{
					size = float.Parse( this.cboFontSize.Text );
				}
				catch
				{
					size = 8;
				}

				return size;
			}
		}
		#endregion 

		#region InitializeFromFont helper
		/// <summary>
		/// Only sets pressed states, for the styles present in the font. Buttons for absent styles
		/// keep their current Tag and color.
		/// </summary>
		internal void InitializeFromFont( System.Drawing.Font font )
		{
			// so we can change the control values without invoking the
			// control's _ValueChanged event.
			//
			try
			{
				this.suspendNotifications = true;

				// In a DropDownList, setting Text selects the matching item. That raises
				// SelectedIndexChanged, which updates fontName and runs VerifyFontStyle.
				this.cboFontNames.Text = font.Name;
				// ToString and the later float.Parse both use the current culture, so the text
				// round-trips.
				this.cboFontSize.Text	= font.Size.ToString();
			
				this.fontStyle				= font.Style;

				if ( (font.Style & FontStyle.Bold)		== FontStyle.Bold )
				{ 
					this.cmdBold.BackColor	= SystemColors.ControlDark;
					this.cmdBold.Tag		= true;
				}

				if ( (font.Style & FontStyle.Italic)	== FontStyle.Italic )
				{
					this.cmdItalic.BackColor	= SystemColors.ControlDark;
					this.cmdItalic.Tag			= true;
				}

				if ( (font.Style & FontStyle.Underline)	== FontStyle.Underline )
				{
					this.cmdUnderline.BackColor = SystemColors.ControlDark;
					this.cmdUnderline.Tag		= true;
				}

				if ( (font.Style & FontStyle.Strikeout)	== FontStyle.Strikeout )
				{
					this.cmdStrikeout.BackColor = SystemColors.ControlDark;
					this.cmdStrikeout.Tag		= true;
				}
			}
			finally
			{
				// Runs even if a step throws, so notifications are never left off.
				this.suspendNotifications = false;
			}
		}
		#endregion 

		#region PopulateFontNamesDropdown helper
		private void PopulateFontNamesDropdown()
		{
			// clear out the items collection.
			//
			this.cboFontNames.Items.Clear();

			// installed fonts
			//
			InstalledFontCollection installedFonts = new InstalledFontCollection();

			// Families is an array, and GetLength(0) is its element count.
			int fontCount = installedFonts.Families.GetLength( 0 );

			System.Collections.Generic.List<string> sortedFonts = new System.Collections.Generic.List<string>( fontCount );

			for ( int index = 0; index < fontCount; ++index )
			{				
				FontFamily fontFamily = installedFonts.Families.GetValue( index ) as FontFamily;

				if( null != fontFamily )
				{
					sortedFonts.Add( fontFamily.Name );
				}
			}

			// sort the fonts names
			//
			sortedFonts.Sort();

			// finally, populate the combo box with the items.
			//
			this.cboFontNames.Items.AddRange( sortedFonts.ToArray() );

			// set initial font name.
			//
			this.cboFontNames.Text = this.fontName;
		}
		#endregion 

		#region PopulateFontSizeDropdown
		private void PopulateFontSizeDropdown()
		{
			// clear out the items collection.
			this.cboFontSize.Items.Clear();

			// Preset choices only. The combo keeps its default editable style, so other sizes can
			// be typed and are checked by the handlers above.
			string[] fontSizes = { "8", "9", "10", "11", "12", "14", "16", "18", "20", "22", "24", "26", "28", "36", "48", "72" };

			// populate the combobox with the items.
			//
			this.cboFontSize.Items.AddRange( fontSizes );
		}
		#endregion 

		#region VerifyFontStyle helper
		/// <summary>
		/// Enables each style button by whether the family supports that style alone, then
		/// un-presses any disabled button.
		/// </summary>
		private void VerifyFontStyle( string fontName )
		{
			// jump if we got a bad font name
			//
			FontFamily family = null;
			
			// If the name cannot be turned into a family, the buttons are left as they are.
			try
			{
				// Here we are attempting to verify that we have a valid
				// font name.
				//
				family = new FontFamily( fontName );
			}
			catch
			{
				// swallow just in case we are given a bad font name.
				//
				return;
			}

			// set button legend states.
			//
			this.cmdBold.Enabled		= family.IsStyleAvailable( FontStyle.Bold );
			this.cmdItalic.Enabled		= family.IsStyleAvailable( FontStyle.Italic );
			this.cmdUnderline.Enabled	= family.IsStyleAvailable( FontStyle.Underline );
			this.cmdStrikeout.Enabled	= family.IsStyleAvailable( FontStyle.Strikeout );

			// reset pressed state.
			//
			for ( int i = 0; i < this.Controls.Count; ++i )
			{
				Button cmd = this.Controls[i] as Button;

				if ( (null != cmd) && !cmd.Enabled )
				{
					cmd.Tag			= false;
					cmd.BackColor	= SystemColors.Control;
				}
			}
		}
		#endregion
	}
}
