/*
 * Gathers this assembly's styling metadata for the app-styling runtime. GetRoles joins the shared
 * StyleUtils role definitions with the desktop alert and navigation bar roles. GetComponents
 * builds one ComponentRoleDefinition for each single-bit ComponentType value through
 * CreateComponentRoleDef, then appends the definitions supplied by those two controls. Both
 * methods collect into an untyped ArrayList and convert it to a typed array at the end.
 */
using System;
using System.Collections.Generic;

using Infragistics.Win.AppStyling.Definitions;
using Infragistics.Win.AppStyling.Runtime;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.Misc
{
    /// <summary>
    /// This class manages the set of the default UI roles / definitions exposed
    /// by this assembly.
    /// </summary>
    public class MiscAssemblyStyleInfo : AssemblyStyleInfo
    {
        /// <summary>
        /// Returns a list of the UI roles for this assembly
        /// and its various controls.
        /// </summary>
        /// <returns></returns>
        public override UIRoleDefinition[] GetRoles()
        {
            System.Collections.ArrayList allComponents = new System.Collections.ArrayList();
            // Roles for every component type come first, followed by the desktop alert roles and
            // then the navigation bar roles.
            Infragistics.Win.AppStyling.Definitions.UIRoleDefinition[] roles = StyleUtils.GetRoleDefinitions(StyleUtils.ComponentType.All);
            Infragistics.Win.AppStyling.Definitions.UIRoleDefinition[] desktopAlertRoles = Infragistics.Win.Misc.UltraWinDesktopAlert.UltraDesktopAlertRole.Roles.UIRoleDefinitions;
            
            allComponents.AddRange(roles);
            allComponents.AddRange(desktopAlertRoles);

            Infragistics.Win.AppStyling.Definitions.UIRoleDefinition[] navBarRoles = Infragistics.Win.Misc.UltraWinNavigationBar.UltraNavigationBarRole.Roles.UIRoleDefinitions;
            allComponents.AddRange(navBarRoles);

            // ToArray with an element type builds an array of UIRoleDefinition rather than object,
            // so the as cast succeeds.
            return allComponents.ToArray(typeof(UIRoleDefinition)) as UIRoleDefinition[];
        }

        /// <summary>
        /// Builds a component definition by copying each per-type value that StyleUtils reports for
        /// the given flag.
        /// </summary>
        private ComponentRoleDefinition CreateComponentRoleDef(StyleUtils.ComponentType componentType)
        {
            ComponentRoleDefinition compRoleDef = new ComponentRoleDefinition(StyleUtils.GetComponentName(componentType), StyleUtils.GetComponentType(componentType));

            System.Type editorType = StyleUtils.GetComponentEditorType(componentType);
            // EditorType is assigned only when StyleUtils returns a type, so a null result leaves
            // the definition's default in place.
            if (editorType != null)
                compRoleDef.EditorType = editorType;

            compRoleDef.RelatedRoles = StyleUtils.GetRoleNames(componentType);
            compRoleDef.CustomProperties = StyleUtils.GetCustomProperties(componentType);
            compRoleDef.UsesScrollbars = StyleUtils.UseScrollbars(componentType);
            compRoleDef.UsesToolTips = StyleUtils.UseToolTips(componentType);
            compRoleDef.SupportedProperties = StyleUtils.GetSupportedProperties(componentType);

            return compRoleDef;
        }
        /// <summary>
        /// Returns the set of components whose roles this 
        /// AssemblyStyleInfo class manages.
        /// </summary>
        /// <returns></returns>
        public override ComponentRoleDefinition[] GetComponents()
        {
            System.Collections.ArrayList allComponents = new System.Collections.ArrayList();

            // Shifting left doubles i through 1, 2, 4 … 8192, which gives 14 single-bit values; a
            // combined value such as All is never passed.
            for (int i = 1; i <= 8192; i <<= 1)
            {
                allComponents.Add(CreateComponentRoleDef((StyleUtils.ComponentType)i));
            }

            allComponents.Add(Infragistics.Win.Misc.UltraWinDesktopAlert.UltraDesktopAlertRole.GetComponentRoleDefinition());
            allComponents.Add(Infragistics.Win.Misc.UltraWinNavigationBar.UltraNavigationBarRole.GetComponentRoleDefinition());
            
            return (ComponentRoleDefinition[])allComponents.ToArray(typeof(ComponentRoleDefinition));
        }
    }
}
