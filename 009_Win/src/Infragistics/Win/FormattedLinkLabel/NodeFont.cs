#region Using directives

using System;
using System.Text;
using System.Drawing;

using System.Globalization;

#endregion


namespace Infragistics.Win.FormattedLinkLabel
{
	// ------------------------------------------------------
	internal class NodeFont : NodeInline
	{
		internal const string ATTRIBUTE_COLOR = "color";
		internal const string ATTRIBUTE_FACE  = "face";
		internal const string ATTRIBUTE_SIZE  = "size";

		// attribute values...
		private Color color = Color.Empty;
		private string faceName;
		private StyleInfo.FontSizeInfo fontSize;

		// elements and attributes of this class.
		//
		public const string XML_ELEMENT_NAME = "font";

		// ------------------------------------------------------
		public override string XmlElementName
		{ 
			get 
			{
				return XML_ELEMENT_NAME;
			}		
		}

		// ------------------------------------------------------
		public override bool IsFormattingNode
		{
			get
			{
				return true;
			}
		}

		// ------------------------------------------------------
		public override void GetAttributes( StringBuilder sb )
		{
			base.GetAttributes( sb );
			Parser.AppendAttribute( sb, ATTRIBUTE_FACE, faceName );

			if (this.fontSize != null && !this.fontSize.IsDefault)
				Parser.AppendAttribute(sb, ATTRIBUTE_SIZE, this.fontSize.GetAttributeValueAsString());

			Parser.AppendAttribute( sb, ATTRIBUTE_COLOR, ConvertToString( this.Color ) );
		}

		// ------------------------------------------------------
		internal static string ConvertToString( Color color )
		{
			string retVal = null;
			if ( false == color.IsEmpty )
			{
				if ( color.IsNamedColor )
				{
					retVal =  color.Name;
				}
				else if (color.A < 255) // alpha of 255 indicates full solid
				{
					// Note: The .ToString() on Color is localized and after converting it back to a color, 
					// we can't verify that it was the same color so we have to use the TypeConverter that 
					// doesn't properly localize Color so it can be converted back. This will return 
					// a non-named color in an ARGB format.
					System.ComponentModel.TypeConverter converter = new System.Drawing.ColorConverter();
					retVal = converter.ConvertToString(null, Parser.CultureInfo, color);
				}
				else
				{
					// Persisted as a RGB hex string, e.g. "#00FF00"
					int iRGBColorValue = color.ToArgb();
					iRGBColorValue &= 0xffffff;
					retVal = "#" + iRGBColorValue.ToString( "x6", Parser.CultureInfo );
				}
			}
			return retVal;
		}

		// ------------------------------------------------------
		public Color Color
		{
			get
			{
				return this.color;
			}
			set
			{
				color = value;
			}
		}

		// ------------------------------------------------------
		public string FaceName
		{
			get
			{
				return this.faceName;
			}
			set
			{
				this.faceName = value;
			}
		}

		// ------------------------------------------------------
		public StyleInfo.FontSizeInfo FontSize
		{
			get
			{
				if (this.fontSize == null)
					this.fontSize = new StyleInfo.FontSizeInfo();

				return this.fontSize;
			}
		}

		// ------------------------------------------------------
		protected override void ResolveSelfAppearance( ref AppearanceData appData, ref ResolveAppearanceContext info )
		{
			// if we are to resolve face... set it now
			if ( null != FaceName && FaceName.Length > 0 && 
				 0 != ( (int)AppearancePropFlags.FontName & (int)info.flags ) )
			{
				appData.FontData.Name = FaceName;
				// turn off the flags bit so that our parents don't resolve anything.
				info.flags ^= AppearancePropFlags.FontName;
			}

			// if we are to resolve ForeColor... set it now
			if ( Color.Empty != this.color && 
				 0 != ( (int)AppearancePropFlags.ForeColor & (int)info.flags ) )
			{
				appData.ForeColor = this.color;
				// turn off the flags bit so that our parents don't resolve anything.
				info.flags ^= AppearancePropFlags.ForeColor;
			}

			// if we are to resolve the font size... set it now
			if ( this.fontSize != null )
				this.fontSize.ResolveAppearance( ref appData, ref info );

			base.ResolveSelfAppearance( ref appData, ref info );
		}

		// ------------------------------------------------------
		internal static bool ParseColor( string attributeValue, out Color color )
		{
			bool validParse = false;
			try
			{
				if ( null == attributeValue || 0 == attributeValue.Length )
				{
					color = Color.Empty;
				}
				else
				{
					System.ComponentModel.TypeConverter converter = new System.Drawing.ColorConverter();
					color = (Color)converter.ConvertFromString(null, Parser.CultureInfo, attributeValue);
				}
				validParse = true;
			}
			catch
			{
				color = Color.Empty;
			}
			return validParse;
		}

		// ------------------------------------------------------
		public override bool ReadAttribute( ref AttributeNameValue nv )
		{
			if ( nv.HasValue )
			{
				switch ( nv.NameLower )
				{
					case NodeFont.ATTRIBUTE_FACE:
							this.FaceName    = nv.Value;
						return true;
					case NodeFont.ATTRIBUTE_COLOR:
						{
							return ParseColor( nv.Value, out color );
						}
					case NodeFont.ATTRIBUTE_SIZE:
						{
							this.fontSize = StyleInfo.FontSizeInfo.ParseNoException(nv.Value);
							return (null == this.fontSize) ? false : true; // parse error
						}
				}
			}
			return base.ReadAttribute( ref nv );
		}

		// ------------------------------------------------------
		protected override StyleInfo GetNodeSpanEquivalent()
		{
			StyleInfo retVal = new StyleInfo();
				
			retVal.Appearance.ForeColor = this.Color;
			retVal.SetAttribute("font-family", this.faceName);
			retVal.FontSize = (this.fontSize != null) ? this.fontSize.Clone() : null;

			return retVal;
		}
		
		/// <summary>
		/// Removes the specified attributes from the node and, if it convention allows, return an empty but <b>valid 
		/// replacement</b> node. For example, if a node caches its XML tags so that it can report them later, but someone
		/// removed an attribute, it would need to clear its cached tag. 
		/// </summary>
		/// <param name="attributesToClear">Attributes that need to be removed.</param>
		/// <returns>Valid node that has the equivalent XML of this node after clearing the attributes specified.</returns>
		public override NodeBase GetEquivalentNodeAfterClearingAttributes(string[] attributesToClear)
		{
			if (System.Array.IndexOf(attributesToClear, "font-family") >= 0)
				this.FaceName = null;

			if (System.Array.IndexOf(attributesToClear, NodeFont.ATTRIBUTE_COLOR) >= 0)
				this.Color = Color.Empty;

			if (System.Array.IndexOf(attributesToClear, "font-size") >= 0)
				this.fontSize = null;

			return base.GetEquivalentNodeAfterClearingAttributes(attributesToClear);
		}
	} // NodeFont
}
