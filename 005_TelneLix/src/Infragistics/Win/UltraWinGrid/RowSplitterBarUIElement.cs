using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinGrid
{
    /// <summary>
    /// An element that is created between each row scroll region.
    /// </summary>
    public class RowSplitterBarUIElement : SplitterUIElement
	{
        #region Constructor
        /// <summary>
		/// Creates a new splitter bar element.
		/// </summary>
		/// <param name="parent"></param>
		public RowSplitterBarUIElement(UIElement parent)
			: base(parent, false)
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
            UltraGridLayout layout = null != this.RowScrollRegion ? this.RowScrollRegion.Layout : null;

            if (null != layout)
            {
                layout.MergeLayoutAppearances(ref appearance, ref requestedProps, UltraGridLayout.LayoutAppearanceIndex.SplitterBarHorizontalAppearance, StyleUtils.Role.RowScrollRegionSplitterBar, RoleState.Normal);
            }
        }

        #endregion // InitAppearance

		#region InitializeContexts
		internal void initialize( RowScrollRegion rowScrollRegion )
		{
			// Set this so override of Rect prop works correctly
			//
			this.rowScrollRegion = rowScrollRegion;

			// Set primary context so the splitter element can be shown when
			// dragged
			//
			this.PrimaryContext = rowScrollRegion;
		}

		/// <summary>
		/// Returns the RowScrollRegion containing this element.
		/// </summary>
		public RowScrollRegion RowScrollRegion { get { return rowScrollRegion; } }
		#endregion
        #region BorderStyle

        /// <summary>
        /// Indicates the style of border the element has.
        /// </summary>
        public override UIElementBorderStyle BorderStyle
        {
            get
            {
				return rowScrollRegion.Layout.BorderStyleSplitter;
			}
		}

		#endregion // BorderStyle

		#region SupportsUpDownAdjustmentsFromPoint

		/// <summary>
		/// Called from UIElement to determine if the element support up down adjustments
		/// </summary>
		/// <param name="point"></param>
		/// <returns>True to indicate that the element supports up down adjustments</returns>
		public override bool SupportsUpDownAdjustmentsFromPoint(System.Drawing.Point point)
		{
			int count = this.RowScrollRegion.Layout.RowScrollRegions.Count;
			int thisIndex = this.RowScrollRegion.Index;

			// If both this and the next scroll region are fixed, the splitter can't be dragged.
			if (this.RowScrollRegion.SizingMode == SizingMode.Fixed &&
				this.RowScrollRegion.Layout.RowScrollRegions[thisIndex + 1].SizingMode == SizingMode.Fixed)
				return false;

			// we should also make sure that we have a sizable region following our scroll region
			for ( int i = thisIndex + 1; i < count; i ++ )
			{
				if (this.RowScrollRegion.Layout.RowScrollRegions[i].SizingMode == SizingMode.Free)
				{
					// make sure there's a sizable region before, as well
					for ( int j = thisIndex; j >= 0; j -- )
					{
						if (this.RowScrollRegion.Layout.RowScrollRegions[j].SizingMode == SizingMode.Free)
							return true;
					}
				}
			}

			return false;
		}


		#endregion // SupportsUpDownAdjustmentsFromPoint
        
		#region ApplyAdjustment

		/// <summary>
		///  Called to apply an adjustment made by MouseMove 
		/// </summary>
		/// <param name="delta">Relative to starting position</param>
		public override void ApplyAdjustment(Point delta)
		{
			if ( 0 != delta.Y )
			{
				// For fixed sizing mode, instead of directly resizing this scroll
				// region, resize the row scroll regions in the previous direction.
				//
				// check for a fixed sizing mode and see if there is a prior
				// row scroll regions which is sizable first
				//
				if ( this.rowScrollRegion.SizingMode == SizingMode.Fixed )
				{
					for ( int i = this.rowScrollRegion.Index; i >= 0; i-- )
					{
						if (this.rowScrollRegion.Layout.RowScrollRegions[i].SizingMode == SizingMode.Free)
						{
							this.rowScrollRegion.Layout.RowScrollRegions.OnResize( this.rowScrollRegion.Layout.RowScrollRegions[i], delta.Y );
							break;
						}
					
						// offset the other panes to keep the split location
						//
						this.rowScrollRegion.Layout.RowScrollRegions.OnResize(this.rowScrollRegion.Layout.RowScrollRegions[i], delta.Y);
					}
				}
				else
					this.rowScrollRegion.Layout.RowScrollRegions.OnResize( this.rowScrollRegion, delta.Y );

				// now walk to the end of the collection resizing any regions after this one that have a fixed sizing mode
				//
				for ( int i = this.rowScrollRegion.Index+1; i < this.rowScrollRegion.Layout.RowScrollRegions.Count; i++ )
				{
					if ( this.rowScrollRegion.Layout.RowScrollRegions[i].SizingMode != SizingMode.Fixed )
						break;

					// offset the other panes to keep the split location
					//
					this.rowScrollRegion.Layout.RowScrollRegions.OnResize(this.rowScrollRegion.Layout.RowScrollRegions[i], delta.Y);
				}
				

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
			if (this.RowScrollRegion != null)
			{
				if (this.RowScrollRegion.Layout.ActiveCell != null)
					this.RowScrollRegion.Layout.ActiveCell.ExitEditMode();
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
				return StyleUtils.GetRole(this.RowScrollRegion.Layout, StyleUtils.Role.RowScrollRegionSplitterBar);
			}
		}
		#endregion //UIRole

        #endregion // Base Class Overrides

        #region Private Data Members

        private RowScrollRegion rowScrollRegion;
        #endregion Private Data Members
    }
}
