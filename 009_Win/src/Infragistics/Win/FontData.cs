#region Using directives

using System;
using System.Drawing;
using System.ComponentModel;
using System.Collections.Specialized;
using System.Drawing.Design;
using System.Runtime.Serialization;
using System.Globalization;
using System.Text;

using Infragistics.Win;
using System.Security.Permissions;


#endregion Using directives

namespace Infragistics.Win
{
	/// <summary>
	/// Class that implements the font data portion of the <see cref="Infragistics.Win.Appearance"/> object.
	/// </summary>
	/// <remarks>
	/// <p class="body">This class maintains a <see cref="Infragistics.Win.FontData.Name"/>, <see cref="Infragistics.Win.FontData.SizeInPoints"/>, <see cref="Infragistics.Win.FontData.Bold"/>, <see cref="Infragistics.Win.FontData.Italic"/>, <see cref="Infragistics.Win.FontData.Strikeout"/>, <see cref="Infragistics.Win.FontData.Underline"/>. Instances of this class are exposed by the <see cref="Infragistics.Win.Appearance.FontData"/> property.</p>
	/// <seealso cref="Infragistics.Win.Appearance"/>
	/// </remarks>
	[ TypeConverter( typeof( ExpandableObjectConverter ) ),
	Serializable()  ]
	public sealed class FontData : Infragistics.Shared.SubObjectBase, ISerializable
	{
		#region Private/Internal Constants

		private const string TrueAsString = "True";
		private const string FalseAsString = "False";
		private const string DefaultAsString = "Default";

		/// <summary>
		/// The appearance properties resolved when no narrower set is asked for: every rendering property, the font data among them.
		/// </summary>
		public const AppearancePropFlags DefaultResolveOrder = AppearancePropFlags.AllRender;

		#endregion Private/Internal Constants

		#region Private Vars

		private string							name						= null;

		private float							sizeinpoints				= 0;
		private DefaultableBoolean				bold						= DefaultableBoolean.Default;
		private DefaultableBoolean				italic						= DefaultableBoolean.Default;
		private DefaultableBoolean				strikeout					= DefaultableBoolean.Default;
		private DefaultableBoolean				underline					= DefaultableBoolean.Default;
		private AppearancePropFlags				nonDefaultSettings			= 0;

		[ ThreadStatic ]
		private static StringCollection invalidFontList = null;

		private Appearance owner = null;

		#endregion Private Vars

		#region Constructors

		/// <summary>
		/// Initializes a new <b>FontData</b> object
		/// </summary>
		public FontData()
		{
		}

		#endregion Constructors

