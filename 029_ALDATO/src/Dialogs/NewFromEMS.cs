/*
 * Runs a wizard that turns an EMS machine-setup file into GDML machine, quill and controller files
 * plus an MTProj project. The first tab collects the EMS file, output folder, names and unit. Next
 * starts a BackgroundWorker that reads the file and hands it to a Milling or Lathe builder, then
 * saves whatever documents are set in the public gdml and xmlProject fields. Progress is shared
 * through currentPhase and the parallel per-phase arrays. The Application.Idle handler redraws
 * buttons and phase icons from that state, and OK can launch the program again on the chosen
 * output files.
 */
namespace ALDATO.Dialogs
{
	#region Using Directives

	using System;
	using System.ComponentModel;
	using System.Diagnostics;
	using System.Collections.Generic;
	using System.IO;
	using System.Reflection;
	using System.Resources;
	using System.Text;
	using System.Windows.Forms;
	using System.Xml;
	using System.Drawing;
	using System.Linq;
	using System.Xml.Linq;

	using Infragistics.Win.Misc;
	using Infragistics.Win.UltraWinEditors;
	using Infragistics.Win.UltraWinTabControl;
	using Infragistics.Win.UltraWinToolTip;

	using Microsoft.WindowsAPICodePack.Dialogs;
	using Microsoft.WindowsAPICodePack.Shell;
	using ALDATO;
	using ALDATO.PluginDefs;
	using ALDATO.Properties;
	using Infragistics.Win.UltraWinExplorerBar;
	using Resources = ALDATO.Properties.Resources;
	using ValueListItem = Infragistics.Win.ValueListItem;
	using Infragistics.Win.UltraWinForm;

	#endregion // Using Directives

	public partial class NewFromEMS : Form
	{
		#region Fields

		/// <summary>
		/// Folder of the last chosen EMS file or picked project folder; it is the base of
		/// OutputPath and the start folder of both file dialogs.
		/// </summary>
		string selectedLocation;
		/// <summary>
		/// Set on the first key press in the matching box and never cleared, so from then on
		/// automatic name suggestions leave that box alone.
		/// </summary>
		bool teProjectNameEdited;
		bool teMachineNameEdited;
		bool teControllerNameEdited;
		/// <summary>
		/// SaveFiles writes each of these documents only when it is non-null, so a setup that
		/// produces no quill simply yields no quill file.
		/// </summary>
		public gdml.Nodes.V02_00.GDML gdmlMachine;
		public gdml.Nodes.V02_00.GDML gdmlQuill;
		public gdml.Nodes.V02_00.GDML gdmlController;
		public XElement xmlProject;
		const int numPhases = 7;
		/// <summary>
		/// Indexed by (int)Phase, in parallel with phaseState and phaseMessages; a null slot means
		/// that phase has no icon and gets no tooltip.
		/// </summary>
		readonly PictureBox[] phasePictures;
		readonly MessageType[] phaseState = new MessageType[numPhases];
		readonly StringBuilder[] phaseMessages = new[]
		{new StringBuilder(), new StringBuilder(), new StringBuilder(), new StringBuilder(), new StringBuilder(), new StringBuilder(), new StringBuilder()};
		Phase currentPhase;

		/// <summary>
		/// Static, so annotation numbers keep rising across every instance of the dialog in the
		/// process.
		/// </summary>
		private static int messageNr;

		private IContainer components;
		private UltraFormManager fm;
		private UltraFormDockArea _NewFromEMS_UltraFormManager_Dock_Area_Left;
		private UltraFormDockArea _NewFromEMS_UltraFormManager_Dock_Area_Right;
		private UltraFormDockArea _NewFromEMS_UltraFormManager_Dock_Area_Top;
		private UltraFormDockArea _NewFromEMS_UltraFormManager_Dock_Area_Bottom;
		private UltraTextEditor teEMSFile;
		private UltraGroupBox ultraGroupBox1;
		private UltraTextEditor teControllerName;
		private UltraTextEditor teMachineName;
		private UltraTextEditor teProjectName;
		private UltraLabel ultraLabel5;
		private UltraLabel ultraLabel4;
		private UltraToolTipManager ttm;
		private UltraOptionSet optUnit;
		private UltraLabel ultraLabel6;
		private UltraCheckEditor chAppend;
		private UltraTabControl tabControl;
		private UltraTabSharedControlsPage tabPage0;
		private UltraTabPageControl tabPage1;
		private UltraTabPageControl tabPage2;
		private UltraTextEditor teProjectLocation;
		private UltraLabel ultraLabel2;
		private UltraLabel ultraLabel1;
		private UltraButton btNext;
		private UltraButton btOk;
		private UltraButton btCancel;
		private BackgroundWorker emsConverter;
		private PictureBox pb0;
		private UltraLabel pb4;
		private PictureBox pb3;
		private UltraLabel ultraLabel9;
		private PictureBox pb2;
		private UltraLabel ultraLabel8;
		private PictureBox pb1;
		private UltraLabel ultraLabel7;
		private UltraCheckEditor ceProjectFile;
		private UltraCheckEditor ceControllerFile;
		private UltraCheckEditor ceMachineFile;
		private UltraLabel ultraLabel3;

