using System;
using System.Collections.Generic;
using System.Drawing;

namespace Infragistics.Win.UltraWinToolbars
{
	internal class DockRow
	{
		private UltraToolbarsDockArea ultraToolbarsDockArea;
		private List<UltraToolbarBase> toolbars = new List<UltraToolbarBase>(5);

        private Rectangle[] toolbarPositions = null;

        private int cachedLogicalHeight = 0;

        internal DockRow(UltraToolbarsDockArea ultraToolbarsDockArea) 
		{
            this.ultraToolbarsDockArea = ultraToolbarsDockArea;
		}

        internal void CalculateMetrics()
        {
            int areaExtent = this.DockAreaExtent;

			// Get widths from the toolbars themselves rather than calculating it ourselves,
			// and then update the width of the toolbar if necessary because of the spacing
			// before adjusting the tool widths.
			int[] widths;
            int[] positions = this.GetToolbarLogicalPositions(areaExtent, out widths);

            toolbarPositions = new Rectangle[positions.Length];

            if (positions.Length > 1)
            {
                bool fitsInRow = positions[positions.Length - 1] <= areaExtent;

                int logicalRowY = 0;
                int logicalRowXOffset = 0;

                int toolsInCurrentPhysicalRow = 0;
                int maxToolHeightForCurrentPhysicalRow = 0;
                int firstToolbarInCurrentPhysicalRow = 0;

				int numberOfToolbars = toolbars.Count;
				for (int i = 0; i < numberOfToolbars; i++)
				{
					int calculatedWidth;

					int curToolbarPosition = positions[i];
					int nextToolbarPosition = positions[i + 1];

					// We should use the desired width of the toolbar, which is the width
					// we should have already obtained above
					calculatedWidth = Math.Min(nextToolbarPosition - curToolbarPosition, widths[i]);

					UltraToolbarBase curToolbar = toolbars[i];

					int logicalRowWidth = nextToolbarPosition - positions[firstToolbarInCurrentPhysicalRow];

					if (toolsInCurrentPhysicalRow > 0 && logicalRowWidth > areaExtent )
					{
						// The number of toolbars in a physical row will be greater than 0 if there is already 
						// one or more toolbars in the row.  We've also determined that adding the new toolbar 
						// (the current toolbar being examined in this loop) would result in the logical row 
						// width exceeding the width of the dock area.  Therefore, we need to start a new physical 
						// row.
						// 
						// At this point, all of the toolbars in the for loop up to, but NOT INCLUDING, the 
						// current toolbar are in the physical row.

						// First, set the height of all of the toolbars in the physical row to that of the 
						// tallest toolbar.
						for (int j = firstToolbarInCurrentPhysicalRow; j < i; j++)
							toolbarPositions[j].Height = maxToolHeightForCurrentPhysicalRow;

						// Second, resize the last toolbar in the physical row to allow it to fill the entire 
						// physical width.
						int extraWidth = areaExtent - toolbarPositions[i - 1].X - toolbarPositions[i - 1].Width;
						this.AdjustToolbarWidths(extraWidth, firstToolbarInCurrentPhysicalRow, i - 1);

						// Adjust the logical Y position to reflect the amount of space taken up by the 
						// ultra toolbars in just completed physical row.
						logicalRowY += maxToolHeightForCurrentPhysicalRow;

						// Round the padding offset up when there is no toolbars manager or when
						// 'UltraToolbarsManager.MSColors' is available. Otherwise, round down.
						int padding = ultraToolbarsDockArea.ToolbarsManager != null ? this.Padding : 0;
						logicalRowY += ( ultraToolbarsDockArea.ToolbarsManager == null || ultraToolbarsDockArea.ToolbarsManager.MSColors != null )
							? ( padding + 1 ) / 2
							: padding / 2;
						
						logicalRowXOffset = positions[i];

						// Reset all of the "per" physical row variables.
						maxToolHeightForCurrentPhysicalRow = 0;
						toolsInCurrentPhysicalRow = 0;
						firstToolbarInCurrentPhysicalRow = i;
					}

					// Each time we iterate the loop we are adding another toolbar to the current physical row.
					toolsInCurrentPhysicalRow++;

					// The target area's width is based on the height of the tallest toolbar.  
					// Therefore, check for this current tool and update the tracking variable accordingly.
					if (curToolbar.VisibleResolved)
						maxToolHeightForCurrentPhysicalRow = Math.Max(maxToolHeightForCurrentPhysicalRow, curToolbar.Height);

					// If the row fits in the area, use the current toolbar's position in the row.
					// Otherwise, place the toolbar right after the previous toolbar in the physical row.
					int toolbarX;
					if (fitsInRow)
						toolbarX = positions[i] - logicalRowXOffset;
					else
					{
						// If the toolbar is the first in the physical row, it starts at the near edge.
						if ( i == firstToolbarInCurrentPhysicalRow )
							toolbarX = 0;
						else
							toolbarX = toolbarPositions[i - 1].Right;
					}

					// Create the new position for the physical destination of the current toolbar.
					toolbarPositions[i] = new Rectangle(
						toolbarX,
						logicalRowY,
						calculatedWidth,
						maxToolHeightForCurrentPhysicalRow);
				}

				// Fix the target heights for all of the toolbars in the last physical row that
				// was added to the dock row ...
				//
				for (int j = firstToolbarInCurrentPhysicalRow; j < numberOfToolbars; j++)
					toolbarPositions[j].Height = maxToolHeightForCurrentPhysicalRow;

				// ... and resize the last toolbar in the row if we aren't already at the left edge
				if (firstToolbarInCurrentPhysicalRow != 0)
				{
					int extraWidth = areaExtent - toolbarPositions[numberOfToolbars - 1].X 
						- toolbarPositions[numberOfToolbars - 1].Width;

					this.AdjustToolbarWidths(extraWidth, firstToolbarInCurrentPhysicalRow, numberOfToolbars - 1);
				}

                // create one last entry that indicates where the farthest edge of our row is.  We can use 
                // the X as an indication of that.
                toolbarPositions[positions.Length - 1] = new Rectangle(
                    toolbarPositions[numberOfToolbars - 1].Right,
                    toolbarPositions[numberOfToolbars - 1].Y,
                    0,
                    maxToolHeightForCurrentPhysicalRow);

                cachedLogicalHeight = logicalRowY + maxToolHeightForCurrentPhysicalRow;

                // Update the tool widths of the toolbars whose final width differs from the calculated one.
                for (int j = 0; j < numberOfToolbars; j++)
                {
                    UltraToolbarBase toolbar = this.toolbars[j];

                    if (toolbar != null 
                        && Math.Min((positions[j + 1] - positions[j]), widths[j]) != toolbarPositions[j].Width)
                        toolbar.AdjustToolWidths(toolbarPositions[j].Width);
                }
            }
        }
		internal int CalculateSingleRowLogicalHeight()
		{
			int logicalRowHeight = 0;

			try
			{
				Infragistics.Win.DrawUtility.BeginGraphicsCaching();

				foreach (UltraToolbarBase toolbar in toolbars)
				{
					if (toolbar != null &&
						toolbar.VisibleResolved)
						logicalRowHeight = Math.Max(logicalRowHeight, toolbar.Height);
				}
			}
			finally
			{
				Infragistics.Win.DrawUtility.EndGraphicsCaching();
			}

			return logicalRowHeight;
		}

