/*
 * Wraps a GDML linear-axis record as an editable tree node and passes edits on to the simulation
 * machine node returned by MN<MachineNodeLinearAxis>(). Most setters follow the same sequence:
 * capture the old value, write the new one into the record, push limits, feed rates, accelerations
 * or sequence positions to the machine node where the matching Use* flag allows, call Invalidate,
 * queue UI refreshes through Program.AddUpdateActions, and record an undo entry with the old and
 * new values. AxisValue works differently: it passes storage to the base SetAxisValue and only
 * requests refreshes. GetSerialEditPropertyNames chooses which of these properties are offered for
 * serial editing, depending on the same Use* flags.
 */
using System;
using System.Linq;
using System.ComponentModel;
using gdml;
using ALDATO.Visitors;
using BrateTor.SimNCMachineApi;
using System.Drawing.Design;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using ALDATO.API;
using ALDATO.Localization;
using A;

namespace ALDATO.TreeNodes.V01_00
{
    // Linear move along an axis.
    internal class TN_LinearAxis : TN__Axis, IMachineNode
    {
        // creation is done via TN_LinearAxis.Create

        protected TN_LinearAxis(gdml.Nodes.V01_00.LinearAxis gdmlNode, TN parentTreeNode)
            : base(gdmlNode, parentTreeNode)
        {
        }

        #region public properties
        /// <summary>
        /// Typed view of GdmlNode made with "as". If the node holds another record type, this is
        /// null and every accessor below throws a NullReferenceException.
        /// </summary>
        internal gdml.Nodes.V01_00.LinearAxis LinearAxis { get { return this.GdmlNode as gdml.Nodes.V01_00.LinearAxis; } }
        #endregion public properties

        #region IMachineNode

        //----------------------------------------------------------------------
        public override Type MachineNodeType { get { return typeof( MachineNodeLinearAxis ); } }
        //----------------------------------------------------------------------

        #endregion IMachineNode

        #region AxisProperties

        /// <summary>
        /// Gets or sets the axis value.
        /// </summary>
        /// <value>
        /// The axis value.
        /// </value>
        [SRUnitDescription( typeof( ALDATO.Design.LengthConverter ) )]
        [TypeConverter( typeof( ALDATO.Design.LengthConverter ) )]
        public override double AxisValue
        {
            get
            {
                return this.LinearAxis.AxisValue;
            }
            set
            {
                // Storage is passed to the base class's SetAxisValue. Unlike the other setters in
                // this class, this one records no undo entry and does not queue DocumentModified.
                // The limit setters below also clamp through this property, so a clamp queues
                // these refreshes again.
                this.SetAxisValue( value );
                // update attached machine parts
                Program.AddUpdateActions( UpdateActions.RefreshPropertyGrid | UpdateActions.AxisListPanel );
            }
        }

        /// <summary>
        /// Gets or sets the axis value.
        /// </summary>
        /// <value>
        /// The axis value.
        /// </value>
        protected override double AxisValueIntern
        {
            get
            {
                return this.LinearAxis.AxisValue;
            }
            set
            {
                // Writes straight to the record, with no invalidation, refresh or undo entry.
                this.LinearAxis.AxisValue = value;
            }
        }

        /// <summary>
        /// Gets or sets the program design value.
        /// </summary>
        /// <value>
        /// The program design value to be applied when running a program. Can be null, which means that the value should remain unchanged.
        /// </value>
        [TypeConverter( typeof( ALDATO.Design.DesignValueLengthConverter ) )]
        [SRUnitDescription( typeof( ALDATO.Design.LengthConverter ) )]
        public override Nullable<double> DesignValue
        {
            get
            {
                return this.LinearAxis.DesignValue;
            }
            set
            {
                // The previous value is read before the assignment so the undo entry can restore
                // it. For example, clearing a design value of 5.0 records the pair (5.0, null).
                var old = this.LinearAxis.DesignValue;
                this.LinearAxis.DesignValue = value;
                this.Invalidate();
                // update attached machine parts
                Program.AddUpdateActions( UpdateActions.DocumentModified | UpdateActions.RefreshPropertyGrid | UpdateActions.AxisListPanel );
                // The resource string labels the undo entry. The same resource id names this
                // property in the serial-edit list, so both places show one caption.
                UndoStack.RecordPropertyChanged( this.Owner, this, lib.GetStringRes( 31351 ), old, value );
            }
        }

