// RibbonTabPageLayoutItem: the layout of the groups of a ribbon tab page; written from its callers (RibbonTab.Layout,
// Ribbon.RibbonMetrics, RibbonTabPageUIElement, RibbonGroupMenuAgent). The groups stand in one row. When the row is
// wider than the tab page, SetCurrentExtent shrinks the groups from the last one back, one layout phase at a time
// (wrapped, reduced tools, compressed tools, collapsed to a button), until the row fits. The layout of a collapsed
// group's popup holds only that group, at its preferred size.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.Layout;

namespace Infragistics.Win.UltraWinToolbars
{
	#region RibbonTabPageLayoutItem

	/// <summary>
	/// The layout item of the groups on a ribbon tab page.
	/// </summary>
	internal class RibbonTabPageLayoutItem : RibbonContainerLayoutItem
	{
		#region Member Vars

		// The phases the groups pass through, from the roomiest to the smallest, when the row does not fit.
		private static readonly RibbonLayoutPhase[] ShrinkPhases = new RibbonLayoutPhase[]
		{
			RibbonLayoutPhase.Wrapped,
			RibbonLayoutPhase.Reduced,
			RibbonLayoutPhase.Compressed,
			RibbonLayoutPhase.Collapsed
		};

		private RibbonTab tab;
		private RibbonGroupMenuAgent groupMenuAgent;

		#endregion // Member Vars

		#region Constructors

		internal RibbonTabPageLayoutItem( RibbonTab tab ) : base( Orientation.Horizontal )
		{
			this.tab = tab;
		}

		internal RibbonTabPageLayoutItem( RibbonGroupMenuAgent groupMenuAgent ) : base( Orientation.Horizontal )
		{
			this.groupMenuAgent = groupMenuAgent;
			this.tab = groupMenuAgent.Group.Tab;
		}

		#endregion // Constructors

		#region Properties

		/// <summary>
		/// The agent of the collapsed group's popup this layout is shown in, or null for the layout of a tab page.
		/// </summary>
		internal RibbonGroupMenuAgent GroupMenuAgent
		{
			get { return this.groupMenuAgent; }
		}

		private IEnumerable<RibbonGroupLayoutItem> GroupLayoutItems
		{
			get
			{
				for ( int i = 0, count = this.Items.Count; i < count; i++ )
				{
					RibbonGroupLayoutItem groupItem = this.Items[i] as RibbonGroupLayoutItem;

					if ( null != groupItem )
						yield return groupItem;
				}
			}
		}

		private int PreferredWidth
		{
			get { return ( (ILayoutItem)this ).PreferredSize.Width; }
		}

		#endregion // Properties

		#region CreateLayoutManager

		// The groups keep their own widths and fill the height of the page.
		protected override GridBagLayoutManager CreateLayoutManager()
		{
			return new GridBagLayoutManager() { ExpandToFitWidth = false, ExpandToFitHeight = true };
		}

		#endregion // CreateLayoutManager

		#region InitializeLayoutItems

		protected override void InitializeLayoutItems()
		{
			this.Clear();

			if ( null != this.groupMenuAgent )
			{
				this.AddGroupLayoutItem( this.groupMenuAgent.GroupLayout, 0 );
				return;
			}

			if ( null == this.tab )
				return;

			int column = 0;

			for ( int i = 0, count = this.tab.Groups.Count; i < count; i++ )
				this.AddGroupLayoutItem( this.tab.Groups[i].Layout, column++ );

			Ribbon ribbon = this.tab.Ribbon;

			if ( null != ribbon && ribbon.Customizing && ribbon.IsDesignMode )
			{
				NewRibbonGroupLayoutItem newGroupItem = new NewRibbonGroupLayoutItem( this.tab );
				newGroupItem.Constraint.OriginX = column;
				newGroupItem.Constraint.Insets.Left = Ribbon.GroupPaddingHorizontal;
				newGroupItem.Constraint.Insets.Top = Ribbon.GroupPaddingVertical;
				this.Add( newGroupItem );
			}
		}

		private void AddGroupLayoutItem( RibbonGroupLayoutItem groupItem, int column )
		{
			GridBagConstraint constraint = groupItem.Constraint;
			constraint.Reset();
			constraint.OriginX = column;
			constraint.Fill = FillType.Vertical;
			constraint.Anchor = AnchorType.TopLeft;
			constraint.Insets.Left = Ribbon.GroupPaddingHorizontal;
			constraint.Insets.Right = Ribbon.GroupPaddingHorizontal;
			constraint.Insets.Top = Ribbon.GroupPaddingVertical;
			constraint.Insets.Bottom = Ribbon.GroupPaddingVertical;

			this.Add( groupItem );
		}

		#endregion // InitializeLayoutItems

		#region SetCurrentExtent

		/// <summary>
		/// Fits the groups into the specified width.
		/// </summary>
		/// <param name="extent">The width the tab page offers the groups.</param>
		internal void SetCurrentExtent( int extent )
		{
			this.VerifyLayoutItems();

			List<RibbonGroupLayoutItem> groups = new List<RibbonGroupLayoutItem>( this.GroupLayoutItems );

			// Start from the preferred layout of every group.
			foreach ( RibbonGroupLayoutItem groupItem in groups )
			{
				groupItem.SetIsCollapsed( false );
				groupItem.LayoutPhase = RibbonLayoutPhase.PreferredSize;
				groupItem.ResetToolsToPreferredSize();
				groupItem.InvalidateLayoutItems();
			}

			this.InvalidateLayout();

			// The popup of a collapsed group shows the group as it would like to be.
			if ( null != this.groupMenuAgent )
				return;

			foreach ( RibbonLayoutPhase phase in ShrinkPhases )
			{
				for ( int i = groups.Count - 1; i >= 0; i-- )
				{
					if ( this.PreferredWidth <= extent )
						return;

					RibbonGroupLayoutItem groupItem = groups[i];

					if ( phase == RibbonLayoutPhase.Reduced )
						ShrinkTools( groupItem.Group, RibbonToolSize.Large );
					else if ( phase == RibbonLayoutPhase.Compressed )
						ShrinkTools( groupItem.Group, RibbonToolSize.Normal );
					else if ( phase == RibbonLayoutPhase.Collapsed )
						groupItem.SetIsCollapsed( true );

					groupItem.LayoutPhase = phase;
					groupItem.InvalidateLayoutItems();
					this.InvalidateLayout();
				}
			}
		}

		// Makes the tools of the group that are shown at the specified size one size smaller, where they allow it.
		// Tools with a size of their own (the preview of a gallery) shrink along with the large tools.
		private static void ShrinkTools( RibbonGroup group, RibbonToolSize fromSize )
		{
			foreach ( ToolBase tool in group.Tools )
			{
				ToolBase.ToolSizeInfo current = tool.CurrentToolSizeInfo;
				if ( null == current )
					continue;

				ToolBase.RibbonToolSizeInfo ribbonSize = current as ToolBase.RibbonToolSizeInfo;

				bool shrink = null != ribbonSize
					? ribbonSize.ToolSize == fromSize
					: fromSize == RibbonToolSize.Large;

				if ( !shrink )
					continue;

				ToolBase.ToolSizeInfo smaller = tool.GetSmallerToolSizeInfo( current );
				if ( null != smaller )
					tool.SetCurrentToolSize( smaller );
			}
		}

		#endregion // SetCurrentExtent

		#region ToString

		public override string ToString()
		{
			return "TabPage:" + ( null != this.tab ? this.tab.ToString() : string.Empty );
		}

		#endregion // ToString
	}

	#endregion // RibbonTabPageLayoutItem
}
