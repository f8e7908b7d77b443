namespace Infragistics.Win.UltraWinEditors
{
    #region Using directives
    using System;
    using System.Windows.Forms;
    using Infragistics.Win;
    using System.ComponentModel;
    using Infragistics.Win.UltraWinMaskedEdit;
    using System.Drawing;
    #endregion // Using directives
    #region DefaultEditorOwner Class

	///<summary>
	/// Provides basic implementation of the <see cref="EmbeddableEditorOwnerBase"/> in case consumer does not want to implement one of their own.
	///</summary>
	///<remarks>
	/// <para class="body"><seealso cref="DefaultEditorOwnerSettings"/>For more information about the properties exposed on this class for initializing the editor see the <see cref="DefaultEditorOwnerSettings"/> class which is available through the <see cref="Settings"/> property of this object.</para>
	///</remarks>
	/// <seealso cref="EditorWithText.Owner"/>
	/// <seealso cref="DefaultEditorOwner.Settings"/>
	/// <seealso cref="DefaultEditorOwnerSettings"/>
	/// <seealso cref="EditorWithMask"/>
	/// <seealso cref="EditorWithCombo"/>
    public class DefaultEditorOwner : EmbeddableEditorOwnerBase
    {
        #region Member Variables

        private DefaultEditorOwnerSettings settings;


        #endregion // Member Variables

        #region Constructors
        
        /// <summary>
		/// Creates an instance of DefaultEditorOwner with the specified <see cref="DefaultEditorOwnerSettings"/>.
        /// </summary>
        /// <param name="settings">Instance of DefaultEditorOwnerSettings class.</param>
        public DefaultEditorOwner(DefaultEditorOwnerSettings settings)        
        {
            this.settings = settings;
        }

        /// <summary>
        /// Creates an instance of DefaultEditorOwner.
        /// </summary>
        /// <remarks>NOTE: If this constructor is used 
        /// the "Settings" property should be initialized to an object of the DefaultEditorOwnerSettings class. 
        /// </remarks>
        public DefaultEditorOwner()
		{            
		}

        #endregion // Constructors

        #region Properties
        /// <summary>
        /// Gets or sets settings of this DefaultEditorOwner instance.
        /// </summary>
        public DefaultEditorOwnerSettings Settings
        {
            get { return this.settings; }
            set { this.settings = value; }
        }

        #endregion // Properties

        #region Overrides
		
        #region DesignMode

        /// <summary>
        /// Indicates whether the owner is currently in design mode.
        /// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override bool DesignMode
        {
            get { return false; }
        }

        #endregion // DesignMode

        #region GetValue/GetEditor/GetDataType

        /// <summary>
		/// Returns the value to be displayed by the editor.
        /// </summary>
        /// <param name="ownerContext">Context of the owner from where the request is initiated.</param>
        /// <returns>Returns null.</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
		public override object GetValue(object ownerContext)
        {
            return null;
        }

        /// <summary>
		/// Returns the instance of the editor owned by this instance.
        /// </summary>
        /// <param name="ownerContext">Context of the owner from where the request is initiated.</param>
        /// <returns>Returns null.</returns>
		public override EmbeddableEditorBase GetEditor(object ownerContext)
        {
            return null;
        }

        /// <summary>
		/// Returns the data type of the value which will be displayed by the editor.
        /// </summary>
        /// <param name="ownerContext">Context of the owner from where the request is initiated.</param>
        /// <returns>
		/// If the <see cref="Settings"/> property is not null and <see cref="DefaultEditorOwnerSettings.DataType"/> property is also not null,
		/// the value of that property is returned. Otherwise the implementation on the base class is queried which returns a data type of <see cref="System.String"/>
        /// </returns>
        public override Type GetDataType(object ownerContext)
        {
            if (this.settings != null && this.settings.DataType != null)
                return this.settings.DataType;

            return base.GetDataType(ownerContext);
        }

        #endregion // GetValue/GetEditor/GetDataType

        #region GetEditorElement

        /// <summary>
        /// Returns null and the functionality is not supported.
        /// </summary>
        /// <param name="ownerContext">Context of the owner from where the request is initiated.</param>
        /// <returns>Returns null.</returns>
		public override EmbeddableUIElementBase GetEditorElement(object ownerContext)
        {
            return null;
        }

        #endregion // GetEditorElement

        #region GetValueList

        /// <summary>
        /// Returns the instance of the IValueList object which will associated with the DropDown of type DropDownList.
        /// </summary>
        /// <param name="ownerContext">Context of the owner from where the request is initiated.</param>
        /// <returns><see cref="Settings"/>.<see cref="DefaultEditorOwnerSettings.ValueList"/>, or null if there are no settings.</returns>        
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override IValueList GetValueList(object ownerContext)
        {
            if (this.settings != null)
                return this.settings.ValueList;

            return null;
        }

        #endregion // GetValueList

        #region GetFormatInfo

        /// <summary>
        /// Returns the format and format provider for the editor.
        /// </summary>
        /// <param name="ownerContext">Context of the owner from where the request is initiated.</param>
        /// <param name="format">An out parameter for the format.</param>
        /// <param name="provider">An out parameter for the format provider.</param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override void GetFormatInfo(object ownerContext, out string format, out IFormatProvider provider)
        {
            if (this.settings != null)
            {
                format = this.settings.Format;
                provider = this.settings.FormatProvider;
                return;
            }
            format = null;
            provider = null;
        }

        #endregion // GetFormatInfo

        #region GetMaskInfo

        /// <summary>
        /// Return the mask information for the editor.
        /// </summary>
        /// <param name="ownerContext">Context of the owner initiating the request.</param>
        /// <param name="mask">An out parameter for the mask string.</param>
        /// <param name="dataMode">An out parameter for the data <see cref="MaskMode"/>.</param>
        /// <param name="displayMode">An out parameter for the display <see cref="MaskMode"/>.</param>
        /// <param name="clipMode">An out parameter for the clip <see cref="MaskMode"/>.</param>
        /// <returns>Returns true if the mask string is not null, otherwise false.</returns>        
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override bool GetMaskInfo(object ownerContext, out string mask, out MaskMode dataMode, out MaskMode displayMode, out MaskMode clipMode)
        {
            if (this.settings != null && this.settings.MaskInput != null)
            {
                mask = this.settings.MaskInput;
                dataMode = this.settings.MaskDataMode;
                displayMode = this.settings.MaskDisplayMode;
                clipMode = this.settings.MaskClipMode;
                return true;
            }
            else
            {
                mask = null;
                dataMode = MaskMode.Raw;
                displayMode = MaskMode.Raw;
                clipMode = MaskMode.Raw;
                return false;
            }
        }

        #endregion // GetMaskInfo

        #region GetMaxLength

        /// <summary>
        /// Returns the value of the <see cref="Settings"/>.<see cref="DefaultEditorOwnerSettings.MaxLength"/>.
        /// </summary>
        /// <param name="ownerContext">Context of the owner initiating the request.</param>
        /// <param name="maxLength">An out parameter for the maximum length for the text which can be entered in the editor.</param>
        /// <returns>Returns true if the DefaultEditorOwnerSettings.MaxLength property is > 0.</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override bool GetMaxLength(object ownerContext, out int maxLength)
        {
            if (this.settings != null && this.settings.MaxLength > 0)
            {
                maxLength = this.settings.MaxLength;
                return true;
            }
            else
            {
                maxLength = 0;
                return false;
            }
        }

        #endregion // GetMaxLength

        #region GetMaxValue

        /// <summary>
        /// Returns the maximum value that a particular DateTime/Numeric field can have.
        /// </summary>
        /// <param name="ownerContext">Context of the owner initiating the request.</param>
        /// <returns>The Maximum value is returned in the form of type object</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override object GetMaxValue(object ownerContext)
        {
            if (this.settings != null)
                return this.settings.MaxValue;

            return null;
        }

        #endregion // GetMaxValue

        #region GetMinValue

        /// <summary>
        /// Returns the minimum value that a particular DateTime/Numeric field can have.
        /// </summary>
        /// <param name="ownerContext">Context of the owner initiating the request.</param>
        /// <returns>The Minimum value is returned in the form of type object</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override object GetMinValue(object ownerContext)
        {
            if (this.settings != null)
                return this.settings.MinValue;

            return null;
        }

        #endregion // GetMinValue

        #region GetButtonStyle

        /// <summary>
        /// Returns the value of the <see cref="Settings"/>.<see cref="DefaultEditorOwnerSettings.ButtonStyle"/>.
        /// </summary>
        /// <param name="ownerContext">Context of the owner initiating the request.</param>
        /// <param name="buttonStyle">An out parameter for the button style.</param>
        /// <returns>Returns true if the <see cref="DefaultEditorOwnerSettings.ButtonStyle"/> is not <see cref="UIElementButtonStyle.Default">UIElementButtonStyle.Default</see>, otherwise false.</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override bool GetButtonStyle(object ownerContext, out UIElementButtonStyle buttonStyle)
        {
            if (this.settings != null && this.settings.ButtonStyle != UIElementButtonStyle.Default)
            {
                buttonStyle = this.settings.ButtonStyle;
                return true;
            }
            else
            {
                buttonStyle = UIElementButtonStyle.Default;
                return false;
            }
        }

        #endregion // GetButtonStyle

        #region GetImageTransparentColor

        /// <summary>
        /// Returns the transparent color used by an image editor.
        /// </summary>
        /// <param name="ownerContext">Context of the owner initiating the request.</param>
        /// <returns>The transparent color is returned in the form of type Color</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override Color GetImageTransparentColor(object ownerContext)
        {
            if ( this.settings != null && this.settings.ImageTransparentColor != Color.Empty  )
            {
                return this.settings.ImageTransparentColor;
            }

            return Color.Transparent;
        }

        #endregion // GetImageTransparentColor

        #region GetTextBoxScrollbars

        /// <summary>
        /// Returns the ScrollBars property that decides which Scrollbars are shown on an underlying Textbox.
        /// </summary>
        /// <param name="ownerContext">Context of the owner initiating the request.</param>
        /// <returns>The scrollbars property which decides the behavior of the scrollbars is returned in the form of type ScrollBars</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override ScrollBars GetTextBoxScrollBars(object ownerContext)
        {
            if (this.settings != null)
                return this.settings.TextBoxScrollbars;

            return ScrollBars.None;
        }
        #endregion // GetTextBoxScrollbars

        #region GetConstraints

        /// <summary>
        /// Returns a ValueConstraint containing the set of constraints that the editor must adhere to before exiting the edit mode.
        /// </summary>
        ///<param name="ownerContext">Context of the owner initiating the request.</param>
        public override ValueConstraint GetConstraints(object ownerContext)
        {
            // create a new constraint
            //
            ValueConstraint constraint = new ValueConstraint();

            // if the settings object has a constraint, start with it
            //
            if ( this.settings != null && this.settings.HasValueConstraint )
                constraint.Merge(this.settings.ValueConstraint);

            // if there is a base constraint
            //
            ValueConstraint baseConstraint = base.GetConstraints(ownerContext);

            // if so, merge it
            //
            if (baseConstraint != null)
                constraint.Merge(baseConstraint);

            return constraint;
        }

        #endregion GetConstraints

        #endregion // Overrides        
    }
    #endregion // DefaultEditorOwner Class

    #region DefaultEditorOwnerSettings Class

	///<summary>
	/// A simple container that exposes various properties that can be set to provide the initial settings for an editor through a <see cref="DefaultEditorOwner"/>.
	///</summary>
	/// <seealso cref="DefaultEditorOwner"/>
    public class DefaultEditorOwnerSettings
    {
        #region Member Variables

        private IValueList valueList;
        private string format;
        private IFormatProvider formatProvider;
        private string maskInput;
        private MaskMode dataMode;
        private MaskMode displayMode;
        private MaskMode clipMode;
        private int maxLength;
        private object maxValue;
        private object minValue;
        private UIElementButtonStyle buttonStyle;
        private Color imageTransparentColor = Color.Empty; // for image editor
        private ScrollBars textboxScrollBars;
        private Type dataType;
        private ValueConstraint valueConstraint;

        #endregion // Member Variables

        #region Constructors

        /// <summary>
        /// Creates an instance of the DefaultEditorOwnerSettings class.
        /// </summary>
        public DefaultEditorOwnerSettings()
        {
        }

        #endregion // Constructors

        #region Properties

        /// <summary>
        /// Gets or sets a reference to <see cref="IValueList"/> interface that is used by the DropDownList editor.
        /// </summary>
        public IValueList ValueList
        {
            get { return this.valueList; }
            set { this.valueList = value; }
        }

        /// <summary>
        /// Gets or sets a format used to format the value displayed by the editor.
        /// </summary>
        public string Format
        {
            get { return this.format; }
            set { this.format = value; }
        }

        /// <summary>
        /// Gets or sets a format provider used to format the value displayed by the editor.
        /// </summary>
        public IFormatProvider FormatProvider
        {
            get { return this.formatProvider; }
            set { this.formatProvider = value; }
        }

        /// <summary>
        /// Gets or sets mask string.
        /// </summary>
        public string MaskInput
        {
            get { return this.maskInput; }
            set { this.maskInput = value; }
        }

        /// <summary>
        /// Gets or sets data mode used by the editor.
        /// </summary>
        public MaskMode MaskDataMode
        {
            get { return this.dataMode; }
            set
            {
                if (!Enum.IsDefined(typeof(MaskMode), value))
                {
                    throw new InvalidEnumArgumentException("value", (int)value, typeof(MaskMode));
                }

                this.dataMode = value;
            }
        }

        /// <summary>
        /// Gets or sets display mode used by the editor.
        /// </summary>
        public MaskMode MaskDisplayMode
        {
            get { return this.displayMode; }
            set
            {
                if (!Enum.IsDefined(typeof(MaskMode), value))
                {
                    throw new InvalidEnumArgumentException("value", (int)value, typeof(MaskMode));
                }

                this.displayMode = value;
            }
        }

        /// <summary>
        /// Gets or sets clip mode used by the editor.
        /// </summary>
        public MaskMode MaskClipMode
        {
            get { return this.clipMode; }
            set
            {
                if (!Enum.IsDefined(typeof(MaskMode), value))
                {
                    throw new InvalidEnumArgumentException("value", (int)value, typeof(MaskMode));
                }

                this.clipMode = value;
            }
        }

        /// <summary>
        /// Gets or sets the maximum length of the text which can be entered in the editor.
        /// </summary>
        public int MaxLength
        {
            get { return this.maxLength; }
            set { this.maxLength = value; }
        }

        /// <summary>
        /// Gets or sets the maximum value for numeric/datetime style editors.
        /// </summary>
        public object MaxValue
        {
            get { return this.maxValue; }
            set { this.maxValue = value; }
        }

        /// <summary>
        /// Gets or sets the minimum value for numeric/datetime style editors.
        /// </summary>
        public object MinValue
        {
            get { return this.minValue; }
            set { this.minValue = value; }
        }

        /// <summary>
        /// Gets or sets button style for editors with multi-spin buttons.
        /// </summary>
        public UIElementButtonStyle ButtonStyle
        {
            get { return this.buttonStyle; }
            set
            {
                if (!Enum.IsDefined(typeof(UIElementButtonStyle), value))
                {
                    throw new InvalidEnumArgumentException("value", (int)value, typeof(UIElementButtonStyle));
                }

                this.buttonStyle = value;
            }
        }

        /// <summary>
		/// Gets or sets the transparent color for the image used by an image editor. 
        /// </summary>
        public Color ImageTransparentColor
        {
            get { return this.imageTransparentColor; }
            set { this.imageTransparentColor = value; }
        }

        /// <summary>
		/// Gets or sets the ScrollBars property that decides which Scrollbars are shown on an underlying Textbox.
        /// </summary>
        public ScrollBars TextBoxScrollbars
        {
            get { return this.textboxScrollBars; }
            set
            {
                if (!Enum.IsDefined(typeof(ScrollBars), value))
                {
                    throw new InvalidEnumArgumentException("value", (int)value, typeof(ScrollBars));
                }

                this.textboxScrollBars = value;
            }
        }

        /// <summary>
        /// Gets or sets the data type of the underlying data value for the editor.
        /// </summary>
        public Type DataType
        {
            get { return this.dataType; }
            set { this.dataType = value; }
        }

        /// <summary>
		/// Gets or sets set of constraints that the editor must adhere to before exiting the edit mode.
        /// </summary>
        public ValueConstraint ValueConstraint
        {
            get
            {
                if (null == this.valueConstraint)
                    this.valueConstraint = new ValueConstraint();

                return this.valueConstraint;
            }

            set { this.valueConstraint = value; }
        }

        /// <summary>
        /// Returns true if the ValueConstraint property has been set. 
        /// </summary>
        public bool HasValueConstraint
        {
            get { return null != this.valueConstraint; }
        } 
        #endregion // Properties
    }
    #endregion // DefaultEditorOwnerSettings Class
}
