using System;
using System.Drawing;
using System.Windows.Forms;
using System.Globalization;
using System.ComponentModel;
using System.Reflection;
using Infragistics.Shared;
using System.ComponentModel.Design.Serialization;

namespace Infragistics.Win
{
	/// <summary>
	/// A subclass of Appearance that always links to another appearance.
	/// </summary>
	/// <remarks>
	/// <p class="body">Does not have many setters since it always reflects the Appearance it links to.</p>
	/// <p class="body">The Appearance it links to is NOT SERIALIZABLE, therefore use this class with great care.<br>Appearances collection is the suggested way of using it.</p>
	/// </remarks>
	[TypeConverter(typeof(LinkedAppearance.LinkedAppearanceTypeConverter))]
	public class LinkedAppearance : AppearanceBase
	{
		private Appearance rootAppearance;

		#region Constructor

		/// <summary>
		/// Initializes a new <see cref="LinkedAppearance"/> instance. This is meant for infrastructure use only.
		/// </summary>
		/// <param name="id"></param>
		public LinkedAppearance( int id )
            : base(id)
		{
		}

		#endregion


		#region Key
		
		/// <summary>
		/// The key of the linked appearance, if set.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override string Key 
		{
			get 
			{
				if ( null != this.rootAppearance )
					return this.rootAppearance.Key;

				return string.Empty;
			}
		}

		#endregion // End Region // Key
		
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public override bool ShouldSerialize()
		{
			if (null == this.rootAppearance)
				return false;

			// If the rootAppearance is not part of an appearance collection, then go with its
			// ShouldSerialization.
			// 
			if ( this.rootAppearance.IndexInCollection < 0 )
				return this.rootAppearance.ShouldSerialize( );

			return true;
		}

		#region RootAppearance


        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [Browsable(false)]
		public Appearance RootAppearance 
		{
			get 
			{
				if ( null == this.rootAppearance )
				{
					this.rootAppearance = new Appearance( );

					this.rootAppearance.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}
				
				return this.rootAppearance;
			}
		}


        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [Browsable(false)]
        public bool HasRootAppearance
        {
            get
            {
                return null != this.rootAppearance;
            }
        }

		internal void Initialize( Appearance rootAppearance )
		{
			if ( null != this.rootAppearance )
				this.rootAppearance.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

			this.rootAppearance = rootAppearance;

			if ( null != this.rootAppearance )
				this.rootAppearance.SubObjectPropChanged += this.SubObjectPropChangeHandler;
		}
		#endregion // End Region // RootAppearance

		#region Data

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
		public override AppearanceData Data
		{
			get
			{
                return this.RootAppearance.Data;
			}
		}

		#endregion // End Region // Data

		#region OnSubObjectPropChanged
		/// <summary>
		/// Called when a sub object property changes.
		/// </summary>
		/// <param name="propChange"></param>
		protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
		{
			this.NotifyPropChange(propChange);
		}
		#endregion // End Region // OnSubObjectPropChanged

		#region ToString
		/// <summary>
		/// Converts the object to its string representation.
		/// </summary>
		/// <returns>The string representation of the object.</returns>
		public override string ToString()
		{
			if ( this.rootAppearance == null )
				return string.Empty;

			string key = this.Key;
			int index = this.rootAppearance.IndexInCollection;

			// If the root appearance is not part of a collection, then just return the root
			// appearance object's string.
			// 
			if ( index < 0 )
				return this.rootAppearance.ToString( );
						
			string r = SR.GetString( "FromAppearancesCollection" );

			try
			{
				r = string.Format( r, index.ToString( ), key ); 
			}
			catch ( FormatException )
			{
			}

			return r;
		}
		#endregion // End Region // ToString

		#region MergeData

		/// <summary>
		/// Used internally to retreive property values.
		/// </summary>
		/// <param name="target"></param>
		/// <param name="requestedProps"></param>
		public override void MergeData( ref AppearanceData target, ref AppearancePropFlags requestedProps )
		{
			if ( null != this.rootAppearance )
				this.rootAppearance.MergeData( ref target, ref requestedProps );
		}

