/*
 * Wraps a gdml axis node as an abstract tree node and exposes its settings as property-grid
 * properties: type, direction, limits, discrete positions, lock times, feed rates and
 * accelerations. Most setters follow one pattern: write the gdml node, invalidate, queue update
 * actions and, for many of them, record an undo entry. SetMachineNodeProperties copies the stored
 * settings into the machine-model axis. Along the way it fixes swapped limits and out-of-range
 * values and logs warnings for them. SetAxisValue moves the axis and can run a one-axis collision
 * test, then either stop at the first contact or report every contact. WrapProperties hides
 * properties whose enabling flag is off.
 */
using BrateTor;
using BrateTor.SimNCApiBasics;
using BrateTor.SimNCMachineApi;
using gdml.Nodes;
using gdml.Nodes.V01_00;
using Microsoft.WindowsAPICodePack.Dialogs;
using ALDATO.Design;
using ALDATO.Document_Panels;
using ALDATO.Localization;
using ALDATO.Properties;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing.Design;
using System.Linq;
using Global = BrateTor.SimNCMachineApi.Global;

namespace ALDATO.TreeNodes
{
    /// <summary>
    /// Base for concrete axis nodes. Subclasses supply storage for the numeric values (AxisValue,
    /// the limits, the sequence values, the dynamics) and for AxisValueIntern.
    /// </summary>
    [AutoNodeName("Axis_{0}")]
    abstract class TN__Axis : TN__Group
    {
        /// <summary>
        /// Written by SetMachineNodeProperties, together with SavedValue, when it clamps an
        /// out-of-range value into the limits. That path bypasses the public AxisValue property.
        /// </summary>
        protected abstract double AxisValueIntern { get; set; }

        protected TN__Axis(_Axis gdmlNode, TN parentTreeNode) : base(gdmlNode, parentTreeNode)
        {
        }

        /// <summary>
        /// Typed view of the wrapped node. The `as` cast yields null if GdmlNode is not an _Axis,
        /// but the constructor only accepts an _Axis.
        /// </summary>
        internal _Axis _Axis
        {
            get { return GdmlNode as _Axis; }
        }

        /// <summary>
        /// Builds a Position wrapper of type T from a raw double through the Value setter.
        /// DPConverter is the reverse mapping.
        /// </summary>
        protected T PDConverter<T>(double x) where T : Position, new()
        {
            T res = new T();
            res.Value = x;
            return res;
        }

        protected double DPConverter<T>(T x) where T : Position
        {
            return x.Value;
        }

        /// <summary>
        /// Keeps _Axis.PositionSet in step with an observable collection of Position items. Only
        /// Add and Reset change the stored array; other actions fall through to the default case.
        /// After any action, the machine axis and the UI are still refreshed.
        /// </summary>
        protected void ocoll_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    // PositionSet is a fixed-size array, so it is copied into a list before
                    // appending. For example, [0, 10] plus a new item whose Value is 20 becomes
                    // [0, 10, 20].
                    List<double> al = new List<double>(_Axis.PositionSet);

                    foreach (Position p in e.NewItems)
                        al.Add(p.Value);

                    _Axis.PositionSet = al.ToArray();
                    break;

                case NotifyCollectionChangedAction.Reset:
                    // Reset means the whole collection was cleared, so the stored set becomes
                    // empty rather than null.
                    _Axis.PositionSet = new double[0];
                    break;

                default:
                    // Have to ignore
                    break;
            }

            // The machine axis only uses the explicit set when positions are on and the type is
            // Set. In Sequence mode the positions come from start, increment and count instead.
            if (UsePositions && PositionType == AxisPositionType.Set)
            {
                MN<MachineNodeAxisBase>().SetPositionsAsSet(_Axis.PositionSet.ToArray());
            }

