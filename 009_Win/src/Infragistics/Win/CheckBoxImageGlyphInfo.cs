using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.Serialization;
using Infragistics.Shared;

namespace Infragistics.Win
{
    /// <summary>
	/// Encapsulates a set of images that are used to render a check box.
	/// </summary>
    /// <remarks>
    /// <para class="body">
    /// This class inherits from <see cref="ImageGlyphInfo"/> and represents a set of images that are 
    /// used to render a check box.
    /// </para>
    /// <para class="body">
    /// These images are stored in a 2-dimensional matrix. Each row represents a given control state; 
    /// for example, mouse over, mouse pressed or disabled. Each column represents a specific checkstate, 
    /// for example, checked, unchecked or indeterminate.
    /// </para>
    /// <para class="body">
    /// The images returned by the <b>GetImage</b> method specify which column to return so that 
    /// you can specify the state of the check box to get the image for. Various properties that 
    /// return particular images are also supplied as a convenience.
    /// </para>
    /// <para class="body">
    /// An instance of this class can be specified as the default check box image set by assigning 
    /// it to the static <see cref="UltraCheckEditor.DefaultImageInfo"/> property. All instances of 
    /// <see cref="UltraCheckEditor"/> use this default image unless a specific image is assigned 
    /// to their <see cref="UltraCheckEditor.ImageInfo"/> property.
    /// </para>
    /// </remarks>
    /// <seealso cref="UltraCheckEditor.ImageInfo"/>
    /// <seealso cref="UltraCheckEditor.DefaultImageInfo"/>
    /// <seealso cref="ImageGlyphInfo"/>
	[Serializable]
	public class CheckBoxImageGlyphInfo : ImageGlyphInfo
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
        /// <item>Disabled unchecked</item>
        /// <item>Disabled checked</item>
        /// <item>Disabled indeterminate</item>
        /// <item>Normal unchecked</item>
        /// <item>Normal checked</item>
        /// <item>Normal indeterminate</item>
        /// <item>Mouse over unchecked</item>
        /// <item>Mouse over checked</item>
        /// <item>Mouse over indeterminate</item>
        /// <item>Mouse pressed unchecked</item>
        /// <item>Mouse pressed checked</item>
        /// <item>Mouse pressed indeterminate</item>
        /// <item>Mouse pressed and over unchecked</item>
        /// <item>Mouse pressed and over checked</item>
        /// <item>Mouse pressed and over indeterminate</item>
        /// </list>
        /// <para class="body">
        /// Note: A null can be passed in for any image, in which case an empty image will be used.
        /// </para>
        /// <para class="body">
        /// When you create an instance of this class and assign it to the <see cref="UltraCheckEditor.ImageInfo"/> 
        /// property of a checkeditor, the appearance or state that is used to determine which image 
        /// to use from this instance (by invoking <see cref="CheckBoxImageGlyphInfo.GetImage"/>) will 
        /// be determined by the <see cref="UltraCheckEditor.CheckedState"/> of that instance of checkeditor 
        /// plus the state of that checkbox, which is one of:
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
		/// <param name="disabledUnchecked">Image to use when the instance of the control or the application is disabled and check state is unchecked.</param>
		/// <param name="disabledChecked">Image to use when the instance of the control or the application is disabled and check state is checked.</param>
		/// <param name="disabledIndeterminate">Image to use when the instance of the control or the application is disabled and check state is indeterminate.</param>
		/// <param name="normalUnchecked">Image to use when the control has no special state and check state is unchecked.</param>
		/// <param name="normalChecked">Image to use when the control has no special state and check state is checked.</param>
		/// <param name="normalIndeterminate">Image to use when the control has no special state and check state is indeterminate.</param>
		/// <param name="mouseOverUnchecked">Image to use when the mouse is over the instance of the control and check state is unchecked.</param>
		/// <param name="mouseOverChecked">Image to use when the mouse is over the instance of the control and check state is checked.</param>
		/// <param name="mouseOverIndeterminate">Image to use when the mouse is over the instance of the control and check state is indeterminate.</param>
		/// <param name="mouseDownUnchecked">Image to use when the mouse button is pressed over the instance of the control and check state is unchecked.</param>
		/// <param name="mouseDownChecked">Image to use when the mouse button is pressed over the instance of the control and check state is checked.</param>
		/// <param name="mouseDownIndeterminate">Image to use when the mouse button is pressed over the instance of the control and check state is indeterminate.</param>
		/// <param name="mouseDownAndOverUnchecked">Image to use when the mouse button is pressed and cursor is over the instance of the control and check state is unchecked.</param>
		/// <param name="mouseDownAndOverChecked">Image to use when the mouse button is pressed and cursor is over the instance of the control and check state is checked.</param>
		/// <param name="mouseDownAndOverIndeterminate">Image to use when the mouse button is pressed and cursor is over the instance of the control and check state is indeterminate.</param>
		public CheckBoxImageGlyphInfo(
			Size glyphSize, 
			Image disabledUnchecked, 
			Image disabledChecked, 
			Image disabledIndeterminate, 
			Image normalUnchecked, 
			Image normalChecked, 
			Image normalIndeterminate, 
			Image mouseOverUnchecked, 
			Image mouseOverChecked, 
			Image mouseOverIndeterminate, 
			Image mouseDownUnchecked, 
			Image mouseDownChecked,
			Image mouseDownIndeterminate,
			Image mouseDownAndOverUnchecked, 
			Image mouseDownAndOverChecked, 
			Image mouseDownAndOverIndeterminate)
			: base(
			GlyphType.CheckBox, 
			glyphSize,			
			CheckBoxImageGlyphInfo.CombineGlyphImages(				
				glyphSize, 
			    GlyphType.CheckBox, 
				disabledUnchecked, 
				disabledChecked, 
				disabledIndeterminate, 
				normalUnchecked, 
				normalChecked, 
				normalIndeterminate, 
				mouseOverUnchecked, 
				mouseOverChecked, 
				mouseOverIndeterminate, 
				mouseDownUnchecked, 
				mouseDownChecked,
				mouseDownIndeterminate,
				mouseDownAndOverUnchecked, 
				mouseDownAndOverChecked,
				mouseDownAndOverIndeterminate),
			SR.GetString("CheckBoxImageGlyphInfo_Default_Description"))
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
        /// <item>Disabled unchecked</item>
        /// <item>Disabled checked</item>
        /// <item>Disabled indeterminate</item>
        /// <item>Normal unchecked</item>
        /// <item>Normal checked</item>
        /// <item>Normal indeterminate</item>
        /// <item>Mouse over unchecked</item>
        /// <item>Mouse over checked</item>
        /// <item>Mouse over indeterminate</item>
        /// <item>Mouse pressed unchecked</item>
        /// <item>Mouse pressed checked</item>
        /// <item>Mouse pressed indeterminate</item>
        /// <item>Mouse pressed and over unchecked</item>
        /// <item>Mouse pressed and over checked</item>
        /// <item>Mouse pressed and over indeterminate</item>
        /// </list>
        /// <para class="body">
        /// Note: A null can be passed in for any image, in which case an empty image will be used.
        /// </para>
        /// <para class="body">
        /// When you create an instance of this class and assign it to the <see cref="UltraCheckEditor.ImageInfo"/> 
        /// property of a checkeditor, the appearance or state that is used to determine which image 
        /// to use from this instance (by invoking <see cref="CheckBoxImageGlyphInfo.GetImage"/>) will 
        /// be determined by the <see cref="UltraCheckEditor.CheckedState"/> of that instance of checkeditor 
        /// plus the state of that checkbox, which is one of:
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
		/// <param name="disabledUnchecked">Image to use when the instance of the control or the application is disabled and check state is unchecked.</param>
		/// <param name="disabledChecked">Image to use when the instance of the control or the application is disabled and check state is checked.</param>
		/// <param name="disabledIndeterminate">Image to use when the instance of the control or the application is disabled and check state is indeterminate.</param>
		/// <param name="normalUnchecked">Image to use when the control has no special state and check state is unchecked.</param>
		/// <param name="normalChecked">Image to use when the control has no special state and check state is checked.</param>
		/// <param name="normalIndeterminate">Image to use when the control has no special state and check state is indeterminate.</param>
		/// <param name="mouseOverUnchecked">Image to use when the mouse is over the instance of the control and check state is unchecked.</param>
		/// <param name="mouseOverChecked">Image to use when the mouse is over the instance of the control and check state is checked.</param>
		/// <param name="mouseOverIndeterminate">Image to use when the mouse is over the instance of the control and check state is indeterminate.</param>
		/// <param name="mouseDownUnchecked">Image to use when the mouse button is pressed over the instance of the control and check state is unchecked.</param>
		/// <param name="mouseDownChecked">Image to use when the mouse button is pressed over the instance of the control and check state is checked.</param>
		/// <param name="mouseDownIndeterminate">Image to use when the mouse button is pressed over the instance of the control and check state is indeterminate.</param>
		/// <param name="mouseDownAndOverUnchecked">Image to use when the mouse button is pressed and cursor is over the instance of the control and check state is unchecked.</param>
		/// <param name="mouseDownAndOverChecked">Image to use when the mouse button is pressed and cursor is over the instance of the control and check state is checked.</param>
		/// <param name="mouseDownAndOverIndeterminate">Image to use when the mouse button is pressed and cursor is over the instance of the control and check state is indeterminate.</param>
		/// <param name="description">The description for this set of checkbox images. This value will be displayed in the background image dialog's available images list.</param>
		public CheckBoxImageGlyphInfo(
			Size glyphSize, 
			Image disabledUnchecked, 
			Image disabledChecked, 
			Image disabledIndeterminate, 
			Image normalUnchecked, 
			Image normalChecked, 
			Image normalIndeterminate, 
			Image mouseOverUnchecked, 
			Image mouseOverChecked, 
			Image mouseOverIndeterminate, 
			Image mouseDownUnchecked, 
			Image mouseDownChecked,
			Image mouseDownIndeterminate,
			Image mouseDownAndOverUnchecked, 
			Image mouseDownAndOverChecked,
			Image mouseDownAndOverIndeterminate,
			string description)
			: base(
			GlyphType.CheckBox, 
			glyphSize,
			CheckBoxImageGlyphInfo.CombineGlyphImages(				
				glyphSize, 
				GlyphType.CheckBox, 
				disabledUnchecked, 
				disabledChecked, 
				disabledIndeterminate, 
				normalUnchecked, 
				normalChecked, 
				normalIndeterminate, 
				mouseOverUnchecked, 
				mouseOverChecked, 
				mouseOverIndeterminate, 
				mouseDownUnchecked, 
				mouseDownChecked,
				mouseDownIndeterminate,
				mouseDownAndOverUnchecked, 
				mouseDownAndOverChecked,
				mouseDownAndOverIndeterminate),
			description)
		{
		}

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="combinedGlyphImage">The image to use as the glyph source for this set of checkbox images; used as the <see cref="GlyphSourceImage"/> for the checkbox. This combined image is the layout of the combined image is one image per row using the following ordering of elements:
        /// <list type="bullet">
        /// <item>Disabled unchecked</item>
        /// <item>Disabled checked</item>
        /// <item>Disabled indeterminate</item>
        /// <item>Normal unchecked</item>
        /// <item>Normal checked</item>
        /// <item>Normal indeterminate</item>
        /// <item>Mouse over unchecked</item>
        /// <item>Mouse over checked</item>
        /// <item>Mouse over indeterminate</item>
        /// <item>Mouse pressed unchecked</item>
        /// <item>Mouse pressed checked</item>
        /// <item>Mouse pressed indeterminate</item>
        /// <item>Mouse pressed and over unchecked</item>
        /// <item>Mouse pressed and over checked</item>
        /// <item>Mouse pressed and over indeterminate</item>
        /// </list>
        /// </param>
		/// <param name="description">The description for this set of checkbox images. This value will be displayed in the background image dialog's available images list.</param>
		public CheckBoxImageGlyphInfo(
			Bitmap combinedGlyphImage,
			string description)
			: base(
			GlyphType.CheckBox, 
			ImageGlyphInfo.CalculateGlyphSizeFromCombinedGlyphImage(GlyphType.CheckBox, combinedGlyphImage),
			combinedGlyphImage,
			description)
		{
		}

