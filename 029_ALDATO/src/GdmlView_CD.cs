using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BrateTor.OpenGL;
using BrateTor.SimNCApiBasics;
using BrateTor.SimNCApiGfx;
using BrateTor.SimNCControllerApi;
using BrateTor.SimNCMachineApi;
using Machine = BrateTor.SimNCMachineApi.Machine;
using MachineComponent = BrateTor.SimNCControllerApi.MachineComponent;
using gdml;
using gdml.Gfx;
using gdml.Nodes;
using gdml.Nodes.V01_00;
using gdml.Visitors;
using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;
using ALDATO.Design;
using ALDATO.Dialogs;
using ALDATO.Dialogs.Helpers;
using ALDATO.Document_Panels;
using ALDATO.Properties;
using Resources = ALDATO.Properties.Resources;
using ALDATO.TreeNodes;
using ALDATO.TreeNodes.V01_00;
using ALDATO.Visitors;
using Group=System.Text.RegularExpressions.Group;
using Settings=ALDATO.Properties.Settings;

namespace ALDATO
{
  /// <summary>
  /// Implements both ITreeModel and ITreeModelImplementation, so the overview tree asks this class
  /// for children and listens to its four model events, while the implementation members turn
  /// gdml-level notifications into those events.
  /// </summary>
  public class GdmlView_CD :  MDI.MDIView, Aga.Controls.Tree.ITreeModelImplementation, Aga.Controls.Tree.ITreeModel, IGdmlView, IVirtualALDATOView, ALDATO.PluginDefs.ISelectItem
  {
    /// <summary>
    /// Root of the TN wrapper tree built in OnInitialUpdate. GetChildren and IsLeaf fall back to it
    /// when a path has no last node, and the find visitors start their searches from it.
    /// </summary>
    private TN treeNode;
    /// <summary>
    /// Rows that appeared (newNodes) or disappeared (oldNodes) during the last OnUpdate code 3
    /// structure refresh. They are computed as set differences of AllNodes before and after; a
    /// later code 3 call carrying an Action runs over newNodes.
    /// </summary>
    private List<Aga.Controls.Tree.TreeNodeAdv> newNodes;
    private List<Aga.Controls.Tree.TreeNodeAdv> oldNodes;
    /// <summary>
    /// While true, Tree_SelectionChanged does nothing. SuspendSelectionChanged sets and clears it,
    /// so a bulk delete produces a single selection update instead of one per removed node.
    /// </summary>
    internal bool ignoreSelectionChanges=false;
    private GDMLOverviewPanel_CD overviewPanel;

    public GdmlDocument GdmlDocument
    {
      get { return Document; }
    }

    public TN TreeNode
    {
      get { return treeNode;}
    }

