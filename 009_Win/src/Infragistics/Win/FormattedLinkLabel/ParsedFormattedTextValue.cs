using System;
using System.Collections.Generic;
using System.Text;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Reflection;
using System.Text.RegularExpressions;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.Design;
using FormattedTextHelpers = Infragistics.Win.FormattedLinkLabel;


namespace Infragistics.Win.FormattedLinkLabel
{
    /// <summary>
    /// Class for representing arbitrary strings that has been pre-parsed as Html-like
    /// formatted string.
    /// </summary>
	[TypeConverter(typeof(Infragistics.Win.FormattedLinkLabel.ParsedFormattedTextValue.TypeConverter))]
    public class ParsedFormattedTextValue
    {
		#region Constructors / Destructor


        /// <summary>
        /// Constructs a FormattedTextValue object.
        /// </summary>
        /// <param name="formattedText">The source text string from which to 
        /// create the MarkupNodes tree-structure.</param>
        public ParsedFormattedTextValue(string formattedText)
        {
            this.rootNode = FormattedTextHelpers.Parser.Parse(formattedText);
            if (this.rootNode == null)
            {
                throw new ArgumentException(
					"Specified formatted text is not in correct format.",
					"formattedText");
            }
        }
		

		private ParsedFormattedTextValue(FormattedTextHelpers.NodeRoot rootNode)
		{
			if (rootNode == null)
			{
				throw new ArgumentNullException();
			}
			this.rootNode = rootNode;
		}


		#endregion // Constructors / Destructor

		#region Methods

		/// <summary>
        /// Returns a string with Html tags removed.
        /// </summary>
        /// <returns>A string with Html tags removed.</returns>
        /// <param name="withoutFormatting">If True, only text nodes will be included. If False,
        /// all formatting nodes will be included.</param>
        public string GetText(bool withoutFormatting)
        {
            return this.RootNode.GetText(withoutFormatting);
        }


		#endregion // Methods

		#region Properties


        /// <summary>
        /// Returns the root node.
        /// </summary>
		internal FormattedTextHelpers.NodeRoot RootNode
        {
            get
            {
                return this.rootNode;
            }
        }




		#endregion // Properties

		#region ToString
        /// <summary>
        /// Overridden. Returns a string with Html tags removed.
        /// </summary>
        /// <returns>A string with Html tags removed.</returns>
        public override string ToString()
        {
            return this.GetText(false);
        }


		#endregion // ToString

		#region Clone

		internal ParsedFormattedTextValue Clone()
		{
			FormattedTextHelpers.NodeRoot root = (FormattedTextHelpers.NodeRoot)(this.RootNode.CloneSubtree());
			return new ParsedFormattedTextValue(root);
		}
		#endregion // Clone

		#region ImageFromURI
		/// <summary>
		/// Returns an Image object by the specified URI, which can be a string or Uri.
		/// </summary>
		public static Image ImageFromURI(string imageURI, out Exception error)
		{
			return Infragistics.Win.FormattedLinkLabel.FormattedTextUtils.ImageFromURI(imageURI, out error, null);
		}

		#endregion // ImageFromURI

        #region CalcSize
		/// <summary>
		/// Calculates the size of the text. The size returned will be the area required to draw the string. The size
		/// has a slight addition to the raw text bounds to compensate for the differences between 
		/// the text and string-drawing bounds. 
		/// </summary>
		/// <param name="graphics">A <b>Graphics</b> object used to draw the text.</param>
		/// <param name="baseFont">The default font used to draw text without the specified font.</param>
		/// <returns>A <b>Size</b> used to represent the dimensions of the text.</returns>
		public Size CalcSize(Graphics graphics, Font baseFont, ref AppearanceData defaultAppearance, int widthConstraint, Win.GdiDrawStringFlags gdiDrawStringFlags)
		{
			return this.CalcSize(graphics, baseFont, ref defaultAppearance, widthConstraint,
				DefaultableBoolean.Default, gdiDrawStringFlags);
		}

