/*
 * Undo-history record holding a pixel array, the edit state it belongs to, a modified flag, a
 * ChangeState flag and an optional state-specific payload. The constructor keeps the array
 * reference it is given. EditStateBase.PopulateEditInfo sets ChangeState. States such as the
 * hot-spot picker store their own data in AdditionInfo and read it back in AfterEditInfoApplied.
 */
using System.Drawing;

namespace Infragistics.Win.UltraImageEditor
{
    internal class EditInfo
    {
        #region Private Members

        private int[,] image;
        private EditStateBase editState;
        /// <summary>
        /// Opaque per-state payload; the owning state casts it back to its own type.
        /// </summary>
        private object additionalInfo;
        private bool changeState;
        private bool modified;

        #endregion //Private Members

        #region Constructor

        public EditInfo(int[,] image, EditStateBase editState, bool modified)
        {
            this.image = image;
            this.editState = editState;
            this.modified = modified;
        }

        #endregion //Constructor

        #region Public Properties

        public object AdditionInfo
        {
            get
            {
                return this.additionalInfo;
            }
            set
            {
                this.additionalInfo = value;
            }
        }

        public bool ChangeState
        {
            get
            {
                return this.changeState;
            }
            set
            {
                this.changeState = value;
            }
        }

        public EditStateBase EditState
        {
            get
            {
                return this.editState;
            }
        }

        public int[,] Image
        {
            get
            {
                return this.image;
            }
        }

        public bool Modified
        {
            get
            {
                return this.modified;
            }
        }

        #endregion //Public Properties
    }
}
