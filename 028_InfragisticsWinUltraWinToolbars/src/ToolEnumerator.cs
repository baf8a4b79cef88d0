using System.Collections;
using Infragistics.Shared;






namespace Infragistics.Win.UltraWinToolbars
{
    /// <summary>
    /// Used to iterate through a collection of <see cref="ToolBase"/> objects.
    /// </summary>
    /// <seealso cref="ToolsCollection"/>
    /// <seealso cref="ToolBase"/>
	public class ToolEnumerator : Infragistics.Shared.DisposableObjectEnumeratorBase
	{
		#region Constructor
		/// <summary>
		/// Initializes a new instance of the <see cref="ToolEnumerator"/> class.
		/// </summary>
		/// <param name="tools">Collection containg the items to enumerate.</param>
		public ToolEnumerator( ToolsCollectionBase tools ) : base( tools )
		{
		}
		#endregion // Constructor

		#region Current

		/// <summary>
        /// Gets the current <see cref="ToolBase"/>.
		/// </summary>
        public new ToolBase Current { get { return (ToolBase)((IEnumerator)this).Current; } }

		#endregion // Current
	}
}
