namespace Infragistics.Win.Misc
{
    #region Using directives

    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.Serialization;
    using System.Drawing;
    using System.Drawing.Design;
    using System.Reflection;
    using System.Security.Permissions;
    using System.Windows.Forms;
    using System.ComponentModel;
    using System.ComponentModel.Design.Serialization;

    using Infragistics.Shared;
    using Infragistics.Shared.Serialization;
    using Infragistics.Win;
    using Infragistics.Win.Design;
    using Infragistics.Win.Misc.UltraWinValidator;
    using Infragistics.Win.UltraWinToolTip;
    
    #endregion // Using directives

    /// <summary>
    /// Validation settings for a specific control or editor.
    /// </summary>
    [Serializable()]
    [TypeConverter(typeof(ValidationSettings.ValidationSettingsTypeConverter))]
    public class ValidationSettings : SubObjectBase, ISerializable
    {
        #region Private Vars

        // General
        internal const bool defaultEnabled = true;
        internal const bool defaultIsRequired = false;
        internal const bool defaultRetainFocusOnError = false;
        private const string defaultValidationPropertyNameActual = "Text";
        internal const MergeErrorAppearanceCriteria defaultMergeErrorAppearanceCriteria = MergeErrorAppearanceCriteria.Always;

        // Owner refs
        private UltraValidator ultraValidator = null;
        private Control control = null;

        // Validation Criteria
        private ICondition condition = null;
        private bool enabled = defaultEnabled;
        private System.Type dataType = null;
        private EmptyValueCriteria emptyValueCriteria = EmptyValueCriteria.Default;
        private bool isRequired = defaultIsRequired;
        private bool retainFocusOnError = defaultRetainFocusOnError;
        private NotificationSettings notificationSettings = null;
        private ValidationGroup validationGroup = null;
        private string validationGroupKey = string.Empty;
        private ValidationTrigger validationTrigger = ValidationTrigger.Default;

        // Appearance
        private ErrorImageControl errorImageControl = null;
        private UltraToolTipInfo errorImageToolTipInfo = null;
        private string validationPropertyName = string.Empty;
        private AppearanceHolder errorAppearanceHolder = null;
        private bool errorAppearanceEventsHooked = false;
        
        // Runtime
        private ValidationStatus lastValidationStatusControl;
        private ValidationStatus lastValidationStatusEditor;
        private MergeErrorAppearanceCriteria mergeErrorAppearanceCriteria;

        #endregion // Private Vars

        #region Constructor

        /// <summary>
        /// Initializes a new <see cref="ValidationSettings"/> instance given it's owners.
        /// </summary>
        /// <remarks>
        /// <p class="body">
        /// This is only used internally so any create methods can not call out to a virtual method.
        /// Instead, they must create the instance and then initialize it with the Initialize method.
        /// </p>
        /// </remarks>
        [EditorBrowsable( EditorBrowsableState.Never )]
        public  ValidationSettings( UltraValidator ultraValidator, Control control )
        {
            this.Initialize( ultraValidator, control );
        }

        /// <summary>
        /// Sets the owner for this instance, attaches to other objects if necessary and initializes other stuff.
        /// </summary>
        /// <remarks>
        /// <p class="body">
        /// This is only used internally so any create methods can not call out to a virtual method.
        /// Instead, they must create the instance and then initialize it with this method.
        /// </p>
        /// </remarks>
        internal void Initialize( UltraValidator ultraValidator, Control control )
        {
            if ( null == ultraValidator )
                throw new ArgumentNullException( "ultraValidator" );

            if ( null == control )
                throw new ArgumentNullException( "control" );

            this.ultraValidator = ultraValidator;
            this.control = control;

            this.ultraValidator.OnValidationSettingsAttached( this, true );
        }

        #endregion // Constructor

        #region Properties

        #region Condition Stuff

        /// <summary>
        /// Gets or sets a reference to the <see cref="Condition"/> instance to be used to determine wheterh a control value is valid or not.
        /// </summary>
        /// <value>A <see cref="ICondition"/> instance to be used to determine wheterh a control value is valid or not.</value>
        /// <remarks>
        /// <p class="body">
        /// This property represents a user defined <see cref="ICondition"/> instance that will be used to determine wheterh a control value is valid or not.
        /// If a condition is assigned it will be invoked after the <see cref="EmptyValueCriteria"/> <see cref="DataType"/> and <see cref="IsRequired"/> are checked. Please see the property documentation for each of those properties for more information.
        /// </p>
        /// <p class="body">If null, the only criterias checked are <see cref="EmptyValueCriteria"/> <see cref="DataType"/> and <see cref="IsRequired"/>.</p>
        /// <seealso cref="EmptyValueCriteria"/>
        /// <seealso cref="DataType"/>
        /// <seealso cref="IsRequired"/>
        /// <seealso cref="RangeCondition"/>
        /// <seealso cref="ComparisonCondition"/>
        /// <seealso cref="RegularExpressionCondition"/>
        /// <seealso cref="ValidationSettings.NotificationSettings"/>
        /// <seealso cref="ValidationSettings.ValidationTrigger"/>
        /// <seealso cref="ValidationSettings.RetainFocusOnError"/>
        /// </remarks>
        [LocalizedDescription("ValidationSettings_P_Condition")]
        [LocalizedCategory("LC_ValidatorValidationCriteria")]
        [Editor(typeof(IConditionUITypeEditor),typeof(UITypeEditor))]  
        [TypeConverter(typeof(IConditionTypeConverter))]   
        public ICondition Condition
        {
            get
            {
                return this.condition;
            }

            set
            {
                if ( this.condition == value )
                    return;

                this.condition = value;
                this.NotifyPropChange( ValidatorPropertyIds.Condition );
            }
        }


        /// <summary>
        /// Returns true if this property should be persisted.
        /// </summary>
        protected bool ShouldSerializeCondition()
        {
            return null != this.Condition;
        }

        /// <summary>
        /// Resets the Condition to it's default value which is null.
        /// </summary>
        public void ResetCondition()
        {
            this.Condition = null;
        }
        #endregion //Condition Stuff

        #region DataType Stuff

        /// <summary>
        /// Gets or sets the data type that the control's value will be converted to before any conditions are checked.
        /// </summary>
        /// <value>A <see cref="Type"/> instance indicating that data type that the control's value will be converted to.</value>
        /// <remarks>
        /// <p class="body">
        /// If a type is assigned to this property, the value of the control will be converted to the specified data type. If the conversion fails, 
        /// the control immediately becomes invalid and no further checks are made. To retrieve the value that was used to validate the control you
        /// can use the <see cref="UltraValidator.GetTypedValue"/> method. Once this property is set you must make sure that any associated conditions are for the same type as specified in this
        /// property.
        /// </p>
        /// <p class="note"><b>Note: </b>If this property is set, reading the converted value can occur before validation. This is
        /// done to avoid exceptions that could occur during validation if the condition types don't match the property 
        /// type or settings. Because of this, it is recommended that you always read this value within your own code in 
        /// a conversion failed event handler.
        /// </p>
        /// <seealso cref="DateTime"/>
        /// <seealso cref="Double"/>
        /// <seealso cref="Int32"/>
        /// <seealso cref="UltraValidator.GetTypedValue"/>
        /// <seealso cref="UltraValidator.ConversionFailed"/>
        /// <seealso cref="RangeCondition"/>
        /// <seealso cref="ComparisonCondition"/>
        /// <seealso cref="RegularExpressionCondition"/>
        /// <seealso cref="ValidationSettings"/>
        /// <seealso cref="Condition"/>
        /// </remarks>
        [LocalizedDescription("ValidationSettings_P_DataType")]
        [LocalizedCategory("LC_ValidatorValidationCriteria")]            
        [Editor(typeof(DataTypeUITypeEditor), typeof(UITypeEditor))]  
        public System.Type DataType
        {
            get
            {
                return this.dataType;
            }

            set
            {
                if ( this.dataType == value )
                    return;

                this.dataType = value;
                this.NotifyPropChange( ValidatorPropertyIds.DataType );
            }
        }


