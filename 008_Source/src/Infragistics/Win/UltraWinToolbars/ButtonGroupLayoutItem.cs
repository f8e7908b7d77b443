// ButtonGroupLayoutItem: the layout item of the adjacent tools of a ribbon group that share a ButtonGroup; written
// from its callers (RibbonGroupLayoutItem, RibbonContainerLayoutItem, RibbonButtonGroupUIElement). It lays the
// tools of the group out in one row.
using System;
using System.Collections;
using System.Windows.Forms;
using Infragistics.Win.Layout;

namespace Infragistics.Win.UltraWinToolbars
{
	#region ButtonGroupLayoutItem

	/// <summary>
	/// A layout item holding the tools of one button group in a row.
	/// </summary>
	internal class ButtonGroupLayoutItem : RibbonContainerLayoutItem
	{
		#region Member Vars

		private string buttonGroup;
		private bool hasOnlyButtons = true;

		#endregion // Member Vars

		#region Constructor

		private ButtonGroupLayoutItem( string buttonGroup ) : base( Orientation.Horizontal )
		{
			this.buttonGroup = buttonGroup;
		}

		#endregion // Constructor

		#region Properties

		/// <summary>
		/// The name of the button group the tools share.
		/// </summary>
		internal string ButtonGroup
		{
			get { return this.buttonGroup; }
		}

		/// <summary>
		/// True when none of the tools of the group has an edit portion, a contained control or is a label, so
		/// that the buttons can be drawn joined.
		/// </summary>
		internal bool HasOnlyButtons
		{
			get { return this.hasOnlyButtons; }
		}

		#endregion // Properties

		#region CreateButtonGroupLayoutItem

		/// <summary>
		/// Creates the layout item for the tools starting at <paramref name="startIndex"/> that belong to the
		/// same button group as that tool. <paramref name="nextIndex"/> receives the index of the first tool
		/// after the group.
		/// </summary>
		internal static ButtonGroupLayoutItem CreateButtonGroupLayoutItem( ToolBase[] tools, int startIndex, Hashtable oldLayoutItems, out int nextIndex )
		{
			string buttonGroup = tools[startIndex].InstanceProps.ButtonGroup;
			ButtonGroupLayoutItem groupItem = new ButtonGroupLayoutItem( buttonGroup );

			int column = 0;
			int i = startIndex;

			for ( ; i < tools.Length; i++ )
			{
				ToolBase tool = tools[i];

				if ( !tool.HasInstanceProps || tool.InstanceProps.ButtonGroup != buttonGroup )
					break;

				if ( !tool.VisibleResolved )
					continue;

				RibbonToolLayoutItem toolItem = oldLayoutItems[tool] as RibbonToolLayoutItem;
				if ( null == toolItem )
					toolItem = new RibbonToolLayoutItem( tool );

				GridBagConstraint constraint = toolItem.Constraint;
				constraint.Reset();
				constraint.OriginX = column++;
				constraint.Fill = FillType.Vertical;

				groupItem.Add( toolItem );

				if ( null != tool.Editor || tool.IsControlContainer || tool is LabelTool )
					groupItem.hasOnlyButtons = false;
			}

			nextIndex = i;

			return groupItem;
		}

		#endregion // CreateButtonGroupLayoutItem

		#region ToString

		public override string ToString()
		{
			return "ButtonGroup:" + this.buttonGroup;
		}

		#endregion // ToString
	}

	#endregion // ButtonGroupLayoutItem
}
