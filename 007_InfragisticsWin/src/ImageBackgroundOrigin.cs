namespace Infragistics.Win
{
	public enum ImageBackgroundOrigin
	{
		Relative,
		Client,
		Container,
		Form
	}
}
