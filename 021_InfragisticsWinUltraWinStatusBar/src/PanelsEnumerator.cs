using System.Collections;

namespace Infragistics.Win.UltraWinStatusBar
{
	/// <summary>
	/// Represents the Panels collection.
	/// </summary>
	public class PanelsEnumerator : Infragistics.Shared.DisposableObjectEnumeratorBase
	{
		internal PanelsEnumerator( UltraStatusPanelsCollection panels ) 
			: base( panels ) { }
		
		/// <summary>
		/// Gets the current item.
		/// </summary>
		public UltraStatusPanel Current 
		{
			// The cast throws InvalidCastException if the underlying enumerator yields anything
			// other than an UltraStatusPanel.
			get { return (UltraStatusPanel)((IEnumerator)this).Current; }
		}
	}
}
