namespace Infragistics.Win.Misc
{
	/// <summary>
	/// Implemented by the design-time designer of the <see cref="UltraTilePanel"/> and its tiles.
	/// </summary>
	public interface IUltraTilePanelDesigner
	{
		/// <summary>
		/// Redraws the selection glyphs after the tiles moved or changed size.
		/// </summary>
		void DirtySelectionGlyphs();
	}
}
