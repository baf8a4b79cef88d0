/*
 * Wraps a FixtureAdapter document node as a tree node that holds Fixture children, carries a list
 * of mountings and a placement transformation, and mirrors that transformation onto the
 * simulation's adapter machine node. Children are rebuilt on each read from the adapter's Fixtures
 * list. Inserting, adding and removing children edit that list and record undo entries before
 * handing on to the base class. The four transformation properties read from a clone of the stored
 * Transformation and write a modified clone back, then update the machine node, request a redraw
 * and record an undo entry. SetMachineNodeProperties applies the stored translation and rotation
 * to a supplied machine node.
 */
using BrateTor.SimNCApiBasics;
using BrateTor.SimNCMachineApi;
using gdml.Nodes;
using gdml.Nodes.V01_00;
using Infragistics.Win.UltraWinToolbars;
using ALDATO.API;
using ALDATO.Design;
using ALDATO.Localization;
using ALDATO.Visitors;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;


namespace ALDATO.TreeNodes.V01_00
{
  [AutoNodeName("FixtureAdapter_{0}")]
	class TN_FixtureAdapter : TN__Node, IMachineNode, ITransformable, IAdapter
	{
    protected TN_FixtureAdapter(FixtureAdapter gdmlNode, TN parentTreeNode)
      : base(gdmlNode, parentTreeNode) { }

    internal FixtureAdapter FixtureAdapter
    {
      get { return GdmlNode as FixtureAdapter; }
    }

    #region permitted children
    /// <summary>
    /// return children of this node
    /// </summary>
    public override IList<TN> Children
    {
      // Builds a new list on each access by wrapping every entry of Fixtures through TN.Create, in
      // list order. Mountings are not listed as children.
      get
      {
        IList<TN> childrenAsTreeNodes = new List<TN>();
        foreach (_Fixture fixture in this.FixtureAdapter.Fixtures)
          childrenAsTreeNodes.Add(TN.Create(fixture as __Node, this, this.View));
        return childrenAsTreeNodes;
      }
    }

    /// <summary>
    /// Accepts _Fixture or any subtype with no count limit (Int32.MaxValue) and refuses every other
    /// type with maxCount 0. asReplacement is always false.
    /// </summary>
    public override Boolean IsInsertable(Type type, out Int32 maxCount, out Boolean asReplacement)
    {
      asReplacement = false;

      if (typeof(_Fixture).IsAssignableFrom(type))
      {
        maxCount = Int32.MaxValue;
        return true;
      }
      else
      {
        maxCount = 0;
        return false;
      }
    }
    #endregion

    #region Mounting
    /// <summary>
    /// The adapter's own collection is returned as is, and this class records no undo entries for
    /// changes made to it.
    /// </summary>
    [Category("Mounting")]
    [Editor(typeof(CollectionEditorEx<NoCollectionExclude, Mounting>), typeof(UITypeEditor)),
    TypeConverter(typeof(CollectionCountTypeConverter<NoCollectionExclude, Mounting>))
    ]
    public System.Collections.ObjectModel.ObservableCollection<Mounting> Mountings
    {
      get { return this.FixtureAdapter.Mountings; }
    }
    #endregion

    /// <summary>
    /// Offers only the concrete Fixture type in the Insert popup, although IsInsertable and
    /// InsertItem accept any _Fixture subtype.
    /// </summary>
    protected override void CollectInsertableItems(PopupMenuTool popInsertItems, UltraToolbarsManager tbm)
    {
      Int32 index = popInsertItems.Tools.Add(GetItemForType(typeof(Fixture), tbm));
    }

    /* FillContextMenu, InsertItem, AddChild, RemoveChild, IndexOf, ChildCount */
    internal override void FillContextMenu(PopupMenuTool contextMenu, UltraToolbarsManager tbm)
    {
      base.FillContextMenu(contextMenu, tbm);

      // The preview button's tool instance is tagged with this node and is enabled only when
      // MayEdit is true.
      ButtonTool cmiGrind = Program.GetButton<ButtonTool>(Properties.Resources.IT_PreviewMounting, tbm);
      Int32 index = contextMenu.Tools.Add(cmiGrind);
      ToolBase toolBase = contextMenu.Tools[index];
      toolBase.InstanceProps.Tag = this;
      toolBase.SharedProps.Enabled = this.MayEdit;
    }

    internal override TN InsertItem(Type type)
    {
      if (typeof(_Fixture).IsAssignableFrom(type))
      { // new fixture node to be inserted 
        // Creates the child through its parameterless constructor and appends it after the last
        // fixture. Any non-_Fixture type yields null.
        __Node child = Activator.CreateInstance(type) as __Node;
        return AddChild(this.FixtureAdapter.Fixtures.Count, type, child);
      }
      return null;
    }

    internal override TN AddChild(__Node child)
    { return AddChild(this.FixtureAdapter.Fixtures.Count, child.GetType(), child); }

