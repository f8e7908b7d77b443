using System;

using System.Drawing;
using System.Resources;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using System.Runtime.Serialization;
using System.ComponentModel;
using System.Reflection;
using System.ComponentModel.Design.Serialization;

namespace Infragistics.Win
{
    #region GlyphDrawingInfo
    /// <summary>
    /// A structure containing all the information necessary to draw a glyph.
    /// </summary>
    public struct GlyphDrawingInfo
    {
        private System.Drawing.Graphics graphics;
        private System.Drawing.Rectangle destRect;
        private UIElementButtonState uiElementButtonState;
        private short alphaLevel;
        private AlphaBlendMode alphaBlendMode;
        private ColorRenderMode colorRenderMode;
        private System.Drawing.Rectangle invalidRect;
        private bool flatMode;

        /// <summary>
        /// Creates a new instance of GlyphDrawingInfo.
        /// </summary>
        /// <param name="graphics">The Graphics object upon which the glyph will be drawn.</param>
        /// <param name="destRect">The display rectangle.</param>
        /// <param name="uiElementButtonState">The state of the button.</param>
        /// <param name="alphaLevel">The level of the transparency with which to render the button.</param>
        /// <param name="alphaBlendMode">The alpha-blend mode to use.</param>
        /// <param name="colorRenderMode">Defines the colors that are to be used to render UIElements that are embedded on this system.</param>
        /// <param name="invalidRect">The invalid area of the wigdet.</param>
        /// <param name="flatMode">Determines if the glyph should be drawn using flat mode.</param>
        public GlyphDrawingInfo(Graphics graphics, Rectangle destRect, UIElementButtonState uiElementButtonState, short alphaLevel,
            AlphaBlendMode alphaBlendMode, ColorRenderMode colorRenderMode, Rectangle invalidRect, bool flatMode)
        {
            this.graphics = graphics;
            this.destRect = destRect;
            this.uiElementButtonState = uiElementButtonState;
            this.alphaLevel = alphaLevel;
            this.alphaBlendMode = alphaBlendMode;
            this.colorRenderMode = colorRenderMode;
            this.invalidRect = invalidRect;
            this.flatMode = flatMode;
        }

        /// <summary>
        /// The Graphics object upon which the glyph will be drawn.</summary>
        public System.Drawing.Graphics Graphics { get { return this.graphics; } }

        /// <summary>
        /// The display rectangle.
        /// </summary>
        public System.Drawing.Rectangle DestRect { get { return this.destRect; } }

        /// <summary>
        /// The state of the button.
        /// </summary>
        public UIElementButtonState UIElementButtonState { get { return this.uiElementButtonState; } }

        /// <summary>
        /// The button state.
        /// </summary>
        public System.Windows.Forms.ButtonState ButtonState { get { return XPThemes.ButtonStateFromElementButtonState(this.UIElementButtonState, FlatMode); } }

        /// <summary>
        /// The level of the transparency with which the glyph is to be drawn.
        /// </summary>
        public short AlphaLevel { get { return this.alphaLevel; } }

        /// <summary>
        /// The alpha-blend mode.
        /// </summary>
        public AlphaBlendMode AlphaBlendMode { get { return this.alphaBlendMode; } }

        /// <summary>
        /// A value that specifies the colors that should be used when an UIElement is being
        /// rendered on a ColorControl and the UIElement uses color alpha-transparency.
        /// </summary>
        public ColorRenderMode ColorRenderMode { get { return this.colorRenderMode; } }

        /// <summary>
        /// The invalid area of the widget.
        /// </summary>
        public System.Drawing.Rectangle InvalidRect { get { return this.invalidRect; } }

        /// <summary>
        /// Indicates whether the glyph is drawn using flat 'browser' mode.
        /// </summary>
        public bool FlatMode { get { return this.flatMode; } }

    }
    #endregion // GlyphDrawingInfo

    #region GlyphInfoBase

    /// <summary>
    /// A base class containing information which describes a glyph.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(GlyphInfoBase.GlyphInfoTypeConverter))]		
	public abstract class GlyphInfoBase : IDisposable
	{
        /// <summary>
        /// Returns the default glyph size.
        /// </summary>
        public static readonly Size DefaultGlyphSize = new Size(13, 13);
        
        private Size _glyphSize;
        private GlyphType _glyphType;
        private string _description;