        /// <summary>
        /// Returns true if this property should be persisted.
        /// </summary>
        protected bool ShouldSerializeDataType()
        {
            return null != this.dataType;
        }

        /// <summary>
        /// Resets the DataType to it's default value which is null.
        /// </summary>
        public void ResetDataType()
        {
            this.DataType = null;
        }
        #endregion //DataType Stuff

        #region Enabled Stuff

        /// <summary>
        /// Gets or sets a value indiciating if the settings are currently enabled so the control can be validated against them.
        /// </summary>
        /// <value>A boolean value indicating if the settings are currently enabled.</value>
        /// <remarks>
        /// <p class="body">Only valid when this object is being used for notification. That is, when the <see cref="ValidationGroup"/> property is set.</p>
        /// <seealso cref="ValidationGroup"/>
        /// <seealso cref="ValidationSettings"/>
        /// </remarks>
        [LocalizedDescription("ValidationSettings_P_Enabled")]
        [LocalizedCategory("LC_Misc")]
        public bool Enabled
        {
            get
            {
                return this.enabled;
            }

            set
            {
                if ( value == this.enabled )
                    return;
                
                this.enabled = value;
                this.NotifyPropChange( ValidatorPropertyIds.Enabled );
            }
        }

        /// <summary>
        /// Returns true if this property should be persisted.
        /// </summary>
        protected bool ShouldSerializeEnabled()
        {
            return !this.Enabled;
        }

        /// <summary>
        /// Resets the Enabled to it's default value which is true.
        /// </summary>
        public void ResetEnabled()
        {
            this.Enabled = true;
        }

        /// <summary>
        /// Returns whether the validation settings are currently enabled.
        /// </summary>
        [Browsable( false )]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public bool EnabledResolved
        {
            get
            {
                bool ret = this.Enabled;

                ValidationGroup g = this.ValidationGroup;
                if ( g != null )
                    ret = ret && g.Enabled;

                return ret;
            }
        }

    #endregion //Enabled Stuff

        #region EmptyValueCriteria Stuff

        /// <summary>
        /// The criteria used to evaluate if a given value is considered 'empty'.
        /// </summary>
        /// <remarks>
        /// <p class="body">
        /// Used in conjunction with the <see cref="IsRequired"/> property when validating the control. Though both of these properties can be set independently, 
        /// they are very closely related. If the <see cref="IsRequired"/> property is set to true, then the control is required to have a value; therefore, the value is checked against the specified criteria to see if it matches what we are considering empty and is therefore invalid. 
        /// A value of <see cref="EmptyValueCriteria.Default"/> indicates that the value of the <see cref="UltraValidator"/> <see cref="UltraValidator.DefaultEmptyValueCriteria"/> property should be used.
        /// Otherwise, if set to another value, it overrides the value of the <see cref="UltraValidator"/> <see cref="UltraValidator.DefaultEmptyValueCriteria"/> property.
        /// </p>
        /// <seealso cref="EmptyValueCriteria"/>
        /// <seealso cref="DataType"/>
        /// <seealso cref="Condition"/>
        /// <seealso cref="IsRequired"/> 
        /// <seealso cref="ValidationSettings.NotificationSettings"/>
        /// <seealso cref="ValidationSettings.ValidationTrigger"/>
        /// <seealso cref="ValidationSettings.RetainFocusOnError"/>
        /// </remarks>
        [LocalizedDescription("ValidationSettings_P_EmptyValueCriteria")]
        [LocalizedCategory("LC_ValidatorValidationCriteria")]
        public EmptyValueCriteria EmptyValueCriteria
        {
            get
            {
                return this.emptyValueCriteria;
            }

            set
            {
                if ( value == this.emptyValueCriteria )
                    return;
                
                this.emptyValueCriteria = value;
                this.NotifyPropChange( ValidatorPropertyIds.EmptyValueCriteria );
            }
        }


        /// <summary>
        /// Returns true if this property should be persisted.
        /// </summary>
        protected bool ShouldSerializeEmptyValueCriteria()
        {
            return this.emptyValueCriteria != EmptyValueCriteria.Default;
        }
        
        /// <summary>
        /// Resets the EmptyValueCriteria to it's default value which is EmptyValueCriteria.Default
        /// </summary>
        public void ResetEmptyValueCriteria()
        {
            this.EmptyValueCriteria = Infragistics.Win.Misc.EmptyValueCriteria.Default;
        }

        /// <summary>
        /// Gets the resolved <see cref="EmptyValueCriteria"/> used to evaluate if a given value is considered 'empty'.
        /// </summary>
        /// <remarks>This value will never return <see cref="Infragistics.Win.Misc.EmptyValueCriteria.Default"/>. It is the same as <see cref="EmptyValueCriteria"/> except that it returns <see cref="Infragistics.Win.Misc.EmptyValueCriteria.NullOrEmptyString"/> if this property's setting is <see cref="Infragistics.Win.Misc.EmptyValueCriteria.Default"/>.</remarks>
        [Browsable( false )]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public EmptyValueCriteria EmptyValueCriteriaResolved
        {
            get
            {
                if ( this.emptyValueCriteria == EmptyValueCriteria.Default )
                {
                    return EmptyValueCriteria.NullOrEmptyString;
                }

                return this.emptyValueCriteria;
            }
        }
        #endregion //EmptyValueCriteria Stuff

        #region Error Appearance Stuff

        /// <summary>
        /// Gets or sets the error related appearance attributes.
        /// </summary>
        /// <value>An appearance object that defines the attributes of the tooltip.</value>
        /// <remarks>
        /// <p class="body">This property sets the appearance attributes (background color, font, etc) of the error indicator. Appearance properties will inherit their settings from <see cref="UltraValidator.ErrorAppearance"/> if not directly set.</p>
        /// <seealso cref="UltraValidator.ErrorAppearance"/>
        /// <seealso cref="HasErrorAppearance"/>
        /// </remarks>
        [LocalizedDescription("ValidationSettings_P_ErrorAppearance")]
        [LocalizedCategory("LC_Appearance")]
        public AppearanceBase ErrorAppearance
        {
            get
            {
                if ( null == this.errorAppearanceHolder )
                    this.errorAppearanceHolder = new AppearanceHolder();

                if ( !this.errorAppearanceEventsHooked )
                {
                    this.errorAppearanceEventsHooked = true;
                    this.errorAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }

                return this.errorAppearanceHolder.Appearance;
            }

            set
            {
                if ( null == this.errorAppearanceHolder )
                    this.errorAppearanceHolder = new AppearanceHolder();

                if ( !this.errorAppearanceEventsHooked )
                {
                    this.errorAppearanceEventsHooked = true;
                    this.errorAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }

                if ( !this.errorAppearanceHolder.HasAppearance || value != this.errorAppearanceHolder.Appearance )
                {
                    this.errorAppearanceHolder.Appearance = value;
                    this.NotifyPropChange( ValidatorPropertyIds.ErrorAppearance );
                }
            }
        }

