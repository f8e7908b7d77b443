/*
 * Describes the styling metadata for this assembly's editor controls. It reports role definitions,
 * component role definitions and one shared object definition, with every detail taken from
 * StyleUtils for a given ComponentType. GetComponents builds one ComponentRoleDefinition for each
 * single-bit ComponentType value through CreateComponentRoleDef. Because the shared calculator
 * drop-down definition uses the same StyleUtils.GetComponentName call, its related role name
 * matches the component definition's name.
 */
namespace Infragistics.Win.UltraWinEditors
{
    /// <summary>
    /// Object with style information about the UltraWinEditors assembly.
    /// </summary>
    public class UltraWinEditorsAssemblyStyleInfo : Infragistics.Win.AppStyling.Definitions.AssemblyStyleInfo
    {
        #region Base Class Overrides

        #region GetRoles

        /// <summary>
        /// Returns the array of role definitions defined in UltraWinEditors.
        /// </summary>
        public override Infragistics.Win.AppStyling.Definitions.UIRoleDefinition[] GetRoles()
        {
            // Passing ComponentType.All asks StyleUtils for the role definitions of every
            // component in one call, rather than one call per component.
            return Infragistics.Win.UltraWinEditors.StyleUtils.GetRoleDefinitions(Infragistics.Win.UltraWinEditors.StyleUtils.ComponentType.All);
        }
        #endregion //GetRoles

        #region CreateComponentRoleDef

        /// <summary>
        /// Builds the full definition for a single component type by copying each piece of metadata
        /// from StyleUtils, so the values are only as correct as StyleUtils' entry for that type.
        /// </summary>
        private Infragistics.Win.AppStyling.Definitions.ComponentRoleDefinition CreateComponentRoleDef(StyleUtils.ComponentType componentType)
        {
            Infragistics.Win.AppStyling.Definitions.ComponentRoleDefinition def = new Infragistics.Win.AppStyling.Definitions.ComponentRoleDefinition(
                                                                                        StyleUtils.GetComponentName(componentType),
                                                                                        StyleUtils.GetComponentType(componentType));

            // Set the ComponentEditor Type
            //
            System.Type editorType = StyleUtils.GetComponentEditorType(componentType);

            // When StyleUtils has no editor type for the component, EditorType keeps whatever
            // default the ComponentRoleDefinition constructor gave it.
            if (editorType != null)
                def.EditorType = editorType;


            // Set the names of the roles related to the component.
            //
            def.RelatedRoles = StyleUtils.GetRoleNames(componentType);
            def.CustomProperties = StyleUtils.GetCustomProperties(componentType);
            def.UsesScrollbars = StyleUtils.UseScrollbars(componentType);
            def.UsesToolTips = StyleUtils.UseToolTips(componentType);

            // The definition is complete only after SupportedProperties is set, so any new
            // metadata must be assigned before this return.
            def.SupportedProperties = StyleUtils.GetSupportedProperties(componentType);
            return def;
        }
        #endregion //CreateComponentRoleDef

        #region GetComponents

        /// <summary>
        /// Returns the array of the Component roles defined in UltraWinEditors.
        /// </summary>
        public override Infragistics.Win.AppStyling.Definitions.ComponentRoleDefinition[] GetComponents()
        {
            System.Collections.ArrayList components = new System.Collections.ArrayList();

            // The shift doubles i on each pass, giving 1, 2, 4, … 32768, which is 16 values. Each
            // pass therefore tests a single bit. A component type whose value is not a power of
            // two in this range gets no definition.
            for (
                    int i = 1;
                    i <= 32768;
                    i <<= 1
                )
            {
                // Each bit value is cast straight to ComponentType, so StyleUtils must be able to
                // handle all 16 values.
                components.Add(CreateComponentRoleDef((StyleUtils.ComponentType)i));
            }

            // ToArray with an explicit element type creates a real ComponentRoleDefinition[],
            // which is why the cast succeeds. Entries are ordered by ascending bit value.
            return (Infragistics.Win.AppStyling.Definitions.ComponentRoleDefinition[])components.ToArray(typeof(Infragistics.Win.AppStyling.Definitions.ComponentRoleDefinition));
        }
        #endregion // GetComponents

        #region GetSharedObjects

        /// <summary>
        /// Returns the shared object definitions defined in UltraWinEditors.
        /// </summary>
        public override Infragistics.Win.AppStyling.Definitions.SharedObjectDefinition[] GetSharedObjects()
        {
            System.Collections.ArrayList sharedObjs = new System.Collections.ArrayList();

            Infragistics.Win.AppStyling.Definitions.SharedObjectDefinition item;

            // "CalcDropDownEditor" is the name under which the shared CalcDropDownEditor type is
            // registered.
            item = new Infragistics.Win.AppStyling.Definitions.SharedObjectDefinition(
                        "CalcDropDownEditor",
                        typeof(Infragistics.Win.UltraWinEditors.UltraWinCalc.CalcDropDownEditor));

            // Ties the shared editor to the UltraCalculator component role, so styling for that
            // component can include this object.
            item.RelatedComponentRoles = new string[] { StyleUtils.GetComponentName(StyleUtils.ComponentType.UltraCalculator) };


            sharedObjs.Add(item);

            // The result always has exactly one element.
            return (Infragistics.Win.AppStyling.Definitions.SharedObjectDefinition[])sharedObjs.ToArray(typeof(Infragistics.Win.AppStyling.Definitions.SharedObjectDefinition));
        }
        #endregion //GetSharedObjects

        #endregion Base Class Overrides
    }
}
