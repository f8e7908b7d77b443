/*
 * Lays out a toolbar's tools in rows and works out the area they occupy, and also presents the
 * toolbar to accessibility clients. ToolAreaInformation.FromToolbar starts from a bounding
 * rectangle and trims it in a fixed order: docked borders, padding, navigation buttons, the recent
 * history button and the grab handle. It then asks the toolbar for a ToolbarMetrics sized to what
 * is left. ToolbarMetrics splits the visible tools into ToolGroup objects, each starting at a
 * first-in-group tool. For each candidate width it clears its shared row list and lets every
 * group, in order, append its tools to ToolbarToolRow objects. The resulting rows feed both the
 * Size calculation and keyboard up/down navigation, which matches tools across rows by horizontal
 * offset. ToolbarAccessibleObject exposes the tools, window buttons, navigation buttons and quick
 * customize tool as one ordered child list.
 */
using System;
using System.Drawing;
using Infragistics.Win;
using Infragistics.Shared;
using System.Windows.Forms;
using System.Collections;

using System.Collections.Generic;



namespace Infragistics.Win.UltraWinToolbars
{
	#region UltraToolbarBase

	/// <summary>
	/// Encapsulates a toolbar (UltraToolbar, NavigationToolbar)
	/// </summary>
    public abstract partial class UltraToolbarBase
    {
		#region ToolAreaInformation

		/// <summary>
		/// Result of FromToolbar; the navigation button rectangles and GrabHandleArea stay
		/// Rectangle.Empty when the toolbar shows none of them.
		/// </summary>
		internal struct ToolAreaInformation
		{
			/// <summary>
			/// Space left for the tools themselves once borders, padding, navigation buttons and
			/// the grab handle have been removed.
			/// </summary>
			public Rectangle ToolArea;
			public Rectangle GrabHandleArea;
			/// <summary>
			/// Point where laying out the first tool begins; for a vertical toolbar this is the
			/// top-right corner of the padded area.
			/// </summary>
			public Point FirstToolLocation;
			/// <summary>
			/// Row layout computed for ToolArea's size, or for the floating size when the toolbar
			/// floats.
			/// </summary>
			public ToolbarMetrics ToolbarMetrics;
			/// <summary>
			/// Bounds of the navigation buttons placed before the tools.
			/// </summary>
			public Rectangle NavigationToolbarButtonArea;
			/// <summary>
			/// Bounds of the recent history button, placed just after the navigation buttons.
			/// </summary>
			public Rectangle NavigationToolbarRecentFilesButtonArea;

			/// <summary>
			/// Each step shrinks ToolArea from the left or top and reads rectangles set by earlier
			/// steps: the recent history button is centred on the navigation button area, and the
			/// grab handle is measured from the border-free area. Reordering the steps therefore
			/// moves every later rectangle.
			/// </summary>
			internal static ToolAreaInformation FromToolbar( UltraToolbarBase toolbar, Rectangle overallArea )
			{
				ToolAreaInformation info = new ToolAreaInformation();
				Rectangle area = overallArea;
				UltraToolbar ultraToolbar = toolbar as UltraToolbar;

				// Exclude the docked borders.
				//
				if ( !toolbar.IsFloating )
				{
					// Only docked toolbars lose border space here; a floating toolbar keeps the
					// whole overallArea.
					UIElementBorderWidths borderWidths = toolbar.CalculateBorderWidths( toolbar.BorderStyleDockedResolved );

					// When opposite sides match, one Inflate shrinks both at once; for example
					// widths of 2 on every side turn a 100x30 area at (0,0) into 96x26 at (2,2).
					if ( borderWidths.Left == borderWidths.Right && borderWidths.Top == borderWidths.Bottom )
					{
						area.Inflate( -borderWidths.Left, -borderWidths.Top );
					}
					else
					{
						// For unequal borders each side is handled on its own: left and top move
						// the origin and shrink the size, while right and bottom only shrink the
						// size.
						if ( borderWidths.Left > 0 )
						{
							area.Width -= borderWidths.Left;
							area.Offset( borderWidths.Left, 0 );
						}

						if ( borderWidths.Top > 0 )
						{
							area.Height -= borderWidths.Top;
							area.Offset( 0, borderWidths.Top );
						}

						if ( borderWidths.Right > 0 )
							area.Width -= borderWidths.Right;

						if ( borderWidths.Bottom > 0 )
							area.Height -= borderWidths.Bottom;
					}
				}

				// From here on `area` is left unchanged and serves as the border-free reference
				// that the grab handle is positioned against.
				info.ToolArea = area;
				info.GrabHandleArea = Rectangle.Empty;

				// Padding values are read once here and applied differently depending on
				// orientation.
				int paddingLeft = toolbar.PaddingLeftResolved;
				int paddingTop = toolbar.PaddingTopResolved;
				int paddingRight = toolbar.PaddingRightResolved;
				int paddingBottom = toolbar.PaddingBottomResolved;
				int verticalPadding = paddingTop + paddingBottom;
				int horizontalPadding = paddingLeft + paddingRight;
				bool isFloating = toolbar.IsFloating;

				// Set now so that every later branch only has to move FirstToolLocation forward.
				info.FirstToolLocation = info.ToolArea.Location;

				// Exclude the padding.
				//
				if ( toolbar.IsVertical )
				{
					// Vertical padding is applied rotated. With padding left 2, top 1, right 3 and
					// bottom 4, X grows by 4, Y grows by 2, Width shrinks by 5 (top + bottom) and
					// Height shrinks by 5 (left + right).
					info.ToolArea.X += paddingBottom;
					info.ToolArea.Y += paddingLeft;
					info.ToolArea.Width -= verticalPadding;
					info.ToolArea.Height -= horizontalPadding;
					// Tools in a vertical toolbar are laid out starting from the right edge of the
					// padded area.
					info.FirstToolLocation = new Point( info.ToolArea.Right, info.ToolArea.Y );
				}
				else
				{
					// The toolbar of a control container tearaway tool uses the whole area.
					//
					if ( null == ultraToolbar || null == ultraToolbar.TearawayToolOwner || !ultraToolbar.TearawayToolOwner.IsControlContainer )
					{
						// For example, padding left 2, top 1, right 3 and bottom 4 on a 100x30
						// area at (0,0) gives 95x25 at (2,1).
						info.ToolArea.X += paddingLeft;
						info.ToolArea.Y += paddingTop;
						info.ToolArea.Width -= horizontalPadding;
						info.ToolArea.Height -= verticalPadding;
					}

					// For a control container tearaway this is the unpadded location, because the
					// padding step above was skipped.
					info.FirstToolLocation = info.ToolArea.Location;
				}

				// The navigation buttons come before the tools.
				//
				info.NavigationToolbarButtonArea = Rectangle.Empty;
				// The base toolbar reports a width of 0, so this block only runs for toolbars that
				// override the width.
				if ( toolbar.NavigationToolbarButtonAreaWidth > 0 )
				{
					// Leaves a 3 pixel gap before the navigation buttons; the same 3 pixels are
					// taken off the width at 123.
					info.ToolArea.X += 3;
					info.NavigationToolbarButtonArea.X = info.ToolArea.X;
					info.NavigationToolbarButtonArea.Width = toolbar.NavigationToolbarButtonAreaWidth;

					// Centres the buttons vertically below a 4 pixel top offset. For example, with
					// a ToolArea height of 40 and a button height of 25, extraHeight is 8 and Y
					// becomes top + 4 + 4. A negative extraHeight moves the buttons up, because
					// integer division keeps the sign.
					int extraHeight = info.ToolArea.Height - ( toolbar.NavigationToolbarButtonAreaHeight + 4 + 3 );
					info.NavigationToolbarButtonArea.Y = info.ToolArea.Y + 4 + extraHeight / 2;
					info.NavigationToolbarButtonArea.Height = toolbar.NavigationToolbarButtonAreaHeight;

					// X has moved by 3 + button width in total, and the next line shrinks Width by
					// the same amount so the right edge stays put.
					info.ToolArea.X += toolbar.NavigationToolbarButtonAreaWidth;
					info.ToolArea.Width -= toolbar.NavigationToolbarButtonAreaWidth + 3;
					info.FirstToolLocation = info.ToolArea.Location;
					// Adds back 7, the same 4 + 3 that were allowed for when centring the buttons
					// above.
					info.ToolArea.Height += 7;
				}

				// Followed by the recent history button.
				//
				info.NavigationToolbarRecentFilesButtonArea = Rectangle.Empty;
				// Also non-zero only for toolbars that override it; it lays the button out after
				// whatever navigation buttons were placed.
				if ( toolbar.NavigationToolbarRecentHistoryButtonWidth > 0 )
				{
					// The configurable gap before the button applies only to a NavigationToolbar;
					// every other toolbar uses 0.
					int buttonOffset = 0;
					NavigationToolbar navigationToolbar = toolbar as NavigationToolbar;
					if ( null != navigationToolbar )
						buttonOffset = navigationToolbar.Settings.RecentHistoryButtonOffsetResolved;

					int buttonWidth = toolbar.NavigationToolbarRecentHistoryButtonWidth;

					info.NavigationToolbarRecentFilesButtonArea.X = info.ToolArea.X + buttonOffset;
					info.NavigationToolbarRecentFilesButtonArea.Width = buttonWidth;

					// The button is centred against the navigation button area using a fixed 23
					// rather than its own height. For example, a navigation area 27 high at Y=10
					// gives extraHeight 4 and Y=12.
					int extraHeight = info.NavigationToolbarButtonArea.Height - 23;
					info.NavigationToolbarRecentFilesButtonArea.Y = info.NavigationToolbarButtonArea.Y + extraHeight / 2;
					info.NavigationToolbarRecentFilesButtonArea.Height = toolbar.NavigationToolbarRecentHistoryButtonHeight;

					// Moves past the button, its offset and a 2 pixel gap; the width shrinks by
					// the same amount so the right edge is kept.
					info.ToolArea.X += buttonWidth + buttonOffset + 2;
					info.ToolArea.Width -= buttonWidth + buttonOffset + 2;
					info.FirstToolLocation = info.ToolArea.Location;
				}

				// Make room for the grab handle.
				//
				if ( toolbar.GrabHandleWidth > 0 )
				{
					// In a vertical toolbar the grab handle runs across the top, spanning the full
					// tool width and starting 3 pixels below the border-free top.
					if ( toolbar.IsVertical )
					{
						info.GrabHandleArea.X = info.ToolArea.X;
						info.GrabHandleArea.Width = info.ToolArea.Width;
						info.GrabHandleArea.Y = area.Y + GRABHANDLE_PADDING;
						info.GrabHandleArea.Height = toolbar.ToolbarsManager.VerticalToolbarGrabHandleHeightResolved;

						// Measured from the border-free top rather than from ToolArea, so it is
						// added on top of the padding already applied. For example, a handle
						// height of 5 gives 4 + 3 + 5 = 12 pixels.
						int grabHandleExtent = GRABHANDLE_PADDING_AFTER + info.GrabHandleArea.Bottom - area.Top;
						info.FirstToolLocation.Y += grabHandleExtent;
						info.ToolArea.Y += grabHandleExtent;
						info.ToolArea.Height -= grabHandleExtent;
					}
					else
					{
						// In a horizontal toolbar the grab handle sits 3 pixels right of the
						// border-free left edge and spans the tool area's height.
						info.GrabHandleArea.X = area.X + GRABHANDLE_PADDING;
						info.GrabHandleArea.Width = toolbar.ToolbarsManager.HorizontalToolbarGrabHandleWidthResolved;
						info.GrabHandleArea.Y = info.ToolArea.Y;
						info.GrabHandleArea.Height = info.ToolArea.Height;

						// For example, a handle width of 5 gives an extent of 4 + 3 + 5 = 12,
						// which pushes the tools 12 pixels right of wherever padding and
						// navigation buttons had left them.
						int grabHandleExtent = GRABHANDLE_PADDING_AFTER + info.GrabHandleArea.Right - area.Left;
						info.FirstToolLocation.X += grabHandleExtent;
						info.ToolArea.X += grabHandleExtent;
						info.ToolArea.Width -= grabHandleExtent;
					}
				}

				// A floating UltraToolbar is measured at its stored floating size. A vertical
				// toolbar passes width and height swapped, so rows are computed as if it were
				// horizontal. Size.Empty as the delta means no height-driven width search is done.
				if ( isFloating && null != ultraToolbar )
					info.ToolbarMetrics = toolbar.GetMetrics( ultraToolbar.FloatingSizeWithoutPadding, Size.Empty );
				else if ( toolbar.IsVertical )
					info.ToolbarMetrics = toolbar.GetMetrics( new Size( info.ToolArea.Size.Height, info.ToolArea.Size.Width ), Size.Empty );
				else
					info.ToolbarMetrics = toolbar.GetMetrics( info.ToolArea.Size, Size.Empty );

				return info;
			}
		}

