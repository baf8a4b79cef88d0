/*
 * Wraps a gdml RotationAxis node as a property-grid tree node, showing its angles, speeds and
 * accelerations through unit converters. Most setters follow one sequence. They capture the old
 * value, write the gdml node and forward the change to the MachineNodeRotationAxis returned by
 * MN<>. Then they invalidate, queue UI update actions and record old and new values on the undo
 * stack. SetMachineNodeProperties pushes all rotation-specific values to a machine node in one
 * pass. Spindle values reach the machine node and the grid only while UseSpindle is true.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using BrateTor.OpenGL;
using BrateTor.SimNCApiBasics;
using ALDATO;
using ALDATO.API;
using ALDATO.Design;
using System.ComponentModel;
using System.Linq;
using BrateTor.SimNCMachineApi;
using ALDATO.Localization;
using ALDATO.Properties;
using ALDATO.Visitors;
using gdml.Nodes;
using gdml.Nodes.V01_00;
namespace ALDATO.TreeNodes.V01_00
{
  internal class TN_RotationAxis : TN__Axis, IMachineNode
  {
    /// <summary>
    /// 建構式
    /// </summary>
    protected TN_RotationAxis(RotationAxis gdmlNode, TN parentTreeNode) 
      : base(gdmlNode, parentTreeNode)
    {
    }
    /// <summary>
    /// Casts GdmlNode with "as", so it is null when the node is not a RotationAxis; every property
    /// below dereferences it without a check.
    /// </summary>
    internal RotationAxis RotationAxis
    {
      get { return GdmlNode as RotationAxis; }
    }
    /// <summary>
    /// Reports the machine-side node type that this tree node maps to.
    /// </summary>
    public override Type MachineNodeType
    {
      get { return typeof(MachineNodeRotationAxis); }
    }

    #region Properties
    [SRUnitDescription(typeof(AngleConverter))]
    [TypeConverter(typeof(AngleConverter))]
    public override double AxisValue
    {
      get { return RotationAxis.AxisValue; }
      // Delegates to the base SetAxisValue. It adds no DocumentModified flag or undo record of its
      // own and only asks for a grid and axis-panel refresh.
      set 
      {
        SetAxisValue(value);
        Program.AddUpdateActions(UpdateActions.RefreshPropertyGrid | UpdateActions.AxisListPanel); 
      }
    }

    /// <summary>
    /// Raw access to the stored value with no update actions and no undo entry, unlike AxisValue.
    /// </summary>
    protected override double AxisValueIntern
    {
      get { return RotationAxis.AxisValue; }
      set { RotationAxis.AxisValue = value; }
    }

    [SRUnitDescription(typeof(AngleConverter))]
    [TypeConverter(typeof(DesignValueAngleConverter))]
    public override double? DesignValue
    {
      get { return RotationAxis.DesignValue; }
      // Nullable, so clearing the design value is allowed. Nothing is sent to the machine node;
      // the change is only stored, invalidated and recorded for undo.
      set
      {
        var v0 = RotationAxis.DesignValue;
        RotationAxis.DesignValue = value;
        Invalidate();
        Program.AddUpdateActions(UpdateActions.DocumentModified | UpdateActions.RefreshPropertyGrid | UpdateActions.AxisListPanel);
        UndoStack.RecordPropertyChanged(Owner, this, "DesignValue", v0, value);
      }
    }

    [SRUnitDescription(typeof(AngleConverter))]
    [TypeConverter(typeof(RO_AngleConverter))]
    public override double SavedValue
    {
      get { return RotationAxis.SavedValue; }
      // Unlike DesignValue, this does not request a property-grid refresh.
      set
      {
        var v0 = RotationAxis.SavedValue;
        RotationAxis.SavedValue = value;
        Invalidate();
        Program.AddUpdateActions(UpdateActions.DocumentModified | UpdateActions.AxisListPanel); 
        UndoStack.RecordPropertyChanged(Owner, this, "SavedValue", v0, value);
      }
    }

    [TypeConverter(typeof(CollectionCountTypeConverter<NoCollectionExclude, AngularPosition>))]
    [Editor(typeof(PositionSetEditor), typeof(System.Drawing.Design.UITypeEditor))]
    [Category("CAT_AxisPositionsSet")]
    public ObservableCollection<AngularPosition> PositionSet
    {
      // Builds a new collection from a copy of the stored doubles on every get and hooks
      // ocoll_CollectionChanged to it. Edits reach the node only through that handler, and two
      // reads never return the same instance.
      get 
      {
        List<double> l = new List<double>(RotationAxis.PositionSet);
        ObservableCollection<AngularPosition> o = new ObservableCollection<AngularPosition>(l.ConvertAll(this.PDConverter<AngularPosition>));
        o.CollectionChanged += ocoll_CollectionChanged;
        return o;
      }
    }

    [SRUnitDescription(typeof(AngleConverter))]
    [TypeConverter(typeof(AngleConverter))]
    [DefaultValue(-100.0)]
    public override double SequenceStart
    {
      get { return RotationAxis.SequenceStart; }
      // Regenerates the machine node's positions only when positions are used in sequence mode.
      // SequenceStart is read back after the assignment, so the new start is paired with the
      // current increment and count.
      set
      {
        var v0 = RotationAxis.SequenceStart;
        RotationAxis.SequenceStart = value;
        if (UsePositions && PositionType == AxisPositionType.seq)
        {
          EResult result = MN<MachineNodeRotationAxis>().SetPositionsAsSequence(
            SequenceStart, SequenceIncrement, SequenceCount);
        }
        Invalidate();
        Program.AddUpdateActions(UpdateActions.DocumentModified | UpdateActions.AxisListPanel); 
        UndoStack.RecordPropertyChanged(Owner, this, "SequenceStart", v0, value);
      }
    }

    [SRUnitDescription(typeof(AngleConverter))]
    [TypeConverter(typeof(AngleConverter))]
    [DefaultValue(100.0)]
    public override double SequenceIncrement
    {
      get { return RotationAxis.SequenceIncrement; }
      // Same regeneration as SequenceStart, here using the new increment.
      set
      {
        var v0 = RotationAxis.SequenceIncrement;
        RotationAxis.SequenceIncrement = value;
        if (UsePositions && PositionType == AxisPositionType.seq)
        {
          EResult result = MN<MachineNodeRotationAxis>().SetPositionsAsSequence(
            SequenceStart, SequenceIncrement, SequenceCount);
        }
        Invalidate();
        Program.AddUpdateActions(UpdateActions.DocumentModified | UpdateActions.AxisListPanel); 
        UndoStack.RecordPropertyChanged(Owner, this, "SequenceIncrement", v0, value);
      }
    }

    [SRUnitDescription(typeof(AngleConverter))]
    [TypeConverter(typeof(AngleConverter))]
    [DefaultValue(-100.0)]
    public override double LowerLimit
    {
      get { return RotationAxis.LowerLimit; }
      // Keeps lower <= upper by raising UpperLimit first through its own setter, which makes its
      // own undo record. With limits -100..100, setting 150 makes upper 150, then lower 150. If
      // UseLimits is set, AxisValue 20 is then clamped to Max(150, Min(20, 150)) = 150 through the
      // AxisValue property.
      set
      {
        var v0 = RotationAxis.LowerLimit;
        if (value > RotationAxis.UpperLimit)
          UpperLimit = value;
        RotationAxis.LowerLimit = value;
        if (UseLimits)
        {
          var result = MN<MachineNodeRotationAxis>().SetLimits(LowerLimit, UpperLimit);
          AxisValue = Math.Max(LowerLimit, Math.Min(AxisValue, UpperLimit));
        }
        Invalidate();
        Program.AddUpdateActions(UpdateActions.DocumentModified | UpdateActions.AxisListPanel); 
        UndoStack.RecordPropertyChanged(Owner, this, "LowerLimit", v0, value);
      }
    }

    [SRUnitDescription(typeof(AngleConverter))]
    [TypeConverter(typeof(AngleConverter))]
    [DefaultValue(100.0)]
    public override double UpperLimit
    {
      get { return RotationAxis.UpperLimit; }
      // Mirror of LowerLimit. With limits -100..100, setting -150 first lowers LowerLimit to -150,
      // then stores upper -150, and with UseLimits an axis value of 20 is clamped to -150.
      set
      {
        var v0 = RotationAxis.UpperLimit;
        if (value < RotationAxis.LowerLimit)
          LowerLimit = value;
        RotationAxis.UpperLimit = value;
        if (UseLimits)
        {
          var result = MN<MachineNodeRotationAxis>().SetLimits(LowerLimit, UpperLimit);
          AxisValue = Math.Max(LowerLimit, Math.Min(AxisValue, UpperLimit));
        }
        Invalidate();
        Program.AddUpdateActions(UpdateActions.DocumentModified | UpdateActions.AxisListPanel); 
        UndoStack.RecordPropertyChanged(Owner, this, "UpperLimit", v0, value);
      }
    }

    [SRUnitDescription(typeof(AngularSpeedConverter))]
    [TypeConverter(typeof(AngularSpeedConverter))]
    [DefaultValue(720.0)]
    public override double RapidFeedRate
    {
      get { return RotationAxis.RapidFeedRate; }
      // Always forwarded, with no enabling flag; the new rapid rate is sent paired with the
      // current MaxFeedRate.
      set
      {
        var v0 = RotationAxis.RapidFeedRate;
        RotationAxis.RapidFeedRate = value;
        var result = MN<MachineNodeRotationAxis>().SetFeedRates(value, MaxFeedRate);
        Invalidate();
        Program.AddUpdateActions(UpdateActions.DocumentModified | UpdateActions.AxisListPanel); 
        UndoStack.RecordPropertyChanged(Owner, this, "RapidFeedRate", v0, value);
      }
    }

    [SRUnitDescription(typeof(AngularSpeedConverter))]
    [TypeConverter(typeof(AngularSpeedConverter))]
    [DefaultValue(720.0)]
    public override double MaxFeedRate
    {
      get { return RotationAxis.MaxFeedRate; }
      // Sent paired with the current RapidFeedRate, so both rates are always set together.
      set
      {
        var v0 = RotationAxis.MaxFeedRate;
        RotationAxis.MaxFeedRate = value;
        var result = MN<MachineNodeRotationAxis>().SetFeedRates(RapidFeedRate, value);
        Invalidate();
        Program.AddUpdateActions(UpdateActions.DocumentModified | UpdateActions.AxisListPanel); 
        UndoStack.RecordPropertyChanged(Owner, this, "MaxFeedRate", v0, value);
      }
    }

    [SRUnitDescription(typeof(AngularAccelerationConverter))]
    [TypeConverter(typeof(AngularAccelerationConverter))]
    [DefaultValue(6000.0)]
    public override double Acceleration
    {
      get { return RotationAxis.Acceleration; }
      // Forwarded only when UseAccelerations is set, paired with the current Deceleration;
      // otherwise only the gdml node changes.
      set
      {
        var v0 = RotationAxis.Acceleration;
        RotationAxis.Acceleration = value;
        if (UseAccelerations)
          MN<MachineNodeRotationAxis>().SetAccelerations(value, Deceleration);
        Invalidate();
        Program.AddUpdateActions(UpdateActions.DocumentModified | UpdateActions.AxisListPanel); 
        UndoStack.RecordPropertyChanged(Owner, this, "Acceleration", v0, value);
      }
    }

    [SRUnitDescription(typeof(AngularAccelerationConverter))]
    [TypeConverter(typeof(AngularAccelerationConverter))]
    [DefaultValue(6000.0)]
    public override double Deceleration
    {
      get { return RotationAxis.Deceleration; }
      // Mirror of Acceleration, paired with the current Acceleration value.
      set
      {
        var v0 = RotationAxis.Deceleration;
        RotationAxis.Deceleration = value;
        if (UseAccelerations)
        {
          var result = MN<MachineNodeRotationAxis>().SetAccelerations(Acceleration, value);
        }
        Invalidate();
        Program.AddUpdateActions(UpdateActions.DocumentModified | UpdateActions.AxisListPanel); 
        UndoStack.RecordPropertyChanged(Owner, this, "Deceleration", v0, value);
      }
    }

    [Category("CAT_Axis"), SRUnitDescription(typeof(LengthConverter))]
    [TypeConverter(typeof(UnitVector3Converter<LengthConverter, MVector3>))]
    [DefaultValue(typeof(MVector3), "0.0 0.0 0.0")]
    public MVector3 RotCenter
    {
      get { return (MVector3)RotationAxis.RotCenter; }
      // Stored as SVector3 in the gdml node and exposed as MVector3. The machine node gets the
      // stored value read back and cast to SPoint3.
      set
      {
        var v0 = (MVector3)RotationAxis.RotCenter;
        RotationAxis.RotCenter = (SVector3)value;
        var result = MN<MachineNodeRotationAxis>().SetRotationCenter((SPoint3)RotationAxis.RotCenter);
        Invalidate();
        Program.AddUpdateActions(UpdateActions.DocumentModified | UpdateActions.AxisListPanel); 
        UndoStack.RecordPropertyChanged(Owner, this, "RotCenter", v0, value);
      }
    }


    [Category("CAT_SpindleAxis")]
    [DefaultValue(false)]
    public bool UseSpindle
    {
      get { return RotationAxis.UseSpindle; }
      // When the spindle is switched on, the stored MaxRPM and RatioRPM are pushed as well,
      // because their setters skip the machine node while it is off. RefreshPropertyGrid is needed
      // because WrapProperties shows or hides those two properties according to this flag.
      set
      {
        var v0 = RotationAxis.UseSpindle;
        RotationAxis.UseSpindle = value;
        MN<MachineNodeRotationAxis>().SetUseSpindle(value);
        if (value)
        {
          EResult result0 = MN<MachineNodeRotationAxis>().SetMaxRpm(RotationAxis.MaxRPM);
          EResult result1 = MN<MachineNodeRotationAxis>().SetRatioRpm(RotationAxis.RatioRPM);
        }
        Invalidate();
        Program.AddUpdateActions(UpdateActions.DocumentModified | UpdateActions.RefreshPropertyGrid | UpdateActions.AxisListPanel); 
        UndoStack.RecordPropertyChanged(Owner, this, "UseSpindle", v0, value);
      }
    }

    [Category("CAT_SpindleAxis")]
    [DefaultValue(5000)]
    public int MaxRPM
    {
      get { return RotationAxis.MaxRPM; }
      // Always stored, but forwarded only while UseSpindle is true; otherwise it is sent when the
      // spindle is switched on.
      set
      {
        var v0 = RotationAxis.MaxRPM;
        RotationAxis.MaxRPM = value;
        if (UseSpindle)
        {
          EResult result = MN<MachineNodeRotationAxis>().SetMaxRpm(RotationAxis.MaxRPM);
        }
        Invalidate();
        Program.AddUpdateActions(UpdateActions.DocumentModified | UpdateActions.AxisListPanel); 
        UndoStack.RecordPropertyChanged(Owner, this, "MaxRPM", v0, value);
      }
    }

    [Category("CAT_SpindleAxis")]
    [DefaultValue(1.0)]
    public double RatioRPM
    {
      get { return RotationAxis.RatioRPM; }
      // Same rule as MaxRPM: stored now, forwarded only while the spindle is in use.
      set
      {
        var v0 = RotationAxis.RatioRPM;
        RotationAxis.RatioRPM = value;
        if (UseSpindle)
        {
          EResult result = MN<MachineNodeRotationAxis>().SetRatioRpm(RotationAxis.RatioRPM);
        }
        Invalidate();
        Program.AddUpdateActions(UpdateActions.DocumentModified | UpdateActions.AxisListPanel); 
        UndoStack.RecordPropertyChanged(Owner, this, "RatioRPM", v0, value);
      }
    }
    #endregion

    /// <summary>
    /// Expects a MachineNodeRotationAxis, because the "as" cast yields null otherwise. The base
    /// properties are set first. The rotation center and spindle flag are always set, and the RPM
    /// values only when UseSpindle is true.
    /// </summary>
    public override void SetMachineNodeProperties(MachineNodeBase thisNode)
    {
      base.SetMachineNodeProperties(thisNode);
      var rotationAxis = thisNode as MachineNodeRotationAxis;
      EResult result;
      result = rotationAxis.SetRotationCenter((SPoint3)RotCenter);
      rotationAxis.SetUseSpindle(UseSpindle);
      if (UseSpindle)
      {
        rotationAxis.SetMaxRpm(MaxRPM);
        result = rotationAxis.SetRatioRpm(RatioRPM);
      }
    }
	
    /// <summary>
    /// Filters the base descriptors by removing MaxRPM and RatioRPM while the spindle is off, so
    /// the grid hides them.
    /// </summary>
    protected override PropertyDescriptorCollection WrapProperties(PropertyDescriptorCollection pdc1)
    {
      var pdc2 = base.WrapProperties(pdc1);
      if (! UseSpindle)
      {
        pdc2.Remove(pdc2.Find("MaxRPM", false));
        pdc2.Remove(pdc2.Find("RatioRPM", false));
      }
      return pdc2;
    }

    /// <summary>
    /// Double dispatch that routes visitors to their rotation-axis handler.
    /// </summary>
    internal override void Accept(TNVisitorBase visitor)
    {
      visitor.VisitRotationAxis(this);
    }

    /// <summary>
    /// Appends after the base entries. AxisValue, MaxFeedRate and RapidFeedRate are always listed,
    /// and the limit, acceleration and spindle pairs only when their flags are on. The order is
    /// axis value, upper, lower, acceleration, deceleration, max feed, rapid, max RPM, ratio.
    /// </summary>
    public override void GetSerialEditPropertyNames(List<_SEPD> list)
    {
      base.GetSerialEditPropertyNames(list);
      list.Add(new SEPD<TN_RotationAxis, double>
        (Resources.CAT_Axis, "AxisValue", Resources.DN_TN_RotationAxis_AxisValue));
      if (UseLimits)
      {
        list.Add(new SEPD<TN_RotationAxis, double>
          (Resources.CAT_AxisLimits, "UpperLimit", Resources.DN_TN_RotationAxis_UpperLimit));
        list.Add(new SEPD<TN_RotationAxis, double>
          (Resources.CAT_AxisLimits, "LowerLimit", Resources.DN_TN_RotationAxis_LowerLimit));
      }
      if (UseAccelerations)
      {
        list.Add(new SEPD<TN_RotationAxis, double>
          (Resources.CAT_AxisAccelerations, "Acceleration", Resources.DN_TN_RotationAxis_Acceleration));
        list.Add(new SEPD<TN_RotationAxis, double>
          (Resources.CAT_AxisAccelerations, "Deceleration", Resources.DN_TN_RotationAxis_Deceleration));
      }
      list.Add(new SEPD<TN_RotationAxis, double>
        (Resources.CAT_AxisDynamics, "MaxFeedRate", Resources.DN_TN_RotationAxis_MaxFeedRate));
      list.Add(new SEPD<TN_RotationAxis, double>
        (Resources.CAT_AxisDynamics, "RapidFeedRate", Resources.DN_TN_RotationAxis_RapidFeedRate));
      if (UseSpindle)
      {
        list.Add(new SEPD<TN_RotationAxis, double>
          (Resources.CAT_SpindleAxis, "MaxRPM", Resources.DN_TN_RotationAxis_MaxRPM));
        list.Add(new SEPD<TN_RotationAxis, double>
          (Resources.CAT_SpindleAxis, "RatioRPM", Resources.DN_TN_RotationAxis_RatioRPM));
      }
    }
  }
}
