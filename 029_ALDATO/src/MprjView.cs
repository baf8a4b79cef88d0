/*
 * Shows a project document as an MDI child with a menu and toolbar, an overview panel holding an
 * explorer bar, and a fill area that hosts one editing panel at a time, bound to an XML element of
 * the document. Toolbar commands and explorer bar selections are dispatched by reflection. A tool
 * key K calls CMD_Invoke_K on click and CMD_Update_K on idle. A selected explorer item calls a
 * method named from its group and item keys, with numeric suffixes replaced by "n". Handlers find
 * the XML element, create a panel, wire its delete callback and call ShowPanel. Edits and
 * deletions flag the document as modified through Program update actions and call
 * UpdateAllViews(0); OnUpdate with code 0 rebuilds the explorer bar.
 */
using Infragistics.Win;
using Infragistics.Win.UltraWinExplorerBar;
using Infragistics.Win.UltraWinToolbars;
using Microsoft.WindowsAPICodePack.Dialogs;
using ALDATO.Document_Panels;
using ALDATO.Dialogs;
using ALDATO.MDI;
using ALDATO.PluginDefs;
using ALDATO.ProjectPanels;
using ALDATO.ProjectPanels.Helpers;
using ALDATO.Properties;
using Resources = ALDATO.Properties.Resources;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;

namespace ALDATO
{
	public class MprjView : MDIView, IVirtualALDATOView, ISelectItem
	{
		/// <summary>
		/// Counter shared by all instances. It is pre-incremented for each new view, so the first
		/// view gets ID 1.
		/// </summary>
		private static int next_viewID;

		private System.ComponentModel.IContainer components;
		private UltraToolbarsManager mprjViewToolbarsManager;
		private UltraToolbarsDockArea _MPRJView_Toolbars_Dock_Area_Left;
		private UltraToolbarsDockArea _MPRJView_Toolbars_Dock_Area_Right;
		private UltraToolbarsDockArea _MPRJView_Toolbars_Dock_Area_Bottom;
		private UltraToolbarsDockArea _MPRJView_Toolbars_Dock_Area_Top;
		private Infragistics.Win.Misc.UltraPanel fillPanel;

		private readonly int viewID = ++MprjView.next_viewID;
		/// <summary>
		/// Caches reflection lookups by method name for both InvokeMethod overloads. A lookup that
		/// finds nothing stores null, so a missing handler is searched for only once and is then
		/// skipped silently.
		/// </summary>
		private readonly Dictionary<string, MethodInfo> methodMap = new Dictionary<string, System.Reflection.MethodInfo>();

		public MprjView( )
		{
			this.InitializeComponent( );
			// The overview panel gets a back reference to this view so that explorer bar events
			// can reach ActiveItemChanging and ActiveItemChanged.
			this.overviewPanel = new ALDATO.Document_Panels.MPRJOverviewPanel{ View = this };
		}

		public int ViewID { get { return this.viewID; } }
		public MPRJOverviewPanel OverviewPanel { get { return this.overviewPanel; } set { this.overviewPanel = value; } }
		private MPRJOverviewPanel overviewPanel;
		/// <summary>
		/// Is null when the attached MDI document is not an MprjDocument.
		/// </summary>
		public MprjDocument Document { get { return this.MDIDocument as MprjDocument; } }
		public bool IsInUpdate { get { return this.isInUpdate; } }
		private bool isInUpdate;
		/// <summary>
		/// The last panel that ShowPanel initialized successfully. It is not cleared when a later
		/// panel fails Init.
		/// </summary>
		private ALDATO.PluginDefs.ProjectPanelBase _currentPanel;

		/// <summary>
		/// Looks up a public instance method taking exactly one ToolClickEventArgs and invokes it.
		/// If no such method exists for the name, the call does nothing.
		/// </summary>
		private void InvokeMethod( String methodName, ToolClickEventArgs e )
		{
			MethodInfo mi;
			if ( !this.methodMap.TryGetValue( methodName, out mi ) )
			{
				mi = this.GetType( ).GetMethod( methodName, new Type[] { typeof( ToolClickEventArgs ) } );
				this.methodMap[ methodName ] = mi;
			}
			if ( mi != null )
				mi.Invoke( this, new object[ ] { e } );
		}

		/// <summary>
		/// Same lookup as the toolbar overload, but with the five-parameter explorer bar handler
		/// signature used by the PG_ methods.
		/// </summary>
		private void InvokeMethod( String methodName, UltraExplorerBar bar, UltraExplorerBarGroup group, UltraExplorerBarItem item, int idxGroup, int idxItem )
		{
			MethodInfo mi;
			if ( !this.methodMap.TryGetValue( methodName, out mi ) )
			{
				mi = this.GetType( ).GetMethod( methodName, new Type[] { typeof( UltraExplorerBar ), typeof( UltraExplorerBarGroup ), typeof( UltraExplorerBarItem ), typeof( int ), typeof( int ) } );
				this.methodMap[ methodName ] = mi;
			}
			if ( mi != null )
				mi.Invoke( this, new object[ ] { bar, group, item, idxGroup, idxItem } );
		}

		public override void OnIdle( )
		{
			 base.OnIdle();
			//Check if any toolbar command is disabled.
			foreach ( var toolBase in this.mprjViewToolbarsManager.Tools )
			{
				// Every tool key is tried. For example, "Edit_Undo" calls CMD_Update_Edit_Undo,
				// while a key with no update method, such as "File_Save", keeps its current
				// enabled state.
				this.InvokeMethod( "CMD_Update_" + toolBase.Key, new ToolClickEventArgs( toolBase, null ) );
			}

			//Check if any part of the explorer bar is disabled 
			this.overviewPanel.OnIdle( );

			//Disable or enable objects in data item

			if ( this.fillPanel.ClientArea.Controls.Count > 0 )
			{
				ProjectPanelBase pp = this.fillPanel.ClientArea.Controls[ 0 ] as ProjectPanelBase;
				if ( pp != null )
					pp.OnIdle( );
			}
			// Panels and delete handlers only call Program.AddUpdateActions(DocumentModified). The
			// next idle pass turns that request into IsModified on the document.
			if( Program.UpdateNeeded( UpdateActions.DocumentModified ) )
				this.Document.IsModified = true;
		}

		/// <summary>
		/// Fires CMD_Invoke_&lt;key&gt; for the clicked tool.
		/// </summary>
		private void viewToolbarsManager_ToolClick( object sender, ToolClickEventArgs e )
		{
			try
			{
				this.InvokeMethod( "CMD_Invoke_" + e.Tool.Key, e );
			}
			catch ( TargetInvocationException ex )
			{
				// Reflection wraps handler exceptions in TargetInvocationException, so the inner
				// exception is rethrown to surface the handler's own error type.
				throw ex.InnerException;
			}
		}