		// We need to determine the positions of the toolbars as they will fit in this
		// physical row.  At the same time, we determine the widths since they might differ
		// from the calculated value if the toolbar calculates it differently (e.g. in the case of wrapping)
		//
		private int[] GetToolbarLogicalPositions(int extent, out int[] widths)
        {
            // Loop through all of the tools in the collection to get the logical size.
			int toolbarCount = toolbars.Count;
			int positionCount = toolbarCount + 1;
			int[] logicalPositions		= new int[positionCount];
			int[] targetPositions		= new int[positionCount];
			widths						= new int[positionCount];
			int[] minimumWidths			= new int[positionCount];


            int toolWidth;
            int minWidth;
            int minTotalWidth = 0;
            int toolsWidth = 0;
            int currentWidth = 0;
			int numberOfToolsToAdjust = 0;
			

            int i;

            for (i = 0; i < toolbarCount; i++)
            {
                UltraToolbarBase toolbar = this.toolbars[i];

                if (toolbar != null)
                {
					// We should always calculate the size, particularly so we get
					// the correct value if the toolbar wraps its tools since in
					// that case, the width can be different (wider) than before the
					// wrapping occurred.
					//
					if (extent > 0)
						toolbar.AdjustToolWidths(extent);

                    toolWidth = toolbar.Width;
                    minWidth = toolbar.MinimumWidth;

					widths[i] = toolWidth;
					minimumWidths[i] = minWidth;

					targetPositions[i] = toolbar.TargetPositionInDockedRow;

					if (i > 0 && targetPositions[i] > 0)
						numberOfToolsToAdjust++;

					logicalPositions[i] = Math.Max(currentWidth, toolbar.TargetPositionInDockedRow);
					
                    currentWidth = logicalPositions[i] + widths[i];
                    minTotalWidth += minimumWidths[i];
                    toolsWidth += widths[i];
                }
            }

			logicalPositions[toolbarCount] = currentWidth;

            // If the combined width of the toolbars in this physical row is less than the the width of 
			// the area being used by the dock area, then the toolbars are already in their target positions.
			if (currentWidth <= extent || extent == 0)
				return logicalPositions;


			// Adjust the widths, factoring in the positions we determined above
			//
			// ---------------------------------------------------------------------------------------------------
			int extraSpaceNeeded = currentWidth - extent;

			// Make more room for the toolbar by moving other toolbars to the right.
			for (i = toolbarCount; i >= 0; i--)
			{
				int spaceNeededShiftingToolbar = 0;

				// Get the positions and widths.
				if (i == 0)
				{
					int ourPosition = logicalPositions[i];
					spaceNeededShiftingToolbar = Math.Min(extraSpaceNeeded, ourPosition);
				}
				else
				{
					int logicalPos = logicalPositions[i];
					int previousPos = logicalPositions[i - 1];
					
					int positionShift = logicalPos - previousPos - widths[i - 1];

					spaceNeededShiftingToolbar = Math.Min(extraSpaceNeeded, positionShift);
				}

				if (spaceNeededShiftingToolbar > 0)
				{
					for (int j = i; j <= toolbarCount; j++)
					{
						logicalPositions[j] -= spaceNeededShiftingToolbar;

						if ( targetPositions[j] > 0)
							targetPositions[j] = Math.Min(targetPositions[j], logicalPositions[j]);
					}

					extraSpaceNeeded -= spaceNeededShiftingToolbar;

					if (extraSpaceNeeded < 1)
						// We have space for this toolbar, so we're done!
						return logicalPositions;
				}
            }

			// ---------------------------------------------------------------------------------------------------
			// Now see whether we have space by shrinking all toolbars to the left of the one we need to draw.
			int unTargetedRowWidth = 0;

			for (i = toolbarCount; i > 0; i--)
			{
				// If this one is targeted, it isn't free space, so break.
				if ( targetPositions[i - 1] > 0)
					break;

                unTargetedRowWidth += logicalPositions[i] - logicalPositions[i - 1] - minimumWidths[i - 1];
			}


            int toolbarWidth;
            int spaceNeeded;

            if (unTargetedRowWidth > 0)
            {
                int spaceToTake = Math.Min(extraSpaceNeeded, unTargetedRowWidth);

                float ratio = (float)spaceToTake / ((float)unTargetedRowWidth);

                for (i = toolbarCount; i > 0; i--)
                {
                    toolbarWidth = logicalPositions[i]
                        - logicalPositions[i - 1]
                        - minimumWidths[i - 1];

                    if ( targetPositions[i - 1] > 0)
                        toolbarWidth = Math.Min(toolbarWidth, spaceToTake);
                    else
                    {
                        float toolbarWidthFloat = (float)toolbarWidth * ratio;

                        if (toolbarWidthFloat % 1 > 0)
                            ++toolbarWidthFloat;

                        toolbarWidth = (int)toolbarWidthFloat;
                        toolbarWidth = Math.Min(toolbarWidth, spaceToTake);
                    }

                    for (int j = i; j <= toolbarCount; j++)
                        logicalPositions[j] -= toolbarWidth;

                    spaceToTake -= toolbarWidth;
                    extraSpaceNeeded -= toolbarWidth;

                    if (targetPositions[i - 1] > 0)
                        break;
                }
            }

			if (extraSpaceNeeded < 1) 
			{	// We have space for this toolbar, so we're done!
                // Fix the calculated positions to account for any adjusted widths.
                this.AdjustToolbarsBasedOnNewPositions(logicalPositions);
                return logicalPositions;
			}

			// ---------------------------------------------------------------------------------------------------
			// We don't have enough space from shifting toolbars only over to the left.  So
			// we continue in an fashion that does redistribute all the free space.
			int unShiftedGroupTotalWidth = 0;
			int unShiftedGroupStart = 0;

			for (i = 0; i < toolbarCount + 1; i++)
			{
				if (i == toolbarCount || (i > unShiftedGroupStart && targetPositions[i] > 0 && targetPositions[i] < logicalPositions[i]))
				{
					int spaceToTakeFromCurrentToolbar = Math.Min(unShiftedGroupTotalWidth, logicalPositions[i] - targetPositions[i]);
					spaceToTakeFromCurrentToolbar = Math.Min(extraSpaceNeeded, spaceToTakeFromCurrentToolbar);

					if (spaceToTakeFromCurrentToolbar > 0)
					{
						for (int j = unShiftedGroupStart; j < i; j++)
						{
							toolbarWidth = logicalPositions[j + 1]
								- logicalPositions[j]
								- minimumWidths[j];

							toolbarWidth = Math.Min(spaceToTakeFromCurrentToolbar, toolbarWidth);

							if (toolbarWidth > 0)
							{
								for (int k = j + 1; k <= toolbarCount; k++)
									logicalPositions[k] -= toolbarWidth;

								spaceToTakeFromCurrentToolbar -= toolbarWidth;
								extraSpaceNeeded -= toolbarWidth;

								if (spaceToTakeFromCurrentToolbar < 1)
									break;
							}
						}
					}

					unShiftedGroupStart = i;
					unShiftedGroupTotalWidth = 0;

					if (extraSpaceNeeded < 1 || i >= toolbarCount)
						break;
				}

				unShiftedGroupTotalWidth += logicalPositions[i + 1]
					- logicalPositions[i]
					- minimumWidths[i];
			}

			// Keep removing extra space even if it means shifting targeted toolbars away from their targeted positions.
			if (extraSpaceNeeded > 0) 
			{
				for (i = toolbarCount - 1; i >= 0; i--) 
				{
					int curSpace = i > 0
						? logicalPositions[i] - logicalPositions[i - 1] - minimumWidths[i - 1]
						: logicalPositions[i];

					if (curSpace > 0) 
					{
						toolbarWidth = Math.Min(curSpace, extraSpaceNeeded);
						extraSpaceNeeded -= toolbarWidth;

						for (int j = i; j < logicalPositions.Length; j++)
							logicalPositions[j] -= toolbarWidth;
					}
				}
			}

            // Fix the calculated positions to account for any adjusted widths.
            this.AdjustToolbarsBasedOnNewPositions(logicalPositions);
            return logicalPositions;
        }

