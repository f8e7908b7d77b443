using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Security.Permissions;
using Infragistics.Shared;

namespace Infragistics.Win.UltraDataGridView 
{
    /// <summary>
    /// Base class for columns which create instances of <see cref="EditorWithText"/> editors.
    /// </summary>
    public abstract class UltraTextEditorColumnBase : UltraEditorButtonColumnBase 
    {
        #region Private Vars
        private const int WM_KEYDOWN = 0x0100;
        private const int WM_CHAR = 0x0102;

        private CharacterCasing characterCasing;
        #endregion //Private Vars

        #region Constructor
    
		/// <summary>
		/// Creates an instance of an <see cref="UltraTextEditorColumnBase"/>.
		/// </summary>
		public UltraTextEditorColumnBase()
		{
		}

		/// <summary>
		/// Creates an instance of an <see cref="UltraTextEditorColumnBase"/>.
		/// </summary>
        public UltraTextEditorColumnBase(IContainer container) : base(container)
        {
        }
		#endregion //Constructors

        #region Base Class overrides

        #region Private Properties
      

        #region EditorWithText

        private EditorWithText EditorWithText
        {
            get { return this.Editor as EditorWithText; }
        }

        #endregion //EditorWithText
        #endregion //Private Properties

        #region KeyDown/KeyPress

        internal protected override bool KeyEntersEditMode(KeyEventArgs e)
        {
            if ((e.KeyCode >= Keys.A) && (e.KeyCode <= Keys.Z))
            {
                if (e.KeyCode != Keys.F1 &&
                    e.KeyCode != Keys.F10 &&
                    !e.Alt &&
                    !e.Control)
                    return true;
            }
            else if ((e.KeyCode >= Keys.D0) && (e.KeyCode <= Keys.D9))
            {
                if (e.KeyCode != Keys.F1 &&
                    e.KeyCode != Keys.F10 &&
                    !e.Alt &&
                    !e.Control)
                    return true;
            }
            else if ((e.KeyCode >= Keys.NumPad0) && (e.KeyCode <= Keys.F24))
            {
                if (e.KeyCode != Keys.F1 &&
                    e.KeyCode != Keys.F10 &&
                    !e.Alt &&
                    !e.Control)
                    return true;
            }
            else if ((e.KeyCode >= Keys.Oem1) && (e.KeyCode <= Keys.Oem102))
            {
                if (e.KeyCode != Keys.F1 &&
                    e.KeyCode != Keys.F10 &&
                    !e.Alt && !e.Control)
                    return true;
            }
            else if (e.KeyCode == Keys.Space && !e.Shift)
            {
                if (!e.Alt && !e.Control)
                    return true;
            }

            return base.KeyEntersEditMode(e);
        }

        internal protected override void OnCellKeyDown(KeyEventArgs e, int rowIndex)
        {
            // we don't need to handle the Delete key because isInputkey will return true
            // when the key is pressed
            //
            
            if ( this.KeyEntersEditMode( e ) )
            {
				// Partially implement like DataGridViewTextBoxColumn does
                //
                if (this.DataGridView.EditMode == DataGridViewEditMode.EditOnKeystroke ||
                    this.DataGridView.EditMode == DataGridViewEditMode.EditOnKeystrokeOrF2)
                {
                    // prevents the default datagridview f2/keystroke handling code in the cell from executing
                    //
                    if (e.KeyData != Keys.F2)
                    {
                        this.selectAllText = DefaultableBoolean.True;
                    }
                    else
                    {
                        this.selectAllText = DefaultableBoolean.Default;
                    }

                    this.shouldEnterEditMode = true;

                    this.DataGridView.BeginEdit(false);

                    if (this.Editor.IsInEditMode)
                    {
                        // Send a keyDown to the TextBox in the editor
                        if (this.EditorWithText.TextBox != null)
                        {
                            NativeWindowMethods.SendMessage(this.EditorWithText.TextBox.Handle, 
                                                            WM_KEYDOWN, 
                                                            new System.IntPtr((int)e.KeyData), 
                                                            new System.IntPtr(0x00020001));
                        }
                    }
                }
            }
        }

		internal protected override void OnCellKeyPress(KeyPressEventArgs e, int rowIndex)
		{
			// Send the key press events BEFORE the control processes it
            if (this.Editor.IsInEditMode)
            {
                NativeWindowMethods.SendMessage(EditorWithText.TextBox.Handle, 
                    WM_CHAR, 
                    new System.IntPtr((int)e.KeyChar), 
                    new System.IntPtr(0x00020001));                
            }
		}




        #endregion //KeyDown/KeyPress