		/// <summary>
		/// The explorer bar must be built before the base initial update runs and before the
		/// machine element can be selected in it.
		/// </summary>
		public override void OnInitialUpdate( )
		{
			this.overviewPanel.InitializeExplorerBar( this.Document );
			base.OnInitialUpdate( );
			this.overviewPanel.SelectItem( this.Document.EltMachine );
		}

		/// <summary>
		/// isInUpdate is true for the whole call and is reset in finally, even on early return or
		/// exception. Any code other than those tested below does nothing.
		/// </summary>
		public override void OnUpdate( int code = 0, params object[] data )
		{
			this.isInUpdate = true;
			try
			{
				if ( code == 0 )
				{
					this.overviewPanel.UpdateExplorerBar( this.Document );
					return;
				}

				if ( code == 42 ) //ECC update
				{
					// With code 42, data must hold at least one element. A payload that is not an
					// ECCUpdate falls through and, since the code is not 40, nothing happens.
					if ( data[ 0 ] is ECCUpdate )
					{
						this.overviewPanel.UpdateCustomData( this.Document, data[ 0 ] as ECCUpdate );
						return;
					}
				}

				//Update machine script which is parameter dependent
				if ( code == 40 )
					if ( this._currentPanel is PP_FileReferenceMachine )
						( this._currentPanel as PP_FileReferenceMachine ).UpdateData( );
			}
			finally
			{
				this.isInUpdate = false;
			}

		}
		#region Command handlers

		public void CMD_Invoke_File_Close( ToolClickEventArgs e )
		{
			this.Close( );
		}

		public void CMD_Invoke_File_Save( ToolClickEventArgs e )
		{
			// Validation runs first, and a failed validation skips the save entirely.
			if ( this.Document.Validate( true ) )
				this.Document.Save( );
		}

		public void CMD_Invoke_File_SaveAs( ToolClickEventArgs e )
		{
			if ( this.Document.Validate( true ) )
				this.Document.SaveAs( this.Document.Filename, true, false );
		}

		public void CMD_Update_File_SaveCopyAs( ToolClickEventArgs e )
		{
			// The copy can only be saved once the document has a file name.
			e.Tool.SharedProps.Enabled = !String.IsNullOrEmpty( this.Document.Filename );
		}

		public void CMD_Invoke_File_SaveCopyAs( ToolClickEventArgs e )
		{
			this.Document.SaveAs( this.Document.Filename, true, true );
		}

		public void CMD_Invoke_File_Export( ToolClickEventArgs e )
		{
			// Export needs a saved project. The user can cancel at the prompt, and failed
			// validation also aborts before anything is written.
			if ( String.IsNullOrEmpty( this.Document.Filename ) )
			{
				if ( System.Windows.Forms.MessageBox.Show( Program.mainForm, Resources.PROMPT_SaveProject, "", System.Windows.Forms.MessageBoxButtons.OKCancel, System.Windows.Forms.MessageBoxIcon.Warning ) != System.Windows.Forms.DialogResult.OK || !this.Document.Validate( true ) )
					return;
				this.Document.Save( );
			}

			CommonOpenFileDialog folderBrowserDialog = new CommonOpenFileDialog( ) { IsFolderPicker = true };
			folderBrowserDialog.AddPlace( Program.UserDataPath, Microsoft.WindowsAPICodePack.Shell.FileDialogAddPlaceLocation.Top, "User project data" );
			folderBrowserDialog.AddPlace( Program.SystemDataPath, Microsoft.WindowsAPICodePack.Shell.FileDialogAddPlaceLocation.Bottom, "System project data" );
			while ( true )
			{
				if ( folderBrowserDialog.ShowDialog( Program.mainForm.Handle ) == CommonFileDialogResult.Ok )
				{
					// A non-empty target folder asks the user: Yes exports into it anyway, No
					// reopens the picker starting at that folder, and Cancel leaves without
					// exporting.
					if ( Directory.GetFileSystemEntries( folderBrowserDialog.FileName ).Length > 0 )
					{
						DialogResult result = System.Windows.Forms.MessageBox.Show( this, Resources.MSG_DirNotEmpty, Resources.EN_MessageType_Warning, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning );
						if ( result == System.Windows.Forms.DialogResult.Cancel )
							break;
						else if ( result == System.Windows.Forms.DialogResult.No )
						{
							folderBrowserDialog.InitialDirectory = folderBrowserDialog.FileName;
							continue;
						}
					}

					this.Document.ExportProject( folderBrowserDialog.FileName );
				}
				// Reached after an export or when the picker is cancelled, so the loop repeats
				// only through the No branch.
				break;
			}
		}

		public void CMD_Update_Edit_Cut( ToolClickEventArgs e )
		{
			// Cut, copy, paste and delete are always disabled in this view.
			e.Tool.SharedProps.Enabled = false;
		}

		public void CMD_Update_Edit_Copy( ToolClickEventArgs e )
		{
			e.Tool.SharedProps.Enabled = false;
		}

		public void CMD_Update_Edit_Paste( ToolClickEventArgs e )
		{
			e.Tool.SharedProps.Enabled = false;
		}

		public void CMD_Update_Edit_Delete( ToolClickEventArgs e )
		{
			e.Tool.SharedProps.Enabled = false;
		}

		public void CMD_Update_Edit_Undo( ToolClickEventArgs e )
		{
			// Undo and redo follow the document's undo stack.
			e.Tool.SharedProps.Enabled = this.Document.UndoStack.CanUndo;
		}

		public void CMD_Update_Edit_Redo( ToolClickEventArgs e )
		{
			e.Tool.SharedProps.Enabled = this.Document.UndoStack.CanRedo;
		}
		/// <summary>
		/// Resolves the group's full render appearance, drops its image, and applies the result to
		/// the panel's header and title. This makes the panel match the explorer bar group that
		/// opened it.
		/// </summary>
		static void SetPanelAppearance( UltraExplorerBarGroup group, ProjectPanelBase pp )
		{
			Infragistics.Win.AppearanceData a = new AppearanceData( );
			AppearancePropFlags rf = AppearancePropFlags.AllRender;

			group.ResolveHeaderAppearance( ref a, ref rf );

			a.Image = null;

			pp.HeaderPanel.BorderStyle = group.ExplorerBar.GroupSettings.BorderStyleItemArea;
			pp.HeaderPanel.Appearance = new Infragistics.Win.Appearance( ref a );
			pp.TitlePanel.Appearance = new Infragistics.Win.Appearance( ref a );
		}
		#endregion //Command handlers

		#region Explorerbar handlers

		/// <summary>
		/// Reached for group key "PG_BaseData" with item key "PI_Machine". The machine panel has no
		/// delete callback.
		/// </summary>
		public void PG_BaseData_PI_Machine( UltraExplorerBar bar, UltraExplorerBarGroup group, UltraExplorerBarItem item, int idxGroup, int idxItem )
		{
			PP_FileReferenceMachine pp = new PP_FileReferenceMachine( );
			SetPanelAppearance( group, pp );
			this.ShowPanel( pp, this.Document.EltMachine, this.Document.Nsmgr );
		}

