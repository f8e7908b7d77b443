// NewRibbonGroupButtonUIElement: the design-time button at the end of a tab page that adds a group to the tab;
// written from its caller (RibbonContainerLayoutItem, which sets its caption, style and alignments).
using System;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinToolbars.Design
{
	/// <summary>
	/// The button a ribbon tab page shows while it is customized at design time to add a new group to the tab.
	/// </summary>
	internal class NewRibbonGroupButtonUIElement : ImageAndTextButtonExUIElement
	{
		#region Member Vars

		private RibbonTab tab;

		#endregion // Member Vars

		#region Constructor

		internal NewRibbonGroupButtonUIElement( UIElement parent, RibbonTab tab ) : base( parent )
		{
			this.Initialize( tab );
		}

		#endregion // Constructor

		#region Initialize

		internal void Initialize( RibbonTab tab )
		{
			this.tab = tab;
			this.PrimaryContext = tab;
		}

		#endregion // Initialize

		#region ButtonClick

		/// <summary>
		/// Adds a new group with a unique key to the tab.
		/// </summary>
		/// <returns>True: the click is handled.</returns>
		protected override bool ButtonClick()
		{
			if ( null != this.tab )
			{
				RibbonGroupCollection groups = this.tab.Groups;
				groups.Add( new RibbonGroup( Ribbon.GetUniqueKey( groups, "ribbonGroup" ) ) );
			}

			return true;
		}

		#endregion // ButtonClick
	}
}