        /// <summary>
        /// Returns true if the ErrorAppearance has been sited.
        /// </summary>
        [Browsable( false )]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public bool HasErrorAppearance
        {
            get
            {
                return null != this.errorAppearanceHolder && this.errorAppearanceHolder.HasAppearance && this.errorAppearanceHolder.Appearance.ShouldSerialize();
            }
        }

        /// <summary>
        /// Returns true if the ErrorAppearance property should be persisted.
        /// </summary>
        [EditorBrowsable( EditorBrowsableState.Advanced )]
        protected bool ShouldSerializeErrorAppearance()
        {
            return this.HasErrorAppearance;
        }

        /// <summary>
        /// Resets the Appearance property.
        /// </summary>
        [EditorBrowsable( EditorBrowsableState.Advanced )]
        public void ResetErrorAppearance()
        {
            if ( this.HasErrorAppearance )
                this.ErrorAppearance = null;
        }
        #endregion //Error Appearance Stuff

        #region IsRequired Stuff

        /// <summary>
        /// Used to determine whether a value must be supplied.
        /// </summary>
        /// <remarks>
        /// <p class="body">
        /// If this property is true, a control is required to have a value. Though it can be set independently of the <see cref="EmptyValueCriteria"/>, 
        /// these properties work closely together. The control's value is checked against the specified od <see cref="EmptyValueCriteria"/> criteria's 
        /// values to determine if the value is empty and is therefore invalid.
        /// </p>
        /// <seealso cref="EmptyValueCriteria"/>
        /// <seealso cref="ValidationSettings.NotificationSettings"/>
        /// <seealso cref="ValidationSettings.ValidationTrigger"/>
        /// <seealso cref="ValidationSettings.RetainFocusOnError"/>
        /// </remarks>
        [LocalizedDescription("ValidationSettings_P_IsRequired")]
        [LocalizedCategory("LC_ValidatorValidationCriteria")]
        public bool IsRequired
        {
            get
            {
                return this.isRequired;
            }

            set
            {
                if ( value != this.isRequired )
                {
                    this.isRequired = value;
                    this.NotifyPropChange( ValidatorPropertyIds.IsRequired );
                }
            }
        }

        /// <summary>
        /// Returns true if this property should be persisted.
        /// </summary>
        protected bool ShouldSerializeIsRequired()
        {
            return this.isRequired;
        }

        /// <summary>
        /// Resets the IsRequired to it's default value which is false.
        /// </summary>
        public void ResetIsRequired()
        {
            this.IsRequired = false;
        }
        #endregion //IsRequired Stuff

        #region MergeErrorAppearanceCriteria Stuff

        /// <summary>
        /// Determines how this <see cref="ValidationSettings"/> instance's <see cref="ErrorAppearance">ErrorAppearance</see> property is merged with the control's own appearance.
        /// </summary>
        /// <remarks>
        /// <p class="body">
        /// Depending on the value of this property, the appearance specified in the <see cref="ErrorAppearance"/> property may be merged with the control's own appearance to determine how the control is painted after an error.
        /// </p>
        /// </remarks>
        /// <seealso cref="ErrorAppearance"/>
        /// <seealso cref="ValidationSettings.ValidationTrigger"/>
        /// <seealso cref="EmptyValueCriteria"/>
        /// <seealso cref="IsRequired"/>
        [LocalizedDescription("ValidationSettings_P_MergeErrorAppearanceCriteria")]
        [LocalizedCategory("LC_ValidatorValidationCriteria")]
        public MergeErrorAppearanceCriteria MergeErrorAppearanceCriteria
        {
            get
            {
                return this.mergeErrorAppearanceCriteria;
            }

            set
            {
                if ( value != this.mergeErrorAppearanceCriteria )
                {
                    this.mergeErrorAppearanceCriteria = value;
                    this.NotifyPropChange( ValidatorPropertyIds.MergeErrorAppearanceCriteria );
                }
            }
        }

        /// <summary>
        /// Returns true if this property should be persisted.
        /// </summary>
        protected bool ShouldSerializeMergeErrorAppearanceCriteria()
        {
            return this.mergeErrorAppearanceCriteria != MergeErrorAppearanceCriteria.Always;
        }
        
        /// <summary>
        /// Resets the MergeErrorAppearanceCriteria to it's default value which is Always.
        /// </summary>
        public void ResetMergeErrorAppearanceCriteria()
        {
            this.MergeErrorAppearanceCriteria = Infragistics.Win.Misc.MergeErrorAppearanceCriteria.Always;
        }

        #endregion //MergeErrorAppearanceCriteria Stuff

        #region Notification Stuff

        /// <summary>
        /// Returns a <see cref="NotificationSettings"/> object to use in notifying the user when a control can not be validated.
        /// </summary>
        /// <remarks>
        /// <p class="body">
        /// The resulting settings will take into to account the settings of the <see cref="NotificationSettings"/> property of both this object and the 
        /// <see cref="UltraValidator"/> to create the resulting settings. 
        /// </p>
        /// <p class="note">
        /// <b>Note:</b> If a setting is set on both (this property value and <see cref="UltraValidator"/> <see cref="UltraValidator.NotificationSettings"/> property value), then the value of this <see cref="ValidationSettings"/> instance's value will always be used.
        /// </p>
        /// <seealso cref="ValidationSettings.UltraValidator"/>
        /// </remarks>
        [LocalizedDescription("UltraValidator_P_NotificationSettings")]
        [LocalizedCategory("LC_ValidatorNotification")]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
        public NotificationSettings NotificationSettings
        {
            get
            {
                if ( null == this.notificationSettings )
                {
                    this.notificationSettings = new NotificationSettings();
                    this.notificationSettings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }

                return this.notificationSettings;
            }
        }

        /// <summary>
        /// Returns true if the NotificationSettings have been sited.
        /// </summary>
        internal bool HasNotificationSettings
        {
            get
            {
                return null != this.notificationSettings && this.notificationSettings.ShouldSerialize();
            }
        }

        /// <summary>
        /// Returns true if this property should be persisted.
        /// </summary>
        protected bool ShouldSerializeNotificationSettings()
        {
            return this.HasNotificationSettings;
        }

        /// <summary>
        /// Resets the NotificationSettings property to it's default value which is null.
        /// </summary>
        [EditorBrowsable( EditorBrowsableState.Advanced )]
        public void ResetNotificationSettings()
        {
            if ( null != this.notificationSettings )
                this.notificationSettings.Reset();
        }

        internal void ResolveNotificationProperties( object value, ref string caption, ref string text, ref Image image )
        {
            NotificationAction dummyAction = NotificationAction.Default;
            object dummySound = null;

            this.ResolveNotificationProperties( value, ref dummyAction, ref caption, ref text, ref image, ref dummySound );
        }

