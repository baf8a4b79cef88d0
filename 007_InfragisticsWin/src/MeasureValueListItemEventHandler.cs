/*
 * Handler type for events that pass a sender and MeasureValueListItemEventArgs.
 */
namespace Infragistics.Win
{
	public delegate void MeasureValueListItemEventHandler(object sender, MeasureValueListItemEventArgs e);
}
