#region Using directives


#endregion

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// This class specifies how process row event should behave and provides feedback.
	/// </summary>
	public class ProcessRowParams
	{
		#region Private Vars

		private bool	skipDescendats;
        private bool	skipSiblings;
		private bool	terminateExport;
		private bool skipRow;

		#endregion // Priavte Vars

		#region Constructor

		/// <summary>
		/// Constructor
		/// </summary>
		public ProcessRowParams() 
		{
			// The flags are cleared through the same method the exporter can call between rows.
			this.Reset( );
		}

		#endregion // Constructor

		#region Properties

		/// <summary>
		/// Skip the current row's descendants.
		/// </summary>
		public bool SkipDescendants
		{
			// Read by the exporter after each row event. When true, this row's child rows are not
			// exported.
			get { return this.skipDescendats; }
			set { this.skipDescendats = value; }
		}

		/// <summary>
		/// Skip the current row's siblings.
		/// </summary>
        public bool SkipSiblings
		{
			// When true, the remaining rows of the current sibling collection are not exported.
			get { return this.skipSiblings; }
            set { this.skipSiblings = value; }
		}

		/// <summary>
		/// Terminate the export.
		/// </summary>
		public bool TerminateExport
		{
			// When true, the export stops after the current row.
			get { return this.terminateExport; }
			set { this.terminateExport = value; }
		}

		#endregion // Properties

		#region Methods Private

		/// <summary>
		/// Method that resets the flags.
		/// </summary>
		internal void Reset()
		{
			this.SkipDescendants = false;
			this.SkipSiblings = false;
			this.TerminateExport = false;
			this.SkipRow = false;
		}

        /// <summary>
        /// Skip the row. When <b>true</b>, the current row will not be exported.
        /// </summary>
        public bool SkipRow
        {
            // This flag is cleared by Reset along with the other flags, so a value set on one row
            // applies to that row only.
            get { return this.skipRow; }
            set { this.skipRow = value; }
        }

		#endregion // Methods Private
	}
}
