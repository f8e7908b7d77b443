using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;

using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraMessageBox;
using Infragistics.Win.UltraWinSpellChecker;

namespace Infragistics.Win.UltraWinEditors
{
	/// <summary>
	///		<p class="body">The UltraTimeSpanEditor control is used for displaying and editing <b>System.TimeSpan</b> values formatted 
	///		in different ways.</p>
	///		<p class="body">Similar to the <see cref="UltraTimeEditor"/> control, the <see cref="UltraTimeSpanEditor"/> provides
	///		full control over the formatting of the <b>System.TimeSpan</b> value which it displays and edits.  Unlike the
	///		<see cref="UltraTimeEditor"/> which uses the <b>System.DateTime</b> structure to represent a date and time, the
	///		UltraTimeSpanEditor uses a <see cref="TimeSpanFormat">custom time span format</see> to display and edit a 
	///		<b>System.TimeSpan</b> value.</p>
	///		<p class="body">The <see cref="Value"/> property of the <see cref="UltraTimeSpanEditor"/> control is used to
	///		set the time span value formatted as the <b>TimeSpanFormat</b> which is represented by the <see cref="Format"/>
	///		property.  You can also use the <see cref="TimeSpan"/> property to get or set the value of the control.  Unlike 
	///		the <b>Value</b> property the <b>TimeSpan</b> property takes a <b>System.TimeSpan</b>. The duration that is
	///		specified in <b>System.TimeSpan</b> is converted to a <see cref="FormattedTimeSpan"/> before being stored to the 
	///		control's internal <b>Value</b> property.</p>
	///		<p class="body">The <see cref="UltraTimeSpanEditor"/> provides full control over the minimum and maximum supported values 
	///		of the <see cref="UltraTimeSpanEditor.TimeSpan"/> property allowing you to constrain the range of values being
	///		displayed and edited as well as supplying the values used for incrementing and decrementing the value via the
	///		spin buttons and keyboard Up/Down arrow keys.  For more information on how to set the valid range of values, see
	///		the <b>UltraTimeSpanEditor.MinValue</b> and <b>UltraTimeSpanEditor.MaxValue</b> properties of these controls.</p>
	/// 
	/// <p class="note">For detailed information on this editor, please see the <a href="@RootDir@DateTimeEditors.htm#timespan">Date Time Editors</a> topic under the <b>Infragistics Windows Forms Editors Control Suite Developer's Guide</b>.</p>
	/// </summary>
    [ToolboxBitmap(typeof(UltraTimeSpanEditor), "ToolboxBitmaps.CLR2.UltraTimeSpanEditor.bmp")]
    [DefaultProperty("Value")]
    [LocalizedDescription("LD_UltraTimeSpanEditor")]
    [DefaultBindingProperty("Value")]
    [Designer("Infragistics.Win.UltraWinEditors.UltraTimeSpanEditorDesigner, " + AssemblyRef.Design, typeof(IDesigner))]
    [UltraLicense("UltraTimeSpanEditor")]
    [LicenseProvider(typeof(UltraLicenseProvider))]
    public class UltraTimeSpanEditor : UltraTextEditor, IProvidesEmbeddableEditor, IUltraLicensedComponent
    {
        private Infragistics.Shared.UltraLicense license;

        private TimeSpanEditor editor = null;
        private TimeSpanEditor providedEditor = null;
        private Nullable<FormattedTimeSpan> value = null;
        private TimeSpanFormatInfo formatInfo = null;
        private TimeSpanEditorOwner editorOwner;

        private static FormattedTimeSpan DefaultValue = FormattedTimeSpan.Empty;
        private static readonly object EVENT_ValidationError = new object();

        private TimeSpan minValue = TimeSpanEditor.MinValue;
        private TimeSpan maxValue = TimeSpanEditor.MaxValue;

        /// <summary>
        /// Initializes a new instance of the control, validating its license and creating its editor owner.
        /// </summary>
        public UltraTimeSpanEditor():base()
        {
            try
            {
                this.license = LicenseManager.Validate(typeof(UltraTimeSpanEditor), this) as Infragistics.Shared.UltraLicense;
            }
            catch (System.IO.FileNotFoundException)
            {
            }

            this.editorOwner = new TimeSpanEditorOwner(this);
        }

        #region Events
		/// <summary>
		/// Occurs when a value has been entered into the <b>UltraTimeSpanEditor</b> which has failed validation.
		/// </summary>
		[LocalizedDescription("LD_UltraTimeSpanEditor_E_ValidationError")]
        public event TimeSpanEditorValidationErrorHandler ValidationError
		{
			add
			{
				this.Events.AddHandler( EVENT_ValidationError, value );
			}
			remove
			{
				this.Events.RemoveHandler( EVENT_ValidationError, value );
			}
		}

		/// <summary>
		/// Raises the <see cref="ValidationError"/> event.
		/// </summary>
		/// <param name="e">Event arguments.</param>
		protected virtual void OnValidationError( TimeSpanEditorValidationErrorEventArgs e )
		{
			TimeSpanEditorValidationErrorHandler eventHandler = (TimeSpanEditorValidationErrorHandler)this.Events[EVENT_ValidationError];

			if ( eventHandler != null )
				eventHandler( this, e );
		}
		#endregion //Events

        #region Not Supported Properties from UltraTextEditor