		public void PG_BaseData_PI_Controller( UltraExplorerBar bar, UltraExplorerBarGroup group, UltraExplorerBarItem item, int idxGroup, int idxItem )
		{
			// The controller element is created on demand so the panel always has an element to
			// bind to. Deleting it removes the whole element and rebuilds the views.
			if( this.Document.EltController == null )
				this.Document.CreateControllerElement( );

			PP_FileReferenceController pp = new PP_FileReferenceController( );
			pp.DeleteMe += ( sender, ev ) =>
			{
				if ( this.PromptForDelete( pp ) )
				{
					this.Document.DeleteControllerElement( );
					Program.AddUpdateActions( UpdateActions.DocumentModified );
					this.Document.UpdateAllViews( 0 );
				}
			};
			SetPanelAppearance( group, pp );
			this.ShowPanel( pp, this.Document.EltController, this.Document.Nsmgr );
		}

		public void PG_BaseData_PI_ExternalComponent_n( UltraExplorerBar bar, UltraExplorerBarGroup group, UltraExplorerBarItem item, int idxGroup, int idxItem )
		{
			// XPath positions start at 1, so idxItem is used as a 1-based position. An index of
			// -1, or one past the last element, matches nothing and the method returns.
			XmlElement eltExternalComponent = this.Document.EltBaseData.SelectSingleNode( "ActionNsPrefix:ExternalComponent[" + idxItem + "]", this.Document.Nsmgr ) as XmlElement;
			if ( eltExternalComponent == null )
				return;

			PP_ExternalComponentType_gdml pp = new PP_ExternalComponentType_gdml( );
			pp.DeleteMe += ( sender, ev ) =>
			{
				if ( this.PromptForDelete( pp ) )
				{
					// A null parent means the element was already detached, so nothing is removed
					// and the views are not refreshed again.
					if ( eltExternalComponent.ParentNode != null )
					{
						XmlNode c = eltExternalComponent.ParentNode.RemoveChild( eltExternalComponent );
						Program.AddUpdateActions( UpdateActions.DocumentModified );
						this.Document.UpdateAllViews( 0 );
					}
				}
			};
			SetPanelAppearance( group, pp );
			this.ShowPanel( pp, eltExternalComponent, this.Document.Nsmgr );
		}

		public void PG_BaseData_CMD_AddExtComp( UltraExplorerBar bar, UltraExplorerBarGroup group, UltraExplorerBarItem item, int idxGroup, int idxItem )
		{
			// The new component is appended and the views are refreshed before its panel is shown.
			// The explorer bar therefore already lists it when the panel opens.
			XmlElement eltExternalComponent = this.Document.CreateXmlElement( "ExternalComponent" );
			eltExternalComponent.SetAttribute( "type_id", "gdml" );
			XmlNode x = this.Document.EltBaseData.AppendChild( eltExternalComponent );
			Program.AddUpdateActions( UpdateActions.DocumentModified );
			this.Document.UpdateAllViews( 0 );

			PP_ExternalComponentType_gdml pp = new PP_ExternalComponentType_gdml( );
			pp.DeleteMe += ( sender, ev ) =>
			{
				if ( this.PromptForDelete( pp ) )
				{
					if ( eltExternalComponent.ParentNode != null )
					{
						eltExternalComponent.ParentNode.RemoveChild( eltExternalComponent );
						Program.AddUpdateActions( UpdateActions.DocumentModified );
						this.Document.UpdateAllViews( 0 );
					}
				}
			};
			SetPanelAppearance( group, pp );
			this.ShowPanel( pp, eltExternalComponent, this.Document.Nsmgr );
			// Clearing the active group and item leaves no explorer entry selected after the
			// command runs.
			bar.ActiveGroup = null;
			bar.ActiveItem = null;
		}

		public void PG_SetupData_CMD_AddSetupData( UltraExplorerBar bar, UltraExplorerBarGroup group, UltraExplorerBarItem item, int idxGroup, int idxItem )
		{
			// The entered name is stored as typed. The bar's selection is cleared whether the
			// dialog is confirmed or cancelled.
			NewNamedObjectDialog d = new NewNamedObjectDialog( ) { Text = Resources.MSG_NewSetupData, Description = Resources.MSG_NameForNewSetupData };
			if ( d.ShowDialog( this ) == System.Windows.Forms.DialogResult.OK )
			{
				XmlElement eltSetupData = this.Document.CreateXmlElement( "SetupData" );
				eltSetupData.SetAttribute( "name", d.tbNewName.Text );
				this.Document.EltProjectData.AppendChild( eltSetupData );
				Program.AddUpdateActions( UpdateActions.DocumentModified );
				this.Document.UpdateAllViews( 0 );
			}
			bar.ActiveGroup = null;
			bar.ActiveItem = null;
		}

		public void PG_SetupData_n_PI_MachineSetup_n( UltraExplorerBar bar, UltraExplorerBarGroup group, UltraExplorerBarItem item, int idxGroup, int idxItem )
		{
			// Both indices come from the numeric suffixes of the group and item keys. For example,
			// group "PG_SetupData_2" and item "PI_MachineSetup_1" select the first MachineSetup of
			// the second SetupData.
			String xpath = String.Format( "ActionNsPrefix:SetupData[{0}]/ActionNsPrefix:MachineSetup[{1}]", idxGroup, idxItem );
			XmlElement eltMachineSetup = this.Document.EltProjectData.SelectSingleNode( xpath, this.Document.Nsmgr ) as XmlElement;
			if ( eltMachineSetup == null )
				return;

			PP_FileReferenceMachineSetup pp = new PP_FileReferenceMachineSetup( );
			pp.DeleteMe += ( sender, ev ) =>
			{
				if ( this.PromptForDelete( pp ) )
				{
					if ( eltMachineSetup.ParentNode != null )
					{
						XmlNode c = eltMachineSetup.ParentNode.RemoveChild( eltMachineSetup );
						Program.AddUpdateActions( UpdateActions.DocumentModified );
						this.Document.UpdateAllViews( 0 );
					}
				}
			};
			SetPanelAppearance( group, pp );
			this.ShowPanel( pp, eltMachineSetup, this.Document.Nsmgr );
		}