    internal override TN AddChild(Int32 index, Type type, __Node child)
    {
      // An index of -1 skips the list update but still reaches the base class, as do non-_Fixture
      // types.
      if (index != -1 && typeof(_Fixture).IsAssignableFrom(type))
      {
        // The index is clamped to the list length; for example, 7 with 3 fixtures becomes 3. The
        // child is still appended with Add, and the undo entry stores the old Count as its
        // position, so the clamped index only reaches base.AddChild.
        index = Math.Min(index, FixtureAdapter.Fixtures.Count);
        UndoStack.RecordNodeAdded(this.Owner, this.FixtureAdapter.Fixtures.Count, typeof(_Fixture), this.FixtureAdapter, child);
        this.FixtureAdapter.Fixtures.Add(child as _Fixture);
      }
      return base.AddChild(index, type, child);
    }

    internal override TN RemoveChild(__Node child)
    {
      if (child is _Fixture)
      {
        // The position is looked up before removal because the undo entry stores it. A fixture not
        // in the list records nothing, but base.RemoveChild is still called.
        Int32 index = this.FixtureAdapter.Fixtures.IndexOf(child as _Fixture);
        if (index != -1)
        {
          UndoStack.RecordNodeRemoved(this.Owner, index, typeof(_Fixture), this.FixtureAdapter, child);
          this.FixtureAdapter.Fixtures.RemoveAt(index);
        }
      }
      return base.RemoveChild(child);
    }

    internal override Int32 IndexOf(__Node child)
    {
      Int32 result = 0;
      if (child is _Fixture)
      {
        Int32 index = this.FixtureAdapter.Fixtures.IndexOf(child as _Fixture);
        // A _Fixture not yet in the list maps to Fixtures.Count, its append position; for example,
        // 3 when three are present. Any other node gives -1.
        result += index == -1 ? this.FixtureAdapter.Fixtures.Count : index;
        return result;
      }
      else
        return -1;
    }

    #region ITransformable Member
    public override Type MachineNodeType
    {
      get { return typeof(MachineNodeFixtureAdapter); }
    }

    [Category("CAT_Transformation")]
    [SRUnitDescription(typeof(LengthConverter))]
    [TypeConverter(typeof(UnitVector3Converter<LengthConverter, MVector3>))]
    [DefaultValue(typeof(MVector3), "0.0 0.0 0.0")]
    public MVector3 Translation
    {
      // Reads through a clone of the stored Transformation, so the getter never alters it.
      get { return (MVector3)__Node.AlwaysClone(this.FixtureAdapter.Transformation).GetTranslation(); }
      set {
        MVector3 oldValue = Translation;

        // The change is made on a clone, and null is stored instead of the clone when
        // SetTranslation returns true. The machine node then receives the value read back through
        // the getter, not the raw input.
        Transformation newT = __Node.AlwaysClone(this.FixtureAdapter.Transformation);
        FixtureAdapter.Transformation = newT.SetTranslation((SVector3)value) ? null : newT;
        EResult r = MN<MachineNodeFixtureAdapter>().SetTranslation((SVector3)Translation);

        Program.AddUpdateActions(UpdateActions.Redraw);

        UndoStack.RecordPropertyChanged(Owner, this, nameof(Translation), oldValue, value);
      }
    }

    [Category("CAT_Transformation")]
    [TypeConverter(typeof(MUnitVector3Converter))]
    [DefaultValue(typeof(MVector3), "1.0 0.0 0.0")]
    public MVector3 RotationAxis
    {
      get { return (MVector3)__Node.AlwaysClone(this.FixtureAdapter.Transformation).GetRotationAxis(); }
      set {
        MVector3 oldValue = RotationAxis;

        Transformation newT = __Node.AlwaysClone(this.FixtureAdapter.Transformation);
        // The Rotation is copied and only its axis changed, so angle and center are kept. The
        // machine node always receives all three rotation parts, read back through the getters
        // after storing.
        Rotation newR = new Rotation(newT.Rotation);
        newR.RotAxis = (SVector3)value;
        FixtureAdapter.Transformation = newT.SetRotation(newR) ? null : newT;
        MN<MachineNodeFixtureAdapter>().SetRotation((SPoint3)RotationCenter, (SVector3)RotationAxis, RotationAngle);

        Program.AddUpdateActions(UpdateActions.Redraw);

        UndoStack.RecordPropertyChanged(Owner, this, nameof(RotationAxis), oldValue, value);
      }
    }

    [Category("CAT_Transformation")]
    [SRUnitDescription(typeof(AngleConverter))]
    [TypeConverter(typeof(AngleConverter))]
    [DefaultValue(0.0)]
    public Double RotationAngle
    {
      get { return __Node.AlwaysClone(this.FixtureAdapter.Transformation).GetRotationAngle(); }
      set {
        Double oldValue = RotationAngle;

        Transformation newT = __Node.AlwaysClone(this.FixtureAdapter.Transformation);
        // Same pattern as RotationAxis, but only the angle is changed.
        Rotation newR = new Rotation(newT.Rotation);
        newR.RotAngle = value;
        FixtureAdapter.Transformation = newT.SetRotation(newR) ? null : newT;
        MN<MachineNodeFixtureAdapter>().SetRotation((SPoint3)RotationCenter, (SVector3)RotationAxis, RotationAngle);

        Program.AddUpdateActions(UpdateActions.Redraw);

        UndoStack.RecordPropertyChanged(Owner, this, nameof(RotationAngle), oldValue, value);
      }
    }

