/*
 * Holds the page handlers of a machine setup wizard. Each page has a Leave handler that copies its
 * controls into the shared `_data` object and can refuse to leave, an OnIdle handler that sets the
 * navigation and move buttons, and, where needed, Init, Next and Back handlers that fill lists and
 * return the tab to show next. The common settings page decides the machine type and resizes the
 * turret, spindle and steady rest lists that the turning pages later step through with
 * `turretIndex`, `spindleIndex` and `steadyRestIndex`. The milling axes page fills three list
 * views from `_data` or from an imported mill setup, and writes their order back on leave.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using Infragistics.Win;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinListView;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.Misc;

namespace ALDATO.Dialogs
{
    partial class MachineWizard
    {
        /// <summary>
        /// Copies the first page into `_data` and returns true for every defined result other than
        /// No, so this page never refuses to leave; on-screen checks happen only through OnIdle
        /// disabling Next.
        /// </summary>
        private bool CommonSettings_Leave(DialogResult dlgResult)
        {
            // No is rejected outright, while Yes, Cancel and the other defined results all go
            // through the same copy.
            if (dlgResult == DialogResult.No) { throw new InvalidOperationException(); }
            if (!Enum.IsDefined(typeof(DialogResult), dlgResult))
            {
                throw new InvalidEnumArgumentException("dlgResult", (Int32)dlgResult, typeof(DialogResult));
            }

            // The option set holds a boxed Int32, so it is unboxed as Int32 first and then
            // converted; casting straight to MachineType would fail to unbox.
            _data.MachineType = (MachineType)(Int32)osMillLathe.Value;

            // A checked option keeps any existing info object, so settings made on its page
            // survive a round trip; unchecking sets it to null, which later pages test to skip the
            // option.
            _data.TailstockInfo = cbHasTailstock.Checked ? _data.TailstockInfo ?? new TailstockInfo() : null;
            _data.BarFeederInfo = cbHasBarFeeder.Checked ? _data.BarFeederInfo ?? new BarFeederInfo() : null;
            _data.PartCatcherInfo = cbHasPartCatcher.Checked ? _data.PartCatcherInfo ?? new PartCatcherInfo() : null;

            // The casts expect string values; a null editor value stays null, which
            // CommonSettings_OnIdle treats as empty.
            _data.ProjectLocation = (String)teProjectLocation.Value;
            _data.ProjectName = (String)teProjectName.Value;
            _data.MachineName = (String)teMachineName.Value;
            _data.ControllerName = (String)teControllerName.Value;

            if (_data.MachineType == MachineType.Turning)
            {
                var numT = (Int32)meNumberOfTurrets.Value;
                // Lists grow by appending and shrink from the end, so entries at lower positions
                // keep their settings. For example, 3 turrets reduced to 1 removes the entries at
                // 2 and then 1.
                while (_data.Turrets.Count < numT)
                {
                    _data.Turrets.Add(new TurretInfo());
                }
                while (_data.Turrets.Count > numT)
                {
                    _data.Turrets.RemoveAt(_data.Turrets.Count - 1);
                }

                var numS = (Int32)meNumberOfSpindles.Value;
                while (_data.Spindles.Count < numS)
                {
                    // Only newly added spindles get clockwise as positive direction; existing
                    // spindles keep whatever was set.
                    var si = new SpindleInfo
                    {
                        PositiveDirection = Direction.CW,
                    };
                    _data.Spindles.Add(si);
                }
                while (_data.Spindles.Count > numS)
                {
                    _data.Spindles.RemoveAt(_data.Spindles.Count - 1);
                }

                var numSR = (Int32)meNumberOfSteadyRests.Value;
                while(_data.SteadyRests.Count < numSR)
                {
                    _data.SteadyRests.Add(new SteadyRestInfo());
                }
                while (_data.SteadyRests.Count > numSR)
                {
                    _data.SteadyRests.RemoveAt(_data.SteadyRests.Count - 1);
                }
                
                //default name content
                for (int i = 0; i < _data.Turrets.Count; ++i)
                {
                    // Index is 1-based and is rewritten on every leave, so numbering stays
                    // contiguous after entries are removed. A name is only filled when empty, so
                    // the second turret becomes "Turret 2" unless the user named it.
                    var turret = _data.Turrets[i];
                    turret.Index = i + 1;
                    if (String.IsNullOrEmpty(turret.Name))
                    {
                        turret.Name = String.Format("Turret {0}", i + 1);
                    }
                }
                for (int i = 0; i < _data.Spindles.Count; ++i)
                {
                    var spindle = _data.Spindles[i];
                    spindle.Index = i + 1;
                    if (String.IsNullOrEmpty(spindle.SpindleName))
                    {
                        spindle.SpindleName = String.Format("Spindle {0}", i + 1);
                    }
                    // The spindle axis gets C1, C2 and so on only when the axis object exists and
                    // has no name yet.
                    if (spindle.SpindleAxis != null && !spindle.SpindleAxis.HasName)
                    {
                        spindle.SpindleAxis.Name = String.Format("C{0}", i + 1);
                    }
                    if (i != 0) //main spindle doesn't use linear axis
                    {
                        if (spindle.UsedAxes.Count == 0)
                        {
                            // Spindle 2 gets a single Z2 axis with limits of plus or minus 100 and
                            // both feedrates 200, but only when it has no axes yet.
                            spindle.UsedAxes.Add(new AxisInfo(Axis.Z, String.Format("Z{0}", i + 1))
                            {
                                UseLimits = true,
                                UpperLimit = 100.0,
                                LowerLimit = -100.0,
                                RapidFeedrate = 200.0,
                                MaxFeedrate = 200.0
                            });
                        }
                        // Every spindle after the first has RatioRPM overwritten with -1.0 on each
                        // leave, whatever value it held.
                        spindle.RatioRPM = -1.0;
                    }
                }
                for (int i = 0; i < _data.SteadyRests.Count; ++i)
                {
                    var stdrest = _data.SteadyRests[i];
                    stdrest.Index = i + 1;
                    if (String.IsNullOrEmpty(stdrest.SteadyRestName))
                    {
                        stdrest.SteadyRestName = String.Format("Steady Rest {0}", i + 1);
                    }
                    // Steady rest axes are named from the loop position, so steady rest 1 gets Z1,
                    // even though spindle 2 also defaults to Z2.
                    if (stdrest.UsedAxes.Count == 0)
                    {
                        stdrest.UsedAxes.Add(new AxisInfo(Axis.Z, String.Format("Z{0}", i + 1))
                        {
                            UseLimits = true,
                            UpperLimit = 100.0,
                            LowerLimit = -100.0,
                            RapidFeedrate = 200.0,
                            MaxFeedrate = 200.0
                        });
                    }
                }

                
                //default positions
                if (_data.TailstockInfo?.UsedAxes.Count == 0)
                {
                    // The null-conditional makes the comparison null when there is no tailstock,
                    // and null == 0 is false, so this only runs for an existing tailstock with no
                    // axes. Its axis is always named Z2.
                    _data.TailstockInfo.UsedAxes.Add(new AxisInfo(Axis.Z, "Z2")
                    {
                        UseLimits = true,
                        UpperLimit = 100.0,
                        LowerLimit = -100.0,
                        RapidFeedrate = 200.0,
                        MaxFeedrate = 200.0
                    });
                }
                

                // A turning machine drops the milling setup. If the user switches back to milling,
                // the else branch creates a fresh spindle, and the head and table start empty.
                _data.MillingAxes.Spindle = null;
                _data.MillingAxes.Head.Clear();
                _data.MillingAxes.Table.Clear();
            }
            else
            {
                // Milling drops turrets and spindles, but an existing milling spindle is kept so
                // its settings survive.
                _data.Turrets.Clear();
                _data.Spindles.Clear();
                if (_data.MillingAxes.Spindle == null)
                {
                    // `SpindleAxis = { Name = "S" }` is a nested initializer. It sets Name on the
                    // axis object the SpindleInfo constructor already holds rather than assigning
                    // a new one.
                    _data.MillingAxes.Spindle = new SpindleInfo
                    {
                        SpindleAxis =
                        {
                            Name = "S"
                        },
                        SpindleName = "Spindle"
                    };
                }
            }

            return true;
        }

        /// <summary>
        /// This is the first page, so Back is disabled and Finish hidden.
        /// </summary>
        void CommonSettings_OnIdle()
        {
            btBack.Enabled = btFinish.Visible = false;
            btNext.Visible = true;
            // Next needs the last validation result to be valid, or none yet, and all four names
            // set. The names are read from `_data`, not from the editors.
            btNext.Enabled = (lastValidatingEventArgs?.IsValid ?? true) &&
                             !String.IsNullOrEmpty(_data.ProjectLocation) &&
                             !String.IsNullOrEmpty(_data.ProjectName) &&
                             !String.IsNullOrEmpty(_data.MachineName) &&
                             !String.IsNullOrEmpty(_data.ControllerName);
            // This block runs before the switch so a forced count of 1 is seen there. Checking
            // tailstock forces one spindle and locks the editor; choosing 2 spindles unchecks and
            // disables tailstock. Other counts leave the tailstock checkbox's enabled state
            // unchanged.
            if (cbHasTailstock.Checked)
            {
                meNumberOfSpindles.Value = 1;
                meNumberOfSpindles.Enabled = false;
            }
            else
            {
                meNumberOfSpindles.Enabled = true;
            }
            switch((Int32)meNumberOfSpindles.Value)
            {
                case 1:
                    cbHasTailstock.Enabled = true;
                    break;
                case 2:
                    cbHasTailstock.Checked = false;
                    cbHasTailstock.Enabled = false;
                    break;
            }
        }

        /// <summary>
        /// From the milling axes page, Next always goes to the axes tab and Back to the common
        /// settings tab.
        /// </summary>
        private UltraTab MillingAxes_Next()
        {
            return utpAxes.Tab;
        }
        private UltraTab MillingAxes_Back()
        {
            return utpCommonSettings.Tab;
        }
        private void MillingAxes_Init()
        {
            // Sets drag and drop across the three lists; only the head list gets the true flag.
            this.InitDragDrop(
                Tuple.Create(lvMillAxesHead, true),
                Tuple.Create(lvMillAxesTable, false),
                Tuple.Create(lvMillAxesAvailable, false)
            );

            this.lvMillAxesHead.Items.Clear();
            // The head list always starts with a disabled spindle row whose value is a string
            // rather than an AxisInfo, which is how MillingAxes_Leave and the head move buttons
            // tell it apart.
            UltraListViewItem headS= this.lvMillAxesHead.Items.Add(String.Format("{0}",this._data.MillingAxes.Spindle.SpindleAxis.Name),
                String.Format("{0}", this._data.MillingAxes.Spindle.SpindleAxis.Name));
            headS.Appearance.Image = Properties.Resources.RotationAxis;
            headS.Enabled = false;
            this.lvMillAxesTable.Items.Clear();
            this.lvMillAxesAvailable.Items.Clear();

            meMillToolMaxRpm.Value = _data.MillingAxes.Spindle.MaxRPM;
            cbMillToolRatioRpm.Value = _data.MillingAxes.Spindle.RatioRPM;
            cbMillToolPosDir.Value = _data.MillingAxes.Spindle.PositiveDirection;
            // `axes` holds the head and table axes already chosen. When there are none, they are
            // seeded from the imported setup, and only when it is a mill setup.
            var axes = _data.MillingAxes.Head.Concat(_data.MillingAxes.Table).ToArray();
            if (axes.Length == 0)
            {
                var millSetup = _data.EmsMachineSetup as EmsReader.MillMachineSetup;
                if (millSetup != null)
                {
                    foreach (var axis in millSetup.Machine.Assembly.Head.Axes)
                    {
                        // The loop stops at the first axis name FromName does not recognise, so
                        // later axes are skipped even if they would be recognised. The table loop
                        // below behaves the same.
                        if (MachineWizard.Axis.FromName(axis.Name) == null) { break; }
                        AxisInfo info = new AxisInfo(MachineWizard.Axis.FromName(axis.Name), axis.Name)
                        {
                            UseLimits = axis.UseLimit,
                        };
                        if (info.UseLimits)
                        {
                            // Head limits are ordered, so minimum 50 and maximum -50 give upper 50
                            // and lower -50. Table limits below are copied as given and would keep
                            // upper -50.
                            info.UpperLimit = Math.Max(axis.Minimum, axis.Maximum);
                            info.LowerLimit = Math.Min(axis.Minimum, axis.Maximum);
                        }
                        _data.MillingAxes.Head.Add(info);
                    }
                    foreach (var axis in millSetup.Machine.Assembly.Table.Axes)
                    {
                        if (MachineWizard.Axis.FromName(axis.Name) == null) { break; }
                        AxisInfo info = new AxisInfo(MachineWizard.Axis.FromName(axis.Name), axis.Name)
                        {
                            UseLimits = axis.UseLimit,
                        };
                        if (info.UseLimits)
                        {
                            info.UpperLimit = axis.Maximum;
                            info.LowerLimit = axis.Minimum;
                        }
                        _data.MillingAxes.Table.Add(info);
                    }
                    // Recomputed so the available list below leaves out the seeded axes.
                    axes = _data.MillingAxes.Head.Concat(_data.MillingAxes.Table).ToArray();
                }
            }
            foreach (var axis in _data.MillingAxes.Head)
            {
                UltraListViewItem item = lvMillAxesHead.Items.Add(axis.ToString(), axis);
                item.Appearance.Image = axis.Kind == AxisKind.Linear ? Properties.Resources.LinearAxis : Properties.Resources.RotationAxis;
            }
            foreach (var axis in _data.MillingAxes.Table)
            {
                UltraListViewItem item = lvMillAxesTable.Items.Add(axis.ToString(), axis);
                item.Appearance.Image = axis.Kind == AxisKind.Linear ? Properties.Resources.LinearAxis : Properties.Resources.RotationAxis;
            }
            // Offers each of the six axes not already in use. The Contains test uses AxisInfo
            // equality between this nameless entry and named ones, so what is excluded depends on
            // how that equality compares them.
            foreach (var axis in new[] { Axis.X, Axis.Y, Axis.Z, Axis.A, Axis.B, Axis.C })
            {
                var tmpAxis = new AxisInfo(axis, null);
                if (axes.Contains(tmpAxis)) { continue; }
                UltraListViewItem item = lvMillAxesAvailable.Items.Add(tmpAxis.ToString(), tmpAxis);
                item.Appearance.Image = tmpAxis.Kind == AxisKind.Linear ? Properties.Resources.LinearAxis : Properties.Resources.RotationAxis;
            }
        }
        /// <summary>
        /// Validates only when the result is Yes: it needs 3 to 6 axes, at most 3 of them linear.
        /// Any other defined result saves without checks. A false return happens before any write,
        /// so `_data` stays unchanged.
        /// </summary>
        private Boolean MillingAxes_Leave(DialogResult dlgResult)
        {
            if (!Enum.IsDefined(typeof(DialogResult), dlgResult))
            {
                throw new InvalidEnumArgumentException("dlgResult", (Int32)dlgResult, typeof(DialogResult));
            }
            var groups = _data.MillingAxes;
            // Head items are filtered to AxisInfo to drop the spindle row; table items are cast
            // directly.
            var axes = lvMillAxesHead.Items.OfType<UltraListViewItem>().Where(i => i.Value is AxisInfo).Select(i => (AxisInfo)i.Value).
                Concat(lvMillAxesTable.Items.OfType<UltraListViewItem>().Select(i => (AxisInfo)i.Value)).ToArray();
            if (dlgResult == DialogResult.Yes)
            {
                if (axes.Length < 3 || axes.Length > 6)
                {
                    MessageBox.Show(this, Properties.Resources.msgAxeLayout,
                        resources.GetString("Title"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                // Counts linear axes. For example, X, Y, Z, B is 4 axes with 3 linear, so it
                // passes.
                if (axes.Aggregate(0, (i, a) => i + (a.Kind == AxisKind.Linear ? 1 : 0)) > 3)
                {
                    MessageBox.Show(this, Properties.Resources.msgMillAxeAll3,
                        resources.GetString("Title"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }

            groups.Spindle.MaxRPM = Convert.ToUInt32(meMillToolMaxRpm.Value);
            groups.Spindle.RatioRPM = (Double)cbMillToolRatioRpm.Value;
            groups.Spindle.PositiveDirection = (Direction) cbMillToolPosDir.Value;
            // Head and table are rebuilt in list order, so the order set with the up and down
            // buttons becomes the saved axis order.
            groups.Head.Clear();
            groups.Head.AddRange(lvMillAxesHead.Items.OfType<UltraListViewItem>().Where(i => i.Value is AxisInfo).
                Select(i => (AxisInfo)i.Value).ToArray());
            groups.Table.Clear();
            groups.Table.AddRange(lvMillAxesTable.Items.OfType<UltraListViewItem>().Where(i => i.Value is AxisInfo).
                Select(i => (AxisInfo)i.Value).ToArray());

            return true;
        }
        private void MillingAxes_OnIdle()
        {
            btBack.Enabled = btNext.Visible = true;
            btFinish.Visible = false;
            btNext.Enabled = true;

            // Up needs exactly one selected row that is not at the top. Head Down needs an index
            // below Count - 2: with 4 rows that is index 0 or 1. Table Down allows up to Count -
            // 2.
            btAxHeadUp.Enabled = lvMillAxesHead.SelectedItems.Count == 1 &&
                lvMillAxesHead.SelectedItems[0].Index > 0;
            btAxHeadDown.Enabled = lvMillAxesHead.SelectedItems.Count == 1 &&
                lvMillAxesHead.SelectedItems[0].Index < lvMillAxesHead.Items.Count - 2;
            btAxTableUp.Enabled = lvMillAxesTable.SelectedItems.Count == 1 &&
                lvMillAxesTable.SelectedItems[0].Index > 0;
            btAxTableDown.Enabled = lvMillAxesTable.SelectedItems.Count == 1 &&
                lvMillAxesTable.SelectedItems[0].Index < lvMillAxesTable.Items.Count - 1;
        }

        /// <summary>
        /// Advances to the next turret and reloads the same tab. After the last turret it picks the
        /// first of spindle, tailstock or steady rest that exists, resetting that page's index to
        /// 0, or falls back to the axes tab. For example, with 2 turrets at index 1, the index
        /// becomes 2 and the spindle tab follows when there are spindles. `turretIndex` is left at
        /// Count.
        /// </summary>
        private UltraTab Turret_Next()
        {
            ++turretIndex;
            if (turretIndex < _data.Turrets.Count)
            {
                this.Turret_Init();
                return utpTurret.Tab;
            }
            else if (_data.Spindles.Count > 0)
            {
                spindleIndex = 0;
                return utpSpindle.Tab;
            }
            else if (_data.TailstockInfo != null)
            {
                return utpTailstock.Tab;
            }
            else if (_data.SteadyRests.Count > 0)
            {
                steadyRestIndex = 0;
                return utpSteadyRest.Tab;
            }
            return utpAxes.Tab;
        }
        /// <summary>
        /// Steps back one turret; at -1 it returns to the common settings tab.
        /// </summary>
        private UltraTab Turret_Back()
        {
            --turretIndex;
            if (turretIndex >= 0)
            {
                this.Turret_Init();
                return utpTurret.Tab;
            }
            return utpCommonSettings.Tab;
        }
        private void Turret_Init()
        {
            this.InitDragDrop(
                Tuple.Create(lvTurretAxes, false),
                Tuple.Create(lvTurretAxesAvailable, false)
            );

            // `turretIndex` must be within the turret list here; the caller moves it before
            // calling.
            var info = _data.Turrets[turretIndex];
            uteTurretName.Value = info.Name;
            cbTurretType.Value = info.Type;
            nrNumberOfStations.Value = info.NumberOfStations;
            cbNumberDirection.Value = info.Direction;
            nrTurretDiameter.Value = info.Diameter;
            cbHolderOrientation.Value = info.HolderOrientation;

            this.lvTurretAxes.Items.Clear();
            this.lvTurretAxesAvailable.Items.Clear();
            meBAxisToolMaxRpm.Value = info.ToolSpindle.MaxRPM;
            cbBAxisToolRatioRpm.Value = info.ToolSpindle.RatioRPM;
            cbBAxisToolPosDir.Value = info.ToolSpindle.PositiveDirection;
            foreach (var axis in info.UsedAxes)
            {
                UltraListViewItem item = lvTurretAxes.Items.Add(axis.ToString(), axis);
                item.Appearance.Image = axis.Kind == AxisKind.Linear ? Properties.Resources.LinearAxis : Properties.Resources.RotationAxis;
            }
            foreach (var axis in new[] { Axis.X, Axis.Y, Axis.Z })
            {
                // Available axes carry the turret index, so turret 2 offers X2, Y2 and Z2 minus
                // those already used.
                var tmpAxis = new AxisInfo(axis, String.Format("{0}{1}", axis.Type, info.Index));
                if (info.UsedAxes.Contains(tmpAxis)) { continue; }
                UltraListViewItem item = lvTurretAxesAvailable.Items.Add(tmpAxis.ToString(), tmpAxis);
                item.Appearance.Image = tmpAxis.Kind == AxisKind.Linear ? Properties.Resources.LinearAxis : Properties.Resources.RotationAxis;
            }

            if (info.Type == TurretType.BAxis)
            {
                // For B-axis turrets, a disabled tool spindle row with a string value is appended
                // after the axes.
                UltraListViewItem rot = this.lvTurretAxes.Items.Add(String.Format("{0}", info.ToolSpindle.SpindleAxis.Name),
                    String.Format("{0}", info.ToolSpindle.SpindleAxis.Name));
                rot.Appearance.Image = Properties.Resources.RotationAxis;
                rot.Enabled = false;
            }
        }
        private void Turret_OnIdle()
        {
            btBack.Enabled = btNext.Visible = true;
            btFinish.Visible = false;
            btNext.Enabled = true;

            // Reads the current turret on every idle pass, so `turretIndex` must stay in range
            // while this page is shown.
            var info = _data.Turrets[turretIndex];
            btAxTurretUp.Enabled = lvTurretAxes.SelectedItems.Count == 1 &&
                lvTurretAxes.SelectedItems[0].Index > 0;
            // An indexable turret allows moving down to the last row. Every other type uses Count - 2, which
            // stops an axis one row earlier.
            switch(info.Type)
            {
                case TurretType.Indexable:
                    btAxTurretDown.Enabled = lvTurretAxes.SelectedItems.Count == 1 &&
                lvTurretAxes.SelectedItems[0].Index < lvTurretAxes.Items.Count - 1;
                    break;
                default:
                    btAxTurretDown.Enabled = lvTurretAxes.SelectedItems.Count == 1 &&
                lvTurretAxes.SelectedItems[0].Index < lvTurretAxes.Items.Count - 2;
                    break;
            }
        }
    }
}
