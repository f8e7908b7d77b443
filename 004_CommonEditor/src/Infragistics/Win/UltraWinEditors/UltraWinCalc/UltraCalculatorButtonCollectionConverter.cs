using System;
using System.ComponentModel;
using Infragistics.Shared;


namespace Infragistics.Win.UltraWinEditors.UltraWinCalc
{
	/// <summary>
	/// Converter class for the CalculatorButtonCollection objects.
	/// </summary>
	public class UltraCalculatorButtonCollectionConverter : TypeConverter
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="UltraCalculatorButtonCollectionConverter"/> class.
		/// </summary>
		public UltraCalculatorButtonCollectionConverter()
		{
		
		}
		
		/// <summary>
		/// Gets a value indicating whether this converter can provide a list of properties for the Collection type.
		/// </summary>
		/// <param name="context"></param>
		/// <returns></returns>
		public override bool GetPropertiesSupported( ITypeDescriptorContext context ) 
		{
			return true;
		}

		/// <summary>
		/// Gets the list of the button properties.
		/// </summary>
		/// <remarks>
		/// <p class="body">By overriding GetProperties and GetPropertiesSupported, you can create a custom expandable list of properties in the server controls HTML attributes  window or .NET Managed Properties window in Visual Studio .NET. GetPropertiesSupported tells the control designer to allow the converter to provide a list of additional properties, and GetProperties returns the descriptor collection. For more information, see the documentation for these methods.</p>
		/// </remarks>
		/// <param name="context"></param>
		/// <param name="value"></param>
		/// <param name="attributes"></param>
		/// <returns></returns>
		public override PropertyDescriptorCollection GetProperties( ITypeDescriptorContext context, object value, Attribute[] attributes ) 
		{
			PropertyDescriptorCollection returnProps = null;

			CalculatorButtonCollection buttonsCollection = value as CalculatorButtonCollection;
			
			// Check for null or empty buttons collection
			if ((buttonsCollection != null) && (buttonsCollection.Count>0))
			{
				PropertyDescriptor[] propDescs = new PropertyDescriptor[buttonsCollection.Count];

				for (int i=0; i<buttonsCollection.Count; i++)
				{
					CalculatorButton but = (CalculatorButton)buttonsCollection.GetItem( i );
					string s = SR.GetString("LDR_CalculatorButton_PropertyDescriptorName") + "[" + but.Index.ToString("d2") + "]";
					propDescs[i] = new UltraCalculatorCollectionPropertyDescriptor( but, s, buttonsCollection);
				}

				returnProps = new PropertyDescriptorCollection(propDescs);
			}
		
			return returnProps;
		}
	}

	/// <summary>
	/// Custon descriptor for the CalculatorButtonCollection objects.
	/// </summary>
	public class UltraCalculatorCollectionPropertyDescriptor : PropertyDescriptor
	{
		#region Constructor

		internal UltraCalculatorCollectionPropertyDescriptor( CalculatorButton button, string name, 
			CalculatorButtonCollection calculatorButtonCollection ) : 
			base( name, (Attribute[])null )
		{
			this.button = button;
			this.name = name;
			this.objType = button.GetType( );
			this.calculatorButtonCollection = calculatorButtonCollection;
		}		

		#endregion // Constructor
		
		#region Overrides
		
		#region Category

		/// <summary>
		/// Gets the category name for the designer help.
		/// </summary>
		public override string Category
		{
			get
			{
				return this.objType.Name;
			}
		}

		#endregion // Category

		#region ComponentType

		/// <summary>
		/// Gets underlying component's type.
		/// </summary>
		public override Type ComponentType
		{
			get
			{
				return this.objType;
			}
		}

		#endregion // ComponentType

		#region IsReadOnly

		/// <summary>
		/// Returns true always since the collection objects do not expose any public methods or properties.
		/// </summary>
		public override bool IsReadOnly
		{
			get
			{
				return true;
			}
		}

		#endregion // IsReadOnly

		#region PropertyType

		/// <summary>
		/// Gets the property type.
		/// </summary>
		public override Type PropertyType
		{
			get
			{
				return this.objType;
			}
		}

		#endregion // PropertyType
		
		#region CanResetValue

		/// <summary>
		/// Returns whether resetting an object changes its value. Always returns true.
		/// </summary>
		public override bool CanResetValue( object component )
		{
			return true;
		}

		#endregion // CanResetValue

		#region GetValue

		/// <summary>
		/// Returns the object when the designer needs to display it.
		/// </summary>
		public override object GetValue(object component)
		{
			return this.button;
		}

		#endregion // GetValue

		#region ResetValue
		
		/// <summary>
		/// Resets the value of this property.
		/// </summary>
		public override void ResetValue(object component)
		{
			this.button.ResetAll();
		}

		#endregion // ResetValue

		#region SetValue

		/// <summary>
		/// Overrides the SetValue method of the PropertyDescriptor
		/// </summary>
		public override void SetValue(object component, object value)
		{
			// Do not do anthing if SetValue called - tihs causes the field to be empty
			// in the Objects window
		}

		#endregion // SetValue

		#region ShouldSerializeValue

		/// <summary>
		/// Determines a value indicating whether the value of this property needs to 
		/// be persisted.
		/// </summary>
		public override bool ShouldSerializeValue( object component )
		{
            return this.button.ButtonShouldSerialize;
		}

		#endregion // ShouldSerializeValue
		
		#endregion // Overrides

		#region Data

		private CalculatorButton button = null;
		private string name = null;
		private Type objType = null;
		private CalculatorButtonCollection calculatorButtonCollection = null;
		#endregion

	}
}
