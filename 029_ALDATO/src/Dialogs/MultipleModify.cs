/*
 * Lets the user set one property on many tree nodes below a parent in one step, and shows each
 * node's old and new value before anything is written. On load, and whenever the depth limit
 * changes, FindNodes groups the descendants of ParentNode by node type and fills the type combo.
 * Picking a type builds the property popup and a preview model over the nodes of that type. When
 * the popup closes, the code selects the value tab whose key lists the property's CLR type, then
 * uses reflection to call InitTab_N, InitValue_N and UpdateValue_N for that tab's index N. Each
 * UpdateValue_N writes new values only into checked preview rows and enables or disables OK and
 * Apply; ApplyValues then pushes the previews into the nodes.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.Windows.Forms;
using System.Reflection;
using System.Text;
using System.ComponentModel;
using Infragistics.Win.UltraWinToolbars;
using System.Drawing;
using gdml.Nodes.V01_00;
using gdml.Nodes;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinTabControl;
using BrateTor.SimNCApiBasics;
using ALDATO.TreeNodes;
using ALDATO.Design;
using ALDATO.Visitors;
using Aga.Controls.Tree;
using Aga.Controls.Tree.NodeControls;
using System.Text.RegularExpressions;

namespace ALDATO.Dialogs
{
    /// <summary>
    /// Modifies one property of multiple nodes at once.
    /// </summary>
    public partial class MultipleModify : Form
    {
        /// <summary>
        /// Static initializer.
        /// </summary>
        static readonly Regex rxFmt = new Regex(@"\\(?<type>d|n|r|s)(\{(?<fmt>[^\}]*)\})?", RegexOptions.Compiled);
        /// <summary>
        /// rxFmt matches a backslash, one of the letters d, n, r or s, and an optional argument in
        /// braces. rxFmtN accepts the argument of a number placeholder: it may be empty, or d or x
        /// followed by at most one digit. Examples are "d3" and "x2".
        /// </summary>
        static readonly Regex rxFmtN = new Regex(@"^(d[0-9]?|x[0-9]?)?$", RegexOptions.Compiled);
        /// <summary>
        /// Accepts "from:to" for a string slice, where either bound may be left out but the colon
        /// is required. So "\s" with no braces fails here, while "\s{:}" matches with both bounds
        /// empty.
        /// </summary>
        static readonly Regex rxFmtS = new Regex(@"^((?<F>[0-9]+)?:(?<T>[0-9]+)?)$", RegexOptions.Compiled);

        /// <summary>
        /// Each array holds the three labels and three numeric editors of one colour group, so
        /// EnableColor and SetColor can switch or fill a whole group in a single Program.ForEach
        /// call.
        /// </summary>
        private Control[] ctrlsDiff;
        private Control[] ctrlsAmb;
        private Control[] ctrlsEm;
        private Control[] ctrlsSpec;

        /// <summary>
        /// The node whose descendants are scanned. It must be set through ParentNode before the
        /// dialog loads, because MultipleModify_Load calls FindNodes at once.
        /// </summary>
        private TreeNodes.TN parentNode;
        /// <summary>
        /// Set by InitTab_3. It decides whether the vector tab reads and builds SVector3 values or
        /// MVector3 values.
        /// </summary>
        private bool useSVector;
        /// <summary>
        /// True while the material tab edits a CutMaterial property, false while it edits a
        /// Material property. It selects the branch in InitTab_4, UpdateValue_4, SetPreviewValues
        /// and the material handlers.
        /// </summary>
        private bool useCutMaterial;
        /// <summary>
        /// For cut materials, this tracks whether a material is defined at all. When it is false,
        /// the colour editors stay disabled and every checked row previews null.
        /// </summary>
        private bool cutMaterialSet;
        /// <summary>
        /// Set by InitTab_5 and read by UpdateValue_5. It decides whether the new enum value is an
        /// OR of checked items or the single selected item.
        /// </summary>
        private bool enumHasFlags;
        private Type enumType;

        /// <summary>
        /// Ctor.
        /// </summary>
        public MultipleModify()
        {
            InitializeComponent();

            // Paints the panel with a horizontal gradient taken from the Office 2007 tab colours.
            // This replaces the appearance set in the designer.
            panel.Appearance.BackColor = Infragistics.Win.Office2007ColorTable.Colors.TabSelectedGradientLight;
            panel.Appearance.BackColor2 = Infragistics.Win.Office2007ColorTable.Colors.TabSelectedGradientDark;
            panel.Appearance.BackGradientStyle = GradientStyle.Horizontal;

            propertiesTree.BackColor = Infragistics.Win.ScenicRibbonColorTable.Colors.MenuDroppedBackColor;
            propertiesTree.ForeColor = Infragistics.Win.ScenicRibbonColorTable.Colors.MenuItemForeColor;

            // Starts on the first tab, which has no key and no controls, so no value editor shows
            // until a property is chosen.
            valueTypeTabs.SelectedTab = valueTypeTabs.Tabs[0];

            // These node-control events are wired here and not in the designer. Both handlers
            // reach the preview model through previewTree.Model.
            nc_IsChecked.CheckStateChanged += new EventHandler<TreePathEventArgs>(nc_IsChecked_CheckStateChanged);
            nc_NewValueString.EditEnded += new EventHandler<EditEventArgs>(nc_NewValue_EditEnded);

            // The order inside each array does not matter to SetColor, which picks the channel
            // from the last letter of the control name.
            ctrlsDiff = new Control[] { ulbDiffR, ulbDiffG, ulbDiffB, uneDiffR, uneDiffG, uneDiffB };
            ctrlsAmb = new Control[] { ulbAmbR, ulbAmbG, ulbAmbB, uneAmbR, uneAmbG, uneAmbB };
            ctrlsEm = new Control[] { ulbEmR, ulbEmG, ulbEmB, uneEmR, uneEmG, uneEmB };
            ctrlsSpec = new Control[] { ulbSpecR, ulbSpecG, ulbSpecB, uneSpecR, uneSpecG, uneSpecB };
        }

        /// <summary>
        /// Unchecks the edited node when the edit is applied.
        /// </summary>
        private void nc_NewValue_EditEnded(object sender, EditEventArgs e)
        {
            // Row index in the preview model, matching the tree node's position among its
            // siblings.
            var ptv = previewTree.Model as ITNPreviewValues;
            var index = e.TreeNode.Index;

            // After a hand edit is kept, the row is unchecked. Later editor-driven updates only
            // touch checked rows, so they skip this row and do not overwrite the typed value.
            if (e.ApplyChanges)
            {
                ptv.SetChecked(index, false);
            }
        }

        /// <summary>
        /// Gets the parent to scan for compatible children.
        /// </summary>
        public TreeNodes.TN ParentNode
        {
            // Read by FindNodes and ucbType_ValueChanged as the scan root. That root is always
            // left out of the found nodes.
            get { return parentNode; }
            set { parentNode = value; }
        }

        /// <summary>
        /// Handles the Load event of the dialog.
        /// </summary>
        private void MultipleModify_Load(object sender, EventArgs e)
        {
            // Fills the type combo once the form exists, so ParentNode must already be assigned.
            FindNodes();
        }

        private void FindNodes()
        {
            // Clears any earlier preview and hides the property and value steps, because a new
            // scan can change which types exist.
            previewTree.Model = null;
            ugbSelectProperty.Visible = false;
            ugbSelectProperty.HeaderAppearance.Image = Properties.Resources._2_16;
            propertiesTree.Model = null;
            ugbSpecifyValue.Visible = false;
            ugbSpecifyValue.HeaderAppearance.Image = Properties.Resources._3_16;

            // Scans with a VFind closed over the base node type, so nodes of every type are
            // collected for grouping.
            var v = new VFind<TreeNodes.TN>();
            // If the depth editor is empty, the cast gives null and MaxDepth gets null. A typed
            // number gives that depth.
            v.MaxDepth = uneMaxDepth.Value as int?;

            var dict = new Dictionary<Type, List<TreeNodes.TN>>();
            // If Apply returns false, the dictionary stays empty and the combo ends up with no
            // items.
            if (v.Apply(parentNode))
            {
                foreach (TreeNodes.TN node in v.FoundNodes)
                {
                    // The scan can return the root itself, and the root is never offered for
                    // modification.
                    if (node != parentNode)
                    {
                        var type = node.GdmlNodeType;
                        List<TreeNodes.TN> nodes;
                        // Groups nodes by their GDML node type. The first node of a type creates
                        // that type's list.
                        if (!dict.TryGetValue(type, out nodes))
                        {
                            nodes = dict[type] = new List<TreeNodes.TN>();
                        }
                        nodes.Add(node);
                    }
                }
            }

            ucbType.Items.Clear();
            // Items are sorted by friendly name. Each item carries that type's node list as its
            // data value, which ucbType_ValueChanged reads back.
            foreach (var type in from t in dict.Keys orderby gdml.Nodes.__Node.GetFriendlyNodeName(t) select t)
            {
                var desc = string.Format("{0} ({1})", gdml.Nodes.__Node.GetFriendlyNodeName(type), dict[type].Count);
                // The display text adds the node count. For example, a type with three found nodes
                // shows its name followed by "(3)".
                ucbType.Items.Add(dict[type], desc).Appearance.Image = TreeNodes.TN.GetImageForType(type, false, false, false);
            }

            // With exactly one type, that type is selected at once, which fires
            // ucbType_ValueChanged and moves the user straight to property selection.
            if (dict.Count == 1)
            {
                ucbType.SelectedIndex = 0;
            }
        }

        private void uteProperty_EditorButtonClick(object sender, EditorButtonEventArgs e)
        {
            // Only the drop-down button added in the designer opens the popup. Any other editor
            // button is ignored.
            if (e.Button.Key == "btnPopupTypes")
            {
                PopupTypes();
            }
        }

        private void uteProperty_Click(object sender, EventArgs e)
        {
            PopupTypes();
        }

        private void PopupTypes()
        {
            // The popup tree is sized to the property box's width and drops down just below its
            // lower left corner.
            propertiesTree.Width = uteProperty.Width;

            var pi = new PopupInfo(uteProperty);
            pi.Owner = uteProperty;
            pi.SourceControl = uteProperty;
            pi.PreferredLocation = uteProperty.PointToScreen(new Point(0, uteProperty.Height));
            pcc1.Show(pi);
        }

        private void ucbType_ValueChanged(object sender, EventArgs e)
        {
            // The combo's value is the node list stored by FindNodes, or null when nothing is
            // selected.
            var list = ucbType.Value as List<TreeNodes.TN>;

            // Changing the type resets every later step: the property text, the value panel, and
            // OK and Apply, which stay disabled until an UpdateValue method enables them.
            uteProperty.Value = null;
            ugbSelectProperty.Visible = false;
            ugbSelectProperty.HeaderAppearance.Image = Properties.Resources._2_16;
            ugbSpecifyValue.Visible = false;
            ugbSpecifyValue.HeaderAppearance.Image = Properties.Resources._3_16;
            btOk.Enabled = false;
            btApply.Enabled = false;

            // A header image shows whether the step is done. An empty selection puts the plain
            // step-1 image back.
            if (list == null || list.Count == 0)
            {
                ugbSelectType.HeaderAppearance.Image = Properties.Resources._1_16;
            }
            else
            {
                ugbSelectType.HeaderAppearance.Image = Properties.Resources._1g_16;
                ugbSelectProperty.HeaderAppearance.Image = Properties.Resources._2_16;
                ugbSelectProperty.Visible = true;
                // The callback runs when a property is chosen in the popup. It stores the chosen
                // tree node in uteProperty.Tag and closes the popup, and pcc1_Closed then reads
                // that Tag.
                propertiesTree.Model = new PropertiesTreeModel(list, propertiesTree, () =>
                {
                    uteProperty.Tag = propertiesTree.SelectedNode;
                    pcc1.Close();
                });

                // Reflection builds a VFind closed over the runtime class of the first listed
                // node. This collects the preview nodes again under ParentNode with the same depth
                // limit.
                var type = list[0].GetType();
                var vfindType = typeof(VFind<>).MakeGenericType(type);
                var vfind = Activator.CreateInstance(vfindType);
                var meth = vfindType.GetMethod("Apply", new Type[] { typeof(TN) });
                var progFoundNodes = vfindType.GetProperty("FoundNodes");

                // The depth editor's value, or null, goes straight into MaxDepth, matching the
                // scan done in FindNodes.
                vfindType.GetProperty("MaxDepth").SetValue(vfind, uneMaxDepth.Value, null);
                var b = (bool)meth.Invoke(vfind, new[] { parentNode });
                if (b)
                {
                    var nodes = (progFoundNodes.GetValue(vfind, null) as System.Collections.IEnumerable).Cast<TN>().ToList();
                    var removed = nodes.Remove(parentNode);
                    // The preview model wraps the found nodes in scan order, and each row index is
                    // a node's position in this list.
                    var m = new TNPreviewTreeModel(nodes);
                    previewTree.Model = m;
                }
            }
            // Refreshes the check-all box for the new model, or disables it if no model was built.
            UpdateCheckAll();
        }

        private void pcc1_Opening(object sender, CancelEventArgs e)
        {
            // Runs before each popup opens. It enables only those property entries that some value
            // tab can edit.
            foreach (var tna in propertiesTree.AllNodes)
            {
                var tfield = tna.Tag as PropertiesTreeModel.PTN_SEPD;
                if (tfield != null)
                {
                    var type = tfield.Property.PropertyType;
                    var tname = type.FullName;
                    // Nullable properties are matched by their underlying type, so an int?
                    // property maps to the System.Int32 key.
                    if (tname.StartsWith("System.Nullable`1"))
                    {
                        type = Nullable.GetUnderlyingType(type);
                        tname = type.FullName;
                    }
                    // Every enum type is reduced to the System.Enum key, so one tab serves all
                    // enums.
                    if (typeof(Enum).IsAssignableFrom(type))
                    {
                        tname = typeof(Enum).FullName;
                    }

                    // Tab keys list several type names separated by '|'. For example,
                    // "System.Int32|System.Double" enables both int and double properties.
                    tfield.Enabled = false;
                    foreach (UltraTab utab in valueTypeTabs.Tabs)
                    {
                        if (utab.Key.Split('|').Contains(tname))
                        {
                            tfield.Enabled = true;
                            break;
                        }
                    }
                }

                // Grouping entries stay enabled so their children can still be reached.
                if (tna.Tag is PropertiesTreeModel.PTN_IGrouping)
                {
                    (tna.Tag as PropertiesTreeModel.PTN).Enabled = true;
                }
            }
        }

        private void pcc1_Opened(object sender, EventArgs e)
        {
            // Gives keyboard focus to the property tree once the popup is shown.
            var found = pcc1.PopupControl.Focus();
        }

        private void pcc1_Closed(object sender, EventArgs e)
        {
            // Runs on every popup close, whether or not a property was picked. It hides the value
            // step and disables OK and Apply until a tab recomputes values.
            ugbSpecifyValue.Visible = false;
            ugbSpecifyValue.HeaderAppearance.Image = Properties.Resources._3_16;
            btOk.Enabled = false;
            btApply.Enabled = false;

            // Clear new values from the previous selection.
            var pto = previewTree.Model as ITNPreviewValues;
            // Drops the new values left from the previous property, so no row keeps a value of the
            // wrong type.
            if (pto != null)
            {
                for (int i = 0; i < pto.Count; i++)
                {
                    pto.SetNewValue(i, null);
                }
            }

            // The Tag is set by the PropertiesTreeModel callback in ucbType_ValueChanged. If it
            // holds no tree node, nothing further happens.
            if (uteProperty.Tag is TreeNodeAdv)
            {
                var tnaSel = uteProperty.Tag as TreeNodeAdv;
                // The chosen node is cast to a property entry. Grouping nodes are not expected
                // here.
                var sepd = (tnaSel.Tag as PropertiesTreeModel.PTN_SEPD).Property;

                var treePath = propertiesTree.GetPath(tnaSel);
                // With an empty path, the display text and the tab are left unchanged.
                if (treePath.Length == 0 || treePath[0] == null)
                {
                    return;
                }

                // Builds formatted-text markup that shows the group name followed by each property
                // name along the path, joined with " / ".
                var sb = new StringBuilder();
                sb.Append("<bui><fh+8><fb>");
                sb.Append((treePath[0] as PropertiesTreeModel.PTN_IGrouping).Name);
                sb.Append(" / ");
                // Every path element after the first is cast to a property entry, so the path
                // below the group must hold only property nodes.
                var names = treePath.FullPath.Skip(1).Select(gpd => (gpd as PropertiesTreeModel.PTN_SEPD).Name).ToArray();
                sb.Append(string.Join(" / ", names));

                // After the display text, the preview model gets the chosen property descriptor,
                // so GetOldValue and SetNewValue read and write that property.
                uteProperty.Value = sb.ToString();

                (previewTree.Model as ITNPreviewValues).SEPD = sepd;

                var fieldSelected = treePath.LastNode as PropertiesTreeModel.PTN_SEPD;

                // Without a property entry at the end of the path, the empty first tab is shown.
                if (fieldSelected == null)
                {
                    valueTypeTabs.SelectedTab = valueTypeTabs.Tabs[0];
                }
                else
                {
                    var type = fieldSelected.Property.PropertyType;
                    var tname = type.FullName;
                    if (tname.StartsWith("System.Nullable`1"))
                    {
                        type = Nullable.GetUnderlyingType(type);
                        tname = type.FullName;
                    }
                    if (typeof(Enum).IsAssignableFrom(type))
                    {
                        tname = typeof(Enum).FullName;
                    }

                    // Falls back to tab 0 when no key matches. Tab indices are 1 string, 2 int or
                    // double, 3 vector, 4 material, 5 enum and 6 boolean.
                    var tabIndex = 0;
                    for (int i = 0; i < valueTypeTabs.Tabs.Count; i++)
                    {
                        if (valueTypeTabs.Tabs[i].Key.Split('|').Contains(tname))
                        {
                            tabIndex = i;
                            break;
                        }
                    }
                    valueTypeTabs.SelectedTab = valueTypeTabs.Tabs[tabIndex];

                    // Calls InitTab_N by naming convention, with N the tab index. A new tab needs
                    // methods named after its index, or this step is silently skipped.
                    var scanMethod = this.GetType().GetMethod(string.Format("InitTab_{0}", tabIndex), BindingFlags.NonPublic | BindingFlags.Instance, null, new Type[] { typeof(PropertiesTreeModel.PTN_SEPD) }, null);
                    if (scanMethod != null)
                    {
                        var r = scanMethod.Invoke(this, new object[] { treePath.LastNode as PropertiesTreeModel.PTN_SEPD });
                    }

                    // After setup, UpdateValue_N fills the preview's new-value column from the
                    // editors' current contents.
                    UpdateCurrentTab(tabIndex);
                }

                // Only now does the value step appear, and the property header switches to its
                // done image.
                ugbSpecifyValue.Visible = true;
                ugbSelectProperty.HeaderAppearance.Image = Properties.Resources._2g_16;
            }
        }

        private void UpdateCurrentTab(int index)
        {
            // Looks up UpdateValue_N with the event-handler signature. Tab 0 has no such method,
            // so nothing runs for it.
            var scanMethod = this.GetType().GetMethod(string.Format("UpdateValue_{0}", index), BindingFlags.NonPublic | BindingFlags.Instance, null, new Type[] { typeof(object), typeof(EventArgs) }, null);
            if (scanMethod != null)
            {
                var r = scanMethod.Invoke(this, new object[] { null, EventArgs.Empty });
            }
        }

        /// <summary>
        /// Handles the IsChecked event of the node.
        /// </summary>
        private void nc_IsChecked_CheckStateChanged(object sender, TreePathEventArgs e)
        {
            var ptv = previewTree.Model as ITNPreviewValues;
            // Maps the toggled tree node back to its row index in the preview model.
            var index = previewTree.FindNodeByTag(e.Path.LastNode).Index;
            // Pushes the row's current check state back through SetChecked.
            ptv.SetChecked(index, ptv.IsChecked(index));
            // Recomputes the previews because the numbering counts only checked rows. For example,
            // unchecking the middle row of three gives the last row offset 1 instead of 2.
            UpdateCurrentTab(valueTypeTabs.SelectedTab.Index);
            UpdateCheckAll();
        }

        private void UpdateCheckAll()
        {
            // The handler is detached while the box is set from code, so setting its state does
            // not call CheckAll and overwrite each row's own check.
            uceAll.CheckedChanged -= new EventHandler(uceAll_CheckedChanged);

            // AreAllChecked can be null, and with no preview model the whole expression is null.
            // Either way the box becomes indeterminate and disabled.
            var checkState = (previewTree.Model as ITNPreviewValues)?.AreAllChecked;
            if (checkState.HasValue)
            {
                uceAll.CheckState = checkState.Value;
                uceAll.Enabled = true;
            }
            else
            {
                uceAll.CheckState = CheckState.Indeterminate;
                uceAll.Enabled = false;
            }
            uceAll.CheckedChanged += new EventHandler(uceAll_CheckedChanged);
        }

        private void uceAll_CheckedChanged(object sender, EventArgs e)
        {
            (previewTree.Model as ITNPreviewValues).CheckAll(uceAll.Checked);
            // After every row is checked or unchecked, the current tab recomputes its new values.
            UpdateCurrentTab(valueTypeTabs.SelectedTab.Index);
        }

        private void previewTree_SelectionChanged(object sender, EventArgs e)
        {
            var ptv = previewTree.Model as ITNPreviewValues;
            // Each node's position in AllNodes is used as its model index when the selection flags
            // are copied into the model.
            var arr = previewTree.AllNodes.ToArray();

            for (int i = 0; i < arr.Length; i++)
            {
                ptv.SetSelected(i, arr[i].IsSelected);
            }
        }

        private void UpdateValue_1(object sender, EventArgs e)   // string
        {
            var pv = previewTree.Model as ITNPreviewValues;
            if (pv == null)
            {
                return;
            }

            var valueErrors = false;
            // Counts checked rows only, so unchecked rows do not use up a number.
            var fieldOffset = 0;
            for (int i = 0; i < pv.Count; i++)
            {
                // Unchecked rows keep whatever new value they already had.
                if (pv.IsChecked(i))
                {
                    try
                    {
                        // Start plus offset times increment. With start 1, increment 2 and three
                        // checked rows, the numbers are 1, 3 and 5. An empty start field makes the
                        // unboxing cast throw, and each checked row then shows an error.
                        var value = (int)uneStart1.Value + fieldOffset * (int)uneIncrement1.Value;
                        var oldValue = pv.GetOldValue(i) as string;

                        var fmt = new Fmt(value, oldValue);
                        var s = uteMask1.Value as string;
                        // Every placeholder in the mask is replaced by Fmt, which has this row's
                        // number and its old string. For example, "Box\n{d2}" becomes "Box01",
                        // "Box03" and "Box05" in turn.
                        if (!string.IsNullOrEmpty(s))
                        {
                            s = rxFmt.Replace(s, new MatchEvaluator(fmt.Evaluator));
                        }
                        // An empty or null mask is stored as it is.
                        pv.SetNewValue(i, s);
                    }
                    catch (Exception ex)
                    {
                        // The error text keeps only the part of the exception message before its
                        // first comma, and any error disables OK and Apply.
                        pv.SetNewValue(i, "#Error: " + ex.Message.Split(",".ToCharArray(), StringSplitOptions.RemoveEmptyEntries)[0]);
                        valueErrors = true;
                    }
                    fieldOffset++;
                }
            }
            // The last pass decides the buttons. One failing row anywhere blocks both.
            btOk.Enabled = !valueErrors;
            btApply.Enabled = !valueErrors;
        }

        private void InitTab_1(PropertiesTreeModel.PTN_SEPD ftype)  // string
        {
            var pv = (previewTree.Model as ITNPreviewValues);
            // Seeds the mask from the first preview row's old value.
            if (pv.Count > 0)
            {
                InitValue_1(pv, 0);
            }
        }

        private void InitValue_1(ITNPreviewValues pv, int index)   // string
        {
            var val = pv.GetOldValue(index);
            var type = pv.SEPD.PropertyType;
            if (type == typeof(string))
            {
                var s = val as string;
                // An empty old value yields the mask "\n", which is just the number.
                if (string.IsNullOrEmpty(s))
                {
                    uteMask1.Text = "\\n";
                    return;
                }
                // Each run of digits becomes a number placeholder: "Box12" becomes "Box\n" and
                // "a1b2" becomes "a\nb\n". Text without digits, such as "Box", gets "\n" appended,
                // so every mask numbers its rows.
                s = Regex.Replace(s, @"\d+", "\\n");
                if (!(s.Contains("\\n")))
                {
                    s = s + "\\n";
                }
                uteMask1.Text = s;
            }
            else
            {
                // For properties that are not strings, the old value goes into the start editor
                // instead of the mask.
                uneStart1.Value = val;
            }
        }

        private void InitTab_2(PropertiesTreeModel.PTN_SEPD ftype)  // int, double
        {
            var type = ftype.Property.PropertyType;
            // Nullable properties are set up by their underlying numeric type.
            if (type.FullName.StartsWith("System.Nullable`1"))
            {
                type = Nullable.GetUnderlyingType(type);
            }
            uneStart2.MaskInput = "";
            uneIncrement2.MaskInput = "";
            // Clearing the masks first lets NumericType and the ranges change without an old mask
            // getting in the way. Double properties get a double editor, and all other types get
            // an integer one.
            uneStart2.NumericType = (type == typeof(double)) ? NumericType.Double : NumericType.Integer;
            uneIncrement2.NumericType = uneStart2.NumericType;

            // Doubles get the full double range, and start and increment begin at 0.0, so every
            // checked row previews the same value until an increment is typed.
            if (uneStart2.NumericType == NumericType.Double)
            {
                uneStart2.MaxValue = uneIncrement2.MaxValue = double.MaxValue;
                uneStart2.MinValue = uneIncrement2.MinValue = double.MinValue;
                uneStart2.MaskInput = uneIncrement2.MaskInput = "nnnnnnnnnnnnnnn.nnnnnnnnnnnnnnn";
                uneStart2.Value = 0.0;
                uneIncrement2.Value = 0.0;
            }
            else
            {
                // Integer limits come from the type's own MaxValue and MinValue fields by
                // reflection, widened to long. For Int32 they are 2147483647 and -2147483648.
                var max = Convert.ToInt64(type.GetField("MaxValue").GetValue(null));
                var min = Convert.ToInt64(type.GetField("MinValue").GetValue(null));
                uneStart2.MaxValue = max;
                uneStart2.MinValue = min;
                // The increment range is half the type's range. For Int32 that is -1073741824 to
                // 1073741823.
                uneIncrement2.MaxValue = max / 2;
                uneIncrement2.MinValue = -max / 2 - 1;
                // Uses min + 1 because Math.Abs of Int64.MinValue throws. For Int32 both sides
                // have 10 digits, which gives the mask "-nnnnnnnnnn".
                int digits = Math.Max(Math.Abs(max).ToString().Length, Math.Abs(min + 1).ToString().Length);
                string nnn = new string('n', digits);
                if (min < 0)
                {
                    uneStart2.MaskInput = uneIncrement2.MaskInput = "-" + nnn;
                }
                else
                {
                    uneStart2.MaskInput = uneIncrement2.MaskInput = nnn;
                }
                // Integer fields default to start 1 and increment 1. The first row's old value
                // then replaces the start.
                uneStart2.Value = 1;
                uneIncrement2.Value = 1;
            }

            var pv = (previewTree.Model as ITNPreviewValues);
            if (pv.Count > 0)
            {
                InitValue_2(pv, 0);
            }
        }

        private void InitValue_2(ITNPreviewValues pv, int index) // int, double
        {
            // Loads the chosen row's old value into the start editor, which fires UpdateValue_2
            // through its ValueChanged event.
            uneStart2.Value = pv.GetOldValue(index);
        }

        private void UpdateValue_2(object sender, EventArgs e) // int, double
        {
            var pv = previewTree.Model as ITNPreviewValues;
            if (pv == null)
            {
                return;
            }

            var valueErrors = false;
            var fieldOffset = 0;
            for (int i = 0; i < pv.Count; i++)
            {
                if (pv.IsChecked(i))
                {
                    try
                    {
                        if (uneStart2.NumericType == NumericType.Double)
                        {
                            double value = (double)uneStart2.Value + fieldOffset * (double)uneIncrement2.Value;
                            pv.SetNewValue(i, value);
                        }
                        else
                        {
                            // Integer results are computed in long so they cannot wrap, then
                            // checked against the start editor's range. With Int32, start
                            // 2147483640 and increment 5, the third checked row gives 2147483650,
                            // which throws and is shown as an error.
                            var value = Convert.ToInt64(uneStart2.Value) + fieldOffset * Convert.ToInt64(uneIncrement2.Value);
                            if (value < Convert.ToInt64(uneStart2.MinValue) || value > Convert.ToInt64(uneStart2.MaxValue))
                            {
                                throw new ArgumentOutOfRangeException();
                            }
                            pv.SetNewValue(i, value);
                        }
                    }
                    catch (Exception ex)
                    {
                        pv.SetNewValue(i, "#Error: " + ex.Message);
                        valueErrors = true;
                    }
                    fieldOffset++;
                }
            }
            btOk.Enabled = !valueErrors;
            btApply.Enabled = !valueErrors;
        }

        private void InitTab_3(PropertiesTreeModel.PTN_SEPD ftype)  // vectors
        {
            var pv = (previewTree.Model as ITNPreviewValues);
            // Only an exact SVector3 property uses SVector3. Every other type on this tab is
            // treated as MVector3.
            useSVector = ftype.Property.PropertyType == typeof(SVector3);

            if (pv.Count > 0)
            {
                InitValue_3(pv, 0);
            }
        }

        private void InitValue_3(ITNPreviewValues pv, int index)   // vectors
        {
            // The old value is cast to the vector type chosen in InitTab_3. Only the start fields
            // are loaded, and the increments keep their values.
            if (useSVector)
            {
                var val = (SVector3)pv.GetOldValue(index);
                uneStartX.Value = val.X;
                uneStartY.Value = val.Y;
                uneStartZ.Value = val.Z;
            }
            else
            {
                var val = (MVector3)pv.GetOldValue(index);
                uneStartX.Value = val.X;
                uneStartY.Value = val.Y;
                uneStartZ.Value = val.Z;
            }
        }

        private void UpdateValue_3(object sender, EventArgs e)  // vectors
        {
            var pv = previewTree.Model as ITNPreviewValues;
            if (pv == null)
            {
                return;
            }

            var valueErrors = false;
            var fieldOffset = 0;
            for (int i = 0; i < pv.Count; i++)
            {
                if (pv.IsChecked(i))
                {
                    try
                    {
                        // Each axis steps on its own: start plus offset times that axis's
                        // increment.
                        var valX = (double)uneStartX.Value + fieldOffset * (double)uneIncrementX.Value;
                        var valY = (double)uneStartY.Value + fieldOffset * (double)uneIncrementY.Value;
                        var valZ = (double)uneStartZ.Value + fieldOffset * (double)uneIncrementZ.Value;
                        if (useSVector)
                        {
                            pv.SetNewValue(i, new SVector3(valX, valY, valZ));
                        }
                        else
                        {
                            pv.SetNewValue(i, new MVector3(valX, valY, valZ));
                        }
                    }
                    catch (Exception ex)
                    {
                        pv.SetNewValue(i, "#Error: " + ex.Message);
                        valueErrors = true;
                    }
                    fieldOffset++;
                }
            }
            btOk.Enabled = !valueErrors;
            btApply.Enabled = !valueErrors;
        }

        private void EnableColor(Control ctrl, bool enable)
        {
            // Labels are only enabled or disabled. Numeric editors are also cleared when disabled.
            var lbl = ctrl as UltraLabel;
            if (lbl != null)
            {
                lbl.Enabled = enable;
            }
            var une = ctrl as UltraNumericEditor;
            if (une != null)
            {
                une.Enabled = enable;
                // UpdateValue_4 is detached while the value is cleared, so the change does not
                // rebuild the material and the preview.
                if (!enable)
                {
                    une.ValueChanged -= new EventHandler(UpdateValue_4);
                    une.Value = null;
                    une.ValueChanged += new EventHandler(UpdateValue_4);
                }
            }
        }

        private void SetColor(Control ctrl, Color? color)
        {
            var une = ctrl as UltraNumericEditor;
            if (une != null)
            {
                une.ValueChanged -= new EventHandler(UpdateValue_4);
                // The channel is chosen by the last letter of the editor's name, which works
                // because the colour editors are named ...R, ...G and ...B. Labels pass through
                // unchanged.
                switch (une.Name[une.Name.Length - 1])
                {
                    case 'R': une.Value = color.HasValue ? (int?)color.Value.R : null; break;
                    case 'G': une.Value = color.HasValue ? (int?)color.Value.G : null; break;
                    case 'B': une.Value = color.HasValue ? (int?)color.Value.B : null; break;
                }
                // The repaint happens while UpdateValue_4 is still detached, and the handler is
                // attached again afterwards, so filling nine editors does not trigger nine
                // rebuilds.
                une.Refresh();
                une.ValueChanged += new EventHandler(UpdateValue_4);
            }
        }

        private void InitTab_4(PropertiesTreeModel.PTN_SEPD ftype)  // material
        {
            // The overload taking a Type shows the controls that fit the property type.
            // InitValue_4 then loads the first row's material.
            InitTab_4(ftype.Property.PropertyType);
            var pv = (previewTree.Model as ITNPreviewValues);
            if (pv.Count > 0)
            {
                InitValue_4(pv, 0);
            }
        }

        private void InitValue_4(ITNPreviewValues pv, int index)   // material
        {
            // The old value must derive from _MaterialBase. SetColor stores a copy and calls
            // InitTab_4 again, so the editors show that material.
            SetColor((_MaterialBase)pv.GetOldValue(index));
        }

        /// <summary>
        /// Working materials that stay with the dialog between tab setups. UpdateValue_4 and the
        /// material handlers write into them, and SetPreviewValues copies them into the rows.
        /// </summary>
        gdml.Nodes.V01_00.Material material = gdml.Nodes.V01_00.Material.Default;
        gdml.Nodes.V01_00.CutMaterial cutMaterial = gdml.Nodes.V01_00.CutMaterial.Default;

        private void InitTab_4(Type type)   // material
        {
            // Cut materials have no transparency and can be left undefined, which the uceD check
            // box controls.
            if (type == typeof(gdml.Nodes.V01_00.CutMaterial))
            {
                useCutMaterial = true;
                ulbTransparency.Visible = uneTransparency.Visible = false;
                ulbD.Visible = false;
                // The ambient, emissive, specular and shininess controls can be used only while a
                // cut material is defined.
                uceA.Enabled = ulbE.Enabled = ulbS.Enabled = ulbShininess.Enabled = cutMaterialSet;
                uceD.Visible = true;
                var cm = cutMaterial;
                // The check boxes are set with their handlers detached, so loading the state does
                // not reset the working cut material.
                uceD.CheckedChanged -= new EventHandler(uceD_CheckedChanged);
                uceD.Checked = cutMaterialSet;
                uceD.CheckedChanged += new EventHandler(uceD_CheckedChanged);
                uceA.CheckedChanged -= new EventHandler(uceA_CheckedChanged);
                uceA.Checked = cutMaterialSet && cm.Ambient.HasValue;
                uceA.CheckedChanged += new EventHandler(uceA_CheckedChanged);
                // Disables and clears every colour and shininess control first. The block below
                // then turns on only what a defined cut material uses.
                var disabled = Program.ForEach(ctrlsDiff.Union(ctrlsAmb).Union(ctrlsEm).Union(ctrlsSpec).Union(new Control[] { ulbShininess, uneShininess }), EnableColor, false);
                Program.ForEach(disabled, SetColor, (Color?)null);
                ulbShininess.Enabled = uneShininess.Enabled = false;
                uneShininess.Value = null;
                // Ambient editors are enabled only when the cut material has an ambient colour,
                // and they are left empty otherwise.
                if (cutMaterialSet)
                {
                    Program.ForEach(ctrlsDiff.Union(ctrlsEm).Union(ctrlsSpec), EnableColor, true);
                    Program.ForEach(ctrlsAmb, EnableColor, cm.Ambient.HasValue);
                    Program.ForEach(ctrlsDiff, SetColor, (Color?)cm.Color);
                    Program.ForEach(ctrlsAmb, SetColor, cm.Ambient);
                    Program.ForEach(ctrlsEm, SetColor, (Color?)cm.Emissive);
                    Program.ForEach(ctrlsSpec, SetColor, (Color?)cm.SpecularIntensity);
                    ulbShininess.Enabled = uneShininess.Enabled = true;
                    uneShininess.Value = cm.Shininess;
                    cutMaterial = cm;
                }
            }
            else if (type == typeof(gdml.Nodes.V01_00.Material))
            {
                // A plain material always has every field, so every control is enabled and filled
                // from the working material, including transparency.
                useCutMaterial = false;
                ulbTransparency.Visible = uneTransparency.Visible = true;
                ulbD.Visible = true;
                uceA.Enabled = ulbE.Enabled = ulbS.Enabled = ulbShininess.Enabled = true;
                uceD.Visible = false;
                uceA.CheckedChanged -= new EventHandler(uceA_CheckedChanged);
                uceA.Checked = material.Ambient.HasValue;
                uceA.CheckedChanged += new EventHandler(uceA_CheckedChanged);
                // Transparency is included here because only Material carries it.
                Program.ForEach(ctrlsDiff.Union(ctrlsAmb).Union(ctrlsEm).Union(ctrlsSpec).Union(new Control[] { ulbShininess, uneShininess, ulbTransparency, uneTransparency }), EnableColor, true);
                Program.ForEach(ctrlsDiff, SetColor, (Color?)material.Color);
                Program.ForEach(ctrlsAmb, SetColor, material.Ambient);
                Program.ForEach(ctrlsEm, SetColor, (Color?)material.Emissive);
                Program.ForEach(ctrlsSpec, SetColor, (Color?)material.SpecularIntensity);
                ulbShininess.Enabled = uneShininess.Enabled = true;
                uneShininess.Value = material.Shininess;
                ulbTransparency.Enabled = uneTransparency.Enabled = true;
                uneTransparency.Value = material.Transparency;
            }
        }

        private void UpdateValue_4(object sender, EventArgs e)  // material
        {
            var pv = previewTree.Model as ITNPreviewValues;
            if (pv == null)
            {
                return;
            }

            // Runs on any colour, shininess or transparency edit and rebuilds the whole working
            // material from the editor values.
            if (useCutMaterial)
            {
                if (uceD.Checked)
                {
                    // A fresh CutMaterial is built from the editors each time. Convert.ToInt32 of
                    // an empty editor gives 0, so a cleared channel counts as 0.
                    cutMaterial = new CutMaterial();
                    ulbDiffR.Enabled = ulbDiffG.Enabled = ulbDiffB.Enabled = true;
                    uneDiffR.Enabled = uneDiffG.Enabled = uneDiffB.Enabled = true;
                    ulbAmbR.Enabled = ulbAmbG.Enabled = ulbAmbB.Enabled = true;
                    uneAmbR.Enabled = uneAmbG.Enabled = uneAmbB.Enabled = true;
                    ulbEmR.Enabled = ulbEmG.Enabled = ulbEmB.Enabled = true;
                    uneEmR.Enabled = uneEmG.Enabled = uneEmB.Enabled = true;
                    ulbSpecR.Enabled = ulbSpecG.Enabled = ulbSpecB.Enabled = true;
                    uneSpecR.Enabled = uneSpecG.Enabled = uneSpecB.Enabled = true;
                    ulbShininess.Enabled = uneShininess.Enabled = true;
                    cutMaterialSet = true;
                    // Color.FromArgb with three arguments gives an opaque colour. Values stay
                    // within 0 to 255 because the editors are limited to that range.
                    cutMaterial.Color = Color.FromArgb(Convert.ToInt32(uneDiffR.Value), Convert.ToInt32(uneDiffG.Value), Convert.ToInt32(uneDiffB.Value));
                    if (uceA.Checked)
                    {
                        cutMaterial.Ambient = Color.FromArgb(Convert.ToInt32(uneAmbR.Value), Convert.ToInt32(uneAmbG.Value), Convert.ToInt32(uneAmbB.Value));
                    }
                    else
                    {
                        cutMaterial.Ambient = null;
                        ulbAmbR.Enabled = ulbAmbG.Enabled = ulbAmbB.Enabled = false;
                        uneAmbR.Enabled = uneAmbG.Enabled = uneAmbB.Enabled = false;
                    }
                    cutMaterial.Emissive = Color.FromArgb(Convert.ToInt32(uneEmR.Value), Convert.ToInt32(uneEmG.Value), Convert.ToInt32(uneEmB.Value));
                    cutMaterial.SpecularIntensity = Color.FromArgb(Convert.ToInt32(uneSpecR.Value), Convert.ToInt32(uneSpecG.Value), Convert.ToInt32(uneSpecB.Value));
                    cutMaterial.Shininess = Convert.ToDouble(uneShininess.Value);
                }
                else
                {
                    // With the cut material switched off, every checked row previews null and the
                    // colour controls are disabled.
                    cutMaterial = null;
                    ulbDiffR.Enabled = ulbDiffG.Enabled = ulbDiffB.Enabled = false;
                    uneDiffR.Enabled = uneDiffG.Enabled = uneDiffB.Enabled = false;
                    ulbAmbR.Enabled = ulbAmbG.Enabled = ulbAmbB.Enabled = false;
                    uneAmbR.Enabled = uneAmbG.Enabled = uneAmbB.Enabled = false;
                    ulbEmR.Enabled = ulbEmG.Enabled = ulbEmB.Enabled = false;
                    uneEmR.Enabled = uneEmG.Enabled = uneEmB.Enabled = false;
                    ulbSpecR.Enabled = ulbSpecG.Enabled = ulbSpecB.Enabled = false;
                    uneSpecR.Enabled = uneSpecG.Enabled = uneSpecB.Enabled = false;
                    ulbShininess.Enabled = uneShininess.Enabled = false;
                    cutMaterialSet = false;
                }
            }
            else
            {
                // The plain material is rebuilt the same way, with ambient set only while its
                // check box is ticked.
                material = new Material();

                material.Color = Color.FromArgb(Convert.ToInt32(uneDiffR.Value), Convert.ToInt32(uneDiffG.Value), Convert.ToInt32(uneDiffB.Value));
                if (uceA.Checked)
                {
                    material.Ambient = Color.FromArgb(Convert.ToInt32(uneAmbR.Value), Convert.ToInt32(uneAmbG.Value), Convert.ToInt32(uneAmbB.Value));
                    ulbAmbR.Enabled = ulbAmbG.Enabled = ulbAmbB.Enabled = true;
                    uneAmbR.Enabled = uneAmbG.Enabled = uneAmbB.Enabled = true;
                }
                else
                {
                    material.Ambient = null;
                    ulbAmbR.Enabled = ulbAmbG.Enabled = ulbAmbB.Enabled = false;
                    uneAmbR.Enabled = uneAmbG.Enabled = uneAmbB.Enabled = false;
                }
                material.Emissive = Color.FromArgb(Convert.ToInt32(uneEmR.Value), Convert.ToInt32(uneEmG.Value), Convert.ToInt32(uneEmB.Value));
                material.SpecularIntensity = Color.FromArgb(Convert.ToInt32(uneSpecR.Value), Convert.ToInt32(uneSpecG.Value), Convert.ToInt32(uneSpecB.Value));
                material.Shininess = Convert.ToDouble(uneShininess.Value);
                // The transparency editor is limited to 0 to 255, so Convert.ToByte fits.
                material.Transparency = Convert.ToByte(uneTransparency.Value);
            }

            // Copies the working material into every checked row. OK and Apply are then always
            // enabled, because this tab marks no row as an error.
            SetPreviewValues(pv);
            btOk.Enabled = true;
            btApply.Enabled = true;
        }

        private void InitTab_5(PropertiesTreeModel.PTN_SEPD ftype)  // enums
        {
            // The enum type is kept for UpdateValue_5, which turns a combined bit mask back into
            // this type.
            var type = enumType = ftype.Property.PropertyType;
            // Only a FlagsAttribute declared directly on the enum counts.
            enumHasFlags = (type.GetCustomAttributes(typeof(FlagsAttribute), false).Length > 0);

            var tctr = TypeDescriptor.GetConverter(type);
            enumSelect.Items.Clear();
            // Flags enums show a check-box list, and the data filter displays the checked names.
            // Other enums use a plain single-choice list.
            if (enumHasFlags)
            {
                enumSelect.CheckedListSettings.CheckBoxStyle = CheckStyle.CheckBox;
                enumSelect.CheckedListSettings.ItemCheckArea = ItemCheckArea.Item;
                enumSelect.DataFilter = new FlagEnumDataFilter();
            }
            else
            {
                enumSelect.CheckedListSettings.CheckBoxStyle = CheckStyle.None;
                enumSelect.CheckedListSettings.ItemCheckArea = ItemCheckArea.CheckBox;
                enumSelect.DataFilter = null;
            }
            foreach (var item in Enum.GetValues(type))
            {
                if (enumHasFlags)
                {
                    // Zero-valued members of a flags enum are skipped, because they add no bit to
                    // the mask.
                    if (Convert.ToInt32(item) == 0)
                    {
                        continue;
                    }
                }
                // Each item's display text comes from the enum's TypeConverter, and its data value
                // is the enum member itself.
                enumSelect.Items.Add(item, tctr.ConvertToString(item));
            }
            enumName.Text = ftype.Property.DisplayName;

            var pv = (previewTree.Model as ITNPreviewValues);
            if (pv.Count > 0)
            {
                InitValue_5(pv, 0);
            }
        }

        private void InitValue_5(ITNPreviewValues pv, int index)
        {
            enumSelect.Value = pv.GetOldValue(index);
        }

        private void UpdateValue_5(object sender, EventArgs e)
        {
            object value = null;
            // Builds the flags value by ORing the checked items. For example, members 1 and 2
            // checked give 3, which Enum.ToObject turns back into the enum type.
            if (enumHasFlags)
            {
                int mask = 0;
                foreach (ValueListItem vli in this.enumSelect.ValueList.ValueListItems)
                {
                    if (vli.CheckState == CheckState.Checked)
                    {
                        mask |= Convert.ToInt32(vli.DataValue);
                    }
                }
                value = Enum.ToObject(enumType, mask);
            }
            else
            {
                // For a plain enum, the selected member is used directly, and it is null when
                // nothing is selected.
                value = enumSelect.Value;
            }

            var maskValueErrors = false;
            var pv = previewTree.Model as ITNPreviewValues;

            if (pv == null)
            {
                return;
            }

            // Every checked row gets the same value, since enums and booleans have no numbering.
            for (int i = 0; i < pv.Count; i++)
            {
                if (pv.IsChecked(i))
                {
                    try
                    {
                        pv.SetNewValue(i, value);
                    }
                    catch (Exception ex)
                    {
                        pv.SetNewValue(i, "#Error: " + ex.Message);
                        maskValueErrors = true;
                    }

                    btOk.Enabled = !maskValueErrors;
                    btApply.Enabled = !maskValueErrors;
                }
            }
        }

        private void InitTab_6(PropertiesTreeModel.PTN_SEPD ftype)
        {
            booleanName.Text = ftype.Property.DisplayName;
            // Defaults to false, then the first row's old value replaces it if there are rows.
            booleanValue.Value = false;

            var pv = (previewTree.Model as ITNPreviewValues);
            if (pv.Count > 0)
            {
                InitValue_6(pv, 0);
            }
        }

        private void InitValue_6(ITNPreviewValues pv, int index)
        {
            // The option set's items carry false and true, so the old boolean selects the matching
            // item.
            booleanValue.Value = pv.GetOldValue(index);
        }

        private void UpdateValue_6(object sender, EventArgs e)
        {
            var booleanValueErrors = false;
            var pv = previewTree.Model as ITNPreviewValues;

            if (pv == null)
            {
                return;
            }

            for (int i = 0; i < pv.Count; i++)
            {
                if (pv.IsChecked(i))
                {
                    try
                    {
                        // Every checked row gets the same option value.
                        pv.SetNewValue(i, booleanValue.Value);
                    }
                    catch (Exception ex)
                    {
                        pv.SetNewValue(i, "#Error: " + ex.Message);
                        booleanValueErrors = true;
                    }

                    btOk.Enabled = !booleanValueErrors;
                    btApply.Enabled = !booleanValueErrors;
                }
            }
        }

        private void SetPreviewValues(ITNPreviewValues pv)
        {
            // Only checked rows change, and unchecked rows keep their previous new values.
            for (int i = 0; i < pv.Count; i++)
            {
                if (pv.IsChecked(i))
                {
                    object mat;
                    // A plain material is always copied. A cut material is copied only when it is
                    // defined, and otherwise null is stored to clear it.
                    if (!useCutMaterial)
                    {
                        mat = material;
                    }
                    else if (!cutMaterialSet)
                    {
                        mat = null;
                    }
                    else
                    {
                        mat = cutMaterial;
                    }
                    if (mat != null)
                    {
                        // Each row gets its own copy, so no two nodes end up sharing one material
                        // object, and later edits to the working material do not change rows
                        // already previewed.
                        mat = (mat as ICloneable).Clone();
                    }
                    pv.SetNewValue(i, mat);
                }
            }
        }

        private void btApply_Click(object sender, EventArgs e)
        {
            ApplyValues();
        }

        private void MultipleModify_FormClosing(object sender, FormClosingEventArgs e)
        {
            // OK has DialogResult.OK, so clicking it closes the form through this handler.
            if (this.DialogResult == System.Windows.Forms.DialogResult.OK)
            {
                // Apply is disabled after a successful apply, so closing with OK applies pending
                // values only if they have not been applied already.
                if (btApply.Enabled)
                {
                    ApplyValues();
                }
            }
        }

        private void ApplyValues()
        {
            (previewTree.Model as TNPreviewTreeModel).ApplyValues();
            // Apply stays disabled until an UpdateValue method enables it again after another
            // change.
            btApply.Enabled = false;
        }

        private void uceMaxDepth_CheckedChanged(object sender, EventArgs e)
        {
            // Checking the box sets a depth of 1 and enables the editor. Unchecking clears the
            // depth. Either change fires uneMaxDepth_ValueChanged, which scans again.
            uneMaxDepth.Value = uceMaxDepth.Checked ? (int?)1 : null;
            uneMaxDepth.Enabled = uceMaxDepth.Checked;
        }

        private void uneMaxDepth_ValueChanged(object sender, EventArgs e)
        {
            // A new depth can change which nodes and types are found, so the whole selection is
            // rebuilt.
            FindNodes();
        }

        private void uceD_CheckedChanged(object sender, EventArgs e)
        {
            if (useCutMaterial)
            {
                // Turning the cut material on starts from the CutMaterial defaults. Turning it off
                // clears and disables every colour editor.
                cutMaterialSet = uceD.Checked;
                Program.ForEach(ctrlsDiff.Union(ctrlsAmb).Union(ctrlsEm).Union(ctrlsSpec), EnableColor, cutMaterialSet);
                cutMaterial = cutMaterialSet ? new CutMaterial() : null;
                // The editors are filled with the handlers detached inside SetColor, so the new
                // defaults do not trigger rebuilds one at a time.
                Program.ForEach(ctrlsDiff, SetColor, cutMaterialSet ? cutMaterial.Color : (Color?)null);
                Program.ForEach(ctrlsAmb, SetColor, cutMaterialSet ? cutMaterial.Ambient : (Color?)null);
                Program.ForEach(ctrlsEm, SetColor, cutMaterialSet ? cutMaterial.Emissive : (Color?)null);
                Program.ForEach(ctrlsSpec, SetColor, cutMaterialSet ? cutMaterial.SpecularIntensity : (Color?)null);
                ulbShininess.Enabled = uneShininess.Enabled = cutMaterialSet;
                uneShininess.Value = cutMaterialSet ? (object)cutMaterial.Shininess : null;
                // With no cut material, ambient, emissive, specular and shininess are all locked.
                uceA.Enabled = ulbE.Enabled = ulbS.Enabled = ulbShininess.Enabled = cutMaterialSet;
                uceA.CheckedChanged -= new EventHandler(UpdateValue_4);
                uceA.Checked = false;
                uceA.CheckedChanged += new EventHandler(UpdateValue_4);
            }
        }

        private void uceA_CheckedChanged(object sender, EventArgs e)
        {
            if (useCutMaterial)
            {
                // For cut materials, the ambient toggle has an effect only while a cut material is
                // defined.
                if (cutMaterialSet)
                {
                    if (cutMaterial == null)
                    {
                        cutMaterial = new CutMaterial();
                    }
                    if (uceA.Checked)
                    {
                        // Ticking ambient starts it at black and enables its editors. Unticking
                        // sets it to null and clears the editors.
                        cutMaterial.Ambient = Color.Black;
                        Program.ForEach(ctrlsAmb, EnableColor, true);
                        Program.ForEach(ctrlsAmb, SetColor, cutMaterial.Ambient);
                    }
                    else
                    {
                        cutMaterial.Ambient = null;
                        Program.ForEach(ctrlsAmb, EnableColor, false);
                        Program.ForEach(ctrlsAmb, SetColor, cutMaterial.Ambient);
                    }
                }
            }
            else
            {
                if (uceA.Checked)
                {
                    material.Ambient = Color.Black;
                    Program.ForEach(ctrlsAmb, EnableColor, true);
                    Program.ForEach(ctrlsAmb, SetColor, material.Ambient);
                }
                else
                {
                    material.Ambient = null;
                    Program.ForEach(ctrlsAmb, EnableColor, false);
                    Program.ForEach(ctrlsAmb, SetColor, material.Ambient);
                }
            }
        }

        private void ubMaterialEditor_Click(object sender, EventArgs e)
        {
            var meDlg = new MaterialEditorDialog();
            // The editor dialog always edits a Material. A cut material is wrapped with
            // transparency 0 and the transparency field hidden.
            if (useCutMaterial)
            {
                meDlg.HasTransparency = false;
                var cm = cutMaterial ?? new CutMaterial();
                meDlg.Material = new Material(cm.Color, cm.Ambient, cm.Emissive, cm.Shininess, cm.SpecularIntensity, 0);
            }
            else
            {
                meDlg.HasTransparency = true;
                meDlg.Material = new Material(material.Color, material.Ambient, material.Emissive, material.Shininess, material.SpecularIntensity, material.Transparency);
            }
            var dr = meDlg.ShowDialog(this);
            // OK loads the edited material into the tab through SetColor.
            if (dr == System.Windows.Forms.DialogResult.OK)
            {
                SetColor(meDlg.Material);
            }
            else if (useCutMaterial && dr == System.Windows.Forms.DialogResult.No)
            {
                // For cut materials, a No result clears the material and resets the tab to the
                // undefined state.
                cutMaterialSet = false;
                InitTab_4(typeof(gdml.Nodes.V01_00.CutMaterial));
            }
            else
            {
                // Any other result leaves both the material and the preview untouched.
                return;
            }
            // After OK or No, the checked rows are refreshed from the updated working material.
            var pv = (previewTree.Model as ITNPreviewValues);
            SetPreviewValues(pv);
        }

        private void SetColor(gdml.Nodes.V01_00._MaterialBase material)
        {
            if (useCutMaterial)
            {
                // A cut material is rebuilt from the shared colour and shininess fields, so
                // transparency is dropped. A null material leaves the cut material undefined.
                cutMaterial = material != null ? new CutMaterial(material.Color, material.Ambient, material.Emissive, material.Shininess, material.SpecularIntensity) : null;
                cutMaterialSet = material != null;
                InitTab_4(typeof(gdml.Nodes.V01_00.CutMaterial));
            }
            else
            {
                // A plain material is copied with Clone, so later edits to the working material do
                // not change the object it came from.
                this.material = ((gdml.Nodes.__Node)material).Clone() as gdml.Nodes.V01_00.Material;
                InitTab_4(typeof(gdml.Nodes.V01_00.Material));
            }
        }

        private void previewTree_NodeMouseDoubleClick(object sender, TreeNodeAdvMouseEventArgs e)
        {
            var pv = previewTree.Model as ITNPreviewValues;
            var tabIndex = valueTypeTabs.SelectedTab.Index;

            // Loads the double-clicked row's old value into the current tab's editors through
            // InitValue_N. Tab 0 has no such method, so nothing happens there.
            var scanMethod = this.GetType().GetMethod(string.Format("InitValue_{0}", tabIndex), BindingFlags.NonPublic | BindingFlags.Instance, null, new Type[] { typeof(ITNPreviewValues), typeof(int) }, null);
            if (scanMethod != null)
            {
                var r = scanMethod.Invoke(this, new object[] { pv, e.Node.Index });
            }
        }

        /// <summary>
        /// Evaluates the placeholders of a string mask for one node.
        /// </summary>
        private class Fmt
        {
            /// <summary>
            /// The number for one row and the old string used by slice placeholders.
            /// </summary>
            private int intValue;
            private string strValue;

            public Fmt(int intValue, string strValue)
            {
                this.intValue = intValue;
                this.strValue = strValue;
            }

            /// <summary>
            /// Called once for each rxFmt match. The return value replaces the placeholder, and any
            /// kind or argument that is not recognised gives back the match text unchanged.
            /// </summary>
            public string Evaluator(Match M)
            {
                var kind = M.Groups["type"].Value;
                var arg = M.Groups["fmt"].Value;

                // Number placeholder: the argument becomes a standard .NET format string. "\n" and
                // "\n{}" give plain digits, "\n{d3}" turns 7 into "007", and "\n{x2}" turns 26
                // into "1a".
                if (kind == "n")
                {
                    var mn = MultipleModify.rxFmtN.Match(arg);
                    if (!mn.Success)
                    {
                        return M.Value;
                    }
                    return string.Format("{0:" + mn.Value + "}", intValue);
                }

                if (kind == "s")
                {
                    // Slice placeholder. Bounds are counted from 1, and the end is exclusive: with
                    // old string "ABCDEF", "\s{2:4}" gives "BC" and "\s{:3}" gives "AB".
                    var ms = MultipleModify.rxFmtS.Match(arg);
                    if (!ms.Success)
                    {
                        return M.Value;
                    }

                    var sFrom = ms.Groups["F"].Value;
                    // Converts the 1-based bounds to 0-based indices. A bound left out stays null.
                    int? from = !string.IsNullOrEmpty(sFrom) ? int.Parse(sFrom) - 1 : (int?)null;
                    var sTo = ms.Groups["T"].Value;
                    int? to = !string.IsNullOrEmpty(sTo) ? int.Parse(sTo) - 1 : (int?)null;

                    // "\s{:}" inserts the whole old string.
                    if (!from.HasValue && !to.HasValue)
                    {
                        return strValue;
                    }
                    if (from.HasValue && !to.HasValue)
                    {
                        if (ms.Value.EndsWith("-"))
                        {
                            return strValue.Substring(from.Value);
                        }
                        return strValue[from.Value].ToString();
                    }
                    // A start left out means the start of the string. Substring throws when the
                    // bounds fall outside the old string, and the caller shows that as an error in
                    // the row.
                    var start = from.HasValue ? from.Value : 0;
                    return strValue.Substring(start, to.Value - start);
                }

                return M.Value;
            }
        }

        /// <summary>
        /// Shows the checked items of a flags enum as text.
        /// </summary>
        private class FlagEnumDataFilter : IEditorDataFilter
        {
            public FlagEnumDataFilter()
            {
            }

            public object Convert(EditorDataFilterConvertArgs e)
            {
                // Only the text shown in the editor is replaced. Other conversion directions
                // return the value unchanged.
                if (e.Direction == ConversionDirection.OwnerToEditor)
                {
                    if (e.DestinationType == typeof(string))
                    {
                        e.Handled = true;
                        var names = new List<string>();
                        // Lists the display text of each checked item, joined with ", ". For
                        // example, two checked members named Read and Write show as "Read, Write".
                        foreach (ValueListItem item in (e.Context as UltraComboEditor).ValueList.ValueListItems)
                        {
                            if (item.CheckState == CheckState.Checked)
                            {
                                names.Add(item.DisplayText);
                            }
                        }
                        return string.Join(", ", names.ToArray());
                    }
                }
                // Conversions not handled above return the incoming value unchanged and leave
                // Handled false.
                return e.Value;
            }
        }
    }
}
