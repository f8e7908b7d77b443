using System;

using System.ComponentModel;
using System.Text;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Type converter that exposes the bands of a BandsCollection as properties
	/// in the property grid.
	/// </summary>
	public class BandsCollectionConverter: TypeConverter
	{	

		#region BandsCollectionConverter

		/// <summary>
		/// Default Constructor
		/// </summary>
		public BandsCollectionConverter( ) : base( ) { }

		#endregion

		#region GetPropertiesSupported

		//override method
		/// <summary>
		/// Overridden. Returns true since the converter supports properties.
		/// </summary>
		/// <param name="context">The types context of the parent member</param>
		public override bool GetPropertiesSupported(ITypeDescriptorContext context) 
		{
			return true;
		}

		#endregion GetPropertiesSupported

		#region GetProperties

		//override method
		/// <summary>
		/// Gets the collection of properties
		/// </summary>
		/// <param name="context">The types context of the parent member</param>
		///	<param name="value">The value of the referenced property</param>
		///	<param name="attributes">The list of attributes</param>
		public override System.ComponentModel.PropertyDescriptorCollection GetProperties(
			ITypeDescriptorContext context, object value,
			Attribute[] attributes)
		{
			PropertyDescriptorCollection propertyDescriptorCollection = null;

			BandsCollection bands = value as BandsCollection;
			//create new properties to intercept the collection;
			if (bands != null && bands.Count > 0) 
			{
				int size = bands.Count;

				// a drop-down only lists its first band
				//
				if (bands.Layout != null && bands.Layout.Grid is UltraDropDownBase)
					size = 1;

				UltraGridBand lastBand = null;

				System.ComponentModel.PropertyDescriptor [] properties = new System.ComponentModel.PropertyDescriptor[size];

				int index = 0;
				foreach ( UltraGridBand band in bands)
				{
					StringBuilder sb = new StringBuilder( 3 );
					sb.Append( index );
					string key = band.Key;
					if ( key != null && key.Length > 0 )
					{
						sb.Append( " - " );
						sb.Append( key );
					}

					properties[index] = new BandPropertyDescriptor(band, sb.ToString( ));

					lastBand = band;

					if (lastBand.Layout != null && lastBand.Layout.Grid is UltraDropDownBase)
					{
						// a drop-down only lists its first band
						break;
					}
					else
						++index;
				}

				// Create a custom descriptor collection
				//
				propertyDescriptorCollection = new System.ComponentModel.PropertyDescriptorCollection( properties );
			}
			
			return propertyDescriptorCollection;
		}

		#endregion GetProperties
	}
}
