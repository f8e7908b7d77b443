#region Using directives

using System;
using System.Windows.Forms;
using System.ComponentModel;

using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win;

#endregion // Using directives

namespace Infragistics.Win.UltraWinEditors.UltraWinCalc
{		
	/// <summary>
	/// Custom EmbeddableTextBoxWithButton implementation that has a UltraCalculator instance as a drop-down control
	/// </summary>
	public class CalcDropDownEditor : EditorWithTextAndDropDownBase, IEmbeddableTextBoxListener
	{
		#region Member Variables

		private UltraCalculatorDropDown ultraCalculatorDropDown;
		private bool lastKeyDownCausedCloseUp;
		private bool createdDropdownControl;

		#endregion // Member Variables

		#region Constructor

		/// <summary>
		/// constructor
		/// </summary>
		public CalcDropDownEditor()
		{
            this.ultraCalculatorDropDown = new UltraCalculatorDropDown();
            this.createdDropdownControl = true;
		}

        /// <summary>
        /// Constructor which allows the specification of a specific drop down control to use with the editor
        /// </summary>
        /// <param name="control">Drop down control to use with the editor</param>
        public CalcDropDownEditor( UltraCalculatorDropDown control )
        {
            if ( control == null )
                throw new Exception( Shared.SR.GetString("LER_CalcDropDownEditor_ControlParameterCannotBeNull") );

            this.ultraCalculatorDropDown = control;
        }

        /// <summary>
        /// Constructor which allows the specification of a specific drop down control to use with the editor
        /// </summary>
        /// <param name="defaultOwner">default owner to use with the editor</param>
        /// <param name="control">Drop down control to use with the editor</param>
        public CalcDropDownEditor( EmbeddableEditorOwnerBase defaultOwner, UltraCalculatorDropDown control )
			:
			base( defaultOwner )
        {
            if ( control == null )
				throw new Exception( Shared.SR.GetString("LER_CalcDropDownEditor_ControlParameterCannotBeNull") );

            this.ultraCalculatorDropDown = control;
        }
		#endregion //Constructor

		#region Infrastructure

		#region ShouldCommitControlToDropValue

		/// <summary>
		/// returns true if the value we'll show in the dropped down control should be committed
		/// </summary>
		protected override bool ShouldCommitControlToDropValue
		{
			get
			{
				return this.UltraCalculatorDropDown.CalcDropDownHost.ShouldCommitControlValue();
			}
		}

		#endregion // ShouldCommitControlToDropValue

		#region CreateUIElement

		/// <summary>
		/// create the embeddable ui element we'll use to draw the editor
		/// </summary>
		/// <param name="parentElement">parent ui element</param>
		/// <param name="owner">the editor's owner</param>
		/// <param name="ownerContext">the editor's owner context</param>
		/// <param name="includeEditElements">if true then elements, like spin buttons, required to support editing will be included in the ui element</param>
		/// <param name="reserveSpaceForEditElements">if true the embeddable ui element will reserve space for things like spin buttons and drop down buttons</param>
		/// <param name="drawOuterBorders">if true the embeddable ui element will include a border around it</param>
		/// <param name="isToolTip">if true the embeddable element will be drawn as though it's in a tooltip</param>
		/// <returns></returns>
		protected override EditorWithTextAndDropDownUIElementBase CreateEmbeddableUIElement( UIElement parentElement, EmbeddableEditorOwnerBase owner, Object ownerContext, bool includeEditElements,  bool reserveSpaceForEditElements, bool drawOuterBorders, bool isToolTip )
		{
			// create the ui element we'll use
			//
			return new EmbeddableCalcDropDownUIElement( parentElement, owner, this, ownerContext, includeEditElements,  reserveSpaceForEditElements, drawOuterBorders, isToolTip );
		}


		#endregion // CreateUIElement

		#region DoDropDown

		/// <summary>
		/// called to actually drop down the drop down control
		/// </summary>
		protected override bool DoDropDown()
		{
			// let the control know it's ok to commit itself
			//
			this.UltraCalculatorDropDown.CalcDropDownHost.AttachToCalcDropDownEditor( this );

            // let our base editor do it's stuff
            return base.DoDropDown();
		}

