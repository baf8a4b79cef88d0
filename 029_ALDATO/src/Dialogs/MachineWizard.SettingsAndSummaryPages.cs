/*
 * Drives the custom-settings and summary pages of the machine wizard, plus the list and grid
 * handlers used on the axis pages. Custom settings come from an embedded XML resource, chosen by
 * machine type and rotary-axis count, and are loaded into the md.Owners, md.Categories,
 * md.CustomSettings and md.UserDefinedEnum rows. The user edits those rows, and they are copied
 * into _data.CustomSettings as an Owner/Category/CustomSetting tree when the page is left with
 * Yes. The summary page moves its four checkbox states into _data and, on OK, into the application
 * settings. The remaining handlers move axis items within or between list views and let the axes
 * grid edit limit columns only while limits are enabled.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml.Linq;
using EspritTNGCustomDataIO.Classes;
using EspritTNGCustomDataIO.Enums;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinListView;
using Infragistics.Win.UltraWinTabControl;
using ALDATO.Dialogs.Helpers;

namespace ALDATO.Dialogs
{
    public partial class MachineWizard : Form
    {
        #region Settings Dialog

        /// <summary>
        /// Returns the summary tab as the next page without clearing anything, so edits made here
        /// survive a trip to the summary page and back.
        /// </summary>
        private UltraTab CustomSettings_Next()
        {
            return utpSummary.Tab;
        }

        private UltraTab CustomSettings_Back()
        {
            // Clearing the setting rows makes CustomSettings_Init rebuild defaults on re-entry, so
            // axis changes made on the previous page (for example an added rotary axis) select a
            // matching default resource.
            md.CustomSettings.Clear();
            return utpAxes.Tab;
        }

        private void CustomSettings_Init()
        {
            // Defaults are built only when no setting rows exist, which keeps the user's edits
            // when the page is reached again through Summary_Back.
            if (md.CustomSettings.Count == 0)
                CreateDefaultCustomSettings();
        }

        /// <summary>
        /// Copies the edited rows into _data.CustomSettings only when dlgResult is Yes; any other
        /// defined result leaves _data untouched and still allows leaving. An undefined
        /// DialogResult value throws InvalidEnumArgumentException before anything changes.
        /// </summary>
        private bool CustomSettings_Leave( DialogResult dlgResult)
        {
            if (!Enum.IsDefined( typeof( DialogResult), dlgResult))
                throw new InvalidEnumArgumentException( "dlgResult", (int)dlgResult, typeof( DialogResult));

            if (dlgResult != DialogResult.Yes)
                return true;

            // The target is rebuilt from scratch, so rows deleted in the grid disappear from _data
            // too; the nesting follows the _owner, _category and _customSetting id links between
            // the tables.
            _data.CustomSettings.Clear();
            foreach (var ownersRow in md.Owners)
            {
                var owner = new Owner() { Name = ownersRow.name };
                // Categories are matched to their owner by id, not by name, so two owners holding
                // a category with the same name stay separate.
                foreach (var categoriesRow in md.Categories.Where( (one) => one._owner == ownersRow._id))
                {
                    var category = new Category() { Name = categoriesRow.name };
                    foreach (var customSettingsRow in md.CustomSettings.Where( (one) => one._category == categoriesRow._id))
                    {
                        var customSetting = new CustomSetting() { Type = (EspCustomSettingType)Enum.Parse( typeof( EspCustomSettingType), customSettingsRow.type), Visible = customSettingsRow.visible, ReadOnly = customSettingsRow.readOnly, Key = customSettingsRow.key, Caption = customSettingsRow.caption, CLCode = customSettingsRow.clCode, Description = customSettingsRow.description, Default = customSettingsRow._default, DefaultInch = customSettingsRow.defaultInch };
                        foreach (var userDefinedEnumRow in md.UserDefinedEnum.Where( (one) => one._customSetting == customSettingsRow._id))
                        {
                            // int.Parse needs the value column to hold integer text, for example
                            // "3" becomes 3; non-numeric text throws FormatException.
                            var constant = new Constant() { Caption = userDefinedEnumRow.caption, Key = userDefinedEnumRow.key, Value = int.Parse( userDefinedEnumRow.value) };
                            customSetting.UserDefinedEnum.Add( constant);
                        }
                        category.Add( customSetting);
                    }
                    owner.Add(category);
                }
                _data.CustomSettings.Add(owner);
            }

            return true;
        }

        /// <summary>
        /// Back and Next are enabled and Finish is hidden, because another page follows this one.
        /// </summary>
        private void CustomSettings_OnIdle()
        {
            btBack.Enabled = btNext.Visible = true;
            btFinish.Visible = false;

            btNext.Enabled = true;
        }

        #endregion

        #region Summary Dialog

        /// <summary>
        /// Returns to the custom-settings tab with its rows kept, so CustomSettings_Init does not
        /// regenerate them.
        /// </summary>
        private UltraTab Summary_Back()
        {
            return utpCustomSettings.Tab;
        }

        /// <summary>
        /// Rebuilds the summary each time the page is entered, then shows the stored choices for
        /// the four follow-up options.
        /// </summary>
        private void Summary_Init()
        {
            CreateProjectSummary();

            ceExportSummary.Checked = _data.SaveSummary;
            ceProjectFile.Checked = _data.OpenProject;
            ceMachineFile.Checked = _data.OpenMachine;
            ceControllerFile.Checked = _data.OpenController;
        }

        /// <summary>
        /// Checkbox states always go to _data, whatever the result, so leaving with Back and
        /// returning shows them again through Summary_Init; the application-wide defaults change
        /// only on OK.
        /// </summary>
        private bool Summary_Leave( DialogResult dlgResult)
        {
            if (!Enum.IsDefined( typeof( DialogResult), dlgResult))
                throw new InvalidEnumArgumentException( "dlgResult", (int)dlgResult, typeof( DialogResult));

            _data.SaveSummary = ceExportSummary.Checked;
            _data.OpenProject = ceProjectFile.Checked;
            _data.OpenMachine = ceMachineFile.Checked;
            _data.OpenController = ceControllerFile.Checked;

            if (dlgResult == DialogResult.OK)
            {
                Properties.Settings.Default.SaveSummaryAfterWizard = _data.SaveSummary;
                Properties.Settings.Default.OpenProjectAfterWizard = _data.OpenProject;
                Properties.Settings.Default.OpenMachineAfterWizard = _data.OpenMachine;
                Properties.Settings.Default.OpenControllerAfterWizard = _data.OpenController;
            }
            return true;
        }

        /// <summary>
        /// Finish replaces Next because no page follows the summary.
        /// </summary>
        private void Summary_OnIdle()
        {
            btBack.Enabled = true;
            btFinish.Visible = true;
            btNext.Visible = btNext.Enabled = false;
        }

        #endregion


        /// <summary>
        /// Adds one row per axis in enumeration order, all carrying the same title.
        /// </summary>
        private void AddAxesToGrid(IEnumerable<AxisInfo> axes, string title)
        {
            foreach (var axis in axes)
            {
                AddAxisToGrid(axis, title);
            }
        }

        /// <summary>
        /// Values go to AddAxesRow in the order id, kind as int, title, name, limit flag, lower,
        /// upper, rapid and max feedrate. axesGrid_InitializeRow reads cell 1 back as the kind, so
        /// the kind must stay second.
        /// </summary>
        private void AddAxisToGrid(AxisInfo axis, string title)
        {
            var axesRow = md.Axes.AddAxesRow(axis.Id, (int)axis.Kind, title, axis.Name,
                axis.UseLimits, axis.LowerLimit, axis.UpperLimit, axis.RapidFeedrate, axis.MaxFeedrate);
        }
        /// <summary>
        /// Copies the user-editable columns of a grid row back into the AxisInfo; Id and Kind are
        /// not written, so the axis keeps its identity and type.
        /// </summary>
        private static void UpdateAxis(MachineData.AxesRow row, AxisInfo axis)
        {
            axis.Name = row.name;
            axis.UseLimits = row.useLimits;
            axis.LowerLimit = row.lowerLimit;
            axis.UpperLimit = row.upperLimit;
            axis.RapidFeedrate = row.rapidFeedrate;
            axis.MaxFeedrate = row.maxFeedrate;
        }


        #region DefaultCustomSettings

        /// <summary>
        /// Replaces every custom-setting row with defaults read from an embedded XML resource
        /// picked by machine type, overwriting some defaults with axis or spindle names of the
        /// current machine. Tables are cleared children first, so no row is left pointing at a
        /// removed parent.
        /// </summary>
        private void CreateDefaultCustomSettings()
        {
            md.UserDefinedEnum.Clear();
            md.CustomSettings.Clear();
            md.Categories.Clear();
            md.Owners.Clear();

            // Suspends csGrid updates while many rows are added; the EndUpdate call at the end
            // resumes them.
            csGrid.BeginUpdate();

            // Only the first B-axis turret found is used. Null means the lathe has none, which
            // picks the indexed resource and changes how spindle names are assigned below.
            TurretInfo bAxisTurret = _data.Turrets.FirstOrDefault( (t) => t.Type == TurretType.BAxis);

            byte[] defaultSettings;
            if (_data.MachineType == MachineType.Milling)
            {
                // The rotary axes of head and table together choose the file. For example, one
                // rotary axis in the head and one in the table give 2 and select
                // SettingsMilling5x; more than three throw InvalidDataException.
                switch (_data.MillingAxes.Head.Concat(_data.MillingAxes.Table).Where( (a) => a.Kind == AxisKind.Rotary).ToArray().Length)
                {
                    case 0:
                        defaultSettings = Properties.Resources.SettingsMilling3x;
                        break;
                    case 1:
                        defaultSettings = Properties.Resources.SettingsMilling4x;
                        break;
                    case 2:
                        defaultSettings = Properties.Resources.SettingsMilling5x;
                        break;
                    case 3:
                        defaultSettings = Properties.Resources.SettingsMilling6x;
                        break;
                    default:
                        throw new InvalidDataException();
                }
            }
            else
            {
                defaultSettings = (bAxisTurret != null) ? Properties.Resources.SettingsLatheBAxis : Properties.Resources.SettingsLatheIndexed;
            }

            // The resource bytes are decoded as UTF-8, and a leading byte-order-mark character is
            // trimmed so XDocument.Parse starts at the XML itself.
            var settings = XDocument.Parse( Encoding.UTF8.GetString( defaultSettings).TrimStart( '\uFEFF')).Root;
            if (settings == null)
                settings = new XElement("");
            // Walks owner, category and setting elements in document order; each setting element
            // becomes one row.
            foreach (var owners in settings.Elements(A.j.fx( 98656)))
            {
                // Of the repeated child elements, the first that contains the given inner element
                // supplies the name; if none does, ownerName is null.
                var ownerName = owners.Elements(A.j.fx( 3352)).FirstOrDefault( (x) => x.Element(A.j.fx( 167307)) != null)?.Value;

                foreach (var categories in owners.Elements(A.j.fx( 98667)))
                {
                    var categoryName = categories.Elements(A.j.fx( 3352)).FirstOrDefault( (x) => x.Element(A.j.fx( 167307)) != null)?.Value;

                    foreach (var settingsRow in categories.Elements(A.j.fx( 98684)))
                    {
                        var key = settingsRow.Element(A.j.fx( 28112))?.Value;
                        // A missing element gives visible true and read-only false; when the
                        // element is present, only an exact, case-sensitive match with the
                        // compared string counts as set.
                        var visible = settingsRow.Element(A.j.fx( 98711))?.Value.Equals( A.j.fx( 98726)) ?? true;
                        var @readonly = settingsRow.Element(A.j.fx( 98735))?.Value.Equals( A.j.fx( 98726)) ?? false;

                        var type = settingsRow.Element(A.j.fx( 34123))?.Value;
                        var caption = settingsRow.Elements(A.j.fx( 98752)).FirstOrDefault( (x) => x.Element(A.j.fx( 167307)) != null)?.Value;

                        // When this element is absent a fixed fallback string is parsed instead;
                        // text that is not an integer throws FormatException.
                        var decimals = int.Parse(settingsRow.Element(A.j.fx( 98767))?.Value ?? A.j.fx(32008));

                        var description = settingsRow.Elements(A.j.fx( 86982)).FirstOrDefault( (x) => x.Element(A.j.fx( 167307)) != null)?.Value;
                        var defl = settingsRow.Element(A.j.fx( 22438))?.Value;
                        var unit = settingsRow.Element(A.j.fx( 98780))?.Value;

                        if (_data.MachineType == MachineType.Milling)
                        {
                            // Rotary axes are taken head first, then table, so the three type
                            // checks below map to the first, second and third rotary axis names.
                            // For example, head B and table C give C for the second check.
                            var allAxes = _data.MillingAxes.Head.Concat(_data.MillingAxes.Table).Where( (a) => a.Kind == AxisKind.Rotary).ToArray();
                            if (type == A.j.fx(98803))
                                defl = A.j.fx(98951);
                            else if (type == A.j.fx(98840))
                                defl = allAxes[0].Name;
                            else if (type == A.j.fx(98875))
                                defl = allAxes[1].Name;
                            else if (type == A.j.fx(98914))
                                defl = allAxes[2].Name;
                        }
                        else
                        {
                            // Every spindle's axis name joined with one separator, used as a
                            // default for the lathe settings below.
                            var allSpindlesString = string.Join( A.j.fx( 28864), _data.Spindles.Select( (s) => s.SpindleAxis.Name));

                            if (type == A.j.fx(98803))
                            {
                                defl = A.j.fx(98954);
                            }
                            else if (type == A.j.fx(98840))
                            {
                                // With a B-axis turret, the first axis-type default names the B
                                // axis and the second lists the spindles; without one, the first
                                // lists the spindles and the second keeps the XML default.
                                if (bAxisTurret != null)
                                    defl = bAxisTurret.DiskOrBAxis.Name;
                                else
                                    defl = allSpindlesString;
                            }
                            else if (type == A.j.fx(98875))
                            {
                                if (bAxisTurret != null)
                                    defl = allSpindlesString;
                            }
                        }

                        // Owner rows are reused by name, so several owner elements with the same
                        // name merge under one row.
                        var ownersRow = md.Owners.FirstOrDefault( (one) => one.name == ownerName) ?? md.Owners.AddOwnersRow( ownerName);

                        // Categories are looked up by name within the owner, so equal names under
                        // different owners get separate rows.
                        var categoriesRow = md.Categories.FirstOrDefault( (one) => one.name == categoryName && one._owner == ownersRow._id);
                        if (categoriesRow == null)
                            categoriesRow = md.Categories.AddCategoriesRow( ownersRow, categoryName);

                        // Setting rows are not deduplicated: each setting element adds a new row.
                        var settingsRowAdded = md.CustomSettings.AddCustomSettingsRow( categoriesRow, caption, description, visible, @readonly, decimals, key, type, defl, unit);

                        // Enum entries are optional. Each child adds one row linked to the setting
                        // just added, and its value stays text until CustomSettings_Leave parses
                        // it.
                        var enums = settingsRow.Element(A.j.fx( 98957));
                        if (enums != null)
                        {
                            foreach (var userDefinedEnumRow in enums.Elements())
                            {
                                var key1 = userDefinedEnumRow.Element(A.j.fx( 34123))?.Value;
                                var caption1 = userDefinedEnumRow.Element(A.j.fx( 98752))?.Value;
                                var value = userDefinedEnumRow.Element(A.j.fx( 34130))?.Value;

                                var constant = md.UserDefinedEnum.AddUserDefinedEnumRow( settingsRowAdded, key1, caption1, value);
                            }
                        }
                    }
                }
            }

            csGrid.EndUpdate( true);
        }

        #endregion

        /// <summary>
        /// Moves the first selected item up one place by removing it and reinserting it at index -
        /// 1, then reselects it so repeated clicks keep moving the same item. Needs at least one
        /// selected item.
        /// </summary>
        private static void btAxUp( UltraListView view)
        {
            var index = view.SelectedItems[0].Index;
            var item = view.Items[index];
            view.Items.RemoveAt( index);
            view.Items.Insert( index - 1, item);
            view.SelectedItems.Add( item);
        }

        /// <summary>
        /// Same as btAxUp but reinserts at index + 1.
        /// </summary>
        private static void btAxDown( UltraListView view)
        {
            var index = view.SelectedItems[0].Index;
            var item = view.Items[index];
            view.Items.RemoveAt( index);
            view.Items.Insert( index + 1, item);
            view.SelectedItems.Add( item);
        }

        private void btAxHeadDown_Click(object sender, EventArgs e)
        {
            btAxDown( lvMillAxesHead);
        }

        private void btAxHeadUp_Click(object sender, EventArgs e)
        {
            btAxUp( lvMillAxesHead);
        }

        private void btAxTableDown_Click(object sender, EventArgs e)
        {
            btAxDown( lvMillAxesTable);
        }

        /// <summary>
        /// Shows the stations group only for indexable turrets and the tool-spindle group only for
        /// B-axis turrets, then writes the chosen type to the turret at turretIndex.
        /// </summary>
        private void cbTurretType_ValueChanged(object sender, EventArgs e)
        {
            gbStations.Visible = (TurretType)cbTurretType.Value == TurretType.Indexable;
            gbBAxisToolSpindleSettings.Visible = (TurretType)cbTurretType.Value == TurretType.BAxis;

            var turretInfo = _data.Turrets[turretIndex];

            turretInfo.Type = (TurretType)cbTurretType.Value;

            if (turretInfo.Type == TurretType.BAxis)
            {
                // Missing tool-spindle and axis names are filled from format strings using the
                // turret index, so the list entry added below always has a name.
                if (string.IsNullOrEmpty( turretInfo.ToolSpindle.SpindleName))
                    turretInfo.ToolSpindle.SpindleName = String.Format(A.j.fx( 98125), turretInfo.Index);

                if (!turretInfo.ToolSpindle.SpindleAxis.HasName)
                    turretInfo.ToolSpindle.SpindleAxis.Name = String.Format(A.j.fx( 98152), turretInfo.Index);

                // The tool-spindle axis appears as a disabled entry. The else branch finds it
                // again by its disabled state, and lvTurretAxesAvailable_ItemDoubleClick inserts
                // before the last entry so it stays at the end.
                var lviItem = lvTurretAxes.Items.Add( string.Format( A.j.fx( 9560), turretInfo.ToolSpindle.SpindleAxis.Name), string.Format( A.j.fx( 9560), turretInfo.ToolSpindle.SpindleAxis.Name));
                lviItem.Appearance.Image = Properties.Resources.RotationAxis;
                lviItem.Enabled = false;

                InitDragDrop( new Tuple<UltraListView, bool>( lvTurretAxes, true), new Tuple<UltraListView, bool>( lvTurretAxesAvailable, false));
            }
            else
            {
                // Removes the first disabled entry, which is the tool-spindle axis added when the
                // type was B-axis.
                var lastVirtAxItem = lvTurretAxes.Items.OfType<UltraListViewItem>().FirstOrDefault( (lvi) => !lvi.Enabled);
                if (lastVirtAxItem != null)
                    lvTurretAxes.Items.Remove( lastVirtAxItem);

                InitDragDrop( new Tuple<UltraListView, bool>( lvTurretAxes, false), new Tuple<UltraListView, bool>( lvTurretAxesAvailable, false));
            }
        }

        private void btAxTableUp_Click(object sender, EventArgs e)
        {
            btAxUp( lvMillAxesTable);
        }


        /// <summary>
        /// Shared by the head and table lists: the double-clicked item goes back to the available
        /// list.
        /// </summary>
        private void lvMillAxes_ItemDoubleClick(object sender, ItemDoubleClickEventArgs e)
        {
            ((UltraListView)sender).Items.Remove(e.Item);
            lvMillAxesAvailable.Items.Add( e.Item);
        }

        private void btAxTurretUp_Click(object sender, EventArgs e)
        {
            btAxUp( lvTurretAxes);
        }

        private void btAxTurretDown_Click(object sender, EventArgs e)
        {
            btAxDown( lvTurretAxes);
        }

        private void lvTurretAxes_ItemDoubleClick(object sender, ItemDoubleClickEventArgs e)
        {
            lvTurretAxes.Items.Remove( e.Item);
            lvTurretAxesAvailable.Items.Add( e.Item);
        }

        /// <summary>
        /// For any type other than Indexable, the new axis goes before the last entry. For example,
        /// with X, Z and the disabled spindle axis (count 3) it is inserted at 2, giving X, Z, new
        /// axis, spindle axis. Indexable turrets simply append.
        /// </summary>
        private void lvTurretAxesAvailable_ItemDoubleClick(object sender, ItemDoubleClickEventArgs e)
        {
            var turret = _data.Turrets[turretIndex];

            if (turret == null)
                return;

            lvTurretAxesAvailable.Items.Remove( e.Item);

            if (turret.Type == TurretType.Indexable)
                lvTurretAxes.Items.Add( e.Item);
            else
                lvTurretAxes.Items.Insert( lvTurretAxes.Items.Count - 1, e.Item);
        }

        private void btAxSpindleUp_Click(object sender, EventArgs e)
        {
            btAxUp( lvSpindleAxes);
        }

        private void btAxSpindleDown_Click(object sender, EventArgs e)
        {
            btAxDown( lvSpindleAxes);
        }

        private void lvSpindleAxes_ItemDoubleClick(object sender, ItemDoubleClickEventArgs e)
        {
            lvSpindleAxes.Items.Remove( e.Item);
            lvSpindleAxesAvailable.Items.Add( e.Item);
        }

        /// <summary>
        /// Inserts before the last entry so that entry stays last; with three items, the new one
        /// lands at index 2.
        /// </summary>
        private void lvSpindleAxesAvailable_ItemDoubleClick(object sender, ItemDoubleClickEventArgs e)
        {
            lvSpindleAxesAvailable.Items.Remove( e.Item);
            lvSpindleAxes.Items.Insert(lvSpindleAxes.Items.Count - 1, e.Item );
        }

        private void btAxTailstockUp_Click(object sender, EventArgs e)
        {
            btAxUp( lvTailstockAxes);
        }

        private void btAxTailstockDown_Click(object sender, EventArgs e)
        {
            btAxDown( lvTailstockAxes);
        }

        private void lvTailstockAxes_ItemDoubleClick(object sender, ItemDoubleClickEventArgs e)
        {
            lvTailstockAxes.Items.Remove( e.Item);
            lvTailstockAxesAvailable.Items.Add( e.Item);
        }

        /// <summary>
        /// Tailstock axes are appended, with no entry kept at the end.
        /// </summary>
        private void lvTailstockAxesAvailable_ItemDoubleClick(object sender, ItemDoubleClickEventArgs e)
        {
            lvTailstockAxesAvailable.Items.Remove( e.Item);
            lvTailstockAxes.Items.Add( e.Item);
        }


        private void axesGrid_InitializeLayout(object sender, InitializeLayoutEventArgs e)
        {
        }

        /// <summary>
        /// Expands every group-by row so grouped axes are visible without clicking.
        /// </summary>
        private void axesGrid_InitializeGroupByRow(object sender, InitializeGroupByRowEventArgs e)
        {
            e.Row.Expanded = true;
        }

        /// <summary>
        /// Sets per-row state when rows load. The icon follows the kind in cell 1, the unit filter
        /// goes on the lower-limit column, and both limit columns can be edited only while the
        /// limits checkbox is set, the same rule axesGrid_CellChange applies.
        /// </summary>
        private void axesGrid_InitializeRow(object sender, InitializeRowEventArgs e)
        {
            var axisKind = (AxisKind)e.Row.Cells[1].Value;
            e.Row.Cells[A.j.fx( 6327)].Appearance.Image = (axisKind == AxisKind.Linear) ? Properties.Resources.LinearAxis : Properties.Resources.RotationAxis;
            e.Row.Cells[A.j.fx( 85597)].EditorResolved.DataFilter = new UnitDataFilter();

            var limits = (bool)e.Row.Cells[A.j.fx( 85578)].Value;
            e.Row.Cells[A.j.fx( 85618)].Activation = limits ? Activation.AllowEdit: Activation.NoEdit;
            e.Row.Cells[A.j.fx( 85597)].Activation = limits ? Activation.AllowEdit : Activation.NoEdit;
        }

        private void axesGrid_CellChange(object sender, CellEventArgs e)
        {
            // Only the limits checkbox column matters. The editor's value is read because the
            // cell's own value is not yet committed while the edit is in progress.
            if (!e.Cell.Column.Key.Equals( A.j.fx( 85578)))
                return;

            var limits = (bool)e.Cell.EditorResolved.Value;
            e.Cell.Row.Cells[A.j.fx( 85618)].Activation = limits ? Activation.AllowEdit : Activation.NoEdit;
            e.Cell.Row.Cells[A.j.fx( 85597)].Activation = limits ? Activation.AllowEdit : Activation.NoEdit;
        }

        /// <summary>
        /// Rejects a row whose limits are on and whose upper limit is below the lower one. For
        /// example, lower 10 with upper 5 is refused with an error message, while equal values, or
        /// limits turned off, pass.
        /// </summary>
        private void axesGrid_BeforeRowUpdate(object sender, CancelableRowEventArgs e)
        {
            var limits = (bool)e.Row.Cells[A.j.fx( 85578)].Value;
            var upper = (double)e.Row.Cells[A.j.fx( 85618)].Value;
            var lower = (double)e.Row.Cells[A.j.fx( 85597)].Value;
            e.Cancel = limits && upper < lower;

            if (e.Cancel)
                MessageBox.Show(this, ALDATO.Properties.Resources.MSG_AxisLimitsInconsistancy, ALDATO.Properties.Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        private void csGrid_InitializeLayout(object sender, InitializeLayoutEventArgs e)
        {
        }
    }
}
