using System;
using System.Collections.Generic;
using System.IO;

using System.Drawing;
using System.Drawing.Design;
using System.ComponentModel;
using System.Collections;
using System.Drawing.Imaging;

using System.Windows.Forms;
using System.Windows.Forms.Design;

using Infragistics.Shared;
using Infragistics.Win;

namespace Infragistics.Win.Design
{
    #region AppearanceEnumStyleEditor (abstract)

    /// <summary>
    /// Provides a base class for property editors that deal with any Enum type.
    /// </summary>
    /// <seealso cref="Infragistics.Win.BorderStyle"/>
    /// <seealso cref="Infragistics.Win.UIElementButtonStyle"/>
    /// <seealso cref="Infragistics.Win.HAlign"/>
    /// <seealso cref="Infragistics.Win.VAlign"/>
    /// <seealso cref="System.Drawing.FontStyle"/>
    /// <seealso cref="System.Drawing.StringAlignment"/>
    [System.Runtime.InteropServices.ComVisible(false)]
    public abstract class AppearanceEnumStyleEditor : System.Drawing.Design.UITypeEditor
    {
		
        #region Private Members
		
		//cache the designer service
        private IWindowsFormsEditorService edSvc = null;

		// Empty means the colors are not set by the user in the designer, which allows
		// the appearance object to resolve the colors.
		//
		private Color backColor = Color.Empty;
		private Color backColor2 = Color.Empty;
        
        #endregion //Private Members

        #region Constructor

        /// <summary>
        /// Initializes a new <see cref="AppearanceEnumStyleEditor"/>
        /// </summary>
        protected AppearanceEnumStyleEditor()
        {
        }

        #endregion //Constructor

        #region Protected Properties
		
		/// <summary>
		/// The Enum type edited by this editor.
		/// </summary>
		protected abstract Type EnumType { get; }
		
        #region BackColor and BackColor2

		/// <summary>
		/// The BackColor to be used for painting Enum items.
		/// </summary>
		protected Color BackColor
		{
			get
			{
				return this.backColor;
			}
			set
			{
				this.backColor = value;
			}
		}

		/// <summary>
		/// The BackColor2 to be used for painting Enum items.
		/// </summary>
		protected Color BackColor2
		{
			get
			{
				return this.backColor2;
			}
			set
			{
				this.backColor2 = value;
			}
		}
		
        #endregion //BackColor and BackColor2

        #region BackColorResolved, BackColor2Resolved
		
		internal Color BackColorResolved
		{
			get
			{
				return Infragistics.Win.AppStyling.NamedColor.GetActualColor( backColor );
			}
		}

		internal Color BackColor2Resolved
		{
			get
			{
				return Infragistics.Win.AppStyling.NamedColor.GetActualColor( backColor2 );
			}
		}

        #endregion ///BackColorResolved, BackColor2Resolved
		
        #endregion Protected Properties

		#region Base Class Overrides
		
        #region GetEditStyle
        
        /// <summary>
        /// Returns the supported UITypeEditorEditStyle for this property editor
        /// </summary>
        /// <param name="context">The context object</param>
        /// <returns>Returns <b>UITypeEditorEditStyle.DropDown</b></returns>
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			return UITypeEditorEditStyle.DropDown;
		}

		#endregion //GetEditStyle

		#region EditValue

