using System;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;

namespace Infragistics.Win.FormattedLinkLabel
{
	#region NodeInline

	/// <summary>
	/// Represents an inline XML element (eg FL:B) in a 
	/// <see cref="FormattedString"/>.
	/// </summary>
	internal abstract class NodeInline : NodeBase
	{
		/// <summary>
		/// Called by derived types to create an NodeInline element.
		/// </summary>
		protected NodeInline()
		{
		}
	}

	#endregion // NodeInline

	#region NodeAnchor

	/// <summary>
	/// Represents an anchor (i.e. a link).
	/// </summary>
	internal class NodeAnchor : NodeInline
	{
		#region Private Vars/Constants

		// System settings for hyperlink colors
		internal static Color COLOR_LINK					= Color.Empty;
		internal static Color COLOR_LINK_HOVER				= Color.Empty;
		internal static Color COLOR_LINK_VISITED			= Color.Empty;
		internal static bool USE_ANCHOR_HOVER_COLOR			= false;
		internal static bool ANCHOR_UNDERLINE				= false;
		internal static bool DEFAULT_VALUES_INITIALIZED		= false;

		internal const string ATTRIBUTE_HREF				= "href";

		public const string XML_ELEMENT_NAME				= "a";

		private string href;

		#endregion // Private Vars/Constants

        #region XmlElementName 

        public override string XmlElementName 
		{
			get { return XML_ELEMENT_NAME; }
		}

        #endregion // XmlElementName
        
        #region HRef 

        public string HRef
		{
			get { return this.href; }
			set { this.href = value; }
		}

        #endregion // HRef
        
        #region GetAttributes

        public override void GetAttributes( System.Text.StringBuilder sb )
		{
			base.GetAttributes( sb );
			if( this.href != null )
                Parser.AppendAttribute( true, sb, ATTRIBUTE_HREF, Parser.EscapeText( this.href, true ) );
		}

        #endregion // GetAttributes

		#region ResolveSelfAppearance

		/// <summary>
		/// Resolves our appearance.
		/// </summary>
		/// <param name="appData">An extrapolated data structure used to resolve appearance.</param>
		/// <param name="info">An extrapolated data structure used to resolve appearance.</param>
		protected override void ResolveSelfAppearance(ref AppearanceData appData, ref ResolveAppearanceContext info)
		{
			GetRegistrySettings();

			if ( info.UIStateInfo != null ) 
			{
				if ( info.UIStateInfo.IsMouseDownOnNode( this )
					&& info.UIStateInfo.AreLinksUIActive( true ) ) 
				{
					info.context = ResolveAppearanceContext.Context.LinkActive;
					info.Owner.ResolveAppearance(ref appData, ref info );
				}

				if ( info.UIStateInfo.IsNodeHotTracked( this )
					&& info.UIStateInfo.AreLinksUIActive( true ) )
				{
					info.context = ResolveAppearanceContext.Context.LinkHovered;
					info.Owner.ResolveAppearance(ref appData, ref info );
					
					info.ResolveDefaultForeColor( ref appData, COLOR_LINK_HOVER );

					if ( 0 != ( (long)AppearancePropFlags.Cursor & (long)info.flags ))
					{
						appData.Cursor = System.Windows.Forms.Cursors.Hand;
						info.flags ^= AppearancePropFlags.Cursor;
					}
				}
			}

			if (info.Owner.IsLinkVisited( this ))
			{
				info.context = ResolveAppearanceContext.Context.LinkVisited;
				info.Owner.ResolveAppearance(ref appData, ref info );
				info.ResolveDefaultForeColor( ref appData, COLOR_LINK_VISITED );
			}

			info.context = ResolveAppearanceContext.Context.Link;
			info.Owner.ResolveAppearance(ref appData, ref info );
			info.ResolveDefaultForeColor( ref appData, COLOR_LINK );

			if ( 0 != ( (long)AppearancePropFlags.FontUnderline & (long)info.flags ) )
			{
				// Check the value of the LinkEditor's UnderlineLinks property
				// If this is False then never display hyperlinks as underlined.
				// If this is True then always display the hyperlinks as underlined.
				// Otherwise, only display hyperlinks as underlined based
				// on the current hot tracking state.
				DefaultableBoolean underline = DefaultableBoolean.Default;

				LinkEditorInfo linkEditorInfo = info.Owner as LinkEditorInfo;

				if ( linkEditorInfo != null )
				{
					UnderlineLink linkEditorUnderlineLinks = linkEditorInfo.Editor.UnderlineLinks;

					switch ( linkEditorUnderlineLinks )
					{
						case UnderlineLink.Never:
							underline = DefaultableBoolean.False;
							break;

						case UnderlineLink.Always:
							underline = DefaultableBoolean.True;
							break;

						case UnderlineLink.WhenHovering:
							underline = ( info.UIStateInfo != null &&
								info.UIStateInfo.IsNodeHotTracked( this ) &&
								info.UIStateInfo.AreLinksUIActive( true ) ) ?
								DefaultableBoolean.True :
								DefaultableBoolean.False;
							break;

						default:
							// If it's not one of the listed values, just fall through
							// to the code below and don't explicitly set underline,
							// keying off ANCHOR_UNDERLINE instead.
							break;
					}
				}

				if ( underline == DefaultableBoolean.Default )
				{
					// underline based on the anchor_underline registry settings
					if ( ANCHOR_UNDERLINE )
						underline = DefaultableBoolean.True;
				}

				if ( underline != DefaultableBoolean.Default )
				{
					appData.FontData.Underline = underline;
					info.flags ^= AppearancePropFlags.FontUnderline;
				}
			}

			base.ResolveSelfAppearance(ref appData, ref info );
		}