        internal void ResolveNotificationProperties( object value, ref string caption, ref string text, ref Image image, ref object sound )
        {
            NotificationAction dummyAction = NotificationAction.Default;

            this.ResolveNotificationProperties( value, ref dummyAction, ref caption, ref text, ref image, ref sound );
        }

        internal void ResolveNotificationProperties( object value, ref NotificationAction action, ref string caption, ref string text, ref Image image, ref object sound )
        {
            ResolveNotificationProperties( value, ref action, ref caption, ref text, ref image, ref sound, ValidationStatus.Valid );
        }

        internal void ResolveNotificationProperties( object value, ref NotificationAction action, ref string caption, ref string text, ref Image image, ref object sound, ValidationStatus status )
        {
            UltraValidator validator = this.UltraValidator;

            NotificationSettings settings = this.HasNotificationSettings ? this.NotificationSettings : null;
            NotificationSettings validatorSettings = null != validator && validator.HasNotificationSettings ? validator.NotificationSettings : null;

            action = NotificationAction.Default;
            caption = null;
            text = null;
            image = null;
            sound = null;

            if ( settings != null )
            {
                action = settings.Action;
                caption = settings.Caption;
                text = settings.Text;
                image = settings.Image;
                sound = settings.Sound;
            }

            if ( validatorSettings != null )
            {
                action = NotificationAction.Default == action ? validatorSettings.Action : action;
                caption = null == caption ? validatorSettings.Caption : caption;
                text = null == text ? validatorSettings.Text : text;
                image = null == image ? validatorSettings.Image : image;
                sound = null == sound ? validatorSettings.Sound : sound;
            }

            // if the action is still Default change it to Image. 
            // Don't change the UltraValidator.NotificationSettings.Action because it might still be Default
            if ( NotificationAction.Default == action )
                action = NotificationAction.Image;

            if ( string.IsNullOrEmpty( caption ) )
                caption = SR.GetString( "NotificationSettings_DefaultCaption" );

            // If after all the text resolution we still don't have text, then we resolve to a default
            //
            if ( string.IsNullOrEmpty( text ) )
            {
                if ( ValidationStatus.ConversionFailure == status )
                {
                    Type type = null != this.dataType ? this.dataType : typeof( object );
                    text = SR.GetString( "NotificationSettings_DefaultText_ConversionFailure", value, type );
                }
                else
                {
                    bool empty = UltraWinValidator.ValidatorUtilities.IsNullOrEmpty( value, this.EmptyValueCriteriaResolved );

                    if ( empty )
                        text = SR.GetString( "NotificationSettings_DefaultText_RequiredValueMissing" );
                    else
                        text = SR.GetString( "NotificationSettings_DefaultText", value );
                }
            }

            if ( null == image )
                image = validator.DefaultErrorImage;
        }

        internal void ResolveNotificationProperties( ref NotificationAction action, ref Image image )
        {
            UltraValidator validator = this.UltraValidator;

            NotificationSettings settings = this.HasNotificationSettings ? this.NotificationSettings : null;
            NotificationSettings validatorSettings = null != validator && validator.HasNotificationSettings ? validator.NotificationSettings : null;

            action = NotificationAction.Default;
            image = null;

            if ( settings != null )
            {
                action = settings.Action;
                image = settings.Image;
            }

            if ( validatorSettings != null )
            {
                action = NotificationAction.Default == action ? validatorSettings.Action : action;
                image = null == image ? validatorSettings.Image : image;
            }

            // If the action is still Default change it to Image. Don't change the UltraValidator.NotificationSettings.Action because it might still be Default
            //
            if ( NotificationAction.Default == action )
                action = NotificationAction.Image;

            if ( null == image )
                image = validator.DefaultErrorImage;
        }

        internal NotificationSettings GetResolvedNotificationSettings( object value, ValidationStatus status )
        {
            NotificationAction action = this.NotificationActionResolved;
            string caption = null;
            string text = null;
            Image image = null;
            object sound = null;

            this.ResolveNotificationProperties( value, ref action, ref caption, ref text, ref image, ref sound, status );

            return new NotificationSettings( action, caption, text, image, sound );
        }

        internal NotificationAction NotificationActionResolved
        {
            get
            {
                NotificationAction action = NotificationAction.Default;

                if ( null != this.notificationSettings )
                    action = this.notificationSettings.Action;

                if ( NotificationAction.Default == action && null != this.ultraValidator && ultraValidator.HasNotificationSettings )
                    action = ultraValidator.NotificationSettings.Action;

                if ( NotificationAction.Default == action )
                    return NotificationAction.Image;

                return action;
            }
        }

        #endregion //Notification Stuff

        #region RetainFocusOnError Stuff

        /// <summary>
        /// Determines if the control should lose focus when it shows an error notification.
        /// </summary>
        /// <remarks>
        /// <p class="body">
        /// For example, in an edit where an entire string is must be selected, the selection can be lost if assists, 
        /// such as the error image, pop messages, or the highlight feature take focus. Setting this property to true will 
        /// cause this control to try and restore its focus. Therefore, leave this property false (the default) for most controls. 
        /// Even though this property is false by default, the UltraValidator should still work as you would expect it to. This 
        /// setting should really only be used if your notification actions are impacting your control's focus.
        /// </p>
        /// <seealso cref="ValidationSettings.Condition"/>
        /// <seealso cref="EmptyValueCriteria"/>
        /// <seealso cref="DataType"/>
        /// <seealso cref="IsRequired"/>
        /// <seealso cref="ValidationSettings.NotificationSettings"/>
        /// <seealso cref="ValidationSettings.ValidationTrigger"/>
        /// </remarks>
        [LocalizedDescription("ValidationSettings_P_RetainFocusOnError")]
        [LocalizedCategory("LC_Behavior")]
        public bool RetainFocusOnError
        {
            get
            {
                return this.retainFocusOnError;
            }

            set
            {
                if ( value != this.retainFocusOnError )
                {
                    this.retainFocusOnError = value;
                    this.NotifyPropChange( ValidatorPropertyIds.RetainFocusOnError );
                }
            }
        }

        /// <summary>
        /// Returns true if this property should be persisted.
        /// </summary>
        protected bool ShouldSerializeRetainFocusOnError()
        {
            return this.retainFocusOnError;
        }

        /// <summary>
        /// Resets the RetainFocusOnError to it's default value which is false.
        /// </summary>
        public void ResetRetainFocusOnError()
        {
            this.RetainFocusOnError = false;
        }
        #endregion //RetainFocusOnError Stuff

        #region UltraValidator Stuff

        /// <summary>
        /// Returns the UltraValidator instance for this ValidationSettings object.
        /// </summary>
        /// <remarks>
        /// <seealso cref="ValidationSettings.UltraValidator"/>
        /// </remarks>
        [Browsable( false )]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public UltraValidator UltraValidator
        {
            get
            {
                return this.ultraValidator;
            }
        }
        #endregion //UltraValidator Stuff

        #region Control Stuff