		#endregion // PUBLIC CONSTRUCTORS

		#region PROTECTED CONSTRUCTORS (SERIALIZATION SUPPORT)

		/// <summary>
        /// Initializes a new instance of the <see cref="CheckBoxImageGlyphInfo"/> class with serialized data.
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
		protected CheckBoxImageGlyphInfo(SerializationInfo info, StreamingContext context) : base(info,context)
		{
            SerializationInfoEnumerator objects = info.GetEnumerator();
            while (objects.MoveNext())
            {
                SerializationEntry e = objects.Current;

                switch (e.Name)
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
			Image disabledIndeterminate, 
			Image normalUnchecked, 
			Image normalChecked, 
			Image normalIndeterminate, 
			Image mouseOverUnchecked, 
			Image mouseOverChecked, 
			Image mouseOverIndeterminate, 
			Image mouseDownUnchecked, 
			Image mouseDownChecked,
			Image mouseDownIndeterminate,
			Image mouseDownAndOverUnchecked, 
			Image mouseDownAndOverChecked,
			Image mouseDownAndOverIndeterminate)
		{
			const int NumRows = 5;
			const int NumCols = 3;

			Image[,] imagesArray = new Image[NumCols, NumRows];
            imagesArray[0, 0] = disabledUnchecked;
            imagesArray[1, 0] = disabledChecked;
            imagesArray[2, 0] = disabledIndeterminate;
            imagesArray[0, 1] = normalUnchecked;
            imagesArray[1, 1] = normalChecked;
            imagesArray[2, 1] = normalIndeterminate;
            imagesArray[0, 2] = mouseOverUnchecked;    
            imagesArray[1, 2] = mouseOverChecked;
            imagesArray[2, 2] = mouseOverIndeterminate;
            imagesArray[0, 3] = mouseDownUnchecked;    
            imagesArray[1, 3] = mouseDownChecked;
            imagesArray[2, 3] = mouseDownIndeterminate;
            imagesArray[0, 4] = mouseDownAndOverUnchecked; 
            imagesArray[1, 4] = mouseDownAndOverChecked;
            imagesArray[2, 4] = mouseDownAndOverIndeterminate;

			return ImageGlyphInfo.CombineGlyphImages(glyphSize, glyphType, imagesArray);
		}

		#endregion // PRIVATE METHODS

		#region PUBLIC PROPERTIES
		/// <summary>
		/// Gets an image that represents the images for 'Checked' that are available. Equates to passing in 
		/// CheckState.Checked + MouseState.Disabled for the GetImage method. This image may be null
		/// </summary>
        /// <seealso cref="GetGlyphImage"/>
		public Bitmap CheckedDisabled
		{
			get
			{
                return this.GetGlyphImage(UIElementButtonState.Inactive | UIElementButtonState.StateButtonDown);
			}
		}

		/// <summary>
		/// Gets an image that represents the images for 'Checked / MouseState.Normal' that are available. Equates to passing in 
		/// CheckState.Checked + MouseState.Normal for the GetImage method. This image may be null.
		/// </summary>
        /// <seealso cref="GetGlyphImage"/>
		public Bitmap CheckedNormal
		{
			get
			{
                return this.GetGlyphImage(UIElementButtonState.StateButtonDown);
			}
		}

		/// <summary>
		/// Gets an image that represents the images for 'Checked / MouseState.MouseOver' that are available. Equates to passing in 
		/// CheckState.Checked + MouseState.MouseOver for the GetImage method. This image may be null
		/// </summary>
        /// <seealso cref="GetGlyphImage"/>
		public Bitmap CheckedMouseOver
		{
			get
			{
                return this.GetGlyphImage(UIElementButtonState.MouseOver | UIElementButtonState.StateButtonDown);
			}
		}

		/// <summary>
		/// Gets an image that represents the images for 'Checked / MouseState.MouseDown' that are available. Equates to passing in 
		/// CheckState.Checked + MouseState.MouseDown for the GetImage method. This image may be null
		/// </summary>
        /// <seealso cref="GetGlyphImage"/>
		public Bitmap CheckedPressed
		{
			get
			{
                return this.GetGlyphImage(UIElementButtonState.MouseDown | UIElementButtonState.StateButtonDown);
			}
		}

		/// <summary>
		/// Gets an image that represents the images for 'Checked / MouseState.MouseDownAndOver' that are available. Equates to passing in 
        /// CheckState.Checked + MouseState.MouseDownAndOver for the GetImage method. This image may be null.
		/// </summary>
        /// <seealso cref="GetGlyphImage"/>
		public Bitmap CheckedPressedAndOver
		{
			get
			{
                return this.GetGlyphImage(UIElementButtonState.MouseDown | UIElementButtonState.MouseOver | UIElementButtonState.StateButtonDown);
			}
		}

		/// <summary>
		/// Gets an image that represents the images for 'Unchecked / MouseState.Disabled' that are available. Equates to passing in 
		/// CheckState.Unchecked + MouseState.Disabled for the GetImage method. This image may be null
		/// </summary>
        /// <seealso cref="GetGlyphImage"/>
		public Bitmap UncheckedDisabled
		{
			get
			{
				return this.GetGlyphImage(UIElementButtonState.Inactive);
			}
		}

		/// <summary>
        /// Gets an image that represents the images for 'Unchecked / MouseState.Normal' that are available. Equates to passing in 
		/// CheckState.Unchecked + MouseState.Normal for the GetImage method. This image may be null
		/// </summary>
        /// <seealso cref="GetGlyphImage"/>
        public Bitmap UncheckedNormal
		{
			get
			{
                return this.GetGlyphImage(default(UIElementButtonState));
			}
		}

		/// <summary>
		/// Gets an image that represents the images for 'Unchecked / MouseState.MouseOver' that are available. Equates to passing in 
		/// CheckState.Unchecked + MouseState.MouseOver for the GetImage method. This image may be null
		/// </summary>
        /// <seealso cref="GetGlyphImage"/>
		public Bitmap UncheckedMouseOver
		{
			get
			{
				return this.GetGlyphImage(UIElementButtonState.MouseOver);
			}
		}

		/// <summary>
		/// Gets an image that represents the images for 'Unchecked / MouseState.MouseDown' that are available. Equates to passing in 
		/// CheckState.Unchecked + MouseState.MouseDown for the GetImage method. This image may be null
		/// </summary>
        /// <seealso cref="GetGlyphImage"/>
		public Bitmap UncheckedPressed
		{
			get
			{
				return this.GetGlyphImage(UIElementButtonState.MouseDown);
			}
		}

		/// <summary>
		/// Gets an image that represents the images for 'Unchecked / MouseState.MouseDownAndOver' that are available. Equates to passing in 
        /// CheckState.Unchecked + MouseState.MouseDownAndOver for the GetImage method. This image may be null.
		/// </summary>
        /// <seealso cref="GetGlyphImage"/>
		public Bitmap UncheckedPressedAndOver
		{
			get
			{
				return this.GetGlyphImage(UIElementButtonState.MouseDownAndOver);
			}
		}

		/// <summary>
		/// Gets an image that represents the images for 'Indeterminate / MouseState.Disabled' that are available. Equates to passing in 
		/// CheckState.Indeterminate + MouseState.Disabled for the GetImage method. This image may be null
		/// </summary>
        /// <seealso cref="GetGlyphImage"/>
		public Bitmap IndeterminateDisabled
		{
			get
			{
                return this.GetGlyphImage(UIElementButtonState.Inactive | UIElementButtonState.Indeterminate);
			}
		}

		/// <summary>
        /// Gets an image that represents the images for 'Indeterminate / MouseState.Normal' that are available. Equates to passing in 
		/// CheckState.Indeterminate + MouseState.Normal for the GetImage method. This image may be null
		/// </summary>
        /// <seealso cref="GetGlyphImage"/>
		public Bitmap IndeterminateNormal
		{
			get
			{
                return this.GetGlyphImage(UIElementButtonState.Indeterminate);
			}
		}

		/// <summary>
		/// Gets an image that represents the images for 'Indeterminate / MouseState.MouseOver' that are available. Equates to passing in 
		/// CheckState.Indeterminate + MouseState.MouseOver for the GetImage method. This image may be null
		/// </summary>
        /// <seealso cref="GetGlyphImage"/>
		public Bitmap IndeterminateMouseOver
		{
			get
			{
                return this.GetGlyphImage(UIElementButtonState.MouseOver | UIElementButtonState.Indeterminate);
			}
		}

		/// <summary>
		/// Gets an image that represents the images for 'Indeterminate / MouseState.MouseDown' that are available. Equates to passing in 
		/// CheckState.Indeterminate + MouseState.MouseDown for the GetImage method. This image may be null
		/// </summary>
        /// <seealso cref="GetGlyphImage"/>
		public Bitmap IndeterminatePressed
		{
			get
			{
                return this.GetGlyphImage(UIElementButtonState.MouseDown | UIElementButtonState.Indeterminate);
			}
		}

		/// <summary>
		/// Gets an image that represents the images for 'Indeterminate / MouseState.MouseDownAndOver' that are available. Equates to passing in 
		/// CheckState.Indeterminate + MouseState.MouseDownAndOver for the GetImage method. This image may be null
		/// </summary>
        /// <seealso cref="GetGlyphImage"/>
		public Bitmap IndeterminatePressedAndOver
		{
			get
			{
                return this.GetGlyphImage(UIElementButtonState.MouseDown | UIElementButtonState.MouseOver | UIElementButtonState.Indeterminate);
			}
		}
		#endregion // PUBLIC PROPERTIES
	}
}
