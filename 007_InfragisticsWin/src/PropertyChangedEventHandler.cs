namespace Infragistics.Win
{
	/// <summary>
	/// Handles the PropertyChanged event of the suite's components and controls.
	/// </summary>
	public delegate void PropertyChangedEventHandler( object sender, PropertyChangedEventArgs e );
}
