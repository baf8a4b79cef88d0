using System;
using System.ComponentModel;

namespace Infragistics.Win.UltraWinDataSource
{
	#region Delegates

	public delegate void CellDataRequestedEventHandler( object sender, CellDataRequestedEventArgs e );
	public delegate void CellDataUpdatingEventHandler( object sender, CellDataUpdatingEventArgs e );
	public delegate void CellDataUpdatedEventHandler( object sender, CellDataUpdatedEventArgs e );
	public delegate void InitializeDataRowEventHandler( object sender, InitializeDataRowEventArgs e );
	public delegate void InitializeRowsCollectionEventHandler( object sender, InitializeRowsCollectionEventArgs e );
	public delegate void RowAddingEventHandler( object sender, RowAddingEventArgs e );
	public delegate void RowAddedEventHandler( object sender, RowAddedEventArgs e );
	public delegate void RowDeletingEventHandler( object sender, RowDeletingEventArgs e );
	public delegate void RowDeletedEventHandler( object sender, RowDeletedEventArgs e );
	public delegate void RowBeginEditEventHandler( object sender, RowBeginEditEventArgs e );
	public delegate void RowCancelEditEventHandler( object sender, RowCancelEditEventArgs e );
	public delegate void RowEndEditEventHandler( object sender, RowEndEditEventArgs e );

	#endregion // Delegates

	#region RowEventArgs

	/// <summary>
	/// Base of the event args that carry a single <see cref="UltraDataRow"/>.
	/// </summary>
	public abstract class RowEventArgs : EventArgs
	{
		private UltraDataRow row;

		protected RowEventArgs( UltraDataRow row )
		{
			this.row = row;
		}

		/// <summary>
		/// The row the event is about.
		/// </summary>
		public UltraDataRow Row
		{
			get { return this.row; }
		}
	}

	/// <summary>
	/// Base of the event args that carry a row and one of its columns.
	/// </summary>
	public abstract class CellEventArgs : RowEventArgs
	{
		private UltraDataColumn column;

		protected CellEventArgs( UltraDataRow row, UltraDataColumn column ) : base( row )
		{
			this.column = column;
		}

		/// <summary>
		/// The column of the cell.
		/// </summary>
		public UltraDataColumn Column
		{
			get { return this.column; }
		}
	}

	#endregion // RowEventArgs

	#region Cell events

	/// <summary>
	/// Raised when a cell value that is not cached is read. A handler supplies it in
	/// <see cref="Data"/>, and <see cref="CacheData"/> tells whether it is kept.
	/// </summary>
	public class CellDataRequestedEventArgs : CellEventArgs
	{
		private object data;
		private bool cacheData = true;

		public CellDataRequestedEventArgs( UltraDataRow row, UltraDataColumn column ) : base( row, column )
		{
		}

		public object Data
		{
			get { return this.data; }
			set { this.data = value; }
		}

		public bool CacheData
		{
			get { return this.cacheData; }
			set { this.cacheData = value; }
		}
	}

	/// <summary>
	/// Raised before a cell value is stored. A handler may cancel, change the value or turn caching off.
	/// </summary>
	public class CellDataUpdatingEventArgs : CellEventArgs
	{
		private object newValue;
		private bool cancel;
		private bool cacheData = true;

		public CellDataUpdatingEventArgs( UltraDataRow row, UltraDataColumn column, object newValue ) : base( row, column )
		{
			this.newValue = newValue;
		}

		public bool Cancel
		{
			get { return this.cancel; }
			set { this.cancel = value; }
		}

		public object NewValue
		{
			get { return this.newValue; }
			set { this.newValue = value; }
		}

		public bool CacheData
		{
			get { return this.cacheData; }
			set { this.cacheData = value; }
		}
	}

	/// <summary>
	/// Raised after a cell value was stored.
	/// </summary>
	public class CellDataUpdatedEventArgs : CellEventArgs
	{
		private object newValue;

		public CellDataUpdatedEventArgs( UltraDataRow row, UltraDataColumn column, object newValue ) : base( row, column )
		{
			this.newValue = newValue;
		}

		public object NewValue
		{
			get { return this.newValue; }
		}
	}

	#endregion // Cell events

	#region Row events

	/// <summary>
	/// Raised when a row is created, either added or allocated on first access.
	/// </summary>
	public class InitializeDataRowEventArgs : RowEventArgs
	{
		public InitializeDataRowEventArgs( UltraDataRow row ) : base( row )
		{
		}
	}

	/// <summary>
	/// Raised when a child rows collection is created.
	/// </summary>
	public class InitializeRowsCollectionEventArgs : EventArgs
	{
		private UltraDataRowsCollection rows;

		public InitializeRowsCollectionEventArgs( UltraDataRowsCollection rows )
		{
			this.rows = rows;
		}

		public UltraDataRowsCollection Rows
		{
			get { return this.rows; }
		}
	}

	/// <summary>
	/// Raised before a row is added. A handler may cancel it or move the insertion <see cref="Index"/>.
	/// </summary>
	public class RowAddingEventArgs : CancelEventArgs
	{
		private UltraDataRowsCollection rows;
		private int index;

		public RowAddingEventArgs( UltraDataRowsCollection rows, int index )
		{
			this.rows = rows;
			this.index = index;
		}

		public UltraDataRowsCollection Rows
		{
			get { return this.rows; }
		}

		public int Index
		{
			get { return this.index; }
			set { this.index = value; }
		}
	}

	/// <summary>
	/// Raised after a row was added.
	/// </summary>
	public class RowAddedEventArgs : RowEventArgs
	{
		public RowAddedEventArgs( UltraDataRow row ) : base( row )
		{
		}
	}

	/// <summary>
	/// Raised before a row is deleted; a handler may cancel it.
	/// </summary>
	public class RowDeletingEventArgs : RowEventArgs
	{
		private bool cancel;

		public RowDeletingEventArgs( UltraDataRow row ) : base( row )
		{
		}

		public bool Cancel
		{
			get { return this.cancel; }
			set { this.cancel = value; }
		}
	}

	/// <summary>
	/// Raised after a row was deleted.
	/// </summary>
	public class RowDeletedEventArgs : RowEventArgs
	{
		public RowDeletedEventArgs( UltraDataRow row ) : base( row )
		{
		}
	}

	/// <summary>
	/// Raised when a row enters edit state.
	/// </summary>
	public class RowBeginEditEventArgs : RowEventArgs
	{
		public RowBeginEditEventArgs( UltraDataRow row ) : base( row )
		{
		}
	}

	/// <summary>
	/// Raised when the edit of a row is cancelled, after its values were restored.
	/// </summary>
	public class RowCancelEditEventArgs : RowEventArgs
	{
		public RowCancelEditEventArgs( UltraDataRow row ) : base( row )
		{
		}
	}

	/// <summary>
	/// Raised when the edit of a row is committed.
	/// </summary>
	public class RowEndEditEventArgs : RowEventArgs
	{
		public RowEndEditEventArgs( UltraDataRow row ) : base( row )
		{
		}
	}

	#endregion // Row events
}
