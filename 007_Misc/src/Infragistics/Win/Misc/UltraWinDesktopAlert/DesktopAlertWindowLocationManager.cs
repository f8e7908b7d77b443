/*
 * Computes where desktop alert windows go on screen and corrects proposed positions.
 * GetScreenLocation turns a ScreenPosition into a top-left point in a screen's working area.
 * VerifyScreenLocation pulls a proposed point back onto the monitors and can snap it to nearby
 * working-area edges. VerifyNoOverlap moves a window off the other open alerts: corner positions
 * stack beside existing alerts, Center and Manual pick the nearest free grid cell, and hiding
 * escapes through an edge search in MoveRect. The methods are static, share only a constant snap
 * margin, and report results through a ref Point plus a bool.
 */
namespace Infragistics.Win.Misc.UltraWinDesktopAlert
{
	#region using directives ...

	using System;
	using System.Collections;
	using System.Windows.Forms;
	using System.Drawing;

	#endregion using directives ...

	#region DesktopAlertWindowLocationManager Class

	internal class DesktopAlertWindowLocationManager
	{
		#region Member Variables ...

		/// <summary>
		/// Snap margin in pixels. The working area is shrunk by this much on every side, and a
		/// window reaching into that band is moved flush to the edge.
		/// </summary>
		private static readonly Size AUTO_ALIGNMENT_THRESHOLD	=	new Size( 16, 16 );

		#endregion Member Variables ...

		#region GetScreenLocation ...

		public	static	Point		GetScreenLocation( 
			UltraDesktopAlertWindowInfo windowInfo,
			ScreenPosition	screenPosition,
			Size			windowSize
			)
		{
			// Uses the primary screen for callers that don't name one.
			return GetScreenLocation( windowInfo, screenPosition, windowSize, Infragistics.Win.Utilities.GetPrimaryScreen() );
		}

		public	static	Point		GetScreenLocation( 
			UltraDesktopAlertWindowInfo windowInfo,
			ScreenPosition	screenPosition,
			Size			windowSize,
			Screen			screen
			)
		{
			// A null screen falls back to the primary screen, so this overload also accepts null.
			screen = (screen != null ? screen : Infragistics.Win.Utilities.GetPrimaryScreen());

			// WorkingArea leaves out the taskbar and docked toolbars, so corner placements sit
			// beside them, not under them.
			Rectangle screenRect	=	screen.WorkingArea;
			Point location			=	Point.Empty;

			switch ( screenPosition )
			{
				// Manual has no computed location, so callers must place such windows themselves;
				// passing it here throws.
				case ScreenPosition.Manual:
					throw new Exception( "DesktopAlertWindowLocationManager.GetScreenLocation cannot be called with a screenPosition of 'Manual'." );

				// Right and Bottom are exclusive, so subtracting the size lands the window flush
				// with the corner. Example: working area 0,0,1920x1040 and a 300x100 window give
				// (1620, 940).
				case ScreenPosition.Default:
				case ScreenPosition.BottomRight:
					location	=	new Point( screenRect.Right, screenRect.Bottom );
					location.X	-=	windowSize.Width;
					location.Y	-=	windowSize.Height;
					break;
				case ScreenPosition.BottomLeft:
					location	=	new Point( screenRect.Left, screenRect.Bottom ); 
					location.Y	-=	windowSize.Height;
					break;
				case ScreenPosition.TopLeft:
					location	= new Point( screenRect.Left, screenRect.Top );
					break;
				case ScreenPosition.TopRight:
					location	= new Point( screenRect.Right, screenRect.Top );
					location.X	-=	windowSize.Width;
					break;
				// Integer halves. Example: working area 0,0,1920x1040 and a 301x101 window give X
				// 960-150=810 and Y 520-50=470.
				case ScreenPosition.Center:
					location	= new Point( screenRect.Left, screenRect.Top );
					location.X	+=	screenRect.Width / 2;
					location.Y	+=	screenRect.Height / 2;
					location.X	-=	windowSize.Width / 2;
					location.Y	-=	windowSize.Height / 2;
					break;
			}
			// A position not handled by any case returns Point.Empty, i.e. (0,0).
			return location;
		}
		#endregion GetScreenLocation ...

		#region VerifyScreenLocation ...

		public	static	bool VerifyScreenLocation( ref Point screenLocation, Size windowSize )
		{
			return VerifyScreenLocation( ref screenLocation, windowSize, false );
		}

