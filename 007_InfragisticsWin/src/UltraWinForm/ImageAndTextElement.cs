namespace Infragistics.Win.UltraWinForm
{
	public enum ImageAndTextElement
	{
		ImageElement
	}
}
