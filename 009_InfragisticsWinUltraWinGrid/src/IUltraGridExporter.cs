namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// An exporter of the grid's rows: it is handed each row of the export layout in turn.
	/// </summary>
	public interface IUltraGridExporter
	{
		/// <summary>
		/// Exports one row.
		/// </summary>
		/// <param name="row">The row of the export layout.</param>
		/// <param name="processRowParams">Lets the exporter skip the row's siblings, descendants or the rest of the rows.</param>
		void ProcessRow( UltraGridRow row, ProcessRowParams processRowParams );
	}

	/// <summary>
	/// An exporter that runs in phases while the application stays responsive.
	/// </summary>
	public interface IUltraGridExporterAsynch : IUltraGridExporter
	{
		/// <summary>
		/// Called once the export layout has been copied from the grid, before any row is exported.
		/// </summary>
		void InitializeExportLayout( UltraGridLayout exportLayout );

		/// <summary>
		/// True when the columns of the export layout are to be sized to their contents first.
		/// </summary>
		bool ShouldAutoSizeColumns { get; }

		/// <summary>
		/// Called before the first row is exported.
		/// </summary>
		void BeginExport( UltraGridLayout exportLayout, RowsCollection rows );

		/// <summary>
		/// Called after the last row was exported, or the export was cancelled.
		/// </summary>
		void EndExport( bool cancelled );
	}
}