		/// <summary>
		/// Walks every screen, taking the last one whose working area contains the point as its
		/// owner, and records the rightmost working-area edge over all screens. With autoAlign, and
		/// the mouse on the owning screen, edges within the margin are snapped. Otherwise the point
		/// is clamped so the window ends at or before the rightmost border and the owner's bottom.
		/// If no screen contains the point, it is left unclamped. Returns true when screenLocation
		/// changed.
		/// </summary>
		public	static	bool VerifyScreenLocation( ref Point screenLocation, Size windowSize, bool autoAlign )
		{	
			// Copy of the incoming point, compared at the end to decide the return value.
			Point	adjustedLocation	=	screenLocation;

			Screen	adjustedScreen		=	null;
			int		rightmostBorder		=	0;
			bool	autoAligned			=	false;

			for ( int i = 0; i < Screen.AllScreens.Length; i ++ )
			{
				Screen		curScreen			=	Screen.AllScreens[ i ];
				Rectangle	curScreenBounds		=	curScreen.WorkingArea;

				// A point horizontally within this screen but at or below its bottom is pulled up
				// to the last row, so the Contains test just below can match this screen. The
				// change stays in screenLocation for the remaining screens.
				if ( autoAlign && screenLocation.X >= curScreenBounds.X &&
					screenLocation.X < curScreenBounds.Right &&
					screenLocation.Y >= curScreenBounds.Bottom )
				{
					screenLocation.Y = curScreenBounds.Bottom - 1;
				}

				if ( curScreenBounds.Contains( screenLocation ) )
				{
					adjustedScreen	=	curScreen;

					// Revise the location if the window is outside the alignment
					// threshold from the working area.
					//
					if ( autoAlign && curScreenBounds.Contains( Control.MousePosition ) )
					{
						// Example: a 0,0,1920x1040 area shrinks to Right 1904 and Bottom 1024. A
						// 300x100 window at (1610,930) has Right 1910 and Bottom 1030, so it snaps
						// to (1620,940).
						Size curAutoAlignThreshold = AUTO_ALIGNMENT_THRESHOLD;

						Rectangle autoAlignmentBounds = curScreenBounds;
						autoAlignmentBounds.Inflate( curAutoAlignThreshold.Width * -1, curAutoAlignThreshold.Height * -1 );
						Rectangle windowBounds = new Rectangle( screenLocation, windowSize );
						

						if ( false == autoAlignmentBounds.Contains( windowBounds ) )
						{
							// Any snap also switches off the final clamp below.
							autoAligned = true;

							// Both tests use the unadjusted windowBounds. Left wins over right and
							// top over bottom, so at most one edge per axis is moved.
							if ( windowBounds.Left < autoAlignmentBounds.Left )
								screenLocation.X = curScreenBounds.Left;
							else if ( windowBounds.Right > autoAlignmentBounds.Right )
								screenLocation.X = curScreenBounds.Right - windowSize.Width;

							if ( windowBounds.Top < autoAlignmentBounds.Top )
								screenLocation.Y = curScreenBounds.Top;
							else if ( windowBounds.Bottom > autoAlignmentBounds.Bottom )
								screenLocation.Y = curScreenBounds.Bottom - windowSize.Height;
						}
					}
				}

				// Tracked over all screens, not only the owner, so the X clamp lets a window
				// extend onto monitors further right.
				rightmostBorder = Math.Max( rightmostBorder, curScreenBounds.Right );
			}
			
			// The clamp only lowers coordinates; a point too far left or up is not raised.
			// Example: rightmost border 3840, owner bottom 1040, 300x100 window at (3700,900)
			// becomes (3540,900).
			if ( false == autoAligned && null != adjustedScreen )
			{
				Rectangle adjustedScreenWorkingArea = adjustedScreen.WorkingArea;

				screenLocation.X = Math.Min( screenLocation.X, rightmostBorder - windowSize.Width );
				screenLocation.Y = Math.Min( screenLocation.Y, adjustedScreenWorkingArea.Bottom - windowSize.Height );
			}

			// True tells the caller its point was changed.
			return screenLocation.X != adjustedLocation.X ||
				screenLocation.Y != adjustedLocation.Y;
		}
		#endregion VerifyScreenLocation ...

		#region AnimationScrollDirectionFromScreenPosition

		/// <summary>
		/// Top corners slide down when shown and up when hidden, and bottom corners do the reverse.
		/// Any other position yields Default.
		/// </summary>
		public static AnimationScrollDirection AnimationScrollDirectionFromScreenPosition( ScreenPosition screenPosition, bool show )
		{
			AnimationScrollDirection animationScrollDirection = AnimationScrollDirection.Default;

			switch( screenPosition )
			{
				case ScreenPosition.TopLeft:
				case ScreenPosition.TopRight:
					animationScrollDirection = show ? AnimationScrollDirection.TopToBottom : AnimationScrollDirection.BottomToTop;
					break;
				case ScreenPosition.BottomLeft:
				case ScreenPosition.BottomRight:
					animationScrollDirection = show ? AnimationScrollDirection.BottomToTop : AnimationScrollDirection.TopToBottom;
					break;
			}
			return animationScrollDirection;
		}
		#endregion AnimationScrollDirectionFromScreenPosition

		#region AnimationScrollDirectionFromBounds

