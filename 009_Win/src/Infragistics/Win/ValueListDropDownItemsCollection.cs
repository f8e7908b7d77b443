/*
 * Presents the drop-down's rows as one indexed sequence: the control's most-recently-used items
 * first, then the items of its value list. Count, IndexOf and the indexer read the control's two
 * lists on each call, so positions follow their current contents.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win.AppStyling;
using Infragistics.Win.AppStyling.Runtime;

namespace Infragistics.Win
{
	internal class ValueListDropDownItemsCollection : System.Collections.CollectionBase
	{
        protected ValueListDropDown control;

        public ValueListDropDownItemsCollection( ValueListDropDown control )
            : base()
        { 
            this.control = control;            
        }

        public void Clear()
        {
        }

        /// <summary>
        /// Searches MRU items first, so an item found there reports its MRU position; a value-list
        /// match is offset by the MRU count. Example: 2 MRU items and a value-list index of 3 give
        /// 5, while a miss in both lists stays negative.
        /// </summary>
        public int IndexOf( ValueListItem valueListItem )
        {
            // Added MRU items to the list
            int index = MRUItems.IndexOf( valueListItem );
            if ( index >= 0 )
                return index;

            index = this.ValueListItems.IndexOf( valueListItem );
            if ( index >= 0 )
                index += this.MRUItems.Count;

            return index;
        }

        /// <summary>
        /// The sum of the MRU count and the value list item count; the cast reads Count as
        /// DisposableObjectCollectionBase defines it.
        /// </summary>
        public virtual int Count
        {
            // Added MRU items to the list
            get { return this.MRUItems.Count + ((DisposableObjectCollectionBase)this.ValueListItems).Count; }
		}

		private Infragistics.Win.ValueListItemsCollection ValueListItems
		{
			get
			{
				return control.ValueListItems;
			}
		}


        // Added MRU items to the list
        private List<ValueListItem> MRUItems
        {
            get { return this.control.MRUItems; }
        }

        /// <summary>
        /// Indexes below the MRU count select MRU items; higher ones are shifted down by that
        /// count, so with 2 MRU items index 2 maps to value-list item 0. Range is not checked here
        /// and is left to the underlying lists.
        /// </summary>
        public virtual ValueListItem this[ int index ]
        {
            get
            {
                // Added MRU items to the list
                List<ValueListItem> mruItems = this.MRUItems;
                int numMRUItems = mruItems.Count;

                if ( index < numMRUItems )
                    return mruItems[index];

                return this.ValueListItems[index - numMRUItems];
            }
        }
	}
}
