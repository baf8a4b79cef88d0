/*
 * Shows a GDML document's node tree in a TreeViewAdv and handles what the user does with it:
 * context menus, tool clicks, inline rename, drag and drop and tooltips. Tool clicks are
 * dispatched by key, and keys this panel does not handle go on to the view's own handler. Drag and
 * drop is split across two handlers that share the droppedNodes field: treeView_DragDrop inserts
 * clones and stores them there, and treeView_ItemDrag, still blocked in DoDragDrop, then removes
 * the originals after a move or makes IDs unique after a copy. VerifyController reports to the
 * document's output panel, sets the document's verification state and finishes with
 * CheckReferences, which marks tree nodes valid or invalid and sets their icons. View must be
 * assigned before the handlers run, because they reach the document through it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Drawing;

using Infragistics.Win;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinToolTip;
using Infragistics.Win.UltraWinExplorerBar;
using Infragistics.Win.UltraWinTabbedMdi;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinDataSource;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;

using Aga.Controls.Tree;
using Aga.Controls.Tree.NodeControls;
using NodePosition = Aga.Controls.Tree.NodePosition;

using ALDATO.Visitors;
using ALDATO.Dialogs;
using ALDATO.PluginDefs;
using ALDATO.TreeNodes;
using ALDATO.TreeNodes.V01_00;

using MachineNode = BrateTor.SimNCMachineApi.MachineNodeBase;
using BrateTor;
using BrateTor.SimNCMachineApi;
using BrateTor.SimNCApiBasics;
using System.Xml.XPath;
using System.Xml.Schema;
using BrateTor.SimNCControllerApi;

namespace ALDATO.Document_Panels
{
	public partial class GDMLOverviewPanel_CD : UserControl
	{
		//------------------------[constants]--------------------------
		private static readonly Regex rxXPath = new Regex(@"'(?<element>[^']+)'", RegexOptions.Compiled);
		/// <summary>
		/// Accepts a bare name or a prefix:name pair, where each part starts with a letter or
		/// underscore and continues with letters, digits, underscore, hyphen or dot. For example
		/// "a:b1" and "_x-2.y" match, while "1abc" and "a:" do not.
		/// </summary>
		private static readonly Regex rxNodeName = new Regex(@"(^[A-Za-z_]([0-9A-Za-z_\-\.])*:[A-Za-z_]([0-9A-Za-z_\-\.])*$)|(^[A-Za-z_]([0-9A-Za-z_\-\.])*$)", RegexOptions.Compiled);

		//-------------------------[fields]-----------------------------
		GdmlView_CD view;
		/// <summary>
		/// Kept in a field so the tooltip helper stays referenced for the panel's lifetime.
		/// </summary>
		TreeViewAdvToolTipHelper toolTipHelper;
		/// <summary>
		/// The popup menu that the toolbars manager attaches to the tree; its items are rebuilt
		/// each time it drops down.
		/// </summary>
		PopupMenuTool contextMenu;

		//------------------[construction/destruction]------------------
		public GDMLOverviewPanel_CD()
		{
			// Must run first, because the context-menu key lookup below reads the mapping that
			// InitializeComponent sets up.
			InitializeComponent();

			// Lets the name editor ask, node by node, whether inline editing is allowed.
			ncNodeName.IsEditEnabledValueNeeded += ncNodeName_IsEditEnabledValueNeeded;

			// Gets the key that SetContextMenuUltra registered for the tree, so the menu instance
			// can be fetched from the manager's tools.
			string ctrlKey = gdmlOverviewCDToolbarsManager.GetContextMenuUltra(treeView);
			contextMenu = gdmlOverviewCDToolbarsManager.Tools[ctrlKey] as PopupMenuTool;
			contextMenu.BeforeToolDropdown += contextMenu_BeforeToolDropdown;

			// Create our ToolTip custom implementation:
			toolTipHelper = new TreeViewAdvToolTipHelper(treeView, toolTipManager);
		}

		//-------------------------[properties]-------------------------
		[Browsable(false)]
		[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
		public GdmlView_CD View
		{
			get
			{
				return view;
			}
			internal set
			{
				view = value;
			}
		}

		//--------------------------[methods]---------------------------
		void contextMenu_BeforeToolDropdown(object sender, BeforeToolDropdownEventArgs e)
		{
			// Starts from an empty menu on every drop-down, so nothing is left over from the
			// previous selection.
			contextMenu.Tools.Clear();
			// With no selection the root's items are used; with one selected node that node's
			// items are used; a multi-selection adds no node-specific items.
			if (treeView.SelectedNodes.Count == 0)
			{
				(treeView.Root.Tag as TN).FillContextMenu(contextMenu, gdmlOverviewCDToolbarsManager);
			}
			else if (treeView.SelectedNodes.Count == 1)
			{
				(treeView.SelectedNode.Tag as TN).FillContextMenu(contextMenu, gdmlOverviewCDToolbarsManager);
			}
			// The first standard tool starts a new group only when node-specific items precede it;
			// sep is cleared after the first pass, so at most one separator is added.
			bool sep = contextMenu.Tools.Count > 0;
			foreach (string toolKey in new string[] { "Rename", "Edit_Cut", "Edit_Copy", "Edit_Paste", "Edit_Delete" })
			{
				// This local view is a tool from the view's toolbar with the same key; it shadows
				// the field, which is why the field is reached through this.view.
				ToolBase view = this.view.GetTool(toolKey);
				ToolBase ctxMenu = contextMenu.Tools.AddTool(toolKey);
				if (sep)
				{
					ctxMenu.InstanceProps.IsFirstInGroup = true;
				}
				// Copies the enabled state from the view's tool, so for example Edit_Paste is
				// disabled here whenever it is disabled on the view's toolbar.
				ctxMenu.SharedProps.Enabled = view.SharedProps.Enabled;
				sep = false;
			}
		}

		/// <summary>
		/// Editing is allowed when the node exposes a property named exactly "Value" (Find is
		/// called with ignoreCase false) or its class, including inherited declarations, carries
		/// NodeNamePropertyAttribute.
		/// </summary>
		void ncNodeName_IsEditEnabledValueNeeded(object sender, NodeControlValueEventArgs e)
		{
			TN tn = e.Node.Tag as TN;

			bool isEditAllowed = tn.GetProperties().Find("Value", false) != null;
			if (!isEditAllowed)
				isEditAllowed = tn.GetType().GetCustomAttributes(typeof(Design.NodeNamePropertyAttribute), true).Length != 0;
			e.Value = isEditAllowed;
		}

		public TreeViewAdv Tree
		{
			get { return this.treeView; }
		}

		/// <summary>
		/// Dispatches on the clicked tool's key; tn is the selected node's TN, or the root's TN
		/// when nothing is selected.
		/// </summary>
		void overviewCDToolbarsManager_ToolClick(object sender, ToolClickEventArgs e)
		{
			TreeNodeAdv nodeAdv = treeView.SelectedNode;
			TN tn = nodeAdv == null ? treeView.Root.Tag as TN : nodeAdv.Tag as TN;
			// Caches reflection lookups by tool key; the map is created anew on each click.
			Dictionary<string, MethodInfo> methodByToolKey = new Dictionary<string, MethodInfo>();
			if (e.Tool.Key.StartsWith("BTN_IFT_"))
			{
				// The insert items of TN.GetItemForType: "BTN_IFT_" and the node type's name.
				var insertingNodeType = tn.Owner.GetNodeType(e.Tool.Key.Substring(8));
				TN insertedNode = tn.InsertItem(insertingNodeType);
				// When InsertItem returns null nothing was inserted, and the tree is left
				// untouched.
				if (insertedNode == null)
					return;

				//
				// Add newly created name
				//
				var autoNodeName = (Design.AutoNodeNameAttribute)insertedNode.GetType().GetCustomAttributes(typeof(Design.AutoNodeNameAttribute), true).Cast<Design.AutoNodeNameAttribute>().FirstOrDefault();
				// Only types marked with AutoNodeNameAttribute get a generated name.
				if (autoNodeName != null)
				{
					string Template = autoNodeName.NameTemplate;
					string SetName;
					int n = 0;
					do
					{
						// Tries numbers 1, 2, 3, … in turn until the name is not found in the
						// view's tree; with a template like "Item{0}" and Item1 already present,
						// the node gets "Item2".
						SetName = String.Format(Template, ++n);
					} while (new VFindByName().Apply(tn.View.TreeNode, SetName, false, false, false, true));
					insertedNode.RealNodeName = SetName;
				}

				//
				// Refresh Tree
				//
				TreePath path = treeView.GetPath(nodeAdv);
				// Notifies the document that the structure below the clicked node changed before
				// the new node is selected, so that its tree row exists by the time Select looks
				// for it.
				view.Document.OnStructureChanged(path);
				this.Select(insertedNode);

				Program.AddUpdateActions(UpdateActions.DocumentModified);
				Program.AddUpdateActions(UpdateActions.ConfigurationPanel);
				Program.AddUpdateActions(UpdateActions.AxisListPanel);
				// Looks the parent up again by its path after the refresh and expands it together
				// with all its descendants.
				treeView.FindNode(path).Expand(true);
			}
			else
				if (e.Tool.Key.StartsWith("ContextMenuTool"))
				{
					MethodInfo method;
					if (!methodByToolKey.TryGetValue(e.Tool.Key, out method))
					{
						// A tool key such as "ContextMenuToolX" maps to a public view method named
						// "ContextMenuTool_ContextMenuToolX" that takes a ToolClickEventArgs.
						string methodName = @"ContextMenuTool_" + e.Tool.Key;
						method = this.View.GetType().GetMethod(methodName, new Type[] { typeof(ToolClickEventArgs) });
						methodByToolKey[e.Tool.Key] = method;
					}
					if (method != null)
					{
						// Keys that have no matching method are ignored without an error.
						method.Invoke(this.View, new object[] { e });
					}
				}
				else
					if (e.Tool.Key == "Rename")
					{
						// Edit Name
						if (ncNodeName.EditorTextBox == null || !ncNodeName.EditorTextBox.Visible)
							ncNodeName.BeginEdit();
					}
					else
						if (e.Tool.Key == "AutomaticGenerate")
						{
							// Regeneration requires the chain selected Automatic →
							// KinematicsDefinition → Channel; the handler stops silently at the
							// first link of a different type.
							TreeNodeAdv NodeAdv = treeView.SelectedNode;
							if (NodeAdv == null) return;
							TN_Automatic tn_aut = NodeAdv.Tag as TN_Automatic;
							if (tn_aut == null) return;
							// The old children are removed and the chain invalidated before the
							// document rebuilds the automatic kinematic path.
							tn_aut.RemoveAllChildren();
							TN_KinematicsDefinition tnka = tn_aut.ParentTreeNode as TN_KinematicsDefinition;
							if (tnka == null) return;
							tnka.InvalidateChain();
							TN_Channel tnchan = tnka.ParentTreeNode as TN_Channel;
							if (tnchan == null) return;
							// The channel is identified by its zero-based position in its parent,
							// cast to uint, together with the kinematics definition's name.
							this.view.Document.CreateAutoKinPath((uint)tnchan.ParentTreeNode.IndexOf(tnchan.Channel), tnka.KinematicsDefinition.Name, tn_aut.Automatic);
						
							// Looks the automatic node up again by its tag, because regeneration
							// replaced its children, and expands it when found.
							var nodeAdvAut = Tree.FindNodeByTag(tn_aut);
							if (nodeAdvAut != null)
								nodeAdvAut.Expand();
						}
			else
			if (e.Tool.Key == "VerifyController")
			{
				int W, E;
				// The warning and error counts are not used here; VerifyController reports them to
				// the output panel itself.
				VerifyController(out W, out E);
			}
			else
			if (e.Tool.Key == "VerifyComponentMap")
			{
				// Counters start at zero because VerifyComponentMap adds to them by reference;
				// false and null mean no output line is supplied.
				int W = 0;
				int E = 0;
				View.Document.VerifyComponentMap(false, null, ref W, ref E);
			}
			else
			if (e.Tool.Key == "AutomaticSetStart")
			{
				TN_Automatic tnAut = tn as TN_Automatic;
				TN_KinematicsDefinition tnKin = tn.ParentTreeNode as TN_KinematicsDefinition;
				// The start reference is created on demand, and only its creation marks the
				// document as modified; the node name is copied in both cases.
				if (tnKin.KinematicsStartReference == null)
				{
					tnKin.KinematicsStartReference = new gdml.Nodes.V02_00.KinematicsStartReference();
					Program.AddUpdateActions(UpdateActions.DocumentModified);
				}
				tnKin.KinematicsStartReference.NodeName = tnAut.StartNodeName;
			}
			else
			if (e.Tool.Key == "AutomaticSetEnd")
			{
				TN_Automatic tnAut = tn as TN_Automatic;
				TN_KinematicsDefinition tnKin = tn.ParentTreeNode as TN_KinematicsDefinition;
				// Same pattern as AutomaticSetStart, applied to the end reference and the
				// Automatic node's EndNodeName.
				if (tnKin.KinematicsEndReference == null)
				{
					tnKin.KinematicsEndReference = new gdml.Nodes.V02_00.KinematicsEndReference();
					Program.AddUpdateActions(UpdateActions.DocumentModified);
				}
				tnKin.KinematicsEndReference.NodeName = tnAut.EndNodeName;
			}
			else
			if (e.Tool.Key == "MultipleModifyButton")
			{
				// The node to modify travels in the tool instance's tag, not in the tree
				// selection.
				TN tn1 = e.Tool.InstanceProps.Tag as TN;
				if (tn1 == null)
					return;

				// Grouping the undo stack around the modal dialog makes every change made in it
				// undo as one step.
				this.View.Document.UndoStack.BeginGroup();
				DialogResult dr = new MultipleModify { ParentNode = tn1 }.ShowDialog(this);
				this.View.Document.UndoStack.EndGroup();
			}
			else
			if (e.Tool.Key == "ToolEditReferencePositions")
			{
				gdml.Nodes.V01_00.ReferencePositions refPos = e.Tool.Tag as gdml.Nodes.V01_00.ReferencePositions;
				if (refPos != null)
				{
					// The callback refreshes the tree below the reference positions and marks the
					// document modified each time the dialog applies changes.
					ReferencePositionsTable dlg = new ReferencePositionsTable(refPos, View, () =>
					{
						View.Document.OnStructureChanged(refPos);
						Program.AddUpdateActions(UpdateActions.DocumentModified);
					});
					dlg.ShowDialog(Program.mainForm);
				}
			}
			else
			if (e.Tool.Key.StartsWith("KinematicsInitMachine"))
			{
				// needed to determine the correct parent node of this kinematics
				TreeNodeAdv nodeAdv0 = treeView.SelectedNode;
				if (nodeAdv0 == null)
					return;
				TN_KinematicsDefinition tn_InitMachine0 = nodeAdv0.Tag as TN_KinematicsDefinition;
				if (tn_InitMachine0 == null)
					return;
				TN_Channel tn_channel = tn_InitMachine0.ParentTreeNode as TN_Channel;

				// The standard variant always replaces the channel's initial kinematics with a new
				// Standard named after the selected definition.
				if (e.Tool.Key == "KinematicsInitMachineStd")
				{
					var initMachine = new gdml.Nodes.V01_00.Standard();
					initMachine.Name = tn_InitMachine0.Name;
					tn_channel.InitialKinematics = initMachine;
				}
				else
				{
					// Reuses the channel's existing WireEdm so the other plane's values survive,
					// and creates a new one when the current initial kinematics is of another type
					// or null.
					var initMachine = tn_channel.InitialKinematics as gdml.Nodes.V01_00.WireEdm ?? new gdml.Nodes.V01_00.WireEdm();
					var dlg = new WireEDMKinematics();
					//set old values
					if (e.Tool.Key == "KinematicsInitMachineWireEDM0")
						dlg.SetData(initMachine.PlaneOrigin0, initMachine.PlaneXAxis0, initMachine.PlaneYAxis0);
					else
						dlg.SetData(initMachine.PlaneOrigin1, initMachine.PlaneXAxis1, initMachine.PlaneYAxis1);
					//set new values
					if (dlg.ShowDialog(this) == DialogResult.OK)
					{
						// The "WireEDM0" key selects plane set 0; every other key selects plane
						// set 1.
						if (e.Tool.Key == "KinematicsInitMachineWireEDM0")
						{
							initMachine.Name0 = tn_InitMachine0.Name;
							initMachine.PlaneOrigin0 = dlg.PlaneOrigin;
							initMachine.PlaneXAxis0 = dlg.XAxis;
							initMachine.PlaneYAxis0 = dlg.YAxis;
						}
						else
						{
							initMachine.Name1 = tn_InitMachine0.Name;
							initMachine.PlaneOrigin1 = dlg.PlaneOrigin;
							initMachine.PlaneXAxis1 = dlg.XAxis;
							initMachine.PlaneYAxis1 = dlg.YAxis;
						}
						// Reassigned only after OK, so a cancelled dialog leaves the channel
						// unchanged even when a new WireEdm was created.
						tn_channel.InitialKinematics = initMachine;
					}
				}
			}
			else
				// The view's tools (edit and the like) go to the view's handlers.
				view.gdmlViewToolbarsManager_ToolClick(sender, e);
		}

		/// <summary>
		/// Returns at once when no document tree or no machine model is loaded; otherwise it
		/// searches each channel for Automatic nodes and reads their start node names.
		/// </summary>
		internal void CheckKinematics()
		{
			TN tnRoot;
			// Nothing loaded ??
			if ((tnRoot = treeView.Root.Tag as TN) == null || View.RootMachineNode == null)
				return;

			var cfind = new VFind<TN_Channel>();
			var kfind = new VFind<TN_Automatic>();

			// GMU Verifikation moeglich
			if (cfind.Apply(tnRoot))
			{
				// gehe alle Channels durch
				foreach (var tnc in cfind.FoundNodes)
				{
					if (kfind.Apply(tnc))
					{
						string kstart = null;
						// gehe alle Kinematiken des Channels durch
						foreach (var tnk in kfind.FoundNodes)
						{
							if (kstart == null)
								kstart = tnk.StartNodeName;
						}
					}
				}
			}
		}

		/// <summary>
		/// Counts warnings in W and errors in E across the component map, invalid tree nodes and
		/// controller results; without an example machine path it only shows a message and returns
		/// with both at zero.
		/// </summary>
		public void VerifyController(out int W, out int E)
		{
			W = 0;
			E = 0;

			if (String.IsNullOrEmpty(View.Document.ExampleMachinePath))
			{
				MessageBox.Show(Program.mainForm, Properties.Resources.MSG_NeedMachineForVerification, "",
					MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}

			//
			// Start
			//
			var output = View.Document.OutputPanel;
			// Results from a previous run, tagged "controller verification", are removed first so
			// repeated runs do not pile up.
			output.RemoveMessagesByTag("controller verification");

			var rootLine = output.AddMessage("controller verification", (MessageLine)null, MessageType.Information, Properties.Resources.MSG_ControllerVerification, null, null);

			// Component map results go under the same root line and add to W and E.
			View.Document.VerifyComponentMap(true, rootLine, ref W, ref E);

			List<BSInfo> levelInfos;    // collect all BrateTor controller verifcation informations in this variable
			Controller controller = View.Document.VerifyController(out levelInfos);

			var maxLevel = MessageType.Information;

			//
			// verify gdml node contents
			//
			var findAll = new VFind<TN>();
			findAll.Apply(treeView.Root.Tag as TN);

			// Each node already flagged invalid counts as one warning, even when its own message
			// type is Error.
			foreach (TN node in findAll.FoundNodes.Where(node => node.IsInvalid))
			{
				W++;
				var gdmlLine = output.AddMessage("controller verification", View, rootLine, node.MessageType, node, null, node.WarningText);
			}

			//
			// add BrateTor results to output
			//
			foreach (BSInfo info in levelInfos)
			{
				foreach (BSInfoLine line in info)
				{
					// The level is chosen again for each line; the error check comes after the
					// warning check, so a line that is both counts once in W and once in E and is
					// shown as an error.
					maxLevel = MessageType.Information;
					if (line.IsWarning)
					{
						maxLevel = MessageType.Warning;
						W++;
					}
					if (line.IsError)
					{
						maxLevel = MessageType.Error;
						E++;
					}
					string msg = line.MessageText;
					object o1 = line.O1;
					object o2 = line.O2;

					// When the text holds a quoted element, for example "Missing 'abc' here", the
					// message is cut to "Missing " and the first object becomes the match group
					// whose value is abc.
					var match = rxXPath.Match(line.MessageText);
					if (match.Success)
					{
						msg = msg.Substring(0, match.Index);
						o1 = match.Groups["element"];
					}
					output.AddMessage("controller verification", View, rootLine, maxLevel, o1, o2, msg);
				}
			}

			// correct
			if (E == 0 && W == 0)
			{
				// Exactly one of three outcomes: no findings gives Success and Ok, any error gives
				// Error and Errors, and warnings alone give Warning and Warnings.
				rootLine.MessageType = MessageType.Success;
				rootLine.Message += Environment.NewLine + String.Format(Properties.Resources.MSG_MachineVerificationResult, E, W);
				output.OnStructureChanged();
				View.Document.VerificationState = VerificationState.Ok;
			}
			else
				// error occured
				if (E > 0)
				{
					rootLine.MessageType = MessageType.Error;
					rootLine.Message += Environment.NewLine + String.Format(Properties.Resources.MSG_MachineVerificationResult, E, W);
					output.OnStructureChanged();
					View.Document.VerificationState = VerificationState.Errors;
				}
				// warning(s)
				else
				{
					rootLine.MessageType = MessageType.Warning;
					rootLine.Message += Environment.NewLine + String.Format(Properties.Resources.MSG_MachineVerificationResult, E, W);
					output.OnStructureChanged();
					View.Document.VerificationState = VerificationState.Warnings;
				}

			// The verification controller is released after reporting, and reference checks then
			// refresh node states and icons.
			View.Document.DisposeController();
			CheckReferences();
		}

		/// <summary>
		/// Returns false when no tree row carries the given TN, for example before the tree has
		/// been refreshed.
		/// </summary>
		public bool Select(TN tn)
		{
			TreeNodeAdv nva = treeView.FindNodeByTag(tn);
			if (nva == null)
				return false;

			Tree.SelectedNode = nva;
			return true;
		}

		void treeView_NodeMouseDoubleClick(object sender, TreeNodeAdvMouseEventArgs e)
		{
			// Marks the event handled before acting, so the tree does no further processing of the
			// double-click.
			e.Handled = true;

			TN tn = e.Node.Tag as TN;
			if (tn.GdmlNode is gdml.Nodes.V01_00._Component)
			{
				var component = tn.GdmlNode as gdml.Nodes.V01_00._Component;

				//Select component node in machine explorer 
				view.SelectNodeByFullPath(component.FullNodeName);
			}
		}

		/// <summary>
		/// Collects the selected nodes and the effects they permit: Copy is removed if any node may
		/// not be copied, and Move is removed if any node may not be deleted.
		/// </summary>
		void treeView_ItemDrag(object sender, ItemDragEventArgs e)
		{
			List<gdml.Nodes.__Node> gdmlNodes = new List<gdml.Nodes.__Node>();
			List<TN> rootTns = new List<TN>();
			var allowedActions = DragDropEffects.All;
			foreach (TreeNodeAdv nodeAdv in treeView.SelectedNodes)
			{
				TN node = nodeAdv.Tag as TN;
				rootTns.Add(node);
				gdmlNodes.Add(node.GdmlNode);
				if (!node.MayCopy)
					allowedActions &= ~DragDropEffects.Copy;
				if (!node.MayDelete)
					allowedActions &= ~DragDropEffects.Move;
			}

			try
			{
				view.Document.UndoStack.BeginGroup();
				// DoDragDrop blocks until the drop finishes, so treeView_DragDrop, including its
				// insertion of clones, runs before the code below; the Scroll flag is masked off
				// so that only Move or Copy is compared.
				DragDropEffects effect = this.DoDragDrop(gdmlNodes.ToArray(), allowedActions) & ~DragDropEffects.Scroll;
				if (effect == DragDropEffects.Move)
				{
					// Remove dropped nodes from old place
					foreach(var root in rootTns)
					{
						// After a move the originals are removed from their old parents; the
						// clones were already inserted by the drop.
						TN dropNode = root.ParentTreeNode.RemoveChild(root.GdmlNode);
					}
				}
				else
				if (effect == DragDropEffects.Copy)
				{
					// Walks the clones that the drop handler stored in droppedNodes and gives
					// every IUniqueId inside them a unique ID, so copies do not share IDs with
					// their sources.
					foreach (var gdmlRoot in droppedNodes)
					{
						var find = new gdml.Visitors.Find<gdml.Nodes.IUniqueId>();
						if (find.Apply(gdmlRoot, true))
						{
							foreach (var id in find.FoundNodes)
							{
								id.MakeIDUnique();
							}
						}
					}
				}
			}
			finally
			{
				// Closed in finally, so the group ends even when the drop or the removal throws.
				view.Document.UndoStack.EndGroup();
			}
		}

		/// <summary>
		/// Shared between the two drag handlers; starts empty so the copy branch has nothing to
		/// process before any drop has happened.
		/// </summary>
		gdml.Nodes.__Node[] droppedNodes = new gdml.Nodes.__Node[0];

		void treeView_DragDrop(object sender, DragEventArgs e)
		{
			// Drops that are neither Copy nor Move are ignored.
			if ((e.Effect & (DragDropEffects.Copy | DragDropEffects.Move)) == 0)
				return;
			DropPosition dropPosition = treeView.DropPosition;
			if (dropPosition.Node == null)
			{
				e.Effect = DragDropEffects.None;
				return;
			}

			// Determine where in tree the node was inserted.
			TN dropParent = dropPosition.Node.Tag as TN;
			// Int32.MaxValue is kept for a drop onto a node; for Before/After the index is taken
			// in the target's parent, for example a target at index 2 gives 2 for Before and 3 for
			// After.
			int insertIndex = Int32.MaxValue;
			if ((dropPosition.Position == NodePosition.After) || (dropPosition.Position == NodePosition.Before))
			{
				insertIndex = dropParent.ParentTreeNode.IndexOf(dropParent.GdmlNode);
				dropParent = dropParent.ParentTreeNode;
				if (dropPosition.Position == NodePosition.After)
					++insertIndex;
			}

			if (e.Data.GetDataPresent(typeof(gdml.Nodes.__Node[])))
			{
				try
				{
					view.Document.UndoStack.BeginGroup();
					droppedNodes = e.Data.GetData(typeof(gdml.Nodes.__Node[])) as gdml.Nodes.__Node[];

					// no cycles are allowed
					bool isCycle = false;
					// A drop is refused when any dropped node is the target parent or one of its
					// ancestors, because that would place a node inside itself.
					for (int i = 0; i < droppedNodes.Length && !isCycle; i++)
					{
						gdml.Nodes.__Node parent = dropParent.GdmlNode;
						do
						{
							if (parent == droppedNodes[i])
							{
								isCycle = true;
								break;
							}
							parent = parent.Parent;
						} while (parent != null);
					}
					if (isCycle)
					{
						e.Effect = DragDropEffects.None;
						MessageBox.Show(this, Properties.Resources.MSG_NoDrop, Properties.Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
						return;
					}

					for (int i = 0; i < droppedNodes.Length; i++)
					{
						// Each node is cloned before insertion and the clone is written back into
						// droppedNodes, which lets ItemDrag's copy branch reach the inserted
						// copies.
						gdml.Nodes.__Node gdmlNode = droppedNodes[i] = droppedNodes[i].Clone() as gdml.Nodes.__Node;
						Type tok = gdmlNode.GetType();
						int numAccept;
						bool replace;
						if (dropParent.IsInsertable(tok, out numAccept, out replace))
						{
							// When the parent accepts only one node of this type, the index
							// becomes -1 and is no longer advanced.
							if (numAccept == 1)
							{
								// order of insertion is not important when there is only one node insertable
								insertIndex = -1;
							}

							// For example, three dropped nodes where the parent accepts two are
							// rejected as a whole with an error message.
							if (droppedNodes.Length > numAccept)
							{
								DialogResult result = MessageBox.Show(
									ParentForm,                     // show may be excecuted in separate thread
									Properties.Resources.MSG_TooManyNodes, Properties.Resources.EN_MessageType_Error,
									MessageBoxButtons.OK, MessageBoxIcon.Hand);
								e.Effect = DragDropEffects.None;
								return;
							}

							if (replace)
							{
								// The replacement is confirmed with the user; on Cancel the drop
								// stops without removing the existing children.
								if (MessageBox.Show(ParentForm,         // show may be excecuted in separate thread
										String.Format(Properties.Resources.MSG_ReplaceNode,
											gdml.Nodes.__Node.GetFriendlyNodeName(dropParent.GdmlNode.GetType()),
											gdml.Nodes.__Node.GetFriendlyNodeName(dropParent.Children[0].GdmlNode.GetType())),
											Properties.Resources.EN_MessageType_Warning, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) != DialogResult.OK)
									return;
								dropParent.RemoveAllChildren();
							}

							TN newNode = dropParent.AddChild(insertIndex, gdmlNode.GetType(), gdmlNode);
						}

						// Advances the index after every dropped node, so a run inserted at 3
						// lands at 3, 4, 5 in the original order; MaxValue and -1 stay as they
						// are.
						if (insertIndex < Int32.MaxValue && insertIndex != -1)
							++insertIndex;
					}
				} finally
				{
					view.Document.UndoStack.EndGroup();
				}
			}
		}

		void treeView_DragEnter(object sender, DragEventArgs e)
		{
			DragTest(e);
		}

		void treeView_DragOver(object sender, DragEventArgs e)
		{
			DragTest(e);
		}

		void treeView_QueryContinueDrag(object sender, QueryContinueDragEventArgs e)
		{
			// Cancels the drag when KeyState shares any bit with the mask or when Escape is
			// pressed.
			if ((e.KeyState & 0x32) != 0 || e.EscapePressed)
			{
				e.Action = DragAction.Cancel;
				return;
			}
		}

		/// <summary>
		/// Decides the effect shown while dragging: Link is never offered, Before/After positions
		/// are tested against the target's parent, and a valid drop becomes Copy with Ctrl held and
		/// Move otherwise.
		/// </summary>
		void DragTest(DragEventArgs e)
		{
			e.Effect = e.AllowedEffect & ~DragDropEffects.Link;
			DropPosition dropPosition = treeView.DropPosition;
			if (dropPosition.Node == null)
			{
				e.Effect &= ~(DragDropEffects.Move | DragDropEffects.Copy);
				return;
			}

			TN tn = dropPosition.Node.Tag as TN;
			if (dropPosition.Position == NodePosition.After || dropPosition.Position == NodePosition.Before)
				tn = tn.ParentTreeNode;

			if (View.TestDataObjectForNodes(tn, e.Data))
			{
				if ((Control.ModifierKeys & Keys.Control) == Keys.Control)
				{
					// Drop means a copy
					e.Effect &= ~DragDropEffects.Move;
				}
				else
				{
					// Drop means to move node
					e.Effect &= ~DragDropEffects.Copy;
				}
				return;
			}

			// Drops that the view rejects for this target keep neither Move nor Copy.
			e.Effect &= ~(DragDropEffects.Move | DragDropEffects.Copy);
			return;
		}

		/// <summary>
		/// Recomputes validity marks and icons across the whole tree; returns at once when no tree
		/// or machine model is loaded.
		/// </summary>
		internal void CheckReferences()
		{
			TN tnRooot;
			// Nothing loaded ??
			if ((tnRooot = treeView.Root.Tag as TN) == null || View.RootMachineNode == null)
				return;

			//
			// Check whether component references are valid
			//
			var mcs = new VFind<TN_CtrlMachineData>();
			if (mcs.Apply(tnRooot))
			{
				// Only the first TN_CtrlMachineData found is checked: it is valid when it has no
				// MachineCoordinateSystem and is marked as an error otherwise.
				if (mcs.FoundNodes[0].MachineCoordinateSystem == null)
				{
					mcs.FoundNodes[0].SetValid();
				}
				else
				{
					mcs.FoundNodes[0].SetInvalid(MessageType.Error, Properties.Resources.MSG_MCS_Obsolete);
				}
			}

			//
			// Check kinematics initial nodes
			//
			var kinFinder = new VFind<TN_KinematicsDefinition>();
			if (kinFinder.Apply(tnRooot))
			{
				foreach (var tn in kinFinder.FoundNodes)
				{
					bool isValid = true;
					if (tn.KinematicsStartReference != null)
					{
						isValid = CheckValidNodeReference(tn, tn.KinematicsStartReference.NodeName);
					}
					// The end reference is checked only when the start reference passed, so the
					// first failing reference's message stays on the node.
					if (isValid)
						if (tn.KinematicsEndReference != null)
						{
							isValid = CheckValidNodeReference(tn, tn.KinematicsEndReference.NodeName);
						}
				}
			}

			//
			// gather component names and check for doublettes
			//
			var nameToCompMap = new Dictionary<string, List<TN__Component>>();

			var compFinder = new VFind<TN__Component>();
			if (compFinder.Apply(tnRooot))
			{
				foreach (var nv in compFinder.FoundNodes)
				{
					if (String.IsNullOrEmpty(nv.ComponentName))
					{
						// Components with an empty name are flagged and left out of the duplicate
						// check.
						nv.SetInvalid(MessageType.Error, Properties.Resources.MSG_EmptyComponentName);
						continue;
					}
					List<TN__Component> listComponents;
					if (!nameToCompMap.TryGetValue(nv.ComponentName, out listComponents))
					{
						nameToCompMap[nv.ComponentName] = listComponents = new List<TN__Component>();
					}
					listComponents.Add(nv);
					CheckValidNodeReference(nv, nv.NodeName);
				}
			}
			// Duplicates are flagged after the loop, so their error overrides the valid state that
			// the node-reference check above may have set; every component sharing a name is
			// marked.
			nameToCompMap.Where((pair) => pair.Value.Count > 1).ToList().ForEach((pair) => pair.Value.ForEach((comp) => comp.SetInvalid(MessageType.Error, Properties.Resources.MSG_DuplicatedName, pair.Key)));

			//
			// update channel component list
			//
			var compListFinder = new VFind<TN_ChannelComponents>();
			if (compListFinder.Apply(tnRooot))
			{
				foreach (var chancomb in compListFinder.FoundNodes)
				{
					foreach (TN_Component cf in chancomb.Children)
					{
						// A blank channel component name gets the warning icon without a lookup.
						if (String.IsNullOrWhiteSpace(cf.ChannelComponentName))
							cf.NodeIcon = Properties.Resources.Warning16;
						else
						{
							Image img;
							// This runs after the component checks above, so CheckComponentName
							// sees the components' updated invalid state.
							CheckComponentName(cf.ComponentName, out img);
							cf.NodeIcon = img;
						}
					}
				}
			}

			//
			// Verify whether initial kinematics exist in channel
			//
			var chanFinder = new VFind<TN_Channel>();
			if (chanFinder.Apply(tnRooot))
			{
				foreach (var tnc in chanFinder.FoundNodes)
				{
					// Each channel is reset to valid first; only a Standard initial kinematics
					// with a non-blank name can then mark it invalid.
					tnc.SetValid();
					if (tnc.InitialKinematics is gdml.Nodes.V01_00.Standard)
					{
						gdml.Nodes.V01_00.Standard standard = tnc.InitialKinematics as gdml.Nodes.V01_00.Standard;

						if (!String.IsNullOrWhiteSpace(standard.Name))
						{
							bool found = false;
							// The name is searched among all of the channel's kinematics
							// definitions; one match is enough.
							foreach (var kinem in tnc.Channel.KinematicsDefinitions)
								found |= kinem.Name == standard.Name;
							if (found)
								tnc.SetValid();
							else
								tnc.SetInvalid(MessageType.Warning, Properties.Resources.MSG_KinematicsNotFound, standard.Name);
						}
					}
				}
			}

			//
			// check kinNames of kinematics axis, make wrong axis displayed valid with right axis
			//
			var kinAxisFinder = new VFind<TN_KinAxis>();
			if (kinAxisFinder.Apply(tnRooot))
			{
				var componentMap = View.Document.ControllerDefinition.MachineData.ComponentMap;

				foreach (var kinAxis in kinAxisFinder.FoundNodes)
				{
					Image img;
					// The info icon is cleared for a good reference and set to a warning icon
					// otherwise.
					if (CheckComponentName(kinAxis.ComponentName, out img) == ComponentStatus.Ok)
						img = null;
					kinAxis.NodeInfoIcon = img;
				}
			}
		}

		enum ComponentStatus
		{
			Ok,
			InvalidName,
			InvalidComponent
		}

		/// <summary>
		/// Returns Ok with the component type's image only when the name is non-blank, found in the
		/// component map and its tree node is not invalid; a blank or unknown name gives
		/// InvalidName and the warning icon, and an invalid component gives InvalidComponent and
		/// the link-warning icon.
		/// </summary>
		private ComponentStatus CheckComponentName(string componentName, out Image icon)
		{
			//Check component name
			gdml.Nodes.V01_00._Component component;
			var componentMap = View.Document.ControllerDefinition.MachineData.ComponentMap;
			if (!String.IsNullOrWhiteSpace(componentName))
			{
				if (componentMap.TryGetComponentByName(componentName, out component))
				{
					icon = TN.GetImageForType(component.GetType(), false, false, true);
					var tnNode = View.TNFromGdmlNode(component) as TN__Component;
					if (tnNode.IsInvalid)
					{
						icon = Properties.Resources.WarningLink16;
						return ComponentStatus.InvalidComponent;
					}
				}
				else
				{
					icon = Properties.Resources.Warning16;
					return ComponentStatus.InvalidName;
				}
			}
			else
			{
				icon = Properties.Resources.Warning16;
				return ComponentStatus.InvalidName;
			}
			return ComponentStatus.Ok;
		}

		bool IsValidNodeReference(string nodeName)
		{
			MachineNode[] results = null;
			if (String.IsNullOrWhiteSpace(nodeName))
				return false;

			// Matches by the end of the full path name; a non-empty result array means the
			// reference is valid.
			var result = MachineNode.SearchNodeByEndOfFullPathName(nodeName, View.RootMachineNode, out results);

			return results != null && results.Length != 0;
		}

		/// <summary>
		/// Sets the node's valid or invalid state as well as returning the outcome: blank names and
		/// names failing rxNodeName fail before the machine model is searched by wildcard name.
		/// </summary>
		bool CheckValidNodeReference(TN tn, string nodeName)
		{
			MachineNode[] results = null;
			if (String.IsNullOrWhiteSpace(nodeName))
			{
				tn.SetInvalid(MessageType.Warning, Properties.Resources.MSG_EmptyNodeReference);
				return false;
			}
			if (!rxNodeName.Match(nodeName).Success)
			{
				tn.SetInvalid(MessageType.Warning, Properties.Resources.MSG_InvalidNodeReference, nodeName);
				return false;
			}

			var result = MachineNode.SearchNodeByWildcardName(nodeName, View.RootMachineNode, out results);

			if (results != null && results.Length != 0)
			{
				tn.SetValid();
				return true;
			}
			else
			{
				tn.SetInvalid(MessageType.Warning, Properties.Resources.MSG_InvalidNodeReference, nodeName);
				return false;
			}
		}

		internal void UpdatePropertyPane()
		{
			// Calls the view's selection handler directly, so the property pane is refreshed for
			// the current selection without a selection change.
			View.Tree_SelectionChanged(treeView, EventArgs.Empty);
		}

		public bool IsEditEnabled
		{
			get
			{
				// Editable only when a node is selected, the name control allows editing it, and
				// its TN permits editing.
				if (treeView.SelectedNode != null)
				{
					TN tn = treeView.SelectedNode.Tag as TN;
					if (ncNodeName.IsEditEnabled(treeView.SelectedNode) && tn != null)
						return tn.MayEdit;
					else
						return false;
				}
				else
					return false;
			}
		}

		private void gdmlOverviewCDToolbarsManager_BeforeShortcutKeyProcessed(object sender, BeforeShortcutKeyProcessedEventArgs e)
		{
			// Filtern, damit Keyboard im Editor funktioniert
			if (e.Tool.Key.StartsWith("ContextMenuTool"))
				e.Cancel = !treeView.Focused;
		}

		public void TestingMethodOpenNodeMenu(string indices)
		{
			// Selects a node described by an index string and then opens the context menu on it.
			treeView.TestingMethodSelectNode(indices);
			contextMenu.ShowPopup();
		}

		//------------------[TreeView specific properties]------------------

		/// <summary>
		/// Constructs a custom implementation of ToolTip, which returns the tool tip for elements of a TreeViewAdv.
		/// </summary>
		class TreeViewAdvToolTipHelper : ToolTipControlHelperBase
		{
			//------------[construction/destruction]---------------------

			/// <summary>
			/// Constructs a new TreeViewAdvToolTipHelper object out of the given TreeViewAdv and the caller's ToolTip.
			/// </summary>
			/// <param name="control">the TreeViewAdv object will be passed in</param>
			/// <param name="toolTipManager">the custom ToolTip object is passed in</param>
			public TreeViewAdvToolTipHelper(Control control, UltraToolTipManager toolTipManager)
				: base(control, toolTipManager)
			{
			}

			//----------------[properties]------------------

			/// <summary>
			/// Gets the TreeView object from the Control member of the base class.
			/// </summary>
			/// <value>the TreeView contained in the Control member of the base class</value>
			private TreeViewAdv TreeViewAdv
			{
				get
				{
					return this.Control as TreeViewAdv;
				}
			}

			//----------------[methods]-------------------

			/// <summary>Determines if a node is under the mouse and, if so, returns the node as the element.</summary>
			/// <param name="point">Mouse coordinates relative to the destination control (this.Control)</param>
			/// <returns>
			/// Returns the node if the point is over a bindable node control; otherwise null.
			/// </returns>
			protected override Object ElementFromPoint(System.Drawing.Point point)
			{
				// Only bindable node controls such as the icon and name columns produce a tooltip
				// element; other areas give null.
				NodeControlInfo info = TreeViewAdv.GetNodeControlInfoAt(point);
				if (info.Control != null)
				{
					if (info.Control is BindableControl)
					{
						return info.Node;
					}
				}
				return null;
			}

			/// <summary>
			/// Populates an UltraToolTipInfo object with information to display in the tooltip for the element.
			/// </summary>
			/// <param name="element">element identified by the ElementFromPoint method.</param>
			/// <param name="toolTipManager">The UltraToolTipManager requesting the tooltip info.</param>
			/// <param name="toolTipInfo">A new UltraToolTipInfo instance that should be populated with values to display in the tooltip for the specified item</param>
			/// <returns>Returns true if a tooltip should be shown. False if a tooltip should NOT be shown for the specified element.</returns>
			protected override Boolean PrepareToolTip(Object element, UltraToolTipManager toolTipManager, UltraToolTipInfo toolTipInfo)
			{
				if (element is TreeNodeAdv)
				{
					TreeNodeAdv nodeAdv = (element as TreeNodeAdv);
					TN tn = nodeAdv.Tag as TN;
					if (tn != null)
					{
						toolTipInfo.ToolTipImage = ToolTipImage.Info;
						// The tooltip title is always the node's type name, even when the text
						// part is left empty.
						toolTipInfo.ToolTipTitle = tn.nc_NodeTypeName;

						if (!String.IsNullOrEmpty(tn.nc_NodeName))
						{
							// The base format gets a suffix for Error, Information or Warning;
							// other message types add none, and the arguments are the node name,
							// the full GDML node name and the warning text.
							string format = Properties.Resources.FMT_NodeToolTip;
							switch (tn.MessageType)
							{
								case MessageType.Error:
									format += Properties.Resources.FMT_NodeToolTipError;
									break;
								case MessageType.Information:
									format += Properties.Resources.FMT_NodeToolTipInformation;
									break;
								case MessageType.Warning:
									format += Properties.Resources.FMT_NodeToolTipWarning;
									break;
							}
							toolTipInfo.ToolTipTextFormatted = String.Format(format, tn.nc_NodeName, tn.GdmlNode.FullNodeName, tn.WarningText);
						}
						else
							toolTipInfo.ToolTipTextFormatted = null;

						// Sets the image on the manager's shared appearance, so each tooltip shows
						// the icon of the node it was last prepared for.
						toolTipManager.Appearance.Image = tn.nc_NodeIcon;
						return true;
					}
				}
				return false;
			}
		}
	}
}
