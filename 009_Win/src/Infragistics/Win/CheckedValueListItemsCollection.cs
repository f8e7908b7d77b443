#region Using directives

using System;
using System.Collections;
using System.Collections.Generic;
using Infragistics.Shared;
using System.Windows.Forms;
using System.Text;

#endregion // Using directives

namespace Infragistics.Win
{
    /// <summary>
    /// Maintains a list of the enabled and checked items in a value list.
    /// </summary>
    public class CheckedValueListItemsCollection : SubObjectsCollectionBase, IEnumerable<ValueListItem>
    {
        private Dictionary<object, ValueListItem> allItems;
        private Dictionary<object, ValueListItem> checkedItems;
        ValueListItemsCollection itemsCollection;
        private bool isDirty;
        private bool isCheckedItemsDirty;

        internal CheckedValueListItemsCollection(ValueListItemsCollection itemsCollection)
        {
            this.isDirty = true;
            this.isCheckedItemsDirty = true;

            this.itemsCollection = itemsCollection;

            this.itemsCollection.SubObjectPropChanged += new SubObjectPropChangeEventHandler(OnValueListItemsSubObjectPropChanged);
        }

        private Dictionary<object, ValueListItem> AllItems
        {
            get 
            {
                this.VerifyCollection();
                return this.allItems; 
            }
        }

        private Dictionary<object, ValueListItem> CheckedItems
        {
            get
            {
                this.VerifyCollection();
                return this.checkedItems;
            }
        }

        /// <summary>
        /// Returns the ValueListItem at the specified index.        
        /// </summary>
        /// <see cref="ValueListItemsCollection.Enabled"/>
        /// <see cref="ValueListItemsCollection.CheckedItems"/>
        public ValueListItem this[ int index ]
        {
            get 
            { 
                this.VerifyCollection();
                return this.List[index] as ValueListItem; 
            }
        }
        
        /// <summary>
        /// Returns the ValueListItem with the associated data value.
        /// </summary>
        /// <see cref="ValueListItemsCollection.Enabled"/>
        /// <see cref="ValueListItemsCollection.CheckedItems"/>
        public ValueListItem this[ object dataValue ]
        {
            get 
            {
                this.VerifyCollection();

                ValueListItem item = null;

                this.CheckedItems.TryGetValue(dataValue, out item);

                return item; 
            }
        }

        /// <summary>
        /// Returns the count of checked and enabled items in the collection.
        /// </summary>
        /// <see cref="ValueListItemsCollection.Enabled"/>
        public override int Count
        {
            get
            {
                this.VerifyCollection();
                return this.CheckedItems.Count;
            }
        }

        private void OnValueListItemsSubObjectPropChanged(PropChangeInfo propChange)
        {
            PropChangeInfo trigger = propChange.FindTrigger(null);

            if (trigger != null && trigger.PropId is ValueListPropIds)
            {
                ValueListPropIds valuelistPropIds = (ValueListPropIds)trigger.PropId;

                switch (valuelistPropIds)
                {                    
                    case ValueListPropIds.Add:				
                    case ValueListPropIds.Clear:
                    case ValueListPropIds.Remove: 
                    case ValueListPropIds.Insert:
                    case ValueListPropIds.AddRange:
                        isCheckedItemsDirty = true;
                        this.isDirty = true;
                        break;


                    // 12/7/06 BR17674
                    // As of now the checkedItems collection doesn't need to keep track
                    // of sync'd enabled changes because the actual list is verified 
                    // when this collection is accessed so we don't have to deal with 
                    // tracking when an item gets disabled.
                    // Programatically setting the check state is also handled by the 
                    // verification of this collection.
                    // What this call does do is that is will dirty the collection if one
                    // clears the datavalue forcing a re-verification.
                    case ValueListPropIds.DataValue:	
                        this.isCheckedItemsDirty = true;
                        break;
                }
            }
        }

