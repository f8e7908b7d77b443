namespace Infragistics.Shared
{
    using System;
    using System.ComponentModel;
    using System.Resources;

	/// <summary>
	/// Custom attribute to localize the Category attribute.
	/// Gets the localized string of a category name, instead of returning the untranslated string.
	/// </summary>
	[AttributeUsage(AttributeTargets.All, AllowMultiple = false, Inherited = true)]
	internal sealed class LocalizedCategoryAttribute : CategoryAttribute
	{

		public LocalizedCategoryAttribute(string category)
			: base(category)
		{
		}





		protected override string GetLocalizedString(string value)
		{
			return SR.GetUncustomizedString(null, value);
		}
	}

	/// <summary>
	/// Custom attribute to localize the Description attribute.
	/// Gets the localized string of a description, instead of returning the untranslated string.
	/// </summary>
	[AttributeUsage(AttributeTargets.All, AllowMultiple = false, Inherited = true)]
	internal sealed class LocalizedDescriptionAttribute 
        : DescriptionAttribute
	{
		private bool loaded = false;

		public LocalizedDescriptionAttribute(string description)
			: base(description)
		{
		}

		


		public override string Description
		{
			get
			{
				if (!loaded)
				{
					loaded = true;
					this.DescriptionValue = SR.GetUncustomizedString(null, base.Description);
				}

				return base.Description;
			}
		}
	}

	/// <summary>
	/// Custom attribute to localize the UltraPropertyPageAttribute attribute.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple=true)]
	internal sealed class LocalizedUltraPropertyPageAttribute 
        : UltraPropertyPageAttribute
	{
		/// <summary>
		/// Constructor taking a type
		/// </summary>
		/// <param name="tabCaption"></param>
		/// <param name="ultraPropControlType"></param>
		public LocalizedUltraPropertyPageAttribute(string tabCaption, System.Type ultraPropControlType)
			: base(tabCaption, ultraPropControlType)
		{
		}

		/// <summary>
		/// Constructor taking the type name of the control
		/// as a string
		/// </summary>
		/// <param name="tabCaption"></param>
		/// <param name="ultraPropControlType"></param>
		public LocalizedUltraPropertyPageAttribute(string tabCaption, string ultraPropControlType)
			: base(tabCaption, ultraPropControlType)
		{
		}




		/// <summary>
		/// Returns the TabCaption of the attribute.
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
