using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win.Misc.UltraWinDesktopAlert;

namespace Infragistics.Win.Misc.UltraWinDesktopAlert
{
	/// <summary>
	/// Computes where desktop alert windows appear, keeps them on a screen, and moves them away
	/// from alerts that are already open.
	/// </summary>
	internal class DesktopAlertWindowLocationManager
	{
		/// <summary>
		/// Margin kept inside the working area when auto-aligning while the mouse is over the
		/// target screen.
		/// </summary>
		private static Size AUTO_ALIGNMENT_THRESHOLD = new Size(16, 16);

		/// <summary>
		/// Orders candidate rectangles by how close their centres are to a fixed point, with nulls
		/// sorted first.
		/// </summary>
		internal class ProximitySortComparer : IComparer
		{
			private System.Drawing.Point centerPoint = Point.Empty;

			internal ProximitySortComparer( Point centerPoint )
			{
				this.centerPoint = centerPoint;
			}

			int IComparer.Compare(object x, object y)
			{
				if ( x == null && y == null )
					return 0;
				
				if ( x != null && null == y )
					return 1;

				if ( x == null && null != y )
					return -1;

				Rectangle firstArg  = (Rectangle)x;
				Rectangle secondArg = (Rectangle)y;

				Point centerOne = new Point( firstArg.X  + firstArg.Width/2, firstArg.Y   + firstArg.Height/2 );
				Point centerTwo = new Point( secondArg.X + secondArg.Width/2, secondArg.Y + secondArg.Height/2 );
				
				int distOneToCenter	= GetDistanceBetweenPoints( this.centerPoint, centerOne );
				int distTwoToCenter	= GetDistanceBetweenPoints( this.centerPoint, centerTwo );

				// When two centres are the same nonzero distance away, ties are broken by
				// quadrant, going clockwise from the upper right (1) to the upper left (4). A
				// centre lying on an axis takes the lowest matching number.
				if ( distOneToCenter > 0 && distOneToCenter == distTwoToCenter )
				{
					int distanceOne	= centerOne.X >= this.centerPoint.X && centerOne.Y <= this.centerPoint.Y	?	1
										: centerOne.X >= this.centerPoint.X && centerOne.Y >= this.centerPoint.Y	?	2
										: centerOne.X <= this.centerPoint.X && centerOne.Y >= this.centerPoint.Y	?	3
										:	4;
					int distanceTwo	= centerTwo.X >= this.centerPoint.X && centerTwo.Y <= this.centerPoint.Y	?	1
										: centerTwo.X >= this.centerPoint.X && centerTwo.Y >= this.centerPoint.Y	?	2
										: centerTwo.X <= this.centerPoint.X && centerTwo.Y >= this.centerPoint.Y	?	3
										:	4;

					return distanceOne < distanceTwo ? -1
						: distanceOne > distanceTwo  ? 1
						: 0;
				}
				else
				{
					return distOneToCenter < distTwoToCenter	?	-1
						:  distOneToCenter > distTwoToCenter	?	1
						: 0;
				}
			}

			/// <summary>
			/// Uses plain axis distances when one delta is zero and truncates the Euclidean
			/// distance otherwise. For example, deltas of 3 and 4 give 5.
			/// </summary>
			private static int GetDistanceBetweenPoints( Point point1, Point point2 )
			{
				int x = point1.X > point2.X ? point1.X - point2.X
					: point1.X < point2.X	? point2.X - point1.X
					: 0;

				int y = point1.Y > point2.Y ? point1.Y - point2.Y
					: point1.Y < point2.Y	? point2.Y - point1.Y
					: 0;

				if ( x == 0 && y == 0 )
					return 0;

				if ( x == 0 && y != 0 )
					return y;

				if ( x != 0 && y == 0 )
					return x;

				double xProduct = Math.Pow( x, 2 );
				double yProduct = Math.Pow( y, 2 );

				return (int)Math.Sqrt( xProduct + yProduct );
			}
		}

		public static Point GetScreenLocation( UltraDesktopAlertWindowInfo windowInfo, ScreenPosition screenPosition, Size windowSize )
		{
			return GetScreenLocation( windowInfo, screenPosition, windowSize, Infragistics.Win.Utilities.GetPrimaryScreen() );
		}