		#endregion // ToolAreaInformation

		#region ToolbarMetrics

		/// <summary>
		/// Holds the rows produced for one toolbar at one width. The constructor computes them, and
		/// CalculateFloatingMetrics can be called again to redo them for another size.
		/// </summary>
		internal sealed class ToolbarMetrics
		{
			#region member variables

            private UltraToolbarBase toolbar;
            /// <summary>
            /// Rows from top to bottom. Every layout pass clears this list and the groups refill it
            /// through GetLastToolRow and InternalAddRow.
            /// </summary>
            private List<ToolbarToolRow> toolRows;

			#endregion //member variables

			#region constructor

			/// <summary>
			/// An empty cachedSize makes the layout start from the whole virtual screen; otherwise
			/// cachedSize plus delta is the starting box.
			/// </summary>
			internal ToolbarMetrics( UltraToolbarBase toolbar, Size cachedSize, Size delta )
			{
                this.toolbar = toolbar;

                // The 10 is only an initial capacity; more rows are added as needed.
                this.toolRows = new List<ToolbarToolRow>( 10 );

                this.CalculateFloatingMetrics( cachedSize, delta );
			}

			#endregion //constructor

			#region Private/Internal Methods
			
			#region CalculatFloatingMetrics


			/// <summary>
			/// Works out the box available, builds the groups, lays them out once at the widest
			/// allowed width, then narrows or widens according to the sign of delta.Height. The
			/// try/finally keeps EndGraphicsCaching paired with BeginGraphicsCaching, including on
			/// the early return when there is nothing to lay out.
			/// </summary>
			internal void CalculateFloatingMetrics( Size cachedSize, Size delta )
			{
				try
				{
					Infragistics.Win.DrawUtility.BeginGraphicsCaching( );

					// If we are not dealing with a floating toolbar (like
					// the quickcustomize toolbar) don't take into account
					// the extra border widths
					//
					int borderWidths = (null != this.Toolbar && null != this.Toolbar.ToolbarsManager) ? 3 : 6;
					// Only a floating toolbar loses border space horizontally, while the height
					// below always loses borderWidths.
					int padding = this.Toolbar.IsFloating ? borderWidths : 0;

					Size workingAreaSize;

					// With no cached size, the start is the virtual screen less borders and the
					// caption height. That is the manager's floating caption height, or the system
					// tool window caption height when there is no manager.
					if (cachedSize == Size.Empty)
					{
						// Use the virtual screen so that multiple monitors are taken into account.
						//
						workingAreaSize = SystemInformation.VirtualScreen.Size;
						workingAreaSize.Width -= padding;
						workingAreaSize.Height -= borderWidths;

						if (this.Toolbar == null || this.Toolbar.ShowFloatingWindowCaption)
						{
							if ( null != this.Toolbar && null != this.Toolbar.ToolbarsManager )
								workingAreaSize.Height -= this.Toolbar.ToolbarsManager.FloatingToolbarCaptionHeight;
							else
								workingAreaSize.Height -= SystemInformation.ToolWindowCaptionHeight;
						}
					}
					else
					{
						// Applies delta to the cached size but caps each side at the virtual
						// screen less the same borders and caption. For example, 300x100 with a
						// delta of 0x40, a screen height of 1080, borders of 3 and a caption of 18
						// gives a height of min(140, 1059) = 140.
						workingAreaSize = cachedSize;

						// We need to make sure that we're not larger than the screen
						// or else we'll wind up puting up a horizontal scrollbar, which
						// can be on indefinitely.
						//
						workingAreaSize.Width = Math.Min(workingAreaSize.Width + delta.Width,
							SystemInformation.VirtualScreen.Size.Width - padding);

						int height = SystemInformation.VirtualScreen.Size.Height - borderWidths;
						if ( this.Toolbar == null || this.Toolbar.ShowFloatingWindowCaption )
						{
							if ( null != this.Toolbar && null != this.Toolbar.ToolbarsManager )
								height -= this.Toolbar.ToolbarsManager.FloatingToolbarCaptionHeight;
							else
								height -= SystemInformation.ToolWindowCaptionHeight;
						}
						workingAreaSize.Height = Math.Min( workingAreaSize.Height + delta.Height,
							height );
					}

					// Counts groups rather than tools. The first visible tool always opens a group
					// even without IsFirstInGroupResolved, and later tools open one only when
					// flagged. Visible tools A, B (first in group) and C give 2.
					int visibleToolCount = 0;
					// We need to know if to break to a new line
					// when we hit the first item in a group
					//
					bool addLineBreakOnGroupFirst = false;

					// how many "groups" of tools are there, separated by one-pixel separators? 
					//
					int i;
					for ( i = 0; i < this.Toolbar.Tools.Count; i++ )
					{
						ToolBase tool = this.Toolbar.Tools[i];
						if (tool.VisibleResolved)
						{
							if (tool.IsFirstInGroupResolved || !addLineBreakOnGroupFirst)
							{
								visibleToolCount++;
								addLineBreakOnGroupFirst = true;
							}
						}
					}

					// With no visible tools, a single group is still built when any special tool
					// (quick customize, close, new-tool placeholder, extra tools or system menu)
					// exists. Otherwise the rows are emptied and Size falls back to its minimum
					// height.
					if ( 0 == visibleToolCount )
					{
						if ( this.Toolbar.QuickCustomizeToolWidth > 0 
							|| null != this.Toolbar.CloseWindowTool
							|| null != this.Toolbar.Tools.NewToolPlaceHolder
							|| this.Toolbar.ExtraTools.Length > 0
							|| this.Toolbar.SystemMenuToolSize.Width > 0 )
						{
							visibleToolCount = 1;
						}
						else
						{
							this.toolRows.Clear( );
							return;
						}
					}

					ToolGroup[] toolGroups = new ToolGroup[visibleToolCount];
                    int groupIndex = 0;
					// These running extremes treat 0 as unset, so the first group that reports a
					// value sets them and later groups only tighten them.
					int narrowestToolWidth = 0;
					int widestToolWidth = 0;
					int shortestToolHeight = 0;
					int tallestToolHeight = 0;

					if ( addLineBreakOnGroupFirst )
					{
						addLineBreakOnGroupFirst = false;
						// The same group-start rule as the counting loop, so exactly
						// visibleToolCount groups are created. Each ToolGroup collects tools from
						// its first tool up to the next group start.
						for (i = 0; i < this.Toolbar.Tools.Count; i++)
						{
							ToolBase tool = this.Toolbar.Tools[i];
							if (tool.VisibleResolved)
							{
								if (tool.IsFirstInGroupResolved || !addLineBreakOnGroupFirst)
								{
									addLineBreakOnGroupFirst = true;
									toolGroups[groupIndex] = new ToolGroup(this, tool);

									if (narrowestToolWidth == 0)
										narrowestToolWidth = toolGroups[groupIndex].NarrowestToolWidth;
									else
										narrowestToolWidth = Math.Min(narrowestToolWidth, toolGroups[groupIndex].NarrowestToolWidth);

                                    if (shortestToolHeight == 0)
                                        shortestToolHeight = toolGroups[groupIndex].ShortestToolHeight;
                                    else
										shortestToolHeight = Math.Min(shortestToolHeight, toolGroups[groupIndex].ShortestToolHeight);

                                    if (widestToolWidth == 0)
                                        widestToolWidth = toolGroups[groupIndex].WidestToolWidth;
                                    else
                                        widestToolWidth = Math.Max(widestToolWidth, toolGroups[groupIndex].WidestToolWidth);

                                    if (tallestToolHeight == 0)
                                        tallestToolHeight = toolGroups[groupIndex].TallestToolHeight;
                                    else
                                        tallestToolHeight = Math.Max(tallestToolHeight, toolGroups[groupIndex].TallestToolHeight);

									groupIndex++;
								}
							}
						}
                    }
					else
					{
						// There are no visible tools, so use a single group for the
						// remaining special tools.
						//
						toolGroups[0] = new ToolGroup(this, null);
						narrowestToolWidth = toolGroups[0].NarrowestToolWidth;
						shortestToolHeight = toolGroups[0].ShortestToolHeight;
                        widestToolWidth = toolGroups[0].WidestToolWidth;
                        tallestToolHeight = toolGroups[0].TallestToolHeight;
					}

					// Start with the available width and keep decreasing it as long as the height
					// allows. The widest tool is always our minimum since we can never get to a width
					// for the set of tools that is smaller than the width of the widest tool.
					//
					int maxWidth = workingAreaSize.Width;
					// When tools are restricted to the toolbar width, the widest tool is capped so
					// the narrowing loop below can never ask for a width wider than the available
					// space.
					if (this.Toolbar.RestrictToolToToolbarWidth && widestToolWidth > maxWidth)
						widestToolWidth = maxWidth;

					// The first pass uses the full available width, or the widest tool if that is
					// larger, which gives the fewest rows.
					this.CalculateFloatingMetricsHelper( toolGroups, Math.Max( widestToolWidth, maxWidth ) );

					// Support expanding and shrinking the drop down height.
					#region delta height

					if ( delta.Height != 0 )
					{
						// User is increasing the drop down height
						if ( delta.Height > 0 ) 
						{
							// Growing the height narrows the width in steps of the narrowest tool,
							// never below the widest tool, until the rows are tall enough. For
							// example, widths go 600, 577, 554 and so on with a narrowest tool of
							// 23, stopping at 80 if the widest is 80.
							while ( maxWidth > widestToolWidth ) 
							{
								Size size = this.Size;
								// Tall enough means within half of the shortest tool's height of
								// the target height.
								if ( size.Height >= workingAreaSize.Height - shortestToolHeight / 2 )
									break;

								// Back up to the next larger width
								maxWidth = Math.Max( widestToolWidth, maxWidth - narrowestToolWidth );
								this.CalculateFloatingMetricsHelper( toolGroups, maxWidth );
							}
						}

						// User is decreasing the drop down height
						if ( delta.Height < 0 ) 
						{
							// Shrinking the height widens the width in narrowest-tool steps while
							// there is more than one row and the rows still reach at least half a
							// short tool past the target height.
							while ( this.toolRows.Count > 1 ) 
							{
								Size size = this.Size;
								if ( size.Height < workingAreaSize.Height + shortestToolHeight / 2 )
									break;

								// Go the next smaller width
								maxWidth = Math.Min( SystemInformation.VirtualScreen.Width - padding,
									maxWidth + narrowestToolWidth );
								this.CalculateFloatingMetricsHelper( toolGroups, maxWidth );

								// Dont' try to go any smaller than the screen width
								if ( maxWidth >= SystemInformation.VirtualScreen.Width - padding )
									break;
							}
						}
					}
					#endregion

					// Size includes padding plus grab handle, borders and other extras. Only
					// padding is removed here, so the remainder can exceed maxWidth, and one more
					// pass then uses that width + 1 as the limit.
					Size sz = this.Size;

					sz.Width -= this.Toolbar.PaddingLeftResolved + this.Toolbar.PaddingRightResolved;
					sz.Height -= this.Toolbar.PaddingTopResolved + this.Toolbar.PaddingBottomResolved;

					if ( sz.Width > maxWidth )
						this.CalculateFloatingMetricsHelper( toolGroups, sz.Width + 1 );
				}
				finally
				{
					Infragistics.Win.DrawUtility.EndGraphicsCaching( );
				}
			}