        /// <summary>
        /// Gets or sets the program saved value.
        /// </summary>
        /// <value>
        /// The program saved value to resume when running a program.
        /// </value>
        [TypeConverter( typeof( ALDATO.Design.RO_LengthConverter ) )]
        [SRUnitDescription( typeof( ALDATO.Design.LengthConverter ) )]
        public override double SavedValue
        {
            get
            {
                return this.LinearAxis.SavedValue;
            }

            set
            {
                var old = this.LinearAxis.SavedValue;
                this.LinearAxis.SavedValue = value;
                this.Invalidate();
                // update attached machine parts
                Program.AddUpdateActions( UpdateActions.DocumentModified | UpdateActions.AxisListPanel );
                UndoStack.RecordPropertyChanged( this.Owner, this, lib.GetStringRes( 31374 ), old, value );
            }
        }

        #endregion AxisProperties

        #region AxisPositionSetProperties

        /// <summary>
        /// The category is a resource key, PositionSetEditor opens the dialog editor, and the
        /// converter shows the collection count in the grid.
        /// </summary>
        [Category( @"CAT_AxisPositionsSet" ), Editor( typeof( ALDATO.Design.PositionSetEditor ), typeof( UITypeEditor ) )]
        [TypeConverter( typeof( ALDATO.Design.CollectionCountTypeConverter<ALDATO.Design.NoCollectionExclude, LinearPosition> ) )]
        public ObservableCollection<LinearPosition> PositionSet
        {
            get
            {
                // Every get builds a new collection from a copy of the record's positions,
                // converted element by element with PDConverter. Edits to the returned collection
                // reach the model only through ocoll_CollectionChanged, which is attached to that
                // instance alone. Hold on to one returned collection while editing it, because a
                // second get yields a separate copy.
                var list = new List<double>( this.LinearAxis.PositionSet );
                var ocoll = new ObservableCollection<LinearPosition>( list.ConvertAll<LinearPosition>( PDConverter<LinearPosition> ) );
                ocoll.CollectionChanged += new System.Collections.Specialized.NotifyCollectionChangedEventHandler( ocoll_CollectionChanged );
                return ocoll;
            }
        }

        /// <summary>
        /// DefaultValue only tells the property grid which value counts as the default for display
        /// and Reset. It does not initialise the record.
        /// </summary>
        [DefaultValue( -100d )]
        [TypeConverter( typeof( ALDATO.Design.LengthConverter ) )]
        [SRUnitDescription( typeof( ALDATO.Design.LengthConverter ) )]
        public override double SequenceStart
        {
            get
            {
                return this.LinearAxis.SequenceStart;
            }
            set
            {
                var old = this.LinearAxis.SequenceStart;
                // The record is written before the sequence is rebuilt, so the SequenceStart
                // getter passed below already returns the new value.
                this.LinearAxis.SequenceStart = value;
                if( this.UsePositions )
                {
                    // Positions on the machine node are rebuilt from start, increment and count
                    // only when positions are enabled and generated as a sequence. An explicit
                    // position set is left alone.
                    if( this.PositionType == gdml.Nodes.AxisPositionType.Sequence )
                    {
                        var result = this.MN<MachineNodeLinearAxis>().SetPositionsAsSequence(
                            this.SequenceStart,
                            this.SequenceIncrement,
                            this.SequenceCount );
                        // update attached machine parts
                        Program.AddUpdateActions( UpdateActions.AxisListPanel );
                    }
                }
                this.Invalidate();
                // update attached machine parts
                Program.AddUpdateActions( UpdateActions.DocumentModified | UpdateActions.AxisListPanel );
                UndoStack.RecordPropertyChanged( this.Owner, this, lib.GetStringRes( 30011 ), old, value );
            }
        }

