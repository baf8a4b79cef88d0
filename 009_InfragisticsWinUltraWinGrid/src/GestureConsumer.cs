using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.Touch;
using System.Collections;


namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Turns touch gestures into grid scroll, selection and event calls; the cases for card areas
	/// and for row/column scroll regions are resolved separately.
	/// </summary>
	internal static class GestureConsumer
	{
		/// <summary>
		/// Converts the specified number of logical items into the number of scroll units (e.g. mouse 
		/// wheel clicks) needed to engage that number of items.
		/// </summary>
		/// <param name="containerElement">The element whose context is used to resolve the scroll unit size.</param>
		/// <param name="orientation">The direction in which scroll takes place.</param>
		/// <param name="items">The number of logical items to convert.</param>
		/// <returns>The scroll units equivalent to the number of logical items.</returns>
		[SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Current implementation is able to handle null values.")]
		public static int ConvertItemsToScrollUnits(UIElement containerElement, Orientation orientation, int items)
		{
			// With no element there is no context to size a unit, so items pass through one to
			// one.
			if (containerElement == null)
				return items;

			// One scroll unit equates to four items for touch.
			int scrollUnitSize = 4;

			// Integer division truncates, so fewer than four items give zero units; for example, 7
			// items become 1 unit.
			return items / scrollUnitSize;
		}

		/// <summary>
		/// Converts the specified number of pixels into the number of scroll units (e.g. mouse wheel 
		/// clicks) needed to span that number of pixels.
		/// </summary>
		/// <param name="layout">The layout in which scrolling takes place.</param>
		/// <param name="containerElement">The element whose context is used to resolve the scroll unit size.</param>
		/// <param name="orientation">The direction in which the pixels are being scrolled.</param>
		/// <param name="pixels">The number of pixels to convert.</param>
		/// <returns>The scroll units equivalent to the number of pixels.</returns>
		public static int ConvertPixelsToScrollUnits(UltraGridLayout layout, UIElement containerElement, Orientation orientation, int pixels)
		{
			// With no element there is no context to size a unit, so pixels pass through one to
			// one.
			if (containerElement == null)
				return pixels;

			int scrollUnitSize = 1;
			CardAreaUIElement cardAreaElement = containerElement as CardAreaUIElement;

			if (cardAreaElement != null)
			{
				switch (orientation)
				{
					case Orientation.Horizontal:
						{
							// For Card Area scrolling, the calculated card width is 
							// used to resolve the scroll unit size.
							//
							UltraGridBand band = containerElement.GetContext(typeof(UltraGridBand)) as UltraGridBand;
							// Depends on the card area always having a band in its context; a null
							// band would throw here.
							int cardWidth = band.CardWidthResolved;
							// A quarter card per unit, with a floor of 1 to avoid division by
							// zero; for example, a card width of 200 gives a unit of 50, so 120
							// pixels become 2 units.
							scrollUnitSize = Math.Max(cardWidth / 4, 1);
						}
						// Returns inside the case, so the card path never reaches the general
						// row/column sizing below.
						return pixels / scrollUnitSize;

					case Orientation.Vertical:
						// In order to scroll the Card Area one row at a time, the scroll unit
						// size need to be doubled for precision.
						//
						return pixels * 2;
				}

				// Only reached for an orientation outside the two handled cases; release builds
				// then fall through to the general sizing.
				Debug.Assert(false, "Unsupported Orientation");
			}

			if (orientation == Orientation.Horizontal)
			{
				// One column should equal a pixel distance of 30.
				scrollUnitSize = Math.Max(30, 1);
				// With a unit of 30 pixels, 95 pixels become 3 units and anything under 30 becomes
				// 0.
				return pixels / scrollUnitSize;
			}
			else
			{
				// One row at a time.
				int rowHeight = layout.BandZero.RowHeightResolved;
				// The floor of 1 guards against a zero row height causing division by zero.
				rowHeight = Math.Max(rowHeight, 1);
				// For example, a 20-pixel row height turns 65 pixels into 3 rows.
				return pixels / rowHeight;
			}
		}

		/// <summary>
		/// Gets the <see cref="GestureInfo"/> for the element at the specified position
		/// </summary>
		/// <param name="layout">The layout</param>
		/// <param name="clientPos">The position in client coordinates</param>
		/// <returns>A reference to a <see cref="GestureInfo"/> instance.</returns>
		[SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods")]
		public static GestureInfo GetGestureInfo(UltraGridLayout layout, Point clientPos)
		{
			GestureInfo gestureInfo = null;

			// obtain the element under the mouse cursor
			UIElement containerElement = layout.UIElement;
			// A grid with no UI element yields no hit element, so the loop is skipped and every
			// mode stays enabled.
			UIElement testElem = containerElement != null ? containerElement.ElementFromPoint(clientPos) : null;

			GestureModes modes = GestureModes.Pan | GestureModes.Zoom | GestureModes.Rotate | GestureModes.TwoFingerTap | GestureModes.PressAndTap | GestureModes.PressAndHold;

			// Walk up the element hierarchy until we find one of the RowColRegionIntersectionUIElements.
			UIElement originatingElement = null;
			CardAreaUIElement cardAreaElement = null;

			while (testElem != null)
			{
				// If any element on the path refuses gestures, the whole gesture is disabled, even
				// if a scrollable region lies further up.
				if (GestureInfo.CanStartGesture(testElem) == false)
				{
					modes = GestureModes.None;
					break;
				}

				cardAreaElement = testElem as CardAreaUIElement;

				// A card area ends the walk before any row/column intersection above it, so card
				// scrolling wins.
				if (cardAreaElement != null)
				{
					originatingElement = cardAreaElement;
					break;
				}

				originatingElement = testElem as RowColRegionIntersectionUIElement;

				if (originatingElement != null)
					break;

				// If the walk runs out, the originating element stays null and both scroll bars
				// end up null.
				testElem = testElem.Parent;
			}

			UltraWinScrollBar.ScrollBarInfo horizScrollBarInfo = null;
			UltraWinScrollBar.ScrollBarInfo vertScrollBarInfo = null;

			if (cardAreaElement != null)
			{
				horizScrollBarInfo = cardAreaElement.HScrollBarInfo;
				vertScrollBarInfo = cardAreaElement.VScrollBarInfo;
			}
			else
			{
				// Scroll bars come from the regions in the originating element's context, not from
				// the element itself.
				RowScrollRegion rscrollRegion = originatingElement != null ? originatingElement.GetContext(typeof(RowScrollRegion)) as RowScrollRegion : null;
				ColScrollRegion cscrollRegion = originatingElement != null ? originatingElement.GetContext(typeof(ColScrollRegion)) as ColScrollRegion : null;

				horizScrollBarInfo = cscrollRegion != null ? cscrollRegion.ScrollBarInfo : null;
				vertScrollBarInfo = rscrollRegion != null ? rscrollRegion.ScrollBarInfo : null;
			}

			// Make sure that the scroll bar is enabled.
			// 
			if (horizScrollBarInfo != null && !horizScrollBarInfo.EnabledResolved)
				horizScrollBarInfo = null;

			// A disabled bar is dropped so that pans in that direction do not scroll.
			if (vertScrollBarInfo != null && !vertScrollBarInfo.EnabledResolved)
				vertScrollBarInfo = null;

			gestureInfo = new GestureInfo(horizScrollBarInfo, vertScrollBarInfo, modes, originatingElement);

			return gestureInfo;
		}

		/// <summary>
		/// Starts a drag selection operation at the specified cell.
		/// </summary>
		/// <param name="selected">An object that contains information about the selected cells, rows and columns of a grid.</param>
		/// <param name="containerElement">The container element of the gesture arguments</param>
		/// <param name="modifierKeys">Indicates which other keys, if any, were considered pressed at the start of the drag selection.</param>
		/// <param name="initialSelection">The selectable items that should be considered selected at the beginning of the drag selection.</param>
		/// <param name="selectableItemType">The type of the selectable item that is selected.</param>
		/// <returns>A boolean indicating if the selection should continue</returns>
		public static bool StartDragSelection(Selected selected,
		                                      UIElement containerElement,
		                                      Keys modifierKeys,
		                                      out IEnumerable<Infragistics.Shared.ISelectableItem> initialSelection,
		                                      out Type selectableItemType)
		{
			selectableItemType = typeof(UltraGridRow);

			initialSelection = null;

			if(selected == null)
				return false;

			List<Infragistics.Shared.ISelectableItem> selectedItems = new List<Infragistics.Shared.ISelectableItem>();
			// The list is published before it is filled, so the out value reflects everything
			// added below.
			initialSelection = selectedItems;

			// Determine if the CTRL key is pressed or not
			// - If the CTRL key is not pressed, we would expect the user to want only cells
			//   inside the rectangle to be selected
			// - If the CTRL key is pressed, we would expect the user wants all of the selected 
			//   cells previously selected by CTRL+mouse click or other CTRL+drag actions maintained
			bool isCtrlPressed = ( modifierKeys & Keys.Control ) == Keys.Control;

			SelectedRowsCollection selectedRows = selected.Rows;

			if ( !isCtrlPressed )
			{
				// Without Ctrl, prior selection is cleared and the drag starts from nothing.
				selected.ClearAllSelected();
			}
			else if ( selectedRows.Count > 0 )
			{
				// Record the rows we have already selected prior to CTRL+mouse down
				IEnumerator enumerator = selectedRows.GetEnumerator();
				while ( enumerator.MoveNext() )
				{
					// Each entry is cast to a row, which matches the row item type reported above.
					selectedItems.Add( (UltraGridRow)enumerator.Current );
				}
			}

			return true;
		}

		public static bool SupportsGestures( UltraGridBase grid )
		{
			return grid.Enabled;
		}

		public static bool SupportsPressAndHold( UltraGridBase grid, 
												 UltraGridCell activeCell,
												 Point clientPos )
		{
			if ( activeCell != null &&
				activeCell.IsInEditMode )
				return false;

			// This asks the drop-down manager which drop-down is open for the grid.
			Control activeDropDownControl = Infragistics.Win.DropDownManager.GetCurrentDropDownControl( grid );

			// If a DropDownControl is visible, but not the grid itself, then return false
			// The only time this should not be the case is when the current control is the grid's popup
			// control and the gesture came from the popup control (like a combo popup list)
			if ( activeDropDownControl != null &&
				 activeDropDownControl != grid )
				return false;

			return true;
		}

		public static SupportedPanningActions GetSupportedPanningActions( UIElement containerElement, 
			Point clientPos )
		{
			SupportedPanningActions panningActions = SupportedPanningActions.None;

			if ( containerElement == null )
				return panningActions;

			CardAreaUIElement cardAreaElement = containerElement as CardAreaUIElement;

			if ( cardAreaElement != null )
			{
				// For a card area only horizontal panning is offered; vertical scrolling is not
				// reported.
				if ( cardAreaElement.hScrollBarInfo != null &&
					cardAreaElement.hScrollBarInfo.EnabledResolved )
					panningActions |= SupportedPanningActions.HorizontalPan;
			}
			else
			{
				ColScrollRegion cscrollRegion = containerElement != null ? containerElement.GetContext( typeof( ColScrollRegion ) ) as ColScrollRegion : null;
				RowScrollRegion rscrollRegion = containerElement != null ? containerElement.GetContext( typeof( RowScrollRegion ) ) as RowScrollRegion : null;

				if ( cscrollRegion != null &&
					cscrollRegion.ScrollBarInfo.EnabledResolved )
					panningActions |= SupportedPanningActions.HorizontalPan;

				if ( rscrollRegion != null &&
					 rscrollRegion.ScrollBarInfo.EnabledResolved )
					panningActions |= SupportedPanningActions.VerticalPan;
			}

			// UserMode is always added, even when no scroll bar is enabled.
			panningActions |= SupportedPanningActions.UserMode;

			return panningActions;
		}

		public static bool PerformDefaultAction( GestureEventArgs eventArgs )
		{
			return false;
		}

		public static void StartGesture( UltraGridBase grid, 
										 Control dropDownControl,
										 UltraGridCell activeCell,
										 Infragistics.Win.Touch.Gesture gesture )
		{
			UltraGridLayout layout = grid.DisplayLayout;

			// Edit mode is exited before the gesture so that in-progress edits are not left open
			// while scrolling.
			layout.ExitEditModeHelper( true, true );

			Control currentDropDownControl = Infragistics.Win.DropDownManager.GetCurrentDropDownControl( grid );

			// If a DropDownControl is visible, but not the grid itself, then close it
			// The only time this should not be the case is when the current control is 
			// the grid's popup control and the gesture came from the popup control 
			// (like a combo popup list)
			if ( currentDropDownControl != null &&
				currentDropDownControl != grid &&
				currentDropDownControl != dropDownControl )
				Infragistics.Win.DropDownManager.CloseDropDown( grid );
		}

		internal static GridEventIds ToGridEventId( GestureEventIds gestureEventId )
		{
			// Ids with no matching case fall back to MouseEnterElement.
			GridEventIds eventId = GridEventIds.MouseEnterElement;

			switch ( gestureEventId )
			{
				case GestureEventIds.QueryStatus:
					eventId = GridEventIds.GestureQueryStatus;
					break;
				case GestureEventIds.Starting:
					eventId = GridEventIds.GestureStarting;
					break;
				case GestureEventIds.Completed:
					eventId = GridEventIds.GestureCompleted;
					break;
				case GestureEventIds.Pan:
					eventId = GridEventIds.PanGesture;
					break;
				case GestureEventIds.Zoom:
					eventId = GridEventIds.ZoomGesture;
					break;
				case GestureEventIds.Rotate:
					eventId = GridEventIds.RotateGesture;
					break;
				case GestureEventIds.TwoFingerTap:
					eventId = GridEventIds.TwoFingerTapGesture;
					break;
				case GestureEventIds.PressAndTap:
					eventId = GridEventIds.PressAndTapGesture;
					break;
				case GestureEventIds.PressAndHold:
					eventId = GridEventIds.PressAndHoldGesture;
					break;
			}

			return eventId;
		}

		internal static ComboEventIds ToComboEventId( GestureEventIds gestureEventId )
		{
			// Ids with no matching case fall back to MouseEnterElement.
			ComboEventIds eventId = ComboEventIds.MouseEnterElement;

			switch ( gestureEventId )
			{
				case GestureEventIds.QueryStatus:
					eventId = ComboEventIds.GestureQueryStatus;
					break;
				case GestureEventIds.Starting:
					eventId = ComboEventIds.GestureStarting;
					break;
				case GestureEventIds.Completed:
					eventId = ComboEventIds.GestureCompleted;
					break;
				case GestureEventIds.Pan:
					eventId = ComboEventIds.PanGesture;
					break;
				case GestureEventIds.Zoom:
					eventId = ComboEventIds.ZoomGesture;
					break;
				case GestureEventIds.Rotate:
					eventId = ComboEventIds.RotateGesture;
					break;
				case GestureEventIds.TwoFingerTap:
					eventId = ComboEventIds.TwoFingerTapGesture;
					break;
				case GestureEventIds.PressAndTap:
					eventId = ComboEventIds.PressAndTapGesture;
					break;
				case GestureEventIds.PressAndHold:
					eventId = ComboEventIds.PressAndHoldGesture;
					break;
			}

			return eventId;
		}

		internal static Enum ConvertGestureEventId( Enum value, Type destinationType )
		{
			// Derive from the current event types since they are identical
			// to the eventId values.  This will limit the amount of changes
			// needed if new ids are added to the UltraGridEventIds enum.
			//
			if ( value != null &&
				 destinationType.IsEnum &&
				 Enum.IsDefined( destinationType, value.ToString() ) )
			{
				string name = value.ToString();
				return (Enum)Enum.Parse( destinationType, name );
			}
			else
				return value;
		}
	}
}
