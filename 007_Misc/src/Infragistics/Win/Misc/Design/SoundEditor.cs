/*
 * Lets the user choose a sound, either from a fixed list of system sounds or as a file path or
 * URL, preview it, and hand the choice back as a string. The constructor builds the controls and
 * then calls InitializeUI. InitializeUI applies resource strings, wires the event handlers, and
 * turns the initial value into checkbox, combo and text state. The initial value can be a
 * SystemSound, an enum name string or a path string. The two checkboxes act as a linked pair kept
 * in step by OnCheckBoxCheckedChanged, and UpdateButtonEnabledStates recomputes which buttons are
 * usable after each change. Once the dialog closes, the caller reads Value, and ToSystemSound and
 * ToSystemSoundConstant convert between the nested enum and the SystemSounds members.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Media;
using System.IO;
using System.Windows.Forms;

using Infragistics.Shared;


namespace Infragistics.Win.Misc.Design
{
    /// <summary>
    /// Modal dialog whose outcome is read through DialogResult and the Value property after it
    /// closes.
    /// </summary>
    public class SoundEditor : Form
    {
		#region Member Variables

        /// <summary>
        /// Reentry guard: setting the other checkbox's Checked inside the handler raises
        /// CheckedChanged again, and this flag makes that nested call return at once.
        /// </summary>
        private bool isInOnCheckBoxCheckedChanged = false;
        /// <summary>
        /// Set once in InitializeUI; while true, cmdRemoveSound stays disabled because there is
        /// nothing to remove.
        /// </summary>
        private bool initialValueWasNull = false;
        /// <summary>
        /// Set only by the cmdRemoveSound click; it makes Value return an empty string whatever
        /// else is selected.
        /// </summary>
        private bool removeSound = false;

        // <summary>
        // Required designer variable.
        // </summary>
        private System.ComponentModel.IContainer components = null;

        private GroupBox grpSystemSounds;
        private GroupBox grpFileOrURL;
        private CheckBox chkUseSystemSounds;
        private ComboBox cboSystemSounds;
        private TextBox txtFileOrURL;
        private CheckBox chkUseFileOrURL;
        private Button cmdPlay;
        private Button cmdOk;
        private Button cmdCancel;
        private Button cmdBrowse;
        private Button cmdRemoveSound;

        #endregion // Member Variables

		#region Constructor

        /// <summary>
        /// InitializeComponent must run first, because InitializeUI reads the controls and their
        /// Name values to build resource keys.
        /// </summary>
        public SoundEditor(object initialValue)
        {
            this.InitializeComponent();
            this.InitializeUI(initialValue);
        }

		#endregion // Constructor

		#region UpdateButtonEnabledStates 

        /// <summary>
        /// Play and OK are enabled only when the checked option has content. For example, with file
        /// mode checked and an empty text box, both stay disabled.
        /// </summary>
        private void UpdateButtonEnabledStates()
        {
            bool useSystemSounds = this.chkUseSystemSounds.Checked;
            bool useFileOrURL = this.chkUseFileOrURL.Checked;

            // && binds tighter than ||, so this reads as (file mode with non-empty text) or
            // (system mode with a selected item).
            if (useFileOrURL && this.txtFileOrURL.Text.Length > 0 || useSystemSounds && this.cboSystemSounds.SelectedItem != null)
            {
                this.cmdPlay.Enabled = true;
                this.cmdOk.Enabled = true;
            }
            else
            {
                this.cmdPlay.Enabled = false;
                this.cmdOk.Enabled = false;
            }

            this.cmdCancel.Enabled = true;
            this.cmdRemoveSound.Enabled = !this.initialValueWasNull;
        }

		#endregion // UpdateButtonEnabledStates 

		#region InitializeUI

        private void InitializeUI(object initialValue)
        {
            Button[] buttons = new Button[] {
                this.cmdPlay, this.cmdOk, this.cmdCancel, this.cmdBrowse, this.cmdRemoveSound };

            CheckBox[] checkBoxes = new CheckBox[] {
                this.chkUseSystemSounds, this.chkUseFileOrURL };

            this.Text = Infragistics.Shared.SR.GetString("SoundEditor_Title");

            // Setup the labels on the buttons using resource strings.
            for (int i = 0, count = buttons.GetLength(0); i < count; i++)
            {
                Button button = buttons[i];

                // The key comes from the control's Name, so cmdOk looks up
                // "SoundEditor_cmdOk_Text"; renaming a control in the designer changes which
                // resource it uses.
                string key = string.Format("SoundEditor_{0}_Text", button.Name);

                button.Text = Infragistics.Shared.SR.GetString(key);
            }

            // Setup the labels on the checkboxes using resource strings.
            for (int i = 0, count = checkBoxes.GetLength(0); i < count; i++)
            {
                CheckBox checkBox = checkBoxes[i];

                string key = string.Format("SoundEditor_{0}_Text", checkBox.Name);

                checkBox.Text = Infragistics.Shared.SR.GetString(key);
            }

            this.grpSystemSounds.Text = Infragistics.Shared.SR.GetString("SoundEditor_grpSystemSounds_Text");
            this.grpFileOrURL.Text = Infragistics.Shared.SR.GetString("SoundEditor_grpFileOrURL_Text");


            this.AcceptButton = this.cmdOk;
            this.CancelButton = this.cmdCancel;

            this.initialValueWasNull = initialValue == null;
            this.txtFileOrURL.Text = string.Empty;
            // Passing null preselects Beep, so system mode has a valid item even when the initial
            // value is not a system sound.
            this.PopulateSystemSoundsCombo(null);

            for (int i = 0; i < buttons.Length; i++)
            {
                // Removing before adding keeps exactly one subscription even if this method runs
                // more than once.
                buttons[i].Click -= new EventHandler(this.OnButtonClick);
                buttons[i].Click += new EventHandler(this.OnButtonClick);
            }

            for (int i = 0; i < checkBoxes.Length; i++)
            {
                checkBoxes[i].CheckedChanged -= new EventHandler(this.OnCheckBoxCheckedChanged);
                checkBoxes[i].CheckedChanged += new EventHandler(this.OnCheckBoxCheckedChanged);
            }

            this.txtFileOrURL.TextChanged -= new EventHandler(this.OnTextBoxTextChanged);
            this.txtFileOrURL.TextChanged += new EventHandler(this.OnTextBoxTextChanged);


            if (initialValue != null)
            {
                SystemSound systemSound = initialValue as System.Media.SystemSound;
                // A string is treated as either an enum name or a path. Values of any other type
                // leave both variables null, so neither branch below runs and both checkboxes keep
                // their unchecked designer state.
                string path = (systemSound == null) ? initialValue as string : null;

                if (path != null)
                {
                    // If the value is a system sound constant 
                    // convert it to a SystemSound object.
                    try
                    {
                        // Enum.Parse throws for a string that is not a member name, such as a file
                        // path, and the empty catch then keeps path so the value is treated as a
                        // file. For example, "Beep" parses and becomes SystemSounds.Beep.
                        SystemSoundConstants systemSoundConstant = (SystemSoundConstants)
                            Enum.Parse(typeof(SystemSoundConstants), path);

                        systemSound = SoundEditor.ToSystemSound(systemSoundConstant);

                        // Clearing path sends the branch below into system-sound mode instead of
                        // file mode.
                        path = null;
                    }
                    catch { }
                }

                if (path != null)
                {
                    this.txtFileOrURL.Text = path;
                    // Setting Checked raises CheckedChanged, which unchecks the system option and
                    // enables the text box and browse button.
                    this.chkUseFileOrURL.Checked = true;
                }
                else if (systemSound != null)
                {
                    this.cboSystemSounds.SelectedItem = SoundEditor.ToSystemSoundConstant(systemSound);
                    this.chkUseSystemSounds.Checked = true;
                }
            }
            else
            {
                // A null initial value opens in system mode with the Beep entry chosen by
                // PopulateSystemSoundsCombo.
                this.chkUseSystemSounds.Checked = true;
            }

            // Runs in every case, including when no checkbox change fired the handler, so the
            // buttons always reflect the final state.
            this.UpdateButtonEnabledStates();
        }

		#endregion // InitializeUI

		#region OnTextBoxTextChanged

        private void OnTextBoxTextChanged(object sender, EventArgs e)
        {
            TextBox textBox = sender as TextBox;

            if (textBox == this.txtFileOrURL)
                this.UpdateButtonEnabledStates();
        } 

		#endregion // OnTextBoxTextChanged

		#region OnButtonClick

        /// <summary>
        /// One handler serves all five buttons and dispatches on sender.
        /// </summary>
        private void OnButtonClick(object sender, EventArgs e)
        {
            if (sender == this.cmdOk ||
                sender == this.cmdCancel ||
                sender == this.cmdRemoveSound)
            {
                if (sender == this.cmdRemoveSound)
                    this.removeSound = true;

                // Remove also closes with OK so the caller reads Value, which then yields an empty
                // string.
                this.DialogResult = sender == this.cmdOk || sender == this.cmdRemoveSound ? DialogResult.OK : DialogResult.Cancel;
                this.Close();
            }
            else
            {
                if (sender == this.cmdPlay)
                {
                    if (this.chkUseSystemSounds.Checked)
                    {
                        // Unboxes SelectedItem; Play is enabled in system mode only when an item
                        // is selected, per UpdateButtonEnabledStates.
                        SystemSoundConstants constant = (SystemSoundConstants)this.cboSystemSounds.SelectedItem;
                        SystemSound systemSound = SoundEditor.ToSystemSound(constant);

                        systemSound.Play();
                    }
                    else if (this.chkUseFileOrURL.Checked)
                    {
                        // This needs to support URLs, so we need to keep the value as it is
                        string path = this.txtFileOrURL.Text;

                        // The text is passed unchanged so SoundPlayer can load either a local path
                        // or a URL; any failure to play falls back to a beep.
                        using (SoundPlayer soundPlayer = new SoundPlayer(path))
                        {
                            try
                            {
                                soundPlayer.Play();
                            }
                            catch
                            {
                                SystemSounds.Beep.Play();
                            }
                        }
                    }
                }
                else if (sender == this.cmdBrowse)
                {
                    using (OpenFileDialog dlg = new OpenFileDialog())
                    {
                        dlg.Title = Infragistics.Shared.SR.GetString("SoundEditor_OpenFileDialog_Text");
                        dlg.DefaultExt = ".WAV";

                        string resString = Infragistics.Shared.SR.GetString("SoundEditor_OpenFileDialog_Filter");
                        dlg.Filter = string.Format("{0}|*.WAV", resString);

                        string path = this.txtFileOrURL.Text;

                        // FileName is preset only for an existing local file, so URLs or missing
                        // paths are not handed to the dialog.
                        if (path.Length > 0 && System.IO.File.Exists(path))
                            dlg.FileName = path;

                        DialogResult dr = dlg.ShowDialog(this);

                        if (dr == DialogResult.OK)
                            this.txtFileOrURL.Text = dlg.FileName;
                    }
                }
            }
        } 

		#endregion // OnButtonClick

		#region OnCheckBoxCheckedChanged

        /// <summary>
        /// Forces the other checkbox to the opposite state. Checking one unchecks the other, and
        /// unchecking the checked one checks the other, so exactly one option stays active.
        /// </summary>
        private void OnCheckBoxCheckedChanged(object sender, EventArgs e)
        {
            if (this.isInOnCheckBoxCheckedChanged)
                return;

            try
            {
                this.isInOnCheckBoxCheckedChanged = true;

                CheckBox checkBox = sender as CheckBox;
                CheckBox otherCheckBox = checkBox == this.chkUseSystemSounds ? this.chkUseFileOrURL : this.chkUseSystemSounds;

                // A non-CheckBox sender counts as unchecked, which turns the other option on.
                bool checkedState = checkBox != null ? checkBox.Checked : false;

                otherCheckBox.Checked = !checkedState;

                // update the enabled states of the edit textbox and the combobox
                if (this.chkUseSystemSounds.Checked)
                {
                    this.cboSystemSounds.Enabled = true;
                    this.txtFileOrURL.Enabled = false;
                    this.cmdBrowse.Enabled = false;
                }
                else if (this.chkUseFileOrURL.Checked)
                {
                    this.txtFileOrURL.Enabled = true;
                    this.cmdBrowse.Enabled = true;
                    this.cboSystemSounds.Enabled = false;
                }

                this.UpdateButtonEnabledStates();
            }
            finally
            {
                // Resets the guard even if something inside throws, so later checkbox changes are
                // still handled.
                this.isInOnCheckBoxCheckedChanged = false;
            }
        } 

		#endregion // OnCheckBoxCheckedChanged

		#region PopulateSystemSoundsCombo

        /// <summary>
        /// Fills the combo with every enum value and selects the one matching initialValue, falling
        /// back to Beep when null. For example, Beep matches at index 1.
        /// </summary>
        private void PopulateSystemSoundsCombo(SystemSound initialValue)
        {
            if (initialValue == null)
                initialValue = SystemSounds.Beep;

            this.cboSystemSounds.Items.Clear();

            Array soundConstants = Enum.GetValues(typeof(SystemSoundConstants));

            int selIndex = -1;

            for (int i = 0; i < soundConstants.Length; i++)
            {
                // Casts the loop index to the enum, which relies on the members being numbered 0
                // through Length-1 with no gaps.
                SystemSoundConstants systemSoundConstant = (SystemSoundConstants)i;

                this.cboSystemSounds.Items.Add(systemSoundConstant);

                if (selIndex == -1 && initialValue != null &&
                    initialValue == SoundEditor.ToSystemSound(systemSoundConstant))
                    selIndex = i;
            }

            this.cboSystemSounds.SelectedIndex = selIndex;
        } 

		#endregion // PopulateSystemSoundsCombo

		#region Value

        /// <summary>
        /// Returns an empty string after Remove or in system mode with no selection, the enum name
        /// (for example "Hand") in system mode, the raw text in file mode, and null when neither
        /// checkbox is checked.
        /// </summary>
        public string Value
        {
            get
            {
                if (this.removeSound)
                    return string.Empty;
                else if (this.chkUseSystemSounds.Checked)
                {
                    if (this.cboSystemSounds.SelectedIndex >= 0)
                    {
                        // ToString yields the member name, which InitializeUI can turn back into
                        // the enum with Enum.Parse when the editor is reopened.
                        SystemSoundConstants surg = (SystemSoundConstants)this.cboSystemSounds.SelectedItem;
                        return surg.ToString();
                    }
                    else
                    {
                        return string.Empty;
                    }
                }
                else if (this.chkUseFileOrURL.Checked)
                    return this.txtFileOrURL.Text;
                else
                    return null;
            }
        } 

		#endregion // Value

		#region ToSystemSound
        /// <summary>
        /// Any value outside the five named members returns null.
        /// </summary>
        internal static System.Media.SystemSound ToSystemSound(SystemSoundConstants constant)
        {
            switch (constant)
            {
                case SystemSoundConstants.Asterisk:
                    return SystemSounds.Asterisk;

                case SystemSoundConstants.Beep:
                    return SystemSounds.Beep;

                case SystemSoundConstants.Exclamation:
                    return SystemSounds.Exclamation;

                case SystemSoundConstants.Hand:
                    return SystemSounds.Hand;

                case SystemSoundConstants.Question:
                    return SystemSounds.Question;

                default:
                    return null;
            }
        }

		#endregion // ToSystemSound

		#region ToSystemSoundConstant
        /// <summary>
        /// Anything that does not match the first four sounds, including null, maps to Question.
        /// </summary>
        internal static SoundEditor.SystemSoundConstants ToSystemSoundConstant(System.Media.SystemSound systemSound)
        {
            if (systemSound == SystemSounds.Asterisk)
                return SystemSoundConstants.Asterisk;
            else if (systemSound == SystemSounds.Beep)
                return SystemSoundConstants.Beep;
            else if (systemSound == SystemSounds.Exclamation)
                return SystemSoundConstants.Exclamation;
            else if (systemSound == SystemSounds.Hand)
                return SystemSoundConstants.Hand;
            else 
                return SystemSoundConstants.Question;
        }

		#endregion // ToSystemSoundConstant

		#region Dispose

        // <summary>
        // Clean up any resources being used.
        // </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }
            base.Dispose(disposing);
        } 

		#endregion // Dispose

		#region Windows Form Designer generated code
        // <summary>
        // Required method for Designer support - do not modify
        // the contents of this method with the code editor.
        // </summary>
        private void InitializeComponent()
        {
            this.grpSystemSounds = new System.Windows.Forms.GroupBox();
            this.cboSystemSounds = new System.Windows.Forms.ComboBox();
            this.chkUseSystemSounds = new System.Windows.Forms.CheckBox();
            this.grpFileOrURL = new System.Windows.Forms.GroupBox();
            this.cmdBrowse = new System.Windows.Forms.Button();
            this.txtFileOrURL = new System.Windows.Forms.TextBox();
            this.chkUseFileOrURL = new System.Windows.Forms.CheckBox();
            this.cmdPlay = new System.Windows.Forms.Button();
            this.cmdOk = new System.Windows.Forms.Button();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.cmdRemoveSound = new System.Windows.Forms.Button();
            this.grpSystemSounds.SuspendLayout();
            this.grpFileOrURL.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpSystemSounds
            // 
            this.grpSystemSounds.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grpSystemSounds.Controls.Add(this.cboSystemSounds);
            this.grpSystemSounds.Controls.Add(this.chkUseSystemSounds);
            this.grpSystemSounds.Location = new System.Drawing.Point(12, 12);
            this.grpSystemSounds.Name = "grpSystemSounds";
            this.grpSystemSounds.Size = new System.Drawing.Size(340, 74);
            this.grpSystemSounds.TabIndex = 0;
            this.grpSystemSounds.TabStop = false;
            this.grpSystemSounds.Text = "System Sounds";
            // 
            // cboSystemSounds
            // 
            this.cboSystemSounds.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cboSystemSounds.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSystemSounds.FormattingEnabled = true;
            this.cboSystemSounds.Location = new System.Drawing.Point(12, 43);
            this.cboSystemSounds.Name = "cboSystemSounds";
            this.cboSystemSounds.Size = new System.Drawing.Size(322, 21);
            this.cboSystemSounds.TabIndex = 2;
            // 
            // chkUseSystemSounds
            // 
            this.chkUseSystemSounds.AutoSize = true;
            this.chkUseSystemSounds.Location = new System.Drawing.Point(12, 20);
            this.chkUseSystemSounds.Name = "chkUseSystemSounds";
            this.chkUseSystemSounds.Size = new System.Drawing.Size(116, 17);
            this.chkUseSystemSounds.TabIndex = 1;
            this.chkUseSystemSounds.Text = "Use System Sound";
            this.chkUseSystemSounds.UseVisualStyleBackColor = true;
            // 
            // grpFileOrURL
            // 
            this.grpFileOrURL.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grpFileOrURL.Controls.Add(this.cmdBrowse);
            this.grpFileOrURL.Controls.Add(this.txtFileOrURL);
            this.grpFileOrURL.Controls.Add(this.chkUseFileOrURL);
            this.grpFileOrURL.Location = new System.Drawing.Point(12, 92);
            this.grpFileOrURL.Name = "grpFileOrURL";
            this.grpFileOrURL.Size = new System.Drawing.Size(340, 74);
            this.grpFileOrURL.TabIndex = 3;
            this.grpFileOrURL.TabStop = false;
            this.grpFileOrURL.Text = "File or URL";
            // 
            // cmdBrowse
            // 
            this.cmdBrowse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdBrowse.Location = new System.Drawing.Point(306, 41);
            this.cmdBrowse.Name = "cmdBrowse";
            this.cmdBrowse.Size = new System.Drawing.Size(25, 23);
            this.cmdBrowse.TabIndex = 6;
            this.cmdBrowse.Text = "...";
            this.cmdBrowse.UseVisualStyleBackColor = true;
            // 
            // txtFileOrURL
            // 
            this.txtFileOrURL.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtFileOrURL.Location = new System.Drawing.Point(12, 43);
            this.txtFileOrURL.Name = "txtFileOrURL";
            this.txtFileOrURL.Size = new System.Drawing.Size(287, 20);
            this.txtFileOrURL.TabIndex = 5;
            // 
            // chkUseFileOrURL
            // 
            this.chkUseFileOrURL.AutoSize = true;
            this.chkUseFileOrURL.Location = new System.Drawing.Point(12, 20);
            this.chkUseFileOrURL.Name = "chkUseFileOrURL";
            this.chkUseFileOrURL.Size = new System.Drawing.Size(101, 17);
            this.chkUseFileOrURL.TabIndex = 4;
            this.chkUseFileOrURL.Text = "Use File or URL";
            this.chkUseFileOrURL.UseVisualStyleBackColor = true;
            // 
            // cmdPlay
            // 
            this.cmdPlay.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmdPlay.AutoSize = true;
            this.cmdPlay.Location = new System.Drawing.Point(12, 179);
            this.cmdPlay.Name = "cmdPlay";
            this.cmdPlay.Size = new System.Drawing.Size(75, 23);
            this.cmdPlay.TabIndex = 7;
            this.cmdPlay.Text = "Play";
            this.cmdPlay.UseVisualStyleBackColor = true;
            // 
            // cmdOk
            // 
            this.cmdOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdOk.AutoSize = true;
            this.cmdOk.Location = new System.Drawing.Point(102, 179);
            this.cmdOk.Name = "cmdOk";
            this.cmdOk.Size = new System.Drawing.Size(75, 23);
            this.cmdOk.TabIndex = 8;
            this.cmdOk.Text = "Ok";
            this.cmdOk.UseVisualStyleBackColor = true;
            // 
            // cmdCancel
            // 
            this.cmdCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdCancel.AutoSize = true;
            this.cmdCancel.Location = new System.Drawing.Point(183, 179);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(75, 23);
            this.cmdCancel.TabIndex = 9;
            this.cmdCancel.Text = "Cancel";
            this.cmdCancel.UseVisualStyleBackColor = true;
            // 
            // cmdRemoveSound
            // 
            this.cmdRemoveSound.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdRemoveSound.AutoSize = true;
            this.cmdRemoveSound.Location = new System.Drawing.Point(264, 179);
            this.cmdRemoveSound.Name = "cmdRemoveSound";
            this.cmdRemoveSound.Size = new System.Drawing.Size(88, 23);
            this.cmdRemoveSound.TabIndex = 10;
            this.cmdRemoveSound.Text = "RemoveSound";
            this.cmdRemoveSound.UseVisualStyleBackColor = true;
            // 
            // SoundEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(364, 214);
            this.ControlBox = false;
            this.Controls.Add(this.cmdRemoveSound);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.cmdOk);
            this.Controls.Add(this.cmdPlay);
            this.Controls.Add(this.grpFileOrURL);
            this.Controls.Add(this.grpSystemSounds);
            this.MinimumSize = new System.Drawing.Size(380, 250);
            this.Name = "SoundEditor";
            this.Text = "Sound Property Editor";
            this.grpSystemSounds.ResumeLayout(false);
            this.grpSystemSounds.PerformLayout();
            this.grpFileOrURL.ResumeLayout(false);
            this.grpFileOrURL.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        } 
		#endregion

        /// <summary>
        /// Members take the implicit values 0 to 4, which PopulateSystemSoundsCombo depends on.
        /// Their names are also what Value returns and what InitializeUI parses, so renaming a
        /// member changes the stored strings.
        /// </summary>
        internal enum SystemSoundConstants : int
        {
            Asterisk,
            Beep,
            Exclamation,
            Hand,
            Question
        }
    }
}
