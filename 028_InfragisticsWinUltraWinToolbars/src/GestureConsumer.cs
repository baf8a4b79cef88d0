namespace Infragistics.Win.UltraWinToolbars
{
    using Infragistics.Win.Touch;
    using Infragistics.Win.UltraWinScrollBar;
    using System;
    using System.Collections.Generic;
    using Infragistics.Shared;
    using System.Windows.Forms;
    using System.Drawing;

    /// <summary>
    /// Helper class used by gestures support in order to implement scroll behavior
    /// in a generic manner for both WinForms and ActiveX controls.
    /// <remarks>
    /// 	<para class="body">Generic interface around Gestures that the designer uses<br/>	</para>
    /// </remarks>
    /// </summary>
    internal static class GestureConsumer
    {
        /// <summary>
        /// Converts an item count to a scroll units according to 
        /// the metrics of the specified <paramref name="containerElement"/>.
        /// </summary>
        /// <param name="containerElement">The container elemet</param>
        /// <param name="orientation">Orientation</param>
        /// <param name="items">Item count to be converted</param>
        /// <returns>The item count converted to scroll units.</returns>
        public static int ConvertItemsToScrollUnits(UIElement containerElement, System.Windows.Forms.Orientation orientation, int items)
        {
            // scroll unitl are always, at least at the moment, exactly the same as items.
            return items;
        }

        /// <summary>
        /// Converts pixels to a scroll units according to 
        /// the metrics of the specified <paramref name="containerElement"/>.
        /// </summary>
        /// <param name="containerElement">The container elemet</param>
        /// <param name="orientation">Orientation</param>
        /// <param name="pixels">Pixes to be converted</param>
        /// <returns>The pixels converted to scroll units.</returns>
        public static int ConvertPixelsToScrollUnits(UIElement containerElement, System.Windows.Forms.Orientation orientation, int pixels)
        {
            // scroll units are always, at least at the moment, exactly the same as pixels.
            return pixels;
        }

        /// <summary>
        /// Retrieves gesture information for the control for specific client position.
        /// </summary>
        /// <param name="control">UltraToolbarsDockArea object for which to get gesture information.</param>
        /// <param name="clientPos">Client position.</param>
        /// <returns>GestureInfo structure.</returns>
        public static GestureInfo GetGestureInfo(UltraToolbarsDockArea control, Point clientPos)
        {
            UIElement controlElem = control.ControlElement;

            GestureModes gestureModes = GestureModes.Pan | GestureModes.Zoom;

            // Get the UIElement at client point.
            UIElement gestureContainerElem = control.GetGestureContainerUIElement(clientPos, false);
            // With no container element under the point, no gesture mode is enabled.
            gestureModes = gestureContainerElem != null ? gestureModes : 0;

            return new GestureInfo(null, null, gestureModes, gestureContainerElem);
        }

        /// <summary>
        /// Retrieves gesture information for the control for specific client position.
        /// </summary>
        /// <param name="control">UltraToolbarsDockArea object for which to get gesture information.</param>
        /// <param name="clientPos">Client position.</param>
        /// <returns>GestureInfo structure.</returns>
        public static GestureInfo GetGestureInfo(PopupControlBase control, Point clientPos)
        {
            UIElement controlElem = control.ControlElement;
            // Use Pan gesture by default so that the scrollbar in the gallery picks up gestures
            GestureModes gestureModes = GestureModes.Pan | GestureModes.DoubleTap | GestureModes.Rotate | GestureModes.Zoom;

            // Get the UIElement at client point.
            UIElement gestureContainerElem = control.GetGestureContainerUIElement(clientPos, false);
            // With no container element under the point, no gesture mode is enabled.
            gestureModes = gestureContainerElem != null ? gestureModes : 0;

            ScrollBarInfo scrollBarInfo = null;
            // A scroll bar is supplied only when the container is a gallery group area, so
            // gestures elsewhere in the popup have no scroll bar to drive.
            PopupGalleryGroupAreaUIElement groupAreaUIElement = gestureContainerElem as PopupGalleryGroupAreaUIElement;
            if (groupAreaUIElement != null)
                scrollBarInfo = groupAreaUIElement.ScrollBarInfo;

            return new GestureInfo(null, scrollBarInfo, gestureModes, gestureContainerElem);
        }

        /// <summary>
        /// This is a helper method used by gestures support in order to implement
        /// drag selection in a generic manner for both WinForms and ActiveX controls.
        /// </summary>
        /// <param name="containerElement">Container element in which to perform the selection in.</param>
        /// <param name="modifierKeys">Modifier keys that were in effect when selection started.</param>
        /// <param name="initialSelection">Returns the initially selected items.</param>
        /// <param name="selectableItemType">Returns selectable item type.</param>
        /// <returns>True if drag selection should be performed.</returns>
        public static bool StartDragSelection(UIElement containerElement,
            Keys modifierKeys, out IEnumerable<ISelectableItem> initialSelection,
            out Type selectableItemType)
        {
            initialSelection = null;
            selectableItemType = null;
            return false;
        }

        /// <summary>
        /// Gets an instance of <see cref="SupportedPanningActions"/> which gives us information about
        /// which panning actions are supported at the specifiedf point.        
        /// </summary>
        /// <param name="containerElement">Element to test.</param>
        /// <param name="clientPos">Position in the control's coordinates.</param>
        /// <returns>An instance of <see cref="SupportedPanningActions"/>.</returns>
        public static SupportedPanningActions GetSupportedPanningActions(UIElement containerElement, Point clientPos)
        {
            SupportedPanningActions supportedActions = SupportedPanningActions.None;

            if (null == containerElement)
                return supportedActions;

            PopupGalleryGroupAreaUIElement groupElem = containerElement as PopupGalleryGroupAreaUIElement;
            if (groupElem != null)
            {
                ScrollBarInfo scrollInfo = groupElem.ScrollBarInfo;
                // Vertical panning is allowed only over a gallery group area whose scroll bar is
                // present and enabled; every other element gets None.
                if (scrollInfo != null && scrollInfo.EnabledResolved)
                {
                    supportedActions |= SupportedPanningActions.Vertically;
                }
            }

            return supportedActions;
        }

        /// <summary>
        /// Invokes the default action on the specified gesture event <paramref name="eventArgs"/>.
        /// </summary>
        /// <param name="eventArgs">GestureEventArgs on which to perform the action.</param>
        /// <returns>
        ///   <c>true</c> if the default action was performed sucessfuly; otherwise false.
        /// </returns>
        public static bool PerformDefaultAction(GestureEventArgs eventArgs)
        {
            return false;
        }

        /// <summary>
        /// Exits edit mode on the toolbars manager when a gesture starts.
        /// </summary>
        public static void StartGesture(UltraToolbarsManager manager, Gesture gesture)
        {
            // A gesture that starts ends any edit in progress, so the edit does not stay open
            // while the user pans.
            if (manager != null && manager.IsInEditMode)
                manager.ExitEditMode();
        }

        /// <summary>
        /// Verifies if this type of UI element supports the PressAndHold gesture.
        /// </summary>
        /// <param name="manager">Toolbars manager that is being verified.</param>
        /// <returns></returns>
        public static bool SupportsPressAndHold(UltraToolbarsManager manager, Point clientPos)
        {
            // Press and hold is refused while the manager is in edit mode.
            if (manager != null && manager.IsInEditMode)
			{
				// Supress the press and hold gesture.
                return false;
			}

            return true;
        }

        internal static ToolbarEventIds ToToolbarEventId(GestureEventIds gestureEventId)
        {
            switch (gestureEventId)
            {
                case GestureEventIds.ReferenceGesture:
                    return ToolbarEventIds.GestureQueryStatus;
                case GestureEventIds.GestureBegin:
                    return ToolbarEventIds.GestureStarting;
                case GestureEventIds.GestureEnd:
                    return ToolbarEventIds.GestureCompleted;
                case GestureEventIds.PanGesture:
                    return ToolbarEventIds.PanGesture;
                case GestureEventIds.ZoomGesture:
                    return ToolbarEventIds.ZoomGesture;
                case GestureEventIds.RotateGesture:
                    return ToolbarEventIds.RotateGesture;
                case GestureEventIds.TwoFingerTapGesture:
                    return ToolbarEventIds.TwoFingerTapGesture;
                case GestureEventIds.PressAndTapGesture:
                    return ToolbarEventIds.PressAndTapGesture;
                case GestureEventIds.PressAndHoldGesture:
                    return ToolbarEventIds.PressAndHoldGesture;
            }

            // Gesture ids without a mapping fall back to MouseEnterElement.
            return ToolbarEventIds.MouseEnterElement;

        }

        internal static Enum ConvertGestureEventId(Enum value, Type destinationType)
        {
            if (destinationType.IsEnum && Enum.IsDefined(destinationType, value.ToString()))
            {
                string txtValue = value.ToString();

                // The value is carried across by name, so the member must have the same name in
                // the destination type.
                return (Enum)Enum.Parse(destinationType, txtValue);
            }

            // When the condition fails, the value comes back unchanged.
            return value;
        }
    }
}
