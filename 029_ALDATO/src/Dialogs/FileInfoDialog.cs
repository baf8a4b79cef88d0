/*
 * Lets the user view and edit a gdml file's info node. SetGdmlInfo keeps the caller's GdmlInfo and
 * works on a clone. It fills the editors from the caller's data, hides the machine, controller and
 * component tabs that do not apply, and loads both annotation grids. Machine, controller and
 * component edits go straight into the clone through tb_ValueChanged. Document fields and all
 * annotations are written only in btOK_Click, which then moves the clone's sub-nodes onto the
 * original. The four drop-down buttons share one popup menu "pmt": ddb_DroppingDown tags it with a
 * field name, pmt_BeforeToolDropdown sets up its items, and tbm_ToolClick applies them to the
 * Settings entry of that name. SetGdmlInfo must run before OK is pressed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ALDATO.Properties;
using Resources = ALDATO.Properties.Resources;
using ALDATO.Design;
using System.ComponentModel;
using gdml;
using gdml.Design;
using gdml.Nodes;
using System.Globalization;
using System.Text;
using System.Reflection;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinToolbars;

namespace ALDATO.Dialogs
{
    /// <summary>
    /// Dialog to view and edit the information of a gdml file.
    /// </summary>
    public partial class FileInfoDialog : Form
    {
        /// <summary>
        /// Caller's node; only btOK_Click writes to it.
        /// </summary>
        private gdml.Nodes.V02_00.GdmlInfo gdmlInfoOriginal;
        /// <summary>
        /// Working clone; editor changes land here, so Cancel leaves the caller's node untouched.
        /// </summary>
        private gdml.Nodes.V02_00.GdmlInfo gdmlInfo;

        /// <summary>
        /// Constructor.
        /// </summary>
        public FileInfoDialog()
        {
            // Must precede the hook below, because the "pmt" tool only exists once the designer
            // code has built the toolbars manager.
            InitializeComponent();
            (tbm.Tools["pmt"] as PopupMenuTool).BeforeToolDropdown += new BeforeToolDropdownEventHandler(pmt_BeforeToolDropdown);
        }

        /// <summary>
        /// Displays the file info data.
        /// </summary>
        /// <param name="gdmlInfo"></param>
        /// <param name="gdmlNode"></param>
        public void SetGdmlInfo(gdml.Nodes.V02_00.GdmlInfo gdmlInfo, gdml.Nodes.V02_00.GDML gdmlNode)
        {
            gdmlInfoOriginal = gdmlInfo;

            // Inside this method, plain gdmlInfo is the parameter (the caller's instance); only
            // this.gdmlInfo is the clone.
            this.gdmlInfo = (gdmlInfo as gdml.Nodes.__Node).Clone() as gdml.Nodes.V02_00.GdmlInfo;

            // The document fields are read from the caller's instance, not from the clone.
            gdml.Nodes.V02_00.DocumentInfo documentInfo = gdmlInfo.MakeDocumentInfo();

            // DocumentInfo
            tbFileId.Text = (documentInfo.FileId);
            tbFileVersion.Text = (documentInfo.FileVersion);
            tbFileRevision.Text = (documentInfo.FileRevision);
            if (documentInfo.Application != null)
            {
                tbApplication.Text = (documentInfo.Application.Name);
                tbApplicationVersion.Text = (documentInfo.Application.Version);
            }
            if (documentInfo.Created != null)
            {
                // "g" gives the short date and short time in the current UI culture; this box is
                // read-only and is never written back.
                tbCreated.Text = (documentInfo.Created.Value.ToString("g", System.Globalization.CultureInfo.CurrentUICulture));
            }
            if (documentInfo.CreatedBy != null)
            {
                tbCreatedEditor.Text = (((gdml.Nodes.V02_00._By)documentInfo.CreatedBy).Name);
                tbCreatedOrganization.Text = (((gdml.Nodes.V02_00._By)documentInfo.CreatedBy).Organization);
            }
            if (documentInfo.Modified != null)
            {
                tbModified.Text = (documentInfo.Modified.Value.ToString("g", System.Globalization.CultureInfo.CurrentUICulture));
            }
            if (documentInfo.ModifiedBy != null)
            {
                tbEditor.Text = (((gdml.Nodes.V02_00._By)documentInfo.ModifiedBy).Name);
                tbOrganization.Text = (((gdml.Nodes.V02_00._By)documentInfo.ModifiedBy).Organization);
            }
            else
            {
                // With no ModifiedBy, the box shows the library's current editor instead.
                tbEditor.Text = GdmlLibrary.Editor;
                tbOrganization.Text = GdmlLibrary.Organization;
            }
            if (!string.IsNullOrEmpty(documentInfo.Title))
            {
                tbTitle.Text = (documentInfo.Title);
            }
            if (!string.IsNullOrEmpty(documentInfo.Summary))
            {
                tbSummary.Text = (documentInfo.Summary);
            }
            if (!string.IsNullOrEmpty(documentInfo.Publisher))
            {
                tbPublisher.Text = (documentInfo.Publisher);
            }
            else
            {
                // An empty publisher falls back to the saved default; the ValueChanged hook
                // (tbCheckDefault) then highlights the box.
                tbPublisher.Text = (Settings.Default.Publisher);
            }
            if (!string.IsNullOrEmpty(documentInfo.Copyright))
            {
                tbCopyright.Text = (documentInfo.Copyright);
            }
            else
            {
                tbCopyright.Text = (Settings.Default.Copyright);
            }            
            foreach (var annotation in documentInfo.Annotations)
            {
                // Row values follow the data source's column order: Name, then Text.
                documentInfoAnnotations.Rows.Add(new object[] { annotation.AnnotationName, annotation.Text }); 
            }

            foreach (var machineType in (MachineType[])Enum.GetValues(typeof(MachineType)))
            {
                // Each enum value is added as the item value with localized display text, so
                // assigning an enum to Value below selects the matching item.
                LocalizedEnumConverter<MachineType> converter = new LocalizedEnumConverter<MachineType>(); cbMachineMachineType.Items.Add(machineType, converter.ConvertToString(machineType));
            }
            foreach (var componentType in (ComponentType[])Enum.GetValues(typeof(ComponentType)))
            {
                LocalizedEnumConverter<ComponentType> converter = new LocalizedEnumConverter<ComponentType>(); cbComponentComponentType.Items.Add(componentType, converter.ConvertToString(componentType));
            }

            // The tab is shown if any one of three things holds: the node has machine info, the
            // document's key node is "MachineDefinition", or the content's key node is a
            // MachineDefinition.
            if (gdmlInfo.MachineInfo != null || documentInfo.KeyNode == "MachineDefinition" || gdmlNode.Content.KeyNode is gdml.Nodes.V02_00.MachineDefinition)
            {
                gdml.Nodes.V02_00.MachineInfo machineInfo = gdmlInfo.MakeMachineInfo();
                // These assignments raise the editors' ValueChanged, so tb_ValueChanged also
                // copies each value into the clone's MachineInfo.
                tbMachineManufacturer.Text = machineInfo.Manufacturer;
                tbMachineSeries.Text = machineInfo.Series;
                tbMachineModel.Text = machineInfo.Model;
                cbMachineMachineType.Value = machineInfo.MachineType;
            }
            else
            {
                // Tabs are looked up by the keys set in the designer.
                ultraTabControl.Tabs["machine"].Visible = false;
            }

            if (gdmlInfo.ControllerInfo != null || documentInfo.KeyNode == "ControllerDefinition" || gdmlNode.Content.KeyNode is gdml.Nodes.V02_00.ControllerDefinition)
            {
                gdml.Nodes.V02_00.ControllerInfo controllerInfo = gdmlInfo.MakeControllerInfo();
                tbControllerManufacturer.Text = controllerInfo.Manufacturer;
                tbControllerSeries.Text = controllerInfo.Series;
                tbControllerModel.Text = controllerInfo.Model;
            }
            else
            {
                ultraTabControl.Tabs["controller"].Visible = false;
            }

            if (gdmlInfo.ComponentInfo != null || documentInfo.KeyNode == "MachineComponent" || gdmlNode.Content.KeyNode is gdml.Nodes.V02_00.MachineComponent)
            {
                gdml.Nodes.V02_00.ComponentInfo componentInfo = gdmlInfo.MakeComponentInfo();
                tbComponentManufacturer.Text = componentInfo.Manufacturer;
                tbComponentSeries.Text = componentInfo.Series;
                tbComponentModel.Text = componentInfo.Model;
                cbComponentComponentType.Value = componentInfo.ComponentType;
            }
            else
            {
                ultraTabControl.Tabs["component"].Visible = false;
            }

            foreach (var annotation in gdmlInfo.Annotations)
            {
                gdmlInfoAnnotations.Rows.Add(new object[] { annotation.AnnotationName, annotation.Text });
            }
        }

        /// <summary>
        /// Highlights the text box border when its text equals the stored default value.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tbCheckDefault(object sender, EventArgs e)
        {
            UltraTextEditor tb = sender as UltraTextEditor;
            // Drops the "tb" prefix to get the Settings key, e.g. "tbPublisher" gives "Publisher".
            // Only the four editors with drop-down buttons are wired here, so each needs a
            // matching string setting.
            string name = tb.Name.Substring(2);
            string text = Settings.Default[name] as string;
            
            // An empty saved default never highlights, even when the box is empty too.
            if (tb.Text == text && !string.IsNullOrEmpty(text))
            {               
                tb.Appearance.BorderColor3DBase = System.Drawing.Color.CornflowerBlue;
            }
            else
            {
                tb.Appearance.ResetBorderColor3DBase();
            }
        }


        /// <summary>
        /// When the user pressed the OK button the edited values are stored in the file info.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btOK_Click(object sender, EventArgs e)
        {
            // Both OK and Cancel copy the saved editor and organization settings into the library.
            gdml.GdmlLibrary.Editor = Settings.Default.Editor;
            gdml.GdmlLibrary.Organization = Settings.Default.Organization;

            // store the values in the DocumentInfo instance
            gdml.Nodes.V02_00.DocumentInfo document = gdmlInfo.MakeDocumentInfo();
            document.Title = (tbTitle.Text.NullIfEmpty());
            document.Summary = (tbSummary.Text.NullIfEmpty());
            document.Publisher = (tbPublisher.Text.NullIfEmpty());
            document.Copyright = (tbCopyright.Text.NullIfEmpty());
            document.FileRevision = (tbFileRevision.Text.NullIfEmpty());
            // The clone's annotations are cleared and rebuilt from the grid rows, so deleting a
            // row removes that annotation. Column 0 is the name, used as the key, and column 1 is
            // the text.
            document.Annotations.Clear();
            foreach (var row in documentInfoAnnotations.Rows)
            {
                document[row[0] as string] = row[1] as string;
            }

            // The clone's sub-nodes replace the caller's; machine, controller and component values
            // already reached the clone through tb_ValueChanged.
            this.gdmlInfoOriginal.DocumentInfo = gdmlInfo.DocumentInfo;
            gdmlInfoOriginal.MachineInfo = gdmlInfo.MachineInfo;
            gdmlInfoOriginal.ControllerInfo = gdmlInfo.ControllerInfo;
            gdmlInfoOriginal.ComponentInfo = gdmlInfo.ComponentInfo;
            // File-level annotations are rebuilt directly on the caller's node from the second
            // grid.
            gdmlInfoOriginal.Annotations.Clear();
            foreach (var row in gdmlInfoAnnotations.Rows)
            {
                gdmlInfoOriginal[row[0] as string] = row[1] as string;
            }

            // The designer sets btOK's DialogResult to OK, so the form closes after this handler
            // returns.
            Program.AddUpdateActions(UpdateActions.DocumentModified);
        }

        /// <summary>
        /// When the user pressed the Cancel button this event will be called.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btCancel_Click(object sender, EventArgs e)
        {
            gdml.GdmlLibrary.Editor = Settings.Default.Editor;
            gdml.GdmlLibrary.Organization = Settings.Default.Organization;
        }

        void pmt_BeforeToolDropdown(object sender, BeforeToolDropdownEventArgs e)
        {
            var itm = sender as PopupMenuTool;
            var name = (sender as PopupMenuTool).SharedProps.Tag as string;
            var text = Settings.Default[name] as string;
            var isEmptyText = string.IsNullOrWhiteSpace(text);
            // Searches all nested controls, so exactly one editor named "tb" plus the field name
            // must exist, or indexing [0] throws.
            var control = Controls.Find("tb" + name, true)[0] as UltraTextEditor;
            var tbText = control.Text;
            var isEmptyTbText = string.IsNullOrWhiteSpace(tbText);
            var setTool = itm.Tools["set"] as ButtonTool;
            setTool.Tag = name;
            // Example: saved "A", box "B": Set is enabled, Reset is enabled and Use is visible.
            // With the box equal to "A", only Reset is enabled.
            setTool.SharedProps.Enabled = !isEmptyTbText && !tbText.Equals(text);
            var resetTool = itm.Tools["reset"] as ButtonTool;
            resetTool.Tag = name;
            resetTool.SharedProps.Enabled = !isEmptyText;
            var useTool = itm.Tools["use"] as ButtonTool;
            useTool.Tag = name;
            useTool.SharedProps.Visible = !isEmptyText && !tbText.Equals(text);
            // With no saved value, the caption uses TB_MISSING; otherwise the saved text is placed
            // between two TB_CURRENT strings.
            useTool.SharedProps.Caption = isEmptyText ? Resources.TB_MISSING : Resources.TB_CURRENT + text + Resources.TB_CURRENT;
        }

        private void ddb_DroppingDown(object sender, CancelEventArgs e)
        {
            var ddb = sender as UltraDropDownButton;
            // Strips "ddb", so "ddbPublisher" gives "Publisher". The name goes on the single
            // shared popup, which is why each button must set it before it drops down.
            var name = ddb.Name.Substring(3);
            (ddb.PopupItemProvider.GetPopupItem(ddb.PopupItemKey) as PopupMenuTool).SharedProps.Tag = name;
        }

        private void tbm_ToolClick(object sender, ToolClickEventArgs e)
        {
            // This Tag was copied onto each button by pmt_BeforeToolDropdown.
            var name = e.Tool.Tag as string;
            var control = Controls.Find("tb" + name, true)[0] as UltraTextEditor;

            switch (e.Tool.Key)
            {
                case "set":
                    // "set" saves the box text as the default, "reset" stores an empty string, and
                    // "use" copies the default into the box.
                    Settings.Default[name] = control.Text;
                    break;
                case "reset":
                    Settings.Default[name] = "";
                    break;
                case "use":
                    control.Text = Settings.Default[name] as string;
                    break;
            }

            // Changing a setting does not raise the editor's ValueChanged, so the highlight is
            // refreshed by hand.
            tbCheckDefault(control, EventArgs.Empty);
        }

        private void tb_ValueChanged(object sender, EventArgs e)
        {
            var tb = sender as TextEditorControlBase;
            // Editor names encode their target. "tbMachineModel" splits to tb, Machine, Model.
            // "cbMachineMachineType" splits to cb, Machine, MachineType, because the third part
            // takes the rest of the name.
            var parts = SplitCamel(tb.Name, 3);
            // Looks up, for example, gdml.Nodes.V02_00.MachineInfo and its Model property.
            // Renaming an editor breaks this lookup.
            var property = gdmlInfo.GetType().Assembly.GetType("gdml.Nodes.V02_00." + parts[1] + "Info").GetProperty(parts[2]);
            // MakeMachineInfo and its siblings are called on the clone, so each edit reaches the
            // clone's info node.
            var info = gdmlInfo.GetType().GetMethod("Make" + parts[1] + "Info").Invoke(gdmlInfo, null);
            // For the combo boxes, Value is the enum item added in SetGdmlInfo.
            property.SetValue(info, tb.Value, null);
        }

        private string[] SplitCamel(string str, int max = -1)
        {
            var result = new List<string>();
            var sb = new StringBuilder();
            // The loop runs one step past the end (i == n) so the last part is flushed.
            for (int i = 0, n = str.Length; i <= n; i++)
            {
                // A new part starts at each uppercase letter; a lowercase prefix such as "tb"
                // becomes the first part.
                if (i == n || Char.IsUpper(str[i]))
                {
                    if (sb.Length > 0)
                    {
                        result.Add(sb.ToString());
                        sb.Clear();
                        // Once max parts exist, the rest of the string from i is appended to the
                        // last part and the loop stops. With max = -1 there is no limit, and an
                        // empty string yields an empty array.
                        if (max != -1 && result.Count == max)
                        {
                            result[result.Count - 1] += str.Substring(i);
                            break;
                        }
                    }
                }
                if(i < n) sb.Append(str[i]);
            }

            return result.ToArray();
        }

        private void annotationGrid_BeforeRowsDeleted(object sender, BeforeRowsDeletedEventArgs e)
        {
            // Selected rows are deleted without the grid's confirmation prompt.
            e.DisplayPromptMsg = false;
        }
    }
}
