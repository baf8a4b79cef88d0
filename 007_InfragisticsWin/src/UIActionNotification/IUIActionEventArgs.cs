using System;
using System.ComponentModel;
using Infragistics.Win;

namespace Infragistics.Win.UIActionNotification
{
	public interface IUIActionEventArgs
	{
		UIAction Action { get; }
	}
}
