/*
 * Gradient alignment choices. Default is declared first, so it is zero and the unset value.
 */
namespace Infragistics.Win
{
	public enum GradientAlignment
	{
		Default,
		Element,
		Client,
		Form,
		Container,
		Control,
		Group,
		ToolbarTop
	}
}
