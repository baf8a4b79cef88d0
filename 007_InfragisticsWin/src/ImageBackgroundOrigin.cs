namespace Infragistics.Win
{
	public enum ImageBackgroundOrigin
	{
		Relative,
		Client,
		Container,
		Form,
		// Origins that a control lays out itself (the grid and its print layout); elsewhere they
		// fall back to the client area.
		Element,
		PrintPage,
		PrintLayout,
		UIElementOnly,
		EntireUltraGrid,
		DisplayArea
	}
}
