using System;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Describes a failure on one cell during a multi-cell operation (copy, cut, paste, delete,
	/// undo, redo) and holds the action the operation takes next.
	/// </summary>
	public class MultiCellOperationErrorInfo
	{
		/// <summary>
		/// What a multi-cell operation does after an error on a cell.
		/// </summary>
		public enum ErrorAction
		{
			/// <summary>Skip the cell and go on with the others.</summary>
			Continue,
			/// <summary>Clear the cell and go on with the others.</summary>
			ClearCellAndContinue,
			/// <summary>Undo the changes made so far and stop.</summary>
			Revert,
			/// <summary>Stop, keeping the changes made so far.</summary>
			Stop
		}

		private MultiCellOperation operation;
		private UltraGridCell cell;
		private Exception exception;
		private DataErrorInfo dataErrorInfo;
		private bool canContinueWithRemainingCells;
		private ErrorAction action = ErrorAction.Stop;

		internal MultiCellOperationErrorInfo( MultiCellOperation operation, UltraGridCell cell, Exception exception,
			DataErrorInfo dataErrorInfo, bool canContinueWithRemainingCells )
		{
			this.operation = operation;
			this.cell = cell;
			this.exception = exception;
			this.dataErrorInfo = dataErrorInfo;
			this.canContinueWithRemainingCells = canContinueWithRemainingCells;
		}

		/// <summary>
		/// Returns the operation that failed.
		/// </summary>
		public MultiCellOperation Operation
		{
			get { return this.operation; }
		}

		/// <summary>
		/// Returns the cell the error occurred on, if any.
		/// </summary>
		public UltraGridCell Cell
		{
			get { return this.cell; }
		}

		/// <summary>
		/// Returns the exception, if any.
		/// </summary>
		public Exception Exception
		{
			get { return this.exception; }
		}

		/// <summary>
		/// Returns the data error of a failed row update, if any.
		/// </summary>
		public DataErrorInfo DataErrorInfo
		{
			get { return this.dataErrorInfo; }
		}

		/// <summary>
		/// Returns true when cells remain that the operation can go on with.
		/// </summary>
		public bool CanContinueWithRemainingCells
		{
			get { return this.canContinueWithRemainingCells; }
		}

		/// <summary>
		/// Returns or sets what the operation does next.
		/// </summary>
		public ErrorAction Action
		{
			get { return this.action; }
			set { this.action = value; }
		}
	}
}
