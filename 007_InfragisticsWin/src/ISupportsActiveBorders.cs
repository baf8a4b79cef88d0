/*
 * Supplies what active borders need: back color, display style and mouse-over state.
 */
using System.Drawing;

namespace Infragistics.Win
{
	public interface ISupportsActiveBorders
	{
		Color BackColor { get; }
		EmbeddableElementDisplayStyle DisplayStyle { get; }
		bool IsMouseOver { get; }
		/// <summary>
		/// Appearance data and flags pass by ref, so the implementer fills the caller's structs for
		/// the given role and state.
		/// </summary>
		void ResolveButtonAppearance(ref AppearanceData appData, ref AppearancePropFlags requestedProps, Infragistics.Win.AppStyling.UIRole role, Infragistics.Win.AppStyling.RoleState roleState);
	}
}
