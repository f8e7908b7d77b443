// Written for the build: the dialogs the image editor opens: the color chooser of the ColorSelector
// and SelectedColorIndicator, and the image dimensions dialog of frmImageEditor.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraImageEditor
{
	#region ValueDialogBase

	/// <summary>
	/// A dialog of labelled numeric fields with OK and Cancel buttons.
	/// </summary>
	internal class ValueDialogBase : Form
	{
		private const int RowHeight = 28;

		private Button okButton = new Button( );
		private Button cancelButton = new Button( );
		private int rowCount;

		internal ValueDialogBase( string text )
		{
			this.Text = text;
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;

			this.okButton.Text = "OK";
			this.okButton.DialogResult = DialogResult.OK;
			this.cancelButton.Text = "Cancel";
			this.cancelButton.DialogResult = DialogResult.Cancel;
			this.AcceptButton = this.okButton;
			this.CancelButton = this.cancelButton;
			this.Controls.Add( this.okButton );
			this.Controls.Add( this.cancelButton );
		}

		// Adds a labelled field below the previous ones and moves the buttons below it.
		protected NumericUpDown AddField( string label, int minimum, int maximum )
		{
			int top = 10 + this.rowCount * RowHeight;
			this.rowCount++;

			Label caption = new Label( );
			caption.Text = label;
			caption.SetBounds( 10, top + 3, 70, 20 );

			NumericUpDown field = new NumericUpDown( );
			field.Minimum = minimum;
			field.Maximum = maximum;
			field.SetBounds( 85, top, 80, 20 );

			this.Controls.Add( caption );
			this.Controls.Add( field );

			int buttonsTop = 20 + this.rowCount * RowHeight;
			this.okButton.SetBounds( 10, buttonsTop, 75, 23 );
			this.cancelButton.SetBounds( 95, buttonsTop, 75, 23 );
			this.ClientSize = new Size( Math.Max( 180, this.ClientSize.Width ), buttonsTop + 33 );

			return field;
		}
	}

	#endregion ValueDialogBase

	#region ColorChooser

	/// <summary>
	/// Lets the user choose a color by its red, green and blue parts.
	/// </summary>
	internal class ColorChooser : ValueDialogBase
	{
		private NumericUpDown red;
		private NumericUpDown green;
		private NumericUpDown blue;
		private Panel preview = new Panel( );

		internal ColorChooser( ) : base( "Color" )
		{
			this.red = this.AddField( "Red", 0, 255 );
			this.green = this.AddField( "Green", 0, 255 );
			this.blue = this.AddField( "Blue", 0, 255 );

			this.preview.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.preview.SetBounds( 175, 10, 40, 76 );
			this.Controls.Add( this.preview );
			this.ClientSize = new Size( 225, this.ClientSize.Height );

			EventHandler update = new EventHandler( this.OnValueChanged );
			this.red.ValueChanged += update;
			this.green.ValueChanged += update;
			this.blue.ValueChanged += update;
		}

		/// <summary>
		/// The chosen color.
		/// </summary>
		internal Color Color
		{
			get { return Color.FromArgb( (int)this.red.Value, (int)this.green.Value, (int)this.blue.Value ); }
			set
			{
				this.red.Value = value.R;
				this.green.Value = value.G;
				this.blue.Value = value.B;
			}
		}

		private void OnValueChanged( object sender, EventArgs e )
		{
			this.preview.BackColor = this.Color;
		}
	}

	#endregion ColorChooser

	#region frmImageDimensions

	/// <summary>
	/// Asks for the new width and height of the image.
	/// </summary>
	internal class frmImageDimensions : ValueDialogBase
	{
		private NumericUpDown width;
		private NumericUpDown height;
		private Size dimensions = Size.Empty;

		internal frmImageDimensions( ) : base( "Image Dimensions" )
		{
			this.width = this.AddField( "Width", 1, 1024 );
			this.height = this.AddField( "Height", 1, 1024 );
		}

		/// <summary>
		/// The dimensions the user accepted, or <see cref="Size.Empty"/> if the dialog was cancelled.
		/// </summary>
		internal Size Dimensions
		{
			get { return this.dimensions; }
		}

		/// <summary>
		/// Shows the dialog starting from the current size of the image.
		/// </summary>
		internal void ShowMe( Size currentSize )
		{
			this.width.Value = Math.Max( this.width.Minimum, Math.Min( this.width.Maximum, currentSize.Width ) );
			this.height.Value = Math.Max( this.height.Minimum, Math.Min( this.height.Maximum, currentSize.Height ) );

			this.dimensions = DialogResult.OK == this.ShowDialog( )
				? new Size( (int)this.width.Value, (int)this.height.Value )
				: Size.Empty;
		}
	}

	#endregion frmImageDimensions
}