        /// <summary>
        /// Gets or sets a value indicating whether the tab key should supply a tab character in a multi-line <see cref="UltraTextEditor"/> when the user hits the tab key 
        /// while the <see cref="UltraTextEditor"/> control has focus. When <b>false</b>, the tab key will be treated as a 'shortcut' for changing the focus to the 
        /// next control in the tab order of the parent form or <b>UltraPanel</b>.
        /// </summary>
        /// <remarks>
        /// <p class="note"><b>Note:</b> This property has no effect on a single-line <b>UltraTimeSpanEditor</b> (or on an <b>UltraTextEditor</b> in which the <see cref="UltraTextEditor.Multiline"/> 
        /// property is false).</p>
        /// </remarks>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override bool AcceptsTab
        {
            get
            {
                return false;
            }
            set
            {
                throw new NotSupportedException( );
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether a new line character should be added to a multi-line <see cref="UltraTextEditor"/> when the user hits the enter key while 
        /// the <see cref="UltraTextEditor"/> control has focus. When <b>false</b>, the <see cref="UltraTextEditor.PerformAction( UltraTextEditorAction )">PerformAction</see> method of the <see cref="UltraTextEditor"/> will get called 
        /// with <see cref="UltraTextEditorAction.Enter"/>  enumeration value passed as a parameter.
        /// </summary>
        /// <remarks>
        /// <p class="note"><b>Note:</b> This property has no effect on a single-line <b>UltraTimeSpanEditor</b> (or on an <b>UltraTextEditor</b> in which the <see cref="UltraTextEditor.Multiline"/> 
        /// property is false).</p>
        /// <p class="note"><b>Note:</b> When this property is set to <b>true</b>, then the value of the <see cref="UltraControlBase.ProcessEnterKeyActions"/> property will 
        /// automatically get changed to <b>false</b>.</p>
        /// </remarks>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override bool AcceptsReturn
        {
            get
            {
                return false;
            }
            set
            {
                throw new NotSupportedException( );
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this is a multiline editor. If this property is set to <b>true</b> then the <see cref="UltraTextEditor.AcceptsReturn"/>, <see cref="UltraTextEditor.AcceptsTab"/> 
        /// and <see cref="UltraTextEditor.WordWrap"/> also get set to true internally which makes the <b>UltraTimeSpanEditor</b> appear like a multiline editor.
        /// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override bool Multiline
        {
            get
            {
                return false;
            }
            set
            {
                throw new NotSupportedException( );
            }
        }

        /// <summary>
        /// Gets or sets the password character which is displayed in place of all the characters in the edit mode. When null, the actual text in the <see cref="UltraTextEditor"/> control is 
        /// displayed.
        /// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public override char PasswordChar
        {
            get
            {
                return '\0';
            }
            set
            {
                throw new NotSupportedException( );
            }
        }

        /// <summary>
        /// Determines whether or not scroll bar(s) should be visible in a multi-line <see cref="UltraTextEditor"/> when the content exceeds what can be displayed in the visible 
        /// text area.
        /// </summary>
        /// <remarks>
        /// <p class="note"><b>Note:</b> This property has no effect on a single-line <b>UltraTimeSpanEditor</b> (or on an <b>UltraTextEditor</b> in which the <see cref="UltraTextEditor.Multiline"/> 
        /// property is false).</p>
        /// </remarks>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override ScrollBars Scrollbars
        {
            get
            {
                return ScrollBars.None;
            }
            set
            {
                throw new NotSupportedException( );
            }
        }

        /// <summary>
        /// Gets or sets the <see cref="UltraTextEditor"/>'s associated <see cref="UltraSpellChecker"/> component.
        /// </summary>
        /// <remarks>
        /// <p class="note"><b>Note:</b> This property has no effect on a single-line <b>UltraTimeSpanEditor</b> (or on an <b>UltraTextEditor</b> in which the <see cref="UltraTextEditor.Multiline"/> 
        /// property is false).</p>
        /// </remarks>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override IUltraSpellChecker SpellChecker
        {
            get
            {
                return null;
            }
            set
            {
                throw new NotSupportedException( );
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether column wrapping occurs at the control's boundaries in a multi-line <see cref="UltraTextEditor"/>.
        /// </summary>
        /// <remarks>
        /// <p class="note"><b>Note:</b> This property has no effect on a single-line <b>UltraTimeSpanEditor</b> (or on an <b>UltraTextEditor</b> in which the <see cref="UltraTextEditor.Multiline"/> 
        /// property is false).</p>
        /// </remarks>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override bool WordWrap
        {
            get
            {
                return false;
            }
            set
            {
                throw new NotSupportedException( );
            }
        }
        #endregion //Not Supported Properties from UltraTextEditor

		#region Editor

		/// <summary>
		/// Returns the editor object used to display and edit the data.
		/// </summary>
        /// <remarks>
        /// <p class="note"><b>Note:</b> This property is read only and can only be accessed at runtime.</p>
        /// </remarks>
        public override EmbeddableEditorBase Editor
        {
			get
			{
                return this.CreateEditorWithText() as TimeSpanEditor;
			}
		}
        #endregion //Editor

        #region SyncEditorProperties
        private void SyncEditorProperties()
        {
            if (this.editor != null && this.providedEditor != null)
            {
                this.providedEditor.SpinButtonVisible = this.editor.SpinButtonVisible;
            }
        }
        #endregion //SyncEditorProperties

		#region Value

		/// <summary>
		/// Returns or sets the editor value.
		/// </summary>
        /// <remarks>
        /// <code>object</code>
        /// <para>
        /// The return type of this property is determined by what, if any, data bindings are defined for the control.
        /// </para>
        /// <para>
        /// When no data bindings are defined for this control, this property returns a Nullable&#60;<see cref="FormattedTimeSpan"/>&#62; or, if the <see cref="EmbeddableEditorBase.Nullable"/> property is set to false and this property is null, <see cref="FormattedTimeSpan.Empty"/>. In Visual Basic, the return type of the Value property is FormattedTimeSpan.
        /// </para>
        /// </remarks>
        [Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Bindable(true)]
        public override object Value
		{
			get
			{
                TimeSpan editorSpan = TimeSpan.MinValue;

                TimeSpanEditor editor = this.Editor as TimeSpanEditor;

                if (editor.IsInEditMode && !editor.IsEnteringEditMode && editor.IsValid)
                {
                    if (editor.Value == null)
                        return this.Nullable ? null : (object)new FormattedTimeSpan(TimeSpan.Zero, this.Format);
                    else if (editor.Value is FormattedTimeSpan)
                        return (FormattedTimeSpan)editor.Value;

                    // The Value can be a time span.
                    // 
                    else if (editor.Value is System.TimeSpan)
                        editorSpan = (System.TimeSpan)editor.Value;
                }
                else
                {
                    editorSpan = this.value == null ? TimeSpan.MinValue : this.value.Value.TimeSpan;
                }

                return editorSpan == TimeSpan.MinValue
                    ? (this.Nullable == false ? UltraTimeSpanEditor.DefaultValue : (Nullable<FormattedTimeSpan>)null)
                    : new FormattedTimeSpan(editorSpan, this.Format);
            }
			set
			{
                bool oldValueIsNull = this.ValueIsNull;

                // make sure the passed in value falls within the supported range
                UltraTimeSpanEditor.VerifyValue(value, this.MinValue, this.MaxValue, oldValueIsNull, "Value"); 

                object oldValue = this.Value;
                TimeSpan newTimeSpan = UltraTimeSpanEditor.DefaultValue.TimeSpan;
                TimeSpanFormat newFormat = UltraTimeSpanEditor.DefaultValue.Format;

				bool valueChanged = GetValue(value, oldValue, out newTimeSpan, out newFormat);

				if ( valueChanged )
				{					
					TimeSpanEditor editor = this.Editor as TimeSpanEditor;
					bool newValueIsNull = this.Nullable && (value == null || value == DBNull.Value);

					if (editor.IsInEditMode)
					{
                        editor.Value = newValueIsNull ? null : new FormattedTimeSpan(newTimeSpan, newFormat);
					}
					else
					{
						this.value = newValueIsNull ? (Nullable<FormattedTimeSpan>)null : new FormattedTimeSpan(newTimeSpan, newFormat);
						this.FireValueChanged(EventArgs.Empty);
					}

					this.DirtyElement();
                    
                    // Also fire NotifyPropChange for the Value property.
                    // 
					this.NotifyPropChange(PropertyID.Value);
				}
			}
		}

        private static bool GetValue(object newValue, object oldValue, out TimeSpan timeSpan, out TimeSpanFormat format)
        {
            TimeSpan oldTimeSpan;
            TimeSpanFormat oldFormat;
            bool oldIsNull;
            UltraTimeSpanEditor.GetValue(oldValue, out oldTimeSpan, out oldFormat, out oldIsNull);

            bool newIsNull;
            TimeSpan newTimeSpan;
            UltraTimeSpanEditor.GetValue(newValue, oldTimeSpan, oldFormat, out newTimeSpan, out format, out newIsNull);

            timeSpan = newIsNull ? TimeSpan.Zero : newTimeSpan;

            return newIsNull != oldIsNull || newTimeSpan != oldTimeSpan || format != oldFormat;
        }

        private static void GetValue(object value, out TimeSpan timeSpan, out TimeSpanFormat format)
        {
            bool isNull = false;
            UltraTimeSpanEditor.GetValue(value, out timeSpan, out format, out isNull);
        }

        private static void GetValue(object value, out TimeSpan timeSpan, out TimeSpanFormat format, out bool isNull)
        {
            TimeSpan defaultTimeSpan = UltraTimeSpanEditor.DefaultValue.TimeSpan;
            TimeSpanFormat defaultFormat = UltraTimeSpanEditor.DefaultValue.Format;

            UltraTimeSpanEditor.GetValue(value, defaultTimeSpan, defaultFormat, out timeSpan, out format, out isNull);
        }

        private static void GetValue( object value, TimeSpan defaultTimeSpan, TimeSpanFormat defaultFormat, out TimeSpan timeSpan, out TimeSpanFormat format, out bool isNull )
        {
            timeSpan = defaultTimeSpan;
            format = defaultFormat;
            isNull = false;

            if (value == null || value == DBNull.Value)
            {
                isNull = true;
            }
            else if (value is FormattedTimeSpan)
            {
                FormattedTimeSpan formattedTimeSpan = (FormattedTimeSpan)value;
                timeSpan = formattedTimeSpan.TimeSpan;
                format = formattedTimeSpan.Format;
            }
            else if (value is TimeSpan)
            {
                timeSpan = (TimeSpan)value;
            }
            // Also support Nullable TimeSpan.
            // 
            else if ( value is Nullable<TimeSpan> )
            {
                Nullable<TimeSpan> nullableTimeSpan = (Nullable<TimeSpan>)value;
                timeSpan = nullableTimeSpan.HasValue ? nullableTimeSpan.Value : TimeSpan.Zero;
            }
        }

        internal Nullable<FormattedTimeSpan> InternalValue
        {
            get
            {
                if ( this.Nullable && this.value == null )
                    return null;

                return new Nullable<FormattedTimeSpan>( this.value == null
                                                        ? new FormattedTimeSpan( TimeSpan.Zero, this.Format )
                                                        : this.value.Value );
            }
        }

        private static void VerifyValue( object value, TimeSpan min, TimeSpan max, bool valueIsNull, string propertyName )
        {
            // First convert the object to a time span
            TimeSpan timeSpan = TimeSpan.Zero;
            TimeSpanFormat format = default(TimeSpanFormat);
            UltraTimeSpanEditor.GetValue( value, out timeSpan, out format );

            string errorMessage = null;	

            if ( timeSpan < TimeSpan.Zero )
            {
                errorMessage = SR.GetString( "LD_UltraTimeSpanEditor_Exception_NegativeValue", propertyName );
            }
            else if ( !valueIsNull )
            {
                if ( timeSpan < min )
                {
                    errorMessage = SR.GetString( "LD_UltraTimeSpanEditor_Exception_ValueLessThanMin", propertyName );
                }
                else if ( timeSpan > max )
                {
                    errorMessage = SR.GetString( "LD_UltraTimeSpanEditor_Exception_ValueGreaterThanMax", propertyName );
                }
            }

            if ( !String.IsNullOrEmpty( errorMessage ) )
            {
                throw new ArgumentOutOfRangeException( "value", errorMessage );
            }
		}

        private bool ValueIsNull
        {
            get
            {
                return this.Nullable && this.value == null;
            }
        }
        #endregion //Value

        #region Text

        /// <summary>
        /// The text representation of the control.
        /// </summary>
        /// <remarks>
        /// <p class="note"><b>Note:</b> This property is read only and can only be accessed at runtime.</p>
        /// </remarks>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Bindable(false)]
        public override string Text
        {
            get
            {
                TimeSpan timeSpan = this.TimeSpan;

                return TimeSpanEditor.Format( timeSpan, this.Format, this.FormatInfo );
            }
            set
            {
                throw new NotSupportedException();
            }
        }

        #endregion //Text

        #region EditorOwner
        /// <summary>
        /// Data source of the editor.
        /// </summary>
        protected override EmbeddableEditorOwnerBase EditorOwner
        {
            get
            {
                return this.editorOwner;
            }
        }
        #endregion //EditorOwner

        #region CreateComponentRole
        /// <summary>
        /// Creates the <see cref="ComponentRole" /> for the control.
        /// </summary>
        /// <returns></returns>
        protected override Infragistics.Win.AppStyling.ComponentRole CreateComponentRole()
        {
            return new WinEditorsControlRole(this, StyleUtils.ComponentType.UltraTimeSpanEditor);
        }
        #endregion //CreateComponentRole

        #region CreateEditorWithText_AvoidStackOverflow
        private EditorWithText CreateEditorWithText_AvoidStackOverflow(EmbeddableEditorOwnerBase owner)
        {
            if (null == this.editor)
            {
                this.editor = new TimeSpanEditor(owner);
                this.editor.TextChanged += new EventHandler(OnEditorTextChanged);
            }

            return this.editor;
        }
        #endregion //CreateEditorWithText_AvoidStackOverflow

        #region OnEditorTextChanged
        private void OnEditorTextChanged( object sender, EventArgs e )
        {
            TimeSpanEditor editor = sender as TimeSpanEditor;
            string oldTextValue = this.textValue;

            this.SetText( editor.CurrentEditText );

            bool hasChanged = !string.Equals( oldTextValue, this.textValue );

            if ( hasChanged )
                this.OnTextChanged( EventArgs.Empty );
        }
        #endregion // OnEditorTextChanged

        #region CreateEditorWithText (overload 1)

        /// <summary>
        /// Method that the control will call (through its CreateEditorWithText( owner ) overload) to get an instance of an editor that will be used to display and edit 
        /// its value.  This method will be called only once when the control is first instantiated.
        /// </summary>
        protected override EditorWithText CreateEditorWithText()
        {
            return this.CreateEditorWithText_AvoidStackOverflow(this.EditorOwner);
        }

        #endregion  // CreateEditorWithText (overload 1)

        #region CreateEditorWithText(overload 2)

        /// <summary>
        /// Method that the control will call to get an instance of an editor that will be used to display and edit its value.  
        /// This method will be called only once when the control is first instantiated.
        /// </summary>
        /// <param name="owner">The data source that the editor will bind to.</param>
        protected override EditorWithText CreateEditorWithText( EmbeddableEditorOwnerBase owner )
        {
            return this.CreateEditorWithText_AvoidStackOverflow( owner );
        }

        #endregion  // CreateEditorWithText (overload 2)

        #region CreateOwner
        /// <summary>
        /// This function is used to implement the DesignMode property of the <see cref="EditorOwnerBase"/> class.
        /// </summary>
        /// <returns></returns>
        protected override EmbeddableEditorOwnerBase CreateOwner()
        {
            return this.editorOwner;
        }
        #endregion //CreateOwner

		#region Dispose

		/// <summary>
		/// Releases the resources used by the UltraTimeSpanEditor.
		/// </summary>
		/// <param name="disposing">Flag that determines whether the original Dispose should be called (normally only when the user supplies an override of the Dispose method).</param>
		protected override void Dispose( bool disposing )
		{
			if (disposing)
			{
                this.editor.TextChanged -= new EventHandler(OnEditorTextChanged);
                this.editor.Dispose();
			}

			base.Dispose( disposing );
		}
		#endregion //Dispose

        #region OnValueChanged
        /// <summary>
        /// Called when internal value of the editor control has changed.
        /// </summary>
        /// <param name="args">Event argument. <b>EventArgs.Empty</b> is passed.</param>
        /// <remarks>
        /// <p class="note">
        /// <b>Note:</b> If you are overriding this member, you must call the base class version of this member to fire the event.
        /// <para><seealso cref="Infragistics.Win.EmbeddableEditorBase.OnValueChanged"/></para>
        /// </p>
        /// </remarks>
        protected override void OnValueChanged( EventArgs args )
        {
            TimeSpanEditor editor = this.Editor as TimeSpanEditor;

            // Make sure the text editor is in edit mode because the attached editors 
            // don't support any editing.
            //
            if ( editor.IsInEditMode )
            {
                Nullable<FormattedTimeSpan> oldValue = this.value;

                if ( editor.IsValid )
                {
                    object editorValue = editor.Value;
                    if ( null == editorValue && this.Nullable )
                    {
                        this.value = null;
                    }
                    else
                    {
                        TimeSpan timeSpan = UltraTimeSpanEditor.DefaultValue.TimeSpan;
                        TimeSpanFormat format = UltraTimeSpanEditor.DefaultValue.Format;
                        UltraTimeSpanEditor.GetValue( editorValue, out timeSpan, out format );
                        this.value = new Nullable<FormattedTimeSpan>( new FormattedTimeSpan( timeSpan, format ) );
                    }
                }

                if ( !object.Equals( oldValue, this.value ) )
                {
                    this.FireValueChanged( args );
                }
            }
        }
        #endregion //OnValueChanged

        #region OnBeforeExitEditMode
        /// <summary>
        /// Called before exiting edit mode so the text can be validated.
        /// </summary>
        /// <param name="args"></param>
        protected override void OnBeforeExitEditMode( BeforeExitEditModeEventArgs args )
        {
            base.OnBeforeExitEditMode( args );

            if ( !args.Cancel )
            {
                string currentEditText = this.editor.CurrentEditText;
                
                bool retainFocus = true;
                bool success = this.Validate( currentEditText, true, out retainFocus );

                args.Cancel = success ? false : retainFocus;
            }

            if ( args.Cancel )
            {
                this.editor.TextBox.Select();
                this.editor.TextBox.SelectAll();
            }
        }
        #endregion //OnBeforeExitEditMode

        #region OnEndInit
        /// <summary>
        /// This member is called when component initialization is complete.
        /// </summary>
        protected override void OnEndInit()
        {
            base.OnEndInit();

            string text = string.Empty;

            TimeSpanEditor editor = this.Editor as TimeSpanEditor;
            if (editor.IsInEditMode)
            {
                text = editor.CurrentEditText;
            }
            else
            {
                TimeSpan timeSpan = this.TimeSpan;
                text = this.Nullable && timeSpan == TimeSpan.Zero
                    ? string.Empty
                    : TimeSpanEditor.Format(timeSpan, this.Format, this.FormatInfo);
            }

            this.SetText( text );
        }
        #endregion //OnEndInit

        #region Nullable

		/// <summary> 
		/// Indicates that the editor supports the concept of a null value
		/// </summary> 
		///
        /// <remarks>
        /// <p class="body">Setting the <see cref="EmbeddableEditorBase.Nullable"/> property to true specifies that the editor can, indeed, 
        /// contain a 'null' value. A 'null' value is different than that of an empty field, or string.Empty. Specifically, a 'null' value is 
        /// singularly dependent upon the assignment/existance of data, or a live-data connection through data-binding. In other words, 
        /// setting or not setting the <see cref="EmbeddableEditorBase.Value"/> property to a non-null value dictates whether or not the editor contains valid data or not.</p>
        /// 
        /// <p class="body">The 'null' value of the editor can also be set through the editor itself (through keyboard or other input device interaction), if and only if the 
        /// editor is in edit mode. That is, if the editor is not interacting with any sort of data, then setting the <see cref="EmbeddableEditorBase.Nullable"/> property to 
        /// <b>true</b> will have absolutely no effect beyond deinfing the over-all set of features and capaibilites available to the editor.</p>
        /// 
        /// <p class="body">The default value for this property is <b>false</b>, which is identical to what it might have been in previous versions of the 
        /// product. So in that sense this can be considered a backward compatible feature or capability.</p>
        /// </remarks>
        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_UltraTimeSpanEditor_P_Nullable")]
        public override bool Nullable
        {
            get
            {
                return base.Nullable;
            }
            set
            {
                bool oldValue = this.Nullable;

                if (value == oldValue)
                    return;

                base.Nullable = value;

                // If not nullable, make sure the time span is not below the minimum value.
                // 
                if (!value)
                {
                    TimeSpan timeSpan = this.TimeSpan;
                    if (timeSpan < this.MinValue)
                        this.TimeSpan = this.MinValue;
                }
            }
        }

        #endregion // Nullable

        #region TimeSpan

        /// <summary>
        /// Gets or sets the editor value.
        /// </summary>
        /// <remarks>
        /// <p class="note"><b>Note:</b> Unlike the <see cref="Value"/> property which returns a Nullable&#60;<see cref="FormattedTimeSpan"/>&#62; or, if the <see cref="EmbeddableEditorBase.Nullable"/> property is set to false and this property is null, <see cref="FormattedTimeSpan.Empty"/>, this property returns a Nullable&#60;<b>TimeSpan</b>&#62; or, if the <see cref="EmbeddableEditorBase.Nullable"/> property is set to false and this property is null, <b>System.TimeSpan.Zero</b>.</p>
        /// </remarks>
		[LocalizedDescription("LD_UltraTimeSpanEditor_P_TimeSpan")]
		[LocalizedCategory("LC_Data")]
		[TypeConverter("Infragistics.Win.UltraWinSchedule.TimelineView.Design.TimeSpanTypeConverter, " + AssemblyRef.Design)]
		[Editor("Infragistics.Win.UltraWinSchedule.TimelineView.Design.TimeSpanTypeEditor, " + AssemblyRef.Design, typeof(UITypeEditor))]
        public TimeSpan TimeSpan
		{
			get
			{
                return this.value == null ? TimeSpan.Zero : this.value.Value.TimeSpan;
			}
			set
			{
                TimeSpan oldTimeSpan = this.TimeSpan;
                TimeSpanFormat oldFormat = this.Format;

				if (value != oldTimeSpan)
				{
                    bool oldValueIsNull = this.ValueIsNull;

                    // make sure the passed in value falls within the supported range
                    UltraTimeSpanEditor.VerifyValue(value, this.MinValue, this.MaxValue, oldValueIsNull, "TimeSpan"); 

                    this.Value = new FormattedTimeSpan(value, oldFormat);

					NotifyPropChange(PropertyID.TimeSpan);
				}
			}
		}

        /// <summary>
        /// Indicates whether any changes have been made to the TimeSpan property since it was last set to its default value.
        /// </summary>
        /// <returns>
        /// False if the value has not been modified; otherwise true.
        /// </returns>
        protected bool ShouldSerializeTimeSpan()
        {
            return (this.TimeSpan != TimeSpan.Zero);
        }

        /// <summary>
        /// Resets the TimeSpan to its default value.
        /// </summary>
		public void ResetTimeSpan()
		{
			bool changed = false;

			if (this.value != null)
			{
                changed = this.value.Value.TimeSpan != TimeSpan.Zero;
                TimeSpan timeSpan = this.Nullable ? TimeSpan.Zero : this.MinValue;
                this.value = new FormattedTimeSpan(timeSpan, this.Format);
            }

            if (changed)
            {
                this.DirtyElement();
                this.NotifyPropChange(PropertyID.TimeSpan);
            }
		}

        #endregion //TimeSpan

        #region Format

        /// <summary>
        /// Gets or sets the <see cref="TimeSpanFormat"/> which determines how the value of the control will be displayed and edited.
        /// </summary>
		[LocalizedCategory("LC_Data")]
		[LocalizedDescription("LD_UltraTimeSpanEditor_P_Format")]
		public TimeSpanFormat Format
		{
			get
			{
                return this.value == null ? UltraTimeSpanEditor.DefaultValue.Format : this.value.Value.Format;
			}
			set
			{
                TimeSpan timeSpan = this.value == null ? UltraTimeSpanEditor.DefaultValue.TimeSpan : this.value.Value.TimeSpan;
                TimeSpanFormat oldFormat = this.value == null ? UltraTimeSpanEditor.DefaultValue.Format : this.value.Value.Format;

				if (value != oldFormat)
				{
                    this.Value = new FormattedTimeSpan(timeSpan, value);

					NotifyPropChange(PropertyID.Format);
				}
			}
		}

        /// <summary>
        /// Indicates whether any changes have been made to the Format property since it was last set to its default value.
        /// </summary>
        /// <returns>
        /// False if the value has not been modified; otherwise true.
        /// </returns>
        protected bool ShouldSerializeFormat()
        {
            return !(this.Format == UltraTimeSpanEditor.DefaultValue.Format);
		}

        /// <summary>
        /// Resets the Format to its default value.
        /// </summary>
		public void ResetFormat()
		{
            this.Format = UltraTimeSpanEditor.DefaultValue.Format;
		}

        #endregion //Format

        #region FormatInfo

        /// <summary>
        /// Gets a <see cref="TimeSpanFormatInfo"/> object that can be used to control what items/values can be entered into the control and what text formats and capitalization rules are applied.
        /// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [LocalizedCategory("LC_Data")]
		[LocalizedDescription("LD_UltraTimeSpanEditor_P_FormatInfo")]
		public TimeSpanFormatInfo FormatInfo
		{
			get
			{
				if (null == this.formatInfo)
				{
                    this.formatInfo = new TimeSpanFormatInfo();
                    this.formatInfo.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.formatInfo;
			}
		}

		/// <summary>
        /// Indicates whether any changes have been made to the FormatInfo property since it was last set to its default value.
		/// </summary>
		/// <returns>
		/// False if the value has not been modified; otherwise true.
		/// </returns>
		protected bool ShouldSerializeFormatInfo()
		{
            return null != this.formatInfo && this.formatInfo.ShouldSerialize();
		}

        internal bool HasFormatInfo
        {
            get
            {
                return this.ShouldSerializeFormatInfo();
            }
        }

		/// <summary>
		/// Resets the FormatInfo to its default value.
		/// </summary>
		public void ResetFormatInfo()
		{
			if (null != this.formatInfo)
			{
				this.FormatInfo.Reset();
			}
		}
        #endregion //FormatInfo

        #region SpinButtonVisible

        /// <summary>
        /// Indicates whether the editor displays spin buttons.
        /// </summary>
        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_UltraTimeSpanEditor_P_SpinButtonVisible")]
        public bool SpinButtonVisible
        {
            get
            {
                TimeSpanEditor editor = this.Editor as TimeSpanEditor;

                return editor.SpinButtonVisible;
            }
            set
            {
                bool oldValue = this.SpinButtonVisible;

                TimeSpanEditor editor = this.Editor as TimeSpanEditor;

                editor.SpinButtonVisible = value;

                // Sync the spin button visible with the providedEditor too.
                // 
                if (null != this.providedEditor)
                    this.providedEditor.SpinButtonVisible = value;

                if (value != oldValue)
                {
                    NotifyPropChange(PropertyID.SpinButtonVisible);
                }
            }
        }

        /// <summary>
        /// Indicates whether any changes have been made to the SpinButtonVisible property since it was last set to its default value.
        /// </summary>
        /// <returns>
        /// False if the value has not been modified; otherwise true.
        /// </returns>
        protected bool ShouldSerializeSpinButtonVisible()
        {
            return !this.SpinButtonVisible;
        }
        #endregion //SpinButtonVisible

        #region SpinButtonAlignment

        /// <summary>
        /// Indicates where the spin buttons are located in the editor.
        /// </summary>
        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_UltraTimeSpanEditor_P_SpinButtonAlignment")]
        public ButtonAlignment SpinButtonAlignment
        {
            get
            {
                TimeSpanEditor editor = this.Editor as TimeSpanEditor;

                return editor.SpinButtonAlignment;
            }
            set
            {
                ButtonAlignment oldValue = this.SpinButtonAlignment;

                TimeSpanEditor editor = this.Editor as TimeSpanEditor;

                editor.SpinButtonAlignment = value;

                // Sync the spin button alignment with the providedEditor too.
                // 
                if (null != this.providedEditor)
                    this.providedEditor.SpinButtonAlignment = value;

                if (value != oldValue)
                {
                    NotifyPropChange(PropertyID.SpinButtonAlignment);
                }
            }
        }

        /// <summary>
        /// Indicates whether any changes have been made to the SpinButtonAlignment property since it was last set to its default value.
        /// </summary>
        /// <returns>
        /// False if the value has not been modified; otherwise true.
        /// </returns>
        protected bool ShouldSerializeSpinButtonAlignment()
        {
            return !(this.SpinButtonAlignment == default(ButtonAlignment));
        }

        #endregion //SpinButtonAlignment

        #region MinValue
        /// <summary>
        /// Gets or sets the minimum value allowed by the editor.
        /// </summary>
		[LocalizedCategory("LC_Data")]
		[LocalizedDescription("LD_UltraTimeSpanEditor_P_MinValue")]
		[TypeConverter("Infragistics.Win.UltraWinSchedule.TimelineView.Design.TimeSpanTypeConverter, " + AssemblyRef.Design)]
		[Editor("Infragistics.Win.UltraWinSchedule.TimelineView.Design.TimeSpanTypeEditor, " + AssemblyRef.Design, typeof(UITypeEditor))]
		public TimeSpan MinValue
		{
			get
			{
                return this.minValue;
			}
			set
			{
				if (value != this.minValue)
				{
                    if (value < TimeSpanEditor.MinValue)
                        throw new ArgumentOutOfRangeException("LD_UltraTimeSpanEditor_Exception_InvalidMinValue");

                    this.minValue = value;

                    // Set the Value if it is currently out of range
                    bool valueIsNull = this.ValueIsNull;

                    if (!valueIsNull && this.TimeSpan < this.minValue)
                    {
                        this.Value = this.minValue;
                    }

					this.NotifyPropChange(PropertyID.MinValue);
				}
			}
		}

        /// <summary>
        /// Indicates whether any changes have been made to the MinValue property since it was last set to its default value.
        /// </summary>
        /// <returns>
        /// False if the value has not been modified; otherwise true.
        /// </returns>
        protected bool ShouldSerializeMinValue()
        {
            return this.MinValue != TimeSpanEditor.MinValue;
        }

        /// <summary>
        /// Resets the MinValue to its default value.
        /// </summary>
		public void ResetMinValue()
		{
            this.MinValue = TimeSpanEditor.MinValue;
		}

        #endregion //MinValue

        #region MaxValue
        /// <summary>
        /// Gets or sets the maximum value allowed by the editor.
        /// </summary>
		[LocalizedDescription("LD_UltraTimeSpanEditor_P_MaxValue")]
		[Editor("Infragistics.Win.UltraWinSchedule.TimelineView.Design.TimeSpanTypeEditor, " + AssemblyRef.Design, typeof(UITypeEditor))]
		[TypeConverter("Infragistics.Win.UltraWinSchedule.TimelineView.Design.TimeSpanTypeConverter, " + AssemblyRef.Design)]
		[LocalizedCategory("LC_Data")]
		public TimeSpan MaxValue
		{
			get
			{
                return this.maxValue;
			}
			set
			{
				if (value != this.maxValue)
				{
                    if (value > TimeSpanEditor.MaxValue)
                        throw new ArgumentOutOfRangeException("LD_UltraTimeSpanEditor_Exception_InvalidMaxValue");
                    
                    maxValue = value;

                    // Set the Value if it is currently out of range
                    bool valueIsNull = this.ValueIsNull;

                    if (!valueIsNull && this.TimeSpan > this.maxValue)
                    {
                        this.Value = this.maxValue;
                    }

					this.NotifyPropChange(PropertyID.MaxValue);
				}
			}
		}

        /// <summary>
        /// Indicates whether any changes have been made to the MaxValue property since it was last set to its default value.
        /// </summary>
        /// <returns>
        /// False if the value has not been modified; otherwise true.
        /// </returns>
        protected bool ShouldSerializeMaxValue()
        {
            return this.MaxValue != TimeSpanEditor.MaxValue;
        }

        /// <summary>
        /// Resets the MaxValue to its default value.
        /// </summary>
		public void ResetMaxValue()
		{
            this.MaxValue = TimeSpanEditor.MaxValue;
		}

        #endregion //MaxValue

		#region About
		/// <summary>
		/// Displays this component's 'About' dialog box.
		/// </summary>
		/// <remarks>
		/// <p class="body">This property is not relevant during runtime and is only available at design time.</p>
		/// </remarks>
		[DesignOnly(true)]
		[Editor(typeof(Infragistics.Shared.AboutDialogEditor), typeof(UITypeEditor))]
		[LocalizedDescription("LD_UltraTextEditor_P_About")]
		[ParenthesizePropertyName(true)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[LocalizedCategory("LC_Design")]
		public object About
		{
			get
			{ 
				return null;
			}
		}
		#endregion //About

		/// <summary>
		/// Gets a reference to the <see cref="Infragistics.Shared.UltraLicense"/> object for the component
		/// </summary>
		Infragistics.Shared.UltraLicense IUltraLicensedComponent.License
		{
			get
			{
				return this.license;
			}
		}

        #region IProvidesEmbeddableEditor Members

        EmbeddableEditorBase IProvidesEmbeddableEditor.Editor
		{
			get
			{
				return this.ProvidedTimeSpanEditor;
			}
		}

        #endregion //IProvidesEmbeddableEditor Members

        internal TimeSpanEditor ProvidedTimeSpanEditor
        {
            get
            {
                if (this.providedEditor == null)
                {
					this.providedEditor = new TimeSpanEditor( this.EditorOwner );
                }

                this.SyncEditorProperties();

                return this.providedEditor;
            }
        }

        #region OnSubObjectPropChange
        /// <summary>
        /// Invoked when a property on a sub object changes.
        /// </summary>
        /// <param name="propChangeInfo"></param>
        protected override void OnSubObjectPropChange(PropChangeInfo propChangeInfo)
        {
            if (propChangeInfo.Source == this.formatInfo)
            {
                this.DirtyElement();

                this.NotifyPropChange(PropertyID.FormatInfo);
            }

            base.OnSubObjectPropChange(propChangeInfo);
        }
        #endregion //OnSubObjectPropChange

        private void DirtyElement()
        {
            UIElement element = this.UIElement;

            if (null != element)
                element.DirtyChildElements(true);
        }

        #region Validate
        /// <summary>
        /// Validates the passed text checking it against the min/max values and the format info.
        /// </summary>
        /// <param name="text">Text to be validated.</param>
        /// <param name="fireEvent">Whether to fire ValidationError event when encountering invalid data.</param>
        /// <param name="retainFocus">Indicates whether the control should retain focus when false is returned.</param>
        /// <returns>Indicates whether the text is valid.</returns>
        internal bool Validate( string text, bool fireEvent, out bool retainFocus )
        {
            retainFocus = true;

            string message = null;

			TimeSpanEditorInvalidValueReason reason = 
				TimeSpanEditor.Validate( text, this.FormatInfo, this.MinValue, this.MaxValue, this.Nullable, out message );

			if ( reason != TimeSpanEditorInvalidValueReason.None )
			{
				TimeSpanEditorValidationErrorEventArgs e = new TimeSpanEditorValidationErrorEventArgs( text, reason, message );

				this.OnValidationError( e );

				if ( e.PromptUser )
					UltraMessageBoxManager.Show( e.Message, e.MessageBoxTitle, MessageBoxButtons.OK, e.MessageBoxIcon );

				retainFocus = e.RetainFocus;
                
                return false;
			}

            return true;
        }
        #endregion //Validate
    }
}
