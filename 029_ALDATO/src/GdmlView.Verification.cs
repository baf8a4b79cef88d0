/*
 * Keeps the GDML view's 3D rendering, verification output and toolbar state in step with the
 * overview tree and the document. Selecting tree nodes picks the render root to draw, rebuilds the
 * set of current machine nodes and registers wire master/slave cutter shapes whose visibility
 * GetShowWire and SetShowWire then read and toggle. Verification saves the document to a temporary
 * file, rebuilds it through the SimNC API and posts each returned info, plus duplicate node-name
 * warnings, under one summary line in the output panel. On every idle pass pending render and
 * redraw work runs, and public CMD_Update_, TB_Update_ and CMD_Invoke_ handlers are found by name
 * through reflection and called for each toolbar tool.
 */
using Aga.Controls.Tree;
using BrateTor.SimNCApiBasics;
using BrateTor.SimNCMachineApi;
using Machine = BrateTor.SimNCMachineApi.Machine;
using gdml;
using BrateTor;
using BrateTor.Extensions;
using gdml.Gfx;
using gdml.IO;
using gdml.Nodes;
using gdml.Nodes.V01_00;
using gdml.Nodes.V02_00;
using Infragistics.Win.UltraWinToolbars;
using ALDATO.Design;
using ALDATO.Document_Panels;
using ALDATO.MDI;
using ALDATO.Properties;
using Resources = ALDATO.Properties.Resources;
using ALDATO.TreeNodes;
using ALDATO.TreeNodes.V01_00;
using ALDATO.TreeNodes.V02_00;
using ALDATO.Visitors;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Media;
using Cursor = System.Windows.Forms.Cursor;
using Path = System.IO.Path;
using StringBuilder = System.Text.StringBuilder;
using MatingLib;
using ILog = MatingLib.ILog;
using StackTrace = System.Diagnostics.StackTrace;
using ALDATO.API;
using ALDATO.PluginDefs;
using Bitmap = System.Drawing.Bitmap;
using Control = System.Windows.Forms.Control;
using Exception = System.Exception;
using ThreadState = System.Threading.ThreadState;
using TreeNode = Aga.Controls.Tree.TreeNode;
using Window = System.Windows.Window;

namespace ALDATO
{
    public partial class GdmlView : MDIView, IGdmlView
    {
        /// <summary>
        /// Returns false for a null or unregistered master. Entries are only created in
        /// Tree_SelectionChanged, when a tool with a wire partner is selected.
        /// </summary>
        public bool GetShowWire(TN_CutterShape wireMaster)
        {
            if (wireMaster == null)
                return false;
            
            ShowWireInfo value;
            if (!showWireList.TryGetValue(wireMaster, out value))
                return false;

            return value.show;
        }

        /// <summary>
        /// Only changes an existing entry; an unregistered master is ignored, not added.
        /// </summary>
        public void SetShowWire(TN_CutterShape wireMaster, bool value)
        {
            if (wireMaster == null)
                return;

            ShowWireInfo info;
            if (!showWireList.TryGetValue(wireMaster, out info))
                return;

            info.show = value;
            // Re-applies render properties so the new wire visibility is drawn at once.
            SetRenderProperties();
        }