		#endregion // DoDropDown

        #region InitControlToDropValue

        /// <summary>
        /// Called to initialize the drop down control with the proper value.
        /// </summary>
        protected override void InitControlToDropValue()
        {
   			// reset the state of the control first
			//
            this.UltraCalculatorDropDown.CalcDropDownHost.ResetControl();
			this.Calculator.Clear();

			if (UltraCalculatorDropDown.CaclulatorDropDownStyle == CaclulatorDropDownStyle.KeepCurrentValue)
			{
				try
				{
					decimal dec = decimal.Parse(this.TextBox.Text);

					// try parsing out all of the individual numbers and put them into
					// the calculator
					for (int i = 0; i < this.TextBox.Text.Length; i++)
					{
						this.Calculator.PushButton(this.TextBox.Text[i].ToString());
					}
					if (this.TextBox.Text.StartsWith("-"))
					{
						this.Calculator.PushButton("+/-");
					}
				}
				catch
				{
					this.Calculator.Clear();
				}
			}
       }

		#endregion // InitControlToDropValue

		#endregion // Infrastructure

		#region Public Overrides/Properties

		#region GetEmbeddableElementType

		/// <summary>
		/// called to get the embeddableElementType
		/// </summary>
		/// <returns>a type object that represents the type we consider to be our Embeddable element type</returns>
		/// <remarks>
		/// <p class="body">
		/// If an editor returns a non-null element type then during ui draw time
		/// this type object will be used to call the IsOfType method that was passed in to
		/// the CreateEmbeddableUIElement method and that delegate will, depending on the 
		/// element type we return here, extract an existing embeddable ui element of the
		/// correct type or create a new one and return it.
		/// </p>
		/// </remarks>
		public override Type GetEmbeddableElementType()
		{
			return typeof(EmbeddableCalcDropDownUIElement);
		}

		#endregion // GetEmbeddableElementType

		#region OnDispose

		/// <summary>
		/// called when the editor is being disposed
		/// </summary>
		protected override void OnDispose()
		{
			if ( this.createdDropdownControl &&
				 this.ultraCalculatorDropDown != null )
				ultraCalculatorDropDown.Dispose();

			base.OnDispose();
		}

		#endregion // OnDispose

		#region IsInputKey
		/// <summary>
		/// will return true for keys that the underlying editor will possibly use
		/// </summary>
		public override bool IsInputKey(System.Windows.Forms.Keys keyData)
		{
			if (!this.IsInEditMode)
			{
				return false;
			}

			if (!this.IsDroppedDown)
			{
				// if we're not dropped down and they
				// pressed a Return or Escape then don't claim it
				//
				if (keyData == Keys.Return || keyData == Keys.Escape)
				{
					return false;
				}
			}
		
			return this.Calculator.InternalIsInputKey(keyData);
		}
		#endregion IsInputKey

		#region Value

		/// <summary>
		/// returns or sets the value of the editor
		/// </summary>
		/// <exception cref="InvalidCastException">if the set value can not be converted to the type of the control</exception>
		/// <exception cref="ArgumentException">thrown if get is called when the control is not in edit mode</exception>
		/// <remarks>
		/// <p class="body">
		/// In the get, this property returns the value of the editor. Note, the value returned may be different
		/// from the text displayed on the editor in that it may be the value of the editor after having been
		/// converted from a string either based on a value list or the convert string to data routines.
		/// </p>
		/// <p class="body">
		/// Note, this property is different than the ValueBeforeEntering property in that the ValueBeforeEntering property
		/// returns the value at the time of last entering edit mode. The value returned by this property could be different if
		/// the text of the editor was altered while the editor is in edit mode.
		/// </p>
		/// </remarks>
		/// <seealso cref="ValueBeforeEntering"/>
		/// <seealso cref="IsInEditMode"/>
		/// <seealso cref="StringBeforeEntering"/>
		public override object Value
		{
			get
			{
				if (!this.IsInEditMode)
				{
					throw new ArgumentException(Shared.SR.GetString("LE_ArgumentException_15"));
				}

				bool isValidConversion = false;
				string errorMessage = null;

				// give derived editors a chance to return a value
				//
				object editorValue = this.GetDataFilteredDestinationValue( ConversionDirection.DisplayToEditor, out isValidConversion, this.ElementBeingEdited.Owner, this.ElementBeingEdited.OwnerContext, out errorMessage );
				
				if ( isValidConversion )
					return editorValue;

				// if the value returned is not valid then check to see
				// if there is an editorValue that we stored away in the
				// OnChanged event and, if so, return it
				//
				if ( this.CanHandleConversionInternal( ConversionDirection.DisplayToEditor ) != DefaultableBoolean.True || this.EditorValue != null )
				{
					return this.EditorValue;
				}

				if ( null == errorMessage )
					throw new Exception( Shared.SR.GetString("LE_Exception_140") );
				else
					throw new Exception( errorMessage );
			}
			set
			{
				base.Value = value;
			}
		}

