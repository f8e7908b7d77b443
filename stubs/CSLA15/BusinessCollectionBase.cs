// Stand-in for CSLA .NET 1.x's editable collection (outside code that NuGet does not serve): a bindable collection of
// child objects that keeps removed children in deletedList until it is saved.
using System;
using System.Collections;
using System.ComponentModel;

namespace CSLA15
{
    /// <summary>
    /// Keeps child objects in CollectionBase's list and reports each insert, removal, replacement
    /// and clear to bound controls through IBindingList's ListChanged. Removing or clearing marks
    /// each child deleted and moves it into deletedList, so IsDirty stays true while deletedList
    /// holds any child, even when every remaining child is clean. ApplySort reorders InnerList
    /// directly, which skips the removal hooks, so sorting deletes no child and raises a single
    /// Reset. Find scans the items in order and gives the first match's index, or -1.
    /// </summary>
    [Serializable]
    public abstract class BusinessCollectionBase : CollectionBase, IBindingList
    {
        /// <summary>Children removed from the collection; DataPortal_Update deletes them.</summary>
        [Serializable]
        protected class DeletedCollection : CollectionBase
        {
            public void Add(BusinessBase child)
            {
                List.Add(child);
            }
        }

        protected DeletedCollection deletedList = new DeletedCollection();

        protected bool AllowNew;
        protected bool AllowEdit;
        protected bool AllowRemove;
        protected bool AllowSort;
        protected bool AllowFind;

        [NonSerialized]
        private ListChangedEventHandler mListChanged;
        [NonSerialized]
        private PropertyDescriptor mSortProperty;
        private ListSortDirection mSortDirection;

        public bool IsDirty
        {
            get
            {
                if (deletedList.Count > 0)
                {
                    return true;
                }
                foreach (BusinessBase child in List)
                {
                    if (child.IsDirty)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>Writes the collection's changes through its DataPortal_Update.</summary>
        public virtual BusinessCollectionBase Save()
        {
            // CSLA's Save throws for a child collection or an invalid one; this stub checks
            // neither and saves any dirty collection.
            if (!IsDirty)
            {
                return this;
            }
            return (BusinessCollectionBase)DataPortal.Update(this);
        }

        /// <summary>Makes a new child for a bound list (IBindingList.AddNew).</summary>
        protected virtual object OnAddNew()
        {
            return null;
        }

        protected virtual void DataPortal_Fetch(object Criteria)
        {
            throw new NotSupportedException("Invalid operation - fetch not allowed");
        }

        protected virtual void DataPortal_Update()
        {
            throw new NotSupportedException("Invalid operation - update not allowed");
        }

        protected virtual void DataPortal_Delete(object Criteria)
        {
            throw new NotSupportedException("Invalid operation - delete not allowed");
        }

        #region Removed children

        protected override void OnRemove(int index, object value)
        {
            DeleteChild((BusinessBase)value);
            base.OnRemove(index, value);
        }

        protected override void OnClear()
        {
            foreach (BusinessBase child in List)
            {
                DeleteChild(child);
            }
            base.OnClear();
        }

        private void DeleteChild(BusinessBase child)
        {
            child.DeleteChild();
            deletedList.Add(child);
        }

        #endregion

        #region Binding

        protected override void OnInsertComplete(int index, object value)
        {
            OnListChanged(new ListChangedEventArgs(ListChangedType.ItemAdded, index));
        }

        protected override void OnRemoveComplete(int index, object value)
        {
            OnListChanged(new ListChangedEventArgs(ListChangedType.ItemDeleted, index));
        }

        protected override void OnSetComplete(int index, object oldValue, object newValue)
        {
            OnListChanged(new ListChangedEventArgs(ListChangedType.ItemChanged, index));
        }

        protected override void OnClearComplete()
        {
            OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
        }

        private void OnListChanged(ListChangedEventArgs e)
        {
            if (mListChanged != null)
            {
                mListChanged(this, e);
            }
        }

        event ListChangedEventHandler IBindingList.ListChanged
        {
            add { mListChanged += value; }
            remove { mListChanged -= value; }
        }

        bool IBindingList.AllowNew
        {
            get { return AllowNew; }
        }

        bool IBindingList.AllowEdit
        {
            get { return AllowEdit; }
        }

        bool IBindingList.AllowRemove
        {
            get { return AllowRemove; }
        }

        bool IBindingList.SupportsChangeNotification
        {
            get { return true; }
        }

        bool IBindingList.SupportsSearching
        {
            get { return AllowFind; }
        }

        bool IBindingList.SupportsSorting
        {
            get { return AllowSort; }
        }

        bool IBindingList.IsSorted
        {
            get { return mSortProperty != null; }
        }

        PropertyDescriptor IBindingList.SortProperty
        {
            get { return mSortProperty; }
        }

        ListSortDirection IBindingList.SortDirection
        {
            get { return mSortDirection; }
        }

        object IBindingList.AddNew()
        {
            if (!AllowNew)
            {
                throw new NotSupportedException("Adding is not allowed");
            }
            return OnAddNew();
        }

        void IBindingList.ApplySort(PropertyDescriptor property, ListSortDirection direction)
        {
            if (!AllowSort)
            {
                throw new NotSupportedException("Sorting is not allowed");
            }
            int sign = direction == ListSortDirection.Ascending ? 1 : -1;
            ArrayList items = new ArrayList(InnerList);
            items.Sort(new ComparisonComparer(delegate(object x, object y) { return sign * Comparer.Default.Compare(property.GetValue(x), property.GetValue(y)); }));
            InnerList.Clear();
            InnerList.AddRange(items);
            mSortProperty = property;
            mSortDirection = direction;
            OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
        }

        void IBindingList.RemoveSort()
        {
            mSortProperty = null;
        }

        int IBindingList.Find(PropertyDescriptor property, object key)
        {
            if (!AllowFind)
            {
                throw new NotSupportedException("Searching is not allowed");
            }
            for (int i = 0; i < InnerList.Count; i++)
            {
                if (Equals(property.GetValue(InnerList[i]), key))
                {
                    return i;
                }
            }
            return -1;
        }

        // Find scans the list, so it keeps no index.
        void IBindingList.AddIndex(PropertyDescriptor property)
        {
        }

        void IBindingList.RemoveIndex(PropertyDescriptor property)
        {
        }

        private sealed class ComparisonComparer : IComparer
        {
            private readonly Comparison<object> mComparison;

            public ComparisonComparer(Comparison<object> comparison)
            {
                mComparison = comparison;
            }

            public int Compare(object x, object y)
            {
                return mComparison(x, y);
            }
        }

        #endregion
    }
}
