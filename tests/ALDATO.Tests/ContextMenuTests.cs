using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ALDATO.MDI;
using ALDATO.TreeNodes;
using Infragistics.Win.UltraWinToolbars;
using Xunit;
using static ALDATO.Tests.MainWindow;

namespace ALDATO.Tests
{
    /// <summary>
    /// The context menus of the views' trees and the output panel, opened the way the program opens
    /// them and their entries clicked through the toolbars manager's own click event.
    /// </summary>
    public class ContextMenuTests : IClassFixture<MainWindow>
    {
        /// <summary>Opens the tree's context menu by its own opening path (a right click's, without
        /// the menu strip, which Mono opens only on a shown tree) and gives its entries' keys.</summary>
        static List<string> OpenMenu(UltraToolbarsManager tbm, Control tree)
        {
            var menu = (PopupMenuTool)tbm.Tools[tbm.GetContextMenuUltra(tree)];
            menu.ShowPopup();
            menu.ClosePopup();
            return menu.Tools.Cast<ToolBase>().Select(t => t.Key).ToList();
        }

        /// <summary>Clicks the entry through the manager's click event.</summary>
        static List<Form> ClickEntry(UltraToolbarsManager tbm, string key) => Modal(() =>
            typeof(UltraToolbarsManager).GetMethod("OnToolClick", BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { typeof(ToolClickEventArgs) }, null)
                .Invoke(tbm, new object[] { new ToolClickEventArgs(tbm.Tools[key], null) }));

        static ToolBase Entry(UltraToolbarsManager tbm, Control tree, string key) =>
            ((PopupMenuTool)tbm.Tools[tbm.GetContextMenuUltra(tree)]).Tools[key];

        static Aga.Controls.Tree.TreeNodeAdv Row(Aga.Controls.Tree.TreeViewAdv tree, object tag) =>
            tree.AllNodes.First(n => n.Tag == tag || (n.Tag as TN)?.GdmlNode == tag);

        /// <summary>The machine view's tree: a node's insert item, given by its node to the menu,
        /// puts the new node below it, where the tree shows it selected. The parent's own entry
        /// after it stands under a hidden (empty) key: filling the menu stops there.</summary>
        [Fact]
        public void MachineTree_InsertItem_PutsTheNewNodeBelowTheSelectedOne()
        {
            var view = New<GdmlView>(".gdz#resGdzV2");
            var tree = view.OverviewPanel.Tree;
            var tbm = view.gdmlViewToolbarsManager;
            tree.SelectedNode = Row(tree, view.Document.KeyNode);
            Assert.IsType<ArgumentNullException>(Record.Exception(() => OpenMenu(tbm, tree)).InnerException);

            ClickEntry(tbm, "BTN_IFT_Adapter");

            var adapter = Assert.IsType<gdml.Nodes.V01_00.Adapter>(((gdml.Nodes.V01_00.MachineDefinition)view.Document.KeyNode).Machine.Child);
            Assert.Same(adapter, (tree.SelectedNode?.Tag as TN)?.GdmlNode);
        }

