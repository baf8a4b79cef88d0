/*
 * Shows one view control per axis node found in the document's active view. From the panel's
 * toolbar the user can reset or apply all axis views, hide single axes through a popup of
 * checkboxes, and pick a collision-handling mode with three state buttons. UpdateAxisListPanel
 * matches the existing view controls to the axes found, keyed by node ID, and rebuilds the sorted
 * control list only when a view was added, removed or replaced. Each axis's visibility is kept in
 * the document's VisibleAxes map, so Document must be assigned before updates, visibility changes
 * or collision-mode changes run.
 */
#region Usings

using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using gdml;
using gdml.Nodes;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinToolbars;
using ALDATO.Dialogs;
using ALDATO.Document_Panels.AxisViews;
using ALDATO.TreeNodes;
using ALDATO.Visitors;

#endregion

namespace ALDATO.Document_Panels
{
    public class AxisListPanel : UserControl
    {
        /// <summary>
        /// Set only through the internal Document setter; the update, visibility and collision
        /// handlers dereference it without a null check.
        /// </summary>
        GdmlDocument document = null;
        /// <summary>
        /// The single axis view currently marked active, maintained by SetActive(AxisViewBase,
        /// bool); null when none is active.
        /// </summary>
        AxisViewBase activeAxisView = null;
        private static object tag = new object();

        private System.ComponentModel.IContainer components = null;
        private Infragistics.Win.Misc.UltraFlowLayoutManager flowLayoutManager1;
        private Infragistics.Win.Misc.UltraPanel FillPanel;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsManager axisListToolbarsManager;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _AxisListPanel_Toolbars_Dock_Area_Left;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _AxisListPanel_Toolbars_Dock_Area_Right;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _AxisListPanel_Toolbars_Dock_Area_Top;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _AxisListPanel_Toolbars_Dock_Area_Bottom;
        private Infragistics.Win.Misc.UltraPopupControlContainer popupControlContainer;
        private Infragistics.Win.Misc.UltraPanel popupPanel;

        Dictionary<TN__Axis, AxisViewBase> axisMap = new Dictionary<TN__Axis, AxisViewBase>();

        public AxisListPanel()
        {
            InitializeComponent();

            // The designer places popupPanel inside FillPanel's client area. Removing it here
            // leaves only axis views there, which every loop casting those controls to
            // AxisViewBase relies on. The panel is shown only as the popup container's
            // PopupControl.
            FillPanel.ClientArea.Controls.Remove(popupPanel);

            FillPanel.MouseWheel += FillPanel_MouseWheel;
            axisListToolbarsManager.OptionSets[CollisionHandling.Highlight.ToString()].SubObjectPropChanged +=
                os_SubObjectPropChanged;
        }

        void FillPanel_MouseWheel(object sender, MouseEventArgs e)
        {
            // Only a direct child that is an AxisViewBase gets the wheel event; empty space or
            // other controls ignore it.
            AxisViewBase avb = FillPanel.ClientArea.GetChildAtPoint(e.Location) as AxisViewBase;
            if (avb != null)
                avb.OnMouseWheel(sender, e);
        }

        void os_SubObjectPropChanged(PropChangeInfo propChange)
        {
            // FindPropId returns null unless the change chain contains a Value change, so only a
            // state button's checked value triggers recalculation.
            propChange = propChange.FindPropId(Infragistics.Win.UltraWinToolbars.PropertyIds.Value);
            if (propChange != null)
            {
                document.RecalculateCollisionHighlights();
            }
        }

        public GdmlDocument Document
        {
            get { return document; }
            internal set { document = value; }
        }

        /// <summary>
        /// The axis names its view "Axis_" + Positions_|Continuous_ + Limits|Slider; the views are
        /// AxisView_ + D_|C_ + L|U in the AxisViews namespace.
        /// </summary>
        private static Type AxisViewType(string name)
        {
            // Example: "Axis_Positions_Limits" becomes "AxisView_D_L" in the AxisViews namespace.
            // Type.GetType returns null when no type of that name is found in the searched
            // assemblies.
            return Type.GetType(typeof(AxisViewBase).Namespace + "." + name.Replace("Axis_", "AxisView_")
                .Replace("Positions_", "D_").Replace("Continuous_", "C_").Replace("Limits", "L").Replace("Slider", "U"));
        }

