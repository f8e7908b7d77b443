using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.ComponentModel.Design;
using Infragistics.Shared;
using Infragistics.Win.UltraWinMaskedEdit;

namespace Infragistics.Win.UltraDataGridView
{
    /// <summary>
    /// Base class for columns whose cells house <c>MaskedEditUIElements</c> which are used to edit <see cref="EditorWithMask"/> editors.
    /// </summary>
    public abstract class UltraMaskEditorColumnBase : UltraEditorButtonColumnBase, IEditType
    {
        #region Private Vars
        private string maskInput;
        private MaskMode maskDisplayMode = MaskMode.IncludeBoth;
        private MaskMode maskClipMode = MaskMode.IncludeLiterals;
        private char promptChar = '_';
        #endregion //Private Vars

        #region Constructors
        /// <summary>
        /// Creates an instance of an <see cref="UltraMaskEditorColumnBase"/>.
        /// </summary>
        public UltraMaskEditorColumnBase()
        {
        }

        /// <summary>
        /// Creates an instance of an <see cref="UltraMaskEditorColumnBase"/>.
        /// </summary>
        public UltraMaskEditorColumnBase(IContainer container) : base(container)
        {
        }
        #endregion //Constructors

        #region Base Class overrides

        #region KeyDown/KeyPress

        internal protected override void OnCellKeyDown(KeyEventArgs e, int rowIndex)
        {
            // we don't need to handle the Delete key because isInputkey will return true
            // when the key is pressed
            //

            if (!this.Editor.IsInEditMode && this.KeyEntersEditMode(e))
            {
                if (this.DataGridView.EditMode == DataGridViewEditMode.EditOnKeystroke || this.DataGridView.EditMode == DataGridViewEditMode.EditOnKeystrokeOrF2)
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

                    // prevents the code in the cell that calls notifyDataGridViewOfValueChangeAndPrepareEditingControlFormattedValue
                    // which would end up sending invalid input to the masked editor.
                    //
                    this.shouldEnterEditMode = true;

                    this.DataGridView.BeginEdit(false);
                }
            }

            this.Owner.RaiseKeyDown(e);
        }

        internal protected override void OnCellKeyPress(KeyPressEventArgs e, int rowIndex)
        {
            this.Owner.RaiseKeyPress(e);
        }

        #endregion //KeyDown/KeyPress

        #region IsInputKey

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

            return base.IsInputKey(keyData, dataGridViewWantsInputKey);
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
            base.InitializeFrom(source);

            UltraMaskEditorColumnBase s = source as UltraMaskEditorColumnBase;

            // Check for NULL
            //
            if (s == null)
            {
                return;
            }

            // Copy the properties from the source
            //
            this.maskInput = s.maskInput;
            this.maskDisplayMode = s.maskDisplayMode;
            this.maskClipMode = s.maskClipMode;
            this.promptChar = s.promptChar;
            this.SpinButtonAlignment = s.SpinButtonAlignment;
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
            parent = parent.GetDescendant(typeof(MaskedEditUIElement));
            if (parent == null)
            {
                return Rectangle.Empty;
            }


