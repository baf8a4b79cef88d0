/*
 * Renders offscreen PNG snapshots of the machine scene and handles interaction with the 3D panel,
 * the overview tree and output message lines. A left double-click stores start and end camera
 * values in shared fields, and timer_TickMove then blends between them over half a second.
 * Message-line items (machine nodes, gdml nodes, name strings, obstacles, annotations, images) are
 * resolved to icons and names, selected, or given a context menu. Collision-pair edits change the
 * selected configuration's CollisionData, then refresh the configuration panel and queue a
 * document-modified update. Custom views copy the current camera into the configuration's view
 * list, and the feature helpers dispose deselected features and redraw.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using gdml.Gfx;
using gdml.IO;
using gdml.Nodes;
using gdml.Nodes.V01_00;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraMessageBox;
using Infragistics.Win.UltraWinEditors;
using ALDATO.Dialogs;
using ALDATO.Properties;
using Resources = ALDATO.Properties.Resources;
using ALDATO.TreeNodes;
using ALDATO.Visitors;

using Aga.Controls.Tree;
using BrateTor;
using BrateTor.Extensions;
using BrateTor.SimNCApiBasics;
using BrateTor.SimNCApiGfx;
using BrateTor.SimNCMachineApi;
using Global = BrateTor.SimNCApiBasics.Global;
using Infragistics.Win.UltraWinToolbars;
using MatingLib;
using ALDATO.Document_Panels.Measurement;
using ALDATO.MDI;
using ALDATO.PluginDefs;
using gdml;
using ALDATO.Design;

namespace ALDATO
{
  public partial class GdmlView : MDIView, ITreeModelImplementation, IGdmlView, IVirtualALDATOView, ISelectItem
  {
    /// <summary>
    /// Extension given to the temporary file that SaveSnapshot writes the PNG into.
    /// </summary>
    private const string SnapshotFileExtension = "snapshot";
    /// <summary>
    /// An unnamed node is shown as its friendly type name wrapped in these two markers, e.g. "&lt;"
    /// + name + "&gt;".
    /// </summary>
    private const string UnnamedNodePrefix = "<";
    private const string UnnamedNodeSuffix = ">";

    #region snapshot

    /// <summary>
    /// Returns PNG bytes of a width×height render of a clone of the panel's render tree, or null
    /// when the panel has no tree. A null view keeps the camera the new panel starts with.
    /// </summary>
    internal byte[] GetImageData(gdml.Nodes.V01_00.View view, int width, int height)
    {
      // With no render tree there is nothing to clone, so SaveThumbnail leaves the thumbnail
      // unchanged.
      if (gdmlPanel.RenderTree == null)
      {
        return null;
      }

      // Declared outside the try so the finally block can destroy the clone even if a later step
      // throws.
      RenderTree renderTree = null;
      try
      {
        // The clone is the tree that has its settings cleared and outline set, so the tree shown
        // in gdmlPanel is not changed by the snapshot.
        gdmlPanel.RenderTree.Clone(out renderTree).GetBSInfo();
        renderTree.ClearSettings().GetBSInfo();
        renderTree.GetRootNode(out MachineNodeBase rootNode).GetBSInfo();
        SMachineNodeData rootNodeData = new(rootNode);
        renderTree.SetOutline(rootNodeData, EOutlineMode.OUTLINE, true).GetBSInfo();

        using (GdmlPanel snapshotPanel = new())
        {
          snapshotPanel.CreateInvisible();
          snapshotPanel.BackColor = SystemColors.Window;
          snapshotPanel.Parent = this;
          // The outer finally destroys the clone with Global.Destroy, so the snapshot panel is
          // told it does not own the tree.
          snapshotPanel.OwnRenderTree = false;
          snapshotPanel.RenderTree = renderTree;
          Camera camera = snapshotPanel.Camera;
          // The camera is loaded and redrawn only when a saved view is given.
          if (view is not null)
          {
            camera.SetFieldOfViewAngle(view.FieldOfView);
            camera.Load((SPoint3)view.Position, view.Orientation, view.Angle);
            snapshotPanel.Redraw();
          }

          string fileName = null;
          try
          {
            // GetTempFileName creates an empty file, which is deleted at once. Its name, with the
            // snapshot extension, becomes the path that is written and later removed in the
            // finally block.
            fileName = Path.GetTempFileName();
            File.Delete(fileName);
            fileName = Path.ChangeExtension(fileName, SnapshotFileExtension);
            snapshotPanel.Size = new Size(width, height);
            snapshotPanel.SaveSnapshot(fileName, EPictureFormat.Png);
            FileInfo fileInfo = new(fileName);
            using (BinaryReader reader = new(fileInfo.OpenRead()))
            {
              // Returning from here still runs both finally blocks, so the temp file is deleted
              // and the clone destroyed before the caller gets the bytes.
              return reader.ReadBytes((int)fileInfo.Length);
            }
          }
          finally
          {
            if (fileName is not null && File.Exists(fileName))
            {
              File.Delete(fileName);
            }
          }
        }
      }
      finally
      {
        if (renderTree != null)
        {
          Global.Destroy(renderTree);
        }
      }
    }

    /// <summary>
    /// Stores a 256×256 snapshot as Base64 text with line breaks. If no image can be made, the
    /// existing thumbnail is kept.
    /// </summary>
    internal void SaveThumbnail(gdml.Nodes.V02_00.DocumentInfo documentInfo, gdml.Nodes.V02_00.UnnamedView view)
    {
      byte[] imageData = GetImageData(view, 256, 256);
      if (imageData is not null)
      {
        documentInfo.Thumbnail = Convert.ToBase64String(imageData, Base64FormattingOptions.InsertLineBreaks);
      }
    }

    public void Redraw()
    {
      gdmlPanel.Redraw();
    }

    #endregion

    #region navigation

    #region move plane to clicked position

    /// <summary>
    /// A left double-click animates the camera toward the picked point. A right double-click
    /// selects the picked machine node in the tree unless positioning is active. Clicks before the
    /// handle exists, with no render root, or with no pick result are ignored.
    /// </summary>
    private void gdmlPanel_MouseDoubleClick(object sender, MouseEventArgs e)
    {
      if (!gdmlPanel.IsHandleCreated)
      {
        return;
      }

      if (RenderRoot is null)
      {
        return;
      }

      if (gdmlPanel.PickResult is null)
      {
        return;
      }

      if (e.Button == MouseButtons.Left)
      {
        Camera camera = gdmlPanel.Camera;
        SPoint2 ptCrs = new(e.X, e.Y);
        // Unprojecting the cursor at depths 0 and 1 gives two points on the view ray, and v3 is
        // its unit direction. v2 is the screen centre at depth 0.
        SPoint3 v0 = gdmlPanel.Convert2Dto3D(ptCrs, 0.0);
        SPoint3 v1 = gdmlPanel.Convert2Dto3D(ptCrs, 1.0);
        SPoint3 v2 = gdmlPanel.Convert2Dto3D(new SPoint2(ClientSize.Width / 2.0, ClientSize.Height / 2.0), 0.0);
        MVector3 v3 = new MVector3(v0, v1).Normalized;

        camera.GetPosition(out posStart);
        camera.GetRotationCenter(out cntStart);

        bool isOrthogonal;
        camera.GetView(out isOrthogonal);

        // An orthogonal camera keeps its position. A perspective camera is shifted by the depth-0
        // offset between screen centre and cursor.
        if (isOrthogonal)
        {
          posEnd = posStart;
        }
        else
        {
          posEnd = posStart + (v0 - v2);
        }

        // The new rotation centre is built from the end position, the ray direction and the pick
        // distance, and the camera will look along that ray.
        cntEnd = new SPoint3(posEnd, v3, gdmlPanel.PickResult.Distance);

        dirEnd = v3;
        distEnd = gdmlPanel.PickResult.Distance;

        // Only the current look direction and distance are kept as start values; the up vector is
        // read again on each tick.
        camera.GetLookAt(out dirStart, out SVector3 _, out distStart);

        // The tick handler is attached for one animation and detached by timer_TickMove when it
        // ends. Mouse and keyboard input stay off until then.
        timer.Tick += timer_TickMove;
        startTicks = System.DateTime.Now.Ticks;
        // 500 ms gives 5,000,000 ticks of 100 ns.
        lengthTicks = new System.TimeSpan(0, 0, 0, 0, 500).Ticks;
        gdmlPanel.MouseEnabled = gdmlPanel.KeysEnabled = false;
        timer.Start();
      }
      else if (e.Button == MouseButtons.Right)
      {
        if (IsPositioning)
        {
          return;
        }
        // The visitor searches the overview tree for the tree node wrapping the picked machine
        // node.
        VFindMachineNode vFindMachineNode = new(gdmlPanel.PickResult.MachineNode);
        vFindMachineNode.Apply(TreeNode);
        SelectNode(vFindMachineNode.TreeNode);
      }
    }

    /// <summary>
    /// Copies a moved axis value to its TN__Axis tree node. Machine nodes that are not axes are
    /// ignored.
    /// </summary>
    private void gdmlPanel_AxisMoved(object sender, AxisMovedEventArgs e)
    {
      TN__Axis tNAxis = TN.FromMachineNode(e.Axis) as TN__Axis;
      if (tNAxis is null)
      {
        return;
      }
      tNAxis.AxisValue = e.NewValue;
    }

    /// <summary>
    /// relTime is the elapsed fraction of the 500 ms, clamped to 1. fa = 3t²−2t³ eases in and out,
    /// e.g. t=0.25 gives 0.15625 and t=0.5 gives 0.5. Position, rotation centre, direction and
    /// distance all blend with the same fa.
    /// </summary>
    private void timer_TickMove(object sender, System.EventArgs e)
    {
      Camera camera = gdmlPanel.Camera;
      double relTime = (double)(System.DateTime.Now.Ticks - startTicks) / (double)lengthTicks;
      bool done = false;
      if (relTime >= 1.0)
      {
        relTime = 1.0;
        done = true;
      }
      double fa = -2.0 * relTime * relTime * relTime + 3.0 * relTime * relTime;
      double fb = 1.0 - fa;
      double nearestDistance = distStart * fb + distEnd * fa;
      // The camera's current up vector is reused, so only direction, position and distance change.
      camera.GetLookAt(out SVector3 _, out SVector3 up, out double _);
      SPoint3 rotationCenter = (SPoint3)SVector3.Lerp(cntStart, cntEnd, fa);
      camera.SetRotationCenter(rotationCenter);
      SPoint3 position = (SPoint3)SVector3.Lerp(posStart, posEnd, fa);
      camera.SetPosition(position);
      MVector3 lookAt = MVector3.Lerp(dirStart, dirEnd, fa);
      camera.SetLookAt(lookAt.Normalized, up, nearestDistance);
      gdmlPanel.Redraw();

      // Because relTime is clamped to 1, the last tick sets the exact end values before the timer
      // stops and input is enabled again.
      if (done)
      {
        timer.Stop();
        timer.Tick -= timer_TickMove;
        gdmlPanel.MouseEnabled = gdmlPanel.KeysEnabled = true;
      }
    }
    #endregion

    #endregion

    #region ITool
    /// <summary>
    /// Looks up a toolbar tool by key in this view's toolbars manager.
    /// </summary>
    public Infragistics.Win.UltraWinToolbars.ToolBase GetTool(string key)
    {
      return gdmlViewToolbarsManager.Tools[key];
    }
    #endregion

    #region MDIView

    #region document

    public new GdmlDocument Document => MDIDocument as GdmlDocument;

    #endregion

    #region ITreeModelImplementation

    public TreeViewAdv OverviewTree => OverviewPanel.Tree;

    #endregion

    #region IGdmlView

    /// <summary>
    /// Follows only the first-child chain from the overview root and returns the first machine node
    /// on it, or null if none is found there.
    /// </summary>
    public MachineNodeBase RootMachineNode
    {
      get
      {
        for (TN tN = OverviewTree.Root.Tag as TN; tN is not null; tN = tN.Children.FirstOrDefault())
        {
          MachineNodeBase machineNode = tN.GetMachineNode();
          if (machineNode != null)
          {
            return machineNode;
          }
        }
        return null;
      }
    }

    /// <summary>
    /// Wildcard search from the root machine node. Only the first match is cast to T, so a non-T
    /// first match gives false even if later matches are T. Also false when there is no root, the
    /// search fails or nothing matches.
    /// </summary>
    public bool TryGetNodeByName<T>(string nodeName, out T node) where T : MachineNodeBase
    {
      node = null;
      MachineNodeBase rn = RootMachineNode;
      if (rn == null) return false;
      MachineNodeBase[] ma;
      if (MachineNodeBase.SearchNodeByWildcardName(nodeName, rn, out ma) != EResult.SUCCESS || ma.Length == 0) return false;
      node = ma[0] as T;
      return node != null;
    }

    #endregion

    #region operations on ContextMenuStrip

    #region SelectItem, OpenContextMenu

    /// <summary>
    /// Display a selection either in the gdmlPanel or in the overview tree.
    /// </summary>
    /// <param name="messageLine">This parameter used to handle <see cref="gdml.Nodes.V01_00.Annotation"/>.</param>
    /// <param name="item">Item to display.</param>
    public void SelectItem(MessageLine messageLine, object item)
    {
      // A machine node is selected through its tree node, and an obstacle in the configuration
      // panel. An annotation is deleted instead of selected: its message line is removed, an
      // emptied group is cleared from the output panel, and the annotation is taken off its parent
      // node.
      if (item is MachineNodeBase machineNode && machineNode is not null)
      {
        TN tN = TN.FromMachineNode(machineNode);
        if (tN is not null)
        {
          bool res = OverviewPanel.Select(tN.GdmlNode);
        }
      }
      else if (item is gdml.Nodes.V01_00._Obstacle obstacle && obstacle is not null)
      {
        Document.ConfigurationPanel.SelectObstacle(obstacle);
      }
      else if (item is gdml.Nodes.V01_00.Annotation annotation && annotation is not null)
      {
        MessageLine rootMessageLine = messageLine.Parent;
        if (rootMessageLine is not null)
        {
          // delete the message line from the _parent
          bool res = rootMessageLine.Remove(messageLine);

          // in case the root messageLine group is empty
          // remove the whole group
          if (rootMessageLine.Count == 0)
          {
            Document.OutputPanel.RemoveMessagesByTag(rootMessageLine.Tag);
          }
        }

        // also delete the annotation from the node
        bool done = annotation.Parent.Annotations.Remove(annotation);
        Document.IsModified = true;
      }
      else if (item is __Node node0)
      {
        // A gdml node is selected directly. A string is looked up by name from the tree root and
        // selected only if found.
        OverviewPanel.Select(node0);
      }
      else if (item is string nodeName)
      {
        VFindByName find = new();
        if (find.Apply(OverviewPanel.Tree.Root.Tag as TN, nodeName, true, false, false, true))
        {
          node0 = find.FoundNode.GdmlNode;
          OverviewPanel.Select(node0);
        }
      }
    }

    /// <summary>
    /// Builds a context menu for one item and the selected message lines. Copy-name is disabled for
    /// nodes without a short name. A collision action is offered only for collision lines: remove
    /// in Exclude mode, add in Include mode. An empty menu is never shown.
    /// </summary>
    public void OpenContextMenu(MessageLine[] messageLines, object item)
    {
      ContextMenuStrip cms = new();
      if (item is __Node node)
      {
        cms.Items.Add(Resources.MN_CopyName, Resources.MN_CopyName16,
          (_, _) => CopyNodeName(node)).Enabled = !string.IsNullOrEmpty(node.NodeName);
      }
      if (item is MachineNodeBase machineNode)
      {
        TN tN = TN.FromMachineNode(machineNode);
        if (tN is not null)
        {
          node = tN.GdmlNode;
          cms.Items.Add(Resources.MN_CopyName, Resources.MN_CopyName16,
          (_, _) => CopyNodeName(node)).Enabled = !string.IsNullOrEmpty(node.NodeName);
        }
      }
      // Enumerable.All is true for an empty array, so no lines also passes this check.
      if (messageLines.All(x => x.Parent?.Tag == MessageLine.tagCollisions))
      {
        gdml.Nodes.V01_00.Configuration configuration = Document.SelectedConfiguration;
        if (configuration is not null && configuration != Configuration.Empty)
        {
          switch (configuration.CollisionData.ObstacleType)
          {
            case ObstacleType.Exclude:
              cms.Items.Add(Resources.MN_RemoveCollisionPair, Resources.Remove16,
                (_, _) => RemoveCollisionPair(messageLines));
              break;
            case ObstacleType.Include:
              cms.Items.Add(Resources.MN_AddCollisionPair, Resources.Add16,
                (_, _) => AddCollisionPair(messageLines));
              break;
          }
        }
      }
      if (cms.Items.Count <= 0)
      {
        return;
      }

      cms.Show(MousePosition);
    }

    #endregion

    /// <summary>
    /// The user wants to declare the selected pair as collision pair.
    /// </summary>
    /// <param name="messageLines">The pair to add.</param>
    private void AddCollisionPair(MessageLine[] messageLines)
    {
      gdml.Nodes.V01_00.Configuration configuration = Document.SelectedConfiguration;
      if (configuration is not null && configuration != Configuration.Empty)
      {
        // Only lines whose two items are both gdml nodes add a pair, stored by full names. Those
        // lines' messages are then cleared.
        foreach (MessageLine messageLine in messageLines)
        {
          if (messageLine.Node1 is __Node __node1)
          {
            if (messageLine.Node2 is __Node __node2)
            {
              configuration.CollisionData.Obstacles.Add(new ObstaclePair()
              {
                FirstNodeName = __node1.FullNodeName,
                SecondNodeName = __node2.FullNodeName
              });
              Document.OutputPanel.RemoveMessagesByTag(messageLine.Tag);
            }
          }
        }
        // Panels are refreshed and the modified update queued once, after the loop, even when no
        // pair was added.
        Document.ConfigurationPanel.UpdateCollisionData();
        Document.ConfigurationPanel.UpdateAssemblyConfiguration();
        Program.AddUpdateActions(UpdateActions.DocumentModified);
      }
    }

    /// <summary>
    /// The Exclude-mode counterpart of AddCollisionPair. Messages are cleared only for lines whose
    /// obstacle was found. The refresh and modified update happen even if nothing was removed.
    /// </summary>
    private void RemoveCollisionPair(MessageLine[] messageLines)
    {
      gdml.Nodes.V01_00.Configuration configuration;
      if ((configuration = Document.SelectedConfiguration) is not null)
      {
        if (configuration != Configuration.Empty)
        {
          foreach (MessageLine messageLine in messageLines)
          {
            if (messageLine.Node1 is __Node __node1)
            {
              if (messageLine.Node2 is __Node __node2)
              {
                // Removes only the first matching obstacle for each line, matched by full or short
                // node name. A pair must contain both nodes, in either order.
                _Obstacle obstacle = configuration.CollisionData.Obstacles.FirstOrDefault(x => 
                {
                  // A single Obstacle naming either node of the line also matches, not only a
                  // pair.
                  return x is Obstacle o && (IsNodeName(o.NodeName, __node1) || IsNodeName(o.NodeName, __node2)) ||
                x is ObstaclePair p &&
                ((IsNodeName(p.FirstNodeName, __node1) && IsNodeName(p.SecondNodeName, __node2)) ||
                (IsNodeName(p.FirstNodeName, __node2) && IsNodeName(p.SecondNodeName, __node1)));
                });
                if (obstacle is not null)
                {
                  configuration.CollisionData.Obstacles.Remove(obstacle);
                  Document.OutputPanel.RemoveMessagesByTag(messageLine.Tag);
                }
              }
            }
          }

          Document.ConfigurationPanel.UpdateCollisionData();
          Document.ConfigurationPanel.UpdateAssemblyConfiguration();
          Program.AddUpdateActions(UpdateActions.DocumentModified);
        }
      }
    }

    /// <summary>
    /// Copies the full name, while the menu enables this item from the short NodeName.
    /// </summary>
    private void CopyNodeName(__Node n)
    {
      Clipboard.SetText(n.FullNodeName);
    }

    /// <summary>
    /// A null name never matches. Otherwise the name must equal the node's full or short name
    /// exactly.
    /// </summary>
    private static bool IsNodeName(string name, __Node n)
    {
      return name is not null && (name == n.FullNodeName || name == n.NodeName);
    }

    #endregion

    #region GetObjectUI
    /// <summary>
    /// Gets the UI fpr the specified node or the node name.
    /// </summary>
    /// <param name="messageLine">The <see cref="MessageLine"/> the item belongs to.</param>
    /// <param name="item">Object to lookup.</param>
    /// <param name="icon">Icon.</param>
    /// <param name="friendlyName">Friendly name, if null the below sting hierarchy should be used.</param>
    public bool GetObjectUI(MessageLine messageLine, ref object item, out Image icon, out string friendlyName)
    {
      // Checks the item kinds in order: valid machine node with a tree node, TN__Node (unwrapped
      // to its node), gdml node, name string, image. It may replace item, e.g. with an obstacle,
      // so SelectItem later gets the resolved object. A valid machine node with no tree node
      // returns false but keeps its machine path as friendlyName.
      icon = null;
      friendlyName = null;

      if (item is MachineNodeBase machineNode)
      {
        if (machineNode.IsValid)
        {
          machineNode.GetMachineNodeFullPathName(out friendlyName);

          TN tNode = TN.FromMachineNode(machineNode);
          if (tNode is not null)
          {
            icon = TN.GetImageForType(tNode.GdmlNodeType, false, false);
            friendlyName = string.IsNullOrEmpty(tNode.GdmlNode.FullNodeName) ?
              UnnamedNodePrefix + __Node.GetFriendlyNodeName(tNode.GdmlNode.GetType()) + UnnamedNodeSuffix : tNode.GdmlNode.FullNodeName;
            return true;
          }
        }
      }

      if (item is TN__Node tn__Node)
      {
        item = tn__Node._Node;
      }

      if (item is __Node node)
      {
        // Annotations get the delete icon and no name, matching SelectItem, which deletes them.
        if (node is Annotation)
        {
          icon = Resources.Delete16;
        }
        else
        {
          icon = TN.GetImageForType(node.GetType(), false, false);
          friendlyName = string.IsNullOrEmpty(node.FullNodeName) ?
            UnnamedNodePrefix + __Node.GetFriendlyNodeName(node.GetType()) + UnnamedNodeSuffix : node.FullNodeName;
        }
        return true;
      }

      if (item is string name)
      {
        VFindByName find = new();
        if (find.Apply(OverviewPanel.Tree.Root.Tag as TN, name, true, false, false, true))
        {
          node = find.FoundNode.GdmlNode;
          icon = TN.GetImageForType(node.GetType(), false, false);
          friendlyName = string.IsNullOrEmpty(node.FullNodeName) ?
            UnnamedNodePrefix + __Node.GetFriendlyNodeName(node.GetType()) + UnnamedNodeSuffix : node.FullNodeName;
          return true;
        }

        if (Document.SelectedConfiguration is not null && Document.SelectedConfiguration != Configuration.Empty)
        {
          // Obstacles are searched only when no tree node has that name. Names are compared
          // exactly, and item becomes the obstacle so a later SelectItem selects it in the
          // configuration panel.
          foreach (var obstacle in Document.SelectedConfiguration.CollisionData.Obstacles)
          {
            if(obstacle is Obstacle obs)
            if (obs.NodeName.Equals(item))
            {
              icon = Resources.Collision16;
              friendlyName = name;
              item = obstacle;
              return true;
            }

            if (obstacle is ObstaclePair obstaclePair)
            {
              if (obstaclePair.FirstNodeName.Equals(item) ||
                obstaclePair.SecondNodeName.Equals(item))
              {
                icon = Resources.Collision16;
                friendlyName = item as string;
                item = obstacle;
                return true;
              }
            }
          }
        }
      }

      // An image is shown as its own icon with no name.
      if (item is Image img)
      {
        icon = img;
        return true;
      }

      return false;
    }
    #endregion

    #region IsInCompatibilityMode
    public bool IsInCompatibilityMode => gdmlPanel.IsInCompatibilityMode;
    #endregion
    #region CustomSelectionGroups implementation

    #region CustomSelectionGroups_EditorButtonClick
    /// <summary>
    /// The add button is enabled only when the text is not blank.
    /// </summary>
    private void tbAddCustomView_ValueChanged(object sender, EventArgs e)
    {
      tbAddCustomView.ButtonsRight[0].Enabled = !string.IsNullOrWhiteSpace(tbAddCustomView.Value as string);
    }

    /// <summary>
    /// The popup closes before the view is added.
    /// </summary>
    private void tbAddCustomView_EditorButtonClick(object sender, EditorButtonEventArgs e)
    {
      // ok
      customViewsPopup.Close();
      CustomViewAdd(tbAddCustomView.Value as string);
      tbAddCustomView.Value = null;
    }

    private void tbAddCustomView_KeyDown(object sender, KeyEventArgs e)
    {
      // Enter adds only when the button is enabled, so blank names are not added. Escape discards
      // the text.
      if (e.KeyCode == Keys.Return && tbAddCustomView.ButtonsRight[0].Enabled)
      {
        e.Handled = true;
        CustomViewAdd(tbAddCustomView.Value as string);
        tbAddCustomView.Value = null;
        tbAddCustomView.Editor.ExitEditMode(false, false);
      }
      else if (e.KeyCode == Keys.Escape)
      {
        e.Handled = true;
        tbAddCustomView.Value = null;
        tbAddCustomView.Editor.ExitEditMode(false, false);
      }
    }

    /// <summary>
    /// Saves the current camera under the given name in the selected configuration. For a version
    /// without a case here nothing is added, but the modified update and view refresh still run.
    /// </summary>
    private void CustomViewAdd(string viewName)
    {
      gdml.Nodes.V01_00.View viewPosition = null;
      switch (Document.GdmlVersion)
      {
        case GdmlVersion.V01_00:
          viewPosition = CurrentViewPosition_V01_00;
          break;
        case GdmlVersion.V02_00:
          viewPosition = CurrentViewPosition_V02_00;
          break;
      }

      if(viewPosition is not null)
      {
        viewPosition.ViewName = viewName;
        Document.SelectedConfiguration.ViewList.Views.Add(viewPosition);
      }

      Program.AddUpdateActions(UpdateActions.DocumentModified);
      Document.UpdateAllViews();

      UpdateCustomViews();
    }
    #endregion

    #region customViewsPopup_Closed
    private void customViewsPopup_Closed(object sender, EventArgs e)
    {
      // Each button that reports a changed name queues its own document-modified update.
      foreach (CustomViewButton button in _viewList.ClientArea.Controls)
      {
        switch (button.UpdateName())
        {
          case true:
            Program.AddUpdateActions(UpdateActions.DocumentModified);
            break;
          default:
            break;
        }
      }
    }
    #endregion
    #endregion
    #region ZoomToBBox(nmc.SPoint3 ptMin, nmc.SPoint3 ptMax)
    /// <summary>
    /// Centres both position and rotation centre on the box midpoint, e.g. (0,0,0)–(10,20,30) gives
    /// (5,10,15), then fits the view distance to the box.
    /// </summary>
    public void ZoomToBBox(SPoint3 ptMin, SPoint3 ptMax)
    {
      gdmlPanel.Camera.SetPosition((SPoint3)SVector3.Lerp(ptMin, ptMax, 0.5));
      gdmlPanel.Camera.SetRotationCenter((SPoint3)SVector3.Lerp(ptMin, ptMax, 0.5));
      gdmlPanel.Camera.AdjustViewDistanceToBox(ptMin, ptMax);

    }
    #endregion

    #region ShowMessage
    public DialogResult ShowMessage(string text = null, string textFormatted = null, string header = null,
      string headerFormatted = null, string footer = null, string footerFormatted = null,
      MessageBoxButtons buttons = MessageBoxButtons.OK, MessageBoxIcon icon = MessageBoxIcon.None,
      MessageBoxDefaultButton defaultButton = MessageBoxDefaultButton.Button1)
    {
      // The caption is always the application name, and this view is the owner.
      UltraMessageBoxInfo info = new(MessageBoxStyle.Standard, this, text, textFormatted, header,
       headerFormatted, footer, footerFormatted, Resources.AppName, buttons, icon,
       defaultButton, DefaultableBoolean.False, null);

      return mbm.ShowMessageBox(info);
    }
    #endregion

    #region GdmlView_Shown
    private void GdmlView_Shown(object sender, EventArgs e)
    {
      // A legacy GDML root asks for confirmation, with No as the default. Answering No closes the
      // document. A version 2 root derives from the legacy one and is not asked.
      if (Document.RootNode?.GetType() == typeof(GDML))
      {

        if (ShowMessage(textFormatted: Resources.MSG_FormatWarning,
        icon: MessageBoxIcon.Exclamation,
        buttons: MessageBoxButtons.YesNo,
        defaultButton: MessageBoxDefaultButton.Button2) is DialogResult.No)
        {
          Document.ForceClose();
        }
      }
    }
    #endregion

    #region IVirtualALDATOView
    /// <summary>
    /// Positioning lasts while a transformable is set, and IsInMode covers positioning or
    /// measuring.
    /// </summary>
    internal bool IsPositioning => _transformable is not null;

    internal bool IsMeasuring { get; set; } = false;

    internal bool IsInMode => IsPositioning || IsMeasuring;

    /// <summary>
    /// Backing delegate for IsPositioningChanged.
    /// </summary>
    private EventHandler gn;
    public event EventHandler IsPositioningChanged
    {
      add { gn += value; }
      remove { gn -= value; }
    }

    #region _hover, _selected

    /// <summary>
    /// Safe to call twice: the field is nulled after disposal.
    /// </summary>
    private void DisposeHover()
    {
      if (_hover is not null)
      {
        _hover.Dispose();
        _hover = null;
      }
    }

    public ObservableCollection<Feature> Selected { get; } = [];

    /// <summary>
    /// Clears active features, disposes and empties Selected, and always redraws afterwards.
    /// </summary>
    private void DisposeSelected()
    {
      try
      {
        ActiveFeatures.Clear();
        foreach (Feature item in Selected)
        {
          item.Dispose();
        }
        Selected.Clear();
      }
      catch (InvalidCastException)
      {

      }

      gdmlPanel.Redraw();
    }

    /// <summary>
    /// Always removed from ActiveFeatures, but disposed and redrawn only if it was in Selected.
    /// </summary>
    public void UnselectFeature(Feature feature)
    {
      ActiveFeatures.Remove(feature);
      if (!Selected.Remove(feature))
      {
        return;
      }
      feature.Dispose();
      gdmlPanel.Redraw();
    }

    /// <summary>
    /// The panel is redrawn whether or not the pair was present.
    /// </summary>
    public void UnselectFeaturePair(FeaturePair featurePair)
    {
      bool result = ActiveFeaturePairs.Remove(featurePair);
      gdmlPanel.Redraw();
    }

    /// <summary>
    /// Same clearing as DisposeSelected, without its exception handling.
    /// </summary>
    public void UnselectAllFeatures()
    {
      ActiveFeatures.Clear();
      foreach (Feature item in Selected)
      {
        item.Dispose();
      }
      Selected.Clear();
      gdmlPanel.Redraw();
    }

    #endregion
    #endregion
    #endregion
  }
}