        /// <summary>
        /// Draws the glyph.
        /// </summary>
        /// <param name="glyphDrawingInfo">Contains all information necessary to draw the glyph.</param>
        public abstract void DrawGlyph(GlyphDrawingInfo glyphDrawingInfo);

        /// <summary>
        /// Initializes a new instance of <see cref="GlyphInfoBase"/>.
        /// </summary>
        /// <param name="glyphType">Describes the type of glyph to be created.</param>
        /// <param name="glyphSize">
        /// The size of the glyph. Specify this if you create your own ImageGlyphInfo. Specifying getInfoFromDisplayProperties will override this value. </param>
        /// <param name="description">An optional description that can be assigned to this instance. The default value is a <see langword="null"/> string.</param>
        public GlyphInfoBase(GlyphType glyphType, Size glyphSize,string description)
        {
            this._glyphType = glyphType;
            this._glyphSize = glyphSize;
            this._description = description;
        }

        #region Serialization

        /// <summary>
        /// Initializes a new instance of <see cref="GlyphInfoBase"/> 
        /// during deserialization.
        /// </summary>
        /// <param name="info"><see cref="SerializationInfo"/></param>
        /// <param name="context"><see cref="StreamingContext"/></param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected GlyphInfoBase( SerializationInfo info, StreamingContext context )
		{
			foreach ( SerializationEntry entry in info )
			{
				switch( entry.Name )
				{
					case "GlyphType":
                        this._glyphType = (GlyphType)Utils.DeserializeProperty( entry, typeof( GlyphType ), GlyphType.CheckBox );
						break;
					case "GlyphSize":
						this._glyphSize = (Size)Utils.DeserializeProperty( entry, typeof( Size ), GlyphInfoBase.DefaultGlyphSize );
						break;
					case "Description":
                        this._description = (string)Utils.DeserializeProperty(entry, typeof(string), string.Empty);
						break;
					case "CombinedGlyphImage":
						// Just ignore the image
						break;
				}
			}
		}
        #endregion Serialization

        #region Properties

        /// <summary>
        /// Returns the description. This string is only used for design-time purposes.
        /// </summary>
        public string Description { get { return this._description; } }

        /// <summary>
        /// Returns the size of the glyph.
        /// </summary>
        public virtual Size GlyphSize { get { return this._glyphSize; } }

        /// <summary>
        /// Returns the type of the glyph.
        /// </summary>
        public GlyphType GlyphType { get { return this._glyphType; } }

        #endregion // Properties

        #region Methods

        /// <summary>
        /// Draws the glyph.
        /// </summary>
        /// <param name="g">The graphics context.</param>
        /// <param name="destRect">The destination rectangle.</param>
        /// <param name="buttonState">The button state.</param>
        public void DrawGlyph(Graphics g, Rectangle destRect, UIElementButtonState buttonState)
        {
            this.DrawGlyph(g, destRect, buttonState, 255, ColorRenderMode.Color, destRect);
        }

        /// <summary>
        /// Draws the glyph.
        /// </summary>
        /// <param name="g">The graphics context.</param>
        /// <param name="destRect">The destination rectangle.</param>
        /// <param name="buttonState">The button state.</param>
        /// <param name="alphaLevel">The alpha level.</param>
        /// <param name="colorRenderMode">Defines the colors that are to be used to render UIElements that are embedded on this system.</param>
        /// <param name="invalidRect">The invalid rectangle.</param>
        public void DrawGlyph(System.Drawing.Graphics g, System.Drawing.Rectangle destRect, UIElementButtonState buttonState, short alphaLevel, ColorRenderMode colorRenderMode, System.Drawing.Rectangle invalidRect)
        {
            GlyphDrawingInfo glyphDrawingInfo = new GlyphDrawingInfo(g, destRect, buttonState, alphaLevel, AlphaBlendMode.Optimized, colorRenderMode, invalidRect, true);
            this.DrawGlyph(glyphDrawingInfo);
        }

        #endregion // Methods

        #region Type Converter

        /// <summary>
        /// This type converter is used to convert a glyph info object to an instance descriptor in managed code.
        /// </summary>
        public sealed class GlyphInfoTypeConverter : TypeConverter
        {
            #region CanConvertTo

            /// <summary>
            /// Returns whether this converter can convert an object to the specified type.
            /// </summary>
            /// <param name="context">The context.</param>
            /// <param name="destinationType">The destination type.</param>
            /// <returns><c>true</c> if the specified <see cref="Type"/> can be converted; otherwise, <c>false</c>.</returns>
            public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
            {
                if (destinationType == typeof(InstanceDescriptor))
                {
                    return true;
                }

                return base.CanConvertTo(context, destinationType);
            }

