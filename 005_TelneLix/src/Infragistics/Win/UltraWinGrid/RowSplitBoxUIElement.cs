using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinGrid
{
    /// <summary>
    /// The split box element used to split off new row scroll regions.
    /// </summary>
    public class RowSplitBoxUIElement : SplitterUIElement
	{
        #region Constructor
        internal RowSplitBoxUIElement(UIElement parent, RowScrollRegionsCollection rowScrollRegions)
			: base(parent, false)
        {
            this.rowScrollRegions = rowScrollRegions;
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
            UltraGridLayout layout = null != this.rowScrollRegions ? this.rowScrollRegions.Layout : null;

            if (null != layout)
            {
                layout.MergeLayoutAppearances(ref appearance, ref requestedProps, UltraGridLayout.LayoutAppearanceIndex.SplitterBarHorizontalAppearance, StyleUtils.Role.RowScrollRegionSplitBox, RoleState.Normal);
			}
        }

        #endregion // InitAppearance

        #region BorderSides

		/// <summary>
		/// Returns the bitmask of sides to draw the border on (default is left and right). Since it is not in 
		/// the Appearance object (for note, will not resolve through cascaded appearance) it must be 
		/// prefaced by an 'Override' object.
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
				UltraGridLayout layout = null != this.rowScrollRegions ? this.rowScrollRegions.Layout : null;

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
			// than its own height.
			// 
			int height = delta.Y;
			Rectangle rect = this.Rect;
			if ( height > rect.Height )
            {
                Rectangle newRect = this.Rect;
                delta.Offset(newRect.Left, newRect.Top);
                rowScrollRegions.OnSplitBoxDrop(delta);
            }
		}

        #endregion // ApplyAdjustment

		#region OnMouseDown

		/// <summary>
		/// Called when the mouse button is pressedd on our element
		/// </summary>
		/// <param name="e"></param>
		/// <param name="adjustableArea"></param>
		/// <param name="captureMouseForElement"></param>
		/// <returns>True to cancel further processing</returns>
		protected override bool OnMouseDown(System.Windows.Forms.MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
		{
			bool cancelFurtherProcessing = base.OnMouseDown (e, adjustableArea, ref captureMouseForElement);
			// Exit edit mode on the active cell.
			if (this.rowScrollRegions != null && this.rowScrollRegions.Layout.ActiveCell != null)
			{
				this.rowScrollRegions.Layout.ActiveCell.ExitEditMode();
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
                return StyleUtils.GetRole(this.rowScrollRegions.Layout, StyleUtils.Role.RowScrollRegionSplitBox);
            }
		}
		#endregion //UIRole

        #endregion // Base Class Overrides

		#region Private Data Members

		private RowScrollRegionsCollection rowScrollRegions;
		#endregion Private Data Members
	}
}
