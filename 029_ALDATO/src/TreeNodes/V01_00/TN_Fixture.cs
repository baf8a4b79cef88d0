/*
 * Exposes the clamping settings of a Fixture document node as editable tree-node properties and
 * mirrors them onto the simulation's fixture machine node. Each setter writes the new value into
 * the underlying Fixture, records an undo entry with the old and new values, and queues a
 * document-modified plus property-grid refresh. Three of the four setters also push the value to
 * the machine node; ClampDistance does not. SetMachineNodeProperties copies those same three
 * settings onto a supplied machine node, and GetSerialEditPropertyNames lists them for serial
 * editing.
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
using System.Drawing.Design;


namespace ALDATO.TreeNodes.V01_00
{
	[AutoNodeName("Fixture_{0}")]
	class TN_Fixture : TN__Group, IMachineNode
	{
    protected TN_Fixture(Fixture gdmlNode, TN parentTreeNode)
      : base(gdmlNode, parentTreeNode) { }

    /// <summary>
    /// Typed view of GdmlNode made with "as", so it yields null when the wrapped node is not a
    /// Fixture.
    /// </summary>
    internal Fixture Fixture
    {
      get { return GdmlNode as Fixture; }
    }

    public override Type MachineNodeType
    {
      get { return typeof(MachineNodeFixture); }
    }

    [Category("CAT_Clamping")]
    [DefaultValue(ClampType.Clamp)]
    public ClampType ClampType
    {
      get { return Fixture.ClampType; }
      set {
        ClampType oldValue = Fixture.ClampType;
        Fixture.ClampType = value;

        // This setter records the undo entry before updating the machine node, while the other
        // setters record it last. The cast to EClampType converts by the underlying numeric value,
        // so both enums must number their members alike.
        UndoStack.RecordPropertyChanged(Owner, this, nameof(ClampType), oldValue, value);
        EResult result = MN<MachineNodeFixture>().SetClampType((EClampType)Fixture.ClampType);
        Program.AddUpdateActions(UpdateActions.DocumentModified | UpdateActions.RefreshPropertyGrid);
      }
    }

    [Category("CAT_Clamping")]
    [DefaultValue(ClampCheckType.Normal)]
    public ClampCheckType ClampCheckType
    {
      get { return Fixture.ClampCheckType; }
      set {
        ClampCheckType oldValue = Fixture.ClampCheckType;
        Fixture.ClampCheckType = value;

        EResult result = MN<MachineNodeFixture>().SetClampCheckType((EClampCheckType)Fixture.ClampCheckType);
        Program.AddUpdateActions(UpdateActions.DocumentModified | UpdateActions.RefreshPropertyGrid);

        UndoStack.RecordPropertyChanged(Owner, this, nameof(ClampCheckType), oldValue, value);
      }
    }

    [Category("CAT_Clamping")]
    [DefaultValue(false)]
    public Boolean AutomaticMode
    {
      get { return Fixture.AutomaticMode; }
      set {
        Boolean oldValue = Fixture.AutomaticMode;
        Fixture.AutomaticMode = value;

        EResult result = MN<MachineNodeFixture>().SetAutomaticMode(Fixture.AutomaticMode);
        Program.AddUpdateActions(UpdateActions.DocumentModified | UpdateActions.RefreshPropertyGrid);

        UndoStack.RecordPropertyChanged(Owner, this, nameof(AutomaticMode), oldValue, value);
      }
    }

    [Category("CAT_Clamping")]
    [DefaultValue(0.0)]
    public Double ClampDistance
    {
      get { return Fixture.ClampDistance; }
      set {
        Double oldValue = Fixture.ClampDistance;
        // The value is only stored in the document. It is not sent to the machine node here or in
        // SetMachineNodeProperties, and it is not offered for serial editing.
        Fixture.ClampDistance = value;

        Program.AddUpdateActions(UpdateActions.DocumentModified | UpdateActions.RefreshPropertyGrid);

        UndoStack.RecordPropertyChanged(Owner, this, nameof(ClampDistance), oldValue, value);
      }
    }

    #region misc
    internal override void Accept(TNVisitorBase visitor)
    { visitor.VisitFixture(this); }
    #endregion

    #region visualization and simulation
    /// <summary>
    /// Applies the base settings first, then reads clamp check type, clamp type and automatic mode
    /// from the Fixture through the properties above. thisNode must be a MachineNodeFixture,
    /// because otherwise both casts yield null.
    /// </summary>
    public override void SetMachineNodeProperties(MachineNodeBase thisNode)
    {
      base.SetMachineNodeProperties(thisNode);

      MachineNodeFixture mnf = thisNode as MachineNodeFixture;
      EResult result = (thisNode as MachineNodeFixture).SetClampCheckType((EClampCheckType)this.ClampCheckType);
      result = mnf.SetClampType((EClampType)ClampType);
      Boolean automatic = AutomaticMode;
      mnf.SetAutomaticMode(automatic);
    }
    #endregion

    #region Serial Editing
    /// <summary>
    /// Appends this node's entries after the base entries. Each entry ties a localized category and
    /// display name to the property name via nameof.
    /// </summary>
    public override void GetSerialEditPropertyNames(List<_SEPD> list)
    {
      base.GetSerialEditPropertyNames(list);
      list.Add(new SEPD<TN_Fixture, ClampType>(Properties.Resources.CAT_Clamping, nameof(ClampType), Properties.Resources.DN_TN_Fixture_ClampType)
      );
      list.Add(new SEPD<TN_Fixture, ClampCheckType>(Properties.Resources.CAT_Clamping, nameof(ClampCheckType), Properties.Resources.DN_TN_Fixture_ClampCheckType)
      );
      // AutomaticMode is a Boolean and is listed with Boolean as its value type.
      list.Add(new SEPD<TN_Fixture, Boolean>(Properties.Resources.CAT_Clamping, nameof(AutomaticMode), Properties.Resources.DN_TN_Fixture_AutomaticMode)
      );
    }
    #endregion
  }
}