		#endregion // End Region // MergeData

		#region Reset

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public override void Reset()
		{
			if ( null != this.rootAppearance )
				this.rootAppearance.Reset( );
		}
		#endregion // End Region // Reset

		#region Clone

		/// <summary>
		/// Clones this Appearance object.
		/// </summary>
		/// <returns></returns>
		public override object Clone() 
		{
			LinkedAppearance instanceCopy = new LinkedAppearance(this.internalIDValue);

			instanceCopy.Key = this.Key;

			instanceCopy.tagValue = this.Tag;

			if ( null != this.rootAppearance )
				instanceCopy.Initialize( this.RootAppearance );

			return instanceCopy;
		}

		#endregion // End Region // Clone


		#region Property Setters
		// DO NOT add any properties to this class unless they can't be found in the base class, as all
		// the properties will reflect the properties of the appearance the Key points to.
		#region BackColor
		/// <summary>
		/// Gets/sets the background color.
		/// </summary>
		public override Color BackColor
		{ 
			get
			{ 
				return this.RootAppearance.BackColor;
			}
			set
			{
				this.RootAppearance.BackColor = value;
			}
		}
		#endregion BackColor

		#region BackColor2
		/// <summary>
		/// Gets/sets the secondary background color.
		/// </summary>
		public override Color BackColor2
		{ 
			get
			{ 
				return this.RootAppearance.BackColor2;
			}
			set
			{
				this.RootAppearance.BackColor2 = value;
			}
		}
		#endregion BackColor2

		#region BackColorDisabled
		/// <summary>
		/// Gets/sets the disabled background color.
		/// </summary>
		public override Color BackColorDisabled
		{ 
			get
			{ 
				return this.RootAppearance.BackColorDisabled;
			}
			set
			{
				this.RootAppearance.BackColorDisabled = value;
			}
		}
		#endregion BackColorDisabled

		#region BackColorDisabled2
		/// <summary>
		/// Gets/sets the disabled secondary background color.
		/// </summary>
		public override Color BackColorDisabled2
		{ 
			get
			{ 
				return this.RootAppearance.BackColorDisabled2;
			}
			set
			{
				this.RootAppearance.BackColorDisabled2 = value;
			}
		}
		#endregion BackColorDisabled2

		#region BackColorAlpha
		/// <summary>
		/// Gets/sets the alpha mode for the Background.
		/// </summary>
		public override Alpha BackColorAlpha
		{ 
			get
			{ 
				return this.RootAppearance.BackColorAlpha;
			}
			set
			{
				this.RootAppearance.BackColorAlpha = value;
			}
		}
		#endregion BackColorAlpha

		#region BackHatchStyle
		/// <summary>
		/// Gets/sets the Hatch style of the background area.
		/// </summary>
		public override BackHatchStyle BackHatchStyle
		{ 
			get
			{ 
				return this.RootAppearance.BackHatchStyle;
			}
			set
			{
				this.RootAppearance.BackHatchStyle = value;
			}
		}
		#endregion BackHatchStyle

		#region BackGradientAlignment
		/// <summary>
		/// Gets/sets how the background gradient is aligned.
		/// </summary>
		public override GradientAlignment BackGradientAlignment
		{ 
			get
			{ 
				return this.RootAppearance.BackGradientAlignment;
			}
			set
			{
				this.RootAppearance.BackGradientAlignment = value;
			}
		}
		#endregion BackGradientAlignment

		#region BackGradientStyle
		/// <summary>
		/// Gets/sets the way colors are blended in the background.
		/// </summary>
		public override GradientStyle BackGradientStyle
		{ 
			get
			{ 
				return this.RootAppearance.BackGradientStyle;
			}
			set
			{
				this.RootAppearance.BackGradientStyle = value;
			}
		}
		#endregion BackGradientStyle

