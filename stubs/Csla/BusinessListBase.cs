// Stand-in for CSLA .NET's editable list (outside code that NuGet does not serve):
// a BindingList of child objects that keeps removed children for deletion when saved.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Csla.Validation;

namespace Csla
{
    /// <summary>
    /// Removing a child, singly or through Clear, marks it deleted and keeps it in DeletedList, and
    /// that alone makes IsDirty true.
    /// </summary>
    [Serializable]
    public abstract class BusinessListBase<T, C> : BindingList<C>
        where T : BusinessListBase<T, C>
        where C : Core.BusinessBase
    {
        private readonly List<C> mDeletedList = new List<C>();

        /// <summary>Children removed from the list; the list's DataPortal_Update deletes them.</summary>
        protected List<C> DeletedList
        {
            get { return mDeletedList; }
        }

        public bool IsDirty
        {
            get
            {
                if (mDeletedList.Count > 0)
                {
                    return true;
                }
                foreach (C child in this)
                {
                    if (child.IsDirty)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        public bool IsValid
        {
            get
            {
                foreach (C child in this)
                {
                    if (!child.IsValid)
                    {
                        return false;
                    }
                }
                return true;
            }
        }

        protected override void RemoveItem(int index)
        {
            C child = this[index];
            base.RemoveItem(index);
            child.DeleteChild();
            mDeletedList.Add(child);
        }

        protected override void ClearItems()
        {
            while (Count > 0)
            {
                RemoveItem(Count - 1);
            }
        }

        /// <summary>Writes the list's changes through its DataPortal_Update.</summary>
        public virtual T Save()
        {
            // Unlike CSLA, this stub saves a child list without throwing.
            if (!IsValid)
            {
                throw new ValidationException("Object is not valid and can not be saved");
            }
            if (!IsDirty)
            {
                return (T)this;
            }
            return DataPortal.Update((T)this);
        }

        protected virtual void DataPortal_Update()
        {
            throw new NotSupportedException(GetType().Name + " can not be updated");
        }
    }
}
