namespace Infragistics.Win
{
	public interface IValueAppearance : System.ICloneable
	{
		/// <summary>
		/// Merges into appData the requested properties of the appearance that applies to dataValue.
		/// </summary>
		void ResolveAppearance( ref AppearanceData appData, ref AppearancePropFlags flags, object dataValue, IConditionContextProvider contextProvider );
	}
}
