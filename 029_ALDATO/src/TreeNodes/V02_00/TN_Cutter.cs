/*
 * Shows a cutter node as a tree group whose Insert menu offers only a cutter shape and whose
 * machine counterpart type is MachineNodeGroup. Its properties read and write the cutter's
 * CutterData. The two enum setters mark the document modified, refresh the property grid and
 * record old and new values for undo. The correction, technology and mounting collections are
 * exposed through getter-only properties for the collection editor. The TryGetTechnologyData
 * overloads find technology items first by technology type and then by item name, and the
 * serial-edit list names the two enum properties.
 */
using System.Collections.Generic;
using Infragistics.Win.UltraWinToolbars;
using ALDATO.Design;
using System.Collections.ObjectModel;
using gdml.Nodes;
using gdml.Nodes.V01_00;
using gdml.Nodes.V02_00;
using ALDATO.Localization;
using Node = gdml.Nodes.__Node;
using ALDATO.Properties;
using Resources = ALDATO.Properties.Resources;
using System.ComponentModel;
using DefaultValueAttribute = System.ComponentModel.DefaultValueAttribute;
using System.Drawing.Design;
using BrateTor.SimNCMachineApi;
using BrateTor.SimNCApiBasics;
using ALDATO.Visitors;
using ALDATO.API;

namespace ALDATO.TreeNodes.V02_00
{
    [AutoNodeName("Cutter_{0}")]
    internal class TN_Cutter :  TN__Group, IMachineNode
    {
        protected TN_Cutter(Cutter gdmlNode, TN parentTreeNode)
            : base(gdmlNode, parentTreeNode)
        {
        }

        #region Properties

        internal Cutter Cutter { get { return GdmlNode as Cutter; } }

        #endregion

        #region IInsertableNode Members

        /// <summary>
        /// Only CutterShape is offered for insertion under a cutter.
        /// </summary>
        protected override void CollectInsertableItems(PopupMenuTool popInsertItems, UltraToolbarsManager tbm)
        {
            popInsertItems.Tools.Add(GetItemForType(typeof(CutterShape), tbm));
        }

        #endregion

        #region IMachineNode Members

        public override System.Type MachineNodeType
        {
            get { return typeof(BrateTor.SimNCMachineApi.MachineNodeGroup); }
        }

        #endregion

        #region IMachiningToolResult Members

        [Category("CAT_CutterData")]
        [DefaultValue(default(ToolType))]
        public ToolType Type
        {
            get { return Cutter.CutterData.CutterType; }
            // The old value is captured before the assignment so the undo record holds both
            // values. The key passed to RecordPropertyChanged is the same one registered for Type
            // in GetSerialEditPropertyNames.
            set
            {
                ToolType old = Cutter.CutterData.CutterType;
                Cutter.CutterData.CutterType = value;
                Program.AddUpdateActions(UpdateActions.DocumentModified | UpdateActions.RefreshPropertyGrid);
                UndoStack.RecordPropertyChanged(Owner, this, A.j.fx(28112), old, value);
            }
        }

        [Category("CAT_CutterData")]
        public TechnologyType TechnologyType
        {
            get { return Cutter.CutterData.TechnologyType; }
            // Same order of steps as Type, with its own key shared with
            // GetSerialEditPropertyNames.
            set
            {
                TechnologyType old = Cutter.CutterData.TechnologyType;
                Cutter.CutterData.TechnologyType = value;
                Program.AddUpdateActions(UpdateActions.DocumentModified | UpdateActions.RefreshPropertyGrid);
                UndoStack.RecordPropertyChanged(Owner, this, A.j.fx(31311), old, value);
            }
        }
       
        [Category("CAT_CutterData")]
        [TypeConverter(typeof(CollectionCountTypeConverter<NoCollectionExclude, CorrData>))]
        [Editor(typeof(CollectionEditorEx<NoCollectionExclude, CorrData>), typeof(UITypeEditor))]
        public ObservableCollection<CorrData> CorrData
        {
            get { return Cutter.CutterData.CorrData; }
        }

        [Category("CAT_CutterData")]
        [TypeConverter(typeof(CollectionCountTypeConverter<NoCollectionExclude, TechnologyData>))]
        [Editor(typeof(CollectionEditorEx<NoCollectionExclude, TechnologyData>), typeof(UITypeEditor))]
        public ObservableCollection<TechnologyData> TechnologyData
        {
            get { return Cutter.CutterData.TechnologyData; }
        }

        /// <summary>
        /// Returns the Items of the first TechnologyData whose type matches, so later entries with
        /// the same type are never reached. On false, technologyData stays null, including when the
        /// list is empty.
        /// </summary>
        public bool TryGetTechnologyData(TechnologyType technologyType, out ICollection<Item> technologyData)
        {
            technologyData = null;
            foreach (TechnologyData t in Cutter.CutterData.TechnologyData)
            {
                if (t.TechnologyType == technologyType)
                {
                    technologyData = t.Items;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Fails with text null when no entry has the technology type. Otherwise it returns the
        /// Text of the first item whose ItemName equals itemName by ordinal, case-sensitive
        /// comparison; when no item matches, text also stays null.
        /// </summary>
        public bool TryGetTechnologyData(TechnologyType technologyType, string itemName, out string text)
        {
            text = null;
            ICollection<Item> items;
            if (!TryGetTechnologyData(technologyType, out items))
                return false;

            foreach (Item i in items)
            {
                if (i.ItemName == itemName)
                {
                    text = i.Text;
                    return true;
                }
            }
            return false;
        }

        #endregion

        #region IMounting Members

        [Category("CAT_Mounting")]
        [TypeConverter(typeof(CollectionCountTypeConverter<NoCollectionExclude, Mounting>))]
        [Editor(typeof(CollectionEditorEx<NoCollectionExclude, Mounting>), typeof(UITypeEditor))]
        public ObservableCollection<Mounting> Mountings
        {
            get { return Cutter.Mountings; }
        }

        #endregion

        #region INode Members

        internal override void Accept(TNVisitorBase visitor)
        {
            visitor.VisitCutter(this);
        }

        #endregion

        #region IMultiPropTreeNode

        /// <summary>
        /// Extends the base list with the two enum properties under the cutter-data category, using
        /// the same keys the setters pass to the undo stack.
        /// </summary>
        public override void GetSerialEditPropertyNames(List<_SEPD> list)
        {
            base.GetSerialEditPropertyNames(list);
            list.Add(new SEPD<TN_Cutter, ToolType>(Resources.CAT_CutterData, A.j.fx(28112), Resources.DN_TN_Cutter_Type));
            list.Add(new SEPD<TN_Cutter, TechnologyType>(Resources.CAT_CutterData, A.j.fx(31311), Resources.DN_TN_Cutter_TechnologyType));
        }

        #endregion
    }
}
