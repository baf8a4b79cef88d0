/*
 * A WPF editor page for a tree of custom settings: owners that hold categories, which hold
 * settings, which can hold user-defined enum values and localized captions. Data comes in through
 * the Data setter, which points the page, its title controls and the shared Cultures resource at
 * one CustomSettings collection. Selection in the nested owner tab, category list and setting list
 * is funnelled through UpdateSelection, which finds the selected items by matching DataContext and
 * binds the detail panels to them. Routed command handlers add, remove, reorder and move items and
 * import or export XML and localizations, and they need PageSelected to have supplied the document
 * and window first.
 */
namespace ESPRIT_TNG.UI
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.IO;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.Threading;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Data;
    using System.Windows.Input;
    using System.Windows.Threading;
    using System.Xml;
    using System.Xml.Linq;
    using ESPRIT_TNG.UI.WPF;
    using EspritTNGCustomDataIO;
    using EspritTNGCustomDataIO.Annotations;
    using EspritTNGCustomDataIO.Classes;
    using EspritTNGCustomDataIO.Enums;
    using Microsoft.WindowsAPICodePack.Dialogs;
    using ALDATO.PluginDefs;
    using Properties;
    using Classes = EspritTNGCustomDataIO.Classes;
    using DialogResult = System.Windows.Forms.DialogResult;
    using Image = System.Drawing.Image;
    using IWin32Window = System.Windows.Forms.IWin32Window;
    using MessageBox = System.Windows.Forms.MessageBox;
    using MessageBoxButtons = System.Windows.Forms.MessageBoxButtons;
    using MessageBoxDefaultButton = System.Windows.Forms.MessageBoxDefaultButton;
    using MessageBoxIcon = System.Windows.Forms.MessageBoxIcon;

    /// <summary>Interaction logic for CDW_CustomSettings.xaml</summary>
    public partial class CDW_CustomSettings : UserControl, ICDW, ISelectItem, INotifyPropertyChanged
    {
        /// <summary>
        /// Cache for DesignData, created on first access and then shared by every instance.
        /// </summary>
        private static Classes.CustomSettings _designData;
        /// <summary>
        /// Starts as an empty Data for the current version and is replaced when the host assigns
        /// the Data property.
        /// </summary>
        private Data _data = new Data(CustomData.CurrentVersion);
        /// <summary>
        /// The "Cultures" resource from the XAML, fetched once in the constructor; the Data setter
        /// and the localization commands all work on this same instance.
        /// </summary>
        private readonly Cultures _cultures;
        /// <summary>
        /// Supplies the file dialogs and the user and system data paths; it is null until
        /// PageSelected runs, so Save, Load and import need that call first.
        /// </summary>
        private IMprjDocument _document;
        /// <summary>
        /// Parent window for message boxes and modal dialogs, set together with _document in
        /// PageSelected.
        /// </summary>
        private IWin32Window _view;

        public CDW_CustomSettings()
        {
            // InitializeComponent must run first, because every FindResource call and named
            // control used below comes from the XAML.
            this.InitializeComponent();

            // Keeping this reference lets the Data setter and the localization commands update the
            // same object the XAML binds to.
            this._cultures = (Cultures) this.FindResource("Cultures");
            // The converter is looked up from the property panel's resources, so the names in the
            // type combo match the ones that panel shows.
            var converter = (EnumLocalizationTypeConverter) this.CustomSettingProperties.FindResource("EnumLocalizationTypeConverter");
            foreach (EspCustomSettingType type in Enum.GetValues(typeof(EspCustomSettingType)))
            {
                // Each enum value is turned into its display string for the current UI culture, in
                // the order Enum.GetValues returns, which is the order of the underlying values.
                var value = converter.Convert(type, typeof(string), typeof(EspCustomSettingType), Thread.CurrentThread.CurrentUICulture);
                // The combo gets plain strings, so a combo index matches the position of the enum
                // value in that order.
                this.cbCSTypes.Items.Add(value);
            }

            // The same selector converter instance is shared by both bindings below, each asking
            // about UserDefinedEnum.
            var selector = (CSTypeTabSelector) this.FindResource("CSTypeTabSelector");

            // The values table is shown only for the UserDefinedEnum type. Its visibility is bound
            // to DataContext.Type through the tab selector converter. FallbackValue Collapsed
            // hides it while no setting is selected and the DataContext is null.
            BindingOperations.ClearBinding(this.CustomSettingUDE, VisibilityProperty);
            // The path starts at DataContext, so the result follows whatever setting
            // UpdateSelection later assigns as DataContext, not this control's own context.
            var binding = new Binding("DataContext.Type")
            {
                Converter = selector,
                ConverterParameter = EspCustomSettingType.UserDefinedEnum,
                FallbackValue = Visibility.Collapsed
            };
            // Any binding from the XAML is cleared first, so this one is the only source of the
            // table's visibility.
            BindingOperations.SetBinding(this.CustomSettingUDE, VisibilityProperty, binding);

            // Cleared for the same reason as the table above, so the XAML binding does not
            // override this one.
            BindingOperations.ClearBinding(this.CustomSettingUDETitle, VisibilityProperty);
            // The "Values" title is shown for the same type as the table above.
            binding = new Binding("DataContext.Type")
            {
                Converter = selector,
                ConverterParameter = EspCustomSettingType.UserDefinedEnum,
                FallbackValue = Visibility.Collapsed
            };
            BindingOperations.SetBinding(this.CustomSettingUDETitle, VisibilityProperty, binding);

            // All detail panels start hidden; UpdateSelection shows each one only once its owner,
            // category or setting is selected.
            this.CustomSettingPropertiesTitle.Visibility = this.CustomSettingProperties.Visibility = Visibility.Collapsed;
            this.CategoryNameTitle.Visibility = this.CategoryName.Visibility = Visibility.Collapsed;
            this.OwnerNameTitle.Visibility = this.OwnerName.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Builds on first access a collection of three owners with no categories, then returns the
        /// cached instance.
        /// </summary>
        public static Classes.CustomSettings DesignData => _designData ?? (_designData = new Classes.CustomSettings {new Classes.Owner {Name = "Design-Firma"}, new Classes.Owner {Name = "Design-Firma 2"}, new Classes.Owner {Name = "Design-Firma 3"}});

        #region ISelectItem implementation
        /// <summary>
        /// Does nothing; message lines do not change the selection on this page.
        /// </summary>
        public void SelectItem(MessageLine messageLine, object item)
        {
        }

        /// <summary>
        /// Uses the shared default context menu for message lines with no page-specific entries.
        /// </summary>
        public void OpenContextMenu(MessageLine[] messageLines, object item)
        {
            MessageLine.DefaultOpenContextMenu(messageLines, item);
        }

        /// <summary>
        /// Returns false with both outputs null, so callers get no icon or friendly name from this
        /// page.
        /// </summary>
        public bool GetObjectUI(MessageLine messageLine, ref object item, out Image icon, out string friendlyName)
        {
            icon = null;
            friendlyName = null;
            return false;
        }
        #endregion

        #region ICDW implementation
        /// <summary>
        /// Only stores the two references; the commands read them later when they open dialogs or
        /// show message boxes.
        /// </summary>
        public void PageSelected(IMprjDocument document, IWin32Window view)
        {
            this._document = document;
            this._view = view;
        }

        public void PageDeselected()
        {
        }

        /// <summary>
        /// The setter rebinds the whole page; the getter returns the instance last assigned, or the
        /// empty one created with the field.
        /// </summary>
        public Data Data
        {
            get { return this._data; }
            set
            {
                this._data = value;
                // The language selector and its title bind straight to the CustomSettings
                // collection, not to the Data wrapper.
                this.SelectedLanguageTitle.DataContext = this.SelectedLanguage.DataContext = this._data.CustomSettings;
                this.OwnerTabControlTitle.DataContext = this._data.CustomSettings;
                this.DataContext = this._data;
                // Points the shared Cultures at the new collection, so language lists and
                // percentages refer to this data.
                this._cultures.CustomSettings = this._data.CustomSettings;
            }
        }
        #endregion

        #region tab/list handling
        /// <summary>
        /// A tab change changes which category and setting lists are visible, so the whole detail
        /// area is re-derived.
        /// </summary>
        private void OwnerTabControl_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            this.UpdateSelection();
        }

        private void CS_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Each setting list sits inside a category list's visual tree; the enclosing category
            // ListView is looked up so its selection can follow.
            var lv = (ListView) sender;
            var catLV = lv.GetVisualParent<ListView>();
            // Selecting a setting also selects its category, so the category detail panel matches
            // the chosen setting; a cleared selection leaves the category as it is.
            if (lv.SelectedItem is CustomSetting cs)
                catLV.SelectedItem = cs.Category;
            this.UpdateSelection();
        }

        /// <summary>
        /// When the selected category changes, the setting lists named "CS" of other categories
        /// lose their selection, so at most one setting stays selected across categories.
        /// </summary>
        private void CAT_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var catLV = (ListView) sender;
            var oldCat = e.RemovedItems.OfType<Category>().FirstOrDefault();
            var newCat = e.AddedItems.OfType<Category>().FirstOrDefault();
            // Runs only when a previous category existed and differs from the new one; the first
            // selection or a reselection clears nothing.
            if (oldCat != null && oldCat != newCat)
                foreach (var v in catLV.GetDescendentsByName("CS"))
                    if (v is ListView lv)
                        if (lv.DataContext != newCat)
                            lv.SelectedItem = null;
            this.UpdateSelection();
        }

        /// <summary>
        /// Walks down the visual tree by DataContext: the selected owner finds its category
        /// ListView, the selected category finds its setting ListView, and each step gives null
        /// when the one above it is missing.
        /// </summary>
        private void UpdateSelection()
        {
            var selectedOwner = (Owner) this.OwnerTabControl.SelectedItem;
            // Only the first ListView whose DataContext is the selected owner counts; if none is
            // found, category and setting both become null.
            var categoryList = this.OwnerTabControl.FindVisualDescendants<ListView>().FirstOrDefault(lv => lv.DataContext == selectedOwner);
            var selectedCategory = categoryList?.SelectedItem as Category;
            // Searches only inside the owner's category list, so a setting list of another owner
            // cannot match.
            var customSettingList = categoryList?.FindVisualDescendants<ListView>().FirstOrDefault(lv => lv.DataContext == selectedCategory);
            var selectedCS = customSettingList?.SelectedItem as CustomSetting;

            // Each panel and its title share one visibility, so a null level hides both and the
            // levels below it stay hidden too.
            this.OwnerNameTitle.Visibility = this.OwnerName.Visibility = selectedOwner == null ? Visibility.Collapsed : Visibility.Visible;
            this.OwnerNameTitle.DataContext = this.OwnerName.DataContext = selectedOwner;

            this.CategoryNameTitle.Visibility = this.CategoryName.Visibility = selectedCategory == null ? Visibility.Collapsed : Visibility.Visible;
            this.CategoryNameTitle.DataContext = this.CategoryName.DataContext = selectedCategory;

            this.CustomSettingPropertiesTitle.Visibility = this.CustomSettingProperties.Visibility = selectedCS == null ? Visibility.Collapsed : Visibility.Visible;

            // All four controls get the same setting, and the UDE visibility bindings from the
            // constructor then re-check its Type; a null setting makes them fall back to
            // Collapsed.
            this.CustomSettingUDETitle.DataContext = this.CustomSettingUDE.DataContext = this.CustomSettingPropertiesTitle.DataContext = this.CustomSettingProperties.DataContext = selectedCS;

            // The enum combos' SelectedValue bindings are refreshed by hand because their source
            // setting has just changed under them.
            BindingOperations.GetBindingExpression(this.cbUDE, Selector.SelectedValueProperty)?.UpdateTarget();
            BindingOperations.GetBindingExpression(this.cbUDEInch, Selector.SelectedValueProperty)?.UpdateTarget();
        }

        public void OnIdle()
        {
        }

        /// <summary>
        /// Selects an owner, then its category, then the setting, with a later step at each level;
        /// any null argument stops the chain at that level.
        /// </summary>
        private void SelectCustomSetting(Owner owner, Category category, CustomSetting customSetting)
        {
            if (owner == null) return;
            // Changing the tab comes first; the category ListView for this owner is searched only
            // later in a queued callback.
            this.OwnerTabControl.SelectedItem = owner;
            // Deferring with BeginInvoke lets the dispatcher handle the tab change before the
            // owner's category ListView is searched for among the visual descendants.
            this.Dispatcher.BeginInvoke(
                        DispatcherPriority
                           .Normal                        , new Action(
                                       () =>
                                       {
                                           if (category != null)
                                           {
                                               // If no category list with this owner as DataContext
                                               // is found, the selection stops at the owner.
                                               var catLV = this.OwnerTabControl.FindVisualDescendants<ListView>().FirstOrDefault(lv => lv.DataContext == owner);
                                               if (catLV == null) return;
                                               catLV.SelectedItem = category;
                                               // The second deferral gives the category selection
                                               // the same chance to be handled before the setting
                                               // ListView for that category is searched.
                                               this.Dispatcher.BeginInvoke(
                                                                           DispatcherPriority.
                                                                              Normal, new Action(
                                                                                           () =>
                                                                                           {
                                                                                               if (customSetting != null)
                                                                                               {
                                                                                                   // Only the setting list inside this owner's category
                                                                                                   // list whose DataContext is the target category is
                                                                                                   // used.
                                                                                                   var customSettingLV = catLV.FindVisualDescendants<ListView>().FirstOrDefault(lv => lv.DataContext == category);
                                                                                                   if (customSettingLV == null) return;
                                                                                                   customSettingLV.SelectedItem = customSetting;
                                                                                               }
                                                                                           }));
                                           }
                                       }));
        }

        /// <summary>
        /// Tries Owner_1, Owner_2, and so on until a name no owner uses; with Owner_1 and Owner_3
        /// present it returns Owner_2, so gaps are filled first.
        /// </summary>
        private string MakeNewOwnerName(Classes.CustomSettings customSettings)
        {
            int newNumber = 1;
            string name;
            do
            {
                name = string.Format("Owner_{0}", newNumber++);
            } while (customSettings.Any(o => o.Name == name));

            return name;
        }

        /// <summary>
        /// Same scheme for category names within one owner; if only Category_1 exists the result is
        /// Category_2.
        /// </summary>
        private string MakeNewCategoryName(Owner owner)
        {
            int newNumber = 1;
            string name;
            do
            {
                name = string.Format("Category_{0}", newNumber++);
            } while (owner.Any(o => o.Name == name));

            return name;
        }

        /// <summary>
        /// Checks setting Captions, not Keys, within one category; with CustomSetting_1 and
        /// CustomSetting_2 present it returns CustomSetting_3.
        /// </summary>
        private string MakeNewSettingName(Category category)
        {
            int newNumber = 1;
            string name;
            do
            {
                name = string.Format("CustomSetting_{0}", newNumber++);
            } while (category.Any(o => o.Caption == name));

            return name;
        }

        #endregion
        #region menu/toolbar commands

        /// <summary>
        /// idx stays 0 unless the parameter is an owner, category or setting, so any other
        /// parameter leaves the command disabled.
        /// </summary>
        private void CanMoveUp(object sender, CanExecuteRoutedEventArgs e)
        {
            var idx = 0;

            if (e.Parameter is Owner o)
                idx = this._data.CustomSettings.IndexOf(o);

            if (e.Parameter is Category c)
                idx = c.Owner.IndexOf(c);

            if (e.Parameter is CustomSetting cs)
                idx = cs.Category.IndexOf(cs);

            // Only items after the first position can move up; for a list of three, index 0 is
            // disabled and indexes 1 and 2 are enabled.
            e.CanExecute = idx > 0;
        }

        /// <summary>
        /// Each branch moves the item one slot toward the front of its own parent collection:
        /// owners in CustomSettings, categories in their owner, settings in their category.
        /// </summary>
        private void OnMoveUp(object sender, ExecutedRoutedEventArgs e)
        {
            if (e.Parameter is Owner o)
            {
                var idx = this._data.CustomSettings.IndexOf(o);
                this._data.CustomSettings.Move(idx, idx - 1);
            }

            if (e.Parameter is Category c)
            {
                var idx = c.Owner.IndexOf(c);
                c.Owner.Move(idx, idx - 1);
            }

            if (e.Parameter is CustomSetting cs)
            {
                var idx = cs.Category.IndexOf(cs);
                cs.Category.Move(idx, idx - 1);
            }
        }

        /// <summary>
        /// Both values start at 0, so an unknown parameter gives 0 &lt; -1, which is false.
        /// </summary>
        private void CanMoveDown(object sender, CanExecuteRoutedEventArgs e)
        {
            int idx = 0, count = 0;

            if (e.Parameter is Owner o)
            {
                idx = this._data.CustomSettings.IndexOf(o);
                count = this._data.CustomSettings.Count;
            }

            if (e.Parameter is Category c)
            {
                idx = c.Owner.IndexOf(c);
                count = c.Owner.Count;
            }

            if (e.Parameter is CustomSetting cs)
            {
                idx = cs.Category.IndexOf(cs);
                count = cs.Category.Count;
            }

            // The last item cannot move down; with count 3, index 2 gives 2 < 2, false, while
            // index 1 gives 1 < 2, true.
            e.CanExecute = idx < (count - 1);
        }

        /// <summary>
        /// Mirror of OnMoveUp, moving the item one slot toward the end of its parent collection.
        /// </summary>
        private void OnMoveDown(object sender, ExecutedRoutedEventArgs e)
        {
            if (e.Parameter is Owner o)
            {
                var idx = this._data.CustomSettings.IndexOf(o);
                this._data.CustomSettings.Move(idx, idx + 1);
            }

            if (e.Parameter is Category c)
            {
                var idx = c.Owner.IndexOf(c);
                c.Owner.Move(idx, idx + 1);
            }

            if (e.Parameter is CustomSetting cs)
            {
                var idx = cs.Category.IndexOf(cs);
                cs.Category.Move(idx, idx + 1);
            }
        }

        /// <summary>
        /// Accepts either the whole collection, to append, or an owner paired with a flag for
        /// inserting above or below it; any other parameter leaves CanExecute at its default of
        /// false.
        /// </summary>
        private void CanAddOwner(object sender, CanExecuteRoutedEventArgs e)
        {
            if (e.Parameter is Classes.CustomSettings)
                e.CanExecute = true;

            if (e.Parameter is Tuple<Owner, bool>)
                e.CanExecute = true;
        }

        /// <summary>
        /// Each new owner gets one new category and one new setting, so it is created non-empty,
        /// and the new setting is selected at the end.
        /// </summary>
        private void OnAddOwner(object sender, ExecutedRoutedEventArgs e)
        {
            Owner owner = null;
            Category category = null;
            CustomSetting customSetting = null;

            // The collection form appends a new owner at the end.
            var customSettings = e.Parameter as Classes.CustomSettings;
            if (customSettings != null)
            {
                var name = this.MakeNewOwnerName(customSettings);
                owner = new Owner
                {
                    Name = name
                };
                customSettings.Add(owner);
                category = new Category
                {
                    Name = this.MakeNewCategoryName(owner)
                };
                owner.Add(category);
                // The Key is a new GUID in braces format, so each setting gets a key distinct from
                // existing ones whatever its caption.
                customSetting = new CustomSetting {Caption = this.MakeNewSettingName(category), Key = Guid.NewGuid().ToString("B")};
                category.Add(customSetting);
            }
            // The tuple form comes from the owner context menu: Item1 is the clicked owner and
            // Item2 is true for Above.
            var duple = e.Parameter as Tuple<Owner, bool>;
            if (duple != null)
            {
                // The position is taken before inserting; true inserts at that index, ahead of the
                // clicked owner, and false inserts at index + 1. For an owner at index 2, Above
                // gives index 2 and Below gives 3.
                var idx = duple.Item1.CustomSettings.IndexOf(duple.Item1);
                // The name is checked against every owner in the clicked owner's collection, not
                // against the new owner's categories.
                var name = this.MakeNewOwnerName(duple.Item1.CustomSettings);
                owner = new Owner
                {
                    Name = name
                };
                if (duple.Item2)
                    duple.Item1.CustomSettings.Insert(idx, owner);
                else
                    duple.Item1.CustomSettings.Insert(idx + 1, owner);
                category = new Category
                {
                    Name = this.MakeNewCategoryName(owner)
                };
                owner.Add(category);
                customSetting = new CustomSetting {Caption = this.MakeNewSettingName(category), Key = Guid.NewGuid().ToString("B")};
                category.Add(customSetting);
            }
            // With an unrecognised parameter all three stay null, and SelectCustomSetting returns
            // at once.
            this.SelectCustomSetting(owner, category, customSetting);
        }

        private void CanRemoveOwner(object sender, CanExecuteRoutedEventArgs e)
        {
            if (e.Parameter is Owner)
                e.CanExecute = true;
        }

        /// <summary>
        /// Asks for confirmation only when some category of the owner holds at least one setting;
        /// an owner with only empty categories is removed without asking.
        /// </summary>
        private void OnRemoveOwner(object sender, ExecutedRoutedEventArgs e)
        {
            if (!(e.Parameter is Owner o))
                return;
            // confirm if not empty
            if (o.Any(c => c.Any()))
            {
                // No is the default button, so pressing Enter keeps the owner; anything but Yes
                // cancels.
                if (MessageBox.Show(this._view, Properties.Resources.MSG_CollectionNotEmpty.F(Properties.Resources.MSG_Owner), Properties.Resources.MSG_CustomSettings, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
                    return;
            }
            o.CustomSettings.Remove(o);
        }

        /// <summary>
        /// An owner appends a category; a category with a flag inserts next to that category.
        /// </summary>
        private void CanAddCategory(object sender, CanExecuteRoutedEventArgs e)
        {
            if (e.Parameter is Owner)
                e.CanExecute = true;

            if (e.Parameter is Tuple<Category, bool>)
                e.CanExecute = true;
        }

        /// <summary>
        /// Like OnAddOwner one level down: every new category gets one new setting, and that
        /// setting is selected.
        /// </summary>
        private void OnAddCategory(object sender, ExecutedRoutedEventArgs e)
        {
            CustomSetting customSetting = null;
            Category category = null;

            var owner = e.Parameter as Owner;
            if (owner != null)
            {
                category = new Category
                {
                    Name = this.MakeNewCategoryName(owner)
                };
                owner.Add(category);
                customSetting = new CustomSetting {Caption = this.MakeNewSettingName(category), Key = Guid.NewGuid().ToString("B")};
                category.Add(customSetting);
            }

            var duple = e.Parameter as Tuple<Category, bool>;
            if (duple != null)
            {
                // The index is that of the clicked category inside its owner; Above inserts at
                // that index and Below at index + 1.
                var idx = duple.Item1.Owner.IndexOf(duple.Item1);
                category = new Category
                {
                    Name = this.MakeNewCategoryName(duple.Item1.Owner)
                };
                if (duple.Item2)
                    duple.Item1.Owner.Insert(idx, category);
                else
                    duple.Item1.Owner.Insert(idx + 1, category);
                customSetting = new CustomSetting {Caption = this.MakeNewSettingName(category), Key = Guid.NewGuid().ToString("B")};
                category.Add(customSetting);
            }
            // The owner is read from the new category; when it is null, SelectCustomSetting does
            // nothing.
            this.SelectCustomSetting(category?.Owner, category, customSetting);
        }

        /// <summary>
        /// Enabled only when the parameter is a category; otherwise CanExecute keeps its default of
        /// false.
        /// </summary>
        private void CanRemoveCategory(object sender, CanExecuteRoutedEventArgs e)
        {
            if (!(e.Parameter is Category))
                return;

            e.CanExecute = true;
        }

        /// <summary>
        /// Confirms only if the category still holds settings; an empty category is removed at
        /// once.
        /// </summary>
        private void OnRemoveCategory(object sender, ExecutedRoutedEventArgs e)
        {
            if (!(e.Parameter is Category c))
                return;
            // confirm if not empty
            if (c.Any())
            {
                if (MessageBox.Show(this._view, Properties.Resources.MSG_CollectionNotEmpty.F(Properties.Resources.MSG_Category), Properties.Resources.MSG_CustomSettings, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
                    return;
            }
            c.Owner.Remove(c);
        }

        /// <summary>
        /// A category appends a setting; a setting paired with a flag inserts a new one above or
        /// below it.
        /// </summary>
        private void CanAddSetting(object sender, CanExecuteRoutedEventArgs e)
        {
            if (e.Parameter is Category)
                e.CanExecute = true;

            if (e.Parameter is Tuple<CustomSetting, bool>)
                e.CanExecute = true;
        }

        /// <summary>
        /// Creates one new setting in either form and selects it through its category and owner.
        /// </summary>
        private void OnAddSetting(object sender, ExecutedRoutedEventArgs e)
        {
            CustomSetting customSetting = null;
            var category = e.Parameter as Category;
            if (category != null)
            {
                customSetting = new CustomSetting {Caption = this.MakeNewSettingName(category), Key = Guid.NewGuid().ToString("B")};
                category.Add(customSetting);
            }

            var duple = e.Parameter as Tuple<CustomSetting, bool>;
            if (duple != null)
            {
                var idx = duple.Item1.Category.IndexOf(duple.Item1);
                // The caption is made unique within the clicked setting's category, where the new
                // setting is inserted.
                customSetting = new CustomSetting {Caption = this.MakeNewSettingName(duple.Item1.Category), Key = Guid.NewGuid().ToString("B")};
                if (duple.Item2)
                    duple.Item1.Category.Insert(idx, customSetting);
                else
                    duple.Item1.Category.Insert(idx + 1, customSetting);
            }
            // With an unrecognised parameter customSetting stays null and every argument is null,
            // so nothing is selected.
            this.SelectCustomSetting(customSetting?.Category.Owner, customSetting?.Category, customSetting);
        }

        private void CanRemoveSetting(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        /// <summary>
        /// Only a CustomSetting parameter is removed from its category; other parameters are
        /// ignored without a prompt.
        /// </summary>
        private void OnRemoveSetting(object sender, ExecutedRoutedEventArgs e)
        {
            if (e.Parameter is CustomSetting cs)
            {
                cs.Category.Remove(cs);
            }
        }

        /// <summary>
        /// Handles the move-to-target menu entries: a setting moved to a category, or a category
        /// moved to an owner, each enabled only when the target does not already contain the item.
        /// </summary>
        private void CanMoveItem(object sender, CanExecuteRoutedEventArgs e)
        {
            {
                var parameter = e.Parameter as Tuple<CustomSetting, Category>;
                if (parameter != null)
                {
                    // Disables moving a setting into the category that already holds it.
                    e.CanExecute = parameter.Item2.Contains(parameter.Item1) == false;
                    return;
                }
            }

            {
                var parameter = e.Parameter as Tuple<Category, Owner>;
                if (parameter != null)
                {
                    // Likewise disables moving a category to the owner that already holds it.
                    e.CanExecute = parameter.Item2.Contains(parameter.Item1) == false;
                    return;
                }
            }

            // Any other parameter keeps the command enabled.
            e.CanExecute = true;
        }

        /// <summary>
        /// Removes the item from its current parent and appends it at the end of the target, so it
        /// keeps no position from its old place.
        /// </summary>
        private void OnMoveItem(object sender, ExecutedRoutedEventArgs e)
        {
            {
                var parameter = e.Parameter as Tuple<CustomSetting, Category>;
                if (parameter != null)
                {
                    // The item is removed from its old category before being added to the target,
                    // so it is in only one collection at a time.
                    parameter.Item1.Category.Remove(parameter.Item1);
                    parameter.Item2.Add(parameter.Item1);
                    return;
                }
            }

            {
                var parameter = e.Parameter as Tuple<Category, Owner>;

                if (parameter != null)
                {
                    parameter.Item1.Owner.Remove(parameter.Item1);
                    parameter.Item2.Add(parameter.Item1);
                }
            }
        }

        private void CanSave(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        /// <summary>
        /// Exports the whole CustomSettings tree as indented XML to a file the user picks.
        /// </summary>
        private void OnSave(object sender, ExecutedRoutedEventArgs e)
        {
            var dlg = this._document.SaveFileDialog(Properties.Resources.MSG_ExportCustomSettings);
            dlg.DefaultExtension = ".ext";
            dlg.Filters.Add(new CommonFileDialogFilter(Properties.Resources.MSG_CustomSettings, ".ext"));
            // Starts the dialog in a folder under the user data path, created first so the dialog
            // can open there even on first use.
            var dir = Path.Combine(this._document.UserDataPath, ExtensionMethods.ExampleCustomSettingsDirectory);
            Directory.CreateDirectory(dir);
            dlg.InitialDirectory = dir;
            // Any result other than Ok, such as cancelling, writes nothing.
            if (dlg.ShowDialog() != CommonFileDialogResult.Ok)
                return;

            var xe = _data.CustomSettings.GetElement();
            // Removes namespaces from every element name before writing, so the file contains only
            // unqualified element names.
            ClearNamespace(xe);

            // The using block disposes the writer after writing, which flushes and closes the
            // file.
            using (var xw = XmlWriter.Create(dlg.FileName, new XmlWriterSettings {Indent = true}))
                xe.WriteTo(xw);
        }

        private void CanLoad(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        /// <summary>
        /// Shows an open dialog with a filter for both supported extensions and one for each,
        /// starting in a folder under the system data path, and returns the imported collection or
        /// null when cancelled.
        /// </summary>
        private Classes.CustomSettings LoadCustomSettings(string title)
        {
            var dlg = this._document.OpenFileDialog(title);
            dlg.Filters.Add(new CommonFileDialogFilter(Properties.Resources.FLT_AllSupported, "*.ext;*.nce;"));
            dlg.Filters.Add(new CommonFileDialogFilter(Properties.Resources.MSG_CustomSettings, ".ext"));
            dlg.Filters.Add(CommonFileDialogFilter.FromKnownExtension(".nce"));
            // Import starts under the system data path, while export starts under the user data
            // path.
            var dir = Path.Combine(this._document.SystemDataPath, ExtensionMethods.ExampleCustomSettingsDirectory);
            Directory.CreateDirectory(dir);
            dlg.InitialDirectory = dir;
            if (dlg.ShowDialog() != CommonFileDialogResult.Ok)
                return null;

            // Any error from Import is not caught here and goes to the command's caller.
            var customSettings = Classes.CustomSettings.Import(dlg.FileName);
            return customSettings;
        }

        /// <summary>
        /// Imports a file through the ImportSettings dialog, which takes the current and the loaded
        /// collections.
        /// </summary>
        private void OnLoad(object sender, ExecutedRoutedEventArgs e)
        {
            var customSettings = this.LoadCustomSettings(Properties.Resources.MSG_ImportCustomSettings);
            if (customSettings != null)
            {
                // Both CultureIds are set to "" while the dialog is open and only the current one
                // is restored afterwards; the loaded collection keeps the empty id.
                var oldCultureId = this._data.CustomSettings.CultureId;
                // The culture change is made inside a ModifyLock scope, the same way the later
                // restore is.
                using (new CustomDataView.ModifyLock())
                    this._data.CustomSettings.CultureId = customSettings.CultureId = "";
                var f = new ImportSettings(this._data.CustomSettings, customSettings);
                f.ShowDialog(this._view);
                using (new CustomDataView.ModifyLock())
                    this._data.CustomSettings.CultureId = oldCultureId;
            }
            // Runs even after a cancel: if no owner tab is selected, the first owner is selected,
            // or none when the collection is empty.
            if (this.OwnerTabControl.SelectedItem == null)
                this.OwnerTabControl.SelectedItem = _data.CustomSettings.FirstOrDefault();
        }

        /// <summary>
        /// The second assignment has no effect; the command is enabled for any parameter.
        /// </summary>
        private void CanAddValue(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;

            if (!(e.Parameter is CustomSetting))
                return;
            e.CanExecute = true;
        }

        private void OnAddValue(object sender, ExecutedRoutedEventArgs e)
        {
            if (!(e.Parameter is CustomSetting cs))
                return;

            // Each new value gets a GUID key in braces format, a fixed caption and value 0; the
            // new value is appended at the end.
            cs.UserDefinedEnum.Add(new Classes.Constant() {Caption = "New Value", Key = Guid.NewGuid().ToString("B"), Value = 0});
        }

        /// <summary>
        /// For a setting, removal is allowed only when the selected row is not one of its default
        /// values; for other parameters it stays enabled.
        /// </summary>
        private void CanRemoveValue(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
            if (!(e.Parameter is CustomSetting))
                return;

            e.CanExecute = this.CustomSettingUDE_CanUserDeleteRows;
        }
        /// <summary>
        /// Removes the value selected in the values grid, so nothing happens when no row is
        /// selected.
        /// </summary>
        private void OnRemoveValue(object sender, ExecutedRoutedEventArgs e)
        {
            if (!(e.Parameter is CustomSetting cs))
                return;
            if (!(this.CustomSettingUDE.SelectedItem is Classes.Constant v))
                return;
            cs.UserDefinedEnum.Remove(v);
        }

        private void CanImportLocalization(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        /// <summary>
        /// Loads a settings file and offers its in-use cultures, with percentages freshly computed,
        /// for import into the current settings.
        /// </summary>
        private void OnImportLocalization(object sender, ExecutedRoutedEventArgs e)
        {
            Classes.CustomSettings customSettings = this.LoadCustomSettings(Properties.Resources.MSG_ImportCustomSettings);

            if (customSettings != null)
            {
                // A separate Cultures instance is built for the loaded file, so the page's own
                // Cultures is left as it is.
                var cultures = new Cultures {CustomSettings = customSettings, ShowOnlyInUse = true};
                cultures.RecalculatePercentages();
                var svd = new ImportLocalizations(cultures, this.Data.CustomSettings);
                svd.ShowDialog(this._view);
            }
        }

        private void CanExportLocalization(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        /// <summary>
        /// Shows only in-use cultures while the export dialog is open, then goes back to all
        /// cultures; percentages are recomputed after each switch so the lists match the filter.
        /// </summary>
        private void OnExportLocalization(object sender, ExecutedRoutedEventArgs e)
        {
            this._cultures.ShowOnlyInUse = true;
            this._cultures.RecalculatePercentages();
            var svd = new ExportLocalizations(this._cultures);
            svd.ShowDialog(this._view);
            this._cultures.ShowOnlyInUse = false;
            this._cultures.RecalculatePercentages();
        }

        /// <summary>
        /// Scrolls by the raw wheel delta; a Delta of +120 moves the view 120 units up.
        /// </summary>
        private void OnPreviewMouseWheel(object sender, MouseWheelEventArgs e)
        {
            var sv = (ScrollViewer)sender;
            sv.ScrollToVerticalOffset(sv.VerticalOffset - e.Delta);
            // Marking the event handled stops it from reaching parent controls, so an outer scroll
            // viewer does not scroll as well.
            e.Handled = true;
        }

        /// <summary>
        /// Rebuilds the setting context menu each time it opens, so its submenus reflect the
        /// current owners and categories.
        /// </summary>
        private void CustomSettingContextMenu_OnOpened(object sender, RoutedEventArgs e)
        {
            var moveUpDownMenu = this.FindResource("CmdCustomSetting_MoveUpDown") as RoutedUICommand;
            if (moveUpDownMenu == null) return;

            if (!(sender is ContextMenu contextMenu)) return;
            if (!(contextMenu.Items.OfType<MenuItem>().FirstOrDefault(m => m.Name == "MIMove") is MenuItem moveItemMenu)) return;
            // Old entries are cleared first, so repeated openings do not pile up duplicate items.
            moveItemMenu.Items.Clear();
            // Builds one submenu per owner with one entry per category; each entry carries a
            // setting-and-target-category tuple that CanMoveItem and OnMoveItem read.
            foreach (var o in this._data.CustomSettings)
            {
                var oMi = new MenuItem {Header = o.Name};
                moveItemMenu.Items.Add(oMi);
                foreach (var category in o)
                {
                    var categoryMi = new MenuItem
                    {
                        Header = category.Name,
                        Command = moveUpDownMenu,
                        CommandParameter = new Tuple<CustomSetting, Category>(contextMenu.DataContext as CustomSetting, category)
                    };
                    oMi.Items.Add(categoryMi);
                }
            }
            // If the add command or its menu item is missing, the move submenu is still built and
            // only the Above and Below entries are skipped.
            var addMenu = this.FindResource("CmdCustomSetting_Add") as RoutedUICommand;
            if (addMenu == null) return;
            var mi = contextMenu.Items.OfType<MenuItem>().FirstOrDefault(m => m.Name == "CmdCustomSetting_Add");
            if (mi == null) return;

            mi.Items.Clear();
            // Above and Below carry the clicked setting with true and false, which OnAddSetting
            // turns into an insert at its index or at index + 1.
            var i1 = mi.Items.Add(new MenuItem
            {
                Header = Properties.Resources.MSG_Above,
                Command = addMenu,
                CommandParameter = new Tuple<CustomSetting, bool>(contextMenu.DataContext as CustomSetting, true)
            });
            var i2 = mi.Items.Add(new MenuItem
            {
                Header = Properties.Resources.MSG_Below,
                Command = addMenu,
                CommandParameter = new Tuple<CustomSetting, bool>(contextMenu.DataContext as CustomSetting, false)
            });
        }

        /// <summary>
        /// Same pattern for categories: the move submenu has one entry per owner, each carrying a
        /// category-and-target-owner tuple.
        /// </summary>
        private void CategoryContextMenu_OnOpened(object sender, RoutedEventArgs e)
        {
            var moveUpDownMenu = this.FindResource("CmdCustomSetting_MoveUpDown") as RoutedUICommand;
            // Returns early, before touching any menu item, if the sender is not a ContextMenu or
            // the command resource is missing.
            if (!(sender is ContextMenu contextMenu) || (moveUpDownMenu == null)) return;
            if (!(contextMenu.Items.OfType<MenuItem>().FirstOrDefault(m => m.Name == "MIMove") is MenuItem moveItemMenu)) return;
            moveItemMenu.Items.Clear();
            foreach (var o in this._data.CustomSettings)
            {
                var oMi = new MenuItem
                {
                    Header = o.Name,
                    Command = moveUpDownMenu,
                    CommandParameter = new Tuple<Category, Owner>(contextMenu.DataContext as Category, o)
                };
                moveItemMenu.Items.Add(oMi);
            }
            var addMenu = this.FindResource("CmdCategory_Add") as RoutedUICommand;
            if (addMenu == null) return;
            var mi = contextMenu.Items.OfType<MenuItem>().FirstOrDefault(m => m.Name == "CmdCategory_Add");
            if (mi == null) return;

            mi.Items.Clear();
            // Above and Below carry the clicked category with true and false for OnAddCategory.
            var i1 = mi.Items.Add(new MenuItem
            {
                Header = Properties.Resources.MSG_Above,
                Command = addMenu,
                CommandParameter = new Tuple<Category, bool>(contextMenu.DataContext as Category, true)
            });
            var i2 = mi.Items.Add(new MenuItem
            {
                Header = Properties.Resources.MSG_Below,
                Command = addMenu,
                CommandParameter = new Tuple<Category, bool>(contextMenu.DataContext as Category, false)
            });
        }

        /// <summary>
        /// Owners have no move submenu; only the Above and Below add entries are rebuilt on each
        /// opening.
        /// </summary>
        private void OwnerContextMenu_OnOpened(object sender, RoutedEventArgs e)
        {
            var addMenu = this.FindResource("CmdOwner_Add") as RoutedUICommand;
            if (!(sender is ContextMenu contextMenu) || (addMenu == null)) return;
            var mi = contextMenu.Items.OfType<MenuItem>().FirstOrDefault(m => m.Name == "CmdOwner_Add");
            if (mi == null) return;

            mi.Items.Clear();
            // Above and Below carry the clicked owner with true and false for OnAddOwner.
            var i1 = mi.Items.Add(new MenuItem
            {
                Header = Properties.Resources.MSG_Above,
                Command = addMenu,
                CommandParameter = new Tuple<Owner, bool>(contextMenu.DataContext as Owner, true)
            });
            var i2 = mi.Items.Add(new MenuItem
            {
                Header = Properties.Resources.MSG_Below,
                Command = addMenu,
                CommandParameter = new Tuple<Owner, bool>(contextMenu.DataContext as Owner, false)
            });
        }
        #endregion

        #region Tab UDE
        /// <summary>
        /// Editing of a row is cancelled whenever that row could not be deleted, so the values used
        /// as defaults cannot be changed here.
        /// </summary>
        private void CustomSettingUDE_OnBeginningEdit(object sender, DataGridBeginningEditEventArgs e)
        {
            e.Cancel = this.CustomSettingUDE_CanUserDeleteRows == false;
        }

        /// <summary>
        /// True only when the grid shows a setting and a value is selected whose caption is neither
        /// the default caption nor, if an inch default exists, the inch default caption. With
        /// default "A" and inch default "B", selecting "C" gives true and "A" or "B" gives false.
        /// </summary>
        public bool CustomSettingUDE_CanUserDeleteRows
        {
            get
            {
                // The inch check is skipped when HasDefaultInch is false, so then only the default
                // caption protects a row.
                if (this.CustomSettingUDE.DataContext is CustomSetting cs && (this.CustomSettingUDE.SelectedValue is Classes.Constant v))
                    if (((v.Caption != cs.Default_UserDefinedEnumAsString) &&
                         ((cs.HasDefaultInch == false) || (v.Caption != cs.DefaultInch_UserDefinedEnumAsString))))
                        return true;
                return false;
            }
        }

        /// <summary>
        /// The property has no change notification of its own, so selection changes raise it by
        /// hand to make bindings read it again.
        /// </summary>
        private void CustomSettingUDE_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            this.OnPropertyChanged("CustomSettingUDE_CanUserDeleteRows");
        }
        #endregion
        #region combo ude

        /// <summary>
        /// A change of default in an enum combo can change which rows are protected, so the same
        /// notification is raised.
        /// </summary>
        private void UDE_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            this.OnPropertyChanged("CustomSettingUDE_CanUserDeleteRows");
        }
        #endregion
        #region INotifyPropertyChanged implementation
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// CallerMemberName fills in the caller's name when none is given; the callers here pass
        /// the property name explicitly.
        /// </summary>
        [NotifyPropertyChangedInvocator]
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion

        #region cleanup XML

        /// <summary>
        /// Replaces each element's name with its local name, depth first through all children;
        /// attributes and their namespaces are left as they are.
        /// </summary>
        private void ClearNamespace(XElement elt)
        {
            elt.Name = elt.Name.LocalName;
            foreach (var e in elt.Elements())
                this.ClearNamespace(e);
        }
        #endregion

        /// <summary>
        /// Percentages are recomputed just before the language list opens, so they reflect edits
        /// made since the last calculation.
        /// </summary>
        private void CbLanguages_OnDropDownOpened(object sender, EventArgs e)
        {
            this._cultures?.RecalculatePercentages();
        }

        /// <summary>
        /// Enabled only for a culture with a non-empty name and a percentage above zero; the
        /// invariant culture and unused cultures keep the default of false.
        /// </summary>
        private void CanRemoveLocalization(object sender, CanExecuteRoutedEventArgs e)
        {
            if (!(e.Parameter is CultureItem c))
                return;
            if (c.CultureInfo.Name == "")
                return;
            if (c.PercentValue > 0.0)
                e.CanExecute = true;
        }

        /// <summary>
        /// After confirmation, deletes every text stored under this culture id at each level: owner
        /// names, category names, setting captions and descriptions, and value captions.
        /// </summary>
        private void OnRemoveLocalization(object sender, ExecutedRoutedEventArgs e)
        {
            if (!(e.Parameter is CultureItem c))
                return;
            var cultureId = c.CultureInfo.Name;
            // Checked again at execution because the command can be invoked without CanExecute
            // being consulted.
            if (string.IsNullOrEmpty(cultureId))
                return;
            // No is the default button, so anything but an explicit Yes keeps the localization.
            if (MessageBox.Show(this._view, Properties.Resources.MSG_RemoveLocalization.F(c.CultureInfo.DisplayName), Properties.Resources.MSG_CustomSettings, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
                return;

            foreach (var o in this.Data.CustomSettings)
            {
                o.AllNames.Remove(cultureId);
                foreach (var category in o)
                {
                    category.AllNames.Remove(cultureId);
                    foreach (var customSetting in category)
                    {
                        customSetting.AllCaptions.Remove(cultureId);
                        customSetting.AllDescriptions.Remove(cultureId);
                        foreach (var c2 in customSetting.UserDefinedEnum)
                        {
                            c2.AllCaptions.Remove(cultureId);
                        }
                    }
                }
            }
        }
    }
}
