using System;
using System.ComponentModel;
using System.Xml;
using Infragistics.Win.AppStyling.Runtime;
using System.Windows.Forms;
using System.Drawing;

namespace Infragistics.Win.AppStyling
{
	#region AppearanceInfo class

	/// <summary>
	/// Abstract class used to help unify the look/feel of Style-based objects.
	/// </summary>
	/// <remarks>
	/// <p class="body">This class is to be used as the base class for those objects
	/// whose properties should mirror the major appearance properties found on the 
	/// <see cref="AppearanceBase"/> class. In this manner, it makes it easier for
	/// items to share appearance properties specified in a style library (.isl) file.  
	/// For example, in a style library file, a state's appearance properties should be
	/// specified using the same attribute names as those corresponsing to the data members
	/// of the <see cref="AppearanceBase"/>.
	/// </p>
	/// </remarks>
	internal abstract class AppearanceInfo : StyleInfoBase
	{
		#region Constants

		// defines the initial capacity of the array we'll be creating, if one is needed.
		private const int DefaultArrayCapacity = 4; 
		#endregion //Constants

		#region Member Variables

		private AppearancePropFlags appearanceFlags;
		private object[]            appearanceValues;
		private string							colorCategory;
		#endregion //Member Variables

		#region Constructor
		/// <summary>
		/// Parameter-less constructor.
		/// </summary>
		protected AppearanceInfo()
		{
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="appearanceFlags"></param>
		/// <param name="appearanceValues"></param>
		protected AppearanceInfo( AppearancePropFlags appearanceFlags, object[] appearanceValues ) : base( )
		{
			this.appearanceFlags = appearanceFlags;
			this.appearanceValues = appearanceValues;
		}
		#endregion //Constructor
		#region Properties

		/// <summary>
		/// Returns a set of flags indicating what appearance properties have been 
		/// explicitly set.
		/// </summary>
		public AppearancePropFlags AppearanceFlags
		{
			get { return this.appearanceFlags; }
		}

		/// <summary>
		/// Returns an array of values representing the appearance property values.
		/// </summary>
		public object[] AppearanceValues
		{
			get { return this.appearanceValues; }
		}

		/// <summary>
		/// Indicates the default color category for the generated colors.
		/// </summary>
		public string ColorCategory
		{
			get { return colorCategory; }
			set
			{
				if ( value != null && value.Length == 0 )
					value = null;

				this.colorCategory = value;
			}
		}
		#endregion // Properties

		#region Methods
		internal void Add( AppearancePropFlags property, object value )
		{
			if ( ( this.appearanceFlags & property ) == 0 )
			{ 				

				if (this.appearanceValues == null )
				{
					this.appearanceValues = new object[DefaultArrayCapacity];
					this.appearanceValues[0] = value;
					this.appearanceFlags = property;
					return;
				}
           					
				int count = StyleUtilities.GetBitCount(this.appearanceFlags);
				int idx = IndexOf( property );

				if ( count == this.appearanceValues.Length )
				{ 
					// resize the array if necessary.
					int sizeNew = System.Math.Min( this.appearanceValues.Length + DefaultArrayCapacity, 64 );
					object[] array = new object[sizeNew];

					if ( idx > 0 )
						Array.Copy( this.appearanceValues, 0, array, 0, idx );

					if ( idx < count )
						Array.Copy( this.appearanceValues, idx, array, idx + 1, count - idx );

					this.appearanceValues = array;
				}
				else
				{
					if ( idx < count )
						Array.Copy( this.appearanceValues, idx, this.appearanceValues, idx + 1, count - idx );
				}

				this.appearanceValues[idx] = value;
				this.appearanceFlags |= property;
			}
			else
			{
				int idx = this.IndexOf( property );

				if ( !StyleUtilities.Equals( value, this.appearanceValues[idx] ) )
					this.appearanceValues[idx] = value;
			}
		}

		private void CopyProperty( long propertyBit, object context )
		{
			AppearancePropFlags property = (AppearancePropFlags)propertyBit;

			if ( context is AppearanceBase )
			{ 
				AppearanceBase source = context as AppearanceBase;
				this.CopyProperty( source, property );
			}
			else
			{
				if ( context is AppearanceInfo )
				{ 
					AppearanceInfo source = context as AppearanceInfo;
					this.CopyProperty( source, property );    
				}
				else
				{
					if ( context == null )
						this.Remove( property );
				}
			}
		}    

		private void CopyProperty( AppearanceInfo source, AppearancePropFlags property )
		{
			object val = source.GetProperty( property, false );
    		
			if ( val != null && !StyleUtilities.Equals( val, StyleUtilities.GetDefaultValue( property ) ) )
				this.Add( property, val );
			else
				this.Remove( property );
		}    
    
		private void CopyProperty( AppearanceBase source, AppearancePropFlags property )
		{
		  // Update the corresponding member variable.
      object propertyValue;

	    switch( property )
		  {
					case AppearancePropFlags.FontName:
					case AppearancePropFlags.FontBold:
					case AppearancePropFlags.FontItalic:
					case AppearancePropFlags.FontUnderline:
					case AppearancePropFlags.FontStrikeout:
							{
								PropertyDescriptor prop = TypeDescriptor.GetProperties( typeof(FontData) )[property.ToString().Substring( 4 )];

								propertyValue = prop.GetValue( source.FontData );

								break;
							}

					case AppearancePropFlags.FontSize:
							{
								PropertyDescriptor prop = TypeDescriptor.GetProperties( typeof(FontData) )["SizeInPoints"];

								propertyValue = prop.GetValue( source.FontData );
								break;
							}

					default:
					{
						PropertyDescriptor prop = TypeDescriptor.GetProperties( typeof(AppearanceBase) )[property.ToString()];

						if ( prop != null )
            	propertyValue = prop.GetValue( source );
          	else
            	propertyValue = null;

            break;
					}
		  }

		  if ( !StyleUtilities.Equals( propertyValue, StyleUtilities.GetDefaultValue( property ) ) )
				this.Add( property, propertyValue );
			else
				this.Remove( property );
		}

		/// <summary>
		/// Disposes the class instances contents, without the instance maintaining
		/// a 'disposed' flag.
		/// </summary>
		protected void DisposeContents()
		{
			this.appearanceFlags = 0;
			this.appearanceValues = null;
			this.colorCategory = null;
		}

		private static Color GetColor(object propertyValue)
		{
			NamedColor nCol = propertyValue as NamedColor;

			if ( nCol != null )
				return nCol.Actual;

			return (Color)propertyValue;
		}

		internal object GetProperty( AppearancePropFlags property, bool returnDefaultIfNull )
		{
			if ( ( this.appearanceFlags & property ) != 0 )
				return this.appearanceValues[this.IndexOf(property)];

			if ( returnDefaultIfNull )
				return StyleUtilities.GetDefaultValue( property );

			return null;
		}    

		private int IndexOf( AppearancePropFlags appearanceProp )
		{
			return StyleUtilities.IndexOfBit( (long)appearanceProp, (long)this.appearanceFlags );
		}

		internal void Initialize( AppearanceBase appearance )
		{
			StyleUtilities.IterateBitArrayHelper( (long)this.appearanceFlags, appearance, new BitArrayIteratorCallback( this.SetProperty ) );
		}
    
		internal void InitializeFrom( AppearanceBase appearance )
		{
			this.InitializeFrom( appearance, AppearancePropFlags.AllRenderAndCursor );
		}
	
		internal void InitializeFrom( AppearanceBase appearance, AppearancePropFlags propertiesToCopy )
		{				
			// We only copy non-default settings over here.
			propertiesToCopy &= appearance.NonDefaultSettings;

			// Iterate through each of the bits specified and copy
			// the corresponding value. 
			StyleUtilities.IterateBitArrayHelper( (long)this.appearanceFlags | (long)propertiesToCopy, appearance, new BitArrayIteratorCallback( this.CopyProperty ) );
		}
    
		internal void InitializeFrom( AppearanceInfo appearanceInfo, AppearancePropFlags propertiesToCopy )
		{			
			this.colorCategory = appearanceInfo.ColorCategory;

			propertiesToCopy &= appearanceInfo.appearanceFlags;

			// Iterate through each of the bits specified and copy
			// the corresponding value. 
			StyleUtilities.IterateBitArrayHelper( (long)this.appearanceFlags | (long)propertiesToCopy, appearanceInfo, new BitArrayIteratorCallback( this.CopyProperty ) );
		}

		/// <summary>
		/// Loads the data from the reader, specifying the data types.
		/// </summary>
		/// <param name="reader"></param>
		/// <param name="parseInfo"></param>
		/// <param name="appearanceInfo"></param>
		/// <param name="endElementTag"></param>
		protected static void LoadContents( XmlReader reader, StyleParseInfo parseInfo, AppearanceInfo appearanceInfo, string endElementTag )
		{
			reader.MoveToFirstAttribute();

			// This do-loop assumes we're positioned on an attribute.
			do
			{
				if ( reader.LocalName == "name" )
					continue;

				if ( reader.LocalName == "colorCategory" )
				{
					appearanceInfo.colorCategory = reader.Value;
					continue;
				}

				AppearancePropFlags prop = StyleUtilities.GetAppearancePropFromAttribute( reader.LocalName );

				if ( prop == 0 )
					continue;

				object val = null;

				switch ( prop )
				{
					case AppearancePropFlags.AlphaLevel:
							val = parseInfo.ParseShort( reader.Value, 0 );
							break;
					case AppearancePropFlags.FontSize:
							val = parseInfo.ParseFloat( reader.Value, 0 );
							break;

					case AppearancePropFlags.FontName:
						{
							if ( reader.Value != (string)StyleUtilities.GetDefaultValue( AppearancePropFlags.FontName ) )
							{
								val = parseInfo.StoreValue( reader.Value );
							}
							break;
						}

					case AppearancePropFlags.BackColorAlpha:
					case AppearancePropFlags.ImageBackgroundAlpha:
					case AppearancePropFlags.ImageAlpha:
					case AppearancePropFlags.ForegroundAlpha:
					case AppearancePropFlags.BorderAlpha:
					case AppearancePropFlags.ThemedElementAlpha:
							val = parseInfo.ParseEnum( Alpha.Default, reader.Value );
							break;

					case AppearancePropFlags.BackGradientStyle:
							val = parseInfo.ParseEnum( GradientStyle.Default, reader.Value );
							break;
					case AppearancePropFlags.BackGradientAlignment:
							val = parseInfo.ParseEnum( GradientAlignment.Default, reader.Value );
							break;

					case AppearancePropFlags.BackColor:
					case AppearancePropFlags.BackColor2:
					case AppearancePropFlags.BackColorDisabled:
					case AppearancePropFlags.BackColorDisabled2:
					case AppearancePropFlags.BorderColor:
					case AppearancePropFlags.BorderColor3DBase:
					case AppearancePropFlags.BorderColor2:
					case AppearancePropFlags.ForeColor:
					case AppearancePropFlags.ForeColorDisabled:
							val = parseInfo.ParseColor( reader.Value );
							break;

					case AppearancePropFlags.Cursor:
							continue;

					case AppearancePropFlags.BackHatchStyle:
							val = parseInfo.ParseEnum( BackHatchStyle.Default, reader.Value );
							break;

					case AppearancePropFlags.Image:
							continue;

					case AppearancePropFlags.ImageBackgroundOrigin:
							val = parseInfo.ParseEnum( ImageBackgroundOrigin.Relative, reader.Value );
							break;

					case AppearancePropFlags.ImageBackground:
					case AppearancePropFlags.ImageBackgroundDisabled:
							continue;
						
					case AppearancePropFlags.ImageBackgroundStyle:
							val = parseInfo.ParseEnum( ImageBackgroundStyle.Default, reader.Value );
							break;

					case AppearancePropFlags.ImageHAlign:
					case AppearancePropFlags.TextHAlign:
							val = parseInfo.ParseEnum( HAlign.Default, reader.Value );
							break;

					case AppearancePropFlags.ImageVAlign:
					case AppearancePropFlags.TextVAlign:
							val = parseInfo.ParseEnum( VAlign.Default, reader.Value );
							break;

					case AppearancePropFlags.TextTrimming:
							val = parseInfo.ParseEnum( TextTrimming.Default, reader.Value );
							break;

					case AppearancePropFlags.ImageBackgroundStretchMargins:
							val = parseInfo.ParseStretchMargins( reader.Value );
							break;
																						
					case AppearancePropFlags.FontBold:
					case AppearancePropFlags.FontItalic:
					case AppearancePropFlags.FontStrikeout:
					case AppearancePropFlags.FontUnderline:
							val = parseInfo.ParseEnum( DefaultableBoolean.Default, reader.Value );
							break;
				}

				if ( val != null )
					appearanceInfo.Add( prop, val );

			} while ( reader.MoveToNextAttribute() );

			reader.MoveToElement();

			// see if there are any nested elements.
			if ( !reader.IsEmptyElement )
			{
				while ( reader.Read() )
				{
					if ( reader.NodeType == XmlNodeType.Element )
					{ 
						switch ( reader.LocalName )
						{
							case "image":
							case "imageBackground":
							case "imageBackgroundDisabled":
							{
								if ( !reader.IsEmptyElement )
								{
									string nodeName = reader.LocalName;                        
									string val = reader.ReadString();
									if ( val != null && val.Length > 0 )
									{ 
										AppearancePropFlags prop = StyleUtilities.GetAppearancePropFromAttribute( nodeName );
										object o = parseInfo.ParseImage( val ); 
										if ( o != null ) 
											appearanceInfo.Add( prop, o );
									}
								}
								continue;
							}
							case "cursor":
							{
								object o = parseInfo.ParseCursor( reader.ReadString() );
								if ( o != null ) 
									appearanceInfo.Add( AppearancePropFlags.Cursor, o );
								continue;
							}
							
							default:
								appearanceInfo.ParseElement( reader, parseInfo );
								break;
						}
					}
					else if ( reader.NodeType == XmlNodeType.EndElement && reader.LocalName == endElementTag )
						return;
				}
			}
		}

		internal void MergeData( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			// flags combine the appearance specified in this info element and the requested 
			// properties. These requested properties represent those properties that we have
			// not received values for from objects higher up the resolution chain
			AppearancePropFlags flags = this.appearanceFlags;

			AppearancePropFlags props = flags & requestedProps;

			// If some of the properties are already set, then they are already resolved so mask them
			// out.
			//
			props &= ~appearance.NonDefaultSettings;

			// remove the props we're adding from the lists we were searching across
			requestedProps ^= props;

			// intersect the requested flags with flags and add any active properties
			if (props != 0 )
			{
				long mask = 1;
				long props2 = (long)props;
				long flags2 = (long)flags;
				int idx = 0;

				while ( 0 != props2 )
				{ 
					if ( 0 != ( props2 & mask ) )
					{
						// remove the bit from the props mask
						props2 ^= mask;

						MergeAppearanceProp( ref appearance, (AppearancePropFlags)mask, this.appearanceValues[idx] );
					}

					// Since the bit numbers corresponding to the set bits in the appearanceFlags
					// are laid out contiguously, we can compute the value of the contiguous index
					// based on that.
					// E.g. for the following bit combination: 1 0 0 1 0 0 1, the contigous index
					// values for the set bits are 0, 1, 2.
					// We obviously have to incement the contiguous index value when we encounter
					// a set bit in the appearanceFlags.
					//
					if ( 0 != ( flags2 & mask ) )
						idx++;
					
					mask <<= 1;
				}
			}
		}

		private static void MergeAppearanceProp( ref AppearanceData appearance, AppearancePropFlags property, object propertyValue )
		{
			switch ( property )
			{
				case AppearancePropFlags.BackColor: 				 
            appearance.BackColor = GetColor(propertyValue); 
						break;

				case AppearancePropFlags.BackColor2:        
            appearance.BackColor2 = GetColor(propertyValue); 
						break;

				case AppearancePropFlags.BackColorDisabled:  
            appearance.BackColorDisabled = GetColor(propertyValue); 
						break;

				case AppearancePropFlags.BackColorDisabled2:  
            appearance.BackColorDisabled2 = GetColor(propertyValue); 
						break;

				case AppearancePropFlags.ForeColor:        
            appearance.ForeColor = GetColor(propertyValue); 
						break;

				case AppearancePropFlags.ForeColorDisabled:   
            appearance.ForeColorDisabled = GetColor(propertyValue); 
						break;

				case AppearancePropFlags.BorderColor:        
            appearance.BorderColor = GetColor(propertyValue); 
						break;

				case AppearancePropFlags.BorderColor3DBase:        
            appearance.BorderColor3DBase = GetColor(propertyValue); 
						break;

				case AppearancePropFlags.BorderColor2:       
            appearance.BorderColor2 = GetColor(propertyValue); 
						break;

				case AppearancePropFlags.AlphaLevel: 
            appearance.AlphaLevel = (short)propertyValue;
						break;

				case AppearancePropFlags.BackColorAlpha:     
            appearance.BackColorAlpha = (Alpha)propertyValue;
						break;

				case AppearancePropFlags.BorderAlpha:  
            appearance.BorderAlpha = (Alpha)propertyValue;
						break;

				case AppearancePropFlags.ForegroundAlpha:   
            appearance.ForegroundAlpha = (Alpha)propertyValue;
						break;

				case AppearancePropFlags.ImageAlpha:        
            appearance.ImageAlpha = (Alpha)propertyValue;
						break;

				case AppearancePropFlags.ImageBackgroundAlpha:
            appearance.ImageBackgroundAlpha = (Alpha)propertyValue;
						break;

				case AppearancePropFlags.ThemedElementAlpha: 
            appearance.ThemedElementAlpha = (Alpha)propertyValue;
						break;

				case AppearancePropFlags.FontName:         
            appearance.FontData.Name = (string)propertyValue;
						break;

				case AppearancePropFlags.FontBold: 
            appearance.FontData.Bold = (DefaultableBoolean)propertyValue;
						break;

				case AppearancePropFlags.FontItalic:       
            appearance.FontData.Italic = (DefaultableBoolean)propertyValue;
						break;

				case AppearancePropFlags.FontStrikeout:      
            appearance.FontData.Strikeout = (DefaultableBoolean)propertyValue;
						break;

				case AppearancePropFlags.FontUnderline:    
            appearance.FontData.Underline = (DefaultableBoolean)propertyValue;
						break;

				case AppearancePropFlags.FontSize: 
            appearance.FontData.SizeInPoints = (float)propertyValue;
						break;

				case AppearancePropFlags.ImageHAlign:      
            appearance.ImageHAlign = (HAlign)propertyValue;
						break;

				case AppearancePropFlags.TextHAlign:    
            appearance.TextHAlign = (HAlign)propertyValue;
						break;

				case AppearancePropFlags.ImageVAlign:  
            appearance.ImageVAlign = (VAlign)propertyValue;
						break;

				case AppearancePropFlags.TextVAlign:        
            appearance.TextVAlign = (VAlign)propertyValue;
						break;

				case AppearancePropFlags.Image:    
            appearance.Image = propertyValue;
						break;

				case AppearancePropFlags.Cursor:        
            appearance.Cursor = (Cursor)propertyValue;
						break;

				case AppearancePropFlags.ImageBackground:  
            appearance.ImageBackground = (Image)propertyValue;
						break;

				case AppearancePropFlags.ImageBackgroundDisabled: 
            appearance.ImageBackgroundDisabled = (Image)propertyValue;
						break;

				case AppearancePropFlags.BackGradientAlignment:     
            appearance.BackGradientAlignment = (GradientAlignment)propertyValue;
						break;

				case AppearancePropFlags.BackGradientStyle:         
            appearance.BackGradientStyle = (GradientStyle)propertyValue;
						break;

				case AppearancePropFlags.BackHatchStyle:          
            appearance.BackHatchStyle = (BackHatchStyle)propertyValue;
						break;

				case AppearancePropFlags.ImageBackgroundOrigin:    
            appearance.ImageBackgroundOrigin = (ImageBackgroundOrigin)propertyValue;
						break;

				case AppearancePropFlags.ImageBackgroundStyle:  
            appearance.ImageBackgroundStyle = (ImageBackgroundStyle)propertyValue;
						break;

				case AppearancePropFlags.TextTrimming: 
            appearance.TextTrimming = (TextTrimming)propertyValue;
						break;
						
				case AppearancePropFlags.ImageBackgroundStretchMargins:           
            appearance.ImageBackgroundStretchMargins = (ImageBackgroundStretchMargins)propertyValue;
						break;
			}
		}

		/// <summary>
		/// Allows derived class to parse additional data from the element.
		/// </summary>
		/// <param name="reader">Reader</param>
		/// <param name="parseInfo">Parse info</param>
		protected virtual void ParseElement( XmlReader reader, StyleParseInfo parseInfo )
		{
		}

		internal void Remove( AppearancePropFlags property )
		{
			if ( ( this.appearanceFlags & property ) != 0 )
			{ 
				StyleUtilities.RemoveItemHelper( this.appearanceValues, (long)property, (long)this.appearanceFlags );    
				this.appearanceFlags ^= property;
			}
		}

		/// <summary>
		/// Copies the default values for the specified properties.
		/// </summary>
		/// <param name="propertiesToReset">Properties to reset.</param>
		internal void Reset( AppearancePropFlags propertiesToReset )
		{			
			// Iterate through each of the bits specified and copy
			// the corresponding value. 
			StyleUtilities.IterateBitArrayHelper( (long)this.appearanceFlags | (long)propertiesToReset, 
				null, new BitArrayIteratorCallback( this.CopyProperty ) );
		}

		/// <summary>
		/// Saves the instances contents to the XmlWriter.
		/// </summary>
		/// <param name="writer"></param>
		protected void SaveContents( XmlWriter writer )
		{
			if ( this.colorCategory != null && this.colorCategory.Length > 0 )
				writer.WriteAttributeString( "colorCategory", this.colorCategory );

			long mask = 1;
			long existingFlags = (long)this.appearanceFlags;

			for ( int i = 0; i < 64; i++ )
			{
				if ( ( existingFlags & mask ) != 0 )
				{
					existingFlags ^= mask;

					switch( (AppearancePropFlags)mask )
					{
						case AppearancePropFlags.Image:
						case AppearancePropFlags.ImageBackground:
						case AppearancePropFlags.ImageBackgroundDisabled:
								// Images and ImageBackgrounds need to be saved later on because
								// they are Image object and therefore need to be serialized as
								// base64 encoded xml.
						case AppearancePropFlags.Cursor: // Cursors need to be saved later on because
								// they require to be serialized as base64 encoded xml
								break;

						default:
							{
								this.Save( writer, (AppearancePropFlags)mask, true );
								break;
							}
					}
				}

				mask <<= 1;
			}

			if ( ( (long)this.appearanceFlags & (long)AppearancePropFlags.Cursor ) != 0 )
				this.Save( writer, AppearancePropFlags.Cursor, false );

			if ( ( (long)this.appearanceFlags & (long)AppearancePropFlags.Image ) != 0 )
				this.Save( writer, AppearancePropFlags.Image, false );

			if ( ( (long)this.appearanceFlags & (long)AppearancePropFlags.ImageBackground ) != 0 )
				this.Save( writer, AppearancePropFlags.ImageBackground, false );

			if ( ( (long)this.appearanceFlags & (long)AppearancePropFlags.ImageBackgroundDisabled ) != 0 )
				this.Save( writer, AppearancePropFlags.ImageBackgroundDisabled, false );
		}

		private void Save( XmlWriter writer, AppearancePropFlags flag, bool writeAsAttrib )
		{
			if ( 0 != ( (long)flag & (long)this.appearanceFlags ) )
			{
				object val = this.GetProperty( flag, false );

				if ( !StyleUtilities.Equals(val, StyleUtilities.GetDefaultValue( flag ) ) )
				{ 
					if ( writeAsAttrib )
						writer.WriteAttributeString( StyleUtilities.GetEnumXmlTagName(flag), StyleUtilities.ValueToXmlString(val) );
					else
						writer.WriteElementString( StyleUtilities.GetEnumXmlTagName(flag), StyleUtilities.ValueToXmlString(val) );
				}
			}
		}

		private void SetProperty( long propertyBit, object context )
		{
			AppearanceBase destination = context as AppearanceBase;
			this.SetProperty( destination, (AppearancePropFlags)propertyBit );
		}

		private void SetProperty( AppearanceBase destination, AppearancePropFlags property )
		{			    
		  switch( property )
		  {
					case AppearancePropFlags.FontName:
					case AppearancePropFlags.FontBold:
					case AppearancePropFlags.FontItalic:
					case AppearancePropFlags.FontUnderline:
					case AppearancePropFlags.FontStrikeout:
							{
								PropertyDescriptor prop = TypeDescriptor.GetProperties( typeof(FontData) )[property.ToString().Substring( 4 )];

								prop.SetValue( destination.FontData, this.GetProperty( property, true ) );

								break;
							}

					case AppearancePropFlags.FontSize:
							{
								PropertyDescriptor prop = TypeDescriptor.GetProperties( typeof(FontData) )["SizeInPoints"];
								prop.SetValue( destination.FontData, this.GetProperty( property, true ) );
								break;
							}

					default:
							{

								PropertyDescriptor prop = TypeDescriptor.GetProperties( typeof(AppearanceBase) )[property.ToString()];

								if ( prop != null )
								{
									object val = this.GetProperty( property, true );

									// We need to set the original value on the named color instead of the
									// actual value.
									//
									NamedColor colorVal = val as NamedColor;
									if ( null != colorVal )
										val = colorVal.Original;

									prop.SetValue( destination, val );
								}
								break;
							}
		  }
		}
		#endregion // Methods

		#region Base Class Overrrides

		#region OnDispose
		/// <summary>
		/// Performs the various tasks associated with disposing of the instance.
		/// </summary>
		protected override void OnDispose()
		{
			this.DisposeContents();
		}
		#endregion //OnDispose	

		#region ShouldSerialize
		/// <summary>
		/// Determines whether the current instance should be serialized.
		/// </summary>
		/// <param name="categories"><see cref="StyleLibraryCategories"/> enumeration indicating items to save</param>
		/// <returns>True if the instance should be serialized</returns>
		protected internal override bool ShouldSerialize( StyleLibraryCategories categories )
		{
			if ( appearanceFlags == 0 )
			{
				if ( this.colorCategory != null )
					return this.colorCategory.Length > 0;

				return false;
			}
			
			return true;
		}
		#endregion //ShouldSerialize
		
		#endregion //Base Class Overrrides
	}
	#endregion //AppearanceInfo class
}