        public CollisionHandling CollisionHandling
        {
            get
            {
                // All three state buttons share the option set keyed "Highlight", which has
                // AllowAllUp set to false. The selected tool's key ("Ignore", "Highlight" or
                // "Stop") is parsed by name, so a key that matches no enum member makes Enum.Parse
                // throw.
                OptionSet os = axisListToolbarsManager.OptionSets[CollisionHandling.Highlight.ToString()];
                return (CollisionHandling)Enum.Parse(typeof(CollisionHandling), os.SelectedTool.Key);
            }
        }

        bool IsAxisVisible(Int64 key, bool defaultVisible)
        {
            bool visible;
            // The first query stores the default in the document. Later calls return the stored
            // value even if the axis's UseAxis has changed since.
            if (!Document.VisibleAxes.TryGetValue(key, out visible))
                Document.VisibleAxes[key] = visible = defaultVisible;
            return visible;
        }

        void SetAxisVisible(Int64 key, bool visible)
        {
            Document.VisibleAxes[key] = visible;
        }

        /// <summary>
        /// Reconciles the axis views with the axes under the active view's render root in three
        /// passes over node IDs: views whose kind changed, views removed and views added.
        /// Afterwards every view is rebound to the current view and refreshed.
        /// </summary>
        public void UpdateAxisListPanel()
        {
            // get the active View
            GdmlView view = document.ActiveView as GdmlView;

            // get a list of all axis nodes in this View
            Dictionary<Int64, TN__Axis> axes = new Dictionary<Int64, TN__Axis>();
            VFind<TN__Axis> vFind = new VFind<TN__Axis>();
            // With no render root, or when no "_axis" node is found, all axis views are dropped.
            // The visibility map is left as it is.
            if ((view.CurrentRenderRoot == null) || (!vFind.Apply(view.CurrentRenderRoot, "_axis", true)))
            {
                FillPanel.ClientArea.Controls.Clear();
                return;
            }
            foreach (TN__Axis a in vFind.FoundNodes)
            {
                // Keyed by NodeID; if two found nodes share an ID, the later one wins.
                axes[a.GdmlNode.NodeID] = a;
            }

            // get a list of the current AxisViews
            Dictionary<Int64, AxisViewBase> currAxisViews = new Dictionary<long, AxisViewBase>();
            foreach (AxisViewBase av in FillPanel.ClientArea.Controls)
            {
                // The cast assumes every control in the client area is an AxisViewBase.
                currAxisViews[av._Axis.NodeID] = av;
            }

            bool doInvalidate = false;

            // handle AxisViews that have changed kind
            foreach (Int64 name in currAxisViews.Keys.Intersect(axes.Keys).ToList())
            {
                // The view type is built by reflection from the axis's type name, with this panel
                // as the constructor argument.
                Type axisViewType = AxisViewType(axes[name].AxisViewTypeName);
                // A replacement view is made only when the axis now maps to a different view type.
                // The old control stays in the panel until the controls are cleared below.
                if (currAxisViews[name].GetType() != axisViewType)
                {
                    TN__Axis axis = axes[name];
                    currAxisViews[name] = Activator.CreateInstance(axisViewType, this) as AxisViewBase;
                    currAxisViews[name].TN__Axis = axis;
                    // Visibility comes from the document map, so an axis hidden by the user stays
                    // hidden after its view kind changes.
                    currAxisViews[name].Visible = IsAxisVisible(name, axis.UseAxis);
                    doInvalidate = true;
                }
            }

            // handle removed AxisViews
            foreach (Int64 key in currAxisViews.Keys.Except(axes.Keys).ToList())
            {
                // Only the dictionary entry goes here; the control leaves the panel when the
                // controls are cleared and re-added.
                bool removed = currAxisViews.Remove(key);
                doInvalidate = true;
            }

            // handle new AxisViews
            foreach (Int64 key in axes.Keys.Except(currAxisViews.Keys).ToList())
            {
                TN__Axis axis = axes[key];
                Type axisViewType = AxisViewType(axis.AxisViewTypeName);
                currAxisViews.Add(key, Activator.CreateInstance(axisViewType, this) as AxisViewBase);
                currAxisViews[key].TN__Axis = axis;
                currAxisViews[key].Visible = IsAxisVisible(key, axis.UseAxis);
                doInvalidate = true;
            }

            ControlCollection controls = FillPanel.ClientArea.Controls;
            // The control list is rebuilt only when something was replaced, added or removed.
            // Otherwise the existing order and controls are kept.
            if (doInvalidate)
            {
                controls.Clear();

                var sortedViews = new List<AxisViewBase>(currAxisViews.Values);
                sortedViews.Sort(AxisViewBaseComparer);

                // AutoScroll is off while the whole sorted array is added in one call, then turned
                // back on.
                FillPanel.AutoScroll = false;
                controls.AddRange(sortedViews.ToArray());
                FillPanel.AutoScroll = true;
            }

            foreach (AxisViewBase av in controls)
            {
                // A view bound to a node from another view is looked up by full node name in the
                // active view's tree. If no node is found, it keeps its old node. UpdateView then
                // runs on every view, changed or not.
                if (av.TN__Axis.View != view)
                {
                    VFindByName vfbn = new VFindByName();
                    if (vfbn.Apply(view.TreeNode, av.TN__Axis.FullNodeName, true, false, false, true))
                        av.TN__Axis = vfbn.FoundNode as TN__Axis;
                }
                av.UpdateView();
            }
        }