            #endregion // CanConvertTo

            #region ConvertTo

            /// <summary>
            /// Converts the given value object to the specified destination type.
            /// </summary>
            /// <param name="context">An <see cref="ITypeDescriptorContext"/> that provides a format context.</param>
            /// <param name="culture">The culture to use.</param>
            /// <param name="value">The value to convert.</param>
            /// <param name="destinationType">The destination type.</param>
            /// <returns>The converted value.</returns>
            public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
            {
                if (destinationType == null)
                    throw new System.ArgumentNullException("destinationType");

                if (destinationType == typeof(InstanceDescriptor) && value is GlyphInfoBase)
                {							
                    MemberInfo[] mis = null;

                    if (value == UIElementDrawParams.StandardCheckBoxGlyphInfo)
                        mis = typeof(UIElementDrawParams).GetMember("StandardCheckBoxGlyphInfo");
                    else if (value == UIElementDrawParams.StandardRadioButtonGlyphInfo)
                        mis = typeof(UIElementDrawParams).GetMember("StandardRadioButtonGlyphInfo");
                    else if (value == UIElementDrawParams.Office2007CheckBoxGlyphInfo)
                        mis = typeof(UIElementDrawParams).GetMember("Office2007CheckBoxGlyphInfo");
                    else if (value == UIElementDrawParams.Office2007RadioButtonGlyphInfo)
                        mis = typeof(UIElementDrawParams).GetMember("Office2007RadioButtonGlyphInfo");
                    else if (value == UIElementDrawParams.ScenicRibbonCheckBoxGlyphInfo)
                        mis = typeof(UIElementDrawParams).GetMember("ScenicRibbonCheckBoxGlyphInfo");
                    else if (value == UIElementDrawParams.ScenicRibbonRadioButtonGlyphInfo)
                        mis = typeof(UIElementDrawParams).GetMember("ScenicRibbonRadioButtonGlyphInfo");

                    MemberInfo mi;

                    if (mis != null && mis.Length > 0)
                    {
                        mi = mis[0];

                        return new InstanceDescriptor(mi, null, true);
                    }
                    else
                    {
                        ImageGlyphInfo imageGlyphInfo = value as ImageGlyphInfo;

                        if (imageGlyphInfo != null)
                        {
                            if (imageGlyphInfo is CheckBoxImageGlyphInfo
                                || imageGlyphInfo is RadioButtonImageGlyphInfo)
                            {
                                ConstructorInfo ci;
                                ci = imageGlyphInfo.GetType().GetConstructor(new Type[] { typeof(Bitmap), typeof(string) });
                                return new InstanceDescriptor(ci, new object[] { imageGlyphInfo.CombinedGlyphImage, imageGlyphInfo.Description }, true);
                            }
                            else
                            {
                                ConstructorInfo ci;
                                ci = typeof(ImageGlyphInfo).GetConstructor(new Type[] { typeof(GlyphType), typeof(Size), typeof(Bitmap), typeof(string) });

                                if (ci != null)
                                    return new InstanceDescriptor(ci, new object[] { imageGlyphInfo.GlyphType, imageGlyphInfo.GlyphSize, imageGlyphInfo.CombinedGlyphImage, imageGlyphInfo.Description }, true);
                            }
                        }
                    }
                }

                return base.ConvertTo(context, culture, value, destinationType);
            }

            #endregion // ConvertTo

        } // end of class GlyphInfoTypeConverter. 

        #endregion // Type Converter

        #region IDisposable Members

        /// <summary>
        /// Releases any unmanaged resources.
        /// </summary>
        public virtual void Dispose()
        {
        }

        void IDisposable.Dispose()
        {
            this.Dispose();
        }

        /// <summary>
        /// Returns the description.
        /// </summary>
        /// <returns><see cref="Description"/>.</returns>
        public override string ToString()
        {
            if (_description != null)
                return _description;

            return base.ToString();
        }
        #endregion // IDisposable Members
    }

	#endregion // GlyphInfoBase

    #region StandardGlyphInfo

    /// <summary>
    /// Represents the standard checkbox or radio button glyph.
    /// </summary>
    public class StandardGlyphInfo : GlyphInfoBase
	{
		#region Constructor (StandardGlyphInfo)

