namespace Infragistics.UltraGauge.Resources
{
	using System;
	using System.ComponentModel;
	
	/// <summary>
	/// Specialization of <see cref="DescriptionAttribute"/> that provides support for localized descriptions.
	/// </summary>
    [AttributeUsage(AttributeTargets.All)]
	internal sealed class LocalizedDescriptionAttribute : DescriptionAttribute
	{
		bool loaded = false;

		/// <summary>
		/// Initializes a new instance of the <see cref="LocalizedDescriptionAttribute"/> class.
		/// </summary>
		/// <param name="description">The description stored in this attribute.</param>
		public LocalizedDescriptionAttribute(string description) : base (description)
		{
		}

		/// <summary>
		/// Retrieves the localized string value.
		/// </summary>
		/// <returns>The localized description.</returns>
		override public string Description 
		{ 
			get
			{
				if (!this.loaded)
				{
					this.loaded = true;
					base.DescriptionValue = SR.GetString(base.Description);
				}

				return base.Description;
			}
		}
	}
}
