using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Runtime.Serialization;
using System.Security;
using System.Security.Permissions;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win.Design;

namespace Infragistics.Win
{
	public interface IValueListsCollectionProvider
	{
		Control Control { get; }
		ValueListsCollection ValueLists { get; }
	}
}
