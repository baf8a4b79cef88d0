/*
 * Eighteen values numbered 0 to 17 in listed order; only None is set explicitly.
 */
namespace Infragistics.Win.Misc
{
	/// <summary>
	/// Group Box Border Style values.
	/// </summary>
	public enum GroupBoxBorderStyle
	{
		None = 0,
		Default,
		RoundedSoftShadow,
		RectangularInset,
		Rounded,
		Header3D,
		HeaderDoubleSolid,
		HeaderSolid,
		Parallel3D,
		ParallelDoubleSolid,
		ParallelSolid,
		Rectangular3D,
		RectangularDoubleSolid,
		RectangularRaised,
		RectangularSolid,
		IsPanel,
		RoundedSolid,
		/// <summary>
		/// Adding members after Alpha leaves every existing number unchanged.
		/// </summary>
		Alpha
	}
}