    public override void OnInitialUpdate()
    {
      // The TN tree must exist before the model is assigned, because GetChildren and IsLeaf read
      // treeNode as soon as the tree asks for rows.
      treeNode = TN.Create(Document.RootNode, null, this, Document);
      overviewPanel.Tree.Model = this;
      overviewPanel.Tree.SetRootTag(treeNode);
      overviewPanel.Tree.SelectionChanged+=Tree_SelectionChanged;
      // expand/collapse nodes
      ExpandOrCollapse<TN_ControllerDefinition>(Settings.Default.ExpandAfterLoad_CD);
      ExpandOrCollapse<ALDATO.TreeNodes.V02_00.TN_ControllerDefinition>(Settings.Default.ExpandAfterLoad_CD);
      // The nodes returned by ExpandOrCollapse are reused here: a warning box appears once for
      // each machine data node that still has a machine coordinate system.
      foreach (TN_CtrlMachineData md in ExpandOrCollapse<TN_CtrlMachineData>(Settings.Default.ExpandAfterLoad_CD_0))
      {
        if (md.MachineCoordinateSystem!=null)
           MessageBox.Show(this, Resources.MSG_MCS_Obsolete, Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
      }
      ExpandOrCollapse<TN_ReferencePositions>(Settings.Default.ExpandAfterLoad_CD_0_0);
      ExpandOrCollapse<TN_ComponentMap>(Settings.Default.ExpandAfterLoad_CD_0_1);
      ExpandOrCollapse<TN_ToolDataMap>(Settings.Default.ExpandAfterLoad_CD_0_2);
      ExpandOrCollapse<TN_Constraints>(Settings.Default.ExpandAfterLoad_CD_0_3);
      ExpandOrCollapse<TN_ChannelData>(Settings.Default.ExpandAfterLoad_CD_1);
      // verify component maps
      if (Settings.Default.VerifyAfterLoad_CD==Infragistics.Win.DefaultableBoolean.True)
      {
        if (!string.IsNullOrEmpty(Document.ExampleMachinePath))
        {
          int error, warning;
          overviewPanel.VerifyController(out error, out warning);
        }
      }

      Program.mainForm.SetIcon(this, Resources.ControllerDefinitionIcon);
      
      base.OnInitialUpdate();
    }

    /// <summary>
    /// Finds every TN of type T below treeNode. For True it expands each one's row and every
    /// ancestor row, so the node becomes reachable; for False it collapses the row with its whole
    /// subtree; for Default it leaves the row as it is. TNs with no row are skipped. It returns the
    /// found nodes, or an empty list when the search fails, so callers can iterate without a null
    /// check.
    /// </summary>
    private IList<T> ExpandOrCollapse<T>(DefaultableBoolean expand) where T: TN
    {
      VFind<T> findNodes=new VFind<T>();
      if (findNodes.Apply(treeNode))
      {
        foreach(TN tn in findNodes.FoundNodes)
        {
          Aga.Controls.Tree.TreeNodeAdv foundNode=overviewPanel.Tree.FindNodeByTag(tn);
          if (foundNode == null) continue;
          switch(expand)
          {
            case DefaultableBoolean.True:
              foundNode.Expand();
              while (foundNode.Parent != null)
              {
                foundNode = foundNode.Parent;
                foundNode.Expand();
              }
              break;
            case DefaultableBoolean.False:
              foundNode.CollapseAll();
              break;
          }
        }
        return findNodes.FoundNodes;
      }
      return new List<T>();
    }

    /// <summary>
    /// Dispatches document notifications by code. Codes 0 and 1 rebuild the whole machine side
    /// (name, configuration list, render tree, alias tree, camera). Code 2 refreshes only the
    /// render and alias trees. Code 3 refreshes tree structure. Codes 4 and 5 mark component map
    /// entries invalid or valid. Code 6 attaches view-only children. base.OnUpdate runs after the
    /// switch, except on the early returns.
    /// </summary>
    public override void OnUpdate(int code = 0, params object[] data)
    {
      switch(code)
      {
        case 0:
        case 1:
          // Without an example machine path, the else branch disables the machine panel and clears
          // both the render and alias trees.
          if (!string.IsNullOrEmpty(Document.ExampleMachinePath))
          {
            tbMachineName.Text=Document.ExampleMachinePath;
            // cbConfiguration_ValueChanged returns early while IsUpdating is set, so rebuilding
            // the list and assigning Value between BeginUpdate and EndUpdate is not written back
            // into Document.Configuration.
            cbConfiguration.BeginUpdate();
            cbConfiguration.Items.Clear();
            ValueListItem[] runtimeConfigurations=null;
            // Reading Configurations can throw. The catch puts the machine side into the same
            // empty state as a missing path, closes the combo's update bracket and returns without
            // calling base.OnUpdate.
            try
            {
              runtimeConfigurations=Document.Configurations;
            }
            catch(Exception)
            {
              tbMachineName.Text=null;
              cbConfiguration.Items.Clear();
              machinePanel.Enabled=false;
              gdmlPanel.RenderTree=null;
              treeView.Model=null;
              cbConfiguration.EndUpdate();
              return;
            }
            cbConfiguration.Items.AddRange(runtimeConfigurations);
            cbConfiguration.Value=Document.Configuration;
            cbConfiguration.EndUpdate();
            gdmlPanel.RenderTree = Document.RenderTree;
            // The alias tree model is rebuilt from the current configuration and machine
            // definition on every full refresh, so old expansion state is lost unless
            // ExpandAfterLoad_CD_Ex expands everything again.
            treeView.Model = new Dialogs.Helpers.TreeModelAlias(Document.Configuration, Document.MachineDefinition, false);
            machinePanel.Enabled = true;
            if (Settings.Default.ExpandAfterLoad_CD_Ex==DefaultableBoolean.True)
              treeView.ExpandAll();
            SetRenderProperties();
            // adjust camera
            gdml.Nodes.V02_00.GdmlInfo gi=Document.GdmlInfo;
            if (gi?.DocumentInfo?.DefaultView != null)
            {
              var view = gdml.Nodes.V02_00.View.FromString(gi.DocumentInfo.DefaultView.ToString());
              Camera cam = gdmlPanel.Camera;
              SPoint3 position = new SPoint3(view.Position.X,
                                             view.Position.Y,
                                             view.Position.Z);
              MVector3 orientation = new MVector3(view.Orientation.X,
                                                  view.Orientation.Y,
                                                  view.Orientation.Z);
              double angle = view.Angle;
              double fieldOfView = view.FieldOfView;
              cam.SetFieldOfViewAngle(fieldOfView);
              EResult res=cam.Load(position, (SVector3)orientation, angle);
              gdmlPanel.Redraw();
            }
            else
              gdmlPanel.ViewAll();
          }
          else
          {
            tbMachineName.Text=null;
            cbConfiguration.Items.Clear();
            machinePanel.Enabled=false;
            gdmlPanel.RenderTree=null;
            treeView.Model=null;
            gdmlPanel.Redraw();
          }
          break;
        case 2:
          if (!string.IsNullOrEmpty(Document.ExampleMachinePath))
          {
            gdmlPanel.RenderTree=Document.RenderTree;
            treeView.Model = new TreeModelAlias(Document.Configuration, Document.MachineDefinition, false);
            if (Settings.Default.ExpandAfterLoad_CD_Ex==DefaultableBoolean.True)
              treeView.ExpandAll();
            machinePanel.Enabled= true;
            SetRenderProperties();
          }
          else
          {
            tbMachineName.Text=null;
            cbConfiguration.Items.Clear();
            machinePanel.Enabled=false;
            gdmlPanel.RenderTree=null;
            treeView.Model=null;
          }
          break;
        // Two-step protocol. A call with a gdml node raises StructureChanged for its TN and
        // records added and removed rows by diffing AllNodes. A later call with an
        // Action<TreeNodeAdv> applies that action to each added row, and does nothing until a node
        // call has filled newNodes.
        case 3: // notification or callback
          if (data.Length==1 && data[0] is __Node)
          {
            var tn = TNFromGdmlNode(data[0] as __Node);
            // A node with no registered TN has no row to refresh; this return also skips
            // base.OnUpdate.
            if (tn == null) return;
            var Old = OverviewPanel.Tree.AllNodes.ToList();
            OnStructureChanged(tn);
            var New = OverviewPanel.Tree.AllNodes.ToList();
            newNodes = New.Except(Old).ToList();
            oldNodes = Old.Except(New).ToList();
          }
          else if (data.Length==1 && data[0] is Action<Aga.Controls.Tree.TreeNodeAdv> && newNodes!=null)
          {
            newNodes.ForEach(data[0] as Action<Aga.Controls.Tree.TreeNodeAdv>);
          }
          break;
        case 4: // component map: set invalid
          // data[0] is the component node, data[1] the message type, data[2] the message text, and
          // any further entries are passed on as message arguments. A node without a TN__Component
          // wrapper is ignored by the null-conditional call.
          var tnComponent = TNFromGdmlNode(data[0] as __Node) as TN__Component;
          tnComponent?.SetInvalid((ALDATO.PluginDefs.MessageType)data[1], (string)data[2], data.Skip(3).ToArray());
          break;
        case 5: // component map: set valid
          if (data.Length==1 && data[0] is _Component)
          {
            var tnComponent2 = TNFromGdmlNode(data[0] as __Node) as TN__Component;
            tnComponent2?.SetValid();
          }
          break;
        case 6:
          // data[0] holds the new gdml nodes and data[1] their existing parent. Each new node
          // becomes a child of the parent's TN that may only be viewed. The panel is redrawn even
          // when the data does not have this shape.
          if (data.Length==2 && data[0] is List<__Node> && data[1] is __Node)
          {
            VFindByNode vFindParentNode=new VFindByNode();
            if (vFindParentNode.Apply(treeNode, data[1] as __Node))
            {
              TN parentNode=vFindParentNode.FoundNode;
              foreach(__Node node in data[0] as List<__Node>)
              {
                parentNode.AddChild(node).Permissions=TNPermissions.View;
              }
            }
          }
          gdmlPanel.Redraw();
          break;
      }
      base.OnUpdate (code, data);
    }
    public void CMD_Invoke_File_Close(ToolClickEventArgs e)
    {
      Close();
    }

    public void CMD_Invoke_File_Save(ToolClickEventArgs e)
    {
      Document.Save();
    }

    public void CMD_Invoke_File_SaveAs (ToolClickEventArgs e)
    {
      // Differs from Save Copy As only in the last argument passed to SaveAs.
      Document.SaveAs(Document.Filename, true, false);
    }

    /// <summary>
    /// Save Copy As is offered only once the document has a file name.
    /// </summary>
    public void CMD_Update_File_SaveCopyAs(ToolClickEventArgs e)
    {
      e.Tool.SharedProps.Enabled= !string.IsNullOrEmpty(Document.Filename);
    }

    public void CMD_Invoke_File_SaveCopyAs (ToolClickEventArgs e)
    {
      Document.SaveAs(Document.Filename, true, true);
    }

    public void CMD_Update_Edit_Undo(ToolClickEventArgs e)
    {
      e.Tool.SharedProps.Enabled= Document.UndoStack.CanUndo;
    }
    
    /// <summary>
    /// Every CMD_Invoke_ method first runs its CMD_Update_ counterpart and returns if the tool
    /// comes out disabled. Shortcuts and reflection calls can reach the handler even when the
    /// tool's shown state is stale.
    /// </summary>
    public void CMD_Invoke_Edit_Undo(ToolClickEventArgs e)
    {
      CMD_Update_Edit_Undo(e);
      if (!e.Tool.SharedProps.Enabled) return;
      Document.UndoStack.Undo();
      // Undo can change configurations and axes, so both dependent panels are queued for refresh
      // through Program.AddUpdateActions.
      Program.AddUpdateActions(UpdateActions.ConfigurationPanel);
      Program.AddUpdateActions(UpdateActions.AxisListPanel);
    }

    public void CMD_Update_Edit_Redo(ToolClickEventArgs e)
    {
      e.Tool.SharedProps.Enabled= Document.UndoStack.CanRedo;
    }
    
    public void CMD_Invoke_Edit_Redo(ToolClickEventArgs e)
    {
      CMD_Update_Edit_Redo(e);
      if (!e.Tool.SharedProps.Enabled) return;
      Document.UndoStack.Redo();
      Program.AddUpdateActions(UpdateActions.ConfigurationPanel);
      Program.AddUpdateActions(UpdateActions.AxisListPanel);
    }

    /// <summary>
    /// Cut needs at least one selected node, and every selected TN must allow both copy and delete.
    /// An empty selection starts the flag as false, so the tool stays disabled.
    /// </summary>
    public void CMD_Update_Edit_Cut(ToolClickEventArgs e)
    {
      bool mayCut = overviewPanel.Tree.SelectedNodes.Count > 0;
      foreach(Aga.Controls.Tree.TreeNodeAdv node in overviewPanel.Tree.SelectedNodes)
      {
        TN tn=node.Tag as TN;
        mayCut &= tn.MayCopy && tn.MayDelete;
      }
      e.Tool.SharedProps.Enabled=mayCut;
    }
    
    public void CMD_Invoke_Edit_Cut(ToolClickEventArgs e)
    {
      CMD_Update_Edit_Cut(e);
      if (!e.Tool.SharedProps.Enabled) return;
      // Copy and delete run inside one undo group, so a single Undo restores the cut nodes.
      // EndGroup sits in finally, so the group is closed even if the delete throws.
      try
      {
        Document.UndoStack.BeginGroup();
        CMD_Invoke_Edit_Copy(e);
        CMD_Invoke_Edit_Delete(e);
      }
      finally
      {
        Document.UndoStack.EndGroup();
      }
    }

    public void CMD_Update_Edit_Copy(ToolClickEventArgs e)
    {
      bool mayCopy = overviewPanel.Tree.SelectedNodes.Count > 0;
      foreach(Aga.Controls.Tree.TreeNodeAdv node in overviewPanel.Tree.SelectedNodes)
      {
        TN tn=node.Tag as TN;
        mayCopy &= tn.MayCopy;
      }
      e.Tool.SharedProps.Enabled = mayCopy;
    }
    
    public void CMD_Invoke_Edit_Copy(ToolClickEventArgs e)
    {
      CMD_Update_Edit_Copy(e);
      if (!e.Tool.SharedProps.Enabled) return;
      // Each selected TN contributes a Clone() of its gdml node, and the whole array goes on the
      // clipboard as one data object, which is the shape TestDataObjectForNodes and paste look
      // for.
      List<__Node> nodes=new List<__Node>();
      foreach(Aga.Controls.Tree.TreeNodeAdv node in overviewPanel.Tree.SelectedNodes)
      {
        TN tn=node.Tag as TN;
        nodes.Add(tn.GdmlNode.Clone() as __Node);
      }
 
      // With copy set to true the data stays on the clipboard after the application exits. If the
      // clipboard is busy, the call retries up to 7 times, 500 ms apart.
      Clipboard.SetDataObject(new DataObject(nodes.ToArray()), true, 7, 500);
    }

    /// <summary>
    /// Paste targets the single selected TN, or the tree root's TN when nothing is selected; two or
    /// more selected nodes disable it. Clipboard access can throw while another process holds it,
    /// and the catch then just disables the tool.
    /// </summary>
    public void CMD_Update_Edit_Paste(ToolClickEventArgs e)
    {
      Aga.Controls.Tree.TreeViewAdv tree=overviewPanel.Tree;
      bool mayPaste = tree.SelectedNodes.Count < 2;
      TN tnDest=tree.Root.Tag as TN;
      if (tree.SelectedNodes.Count==1)
        tnDest=tree.SelectedNode.Tag as TN;

      // check clipboard data
      try
      {
        var dob=Clipboard.GetDataObject();
        mayPaste = mayPaste && dob!=null && TestDataObjectForNodes(tnDest, dob);
      }
      catch(Exception)
      {
        mayPaste = false;
      }
      e.Tool.SharedProps.Enabled=mayPaste;
    }
    
    public void CMD_Invoke_Edit_Paste(ToolClickEventArgs e)
    {
      CMD_Update_Edit_Paste(e);
      if (!e.Tool.SharedProps.Enabled) return;
      Aga.Controls.Tree.TreeViewAdv tree=overviewPanel.Tree;
      int countSelected=tree.SelectedNodes.Count;
      TN tnDest=tree.Root.Tag as TN;
      if (tree.SelectedNodes.Count==1)
        tnDest=tree.SelectedNode.Tag as TN;

      IDataObject dob = Clipboard.GetDataObject();
      if(!dob.GetDataPresent(typeof(__Node[]))) return;
      try
      {
        Document.UndoStack.BeginGroup();
        __Node[] nodes = dob.GetData(typeof(__Node[])) as __Node[];
        for (int i = 0; i < nodes.Length; i++)
        {
          // Each node is cloned again for every paste, so pasting twice inserts freshly cloned
          // nodes each time.
          __Node newNode = nodes[i].Clone() as __Node;
          Type nodeType=newNode.GetType();
          int maxAllowed;
          bool mayReplace;
          if (tnDest.IsInsertable(nodeType, out maxAllowed, out mayReplace))
          {
            // The total clipboard count is compared with maxAllowed, not a count per type. For
            // example, with maxAllowed 1 and two copied nodes the error is shown and the method
            // returns; the finally block still closes the undo group.
            if (nodes.Length>maxAllowed)
            {
              MessageBox.Show(this.ParentForm, Resources.MSG_TooManyNodes, Resources.EN_MessageType_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
              return;
            }
            // When the target only allows replacement, the user must confirm a message that names
            // the target type and its first child's type before all existing children are removed.
            if (mayReplace)
            {
              if (MessageBox.Show(this.ParentForm,
                                  string.Format(Resources.MSG_ReplaceNode,
                                                __Node.GetFriendlyNodeName(tnDest.GdmlNode.GetType()),
                                                __Node.GetFriendlyNodeName(tnDest.Children[0].GdmlNode.GetType())),
                                  Resources.EN_MessageType_Warning, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning)!=DialogResult.OK)
              {
                return;
              }
              tnDest.RemoveAllChildren();
            }
            // Every IUniqueId in the pasted subtree whose Id already occurs anywhere in the
            // document gets MakeIDUnique before insertion, so the pasted copy does not reuse the
            // original's Ids.
            Find<IUniqueId> vFindSubTree=new Find<IUniqueId>();
            Find<IUniqueId> vFindComplete=new Find<IUniqueId>();
            if (vFindSubTree.Apply(newNode, true))
            {
              foreach(IUniqueId node in vFindSubTree.FoundNodes)
              {
                if (vFindComplete.Apply(Document.RootNode, "Id", node.Id, false))
                {
                  node.MakeIDUnique();
                }
              }
            }
            tnDest.AddChild(newNode);
          }
        }
      }
      finally
      {
        Document.UndoStack.EndGroup();
      }
      Program.AddUpdateActions(UpdateActions.ConfigurationPanel);
      Program.AddUpdateActions(UpdateActions.AxisListPanel);
    }

    public void CMD_Update_Edit_Delete(ToolClickEventArgs e)
    {
      // Delete needs at least one selected node, and every selected TN must allow deletion.
      bool mayDelete = overviewPanel.Tree.SelectedNodes.Count > 0;
      foreach(Aga.Controls.Tree.TreeNodeAdv node in overviewPanel.Tree.SelectedNodes)
      {
        TN tn=node.Tag as TN;
        mayDelete &= tn.MayDelete;
      }
      e.Tool.SharedProps.Enabled=mayDelete;
    }
    
    public void CMD_Invoke_Edit_Delete(ToolClickEventArgs e)
    {
      CMD_Update_Edit_Delete(e);
      if (!e.Tool.SharedProps.Enabled) return;
      Control activeControl=Program.mainForm.ActiveControl;
      // The selection is copied first, so the loop is not affected by selection changes caused by
      // the removals.
      List<Aga.Controls.Tree.TreeNodeAdv> nodes=new List<Aga.Controls.Tree.TreeNodeAdv>(overviewPanel.Tree.SelectedNodes);
      // Tree_SelectionChanged is suppressed during the removals, and on dispose it runs once for
      // the final selection.
      using(new SuspendSelectionChanged(this, true))
      {
        try
        {
          Document.UndoStack.BeginGroup();

          // remove the references
          Aga.Controls.Tree.TreeNodeAdv parent = null;
          foreach (Aga.Controls.Tree.TreeNodeAdv node in nodes)
          {
            // After the loop, parent is the row parent of the last node in the copied selection.
            parent = node.Parent;
            TN tn = node.Tag as TN;
            TN tnRemove = tn.ParentTreeNode.RemoveChild(tn.GdmlNode);
          }

          // The parent row is looked up again by its TN tag because the removals may have rebuilt
          // rows. It becomes the new selection unless its TN is the V02_00 GDML root.
          parent = OverviewPanel.Tree.FindNodeByTag(parent.Tag);
          if (parent!=null && !(parent.Tag is ALDATO.TreeNodes.V02_00.TN_GDML))
            OverviewPanel.Tree.SelectedNode=parent;
        }
        finally
        {
          Document.UndoStack.EndGroup();
        }
      }
      Program.AddUpdateActions(UpdateActions.ConfigurationPanel);
      Program.AddUpdateActions(UpdateActions.AxisListPanel);
    }

    public void CMD_Invoke_FileInfo(ToolClickEventArgs e)
    {
      GdmlDocument_CD doc=Document;
      doc?.ShowFileInfo();
    }

    public void CMD_Update_Rename(ToolClickEventArgs e)
    {
      e.Tool.SharedProps.Enabled = overviewPanel.IsEditEnabled;
    }
    
    public void CMD_Update_VerifyComponentMap(ToolClickEventArgs e)
    {
      // Component map verification is offered only while the document has a loaded machine.
      e.Tool.SharedProps.Enabled = Document.Machine!=null;
    }

    public void CMD_Invoke_VerifyComponentMap(ToolClickEventArgs e)
    {
      int errors=0, warnings=0;
      // The error and warning counts filled by reference are not used here.
      Document.VerifyComponentMap(false, null, ref errors, ref warnings);
    }

    public void CMD_Invoke_LoadExampleMachine(ToolClickEventArgs e)
    {
      Document.SelectExampleMachine();
    }

    public void CMD_Update_OpenMachineInVirtualALDATO(ToolClickEventArgs e)
    {
      e.Tool.SharedProps.Enabled = !string.IsNullOrEmpty(Document.ExampleMachinePath);
    }

    /// <summary>
    /// Opens the example machine as a document of its own in the main form and activates it when an
    /// MDIView comes back. path is passed by reference, so OpenDocument may change it.
    /// </summary>
    public void CMD_Invoke_OpenMachineInVirtualALDATO(ToolClickEventArgs e)
    {
      string path;
      path=Document.ExampleMachinePath;
      if (Program.mainForm.OpenDocument(ref path) is MDI.MDIView view)
        view.Activate();
    }

    public void CMD_Update_CopyFullName(ToolClickEventArgs e)
    {
      var node=treeView.SelectedNode;
      // Only alias tree rows carry a NodeProxy with a full machine path, so the tool stays
      // disabled for any other selection.
      e.Tool.SharedProps.Enabled = node!=null && node.Tag is NodeProxy;
    }

    public void CMD_Invoke_CopyFullName(ToolClickEventArgs e)
    {
      Clipboard.SetText((treeView.SelectedNode.Tag as NodeProxy).FullName);
    }

    public void CMD_Update_VerifyController(ToolClickEventArgs e)
    {
      // Controller verification needs both an example machine path and an existing file at that
      // path.
      e.Tool.SharedProps.Enabled = !string.IsNullOrEmpty(Document.ExampleMachinePath) && File.Exists(Document.ExampleMachinePath);
    }

    public void CMD_Invoke_VerifyController(ToolClickEventArgs e)
    {
      int error, warning;
      OverviewPanel.VerifyController(out error, out warning);
    }

    /// <summary>
    /// Returns true only if the data holds a __Node[] and every node in it passes three checks: it
    /// is not the target's own gdml node, the target accepts its type, and the total node count
    /// fits that type's maxAllowed. For example, three copied nodes onto a target that allows two
    /// of that type fail.
    /// </summary>
    internal bool TestDataObjectForNodes(TN tn, IDataObject dob)
    {
      if (!dob.GetDataPresent(typeof(__Node[]))) return false;
      __Node[] nodes = dob.GetData(typeof(__Node[])) as __Node[];
      if (nodes == null) return false;
      var nodeCount=nodes.Length;
      foreach(__Node node in nodes)
      {
        // nodes must not be target node
        if (tn.GdmlNode==node)
        {
          return false;
        }
        // check amounts of insertable nodes
        int maxAllowed;
        bool mayReplace;
        if (!tn.IsInsertable(node.GetType(), out maxAllowed, out mayReplace) ||
            nodeCount>maxAllowed)
        {
          return false;
        }
      }
      return true;
    }

    public ToolBase GetTool(string key)
    {
      return gdmlViewCDToolbarsManager.Tools[key];
    }
    #region Tree
    /// <summary>
    /// Passes the selection to the document, then rebuilds CurrentTN and CurrentNodes together from
    /// the rows' TN tags, skipping rows without a TN. It redraws so that overlays such as the
    /// kinematics tripods follow the selection.
    /// </summary>
    internal void Tree_SelectionChanged(object sender, EventArgs e)
    {
      if (!ignoreSelectionChanges)
      {
        var tree=sender as Aga.Controls.Tree.TreeViewAdv;
        Document.SelectionChanged(tree.SelectedNodes);

        CurrentNodes.Clear();
        CurrentTN.Clear();

        foreach (Aga.Controls.Tree.TreeNodeAdv n in overviewPanel.Tree.SelectedNodes)
        {
          var tn = n.Tag as TN;
          if (tn != null)
          {
            CurrentTN.Add(tn);
            CurrentNodes.Add(tn.GetMachineNode());
          }
        }
          gdmlPanel.Redraw();

      }
    }

    public GDMLOverviewPanel_CD OverviewPanel
    {
      get { return overviewPanel; }
      set { overviewPanel = value; }
    }
    public void OnNodesChanged(object obj)
    {
      // ITreeModelImplementation entry point. An object that is not a __Node becomes null and is
      // ignored by the overload.
      OnNodesChanged(obj as __Node);
    }

    /// <summary>
    /// Builds the event path from the parent's row. A parent that is null or a GDML root of either
    /// version maps to the tree root, because the root TN is the root tag and has no row. Nodes
    /// without a registered TN, or whose parent has no row, are ignored.
    /// </summary>
    public void OnNodesChanged(__Node node)
    {
      TN tn = TNFromGdmlNode(node);
      if (tn == null) return;
      TN tnParent = tn.ParentTreeNode;
      Aga.Controls.Tree.TreeNodeAdv parent = tnParent == null || tnParent is TN_GDML || tnParent is ALDATO.TreeNodes.V02_00.TN_GDML ? 
                    OverviewPanel.Tree.Root : OverviewPanel.Tree.FindNodeByTag(tnParent);
      if (parent == null) return;
      Aga.Controls.Tree.TreePath path = parent.GetPath();
      OnNodesChanged(new Aga.Controls.Tree.TreeModelEventArgs(path, new object[]{tn}));
    }

    public void OnNodesChanged(Aga.Controls.Tree.TreeModelEventArgs e)
    {
      if (NodesChanged != null)
        NodesChanged(this, e);
    }

    public void OnNodesInserted(int index, object obj)
    {
      OnNodesInserted(index, obj as __Node);
    }

    /// <summary>
    /// Uses the same parent resolution as OnNodesChanged and reports the insert at the given index.
    /// TNRegister then overwrites the TN's map entry with a fresh weak reference.
    /// </summary>
    public void OnNodesInserted(int index, __Node node)
    {
      Program.AddUpdateActions(UpdateActions.ConfigurationPanel);
      TN tn = TNFromGdmlNode(node);
      if (tn == null) return;
      TN tnParent = tn.ParentTreeNode;
      Aga.Controls.Tree.TreeNodeAdv parent = tnParent == null || tnParent is TN_GDML || tnParent is ALDATO.TreeNodes.V02_00.TN_GDML ?
                    OverviewPanel.Tree.Root : OverviewPanel.Tree.FindNodeByTag(tnParent);
      if (parent == null) return;
      Aga.Controls.Tree.TreePath path = parent.GetPath();
      OnNodesInserted(new Aga.Controls.Tree.TreeModelEventArgs(path, new int[]{index}, new object[]{tn}));
      TNRegister(tn);
      Program.AddUpdateActions(UpdateActions.ConfigurationPanel);
    }

    public void OnNodesInserted(Aga.Controls.Tree.TreeModelEventArgs e)
    {
      if (NodesInserted != null)
        NodesInserted(this, e);
    }

    /// <summary>
    /// Accepts either a gdml node or a TN; other objects are ignored.
    /// </summary>
    void Aga.Controls.Tree.ITreeModelImplementation.OnNodesRemoved(object obj)
    {
      if (obj is __Node)
      {
        OnNodesRemoved(obj as __Node);
      }
      else if (obj is TN)
      {
        OnNodesRemoved(obj as TN);
      }
    }

    /// <summary>
    /// Unlike insert and change, the parent row is taken from the child's own row, if it can still
    /// be found. After the event, the child and its whole subtree are dropped from tnMap.
    /// </summary>
    public void OnNodesRemoved(TN tnChild)
    {
      TN tnParent = tnChild.ParentTreeNode;
      Aga.Controls.Tree.TreeNodeAdv parent = 
        tnParent == null || tnParent is TN_GDML || tnParent is ALDATO.TreeNodes.V02_00.TN_GDML ? 
                          OverviewPanel.Tree.Root : 
                          OverviewPanel.Tree.FindNodeByTag(tnChild)?.Parent;
      if (parent == null) return;
      Aga.Controls.Tree.TreePath path = parent.GetPath();
      OnNodesRemoved(new Aga.Controls.Tree.TreeModelEventArgs(path, new object[]{tnChild}));
      TNUnregister(tnChild);
      Program.AddUpdateActions(UpdateActions.ConfigurationPanel);
    }

    public void OnNodesRemoved(__Node node)
    {
      TN tn = TNFromGdmlNode(node);
      if (tn == null) return;
      OnNodesRemoved(tn);
    }

    public void OnNodesRemoved(Aga.Controls.Tree.TreeModelEventArgs e)
    {
      if (NodesRemoved != null)
        NodesRemoved(this, e);
    }

    public void OnStructureChanged(Aga.Controls.Tree.TreePathEventArgs e)
    {
      if (StructureChanged != null)
        StructureChanged(this, e);
    }

    public void OnStructureChanged()
    {
      // The event carries an empty path, which the tree treats as its root, so the whole structure
      // is reloaded.
      OnStructureChanged(new Aga.Controls.Tree.TreePathEventArgs());
    }

    public void OnStructureChanged(Aga.Controls.Tree.TreePath path)
    {
      OnStructureChanged(new Aga.Controls.Tree.TreePathEventArgs(path));
    }

    /// <summary>
    /// Resolves either a TN or a gdml node to its TN and raises StructureChanged for that TN's row.
    /// Anything else, or a TN without a row, is ignored.
    /// </summary>
    public void OnStructureChanged(object obj)
    {
      TN tn;
      if (obj is TN)
        tn = obj as TN;
      else if (obj is __Node)
        tn = TNFromGdmlNode(obj as __Node);
      else
        return;
      OnStructureChanged(tn);
    }

    public void OnStructureChanged(TN tn)
    {
      Aga.Controls.Tree.TreeNodeAdv foundNode=OverviewPanel.Tree.FindNodeByTag(tn);
      if (foundNode!=null) OnStructureChanged(foundNode.GetPath());
    }

    /// <summary>
    /// Same resolution as OnStructureChanged(object); it scrolls the row into view only when a row
    /// exists.
    /// </summary>
    public void EnsureVisible(object obj)
    {
      TN tn;
      if (obj is TN)
        tn = obj as TN;
      else if (obj is __Node)
        tn = TNFromGdmlNode(obj as __Node);
      else
        return;
      EnsureVisible(tn);
    }

    public void EnsureVisible(TN tn)
    {
      Aga.Controls.Tree.TreeViewAdv tree = OverviewPanel.Tree;
      Aga.Controls.Tree.TreeNodeAdv foundNode = tree.FindNodeByTag(tn);
      if (foundNode != null)
        tree.EnsureVisible(foundNode);
    }

    /// <summary>
    /// The tree passes a path whose last element is the TN of the row being expanded, and an empty
    /// path means the root treeNode. A TN whose MayView is false reports no children, so its
    /// subtree is hidden from the tree.
    /// </summary>
    public IEnumerable GetChildren(Aga.Controls.Tree.TreePath treePath)
    {
      TN tnRequested = treePath.LastNode as TN;
      if (tnRequested == null) tnRequested=treeNode;
      IEnumerable children=(tnRequested).Children;
      if (tnRequested.MayView) return children;
      return new TN[]{};
    }

    public bool IsLeaf(Aga.Controls.Tree.TreePath treePath)
    {
      TN tnRequested = treePath.LastNode as TN;
      if (tnRequested==null) tnRequested=treeNode;
      return tnRequested.IsLeaf;
    }

    public event EventHandler<Aga.Controls.Tree.TreeModelEventArgs> NodesChanged;
    public event EventHandler<Aga.Controls.Tree.TreeModelEventArgs> NodesInserted;
    public event EventHandler<Aga.Controls.Tree.TreeModelEventArgs> NodesRemoved;
    public event EventHandler<Aga.Controls.Tree.TreePathEventArgs> StructureChanged;

    #endregion
    /// <summary>
    /// A tool key such as File_Save is sent to CMD_Invoke_File_Save; keys without a matching method
    /// do nothing.
    /// </summary>
    internal void gdmlViewToolbarsManager_ToolClick(
      object sender, ToolClickEventArgs e)
    {
      InvokeMethod("CMD_Invoke_" + e.Tool.Key, e);
    }
  #region Update Processing
    /// <summary>
    /// Handles the update actions flagged through Program.UpdateNeeded. It then refreshes every
    /// tool's enabled state through its CMD_Update_ method and applies any bounding-box growth left
    /// by custom drawing. LoadExampleMachine runs last, using the tool found in the loop (null if
    /// no tool has that key).
    /// </summary>
    public override void OnIdle()
    {
      base.OnIdle();
      // render properties
      if (Program.UpdateNeeded(UpdateActions.RenderProperties))
      {
        SetRenderProperties();
        gdmlPanel.ForceRedraw();
      }
      // redraw
      if (Program.UpdateNeeded(UpdateActions.Redraw))
      {
        gdmlPanel.CheckBB();
        gdmlPanel.Redraw();
      }
      if (Program.UpdateNeeded(UpdateActions.CheckBB))
      {
        gdmlPanel.CheckBB();
      }
      if (Program.UpdateNeeded(UpdateActions.Navigation))
      {
        gdmlPanel.SetNavigationSchema(Program.navSchema);
      }
      // menu states
      ToolBase btnLoadExampleMachine=null;
      foreach(ToolBase tool in gdmlViewCDToolbarsManager.Tools)
      {
        if (tool.Key=="LoadExampleMachine")
          btnLoadExampleMachine=tool;
        // Runs for every tool on every idle pass; InvokeMethod caches the reflection lookups, so
        // each name is looked up only once.
        InvokeMethod("CMD_Update_"+tool.Key, new ToolClickEventArgs(tool, null));
      }
      // ensure overview of reference nodes
      if (Document.Machine!=null)
      {
        OverviewPanel.CheckReferences();
      }
      // Set by gdmlPanel_CustomDraw when overlays reach outside the scene box. The box is grown
      // here, outside the draw callback, and the flag is cleared before redrawing.
      if (needBoundingBoxAdjustment)
      {
        needBoundingBoxAdjustment=false;
        gdmlPanel.SetBoundingBox(gdmlPanel.BoundingBox+bbCustom);
        gdmlPanel.Redraw();
      }
      if (Program.UpdateNeeded(UpdateActions.LoadExampleMachine))
      {
        InvokeMethod("CMD_Invoke_LoadExampleMachine", new ToolClickEventArgs(btnLoadExampleMachine, null));
      }
    }

    public override void FullRedraw()
    {
      // Re-applies the background color from settings together with the render state, then checks
      // the bounding box before redrawing.
      gdmlPanel.BackColor = Properties.Settings.Default.View_BackColor1;
      SetRenderProperties();
      gdmlPanel.CheckBB();
      gdmlPanel.Redraw();
    }

    private Dictionary<string, MethodInfo> methodMap=new Dictionary<string, MethodInfo>();
    /// <summary>
    /// Caches the MethodInfo for each name, including null for names with no public method taking a
    /// single ToolClickEventArgs, so missing handlers are not searched for again. GetMethod with a
    /// type array finds only public methods, which is why every CMD_ handler is public.
    /// </summary>
    private void InvokeMethod(string methodName, ToolClickEventArgs e)
    {
      MethodInfo mi;
      if (!methodMap.TryGetValue(methodName, out mi))
      {
        mi=this.GetType().GetMethod(methodName, new Type[]{typeof(ToolClickEventArgs)});
        methodMap[methodName]=mi;
      }
      if (mi!=null)
      {
        mi.Invoke(this, new object[]{e});
      }
    }

    private void treeView_SizeChanged(object sender, EventArgs e)
    {
      // The flag makes nested SizeChanged calls, raised while the column width is being set,
      // return at once.
      if (recursionLock) return;
      recursionLock=true;
      tcNodeName.Width=treeView.ClientSize.Width;
      recursionLock=false;
    }

      
    private bool recursionLock;

    /// <summary>
    /// Resolves the selected alias row's NodeProxy full name against the render tree's machine
    /// nodes. The first match becomes selectedNode and is cached on the proxy; with no match the
    /// previous selectedNode stays. Clearing the selection clears it. Render properties are then
    /// applied again to show the new selection.
    /// </summary>
    private void treeView_SelectionChanged(object sender, EventArgs e)
    {
      var selectedTreeNode=((Aga.Controls.Tree.TreeViewAdv)sender).SelectedNode;
      if (selectedTreeNode==null)
        selectedNode=null;
      else
      {
        var np=selectedTreeNode.Tag as NodeProxy;
        MachineNodeBase machineNodeBase;
        var res=gdmlPanel.RenderTree.GetRootNode(out machineNodeBase);
        MachineNodeBase[] nodes;
        var res2=BrateTor.SimNCMachineApi.MachineNodeBase.SearchNodeByFullPathName(np.FullName, machineNodeBase, out nodes);
        if (nodes.Length>0)
        {
          selectedNode=np.MachineNode=nodes[0];
        }
      }
      SetRenderProperties();
    }
    #endregion
    #region Rendering

    /// <summary>
    /// Machine node shown in the selected style and used as the origin of the tripod overlay. Only
    /// the alias tree selection sets it.
    /// </summary>
    private MachineNodeBase selectedNode;

    /// <summary>
    /// First resets outline settings and the override material on the whole machine, then applies
    /// display modes. If nothing or the root is selected and DisplayDifferent is set, the whole
    /// machine gets the unselected mode and then the selected mode. Otherwise the machine gets the
    /// unselected mode and selectedNode then gets the selected mode, so the selected style is the
    /// one applied to it last.
    /// </summary>
    public void SetRenderProperties()
    {
      var renderTree = gdmlPanel.RenderTree;
      if (renderTree == null) return;
      MachineNodeBase rootNode;
      renderTree.GetRootNode(out rootNode);
      if (rootNode == null) return;

      var nd = new SMachineNodeData(rootNode);
      renderTree.SetOutlineProperties(nd, Properties.Settings.Default.EdgeAngle, Properties.Settings.Default.LineWidth, new SColor(Properties.Settings.Default.LineColor), 1.0, true);
      renderTree.SetOverrideMaterial(nd, SMaterial.NOT_SET, 1.0, true);

      if ((selectedNode == null || selectedNode == rootNode) && Properties.Settings.Default.DisplayDifferent)
      {
        ApplyUnselectedDisplayMode(rootNode, Properties.Settings.Default);
        ApplySelectedDisplayMode(rootNode, Properties.Settings.Default);
      }
      else
      {
        ApplyUnselectedDisplayMode(rootNode, Properties.Settings.Default);
        ApplySelectedDisplayMode(selectedNode, Properties.Settings.Default);
      }

      gdmlPanel.Redraw();
    }

    private void ApplySelectedDisplayMode(MachineNodeBase machineNode, Settings S)
    {
      // The settings store the display mode as a number, which is cast straight to GeometryState.
      SetGeometryState(machineNode, (GeometryState)S.SelDisplayMode, S.SelEdges, S.SelTransparency);
    }

    private void ApplyUnselectedDisplayMode(MachineNodeBase machineNode, Settings S)
    {
      SetGeometryState(machineNode, (GeometryState)S.UnsDisplayMode, S.UnsEdges, S.UnsTransparency);
    }

    /// <summary>
    /// Maps a display mode to visibility, transparency and outline. Hidden and Solid differ only in
    /// visibility. Transparent uses the given transparency instead of 1.0. Wireframe always uses
    /// the wireframe outline, whatever the edges flag says, and Default changes nothing. In the
    /// other modes, edges chooses between an outline and no outline.
    /// </summary>
    private void SetGeometryState(MachineNodeBase machineNode, GeometryState gs, bool edges, double transparency)
    {
      var renderTree = gdmlPanel.RenderTree;
      if (renderTree == null) return;

      var nd = new SMachineNodeData(machineNode);
      switch (gs)
      {
        case GeometryState.Hidden:
          renderTree.SetVisible(nd, false, true);
          renderTree.SetTransparency(nd, 1.0, true);
          if (edges)
          {
            renderTree.SetOutline(nd, EOutlineMode.OUTLINE, true);
          }
          else
          {
            renderTree.SetOutline(nd, EOutlineMode.DISABLED, true);
          }
          break;
        case GeometryState.Solid:
          renderTree.SetVisible(nd, true, true);
          renderTree.SetTransparency(nd, 1.0, true);
          if (edges)
          {
            renderTree.SetOutline(nd, EOutlineMode.OUTLINE, true);
          }
          else
          {
            renderTree.SetOutline(nd, EOutlineMode.DISABLED, true);
          }
          break;
        case GeometryState.Transparent:
          renderTree.SetVisible(nd, true, true);
          renderTree.SetTransparency(nd, transparency, true);
          renderTree.SetOutline(nd, EOutlineMode.DISABLED, true);
          if (edges)
          {
            renderTree.SetOutline(nd, EOutlineMode.OUTLINE, true);
          }
          else
          {
            renderTree.SetOutline(nd, EOutlineMode.DISABLED, true);
          }
          break;
        case GeometryState.Wireframe:
          renderTree.SetVisible(nd, true, true);
          renderTree.SetTransparency(nd, 1.0, true);
          renderTree.SetOutline(nd, EOutlineMode.WIREFRAME, true);
          break;
        case GeometryState.Default:
          break;
      }
    }
    #endregion

    public GdmlDocument_CD Document { get { return this.MDIDocument as GdmlDocument_CD; } }

    public bool GetShowWire(TN_CutterShape wireMaster)
    {
      return false;
    }

    public void SetShowWire(TN_CutterShape wireMaster, bool value)
    {
    }

    /// <summary>
    /// Maps a gdml NodeID to the TN that wraps it. Weak references let discarded TNs be collected,
    /// and TNFromGdmlNode removes dead entries when it meets them. A second registration for the
    /// same NodeID overwrites the first.
    /// </summary>
    private Dictionary<long, WeakReference> tnMap=new Dictionary<long, WeakReference>();
    public ALDATO.TreeNodes.TN TNFromGdmlNode(__Node gdmlNode)
    {
      if (gdmlNode == null) return null;
      WeakReference wr;
      if (!tnMap.TryGetValue(gdmlNode.NodeID, out wr))
      {
        return null;
      }
      if (!wr.IsAlive)
      {
        var removed=tnMap.Remove(gdmlNode.NodeID);
        return null;
      }
      return wr.Target as ALDATO.TreeNodes.TN;
    }

    public void TNRegister(TN tn)
    {
      // Registering creates a new weak reference each time, so re-registering a TN just replaces
      // its entry.
      tnMap[tn.GdmlNode.NodeID]=new WeakReference(tn, false);
    }

    /// <summary>
    /// Removes the entries for a whole subtree depth-first, children before the TN itself.
    /// </summary>
    public void TNUnregister(TN tn)
    {
      foreach(TN tnChild in tn.Children)
      {
        TNUnregister(tnChild);
      }
      var removed=tnMap.Remove(tn.GdmlNode.NodeID);
    }

    public Aga.Controls.Tree.TreeViewAdv OverviewTree { get { return overviewPanel.Tree; } }

#region IGDMLView
    /// <summary>
    /// Parallel lists filled by Tree_SelectionChanged: entry i of CurrentNodes is the machine node
    /// of entry i of CurrentTN.
    /// </summary>
    private List<MachineNodeBase> currentNodes = new List<MachineNodeBase>();
    private List<TN> currentTN=new List<TN>();

    public IList<MachineNodeBase> CurrentNodes
    {
      get { return currentNodes; }
    }

    public IList<TN> CurrentTN
    {
      get { return currentTN; }
    }
    public void SelectNode(TN node)
    {
      Aga.Controls.Tree.TreeNodeAdv foundNode=OverviewPanel.Tree.FindNodeByTag(node);
      if (foundNode!=null)
        OverviewPanel.Tree.SelectedNode=foundNode;
    }

    /// <summary>
    /// VFindByName searches from treeNode with the flags as given, and the node it finds is
    /// selected only if its row exists.
    /// </summary>
    public void SelectNode(string fullNodeName)
    {
      VFindByName v = new VFindByName();
      if (v.Apply(treeNode, fullNodeName, true, false, false, false))
        SelectNode(v.FoundNode);
    }

    private void cbConfiguration_ValueChanged(object sender, EventArgs e)
    {
      // Changes made while OnUpdate rebuilds the combo are ignored. A user's pick sets the
      // document configuration, and a value that is not a Configuration sets it to null.
      if (cbConfiguration.IsUpdating) return;
      Document.Configuration = cbConfiguration.Value as gdml.Nodes.V01_00.Configuration;
    }

    private void gdmlPanel_MouseDoubleClick(object sender, MouseEventArgs e)
    {
      if (!gdmlPanel.IsHandleCreated) return;

      // Double-clicks act only on a picked point: the left button re-centers and turns the camera,
      // the right button selects the picked node in the alias tree.
      if (gdmlPanel.PickResult != null)
      {
        if (e.Button == MouseButtons.Left)
        {
          Camera cam = gdmlPanel.Camera;

          SPoint2 pt1 = new SPoint2(e.X, e.Y);
          // Unprojecting the click at depths 0 and 1 gives two points on the view ray. Their
          // normalized difference is the ray direction, and the rotation center lies
          // PickResult.Distance along it from the near point.
          SPoint3 ptFarStart = gdmlPanel.Convert2Dto3D(pt1, 0.0);
          SPoint3 ptFarEnd = gdmlPanel.Convert2Dto3D(pt1, 1.0);
          MVector3 vFar = new MVector3(ptFarStart, ptFarEnd).Normalized;
          SPoint3 rotationCenter = new SPoint3(ptFarStart, (SVector3)vFar, gdmlPanel.PickResult.Distance);

          // set rotation center
          cam.SetRotationCenter(rotationCenter);

          SPoint3 pt;
          cam.GetPosition(out pt);

          // The animation turns the look-at direction from the current one toward the click ray
          // and moves the distance from the current one to the pick distance.
          ptEnd = (SVector3)vFar;
          distEnd = gdmlPanel.PickResult.Distance;
          SVector3 vDir;
          cam.GetLookAt(out ptStart, out vDir, out distStart);

          // The Tick handler is attached for each animation and detached in timer_Tick when the
          // animation ends.
          timer.Tick += timer_Tick;
          startTicks = DateTime.Now.Ticks;
          lengthTicks = new TimeSpan(0, 0, 0, 0, 500).Ticks;
          timer.Start();
        }
        else if (e.Button == MouseButtons.Right)
        {
          string fullPathName;
          MachineNodeParentBase parentNode = null;
          MachineNodeBase pickedMachineNode = gdmlPanel.PickResult.MachineNode;
          // Climbs from the picked machine node through its parents until one has a non-empty
          // name; if none has one, the last node reached is used. That node's full path then
          // selects its alias row.
          do
          {
            if (parentNode != null)
              pickedMachineNode = parentNode;
            pickedMachineNode.GetParent(out parentNode);
            pickedMachineNode.GetMachineNodeName(out fullPathName);
            if (!string.IsNullOrEmpty(fullPathName)) break;
          } while (parentNode != null);
          pickedMachineNode.GetMachineNodeFullPathName(out fullPathName);
          SelectNodeByFullPath(fullPathName);
        }
      }
    }

    /// <summary>
    /// Linear scan over every alias row, comparing NodeProxy.FullName exactly; returns null when no
    /// row matches.
    /// </summary>
    public Aga.Controls.Tree.TreeNodeAdv GetNodeByFullPath(string machineNodeName)
    {
      foreach (Aga.Controls.Tree.TreeNodeAdv node in treeView.AllNodes)
      {
        var proxy=node.Tag as NodeProxy;
        if (proxy != null)
        {
          if (proxy.FullName==machineNodeName)
            return node;
        }
      }
      return null;
    }

    public void SelectNodeByFullPath(string machineNodeName)
    {
      Aga.Controls.Tree.TreeNodeAdv node = GetNodeByFullPath(machineNodeName);
      if (node != null)
      {
        // Setting the selection raises treeView_SelectionChanged, which updates selectedNode and
        // the render state.
        treeView.SelectedNode=node;
        treeView.EnsureVisible(node);
      }
    }

    /// <summary>
    /// Animation state read by timer_Tick: start time and duration in ticks (500 ms is 5,000,000
    /// ticks), start and end look-at direction, and start and end distance.
    /// </summary>
    private long startTicks, lengthTicks;
    private SVector3 ptStart, ptEnd;
    private double distStart, distEnd;

    private void timer_Tick(object sender, EventArgs e)
    {
      Camera cam = gdmlPanel.Camera;
      double relTime = (double)(DateTime.Now.Ticks - startTicks) / (double)lengthTicks;
      bool done = false;
      // Clamping to 1.0 makes the last frame land exactly on the targets and ends the animation.
      if (relTime >= 1.0)
      {
        relTime = 1.0;
        done = true;
      }
      // fa is the smoothstep 3t²−2t³, which starts and ends slowly: t=0.25 gives 0.15625, t=0.5
      // gives 0.5 and t=1 gives 1. Direction and distance are blended with fa, and the up vector
      // is taken from the current camera.
      double fa = -2 * relTime * relTime * relTime + 3 * relTime * relTime;
      double fb = 1.0 - fa;
      double dist = distStart * fb + distEnd * fa;
      SVector3 vDir, vUp;
      double distCam;
      cam.GetLookAt(out vDir, out vUp, out distCam);
      cam.SetLookAt((SVector3)MVector3.Lerp((MVector3)ptStart, (MVector3)ptEnd, fa), vUp, dist);
      gdmlPanel.Redraw();
      if (done)
      {
        timer.Stop();
        timer.Tick -= timer_Tick;
      }
    }

    private void treeView_NodeMouseDoubleClick(object sender, Aga.Controls.Tree.TreeNodeAdvMouseEventArgs e)
    {
      // Handled is set so the tree skips its own double-click action; the row's full machine path
      // is copied to the clipboard instead.
      e.Handled=true;
      Clipboard.SetText((e.Node.Tag as NodeProxy).FullName);
    }

    /// <summary>
    /// bbCustom collects the positions of overlay origins during each custom draw. OnIdle adds it
    /// to the panel box when needBoundingBoxAdjustment is set.
    /// </summary>
    private bool needBoundingBoxAdjustment;
    private gdml.Gfx.BoundingBox bbCustom = gdml.Gfx.BoundingBox.Empty;

    private void gdmlPanel_CustomDraw(object sender, CustomDrawEventArgs e)
    {
      // Rebuilds three display lists on every draw (background, opaque overlay, transparent
      // overlay), starting from an empty box. SimNC exceptions are swallowed, so a failed frame
      // keeps whatever bbCustom gathered up to that point.
      bbCustom=gdml.Gfx.BoundingBox.Empty;
      try
      {
        e.DisplayListForBackgroundUserDrawingsUsed = CustomDrawBackground(e.Ctx, ref bbCustom);
        e.DisplayListForOpaqueUserDrawingsUsed = CustomDrawOverlay(true, e.Ctx, ref bbCustom);
        e.DisplayListForOverlayUserDrawingsUsed = CustomDrawOverlay(false, e.Ctx, ref bbCustom);
      }
      catch (BrateTor.SimNCException)
      {
        // catch exception from OpenGL
      }
      if (!bbCustom.IsEmpty)
      {
        if (!gdmlPanel.BoundingBox.Contains(bbCustom))
        {
          // adjust bounding box later, otherwise we get GL error EResult.FAILED and partially clipped display (!?)
          needBoundingBoxAdjustment = true;
        }
      }
    }

    private bool CustomDrawBackground(SCustomDrawContext ctx, ref BoundingBox bb)
    {
      // Returns false when the gradient is off, which reports the background list as unused.
      if (!Settings.Default.View_UseGradient) return false;
      gl.NewList(ctx.displayLists + 3, ListMode.Compile);
      {
        // With identity model-view and projection matrices, the quad's corners at ±1 cover the
        // whole viewport. The z offset of 0.9999 puts the quad just before the far plane, so scene
        // geometry draws over it.
        gl.MatrixMode(Matrix.ModelView);
        gl.PushMatrix();
        gl.LoadIdentity();
        gl.Translate(0, 0, 0.9999);
        gl.MatrixMode(Matrix.Projection);
        gl.PushMatrix();
        gl.LoadIdentity();
        gdmlPanel.UserLighting = false;
        // draw backround
        gl.Begin(PrimitiveType.Quads);
        // The bottom edge uses View_BackColor2 and the top edge View_BackColor1, which gives a
        // vertical gradient; lighting is off for the quad and turned back on afterwards.
        gl.Color(Settings.Default.View_BackColor2);
        gl.Vertex2(-1.0f, -1.0f);
        gl.Vertex2(1.0f, -1.0f);
        gl.Color(Settings.Default.View_BackColor1);
        gl.Vertex2(1.0f, 1.0f);
        gl.Vertex2(-1.0f, 1.0f);
        gl.End();
        gdmlPanel.UserLighting = true;
        gl.MatrixMode(Matrix.Projection);
        gl.PopMatrix();
        gl.MatrixMode(Matrix.ModelView);
        gl.PopMatrix();
      }
      gl.EndList();
      return true;
    }

    /// <summary>
    /// Draws a center sphere and three axis arrows (red X, green Y, blue Z) scaled by u: shaft
    /// radius u, shaft length 30u, cone base 2u and cone length 5u, so u=2 gives 60-unit shafts.
    /// Transparent passes use alpha 0.3, and kinematics tripods get a yellowish sphere 1.5 times
    /// larger.
    /// </summary>
    private void DrawTripod0(bool opaque, double u, bool forKinematics)
    {
      double radius=1.0*u;
      double radiusTri=2.0*u;
      double arrow=30.0*u;
      double cone=5.0*u;
      float alpha=opaque?1.0f:0.30f;
      if (forKinematics)
      {
        gl.Material(FaceSide.FrontAndBack, MaterialMode.Diffuse, new float[] { 1.0f, 1.0f, 0.25f, alpha });
        glu.Sphere(radiusTri*1.5, 24, 24);
      }
      else
      {
        gl.Material(FaceSide.FrontAndBack, MaterialMode.Diffuse, new float[] { 1.0f, 1.0f, 1.0f, alpha });
        glu.Sphere(radiusTri, 24, 24);
      }

      gl.Material(FaceSide.FrontAndBack, MaterialMode.Diffuse, new float[] { 1.0f, 0.0f, 0.0f, alpha });
      gl.PushMatrix();
      // Arrows are built along +Z. Rotating 90° about Y turns this one to +X, and the −90°
      // rotation about X below turns the next one to +Y.
      gl.Rotate(90.0f, 0.0f, 1.0f, 0.0f);
      DrawArrow(radius, radiusTri, arrow, cone);
      gl.PopMatrix();

      gl.Material(FaceSide.FrontAndBack, MaterialMode.Diffuse, new float[] { 0.0f, 1.0f, 0.0f, alpha });
      gl.PushMatrix();
      gl.Rotate(-90.0f, 1.0f, 0.0f, 0.0f);
      DrawArrow(radius, radiusTri, arrow, cone);
      gl.PopMatrix();

      gl.Material(FaceSide.FrontAndBack, MaterialMode.Diffuse, new float[] { 0.0f, 0.0f, 1.0f, alpha });
      gl.PushMatrix();
      DrawArrow(radius, radiusTri, arrow, cone);
      gl.PopMatrix();
    }

    /// <summary>
    /// Thicker, shorter variant of DrawTripod0: shaft radius 2u, shaft length 20u and cone base 3u.
    /// The sphere is 3u for kinematics and 2u otherwise.
    /// </summary>
    private void DrawTripod1(bool opaque, double u, bool forKinematics)
    {
      double radius=2.0*u;
      double radiusTri=3.0*u;
      double arrow=20.0*u;
      double cone=5.0*u;
      float alpha=opaque?1.0f:0.30f;
      if (forKinematics)
      {
        gl.Material(FaceSide.FrontAndBack, MaterialMode.Diffuse, new float[] { 1.0f, 1.0f, 0.25f, alpha });
        glu.Sphere(radiusTri, 24, 24);
      }
      else
      {
        gl.Material(FaceSide.FrontAndBack, MaterialMode.Diffuse, new float[] { 1.0f, 1.0f, 1.0f, alpha });
        glu.Sphere(2.0*u, 24, 24);
      }

      gl.Material(FaceSide.FrontAndBack, MaterialMode.Diffuse, new float[] { 1.0f, 0.0f, 0.0f, alpha });
      gl.PushMatrix();
      gl.Rotate(90.0f, 0.0f, 1.0f, 0.0f);
      DrawArrow(radius, radiusTri, arrow, cone);
      gl.PopMatrix();

      gl.Material(FaceSide.FrontAndBack, MaterialMode.Diffuse, new float[] { 0.0f, 1.0f, 0.0f, alpha });
      gl.PushMatrix();
      gl.Rotate(-90.0f, 1.0f, 0.0f, 0.0f);
      DrawArrow(radius, radiusTri, arrow, cone);
      gl.PopMatrix();

      gl.Material(FaceSide.FrontAndBack, MaterialMode.Diffuse, new float[] { 0.0f, 0.0f, 1.0f, alpha });
      gl.PushMatrix();
      DrawArrow(radius, radiusTri, arrow, cone);
      gl.PopMatrix();
    }

    /// <summary>
    /// Leaves the matrix translated by l1, so callers wrap each call in PushMatrix/PopMatrix. The
    /// cone is a cylinder whose top radius is 0.
    /// </summary>
    private void DrawArrow(double r, double R, double l1, double l2)
    {
      glu.Cylinder(r, r, l1, 12, 3);
      gl.Translate(0, 0, l1);
      glu.Cylinder(R, 0, l2, 12, 1);
    }

    /// <summary>
    /// Uses only the first selected TN. A kinematics definition, or any element below one, draws
    /// the frames that GetFromChain returns: DrawTripod0 for the first and DrawTripod1 for the
    /// second. A machine data node with a coordinate system draws one tripod at the named machine
    /// node and another at that frame combined with the system's translation and rotation. Each
    /// origin is added to bb.
    /// </summary>
    private void CustomDrawKinematics(bool opaque, SCustomDrawContext ctx, ref BoundingBox bb)
    {
      TN_KinematicsDefinition kd = null;
      TN__KinematicsElement kea=null;
      double depth;

      // A fifth of the client width and height is the screen offset CalculateUnit measures with; a
      // 1000×600 client gives 200×120.
      int widthHalf = this.ClientSize.Width / 5;
      int heightHalf = this.ClientSize.Height / 5;

      var tn = CurrentTN[0];
      if (tn is TN_KinematicsDefinition)
      {
        kd = tn as TN_KinematicsDefinition;
      }
      else if (tn is TN__KinematicsElement)
      {
        kea = tn as TN__KinematicsElement;
        // Climbs parents until the enclosing kinematics definition is found; if there is none, kd
        // stays null and nothing is drawn from the chain.
        while (tn!=null && !(tn is TN_KinematicsDefinition))
        {
          var tnh=tn.ParentTreeNode;
          tn=tnh;
        }
        if (tn!=null) kd=tn as TN_KinematicsDefinition;
      }
      else if (tn is TN_CtrlMachineData)
      {
        MachineCoordinateSystem mcs=(tn as TN_CtrlMachineData).MachineCoordinateSystem;
        if (mcs!=null)
        {
          if (!string.IsNullOrEmpty(mcs.NodeName))
          {
            MachineNodeBase m;
            if (TryGetNodeByName<MachineNodeBase>(mcs.NodeName, out m))
            {
              STransformation3 trans;
              var res1=BrateTor.SimNCMachineApi.MachineNodeBase.GetAccumulatedTransformation(null, true, m, true, null, null, out trans);
              gl.PushMatrix();
              gl.Translate(trans.Translation.X, trans.Translation.Y, trans.Translation.Z);
              gl.Rotate(trans.RotationAngle, trans.RotationAxisDirection.X, trans.RotationAxisDirection.Y, trans.RotationAxisDirection.Z);
              SPoint2 target = gdmlPanel.FastConvert3Dto2D(SPoint3.ORIGIN, out depth);
              DrawTripod0(opaque, CalculateUnit(widthHalf, heightHalf, trans.Translation)*0.8, true);
              gl.PopMatrix();
              bb += gdmlPanel.FastConvert2Dto3D(target, depth);

              // The second frame is the node frame multiplied by the system's own translation and
              // its rotation about the given center and axis.
              trans=trans.Mult(new STransformation3(mcs.Translation.Trans, (SPoint3)mcs.Rotation.RotCenter, mcs.Rotation.RotAxis, mcs.Rotation.RotAngle));

              gl.PushMatrix();
              gl.Translate(trans.Translation.X, trans.Translation.Y, trans.Translation.Z);
              gl.Rotate(trans.RotationAngle, trans.RotationAxisDirection.X, trans.RotationAxisDirection.Y, trans.RotationAxisDirection.Z);
              target = gdmlPanel.FastConvert3Dto2D(SPoint3.ORIGIN, out depth);
              DrawTripod1(opaque, CalculateUnit(widthHalf, heightHalf, trans.Translation)*0.8, false);
              gl.PopMatrix();
              bb += gdmlPanel.FastConvert2Dto3D(target, depth);
            }
          }
        }
      }
      if (kd == null) return;

      STransformation3? st1, st2;
      // With an element selected, the chain is evaluated for that element; with the definition
      // itself selected, null is passed for the whole chain.
      if (kea!=null)
      {
        kd.GetFromChain(kea._KinematicsElement, out st1, out st2);
      }
      else
      {
        kd.GetFromChain(null, out st1, out st2);
      }
      if (st1.HasValue)
      {
        STransformation3 t1 = st1.Value;
        MVector3 v11 = (MVector3)t1.Translation;
        MVector3 v12 = (MVector3)t1.RotationAxisDirection;
        gl.PushMatrix();
        gl.Translate(v11.X, v11.Y, v11.Z);
        gl.Rotate(t1.RotationAngle, v12.X, v12.Y, v12.Z);
        SPoint2 target=gdmlPanel.FastConvert3Dto2D(SPoint3.ORIGIN, out depth);
        DrawTripod0(opaque,CalculateUnit(widthHalf, heightHalf, t1.Translation)*0.8, true);
        gl.PopMatrix();
        bb += gdmlPanel.FastConvert2Dto3D(target, depth);
      }
      if (st2.HasValue)
      {
        STransformation3 t2 = st2.Value;
        MVector3 v21 = (MVector3)t2.Translation;
        MVector3 v22 = (MVector3)t2.RotationAxisDirection;
        gl.PushMatrix();
        gl.Translate(v21.X, v21.Y, v21.Z);
        gl.Rotate(t2.RotationAngle, v22.X, v22.Y, v22.Z);
        SPoint2 target=gdmlPanel.FastConvert3Dto2D(SPoint3.ORIGIN, out depth);
        DrawTripod1(opaque,CalculateUnit(widthHalf, heightHalf, t2.Translation)*0.8, true);
        gl.PopMatrix();
        bb += gdmlPanel.FastConvert2Dto3D(target, depth);
      }
    }

    /// <summary>
    /// Draws two tripods at selectedNode's accumulated transformation, passing false as the fourth
    /// argument for the first and true for the second. They are drawn with DrawTripod0 and
    /// DrawTripod1, each sized by CalculateUnit at its own position.
    /// </summary>
    private void CustomDrawTripod(bool opaque, SCustomDrawContext ctx, ref BoundingBox bb)
    {
      int widthHalf = this.ClientSize.Width / 5;
      int heightHalf = this.ClientSize.Height / 5;

      for (int i = 0; i < 2; i++)
      {
        gl.PushMatrix();
        SPoint2 target;
        double depth;
        STransformation3 trans;
        MachineNodeBase.GetAccumulatedTransformation(null, true, selectedNode, i == 1, null, null, out trans);
        gl.Translate(trans.Translation.X, trans.Translation.Y, trans.Translation.Z);
        gl.Rotate(trans.RotationAngle, trans.RotationAxisDirection.X, trans.RotationAxisDirection.Y, trans.RotationAxisDirection.Z);
        target = gdmlPanel.FastConvert3Dto2D(SPoint3.ORIGIN, out depth);
        double u = CalculateUnit(widthHalf, heightHalf, trans.Translation);
        if (i==0)
          DrawTripod0(opaque, u, false);
        else
          DrawTripod1(opaque, u, false);
        gl.PopMatrix();
        bb += gdmlPanel.FastConvert2Dto3D(target, depth);
      }
    }

    /// <summary>
    /// Turns a screen distance into world units at the point's depth, so tripods keep about the
    /// same on-screen size at any zoom. The point is projected, offset by ±(w,h) pixels, both
    /// corners are unprojected at the same depth, and the world diagonal is multiplied by 5/1000.
    /// For example, a 400-unit diagonal gives u=2.
    /// </summary>
    private double CalculateUnit(int w, int h, SVector3 translation)
    {
      gdmlPanel.CheckBB();
      double pTarget;
      SPoint2 target=gdmlPanel.FastConvert3Dto2D((SPoint3)translation, out pTarget);
      SPoint2 P=target-new SPoint2(w, h);
      SPoint3 p=gdmlPanel.FastConvert2Dto3D(P, pTarget);
      SPoint2 Q=target+new SPoint2(w, h);
      SPoint3 q=gdmlPanel.FastConvert2Dto3D(Q, pTarget);
      double u=(q-p).Norm/1000.0*5.0;
      return u;
    }

    /// <summary>
    /// Compiles display list displayLists+0 for the opaque pass and +2 for the transparent pass,
    /// running the same drawing with different alpha. UserLighting is forced on and restored
    /// afterwards, and the list is always reported as used.
    /// </summary>
    private bool CustomDrawOverlay(bool opaque, SCustomDrawContext ctx, ref BoundingBox bb)
    {
      Camera cam = gdmlPanel.Camera;
      gl.NewList(ctx.displayLists + (uint)(opaque ? 0 : 2), ListMode.Compile);
      bool userLighting = gdmlPanel.UserLighting;
      gdmlPanel.UserLighting = true;
      gl.LineWidth(1.0f);
      gl.MatrixMode(Matrix.ModelView);
      if (selectedNode != null)
      {
        if (Settings.Default.DisplayTripod)
        {
          CustomDrawTripod(opaque, ctx, ref bb);
        }
      }
      // Kinematics overlays need a tree selection, because CustomDrawKinematics reads
      // CurrentTN[0].
      if (CurrentTN.Count>0)
      {
        CustomDrawKinematics(opaque, ctx, ref bb);
      }
      gl.LineWidth(1.0f);
      gdmlPanel.UserLighting = userLighting;
      gl.EndList();
      return true;
    }

    public MachineNodeBase RootMachineNode
    {
      get
      {
        // Returns null when the document has no loaded machine.
        Machine m=Document.BSMach_Machine;
        if (m==null) return null;
        MachineNodeBase rootNode;
        m.GetRootNode(out rootNode);
        return rootNode;
      }
    }

    /// <summary>
    /// Runs a wildcard search from the machine root. It returns true whenever the search succeeds
    /// with at least one match, with node set to the first match cast to T, which is null if the
    /// cast fails.
    /// </summary>
    public bool TryGetNodeByName<T>(string nodeName, out T node) where T : MachineNodeBase
    {
      node=null;
      Machine m=Document.BSMach_Machine;
      if (m==null) return false;
      MachineNodeBase rn;
      var res1=m.GetRootNode(out rn);
      if (rn==null) return false;
      MachineNodeBase[] ma;
      var res2=MachineNodeBase.SearchNodeByWildcardName(nodeName, rn, out ma);
      if (res2!=EResult.SUCCESS) return false;
      if (ma.Length==0) return false;
      node=ma[0] as T;
      return true;
    }

    public IDictionary<MachineNodeBase, SColor> Highlight
    {
      get { return highlight; } 
    }

    #endregion
    /// <summary>
    /// Any change to the highlight map applies the render properties again through
    /// highlight_Changed.
    /// </summary>
    private HighlightColorMap highlight;

    #region overriden methods
    /// <summary>
    /// Selects a message-line item. A gdml _Node or a machine node is selected in the alias tree by
    /// full name; a TN is selected in the overview tree, which then gets focus. The _Node branch
    /// does not return, so the later type checks still run for it.
    /// </summary>
    public void SelectItem(ALDATO.PluginDefs.MessageLine messageLine, object item)
    {
      var n=item as _Node;
      if (n!=null)
      {
        SelectNodeByFullPath(n.FullNodeName);
      }
      var m=item as MachineNodeBase;
      if (m!=null)
      {
        string fullNodeName;
        var res2=m.GetMachineNodeFullPathName(out fullNodeName);
        SelectNodeByFullPath(fullNodeName);
        return;
      }
      var tn=item as TN;
      if (tn!=null)
      {
        var node=overviewPanel.Tree.FindNodeByTag(tn);
        if (node!=null)
        {
          overviewPanel.Tree.SelectedNode=node;
          overviewPanel.Tree.Focus();
        }
      }
    }

    public void OpenContextMenu (ALDATO.PluginDefs.MessageLine[] messageLines, object item)
    {
      ALDATO.PluginDefs.MessageLine.DefaultOpenContextMenu(messageLines, item);
    }

    /// <summary>
    /// Supplies the icon and display name for a message-line item, replacing item with a TN when
    /// one is found. The name is the full node name, or the friendly type name in parentheses when
    /// that is empty. A MachineComponent maps to the TN__Component with the same ComponentName (the
    /// last match wins). Regex Groups with the blank-source marker are resolved as XPath. Returns
    /// false when nothing matches.
    /// </summary>
    public bool GetObjectUI(ALDATO.PluginDefs.MessageLine messageLine, ref object item, out System.Drawing.Image icon, out string friendlyName)
    {
      icon=null;
      friendlyName=null;
      var node=item as _Node;
      if (node!=null)
      {
        icon=TN.GetImageForType(node.GetType(), false, false, false);
        friendlyName=string.IsNullOrEmpty(node.FullNodeName)?"("+__Node.GetFriendlyNodeName(node.GetType())+")":node.FullNodeName;
        return true;
      }
      var machineNode=item as MachineNodeBase;
      if (machineNode!=null)
      {
        string fullPathName;
        var res=machineNode.GetMachineNodeFullPathName(out fullPathName);
        var proxy=GetNodeByFullPath(fullPathName);
        if (proxy!=null)
        {
          NodeProxy node2=proxy.Tag as NodeProxy;
          icon=node2.Icon;
          friendlyName=string.IsNullOrEmpty(node2.Node.FullNodeName)?"("+__Node.GetFriendlyNodeName(node2.Node.GetType())+")":node2.Node.FullNodeName;
          return true;
        }
      }
      var component=item as MachineComponent;
      if (component!=null)
      {
        VFind<TN__Component> vFind=new VFind<TN__Component>();
        if (vFind.Apply(treeNode))
        {
          foreach(TN__Component cn in vFind.FoundNodes)
          {
            if (component.ComponentName==cn.ComponentName)
            {
              item=cn;
            }
          }
        }
      }
      var tn=item as TN;
      if (tn!=null)
      {
        icon=tn.nc_NodeIcon;
        friendlyName=string.IsNullOrEmpty(tn.GdmlNode.FullNodeName)?"("+__Node.GetFriendlyNodeName(tn.GdmlNode.GetType())+")":tn.GdmlNode.FullNodeName;
        return true;
      }
      // xpath
      var g=item as Group;
      if (g!=null)
      {
        if (g.Value.Contains("gdml_source=\"about:blank\"/>\n"))
        {
          // The expression is the group text starting 22 characters past the start of the marker.
          // It is tried on the first controller definition of the older version, then the newer
          // one.
          int xpos=g.Value.IndexOf("gdml_source=\"about:blank\"/>\n")+22;
          string expr=g.Value.Substring(xpos);
          VFind<TN_ControllerDefinition> vFind=new VFind<TN_ControllerDefinition>();
          if (vFind.Apply(OverviewPanel.Tree.Root.Tag as TN))
          {
            tn=vFind.FoundNodes[0].SelectFromXPath(expr);
          }
          if (tn==null)
          {
            VFind<ALDATO.TreeNodes.V02_00.TN_ControllerDefinition> vFind2=new VFind<ALDATO.TreeNodes.V02_00.TN_ControllerDefinition>();
            if (vFind2.Apply(OverviewPanel.Tree.Root.Tag as TN))
            {
              tn=vFind2.FoundNodes[0].SelectFromXPath(expr);
            }
          }
          if (tn!=null)
          {
            icon=tn.nc_NodeIcon;
            friendlyName=string.IsNullOrEmpty(tn.GdmlNode.FullNodeName)?"("+__Node.GetFriendlyNodeName(tn.GdmlNode.GetType())+")":tn.GdmlNode.FullNodeName;
            item=tn;
            return true;
          }
        }
      }
      return false;
    }
    #endregion
    #region properties
    public bool IsInCompatibilityMode
    {
      get { return gdmlPanel.IsInCompatibilityMode; }
    }
    #endregion
    /// <summary>
    /// overviewPanel is created here, but its tree gets this view as model and root only in
    /// OnInitialUpdate.
    /// </summary>
    public GdmlView_CD()
    {
      InitializeComponent();
      overviewPanel=new GDMLOverviewPanel_CD();
      overviewPanel.View=this;
      highlight=new HighlightColorMap();
      highlight.Changed+=highlight_Changed;
      gdmlPanel.BackColor=Properties.Settings.Default.View_BackColor1;
      gdmlPanel.SetNavigationSchema(Program.navSchema);
    }

    private void highlight_Changed(object sender, EventArgs e)
    {
      SetRenderProperties();
    }

    private void gdmlViewCDToolbarsManager_BeforeShortcutKeyProcessed(object sender, BeforeShortcutKeyProcessedEventArgs e)
    {
      // Edit_ shortcuts such as Del or Ctrl+C act only while the overview tree or the 3D panel has
      // focus, so they do not take over keys typed into other controls.
      if (e.Tool.Key.StartsWith("Edit_"))
      {
        e.Cancel = !(overviewPanel.Tree.Focused || gdmlPanel.Focused);
      }
    }
    public void ZoomToBBox(SPoint3 ptMin, SPoint3 ptMax)
    {

    }

    /// <summary>
    /// Swaps the VerifyController button's large and small icons to match the verification state;
    /// any other state leaves them unchanged.
    /// </summary>
    public void VerificationStateChanged(VerificationState verificationState)
    {
      var btn=gdmlViewCDToolbarsManager.Tools["VerifyController"] as Infragistics.Win.UltraWinToolbars.ButtonTool;
      switch (verificationState)
      {
        case VerificationState.Unknown:
          btn.SharedProps.AppearancesLarge.Appearance.Image=ALDATO.Properties.Resources.VerifyController32;
          btn.SharedProps.AppearancesSmall.Appearance.Image=ALDATO.Properties.Resources.VerifyController16;
          break;
        case VerificationState.Ok:
          btn.SharedProps.AppearancesLarge.Appearance.Image=ALDATO.Properties.Resources.VerifyControllerOk32;
          btn.SharedProps.AppearancesSmall.Appearance.Image=ALDATO.Properties.Resources.VerifyControllerOk16;
          break;
        case VerificationState.Warnings:
          btn.SharedProps.AppearancesLarge.Appearance.Image=ALDATO.Properties.Resources.VerifyControllerWarning32;
          btn.SharedProps.AppearancesSmall.Appearance.Image=ALDATO.Properties.Resources.VerifyControllerWarning16;
          break;
        case VerificationState.Errors:
          btn.SharedProps.AppearancesLarge.Appearance.Image=ALDATO.Properties.Resources.VerifyControllerError32;
          btn.SharedProps.AppearancesSmall.Appearance.Image=ALDATO.Properties.Resources.VerifyControllerError16;
          break;
      }
    }

    /// <summary>
    /// Scope helper for using blocks. Construction sets ignoreSelectionChanges; disposal clears it
    /// and runs Tree_SelectionChanged once on the overview tree, through BeginInvoke when called
    /// off the UI thread. The finalizer does the same reset if Dispose was never called.
    /// </summary>
    public class SuspendSelectionChanged : IDisposable
    {
      bool deferred;
      GdmlView_CD view;

      public SuspendSelectionChanged(GdmlView_CD view, bool deferred)
      {
        this.view = view;
        this.deferred = true;
        this.view.ignoreSelectionChanges = true;
      }

      ~SuspendSelectionChanged()
      {
        Dispose(false);
      }

      public void Dispose()
      {
        Dispose(true);
        GC.SuppressFinalize(this);
      }

      private void Dispose(bool disposing)
      {
        this.view.ignoreSelectionChanges = false;
        if (deferred)
        {
          if (view.InvokeRequired)
          {
            var action = view.BeginInvoke(new Action(() => view.Tree_SelectionChanged(view.OverviewPanel.Tree, EventArgs.Empty)));
          }
          else
            view.Tree_SelectionChanged(view.OverviewPanel.Tree, EventArgs.Empty);
        }
      }
    }

    #region Windows Form Designer generated code
    private System.ComponentModel.IContainer components;
    private Infragistics.Win.UltraWinToolbars.UltraToolbarsManager gdmlViewCDToolbarsManager;
    private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _GdmlView_Toolbars_Dock_Area_Left;
    private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _GdmlView_Toolbars_Dock_Area_Right;
    private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _GdmlView_Toolbars_Dock_Area_Bottom;
    private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _GdmlView_Toolbars_Dock_Area_Top;
    private Infragistics.Win.Misc.UltraSplitter ultraSplitter1;
    private Aga.Controls.Tree.TreeViewAdv treeView;
    private Infragistics.Win.Misc.UltraPanel ultraPanel1;
    private Infragistics.Win.UltraWinEditors.UltraComboEditor cbConfiguration;
    private Infragistics.Win.Misc.UltraPanel machinePanel;
    private Infragistics.Win.UltraWinToolTip.UltraToolTipManager TT;
    private Aga.Controls.Tree.TreeColumn tcNodeName;
    private gdml.Gfx.GdmlPanel gdmlPanel;
    private Aga.Controls.Tree.NodeControls.NodeIcon nc_Icon;
    private Aga.Controls.Tree.NodeControls.NodeTextBox nc_Name;
    private Infragistics.Win.UltraWinEditors.UltraTextEditor tbMachineName;
    private System.Windows.Forms.Timer timer;

    /// <summary>
    /// Disposes the designer container, which owns the toolbars manager, tooltip manager and timer
    /// created with it.
    /// </summary>
    protected override void Dispose( bool disposing )
    {
      if( disposing )
      {
        if (components != null)
        {
          components.Dispose();
        }
      }
      base.Dispose( disposing );
    }

    /// <summary>
    /// Creates the alias tree, machine name box and configuration combo inside ultraPanel1, plus
    /// the splitter, the 3D panel and three toolbars, and wires their events to handlers in this
    /// class. Tool keys defined here must match CMD_ method names for dispatch to work. The camera
    /// animation timer's interval is 1 ms.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources=new System.ComponentModel.ComponentResourceManager(typeof(GdmlView_CD));
      Infragistics.Win.Appearance appearance207=new Infragistics.Win.Appearance();
      Infragistics.Win.UltraWinToolbars.UltraToolbar toolMenu=new Infragistics.Win.UltraWinToolbars.UltraToolbar("ToolMenu");
      Infragistics.Win.UltraWinToolbars.PopupMenuTool popFile=new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Popup_File");
      Infragistics.Win.UltraWinToolbars.PopupMenuTool popEdit=new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Popup_Edit");
      Infragistics.Win.UltraWinToolbars.UltraToolbar tbStandard=new Infragistics.Win.UltraWinToolbars.UltraToolbar("tbStandard");
      Infragistics.Win.UltraWinToolbars.ButtonTool btnSave1=new Infragistics.Win.UltraWinToolbars.ButtonTool("File_Save");
      Infragistics.Win.UltraWinToolbars.ButtonTool btnUndo1=new Infragistics.Win.UltraWinToolbars.ButtonTool("Edit_Undo");
      Infragistics.Win.UltraWinToolbars.ButtonTool btnRedo=new Infragistics.Win.UltraWinToolbars.ButtonTool("Edit_Redo");
      Infragistics.Win.UltraWinToolbars.ButtonTool btnCut=new Infragistics.Win.UltraWinToolbars.ButtonTool("Edit_Cut");
      Infragistics.Win.UltraWinToolbars.ButtonTool btnCopy=new Infragistics.Win.UltraWinToolbars.ButtonTool("Edit_Copy");
      Infragistics.Win.UltraWinToolbars.ButtonTool btnPaste=new Infragistics.Win.UltraWinToolbars.ButtonTool("Edit_Paste");
      Infragistics.Win.UltraWinToolbars.UltraToolbar tbExtended=new Infragistics.Win.UltraWinToolbars.UltraToolbar("tbExtended");
      Infragistics.Win.UltraWinToolbars.ButtonTool btnLoadExampleMachine1=new Infragistics.Win.UltraWinToolbars.ButtonTool("LoadExampleMachine");
      Infragistics.Win.UltraWinToolbars.ButtonTool button2=new Infragistics.Win.UltraWinToolbars.ButtonTool("OpenMachineInVirtualALDATO");
      Infragistics.Win.UltraWinToolbars.ButtonTool btnVerifyComponentMap1=new Infragistics.Win.UltraWinToolbars.ButtonTool("VerifyComponentMap");
      Infragistics.Win.UltraWinToolbars.ButtonTool btnVerify=new Infragistics.Win.UltraWinToolbars.ButtonTool("VerifyController");
      Infragistics.Win.UltraWinToolbars.PopupMenuTool popFile1=new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Popup_File");
      Infragistics.Win.UltraWinToolbars.ButtonTool btnClose=new Infragistics.Win.UltraWinToolbars.ButtonTool("File_Close");
      Infragistics.Win.UltraWinToolbars.ButtonTool btnSave2=new Infragistics.Win.UltraWinToolbars.ButtonTool("File_Save");
      Infragistics.Win.UltraWinToolbars.ButtonTool btnSaveAs1=new Infragistics.Win.UltraWinToolbars.ButtonTool("File_SaveAs");
      Infragistics.Win.UltraWinToolbars.PopupMenuTool popEdit1=new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Popup_Edit");
      Infragistics.Win.UltraWinToolbars.ButtonTool btnUndo2=new Infragistics.Win.UltraWinToolbars.ButtonTool("Edit_Undo");
      Infragistics.Win.UltraWinToolbars.ButtonTool btnRedo2=new Infragistics.Win.UltraWinToolbars.ButtonTool("Edit_Redo");
      Infragistics.Win.UltraWinToolbars.ButtonTool btnCut2=new Infragistics.Win.UltraWinToolbars.ButtonTool("Edit_Cut");
      Infragistics.Win.UltraWinToolbars.ButtonTool btnCopy3=new Infragistics.Win.UltraWinToolbars.ButtonTool("Edit_Copy");
      Infragistics.Win.UltraWinToolbars.ButtonTool btnPaste2=new Infragistics.Win.UltraWinToolbars.ButtonTool("Edit_Paste");
      Infragistics.Win.UltraWinToolbars.ButtonTool btnDelete=new Infragistics.Win.UltraWinToolbars.ButtonTool("Edit_Delete");
      Infragistics.Win.UltraWinToolbars.ButtonTool btnFileInfo=new Infragistics.Win.UltraWinToolbars.ButtonTool("FileInfo");
      Infragistics.Win.UltraWinToolbars.ButtonTool btnSave=new Infragistics.Win.UltraWinToolbars.ButtonTool("File_Save");
      Infragistics.Win.Appearance appearance63=new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance64=new Infragistics.Win.Appearance();
      Infragistics.Win.UltraWinToolbars.ButtonTool btnSaveAs=new Infragistics.Win.UltraWinToolbars.ButtonTool("File_SaveAs");
      Infragistics.Win.Appearance appearance68=new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance69=new Infragistics.Win.Appearance();
      Infragistics.Win.UltraWinToolbars.ButtonTool btnSaveCopyAs=new Infragistics.Win.UltraWinToolbars.ButtonTool("File_SaveCopyAs");
      Infragistics.Win.Appearance appearance8=new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance9=new Infragistics.Win.Appearance();
      Infragistics.Win.UltraWinToolbars.ButtonTool btnUndo=new Infragistics.Win.UltraWinToolbars.ButtonTool("Edit_Undo");
      Infragistics.Win.Appearance appearance13=new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance14=new Infragistics.Win.Appearance();
      Infragistics.Win.UltraWinToolbars.ButtonTool btnRedo1=new Infragistics.Win.UltraWinToolbars.ButtonTool("Edit_Redo");
      Infragistics.Win.Appearance appearance15=new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance16=new Infragistics.Win.Appearance();
      Infragistics.Win.UltraWinToolbars.ButtonTool btnCut1=new Infragistics.Win.UltraWinToolbars.ButtonTool("Edit_Cut");
      Infragistics.Win.Appearance appearance34=new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance35=new Infragistics.Win.Appearance();
      Infragistics.Win.UltraWinToolbars.ButtonTool btnCopy1=new Infragistics.Win.UltraWinToolbars.ButtonTool("Edit_Copy");
      Infragistics.Win.Appearance appearance11=new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance12=new Infragistics.Win.Appearance();
      Infragistics.Win.UltraWinToolbars.ButtonTool btnPaste1=new Infragistics.Win.UltraWinToolbars.ButtonTool("Edit_Paste");
      Infragistics.Win.Appearance appearance52=new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance53=new Infragistics.Win.Appearance();
      Infragistics.Win.UltraWinToolbars.ButtonTool btnDelete1=new Infragistics.Win.UltraWinToolbars.ButtonTool("Edit_Delete");
      Infragistics.Win.Appearance appearance60=new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance61=new Infragistics.Win.Appearance();
      Infragistics.Win.UltraWinToolbars.ButtonTool btnClose1=new Infragistics.Win.UltraWinToolbars.ButtonTool("File_Close");
      Infragistics.Win.Appearance appearance1=new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance4=new Infragistics.Win.Appearance();
      Infragistics.Win.UltraWinToolbars.ButtonTool btnVerifyComponentMap=new Infragistics.Win.UltraWinToolbars.ButtonTool("VerifyComponentMap");
      Infragistics.Win.Appearance appearance40=new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance41=new Infragistics.Win.Appearance();
      Infragistics.Win.UltraWinToolbars.ButtonTool btnLoadExampleMachine=new Infragistics.Win.UltraWinToolbars.ButtonTool("LoadExampleMachine");
      Infragistics.Win.Appearance appearance6=new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance7=new Infragistics.Win.Appearance();
      Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool1=new Infragistics.Win.UltraWinToolbars.PopupMenuTool("ContextMenu");
      Infragistics.Win.UltraWinToolbars.ButtonTool btnCopyFullName=new Infragistics.Win.UltraWinToolbars.ButtonTool("CopyFullName");
      Infragistics.Win.UltraWinToolbars.ButtonTool btnCopy2=new Infragistics.Win.UltraWinToolbars.ButtonTool("CopyFullName");
      Infragistics.Win.Appearance appearance26=new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance27=new Infragistics.Win.Appearance();
      Infragistics.Win.UltraWinToolbars.ButtonTool button1=new Infragistics.Win.UltraWinToolbars.ButtonTool("OpenMachineInVirtualALDATO");
      Infragistics.Win.Appearance appearance42=new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance43=new Infragistics.Win.Appearance();
      Infragistics.Win.UltraWinToolbars.ButtonTool btnRename=new Infragistics.Win.UltraWinToolbars.ButtonTool("Rename");
      Infragistics.Win.Appearance resources1=new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance57=new Infragistics.Win.Appearance();
      Infragistics.Win.UltraWinToolbars.ButtonTool btnFileInfo1=new Infragistics.Win.UltraWinToolbars.ButtonTool("FileInfo");
      Infragistics.Win.Appearance appearance2=new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance3=new Infragistics.Win.Appearance();
      Infragistics.Win.UltraWinToolbars.ButtonTool btnVerifyController=new Infragistics.Win.UltraWinToolbars.ButtonTool("VerifyController");
      Infragistics.Win.Appearance resources2=new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance resources3=new Infragistics.Win.Appearance();
      this.ultraPanel1=new Infragistics.Win.Misc.UltraPanel();
      this.treeView=new Aga.Controls.Tree.TreeViewAdv();
      this.tcNodeName=new Aga.Controls.Tree.TreeColumn();
      this.nc_Icon=new Aga.Controls.Tree.NodeControls.NodeIcon();
      this.nc_Name=new Aga.Controls.Tree.NodeControls.NodeTextBox();
      this.machinePanel=new Infragistics.Win.Misc.UltraPanel();
      this.tbMachineName=new Infragistics.Win.UltraWinEditors.UltraTextEditor();
      this.cbConfiguration=new Infragistics.Win.UltraWinEditors.UltraComboEditor();
      this.ultraSplitter1=new Infragistics.Win.Misc.UltraSplitter();
      this._GdmlView_Toolbars_Dock_Area_Left=new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
      this.gdmlViewCDToolbarsManager=new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
      this._GdmlView_Toolbars_Dock_Area_Right=new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
      this._GdmlView_Toolbars_Dock_Area_Bottom=new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
      this._GdmlView_Toolbars_Dock_Area_Top=new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
      this.TT=new Infragistics.Win.UltraWinToolTip.UltraToolTipManager(this.components);
      this.gdmlPanel=new gdml.Gfx.GdmlPanel();
      this.timer=new System.Windows.Forms.Timer(this.components);
      this.ultraPanel1.ClientArea.SuspendLayout();
      this.ultraPanel1.SuspendLayout();
      this.machinePanel.ClientArea.SuspendLayout();
      this.machinePanel.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.tbMachineName)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.cbConfiguration)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gdmlViewCDToolbarsManager)).BeginInit();
      this.SuspendLayout();
      // 
      // ultraPanel1
      // 
      resources.ApplyResources(this.ultraPanel1, "ultraPanel1");
      // 
      // ultraPanel1.ClientArea
      // 
      resources.ApplyResources(this.ultraPanel1.ClientArea, "ultraPanel1.ClientArea");
      this.ultraPanel1.ClientArea.Controls.Add(this.treeView);
      this.ultraPanel1.ClientArea.Controls.Add(this.machinePanel);
      this.ultraPanel1.Name = "ultraPanel1";
      // 
      // treeView
      // 
      resources.ApplyResources(this.treeView, "treeView");
      this.treeView.BackColor=System.Drawing.SystemColors.Window;
      this.treeView.BorderStyle=System.Windows.Forms.BorderStyle.None;
      this.treeView.Columns.Add(this.tcNodeName);
      this.gdmlViewCDToolbarsManager.SetContextMenuUltra(this.treeView, "ContextMenu");
      this.treeView.DefaultToolTipProvider=null;
      this.treeView.DisplayDraggingNodes = true;
      this.treeView.DragDropMarkColor = System.Drawing.Color.Black;
      this.treeView.FirstVisibleRow = 0;
      this.treeView.FullRowSelect=true;
      this.treeView.Indent = 8;
      this.treeView.LineColor = System.Drawing.SystemColors.ControlDark;
      this.treeView.Model=null;
      this.treeView.Name="treeView";
      this.treeView.NodeControls.Add(this.nc_Icon);
      this.treeView.NodeControls.Add(this.nc_Name);
      this.treeView.SelectedNode=null;
      this.treeView.UseColumns=true;
      this.treeView.NodeMouseDoubleClick+=new System.EventHandler<Aga.Controls.Tree.TreeNodeAdvMouseEventArgs>(this.treeView_NodeMouseDoubleClick);
      this.treeView.SelectionChanged+=new System.EventHandler(this.treeView_SelectionChanged);
      this.treeView.SizeChanged+=new System.EventHandler(this.treeView_SizeChanged);
      // 
      // tcNodeName
      // 
      resources.ApplyResources(this.tcNodeName, "tcNodeName");
      this.tcNodeName.SortOrder=System.Windows.Forms.SortOrder.None;
      // 
      // nc_Icon
      // 
      this.nc_Icon.DataPropertyName="Image";
      this.nc_Icon.LeftMargin = 1;
      this.nc_Icon.ParentColumn = this.tcNodeName;
      // 
      // nc_Name
      // 
      this.nc_Name.DataPropertyName="Name";
      this.nc_Name.IncrementalSearchEnabled = true;
      this.nc_Name.LeftMargin = 3;
      this.nc_Name.ParentColumn = this.tcNodeName;
      this.nc_Name.Trimming=System.Drawing.StringTrimming.EllipsisCharacter;
      // 
      // machinePanel
      // 
      resources.ApplyResources(this.machinePanel, "machinePanel");
      // 
      // machinePanel.ClientArea
      // 
      resources.ApplyResources(this.machinePanel.ClientArea, "machinePanel.ClientArea");
      this.machinePanel.ClientArea.Controls.Add(this.tbMachineName);
      this.machinePanel.ClientArea.Controls.Add(this.cbConfiguration);
      this.machinePanel.Name = "machinePanel";
      // 
      // tbMachineName
      // 
      resources.ApplyResources(this.tbMachineName, "tbMachineName");
      resources.ApplyResources(appearance207, ":");
      appearance207.TextTrimming=Infragistics.Win.TextTrimming.EllipsisCharacterWithLineLimit;
      this.tbMachineName.Appearance=appearance207;
      this.tbMachineName.DisplayStyle=Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
      this.tbMachineName.Name="tbMachineName";
      this.tbMachineName.ReadOnly = true;
      // 
      // cbConfiguration
      // 
      resources.ApplyResources(this.cbConfiguration, "cbConfiguration");
      this.cbConfiguration.DisplayStyle=Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
      this.cbConfiguration.DropDownStyle=Infragistics.Win.DropDownStyle.DropDownList;
      this.cbConfiguration.Name="cbConfiguration";
      this.cbConfiguration.ValueChanged+=new System.EventHandler(this.cbConfiguration_ValueChanged);
      // 
      // ultraSplitter1
      // 
      resources.ApplyResources(this.ultraSplitter1, "ultraSplitter1");
      this.ultraSplitter1.BackColor=System.Drawing.SystemColors.Control;
      this.ultraSplitter1.ButtonStyle=Infragistics.Win.UIElementButtonStyle.FlatBorderless;
      this.ultraSplitter1.Name="ultraSplitter1";
      this.ultraSplitter1.RestoreExtent = 0;
      // 
      // _GdmlView_Toolbars_Dock_Area_Left
      // 
      resources.ApplyResources(this._GdmlView_Toolbars_Dock_Area_Left, "_GdmlView_Toolbars_Dock_Area_Left");
      this._GdmlView_Toolbars_Dock_Area_Left.AccessibleRole=System.Windows.Forms.AccessibleRole.Grouping;
      this._GdmlView_Toolbars_Dock_Area_Left.BackColor=System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(233)))), ((int)(((byte)(245)))));
      this._GdmlView_Toolbars_Dock_Area_Left.DockedPosition=Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
      this._GdmlView_Toolbars_Dock_Area_Left.ForeColor=System.Drawing.SystemColors.ControlText;
      this._GdmlView_Toolbars_Dock_Area_Left.Name="_GdmlView_Toolbars_Dock_Area_Left";
      this._GdmlView_Toolbars_Dock_Area_Left.ToolbarsManager=this.gdmlViewCDToolbarsManager;
      // 
      // gdmlViewCDToolbarsManager
      // 
      this.gdmlViewCDToolbarsManager.DesignerFlags=1;
      this.gdmlViewCDToolbarsManager.DockWithinContainer=this;
      this.gdmlViewCDToolbarsManager.DockWithinContainerBaseType=typeof(System.Windows.Forms.Form);
      this.gdmlViewCDToolbarsManager.IsGlassSupported = false;
      this.gdmlViewCDToolbarsManager.ShowFullMenusDelay=500;
      this.gdmlViewCDToolbarsManager.Style=Infragistics.Win.UltraWinToolbars.ToolbarStyle.Office2007;
      this.gdmlViewCDToolbarsManager.ToolbarSettings.AllowCustomize=Infragistics.Win.DefaultableBoolean.False;
      toolMenu.DockedColumn = 0;
      toolMenu.DockedRow = 0;
      toolMenu.IsMainMenuBar = true;
      resources.ApplyResources(toolMenu, "toolMenu");
      toolMenu.NonInheritedTools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            popFile,
            popEdit});
      tbStandard.DockedColumn = 0;
      tbStandard.DockedRow = 1;
      resources.ApplyResources(tbStandard, "tbStandard");
      btnSave1.InstanceProps.IsFirstInGroup = true;
      btnUndo1.InstanceProps.IsFirstInGroup = true;
      btnCut.InstanceProps.IsFirstInGroup = true;
      tbStandard.NonInheritedTools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            btnSave1,
            btnUndo1,
            btnRedo,
            btnCut,
            btnCopy,
            btnPaste});
      tbExtended.DockedColumn = 1;
      tbExtended.DockedRow = 1;
      tbExtended.FloatingSize = new System.Drawing.Size(105, 22);
      resources.ApplyResources(tbExtended, "tbExtended");
      btnLoadExampleMachine1.InstanceProps.IsFirstInGroup = true;
      button2.InstanceProps.IsFirstInGroup = true;
      btnVerifyComponentMap1.InstanceProps.IsFirstInGroup = true;
      tbExtended.NonInheritedTools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            btnLoadExampleMachine1,
            button2,
            btnVerifyComponentMap1,
            btnVerify});
      this.gdmlViewCDToolbarsManager.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] {
            toolMenu,
            tbStandard,
            tbExtended});
      resources.ApplyResources(popFile1.SharedPropsInternal, "popFile1.SharedPropsInternal");
      btnSave2.InstanceProps.IsFirstInGroup = true;
      popFile1.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            btnClose,
            btnSave2,
            btnSaveAs1});
      popFile1.ForceApplyResources="";
      resources.ApplyResources(popEdit1.SharedPropsInternal, "popEdit1.SharedPropsInternal");
      popEdit1.SharedPropsInternal.MergeOrder=10;
      btnFileInfo.InstanceProps.IsFirstInGroup = true;
      popEdit1.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            btnUndo2,
            btnRedo2,
            btnCut2,
            btnCopy3,
            btnPaste2,
            btnDelete,
            btnFileInfo});
      popEdit1.ForceApplyResources="";
      appearance63.Image=global::ALDATO.Properties.Resources.FileSave32;
      resources.ApplyResources(appearance63, "appearance63");
      btnSave.SharedPropsInternal.AppearancesLarge.Appearance=appearance63;
      appearance64.Image=global::ALDATO.Properties.Resources.FileSave16;
      resources.ApplyResources(appearance64, "appearance64");
      btnSave.SharedPropsInternal.AppearancesSmall.Appearance=appearance64;
      resources.ApplyResources(btnSave.SharedPropsInternal, "btnSave.SharedPropsInternal");
      btnSave.SharedPropsInternal.MergeOrder=20;
      btnSave.SharedPropsInternal.Shortcut=System.Windows.Forms.Shortcut.CtrlS;
      btnSave.ForceApplyResources="";
      appearance68.Image=global::ALDATO.Properties.Resources.FileSaveAs32;
      resources.ApplyResources(appearance68, "appearance68");
      btnSaveAs.SharedPropsInternal.AppearancesLarge.Appearance=appearance68;
      appearance69.Image=global::ALDATO.Properties.Resources.FileSaveAs16;
      resources.ApplyResources(appearance69, "appearance69");
      btnSaveAs.SharedPropsInternal.AppearancesSmall.Appearance=appearance69;
      resources.ApplyResources(btnSaveAs.SharedPropsInternal, "btnSaveAs.SharedPropsInternal");
      btnSaveAs.SharedPropsInternal.MergeOrder=21;
      btnSaveAs.SharedPropsInternal.Shortcut=System.Windows.Forms.Shortcut.CtrlShiftS;
      btnSaveAs.ForceApplyResources="";
      appearance8.Image=global::ALDATO.Properties.Resources.Export32;
      resources.ApplyResources(appearance8, "appearance8");
      btnSaveCopyAs.SharedPropsInternal.AppearancesLarge.Appearance=appearance8;
      appearance9.Image=global::ALDATO.Properties.Resources.Export16;
      resources.ApplyResources(appearance9, "appearance9");
      btnSaveCopyAs.SharedPropsInternal.AppearancesSmall.Appearance=appearance9;
      resources.ApplyResources(btnSaveCopyAs.SharedPropsInternal, "btnSaveCopyAs.SharedPropsInternal");
      btnSaveCopyAs.SharedPropsInternal.MergeOrder=22;
      btnSaveCopyAs.ForceApplyResources="";
      appearance13.Image=global::ALDATO.Properties.Resources.Undo32;
      resources.ApplyResources(appearance13, "appearance13");
      btnUndo.SharedPropsInternal.AppearancesLarge.Appearance=appearance13;
      appearance14.Image=global::ALDATO.Properties.Resources.Undo16;
      resources.ApplyResources(appearance14, "appearance14");
      btnUndo.SharedPropsInternal.AppearancesSmall.Appearance=appearance14;
      resources.ApplyResources(btnUndo.SharedPropsInternal, "btnUndo.SharedPropsInternal");
      btnUndo.SharedPropsInternal.MergeOrder=30;
      btnUndo.SharedPropsInternal.Shortcut=System.Windows.Forms.Shortcut.CtrlZ;
      btnUndo.ForceApplyResources="";
      appearance15.Image=global::ALDATO.Properties.Resources.Redo32;
      resources.ApplyResources(appearance15, "appearance15");
      btnRedo1.SharedPropsInternal.AppearancesLarge.Appearance=appearance15;
      appearance16.Image=global::ALDATO.Properties.Resources.Redo16;
      resources.ApplyResources(appearance16, "appearance16");
      btnRedo1.SharedPropsInternal.AppearancesSmall.Appearance=appearance16;
      resources.ApplyResources(btnRedo1.SharedPropsInternal, "btnRedo1.SharedPropsInternal");
      btnRedo1.SharedPropsInternal.MergeOrder=40;
      btnRedo1.SharedPropsInternal.Shortcut=System.Windows.Forms.Shortcut.CtrlY;
      btnRedo1.ForceApplyResources="";
      appearance34.Image=global::ALDATO.Properties.Resources.Cut32;
      resources.ApplyResources(appearance34, "appearance34");
      btnCut1.SharedPropsInternal.AppearancesLarge.Appearance=appearance34;
      appearance35.Image=global::ALDATO.Properties.Resources.Cut16;
      resources.ApplyResources(appearance35, "appearance35");
      btnCut1.SharedPropsInternal.AppearancesSmall.Appearance=appearance35;
      resources.ApplyResources(btnCut1.SharedPropsInternal, "btnCut1.SharedPropsInternal");
      btnCut1.SharedPropsInternal.MergeOrder=50;
      btnCut1.SharedPropsInternal.Shortcut=System.Windows.Forms.Shortcut.CtrlX;
      btnCut1.ForceApplyResources="";
      appearance11.Image=global::ALDATO.Properties.Resources.Copy32;
      resources.ApplyResources(appearance11, "appearance11");
      btnCopy1.SharedPropsInternal.AppearancesLarge.Appearance=appearance11;
      appearance12.Image=global::ALDATO.Properties.Resources.Copy16;
      resources.ApplyResources(appearance12, "appearance12");
      btnCopy1.SharedPropsInternal.AppearancesSmall.Appearance=appearance12;
      resources.ApplyResources(btnCopy1.SharedPropsInternal, "btnCopy1.SharedPropsInternal");
      btnCopy1.SharedPropsInternal.MergeOrder=60;
      btnCopy1.SharedPropsInternal.Shortcut=System.Windows.Forms.Shortcut.CtrlC;
      btnCopy1.ForceApplyResources="";
      appearance52.Image=global::ALDATO.Properties.Resources.Paste32;
      resources.ApplyResources(appearance52, "appearance52");
      btnPaste1.SharedPropsInternal.AppearancesLarge.Appearance=appearance52;
      appearance53.Image=global::ALDATO.Properties.Resources.Paste16;
      resources.ApplyResources(appearance53, "appearance53");
      btnPaste1.SharedPropsInternal.AppearancesSmall.Appearance=appearance53;
      resources.ApplyResources(btnPaste1.SharedPropsInternal, "btnPaste1.SharedPropsInternal");
      btnPaste1.SharedPropsInternal.MergeOrder=70;
      btnPaste1.SharedPropsInternal.Shortcut=System.Windows.Forms.Shortcut.CtrlV;
      btnPaste1.ForceApplyResources="";
      appearance60.Image=global::ALDATO.Properties.Resources.Delete32;
      resources.ApplyResources(appearance60, "appearance60");
      btnDelete1.SharedPropsInternal.AppearancesLarge.Appearance=appearance60;
      appearance61.Image=global::ALDATO.Properties.Resources.Delete16;
      resources.ApplyResources(appearance61, "appearance61");
      btnDelete1.SharedPropsInternal.AppearancesSmall.Appearance=appearance61;
      resources.ApplyResources(btnDelete1.SharedPropsInternal, "btnDelete1.SharedPropsInternal");
      btnDelete1.SharedPropsInternal.MergeOrder=80;
      btnDelete1.SharedPropsInternal.Shortcut=System.Windows.Forms.Shortcut.Del;
      btnDelete1.ForceApplyResources="";
      appearance1.Image=global::ALDATO.Properties.Resources.FileClose32;
      resources.ApplyResources(appearance1, "appearance1");
      btnClose1.SharedPropsInternal.AppearancesLarge.Appearance=appearance1;
      appearance4.Image=global::ALDATO.Properties.Resources.FileClose16;
      resources.ApplyResources(appearance4, "appearance4");
      btnClose1.SharedPropsInternal.AppearancesSmall.Appearance=appearance4;
      resources.ApplyResources(btnClose1.SharedPropsInternal, "btnClose1.SharedPropsInternal");
      btnClose1.SharedPropsInternal.MergeOrder=11;
      btnClose1.SharedPropsInternal.Shortcut=System.Windows.Forms.Shortcut.CtrlF4;
      btnClose1.ForceApplyResources="";
      appearance40.Image=global::ALDATO.Properties.Resources.VerifyComponentMap32;
      resources.ApplyResources(appearance40, "appearance40");
      btnVerifyComponentMap.SharedPropsInternal.AppearancesLarge.Appearance=appearance40;
      appearance41.Image=global::ALDATO.Properties.Resources.VerifyComponentMap16;
      resources.ApplyResources(appearance41, "appearance41");
      btnVerifyComponentMap.SharedPropsInternal.AppearancesSmall.Appearance=appearance41;
      resources.ApplyResources(btnVerifyComponentMap.SharedPropsInternal, "btnVerifyComponentMap.SharedPropsInternal");
      btnVerifyComponentMap.ForceApplyResources="";
      appearance6.Image=global::ALDATO.Properties.Resources.ImportExampleMachine32;
      resources.ApplyResources(appearance6, "appearance6");
      btnLoadExampleMachine.SharedPropsInternal.AppearancesLarge.Appearance=appearance6;
      appearance7.Image=global::ALDATO.Properties.Resources.ImportExampleMachine16;
      resources.ApplyResources(appearance7, "appearance7");
      btnLoadExampleMachine.SharedPropsInternal.AppearancesSmall.Appearance=appearance7;
      resources.ApplyResources(btnLoadExampleMachine.SharedPropsInternal, "btnLoadExampleMachine.SharedPropsInternal");
      btnLoadExampleMachine.ForceApplyResources="";
      resources.ApplyResources(popupMenuTool1.SharedPropsInternal, "popupMenuTool1.SharedPropsInternal");
      popupMenuTool1.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            btnCopyFullName});
      popupMenuTool1.ForceApplyResources="";
      appearance26.Image=global::ALDATO.Properties.Resources.Copy32;
      resources.ApplyResources(appearance26, "appearance26");
      btnCopy2.SharedPropsInternal.AppearancesLarge.Appearance=appearance26;
      appearance27.Image=global::ALDATO.Properties.Resources.Copy16;
      resources.ApplyResources(appearance27, "appearance27");
      btnCopy2.SharedPropsInternal.AppearancesSmall.Appearance=appearance27;
      resources.ApplyResources(btnCopy2.SharedPropsInternal, "btnCopy2.SharedPropsInternal");
      btnCopy2.ForceApplyResources="";
      appearance42.Image=global::ALDATO.Properties.Resources.OpenInVirtualALDATO32;
      resources.ApplyResources(appearance42, "appearance42");
      button1.SharedPropsInternal.AppearancesLarge.Appearance=appearance42;
      appearance43.Image=global::ALDATO.Properties.Resources.OpenInVirtualALDATO16;
      resources.ApplyResources(appearance43, "appearance43");
      button1.SharedPropsInternal.AppearancesSmall.Appearance=appearance43;
      resources.ApplyResources(button1.SharedPropsInternal, "button1.SharedPropsInternal");
      button1.ForceApplyResources="";
      resources1.Image=resources.GetObject("resources1.Image");
      resources.ApplyResources(resources1, "resources1");
      btnRename.SharedPropsInternal.AppearancesLarge.Appearance=resources1;
      appearance57.Image=resources.GetObject("appearance57.Image");
      resources.ApplyResources(appearance57, "appearance57");
      btnRename.SharedPropsInternal.AppearancesSmall.Appearance=appearance57;
      resources.ApplyResources(btnRename.SharedPropsInternal, "btnRename.SharedPropsInternal");
      btnRename.SharedPropsInternal.Shortcut=System.Windows.Forms.Shortcut.F2;
      btnRename.ForceApplyResources="";
      appearance2.Image=resources.GetObject("appearance2.Image");
      resources.ApplyResources(appearance2, "appearance2");
      btnFileInfo1.SharedPropsInternal.AppearancesLarge.Appearance=appearance2;
      appearance3.Image=resources.GetObject("appearance3.Image");
      resources.ApplyResources(appearance3, "appearance3");
      btnFileInfo1.SharedPropsInternal.AppearancesSmall.Appearance=appearance3;
      resources.ApplyResources(btnFileInfo1.SharedPropsInternal, "btnFileInfo1.SharedPropsInternal");
      btnFileInfo1.SharedPropsInternal.MergeOrder=90;
      btnFileInfo1.ForceApplyResources="";
      resources2.Image=global::ALDATO.Properties.Resources.VerifyController32;
      resources.ApplyResources(resources2, "resources2");
      btnVerifyController.SharedPropsInternal.AppearancesLarge.Appearance=resources2;
      resources3.Image=global::ALDATO.Properties.Resources.VerifyController16;
      resources.ApplyResources(resources3, "resources3");
      btnVerifyController.SharedPropsInternal.AppearancesSmall.Appearance=resources3;
      resources.ApplyResources(btnVerifyController.SharedPropsInternal, "btnVerifyController.SharedPropsInternal");
      btnVerifyController.ForceApplyResources="";
      this.gdmlViewCDToolbarsManager.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            popFile1,
            popEdit1,
            btnSave,
            btnSaveAs,
            btnSaveCopyAs,
            btnUndo,
            btnRedo1,
            btnCut1,
            btnCopy1,
            btnPaste1,
            btnDelete1,
            btnClose1,
            btnVerifyComponentMap,
            btnLoadExampleMachine,
            popupMenuTool1,
            btnCopy2,
            button1,
            btnRename,
            btnFileInfo1,
            btnVerifyController});
      this.gdmlViewCDToolbarsManager.BeforeShortcutKeyProcessed+=new Infragistics.Win.UltraWinToolbars.BeforeShortcutKeyProcessedEventHandler(this.gdmlViewCDToolbarsManager_BeforeShortcutKeyProcessed);
      this.gdmlViewCDToolbarsManager.ToolClick+=new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.gdmlViewToolbarsManager_ToolClick);
      // 
      // _GdmlView_Toolbars_Dock_Area_Right
      // 
      resources.ApplyResources(this._GdmlView_Toolbars_Dock_Area_Right, "_GdmlView_Toolbars_Dock_Area_Right");
      this._GdmlView_Toolbars_Dock_Area_Right.AccessibleRole=System.Windows.Forms.AccessibleRole.Grouping;
      this._GdmlView_Toolbars_Dock_Area_Right.BackColor=System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(233)))), ((int)(((byte)(245)))));
      this._GdmlView_Toolbars_Dock_Area_Right.DockedPosition=Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
      this._GdmlView_Toolbars_Dock_Area_Right.ForeColor=System.Drawing.SystemColors.ControlText;
      this._GdmlView_Toolbars_Dock_Area_Right.Name="_GdmlView_Toolbars_Dock_Area_Right";
      this._GdmlView_Toolbars_Dock_Area_Right.ToolbarsManager=this.gdmlViewCDToolbarsManager;
      // 
      // _GdmlView_Toolbars_Dock_Area_Bottom
      // 
      resources.ApplyResources(this._GdmlView_Toolbars_Dock_Area_Bottom, "_GdmlView_Toolbars_Dock_Area_Bottom");
      this._GdmlView_Toolbars_Dock_Area_Bottom.AccessibleRole=System.Windows.Forms.AccessibleRole.Grouping;
      this._GdmlView_Toolbars_Dock_Area_Bottom.BackColor=System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(233)))), ((int)(((byte)(245)))));
      this._GdmlView_Toolbars_Dock_Area_Bottom.DockedPosition=Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
      this._GdmlView_Toolbars_Dock_Area_Bottom.ForeColor=System.Drawing.SystemColors.ControlText;
      this._GdmlView_Toolbars_Dock_Area_Bottom.Name="_GdmlView_Toolbars_Dock_Area_Bottom";
      this._GdmlView_Toolbars_Dock_Area_Bottom.ToolbarsManager=this.gdmlViewCDToolbarsManager;
      // 
      // _GdmlView_Toolbars_Dock_Area_Top
      // 
      resources.ApplyResources(this._GdmlView_Toolbars_Dock_Area_Top, "_GdmlView_Toolbars_Dock_Area_Top");
      this._GdmlView_Toolbars_Dock_Area_Top.AccessibleRole=System.Windows.Forms.AccessibleRole.Grouping;
      this._GdmlView_Toolbars_Dock_Area_Top.BackColor=System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(233)))), ((int)(((byte)(245)))));
      this._GdmlView_Toolbars_Dock_Area_Top.DockedPosition=Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
      this._GdmlView_Toolbars_Dock_Area_Top.ForeColor=System.Drawing.SystemColors.ControlText;
      this._GdmlView_Toolbars_Dock_Area_Top.Name="_GdmlView_Toolbars_Dock_Area_Top";
      this._GdmlView_Toolbars_Dock_Area_Top.ToolbarsManager=this.gdmlViewCDToolbarsManager;
      // 
      // TT
      // 
      this.TT.ContainingControl=this;
      // 
      // gdmlPanel
      // 
      resources.ApplyResources(this.gdmlPanel, "gdmlPanel");
      this.gdmlPanel.BackColor = System.Drawing.Color.LightSkyBlue;
      this.gdmlPanel.MovePlane=null;
      this.gdmlPanel.Name="gdmlPanel";
      this.gdmlPanel.CustomDraw+=new System.EventHandler<gdml.Gfx.CustomDrawEventArgs>(this.gdmlPanel_CustomDraw);
      this.gdmlPanel.MouseDoubleClick+=new System.Windows.Forms.MouseEventHandler(this.gdmlPanel_MouseDoubleClick);
      // 
      // timer
      // 
      this.timer.Interval=1;
      // 
      // GdmlView_CD
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.gdmlPanel);
      this.Controls.Add(this.ultraSplitter1);
      this.Controls.Add(this.ultraPanel1);
      this.Controls.Add(this._GdmlView_Toolbars_Dock_Area_Left);
      this.Controls.Add(this._GdmlView_Toolbars_Dock_Area_Right);
      this.Controls.Add(this._GdmlView_Toolbars_Dock_Area_Bottom);
      this.Controls.Add(this._GdmlView_Toolbars_Dock_Area_Top);
      this.Name="GdmlView_CD";
      this.ultraPanel1.ClientArea.ResumeLayout(false);
      this.ultraPanel1.ResumeLayout(false);
      this.machinePanel.ClientArea.ResumeLayout(false);
      this.machinePanel.ClientArea.PerformLayout();
      this.machinePanel.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.tbMachineName)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.cbConfiguration)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gdmlViewCDToolbarsManager)).EndInit();
      this.ResumeLayout(false);
    }
    #endregion
  }
}
