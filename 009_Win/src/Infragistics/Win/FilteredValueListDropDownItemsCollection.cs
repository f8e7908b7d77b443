/*
 * Holds the subset of a drop-down's value list items whose display string matches a typed filter.
 * A match is a prefix or a substring, with case ignored under the invariant culture. Reset stores
 * the filter and mode and calls VerifyCollection, which rebuilds the list only when the filter
 * string has changed since the last rebuild. For each match, the rebuild records in the control's
 * cached text selections an AutoSuggestFilterModeInfo holding the highlight span, reusing
 * instances from the previous cache. XmlEntities is a lazily built shared table those info objects
 * use to place the highlight in escaped text.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win
{
	internal class FilteredValueListDropDownItemsCollection : ValueListDropDownItemsCollection
	{
		private string itemFilter = string.Empty;
		/// <summary>
		/// The filter used by the last rebuild; VerifyCollection compares against it, so only a
		/// changed filter string, not a changed mode, triggers a rebuild.
		/// </summary>
		private string lastItemFilter = string.Empty;

		private List<ValueListItem> items;
		private AutoSuggestFilterMode filterMode;
		private static Dictionary<string, string> xmlEntities;

		public FilteredValueListDropDownItemsCollection( ValueListDropDown control )
			: base( control )
		{
		}

		/// <summary>
		/// Returns the number of matching items, after flagging the control's scroll manager dirty
		/// because the list may have changed.
		/// </summary>
		public int Reset( string itemFilter, AutoSuggestFilterMode filterMode )
		{
			this.itemFilter = itemFilter;
			this.filterMode = filterMode;
			
			this.VerifyCollection( );

			if ( null != this.control )
				this.control.ScrollManager.IsDirty = true;

			return this.Items.Count;
		}

		/// <summary>
		/// Forces a rebuild with the current filter and mode by clearing lastItemFilter; it does
		/// nothing when no filter is set.
		/// </summary>
		public void Reset( )
		{
			if ( !string.IsNullOrEmpty( this.itemFilter ) )
			{
				this.lastItemFilter = string.Empty;
				this.Reset( this.itemFilter, this.filterMode );
			}
		}

		internal void VerifyCollection( )
		{
			// An empty filter equals the initial lastItemFilter, so it causes no rebuild on first
			// use.
			if ( string.Equals( this.itemFilter, this.lastItemFilter ) == false )
			{
				this.lastItemFilter = this.itemFilter;

                List<ValueListItem> filteredList = this.Items;
				ValueListItemsCollection actualList = this.control.ValueListItems;
                // The list is emptied even when the new filter is empty, so clearing the filter
                // leaves no items rather than all of them.
                filteredList.Clear( );

				if ( string.IsNullOrEmpty( this.itemFilter ) == false )
				{
                    // cache the current selections
                    //
                    var cachedSelections = this.control.CachedTextSelections;
                    // The old selections are copied aside and the cache is cleared, so items that
                    // no longer match lose their entry while matching items can reuse their former
                    // instance through Recycle.
                    var recyclableList = new Dictionary<ValueListItem, AutoSuggestFilterModeInfo>( cachedSelections );
                    cachedSelections.Clear( );

                    int count = ((DisposableObjectCollectionBase)actualList).Count;
                    for ( int i = 0 ; i < count ; i++ )
                    {
                        ValueListItem item = actualList[ i ];
                        string displayText = item.DisplayString;

                        // ignore any strings that are shorter than the filter string
                        //
                        if ( displayText.Length < this.itemFilter.Length )
                            continue;

                        bool isMatch = false;
                        int highlightStart = -1;

                        // Modes other than those listed leave isMatch false, so no item is added.
                        switch ( this.filterMode )
                        {
                            case AutoSuggestFilterMode.Default:
                            case AutoSuggestFilterMode.StartsWith:
                                isMatch = ( displayText.Length < this.itemFilter.Length ) ? false : displayText.StartsWith( this.itemFilter, StringComparison.InvariantCultureIgnoreCase );
                                highlightStart = 0;
                                break;

                            case AutoSuggestFilterMode.Contains:
                                // The highlight begins at the first case-insensitive occurrence;
                                // for filter "an" in "Banana" that is index 1.
                                int index = displayText.IndexOf( this.itemFilter, StringComparison.InvariantCultureIgnoreCase );
                                if ( index >= 0 )
                                {
                                    isMatch = true;
                                    highlightStart = index;
                                }
                                break;
                        }

                        if ( isMatch )
                        {
                            filteredList.Add( item );

                            // The ContainsKey check keeps the first entry if the same item appears
                            // twice in the source list.
                            if ( highlightStart >= 0 &&
                                cachedSelections.ContainsKey( item ) == false )
                            {
                                var selectionInfo = AutoSuggestFilterModeInfo.Recycle( item, recyclableList );
                                selectionInfo.SetSelection( this.itemFilter, highlightStart ); 
                                cachedSelections.Add( item, selectionInfo );
                            }
                        }
                    }
				}
			}
		}

		/// <summary>
		/// Built once and shared by all instances; it maps a one-character string to its entity
		/// text.
		/// </summary>
		internal static Dictionary<string, string> XmlEntities
		{
			get
			{
				if ( null == xmlEntities )
				{
					// prepopulate with XML entities
					//
					string[ ] xmlEntitiesPair = Infragistics.Win.FormattedLinkLabel.Parser.Entities;
					xmlEntities = new Dictionary<string, string>( xmlEntitiesPair.Length / 2 );
					// The source array alternates name and text, so each odd index holds the text
					// and the index before it holds the name, which is formatted as &name;.
					for ( int i = 1; i < xmlEntitiesPair.Length; i += 2 )
					{
						// Text that is a single space is skipped, so spaces stay literal in
						// escaped text.
						string text    = xmlEntitiesPair[ i ];

						// Added defensive precaution
						//
						if (string.Equals(text, " "))
							continue;

						string entity  = string.Format( "&{0};", xmlEntitiesPair[ i - 1 ] );

						// When two names share the same text, the first one listed wins.
						if ( false == xmlEntities.ContainsKey( text ) )
							xmlEntities.Add( text, entity );
					}
				}

				return xmlEntities;
			}
		}

		internal List<ValueListItem> Items
		{
			get
			{
				if ( null == this.items )
					this.items = new List<ValueListItem>( );

				return this.items;
			}
		}

		/// <summary>
		/// Count and the indexer expose only the filtered items, not the base collection.
		/// </summary>
		public override int Count
		{
			get
			{
				return this.Items.Count;
			}
		}

		public bool IsFiltered
		{
			get
			{
				return string.IsNullOrEmpty(this.itemFilter) == false;
			}
		}

		public string ItemFilter
		{
			get
			{
				// A null filter is reported as an empty string.
				return this.IsFiltered ? this.itemFilter : string.Empty;
			}
		}

		public AutoSuggestFilterMode FilterMode
		{
			get
			{
				return this.filterMode;
			}
		}

		public override ValueListItem this[ int index ]
		{
			get
			{
				return this.Items[index];
			}
		}		
	}
}
