using System;
using System.Data;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;

using Infragistics.Win;
using Infragistics.Win.UltraWinMaskedEdit;
using Infragistics.Win.AppStyling;

using Infragistics.Shared;


namespace Infragistics.Win.UltraWinEditors
{
	/// <summary>
	/// A Windows control that can display spin buttons and/or a drop-down button.
	/// </summary>
	[ToolboxItem(true)]
	[DefaultProperty("Value")]
	[DefaultEvent("ValueChanged")]
	[LocalizedDescription("LD_UltraCurrencyEditor")]
	[DefaultBindingProperty("Value")]
	[ToolboxBitmap(typeof(UltraTextEditor), "ToolboxBitmaps.CLR2.UltraCurrencyEditor.bmp")]
	[LicenseProvider(typeof(UltraLicenseProvider))]
	[Designer("Infragistics.Win.UltraWinEditors.UltraNumericEditorDesigner, Pelvalio.Win.v10.2.Design, Version=10.2.20102.2117, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(IDesigner))]
	// Class usage validation through the UltraLicenseAttribute class
	[UltraLicense("UltraCurrencyEditor")]
	public class UltraCurrencyEditor : UltraNumericEditorBase, IUltraLicensedComponent, IEditType 
	{
		#region Field Declarations

		// Keep the defined variant default type

		private static readonly decimal defaultMinValue       = Decimal.MinValue;
		private static readonly decimal defaultMaxValue       = Decimal.MaxValue;
		private static readonly decimal defaultValue          = 0;

        // Reference to the licensing object for this class
        private UltraLicense license = null;

		// Set the control value to the CLR default
		protected decimal   controlMinValue = defaultMinValue;
		protected decimal   controlMaxValue = defaultMaxValue;

		// Use a separate value for the ValueIsNull state
		private bool valueIsNull = false;

		#endregion

		#region Events

		#region EVENT_VALUEOBJECTCHANGED

		private static readonly object EVENT_VALUEOBJECTCHANGED = new object();

		/// <summary>
		/// Event occurs when editor's value changes.
		/// </summary>
		[LocalizedDescription("LD_UltraNumericEditorBase_E_ValueChanged")]
		public event EventHandler ValueObjectChanged
		{
			add
			{
				this.Events.AddHandler( UltraCurrencyEditor.EVENT_VALUEOBJECTCHANGED, value);
			}
			remove
			{
				this.Events.RemoveHandler( UltraCurrencyEditor.EVENT_VALUEOBJECTCHANGED, value);
			}
		}
		#endregion //EVENT_VALUEOBJECTCHANGED

		#endregion Events

		#region Constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="UltraCurrencyEditor"/> class.
		/// </summary>
		public UltraCurrencyEditor( ) : base( )
		{
            // Get a reference to the licensing object for this class
            try
            {
                this.license = LicenseManager.Validate(typeof(UltraCurrencyEditor), this) as Infragistics.Shared.UltraLicense;
            }
            catch (System.IO.FileNotFoundException)
            {
            }
        }

		#endregion Constructor

		#region Properties

		#region Public Properties

		#region Value

		/// <summary>
		/// Value underlying the control.
		/// </summary>
		[Bindable(true)]
		[LocalizedDescription("LD_UltraCurrencyEditor_P_Value")]
		[LocalizedCategory("LC_Data")]
		public decimal Value
		{
			get
			{
				// Use the GetDataFilteredDestinationValue method which calls the control's
				// InputDataType method.
				//
				object destVal = Editor.GetDataFilteredDestinationValue( 
					this.ValueObject, ConversionDirection.EditorToControl, this.EditorOwner, this );

				if ( null == destVal || DBNull.Value == destVal )
					return Decimal.Zero;
				else
					return Convert.ToDecimal( destVal, this.FormatProvider );
			}
			set
			{
				if ( !this.IsValueWithinMinMaxRange( value ) )
					throw new Exception( SR.GetString( "LE_V2_Exception_4" ) );

				// Use the GetDataFilteredDestinationValue method which calls the control's
				// InputDataType method.
				// 
				object destVal = Editor.GetDataFilteredDestinationValue( 
					value, ConversionDirection.ControlToEditor, this.EditorOwner, this );

				// While this value property is being set, any setting of the ValueObject property should not
				// be restrained by this value.
				bool oldValueIsNull = this.valueIsNull;
				this.valueIsNull = false;


				if ( this.Editor.IsInEditMode )
				{
					if ( ! this.isProcessingEditorValueChanged )
						ValueObject = destVal;
					else
						this.editorValue = destVal;
				}
				// Only set the ValueObject if Value has changed.
				else
				{					
					decimal d = System.Convert.ToDecimal( value, this.FormatProvider );
					if ( d != this.Value || oldValueIsNull != this.valueIsNull )
					{
                        if (!this.IsValueWithinMinMaxRange(d))
                            throw new Exception(SR.GetString("LE_V2_Exception_4"));

						// Set this before calling ValueObject so we avoid flickering
						selectAllInGotFocus = true;
						ValueObject = destVal;

						// If the editor is in edit mode and we are not processing the editor's
						// ValueChanged event then set the editor's value back to editorValue
						// in case the ValueObject's value was for some reason adjusted.
						// 
						if ( this.Editor.IsInEditMode && ! this.isProcessingEditorValueChanged )
							this.Editor.Value = this.editorValue;

						// Dirty the child elements and notify property change.
						// 
						if ( null != this.UIElement )
						{
							// We need to verify child elements after the dirty so the tooltip deals properly.
							//
							this.UIElement.DirtyChildElements(true);
							this.UIElement.VerifyChildElements( true );	
						}

						this.NotifyPropChange( PropertyID.Value );
					}
				}
			}
		}

		#endregion Value

		#region MinValue

		/// <summary>
		/// Minimum allowed value of the editor. Determines the bottom limit of the editor's allowable value range.
		/// </summary>
		/// <value>Value of type <b>Decimal</b>.</value>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_UltraCurrencyEditor_P_MinValue")]
		public decimal MinValue
		{
			get
			{
				return this.controlMinValue;
						
			}
			set
			{

				if ( value != this.controlMinValue )
				{
					this.controlMinValue = value;

					this.NotifyPropChange( PropertyID.MinValue );
				}
				
				// Remember that the MinValue property has been set so this value can be persisted.
				this.isMinValueExplicitlySet = true;
			
			
			}
			
		}

		#endregion MinValue

		#region MaxValue

		/// <summary>
		/// Maximum allowed value of the editor. Determines the upper limit of the editor's allowable value range.
		/// </summary>
		/// <value>Value of type <b>Decimal</b>.</value>
		[LocalizedDescription("LD_UltraCurrencyEditor_P_MaxValue")]
		[LocalizedCategory("LC_Behavior")]
		public decimal MaxValue
		{
			get
			{
				return this.controlMaxValue;
						
			}
			set
			{

				if ( value != this.controlMaxValue )
				{
					this.controlMaxValue = value;

					this.NotifyPropChange( PropertyID.MaxValue );
				}
			
			
			}
		}

		#endregion MaxValue
		
		#region ValueObject

		/// <summary>
		/// Underlying value object of the editor as <see cref="Object"/>.
		/// </summary>		
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[LocalizedCategory("LC_Data")]
		[LocalizedDescription("LD_UltraCurrencyEditor_P_ValueObject")]
		[Browsable( false )]
		[Bindable( true )]
		public  object ValueObject
		{
			get
			{
				if ( this.valueIsNull )
					return null;

				return this.editorValue;
			}
			set
			{
				object testValue = this.Editor.GetDataFilteredDestinationValue(	value,
																			ConversionDirection.EditorToControl, 
																			this.EditorOwner, this );

				// Need to see if value is compatible so we can do range checking.
				//
				if (testValue != null && testValue != DBNull.Value )
				{
					testValue = Convert.ToDecimal( testValue, this.FormatProvider );

					if ( Utilities.IsNumericType( testValue.GetType() ) )
					{
						if ( !this.IsValueWithinMinMaxRange( (decimal)testValue ) )
							throw new Exception(SR.GetString("LE_UltraCurrencyEditor_P_ValueObjectOutOfRange"));
					}
					else
						throw new Exception(SR.GetString("LER_UltraCurrencyEditor_Exception_ValueObject"));
				}
						
				testValue = this.Editor.GetDataFilteredDestinationValue(
																	testValue,
																	ConversionDirection.ControlToEditor, 
																	this.EditorOwner, this );

				// If the value passed in is null or DBNull then
				// set the control into a null state.
				//
				if (	value == null ||
						value == DBNull.Value )
				{
					if( ! this.valueIsNull )
					{
						this.valueIsNull = true;
						
						this.UIElement.DirtyChildElements( true );

						this.NotifyPropChange( PropertyID.ValueObject );
						this.editorValue = null;

						if ( this.Editor.IsInEditMode )
						{
							this.Editor.Value = null;
						}
						else
							this.FireValueChanged( new EventArgs() );
					}
				}
				else
				{				
					try	
					{					
						if (	value == null ||
								value == DBNull.Value )
						{
							this.valueIsNull = true;
						}
						else
						{
							object	oldValue	= this.editorValue;
							this.editorValue = value;

							this.valueIsNull = false;

							if ( this.Editor.IsInEditMode )
							{
								// Setting the editor's value makes it fire the value change
								// notification, so don't fire it here.
								//
								if ( ! this.isProcessingEditorValueChanged )
									this.Editor.Value = value;
							}
							else					
							{
								if ( !object.Equals( oldValue, value ) )
									this.FireValueChanged( EventArgs.Empty );
							}
						}
				
						this.NotifyPropChange( PropertyID.ValueObject );

					}
					catch
					{
						throw new Exception(SR.GetString("LER_UltraCurrencyEditor_Exception_ValueObject"));
					}
				
				}


			}
		}

		#endregion ValueObject

		#region SpinIncrement

		/// <summary>
		/// spin increment
		/// </summary>
		[LocalizedDescription("LD_UltraCurrencyEditor_P_SpinIncrement")]
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue( null )]
		public decimal? SpinIncrement
		{
			get
			{
				object val = this.GetEditor().SpinIncrement;
				return null != val ? (decimal?)Convert.ToDecimal( val ) : null;
			}
			set
			{
				EditorWithMask editor = this.GetEditor( );

				object oldValObj = editor.SpinIncrement;
				decimal? oldValue = null != oldValObj ? (decimal?)Convert.ToDecimal( oldValObj ) : null;
				if ( value != oldValue )
				{
					editor.SpinIncrement = value;
					if ( this.HasExternalEditor )
						this.EditorCopy.SpinIncrement = value;

					this.NotifyPropChange( Infragistics.Win.UltraWinMaskedEdit.PropertyIds.SpinIncrement );
				}
			}
		}

		#endregion SpinIncrement

		#endregion Public Properties

		#region Internal/Private Properties

		#region ControlEditor

		/// <summary>
		/// Get's the owner object for this control. 
		/// </summary>
		/// <remarks>
		/// <para class="body">Editors will query the owner object for contextual information such as 
		/// value, constraints, appearance and other relevant information that they may need.</para>
		/// </remarks>
		/// <seealso cref="EmbeddableTextEditor"/>
		/// <seealso cref="EditorButtonControlBase.EditorButtonOwnerInfo"/>
		protected internal override NumericEditorOwnerBase Owner
		{
			get
			{
				if ( null == this.embeddableOwner )
					this.embeddableOwner = new CurrencyEditorOwner( this );

				return this.embeddableOwner;
			}
		}
		#endregion //ControlEditor

		#region InternalValue
 
		/// <summary>
		/// Internal value of the control
		/// </summary>
		/// <remarks>
		/// <p class="body">Sets/gets underlying object instance corresponding to the value displayed by the editor.</p>
		/// </remarks>
		protected internal override object InternalValue
		{
			// Avoids the implicit typecasting of the derived classes and implements any
			// special processing that is required before the ValueObject is set.
			get
			{
				return this.ValueObject;
			}
			set
			{
				// If the supplied object is DBNull.Value then treat it
				// as a null.
				//
				value = this.Editor.GetDataFilteredDestinationValue( value, ConversionDirection.EditorToControl,
					this.EditorOwner, this );

				if ( value == null || value == DBNull.Value )
				{
					if ( !this.valueIsNull )
					{
						this.valueIsNull = true;
						return;
					}				
				}
				else
				{
						decimal newVal = Convert.ToDecimal( value, this.FormatProvider );

						// Range check using the control's min and max values.
						// 
						if ( newVal < this.controlMinValue )
						{
							if ( this.Value < this.controlMinValue )
								this.Value = this.controlMinValue;
						}
						else if ( newVal > this.controlMaxValue )
						{
							if ( this.Value > this.controlMaxValue )
								this.Value = this.controlMaxValue;
						}

						this.Value = newVal;
				}
			}
		}

		#endregion InternalValue

		#region MinValue
		
		/// <summary>
		/// Internal value of the minValue of the control.
		/// </summary>
		/// <remarks>
		/// <p class="body">Gets underlying object instance corresponding to minValue property of the editor.</p>
		/// </remarks>
		protected internal override object InternalMinValue
		{
			get
			{
				return this.MinValue;
			}
		}

		#endregion MinValue
		
		
		#region MaxValue
		
		/// <summary>
		/// Internal value of the maxValue of the control.
		/// </summary>
		/// <remarks>
		/// <p class="body">Gets underlying object instance corresponding to maxValue property of the editor.</p>
		/// </remarks>
		protected internal override object InternalMaxValue
		{
			get
			{
				return this.MaxValue;
			}
		}

		#endregion MaxValue


		#region DecimalValue

		internal decimal DecimalValue
		{
			get
			{
				return Convert.ToDecimal( this.editorValue, this.FormatProvider );
			}
		}

		#endregion DecimalValue

		#region Base Class Overrides

		#region OnValueChanged

		/// <summary>
		/// Explicitly called to trigger ValueChanged event.
		/// </summary>
		protected override void OnValueChanged( EventArgs args ) 
		{
			if ( this.Editor.IsValid && this.Editor.Value != null )
				this.valueIsNull = false;

			base.OnValueChanged( args );
		}
		#endregion OnValueChanged

		#region FireValueChanged

		/// <summary>
		/// Fires the ValueChanged and ValueObjectChanged events.
		/// </summary>
		/// <param name="e">EventArgs</param>
		protected internal override void FireValueChanged( EventArgs e )
		{			
			//  Call the base class implementation
			//
			base.FireValueChanged( e );

			EventHandler handler = (EventHandler)this.Events[ UltraCurrencyEditor.EVENT_VALUEOBJECTCHANGED ];
			if ( null != handler )
				handler( this, e );
		}
		#endregion FireValueChanged

		#endregion Base Class Overrides

		#endregion Internal/Private Properties

	

		#endregion Properties
	
		#region Methods

		#region Public Methods

		#region ResetValue 

		/// <summary>
		/// Resets the Value property to its default value
		/// </summary>
		/// <remarks>
		/// <p class="body">When the ResetValue method is invoked, the <b>Value</b> property is restored to its default value.</p>
		/// </remarks>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetValue()
		{ 
			// Don't call the property as it constrains the value to the min/max
			// range of the editor. The min/max range may not include the 0.
			//
			this.editorValue = defaultValue;
			this.mainElement.DirtyChildElements();
		}
		#endregion ResetValue

		#region ResetMinValue

		/// <summary>
		/// Resets the MinValue property to its default value.
		/// </summary>
		/// <remarks>
		/// <p class="body">When the ResetMinValue method is invoked, the <b>MinValue</b> property is restored to its default value.</p>
		/// </remarks>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetMinValue()
		{ 
			this.controlMinValue = defaultMinValue;

			// Explicitly dirty the main element.
			//
			this.mainElement.DirtyChildElements( );

			// Reset the flag to false
			this.isMinValueExplicitlySet = false;
		}
		#endregion ResetMinValue

		#region ResetMaxValue

		/// <summary>
		/// Resets the MaxValue property to its default value.
		/// </summary>
		/// <remarks>
		/// <p class="body">When the ResetMaxValue method is invoked, the <b>MaxValue</b> property is restored to its default value.</p>
		/// </remarks>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetMaxValue()
		{ 
			this.controlMaxValue = defaultMaxValue;
			
			// Explicitly dirty the main element.
			//
			this.mainElement.DirtyChildElements( );
		}
		#endregion ResetMaxValue

		#endregion Public Methods

		#region Internal/Private Methods

		#region ShouldSerializeValue

		// This is used by the property browser to check if the value should be serialized
		// and indicate the new value in bold
		
		/// <summary>
		/// Checks if the Value property should be serialized
		/// </summary>
		/// <remarks>
		/// <p class="body">The ShouldSerializeValue method is used by the property browser to determine whether to serialize the property and to indicate that the value of the property has changed (displayed in bold) when it is not to its default value. If this method returns <b>true</b> then the <b>Value</b> property will be persisted in the windows form designer..</p>
		/// </remarks>
		protected bool ShouldSerializeValue()
		{
			return this.DecimalValue != defaultValue;
		}
		#endregion ShouldSerializeValue

		#region ShouldSerializeMinValue

		// This is used by the property browser to check if the minValue should be serialized
		// and indicate the new value in bold
		/// <summary>
		/// Checks if the MinValue property should be serialized
		/// </summary>
		/// <remarks>
		/// <p class="body">The ShouldSerializeMinValue method is used by the property browser to determine whether to serialize the property and to indicate that the value of the property has changed (displayed in bold) when it is not to its default value. If this method returns <b>true</b> then the <b>MinValue</b> property will be persisted in the windows form designer.</p>
		/// </remarks>
		protected bool ShouldSerializeMinValue()
		{
			return this.controlMinValue != defaultMinValue;
		}
		#endregion ShouldSerializeMinValue

		#region ShouldSerializeMaxValue

		// This is used by the property browser to check if the maxValue should be serialized
		// and indicate the new value in bold
		/// <summary>
		/// Checks if the MaxValue property should be serialized.
		/// </summary>
		/// <remarks>
		/// <p class="body">The ShouldSerializeMaxValue method is used by the property browser to determine whether to serialize the property and to indicate that the value of the property has changed (displayed in bold) when it is not to its default value. If this method returns <b>true</b> then the <b>MaxValue</b> property will be persisted in the windows form designer.</p>
		/// </remarks>
		protected bool ShouldSerializeMaxValue()
		{
			return this.controlMaxValue != defaultMaxValue;
		}
		#endregion ShouldSerializeMaxValue

		#region CreateEmbeddableEditorOwner

		/// <summary>
		/// Creates the owner object that the embeddable editor uses.
		/// </summary>
		protected internal override void CreateEmbeddableEditorOwner( )
		{
			this.embeddableOwner = new CurrencyEditorOwner( this );
		}

		#endregion //CreateEmbeddableEditorOwner
		
		#region EVENTS

		#region OnEditorCreated

		/// <summary>
		/// Called after the editor has been instantiated.
		/// </summary>
		protected override void OnEditorCreated( EmbeddableEditorBase editor, bool controlEditor )
		{
			base.OnEditorCreated( editor, controlEditor );
		}

		#endregion //OnEditorCreated

		#endregion //EVENTS

		#endregion Internal/Private Methods

		#region Interface Implementation

		#region IUltraLicensedComponent

        /// <summary>
        /// Internal implementation of <see cref="IUltraLicensedComponent"/>
        /// </summary>
        Infragistics.Shared.UltraLicense Infragistics.Shared.IUltraLicensedComponent.License
        {
            get
            {
                return this.license;
            }
        }

		#endregion IUltraLicensedComponent

		#region About
		/// <summary>
		/// ApplicationDescription
		/// </summary>
		[Editor( typeof( AboutDialogEditor ), typeof( UITypeEditor ) )]
		[ParenthesizePropertyName( true )]
		[LocalizedCategory("LC_Design")]
		[LocalizedDescription("LD_UltraCurrencyEditor_P_About")]
		[DesignOnly(true)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public object About
		{
			get
			{
				return null;
			}
		}
		#endregion

		#region IEditType

		/// <summary>
		/// Event handler for the IEditType interface EditType Property. This can be used for pre-typing the value of the 
		/// bound variable in the data source.
		/// </summary>
		Type IEditType.EditType
		{
			get
			{				
				return typeof(System.Decimal);
			}
		}

		#endregion IEditType

		#region CreateComponentRole
		/// <summary>
		/// Returns a <see cref="ComponentRole"/>.
		/// </summary>
		/// <returns>The <b>ComponentRole</b> instance.</returns>
		protected override ComponentRole CreateComponentRole()
		{
			return new WinEditorsControlRole( this, StyleUtils.ComponentType.UltraCurrencyEditor );
		}
		#endregion // CreateRole	
	
		#endregion Interface Implementation

		#endregion Methods

	}
}
