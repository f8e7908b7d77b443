using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinEditors
{
	#region UltraNumericEditor Class


	/// <summary>
	/// UltraNumericEditor Component: This class is used to display an embeddable numeric editor.
	/// The editor contains a TextBox with numeric features.
	/// </summary>
	[Designer( "Infragistics.Win.UltraWinEditors.UltraNumericEditorDesigner, Pelvalio.Win.v10.2.Design, Version=10.2.20102.2117, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof( System.ComponentModel.Design.IDesigner ) )]
	[LicenseProvider( typeof( UltraLicenseProvider ) )]
    [ ToolboxBitmap( typeof( UltraTextEditor ), "ToolboxBitmaps.CLR2.UltraNumericEditor.bmp" )]
	[UltraLicense( "UltraNumericEditor" )]
    [DefaultProperty( "Value" )]
    [DefaultEvent( "ValueChanged" )]
	[LocalizedDescription("LD_UltraNumericEditor")]
    [DefaultBindingProperty( "Value" )]
    [ToolboxItem(true)]
	public class UltraNumericEditor : UltraNumericEditorBase, IUltraLicensedComponent, IEditType
	{
		private const NumericType defaultNumericType = NumericType.Integer;
		private const int defaultMinValue = Int32.MinValue;
		private const int defaultMaxValue = Int32.MaxValue;
		private const int defaultValue = 0;
		private const bool defaultNullable = false;
		
		private UltraLicense license;
		private NumericType numericType = defaultNumericType;
		private bool nullable = defaultNullable;
		protected object controlMinValue = defaultMinValue;  
		protected object controlMaxValue = defaultMaxValue;
		private string nullText = string.Empty;

		/// <summary>
		/// The constructor
		/// </summary>
		public UltraNumericEditor() : base()
		{  
			try
			{
				this.license = LicenseManager.Validate(typeof(UltraNumericEditor), this) as UltraLicense;
			}
            catch(System.IO.FileNotFoundException e)
            {
                GC.KeepAlive( e );
            }
        }
		
		/// <summary>
		/// The numeric type for the editor.
		/// </summary>
		[RefreshProperties( System.ComponentModel.RefreshProperties.All )]
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_UltraNumericEditor_P_NumericType")]
		public NumericType NumericType
		{
			get 
			{
				return this.numericType;
			}
			set 
			{
                if (this.numericType != value)
			    {
				    if (!this.IsInitializing && this.MaskInput != null && this.MaskInput.Length > 0)
				    {
					    System.Type type = typeof(int);
					    if (value == NumericType.Double)
						    type = typeof(double);
					    else if (value == NumericType.Float)
						    type = typeof(decimal);

					    if (!Infragistics.Win.EditorWithMask.IsMaskValidForDataType(type, this.MaskInput, this.FormatProvider as CultureInfo))
						    throw new ArgumentException(SR.GetString("LER_UltraNumericEditor_NumericType_Exception"));
				    }
				    this.numericType = value;
					// We need to dirty the EditorWithMaskEmbeddableUIElement and not just this element
					// so that clients embedding this control get updated properly
					this.mainElement.DirtyChildElements();
                    this.NotifyPropChange( PropertyID.NumericType );
			    }
			}
		}

		/// <summary>
		/// The MaskInput property sets/gets the mask used for formatting
		/// numeric datatypes.
		/// </summary>
        /// <remarks>Note that the mask for an UltraNumericEditor must be of a numeric type in order to be valid.</remarks>
        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_UltraNumericEditorBase_P_MaskInput")]
        [TypeConverter(typeof(MaskTypeConverter))]
        [Editor(typeof(MaskUITypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public override string MaskInput
        {
            get
            {
                return base.MaskInput;
            }
            set
            {
                if (value == null || value.Length == 0)
                {
                    this.ResetMaskInput();
                    return;
                }

                if (!this.IsInitializing)
                {
                    System.Type type = typeof(int);
                    if (this.NumericType == NumericType.Double)
                        type = typeof(double);
                    else if (this.NumericType == NumericType.Float)
                        type = typeof(decimal);

                    if (!Infragistics.Win.EditorWithMask.IsMaskValidForDataType(type, value, this.FormatProvider as CultureInfo))
                        throw new ArgumentException(SR.GetString("LER_UltraNumericEditor_MaskInput_Exception"));
                }
                base.MaskInput = value;
            }
        }


		/// <summary>
		/// Gets/sets the value in the editor part of the control
		/// Uses the mask (MaskInput, Format etc) to format the value before display
		/// </summary>
		[LocalizedCategory("LC_Data")]
		[LocalizedDescription("LD_UltraNumericEditor_P_Value")]
		[Bindable(BindableSupport.Yes)]
		[TypeConverter(typeof(StringConverter))]
		public object Value
		{ 
			get
			{
                if (!this.EditorWithMask.IsInEditMode && this.editorValue != null)
                {
                    try
                    {
                        if ((this.NumericType == NumericType.Double) && (this.editorValue.GetType() != typeof(double)))
                            return Convert.ToDouble(this.editorValue);
                        else if ((this.NumericType == NumericType.Integer) && (this.editorValue.GetType() != typeof(int)))
                            return Convert.ToInt32(this.editorValue);
                        else if ((this.NumericType == NumericType.Float) && (this.editorValue.GetType() != typeof(decimal)))
                            return Convert.ToDecimal(this.editorValue);
                    }
                    catch { }
                }
				return this.editorValue;
			}

			set
			{
				if (this.Editor.IsInEditMode)
				{
					if (!this.isProcessingEditorValueChanged)
						this.Editor.Value = value;
					this.editorValue = value;
					return;
				}

                if ((null == value)  && (null != this.editorValue) || (null != value) && !value.Equals(this.editorValue))
				{
					if ( value is string )
					{
						if ( (string)value == string.Empty && this.Nullable )
							value = null;
						else
						{
							object numeric;
							if ( ! this.ConvertStringToNumericValue( (string)value, out numeric) )
								throw new InvalidCastException( SR.GetString("LER_Exception_1", value.GetType().ToString( ) ));
							value = numeric;
						}
					}

					if ( !this.IsValueWithinMinMaxRange( value ) )
						throw new System.Exception(SR.GetString("LE_V2_Exception_4"));
                    
					this.editorValue = value;
					this.selectAllInGotFocus = true;
					if(!this.Editor.IsInEditMode)
					{
						this.FireValueChanged(new EventArgs());
					}
					else if (!this.isProcessingEditorValueChanged)
					{
						this.Editor.Value = this.editorValue;
					}
					// Need to make sure the editor is synchronized with the value (and NullText) state.
					if (this.UIElement != null)
					{
						this.UIElement.DirtyChildElements( true );
						this.UIElement.VerifyChildElements( true );
					}

                    // Notify at the end to ensure the new value has been set before notification
					this.NotifyPropChange( PropertyID.Value );
				}
			}
		}


		/// <summary>
		/// MinValue for the data type
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_UltraNumericEditor_P_MinValue")]
		[TypeConverter(typeof(StringConverter))]
		public object MinValue
		{
			get
			{
				return this.controlMinValue;
			}

			set
			{
				{
					if ( value != this.controlMinValue )
					{
						if ( value is string )
						{
							object numeric;
							if ( ! this.ConvertStringToNumericValue( (string)value, out numeric) )
								throw new InvalidCastException( SR.GetString("LER_Exception_2", value.GetType().ToString( ) ));
							value = numeric;
						}

						this.controlMinValue = value;

						this.NotifyPropChange( PropertyID.MinValue );
					}
					this.isMinValueExplicitlySet = true;
				}
			}
		}


		/// <summary>
		/// MaxValue for the data type
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_UltraNumericEditor_P_MaxValue")]
		[TypeConverter(typeof(StringConverter))]
		public object MaxValue
		{
			get
			{
				return this.controlMaxValue;  
			}

			set
			{
				if ( value != this.controlMaxValue )
				{
					if ( value is string )
					{
						object numeric;
						if ( ! this.ConvertStringToNumericValue( (string)value, out numeric) )
							throw new InvalidCastException( SR.GetString("LER_Exception_3", value.GetType().ToString( ) ));
						value = numeric;
					}

					this.controlMaxValue = value;

					this.NotifyPropChange( PropertyID.MaxValue );
				}
			}
		}


		/// <summary>
		/// Specifies whether editor can have null values.
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_UltraNumericEditor_P_Nullable")]
		[RefreshProperties(System.ComponentModel.RefreshProperties.Repaint)]
		public bool Nullable
		{
			get
			{
				return this.nullable;
			}
			set
			{
				if ( value != this.nullable )
				{
					this.nullable = value;
					if ( ! this.nullable )
					{
						if ( this.editorValue == null || this.editorValue == DBNull.Value)
						{
							// Respect the min/max value constraints
							if (this.IsValueWithinMinMaxRange(0))
								this.Value = 0;
							else
								this.Value = this.MinValue;
						}
					}

					this.mainElement.DirtyChildElements( true );
					this.NotifyPropChange( PropertyID.Nullable );
				}
			}
		}


		/// <summary>
		/// If Nullable is true then this text is displayed when the value of the 
		/// control is null.
		/// </summary>
		[ LocalizedCategory("LC_Appearance") ]
        [LocalizedDescription("LD_UltraNumericEditor_P_NullText")]
		public string NullText
		{
			get
			{
				return this.nullText;
			}
			set
			{
				if ( value != this.nullText )
				{
					this.nullText = value;
                    this.NotifyPropChange (PropertyID.NullText);
				}
			}
		}


        /// <summary>
        /// Gets/sets the <see cref="UltraMaskedEditSpinConstraint.SpinIncrement"/> object that's constraining how the value is incremented/decremented.
        /// </summary>
		[TypeConverter( typeof(StringConverter) )]
		[LocalizedCategory( "LC_Behavior" )]
		[LocalizedDescription("LD_UltraNumericEditor_P_SpinIncrement")]
        [DefaultValue(null)]
		public object SpinIncrement
		{
			get
			{
				return this.GetEditor( ).SpinIncrement;
			}
			set
			{
				EditorWithMask editor = this.GetEditor( );

				if ( value != editor.SpinIncrement )
				{
					if ( value is string )
					{
						if ( (string)value == string.Empty )
							value = null;
						else
						{
							object numeric;
							if ( ! this.ConvertStringToNumericValue( (string)value, out numeric) )
								throw new InvalidCastException( SR.GetString("LER_Exception_4", value.GetType().ToString( ) ));
							value = numeric;
						}
					}

					editor.SpinIncrement = value;

					if ( this.HasExternalEditor )
						this.EditorCopy.SpinIncrement = value;

					this.NotifyPropChange( Infragistics.Win.UltraWinMaskedEdit.PropertyIds.SpinIncrement );
				}
			}
		}

		#region Reset and ShouldSerialize Methods

		#region ResetNumericType
        
		/// <summary>
		/// Resets the numeric type to default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetNumericType( )
		{
			this.numericType = defaultNumericType;
			// We need to dirty the EditorWithMaskEmbeddableUIElement and not just this element
			// so that clients embedding this control get updated properly
			this.mainElement.DirtyChildElements();
		}
		
		#endregion // ResetNumericType

		#region ResetValue
        
		/// <summary>
		/// Resets the value to default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetValue( )
		{
			// Instead of setting the value on the editor, which requires the
			// editor to be in edit mode, just change the editorValue to 0
			this.editorValue = defaultValue;
			this.mainElement.DirtyChildElements();
		}
		
		#endregion // ResetValue

		#region ResetMinValue

		/// <summary>
		/// Resets the MinValue to default.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetMinValue( )
		{
			this.controlMinValue = defaultMinValue;
			this.mainElement.DirtyChildElements();
			this.isMinValueExplicitlySet = false;
		}
		#endregion // ResetMinValue

		#region ResetMaxValue
        
		/// <summary>
		/// Resets the MaxValue to default.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetMaxValue( )
		{
   			this.controlMaxValue = defaultMaxValue;
			this.mainElement.DirtyChildElements();
		}
		
		#endregion  // ResetMaxValue

		#region ResetNullable
        
		/// <summary>
		/// Resets the Nullable to default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetNullable( )
		{
			this.nullable = defaultNullable;
			this.mainElement.DirtyChildElements();
		}
		
		#endregion // ResetNullable

		#region ResetNullText
        
		/// <summary>
		/// Resets the NullText to default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetNullText( )
		{
			this.nullText = string.Empty;
			this.mainElement.DirtyChildElements();
		}
		
		#endregion // ResetNullText

		#region ShouldSerializeNumericType
        
		/// <summary>
		/// Returns true if the numeric type is not default value.
		/// </summary>
		protected bool ShouldSerializeNumericType()
		{
			return (this.numericType != defaultNumericType );
		}
		
		#endregion // ShouldSerializeNumericType

		#region ShouldSerializeValue
        
		/// <summary>
		/// Returns true if value is not default value.
		/// </summary>
		protected bool ShouldSerializeValue( )
		{
			if (this.editorValue == null || this.editorValue == DBNull.Value)
				return true;

			int intValue = ( this.NumericType == NumericType.Integer ) ? Convert.ToInt32( this.editorValue, this.FormatProvider ) : 0;
			
			if ( this.NumericType == NumericType.Integer )
				return (intValue != defaultValue );
			else if ( this.NumericType == NumericType.Double )
			{
				double dblValue		= Convert.ToDouble( this.editorValue, this.FormatProvider );
				double dblDefault	= Convert.ToDouble( defaultValue, this.FormatProvider );
				return ( dblValue != dblDefault );
			}
			else if ( this.NumericType == NumericType.Float )
			{
				decimal decValue	= Convert.ToDecimal( this.editorValue, this.FormatProvider );
				decimal decDefault	= Convert.ToDecimal( defaultValue, this.FormatProvider );
				return ( decValue != decDefault );
			}
			
			return true;
		}
		
		#endregion

		#region ShouldSerializeMinValue
        
		/// <summary>
		/// Returns true if MinValue is not default value.
		/// </summary>
		protected bool ShouldSerializeMinValue( )
		{
			int intValue = ( this.NumericType == NumericType.Integer ) ? Convert.ToInt32( this.controlMinValue, this.FormatProvider ) : 0;
			
			if ( this.NumericType == NumericType.Integer )
				return (intValue != defaultMinValue );
			else if ( this.NumericType == NumericType.Double )
			{
				int intDefault		= Convert.ToInt32( defaultMinValue, this.FormatProvider ); //Int32.MinValue
				return (Convert.ToDouble( this.controlMinValue, this.FormatProvider ) != intDefault );
			}
			else if ( this.NumericType == NumericType.Float )
			{
				decimal decDefault		= Convert.ToDecimal( defaultMinValue, this.FormatProvider ); //Int32.MinValue
				decimal decCurrent	= Convert.ToDecimal( this.controlMinValue, this.FormatProvider );
				return ( decDefault != decCurrent );
			}
			
			return true;
		}
		
		#endregion ShouldSerializeMinValue

		#region ShouldSerializeMaxValue
        
		/// <summary>
		/// Returns true if MaxValue is not default value.
		/// </summary>
		protected bool ShouldSerializeMaxValue( )
		{
			int intValue = ( this.NumericType == NumericType.Integer ) ? Convert.ToInt32( this.controlMaxValue, this.FormatProvider ) : 0;
			
			if ( this.NumericType == NumericType.Integer )
				return (intValue != defaultMaxValue );
			else if ( this.NumericType == NumericType.Double )
			{
				int intDefault		= Convert.ToInt32( defaultMaxValue, this.FormatProvider ); //Int32.MaxValue
				return (Convert.ToDouble( this.controlMaxValue, this.FormatProvider ) != intDefault );
			}
			else if ( this.NumericType == NumericType.Float )
			{
				decimal decDefault		= Convert.ToDecimal( defaultMaxValue, this.FormatProvider ); //Int32.MaxValue
				decimal decCurrent	= Convert.ToDecimal( this.controlMaxValue, this.FormatProvider );
				return ( decDefault != decCurrent );
			}
			
			return true;
		}

		#endregion ShouldSerializeMaxValue

		#region ShouldSerializeNullable
        
		/// <summary>
		/// Returns true if Nullable is not default value.
		/// </summary>
		protected bool ShouldSerializeNullable( )
		{
			return this.nullable != defaultNullable;
		}

		#endregion // ShouldSerializeNullable

		#region ShouldSerializeNullText
        
		/// <summary>
		/// Returns true if NullText is not default value.
		/// </summary>
		protected bool ShouldSerializeNullText( )
		{
			return this.nullText != string.Empty;
		}

		#endregion // ShouldSerializeNullText

		#endregion // Reset and ShouldSerialize Methods


		#region ConvertStringToNumericValue

		/// <summary>
		/// Tries to convert the string given to an integer, double or a decimal value.
		/// </summary>
		/// <param name="stringVal"></param>
		/// <param name="objectValue"></param>
		/// <returns></returns>
		protected internal override bool ConvertStringToNumericValue( string stringVal, out object objectValue )
		{     
			// Try to parse the string with the format provider and if there
			// is none use the default culture based format provider.
			//

			if ( this.NumericType == NumericType.Float )
			{
				if ( null != this.FormatProvider )
					objectValue = decimal.Parse( stringVal, this.FormatProvider );
				else
					objectValue = decimal.Parse( stringVal );
			}
			// we need to parse both ints and doubles as doubles to ensure that we don't
			// lose information given a format of, say, "0.00"
			else
			{
				if ( null != this.FormatProvider )
					objectValue = double.Parse( stringVal, this.FormatProvider );
				else
					objectValue = double.Parse( stringVal );
			}

			if ( null == objectValue ) return false;

			if ( this.NumericType == NumericType.Integer )
				objectValue = Convert.ChangeType( objectValue, typeof(int) );

			if ( null == objectValue ) return false;

			return true;
		}

		#endregion // ConvertStringToNumericValue
		
		#region IsValueWithinMinMaxRange

		
		/// <summary>
		/// Returns a boolean indicating whether the value is within MinValue and MaxValue range.
		/// </summary>
		/// <param name="val">value to check</param>
		/// <returns>A boolean indicating whether the value is within MinValue and MaxValue range.</returns>
		protected internal override bool IsValueWithinMinMaxRange( object val )
		{
			if ( val == null || val == DBNull.Value )
				return true;

			if( this.DataFilter != null && val.GetType() != typeof( int ) && val.GetType() != typeof(double) )
				return true;

			double minValue		= Convert.ToDouble(this.InternalMinValue, this.FormatProvider );
			double maxValue		= Convert.ToDouble(this.InternalMaxValue, this.FormatProvider );
			double currentVal	= Convert.ToDouble( val, this.FormatProvider );
			
			IComparable min		= minValue as IComparable;
			IComparable max		= maxValue as IComparable;
			IComparable current	= currentVal as IComparable;
			if( null == min && null == max ) return true;

			if ( current.CompareTo(min) >= 0 && current.CompareTo(max) <= 0 )
				return true;

			return false;
		}
		#endregion // IsValueWithinMinMaxRange
		
		#region Private Implementation

		#region CreateEmbeddableEditorOwner
		
		// Override to create subclass of EmbeddableEditorOwnerBase (NumericEditorOwner) that will
		// pass back the proper data type
		//
		/// <summary>
		/// Creates an instance of NumericEditorOwner
		/// </summary>
		protected internal override void CreateEmbeddableEditorOwner() 
		{
			this.embeddableOwner = new NumericEditorOwner( this );
		}

		#endregion CreateEmbeddableEditorOwner

		#region CompareValues

		/// <summary>
		/// Compares 2 objects and returns int result of comparison.
		/// </summary>
		/// <param name="arg1"></param>
		/// <param name="arg2"></param>
		/// <returns></returns>
		internal int CompareValues( object arg1, object arg2 )
		{
			System.IComparable minimum	= arg1 as IComparable;
			System.IComparable maximum	= arg2 as IComparable;
			if( null == minimum || null == maximum ) return 0;

			return minimum.CompareTo( maximum );
		}
		#endregion // CompareValues

		#endregion // Private Implementation

		#region Base Class Overrides

		#region Owner

		/// <summary>
		/// Protected override property for the Owner
		/// </summary>
		protected internal override NumericEditorOwnerBase Owner
		{
			get 
			{
				if ( null == this.embeddableOwner )
					this.embeddableOwner = new NumericEditorOwner( this );
				return this.embeddableOwner;
			}
		}

		#endregion Owner
		
		#region InternalValue

		/// <summary>
		/// Gets or sets the InternalValue
		/// <para>Note: This member exists shadow the editor object's Value member to help avoid AV's and object state conflicts when interacting with the editor object via the editor owner object</para>
		/// </summary>
		protected internal override object InternalValue
		{
			get
			{
				return this.Value;
			}
			set
			{
				this.Value = value;
			}
		}
		
		#endregion // InternalValue
		
		#region InternalMinValue

		/// <summary>
		/// InternalMinValue
		/// </summary>
		protected internal override object InternalMinValue
		{ 
			get
			{
				return this.MinValue;
			}
		}
		
		#endregion // InternalMinValue
		
		#region InternalMaxValue

		/// <summary>
		/// InternalMaxValue
		/// </summary>
		protected internal override object InternalMaxValue
		{
			get
			{
				return this.MaxValue;
			}
		}
		
		#endregion // InternalMaxValue

		#endregion // Base Class Overrides


		#region AboutBox

		/// <summary>
		/// AboutBox
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		[ DesignOnly( true ) ]
		[ Editor( typeof( AboutDialogEditor ), typeof( System.Drawing.Design.UITypeEditor ) ) ]
		[LocalizedCategory("LC_Design")]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		[LocalizedDescription("LD_UltraNumericEditor_P_About")]
		[ParenthesizePropertyName( true ) ]
		public object About
		{
            get{
                    return null;
            }

		}

		#endregion AboutBox


		#region IUltraLicensedComponent 

		UltraLicense IUltraLicensedComponent.License
		{
			get { return this.license; }
		}

		#endregion IUltraLicensedComponent 

        #region GetNullable

        /// <summary>
        /// Returns the bool value whether null value is allowed or not.
        /// </summary>
        /// <returns>The bool value whether null value is allowed or not</returns>
        protected internal override bool GetNullable()
        {
            return this.Nullable;
        }

        #endregion GetNullable

        #region GetNullText

        /// <summary>
        /// Returns the NullText.
        /// </summary>
        /// <returns>The NullText</returns>
        protected internal override string GetNullText()
        {
            return this.NullText;
        }

        #endregion GetNullText

        #region GetValue

        /// <summary>
        /// Returns the value of the editor.
        /// </summary>
        /// <returns>The editor value</returns>
        protected internal override object GetValue()
        {
            return this.Value;
        }

        #endregion GetValue

        #region IEditType Members

        Type IEditType.EditType
        {
            get
            {
                if (this.NumericType == NumericType.Double)
                    return typeof(double);
                else
                    return typeof(int);
            }
        }

        #endregion // IEditType Members

        #region CreateComponentRole

        /// <summary>
        /// Callback used to lazy create the <see cref="ComponentRole"/> for the control. This allows us to have a 
        /// customized component role by overriding this method or one of the sub methods it calls.
        /// </summary>
        /// <returns>The default ComponentRole.</returns>
        protected override ComponentRole CreateComponentRole()
        {
            return new WinEditorsControlRole( this, StyleUtils.ComponentType.UltraNumericEditor );
        }

        #endregion CreateComponentRole
    }
	
	#endregion // UltraNumericEditor Class

    #region NumericEditorOwner

    /// <summary>
    /// EmbeddableEditorOwnerBase derived class that was created because the
    /// UltraNumericEditor is a polymorphic control whose datatype can vary
    /// based on the NumericType property
    /// </summary>
    public class NumericEditorOwner : NumericEditorOwnerBase
    {
        #region Constructor

        /// <summary>
        /// Constructor (new overload)
        /// </summary>
        public NumericEditorOwner(UltraNumericEditor control)
            : base(control)
        {
            if (control == null)
                throw new ArgumentException(SR.GetString("LE_V2_Exception_3"));

            this.control = control;
        }

        #endregion // Constructor

        #region GetDataType

        /// <summary>
        /// Returns the DataType of the owner
        /// </summary>
        public override System.Type GetDataType(object ownerContext)
        {
            UltraNumericEditor urt = this.control as UltraNumericEditor;

            if (urt.NumericType == NumericType.Integer)
                return typeof(int);
            else if (urt.NumericType == NumericType.Double)
                return typeof(double);
            else if (urt.NumericType == NumericType.Float)
                return typeof(decimal);
            else
                // Defaults to returning integer if invalid type
                return typeof(int);
        }

        #endregion // GetDataType

        #region App Styling

        /// <summary>
        /// Returns the Editors Imagelist.
        /// </summary>
        /// <param name="ownerContext"></param>
        /// <returns></returns>
        public override ImageList GetImageList(object ownerContext)
        {
            return this.control.ImageList;
        }

        #endregion // App Styling

        #region IsNullable
        /// <summary>
        /// Returns a boolean indicating whether the Editor allows or requires <b>null</b> values.
        /// </summary>
        /// <param name="ownerContext">The context in which the property is being checked.</param>
        /// <returns><c>true</c> if the Editor allows or requires <b>null</b> values, otherwise <c>false</c>.</returns>
        /// <exception cref="System.ArgumentException">ownerContext is not a valid member of this EmbeddableEditorOwnerBase.OwnerContexts or the inheriting type of the Owner.<br/>
        /// </exception>
        public override bool IsNullable(object ownerContext)
        {
            UltraNumericEditor urt = this.control as UltraNumericEditor;
            if (urt == null)
                return base.IsNullable(ownerContext);

            return urt.Nullable;
        }

        #endregion // IsNullable

        #region GetNullText
        /// <summary>
        /// Returns the text to be displayed by the editor when in a null state.
        /// </summary>
        /// <param name="ownerContext">The context in which the property is being checked.</param>
        /// <param name="nullText">The text to be displayed by the editor when in a null state.</param>
        /// <returns><c>true</c> if the value of the nullText parameter is valid, otherwise <c>false</c>.</returns>
        /// <exception cref="System.ArgumentException">ownerContext is not a valid member of this EmbeddableEditorOwnerBase.OwnerContexts or the inheriting type of the Owner.<br/>
        /// </exception>
        public override bool GetNullText(object ownerContext, out string nullText)
        {
            UltraNumericEditor urt = this.control as UltraNumericEditor;
            if (urt == null)
                return base.GetNullText(ownerContext, out nullText);

            nullText = urt.NullText;
            return true;
        }
        #endregion // GetNullText
    }

    #endregion // NumericEditorOwner
}
namespace Infragistics.Win.UltraWinEditors
{
	#region UltraNumericEditorUIElement

	/// <summary>
	/// An element for the <see cref="Infragistics.Win.UltraWinEditors.UltraNumericEditor"/> 
	/// </summary>
	public class UltraNumericEditorUIElement : ControlUIElementBase
	{
		private bool mouseOver;

		#region Constructor

		/// <summary>
		/// Creates an instance of the element
		/// </summary>
		/// <param name="ultraNumericEditor">The control to which the element belongs</param>
		public UltraNumericEditorUIElement(UltraNumericEditorBase ultraNumericEditor)
			: base(ultraNumericEditor, ultraNumericEditor)
		{
		}
		#endregion // Constructor

		#region Base Overrides

		#region PositionChildElements

		/// <summary>
		/// Positions the child elements
		/// </summary>
		protected override void PositionChildElements()
		{
			UltraNumericEditorBase control = this.Control as UltraNumericEditorBase;

			// We need to reset the display style of the editor spin buttons
			// in case they're currently defaulted for the edit UIElement
			control.ResetEditorSpinButtonDisplayStyle();

			// Clear the child elements collection without
			// discarding them since they may be re-used.
			//
			// Keep a local variable to represent the child elements collection before we null it out.
			UIElementsCollection oldChildElements = this.childElementsCollection;
			if ( this.childElementsCollection != null )
				this.childElementsCollection = null;

			// Retrieve the existing element in case it was being used
			// for display in another editor (i.e. a cell editor) before
			EditorWithMaskEmbeddableUIElement embeddable = ExtractExistingElement(
				oldChildElements, typeof(EditorWithMaskEmbeddableUIElement), true) as EditorWithMaskEmbeddableUIElement;

			EditorWithMaskEmbeddableUIElement embeddableElement = control.Editor.GetEmbeddableElement(
				this, control.Owner, control, true, false, true, embeddable as EmbeddableUIElementBase) 
				as EditorWithMaskEmbeddableUIElement;

			embeddableElement.Rect = this.RectInsideBorders;
			this.ChildElements.Add(embeddableElement);
		}

		#endregion // PositionChildElements

		#region InitAppearance

		/// <summary>
		/// Initialize the element's appearance.
		/// </summary>
		/// <param name="appearance">AppearanceData structure (passed by reference)</param>
		/// <param name="requestedProps">Struct that specifies which property values we need (passed by reference)</param>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			UltraNumericEditorBase control = (UltraNumericEditorBase)this.Control;

			// Call Control's Appearance Resolver
			//
			control.ResolveAppearance(ref appearance, ref requestedProps);

			// set other appearance properties
			base.InitAppearance(ref appearance, ref requestedProps);
		}

		#endregion InitAppearance

		#region OnPreMouseDown

		/// <summary>
		/// Called when [pre mouse down].
		/// </summary>
		/// <param name="msgInfo">The MSG info.</param>
		/// <returns></returns>
		protected override bool OnPreMouseDown(ref Infragistics.Win.MouseMessageInfo msgInfo)
		{
			UltraNumericEditorBase control = (UltraNumericEditorBase)this.Control;

			EditorWithMaskEmbeddableUIElement embeddableEditorElement = this.GetDescendant(typeof(EditorWithMaskEmbeddableUIElement)) as EditorWithMaskEmbeddableUIElement;

			if (null != embeddableEditorElement &&
				!embeddableEditorElement.Editor.IsInEditMode)
			{
				embeddableEditorElement.Editor.EnterEditMode(embeddableEditorElement);
				embeddableEditorElement.Owner.OnEnterEditor(embeddableEditorElement.Editor);
			}

			// If we return true in this method, then we'd get a MouseDown event
			// but this ControlElement would never have the input focus.  
			return false;
		}

		#endregion OnPreMouseDown

		#region OnMouseEnter / OnMouseLeave

		/// <summary>
		/// Overridden. Called when the mouse is over the element.
		/// </summary>
		protected override void OnMouseEnter()
		{
			UltraNumericEditorBase control = (UltraNumericEditorBase)this.Control;

			// Flag as such...
			this.mouseOver = true;
			if (control.SpinButtonDisplayStyle == ButtonDisplayStyle.OnMouseEnter ||
				control.AlwaysInEditMode)
				this.DirtyChildElements();

			base.OnMouseEnter();
		}

		/// <summary>
		/// Overridden. Called when the mouse exits the element.
		/// </summary>
		protected override void OnMouseLeave()
		{
			UltraNumericEditorBase control = (UltraNumericEditorBase)this.Control;

			// Flag as such...
			this.mouseOver = false;
			if (control.SpinButtonDisplayStyle == ButtonDisplayStyle.OnMouseEnter ||
				control.AlwaysInEditMode)
				this.DirtyChildElements();

			base.OnMouseLeave();
		}

		#endregion OnMouseEnter / OnMouseLeave

		#region BorderStyle

		/// <summary>
		/// Returns the UIElementBorderStyle.Recessed style.
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get
			{
				return UIElementBorderStyle.Recessed;
			}
		}

		#endregion BorderStyle

		#region BorderSides

		/// <summary>
		/// Returns the Border3DSide.All to indicate that all sides should have a border.
		/// </summary>
		/// <value></value>
		public override Border3DSide BorderSides
		{
			get
			{
				return Border3DSide.All;
			}
		}

		#endregion BorderSides

		#region UIRole

		/// <summary>
		/// Returns the <see cref="Infragistics.Win.AppStyling.UIRole"/> which is used for resolving the appearance of the ui-element.
		/// </summary>
		public override UIRole UIRole
		{
			get
			{
				WinEditorsControlRole componentRole = this.GetComponentRole() as WinEditorsControlRole;

				if (componentRole != null)
				{
					return StyleUtils.GetRole(this.GetComponentRole(), StyleUtils.GetMainRole(componentRole.ComponentType));
				}

				return base.UIRole;
			}
		}

		#endregion UIRole

		#endregion Base Overrides		

		#region Methods

		#region IsMouseOverElement

		internal bool IsMouseOverElement
		{
			get
			{
				// Return true if currently not over, but if the EmbeddableElement is HotTracking
				//
				bool hotTrack = false;
				if (null != this.EmbeddableElement)
					hotTrack = this.EmbeddableElement.IsHotTracking;

				if (!this.mouseOver)
					return hotTrack;
				else
					return true;	// If currently mouse over, return true
			}
		}

		#endregion IsMouseOverElement

		#region EmbeddableElement

		internal EmbeddableUIElementBase EmbeddableElement
		{
			get
			{
				return this.GetDescendant(typeof(EmbeddableUIElementBase)) as EmbeddableUIElementBase;
			}
		}

		#endregion EmbeddableElement

		#endregion Methods

		#region Properties

		#region ResetDrawing

		// prevent "double" base color painting
		/// <summary>
		/// Draws nothing, so the back color is not painted twice.
		/// </summary>
		/// <param name="drawParams">The draw parameters.</param>
		protected override void DrawBackColor(ref UIElementDrawParams drawParams)
		{
		}

		#endregion

		#endregion // Properties
	}

	#endregion UltraNumericEditorUIElement
}
