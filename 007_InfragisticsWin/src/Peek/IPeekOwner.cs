using System;
using System.CodeDom;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Drawing.Design;
using System.Runtime.Versioning;
using System.Security;
using System.Security.Permissions;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using Infragistics.Shared;
using Infragistics.Win.AppStyling;
using Infragistics.Win.UltraWinEditors;

namespace Infragistics.Win.Peek
{
	public interface IPeekOwner
	{
		int AutoHideDelay { get; }
		UIElementButtonStyle ButtonStyle { get; }
		string Caption { get; }
		PeekCaptionButtonsCollection CaptionButtonsLeft { get; }
		PeekCaptionButtonsCollection CaptionButtonsRight { get; }
		Padding CaptionMargin { get; }
		Control Content { get; }
		Padding ContentMargin { get; }
		Rectangle ExclusionRect { get; }
		void OnPeekClosed();
		Control Owner { get; }
		PeekLocation PreferredLocation { get; }
		void ResolvePeekAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, UIRole uiRole);
		void ResolvePeekCaptionAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, UIRole uiRole);
		event EventHandler UpdatePeek;
	}
}