		#endregion Value

		#region CanRenderType

		/// <summary>
		/// returns true if the type parameter can be converted to a drawable value for the editor
		/// </summary>
		/// <param name="type">type to test compatibility with</param>
		/// <returns>true if the type is compatible with getting a drawable value for the editor</returns>
		/// <remarks>
		/// <p class="body">
		/// This method returns true if the type passed in is one that the editor can convert to a value that can be 
		/// shown on the editor.
		/// </p>
		/// </remarks>
		public override bool CanRenderType( Type type )
		{
			if (null != this.DataFilter)
				return true;

			if ( type != null )
			{
				if ( typeof(decimal) == type || 
					typeof(int) == type || typeof(long) == type || typeof(float) == type || typeof(double) == type || typeof(string) == type )
					return true;

				// Check to see if the data type can be converted to decimal
				TypeConverter converter = TypeDescriptor.GetConverter( type );

				if ( null != converter && converter.CanConvertTo( typeof( decimal ) ) )
					return true;
			}

			return false;
		}

		#endregion // CanRenderType

		#region CanEditType

		/// <summary>
		/// returns true if the type parameter can be converted to a drawable value for the editor
		/// </summary>
		/// <param name="type">type to test compatibility with</param>
		/// <returns>true if the type is compatible with getting a drawable value for the editor</returns>
		/// <remarks>
		/// <p class="body">
		/// This method returns true if the type passed in is one that the editor can convert to a value that can be 
		/// editable on the editor.
		/// </p>
		/// </remarks>
		public override bool CanEditType( Type type )
		{
			if (null != this.DataFilter)
				return true;

			if ( type != null )
			{
				if ( typeof(decimal) == type || 
					typeof(int) == type || typeof(long) == type || typeof(float) == type || typeof(double) == type || typeof(string) == type )
					return true;

				// Check to see if the data type can be converted to decimal
				TypeConverter converter = TypeDescriptor.GetConverter( type );

				if ( null != converter && converter.CanConvertTo( typeof( decimal ) ) )
					return true;
			}

			return false;
		}

		#endregion // CanEditType
		#endregion // Public Overrides/Properties

		#region Private/Internal Methods/Properties

		#region ControlToDrop
		/// <summary>
		/// gives derived editors a chance to override the Control that's to be dropped down. 
		/// </summary>
		protected override System.Windows.Forms.Control ControlToDrop
		{
			get
			{
				return this.UltraCalculatorDropDown.CalcDropDownHost;
			}
		}
		#endregion // ControlToDrop

		#region ControlToDropValue
		/// <summary>
		/// gives derived editors a chance to override the Control's value that was dropped down. 
		/// </summary>
		protected override object ControlToDropValue
		{
			get
			{
				return this.Calculator.DisplayValue;
			}
		}
		#endregion //ControlToDropValue

		#region UltraCalculatorDropDown
		/// <summary>
		/// returns the calculator UltraCalculatorDropDown control
		/// </summary>
		protected UltraCalculatorDropDown UltraCalculatorDropDown
		{
			get
			{
				return this.ultraCalculatorDropDown;
			}
		}
		#endregion // UltraCalculatorDropDown

		#region Calculator