        /// <summary>
        /// Orders axis views by their Text using string.Compare, which is culture-sensitive.
        /// </summary>
        private int AxisViewBaseComparer(AxisViewBase a, AxisViewBase b)
        {
            return string.Compare(a.Text, b.Text);
        }
        private int ValueListItemComparer(ValueListItem a, ValueListItem b)
        {
            return string.Compare((a.DataValue as AxisViewBase).Text, (b.DataValue as AxisViewBase).Text);
        }

        /// <summary>
        /// Caches lookups per method name, null results included, so a missing method is searched
        /// for only once.
        /// </summary>
        Dictionary<string, System.Reflection.MethodInfo> methodMap = new Dictionary<string, System.Reflection.MethodInfo>();
        /// <summary>
        /// Finds a public instance method on the runtime type taking one ToolClickEventArgs and
        /// invokes it. Returns true if such a method exists and false otherwise. Exceptions thrown
        /// by the target are logged, and the inner exception is rethrown.
        /// </summary>
        bool InvokeMethod(string methodName, ToolClickEventArgs e)
        {
            System.Reflection.MethodInfo mi;
            if (!methodMap.TryGetValue(methodName, out mi))
            {
                mi = this.GetType().GetMethod(methodName, new Type[] { typeof(ToolClickEventArgs) });
                methodMap[methodName] = mi;
            }
            if (mi != null)
            {
                try
                {
                    object obj = mi.Invoke(this, new object[] { e });
                }
                catch (System.Reflection.TargetInvocationException ex)
                {
                    Program.LogException(ex);
                    throw ex.InnerException;
                }
                return true;
            }
            return false;
        }

        void axisListToolbarsManager_ToolClick(object sender, ToolClickEventArgs e)
        {
            // The keys match the button tools created in InitializeComponent. State buttons and
            // the label fall through, because collision-mode changes arrive through
            // os_SubObjectPropChanged.
            switch (e.Tool.Key)
            {
                case "btnReset":
                    // Reset and Apply reach every axis view, hidden ones included.
                    foreach (AxisViewBase avb in FillPanel.ClientArea.Controls)
                    {
                        avb.Reset();
                    }
                    break;
                case "btnApply":
                    foreach (AxisViewBase avb in FillPanel.ClientArea.Controls)
                    {
                        avb.Apply();
                    }
                    break;
                case "btnVisibleAxes":
                    popupControlContainer.Show();
                    break;
            }
        }