        /// <summary>
        /// Returns the control for these settings.
        /// </summary>
        /// <remarks>
        /// <seealso cref="ValidationSettings.UltraValidator"/>
        /// <seealso cref="ValidationSettings.ValidationPropertyName"/>
        /// <seealso cref="Infragistics.Win.Misc.UltraValidator.GetValidationSettings(Control, bool)"/>
        /// </remarks>
        [Browsable( false )]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public Control Control
        {
            get
            {
                return this.control;
            }
        }

        /// <summary>
        /// Returns the editor for this <see cref="ValidationSettings.Control"/>.
        /// </summary>
        /// <remarks>
        /// <seealso cref="ValidationSettings.UltraValidator"/>
        /// <seealso cref="ValidationSettings.ValidationPropertyName"/>
        /// <seealso cref="Infragistics.Win.Misc.UltraValidator.GetValidationSettings(Control, bool)"/>
        /// </remarks>
        [Browsable( false )]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public EmbeddableEditorBase Editor
        {
            get
            {
                IProvidesEmbeddableEditor ipee = this.control as IProvidesEmbeddableEditor;

                if ( null == ipee )
                    return null;

                return ipee.Editor;
            }
        }    
        #endregion //Control Stuff

        #region ValidationPropertyName Stuff

        /// <summary>
        /// Gets or a name of the property of the control to use when validating the control.
        /// </summary>
        /// <value>
        /// A string that represents the property name or null.
        /// </value>
        /// <remarks>
        /// <p class="body">
        /// This property should be set to null when validating a non specific visual control like a TextBox, 
        /// ListBox, MaskedEdit, or an <see cref="UltraTextEditor"/>. By default, the Text property is automatically bound for these 
        /// controls, so as a rule the ValidationPropertyName should not be set for these controls. You may also specify an exact property Name 
        /// for UI controls that expose a knows publish and subscribe value paradigm such as <see cref="UltraOptionSet"/>, <see cref="UltraCheckEditor"/>, <see cref="UltraDateTimeEditor"/>, and <see cref="UltraComboEditor"/>
        /// to name a few. More specifically for numeric type editors this would be the <b>Value</b> property, for <see cref="UltraDateTimeEditor" /> it would be the <b>DateTime</b> property,
        /// and for <see cref="UltraOptionSet"/> <see cref="UltraCheckEditor"/> it would be the <b>CheckState</b> property.
        /// </p>
        /// <p class="body">
        /// Validating a control&apos;s value directly via one of it&apos;s properties is preferrable as it allows for the most accuracy db conversions and value checks.
        /// </p>
        /// <seealso cref="ValidationSettings.Condition"/>
        /// <seealso cref="EmptyValueCriteria"/>
        /// <seealso cref="DataType"/>
        /// <seealso cref="IsRequired"/>
        /// <seealso cref="ValidationSettings.NotificationSettings"/>
        /// <seealso cref="ValidationSettings.ValidationTrigger"/>
        /// <seealso cref="ValidationSettings.RetainFocusOnError"/>
        /// </remarks>
        [LocalizedDescription("ValidationSettings_P_ValidationPropertyName")]
        [LocalizedCategory("LC_ValidatorValidationCriteria")]
        [Editor(typeof(PropertyNameUITypeEditor), typeof(UITypeEditor))]
        public string ValidationPropertyName
        {
            get
            {
                if ( this.validationPropertyName != null )
                    return this.validationPropertyName;

                return string.Empty;
            }

            set
            {
                if ( value != this.validationPropertyName )
                {
                    this.validationPropertyName = value;
                    this.NotifyPropChange( ValidatorPropertyIds.ValidationPropertyName );
                }
            }
        }

        /// <summary>
        /// Returns true if this property should be persisted.
        /// </summary>
        protected bool ShouldSerializeValidationPropertyName()
        {
            return !string.IsNullOrEmpty( this.validationPropertyName );
        }

        /// <summary>
        /// Resets the ValidationPropertyName to it's default value which is null.
        /// </summary>
        public void ResetValidationPropertyName()
        {
            this.ValidationPropertyName = string.Empty;
        }

        /// <summary>
        /// Returns the ValidationPropertyName; if the <see cref="ValidationSettings.ValidationPropertyName">ValidationPropertyName</see> is not set it will return the name of the Default Validation property on the control(Text).
        /// </summary>
        /// <remarks>
        /// <seealso cref="ValidationSettings.ValidationPropertyName"/>
        /// </remarks>
        [Browsable( false )]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public string ValidationPropertyNameResolved
        {
            get
            {
                string ret = this.ValidationPropertyName;
                
                if (string.IsNullOrEmpty(ret))
                {
                    ret = defaultValidationPropertyNameActual;
                }
                return ret;
            }
        }
        #endregion ValidationPropertyName Stuff

        #region ValidationGroup Stuff

        /// <summary>
        /// Gets or sets a group name of the validation settings that this control, <see cref="ValidationSettings.Control">ValidationSettings.Control</see>, belongs to.
        /// </summary>
        /// <remarks>
        /// <p class="body">
        /// Setting this property allows you to have different controls on the same form validated against different validation criteria. 
        /// It also makes sure that if a control belongs to a <see cref="ValidationGroup"/>, all other controls in that group are updated at 
        /// the same time. The <see cref="UltraValidator"/> always tries to determine the proper <see cref="ValidationGroup">ValidationGroup</see> settings to use based upon the 
        /// which <see cref="ValidationGroup"/> this control belongs to. If it can't find a <see cref="ValidationGroup"/> or belongs to an empty group then the default 
        /// Validation Settings for the <see cref="UltraValidator"/> instance are used. 
        /// </p>
        /// <seealso cref="ValidationSettings.ValidationGroup"/>
        /// <seealso cref="ValidationSettings.Condition"/>
        /// <seealso cref="EmptyValueCriteria"/>
        /// <seealso cref="DataType"/>
        /// <seealso cref="IsRequired"/>
        /// <seealso cref="ValidationSettings.NotificationSettings"/>
        /// <seealso cref="ValidationSettings.ValidationTrigger"/>
        /// <seealso cref="ValidationSettings.RetainFocusOnError"/>
        /// <seealso cref="ValidationSettings.UltraValidator"/>
        /// </remarks>
        [LocalizedDescription("ValidationSettings_P_ValidationGroup")]
        [LocalizedCategory("LC_Misc")]
        [Editor( typeof( ValidationGroup.ValidationGroupUITypeEditor ), typeof( UITypeEditor ) )]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public ValidationGroup ValidationGroup
        {
            get
            {
                if ( null != this.validationGroup )
                    return this.validationGroup;

                // The validationGroup member will only be resolved to a SubObject in its getter.
                if ( !string.IsNullOrEmpty( this.validationGroupKey ) )
                {
                    UltraValidator ultraValidator = this.UltraValidator;
                    ValidationGroup resolvedGroup = ValidationSettings.ValidationGroupFromKey( this.validationGroupKey, ultraValidator );

                    if ( null != resolvedGroup )
                    {
                        // Set the validation group in a way that won't dirty the UI
                        this.SetValidationGroup( resolvedGroup );

                        // Clear out the string now that we've resolved the actual subobject
                        this.validationGroupKey = null;
                    }
                }

                return this.validationGroup;
            }

            set
            {
                if ( this.validationGroup == value )
                    return;

                // If this.ValidationGroup is set via the designer and this ValidationSettings
                // belongs to an UltraValidator whic hasn't been setup with any ValidationSettings
                // yet, then setting it to a ValidationGroup which is part of the above UltraValidator
                // will cause an exception. That is because the above UltraValidator (since it isn't 
                // yet setup and doesn't have a chance to track this ValidationSettings) doesn't have 
                // the ValidationGroup we are trying to set on the ValidationSettings. So before that
                // we'd set the key which would allow us to later resolve the actual sub object later when
                // the UltraValidator is setted up and this is now possible for us to get it from the validator.
                this.validationGroupKey = null;
                if ( null != value )
                {
                    UltraValidator ultraValidator = this.UltraValidator;
                    if ( null != ultraValidator && ultraValidator.IsDesignMode )
                        this.validationGroupKey = value.Key;
                }

                // Now it is guarenteed that we can retreive the ValidationGroup
                if ( null != value )
                {
                    if ( null == this.ultraValidator || !this.ultraValidator.ValidationGroups.Contains( value ) )
                        throw new Exception( SR.GetString( "ValidationSettings_Exception_ValidationGroup" ) );
                }

                this.SetValidationGroup( value );

                this.NotifyPropChange( ValidatorPropertyIds.ValidationGroup );
            }
        }

