namespace Infragistics.Shared
{
	using System;

	/// <summary>
	/// Marks a <see cref="System.Windows.Forms.UserControl"/> or derived class as an UltraPropertyPage type that <b>Infragistics.Win.Design.ControlPropertyPageBuilder</b> should create a page off of.
	/// </summary>
	/// <seealso cref="Infragistics.Win.Design.SettingsInfo"/>
    [AttributeUsage(System.AttributeTargets.Class, AllowMultiple = true)]
	internal sealed class LocalizedUltraPropertyPageAttribute : UltraPropertyPageAttribute
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="LocalizedUltraPropertyPageAttribute"/> class
		/// </summary>
		/// <param name="tabCaption">The resource key of the header caption shown on the settings page.</param>
		/// <param name="ultraPropControlType">The System.Type object representing a class derived from System.Windows.Forms.UserControl that provides the page.</param>
		public LocalizedUltraPropertyPageAttribute( string tabCaption, System.Type ultraPropControlType ) 
			: base( tabCaption, ultraPropControlType )
		{
		}
        
		/// <summary>
		/// Initializes a new instance of the <see cref="LocalizedUltraPropertyPageAttribute"/> class
		/// </summary>
		/// <param name="tabCaption">The resource key of the header caption shown on the settings page.</param>
		/// <param name="ultraPropControlType">The full name with namespace of the userControl in string format, such as "Infragistics.Win.Design.ToolSettingsPage" </param>
		public LocalizedUltraPropertyPageAttribute( string tabCaption, string ultraPropControlType ) 
			: base( tabCaption, ultraPropControlType )
		{
		}

		/// <summary>
		/// Returns the tab caption
		/// </summary>
		public override string TabCaption
		{
			get
			{
                return SR.GetUncustomizedString(null, base.TabCaption);
			}
		}
	}
}