        /// <summary>
        /// Displays the CustomDropDown
        /// </summary>
        /// <param name="context">The context object</param>
        /// <param name="provider">A hierarchy of services that provide <see cref="IWindowsFormsEditorService"/></param>
        /// <param name="value">The current value of the property</param>
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            // check the context cannot be null and the owner cannot be null either            
            if (context != null && context.Instance != null && provider != null)
            {					
                // get the Editor Service
				edSvc = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService) );
                if (edSvc != null && value != null && value.GetType() == EnumType )
				{
                    // need to initialize the appearance to resolve the colors
                    this.InitializeMembers(context);

					DropDownListBox listBox = this.CreateListBox( (Enum) value );
					

                    // resize control to fit, but don't make it too big
					if (listBox.PreferredHeight < listBox.Height)
						listBox.Height = listBox.PreferredHeight;
					
					edSvc.DropDownControl( listBox );
					
					if (listBox.SelectedItem != null && listBox.WasItemClicked)
					{
						value = listBox.SelectedItem;
					}		
				}
			}

			return value;
		}

        #endregion //EditValue

        #region GetPaintValueSupported
        
        /// <summary>
        /// Reports whether the editor supports painting the value
        /// </summary>
        /// <param name="context">The context object</param>
        /// <returns>
        /// <b>true</b> if the context contains a valid instance; <b>false</b> if the instance is null
        /// </returns>
        public override bool GetPaintValueSupported(ITypeDescriptorContext context)
        {
            if ( context != null )
                return context.Instance is AppearanceBase;

            return false;
        }
		
		#endregion //GetPaintValueSupported
		
		#region PaintValue

        /// <summary>
        /// Paints an example of the value
        /// </summary>
        /// <param name="e">PaintValue event arguments</param>
        public override void PaintValue(PaintValueEventArgs e)
		{
			if ( e.Value == null )
				return;

            // need to initialize the appearance to resolve the colors
            this.InitializeMembers( e.Context );

			this.PaintEnum( (Enum)e.Value, e.Bounds, e.Graphics );
		}

		#endregion //PaintValue

		#endregion //Base Class Overrides

        #region Protected Methods

        #region InitializeMembers
        
        /// <summary>
        /// Called to initialize the backColor and backColor2 based on the values
        /// of the instance's appearance. Colors that remain empty are replaced
        /// by the default colors. 
        /// </summary>
        protected virtual void InitializeMembers( ITypeDescriptorContext context )
        {
			if ( context != null )
			{
				if ( context.Instance is AppearanceBase )
				{
					AppearanceBase appearance = (AppearanceBase)context.Instance;

					backColor = appearance.BackColor;
					backColor2 = appearance.BackColor2;
				}

			}

			if ( backColor.IsEmpty )
				backColor = SystemColors.Control;
			
			if ( backColor2.IsEmpty )
				backColor2 = SystemColors.ControlText;

        }
        #endregion // InitializeMembers

		#region InitializeListBox
		/// <summary>
		/// Called after the listbox is created to initialize its properties.
		/// </summary>
		/// <param name="listbox"></param>
		protected virtual void InitializeListBox( ListBox listbox )
		{
			listbox.ItemHeight = 18;
		}
		#endregion //InitializeListBox

		#region OnDrawItem

		private void OnDrawItem(object sender, DrawItemEventArgs e)
		{
			ListBox lb = sender as ListBox;
			
			// Simply return if the sender is not a listbox.
			//
			if (lb == null)
				return;

			e.DrawBackground();

			Enum member = (Enum)lb.Items[e.Index];
			
			const int stringOffset = 20;

			Size sz = new Size(stringOffset, e.Bounds.Height -2);
			Rectangle bounds = new Rectangle(e.Bounds.Location, sz);
			bounds.Offset(1,1);
			// ask derived class to paint an item.
			this.PaintEnum(member, bounds, e.Graphics);

			// Draw the enum name
			StringFormat sf = new StringFormat(StringFormatFlags.NoWrap);
			sf.LineAlignment = StringAlignment.Center;
			sf.Alignment = StringAlignment.Near;

			Type type = member.GetType();
			string enumName = Enum.GetName(type, member);

			SolidBrush foreBrush = Utilities.CreateSolidBrush(e.ForeColor);

			// Draw the text to the right of the painted example, using the full item height.
			// 
			Rectangle rect = new Rectangle(bounds.Right + 1, e.Bounds.Top, e.Bounds.Width - (bounds.Right + 1), e.Bounds.Height);
			DrawUtility.DrawString( e.Graphics, enumName, e.Font, foreBrush, 
				rect, sf );

			foreBrush.Dispose();
			sf.Dispose();

			if ((e.State & DrawItemState.Focus) != 0)
				e.DrawFocusRectangle();
		}
		#endregion //OnDrawItem
        
		#region PaintEnum
		
		/// <summary>
		/// Virtual method which is overridden by derived classes to paint a specific Enum value.
		/// </summary>
		/// <param name="value">Value of an Enum member.</param>
		/// <param name="rect">Rectangle to paint the value in.</param>
		/// <param name="g">graphics object with which the member is painted.</param>
		protected virtual void PaintEnum(Enum value, Rectangle rect, Graphics g)
		{
		}

		#endregion //PaintEnum

        #endregion //Protected Methods

        #region Private Methods

        #region CreateListBox
        
        private DropDownListBox CreateListBox( Enum defaultItem )
        {

            DropDownListBox lb = null;

            // get all values of the enum
            object[] retVal = GetEnumValues( defaultItem );

            // create a listbox with the enums
            lb = new DropDownListBox( retVal, defaultItem, false );

			// add handling code for the click
            lb.Click						+= new EventHandler(OnListClick);
			
			// handler for the draw of the items
            lb.DrawItem						+= new DrawItemEventHandler(OnDrawItem);
			
			// draw mode is OwnerDrawFixed
            lb.DrawMode						=  DrawMode.OwnerDrawFixed;

			this.InitializeListBox( lb );            

            return lb;
        }
        #endregion // CreateListBox

        #region GetEnumValues
        
        private static object[] GetEnumValues( Enum defaultItem )
        {
            ArrayList retVal = new ArrayList();

            // get the type of the enum
            Type enumType = defaultItem.GetType();

			// get all its values
            Array values = Enum.GetValues( enumType );

            // loop and get all values of the enum convert to object and add
            foreach ( int val in values )
            {
                retVal.Add( Enum.ToObject( enumType, val ) );
            }

            // return as an array of objects
            return (object[])retVal.ToArray( typeof( object ) );
        }
        #endregion // GetEnumValues

        #region OnListClick
        
        /// <summary>
        /// Handler for the Listbox click event
        /// </summary>
        /// <param name="sender">The sender object</param>
        /// <param name="e">Event arguments</param>
        private void OnListClick( object sender, System.EventArgs e)
        {
			if( edSvc != null )
				edSvc.CloseDropDown();
        }
        #endregion // OnListClick		
		
		#endregion //Private Methods
    }

	#endregion //AppearanceEnumStyleEditor (abstract)	
    
    #region GradientStyleEditor

    /// <summary>
    /// Displays a a dropdown with an example paint of the gradient style.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public class GradientStyleEditor : AppearanceEnumStyleEditor
	{

		#region Overrides
        #region EnumType

        /// <summary>
        /// The Enum type edited by this editor.
        /// </summary>
        protected override Type EnumType { get { return typeof( GradientStyle ); } }

        #endregion // EnumType

        #region PaintEnum

		/// <summary>
		/// Paints an example of the gradient style.
		/// </summary>
		protected override void PaintEnum( Enum value, Rectangle rect, Graphics g )
		{			
			GradientStyle gradientStyle = (GradientStyle)value;

			// there is nothing to paint
			if (gradientStyle == GradientStyle.Default || gradientStyle == GradientStyle.None)
				return;

            // --------------------------------------------------------
            AppearanceData appData = new AppearanceData( );
            appData.BackColor = this.BackColorResolved;
            appData.BackColor2 = this.BackColor2Resolved;
            appData.BackGradientStyle = gradientStyle;

            DrawUtility.DrawBackColor( null, g, ref appData, rect, rect, true );
            // --------------------------------------------------------
		}

		#endregion //PaintEnum

        #endregion // Overrides
	}
	#endregion // GradientStyleEditor

	#region BackHatchStyleEditor

	/// <summary>
    /// Displays a a dropdown with an example paint of the hatch style.
	/// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public class BackHatchStyleEditor : AppearanceEnumStyleEditor
	{
		#region Overrides
		#region EnumType

		/// <summary>
		/// The Enum type edited by this editor.
		/// </summary>
		protected override Type EnumType { get { return typeof( BackHatchStyle ); } }

		#endregion // EnumType

		#region PaintEnum

		/// <summary>
		/// Paints an example of the hatch style.
		/// </summary>
		protected override void PaintEnum( Enum value, Rectangle rect, Graphics g )
		{
			BackHatchStyle hatchStyle = (BackHatchStyle)value;

			// there is nothing to paint
			if (hatchStyle == BackHatchStyle.Default || hatchStyle == BackHatchStyle.None)
				return;

            AppearanceData appData = new AppearanceData( );
            appData.BackColor = this.BackColorResolved;
            appData.BackColor2 = this.BackColor2Resolved;
            appData.BackHatchStyle = hatchStyle;

            DrawUtility.DrawBackColor( null, g, ref appData, rect, rect, true );
		}

		#endregion //PaintEnum
		#endregion // Overrides
	}
	#endregion // BackHatchStyleEditor

    #region ImageEditorEx
	
	/// <summary>
    /// Allows the user to specify the image either by using the <see cref="Image"/> object or an index in the <see cref="ImageList"/>. 
    /// Derived classes can be used to provide the associated ImageList for the editor.  
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	public class ImageEditorEx : UITypeEditor
	{		
		#region Private Members

		private static Bitmap imageSetToImageGraphic;
		private static Bitmap imageSetToIndexGraphic;

		#endregion //Private Members
		
		#region GetEditStyle

        /// <summary>
        /// Returns the editing style of the value editor.
        /// </summary>
        /// <param name="context">The context</param>
        /// <returns>A UITypeEditorStyle that indicates the editing style of the value editor.</returns>
		public override UITypeEditorEditStyle GetEditStyle( ITypeDescriptorContext context )
		{
			return UITypeEditorEditStyle.Modal;
		}

        #endregion	//GetEditStyle 			

        #region EditValue

        /// <summary>
        /// Edits the specified object's value using the editor style indicated by GetEditStyle.
        /// </summary>
        /// <param name="context">An ITypeDescriptorContext that can be used to gain additional context information.</param>
        /// <param name="provider">A service provider object through which editing services may be obtained.</param>
        /// <param name="value">An instance of the value being edited.</param>
        /// <returns>The new value of the object. If the value of the object has not changed, this should return the same object it was passed.</returns>
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            if (context != null && provider != null)
            {
                IWindowsFormsEditorService service1 = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
                if (service1 != null)
                {

                    //if value is something other than null, an image, a string or an integer
                    if ((value != null) && value.GetType() != typeof(Int32) && !(value is String) && !(value is Image))
                        // leave the value as it is
                        return value;

					ImageList imageList = this.GetImageList(context, provider, value);
					AppearanceImageEditorForm appearanceImageEditorForm = new AppearanceImageEditorForm(context, provider, value, imageList, context.PropertyDescriptor != null ? context.PropertyDescriptor.DisplayName : string.Empty);

					if ((DialogResult.OK == service1.ShowDialog(appearanceImageEditorForm)) && null != appearanceImageEditorForm.SelectedImage)
					{
						value = appearanceImageEditorForm.SelectedImage;
					}
                }
            }
            return value;

		}

        #endregion //EditValue

        #region GetPaintValueSupported

        /// <summary>
        /// Returns a value indicating whether the editor support painting value.
        /// </summary>
        /// <param name="context">The context</param>
        /// <returns>true</returns>
        public override bool GetPaintValueSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        #endregion //GetPaintValueSupported 

        #region PaintValue

        /// <summary>
        /// Paints an example of the value
        /// </summary>
        /// <param name="e">PaintValue event arguments</param>
        public override void PaintValue(PaintValueEventArgs e)
		{

			// if the value is NULL, shut up and leave.
            if (e.Value == null)
            {
                return;
            }

			// decision as to which image to draw ...
			Image theImage = null;

			// if the value is an int
			if ((e.Value is int) || (e.Value is string))
			{
				// draw the image set to index "thingie"
				theImage = ImageEditorEx.ImageSetToIndexGraphic;
			}
				// otherwise, if the value is 
			else if (e.Value is Image)
			{
				// draw the image set to value "thingie"
				theImage = ImageEditorEx.ImageSetToImageGraphic;
			}
			else // otherwise shut up and leave (shouldn't happen)
			{
				// shut up
				base.PaintValue (e);

				// and leave
				return;
			}

			// draws the image with magenta mapped to transparent

			// code based on examples for using "imageattributes"
			System.Drawing.Imaging.ImageAttributes attribute1 = new ImageAttributes();

			attribute1.ClearColorKey();

			System.Drawing.Imaging.ColorMap cm = new ColorMap();

			cm.NewColor = Color.Transparent;

			cm.OldColor = Color.Magenta;

			
			attribute1.SetRemapTable( new ColorMap[] { cm} );

			e.Graphics.DrawImage (theImage, 
				new Rectangle(0, 0, theImage.Size.Width, theImage.Size.Height),
				0,0, 
				theImage.Size.Width, 
				theImage.Size.Height,
				System.Drawing.GraphicsUnit.Pixel,
				attribute1);
		}

        #endregion //PaintValue

        #region GetImageList

        /// <summary>
        /// GetImageList
        /// </summary>
		/// <param name="context"></param>
		/// <param name="provider"></param>
		/// <param name="value"></param>
		/// <returns></returns>
        protected virtual ImageList GetImageList(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            return null;
        }

        #endregion // GetImageList

		#region ImageSetToImageGraphic
		/// <summary>
		/// Returns the bitmap image used in the design time property image editor (drop down) used to visualize the "image set to value [as opposed to index]" conditon for the property "image value" or type "Mixed".
		/// </summary>
		private static Bitmap ImageSetToImageGraphic
		{
			get
			{
				if (ImageEditorEx.imageSetToImageGraphic == null)
				{
                    Stream streamImage = typeof(ImageEditorEx).Module.Assembly.GetManifestResourceStream(typeof(Appearance), "ImageSetToImage.bmp");
					
					if (streamImage != null)
						ImageEditorEx.imageSetToImageGraphic = new Bitmap(streamImage);
				}

				return ImageEditorEx.imageSetToImageGraphic;
			}
		}
		#endregion //ImageSetToImageGraphic

		#region ImageSetToIndexGraphic
		/// <summary>
		/// Returns the bitmap image used in the design time property image editor (drop down) used to visualize the "image set to index [as opposed to value]" conditon for the property "image value" or type "Mixed".
		/// </summary>
		private static Bitmap ImageSetToIndexGraphic
		{
			get
			{
				if (ImageEditorEx.imageSetToIndexGraphic == null )
				{
                    Stream streamImage = typeof(ImageEditorEx).Module.Assembly.GetManifestResourceStream(typeof(Appearance), "ImageSetToIndex.bmp");
					
					if (streamImage != null)
						ImageEditorEx.imageSetToIndexGraphic = new Bitmap(streamImage);
        				}

				return ImageEditorEx.imageSetToIndexGraphic;
			}
		}
		#endregion //ImageSetToIndexGraphic
	}

	#endregion // ImageEditorEx

	#region AppearanceImageEditor
	
	/// <summary>
	/// Editor used in the Appearance Designer dialog.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	public class AppearanceImageEditor : ImageEditorEx
	{		
		#region GetImageList

		/// <summary>
		/// Returns the associated ImageList.
		/// </summary>
		/// <param name="context"></param>
		/// <param name="provider"></param>
		/// <param name="value"></param>
		/// <returns></returns>
		protected override ImageList GetImageList(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			AppearanceBase appearance = AppearanceImageEditor.AppearanceFromContext( context );
			return AppearanceImageEditor.GetImageList( appearance );
		}

		private static AppearanceBase AppearanceFromContext( ITypeDescriptorContext context )
		{
			if ( context != null )
				return context.Instance as AppearanceBase;

			return null;
		}

		private static ImageList GetImageList( AppearanceBase appearanceBase )
		{
			if ( appearanceBase != null )
			{
				Appearance appearance = appearanceBase as Appearance;

				if ( appearance != null )
				{
					if ( appearance.Collection != null && null != appearance.Collection.ImagelistProvider &&
						appearance.Collection.ImagelistProvider.ImageList != null )
						return appearance.Collection.ImagelistProvider.ImageList;
					else if ( appearance.Holder != null &&
						appearance.Holder.Collection != null && appearance.Holder.Collection.ImagelistProvider != null &&
						appearance.Holder.Collection.ImagelistProvider.ImageList != null )
						return appearance.Holder.Collection.ImagelistProvider.ImageList;
				}
				else
				{
					LinkedAppearance linkedAppearance = appearanceBase as LinkedAppearance;

					if ( linkedAppearance != null )
					{
						if ( linkedAppearance.RootAppearance != null &&
							linkedAppearance.RootAppearance.Collection != null &&
							null != linkedAppearance.RootAppearance.Collection.ImagelistProvider &&
							linkedAppearance.RootAppearance.Collection.ImagelistProvider.ImageList != null )
						{
							return linkedAppearance.RootAppearance.Collection.ImagelistProvider.ImageList;
						}
						else if ( linkedAppearance.RootAppearance != null && linkedAppearance.RootAppearance.Holder != null &&
							linkedAppearance.RootAppearance.Holder.Collection != null &&
							linkedAppearance.RootAppearance.Holder.Collection.ImagelistProvider != null &&
							linkedAppearance.RootAppearance.Holder.Collection.ImagelistProvider.ImageList != null )
						{
							return linkedAppearance.RootAppearance.Holder.Collection.ImagelistProvider.ImageList;
						}
					}
				}
			}

			return null;
		}

		#endregion // GetImageList
	}

	#endregion // AppearanceImageEditor
	
    #region AlphaLevelEditor
    /// <summary>
    /// Class to handle editing the AlphaLevel property of any appearance within the Infragistics.Win namespace
	/// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public class AlphaLevelEditor : UITypeEditor
	{

        #region Private Members

		//temporarily stores the selected AlphaLevel
        private short selectedAlphaLevel = -1;

        //cache the designer service
        private IWindowsFormsEditorService edSvc = null;

        //AlphaLevel Editor Form - the actual UI that receives input
		private AlphaLevelEditorForm alphaLevelEditorForm = null;

		#endregion //Private Members
        #region Constructor

        /// <summary>
        /// Constructor. Initializes a new <see cref="AlphaLevelEditor"/>.
        /// </summary>
        public AlphaLevelEditor()
        {
        }

        #endregion //Constructor
        #region Base Class Overrides
        #region GetEditStyle

        /// <summary>
        /// Returns the supported UITypeEditorEditStyle for this property editor
        /// </summary>
        /// <param name="context">The context object</param>
        /// <returns>Returns UITypeEditorEditStyle.Drow Down</returns>
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
			return UITypeEditorEditStyle.DropDown;
        }

        #endregion //GetEditStyle  
			
        #region EditValue

        /// <summary>
        /// Edits the specified object's value using the editor style indicated by GetEditStyle.
        /// </summary>
        /// <param name="context">An ITypeDescriptorContext that can be used to gain additional context information.</param>
        /// <param name="provider">A service provider object through which editing services may be obtained.</param>
        /// <param name="value">An instance of the value being edited.</param>
        /// <returns>The new value of the object. If the value of the object has not changed, this should return the same object it was passed.</returns>
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            // check the context cannot be null and the owner cannot be null either            
            if (context != null && context.Instance != null && provider != null)
            {					
                // get the Editor Service
                this.edSvc = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));

                if (edSvc == null)
                {
					//Could not get editor service, returning base.
                    return value;
                }                

                if (value.GetType() == typeof(short) )
                {
                    this.alphaLevelEditorForm = new AlphaLevelEditorForm((short)value);

                    // The form is embedded in the dropdown, so it must not be a top level window.
					//
                    this.alphaLevelEditorForm.TopLevel = false;

                    //hook up the event to get the notification that AlphaLevel has changed
                    this.alphaLevelEditorForm.OnAlphaLevelChanged += new AlphaLevelEditorForm.OnAlphaLevelChangedEventHandler(this.OnAlphaLevelChanged);

                    //let the dropdown control manage the editor UITypeInterface
                    this.selectedAlphaLevel = -1;
                    this.edSvc.DropDownControl(this.alphaLevelEditorForm);

					if (this.selectedAlphaLevel > -1)
					{
	                    //turn the alpha level back into an object
	                    value = (object)this.selectedAlphaLevel;
					}													
                }
            }
            return value;
        }

        #endregion //EditValue

        #region GetPaintValueSupported

        /// <summary>
        /// Returns a value indicating whether the editor support painting value.
        /// </summary>
        /// <param name="context">The context</param>
        /// <returns>false</returns>
        public override bool GetPaintValueSupported(ITypeDescriptorContext context)
        {
			return false;
        }
        #endregion //GetPaintValueSupported
		#endregion //Base Class Overrides
        #region Private Methods
        #region OnAlphaLevelChanged

        /// <summary>
        /// Stores the AlphaLevel selected in the editor form.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnAlphaLevelChanged(object sender, AlphaLevelEditorForm.AlphaLevelChangedEventArgs e)
        {
            this.selectedAlphaLevel = e.AlphaLevel; // store the notified about AlphaLevel
		}

        #endregion //OnAlphaLevelChanged
		#endregion //Private Methods
	}
	#endregion //AlphaLevelEditor
    #region ImageEditorWithImageList
    /// <summary>
    /// An Image Editor which also knows its associated ImageList.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public class ImageEditorWithImageList : ImageEditorEx
    {

        #region Private Members

        private ImageList imageList;

        #endregion //Private Members
        #region Constructors

        /// <summary>
        /// Initializes a new <see cref="ImageEditorWithImageList"/> with the associated ImageList.
        /// </summary>
        /// <param name="imageList">An associated ImageList</param>
        public ImageEditorWithImageList(ImageList imageList)
        {
			this.imageList = imageList;
		}

        #endregion //Constructors
        #region GetImageList

        /// <summary>
        /// Returns the restricted ImageList.
        /// </summary>
        protected override ImageList GetImageList(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
			if (imageList == null)
				return null;
			return imageList;
        }
        #endregion //GetImageList
	}
	#endregion //ImageEditorWithImageList
}

