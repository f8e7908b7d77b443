/*
 * Maps a match position in a display string to the matching span in an escaped copy of that
 * string, where characters with XML entity forms are replaced by their entities. Initialize builds
 * one entry per character through EscapeText and keeps the array only when at least one character
 * was replaced. It also clears the selection. SetSelection then sums entry lengths to turn a
 * character index and a filter length into an escaped start and length. Recycle re-initializes an
 * instance stored for a list item, or creates one.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Text;

namespace Infragistics.Win
{
    internal class AutoSuggestFilterModeInfo
    {
        /// <summary>
        /// One character of the display text: str holds either the character itself or its entity
        /// text, and isToken is true in the entity case.
        /// </summary>
        private struct EscapedStringEntry
        {
            public string str;
            public bool isToken;

            public EscapedStringEntry( string str, bool isToken )
            {
                this.str = str;
                this.isToken = isToken;
            }

            public override string ToString()
            {
                return ( string.IsNullOrEmpty( this.str ) ) ? base.ToString() : this.str;
            }
        }

        private string displayText = null;
        /// <summary>
        /// Holds one entry per character of displayText, and is null unless the text had at least
        /// one character with an entity; DisplayTextHasXml reports which case applies.
        /// </summary>
        private EscapedStringEntry[] displayTextEsc = null;
        /// <summary>
        /// A start of -1 with a length of 0 means no highlight; Initialize restores these values,
        /// and SetSelection keeps them when its guard rejects the input.
        /// </summary>
        private int selectionStart = -1;
        private int selectionLength = 0;

        internal AutoSuggestFilterModeInfo( string displayText )
        {
            this.Initialize( displayText );
        }

        /// <summary>
        /// Builds the escaped text by joining every entry's str, and falls back to the raw text
        /// when there is no escaped array.
        /// </summary>
        internal string DisplayTextEsc
        {
            get
            {
                if ( null == this.displayTextEsc )
                    return this.displayText;

                StringBuilder sb = new StringBuilder( displayTextEsc.Length );
                for ( int i = 0, count = this.displayTextEsc.Length; i < count; i++ )
                {
                    EscapedStringEntry item = this.displayTextEsc[ i ];
                    sb.Append( item.str );
                }

                return sb.ToString();
            }
        }

        internal bool DisplayTextHasXml
        {
            get
            {
                return ( this.displayTextEsc != null );
            }
        }

        internal int SelectionStart
        {
            get { return this.selectionStart; }
        }

        internal int SelectionLength
        {
            get { return this.selectionLength; }
        }

        /// <summary>
        /// Keeps the existing escaped array when the text is unchanged, so re-initializing a
        /// recycled instance for the same item skips the per-character scan.
        /// </summary>
        internal void Initialize( string displayText )
        {
            bool isSameDisplayText = string.Equals( displayText, this.displayText );
            this.displayText = displayText;

            if ( isSameDisplayText == false && string.IsNullOrEmpty( this.displayText ) == false )
                this.displayTextEsc = EscapeText( this.displayText );

            // Any earlier highlight belongs to an earlier filter, so SetSelection has to run again
            // after each Initialize.
            this.selectionStart = -1;
            this.selectionLength = 0;
        }

        internal void SetSelection( string itemFilter, int index )
        {
            // An empty filter, a null text, or an index at or past the text length leaves the
            // selection unset.
            if ( string.IsNullOrEmpty( itemFilter ) || null == this.displayText || index > ( this.displayText.Length - 1 ) )
                return;
            
            // Without entities, character positions already equal escaped positions.
            if ( DisplayTextHasXml == false )
            {
                this.selectionStart = index;
                this.selectionLength = itemFilter.Length;
                return;
            }

            // ensure the match portion is within the char array bounds
            //
            int matchSelectionLength = itemFilter.Length;
            // Clamps the match end to the entry count; index 4 with a 3-character filter over 6
            // entries stops at 6, not 7.
            int matchSelectionLengthActual = Math.Min( index + matchSelectionLength, this.displayTextEsc.Length );

            // find our absolute starting pos
            //
            int selectionLength = 0;
            int selectionStart = 0;
            // The start is the summed length of the entries before index; for entry lengths 1, 5,
            // 1 and index 2, it is 1 + 5 = 6.
            for ( int i = 0 ; i < index ; i++ )
            {
                EscapedStringEntry item = this.displayTextEsc[ i ];
                selectionStart += item.str.Length;
            }

            // add up our literal matching text length
            //
            selectionLength = 0;
            // The length sums the entries the match covers, so a match over entries of lengths 5
            // and 1 gives 6 rather than 2.
            for ( int i = index ; i < matchSelectionLengthActual ; i++ )
            {
                EscapedStringEntry item = this.displayTextEsc[ i ];
                selectionLength += item.str.Length;
            }

            // store the info
            //
            this.selectionStart = selectionStart;
            this.selectionLength = selectionLength;
        }

        /// <summary>
        /// Returns the instance stored for item, re-initialized from its current display string, or
        /// a new instance when the dictionary is null, empty or has no entry for item.
        /// </summary>
        [SuppressMessage( "Microsoft.Usage", "CA1806:DoNotIgnoreMethodResults", MessageId = "System.Collections.Generic.Dictionary`2.TryGetValue(!0,!1@)", Justification = "we don't use the out parameter so we don't need to verify it is returned because we create new if it is null" )]
        internal static AutoSuggestFilterModeInfo Recycle( ValueListItem item, Dictionary<ValueListItem, AutoSuggestFilterModeInfo> list )
        {
            AutoSuggestFilterModeInfo result = null;
            if ( list != null && list.Count > 0 )
            {
                if ( list.TryGetValue( item, out result ) )
                    result.Initialize( item.DisplayString );
                else
                    result = new AutoSuggestFilterModeInfo( item.DisplayString );
            }

            return null != result
                ? result
                : new AutoSuggestFilterModeInfo( item.DisplayString );
        }

        /// <summary>
        /// Looks up each character, as a one-character string, in the shared XmlEntities table and
        /// stores either its entity or the character itself.
        /// </summary>
        private EscapedStringEntry[] EscapeText( string text )
        {
            if ( string.IsNullOrEmpty( text ) )
                return null;

            Dictionary<string, string> xmlEntities = FilteredValueListDropDownItemsCollection.XmlEntities;
            List<EscapedStringEntry> charList = new List<EscapedStringEntry>( text.Length );
            bool hasTokens = false;
            for ( int i = 0, count = text.Length ; i < count ; i++ )
            {
                string item = text.Substring( i, 1 );
                string entity = null;

                if ( xmlEntities.TryGetValue( item, out entity ) )
                {
                    hasTokens = true;
                    charList.Add( new EscapedStringEntry( entity, true ) );
                }
                else
                    charList.Add( new EscapedStringEntry( item, false ) );
            }

            // Returning null when nothing was replaced keeps DisplayTextHasXml false for plain
            // text.
            return hasTokens ? charList.ToArray() : null;
        }
    }
}
