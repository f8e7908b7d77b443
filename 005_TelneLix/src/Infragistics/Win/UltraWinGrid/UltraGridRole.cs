#region Using directives

using System;
using Infragistics.Win.AppStyling;

#endregion //Using directives

namespace Infragistics.Win.UltraWinGrid
{
	#region UltraGridRole
	/// <summary>
	/// Obsolete.
	/// </summary>
	[Obsolete("All ControlRole classes are obsolete as of 8.3 in favor of the new UIRole.")]
	public class UltraGridRole : UltraControlRole
	{
		internal const string GRID_ROLE_NAME = "UltraGrid";
		internal const string COMBO_ROLE_NAME = "UltraCombo";
		internal const string DROPDOWN_ROLE_NAME = "UltraDropDown";
		internal const string COLUMN_CHOOSER_ROLE_NAME = "UltraGridColumnChooser";

		private UltraGridBase grid;
		private string[] cachedRoleNames;

		/// <summary>
		/// Initializes a new UltraGridRole.
		/// </summary>
		/// <param name="grid">The UltraGrid</param>
		public UltraGridRole( UltraGridBase grid)
			: base(grid, StyleUtils.GetComponentRoleName(StyleUtils.GetComponentType(grid)))
		{
			this.grid = grid;
		}

		/// <summary>
		/// Gets the UltraGrid this role is bound to.
		/// </summary>
		public UltraGridBase Grid
		{
			get { return this.grid; }
		}

		/// <summary>
		/// Recaches style properties. See <see cref="AppStyling.UIElementRole.OnStyleChanged"/>
		/// </summary>
		protected override void OnStyleChanged()
		{
			base.OnStyleChanged();

			// Force the combo dropdown to reset itself
            // FxCop thinks 'e' is going to be null, because it doesn't know about the implicit cast and 'as' operator
#pragma warning disable 56507
			UltraCombo e = this.Component as UltraCombo;
#pragma warning restore 56507
			if (e != null)
				e.OnAppStyleChanged();

            // The DisplayLayout is usually OnAppStyleChanged when the Grid is, but there are cases where the grid is 
            // not visible and another control is OnAppStyleChanged, so just do the DisplayLayout insteall.
            if (this.grid.DisplayLayout != null)
                this.grid.DisplayLayout.OnAppStyleChanged();
		}

		/// <summary>
		/// Used to resolve the role names used by this control in the stylesheet.  See <see cref="StyleUtils.RoleState"/> for information on how
		/// the cache is used and what priority each component is used to resolve.  This property is Read-Only and returns role names sorted in
		/// reverse order by priority.
		/// </summary>
		protected override string[] GetRoleNames()
		{
			if (this.cachedRoleNames == null)
				this.cachedRoleNames = StyleUtils.GetSortedRoleNamesForCaching();

			return this.cachedRoleNames;
		}
	}
	#endregion //UltraGridRole

	#region UltraGridCellProxyRole
	/// <summary>
	/// Obsolete.
	/// </summary>
	[Obsolete("All ControlRole classes are obsolete as of 8.3 in favor of the new UIRole.")]
	public class UltraGridCellProxyRole : UltraControlRole
	{
		#region Constants

		internal const int PropertyBorderStyle = 0;
		internal const int PropertyButtonStyle = 1;
		internal const int UseGridAppearences = 2;

		internal const string GRIDCELLPROXY_ROLE_NAME = "UltraGridCellProxy";

		#endregion //Constants

		#region Private Members

		private string[] cachedRoleNames;
		private UltraGridCellProxy proxy;

		#endregion //Private Members

		#region Constructor

		/// <summary>
		/// Initializes a new <see cref="UltraGridCellProxyRole"/>
		/// </summary>
		/// <param name="proxy">The cell proxy</param>
		public UltraGridCellProxyRole(UltraGridCellProxy proxy)
			: base(proxy, GRIDCELLPROXY_ROLE_NAME)
		{
			this.proxy = proxy;
			this.PropertiesCacheCount = 3;
		}

		#endregion //Constructor

		#region Overrides

		#region GetRoleNames
		/// <summary>
		/// Rebuilds the namespace cache. See <see cref="AppStyling.UltraControlRole.GetRoleNames"/>
		/// </summary>
		protected override string[] GetRoleNames()
		{
			if (this.cachedRoleNames == null)
				this.cachedRoleNames = StyleUtils.GetSortedRoleNamesForCaching(StyleUtils.ComponentType.CellProxy);

			return this.cachedRoleNames;
		}
		#endregion //GetRoleNames

		#region OnStyleChanged
		/// <summary>
		/// Recaches style properties. See <see cref="AppStyling.UIElementRole.OnStyleChanged"/>
		/// </summary>
		protected override void OnStyleChanged()
		{
			if (!this.proxy.IsDisposed)
				this.proxy.OnAppStyleChanged();
		}
		#endregion //OnStyleChanged

		#endregion //Overrides
	}
	#endregion //UltraGridCellProxyRole

	#region UltraGridRowEditTemplateRole Class
	/// <summary>
	/// Obsolete.
	/// </summary>
	[Obsolete("All ControlRole classes are obsolete as of 8.3 in favor of the new UIRole.")]
	public class UltraGridRowEditTemplateRole : ComponentRole
	{
		internal const string ROWEDITTEMPLATE_ROLE_NAME = "UltraGridRowEditTemplate";

		private UltraGridRowEditTemplate template;
		private string[] cachedRoleNames;

		/// <summary>
		/// Initializes a new <see cref="UltraGridRowEditTemplateRole"/>
		/// </summary>
		/// <param name="template">The <see cref="UltraGridRowEditTemplate"/> this role is associated with.</param>
		/// <param name="componentRoleName">The name of the role.</param>
		public UltraGridRowEditTemplateRole(UltraGridRowEditTemplate template, string componentRoleName)
			: base(template, componentRoleName)
		{
			this.template = template;
		}

		/// <summary>
		/// Rebuilds the namespace cache.
		/// </summary>
		/// <returns>The namespace that has the role to resolve the components of this control from the style sheet.</returns>
		protected override string[] GetRoleNames()
		{
			if (this.cachedRoleNames == null)
				this.cachedRoleNames = StyleUtils.GetSortedRoleNamesForCaching(StyleUtils.ComponentType.RowEditTemplate);

			return this.cachedRoleNames;
		}

		/// <summary>
		/// This method is called if the Style property is changed either in code or the Designer and allows
		/// a derived type to do anything in response to the style change, such as cause a resize to occurr.
		/// </summary>
		protected override void OnStyleChanged()
		{
			if (!this.template.IsDisposed)
				this.template.OnAppStyleChanged();
		}

		/// <summary>
		/// Used to allow the ControlRole to marshal events
		/// </summary>
		/// <remarks>
		/// <p class="body">You should always have this call return the value of it's parent (UltraControlRole), unless of course you
		/// are the UltraControlRole and then you should simply return the control you are role-izing.  This mechanism allows a
		/// developer the flexibility to say have a control actually marshal the event back to some other control.  This may be useful
		/// if some complex control needs to role-ize various other controls.</p>
		/// </remarks>
		protected override System.ComponentModel.ISynchronizeInvoke SynchronizingObject 
		{ 
			get { return this.template; }
		}
	}
	#endregion //UltraGridRowEditTemplateRole Class
}
