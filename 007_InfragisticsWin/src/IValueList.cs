using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Globalization;
using System.Reflection;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Windows.Automation;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win.AppStyling;
using Infragistics.Win.UIAutomation;
using Infragistics.Win.UIAutomation.Stubs;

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
