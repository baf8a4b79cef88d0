/*
 * Menu and toolbar command handlers for the GdmlView document window. Each CMD_Update_* handler
 * sets the Enabled, Visible or Checked state of a toolbar tool, and the matching CMD_Invoke_*
 * handler carries out the action. The handlers work on three shared objects: the Document (saving,
 * undo stack, views of the selected configuration), the selection in OverviewPanel.Tree (clipboard
 * copy, cut, paste and delete of cloned __Node trees), and gdmlPanel.Camera. Edits that touch
 * several nodes are wrapped in UndoStack.BeginGroup/EndGroup so that they undo as one step.
 * Handlers that change the document queue refresh flags with Program.AddUpdateActions instead of
 * redrawing panels directly.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using gdml;
using gdml.IO;
using Infragistics.Win.UltraWinToolbars;
using gdml.Visitors;
using gdml.Nodes;
using gdml.Dialogs;
using KeyNode = gdml.Nodes.V02_00.KeyNode;
using MachineComponent = gdml.Nodes.V02_00.MachineComponent;
using MachineDefinition = gdml.Nodes.V02_00.MachineDefinition;
using Configuration = gdml.Nodes.V01_00.Configuration;
using ALDATO.Dialogs;
using BrateTor.SimNCApiBasics;
using Aga.Controls.Tree;
using ALDATO.TreeNodes;
using ALDATO.PluginDefs;
using Infragistics.Win;
using DPTechnology.SecSystem;

namespace ALDATO
{
	public partial class GdmlView : MDI.MDIView, Aga.Controls.Tree.ITreeModelImplementation, IGdmlView, ISelectItem
	{
		#region Menu File
		public void CMD_Invoke_File_Close( ToolClickEventArgs e, string tag ) {
			Close();
		}

		public void CMD_Invoke_File_Save( ToolClickEventArgs e, string tag ) {
			bool success = Document.Save();
		}

		public void CMD_Invoke_File_SaveAs( ToolClickEventArgs e, string tag ) {
			// Saves under the current Filename, with the third flag false; the save-copy command
			// below differs only in passing true there.
			bool success = Document.SaveAs( Document.Filename, true, false );
		}

		public void CMD_Update_File_SaveCopyAs( ToolClickEventArgs e, string tag ) {
			// A copy can only be saved when the document has a file name; a null or empty Filename
			// disables the tool.
			e.Tool.SharedProps.Enabled = !string.IsNullOrEmpty( Document.Filename );
		}

		public void CMD_Invoke_File_SaveCopyAs( ToolClickEventArgs e, string tag ) {
			bool success = Document.SaveAs( Document.Filename, true, true );
		}

		public void CMD_Invoke_File_Export( ToolClickEventArgs e, string tag ) {
			ExportDialog export = new ExportDialog( Document );
			DialogResult dres = export.ShowDialog( this );
		}

		public void CMD_Update_File_Export( ToolClickEventArgs e, string tag ) {
			// Export is always enabled for V01_00 documents. For V02_00 it is enabled only if a
			// key node exists and was neither encrypted nor signed. For any other document type,
			// Enabled keeps its previous value.
			if ( Document is GdmlDocument_V01_00 ) {
				e.Tool.SharedProps.Enabled = true;
			} else if ( Document is GdmlDocument_V02_00 ) {
				KeyNode kn = ( (GdmlDocument_V02_00) Document ).GdmlNode.Content.KeyNode;
				if ( kn == null ) e.Tool.SharedProps.Enabled = false;
				else			e.Tool.SharedProps.Enabled = !kn.WasEncrypted && !kn.WasSigned;
			}
		}
		#endregion

		#region Menu Edit
		public void CMD_Update_Edit_Undo( ToolClickEventArgs e, string tag ) {
			e.Tool.SharedProps.Enabled = Document.UndoStack.CanUndo;
		}

		public void CMD_Invoke_Edit_Undo( ToolClickEventArgs e, string tag ) {
			// After undo, queue refreshes of the configuration panel, axis list and tree, since
			// the restored state may differ in any of them; redo below does the same.
			Document.UndoStack.Undo();
			Program.AddUpdateActions( UpdateActions.ConfigurationPanel );
			Program.AddUpdateActions( UpdateActions.AxisListPanel );
			Program.AddUpdateActions( UpdateActions.UpdateTree );
		}

		public void CMD_Update_Edit_Redo( ToolClickEventArgs e, string tag ) {
			e.Tool.SharedProps.Enabled = Document.UndoStack.CanRedo;
		}

		public void CMD_Invoke_Edit_Redo( ToolClickEventArgs e, string tag ) {
			Document.UndoStack.Redo();
			Program.AddUpdateActions( UpdateActions.ConfigurationPanel );
			Program.AddUpdateActions( UpdateActions.AxisListPanel );
			Program.AddUpdateActions( UpdateActions.UpdateTree );
		}

		public void CMD_Update_Edit_Cut( ToolClickEventArgs e, string tag ) {
			// Cut requires a non-empty selection in which every node may be both copied and
			// deleted. If any selected tree node has no TN tag, the method returns before setting
			// Enabled, so the tool keeps its previous state.
			bool copyAndDeleteOkay = OverviewPanel.Tree.SelectedNodes.Count > 0;
			foreach ( TreeNodeAdv nod in OverviewPanel.Tree.SelectedNodes ) {
				TN tnod = nod.Tag as TN;
				if ( tnod == null ) return;
				copyAndDeleteOkay &= ( tnod.MayCopy && tnod.MayDelete );
			}
			// While the view is in a mode (IsInMode), cut is disabled even if the selection allows
			// it.
			e.Tool.SharedProps.Enabled = ( copyAndDeleteOkay && !IsInMode );
		}

		public void CMD_Invoke_Edit_Cut( ToolClickEventArgs e, string tag ) {
			try {
				// Copy and delete form one undo group, so one undo restores every removed node.
				// The finally block closes the group even if the delete throws.
				Document.UndoStack.BeginGroup();
				CMD_Invoke_Edit_Copy( e, tag );
				CMD_Invoke_Edit_Delete( e, tag );
			} finally {
				Document.UndoStack.EndGroup();
			}
			Program.AddUpdateActions( UpdateActions.ConfigurationPanel );
			Program.AddUpdateActions( UpdateActions.AxisListPanel );
			Program.AddUpdateActions( UpdateActions.UpdateTree );
		}

		public void CMD_Update_Edit_Copy( ToolClickEventArgs e, string tag ) {
			// Unlike cut, copy skips untagged nodes instead of aborting, and it is not blocked by
			// IsInMode.
			bool copyOkay = OverviewPanel.Tree.SelectedNodes.Count > 0;
			foreach ( TreeNodeAdv nod in OverviewPanel.Tree.SelectedNodes ) {
				TN tnod = nod.Tag as TN;
				if ( tnod != null ) {
					copyOkay &= tnod.MayCopy;
				}
			}
			e.Tool.SharedProps.Enabled = copyOkay;
		}

		public void CMD_Invoke_Edit_Copy( ToolClickEventArgs e, string tag ) {
			// Each node is cloned so the clipboard holds a snapshot that later edits to the tree
			// do not change.
			List<__Node> copyNodes = new List<__Node>();
			foreach ( TreeNodeAdv nod in OverviewPanel.Tree.SelectedNodes ) {
				TN tnod = nod.Tag as TN;
				if ( tnod != null ) {
					copyNodes.Add( tnod.GdmlNode.Clone() as __Node );
				}
			}
			// The __Node[] array is stored under its own type format; copy=true keeps it after the
			// application exits, and the call retries up to 7 times at 500 ms intervals if the
			// clipboard is busy.
			Clipboard.SetDataObject( new DataObject( copyNodes.ToArray() ), true, 7, 500 );
		}

		public void CMD_Update_Edit_Paste( ToolClickEventArgs e, string tag ) {
			TreeViewAdv tree = OverviewPanel.Tree;
			// Paste is possible with zero or one selected node. With none selected, the tree
			// root's TN is the target, which is the same rule CMD_Invoke_Edit_Paste uses.
			bool pasteOkay = ( tree.SelectedNodes.Count < 2 );
			TN selTarget = tree.Root.Tag as TN;
			if ( tree.SelectedNodes.Count == 1 ) {
				selTarget = tree.SelectedNode.Tag as TN;
			}

			// Clipboard access can throw, for example while another process holds the clipboard;
			// any exception simply disables paste.
			try {
				IDataObject iData = Clipboard.GetDataObject();
				pasteOkay = pasteOkay && ( iData != null ) && TestDataObjectForNodes( selTarget, iData );
			} catch ( Exception ) {
				pasteOkay = false;
			}

			e.Tool.SharedProps.Enabled = ( pasteOkay && !IsInMode );
		}

		public void CMD_Update_Rename( ToolClickEventArgs e, string tag ) {

		}

		public void CMD_Update_Perspective( ToolClickEventArgs e, string tag ) {
			// Only a StateButtonTool can show a checked state, so other tool kinds are left
			// untouched.
			StateButtonTool btn = e.Tool as StateButtonTool;
			if ( btn == null ) return;
			bool isPersp;
			// The perspective and orthogonal buttons read the same GetView flag, so exactly one of
			// them is checked.
			gdmlPanel.Camera.GetView( out isPersp );
			btn.Checked = isPersp;
			btn.SharedProps.Enabled = !IsInMode;
		}

		public void CMD_Update_Orthogonal( ToolClickEventArgs e, string tag ) {
			StateButtonTool btn = e.Tool as StateButtonTool;
			if ( btn == null ) return;
			bool isPersp;
			EResult res = gdmlPanel.Camera.GetView( out isPersp );
			btn.Checked = !isPersp;
			btn.SharedProps.Enabled = !IsInMode;
		}

		public void CMD_Invoke_Perspective( ToolClickEventArgs e, string tag ) {
			// Nothing happens while Program.IsOnIdle is true.
			if ( Program.IsOnIdle ) return;
			gdmlPanel.Camera.SetView( true );
			gdmlPanel.Redraw();
		}

		public void CMD_Invoke_Orthogonal( ToolClickEventArgs e, string tag ) {
			if ( Program.IsOnIdle ) return;
			EResult res = gdmlPanel.Camera.SetView( false );
			gdmlPanel.Redraw();
		}

		public void CMD_Invoke_ZoomToFit( ToolClickEventArgs e, string tag ) {
			gdmlPanel.ViewAll();
			gdmlPanel.Redraw();
		}

		public void CMD_Invoke_Top( ToolClickEventArgs e, string tag ) {
			EResult res;
			// Each standard view puts the camera at the origin, looks along a fixed axis with a
			// fixed up vector at distance 100, and then ViewAll refits the scene. Top looks down
			// -Z with +Y up.
			res = gdmlPanel.Camera.SetPosition( SPoint3.ORIGIN );
			res = gdmlPanel.Camera.SetLookAt( SVector3.Z_AXIS_NEG, SVector3.Y_AXIS_POS, 100.0 );
			gdmlPanel.ViewAll();
			gdmlPanel.Redraw();
		}

		public void CMD_Invoke_Bottom( ToolClickEventArgs e, string tag ) {
			EResult res;
			res = gdmlPanel.Camera.SetPosition( SPoint3.ORIGIN );
			// Bottom looks along +Z with the up vector flipped to -Y.
			res = gdmlPanel.Camera.SetLookAt( SVector3.Z_AXIS_POS, SVector3.Y_AXIS_NEG, 100.0 );
			gdmlPanel.ViewAll();
			gdmlPanel.Redraw();
		}

		public void CMD_Invoke_Left( ToolClickEventArgs e, string tag ) {
			EResult res;
			res = gdmlPanel.Camera.SetPosition( SPoint3.ORIGIN );
			// Left and right look along +X and -X, and front and back look along +Y and -Y, all
			// with +Z up.
			res = gdmlPanel.Camera.SetLookAt( SVector3.X_AXIS_POS, SVector3.Z_AXIS_POS, 100.0 );
			gdmlPanel.ViewAll();
			gdmlPanel.Redraw();
		}

		public void CMD_Invoke_Right( ToolClickEventArgs e, string tag ) {
			EResult res;
			res = gdmlPanel.Camera.SetPosition( SPoint3.ORIGIN );
			res = gdmlPanel.Camera.SetLookAt( SVector3.X_AXIS_NEG, SVector3.Z_AXIS_POS, 100.0 );
			gdmlPanel.ViewAll();
			gdmlPanel.Redraw();
		}

		public void CMD_Invoke_Front( ToolClickEventArgs e, string tag ) {
			EResult res;
			res = gdmlPanel.Camera.SetPosition( SPoint3.ORIGIN );
			res = gdmlPanel.Camera.SetLookAt( SVector3.Y_AXIS_POS, SVector3.Z_AXIS_POS, 100.0 );
			gdmlPanel.ViewAll();
			gdmlPanel.Redraw();
		}

		public void CMD_Invoke_Back( ToolClickEventArgs e, string tag ) {
			EResult res;
			res = gdmlPanel.Camera.SetPosition( SPoint3.ORIGIN );
			res = gdmlPanel.Camera.SetLookAt( SVector3.Y_AXIS_NEG, SVector3.Z_AXIS_POS, 100.0 );
			gdmlPanel.ViewAll();
			gdmlPanel.Redraw();
		}

		public void CMD_Invoke_SetFront( ToolClickEventArgs e, string tag ) {
			// Rotates the first transformable object so that the current camera direction becomes
			// the front view (+Y direction, +Z up). If nothing is transformable, the method
			// returns and the camera is left as it is.
			ITransformable trans = FindFirstTransformable();
			if ( trans == null ) return;

			EResult res;

			SVector3 camDir, camUp;
			double dist;
			res = gdmlPanel.Camera.GetLookAt( out camDir, out camUp, out dist );

			STransformation3 newTrans;
			// Builds the transformation that maps the camera frame (camDir, camUp) onto the front
			// frame (+Y, +Z). It is then combined with the object's existing transformation, so
			// repeated SetFront calls accumulate.
			res = Global.CalcTransformation( SPoint3.ORIGIN, camDir, camUp, SPoint3.ORIGIN, SVector3.Y_AXIS_POS, SVector3.Z_AXIS_POS, out newTrans );
			Global.MultTransformation( newTrans, trans.Transformation, out newTrans );
			trans.Transformation = newTrans;

			// The camera is reset to the front view so that the rotated object now appears as it
			// did before the command.
			res = gdmlPanel.Camera.SetPosition( SPoint3.ORIGIN );
			res = gdmlPanel.Camera.SetLookAt( SVector3.Y_AXIS_POS, SVector3.Z_AXIS_POS, 100.0 );
			Program.AddUpdateActions( UpdateActions.DocumentModified | UpdateActions.RefreshPropertyGrid | UpdateActions.ViewAll );
		}

		public void CMD_Invoke_ResetFront( ToolClickEventArgs e, string tag ) {
			ITransformable trans = FindFirstTransformable();
			if ( trans != null ) {
				// Resetting to IDENTITY discards every rotation accumulated by SetFront. The
				// camera is reset even when no transformable exists.
				trans.Transformation = STransformation3.IDENTITY;
			}

			gdmlPanel.Camera.SetPosition( SPoint3.ORIGIN );
			EResult res = gdmlPanel.Camera.SetLookAt( SVector3.Y_AXIS_POS, SVector3.Z_AXIS_POS, 100.0 );
			Program.AddUpdateActions( UpdateActions.DocumentModified | UpdateActions.RefreshPropertyGrid | UpdateActions.ViewAll );
		}

		public void CMD_Update_SetPreview( ToolClickEventArgs e, string tag ) {
			// Enabled only for V02_00 documents, because only GdmlDocument_V02_00 offers
			// SetPreview.
			e.Tool.SharedProps.Enabled = ( (int) Document.GdmlVersion == (int) GdmlVersion.V02_00 );
		}

		public void CMD_Invoke_SetPreview( ToolClickEventArgs e, string tag ) {
			GdmlDocument_V02_00 doc = Document as GdmlDocument_V02_00;
			if ( doc != null ) {
				doc.SetPreview( true );
				Program.AddUpdateActions( UpdateActions.DocumentModified );
			}
		}

		public void CMD_Update_VerifyMachineComponent( ToolClickEventArgs e, string tag ) {
			if ( Document is GdmlDocument_V01_00 ) {
				// Verify commands are hidden for V01_00. For V02_00, this tool is visible only
				// when the key node is a MachineComponent, and the VerifyMachine tool only when it
				// is a MachineDefinition.
				e.Tool.SharedProps.Visible = false;
			} else if ( Document is GdmlDocument_V02_00 ) {
				GdmlDocument_V02_00 doc = (GdmlDocument_V02_00) Document;
				e.Tool.SharedProps.Visible = ( doc.GdmlNode.Content.KeyNode is MachineComponent );
			}
		}

		public void CMD_Invoke_VerifyMachineComponent( ToolClickEventArgs e, string tag ) {
			// When this tool is hidden, the call is forwarded to the VerifyMachine handler,
			// passing that tool so its own Visible test applies; VerifyMachine forwards back the
			// same way.
			if ( !e.Tool.SharedProps.Visible ) {
				CMD_Invoke_VerifyMachine( new ToolClickEventArgs(this.gdmlViewToolbarsManager.Tools["VerifyMachine"], null), tag );
				return;
			}
			// The state is reset to Unknown before verifying, so a previous result does not remain
			// in place.
			Document.VerificationState = VerificationState.Unknown;
			VerifyMachineComponent();
		}

		public void CMD_Update_VerifyMachine( ToolClickEventArgs e, string tag ) {
			if ( Document is GdmlDocument_V01_00 ) {
				e.Tool.SharedProps.Visible = false;
			} else if ( Document is GdmlDocument_V02_00 ) {
				GdmlDocument_V02_00 doc = Document as GdmlDocument_V02_00;
				e.Tool.SharedProps.Visible = ( doc.GdmlNode.Content.KeyNode is MachineDefinition );
			}
		}

		public void CMD_Invoke_VerifyMachine( ToolClickEventArgs e, string tag ) {
			if ( !e.Tool.SharedProps.Visible ) {
				CMD_Invoke_VerifyMachineComponent( new ToolClickEventArgs( this.gdmlViewToolbarsManager.Tools["VerifyMachineComponent"], null ), tag );
				return;
			}
			Document.VerificationState = VerificationState.Unknown;
			VerifyMachine();
		}

		#endregion

		#region Tree Menu

		public void CMD_Invoke_Edit_Paste( ToolClickEventArgs e, string tag ) {
			TreeViewAdv tree = OverviewPanel.Tree;
			// The paste target follows the same rule as the update handler: the single selected
			// node, otherwise the tree root.
			TN selTarget = tree.Root.Tag as TN;
			if ( tree.SelectedNodes.Count == 1 ) {
				selTarget = tree.SelectedNode.Tag as TN;
			}

			IDataObject iData = Clipboard.GetDataObject();
			if ( iData == null ) return;
			// Only clipboard content in the __Node[] format is pasted; anything else is ignored.
			if ( !iData.GetDataPresent( typeof( __Node[] ) ) ) return;

			try {
				// All insertions and replacements form one undo group. Early returns inside the
				// try still reach the finally, so nodes already pasted before a cancel stay
				// grouped.
				this.Document.UndoStack.BeginGroup();
				__Node[] clipData = iData.GetData( typeof( __Node[] ) ) as __Node[];
				if ( clipData == null ) return;
				foreach ( __Node node in clipData ) {
					// The clipboard node is cloned again, so the same clipboard content can be
					// pasted several times without sharing instances.
					__Node nn = node.Clone() as __Node;
					if ( nn == null ) continue;
					Type nt = nn.GetType();
					int count;
					bool replace;
					// IsInsertable reports how many nodes of this type the target accepts (count)
					// and whether it replaces existing children. Node types the target does not
					// accept are skipped without a message.
					if ( ( selTarget != null ) && selTarget.IsInsertable( nt, out count, out replace ) ) {
						// The clipboard size is checked against count. For example, with count 1
						// and two nodes on the clipboard, an error is shown and pasting stops;
						// nodes added earlier in the loop remain.
						if ( clipData.Length > count ) {
							MessageBox.Show( this.ParentForm, Properties.Resources.MSG_TooManyNodes, Properties.Resources.EN_MessageType_Error, MessageBoxButtons.OK, MessageBoxIcon.Error );
							return;
						}
						if ( replace ) {
							if ( selTarget.Children.Count > 0 ) {
								// The warning names the target type and the type of its first
								// child; choosing Cancel aborts the rest of the paste.
								if ( MessageBox.Show( this.ParentForm, string.Format( Properties.Resources.MSG_ReplaceNode, __Node.GetFriendlyNodeName( selTarget.GdmlNode.GetType() ), __Node.GetFriendlyNodeName( selTarget.Children[0].GdmlNode.GetType() ) ), Properties.Resources.EN_MessageType_Warning, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning ) != DialogResult.OK ) {
									return;
								}
							}
							selTarget.RemoveAllChildren();
						}

						// The first finder collects every IUniqueId inside the pasted subtree. For
						// each one, the second finder searches the whole document for the same Id.
						// A match, such as pasting a copy back into its own document, makes that
						// id unique before insertion.
						Find<IUniqueId> finder = new Find<IUniqueId>();
						Find<IUniqueId> finder2 = new Find<IUniqueId>();
						if ( finder.Apply( nn, true ) ) {
							foreach ( IUniqueId id in finder.FoundNodes ) {
								if ( finder2.Apply( Document.RootNode, "Id", id.Id, false ) ) {
									id.MakeIDUnique();
								}
							}
						}

						// The node is added to the document through the target TN.
						TN np = selTarget.AddChild( nn );
					}
				}
			} finally {
				Document.UndoStack.EndGroup();
			}

			Program.AddUpdateActions( UpdateActions.ConfigurationPanel );
			Program.AddUpdateActions( UpdateActions.AxisListPanel );
			Program.AddUpdateActions( UpdateActions.UpdateTree );

			// Focus returns to the tree so keyboard shortcuts act on it after pasting.
			tree.Focus();
		}

		public void CMD_Update_Edit_Delete( ToolClickEventArgs e, string tag ) {
			// Delete needs a non-empty selection in which every tagged node may be deleted;
			// untagged nodes are ignored.
			bool deleteOkay = OverviewPanel.Tree.SelectedNodes.Count > 0;
			foreach ( TreeNodeAdv nod in OverviewPanel.Tree.SelectedNodes ) {
				TN tnod = nod.Tag as TN;
				if ( tnod != null ) {
					deleteOkay &= tnod.MayDelete;
				}
			}
			e.Tool.SharedProps.Enabled = ( deleteOkay && !IsInMode );
		}

		public void CMD_Invoke_Edit_Delete( ToolClickEventArgs e, string tag ) {
			// The selection is copied to a list first, because removing nodes changes
			// SelectedNodes while the loop runs.
			List<TreeNodeAdv> nodes = OverviewPanel.Tree.SelectedNodes.ToList();
			try {
				// SelectionChanged is unhooked so that removing nodes does not fire it each time.
				// The finally block rehooks it and calls it once by hand with the final selection.
				OverviewPanel.Tree.SelectionChanged -= this.Tree_SelectionChanged;
				this.Document.UndoStack.BeginGroup();

				TreeNodeAdv nodeSelect = null;
				foreach ( TreeNodeAdv nod in nodes ) {
					TN tnod = nod.Tag as TN;
					if ( tnod == null ) continue;

					// The node to select afterwards is the previous sibling, else the next
					// sibling, else the parent. It is recomputed for each node, so the last node
					// processed decides.
					nodeSelect = nod.PreviousNode;
					if ( nodeSelect == null ) nodeSelect = nod.NextNode;
					if ( nodeSelect == null ) nodeSelect = nod.Parent;

					TN dnod = tnod.ParentTreeNode.RemoveChild( tnod.GdmlNode );
				}

				OverviewPanel.Tree.SelectedNode = nodeSelect;
			} finally {
				this.Document.UndoStack.EndGroup();
				OverviewPanel.Tree.SelectionChanged += this.Tree_SelectionChanged;
				OverviewPanel.Tree.Focus();
				this.Tree_SelectionChanged( OverviewPanel.Tree, EventArgs.Empty );
			}

			// Render properties are refreshed too, along with the panels that edits and pastes
			// refresh.
			Program.AddUpdateActions( UpdateActions.RenderProperties );
			Program.AddUpdateActions( UpdateActions.ConfigurationPanel );
			Program.AddUpdateActions( UpdateActions.AxisListPanel );
			Program.AddUpdateActions( UpdateActions.UpdateTree );
		}
		#endregion

		#region Menu View
		public void CMD_Update_Camera( ToolClickEventArgs e, string tag ) {
			// Camera and custom-view commands are disabled while the selected configuration is
			// Configuration.Empty.
			e.Tool.SharedProps.Enabled = !( Document.SelectedConfiguration == Configuration.Empty );
		}

		public void CMD_Update_CustomViews( ToolClickEventArgs e, string tag ) {
			e.Tool.SharedProps.Enabled = !( Document.SelectedConfiguration == Configuration.Empty );
		}

		#region Custom Views
		public void CMD_Invoke_CustomViews( ToolClickEventArgs e, string tag ) {
			this.customViewsPopup.Show();
		}

		public void CMD_Invoke_StandardViews( ToolClickEventArgs e, string tag ) {
			this.standardViewsPopup.Show();
		}

		public void CMD_Invoke_Camera_Add( ToolClickEventArgs e, string tag ) {
			NewCameraDialog ncd = new NewCameraDialog();
			ncd.SetViewList( Document.SelectedConfiguration.ViewList.Views );
			if ( ncd.ShowDialog( this.ParentForm ) == DialogResult.OK ) {
				gdml.Nodes.V01_00.View pos = null;
				// Captures the current camera as a view node of the document's version. For any
				// other version, pos stays null and nothing is added.
				switch ( this.Document.GdmlVersion ) {
				case GdmlVersion.V01_00:
					pos = CurrentViewPosition_V01_00;
					break;
				case GdmlVersion.V02_00:
					pos = CurrentViewPosition_V02_00;
					break;
				}
				if ( pos == null ) return;

				// The new view takes the name from the dialog and is appended to the selected
				// configuration's view list, and then all views are refreshed.
				pos.ViewName = ncd.NewName;
				Document.SelectedConfiguration.ViewList.Views.Add( pos );
				Program.AddUpdateActions( UpdateActions.DocumentModified );
				Document.UpdateAllViews( 0 );
			}
		}

		public void CMD_Invoke_Camera_Set( ToolClickEventArgs e, string tag ) {
			// The index of the target view is stored in the Tag of the popup menu that owns the
			// clicked tool; set, delete and refresh all read it this way.
			PopupMenuTool inc = e.Tool.ParentCollection.Owner as PopupMenuTool;
			if ( inc == null ) return;
			if ( this.Document.GdmlVersion == GdmlVersion.V01_00 ) {
				CurrentViewPosition_V01_00 = (gdml.Nodes.V01_00.View) Document.SelectedConfiguration.ViewList.Views[(int) inc.Tag];
			} else if ( (int) this.Document.GdmlVersion == (int) GdmlVersion.V02_00 ) {
				// For V02_00, the as-cast yields null if the stored entry is not a V02_00 View.
				CurrentViewPosition_V02_00 = Document.SelectedConfiguration.ViewList.Views[(int) inc.Tag] as gdml.Nodes.V02_00.View;
			}
		}
		
		public void CMD_Invoke_Camera_Del( ToolClickEventArgs e, string tag ) {
			PopupMenuTool inc = e.Tool.ParentCollection.Owner as PopupMenuTool;
			if ( inc == null ) return;
			Document.SelectedConfiguration.ViewList.Views.RemoveAt( (int) inc.Tag );
			Document.UpdateAllViews( 0 );
		}
		
		public void CMD_Invoke_Camera_Refresh( ToolClickEventArgs e, string tag ) {
			PopupMenuTool inc = e.Tool.ParentCollection.Owner as PopupMenuTool;
			if ( inc == null ) return;
			gdml.Nodes.V01_00.ViewList vl = Document.SelectedConfiguration.ViewList;
			// Replaces the stored view at idx with the current camera position but keeps the old
			// name. For example, a view named "Detail" at index 2 becomes a new node for the
			// current camera, still named "Detail".
			int idx = (int)inc.Tag;
			if ( this.Document.GdmlVersion == GdmlVersion.V01_00 ) {
				gdml.Nodes.V01_00.View nv = CurrentViewPosition_V01_00;
				nv.ViewName = vl.Views[idx].ViewName;
				vl.Views[idx] = nv;
			} else if ( (int) this.Document.GdmlVersion == (int) GdmlVersion.V02_00 ) {
				gdml.Nodes.V02_00.View nv = CurrentViewPosition_V02_00;
				(nv as gdml.Nodes.V01_00.View).ViewName = vl.Views[idx].ViewName;
				vl.Views[idx] = nv;
			}
			Program.AddUpdateActions( UpdateActions.DocumentModified );
		}
		#endregion

		#endregion


	}
}