		public void PG_SetupData_n_PI_ControllerSetup_n( UltraExplorerBar bar, UltraExplorerBarGroup group, UltraExplorerBarItem item, int idxGroup, int idxItem )
		{
			String xpath = String.Format( "ActionNsPrefix:SetupData[{0}]/ActionNsPrefix:ControllerSetup[{1}]", idxGroup, idxItem );
			XmlElement eltControllerSetup = this.Document.EltProjectData.SelectSingleNode( xpath, this.Document.Nsmgr ) as XmlElement;
			if ( eltControllerSetup == null )
				return;

			PP_FileReferenceControllerSetup pp = new PP_FileReferenceControllerSetup( );
			pp.DeleteMe += ( sender, ev ) =>
			{
				if ( this.PromptForDelete( pp ) )
				{
					if ( eltControllerSetup.ParentNode != null )
					{
						XmlNode c = eltControllerSetup.ParentNode.RemoveChild( eltControllerSetup );
						Program.AddUpdateActions( UpdateActions.DocumentModified );
						this.Document.UpdateAllViews( 0 );
					}
				}
			};
			SetPanelAppearance( group, pp );
			this.ShowPanel( pp, eltControllerSetup, this.Document.Nsmgr );
		}

		public void PG_SetupData_n_PI_ExternalComponent_n( UltraExplorerBar bar, UltraExplorerBarGroup group, UltraExplorerBarItem item, int idxGroup, int idxItem )
		{
			String xpath = String.Format( "ActionNsPrefix:SetupData[{0}]/ActionNsPrefix:ExternalComponent[{1}]", idxGroup, idxItem );
			XmlElement eltExternalComponent = this.Document.EltProjectData.SelectSingleNode( xpath, this.Document.Nsmgr ) as XmlElement;
			if ( eltExternalComponent == null )
				return;

			PP_ExternalComponentType_gdml pp = new PP_ExternalComponentType_gdml( );
			pp.DeleteMe += ( sender, ev ) =>
			{
				if ( this.PromptForDelete( pp ) )
				{
					if ( eltExternalComponent.ParentNode != null )
					{
						XmlNode d = eltExternalComponent.ParentNode.RemoveChild( eltExternalComponent );
						Program.AddUpdateActions( UpdateActions.DocumentModified );
						this.Document.UpdateAllViews( 0 );
					}
				}
			};
			SetPanelAppearance( group, pp );
			this.ShowPanel( pp, eltExternalComponent, this.Document.Nsmgr );
		}

		public void PG_CustomData_n_CMD_EditCustomData( UltraExplorerBar bar, UltraExplorerBarGroup group, UltraExplorerBarItem item, int idxGroup, int idxItem )
		{
			// The group's Tag must carry the custom data record with a plugin and an element;
			// otherwise the selection is ignored.
			var cd = group.Tag as MprjCustomData;
			if ( cd == null )
				return;

			var plugin = cd.Plugin;
			if ( plugin == null )
				return;

			var eltCustomData = cd.EltCustomData;
			if ( eltCustomData == null )
				return;

			cd.ExternalComponentCollection.ExplorerBarGroup = group;
			// The plugin builds the panel and receives this view's ID, the output panel and the
			// document.
			ALDATO.PluginDefs.ProjectPanelBase pp = plugin.CreatePanel( this.viewID, cd.Data, cd.ExternalComponentCollection, this.Document.OutputPanel, this.Document );

			if ( pp == null )
			{
				// When the plugin returns no panel, the previous explorer bar item is re-selected.
				this.OverviewPanel.ActivateOldItem( );
				return;
			}

			// The panel is bound to the first child of the custom data element. This is null when
			// that child is not an element.
			XmlElement data = eltCustomData.FirstChild as XmlElement;

			SetPanelAppearance( group, pp );

			this.ShowPanel( pp, data, this.Document.Nsmgr );
		}

		public void PG_CustomData_n_PI_ExternalComponent_n( UltraExplorerBar bar, UltraExplorerBarGroup group, UltraExplorerBarItem item, int idxGroup, int idxItem )
		{
			// The custom data group index selects a CustomData element under EltProject.
			String xpath = String.Format( "ActionNsPrefix:CustomData[{0}]/ActionNsPrefix:ExternalComponent[{1}]", idxGroup, idxItem );
			XmlElement eltExternalComponent = this.Document.EltProject.SelectSingleNode( xpath, this.Document.Nsmgr ) as XmlElement;
			if ( eltExternalComponent == null )
				return;

			PP_ExternalComponentType_gdml pp = new PP_ExternalComponentType_gdml( );
			pp.DeleteMe += ( sender, ev ) =>
			{
				if ( this.PromptForDelete( pp ) )
				{
					if ( eltExternalComponent.ParentNode != null )
					{
						eltExternalComponent.ParentNode.RemoveChild( eltExternalComponent );
						Program.AddUpdateActions( UpdateActions.DocumentModified );
						this.Document.UpdateAllViews( 0 );
					}
				}
			};
			SetPanelAppearance( group, pp );
			this.ShowPanel( pp, eltExternalComponent, this.Document.Nsmgr );
		}
		#endregion //Explorerbar handlers
		#region Panel control

		/// <summary>
		/// Returns true only if the user picks Yes, where No is the default button, and the panel
		/// agrees to close.
		/// </summary>
		private bool PromptForDelete( ProjectPanelBase pp )
		{
			if ( System.Windows.Forms.MessageBox.Show( this, String.Format( Properties.Resources.PROMPT_DeletePanel, pp.Title ), "", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2 )
				== System.Windows.Forms.DialogResult.Yes )
				return pp.ClosePanel( );
			return false;
		}

		public ProjectPanelBase CurrentPanel { get { return this._currentPanel; } }

		/// <summary>
		/// All hosted controls are removed first, so the fill area never holds more than one panel.
		/// ApplyChanges is wired before Init. If Init fails, the panel is disposed and
		/// _currentPanel keeps its old value.
		/// </summary>
		private void ShowPanel( ProjectPanelBase panel, XmlElement xmlElement, XmlNamespaceManager nsmgr )
		{
			while ( this.fillPanel.ClientArea.Controls.Count > 0 )
				this.fillPanel.ClientArea.Controls.RemoveAt( 0 );

			this.fillPanel.ClientArea.Controls.Add( panel );
			panel.ApplyChanges += this.panel_ApplyChanges;
			if ( !panel.Init( this.Document, xmlElement, nsmgr ) )
			{
				panel.Dispose( );
				return;
			}
			this._currentPanel = panel;
			// Property changes are only observed for panels that initialized successfully.
			panel.PropertyChanged += this.panel_PropertyChanged;
			panel.Dock = DockStyle.Fill;
			panel.Show( );
		}

		void panel_PropertyChanged( object sender, System.ComponentModel.PropertyChangedEventArgs e )
		{
			// Only the machine panel's page or plugin class settings trigger a machine reload.
			if ( this._currentPanel is PP_FileReferenceMachine )
				if ( e.PropertyName == "ConfigPageName" || e.PropertyName == "ConfigPluginClassname" )
					this.Document.LoadMachine( );
		}

		/// <summary>
		/// Views are refreshed at once, and the modified flag is applied on the next idle pass.
		/// </summary>
		private void panel_ApplyChanges( object sender, EventArgs e )
		{
			this.Document.UpdateAllViews( 0 );
			Program.AddUpdateActions( UpdateActions.DocumentModified );
		}