		/// <summary>
		/// Finds which working-area edges the bounds touch exactly and tests them in the order top,
		/// bottom, left, right. The first match decides the direction: in from that side on show,
		/// back out on hide. Example: a window flush with both the bottom and right edges gets
		/// BottomToTop when shown, because bottom is tested before right.
		/// </summary>
		public static AnimationScrollDirection AnimationScrollDirectionFromBounds( Rectangle screenBounds, bool show )
		{
			// Screen.GetWorkingArea uses the display holding the largest part of the rectangle.
			Rectangle workingArea	=	Screen.GetWorkingArea( screenBounds );

			bool leftAligned		=	workingArea.Left == screenBounds.Left;
			bool topAligned			=	workingArea.Top == screenBounds.Top;
			bool rightAligned		=	workingArea.Right == screenBounds.Right;
			bool bottomAligned		=	workingArea.Bottom == screenBounds.Bottom;

			if ( false == topAligned )
			{
				if ( false == bottomAligned )
				{
					if ( false == leftAligned )
					{
						if ( false == rightAligned )
						{
							// none of the edges are aligned with the window,
							// so return an unknown direction (*shouldn't* happen)
							return AnimationScrollDirection.Default;
						}
						else
						{
							// the right edge is aligned with the window...so we want to 
							// scroll the window in/out from the right side of the screen
							return	show ? AnimationScrollDirection.RightToLeft : AnimationScrollDirection.LeftToRight;
						}
					}
					else
					{
						return	show ? AnimationScrollDirection.LeftToRight : AnimationScrollDirection.RightToLeft;
					}
				}
				else
				{
					return	show ? AnimationScrollDirection.BottomToTop : AnimationScrollDirection.TopToBottom;
				}
			}
			else
			{
				return	show ? AnimationScrollDirection.TopToBottom : AnimationScrollDirection.BottomToTop;
			}
		}

		#endregion AnimationScrollDirectionFromBounds

		#region VerifyNoOverlap

		public static bool VerifyNoOverlap( ref Point screenLocation, Size windowSize, UltraDesktopAlertWindowInfo windowInfo, ArrayList openWindows, bool show )
		{
			// Vertical bias is the default, so alerts stack above or below one another.
			return VerifyNoOverlap( ref screenLocation, windowSize, windowInfo, openWindows, show, System.Windows.Forms.Orientation.Vertical );
		}