            /// <summary>
            /// Rows are rebuilt from scratch. Groups append in array order to the shared last row,
            /// so a group can continue on the row the previous group ended on.
            /// </summary>
            private void CalculateFloatingMetricsHelper( UltraToolbarBase.ToolGroup[] toolGroups, int maxWidth )
            {
                // Clear all the rows
                this.toolRows.Clear();

                for (int groupIndex = 0; groupIndex < toolGroups.Length; groupIndex++)
                    toolGroups[groupIndex].CalculateMetrics(maxWidth);
            }
			#endregion CalculatFloatingMetrics		

			#region GetToolAbove

            /// <summary>
            /// Scans rows from bottom to top. With a start tool, rows are skipped up to and
            /// including the one that holds it, and that tool's horizontal offset becomes the
            /// target. Each higher row is then asked for the tool nearest that offset. With a null
            /// start tool the target is 0 and the bottom row is searched first.
            /// </summary>
            internal ToolBase GetToolAbove(ToolBase startAtTool,
                bool selectableToolsOnly,
                bool wrapAround)
            {
                if (this.toolRows == null || this.toolRows.Count < 0)
                    return null;

                int toolOffset = 0;
                ToolBase toolAbove = null;
                ToolbarToolRow currentToolRow = null;

                for (int i = this.toolRows.Count - 1; i >= 0; i--)
                {
                    ToolbarToolRow row = this.toolRows[i];

                    if (startAtTool != null)
                    {
                        if (currentToolRow == null)
                        {
                            if (row.Contains(startAtTool))
                            {
                                currentToolRow = row;
                                toolOffset = currentToolRow.GetToolOffset(startAtTool);
                            }
                            // The start tool's own row is never searched, so the result always
                            // comes from a different row.
                            continue;
                        }
                    }

                    // A row with no qualifying tool returns null, so the search moves on to the
                    // next row up.
                    toolAbove = row.GetToolAtOffset(toolOffset, selectableToolsOnly);

                    if (toolAbove != null)
                        return toolAbove;
                }

                // The retry passes wrapAround as false, so at most one extra scan happens. It
                // starts from the bottom row at offset 0.
                if (wrapAround && startAtTool != null)
                    return this.GetToolAbove(null, selectableToolsOnly, false);

                return null;
            }
			#endregion // GetToolAbove