namespace Infragistics.Win.AppStyling
{
	#region AppStyledDialogBase

	/// <summary>
    /// Base class for application styled dialogs like the ColorPickerForm, AppearanceImageEditorForm, etc...
	/// </summary>
    [EditorBrowsable( EditorBrowsableState.Never )]
    [Browsable( false )]
	public abstract class AppStyledDialogBase : System.Windows.Forms.Form
	{
		#region Constructors

		/// <summary>
        /// Initializes a new instance of <see cref="AppStyledDialogBase"/>.
		/// </summary>
        protected AppStyledDialogBase()
		{            
		}

        /// <summary>
        /// Initializes a new instance of <see cref="AppStyledDialogBase"/> using the setting from the specified role.
        /// </summary>
        /// <param name="role"></param>
        protected AppStyledDialogBase(ComponentRole role)
        {
            if (null == role)
                return;

            this.StyleLibraryName = role.StyleLibraryName;
            this.StyleSetName = role.StyleSetName;
            this.UseAppStyling = role.Enabled;
        } 

        #endregion // Constructors

        #region Base Class Overrides

        #region OnDispose

        /// <summary>
        /// Needed to clean up the NonAppStyledControls dictionary
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (null != this.nonAppStyledControls)
            {
                this.nonAppStyledControls.Clear();
                this.nonAppStyledControls = null;
            }