		/// <summary>
		/// Reads the fill area's first control directly. Unlike CurrentPanel, this reflects
		/// whatever is hosted now.
		/// </summary>
		internal ProjectPanelBase ActivePanel { get { return this.fillPanel.ClientArea.Controls.Count > 0 ? this.fillPanel.ClientArea.Controls[ 0 ] as ProjectPanelBase : null; } }

		/// <summary>
		/// Lets the active panel veto a selection change, for example when it refuses to close.
		/// </summary>
		internal void ActiveItemChanging( object sender, CancelableItemEventArgs e )
		{
			ProjectPanelBase activePanel = this.ActivePanel;
			if ( activePanel != null )
				e.Cancel = !activePanel.ClosePanel( );
		}

		public override void FullRedraw( )
		{
			ProjectPanelBase activePanel = this.ActivePanel;
			if ( activePanel != null )
				activePanel.FullRedraw( );
		}

		/// <summary>
		/// Turns the selected item into a handler name. Keys that split into exactly three parts on
		/// '_' give up their last part as an index, which is replaced by "n". For example,
		/// "PG_SetupData_2" with "PI_MachineSetup_1" calls PG_SetupData_n_PI_MachineSetup_n(…, 2,
		/// 1). "PG_BaseData" with "PI_Machine" keeps both indices at -1. A non-numeric third part
		/// makes Int32.Parse throw.
		/// </summary>
		internal void ActiveItemChanged( object sender, ItemEventArgs e )
		{
			if ( e.Item == null )
				return;

			String groupKey = e.Item.Group.Key;
			int idxGroup = -1;

			String key = e.Item.Key;
			int idxItem = -1;

			String[] groupkeys = groupKey.Split( '_' );
			if ( groupkeys.Length == 3 )
			{
				idxGroup = Int32.Parse( groupkeys[ 2 ] );
				groupkeys[ 2 ] = "n";
				groupKey = String.Join( "_", groupkeys );
			}

			String[] keys = key.Split( '_' );
			if ( keys.Length == 3 )
			{
				idxItem = Int32.Parse( keys[ 2 ] );
				keys[ 2 ] = "n";
				key = String.Join( "_", keys );
			}

			UltraExplorerBar _explorerbar = sender as UltraExplorerBar;
			this.InvokeMethod( groupKey + "_" + key, _explorerbar, e.Item.Group, e.Item, idxGroup, idxItem );
		}
		#endregion //Panel control

		#region IVirtualALDATOView

		/// <summary>
		/// Delegates to the hosted panel when it implements the interface; otherwise returns false.
		/// </summary>
		public bool IsInCompatibilityMode { get { var ap = this.ActivePanel as IVirtualALDATOView; return ap == null ? false : ap.IsInCompatibilityMode; } }

		public int ViewId { get { return this.viewID; } }

		/// <summary>
		/// Selects the first explorer item of the group that represents the item. It does nothing
		/// if there is no such group or the group is empty.
		/// </summary>
		public void SelectItem( MessageLine messageLine, object item )
		{
			UltraExplorerBarGroup group = this.OverviewPanel.FindGroup( item );
			if ( group != null )
			{
				if ( group.Items.Count > 0 )
				{
					UltraExplorerBarItem exItem = group.Items[ 0 ];
					this.OverviewPanel.SelectItem( exItem );
				}
			}
		}
		#endregion //IVirtualALDATOView

		public void OpenContextMenu( MessageLine[] messageLines, object item )
		{
			MessageLine.DefaultOpenContextMenu( messageLines, item );
		}

		/// <summary>
		/// Only XmlElement items with a non-empty explorer group are described. The icon comes from
		/// the group's first item and the name from the group's text.
		/// </summary>
		public bool GetObjectUI( MessageLine messageLine, ref object item, out System.Drawing.Image icon, out string friendlyName )
		{
			icon = null;
			friendlyName = null;

			XmlElement element = item as XmlElement;
			if ( element != null )
			{
				UltraExplorerBarGroup group = this.OverviewPanel.FindGroup( element );
				if ( group != null )
				{
					if ( group.Items.Count > 0 )
					{
						UltraExplorerBarItem exItem = group.Items[ 0 ];
						icon = exItem.Settings.AppearancesSmall.Appearance.Image as System.Drawing.Image;
						friendlyName = group.Text;
						return true;
					}
				}
			}

			return false;
		}

		/// <summary>
		/// The panel's answer to ClosePanel is ignored here, since the form has already closed.
		/// </summary>
		private void MprjView_FormClosed( object sender, FormClosedEventArgs e )
		{
			if ( this.CurrentPanel != null )
				this.CurrentPanel.ClosePanel( );
		}

		protected override void Dispose( bool disposing )
		{
			if ( disposing && ( this.components != null ) )
				this.components.Dispose( );
			base.Dispose( disposing );
		}

