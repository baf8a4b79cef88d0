/*
 * Declares what a control exposes to gesture handling. It converts item counts and pixel distances
 * into scroll units for a container element and orientation. For a client point, it reports
 * gesture info, the panning actions it supports and whether press-and-hold is supported. It raises
 * events by GestureEventIds id and may take over a gesture through PerformDefaultAction or
 * StartGesture.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win.Touch
{
	public interface IGestureConsumer
	{
		int ConvertItemsToScrollUnits(UIElement containerElement, Orientation orientation, int items);
		int ConvertPixelsToScrollUnits(UIElement containerElement, Orientation orientation, int pixels);
		bool GesturesEnabled { get; }
		GestureInfo GetGestureInfo(Point clientPos);
		SupportedPanningActions GetSupportedPanningActions(UIElement containerElement, Point clientPos);
		bool PerformDefaultAction(GestureEventArgs eventArgs);
		void RaiseEvent(GestureEventIds eventId, EventArgs eventArgs);
		/// <summary>
		/// The return value reports whether drag selection started; the out parameters give the
		/// initial selection and the type of item being selected.
		/// </summary>
		bool StartDragSelection(UIElement containerElement, Keys modifierKeys, out IEnumerable<ISelectableItem> initialSelection, out Type selectableItemType);
		void StartGesture(Gesture gesture);
		bool SupportsPressAndHold(Point clientPos);
	}
}