        #region IsInputKey
        /// <summary>
        /// Determines whether the specified key is a regular input key that the grid should process or a special key 
        /// that requires preprocessing.
        /// </summary>
        /// <param name="keyData">One of the <b>Keys</b> values</param>
        /// <param name="dataGridViewWantsInputKey"><b>true</b> when the DataGridView control wants to process the key; otherwise, <b>false</b>.</param>
        /// <returns><b>true</b> if the specified key is a regular input key that should be handled by the cell; otherwise, <b>false</b>.</returns>
        internal protected override bool IsInputKey(Keys keyData, bool dataGridViewWantsInputKey)
        {
            if (keyData == Keys.Delete)
            {
                // ALWAYS return true for the delete key
                //
                return true;
            }

            if (keyData == Keys.Left && this.Editor.IsInEditMode && this.Editor.SelectionStart == 0)
            {
                return false;
            }

            if (keyData == Keys.Right && this.Editor.IsInEditMode && this.Editor.SelectionStart == this.Editor.Value.ToString().Length)
            {
                return false;
            }
			
			return base.IsInputKey (keyData, dataGridViewWantsInputKey);
        }
        #endregion //IsInputKey

        #region FormattedValueType
 
        internal protected override Type FormattedValueType
        {
            get
            {
                return typeof(string);
            }
        }        
        #endregion //FormattedValueType

        #region InitializeFrom

        /// <summary>
        /// Intializes a source column properties from the specified source column.
        /// </summary>
        /// <param name="source">Column whose properties should be copied.</param> 
        protected override void InitializeFrom(UltraColumnBase source) 
        {
            base.InitializeFrom (source);
            
            UltraTextEditorColumnBase s = source as UltraTextEditorColumnBase;

            // Check for NULL
            //
            if (s == null)
            {
                return;
            }

            // Copy the properties from the source
            //
            this.characterCasing        = s.characterCasing;
        }

        #endregion //InitializeFrom		

        #region GetValueAreaRect
        
        internal protected override Rectangle GetValueAreaRect(UltraDataGridViewCell cell)
        {
            UIElement parent = this.GetElementFromCell(cell);

            if (parent == null)
                return Rectangle.Empty;

            // Get the text element
            //
            parent = parent.GetDescendant(typeof(EditorWithTextDisplayTextUIElement));
            if (parent == null)                    
            {                        
                return Rectangle.Empty;                    
            }
           
            
            return parent.Rect;
        }

        #endregion //GetValueAreaRect


        #endregion //Base Class overrides

        #region Properties

        #region Public Properties

        #region CharacterCasing
        /// <summary>
        /// Gets or sets a value indicating whether the control modifies the case of characters as they are typed.
        /// </summary>
        /// <seealso cref="UltraTextEditorColumnBase"/>
        /// <seealso cref="EditorWithText"/>
        /// <seealso cref="EditorWithText.TextBox"/>
        /// <seealso cref="CharacterCasing"/>
        /// <seealso cref="EditorWithText.CharacterCasing"/>
        /// <seealso cref="Infragistics.Win.UltraWinMaskedEdit.UltraMaskedEdit.CharacterCasing"/>
        /// <seealso cref="TextBoxBase.CharacterCasing"/>
        [LocalizedCategory("LC_Behavior")]
        [DefaultValue(CharacterCasing.Normal)]
        [LocalizedDescription("LD_UltraTextEditorColumnBase_P_CharacterCasing")]
        public CharacterCasing CharacterCasing
        {
            get
            {
                return this.characterCasing;
            }
            set
            {
                this.characterCasing = value;
                this.SafeDirtyChildElements();
            }
        }
        #endregion //CharacterCasing	

        #endregion //Public Properties

        #endregion //Properties

        #region ColumnOwner

        /// <summary>
        /// Acts as a service-provider for the column
        /// </summary>
        protected class ColumnOwner : UltraEditorButtonColumnBase.ColumnOwner
        {
            /// <summary>
            /// Instantiates a new <see cref="UltraTextEditorColumnBase.ColumnOwner"/> 
            /// </summary>
            /// <param name="column">The column that the columnowner is servicing</param>
            protected ColumnOwner(UltraTextEditorColumnBase column) : base(column)
            {
            }

            private UltraTextEditorColumnBase UltraTextEditorColumnBase
            {
                get { return this.Column as UltraTextEditorColumnBase; }
            }

            /// <summary>
            /// Returns the character casing for the column.
            /// </summary>
            /// <param name="ownerContext">A <see cref="UltraDataGridViewCell"/>object</param>
            /// <returns>A <see cref="CharacterCasing"/> enumeration value</returns>
            public override CharacterCasing GetCharacterCasing(object ownerContext)
            {
                return this.UltraTextEditorColumnBase.CharacterCasing;
            }
        }
        #endregion //ColumnOwner
    }
}