		#region Deserialization Constructor
		private FontData(SerializationInfo info, StreamingContext context)
		{
			foreach ( SerializationEntry entry in info )
			{
				string serializationName = entry.Name;



				string value = serializationName;

				switch ( value )
				{
					case "Name":
						this.name = (string)Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof(string), this.name );
						MaintainNonDefaultFlags( AppearancePropFlags.FontName, null == this.name || 0 == this.name.Length );
						break;
					case "SizeInPoints":
						this.sizeinpoints = (float)Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof(float), this.sizeinpoints );
						MaintainNonDefaultFlags( AppearancePropFlags.FontSize, 0 == this.sizeinpoints );
						break;
					case "Bold":
						this.bold = (DefaultableBoolean)Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof( DefaultableBoolean ), this.bold );
						MaintainNonDefaultFlags( AppearancePropFlags.FontBold, DefaultableBoolean.Default == this.bold );
						break;
					case "Italic":
						this.italic = (DefaultableBoolean)Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof( DefaultableBoolean ), this.italic );
						MaintainNonDefaultFlags( AppearancePropFlags.FontItalic, DefaultableBoolean.Default == this.italic );
						break;
					case "Strikeout":
						this.strikeout = (DefaultableBoolean)Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof( DefaultableBoolean ), this.strikeout );
						MaintainNonDefaultFlags( AppearancePropFlags.FontStrikeout, DefaultableBoolean.Default == this.strikeout );
						break;
					case "Underline":
						this.underline = (DefaultableBoolean)Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof( DefaultableBoolean ), this.underline );
						MaintainNonDefaultFlags( AppearancePropFlags.FontUnderline, DefaultableBoolean.Default == this.underline );
						break;
					case "Tag":
						this.DeserializeTag( entry );
						break;
				}
			}
		}
		#endregion Deserialization Constructor


		#region Base Class Overrides
		[ SecurityPermissionAttribute( SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter ) ]
		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
		{
			 
			if ( null != this.name && 0 < this.name.Length )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "Name", this.name );

			if ( 0 < this.sizeinpoints )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "SizeInPoints", this.sizeinpoints );

			if ( DefaultableBoolean.Default != this.bold )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "Bold", this.bold );

			if ( DefaultableBoolean.Default != this.italic )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "Italic", this.italic );

			if ( DefaultableBoolean.Default != this.strikeout )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "Strikeout", this.strikeout );

			if ( DefaultableBoolean.Default != this.underline )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "Underline", this.underline );

			this.SerializeTag( info );
		}

		/// <summary>
		/// Resets all properties to their default values
		/// </summary>
		public void Reset()
		{
			this.name					= null;
			this.sizeinpoints			= 0;
			this.bold					= DefaultableBoolean.Default;
			this.italic					= DefaultableBoolean.Default;
			this.strikeout				= DefaultableBoolean.Default;
			this.underline				= DefaultableBoolean.Default;
			this.nonDefaultSettings		= 0;

			this.ResetTag();

			// Notify property changed listeners
			//
			this.NotifyPropChange( AppearancePropIds.FontData );
		}

		#endregion Base Class Overrides

		#region Methods

		internal bool ShouldSerialize()
		{
			return this.nonDefaultSettings != 0 || this.ShouldSerializeTag();
		}


		internal Font CreateFont( Font baseFont )
		{
			return this.CreateFont( baseFont, 1 );
		}

		internal Font CreateFont( Font baseFont, float scalingFactor )
		{
			if ( null == baseFont )
				throw new ArgumentNullException(Infragistics.Shared.SR.GetString("LE_ArgumentNullException_37"), Infragistics.Shared.SR.GetString("LE_ArgumentNullException_38")); // null baseFont


			if ( !this.IsFontDifferentThanBase( baseFont, scalingFactor ) )
				return null;

			FontStyle fontStyle = FontStyle.Regular;

			if ( DefaultableBoolean.Default == this.bold )
			{
				if ( baseFont.Bold )
					fontStyle |= FontStyle.Bold;
			}
			else
			{
				if ( FontData.IsTrue( this.bold ) )
					fontStyle |= FontStyle.Bold;
			}


			if ( DefaultableBoolean.Default == this.italic )
			{
				if ( baseFont.Italic )
					fontStyle |= FontStyle.Italic;
			}
			else
			{
				if ( FontData.IsTrue( this.italic ) )
					fontStyle |= FontStyle.Italic;
			}


			if ( DefaultableBoolean.Default == this.strikeout )
			{
				if ( baseFont.Strikeout )
					fontStyle |= FontStyle.Strikeout;
			}
			else
			{
				if ( FontData.IsTrue( this.strikeout ) )
					fontStyle |= FontStyle.Strikeout;
			}


			if ( DefaultableBoolean.Default == this.underline )
			{
				if ( baseFont.Underline )
					fontStyle |= FontStyle.Underline;
			}
			else
			{
				if ( FontData.IsTrue( this.underline ) )
					fontStyle |= FontStyle.Underline;
			}

			// The scaling factor should be used here as well. This is called
			// from a couple of places where we are setting up the appearance's
			// resolved font for scaling.
			//
			float sizeInPoints = baseFont.SizeInPoints;

			if (this.sizeinpoints > 0 && this.sizeinpoints != sizeInPoints)
				sizeInPoints = this.sizeinpoints * scalingFactor;

			FontFamily fontFamily = baseFont.FontFamily;

			if ( null != this.name && 0 < this.name.Length )
			{
				if ( !FontData.IsInvalidFontFamily( this.name ) )
				{
					try
					{
						try
						{
							fontFamily = new System.Drawing.FontFamily( this.name );
						}
						catch 
						{
							FontData.AddInvalidFontFamily( this.name );
							throw;
						}

						FontStyle nonBaseFontStyle = FontStyle.Regular; 

						// If the font style is not available then we'll update our font style so that 
						// we use one of the other font styles. We will check for italic/bold and use
						// those if any is available. We won't worry about strikeout or underline.
						//
						if ( !fontFamily.IsStyleAvailable(fontStyle) )
						{
							// try removing the italic
							nonBaseFontStyle = fontStyle & (FontStyle.Bold | FontStyle.Italic);
							FontStyle origFontStyle = fontStyle & ~nonBaseFontStyle;
							
							if ((nonBaseFontStyle & FontStyle.Italic) != 0)
								nonBaseFontStyle ^= FontStyle.Italic;

							if (!fontFamily.IsStyleAvailable(nonBaseFontStyle))
							{
								// try removing the bold
								if ((fontStyle & FontStyle.Italic) != 0)
									nonBaseFontStyle |= FontStyle.Italic;
								
								if ((nonBaseFontStyle & FontStyle.Bold) != 0)
									nonBaseFontStyle ^= FontStyle.Bold;

								if (!fontFamily.IsStyleAvailable(nonBaseFontStyle))
								{
									// try italic
									if ((fontStyle & (FontStyle.Bold | FontStyle.Italic)) != 0)
										nonBaseFontStyle = FontStyle.Italic;

									if (!fontFamily.IsStyleAvailable(nonBaseFontStyle))
									{
										// try bold/regular (the only thing left)
										nonBaseFontStyle = FontStyle.Regular;
										if (fontFamily.IsStyleAvailable(FontStyle.Bold))
											nonBaseFontStyle = FontStyle.Bold;
										else if (fontFamily.IsStyleAvailable(FontStyle.Italic))
											nonBaseFontStyle = FontStyle.Italic;

									}
								}
							}

							fontStyle = nonBaseFontStyle | origFontStyle;
						}
					}
					catch
					{
					}

				}

			}

			try
			{
				return new Font( fontFamily, sizeInPoints, fontStyle, GraphicsUnit.Point );
			}
			catch ( Exception )
			{
				return null;
			}
			finally
			{
				if (null != fontFamily && !Object.ReferenceEquals(fontFamily, baseFont.FontFamily))
					fontFamily.Dispose();
			}
		}

		internal bool IsSameFont( FontData fontData )
		{
			if ( null == fontData )
				return ! ( ShouldSerialize() );

			if ( this.bold == fontData.bold 
				&& this.italic == fontData.italic 
				&& this.sizeinpoints == fontData.sizeinpoints 
				&& this.strikeout == fontData.strikeout 
				&& this.underline == fontData.underline )
				return String.Compare( this.name, fontData.name, true, CultureInfo.CurrentCulture ) == 0;
			else
				return false;
		}


		internal bool IsSameFont( System.Drawing.Font baseFont, Font font )
		{
			return this.IsSameFont( baseFont, font, 1 );
		}

		/// <summary>
		/// Same as IsSameFont method, except that it return true only if the specified fonts really look the same,
		/// meaning true if the fonts are the same, or if one of the fonts uses default is equal to the font of the control.
		/// </summary>
		public bool IsSameFont( System.Drawing.Font baseFont, FontData fontData )
		{
			if ( this.bold != fontData.bold )
			{
				if ( this.bold != DefaultableBoolean.Default && FontData.IsTrue( this.bold ) != baseFont.Bold )
					return false;
				if ( fontData.bold != DefaultableBoolean.Default && FontData.IsTrue( fontData.bold ) != baseFont.Bold )
					return false;
			}

			if ( this.italic != fontData.italic )
			{
				if ( this.italic != DefaultableBoolean.Default && FontData.IsTrue( this.italic ) != baseFont.Italic )
					return false;
				if ( fontData.italic != DefaultableBoolean.Default && FontData.IsTrue( fontData.italic ) != baseFont.Italic )
					return false;
			}

			if ( this.strikeout != fontData.strikeout )
			{
				if ( this.strikeout != DefaultableBoolean.Default && FontData.IsTrue( this.strikeout ) != baseFont.Strikeout )
					return false;
				if ( fontData.strikeout != DefaultableBoolean.Default && FontData.IsTrue( fontData.strikeout ) != baseFont.Strikeout )
					return false;
			}

			if ( this.underline != fontData.underline )
			{
				if ( this.underline != DefaultableBoolean.Default && FontData.IsTrue( this.underline ) != baseFont.Underline )
					return false;

				if ( fontData.underline != DefaultableBoolean.Default && FontData.IsTrue( fontData.underline ) != baseFont.Underline )
					return false;
			}

			if ( this.sizeinpoints != fontData.sizeinpoints )
			{
				if ( this.sizeinpoints > 0.0f && this.sizeinpoints != baseFont.SizeInPoints )
					return false;

				if ( fontData.sizeinpoints > 0.0f && fontData.sizeinpoints != baseFont.SizeInPoints )
					return false;
			}


			
			const string EmptyString = "";

			string this_name = null != this.name ? this.name : EmptyString;
			string fontData_name = null != fontData.name ? fontData.name : EmptyString;

			if ( String.Compare( this_name, fontData_name, true, CultureInfo.CurrentCulture ) != 0 )
			{
				if ( null != this.name && 0 < this.name.Length && String.Compare( this.name, baseFont.Name, true, CultureInfo.CurrentCulture ) != 0 )
					return false;

				if ( null != fontData.name && 0 < fontData.name.Length && String.Compare( fontData.name, baseFont.Name, true, CultureInfo.CurrentCulture ) != 0 )
					return false;
			}

			return true;
		}

		internal bool IsSameFont( System.Drawing.Font baseFont, Font font, float scalingFactor )
		{
			if ( DefaultableBoolean.Default == this.bold )
			{
				if ( baseFont.Bold != font.Bold )
					return false;
			}
			else
			{
				if ( FontData.IsTrue( this.bold ) != font.Bold )
					return false;
			}

			if ( DefaultableBoolean.Default == this.italic )
			{
				if ( baseFont.Italic != font.Italic )
					return false;
			}
			else
			{
				if ( FontData.IsTrue( this.italic ) != font.Italic )
					return false;
			}


			if ( DefaultableBoolean.Default == this.strikeout )
			{
				if ( baseFont.Strikeout != font.Strikeout )
					return false;
			}
			else
			{
				if ( FontData.IsTrue( this.strikeout ) != font.Strikeout )
					return false;
			}
				

			if ( DefaultableBoolean.Default == this.underline )
			{
				if ( baseFont.Underline != font.Underline )
					return false;
			}
			else
			{
				if ( FontData.IsTrue( this.underline ) != font.Underline )
					return false;
			}

			if ( this.sizeinpoints * scalingFactor > 0.0 )
			{
				if ( this.sizeinpoints * scalingFactor != font.SizeInPoints )
					return false;
			}
			else
			{
				if ( baseFont.SizeInPoints != font.SizeInPoints )
					return false;
			}

			string name = font.Name;

			if ( null != this.name && 0 < this.name.Length && !FontData.IsInvalidFontFamily( this.name ) )
			{					
				if ( this.name != name )
					return false;
			}
			else
				if ( name != baseFont.Name )
				return false;

			return true;
		}

		/// <summary>
		/// Returns the string representation of this object.
		/// </summary>
		public override string ToString()
		{
			if ( !this.ShouldSerialize() )
				return FontData.DefaultAsString;

			StringBuilder stringBuilder = new StringBuilder( this.name, 100 );

			bool needsTrailingComma = null != this.name && 0 != this.name.Length;

			if ( 0.0f < this.sizeinpoints )
			{
				AppendSeparatorHelper( stringBuilder, ref needsTrailingComma );				
				stringBuilder.Append( this.sizeinpoints );
				stringBuilder.Append( "pt" );

				needsTrailingComma = true;
			}

			if ( DefaultableBoolean.Default != this.bold )
			{
				AppendSeparatorHelper( stringBuilder, ref needsTrailingComma );
				stringBuilder.Append( "Bold=" );
				stringBuilder.Append( FontData.IsTrue( this.bold ).ToString() );

				needsTrailingComma = true;
			}

			if ( DefaultableBoolean.Default != this.italic )
			{
				AppendSeparatorHelper( stringBuilder, ref needsTrailingComma );
				stringBuilder.Append( "Italic=" );
				stringBuilder.Append( FontData.IsTrue( this.italic ).ToString() );

				needsTrailingComma = true;
			}


		

			if ( DefaultableBoolean.Default != this.underline )
			{
				AppendSeparatorHelper( stringBuilder, ref needsTrailingComma );
				stringBuilder.Append( "Underline=" );
				stringBuilder.Append( FontData.IsTrue( this.underline ).ToString() );

				needsTrailingComma = true;
			}

			if ( DefaultableBoolean.Default != this.strikeout )
			{
				AppendSeparatorHelper( stringBuilder, ref needsTrailingComma );
				stringBuilder.Append( "Strikeout=" );
				stringBuilder.Append( FontData.IsTrue( this.strikeout ).ToString() );

				needsTrailingComma = true;
			}

			return stringBuilder.ToString();
		}

		private static void AppendSeparatorHelper( StringBuilder sb, ref bool needsTrailingComma )
		{
			if ( needsTrailingComma )
			{
				sb.Append(", ");
				needsTrailingComma = false;		// prepare for the next api to need the comma
			}
		}


		internal bool IsFontDifferentThanBase( System.Drawing.Font baseFont )
		{
			return IsFontDifferentThanBase( baseFont, 1 );
		}

		internal bool IsFontDifferentThanBase( System.Drawing.Font baseFont, float scalingFactor )
		{
			if ( null != this.name && 0 < this.name.Length 
				&& !FontData.IsInvalidFontFamily( this.name )
				&& this.name != baseFont.Name )
				return true;
			
			if ( this.sizeinpoints * scalingFactor > 0 && this.sizeinpoints * scalingFactor != baseFont.SizeInPoints )
				return true;
			
			if ( this.bold != DefaultableBoolean.Default  
				&& baseFont.Bold != FontData.IsTrue( this.bold ) )
				return true;
			
			if ( this.italic != DefaultableBoolean.Default  
				&& baseFont.Italic != FontData.IsTrue( this.italic ) )
				return true;
			
			if ( this.strikeout != DefaultableBoolean.Default  
				&& baseFont.Strikeout != FontData.IsTrue( this.strikeout ) )
				return true;
			
			if ( this.underline != DefaultableBoolean.Default 
				&& baseFont.Underline != FontData.IsTrue( this.underline ) )
				return true;
			
			return false;
		}


		private static bool IsTrue( DefaultableBoolean value )
		{
			return DefaultableBoolean.True == value;
		}


		internal void Merge( FontData source )
		{
			if ( null != source.name && 0 < source.name.Length )
			{
				if ( this.name == null || this.name.Length < 1 )
				{
					this.name = source.name.Clone() as string;
					this.MaintainNonDefaultFlags( AppearancePropFlags.FontName, false );
				}

			}

			if ( 0 == this.sizeinpoints )
			{
				this.sizeinpoints = source.sizeinpoints;
				this.MaintainNonDefaultFlags( AppearancePropFlags.FontSize, 0 == sizeinpoints );
			}

			if ( DefaultableBoolean.Default == this.bold )
			{
				this.bold = source.bold;
				this.MaintainNonDefaultFlags( AppearancePropFlags.FontBold, DefaultableBoolean.Default == this.bold );
			}
			
			if ( DefaultableBoolean.Default == this.italic )
			{
				this.italic = source.italic;
				this.MaintainNonDefaultFlags( AppearancePropFlags.FontItalic, DefaultableBoolean.Default == this.italic );
			}

			if ( DefaultableBoolean.Default == this.strikeout )
			{
				this.strikeout = source.strikeout;
				this.MaintainNonDefaultFlags( AppearancePropFlags.FontStrikeout, DefaultableBoolean.Default == this.strikeout );
			}

			if ( DefaultableBoolean.Default == this.underline )
			{
				this.underline = source.underline;
				this.MaintainNonDefaultFlags( AppearancePropFlags.FontUnderline, DefaultableBoolean.Default == this.underline );
			}
		}

		#endregion Methods

		#region Properties

		#region Name

		/// <summary>
		/// Font name
		/// </summary>
		/// <remarks>
		///   <p class="body">Returns or sets the font family name as a string. If an invalid font family name is provided, the family substitution is chosen by the operating system.</p>
		/// </remarks>
		[ TypeConverter( typeof( System.Drawing.FontConverter.FontNameConverter ) ),
		Localizable( true ),
		Infragistics.Shared.LocalizedDescription("LD_FontData_P_Name"),
		Editor( "System.Drawing.Design.FontNameEditor, System.Drawing.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", typeof( System.Drawing.Design.UITypeEditor ) ) ]
		public string Name
		{
			get 
			{
				if ( null != this.owner && null != this.owner.Resource && ( null == this.name || 0 >= this.name.Length ) )
					return (string)this.owner.Resource.GetPropertyValue( AppearancePropFlags.FontName, this.name );

				return this.name;
			}

			set
			{
				this.name = value;
				this.MaintainNonDefaultFlags( AppearancePropFlags.FontName, null == value || 0 == value.Length );

				// Notify property changed listeners
				//
				this.NotifyPropChange( FontDataPropIds.Name );
			}
		}

		/// <summary>
		/// Returns true if the Name needs to be serialized
		/// </summary>
		internal bool ShouldSerializeName()
		{
			return null != this.name;
		}

		/// <summary>
		/// Resets the Name to its default value
		/// </summary>
		public void ResetName()
		{
			this.Name = null;
		}

		#endregion Name

		#region SizeInPoints

		/// <summary>
		/// Font size in points
		/// </summary>
		/// <remarks>
		///   <p class="body">An optional value used to specify the size of a font in points. If no value is supplied but a font name is supplied to the <see cref="Name"/> property, the default size for the font is used. Setting this property to <b>0</b> will resolve the size from the <see cref="FontData"/> object specified by the <see cref="Appearance.BaseFontData"/> property.</p>
		/// </remarks>
		[ Infragistics.Shared.LocalizedDescription("LD_FontData_P_SizeInPoints"),
		Localizable( true ) ]
		public float SizeInPoints
		{
			get 
			{ 
				if ( null != this.owner && null != this.owner.Resource && 0 == this.sizeinpoints )
					return (float)this.owner.Resource.GetPropertyValue( AppearancePropFlags.FontSize, this.sizeinpoints );

				return this.sizeinpoints;
			}
			
			set
			{
				if ( this.sizeinpoints != value )
				{
					this.sizeinpoints = value;
					this.MaintainNonDefaultFlags( AppearancePropFlags.FontSize, 0 == value );

					// Notify property changed listeners
					//
					this.NotifyPropChange( FontDataPropIds.SizeInPoints );
				}
			}
		}

		/// <summary>
		/// Returns true if the SizeInPoints needs to be serialized
		/// </summary>
		internal bool ShouldSerializeSizeInPoints()
		{
			return 0 != this.sizeinpoints;
		}

		/// <summary>
		/// Resets the SizeInPoints to its default value
		/// </summary>
		public void ResetSizeInPoints()
		{
			this.SizeInPoints = 0;
		}

		#endregion SizeInPoints

		#region Bold

		/// <summary>
		/// Font bold attribute, use DefaultableBoolean.False for no bold
		/// </summary>
		/// <remarks>
		///   <p class="body">
		///   If the font being used does not have a bold style, one will be synthesized.
		///   </p>
		/// </remarks>
		[ Infragistics.Shared.LocalizedDescription("LD_FontData_P_Bold"),
		DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public DefaultableBoolean Bold
		{
			get 
			{ 
				if ( null != this.owner && null != this.owner.Resource && DefaultableBoolean.Default == this.bold )
					return (DefaultableBoolean)this.owner.Resource.GetPropertyValue( AppearancePropFlags.FontBold, this.bold );

				return this.bold;
			}
			
			set
			{
				if ( this.bold != value )
				{
					FontData.VerifyDefaultableBoolean( value );

					this.bold = value;
					this.MaintainNonDefaultFlags( AppearancePropFlags.FontBold, DefaultableBoolean.Default == value );

					// Notify property changed listeners
					//
					this.NotifyPropChange( FontDataPropIds.Bold );
				}
			}
		}

		/// <summary>
		/// Returns true if the Bold needs to be serialized
		/// </summary>
		internal bool ShouldSerializeBold()
		{
			return DefaultableBoolean.Default != this.bold;
		}

		/// <summary>
		/// Resets the Bold to its default value
		/// </summary>
		public void ResetBold()
		{
			this.Bold = DefaultableBoolean.Default;
		}

		#endregion Bold

		#region Italic

		/// <summary>
		/// Font italic attribute
		/// </summary>
		/// <remarks>
		/// <p class="body">If the font being used does not have an italic style, one will be synthesized.</p>
		/// </remarks>
		[ Infragistics.Shared.LocalizedDescription("LD_FontData_P_Italic"),
		DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public DefaultableBoolean Italic
		{
			get 
			{ 
				if ( null != this.owner && null != this.owner.Resource && DefaultableBoolean.Default == this.italic )
					return (DefaultableBoolean)this.owner.Resource.GetPropertyValue( AppearancePropFlags.FontItalic, this.italic );

				return this.italic;
			}
			
			set
			{
				if ( this.italic != value )
				{
					FontData.VerifyDefaultableBoolean( value );

					this.italic = value;
					this.MaintainNonDefaultFlags( AppearancePropFlags.FontItalic, DefaultableBoolean.Default == value );

					// Notify property changed listeners
					//
					this.NotifyPropChange( FontDataPropIds.Italic );
				}
			}
		}

		/// <summary>
		/// Returns true if the Italic needs to be serialized
		/// </summary>
		internal bool ShouldSerializeItalic()
		{
			return DefaultableBoolean.Default != this.italic;
		}

		/// <summary>
		/// Resets the Italic to its default value
		/// </summary>
		public void ResetItalic()
		{
			this.Italic = DefaultableBoolean.Default;
		}

		#endregion Italic

		#region Strikeout

		/// <summary>
		/// Font strikeout attribute
		/// </summary>
		/// <remarks>
		/// <p class="body">If the font being used does not have a strikeout style, one will be synthesized.</p>
		/// </remarks>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ),
		Infragistics.Shared.LocalizedDescription("LD_FontData_P_Strikeout") ]
		public DefaultableBoolean Strikeout
		{
			get 
			{ 
				if ( null != this.owner && null != this.owner.Resource && DefaultableBoolean.Default == this.strikeout )
					return (DefaultableBoolean)this.owner.Resource.GetPropertyValue( AppearancePropFlags.FontStrikeout, this.strikeout );

				return this.strikeout;
			}
			
			set
			{
				if ( this.strikeout != value )
				{
					FontData.VerifyDefaultableBoolean( value );

					this.strikeout = value;
					this.MaintainNonDefaultFlags( AppearancePropFlags.FontStrikeout, DefaultableBoolean.Default == value );

					// Notify property changed listeners
					//
					this.NotifyPropChange( FontDataPropIds.Strikeout );
				}
			}
		}

		/// <summary>
		/// Returns true if the Strikeout needs to be serialized
		/// </summary>
		internal bool ShouldSerializeStrikeout()
		{
			return DefaultableBoolean.Default != this.strikeout;
		}

		/// <summary>
		/// Resets the Strikeout to its default value
		/// </summary>
		public void ResetStrikeout()
		{
			this.Strikeout = DefaultableBoolean.Default;
		}

		#endregion Strikeout

		#region Underline

		/// <summary>
		/// Font underline attribute
		/// </summary>
		/// <remarks>
		/// <p class="body">If the font being used does not have an underline style, one will be synthesized.</p>
		/// </remarks>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ),
		Infragistics.Shared.LocalizedDescription("LD_FontData_P_Underline") ]
		public DefaultableBoolean Underline
		{
			get 
			{ 
				if ( null != this.owner && null != this.owner.Resource && DefaultableBoolean.Default == this.underline )
					return (DefaultableBoolean)this.owner.Resource.GetPropertyValue( AppearancePropFlags.FontUnderline, this.underline );

				return this.underline;
			}
			
			set
			{
				if ( this.underline != value )
				{
					FontData.VerifyDefaultableBoolean( value );

					this.underline = value;
					this.MaintainNonDefaultFlags( AppearancePropFlags.FontUnderline, DefaultableBoolean.Default == value );

					// Notify property changed listeners
					//
					this.NotifyPropChange( FontDataPropIds.Underline );
				}
			}
		}

		/// <summary>
		/// Returns true if the Underline needs to be serialized
		/// </summary>
		internal bool ShouldSerializeUnderline()
		{
			return DefaultableBoolean.Default != this.underline;
		}

		/// <summary>
		/// Resets the Underline to its default value
		/// </summary>
		public void ResetUnderline()
		{
			this.Underline = DefaultableBoolean.Default;
		}

		#endregion Underline

		#region BoldAsString 

		/// <summary>
		/// String representation of Bold (for localization)
		/// </summary>
		[ Localizable( true ),
		Browsable( false ),
		DefaultValue( FontData.DefaultAsString ),
		EditorBrowsable( EditorBrowsableState.Never ) ]
		public string BoldAsString
		{
			get { return DefaultableBooleanToString( this.bold ); }
			set { this.Bold = StringToDefaultableBoolean( value ); }
		}

		#endregion BoldAsString 

		#region ItalicAsString 

		/// <summary>
		/// String representation of Italic (for localization)
		/// </summary>
		[ Browsable( false ),
		Localizable( true ),
		DefaultValue( FontData.DefaultAsString ),
		EditorBrowsable( EditorBrowsableState.Never ) ]
		public string ItalicAsString
		{
			get { return DefaultableBooleanToString( this.italic ); }
			set { this.Italic = StringToDefaultableBoolean( value ); }
		}

		#endregion ItalicAsString 

		#region StrikeoutAsString 

		/// <summary>
		/// String representation of Strikeout (for localization)
		/// </summary>
		[ Localizable( true ),
		Browsable( false ),
		DefaultValue( FontData.DefaultAsString ),
		EditorBrowsable( EditorBrowsableState.Never ) ]
		public string StrikeoutAsString
		{
			get { return DefaultableBooleanToString( this.strikeout ); }
			set { this.Strikeout = StringToDefaultableBoolean( value ); }
		}

		#endregion StrikeoutAsString 

		#region UnderlineAsString 

		/// <summary>
		/// String representation of Underline (for localization)
		/// </summary>
		[ Localizable( true ),
		Browsable( false ),
		DefaultValue( FontData.DefaultAsString ),
		EditorBrowsable( EditorBrowsableState.Never ) ]
		public string UnderlineAsString
		{
			get { return DefaultableBooleanToString( this.underline ); }
			set { this.Underline = StringToDefaultableBoolean( value ); }
		}

		#endregion UnderlineAsString 

		private static string DefaultableBooleanToString( DefaultableBoolean value )
		{
			switch ( value )
			{
				case DefaultableBoolean.True:
					return FontData.TrueAsString;
				case DefaultableBoolean.False:
					return FontData.FalseAsString;
				default:
					return FontData.DefaultAsString;
			}
		}

		private static DefaultableBoolean StringToDefaultableBoolean( string value )
		{
			if ( value != null )
			{
				string trimmedValue = value.Trim();
				if ( trimmedValue.Length > 0 )
				{
					switch ( trimmedValue[ 0 ] )
					{
						case 'T':
						case 't':
							return DefaultableBoolean.True;
						case 'F':
						case 'f':
							return DefaultableBoolean.False;
						default:
							return DefaultableBoolean.Default;
					}
				}
			}
			return DefaultableBoolean.Default;
		}

		internal FontData Clone()
		{
			FontData copyFrom = new FontData();
			copyFrom.bold = this.bold;
			copyFrom.italic = this.italic;
			copyFrom.name = this.name;
			copyFrom.sizeinpoints = this.sizeinpoints;
			copyFrom.strikeout = this.strikeout;
			copyFrom.underline = this.underline;
			copyFrom.nonDefaultSettings = this.nonDefaultSettings;

			return copyFrom;
		}

		/// <summary>
		/// Returns flags indicating which properties are non-default.
		/// </summary>
		[ Browsable( false ),
		DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public AppearancePropFlags NonDefaultSettings
		{
			get { return this.nonDefaultSettings; }
		}

		private void MaintainNonDefaultFlags( AppearancePropFlags propFlag, bool isDefault )
		{
			if ( isDefault )
				this.nonDefaultSettings &= ~propFlag;
			else
				this.nonDefaultSettings |=  propFlag;
		}


		private static bool IsInvalidFontFamily( string fontFamily )
		{
			if ( null != FontData.invalidFontList )
				return FontData.invalidFontList.Contains( fontFamily );

			return false;
		}

		private static void AddInvalidFontFamily( string fontFamily )
		{
			if ( null == FontData.invalidFontList )
				FontData.invalidFontList = new StringCollection();

			if ( !FontData.invalidFontList.Contains( fontFamily ) )
				FontData.invalidFontList.Add( fontFamily );
		}

		internal Appearance Owner
		{
			get { return this.owner; }
			set { this.owner = value; }
		}

		/// <summary>
		/// Throws if the specified value is not a valid <see cref="DefaultableBoolean"/>.
		/// </summary>
		/// <param name="value">The value to validate.</param>
		private static void VerifyDefaultableBoolean(DefaultableBoolean value)
		{
			if (0 > (int)value || (int)value > 2)
				throw new InvalidEnumArgumentException();
		}


		/// <summary>
		/// Merges the specified font with this instance
		/// </summary>
		/// <param name="font">The font used to merge data</param>
		/// <param name="overwrite">Indicates whether any values should be overwritten</param>
		internal void MergeFont(System.Drawing.Font font, bool overwrite)
		{
			// return if the incoming font is null
			if (font == null)
				return;

			// set the boolean values if we're overwriting or they're set to default  
			if (overwrite || this.bold == DefaultableBoolean.Default)
				this.bold = font.Bold ? DefaultableBoolean.True : DefaultableBoolean.False;

			if (overwrite || this.italic == DefaultableBoolean.Default)
				this.italic = font.Italic ? DefaultableBoolean.True : DefaultableBoolean.False;

			// copy the name if we're overwriting or its empty
			if (overwrite || string.IsNullOrEmpty(this.name))
				this.name = font.Name;

			// a font size of zero means its not set so we only set it if we're overwriting or its
			// set to zero
			if (overwrite || this.sizeinpoints == 0)
				this.sizeinpoints = font.SizeInPoints;

			if (overwrite || this.strikeout == DefaultableBoolean.Default)
				this.strikeout = font.Strikeout ? DefaultableBoolean.True : DefaultableBoolean.False;

			if (overwrite || this.underline == DefaultableBoolean.Default)
				this.underline = font.Underline ? DefaultableBoolean.True : DefaultableBoolean.False;

			this.MaintainNonDefaultFlags( AppearancePropFlags.FontName, string.IsNullOrEmpty( this.name ) );
			this.MaintainNonDefaultFlags( AppearancePropFlags.FontSize, 0 == this.sizeinpoints );
			this.MaintainNonDefaultFlags( AppearancePropFlags.FontBold, DefaultableBoolean.Default == this.bold );
			this.MaintainNonDefaultFlags( AppearancePropFlags.FontItalic, DefaultableBoolean.Default == this.italic );
			this.MaintainNonDefaultFlags( AppearancePropFlags.FontStrikeout, DefaultableBoolean.Default == this.strikeout );
			this.MaintainNonDefaultFlags( AppearancePropFlags.FontUnderline, DefaultableBoolean.Default == this.underline );
		}

		/// <summary>
		/// Returns a new fontdata instance based on the specified font.
		/// </summary>
		/// <param name="font">The font used to initialize the new fontdata instance.</param>
		/// <returns>A new fontdata instance with data from the specified font.</returns>
		internal static FontData FromFont(System.Drawing.Font font)
		{
			// copy it over using a new fontdata that we'll return
			FontData fd = new FontData();
			fd.MergeFont(font, true);

			return fd;
		}

		/// <summary>
		/// Returns true if this contains the same font as indicated.
		/// </summary>
		/// <param name="font">The font to compare to.</param>
		/// <returns>True if the values in this instance matches the font in the specified font.</returns>
		internal bool IsSameAs(System.Drawing.Font font)
		{
			// if the font is null, we don't want to return true
			if (font == null)
				return false;

			// check the boolean values
			if (FontData.IsTrue(this.bold) != font.Bold)
				return false;

			if (FontData.IsTrue(this.italic) != font.Italic)
				return false;

			// check the name - if its empty, then it doesn't match, otherwise see if it matches the
			// name of the font. note. we're using invariant culture because fonts are resolved using
			// that culture
			if (string.IsNullOrEmpty(this.name) || string.Equals(this.name, font.Name, StringComparison.InvariantCultureIgnoreCase) == false)
				return false;

			// then check the font size
			if (this.sizeinpoints != font.SizeInPoints)
				return false;

			// check the strikeout and underlines
			if (FontData.IsTrue(this.strikeout) != font.Strikeout)
				return false;

			if (FontData.IsTrue(this.underline) != font.Underline)
				return false;

			// if we haven't failed yet, we must match
			return true;
		}

		#endregion Properties
	}
}