		#endregion // ResolveSelfAppearance

		#region ReadAttribute

		/// <summary>
		/// Called from the <see cref="Parser"/> when an element has attributes we need to parse.
		/// </summary>
		/// <param name="nv">The attribute name and value we are testing</param>
		/// <returns>True if the reader's position has been repositioned.</returns>
		public override bool ReadAttribute( ref AttributeNameValue nv )
		{
			if ( Parser.StringEquals( ATTRIBUTE_HREF, nv.NameLower ) )
			{
				this.HRef = Parser.UnescapeText( nv.Value, true );
				return true;
			}
			return base.ReadAttribute( ref nv );
		}

		#endregion // ReadAttribute

		#region ShouldInvalidate

        /// <summary>
        /// Returns true if we should be invalidated when the mouse interacts with another node.
        /// </summary>
        /// <param name="info">Indicates the nodes that reflect the last known state of the UI</param>
        /// <param name="inputType">Type of element that we're checking if we should invalidate</param>
        /// <returns>True if we should be invalidated when the mouse is hovering over the specified node type</returns>
        public override bool ShouldInvalidate(FormattedTextUIStateInfo info, UIElementInputType inputType)
        {
            switch (inputType)
            {
                case UIElementInputType.MouseDownOnLink:                                        
                case UIElementInputType.HotTracking:                    
                    return true;
                default:
                    break;
            }

            return base.ShouldInvalidate(info, inputType);
        }

        #endregion // ShouldInvalidate

        #region HasMouseActionAt

        /// <summary>
        /// Overridden.  Returns true to indicate that an anchor will always have a Mouse action.
        /// </summary>
        /// <param name="info">The info for the click</param>
        /// <param name="elem">The ui element</param>
        /// <param name="eventArgs">The mouse event args</param>
        public override bool HasMouseActionAt(FormattedTextUIStateInfo info, UIElement elem, MouseEventArgs eventArgs)
        {            
            return true;
        }

        #endregion // HasMouseActionAt

        #region OnClick
        /// <summary>
        /// Handles a link being clicked.
        /// </summary>
        /// <param name="info">Pointer to info about the node that was clicked</param>
        /// <param name="elem">The element we are hit testing against</param>
        /// <param name="mousePos">the Position of the mouse relative to the origin of the UIElement passed in</param>
        /// <param name="mouseButton">Indicates the button that was pressed</param>
        public override void OnClick(FormattedTextUIStateInfo info, UIElement elem, Point mousePos, MouseButtons mouseButton)
        {
            if ( info.Owner != null )
            {
                info.Owner.OnLinkClicked( this );

                info.InvalidateDescendants( this );
            }

        }
        #endregion // OnClick

        #region Color, Registry Methods

        private static string GetRegistryValue( RegistryKey registryKey, string path )
		{
			try
			{
				object result = registryKey.GetValue( path );
				if ( result != null )
					return result.ToString() ;
			}
			catch {}
			return null;
		}

