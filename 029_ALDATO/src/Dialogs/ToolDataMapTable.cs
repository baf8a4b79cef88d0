using System;
using System.Linq;
using System.ComponentModel;
using System.Data;
using System.Drawing.Design;
using System.Windows.Forms;
using Aga.Controls.Tree.NodeControls;
using FastColoredTextBoxNS;
using gdml;
using Infragistics.Win;
using Infragistics.Win.FormattedLinkLabel;
using Infragistics.Win.Misc;
using Infragistics.Win.Touch;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinForm;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinTabbedMdi;
using Infragistics.Win.UltraWinToolTip;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinListView;

using mn = gdml.Nodes.V01_00;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using ICSharpCode.SharpZipLib.Zip;
using System.IO;
using System.Xml.XPath;
using Infragistics.Shared;
using Aga.Controls.Tree;

namespace ALDATO.Dialogs
{
    public partial class ToolDataMapTable : Form
    {
        mn.ReferencePositions _referencePositions;
        IGdmlView _iGdmlView;
        Action _updateData;

        public ToolDataMapTable()
        {
            InitializeComponent();
            nc_IsChecked.CheckStateChanged += new EventHandler<TreePathEventArgs>(nc_IsChecked_CheckStateChanged);
            nc_NewValueString.EditEnded += nc_NewValue_EditEnded;
        }

        public ToolDataMapTable(mn.ReferencePositions referencePositions, IGdmlView iGdmlView,Action updateData )
            :this()
        {
            _referencePositions = referencePositions;
            _iGdmlView = iGdmlView;
            _updateData = updateData;
        }

        bool _modified = false;
        static readonly Regex rxFmt = new Regex(@"(?<fmtDefiner>&|%)(?<fmt>.*?)(?=(&|%|$))", RegexOptions.Compiled);
        static readonly Regex rxFmtN = new Regex(@"(?:\[(?<i0>\d?)(?:\s*,\s*(?<i1>\d+))?\])?(?:\.(?<precision>\d+))?(?<ftype>[dfegx])", RegexOptions.Compiled);
        static readonly Regex rxFmtS = new Regex(@"\[\s*(?<idx0>\d*)(?:\s*(?<idxSeparator>,|\.\.)\s*(?<idx1>\d+))?\]", RegexOptions.Compiled);

        /// <summary>
        /// Keeps a trailing " *" in the caption exactly while there are unsaved changes. Setting it
        /// again never adds a second marker.
        /// </summary>
        public bool Modified
        {
            get { return _modified; }
            set
            {
                _modified = value;
                if (_modified)
                {
                    if (!Text.EndsWith(" *"))
                        Text += " *";
                }
                if (!_modified)
                {
                    if (Text.EndsWith(" *"))
                        Text = Text.Substring(0, Text.Length - 2);
                }
            }
        }

        private void btOk_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;

            Apply();

            Close();
        }

        private void btCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void Apply()
        {
        }

        private void ToolDataMapTable_Load(object sender, EventArgs e)
        {
            // clear selection
            var sel = gridRP.Selected;
            sel.Cells.Clear();
            sel.Rows.Clear();
            sel.Columns.Clear();

            // filter rp
            gridAV.Rows.ColumnFilters[1].FilterConditions.Add(FilterComparisionOperator.Equals, 0);
            // The designer caption is saved before it is replaced, because
            // gridRP_AfterSelectChange formats it later.
            gridAVTitle = gridAV.Text;
            gridAV.Text = "-- present referece position parameter --";
            gridAV.Enabled = false;
            currentRP = 0;
        }

        private void ToolDataMapTable_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        private void ToolDataMapTable_Shown(object sender, EventArgs e)
        {
            // Reset after Shown, so any row updates raised while the form is loading do not count
            // as changes.
            Modified = false;
        }

        int currentRP = 0;
        string gridAVTitle;