        /// <summary>
        /// Returns true if this property should be persisted.
        /// </summary>
        protected bool ShouldSerializeValidationGroup()
        {
            return null != this.ValidationGroup;
        }

        /// <summary>
        /// Resets the ValidationGroup to it's default value which is null.
        /// </summary>
        public void ResetValidationGroup()
        {
            this.ValidationGroup = null;
            
            this.ValidationGroupKey = null;
        }

        private static ValidationGroup ValidationGroupFromKey( string key, UltraValidator ultraValidator )
        {
            ValidationGroupsCollection groups = null != ultraValidator ? ultraValidator.ValidationGroups : null;
            if ( null == groups || ! groups.Exists( key ) )
                return null;

            return groups[key];
        }

        /// <summary>
        /// Gets / sets the validation group key.
        /// </summary>
        [EditorBrowsable( EditorBrowsableState.Never )]
        [Browsable( false )]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
        public string ValidationGroupKey
        {
            get
            {
                // The validationGroupKey member will be updated when the validationGroup is set.
                if ( string.IsNullOrEmpty( this.validationGroupKey ) && null != this.validationGroup )
                    this.validationGroupKey = this.validationGroup.Key;

                return this.validationGroupKey;
            }
            set 
            { 
                this.validationGroupKey = value; 
            }
        }

        [Browsable( false )]
        [EditorBrowsable( EditorBrowsableState.Never )]
        protected bool ShouldSerializeValidationGroupKey()
        {
            return
                ! string.IsNullOrEmpty( this.validationGroupKey ) ||
                this.ShouldSerializeValidationGroup();
        }

        private void SetValidationGroup( ValidationGroup group )
        {
            ValidationGroup oldGroup = this.validationGroup;
            this.validationGroup = group;

            // Changing the validation group of this ValidationSettings has caused the 
            // control list of the old validation group to have changed
            if ( null != oldGroup )
                oldGroup.DirtyControlListVersion();

            if ( null != this.validationGroup )
                this.validationGroup.DirtyControlListVersion();
        }
        #endregion ValidationGroup Stuff

        #region ValidationTrigger
        /// <summary>
        /// Gets or sets the type of event(s) that will cause the control to be validated.
        /// </summary>
        /// <value>
        /// Indicates the type of event(s) that will cause the controls to be validated.
        /// </value>
        /// <remarks>
        /// <seealso cref="ValidationSettings.UltraValidator"/>
        /// <seealso cref="UltraValidator.ValidationTrigger"/>
        /// </remarks>
        [LocalizedDescription("UltraValidator_P_ValidationTrigger")]
        [LocalizedCategory("LC_Behavior")]
        public ValidationTrigger ValidationTrigger
        {
            get 
            {
                return this.validationTrigger; 
            }

            set 
            {
                if ( this.validationTrigger != value )
                {
                    this.validationTrigger = value;
                    NotifyPropChange(ValidatorPropertyIds.ValidationTrigger);
                }
            }
        }

        /// <summary>
        /// Returns true if this property should be persisted.
        /// </summary>
        protected bool ShouldSerializeValidationTrigger()
        {
            return this.validationTrigger != ValidationTrigger.Default;
        }

        /// <summary>
        /// Resets the property to it's default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetValidationTrigger()
        {
            this.ValidationTrigger = ValidationTrigger.Default;
        }

        /// <summary>
        /// Returns the resolved <see cref="Infragistics.Win.Misc.ValidationTrigger"/> value. This is the same as
        /// <see cref="ValidationTrigger"/> with the exception that if <see cref="ValidationTrigger"/> is set
        /// to <see cref="Infragistics.Win.Misc.ValidationTrigger.Default">ValidationTrigger.Default</see> then
        /// the value is obtained from the <see cref="UltraValidator"/> and is never set to
        /// <see cref="Infragistics.Win.Misc.ValidationTrigger.Default">ValidationTrigger.Default</see>.
        /// </summary>
        [Browsable( false )]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public ValidationTrigger ValidationTriggerResolved
        {
            get 
            {
                if ( this.validationTrigger != ValidationTrigger.Default )
                    return this.validationTrigger;

                UltraValidator validator = this.UltraValidator;

                if ( null == validator )
                    return ValidationTrigger.OnValidating;

                return validator.ValidationTriggerResolved;
            }
        }

        internal bool Focused
        {
            get
            {
                Control control = this.Control;
                EmbeddableEditorBase editor = null == control ? this.Editor : null;

                return null != control 
                        ? control.Focused 
                        : null != editor 
                          ? editor.Focused 
                          : false;
            }
        }

        internal ValidationStatus LastValidationStatusControl
        {
            get
            {
                return this.lastValidationStatusControl;
            }
            set
            {
                if ( value != this.lastValidationStatusControl )
                {
                    this.lastValidationStatusControl = value;

                    this.RefreshErrorAppearance( true );
                }
            }
        }

        internal ValidationStatus LastValidationStatusEditor
        {
            get
            {
                return this.lastValidationStatusEditor;
            }
            set
            {
                // Do not refresh the error appearance if the editor status is set. Otherwise, the control appearance will get reset before it has a chance to properly merge with the edtor appearance.
                // this.LastValidationStatusControl will take care of refreshing the error appearance
                //
                this.lastValidationStatusEditor = value; 
            }
        }
        #endregion ValidationTrigger

        #endregion //Properties

        #region Methods

        #region OnSubObjectPropChanged
        /// <summary>
        /// Called when a prop on a subobject changes.
        /// </summary>
        /// <param name="propChange">Provides information about the change.</param>
        protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
        {
            this.NotifyPropChange( ValidatorPropertyIds.ValidationSettings, propChange );
        }
        #endregion //OnSubObjectPropChanged

