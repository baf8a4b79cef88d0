using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.FormattedLinkLabel
{
	internal interface IFormattedLinkLabelOwner
	{
		bool AreLinksSupported { get; }
		Font BaseFont { get; }
		string BaseURL { get; }
		GdiDrawStringFlags GdiDrawStringFlags { get; }
		ImageCache ImageCache { get; }
		bool IsEnabled { get; }
		bool IsLinkVisited(NodeAnchor node);
		void OnLinkClicked(NodeAnchor node, MouseButtons mouseButtons);
		void ResolveAppearance(ref AppearanceData appData, ref ResolveAppearanceContext info);
		bool ShouldIncludeSpaceAfterParagraph { get; }
		DefaultableBoolean WrapText { get; }
	}
}