        private void gridAV_AfterSelectChange(object sender, AfterSelectChangeEventArgs e)
        {
            grid_AfterSelectChange(sender, e);
        }

        /// <summary>
        /// currentRP 0 means no single reference position is selected. gridAV is then filtered on 0
        /// and disabled.
        /// </summary>
        private void gridRP_AfterSelectChange(object sender, AfterSelectChangeEventArgs e)
        {
            grid_AfterSelectChange(sender, e);

            // select row reference position
            string refPositionName = null;
            currentRP = 0;

            var sel = gridRP.Selected;
            if (sel.Cells.Count + sel.Rows.Count + sel.Columns.Count == 0)
                return;

            // Only one cell or one row identifies a reference position. Column 0 must hold an int
            // id, and column 1 holds the name.
            if (sel.Cells.Count == 1)
            {
                var row = sel.Cells[0].Row;
                currentRP = (int)row.Cells[0].Value;
                refPositionName = row.Cells[1].Value as string;
            }
            else if (sel.Rows.Count == 1)
            {
                var row = sel.Rows[0];
                currentRP = (int)row.Cells[0].Value;
                refPositionName = row.Cells[1].Value as string;
            }

            if (currentRP == 0)
            {
                gridAV.Rows.ColumnFilters.ClearAllFilters();
                gridAV.Rows.ColumnFilters[1].FilterConditions.Add(FilterComparisionOperator.Equals, currentRP);
                gridAV.Text = "-- present referece position parameter --";
                gridAV.Enabled = false;
                return;
            }

            // gridAVTitle is the designer's caption, used as a format string with {0} for the
            // reference position name.
            gridAV.Text = string.Format(gridAVTitle, refPositionName);
            gridAV.Enabled = true;
            gridAV.Rows.ColumnFilters.ClearAllFilters();
            gridAV.Rows.ColumnFilters[1].FilterConditions.Add(FilterComparisionOperator.Equals, currentRP);
        }

        /// <summary>
        /// Picks the value tab from the data type of the selection. All selected cells must be in
        /// one column, and that column's type name must occur in a tab key ("String" or "Double").
        /// A single cell or mixed columns fall back to tab 0 with no preview. SingleOrDefault
        /// throws if more than one key matches.
        /// </summary>
        private void grid_AfterSelectChange(object sender, AfterSelectChangeEventArgs e)
        {
            // update tab
            var tab = valueTypeTabs.ActiveTab;
            var grid = sender as UltraGrid;
            var sel = grid.Selected;
            if (sel.Cells.Count + sel.Rows.Count + sel.Columns.Count == 0)
            {
                previewTree.Model = null;
                return;
            }
            if (sel.Cells.Count > 1)
            {
                var cols = sel.Cells.OfType<UltraGridCell>().Select(C => C.Column).Distinct();
                if (cols.Count() == 1)
                {
                    var col = cols.First();
                    tab = valueTypeTabs.Tabs.OfType<UltraTab>().Where(t => t.Key.Contains(col.DataType.Name)).SingleOrDefault();
                }
                else
                    tab = null;
            }
            else
                tab = null;
            if (tab == null)
            {
                previewTree.Model = null;
                valueTypeTabs.SelectedTab = valueTypeTabs.Tabs[0];
                InitCurrentTab();
            }
            else
            {
                // The preview model wraps the selected cells, so IPreviewValues indices follow the
                // order of the selection.
                previewTree.Model = new GridPreviewTreeModel(sel.Cells);
                valueTypeTabs.SelectedTab = tab;
            }
            UpdateCurrentTab();
            UpdateCheckAll();
        }

