/*
 * Runs grid exports a little at a time, in short timed bursts separated by timer pauses.
 * AsynchronousExportManager keeps a per-thread first-in-first-out queue of AsyncExportOperation
 * objects. Only the operation at the head advances, one phase step per loop pass, until the burst
 * duration runs out; the interval timer then schedules the next burst. Each operation moves
 * through a fixed phase sequence: it prepares a copy layout, optionally autosizes columns step by
 * step through AutoSizeAllColumnsContext, begins, exports one row per step using a stack of
 * RowContext entries, and ends. Status displays registered for a grid are told about an operation
 * when it is queued behind another, at the end of a timed burst, and when it leaves the queue.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinGrid
{
    /// <summary>
    /// Class for managing asynchronous exports.
    /// </summary>
    public static class AsynchronousExportManager
    {
        #region Private Properties

        #region Default Values

        /// <summary>
        /// Idle time between bursts. With the defaults, a burst of about 30 ms of work is followed
        /// by a 50 ms pause, so roughly 30 of every 80 ms go to exporting.
        /// </summary>
        [ThreadStatic]
        static readonly int DEFAULT_AsynchronousExportInterval = 50; // in ms

        /// <summary>
        /// Working time allowed per burst, measured from lastAsyncOperationStarted.
        /// </summary>
        [ThreadStatic]
        static readonly int DEFAULT_AsynchronousExportDuration = 30; // in ms

        #endregion Default Values

        /// <summary>
        /// Every piece of manager state is ThreadStatic, so each thread has its own settings,
        /// queue, timer and status display list.
        /// </summary>
        [ThreadStatic]
        static int asynchronousExportDuration = DEFAULT_AsynchronousExportDuration;

        [ThreadStatic]
        static int asynchronousExportInterval = DEFAULT_AsynchronousExportInterval;

        /// <summary>
        /// Status displays registered through AddExportStatusControl. It is created on first
        /// registration, and stays null until then.
        /// </summary>
        [ThreadStatic]
        private static WeakList<AsyncExportStatusDisplay> exportStatusControlList = null;

        #endregion Private Properties

        #region Public Properties

        /// <summary>
        /// Duration of a burst of export-async activity in ms
        /// </summary>
        public static int AsynchronousExportDuration
        {
            // Read on every pass of the ProcessExport loop, so a new value takes effect within the
            // current burst.
            get
            {
                return AsynchronousExportManager.asynchronousExportDuration;
            }
            set
            {
                AsynchronousExportManager.asynchronousExportDuration = value;
            }
        }

        /// <summary>
        /// Interval between each burst of asynchronous activity in ms
        /// </summary>
        public static int AsynchronousExportInterval
        {
            get
            {
                return AsynchronousExportManager.asynchronousExportInterval;
            }
            // Also pushes the value into the timer if the timer already exists, so the next pause
            // uses it; otherwise the timer picks it up when it is created.
            set
            {
                AsynchronousExportManager.asynchronousExportInterval = value;
                if (AsynchronousExportManager.exportIntervalTimer != null)
                {
                    AsynchronousExportManager.exportIntervalTimer.Interval = AsynchronousExportManager.asynchronousExportInterval;
                }
            }
       }

        #endregion Public Properties

        #region Private Properties

        [ThreadStatic]
        static Timer exportIntervalTimer;

        /// <summary>
        /// Creates the timer lazily and wires it to exportIntervalTimer_Tick. It is not started
        /// here; only ProcessExport starts it, at the end of a timed burst.
        /// </summary>
        private static Timer ExportIntervalTimer
        {
            get
            {
                if (AsynchronousExportManager.exportIntervalTimer == null)
                {
                    AsynchronousExportManager.exportIntervalTimer = Utilities.CreateTimer();
                    AsynchronousExportManager.exportIntervalTimer.Interval = AsynchronousExportInterval;
                    AsynchronousExportManager.exportIntervalTimer.Tick += new EventHandler(exportIntervalTimer_Tick);
                }
                return AsynchronousExportManager.exportIntervalTimer;
            }
        }
        /// <summary>
        /// Pending and running operations in arrival order. The head is the one being worked on,
        /// and an entry leaves only when ProcessExport finds it Completed or Cancelled.
        /// </summary>
        [ThreadStatic]
        static Queue<AsyncExportOperation> exportOperations;

        private static Queue<AsyncExportOperation> ExportOperations
        {
            get
            {
                if (AsynchronousExportManager.exportOperations == null)
                {
                    AsynchronousExportManager.exportOperations = new Queue<AsyncExportOperation>();
                }
                return AsynchronousExportManager.exportOperations;
            }
        }

        #endregion Private Properties

        #region Private Methods

        #region AddExportStatusControl

        /// <summary>
        /// Called by status displays so that FindStatusControls can later match them to the grid
        /// they show.
        /// </summary>
        internal static void AddExportStatusControl(AsyncExportStatusDisplay asyncExportStatus)
        {
            if (AsynchronousExportManager.exportStatusControlList == null)
            {
                AsynchronousExportManager.exportStatusControlList = new WeakList<AsyncExportStatusDisplay>();
            }
            AsynchronousExportManager.exportStatusControlList.Add(asyncExportStatus);
        }

        #endregion AddExportStatusControl

        #region AddExportOperation

        /// <summary>
        /// Queues an export for the grid. If the queue was empty, the first burst runs
        /// synchronously inside this call. Otherwise the new operation waits behind the head, and
        /// its grid's status displays are told about it.
        /// </summary>
        internal static void AddExportOperation(UltraGrid grid, IUltraGridExporterAsynch exporter)
        {
            AsyncExportOperation exportOperation = new AsyncExportOperation(grid, exporter);
            AsynchronousExportManager.ExportOperations.Enqueue(exportOperation);

            // The export queue was empty, so start processing the export
            if (AsynchronousExportManager.ExportOperations.Count == 1)
            {
                // Start the processing
                ProcessExport();
            } 
            else
            {
                exportOperation.UpdateExportStatusControls();
            }
        }

        #endregion AddExportOperation

        /// <summary>
        /// Returns null rather than an empty list when nothing matches or nothing is registered, so
        /// every caller must check for null.
        /// </summary>
        internal static List<AsyncExportStatusDisplay> FindStatusControls(UltraGrid grid)
        {
            List<AsyncExportStatusDisplay> matches = null;
            if (AsynchronousExportManager.exportStatusControlList == null)
                return null;
            foreach( AsyncExportStatusDisplay asyncExportStatus in AsynchronousExportManager.exportStatusControlList )
            {
                if ( grid == asyncExportStatus.Grid )
                {
                    if ( matches == null )
                        matches = new List< AsyncExportStatusDisplay>();
                    matches.Add(asyncExportStatus);
                }
            }
            return matches;
        }

        /// <summary>
        /// Returns the first queued operation for the grid, in queue order. It checks the backing
        /// field first so that a lookup never creates the queue.
        /// </summary>
        internal static AsyncExportOperation FindExportOperation(UltraGrid grid)
        {
            if (exportOperations == null)
                return null;

            foreach (AsyncExportOperation ao in AsynchronousExportManager.ExportOperations)
            {
                if ( ao.Grid == grid )
                    return  ao;
            }
            return null;
        }

        /// <summary>
        /// Matches by exporter reference. Once an operation has ended, its Exporter is null, so a
        /// finished operation that is still queued is not found this way.
        /// </summary>
        internal static AsyncExportOperation FindExportOperation(IUltraGridExporter exporter)
        {
            if (exportOperations == null)
                return null;

            foreach (AsyncExportOperation ao in AsynchronousExportManager.ExportOperations)
            {
                if (ao.Exporter == exporter)
                    return ao;
            }
            return null;
        }


        #region GetTopItem

        /// <summary>
        /// Peeks without removing anything. The head stays in the queue across bursts until it
        /// reaches a terminal phase.
        /// </summary>
        private static AsyncExportOperation GetTopItem()
        {
            if (AsynchronousExportManager.exportOperations == null)
                return null;

            // See if there is anything in the queue.
            if (AsynchronousExportManager.ExportOperations.Count > 0)
                return AsynchronousExportManager.ExportOperations.Peek();

            // Return a default value if there is nothing to deque
            return null;
        }

        #endregion GetTopItem

        #region HasAsynchronousDurationExpired

        /// <summary>
        /// Compares wall-clock time since the burst started against the duration. Example: with a
        /// 30 ms duration, a step finishing 31 ms after the start ends the burst.
        /// </summary>
        private static bool HasAsynchronousDurationExpired()
        {
            DateTime currentDateTime = DateTime.Now;
            return (currentDateTime - AsynchronousExportManager.lastAsyncOperationStarted).TotalMilliseconds > AsynchronousExportManager.AsynchronousExportDuration;
        }
        #endregion HasAsynchronousDurationExpired

        #region ProcessExport

        /// <summary>
        /// Start time of the current burst, set at the top of ProcessExport.
        /// </summary>
        [ThreadStatic]
        static DateTime lastAsyncOperationStarted;

        /// <summary>
        /// Processes everything in the export "burst"
        /// </summary>
        private static void ProcessExport()
        {
            // Because the loop below is do-while, at least one step runs even when the duration is
            // zero or negative.
            lastAsyncOperationStarted = DateTime.Now;
            
            // Collects each distinct operation touched during this burst, so that each gets
            // exactly one status update when the burst ends.
            List<AsyncExportOperation> activeOps = new List<AsyncExportOperation>();
            do
            {
                AsyncExportOperation currentItem = AsynchronousExportManager.GetTopItem();

                if (currentItem != null)
                {
                    if (!activeOps.Contains(currentItem))
                        activeOps.Add(currentItem);

                    // For completed or cancelled operations, remove them from the queue
                    if (currentItem.CurrentAsyncExportPhase == AsyncExportOperation.AsyncExportPhase.Completed ||
                        currentItem.CurrentAsyncExportPhase == AsyncExportOperation.AsyncExportPhase.Cancelled)
                    {
                        // Dequeue removes the head, which is currentItem because GetTopItem only
                        // peeked. The status update comes after removal, so displays see the final
                        // phase. The ProcessCurrentPhase call that follows does nothing for a
                        // terminal phase, and the next pass moves on to the next queued operation
                        // within the same burst.
                        AsyncExportOperation dequeItem = AsynchronousExportManager.ExportOperations.Dequeue( );
                        dequeItem.UpdateExportStatusControls();
                    }

                    currentItem.ProcessCurrentPhase();
                }
                else
                {
                    // With the queue empty, the method returns without starting the timer, so
                    // processing stays idle until AddExportOperation queues to an empty queue
                    // again. Operations dequeued in this burst already got their final update at
                    // dequeue time.
                    return;
                }
            } while (!AsynchronousExportManager.HasAsynchronousDurationExpired());

            
            foreach (AsyncExportOperation item in activeOps)
            {
                item.UpdateExportStatusControls();
            }
            

            // The timer is restarted only after a burst that ran out of time. The tick handler
            // stops it again before the next burst.
            AsynchronousExportManager.ExportIntervalTimer.Start();
        }

        #endregion ProcessExport

        #region RemoveExportStatusControl
        /// <summary>
        /// Does nothing if no display was ever registered.
        /// </summary>
        internal static void RemoveExportStatusControl(AsyncExportStatusDisplay asyncExportStatus)
        {
            if (AsynchronousExportManager.exportStatusControlList != null)
            {
                AsynchronousExportManager.exportStatusControlList.Remove(asyncExportStatus);
            }
        }
        #endregion RemoveExportStatusControl

        #region ExportIntervalTimer_Tick

        /// <summary>
        /// Stopping first keeps the timer from firing again while a burst runs. ProcessExport
        /// restarts it if work remains.
        /// </summary>
        private static void exportIntervalTimer_Tick(object sender, EventArgs e)
        {
            // We don't need the timer to keep firing while it is doing its thing.
            AsynchronousExportManager.exportIntervalTimer.Stop();
            AsynchronousExportManager.ProcessExport();
        }
        #endregion ExportIntervalTimer_Tick

        #endregion Private Methods  
    }

    /// <summary>
    /// Class encapsulating an asynchronous export operation
    /// </summary>
    class AsyncExportOperation
    {
        #region Private fields

        private UltraGrid grid;
        private IUltraGridExporterAsynch exporter;
        /// <summary>
        /// Starts as Pending, because Pending is the enum's zero value and the field has no
        /// initializer.
        /// </summary>
        private AsyncExportPhase currentAsyncExportPhase;
        /// <summary>
        /// Separate layout filled by grid.PrepareForExport. It is disposed and cleared in the
        /// EndExport phase.
        /// </summary>
        private UltraGridLayout exportLayout;
        private Timer exportTimer;
        /// <summary>
        /// Explicit stack standing in for recursion over the row hierarchy. Each entry is a rows
        /// collection plus the index of the next row to export in it.
        /// </summary>
        private Stack<RowContext> asynchronousExportContextStack;
        /// <summary>
        /// Set by Cancel or by an exporter asking to terminate. EndExport passes it to the
        /// exporter, and AdvanceToNextPhase uses it to choose between Cancelled and Completed.
        /// </summary>
        private bool cancelled;
        /// <summary>
        /// Counts rows given to the exporter that it did not mark SkipRow. It is reset in the
        /// PrepareForExport phase.
        /// </summary>
        private int rowCount;
        /// <summary>
        /// Non-null only while column autosizing is pending or in progress.
        /// </summary>
        private AutoSizeAllColumnsContext autoSizeAllColumnsContext;
        
        #endregion Private fields

        #region Constructor

        internal AsyncExportOperation(UltraGrid grid, IUltraGridExporterAsynch exporter)
        {
            this.grid = grid;
            this.exporter = exporter;
        }

        #endregion Constructor

        #region Private/Internal Methods

        #region AdvancePhase

        /// <summary>
        /// Advances to the next asynchronous phase, if possible
        /// </summary>
        private void AdvanceToNextPhase()
        {
            // Phases advance in a fixed line: Pending, PrepareForExport, AutoSizeColumns,
            // BeginExport, ProcessRows, EndExport, and then Cancelled or Completed depending on
            // the cancelled flag. The two terminal phases stay where they are.
            switch (CurrentAsyncExportPhase)
            {
                case AsyncExportPhase.Pending:
                    CurrentAsyncExportPhase = AsyncExportPhase.PrepareForExport;
                    break;
                case AsyncExportPhase.PrepareForExport:
                    CurrentAsyncExportPhase = AsyncExportPhase.AutoSizeColumns;
                    break;
                case AsyncExportPhase.AutoSizeColumns:
                    CurrentAsyncExportPhase = AsyncExportPhase.BeginExport;
                    break;
                case AsyncExportPhase.BeginExport:
                    CurrentAsyncExportPhase = AsyncExportPhase.ProcessRows;
                    break;
                case AsyncExportPhase.ProcessRows:
                    CurrentAsyncExportPhase = AsyncExportPhase.EndExport;
                    break;
                case AsyncExportPhase.EndExport:
                    if ( cancelled )
                        CurrentAsyncExportPhase = AsyncExportPhase.Cancelled;
                    else
                        CurrentAsyncExportPhase = AsyncExportPhase.Completed;
                    break;
                case AsyncExportPhase.Completed:
                case AsyncExportPhase.Cancelled:
                    break;
            }
        }
        #endregion AdvancePhase

        #region ProcessCurrentPhase

        /// <summary>
        /// Processes the current phase.
        /// </summary>
        internal void ProcessCurrentPhase()
        {
            // Each call does one unit of work and returns, which lets the manager stop between
            // steps when the burst time is used up. Pending only advances, so the first step does
            // no export work. Completed and Cancelled have no case and are no-ops.
            switch (this.CurrentAsyncExportPhase)
            {
                case AsyncExportPhase.Pending:
                    AdvanceToNextPhase();
                    break;
                case AsyncExportPhase.PrepareForExport:
                    ProcessPhasePrepareForExport();
                    break;
                case AsyncExportPhase.AutoSizeColumns:
                    ProcessPhaseAutoSizeColumns();
                    break;
                case AsyncExportPhase.BeginExport:
                    ProcessPhaseBeginExport();
                    break;
                case AsyncExportPhase.ProcessRows:
                    ProcessPhaseExportRows();
                    break;
                case AsyncExportPhase.EndExport:
                    ProcessPhaseEndExport();
                    break;
            }
        }

        #endregion ProcessCurrentPhase

        #region ProcessPhasePrepareForExport

        private void ProcessPhasePrepareForExport()
        {
            // Called once, before any row work. The exporter adjusts the layout before the
            // autosize context is built, so autosizing measures the layout as the exporter left
            // it.
            rowCount = 0;
            this.exportLayout = new UltraGridLayout();
             this.grid.PrepareForExport(this.exportLayout, true);

            this.exporter.InitializeExportLayout(this.exportLayout);

            // Check if we are supposed to autosize all of the descendants columns
            if (this.exporter.ShouldAutoSizeColumns)
            {
                this.autoSizeAllColumnsContext = new AutoSizeAllColumnsContext(this.exportLayout, AutoResizeColumnWidthOptions.All);
            }
            else
            {
                this.autoSizeAllColumnsContext = null;
            }

            this.AdvanceToNextPhase();
        }

        #endregion ProcessPhasePrepareForExport

        #region ProcessPhaseAutoSizeColumns

        /// <summary>
        /// On each call, one step of the column autosizing is performed. When all
        /// columns have been autosized, the operation advances to the next phase.
        /// </summary>
        private void ProcessPhaseAutoSizeColumns()
        {
            // If no autosizing was requested, this phase passes straight through in a single step.
            if (autoSizeAllColumnsContext == null)
            {
                cancelled = false;
                AdvanceToNextPhase();
                return;
            }
            
            // Continue returns false at once when the operation is cancelled, which also ends this
            // phase.
            bool more = autoSizeAllColumnsContext.Continue(cancelled);
            if (!more)
            {
                if (this.autoSizeAllColumnsContext != null)
                {
                    this.autoSizeAllColumnsContext = null;
                }

                this.AdvanceToNextPhase();
            }
        }

        #endregion ProcessPhaseAutoSizeColumns

        #region ProcessPhaseBeginExport

        private void ProcessPhaseBeginExport()
        {
            // The exporter is told about the root rows before any ProcessRow call. The stack is
            // then seeded with those rows at index 0.
            this.exporter.BeginExport(this.exportLayout, this.exportLayout.Rows);
            RowContext asynchronousExportContext = new RowContext(exportLayout.Rows, 0);
            asynchronousExportContextStack = new Stack<RowContext>();
            asynchronousExportContextStack.Push(asynchronousExportContext);

            this.AdvanceToNextPhase();
        }

        #endregion ProcessPhaseBeginExport

        #region ProcessPhaseExportRows

        private void ProcessPhaseExportRows()
        {
            // An empty stack means the whole hierarchy has been walked.
            if (asynchronousExportContextStack.Count == 0)
            {
                cancelled = false;
                this.AdvanceToNextPhase();
                return;
            }
            // Each step pops one context and exports at most one row from it. A context whose rows
            // are used up still costs one step, just to drop it.
            RowContext currentContext = asynchronousExportContextStack.Pop();
            ProcessRowAsync(currentContext);
        }

        #endregion ProcessPhaseExportRows

        #region ProcessPhaseEndExport

        private void ProcessPhaseEndExport()
        {
            // Releases resources in this order: timer, exporter, layout. Clearing the exporter
            // means EndExport reaches it at most once, and Exporter returns null from then on.
            if (exportTimer != null)
            {
                exportTimer.Stop();
                exportTimer.Dispose();
                exportTimer = null;
            }

            if (exporter != null)
            {
                this.exporter.EndExport(this.cancelled);
                this.exporter = null;
            }

            if (null != this.exportLayout)
            {
                this.exportLayout.Dispose();
                this.exportLayout = null;
            }

            this.AdvanceToNextPhase();
        }

        #endregion ProcessPhaseEndExport

        #region ProcessRowAsync
        /// <summary>
        /// Exports one row and schedules what follows it. Example: root rows A and B, where A has
        /// child rows a1. The stack starts as [(root,0)]. Popping it exports A, then pushes
        /// (root,1) and then (A's children,0), which are popped next. So a1 comes out before B, and
        /// the export order is depth-first, parents before children.
        /// </summary>
        internal void ProcessRowAsync(RowContext asynchronousExportContext)
        {
            IUltraGridExporter exporter = this.Exporter;
            UltraGridLayout exportLayout = this.exportLayout;

            RowsCollection rows = asynchronousExportContext.Rows;
            UltraGridBand band = rows.Band;
            // Index of the row to export next in this collection.
            int nextSiblingIndex = asynchronousExportContext.Index;
            
            // skip hidden bands
            if (band.HiddenResolved)
                return;

            // A hidden band returns without re-pushing the context, so its whole rows collection
            // is skipped.
            int siblingCount = rows.CountIncludingSpecialRows;

            // Past the end, the context is dropped, which finishes this collection.
            if (nextSiblingIndex >= siblingCount)
                return;

            // If no row comes back, the context is not re-pushed either, and the rest of this
            // collection is not visited.
            UltraGridRow row = rows.GetRowAtIndex(nextSiblingIndex, true);
            if (row != null)
            {
                ProcessRowParams processRowParams = new ProcessRowParams();
                // Once cancelled, the row is still handed to the exporter, but with
                // TerminateExport already set.
                if (cancelled)
                {
                    processRowParams.TerminateExport = true;
                }
                // The exporter reports back through processRowParams to choose whether this row
                // counts, and whether siblings, descendants or the whole export are skipped.
                exporter.ProcessRow(row, processRowParams);
                if (!processRowParams.SkipRow)
                    rowCount++;
                // Terminating jumps straight to EndExport, skipping whatever is left on the stack.
                // With cancelled set, the next phase is Cancelled.
                if (processRowParams.TerminateExport)
                {
                    cancelled = true;
                    this.CurrentAsyncExportPhase = AsyncExportPhase.EndExport;
                    return;
                }
                // The same context object is advanced and pushed again. It is pushed before the
                // child contexts so the children are popped first. With SkipSiblings set, the
                // remaining siblings are dropped, but this row's descendants still follow.
                if (!processRowParams.SkipSiblings)
                {
                    asynchronousExportContext.Index = nextSiblingIndex + 1;
                    asynchronousExportContextStack.Push(asynchronousExportContext);
                }

                if ( !processRowParams.SkipDescendants && row.ChildBands != null )
                {
                    // push each child band onto the stack so we can simulate recursion
                    for (int i = row.ChildBands.Count - 1; i >= 0; i--)
                    {
                        UltraGridChildBand childBand = row.ChildBands[i];

                        if (childBand.Band.HiddenResolved)
                            continue;

                        RowContext descendentContext = new RowContext(childBand.Rows, 0);

                        asynchronousExportContextStack.Push(descendentContext);
                    }
                }
            }
        }

        #endregion ProcessRowAsync

        #region UpdateExportStatusControls

        /// <summary>
        /// Finds the displays registered for this operation's grid and passes this operation to
        /// each. It does nothing when none are registered.
        /// </summary>
        internal void UpdateExportStatusControls()
        {
            List<AsyncExportStatusDisplay> asyncExportStatus = AsynchronousExportManager.FindStatusControls( this.Grid );
            if (asyncExportStatus == null)
                return;
            foreach (AsyncExportStatusDisplay aes in asyncExportStatus)
            {
                aes.UpdateStatus(this);
            }
        }
        #endregion UpdateExportStatusControls

        #endregion Private/Internal Methods

        #region Public Members

        #region Cancel Method

        /// <summary>
        /// Cancels the current asynchronous export operation.
        /// </summary>
        public void Cancel()
        {
            // Before any output starts, the operation is finished at once: autosizing is stopped,
            // EndExport runs now, the exporter receives EndExport(true), and the phase becomes
            // Cancelled. The manager dequeues it when it reaches the head. Later phases only set
            // the flag, and the next row step or EndExport acts on it.
            switch (this.CurrentAsyncExportPhase)
            {
                case AsyncExportPhase.Pending:
                case AsyncExportPhase.PrepareForExport:
                case AsyncExportPhase.AutoSizeColumns:
                    cancelled = true;
                    if (autoSizeAllColumnsContext != null)
                        autoSizeAllColumnsContext.Cancel();
                    this.CurrentAsyncExportPhase = AsyncExportPhase.EndExport;
                    ProcessCurrentPhase();
                    UpdateExportStatusControls();
                    break;
                case AsyncExportPhase.BeginExport:
                case AsyncExportPhase.ProcessRows:
                    cancelled = true;
                    break;
                case AsyncExportPhase.EndExport:
                    cancelled = true;
                    break;
                case AsyncExportPhase.Completed:
                    break;
                case AsyncExportPhase.Cancelled:
                    break;
            }
        }

        #endregion Cancel Method

        #region Grid Property

        /// <summary>
        /// Gets or sets the grid being exported.
        /// </summary>
        /// 
        public UltraGrid Grid
        {
            get
            {
                return this.grid;
            }
            set
            {
                this.grid = value;
            }
        }

        #endregion Grid Property

        #region Exporter Property

        /// <summary>
        ///  Gets or sets the exporter.
        /// </summary>
        public IUltraGridExporterAsynch Exporter
        {
            get
            {
                return this.exporter;
            }
            set
            {
                    this.exporter = value;
            }
        }


        #endregion Exporter Property

        #endregion Public Members

        #region Private/Internal properties

        #region Cancelled property

        /// <summary>
        /// True after Cancel or after the exporter requested TerminateExport.
        /// </summary>
        public bool Cancelled
        {
            get
            {
                return this.cancelled;
            }
        }

        #endregion Cancelled property

        #region CurrentAsyncExportPhase property

        internal AsyncExportPhase CurrentAsyncExportPhase
        {
            get
            {
                return this.currentAsyncExportPhase;
            }
            // Setting the same value again has no effect.
            set
            {
                if (this.currentAsyncExportPhase == value)
                    return;

                this.currentAsyncExportPhase = value;
            }
        }
        #endregion CurrentAsyncExportPhase property

        #region RowCount property

        /// <summary>
        /// Rows exported so far. Status displays receive this operation, so they can read the
        /// count.
        /// </summary>
        internal int RowCount
        {
            get
            {
                return this.rowCount;
            }
        }

        #endregion RowCount property

        #endregion Private/Internal properties

        #region Enumerations
        /// <summary>
        /// The declaration order matches the sequence AdvanceToNextPhase follows. Pending is zero,
        /// so a new operation starts there.
        /// </summary>
        internal enum AsyncExportPhase
        {
            Pending = 0,
            PrepareForExport,
            AutoSizeColumns,
            BeginExport,
            ProcessRows,
            EndExport,
            Completed,
            Cancelled,
        }

        #endregion Enumerations
    }
    /// <summary>
    /// One frame of the explicit row-walk stack: a rows collection plus the index of the next row
    /// to export in it.
    /// </summary>
    class RowContext
    {
        #region Constructor

        internal RowContext(RowsCollection rows, int index)
        {
            this.rows = rows;
            this.index = index;
        }

        #region Rows Property

        public RowsCollection Rows
        {
            get
            {
                return this.rows;
            }
        }


        #endregion Rows Property

        #region Index Property

        public int Index
        {
            get
            {
                return this.index;
            }

            // ProcessRowAsync moves the index forward and pushes the same object again instead of
            // creating a new frame.
            set
            {
                this.index = value;
            }
        }

        #endregion Index Property

        #endregion Constructor

        #region Private vars

        private RowsCollection rows;
        private int index;

        #endregion Private vars

    }

    /// <summary>
    /// Auto sizes all columns in the grid
    /// </summary>
    internal class AutoSizeAllColumnsContext
    {
        #region Constructor

        /// <summary>
        /// Skips multiline columns by default.
        /// </summary>
        internal AutoSizeAllColumnsContext(UltraGridLayout exportLayout, AutoResizeColumnWidthOptions autoResizeColumnWidthOptions)
            : this(exportLayout, autoResizeColumnWidthOptions, true)
        {
        }

        /// <summary>
        /// Bands are visited in SortedBands order, and each band's columns in turn. Only the band
        /// enumerator is moved here. The column enumerator is created only if at least one band
        /// exists and stays before its first column until MoveNext; with no bands it stays null,
        /// and MoveNext returns false.
        /// </summary>
        internal AutoSizeAllColumnsContext(UltraGridLayout exportLayout, AutoResizeColumnWidthOptions autoResizeColumnWidthOptions, bool skipMultilineColumns)
        {
            this.exportLayout = exportLayout;
            this.autoResizeColumnWidthOptions = autoResizeColumnWidthOptions;
            this.skipMultilineColumns = skipMultilineColumns;

            this.currentBandEnumerator = this.exportLayout.SortedBands.GetEnumerator();

            bool success = this.currentBandEnumerator.MoveNext();

            if (success)
            {
                UltraGridBand band = this.currentBandEnumerator.Current;

                this.currentColumnEnumerator = band.columns.GetEnumerator();
            }
        }
        #endregion Constructor

        #region Private Methods
        /// <summary>
        /// Valid only after the column enumerator has moved onto a column.
        /// </summary>
        private UltraGridColumn CurrentColumn
        {
            get { return this.currentColumnEnumerator.Current; }
        }
        #endregion Private Methods

        #region Cancel Method

        /// <summary>
        /// Passes the cancel to the column currently being sized, if there is one.
        /// </summary>
        internal void Cancel()
        {
            if (this.autoSizeColumnContext != null)
            {
                this.autoSizeColumnContext.Cancel();
            }
        }

        #endregion Cancel Method

        #region Continue Method

        /// <summary>
        /// Returns true while autosizing has more work. Each call runs one phase of the current
        /// column's context. When a column reports Complete, the call moves to the next eligible
        /// column, whose first phase runs on the following call. Example: two columns that each
        /// take seven phases, Initial through Complete, need about fourteen calls before this
        /// returns false.
        /// </summary>
        internal bool Continue(bool cancelled)
        {
            if (cancelled)
            {
                return false;
            }

            bool success;
            if (this.autoSizeColumnContext == null)
            {
                success = this.MoveNext();
                if (!success)
                {
                    // Since we couldn't move to the first column, there must not be any columns.
                    return false;
                }
            }

            AutoSizeColumnContext.AutoSizePhase currentPhase = this.autoSizeColumnContext.CurrentAutoSizePhase;

            switch (currentPhase)
            {
                case AutoSizeColumnContext.AutoSizePhase.Initial:
                case AutoSizeColumnContext.AutoSizePhase.Header:
                case AutoSizeColumnContext.AutoSizePhase.CellsAndSummaries_Initial:
                case AutoSizeColumnContext.AutoSizePhase.CellsAndSummaries_ProcessRows:
                case AutoSizeColumnContext.AutoSizePhase.CellsAndSummaries_CleanUp:
                case AutoSizeColumnContext.AutoSizePhase.Miscellaneous:
                    this.autoSizeColumnContext.ProcessCurrentPhase();
                    return true;

                case AutoSizeColumnContext.AutoSizePhase.Complete:
                    return this.MoveNext();
                // Any phase not listed ends autosizing.
                default:
                    return false;
            }
        }
        #endregion Continue Method

        #region CreateAutoSizeColumnContext

        /// <summary>
        /// Creates the autosize context needed for autosizing the current column. Return boolean
        /// to indicate whether or not the column can be autosized.
        /// </summary>
        /// <returns></returns>
        private bool CreateAutoSizeColumnContext()
        {
            // Columns that are null, chaptered, or multiline while skipMultilineColumns is set are
            // not sized. MoveNext then moves past them.
            UltraGridColumn column = this.CurrentColumn;

            // When reinitializing the exportLayout's first row, the grid may raise events that
            // result in columns being created in code. This code doesn't dynamically create the rows in the
            // dynamicColumns band if you use RowsCollection.Refresh like this code is doing for the export 
            // layout. Therefore we end up in a scenario with columns in the band but no rows to support
            // those columns.
            // Check for a null column here. 
            //
            if (column == null || column.IsChaptered || (this.skipMultilineColumns && DefaultableBoolean.True == column.CellMultiLineResolved))
            {
                return false;
            }

            this.autoSizeColumnContext = new AutoSizeColumnContext(column, null, 0, true, this.autoResizeColumnWidthOptions, 0);
            return true;
        }

        #endregion CreateAutoSizeColumnContext

        #region MoveNext

        /// <summary>
        /// Finds the next column that can be autosized, crossing band boundaries. Example: band 1
        /// has a chaptered column c1 and a normal column c2. The first call moves to c1, fails to
        /// create a context, recurses, reaches c2 and returns true. At the end of a band's columns
        /// it switches to the next band and recurses. Each skipped column or empty band adds one
        /// level of recursion.
        /// </summary>
        private bool MoveNext()
        {
            if (null == this.currentColumnEnumerator)
            {
                return false;
            }

            bool success = this.currentColumnEnumerator.MoveNext();

            if (success)
            {
                success = this.CreateAutoSizeColumnContext();
                if (success)
                {
                    // We were able to move to a column and successfully create the context,
                    // so exit this method and autosize this column.
                    return true;
                }
                else
                {
                    return this.MoveNext();
                }
            }

            success = this.currentBandEnumerator.MoveNext();

            if (!success)
            {
                // We reached the end, so there is no column to process.
                return false;
            }

            this.currentColumnEnumerator = this.currentBandEnumerator.Current.columns.GetEnumerator();
            return this.MoveNext();
        }

        #endregion MoveNext

        //Private variables
        private UltraGridLayout exportLayout;
        /// <summary>
        /// Band and column cursors. Between calls they hold the position of the column being sized.
        /// </summary>
        private BandEnumerator currentBandEnumerator;
        private ColumnEnumerator currentColumnEnumerator;
        private AutoResizeColumnWidthOptions autoResizeColumnWidthOptions;
        private bool skipMultilineColumns;
        /// <summary>
        /// Context for the column being sized. It stays null until the first successful MoveNext.
        /// </summary>
        private AutoSizeColumnContext autoSizeColumnContext;
    }
}