        #region OnDispose
        /// <summary>
        /// Called when it is time to let go of all held resources.
        /// </summary>
        protected override void OnDispose()
        {
            if ( null != this.errorImageToolTipInfo )
            {
                this.errorImageToolTipInfo.Dispose();
                this.errorImageToolTipInfo = null;
            }

            if ( null != this.errorImageControl )
            {
                this.HideErrorImage();
                this.errorImageControl.Dispose();
                this.errorImageControl = null;
            }

            if ( null != this.notificationSettings )
            {
                this.notificationSettings.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
                this.notificationSettings.Dispose();
                this.notificationSettings = null;
            }

            if ( null != this.errorAppearanceHolder && this.errorAppearanceEventsHooked )
            {
                this.errorAppearanceEventsHooked = false;
                this.errorAppearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
                this.errorAppearanceHolder = null;
            }

            base.OnDispose();
        }
        #endregion //OnDispose

        #region ShouldSerialize
        /// <summary>
        /// Returns true if the object has any property values that differ from their default value.
        /// </summary>
        /// <returns>True if serializable.</returns>
        public bool ShouldSerialize()
        {
            return 
                ShouldSerializeCondition() ||
                ShouldSerializeDataType() ||                
                ShouldSerializeEnabled() ||
                ShouldSerializeEmptyValueCriteria() ||
                ShouldSerializeErrorAppearance() ||
                ShouldSerializeIsRequired() ||
                ShouldSerializeMergeErrorAppearanceCriteria() ||
                ShouldSerializeNotificationSettings() ||
                ShouldSerializeRetainFocusOnError() ||
                ShouldSerializeValidationTrigger() ||
                ShouldSerializeValidationGroup() ||
                ShouldSerializeValidationPropertyName();
        }
        #endregion //ShouldSerialize

        #region Reset
        /// <summary>
        /// Resets all properties to their default value.
        /// </summary>
        public void Reset()
        {
            this.ResetCondition();
            this.ResetDataType();
            this.ResetEnabled();
            this.ResetEmptyValueCriteria();
            this.ResetErrorAppearance();
            this.ResetIsRequired();
            this.ResetMergeErrorAppearanceCriteria();
            this.ResetNotificationSettings();
            this.ResetRetainFocusOnError();
            this.ResetValidationTrigger();
            this.ResetValidationGroup();
            this.ResetValidationPropertyName();
        }
        #endregion //Reset

        #region GetControlPropertyValue
        internal object GetControlPropertyValue()
        {
            Control control = this.Control;

            if ( null == control )
                return null;

            if ( control is IProvidesEmbeddableEditor && string.IsNullOrEmpty( this.validationPropertyName ) )
            {
                object ownerValue;
                bool gotOwnerValue = UltraWinValidator.ValidatorUtilities.GetOwnerValue( control, out ownerValue );

                if ( gotOwnerValue )
                    return ownerValue;
            }

            // Return the Validate value
            PropertyDescriptor propDesc = TypeDescriptor.GetProperties( control )[ this.ValidationPropertyNameResolved ];

            return propDesc.GetValue( control );
        }
        #endregion //GetControlPropertyValue

        #region Error Image Related Methods

        internal void HideErrorImage()
        {
            this.ShowErrorImage( null, null, null, false );
        }

        internal bool ShowErrorImage( string caption, string text, Image image )
        {
            return this.ShowErrorImage( caption, text, image, true );
        }

        private bool ShowErrorImage( string caption, string text, Image image, bool show )
        {
            Control c = this.Control;

            if ( null == c )
                return false;

            if ( false == show )
            {
                if ( null == this.errorImageControl )
                    return true;

                this.errorImageControl.HideErrorImage();
                return true;
            }

            UltraValidator validator = this.UltraValidator;

            if ( null == validator )
                return false;

            Control parent = null;

            try
            {
                parent = c.Parent;	//it's possible that the control can belong to a form that has been closed, which will cause an error here.
            }
            catch 
            {
            }

            if ( null == parent )
                return false;

            Size size = validator.ErrorImageSizeResolved;
            Color color = validator.ErrorImageTransparentColor;

            if ( null == this.errorImageControl )
                this.errorImageControl = ErrorImageControl.CreateInstance( this.Control, this.UltraValidator );

            this.errorImageControl.SetImage( image, size, color );

            PictureBoxSizeMode sizeMode = UltraWinValidator.ValidatorUtilities.GetSizeMode( size, image );

            this.errorImageControl.Size = size;
            this.errorImageControl.SizeMode = sizeMode;

            UltraToolTipInfo ttInfo = this.SetErrorImageToolTipInfo( caption, text );
            validator.ToolTipManager.SetUltraToolTip( this.errorImageControl, ttInfo );

            Rectangle c1Bounds = c.Bounds;
            Point bestPt = UltraWinValidator.ValidatorUtilities.GetErrorImageBounds( validator, c1Bounds );

            this.errorImageControl.Location = bestPt;
            this.errorImageControl.ShowErrorImage();
            return true;
        }


        private UltraToolTipInfo SetErrorImageToolTipInfo( string caption, string text )
        {
            if ( null == this.errorImageToolTipInfo )
            {
                this.errorImageToolTipInfo = new Infragistics.Win.UltraWinToolTip.UltraToolTipInfo();
            }

            this.errorImageToolTipInfo.ToolTipText = text;
            this.errorImageToolTipInfo.ToolTipTitle = caption;
            return this.errorImageToolTipInfo;
        }

        internal bool RefreshErrorImage()
        {
            if ( !this.IsErrorImageVisible )
                return true;

            if ( null == this.errorImageToolTipInfo )
                return false;

            string caption = this.errorImageToolTipInfo.ToolTipTitle;
            string text = this.errorImageToolTipInfo.ToolTipText;
            Image image = this.errorImageControl.Image;

            this.HideErrorImage();
            this.ShowErrorImage( caption, text, image );

            return true;
        }

        internal bool IsErrorImageVisible
        {
            get     
            {
                if ( null == this.errorImageControl )
                    return false;

                Control parent = null;

                try
                {
                    parent = this.errorImageControl.Parent;
                }
                catch 
                {
                }

                return null != parent;
            }
        }

        internal void SetErrorImageVisibility( bool value )
        {
            if ( this.errorImageControl != null )
                this.errorImageControl.SetErrorImageVisibility( value );
        }

        internal void ToggleErrorImageVisibility()
        {
            if ( this.errorImageControl != null )
                this.errorImageControl.ToggleErrorImageVisibility();
        }
        #endregion //Error Image Related Methods

        #region Error Appearance Stuff

        internal void RefreshErrorAppearance( bool invalidate )
        {
            this.RefreshErrorAppearance( invalidate, true );
        }

        internal void RefreshErrorAppearance( bool invalidate, bool checkErrorAppearance )
        {
            IUltraControlElement ultraControlElement = this.control as IUltraControlElement;
            ControlUIElementBase mainUIElement = null != ultraControlElement ? ultraControlElement.MainUIElement : null;

            EmbeddableUIElementBase embeddableElement =
                null != mainUIElement
                ? mainUIElement.GetDescendant( typeof( EmbeddableUIElementBase ) ) as EmbeddableUIElementBase
                : null;

            this.RefreshErrorAppearance( embeddableElement, invalidate, checkErrorAppearance );
        }

        internal void RefreshErrorAppearance( EmbeddableUIElementBase embeddableElement, bool invalidate )
        {
            this.RefreshErrorAppearance( embeddableElement, invalidate, true );
        }

