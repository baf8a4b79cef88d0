/*
 * A dialog for editing reference positions and their axis values as two linked grids over the
 * rpTableData dataset. The constructor copies the source node into the dataset. Selecting a
 * position in gridRP filters gridAV down to that position's axis values. When several cells in one
 * column are selected, a preview tree lists their old and new values, and the active value-type
 * tab generates the new values. The tab's handlers are found by reflection from the tab index, as
 * UpdateValue_N, InitTab_N and AllNodesDoubleClick_N. On OK, Apply rebuilds the node's children
 * from the dataset inside one undo group, but only if something was modified.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using gdml.Nodes.V02_00;
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTabControl;
using Aga.Controls.Tree;
using Aga.Controls.Tree.NodeControls;
using Infragistics.Win.Misc;
using ALDATO.TreeNodes;

namespace ALDATO.Dialogs
{
    public partial class ReferencePositionsTable : Form
    {
        /// <summary>
        /// Matches mask tokens of the forms {i:fmt}, {r:fmt} and {%}, for example {i:n3}, {r:s2:5}
        /// or {r:a}; the named groups "type" and "fmt" are read by Fmt.Evaluator.
        /// </summary>
        private static readonly Regex rxFmt = new Regex(@"{((?<type>[ir]):(?<fmt>[aA]|([1-9][0-9]*)?[sSnN]([1-9][0-9]*(:([1-9][0-9]*)?)?)?)|(?<type>[%]))}", RegexOptions.Compiled);

        /// <summary>
        /// Both helper patterns are unanchored, so they find the n/N or s/S part anywhere inside
        /// the fmt group; when they do not match, the token is left as written.
        /// </summary>
        private static readonly Regex rxFmtN = new Regex(@"[nN]([1-9][0-9]*)?", RegexOptions.Compiled);
        private static readonly Regex rxFmtS = new Regex(@"[sS](?<from>[1-9][0-9]*)?(:(?<to>[1-9][0-9]*)?)?", RegexOptions.Compiled);

        /// <summary>
        /// Holds the sequence number and the original cell text for one preview row, and turns each
        /// rxFmt match into replacement text through Regex.Replace.
        /// </summary>
        private class Fmt
        {
            private int intValue;
            private string strValue;

            public Fmt(int intValue, string strValue)
            {
                this.intValue = intValue;
                this.strValue = strValue;
            }

            /// <summary>
            /// "i" tokens format the number, "r" tokens cut out part of the original string, and
            /// anything else, such as {%} or {r:a}, comes back unchanged.
            /// </summary>
            public string Evaluator(Match M)
            {
                string strType = M.Groups["type"].Value;
                string strArg = M.Groups["fmt"].Value;

                if (strType == "i")
                {
                    Match M2 = rxFmtN.Match(strArg);
                    if (!M2.Success)
                    {
                        return M.Value;
                    }
                    // The matched n/N token becomes a standard .NET numeric format string, so
                    // {i:n2} formats intValue with "{0:n2}".
                    return string.Format("{0:" + M2.Value + "}", intValue);
                }
                else if (strType == "r")
                {
                    Match M2 = rxFmtS.Match(strArg);
                    if (!M2.Success)
                    {
                        return M.Value;
                    }

                    // Positions in the mask are 1-based and are converted to 0-based indexes here.
                    string from = M2.Groups["from"].Value;
                    int? iFrom = string.IsNullOrEmpty(from) ? (int?)null : (int.Parse(from) - 1);

                    string to = M2.Groups["to"].Value;
                    int? iTo = string.IsNullOrEmpty(to) ? (int?)null : (int.Parse(to) - 1);

                    if (!iFrom.HasValue && !iTo.HasValue)
                    {
                        return strValue;
                    }
                    else if (iFrom.HasValue && !iTo.HasValue)
                    {
                        // A trailing colon with no end, as in s3:, means "from character 3 to the
                        // end"; for "ABCDEF" that gives "CDEF".
                        if (M2.Value.EndsWith(":"))
                        {
                            return strValue.Substring(iFrom.Value);
                        }
                        else
                        {
                            // Without a colon, s3 picks the single character at that position; for
                            // "ABCDEF" that is "C". An index past the end throws, and
                            // UpdateValue_1 catches that and reports it as an error row.
                            return strValue[iFrom.Value].ToString();
                        }
                    }
                    else
                    {
                        // The end position is exclusive. For "ABCDEF" and s2:5, iFrom=1 and iTo=4,
                        // so Substring(1,3) returns "BCD". With an end but no start, as in s:3,
                        // iFrom.Value throws.
                        return strValue.Substring(iFrom.Value, iTo.Value - iFrom.Value);
                    }
                }

                return M.Value;
            }
        }

        /// <summary>
        /// The node being edited; it is only read in the constructor and rewritten in Apply.
        /// </summary>
        private gdml.Nodes.V01_00.ReferencePositions _referencePositions;
        private IGdmlView _iGdmlView;
        /// <summary>
        /// Called after Apply has changed the document.
        /// </summary>
        private Action _updateData;
        private bool _modified;
        /// <summary>
        /// The caption gridAV starts with, kept as a format string whose {0} receives the selected
        /// position name.
        /// </summary>
        private string gridAVTitle;
        /// <summary>
        /// The _id of the reference position whose axis values gridAV shows; 0 means no single
        /// position is selected.
        /// </summary>
        private int currentRP;

        public ReferencePositionsTable()
        {
            InitializeComponent();

            // These two node-control events are subscribed here rather than in
            // InitializeComponent.
            nc_IsChecked.CheckStateChanged += nc_IsChecked_CheckStateChanged;
            nc_NewValueString.EditEnded += nc_NewValue_EditEnded;
        }

        public ReferencePositionsTable(gdml.Nodes.V01_00.ReferencePositions referencePositions, IGdmlView iGdmlView, Action updateData)
            : this()
        {
            _referencePositions = referencePositions;
            _iGdmlView = iGdmlView;
            _updateData = updateData;

            foreach (ReferenceAxisPosition rap in _referencePositions.AxisPositions)
            {

                // The returned row's _id is the key that links the following AxisValues rows to
                // this position.
                RPTableData.ReferencePositionsRow idxrow = rpTableData.ReferencePositions.AddReferencePositionsRow(rap.Name);

                foreach (AxisValue rv in rap.AxisValue)
                {
                    RPTableData.AxisValuesRow r = rpTableData.AxisValues.AddAxisValuesRow(idxrow._id, rv.ComponentName, rv.Value);
                }
            }
        }

        /// <summary>
        /// Besides storing the flag, keeps a " *" suffix on the window title in step with it,
        /// adding or removing it only once.
        /// </summary>
        public bool Modified
        {
            get
            {
                return _modified;
            }
            set
            {
                _modified = value;
                if (_modified)
                {
                    if (!Text.EndsWith(" *"))
                    {
                        Text += " *";
                    }
                }
                if (!_modified)
                {
                    if (Text.EndsWith(" *"))
                    {
                        Text = Text.Substring(0, Text.Length - 2);
                    }
                }
            }
        }

        private void btOk_Click(object sender, EventArgs e)
        {
            // DialogResult is set before Apply, so the dialog reports OK even though Apply does
            // not check for failures itself.
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
            Apply();
            this.Close();
        }

        private void btCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Replaces every existing axis position under the node with new ones built from the
        /// dataset, grouped so that one undo reverts the whole edit.
        /// </summary>
        private void Apply()
        {
            if (!Modified)
            {
                return;
            }

            TN t = _iGdmlView.TNFromGdmlNode(_referencePositions);
            _iGdmlView.GdmlDocument.UndoStack.BeginGroup();

            // ToArray takes a snapshot first, because RemoveChild changes the collection being
            // enumerated.
            foreach (ReferenceAxisPosition rap in _referencePositions.AxisPositions.ToArray())
            {
                t.RemoveChild(rap);
            }

            // Tag carries the row's _id so that the matching AxisValues rows can be picked out by
            // _idReferencePosition.
            foreach (ReferenceAxisPosition rap in rpTableData.ReferencePositions.Select(rp =>
                new ReferenceAxisPosition
                {
                    Name = rp.Name,
                    Tag = rp._id
                }))
            {
                foreach (AxisValue rv in rpTableData.AxisValues.Where(rv => rv._idReferencePosition.Equals(rap.Tag)).Select(rv =>
                    new gdml.Nodes.V02_00.AxisValue
                    {
                        ComponentName = rv.ComponentName,
                        Value = rv.Value
                    }))
                {
                    rap.AxisValue.Add(rv);
                }
                t.AddChild(rap);
            }

            _iGdmlView.GdmlDocument.UndoStack.EndGroup();
            _updateData.Invoke();
        }

        /// <summary>
        /// Clears any initial selection in gridRP. It then filters gridAV on column 1
        /// (_idReferencePosition) equal to 0, so no axis values show and the grid stays disabled
        /// until a position is chosen.
        /// </summary>
        private void ReferencePositionsTable_Load(object sender, EventArgs e)
        {
            var selected = gridRP.Selected;
            selected.Cells.Clear();
            selected.Rows.Clear();
            selected.Columns.Clear();

            gridAV.Rows.ColumnFilters[1].FilterConditions.Add(FilterComparisionOperator.Equals, 0);
            gridAVTitle = gridAV.Text;
            gridAV.Text = "RPTableEditorSelectFixtureMessage";
            gridAV.Enabled = false;

            currentRP = 0;
        }

        private void ReferencePositionsTable_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        private void ReferencePositionsTable_Shown(object sender, EventArgs e)
        {
            // Reset once the form is shown, so changes made while loading do not count as user
            // edits.
            Modified = false;
        }

        private void gridAV_AfterSelectChange(object sender, AfterSelectChangeEventArgs e)
        {
            grid_AfterSelectChange(sender, e);
        }

        /// <summary>
        /// Runs the shared preview logic first, then re-filters gridAV to the position chosen by
        /// exactly one selected cell or row.
        /// </summary>
        private void gridRP_AfterSelectChange(object sender, AfterSelectChangeEventArgs e)
        {
            grid_AfterSelectChange(sender, e);

            string rpname = null;
            currentRP = 0;

            var selected = gridRP.Selected;
            // Nothing is selected, so the previous filter and caption are kept.
            if (selected.Cells.Count + selected.Rows.Count + selected.Columns.Count == 0)
            {
                return;
            }

            if (selected.Cells.Count == 1)
            {
                UltraGridRow row = selected.Cells[0].Row;
                // Cells[0] and Cells[1] are _id and Name in the ReferencePositions band.
                currentRP = (int)row.Cells[0].Value;
                rpname = row.Cells[1].Value as string;
            }
            else if (selected.Rows.Count == 1)
            {
                UltraGridRow row = selected.Rows[0];
                currentRP = (int)row.Cells[0].Value;
                rpname = row.Cells[1].Value as string;
            }

            // Selecting several rows, or none, leaves currentRP at 0. gridAV then shows no rows
            // and is disabled.
            if (currentRP == 0)
            {
                gridAV.Rows.ColumnFilters.ClearAllFilters();
                FilterCondition fc = gridAV.Rows.ColumnFilters[1].FilterConditions.Add(FilterComparisionOperator.Equals, currentRP);
                gridAV.Text = "RPTableEditorSelectFixtureMessage";
                gridAV.Enabled = false;
            }
            else
            {
                gridAV.Text = string.Format(gridAVTitle, rpname);
                gridAV.Enabled = true;

                gridAV.Rows.ColumnFilters.ClearAllFilters();
                FilterCondition fc = gridAV.Rows.ColumnFilters[1].FilterConditions.Add(FilterComparisionOperator.Equals, currentRP);
            }
        }

        /// <summary>
        /// Picks the value-type tab for the current selection. A tab is chosen only when more than
        /// one cell is selected and all of them lie in one column; the tab is the one whose Key
        /// contains that column's data type name, so String picks tab 1 and Double picks tab 2.
        /// Otherwise the preview is dropped and tab 0 is shown.
        /// </summary>
        private void grid_AfterSelectChange(object sender, AfterSelectChangeEventArgs e)
        {
            UltraTab tab = valueTypeTabs.ActiveTab;

            UltraGrid grid = sender as UltraGrid;
            var selected = grid.Selected;

            if (selected.Cells.Count + selected.Rows.Count + selected.Columns.Count == 0)
            {
                previewTree.Model = null;
                return;
            }

            if (selected.Cells.Count > 1)
            {
                var cols = selected.Cells.OfType<UltraGridCell>().Select(C => C.Column).Distinct();
                if (cols.Count() == 1)
                {
                    UltraGridColumn Col = cols.First();
                    tab = valueTypeTabs.Tabs.OfType<UltraTab>().Where(t => t.Key.Contains(Col.DataType.Name)).SingleOrDefault();
                }
                else
                {
                    tab = null;
                }
            }
            else
            {
                tab = null;
            }

            if (tab == null)
            {
                previewTree.Model = null;
                btOk.Enabled = true;
                valueTypeTabs.SelectedTab = valueTypeTabs.Tabs[0];
                InitCurrentTab();
            }
            else
            {
                // The preview model wraps the selected cells; its rows are indexed in the same
                // order the Update and Init methods use.
                previewTree.Model = new GridPreviewTreeModel(selected.Cells);
                valueTypeTabs.SelectedTab = tab;
            }

            // Regenerates the new values for the selected tab and refreshes the check-all box for
            // the new model.
            UpdateCurrentTab();
            UpdateCheckAll();
        }

        // Update the preview tree for the 1st tab (Sequential Strings)
        private void UpdateValue_1(object sender, EventArgs e)
        {
            IPreviewValues itree = previewTree.Model as IPreviewValues;
            if (itree == null)
            {
                return;
            }

            bool error = false;
            // j counts only checked rows, so numbering stays contiguous. With start 1, increment 1
            // and rows 0, 2 and 3 checked, those rows get 1, 2 and 3.
            for (int i = 0, j = 0; i < itree.Count; i++)
            {
                if (!itree.IsChecked(i))
                {
                    continue;
                }

                try
                {
                    // uneStart1 allows null, so a cleared start value makes this unboxing throw;
                    // that is caught below and shown as an error row.
                    int number = (int)uneStart1.Value + j * (int)uneIncrement1.Value;
                    string orgValue = itree.GetOldValue(i) as string;
                    Fmt fmt = new Fmt(number, orgValue);

                    string mask = uteMask1.Value as string;
                    // An empty or null mask is stored as the new value unchanged.
                    if (!string.IsNullOrEmpty(mask))
                    {
                        mask = rxFmt.Replace(mask, fmt.Evaluator);
                    }

                    itree.SetNewValue(i, mask);
                }
                catch (Exception exc)
                {
                    // Only the first line of the exception message is shown in the preview cell.
                    itree.SetNewValue(i, "Error: " + exc.Message.Split("\r\n".ToCharArray(), StringSplitOptions.RemoveEmptyEntries)[0]);

                    error = true;
                }

                j++;
            }

            // Any error row disables OK until the inputs produce valid values again.
            btOk.Enabled = !error;
        }

        private void InitTab_1()
        {
            IPreviewValues itree = previewTree.Model as IPreviewValues;

            if (itree.Count > 0)
            {
                InitValue_1(itree, 0);
            }
        }

        /// <summary>
        /// Builds a starting mask from the first row's old value by turning each digit into its own
        /// {i:n1} token. "A12" becomes "A{i:n1}{i:n1}", "AB" becomes "AB{i:n1}", and an empty value
        /// becomes just "{i:n1}".
        /// </summary>
        private void InitValue_1(IPreviewValues pv, int index)
        {
            string org = pv.GetOldValue(index) as string;
            if (string.IsNullOrEmpty(org))
            {
                uteMask1.Text = "{i:n1}";
                return;
            }
            org = Regex.Replace(org, @"[0-9]", "{i:n1}");

            if (!org.Contains("{i:n1}"))
            {
                org += "{i:n1}";
            }

            uteMask1.Text = org;
        }

        // Update the preview tree for the 2nd tab (Adding a value)
        private void UpdateValue_2(object sender, EventArgs e)
        {
            IPreviewValues itree = previewTree.Model as IPreviewValues;
            if (itree == null)
            {
                return;
            }

            bool error = false;
            for (int i = 0, j = 0; i < itree.Count; i++)
            {
                if (!itree.IsChecked(i))
                {
                    continue;
                }

                try
                {
                    // Linear sequence over the checked rows: start 10 and increment 0.5 give 10,
                    // 10.5, 11 and so on.
                    double number = (double)uneStart2.Value + j * (double)uneIncrement2.Value;
                    itree.SetNewValue(i, number);
                }
                catch (Exception exc)
                {
                    itree.SetNewValue(i, "Error: " + exc.Message);

                    error = true;
                }

                j++;
            }

            btOk.Enabled = !error;
        }

        private void InitTab_2(PropertiesTreeModel.PTN_SEPD ptnSEPD)
        {
            // The masks are cleared while the numeric type and the full double range are set, then
            // the same mask is applied again.
            uneStart2.MaskInput = uneIncrement2.MaskInput = "";

            uneStart2.NumericType = uneIncrement2.NumericType = NumericType.Double;
            uneStart2.MaxValue = uneIncrement2.MaxValue = double.MaxValue;
            uneStart2.MinValue = uneIncrement2.MinValue = double.MinValue;

            uneStart2.MaskInput = uneIncrement2.MaskInput = "nnnnnnnnnnn.nnnnnn";
            uneStart2.Value = (double)0;
            uneIncrement2.Value = (double)0;

            IPreviewValues itree = previewTree.Model as IPreviewValues;

            if (itree.Count > 0)
            {
                InitValue_2(itree, 0);
            }
        }

        private void InitValue_2(IPreviewValues pv, int index)
        {
            // Seeds the start value with the first row's old value, so an increment of 0 leaves
            // that value unchanged.
            uneStart2.Value = pv.GetOldValue(index);
        }

        private void grid_DoubleClickCell(object sender, DoubleClickCellEventArgs e)
        {
            bool b = (sender as UltraGrid).PerformAction(UltraGridAction.EnterEditMode);
        }


        private void gridAV_BeforeRowUpdate(object sender, CancelableRowEventArgs e)
        {
            // Stamps the selected position's _id into _idReferencePosition, so rows typed into the
            // add-row belong to that position.
            e.Row.Cells[1].Value = currentRP;
        }

        private void grid_AfterRowUpdate(object sender, RowEventArgs e)
        {
            // Any committed row edit in either grid marks the dialog as modified, which is what
            // makes Apply write anything.
            Modified = true;
        }

        private void grid_BeforeEnterEditMode(object sender, CancelEventArgs e)
        {
        }

        // Keyboard shortcuts
        private void grid_AfterEnterEditMode(object sender, EventArgs e)
        {
            (sender as UltraGrid).ActiveCell.EditorResolved.KeyDown += EditorResolved_KeyDown;
        }

        /// <summary>
        /// Detaching on exit balances the attach on enter, so each edit session has only one
        /// KeyDown handler.
        /// </summary>
        private void grid_BeforeExitEditMode(object sender, BeforeExitEditModeEventArgs e)
        {
            (sender as UltraGrid).ActiveCell.EditorResolved.KeyDown -= EditorResolved_KeyDown;
        }

        private void grid_AfterExitEditMode(object sender, EventArgs e)
        {
            UltraGridCell cell = (sender as UltraGrid).ActiveCell;
            if (cell != null)
            {
                // Selects the cell just edited again after leaving edit mode.
                cell.Selected = true;
            }
        }

        private void EditorResolved_KeyDown(object sender, KeyEventArgs e)
        {
            EmbeddableEditorBase editor = sender as EmbeddableEditorBase;

            // Enter leaves edit mode, and is marked handled so the grid does not process the key
            // as well.
            if (e.KeyData == Keys.Return)
            {
                e.Handled = true;
                editor.ExitEditMode(false, true);
            }
        }

        /// <summary>
        /// Invokes InitTab_&lt;index&gt;(object, EventArgs) for the selected tab if such a method
        /// exists; otherwise it does nothing.
        /// </summary>
        private void InitCurrentTab()
        {
            int index = valueTypeTabs.SelectedTab.Index;

            MethodInfo mi = this.GetType().
               GetMethod(string.Format("InitTab_{0}", index),
                    BindingFlags.Instance | BindingFlags.NonPublic,
                    null,
                    new[] { typeof(object), typeof(EventArgs) },
                    null);

            if (mi != null)
            {
                object x = mi.Invoke(this, new object[] { null, EventArgs.Empty });
            }
        }

        /// <summary>
        /// Invokes UpdateValue_&lt;index&gt;(object, EventArgs) for the selected tab if present;
        /// tab 1 maps to UpdateValue_1 and tab 2 to UpdateValue_2.
        /// </summary>
        private void UpdateCurrentTab()
        {
            int index = valueTypeTabs.SelectedTab.Index;

            MethodInfo mi = this.GetType().
               GetMethod(string.Format("UpdateValue_{0}", index),
                    BindingFlags.Instance | BindingFlags.NonPublic,
                    null,
                    new[] { typeof(object), typeof(EventArgs) },
                    null);

            if (mi != null)
            {
                mi.Invoke(this, new object[] { null, EventArgs.Empty });
            }
        }

        private void nc_NewValue_EditEnded(object sender, EditEventArgs e)
        {
            IPreviewValues itree = previewTree.Model as IPreviewValues;
            int rowindex = e.TreeNode.Index;

            // A new value typed by hand unchecks its row, and the UpdateValue methods skip
            // unchecked rows, so later regeneration leaves it alone.
            if (e.ApplyChanges)
            {
                itree.SetChecked(rowindex, false);
            }
        }

        private void nc_IsChecked_CheckStateChanged(object sender, TreePathEventArgs e)
        {
            IPreviewValues itree = previewTree.Model as IPreviewValues;

            // Maps the changed tree path back to the row index that the preview model uses.
            int rowindex = previewTree.FindNodeByTag(e.Path.LastNode).Index;

            itree.SetChecked(rowindex, itree.IsChecked(rowindex));

            // Regenerates values so the numbering follows the new set of checked rows.
            UpdateCurrentTab();
            UpdateCheckAll();
        }

        private void UpdateCheckAll()
        {
            // The handler is detached while CheckState is set in code, so that doing so does not
            // run CheckAll and overwrite the rows' individual checks.
            uceAll.CheckedChanged -= uceAll_CheckedChanged;

            IPreviewValues itree = previewTree.Model as IPreviewValues;
            if (itree != null)
            {
                // No value from AreAllChecked shows the box as indeterminate and disables it.
                CheckState? c = itree.AreAllChecked;
                if (c.HasValue)
                {
                    uceAll.CheckState = c.Value;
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
            IPreviewValues itree = previewTree.Model as IPreviewValues;
            if (itree == null)
            {
                return;
            }

            itree.CheckAll(uceAll.Checked);

            UpdateCurrentTab();
        }

        private void previewTree_SelectionChanged(object sender, EventArgs e)
        {
            IPreviewValues itree = previewTree.Model as IPreviewValues;

            // Assumes AllNodes lists the nodes in the same order as the model's row indexes.
            TreeNodeAdv[] nodes = previewTree.AllNodes.ToArray();
            for (int i = 0; i < nodes.Length; i++)
            {
                itree.SetSelected(i, nodes[i].IsSelected);
            }
        }

        private void previewTree_NodeMouseDoubleClick(object sender, TreeNodeAdvMouseEventArgs e)
        {
            IPreviewValues itree = previewTree.Model as IPreviewValues;

            int tabindex = valueTypeTabs.SelectedTab.Index;

            // Looks for AllNodesDoubleClick_<tabindex>(IPreviewValues, int) and calls it with the
            // double-clicked row when it exists.
            MethodInfo mi = this.GetType().
               GetMethod(string.Format("AllNodesDoubleClick_{0}", tabindex),
                    BindingFlags.Instance | BindingFlags.NonPublic,
                    null,
                    new[] { typeof(IPreviewValues), typeof(int) },
                    null);

            if (mi != null)
            {
                object x = mi.Invoke(this, new object[] { itree, e.Node.Index });
            }
        }

        private void btApplyValues_Click(object sender, EventArgs e)
        {
            (previewTree.Model as GridPreviewTreeModel)?.ApplyValues();
        }
    }
}