		#region ForeColor
		/// <summary>
		/// Gets/sets the foreground color (font) .
		/// </summary>
		public override Color ForeColor
		{ 
			get
			{ 
				return this.RootAppearance.ForeColor;
			}
			set
			{
				this.RootAppearance.ForeColor = value;
			}
		}
		#endregion ForeColor

		#region ForeColorDisabled
		/// <summary>
		/// Gets/sets the disabled foreground color.
		/// </summary>
		public override Color ForeColorDisabled
		{ 
			get
			{ 
				return this.RootAppearance.ForeColorDisabled;
			}
			set
			{
				this.RootAppearance.ForeColorDisabled = value;
			}
		}
		#endregion ForeColorDisabled

		#region ForegroundAlpha
		/// <summary>
		/// Gets/sets the alpha mode for the foreground (font). 
		/// </summary>
		public override Alpha ForegroundAlpha
		{ 
			get
			{ 
				return this.RootAppearance.ForegroundAlpha;
			}
			set
			{
				this.RootAppearance.ForegroundAlpha = value;
			}
		}
		#endregion ForegroundAlpha

		#region BorderColor
		/// <summary>
		/// Gets/sets the color of the border.
		/// </summary>
		public override Color BorderColor
		{ 
			get
			{ 
				return this.RootAppearance.BorderColor;
			}
			set
			{
				this.RootAppearance.BorderColor = value;
			}
		}
		#endregion BorderColor

		#region BorderColor2
		/// <summary>
		/// Gets/sets the secondary border color. Used for double lines.
		/// </summary>
		public override Color BorderColor2
		{ 
			get
			{ 
				return this.RootAppearance.BorderColor2;
			}
			set
			{
				this.RootAppearance.BorderColor2 = value;
			}
		}
		#endregion BorderColor2

		#region BorderColor3DBase
		/// <summary>
		/// Gets/sets the color used to create 3D borders. Similar to BackColor.
		/// </summary>
		public override Color BorderColor3DBase 
		{
			get
			{ 
				return this.RootAppearance.BorderColor3DBase;
			}
			set
			{
				this.RootAppearance.BorderColor3DBase = value;
			}
		}
		#endregion // BorderColor3DBase

		#region BorderAlpha
		/// <summary>
		/// Gets/sets the alpha mode used for the border colors.
		/// </summary>
		public override Alpha BorderAlpha
		{ 
			get
			{ 
				return this.RootAppearance.BorderAlpha;
			}
			set
			{
				this.RootAppearance.BorderAlpha = value;
			}
		}
		#endregion BorderAlpha

		#region TextTrimming
		/// <summary>
		/// Gets/sets how text is trimmed if it does not fit in its display area.
		/// </summary>
		public override TextTrimming TextTrimming
		{ 
			get
			{ 
				return this.RootAppearance.TextTrimming;
			}
			set
			{
				this.RootAppearance.TextTrimming = value;
			}
		}
		#endregion TextTrimming

		#region TextHAlign
		/// <summary>
		/// Gets/sets the horizontal alignment of the text.
		/// </summary>
		public override HAlign TextHAlign
		{ 
			get
			{ 
				return this.RootAppearance.TextHAlign;
			}
			set
			{
				this.RootAppearance.TextHAlign = value;
			}
		}
		#endregion TextHAlign

		#region TextVAlign
		/// <summary>
		/// Gets/sets the vertical alignment of the text.
		/// </summary>
		public override VAlign TextVAlign
		{ 
			get
			{ 
				return this.RootAppearance.TextVAlign;
			}
			set
			{
				this.RootAppearance.TextVAlign = value;
			}
		}
		#endregion TextVAlign

		#region ImageHAlign
		/// <summary>
		/// Gets/sets the horizontal alignment of the image.
		/// </summary>
		public override HAlign ImageHAlign
		{ 
			get
			{ 
				return this.RootAppearance.ImageHAlign;
			}
			set
			{
				this.RootAppearance.ImageHAlign = value;
			}
		}
		#endregion ImageHAlign