        /// <summary>On several nodes the machine tree's menu gives only the view's edit tools,
        /// whose clicks reach the view's handlers.</summary>
        [Fact]
        public void MachineTree_OnSeveralNodes_GivesTheViewsEditTools()
        {
            var view = New<GdmlView>(".gdz#resGdzV2");
            var tree = view.OverviewPanel.Tree;
            var tbm = view.gdmlViewToolbarsManager;
            var parent = Row(tree, view.Document.KeyNode).Tag is TN definition ? definition.AddChild(new gdml.Nodes.V01_00.Adapter()) : null;
            var a = new gdml.Nodes.V01_00.Adapter();
            var b = new gdml.Nodes.V01_00.Adapter();
            parent.AddChild(a);
            parent.AddChild(b);
            Idle();
            tree.ExpandAll();
            tree.SelectedNode = Row(tree, a);
            typeof(Aga.Controls.Tree.TreeViewAdv).GetMethod("ToggleSelection", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(tree, new object[] { Row(tree, b) });
            Idle();

            Assert.Equal(new[] { "Rename", "Edit_Cut", "Edit_Copy", "Edit_Paste", "Edit_Delete" }, OpenMenu(tbm, tree));
            ClickEntry(tbm, "Edit_Delete");

            Assert.Empty(((gdml.Nodes.V01_00.Adapter)parent.GdmlNode).Children);
        }

        /// <summary>Right-clicks the line's first node in the output panel; gives the menu shown.</summary>
        static ContextMenuStrip RightClick(Document_Panels.OutputPanel panel, PluginDefs.MessageLine line)
        {
            var tree = Field<Aga.Controls.Tree.TreeViewAdv>(panel, "treeView");
            panel.Size = new System.Drawing.Size(600, 200);
            panel.CreateControl();
            tree.ExpandAll();
            var at = Enumerable.Range(0, 100).SelectMany(y => Enumerable.Range(0, 120).Select(x => new System.Drawing.Point(x * 5, y * 2)))
                .First(p => tree.GetNodeControlInfoAt(p) is var i && i.Node?.Tag == line && (i.Control as Aga.Controls.Tree.NodeControls.BindableControl)?.DataPropertyName == "NodeName1");
            foreach (var raise in new[] { "OnMouseDown", "OnMouseUp" })
                typeof(Control).GetMethod(raise, BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(tree, new object[] { new MouseEventArgs(MouseButtons.Right, 1, at.X, at.Y, 0) });
            // Mono keeps its tool strips in this list; the menu is the one shown last.
            return ((List<WeakReference>)typeof(ToolStripManager).GetField("toolstrips", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null))
                .Select(w => w.Target).OfType<ContextMenuStrip>().Last(c => c.Visible);
        }

        /// <summary>A right click on a message in the output panel opens its view's menu, whose
        /// entry copies the full name of the node of the column clicked.</summary>
        [Fact]
        public void OutputPanel_RightClickOnAMessage_CopiesTheNodesName()
        {
            var view = New<GdmlView>(".gdz#resGdzV2");
            var panel = view.Document.OutputPanel;
            var node = new gdml.Nodes.V01_00.Adapter { NodeName = "A1" };
            ((gdml.Nodes.V01_00.MachineDefinition)view.Document.KeyNode).Machine.Child = node;
            var line = panel.AddMessage("test", view, null, PluginDefs.MessageType.Warning, node, null, "message");
            Clipboard.Clear();

            var strip = RightClick(panel, line);
            strip.Items[0].PerformClick();
            strip.Close();

            Assert.Equal(node.FullNodeName, Clipboard.GetText());
        }

        /// <summary>On a collision, with a configuration that includes its pairs, the menu adds the
        /// pair to the obstacles and takes its message away.</summary>
        [Fact]
        public void OutputPanel_RightClickOnACollision_AddsThePair()
        {
            var view = New<GdmlView>(".gdz#resGdzV2");
            var doc = view.Document;
            var panel = doc.OutputPanel;
            var a = new gdml.Nodes.V01_00.Adapter { NodeName = "A1" };
            var b = new gdml.Nodes.V01_00.Adapter { NodeName = "B1" };
            a.Children.Add(b);
            ((gdml.Nodes.V01_00.MachineDefinition)doc.KeyNode).Machine.Child = a;
            var configuration = new gdml.Nodes.V01_00.Configuration { ConfigurationName = "C1" };
            configuration.CollisionData.ObstacleType = gdml.Nodes.ObstacleType.Include;
            doc.SelectedConfiguration = configuration;
            var group = panel.GetMessageLine(PluginDefs.MessageLine.tagCollisions, PluginDefs.MessageType.Error, "collisions");
            var line = panel.AddMessage("A1_B1", view, group, PluginDefs.MessageType.Error, a, b, "collision");

            var strip = RightClick(panel, line);
            Assert.Equal(2, strip.Items.Count);
            Modal(() => strip.Items[1].PerformClick());
            strip.Close();

            var pair = Assert.IsType<gdml.Nodes.V01_00.ObstaclePair>(Assert.Single(configuration.CollisionData.Obstacles));
            Assert.Equal(new[] { a.FullNodeName, b.FullNodeName }, new[] { pair.FirstNodeName, pair.SecondNodeName });
            Assert.False(group.Contains(line));
        }

        /// <summary>The configuration panel's collision mode is the one the menu reads: a new
        /// configuration shows the add radio checked, and the remove radio gives the menu's remove
        /// entry, which takes the pair out of the obstacles.</summary>
        [Fact]
        public void OutputPanel_RemoveRadioOfTheConfiguration_RemovesThePair()
        {
            var view = New<GdmlView>(".gdz#resGdzV2");
            var doc = view.Document;
            var a = new gdml.Nodes.V01_00.Adapter { NodeName = "A1" };
            var b = new gdml.Nodes.V01_00.Adapter { NodeName = "B1" };
            a.Children.Add(b);
            var md = (gdml.Nodes.V01_00.MachineDefinition)doc.KeyNode;
            md.Machine.Child = a;
            var configuration = new gdml.Nodes.V01_00.Configuration { ConfigurationName = "C1" };
            configuration.CollisionData.Obstacles.Add(new gdml.Nodes.V01_00.ObstaclePair { FirstNodeName = "A1", SecondNodeName = "B1" });
            (md.MachineData ??= new gdml.Nodes.V01_00.MachineData()).Configuration.Add(configuration);
            doc.SelectedConfiguration = configuration;
            doc.ConfigurationPanel.UpdateConfigurationPanel();
            Assert.True(Field<RadioButton>(doc.ConfigurationPanel, "rbObstaclesAdd").Checked);
            Field<RadioButton>(doc.ConfigurationPanel, "rbObstaclesRem").PerformClick();
            var group = doc.OutputPanel.GetMessageLine(PluginDefs.MessageLine.tagCollisions, PluginDefs.MessageType.Error, "collisions");
            var line = doc.OutputPanel.AddMessage("A1_B1", view, group, PluginDefs.MessageType.Error, a, b, "collision");

            var strip = RightClick(doc.OutputPanel, line);
            Assert.Equal(Properties.Resources.MN_RemoveCollisionPair, strip.Items[1].Text);
            strip.Items[1].PerformClick();
            strip.Close();

            Assert.Empty(configuration.CollisionData.Obstacles);
        }

        /// <summary>The controller view's tree: the edit tools of its menu, under the view's keys,
        /// reach the view's copy, paste, cut and delete.</summary>
        [Fact]
        public void ControllerTree_EditTools_CopyPasteCutAndDelete()
        {
            var view = New<GdmlView_CD>(".gdml#GDML_CD");
            var tree = view.OverviewPanel.Tree;
            var tbm = Field<UltraToolbarsManager>(view.OverviewPanel, "gdmlOverviewCDToolbarsManager");
            var map = tree.AllNodes.Select(n => n.Tag).OfType<TreeNodes.V01_00.TN_ToolDataMap>().First();
            var tools = ((gdml.Nodes.V01_00.ToolDataMap)map.GdmlNode).Tools;
            Action<object> select = tag => { tree.ExpandAll(); tree.SelectedNode = Row(tree, tag); Idle(); OpenMenu(tbm, tree); };
            select(map);
            ClickEntry(tbm, "BTN_IFT_CtrlTool1");
            var tool = Assert.Single(tools);

            select(tool);
            Assert.True(Entry(tbm, tree, "Edit_Copy").SharedProps.Enabled);
            ClickEntry(tbm, "Edit_Copy");
            select(map);
            ClickEntry(tbm, "Edit_Paste");
            Assert.Equal(2, tools.Count);
            select(tool);
            ClickEntry(tbm, "Edit_Cut");
            Assert.DoesNotContain(tool, tools);
            select(tools[0]);
            ClickEntry(tbm, "Edit_Delete");
            Assert.Empty(tools);
        }
    
        static List<Form> Click(GdmlView_CD view, string key)
        {
            var tbm = Field<UltraToolbarsManager>(view, "gdmlViewCDToolbarsManager");
            return Modal(() => view.gdmlViewToolbarsManager_ToolClick(tbm, new ToolClickEventArgs(tbm.Tools[key], null)));
        }

        /// <summary>The example machine (the test machine, in a new archive).</summary>
        static string ExampleMachine()
        {
            var file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".gdz");
            File.WriteAllBytes(file, Properties.Resources.resGdzV2);
            return Path.Combine(file, "Machine.gdml");
        }

        /// <summary>The controller view's machine tree: its menu's entry copies the full name of
        /// the selected node. The engine stand-in opens no archive entry, so no example machine loads: the
        /// tree gets the model the view gives it after a load, and the selection is kept from the
        /// view's handler, which finds the node in the render tree the stand-in doesn't build.</summary>
        [Fact]
        public void ControllerMachineTree_CopyFullName_CopiesTheNodesPath()
        {
            var view = New<GdmlView_CD>(".gdml#GDML_CD");
            var tree = Field<Aga.Controls.Tree.TreeViewAdv>(view, "treeView");
            var tbm = Field<UltraToolbarsManager>(view, "gdmlViewCDToolbarsManager");
            var machine = (gdml.Nodes.V01_00.MachineDefinition)((gdml.Nodes.V02_00.GDML)gdml.IO.GdmlFile.LoadFromFile(ExampleMachine(), out _)).Content.KeyNode;
            machine.Machine.Child = new gdml.Nodes.V01_00.Adapter { NodeName = "A1" };
            tree.Model = new Dialogs.Helpers.TreeModelAlias(gdml.Nodes.V01_00.Configuration.Empty, machine, false);
            tree.SelectionChanged -= (EventHandler)Delegate.CreateDelegate(typeof(EventHandler), view, "treeView_SelectionChanged");
            tree.ExpandAll();
            tree.SelectedNode = tree.AllNodes.Last();
            Clipboard.Clear();

            Assert.Equal(new[] { "CopyFullName" }, OpenMenu(tbm, tree));
            ClickEntry(tbm, "CopyFullName");

            Assert.Equal("/Machine/A1", Clipboard.GetText());
        }

        /// <summary>Verifying the controller needs an example machine: without one the view asks
        /// for it and gives no verdict.</summary>
        [Fact]
        public void ControllerVerify_WithoutAnExampleMachine_AsksForOne()
        {
            var view = New<GdmlView_CD>(".gdml#GDML_CD");
            var doc = (GdmlDocument_CD)view.Document;

            Assert.Equal("MessageBoxForm", Assert.Single(Click(view, "VerifyController")).GetType().Name);

            Assert.Equal(0, doc.OutputPanel.MessageCount);
            Assert.Equal(VerificationState.Unknown, doc.VerificationState);
        }

        /// <summary>Verifying the component map loads the example machine; one the engine can't
        /// open (the stand-in opens plain files only, not an archive's entry) is unlinked from the
        /// document and its error passed on.</summary>
        [Fact]
        public void ControllerVerifyComponentMap_OnAMachineTheEngineCannotOpen_UnlinksIt()
        {
            var view = New<GdmlView_CD>(".gdml#GDML_CD");
            var doc = (GdmlDocument_CD)view.Document;
            doc.ExampleMachinePath = ExampleMachine();

            Assert.Throws<BrateTor.SimNCException>(() => Click(view, "VerifyComponentMap"));

            Assert.Null(doc.ExampleMachinePath);
            Assert.Null(doc.Machine);
        }

        /// <summary>Opening the example machine in its own window goes through the licence check,
        /// which refuses; behind it the document manager opens the machine in a machine view.</summary>
        [Fact]
        public void ControllerOpenExampleMachine_RefusedByTheLicenceCheck_BehindItAMachineView()
        {
            var view = New<GdmlView_CD>(".gdml#GDML_CD");
            var doc = (GdmlDocument_CD)view.Document;
            doc.ExampleMachinePath = ExampleMachine();
            var opened = Main.DocManager.TemplateDict[".gdz"].Documents.Count;

            Assert.Equal("Security", Assert.Single(Click(view, "OpenMachineInVirtualALDATO")).Text);
            Assert.Equal(opened, Main.DocManager.TemplateDict[".gdz"].Documents.Count);

            string path = doc.ExampleMachinePath;
            Main.DocManager.OpenDocument<MDIDocument, MDIView>(ref path, out MDIDocument machineDoc, out MDIView machineView);
            Assert.IsType<GdmlView>(machineView);
            Assert.Equal(doc.ExampleMachinePath, machineDoc.Filename);
        }
    
        /// <summary>The controller view's edit shortcuts (Del, Ctrl+C, ...) act only while its
        /// trees or 3D panel have the focus, so that elsewhere the keys stay with the editor.</summary>
        [Fact]
        public void ControllerEditShortcut_WithoutTheTreesFocus_IsLeftToTheEditor()
        {
            var view = New<GdmlView_CD>(".gdml#GDML_CD");
            var tbm = Field<UltraToolbarsManager>(view, "gdmlViewCDToolbarsManager");
            var e = new BeforeShortcutKeyProcessedEventArgs(tbm.Tools["Edit_Delete"]);

            view.GetType().GetMethod("gdmlViewCDToolbarsManager_BeforeShortcutKeyProcessed", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(view, new object[] { tbm, e });

            Assert.True(e.Cancel);
        }

        /// <summary>The remove entry takes out the pair of the line's two nodes, stored under their
        /// full names as the add entry stores them, and no other pair of the first node.</summary>
        [Fact]
        public void OutputPanel_RemoveEntry_RemovesOnlyTheLinesPair()
        {
            var view = New<GdmlView>(".gdz#resGdzV2");
            var doc = view.Document;
            var a = new gdml.Nodes.V01_00.Adapter { NodeName = "A1" };
            var b = new gdml.Nodes.V01_00.Adapter { NodeName = "B1" };
            var c = new gdml.Nodes.V01_00.Adapter { NodeName = "C1" };
            a.Children.Add(b);
            a.Children.Add(c);
            ((gdml.Nodes.V01_00.MachineDefinition)doc.KeyNode).Machine.Child = a;
            var configuration = new gdml.Nodes.V01_00.Configuration { ConfigurationName = "C1" };
            configuration.CollisionData.ObstacleType = gdml.Nodes.ObstacleType.Exclude;
            var other = new gdml.Nodes.V01_00.ObstaclePair { FirstNodeName = a.FullNodeName, SecondNodeName = c.FullNodeName };
            configuration.CollisionData.Obstacles.Add(other);
            configuration.CollisionData.Obstacles.Add(new gdml.Nodes.V01_00.ObstaclePair { FirstNodeName = b.FullNodeName, SecondNodeName = a.FullNodeName });
            doc.SelectedConfiguration = configuration;
            var group = doc.OutputPanel.GetMessageLine(PluginDefs.MessageLine.tagCollisions, PluginDefs.MessageType.Error, "collisions");
            var line = doc.OutputPanel.AddMessage("A1_B1", view, group, PluginDefs.MessageType.Error, a, b, "collision");

            var strip = RightClick(doc.OutputPanel, line);
            strip.Items[1].PerformClick();
            strip.Close();

            Assert.Same(other, Assert.Single(configuration.CollisionData.Obstacles));
        }

        /// <summary>The controller tree's kinematics definition: its menu's submenu is not put
        /// into itself.</summary>
        [Fact]
        public void ControllerTree_KinematicsDefinitionMenu_SubmenuNotInItself()
        {
            var view = New<GdmlView_CD>(".gdml#GDML_CD");
            var tree = view.OverviewPanel.Tree;
            var tbm = Field<UltraToolbarsManager>(view.OverviewPanel, "gdmlOverviewCDToolbarsManager");
            var channel = tree.AllNodes.Select(n => n.Tag).OfType<TreeNodes.V01_00.TN_ChannelData>().Single().InsertItem(typeof(gdml.Nodes.V01_00.Channel));
            var kinematics = channel.InsertItem(typeof(gdml.Nodes.V01_00.KinematicsDefinition));
            tree.ExpandAll();
            tree.SelectedNode = Row(tree, kinematics);
            Idle();

            Assert.Contains("popup_Insert", OpenMenu(tbm, tree));
            Assert.DoesNotContain("popup_Insert", ((PopupMenuTool)tbm.Tools["popup_Insert"]).Tools.Cast<ToolBase>().Select(t => t.Key));
        }
    }
}