            base.Dispose(disposing);
        }

        #endregion // OnDispose

        #endregion // Base Class Overrides

        #region Private Members

		//names of the style library and style set
        private string styleLibraryName = string.Empty;
        private string styleSetName = string.Empty;

        // Controls which should not be styled, like controls which are not supported by the AppStyling framework (such as bitmap buttons)
        private Dictionary<System.Windows.Forms.Control, object> nonAppStyledControls; 

		//member variable that will indicate whether the dialog should use application styling
		private bool useAppStyling = true;
 
		#endregion Private Members

        #region Public Properties

        /// <summary>
        /// The name of a StyleLibrary to use when resolving roles
        /// </summary>		
		[DefaultValue("")]
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_P_StyleLibraryName")]
        public string StyleLibraryName
        {
            get
            {
                return this.styleLibraryName;
            }
            set
            {
                if (value == null)
                    value = string.Empty;

                if (value != this.styleLibraryName)
                {
                    this.styleLibraryName = value;

                    this.OnStyleLibraryNameChanged(this.styleLibraryName);

                }
            }
		}

        /// <summary>
        /// The name of the <see cref="Infragistics.Win.AppStyling.StyleSet"/> within the <see cref="Infragistics.Win.AppStyling.StyleLibrary"/> specified to use the control
        /// </summary>		
		[DefaultValue("")]
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_P_StyleSetName")]
        public string StyleSetName
        {
            get
            {
                return this.styleSetName;
            }
            set
            {
                if (value == null)
                    value = string.Empty;

                if (value != this.styleSetName)
                {
                    this.styleSetName = value;

                    this.OnStyleSetNameChanged(this.styleSetName);
                }
            }
		}

