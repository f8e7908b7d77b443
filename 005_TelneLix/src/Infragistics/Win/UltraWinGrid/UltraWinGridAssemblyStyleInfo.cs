/*
 * Supplies the application-styling framework with the grid assembly's roles and styleable
 * components. GetRoles returns every role definition that StyleUtils reports. GetComponents builds
 * one ComponentRoleDefinition per control, attaching the role names and custom properties
 * StyleUtils gives for that control's component type. Both methods take their role data from
 * StyleUtils, so each ComponentType used here must be known to it.
 */
#region Using directives

using Infragistics.Win.AppStyling;
using Infragistics.Win.AppStyling.Definitions;

#endregion //Using directives

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Class used to aggregate grid styling information.
	/// </summary>
	public class UltraWinGridAssemblyStyleInfo : AssemblyStyleInfo
	{
		#region GetRoles

		/// <summary>
		/// Returns an array of the roles defined in this assembly.
		/// </summary>
		/// <returns>An array of UIRoleDefinition objects.</returns>
		public override UIRoleDefinition[] GetRoles()
		{
			// ComponentType.All asks StyleUtils for the roles of every component type at once, not
			// just one control's.
			return StyleUtils.GetRoleDefinitions(StyleUtils.ComponentType.All);
		} 

		#endregion //GetRoles

		#region GetComponents

		/// <summary>
		/// Returns the ComponentRoleDefinitions defined in this assembly.
		/// </summary>
		/// <returns>An array of ComponentRoleDefinition objects. </returns>
		public override ComponentRoleDefinition[] GetComponents()
		{
			// Each definition pairs a role-name constant with the control type that the styling
			// framework matches it to.
			ComponentRoleDefinition grid = new ComponentRoleDefinition(UltraGridRole.GRID_ROLE_NAME, typeof(UltraGrid));
			ComponentRoleDefinition dropDown = new ComponentRoleDefinition(UltraGridRole.DROPDOWN_ROLE_NAME, typeof(UltraDropDown));
			ComponentRoleDefinition combo = new ComponentRoleDefinition(UltraGridRole.COMBO_ROLE_NAME, typeof(UltraCombo));
			ComponentRoleDefinition columnChooser = new ComponentRoleDefinition(UltraGridRole.COLUMN_CHOOSER_ROLE_NAME, typeof(ColumnChooserGrid));
			ComponentRoleDefinition rowEdit = new ComponentRoleDefinition(UltraGridRowEditTemplateRole.ROWEDITTEMPLATE_ROLE_NAME, typeof(UltraGridRowEditTemplate));
			ComponentRoleDefinition cellProxy = new ComponentRoleDefinition(UltraGridCellProxyRole.GRIDCELLPROXY_ROLE_NAME, typeof(UltraGridCellProxy));

			// AllEditors lets any embeddable editor inside the grid be styled, whereas the column
			// chooser below is limited to CheckEditor.
			grid.EditorType = ComponentRoleDefinition.AllEditors;
			grid.RelatedRoles = StyleUtils.GetRoleNames(StyleUtils.ComponentType.Grid);
			grid.UsesScrollbars = true;
			grid.UsesToolTips = true;
			// Of the six definitions, only the grid declares the drag-drop indicator manager as a
			// shared object.
			grid.SharedObjects = new string[] { "DragDropIndicatorManager" };
			grid.CustomProperties = StyleUtils.GetCustomProperties( StyleUtils.ComponentType.Grid );
			// The number is cast straight to SupportedComponentProperties, so it must stay in step
			// with that enum's values.
			grid.SupportedProperties = (SupportedComponentProperties)254;

			dropDown.EditorType = ComponentRoleDefinition.AllEditors;
			dropDown.RelatedRoles = StyleUtils.GetRoleNames(StyleUtils.ComponentType.DropDown);
			dropDown.UsesScrollbars = true;
			dropDown.UsesToolTips = true;
			dropDown.CustomProperties = StyleUtils.GetCustomProperties(StyleUtils.ComponentType.DropDown);
			dropDown.SupportedProperties = (SupportedComponentProperties)254;

			combo.EditorType = ComponentRoleDefinition.AllEditors;
			combo.RelatedRoles = StyleUtils.GetRoleNames(StyleUtils.ComponentType.Combo);
			combo.UsesScrollbars = true;
			combo.UsesToolTips = true;
			combo.CustomProperties = StyleUtils.GetCustomProperties(StyleUtils.ComponentType.Combo);
			combo.SupportedProperties = (SupportedComponentProperties)255;

			// The column chooser is the only definition that sets a single editor type rather than
			// AllEditors.
			columnChooser.EditorType = typeof(CheckEditor);
			columnChooser.RelatedRoles = StyleUtils.GetRoleNames(StyleUtils.ComponentType.ColumnChooser);
			columnChooser.UsesScrollbars = true;
			columnChooser.UsesToolTips = true;
			columnChooser.CustomProperties = StyleUtils.GetCustomProperties(StyleUtils.ComponentType.ColumnChooser);
			columnChooser.SupportedProperties = (SupportedComponentProperties)250;

			// The row edit template sets neither UsesScrollbars, UsesToolTips nor EditorType, so
			// those keep ComponentRoleDefinition's defaults.
			rowEdit.RelatedRoles = StyleUtils.GetRoleNames(StyleUtils.ComponentType.RowEditTemplate);
			rowEdit.SupportedProperties = (SupportedComponentProperties)32;
			rowEdit.CustomProperties = StyleUtils.GetCustomProperties(StyleUtils.ComponentType.RowEditTemplate);


			// The cell proxy also leaves UsesScrollbars and UsesToolTips at their defaults, but it
			// does accept all editors.
			cellProxy.RelatedRoles = StyleUtils.GetRoleNames(StyleUtils.ComponentType.CellProxy);
			cellProxy.EditorType = ComponentRoleDefinition.AllEditors;
			cellProxy.SupportedProperties = (SupportedComponentProperties)28;
			cellProxy.CustomProperties = StyleUtils.GetCustomProperties( StyleUtils.ComponentType.CellProxy );

			// The framework receives the six definitions in this array order.
			return new ComponentRoleDefinition[] {
						grid, 
						dropDown,
						combo,
						columnChooser, 
						rowEdit,
						cellProxy,
					};
		} 
		#endregion //GetComponents
	}
}