			#region GetToolBelow

            /// <summary>
            /// Mirror image of GetToolAbove: rows are scanned from top to bottom, and a null start
            /// tool means the top row at offset 0.
            /// </summary>
            internal ToolBase GetToolBelow(ToolBase startAtTool,
                bool selectableToolsOnly,
                bool wrapAround)
            {
                if (this.toolRows == null || this.toolRows.Count < 0)
                    return null;

                int toolOffset = 0;
                ToolBase toolBelow = null;
                ToolbarToolRow currentToolRow = null;


                for (int i = 0; i < this.toolRows.Count; i++)
                {
                    ToolbarToolRow row = this.toolRows[i];

                    if (startAtTool != null)
                    {
                        if (currentToolRow == null)
                        {
                            if (row.Contains(startAtTool))
                            {
                                currentToolRow = row;
                                toolOffset = currentToolRow.GetToolOffset(startAtTool);
                            }

                            // As in GetToolAbove, rows up to and including the start tool's row
                            // are skipped.
                            continue;
                        }
                    }

                    toolBelow = row.GetToolAtOffset(toolOffset, selectableToolsOnly);

                    if (toolBelow != null)
                        return toolBelow;
                }

                // A single non-wrapping retry from the top row.
                if (wrapAround && startAtTool != null)
                    return this.GetToolBelow(null, selectableToolsOnly, false);

                return null;			
            }
			#endregion // GetToolBelow	
    
			#region GetToolRows
            /// <summary>
            /// Returns a copy, so callers cannot change the row list.
            /// </summary>
            internal ToolbarToolRow[] GetToolRows()
            {
                return this.toolRows.ToArray();
            }
			#endregion // GetToolRows

            #region GetLastToolRow
            /// <summary>
            /// Creates the first row when none exist, so ToolGroup.CalculateMetrics always has a
            /// row to append to.
            /// </summary>
            internal ToolbarToolRow GetLastToolRow()
            {
                if (this.toolRows.Count > 0)
                    return this.toolRows[this.toolRows.Count - 1];

                return InternalAddRow();
            }
    
            #endregion // GetLastToolRow

            #region InternalAddRow

            /// <summary>
            /// New rows go at the end, making them the row that GetLastToolRow returns next.
            /// </summary>
            internal ToolbarToolRow InternalAddRow()
            {
                ToolbarToolRow toolbarToolRow = new ToolbarToolRow(this);
                this.toolRows.Add(toolbarToolRow);
                return toolbarToolRow;
            }
			#endregion // InternalAddRow

			#endregion //Private/Internal Methods

			#region Properties

			#region Size
			
			/// <summary>
			/// Height is the sum of row heights plus separators, and width is the widest row.
			/// Minimums, grab handle, padding, navigation extent, the Office2000 border and docked
			/// borders are then added on top.
			/// </summary>
			internal Size Size
			{
				get
				{
					Size size = Size.Empty;

					ToolbarToolRow row;

					int i;
					for (i = 0; i < this.toolRows.Count; i++)
					{
                        row = this.toolRows[i];
                        Size rowSize = row.Size;

                        size.Height += rowSize.Height;
                        size.Width = Math.Max(size.Width, rowSize.Width);

                        // Each row that asks for a separator adds 5 pixels below it.
                        if (row.NeedsHorizontalSeparator)
                            size.Height += UltraToolbarBase.HORIZONTAL_SEPARATOR_HEIGHT;
                    }

					// The navigation toolbar buttons need a minimum height.
					// 
					int minNavToolBarToolHeight = this.toolbar.NavigationToolbarButtonAreaHeight == 0 
						? 0 : ( this.toolbar.NavigationToolbarButtonAreaHeight + UltraToolbarBase.GRABHANDLE_PADDING_AFTER + UltraToolbarBase.GRABHANDLE_DEFAULT_EXTENT );

                    // With no rows, or only rows of zero height, the height becomes the navigation
                    // minimum or else 16 pixels.
                    if (size.Height == 0)
					{
						if ( this.toolbar.NavigationToolbarButtonAreaHeight > 0 )
							size.Height = minNavToolBarToolHeight;
						else
							size.Height = 16;
					}
					else if ( size.Height < minNavToolBarToolHeight )
						size.Height = minNavToolBarToolHeight;

					// An empty toolbar gets 16 pixels of width only while the manager is
					// customizing.
					if (size.Width == 0 && this.Toolbar.ToolbarsManager.Customizing)
						size.Width += 16;

					// Add the padding
					//
					size.Width += this.Toolbar.GrabHandleWidth + toolbar.PaddingLeftResolved + toolbar.PaddingRightResolved;
					size.Height += toolbar.PaddingTopResolved + toolbar.PaddingBottomResolved;

                    // Maintain space (padding) between toolbars and the
                    // grabhandle.
					if ( this.Toolbar.GrabHandleWidth > 0 )
                        size.Width += GRABHANDLE_PADDING_AFTER;

					if ( toolbar.NavigationToolbarButtonAreaWidth > 0 )
						size.Width += UltraToolbarBase.GRABHANDLE_DEFAULT_EXTENT;

                    // Add 2 pixels for the 3d borders around the toolbar
                    //
					if (toolbar.ToolbarsManager.StyleResolved == ToolbarStyle.Office2000)
						size.Width += 2;

					// Make sure the borders are taking into account when not floating.
					//
					if ( ! this.Toolbar.IsFloating )
					{
						UIElementBorderWidths borderWidths = this.Toolbar.CalculateBorderWidths( 
							this.Toolbar.BorderStyleDockedResolved );
                        
						// The extra 1 matches the "plus 1" that the toolbar's Width property adds
						// for docked toolbars.
						size.Width  += 1 + borderWidths.Left + borderWidths.Right;
						size.Height += borderWidths.Top  + borderWidths.Bottom;
					}

					return size;
				}
			}
			#endregion // Size