    [Category("CAT_Transformation")]
    [SRUnitDescription(typeof(LengthConverter))]
    [TypeConverter(typeof(UnitVector3Converter<LengthConverter, MVector3>))]
    [DefaultValue(typeof(MVector3), "0.0 0.0 0.0")]
    public MVector3 RotationCenter
    {
      get { return (MVector3)__Node.AlwaysClone(this.FixtureAdapter.Transformation).GetRotationCenter(); }
      set {
        MVector3 oldValue = RotationCenter;

        Transformation newT = __Node.AlwaysClone(this.FixtureAdapter.Transformation);
        // Same pattern as RotationAxis, but only the center is changed.
        Rotation newR = new Rotation(newT.Rotation);
        newR.RotCenter = (SVector3)value;
        FixtureAdapter.Transformation = newT.SetRotation(newR) ? null : newT;
        MN<MachineNodeFixtureAdapter>().SetRotation((SPoint3)RotationCenter, (SVector3)RotationAxis, RotationAngle);

        Program.AddUpdateActions(UpdateActions.Redraw);

        UndoStack.RecordPropertyChanged(Owner, this, nameof(RotationCenter), oldValue, value);
      }
    }

    [Browsable(false)]
    public Boolean IsTransformationValid
    {
      get
      {
        // Always true, because no check of the transformation is made.
        return true;
      }
    }
    #endregion

    public override void SetMachineNodeProperties(MachineNodeBase thisNode)
    {
      base.SetMachineNodeProperties(thisNode);

      // Each part of the cloned transformation is sent only when present; a null translation or
      // rotation is simply not applied to the machine node.
      Transformation trans = __Node.AlwaysClone(FixtureAdapter.Transformation);
      Translation transl = trans.Translation;
      if (transl != null)
      {
        EResult r = thisNode.SetTranslation(transl.Trans);
      }
      Rotation rotation = trans.Rotation;
      if (rotation != null)
      {
        EResult r = thisNode.SetRotation((SPoint3)rotation.RotCenter, rotation.RotAxis, rotation.RotAngle);
      }
    }

    #region misc
    internal override void Accept(TNVisitorBase visitor)
    { visitor.VisitFixtureAdapter(this); }
    #endregion

    #region Serial Editing
    public override void GetSerialEditPropertyNames(List<_SEPD> list)
    {
      base.GetSerialEditPropertyNames(list);
      // Each vector entry carries X, Y and Z sub-entries so components can be edited separately,
      // while RotationAngle is listed as a plain Double.
      list.Add(new SEPD<TN_FixtureAdapter, MVector3>(Properties.Resources.CAT_Transformation, nameof(Translation), Properties.Resources.DN_Translation_Trans, new _SEPD[] {
        new SEPD<MVector3, double>("", nameof(MVector3.X), nameof(MVector3.X)),
        new SEPD<MVector3, double>("", nameof(MVector3.Y), nameof(MVector3.Y)),
        new SEPD<MVector3, double>("", nameof(MVector3.Z), nameof(MVector3.Z)),
      }));
      list.Add(new SEPD<TN_FixtureAdapter, MVector3>(Properties.Resources.CAT_Transformation, nameof(RotationAxis), Properties.Resources.DN_Rotation_RotAxis, new _SEPD[] {
        new SEPD<MVector3, double>("", nameof(MVector3.X), nameof(MVector3.X)),
        new SEPD<MVector3, double>("", nameof(MVector3.Y), nameof(MVector3.Y)),
        new SEPD<MVector3, double>("", nameof(MVector3.Z), nameof(MVector3.Z)),
      }));
      list.Add(new SEPD<TN_FixtureAdapter, Double>(Properties.Resources.CAT_Transformation, nameof(RotationAngle), Properties.Resources.DN_Rotation_RotAngle));
      list.Add(new SEPD<TN_FixtureAdapter, MVector3>(Properties.Resources.CAT_Transformation, nameof(RotationCenter), Properties.Resources.DN_Rotation_RotCenter, new _SEPD[] {
        new SEPD<MVector3, double>("", nameof(MVector3.X), nameof(MVector3.X)),
        new SEPD<MVector3, double>("", nameof(MVector3.Y), nameof(MVector3.Y)),
        new SEPD<MVector3, double>("", nameof(MVector3.Z), nameof(MVector3.Z)),
      }));
    }
    #endregion

    #region IMachineNode Member
    /// <summary>
    /// Fixed orange marker color for every adapter node.
    /// </summary>
    [Browsable(false)]
    public Color MarkerColor
    { get { return Color.Orange; } }
    #endregion
  }
}