		/// <summary>
		/// Calculates the size of the text. The size returned will be the area required to draw the string. The size
		/// has a slight addition to the raw text bounds to compensate for the differences between 
		/// the text and string-drawing bounds. 
		/// </summary>
		/// <param name="graphics">A <b>Graphics</b> object used to draw the text.</param>
		/// <param name="baseFont">The default font used to draw text without the specified font.</param>
		/// <returns>A <b>Size</b> used to represent the dimensions of the text.</returns>
		public Size CalcSize(Graphics graphics, Font baseFont, ref AppearanceData defaultAppearance, int widthConstraint, DefaultableBoolean wrapText, Win.GdiDrawStringFlags gdiDrawStringFlags)
		{
			FormattedTextHelpers.IFormattedLinkLabelOwner owner = new CalcSizeOwner(baseFont, ref defaultAppearance,
				gdiDrawStringFlags, wrapText);
			
			return this.RootNode.CalcSize(owner, graphics, widthConstraint);
		}


        /// <summary>
        /// Calculates the size of the text. The size returned will be the area required to draw the string. The size
        /// has a slight addition to the raw text bounds to compensate for the differences between 
        /// the text and string-drawing bounds. 
        /// </summary>
        /// <param name="control">
        /// The Control used to accessed cached Graphics and to determine the parent DrawParameters.
        /// </param>
        /// <returns>A <b>Size</b> used to represent the dimensions of the text.</returns>
		public Size CalcSize(System.Windows.Forms.Control control, ref AppearanceData defaultAppearance, int widthConstraint)
		{
            return this.CalcSize(control, ref defaultAppearance, widthConstraint, DefaultableBoolean.Default);
        }

        /// <summary>
        /// Calculates the size of the text. The size returned will be the area required to draw the string. The size
        /// has a slight addition to the raw text bounds to compensate for the differences between 
        /// the text and string-drawing bounds. 
        /// </summary>
        /// <param name="control">
        /// The Control used to accessed cached Graphics and to determine the parent DrawParameters.
        /// </param>
        /// <returns>A <b>Size</b> used to represent the dimensions of the text.</returns>
		public Size CalcSize(System.Windows.Forms.Control control, ref AppearanceData defaultAppearance, int widthConstraint, DefaultableBoolean wrapText)
		{
			Graphics graphics = DrawUtility.GetCachedGraphics(control);
			try
			{
				return this.CalcSize(graphics, control.Font, ref  defaultAppearance, widthConstraint, wrapText, DrawUtility.GetGdiDrawStringFlags(control));
			
			}
			finally
			{
				DrawUtility.ReleaseCachedGraphics(graphics);
			}
		}
        #endregion //CalcSize


		#region TypeConverter

		
		#region FormattedTextValueConverter Class

		/// <summary>
		/// Type converter for <see cref="ParsedFormattedTextValue"/> objects.
		/// </summary>
		public class TypeConverter : System.ComponentModel.TypeConverter
		{
			/// <summary>
			/// Returns a bool indicting if the converter can convert a particular Type to a FormattedTextValue.
			/// </summary>
			/// <param name="context">Type descriptor context</param>
			/// <param name="destinationType">Candidate Type to convert to.</param>
			/// <returns>Returns true if converting is possible, false otherwise.</returns>
			public override bool CanConvertTo(System.ComponentModel.ITypeDescriptorContext context, Type destinationType)
			{
				// allow conversion to an InstanceDescriptor for codegen or a string so that it can just display it's value in the property grid.
				if (destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor) || destinationType == typeof(string))
					return true;
				
				return base.CanConvertTo(context, destinationType);
			}

			/// <summary>
			/// Convert a FormattedTextValue to another Type
			/// </summary>
			/// <param name="context">Type descriptor context</param>
			/// <param name="culture">Culture info</param>
			/// <param name="value">The object to convert.</param>
			/// <param name="destinationType">The Type to convert the value parameter to.</param>
			/// <returns>An Object that represents the converted value.</returns>
			public override object ConvertTo(System.ComponentModel.ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
			{
				if (destinationType == null)
					throw new ArgumentNullException(SR.GetString("LE_ArgumentNullException_173"));
				
				if ( value is ParsedFormattedTextValue )
				{
					ParsedFormattedTextValue textValue = value as ParsedFormattedTextValue;

					if ( typeof(string) == destinationType )
						return textValue.ToString( );

					if ( typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor) == destinationType )
					{
						System.Reflection.ConstructorInfo ctor = typeof(ParsedFormattedTextValue).GetConstructor(new Type[] { typeof(string) });
						if (ctor != null)
						{
							return new System.ComponentModel.Design.Serialization.InstanceDescriptor(ctor, new object[] { textValue.ToString() }, true);
						}
					}
				}

				return base.ConvertTo( context, culture, value, destinationType );
			}