		/// <summary>
		/// Returns the top-left point that puts a window of the given size at the requested
		/// position in the working area. A null screen falls back to the primary screen.
		/// </summary>
		public static Point GetScreenLocation( UltraDesktopAlertWindowInfo windowInfo, ScreenPosition screenPosition, Size windowSize, Screen screen )
		{
			screen = screen != null ? screen : Infragistics.Win.Utilities.GetPrimaryScreen(); 
			Rectangle screenWorkingRect = screen.WorkingArea;
			System.Drawing.Point screenLocation = System.Drawing.Point.Empty;

			switch ( screenPosition )
			{
				case ScreenPosition.Manual:
					// Manual positions belong to the caller, so there is no location to compute.
					throw new Exception( "DesktopAlertWindowLocationManager.GetScreenLocation cannot be called with a screenPosition of 'Manual'." );

				case ScreenPosition.Default:
				case ScreenPosition.BottomRight:
					screenLocation = new System.Drawing.Point( screenWorkingRect.Right, screenWorkingRect.Bottom );
					screenLocation.X -= windowSize.Width;
					screenLocation.Y -= windowSize.Height;
					break;

				case ScreenPosition.BottomLeft:
					screenLocation = new System.Drawing.Point( screenWorkingRect.Left, screenWorkingRect.Bottom );
					screenLocation.Y -= windowSize.Height;
					break;

				case ScreenPosition.TopLeft:
					screenLocation = new System.Drawing.Point( screenWorkingRect.Left, screenWorkingRect.Top );
					break;
					
				case ScreenPosition.TopRight:
					screenLocation = new System.Drawing.Point( screenWorkingRect.Right, screenWorkingRect.Top );
					screenLocation.X -= windowSize.Width;
					break;

				// Centres the window in the working area. For example, a 1000-wide area at 0 with
				// a 200-wide window gives X = 500 - 100 = 400.
				case ScreenPosition.Center:
					screenLocation = new System.Drawing.Point( screenWorkingRect.Left, screenWorkingRect.Top );
					screenLocation.X += screenWorkingRect.Width / 2;
					screenLocation.Y += screenWorkingRect.Height / 2;
					screenLocation.X -= windowSize.Width / 2;
					screenLocation.Y -= windowSize.Height / 2;
					break;
			}

			return screenLocation;
		}

		public static bool VerifyScreenLocation(ref System.Drawing.Point screenLocation, Size windowSize)
		{
			return VerifyScreenLocation(ref screenLocation, windowSize, false);
		}

		/// <summary>
		/// Moves the location back onto a screen and returns true only if it changed. Later screens
		/// in the loop see a location that earlier screens may already have changed.
		/// </summary>
		public static bool VerifyScreenLocation(ref System.Drawing.Point screenLocation, Size windowSize, bool autoAlign)
		{
			System.Drawing.Point origLocation = screenLocation;
			
			// Use the working area for the verification, and
			// also find the greatest right screen edge.
			Screen targetScreen = null;
			int screenRight = 0;
			bool bMouseOverScreen = false;

			for ( int i = 0; i < System.Windows.Forms.Screen.AllScreens.Length; i++ )
			{
				Screen screen = System.Windows.Forms.Screen.AllScreens[ i ];
				Rectangle screenRect = screen.WorkingArea;

				// Snap the location to the bottom of the working area
				// if it lies below the working area of this screen.
				if ( autoAlign &&
					screenLocation.X >= screenRect.X &&
					screenLocation.X < screenRect.Right &&
					screenLocation.Y >= screenRect.Bottom )
				{
					// Bottom - 1 is the last row that Rectangle.Contains counts as inside, so the
					// snapped point then matches this screen below.
					screenLocation.Y = screenRect.Bottom - 1;
				}

				if ( screenRect.Contains( screenLocation ) )
				{
					targetScreen = screen;

					// Keep the notification within the work area of the screen that its
					// location maps to while the mouse is over that screen, using the
					// auto alignment threshold.
					if ( autoAlign &&
						screenRect.Contains( System.Windows.Forms.Control.MousePosition ) )
					{
						Size offsetSize = AUTO_ALIGNMENT_THRESHOLD;
						Rectangle screenWorkingRect = screenRect;
						// Shrinks the area by the threshold on each side, so a window within 16
						// pixels of an edge is pushed flush against that edge.
						screenWorkingRect.Inflate(offsetSize.Width * -1, offsetSize.Height * -1 );

						Rectangle windowRect = new Rectangle( screenLocation, windowSize );
						if ( ! screenWorkingRect.Contains( windowRect ) )
						{
							bMouseOverScreen = true;

							if ( windowRect.Left < screenWorkingRect.Left )
								screenLocation.X = screenRect.Left;
							else if ( windowRect.Right > screenWorkingRect.Right )
								screenLocation.X = screenRect.Right - windowSize.Width;

							if ( windowRect.Top < screenWorkingRect.Top )
								screenLocation.Y = screenRect.Top;
							else if ( windowRect.Bottom > screenWorkingRect.Bottom )
								screenLocation.Y = screenRect.Bottom - windowSize.Height;
						}
					}
				}

				// Tracks the right edge of the rightmost screen, so the clamp below can let a
				// window span screens horizontally.
				screenRight = Math.Max( screenRight, screenRect.Right );
			}

			// Only move the notification to within the screen if
			// the mouse is not over the screen containing the target location.
			if ( ! bMouseOverScreen && targetScreen != null )
			{
				Rectangle screenRect = targetScreen.Bounds;
				Rectangle screenWorkingRect = targetScreen.WorkingArea;

				// Clamps only the right and bottom edges, and uses the combined right edge rather
				// than the target screen's own edge.
				screenLocation.X = Math.Min( screenLocation.X, screenRight - windowSize.Width );
				screenLocation.Y = Math.Min( screenLocation.Y, screenWorkingRect.Bottom -
						windowSize.Height);
			}

			return screenLocation.X != origLocation.X || screenLocation.Y != origLocation.Y;
		}

