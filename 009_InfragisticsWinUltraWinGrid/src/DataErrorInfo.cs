using System;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Describes a failure to write data to the data source: the exception, the value that
	/// could not be stored, the row and cell involved and what was being done.
	/// </summary>
	public class DataErrorInfo
	{
		private Exception exception;
		private object invalidValue;
		private UltraGridRow row;
		private UltraGridCell cell;
		private DataErrorSource source;
		private string errorText;

		internal DataErrorInfo( Exception exception, object invalidValue, UltraGridRow row, UltraGridCell cell,
			DataErrorSource source, string errorText )
		{
			this.exception = exception;
			this.invalidValue = invalidValue;
			this.row = row;
			this.cell = cell;
			this.source = source;
			this.errorText = errorText;
		}

		/// <summary>
		/// Returns the exception thrown by the data source, if any.
		/// </summary>
		public Exception Exception
		{
			get { return this.exception; }
		}

		/// <summary>
		/// Returns the value that could not be stored.
		/// </summary>
		public object InvalidValue
		{
			get { return this.invalidValue; }
		}

		/// <summary>
		/// Returns the row involved, if any.
		/// </summary>
		public UltraGridRow Row
		{
			get { return this.row; }
		}

		/// <summary>
		/// Returns the cell involved, if any.
		/// </summary>
		public UltraGridCell Cell
		{
			get { return this.cell; }
		}

		/// <summary>
		/// Returns what was being done when the error occurred.
		/// </summary>
		public DataErrorSource Source
		{
			get { return this.source; }
		}

		/// <summary>
		/// Returns or sets the message shown for the error.
		/// </summary>
		public string ErrorText
		{
			get { return this.errorText; }
			set { this.errorText = value; }
		}
	}
}
