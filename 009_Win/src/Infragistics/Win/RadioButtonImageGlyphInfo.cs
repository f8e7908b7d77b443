using System;
using System.Runtime.Serialization;
using System.Drawing;
using System.ComponentModel;
using Infragistics.Shared;

namespace Infragistics.Win
{
    /// <summary>
	/// Encapsulates a set of images that are used to render a radio button.
	/// </summary>
    /// <remarks>
    /// <para class="body">
    /// This class inherits from <see cref="ImageGlyphInfo"/> and represents a set of images that are 
    /// used to render a radio button.
    /// </para>
    /// <para class="body">
    /// These images are stored in a 2-dimensional matrix. Each row represents a given control state; 
    /// for example, mouse over, mouse pressed or disabled. Each column represents a specific selected 
    /// state, for example, selected and not selected.
    /// </para>
    /// <para class="body">
    /// The images returned by the <b>GetImage</b>
    /// method specify which column to return so that you can specify the state of the radiobutton 
    /// to get the image for. Various properties that return particular images are also supplied as a
    /// convenience.
    /// </para>
    /// <para class="body">
    /// An instance of this class can be specified as the default radio button image set by assigning 
    /// it to the static <see cref="UltraOptionSet.DefaultImageInfo"/> property. All instances of 
    /// <see cref="UltraOptionSet"/> use this default image unless a specific image is assigned 
    /// to their <see cref="UltraOptionSet.ImageInfo"/> property.
    /// </para>
    /// </remarks>
    /// <seealso cref="UltraOptionSet.ImageInfo"/>
    /// <seealso cref="UltraOptionSet.DefaultImageInfo"/>
    /// <seealso cref="ImageGlyphInfo"/>
    [Serializable]
	public class RadioButtonImageGlyphInfo : ImageGlyphInfo
	{
		#region PUBLIC CONSTRUCTORS

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// This creates an instance of this class and assigns the images that will be used to create 
        /// the "source" image that will be used to extract glyphs from. This source image is created 
        /// by combining the images that were passed into this constructor. The layout of the combined 
        /// image is one image per row using the following ordering of elements:
		/// </para>
        /// <list type="bullet">
        /// <item>Disabled unselected</item>
        /// <item>Disabled selected</item>
        /// <item>Normal unselected</item>
        /// <item>Normal selected</item>
        /// <item>Mouse over unselected</item>
        /// <item>Mouse over selected</item>
        /// <item>Mouse pressed unselected</item>
        /// <item>Mouse pressed selected</item>
        /// <item>Mouse pressed and over unselected</item>
        /// <item>Mouse pressed and over selected</item>
        /// </list>
        /// <para class="body">
        /// Note: A null can be passed in for any image, in which case an empty image will be used.
        /// </para>
        /// <para class="body">
        /// When you create an instance of this class and assign it to the <see cref="UltraOptionSet.ImageInfo"/> 
        /// property of an option set, the appearance or state that is used to determine which 
        /// image to use from this instance (by invoking <see cref="RadioButtonImageGlyphInfo.GetImage"/>) will 
        /// be determined by the <see cref="UltraOptionSet.CheckedIndex"/> plus the state of that 
        /// radiobutton, which is one of:
		/// </para>
        /// <list type="bullet">
        /// <item>Normal</item>
        /// <item>MouseOver</item>
        /// <item>Disabled</item>
        /// <item>MouseDown</item>
        /// <item>MouseDownAndOver</item>
        /// </list>
        /// </remarks>
		/// <param name="glyphSize">The size (width and height) we want each component image to be. Individual images are sized and positioned (without scaling). If an image is already the right size, no changes will be made.</param>
		/// <param name="disabledUnchecked">Image to use when the instance of the control or the application is disabled and the radiobutton is unselected.</param>
		/// <param name="disabledChecked">Image to use when the instance of the control or the application is disabled and the radiobutton is selected.</param>
		/// <param name="normalUnchecked">Image to use when the control has no special state and the radiobutton is unselected.</param>
		/// <param name="normalChecked">Image to use when the control has no special state and the radiobutton is selected.</param>
		/// <param name="mouseOverUnchecked">Image to use when the mouse is over the instance of the control and the radiobutton is unselected.</param>
		/// <param name="mouseOverChecked">Image to use when the mouse is over the instance of the control and the radiobutton is selected.</param>
		/// <param name="mouseDownUnchecked">Image to use when the mouse button is pressed over the instance of the control and the radiobutton is unselected.</param>
		/// <param name="mouseDownChecked">Image to use when the mouse button is pressed over the instance of the control and the radiobutton is selected.</param>
		/// <param name="mouseDownAndOverUnchecked">Image to use when the mouse button is pressed and cursor is over the instance of the control and the radiobutton is unselected.</param>
		/// <param name="mouseDownAndOverChecked">Image to use when the mouse button is pressed and cursor is over the instance of the control and the radiobutton is selected.</param>
		public RadioButtonImageGlyphInfo(
			Size glyphSize, 
			Image disabledUnchecked, 
			Image disabledChecked, 
			Image normalUnchecked, 
			Image normalChecked, 
			Image mouseOverUnchecked, 
			Image mouseOverChecked,
			Image mouseDownUnchecked, 
			Image mouseDownChecked,
			Image mouseDownAndOverUnchecked, 
			Image mouseDownAndOverChecked)
			: base(
			GlyphType.RadioButton, 
			glyphSize,
			RadioButtonImageGlyphInfo.CombineGlyphImages(
				glyphSize, 
				GlyphType.RadioButton, 
				disabledUnchecked, 
				disabledChecked, 
				normalUnchecked, 
				normalChecked, 
				mouseOverUnchecked, 
				mouseOverChecked,
				mouseDownUnchecked, 
				mouseDownChecked,
				mouseDownAndOverUnchecked, 
				mouseDownAndOverChecked),
				SR.GetString("RadioButtonImageGlyphInfo_Default_Description"))
		{
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// This creates an instance of this class and assigns the images that will be used to create 
        /// the "source" image that will be used to extract glyphs from. This source image is created 
        /// by combining the images that were passed into this constructor. The layout of the combined 
        /// image is one image per row using the following ordering of elements:
		/// </para>
        /// <list type="bullet">
        /// <item>Disabled unselected</item>
        /// <item>Disabled selected</item>
        /// <item>Normal unselected</item>
        /// <item>Normal selected</item>
        /// <item>Mouse over unselected</item>
        /// <item>Mouse over selected</item>
        /// <item>Mouse pressed unselected</item>
        /// <item>Mouse pressed selected</item>
        /// <item>Mouse pressed and over unselected</item>
        /// <item>Mouse pressed and over selected</item>
        /// </list>
        /// <para class="body">
        /// Note: A null can be passed in for any image, in which case an empty image will be used.
        /// </para>
        /// <para class="body">
        /// When you create an instance of this class and assign it to the <see cref="UltraOptionSet.ImageInfo"/> 
        /// property of an option set, the appearance or state that is used to determine which 
        /// image to use from this instance (by invoking <see cref="RadioButtonImageGlyphInfo.GetImage"/>) will 
        /// be determined by the <see cref="UltraOptionSet.CheckedIndex"/> plus the state of that 
        /// radiobutton, which is one of:
		/// </para>
        /// <list type="bullet">
        /// <item>Normal</item>
        /// <item>MouseOver</item>
        /// <item>Disabled</item>
        /// <item>MouseDown</item>
        /// <item>MouseDownAndOver</item>
        /// </list>
        /// </remarks>
		/// <param name="glyphSize">The size (width and height) we want each component image to be. Individual images are sized and positioned (without scaling). If an image is already the right size, no changes will be made.</param>
		/// <param name="disabledUnchecked">Image to use when the instance of the control or the application is disabled and the radiobutton is unselected.</param>
		/// <param name="disabledChecked">Image to use when the instance of the control or the application is disabled and the radiobutton is selected.</param>
		/// <param name="normalUnchecked">Image to use when the control has no special state and the radiobutton is unselected.</param>
		/// <param name="normalChecked">Image to use when the control has no special state and the radiobutton is selected.</param>
		/// <param name="mouseOverUnchecked">Image to use when the mouse is over the instance of the control and the radiobutton is unselected.</param>
		/// <param name="mouseOverChecked">Image to use when the mouse is over the instance of the control and the radiobutton is selected.</param>
		/// <param name="mouseDownUnchecked">Image to use when the mouse button is pressed over the instance of the control and the radiobutton is unselected.</param>
		/// <param name="mouseDownChecked">Image to use when the mouse button is pressed over the instance of the control and the radiobutton is selected.</param>
		/// <param name="mouseDownAndOverUnchecked">Image to use when the mouse button is pressed and cursor is over the instance of the control and the radiobutton is unselected.</param>
		/// <param name="mouseDownAndOverChecked">Image to use when the mouse button is pressed and cursor is over the instance of the control and the radiobutton is selected.</param>
		/// <param name="description">The description for this set of radiobutton images. This value will be displayed in the background image dialog's available images list.</param>
		public RadioButtonImageGlyphInfo(
			Size glyphSize, 
			Image disabledUnchecked, 
			Image disabledChecked, 
			Image normalUnchecked, 
			Image normalChecked, 
			Image mouseOverUnchecked, 
			Image mouseOverChecked,
			Image mouseDownUnchecked, 
			Image mouseDownChecked,
			Image mouseDownAndOverUnchecked, 
			Image mouseDownAndOverChecked,
			string description)
			: base(
			GlyphType.RadioButton, 
			glyphSize, 
			RadioButtonImageGlyphInfo.CombineGlyphImages(
				glyphSize, 
				GlyphType.RadioButton, 
				disabledUnchecked, 
				disabledChecked, 
				normalUnchecked, 
				normalChecked, 
				mouseOverUnchecked, 
				mouseOverChecked,
				mouseDownUnchecked, 
				mouseDownChecked,
				mouseDownAndOverUnchecked, 
				mouseDownAndOverChecked),
				description)
		{
		}

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="combinedGlyphImage">The image to use as the glyph source for this set of radiobutton images; used as the <see cref="GlyphSourceImage"/> for the radiobutton. This combined image is the layout of the combined image is one image per row using the following ordering of elements:
        /// <list type="bullet">
        /// <item>Disabled unselected</item>
        /// <item>Disabled selected</item>
        /// <item>Normal unselected</item>
        /// <item>Normal selected</item>
        /// <item>Mouse over unselected</item>
        /// <item>Mouse over selected</item>
        /// <item>Mouse pressed unselected</item>
        /// <item>Mouse pressed selected</item>
        /// <item>Mouse pressed and over unselected</item>
        /// <item>Mouse pressed and over selected</item>
        /// </list>
        /// </param>
		/// <param name="description">The description for this set of radiobutton images. This value will be displayed in the background image dialog's available images list.</param>
		public RadioButtonImageGlyphInfo(
			Bitmap combinedGlyphImage,
			string description)
			: base(
			GlyphType.RadioButton, 
			ImageGlyphInfo.CalculateGlyphSizeFromCombinedGlyphImage(GlyphType.RadioButton, combinedGlyphImage),
			combinedGlyphImage,
			description)
		{
		}
		#endregion // PUBLIC CONSTRUCTORS

		#region PROTECTED CONSTRUCTORS (SERIALIZATION SUPPORT)

		/// <summary>
        /// Initializes a new instance of the <see cref="RadioButtonImageGlyphInfo"/> class with serialized data.
        /// </summary>
        /// <remarks>
        /// <para class="body">
        /// This method is called during serialization to reconstitute an object of this type which has 
        /// previously been serialized.
        /// </para>
        /// </remarks>
        /// <param name="info">The serialization info to use when reconstituting the serialized object.</param>
        /// <param name="context">The streaming context to use when reconstituting the serialized object</param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected RadioButtonImageGlyphInfo(SerializationInfo info, StreamingContext context) : base(info,context)
		{
			// get the enumerator
			SerializationInfoEnumerator objects = info.GetEnumerator();

			// iterate the enumerator and populate the collection
			while ( objects.MoveNext() )
			{
				SerializationEntry entry = objects.Current;

				switch (entry.Name)
				{
					case "CombinedGlyphImage":
					case "GlyphType":
					case "GlyphSize":
					case "Description":
						break;
				}
			}
		}
		#endregion // PROTECTED CONSTRUCTORS (SERIALIZATION SUPPORT)

		#region PRIVATE METHODS

		private static Bitmap CombineGlyphImages(
			Size glyphSize, 
			GlyphType glyphType, 
			Image disabledUnchecked, 
			Image disabledChecked, 
			Image normalUnchecked, 
			Image normalChecked, 
			Image mouseOverUnchecked, 
			Image mouseOverChecked,
			Image mouseDownUnchecked, 
			Image mouseDownChecked,
			Image mouseDownAndOverUnchecked, 
			Image mouseDownAndOverChecked)
		{
            const int NumRows = 5;
			const int NumCols = 2;

			// Initialize with valid images for (disabledUnchecked, disabledChecked, normalUnchecked, normalChecked, mouseOverUnchecked, mouseOverChecked, mouseDownUnchecked, mouseDownChecked, mouseDownAndOverUnchecked, mouseDownAndOverChecked)
			Image[,] imagesArray = new Image[NumCols, NumRows];
            imagesArray[0, 0] = disabledUnchecked;
            imagesArray[1, 0] = disabledChecked;
            imagesArray[0, 1] = normalUnchecked;
            imagesArray[1, 1] = normalChecked;
			imagesArray[0, 2] = mouseOverUnchecked;    
            imagesArray[1, 2] = mouseOverChecked;
            imagesArray[0, 3] = mouseDownUnchecked;    
            imagesArray[1, 3] = mouseDownChecked;
            imagesArray[0, 4] = mouseDownAndOverUnchecked; 
            imagesArray[1, 4] = mouseDownAndOverChecked;
            
			return ImageGlyphInfo.CombineGlyphImages(glyphSize, glyphType, imagesArray);
		}

		#endregion // PRIVATE METHODS

		#region PUBLIC PROPERTIES

		/// <summary>
        /// Gets an image that represents the images for 'Selected / MouseState.Disabled' that are available. Equates to passing in 
		/// RadioButtonState.Checked + MouseState.Disabled for the GetImage method. This image may be null
		/// </summary>
		/// <seealso cref="ImageGlyphInfo.GetGlyphImage"/>
		public Bitmap SelectedDisabled
		{
			get
			{
                return this.GetGlyphImage(UIElementButtonState.Inactive | UIElementButtonState.StateButtonDown);
			}
		}

		/// <summary>
		/// Gets an image that represents the images for 'Selected / MouseState.Normal' that are available. Equates to passing in 
        /// RadioButtonState.Selected + MouseState.Normal for the GetImage method. This image may be null.
		/// </summary>
		/// <seealso cref="ImageGlyphInfo.GetGlyphImage"/>
		public Bitmap SelectedNormal
		{
			get
			{
                return this.GetGlyphImage(UIElementButtonState.StateButtonDown);
			}
		}

		/// <summary>
		/// Gets an image that represents the images for 'Selected / MouseState.MouseOver' that are available. Equates to passing in 
        /// RadioButtonState.Selected + MouseState.MouseOver for the GetImage method. This image may be null.
		/// </summary>
		/// <seealso cref="ImageGlyphInfo.GetGlyphImage"/>
		public Bitmap SelectedMouseOver
		{
			get
			{
                return this.GetGlyphImage(UIElementButtonState.MouseOver | UIElementButtonState.StateButtonDown);
			}
		}

		/// <summary>
        /// Gets an image that represents the images for 'Selected / MouseState.MouseDown' that are available. Equates to passing in 
        /// RadioButtonState.Selected + MouseState.MouseDown for the GetImage method. This image may be null.
		/// </summary>
		/// <seealso cref="ImageGlyphInfo.GetGlyphImage"/>
		public Bitmap SelectedPressed
		{
			get
			{
                return this.GetGlyphImage(UIElementButtonState.MouseDown | UIElementButtonState.StateButtonDown);
			}
		}

		/// <summary>
		/// Gets an image that represents the images for 'Selected / MouseState.MouseDownAndOver'
		/// that are available. Equates to passing in RadioButtonState.Selected + MouseState.MouseDownAndOver for the GetImage method. 
        /// This image may be null.
		/// </summary>
		/// <seealso cref="ImageGlyphInfo.GetGlyphImage"/>
		public Bitmap SelectedPressedAndOver
		{
			get
			{
                return this.GetGlyphImage(UIElementButtonState.MouseDown | UIElementButtonState.MouseOver | UIElementButtonState.StateButtonDown);
			}
		}

		/// <summary>
        /// Gets an image that represents the images for 'NotSelected / MouseState.Disabled' that are available. Equates to passing in 
		/// RadioButtonState.Normal + MouseState.Disabled for the GetImage method. This image may be null
		/// </summary>
		/// <seealso cref="ImageGlyphInfo.GetGlyphImage"/>
		public Bitmap NotSelectedDisabled
		{
			get
			{
				return this.GetGlyphImage(UIElementButtonState.Inactive);
			}
		}

		/// <summary>
		/// Gets an image that represents the images for 'NotSelected / MouseState.Normal' that are available. Equates to passing in 
        /// RadioButtonState.Normal + MouseState.Normal for the GetImage method. This image may be null.
		/// </summary>
		/// <seealso cref="ImageGlyphInfo.GetGlyphImage"/>
		public Bitmap NotSelectedNormal
		{
			get
			{
				return this.GetGlyphImage(default(UIElementButtonState));
			}
		}

		/// <summary>
		/// Gets an image that represents the images for 'NotSelected / MouseState.MouseOver' that are available. Equates to passing in 
		/// RadioButtonState.Normal + MouseState.MouseOver for the GetImage method. This image may be null
		/// </summary>
		/// <seealso cref="ImageGlyphInfo.GetGlyphImage"/>
		public Bitmap NotSelectedMouseOver
		{
			get
			{
				return this.GetGlyphImage(UIElementButtonState.MouseOver);
			}
		}

		/// <summary>
		/// Gets an image that represents the images for 'NotSelected / MouseState.MouseDown' that are available. Equates to passing in 
		/// RadioButtonState.Normal + MouseState.MouseDown for the GetImage method. This image may be null
		/// </summary>
		/// <seealso cref="ImageGlyphInfo.GetGlyphImage"/>
		public Bitmap NotSelectedPressed
		{
			get
			{
				return this.GetGlyphImage(UIElementButtonState.MouseDown);
			}
		}

		/// <summary>
		/// Gets an image that represents the images for 'NotSelected / MouseState.MouseDownAndOver' that are available. Equates to passing in 
		/// RadioButtonState.Normal + MouseState.MouseDownAndOver for the GetImage method. This image may be null
		/// </summary>
		/// <seealso cref="ImageGlyphInfo.GetGlyphImage"/>
		public Bitmap NotSelectedPressedAndOver
		{
			get
			{
				return this.GetGlyphImage(UIElementButtonState.MouseDownAndOver);
			}
		}
		#endregion // PUBLIC PROPERTIES
	}
}