		private static Color GetColorFromRegVal( string val )
		{
			if (val != null && val.Length > 0)
			{
				try
				{
					string[] colorVals = val.Split( new char[] { ',' } );
					if ( colorVals != null && colorVals.Length == 3)
					{
						int red = Int32.Parse( colorVals[0] );
						int blue = Int32.Parse( colorVals[1] );
						int green = Int32.Parse( colorVals[2] );

						return Color.FromArgb( red, blue, green );
					}
				}
				catch {}
			}
			return Color.Empty;
		}

		private static void GetRegistrySettings()
		{
			if ( DEFAULT_VALUES_INITIALIZED ) // Initialize defaults only once
				return;

			try
			{
				// Get link colors and underline info from registry
				string subKey = null;
				Microsoft.Win32.RegistryKey registryKey = null;

				// Get registry settings for the anchor
				subKey = @"Software\Microsoft\Internet Explorer\Settings\";
				registryKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey( subKey );

				string linkColor = "Anchor Color";
				COLOR_LINK = GetColorFromRegVal( GetRegistryValue( registryKey, linkColor ) );
				if ( COLOR_LINK.IsEmpty )
				{
					COLOR_LINK = Color.Blue;
				}

				string linkColorHover = "Anchor Color Hover";
				COLOR_LINK_HOVER = GetColorFromRegVal( GetRegistryValue( registryKey, linkColorHover ) );
				
				string linkColorVisited = "Anchor Color Visited";
				COLOR_LINK_VISITED = GetColorFromRegVal( GetRegistryValue( registryKey, linkColorVisited ) );
				if ( COLOR_LINK_VISITED.IsEmpty )
				{
					COLOR_LINK_VISITED = Color.Purple;
				}

				string useAnchorHoverColor = "Use Anchor Hover Color";
				USE_ANCHOR_HOVER_COLOR = Parser.StringEquals( "yes", GetRegistryValue( registryKey, useAnchorHoverColor ), true );

				if ( registryKey != null )
				{
					registryKey.Close ();
					registryKey = null;
				}

				// Get underline info from registry
				subKey = @"Software\Microsoft\Internet Explorer\Main";
				registryKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey( subKey );

				string anchorUnderline = "Anchor Underline";
				ANCHOR_UNDERLINE = !Parser.StringEquals( "no", GetRegistryValue( registryKey, anchorUnderline ), true );

				if ( registryKey != null )
				{
					registryKey.Close ();
					registryKey = null;
				}
			}
			catch {}

			DEFAULT_VALUES_INITIALIZED = true;
		}

		#endregion // Color, Registry Methods
        
        #region IsFormattingNode

        public override bool IsFormattingNode 
		{
			get { return true; }
		}

        #endregion // IsFormattingNode
	}
	#endregion // NodeAnchor

	#region NodeBold

	/// <summary>
	/// A holder of XML that represents bold.
	/// </summary>
	internal class NodeBold : NodeInline
	{
		public const string XML_ELEMENT_NAME = "b";

		#region ResolveSelfAppearance

		/// <summary>
		/// Resolves our appearance.
		/// </summary>
		/// <param name="appData">An extrapolated data structure used to resolve appearance.</param>
		/// <param name="info">An extrapolated data structure used to resolve appearance.</param>
		protected override void ResolveSelfAppearance(ref AppearanceData appData, ref ResolveAppearanceContext info)
		{
			if ( 0 != ( (long)AppearancePropFlags.FontBold & (long)info.flags ) )
			{
				appData.FontData.Bold = DefaultableBoolean.True;
				info.flags ^= AppearancePropFlags.FontBold;
			}

			base.ResolveSelfAppearance(ref appData, ref info );
		}

		#endregion // ResolveSelfAppearance

        #region XmlElementName 

        public override string XmlElementName 
		{
			get { return XML_ELEMENT_NAME; }
		}

        #endregion // XmlElementName
        
        #region IsFormattingNode

        public override bool IsFormattingNode 
		{
			get { return true; }
		}

        #endregion // IsFormattingNode

		#region GetNodeSpanEquivalent

        /// <summary>
        /// Returns a StyleInfo holding styles equivalent to self.
        /// </summary>
        /// <returns>
        /// nondefault StyleInfo if there is a HTML &lt;span&gt; equivalent; otherwise null.
        /// </returns>
        protected override StyleInfo GetNodeSpanEquivalent()
        {
            StyleInfo info = new StyleInfo();

            info.SetAttribute("font-weight", "bold");

            return info;
        }
		#endregion // GetNodeSpanEquivalent
    }

	#endregion // NodeBold
}