		public static AnimationScrollDirection AnimationScrollDirectionFromScreenPosition( ScreenPosition screenPosition, bool show )
		{
			AnimationScrollDirection direction = AnimationScrollDirection.Default;

			switch ( screenPosition )
			{
				case ScreenPosition.TopLeft:
				case ScreenPosition.TopRight:
                    direction = show ? AnimationScrollDirection.TopToBottom : AnimationScrollDirection.BottomToTop;
					break;

				case ScreenPosition.BottomLeft:
				case ScreenPosition.BottomRight:
                    direction = show ? AnimationScrollDirection.BottomToTop : AnimationScrollDirection.TopToBottom;
					break;

				case ScreenPosition.Default:
					break;

				case ScreenPosition.Center:
					break;

				case ScreenPosition.Manual:
					break;
			}

			return direction;
		}

		/// <summary>
		/// Picks the slide direction from which edge of these bounds the working area does not
		/// share, so an alert slides in from the taskbar side. Top and bottom are checked before
		/// left and right.
		/// </summary>
		public static AnimationScrollDirection AnimationScrollDirectionFromBounds( Rectangle screenBounds, bool show )
		{
			Rectangle rectWorkingArea	= Screen.GetWorkingArea( screenBounds );
			bool	 bLeft				= rectWorkingArea.Left == screenBounds.Left;
			bool	 bTop				= rectWorkingArea.Top == screenBounds.Top;
			bool	 bRight				= rectWorkingArea.Right == screenBounds.Right;
			bool	 bBottom				= rectWorkingArea.Bottom == screenBounds.Bottom;

			if ( !bTop )
			{
				if ( !bBottom )
				{
					if ( !bLeft )
					{
						if ( !bRight )
							return AnimationScrollDirection.Default;

						else
							return  !show ? AnimationScrollDirection.LeftToRight : AnimationScrollDirection.RightToLeft;
					}
					else
					{
						return !show ? AnimationScrollDirection.RightToLeft : AnimationScrollDirection.LeftToRight;
					}
				}
				else
				{
					return !show ? AnimationScrollDirection.TopToBottom : AnimationScrollDirection.BottomToTop;
				}
			}
			else
			{
				return !show ? AnimationScrollDirection.BottomToTop : AnimationScrollDirection.TopToBottom;
			}
		}

		public static bool VerifyNoOverlap( ref Point screenLocation, Size windowSize, UltraDesktopAlertWindowInfo windowInfo, ArrayList openWindows, bool show )
		{
			return VerifyNoOverlap(ref screenLocation, windowSize, windowInfo, openWindows, show, Orientation.Vertical);
		}