			#region Toolbar

            internal UltraToolbarBase Toolbar
            {
                get { return this.toolbar; }
            }

            #endregion // Toolbar

            #endregion //Properties
        }

		#endregion // ToolbarMetrics

		#region ToolGroup

		/// <summary>
		/// Tools from one group start up to the next, plus the system menu for the first group and
		/// the trailing special tools for the last. Sizes are captured once in the constructor, and
		/// CalculateMetrics can flow them into rows repeatedly.
		/// </summary>
		internal sealed class ToolGroup
		{
			#region member variables

			private UltraToolbarBase.ToolbarMetrics metrics;
			/// <summary>
			/// Parallel to tools: toolSizes[i] is the size used to lay out tools[i].
			/// </summary>
			private Size[] toolSizes;
			private ToolBase[] tools;
			private int narrowestToolWidth;
			private int widestToolWidth;
			private int shortestToolHeight;
			private int tallestToolHeight;
			/// <summary>
			/// Stays true unless a later group start is found, and decides whether the trailing
			/// special tools belong to this group.
			/// </summary>
			private bool isLastGroup;
		
			#endregion //member variables

			#region constructor

            /// <summary>
            /// Counts first and fills second. Both passes must stop at the same group boundary so
            /// that every array slot matches a tool.
            /// </summary>
            internal ToolGroup( UltraToolbarBase.ToolbarMetrics metrics,
                 ToolBase firstVisibleTool )
			{
				this.metrics = metrics;

				int visibleToolCount = 0;

				// Dont always start at 0 since we may be calculating on behalf of the next row
				int startAtIndex = Math.Max(0, this.metrics.Toolbar.Tools.IndexOf( firstVisibleTool ) );

				isLastGroup = true;

				bool isFirstTool = true;

				// A visible tool before startAtIndex means this is not the first group. The index
				// then jumps to startAtIndex - 1 so the loop increment lands on the group's first
				// tool. Invisible earlier tools do not count.
				for (int toolIndex = 0; toolIndex < this.metrics.Toolbar.Tools.Count; toolIndex++)
				{
					ToolBase tool = this.metrics.Toolbar.Tools[toolIndex];
					if (tool.VisibleResolved)
					{
						// Skip the first few tools;
						if (toolIndex < startAtIndex)
						{
							isFirstTool = false;
							// Skip right to our first tool
							toolIndex = startAtIndex - 1;
						}
						else
						{
							// The first tool itself may be flagged as a group start; only a later
							// flagged tool ends the group.
							if ( tool.IsFirstInGroupResolved  && tool != firstVisibleTool )
							{
								// There's a group boundary.
								isLastGroup = false;
								break;
							}

							visibleToolCount ++;
						}						
					}
				}
				

				// We need room for each of the tools, plus
				// a close button at the end of the list.
				//
				Size closeToolSize				= Size.Empty;
				Size systemMenuToolSize			= Size.Empty;
				int quickCustomizeToolVisibleWidth = 0;

				// The system menu goes only in the group that has no visible tool before it.
				if ( isFirstTool )
				{
					systemMenuToolSize = this.metrics.Toolbar.SystemMenuToolSize;
					if ( systemMenuToolSize.Width > 0 )
						visibleToolCount ++;
				}
				
				if ( isLastGroup )
				{
					quickCustomizeToolVisibleWidth = this.metrics.Toolbar.QuickCustomizeToolWidth;
					if ( quickCustomizeToolVisibleWidth > 0 )
						visibleToolCount ++;

					if ( null != this.metrics.Toolbar.CloseWindowTool )
					{
						closeToolSize = this.metrics.Toolbar.CloseWindowTool.CalculateLogicalSizeOfToolInstanceHelper();

						// Restore and minimize are counted only when a close tool exists, and they
						// take their size from it.
						visibleToolCount ++;
						if ( null != this.metrics.Toolbar.RestoreWindowTool )
							visibleToolCount ++;

						if ( null != this.metrics.Toolbar.MinimizeWindowTool )
							visibleToolCount ++;
					}

					// add the number of extra tools
					visibleToolCount += this.metrics.Toolbar.ExtraTools.Length;
				}

				// Filled in this order: system menu, own tools, extra tools, quick customize, then
				// minimize, restore and close.
				toolSizes	= new Size[visibleToolCount];
				tools		= new ToolBase[visibleToolCount];

				int arrayIndex = 0;

				if ( systemMenuToolSize.Width > 0 )
				{
					// The system menu always takes slot 0, ahead of the group's tools.
					this.tools[0]	   = this.metrics.Toolbar.ToolbarsManager.SystemMenu;
					this.toolSizes[0].Width	   = systemMenuToolSize.Width;
					this.toolSizes[0].Height = systemMenuToolSize.Height;
					this.MaintainToolSizeRangeHelper(this.toolSizes[0]);
					arrayIndex ++;
				}

				// Starts directly at startAtIndex and stops at the same boundary as the counting
				// loop.
				for ( int toolIndex = startAtIndex; toolIndex < this.metrics.Toolbar.Tools.Count; toolIndex++ )
				{
					ToolBase tool = this.metrics.Toolbar.Tools[toolIndex];
					if (tool.VisibleResolved)
					{
						// If we are at a group boundary then break out
						if (tool.IsFirstInGroupResolved && tool != firstVisibleTool )
							break;

						this.tools[arrayIndex] = tool;
						this.toolSizes[arrayIndex].Height = tool.Height;
						this.toolSizes[arrayIndex].Width  = tool.WidthResolved;
						// Size is a struct, so the helper only updates this group's extremes and
						// leaves the array entry unchanged.
						this.MaintainToolSizeRangeHelper(this.toolSizes[arrayIndex]);

						arrayIndex++;
					}					
				}

				if ( isLastGroup )
				{
					// stick the extra tools at the end of the list
					ToolBase[] extraTools = this.metrics.Toolbar.ExtraTools;
					for (int i = 0; i < extraTools.Length; i++)
					{
						ToolBase tool		   = extraTools[i];

						this.tools[arrayIndex] = tool;
						this.toolSizes[arrayIndex].Height = tool.Height;
						this.toolSizes[arrayIndex].Width  = tool.WidthResolved;

						// Take the extra tools taken into account in the widest or tallest tool
						//                        
						this.MaintainToolSizeRangeHelper( this.toolSizes[arrayIndex] );
                        
						arrayIndex++;
					}

					// Add in the tool for quick customize
					//
					int qcToolIndex = -1;
					// Only the slot is reserved here. Its size is set at 841, after the close
					// buttons, so that its height can reflect the tallest tool including them.
					if ( quickCustomizeToolVisibleWidth > 0 )
					{
						tools[arrayIndex] = this.metrics.Toolbar.QuickCustomizeTool;
						qcToolIndex = arrayIndex;
						arrayIndex ++;
					}

					// Minimize, restore and close share closeToolSize and are placed in that order
					// at the end.
					if ( closeToolSize.Width > 0 )
					{
						// Add the close button
						//
						if ( null != this.metrics.Toolbar.MinimizeWindowTool )
						{
							this.tools[arrayIndex]		= this.metrics.Toolbar.MinimizeWindowTool;
							this.toolSizes[arrayIndex]	= closeToolSize;
							arrayIndex++;
						}

						if ( null != this.metrics.Toolbar.RestoreWindowTool )
						{
							this.tools[arrayIndex]		= this.metrics.Toolbar.RestoreWindowTool;
							this.toolSizes[arrayIndex]	= closeToolSize;
							arrayIndex++;
						}

						this.tools[arrayIndex]		= this.metrics.Toolbar.CloseWindowTool;
						this.toolSizes[arrayIndex]	= closeToolSize;
						arrayIndex ++;

						// One call covers all three buttons because they share a size.
						this.MaintainToolSizeRangeHelper(closeToolSize);
					}

					if ( qcToolIndex >= 0 )
					{
						toolSizes[ qcToolIndex ].Width	 = quickCustomizeToolVisibleWidth;
						// Take into account the minimum panel height.
						// 
						toolSizes[ qcToolIndex ].Height  = Math.Max( 22, tallestToolHeight );
						MaintainToolSizeRangeHelper( toolSizes[ qcToolIndex ] );
					}
				}


			}