        [DefaultValue( 100d )]
        [TypeConverter( typeof( ALDATO.Design.LengthConverter ) )]
        [SRUnitDescription( typeof( ALDATO.Design.LengthConverter ) )]
        public override double SequenceIncrement
        {
            get
            {
                return this.LinearAxis.SequenceIncrement;
            }
            set
            {
                var old = this.LinearAxis.SequenceIncrement;
                // Same order as SequenceStart: store first, so the rebuilt sequence uses the new
                // increment.
                this.LinearAxis.SequenceIncrement = value;
                if( this.UsePositions )
                {
                    if( this.PositionType == gdml.Nodes.AxisPositionType.Sequence )
                    {
                        var result = this.MN<MachineNodeLinearAxis>().SetPositionsAsSequence(
                            this.SequenceStart,
                            this.SequenceIncrement,
                            this.SequenceCount );
                        // update attached machine parts
                        Program.AddUpdateActions( UpdateActions.AxisListPanel );
                    }
                }
                this.Invalidate();
                // update attached machine parts
                Program.AddUpdateActions( UpdateActions.DocumentModified | UpdateActions.AxisListPanel );
                UndoStack.RecordPropertyChanged( this.Owner, this, lib.GetStringRes( 30038 ), old, value );
            }
        }

        #endregion AxisPositionSetProperties

        #region AxisLimitsProperties

        [DefaultValue( -100d )]
        [TypeConverter( typeof( ALDATO.Design.LengthConverter ) )]
        [SRUnitDescription( typeof( ALDATO.Design.LengthConverter ) )]
        public override double LowerLimit
        {
            get
            {
                return this.LinearAxis.LowerLimit;
            }
            set
            {
                var old = this.LinearAxis.LowerLimit;
                // Keeps LowerLimit ≤ UpperLimit by raising the upper limit first through its own
                // setter. With limits [-100, 100], setting the lower limit to 150 first sets the
                // upper limit to 150, which records its own undo entry. The lower limit then
                // becomes 150, so one edit leaves two undo entries.
                if( value > this.LinearAxis.UpperLimit )
                {
                    this.UpperLimit = value;
                }
                this.LinearAxis.LowerLimit = value;
                // Only when limits are enabled are the new limits pushed and the axis value
                // clamped. Otherwise the stored value may lie outside [LowerLimit, UpperLimit].
                if( this.UseLimits )
                {
                    var result = this.MN<MachineNodeLinearAxis>().SetLimits( this.LowerLimit, this.UpperLimit );
                    // Clamps the value as Max(lower, Min(value, upper)). With the limits now [150,
                    // 150] and the axis at 0: Min(0, 150) = 0, then Max(150, 0) = 150. The clamp
                    // goes through the AxisValue setter, so its refresh actions are queued as
                    // well.
                    this.AxisValue = Math.Max( this.LowerLimit, Math.Min( this.AxisValue, this.UpperLimit ) );
                }
                this.Invalidate();
                // update attached machine parts
                Program.AddUpdateActions( UpdateActions.DocumentModified | UpdateActions.AxisListPanel );
                UndoStack.RecordPropertyChanged( this.Owner, this, lib.GetStringRes( 29618 ), old, value );
            }
        }

        [DefaultValue( 100d )]
        [TypeConverter( typeof( ALDATO.Design.LengthConverter ) )]
        [SRUnitDescription( typeof( ALDATO.Design.LengthConverter ) )]
        public override double UpperLimit
        {
            get
            {
                return this.LinearAxis.UpperLimit;
            }

            set
            {
                var old = this.LinearAxis.UpperLimit;
                // Mirror of the LowerLimit rule. With limits [-100, 100], setting the upper limit
                // to -150 first lowers the lower limit to -150 through its setter. No recursion
                // follows, because -150 < -150 is false at that point.
                if( value < this.LinearAxis.LowerLimit )
                {
                    this.LowerLimit = value;
                }
                this.LinearAxis.UpperLimit = value;
                if( this.UseLimits )
                {
                    // The pair is read back through the getters, so it already contains the value
                    // stored just above.
                    var result = this.MN<MachineNodeLinearAxis>().SetLimits( this.LowerLimit, this.UpperLimit );
                    this.AxisValue = Math.Max( this.LowerLimit, Math.Min( this.AxisValue, this.UpperLimit ) );
                }
                this.Invalidate();
                // update attached machine parts
                Program.AddUpdateActions( UpdateActions.DocumentModified | UpdateActions.AxisListPanel );
                UndoStack.RecordPropertyChanged( this.Owner, this, lib.GetStringRes( 29639 ), old, value );
            }
        }