        internal void OnIdle()
        {
            foreach (ToolBase tb in axisListToolbarsManager.Tools)
            {
                // For a tool keyed "btnApply" this looks for a method named Tool_Update_btnApply.
                // Tools without such a method are skipped.
                InvokeMethod("Tool_Update_" + tb.Key, new ToolClickEventArgs(tb, null));
            }
        }

        private void popupControlContainer_Opening(object sender, CancelEventArgs e)
        {
            // Each view's own checkbox is moved into the popup, with Tag pointing back to its
            // view. The handler is attached here and detached in Closed, so each opening attaches
            // it once.
            this.popupPanel.ClientArea.Controls.Clear();
            Size maxSize = new System.Drawing.Size();

            foreach (AxisViewBase avb in FillPanel.ClientArea.Controls)
            {
                UltraCheckEditor cb = avb.Checkbox;
                cb.Parent = this.popupPanel.ClientArea;
                cb.Tag = avb;
                cb.Visible = true;
                cb.AutoSize = true;
                // Checked is set before the handler is attached, so this initial sync does not
                // write to the visibility map.
                cb.Checked = avb.Visible;
                cb.CheckedChanged += checkbox_CheckedChanged;

            }

            // Checkboxes are measured while auto-sized, then fixed to the largest width and
            // height. For example, 80x17 and 120x20 both become 120x20.
            maxSize = new Size(0, 0);
            foreach (UltraCheckEditor cb in this.popupPanel.ClientArea.Controls)
            {
                maxSize.Width = Math.Max(maxSize.Width, cb.Width);
                maxSize.Height = Math.Max(maxSize.Height, cb.Height);
            }
            foreach (UltraCheckEditor cb in this.popupPanel.ClientArea.Controls)
            {
                cb.AutoSize = false;
                cb.Size = maxSize;
            }
        }

        private void popupControlContainer_Closed(object sender, EventArgs e)
        {
            // The loop iterates over a copy, because changing a checkbox's Parent removes it from
            // the collection being walked.
            foreach (UltraCheckEditor cb in new ArrayList(this.popupPanel.ClientArea.Controls))
            {
                AxisViewBase avb = cb.Tag as AxisViewBase;
                cb.Parent = avb;
                cb.Visible = false;
                cb.CheckedChanged -= checkbox_CheckedChanged;
            }
        }

        void checkbox_CheckedChanged(object sender, EventArgs e)
        {
            UltraCheckEditor cb = sender as UltraCheckEditor;
            AxisViewBase avb = cb.Tag as AxisViewBase;
            // Sets the view's visibility and stores the same value in the document map under the
            // axis's node ID.
            SetAxisVisible(avb.TN__Axis.GdmlNode.NodeID, avb.Visible = cb.Checked);
        }

        ValueListItem placeholder = new ValueListItem("", Properties.Resources.MSG_VisibleAxes);

        private void axisListToolbarsManager_BeforeShortcutKeyProcessed(object sender, BeforeShortcutKeyProcessedEventArgs e)
        {

        }

        private void FillPanel_ClickClient(object sender, EventArgs e)
        {
            // Activates the dock pane owning this panel's grandparent, which assumes the panel
            // sits two levels below a control known to mainDockManager.
            bool didActivate = Program.mainForm.mainDockManager.PaneFromControl(this.Parent.Parent).Activate();
        }

