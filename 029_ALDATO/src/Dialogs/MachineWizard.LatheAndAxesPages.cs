/*
 * Runs the lathe pages of the machine wizard (turret, spindles, tailstock, steady rests) and the
 * shared axes grid page. Each page has up to four handlers: Next and Back return the tab to show,
 * Init fills the page's controls from `_data`, OnIdle sets the navigation and reorder buttons, and
 * Leave checks the input and writes the control values back into `_data`. The fields
 * `turretIndex`, `spindleIndex` and `steadyRestIndex` pick which item of the matching `_data` list
 * a repeated page is editing. Back and Next step those indexes before the page is shown, and pages
 * with nothing to edit are skipped. `Axes_Init` rebuilds the `md.Axes` table from every axis
 * owner, and `Axes_Leave` finds those rows again by their owner description to push the edits
 * back.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinListView;
using Infragistics.Win.UltraWinTabControl;
using ALDATO.Dialogs.Helpers;
using ALDATO.Properties;
using Resources = ALDATO.Properties.Resources;
using Timer = System.Windows.Forms.Timer;

namespace ALDATO.Dialogs
{
    public partial class MachineWizard : Form
    {
        /// <summary>
        /// Throws `InvalidEnumArgumentException` when `dlgResult` is not a defined `DialogResult`
        /// value. It then rejects a turret name already used by another turret, showing an error
        /// and returning false before anything in `_data` changes. On success it copies every
        /// control into `_data.Turrets[turretIndex]` and returns true.
        /// </summary>
        bool Turret_Leave( DialogResult dlgResult)
        {
            if ( !Enum.IsDefined( typeof( DialogResult), dlgResult))
                throw new InvalidEnumArgumentException( "dlgResult", (int)dlgResult, typeof( DialogResult));
            string turretName = (string)uteTurretName.Value;
            // The indexed `Where` skips the turret being edited, so keeping its own name is not a
            // duplicate. The `==` test is ordinal and case-sensitive, so "T1" and "t1" both pass.
            if ( _data.Turrets.Where( (t, i) => i != turretIndex).Any( t => t.Name == turretName))
            {
                MessageBox.Show( this, Resources.NameIsAlreadyPresented, "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            TurretInfo data = _data.Turrets[ turretIndex];
            data.Name				= (string)uteTurretName.Value;
            data.Type				= (TurretType)cbTurretType.Value;
            data.NumberOfStations   = (int)nrNumberOfStations.Value;
            data.Direction			= (Direction)cbNumberDirection.Value;
            data.Diameter			= (double)nrTurretDiameter.Value;
            data.HolderOrientation  = (HolderOrientation)cbHolderOrientation.Value;
            // For a B-axis turret, default names built from the turret's `Index` are filled in
            // only when the tool spindle or its axis has no name yet, so names the user already
            // set are kept. The disk axis is forced to B, with rapid and max feedrate both set to
            // 720.
            if ( data.Type == TurretType.BAxis)
            {
                if ( string.IsNullOrEmpty( data.ToolSpindle.SpindleName))
                    data.ToolSpindle.SpindleName = string.Format( Resources.ToolSpindleOnOthTurn, data.Index);
                if ( !data.ToolSpindle.SpindleAxis.HasName)
                    data.ToolSpindle.SpindleAxis.Name = string.Format( Resources.ToolSpindleOfOthTurn, data.Index);
                // `Convert.ToUInt32` throws `OverflowException` if the editor holds a negative
                // value or one above `uint.MaxValue`.
                data.ToolSpindle.MaxRPM				= Convert.ToUInt32( meBAxisToolMaxRpm.Value);
                data.ToolSpindle.RatioRPM			= (double)cbBAxisToolRatioRpm.Value;
                data.ToolSpindle.PositiveDirection  = (Direction)cbBAxisToolPosDir.Value;
                if ( !data.DiskOrBAxis.HasName)
                    data.DiskOrBAxis.Name = string.Format( Resources.FixingDiskOfOthTurn, data.Index);
                data.DiskOrBAxis.Axis			   = Axis.B;
                data.DiskOrBAxis.RapidFeedrate		= data.DiskOrBAxis.MaxFeedrate = 720.0;
            }
            else
            {
                // For any other turret type the disk axis is C with the same 720 feedrates. Limits
                // are switched off here only; the B-axis branch leaves `UseLimits` as it was.
                if ( !data.DiskOrBAxis.HasName)
                    data.DiskOrBAxis.Name = string.Format( Resources.AxisCOfOthTurn, data.Index);
                data.DiskOrBAxis.Axis				= Axis.C;
                data.DiskOrBAxis.RapidFeedrate		= data.DiskOrBAxis.MaxFeedrate = 720.0;
                data.DiskOrBAxis.UseLimits          = false;
            }

            // `UsedAxes` is replaced with the list's contents in display order. Any item whose
            // `Value` is not an `AxisInfo` is skipped.
            data.UsedAxes.Clear();
            data.UsedAxes.AddRange( lvTurretAxes.Items
                                                .OfType<UltraListViewItem>()
                                                .Where( i => i.Value is AxisInfo)
                                                .Select( i => (AxisInfo)i.Value));

            return true;
        }

        /// <summary>
        /// Moves to the next spindle and re-runs `Spindle_Init` on the same tab while spindles
        /// remain. For example, with 2 spindles the index goes 0 to 1 and the tab stays; from 1 to
        /// 2 the page moves on. It then tries, in order, the tailstock, the first steady rest
        /// (resetting its index to 0) and the axes page.
        /// </summary>
        Infragistics.Win.UltraWinTabControl.UltraTab Spindle_Next()
        {
            ++spindleIndex;
            if ( spindleIndex < _data.Spindles.Count)
            {
                Spindle_Init();
                return utpSpindle.Tab;
            }
            if ( _data.TailstockInfo != null)
            {
                return utpTailstock.Tab;
            }
            if ( _data.SteadyRests.Count > 0)
            {
                steadyRestIndex = 0;
                return utpSteadyRest.Tab;
            }
            return utpAxes.Tab;
        }

        /// <summary>
        /// Mirrors `Spindle_Next`. When the index drops below 0, it goes to the last turret
        /// (setting `turretIndex` to `Count - 1`) or, with no turrets, to common settings.
        /// </summary>
        Infragistics.Win.UltraWinTabControl.UltraTab Spindle_Back()
        {
            --spindleIndex;
            if ( spindleIndex >= 0)
            {
                Spindle_Init();
                return utpSpindle.Tab;
            }
            if ( _data.Turrets.Count > 0)
            {
                turretIndex = _data.Turrets.Count - 1;
                return utpTurret.Tab;
            }
            return utpCommonSettings.Tab;
        }

        /// <summary>
        /// Builds two lists for the current spindle. The used list ends with a disabled header row
        /// for the spindle's own rotation axis. Its value is a string rather than an `AxisInfo`, so
        /// `Spindle_Leave` never saves it. The available list holds the candidate axes X, Y, Z, A
        /// and B that are not already used.
        /// </summary>
        void Spindle_Init()
        {
            InitDragDrop( new System.Tuple<UltraListView, bool>( lvSpindleAxes,				true),
                          new System.Tuple<UltraListView, bool>( lvSpindleAxesAvailable,	false));
            SpindleInfo data = _data.Spindles[ spindleIndex];
            uteSpindleName.Value = data.SpindleName;
            lvSpindleAxes.Items.Clear();
            UltraListViewItem headItem = lvSpindleAxes.Items.Add( string.Format( Resources.RotAxisOfSpindle2, data.Index), string.Format( Resources.RotAxisOfSpindle2, data.Index) );
            headItem.Appearance.Image = Resources.RotationAxis;
            headItem.Enabled = false;
            lvSpindleAxesAvailable.Items.Clear();
            foreach ( AxisInfo ax in data.UsedAxes)
            {
                UltraListViewItem uiItem = new UltraListViewItem( ax.ToString() );
                uiItem.Value = ax;
                // Inserting at `Count - 1` keeps the header row last. The first axis goes in at
                // index 0 (Count 1), pushing the header to 1; the second goes in at index 1 (Count
                // 2). The saved order is therefore preserved.
                lvSpindleAxes.Items.Insert( lvSpindleAxes.Items.Count - 1, uiItem);
                uiItem.Appearance.Image = ax.Kind == AxisKind.Linear ? Resources.LinearAxis : Resources.RotationAxis;
            }
            // Add unused
            foreach ( Axis axs in new Axis[]{ Axis.X, Axis.Y, Axis.Z, Axis.A, Axis.B } )
            {
                // Candidates are named from a template with the axis type and the spindle `Index`.
                // A candidate is listed only if `UsedAxes` does not already contain an equal
                // `AxisInfo`.
                AxisInfo ia = new AxisInfo( axs, string.Format( Resources.AxOOfSpindle2Template, axs.Type, data.Index));
                if ( !data.UsedAxes.Contains( ia))
                {
                    UltraListViewItem viewItem = lvSpindleAxesAvailable.Items.Add( ia.ToString(), ia );
                    viewItem.Appearance.Image = ia.Kind == AxisKind.Linear ? Resources.LinearAxis : Resources.RotationAxis;
                }
            }
    
            meSpindleMaxRpm.Value					= data.MaxRPM;
            cbSpindleRatioRpm.Value					= data.RatioRPM;
            cbSpindlePosDir.Value                   = data.PositiveDirection;
        }

        /// <summary>
        /// Follows the same pattern as `Turret_Leave`. It rejects a name used by another spindle,
        /// then copies the name, RPM settings, direction and axis order into
        /// `_data.Spindles[spindleIndex]`. The header row drops out through the `AxisInfo` filter.
        /// </summary>
        bool Spindle_Leave(DialogResult dlgResult)
        {
            if ( !Enum.IsDefined( typeof( DialogResult), dlgResult))
                throw new InvalidEnumArgumentException( "dlgResult", (int)dlgResult, typeof( DialogResult));
            string spindleName = (string)uteSpindleName.Value;
            if ( _data.Spindles.Where( (s, i) => i != spindleIndex).Any( s => s.SpindleName == spindleName))
            {
                MessageBox.Show( this, Resources.NameIsAlreadyPresented, "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            SpindleInfo data = _data.Spindles[ spindleIndex];
            data.SpindleName						= (string)uteSpindleName.Value;
            data.MaxRPM								= Convert.ToUInt32( meSpindleMaxRpm.Value);
            data.RatioRPM							= (double)cbSpindleRatioRpm.Value;
            data.PositiveDirection                  = (Direction)cbSpindlePosDir.Value;
            data.UsedAxes.Clear();
            data.UsedAxes.AddRange( lvSpindleAxes.Items
                                                 .OfType<UltraListViewItem>()
                                                 .Where( i => i.Value is AxisInfo)
                                                 .Select( i => (AxisInfo)i.Value));

            return true;
        }

        /// <summary>
        /// Back and Next stay enabled on this page, and Finish is hidden.
        /// </summary>
        void Spindle_OnIdle()
        {
            btBack.Enabled = btNext.Visible = true;
            btFinish.Visible = false;
            btNext.Enabled = true;
            // Up needs exactly one selected row that is not already first.
            btAxSpindleUp.Enabled = lvSpindleAxes.SelectedItems.Count == 1
                                  ? lvSpindleAxes.SelectedItems[ 0].Index > 0
                                  : false;
            // Down uses `Count - 2` because the last row is the fixed header, so the row just
            // above it cannot move down. With two axes plus the header (Count 3), only index 0 may
            // move down.
            btAxSpindleDown.Enabled = lvSpindleAxes.SelectedItems.Count == 1
                                  ? lvSpindleAxes.SelectedItems[ 0].Index < lvSpindleAxes.Items.Count - 2
                                  : false;
        }

        /// <summary>
        /// The tailstock page leads to the first steady rest, with its index reset to 0, or else to
        /// the axes page.
        /// </summary>
        Infragistics.Win.UltraWinTabControl.UltraTab Tailstock_Next()
        {
            if ( _data.SteadyRests.Count > 0)
            {
                steadyRestIndex = 0;
                return utpSteadyRest.Tab;
            }
            return utpAxes.Tab;
        }

        /// <summary>
        /// Back skips to the last spindle, then the last turret, then common settings, setting the
        /// chosen index to the last item so that item is shown.
        /// </summary>
        Infragistics.Win.UltraWinTabControl.UltraTab Tailstock_Back()
        {
            if ( _data.Spindles.Count > 0)
            {
                spindleIndex = _data.Spindles.Count - 1;
                return utpSpindle.Tab;
            }
            if ( _data.Turrets.Count > 0)
            {
                turretIndex = _data.Turrets.Count - 1;
                return utpTurret.Tab;
            }
            return utpCommonSettings.Tab;
        }

        /// <summary>
        /// Unlike the spindle page, there is no header row, and candidate names carry no index
        /// since the template takes only the axis type. Both lists are cleared before refilling, so
        /// calling this again does not duplicate rows.
        /// </summary>
        void Tailstock_Init()
        {
            TailstockInfo data = _data.TailstockInfo;
            InitDragDrop( new System.Tuple<UltraListView, bool>( lvTailstockAxes,				false),
                          new System.Tuple<UltraListView, bool>( lvTailstockAxesAvailable,	    false));

            lvTailstockAxes.Items.Clear();
            lvTailstockAxesAvailable.Items.Clear();
            foreach ( AxisInfo ax in data.UsedAxes)
                lvTailstockAxes.Items.Add( ax.ToString(), ax).Appearance.Image = ax.Kind == AxisKind.Linear ? Resources.LinearAxis : Resources.RotationAxis;
            // Add unused
            foreach ( Axis axs in new Axis[]{ Axis.X, Axis.Y, Axis.Z, Axis.A, Axis.B } )
            {
                AxisInfo ia = new AxisInfo( axs, string.Format( Resources.AxOfTailstock, axs.Type));
                if ( !data.UsedAxes.Contains( ia))
                    lvTailstockAxesAvailable.Items.Add( ia.ToString(), ia).Appearance.Image = ia.Kind == AxisKind.Linear ? Resources.LinearAxis : Resources.RotationAxis;
            }
        }

        /// <summary>
        /// Down here compares with `Count - 1` because every row is a movable axis; only the last
        /// row cannot move down.
        /// </summary>
        void Tailstock_OnIdle()
        {
            btBack.Enabled = btNext.Visible = true;
            btFinish.Visible = false;
            btNext.Enabled = true;
            btAxTailstockUp.Enabled = lvTailstockAxes.SelectedItems.Count == 1
                                    ? lvTailstockAxes.SelectedItems[ 0].Index > 0
                                    : false;
            btAxTailstockDown.Enabled = lvTailstockAxes.SelectedItems.Count == 1
                                      ? lvTailstockAxes.SelectedItems[ 0].Index < lvTailstockAxes.Items.Count - 1
                                      : false;
        }

        /// <summary>
        /// There is no name to check here, so this always returns true after replacing the
        /// tailstock's `UsedAxes` with the list order.
        /// </summary>
        bool Tailstock_Leave(DialogResult dlgResult)
        {
            if ( !Enum.IsDefined( typeof( DialogResult), dlgResult))
                throw new InvalidEnumArgumentException( "dlgResult", (int)dlgResult, typeof( DialogResult));
            TailstockInfo data = _data.TailstockInfo;
            data.UsedAxes.Clear();
            data.UsedAxes.AddRange( lvTailstockAxes.Items
                                                   .OfType<UltraListViewItem>()
                                                   .Where( i => i.Value is AxisInfo)
                                                   .Select( i => (AxisInfo)i.Value));
            return true;
        }

        /// <summary>
        /// Advances to the next steady rest and re-initialises the same tab. Past the last one, it
        /// goes to the axes page.
        /// </summary>
        Infragistics.Win.UltraWinTabControl.UltraTab SteadyRest_Next()
        {
            ++steadyRestIndex;
            if ( steadyRestIndex < _data.SteadyRests.Count)
            {
                SteadyRest_Init();
                return utpSteadyRest.Tab;
            }
            return utpAxes.Tab;
        }

        /// <summary>
        /// Walks back through the earlier pages in reverse: previous steady rest, tailstock, last
        /// spindle, last turret, then common settings.
        /// </summary>
        Infragistics.Win.UltraWinTabControl.UltraTab SteadyRest_Back()
        {
            --steadyRestIndex;
            if ( steadyRestIndex >= 0)
            {
                SteadyRest_Init();
                return utpSteadyRest.Tab;
            }
            if ( _data.TailstockInfo != null)
            {
                return utpTailstock.Tab;
            }
            if ( _data.Spindles.Count > 0)
            {
                spindleIndex = _data.Spindles.Count - 1;
                return utpSpindle.Tab;
            }
            if ( _data.Turrets.Count > 0)
            {
                turretIndex = _data.Turrets.Count - 1;
                return utpTurret.Tab;
            }
            return utpCommonSettings.Tab;
        }

        /// <summary>
        /// Fills the name and both axis lists for `_data.SteadyRests[steadyRestIndex]`. Candidate
        /// names include the steady rest's `Index`, and there is no header row.
        /// </summary>
        void SteadyRest_Init()
        {
            InitDragDrop( new System.Tuple<UltraListView, bool>( lvSteadyRestAxes,					false),
                          new System.Tuple<UltraListView, bool>( lvSteadyRestAxesAvailable,			false));
            SteadyRestInfo data = _data.SteadyRests[ steadyRestIndex];
            uteSteadyRestName.Value = data.SteadyRestName;
            lvSteadyRestAxes.Items.Clear();
            lvSteadyRestAxesAvailable.Items.Clear();
            foreach ( AxisInfo ax in data.UsedAxes)
                lvSteadyRestAxes.Items.Add( ax.ToString(), ax).Appearance.Image = ax.Kind == AxisKind.Linear ? Resources.LinearAxis : Resources.RotationAxis;
            // Add unused
            foreach ( Axis axs in new Axis[]{ Axis.X, Axis.Y, Axis.Z, Axis.A, Axis.B } )
            {
                AxisInfo ia = new AxisInfo( axs, string.Format( Resources.AxOfSteadyRest2Template, axs.Type, data.Index));
                if ( !data.UsedAxes.Contains( ia))
                    lvSteadyRestAxesAvailable.Items.Add( ia.ToString(), ia).Appearance.Image = ia.Kind == AxisKind.Linear ? Resources.LinearAxis : Resources.RotationAxis;
            }
        }

        /// <summary>
        /// Uses the same button rules as the tailstock page: Up when the single selected row is not
        /// first, Down when it is not last.
        /// </summary>
        void SteadyRest_OnIdle()
        {
            btBack.Enabled = btNext.Visible = true;
            btFinish.Visible = false;
            btNext.Enabled = true;
            btAxSteadyRestUp.Enabled = lvSteadyRestAxes.SelectedItems.Count == 1
                                     ? lvSteadyRestAxes.SelectedItems[ 0].Index > 0
                                     : false;
            btAxSteadyRestDown.Enabled = lvSteadyRestAxes.SelectedItems.Count == 1
                                       ? lvSteadyRestAxes.SelectedItems[ 0].Index < lvSteadyRestAxes.Items.Count - 1
                                       : false;
        }

        /// <summary>
        /// Rejects a name used by another steady rest, then saves the name and the axis order into
        /// the current entry and returns true.
        /// </summary>
        bool SteadyRest_Leave( DialogResult dlgResult)
        {
            if ( !Enum.IsDefined( typeof( DialogResult), dlgResult))
                throw new InvalidEnumArgumentException( "dlgResult", (int)dlgResult, typeof( DialogResult));
            string steadyRestName = (string)uteSteadyRestName.Value;
            if ( _data.SteadyRests.Where( (s, i) => i != steadyRestIndex).Any( s => s.SteadyRestName == steadyRestName))
            {
                MessageBox.Show( this, Resources.NameIsAlreadyPresented, "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            SteadyRestInfo data = _data.SteadyRests[ steadyRestIndex];
            data.SteadyRestName	= (string)uteSteadyRestName.Value;
            data.UsedAxes.Clear();
            data.UsedAxes.AddRange( lvSteadyRestAxes.Items
                                                    .OfType<UltraListViewItem>()
                                                    .Where( i => i.Value is AxisInfo)
                                                    .Select( i => (AxisInfo)i.Value));

            return true;
        }

        /// <summary>
        /// Milling machines return straight to the milling axes page. For lathes it walks the lathe
        /// pages backwards, setting the relevant index to the last item so that page opens on it.
        /// </summary>
        Infragistics.Win.UltraWinTabControl.UltraTab Axes_Back()
        {
            if ( _data.MachineType == MachineType.Milling)
                return utpMillingAxes.Tab;
            if ( _data.SteadyRests.Count > 0)
            {
                steadyRestIndex = _data.SteadyRests.Count - 1;
                return utpSteadyRest.Tab;
            }
            if ( _data.TailstockInfo != null)
            {
                return utpTailstock.Tab;
            }
            if ( _data.Spindles.Count > 0)
            {
                spindleIndex = _data.Spindles.Count - 1;
                return utpSpindle.Tab;
            }
            if ( _data.Turrets.Count > 0)
            {
                turretIndex = _data.Turrets.Count - 1;
                return utpTurret.Tab;
            }
            return utpCommonSettings.Tab;
        }

        /// <summary>
        /// The axes page is always followed by custom settings.
        /// </summary>
        Infragistics.Win.UltraWinTabControl.UltraTab Axes_Next()
        {
            return utpCustomSettings.Tab;
        }

        /// <summary>
        /// Clears `md.Axes` and adds one group of rows per owner. The second argument is the owner
        /// description that `Axes_Leave` later filters on. The milling spindle axis is grouped
        /// under the machine base rather than on its own.
        /// </summary>
        void Axes_Init()
        {
            md.Axes.Clear();
            // Machine base AND Milling Spindle
            AddAxesToGrid( _data.MillingAxes.Head, Resources.MachineBase);
            // Null-conditional access leaves out the spindle axis row when the milling spindle or
            // its axis is null.
            if ( _data.MillingAxes.Spindle?.SpindleAxis != null)
                AddAxisToGrid( _data.MillingAxes.Spindle.SpindleAxis, Resources.MachineBase);
            // Milling Table
            AddAxesToGrid( _data.MillingAxes.Table, Resources.Table);
            // Turrets
            foreach ( TurretInfo ti in _data.Turrets)
            {
                // Every turret contributes its disk or B axis. A B-axis turret also contributes
                // its tool spindle axis, and then its used axes, all grouped under the turret
                // name.
                AddAxisToGrid( ti.DiskOrBAxis, ti.Name);
                if ( ti.Type == TurretType.BAxis)
                    AddAxisToGrid( ti.ToolSpindle.SpindleAxis, ti.Name);
                AddAxesToGrid( ti.UsedAxes, ti.Name);
            }
            // Normal spindles
            foreach ( SpindleInfo si in _data.Spindles)
            {
                // Each spindle's own rotation axis comes before its used axes, grouped under the
                // spindle name.
                AddAxisToGrid( si.SpindleAxis, si.SpindleName);
                AddAxesToGrid( si.UsedAxes, si.SpindleName);
            }
            // Tailstock
            if ( _data.TailstockInfo != null)
                AddAxesToGrid( _data.TailstockInfo.UsedAxes, Resources.Tailstock);
            // Steady Rests
            foreach ( SteadyRestInfo sr in _data.SteadyRests)
            {
                AddAxesToGrid( sr.UsedAxes, sr.SteadyRestName);
            }
            // Bar-Feeder
            if ( _data.BarFeederInfo != null)
                AddAxesToGrid( _data.BarFeederInfo.UsedAxes, Resources.BarFeeder);
        }

        void Axes_OnIdle()
        {
            btBack.Enabled = btNext.Visible = true;
            btFinish.Visible = false;
            btNext.Enabled = true;
        }

        /// <summary>
        /// For each owner that `Axes_Init` added, selects the rows whose `ownerDesc` matches and
        /// updates the model axis from each row. User-entered names have single quotes doubled so
        /// the `DataTable` filter expression parses. A null name becomes an empty string in the
        /// filter, which matches rows with an empty description. Rows are matched only by
        /// description, so a turret and a spindle with the same name each pick up both groups. This
        /// always returns true.
        /// </summary>
        bool Axes_Leave( DialogResult dlgResult)
        {
            if ( !Enum.IsDefined( typeof( DialogResult), dlgResult))
                throw new InvalidEnumArgumentException( "dlgResult", (int)dlgResult, typeof( DialogResult));

            // Machine base AND Milling Spindle
            foreach (DataRow dr in md.Axes.Select( string.Format( "ownerDesc = '{0}'", Resources.MachineBase)))
                UpdateAxisFromDataRow( dr);
            // Milling Table
            foreach (DataRow dr in md.Axes.Select( string.Format( "ownerDesc = '{0}'", Resources.Table)))
                UpdateAxisFromDataRow( dr);
            // Turrets
            foreach ( TurretInfo ti in _data.Turrets)
                foreach (DataRow dr in md.Axes.Select( string.Format( "ownerDesc = '{0}'", ti.Name?.Replace( "'", "''"))))
                    UpdateAxisFromDataRow( dr);

            // Normal spindles
            foreach ( SpindleInfo si in _data.Spindles)
                foreach ( DataRow dr in md.Axes.Select( string.Format( "ownerDesc = '{0}'", si.SpindleName?.Replace( "'", "''"))))
                    UpdateAxisFromDataRow( dr);
            
            // Tailstock
            if ( _data.TailstockInfo != null)
                foreach ( DataRow dr in md.Axes.Select( string.Format( "ownerDesc = '{0}'", Resources.Tailstock)))
                    UpdateAxisFromDataRow( dr);

            // Steady Rests
            foreach ( SteadyRestInfo sr in _data.SteadyRests)
                foreach ( DataRow dr in md.Axes.Select( string.Format( "ownerDesc = '{0}'", sr.SteadyRestName?.Replace( "'", "''"))))
                    UpdateAxisFromDataRow( dr);

            // Bar-Feeder
            if ( _data.BarFeederInfo != null)
                foreach ( DataRow dr in md.Axes.Select( string.Format( "ownerDesc = '{0}'", Resources.BarFeeder)))
                    UpdateAxisFromDataRow( dr);

            // No check is made here, so leaving the axes page cannot be refused.
            return true;
        }

        /// <summary>
        /// Casts the row to the typed `AxesRow`, which throws `InvalidCastException` for a row from
        /// another table. It then gets the `AxisInfo` matching the row's `_id` and hands both to
        /// `UpdateAxis`.
        /// </summary>
        static void UpdateAxisFromDataRow( DataRow dataRow)
        {
            MachineData.AxesRow    aRow   = (MachineData.AxesRow)dataRow;
            AxisInfo    axisInfo    = AxisInfo.FromID( aRow._id);
            UpdateAxis( aRow, axisInfo);
        }
    }
}
