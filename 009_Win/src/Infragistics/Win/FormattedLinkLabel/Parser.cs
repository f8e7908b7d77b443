/*
 * Turns an HTML-like markup string into a tree of node objects rooted at a NodeRoot, using an
 * XmlTextReader in fragment mode. Parse walks the reader once, keeping a current parent node: an
 * element start creates a typed node and descends into it, an end element climbs back to the
 * parent, and text and entity references become child nodes. CreateNode lets each node read its
 * own attributes from the shared reader before returning. The rest are static string helpers for
 * entity escaping, attribute and style serialization, whitespace tests, splitting, trimming and
 * invariant-culture parsing. AttributeNameValue wraps one attribute's name and value with lazily
 * cached lower-case forms.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Xml;
using System.Drawing;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.FormattedLinkLabel
{
    /// <summary>
    /// Holds one attribute's name and value. Value is trimmed once in the constructor, and the raw
    /// value is kept alongside it. The lower-case forms are computed on first access and cached in
    /// this struct value, so a copy made before that first access does not share the cache.
    /// </summary>
    struct AttributeNameValue
    {
        /// <summary>
        /// The value exactly as passed in, before trimming, for callers that need the surrounding
        /// whitespace.
        /// </summary>
        private string valueNonTrimmed;
        private string name;
        private string value;
        /// <summary>
        /// Both lower-case caches start null and are filled by their getters; null also means "not
        /// computed yet".
        /// </summary>
        private string nameLower;
        private string valueLower;

        public AttributeNameValue( string name, string value )
        {
            this.valueNonTrimmed = value;
            this.name = name;
            // A null value stays null rather than becoming empty, so HasValue and ValueLower treat
            // it as absent.
            this.value = null == value ? null : value.Trim( );
            this.nameLower = this.valueLower = null;
        }

        /// <summary>
        /// get name
        /// </summary>
        public string Name
        {
            get { return this.name; }
        }

        /// <summary>
        /// get value (trimmed)
        /// </summary>
        public string Value
        {
            get { return this.value; }
        }

        /// <summary>
        /// true if value is not null nor empty
        /// </summary>
        public bool HasValue
        {
            get
            {
                // A value made only of whitespace trims to an empty string, so HasValue is false
                // for it.
                return null != this.value && 0 < this.value.Length;
            }
        }

        /// <summary>
        /// get LowerName
        /// </summary>
        public string NameLower
        {
            get
            {
                // Lowering uses the invariant culture through Parser.ToLower, so the result does
                // not depend on the machine's culture. A null name is never lowered and stays null
                // on every call.
                if ( null == this.nameLower )
                    this.nameLower = null == this.name ? null : Parser.ToLower( this.name );
                return this.nameLower;
            }
        }

        /// <summary>
        /// get NonTrimmedValue
        /// </summary>
        public string ValueNonTrimmed
        {
            get { return this.valueNonTrimmed; }
        }

        /// <summary>
        /// get ValueLower
        /// </summary>
        public string ValueLower
        {
            get
            {
                if ( null == this.valueLower )
                    this.valueLower = null == this.value ? null : Parser.ToLower( this.value );
                return this.valueLower;
            }
        }
    }

    /// <summary>
    /// Parser
    /// </summary>
    class Parser
    {
        /// <summary>
        /// The tree built by the most recent Parse call; the static Parse returns it to the caller.
        /// </summary>
        private NodeRoot root;
        private string document;
        /// <summary>
        /// The reader is a field so CreateNode can look at the element the parse loop is currently
        /// positioned on.
        /// </summary>
        private XmlTextReader rr;

        internal const string VALUE_POSTFIX_POINT = "pt";
        internal const string VALUE_POSTFIX_PIXEL = "px";
        internal const string VALUE_POSTFIX_PERCENT = "%";

        internal const string SPACE = " ";
        internal const char DOUBLE_QUOTE = '"';

        internal const string NBSP = "nbsp";
        internal const string EDSP = "edsp";

        /// <summary>
        /// Positions of the nbsp and edsp names in Entities. The escape helpers compare them with i
        /// - 1, the name slot paired with value slot i, to leave these two entities alone.
        /// </summary>
        private static int NBSP_INDEX = 2, EBSP_INDEX = 4;
        /// <summary>
        /// Flat table of name/value pairs: even indexes hold entity names, odd indexes hold the
        /// decoded text. The lookup and escape methods all step through it two at a time, so the
        /// names must stay at even positions and the values at odd ones.
        /// </summary>
        internal static readonly string[] Entities = new string[]
        {
            "amp", "&",
            NBSP, " ",
            EDSP, " ",
            "lt", "<",
            "gt", ">",
            "quot", "\"",
        };

        /// <summary>
        /// Private, so a parser exists only inside the static Parse, which uses each instance for a
        /// single document.
        /// </summary>
        private Parser( string document )
        {
            this.document = document;
        }

        internal static CultureInfo CultureInfo
        {
            get { return CultureInfo.InvariantCulture; }
        }

        internal static string NEW_LINE
        {
            get { return Environment.NewLine; }
        }

        /// <summary>
        /// Parse document and return resulting tree
        /// </summary>
        /// <param name="document"></param>
        /// <returns></returns>
        internal static NodeRoot Parse( string document )
        {
            // A fresh instance per call keeps the reader and the current tree separate between
            // documents.
            Parser parser = new Parser( document );
            parser.Parse( );
            return parser.root;
        }

        /// <summary>
        /// Collapses each run of whitespace to one plain space and turns any lone non-space
        /// whitespace character into a space. The builder is only created at the first character
        /// that must change, so an already-normal string comes back as the same instance. Example:
        /// "a  b" reads 'a' and the first space unchanged, then at the second space the builder is
        /// seeded with "a " and the character is skipped, giving "a b".
        /// </summary>
        private static string NormalizeString( string str )
        {
            StringBuilder sb = null;
            bool lastWhiteSpace = false;
            for ( int i = 0; i < str.Length; ++i )
            {
                char c = str[ i ];
                bool curWS = Parser.IsWhiteSpace(c);
                // A whitespace character needs handling when it follows other whitespace or is not
                // the plain space character. A single ordinary space between words passes through
                // untouched.
                if ( curWS && ( lastWhiteSpace || SPACE != "" + c ) )
                {
                    // Multiple WS
                    if ( null == sb )
                        sb = new StringBuilder( str, 0, i, str.Length - 1 );
                    // Drops a whitespace character that follows whitespace. lastWhiteSpace stays
                    // true, so the rest of the run is dropped too.
                    if ( lastWhiteSpace )
                        continue;

                    c = SPACE[ 0 ];
                }
                lastWhiteSpace = curWS;

                if ( null != sb )
                    sb.Append( c );
            }
            if ( null != sb )
                return sb.ToString( );
            return str;
        }

        /// <summary>
        /// Text from the reader is normalized here. Decoded entity text and CDATA reach this with
        /// normalize false and keep their exact characters.
        /// </summary>
        private static void AddTextNode( NodeBase parentNode, string text, bool normalize )
        {
            if ( normalize )
                text = NormalizeString( text );
            parentNode.AddChildNode( new NodeText( text ) );
        }

        /// <summary>
        /// convert from entity to non-encoded
        /// </summary>
        /// <param name="val"></param>
        /// <returns></returns>
        internal static string FromEntityRef( string val )
        {
            // Linear search over the name slots. It returns null for an unknown name, and Parse
            // then drops that reference.
            for ( int i = 0; i < Entities.Length; i += 2 )
                if ( val == Entities[ i ] )
                    return Entities[ 1 + i ];
            return null;
        }

        /// <summary>
        /// convert to entity
        /// </summary>
        /// <param name="val"></param>
        /// <returns></returns>
        internal static string ToEntityRef( string val )
        {
            // Searches the value slots, so the first matching entry wins when two entries share
            // the same value.
            for ( int i = 1; i < Entities.Length; i += 2 )
                if ( val == Entities[ i ] )
                    return Entities[ i - 1 ];
            return null;
        }

        /// <summary>
        /// escape text
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        internal static string EscapeText( string text )
        {
            // The one-argument form skips nbsp and edsp, so their characters are never turned into
            // entity references here.
            return EscapeText( text, true );
        }
        internal static string EscapeText( string text, bool skipNBSP )
        {
            // The order of the table matters. "amp" is replaced first, so the '&' added by later
            // replacements such as "&lt;" is not escaped again. For example, "a<b&c" becomes
            // "a&lt;b&amp;c".
            for ( int i = 1; i < Parser.Entities.Length; i += 2 )
                if ( !skipNBSP || ( ( i - 1 ) != Parser.NBSP_INDEX && ( i - 1 ) != Parser.EBSP_INDEX ) )
                    text = text.Replace( Parser.Entities[ i ], "&" + Parser.Entities[ i - 1 ] + ";" );
            return text;
        }

        /// <summary>
        /// unescape text
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        internal static string UnescapeText( string text, bool skipNBSP )
        {
            // Replaces each "&name;" with its text in table order, skipping nbsp and edsp when
            // skipNBSP is true.
            for ( int i = 1; i < Parser.Entities.Length; i += 2 )
                if ( !skipNBSP || ( ( i - 1 ) != Parser.NBSP_INDEX && ( i - 1 ) != Parser.EBSP_INDEX ) )
                    text = text.Replace( "&" + Parser.Entities[ i - 1 ] + ";", Parser.Entities[ i ] );
            return text;
        }

        /// <summary>
        /// Parse the document.
        /// </summary>
        private void Parse( )
        {
            // The root is created before the empty check, so a null or empty document yields an
            // empty root rather than null.
            this.root = new NodeRoot( );

            // Empty document
            if ( null == this.document || 0 == this.document.Length )
                return;

            // Create the reader
            rr = new XmlTextReader( document, XmlNodeType.Element, null );
            rr.Normalization = true;
            // Whitespace-only runs are reported as nodes too, so spaces between elements become
            // text nodes instead of being lost.
            rr.WhitespaceHandling = WhitespaceHandling.All;

            NodeBase curNode = root;
            while ( rr.Read( ) )
            {
                XmlNodeType nt = rr.NodeType;
                switch ( nt )
                {
                    case XmlNodeType.Element:
                        // Create node
                        NodeBase node = CreateNode( );
                        // Each element is attached before it becomes the current node, so a
                        // self-closing element is added as a leaf and never becomes a parent.
                        curNode.AddChildNode( node );

                        // If it isnt empty, move into it
                        if ( !rr.IsEmptyElement )
                            curNode = node;
                        break;

                    case XmlNodeType.Attribute:
                        // Processed elsewhere
                        break;

                    case XmlNodeType.Text:
                    case XmlNodeType.Whitespace:
                    case XmlNodeType.SignificantWhitespace:
                    case XmlNodeType.CDATA:
                        // All text kinds go through AddTextNode. Only CDATA keeps its whitespace
                        // exactly as written.
                        AddTextNode( curNode, rr.Value, XmlNodeType.CDATA != nt );
                        break;

                    case XmlNodeType.EntityReference:
                        // Check type of entity
                        string nm = rr.Name;
                        // An unknown entity name yields null, and the reference is skipped without
                        // adding any node.
                        string val = FromEntityRef( nm );
                        if ( null == val || 0 == val.Length )
                            break;
                        // Consecutive nbsp references merge into one NodeNBSP with a count, so
                        // "&nbsp;&nbsp;&nbsp;" becomes a single node whose SpaceCount is 3. Any
                        // text in between breaks the run, because the last child is no longer a
                        // NodeNBSP. edsp follows the same rule with NodeEditSpace.
                        if ( NBSP == nm )
                        {
                            if ( curNode.LastChildNode is NodeNBSP )
                            {
                                NodeNBSP nbsp = ( NodeNBSP ) curNode.LastChildNode;
                                nbsp.SpaceCount++;
                            }
                            else
                            {
                                NodeNBSP newNode = new NodeNBSP( );
                                newNode.SpaceCount = 1;
                                curNode.AddChildNode( newNode );
                            }
                        }
                        else if ( EDSP == nm )
                        {
                            if ( curNode.LastChildNode is NodeEditSpace )
                            {
                                NodeEditSpace sp = ( NodeEditSpace ) curNode.LastChildNode;
                                sp.SpaceCount++;
                            }
                            else
                            {
                                NodeEditSpace newNode = new NodeEditSpace( );
                                newNode.SpaceCount = 1;
                                curNode.AddChildNode( newNode );
                            }
                        }
                        else
                        {
                            // Other known entities become literal text nodes. They are not
                            // normalized, so a decoded character is not altered.
                            AddTextNode( curNode, val, false );
                        }
                        break;

                    case XmlNodeType.EndElement:
                        // Climbs back to the parent. If the parent is null, parsing continues at
                        // the root so later content still has a parent.
                        curNode = curNode.Parent;
                        if ( null == curNode )
                            curNode = root;
                        break;

                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Create a node
        /// </summary>
        /// <returns></returns>
        private NodeBase CreateNode( )
        {
            // The tag name is lower-cased, so "<B>" and "<b>" both produce NodeBold.
            string name = rr.Name.ToLower( );
            NodeBase node;
            switch ( name )
            {                            
                case "a":
                    node = new NodeAnchor( );
                    break;
                
                case "b":
                    node = new NodeBold( );
                    break;

                case "br":
                    node = new NodeBreakLine( );
                    break;

                case "em":
                    node = new NodeEmphasize( );
                    break;
                
                case "font":
                    node = new NodeFont( );
                    break;
                
                case "hr":
                    node = new NodeHR( );
                    break;
                
                case "img":
                    node = new NodeImage( );
                    break;
                
                case "i":
                    node = new NodeItalics( );
                    break;

                case "p":
                    node = new NodeParagraph( );
                    break;
                
                case "span":
                    node = new NodeSpan( );
                    break;

                case "strong":
                    node = new NodeStrong( );
                    break;
                
                case "u":
                    node = new NodeUnderline( );
                    break;

                case "s":
                    node = new NodeStrikeout( );
                    break;

                // Unrecognized tags still get a node, so their children stay in the tree under a
                // NodeUnknown instead of being lost.
                default:
                    node = new NodeUnknown( );
                    break;
            }

            // Load attributes
            if ( rr.HasAttributes )
            {
                // Each node type reads the attributes it understands from the reader, which moves
                // the reader onto the attributes.
                node.ReadAttributes( rr );
                // Moves the reader back to the element. Parse checks IsEmptyElement next, and that
                // is only meaningful on the element node itself; on an attribute it would be
                // false, and the following content would wrongly be nested inside an empty
                // element.
                rr.MoveToElement( );
            }

            return node;
        }

        /// <summary>
        /// is whitespace, content is empty
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        internal static bool IsWhiteSpace( string text )
        {
            // An empty string counts as whitespace, because the range check below finds nothing
            // that fails.
            return IsWhiteSpace( text, 0, text.Length );
        }

        /// <summary>
        /// check if the range holds only whitespace
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        internal static bool IsWhiteSpace( string text, int index, int length )
        {
            // endIndex is inclusive. With a length of zero the loop never runs and the range
            // counts as whitespace.
            int endIndex = index + length - 1;
            for ( int i = index; i <= endIndex; ++i )
                if ( ! IsWhiteSpace( text, i ) )
                    return false;
            return true;
        }

        /// <summary>
        /// does string end with space
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        internal static bool EndsWithSpace( string text )
        {
            // Null and empty strings count as not ending, or beginning, with a space.
            if ( null != text && 0 < text.Length )
                return IsWhiteSpace( text, text.Length - 1 );
            return false;
        }
        internal static bool BeginsWithSpace( string text )
        {
            if ( null != text && 0 < text.Length )
                return IsWhiteSpace( text, 0 );
            return false;
        }

        /// <summary>
        /// check if the character at index is a whitespace
        /// </summary>
        /// <param name="text"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        internal static bool IsWhiteSpace( string text, int index )
        {
            return IsWhiteSpace( text[ index ] );
        }

        internal static bool IsWhiteSpace( char c )
        {
            return Char.IsWhiteSpace( c );
        }

        /// <summary>
        /// attribute value to xml
        /// </summary>
        /// <param name="attributeValue"></param>
        /// <returns></returns>
        internal static string EscapeAttributeValue( string attributeValue )
        {
            // Returns the input unchanged, so AppendAttribute writes the value exactly as given.
            return attributeValue;
        }

        /// <summary>
        /// attribute name to xml
        /// </summary>
        /// <param name="attributeName"></param>
        /// <returns></returns>
        internal static string EscapeAttributeName( string attributeName )
        {
            return attributeName;
        }

        internal static void AppendAttribute( StringBuilder sb, string attributeName, string attributeValue )
        {
            AppendAttribute( false, sb, attributeName, attributeValue );
        }
        internal static void AppendAttribute( bool allowEmptyValue, StringBuilder sb, string attributeName, string attributeValue )
        {
            AppendAttribute( allowEmptyValue, sb, attributeName, attributeValue, true );
        }
        internal static void AppendAttribute( StringBuilder sb, string attributeName, string attributeValue, bool prependSpace )
        {
            AppendAttribute( false, sb, attributeName, attributeValue, prependSpace );
        }
        internal static void AppendAttribute( bool allowEmptyValue, StringBuilder sb, string attributeName, string attributeValue, bool prependSpace )
        {
            // A missing value suppresses the whole attribute unless allowEmptyValue is set, in
            // which case name="" is written. A missing name always suppresses it. Otherwise the
            // output has the form  name="value", with a leading space when prependSpace is true.
            if ( ( null == attributeValue || 0 == attributeValue.Length ) &&
                ! allowEmptyValue )
                return;
            if ( null == attributeName || 0 == attributeName.Length )
                return;

            if ( prependSpace )
                sb.Append( ' ' );

            sb.Append( EscapeAttributeName( attributeName ) );
            sb.Append( '=' );
            sb.Append( DOUBLE_QUOTE );

            sb.Append( EscapeAttributeValue( attributeValue ) );
            sb.Append( DOUBLE_QUOTE );
        }

        /// <summary>
        /// Appends one CSS-like "name:value;" declaration. Nothing is written when either part is
        /// empty.
        /// </summary>
        internal static void AppendStyleAttribute( StringBuilder sb, string name, string value )
        {
            if ( null != name && 0 < name.Length &&
                null != value && 0 < value.Length )
            {
                int length = sb.Length;
                // Adds a space after an earlier declaration, so two calls give "color:red;
                // font-size:10pt;".
                if ( 0 < length && ';' == sb[ length - 1 ] )
                    sb.Append( ' ' );
                sb.Append( name ).Append( ':' ).Append( value );
                sb.Append( ';' );
            }
        }
        internal static void AppendStyleAttribute( StringBuilder sb, string name, Color color )
        {
            // The color goes through NodeFont's text form; if that text is empty, no declaration
            // is written.
            string colorStr = NodeFont.ConvertToString( color );
            AppendStyleAttribute( sb, name, colorStr );
        }


        internal static bool StringEquals( string aa, string bb )
        {
            return StringEquals( aa, bb, false );
        }
        internal static bool StringEquals( string aa, string bb, bool caseInsensitive )
        {
            // Uses the current culture, unlike ToLower, which uses the invariant one.
            return 0 == String.Compare( aa, bb, caseInsensitive, CultureInfo.CurrentCulture );
        }

        internal static string Substring( string str, int startIndex )
        {
            // Returns the same instance when the requested range covers the whole string, so no
            // copy is made.
            if ( 0 == startIndex )
                return str;
            return str.Substring( startIndex );
        }
        internal static string Substring( string str, int startIndex, int length )
        {
            if ( 0 == startIndex && length == str.Length )
                return str;
            return str.Substring( startIndex, length );
        }

        internal static string SafeSubstring( string str, int startIndex, int length )
        {
            // Clamps the range instead of throwing. A negative start becomes 0 with the length
            // kept, and a length running past the end is cut short. For "hello" with start 3 and
            // length 10, 3 + 10 - 1 = 12 is past the end, so the length becomes 2 and the result
            // is "lo".
            if ( startIndex < 0 )
                startIndex = 0;
            if ( startIndex >= str.Length )
                return string.Empty;
            if ( length <= 0 )
                return string.Empty;
            if ( startIndex + length - 1 >= str.Length )
                length = str.Length - startIndex;
            if ( length <= 0 )
                return string.Empty;
            return Substring( str, startIndex, length );
        }

        internal static string TrimQuotes( string str )
        {
            // Strips one pair of matching single or double quotes. Mismatched ends, or strings
            // shorter than two characters, are returned as they are.
            if ( str.Length >= 2 )
            {
                char start = str[ 0 ];
                char end = str[ str.Length - 1 ];
                if ( ( '\'' == start && '\'' == end ) ||
                    ( '"' == start && '"' == end ) )
                {
                    str = str.Substring( 1, str.Length - 2 );
                }
            }
            return str;
        }

        internal static int ParseInt( string str )
        {
            // Parses with invariant number rules, so "1,000" reads as 1000 whatever the machine's
            // culture.
            return int.Parse( str, System.Globalization.NumberStyles.Number, System.Globalization.NumberFormatInfo.InvariantInfo );
        }
        internal static int ParseInt( string str, int defVal )
        {
            // Null, empty or unparsable input all return defVal, because any exception from
            // parsing is caught here.
            try
            {
                if ( null != str && 0 < str.Length )
                    return ParseInt( str );
            }
            catch{
                // swallow exceptions
            }
            return defVal;
        }
        internal static float ParseFloat( string str )
        {
            return float.Parse( str, System.Globalization.NumberStyles.Number, System.Globalization.NumberFormatInfo.InvariantInfo );
        }

        internal static object ParseEnumHelper( Type enumType, string val, Object defVal )
        {
            try
            {
                // Matches enum names case-insensitively. An empty value or a failed parse returns
                // defVal.
                if ( null != val && 0 < val.Length )
                    return Enum.Parse( enumType, val, true );
            }
            catch
            {
                // swallow exceptions
            }
            return defVal;
        }

        /// <summary>
        /// Splits text at each occurrence of splitBy and keeps the delimiters as items of their
        /// own. For example, "a;b;" split by ";" gives "a", ";", "b", ";". Empty pieces between
        /// adjacent delimiters are not added.
        /// </summary>
        internal static string[] SplitString( string text, string splitBy )
        {
            List<string> list = null;
            int prevIndex = 0;
            for ( int index = text.IndexOf( splitBy, prevIndex ); index >= 0; index = text.IndexOf( splitBy, prevIndex ) )
            {
                if ( null == list )
                    list = new List<string>( );

                if ( prevIndex < index )
                    list.Add( text.Substring( prevIndex, index - prevIndex ) );

                list.Add( splitBy );

                prevIndex = index + splitBy.Length;
            }

            if ( null != list )
            {
                int index = text.Length;
                if ( prevIndex < index )
                    list.Add( text.Substring( prevIndex, index - prevIndex ) );
            }

            // Returns null, not a one-item array, when splitBy never occurs, so callers can treat
            // null as "nothing to split".
            if ( null == list || 0 >= list.Count )
                return null;

            return list.ToArray( );
        }

        /// <summary>
        /// Returns only the non-whitespace words and drops the whitespace between them. For
        /// example, "  ab  cd" gives "ab" and "cd". Null, empty or all-whitespace input returns
        /// null.
        /// </summary>
        internal static string[] SplitString( string str )
        {
            if ( null == str || 0 >= str.Length )
                return null;

            List<string> list = new List<string>( 4 );

            int startIndex = 0;
            // Starting in the "space" state when the first character is whitespace makes the loop
            // skip leading whitespace instead of adding an empty word.
            bool lastSpace = IsWhiteSpace( str, 0 );
            for ( int i = 0; i < str.Length; ++i )
            {
                if ( IsWhiteSpace( str, i ) )
                {
                    if ( !lastSpace )
                    {
                        // Closes the current word at the first whitespace after it; the start
                        // index is reset again when the next word begins.
                        list.Add( str.Substring( startIndex, i - startIndex ) );
                        startIndex = i;
                        lastSpace = true;
                    }
                }
                else if ( lastSpace )
                {
                    startIndex = i;
                    lastSpace = false;
                }
            }
            if ( !lastSpace )
                list.Add( str.Substring( startIndex, str.Length - startIndex ) );

            if ( 0 >= list.Count )
                return null;
            return list.ToArray( );
        }

        /// <summary>
        /// Returns the text with whitespace trimmed from both ends and hands back the trimmed-off
        /// parts. For "  ab ", the left part is "  ", the right part is " " and the result is "ab".
        /// A side with nothing trimmed leaves its out value null.
        /// </summary>
        internal static string TrimStringHelper( string text, out string leftTrimmedOffPortion, out string rightTrimmedOffPortion )
        {
            string leftTrimmedOffPortion1 = null;
            rightTrimmedOffPortion = null;
            leftTrimmedOffPortion = leftTrimmedOffPortion1;

            int startIndex = 0;
            int endIndex = text.Length - 1;

            while ( startIndex < text.Length && IsWhiteSpace( text, startIndex ) )
                startIndex++;

            // All-whitespace input, including an empty string, returns null and puts the whole
            // text in the left portion.
            if ( startIndex == text.Length )
            {
                leftTrimmedOffPortion = text;
                return null;
            }

            while ( endIndex > startIndex && IsWhiteSpace( text, endIndex ) )
                endIndex--;

            bool found = false;

            if ( 0 < startIndex )
            {
                leftTrimmedOffPortion = text.Substring( 0, startIndex );
                found = true;
            }

            if ( ( 1 + endIndex ) < text.Length )
            {
                rightTrimmedOffPortion = text.Substring( 1 + endIndex );
                found = true;
            }

            // With nothing trimmed, the original instance is returned without a copy.
            if ( !found )
                return text;

            return text.Substring( startIndex, ( 1 + endIndex ) - startIndex );
        }

        /// <summary>
        /// does string contain any spaces
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        internal static bool ContainsSpaces( string text )
        {
            for ( int i = 0; i < text.Length; ++i )
                if ( IsWhiteSpace( text, i ) )
                    return true;
            return false;
        }

        /// <summary>
        /// does string contain consecutive whitespace
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        internal static bool ContainsMultipleConsecutiveSpaces( string text )
        {
            // Tracks whether the previous character was whitespace, so any two adjacent whitespace
            // characters, such as a space followed by a tab, return true.
            bool whiteSpace = false;
            for ( int i = 0; i < text.Length; ++i )
            {
                if ( IsWhiteSpace( text, i ) )
                {
                    if ( whiteSpace )
                        return true;
                    whiteSpace = true;
                }
                else
                {
                    whiteSpace = false;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns null when text has no run of two or more whitespace characters.
        /// </summary>
        internal static string[] SplitAtMultipleConsecutiveSpaces( string text )
        {
            List<string> list;
            SplitAtMultipleConsecutiveSpaces( text, out list );
            if ( null == list )
                return null;
            return list.ToArray( );
        }
        /// <summary>
        /// Splits text around each run of two or more whitespace characters, making each run its
        /// own item. Single spaces stay inside the text. For example, "a b   c" gives "a b", "   "
        /// and "c". A run is only checked when a non-whitespace character follows it, so a run at
        /// the very end is never split off.
        /// </summary>
        internal static void SplitAtMultipleConsecutiveSpaces( string text, out List<string> list )
        {
            int startIndex = 0, whiteBeginIndex = -1;
            list = null;
            for ( int index = 0; index < text.Length; ++index )
            {
                if ( IsWhiteSpace( text, index ) )
                {
                    if ( -1 == whiteBeginIndex )
                        whiteBeginIndex = index;
                    continue;
                }

                // verify multiple
                if ( -1 != whiteBeginIndex )
                {
                    // index - whiteBeginIndex is the length of the run; a length of 1 is a single
                    // space and is not split.
                    if ( 1 < index - whiteBeginIndex )
                    {
                        if ( null == list )
                            list = new List<string>( );
                        if ( startIndex < whiteBeginIndex )
                            list.Add( text.Substring( startIndex, whiteBeginIndex - startIndex ) );
                        list.Add( text.Substring( whiteBeginIndex, index - whiteBeginIndex ) );
                        startIndex = index;
                    }
                    whiteBeginIndex = -1;
                }
            }

            // Adds whatever follows the last split run. This happens only when at least one split
            // was made.
            if ( null != list )
                list.Add( text.Substring( startIndex ) );
        }

        internal static string ToString( System.Enum val )
        {
            return val.ToString( );
        }

        internal static string EncodeImage( Image img )
        {
            return StyleUtilities.ValueToXmlString( img );
        }
        internal static Image DecodeImage( string data )
        {
            return StyleUtilities.ParseImage( data ) as Image;
        }

        internal static bool AreColorsSame( Color c1, Color c2 )
        {
            return c1 == c2;
        }

        internal static bool IsNullOrEmpty( string str )
        {
            return null == str || 0 == str.Length;
        }

        /// <summary>
        /// Treats null as empty, so the result is never null. Both strings null gives an empty
        /// string.
        /// </summary>
        internal static string Join( string s1, string s2 )
        {
            if ( null != s1 && null != s2 )
                return s1 + s2;
            if ( null == s1 )
            {
                if ( null == s2 )
                    return string.Empty;
                return s2;
            }
            return s1;
        }

        /// <summary>
        /// A null object, or one whose ToString returns null, yields an empty string.
        /// </summary>
        internal static string ToString( object o )
        {
            string ret = null == o ? null : o.ToString( );
            if ( null == ret )
                return string.Empty;
            return ret;
        }

        internal static string ToLower( string str )
        {
            // Uses the invariant culture, so letters are lowered the same way on every machine.
            return str.ToLower( CultureInfo );
        }
        internal static string[] ToLower( string[] arr )
        {
            // Builds a new array, so the input array is left unchanged.
            string[] ret = new string[ arr.Length ];
            for ( int i = 0; i < arr.Length; ++i )
                ret[ i ] = ToLower( arr[ i ] );
            return ret;
        }
    }
}
