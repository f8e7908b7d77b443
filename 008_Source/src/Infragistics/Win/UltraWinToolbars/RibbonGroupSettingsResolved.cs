// RibbonGroupSettingsResolved: written from its callers (RibbonGroup.SettingsResolved, RibbonGroupLayoutItem,
// the ribbon group ui elements and ToolBase); each value comes from the group's settings, else its tab's, else its
// contextual tab group's, else the ribbon's group settings, else the default.
using System;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinToolbars
{
	#region RibbonGroupSettingsResolved Class

	/// <summary>
	/// Exposes the resolved values of the <see cref="RibbonGroupSettings"/> that apply to a <see cref="RibbonGroup"/>.
	/// </summary>
	public class RibbonGroupSettingsResolved
	{
		#region Private Vars

		private RibbonGroup group;

		#endregion // Private Vars

		#region Constructor

		internal RibbonGroupSettingsResolved( RibbonGroup group )
		{
			this.group = group;
		}

		#endregion // Constructor

		#region CanCollapse

		/// <summary>
		/// Returns whether the group may be collapsed to a single button.
		/// </summary>
		public bool CanCollapse
		{
			get
			{
				foreach ( RibbonGroupSettings settings in this.SettingsChain )
				{
					if ( settings.CanCollapse != DefaultableBoolean.Default )
						return settings.CanCollapse == DefaultableBoolean.True;
				}

				return true;
			}
		}

		#endregion // CanCollapse

		#region ShowToolTips

		/// <summary>
		/// Returns whether tooltips are shown for the group and its tools.
		/// </summary>
		public bool ShowToolTips
		{
			get
			{
				foreach ( RibbonGroupSettings settings in this.SettingsChain )
				{
					if ( settings.ShowToolTips != DefaultableBoolean.Default )
						return settings.ShowToolTips == DefaultableBoolean.True;
				}

				UltraToolbarsManager manager = this.group.ToolbarsManager;

				return null == manager || manager.ShowToolTips;
			}
		}

		#endregion // ShowToolTips

		#region SettingsChain

		private System.Collections.Generic.IEnumerable<RibbonGroupSettings> SettingsChain
		{
			get
			{
				if ( this.group.HasSettings )
					yield return this.group.Settings;

				RibbonTab tab = this.group.Tab;

				if ( null != tab )
				{
					if ( tab.HasGroupSettings )
						yield return tab.GroupSettings;

					ContextualTabGroup tabGroup = tab.ContextualTabGroup;

					if ( null != tabGroup && tabGroup.HasGroupSettings )
						yield return tabGroup.GroupSettings;
				}

				Ribbon ribbon = this.group.Ribbon;

				if ( null != ribbon && ribbon.HasGroupSettings )
					yield return ribbon.GroupSettings;
			}
		}

		#endregion // SettingsChain
	}

	#endregion // RibbonGroupSettingsResolved Class
}
