// Stand-in for CSLA .NET 1.x's editable business object (outside code that NuGet does not serve):
// the new/old, dirty, deleted and child state a collection's children keep.
using System;

namespace CSLA15
{
    [Serializable]
    public abstract class BusinessBase
    {
        private bool mIsNew = true;
        private bool mIsDirty = true;
        private bool mIsDeleted;
        private bool mIsChild;

        public bool IsNew
        {
            get { return mIsNew; }
        }

        public virtual bool IsDirty
        {
            get { return mIsDirty; }
        }

        public bool IsDeleted
        {
            get { return mIsDeleted; }
        }

        public bool IsChild
        {
            get { return mIsChild; }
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

        /// <summary>Called by the collection when the child is removed from it.</summary>
        internal void DeleteChild()
        {
            if (!mIsChild)
            {
                throw new NotSupportedException("Invalid for root objects - use Delete instead");
            }
            mIsDeleted = true;
            MarkDirty();
        }
    }
}