        #endregion AxisLimitsProperties

        #region AxisDynamicsProperties

        [DefaultValue( 200d )]
        [TypeConverter( typeof( ALDATO.Design.LinearSpeedConverter ) )]
        [SRUnitDescription( typeof( ALDATO.Design.LinearSpeedConverter ) )]
        public override double RapidFeedRate
        {
            get
            {
                return this.LinearAxis.RapidFeedRate;
            }

            set
            {
                var old = this.LinearAxis.RapidFeedRate;
                // Feed rates are pushed to the machine node on every change, with no Use* flag
                // guarding them. The new rapid rate is paired with the current maximum feed rate.
                // The inner braces only limit the scope of result.
                this.LinearAxis.RapidFeedRate = value;
                {
                    var result = this.MN<MachineNodeLinearAxis>().SetFeedRates(
                        value,
                        this.MaxFeedRate );
                }
                this.Invalidate();
                // update attached machine parts
                Program.AddUpdateActions( UpdateActions.DocumentModified | UpdateActions.AxisListPanel );
                UndoStack.RecordPropertyChanged( this.Owner, this, lib.GetStringRes( 31395 ), old, value );
            }
        }

        [DefaultValue( 200d )]
        [TypeConverter( typeof( ALDATO.Design.LinearSpeedConverter ) )]
        [SRUnitDescription( typeof( ALDATO.Design.LinearSpeedConverter ) )]
        public override double MaxFeedRate
        {
            get
            {
                return this.LinearAxis.MaxFeedRate;
            }

            set
            {
                var old = this.LinearAxis.MaxFeedRate;
                this.LinearAxis.MaxFeedRate = value;
                // Pairs the current rapid rate with the new maximum. The value parameter is passed
                // instead of rereading the record.
                var result = this.MN<MachineNodeLinearAxis>().SetFeedRates(
                    this.RapidFeedRate,
                    value );
                this.Invalidate();
                // update attached machine parts
                Program.AddUpdateActions( UpdateActions.DocumentModified | UpdateActions.AxisListPanel );
                UndoStack.RecordPropertyChanged( this.Owner, this, lib.GetStringRes( 31422 ), old, value );
            }
        }

        [DefaultValue( 4905d )]
        [TypeConverter( typeof( ALDATO.Design.LinearAccelerationConverter ) )]
        [SRUnitDescription( typeof( ALDATO.Design.LinearAccelerationConverter ) )]
        public override double Acceleration
        {
            get
            {
                return this.LinearAxis.Acceleration;
            }

            set
            {
                var old = this.LinearAxis.Acceleration;
                this.LinearAxis.Acceleration = value;
                // The record always stores the new value, but the machine node receives the
                // acceleration and deceleration pair only when accelerations are enabled.
                if( this.UseAccelerations )
                {
                    var result = this.MN<MachineNodeLinearAxis>().SetAccelerations(
                        value,
                        this.Deceleration );
                }
                this.Invalidate();
                // update attached machine parts
                Program.AddUpdateActions( UpdateActions.DocumentModified | UpdateActions.AxisListPanel );
                UndoStack.RecordPropertyChanged( this.Owner, this, lib.GetStringRes( 30073 ), old, value );
            }
        }