        internal StandardGlyphInfo(GlyphType glyphType) : base(glyphType,
			GlyphInfoBase.DefaultGlyphSize,
			SR.GetString("StandardGlyphInfo_Default_Description"))
		{
			
		}

		#endregion // Constructor (StandardGlyphInfo)

		#region Methods

        /// <summary>
        /// Draws a glyph.
        /// </summary>
        /// <param name="glyphDrawingInfo">GlyphDrawingInfo.</param>
        public override void DrawGlyph(GlyphDrawingInfo glyphDrawingInfo)
        {
            UIElementDrawParams.ControlPaintGlyph cpGlyph;

            switch (this.GlyphType)
            {
                case GlyphType.CheckBox:
                    cpGlyph = (glyphDrawingInfo.UIElementButtonState & UIElementButtonState.Checked) == UIElementButtonState.Checked
                        ? UIElementDrawParams.ControlPaintGlyph.CheckBoxChecked
                        : UIElementDrawParams.ControlPaintGlyph.CheckBoxUnchecked;
                    break;
                case GlyphType.RadioButton:
                    cpGlyph = UIElementDrawParams.ControlPaintGlyph.RadioButton;
                    break;
                default:
                    cpGlyph = UIElementDrawParams.ControlPaintGlyph.MixedCheckBox;
                    break;
            }

            UIElementDrawParams.DrawControlPaintGlyph(
                glyphDrawingInfo.Graphics,
                cpGlyph,
                glyphDrawingInfo.DestRect,
                glyphDrawingInfo.ButtonState,
                glyphDrawingInfo.AlphaLevel,
                glyphDrawingInfo.AlphaBlendMode,
                glyphDrawingInfo.InvalidRect,
                glyphDrawingInfo.ColorRenderMode,
                glyphDrawingInfo.FlatMode);
        }

		#endregion // Methods
    }

    #endregion StandardGlyphInfo

    #region ImageGlyphInfo

    /// <summary>
    /// A glyph whose appearance is determined by a single 15-element image strip.
    /// </summary>
	[Serializable]
	public class ImageGlyphInfo : GlyphInfoBase, ISerializable
	{
		#region Constants

		private static readonly int	visualStateCount	= 5;

		#endregion // Constants

        #region Fields

		private System.Drawing.Image _combinedGlyphImage;
        private Rectangle _glyphRect = Rectangle.Empty;

        #endregion // Fields

        #region Constructors

        /// <summary>
        /// Initializes a new instance of ImageGlyphInfo.
        /// </summary>
        /// <param name="glyphType">Describes the type of glyph to be created.</param>
        /// <param name="glyphSize">
        /// The size of the glyph. Specify this if you create your own ImageGlyphInfo. Specifying getInfoFromDisplayProperties will override this value. </param>
        /// <param name="combinedGlyphImage">This is the combined image.</param>
        public ImageGlyphInfo(GlyphType glyphType, Size glyphSize, System.Drawing.Bitmap combinedGlyphImage)
            : this(glyphType, glyphSize, combinedGlyphImage, SR.GetString("ImageGlyphInfo_Default_Description"))
        {

        }
		
		/// <summary>
		/// Initializes a new instance of ImageGlyphInfo.
		/// </summary>
        /// <param name="glyphType">Describes the type of glyph to be created.</param>
        /// <param name="glyphSize">
        /// The size of the glyph. Specify this if you create your own ImageGlyphInfo. Specifying getInfoFromDisplayProperties will override this value. </param>
		/// <param name="combinedGlyphImage">This is the combined image.</param>
		/// <param name="description">An optional description that can be assigned to this instance. The default value is a <see langword="null"/> string.</param>
        public ImageGlyphInfo(GlyphType glyphType, Size glyphSize, System.Drawing.Bitmap combinedGlyphImage, string description)
            : base(glyphType, glyphSize, description)
        {
			// Throws if image is the wrong size
			this.InitializeFrom(combinedGlyphImage);
        }
		#endregion // Constructors

		#region Serialization