        /// <summary>
        /// Deactivation only takes effect for the view that is currently active. Activating a
        /// different view clears the previous view's IsActive first. Activating null clears the
        /// active view without calling WasActivated.
        /// </summary>
        internal void SetActive(AxisViewBase axisView, bool activate)
        {
            if (!activate && (activeAxisView == axisView))
            {
                activeAxisView = null;
                axisView.WasActivated(false);
                return;
            }
            if (activate && (activeAxisView != axisView))
            {
                if (activeAxisView != null)
                {
                    activeAxisView.IsActive = false;
                }
                activeAxisView = axisView;
                if (activeAxisView != null)
                {
                    activeAxisView.WasActivated(true);
                }
            }
        }
        /// <summary>
        /// Sets IsActive on each view bound to exactly this node object (reference equality).
        /// </summary>
        internal void SetActive(TN__Axis axis, bool activate)
        {
            foreach (AxisViewBase av in FillPanel.ClientArea.Controls.OfType<AxisViewBase>().Where(av => av.TN__Axis == axis))
            {
                av.IsActive = activate;
            }
        }

        internal void Activate()
        {
            DockableWindow dw = null;
            // Walks up the parent chain to the nearest DockableWindow. If its pane was closed, it
            // is shown again, then activated. The call does nothing when the panel is not hosted
            // in one.
            for (Control c = this; c != null; c = c.Parent)
            {
                if (c is DockableWindow)
                {
                    dw = c as DockableWindow;
                    break;
                }
            }
            if (dw != null)
            {
                if (dw.Pane != null)
                {
                    DockableControlPane dcp = dw.ControlPane;
                    if (dcp.Closed)
                    {
                        dcp.Show();
                    }
                    bool didActivate = dcp.Activate();
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Tools are created twice under the same keys: once as instances on the toolbar, once as
        /// root tools carrying images and text. The option set is keyed "Highlight", and "Ignore"
        /// starts checked.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AxisListPanel));
            Infragistics.Win.UltraWinToolbars.OptionSet optionSet1 = new Infragistics.Win.UltraWinToolbars.OptionSet(CollisionHandling.Highlight.ToString());
            Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar1 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("AxisListToolbar");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnReset");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnApply");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool3 = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnVisibleAxes");
            Infragistics.Win.UltraWinToolbars.LabelTool labelTool1 = new Infragistics.Win.UltraWinToolbars.LabelTool("lblCollisionHandling");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool1 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Ignore", CollisionHandling.Highlight.ToString());
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool2 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Highlight", CollisionHandling.Highlight.ToString());
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool3 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Stop", CollisionHandling.Highlight.ToString());
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool4 = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnReset");
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool5 = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnApply");
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool6 = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnVisibleAxes");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool4 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Ignore", CollisionHandling.Highlight.ToString());
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool5 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Highlight", CollisionHandling.Highlight.ToString());
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool6 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Stop", CollisionHandling.Highlight.ToString());
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.LabelTool labelTool2 = new Infragistics.Win.UltraWinToolbars.LabelTool("lblCollisionHandling");
            this.FillPanel = new Infragistics.Win.Misc.UltraPanel();
            this.popupPanel = new Infragistics.Win.Misc.UltraPanel();
            this.flowLayoutManager1 = new Infragistics.Win.Misc.UltraFlowLayoutManager(this.components);
            this._AxisListPanel_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.axisListToolbarsManager = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
            this._AxisListPanel_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._AxisListPanel_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._AxisListPanel_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.popupControlContainer = new Infragistics.Win.Misc.UltraPopupControlContainer(this.components);
            this.FillPanel.ClientArea.SuspendLayout();
            this.FillPanel.SuspendLayout();
            this.popupPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.flowLayoutManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.axisListToolbarsManager)).BeginInit();
            this.SuspendLayout();
            // 
            // FillPanel
            // 
            resources.ApplyResources(this.FillPanel, "FillPanel");
            this.FillPanel.AutoScroll = true;
            // 
            // FillPanel.ClientArea
            // 
            resources.ApplyResources(this.FillPanel.ClientArea, "FillPanel.ClientArea");
            this.FillPanel.ClientArea.Controls.Add(this.popupPanel);
            this.FillPanel.Cursor = System.Windows.Forms.Cursors.Default;
            this.FillPanel.Name = "FillPanel";
            this.FillPanel.ClickClient += new System.EventHandler(this.FillPanel_ClickClient);
            // 
            // popupPanel
            // 
            resources.ApplyResources(this.popupPanel, "popupPanel");
            this.popupPanel.AutoScroll = true;
            this.popupPanel.BorderStyle = Infragistics.Win.UIElementBorderStyle.WindowsVista;
            // 
            // popupPanel.ClientArea
            // 
            resources.ApplyResources(this.popupPanel.ClientArea, "popupPanel.ClientArea");
            this.popupPanel.Name = "popupPanel";
            // 
            // flowLayoutManager1
            // 
            this.flowLayoutManager1.ContainerControl = this.FillPanel.ClientArea;
            this.flowLayoutManager1.HorizontalAlignment = Infragistics.Win.Layout.DefaultableFlowLayoutAlignment.Near;
            this.flowLayoutManager1.HorizontalGap = 10;
            // 
            // _AxisListPanel_Toolbars_Dock_Area_Left
            // 
            resources.ApplyResources(this._AxisListPanel_Toolbars_Dock_Area_Left, "_AxisListPanel_Toolbars_Dock_Area_Left");
            this._AxisListPanel_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._AxisListPanel_Toolbars_Dock_Area_Left.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(219)))), ((int)(((byte)(255)))));
            this._AxisListPanel_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
            this._AxisListPanel_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
            this._AxisListPanel_Toolbars_Dock_Area_Left.Name = "_AxisListPanel_Toolbars_Dock_Area_Left";
            this._AxisListPanel_Toolbars_Dock_Area_Left.ToolbarsManager = this.axisListToolbarsManager;
            // 
            // axisListToolbarsManager
            // 
            this.axisListToolbarsManager.DesignerFlags = 1;
            this.axisListToolbarsManager.DockWithinContainer = this;
            optionSet1.AllowAllUp = false;
            this.axisListToolbarsManager.OptionSets.Add(optionSet1);
            this.axisListToolbarsManager.ShowFullMenusDelay = 500;
            this.axisListToolbarsManager.Style = Infragistics.Win.UltraWinToolbars.ToolbarStyle.Office2007;
            this.axisListToolbarsManager.ToolbarSettings.AllowCustomize = Infragistics.Win.DefaultableBoolean.False;
            ultraToolbar1.DockedColumn = 0;
            ultraToolbar1.DockedRow = 0;
            resources.ApplyResources(ultraToolbar1, "ultraToolbar1");
            labelTool1.InstanceProps.IsFirstInGroup = true;
            stateButtonTool1.Checked = true;
            ultraToolbar1.NonInheritedTools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool1,
            buttonTool2,
            buttonTool3,
            labelTool1,
            stateButtonTool1,
            stateButtonTool2,
            stateButtonTool3});
            ultraToolbar1.Settings.AllowCustomize = Infragistics.Win.DefaultableBoolean.False;
            ultraToolbar1.Settings.AllowDockBottom = Infragistics.Win.DefaultableBoolean.False;
            ultraToolbar1.Settings.AllowDockLeft = Infragistics.Win.DefaultableBoolean.False;
            ultraToolbar1.Settings.AllowDockRight = Infragistics.Win.DefaultableBoolean.False;
            ultraToolbar1.Settings.AllowDockTop = Infragistics.Win.DefaultableBoolean.True;
            ultraToolbar1.Settings.AllowFloating = Infragistics.Win.DefaultableBoolean.False;
            ultraToolbar1.Settings.AllowHiding = Infragistics.Win.DefaultableBoolean.False;
            ultraToolbar1.Settings.FillEntireRow = Infragistics.Win.DefaultableBoolean.True;
            ultraToolbar1.Settings.GrabHandleStyle = Infragistics.Win.UltraWinToolbars.GrabHandleStyle.None;
            ultraToolbar1.ShowInToolbarList = false;
            this.axisListToolbarsManager.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] {
            ultraToolbar1});
            appearance1.Image = global::ALDATO.Properties.Resources.Reset16;
            resources.ApplyResources(appearance1, "appearance1");
            buttonTool4.SharedPropsInternal.AppearancesSmall.Appearance = appearance1;
            resources.ApplyResources(buttonTool4.SharedPropsInternal, "buttonTool4.SharedPropsInternal");
            buttonTool4.SharedPropsInternal.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            buttonTool4.ForceApplyResources = "SharedPropsInternal|";
            appearance2.Image = global::ALDATO.Properties.Resources.Apply16;
            resources.ApplyResources(appearance2, "appearance2");
            buttonTool5.SharedPropsInternal.AppearancesSmall.Appearance = appearance2;
            resources.ApplyResources(buttonTool5.SharedPropsInternal, "buttonTool5.SharedPropsInternal");
            buttonTool5.SharedPropsInternal.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            buttonTool5.ForceApplyResources = "SharedPropsInternal|";
            resources.ApplyResources(buttonTool6.SharedPropsInternal, "buttonTool6.SharedPropsInternal");
            buttonTool6.SharedPropsInternal.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.TextOnlyAlways;
            buttonTool6.SharedPropsInternal.ShowInCustomizer = false;
            buttonTool6.ForceApplyResources = "SharedPropsInternal|";
            stateButtonTool4.Checked = true;
            stateButtonTool4.OptionSetKey = CollisionHandling.Highlight.ToString();
            appearance3.Image = global::ALDATO.Properties.Resources.CollIgnore32;
            resources.ApplyResources(appearance3, "appearance3");
            stateButtonTool4.SharedPropsInternal.AppearancesLarge.Appearance = appearance3;
            appearance4.Image = global::ALDATO.Properties.Resources.CollIgnore16;
            resources.ApplyResources(appearance4, "appearance4");
            stateButtonTool4.SharedPropsInternal.AppearancesSmall.Appearance = appearance4;
            resources.ApplyResources(stateButtonTool4.SharedPropsInternal, "stateButtonTool4.SharedPropsInternal");
            stateButtonTool4.SharedPropsInternal.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            stateButtonTool4.ForceApplyResources = "SharedPropsInternal|";
            stateButtonTool5.OptionSetKey = CollisionHandling.Highlight.ToString();
            appearance5.Image = global::ALDATO.Properties.Resources.CollShow32;
            resources.ApplyResources(appearance5, "appearance5");
            stateButtonTool5.SharedPropsInternal.AppearancesLarge.Appearance = appearance5;
            appearance6.Image = global::ALDATO.Properties.Resources.CollShow16;
            resources.ApplyResources(appearance6, "appearance6");
            stateButtonTool5.SharedPropsInternal.AppearancesSmall.Appearance = appearance6;
            resources.ApplyResources(stateButtonTool5.SharedPropsInternal, "stateButtonTool5.SharedPropsInternal");
            stateButtonTool5.SharedPropsInternal.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            stateButtonTool5.ForceApplyResources = "SharedPropsInternal|";
            stateButtonTool6.OptionSetKey = CollisionHandling.Highlight.ToString();
            appearance7.Image = global::ALDATO.Properties.Resources.CollStop32;
            resources.ApplyResources(appearance7, "appearance7");
            stateButtonTool6.SharedPropsInternal.AppearancesLarge.Appearance = appearance7;
            appearance8.Image = global::ALDATO.Properties.Resources.CollStop16;
            resources.ApplyResources(appearance8, "appearance8");
            stateButtonTool6.SharedPropsInternal.AppearancesSmall.Appearance = appearance8;
            resources.ApplyResources(stateButtonTool6.SharedPropsInternal, "stateButtonTool6.SharedPropsInternal");
            stateButtonTool6.SharedPropsInternal.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            stateButtonTool6.ForceApplyResources = "SharedPropsInternal|";
            resources.ApplyResources(labelTool2.SharedPropsInternal, "labelTool2.SharedPropsInternal");
            labelTool2.SharedPropsInternal.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.TextOnlyAlways;
            labelTool2.ForceApplyResources = "SharedPropsInternal|";
            this.axisListToolbarsManager.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool4,
            buttonTool5,
            buttonTool6,
            stateButtonTool4,
            stateButtonTool5,
            stateButtonTool6,
            labelTool2});
            this.axisListToolbarsManager.BeforeShortcutKeyProcessed += new Infragistics.Win.UltraWinToolbars.BeforeShortcutKeyProcessedEventHandler(this.axisListToolbarsManager_BeforeShortcutKeyProcessed);
            this.axisListToolbarsManager.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.axisListToolbarsManager_ToolClick);
            // 
            // _AxisListPanel_Toolbars_Dock_Area_Right
            // 
            resources.ApplyResources(this._AxisListPanel_Toolbars_Dock_Area_Right, "_AxisListPanel_Toolbars_Dock_Area_Right");
            this._AxisListPanel_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._AxisListPanel_Toolbars_Dock_Area_Right.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(219)))), ((int)(((byte)(255)))));
            this._AxisListPanel_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
            this._AxisListPanel_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
            this._AxisListPanel_Toolbars_Dock_Area_Right.Name = "_AxisListPanel_Toolbars_Dock_Area_Right";
            this._AxisListPanel_Toolbars_Dock_Area_Right.ToolbarsManager = this.axisListToolbarsManager;
            // 
            // _AxisListPanel_Toolbars_Dock_Area_Top
            // 
            resources.ApplyResources(this._AxisListPanel_Toolbars_Dock_Area_Top, "_AxisListPanel_Toolbars_Dock_Area_Top");
            this._AxisListPanel_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._AxisListPanel_Toolbars_Dock_Area_Top.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(219)))), ((int)(((byte)(255)))));
            this._AxisListPanel_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
            this._AxisListPanel_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
            this._AxisListPanel_Toolbars_Dock_Area_Top.Name = "_AxisListPanel_Toolbars_Dock_Area_Top";
            this._AxisListPanel_Toolbars_Dock_Area_Top.ToolbarsManager = this.axisListToolbarsManager;
            // 
            // _AxisListPanel_Toolbars_Dock_Area_Bottom
            // 
            resources.ApplyResources(this._AxisListPanel_Toolbars_Dock_Area_Bottom, "_AxisListPanel_Toolbars_Dock_Area_Bottom");
            this._AxisListPanel_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._AxisListPanel_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(219)))), ((int)(((byte)(255)))));
            this._AxisListPanel_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
            this._AxisListPanel_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
            this._AxisListPanel_Toolbars_Dock_Area_Bottom.Name = "_AxisListPanel_Toolbars_Dock_Area_Bottom";
            this._AxisListPanel_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.axisListToolbarsManager;
            // 
            // popupControlContainer
            // 
            this.popupControlContainer.DropDownResizeHandleStyle = Infragistics.Win.DropDownResizeHandleStyle.DiagonalResize;
            this.popupControlContainer.PopupControl = this.popupPanel;
            this.popupControlContainer.Opening += new System.ComponentModel.CancelEventHandler(this.popupControlContainer_Opening);
            this.popupControlContainer.Closed += new System.EventHandler(this.popupControlContainer_Closed);
            // 
            // AxisListPanel
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.FillPanel);
            this.Controls.Add(this._AxisListPanel_Toolbars_Dock_Area_Left);
            this.Controls.Add(this._AxisListPanel_Toolbars_Dock_Area_Right);
            this.Controls.Add(this._AxisListPanel_Toolbars_Dock_Area_Bottom);
            this.Controls.Add(this._AxisListPanel_Toolbars_Dock_Area_Top);
            this.Name = "AxisListPanel";
            this.FillPanel.ClientArea.ResumeLayout(false);
            this.FillPanel.ResumeLayout(false);
            this.popupPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.flowLayoutManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.axisListToolbarsManager)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