        [DefaultValue( 4905d )]
        [TypeConverter( typeof( ALDATO.Design.LinearAccelerationConverter ) )]
        [SRUnitDescription( typeof( ALDATO.Design.LinearAccelerationConverter ) )]
        public override double Deceleration
        {
            get
            {
                return this.LinearAxis.Deceleration;
            }

            set
            {
                var old = this.LinearAxis.Deceleration;
                this.LinearAxis.Deceleration = value;
                // Mirrors Acceleration: the stored acceleration is paired with the new
                // deceleration.
                if( this.UseAccelerations )
                {
                    var result = this.MN<MachineNodeLinearAxis>().SetAccelerations(
                        this.Acceleration,
                        value );
                }
                this.Invalidate();
                // update attached machine parts
                Program.AddUpdateActions( UpdateActions.DocumentModified | UpdateActions.AxisListPanel );
                UndoStack.RecordPropertyChanged( this.Owner, this, lib.GetStringRes( 30098 ), old, value );
            }
        }

        #endregion AxisDynamicsProperties

        // visitor callback overload
        internal override void Accept( TNVisitorBase visitor )
        {
            // Double dispatch: the visitor receives the node typed as TN_LinearAxis.
            visitor.VisitLinearAxis( this );
        }

        public override void GetSerialEditPropertyNames( List<ALDATO.Design._SEPD> list )
        {
            // Base entries come first, then this class appends its own. AxisValue is always
            // listed; the limit and acceleration entries depend on the current flags.
            base.GetSerialEditPropertyNames( list );
            list.Add(
                new ALDATO.Design.SEPD<TN_LinearAxis, double>(
                    ALDATO.Properties.Resources.CAT_Axis,
                    lib.GetStringRes( 31621 ),  //! AxisValue
                    ALDATO.Properties.Resources.DN_TN_LinearAxis_AxisValue ) );

            // The limit entries appear only while limits are enabled, upper before lower. Each
            // uses the same resource id as the matching setter's undo label.
            if( this.UseLimits )
            {
                list.Add(
                    new ALDATO.Design.SEPD<TN_LinearAxis, double>(
                        ALDATO.Properties.Resources.CAT_AxisLimits,
                        lib.GetStringRes( 29639 ),  //! UpperLimit
                        ALDATO.Properties.Resources.DN_TN_LinearAxis_UpperLimit ) );
                list.Add(
                    new ALDATO.Design.SEPD<TN_LinearAxis, double>(
                        ALDATO.Properties.Resources.CAT_AxisLimits,
                        lib.GetStringRes( 29618 ),  //! LowerLimit
                        ALDATO.Properties.Resources.DN_TN_LinearAxis_LowerLimit ) );
            }
            // The acceleration entries are offered only when UseAccelerations is set. This matches
            // the acceleration setters, which push values to the machine node only under that
            // flag.
            if( this.UseAccelerations )
            {
                list.Add(
                    new ALDATO.Design.SEPD<TN_LinearAxis, double>(
                        ALDATO.Properties.Resources.CAT_AxisAccelerations,
                        lib.GetStringRes( 30073 ),  //! Acceleration
                        ALDATO.Properties.Resources.DN_TN_LinearAxis_Acceleration ) );
                list.Add(
                    new ALDATO.Design.SEPD<TN_LinearAxis, double>(
                        ALDATO.Properties.Resources.CAT_AxisAccelerations,
                        lib.GetStringRes( 30098 ),  //! Deceleration
                        ALDATO.Properties.Resources.DN_TN_LinearAxis_Deceleration ) );
            }
            // The feed-rate entries are always appended last, maximum before rapid. This matches
            // the feed-rate setters, which push values without checking any flag.
            list.Add(
                 new ALDATO.Design.SEPD<TN_LinearAxis, double>(
                     ALDATO.Properties.Resources.CAT_AxisDynamics,
                     lib.GetStringRes( 31422 ),  //! MaxFeedRate
                     ALDATO.Properties.Resources.DN_TN_LinearAxis_MaxFeedRate ) );
            list.Add(
                 new ALDATO.Design.SEPD<TN_LinearAxis, double>(
                     ALDATO.Properties.Resources.CAT_AxisDynamics,
                     lib.GetStringRes( 31395 ),  //! RapidFeedRate
                     ALDATO.Properties.Resources.DN_TN_LinearAxis_RapidFeedRate ) );
        }
    }
}