		/// <summary>
		/// Moves the location so the window does not overlap other open alerts. A null window info
		/// returns false, and fewer than two open windows returns true, because the list is assumed
		/// to include this window.
		/// </summary>
		public static bool VerifyNoOverlap( ref Point screenLocation, Size windowSize, UltraDesktopAlertWindowInfo windowInfo, ArrayList openWindows, bool show, Orientation bias )
		{
			if ( null == windowInfo )
				return false;

			if ( null == openWindows || openWindows.Count < 2 )
				return true;

			// When hiding, the Default position is used, so no displacement applies and the
			// general MoveRect path runs instead.
			ScreenPosition effectiveScreenPosition = show ? windowInfo.ScreenPosition : ScreenPosition.Default;

			// if the notification is already sitting in the middle of the screen, there is no reason to shuffle it
			if ( effectiveScreenPosition == ScreenPosition.Center || effectiveScreenPosition == ScreenPosition.Manual )
				return VerifyNoOverlapCenterOrManual(ref screenLocation, windowSize, windowInfo, openWindows);

			// assume there will be overlap until we figure out that there is not
			bool anyAvailableLocations = false;

			Rectangle windowRect = new Rectangle( screenLocation, windowSize );
			Rectangle intersectRect = windowRect;
			Rectangle screenRect = Screen.GetWorkingArea( intersectRect );

			bool horizontal		= bias == Orientation.Horizontal;
			bool vertical	= !horizontal;
			bool displacedLeft	= horizontal && (effectiveScreenPosition == ScreenPosition.BottomLeft  || effectiveScreenPosition == ScreenPosition.TopLeft);
			bool displacedRight	= horizontal && (effectiveScreenPosition == ScreenPosition.BottomRight || effectiveScreenPosition == ScreenPosition.TopRight);
			bool displacedTop		= vertical && (effectiveScreenPosition == ScreenPosition.TopLeft	|| effectiveScreenPosition == ScreenPosition.TopRight);
			bool displacedBottom	= vertical && (effectiveScreenPosition == ScreenPosition.BottomLeft	|| effectiveScreenPosition == ScreenPosition.BottomRight);
			bool top					= effectiveScreenPosition == ScreenPosition.TopLeft		|| effectiveScreenPosition == ScreenPosition.TopRight;
			bool bottom					= effectiveScreenPosition == ScreenPosition.BottomLeft	|| effectiveScreenPosition == ScreenPosition.BottomRight;
			bool left					= effectiveScreenPosition == ScreenPosition.TopLeft		|| effectiveScreenPosition == ScreenPosition.BottomLeft;
			bool right					= effectiveScreenPosition == ScreenPosition.TopRight	|| effectiveScreenPosition == ScreenPosition.BottomRight;

			if ( show && ( displacedRight || displacedLeft || displacedBottom || displacedTop ) )
			{
				// Repeats until the candidate leaves the working area, and each pass may push it
				// past another open alert.
				while ( ! Rectangle.Intersect( intersectRect, screenRect ).IsEmpty )
				{
					bool fixFailed = false;
					bool OverlapsAnyOpenNotification = true;
					for ( int i = 0; i < openWindows.Count; i++ )
					{
						UltraDesktopAlertWindowInfo info = openWindows[i] as UltraDesktopAlertWindowInfo;

						if ( null == info || info.Disposed || info == windowInfo )
							continue;

						Rectangle openRect = info.Bounds;

						if ( ! Rectangle.Intersect( intersectRect, openRect ).IsEmpty )
						{
							// being displaced horizontally
							if ( horizontal )
							{
								OverlapsAnyOpenNotification = false;
								// Steps one pixel beyond the open alert, so neighbouring alerts
								// keep a one-pixel gap.
								intersectRect.X = displacedRight ? openRect.Left - ( intersectRect.Width + 1 ) : openRect.Right + 1;

								bool displacedOffScreenLeft  = displacedRight && intersectRect.X < screenRect.X;
								bool displacedOffScreenRight = displacedLeft && intersectRect.Right > screenRect.Right;

								// when the row is full, continue in the next row starting at the screen edge
								if ( displacedOffScreenLeft ||
									 displacedOffScreenRight )
								{
									if ( top )
										intersectRect.Y = openRect.Bottom + 1;
									else
										intersectRect.Y = openRect.Top - ( intersectRect.Height + 1 );

									intersectRect.X = displacedOffScreenLeft ? screenRect.Right - ( intersectRect.Width + 1 ) : screenRect.Left;
								}

								if ( ( top && intersectRect.Bottom > screenRect.Bottom )
									|| ( bottom && intersectRect.Top < screenRect.Top ) )
								{
									fixFailed = true;
									break;
								}
							}
							else
							{
								// being displaced vertically
								OverlapsAnyOpenNotification = false;
								intersectRect.Y = displacedBottom ? openRect.Top - ( intersectRect.Height + 1 ) : openRect.Bottom + 1;

								bool displacedOffScreenTop    = displacedBottom && intersectRect.Y < screenRect.Y;
								bool displacedOffScreenBottom = displacedTop && intersectRect.Bottom > screenRect.Bottom;

								// when the column is full, continue in the next column starting at the screen edge
								if ( displacedOffScreenTop ||
									 displacedOffScreenBottom )
								{
									if ( left )
										intersectRect.X = openRect.Right + 1;
									else
										intersectRect.X = openRect.Left - ( intersectRect.Width + 1 );

									intersectRect.Y = displacedOffScreenTop ? screenRect.Bottom - ( intersectRect.Height + 1 ) : screenRect.Top;
								}

								if ( ( top && intersectRect.Bottom > screenRect.Bottom )
									|| ( bottom && intersectRect.Top < screenRect.Top ) )
								{
									fixFailed = true;
									break;
								}
							}
						}
						Screen tmpScreen = Screen.FromPoint(intersectRect.Location);
						if(tmpScreen != null)
						{
							if(tmpScreen.WorkingArea.Contains(intersectRect))
								continue;
						}

						// Stops with false as soon as a candidate is not fully inside a single
						// screen's working area.
						return false;
					}

					// Setting fixFailed means the wrapped row or column ran off screen.
					// OverlapsAnyOpenNotification staying true means the pass found no overlap, so
					// the current candidate is used.
					if ( fixFailed || OverlapsAnyOpenNotification )
					{
						if(OverlapsAnyOpenNotification)
							screenLocation = intersectRect.Location;
						anyAvailableLocations = OverlapsAnyOpenNotification;
						break;
					}
				}
			}
			else
			{
				anyAvailableLocations = true;

				// Ignored or disposed entries stay Rectangle.Empty, so MoveRect skips them during
				// its final overlap check.
				Rectangle[] openWindowsRects = new Rectangle[ openWindows.Count ];
				Rectangle resolvableIntersectRect = Rectangle.Empty;
				for ( int i = 0; i < openWindows.Count; i++ )
				{
					UltraDesktopAlertWindowInfo info = openWindows[i] as UltraDesktopAlertWindowInfo;

					if ( null == info || info.Disposed || info == windowInfo )
					{
						openWindowsRects[i] = Rectangle.Empty;
						continue;
					}

					Rectangle openRect = info.Bounds;
					openWindowsRects[i] = openRect;
					if ( ! intersectRect.IntersectsWith( openRect ) )
						continue;

					// When several alerts overlap the window, only the last one in list order is
					// resolved.
					resolvableIntersectRect = openRect;
					openWindowsRects[i] = openRect;
				}

				// if we didn't collide with anything we're all set
				if ( resolvableIntersectRect.IsEmpty )
					return true;

				bool screenLocationUpdated = MoveRect( ref intersectRect, resolvableIntersectRect, openWindowsRects );
				if ( screenLocationUpdated )
					screenLocation = intersectRect.Location;

				// When we get a false, it indicates that we did NOT find a non-conflicting
				// spot on the screen for the dialog.
				//
				anyAvailableLocations = screenLocationUpdated;
			}

			return anyAvailableLocations;
		}