        private void VerifyCollection()
        {
            if (this.isDirty || this.isCheckedItemsDirty)
            {
                if (this.allItems == null)
                    this.allItems = new Dictionary<object, ValueListItem>();
                    
                if (this.checkedItems == null)
                    this.checkedItems = new Dictionary<object, ValueListItem>();

                // Use a shorter variable so we don't have to keep verifying the value.
                // When all items are dirty the checked items are rebuilt as well.
                //
                bool isDirty = this.isDirty;
                bool isCheckedItemsDirty = isDirty || this.isCheckedItemsDirty;

                if (isDirty)
                    this.isDirty = false;

                if (isCheckedItemsDirty)
                    this.isCheckedItemsDirty = false;

                Dictionary<object, CheckState> prevCheckedState = null;

                if (isDirty)
                {
                    prevCheckedState = new Dictionary<object, CheckState>(this.allItems.Count);

                    foreach (object key in this.allItems.Keys)
                    {
                        ValueListItem item = this.allItems[key];
                        prevCheckedState[key] = item.CheckState;
                    }

                    this.allItems.Clear();
                }

                if (isCheckedItemsDirty)
                {
                    this.checkedItems.Clear();
                    this.List.Clear();
                }

                foreach (ValueListItem item in this.itemsCollection)
                {
                    object dataValue = item.DataValue;

                    if (dataValue != null)
                    {
                        if (isDirty)
                        {
                            if (!this.allItems.ContainsKey(dataValue))
                                this.allItems.Add(dataValue, item);
                        }

                        if (isCheckedItemsDirty)
                        {
                            if (!this.checkedItems.ContainsKey(dataValue) &&
                                item.CheckState == CheckState.Checked)
                            {
                                this.checkedItems.Add(dataValue, item);
                                this.List.Add(item);
                            }
                            if (prevCheckedState != null)
                            {
                                CheckState prevState;

                                if (prevCheckedState.TryGetValue(dataValue, out prevState))
                                {
                                    item.SetCheckState(prevState, false);

                                    if (prevState == CheckState.Checked && !this.checkedItems.ContainsKey(dataValue))
                                    {
                                        checkedItems.Add(dataValue, item);
                                        this.List.Add(item);
                                    }
                                }
                            }
                        }
                    }                
                }
            }
        }

        /// <summary>
        /// Retrieves a concatenated list of the display strings representing the checked items using the specified separator.
        /// </summary>
        /// <param name="listSeparator">The separator used to concatenate the items.</param>
        /// <see cref="ValueListItemsCollection.Enabled"/>
        public string ToString(string listSeparator)
        {
            this.VerifyCollection();

            Dictionary<object,ValueListItem> checkedItems = this.CheckedItems;

            if (checkedItems.Count == 0)
                return string.Empty;
            
            List<object> values = new List<object>(checkedItems.Count);

            foreach (KeyValuePair<object, ValueListItem> kvp in checkedItems)
                values.Add(kvp.Key);

            return this.ToString(values, listSeparator);
        }

        internal string ToString(IList values, string listSeparator)
        {
            if (values == null || values.Count == 0)
                return string.Empty;

            this.VerifyCollection();

            Dictionary<object, ValueListItem> allItems = this.AllItems;

            if (allItems.Count == 0)
                return string.Empty;

            List<string> itemStrings = new List<string>(values.Count);

            for (int i = 0, count = values.Count; i < count; i++)
            {
                ValueListItem item = null;
                object itemValue = values[i];

                if (allItems.TryGetValue(itemValue, out item))
                    itemStrings.Add(item.DisplayString);
            }

            if (itemStrings.Count == 0)
                return string.Empty;

            StringBuilder sb = new StringBuilder();

            for (int i = 0, count = itemStrings.Count; i < count; i++)
            {
                sb.Append(itemStrings[i]);

                if (i < count - 1)
                    sb.Append(listSeparator);
            }

            return sb.ToString();
        }

        /// <summary>
        /// Disposes of the collection.
        /// </summary>
        public override void Dispose()
        {
            if (this.itemsCollection != null)
                this.itemsCollection.SubObjectPropChanged -= new SubObjectPropChangeEventHandler(OnValueListItemsSubObjectPropChanged);

            if (this.allItems != null)
                this.allItems = null;

            if (this.checkedItems != null)
                this.checkedItems = null;

            base.Dispose();
        }

        internal void DirtyAll()
        {
            this.isDirty = true;
        }
        internal void DirtyCheckedItems()
        {
            this.isCheckedItemsDirty = true;
        }

        /// <summary>
        /// Returns or sets a collection of the objects contained in obj.
        /// </summary>
        public override object[] All
        {
            get 
            { 
                Dictionary<object, ValueListItem>.ValueCollection valCol = this.CheckedItems.Values;

                ValueListItem[] values = new ValueListItem[valCol.Count];
                valCol.CopyTo(values, 0);

                return values;
            }
            set { throw new NotSupportedException(); }
        }

        /// <summary>
        /// Returns the initial capacity of the collection.
        /// </summary>
        protected override int InitialCapacity
        {
            get
            {
                return 5;
            }
        }

        /// <summary>
        /// Returns a flag indicating whether the collection as a whole is read-only
        /// </summary>        
        public override bool IsReadOnly
        {
            get { return true; }
        }

        IEnumerator<ValueListItem> IEnumerable<ValueListItem>.GetEnumerator()
        {
            this.VerifyCollection();

            foreach (ValueListItem item in this.CheckedItems.Values)
            {
                yield return item;
            }
        }
    }

}
