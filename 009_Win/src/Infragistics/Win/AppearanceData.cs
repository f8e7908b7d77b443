using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win
{
	#region AppearanceData

	/// <summary>
	/// The AppearanceData struct contains the actual properties of an Appearance object.
	/// </summary>
	public struct AppearanceData
	{
		#region ctor
		/// <summary>
		/// Internal constructor
		/// </summary>
		/// <param name="source">Existing source object to clone</param>
		private AppearanceData(ref AppearanceData source)
		{
			this = source;

			// since the reference to the fontdata is a shared reference we need to
			// null it and then generate a new instance by cloning the font data.
			if (this.fontData != null)
			{
				// If the font data only holds standard values we can just null it out
				// so the new Appearance object will be using a global default fontdata
				// instead of allocating an unnecessary FontData object.
				//
				if (this.fontData.NonDefaultSettings == 0)
					this.fontData = null;
				else this.fontData = this.fontData.Clone();
			}

			// Remove the reference to the owning object
			this.owner = null;
		}

		#endregion // ctor

		#region ConvertToHatchStyle

		/// <summary>
		/// Converts from the BackHatchStyle enum to a Drawing.Drawing2D.HatchStyle enum.
		/// </summary>
		/// <param name="backHatchStyle">The Infragistics.Win.BackHatchStyle enum that is being converted.</param>
		/// <returns>A Drawing.Drawing2D.HatchStyle enum that corresponds to the passed in Infragistics.Win.BackHatchStyle enum.</returns>
		/// <exception cref="ArgumentOutOfRangeException">If the passed in background hatch style is BackHatchStyle.None or BackHatchStyle.Default.</exception>
		public static System.Drawing.Drawing2D.HatchStyle ConvertToHatchStyle(BackHatchStyle backHatchStyle)
		{
			if ( (backHatchStyle == BackHatchStyle.Default) || 
				(backHatchStyle == BackHatchStyle.None ))
				throw new ArgumentOutOfRangeException(SR.GetString("LE_ArgumentOutOfRangeException_137") );
			return (System.Drawing.Drawing2D.HatchStyle)((int)backHatchStyle - 2);


		}

		#endregion // ConvertToHatchStyle

		#region ConvertFromHatchStyle
		/// <summary>
		/// Converts from the Drawing.Drawing2D.HatchStyle enum to an Infragistics.Win.BackHatchStyle enum.
		/// </summary>
		/// <param name="hatchStyle">The Drawing.Drawing2D.HatchStyle to be converted.</param>
		/// <returns>An Infragistics.Win.BackHatchStyle that corresponds to the passed in Drawing.Drawing2D.HatchStyle enum.</returns>
		public static BackHatchStyle ConvertFromHatchStyle(System.Drawing.Drawing2D.HatchStyle hatchStyle)
		{
			return (BackHatchStyle)((int)hatchStyle + 2);
		}
		#endregion // ConvertFromHatchStyle

		#region ContentAlignmentFromHVAlign



		/// <summary>
		/// Converts an HAlign with a VAlign to a ContentAlignment.
		/// </summary>
		/// <param name="halign">The input HAlign to convert.</param>
		/// <param name="valign">The input VAlign to convert.</param>
		/// <returns>A ContentAlignment that represents both the input HAlign and VAlign.</returns>
		public static System.Drawing.ContentAlignment ContentAlignmentFromHVAlign( HAlign halign, VAlign valign )
		{
			switch( halign )
			{
				case HAlign.Center:
					switch( valign )
					{
						case VAlign.Top:
							return System.Drawing.ContentAlignment.TopCenter;

						case VAlign.Bottom:
							return System.Drawing.ContentAlignment.BottomCenter;

						default:
							return System.Drawing.ContentAlignment.MiddleCenter;
					}

				case HAlign.Right:
					switch( valign )
					{
						case VAlign.Top:
							return System.Drawing.ContentAlignment.TopRight;

						case VAlign.Bottom:
							return System.Drawing.ContentAlignment.BottomRight;

						default:
							return System.Drawing.ContentAlignment.MiddleRight;
					}

				default:
					switch( valign )
					{
						case VAlign.Top:
							return System.Drawing.ContentAlignment.TopLeft;

						case VAlign.Bottom:
							return System.Drawing.ContentAlignment.BottomLeft;

						default:
							return System.Drawing.ContentAlignment.MiddleLeft;
					}
			}

		}

		#endregion // ContentAlignmentFromHVAlign

		#region HVAlignFromContentAlignment
		/// <summary>
		/// Converts a ContentAlignment to an HAlign with a VAlign.
		/// </summary>
		/// <param name="contentAlignment">The ContentAlignment to convert.</param>
		/// <param name="halign">The resulting HAlign.</param>
		/// <param name="valign">The resulting VAlign.</param>
		public static void HVAlignFromContentAlignment(
			System.Drawing.ContentAlignment contentAlignment,
			out HAlign halign, out VAlign valign )
		{
			switch ( contentAlignment )
			{
				case System.Drawing.ContentAlignment.BottomCenter:
				case System.Drawing.ContentAlignment.BottomLeft:
				case System.Drawing.ContentAlignment.BottomRight:
					valign = VAlign.Bottom;
					break;

				case System.Drawing.ContentAlignment.TopCenter:
				case System.Drawing.ContentAlignment.TopLeft:
				case System.Drawing.ContentAlignment.TopRight:
					valign = VAlign.Top;
					break;

				default:
					valign = VAlign.Middle;
					break;
			}

			switch ( contentAlignment )
			{
				case System.Drawing.ContentAlignment.BottomRight:
				case System.Drawing.ContentAlignment.MiddleRight:
				case System.Drawing.ContentAlignment.TopRight:
					halign = HAlign.Right;
					break;

				case System.Drawing.ContentAlignment.BottomCenter:
				case System.Drawing.ContentAlignment.MiddleCenter:
				case System.Drawing.ContentAlignment.TopCenter:
					halign = HAlign.Center;
					break;

				default:
					halign = HAlign.Left;
					break;
			}
		}
		#endregion // HVAlignFromContentAlignment

		#region IsSameFont

		/// <summary>
		/// Compares two AppearanceData structures to see if the fonts they use are the same
		/// </summary>
		/// <param name="appData">The other AppearanceData structure to compare</param>
		/// <returns>True if the fonts are the same; False - otherwise</returns>
		public bool IsSameFont(ref AppearanceData appData)
		{
			// We need to compare one to see if it is null where the other instances' isn't
			//
			bool isInstancedOne = this.HasFontData;
			bool isInstancedTwo = appData.HasFontData;

			if (isInstancedOne != isInstancedTwo)
			{
				return false;
			}

			if (!isInstancedOne && !isInstancedTwo)
				return true;

			return this.FontData.IsSameFont(appData.FontData);
		}

		/// <summary>
		/// Compares the font on an AppearanceData structure with the specified font
		/// </summary>
		/// <param name="baseFont">Base font that the AppearanceData's FontData is relative to</param>
		/// <param name="font">Font to compare against</param>
		/// <returns>True if the fonts are the same; False - otherwise</returns>
		public bool IsSameFont(Font baseFont, Font font)
		{
			return this.IsSameFont(baseFont, font, 1.0F);
		}

		/// <summary>
		/// Compares the font on an AppearanceData structure with the specified font
		/// </summary>
		/// <param name="baseFont">Base font that the AppearanceData's FontData is relative to</param>
		/// <param name="font">Font to compare against</param>
		/// <param name="scalingFactor">Scaling factor for scaled rows.</param>
		/// <returns>True if the fonts are the same; False - otherwise</returns>
		public bool IsSameFont(Font baseFont, Font font, float scalingFactor)
		{
			if (this.HasFontData == false && 1.0F == scalingFactor)
			{
				// If they don't have any font data then we can just compare the base font to the
				// passed-in font
				return (baseFont == font);
			}

			// Otherwise we need to compare the font of the passed-in set of AppearanceData with
			// the base font - this is faster than constructing a font from the AppearanceData and
			// comparing it to the base font
			//
			return this.FontData.IsSameFont(baseFont, font, scalingFactor);
		}

		/// <summary>
		/// Compares two AppearanceData structures relative to the passed-in base font
		/// </summary>
		/// <param name="baseFont">Base font that the AppearanceData's FontData is relative to</param>
		/// <param name="appData">The other AppearanceData structure to compare</param>
		/// <returns>True if the fonts are the same; False - otherwise</returns>
		public bool IsSameFont(Font baseFont, ref AppearanceData appData)
		{
			// We need to compare one to see if it is null where the other instances' isn't.
			//
			bool isInstancedOne = this.HasFontData;
			bool isInstancedTwo = appData.HasFontData;

			// If neither have fonts then return true
			//
			if (!isInstancedOne && !isInstancedTwo)
				return true;
			
			// If one has a font then we can compare it against the base font to see if it is different.
			//
			if ( isInstancedOne != isInstancedTwo )
			{
				if (isInstancedOne)
					return !this.FontData.IsFontDifferentThanBase(baseFont);
				else
					return !appData.FontData.IsFontDifferentThanBase(baseFont);
			}

			return this.FontData.IsSameFont(baseFont, appData.FontData);
		}
		#endregion // IsSameFont

		#region Private Variables (Region)

		private object					image;				// can be an int, string or Image object
		private Image					imageBackground;	// image to use for background
		private Appearance				owner;				// appearance that owns this structure

		// colors
		private Color					backColor;
		private Color					backColor2;
		private Color					foreColor;
		private Color					backColorDisabled;
		private Color					backColorDisabled2;
		private Color					foreColorDisabled;
		private Color					borderColor;
		private Color					borderColor2;
		private Color					borderColor3DBase;

		private FontData				fontData;			// font data
		private Cursor					cursor;				// mouse cursor

		// bytes
		private byte					imageAlpha;
		private byte					imageBackgroundAlpha;

		private byte					imageHAlign;
		private byte					imageVAlign;

		private byte					textHAlign;
		private byte					textVAlign;

		private byte					imageBackgroundOrigin;
		private byte					imageBackgroundStyle;
		private byte					alphaLevel;
		private byte					borderAlpha;
		private byte					backColorAlpha;
		private byte					foregroundAlpha;

		private byte					textTrimming;

		byte							backGradientStyle;

		private byte					themedElementAlpha;

		private byte					backHatchStyle;

		byte							backGradientAlignment;

		// other properties
		private AppearancePropFlags		nonDefaultSettings;
		private ImageBackgroundStretchMargins imageBackgroundStretchMargins;
		private System.Drawing.Image imageBackgroundDisabled;
		#endregion //Private Variables
		
		#region Public Methods (Region)

		#region DeserializeFontData
		
		/// <summary>
		/// Replaces the FontData structure with a new instance used for deserialization.
		/// </summary>
		/// <param name="fontData">New FontData instance that will be used to replace the existing one</param>
		internal void DeserializeFontData(FontData fontData)
		{
			// This method is used to deserialize the fontData.
			this.fontData = fontData;
		}



		#endregion //DeserializeFontData

		#region CreateFont(Font)

		/// <summary>
		/// Creates a Font based on its internal font data. If the AppearanceData has no font then it is null
		/// </summary>
		/// <param name="baseFont">Base font to use in creating the font</param>
		/// <returns>A font instance or null if the AppearanceData has no font</returns>
		public Font CreateFont(Font baseFont)
		{
			if (!this.HasFontData)
				return null;

			return this.FontData.CreateFont(baseFont);
		}

		#endregion // CreateFont

		#endregion //Public Methods

		#region Base Class Overrides (Region)

		#region Clone
		/// <summary>
		/// Creates a new appearance data structure and initializes it with the properties of the current structure. 
		/// </summary>
		/// <returns>An appearance data structure that consists of a copy of the current instance.</returns>
		public AppearanceData Clone()
		{
			return new AppearanceData(ref this);
		}
		#endregion // Clone

		#endregion

		#region Private Methods (Region)

		#region MergeSinglePropHelper

		private static void MergeSinglePropHelper( AppearancePropFlags propToProcess, ref AppearanceData target, ref AppearanceData source )
		{
			switch( propToProcess )
			{
				// Colors.
				case AppearancePropFlags.BackColor:
					target.nonDefaultSettings |= propToProcess;
					target.backColor = source.backColor;
					break;
				case AppearancePropFlags.BackColorDisabled:
					target.nonDefaultSettings |= propToProcess;
					target.backColorDisabled = source.backColorDisabled;
					break;
				case AppearancePropFlags.BackColor2:
					target.nonDefaultSettings |= propToProcess;
					target.backColor2 = source.backColor2;
					break;
				case AppearancePropFlags.BackColorDisabled2:
					target.nonDefaultSettings |= propToProcess;
					target.backColorDisabled2 = source.backColorDisabled2;
					break;
				case AppearancePropFlags.BackColorAlpha:
					target.nonDefaultSettings |= propToProcess;
					target.backColorAlpha = source.backColorAlpha;
					break;
				case  AppearancePropFlags.BackHatchStyle:
					target.nonDefaultSettings |= propToProcess;
					target.backHatchStyle = source.backHatchStyle;
					break;
				case AppearancePropFlags.BackGradientStyle :
					target.nonDefaultSettings |= propToProcess;
					target.backGradientStyle = source.backGradientStyle;
					break;
				case AppearancePropFlags.BackGradientAlignment:
					target.nonDefaultSettings |= propToProcess;
					target.backGradientAlignment = source.backGradientAlignment;
					break;
				case AppearancePropFlags.ForeColor :
					target.nonDefaultSettings |= propToProcess;
					target.foreColor = source.foreColor;
					break;
				case AppearancePropFlags.ForeColorDisabled :
					target.nonDefaultSettings |= propToProcess;
					target.foreColorDisabled = source.foreColorDisabled;
					break;
				case AppearancePropFlags.ForegroundAlpha:
					target.nonDefaultSettings |= propToProcess;
					target.foregroundAlpha = source.foregroundAlpha;
					break;
				case AppearancePropFlags.BorderColor :
					target.nonDefaultSettings |= propToProcess;
					target.borderColor = source.borderColor;
					break;
				case AppearancePropFlags.BorderColor2 :
					target.nonDefaultSettings |= propToProcess;
					target.borderColor2 = source.borderColor2;
					break;
				case AppearancePropFlags.BorderColor3DBase:
					target.nonDefaultSettings |= propToProcess;
					target.borderColor3DBase = source.borderColor3DBase;
					break;
				case AppearancePropFlags.BorderAlpha:
					target.nonDefaultSettings |= propToProcess;
					target.borderAlpha = source.borderAlpha;
					break;

					// Horizonal and Vertical Alignment
				case AppearancePropFlags.TextHAlign :
					target.nonDefaultSettings |= propToProcess;
					target.textHAlign = source.textHAlign;
					break;
				case AppearancePropFlags.TextVAlign :
					target.nonDefaultSettings |= propToProcess;
					target.textVAlign = source.textVAlign;
					break;
				case AppearancePropFlags.TextTrimming :
					target.nonDefaultSettings |= propToProcess;
					target.textTrimming = source.textTrimming;
					break;
				case AppearancePropFlags.ImageHAlign :
					target.nonDefaultSettings |= propToProcess;
					target.imageHAlign = source.imageHAlign;
					break;
				case AppearancePropFlags.ImageVAlign :
					target.nonDefaultSettings |= propToProcess;
					target.imageVAlign = source.imageVAlign;
					break;

					// Images
				case AppearancePropFlags.Image :
					target.nonDefaultSettings |= propToProcess;
					target.image = source.image;
					break;
				case AppearancePropFlags.ImageAlpha :
					target.nonDefaultSettings |= propToProcess;
					target.imageAlpha = source.imageAlpha;
					break;
				case AppearancePropFlags.ImageBackgroundAlpha :
					target.nonDefaultSettings |= propToProcess;
					target.imageBackgroundAlpha = source.imageBackgroundAlpha;
					break;
				case AppearancePropFlags.ImageBackground :
					target.nonDefaultSettings |= propToProcess;
					target.imageBackground = source.imageBackground;
					break;
				case AppearancePropFlags.ImageBackgroundOrigin :
					target.nonDefaultSettings |= propToProcess;
					target.imageBackgroundOrigin = source.imageBackgroundOrigin;
					break;
				case AppearancePropFlags.ImageBackgroundStyle :
					target.nonDefaultSettings |= propToProcess;
					target.imageBackgroundStyle = source.imageBackgroundStyle;
					break;
					// Images via object model
				case AppearancePropFlags.ImageBackgroundStretchMargins:
					target.nonDefaultSettings |= propToProcess;
					target.imageBackgroundStretchMargins = source.imageBackgroundStretchMargins;
					break;

					// fonts
				case AppearancePropFlags.FontName :
					if (source.HasFontData)
						target.FontData.Name = source.FontData.Name;
					break;
				case AppearancePropFlags.FontSize :
					if (source.HasFontData)
						target.FontData.SizeInPoints = source.FontData.SizeInPoints;
					break;
				case AppearancePropFlags.FontBold :
					if (source.HasFontData)
						target.FontData.Bold = source.FontData.Bold;
					break;
				case AppearancePropFlags.FontItalic :
					if (source.HasFontData)
						target.FontData.Italic = source.FontData.Italic;
					break;
				case AppearancePropFlags.FontStrikeout :
					if (source.HasFontData)
						target.FontData.Strikeout = source.FontData.Strikeout;
					break;
				case AppearancePropFlags.FontUnderline :
					if (source.HasFontData)
						target.FontData.Underline = source.FontData.Underline;
					break;
					// alpha level
				case AppearancePropFlags.AlphaLevel:
					target.nonDefaultSettings |= propToProcess;
					target.alphaLevel = source.alphaLevel;
					break;
					// mouse cursor
				case AppearancePropFlags.Cursor:
					target.nonDefaultSettings |= propToProcess;
					target.cursor = source.cursor;
					break;
				case AppearancePropFlags.ImageBackgroundDisabled:
					target.nonDefaultSettings |= propToProcess;
					target.imageBackgroundDisabled = source.imageBackgroundDisabled;
					break;

				case AppearancePropFlags.ThemedElementAlpha:
					target.nonDefaultSettings |= propToProcess;
					target.themedElementAlpha = source.themedElementAlpha;
					break;
				default:
					break;
			}
		}

		#endregion // MergeSinglePropHelper

		#region MergeAppearance

		/// <summary>
		/// Merges one set of AppearanceData's properties into another via an existing flags object for
		/// passing around information on which pieces of AppearanceData properties are unresolved.
		/// <b>Supplementary Documentation:</b> <seealso cref="Infragistics.Win.AppearanceData">AppearanceData</seealso>
		/// </summary>
		/// <param name="target">Existing AppearanceData that will be updated with any properties defined by the source parameter.</param>
		/// <param name="source">Additional AppearanceData whose properties are to be merged with the target AppearanceData parameter.</param>
		/// <param name="requestedProps">Flagged Appearance properties that have been requested to be resolved.</param>
		[
			EditorBrowsable( EditorBrowsableState.Never ),
			Obsolete("OPTIMIZATION - When merging an Appearance object into an AppearanceData structure use the new 'MergeData' method on the Appearance object. Use the new static 'AppearanceData.Merge' method if merging 2 AppearanceData structures.")
		]
		public static void MergeAppearance( ref AppearanceData target, AppearanceData source, ref AppearancePropFlags requestedProps )
		{
			AppearanceData.Merge(ref target, ref source, ref requestedProps);
		}
		/// <summary>
		/// Merges one set of AppearanceData's properties into another via an existing flags object for
		/// passing around information on which pieces of AppearanceData properties are unresolved.
		/// <b>Supplementary Documentation:</b> <seealso cref="Infragistics.Win.AppearanceData">AppearanceData</seealso>
		/// </summary>
		/// <param name="target">Existing AppearanceData that will be updated with any properties defined by the source parameter.</param>
		/// <param name="source">Additional AppearanceData whose properties are to be merged with the target AppearanceData parameter.</param>
		/// <param name="requestedProps">Flagged Appearance properties that have been requested to be resolved.</param>
		public static void Merge( ref AppearanceData target, ref AppearanceData source, ref AppearancePropFlags requestedProps )
		{
			AppearancePropFlags targetNonDefaultSettings = target.NonDefaultSettings		;
			AppearancePropFlags sourceNonDefaultSettings = source.NonDefaultSettings		;
            // First, if the input has no properties, we can save some time here by just returning.
			//
			if( sourceNonDefaultSettings == 0 )
				return;

            // if the target has nothing set then optimize the whole process
			//
			if (targetNonDefaultSettings == 0 && (sourceNonDefaultSettings | requestedProps) == requestedProps)
			{
				// if the target hasn't been set, we can just copy the whole struct
				// while cloning the font data.
				//
				target = new AppearanceData( ref source );

				// Flag all of the propflags we have resolved and remove them from the oustanding propflags.
				//
				requestedProps = (AppearancePropFlags)( ( (long)requestedProps ) & ( ~(long)sourceNonDefaultSettings ) );
				return;
			}

			
			// Mask out flags we don't want to resovle that have been set on the target or the source
			// object to only at the end come up with ones that we want to resolve and are set on the
			// source object.
			//
			AppearancePropFlags propFlagsToResolve = requestedProps;
			propFlagsToResolve &= sourceNonDefaultSettings;
			propFlagsToResolve = (AppearancePropFlags)( ( (long)propFlagsToResolve ) & ( (~(long)targetNonDefaultSettings) ) );
			
			requestedProps = (AppearancePropFlags)( ( (long)requestedProps ) & ( (~(long)targetNonDefaultSettings) ) );


			// If there are no outstanding flags, then we've already resolved all we need to.
			if ( propFlagsToResolve == 0 )
				return;

			// Flag all of the propflags we have resolved and remove them from the oustanding propflags.
			//
			requestedProps = (AppearancePropFlags)( ( (long)requestedProps ) & ( (~(long)propFlagsToResolve) ) );

			for ( AppearancePropFlags propToProcess = AppearancePropFlags.BackColor;
				propToProcess <= propFlagsToResolve && 0 != propToProcess;
				propToProcess = (AppearancePropFlags)((long)propToProcess << 1) )
			{
				if ( 0 != ( propFlagsToResolve & propToProcess ) )
					MergeSinglePropHelper( propToProcess, ref target, ref source );
			}
		}


		#endregion //MergeAppearance

		#endregion // Private Methods

		#region Private Properties (Region)

		#region Owner


		internal Appearance Owner
		{
			get { return this.owner; }
			set
			{
				if ( this.owner != value )
				{
					this.owner = value;

					// Notify the new owner if the font data already exists
					//
					if ( this.HasFontDataBeenCreated && this.owner != null )
						this.owner.OnFontDataCreated();
				}
			}
		}
		#endregion // Owner

		#region BackColorAlpha


		/// <summary>
		/// The alpha to use for backcolor.
		/// </summary>
		public Alpha BackColorAlpha
		{
			get { return (Alpha)this.backColorAlpha; }

			set
			{
				if ( this.backColorAlpha != (int)value )
				{
					this.backColorAlpha = (byte)value;
					this.MaintainNonDefaultFlags( AppearancePropFlags.BackColorAlpha, value == Alpha.Default );
					if (this.owner!=null)
						((SubObjectBase)this.owner).NotifyPropChange(AppearancePropIds.BackColorAlpha);
				}
			}
		}
		#endregion // BackColorAlpha

		#region BackHatchStyle


		/// <summary>
		/// The background hatch style of the appearance
		/// </summary>
		public BackHatchStyle BackHatchStyle
		{
			get { return (BackHatchStyle)this.backHatchStyle; }
			set 
			{ 
				if ( (int)value != this.backHatchStyle )
				{
					this.backHatchStyle = (byte)value;
					this.MaintainNonDefaultFlags( AppearancePropFlags.BackHatchStyle, value == BackHatchStyle.Default );
					if (this.owner!=null)
						((SubObjectBase)this.owner).NotifyPropChange(AppearancePropIds.BackHatchStyle);

				}
			}
		}
		#endregion // BackHatchStyle

		#region BackGradientAlignment
		
		/// <summary>
		/// Indicates the direction in which the gradient is applied
		/// </summary>
		public GradientAlignment BackGradientAlignment
		{
			get { return (GradientAlignment)this.backGradientAlignment; }
			set 
			{
				if ( (int)value != this.backGradientAlignment )
				{
					this.backGradientAlignment = (byte)value;
					this.MaintainNonDefaultFlags( AppearancePropFlags.BackGradientAlignment, value == GradientAlignment.Default );
					if (this.owner!=null)
						((SubObjectBase)this.owner).NotifyPropChange(AppearancePropIds.BackGradientAlignment);

				}
			}
		}
		#endregion // BackGradientAlignment

		#region BackGradientStyle
		
		/// <summary>
		/// Determine how a gradient drawn across the foreground of the appearance is applied to the existing background, compared to the gradient.
		/// </summary>
		public GradientStyle BackGradientStyle 
		{
			get {
				

				return (GradientStyle)this.backGradientStyle; }
			set 
			{
				if ( (int)value != this.backGradientStyle )
				{
					this.backGradientStyle = (byte) value;


					this.MaintainNonDefaultFlags( AppearancePropFlags.BackGradientStyle, value == GradientStyle.Default );
					if (this.owner!=null)
						((SubObjectBase)this.owner).NotifyPropChange(AppearancePropIds.BackGradientStyle);

				}
			}
		}
		#endregion // BackGradientStyle

		#region BackColor


		/// <summary>
		/// The background color of the appearance.
		/// </summary>
		public Color BackColor
		{
			get { return this.backColor; }

			set
			{
				this.MaintainNonDefaultFlags( AppearancePropFlags.BackColor, value.IsEmpty );
				if (this.owner==null)
				{
					this.backColor = value;
				}
				else
				if (this.backColor != value)
				{
					this.backColor = value;
					((SubObjectBase)this.owner).NotifyPropChange(AppearancePropIds.BackColor);
				}
			}
		}
		#endregion // BackColor

		#region BackColor2


		/// <summary>
		/// The secondary background color of the appearance.
		/// </summary>
		public Color BackColor2
		{
			get { return this.backColor2; }

			set
			{
				this.MaintainNonDefaultFlags( AppearancePropFlags.BackColor2, value.IsEmpty );
				if (this.owner==null)
					this.backColor2 = value;
				else
				if (this.backColor2 != value)
				{
					this.backColor2 = value;
					((SubObjectBase)this.owner).NotifyPropChange(AppearancePropIds.BackColor2);
				}
			}
		}
		#endregion // BackColor2

		#region BackColorDisabled


		/// <summary>
		/// The optional background color of the appearance that is used when the owning object is in a disabled state.
		/// </summary>
		public Color BackColorDisabled
		{
			get { return this.backColorDisabled; }

			set
			{
				this.MaintainNonDefaultFlags( AppearancePropFlags.BackColorDisabled, value.IsEmpty );
				if (this.owner==null)
					this.backColorDisabled = value;
				else
				if (this.backColorDisabled != value)
				{
					this.backColorDisabled = value;
					((SubObjectBase)this.owner).NotifyPropChange(AppearancePropIds.BackColorDisabled);
				}
			}
		}
		#endregion // BackColorDisabled

		#region BackColorDisabled2


		/// <summary>
		/// The optional secondary background color of the appearance that is used when the owning object is in a disabled state.
		/// </summary>
		public Color BackColorDisabled2
		{
			get { return this.backColorDisabled2; }

			set
			{
				this.MaintainNonDefaultFlags( AppearancePropFlags.BackColorDisabled2, value.IsEmpty );
				if (this.owner==null)
					this.backColorDisabled2 = value;
				else
				if (this.backColorDisabled2 != value)
				{
					this.backColorDisabled2 = value;
					((SubObjectBase)this.owner).NotifyPropChange(AppearancePropIds.BackColorDisabled2);
				}
			}
		}
		#endregion // BackColorDisabled2


		#region AlphaLevel


		/// <summary>
		/// The level of opaqueness to use when drawing the owner object.
		/// </summary>
		public short AlphaLevel 
		{
			get { return this.alphaLevel; }

			set 
			{
				if ( this.alphaLevel != value )
				{
					// apply range checking
					if ( value < (short)0 || value > (short)255 )
					{
						throw new ArgumentOutOfRangeException(SR.GetString("LE_ArgumentOutOfRangeException_1"),value
							, SR.GetString("LE_ArgumentOutOfRangeException_2"));
					}
					this.alphaLevel = (byte)value;
					this.MaintainNonDefaultFlags( AppearancePropFlags.AlphaLevel, value == 0 );
					if (this.owner!=null)
						((SubObjectBase)this.owner).NotifyPropChange(AppearancePropIds.AlphaLevel);
				}
			}
		}
		#endregion // AlphaLevel
		
		#region ForegroundAlpha


		/// <summary>
		/// The alpha to use when drawing the foreground color.
		/// </summary>
		public Alpha ForegroundAlpha 
		{
			get { return (Alpha)this.foregroundAlpha; }

			set
			{
				if ( this.foregroundAlpha != (int)value )
				{
					this.foregroundAlpha = (byte)value;
					this.MaintainNonDefaultFlags( AppearancePropFlags.ForegroundAlpha, value == Alpha.Default );
					if (this.owner!=null)
						((SubObjectBase)this.owner).NotifyPropChange(AppearancePropIds.ForegroundAlpha);
				}
			}
		}
		#endregion // ForegroundAlpha

		#region ForeColor


		/// <summary>
		/// The foreground color of the appearance.
		/// </summary>
		public Color ForeColor
		{
			get { return this.foreColor; }

			set
			{
				this.MaintainNonDefaultFlags( AppearancePropFlags.ForeColor, value.IsEmpty );
				if (this.owner==null)
					this.foreColor = value;
				else
				if (this.foreColor != value)
				{
					this.foreColor = value;
					((SubObjectBase)this.owner).NotifyPropChange(AppearancePropIds.ForeColor);
				}
			}
		}
		#endregion // ForeColor

		#region ForeColorDisabled


		/// <summary>
		/// The optional foreground color of the appearance that is used when the owning object is in a disabled state.
		/// </summary>
		public Color ForeColorDisabled
		{
			get { return this.foreColorDisabled; }

			set
			{
				this.MaintainNonDefaultFlags( AppearancePropFlags.ForeColorDisabled, value.IsEmpty );
				if (this.owner==null)
					this.foreColorDisabled = value;
				else
				if (this.foreColorDisabled != value)
				{
					this.foreColorDisabled = value;
					((SubObjectBase)this.owner).NotifyPropChange(AppearancePropIds.ForeColorDisabled);
				}
			}
		}
		#endregion // ForeColorDisabled

		#region BorderAlpha


		/// <summary>
		/// The alpha to use for the border color.
		/// </summary>
		public Alpha BorderAlpha
		{
			get { return (Alpha)this.borderAlpha; }

			set
			{
				if ( this.borderAlpha != (int)value )
				{
					this.borderAlpha = (byte)value;
					this.MaintainNonDefaultFlags( AppearancePropFlags.BorderAlpha, value == Alpha.Default );
					if (this.owner!=null)
						((SubObjectBase)this.owner).NotifyPropChange(AppearancePropIds.BorderAlpha);
				}
			}
		}
		#endregion // BorderAlpha

		#region BorderColor


		/// <summary>
		/// The border color of the appearance.
		/// </summary>
		public Color BorderColor
		{
			get { return this.borderColor; }

			set
			{
				this.MaintainNonDefaultFlags( AppearancePropFlags.BorderColor, value.IsEmpty );
				if (this.owner==null)
					this.borderColor = value;
				else
				if (this.borderColor != value)
				{
					this.borderColor = value;
					((SubObjectBase)this.owner).NotifyPropChange(AppearancePropIds.BorderColor);
				}
			}
		}
		#endregion // BorderColor

		#region BorderColor2


		/// <summary>
		/// The secondary border color of the appearance.
		/// </summary>
		public Color BorderColor2
		{
			get { return this.borderColor2; }

			set
			{
				this.MaintainNonDefaultFlags( AppearancePropFlags.BorderColor2, value.IsEmpty );
				if (this.owner==null)
					this.borderColor2 = value;
				else
				if (this.borderColor2 != value)
				{
					this.borderColor2 = value;
					((SubObjectBase)this.owner).NotifyPropChange(AppearancePropIds.BorderColor2);
				}
			}
		}
		#endregion // BorderColor2

		#region BorderColor3D


		/// <summary>
		/// If the UIElement's BorderStyle is set to one of the 3D settings, you can 
		/// optionally set this value to control how the highlight and shadow colors are derived.
		/// </summary>
		public Color BorderColor3DBase
		{
			get { return this.borderColor3DBase; }
			set
			{
				this.MaintainNonDefaultFlags( AppearancePropFlags.BorderColor3DBase, value.IsEmpty );

				if ( this.owner == null )
				{
					this.borderColor3DBase = value;
				}
				else
				if ( this.borderColor3DBase != value )
				{
					this.borderColor3DBase = value;
					((SubObjectBase)this.owner).NotifyPropChange( AppearancePropIds.BorderColor3DBase );
				}
			}
		}
		#endregion // BorderColor3D


		#region CreateFont(Font, float)

		/// <summary>
		/// Method for creating a font based on its internal FontData
		/// </summary>
		/// <param name="baseFont">Base font to use in creating the font</param>
		/// <param name="scalingFactor">Value which, if different than 1,
		/// will cause the source font to be scaled first</param>
		/// <returns>A Font instance or Null if the appearance has no fonts</returns>
		public Font CreateFont(Font baseFont, float scalingFactor)
		{
			if (this.HasFontData == false && 1.0F == scalingFactor)
			{
				return null;
			}

			return this.FontData.CreateFont(baseFont, scalingFactor);
		}

		#endregion // CreateFont(Font, float)

		#region FontData


		/// <summary>
		/// Returns the FontData object that holds the font properties being used by this appearance object.
		/// </summary>
		public FontData FontData
		{
			get 
			{ 

				if (this.fontData == null)
				{
					// Instance the font data the first time this is accessed

					this.fontData = new FontData();

					// Notify the owner that the font data has been created
					//
					if (this.owner != null)
						this.owner.OnFontDataCreated();

				}
				
				return this.fontData; 
			}
		}

		#endregion // FontData

		#region HasFontData


		/// <summary>
		/// Returns true if a FontData object has been instanced to hold the font properties being used by this appearance object.
		/// </summary>
		[
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		EditorBrowsable(EditorBrowsableState.Advanced),
		Browsable(false)
		]
		public bool HasFontData
		{
			get 
			{
				bool hasFontData = false;

				if (this.fontData != null)
				{
					// Calling the ShouldSerialize method gives a better indication of whether we have 
					// font data since we want to know if we have any non-default values, so we don't
					// have to still apply the font from our AppearanceData
					//
					hasFontData = this.fontData.ShouldSerialize();
				}
				return hasFontData; 
			}
		}

		#endregion // HasFontData

		#region HasFontDataBeenCreated
		
		internal bool HasFontDataBeenCreated
		{
			get 
			{
				bool hasFontData = false;

				if (this.fontData != null)
				{
					hasFontData = true;
				}
				return hasFontData; 
			}
		}

		#endregion // HasFontDataBeenCreated

		#region ResetFontData


		/// <summary>
		/// Resets the FontData to its defaults.
		/// </summary>
		public void ResetFontData()
		{
			if ( this.fontData != null)
				this.fontData.Reset();
		}
		#endregion // ResetFontData

		#region ImageBackgroundOrigin


		/// <summary>
		/// The origin to use when drawing a background image.
		/// </summary>
		public ImageBackgroundOrigin ImageBackgroundOrigin
		{
			get { return (ImageBackgroundOrigin)this.imageBackgroundOrigin; }

			set 
			{ 
				if ( (int)value != this.imageBackgroundOrigin )
				{
					this.imageBackgroundOrigin = (byte)value;
					this.MaintainNonDefaultFlags( AppearancePropFlags.ImageBackgroundOrigin, value == ImageBackgroundOrigin.Relative );
					if (this.owner!=null)
						((SubObjectBase)this.owner).NotifyPropChange(AppearancePropIds.ImageBackgroundOrigin);

				}
			}
		}
		#endregion // ImageBackgroundOrigin

		#region ImageBackgroundStyle


		/// <summary>
		/// The style to use when drawing a background image.
		/// </summary>
		public ImageBackgroundStyle ImageBackgroundStyle
		{
			get { return (ImageBackgroundStyle)this.imageBackgroundStyle; }

			set 
			{
				if ( (int)value != this.imageBackgroundStyle )
				{
					this.imageBackgroundStyle = (byte)value;
					this.MaintainNonDefaultFlags( AppearancePropFlags.ImageBackgroundStyle, value == ImageBackgroundStyle.Default );
					if (this.owner!=null)
						((SubObjectBase)this.owner).NotifyPropChange(AppearancePropIds.ImageBackgroundStyle);
				}
			}
		}
		#endregion // ImageBackgroundStyle

		#region Cursor
		/// <summary>
		/// The mouse cursor to use when the mouse is over the owner object's rect.
		/// </summary>
		public Cursor Cursor
		{
			get { return this.cursor; }

			set
			{
				if (value != this.cursor)
				{
					this.cursor = value;
					this.MaintainNonDefaultFlags( AppearancePropFlags.Cursor, value == null );
					if (this.owner!=null)
						((SubObjectBase)this.owner).NotifyPropChange(AppearancePropIds.Cursor);
				}
			}
		}
		#endregion // Cursor

		#region TextTrimming

		/// <summary>
		/// Indicates how text should be trimmed by text UIElements when there is not enough room to display all of the text.
		/// </summary>
		public TextTrimming TextTrimming 
		{
			get { return (TextTrimming)this.textTrimming; }

			set 
			{ 
				if ( (int)value != this.textTrimming )
				{
					this.textTrimming = (byte)value;
					this.MaintainNonDefaultFlags( AppearancePropFlags.TextTrimming, value == TextTrimming.Default );
					if (this.owner!=null)
						((SubObjectBase)this.owner).NotifyPropChange(AppearancePropIds.TextTrimming);
				}
			}
		}
		#endregion // TextTrimming

		#region TextHAlign


		/// <summary>
		/// The horizontal alignment to use when drawing text.
		/// </summary>
		public HAlign TextHAlign 
		{
			get { return (HAlign)this.textHAlign; }

			set 
			{ 
				if ( (int)value != this.textHAlign )
				{
					this.textHAlign = (byte)value;
					this.MaintainNonDefaultFlags( AppearancePropFlags.TextHAlign, value == HAlign.Default );
					if (this.owner!=null)
						((SubObjectBase)this.owner).NotifyPropChange(AppearancePropIds.TextHAlign);
				}
			}
		}
		#endregion // TextHAlign

		#region TextVAlign


		/// <summary>
		/// The vertical alignment to use when drawing text.
		/// </summary>
		public VAlign TextVAlign 
		{
			get { return (VAlign)this.textVAlign; }

			set 
			{
				if ( (int)value != this.textVAlign )
				{
					this.textVAlign = (byte)value;
					this.MaintainNonDefaultFlags( AppearancePropFlags.TextVAlign, value == VAlign.Default );
					if (this.owner!=null)
						((SubObjectBase)this.owner).NotifyPropChange(AppearancePropIds.TextVAlign);

				}
			}
		}
		#endregion // TextVAlign

		#region ImageHAlign


		/// <summary>
		/// The horizontal alignment to use when drawing an image.
		/// </summary>
		public HAlign ImageHAlign 
		{
			get { return (HAlign)this.imageHAlign; }

			set 
			{ 
				if ( (int)value != this.imageHAlign )
				{
					this.imageHAlign = (byte)value;
					this.MaintainNonDefaultFlags( AppearancePropFlags.ImageHAlign, value == HAlign.Default );
					if (this.owner!=null)
						((SubObjectBase)this.owner).NotifyPropChange(AppearancePropIds.ImageHAlign);
				}
			}

		}
		#endregion // ImageHAlign

		#region ImageVAlign


		/// <summary>
		/// The vertical alignment to use when drawing an image.
		/// </summary>
		public VAlign ImageVAlign 
		{
			get { return (VAlign)this.imageVAlign; }

			set 
			{ 
				if ( (int)value != this.imageVAlign )
				{
					this.imageVAlign = (byte)value;
					this.MaintainNonDefaultFlags( AppearancePropFlags.ImageVAlign, value == VAlign.Default );
					if (this.owner!=null)
						((SubObjectBase)this.owner).NotifyPropChange(AppearancePropIds.ImageVAlign);
				}
			}
		}
		#endregion // ImageVAlign

		#region ImageBackground


		/// <summary>
		/// The background image of an owner object. This image is normally drawn behind other content when the owner object is being drawn.
		/// </summary>
		public Image ImageBackground
		{
			get { return this.imageBackground; }

			set
			{
				if ( value != this.imageBackground )
				{
					this.imageBackground = value;
					this.MaintainNonDefaultFlags( AppearancePropFlags.ImageBackground, value == null );
					if (this.owner!=null)
						((SubObjectBase)this.owner).NotifyPropChange(AppearancePropIds.ImageBackground);
				}
			}
		}
		#endregion ImageBackground

		#region ImageBackgroundAlpha


		/// <summary>
		/// Apha level to use when drawing the owner's background image.
		/// </summary>
		public Alpha ImageBackgroundAlpha 
		{
			get { return (Alpha)this.imageBackgroundAlpha; }

			set
			{
				if ( (int)value != this.imageBackgroundAlpha )
				{
					this.imageBackgroundAlpha = (byte)value;
					this.MaintainNonDefaultFlags( AppearancePropFlags.ImageBackgroundAlpha, value == Alpha.Default );
					if (this.owner!=null)
						((SubObjectBase)this.owner).NotifyPropChange(AppearancePropIds.ImageBackgroundAlpha);
				}
			}
		}
		#endregion // ImageBackgroundAlpha

		#region Image


		/// <summary>
		/// The image that should be drawn in the owner object. The image is normally also drawn in conjunction with text.
		/// </summary>
		/// <remarks>
		/// <p class="body">Can be an int, string, or a reference to an actual Image object.</p></remarks>
		public object Image
		{
			get { return this.image; }

			set
			{
				if ( value != this.image )
				{
					this.image = value;
					this.MaintainNonDefaultFlags( AppearancePropFlags.Image, value == null );
					if (this.owner!=null)
						((SubObjectBase)this.owner).NotifyPropChange(AppearancePropIds.Image);

				}
			}
		}

		#endregion // Image

		#region GetBackColor


		/// <summary>
		/// Returns a Color object appropriate for the requested enabled state.
		/// </summary>
		/// <param name="enabled">True to return the backcolor, False to return the backcolordisabled.</param>
		public Color GetBackColor( bool enabled )
		{
			if ( !enabled && this.HasPropertyBeenSet( AppearancePropFlags.BackColorDisabled ) )
				return this.BackColorDisabled;
			else
				return this.BackColor;
		}
		#endregion // GetBackColor

		#region GetBackColor2

		/// <summary>
		/// Returns a gradient fill color.
		/// </summary>
		/// <param name="enabled">True to return the backcolor, False to return the backcolordisabled.</param>
		/// <returns>Gradient Fill Color.</returns>
		public Color GetBackColor2( bool enabled )
		{
			// If disabled and the property has been set...
			if ( !enabled && this.HasPropertyBeenSet( AppearancePropFlags.BackColorDisabled2 ) )
				return this.BackColorDisabled2;

			// If BackColor2 property has been set...
			if ( this.HasPropertyBeenSet( AppearancePropFlags.BackColor2 ) )
				return this.BackColor2;

			return this.GetBackColor( enabled );
		}
		#endregion // GetBackColor2

		#region GetForeColor

		/// <summary>
		/// Returns a Color object appropriate for the requested enabled state.
		/// </summary>
		/// <param name="enabled">True to return the ForeColor, False to return the ForeColorDisabled.</param>
		public Color GetForeColor( bool enabled )
		{
			if (enabled)
				return this.ForeColor;

			// Fall back to the system color GrayText when no disabled fore color was set
			//
			return	this.HasPropertyBeenSet( AppearancePropFlags.ForeColorDisabled )
						?	this.ForeColorDisabled
						:	SystemColors.GrayText;
		}
		#endregion // GetForeColor

		#region GetImage


		/// <summary>
		/// Returns the image, looking it up in the image list when it is specified by an index or string key.
		/// </summary>
		/// <param name="imageList">The image list to use, to retrieve the image based upon an index or string key.</param>

		public Image GetImage (ImageList imageList)
		{
			return GetImageFromImageList(this.image, imageList);
		}

		/// <summary>
		/// Returns the image, looking it up in the image list when it is specified by an index or string key.
		/// </summary>
		/// <param name="image">The image object.</param>
		/// <param name="imageList">The image list to use, to retrieve the image based upon an index or string key.</param>
		internal static Image GetImageFromImageList(object image, ImageList imageList)
		{
			// If the internal image is not set, return null
			//
			if ( image == null )
				return null;

			// If the internal image specification is an image, we can just cast it
			// to an Image and not look it up using the image list and index.
			//
			Image img = image as Image;

			if ( img != null )
				return img;


			if (imageList != null)
			{
				int index = -1;
				Type t = image.GetType();
				
				// Handle string keys
				if ( image is string )
				{
					img = imageList.Images[image as string];
					if ( img != null )
						return img;
				}

				// Use the convert class to handle more situations (longs, shorts, etc)
				// Also, use a type converter to manage user defined imageindex objects
				//
				if ( image is IConvertible )
				{
					try { index = Convert.ToInt32(image); }
					catch ( InvalidCastException ) { }
					catch ( FormatException ) { }
				}
				else
				{
					TypeConverter tConv = TypeDescriptor.GetConverter(t);

					if ( tConv.CanConvertTo( typeof( int ) ) )
					{
						index = (int)tConv.ConvertTo(image, typeof ( int ) );
					}
				}
		


				// check for validity
				if ( index > -1 && index < imageList.Images.Count )
				{
					img = imageList.Images[ index ];
				}
			}



			return img;		
		
		}

		#endregion // GetImage

		#region GetImageBackground

		/// <summary>
		/// Returns the image background image that should be used.
		/// </summary>
		public Image GetImageBackground( bool enabled )
		{
			if ( false == enabled && null != this.imageBackgroundDisabled )
				return this.imageBackgroundDisabled;
			else
				return this.imageBackground;
		}

		internal static Image GetImageBackground(
			bool enabled, 
			Image imageBackground, Image imageBackgroundDisabled)
		{
			if (false == enabled && null != imageBackgroundDisabled)
				return imageBackgroundDisabled;
			else
				return imageBackground;
		}
		#endregion // GetImageBackground

		#region ImageAlpha


		/// <summary>
		/// Alpha level to use when drawing the owner's image.
		/// </summary>
		public Alpha ImageAlpha
		{
			get { return (Alpha)this.imageAlpha; }

			set
			{
				if ( (int)value != this.imageAlpha )
				{
					this.imageAlpha = (byte)value;
					this.MaintainNonDefaultFlags( AppearancePropFlags.ImageAlpha, value == Alpha.Default );
					if (this.owner!=null)
						((SubObjectBase)this.owner).NotifyPropChange(AppearancePropIds.ImageAlpha);

				}
			}
		}
		#endregion // ImageAlpha

		#region ThemedElementAlpha

		/// <summary>
		/// Alpha to use for subelements drawn by ThemedElementUIElement.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// ThemedElementAlpha is to be used for getting an alpha value for subelements drawn by ThemedElementUIElement. It specifies
		/// wheather the colors drawn based on the theme need to be translucent.
		/// </para>
		/// </remarks>
		public Alpha ThemedElementAlpha 
		{
			get { return (Alpha)this.themedElementAlpha; }

			set
			{
				if ( (int)value != this.themedElementAlpha )
				{
					this.themedElementAlpha = (byte)value;
					this.MaintainNonDefaultFlags( AppearancePropFlags.ThemedElementAlpha, value == Alpha.Default );
					if (this.owner!=null)
						((SubObjectBase)this.owner).NotifyPropChange(AppearancePropIds.ThemedElementAlpha);

				}
			}
		}
		#endregion // ThemedElementAlpha	

		#region InitializeFontData
		// Made this internal because it should only be accessed via the Appearance.
		// This is used during serialization if the font object's values are not
		// set to the defaults.
		//
		internal void InitializeFontData(FontData fontData)
		{
			// This method is used to initialize the fontDtata.
			//		
			this.fontData = fontData;

			if (this.fontData != null && this.owner != null)
				this.owner.OnFontDataCreated();

		}

		#endregion //InitalizeFontData

		#region HasPropertyBeenSet

		/// <summary>
		/// Returns true if the specified property has been set
		/// </summary>
		/// <param name="requestedProp">Property that we need to see if it was set</param>
		/// <returns>True if the property passed in was set</returns>
		public bool HasPropertyBeenSet(AppearancePropFlags requestedProp)
		{
			return ((this.NonDefaultSettings & requestedProp ) != 0);
		}

		/// <summary>
		/// Returns true if any of the props specified have been set
		/// </summary>
		/// <param name="propertiesToCheck">Properties that we need to see if they were set</param>
		/// <returns>True if any of the properties passed in were set</returns>
		public bool HavePropertiesBeenSet( AppearancePropFlags propertiesToCheck )
		{
			return 0 != ( propertiesToCheck & NonDefaultSettings );
		}
		#endregion HasPropertyBeenSet

		#region NonDefaultSettings

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
		public AppearancePropFlags NonDefaultSettings 
		{ 
			get 
			{
                if (null != this.fontData)

					// Combine our own flags with the flags of the font data.
					// 
					return this.nonDefaultSettings | this.fontData.NonDefaultSettings; 


                return this.nonDefaultSettings; 
			}
		}

		#endregion // NonDefaultSettings

		#region Public Instance Methods

		#region AppendNonDefaultPropertyCount

		
		// Pass in the StringBuilder so we don't have to create a new string every time we call this.
		//
		internal void AppendNonDefaultPropertyCount( System.Text.StringBuilder sb, bool prefixAdded )
		{
			int propCount = 0;
			long flag = 1;

			AppearancePropFlags nonDefaultSettings = this.NonDefaultSettings;

			// Skip all this if no non-default settings
			//
			if ( nonDefaultSettings == 0 )
				return;

			// Cycle thru the flags
			while ( nonDefaultSettings != 0 )
			{
				// if the single flag value matches count it
				//
				if ( 0 != (nonDefaultSettings & (AppearancePropFlags)flag) )
				{
					propCount++;

					nonDefaultSettings &= ~(AppearancePropFlags)flag;
				}

				flag <<= 1;
			}

			if ( prefixAdded )
				sb.Append( " - " );
			
			string formatString = SR.GetString("PropertiesModifiedLiteral");

			try
			{
				sb.Append( 
					string.Format( formatString, propCount.ToString() )
					);
			}
			catch (FormatException) { /* Ignore exception if this happens. This should never happen. */ }
		}
		#endregion //AppendNonDefaultPropertyCount
		#region SetOwner

		/// <summary>
		/// Sets the owner to a specific object.
		/// </summary>
		/// <param name="owner">Owner of the new AppearanceData structure.</param>
		internal void InternalSetOwner(Appearance owner)
		{
			this.owner = owner;
		}
		#endregion // SetOwner

		#region MaintainNonDefaultFlags

		// Encapsulated the opearation that gets performed quite often into a single
		// function.
		//
		private void MaintainNonDefaultFlags( AppearancePropFlags propFlag, bool isDefault )
		{
			if ( isDefault )
			{
				this.nonDefaultSettings &= ~propFlag;
			}
			else
			{
				this.nonDefaultSettings |= propFlag;
			}
		}
		#endregion // MaintainNonDefaultFlags

		#region ImageBackgroundStretchMargins
		/// <summary>
		/// A reference to the AppearanceData's ImageBackgroundStretchMargins.
		/// </summary>
		public ImageBackgroundStretchMargins ImageBackgroundStretchMargins
		{
			get
			{
				// If the ImageBackgroundStretchMargins is null, return Empty.
				// 
				if ( null == this.imageBackgroundStretchMargins )
					this.imageBackgroundStretchMargins = ImageBackgroundStretchMargins.Empty;

				return this.imageBackgroundStretchMargins; 
			}
			set 
			{ 
				// check for reset
				if ( (object)value != (object)this.imageBackgroundStretchMargins )
				{
					this.imageBackgroundStretchMargins = value;
					this.MaintainNonDefaultFlags( 
						AppearancePropFlags.ImageBackgroundStretchMargins,
						ImageBackgroundStretchMargins.Empty.Equals( value ) );

					if ( null != this.owner )
						((SubObjectBase)this.owner).NotifyPropChange(AppearancePropIds.ImageBackgroundStretchMargins);
				}
			}
		}
		#endregion // ImageBackgroundStretchMargins	

		#region ImageBackgroundDisabled

		/// <summary>
		/// Returns or sets the contents of the image that is displayed when a user interface (UI) element is disabled.
		/// </summary>
		public System.Drawing.Image ImageBackgroundDisabled
		{
			get
			{
				return this.imageBackgroundDisabled;
			}
			set
			{
				// check for reset
				if ( value != this.imageBackgroundDisabled )
				{
					this.imageBackgroundDisabled = value;
					this.MaintainNonDefaultFlags( 
						AppearancePropFlags.ImageBackgroundDisabled,
						null == value );

					if ( null != this.owner )
						((SubObjectBase)this.owner).NotifyPropChange(AppearancePropIds.ImageBackgroundDisabled);
				}
			}
		}
		#endregion // ImageBackgroundDisabled

		#endregion // Public Instance Methods

		#endregion // Private Properties 

	}
	#endregion // AppearanceData
}
