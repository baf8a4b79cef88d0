/*
 * Three role names valued by order: Base 0, Button 1, ControlArea 2.
 */
namespace Infragistics.Win.UltraWinForm
{
	public enum UIRoleName
	{
		Base,
		Button,
		ControlArea
	}
}
