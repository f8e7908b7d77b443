using System;
using System.ComponentModel;
using System.Resources;

namespace Infragistics.Shared
{
	/// <summary>
	/// The LocalizedDescriptionAttribute class. This class is the same as the LocalizableDescriptionAttribute except the string returned for the Description
	/// is localized.
	/// </summary>
	[AttributeUsageAttribute(AttributeTargets.All)]
	internal sealed class LocalizedDescriptionAttribute : DescriptionAttribute
	{
		/// <summary>
		/// Constructs a new instance of the LocalizedDescriptionAttribute
		/// </summary>
		/// <param name="description">The description of the item.</param>
		public LocalizedDescriptionAttribute(string description)
			: base(description)
		{
		}

		private bool loaded;

		/// <summary>
		/// Accesses the Description via its base class
		/// </summary>
		public override string Description
		{
			get
			{
				if (!loaded)
				{
					this.loaded=true;
					DescriptionValue = SR.GetUncustomizedString( null, base.Description );
				}
				return base.Description;
			}
		}
	}
}
