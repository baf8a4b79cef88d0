namespace Infragistics.Win.UltraDataGridView
{
	public enum NumericType
	{
		Double,
		Integer,
		Decimal
	}
}
