using System;
using Infragistics.Shared;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinGrid
{
	#region HeadersRow Class

	/// <summary>
	/// A row that stands in the visible rows only to show the headers of a rows collection, above
	/// rows of a descendant band whose ancestor rows have scrolled out of view.
	/// </summary>
	/// <remarks>
	/// <p class="body">The row has no height of its own: all it shows is its band's headers.</p>
	/// </remarks>
	public class HeadersRow : UltraGridSpecialRowBase
	{
		#region Member Variables

		private bool isAttachedHeader;

		#endregion // Member Variables

		#region Constructor

		/// <summary>
		/// Creates the headers row of the rows collection.
		/// </summary>
		/// <param name="parentCollection">The rows whose headers the row shows</param>
		/// <param name="isAttachedHeader">True when the row is attached to the visible row below it instead of being one of the visible rows</param>
		internal HeadersRow( RowsCollection parentCollection, bool isAttachedHeader )
			: base( parentCollection )
		{
			this.isAttachedHeader = isAttachedHeader;
		}

		#endregion // Constructor

		#region Properties

		/// <summary>
		/// True when the row is attached to the visible row below it.
		/// </summary>
		internal bool IsAttachedHeader
		{
			get { return this.isAttachedHeader; }
		}

		/// <summary>
		/// The row takes no height besides its headers.
		/// </summary>
		internal override int BaseHeight
		{
			get { return 0; }
		}

		/// <summary>
		/// Returns false: the headers are shown whatever the filters hide.
		/// </summary>
		public override bool HiddenResolved
		{
			get { return false; }
		}

		#endregion // Properties
	}

	#endregion // HeadersRow Class
}