			#endregion //constructor
		
			#region Private/Internal Methods

            #region CalculateMetrics

            /// <summary>
            /// This is a helper function to calculate the rows and columns of a toolbar for a specified width
            /// </summary>
            internal void CalculateMetrics(int maxWidth)
            {
                // Passed to every tool added below; it is reset after each add.
                bool needsHorizontalSeparator = false;

                if (this.toolSizes != null && this.toolSizes.Length > 0)
                {
                    // Continues on the row the previous group ended on.
                    ToolbarToolRow currentToolRow = metrics.GetLastToolRow();

                    if (currentToolRow.Size.Width > 0)
                    {
                        // Moves the whole group to a new row when it would not fit beside what is
                        // already there. For example, a row of 300 plus a group of 250 exceeds
                        // 500, so a new row is started.
                        if (currentToolRow.Size.Width + this.SingleRowSize.Width > maxWidth)
                        {
                            currentToolRow = metrics.InternalAddRow();
                        }
                    }


                    // Check for the ToolbarRestricted.
                    bool restrictToolWidthToScreenWidth = false;

					if ( this.metrics.Toolbar.RestrictToolToToolbarWidth )
						restrictToolWidthToScreenWidth = true;


                    // Loop through all the tools adding it to the correct row.
                    int toolIndex;
                    for (toolIndex = 0; toolIndex < this.toolSizes.Length; toolIndex++)
                    {
                        ToolBase tool = this.tools[toolIndex];
                        Size toolSize = this.toolSizes[toolIndex];
                        int toolSqueezeWidth = 0;

                        if (currentToolRow.Size.Width != 0)
                        {
                            // Keeps room for the quick customize button after every tool except
                            // the last tool of the last group, plus tool spacing. For example, row
                            // 400 + tool 60 + 11 > 470 wraps, even though 460 alone would fit.
                            toolSqueezeWidth = isLastGroup && toolIndex == this.toolSizes.Length - 1 ? 0 : this.metrics.Toolbar.QuickCustomizeToolWidth;
                            toolSqueezeWidth += this.metrics.Toolbar.ToolSpacingResolved;
                            int subtotalWidth = currentToolRow.Size.Width;
                            if (subtotalWidth + toolSize.Width + toolSqueezeWidth > maxWidth)
                            {
                                // The quick customize tool never starts a new row.
                                if (!(tool is QuickCustomizeToolBase))
                                {
                                    currentToolRow = metrics.InternalAddRow();
                                }
                            }
                            else
                            {
								// When the minimize, restore and close buttons are displayed
								// at the end of the toolbar then don't allow them to spill.
								if ( tool is SystemActionTool )
								{
									// Wraps before minimize unless minimize, restore and close
									// (three buttons of minimize's width) plus 2 pixels all fit.
									// For example, 440 + 2 + 48 = 490 stays on a row with a limit
									// of 490.
									if ( tool == this.metrics.Toolbar.MinimizeWindowTool )
									{
										if ( currentToolRow.Size.Width + UltraToolbarBase.CloseButtonExtraPadding + 3 * toolSize.Width > maxWidth ) 
											currentToolRow = metrics.InternalAddRow();
									}
								}

                            }
                        }

                        // Only the local copy is clamped; toolSizes keeps the original width for
                        // the next pass.
                        if (restrictToolWidthToScreenWidth)
                        {
                            // Don't let a tool be wider than the available width.
							toolSize.Width = Math.Min( toolSize.Width, maxWidth );
                        }

                        currentToolRow.InternalAddTool(tool, toolSize, needsHorizontalSeparator);
                        needsHorizontalSeparator = false;
                    }
                }
            }
            #endregion CalculateMetrics				

            #region MaintainToolSizeRangeHelper

			/// <summary>
			/// Zero doubles as the unset marker, so a zero dimension clears the running value and
			/// the next tool's value replaces it.
			/// </summary>
			private void MaintainToolSizeRangeHelper(Size toolSize)
			{
                if (this.narrowestToolWidth == 0)
                    this.narrowestToolWidth = toolSize.Width;
                else
                    this.narrowestToolWidth = Math.Min( this.narrowestToolWidth, toolSize.Width );


                // Calculate the height and width values independently
                //
				if (this.shortestToolHeight == 0)
                    this.shortestToolHeight = toolSize.Height;
                else
                    this.shortestToolHeight = Math.Min( this.shortestToolHeight, toolSize.Height );

				if (this.widestToolWidth == 0)
                    this.widestToolWidth = toolSize.Width;
                else
                    this.widestToolWidth = Math.Max( this.widestToolWidth, toolSize.Width );

				if (this.tallestToolHeight == 0)
                    this.tallestToolHeight = toolSize.Height;
                else
                    this.tallestToolHeight = Math.Max( this.tallestToolHeight, toolSize.Height );

			}
			#endregion // MaintainToolSizeRangeHelper

			#endregion //Private/Internal Methods	

			#region Properties
		
			#region NarrowestToolWidth

			internal int NarrowestToolWidth
			{
				get
				{
					return this.narrowestToolWidth;
				}
			}
			#endregion // NarrowestToolWidth

			#region ShortestToolHeight

			internal int ShortestToolHeight
			{
				get
				{
					return this.shortestToolHeight;
				}
			}
			#endregion // ShortestToolHeight

			#region SingleRowSize

            /// <summary>
            /// Width of the whole group on one line: the sum of widths plus spacing between tools,
            /// but not before the first. For example, widths 20, 30 and 40 with a spacing of 2 give
            /// 94. Height is the tallest tool.
            /// </summary>
            internal Size SingleRowSize
            {
                get
                {
                    Size size = Size.Empty;

                    if (this.toolSizes != null && this.toolSizes.Length > 0)
                    {
                        int toolSpacing = this.metrics.Toolbar.ToolSpacingResolved;
                        for (int i = 0; i < this.toolSizes.Length; i++)
                        {
                            Size toolSize = this.toolSizes[i];
                            size.Width += toolSize.Width;
                            size.Height = Math.Max(size.Height, toolSize.Height);

                            if (i > 0)
                                size.Width += toolSpacing;
                        }
                    }

                    return size;
                }
            }
			#endregion // Size

			#region TallestToolHeight

			internal int TallestToolHeight
			{
				get
				{
					return this.tallestToolHeight;
				}
			}
			#endregion // TallestToolHeight

			#region WidestToolWidth

			internal int WidestToolWidth
			{
				get
				{
					return this.widestToolWidth;
				}
			}
			#endregion // WidestToolWidth

			#endregion //Properties
		}

		#endregion // ToolGroup

        #region ToolbarToolRow

        /// <summary>
        /// One line of tools. Its size grows as tools are added, and the ArrayList keeps insertion
        /// order, which the offset methods rely on.
        /// </summary>
        internal sealed class ToolbarToolRow
        {
            #region member variables

            private UltraToolbarBase.ToolbarMetrics metrics;
            private System.Collections.ArrayList tools;
            private bool needsHorizontalSeparator;
            /// <summary>
            /// A width of 0 marks an empty row; CalculateMetrics checks this to skip spacing and
            /// wrapping for the first tool.
            /// </summary>
            private Size size = Size.Empty;

            #endregion //member variables

            #region constructor

            internal ToolbarToolRow(UltraToolbarBase.ToolbarMetrics metrics)
            {
                this.metrics = metrics;
                // Sized to the toolbar's tool count only as an initial capacity.
                this.tools = new System.Collections.ArrayList(this.metrics.Toolbar.Tools.Count);
            }
            #endregion //constructor

