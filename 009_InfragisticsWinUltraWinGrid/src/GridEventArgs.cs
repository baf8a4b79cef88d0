using System;
using System.ComponentModel;

namespace Infragistics.Win.UltraWinGrid
{
    #region GroupEventArgs

    /// <summary>
    /// Event arguments for events that involve a group.
    /// </summary>
    public class GroupEventArgs : System.EventArgs
    {
        private UltraGridGroup group;

        /// <summary>
        /// Initializes a new GroupEventArgs.
        /// </summary>
        /// <param name="group">The group.</param>
        public GroupEventArgs( UltraGridGroup group )
        {
            this.group = group;
        }

        /// <summary>
        /// Returns the group.
        /// </summary>
        public UltraGridGroup Group
        {
            get
            {
                return this.group;
            }
        }
    }

    #endregion // GroupEventArgs

    #region ClearAllFilterButtonClickedEventArgs

    /// <summary>
    /// Event arguments for the event fired when the clear all filters button is clicked.
    /// </summary>
    public class ClearAllFilterButtonClickedEventArgs : System.EventArgs
    {
        /// <summary>
        /// Initializes a new ClearAllFilterButtonClickedEventArgs.
        /// </summary>
        /// <param name="rows">The rows whose filters are being cleared.</param>
        public ClearAllFilterButtonClickedEventArgs( RowsCollection rows )
        {
            // Rows is not checked for null here, unlike the header in the header argument types.
            this.Rows = rows;
        }

        /// <summary>
        /// Returns the rows whose filters are being cleared.
        /// </summary>
        public RowsCollection Rows
        {
            get;
            private set;
        }
    }

    #endregion // ClearAllFilterButtonClickedEventArgs

    #region HeaderEventArgs

    /// <summary>
    /// Event arguments for events that involve a header.
    /// </summary>
    public class HeaderEventArgs : System.EventArgs
    {
        private HeaderBase header;

        /// <summary>
        /// Initializes a new HeaderEventArgs.
        /// </summary>
        /// <param name="header">The header.</param>
        public HeaderEventArgs( HeaderBase header )
        {
            // Throws through GridUtils when the header is null, so handlers can rely on Header
            // being set.
            GridUtils.ValidateNull( "header", header );
            this.header = header;
        }

        /// <summary>
        /// Returns the header.
        /// </summary>
        public HeaderBase Header
        {
            get
            {
                return this.header;
            }
        }
    }

    #endregion // HeaderEventArgs

    #region CancelHeaderEventArgs

    /// <summary>
    /// Cancelable event arguments for events that involve a header.
    /// </summary>
    public class CancelHeaderEventArgs : System.ComponentModel.CancelEventArgs
    {
        private HeaderBase header;

        /// <summary>
        /// Initializes a new CancelHeaderEventArgs.
        /// </summary>
        /// <param name="header">The header.</param>
        public CancelHeaderEventArgs( HeaderBase header )
        {
            // The same null check as HeaderEventArgs, because this type does not derive from it.
            GridUtils.ValidateNull( "header", header );
            this.header = header;
        }

        /// <summary>
        /// Returns the header.
        /// </summary>
        public HeaderBase Header
        {
            get
            {
                return this.header;
            }
        }
    }

    #endregion // CancelHeaderEventArgs

    #region BeforeHeaderEnterEditModeEventArgs

    /// <summary>
    /// Event arguments for the event fired before a header enters edit mode.
    /// </summary>
    public class BeforeHeaderEnterEditModeEventArgs : CancelHeaderEventArgs
    {
        /// <summary>
        /// Initializes a new BeforeHeaderEnterEditModeEventArgs.
        /// </summary>
        /// <param name="header">The header.</param>
        public BeforeHeaderEnterEditModeEventArgs( HeaderBase header )
            : base( header )
        {
        }
    }

    #endregion // BeforeHeaderEnterEditModeEventArgs

