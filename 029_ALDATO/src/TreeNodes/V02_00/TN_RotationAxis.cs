/*
 * Exposes a rotation axis of the machine model as a property-grid tree node by wrapping a
 * version-2 gdml RotationAxis. Most setters write the new value into the gdml node and, when the
 * matching Use flag allows it, forward it to the MachineNodeRotationAxis fetched through MN<>.
 * They then invalidate the node, queue UI update actions and record the old and new values on the
 * undo stack. SetMachineNodeProperties pushes the complete rotation-specific state to a machine
 * node in one pass. WrapProperties and GetSerialEditPropertyNames hide or list fields according to
 * the same Use flags that gate forwarding in the setters.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using BrateTor.SimNCApiBasics;
using BrateTor.SimNCMachineApi;
using gdml.Nodes;
using gdml.Nodes.V01_00;
using gdml.Nodes.V02_00;
using ALDATO.API;
using ALDATO.Design;
using ALDATO.Localization;
using ALDATO.Properties;
using ALDATO.Visitors;

namespace ALDATO.TreeNodes.V02_00
{
    /// <summary>
    /// Rotation-axis node: angles, angular speeds and angular accelerations replace the linear
    /// units of other axes, and it adds a rotation centre, spindle settings and separate spindle
    /// accelerations.
    /// </summary>
    internal class TN_RotationAxis : TN__Axis, IMachineNode
    {
        /// <summary>
        /// Protected, so instances come only from a derived type or a factory inside this class;
        /// the gdml node and parent are handed straight to the base, which keeps them as GdmlNode
        /// and the parent.
        /// </summary>
        protected TN_RotationAxis(gdml.Nodes.V02_00.RotationAxis gdmlNode, TN parentTreeNode) : base(gdmlNode, parentTreeNode) { }

        /// <summary>
        /// Casts GdmlNode with 'as', so it yields null if the node is not a version-2 RotationAxis,
        /// and every property below dereferences it without a check.
        /// </summary>
        internal gdml.Nodes.V02_00.RotationAxis RotationAxis
        {
            get { return GdmlNode as gdml.Nodes.V02_00.RotationAxis; }
        }

        /// <summary>
        /// Names MachineNodeRotationAxis as the machine-side type; the setters here fetch that same
        /// type with MN&lt;MachineNodeRotationAxis&gt;().
        /// </summary>
        public override Type MachineNodeType
        {
            get
            {
                return typeof(MachineNodeRotationAxis);
            }
        }

        #region Axis Properties

        /// <summary>
        /// AngleConverter displays and parses the stored value as an angle, and SRUnitDescription
        /// adds the unit to the grid description.
        /// </summary>
        [TypeConverter(typeof(AngleConverter))]
        [SRUnitDescription(typeof(AngleConverter))]
        public override double AxisValue
        {
            get
            {
                // The cast to _Axis reaches the common axis members of the gdml node; the later
                // properties use the same cast.
                return ((_Axis)RotationAxis).AxisValue;
            }
            // Leaves the write and any machine update to SetAxisValue, then refreshes only the
            // grid and axis list; no DocumentModified flag and no undo entry are added here.
            set
            {
                SetAxisValue(value);
                Program.AddUpdateActions(UpdateActions.RefreshPropertyGrid | UpdateActions.AxisListPanel);
            }
        }

        /// <summary>
        /// Raw read and write of the gdml axis value with no refresh, undo or machine call, unlike
        /// AxisValue.
        /// </summary>
        protected override double AxisValueIntern
        {
            get
            {
                return ((_Axis)RotationAxis).AxisValue;
            }
            set
            {
                ((_Axis)RotationAxis).AxisValue = value;
            }
        }

        [TypeConverter(typeof(DesignValueAngleConverter))]
        [SRUnitDescription(typeof(AngleConverter))]
        public override double? DesignValue
        {
            get
            {
                return ((_Axis)RotationAxis).DesignValue;
            }
            // DesignValue is nullable, and null is stored and recorded for undo like any other
            // value; it is not forwarded to the machine node.
            set
            {
                // The old value is captured before the write so that the undo entry can restore
                // it.
                double? oldValue = ((_Axis)RotationAxis).DesignValue;
                ((_Axis)RotationAxis).DesignValue = value;
                Invalidate();
                Program.AddUpdateActions(UpdateActions.DocumentModified | UpdateActions.RefreshPropertyGrid | UpdateActions.AxisListPanel);
                UndoStack.RecordPropertyChanged(Owner, this, "DesignValue", oldValue, value);
            }
        }

        /// <summary>
        /// RO_AngleConverter is used for this angle, which differs from the AngleConverter on the
        /// other angles.
        /// </summary>
        [TypeConverter(typeof(RO_AngleConverter))]
        [SRUnitDescription(typeof(AngleConverter))]
        public override double SavedValue
        {
            get
            {
                return ((_Axis)RotationAxis).SavedValue;
            }
            // Unlike DesignValue, this setter does not queue RefreshPropertyGrid, only the axis
            // list and the modified flag.
            set
            {
                double oldValue = ((_Axis)RotationAxis).SavedValue;
                ((_Axis)RotationAxis).SavedValue = value;
                Invalidate();
                Program.AddUpdateActions(UpdateActions.DocumentModified | UpdateActions.AxisListPanel);
                UndoStack.RecordPropertyChanged(Owner, this, "SavedValue", oldValue, value);
            }
        }

        [TypeConverter(typeof(CollectionCountTypeConverter<NoCollectionExclude, AngularPosition>)), 
         Category("CAT_AxisPositionsSet"),
         Editor(typeof(PositionSetEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public ObservableCollection<AngularPosition> PositionSet
        {
            // Builds a new collection on each read from a copy of the stored doubles, each turned
            // into an AngularPosition by PDConverter, so two reads give two separate instances.
            // Edits reach the gdml node only through the ocoll_CollectionChanged handler attached
            // here; the property has no setter.
            get
            {
                List<double> lp = new List<double>(((_Axis)RotationAxis).PositionSet);
                ObservableCollection<AngularPosition> ocoll = new ObservableCollection<AngularPosition>(lp.ConvertAll<AngularPosition>(PDConverter<AngularPosition>));
                ocoll.CollectionChanged += new System.Collections.Specialized.NotifyCollectionChangedEventHandler(ocoll_CollectionChanged);
                return ocoll;
            }
        }

        [TypeConverter(typeof(AngleConverter))]
        [SRUnitDescription(typeof(AngleConverter))]
        [DefaultValue(-100.0)]
        public override double SequenceStart
        {
            get
            {
                return ((_Axis)RotationAxis).SequenceStart;
            }
            // Changing the start rebuilds the machine positions only while positions are in use
            // and set as a pattern sequence; in other modes only the stored value changes.
            set
            {
                double oldValue = ((_Axis)RotationAxis).SequenceStart;
                ((_Axis)RotationAxis).SequenceStart = value;

                if (UsePositions && PositionType == AxisPositionType.PatternSequence)
                {
                    var mn = MN<MachineNodeRotationAxis>();
                    // Reads SequenceStart back through the property after the write, so the
                    // machine receives the new start together with the current increment and
                    // count.
                    mn.SetPositionsAsSequence(SequenceStart, SequenceIncrement, SequenceCount);
                }

                Invalidate();
                Program.AddUpdateActions(UpdateActions.DocumentModified | UpdateActions.AxisListPanel);
                UndoStack.RecordPropertyChanged(Owner, this, "SequenceStart", oldValue, value);
            }
        }

        [TypeConverter(typeof(AngleConverter))]
        [SRUnitDescription(typeof(AngleConverter)),
        DefaultValue(100.0)]
        public override double SequenceIncrement
        {
            get
            {
                return ((_Axis) RotationAxis).SequenceIncrement;
            }
            // Mirrors SequenceStart: the sequence is rebuilt from all three stored values only in
            // PatternSequence mode with positions enabled.
            set
            {
                double oldValue = ((_Axis) RotationAxis).SequenceIncrement;
                ((_Axis) RotationAxis).SequenceIncrement = value;

                if (UsePositions && PositionType == AxisPositionType.PatternSequence)
                {
                    var mn = MN<MachineNodeRotationAxis>();
                    mn.SetPositionsAsSequence(SequenceStart, SequenceIncrement, SequenceCount);
                }

                Invalidate();
                Program.AddUpdateActions(UpdateActions.DocumentModified | UpdateActions.AxisListPanel);
                UndoStack.RecordPropertyChanged(Owner, this, "SequenceIncrement", oldValue, value);
            }
        }

        [TypeConverter(typeof(AngleConverter)),
        DefaultValue(-100.0)]
        [SRUnitDescription(typeof(LengthConverter))]
        public override double LowerLimit
        {
            get
            {
                return ((_Axis)RotationAxis).LowerLimit;
            }
            // Keeps lower <= upper. If the new lower limit is above the upper one, the upper limit
            // is raised first through its own setter, which pushes limits and records its own undo
            // entry. For example, with limits -100..100, setting the lower limit to 150 gives
            // 150..150. The nested call cannot loop back, because 150 is not below the old lower
            // limit of -100.
            set
            {
                double oldValue = ((_Axis)RotationAxis).LowerLimit;
                if (value > ((_Axis)RotationAxis).UpperLimit)
                    UpperLimit = value;

                ((_Axis)RotationAxis).LowerLimit = value;

                // Limits reach the machine node only when limits are in use; otherwise they are
                // stored and nothing else happens.
                if (UseLimits)
                {
                    var mn = MN<MachineNodeRotationAxis>();
                    mn.SetLimits(LowerLimit, UpperLimit);
                    // Clamps the current position into the new range through the public AxisValue
                    // setter. For example, with limits 50..80 and AxisValue 30, Min(30,80)=30 and
                    // Max(50,30)=50, so the axis moves to 50.
                    AxisValue = Math.Max(LowerLimit, Math.Min(AxisValue, UpperLimit));
                }

                Invalidate();
                Program.AddUpdateActions(UpdateActions.DocumentModified | UpdateActions.AxisListPanel);
                UndoStack.RecordPropertyChanged(Owner, this, "LowerLimit", oldValue, value);
            }
        }

        [TypeConverter(typeof(AngleConverter)),
        DefaultValue(100.0)]
        [SRUnitDescription(typeof(LengthConverter))]
        public override double UpperLimit
        {
            get
            {
                return ((_Axis)RotationAxis).UpperLimit;
            }
            // Mirror of LowerLimit. A new upper limit below the lower one first pulls the lower
            // limit down to the same value through its setter, so the range never inverts.
            set
            {
                double oldValue = ((_Axis)RotationAxis).UpperLimit;
                if (value < ((_Axis)RotationAxis).LowerLimit)
                    LowerLimit = value;

                ((_Axis)RotationAxis).UpperLimit = value;

                if (UseLimits)
                {
                    var mn = MN<MachineNodeRotationAxis>();
                    EResult er = mn.SetLimits(LowerLimit, UpperLimit);
                    // Same clamp as in LowerLimit: with limits 0..20 and AxisValue 45,
                    // Min(45,20)=20 and Max(0,20)=20.
                    AxisValue = Math.Max(LowerLimit, Math.Min(AxisValue, UpperLimit));
                }

                Invalidate();
                Program.AddUpdateActions(UpdateActions.DocumentModified | UpdateActions.AxisListPanel);
                UndoStack.RecordPropertyChanged(Owner, this, "UpperLimit", oldValue, value);
            }
        }

        [TypeConverter(typeof(AngularSpeedConverter)),
        DefaultValue(720.0)]
        [SRUnitDescription(typeof(AngularSpeedConverter))]
        public override double RapidFeedRate
        {
            get
            {
                return ((_Axis)RotationAxis).RapidFeedRate;
            }
            // Feed rates are forwarded to the machine node with no Use flag gate. The new rapid
            // rate is sent as a pair with the stored maximum rate.
            set
            {
                double oldValue = ((_Axis)RotationAxis).RapidFeedRate;
                ((_Axis)RotationAxis).RapidFeedRate = value;

                var mn = MN<MachineNodeRotationAxis>();
                EResult er = mn.SetFeedRates(value, MaxFeedRate);

                Invalidate();
                Program.AddUpdateActions(UpdateActions.DocumentModified | UpdateActions.AxisListPanel);
                UndoStack.RecordPropertyChanged(Owner, this, "RapidFeedRate", oldValue, value);
            }
        }

        [TypeConverter(typeof(AngularSpeedConverter)),
        DefaultValue(720.0)]
        [SRUnitDescription(typeof(AngularSpeedConverter))]
        public override double MaxFeedRate
        {
            get
            {
                return ((_Axis)RotationAxis).MaxFeedRate;
            }
            // Sends the stored rapid rate with the new maximum, because the machine call always
            // takes both rates.
            set
            {
                double oldValue = ((_Axis)RotationAxis).MaxFeedRate;
                ((_Axis)RotationAxis).MaxFeedRate = value;

                var mn = MN<MachineNodeRotationAxis>();
                EResult er = mn.SetFeedRates(RapidFeedRate, value);

                Invalidate();
                Program.AddUpdateActions(UpdateActions.DocumentModified | UpdateActions.AxisListPanel);
                UndoStack.RecordPropertyChanged(Owner, this, "MaxFeedRate", oldValue, value);
            }
        }

        [DefaultValue(false), 
         Category("CAT_AxisSpindleAccelerations")]
        public bool UseSpindleAccelerations
        {
            // Read directly from the version-2 node without the _Axis cast, because these
            // spindle-acceleration members belong to the version-2 RotationAxis.
            get { return RotationAxis.UseSpindleAccelerations; }
            // Only stores the flag and does not call the machine node. RefreshPropertyGrid is
            // queued because WrapProperties shows or hides the two spindle acceleration fields
            // according to this flag.
            set
            {
                bool oldValue = RotationAxis.UseSpindleAccelerations;
                RotationAxis.UseSpindleAccelerations = value;
                Invalidate();

                Program.AddUpdateActions(UpdateActions.DocumentModified | UpdateActions.RefreshPropertyGrid | UpdateActions.AxisListPanel);
                UndoStack.RecordPropertyChanged(Owner, this, "UseSpindleAccelerations", oldValue, value);
            }
        }

        [TypeConverter(typeof(AngularAccelerationConverter)), 
         DefaultValue(9000.0),
         SRUnitDescription(typeof(AngularAccelerationConverter)),
         Category("CAT_AxisSpindleAccelerations")]
        public double SpindleAcceleration
        {
            get { return RotationAxis.SpindleAcceleration; }
            // Forwarded only while spindle accelerations are enabled, paired with the stored
            // deceleration. A value set while the flag is off stays in the gdml node until
            // SetMachineNodeProperties runs.
            set
            {
                double oldValue = RotationAxis.SpindleAcceleration;
                RotationAxis.SpindleAcceleration = value;

                if (UseSpindleAccelerations)
                {
                    var mn = MN<MachineNodeRotationAxis>();
                    EResult er = mn.SetSpindleAccelerations(value, SpindleDeceleration);
                }

                Invalidate();
                Program.AddUpdateActions(UpdateActions.DocumentModified | UpdateActions.AxisListPanel);
                UndoStack.RecordPropertyChanged(Owner, this, "SpindleAcceleration", oldValue, value);
            }
        }

        [TypeConverter(typeof(AngularAccelerationConverter)), 
         DefaultValue(9000.0),
         SRUnitDescription(typeof(AngularAccelerationConverter)),
         Category("CAT_AxisSpindleAccelerations")]
        public double SpindleDeceleration
        {
            get { return RotationAxis.SpindleDeceleration; }
            // Mirror of SpindleAcceleration: sent with the stored acceleration, and only while
            // UseSpindleAccelerations is true.
            set
            {
                var oldValue = RotationAxis.SpindleDeceleration;
                RotationAxis.SpindleDeceleration = value;

                if (UseSpindleAccelerations)
                {
                    var mn = MN<MachineNodeRotationAxis>();
                    EResult er = mn.SetSpindleAccelerations(SpindleAcceleration, value);
                }

                Invalidate();
                Program.AddUpdateActions(UpdateActions.DocumentModified | UpdateActions.AxisListPanel);
                UndoStack.RecordPropertyChanged(Owner, this, "SpindleDeceleration", oldValue, value);
            }
        }

        [TypeConverter(typeof(AngularAccelerationConverter)), 
         DefaultValue(6000.0),
         SRUnitDescription(typeof(AngularAccelerationConverter))]
        public override double Acceleration
        {
            get
            {
                return ((_Axis)RotationAxis).Acceleration;
            }
            // Gated by UseAccelerations, the flag for ordinary axis accelerations, not by
            // UseSpindleAccelerations.
            set
            {
                var oldValue = ((_Axis)RotationAxis).Acceleration;
                ((_Axis)RotationAxis).Acceleration = value;

                if (UseAccelerations)
                {
                    var mn = MN<MachineNodeRotationAxis>();
                    EResult er = mn.SetAccelerations(value, Deceleration);
                }

                Invalidate();
                Program.AddUpdateActions(UpdateActions.DocumentModified | UpdateActions.AxisListPanel);
                UndoStack.RecordPropertyChanged(Owner, this, "Acceleration", oldValue, value);
            }
        }

        [TypeConverter(typeof(AngularAccelerationConverter)), 
         DefaultValue(6000.0),
         SRUnitDescription(typeof(AngularAccelerationConverter))]
        public override double Deceleration
        {
            get
            {
                return ((_Axis)RotationAxis).Deceleration;
            }
            set
            {
                // Sends the stored acceleration with the new deceleration while UseAccelerations
                // is on.
                var oldValue = ((_Axis)RotationAxis).Deceleration;
                ((_Axis)RotationAxis).Deceleration = value;

                if (UseAccelerations)
                {
                    var mn = MN<MachineNodeRotationAxis>();
                    EResult er = mn.SetAccelerations(Acceleration, value);
                }

                Invalidate();
                Program.AddUpdateActions(UpdateActions.DocumentModified | UpdateActions.AxisListPanel);
                UndoStack.RecordPropertyChanged(Owner, this, "Deceleration", oldValue, value);
            }
        }

        #endregion

        #region RotationAxis Properties

        [TypeConverter(typeof(UnitVector3Converter<LengthConverter, MVector3>))]
        [SRUnitDescription(typeof(LengthConverter)),
        DefaultValue(typeof(MVector3), "0.0 0.0 0.0"),
        Category("CAT_Axis")]
        public MVector3 RotCenter
        {
            // The cast to the version-1 RotationAxis reaches RotCenter, which the code stores as
            // SVector3 and shows in the grid as MVector3.
            get { return (MVector3)((gdml.Nodes.V01_00.RotationAxis)RotationAxis).RotCenter; }
            set
            {
                // Converts MVector3 to SVector3 for storage. The machine call then receives the
                // value read back from the gdml node as SPoint3, so the centre is forwarded on
                // every change with no flag gate.
                MVector3 oldValue = (MVector3)((gdml.Nodes.V01_00.RotationAxis)RotationAxis).RotCenter;
                ((gdml.Nodes.V01_00.RotationAxis)RotationAxis).RotCenter = (SVector3)value;

                var mn = MN<MachineNodeRotationAxis>();
                EResult er = mn.SetRotationCenter((SPoint3)((gdml.Nodes.V01_00.RotationAxis)RotationAxis).RotCenter);

                Invalidate();
                Program.AddUpdateActions(UpdateActions.DocumentModified | UpdateActions.AxisListPanel);
                UndoStack.RecordPropertyChanged(Owner, this, "RotCenter", oldValue, value);
            }
        }

        [DefaultValue(false), 
         Category("CAT_SpindleAxis")]
        public bool UseSpindle
        {
            get { return ((gdml.Nodes.V01_00.RotationAxis)RotationAxis).UseSpindle; }
            set
            {
                // The flag is stored in the version-1 members and always sent to the machine node.
                bool oldValue = ((gdml.Nodes.V01_00.RotationAxis)RotationAxis).UseSpindle;
                ((gdml.Nodes.V01_00.RotationAxis)RotationAxis).UseSpindle = value;
                var mn = MN<MachineNodeRotationAxis>();
                mn.SetUseSpindle(value);
                // When the spindle is switched on, the stored MaxRPM and RatioRPM are pushed as
                // well, because their setters forward nothing while the spindle is off. Nothing is
                // sent when it is switched off.
                if (value)
                {
                    EResult er = mn.SetMaxRpm(((gdml.Nodes.V01_00.RotationAxis)RotationAxis).MaxRPM);
                    mn.SetRatioRpm(((gdml.Nodes.V01_00.RotationAxis)RotationAxis).RatioRPM);
                }
                Invalidate();

                // RefreshPropertyGrid is queued so the grid redraws after the spindle switch.
                Program.AddUpdateActions(UpdateActions.DocumentModified | UpdateActions.RefreshPropertyGrid | UpdateActions.AxisListPanel);
                UndoStack.RecordPropertyChanged(Owner, this, "UseSpindle", oldValue, value);
            }
        }

        [DefaultValue(5000), 
         Category("CAT_SpindleAxis")]
        public int MaxRPM
        {
            get { return ((gdml.Nodes.V01_00.RotationAxis)RotationAxis).MaxRPM; }
            // Forwarded only while UseSpindle is true; the value is read back from the gdml node
            // before it is sent.
            set
            {
                int oldValue = ((gdml.Nodes.V01_00.RotationAxis)RotationAxis).MaxRPM;
                ((gdml.Nodes.V01_00.RotationAxis)RotationAxis).MaxRPM = value;
                if (UseSpindle)
                {
                    var mn = MN<MachineNodeRotationAxis>();
                    EResult er = mn.SetMaxRpm(((gdml.Nodes.V01_00.RotationAxis)RotationAxis).MaxRPM);
                }
                Invalidate();
                Program.AddUpdateActions(UpdateActions.DocumentModified | UpdateActions.AxisListPanel);
                UndoStack.RecordPropertyChanged(Owner, this, "MaxRPM", oldValue, value);
            }
        }

        [DefaultValue(1.0), 
         Category("CAT_SpindleAxis")]
        public double RatioRPM
        {
            get { return ((gdml.Nodes.V01_00.RotationAxis)RotationAxis).RatioRPM; }
            // Same rule as MaxRPM: stored always, sent to the machine node only while the spindle
            // is in use.
            set
            {
                double oldValue = ((gdml.Nodes.V01_00.RotationAxis)RotationAxis).RatioRPM;
                ((gdml.Nodes.V01_00.RotationAxis)RotationAxis).RatioRPM = value;
                if (UseSpindle)
                {
                    var mn = MN<MachineNodeRotationAxis>();
                    mn.SetRatioRpm(((gdml.Nodes.V01_00.RotationAxis)RotationAxis).RatioRPM);
                }
                Invalidate();
                Program.AddUpdateActions(UpdateActions.DocumentModified | UpdateActions.AxisListPanel);
                UndoStack.RecordPropertyChanged(Owner, this, "RatioRPM", oldValue, value);
            }
        }

        #endregion

        /// <summary>
        /// Applies the full stored state to a machine node: common axis settings through the base
        /// first, then the rotation centre, the spindle flag and the spindle-acceleration flag.
        /// MaxRPM, RatioRPM and the spindle accelerations are sent only when their flags are on,
        /// matching what the setters forward. The 'as' cast gives null for any other machine node
        /// type.
        /// </summary>
        public override void SetMachineNodeProperties(MachineNodeBase thisNode)
        {
            base.SetMachineNodeProperties(thisNode);
            var mn = thisNode as MachineNodeRotationAxis;
            EResult er;
            er = mn.SetRotationCenter((SPoint3)RotCenter);
            // The spindle flag is set before the rpm values, in the same order as the UseSpindle
            // setter.
            er = mn.SetUseSpindle(UseSpindle);
            if (UseSpindle)
            {
                er = mn.SetMaxRpm(MaxRPM);
                er = mn.SetRatioRpm(RatioRPM);
            }
            mn.SetUseSpindleAccelerations(UseSpindleAccelerations);
            if (UseSpindleAccelerations)
                er = mn.SetSpindleAccelerations(SpindleAcceleration, SpindleDeceleration);
        }

        /// <summary>
        /// Starts from the base descriptor set and, when spindle accelerations are off, removes
        /// both spindle acceleration descriptors so the grid hides them; this is why toggling the
        /// flag queues RefreshPropertyGrid.
        /// </summary>
        protected override PropertyDescriptorCollection WrapProperties(PropertyDescriptorCollection pdc1)
        {
            PropertyDescriptorCollection pdc2 = base.WrapProperties(pdc1);

            if (!UseSpindleAccelerations)
            {
                pdc2.Remove(pdc2.Find("SpindleAcceleration", false));
                pdc2.Remove(pdc2.Find("SpindleDeceleration", false));
            }

            return pdc2;
        }

        /// <summary>
        /// Double dispatch: sends the visitor to its rotation-axis overload.
        /// </summary>
        internal override void Accept(TNVisitorBase visitor)
        {
            visitor.VisitRotationAxis(this);
        }

        /// <summary>
        /// Appends this node's serial-edit entries after the base ones, each with a resource
        /// category, a property name and a display name. Limits, accelerations, spindle rpm and
        /// spindle accelerations appear only when their Use flags are on, as in WrapProperties and
        /// the setters. Axis value and both feed rates are always listed.
        /// </summary>
        public override void GetSerialEditPropertyNames(List<_SEPD> list)
        {
            base.GetSerialEditPropertyNames(list);
            list.Add(new SEPD<TN_RotationAxis, double>(Resources.CAT_Axis, "AxisValue", Resources.DN_TN_RotationAxis_AxisValue));
            if (UseLimits)
            {
                // Upper is listed before lower within the limits category, and MaxFeedRate before
                // RapidFeedRate within the dynamics category.
                list.Add(new SEPD<TN_RotationAxis, double>(Resources.CAT_AxisLimits, "UpperLimit", Resources.DN_TN_RotationAxis_UpperLimit));
                list.Add(new SEPD<TN_RotationAxis, double>(Resources.CAT_AxisLimits, "LowerLimit", Resources.DN_TN_RotationAxis_LowerLimit));
            }
            if (UseAccelerations)
            {
                list.Add(new SEPD<TN_RotationAxis, double>(Resources.CAT_AxisAccelerations, "Acceleration", Resources.DN_TN_RotationAxis_Acceleration));
                list.Add(new SEPD<TN_RotationAxis, double>(Resources.CAT_AxisAccelerations, "Deceleration", Resources.DN_TN_RotationAxis_Deceleration));
            }
            list.Add(new SEPD<TN_RotationAxis, double>(Resources.CAT_AxisDynamics, "MaxFeedRate", Resources.DN_TN_RotationAxis_MaxFeedRate));
            list.Add(new SEPD<TN_RotationAxis, double>(Resources.CAT_AxisDynamics, "RapidFeedRate", Resources.DN_TN_RotationAxis_RapidFeedRate));
            if (UseSpindle)
            {
                list.Add(new SEPD<TN_RotationAxis, double>(Resources.CAT_SpindleAxis, "MaxRPM", Resources.DN_TN_RotationAxis_MaxRPM));
                list.Add(new SEPD<TN_RotationAxis, double>(Resources.CAT_SpindleAxis, "RatioRPM", Resources.DN_TN_RotationAxis_RatioRPM));
            }
            if (UseSpindleAccelerations)
            {
                list.Add(new SEPD<TN_RotationAxis, double>(Resources.CAT_AxisSpindleAccelerations, "SpindleAcceleration", Resources.DN_TN_RotationAxis_SpindleAcceleration));
                list.Add(new SEPD<TN_RotationAxis, double>(Resources.CAT_AxisSpindleAccelerations, "SpindleDeceleration", Resources.DN_TN_RotationAxis_SpindleDeceleration));
            }
        }
    }
}