            #region Private/Internal Methods

            #region Contains

            internal bool Contains(ToolBase tool)
            {
                if (this.tools == null)
                    return false;

                return this.tools.Contains(tool);
            }

            #endregion // Contains

            #region GetToolAtOffset

            /// <summary>
            /// Walks left to right, accumulating offsets as GetToolOffset does, and returns the
            /// first qualifying tool whose end passes the target. If that tool starts past the
            /// target and the previous qualifying tool ends closer, the previous one wins. For
            /// example, a previous end of 50, a start of 80 and a target of 60 give 20 &gt; 10, so
            /// the previous tool is returned. With no match, the last qualifying tool (or null) is
            /// returned.
            /// </summary>
            internal ToolBase GetToolAtOffset(int targetOffset, bool selectableToolsOnly)
            {
                if (this.tools == null)
                    return null;

                int toolOffset = 0;
                int toolOffsetEndPoint = 0;
                int toolOffsetEndPointOfPreviousTool = 0;
                ToolBase previousTool = null;

                foreach (ToolBase tool in this.tools)
                {
                    // Offsets use WidthResolved and the 6 pixel separator, not the clamped sizes
                    // used during layout.
                    if (toolOffset != 0 && tool.IsFirstInGroupResolved)
                        toolOffset += UltraToolbarBase.VERTICAL_SEPARATOR_WIDTH;

                    toolOffsetEndPoint = toolOffset + tool.WidthResolved + this.metrics.Toolbar.ToolSpacingResolved;

                    // Tools that cannot be activated or are disabled still advance the offset but
                    // are never returned.
                    if (!selectableToolsOnly || tool.CanActivate && tool.EnabledResolved)
                    {
                        if (toolOffsetEndPoint > targetOffset)
                        {
                            if (toolOffset > targetOffset && previousTool != null)
                            {
                                if (toolOffset - targetOffset > targetOffset - toolOffsetEndPointOfPreviousTool)
                                    return previousTool;
                            }

                            return tool;
                        }
                        else
                        {
                            previousTool = tool;
                            toolOffsetEndPointOfPreviousTool = toolOffsetEndPoint;
                        }
                    }

                    // Each tool's end point becomes the next tool's start, so spacing is counted
                    // after every tool.
                    toolOffset = toolOffsetEndPoint;
                }

                return previousTool;
            }
            #endregion // GetToolAtOffset

            #region GetToolOffset

            /// <summary>
            /// Returns the left edge of the tool within the row. An absent or null tool returns 0,
            /// the same as the first tool.
            /// </summary>
            internal int GetToolOffset(ToolBase tool)
            {
                if (this.tools == null || tool == null)
                    return 0;

                int toolOffset = 0;

                foreach (ToolBase item in this.tools)
                {
                    if (toolOffset != 0 && item.IsFirstInGroupResolved)
                        toolOffset += UltraToolbarBase.VERTICAL_SEPARATOR_WIDTH;

                    if (item == tool)
                        return toolOffset;

                    // Separator, width and spacing are accumulated the same way as in
                    // GetToolAtOffset, so the two methods agree on positions.
                    toolOffset += item.WidthResolved + this.metrics.Toolbar.ToolSpacingResolved;
                }

                return 0;
            }
            #endregion // GetToolOffset

            #region GetTools

            /// <summary>
            /// Returns a new typed array in row order; the row's own list is not exposed.
            /// </summary>
            internal ToolBase[] GetTools()
            {
                ToolBase[] toolArray = new ToolBase[this.tools.Count];

                for (int i = 0; i < this.tools.Count; i++)
                    toolArray[i] = this.tools[i] as ToolBase;

                return toolArray;
            }

            #endregion // GetTools

            #region InternalAddTool

            internal void InternalAddTool(ToolBase tool, Size toolSize, bool needsHorizontalSeparator)
            {
                // The flag is sticky: once any added tool asks for a separator, the row keeps it.
                this.needsHorizontalSeparator = this.needsHorizontalSeparator ? true : needsHorizontalSeparator;

                // Width grows by the tool, by spacing unless it is the first tool or a
                // QuickCustomizeTool, by 6 before a group start that is not first, and by 2 before
                // minimize.
                this.size.Width += toolSize.Width;

                // Don't add the spacing or first in group width if this is the quick cust tool.
                //
                if (this.tools.Count > 0 && !(tool is QuickCustomizeTool))
                    size.Width += this.metrics.Toolbar.ToolSpacingResolved;

                if (this.tools.Count != 0 && tool.IsFirstInGroupResolved)
                    this.size.Width += UltraToolbarBase.VERTICAL_SEPARATOR_WIDTH;

				// Extra room before the minimize button.
				// 
				if ( tool is SystemActionTool && tool == this.metrics.Toolbar.MinimizeWindowTool )
					this.size.Width += 2;

                // We don't want to do the row-ish processing to the main menu bar
                if (!this.metrics.Toolbar.IsMainMenuBarInternal)
                {
                    // Cascade this height to the other tool rows.
                    //
                    if (null == this.metrics.Toolbar.TearawayToolOwnerInternal)
                    {
                        this.size.Height = Math.Max(toolSize.Height, this.size.Height);
					}
                    else if (this.metrics.Toolbar.TearawayToolOwnerInternal is PopupControlContainerTool)
                    {
						this.size.Height = Math.Max(toolSize.Height, this.size.Height);
					}
					else
					{
						this.size.Height = Math.Max(toolSize.Height, this.size.Height);
					}
				}
				else
				{
					this.size.Height = Math.Max(toolSize.Height, this.size.Height);
				}
			

				// The tool is added last, so the Count checks above only see the tools before it.
				this.tools.Add(tool);

			}

			#endregion // InternalAddTool

			#endregion //Private/Internal Methods	

			#region Properties

			#region NeedsHorizontalSeparator
			internal bool NeedsHorizontalSeparator
			{
				get
				{
					return this.needsHorizontalSeparator;
				}
			}
			#endregion //NeedsHorizontalSeparator

			#region Size
			internal Size Size
			{
				get
				{
					return this.size;
				}
			}

			#endregion //Size
			
			#endregion //Properties
		}
		
		#endregion // ToolbarToolRow

		#region ToolbarAccessibleObject
	
		/// <summary>
		/// Provides accessibility for the UltraToolbatBae class
		/// </summary>
        public class ToolbarAccessibleObject : AccessibleObjectWrapper
		{
			#region Member Variables

            private UltraToolbarBase toolbar;

			#endregion // Member Variables

			#region Constructor
		
            /// <summary>
			/// Constructor
			/// </summary>
			/// <param name="toolbar"></param>
            public ToolbarAccessibleObject(UltraToolbarBase toolbar)
			{
				this.toolbar = toolbar;
			}

			#endregion // Constructor

			#region Base Class Overrides

            #region Bounds

            /// <summary>
			/// Gets the bounds of the accessible object in screen coordinates.
			/// </summary>
			public override Rectangle Bounds
			{
				get
				{
					// The toolbar has no element while it has no manager, so the bounds are then
					// empty.
					UIElement element = this.toolbar.UIElement;

					if (element == null)
						return Rectangle.Empty;

					// Converts the element rectangle from its control's client coordinates to
					// screen coordinates.
					return element.Control.RectangleToScreen(element.Rect);
				}
			}

			#endregion // Bounds

			#region DefaultAction

            /// <summary>
			/// Gets a string that describes the default action of the object.
			/// </summary>
			public override string DefaultAction
			{
				get
				{
					return null;
				}
			}

			#endregion // DefaultAction

			#region Description

            /// <summary>
			/// Gets a string that describes the visual appearance of the specified object.
			/// </summary>
			public override string Description
			{
				get
				{
					// Passes the toolbar's AccessibleDescription straight through, so it is null
					// when that has not been set.
					return this.toolbar.AccessibleDescription;
				}
			}

			#endregion // Description

			#region DoDefaultAction

