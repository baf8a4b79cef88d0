using System.Collections;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Enumerator for the <see cref="BandsCollection"/>.
	/// </summary>
	public class BandEnumerator : Infragistics.Shared.DisposableObjectEnumeratorBase
	{
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="bands">The BandsCollection object</param>
		public BandEnumerator( BandsCollection bands ) : base( bands )
		{
		}

		/// <summary>
		/// Returns the current UltraGridBand object.
		/// </summary>
		public UltraGridBand Current
		{
			get
			{
				return (UltraGridBand)((IEnumerator)this).Current;
			}
		}
	}
}
