using System;
using System.ComponentModel;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Property descriptor for UltraGridBand.
	/// </summary>
	public class BandPropertyDescriptor : System.ComponentModel.PropertyDescriptor
	{
		private UltraGridBand band;
        private string name;

        #region BandPropertyDescriptor constructor

        /// <summary>
		/// Constructor
		/// </summary>
		public BandPropertyDescriptor(UltraGridBand band, string name) : base(name, null)
		{
			this.band			= band;
			this.name = name;
		}
		#endregion

		#region Category

		/// <summary>
		/// Returns the category of the propery.
		/// </summary>
		public override string Category 
		{
			get 
			{
				return typeof (UltraGridBand).Name;
			}
		}

		#endregion

		#region ResourceName

		/// <summary>
		/// Returns resource name for the band.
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

		#endregion

		#region ResourceValue

		/// <summary>
		/// Returns the UltraGridBand.
		/// </summary>
		public object ResourceValue 
		{
			get 
			{
				return this.band;
			}
		}

		#endregion

		#region ComponentType

		/// <summary>
		/// Returns the UltraGridBand.
		/// </summary>
		public override System.Type	ComponentType
		{
			get 
			{
				return typeof(UltraGridBand);
			}
		}

		#endregion

		#region IsReadOnly

		/// <summary>
		/// Returns IsReadOnlyProperty.
		/// </summary>
		public override bool IsReadOnly
		{
			get 
			{
				return false;
			}
		}
		#endregion

		#region PropertyType

		/// <summary>
		/// Returns the UltraGridBand.
		/// </summary>
		public override System.Type	PropertyType
		{
			get 
			{
				return typeof(UltraGridBand);
			}
		}
		#endregion

		#region CanResetValue

		/// <summary>
		/// Returns true.
		/// </summary>
		public override bool CanResetValue(object component)
		{
			return true;
		}
		#endregion

		#region GetValue

		/// <summary>
		/// Returns the band.
		/// </summary>
		public override object GetValue(object component)
		{  
			return this.band;
		}
		#endregion

		#region ResetValue

		/// <summary>
		/// Resets the band.
		/// </summary>
		public override void ResetValue(object component)
		{  
			band.Reset();
		}
		#endregion

		#region SetValue

		/// <summary>
		/// does nothing.
		/// </summary>
		public override void SetValue(object component, object value)
		{
		}
		#endregion

		#region ShouldSerializeValue

		/// <summary>
		/// Returns whether the band needs to be serialized.
		/// </summary>
		public override bool ShouldSerializeValue(object component)
		{
			return this.band.ShouldSerialize();
		}

		#endregion
	}
}
