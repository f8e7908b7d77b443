using Infragistics.Win.AppStyling;
using Infragistics.Win.AppStyling.Definitions;

using Infragistics.Shared;

namespace Infragistics.Win.UltraWinStatusBar
{
	/// <summary>
	/// Provides component role and role definitions for the UltraWinStatusBar assembly
	/// </summary>
	public class UltraWinStatusBarAssemblyStyleInfo : AssemblyStyleInfo
	{
		#region GetRoles
		/// <summary>
		/// Returns the role definitions
		/// </summary>
		/// <returns>An array of <see cref="UIRoleDefinition"/> instances representing the supported roles</returns>
		public override UIRoleDefinition[] GetRoles()
		{
			return StyleUtils.GetRoleDefinitions();
		}
		#endregion // GetRoles 

		#region GetComponents
		/// <summary>
		/// Returns the component definitions
		/// </summary>
		/// <returns>An array of <see cref="ComponentRoleDefinition"/> instances representing the available components</returns>
		public override Infragistics.Win.AppStyling.Definitions.ComponentRoleDefinition[] GetComponents()
		{
			ComponentRoleDefinition statusBarDef = new ComponentRoleDefinition("UltraStatusBar", typeof(UltraStatusBar));
			
			statusBarDef.RelatedRoles = StyleUtils.GetRoleNames();

			//UIE defs
			statusBarDef.UsesToolTips = true;

			// Other props
			statusBarDef.CustomProperties = StyleUtils.GetCustomProperties();

			statusBarDef.SupportedProperties = SupportedComponentProperties.BorderStyle
											 | SupportedComponentProperties.ButtonStyle
											 | SupportedComponentProperties.UseOsThemes
											 | SupportedComponentProperties.CustomProperties;
			
			return new ComponentRoleDefinition[] { statusBarDef };	
		}
		#endregion // GetComponents 
	}

}