        /// <summary>
        /// Outline angle, width and colour come from the user settings and are applied for every
        /// state, Default included. Default then leaves visibility, transparency and outline mode
        /// as they were. The transparency argument is used only by Transparent, and Wireframe
        /// ignores the edges flag.
        /// </summary>
        private static void SetGeometryState(RenderTree renderTree, MachineNodeBase machineNode, GeometryState gs, bool edges, double transparency)
        {
            var s = Properties.Settings.Default;
            var md = new SMachineNodeData(machineNode);
            renderTree.SetOutlineProperties(md, s.EdgeAngle, s.LineWidth, new SColor(s.LineColor), 1.0, true);

            switch (gs)
            {
                case GeometryState.Default:
                    break;
                case GeometryState.Hidden:
                    // Hidden still sets transparency and outline mode, so both are already set if
                    // the node is made visible again.
                    renderTree.SetVisible(md, false, true);
                    renderTree.SetTransparency(md, 1.0, true);
                    renderTree.SetOutline(md, edges ? EOutlineMode.OUTLINE : EOutlineMode.DISABLED, true);
                    break;
                case GeometryState.Solid:
                    renderTree.SetVisible(md, true, true);
                    renderTree.SetTransparency(md, 1.0, true);
                    renderTree.SetOutline(md, edges ? EOutlineMode.OUTLINE : EOutlineMode.DISABLED, true);
                    break;
                case GeometryState.Transparent:
                    renderTree.SetVisible(md, true, true);
                    renderTree.SetTransparency(md, transparency, true);
                    renderTree.SetOutline(md, edges ? EOutlineMode.OUTLINE : EOutlineMode.DISABLED, true);
                    break;
                case GeometryState.Wireframe:
                    renderTree.SetVisible(md, true, true);
                    renderTree.SetTransparency(md, 1.0, true);
                    renderTree.SetOutline(md, EOutlineMode.WIREFRAME, true);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// The render root defaults to the one on the tree's first top-level node and is replaced
        /// by the first selected node's. A node whose tag is not a TN ends the handler before the
        /// document is told about the selection.
        /// </summary>
        internal void Tree_SelectionChanged(object sender, EventArgs e)
        {
            var ta = sender as TreeViewAdv;
            if (ta == null)
                return;

            API.IRenderRoot renderRoot = null;
            if (ta.Root.Children.Count > 0)
            {
                var rootNode = ta.Root.Children[0].Tag as TN;
                if (rootNode == null)
                    return;
                
                renderRoot = rootNode.RenderRoot;
            }

            if (ta.SelectedNodes.Count > 0)
            {
                var n = ta.SelectedNodes[0].Tag as TN;
                if (n == null)
                    return;

                renderRoot = n.RenderRoot;
            }

            // The NeedRedraw handler moves from the old root to the new one, so only the shown
            // root can trigger redraws. If the tree is empty and nothing is selected, the root
            // becomes null and no handler stays attached.
            if (RenderRoot != renderRoot)
            {
                if (RenderRoot != null)
                    RenderRoot.NeedRedraw -= new EventHandler(rr_NeedRedraw);

                RenderRoot = renderRoot;

                if (RenderRoot != null)
                    RenderRoot.NeedRedraw += new EventHandler(rr_NeedRedraw);

                UpdateRenderRoot();
                Program.AddUpdateActions(UpdateActions.AxisListPanel);
            }

            Document.SelectionChanged(ta.SelectedNodes);

            // The old selection is copied first so that, after CurrentNodes is rebuilt from the
            // overview tree, only the nodes that changed get notified.
            var oldSelected = new List<MachineNodeBase>(CurrentNodes);
            CurrentNodes.Clear();
            foreach (var l in OverviewPanel.Tree.SelectedNodes)
            {
                var n = l.Tag as TN;
                if (n == null)
                    continue;

                if (n.GetMachineNode() == null)
                    continue;

                CurrentNodes.Add(n.GetMachineNode());

                // A tool with a WireSlave is the master side, and one with a WireMaster is the
                // slave side. Each side's first cutter shape is looked up. If the slave side has
                // none, the master is cleared and no entry is made.
                if (n as TN_Tool != null)
                {
                    ShowWireInfo wireInfo;
                    var tool = n as TN_Tool;
                    TN_CutterShape wireMaster = null;

                    TN_CutterShape wireSlave = null;

                    var fcs = new VFind<TN_CutterShape>();
                    if (tool.WireSlave != null)
                    {
                        if (fcs.Apply(tool))
                            wireMaster = fcs.FoundNodes[0];

                        if (fcs.Apply(tool.WireSlave))
                            wireSlave = fcs.FoundNodes[0];
                        else
                            wireMaster = null;
                    }
                    else if (tool.WireMaster != null)
                    {
                        if (fcs.Apply(tool.WireMaster))
                            wireMaster = fcs.FoundNodes[0];

                        if (fcs.Apply(tool))
                            wireSlave = fcs.FoundNodes[0];
                        else
                            wireMaster = null;
                    }
                    // An entry is created only once per master and starts hidden. Later selections
                    // keep the existing entry, so a chosen show state survives reselection.
                    if (wireMaster != null)
                    {
                        if (!showWireList.TryGetValue(wireMaster, out wireInfo))
                        {
                            showWireList[wireMaster] = wireInfo = new ShowWireInfo();
                            wireInfo.show = false;
                            wireInfo.wireMaster = wireMaster;
                            wireInfo.wireSlave = wireSlave;
                        }
                    }
                }
            }

            // Nodes that left the selection hear WasSelected(false); nodes with no tree node are
            // skipped.
            foreach (var n in oldSelected.Except(CurrentNodes))
            {
                var tn = TN.FromMachineNode(n);
                if (tn != null)
                    tn.WasSelected(false);
            }

            // Only nodes that are newly selected hear WasSelected(true); nodes that stay selected
            // get no call.
            foreach (var n in CurrentNodes.Except(oldSelected))
            {
                var tn = TN.FromMachineNode(n);
                if (tn != null)
                    tn.WasSelected(true);
            }

            SetRenderProperties();
        }

        /// <summary>
        /// Counts from the most recent VerifyMachine or VerifyMachineComponent run.
        /// </summary>
        public void GetValidationResults(out Int32 warnings, out Int32 errors)
        {
            warnings = validationWarnings;
            errors = validationErrors;
        }

        public void VerifyMachine()
        {
            // Verification runs only from the Unknown state; the state is set to Ok, Errors or
            // Warnings at the end, so a repeat call does nothing until something resets it to
            // Unknown.
            if (Document.VerificationState != VerificationState.Unknown)
                return;

            // Both counters are reset because OutputInfo, VerifyMachineByApi and
            // VerifyNodeNameUniqueness add to them during this run.
            validationWarnings = 0;
            validationErrors = 0;

            MessageType messageType = MessageType.Success;

            var output = Document.OutputPanel;
            // Messages from the previous run share this tag and are removed, so the output shows
            // only the latest run.
            output.RemoveMessagesByTag(Resources.MSG_NavigationVerificationTag);
            var mainLine = output.AddMessage(Resources.MSG_NavigationVerificationTag, null, MessageType.Information, string.Format(Resources.MSG_MachineVerification, Document.SelectedConfiguration.ConfigurationName));

            // When the selected configuration is Configuration.Empty, an empty name is passed on
            // to the API.
            var configurationName = "";
            if (Document.SelectedConfiguration != Configuration.Empty)
                configurationName = Document.SelectedConfiguration.ConfigurationName;

            // OutputInfo is called once per returned info. It posts child messages under mainLine
            // and adds to the warning and error counters.
            var results = Program.ForEach(VerifyMachineByApi(Document.RootNode, configurationName), I => 
            {
                messageType = Max(messageType, OutputInfo(Resources.MSG_NavigationVerificationTag, this, output, mainLine, I));
            });

            VerifyNodeNameUniqueness(OverviewPanel.Tree.Root.Tag as TN, mainLine, ref validationWarnings);

            // The outcome comes from the counters, not from messageType, and errors outrank
            // warnings. For example, 0 errors and 2 warnings give a Warning line and
            // VerificationState.Warnings.
            if (validationErrors == 0 && validationWarnings == 0)
            {
                mainLine.MessageType = MessageType.Success;
                mainLine.Message += Environment.NewLine + string.Format(Resources.MSG_MachineVerificationResult, validationErrors, validationWarnings);
                output.OnStructureChanged();
                Document.VerificationState = VerificationState.Ok;
            }
            else if (validationErrors > 0)
            {
                mainLine.MessageType = MessageType.Error;
                mainLine.Message += Environment.NewLine + string.Format(Resources.MSG_MachineVerificationResult, validationErrors, validationWarnings);
                output.OnStructureChanged();
                Document.VerificationState = VerificationState.Errors;
            }
            else
            {
                mainLine.MessageType = MessageType.Warning;
                mainLine.Message += Environment.NewLine + string.Format(Resources.MSG_MachineVerificationResult, validationErrors, validationWarnings);
                output.OnStructureChanged();
                Document.VerificationState = VerificationState.Warnings;
            }

            // Brings the output panel forward so the result is visible.
            output.Activate();
        }

        /// <summary>
        /// Round-trips the document through the SimNC API: it is saved to a temporary file,
        /// reopened as Gdml, turned into a machine description for the named configuration, and
        /// then into a machine. The first step that fails throws a SimNCException. Its info is
        /// recorded and counted as one error, and the later steps are skipped.
        /// </summary>
        private IEnumerable<BSInfo> VerifyMachineByApi(__Node rootNode, string configurationName)
        {
            var saver = new GdmlSaver(rootNode);
            // GetTempFileName creates an empty file. It is renamed to carry the SIMNC extension,
            // and fileName is changed to match.
            string fileName = System.IO.Path.GetTempFileName();
            System.IO.File.Move(fileName, fileName + Extension.SIMNC);
            fileName += Extension.SIMNC;
            
            Gdml gdml = null;
            MachineDescription machineDescription = null;
            Machine machine = null;
            
            var infos = new List<BSInfo>();
            try
            {
                // fileName is passed by ref, so the cleanup below deletes whatever name the saver
                // finally used.
                saver.SaveToFile(ref fileName);
                // Unlike the later steps, the info from opening the file is not added to the
                // returned list.
                Gdml.OpenFromFile(fileName, out gdml).Throw();
                infos.Add(MachineDescription.LoadFromGdml(gdml, configurationName, out machineDescription).ThrowOnError());
                infos.Add(Machine.Create(machineDescription, out machine).ThrowOnError());
            }
            catch (SimNCException ex)
            {
                validationErrors++;
                infos.Add(ex.Info);
                return infos;
            }
            finally
            {
                if (System.IO.File.Exists(fileName))
                {
                    System.IO.File.Delete(fileName);
                }

                if (machine != null && machine.IsValid)
                {
                    BrateTor.SimNCMachineApi.Global.DestroyRecursive(machine).GetBSInfo();
                }
                
                if (machineDescription != null && machineDescription.IsValid)
                {
                    BrateTor.SimNCMachineApi.Global.DestroyRecursive(machineDescription).GetBSInfo();
                }
                
                if (gdml != null && gdml.IsValid)
                {
                    gdml.Dispose();
                }
            }

            return infos;
        }
        /// <summary>
        /// Same flow and outcome rules as VerifyMachine, but it checks the document as a single
        /// machine component, with no configuration.
        /// </summary>
        public void VerifyMachineComponent()
        {
            if (Document.VerificationState != VerificationState.Unknown)
                return;

            validationWarnings = 0;
            validationErrors = 0;

            var output = Document.OutputPanel;
            output.RemoveMessagesByTag(Resources.MSG_NavigationVerificationTag);
            var mainLine = output.AddMessage(Resources.MSG_NavigationVerificationTag, null, MessageType.Information, Resources.MSG_MachineComponentVerification);

            MessageType messageType = MessageType.Success;
            var results = Program.ForEach(
                VerifyMachineComponentByApi(Document.RootNode),
                I => 
                {
                    messageType = Max(messageType, OutputInfo(Resources.MSG_NavigationVerificationTag, this, output, mainLine, I));
                });

            VerifyNodeNameUniqueness(OverviewPanel.Tree.Root.Tag as TN, mainLine, ref validationWarnings);

            if (validationErrors == 0 && validationWarnings == 0)
            {
                mainLine.MessageType = MessageType.Success;
                mainLine.Message += Environment.NewLine + string.Format(Resources.MSG_MachineVerificationResult, validationErrors, validationWarnings);
                output.OnStructureChanged();
                Document.VerificationState = VerificationState.Ok;
            }
            else if (validationErrors > 0)
            {
                mainLine.MessageType = MessageType.Error;
                mainLine.Message += Environment.NewLine + string.Format(Resources.MSG_MachineVerificationResult, validationErrors, validationWarnings);
                output.OnStructureChanged();
                Document.VerificationState = VerificationState.Errors;
            }
            else
            {
                mainLine.MessageType = MessageType.Warning;
                mainLine.Message += Environment.NewLine + string.Format(Resources.MSG_MachineVerificationResult, validationErrors, validationWarnings);
                output.OnStructureChanged();
                Document.VerificationState = VerificationState.Warnings;
            }

            output.Activate();
        }

        /// <summary>
        /// Saves the document to a temporary SIMNC file, opens it, builds a component from it and
        /// validates it. All three infos are returned. The first failure is recorded as one error
        /// and ends the sequence.
        /// </summary>
        private IEnumerable<BSInfo> VerifyMachineComponentByApi(__Node rootNode)
        {
            var saver = new GdmlSaver(rootNode);
            string fileName = System.IO.Path.GetTempFileName();
            System.IO.File.Move(fileName, fileName + Extension.SIMNC);
            fileName += Extension.SIMNC;

            Gdml gdml = null;
            MachineNodeBase machineComponent = null;
            var infos = new List<BSInfo>();
            
            try
            {
                saver.SaveToFile(ref fileName);
                infos.Add(Gdml.OpenFromFile(fileName, out gdml).ThrowOnError());
                infos.Add(MachineNodeBase.CreateComponentFromGdml(gdml, null, out machineComponent).ThrowOnError());
                infos.Add(machineComponent.ValidateComponent().ThrowOnError());
            }
            catch (SimNCException ex)
            {
                validationErrors++;
                infos.Add(ex.Info);
                return infos;
            }
            finally
            {
                if (System.IO.File.Exists(fileName))
                {
                    System.IO.File.Delete(fileName);
                }

                // Objects are released in reverse order of creation, after the temporary file has
                // been deleted.
                if (machineComponent != null && machineComponent.IsValid)
                {
                    BrateTor.SimNCMachineApi.Global.DestroyRecursive(machineComponent);
                }

                if (gdml != null && gdml.IsValid)
                {
                    gdml.Dispose();
                }
            }

            return infos;
        }
        /// <summary>
        /// Groups nodes by full name and posts one warning per node that shares its name. For
        /// example, three nodes with the same full name add three warnings. Only TN__Node entries
        /// in a group are reported.
        /// </summary>
        private void VerifyNodeNameUniqueness(TN node, MessageLine mainLine, ref int warnings)
        {
            var d = new Dictionary<string, List<TN>>();
            VerifyNodeNameUniqueness(node, d);
            foreach (var kv in d)
            {
                if (kv.Value.Count > 1)
                {
                    foreach (var n in kv.Value.OfType<TN__Node>())
                    {
                        Document.OutputPanel.AddMessage($"TN.Id: {node.Id}", this, mainLine, MessageType.Warning, n, null, Resources.MSG_NodeNameNotUnique.@_(kv.Key));
                        warnings++;
                    }
                }
            }
        }
        /// <summary>
        /// Cases are tested in order, so shapes and groups are never registered, yet their children
        /// are still visited by the loop after the switch. Nodes with an empty NodeName are
        /// skipped, and the key is FullNodeName.
        /// </summary>
        private void VerifyNodeNameUniqueness(TN node, Dictionary<string, List<TN>> map)
        {
            switch (node)
            {
                case TN__ShapeBase _:
                    break;
                
                case TN_Group _:
                    break;
                
                case TN__Node n:
                    if (!string.IsNullOrEmpty(n.NodeName))
                    {
                        string name = n.FullNodeName;
                        if (!map.TryGetValue(name, out List<TN> list))
                        {
                            list = map[name] = new List<TN>();
                        }

                        list.Add(node);
                    }
                    break;
            }

            foreach (var c in node.Children)
                VerifyNodeNameUniqueness(c, map);
        }
        /// <summary>
        /// Returns whichever type has the larger underlying integer value.
        /// </summary>
        private MessageType Max(MessageType a, MessageType b)
        {
            return (MessageType)Math.Max((int)a, (int)b);
        }

        /// <summary>
        /// An info with no entries that did not strictly succeed becomes one message of its own
        /// text: a warning if WithWarning is set, otherwise an error. Each entry is then posted and
        /// counted. messageType carries over between entries, so an entry that is neither a warning
        /// nor an error is posted with the previous type. The type returned is the last one
        /// assigned.
        /// </summary>
        private MessageType OutputInfo(string tag, GdmlView view, OutputPanel output, MessageLine mainLine, BSInfo I)
        {
            var messageType = MessageType.Success;

            if (I.Count == 0)
            {
                if (!I.SucceededStrictly)
                {
                    if (I.WithWarning)
                    {
                        messageType = MessageType.Warning;
                        validationWarnings++;
                    }
                    else
                    {
                        messageType = MessageType.Error;
                        validationErrors++;
                    }
                    var ml = output.AddMessage(tag, view, mainLine, messageType, null, null, I.Text);
                }
            }

            foreach (var l in I)
            {
                if (l.IsWarning == true)
                {
                    messageType = MessageType.Warning;
                    validationWarnings++;
                }
                else if (l.IsError == true)
                {
                    messageType = MessageType.Error;
                    validationErrors++;
                }

                // The API objects are destroyed before their infos are read, so an object that is
                // no longer valid is replaced by the node name stored with the entry.
                object node1 = l.O1;
                if (l.O1 != null)
                {
                    if (!l.O1.IsValid)
                        node1 = l.NodeName1;
                }

                object node2 = l.O2;
                if (l.O2 != null)
                {
                    if (!l.O2.IsValid)
                        node2 = l.NodeName2;
                }

                // Node names found in the text fill only the references that are still null. For
                // example, with two matches, a null O1 and a valid O2, node1 takes the first match
                // and node2 keeps O2.
                var matches = rxFullNodeName.Matches(l.MessageText);

                if (node1 == null && matches.Count > 0)
                {
                    node1 = matches[0].Groups["node"].Value;
                }

                if (node2 == null && matches.Count > 1)
                {
                    node2 = matches[1].Groups["node"].Value;
                }

                output.AddMessage(tag, view, mainLine, messageType, node1, node2, l.MessageText);
            }
            return messageType;
        }

        /// <summary>
        /// Attached only to the current render root in Tree_SelectionChanged.
        /// </summary>
        private void rr_NeedRedraw(object sender, EventArgs e)
        {
            UpdateRenderRoot();
        }

        /// <summary>
        /// Looks up a public method with the signature (ToolClickEventArgs, string) by name. The
        /// lookup result is cached even when it is null, so a tool without a handler is silently
        /// skipped after the first search. Nested TargetInvocationExceptions are logged layer by
        /// layer, and the innermost exception is rethrown.
        /// </summary>
        private void InvokeToolMethod(string methodName, ToolClickEventArgs e, string tag)
        {
            MethodInfo method;
            if (!_methodMap.TryGetValue(methodName, out method))
            {
                method = GetType().GetMethod(methodName, new Type[] { typeof(ToolClickEventArgs), typeof(string) });
                _methodMap[methodName] = method;
            }

            if (method == null)
                return;

            try
            {
                method.Invoke(this, new object[] { e, tag });
            }
            catch (Exception ex)
            {
                while (ex is TargetInvocationException)
                {
                    Program.LogException(ex);
                    ex = ex.InnerException;
                }

                if (ex != null)
                    throw ex;
            }
        }

        /// <summary>
        /// Same lookup and unwrapping as InvokeToolMethod for (UltraToolbar) handlers. The cache is
        /// shared, and the distinct TB_ and CMD_ prefixes keep the keys apart.
        /// </summary>
        private void InvokeToolbarMethod(string methodName, UltraToolbar toolbar)
        {
            MethodInfo method;
            if (!_methodMap.TryGetValue(methodName, out method))
            {
                method = GetType().GetMethod(methodName, new Type[] { typeof(UltraToolbar) });
                _methodMap[methodName] = method;
            }

            if (method == null)
                return;

            try
            {
                method.Invoke(this, new object[] { toolbar });
            }
            catch (Exception ex)
            {
                while (ex is TargetInvocationException)
                {
                    Program.LogException(ex);
                    ex = ex.InnerException;
                }

                if (ex != null)
                    throw ex;
            }
        }

        /// <summary>
        /// Render properties are applied before any redraw, and the bounding box is checked before
        /// drawing. Redraw waits until the panel's window handle exists.
        /// </summary>
        public override void OnIdle()
        {
            if (Program.UpdateNeeded(UpdateActions.RenderProperties))
                SetRenderProperties();

            if (Program.UpdateNeeded(UpdateActions.Redraw))
            {
                if (gdmlPanel.IsHandleCreated)
                {
                    gdmlPanel.CheckBB();
                    gdmlPanel.Redraw();
                }
            }

            if (Program.UpdateNeeded(UpdateActions.CheckBB))
                gdmlPanel.CheckBB();

            if (Program.UpdateNeeded(UpdateActions.Navigation))
                gdmlPanel.SetNavigationSchema(Program.navSchema);

            // Each tool's CMD_Update_ handler runs with the part of its key after '#' as tag. For
            // example, the key "ToggleMeasuringMode#x" calls CMD_Update_ToggleMeasuringMode with
            // tag "x".
            foreach (ToolBase tool in gdmlViewToolbarsManager.Tools)
            {
                string key = tool.Key;
                string tag;
                SplitKey(ref key, out tag);
                InvokeToolMethod("CMD_Update_" + key, new ToolClickEventArgs(tool, null), tag);
            }

            foreach (UltraToolbar toolbar in gdmlViewToolbarsManager.Toolbars)
            {
                InvokeToolbarMethod("TB_Update_" + toolbar.Key, toolbar);
            }

            if (Program.UpdateNeeded(UpdateActions.UpdateTreeNode))
                OverviewPanel.UpdateTreeView();

            if (Program.UpdateNeeded(UpdateActions.ViewAll))
            {
                gdmlPanel.ViewAll();
                gdmlPanel.Redraw();
            }

            // The axis list is disabled while the view is in a mode.
            Document.AxisListPanel.Enabled = !IsInMode;
            base.OnIdle();
        }

        /// <summary>
        /// Re-reads the background colour from the settings, then re-applies render properties and
        /// the bounding box before drawing.
        /// </summary>
        public override void FullRedraw()
        {
            gdmlPanel.BackColor = Properties.Settings.Default.View_BackColor1;
            SetRenderProperties();
            gdmlPanel.CheckBB();
            gdmlPanel.Redraw();
        }

        private void viewToolbarsManager_ToolClick(object sender, ToolClickEventArgs e)
        {
            // Clicks that arrive while Program.IsOnIdle is set are ignored, so tool-state updates
            // made during the idle pass do not run commands.
            if (Program.IsOnIdle)
                return;

            try
            {
                string key = e.Tool.Key;
                string tag;
                SplitKey(ref key, out tag);
                InvokeToolMethod("CMD_Invoke_" + key, e, tag);
            }
            catch (TargetInvocationException ex)
            {
                Program.LogException(ex);
                throw ex.InnerException;
            }
        }

        /// <summary>
        /// Splits only when there is exactly one '#'. With none, or with more than one, as in
        /// "A#B#C", the key stays whole and tag stays null.
        /// </summary>
        private static void SplitKey(ref string key, out string tag)
        {
            tag = null;
            var parts = key.Split('#');
            if (parts.Length == 2)
            {
                key = parts[0];
                tag = parts[1];
            }
        }

        public void TB_Update_Positioning(UltraToolbar toolbar)
        {
            // The positioning toolbar is visible only while positioning is active.
            toolbar.Visible = IsPositioning;
        }

        public void CMD_Update_ToggleMeasuringMode(ToolClickEventArgs e, string tag)
        {
            // Only state buttons are updated; their checked state mirrors IsMeasuring.
            if (e.Tool is StateButtonTool button)
                button.Checked = IsMeasuring;
        }

        public void CMD_Invoke_ToggleMeasuringMode(ToolClickEventArgs e, string tag)
        {
            if (IsMeasuring)
                EndMeasuring();
            else
                StartMeasuring();

            // Re-applies render properties because entering or leaving measuring changes what is
            // drawn.
            SetRenderProperties();
        }

        public void CMD_Invoke_FileInfo(ToolClickEventArgs e, string tag)
        {
            // Only V02_00 documents show file info; for other versions the command does nothing.
            if (Document is GdmlDocument_V02_00 document)
                document.ShowFileInfo();
        }

        public void CMD_Update_FileInfo(ToolClickEventArgs e, string tag)
        {
            // Hides the tool for documents other than V02_00; nothing here makes it visible again.
            if (Document.GdmlVersion != GdmlVersion.V02_00)
                e.Tool.SharedProps.Visible = false;
        }
    }
}
