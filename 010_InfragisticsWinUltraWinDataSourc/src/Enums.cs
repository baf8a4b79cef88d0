namespace Infragistics.Win.UltraWinDataSource
{
	/// <summary>
	/// Identifies the events of the <see cref="UltraDataSource"/>.
	/// </summary>
	public enum DataSourceEventIds
	{
		CellDataRequested,
		CellDataUpdating,
		CellDataUpdated,
		InitializeDataRow,
		InitializeRowsCollection,
		RowAdding,
		RowAdded,
		RowDeleting,
		RowDeleted,
		RowBeginEdit,
		RowCancelEdit,
		RowEndEdit
	}

	/// <summary>
	/// Status bits of an <see cref="UltraDataRow"/>. The values must fit in a byte.
	/// </summary>
	[System.Flags]
	internal enum RowStatusFlags
	{
		IsInEdit = 0x1,
		ItemChangedNotificationSuspended = 0x2
	}

	/// <summary>
	/// Identifies the properties of this assembly's objects in change notifications.
	/// </summary>
	public enum PropertyIds
	{
		Added,
		Removed,
		Columns
	}
}