        internal void RefreshErrorAppearance( EmbeddableUIElementBase embeddableElement, bool invalidate, bool checkErrorAppearance )
        {
            if ( null != embeddableElement && null != this.ultraValidator )
            {
                bool resolvedHasErrorAppearance = this.HasErrorAppearance || this.ultraValidator.HasErrorAppearance;

                if ( !checkErrorAppearance || resolvedHasErrorAppearance )
                {
                    UIElement parent = embeddableElement.Parent;

                    // Dirty the parent element so the error related data (error status, error image visibility) 
                    // is refreshed to the appearance.
                    parent.DirtyChildElements( invalidate );
                }
            }
        }
        #endregion //Error Appearance Stuff

        #region ToString
        ///<summary>
        /// Returns a string that represents the current object.
        ///</summary>
        ///<returns>A string that represents the current object.</returns>
        public override string ToString()
        {
            if ( !this.ShouldSerialize() )
                return string.Empty;

            bool enabled = this.Enabled;
            if ( !enabled )
                return SR.GetString( "ValidationSettings_ToString_Enabled", enabled );

            bool required = this.IsRequired;
            if ( required )
                return SR.GetString( "ValidationSettings_ToString_IsRequired", required );

            ICondition condition = this.Condition;
            if ( null != condition )
                return condition.GetType().Name;

            return string.Empty;
        }
        #endregion //ToString

        #endregion //Methods

        #region ISerializable Members

        [SecurityPermission( SecurityAction.Demand, Flags = SecurityPermissionFlag.SerializationFormatter )]
        void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
        {
            if ( this.ShouldSerializeCondition() )
                Utils.SerializeProperty( info, "Condition", this.Condition );

            if ( this.ShouldSerializeDataType() )
                Utils.SerializeProperty( info, "DataType", this.dataType );

            if ( this.ShouldSerializeEnabled() )
                Utils.SerializeProperty( info, "Enabled", this.enabled );

            if ( this.ShouldSerializeEmptyValueCriteria() )
                Utils.SerializeProperty( info, "EmptyValueCriteria", this.emptyValueCriteria );

            if ( this.ShouldSerializeErrorAppearance() )
                Utils.SerializeProperty( info, "ErrorAppearance", this.errorAppearanceHolder );

            if ( this.ShouldSerializeIsRequired() )
                Utils.SerializeProperty( info, "IsRequired", this.isRequired );

            if ( this.ShouldSerializeNotificationSettings() )
                Utils.SerializeProperty( info, "NotificationSettings", this.notificationSettings );

            if ( this.ShouldSerializeRetainFocusOnError() )
                Utils.SerializeProperty( info, "RetainFocusOnError", this.retainFocusOnError );

            if ( this.ShouldSerializeValidationTrigger() )
                Utils.SerializeProperty( info, "ValidationTrigger", this.validationTrigger );

            if ( this.ShouldSerializeValidationGroup() )
                Utils.SerializeProperty( info, "ValidationGroupKey", this.ValidationGroup.Key );

            if ( this.ShouldSerializeValidationPropertyName() )
                Utils.SerializeProperty( info, "ValidationPropertyName", this.ValidationPropertyName );

            if ( this.ShouldSerializeTag() )
                Utils.SerializeProperty( info, "Tag", this.Tag );
        }

        /// <summary>
        /// Constructor used for deserialization.
        /// </summary>
        protected ValidationSettings(SerializationInfo info, StreamingContext context)
        {
            SerializationInfoEnumerator infoEnum = info.GetEnumerator();
            while(infoEnum.MoveNext())
            {
                SerializationEntry entry = infoEnum.Current;
                switch (entry.Name)
                {
                    case "Condition":
                        this.condition = (ICondition)Utils.DeserializeProperty(entry, typeof(ICondition), this.condition );
                        break;

                    case "DataType":
                        this.dataType = (System.Type)Utils.DeserializeProperty(entry, typeof(System.Type), this.dataType );
                        break;

                    case "Enabled":
                        this.enabled = (bool)Utils.DeserializeProperty(entry, typeof(bool), this.enabled );
                        break;

                    case "EmptyValueCriteria":
                        this.emptyValueCriteria = (EmptyValueCriteria)Utils.DeserializeProperty( entry, typeof( EmptyValueCriteria ), this.emptyValueCriteria );
                        break;

                    case "ErrorAppearance":
                        this.errorAppearanceHolder = (AppearanceHolder)Utils.DeserializeProperty( entry, typeof( AppearanceHolder ), this.errorAppearanceHolder );
                        break;

                    case "IsRequired":
                        this.isRequired = (bool)Utils.DeserializeProperty(entry, typeof(bool), this.isRequired );
                        break;

                    case "NotificationSettings":
                        this.notificationSettings = (NotificationSettings)Utils.DeserializeProperty( entry, typeof( NotificationSettings ), this.notificationSettings );
                        break;

                    case "RetainFocusOnError": 
                        this.retainFocusOnError = (bool)Utils.DeserializeProperty( entry, typeof( bool ), this.retainFocusOnError );
                        break;

                    case "ValidationTrigger":
                        this.validationTrigger = (ValidationTrigger)Utils.DeserializeProperty(entry, typeof(ValidationTrigger), this.validationTrigger );
                        break;

                    case "ValidationGroupKey":
                        this.validationGroupKey = (string)Utils.DeserializeProperty( entry, typeof( string ), this.validationGroupKey ); 
                        break;

                    case "ValidationPropertyName":
                        this.validationPropertyName = (string)Utils.DeserializeProperty(entry, typeof(string), this.validationPropertyName );
                        break;

                    case "Tag":
                        this.tagValue = Utils.DeserializeProperty(entry, typeof(object), this.tagValue );
                        break;
               }
            }
        }
        #endregion

        #region ValidationSettingsTypeConverter
        /// <summary>
        /// Default TypeConveter for the ValidationSettings.
        /// </summary>
        public sealed class ValidationSettingsTypeConverter : ExpandableObjectConverter
        {
            /// <summary>
            /// OnCanConvertTo - returns true.
            /// </summary>
            /// <param name="context"></param>
            /// <param name="destinationType"></param>
            /// <returns></returns>
            public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
            {
                if (destinationType == typeof(InstanceDescriptor))
                    return true;

                return base.CanConvertTo(context, destinationType);
            }

            /// <summary>
            /// OnConvertTo
            /// </summary>
            /// <param name="context"></param>
            /// <param name="culture"></param>
            /// <param name="value"></param>
            /// <param name="destinationType"></param>
            /// <returns></returns>
            public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
            {
                if (destinationType == null)
                    throw new ArgumentNullException(SR.GetString("LE_V2_Exception_13"));

                if (destinationType == typeof(InstanceDescriptor) && value is ValidationSettings)
                {
                    ValidationSettings validationSettings = value as ValidationSettings;
                    Type type = value.GetType();
                    // If we need to create the object, we need to pass in the owner validator and Control properties.
                    ConstructorInfo constructor = type.GetConstructor( new Type[] { typeof( UltraValidator ), typeof( Control ) } );
                    if (constructor != null)
                    {
                        return new InstanceDescriptor(constructor, new object[] { validationSettings.UltraValidator, validationSettings.Control }, false);
                    }
                }

                return base.ConvertTo(context, culture, value, destinationType);
            }
        }
        #endregion // ValidationSettingsTypeConverter
    }
}