        /// <summary>
        /// Adjusts the width of each toolbar to be the distance between the start of the next toolbar.
        /// </summary>
        private void AdjustToolbarsBasedOnNewPositions(int[] positions)
        {
            for (int i = 0; i < this.toolbars.Count; i++)
            {
                UltraToolbarBase toolbar = this.toolbars[i];

                if (toolbar != null)
                    toolbar.AdjustToolWidths(positions[i + 1] - positions[i]);
            }
        }

		private void AdjustToolbarWidths( int extraWidth, int firstToolbarInRow, int lastToolbarInRow )
		{
			// Check for toolbars that may need alter their width on a "first-in, last-out" basis.
			for (int i = lastToolbarInRow; i >= firstToolbarInRow; i--)
			{
				// Check for toolbars that are in wrap mode.
				if (this.toolbars[i].ToolsHaveBeenBumped)
				{
					int originalWidth = this.toolbarPositions[i].Width;

					// Reset the tool calculations, but this time, add to the width.
					this.toolbars[i].AdjustToolWidths(originalWidth + extraWidth);

					int newWidth = this.toolbars[i].Width;
					if (originalWidth != newWidth)
					{
						int amountWidened = newWidth - originalWidth;

						this.WidenToolbarInPhysicalRow(i, amountWidened, lastToolbarInRow);

						extraWidth -= amountWidened;

						if (extraWidth <= 0)
							return;
					}
				}
			}

			for (int i = lastToolbarInRow; i >= firstToolbarInRow; i--)
			{
				// Check for toolbars that are in wrap mode.
				if (this.toolbars[i].ToolsHaveBeenBumped)
				{
					this.WidenToolbarInPhysicalRow(i, extraWidth, lastToolbarInRow);
					return;
				}
			}
		}

