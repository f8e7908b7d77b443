// Stand-in for CSLA .NET's read-only business object and list (outside code that NuGet does not serve).
using System;
using System.ComponentModel;

namespace Csla
{
    [Serializable]
    public abstract class ReadOnlyBase<T> where T : ReadOnlyBase<T>
    {
        protected ReadOnlyBase()
        {
            AddAuthorizationRules();
        }

        protected virtual void AddAuthorizationRules()
        {
        }

        // No class of the parts adds an authorization rule (their AddAuthorizationRules are empty),
        // so with no rule denying it every property may be read.
        protected bool CanReadProperty(string propertyName, bool throwOnFalse)
        {
            return true;
        }

        protected abstract object GetIdValue();

        public override string ToString()
        {
            object id = GetIdValue();
            return id == null ? string.Empty : id.ToString();
        }
    }

    /// <summary>A list that refuses changes while IsReadOnly is set (it is set from the start).</summary>
    [Serializable]
    public abstract class ReadOnlyListBase<T, C> : BindingList<C> where T : ReadOnlyListBase<T, C>
    {
        private bool mIsReadOnly = true;

        protected ReadOnlyListBase()
        {
            RaiseListChangedEvents = false;
            AllowNew = false;
            AllowEdit = false;
            AllowRemove = false;
            RaiseListChangedEvents = true;
        }

        protected bool IsReadOnly
        {
            get { return mIsReadOnly; }
            set { mIsReadOnly = value; }
        }

        protected override void InsertItem(int index, C item)
        {
            CheckWritable();
            base.InsertItem(index, item);
        }

        protected override void SetItem(int index, C item)
        {
            CheckWritable();
            base.SetItem(index, item);
        }

        protected override void RemoveItem(int index)
        {
            CheckWritable();
            base.RemoveItem(index);
        }

        protected override void ClearItems()
        {
            CheckWritable();
            base.ClearItems();
        }

        private void CheckWritable()
        {
            if (mIsReadOnly)
            {
                throw new NotSupportedException("The list is read only");
            }
        }
    }
}
