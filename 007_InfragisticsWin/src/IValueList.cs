/*
 * Declares a value list that maps between data values, display text and item indexes. It can be
 * activated and deactivated for an IValueListOwner, dropped down over a screen rectangle,
 * navigated by first, last, next, previous and page steps, and asked for the appearance of each
 * item and whether it shows images and text.
 */
using System.Drawing;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win
{
	public interface IValueList
	{
		void Activate(IValueListOwner owner);
		void CloseUp();
		void DeActivate(IValueListOwner owner);
		bool DropDown(Rectangle cellAreaInScreenCoords, int index, string text);
		string GetText(object dataValue, ref int index);
		string GetText(int index);
		object GetValue(string text, ref int index);
		object GetValue(string text, ref int index, int beginAtIndex, bool partial);
		object GetValue(int index);
		bool IsDroppedDown { get; }
		int ItemCount { get; }
		void MoveFirstItemLastItem(bool last);
		void MoveNextItemPreviousItem(bool previous);
		void ResolveItemAppearance(int itemIndex, ref AppearanceData appData, ref AppearancePropFlags flags, ComponentRole componentRole);
		void ScrollPageUpPageDown(bool pageUp);
		int SelectedItemIndex { get; set; }
		bool ShouldDisplayImage { get; }
		bool ShouldDisplayText { get; }
		bool SortByValue { get; }
	}
}
