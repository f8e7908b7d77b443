/*
 * A user control for choosing an image for a toolbar tool: by index from an image list, from a
 * file through the Image type editor, or by clearing it. Initialize must run first. It stores the
 * toolbars manager, the image list and the current image, fills the owner-drawn list box and
 * selects the current entry. Each way of choosing sets newImage and ends in OnNewImageSelected,
 * which picks the preview image, repaints the preview label and raises OnImageSelected. Handlers
 * then read SelectedImage, which is an int list index, an Image or null.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using Infragistics.Win.Misc;
using System.Drawing;
using System.Drawing.Imaging;
using Infragistics.Win.WelviLia;
using System.ComponentModel.Design;
using Infragistics.Win.Design;
using System.Drawing.Design;
using Infragistics.Win.UltraMessageBox;

namespace Infragistics.Win.UltraWinToolbars
{
    [ToolboxItem(false)]
    internal class ImageSelectionControl : System.Windows.Forms.UserControl
	{
        internal const int IMAGE_PADDING = 3;

        #region Private Members
				
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private Label lblNoImageList;
		private UltraToolbarsManager toolbarsManager;
		/// <summary>
		/// The value given to Initialize. It may be null, an Image, an int index or a string key;
		/// Initialize resolves a string key against the image list when selecting.
		/// </summary>
		private object currentImage;
		/// <summary>
		/// The value chosen in this control. It stays null until the user acts or presses Remove,
		/// and SelectedImage returns it.
		/// </summary>
		private object newImage;
		private IGButton cmdSelectImageFromFile;
		private ImageList imageList;
		private ListBox lstImages;
		private Label label2;
		private Panel pnlMain;
		/// <summary>
		/// Set by Initialize just before it selects the current image. The SelectedIndexChanged
		/// raised by that selection is then swallowed and not reported as a new choice.
		/// </summary>
		private bool ignoreNextImageSelection;
		private IGButton cmdRemoveImage;
		private Label lblImagePreview;
		private bool showPreview = true;
		/// <summary>
		/// The image painted in lblImagePreview. It falls back to the toolbars manager's default
		/// button bitmap.
		/// </summary>
		private Image previewImage = null;

		#endregion // Private Members

        #region Constructors and destructor

        public  ImageSelectionControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// Replaces the designer texts with localized strings. lblNoImageList starts with the
			// small-list message, and Initialize may switch it to the large-list one.
			this.lblNoImageList.Text = Shared.SR.GetString( "ImgSelectionCtrlImageListSmallNotSet" );
			this.label2.Text = Shared.SR.GetString( "ImgSelectionCtrlSelFromImgList" );
			this.cmdSelectImageFromFile.Text = Shared.SR.GetString( "ImgSelectionCtrlSelFromFile" );
			this.cmdRemoveImage.Text = Shared.SR.GetString( "ImgSelectionCtrlRemoveImage" );
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if ( components != null )
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}		

		#endregion // Constructors and destructor

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.cmdSelectImageFromFile = new Infragistics.Win.WelviLia.IGButton();
			this.lblNoImageList = new System.Windows.Forms.Label();
			this.lstImages = new System.Windows.Forms.ListBox();
			this.label2 = new System.Windows.Forms.Label();
			this.pnlMain = new System.Windows.Forms.Panel();
			this.lblImagePreview = new System.Windows.Forms.Label();
			this.cmdRemoveImage = new Infragistics.Win.WelviLia.IGButton();
			this.pnlMain.SuspendLayout();
			this.SuspendLayout();
			// 
			// cmdSelectImageFromFile
			// 
			this.cmdSelectImageFromFile.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.cmdSelectImageFromFile.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)( 0 )) );
			this.cmdSelectImageFromFile.Location = new System.Drawing.Point( 40, 2 );
			this.cmdSelectImageFromFile.Name = "cmdSelectImageFromFile";
			this.cmdSelectImageFromFile.Size = new System.Drawing.Size( 128, 22 );
			this.cmdSelectImageFromFile.TabIndex = 1;
			this.cmdSelectImageFromFile.Text = "Select From &File...";
			this.cmdSelectImageFromFile.Click += new System.EventHandler( this.cmdSelectImageFromFile_Click );
			// 
			// lblNoImageList
			// 
			this.lblNoImageList.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom )
						| System.Windows.Forms.AnchorStyles.Left )
						| System.Windows.Forms.AnchorStyles.Right ) ) );
			this.lblNoImageList.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblNoImageList.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)( 0 )) );
			this.lblNoImageList.ForeColor = System.Drawing.SystemColors.GrayText;
			this.lblNoImageList.Location = new System.Drawing.Point( 2, 80 );
			this.lblNoImageList.Name = "lblNoImageList";
			this.lblNoImageList.Size = new System.Drawing.Size( 197, 65 );
			this.lblNoImageList.TabIndex = 6;
			this.lblNoImageList.Text = "<ImagelistLarge and ImageListSmall  properties not set on Toolbars Manager!>";
			this.lblNoImageList.Visible = false;
			// 
			// lstImages
			// 
			this.lstImages.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom )
						| System.Windows.Forms.AnchorStyles.Left )
						| System.Windows.Forms.AnchorStyles.Right ) ) );
			this.lstImages.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lstImages.ColumnWidth = 40;
			this.lstImages.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.lstImages.HorizontalScrollbar = true;
			this.lstImages.IntegralHeight = false;
			this.lstImages.Location = new System.Drawing.Point( 2, 80 );
			this.lstImages.MultiColumn = true;
			this.lstImages.Name = "lstImages";
			this.lstImages.Size = new System.Drawing.Size( 199, 70 );
			this.lstImages.TabIndex = 3;
			this.lstImages.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler( this.lstImages_MeasureItem );
			this.lstImages.DrawItem += new System.Windows.Forms.DrawItemEventHandler( this.lstImages_DrawItem );
			this.lstImages.SelectedIndexChanged += new System.EventHandler( this.lstImages_SelectedIndexChanged );
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point( 2, 64 );
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size( 160, 16 );
			this.label2.TabIndex = 2;
			this.label2.Text = "S&elect From ImageList";
			// 
			// pnlMain
			// 
			this.pnlMain.Controls.AddRange( new System.Windows.Forms.Control[] {
				this.lblImagePreview,
				this.lstImages,
				this.cmdSelectImageFromFile,
				this.lblNoImageList,
				this.label2,
				this.cmdRemoveImage} );
			this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlMain.Name = "pnlMain";
			this.pnlMain.Size = new System.Drawing.Size( 203, 152 );
			this.pnlMain.TabIndex = 10;
			// 
			// lblImagePreview
			// 
			this.lblImagePreview.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblImagePreview.Location = new System.Drawing.Point( 2, 2 );
			this.lblImagePreview.Name = "lblImagePreview";
			this.lblImagePreview.Size = new System.Drawing.Size( 32, 32 );
			this.lblImagePreview.TabIndex = 7;
			this.lblImagePreview.Paint += new System.Windows.Forms.PaintEventHandler( this.lblImagePreview_Paint );
			// 
			// cmdRemoveImage
			// 
			this.cmdRemoveImage.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.cmdRemoveImage.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)( 0 )) );
			this.cmdRemoveImage.Location = new System.Drawing.Point( 40, 32 );
			this.cmdRemoveImage.Name = "cmdRemoveImage";
			this.cmdRemoveImage.Size = new System.Drawing.Size( 128, 22 );
			this.cmdRemoveImage.TabIndex = 1;
			this.cmdRemoveImage.Text = "&Remove Image";
			this.cmdRemoveImage.Click += new System.EventHandler( this.cmdRemoveImage_Click );
			// 
			// ImageSelectionControl
			// 
			this.Controls.AddRange( new System.Windows.Forms.Control[] {
				this.pnlMain} );
			this.Name = "ImageSelectionControl";
			this.Size = new System.Drawing.Size( 203, 152 );
			this.Load += new System.EventHandler( this.ImageSelectionControl_Load );
			this.pnlMain.ResumeLayout( false );
			this.ResumeLayout( false );
		}
		#endregion
		
		#region Event handlers

		private void ImageSelectionControl_Load(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Maps the list index straight to newImage as a boxed int, so list index and image-list
		/// index must match; Initialize adds the images in image-list order to keep them in step.
		/// </summary>
		private void lstImages_SelectedIndexChanged(object sender, System.EventArgs e)
		{	
			
			if( this.ignoreNextImageSelection == true )
			{
				this.ignoreNextImageSelection = false;
				return;
			}
			
			// An index of -1 means nothing is selected and is reported as no image.
			if( lstImages.SelectedIndex < 0 )
				this.newImage = null;
			else
				this.newImage = lstImages.SelectedIndex;

			this.OnNewImageSelected();
		}		

		/// <summary>
		/// Finds the editor registered for Image through TypeDescriptor and runs it with a context
		/// built around the toolbars manager, this control and its SelectedImage descriptor. Any
		/// exception is shown in an error box and leaves image null, so no choice is made.
		/// </summary>
		private void cmdSelectImageFromFile_Click(object sender, System.EventArgs e)
		{
			Image image = null;
			System.ComponentModel.ITypeDescriptorContext context = null;
	        try
	        {
				// Pass in the new image first so the user can select the same image again
				//
				System.Drawing.Design.UITypeEditor uiTypeEditor = TypeDescriptor.GetEditor(typeof(Image), typeof(UITypeEditor)) as UITypeEditor;
				// The context is passed both as ITypeDescriptorContext and as IServiceProvider,
				// because the nested class implements both.
				context = new TypeDescriptorContext(this.toolbarsManager, this, TypeDescriptor.GetProperties(this)["SelectedImage"]);                
				image = uiTypeEditor.EditValue(context, context, this.newImage ?? this.currentImage) as Image;
	        }
	        catch (Exception ex)
	        {
				string message = ex.Message;
				UltraMessageBoxManager.Show( this, message, Shared.SR.GetString( "AppearanceImageEditor_SelectImageFileErrorTitle" ), MessageBoxButtons.OK, MessageBoxIcon.Error );
	        }

			// This compares references. A boxed int held in newImage never equals a returned
			// Image, so any image picked from a file after a list pick is reported.
			if (  image != null && image != this.newImage )
			{
			
				this.newImage = image;
				this.OnNewImageSelected();
			}
		}
		
		#endregion // Event handlers

		#region Public Members
		[ Browsable( false ) ]
		public object SelectedImage
		{
			get
			{
				return this.newImage;
			}
		}
		
		/// <summary>
		/// Acts only when the value changes. Hiding the preview moves both buttons to the preview's
		/// left edge. Showing it puts them 4 pixels past its right edge; for example, Left 2 and
		/// width 32 give Right 34, so the buttons go to 38.
		/// </summary>
		public bool ShowPreview
		{
			get
			{
				return this.showPreview;
			}
			set
			{
				if ( value != this.showPreview)
				{
					if (!value)
					{
						this.lblImagePreview.Visible = false;
						this.cmdSelectImageFromFile.Left = this.lblImagePreview.Left;
						this.cmdRemoveImage.Left = this.lblImagePreview.Left;
					}
					else
					{
						this.lblImagePreview.Visible = true;
						this.cmdSelectImageFromFile.Left = this.lblImagePreview.Right + 4;
						this.cmdRemoveImage.Left = this.lblImagePreview.Right + 4;
					}
				
					this.showPreview = value;
				}
			}
		}
		#endregion // Public Members

		#region Internal Members
		/// <summary>
		/// The preview is chosen in this order: null gives the default bitmap; an Image is used
		/// itself; an int below the list's image count gives that list image. Anything else,
		/// including a string key, gives the default bitmap.
		/// </summary>
		internal void Initialize( UltraToolbarsManager toolbarsManager, ImageList imageList, bool isSmallImageList, object currentImage)
		{
			this.toolbarsManager = toolbarsManager;
			this.imageList = imageList;
			this.currentImage = currentImage;

			if( isSmallImageList == true )
				this.lblNoImageList.Text = Shared.SR.GetString( "ImgSelectionCtrlImageListSmallNotSet" );
			else
				this.lblNoImageList.Text = Shared.SR.GetString( "ImgSelectionCtrlImageListLargeNotSet" );

			

			// get a default image from the resources
			//
			if( this.currentImage == null )
			{
				this.previewImage = this.toolbarsManager.GetDefaultButtonBitmap();
			}
			else
								if (this.currentImage is Image )
									previewImage = (Image)this.currentImage;
			else
								if (this.currentImage.GetType()  == typeof(int) && this.imageList != null  && (int)this.currentImage < this.imageList.Images.Count )
									previewImage = this.imageList.Images[(int)this.currentImage];
								else
									previewImage = this.toolbarsManager.GetDefaultButtonBitmap();
			
			
			this.lblImagePreview.Refresh();

			if( imageList != null )
			{
				// The list is OwnerDrawFixed, so these properties set the cell size. Each cell is
				// the image size plus 6; for example, 16x16 images give 22x22 cells.
				this.lstImages.ItemHeight = imageList.ImageSize.Height + 6;
				this.lstImages.ColumnWidth = imageList.ImageSize.Width + 6;

				// The Image objects themselves are added as items, so DrawItem casts them back,
				// and item i is image-list image i.
				this.lstImages.Items.Clear();

				// add the small images to the Image Selector 
				//
				for ( int i = 0; i < imageList.Images.Count; i++ )
					lstImages.Items.Add( imageList.Images[i] );

				// if they selected an existing image, select it
				if ( currentImage != null)
				{
					// get the index of current image if available
					                    
					int index  = -1;					

					// A string is treated as a key, and IndexOfKey gives -1 when it is missing.
					// The range check below then drops -1 and out-of-range ints, so nothing is
					// selected for them.
					if (this.currentImage is string)
						index = this.imageList.Images.IndexOfKey((string)this.currentImage);
					else if (this.currentImage is int)
						index = (int)this.currentImage;


					if ( index >= 0 && index < this.lstImages.Items.Count )
					{
						// The flag must be set before SelectedIndex changes, so the event this
						// raises is ignored and newImage stays null.
						this.ignoreNextImageSelection = true;
						this.lstImages.SelectedIndex = index;
					}
				}
				
				
				
				
				
				// Exactly one of the list and the no-image-list label is visible; without a list
				// only the message shows.
				this.lstImages.Visible = true;
				this.lblNoImageList.Visible = false;
			}
			else
			{
				this.lstImages.Visible = false;
				this.lblNoImageList.Visible = true;

			}
		}
		#endregion Internal Members

		#region Private Members

		/// <summary>
		/// Reports the list's image size plus 6 in each direction, or the manager's small image
		/// size plus 6 when there is no list.
		/// </summary>
		private void lstImages_MeasureItem(object sender, System.Windows.Forms.MeasureItemEventArgs e)
		{
			if (imageList != null)
			{
				e.ItemHeight = imageList.ImageSize.Height + 6;
				e.ItemWidth = imageList.ImageSize.Width + 6;
				return;
			}
			e.ItemHeight = toolbarsManager.ImageSizeSmall.Height + 6;
			e.ItemWidth = toolbarsManager.ImageSizeSmall.Width + 6;
		}

		/// <summary>
		/// Fills the cell with the window color, or with highlight and a focus rectangle when
		/// selected. It then draws the item's image centred by the image list's ImageSize; for
		/// example, a 22x22 cell with 16x16 images gives an offset of 3,3.
		/// </summary>
		private void lstImages_DrawItem(object sender, System.Windows.Forms.DrawItemEventArgs e)
		{
			if (e.Index<0 || e.Index>((ListBox)sender).Items.Count)
				return;

			Image image = ((ListBox)sender).Items[e.Index] as Image;

			if (image == null)
				return;

			Rectangle rect = e.Bounds;

			e.Graphics.FillRectangle(SystemBrushes.Window, rect);

			// draw the selected item indicator, if this item is selected
			if ( ( e.State & DrawItemState.Selected ) == DrawItemState.Selected )
			{
				// fill the background of the selected item
				e.Graphics.FillRectangle(SystemBrushes.Highlight, rect);
				// draw the focus rectangle for the selected item
				ControlPaint.DrawFocusRectangle( e.Graphics, rect, SystemColors.HighlightText, SystemColors.Highlight);
			}

			// Create an Image attributes object in order to support transparency if any
			ImageAttributes imageAttributes = new ImageAttributes();
			imageAttributes.ClearColorKey();

			Color transparentColor;

			// Uses the list's TransparentColor unless it is Color.Transparent, then the manager's
			// resolved color. If the result is still Color.Transparent, no remap is set.
			if (this.imageList != null && imageList.TransparentColor != Color.Transparent)
				transparentColor = imageList.TransparentColor;
			else
				transparentColor = this.toolbarsManager.ImageTransparentColorResolved;

			if (transparentColor != Color.Transparent)
			{
				ColorMap colorMap = new ColorMap();
                colorMap.NewColor = Color.Transparent;
				colorMap.OldColor = transparentColor;
				imageAttributes.SetRemapTable(new ColorMap[] {colorMap});
			}

			Rectangle destinationRect = new Rectangle(rect.X + (rect.Width - this.imageList.ImageSize.Width)/2, rect.Y + (rect.Height - this.imageList.ImageSize.Height)/2, this.imageList.ImageSize.Width, this.imageList.ImageSize.Height);
			// The source rectangle starts at 0,0 with the destination's size in pixels, so the
			// image is drawn without scaling.
			e.Graphics.DrawImage(image, destinationRect, 0, 0, destinationRect.Width, destinationRect.Height, GraphicsUnit.Pixel , imageAttributes );
		}

		/// <summary>
		/// OnNewImageSelected then shows the default bitmap and clears any list selection.
		/// </summary>
		private void cmdRemoveImage_Click(object sender, System.EventArgs e)
		{
			this.newImage = null;
			this.OnNewImageSelected();
		}

		/// <summary>
		/// Uses the same transparency rule as DrawItem, but centres by the preview image's own
		/// size. For a 30-pixel-wide client area and a 16-pixel image, the offset is 7.
		/// </summary>
		private void lblImagePreview_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			if (this.previewImage == null)
				return;

			// Create an Image attributes object in order to support transparency if any
			ImageAttributes imageAttributes = new ImageAttributes();
			imageAttributes.ClearColorKey();

			Color transparentColor;

			if (this.imageList != null && imageList.TransparentColor != Color.Transparent)
				transparentColor = imageList.TransparentColor;
			else
				transparentColor = this.toolbarsManager.ImageTransparentColorResolved;

			if (transparentColor != Color.Transparent)
			{
				ColorMap colorMap = new ColorMap();
                colorMap.NewColor = Color.Transparent;
				colorMap.OldColor = transparentColor;
				imageAttributes.SetRemapTable(new ColorMap[] {colorMap});
			}

			// Any drawing exception is ignored, so painting the label does not throw.
			try
			{
				Rectangle bounds = this.lblImagePreview.ClientRectangle;

				// center the image in the preview label
				//
				Rectangle destinationRect = new Rectangle( bounds.X + ( bounds.Width - this.previewImage.Size.Width ) / 2, 
														   bounds.Y + ( bounds.Height - this.previewImage.Size.Height ) / 2, 
														   this.previewImage.Size.Width, 
														   this.previewImage.Size.Height );

				e.Graphics.DrawImage(previewImage, destinationRect, 0, 0, destinationRect.Width, destinationRect.Height, GraphicsUnit.Pixel , imageAttributes );
			}
			catch
			{
				// who cares
			}
		}
		
		#region OnNewImageSelected
		/// <summary>
		/// Checks Image first, then an int index, then a string key present in the list. Anything
		/// else, including null, gives the default bitmap. Then it repaints the preview and raises
		/// OnImageSelected.
		/// </summary>
		private void OnNewImageSelected()
		{
			// figure out the appropriate preview image
			if (newImage != null && newImage is Image)
				this.previewImage = (Image)this.newImage;
			else if (newImage != null && newImage is int && this.imageList != null)
				this.previewImage = this.imageList.Images[(int)this.newImage];
			else if (newImage != null && newImage is string && this.imageList != null && this.imageList.Images.ContainsKey((string)this.newImage))
				this.previewImage = this.imageList.Images[(string)this.newImage];
			else
			{
				// get a toolbar default type image
				this.previewImage = this.toolbarsManager.GetDefaultButtonBitmap();

				// Clearing the selection re-enters lstImages_SelectedIndexChanged with index -1.
				// That sets newImage to null and calls this method again, and the nested call
				// stops here because the index is already -1.
				if (this.lstImages.SelectedIndex > -1)
					this.lstImages.SelectedIndex = -1;
			}

			this.lblImagePreview.Refresh();
		
			this.OnImageSelected( this, EventArgs.Empty );
		}
		#endregion // OnNewImageSelected

		#endregion // Private Members

		#region Event OnImageSelected

		/// <summary>
		/// Raised by OnNewImageSelected after each change to newImage; subscribers read
		/// SelectedImage.
		/// </summary>
		public delegate void OnImageSelectedEventHandler( object sender, System.EventArgs e );
		public event OnImageSelectedEventHandler OnImageSelected;		

		#endregion // Event OnImageSelected

		#region  EDITOR SUPPORT CLASSES

		// Unlike an editor that is attached/inplace that has the same container
		// and property object and instance, the type converter can only provide
		// values and not instances and properties consitent with the container and
		// member in order to avoid the appearance of re-creating components.  As such
		// we need to implement these methods to support invoking the edit box 
		// properly from a drop down editor.  However, since the type converter
		// itself doesn't really require all these services to convert types, and
		// since many implementations (including vb's) don't even implement all these
		// we need to just stub this service in if it doesn't exist.
		// 
		private class TypeDescriptorContext : ITypeDescriptorContext, IServiceProvider
		{
			/// <summary>
			/// component is the toolbars manager and supplies Container and Site. propertyInstance
			/// is the image control, and property is its SelectedImage descriptor.
			/// </summary>
			System.ComponentModel.Component component;
			object propertyInstance;
			System.ComponentModel.PropertyDescriptor property;
			System.Windows.Forms.Design.IWindowsFormsEditorService winEditorService;
            
			internal TypeDescriptorContext( System.ComponentModel.Component component, object propertyInstance, System.ComponentModel.PropertyDescriptor property )
			{
				this.component = component;
				this.property = property;
				this.propertyInstance = propertyInstance;
			}

            /// <summary>
            /// Lazily creates one WindowsFormEditorService around the IUIService found through
            /// GetService, which comes from the manager's site or is null when it has none.
            /// </summary>
            private System.Windows.Forms.Design.IWindowsFormsEditorService WindowsFormEditorService
			{
				get
				{
					if ( this.winEditorService == null )
					{
						this.winEditorService = new ImageSelectionControl.WindowsFormEditorService(GetService(typeof(System.Windows.Forms.Design.IUIService)) as System.Windows.Forms.Design.IUIService) ;
					}
					return this.winEditorService;
				}
			}

			// ---------------------------
			// [Begin] ITypeDescriptorContext Members
			// ---------------------------
            System.ComponentModel.IContainer ITypeDescriptorContext.Container
			{
				get
				{
					return component.Container;
				}
			}

			object ITypeDescriptorContext.Instance
			{
				get
				{
					return this.propertyInstance;
				}
			}

			/// <summary>
			/// Change notifications do nothing, and OnComponentChanging returns true, so the editor
			/// is always allowed to continue.
			/// </summary>
			void ITypeDescriptorContext.OnComponentChanged()
			{
			}

			bool ITypeDescriptorContext.OnComponentChanging()
			{
				return true;
			}

            System.ComponentModel.PropertyDescriptor ITypeDescriptorContext.PropertyDescriptor
			{
				get
				{
					return this.property;
				}
			}
			// ---------------------------
			// [End] ITypeDescriptorContext Members
			// ---------------------------

			// ---------------------------
			// [Begin] IServiceProvider Members
			// ---------------------------
			public object GetService( Type serviceType )
			{
                // IWindowsFormsEditorService is answered locally so modal editors can show
                // dialogs. Other requests go to the component's site, or give null when it is not
                // sited.
                System.ComponentModel.ISite site = this.component.Site;

				if ( serviceType == typeof(System.Windows.Forms.Design.IWindowsFormsEditorService) )
				{
					return this.WindowsFormEditorService ;						
				}
				
				if ( site == null )
				{
					return null;
				}

				return site.GetService(serviceType);
			}
			// ---------------------------
			// [End] IServiceProvider Members
			// ---------------------------
		}

		/// <summary>
		/// Supports modal dialogs only, by forwarding them to the IUIService given at construction.
		/// </summary>
		private class WindowsFormEditorService : System.Windows.Forms.Design.IWindowsFormsEditorService
		{
			System.Windows.Forms.Design.IUIService uiService;

			internal WindowsFormEditorService(System.Windows.Forms.Design.IUIService uiService)
			{
				this.uiService = uiService;
			}

			// ---------------------------
			// [Begin] IWindowsFormsEditorService Members
			// ---------------------------
			void System.Windows.Forms.Design.IWindowsFormsEditorService.CloseDropDown()
			{
				// Drop-down editing is not offered. Both drop-down members throw
				// NotSupportedException, so an editor that uses a drop-down fails inside
				// cmdSelectImageFromFile_Click and its error box is shown.
				throw new NotSupportedException();
			}

			void System.Windows.Forms.Design.IWindowsFormsEditorService.DropDownControl(Control control)
			{
				throw new NotSupportedException();
			}

			System.Windows.Forms.DialogResult System.Windows.Forms.Design.IWindowsFormsEditorService.ShowDialog(Form dialog)
			{
				// Passes the dialog to the designer's IUIService and returns its result to the
				// calling editor.
				return this.uiService.ShowDialog(dialog);
			}
			// ---------------------------
			// [End] IWindowsFormsEditorService Members
			// ---------------------------

		}
		#endregion // EDITOR SUPPORT CLASSES
	}
}
