using System;

namespace Infragistics.Shared
{
	/// <summary>
	/// The LocalizedUltraPropertyPageAttribute class. This class is the same as the UltraPropertyPageAttribute except the string returned for the TabCaption
	/// is localized.
	/// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple=true)]
    internal sealed class LocalizedUltraPropertyPageAttribute : UltraPropertyPageAttribute
    {
		/// <summary>
		/// Constructs a new instance of the LocalizedUltraPropertyPageAttribute
		/// </summary>
		/// <param name="tabCaption">The caption string for the tab representing the property pages.</param>
		/// <param name="ultraPropControlType">The type of control to create when the tab is clicked.</param>
		public LocalizedUltraPropertyPageAttribute( string tabCaption, Type ultraPropControlType )
			: base( tabCaption, ultraPropControlType )
		{
		}

		/// <summary>
		/// Constructs a new instance of the LocalizedUltraPropertyPageAttribute
		/// </summary>
		/// <param name="tabCaption">The caption string for the tab representing the property pages.</param>
		/// <param name="ultraPropControlType">The fully qualified assembly name of the type of control to create when the tab is clicked.</param>
		public LocalizedUltraPropertyPageAttribute( string tabCaption, string ultraPropControlType )
			: base( tabCaption, ultraPropControlType )
		{
		}

		/// <summary>
		/// Accesses the TabCaption via its base class
		/// </summary>
		public override string TabCaption
		{
			get
			{
				return SR.GetUncustomizedString( null, base.TabCaption );
			}
		}
	}
}
