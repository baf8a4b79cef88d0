/*
 * A multi-page wizard dialog that collects machine and project settings into a WizardData object,
 * page by page. Moving between pages goes through the form's closing event. The OK, Yes and No
 * results are caught there, and per-page handlers named after the selected tab's key (such as
 * Key_Leave, Key_Next, Key_Back, Key_Init and Key_OnIdle) are found by reflection and called. A
 * page without a handler falls back to a default. Auto-filled names stop overwriting a field once
 * the user has typed into it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinForm;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinListView;
using Infragistics.Win.UltraWinMaskedEdit;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinToolTip;
using ALDATO.Design;
using ALDATO.Properties;
using Microsoft.WindowsAPICodePack.Dialogs;
using ALDATO.Dialogs.Helpers;
using Resources = ALDATO.Properties.Resources;

namespace ALDATO.Dialogs
{
    public partial class MachineWizard : Form
    {
        /// <summary>
        /// Holds every value gathered by the pages; page handlers read it to pick the next page and
        /// to refill their controls.
        /// </summary>
        private WizardData _data;
        /// <summary>
        /// Set on the first key press in the project name box and never cleared here; once set,
        /// choosing a folder no longer overwrites the project name.
        /// </summary>
        private bool teProjectNameEdited;
        /// <summary>
        /// Same rule for the controller name: once set, a changed machine name is no longer copied
        /// into the controller name.
        /// </summary>
        private bool teControllerNameEdited;
        private ValidatingEventArgs lastValidatingEventArgs;
        /// <summary>
        /// The turret, spindle and steady rest positions are reset to 0 by CommonSettings_Next
        /// before it moves to the matching page.
        /// </summary>
        private int turretIndex;
        private int spindleIndex;
        private int steadyRestIndex;
        private readonly Font boldFont;
        private readonly Font normalFont;
        private readonly Font sectionFont;
        private readonly Font subSectionFont;
        private readonly Font titleFont;
        private string dataFile;
        private UltraGroupBox gbBAxisToolSpindleSettings;

        /// <summary>
        /// Supplies the base window title that mainTabControl_SelectedTabChanged puts in front of
        /// the tab text.
        /// </summary>
        private readonly ComponentResourceManager resources = new ComponentResourceManager(typeof(MachineWizard));
        /// <summary>
        /// Three fixed slots each for drag sources and drop targets, filled and replaced together
        /// by InitDragDrop.
        /// </summary>
        private readonly DragDropManager[] dragManager = new DragDropManager[3];
        private readonly DragDropManager[] dropManager = new DragDropManager[3];
        /// <summary>
        /// Cache of reflected page handlers, keyed by method name alone; a failed lookup is stored
        /// as null too, so a missing handler is searched for only once.
        /// </summary>
        private readonly Dictionary<string, MethodInfo> methodInfos = new Dictionary<string, MethodInfo>();

        public MachineWizard()
        {
            InitializeComponent();

            // Puts the B-axis settings group at the same height as the stations group, so the two
            // can occupy the same spot on the page.
            gbBAxisToolSpindleSettings.Top = gbStations.Top;

            // fonts of the summary, in the form's family
            normalFont = new Font(Font.FontFamily, 10.0f);
            boldFont = new Font(normalFont, FontStyle.Bold);
            sectionFont = new Font(normalFont.FontFamily, normalFont.Size * 1.8f, FontStyle.Bold | FontStyle.Underline);
            subSectionFont = new Font(normalFont.FontFamily, normalFont.Size * 1.2f, FontStyle.Underline);
            titleFont = new Font(normalFont.FontFamily, normalFont.Size * 2.0f, FontStyle.Bold);

            // Combo items are bound to enum values by position, so the designer lists must hold at
            // least two items in this order.
            cbTurretType.ValueList.ValueListItems[0].DataValue = TurretType.Indexable;
            cbTurretType.ValueList.ValueListItems[1].DataValue = TurretType.BAxis;
            foreach (var cb in new[] { cbNumberDirection, cbSpindlePosDir, cbMillToolPosDir, cbBAxisToolPosDir })
            {
                cb.ValueList.ValueListItems[0].DataValue = Direction.CW;
                cb.ValueList.ValueListItems[1].DataValue = Direction.CCW;
            }
            cbHolderOrientation.ValueList.ValueListItems[0].DataValue = HolderOrientation.Radial;
            cbHolderOrientation.ValueList.ValueListItems[1].DataValue = HolderOrientation.Axial;

            // The after-finish choices start from the persisted user settings.
            _data = new WizardData {
                SaveSummary = Settings.Default.SaveSummaryAfterWizard,
                OpenProject = Settings.Default.OpenProjectAfterWizard,
                OpenMachine = Settings.Default.OpenMachineAfterWizard,
                OpenController = Settings.Default.OpenControllerAfterWizard,
            };

            // TRICK: ultragrid does not support modifying the key action mappings from the GUI designer
            // -> we don't get along well with the default behaviour of the Enter key
            // -> implement that by action mapping -> LeaveModeAndMoveToNextCell (for the time being)
            axesGrid.KeyActionMappings.Add(new GridKeyActionMapping(Keys.Enter, UltraGridAction.LeaveModeAndMoveToNextCell, 0, UltraGridState.InEdit, SpecialKeys.All, 0));
            csGrid.KeyActionMappings.Add(new GridKeyActionMapping(Keys.Enter, UltraGridAction.LeaveModeAndMoveToNextCell, 0, UltraGridState.InEdit, SpecialKeys.All, 0));

            // Runs last because it reads _data, which must already exist when the controls are
            // filled.
            CommonSettings_Init();
        }

        #region Drag and Drop Disposition for the selected Axes tab

        /// <summary>
        /// For each of the three slots, the old managers are disposed and new ones are built for
        /// the list view at that index. Slots beyond the number of list views passed in are
        /// disposed but not rebuilt, and list views past the third are ignored. The Boolean in each
        /// tuple is passed unchanged to the drop target.
        /// </summary>
        private void InitDragDrop(params Tuple<UltraListView, bool>[] listViews)
        {
            for (int i = 0; i < dragManager.Length; i++)
            {
                dragManager[i]?.Dispose();
                if (listViews.Length > i)
                {
                    dragManager[i] = new DragDropManager(new WinListViewDragSource(listViews[i].Item1))
                    {
                        SupportedDragDropEffects = DragDropEffects.Move
                    };
                }
                dropManager[i]?.Dispose();
                if (listViews.Length > i)
                {
                    dropManager[i] = new DragDropManager(new WinListViewDropTarget(listViews[i].Item1, listViews[i].Item2))
                    {
                        SupportedDragDropEffects = DragDropEffects.Move
                    };
                }
            }
        }

        #endregion Drag and Drop Disposition for the selected Axes tab

        void osMillLathe_ValueChanged(object sender, EventArgs e)
        {
            // The lathe properties group is enabled only while the selected machine type is
            // Turning.
            gbLatheProps.Enabled = (int)osMillLathe.Value == (int)MachineType.Turning;
        }

        private void teProjectName_ValueChanged(object sender, EventArgs e)
        {
            _data.ProjectName = (string)teProjectName.Value;
        }

        private void teControllerName_ValueChanged(object sender, EventArgs e)
        {
            _data.ControllerName = (string)teControllerName.Value;
        }

        /// <summary>
        /// Opens a folder picker. It returns without changes if the picker is cancelled or the
        /// folder does not exist. A non-empty folder needs a Yes on a warning whose default button
        /// is No.
        /// </summary>
        private void teProjectLocation_EditorButtonClick(object sender, EditorButtonEventArgs e)
        {
            using (var dialog = Program.CreateOpenFileDialog(Resources.MSG_SelectProjectLocation))
            {
                dialog.InitialDirectory = Settings.Default.LastProjectLocation;
                dialog.IsFolderPicker = true;

                if (dialog.ShowDialog() != CommonFileDialogResult.Ok) { return; }
                if (!Directory.Exists(dialog.FileName)) { return; }

                if (Directory.GetFileSystemEntries(dialog.FileName).Any())
                {
                    if (MessageBox.Show(this,
                                        Resources.MSG_ProjectDirNotEmpty,
                                        Resources.AppName,
                                        MessageBoxButtons.YesNo,
                                        MessageBoxIcon.Warning,
                                        MessageBoxDefaultButton.Button2) == DialogResult.No)
                    { return; }
                }

                // The chosen path goes both to the box and to _data, and it also becomes the box's
                // tooltip so a long path can be read in full.
                teProjectLocation.Text = _data.ProjectLocation = dialog.FileName;
                teControllerName.Appearance.BorderColor = System.Drawing.Color.Empty;

                UltraToolTipInfo toolTip = ttm.GetUltraToolTip(teProjectLocation);
                toolTip.ToolTipText = _data.ProjectLocation;
                ttm.SetUltraToolTip(teProjectLocation, toolTip);

                if (teProjectNameEdited) { return; }

                // The project name defaults to the folder's last segment, so picking a folder
                // ending in Lathe1 yields the name Lathe1.
                _data.ProjectName = Path.GetFileName(dialog.FileName);
                teProjectName.Text = _data.ProjectName;
            }
        }

        private void teMachineName_ValueChanged(object sender, EventArgs e)
        {
            _data.MachineName = (string)teMachineName.Value;
            if (!string.IsNullOrEmpty((string)teMachineName.Value))
            {
                // The controller name is derived from the machine name through a format string
                // only while the user has not typed into the controller name box.
                if (!teControllerNameEdited)
                {
                    // A machine neve alapján próbálkozunk a controller nevére
                    teControllerName.Value = string.Format(GfxMaterialLathe_BalusterLathe.GdmlSchema.TableFat.Name, teMachineName.Value);
                }
            }
        }

        private void teProjectName_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Any key press counts as an edit, even one that leaves the text unchanged.
            teProjectNameEdited = true;
        }

        private void teControllerName_KeyPress(object sender, KeyPressEventArgs e)
        {
            teControllerNameEdited = true;
        }

        /// <summary>
        /// Looks up a non-public instance method named key whose parameters match the runtime types
        /// of args, calls it, and casts the result to T. The first lookup for a key is cached, so
        /// its parameter types decide the method for every later call under that key. If no method
        /// is found, a trace line is written and defaultValue is returned. A handler returning
        /// another type makes the cast throw.
        /// </summary>
        private T Invoke<T>(string key, T defaultValue, params object[] args)
        {
            MethodInfo mi;
            if (!methodInfos.TryGetValue(key, out mi))
            {
                var types = args.Select(o => o.GetType()).ToArray();

                methodInfos[key] = mi = GetType().GetMethod(key, BindingFlags.Instance | BindingFlags.NonPublic, null, types, null);

                if (mi == null)
                {
                    Trace.WriteLine($"'{typeof(T).Name} {key}'" +
                                    $" with params '{string.Join(", ", types.Select(t => t.Name))}'" +
                                    $" not found!");
                }
            }

            if (mi != null) { return (T)mi.Invoke(this, args); }
            return defaultValue;
        }

        /// <summary>
        /// Same lookup and cache as Invoke&lt;T&gt;, for handlers with no return value; a missing
        /// handler is only traced.
        /// </summary>
        private void Invoke(string key, params object[] args)
        {
            MethodInfo mi;
            if (!methodInfos.TryGetValue(key, out mi))
            {
                var types = args.Select(o => o.GetType()).ToArray();

                methodInfos[key] = mi = GetType().GetMethod(key, BindingFlags.Instance | BindingFlags.NonPublic, null, types, null);

                if (mi == null)
                {
                    Trace.WriteLine($"'{key}'" +
                                    $" with params '{string.Join(", ", types.Select(t => t.Name))}'" +
                                    $" not found!");
                }
            }

            if (mi != null) { mi.Invoke(this, args); }
        }

        /// <summary>
        /// Application.Idle is a static event, so the subscription made here keeps the form
        /// referenced until MachineWizzard_FormClosed removes it.
        /// </summary>
        private void MachineWizzard_Load(object sender, EventArgs e)
        {
            Application.Idle += MachineWizzard_OnIdle;
        }

        private void MachineWizzard_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The result set by the button that closed the dialog decides the action: OK finishes,
            // Yes moves forward, No moves back.
            switch (DialogResult)
            {
                case DialogResult.OK:
                    // _Leave receives the DialogResult, so a handler must take a DialogResult
                    // parameter to be found, and it can tell finishing apart from paging.
                    if (Invoke<bool>($"{mainTabControl.SelectedTab.Key}_Leave", true, DialogResult))
                    {
                        // Files are created only when the current tab's _Leave accepts, or
                        // when that tab has no such handler, since the default is true. Otherwise
                        // the close is cancelled.
                        CreateFiles();
                    }
                    else { e.Cancel = true; }
                    break;
                case DialogResult.Yes:
                    // Cancel the close first so the dialog stays open while moving to the next
                    // tab. If the current tab's _Leave refuses, the wizard stays on the same
                    // tab and no _Init is raised.
                    e.Cancel = true;
                    if (Invoke<bool>($"{mainTabControl.SelectedTab.Key}_Leave", true, DialogResult))
                    {
                        // With no _Next handler, the current tab is kept as the default.
                        mainTabControl.SelectedTab = Invoke<UltraTab>($"{mainTabControl.SelectedTab.Key}_Next", mainTabControl.SelectedTab);
                    }
                    else { return; }
                    // _Init runs on the newly selected tab, or again on the same tab when it did
                    // not change.
                    Invoke($"{mainTabControl.SelectedTab.Key}_Init");
                    break;
                case DialogResult.No:
                    e.Cancel = true;
                    if (Invoke<bool>($"{mainTabControl.SelectedTab.Key}_Leave", true, DialogResult))
                    {
                        // Same as Next, but walks backwards through the _Back handler. With no
                        // handler the selection does not change.
                        mainTabControl.SelectedTab = Invoke<UltraTab>($"{mainTabControl.SelectedTab.Key}_Back", mainTabControl.SelectedTab);
                    }
                    else { return; }
                    Invoke($"{mainTabControl.SelectedTab.Key}_Init");
                    break;
                // Closed by its window caption: Mono leaves the result None where Windows gives Cancel.
                case DialogResult.None:
                case DialogResult.Cancel:
                    break;
                // Any other result, such as Abort or Retry, throws.
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        private void MachineWizzard_OnIdle(object sender, EventArgs e)
        {
            // Runs on every idle pass of the message loop. When no tab is selected, the key
            // becomes just _OnIdle. Thanks to the cache, reflection searches only on the first
            // pass for each key.
            Invoke($"{mainTabControl.SelectedTab?.Key}_OnIdle");
        }

        private void mainTabControl_SelectedTabChanged(Object sender, SelectedTabChangedEventArgs e)
        {
            // The title becomes the base title, a dash, and the current tab's text.
            Text = string.Format("{0} - {1}", resources.GetString("$this.Text"), mainTabControl.SelectedTab.Text);
        }

        private void MachineWizzard_FormClosed(object sender, FormClosedEventArgs e)
        {
            Application.Idle -= MachineWizzard_OnIdle;
        }

        private void uv_Validating(object sender, ValidatingEventArgs e)
        {
            // Keeps only the most recent validation arguments, each call replacing the one before.
            lastValidatingEventArgs = e;
        }

        /// <summary>
        /// Reads only _data, not the controls. A milling machine goes straight to the milling axes
        /// page. A turning machine goes to the first existing item in this order: turrets,
        /// spindles, tailstock, steady rests, and otherwise the axes page. For example, a turning
        /// machine with no turrets and two spindles lands on the spindle page with spindleIndex 0.
        /// </summary>
        private UltraTab CommonSettings_Next()
        {
            // ha maró
            if (_data.MachineType == MachineType.Milling)
            {
                // ugrik a koordinátákhoz
                return utpMillingAxes.Tab;
            }
            // ha esztergagép és van revolever
            else
                if (_data.Turrets.Count > 0)
            {
                // revolveres lapra lép
                turretIndex = 0;
                return utpTurret.Tab;
            }
            // ha esztergagép van orsó és nincs revolver
            else
                    if (_data.Spindles.Count > 0)
            {
                // orsós lapra lép
                spindleIndex = 0;
                return utpSpindle.Tab;
            }
            // ha van hátsófej
            else
                        if (_data.TailstockInfo != null)
            {
                // hátsófej fülre lép
                return utpTailstock.Tab;
            }
            // ha van Steady Reszt
            else
                            if (_data.SteadyRests.Count > 0)
            {
                // lünetta lapra lép
                steadyRestIndex = 0;
                return utpSteadyRest.Tab;
            }
            else
            // a koordináták lapra
            { return utpAxes.Tab; }
        }

        /// <summary>
        /// Copies _data back into the common page's controls. It is called from the constructor and
        /// whenever this page is entered through its _Init handler. The check boxes are ticked when
        /// the matching info object is present.
        /// </summary>
        private void CommonSettings_Init()
        {
            osMillLathe.Value = (int)_data.MachineType;
            cbHasTailstock.Checked = (_data.TailstockInfo != null);
            cbHasBarFeeder.Checked = (_data.BarFeederInfo != null);
            cbHasPartCatcher.Checked = (_data.PartCatcherInfo != null);

            teProjectLocation.Value = _data.ProjectLocation;
            teProjectName.Value = _data.ProjectName;
            teMachineName.Value = _data.MachineName;
            teControllerName.Value = _data.ControllerName;

            // The turret and spindle counts show at least 1, so an empty list shows 1; the steady
            // rest count may show 0.
            meNumberOfTurrets.Value = Math.Max(1, _data.Turrets.Count);
            meNumberOfSpindles.Value = Math.Max(1, _data.Spindles.Count);
            meNumberOfSteadyRests.Value = _data.SteadyRests.Count;
        }
    }
}