		/// <summary>
		/// returns the UltraCalculator that is being dropped down
		/// </summary>
		protected UltraCalculator Calculator
		{
			get
			{
				return this.UltraCalculatorDropDown.CalcDropDownHost.UltraCalculator;
			}

		}
		#endregion // Calculator

		#endregion // Private/Internal Methods/Properties

		#region IEmbeddableTextBoxListener Members

		void IEmbeddableTextBoxListener.OnKeyDown(KeyEventArgs e)
		{
			if(this.IsDroppedDown && this.Calculator.InternalIsInputKey(e.KeyData))
			{
				// hand it off to the dropped down calculator so it can do
				// calculator stuff
				//
				Calculator.ProcessKeyDown(e.KeyData);

				// if the key that was pressed was a RETURN then close up
				if ( e.KeyData == Keys.Return ||
					// if the user is allowing automatic closeup on equals and the key
					// was equals then close up as well
					//
					(e.KeyData == Keys.Oemplus && this.UltraCalculatorDropDown.AutoCloseUpOnEquals ) )
				{
					lastKeyDownCausedCloseUp = true;
					this.CloseUp();
				}

				e.Handled = true;
			}
		}

		void IEmbeddableTextBoxListener.OnKeyPress(KeyPressEventArgs e)
		{
			// We don't do this unless we are dropped down.
			//
			if ( this.IsDroppedDown )
				e.Handled = true;

			if(this.lastKeyDownCausedCloseUp)
			{
				// reset close up flag
				lastKeyDownCausedCloseUp = false;
				// makes sure base doesn't process
				e.Handled = true;
			}
		}

		#endregion
		#region Clone
		
		/// <summary>
		/// creates a clone (copy) of the editor
		/// </summary>
		/// <param name="defaultOwner">default owner to use with the cloned editor</param>
		/// <returns>a cloned editor of the same type</returns>
		/// <remarks>
		/// <p class="body">
		/// The cloned editor will have identical properties to the original editor. When cloning
		/// an editor, the IUltraEditorListener and IUltraEditorMutableListener will not be copied
		/// from one editor to the other.
		/// </p>
		/// </remarks>
		public override EmbeddableEditorBase Clone(EmbeddableEditorOwnerBase defaultOwner)
		{
			CalcDropDownEditor clone = new CalcDropDownEditor( defaultOwner, this.ultraCalculatorDropDown );

			clone.InitializeFrom( this );

			return clone;
		}
		#endregion // Clone

		#region AppStyling

		internal const string AppStylingSharedObjectName = "CalcDropDownEditor";
		#endregion // AppStyling

		#region UTE217

		#region GetAutoConvertedDestinationValue

		/// <summary>
		/// returns the value to be used in ui conversion
		/// </summary>
		/// <param name="direction">indicates whether we're converting for to or from the editor</param>
		/// <param name="sourceVal">input value for conversion</param>
		/// <param name="destinationType">indicates the expected result of conversion. for example,  when calling this with direction = ToEditor, then the value returned may be converted to the destinationType. </param>
		/// <param name="isValidConversion">returns true if conversion was successful, false otherwise</param>
		/// <param name="owner">owner of the embeddable element</param>
		/// <param name="ownerContext">owner context</param>
		/// <seealso cref="ConversionDirection"/>
		protected override object GetAutoConvertedDestinationValue(  ConversionDirection direction, 
			object sourceVal, 
			Type destinationType,
			out bool isValidConversion,
			EmbeddableEditorOwnerBase owner,
			object ownerContext )
		{
			if ( direction == ConversionDirection.DisplayToEditor )
			{
				object editTextVal = sourceVal;				

				isValidConversion = true;

				if ( null != editTextVal )
				{
					try
					{						
						editTextVal = decimal.Parse( editTextVal.ToString() );
					}
					catch
					{
					}
				}

				return editTextVal;
			}

			return base.GetAutoConvertedDestinationValue ( direction,
				sourceVal ,
				destinationType,
				out isValidConversion,
				owner,
				ownerContext );
		}

		#endregion // GetAutoConvertedDestinationValue

		#endregion // UTE217


	}
}