		/// <summary>
		/// Moves screenLocation so the window avoids the other open alerts. Returns false when
		/// windowInfo is null, no spot is found, or the window would leave its screen. Returns true
		/// without moving when fewer than two entries exist, and true with a new location when a
		/// clear spot is reached. Shown Center and Manual alerts use the grid search. Shown corner
		/// alerts step past each overlapped window along the bias axis, wrapping to a new row or
		/// column at the screen edge. Hiding uses MoveRect.
		/// </summary>
		public static bool VerifyNoOverlap( ref Point screenLocation, Size windowSize, UltraDesktopAlertWindowInfo windowInfo, ArrayList openWindows, bool show, System.Windows.Forms.Orientation bias )
		{
			if ( null == windowInfo )
				return false;

			if ( null == openWindows || openWindows.Count < 2 )
				return true;

			// When hiding, the position is forced to Default. None of the move flags are then set,
			// so control always takes the hide branch, and the grid search runs only when showing.
			ScreenPosition screenPosition = show ? windowInfo.ScreenPosition : ScreenPosition.Default;

			if ( ScreenPosition.Center == screenPosition || ScreenPosition.Manual == screenPosition )
				return	VerifyNoOverlapCenterOrManual( ref screenLocation, windowSize, windowInfo, openWindows );

			bool overlapping = false;

			Rectangle windowRect = new Rectangle( screenLocation, windowSize );
			Rectangle rectToMove = windowRect;

			Rectangle screenRect = Screen.GetWorkingArea(rectToMove);

			// moveToLeft/moveToRight/moveToTop/moveToBottom name the side the alert is anchored
			// to, and each step moves away from that side. Only the pair on the bias axis can be
			// set.
			bool horizontalBias = (bias == System.Windows.Forms.Orientation.Horizontal);
			bool verticalBias = !horizontalBias;

			bool moveToLeft = horizontalBias &&
				( screenPosition == ScreenPosition.BottomLeft || screenPosition == ScreenPosition.TopLeft );

			bool moveToRight = horizontalBias &&
				( screenPosition == ScreenPosition.BottomRight || screenPosition == ScreenPosition.TopRight );

			bool moveToTop = verticalBias &&
				( screenPosition == ScreenPosition.TopLeft || screenPosition == ScreenPosition.TopRight );

			bool moveToBottom = verticalBias &&
				( screenPosition == ScreenPosition.BottomLeft || screenPosition == ScreenPosition.BottomRight );

			// These flags ignore bias. They decide which way a new row or column starts when
			// stacking runs off the screen.
			bool alignToTop = screenPosition == ScreenPosition.TopLeft || screenPosition == ScreenPosition.TopRight;
			bool alignToBottom = screenPosition == ScreenPosition.BottomLeft || screenPosition == ScreenPosition.BottomRight;
			bool alignToLeft = screenPosition == ScreenPosition.TopLeft || screenPosition == ScreenPosition.BottomLeft;

			int i;
			if ( show && ( moveToLeft || moveToRight || moveToTop || moveToBottom ) )
			{
				// Each pass checks every other open window and steps the rect past any it
				// overlaps. The loop ends after a pass with no overlap, or when a wrap leaves the
				// screen.
				while ( !Rectangle.Intersect(rectToMove, screenRect).IsEmpty )
				{
					bool horizontalMovementPossible;
					bool verticalMovementPossible;

					bool failedToFindSpot = false;
					// Starts true and is cleared by any move in this pass, so it stays true only
					// when the pass found no overlap.
					bool hitSidesOfScreen = true;

					for ( i = 0; i < openWindows.Count; i ++ )
					{
						UltraDesktopAlertWindowInfo curWindowInfo = openWindows[ i ] as UltraDesktopAlertWindowInfo;

						// Disposed entries and the window itself are skipped.
						if ( null != curWindowInfo && !curWindowInfo.Disposed &&
							curWindowInfo != windowInfo )
						{
							Rectangle curWindowRect = curWindowInfo.Bounds;
							if ( Rectangle.Intersect(rectToMove, curWindowRect) != Rectangle.Empty )
							{
								if ( horizontalBias )
								{
									hitSidesOfScreen = false;
									// Places the rect one pixel past the overlapped window.
									// Example: anchored right, the overlapped alert's Left is 1620
									// and the width is 300, so X becomes 1620-301=1319.
									rectToMove.X = moveToRight
										? curWindowRect.Left - (rectToMove.Width + 1)
										: curWindowRect.Right + 1;

									bool wereMovedPastLeftOfScreen = moveToRight && rectToMove.X < screenRect.X;
									bool wereMovedPastRightOfScreen = moveToLeft && rectToMove.Right > screenRect.Right;

									// When a row runs off the side, a new row starts one window
									// above (bottom anchor) or below (top anchor) the overlapped
									// one, back at the anchored edge. The right edge restart is
									// one pixel inside Right; the left edge restart is at Left
									// exactly.
									if ( wereMovedPastLeftOfScreen || wereMovedPastRightOfScreen )
									{
										if ( alignToTop )
										{
											rectToMove.Y = curWindowRect.Bottom + 1;
										}
										else
										{
											rectToMove.Y = curWindowRect.Top - (rectToMove.Height + 1);
										}

										rectToMove.X = wereMovedPastLeftOfScreen
											? screenRect.Right - (rectToMove.Width + 1)
											: screenRect.Left;
									}

									// stop moving once the window would leave the screen
									verticalMovementPossible = (false == alignToTop || rectToMove.Bottom <= screenRect.Bottom) &&
															   (false == alignToBottom || rectToMove.Top >= screenRect.Top);

									// A new row that crossed the top or bottom of the working area
									// ends the pass with failure, and screenLocation is left
									// unchanged.
									if (!verticalMovementPossible)
									{
										failedToFindSpot = true;
										break;
									}
								}
								else // vertical bias is true
								{
									hitSidesOfScreen = false;
									// Example: anchored bottom, the overlapped alert's Top is 940
									// and the height is 100, so Y becomes 940-101=839.
									rectToMove.Y = moveToBottom
										? curWindowRect.Top - (rectToMove.Height + 1)
										: curWindowRect.Bottom + 1;

									bool wereMovedPastTopOfScreen = moveToBottom && rectToMove.Y < screenRect.Y;
									bool wereMovedPastBottomOfScreen = moveToTop && rectToMove.Bottom > screenRect.Bottom;

									// A column that runs past the top or bottom starts a new
									// column beside the overlapped window, toward the screen's
									// interior, and restarts at the anchored edge.
									if (wereMovedPastTopOfScreen || wereMovedPastBottomOfScreen)
									{
										if ( alignToLeft )
										{
											rectToMove.X = curWindowRect.Right + 1;
										}
										else
										{
											rectToMove.X = curWindowRect.Left - (rectToMove.Width + 1);
										}

										rectToMove.Y = wereMovedPastTopOfScreen
											? screenRect.Bottom - (rectToMove.Height + 1)
											: screenRect.Top;
									}

									// stop moving once the window would leave the screen
									horizontalMovementPossible = (alignToTop == false || rectToMove.Bottom <= screenRect.Bottom) &&
									                             (alignToBottom == false || rectToMove.Top >= screenRect.Top);

									// Uses the same top/bottom bounds test as the horizontal
									// branch; when it fails the search gives up.
									if (!horizontalMovementPossible)
									{
										failedToFindSpot = true;
										break;
									}
								}
							}

							// make sure that our window is contained on one screen...
							Screen screen = Screen.FromPoint( rectToMove.Location );

							// Runs after each other window, whether or not it moved the rect. If
							// the working area of the screen under the rect's top-left corner
							// doesn't wholly hold the rect, the method returns false at once
							// without writing screenLocation.
							if ( null == screen || false == screen.WorkingArea.Contains( rectToMove ) )
							{
								return false;
							}
						}
					}

					// A clean pass writes the new location and returns true. A failed wrap returns
					// false with the point untouched. If the loop ends because the rect left the
					// working area, overlapping stays false and nothing is written.
					if (failedToFindSpot || hitSidesOfScreen)
					{
						if (hitSidesOfScreen)
						{
							screenLocation = rectToMove.Location;
						}

						overlapping = hitSidesOfScreen;
						break;
					}
				}
			}
			else // hide
			{
				// don't allow any overlapping windows when hiding...

				overlapping = true;

				// Slots line up with openWindows. Skipped entries hold Rectangle.Empty, which
				// MoveRect ignores.
				Rectangle[] openWindowRects = new Rectangle[openWindows.Count];

				Rectangle intersectingRect = Rectangle.Empty;
				int windowsCount = openWindows.Count;

				for ( i = 0; i < openWindows.Count; i ++ )
				{
					UltraDesktopAlertWindowInfo curWindowInfo = openWindows[ i ] as UltraDesktopAlertWindowInfo;

					if ( null != curWindowInfo && !curWindowInfo.Disposed &&
						curWindowInfo != windowInfo )
					{
						Rectangle curRect = curWindowInfo.Bounds;
						openWindowRects[ i ] = curRect;

						if (rectToMove.IntersectsWith(curRect))
						{
							// When several windows intersect, the last one found is the obstacle
							// MoveRect escapes from.
							intersectingRect = curRect;
						}

                        openWindowRects[i] = curRect;
					}
					else
					{
						openWindowRects[ i ] = Rectangle.Empty;
					}
				}

				// No intersection returns true with the location unchanged. A failed MoveRect
				// returns false.
				if (!intersectingRect.IsEmpty)
				{
					bool movedToNewLocation = MoveRect(ref rectToMove, intersectingRect, openWindowRects);
					if (movedToNewLocation)
					{
						screenLocation = rectToMove.Location;
					}
					else
					{
						overlapping = false;
					}
				}
			}

			return overlapping;
		}

