using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Permissions;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win.AppStyling;
using Infragistics.Win.Touch;
using Infragistics.Win.UltraWinEditors;

namespace Infragistics.Win
{
	public interface ICheckedItemList
	{
		CheckStyle CheckBoxStyle { get; }
		event EditorCheckedListSettings.CheckStateChangedHandler CheckStateChanged;
		bool Enabled { get; }
		CheckState GetCheckState(int index);
		string GetText(System.Collections.IList values, string listSeparator);
		void SetCheckState(int index, CheckState checkState);
		System.Collections.IList Value { get; set; }
	}
}