            return parent.Rect;
        }

        #endregion //GetValueAreaRect

        #region ResolveAppearancePhase

        internal protected override void ResolveAppearancePhase(
            object ownerContext,
            ref AppearanceData appearance,
            ref AppearancePropFlags requestedProps,
            EmbeddableEditorArea area,
            bool hotTracking,
            string customArea,
            UltraColumnBase.AppearancePhase phase
            )
        {
            // don't allow the propfilters.fromeditor phases of these areas to be called. the editor for
            // these columns are masked editors. since this is a text column whose editor is a masked editor, the default 
            // propfilters.fromeditor phase doesn't apply.

            if (area == EmbeddableEditorArea.MaskLiterals || area == EmbeddableEditorArea.Prompt)
            {
                return;
            }
            else
            {
                base.ResolveAppearancePhase(
                    ownerContext,
                    ref appearance,
                    ref requestedProps,
                    area,
                    hotTracking,
                    customArea,
                    phase
                    );
            }
        }

        #endregion //ResolveAppearancePhase

        #region KeyEntersEditMode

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

        #endregion //KeyEntersEditMode

        #endregion //Base Class overrides

        #region Private Properties

        #region EditorWithMask

        private EditorWithMask EditorWithMask
        {
            get { return this.Editor as EditorWithMask; }
        }

        #endregion //EditorWithMask

        #endregion //Private Properties

        #region Properties

        #region Public Properties

        #region MaskInput

        /// <summary>
        /// Returns or sets the string which identifies masked characters as well as literal characters and their position.
        /// </summary>
        /// <seealso cref="MaskMode"/>
        /// <seealso cref="Infragistics.Win.UltraWinMaskedEdit.UltraMaskedEdit.MaskInput"/>
        /// <seealso cref="Infragistics.Win.UltraWinMaskedEdit.UltraMaskedEdit.Prompt"/>
        [LocalizedDescription("LD_UltraMaskEditorColumnBase_P_MaskInput")]
        [TypeConverter(typeof(MaskTypeConverter))]
        [Editor(typeof(MaskUITypeEditor), typeof(UITypeEditor))]
        public string MaskInput
        {
            get { return this.maskInput; }
            set
            {
                this.maskInput = value;
                this.SafeDirtyChildElements();
            }
        }

        #endregion //MaskInput	

        #region MaskDisplayMode

        /// <summary>
        /// Returns or sets a value indicating the behavior of the underlying masked text control for edit strings returned from <see cref="UltraEditorButtonColumnBase.Text"/> property.
        /// </summary> 
        /// <seealso cref="MaskMode"/>
        /// <seealso cref="EditorWithMask.MaskDisplayMode"/>
        /// <seealso cref="Infragistics.Win.UltraWinMaskedEdit.UltraMaskedEdit.MaskDisplayMode"/>
        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_UltraMaskEditorColumnBase_P_MaskDisplayMode")]
        [DefaultValue(MaskMode.IncludeBoth)]
        public MaskMode MaskDisplayMode
        {
            get { return this.maskDisplayMode; }
            set
            {
                this.maskDisplayMode = value;
                this.SafeDirtyChildElements();
            }
        }
        #endregion //MaskDisplayMode

        #region MaskClipMode

        /// <summary>
        /// Gets or sets a value indicating the behavior of the underlying masked text control for clip strings returned from <see cref="EditorWithMask.Value"/> property.
        /// </summary> 
        /// <seealso cref="Infragistics.Win.UltraWinMaskedEdit.UltraMaskedEdit.MaskInput"/>
        /// <seealso cref="Infragistics.Win.UltraWinMaskedEdit.UltraMaskedEdit.Value"/>
        /// <seealso cref="Infragistics.Win.UltraWinMaskedEdit.UltraMaskedEdit.MaskClipMode"/>
        /// <seealso cref="EditorWithMask.MaskClipMode"/>
        /// <seealso cref="MaskMode"/>
        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_UltraMaskEditorColumnBase_P_MaskClipMode")]
        [DefaultValue(MaskMode.IncludeLiterals)]
        public MaskMode MaskClipMode
        {
            get { return this.maskClipMode; }
            set
            {
                this.maskClipMode = value;
            }
        }

        #endregion //MaskClipMode

        #region PromptChar
        /// <summary>
        /// Returns or sets for edit purposes the character used to represent user input areas.
        /// </summary>		
        /// <remarks>
        /// <p class="note"><b>Note:</b> This property can be set to any non-zero unicode character. When specifying the 
        /// prompt character with the designer PropertyGrid, however, you may only specify ASCII characters in the 
        /// 32 (lower-case space) through 126 (tilde) range.</p>
        /// </remarks>
        /// <seealso cref="Infragistics.Win.UltraWinMaskedEdit.UltraMaskedEdit.Prompt"/>
        /// <seealso cref="Infragistics.Win.UltraWinMaskedEdit.UltraMaskedEdit.MaskInput"/>
        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_UltraMaskEditorColumnBase_P_PromptChar")]
        [DefaultValue('_')]
        public char PromptChar
        {
            get { return this.promptChar; }
            set
            {
                if (value == 0)
                {
                    // NULL char handled as blank(space)
                    //
                    value = ' ';
                }

                this.promptChar = value;
                this.SafeDirtyChildElements();
            }
        }

        #endregion //PromptChar	

        #region SpinButtonAlignment

        /// <summary>
        /// Gets or sets the location of the spin button.
        /// </summary>
        /// <seealso cref="SpinButtonDisplayStyle"/>
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_UltraMaskEditorColumnBase_P_SpinButtonAlignment")]
        public SpinButtonDisplayStyle SpinButtonAlignment
        {
            get { return this.EditorWithMask.SpinButtonDisplayStyle; }
            set { this.EditorWithMask.SpinButtonDisplayStyle = value; }
        }
        #endregion //SpinButtonAlignment

        #endregion //Public Properties

        #endregion //Properties

        #region IEditType

        Type IEditType.EditType
        {
            get
            {
                if (this.ValueType != null)
                {
                    return this.ValueType;
                }

                return this.DefaultValueType;
            }
        }

        #endregion //IEditType

        #region Columnowner
        protected class ColumnOwner : UltraEditorButtonColumnBase.ColumnOwner
        {
            protected ColumnOwner(UltraEditorButtonColumnBase column) : base(column)
            {
            }

            private UltraMaskEditorColumnBase UltraMaskEditorColumnBase
            {
                get { return this.Column as UltraMaskEditorColumnBase; }
            }

            #region Base class overrides

            #region GetMaskInfo
            public override bool GetMaskInfo(object ownerContext,
                out string mask,
                out MaskMode dataMode,
                out MaskMode displayMode,
                out MaskMode clipMode)
            {
                UltraMaskEditorColumnBase column = this.UltraMaskEditorColumnBase;

                mask = column.MaskInput;
                dataMode = MaskMode.Raw;
                displayMode = column.MaskDisplayMode;
                clipMode = column.MaskClipMode;
                return true;
            }
            #endregion //GetMaskInfo

            #endregion //Base class overrides
        }
        #endregion //Columnowner
    }
}