		#endregion // Fields

		#region Constructor

		public NewFromEMS()
		{
			this.InitializeComponent();
			// Must follow InitializeComponent, since the pb controls are created there and would
			// otherwise be stored as null.
			phasePictures = new[] {null, this.pb0, pb1, pb2, pb3, null, null};
		}
		#endregion // Constructor

		#region Overrides

		protected override void WndProc(ref Message m)
		{
			// Lets the default handler compute the hit test first, then rewrites the result:
			// corners act as the left or right edge and the top or bottom act as a plain border,
			// so the window can only be resized horizontally.
			base.WndProc(ref m);

			switch (m.Msg)
			{
				case 0x84: // WM_NCHITTEST 
					switch ((HitTest)m.Result.ToInt32())
					{
						case HitTest.TopLeft:
						case HitTest.BottomLeft:
							m.Result = (IntPtr)HitTest.Left; //left resize
							break;
						case HitTest.TopRight:
						case HitTest.BottomRight:
							m.Result = (IntPtr)HitTest.Right; //right resize
							break;
						case HitTest.Top:
						case HitTest.Bottom:
							m.Result = (IntPtr)HitTest.Border; //border, no vertical resize
							break;
					}
					break;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
				this.components.Dispose();
			base.Dispose(disposing);
		}

		#endregion // Overrides

		#region Event Handlers

		private void NewFromEMS_Load(object sender, EventArgs e)
		{
			// Application.Idle is a static event, so the subscription is removed in FormClosed to
			// stop it holding the form after closing.
			Application.Idle += this.ApplicationOnIdle;
		}

		private void NewFromEMS_FormClosed(object sender, FormClosedEventArgs e)
		{
			Application.Idle -= this.ApplicationOnIdle;
		}

		private void NewFromEMS_FormClosing(object sender, FormClosingEventArgs e)
		{
			// The buttons drive the wizard through DialogResult. Yes and No cancel the close and
			// change page. OK opens the requested files and lets the form close. Cancel closes.
			// Any other result keeps the form open.
			switch (this.DialogResult)
			{
				case DialogResult.Cancel:
					break;
				case DialogResult.Yes:
					e.Cancel = true;
					this.NextPage();
					break;
				case DialogResult.No:
					e.Cancel = true;
					this.PrevPage();
					break;
				case DialogResult.OK:
					this.OpenFiles();
					break;
				default:
					e.Cancel = true;
					break;
			}
		}

		private void NextPage()
		{
			int index = this.tabControl.SelectedTab.Index;
			// Leaving the first page is what starts the conversion; the page switch then shows the
			// progress tab while the worker runs.
			if (index == 0)
				this.emsConverter.RunWorkerAsync();
			this.tabControl.SelectedTab = this.tabControl.VisibleTabs[index + 1];
		}

		void PrevPage()
		{
		}

		/// <summary>
		/// Runs inside emsConverter_DoWork on the worker thread. Example: OutputPath C:\P with
		/// MachineName M gives C:\P\M.GDML and C:\P\M.Quill.GDML; the controller and project files
		/// take ControllerName and ProjectName.
		/// </summary>
		void SaveFiles()
		{
			Directory.CreateDirectory(this.OutputPath);
			var settings = new XmlWriterSettings
				               {	Indent = true, NamespaceHandling = NamespaceHandling.OmitDuplicates};

			//Machine
			string path = Path.Combine(this.OutputPath, this.MachineName + ".GDML");
			if (this.gdmlMachine != null)
			{
				var writer = new gdml.IO.GdmlSaver(gdmlMachine);
				using (XmlWriter xml = XmlWriter.Create(path, settings))
					writer.WriteNode(gdmlMachine, xml);
			}
			path = Path.Combine(this.OutputPath, string.Format("{0}.Quill.GDML", this.MachineName));
			if (this.gdmlQuill != null)
			{
				var writer = new gdml.IO.GdmlSaver(gdmlQuill);
				using (XmlWriter xml = XmlWriter.Create(path, settings))
					writer.WriteNode(gdmlQuill, xml);
			}

			//Controller
			path = Path.Combine(this.OutputPath, this.ControllerName + ".GDML");
			if (this.gdmlController != null)
			{
				var writer = new gdml.IO.GdmlSaver(gdmlController);
				using (XmlWriter xml = XmlWriter.Create(path, settings))
					writer.WriteNode(gdmlController, xml);
			}

			//Project
			path = Path.Combine(this.OutputPath, this.ProjectName + ".MTProj");
			settings.NamespaceHandling = NamespaceHandling.OmitDuplicates;
			if (this.xmlProject != null)
				using (XmlWriter xml = XmlWriter.Create(path, settings))
					this.xmlProject.WriteTo(xml);
		}

		/// <summary>
		/// Each path is quoted and the list joined with commas, e.g. "C:\P\A.MTProj","C:\P\A.GDML",
		/// then passed as the argument string to a new process of this assembly. Settings are saved
		/// even when nothing is opened, and the quill file is never offered.
		/// </summary>
		void OpenFiles()
		{
			var filesToOpen = new List<string>();
			if (this.ceProjectFile.Checked)
				filesToOpen.Add("\"" + Path.Combine(this.OutputPath, string.Format("{0}.MTProj", this.ProjectName)) + "\"");
			if (this.ceMachineFile.Checked)
				filesToOpen.Add("\"" + Path.Combine(this.OutputPath, string.Format("{0}.GDML", this.MachineName)) + "\"");
			if (this.ceControllerFile.Checked)
				filesToOpen.Add("\"" + Path.Combine(this.OutputPath, string.Format("{0}.GDML", this.ControllerName)) + "\"");
			Settings.Default.Save();
			if (filesToOpen.Count > 0)
			{
				string filesStr = string.Join(",", filesToOpen.ToArray());
				var info = new ProcessStartInfo(this.GetType().Assembly.Location);
				info.Arguments = filesStr;
				Process process = Process.Start(info);
				if (process != null) process.Dispose();
			}
		}

		void UpdateOutputPath()
		{
			// With Append checked and a project name, the project gets its own subfolder: location
			// C:\Data and name Foo give C:\Data\Foo; otherwise the location is used as is. With no
			// location the output field is cleared.
			if (!string.IsNullOrEmpty(this.selectedLocation))
			{
				if (this.AppendProjectFile && !string.IsNullOrEmpty(this.ProjectName))
					this.OutputPath = System.IO.Path.Combine(this.selectedLocation, this.ProjectName);
				else
					this.OutputPath = this.selectedLocation;
			}
			else
				this.teProjectLocation.Value = null;
		}

		void ApplicationOnIdle(object sender, EventArgs eventArgs)
		{
			// Next shows only on the first tab and needs all five inputs to be non-blank; OK shows
			// only on the second tab. OK and Cancel stay disabled while the worker is busy.
			this.btNext.Visible = this.tabControl.SelectedTab.Index < 1;
			this.btNext.Enabled = !string.IsNullOrWhiteSpace(this.EMSFile)
			                      && !string.IsNullOrWhiteSpace(this.OutputPath)
			                      && !string.IsNullOrWhiteSpace(this.ProjectName)
			                      && !string.IsNullOrWhiteSpace(this.MachineName)
			                      && !string.IsNullOrWhiteSpace(this.ControllerName);

			this.btOk.Visible = this.tabControl.SelectedTab.Index == 1;
			this.btOk.Enabled = this.btCancel.Enabled = !this.emsConverter.IsBusy;

			for (int i = 0; i < NewFromEMS.numPhases; i++)
			{
				if (phasePictures[i] == null)
					continue;
				// The running phase always shows the running icon; any other phase shows the icon
				// for the MessageType stored for it, and an unlisted state leaves its image
				// unchanged.
				if ((int)this.currentPhase == i)
					this.phasePictures[i].Image = Resources.Running32;
				else
				{
					switch (this.phaseState[i])
					{
						case MessageType.Success:
							this.phasePictures[i].Image = Resources.Wait32;
							break;
						case MessageType.Information:
							this.phasePictures[i].Image = Resources.Ok32;
							break;
						case MessageType.Warning:
							this.phasePictures[i].Image = Resources.Warning32;
							break;
						case MessageType.Error:
							this.phasePictures[i].Image = Resources.Error32;
							break;
					}
				}
			}
		}

		#endregion // Event Handlers

		#region Properties

		public string EMSFile
		{
			get
			{
				return this.teEMSFile.Value as string;
			}
			set
			{
				this.teEMSFile.Value = value;
			}
		}

		public bool AppendProjectFile
		{
			get
			{
				return this.chAppend.Checked;
			}
			set
			{
				this.chAppend.Checked = value;
			}
		}

		public string OutputPath
		{
			get
			{
				return this.teProjectLocation.Value as string;
			}
			set
			{
				this.teProjectLocation.Value = value;
			}
		}

		public ALDATO.Design.Unit Unit
		{
			get
			{
				// The option set's value is turned back into the enum with Enum.ToObject; the
				// setter stores the enum's byte value widened to int.
				return (ALDATO.Design.Unit)Enum.ToObject(typeof(ALDATO.Design.Unit), this.optUnit.Value);
			}
			set
			{
				this.optUnit.Value = (int)(byte)value;
			}
		}

		public string ProjectName
		{
			get { return this.teProjectName.Text; }
			set { this.teProjectName.Text = value; }
		}

		public string MachineName
		{
			get { return this.teMachineName.Text; }
			set { this.teMachineName.Text = value; }
		}

		public string ControllerName
		{
			get { return this.teControllerName.Text; }
			set { this.teControllerName.Text = value; }
		}

		#endregion // Properties

		#region Event Handlers

		private void teEMSFile_EditorButtonClick(object sender, EditorButtonEventArgs e)
		{
			// The resource string is split on '|', and its first two parts become the filter's
			// display name and pattern.
			string[] filterParts = Resources.FLT_EMS.Split('|');
			using (var dialog = new CommonOpenFileDialog { Title = Resources.MSG_SelectEMSFile })
			{
				dialog.AddPlace(Program.UserDataPath, FileDialogAddPlaceLocation.Top, "ALDATO User Folder");
				dialog.AddPlace(Program.SystemDataPath, FileDialogAddPlaceLocation.Bottom, "ALDATO System Folder");
				if (!string.IsNullOrEmpty(this.selectedLocation))
					dialog.InitialDirectory = this.selectedLocation;
				dialog.Filters.Add(new CommonFileDialogFilter(filterParts[0], filterParts[1]));
				if (dialog.ShowDialog() == CommonFileDialogResult.Ok)
				{
					this.EMSFile = dialog.FileName;
					this.selectedLocation = Path.GetDirectoryName(this.EMSFile);
					// Names are derived from the file name. Example: Mill_mm_01.ems gives project
					// and machine Mill_mm_01 and controller Mill_mm_01_CNC, except in boxes the
					// user has typed in.
					string name = Path.GetFileNameWithoutExtension(this.EMSFile) ?? "";

					if (!this.teProjectNameEdited)
						this.ProjectName = name;
					if (!this.teMachineNameEdited)
						this.MachineName = name;
					if (!this.teControllerNameEdited)
						this.ControllerName = (string.IsNullOrEmpty(name)) ? null : name + "_CNC";
					// The two tests run in order, so a name containing both _mm_ and _inch_ ends
					// up Imperial; a name with neither keeps the current unit.
					if (name.ToLower().Contains("_mm_"))
						this.Unit = ALDATO.Design.Unit.Metric;
					if (name.ToLower().Contains("_inch_"))
						this.Unit = ALDATO.Design.Unit.Imperial;
					this.UpdateOutputPath();
				}
			}
		}

		private void teProjectLocation_EditorButtonClick(object sender, EditorButtonEventArgs e)
		{
			using (var dialog = new CommonOpenFileDialog { Title = Resources.MSG_SelectProjectLocation, IsFolderPicker = true })
			{
				dialog.AddPlace(Program.UserDataPath, FileDialogAddPlaceLocation.Top, "ALDATO User Folder");
				dialog.AddPlace(Program.SystemDataPath, FileDialogAddPlaceLocation.Bottom, "ALDATO System Folder");
				if (!string.IsNullOrEmpty(this.selectedLocation))
					dialog.InitialDirectory = this.selectedLocation;
				if (dialog.ShowDialog() == CommonFileDialogResult.Ok)
				{
					// A folder that does not exist is ignored, leaving the previous location and
					// output path unchanged.
					if (!Directory.Exists(dialog.FileName))
					{
						return;
					}
					this.selectedLocation = dialog.FileName;
					this.UpdateOutputPath();
				}
			}
		}

		private void teProjectName_KeyPress(object sender, KeyPressEventArgs e)
		{
			this.teProjectNameEdited = true;
		}

		private void teMachineName_KeyPress(object sender, KeyPressEventArgs e)
		{
			this.teMachineNameEdited = true;
		}

		private void teControllerName_KeyPress(object sender, KeyPressEventArgs e)
		{
			this.teControllerNameEdited = true;
		}

		private void chAppend_CheckStateChanged(object sender, EventArgs e)
		{
			this.UpdateOutputPath();
		}

		/// <summary>
		/// Recomputes the output path, because with Append checked the project name is part of it,
		/// then copies the name to any machine and controller boxes not yet typed in.
		/// </summary>
		private void teProjectName_ValueChanged(object sender, EventArgs e)
		{
			this.UpdateOutputPath();
			if (!this.teMachineNameEdited)
				this.MachineName = this.ProjectName;
			if (!this.teControllerNameEdited)
				this.ControllerName = (!string.IsNullOrEmpty(this.ProjectName)) ? this.ProjectName + "_CNC" : null;
		}

		private void teMachineName_ValueChanged(object sender, EventArgs e)
		{
			// The controller default is built from ProjectName, not MachineName, so a change in
			// the machine box only reapplies the project-based name.
			if (!this.teControllerNameEdited)
				this.ControllerName = (!string.IsNullOrEmpty(this.ProjectName)) ? this.ProjectName + "_CNC" : null;
		}

		/// <summary>
		/// Runs on the worker thread. Before each step it sets currentPhase and reports progress,
		/// so the UI can show which step is running. Message boxes go through Invoke because the
		/// form's controls belong to the UI thread.
		/// </summary>
		private void emsConverter_DoWork(object sender, DoWorkEventArgs e)
		{
			var worker = sender as BackgroundWorker;
			if (worker == null)
				return;

			using (var ems = new EmsReader.Reader())
			{
				this.currentPhase = Phase.ReadingEMS;
				worker.ReportProgress(0);
				// This result picks the branch: the SetupType value, and then the actual subclass,
				// decide between the mill and lathe builders.
				EmsReader.MachineSetup setup = ems.Read(this.EMSFile);
				// The reader returns null for a file it cannot parse.
				if (setup == null)
				{
					e.Cancel = true;
					this.Invoke((MethodInvoker)(() => MessageBox.Show(this, Resources.MSG_InvalidEmsFile, this.Text,
									MessageBoxButtons.OK, MessageBoxIcon.Error)));
					return;
				}
				switch (setup.SetupType)
				{
					case EmsReader.EMachineSetup.Mill:
						if (setup is EmsReader.MillMachineSetup)
						{
							var machine = new Milling(this);
							// Marks the reading phase in phaseState before currentPhase moves on.
							AddMessage(null, MessageType.Information, null);

							this.currentPhase = Phase.CreatingMachine;
							worker.ReportProgress(0);
							// The builder is given the form, so it can report through it while it
							// creates the machine, controller and project.
							machine.CreateMachine(setup as EmsReader.MillMachineSetup);

							this.currentPhase = Phase.CreatingController;
							worker.ReportProgress(0);
							machine.CreateController(setup as EmsReader.MillMachineSetup);

							this.currentPhase = Phase.CreatingProject;
							worker.ReportProgress(0);
							machine.CreateProject(setup as EmsReader.MillMachineSetup);

							this.currentPhase = Phase.WritingFiles;
							worker.ReportProgress(0);
							this.SaveFiles();

							this.currentPhase = Phase.Finished;
							worker.ReportProgress(0);

						}
						else
						{
							e.Cancel = true;
							this.Invoke((MethodInvoker)(() => MessageBox.Show(this, Resources.MSG_UnsuppEMSType, this.Text,
											MessageBoxButtons.OK, MessageBoxIcon.Error)));
						}
						break;
					case EmsReader.EMachineSetup.Lathe:
						if (setup is EmsReader.LatheMachineSetup)
						{
							var machine = new Lathe(this);
							AddMessage(null, MessageType.Information, null);

							this.currentPhase = Phase.CreatingMachine;
							worker.ReportProgress(0);
							machine.CreateMachine(setup as EmsReader.LatheMachineSetup);

							this.currentPhase = Phase.CreatingController;
							worker.ReportProgress(0);
							machine.CreateController(setup as EmsReader.LatheMachineSetup);

							this.currentPhase = Phase.CreatingProject;
							worker.ReportProgress(0);
							machine.CreateProject(setup as EmsReader.LatheMachineSetup);

							this.currentPhase = Phase.WritingFiles;
							worker.ReportProgress(0);
							this.SaveFiles();
							
							this.currentPhase = Phase.Finished;
							worker.ReportProgress(0);
						}
						else
						{
							e.Cancel = true;
							this.Invoke((MethodInvoker)(() => MessageBox.Show(this, Resources.MSG_UnsuppEMSType, this.Text,
											MessageBoxButtons.OK, MessageBoxIcon.Error)));
						}
						break;
					default:
						e.Cancel = true;

						this.Invoke((MethodInvoker)(() => MessageBox.Show(this, Resources.MSG_UnsuppEMSType, this.Text,
										MessageBoxButtons.OK, MessageBoxIcon.Error)));
						break;
					// Same error as the default branch, except the MessageBox result is returned
					// through a Func and stored but not used.
					case EmsReader.EMachineSetup.Unknown:
						e.Cancel = true;
						DialogResult result = (DialogResult)this.Invoke(new Func<DialogResult>(() => MessageBox.Show(this, Resources.MSG_UnsuppEMSType, this.Text,
										MessageBoxButtons.OK, MessageBoxIcon.Error)));
						break;
				}
			}
		}

		private void emsConverter_ProgressChanged(object sender, ProgressChangedEventArgs e)
		{
			// Forces the progress page to repaint at once, since the icons are otherwise updated
			// only when the UI goes idle.
			this.tabPage2.Refresh();
		}

		private void emsConverter_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			// Rethrows on the UI thread any exception from DoWork, which would otherwise be held
			// silently in e.Error.
			if (e.Error != null)
				throw e.Error;
			// After the run, the messages collected for each phase with an icon become that icon's
			// tooltip.
			for (int i = 0; i < NewFromEMS.numPhases; i++)
			{
				string s = this.phaseMessages[i].ToString();
				if (phasePictures[i] != null && !string.IsNullOrEmpty(s))
				{
					var info = this.ttm.GetUltraToolTip(this.phasePictures[i]);
					info.ToolTipText = s;
					this.ttm.SetUltraToolTip(this.phasePictures[i], info);
				}
			}
		}