		/// <summary>
		/// Tiles the working area with cells one pixel larger than the window, aligned so one cell
		/// starts at the window's current location. Cells are sorted by distance from the window's
		/// center, and the first whose inner area touches no other open window wins. Writes that
		/// cell's location and returns true, or returns false if none is free.
		/// </summary>
		private static bool VerifyNoOverlapCenterOrManual( ref Point screenLocation, Size windowSize, UltraDesktopAlertWindowInfo windowInfo, ArrayList openWindows )
		{
			if ( null == windowInfo )
				return false;

			// Only Center and Manual alerts are placed this way; any other position returns false.
			if ( ScreenPosition.Center != windowInfo.ScreenPosition &&
				ScreenPosition.Manual != windowInfo.ScreenPosition )
			{
				return false;
			}

			Rectangle windowRect = new Rectangle( screenLocation, windowSize );
			Rectangle rcScreen = Screen.GetWorkingArea( windowRect );

			Point windowSpotCenter = new Point( windowRect.X + windowRect.Width / 2, windowRect.Y + windowRect.Height / 2 );

			Size windowSizeIncrement = new Size( windowSize.Width + 1, windowSize.Height + 1 );
			// Aligns the grid to the window. Example: area X 0, window X 500, width 299 gives
			// increment 300, leftDiff 200 and a start X of -100. Cells then begin at -100, 200,
			// 500, so one column matches the window's X.
			int leftDiff = ( windowRect.X - rcScreen.X ) % windowSizeIncrement.Width;
			int topDiff = ( windowRect.Y - rcScreen.Y ) % windowSizeIncrement.Height;
			Point spotInitial = new Point( ( windowSizeIncrement.Width - leftDiff ) * -1, ( windowSizeIncrement.Height - topDiff ) * -1 );

			// Used only as the list's starting capacity; a zero width or height gives 0.
			int spotCount = windowSize.Width != 0 && windowSize.Height != 0 ?
				( rcScreen.Width / windowSizeIncrement.Width ) * ( rcScreen.Height / windowSizeIncrement.Height ) : 0;

			ArrayList availableSpots = new ArrayList( spotCount );

			Rectangle rcCurSpot = new Rectangle( spotInitial, windowSizeIncrement );
			bool bSpotsFilled = false;
			// Scans row by row and keeps cells lying wholly inside the working area (strictly
			// before Right and Bottom). Past the right edge the scan drops a row and goes back to
			// the start X, unless that row already reaches the bottom. It stops once both Right
			// and Bottom are passed.
			while ( !bSpotsFilled )
			{
				if ( rcCurSpot.Left >= rcScreen.Left &&
					rcCurSpot.Top >= rcScreen.Top &&
					rcCurSpot.Right < rcScreen.Right &&
					rcCurSpot.Bottom < rcScreen.Bottom
					)
				{
					availableSpots.Add( rcCurSpot );
				}

				rcCurSpot.X += rcCurSpot.Width;
				if ( rcCurSpot.Right > rcScreen.Right )
				{
					rcCurSpot.Y += rcCurSpot.Height;
					if ( rcCurSpot.Bottom < rcScreen.Bottom )
						rcCurSpot.X = spotInitial.X;
				}

				bSpotsFilled = rcCurSpot.Right > rcScreen.Right && rcCurSpot.Bottom > rcScreen.Bottom;
			}

			// Nearest cells come first; equal distances are ordered by quadrant in the comparer.
			ProximitySortComparer pointComparer = new ProximitySortComparer( windowSpotCenter );
			availableSpots.Sort( pointComparer );

			for ( int i = 0; i < availableSpots.Count; i++ )
			{
				Rectangle rcSpot = (Rectangle)availableSpots[ i ];

				Rectangle rcTestSpot = rcSpot;
				// Shrinking by a pixel per side keeps a window that only touches the cell's border
				// from marking the cell taken.
				rcTestSpot.Inflate( -1, -1 );

				bool bSpotFree = true;
				for ( int j = 0; j < openWindows.Count; j ++ )
				{
					UltraDesktopAlertWindowInfo windowInfoToCheck = openWindows[ j ] as UltraDesktopAlertWindowInfo;
					// Only the window itself is skipped here; disposed entries are still checked.
					if ( null != windowInfoToCheck && windowInfoToCheck != windowInfo )
					{
						Rectangle rcResult = windowInfoToCheck.Bounds;
						if ( Rectangle.Intersect( rcTestSpot, rcResult ) != Rectangle.Empty )
						{
							bSpotFree = false;
							break;
						}
					}
				}


				if ( bSpotFree )
				{
					screenLocation = rcSpot.Location;
					return	true;
				}
			}

			return	false;
		}