			/// <summary>
			/// Returns a bool indicating if the TypeConverter can convert a particular Type.
			/// </summary>
			/// <param name="context">Type descriptor context</param>
			/// <param name="sourceType">The type to convert from.</param>
			/// <returns>True if a conversion is possible, else false.</returns>
			public override bool CanConvertFrom(System.ComponentModel.ITypeDescriptorContext context, Type sourceType)
			{
				if(sourceType == typeof(string))
					return true;
				
				return base.CanConvertFrom(context, sourceType);
			}
			
			/// <summary>
			/// Converts a provided object to a FormattedTextValue object
			/// </summary>
			/// <param name="context">Type descriptor context</param>
			/// <param name="culture">Culture info</param>
			/// <param name="value">The value to convert</param>
			/// <returns>An Object that represents the converted value.</returns>
			public override object ConvertFrom(System.ComponentModel.ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
			{
				if (value is string)
					return new ParsedFormattedTextValue(value as string);
				
					if ( null == value )
						return new ParsedFormattedTextValue( string.Empty );
				
				return base.ConvertFrom(context, culture, value);
			}

		}
		
		#endregion // FormattedTextValueConverter Class

		#endregion // TypeConverter

		#region IsLink, ContainsLink
		
		/// <summary>
		/// Returns true if entire text is a link.
		/// </summary>
		public bool IsLink
		{
			get
			{
				FormattedTextHelpers.NodeBase n = this.RootNode;
				while (n.IsFormattingNode || n is FormattedTextHelpers.NodeBlock)
				{
					if (n is FormattedTextHelpers.NodeAnchor)
						return true;
					if (!n.HasSingleChild)
						return false;
					n = n.FirstChildNode;
				}
				return false;
			}
		}
		

		/// <summary>
		/// Returns true if formatted text contains one or more links.
		/// </summary>
		public bool ContainsLink
		{
			get
			{
				return this.GetLinkCount(this.RootNode) > 0;
			}
		}
		
		private int GetLinkCount(FormattedTextHelpers.NodeBase n)
		{
			int count = 0;
			if (n is FormattedTextHelpers.NodeAnchor)
				count++;
			if (n.HasChildNodes)
			{
				foreach (FormattedTextHelpers.NodeBase childNode in n.ChildNodes)
				{
					count += this.GetLinkCount(childNode);
				}
			}
			return count;
		}

		#endregion // IsLink, ContainsLink

		#region ToValueType

		internal static ValueType ToValueType(TreatValueAs treatValueAs)
		{
			switch (treatValueAs)
			{
				case TreatValueAs.FormattedText:
					return Infragistics.Win.FormattedLinkLabel.ParsedFormattedTextValue.ValueType.FormattedText;
				case TreatValueAs.URL:
					return Infragistics.Win.FormattedLinkLabel.ParsedFormattedTextValue.ValueType.URL;
			}
			return ValueType.AutoDetect;
		}
		#endregion // ToValueType

		#region AutoDetectAndParse

		private static ParsedFormattedTextValue AutoDetectAndParse(
			object value, ValueType valueType, out Exception error)
		{
			error = null;

			ParsedFormattedTextValue parsedValue = value as ParsedFormattedTextValue;
			if (parsedValue != null)
				return parsedValue;

			if( ( valueType == ValueType.AutoDetect || 
				ValueType.URL == valueType ) && value is Uri )
			{
				Uri uri = (Uri)value;
				return AutoDetectAndParse( uri.ToString( ), ValueType.URL, out error );
			}

			string s = value != null ? value.ToString() : null;