		/// <summary>
		/// Called during deserialization.
		/// </summary>
		/// <param name="info"><see cref="SerializationInfo"/></param>
		/// <param name="context"><see cref="StreamingContext"/></param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected ImageGlyphInfo( SerializationInfo info, StreamingContext context )
            : base(info,context)
		{
			System.Drawing.Image enhancedGlyphImage;
			foreach ( SerializationEntry entry in info )
			{
				switch( entry.Name )
				{
					case "CombinedGlyphImage":
						enhancedGlyphImage = (System.Drawing.Image)Utils.DeserializeObjectProperty( entry );
						InitializeFrom( enhancedGlyphImage );
						break;
					case "GlyphType":
					case "GlyphSize":
					case "Description":
						// Automatically handled by the base class serialization
						break;
				}
			}
		}

		#endregion Serialization

        #region Private Properties

        private Rectangle GlyphRect
        {
            get
            {
                if (this._glyphRect.IsEmpty)
                {
                    this._glyphRect = new Rectangle(0, 0, this.GlyphSize.Width, this.GlyphSize.Height);
                }

                return this._glyphRect;
            }
        }

        #endregion // Private Properties
        
		#region Internal Properties
		
		internal int RowCount
		{
			get
			{
                switch (this.GlyphType)
                {
                    case GlyphType.CheckBox:
                        return 3;
                    case GlyphType.RadioButton:
                        return 2;
                    default:
                        return 3;
                }
			}
		}
		
		internal System.Drawing.Image CombinedGlyphImage
		{
			get
			{
				if ( this._combinedGlyphImage == null )
				{
					// We use the default values to put in the starter image, so that if people use the
					// designtimeusercontrol, they'll be able to see what the glyph is supposed to look like
					// for different states
					this._combinedGlyphImage = new System.Drawing.Bitmap( this.GlyphSize.Width*ImageGlyphInfo.visualStateCount, this.GlyphSize.Height*this.RowCount );
					// Clear to white instead of transparent so we don't have issues (should be transparent but we can't, of 
					// course, draw transparent bitmaps) This value will ultimately be preserved in truecolor glyphs with the
					// alpha off
					Graphics g = Graphics.FromImage( this._combinedGlyphImage );
					try
					{
						g.Clear( System.Drawing.SystemColors.Window );
					}
					finally
					{
						if (g != null)
							g.Dispose();
					}				
				}

				return this._combinedGlyphImage;
			}
		}
		#endregion // Internal Properties
		
		#region Private Methods
		
		private void InitializeFrom( System.Drawing.Image combinedGlyphImage )
		{
			Size requiredSize = new Size(this.GlyphSize.Width * ImageGlyphInfo.visualStateCount, this.GlyphSize.Height * this.RowCount);

			if (combinedGlyphImage != null && (combinedGlyphImage.Size.Width != requiredSize.Width || combinedGlyphImage.Size.Height != requiredSize.Height))
			{
				string message = "The specified image is the wrong size. The correct image size is {0}. The actual image size is {1}.";

				message = string.Format(message, requiredSize.ToString(), combinedGlyphImage.Size.ToString());

				throw new ArgumentException(message, "combinedGlyphImage");
			}

			this._combinedGlyphImage = combinedGlyphImage;
		}
		


		#endregion // Private Methods
		
		#region Public Methods
		
		/// <summary>
		/// Extracts a graphical glyph representing a button with the specified <see cref="UIElementButtonState"/>
		/// </summary>
		/// <param name="buttonState">A button state.</param>
		/// <returns>A bitmap representing the visual appearance of the UIElement if it were in the specified button state.</returns>
		public System.Drawing.Bitmap GetGlyphImage( UIElementButtonState buttonState )
		{
			Rectangle storageRect = this.GetStorageRect( buttonState );

			System.Drawing.Bitmap glyphImage = new System.Drawing.Bitmap( this.GlyphSize.Width, this.GlyphSize.Height );
			System.Drawing.Graphics g = System.Drawing.Graphics.FromImage( glyphImage );
			try
			{
                g.Clear(System.Drawing.SystemColors.Window);
				g.DrawImage( this.CombinedGlyphImage, this.GlyphRect, storageRect, System.Drawing.GraphicsUnit.Pixel );
			}
			finally
			{
				g.Dispose();
			}

			return glyphImage;
		}

		/// <summary>
		/// Save the combined image to the specified file.
		/// </summary>
		/// <param name="fileName">The name of the file to save to.</param>
		public void SaveCombinedImage(string fileName)
		{
			this.CombinedGlyphImage.Save(fileName, System.Drawing.Imaging.ImageFormat.Bmp);
		}
		#endregion // Public Methods

		#region Static Methods