		#region Private Methods

			#region MoveRect

		/// <summary>
		/// Runs the edge search, then rejects the result if it lands on any non-empty entry in
		/// openWindows. On rejection rectToMove has already been changed, so callers use it only
		/// when true comes back.
		/// </summary>
		private static bool MoveRect( ref Rectangle rectToMove, Rectangle intersectingRect, Rectangle[] openWindows )
		{
			RectangleEdges edgeParam = RectangleEdges.None;

			bool moved = MoveRect(ref rectToMove, intersectingRect, ref edgeParam);

			if (moved)
			{
				for (int i = 0; i < openWindows.Length; i++)
				{
					Rectangle r = openWindows[i];
					if (r.IsEmpty == false && r.IntersectsWith(rectToMove))
					{
						moved = false;
						break;
					}
				}
			}

			return moved;
		}

		/// <summary>
		/// For each side, measures how far rc must move to clear the obstacle, with ushort.MaxValue
		/// meaning that side doesn't apply. Takes the smallest move and places rc one pixel beyond
		/// the obstacle. If that leaves rc partly off screen, the offending edges join
		/// excludedEdges and the search recurses from the unchanged rectToMove. It fails when every
		/// edge is excluded or no new edge is added.
		/// </summary>
		private static bool MoveRect(ref Rectangle rectToMove, Rectangle intersectingRect, ref RectangleEdges excludedEdges)
		{
			if (excludedEdges == RectangleEdges.All)
				return false;

			Rectangle rc = rectToMove;

			// Only counts when rc's bottom lies strictly inside the obstacle. Example: rc Bottom
			// 1000 and obstacle 950..1050 give moveUp 50.
			int moveUp = rc.Bottom > intersectingRect.Top && rc.Bottom < intersectingRect.Bottom 
				? rc.Bottom - intersectingRect.Top
				: ushort.MaxValue;

			int moveRight = rc.Right > intersectingRect.Left && rc.Right < intersectingRect.Right
				? rc.Right - intersectingRect.Left
				: ushort.MaxValue;

			int moveLeft = rc.Left < intersectingRect.Right && rc.Left > intersectingRect.Left
				? intersectingRect.Right - rc.Left
				: ushort.MaxValue;

			int moveDown = rc.Top < intersectingRect.Bottom && rc.Top > intersectingRect.Top
				? intersectingRect.Bottom - rc.Top
				: ushort.MaxValue;

			// Ties go to up, then moveRight's distance, then moveLeft's distance, then down. At
			// most one flag is set, and none when no edge of rc falls strictly inside the
			// obstacle.
			bool moveTop = moveUp < ushort.MaxValue && moveUp <= moveRight && moveUp <= moveLeft && moveUp <= moveDown;
			bool moveLeftValue = !moveTop && moveRight < ushort.MaxValue && moveRight <= moveUp && moveRight <= moveLeft && moveRight <= moveDown;
			bool moveRightValue = !moveTop && !moveLeftValue && moveLeft < ushort.MaxValue && moveLeft <= moveUp && moveLeft <= moveRight && moveLeft <= moveDown;
			bool moveBottom = !moveTop && !moveLeftValue && !moveRightValue && moveDown < ushort.MaxValue && moveDown <= moveUp && moveDown <= moveRight && moveDown <= moveLeft;

			// if it would cause us to move in a direction that we've already tried,
			// then try a different direction
			bool topExcluded = (excludedEdges & RectangleEdges.Top) == RectangleEdges.Top;
			bool leftExcluded = (excludedEdges & RectangleEdges.Left) == RectangleEdges.Left;
			bool rightExcluded = (excludedEdges & RectangleEdges.Right) == RectangleEdges.Right;
			bool bottomExcluded = (excludedEdges & RectangleEdges.Bottom) == RectangleEdges.Bottom;

			// If the chosen side already led off screen, fall back to the opposite side, then to
			// the other axis, skipping excluded edges.
			if (moveTop && topExcluded)
			{
				moveTop = false;

				if (false == bottomExcluded)
					moveBottom = true;
				else if (false == leftExcluded)
					moveLeftValue = true;
				else if (false == rightExcluded)
					moveRightValue = true;
			}
			else if (moveLeftValue && leftExcluded)
			{
				moveLeftValue = false;

				if (false == rightExcluded)
					moveRightValue = true;
				else if (false == bottomExcluded)
					moveBottom = true;
				else if (false == topExcluded)
					moveTop = true;
			}
			else if (moveRightValue && rightExcluded)
			{
				moveRightValue = false;

				if (false == leftExcluded)
					moveLeftValue = true;
				else if (false == topExcluded)
					moveTop = true;
				else if (false == bottomExcluded)
					moveBottom = true;
			}
			else if (moveBottom && bottomExcluded)
			{
				moveBottom = false;

				if (false == topExcluded)
					moveTop = true;
				else if (false == rightExcluded)
					moveRightValue = true;
				else if (false == leftExcluded)
					moveLeftValue = true;
			}

			// Example: moving up with obstacle Top 950 and height 100 gives Y 950-101=849. The
			// flag named moveLeftValue places rc left of the obstacle, and moveRightValue places
			// it to the right.
			if (moveTop)
				rc.Y = intersectingRect.Top - (rc.Height + 1);
			else if (moveLeftValue)
				rc.X = intersectingRect.Left - (rc.Width + 1);
			else if (moveRightValue)
				rc.X = intersectingRect.Right + 1;
			else if (moveBottom)
				rc.Y = intersectingRect.Bottom + 1;

			RectangleEdges nonVisibleEdges = RectangleEdges.None;

			bool fullyVisible = IsRectangleFullyVisible(rc, out nonVisibleEdges);

			if (false == fullyVisible)
			{
				// The same edges off screen again means no progress, so the search stops instead
				// of recursing.
				if (excludedEdges == nonVisibleEdges)
				{
					// if a move puts the window partially off of any side
					// then we've already tried all directions and this is a failure
					return false;
				}

				// Excluded edges accumulate, so every recursion adds at least one edge and the
				// depth is at most four.
				excludedEdges |= nonVisibleEdges;

				return MoveRect(ref rectToMove, intersectingRect, ref excludedEdges);
			}

			rectToMove = rc;
			return true;
		}

