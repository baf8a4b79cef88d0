/*
 * Lets the node tree query its host. NodeBase passes an owner into PositionElementsCache from
 * PositionElements and CalcSize, and FormattedTextUIElement exposes one as LinkLabelOwner; without
 * it, NodeBase's element-based appearance resolution stops early.
 */
using System.Drawing;
using System.Windows.Forms;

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