		internal static Size CalculateGlyphSizeFromCombinedGlyphImage(GlyphType glyphType, System.Drawing.Bitmap combinedGlyphImage)
		{
			const int visualStates = 5;
			int valueStates;

			switch (glyphType)
			{
				case GlyphType.CheckBox:
					valueStates = 3;
					break;
				case GlyphType.RadioButton:
					valueStates = 2;
					break;
				default:
					valueStates = 3;
					break;
			}

			Size size = combinedGlyphImage.Size;
			int width = size.Width;
			int height = size.Height;

			int remainder;
			
			remainder = width % visualStates;

			if (remainder != 0)
			{
				string message = string.Format("The specified image is not a valid width. The width must be evenly divisible by the number of visual states for the glyph: ({0})", 
					visualStates.ToString());
				throw new System.ArgumentException(message, "combinedGlyphImage");
			}

			remainder = height % valueStates;

			if (remainder != 0)
			{
				string message = string.Format("The specified image is not a valid height. The width must be evenly divisible by the number of value states for the glyph: ({0})", 
					valueStates.ToString());
				throw new System.ArgumentException(message, "combinedGlyphImage");
			}

			int glyphWidth = (width / visualStates);
			int glyphHeight = (height / valueStates);

			return new Size(glyphWidth, glyphHeight);
		}

		/// <summary>
		/// returns a bitmap containing the combined glyph images
		/// </summary>
		/// <param name="glyphSize"></param>
		/// <param name="glyphType"></param>
		/// <param name="images"></param>
		/// <returns></returns>
		internal static System.Drawing.Bitmap CombineGlyphImages(Size glyphSize, GlyphType glyphType, System.Drawing.Image[,] images)
		{
			const int visualStates = 5;
			int valueStates;

			switch (glyphType)
			{
				case GlyphType.CheckBox:
					valueStates = 3;
					break;
				case GlyphType.RadioButton:
					valueStates = 2;
					break;
				default:
					valueStates = 3;
					break;
			}

			// rows are the value state
			int rows = images.GetLength(0);
			// cols are the visual state
			int cols = images.GetLength(1);

			// check the rows
			if (rows != valueStates)
			{
				throw new System.ArgumentException(string.Format("The images array contains an incorrect number of rows. {2}Actual rows: '{0}'{2}Expected rows: '{1}'",
					rows, valueStates, System.Environment.NewLine + "\t"));
			}
			if (cols != visualStates)
			{
				throw new System.ArgumentException(string.Format("The images array contains an incorrect number of columns. {2}Actual columns: '{0}'{2}Expected columns: '{1}'",
					cols, visualStates, System.Environment.NewLine + "\t"));
			}

			// create the composite bitmap
			Bitmap bitmap = new Bitmap(glyphSize.Width * cols, glyphSize.Height * rows);

			Rectangle glyphRect = new Rectangle(Point.Empty, glyphSize);

			try
			{
				Graphics g = Graphics.FromImage(bitmap);

				try
				{
					g.Clear(System.Drawing.Color.Transparent);

					for (int row = 0; row < rows; row++)
					{
						for (int col = 0; col < cols; col++)
						{
							Image img = images[row, col];

							if (null != img)
							{
								if (img.Width != glyphSize.Width ||
									img.Height != glyphSize.Height)
								{
									throw new System.ArgumentException(
										"All images in the images array must be the same size as specified by glyphSize.");
								}

								Rectangle storageRect = GetStorageRect(row, col, glyphSize);

								// draw the glyph to the storage rect location
								g.DrawImage(img, storageRect, glyphRect, System.Drawing.GraphicsUnit.Pixel);
							}
						}
					}
				}
				finally
				{
					if (g != null)
						g.Dispose();
				}
			}
			catch
			{
				// if there was an exception, then dispose the image
				if (bitmap != null)
					bitmap.Dispose();

				throw;
			}

			return bitmap;
		}

		#endregion // Static Methods

		#region Private Methods