		/// <summary>
		/// Bit flags for rectangle sides, combined with OR; All is 15.
		/// </summary>
		[Flags]
		internal enum RectangleEdges
		{
			None = 0,
			Top = 1,
			Left = 2,
			Right = 4,
			Bottom = 8,
			All = Top | Left | Right | Bottom,
		}

		/// <summary>
		/// With one screen, each edge is compared with that working area. With several, each corner
		/// pixel (Right-1, Bottom-1) is tested against the screen Screen.FromPoint returns for it,
		/// so a rect may span monitors if every corner sits inside its own monitor's working area.
		/// Sets the edges that fail and returns true only when none fail.
		/// </summary>
		private static bool IsRectangleFullyVisible(Rectangle rectangle, out RectangleEdges nonVisibleEdges)
		{
			nonVisibleEdges = RectangleEdges.None;

			if (Screen.AllScreens.Length == 1)
			{
				Rectangle workingArea = Screen.AllScreens[0].WorkingArea;

				nonVisibleEdges |= rectangle.Top >= workingArea.Top ? 0 : RectangleEdges.Top;
				nonVisibleEdges |= rectangle.Left >= workingArea.Left ? 0 : RectangleEdges.Left;
				nonVisibleEdges |= rectangle.Right <= workingArea.Right ? 0 : RectangleEdges.Right;
				nonVisibleEdges |= rectangle.Bottom <= workingArea.Bottom ? 0 : RectangleEdges.Bottom;

				return nonVisibleEdges == RectangleEdges.None;
			}

			Point topLeft = rectangle.Location;
			Point bottomLeft = new Point(rectangle.Left, rectangle.Bottom - 1);
			Point topRight = new Point(rectangle.Right - 1, rectangle.Top);
			Point bottomRight = new Point(rectangle.Right - 1, rectangle.Bottom - 1);

			Screen topLeftScreen    = Screen.FromPoint(topLeft);
			Screen topRightScreen   = Screen.FromPoint(topRight);
			Screen bottomLeftScreen = Screen.FromPoint(bottomLeft);
			Screen bottomRightScreen = Screen.FromPoint(bottomRight);

			// If we couldnt find the screen, we will consider it as empty (i.e. the point
			// is off of the visible area)
			//
			Rectangle topLeftScreenArea    = topLeftScreen != null ? topLeftScreen.WorkingArea : Rectangle.Empty;
			Rectangle topRightScreenArea   = topRightScreen != null ? topRightScreen.WorkingArea : Rectangle.Empty;
			Rectangle bottomLeftScreenArea = bottomLeftScreen != null ? bottomLeftScreen.WorkingArea : Rectangle.Empty;
			Rectangle bottomRightScreenArea = bottomRightScreen != null ? bottomRightScreen.WorkingArea : Rectangle.Empty;

			// An edge counts as visible only if both of its corners pass; a corner with no screen
			// fails it.
			bool topVisible    = topLeftScreen != null && topRightScreen != null && topLeft.Y >= topLeftScreenArea.Top && topRight.Y >= topRightScreenArea.Top;
			bool leftVisible   = topLeftScreen != null && bottomLeftScreen != null && topLeft.X >= topLeftScreenArea.Left && bottomLeft.X >= bottomLeftScreenArea.Left;
			bool rightVisible  = topRightScreen != null && bottomRightScreen != null && topRight.X < topRightScreenArea.Right && bottomRight.X < bottomRightScreenArea.Right;
			bool bottomVisible = bottomLeftScreen != null && bottomRightScreen != null && bottomLeft.Y < bottomLeftScreenArea.Bottom && bottomRight.Y < bottomRightScreenArea.Bottom;

			nonVisibleEdges |= topVisible ? 0 : RectangleEdges.Top;
			nonVisibleEdges |= leftVisible ? 0 : RectangleEdges.Left;
			nonVisibleEdges |= rightVisible ? 0 : RectangleEdges.Right;
			nonVisibleEdges |= bottomVisible ? 0 : RectangleEdges.Bottom;

			return nonVisibleEdges == RectangleEdges.None;
		}
		#endregion MoveRect