		/// <summary>
		/// Tool keys set here are what OnIdle and the ToolClick handler turn into method names, so
		/// renaming a key, such as "File_Save", requires renaming its CMD_Invoke_ and CMD_Update_
		/// methods too. The same key appears on several tool instances, for the menu, the standard
		/// toolbar and the manager's tool list.
		/// </summary>
		private void InitializeComponent( )
		{
			this.components = new System.ComponentModel.Container( );
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( MprjView ) );
			UltraToolbar mainMenuToolbar = new UltraToolbar( "MainMenu" );
			PopupMenuTool mainMenuFile = new PopupMenuTool( "File" );
			PopupMenuTool mainMenuEdit = new PopupMenuTool( "Edit" );
			UltraToolbar standardToolbar = new UltraToolbar( "Standard" );
			ButtonTool standardSave = new ButtonTool( "File_Save" );
			ButtonTool standardUndo = new ButtonTool( "Edit_Undo" );
			ButtonTool standardRedo = new ButtonTool( "Edit_Redo" );
			ButtonTool standardCut = new ButtonTool( "Edit_Cut" );
			ButtonTool standardCopy = new ButtonTool( "Edit_Copy" );
			ButtonTool standardPaste = new ButtonTool( "Edit_Paste" );
			ButtonTool toolSave = new ButtonTool( "File_Save" );
			Infragistics.Win.Appearance appearanceSaveLarge = new Infragistics.Win.Appearance( );
			Infragistics.Win.Appearance appearanceSaveSmall = new Infragistics.Win.Appearance( );
			ButtonTool toolSaveAs = new ButtonTool( "File_SaveAs" );
			Infragistics.Win.Appearance appearanceSaveAsLarge = new Infragistics.Win.Appearance( );
			Infragistics.Win.Appearance appearanceSaveAsSmall = new Infragistics.Win.Appearance( );
			ButtonTool toolExport = new ButtonTool( "File_Export" );
			Infragistics.Win.Appearance appearanceExportLarge = new Infragistics.Win.Appearance( );
			Infragistics.Win.Appearance appearanceExportSmall = new Infragistics.Win.Appearance( );
			ButtonTool toolUndo = new ButtonTool( "Edit_Undo" );
			Infragistics.Win.Appearance appearanceUndoLarge = new Infragistics.Win.Appearance( );
			Infragistics.Win.Appearance appearanceUndoSmall = new Infragistics.Win.Appearance( );
			ButtonTool toolRedo = new ButtonTool( "Edit_Redo" );
			Infragistics.Win.Appearance appearanceRedoLarge = new Infragistics.Win.Appearance( );
			Infragistics.Win.Appearance appearanceRedoSmall = new Infragistics.Win.Appearance( );
			ButtonTool toolCut = new ButtonTool( "Edit_Cut" );
			Infragistics.Win.Appearance appearanceCutLarge = new Infragistics.Win.Appearance( );
			Infragistics.Win.Appearance appearanceCutSmall = new Infragistics.Win.Appearance( );
			ButtonTool toolCopy = new ButtonTool( "Edit_Copy" );
			Infragistics.Win.Appearance appearanceCopyLarge = new Infragistics.Win.Appearance( );
			Infragistics.Win.Appearance appearanceCopySmall = new Infragistics.Win.Appearance( );
			ButtonTool toolPaste = new ButtonTool( "Edit_Paste" );
			Infragistics.Win.Appearance appearancePasteLarge = new Infragistics.Win.Appearance( );
			Infragistics.Win.Appearance appearancePasteSmall = new Infragistics.Win.Appearance( );
			ButtonTool toolDelete = new ButtonTool( "Edit_Delete" );
			Infragistics.Win.Appearance appearanceDeleteLarge = new Infragistics.Win.Appearance( );
			Infragistics.Win.Appearance appearanceDeleteSmall = new Infragistics.Win.Appearance( );
			PopupMenuTool toolMenuFile = new PopupMenuTool( "File" );
			ButtonTool menuFileClose = new ButtonTool( "File_Close" );
			ButtonTool menuFileSave = new ButtonTool( "File_Save" );
			ButtonTool menuFileSaveAs = new ButtonTool( "File_SaveAs" );
			ButtonTool menuFileExport = new ButtonTool( "File_Export" );
			PopupMenuTool toolMenuEdit = new PopupMenuTool( "Edit" );
			ButtonTool menuEditUndo = new ButtonTool( "Edit_Undo" );
			ButtonTool menuEditRedo = new ButtonTool( "Edit_Redo" );
			ButtonTool menuEditCut = new ButtonTool( "Edit_Cut" );
			ButtonTool menuEditCopy = new ButtonTool( "Edit_Copy" );
			ButtonTool menuEditPaste = new ButtonTool( "Edit_Paste" );
			ButtonTool menuEditDelete = new ButtonTool( "Edit_Delete" );
			ButtonTool toolClose = new ButtonTool( "File_Close" );
			Infragistics.Win.Appearance appearanceCloseLarge = new Infragistics.Win.Appearance( );
			Infragistics.Win.Appearance appearanceCloseSmall = new Infragistics.Win.Appearance( );
			this.fillPanel = new Infragistics.Win.Misc.UltraPanel( );
			this._MPRJView_Toolbars_Dock_Area_Left = new UltraToolbarsDockArea( );
			this.mprjViewToolbarsManager = new UltraToolbarsManager( this.components );
			this._MPRJView_Toolbars_Dock_Area_Right = new UltraToolbarsDockArea( );
			this._MPRJView_Toolbars_Dock_Area_Top = new UltraToolbarsDockArea( );
			this._MPRJView_Toolbars_Dock_Area_Bottom = new UltraToolbarsDockArea( );
			this.fillPanel.SuspendLayout( );
			( (System.ComponentModel.ISupportInitialize)this.mprjViewToolbarsManager ).BeginInit( );
			this.SuspendLayout( );
			// 
			// fillPanel
			// 
			resources.ApplyResources( this.fillPanel, "fillPanel" );
			resources.ApplyResources( this.fillPanel.ClientArea, "fillPanel.ClientArea" );
			this.fillPanel.Name = "fillPanel";
			// 
			// _MPRJView_Toolbars_Dock_Area_Left
			// 
			resources.ApplyResources( this._MPRJView_Toolbars_Dock_Area_Left, "_MPRJView_Toolbars_Dock_Area_Left" );
			this._MPRJView_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._MPRJView_Toolbars_Dock_Area_Left.BackColor = System.Drawing.Color.FromArgb( 223, 233, 245 );
			this._MPRJView_Toolbars_Dock_Area_Left.DockedPosition = DockedPosition.Left;
			this._MPRJView_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
			this._MPRJView_Toolbars_Dock_Area_Left.Name = "_MPRJView_Toolbars_Dock_Area_Left";
			this._MPRJView_Toolbars_Dock_Area_Left.ToolbarsManager = this.mprjViewToolbarsManager;
			// 
			// mprjViewToolbarsManager
			// 
			this.mprjViewToolbarsManager.DesignerFlags = 1;
			this.mprjViewToolbarsManager.DockWithinContainer = this;
			this.mprjViewToolbarsManager.DockWithinContainerBaseType = typeof( ALDATO.MDI.MDIView );
			this.mprjViewToolbarsManager.IsGlassSupported = false;
			this.mprjViewToolbarsManager.ShowFullMenusDelay = 500;
			this.mprjViewToolbarsManager.Style = ToolbarStyle.Office2010;
			mainMenuToolbar.DockedColumn = 0;
			mainMenuToolbar.DockedRow = 0;
			mainMenuToolbar.FloatingLocation = new System.Drawing.Point( 591, 284 );
			mainMenuToolbar.FloatingSize = new System.Drawing.Size( 211, 22 );
			mainMenuToolbar.IsMainMenuBar = true;
			resources.ApplyResources( mainMenuToolbar, "mainMenuToolbar" );
			mainMenuToolbar.NonInheritedTools.AddRange( new ToolBase[] { mainMenuFile, mainMenuEdit } );
			standardToolbar.DockedColumn = 0;
			standardToolbar.DockedRow = 1;
			resources.ApplyResources( standardToolbar, "standardToolbar" );
			standardSave.InstanceProps.IsFirstInGroup = true;
			standardUndo.InstanceProps.IsFirstInGroup = true;
			standardCut.InstanceProps.IsFirstInGroup = true;
			standardToolbar.NonInheritedTools.AddRange( new ToolBase[] { standardSave, standardUndo, standardRedo, standardCut, standardCopy, standardPaste } );
			this.mprjViewToolbarsManager.Toolbars.AddRange( new UltraToolbar[] { mainMenuToolbar, standardToolbar } );
			this.mprjViewToolbarsManager.ToolbarSettings.AllowCustomize = DefaultableBoolean.False;
			appearanceSaveLarge.Image = resources.GetObject( "appearanceSaveLarge.Image" );
			resources.ApplyResources( appearanceSaveLarge, "appearanceSaveLarge" );
			toolSave.SharedPropsInternal.AppearancesLarge.Appearance = appearanceSaveLarge;
			appearanceSaveSmall.Image = resources.GetObject( "appearanceSaveSmall.Image" );
			resources.ApplyResources( appearanceSaveSmall, "appearanceSaveSmall" );
			toolSave.SharedPropsInternal.AppearancesSmall.Appearance = appearanceSaveSmall;
			resources.ApplyResources( toolSave.SharedPropsInternal, "toolSave.SharedPropsInternal" );
			toolSave.SharedPropsInternal.MergeOrder = 20;
			toolSave.SharedPropsInternal.Shortcut = System.Windows.Forms.Shortcut.CtrlS;
			toolSave.ForceApplyResources = "";
			appearanceSaveAsLarge.Image = resources.GetObject( "appearanceSaveAsLarge.Image" );
			resources.ApplyResources( appearanceSaveAsLarge, "appearanceSaveAsLarge" );
			toolSaveAs.SharedPropsInternal.AppearancesLarge.Appearance = appearanceSaveAsLarge;
			appearanceSaveAsSmall.Image = resources.GetObject( "appearanceSaveAsSmall.Image" );
			resources.ApplyResources( appearanceSaveAsSmall, "appearanceSaveAsSmall" );
			toolSaveAs.SharedPropsInternal.AppearancesSmall.Appearance = appearanceSaveAsSmall;
			resources.ApplyResources( toolSaveAs.SharedPropsInternal, "toolSaveAs.SharedPropsInternal" );
			toolSaveAs.SharedPropsInternal.MergeOrder = 21;
			toolSaveAs.SharedPropsInternal.Shortcut = System.Windows.Forms.Shortcut.CtrlShiftS;
			toolSaveAs.ForceApplyResources = "";
			appearanceExportLarge.Image = resources.GetObject( "appearanceExportLarge.Image" );
			resources.ApplyResources( appearanceExportLarge, "appearanceExportLarge" );
			toolExport.SharedPropsInternal.AppearancesLarge.Appearance = appearanceExportLarge;
			appearanceExportSmall.Image = resources.GetObject( "appearanceExportSmall.Image" );
			resources.ApplyResources( appearanceExportSmall, "appearanceExportSmall" );
			toolExport.SharedPropsInternal.AppearancesSmall.Appearance = appearanceExportSmall;
			resources.ApplyResources( toolExport.SharedPropsInternal, "toolExport.SharedPropsInternal" );
			toolExport.SharedPropsInternal.MergeOrder = 12;
			toolExport.ForceApplyResources = "";
			appearanceUndoLarge.Image = resources.GetObject( "appearanceUndoLarge.Image" );
			resources.ApplyResources( appearanceUndoLarge, "appearanceUndoLarge" );
			toolUndo.SharedPropsInternal.AppearancesLarge.Appearance = appearanceUndoLarge;
			appearanceUndoSmall.Image = resources.GetObject( "appearanceUndoSmall.Image" );
			resources.ApplyResources( appearanceUndoSmall, "appearanceUndoSmall" );
			toolUndo.SharedPropsInternal.AppearancesSmall.Appearance = appearanceUndoSmall;
			resources.ApplyResources( toolUndo.SharedPropsInternal, "toolUndo.SharedPropsInternal" );
			toolUndo.SharedPropsInternal.MergeOrder = 30;
			toolUndo.SharedPropsInternal.Shortcut = System.Windows.Forms.Shortcut.CtrlZ;
			toolUndo.ForceApplyResources = "";
			appearanceRedoLarge.Image = resources.GetObject( "appearanceRedoLarge.Image" );
			resources.ApplyResources( appearanceRedoLarge, "appearanceRedoLarge" );
			toolRedo.SharedPropsInternal.AppearancesLarge.Appearance = appearanceRedoLarge;
			appearanceRedoSmall.Image = resources.GetObject( "appearanceRedoSmall.Image" );
			resources.ApplyResources( appearanceRedoSmall, "appearanceRedoSmall" );
			toolRedo.SharedPropsInternal.AppearancesSmall.Appearance = appearanceRedoSmall;
			resources.ApplyResources( toolRedo.SharedPropsInternal, "toolRedo.SharedPropsInternal" );
			toolRedo.SharedPropsInternal.MergeOrder = 40;
			toolRedo.SharedPropsInternal.Shortcut = System.Windows.Forms.Shortcut.CtrlY;
			toolRedo.ForceApplyResources = "";
			appearanceCutLarge.Image = resources.GetObject( "appearanceCutLarge.Image" );
			resources.ApplyResources( appearanceCutLarge, "appearanceCutLarge" );
			toolCut.SharedPropsInternal.AppearancesLarge.Appearance = appearanceCutLarge;
			appearanceCutSmall.Image = resources.GetObject( "appearanceCutSmall.Image" );
			resources.ApplyResources( appearanceCutSmall, "appearanceCutSmall" );
			toolCut.SharedPropsInternal.AppearancesSmall.Appearance = appearanceCutSmall;
			resources.ApplyResources( toolCut.SharedPropsInternal, "toolCut.SharedPropsInternal" );
			toolCut.SharedPropsInternal.MergeOrder = 50;
			toolCut.SharedPropsInternal.Shortcut = System.Windows.Forms.Shortcut.CtrlX;
			toolCut.ForceApplyResources = "";
			appearanceCopyLarge.Image = resources.GetObject( "appearanceCopyLarge.Image" );
			resources.ApplyResources( appearanceCopyLarge, "appearanceCopyLarge" );
			toolCopy.SharedPropsInternal.AppearancesLarge.Appearance = appearanceCopyLarge;
			appearanceCopySmall.Image = resources.GetObject( "appearanceCopySmall.Image" );
			resources.ApplyResources( appearanceCopySmall, "appearanceCopySmall" );
			toolCopy.SharedPropsInternal.AppearancesSmall.Appearance = appearanceCopySmall;
			resources.ApplyResources( toolCopy.SharedPropsInternal, "toolCopy.SharedPropsInternal" );
			toolCopy.SharedPropsInternal.MergeOrder = 60;
			toolCopy.SharedPropsInternal.Shortcut = System.Windows.Forms.Shortcut.CtrlC;
			toolCopy.ForceApplyResources = "";
			appearancePasteLarge.Image = resources.GetObject( "appearancePasteLarge.Image" );
			resources.ApplyResources( appearancePasteLarge, "appearancePasteLarge" );
			toolPaste.SharedPropsInternal.AppearancesLarge.Appearance = appearancePasteLarge;
			appearancePasteSmall.Image = resources.GetObject( "appearancePasteSmall.Image" );
			resources.ApplyResources( appearancePasteSmall, "appearancePasteSmall" );
			toolPaste.SharedPropsInternal.AppearancesSmall.Appearance = appearancePasteSmall;
			resources.ApplyResources( toolPaste.SharedPropsInternal, "toolPaste.SharedPropsInternal" );
			toolPaste.SharedPropsInternal.MergeOrder = 70;
			toolPaste.SharedPropsInternal.Shortcut = System.Windows.Forms.Shortcut.CtrlV;
			toolPaste.ForceApplyResources = "";
			appearanceDeleteLarge.Image = resources.GetObject( "appearanceDeleteLarge.Image" );
			resources.ApplyResources( appearanceDeleteLarge, "appearanceDeleteLarge" );
			toolDelete.SharedPropsInternal.AppearancesLarge.Appearance = appearanceDeleteLarge;
			appearanceDeleteSmall.Image = resources.GetObject( "appearanceDeleteSmall.Image" );
			resources.ApplyResources( appearanceDeleteSmall, "appearanceDeleteSmall" );
			toolDelete.SharedPropsInternal.AppearancesSmall.Appearance = appearanceDeleteSmall;
			resources.ApplyResources( toolDelete.SharedPropsInternal, "toolDelete.SharedPropsInternal" );
			toolDelete.SharedPropsInternal.MergeOrder = 80;
			toolDelete.SharedPropsInternal.Shortcut = System.Windows.Forms.Shortcut.Del;
			toolDelete.ForceApplyResources = "";
			resources.ApplyResources( toolMenuFile.SharedPropsInternal, "toolMenuFile.SharedPropsInternal" );
			menuFileSave.InstanceProps.IsFirstInGroup = true;
			toolMenuFile.Tools.AddRange( new ToolBase[] { menuFileClose, menuFileSave, menuFileSaveAs, menuFileExport } );
			toolMenuFile.ForceApplyResources = "";
			resources.ApplyResources( toolMenuEdit.SharedPropsInternal, "toolMenuEdit.SharedPropsInternal" );
			toolMenuEdit.SharedPropsInternal.MergeOrder = 10;
			menuEditCut.InstanceProps.IsFirstInGroup = true;
			toolMenuEdit.Tools.AddRange( new ToolBase[] { menuEditUndo, menuEditRedo, menuEditCut, menuEditCopy, menuEditPaste, menuEditDelete } );
			toolMenuEdit.ForceApplyResources = "";
			appearanceCloseLarge.Image = Resources.FileClose32;
			resources.ApplyResources( appearanceCloseLarge, "appearanceCloseLarge" );
			toolClose.SharedPropsInternal.AppearancesLarge.Appearance = appearanceCloseLarge;
			appearanceCloseSmall.Image = Resources.FileClose16;
			resources.ApplyResources( appearanceCloseSmall, "appearanceCloseSmall" );
			toolClose.SharedPropsInternal.AppearancesSmall.Appearance = appearanceCloseSmall;
			resources.ApplyResources( toolClose.SharedPropsInternal, "toolClose.SharedPropsInternal" );
			toolClose.SharedPropsInternal.MergeOrder = 11;
			toolClose.SharedPropsInternal.Shortcut = System.Windows.Forms.Shortcut.CtrlF4;
			toolClose.ForceApplyResources = "";
			this.mprjViewToolbarsManager.Tools.AddRange( new ToolBase[] { toolSave, toolSaveAs, toolExport, toolUndo, toolRedo, toolCut, toolCopy, toolPaste, toolDelete, toolMenuFile, toolMenuEdit, toolClose } );
			this.mprjViewToolbarsManager.ToolClick += new ToolClickEventHandler( this.viewToolbarsManager_ToolClick );
			// 
			// _MPRJView_Toolbars_Dock_Area_Right
			// 
			resources.ApplyResources( this._MPRJView_Toolbars_Dock_Area_Right, "_MPRJView_Toolbars_Dock_Area_Right" );
			this._MPRJView_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._MPRJView_Toolbars_Dock_Area_Right.BackColor = System.Drawing.Color.FromArgb( 223, 233, 245 );
			this._MPRJView_Toolbars_Dock_Area_Right.DockedPosition = DockedPosition.Right;
			this._MPRJView_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
			this._MPRJView_Toolbars_Dock_Area_Right.Name = "_MPRJView_Toolbars_Dock_Area_Right";
			this._MPRJView_Toolbars_Dock_Area_Right.ToolbarsManager = this.mprjViewToolbarsManager;
			// 
			// _MPRJView_Toolbars_Dock_Area_Top
			// 
			resources.ApplyResources( this._MPRJView_Toolbars_Dock_Area_Top, "_MPRJView_Toolbars_Dock_Area_Top" );
			this._MPRJView_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._MPRJView_Toolbars_Dock_Area_Top.BackColor = System.Drawing.Color.FromArgb( 223, 233, 245 );
			this._MPRJView_Toolbars_Dock_Area_Top.DockedPosition = DockedPosition.Top;
			this._MPRJView_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
			this._MPRJView_Toolbars_Dock_Area_Top.Name = "_MPRJView_Toolbars_Dock_Area_Top";
			this._MPRJView_Toolbars_Dock_Area_Top.ToolbarsManager = this.mprjViewToolbarsManager;
			// 
			// _MPRJView_Toolbars_Dock_Area_Bottom
			// 
			resources.ApplyResources( this._MPRJView_Toolbars_Dock_Area_Bottom, "_MPRJView_Toolbars_Dock_Area_Bottom" );
			this._MPRJView_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._MPRJView_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.Color.FromArgb( 223, 233, 245 );
			this._MPRJView_Toolbars_Dock_Area_Bottom.DockedPosition = DockedPosition.Bottom;
			this._MPRJView_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
			this._MPRJView_Toolbars_Dock_Area_Bottom.Name = "_MPRJView_Toolbars_Dock_Area_Bottom";
			this._MPRJView_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.mprjViewToolbarsManager;
			// 
			// MprjView
			// 
			resources.ApplyResources( this, "$this" );
			this.Controls.Add( this.fillPanel );
			this.Controls.Add( this._MPRJView_Toolbars_Dock_Area_Left );
			this.Controls.Add( this._MPRJView_Toolbars_Dock_Area_Right );
			this.Controls.Add( this._MPRJView_Toolbars_Dock_Area_Bottom );
			this.Controls.Add( this._MPRJView_Toolbars_Dock_Area_Top );
			this.Name = "MprjView";
			this.FormClosed += new FormClosedEventHandler( this.MprjView_FormClosed );
			this.fillPanel.ResumeLayout( false );
			( (System.ComponentModel.ISupportInitialize)this.mprjViewToolbarsManager ).EndInit( );
			this.ResumeLayout( false );
		}
	}
}
