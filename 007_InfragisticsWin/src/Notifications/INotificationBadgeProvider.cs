using Infragistics.Win.AppStyling;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win;

namespace Infragistics.Win.Notifications
{
	public interface INotificationBadgeProvider
	{
		ComponentRole ComponentRole { get; }
		Rectangle GetNotificationBadgeBounds();
		INotificationBadgeSettingsOwner NotificationBadgeOwner { get; }
		NotificationBadgeSettingsResolved NotificationBadgeSettingsResolved { get; }
		string NotificationBadgeText { get; }
	}
}