		/// <summary>
		/// Determines whether or not the dialog should be styled using the AppStyling framework.
		/// </summary>
		[DefaultValue(true)]
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_P_UseAppStyling")]
		public bool UseAppStyling
		{
			get { return this.useAppStyling; }

			set
			{
				if (value != this.useAppStyling)
				{
					this.useAppStyling = value;

					this.OnUseAppStylingChanged(this.useAppStyling);
				}
			}
		}

        #region NonAppStyledControls

        /// <summary>
        /// A collection of controls that are not styled using the AppStyling framework.
        /// </summary>
        protected Dictionary<System.Windows.Forms.Control, object> NonAppStyledControls
        {
            get
            {
                if (this.nonAppStyledControls == null)
                    this.nonAppStyledControls = new Dictionary<System.Windows.Forms.Control, object>();

                return this.nonAppStyledControls;
            }
        } 
        #endregion //NonAppStyledControls	
		
        #endregion //Public Properties

        #region Public Methods

        #region SetApplicationStylingProperties

        /// <summary>
        /// Sets the StyleLibraryName, StyleSetName and UseAppStyling values without triggering the notifications which are normally raised when 
        /// these properties are set.
        /// </summary>
        /// <param name="styleLibraryName"></param>
        /// <param name="styleSetName"></param>
        /// <param name="useAppStyling"></param>
        public void SetApplicationStylingProperties(string styleLibraryName, string styleSetName, bool useAppStyling)
        {
            this.styleLibraryName = styleLibraryName;
            this.styleSetName = styleSetName;
            this.useAppStyling = useAppStyling;

            this.SynchronizeAppStyling();
        } 

        #endregion //SetApplicationStylingProperties

        #endregion Public Methods
        

        #region Protected Methods

        #region OnStyleLibraryNameChanged
        
        /// <summary>
		/// Virtual method called when the StyleLibraryName property is set
		/// </summary>
		protected virtual void OnStyleLibraryNameChanged( string styleLibraryName )
		{
			SynchronizeAppStyling();
		}

        #endregion //OnStyleLibraryNameChanged
	
        #region OnStyleSetNameChanged
        
