using System;

namespace Infragistics.Shared
{
	/// <summary>
	/// Names a property page (<see cref="UltraPropertyPageBase"/>) the custom property page dialog shows, as a
	/// tab, for objects of the class the attribute decorates.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple=true)]
	public class UltraPropertyPageAttribute : Attribute
	{
		#region Member Variables

		private string tabCaption;
		private Type ultraPropertyControlType;
		private string propertyPageTypeName;

		#endregion // Member Variables

		#region Constructors

		/// <summary>
		/// Initializes the attribute with the tab caption and the type of the page.
		/// </summary>
		/// <param name="tabCaption">The caption of the page's tab.</param>
		/// <param name="ultraPropControlType">The type of the page.</param>
		public UltraPropertyPageAttribute(string tabCaption, Type ultraPropControlType)
		{
			this.tabCaption = tabCaption;
			this.ultraPropertyControlType = ultraPropControlType;
		}

		/// <summary>
		/// Initializes the attribute with the tab caption and the name of the page's type.
		/// </summary>
		/// <param name="tabCaption">The caption of the page's tab.</param>
		/// <param name="ultraPropControlType">The name of the page's type and its assembly, separated by a comma.</param>
		public UltraPropertyPageAttribute(string tabCaption, string ultraPropControlType)
		{
			this.tabCaption = tabCaption;
			this.propertyPageTypeName = ultraPropControlType;
		}

		#endregion // Constructors

		#region Properties

		/// <summary>
		/// Returns the caption of the page's tab.
		/// </summary>
		public virtual string TabCaption
		{
			get { return this.tabCaption; }
		}

		/// <summary>
		/// Returns the type of the page, or null when the page is named by <see cref="PropertyPageTypeName"/>.
		/// </summary>
		public Type UltraPropertyControlType
		{
			get { return this.ultraPropertyControlType; }
		}

		/// <summary>
		/// Returns the name of the page's type and its assembly, or null when the page is given by its type.
		/// </summary>
		public string PropertyPageTypeName
		{
			get { return this.propertyPageTypeName; }
		}

		#endregion // Properties
	}
}
