using System;
using System.ComponentModel;
using System.Text;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Converter class for the RowLayoutColumnInfosCollection
	/// </summary>
	public class RowLayoutColumnInfosCollectionConverter : System.ComponentModel.TypeConverter
	{
		#region Constructor
		/// <summary>
		/// Constructor
		/// </summary>
		public RowLayoutColumnInfosCollectionConverter()
		{
		}
		#endregion

		#region GetPropertiesSupported
		/// <summary>
		/// GetPropertiesSupported
		/// </summary>
		/// <returns>Boolean</returns>
		public override bool GetPropertiesSupported (ITypeDescriptorContext context)
		{
			return true;
		}
		#endregion // GetPropertiesSupported

		#region GetProperties
		/// <summary>
		/// Overridden. Returns PropertyDescriptorCollection 
		/// </summary>
		/// <param name="value">Value</param>
		/// <returns>PropertyDescriptorCollection</returns>
		public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, 
			object value, Attribute[] attributes)
		{
			PropertyDescriptorCollection propDescCollection = null;

			RowLayoutColumnInfosCollection ciColl = value as RowLayoutColumnInfosCollection;

			if ( ciColl != null && ciColl.Count > 0)
			{
				PropertyDescriptor [] properties = new PropertyDescriptor[ ciColl.Count];
			
				for ( int i = 0; i < properties.Length; i++ )
				{
					RowLayoutColumnInfo ci = ciColl[ i ];

					StringBuilder name = new StringBuilder(20);
					name.Append( i );

					string columnKey = ci.Key;
					if ( null != columnKey && columnKey.Length > 0 )
					{
						name.Append( " - " );
						name.Append( columnKey );
					}

					properties[ i ] = new RowLayoutColumnInfoPropertyDescriptor( ci, name.ToString( ) );
				}

				propDescCollection = new PropertyDescriptorCollection( properties );
			}

			return propDescCollection;
		}
		#endregion // GetProperties
	}

	/// <summary>
	/// Summary description for RowLayoutColumnInfoPropertyDescriptor.
	/// </summary>
	public class RowLayoutColumnInfoPropertyDescriptor : PropertyDescriptor
	{
		#region Fields
		private RowLayoutColumnInfo ci;
		private string name;
		#endregion Fields

		#region Constructor
		/// <summary>
		/// Constructor for RowLayoutColumnInfoPropertyDescriptor.
		/// </summary>
		/// <param name="ci">ColumnLayoutInfo</param>
		/// <param name="name">Property Name</param>
		public RowLayoutColumnInfoPropertyDescriptor( RowLayoutColumnInfo ci, string name )
			: base( name, null )
		{		
			this.ci = ci;
			this.name = name;
		}
		#endregion Constructor

		#region Category

		/// <summary>
		/// Returns the category name of the ColumnLayoutInfoPropertyDescriptor.
		/// </summary>
		public override string Category
		{
			get
			{
				return typeof(RowLayoutColumnInfo).Name;
			}
		}

		#endregion Category

		#region ResourceName
		/// <summary>
		/// Returns or sets the name of the ColumnLayoutInfoPropertyDescriptor.
		/// </summary>
		public string ResourceName
		{
			get
			{
				return this.name;
			}
			set
			{
				this.name = value;
			}
		}
		#endregion ResourceName

		#region ResourceValue
		/// <summary>
		/// Returns the ColumnLayoutInfo.
		/// </summary>
		public object ResourceValue
		{
			get
			{
				return this.ci;
			}
		}
		#endregion ResourceValue

		#region ComponentType
		/// <summary>
		/// Returns the type of the component the ColumnLayoutInfoPropertyDescriptor is bound to.
		/// </summary>
		public override Type ComponentType
		{
			get
			{
				return typeof(RowLayoutColumnInfo);
			}
		}
		#endregion ComponentType

		#region IsReadOnly
		/// <summary>
		/// Indicates whether the ColumnLayoutInfoProperyDescriptor is read-only.
		/// </summary>
		public override bool IsReadOnly
		{
			get
			{
				return false;
			}
		}
		#endregion IsReadOnly

		#region PropertyType
		/// <summary>
		/// Returns the type of the property the ColumnLayoutInfoPropertyDescriptor is bound to.
		/// </summary>
		public override Type PropertyType
		{
			get
			{
				return typeof(RowLayoutColumnInfo);
			}
		}
		#endregion PropertyType

		#region CanResetValue

		/// <summary>
		/// Indicates whether resetting the target component will change the value of the ColumnLayoutInfoPropertyDescriptor.
		/// </summary>
		/// <param name="component">The component to reset.</param>
		/// <returns></returns>
		public override bool CanResetValue(object component)
		{
			// Default should be true since the application
			// can then use the context menu ("reset") for the collection
			// to reset the settings.
			//
			return true;
		}
		#endregion CanResetValue

		#region GetValue

		/// <summary>
		/// Retrieve the current value of the ColumnLayoutInfoPropertyDescriptor.
		/// </summary>
		/// <param name="component">The component that has the current value.</param>
		/// <returns></returns>
		public override object GetValue(object component)
		{
			return this.ci;
		}
		#endregion GetValue

		#region ResetValue

		/// <summary>
		/// Reset the type of the component the ColumnLayoutInfoPropertyDescriptor to its default value.
		/// </summary>
		/// <param name="component">The component that has the current value.</param>
		public override void ResetValue(object component)
		{
			this.ci.Reset();
		}
		#endregion ResetValue

		#region SetValue

		/// <summary>
		/// Set the value of the ColumnLayoutInfoPropertyDescriptor.
		/// </summary>
		/// <param name="component">The component to use to set the value.</param>
		/// <param name="value">The actual value to set.</param>
		public override void SetValue(object component, object value)
		{
		}
		#endregion SetValue

		#region ShouldSerializeValue

		/// <summary>
		/// Indicates whether the value of the ColumnLayoutInfoPropertyDescriptor should be persisted.
		/// </summary>
		/// <param name="component">The component to use to determine if the value should be persisted.</param>
		public override bool ShouldSerializeValue(object component)
		{
			return this.ci.ShouldSerialize();
		}
		#endregion ShouldSerializeValue
	}
}