		#region ImageVAlign
		/// <summary>
		/// Gets/sets the vertical alignment of the image.
		/// </summary>
		public override VAlign ImageVAlign
		{ 
			get
			{ 
				return this.RootAppearance.ImageVAlign;
			}
			set
			{
				this.RootAppearance.ImageVAlign = value;
			}
		}
		#endregion ImageVAlign

		#region FontData
		/// <summary>
		/// Gets/sets the font of the appearance.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public override FontData FontData
		{
			get { return this.RootAppearance.FontData; }
		}
		#endregion //FontData

		#region ShouldCreateFontOnJan2006CTP
		/// <summary>
		/// Determines if the FontData property should be serialized.
		/// </summary>
		/// <returns>True if the FontData Property has been altered from its default, otherwise false.</returns>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
		public override bool ShouldSerializeFontData()
		{
			return this.RootAppearance.ShouldSerializeFontData();
		}
		#endregion //ShouldCreateFontOnJan2006CTP

		#region ResetFontDataOnJan2006CTP
		/// <summary>
		/// Resets the FontData property to its default value.
		/// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
		public override void ResetFontData()
		{
			this.RootAppearance.ResetFontData();
		}
		#endregion //ResetFontDataOnJan2006CTP

		#region Cursor
		/// <summary>
		/// Gets/sets the mouse cursor when the mouse is positioned over the object.
		/// </summary>
		public override Cursor Cursor
		{ 
			get
			{ 
				return this.RootAppearance.Cursor;
			}
			set
			{
				this.RootAppearance.Cursor = value;
			}
		}
		#endregion Cursor

		#region Image