        void UpdateValue_1(object sender, EventArgs e)
        {
            var pv = previewTree.Model as IPreviewValues;
            if (pv == null)
                return;
            var withError = false;
            var iO = 0;
            for (int i = 0; i < pv.Count; i++)
            {
                if (pv.IsChecked(i))
                {
                    try
                    {
                        int value = (int)uneStart1.Value + iO * (int)uneIncrement1.Value;
                        var ov = pv.GetOldValue(i) as string;

                        var fmt = new Fmt(value, ov);

                        string newValue = uteMask1.Value as string;
                        if (!string.IsNullOrEmpty(newValue))
                        {
                            newValue = rxFmt.Replace(newValue, fmt.Evaluator);
                        }

                        pv.SetNewValue(i, newValue);
                    }
                    catch (Exception ex)
                    {
                        // Only the first non-empty line of the exception message is shown, so the
                        // preview cell stays one line high.
                        pv.SetNewValue(i, "Fail: " + ex.Message.Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries)[0]);
                        withError = true;
                    }
                    iO++;
                }
            }
            // A single failed row disables OK until every checked row evaluates without error.
            btOk.Enabled = withError ? false : true;
        }

        /// <summary>
        /// Expands one pattern segment for one row. intValue is the series number for that row, and
        /// strValue is the row's old text.
        /// </summary>
        class Fmt
        {
            public Fmt(int intValue, string strValue)
            {
                this.intValue = intValue;
                this.strValue = strValue;
            }

            int intValue;
            string strValue;

            /// <summary>
            /// A "%" segment formats the series number. A "&amp;" segment takes characters from the
            /// old value. Text after a recognised spec, up to the next &amp; or %, is part of the
            /// match and is replaced along with it. A segment that does not parse is returned
            /// unchanged.
            /// </summary>
            public string Evaluator(Match M)
            {
                var fmtDefiner = M.Groups["fmtDefiner"].Value;
                var fmt = M.Groups["fmt"].Value;
                if (fmtDefiner == "%")
                {
                    var mN = rxFmtN.Match(fmt);
                    if (!mN.Success)
                        return M.Value;
                    // The type letter and precision become the .NET format string. For "%d" with value 7 the
                    // format is "{0:d}", giving "7". For "%.2f" with value 3 the result is "3.00"
                    // in the current culture.
                    return string.Format($"{{0:{mN.Groups["ftype"].Value}{mN.Groups["precision"].Value}}}", intValue);
                }
                else if (fmtDefiner == "&")
                {
                    var mS = rxFmtS.Match(fmt);
                    if (!mS.Success)
                        return M.Value;
                    var idx0Value = mS.Groups["idx0"].Value;
                    int? idx0 = null;
                    if (!string.IsNullOrEmpty(idx0Value))
                        idx0 = int.Parse(idx0Value) - 1;
                    var idx1Value = mS.Groups["idx1"].Value;
                    int? idx1 = null;
                    if (!string.IsNullOrEmpty(idx1Value))
                        idx1 = int.Parse(idx1Value) - 1;
                    if (idx0 == null && idx1 == null)
                        return strValue;
                    if (idx0 != null)
                        if (idx1 == null)
                            if (mS.Value.EndsWith("."))
                                return strValue.Substring(idx0.Value);
                            else
                                return strValue[idx0.Value].ToString();
                    // idx1 is used as an exclusive end. On "ABCD", "&[2,4]" becomes Substring(1,
                    // 2), which gives "BC". An end before the start throws, and that row shows a
                    // Fail entry.
                    return strValue.Substring(idx0.Value, idx1.Value - idx0.Value);
                }
                return M.Value;
            }
        }

        void InitTab_1()
        {
            var pv = (previewTree.Model as IPreviewValues);
            if (pv.Count > 0)
                InitValue_1(pv, 0);
        }

        void InitValue_1(IPreviewValues pv, int index)
        {
            var ov = pv.GetOldValue(index) as string;
            if (string.IsNullOrEmpty(ov))
            {
                uteMask1.Text = "<blank>";
                return;
            }
            // Seeds the pattern from the old value. Each whitespace character becomes "<blank>",
            // and "<blank>" is appended when there was none.
            ov = Regex.Replace(ov, @"\s", "<blank>");
            if (!ov.Contains("<blank>"))
                ov += "<blank>";
            uteMask1.Text = ov;
        }

        void UpdateValue_2(object sender, EventArgs e)
        {
            var pv = previewTree.Model as IPreviewValues;
            if (pv == null)
                return;
            var withError = false;
            var iO = 0;
            for (int i = 0; i < pv.Count; i++)
            {
                if (pv.IsChecked(i))
                {
                    try
                    {
                        // Same rule as the text series: checked rows only, start plus a multiple
                        // of the increment, stored as a double.
                        var value = (double)uneStart2.Value + iO * (double)uneIncrement2.Value;
                        pv.SetNewValue(i, value);
                    }
                    catch (Exception ex)
                    {
                        pv.SetNewValue(i, "Fail: " + ex.Message);
                        withError = true;
                    }
                    iO++;
                }
            }
            btOk.Enabled = withError ? false : true;
        }

        void InitTab_2(PropertiesTreeModel.PTN_SEPD ptnSEPD)
        {
            // The mask is cleared before the type and range change and set again afterwards, so
            // the editor is not holding an old mask while its limits change.
            uneStart2.MaskInput = uneIncrement2.MaskInput = "";
            uneStart2.NumericType = uneIncrement2.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
            uneStart2.MaxValue = uneIncrement2.MaxValue = double.MaxValue;
            uneStart2.MinValue = uneIncrement2.MinValue = double.MinValue;
            uneStart2.MaskInput = uneIncrement2.MaskInput = "-nnnnnnnnn.nnnnnn";
            uneStart2.Value = 0.0;
            uneIncrement2.Value = 0.0;
            var pv = previewTree.Model as IPreviewValues;
            if (pv.Count > 0)
                InitValue_2(pv, 0);
        }

        void InitValue_2(IPreviewValues pv, int index)
        {
            uneStart2.Value = pv.GetOldValue(index);
        }

        private void grid_DoubleClickCell(object sender, DoubleClickCellEventArgs e)
        {
            var R = (sender as UltraGrid).PerformAction(Infragistics.Win.UltraWinGrid.UltraGridAction.EnterEditMode);
        }

        /// <summary>
        /// Every new or changed row of gridAV is tied to the reference position selected in gridRP.
        /// Column 1 is also the column the filter uses.
        /// </summary>
        private void gridAV_BeforeRowUpdate(object sender, CancelableRowEventArgs e)
        {
            e.Row.Cells[1].Value = currentRP;
        }

        private void grid_AfterRowUpdate(object sender, RowEventArgs e)
        {
            Modified = true;
        }

        private void grid_BeforeEnterEditMode(object sender, CancelEventArgs e)
        {
        }

        /// <summary>
        /// The key handler is attached on entering edit mode and removed before leaving it, so each
        /// editor holds at most one subscription.
        /// </summary>
        private void grid_AfterEnterEditMode(object sender, EventArgs e)
        {
            (sender as UltraGrid).ActiveCell.EditorResolved.KeyDown += EditorResolved_KeyDown;
        }

        private void grid_BeforeExitEditMode(object sender, BeforeExitEditModeEventArgs e)
        {
            (sender as UltraGrid).ActiveCell.EditorResolved.KeyDown -= EditorResolved_KeyDown;
        }

        private void grid_AfterExitEditMode(object sender, EventArgs e)
        {
            var activeCell = (sender as UltraGrid).ActiveCell;
            if (activeCell != null)
                activeCell.Selected = true;
        }

        private void EditorResolved_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            var eb = sender as EmbeddableEditorBase;
            // Return is consumed here and ends the cell edit directly instead of going to the
            // grid's default key handling.
            if (e.KeyData == Keys.Return)
            {
                e.Handled = true;
                var R = eb.ExitEditMode(false, true);
            }
        }

        /// <summary>
        /// Both dispatchers look up the handler for the current tab by name and signature. A tab
        /// without a matching method is silently skipped, so a new tab N needs an
        /// UpdateValue_N(object, EventArgs) method.
        /// </summary>
        private void InitCurrentTab()
        {
            var tabIndex = valueTypeTabs.SelectedTab.Index;
            var mi = GetType().GetMethod($"InitTab_{tabIndex}", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, null, new[] { typeof(object), typeof(EventArgs) }, null);
            if (mi != null)
                mi.Invoke(this, new object[] { null, EventArgs.Empty });
        }

        private void UpdateCurrentTab()
        {
            var tabIndex = valueTypeTabs.SelectedTab.Index;
            var mi = GetType().GetMethod($"UpdateValue_{tabIndex}", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, null, new[] { typeof(object), typeof(EventArgs) }, null);
            if (mi != null)
                mi.Invoke(this, new object[] { null, EventArgs.Empty });
        }

        /// <summary>
        /// A row whose new value was typed in by hand is unchecked, so the next series regeneration
        /// does not overwrite it.
        /// </summary>
        private void nc_NewValue_EditEnded(object sender, EditEventArgs e)
        {
            var pv = previewTree.Model as IPreviewValues;
            var nodeIndex = e.TreeNode.Index;
            if (e.ApplyChanges)
                pv.SetChecked(nodeIndex, false);
        }

        private void nc_IsChecked_CheckStateChanged(object sender, TreePathEventArgs e)
        {
            var pv = previewTree.Model as IPreviewValues;
            var nodeIndex = previewTree.FindNodeByTag(e.Path.LastNode).Index;
            pv.SetChecked(nodeIndex, pv.IsChecked(nodeIndex));

            UpdateCurrentTab();
            UpdateCheckAll();
        }

        void UpdateCheckAll()
        {
            // The handler is detached while the box is set from code, so that setting it does not
            // call CheckAll and reset every row's checked state.
            uceAll.CheckedChanged -= uceAll_CheckedChanged;
            var pv = previewTree.Model as IPreviewValues;
            if (pv != null)
            {
                var X = pv.AreAllChecked;
                // A null value from AreAllChecked disables the box and shows it as indeterminate.
                if (X != null)
                {
                    uceAll.CheckState = X.Value;
                    uceAll.Enabled = true;
                }
                else
                {
                    uceAll.CheckState = CheckState.Indeterminate;
                    uceAll.Enabled = false;
                }
            }
            uceAll.CheckedChanged += uceAll_CheckedChanged;
        }

        private void uceAll_CheckedChanged(object sender, EventArgs e)
        {
            var pv = previewTree.Model as IPreviewValues;
            if (pv == null)
                return;
            pv.CheckAll(uceAll.Checked);

            UpdateCurrentTab();
        }

        private void previewTree_SelectionChanged(object sender, EventArgs e)
        {
            var pv = previewTree.Model as IPreviewValues;
            var nodes = previewTree.AllNodes.ToArray();
            for (int i = 0; i < nodes.Length; i++)
                pv.SetSelected(i, nodes[i].IsSelected);
        }

        private void previewTree_NodeMouseDoubleClick(object sender, TreeNodeAdvMouseEventArgs e)
        {
            var pv = previewTree.Model as IPreviewValues;
            var tabIndex = valueTypeTabs.SelectedTab.Index;
            var mi = GetType().GetMethod($"InitValue_{tabIndex}", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, null, new[] { typeof(IPreviewValues), typeof(int) }, null);
            if (mi != null)
                mi.Invoke(this, new object[] { pv, e.Node.Index });
        }

        /// <summary>
        /// Writes the previewed new values into the grid cells. This requires a
        /// GridPreviewTreeModel, which is the only model type this form assigns.
        /// </summary>
        private void btApplyValues_Click(object sender, EventArgs e)
        {
            var pv = previewTree.Model as GridPreviewTreeModel;
            if (pv != null)
                pv.ApplyValues();
        }
    }
}