		private Rectangle GetStorageRect(UIElementButtonState buttonState)
		{
			// based on the 3dblcknwhtCHK.bmp (nav top) checkbox glyph image
			int visualState = -1;
			int valueState = -1;

			if ((buttonState & UIElementButtonState.Inactive) == UIElementButtonState.Inactive)
				visualState = 0;
			else if ((buttonState & UIElementButtonState.MouseDownAndOver) == UIElementButtonState.MouseDownAndOver)
				visualState = 4;
			else if ((buttonState & UIElementButtonState.MouseDown) == UIElementButtonState.MouseDown)
				visualState = 3;
			else if ((buttonState & UIElementButtonState.MouseOver) == UIElementButtonState.MouseOver)
				visualState = 2;
			else // normal
				visualState = 1;

			if ((buttonState & UIElementButtonState.Indeterminate) == UIElementButtonState.Indeterminate)
				valueState = 2;
			else if ((buttonState & UIElementButtonState.StateButtonDown) == UIElementButtonState.StateButtonDown)
				valueState = 1;
			else
				valueState = 0;

			// Make sure we don't ask for a value state greater than we have for the glyph. This will
			// happen for the CheckBox and RadioButton glyphs that we get by default.
			if (valueState >= this.RowCount)
				valueState = 0;

			return GetStorageRect(valueState, visualState, this.GlyphSize);
		}
		
		// Added static method so it could be called from Combine method above
		private static Rectangle GetStorageRect(int row, int col, Size glyphSize)
		{
			// Calculate the source rect within the complete glyph bitmap
			Rectangle rectStorage = new Rectangle( glyphSize.Width * col, glyphSize.Height * row, glyphSize.Width, glyphSize.Height );

			return rectStorage;
		}

		private void EraseGlyph(UIElementButtonState buttonState)
		{
			Rectangle destRect = GetStorageRect(buttonState);

			// The glyph to the shadow bitmap
			Graphics g = Graphics.FromImage(this.CombinedGlyphImage);
			try
			{
				// Fill this area with our background color
				g.FillRectangle(System.Drawing.SystemBrushes.Window, destRect);
			}
			finally
			{
				g.Dispose();
			}
		}

		private void SetGlyphImage(UIElementButtonState buttonState, System.Drawing.Bitmap glyph)
		{
			if (! (glyph.Size.Width == this.GlyphSize.Width && glyph.Size.Height == this.GlyphSize.Height))
			{
				string message = "The specified image is the wrong size. The correct image size is {0}. The actual image size is {1}.";

				message = string.Format(message, this.GlyphSize.ToString(), glyph.Size.ToString());

				throw new ArgumentException(message, "glyph");
			}

			// Erase the old image
			this.EraseGlyph(buttonState);

			// Compute the destination rect
			Rectangle rectStorage = this.GetStorageRect(buttonState);

			if (null == glyph)
				return;

			// The glyph to the shadow bitmap
			Graphics g = Graphics.FromImage(this.CombinedGlyphImage);
			try
			{
				g.DrawImage(glyph, rectStorage, this.GlyphRect, System.Drawing.GraphicsUnit.Pixel);
			}
			finally
			{
				g.Dispose();
			}
		}

		#endregion // Private Methods

		#region Base class overrides

		#region Dispose

		/// <summary>
		/// Disposes the class.
		/// </summary>
		public override void Dispose()
		{
			base.Dispose();
			if (this._combinedGlyphImage != null)
				this._combinedGlyphImage.Dispose();
		}

		#endregion // Dispose

        #region DrawGlyph

        /// <summary>
        /// Draws the glyph.
        /// </summary>
        /// <param name="glyphDrawingInfo"></param>
        public override void DrawGlyph(GlyphDrawingInfo glyphDrawingInfo)
        {
            Rectangle storageRect = this.GetStorageRect(glyphDrawingInfo.UIElementButtonState);

            DrawUtility.DrawImage(
                                    glyphDrawingInfo.Graphics,
                                    this.CombinedGlyphImage,
                                    glyphDrawingInfo.AlphaLevel,
                                    glyphDrawingInfo.DestRect,
                                    storageRect,
                                    glyphDrawingInfo.InvalidRect,
                                    null,
                                    false,
                                    glyphDrawingInfo.ColorRenderMode);
        }

        #endregion // DrawGlyph

		#region GetObjectData

		[System.Security.Permissions.SecurityPermissionAttribute( System.Security.Permissions.SecurityAction.LinkDemand, Flags=System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter )]
		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
		{
			Utils.SerializeProperty( info, "GlyphType", GlyphType );
			Utils.SerializeProperty( info, "GlyphSize", this.GlyphSize );
			Utils.SerializeObjectProperty( info, "CombinedGlyphImage", CombinedGlyphImage );
			Utils.SerializeProperty( info, "Description", Description );
		}

		#endregion // GetObjectData

		#endregion // Base class overrides
    }
    #endregion // ImageGlyphInfo
}
