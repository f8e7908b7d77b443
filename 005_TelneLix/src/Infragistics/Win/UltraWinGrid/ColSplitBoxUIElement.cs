using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinGrid
{
    /// <summary>
    /// The split box element used to split off new column scroll regions.
    /// </summary>
    public class ColSplitBoxUIElement : SplitterUIElement
	{
        #region Constructor
        internal ColSplitBoxUIElement(UIElement parent, ColScrollRegionsCollection colScrollRegions)
			: base(parent, true)
        {
            this.colScrollRegions = colScrollRegions;
        }

        #endregion // Constructor
        //
        #region Base Class Overrides

        #region InitAppearance

        /// <summary>
        /// Initializes the appearance of the split box from the layout.
        /// </summary>
        /// <param name="appearance"></param>
        /// <param name="requestedProps"></param>
        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            UltraGridLayout layout = null != this.colScrollRegions ? this.colScrollRegions.Layout : null;

            if (null != layout)
            {
                layout.MergeLayoutAppearances(ref appearance, ref requestedProps, UltraGridLayout.LayoutAppearanceIndex.SplitterBarVerticalAppearance, StyleUtils.Role.ColScrollRegionSplitBox, RoleState.Normal);
			}
        }

        #endregion // InitAppearance

        #region BorderSides

		/// <summary>
		/// Returns the sides the border is drawn on: all four.
		/// </summary>
		public override System.Windows.Forms.Border3DSide BorderSides
		{
			get
			{
					return Border3DSide.All;
			}
		}

        #endregion // BorderSides

		#region BorderStyle

		/// <summary>
		/// Indicates the style of border the element has.
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get
			{
				UltraGridLayout layout = null != this.colScrollRegions ? this.colScrollRegions.Layout : null;

				if ( null == layout )
					return base.BorderStyle;

				object val;
				
				const StyleUtils.CachedProperty borderStyleSplitBox = StyleUtils.CachedProperty.BorderStyleSplitBox;

				if ( !StyleUtils.GetCachedPropertyVal( layout, borderStyleSplitBox, out val ) )
					val = StyleUtils.CacheBorderStylePropertyValue(
						layout, borderStyleSplitBox, StyleUtils.Role.ScrollRegionSplitBox, UIElementBorderStyle.Default, base.BorderStyle );

				return (UIElementBorderStyle)val;
			}
		}

		#endregion // BorderStyle

		#region ApplyAdjustment

		/// <summary>
		/// Called to apply an adjustment made by MouseMove 
		/// </summary>
		/// <param name="delta">Relative to starting position</param>
		public override void ApplyAdjustment(Point delta)
		{
			// Only add a new region if the split box was dragged further
			// than its own width.
			// 
			int width = delta.X;
			Rectangle rect = this.Rect;
			if ( width > rect.Width )
            {
                delta.Offset(rect.Left, rect.Top);
                this.colScrollRegions.OnSplitBoxDrop(delta);
            }
		}

        #endregion // ApplyAdjustment

		#region OnMouseDown

		/// <summary>
		/// Called when the mouse button is pressed on our element
		/// </summary>
		/// <param name="e"></param>
		/// <param name="adjustableArea"></param>
		/// <param name="captureMouseForElement"></param>
		/// <returns>True to cancel further processing</returns>
		protected override bool OnMouseDown(System.Windows.Forms.MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
		{
			bool cancelFurtherProcessing = base.OnMouseDown (e, adjustableArea, ref captureMouseForElement);

			// Exit edit mode on the active cell.
			if (this.colScrollRegions != null && this.colScrollRegions.Layout.ActiveCell != null)
			{
				this.colScrollRegions.Layout.ActiveCell.ExitEditMode();
			}

			return cancelFurtherProcessing;
		}

		#endregion // OnMouseDown

		#region UIRole
		/// <summary>
		/// Returns the role of the element.
		/// </summary>
		public override UIRole UIRole
		{
			get
			{
                return StyleUtils.GetRole(this.colScrollRegions.Layout, StyleUtils.Role.ColScrollRegionSplitBox);
            }
		}
		#endregion //UIRole

        #endregion // Base Class Overrides

		#region Private Data Members

		private ColScrollRegionsCollection colScrollRegions;
		#endregion Private Data Members
	}
}