            /// <summary>
			/// Performs the object's default action.
			/// </summary>
			public override void DoDefaultAction()
			{
			}
			#endregion // DoDefaultAction

			#region GetChild

            /// <summary>
			/// Retrieves the specified child object.
			/// </summary>
			/// <param name="index">Zero-based index of the child to return</param>
			/// <returns>An <see cref="AccessibleObject"/> representing the child object at the specified index.</returns>
			public override AccessibleObject GetChild( int index )
			{
				// Children are ordered as: tools, minimize, restore, close, then back, forward and
				// recent history (NavigationToolbar only), then quick customize. Each item present
				// consumes one index. For example, 5 tools and only a close button put close at
				// index 5 and quick customize at 6.
				if ( index >= 0 && index < toolbar.Tools.Count )
					return toolbar.Tools[ index ].AccessibilityObject;

				index -= toolbar.Tools.Count;

				if ( toolbar.MinimizeWindowTool != null )
				{
					if ( index == 0 )
						return toolbar.MinimizeWindowTool.AccessibilityObject;

					index -= 1;
				}

				if ( toolbar.RestoreWindowTool != null )
				{
					if ( index == 0 )
						return toolbar.RestoreWindowTool.AccessibilityObject;

					index -= 1;
				}

				if ( toolbar.CloseWindowTool != null )
				{
					if ( index == 0 )
						return toolbar.CloseWindowTool.AccessibilityObject;

					index -= 1;
				}

                // Handle the NavigationToolbar
                NavigationToolbar navTB = this.Toolbar as NavigationToolbar;
                if (navTB != null)
                {
                    if (index == 0)
                        return navTB.BackButtonAccessibleObject;

                    if (index == 1)
                        return navTB.ForwardButtonAccessibleObject;

                    if ( index == 2 )
                        return navTB.RecentHistoryButtonAccessibleObject;

                    index -= 3;
                }

				if ( toolbar.QuickCustomizeTool == null )
					return null;

				return toolbar.QuickCustomizeTool.AccessibilityObject;
			}

			#endregion // GetChild

			#region GetChildCount

            /// <summary>
			/// Retrieves the number of children belonging to an accessible object.
			/// </summary>
			/// <returns>The number of children.</returns>
			public override int GetChildCount()
			{
				// Counts in the same order GetChild uses. Quick customize is counted only while
				// ShowQuickCustomizeTool is true.
				int count = toolbar.Tools.Count;

				if ( toolbar.MinimizeWindowTool != null )
					count++;

				if ( toolbar.RestoreWindowTool != null )
					count++;

				if ( toolbar.CloseWindowTool != null )
					count++;

                // Handle the NavigationToolbar
                if ( this.Toolbar is NavigationToolbar )
                    count += 3;

				if (toolbar.ShowQuickCustomizeTool)
					count++;
            
				return count;
			}

			#endregion // GetChildCount

			#region GetFocused

            /// <summary>
			/// Retrieves the object that has the keyboard focus.
			/// </summary>
			/// <returns>An <see cref="AccessibleObject"/> that specifies the currently focused child. This method returns the calling object if the object itself is focused. Returns null if no object has the keyboard focus.</returns>
			public override AccessibleObject GetFocused()
			{
				return null;
			}
			#endregion // GetFocused

			#region GetMarshallingControl
			
            /// <summary>
			/// Returns the marshalling control to use
			/// </summary>
			/// <returns></returns>
			protected override Control GetMarshallingControl()
			{
				// Without a manager there is no control to marshal through, so null is returned.
				UltraToolbarsManager toolbarsManager = this.toolbar.ToolbarsManager;

				if ( toolbarsManager == null )
					return null;

				return toolbarsManager.DockWithinContainer;
			}
			#endregion // GetMarshallingControl

			#region GetSelected
			
            /// <summary>
			/// Retrieves the currently selected child.
			/// </summary>
			/// <returns>An <see cref="AccessibleObject"/> that specifies the currently selected child. This method returns the calling object if the object itself is selected. Returns null if no child is currently selected and the calling object itself does not have focus.</returns>
			public override AccessibleObject GetSelected() 
			{
				return null;
			}
			#endregion // GetSelected

			#region Help

            /// <summary>
			/// Gets a description of what the object does or how the object is used.
			/// </summary>
			public override string Help
			{
				get
				{
					return null;
				}
			}

			#endregion // Help

			#region HitTest

            /// <summary>
			/// Retrieves the child object at the specified screen coordinates.
			/// </summary>
			/// <param name="x">The horizontal screen coordinate</param>
			/// <param name="y">The vertical screen coordinate</param>
			/// <returns>An AccessibleObject. This method returns the calling object if the child object cannot be found.</returns>
			public override AccessibleObject HitTest(int x, int y)
			{
				return base.HitTest (x, y);
			}
			#endregion // HitTest

			#region Name

            /// <summary>
			/// Gets or sets the object name.
			/// </summary>
			public override string Name
			{
				get
				{
                    // An explicitly set accessible name wins, then the toolbar's AccessibleName,
                    // then a localized default.
                    string s = base.Name;
                    if (null != s && s.Length > 0)
                        return s;

					s = toolbar.AccessibleName;

					if ( null != s && s.Length > 0 )
						return s;

                    return SR.GetString("AccessibleName_Toolbar");
				}
				set
				{
					// Stored on the base object, so a value set here takes precedence over the
					// toolbar's AccessibleName.
					base.Name = value;
				}
			}
			#endregion // Name

			#region Navigate	
			
            /// <summary>
			/// Navigates to another accessible object.
			/// </summary>
			/// <param name="navdir">One of the <see cref="AccessibleNavigation"/> values.</param>
			/// <returns>An <see cref="AccessibleObject"/> that points to the accessible object. This method returns null if no accessible object exists in the specified direction.</returns>
			public override AccessibleObject Navigate( AccessibleNavigation navdir )
			{
				// Navigation is left entirely to the toolbar's own override.
				return this.toolbar.Navigate( navdir );
			}

			#endregion // Navigate

			#region Parent
			
            /// <summary>
			/// Gets the parent of an accessible object.
			/// </summary>
			public override AccessibleObject Parent
			{
				get
				{
					return this.toolbar.AccessibleParent;
				}
			}
			#endregion // Parent

			#region Role

            /// <summary>
			/// Gets the role of this accessible object.
			/// </summary>
			public override AccessibleRole Role
			{
				get
				{
					// A main menu bar reports itself as a menu bar; every other toolbar reports as
					// a toolbar.
					if ( this.toolbar.IsMainMenuBarInternal )
						return AccessibleRole.MenuBar;

					return AccessibleRole.ToolBar;
				}
			}

			#endregion // Role

			#region Select

            /// <summary>
			/// Modifies the selection or moves the keyboard focus of the accessible object.
			/// </summary>
			/// <param name="flags">One of the <see cref="AccessibleSelection"/> values.</param>
			public override void Select(AccessibleSelection flags)
			{
			}
			#endregion // Select

			#region State
			
            /// <summary>
			/// Gets the state of this accessible object.
			/// </summary>
			public override AccessibleStates State
			{
				get
				{
					// Focused and Focusable are reported always, whatever the real focus.
					AccessibleStates state = AccessibleStates.Focused | AccessibleStates.Focusable;

					// Moveable only for a docked toolbar in an unlocked manager, and never for a
					// NavigationToolbar.
					if ( !this.toolbar.IsFloating && !this.toolbar.ToolbarsManager.LockToolbars && !(this.toolbar is NavigationToolbar))
						state |= AccessibleStates.Moveable;

					if (!this.toolbar.VisibleResolved)
						state |= AccessibleStates.Invisible;

					return state;
				}
			}

			#endregion // State

			#endregion // Base Class Overrides

            #region Toolbar

            /// <summary>
            ///  Gets the toolbar associated with this instance
            /// </summary>
            public UltraToolbarBase Toolbar
            {
                get { return this.toolbar; }
            }

            #endregion // Toolbar
        }

		#endregion // ToolbarAccessibleObject
    }

	#endregion // UltraToolbarBase
}
