using System.Drawing.Design;
using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.Design;

namespace Infragistics.Win.UltraDataGridView 
{
    /// <summary>
    /// Base class for columns whose cells house <c>EditorWithText</c> editors containing <b>dropdown</b> lists.
    /// </summary>
    public abstract class UltraTextDropDownEditorColumnBase : UltraTextEditorColumnBase 
    {
        #region Constructors
    
		/// <summary>
		/// Creates an instance of an <see cref="UltraTextDropDownEditorColumnBase"/>.
		/// </summary>
		public UltraTextDropDownEditorColumnBase()
		{
		}

		/// <summary>
		/// Creates an instance of an <see cref="UltraTextDropDownEditorColumnBase"/>.
		/// </summary>
        public UltraTextDropDownEditorColumnBase(IContainer container) : base(container)
        {
        }

		#endregion //Constructors	

        #region Base Class Overrides

        #region CloseUp
        /// <summary>
        /// Closes the <see cref="EditorWithText"/> if dropped down then closes the drop down button.
        /// </summary>
        /// <seealso cref="DropDown()"/>
        public override void CloseUp()
        {
            if (this.Editor.IsInEditMode)
            {
                // Close the dropdown portion of the control
                // 
                this.Editor.CloseUp();
            }

            base.CloseUp();
        }
        #endregion //CloseUp	

        #region DropDown
        /// <summary>
        /// Opens the dropdown editor for the column if the dropdown is not already open.
        /// </summary>
        /// <returns>True if the editor is not already dropped down and it is successfully opened otherwise False.</returns>
        /// <seealso cref="CloseUp()"/>
        public bool DropDown()
        {
            if(this.DataGridView == null)
            {
                return false;
            }

            this.DataGridView.Focus();

            // If we are not editing, we cannot drop down
            //
            if (this.Editor.IsInEditMode == false)
            {
                return false;
            }

            // Tell the editor to go to drop down state
            //
            return this.Editor.DropDown();
        }
        #endregion //DropDown

        #region InitializeFrom

        /// <summary>
        /// Intializes a source column properties from the specified source column.
        /// </summary>
        /// <param name="source">Column whose properties should be copied.</param> 
        protected override void InitializeFrom(UltraColumnBase source) 
        {
            base.InitializeFrom (source);
            
            UltraTextDropDownEditorColumnBase s = source as UltraTextDropDownEditorColumnBase;
        }

		#endregion //InitializeFrom
		
        #endregion //Base Class Overrides	

        #region ColumnOwner
        /// <summary>
        /// Acts as a service-provider for the column
        /// </summary>
        protected class ColumnOwner : UltraTextEditorColumnBase.ColumnOwner
        {
            /// <summary>
            /// Instantiates a new <see cref="UltraTextDropDownEditorColumnBase.ColumnOwner"/> 
            /// </summary>
            /// <param name="column">The column that the columnowner is servicing</param>
            protected ColumnOwner(UltraTextDropDownEditorColumnBase column) : base(column)
            {
            }
        }
        #endregion //ColumnOwner
    }
}
