namespace Infragistics.Win.AppStyling
{
	public delegate void AssemblyStyleInfoLoadedEventHandler(object sender, AssemblyStyleInfoLoadedEventArgs e);
}
