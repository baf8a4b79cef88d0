namespace Infragistics.Win.UltraWinDataSource
{
	/// <summary>
	/// Implemented by the property descriptors of data columns so that a bound control can
	/// tell whether the column accepts null values.
	/// </summary>
	public interface IUltraDataColumn
	{
		/// <summary>
		/// True if the column accepts null or DBNull values.
		/// </summary>
		bool AllowDBNull { get; }
	}

	/// <summary>
	/// Marks the rows collections of an <see cref="UltraDataSource"/> for the controls bound to them.
	/// </summary>
	public interface IUltraDataRowsCollection
	{
	}

	/// <summary>
	/// Called for each rows collection visited by UltraDataRowsCollection.TraverseRowsCollections.
	/// Returning false stops the traversal.
	/// </summary>
	internal interface IRowsCollectionCallback
	{
		bool ProcessRowsCollection( UltraDataRowsCollection rows );
	}
}