    #region AfterHeaderEnterEditModeEventArgs

    /// <summary>
    /// Event arguments for the event fired after a header enters edit mode.
    /// </summary>
    public class AfterHeaderEnterEditModeEventArgs : HeaderEventArgs
    {
        /// <summary>
        /// Initializes a new AfterHeaderEnterEditModeEventArgs.
        /// </summary>
        /// <param name="header">The header.</param>
        public AfterHeaderEnterEditModeEventArgs( HeaderBase header )
            : base( header )
        {
        }
    }

    #endregion // AfterHeaderEnterEditModeEventArgs

    #region BeforeHeaderExitEditModeEventArgs

    /// <summary>
    /// Event arguments for the event fired before a header exits edit mode.
    /// </summary>
    public class BeforeHeaderExitEditModeEventArgs : CancelHeaderEventArgs
    {
        /// <summary>
        /// ForceExit and CancellingEditOperation are read-only for handlers; only the new caption
        /// can be changed.
        /// </summary>
        private bool forceExit;
        private bool cancelingEditOperation;
        private string newCaption;

        /// <summary>
        /// Initializes a new BeforeHeaderExitEditModeEventArgs.
        /// </summary>
        /// <param name="header">The header.</param>
        /// <param name="forceExit">Whether the exit is being forced.</param>
        /// <param name="cancelingEditOperation">Whether the edit operation is being cancelled.</param>
        /// <param name="newCaption">The new caption.</param>
        public BeforeHeaderExitEditModeEventArgs( HeaderBase header, bool forceExit, bool cancelingEditOperation, string newCaption )
            : base( header )
        {
            this.forceExit = forceExit;
            this.cancelingEditOperation = cancelingEditOperation;
            this.newCaption = newCaption;
        }

        /// <summary>
        /// Indicates whether the exit is being forced.
        /// </summary>
        public bool ForceExit
        {
            get
            {
                return this.forceExit;
            }
        }

        /// <summary>
        /// Indicates whether the edit operation is being cancelled.
        /// </summary>
        public bool CancellingEditOperation
        {
            get
            {
                return this.cancelingEditOperation;
            }
        }

        /// <summary>
        /// Returns or sets the new caption of the header.
        /// </summary>
        public string NewCaption
        {
            get
            {
                return this.newCaption;
            }
            // A handler may replace the caption that is about to be committed to the header.
            set
            {
                this.newCaption = value;
            }
        }
    }

    #endregion // BeforeHeaderExitEditModeEventArgs

    #region AfterHeaderExitEditModeEventArgs

    /// <summary>
    /// Event arguments for the event fired after a header exits edit mode.
    /// </summary>
    public class AfterHeaderExitEditModeEventArgs : CancelHeaderEventArgs
    {
        /// <summary>
        /// Initializes a new AfterHeaderExitEditModeEventArgs.
        /// </summary>
        /// <param name="header">The header.</param>
        public AfterHeaderExitEditModeEventArgs( HeaderBase header )
            : base( header )
        {
        }
    }

    #endregion // AfterHeaderExitEditModeEventArgs

    #region BeforeAutoSizeColumnEventArgs

    /// <summary>
    /// Event arguments for the event fired before a column is auto-sized.
    /// </summary>
    public class BeforeAutoSizeColumnEventArgs : System.ComponentModel.CancelEventArgs
    {
        private UltraGridColumn column;
        private RowsCollection rows;
        /// <summary>
        /// The count is stored as given, with no range check; handlers may change it before the
        /// auto-size runs.
        /// </summary>
        private int numberOfRows;
        private AutoResizeColumnWidthOptions autoResizeColumnWidthOptions;

