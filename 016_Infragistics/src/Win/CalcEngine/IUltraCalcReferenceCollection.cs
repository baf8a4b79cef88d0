using System;
using System.Collections;


namespace Infragistics.Win.CalcEngine
{
	#region IUltraCalcReferenceCollection

	/// <summary>
	/// Provides a Component Object Model interface for returning and accessing a unique collection of calculation references in a calculation formula.
	/// </summary>
	public interface IUltraCalcReferenceCollection
	{
		/// <summary>
		/// Returns an object that can access each of the calculation references in the collection in a unique iteration.
		/// </summary>
		IEnumerator GetEnumerator();
	
		/// <summary>
		/// Returns the number of elements in this collection.
		/// </summary>
		int Count{ get; }
	}

	#endregion IUltraCalcReferenceCollection
}