		// Verify no overlap algorithm for Center and Manual screenpositions
		private static bool VerifyNoOverlapCenterOrManual(ref Point screenLocation, Size windowSize, UltraDesktopAlertWindowInfo windowInfo, ArrayList openWindows)
		{
			if ( null == windowInfo )
				return false;

			if ( windowInfo.ScreenPosition != ScreenPosition.Center && windowInfo.ScreenPosition != ScreenPosition.Manual )
				return false;

			// determine initial rect
			Rectangle windowRect = new Rectangle( screenLocation, windowSize );
			Rectangle intersectRect = windowRect;
			Rectangle screenRect = Screen.GetWorkingArea( intersectRect );
			// This is the centre of the requested window, not of the screen. Candidate slots are
			// ordered by distance from it.
			Point screenCenter = new Point( windowRect.X + windowRect.Width / 2, windowRect.Y + windowRect.Height / 2 );
			// The extra pixel keeps a one-pixel gap between slots in the grid.
			Size newWindowSize = new Size( windowSize.Width + 1, windowSize.Height + 1 );

			// this represents the difference between the edge of the working area and the edge of the notification
			// modded with the notification size - i.e. - if our notification width was 5 and the working area left
			// coord was 0 and the notification left coord was 1, the screenRect width / screenRect left would be 1.
			// Modding 1 by 1 (5 + 1 border pixel) put's us on the notification boundary, but if the notification left coord
			// were 5, the modded number would be 4.
			int widthOffsetModulo	= (windowRect.X - screenRect.X) % (newWindowSize.Width);
			int heightOffsetModulo	= (windowRect.Y - screenRect.Y) % (newWindowSize.Height);

			// Starts the grid one slot before the working area, lined up so that one column and
			// row fall on the requested location. For example, width 4 (slot 5) and an offset of 7
			// give a remainder of 2, so X = -3.
			Point initialPoint = new Point(screenRect.X - (newWindowSize.Width - widthOffsetModulo), screenRect.Y - (newWindowSize.Height - heightOffsetModulo));

			// determine the total number of positions
			int columnCount = windowSize.Width != 0 && windowSize.Height != 0 ? screenRect.Width / (newWindowSize.Width) * (screenRect.Height / newWindowSize.Height) : 0;

			// find all open locations
			ArrayList availableLocations = new ArrayList( columnCount );

			// cycle through each location until a proper one is found
			Rectangle testLocation = new Rectangle( initialPoint, newWindowSize );

			// Find all the rectangles that are available. Cycle through them by
			// moving from left to right by the window's width, and when we reach the
			// right edge move back to the left and down a window height.
			while ( true )
			{
				// Must avoid having the testRect at the very edge of the screen.
				//
				if ( testLocation.Left >= screenRect.Left && 
					testLocation.Top >= screenRect.Top &&
					testLocation.Right < screenRect.Right &&
					testLocation.Bottom < screenRect.Bottom )
				{
					availableLocations.Add( testLocation );
				}

				testLocation.X += testLocation.Width;

				if ( testLocation.Right > screenRect.Right )
				{
					testLocation.Y += testLocation.Height;

					// Goes back to the first column only while another full row still fits, so the
					// loop stops once the last row is past the bottom.
					if ( testLocation.Bottom < screenRect.Bottom )
						testLocation.X = initialPoint.X;
				}

				if ( testLocation.Right > screenRect.Right &&
					 testLocation.Bottom > screenRect.Bottom )
				{
					break;
				}
			}

			// sort available locations by proximity to the center
			ProximitySortComparer sortComparer = new ProximitySortComparer( screenCenter );
			availableLocations.Sort( sortComparer );

			// loop through our available location list until an appropriate one is found
			int availableLocationsCount = availableLocations.Count;
			for ( int i = 0; i < availableLocationsCount; i++ )
			{
				Rectangle displayLocation = (Rectangle)availableLocations[i];
				intersectRect = displayLocation;
				intersectRect.Inflate( -1, -1 ); // shrink the location rectangle so that a merely adjacent notification does not count as overlapping.

				bool displayLocationAvailable = true;
				for ( int j = 0; j < openWindows.Count; j++ )
				{
					UltraDesktopAlertWindowInfo info = openWindows[j] as UltraDesktopAlertWindowInfo;

					if ( null == info || info == windowInfo )
						continue;

					// see if the display rectangle overlaps the open window
                    Rectangle openRect = info.Bounds;
					if ( Rectangle.Intersect( intersectRect, openRect ).IsEmpty )
						continue;

					displayLocationAvailable = false;
					break;
				}

				// this location is free for our use, and since we ordered this list, it's the one.
				if ( displayLocationAvailable )
				{
					// Returns true with the nearest free slot, or false when every slot overlaps
					// an open alert.
					screenLocation = displayLocation.Location; // use the location of the unshrunk rectangle.
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// Moves the rectangle out of one intersecting alert. A move that lands on any other open
		/// alert counts as failed.
		/// </summary>
		private static bool MoveRect( ref Rectangle rectToMove, Rectangle intersectingRect, Rectangle[] openWindows )
		{
			RectangleEdges excludedEdges = RectangleEdges.None;

			bool success = MoveRect( ref rectToMove, intersectingRect, ref excludedEdges );

			if ( success )
			{
				// determine if there is already another notification in our test location
				// if there is then we consider the MoveRect to be failed for purposes of optimization
				for ( int i = 0; i < openWindows.Length; i++ )
				{
					Rectangle openWindow = (Rectangle)openWindows[i];

					if ( openWindow.IsEmpty )
						continue;

					if ( openWindow.IntersectsWith( rectToMove ) )
					{
						success = false;
						break;
					}
				}
			}

			return success;
		}

		/// <summary>
		/// Pushes the rectangle out through the edge with the shallowest overlap. If the result
		/// goes off screen, it tries again with those edges excluded. The recursion ends when all
		/// edges are excluded or no new off-screen edge turns up.
		/// </summary>
		private static bool MoveRect( ref Rectangle rectToMove, Rectangle intersectingRect, ref RectangleEdges excludedEdges )
		{
			if ( excludedEdges == RectangleEdges.All )
				return false;

			Rectangle moveTestRect = rectToMove;

			// UInt16.MaxValue stands for no partial overlap on that side. A rectangle that covers
			// the other one fully on an axis gets no depth on that axis, so nothing may move.
			int topDepth	= moveTestRect.Bottom > intersectingRect.Top    && moveTestRect.Bottom < intersectingRect.Bottom ? moveTestRect.Bottom - intersectingRect.Top   : UInt16.MaxValue;
			int leftDepth	= moveTestRect.Right  > intersectingRect.Left   && moveTestRect.Right < intersectingRect.Right  ? moveTestRect.Right - intersectingRect.Left   : UInt16.MaxValue;
			int rightDepth	= moveTestRect.Left   < intersectingRect.Right  && moveTestRect.Left > intersectingRect.Left    ? intersectingRect.Right - moveTestRect.Left        : UInt16.MaxValue;
			int bottomDepth	= moveTestRect.Top	  < intersectingRect.Bottom && moveTestRect.Top > intersectingRect.Top      ? intersectingRect.Bottom - moveTestRect.Top        : UInt16.MaxValue;

			// some temporary comparisons to make the below statements readable
			bool topMostIntersecting	 = topDepth < UInt16.MaxValue && topDepth <= leftDepth && topDepth <= rightDepth && topDepth <= bottomDepth;
			bool leftMostIntersecting	 = !topMostIntersecting && leftDepth < UInt16.MaxValue && leftDepth <= topDepth && leftDepth <= rightDepth && leftDepth <= bottomDepth;
			bool rightMostIntersecting	 = !topMostIntersecting && !leftMostIntersecting && rightDepth < UInt16.MaxValue && rightDepth <= topDepth && rightDepth <= leftDepth && rightDepth <= bottomDepth;
			bool bottomMostIntersecting	 = !topMostIntersecting && !leftMostIntersecting && !rightMostIntersecting && bottomDepth < UInt16.MaxValue && bottomDepth <= topDepth && bottomDepth <= leftDepth && bottomDepth <= rightDepth;

			bool topExcluded	= ( excludedEdges & RectangleEdges.Top ) == RectangleEdges.Top;
			bool leftExcluded	= ( excludedEdges & RectangleEdges.Left ) == RectangleEdges.Left;
			bool rightExcluded	= ( excludedEdges & RectangleEdges.Right ) == RectangleEdges.Right;
			bool bottomExcluded	= ( excludedEdges & RectangleEdges.Bottom ) == RectangleEdges.Bottom;

			// If a notification containing rect is in one of the exclusion positions, and the sorted intersection
			// causes it to fall into a 'mostIntersecting' category, adjust the category to the next most category, otherwise the
			// shifting could only occur in the excluded direction when it is no longer valid.
			// when the top area is excluded
			if ( topMostIntersecting && topExcluded )
			{
				topMostIntersecting = false;
				if(!bottomExcluded)
				{
					bottomMostIntersecting = true;
				}
				else if(!leftExcluded)
				{
					leftMostIntersecting = true;
				}
				else if(!rightExcluded)
				{
					rightMostIntersecting = true;
				}
			}
			else if ( leftMostIntersecting && leftExcluded )
			{
				leftMostIntersecting = false;
				if(!rightExcluded)
				{
					rightMostIntersecting = true;
				}
				else if(!bottomExcluded)
				{
					bottomMostIntersecting = true;
				}
				else if(!topExcluded)
				{
					topMostIntersecting = true;
				}
			}
			else if ( rightMostIntersecting && rightExcluded )
			{
				rightMostIntersecting = false;
				if(!leftExcluded)
				{
					leftMostIntersecting = true;
				}
				else if(!topExcluded)
				{
					topMostIntersecting = true;
				}
				else if(!bottomExcluded)
				{
					bottomMostIntersecting = true;
				}
			}
			else if ( bottomMostIntersecting && bottomExcluded )
			{
				bottomMostIntersecting = false;
				if(!topExcluded)
				{
					topMostIntersecting = true;
				}
				else if(!rightExcluded)
				{
					// A bottom fallback checks the right exclusion but sets left, and checks the
					// left exclusion but sets right.
					leftMostIntersecting = true;
				}
				else if(!leftExcluded)
				{
					rightMostIntersecting = true;
				}
			}

			if ( topMostIntersecting ) // too high so move it up the distance of the window height
				moveTestRect.Y = intersectingRect.Top - ( moveTestRect.Height + 1 );

			else if ( leftMostIntersecting ) // too far left so move it left the distance of the window width
				moveTestRect.X = intersectingRect.Left - ( moveTestRect.Width + 1 );

			else if ( rightMostIntersecting ) // too far right so move it right the distance of the window width
				moveTestRect.X = intersectingRect.Right + 1;

			else if ( bottomMostIntersecting ) // too low so move it down the distance of the window height
				moveTestRect.Y = intersectingRect.Bottom + 1;
			
			// verify that we didn't move it completely off the screen
			RectangleEdges nonVisibleScreenEdges = RectangleEdges.None;
			if ( !IsRectangleFullyVisible( moveTestRect, out nonVisibleScreenEdges ) )
			{
				// If there were any new fail-vectors, retry the move again excluding those
				// edges, otherwise return false;
				if((excludedEdges | nonVisibleScreenEdges) == excludedEdges)
					return false;

				excludedEdges |= nonVisibleScreenEdges;

				return MoveRect( ref rectToMove, intersectingRect, ref excludedEdges );
			}

			rectToMove =  moveTestRect;
			return true;
		}

		[Flags]
		internal enum RectangleEdges
		{
			 None	= 0x0,
			 Top	= 0x1,
			 Left	= 0x2,
			 Right	= 0x4,
			 Bottom	= 0x8,
			 All	= 0xF,
		}

		/// <summary>
		/// Reports which edges of the rectangle are not inside some screen's working area. With one
		/// screen, only the return value is set and the edge flags stay None.
		/// </summary>
		private static bool IsRectangleFullyVisible(Rectangle rectangle, out RectangleEdges nonVisibleEdges)
		{
			nonVisibleEdges = RectangleEdges.None;
			if(System.Windows.Forms.Screen.AllScreens.Length == 1)
			{
				return System.Windows.Forms.Screen.AllScreens[0].WorkingArea.Contains(rectangle);
			}

			Point topLeft		= rectangle.Location;
			// The last inclusive pixel is Bottom - 1 and Right - 1, so a corner exactly on the
			// edge of the next screen is not tested against that screen.
			Point bottomLeft	= new Point(rectangle.Left, rectangle.Bottom -1);
			Point topRight		= new Point(rectangle.Right - 1, rectangle.Top);
			Point bottomRight	= new Point(rectangle.Right - 1, rectangle.Bottom - 1);

			Screen topLeftScreen		= System.Windows.Forms.Screen.FromPoint(topLeft);
			Screen topRightScreen		= System.Windows.Forms.Screen.FromPoint(topRight);
			Screen bottomLeftScreen		= System.Windows.Forms.Screen.FromPoint(bottomLeft);
			Screen bottomRightScreen	= System.Windows.Forms.Screen.FromPoint(bottomRight);

			Rectangle topLeftWorkingArea		= topLeftScreen		!= null ? topLeftScreen.WorkingArea : Rectangle.Empty;
			Rectangle topRightWorkingArea		= topRightScreen	!= null ? topRightScreen.WorkingArea : Rectangle.Empty;

			Rectangle bottomLeftWorkingArea		= bottomLeftScreen	!= null ? bottomLeftScreen.WorkingArea : Rectangle.Empty;
			Rectangle bottomRightWorkingArea	= bottomRightScreen != null ? bottomRightScreen.WorkingArea : Rectangle.Empty;

			bool topVerticalIsFine		= topLeftScreen != null && topRightScreen != null && topLeft.Y >= topLeftWorkingArea.Top && topRight.Y >= topRightWorkingArea.Top;
			bool topHorizontalIsFine	= topLeftScreen != null && bottomLeftScreen != null && topLeft.X >= topLeftWorkingArea.Left && bottomLeft.X >= bottomLeftWorkingArea.Left;
			bool bottomVerticalIsFine	= topRightScreen != null && bottomRightScreen != null && topRight.X < topRightWorkingArea.Right && bottomRight.X < bottomRightWorkingArea.Right;
			bool bottomHorizontalIsFine = bottomLeftScreen != null && bottomRightScreen != null && bottomLeft.Y < bottomLeftWorkingArea.Bottom && bottomRight.Y < bottomRightWorkingArea.Bottom;

			nonVisibleEdges				|= !topVerticalIsFine		? RectangleEdges.Top : RectangleEdges.None;
			nonVisibleEdges				|= !topHorizontalIsFine	? RectangleEdges.Left : RectangleEdges.None;
			nonVisibleEdges				|= !bottomVerticalIsFine	? RectangleEdges.Right : RectangleEdges.None;
			nonVisibleEdges				|= !bottomHorizontalIsFine ? RectangleEdges.Bottom : RectangleEdges.None;

			return nonVisibleEdges == RectangleEdges.None;
		}
	}
}
