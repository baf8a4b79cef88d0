using System.Collections;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Enumerator for the <see cref="SelectedCellsCollection"/>.
	/// </summary>
	public class CellEnumerator : Infragistics.Shared.DisposableObjectEnumeratorBase
	{
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="cells">The SelectedCellsCollection object</param>
		public CellEnumerator( SelectedCellsCollection cells ) : base( cells )
		{
		}

		/// <summary>
		/// Returns the current UltraGridCell object.
		/// </summary>
		public UltraGridCell Current
		{
			get
			{
				return (UltraGridCell)((IEnumerator)this).Current;
			}
		}
	}
}
