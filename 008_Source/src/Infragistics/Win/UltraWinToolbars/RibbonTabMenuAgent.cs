// RibbonTabMenuAgent: the menu agent that drops the selected tab page of a minimized ribbon down below the tab
// items; written from its callers (Ribbon.TabMenuAgent, RibbonTab, RibbonItem, the dock area and pager elements).
using System;
using System.Drawing;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// The menu agent of the tab page popup of a minimized ribbon.
	/// </summary>
	internal class RibbonTabMenuAgent : RibbonMenuAgentBase
	{
		#region Member Variables

		private Ribbon ribbon;

		#endregion // Member Variables

		#region Constructor

		internal RibbonTabMenuAgent( Ribbon ribbon ) : base( ribbon.ToolbarsManager )
		{
			this.ribbon = ribbon;
		}

		#endregion // Constructor

		#region Properties

		/// <summary>
		/// The ribbon whose selected tab page the popup shows.
		/// </summary>
		internal Ribbon Ribbon
		{
			get { return this.ribbon; }
		}

		/// <summary>
		/// The tab page is as wide as the ribbon and as high as a tab page.
		/// </summary>
		protected override Size ContentSize
		{
			get { return new Size( this.ribbon.RibbonContainerExtent, this.ribbon.Metrics.TabPageHeight ); }
		}

		internal override UIRole UIRole
		{
			get { return StyleUtils.GetRole( this.ToolbarsManager, StyleUtils.Role.RibbonTabPageDropDown ); }
		}

		#endregion // Properties

		#region BeforeDropDown / OnPopupClosed

		/// <summary>
		/// Shows the selected tab as the tab whose page is dropped down.
		/// </summary>
		protected internal override void BeforeDropDown( ref bool cancel )
		{
			base.BeforeDropDown( ref cancel );

			if ( !cancel )
				this.ribbon.OnBeforeTabMenuDropDown();
		}

		/// <summary>
		/// Lets the minimized ribbon show no selected tab again.
		/// </summary>
		protected internal override void OnPopupClosed( object sender, EventArgs e )
		{
			base.OnPopupClosed( sender, e );

			this.ribbon.OnAfterTabMenuCloseUp();
		}

		#endregion // BeforeDropDown / OnPopupClosed
	}
}
