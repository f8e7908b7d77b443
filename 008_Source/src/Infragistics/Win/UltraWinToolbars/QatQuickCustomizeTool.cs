// QatQuickCustomizeTool: the quick customize button of the quick access toolbar; written from its callers
// (QuickAccessToolbar.CreateQuickCustomizeTool, QatQuickCustomizeMenuAgent, RibbonItem, the dock area element),
// after the pattern of QuickCustomizeTool and QatCustomizeMenuTool. Its menu lists the quick access toolbar's
// commands (QuickAccessToolbar.AddQatMenuItems) or, when tools were bumped off the toolbar, those tools.
using System;
using System.Drawing;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// The quick customize button of the quick access toolbar. Its menu agent is filled with the
	/// toolbar's commands when created and again on every refresh. Its size comes from the
	/// customize bitmap, and it has a style role only on toolbars.
	/// </summary>
	internal sealed class QatQuickCustomizeTool : QuickCustomizeToolBase
	{
		#region Constructor

		internal QatQuickCustomizeTool( QuickAccessToolbar toolbar ) : base( toolbar )
		{
		}

		#endregion // Constructor

		#region CalculateLogicalSizeOfToolInstance

		/// <summary>
		/// The size is the customize bitmap plus 2 pixels of padding on each side. The height is at
		/// least the resolved image height. For example, a 7×5 bitmap with an image height of 16
		/// gives 11×20, or 13×20 when MSColors is set.
		/// </summary>
		protected internal override Size CalculateLogicalSizeOfToolInstance()
		{
			UltraToolbarsManager mgr = this.ToolbarsManager;
			Image img = mgr.GetCustomize2007Bitmap( this.Toolbar );
			int width = img.Width + 2 + 2;
			int height = Math.Max( img.Height, this.ImageSizeResolved.Height ) + 2 + 2;

			// When MSColors is set, 2 more pixels of width are added.
			if ( null != mgr.MSColors )
				width += 2;

			return new Size( width, height );
		}

		#endregion // CalculateLogicalSizeOfToolInstance

		#region Clone

		protected internal override ToolBase Clone( bool cloneNewInstance )
		{
			// The clone is bound to the same toolbar. The cast relies on this tool always
			// belonging to a QuickAccessToolbar, as its constructor requires.
			QatQuickCustomizeTool tool = new QatQuickCustomizeTool( (QuickAccessToolbar)this.Toolbar );
			tool.InitializeFrom( this, cloneNewInstance );

			return tool;
		}

		#endregion // Clone

		#region CreateMenuAgent

		internal override MenuAgentBase CreateMenuAgent()
		{
			// The agent is created first and then filled, with this tool passed along with it.
			QatQuickCustomizeMenuAgent agent = new QatQuickCustomizeMenuAgent( this );
			( (QuickAccessToolbar)this.Toolbar ).AddQatMenuItems( agent, this );

			return agent;
		}

		#endregion // CreateMenuAgent

		#region DefaultToolTipText

		internal override string DefaultToolTipText
		{
			get { return UltraToolbarsManager.QatQuickCustomizeToolTip; }
		}

		#endregion // DefaultToolTipText

		#region GetToolbarUIElement

		protected internal override UIElement GetToolbarUIElement( ToolBase tool, UIElement parentElement, UIElement previousElement, bool drawAsActive, bool drawAsPressed )
		{
			QatQuickCustomizeToolUIElement element = previousElement as QatQuickCustomizeToolUIElement;

			// A previous element of this type (subclasses included) under the same parent is
			// initialized again and reused. Otherwise a new element is created.
			if ( null == element || element.Parent != parentElement )
				element = new QatQuickCustomizeToolUIElement( parentElement, this );
			else
				element.Initialize( this );

			return element;
		}

		protected internal override Type GetToolbarUIElementType()
		{
			return typeof( QatQuickCustomizeToolUIElement );
		}

		#endregion // GetToolbarUIElement

		#region RefreshDropDownContents

		// The quick access toolbar's commands are added again after the agent dropped its items.
		protected internal override void RefreshDropDownContents()
		{
			base.RefreshDropDownContents();

			// A null MenuAgent means no menu has been created yet. CreateMenuAgent fills the menu
			// when it is made, so there is nothing to add here.
			if ( null != this.MenuAgent )
				( (QuickAccessToolbar)this.Toolbar ).AddQatMenuItems( this.MenuAgent, this );
		}

		#endregion // RefreshDropDownContents

		#region AppStyling

		public override UIRole UIRoleOnToolbars
		{
			get
			{
				UltraToolbarsManager mgr = this.ToolbarsManagerInControl;
				return null == mgr ? null : StyleUtils.GetRole( mgr, StyleUtils.Role.QatCustomizeMenu );
			}
		}

		/// <summary>
		/// No role is given on menus or on ribbon groups; both return null.
		/// </summary>
		public override UIRole UIRoleOnMenus
		{
			get { return null; }
		}

		public override UIRole UIRoleOnRibbonGroups
		{
			get { return null; }
		}

		#endregion // AppStyling
	}
}
