/*
 * Shows a design-time dialog for picking a new image for an appearance property: from a file
 * through the standard Image UITypeEditor, from an owner-drawn list of the supplied ImageList, or
 * by editing with frmImageEditor. The pending choice lives in selectedImage, which can be null, an
 * Image, an ImageList key string or an int index, and GetImageResolved turns any of these into an
 * Image for painting. currentImage is the property's value on entry; it preselects the list, is
 * drawn beside the property name and seeds the editor. ignoreNextImageSelection lets code move the
 * list selection without it counting as a user pick. The dialog's position and size are read from
 * HKEY_CURRENT_USER on Load and written back on Closed.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.Win32;
using Infragistics.Win.UltraMessageBox;
using Infragistics.Win.UltraImageEditor;
using System.Drawing.Design;
using Infragistics.Shared;

namespace Infragistics.Win.Design
{
	// Design-Time Images Editor
	// Form for the AppearanceImageEditor class.
	//
	internal class AppearanceImageEditorForm : System.Windows.Forms.Form
	{
		// Number of pixels between the image and the boundary around the image.
		internal const int IMAGE_PADDING = 3;

		// Registry key relative to HKEY_CURRENT_USER where the settings such as
		// the width and height of the dialog get stored.
		//
		internal const string REG_KEY = "Software\\Infragistics\\Win\\AppearanceImageEditor";

		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.ListBox lstImages;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label lblCurrentImage;
		private System.Windows.Forms.Button cmdSelectFromFile;
		private System.Windows.Forms.Button cmdOK;
		private System.Windows.Forms.Button cmdCancel;
		private System.Windows.Forms.ImageList imageList;
		private System.Windows.Forms.Label lblPropertyName;
		/// <summary>
		/// The pending choice: null, an Image from a file or the editor, a key string, or an int
		/// index into imageList. It is exposed through SelectedImage.
		/// </summary>
		private object selectedImage;
		private object currentImage;
		private System.Windows.Forms.Label lblSelectedImagePreview;
		private System.Windows.Forms.GroupBox grpSelectNewImage;
		private System.Windows.Forms.Label lblSelectedImagePreviewLabel;
		private System.Windows.Forms.Label lblSelectFromFile;
		private System.Windows.Forms.Label lblSelectFromImagelist;
		private System.Windows.Forms.Label lblPropertyNameLabel;
		private System.Windows.Forms.Label lblCurrentImageLabel;
		private System.Windows.Forms.Label lblEditImage;
		private System.Windows.Forms.Button cmdEditImage;
		private System.Windows.Forms.Label label2;
		/// <summary>
		/// Set just before code changes lstImages.SelectedIndex, so the SelectedIndexChanged that
		/// follows is swallowed once and then cleared. Without it, preselecting the current image
		/// would count as a new pick and enable OK, and clearing the list after a file pick would
		/// reset selectedImage to null.
		/// </summary>
		private bool ignoreNextImageSelection;

		/// <summary>
		/// Wraps the designer context so its PropertyDescriptor reports Image as the property type;
		/// it is handed to the Image editor in cmdSelectFromFile_Click.
		/// </summary>
		private System.ComponentModel.ITypeDescriptorContext context;
		private IServiceProvider provider;

		/// <summary>
		/// currentImage and imageList must be assigned before InitializeImageListbox runs, because
		/// that method reads both. InitDialogStrings runs last and also branches on imageList being
		/// null.
		/// </summary>
		internal AppearanceImageEditorForm( System.ComponentModel.ITypeDescriptorContext context, System.IServiceProvider provider,
			object currentImage, System.Windows.Forms.ImageList imageList, string propertyName )
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			this.currentImage = currentImage;
			this.imageList = imageList;

			this.InitializeImageListbox( );

			this.lblPropertyName.Text = propertyName;

			this.context = new SurrogateTypeTypeDescriptorContext( context, typeof(Image) );
			this.provider = provider;

			// We need the control box because this dialog has the X close button at the
			// right. But we don't need the minimize and maximize buttons.
			this.MaximizeBox = true;
			this.MinimizeBox = true;
			this.ControlBox = true;

			this.FormBorderStyle = FormBorderStyle.SizableToolWindow;
			this.MaximizeBox = false;
			this.MinimizeBox = false;

			// Initialize strings
			this.InitDialogStrings();
		}

		/// <summary>
		/// base.Dispose runs whether or not the designer container exists.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
				components.Dispose();
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// cmdOK starts disabled and is enabled only by OnNewImageSelected or cmdEditImage_Click.
		/// OK and Cancel carry DialogResult values, so ShowDialog returns the one that was clicked.
		/// The list is owner-drawn and multi-column; its cell size is set in
		/// InitializeImageListbox.
		/// </summary>
		private void InitializeComponent()
		{
			this.lstImages = new System.Windows.Forms.ListBox();
			this.lblCurrentImage = new System.Windows.Forms.Label();
			this.grpSelectNewImage = new System.Windows.Forms.GroupBox();
			this.label2 = new System.Windows.Forms.Label();
			this.lblEditImage = new System.Windows.Forms.Label();
			this.cmdEditImage = new System.Windows.Forms.Button();
			this.lblSelectedImagePreviewLabel = new System.Windows.Forms.Label();
			this.lblSelectFromFile = new System.Windows.Forms.Label();
			this.lblSelectFromImagelist = new System.Windows.Forms.Label();
			this.cmdSelectFromFile = new System.Windows.Forms.Button();
			this.label3 = new System.Windows.Forms.Label();
			this.lblSelectedImagePreview = new System.Windows.Forms.Label();
			this.cmdOK = new System.Windows.Forms.Button();
			this.cmdCancel = new System.Windows.Forms.Button();
			this.lblPropertyNameLabel = new System.Windows.Forms.Label();
			this.lblCurrentImageLabel = new System.Windows.Forms.Label();
			this.lblPropertyName = new System.Windows.Forms.Label();
			this.grpSelectNewImage.SuspendLayout();
			this.SuspendLayout();
			// 
			// lstImages
			// 
			this.lstImages.Anchor = ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom )
					| System.Windows.Forms.AnchorStyles.Left )
					| System.Windows.Forms.AnchorStyles.Right;
			this.lstImages.ColumnWidth = 40;
			this.lstImages.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.lstImages.HorizontalScrollbar = true;
			this.lstImages.IntegralHeight = false;
			this.lstImages.Location = new System.Drawing.Point( 19, 140 );
			this.lstImages.MultiColumn = true;
			this.lstImages.Name = "lstImages";
			this.lstImages.Size = new System.Drawing.Size( 234, 121 );
			this.lstImages.TabIndex = 10;
			this.lstImages.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler( this.lstImages_MeasureItem );
			this.lstImages.DrawItem += new System.Windows.Forms.DrawItemEventHandler( this.lstImages_DrawItem );
			this.lstImages.SelectedIndexChanged += new System.EventHandler( this.lstImages_SelectedIndexChanged );
			// 
			// lblCurrentImage
			// 
			this.lblCurrentImage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblCurrentImage.Location = new System.Drawing.Point( 160, 48 );
			this.lblCurrentImage.Name = "lblCurrentImage";
			this.lblCurrentImage.Size = new System.Drawing.Size( 38, 37 );
			this.lblCurrentImage.TabIndex = 3;
			this.lblCurrentImage.Paint += new System.Windows.Forms.PaintEventHandler( this.lblCurrentImage_Paint );
			// 
			// grpSelectNewImage
			// 
			this.grpSelectNewImage.Anchor = ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom )
					| System.Windows.Forms.AnchorStyles.Left )
					| System.Windows.Forms.AnchorStyles.Right;
			this.grpSelectNewImage.Controls.AddRange( new System.Windows.Forms.Control[] {
                                                                                              this.label2,
                                                                                              this.lblEditImage,
                                                                                              this.cmdEditImage,
                                                                                              this.lblSelectedImagePreviewLabel,
                                                                                              this.lblSelectFromFile,
                                                                                              this.lblSelectFromImagelist,
                                                                                              this.cmdSelectFromFile,
                                                                                              this.label3,
                                                                                              this.lstImages,
                                                                                              this.lblSelectedImagePreview} );
			this.grpSelectNewImage.ForeColor = System.Drawing.SystemColors.ControlText;
			this.grpSelectNewImage.Location = new System.Drawing.Point( 19, 108 );
			this.grpSelectNewImage.Name = "grpSelectNewImage";
			this.grpSelectNewImage.Size = new System.Drawing.Size( 275, 321 );
			this.grpSelectNewImage.TabIndex = 4;
			this.grpSelectNewImage.TabStop = false;
			this.grpSelectNewImage.Text = "Select New Image";
			// 
			// label2
			// 
			this.label2.Anchor = ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left )
					| System.Windows.Forms.AnchorStyles.Right );
			this.label2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.label2.Location = new System.Drawing.Point( 19, 104 );
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size( 234, 2 );
			this.label2.TabIndex = 13;
			this.label2.Text = "label2";
			// 
			// lblEditImage
			// 
			this.lblEditImage.Anchor = ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left )
					| System.Windows.Forms.AnchorStyles.Right );
			this.lblEditImage.Location = new System.Drawing.Point( 19, 71 );
			this.lblEditImage.Name = "lblEditImage";
			this.lblEditImage.Size = new System.Drawing.Size( 207, 18 );
			this.lblEditImage.TabIndex = 7;
			this.lblEditImage.Text = "&Edit Image...";
			// 
			// cmdEditImage
			// 
			this.cmdEditImage.Anchor = ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right );
			this.cmdEditImage.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( (System.Byte)( 0 ) ) );
			this.cmdEditImage.Location = new System.Drawing.Point( 226, 69 );
			this.cmdEditImage.Name = "cmdEditImage";
			this.cmdEditImage.Size = new System.Drawing.Size( 27, 28 );
			this.cmdEditImage.TabIndex = 8;
			this.cmdEditImage.Text = "...";
			this.cmdEditImage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.cmdEditImage.Click += new System.EventHandler( this.cmdEditImage_Click );
			// 
			// lblSelectedImagePreviewLabel
			// 
			this.lblSelectedImagePreviewLabel.Anchor = ( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left )
					| System.Windows.Forms.AnchorStyles.Right );
			this.lblSelectedImagePreviewLabel.Location = new System.Drawing.Point( 19, 286 );
			this.lblSelectedImagePreviewLabel.Name = "lblSelectedImagePreviewLabel";
			this.lblSelectedImagePreviewLabel.Size = new System.Drawing.Size( 197, 19 );
			this.lblSelectedImagePreviewLabel.TabIndex = 11;
			this.lblSelectedImagePreviewLabel.Text = "Selected Image Preview:";
			// 
			// lblSelectFromFile
			// 
			this.lblSelectFromFile.Anchor = ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left )
					| System.Windows.Forms.AnchorStyles.Right );
			this.lblSelectFromFile.Location = new System.Drawing.Point( 19, 26 );
			this.lblSelectFromFile.Name = "lblSelectFromFile";
			this.lblSelectFromFile.Size = new System.Drawing.Size( 207, 19 );
			this.lblSelectFromFile.TabIndex = 5;
			this.lblSelectFromFile.Text = "&Select From File...";
			// 
			// lblSelectFromImagelist
			// 
			this.lblSelectFromImagelist.Anchor = ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left )
					| System.Windows.Forms.AnchorStyles.Right );
			this.lblSelectFromImagelist.Location = new System.Drawing.Point( 19, 112 );
			this.lblSelectFromImagelist.Name = "lblSelectFromImagelist";
			this.lblSelectFromImagelist.Size = new System.Drawing.Size( 250, 19 );
			this.lblSelectFromImagelist.TabIndex = 9;
			this.lblSelectFromImagelist.Text = "Select From &Imagelist";
			// 
			// cmdSelectFromFile
			// 
			this.cmdSelectFromFile.Anchor = ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right );
			this.cmdSelectFromFile.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( (System.Byte)( 0 ) ) );
			this.cmdSelectFromFile.Location = new System.Drawing.Point( 226, 24 );
			this.cmdSelectFromFile.Name = "cmdSelectFromFile";
			this.cmdSelectFromFile.Size = new System.Drawing.Size( 27, 28 );
			this.cmdSelectFromFile.TabIndex = 6;
			this.cmdSelectFromFile.Text = "...";
			this.cmdSelectFromFile.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.cmdSelectFromFile.Click += new System.EventHandler( this.cmdSelectFromFile_Click );
			// 
			// label3
			// 
			this.label3.Anchor = ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left )
					| System.Windows.Forms.AnchorStyles.Right );
			this.label3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.label3.Location = new System.Drawing.Point( 19, 60 );
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size( 234, 1 );
			this.label3.TabIndex = 3;
			this.label3.Text = "label3";
			// 
			// lblSelectedImagePreview
			// 
			this.lblSelectedImagePreview.Anchor = ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right );
			this.lblSelectedImagePreview.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblSelectedImagePreview.Font = new System.Drawing.Font( "Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (System.Byte)( 0 ) ) );
			this.lblSelectedImagePreview.Location = new System.Drawing.Point( 216, 275 );
			this.lblSelectedImagePreview.Name = "lblSelectedImagePreview";
			this.lblSelectedImagePreview.Size = new System.Drawing.Size( 37, 37 );
			this.lblSelectedImagePreview.TabIndex = 12;
			this.lblSelectedImagePreview.Paint += new System.Windows.Forms.PaintEventHandler( this.lblSelectedImagePreview_Paint );
			// 
			// cmdOK
			// 
			this.cmdOK.Anchor = ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right );
			this.cmdOK.Enabled = false;
			this.cmdOK.Location = new System.Drawing.Point( 312, 20 );
			this.cmdOK.Name = "cmdOK";
			this.cmdOK.Size = new System.Drawing.Size( 103, 28 );
			this.cmdOK.TabIndex = 13;
			this.cmdOK.Text = "OK";
			this.cmdOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.cmdOK.Click += new System.EventHandler( this.cmdOK_Click );
			// 
			// cmdCancel
			// 
			this.cmdCancel.Anchor = ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right );
			this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdCancel.Location = new System.Drawing.Point( 312, 56 );
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new System.Drawing.Size( 103, 28 );
			this.cmdCancel.TabIndex = 14;
			this.cmdCancel.Text = "Cancel";
			this.cmdCancel.Click += new System.EventHandler( this.cmdCancel_Click );
			// 
			// lblPropertyNameLabel
			// 
			this.lblPropertyNameLabel.Font = new System.Drawing.Font( "Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( (System.Byte)( 0 ) ) );
			this.lblPropertyNameLabel.Location = new System.Drawing.Point( 19, 19 );
			this.lblPropertyNameLabel.Name = "lblPropertyNameLabel";
			this.lblPropertyNameLabel.Size = new System.Drawing.Size( 131, 18 );
			this.lblPropertyNameLabel.TabIndex = 0;
			this.lblPropertyNameLabel.Text = "Property Name:";
			// 
			// lblCurrentImageLabel
			// 
			this.lblCurrentImageLabel.Font = new System.Drawing.Font( "Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( (System.Byte)( 0 ) ) );
			this.lblCurrentImageLabel.Location = new System.Drawing.Point( 19, 60 );
			this.lblCurrentImageLabel.Name = "lblCurrentImageLabel";
			this.lblCurrentImageLabel.Size = new System.Drawing.Size( 131, 19 );
			this.lblCurrentImageLabel.TabIndex = 2;
			this.lblCurrentImageLabel.Text = "Current Image:";
			// 
			// lblPropertyName
			// 
			this.lblPropertyName.Anchor = ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left )
					| System.Windows.Forms.AnchorStyles.Right );
			this.lblPropertyName.Location = new System.Drawing.Point( 160, 19 );
			this.lblPropertyName.Name = "lblPropertyName";
			this.lblPropertyName.Size = new System.Drawing.Size( 132, 18 );
			this.lblPropertyName.TabIndex = 1;
			this.lblPropertyName.Text = "Image";
			// 
			// AppearanceImageEditorForm
			// 
			this.AcceptButton = this.cmdOK;
			this.AutoScaleBaseSize = new System.Drawing.Size( 5, 14 );
			this.CancelButton = this.cmdCancel;
			this.ClientSize = new System.Drawing.Size( 432, 446 );
			this.Controls.AddRange( new System.Windows.Forms.Control[] {
                                                                            this.lblPropertyName,
                                                                            this.lblCurrentImageLabel,
                                                                            this.lblPropertyNameLabel,
                                                                            this.cmdOK,
                                                                            this.grpSelectNewImage,
                                                                            this.cmdCancel,
                                                                            this.lblCurrentImage} );
			this.Font = new System.Drawing.Font( "Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (System.Byte)( 0 ) ) );
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size( 400, 408 );
			this.Name = "AppearanceImageEditorForm";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Appearance Image Editor";
			this.Load += new System.EventHandler( this.AppearanceImageEditorForm_Load );
			this.Closed += new System.EventHandler( this.AppearanceImageEditorForm_Closed );
			this.grpSelectNewImage.ResumeLayout( false );
			this.ResumeLayout( false );
		}
		#endregion

		#region Events

		/// <summary>
		/// Restores the saved position and size over the designer values.
		/// </summary>
		private void AppearanceImageEditorForm_Load( object sender, System.EventArgs e )
		{
			// Retrieve the setting such as the last position, width and height of the dialog
			// and set it on the control.
			//
			ApplySettingsFromRegistry( );
		}

		/// <summary>
		/// Draws nothing when the current value does not resolve to an Image.
		/// </summary>
		private void lblCurrentImage_Paint( object sender, System.Windows.Forms.PaintEventArgs e )
		{
			this.PaintImagePreview( this.CurrentImageResolved, this.lblCurrentImage.ClientRectangle, e.Graphics );
		}

		/// <summary>
		/// Repainted through Refresh in OnNewImageSelected whenever the selection changes.
		/// </summary>
		private void lblSelectedImagePreview_Paint( object sender, System.Windows.Forms.PaintEventArgs e )
		{
			this.PaintImagePreview( this.SelectedImageResolved, this.lblSelectedImagePreview.ClientRectangle, e.Graphics );
		}

		private void lstImages_DrawItem( object sender, System.Windows.Forms.DrawItemEventArgs e )
		{
			// Index is -1 when the list paints with no item, for example an empty list getting
			// focus.
			if ( e.Index < 0 || e.Index > ((ListBox)sender).Items.Count )
				return;

			Image image = ((ListBox)sender).Items[e.Index] as System.Drawing.Image;
			if ( null == image )
				return;

			Rectangle rect = e.Bounds;
			e.Graphics.FillRectangle( SystemBrushes.Window, rect );

			// The highlight fill goes under the image, so the selected cell shows a coloured
			// border around the icon.
			if ( ( e.State & DrawItemState.Selected ) == DrawItemState.Selected )
			{
				e.Graphics.FillRectangle( SystemBrushes.Highlight, rect );				
				ControlPaint.DrawFocusRectangle( e.Graphics, rect, 
					SystemColors.HighlightText, SystemColors.Highlight );
			}

			// When imageList defines a TransparentColor, pixels of that colour are remapped to
			// transparent. Otherwise no remap table is set and the image draws as stored.
			ImageAttributes attributes = new ImageAttributes( );
			attributes.ClearColorKey( );

			Color transparentColor = Color.Transparent;
			if ( null != imageList && imageList.TransparentColor != Color.Transparent )
				transparentColor = imageList.TransparentColor;

			if ( transparentColor != Color.Transparent )
			{
				ColorMap remapTable = new ColorMap( );
				remapTable.NewColor = Color.Transparent;
				remapTable.OldColor = transparentColor;
				attributes.SetRemapTable( new ColorMap[] { remapTable } );
			}

			// Items exist only when imageList is non-null, so it can be read here unchecked. For
			// example, a 22x22 cell (16 plus 2x3 padding) and a 16x16 image give an offset of
			// (22-16)/2 = 3 on each side.
			Rectangle imgRect = new Rectangle(
				rect.X + ( rect.Width - imageList.ImageSize.Width ) / 2,
				rect.Y + ( rect.Height - imageList.ImageSize.Height ) / 2,
				imageList.ImageSize.Width,
				imageList.ImageSize.Height );

			e.Graphics.DrawImage( image,imgRect, 0, 0, imgRect.Width, imgRect.Height, 
				GraphicsUnit.Pixel, attributes );
		}

		/// <summary>
		/// The cell is the image size plus IMAGE_PADDING on every side, so 16x16 images give 22x22
		/// cells. It falls back to 32x32 when there is no image list.
		/// </summary>
		private void lstImages_MeasureItem( object sender, System.Windows.Forms.MeasureItemEventArgs e )
		{
			if ( null != imageList )
			{
				e.ItemHeight = imageList.ImageSize.Height + IMAGE_PADDING * 2;
				e.ItemWidth = imageList.ImageSize.Width + IMAGE_PADDING * 2;
			}
			else
			{
				e.ItemHeight = 32;
				e.ItemWidth = 32;
			}
		}

		/// <summary>
		/// Stores a key in preference to an index. Picking the third image stores its key when some
		/// key's IndexOfKey equals 2, and the int 2 otherwise.
		/// </summary>
		private void lstImages_SelectedIndexChanged( object sender, System.EventArgs e )
		{
			if ( this.ignoreNextImageSelection )
			{
				this.ignoreNextImageSelection = false;
				return;
			}

			if ( this.lstImages.SelectedIndex < 0 )
			{
				this.selectedImage = null;
			}
			else
			{
				int index = this.lstImages.SelectedIndex;
				
				string correpondingKey = null;
				// This is a linear scan, and the first key whose index matches wins.
				foreach ( string key in this.imageList.Images.Keys )
				{
					if ( this.imageList.Images.IndexOfKey( key ) == index )
					{
						correpondingKey = key;
						break;
					}
				}

				if ( null != correpondingKey )
					this.selectedImage = correpondingKey;
				else
					this.selectedImage = index;
			}

			this.OnNewImageSelected( );
		}

		/// <summary>
		/// DialogResult.OK comes from the button, and selectedImage is left as chosen.
		/// </summary>
		private void cmdOK_Click( object sender, System.EventArgs e )
		{
			this.Close( );
		}

		/// <summary>
		/// Clearing the choice makes SelectedImage read null after closing, so the pick is
		/// discarded even by a caller that only checks for null.
		/// </summary>
		private void cmdCancel_Click( object sender, System.EventArgs e )
		{
			// Important!!
			//
			this.selectedImage = null;

			this.Close( );
		}

		// Select an image...
		private void cmdSelectFromFile_Click( object sender, System.EventArgs e )
		{
			Image image = null;

			// Runs the editor registered for Image with the surrogate context, passing
			// selectedImage as the starting value. Any exception is shown in a message box, and
			// the selection is left unchanged because image stays null.
			try
			{
				// Use the standard image editor dialog.
				//
				UITypeEditor editor = TypeDescriptor.GetEditor( typeof( Image ), typeof( UITypeEditor ) ) as UITypeEditor;
				image = editor.EditValue( this.context, this.provider, this.selectedImage ) as Image;
			}
			catch ( Exception ex )
			{
				string s = ex.Message;
				UltraMessageBoxManager.Show( this, s, SR.GetString( "AppearanceImageEditor_SelectImageFileErrorTitle" ), MessageBoxButtons.OK, MessageBoxIcon.Error );
			}
			
			// Nothing changes when the editor returns null, a non-Image, or the same object it was
			// given.
			if ( null != image && ! object.ReferenceEquals( image, this.selectedImage ) )
			{
				this.selectedImage = image;
				this.OnNewImageSelected( );
			}
		}

		private void cmdEditImage_Click( object sender, System.EventArgs e )
		{
			// Seeds the editor with the resolved pending choice, falling back to the current
			// image. If both are null, the editor opens empty.
			frmImageEditor frmEditor = new frmImageEditor( );

			Image selectedImage = this.GetImageResolved( this.selectedImage );
			Image currentImage = this.GetImageResolved( this.currentImage );

			if ( null != selectedImage )
				frmEditor.SetImage( selectedImage, true );
			else if ( null != currentImage )
				frmEditor.SetImage( currentImage, true );
			frmEditor.ShowDialog( this );

			// Any non-null Image the editor exposes after closing becomes the selection.
			Image image = frmEditor.Image;
			if ( null != image )
			{
				this.selectedImage = image;

				// Enable the OK button
				this.cmdOK.Enabled = true;
			}
		}

		/// <summary>
		/// Persists the position and size for the next time the dialog opens.
		/// </summary>
		private void AppearanceImageEditorForm_Closed( object sender, System.EventArgs e )
		{
			// Save the settings such as the last position, width and height of the dialog
			// to the registry to persist those settings between multiple dialog displays.
			//
			this.SaveSettingsToRegistry( );
		}

		#endregion // Events

		#region Properties

		/// <summary>
		/// The result read by the caller. It can be an Image, a key string, an int index or null.
		/// </summary>
		internal object SelectedImage
		{
			get
			{
				return this.selectedImage;
			}
		}

		/// <summary>
		/// Resolves through imageList, so a key or an index yields the list's image.
		/// </summary>
		internal Image CurrentImageResolved
		{
			get
			{
				return this.GetImageResolved( this.currentImage );
			}
		}

		internal Image SelectedImageResolved
		{
			get
			{
				return this.GetImageResolved( this.selectedImage );
			}
		}

		#endregion // Properties

		#region Private Methods

		#region ApplySettingsFromRegistry

		/// <summary>
		/// Applies settings from registry such as the dialog width, height, and position.
		/// </summary>
		private void ApplySettingsFromRegistry( )
		{
			// CreateSubKey opens the key or creates it. Missing values fall back to the current
			// Location and MinimumSize, so the first run gets 400x408. Any exception, such as a
			// non-numeric value, is swallowed and the designer layout is kept.
			try
			{
				RegistryKey appKey = Registry.CurrentUser.CreateSubKey( REG_KEY );
				if ( null != appKey )
				{
					this.Location = new Point(
						Convert.ToInt32( appKey.GetValue( "DialogX", this.Location.X ) ),
						Convert.ToInt32( appKey.GetValue( "DialogY", this.Location.Y ) ) );

					this.Size = new System.Drawing.Size(
						Convert.ToInt32( appKey.GetValue( "DialogWidth",
						this.MinimumSize.Width ) ),
						Convert.ToInt32( appKey.GetValue( "DialogHeight",
						this.MinimumSize.Height ) ) );
				}
			}
			catch { }
		}

		#endregion // ApplySettingsFromRegistry
		
		#region GetImageResolved

		internal Image GetImageResolved( object image )
		{
			return AppearanceData.GetImageFromImageList( image, this.imageList );
		}

		#endregion // GetImageResolved

		#region InitDialogStrings

		/// <summary>
		/// Replaces the designer texts with resource strings. The image-list caption differs when
		/// no list was supplied.
		/// </summary>
		private void InitDialogStrings()
		{
			this.lblPropertyNameLabel.Text = SR.GetString( "AppearanceImageEditor_PropertyNameLabel" );
			this.lblCurrentImageLabel.Text = SR.GetString( "AppearanceImageEditor_CurrentImageLabel" );

			this.grpSelectNewImage.Text = SR.GetString( "AppearanceImageEditor_SelectNewImage" );
			this.lblSelectFromFile.Text = SR.GetString( "AppearanceImageEditor_SelectFromFileOrResource" );
			if ( null != this.imageList )
				this.lblSelectFromImagelist.Text = SR.GetString( "AppearanceImageEditor_SelectFromImagelist" );
			else
				this.lblSelectFromImagelist.Text = SR.GetString( "AppearanceImageEditor_NoImageListSpecified" );

			this.lblSelectedImagePreviewLabel.Text = SR.GetString( "AppearanceImageEditor_SelectImageLabel" );

			this.cmdOK.Text = SR.GetString( "AppearanceImageEditor_OK" );
			this.cmdCancel.Text = SR.GetString( "AppearanceImageEditor_Cancel" );

			this.Text = SR.GetString( "AppearanceImageEditor_DialogTitle" );

			this.lblEditImage.Text = SR.GetString( "AppearanceImageEditor_EditImage" );
		}

		#endregion // InitDialogStrings

		#region InitializeImageListbox

		/// <summary>
		/// Items are added in ImageList order, so a list index equals an ImageList index;
		/// SelectedIndexChanged relies on this. A string currentImage is looked up by key and an
		/// int is used directly. Any other type, or an index out of range, leaves nothing
		/// preselected.
		/// </summary>
		private void InitializeImageListbox( )
		{
			if ( null != this.imageList )
			{
				this.lstImages.ItemHeight = imageList.ImageSize.Height + IMAGE_PADDING * 2;
				this.lstImages.ColumnWidth = imageList.ImageSize.Width + IMAGE_PADDING * 2;

				this.lstImages.Items.Clear( );
				for ( int i = 0; i < this.imageList.Images.Count; i++ )				
					this.lstImages.Items.Add( this.imageList.Images[ i ] );

				if ( null != this.currentImage )
				{
					int index = -1;
					if ( this.currentImage is string )
						index = this.imageList.Images.IndexOfKey( this.currentImage as string );
					else if ( this.currentImage is int )
						index = (int)this.currentImage;

					if ( index >= 0 && index < this.lstImages.Items.Count )
					{
						this.ignoreNextImageSelection = true;
						this.lstImages.SelectedIndex = index;
					}
				}

				this.lstImages.Enabled = true;
			}
			else
			{
				// With no image list, the list stays empty and disabled.
				this.lstImages.Enabled = false;
			}
		}

		#endregion // InitializeImageListbox
		
		#region OnNewImageSelected

		/// <summary>
		/// A file or editor Image, or no selection, is not a list entry, so any list highlight is
		/// removed. The flag stops the handler from turning that change into selectedImage = null
		/// and calling back in here. OK is enabled exactly when something is selected.
		/// </summary>
		private void OnNewImageSelected( )
		{
			if ( null == this.selectedImage || this.selectedImage is Image )
			{
				if ( this.lstImages.SelectedIndex > -1 )
				{
					this.ignoreNextImageSelection = true;
					lstImages.SelectedIndex = -1;
				}
			}

			this.cmdOK.Enabled = this.selectedImage != null;

			this.lblSelectedImagePreview.Refresh( );
		}

		#endregion // OnNewImageSelected

		#region PaintImagePreview

		/// <summary>
		/// Draws the image at its natural size, centred. With a 36-pixel-wide client area and a
		/// 16-pixel image, x = 10. A larger image gets a negative offset and is clipped equally on
		/// both sides.
		/// </summary>
		private void PaintImagePreview( Image image, Rectangle rectBackground, System.Drawing.Graphics g )
		{
			if ( null == image || null == g )
				return;

			ImageAttributes attributes = new ImageAttributes( );
			attributes.ClearColorKey( );

			Color transparentColor = Color.Transparent;
			if ( null != imageList && imageList.TransparentColor != Color.Transparent )
				transparentColor = imageList.TransparentColor;

			if ( transparentColor != Color.Transparent )
			{
				ColorMap remapTable = new ColorMap( );
				remapTable.NewColor = Color.Transparent;
				remapTable.OldColor = transparentColor;
				attributes.SetRemapTable( new ColorMap[] { remapTable } );
			}

			Rectangle imgRect = new Rectangle(
				rectBackground.X + ( rectBackground.Width - image.Size.Width ) / 2,
				rectBackground.Y + ( rectBackground.Height - image.Size.Height ) / 2,
				image.Size.Width,
				image.Size.Height );

			g.DrawImage( image, imgRect, 0, 0, imgRect.Width, imgRect.Height, 
				GraphicsUnit.Pixel, attributes );
        }

        #endregion // PaintImagePreview

        #region SaveSettingsToRegistry

        /// <summary>
        /// Opens the existing key for writing; Load normally creates it. A null key or any registry
        /// exception means nothing is saved.
        /// </summary>
        private void SaveSettingsToRegistry()
        {
            try
            {
                RegistryKey appKey = Registry.CurrentUser.OpenSubKey(REG_KEY, true);
                if (null != appKey)
                {
                    appKey.SetValue("DialogX", this.Location.X);
                    appKey.SetValue("DialogY", this.Location.Y);

                    appKey.SetValue("DialogWidth", this.Size.Width);
                    appKey.SetValue("DialogHeight", this.Size.Height);
                }
            }
            catch { }
        }

        #endregion // SaveSettingsToRegistry

        #endregion // Private Methods

        #region SurrogateTypeTypeDescriptorContext Class

        /// <summary>
        /// Forwards every member to the wrapped designer context except PropertyDescriptor, which
        /// is wrapped so the editor sees the surrogate type.
        /// </summary>
        private class SurrogateTypeTypeDescriptorContext : ITypeDescriptorContext, IServiceProvider
		{
			System.ComponentModel.ITypeDescriptorContext context;
			SurrogateTypePropertyDescriptor     propertyDescriptor;
			Type                                surrogateType;

			public SurrogateTypeTypeDescriptorContext( System.ComponentModel.ITypeDescriptorContext context, Type surrogateType )
			{
				this.context = context;
				this.surrogateType = surrogateType;
			}

			#region ITypeDescriptorContext

			public IContainer Container
			{
				get
				{
					return this.context.Container;
				}
			}

			public Object Instance
			{
				get
				{
					return this.context.Instance;
				}
			}

			public void OnComponentChanged( )
			{
				this.context.OnComponentChanged( );
			}

			public bool OnComponentChanging()
			{
				return this.context.OnComponentChanging( );
			}

			public PropertyDescriptor    PropertyDescriptor
			{
				get
				{
					// The wrapper is created on first use and then reused. It stays null while the
					// wrapped context has no descriptor.
					if ( null == this.propertyDescriptor &&
						null != this.context.PropertyDescriptor )
					{
						this.propertyDescriptor = new SurrogateTypePropertyDescriptor(
							this.context.PropertyDescriptor, this.surrogateType );
					}
					return this.propertyDescriptor;
				}
			}

			#endregion  //  ITypeDescriptorContext

			#region IServiceProvider Implementation

			/// <summary>
			/// Services come from the wrapped context, not from the provider held by the form.
			/// </summary>
			public object GetService( Type serviceType )
			{
				return this.context.GetService( serviceType );
			}

			#endregion //IServiceProvider Implementation

			#region SurrogateTypePropertyDescriptor Class

			// Reports the surrogate type as the property type so that the editor for the
			// surrogate type is used, and only passes through values of that type.
			// 
			private class SurrogateTypePropertyDescriptor : PropertyDescriptor
			{
				PropertyDescriptor  descriptor;
				Type                surrogateType;
	        
				/// <summary>
				/// base(descriptor) copies the name and attributes of the real property.
				/// </summary>
				public SurrogateTypePropertyDescriptor( PropertyDescriptor descriptor, Type surrogateType )
					: base( descriptor )
				{
					this.descriptor = descriptor;
					this.surrogateType = surrogateType;
				}

				#region Base Class Overrides

				public override bool CanResetValue( object component )
				{
					return this.descriptor.CanResetValue( component );
				}

				public override Type ComponentType
				{
					get
					{
						return this.descriptor.ComponentType;
					}
				}

				/// <summary>
				/// A value that is not of the surrogate type, such as a key string or an int index,
				/// is reported as null.
				/// </summary>
				public override object GetValue( object component )
				{
					object value = this.descriptor.GetValue( component );
					if ( null == value || ! this.surrogateType.IsAssignableFrom( value.GetType() ) )
						return null;

					return value;
				}

				public override bool IsReadOnly
				{
					get
					{
						return this.descriptor.IsReadOnly;
					}
				}

				public override Type PropertyType
				{
					get
					{
						return this.surrogateType;
					}
				}

				public override void ResetValue( object component )
				{
					this.descriptor.ResetValue( component );
				}

				/// <summary>
				/// Such values are written through as null as well.
				/// </summary>
				public override void SetValue( object component, object value )
				{
					if ( null == value || ! this.surrogateType.IsAssignableFrom( value.GetType() ) )
						value = null;

					this.descriptor.SetValue( component, value );
				}

				public override bool ShouldSerializeValue( object component )
				{
					return this.descriptor.ShouldSerializeValue( component );
				}

				#endregion // Base Class Overrides
			}

			#endregion // SurrogateTypePropertyDescriptor Class
        }

        #endregion // SurrogateTypeTypeDescriptorContext Class
	}
}