        /// <summary>
		/// Virtual method called when the StyleSetName property is set
		/// </summary>
		protected virtual void OnStyleSetNameChanged( string styleSetName )
		{
			SynchronizeAppStyling();
		}

        #endregion //OnStyleSetNameChanged
	
        #region OnUseAppStylingChanged
        
        /// <summary>
		/// Virtual method called when the UseAppStyling property is set
		/// </summary>
		protected virtual void OnUseAppStylingChanged( bool useAppStyling )
		{
			SynchronizeAppStyling();
		}

        #endregion //OnUseAppStylingChanged

        #endregion Protected Methods

        #region Private Methods

		//applies the style settings to the child controls of the dialog
        private void SynchronizeAppStyling()
        {
            Control[] notStyledControls = null;
            if (this.nonAppStyledControls != null && this.nonAppStyledControls.Count > 0)
            {
                notStyledControls = new Control[this.nonAppStyledControls.Count];
                this.nonAppStyledControls.Keys.CopyTo(notStyledControls, 0);
            }

            // Pass the form so that all the child controls contained by it are synchronized.
            StyleUtilities.SynchronizeComponentRoleSettingsOnChildren(this, this.UseAppStyling, this.styleSetName, true, this.StyleLibraryName, notStyledControls);
        }

        #endregion //Private Methods
	}
	#endregion //AppStyledDialogBase

    #region ComponentRole

    /// <summary>
    /// Class which allows existing controls to integrate with the AppStyling framework.
    /// </summary>
    public abstract class ComponentRole : Infragistics.Shared.DisposableObject
    {
        /// <summary>
        /// Initializes a new <see cref="ComponentRole"/>
        /// </summary>
        /// <param name="component">Component object where the role is located</param>
        /// <param name="componentRoleName">Unique name for the role within the control type</param>
        protected ComponentRole(System.ComponentModel.Component component, string componentRoleName)
        {
			if (componentRoleName == null)
			    throw new ArgumentNullException("componentRoleName");
            if (component == null)
                throw new ArgumentNullException("component");

            // The handler is unhooked again in OnDispose to avoid leaking this object.
            // 
            StyleManager.StyleChanged += new StyleChangedEventHandler( this.OnAppStyleChanged );

            this.propertyCache = new StylePropertyCache(0);

            // this is use inside of the generics library to reference a specific role, so make sure 
            // there are no accidental duplicates
            this.name       = string.Intern(componentRoleName);
            this.component  = component;
        }        
		
		#region Base Class Overrides

		#region OnDispose
		
		/// <summary>
        /// Called when the object has been disposed and is about to release its resource.
		/// </summary>
        protected override void OnDispose()
		{
			StyleManager.StyleChanged -= new StyleChangedEventHandler( this.OnAppStyleChanged );
			this.ClearCache( false );

			// NOTE: ComponentRole.Component is not set to null after disposing unlike other
			// properties, since code may access ComponentRole.Component after disposing.
		}
		
		#endregion // OnDispose

		#endregion // Base Class Implementation

        #region Abstract Methods and Properties
        /// <summary>
        /// Returns the object used to marshal style change notifications to the right thread.
        /// </summary>
        protected abstract System.ComponentModel.ISynchronizeInvoke SynchronizingObject { get; }
        /// <summary>
        /// Called when the style settings of the role have changed.
        /// </summary>
        protected abstract void OnStyleChanged();
        #endregion //Abstract Methods and Properties

        #region Private Vars                
        private System.ComponentModel.Component component;        

        private bool enabled = true;        

        private string styleSetName = string.Empty;
        private string styleSetNameResolved;
        private string styleLibraryName = string.Empty;

        private StyleManager            manager;
        private int                     managerVersion;

        private ComponentStyleInfo    info;

        private string[]                roleNames;
        private UIRole[]                cachedRoles;

        private string name;

        private ResolutionOrderInfo resolutionOrderInfo;

        #region PropertyCache
        private StylePropertyCache propertyCache;
        #endregion //PropertyCache Values

        #endregion //Private Vars

		private readonly object SyncObject = new object( );

        #region Properties

        /// <summary>
        /// Gets the <see cref="Component"/> to which the related <see cref="UIElement"/> belongs to.
        /// </summary>
        public System.ComponentModel.Component Component
        {
            get { return this.component; }
        }

        /// <summary>
        /// Gets the name of the ComponentRole.
        /// </summary>
        public string Name
        {
            get { return this.name; }
        }

        /// <summary>
        /// Gets the <see cref="ResolutionOrder"/> associated with this ComponentRole.
        /// </summary>
        public ResolutionOrder ResolutionOrder
        {
            get
            {
                this.VerifyCache();
                return this.info.ResolutionOrder;
            }
        }

		#region UseFlatMode

		/// <summary>
		/// Indicates whether the control should be drawn using flat style buttons (2D).
		/// </summary>
        public DefaultableBoolean UseFlatMode
		{
		    get
            {
                this.VerifyCache();
				return this.info.UseFlatMode;
            }
		}

		#endregion // UseFlatMode

        #region UseOsThemes

        /// <summary>
        /// Indicates whether visual elements in this control should use OS themes.
        /// </summary>
        public DefaultableBoolean UseOsThemes
        {
            get
            {
                this.VerifyCache();
                return this.info.UseOsThemes;
            }
        }
        #endregion // UseOsThemes

        #region ButtonStyle

		/// <summary>
		/// Gets the button style (2D, 3D or WIndows) that should be drawn.
		/// </summary>
		public UIElementButtonStyle ButtonStyle 
		{ 
			get 
			{ 
				this.VerifyCache(); 
				return this.info.ButtonStyle; 
			} 
		}

		#endregion // ButtonStyle
		
		#region HeaderStyle

        /// <summary>
        /// Determines the HeaderStyle.
        /// </summary>
        public HeaderStyle HeaderStyle
        {
            get
            {
                this.VerifyCache();
                return this.info.HeaderStyle;
            }
        }

        #endregion // HeaderStyle
		
		#region ViewStyle

        /// <summary>
        /// Determines the ViewStyle.
        /// </summary>
        public ViewStyle ViewStyle
        {
            get
            {
                this.VerifyCache();
                return this.info.ViewStyle;
            }
        }

        #endregion // ViewStyle		

        #region StyleSetName

		/// <summary>
        /// The name of a <see cref="Infragistics.Win.AppStyling.StyleSet"/> within the <see cref="Infragistics.Win.AppStyling.StyleLibrary"/> to user for resolving.
        /// </summary>
		public string StyleSetName
		{
			get
			{
				return this.styleSetName;
			}

			set
			{
				if ( value == null )
					value = string.Empty;

				if ( value != this.styleSetName )
				{
					this.styleSetName = value;
					
					this.ClearCache( true );
				}
			}
		}		
		
        #endregion //StyleSetName

        #region StyleSetNameResolved
        /// <summary>
        /// Same as the StyleSetName property except that when the name is an empty string, the empty string is not returned from the get property but the resolved name of the StyleSet is returned.
        /// </summary>
        public string StyleSetNameResolved
        {
            get
            {
                if (this.styleSetNameResolved == null)
                {
                    this.styleSetNameResolved = StyleManager.GetResolvedStyleSetName(this, true);
                    if (this.styleSetNameResolved == null)
                        this.styleSetNameResolved = string.Empty;
                }
                return this.styleSetNameResolved;
            }
            
		}
        #endregion //StyleSetNameResolved

        #region StyleManager

        /// <summary>
        /// Gets the StyleManager associated with this ComponentRole.
        /// </summary>
        public StyleManager StyleManager
        {
            get
            {
                this.VerifyCache();
                return this.manager;
            }
        }

        #endregion // StyleManager

        #region CustomPropertyCache
        
        /// <summary>
        /// The number of the custom properties to cache
        /// </summary>		
		public int PropertiesCacheCount
		{
			get
			{
				return this.propertyCache.PropertiesCacheCount;
			}
			set
			{
				if (value != this.PropertiesCacheCount)
					this.propertyCache = new StylePropertyCache(value);
			}
		}
		
		#endregion //CustomPropertyCache

        #region Enabled

        /// <summary>
        /// Enables or disable the component role.
        /// </summary>
        public bool Enabled
        {
            get
            {
                return this.enabled;
            }
            set
            {
                if ( value != this.enabled ) 
                {
                    this.enabled = value;

                    this.ClearCache( true );
                }
            }

        }

        #endregion //Enabled

		#region StyleLibraryName
		
		/// <summary>
        /// Defines a specific StyleLibraryName to use for resolving the related component role.
		/// </summary>		
		public string StyleLibraryName
		{
			get
			{
				return this.styleLibraryName;
			}
			set
			{
				if ( value == null )
					value = string.Empty;

				if ( value != this.styleLibraryName )
				{
					this.styleLibraryName = value;
					
					this.ClearCache( true );
				}
			}
		}
		
		#endregion //StyleLibraryName

        #region CheckBoxGlyphInfo
        /// <summary>
        /// Determines the CheckBoxGlyphInfo, generally set by application.
        /// </summary>
        public GlyphInfoBase CheckBoxGlyphInfo
        {
            get
            {
                this.VerifyCache();
                return this.info.CheckBoxGlyphInfo;
            }
        }
        #endregion // CheckBoxGlyphInfo

        #region RadioButtonGlyphInfo
        /// <summary>
        /// Determines the RadioButtonGlyphInfo, generally set by application.
        /// </summary>
        public GlyphInfoBase RadioButtonGlyphInfo
        {
            get
            {
                this.VerifyCache();
                return this.info.RadioButtonGlyphInfo;
            }
        }
        #endregion // RadioButtonGlyphInfo

        #endregion Properties

        #region Private/Internal Methods

        #region ClearCache

        private void ClearCache( bool notifyOwner )
        {
			if ( System.Threading.Monitor.TryEnter( SyncObject ) )
			{
				try
				{
                    this.cachedRoles = null;
                    this.manager = null;
                    this.info = null;
                    this.styleSetNameResolved = null;
                    this.ClearCachedPropertyValues();
				}
				finally
				{
					System.Threading.Monitor.Exit( SyncObject );
				}
			}
            
            if ( notifyOwner ) 
            {
                this.OnStyleChanged( );

                if (this.component is UltraControlBase)
                    // Make sure the control is notified as well so it marks itself as dirty
                    ((UltraControlBase)this.component).OnAppStyleChanged();

				// Notify the component control manager to which this role may belong.
				//
				if ( this.component is UltraComponentControlManagerBase )
					( (UltraComponentControlManagerBase)this.component ).OnAppStyleChanged( );
            }
        }

        #endregion //ClearCache

        /// <summary>
        /// Returns the ResolutionOrderInfo for the ComponentRole.
        /// </summary>
        public ResolutionOrderInfo GetResolutionOrderInfo()
        {
            this.VerifyCache();

            // The resolution order object is created in the VerifyCache method.
            //
            return this.resolutionOrderInfo;
        }

        /// <summary>
        /// Returns the ResolutionOrderInfo for the specified role. If the role is null,
        /// ResolutionOrderInfo.ControlOnly is returned.
        /// </summary>
        /// <param name="role"></param>
        public static ResolutionOrderInfo GetResolutionOrderInfo( ComponentRole role )
        {
            if ( role != null )
                return role.GetResolutionOrderInfo( );
            else    
                return ResolutionOrderInfo.ControlOnly;
        }

        /// <summary>
        /// Returns the value of the specified property of this component role from the style manager.
        /// </summary>
        /// <param name="propertyName"></param>
        public object GetProperty(string propertyName)
        {
            return this.StyleManager.GetComponentPropertyValue(this.Name, propertyName);
        }

		/// <summary>
		/// Returns the value of the specified property of the specified shared object from the style manager.
		/// </summary>
		/// <param name="sharedObjectName"></param>
		/// <param name="propertyName"></param>
		public object GetProperty( string sharedObjectName, string propertyName )
		{
			return this.StyleManager.GetSharedObjectPropertyValue( this, sharedObjectName, propertyName );
		}
        
        /// <summary>
        /// Returns whether the component role has a value for the specified property.
        /// </summary>
        /// <param name="propertyName"></param>
        public bool HasProperty( string propertyName )
        {
            this.VerifyCache( );
            if ( this.info.HasCustomProperties )
                return this.info.HasPropertyValue( propertyName );
            else
                return false;
        }

        /// <summary>
        /// Retrieves the Role specified by the specified name.
        /// </summary>
        /// <param name="roleName"></param>
        public UIRole GetRole( string roleName ) 
        {
            return this.StyleManager.GetRole( this, roleName );
        }

        /// <summary>
        /// Descendants can override GetRoleNames method and return an array of names of all the 
        /// cached roles. When this component role is used inside of UIElements, the UIRole that
        /// corresponds to the role name returned by GetRoleNames() at cachedRoleIndex will be
        /// cached in the UIElement after resolving and will be reset when styles change.
        /// </summary>
        /// <param name="cachedRoleIndex"></param>
        public UIRole GetRole( int cachedRoleIndex )
        {
            if (this.cachedRoles == null)
            {
                this.roleNames  = this.GetRoleNames();
                this.cachedRoles = new UIRole[(this.roleNames != null ? this.roleNames.Length : 0 )];
            }

            UIRole role = this.cachedRoles[ cachedRoleIndex ];

            if (role == null)
            {
                // cache the role for subsequent
                role = this.cachedRoles[cachedRoleIndex] = this.GetRole(this.roleNames[cachedRoleIndex]);
            }

            return role;
        }

        /// <summary>
        /// Descendants can override this method and return an array of names of all the cached roles. When 
        /// this component role is used inside of UIElements, the UIRole that corresponds to the role name 
        /// returned by GetRoleNames() at cachedRoleIndex will be cached in the UIElement after resolving 
        /// and will be reset when styles change.
        /// </summary>
        protected virtual string[] GetRoleNames( )
        {
            return null;
        }

        private void OnAppStyleChanged(object sender, StyleChangedEventArgs e)
        {
            // call the clear cache on the main thread, otherwise if it's going to get cleared on a secondary 
            // thread we can get a cross-threaded exception so marshal it to the main thread.
            System.ComponentModel.ISynchronizeInvoke isi = this.SynchronizingObject;
            if ( isi != null )
            {
                if ( isi.InvokeRequired ) 
                {
                    try 
                    {
                        isi.Invoke( new StyleChangedEventHandler(this.OnAppStyleChanged), new object[] {sender, e} );
                    }
                    catch ( Exception )
                    {
						// just ignore the invoke exceptions
                    }
                    return;
                }
            }
            else
            {
                this.ClearCache(false);
                return;
            }

            if (e.StyleSetLibrary != null && e.StyleSetLibrary != this.styleLibraryName)
                return;
            
            // Pass along the enabled property as we need to notify the component
            // if this role is enabled
            this.ClearCache(this.enabled);
        }

        #endregion // Private/Internal Methods

        #region VerifyCache

        private void VerifyCache()
        {
			if ( this.manager == null || this.managerVersion != this.manager.StyleVersion )
                this.VerifyCacheImpl( );
        }

        private void VerifyCacheImpl( )
        {
			System.Threading.Monitor.Enter( SyncObject );
			try
			{
				this.manager = StyleManager.FromComponentRole( this );
				this.managerVersion = this.manager.StyleVersion;
				
				// We do not call ClearCache on Style Changes, so we need this check.
				this.info = null != this.manager ? this.manager.CreateComponentStyleInfo( this ) : ComponentStyleInfo.Empty;

                this.resolutionOrderInfo = new ResolutionOrderInfo( this.info.ResolutionOrder );
			}
			finally
			{
				System.Threading.Monitor.Exit( SyncObject );
			}
        }

        #endregion //Private Methods

		#region Common

		#region GetCachedProperty

		/// <summary>
		/// tries to get the role property from the cache of properties for the role(ie. appearance, brush, etc.)
		/// </summary>
		/// <param name="propertyIndex">The propertyIndex for the member (we use the member index for type safe passing and look up)</param>
		/// <param name="value">The value of the cached property if found, otherwise null</param>
		/// <returns>The value of the cached property if found</returns>
public bool GetCachedProperty(int propertyIndex, out object value)
    {

        // return the cached value (or the default if not found)
        return this.propertyCache.GetCachedProperty(propertyIndex, out value);
    }

		#endregion //GetCachedProperty

		#region ClearCachedPropertyValues
		/// <summary>
		/// Clears the cached property values.
		/// </summary>
public void ClearCachedPropertyValues() 
        {
            this.propertyCache.ClearCachedPropertyValues();
        }
		#endregion //ClearCachedPropertyValues

		#region CachePropertyValue

		//Convenience overload using an array for the default values checking
public object CachePropertyValue(int propertyIndex, string propertyName, object controlValue, object defaultValue, object resolveValue)
        {
			return this.CachePropertyValue( propertyIndex, propertyName, controlValue, new object[] { defaultValue }, resolveValue );
        }
public object CachePropertyValue( int propertyIndex, string propertyName, object controlValue, object[] defaultValues, object resolveValue )
		{
            object styleValue = this.GetProperty( propertyName );

			return CachePropertyValue( styleValue, controlValue, defaultValues, resolveValue, propertyIndex );
		}

public object CachePropertyValue( object styleValue, object controlValue, 
			object defaultValue, object resolveValue, int propertyIndex )
		{
			return this.CachePropertyValue( styleValue, controlValue, new object[] { defaultValue }, resolveValue, propertyIndex );
		}

public object CachePropertyValue( object styleValue, object controlValue, object[] defaultValues, 
			object resolveValue, int propertyIndex )
		{
			object newValue;
			switch ( this.ResolutionOrder )
			{
				case ResolutionOrder.ControlThenApplication:
                    newValue = StylePropertyCache.IsValueDefault(defaultValues, controlValue) ? styleValue : controlValue;
					break;
				default:
				case ResolutionOrder.Default:
				case ResolutionOrder.ApplicationThenControl:
                    newValue = StylePropertyCache.IsValueDefault(defaultValues, styleValue) ? controlValue : styleValue;
					break;
				case ResolutionOrder.ApplicationOnly:
					newValue = styleValue;
					break;
				case ResolutionOrder.ControlOnly:
					newValue = controlValue;
					break;
				case ResolutionOrder.None:
					newValue = null;
					break;
			}
            if( StylePropertyCache.IsValueDefault(defaultValues, newValue) )
                newValue    = resolveValue;
            this.propertyCache.CachePropertyValue(propertyIndex, newValue);

            return newValue;
        }
		#endregion //CachePropertyValue

		#endregion //Common

	}
	#endregion //ComponentRole
}
