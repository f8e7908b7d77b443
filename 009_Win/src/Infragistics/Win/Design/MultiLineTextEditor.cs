using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Design;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Windows.Forms.Design;
using Infragistics.Win.Design;
using Infragistics.Shared;

namespace Infragistics.Win.Design
{
	/// <summary>
	/// Provides a type editor for multi line text properties.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	public class MultiLineTextEditor : UITypeEditor
	{
        #region NestedMultilineTextBoxClass

        private class MultilineTextBox : System.Windows.Forms.TextBox
        {
            // Keep track of the whether the edit has been cancelled.
            //
            private bool cancelled = false;

            internal MultilineTextBox()
            {
                this.Multiline = true;
            }

            internal bool Cancelled
            {
                get
                {
                    return this.cancelled;
                }
            }

            // Mark the edit as cancelled when the Escape key has been pressed.
            //
            protected override bool ProcessDialogKey( System.Windows.Forms.Keys keyData )
            {
                if ( Keys.Escape == keyData )
                    this.cancelled = true;

                return base.ProcessDialogKey( keyData );
            }
        }

        #endregion // NestedMultilineTextBoxClass

        /// <summary>
		/// Gets the editing style of the multi line text editor. (Overridden.)
		/// </summary>
		/// <param name="context"></param>
		/// <returns></returns>
		public override UITypeEditorEditStyle GetEditStyle( ITypeDescriptorContext context )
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
		public override object EditValue( ITypeDescriptorContext context, IServiceProvider provider, object value )
		{
			if ( provider == null ) 
				return value;

			IWindowsFormsEditorService editorService =
				provider.GetService( typeof( IWindowsFormsEditorService ) ) as IWindowsFormsEditorService;

			if ( editorService != null )
			{
				MultilineTextBox textBox = new MultilineTextBox();

				textBox.BorderStyle = BorderStyle.None;
				textBox.Size = new Size( 150, 80 );
				textBox.Text = value == null ? string.Empty : value.ToString( );

                editorService.DropDownControl(textBox);

                if ( !textBox.Cancelled )
				    value = textBox.Text;

				textBox.Dispose();
			}

			return value;
		}

        /// <summary>
        /// When overridden in a derived class, indicates whether the value of this editor can be displayed as a color, gradient, or picture. (Overridden.)
        /// </summary>
        /// <param name="context">An ITypeDescriptorContext that can be used to gain additional context information.</param>
        /// <returns>From the UITypeEditor base class documentation:<br />
        /// "If true, a call will be made to the PaintValue(Object, Graphics, Rectangle) method to paint the representation of the value."</returns>
        public override bool GetPaintValueSupported(ITypeDescriptorContext context)
        {
            return false;
        }

        /// <summary>
        /// When overridden in a derived class, paints a representative value of this editor to the provided canvas. (Overridden.)
        /// </summary>
        /// <param name="e">A PaintValueEventArgs that indicates what to paint and where to paint it.<br />
        /// Graphics: A graphics to paint on.<br />
        /// Bounds: Rectangle bounds to paint within.<br />
        /// Context: An ITypeDescriptorContext that can be used to query further context.<br />
        /// Value: The Object value to paint.
        /// </param>
        public override void PaintValue(PaintValueEventArgs e)
        {
            string textString = e.Value == null ? string.Empty : e.Value.ToString();
            bool multiLine = -1 != textString.IndexOf( Environment.NewLine );
            Type type = typeof( UltraControlBase );
            Assembly assembly = type.Module.Assembly;
            string resourceName = multiLine ? "Infragistics.Win.Design.MultiLineText.bmp" : "Infragistics.Win.Design.SingleLineText.bmp";

            Stream stream = assembly.GetManifestResourceStream( resourceName );
            Bitmap image = Image.FromStream( stream ) as Bitmap;

            if ( null != image )
            {
                ImageAttributes attr = new ImageAttributes();
                ColorMap map1 = new ColorMap();
                ColorMap map2 = new ColorMap();
                map1.OldColor = Color.White;
                map1.NewColor = SystemColors.Window;

                map2.OldColor = Color.Black;
                map2.NewColor = SystemColors.WindowText;

                attr.SetRemapTable( new ColorMap[] { map1, map2 } );

                e.Graphics.DrawImage( image, e.Bounds, 0, 0, image.Width, image.Height, GraphicsUnit.Pixel, attr );
				
                image.Dispose( );
            }

            if ( null != stream )
                stream.Close( );
        }
    }
}