		private void WidenToolbarInPhysicalRow(int toolbarIndex, int extraWidth, int lastToolbarInPhysicalRow)
		{
			// Widen the toolbar and shift the toolbars after it in the row.
			this.toolbarPositions[toolbarIndex].Width += extraWidth;
			for (int i = toolbarIndex + 1; i <= lastToolbarInPhysicalRow; i++)
				this.toolbarPositions[i].X += extraWidth;
		}

		internal List<UltraToolbarBase> Toolbars { get { return this.toolbars; } }		
        
        #region ResizeProperties

        internal int CachedLogicalHeight { get { return cachedLogicalHeight; } }

        /// <summary>
        /// Property that uses the resize logic from the dock area itself.
        /// </summary>
        private int DockAreaExtent { get { return this.ultraToolbarsDockArea.IsVertical ? this.ultraToolbarsDockArea.ClientAreaRect.Height : this.ultraToolbarsDockArea.ClientAreaRect.Width; } }

        internal int TotalToolbarWidth
        {
            get
            {
                int width = 0;

                foreach (UltraToolbarBase toolbar in this.toolbars)
                {
                    if (toolbar != null && toolbar.VisibleResolved)
                        width += toolbar.Width;
                }

                return width;
            }
        }

        internal int Padding
        {
            get
            {
                ToolbarSettings toolbarSettings = this.ultraToolbarsDockArea.ToolbarsManager.ToolbarSettings;

                switch (toolbarSettings.BorderStyleDocked)
                {
                    case UIElementBorderStyle.Inset:
                    case UIElementBorderStyle.Raised:
                    case UIElementBorderStyle.InsetSoft:
                    case UIElementBorderStyle.RaisedSoft:
                        return 0;

                    case UIElementBorderStyle.None:
                        return 2;

                    case UIElementBorderStyle.Default:
                        if (this.ultraToolbarsDockArea.ToolbarsManager.IsNonOffice2000Style)
                            return 1;

                        return 0;

                    default:
                        return 1;
                }
            }
        }

        internal Rectangle[] CachedToolbarPositions { get { return toolbarPositions; } }

        #endregion ResizeProperties

    }
}