			if (!string.IsNullOrEmpty(s))
			{
				if( valueType == ValueType.AutoDetect || 
					ValueType.FormattedText == valueType )
				{
					bool doTreatAsFormattedText = ValueType.FormattedText == valueType;

					if (valueType == ValueType.AutoDetect)
					{
						StringBuilder pattern = new StringBuilder(@"(\<[a-zA-Z].*\>)|");
						for (int i = 0; i < FormattedTextHelpers.Parser.Entities.Length; i += 2)
						{
							pattern.Append(@"(&" + FormattedTextHelpers.Parser.Entities[i] + ";)|");
						}
						pattern.Remove(pattern.Length - 1, 1);
						// Use singleline. Otherwise the "." in the regex will not match new lines.
						//
						Regex re = new Regex(pattern.ToString(), RegexOptions.Singleline);
						if (re.IsMatch(s))
							doTreatAsFormattedText = true;
					}

					if (doTreatAsFormattedText)
					{
						ParsedFormattedTextValue ret = ParseFormattedText(s, out error);
						if (ret != null || error != null)
							return ret;
					}
				}

				if (valueType == ValueType.AutoDetect || ValueType.URL == valueType)
				{
					bool treatAsURL = ValueType.URL == valueType;

					if (valueType == ValueType.AutoDetect)
					{
						Uri uri;
						treatAsURL = Uri.TryCreate( s, UriKind.Absolute, out uri );
					}

					if (treatAsURL)
					{
						FormattedTextHelpers.NodeAnchor anch = new FormattedTextHelpers.NodeAnchor();
						anch.HRef = s;
						anch.AddChildNode(new FormattedTextHelpers.NodeText(s));
						FormattedTextHelpers.NodeRoot root = new FormattedTextHelpers.NodeRoot();
						root.AddChildNode(anch);
						return new ParsedFormattedTextValue(root);
					}
				}
			}

			return ParseRawText(s);
		}

		#endregion // AutoDetectAndParse

		#region ParseRawText

		internal static ParsedFormattedTextValue ParseRawText(string str)
		{
			FormattedTextHelpers.NodeRoot rootNode = new FormattedTextHelpers.NodeRoot();
			ParseRawTextHelper( rootNode, str );
			return new ParsedFormattedTextValue(rootNode);
		}
		
		#endregion // ParseRawText

		#region ParseRawTextHelper
		
		internal static void ParseRawTextHelper( FormattedTextHelpers.NodeBase parentNode, string str )
		{
			if (!string.IsNullOrEmpty(str))
			{
				string separatorStr = "\n";
				string[] tokens = FormattedTextHelpers.Parser.SplitString( str, separatorStr );
				if ( null == tokens )
				{
					FormattedTextHelpers.NodeText text = new FormattedTextHelpers.NodeText( str );
					parentNode.AddChildNode( text );
					FormattedTextHelpers.FormattedTextEditInfo.NormalizeTextNodeForConsecutiveSpaces( text );
				}
				else
				{
					FormattedTextHelpers.NodeBase currentNode = parentNode.LastChildNode;
					for ( int i = 0; i < tokens.Length; i++ )
					{
						string token = tokens[i];

						if ( separatorStr == token )
						{
							// Instead of adding "\n" chars into the text, insert NodeBreakLine
							// nodes. The nodes knows how to deal with the "\n" chars.
							//
							FormattedTextHelpers.NodeBreakLine breakNode = new FormattedTextHelpers.NodeBreakLine();
							parentNode.InsertChildNode( currentNode, breakNode );
							currentNode = breakNode;
						}
						else
						{
							token = token.Trim('\r');

							// Ignore empty strings.
							//
							if ( ! string.IsNullOrEmpty(token) )
							{
								FormattedTextHelpers.NodeText text = new FormattedTextHelpers.NodeText( token );
								parentNode.InsertChildNode( currentNode, text );
								currentNode = FormattedTextHelpers.FormattedTextEditInfo.NormalizeTextNodeForConsecutiveSpaces( text );
							}
						}
					}
				}
			}
		}

		#endregion // ParseRawTextHelper
		
		#region ParseFormattedText

		internal static ParsedFormattedTextValue ParseFormattedText(string formattedText,
            out Exception error)
		{
			error = null;
			try
			{
				FormattedTextHelpers.NodeRoot rootNode = FormattedTextHelpers.Parser.Parse(formattedText);
				if (rootNode != null)
					return new ParsedFormattedTextValue(rootNode);
				error = new Exception("Unknown error.");
			}
			catch (Exception ex)
			{
				error = ex;
			}
			return null;
		}
		