		/// <summary>
		/// Gets/sets the image.
		/// </summary>
		/// <remarks>
		/// <p class="body">You can set this property to an <b>Image</b>, an <b>Integer</b> value representing an index in a specified ImageList, or a <b>String</b> value representing a key in a specified ImageList.</p>
		/// <p class="body">If ImageList is present in AppStyling, this property is ignored.</p>
		/// </remarks>
		[Editor(typeof(Infragistics.Win.Design.AppearanceImageEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[TypeConverter(typeof(Appearance.AppearanceImageTypeConverter))]
		public override object Image
		{ 
			get
			{ 
				return this.RootAppearance.Image;
			}
			set
			{
				this.RootAppearance.Image = value;
			}
		}
		#endregion //Image

		#region GetImage
		/// <summary>
		/// Returns the image object based on the value of the Image property and the supplied ImageList.
		/// </summary>
		/// <param name="imageList">ImageList used to resolve the image (if the image is persisted as int or string.)</param>
		/// <returns>Image object.</returns>
		/// <remarks>
		/// <p class="body">You can set the AppStyling.ImageList property, which takes precedence over the supplied ImageList parameter.</p>
		/// </remarks>
		public override System.Drawing.Image GetImage(ImageList imageList)
		{
			return this.RootAppearance.GetImage(imageList);
		}
		#endregion GetImage

		#region ImageAlpha
		/// <summary>
		/// Gets/sets the alpha mode for the image (transparency). 
		/// </summary>
		public override Alpha ImageAlpha
		{ 
			get
			{ 
				return this.RootAppearance.ImageAlpha;
			}
			set
			{
				this.RootAppearance.ImageAlpha = value;
			}
		}
		#endregion ImageAlpha

		#region ImageBackground


		/// <summary>
		/// Gets/sets the image used in the background area.
		/// </summary>
		/// <remarks>
		/// <p class="body">You can set this property to an <b>Image</b>, an <b>Integer</b> value representing an index in a specified ImageList, or a <b>String</b> value representing a key in a specified ImageList.</p>
		/// <p class="body">If ImageList is present in AppStyling, this property is ignored.</p>
		/// </remarks>
		public override System.Drawing.Image ImageBackground
		{ 
			get
			{ 
				return this.RootAppearance.ImageBackground;
			}
			set
			{
				this.RootAppearance.ImageBackground = value;
			}
		}
		#endregion ImageBackground

		#region ImageBackgroundAlpha
		/// <summary>
		/// Gets/sets the alpha mode for the image used in the background area (if an image is specified in BackColor.)
		/// </summary>
		public override Alpha ImageBackgroundAlpha
		{ 
			get
			{ 
				return this.RootAppearance.ImageBackgroundAlpha;
			}
			set
			{
				this.RootAppearance.ImageBackgroundAlpha = value;
			}
		}
		#endregion ImageBackgroundAlpha

		#region ImageBackgroundOrigin
		/// <summary>
		/// Gets/sets the horizontal placement of the image in respect to the parent control.
		/// </summary>
		public override ImageBackgroundOrigin ImageBackgroundOrigin
		{ 
			get
			{ 
				return this.RootAppearance.ImageBackgroundOrigin;
			}
			set
			{
				this.RootAppearance.ImageBackgroundOrigin = value;
			}
		}
		#endregion ImageBackgroundOrigin

		#region ImageBackgroundStyle
		/// <summary>
		/// Gets/sets how the image is placed in the background area of the element.
		/// </summary>
		public override ImageBackgroundStyle ImageBackgroundStyle
		{ 
			get
			{ 
				return this.RootAppearance.ImageBackgroundStyle;
			}
			set
			{
				this.RootAppearance.ImageBackgroundStyle = value;
			}
		}
		#endregion ImageBackgroundStyle

		#region AlphaLevel
		/// <summary>
		/// <p class="body">This property is obsolete. Use BackColorAlpha and BorderAlpha properties instead. See <see cref="Infragistics.Win.Alpha"/> for valid values.</p>
		/// <p class="body">Represents the alpha level of the appearance (used in GDI+ native rendering). Valid range 0-255.</p>
		/// </summary>
		/// <remarks>
		/// <p class="body">The AlphaLevel property is for use in native GDI+ rendering e.g. Windows XP.</p>
		/// <p class="body"><b>Note:</b> alpha colors are determined by either the BackColor/BorderColor/ForeColor + AlphaLevel or use the explicit alpha colors BackColorAlpha.</p>
		/// </remarks>
        [EditorAttribute (typeof(Infragistics.Win.Design.AlphaLevelEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public override  short AlphaLevel
		{ 
			get
			{ 
				return this.RootAppearance.AlphaLevel;
			}
			set
			{
				this.RootAppearance.AlphaLevel = value;
			}
		}
		#endregion AlphaLevel

		#region ThemedElementAlpha
		/// <summary>
		/// Gets/sets the alpha mode for the Windows XP themed elements. 
		/// </summary>
		public override Alpha ThemedElementAlpha
		{ 
			get
			{ 
				return this.RootAppearance.ThemedElementAlpha;
			}
			set
			{
				this.RootAppearance.ThemedElementAlpha = value;
			}
		}
		#endregion ThemedElementAlpha

		#endregion // End Region // Property Setters

		#region HasFontData
		/// <summary>
		/// Returns true if FontData has been instantiated on this object. It does not check the properties of FontData. It just indicates that the FontData exists.
		/// If HasFontData is false, then calling the FontData property will create the FontData object.
		/// </summary>
		public override bool HasFontData
		{
			get
			{
				return this.RootAppearance.HasFontData;
			}
		}
		#endregion

		#region HasPropertyBeenSet

		/// <summary>
		/// Returns true if the specified Property has been set on this object.
		/// </summary>
		/// <param name="requestedProp"></param>
		/// <returns></returns>
		public override bool HasPropertyBeenSet( AppearancePropFlags requestedProp	)
		{
			return this.RootAppearance.HasPropertyBeenSet( requestedProp );
		}

		#endregion // End Region // HasPropertyBeenSet

        #region HavePropertiesBeenSet

        /// <summary>
        /// Returns true if any properties have been set.
        /// </summary>
        /// <param name="propertiesToCheck">Flags representing all the properties that must be checked to determine if any have explicitly been set.</param>
        /// <returns>True if any of the specified properties have been set, otherwise false.</returns>
        public override bool HavePropertiesBeenSet(AppearancePropFlags propertiesToCheck)
        {
            return this.RootAppearance.HavePropertiesBeenSet( propertiesToCheck );
        }

        #endregion //HavePropertiesBeenSet

		#region CreateFont

        /// <summary>
        /// Creates a Font object using the current settings of the object's Data and the specified base font.
        /// </summary>
        /// <param name="baseFont">Whose properties are used to initialize the resulting font.</param>
        /// <param name="scalingFactor">
        /// <para class="body">The factor by which the font size needs to be scaled before creation of the new font. This is typically used by refered to by layout managers (like grids, layout <see cref="Infragistics.Win.Layout.UltraFormattedLinkLabel" />) that must accomidate scaling factors when scaling fonts.</para>	
        /// </param>
        /// <returns>Font object created from the current values if set on the Data and base font specified.</returns>
        public override Font CreateFont(Font baseFont, float scalingFactor)
        {
            return this.RootAppearance.CreateFont( baseFont, scalingFactor );
        }
        
        /// <summary>
        /// Creates a Font object using the current settings of the object's Data and the specified base font.
        /// </summary>
        /// <param name="baseFont">Whose properties are used to initialize the resulting font.</param>
        /// <returns>Font object created from the current values if set on the Data and base font specified.</returns>
        public override Font CreateFont(Font baseFont)
		{
            return this.RootAppearance.CreateFont( baseFont );
		}

		#endregion // CreateFont


		#region ImageBackgroundStretchMargins

        /// <summary>
        /// Specifies the margins to maintain when the image specified is stretched using the ImageBackgroundStyle.Stretched option.
        /// </summary>
        /// <remarks>
		/// <p class="body">
		/// When the <see cref="ImageBackgroundStyle"/> is set to 
		/// <see cref="Infragistics.Win.ImageBackgroundStyle.Stretched"/> then this property can be
		/// set to square (metaphorically) off the area of the image whose aspect ratio will be
		/// maintained while the remaining portion is stretched so that the whole image is drawn
		/// over the entire background area. 
		/// </p>
        /// </remarks>
        /// <value>
        /// <p class="body">
        /// The bounds of the image background that will be maintained while stretching.
        /// </p>
        /// </value>
		public override ImageBackgroundStretchMargins ImageBackgroundStretchMargins 
		{
			get
			{
				return this.RootAppearance.ImageBackgroundStretchMargins;
			}
			set
			{
				this.RootAppearance.ImageBackgroundStretchMargins = value;
			}
		}
		#endregion // ImageBackgroundStretchMargins

		#region NonDefaultSettings
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override AppearancePropFlags NonDefaultSettings
		{
			get
			{
				return this.RootAppearance.NonDefaultSettings;
			}
		}
		#endregion NonDefaultSettings


		#region ImageBackgroundDisabled


		/// <summary>
		/// Gets/sets the image used in the background area when the control is disabled.
		/// </summary>
		/// <remarks>
		/// <p class="body">You can set this property to an <b>Image</b>, an <b>Integer</b> value representing an index in a specified ImageList, or a <b>String</b> value representing a key in a specified ImageList.</p>
		/// <p class="body">If ImageList is present in AppStyling, this property is ignored.</p>
		/// </remarks>
		public override System.Drawing.Image ImageBackgroundDisabled
		{ 
			get
			{ 
				return this.RootAppearance.ImageBackgroundDisabled;
			}
			set
			{
				this.RootAppearance.ImageBackgroundDisabled = value;
			}
		}
		#endregion ImageBackgroundDisabled

		#region GetImageBackground
		/// <summary>
		/// Returns the background image object based on the value of the ImageBackground/ImageBackgroundDisabled property and the supplied ImageList.
		/// </summary>
		/// <param name="enabled">Used to determine wether to check ImageBackgroundDisabled</param>
		/// <returns>Image object.</returns>
		/// <remarks>
		/// <p class="body">You can set the AppStyling.ImageList property, which takes precedence over the supplied ImageList parameter.</p>
		/// </remarks>
		public override System.Drawing.Image GetImageBackground(bool enabled)
		{
			return this.RootAppearance.GetImageBackground(enabled);
		}
		#endregion GetImageBackground

		#region StyleLibraryName
		/// <summary>
		/// Stlye library name. This is used for associating this appearance with an Appearance in the style library.
		/// </summary>
		public override string StyleLibraryName
		{
			get
			{
				return this.RootAppearance.StyleLibraryName;
			}
			set
			{
				this.RootAppearance.StyleLibraryName = value;
			}
		}
		#endregion // StyleLibraryName

		#region StyleResourceNam
		/// <summary>
		/// Resource name in the style library that this appearance is to be used for. If the style library has specfied a style with the same resource name, then that specified style will be used as the appearance during drawing or sizing operations.
		/// </summary>
		public override string StyleResourceName
		{
			get
			{
				return this.RootAppearance.StyleResourceName;
			}
			set
			{
				this.RootAppearance.StyleResourceName = value;
			}
		}
		#endregion // StyleResourceName
		
		#region LinkedAppearanceTypeConverter
		/// <summary>
		/// A custom converter for <see cref="LinkedAppearance"/> objects which serializes them like <see cref="Appearance"/> objects. Hence there is no static type converter on the property itself.
		/// </summary>
		public sealed class LinkedAppearanceTypeConverter : ExpandableObjectConverter
		{
			/// <summary>
			/// Returns whether this converter can convert the object to the specified type, using the specified context.
			/// </summary>
			/// <param name="context">An ITypeDescriptorContext that provides a format context.</param>
			/// <param name="destinationType">A Type that represents the type you want to convert to. </param>
			/// <returns>true if this converter can perform the conversion; otherwise, false.</returns>
			public override bool CanConvertTo(ITypeDescriptorContext context, System.Type destinationType)
			{
				
				if (destinationType == typeof(InstanceDescriptor))
					return true;

				return base.CanConvertTo(context, destinationType);
			}
			/// <summary>
			/// Converts the given value object to the specified type, using the specified context and culture information.
			/// </summary>
			/// <param name="context">An ITypeDescriptorContext that provides a format context.</param>
			/// <param name="culture">A CultureInfo object that specifies the culture used to represent the font.</param>
			/// <param name="value">The Object to convert.</param>
			/// <param name="destinationType">The Type to convert the value parameter to.</param>
			/// <returns>An Object that represents the converted value.</returns>
			public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, System.Type destinationType)
			{
				if (destinationType == null)
					throw new ArgumentNullException(SR.GetString("LE_ArgumentNullException_0"));

				if (destinationType == typeof(InstanceDescriptor) && value is LinkedAppearance) 
				{
					LinkedAppearance linkedAppearance = value as LinkedAppearance;
					bool linkedToAppearancesArray = null != linkedAppearance.rootAppearance && linkedAppearance.rootAppearance.IndexInCollection >= 0;

					ConstructorInfo constructor = typeof(LinkedAppearance).GetConstructor(new Type[] { typeof(int) });

					if (constructor != null)
					{
						if (linkedToAppearancesArray)
							return new InstanceDescriptor(constructor, new object[] { linkedAppearance.InternalID });

						// 0 is passed in the object array below because the constructor takes in an id.
						// 
						return new InstanceDescriptor(constructor, new object[] { 0 }, false);
					}
				}

				return base.ConvertTo(context, culture, value, destinationType);
			}
		} 
		#endregion
	}
}
