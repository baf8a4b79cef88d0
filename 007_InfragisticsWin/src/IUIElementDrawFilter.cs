/*
 * Draw hook. GetPhasesToFilter chooses DrawPhase values, and DrawElement is called with a phase
 * and returns a bool.
 */
namespace Infragistics.Win
{
	public interface IUIElementDrawFilter
	{
		DrawPhase GetPhasesToFilter(ref UIElementDrawParams drawParams);
		bool DrawElement(DrawPhase drawPhase, ref UIElementDrawParams drawParams);
	}
}
