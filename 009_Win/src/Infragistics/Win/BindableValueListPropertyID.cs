namespace Infragistics.Win 
{
	/// <summary>
	/// Enumeration that identifies the properties of one of the objects that 
	/// support the IBindableValueList interface.
	/// </summary>
	public enum BindableValueListPropertyID
	{
		/// <summary>
		/// The DataSource property.
		/// </summary>
		DataSource		= 0,

		/// <summary>
		/// The DataMember property.
		/// </summary>
		DataMember		= 1,

		/// <summary>
		/// The DisplayMember property.
		/// </summary>
		DisplayMember	= 2,

		/// <summary>
		/// The ValueMember property.
		/// </summary>
		ValueMember		= 3,

		/// <summary>
		/// The BindingContext property.
		/// </summary>
		BindingContext	= 4,

		/// <summary>
		/// The BindingContextControl property.
		/// </summary>
		BindingContextControl = 5
	}
}
