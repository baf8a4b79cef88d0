/*
 * Shows a dialog that reads custom settings from a file into its own MachineData, then builds a
 * checkbox tree of owner, category and setting names taken from both the caller's data and the
 * file. Each node holds a pair of the matching rows from both sides. The pair decides the node's
 * icon and whether it starts checked. Selecting a setting lists its old and new fields side by
 * side. When the dialog closes with OK, each checked setting in the caller's data is replaced by
 * or removed in favour of the file's version. Calls run in this order: the constructor fills
 * machineData, Load builds the tree, and FormClosing writes back.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using EspritTNGCustomDataIO.Classes;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinForm;
using Infragistics.Win.UltraWinListView;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinTree;
using ALDATO.Properties;
using Resources = ALDATO.Properties.Resources;
using Owner = EspritTNGCustomDataIO.Classes.Owner;

namespace ALDATO.Dialogs.Helpers
{
  public class ImportCustomSettings : Form
  {
    private IContainer components;
    /// <summary>
    /// The caller's data set; it is edited in place, and only on an OK close.
    /// </summary>
    private readonly MachineData existingData;
    private UltraFormManager fm;
    /// <summary>
    /// Holds only the rows read from the file; it is created in InitializeComponent.
    /// </summary>
    private MachineData machineData;
    private UltraListView lvCompare;
    private UltraSplitter ultraSplitter1;
    private UltraFormDockArea _NewFromTemplate_UltraFormManager_Dock_Area_Top;
    private UltraFormDockArea _NewFromTemplate_UltraFormManager_Dock_Area_Bottom;
    private UltraFormDockArea _NewFromTemplate_UltraFormManager_Dock_Area_Left;
    private UltraFormDockArea _NewFromTemplate_UltraFormManager_Dock_Area_Right;
    private UltraPanel pnButtons;
    private UltraButton btCancel;
    private UltraButton btOk;
    private UltraTree tree;

    public ImportCustomSettings(MachineData existingData, string filename)
    {
      // Must come first, because it creates machineData and tree; the import loop below
      // dereferences both.
      InitializeComponent();
      this.existingData = existingData;
      tree.DrawFilter = new ICSDrawFilter();
      var settingsFile = new XmlDocument();
      settingsFile.XmlResolver = null;
      settingsFile.Load(filename);

      // Rebuilds the file's nesting as related rows, owner then category then setting then enum
      // item, each child linked to the row just added for its parent; type and enum value are
      // stored as strings.
      foreach (var o in CustomSettings.Import(filename))
      {
        var r = machineData.Owners.AddOwnersRow(o.Name);
        foreach (var cc in o)
        {
          var c = machineData.Categories.AddCategoriesRow(r, cc.Name);
          foreach (var cs in cc)
          {
            var s = machineData.CustomSettings.AddCustomSettingsRow(
              c,
              cs.Caption,
              cs.Description,
              cs.Visible,
              cs.ReadOnly,
              cs.CLCode,
              cs.Key,
              cs.Type.ToString(),
              cs.Default,
              cs.DefaultInch);
            foreach (var e in cs.UserDefinedEnum)
            {
              var uden = machineData.UserDefinedEnum.AddUserDefinedEnumRow(s, e.Key, e.Caption, e.Value.ToString());
            }
          }
        }
      }
    }

    private void ImportCustomSettings_Load(object sender, EventArgs e)
    {
      // Owner names from both sides go into one set, so a name on both sides gives a single node;
      // existing {A, B} and file {B, C} give nodes A, B, C.
      var oldOwnerNames = new HashSet<string>();
      foreach (var owner in existingData.Owners.Select(r => r.name))
        oldOwnerNames.Add(owner);

      foreach (var owner in machineData.Owners.Select(r => r.name))
        oldOwnerNames.Add(owner);

      foreach (var ownerName in oldOwnerNames)
      {
        // Node keys are the name path joined with backslashes, as in "Owner\Category\Caption", so
        // equal category or caption names under different parents still get distinct keys.
        var iOwner = tree.Nodes.Add(string.Format("{0}", ownerName), ownerName);
        // Either side is null when the name exists only on the other side.
        var pair = new OwnersRowPair
        {
          Old = existingData.Owners.FirstOrDefault(r => r.name == ownerName),
          New = machineData.Owners.FirstOrDefault(r => r.name == ownerName)
        };

        iOwner.Tag = pair;

        var oldCategoryNames = new HashSet<string>();
        // Categories are collected by parent row rather than by name, so a category is only listed
        // under the owner row it belongs to.
        foreach (var category in existingData.Categories.Where(c => c.OwnersRow == pair.Old).Select(r => r.name))
          oldCategoryNames.Add(category);

        foreach (var category in machineData.Categories.Where(c => c.OwnersRow == pair.New).Select(r => r.name))
          oldCategoryNames.Add(category);

        foreach (var categoryName in oldCategoryNames)
        {
          var iCategory = iOwner.Nodes.Add(string.Format("{0}\\{1}", ownerName, categoryName), categoryName);
          var cPair = new CategoriesRowPair
          {
            Old = existingData.Categories.FirstOrDefault(r => r.name == categoryName && r.OwnersRow == pair.Old),
            New = machineData.Categories.FirstOrDefault(r => r.name == categoryName && r.OwnersRow == pair.New)
          };

          iCategory.Tag = cPair;

          var oldSettingCaptions = new HashSet<string>();
          foreach (var setting in existingData
            .CustomSettings.Where(c => c.CategoriesRow == cPair.Old).Select(r => r.caption))
            oldSettingCaptions.Add(setting);

          foreach (var setting in machineData.CustomSettings.Where(c => c.CategoriesRow == cPair.New).Select(r => r.caption))
            oldSettingCaptions.Add(setting);

          foreach (var customSettingCaption in oldSettingCaptions)
          {
            // Settings are paired by caption within a category; if two settings in one category
            // share a caption, they collapse into one node that pairs only the first of each side.
            var iSetting = iCategory.Nodes.Add(string.Format("{0}\\{1}\\{2}", ownerName, categoryName, customSettingCaption), customSettingCaption);

            var sPair = new CustomSettingsRowPair
            {
              Old = existingData.CustomSettings.FirstOrDefault(r => r.caption == customSettingCaption && r.CategoriesRow == cPair.Old),
              New = machineData.CustomSettings.FirstOrDefault(r => r.caption == customSettingCaption && r.CategoriesRow == cPair.New)
            };

            iSetting.Tag = sPair;
          }
        }
      }
      // Runs once the whole tree exists; the root collection has no ParentNode, so only owner,
      // category and setting nodes get icons.
      UpdateIcons(tree.Nodes);
    }

    /// <summary>
    /// Marks the node that owns this collection, then recurses into each child's collection. Only
    /// old: old icon, unchecked. Only new: new icon, checked. Both and equal: unchecked. Both and
    /// different: checked. For owners and categories, pairing is by name, so when both rows exist
    /// they always count as equal.
    /// </summary>
    private void UpdateIcons(TreeNodesCollection treeNodes)
    {
      var owner = treeNodes.ParentNode;
      var pair = owner?.Tag as IRowPair;
      owner?.ExpandAll(ExpandAllType.Always);

      if (pair != null)
      {
        if (pair.HasOld && !pair.HasNew)
        {
          owner.LeftImages.Add(Resources.SettingOld16);
          owner.CheckedState = CheckState.Unchecked;
        }

        if (!pair.HasOld && pair.HasNew)
        {
          owner.LeftImages.Add(Resources.SettingNew16);
          owner.CheckedState = CheckState.Checked;
        }

        if (pair.HasOld && pair.HasNew)
        {
          if (pair.IsEqual)
          {
            owner.LeftImages.Add(Resources.SettingEqual16);
            owner.CheckedState = CheckState.Unchecked;
          }
          else
          {
            owner.LeftImages.Add(Resources.SettingDifferent16);
            owner.CheckedState = CheckState.Checked;
          }
        }
      }

      foreach (var node in treeNodes)
        UpdateIcons(node.Nodes);
    }

    /// <summary>
    /// Clears the list first, so selecting an owner or category leaves it empty. For a setting, it
    /// adds rows for type, CL code, key, default and inch default, with the existing value in the
    /// first sub-item column and the file value in the second; a missing side shows null.
    /// </summary>
    private void tree_AfterSelect(object sender, SelectEventArgs e)
    {
      lvCompare.Items.Clear();
      var node = e.NewSelections.OfType<UltraTreeNode>().FirstOrDefault();
      var pair = node?.Tag as CustomSettingsRowPair;
      if (pair == null)
        return;

      var oldType = pair.Old?.type;
      var newType = pair.New?.type;
      var lvTpye = lvCompare.Items.Add(A.j.fx(117113), A.j.fx(117126));
      lvTpye.SubItems[0].Value = oldType;
      lvTpye.SubItems[1].Value = newType;

      var lvClCode = lvCompare.Items.Add(A.j.fx(117137), A.j.fx(117154));
      lvClCode.SubItems[0].Value = pair.Old?.clCode;
      lvClCode.SubItems[1].Value = pair.New?.clCode;
      var lviKey = lvCompare.Items.Add(A.j.fx(117169), A.j.fx(117180));
      lviKey.SubItems[0].Value = pair.Old?.key;
      lviKey.SubItems[1].Value = pair.New?.key;

      var oldDefault = pair.Old?._default;
      // For one fixed type string, the default holds an enum value; it is shown as the caption of
      // that setting's enum item with the same value. Example: default "2" with an item of value
      // "2" captioned X shows X. With no match, the raw value stays.
      if (oldType != null && oldType.Equals(A.j.fx(98957)))
      {
        var defaultValue = existingData.UserDefinedEnum.FirstOrDefault(r => r._customSetting == pair.Old._id && r.value == oldDefault);
        oldDefault = defaultValue == null ? oldDefault : defaultValue.caption;
      }

      var newDefault = pair.New?._default;
      if (newType != null && newType.Equals(A.j.fx(98957)))
      {
        var defaultValue = machineData.UserDefinedEnum.FirstOrDefault(r => r._customSetting == pair.New._id && r.value == newDefault);
        newDefault = defaultValue == null ? newDefault : defaultValue.caption;
      }

      var lviDefault = lvCompare.Items.Add(A.j.fx(117189), A.j.fx(117208));
      lviDefault.SubItems[0].Value = oldDefault;
      lviDefault.SubItems[1].Value = newDefault;

      // The same value-to-caption lookup, applied to the inch default.
      var oldDefaultInch = pair.Old?.defaultInch;
      if (oldType != null && oldType.Equals(A.j.fx(98957)))
      {
        var defaultValue = existingData.UserDefinedEnum.FirstOrDefault(r => r._customSetting == pair.Old._id && r.value == oldDefaultInch);
        oldDefaultInch = defaultValue == null ? oldDefaultInch : defaultValue.caption;
      }

      var newDefaultInch = pair.New?.defaultInch;
      if (newType != null && newType.Equals(A.j.fx(98957)))
      {
        var defaultValue = machineData.UserDefinedEnum.FirstOrDefault(r => r._customSetting == pair.New._id && r.value == newDefaultInch);
        newDefaultInch = defaultValue == null ? newDefaultInch : defaultValue.caption;
      }

      var lvDefaultInch = lvCompare.Items.Add(A.j.fx(117225), A.j.fx(117252));
      lvDefaultInch.SubItems[0].Value = oldDefaultInch;
      lvDefaultInch.SubItems[1].Value = newDefaultInch;
      // Resized only after all rows are filled, so widths fit the final contents.
      lvCompare.MainColumn.PerformAutoResize();
      foreach (UltraListViewSubItemColumn col in lvCompare.SubItemColumns)
        col.PerformAutoResize();
    }

    private void ImportCustomSettings_FormClosing(object sender, FormClosingEventArgs e)
    {
      // Any close other than OK leaves existingData untouched.
      if (DialogResult != DialogResult.OK)
        return;

      UpdateSettings(tree.Nodes);
    }

    /// <summary>
    /// Applies each checked setting: the existing one is removed, and the file's one, when there
    /// is one, is added in its place. Unchecked settings stay as they are.
    /// </summary>
    private void UpdateSettings(TreeNodesCollection nodes)
    {
      foreach (var node in nodes)
      {
        // Only setting nodes carry a CustomSettingsRowPair, so checks on owner and category nodes
        // change nothing themselves, though their children are still visited. A checked node with
        // only an old row ends with that setting removed.
        if (node.Tag is CustomSettingsRowPair pair && node.CheckedState == CheckState.Checked)
        {
          if (pair.HasOld)
            RemoveFromExisting(pair.Old);
          if (pair.HasNew)
            AddToExisting(pair.New);
        }
        UpdateSettings(node.Nodes);
      }
    }

    /// <summary>
    /// Copies a setting of the file, with its enum items, into existingData under the owner and
    /// category of the same names, which are made when missing.
    /// </summary>
    private void AddToExisting(MachineData.CustomSettingsRow row)
    {
      // The parent owner and category are looked up by name, because the file's rows belong to a
      // different data set.
      var ownerName = row.CategoriesRow.OwnersRow.name;
      var categoryName = row.CategoriesRow.name;
      var owner = existingData.Owners.FirstOrDefault(r => r.name == ownerName) ?? existingData.Owners.AddOwnersRow(ownerName);
      var category = existingData.Categories.FirstOrDefault(r => r.name == categoryName && r.OwnersRow == owner)
                     ?? existingData.Categories.AddCategoriesRow(owner, categoryName);
      // The file row's _id is not passed, so the copied setting's id comes from existingData's
      // table.
      var setting = existingData.CustomSettings.AddCustomSettingsRow(category, row.caption, row.description, row.visible,
        row.readOnly, row.clCode, row.key, row.type, row._default, row.defaultInch);
      foreach (var uden in row.GetUserDefinedEnumRows())
        existingData.UserDefinedEnum.AddUserDefinedEnumRow(setting, uden.key, uden.caption, uden.value);
    }

    private void RemoveFromExisting(MachineData.CustomSettingsRow row)
    {
      // DataTable.Select returns an array, so removing rows while looping over it does not disturb
      // the loop. Enum items that point to the setting's _id go first, then the setting itself.
      // First() throws if no row has that _id.
      foreach (var uden in existingData.UserDefinedEnum.Select(string.Format("_customSetting = {0}", row._id)).OfType<MachineData.UserDefinedEnumRow>())
        existingData.UserDefinedEnum.Rows.Remove(uden);
      var csRow = (MachineData.CustomSettingsRow)existingData.CustomSettings.Select(string.Format("_id = {0}", row._id)).First();
      existingData.CustomSettings.Rows.Remove(csRow);
    }

    /// <summary>
    /// A change goes through when no checkbox element is found for the node.
    /// </summary>
    private void tree_BeforeCheck(object sender, BeforeCheckEventArgs e)
    {
      // drop / swallow the event if the checkbox element is disabled
      var checkBoxElement = e.TreeNode.UIElement?.ChildElements.OfType<NodeCheckBoxUIElement>().FirstOrDefault();

      if (checkBoxElement == null)
        return;

      e.Cancel = !checkBoxElement.Enabled;
    }

    #region IRowPair

    /// <summary>
    /// Lets UpdateIcons handle all three tree levels alike.
    /// </summary>
    internal interface IRowPair
    {
      bool IsEqual { get; }
      bool HasOld { get; }
      bool HasNew { get; }
    }

    internal class OwnersRowPair : IRowPair
    {
      public MachineData.OwnersRow New { get; set; }
      public MachineData.OwnersRow Old { get; set; }

      /// <summary>
      /// Owners are paired by name, so this is true whenever both rows are set.
      /// </summary>
      public bool IsEqual
        => Old != null && New != null && string.Equals(Old.name, New.name);

      public bool HasOld => Old != null;

      public bool HasNew => New != null;
    }

    internal class CategoriesRowPair : IRowPair
    {
      public MachineData.CategoriesRow New { get; set; }
      public MachineData.CategoriesRow Old { get; set; }

      /// <summary>
      /// Categories are paired by name too, so this is true whenever both rows are set.
      /// </summary>
      public bool IsEqual
        => Old != null && New != null && string.Equals(Old.name, New.name);

      public bool HasOld => Old != null;

      public bool HasNew => New != null;
    }

    internal class CustomSettingsRowPair : IRowPair
    {
      public MachineData.CustomSettingsRow New { get; set; }
      public MachineData.CustomSettingsRow Old { get; set; }

      /// <summary>
      /// Compares only type, CL code, key and both defaults. Caption, description, visibility,
      /// read-only and enum items are ignored, so a setting that differs only in those starts
      /// unchecked. A null inch default equals an empty one.
      /// </summary>
      public bool IsEqual
        => Old != null && New != null && Old.type == New.type && Old.clCode == New.clCode &&
           Old.key == New.key && object.Equals(Old._default, New._default) &&
           object.Equals(Old.defaultInch ?? "", New.defaultInch ?? "");

      public bool HasOld => Old != null;

      public bool HasNew => New != null;
    }

    #endregion

    #region Dispose

    /// <summary>
    /// Disposes the designer container that owns fm; then the base form disposes its controls.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
        components.Dispose();

      base.Dispose(disposing);
    }

    #endregion

    #region InitializeComponent

    /// <summary>
    /// Designer layout: tree nodes are checkboxes that toggle on double-click, the list view has
    /// two sub-item columns, and OK and Cancel set DialogResult, which FormClosing checks.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      Infragistics.Win.UltraWinTree.Override _ultraDropDownOverride_0 = new Infragistics.Win.UltraWinTree.Override();
      Infragistics.Win.UltraWinListView.UltraListViewSubItemColumn _UltraListViewSubItemColumn_0 = new Infragistics.Win.UltraWinListView.UltraListViewSubItemColumn(A.j.fx(117296));
      Infragistics.Win.UltraWinListView.UltraListViewSubItemColumn _UltraListViewSubItemColumn_1 = new Infragistics.Win.UltraWinListView.UltraListViewSubItemColumn(A.j.fx(117309));
      this.fm = new Infragistics.Win.UltraWinForm.UltraFormManager(this.components);
      this._NewFromTemplate_UltraFormManager_Dock_Area_Top = new Infragistics.Win.UltraWinForm.UltraFormDockArea();
      this._NewFromTemplate_UltraFormManager_Dock_Area_Bottom = new Infragistics.Win.UltraWinForm.UltraFormDockArea();
      this._NewFromTemplate_UltraFormManager_Dock_Area_Left = new Infragistics.Win.UltraWinForm.UltraFormDockArea();
      this._NewFromTemplate_UltraFormManager_Dock_Area_Right = new Infragistics.Win.UltraWinForm.UltraFormDockArea();
      this.pnButtons = new Infragistics.Win.Misc.UltraPanel();
      this.btCancel = new Infragistics.Win.Misc.UltraButton();
      this.btOk = new Infragistics.Win.Misc.UltraButton();
      this.tree = new Infragistics.Win.UltraWinTree.UltraTree();
      this.machineData = new MachineData();
      this.lvCompare = new Infragistics.Win.UltraWinListView.UltraListView();
      this.ultraSplitter1 = new Infragistics.Win.Misc.UltraSplitter();
      ((System.ComponentModel.ISupportInitialize)(this.fm)).BeginInit();
      this.pnButtons.ClientArea.SuspendLayout();
      this.pnButtons.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.tree)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.machineData)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.lvCompare)).BeginInit();
      this.SuspendLayout();
      // 
      // fm
      // 
      this.fm.FormStyleSettings.FormDisplayStyle = Infragistics.Win.UltraWinToolbars.FormDisplayStyle.RoundedSmall;
      this.fm.FormStyleSettings.IsGlassSupported = true;
      this.fm.FormStyleSettings.Style = Infragistics.Win.UltraWinForm.UltraFormStyle.Office2013;
      // 
      // _NewFromTemplate_UltraFormManager_Dock_Area_Top
      // 
      this._NewFromTemplate_UltraFormManager_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
      this._NewFromTemplate_UltraFormManager_Dock_Area_Top.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(233)))), ((int)(((byte)(245)))));
      this._NewFromTemplate_UltraFormManager_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinForm.DockedPosition.Top;
      this._NewFromTemplate_UltraFormManager_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
      this._NewFromTemplate_UltraFormManager_Dock_Area_Top.FormManager = this.fm;
      this._NewFromTemplate_UltraFormManager_Dock_Area_Top.Location = new System.Drawing.Point(0, 0);
      this._NewFromTemplate_UltraFormManager_Dock_Area_Top.Name = A.j.fx(97067);
      this._NewFromTemplate_UltraFormManager_Dock_Area_Top.Size = new System.Drawing.Size(713, 0);
      // 
      // _NewFromTemplate_UltraFormManager_Dock_Area_Bottom
      // 
      this._NewFromTemplate_UltraFormManager_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
      this._NewFromTemplate_UltraFormManager_Dock_Area_Bottom.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(233)))), ((int)(((byte)(245)))));
      this._NewFromTemplate_UltraFormManager_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinForm.DockedPosition.Bottom;
      this._NewFromTemplate_UltraFormManager_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
      this._NewFromTemplate_UltraFormManager_Dock_Area_Bottom.FormManager = this.fm;
      this._NewFromTemplate_UltraFormManager_Dock_Area_Bottom.Location = new System.Drawing.Point(0, 394);
      this._NewFromTemplate_UltraFormManager_Dock_Area_Bottom.Name = A.j.fx(97162);
      this._NewFromTemplate_UltraFormManager_Dock_Area_Bottom.Size = new System.Drawing.Size(713, 0);
      // 
      // _NewFromTemplate_UltraFormManager_Dock_Area_Left
      // 
      this._NewFromTemplate_UltraFormManager_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
      this._NewFromTemplate_UltraFormManager_Dock_Area_Left.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(233)))), ((int)(((byte)(245)))));
      this._NewFromTemplate_UltraFormManager_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinForm.DockedPosition.Left;
      this._NewFromTemplate_UltraFormManager_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
      this._NewFromTemplate_UltraFormManager_Dock_Area_Left.FormManager = this.fm;
      this._NewFromTemplate_UltraFormManager_Dock_Area_Left.Location = new System.Drawing.Point(0, 0);
      this._NewFromTemplate_UltraFormManager_Dock_Area_Left.Name = A.j.fx(97263);
      this._NewFromTemplate_UltraFormManager_Dock_Area_Left.Size = new System.Drawing.Size(0, 394);
      // 
      // _NewFromTemplate_UltraFormManager_Dock_Area_Right
      // 
      this._NewFromTemplate_UltraFormManager_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
      this._NewFromTemplate_UltraFormManager_Dock_Area_Right.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(233)))), ((int)(((byte)(245)))));
      this._NewFromTemplate_UltraFormManager_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinForm.DockedPosition.Right;
      this._NewFromTemplate_UltraFormManager_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
      this._NewFromTemplate_UltraFormManager_Dock_Area_Right.FormManager = this.fm;
      this._NewFromTemplate_UltraFormManager_Dock_Area_Right.Location = new System.Drawing.Point(713, 0);
      this._NewFromTemplate_UltraFormManager_Dock_Area_Right.Name = A.j.fx(97360);
      this._NewFromTemplate_UltraFormManager_Dock_Area_Right.Size = new System.Drawing.Size(0, 394);
      // 
      // pnButtons
      // 
      this.pnButtons.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
      this.pnButtons.ClientArea.Controls.Add(this.btCancel);
      this.pnButtons.ClientArea.Controls.Add(this.btOk);
      this.pnButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.pnButtons.Location = new System.Drawing.Point(0, 365);
      this.pnButtons.Name = A.j.fx(117322);
      this.pnButtons.Size = new System.Drawing.Size(713, 29);
      this.pnButtons.TabIndex = 2;
      // 
      // btCancel
      // 
      this.btCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.btCancel.Location = new System.Drawing.Point(635, 2);
      this.btCancel.Name = A.j.fx(27673);
      this.btCancel.Size = new System.Drawing.Size(75, 23);
      this.btCancel.TabIndex = 1;
      this.btCancel.Text = A.j.fx(2361);
      // 
      // btOk
      // 
      this.btOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.btOk.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.btOk.Location = new System.Drawing.Point(554, 2);
      this.btOk.Name = A.j.fx(97474);
      this.btOk.Size = new System.Drawing.Size(75, 23);
      this.btOk.TabIndex = 0;
      this.btOk.Text = A.j.fx(117341);
      // 
      // tree
      // 
      this.tree.Dock = System.Windows.Forms.DockStyle.Left;
      this.tree.DrawsFocusRect = Infragistics.Win.DefaultableBoolean.False;
      this.tree.FullRowSelect = true;
      this.tree.HideSelection = false;
      this.tree.Location = new System.Drawing.Point(0, 0);
      this.tree.Name = A.j.fx(18958);
      _ultraDropDownOverride_0.CellClickAction = Infragistics.Win.UltraWinTree.CellClickAction.Edit;
      _ultraDropDownOverride_0.ItemHeight = 20;
      _ultraDropDownOverride_0.NodeDoubleClickAction = Infragistics.Win.UltraWinTree.NodeDoubleClickAction.ToggleCheck;
      _ultraDropDownOverride_0.NodeStyle = Infragistics.Win.UltraWinTree.NodeStyle.CheckBox;
      this.tree.Override = _ultraDropDownOverride_0;
      this.tree.Size = new System.Drawing.Size(378, 365);
      this.tree.TabIndex = 0;
      this.tree.AfterSelect += new Infragistics.Win.UltraWinTree.AfterNodeSelectEventHandler(this.tree_AfterSelect);
      this.tree.BeforeCheck += new Infragistics.Win.UltraWinTree.BeforeCheckEventHandler(this.tree_BeforeCheck);
      // 
      // machineData
      // 
      this.machineData.DataSetName = A.j.fx(103693);
      this.machineData.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
      // 
      // lvCompare
      // 
      this.lvCompare.Dock = System.Windows.Forms.DockStyle.Fill;
      this.lvCompare.ItemSettings.AllowEdit = Infragistics.Win.DefaultableBoolean.False;
      this.lvCompare.Location = new System.Drawing.Point(384, 0);
      this.lvCompare.Name = A.j.fx(117346);
      _UltraListViewSubItemColumn_0.Key = A.j.fx(117296);
      _UltraListViewSubItemColumn_0.Text = A.j.fx(117365);
      _UltraListViewSubItemColumn_1.Key = A.j.fx(117309);
      _UltraListViewSubItemColumn_1.Text = A.j.fx(117372);
      this.lvCompare.SubItemColumns.AddRange(new Infragistics.Win.UltraWinListView.UltraListViewSubItemColumn[] {
            _UltraListViewSubItemColumn_0,
            _UltraListViewSubItemColumn_1});
      this.lvCompare.Size = new System.Drawing.Size(329, 365);
      this.lvCompare.TabIndex = 1;
      this.lvCompare.Text = A.j.fx(117379);
      this.lvCompare.View = Infragistics.Win.UltraWinListView.UltraListViewStyle.Details;
      this.lvCompare.ViewSettingsDetails.AutoFitColumns = Infragistics.Win.UltraWinListView.AutoFitColumns.SubItems;
      this.lvCompare.ViewSettingsDetails.ColumnAutoSizeMode = Infragistics.Win.UltraWinListView.ColumnAutoSizeMode.SubItemContentsAndColumnHeader;
      this.lvCompare.ViewSettingsDetails.ImageSize = new System.Drawing.Size(0, 0);
      // 
      // ultraSplitter1
      // 
      this.ultraSplitter1.CollapseUIType = Infragistics.Win.Misc.CollapseUIType.None;
      this.ultraSplitter1.Location = new System.Drawing.Point(378, 0);
      this.ultraSplitter1.Name = A.j.fx(3516);
      this.ultraSplitter1.RestoreExtent = 133;
      this.ultraSplitter1.Size = new System.Drawing.Size(6, 365);
      this.ultraSplitter1.TabIndex = 7;
      // 
      // ImportCustomSettings
      // 
      this.AcceptButton = this.btOk;
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.CancelButton = this.btCancel;
      this.ClientSize = new System.Drawing.Size(713, 394);
      this.Controls.Add(this.lvCompare);
      this.Controls.Add(this.ultraSplitter1);
      this.Controls.Add(this.tree);
      this.Controls.Add(this.pnButtons);
      this.Controls.Add(this._NewFromTemplate_UltraFormManager_Dock_Area_Left);
      this.Controls.Add(this._NewFromTemplate_UltraFormManager_Dock_Area_Right);
      this.Controls.Add(this._NewFromTemplate_UltraFormManager_Dock_Area_Top);
      this.Controls.Add(this._NewFromTemplate_UltraFormManager_Dock_Area_Bottom);
      this.MinimizeBox = false;
      this.Name = A.j.fx(117408);
      this.ShowIcon = false;
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = A.j.fx(117449);
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ImportCustomSettings_FormClosing);
      this.Load += new System.EventHandler(this.ImportCustomSettings_Load);
      ((System.ComponentModel.ISupportInitialize)(this.fm)).EndInit();
      this.pnButtons.ClientArea.ResumeLayout(false);
      this.pnButtons.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.tree)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.machineData)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.lvCompare)).EndInit();
      this.ResumeLayout(false);

    }

    #endregion
  }
}