            // The axis list panel is refreshed because it shows the positions, and the document is
            // marked modified because PositionSet changed.
            Invalidate();
            Program.AddUpdateActions(UpdateActions.AxisListPanel);
            Program.AddUpdateActions(UpdateActions.DocumentModified);
        }

        /// <summary>
        /// Pushes every stored axis setting into the machine-model node after the base class has
        /// set the common ones. Each result is passed to BSInfo.Throw. Limits are handled before
        /// the axis value so that the value sent is already clamped, and the design value falls
        /// back to the current value.
        /// </summary>
        public override void SetMachineNodeProperties(MachineNodeBase thisNode)
        {
            base.SetMachineNodeProperties(thisNode);
            // The `as` cast assumes the machine node passed in is an axis node. A null here would
            // fail on the first call below.
            MachineNodeAxisBase mna = thisNode as MachineNodeAxisBase;

            // Axis motion type
            BSInfo.Throw(mna.SetAxisType(AxisType));

            // Use Axis
            BSInfo.Throw(mna.SetUseAxis(UseAxis));

            // Manual Axis
            BSInfo.Throw(mna.SetManualAxis(ManualAxis));

            // Axis Direction
            BSInfo.Throw(mna.SetAxisDirection((SVector3)AxisDirection));

            // Warnings below are tagged with this node's ID. Clearing that tag first means a
            // repeated call replaces earlier warnings instead of piling them up.
            View.GdmlDocument.OutputPanel.RemoveMessagesByTag(_Axis.NodeID.ToString());

            // Use Limits
            BSInfo.Throw(mna.SetUseAxisLimits(UseLimits));
            if (UseLimits)
            {
                // Swapped limits are repaired rather than rejected. For example, lower 50 and
                // upper 10 become lower 10 and upper 50. The warning is logged first so it shows
                // the original values.
                if (LowerLimit > UpperLimit)
                {
                    View.GdmlDocument.OutputPanel.AddMessage(_Axis.NodeID.ToString(), View as ALDATO.PluginDefs.ISelectItem, null, ALDATO.PluginDefs.MessageType.Warning, GdmlNode, null,
                        Resources.MSG_AxisLimitsAdjusted,
                        LowerLimit, UpperLimit);

                    // The swap is done on the gdml node directly through a temporary, so the
                    // property setters are not triggered.
                    double h = _Axis.LowerLimit;
                    _Axis.LowerLimit = _Axis.UpperLimit;
                    _Axis.UpperLimit = h;

                    // The two limit changes are recorded inside one group, so undo restores both
                    // together.
                    Owner.UndoStack.BeginGroup();
                    UndoStack.RecordPropertyChanged(Owner, this, "UpperLimit", UpperLimit, LowerLimit);
                    UndoStack.RecordPropertyChanged(Owner, this, "LowerLimit", LowerLimit, UpperLimit);
                    Owner.UndoStack.EndGroup();
                }

                // At this point lower <= upper is guaranteed, because of the swap above.
                BSInfo.Throw(mna.SetLimits(LowerLimit, UpperLimit));

                // Set value - possibly changing value
                if (AxisValue < LowerLimit)
                {
                    // A value below the lower limit is clamped to it. With limits 0..100 and value
                    // -5, the warning shows -5, 0 and 100, and the value becomes 0.
                    View.GdmlDocument.OutputPanel.AddMessage(_Axis.NodeID.ToString(), View as ALDATO.PluginDefs.ISelectItem, null, ALDATO.PluginDefs.MessageType.Warning, GdmlNode, null,
                        Resources.MSG_AxisValueAdjusted,
                        AxisValue, LowerLimit, UpperLimit);
                    // Both the internal value and the saved value are moved to the limit. The
                    // document is then flagged modified because the stored data changed.
                    AxisValueIntern = _Axis.SavedValue = LowerLimit;
                    Program.AddUpdateActions(UpdateActions.DocumentModified);
                }
                // The same applies at the top. With limits 0..100 and value 120, the value becomes
                // 100. Only one of the two checks can fire, since lower <= upper.
                if (AxisValue > UpperLimit)
                {
                    View.GdmlDocument.OutputPanel.AddMessage(_Axis.NodeID.ToString(), View as ALDATO.PluginDefs.ISelectItem, null, ALDATO.PluginDefs.MessageType.Warning, GdmlNode, null,
                        Resources.MSG_AxisValueAdjusted,
                        AxisValue, LowerLimit, UpperLimit);
                    AxisValueIntern = _Axis.SavedValue = UpperLimit;
                    Program.AddUpdateActions(UpdateActions.DocumentModified);
                }
            }

            // When no explicit design value is stored, the machine axis uses the current (possibly
            // clamped) axis value as its design value.
            if (DesignValue.HasValue)
                BSInfo.Throw(mna.SetDesignValue(DesignValue.Value));
            else
                BSInfo.Throw(mna.SetDesignValue(AxisValue));

            // Sent after the limit handling above, so the machine receives the clamped value.
            BSInfo.Throw(mna.SetAxisValue(AxisValue));

            // FeedRates
            BSInfo.Throw(mna.SetFeedRates(RapidFeedRate, MaxFeedRate));

            // Accelerations
            BSInfo.Throw(mna.SetAccelerations(Acceleration, Deceleration));

            // Use Lock Times
            BSInfo.Throw(mna.SetUseLockTimes(UseLockTimes));
            // The enable flag is always sent, but the times themselves are only sent when lock
            // times are in use.
            if (UseLockTimes)
            {
                BSInfo.Throw(mna.SetLockTimes(LockTime, UnlockTime));
            }

            // Use Positions
            BSInfo.Throw(mna.SetUsePositions(UsePositions));
            // Positions are sent in one of two forms, chosen by PositionType: a generated sequence
            // (start, increment, count) or the explicit PositionSet array.
            if (UsePositions)
            {
                if (PositionType == AxisPositionType.Sequence)
                {
                    // Set sequence
                    BSInfo.Throw(mna.SetPositionsAsSequence(SequenceStart, SequenceIncrement, SequenceCount));
                }
                else if (PositionType == AxisPositionType.Set)
                {
                    // Set positions
                    BSInfo.Throw(mna.SetPositionsAsSet(_Axis.PositionSet.ToArray()));
                }
            }
        }

        /// <summary>
        /// Moves the axis to a requested value. When a machine description exists and collision
        /// handling is on, the move is swept from the old value to the new one. With Stop, the axis
        /// halts at the first contact. With Record, every contact is reported.
        /// </summary>
        internal void SetAxisValue(double axisValue)
        {
            // Clamping applies only to continuous axes with limits; axes that use positions are
            // not clamped here. With limits 0..100, a request of 150 becomes 100.
            if (_Axis.UseLimits && !_Axis.UsePositions)
                axisValue = Math.Max(_Axis.LowerLimit, Math.Min(axisValue, _Axis.UpperLimit));

            // The previous value is captured before the gdml node is overwritten, because the
            // collision sweep needs both ends of the move.
            var oldValue = AxisValue;
            _Axis.AxisValue = axisValue;
            // The null-conditional operator sends the call to the plain move branch when there is
            // no render root or no machine description. That branch is also taken when collision
            // handling is None.
            if (RenderRoot?.GetMachineDescription() != null && Owner.AxisListPanel.CollisionHandling != CollisionHandling.None)
            {
                // Collision objects from an earlier move are cleared, so only contacts from this
                // move are highlighted.
                Owner.ClearCollisionObjects();

                MotionResult mr;
                // The motion result is created through an out parameter and disposed by the using
                // block after both handling modes have read it.
                MotionResult.Create(out mr);
                using (mr)
                {
                    MachineNodeBase rn;
                    // The test needs the root node of the machine description together with this
                    // axis's machine node.
                    RenderRoot.GetMachineDescription().GetRootNode(out rn);
                    var res = new BSInfo(Global.OneAxisCollisionTest(RenderRoot.GetMachineDescription(), MN<MachineNodeAxisBase>(), oldValue, axisValue, rn, mr));
                    // Collision handling is read from the axis list panel. Any mode other than
                    // Stop and Record does nothing further inside this block.
                    switch (Owner.AxisListPanel.CollisionHandling)
                    {
                        case CollisionHandling.Stop:
                            if (res.Result == EResult.Collision)
                            {
                                var mre = mr.ReasonToStop;
                                // Places the axis at the fraction of the travel where contact
                                // happened. For example, old 0, new 100 and timeFraction 0.25 give
                                // 25.
                                double adjustedPos = oldValue + (axisValue - oldValue) * mre.timeFraction;
                                MN<MachineNodeAxisBase>().SetAxisValue(adjustedPos);
                                // The gdml node is overwritten as well, so the stored value
                                // matches the stopped position and not the requested one.
                                _Axis.AxisValue = adjustedPos;
                                ((IGdmlDocument)Owner).AddCollisionObjects(mre.object0, mre.object1);
                                MarkCollision(mre.object0, mre.object1, mre.collisionPoint);
                                break;
                            }
                            break;

                        case CollisionHandling.Record:
                            if (res.Result == EResult.Collision)
                            {
                                // The stop element is kept to check its timeFraction. The loop
                                // then goes through every event to report all contacts.
                                var stopElement = mr.ReasonToStop;
                                foreach (SMotionResultElement mre in mr.Events)
                                {
                                    // Only collision events are reported; other event types in the
                                    // result are ignored.
                                    if (mre.eventType == EMotionEvent.ERROR_COLLISION)
                                    {
                                        // Workaround of refine failures
                                        if (stopElement.timeFraction == 0)
                                        {
                                            // When the stop fraction is 0, a static collision test
                                            // between the two stop objects confirms the contact.
                                            // If it yields no events, the current event is skipped
                                            // without being reported.
                                            MotionResult mtmp;
                                            EResult res1 = MotionResult.Create(out mtmp);
                                            EResult res2 = Global.StaticCollisionTest(RenderRoot.GetMachineDescription(),
                                                stopElement.object0 as MachineNodeBase,
                                                stopElement.object1 as MachineNodeBase,
                                                mtmp, true);
                                            if (mtmp.NumberOfEvents == 0)
                                                continue;
                                        }

                                        ((IGdmlDocument)Owner).AddCollisionObjects(mre.object0, mre.object1);
                                        MarkCollision(mre.object0, mre.object1, mre.collisionPoint);
                                    }
                                }
                            }
                            break;
                    }
                }
            }
            else if (GetMachineNode() != null)
            {
                // Without a collision test, the machine node is moved directly, but only if one
                // exists.
                MN<MachineNodeAxisBase>().SetAxisValue(axisValue);
            }

            // Redraw and the axis list update are queued on every path, whether or not a collision
            // test ran.
            Program.AddUpdateActions(UpdateActions.Redraw);
            Program.AddUpdateActions(UpdateActions.AxisListPanel);
        }

        /// <summary>
        /// Reports one collision in the output panel. It maps the two machine nodes back to tree
        /// nodes, and does nothing if either has no tree node.
        /// </summary>
        private void MarkCollision(BaseClass obj0, BaseClass obj1, SPoint3 collisionPoint)
        {
            var o0 = TN.FromMachineNode(obj0 as MachineNodeBase);
            var o1 = TN.FromMachineNode(obj1 as MachineNodeBase);
            if (o0 == null || o1 == null)
                return;

            // The tag joins both node IDs in order, so a repeated contact between the same pair
            // replaces its previous message. A_B and B_A count as different tags.
            var tag = o0.GdmlNode.NodeID.ToString() + "_" + o1.GdmlNode.NodeID.ToString();
            Owner.OutputPanel.RemoveMessagesByTag(tag);
            // Auto-activation is switched off while the message is added. The finally block then
            // sets it to true, even if AddMessage throws.
            try
            {
                Owner.OutputPanel.AutoActivate = false;
                // The message is grouped under the shared collisions line as an error, with both
                // gdml nodes attached and the contact point as the format argument.
                Owner.OutputPanel.AddMessage(tag, Owner.ActiveGdmlView as ALDATO.PluginDefs.ISelectItem,
                    Owner.OutputPanel.GetMessageLine(ALDATO.PluginDefs.MessageLine.tagCollisions, ALDATO.PluginDefs.MessageType.Error, Resources.MSG_Collisions),
                    ALDATO.PluginDefs.MessageType.Error, o0.GdmlNode, o1.GdmlNode, Resources.MSG_CollisionAt, collisionPoint);
            }
            finally
            {
                Owner.OutputPanel.AutoActivate = true;
            }
        }

        /// <summary>
        /// Like the other simple setters, this captures the old value for undo, writes the gdml
        /// node and invalidates the node. The machine node is only updated later, through
        /// SetMachineNodeProperties.
        /// </summary>
        [Category("CAT_Axis")]
        public string AxisType
        {
            get { return _Axis.AxisType; }
            set
            {
                var oldValue = _Axis.AxisType;
                _Axis.AxisType = value;
                Invalidate();
                Program.AddUpdateActions(UpdateActions.DocumentModified | UpdateActions.AxisListPanel);
                UndoStack.RecordPropertyChanged(Owner, this, "AxisType", oldValue, value);
            }
        }

        [Category("CAT_Axis")]
        public bool UseAxis
        {
            get { return _Axis.UseAxis; }
            set
            {
                var oldValue = _Axis.UseAxis;
                _Axis.UseAxis = value;
                Invalidate();
                Program.AddUpdateActions(UpdateActions.DocumentModified | UpdateActions.AxisListPanel);
                UndoStack.RecordPropertyChanged(Owner, this, "UseAxis", oldValue, value);
            }
        }

        [Category("CAT_Axis")]
        public bool ManualAxis
        {
            get { return _Axis.ManualAxis; }
            set
            {
                var oldValue = _Axis.ManualAxis;
                _Axis.ManualAxis = value;
                Invalidate();
                Program.AddUpdateActions(UpdateActions.DocumentModified | UpdateActions.AxisListPanel);
                UndoStack.RecordPropertyChanged(Owner, this, "ManualAxis", oldValue, value);
            }
        }

        [Category("CAT_Axis")]
        [TypeConverter(typeof(MUnitVector3Converter))]
        public MVector3 AxisDirection
        {
            get { return _Axis.AxisDirection; }
            set
            {
                var oldValue = _Axis.AxisDirection;
                _Axis.AxisDirection = value;
                Invalidate();
                Program.AddUpdateActions(UpdateActions.DocumentModified | UpdateActions.AxisListPanel);
                UndoStack.RecordPropertyChanged(Owner, this, "AxisDirection", oldValue, value);
            }
        }

        /// <summary>
        /// RefreshPropertyGrid is queued because WrapProperties shows or hides the position
        /// properties depending on this flag.
        /// </summary>
        [Category("CAT_AxisPositions")]
        public bool UsePositions
        {
            get { return _Axis.UsePositions; }
            set
            {
                var oldValue = _Axis.UsePositions;
                _Axis.UsePositions = value;
                Invalidate();
                Program.AddUpdateActions(UpdateActions.DocumentModified | UpdateActions.RefreshPropertyGrid | UpdateActions.AxisListPanel);
                UndoStack.RecordPropertyChanged(Owner, this, "UsePositions", oldValue, value);
            }
        }

        /// <summary>
        /// Switching between Sequence and Set changes which position properties WrapProperties
        /// keeps, so the grid is refreshed.
        /// </summary>
        [Category("CAT_AxisPositions")]
        public AxisPositionType PositionType
        {
            get { return _Axis.PositionType; }
            set
            {
                var oldValue = _Axis.PositionType;
                _Axis.PositionType = value;
                Invalidate();
                Program.AddUpdateActions(UpdateActions.DocumentModified | UpdateActions.RefreshPropertyGrid | UpdateActions.AxisListPanel);
                UndoStack.RecordPropertyChanged(Owner, this, "PositionType", oldValue, value);
            }
        }

        /// <summary>
        /// A count change is also pushed to the machine axis right away, but only while positions
        /// are on and in Sequence mode.
        /// </summary>
        [Category("CAT_AxisPositionsSequence")]
        [DefaultValue(3)]
        public uint SequenceCount
        {
            get { return _Axis.SequenceCount; }
            set
            {
                var oldValue = _Axis.SequenceCount;
                _Axis.SequenceCount = value;
                if (UsePositions && PositionType == AxisPositionType.Sequence)
                {
                    MN<MachineNodeAxisBase>().SetPositionsAsSequence(SequenceStart, SequenceIncrement, SequenceCount);
                }
                Invalidate();
                Program.AddUpdateActions(UpdateActions.DocumentModified | UpdateActions.AxisListPanel);
                UndoStack.RecordPropertyChanged(Owner, this, "SequenceCount", oldValue, value);
            }
        }

        /// <summary>
        /// Enabling limits while the current value lies outside them opens a dialog with three
        /// choices: widen the limit, move the value, or cancel. Cancelling leaves the flag
        /// unchanged and records no undo entry. Disabling limits never asks.
        /// </summary>
        [Category("CAT_AxisLimits")]
        public bool UseLimits
        {
            get { return _Axis.UseLimits; }
            set
            {
                var oldValue = _Axis.UseLimits;
                if (value)
                {
                    // The check uses the stored limits, even though they may have been hidden
                    // while limits were off.
                    if (AxisValue < LowerLimit || AxisValue > UpperLimit)
                    {
                        TaskDialog td = new TaskDialog();
                        td.OwnerWindowHandle = Program.mainForm.Handle;
                        td.Caption = Resources.AppName;
                        td.Cancelable = true;
                        td.Icon = TaskDialogStandardIcon.Warning;
                        td.FooterIcon = TaskDialogStandardIcon.None;

                        td.InstructionText = Resources.TDLG_AdjustAxis_InstructionText;
                        td.Text = Resources.TDLG_AdjustAxis_Instruction;
                        td.DetailsExpanded = false;
                        td.ExpansionMode = TaskDialogExpandedDetailsLocation.Hide;
                        td.StandardButtons = TaskDialogStandardButtons.None;
                        {
                            TaskDialogCommandLink commandLink = new TaskDialogCommandLink("CL_AdjustLimit", Resources.TDLG_AdjustAxes_AdjustLimitText, Resources.TDLG_AdjustAxes_AdjustLimitInstructions);
                            commandLink.Click += tdlgClickAdjustAxesAdjustLimit;
                            td.Controls.Add(commandLink);
                        }
                        {
                            TaskDialogCommandLink commandLink = new TaskDialogCommandLink("CL_AdjustValue", Resources.TDLG_AdjustAxes_AdjustValueText, Resources.TDLG_AdjustAxes_AdjustValueInstructions);
                            commandLink.Click += tdlgClickAdjustAxesAdjustValue;
                            td.Controls.Add(commandLink);
                        }
                        {
                            TaskDialogCommandLink commandLink = new TaskDialogCommandLink("CL_Cancel", Resources.TDLG_AdjustAxes_CancelText, Resources.TDLG_AdjustAxes_CancelInstructions);
                            commandLink.Click += tdlgClickAdjustAxesCancel;
                            td.Controls.Add(commandLink);
                        }

                        // Cancelable is true, so closing the dialog also returns Cancel and aborts
                        // the change. Both adjust links close it with Ok after their fix is
                        // applied, so the flag is then set.
                        if (td.Show() == TaskDialogResult.Cancel)
                        {
                            return;
                        }
                    }
                }

                _Axis.UseLimits = value;
                Invalidate();
                Program.AddUpdateActions(UpdateActions.DocumentModified | UpdateActions.RefreshPropertyGrid | UpdateActions.AxisListPanel);
                UndoStack.RecordPropertyChanged(Owner, this, "UseLimits", oldValue, value);
            }
        }

        /// <summary>
        /// Widens only the limit that the value violates. With limits 0..100 and value 120,
        /// UpperLimit becomes 120. The change goes through the property setters.
        /// </summary>
        private void tdlgClickAdjustAxesAdjustLimit(object sender, EventArgs e)
        {
            (((sender as TaskDialogControl).HostingDialog) as TaskDialog).Close(TaskDialogResult.Ok);
            if (AxisValue < LowerLimit)
                LowerLimit = AxisValue;
            if (AxisValue > UpperLimit)
                UpperLimit = AxisValue;

        }

        /// <summary>
        /// Clamps the value into the existing limits through the AxisValue setter. With limits
        /// 0..100 and value -5, the value becomes 0.
        /// </summary>
        private void tdlgClickAdjustAxesAdjustValue(object sender, EventArgs e)
        {
            (((sender as TaskDialogControl).HostingDialog) as TaskDialog).Close(TaskDialogResult.Ok);
            if (AxisValue < LowerLimit)
                AxisValue = LowerLimit;
            if (AxisValue > UpperLimit)
                AxisValue = UpperLimit;
        }

        /// <summary>
        /// Closing with Cancel makes Show return Cancel, so UseLimits returns without changing the
        /// flag.
        /// </summary>
        private void tdlgClickAdjustAxesCancel(object sender, EventArgs e)
        {
            (((sender as TaskDialogControl).HostingDialog) as TaskDialog).Close(TaskDialogResult.Cancel);
        }

        /// <summary>
        /// The grid is refreshed because this flag decides whether Acceleration and Deceleration
        /// are shown.
        /// </summary>
        [Category("CAT_AxisAccelerations")]
        public bool UseAccelerations
        {
            get { return _Axis.UseAccelerations; }
            set
            {
                var oldValue = _Axis.UseAccelerations;
                _Axis.UseAccelerations = value;
                Invalidate();
                Program.AddUpdateActions(UpdateActions.DocumentModified | UpdateActions.RefreshPropertyGrid | UpdateActions.AxisListPanel);
            }
        }

        /// <summary>
        /// The grid is refreshed because this flag decides whether LockTime and UnlockTime are
        /// shown.
        /// </summary>
        [Category("CAT_AxisLockTimes")]
        public bool UseLockTimes
        {
            get { return _Axis.UseLockTimes; }
            set
            {
                var oldValue = _Axis.UseLockTimes;
                _Axis.UseLockTimes = value;
                Invalidate();
                Program.AddUpdateActions(UpdateActions.DocumentModified | UpdateActions.RefreshPropertyGrid | UpdateActions.AxisListPanel);
            }
        }

        /// <summary>
        /// While lock times are in use, the new lock time is sent at once, paired with the current
        /// unlock time.
        /// </summary>
        [Category("CAT_AxisLockTimes")]
        [TypeConverter(typeof(TimeConverter))]
        [SRUnitDescription(typeof(TimeConverter))]
        [DefaultValue(0.0)]
        public double LockTime
        {
            get { return _Axis.LockTime; }
            set
            {
                var oldValue = _Axis.LockTime;
                _Axis.LockTime = value;
                if (UseLockTimes)
                {
                    MN<MachineNodeAxisBase>().SetLockTimes(value, UnlockTime);
                }
                Invalidate();
                Program.AddUpdateActions(UpdateActions.DocumentModified | UpdateActions.AxisListPanel);
            }
        }

        /// <summary>
        /// Mirrors LockTime. The new unlock time is sent at once, paired with the current lock
        /// time.
        /// </summary>
        [Category("CAT_AxisLockTimes")]
        [TypeConverter(typeof(TimeConverter))]
        [SRUnitDescription(typeof(TimeConverter))]
        [DefaultValue(0.0)]
        public double UnlockTime
        {
            get { return _Axis.UnlockTime; }
            set
            {
                var oldValue = _Axis.UnlockTime;
                _Axis.UnlockTime = value;
                if (UseLockTimes)
                {
                    MN<MachineNodeAxisBase>().SetLockTimes(LockTime, value);
                }
                Invalidate();
                Program.AddUpdateActions(UpdateActions.DocumentModified | UpdateActions.AxisListPanel);
            }
        }

        /// <summary>
        /// Storage for this value and the numeric properties below is left to subclasses.
        /// SetMachineNodeProperties and SetAxisValue read them through these members.
        /// </summary>
        [Category("CAT_Axis")]
        public abstract double AxisValue { get; set; }

        [Category("CAT_Axis")]
        public abstract double? DesignValue { get; set; }

        [Category("CAT_Axis")]
        [Editor(typeof(SavedAxisValueEditor), typeof(UITypeEditor))]
        public abstract double SavedValue { get; set; }

        [Category("CAT_AxisPositionsSequence")]
        public abstract double SequenceStart { get; set; }

        [Category("CAT_AxisPositionsSequence")]
        public abstract double SequenceIncrement { get; set; }

        [Category("CAT_AxisLimits")]
        public abstract double LowerLimit { get; set; }

        [Category("CAT_AxisLimits")]
        public abstract double UpperLimit { get; set; }

        [Category("CAT_AxisAccelerations")]
        public abstract double Acceleration { get; set; }

        [Category("CAT_AxisAccelerations")]
        public abstract double Deceleration { get; set; }

        [Category("CAT_AxisDynamics")]
        public abstract double RapidFeedRate { get; set; }

        [Category("CAT_AxisDynamics")]
        public abstract double MaxFeedRate { get; set; }

        /// <summary>
        /// Wraps a single double from the position set so it can carry a type converter and a
        /// formatted ToString. The parameterless constructor starts at 0.
        /// </summary>
        public abstract class Position
        {
            protected double value;

            public abstract double Value
            {
                get;
                set;
            }

            public Position()
            {
                value = 0;
            }

            public Position(double value)
            {
                this.value = value;
            }

            /// <summary>
            /// The implicit conversion lets a Position be used wherever a double is expected.
            /// </summary>
            public static implicit operator double(Position pos)
            {
                return pos.Value;
            }

            public override string ToString()
            {
                return _ToString();
            }

            protected abstract string _ToString();
        }

        /// <summary>
        /// Linear position whose display text comes from LengthConverter.
        /// </summary>
        public class LinearPosition : Position
        {
            public LinearPosition() : base() { }
            public LinearPosition(double value) : base(value) { }

            [TypeConverter(typeof(LengthConverter))]
            public override double Value
            {
                get
                {
                    return value;
                }
                set
                {
                    this.value = value;
                }
            }

            protected override string _ToString()
            {
                return new LengthConverter().ConvertTo(value, typeof(string)) as string;
            }
        }

        /// <summary>
        /// Angular position whose display text comes from AngleConverter.
        /// </summary>
        public class AngularPosition : Position
        {
            public AngularPosition() : base() { }
            public AngularPosition(double value) : base(value) { }

            [TypeConverter(typeof(AngleConverter))]
            public override double Value
            {
                get
                {
                    return value;
                }
                set
                {
                    this.value = value;
                }
            }

            protected override string _ToString()
            {
                return new AngleConverter().ConvertTo(value, typeof(string)) as string;
            }
        }

        /// <summary>
        /// Trims the property grid to what the flags make relevant. With UsePositions on and
        /// PositionType Set, the sequence properties are removed and PositionSet stays. With
        /// UsePositions off, all position properties are removed.
        /// </summary>
        protected override PropertyDescriptorCollection WrapProperties(PropertyDescriptorCollection pdc1)
        {
            var pdc2 = (base.WrapProperties(pdc1));

            // Positions
            if (!UsePositions)
            {
                pdc2.Remove(pdc2.Find("PositionType", false));
                pdc2.Remove(pdc2.Find("PositionSet", false));
                pdc2.Remove(pdc2.Find("SequenceStart", false));
                pdc2.Remove(pdc2.Find("SequenceIncrement", false));
                pdc2.Remove(pdc2.Find("SequenceCount", false));
            }
            else
            {
                switch (PositionType)
                {
                    case AxisPositionType.Sequence:
                        pdc2.Remove(pdc2.Find("PositionSet", false));
                        break;

                    case AxisPositionType.Set:
                        pdc2.Remove(pdc2.Find("SequenceStart", false));
                        pdc2.Remove(pdc2.Find("SequenceIncrement", false));
                        pdc2.Remove(pdc2.Find("SequenceCount", false));
                        break;
                }
            }

            // Limits
            if (!UseLimits)
            {
                pdc2.Remove(pdc2.Find("UpperLimit", false));
                pdc2.Remove(pdc2.Find("LowerLimit", false));
            }

            // Accelerations
            if (!UseAccelerations)
            {
                pdc2.Remove(pdc2.Find("Deceleration", false));
                pdc2.Remove(pdc2.Find("Acceleration", false));
            }

            // Lock Times
            if (!UseLockTimes)
            {
                pdc2.Remove(pdc2.Find("LockTime", false));
                pdc2.Remove(pdc2.Find("UnlockTime", false));
            }

            return pdc2;
        }

        /// <summary>
        /// Adds the direction for serial editing in every case, and the two lock times only when
        /// lock times are in use.
        /// </summary>
        public override void GetSerialEditPropertyNames(List<ALDATO.Design._SEPD> list)
        {
            base.GetSerialEditPropertyNames(list);

            list.Add(new SEPD<TN__Axis, MVector3>(Resources.CAT_Axis, "AxisDirection", Resources.DN_TN__Axis_AxisDirection));

            if (UseLockTimes)
            {
                list.Add(new SEPD<TN__Axis, double>(Resources.CAT_AxisLockTimes, "LockTime", Resources.DN_TN__Axis_LockTime));
                list.Add(new SEPD<TN__Axis, double>(Resources.CAT_AxisLockTimes, "UnlockTime", Resources.DN_TN__Axis_UnlockTime));
            }
        }

        /// <summary>
        /// Builds one of four view names from two flags. For example, positions with limits give
        /// "Axis_Positions_Limits", and continuous without limits gives "Axis_Continuous_Slider".
        /// </summary>
        internal string AxisViewTypeName
        {
            get
            {
                string res = "Axis_";
                if (UsePositions)
                    res += "Positions_";
                else
                    res += "Continuous_";

                if (UseLimits)
                    res += "Limits";
                else
                    res += "Slider";

                return res;
            }
        }

        /// <summary>
        /// A double-click on the AxisValue column makes this axis active in the axis list panel and
        /// marks the event handled. Other columns get only the base behaviour.
        /// </summary>
        internal override void NodeControlDoubleClicked(Aga.Controls.Tree.TreeNodeAdvMouseEventArgs e)
        {
            base.NodeControlDoubleClicked(e);

            var nc = e.Control as Aga.Controls.Tree.NodeControls.BindableControl;

            if (nc != null)
            {
                if (nc.DataPropertyName == "AxisValue")
                {
                    Owner.AxisListPanel.SetActive(this, true);
                    e.Handled = true;
                    Owner.AxisListPanel.Activate();
                }
            }
        }

        /// <summary>
        /// Keeps the axis list panel's active axis in step with tree selection: selecting activates
        /// this axis, and deselecting deactivates it.
        /// </summary>
        internal override void WasSelected(bool selected)
        {
            base.WasSelected(selected);

            if (selected == false)
                Owner.AxisListPanel.SetActive(this, false);
            else
                Owner.AxisListPanel.SetActive(this, true);
        }
    }
}
