using System;
using System.Resources;
using System.Collections;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace Infragistics.Shared
{
	/// <summary>
	/// Allows text to be customized in a control.
	/// </summary>
	/// <seealso cref="ResourceCustomizer"/>
	[  System.Runtime.InteropServices.ComVisible(false) ]
	public sealed class ResourceCustomizer
	{
		#region Private Var

		private Hashtable customizedStrings;
		private int versionNumber;

		#endregion

		#region Properties

		private Hashtable CustomizedStrings
		{
			get
			{
				if (this.customizedStrings == null)
					this.customizedStrings = new Hashtable();

				return this.customizedStrings;
			}
		}

		/// <summary>
		/// Returns the number of times <see cref="SetCustomizedString"/> has been called.
		/// </summary>
		/// <remarks>This property can be used by development tools to know when to update the designer in case
		/// the text was changed programmatically using SetCustomizedString.</remarks>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public int CustomizedStringsVersion
		{
			get
			{
				return this.versionNumber;
			}
		}

		#endregion //Properties

		#region Methods

		#region GetCustomizedString

		/// <summary>
		/// Returns the customized text for the specified string name.
		/// </summary>
		/// <param name="name">The key for the string entry in the resources.</param>
		/// <returns>The customized text set by <see cref="SetCustomizedString"/>.</returns>
		public string GetCustomizedString(string name)
		{
			if (this.CustomizedStrings.Contains(name))
				return this.CustomizedStrings[name] as string;

			return null;
		}

		#endregion //GetCustomizedString

		#region ResetAllCustomizedStrings

		/// <summary>
		/// Clears all customized text.
		/// </summary>
		public void ResetAllCustomizedStrings()
		{
			// Don't lazy instantiate the collection.
			// 
			if (this.customizedStrings != null)
			{
				this.customizedStrings.Clear();
				this.versionNumber++;
			}
		}

		#endregion //ResetAllCustomizedStrings

		#region ResetCustomizedString

		/// <summary>
		/// Clears the customized text for the specified string name.
		/// </summary>
		/// <param name="name">The key for the string entry in the resources.</param>
		public void ResetCustomizedString(string name)
		{
			this.SetCustomizedString(name, null);
		}

		#endregion //ResetCustomizedString

		#region SetCustomizedString

		/// <summary>
		/// Customize the text for the specified string name.
		/// </summary>
		/// <param name="name">The key for the string entry in the resources.</param>
		/// <param name="customizedText">The new text value for the resource.</param>
		public void SetCustomizedString(string name, string customizedText)
		{
			if (this.CustomizedStrings.Contains(name))
				this.CustomizedStrings.Remove(name);

			if (customizedText != null)
				this.CustomizedStrings.Add(name, customizedText);

			this.versionNumber++;
		}

		#endregion //SetCustomizedString

		#endregion //Methods
	}
}

#region ResourceCustomizerLocator (Internal)
/// <summary>
/// Provides an assembly global access to the ResourceCustomizer class.
/// </summary>
class ResourceCustomizerLocator
{
	/// <summary>
	/// The assembly global singleton instance of the <see cref="Infragistics.Shared.ResourceCustomizer"/> class.
	/// </summary>
	internal readonly static Infragistics.Shared.ResourceCustomizer Customizer = new Infragistics.Shared.ResourceCustomizer();		
}
#endregion //ResourceCustomizerLocator (Internal)