        /// <summary>
        /// Initializes a new BeforeAutoSizeColumnEventArgs.
        /// </summary>
        /// <param name="column">The column being auto-sized.</param>
        /// <param name="rows">The rows used for auto-sizing.</param>
        /// <param name="numberOfRows">The number of rows to consider.</param>
        /// <param name="autoResizeColumnWidthOptions">The auto-size options.</param>
        public BeforeAutoSizeColumnEventArgs( UltraGridColumn column, RowsCollection rows, int numberOfRows, AutoResizeColumnWidthOptions autoResizeColumnWidthOptions )
        {
            this.column = column;
            this.rows = rows;
            this.numberOfRows = numberOfRows;
            this.autoResizeColumnWidthOptions = autoResizeColumnWidthOptions;
        }

        /// <summary>
        /// Returns the column being auto-sized.
        /// </summary>
        public UltraGridColumn Column
        {
            get
            {
                return this.column;
            }
        }

        /// <summary>
        /// Returns the rows used for auto-sizing.
        /// </summary>
        public RowsCollection Rows
        {
            get
            {
                return this.rows;
            }
        }

        /// <summary>
        /// Returns or sets the number of rows to consider.
        /// </summary>
        public int NumberOfRows
        {
            get
            {
                return this.numberOfRows;
            }
            // Setting this in a handler changes how many rows the auto-size looks at.
            set
            {
                this.numberOfRows = value;
            }
        }

        /// <summary>
        /// Returns or sets the auto-size options.
        /// </summary>
        public AutoResizeColumnWidthOptions AutoResizeColumnWidthOptions
        {
            get
            {
                return this.autoResizeColumnWidthOptions;
            }
            // Handlers can change the options that the auto-size will use.
            set
            {
                this.autoResizeColumnWidthOptions = value;
            }
        }
    }

    #endregion // BeforeAutoSizeColumnEventArgs

    #region AfterAutoSizeColumnEventArgs

    /// <summary>
    /// Event arguments for the event fired after a column is auto-sized.
    /// </summary>
    public class AfterAutoSizeColumnEventArgs : System.EventArgs
    {
        private UltraGridColumn column;
        private RowsCollection rows;
        /// <summary>
        /// Mirrors the Before arguments, but cannot be cancelled because the auto-size has already
        /// happened.
        /// </summary>
        private int numberOfRows;
        private AutoResizeColumnWidthOptions autoResizeColumnWidthOptions;

        /// <summary>
        /// Initializes a new AfterAutoSizeColumnEventArgs.
        /// </summary>
        /// <param name="column">The column that was auto-sized.</param>
        /// <param name="rows">The rows used for auto-sizing.</param>
        /// <param name="numberOfRows">The number of rows considered.</param>
        /// <param name="autoResizeColumnWidthOptions">The auto-size options.</param>
        public AfterAutoSizeColumnEventArgs( UltraGridColumn column, RowsCollection rows, int numberOfRows, AutoResizeColumnWidthOptions autoResizeColumnWidthOptions )
        {
            this.column = column;
            this.rows = rows;
            this.numberOfRows = numberOfRows;
            this.autoResizeColumnWidthOptions = autoResizeColumnWidthOptions;
        }

        /// <summary>
        /// Returns the column that was auto-sized.
        /// </summary>
        public UltraGridColumn Column
        {
            get
            {
                return this.column;
            }
        }

        /// <summary>
        /// Returns the rows used for auto-sizing.
        /// </summary>
        public RowsCollection Rows
        {
            get
            {
                return this.rows;
            }
        }

        /// <summary>
        /// Returns or sets the number of rows considered.
        /// </summary>
        public int NumberOfRows
        {
            get
            {
                return this.numberOfRows;
            }
            set
            {
                this.numberOfRows = value;
            }
        }

        /// <summary>
        /// Returns or sets the auto-size options.
        /// </summary>
        public AutoResizeColumnWidthOptions AutoResizeColumnWidthOptions
        {
            get
            {
                return this.autoResizeColumnWidthOptions;
            }
            set
            {
                this.autoResizeColumnWidthOptions = value;
            }
        }
    }

    #endregion // AfterAutoSizeColumnEventArgs
}
