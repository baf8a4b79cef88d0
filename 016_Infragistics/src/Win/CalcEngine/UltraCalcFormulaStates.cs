namespace Infragistics.Win.CalcEngine
{
	/// <summary>
	/// Recalculation flags of a reference.
	/// </summary>
	internal struct UltraCalcFormulaStates
	{
		/// <summary>
		/// The recalculation of the reference is deferred.
		/// </summary>
		public bool RecalcDeferred;

		/// <summary>
		/// The reference is recalculated while it is visible.
		/// </summary>
		public bool RecalcVisible;
	}
}