		#endregion // ParseFormattedText

		#region Parse

		/// <summary>
		/// Parses the specified value into a <see cref="ParsedFormattedTextValue"/> according to the specified value type.
		/// </summary>
		public static ParsedFormattedTextValue Parse(object value, ValueType valueType, out Exception error)
		{
			return AutoDetectAndParse(value, valueType, out error);
		}
		#endregion // Parse

		#region EscapeXML

		/// <summary>
		/// Escapes an arbitrary string with XML encoding so that it can be embeded within formatted text.
		/// </summary>
		public static string EscapeXML(string text)
		{
			return FormattedTextHelpers.Parser.EscapeText(text);
		}
		#endregion // EscapeXML

		#region Private members

		private FormattedTextHelpers.NodeRoot rootNode;
		#endregion  //Private members

		#region LinkLabelOwnerAdapter

		internal abstract class LinkLabelOwnerAdapter : FormattedTextHelpers.IFormattedLinkLabelOwner
		{
			public abstract Font BaseFont
			{
				get;
			}

			public virtual void ResolveAppearance(ref AppearanceData appData, ref ResolveAppearanceContext info)
			{
			}

			public abstract Win.GdiDrawStringFlags GdiDrawStringFlags
			{
				get;
			}

			public virtual void OnLinkClicked(FormattedTextHelpers.NodeAnchor node)
			{
			}

			public virtual bool IsLinkVisited(FormattedTextHelpers.NodeAnchor node)
			{
				return false;
			}

			public virtual bool IsEnabled
			{
				get
				{
					return true;
				}
			}

			public virtual bool AreLinksSupported
			{
				get
				{
					return false;
				}
			}

			public virtual ImageCache ImageCache
			{
				get
				{
					return null;
				}
			}

			public virtual Infragistics.Win.DefaultableBoolean WrapText
			{
				get
				{
					return Infragistics.Win.DefaultableBoolean.Default;
				}
			}

			// Added BaseURL property
			//
			public virtual string BaseURL
			{
				get
				{
					return null;
				}
			}
		}

		#endregion // LinkLabelOwnerAdapter

		#region CalcSizeOwner

		internal class CalcSizeOwner : LinkLabelOwnerAdapter
		{
			internal CalcSizeOwner( Font baseFont, ref AppearanceData defaultAppearance,
				Win.GdiDrawStringFlags gdiDrawStringFlags, DefaultableBoolean wrapText)
			{
				this.gdiDrawStringFlags = gdiDrawStringFlags;
				this.defaultAppearance = defaultAppearance;
				this.baseFont = baseFont;
				this.wrapText = wrapText;
			}

			public override Font BaseFont
			{
				get
				{
					return this.baseFont;
				}
			}

			public override void ResolveAppearance(ref AppearanceData appData, ref ResolveAppearanceContext info)
			{
				if ( ResolveAppearanceContext.Context.None == info.context )
				{
					AppearanceData.Merge( ref appData, ref defaultAppearance, ref info.flags );
				}
			}

			private System.Drawing.Font baseFont;
			private AppearanceData defaultAppearance;
			private Win.DefaultableBoolean wrapText;
			private Win.GdiDrawStringFlags gdiDrawStringFlags;

			public override Win.GdiDrawStringFlags GdiDrawStringFlags
			{
				get
				{
					return this.gdiDrawStringFlags;
				}
			}

			public override Infragistics.Win.DefaultableBoolean WrapText
			{
				get
				{
					return this.wrapText;
				}
			}
		}
		#endregion // CalcSizeOwner

		#region ValueType
		/// <summary>
		/// Value type enum
		/// </summary>
		public enum ValueType
		{
			/// <summary>
			/// Automatically detect the content type
			/// </summary>
			AutoDetect = 00,
			/// <summary>
			/// The raw textual data will be formatted. If formatted text information is detected, it will be ignored.
			/// </summary>
			Raw = 01,
			/// <summary>
			/// The content will be treated as a target URL.
			/// </summary>
			URL = 02,
			/// <summary>
			/// the content will be parsed as formatted text.
			/// </summary>
			FormattedText = 03
		}
		#endregion // ValueType
    }
}
