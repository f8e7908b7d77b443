using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinGrid
{
    /// <summary>
    /// An element that is created between each column scroll region.
    /// </summary>
    public class ColSplitterBarUIElement : SplitterUIElement
	{
        #region Constructor
        /// <summary>
		/// Creates a new splitter bar element.
		/// </summary>
		/// <param name="parent"></param>
		public ColSplitterBarUIElement(UIElement parent)
			: base(parent, true)
        {}
        #endregion // Constructor
        //
        #region Base Class Overrides

        #region InitAppearance

        /// <summary>
        /// Initializes the appearance of the splitter bar from the layout.
        /// </summary>
        /// <param name="appearance"></param>
        /// <param name="requestedProps"></param>
        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            UltraGridLayout layout = null != this.colScrollRegion ? this.colScrollRegion.Layout : null;

            if (null != layout)
            {
                layout.MergeLayoutAppearances(ref appearance, ref requestedProps, UltraGridLayout.LayoutAppearanceIndex.SplitterBarVerticalAppearance, StyleUtils.Role.ColScrollRegionSplitterBar, RoleState.Normal);
            }
        }

        #endregion // InitAppearance

		#region InitializeContexts
		internal void initialize( ColScrollRegion colScrollRegion )
		{
			// Set this so override of Rect prop works correctly
			//
			this.colScrollRegion = colScrollRegion;

			// Set primary context so the splitter element can be shown when
			// dragged
			//
			this.PrimaryContext = colScrollRegion;
		}

		/// <summary>
		/// Returns the ColScrollRegion to the left of this element.
		/// </summary>
		public ColScrollRegion ColScrollRegion { get { return this.colScrollRegion; } }
		#endregion

        #region BorderStyle

        /// <summary>
        /// Indicates the style of border the element has.
        /// </summary>
        public override UIElementBorderStyle BorderStyle
        {
            get
            {
				return this.colScrollRegion.Layout.BorderStyleSplitter;
			}
		}

		#endregion // BorderStyle

		#region SupportsLeftRightAdjustmentsFromPoint

		/// <summary>
		/// Called from UIElement to determine if the element supports left right adjustments
		/// </summary>
		/// <param name="point"></param>
		/// <returns>True to indicate that the element supports left right adjustments</returns>
		public override bool SupportsLeftRightAdjustmentsFromPoint(System.Drawing.Point point)
		{
			ColScrollRegionsCollection regions = this.ColScrollRegion.Layout.ColScrollRegions;
			int count = regions.Count;
			int thisIndex = this.ColScrollRegion.Index;

			// If both this and the next scroll region are fixed, the splitter can't be dragged.
			if (this.ColScrollRegion.SizingMode == SizingMode.Fixed &&
				regions[thisIndex + 1].SizingMode == SizingMode.Fixed)
				return false;

			// there has to be a sizable region after this splitter and one before it
			for ( int i = thisIndex + 1; i < count; i ++ )
			{
				if (regions[i].SizingMode == SizingMode.Free)
				{
					for ( int j = thisIndex; j >= 0; j -- )
					{
						if (regions[j].SizingMode == SizingMode.Free)
							return true;
					}
				}
			}

			return false;
		}

		#endregion // SupportsLeftRightAdjustmentsFromPoint
        
		#region ApplyAdjustment

		/// <summary>
		///  Called to apply an adjustment made by MouseMove 
		/// </summary>
		/// <param name="delta">Relative to starting position</param>
		public override void ApplyAdjustment(Point delta)
		{
			if ( 0 != delta.X )
			{
				ColScrollRegionsCollection regions = this.colScrollRegion.Layout.ColScrollRegions;

				// A fixed size region is not resized itself: the nearest sizable region
				// to its left is, and the fixed ones in between keep their width.
				//
				if ( this.colScrollRegion.SizingMode == SizingMode.Fixed )
				{
					for ( int i = this.colScrollRegion.Index; i >= 0; i-- )
					{
						regions.OnResize( regions[i], delta.X );

						if ( regions[i].SizingMode == SizingMode.Free )
							break;
					}
				}
				else
					regions.OnResize( this.colScrollRegion, delta.X );

				// move the fixed size regions that follow this one along with the splitter
				//
				for ( int i = this.colScrollRegion.Index + 1; i < regions.Count; i++ )
				{
					if ( regions[i].SizingMode != SizingMode.Fixed )
						break;

					regions.OnResize( regions[i], delta.X );
				}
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
			if (this.ColScrollRegion != null && this.ColScrollRegion.Layout.ActiveCell != null)
				this.ColScrollRegion.Layout.ActiveCell.ExitEditMode();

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
				return StyleUtils.GetRole(this.ColScrollRegion.Layout, StyleUtils.Role.ColScrollRegionSplitterBar);
			}
		}
		#endregion //UIRole

        #endregion // Base Class Overrides

        #region Private Data Members

        private ColScrollRegion colScrollRegion;
        #endregion Private Data Members
    }
}