		#region ProximitySortComparer class

		/// <summary>
		/// Orders boxed Rectangles by how far their centers lie from a fixed point; null sorts
		/// before any rectangle.
		/// </summary>
		internal class ProximitySortComparer : IComparer
		{
			private Point centerPoint = Point.Empty;

			internal ProximitySortComparer( Point centerPoint )
			{
				this.centerPoint = centerPoint;
			}

			#region IComparer Members

			int System.Collections.IComparer.Compare(object x, object y)
			{
				if ( null == x && null == y )
					return 0;
				else if ( null != x && null == y )
					return 1;
				else if ( null == x && null != y )
					return -1;

				Rectangle rcLeft = (Rectangle)x;
				Rectangle rcRight = (Rectangle)y;

				Point ptCenterLeft = new Point( rcLeft.X + rcLeft.Width / 2, rcLeft.Y + rcLeft.Height / 2 );
				Point ptCenterRight = new Point( rcRight.X + rcRight.Width / 2, rcRight.Y + rcRight.Height / 2 );

				int distLeft = GetDistanceBetweenPoints( this.centerPoint, ptCenterLeft );
				int distRight = GetDistanceBetweenPoints( this.centerPoint, ptCenterRight );

				// Equal non-zero distances are ordered by quadrant, counted clockwise on screen
				// from upper right: 1 right-above, 2 right-below, 3 left-below, 4 left-above.
				// Example: around (100,100), centers (100,40) and (40,100) are both 60 away; the
				// first is quadrant 1, the second quadrant 3, so (100,40) sorts first.
				if ( distLeft > 0 && distLeft == distRight )
				{
					int quadLeft = ptCenterLeft.X >= this.centerPoint.X && ptCenterLeft.Y <= this.centerPoint.Y
						? 1
						: ptCenterLeft.X >= this.centerPoint.X && ptCenterLeft.Y >= this.centerPoint.Y
						? 2
						: ptCenterLeft.X <= this.centerPoint.X && ptCenterLeft.Y >= this.centerPoint.Y
						? 3
						: 4;

					int quadRight = ptCenterRight.X >= this.centerPoint.X && ptCenterRight.Y <= this.centerPoint.Y
						? 1
						: ptCenterRight.X >= this.centerPoint.X && ptCenterRight.Y >= this.centerPoint.Y
						? 2
						: ptCenterRight.X <= this.centerPoint.X && ptCenterRight.Y >= this.centerPoint.Y
						? 3
						: 4;

					if ( quadLeft > quadRight )
						return 1;
					else if ( quadLeft < quadRight )
						return -1;
					else
						return 0;
				}
				else if ( distLeft > distRight )
					return 1;
				else if ( distLeft < distRight )
					return -1;
				else
					return 0;
			}

			/// <summary>
			/// Straight-line distance truncated to int; axis-aligned cases return the single delta
			/// without Math.Pow. Example: deltas 3 and 4 give 5, and deltas 1 and 1 give 1.
			/// </summary>
			private static int GetDistanceBetweenPoints( Point point1, Point point2 )
			{
				int deltaX = point1.X > point2.X 
					? point1.X - point2.X 
					: point1.X < point2.X 
					? point2.X - point1.X 
					: 0;

				int deltaY = point1.Y > point2.Y 
					? point1.Y - point2.Y 
					: point1.Y < point2.Y 
					? point2.Y - point1.Y 
					: 0;

				if ( deltaX == 0 && deltaY == 0 )
					return 0;
				else if ( deltaX == 0 && deltaY != 0 )
					return deltaY;
				else if ( deltaX != 0 && deltaY == 0 )
					return deltaX;
				else
				{
					double squaredX = Math.Pow( (double)deltaX, 2 );
					double squaredY = Math.Pow( (double)deltaY, 2 );
					return (int)Math.Sqrt( squaredX + squaredY );
				}
			}
			#endregion
		}

			#endregion // ProximitySortComparer class
		#endregion // Private Methods
		#endregion VerifyNoOverlap
	}
	#endregion // DesktopAlertWindowLocationManager Class
}
