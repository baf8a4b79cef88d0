/*
 * Opens and saves the wizard's machine data file, saves the summary as rich text, and releases the
 * form's resources. The open handler passes the chosen path to OpenDataFile, which stores it in
 * dataFile, reads _data from it and copies its values into the wizard's editors. Save As starts
 * from dataFile's folder and name, stores the new path, calls Summary_Leave and then writes _data
 * there. Dispose frees the designer container, then the drag and drop managers and fonts.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Microsoft.WindowsAPICodePack.Dialogs;
using Microsoft.WindowsAPICodePack.Shell;
using ALDATO.Design;
using ALDATO.Properties;
namespace ALDATO.Dialogs
{
	public partial class MachineWizard : Form
	{
		private void btLoadData_Click(object sender, EventArgs e)
		{
			CommonOpenFileDialog commonOpenFileDialog = new CommonOpenFileDialog(A.j.fx(99329));
			commonOpenFileDialog.Filters.Add(new CommonFileDialogFilter(A.j.fx(99423), A.j.fx(99462)));
			// The using block disposes the dialog on every path out, including the early return on
			// cancel.
			using (CommonOpenFileDialog commonOpenFileDialog2 = commonOpenFileDialog)
			{
				// The user data folder is pinned at the top of the dialog's places pane and the
				// system data folder at the bottom.
				commonOpenFileDialog2.AddPlace(Program.UserDataPath, FileDialogAddPlaceLocation.Top, A.j.fx(2207));
				commonOpenFileDialog2.AddPlace(Program.SystemDataPath, FileDialogAddPlaceLocation.Bottom, A.j.fx(2226));
				if (commonOpenFileDialog2.ShowDialog() != CommonFileDialogResult.Ok)
				{
					return;
				}
				OpenDataFile(commonOpenFileDialog2.FileName);
			}
		}

		public void OpenDataFile(string fileName)
		{
			dataFile = fileName;
			_data = MachineWizard.WizardData.Read(dataFile);
			this.osMillLathe.Value = (int)_data.MachineType;
			// Spindles and turrets never show fewer than 1, so a file with an empty spindle list
			// shows 1; steady rests keep their real count, which can be 0.
			this.meNumberOfSpindles.Value = Math.Max(1, this._data.Spindles.Count);
			this.meNumberOfTurrets.Value = Math.Max(1, this._data.Turrets.Count);
			this.meNumberOfSteadyRests.Value = this._data.SteadyRests.Count;
			this.teProjectLocation.Value = this._data.ProjectLocation;
			this.teProjectName.Value = this._data.ProjectName;
			this.teMachineName.Value = this._data.MachineName;
			this.teControllerName.Value = this._data.ControllerName;
		}

		private void btSaveDataAs_Click(object sender, EventArgs e)
		{
			CommonSaveFileDialog commonSaveFileDialog = new CommonSaveFileDialog(A.j.fx(99473));
			commonSaveFileDialog.InitialDirectory = Path.GetDirectoryName(this.dataFile);
			commonSaveFileDialog.DefaultFileName = Path.GetFileName(this.dataFile);
			commonSaveFileDialog.Filters.Add(new CommonFileDialogFilter(A.j.fx(99423), A.j.fx(99462)));
			commonSaveFileDialog.DefaultExtension = A.j.fx(16896);
			using (CommonSaveFileDialog commonSaveFileDialog2 = commonSaveFileDialog)
			{
				commonSaveFileDialog2.AddPlace(Program.UserDataPath, FileDialogAddPlaceLocation.Top, A.j.fx(2207));
				commonSaveFileDialog2.AddPlace(Program.SystemDataPath, FileDialogAddPlaceLocation.Bottom, A.j.fx(2226));
				if (commonSaveFileDialog2.ShowDialog() != CommonFileDialogResult.Ok)
				{
					return;
				}
				// dataFile is updated before Summary_Leave and Write, so both run after the new
				// path is stored and Write saves to it.
				this.dataFile = commonSaveFileDialog2.FileName;
				Summary_Leave(DialogResult.Yes);
				this._data.Write(this.dataFile);
			}
		}

		private void btSaveSummary_Click(object sender, EventArgs e)
		{
			CommonSaveFileDialog commonSaveFileDialog = new CommonSaveFileDialog(Resources.MSG_SaveWizardSummary);
			// The finally block disposes the dialog whether the user cancels or SaveFile throws.
			try
			{
				commonSaveFileDialog.Filters.Add(CommonFileDialogFilter.FromKnownExtension(A.j.fx(99498)));
				commonSaveFileDialog.DefaultExtension = A.j.fx(99505);
				if (commonSaveFileDialog.ShowDialog() != CommonFileDialogResult.Ok)
				{
					return;
				}
				// RichText keeps the summary's formatting in the saved file.
				this.summaryRtf.SaveFile(commonSaveFileDialog.FileName, RichTextBoxStreamType.RichText);
			}
			finally
			{
				if (commonSaveFileDialog != null)
				{
					commonSaveFileDialog.Dispose();
				}
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				IContainer container = this.components;
				if (container != null)
				{
					container.Dispose();
				}
			}
			// The managers and fonts are released after base.Dispose. Empty slots in either
			// manager array are skipped.
			base.Dispose(disposing);
			if (disposing)
			{
				for (int i = 0; i < this.dragManager.Length; i++)
				{
					DragDropManager dragDropManager = this.dragManager[i];
					if (dragDropManager != null)
					{
						dragDropManager.Dispose();
					}
				}
				for (int i = 0; i < this.dropManager.Length; i++)
				{
					DragDropManager dragDropManager2 = this.dropManager[i];
					if (dragDropManager2 != null)
					{
						dragDropManager2.Dispose();
					}
				}
				Font font = this.boldFont;
				if (font != null)
				{
					font.Dispose();
				}
				Font font2 = this.normalFont;
				if (font2 != null)
				{
					font2.Dispose();
				}
				Font font3 = this.sectionFont;
				if (font3 != null)
				{
					font3.Dispose();
				}
				Font font4 = this.subSectionFont;
				if (font4 != null)
				{
					font4.Dispose();
				}
				Font font5 = this.titleFont;
				if (font5 != null)
				{
					font5.Dispose();
				}
			}
		}
	}
}
