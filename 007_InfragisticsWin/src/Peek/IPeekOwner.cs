/*
 * Describes what a peek needs from its owner: the hosted content control, the caption text,
 * caption buttons on the left and right, caption and content margins, an auto-hide delay, a
 * preferred location, and a rectangle to exclude. The owner resolves appearances for the peek and
 * its caption by filling in the ref data and flags for each UI role. OnPeekClosed is a callback to
 * the owner, and the owner can raise UpdatePeek.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.AppStyling;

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
