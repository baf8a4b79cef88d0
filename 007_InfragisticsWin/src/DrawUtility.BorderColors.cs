namespace Infragistics.Win
{
	public partial class DrawUtility
	{
		/// <summary>
		/// The appearance properties that hold border colours, removed together from a request
		/// once an element has set its own border colours.
		/// </summary>
		internal const AppearancePropFlags BorderColorFlags = AppearancePropFlags.BorderColor | AppearancePropFlags.BorderColor2 | AppearancePropFlags.BorderColor3DBase;
	}
}
