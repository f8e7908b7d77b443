namespace Infragistics.Win.UltraWinToolbars
{
    using Infragistics.Win.AppStyling.Definitions;

    /// <summary>
    /// Class that supplies style information for this control's assembly
    /// </summary>
    public class UltraWinToolbarsAssemblyStyleInfo : AssemblyStyleInfo
	{
        /// <summary>
        /// Returns an array of UIRoleDefinitions
        /// </summary>
        /// <returns>An array of UIRoleDefinitions</returns>
        public override UIRoleDefinition[] GetRoles( )
        {
            // Return the entire list since a control can use any of them
            return StyleUtils.GetRoleDefinitions( );
        }

        /// <summary>
        /// Returns a list of component roles that relate to this control's assembly
        /// </summary>
        /// <returns>An array of ComponentRoleDefinitions</returns>
        public override ComponentRoleDefinition[] GetComponents( )
        {
            ComponentRoleDefinition manager = new ComponentRoleDefinition( UltraToolbarsManagerRole.TOOLBARSMANAGER_ROLE_NAME, typeof( UltraToolbarsManager ) );
            manager.EditorType = ComponentRoleDefinition.AllEditors;
			manager.RelatedRoles = StyleUtils.GetRoleNames();
			manager.UsesScrollbars = true;
			manager.UsesToolTips = true;
            manager.CustomProperties = StyleUtils.GetCustomProperties();
            manager.SupportedProperties = SupportedComponentProperties.ComponentRole | SupportedComponentProperties.ExtendedRoles | SupportedComponentProperties.BorderStyle;

            return new ComponentRoleDefinition[]
                {
                    manager, 
                };
        }
	}
}
