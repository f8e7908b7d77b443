// Stand-in for CSLA .NET's editable business object (outside code that NuGet does not serve):
// new/old/dirty/deleted/child state, validation rules, property authorization and one level of undo
// for data binding (IEditableObject).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using Csla.Validation;

namespace Csla.Core
{
    /// <summary>
    /// A business object that starts new and dirty and runs its rule-adding methods from the
    /// constructor. Each PropertyHasChanged rechecks that property's rules, marks the object dirty
    /// and raises PropertyChanged. Its single level of undo snapshots, on the first BeginEdit, each
    /// field that is neither marked NonSerialized nor a rules or delegate field. CancelEdit writes
    /// those values back and rechecks all rules, while EndEdit or ApplyEdit drops the snapshot.
    /// Save sends a dirty, valid root object through DataPortal.Update.
    /// </summary>
    [Serializable]
    public abstract class BusinessBase : INotifyPropertyChanged, IEditableObject
    {
        private bool mIsNew = true;
        private bool mIsDirty = true;
        private bool mIsDeleted;
        private bool mIsChild;
        private ValidationRules mValidationRules;
        [NonSerialized]
        private Dictionary<FieldInfo, object> mEditSnapshot;
        [NonSerialized]
        private PropertyChangedEventHandler mPropertyChanged;

        protected BusinessBase()
        {
            mValidationRules = new ValidationRules(this);
            AddInstanceBusinessRules();
            AddBusinessRules();
            AddAuthorizationRules();
        }

        public event PropertyChangedEventHandler PropertyChanged
        {
            add { mPropertyChanged += value; }
            remove { mPropertyChanged -= value; }
        }

        #region State

        [Browsable(false)]
        public virtual bool IsNew
        {
            get { return mIsNew; }
        }

        [Browsable(false)]
        public virtual bool IsDirty
        {
            get { return mIsDirty; }
        }

        [Browsable(false)]
        public virtual bool IsDeleted
        {
            get { return mIsDeleted; }
        }

        [Browsable(false)]
        public bool IsChild
        {
            get { return mIsChild; }
        }

        [Browsable(false)]
        public virtual bool IsValid
        {
            get { return mValidationRules.IsValid; }
        }

        protected void MarkNew()
        {
            mIsNew = true;
            mIsDeleted = false;
            MarkDirty();
        }

        protected void MarkOld()
        {
            mIsNew = false;
            mIsDirty = false;
        }

        protected void MarkDirty()
        {
            mIsDirty = true;
        }

        protected void MarkAsChild()
        {
            mIsChild = true;
        }

        internal void MarkNewByPortal()
        {
            MarkNew();
        }

        internal void MarkOldByPortal()
        {
            MarkOld();
        }

        /// <summary>Called by the parent list when the child is removed from it.</summary>
        internal void DeleteChild()
        {
            // CSLA throws NotSupportedException when DeleteChild is called on a root object; this
            // stub marks any object deleted.
            mEditSnapshot = null;
            mIsDeleted = true;
            MarkDirty();
        }

        #endregion

        #region Rules

        protected ValidationRules ValidationRules
        {
            get { return mValidationRules; }
        }

        protected virtual void AddBusinessRules()
        {
        }

        protected virtual void AddInstanceBusinessRules()
        {
        }

        protected virtual void AddAuthorizationRules()
        {
        }

        // No class of the parts adds an authorization rule (their AddAuthorizationRules are empty),
        // so with no rule denying it every property may be read and written.
        protected bool CanReadProperty(string propertyName, bool throwOnFalse)
        {
            return true;
        }

        protected bool CanWriteProperty(string propertyName, bool throwOnFalse)
        {
            return true;
        }

        protected void PropertyHasChanged(string propertyName)
        {
            mValidationRules.CheckRules(propertyName);
            MarkDirty();
            OnPropertyChanged(propertyName);
        }

        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (mPropertyChanged != null)
            {
                mPropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        protected abstract object GetIdValue();

        public override string ToString()
        {
            object id = GetIdValue();
            return id == null ? string.Empty : id.ToString();
        }

        #endregion

        #region Undo for data binding

        void IEditableObject.BeginEdit()
        {
            if (mEditSnapshot != null)
            {
                return;
            }
            mEditSnapshot = new Dictionary<FieldInfo, object>();
            foreach (FieldInfo field in UndoableFields())
            {
                mEditSnapshot[field] = field.GetValue(this);
            }
        }

        void IEditableObject.CancelEdit()
        {
            if (mEditSnapshot == null)
            {
                return;
            }
            foreach (KeyValuePair<FieldInfo, object> saved in mEditSnapshot)
            {
                saved.Key.SetValue(this, saved.Value);
            }
            mEditSnapshot = null;
            mValidationRules.CheckRules();
            OnPropertyChanged(string.Empty);
        }

        void IEditableObject.EndEdit()
        {
            ApplyEdit();
        }

        /// <summary>Keeps the changes made since editing began.</summary>
        public void ApplyEdit()
        {
            mEditSnapshot = null;
        }

        private IEnumerable<FieldInfo> UndoableFields()
        {
            for (Type t = GetType(); t != typeof(object); t = t.BaseType)
            {
                foreach (FieldInfo field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (!field.IsNotSerialized && !typeof(ValidationRules).IsAssignableFrom(field.FieldType) && !typeof(Delegate).IsAssignableFrom(field.FieldType))
                    {
                        yield return field;
                    }
                }
            }
        }

        #endregion

        #region Data access

        protected virtual void DataPortal_Insert()
        {
            throw new NotSupportedException(GetType().Name + " can not be inserted");
        }

        protected virtual void DataPortal_Update()
        {
            throw new NotSupportedException(GetType().Name + " can not be updated");
        }

        protected virtual void DataPortal_DeleteSelf()
        {
            throw new NotSupportedException(GetType().Name + " can not be deleted");
        }

        #endregion
    }
}

namespace Csla
{
    [Serializable]
    public abstract class BusinessBase<T> : Core.BusinessBase where T : BusinessBase<T>
    {
        /// <summary>Inserts, updates or deletes the object through the data portal as its state requires.</summary>
        public virtual T Save()
        {
            // CSLA's Save also throws while the object is still being edited through BeginEdit;
            // this stub has no such check.
            if (IsChild)
            {
                throw new NotSupportedException("Can not directly save a child object");
            }
            if (!IsValid)
            {
                throw new ValidationException("Object is not valid and can not be saved: " + ValidationRules.BrokenRulesText());
            }
            if (!IsDirty)
            {
                return (T)this;
            }
            return DataPortal.Update((T)this);
        }
    }
}
