/*
 * Compares two CustomSettings trees, an old one and a new one, and lets the user merge the new
 * into the old. When the dialog is shown, CompareOwners matches owners by name, categories by name
 * and settings by key into a tree of pair objects kept in ownerPairs. The setting comparisons run
 * on the thread pool. The grid is then filled with one row per pair, each row holding its pair in
 * the hidden Tag column. UpdateActions sets each setting's merge action from the three toggle
 * buttons, and clicking the Action cell steps through the allowed actions. Only when the dialog
 * closes with OK does the FormClosing handler apply those actions, which changes _oldSettings in
 * place.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using ESPRIT_TNG.UI.Helpers;
using EspritTNGCustomDataIO.Classes;
using EspritTNGCustomDataIO.Enums;
using MergeAction = EspritTNGCustomDataIO.Classes.MergeAction;
using Appearance = Infragistics.Win.Appearance;

namespace ESPRIT_TNG.UI
{
    public partial class ImportSettings : Form
    {
        /// <summary>
        /// Target of the merge: on OK, settings, categories and owners are added to it or removed
        /// from it.
        /// </summary>
        private readonly CustomSettings _oldSettings;
        /// <summary>
        /// Source of the merge: setting objects chosen for CreateNew or Overwrite are removed from
        /// their category here and moved into the old tree.
        /// </summary>
        private readonly CustomSettings _newSettings;

        /// <summary>
        /// Only stores the two trees; the comparison is deferred to the Shown event so the form
        /// appears before the work starts.
        /// </summary>
        public ImportSettings(CustomSettings oldSettings, CustomSettings newSettings)
        {
            _oldSettings = oldSettings;
            _newSettings = newSettings;

            InitializeComponent();
        }

        /// <summary>
        /// Filled once by CompareOwners. The grid's Tag cells refer to these same pair objects, so
        /// actions chosen in the grid are the ones FormClosing applies.
        /// </summary>
        private readonly List<OwnerPair> ownerPairs = new List<OwnerPair>();

        /// <summary>
        /// The comparison is awaited before any row is added, so every pair list is complete when
        /// it is read here; the code after the await continues on the UI thread.
        /// </summary>
        private async void ImportSettings_Shown(object sender, EventArgs e)
        {
            await CompareOwners(_oldSettings, _newSettings);
            try
            {
                grid.BeginUpdate();

                foreach (var ownerPair in ownerPairs)
                {
                    // Each level stores its pair in the Tag column; the handlers below read that
                    // column value, not the row's own Tag.
                    var newOwnerRow = csData.Rows.Add();
                    newOwnerRow["Name"] = ownerPair.Name;
                    newOwnerRow[@"Tag"] = ownerPair;

                    var categories = newOwnerRow.GetChildRows("Category");
                    foreach (var categoryPair in ownerPair.Categories)
                    {
                        var newCategoryRow = categories.Add();
                        newCategoryRow["Name"] = categoryPair.Name;
                        newCategoryRow[@"Tag"] = categoryPair;

                        var settings = newCategoryRow.GetChildRows("CustomSetting");
                        foreach (var csPair in categoryPair.CustomSettings)
                        {
                            var cRow = settings.Add();
                            cRow.Tag = csPair;

                            cRow["Key"] = csPair.Name;
                            cRow["OldImage"] = csPair.OldImage;
                            cRow["Action"] = csPair.ActionImage;
                            cRow["NewImage"] = csPair.NewImage;
                            cRow[@"Tag"] = csPair;
                        }
                    }
                }
            }
            finally
            {
                // In finally so the grid resumes painting even if adding a row throws.
                grid.EndUpdate();
            }

            // Gives every setting its starting action from the toggles' designer states.
            // Import-new and overwrite start checked and delete-old unchecked, so new-only
            // settings start as CreateNew, settings on both sides as Overwrite, and old-only
            // settings as Ignore.
            UpdateActions(null, EventArgs.Empty);

            foreach (var row in grid.Rows)
            {
                // Expands every level so all setting rows are visible without clicking.
                row.ExpandAll();
            }
        }

        /// <summary>
        /// Shared handler for all three toggles and the initial call. It recomputes every setting's
        /// action from its case, so any action picked by clicking a cell is replaced whenever a
        /// toggle changes. The four checks cover all combinations of OldExists and NewExists; only
        /// the one that matches assigns an action.
        /// </summary>
        private void UpdateActions(object sender, EventArgs e)
        {
            foreach (var ownerRow in csData.Rows)
            {
                foreach (var categoryRow in ownerRow.GetChildRows("Category"))
                {
                    foreach (var csRow in categoryRow.GetChildRows("CustomSetting"))
                    {
                        var settingPair = (CustomSettingPair)csRow["Tag"];
                        if (settingPair.OldExists)
                        {
                            if (settingPair.NewExists)
                            {
                                settingPair.Action = btOverwrite.Checked ? MergeAction.Overwrite : MergeAction.Ignore;
                            }
                        }

                        if (!settingPair.OldExists)
                        {
                            if (settingPair.NewExists)
                            {
                                settingPair.Action = btImportNew.Checked ? MergeAction.CreateNew : MergeAction.Ignore;
                            }
                        }

                        if (settingPair.OldExists)
                        {
                            if (!settingPair.NewExists)
                            {
                                settingPair.Action = btDeleteOld.Checked ? MergeAction.DeleteOld : MergeAction.Ignore;
                            }
                        }

                        if (!settingPair.OldExists)
                        {
                            if (!settingPair.NewExists)
                            {
                                settingPair.Action = MergeAction.Ignore;
                            }
                        }

                        // Refreshes the image cell so the grid shows the action just assigned.
                        csRow["Action"] = settingPair.ActionImage;
                    }
                }
            }
        }

        /// <summary>
        /// The union lists each owner name once: old names first, then names found only in the new
        /// tree. For example, old {A, B} and new {B, C} give pairs A (old only), B (both) and C
        /// (new only). FirstOrDefault means that when a name repeats within one tree, only its
        /// first owner is paired.
        /// </summary>
        private async Task CompareOwners(CustomSettings oldSettings, CustomSettings newSettings)
        {
            var taskList = new List<Task>();
            var ownerNames = oldSettings.Select(o => o.Name).Union(newSettings.Select(o => o.Name));

            foreach (string ownerName in ownerNames)
            {
                var ownerPair = new OwnerPair
                {
                    Name = ownerName,
                    Old = oldSettings.FirstOrDefault(o => o.Name == ownerName),
                    New = newSettings.FirstOrDefault(o => o.Name == ownerName),
                };
                ownerPairs.Add(ownerPair);
                // CompareCategories runs on this thread up to its own await, so ownerPairs and
                // every Categories list are filled here; only the setting comparisons go to the
                // thread pool.
                taskList.Add(CompareCategories(ownerPair));
            }

            await Task.WhenAll(taskList.ToArray());
        }

        private async Task CompareCategories(OwnerPair ownerPair)
        {
            var taskList = new List<Task>();
            // A missing side counts as an empty category list, so an owner found in only one tree
            // yields only that tree's categories.
            var categoryNames = ((IEnumerable<Category>)ownerPair.Old ?? new Category[0]).Select(c => c.Name).Union(((IEnumerable<Category>)ownerPair.New ?? new Category[0]).Select(c => c.Name));

            foreach (string categoryName in categoryNames)
            {
                var categoryPair = new CategoryPair
                {
                    Name = categoryName,
                    Old = ownerPair.Old?.FirstOrDefault(c => c.Name == categoryName),
                    New = ownerPair.New?.FirstOrDefault(c => c.Name == categoryName),
                };

                ownerPair.Categories.Add(categoryPair);
                taskList.Add(CompareCustomSettings(categoryPair));
            }

            await Task.WhenAll(taskList.ToArray());
        }

        /// <summary>
        /// Each task writes only to its own categoryPair.CustomSettings, so no two tasks add to the
        /// same list.
        /// </summary>
        private Task CompareCustomSettings(CategoryPair categoryPair)
        {
            return Task.Run(() =>
            {
                // Settings are matched by Key; the union drops keys repeated across or within the
                // two sides.
                var oldNames = ((IEnumerable<CustomSetting>)categoryPair.Old ?? new CustomSetting[0]).Select(c => c.Key);
                var newNames = ((IEnumerable<CustomSetting>)categoryPair.New ?? new CustomSetting[0]).Select(c => c.Key);

                foreach (string customSettingKey in oldNames.Union(newNames))
                {
                    var settingPair = new CustomSettingPair();
                    settingPair.Old = categoryPair.Old?.FirstOrDefault(c => c.Key == customSettingKey);
                    settingPair.New = categoryPair.New?.FirstOrDefault(c => c.Key == customSettingKey);
                    categoryPair.CustomSettings.Add(settingPair);
                }
            });
        }

        /// <summary>
        /// The four actions listed twice let grid_ClickCell step forward without wrapping. IndexOf
        /// finds the current action among the first four, and up to four more steps stay inside the
        /// eight entries. For example, from Ignore at index 3, it tries 4 CreateNew, 5 DeleteOld, 6
        /// Overwrite and 7 Ignore.
        /// </summary>
        private static readonly List<MergeAction> allActionsTwice = new List<MergeAction>
        {
            MergeAction.CreateNew,
            MergeAction.DeleteOld,
            MergeAction.Overwrite,
            MergeAction.Ignore,

            MergeAction.CreateNew,
            MergeAction.DeleteOld,
            MergeAction.Overwrite,
            MergeAction.Ignore,
        };

        /// <summary>
        /// Only Action cells react to a click. The chosen action lasts until a toggle change calls
        /// UpdateActions again.
        /// </summary>
        private void grid_ClickCell(object sender, Infragistics.Win.UltraWinGrid.ClickCellEventArgs e)
        {
            if (e.Cell.Column.Key != "Action")
            {
                return;
            }

            var settingPair = (CustomSettingPair)e.Cell.Row.Cells["Tag"].Value;
            // The loop starts after the current action and takes the first one that CanDo accepts.
            // When none of the other three is accepted, it comes back to the current action.
            int selectedIndex = allActionsTwice.IndexOf(settingPair.Action);
            do
            {
                settingPair.Action = allActionsTwice[++selectedIndex];
            }
            while (!settingPair.CanDo(settingPair.Action));

            e.Cell.Value = settingPair.ActionImage;
        }

        private void grid_AfterSelectChange(object sender, Infragistics.Win.UltraWinGrid.AfterSelectChangeEventArgs e)
        {
            // Single-row selection is set in the designer, so at most one row is taken here.
            var selectedRow = grid.Selected.Rows.OfType<Infragistics.Win.UltraWinGrid.UltraGridRow>().FirstOrDefault();
            // Owner and category rows, and an empty selection, hide both detail panels.
            if (selectedRow == null || selectedRow.Band.Key != "CustomSetting")
            {
                SetOldSetting(null);
                SetNewSetting(null);
                return;
            }

            var csPair = selectedRow.Cells["Tag"].Value as CustomSettingPair;
            // A side that has no setting for this key gets null, which hides that side's panel.
            SetOldSetting(csPair?.Old);
            SetNewSetting(csPair?.New);
        }

        /// <summary>
        /// Every row may be selected; grid_AfterSelectChange shows the details of the new one.
        /// </summary>
        private void grid_BeforeSelectChange(object sender, Infragistics.Win.UltraWinGrid.BeforeSelectChangeEventArgs e)
        {
        }

        /// <summary>
        /// Fills the left-hand panel from one setting, or hides every control of that panel when cs
        /// is null.
        /// </summary>
        private void SetOldSetting(CustomSetting cs)
        {
            if (cs == null)
            {
                oldDescriptionGroup.Visible = oldCLCodeGroup.Visible = oldVisible.Visible = oldReadOnly.Visible = oldDefaultGroup.Visible = oldDefaultInchGroup.Visible = oldKeyGroup.Visible = oldUDEGroup.Visible = false;
            }
            else
            {
                oldDescriptionGroup.Visible = oldCLCodeGroup.Visible = oldVisible.Visible = oldReadOnly.Visible = oldDefaultGroup.Visible = oldDefaultInchGroup.Visible = oldKeyGroup.Visible = true;
                // The user-defined enum list is shown only for UserDefinedEnum settings; every
                // other detail group appears whenever a setting exists on that side.
                oldUDEGroup.Visible = cs.Type == EspCustomSettingType.UserDefinedEnum;

                oldDescription.Value = cs.Description;
                oldCLCode.Value = cs.CLCode;

                oldVisible.Checked = cs.Visible;
                oldReadOnly.Checked = cs.ReadOnly;

                oldDefault.Value = cs.Default;
                oldDefaultInch.Value = cs.DefaultInch;

                oldKey.Value = cs.Key;

                // Cleared first so entries from the previously selected setting do not stay in the
                // list.
                oldUDE.Items.Clear();
                foreach (Constant constant in cs.UserDefinedEnum)
                {
                    var item = oldUDE.Items.Add(constant.Key, constant.Caption);
                    // The first sub-item column shows the constant's value and the second shows
                    // its key; the key also serves as the item's key.
                    item.SubItems[0].Value = constant.Value;
                    item.SubItems[1].Value = constant.Key;
                }
            }
        }

        /// <summary>
        /// Same as SetOldSetting, but fills the right-hand panel for the new side.
        /// </summary>
        private void SetNewSetting(CustomSetting cs)
        {
            if (cs == null)
            {
                newDescriptionGroup.Visible = newCLCodeGroup.Visible = newVisible.Visible = newReadOnly.Visible = newDefaultGroup.Visible = newDefaultInchGroup.Visible = newKeyGroup.Visible = newUDEGroup.Visible = false;
            }
            else
            {
                newDescriptionGroup.Visible = newCLCodeGroup.Visible = newVisible.Visible = newReadOnly.Visible = newDefaultGroup.Visible = newDefaultInchGroup.Visible = newKeyGroup.Visible = true;
                newUDEGroup.Visible = cs.Type == EspCustomSettingType.UserDefinedEnum;

                newDescription.Value = cs.Description;
                newCLCode.Value = cs.CLCode;

                newVisible.Checked = cs.Visible;
                newReadOnly.Checked = cs.ReadOnly;

                newDefault.Value = cs.Default;
                newDefaultInch.Value = cs.DefaultInch;

                newKey.Value = cs.Key;

                newUDE.Items.Clear();
                foreach (Constant constant in cs.UserDefinedEnum)
                {
                    var item = newUDE.Items.Add(constant.Key, constant.Caption);
                    item.SubItems[0].Value = constant.Value;
                    item.SubItems[1].Value = constant.Key;
                }
            }
        }

        private void ImportSettings_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Cancel, or closing the window any other way, leaves both trees untouched; the OK
            // button sets DialogResult to OK through the designer.
            if (DialogResult != DialogResult.OK)
            {
                return;
            }

            foreach (var ownerPair in ownerPairs)
            {
                foreach (var categoryPair in ownerPair.Categories)
                {
                    foreach (var customSettingPair in categoryPair.CustomSettings)
                    {
                        var action = customSettingPair.Action;
                        switch (action)
                        {
                            // Creates the owner and category in the old tree when they are
                            // missing. It copies their names from the new setting's own category
                            // and owner, replacing entries with the same key, and then moves the
                            // setting object. UpdateActions picks CreateNew only when a new
                            // setting exists.
                            case MergeAction.CreateNew:
                                if (ownerPair.Old == null)
                                {
                                    ownerPair.Old = new Owner();
                                    _oldSettings.Add(ownerPair.Old);
                                }
                                foreach (var pair in customSettingPair.New.Category.Owner.AllNames)
                                {
                                    ownerPair.Old.AllNames[pair.Key] = pair.Value;
                                }
                                if (categoryPair.Old == null)
                                {
                                    categoryPair.Old = new Category();
                                    ownerPair.Old.Add(categoryPair.Old);
                                }
                                foreach (var pair in customSettingPair.New.Category.AllNames)
                                {
                                    categoryPair.Old.AllNames[pair.Key] = pair.Value;
                                }
                                categoryPair.New.Remove(customSettingPair.New);
                                categoryPair.Old.Add(customSettingPair.New);
                                break;
                            // Removes only the old setting; an old category left empty is dropped
                            // just below.
                            case MergeAction.DeleteOld:
                                bool removed = categoryPair.Old.Remove(customSettingPair.Old);
                                break;
                            // Replaces the owner's and the category's names wholesale with the new
                            // side's. The old setting with the same key is removed, and the new
                            // object takes its place.
                            case MergeAction.Overwrite:
                                ownerPair.Old.AllNames.Clear();
                                foreach (var pair in ownerPair.New.AllNames)
                                {
                                    ownerPair.Old.AllNames.Add(pair.Key, pair.Value);
                                }

                                categoryPair.Old.AllNames.Clear();
                                foreach (var pair in categoryPair.New.AllNames)
                                {
                                    categoryPair.Old.AllNames.Add(pair.Key, pair.Value);
                                }

                                categoryPair.New.Remove(customSettingPair.New);
                                categoryPair.Old.Remove(categoryPair.Old.FirstOrDefault(cs => cs.Key == customSettingPair.New.Key));

                                categoryPair.Old.Add(customSettingPair.New);
                                break;
                            case MergeAction.Ignore:
                                break;
                            default:
                                // Any MergeAction value not handled above throws.
                                throw new ArgumentOutOfRangeException();
                        }
                    }
                    // Runs after each category's settings. For example, DeleteOld on the only
                    // setting of a category leaves Count 0, which removes the category. If that
                    // owner then has no categories left, the check below removes the owner from
                    // _oldSettings.
                    if (categoryPair.Old != null && categoryPair.Old.Count == 0)
                    {
                        ownerPair.Old.Remove(categoryPair.Old);
                    }
                }
                if (ownerPair.Old != null && ownerPair.Old.Count == 0)
                {
                    bool removed = _oldSettings.Remove(ownerPair.Old);
                }
            }
        }
    }
}