		/// <summary>
		/// Records a message against the current phase. fmt set to null updates only the phase
		/// state; with no arguments the phase is marked successful.
		/// </summary>
		void AddMessage(gdml.Nodes.V01_00._Node node = null, MessageType messageType = MessageType.Success, string fmt = null, params object[] args)
		{
			// A message is formatted only when fmt is given. It is annotated on the node only when
			// it has a node and its type ranks at or above Warning. For example, the first such
			// warning becomes annotation "Annotation1" with text "Warning: <message>".
			string message = fmt == null ? null : string.Format(fmt, args);
			if (node != null && !string.IsNullOrEmpty(message))
			{
				if (messageType >= MessageType.Warning)
					node.Annotations.Add(new gdml.Nodes.V01_00.Annotation { AnnotationName = "Annotation" + ++NewFromEMS.messageNr, Text = messageType + ": " + message });
			}
			if (!string.IsNullOrEmpty(message))
			{
				// Each line reads "Type: " plus the node's full name when a node is given, then
				// the message, and is stored under the current phase.
				StringBuilder stringBuilder = this.phaseMessages[(int) this.currentPhase].Append(messageType + ": ");
				if (node != null)
					stringBuilder.Append(node.FullNodeName + ": ");
				this.phaseMessages[(int)this.currentPhase].AppendLine(message);
			}
			// Combines the new type with the stored state via Max, so later calls with lower types
			// do not undo a state already recorded.
			this.phaseState[(int) this.currentPhase] = this.phaseState[(int) this.currentPhase].Max(messageType);
		}

		private void ultraLabel3_Click(object sender, EventArgs e)
		{
		}

		#endregion // Event Handlers
	}
}
