/*
 * Shows an MPRJ project document as an explorer bar: a settings group with name and revision
 * editors, a Base Data group, one group per setup data element and one per custom data item.
 * UpdateExplorerBar rebuilds the groups from the XML each time the document changes, reusing
 * groups and items by key and removing those no longer produced. A right-click fills the context
 * menu from whatever lies under the mouse and tags it with that group or item. ToolClick then
 * builds a method name from the tool, group and item keys and calls the matching public CMD_
 * method by reflection. Those commands edit the XML, call UpdateAllViews and mark the document
 * modified, which brings the bar back through UpdateExplorerBar.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using ALDATO.PluginDefs;

using System.Xml;
using Infragistics.Win.UltraWinExplorerBar;
using System.Drawing;
using ALDATO.ProjectPanels.Helpers;
using ALDATO.Design;

using System.IO;
using System.Reflection;
using ALDATO.MDI;
using Microsoft.WindowsAPICodePack.Dialogs;
using Microsoft.WindowsAPICodePack.Shell;
using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;
using ALDATO.Dialogs;


namespace ALDATO.Document_Panels
{
    public partial class MPRJOverviewPanel :
        UserControl
    {
        /// <summary>
        /// The item that was active before the last user-driven change. ActiveItemChanging records
        /// it before passing the change on to View, and ActivateOldItem puts it back.
        /// </summary>
        private UltraExplorerBarItem oldItem = null;
        /// <summary>
        /// Item that SelectItem was asked to activate while the bar was hidden;
        /// explorerBar_VisibleChanged applies it once the bar shows and then clears it.
        /// </summary>
        private UltraExplorerBarItem delayedActivation;
        /// <summary>
        /// Caches the reflection lookup for each composed handler name. A null result is stored
        /// too, so a name with no matching method is looked up only once.
        /// </summary>
        private Dictionary<String, MethodInfo> methodMap = new Dictionary<String,MethodInfo>();

        /// <summary>
        /// View is assigned afterwards through its internal setter. The handlers and update methods
        /// below dereference it without a null check, so it must be set before the bar is filled or
        /// edited.
        /// </summary>
        public MPRJOverviewPanel() :
            base()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Owning view: source of the document, the namespace manager, the active panel and the
        /// IsInUpdate flag that the handlers read.
        /// </summary>
        public MprjView View { get; internal set; }

        #region EVENT HANDLERS

        /// <summary>
        /// Writes the edited name into the project element and into the document title.
        /// UpdateExplorerBar also sets this editor, which raises this event; when View is in update
        /// the value is still written back, but the document is not marked modified.
        /// </summary>
        private void tbProjectName_ValueChanged(object sender, EventArgs e)
        {
            // The cast gives null when the view holds some other document type, and the edit is
            // then dropped.
            MprjDocument mprjDocument = View.MDIDocument as MprjDocument;
            if (null == mprjDocument) return;

            string value = tbProjectName.Value as String;
            mprjDocument.EltProject.SetAttribute(NamingConventions.ProjectName, value);
            mprjDocument.Title = value;
            if (!View.IsInUpdate)
            {
                Program.AddUpdateActions(UpdateActions.DocumentModified);
            }
        }

        /// <summary>
        /// Same flow as the project name, but only the revision attribute changes; the title stays
        /// as it is.
        /// </summary>
        private void tbFileRevision_ValueChanged(object sender, EventArgs e)
        {
            MprjDocument mprjDocument = View.MDIDocument as MprjDocument;
            if (null == mprjDocument) return;

            string value = tbFileRevision.Value as String;
            mprjDocument.EltProject.SetAttribute(NamingConventions.FileRevision, value);
            if (!View.IsInUpdate)
            {
                Program.AddUpdateActions(UpdateActions.DocumentModified);
            }
        }

        #endregion


        internal void InitializeExplorerBar(MprjDocument doc)
        {
            // Nothing to do
        }

        /// <summary>
        /// Rebuilds the whole bar from doc in a fixed order: settings, Base Data, setup data groups
        /// and then custom data groups. Setup and custom groups are keyed by their position, so a
        /// group under a given key is reused and retagged, and after a removal it can stand for the
        /// next element. Keys not produced in this pass are deleted at the end. The active group
        /// and item are read before the rebuild and restored by key afterwards.
        /// </summary>
        internal void UpdateExplorerBar(MprjDocument doc)
        {
            // Namespace manager for every XPath selection below; the document's element names are
            // namespace-qualified through it.
            var nsmgr = View.Document.Nsmgr;

            // Determine which item is currently selected.

            string activeGroupKey = explorerBar.ActiveGroup?.Key;
            // Keys are captured now because the groups and items are rebuilt below; the finally
            // block looks them up again by the same keys.
            string activeItemKey = explorerBar.ActiveItem?.Key;

            // When an item is active, its own group wins over ActiveGroup, so the restore looks
            // the item up in the group that really holds it.
            if (activeItemKey != null)
                activeGroupKey = explorerBar.ActiveItem.Group.Key;

            // 'group' is the 'Project Settings' group

            var group = explorerBar.Groups[NamingConventions.ProjectSettingsName]; // group cannot be null
            // Tagging the group with its element lets FindGroup locate it by that element.
            group.Expanded = true;
            group.Tag = doc.EltProject;

            // Setting Value raises the ValueChanged handlers, which write the same value straight
            // back into the attribute.
            tbProjectName.Value = doc.EltProject.GetAttribute(NamingConventions.ProjectName);
            tbFileRevision.Value = doc.EltProject.GetAttribute(NamingConventions.FileRevision);

            // Starts with every current key. Each key built in this pass is struck off, and
            // whatever is left is removed in the finally block. For example, with three setup data
            // groups before and two now, the third group's key is left over and its group is
            // dropped.
            var unusedGroupKeys = new HashSet<string>(explorerBar.Groups.OfType<UltraExplorerBarGroup>().Select(g => g.Key));

            try
            {
                // Paired with EndUpdate(true) in finally, so the bar is released even if the
                // rebuild throws. While IsUpdating is set, the ActiveItemChanging/Changed handlers
                // return at once, so the rebuild and the restore do not reach View.
                explorerBar.BeginUpdate();
                unusedGroupKeys.Remove(NamingConventions.ProjectSettingsName);

                // Base Data is created only the first time. The selection is then forced to the
                // machine item, so a freshly filled bar opens on it.
                if (!explorerBar.Groups.TryGetValue(NamingConventions.BaseDataName, out group))
                {
                    group = explorerBar.Groups.Add(NamingConventions.BaseDataName, Properties.Resources.PG_BaseData);
                    activeGroupKey = NamingConventions.BaseDataName;
                    activeItemKey = NamingConventions.MachineName;
                }

                unusedGroupKeys.Remove(NamingConventions.BaseDataName);

                // Header image, expansion and tag are applied on every pass, not only at creation.
                group.Settings.AppearancesSmall.HeaderAppearance.Image = ALDATO.Properties.Resources.PG_BaseData16;
                group.Expanded = true;
                group.Tag = doc.EltProjectData;

                // Index 0 gives the bare keys MachineName and ControllerName, so the same two
                // items are reused and retagged each pass. The returned count stays 0. A null
                // EltController reaches AddUltraExplorerBarItem as null and is shown in the
                // no-file-path style.
                int count = AddUltraExplorerBarItem(group, 0, doc.EltMachine, Properties.Resources.PI_Machine, NamingConventions.MachineName);
                count = AddUltraExplorerBarItem(group, 0, doc.EltController, Properties.Resources.PI_Controller, NamingConventions.ControllerName);

                // External components in the BaseData group
                UpdateExternalComponents(nsmgr, View.Document.EltBaseData, group);

                // Setup data groups are numbered from 1 in document order, giving keys
                // PG_<SetupDataName>_1, _2 and so on; the same number comes back as idxGroup in
                // ToolClick.
                int groupIndex = 0;
                var setupDataGroups = doc.EltProjectData.SelectNodes(NamingConventions.XPath_UltraExplorerBarGroups_SetupData, nsmgr);
                if (setupDataGroups != null)
                {
                    foreach (XmlElement settingsElt in setupDataGroups)
                    {
                        // every setup data element is embedded into it's own group

                        var elementName = string.Format(CultureInfo.InvariantCulture, "PG_{0}_{1}", NamingConventions.SetupDataName, ++groupIndex);
                        // Only used as the text of a new group and in the tooltip; a group reused
                        // under its key keeps the text it was created with.
                        var settingsName = settingsElt.GetAttribute(NamingConventions.Name);

                        if (!explorerBar.Groups.TryGetValue(elementName, out group))
                        {
                            group = explorerBar.Groups.Add(elementName, settingsName);
                        }

                        // Items are cleared so that removed machine or controller setups do not
                        // linger. Base Data and custom groups are not cleared: their numbered
                        // external components past the last one are removed as they are listed.
                        group.Items.Clear();

                        // Struck off after the group exists, so a reused numbered group survives
                        // the cleanup.
                        unusedGroupKeys.Remove(elementName);

                        group.Settings.AppearancesSmall.HeaderAppearance.Image = ALDATO.Properties.Resources.PG_SetupData16;
                        group.Expanded = true;
                        group.ToolTipText = string.Format(CultureInfo.InvariantCulture, Properties.Resources.TOOL_TIP_PG, Properties.Resources.PG_SetupData, settingsName);
                        group.Tag = settingsElt;

                        // Machine setups are numbered from 1. Two of them get keys
                        // PI_<MachineSetupName>_1 and _2, and the call returns 3.
                        int subItemIndex = 1;
                        var machineSetups = settingsElt.SelectNodes(NamingConventions.XPath_UltraExplorerBarItems_MachineSetup, nsmgr);
                        if (machineSetups != null)
                        {
                            foreach (XmlElement machineSetupElt in machineSetups)
                            {
                                subItemIndex = AddUltraExplorerBarItem(group, subItemIndex, machineSetupElt, Properties.Resources.PG_MachineSetup, NamingConventions.MachineSetupName);
                            }
                        }

                        // Numbering restarts for controller setups. Their base name differs, so
                        // their keys cannot clash with the machine setup keys.
                        subItemIndex = 1;
                        var controllerSetups = settingsElt.SelectNodes(NamingConventions.XPath_UltraExplorerBarItems_ControllerSetup, nsmgr);
                        if (controllerSetups != null)
                        {
                            foreach (XmlElement controllerSetupElt in controllerSetups)
                            {
                                subItemIndex = AddUltraExplorerBarItem(group, subItemIndex, controllerSetupElt, Properties.Resources.PG_ControllerSetup, NamingConventions.ControllerSetupName);
                            }
                        }

                        // Show list of external components associated with the setup data group

                        UpdateExternalComponents(nsmgr, settingsElt, group);
                    }
                }

                // Custom data groups are keyed CustomDataName_1, _2 and so on by position in
                // doc.CustomDataItems, so removing one shifts the later items onto lower keys.
                int customDataGroupId = 0;
                foreach (var cdi in doc.CustomDataItems)
                {
                    var elementName = string.Format(CultureInfo.InvariantCulture, "{0}_{1}", NamingConventions.CustomDataName, ++customDataGroupId);

                    if (!explorerBar.Groups.TryGetValue(elementName, out group)) // group == null (not yet created)
                    {
                        group = explorerBar.Groups.Add(elementName);
                    }

                    unusedGroupKeys.Remove(elementName);

                    // A null Plugin means no loaded plugin handles the item's scope. Its group is
                    // then disabled and collapsed and shows the scope through
                    // MSG_UnknownCustomData, with no edit command added.
                    var plugin = cdi.Plugin;
                    if (plugin != null)
                    {
                        // Expanded and Enabled are both set true because the group reused under
                        // this key may have been disabled on an earlier pass.
                        group.Expanded = group.Enabled = true;
                        group.Text = plugin.Title;
                        group.Settings.AppearancesSmall.HeaderAppearance.Image = plugin.Icon16;
                        group.ToolTipText = string.Format(CultureInfo.InvariantCulture, Properties.Resources.TOOL_TIP_PG,
                            Properties.Resources.PG_CustomData, plugin.Title);
                        group.Tag = cdi;

                        var item = AddUltraExplorerBarCommand(group, NamingConventions.EditCustomData);
                        // The edit command is enabled only when the custom data item carries data.
                        item.Settings.Enabled = cdi.Data != null ? DefaultableBoolean.True : DefaultableBoolean.False;
                    }
                    else
                    {
                        group.Expanded = group.Enabled = false;
                        // A null Scope is shown as an empty string, so formatting never gets a
                        // null.
                        group.Text = string.Format(Properties.Resources.MSG_UnknownCustomData, cdi.Scope ?? string.Empty);
                        group.Settings.AppearancesSmall.HeaderAppearance.Image = ALDATO.Properties.Resources.PG_CustomData16;
                        group.Settings.ShowExpansionIndicator = DefaultableBoolean.False;
                        group.Tag = cdi;
                    }

                    // Show list of external components associated with the custom data group
                    UpdateExternalComponents(nsmgr, cdi, group);
                }
            }
            finally
            {
                #region Pre-select a specific items or groups
                
                // The captured selection is restored here, so it is reapplied even when the
                // rebuild threw. Disabled groups, such as unknown custom data, are not activated.
                // An ArgumentException from the bar is swallowed, so a refused activation only
                // leaves the selection unrestored.
                UltraExplorerBarGroup activeGroup = null;

                if (activeGroupKey != null)
                {
                    if (explorerBar.Groups.IndexOf(activeGroupKey) >= 0)
                    {
                        try
                        {
                            activeGroup = explorerBar.Groups[activeGroupKey];
                            if (activeGroup.Enabled) explorerBar.ActiveGroup = activeGroup;
                        }
                        catch (ArgumentException)
                        { }
                    }
                }

                // An item is restored only inside the group that was found again; a key missing
                // from it is skipped through the IndexOf check.
                try
                {
                    if (activeGroup != null && activeItemKey != null)
                    {
                        if (activeGroup.Items.IndexOf(activeItemKey) >= 0)
                        {
                            explorerBar.ActiveItem = activeGroup.Items[activeItemKey];
                        }
                    }
                }
                catch (ArgumentException)
                { }

                #endregion
                
                #region Remove unused explorer bar groups

                // Leftover keys are groups whose element disappeared, for example the last
                // numbered group after a removal; TryGetValue skips any key already gone.
                foreach (var groupKey in unusedGroupKeys)
                {
                    if (explorerBar.Groups.TryGetValue(groupKey, out group))
                    {
                        explorerBar.Groups.Remove(group);
                    }
                }
                
                #endregion

                // Ends the BeginUpdate from the try block and lets the bar lay out the rebuilt
                // groups in one pass.
                explorerBar.EndUpdate(true);
            }
        }

        /// <summary>
        /// Rebuilds a single custom data group: its items are cleared, the edit command is added
        /// back and the external components are listed from the custom data element. Those items
        /// are therefore tagged with XmlElements rather than ExternalComponent objects. The
        /// selection is captured and restored as in UpdateExplorerBar.
        /// </summary>
        internal void UpdateCustomData(MprjDocument doc, UltraExplorerBarGroup ebg)
        {
            var nsmgr = View.Document.Nsmgr;

            string activeGroupKey = explorerBar.ActiveGroup?.Key;
            string activeItemKey = explorerBar.ActiveItem?.Key;

            if (activeItemKey != null)
                activeGroupKey = explorerBar.ActiveItem.Group.Key;

            try
            {
                explorerBar.BeginUpdate();

                var eltCustomData = (ebg.Tag as MprjCustomData)?.EltCustomData;
                // The return inside try still runs the finally block, so EndUpdate and the
                // selection restore happen even when the group's tag holds no element.
                if (eltCustomData == null) return;

                ebg.Items.Clear();
                AddUltraExplorerBarCommand(ebg, NamingConventions.EditCustomData);
                UpdateExternalComponents(nsmgr, eltCustomData, ebg);
            }
            finally
            {
                UltraExplorerBarGroup activeGroup = null;
                if (activeGroupKey != null)
                {
                    if (explorerBar.Groups.IndexOf(activeGroupKey) >= 0)
                    {
                        activeGroup = explorerBar.Groups[activeGroupKey];
                        explorerBar.ActiveGroup = activeGroup;
                    }
                }

                if (activeGroup != null && activeItemKey != null)
                {
                    if (activeGroup.Items.IndexOf(activeItemKey) >= 0)
                    {
                        explorerBar.ActiveItem = activeGroup.Items[activeItemKey];
                    }
                }

                explorerBar.EndUpdate(true);
            }
        }

        /// <summary>
        /// Replaces every external component child of the custom data element with elements built
        /// from eccUpdate.ecc, in that list's order, and then refreshes only that group through the
        /// other overload. A Name attribute is written only when the name is non-empty; FilePath
        /// and Type are always written, Type as the enum's ToString.
        /// </summary>
        internal void UpdateCustomData(MprjDocument Document, ECCUpdate eccUpdate)
        {
            var nsmgr = View.Document.Nsmgr;

            var eltCustomData = (eccUpdate.ebg.Tag as MprjCustomData)?.EltCustomData;
            if (eltCustomData == null) return;

            var eltExtComponents = eltCustomData.SelectNodes(NamingConventions.XPath_Elements_ExternalComponent, nsmgr);
            if (eltExtComponents != null)
            {
                foreach (XmlElement eltExtComponent in eltExtComponents.Cast<XmlElement>().ToList())
                {
                    // SelectNodes may read its matches as the loop goes on, which stops at a
                    // removed one, so they are copied to a list first.
                    var n = eltCustomData.RemoveChild(eltExtComponent);
                }
            }

            // Elements are appended after all old ones are gone, so their XPath positions match
            // the list order, starting at 1.
            foreach (var item in eccUpdate.ecc)
            {
                var eltExternalComponent = Document.CreateXmlElement(NamingConventions.ExternalComponent);
                if (!String.IsNullOrEmpty(item.Name))
                    eltExternalComponent.SetAttribute(NamingConventions.Name, item.Name);
                eltExternalComponent.SetAttribute(NamingConventions.FilePath, item.FilePath);
                eltExternalComponent.SetAttribute(NamingConventions.Type, item.Type.ToString());
                var n = eltCustomData.AppendChild(eltExternalComponent);
            }

            UpdateCustomData(Document, eccUpdate.ebg);
        }

        /// <summary>
        /// Finds or adds the command item keyed "CMD_" plus baseName, for example
        /// CMD_EditCustomData. Its text comes from the resource of that key and its image from key
        /// + ".16". The item is returned so the caller can enable or disable it.
        /// </summary>
        private UltraExplorerBarItem AddUltraExplorerBarCommand(UltraExplorerBarGroup ebg, string baseName)
        {
            var rm = Properties.Resources.ResourceManager;
            var key = String.Format(CultureInfo.InvariantCulture, "CMD_{0}", baseName);

            UltraExplorerBarItem item;
            if (!ebg.Items.TryGetValue(key, out item))
            {
                item = ebg.Items.Add(key);
                item.Text = rm.GetString(key);
            }

            Infragistics.Win.AppearanceBase appearance = item.Settings.AppearancesSmall.Appearance;
            item.Text = rm.GetString(key);
            appearance.Image = rm.GetObject(key + ".16");
            return item;
        }

        /// <summary>
        /// Finds or adds the item for obj, which can be an XmlElement, an ExternalComponent or
        /// null, and styles it by file state: no path, file not found, or found. The blue channel
        /// of ForeColor marks the state for BeforeToolDropdown: 2 means no path, 1 means not found,
        /// and Color.Empty (blue 0) means found.
        /// </summary>
        private int AddUltraExplorerBarItem(UltraExplorerBarGroup ebg, int index, Object obj, string title, String baseName = null)
        {
            var rm = Properties.Resources.ResourceManager;
            // baseName falls back to the element's own name only when none is given and obj is an
            // element.
            var eltExtComponent = obj as XmlElement;
            if (baseName == null)
                if (eltExtComponent != null)
                    baseName = eltExtComponent.Name;

            // Resource key prefix for the tooltip and for the image variants ".NoFileName",
            // ".FileNotFound" and ".16".
            var cmdKey = String.Format(CultureInfo.InvariantCulture, "CMD_{0}", baseName);
            // Numbered items get a key such as "PI_MachineSetup_2", the form MprjView and the
            // context menu dispatch on. Index 0 gives the bare base name, as "PI_Machine".
            var key = index > 0 ? String.Format(CultureInfo.InvariantCulture, "PI_{0}_{1}", baseName, index) : baseName;

            UltraExplorerBarItem item;
            if (!ebg.Items.TryGetValue(key, out item))
            {
                item = ebg.Items.Add(key);
            }

            // A kept item can stand for another element now, as the next one after a removal.
            item.Tag = obj;
            // Every branch below sets all four colours and the image, so a reused item loses the
            // styling of its previous state.
            var appearance = item.Settings.AppearancesSmall.Appearance;
            // For an ExternalComponent, FilePath replaces the attribute read; for null or any
            // other object the path stays null and takes the no-path branch.
            var filePath = eltExtComponent != null ? eltExtComponent.GetAttribute(NamingConventions.FilePath) : null;
            var extComp = obj as ExternalComponent;
            if (extComp != null)
            {
                filePath = extComp.FilePath;
            }

            if (String.IsNullOrEmpty(filePath))
            {
                item.Text = String.Format(CultureInfo.InvariantCulture, Properties.Resources.NO_FILE_PATH, title);
                item.ToolTipText = rm.GetString(cmdKey);
                appearance.Image = rm.GetObject(cmdKey + ".NoFileName");
                // Near-black with blue 2, the marker that BeforeToolDropdown reads as
                // external_component_available.
                appearance.ForeColor = Color.FromArgb(0, 0, 2);
                appearance.BorderColor = Color.Red;
                appearance.BackColor = Color.FromArgb(255, 128, 128);
                // The gradient ends in the border colour, red here.
                appearance.BackColor2 = appearance.BorderColor;
            }
            else if (!View.Document.FileExists(ref filePath))
            {
                item.Text = Path.GetFileName(filePath);
                item.ToolTipText = String.Format(CultureInfo.InvariantCulture,
                    "{0}{1}:\r\n\"{2}\"", rm.GetString(cmdKey), Properties.Resources.MSG_FileNotFound, filePath);
                appearance.Image = rm.GetObject(cmdKey + ".FileNotFound");
                // Near-black with blue 1, the marker that BeforeToolDropdown reads as
                // plugin_available.
                appearance.ForeColor = Color.FromArgb(0, 0, 1);
                appearance.BorderColor = Color.FromArgb(255, 128, 0);
                appearance.BackColor = Color.FromArgb(255, 255, 128);
                appearance.BackColor2 = appearance.BorderColor;
            }
            else
            {
                item.Text = Path.GetFileName(filePath);
                item.ToolTipText = String.Format(CultureInfo.InvariantCulture,
                    "{0}:\r\n\"{1}\"", rm.GetString(cmdKey), filePath);
                appearance.Image = rm.GetObject(cmdKey + ".16");
                // Empty has blue 0, so neither menu marker matches and Open stays enabled.
                appearance.ForeColor = Color.Empty;
                appearance.BorderColor = Color.Empty;
                appearance.BackColor = Color.Empty;
                appearance.BackColor2 = appearance.BorderColor;
            }

            // The return value is the index for the next sibling. An index of 0 means a single,
            // unnumbered item and stays 0. Numbered items count up, so 1 gives key "PI_x_1" and
            // returns 2.
            return (index > 0) ? ++index : 0;
        }

        /// <summary>
        /// Lists an element's external component children as items numbered from 1, tagged with the
        /// elements. It then removes the items numbered past the last one. For example, three items
        /// before and two components now: the loop returns 3 and PI_&lt;ExternalComponent&gt;_3 is
        /// removed.
        /// </summary>
        private void UpdateExternalComponents(System.Xml.XmlNamespaceManager nsmgr, System.Xml.XmlElement rootXmlElement, UltraExplorerBarGroup ebGroup)
        {
            int count = 1;
            // A null result is treated as no list at all, and then stale items are not trimmed
            // either.
            var extComps = rootXmlElement.SelectNodes(NamingConventions.XPath_Elements_ExternalComponent, nsmgr);
            if (extComps == null) return;
            foreach (XmlElement eltExtComponent in extComps)
            {
                count = AddUltraExplorerBarItem(ebGroup, count, eltExtComponent, Properties.Resources.PI_ExternalComponent, NamingConventions.ExternalComponent);
            }

            RemoveExternalComponentItemsFrom(ebGroup, count);
        }

        /// <summary>
        /// Same numbering and trimming, but the items come from the custom data's
        /// ExternalComponentCollection and are tagged with ExternalComponent objects. That is why
        /// the custom data remove command looks the matching element up by position itself.
        /// </summary>
        private void UpdateExternalComponents(System.Xml.XmlNamespaceManager nsmgr, MprjCustomData mprjCustomData, UltraExplorerBarGroup ebGroup)
        {
            int count = 1;
            foreach (ExternalComponent extComp in mprjCustomData.ExternalComponentCollection)
            {
                count = AddUltraExplorerBarItem(ebGroup, count, extComp, Properties.Resources.PI_ExternalComponent, NamingConventions.ExternalComponent);
            }

            RemoveExternalComponentItemsFrom(ebGroup, count);
        }

        /// <summary>
        /// Removes the external component items numbered from count on, left from removed components.
        /// </summary>
        private static void RemoveExternalComponentItemsFrom(UltraExplorerBarGroup ebGroup, int count)
        {
            // Starts at the first number not written this pass and stops at the first gap.
            // Numbering is contiguous from 1, so the first missing key marks the end of the stale
            // run.
            for (UltraExplorerBarItem stale; ebGroup.Items.TryGetValue(String.Format(CultureInfo.InvariantCulture, "PI_{0}_{1}", NamingConventions.ExternalComponent, count), out stale); count++)
                ebGroup.Items.Remove(stale);
        }

        /// <summary>
        /// Sets the bar back to the item recorded by the last user-driven ActiveItemChanging.
        /// </summary>
        public void ActivateOldItem()
        {
            explorerBar.ActiveItem = oldItem;
        }

        private void explorerBar_ActiveItemChanging(object sender, CancelableItemEventArgs e)
        {
            // Changes made during BeginUpdate/EndUpdate neither overwrite oldItem nor reach View.
            if (explorerBar.IsUpdating) return;
            oldItem = explorerBar.ActiveItem;
            View.ActiveItemChanging(sender, e);
        }

        private void explorerBar_ActiveItemChanged(object sender, ItemEventArgs e)
        {
            if (explorerBar.IsUpdating) return;
            View.ActiveItemChanged(sender, e);
        }

        /// <summary>
        /// Fills the "add custom data" submenu with one button per entry of Program.pluginsList.
        /// The submenu stays disabled and without an arrow when the list is empty. Buttons are
        /// keyed with a 1-based suffix, and ToolClick turns that suffix back into a zero-based
        /// index into pluginsList, so the list order must stay the same between the dropdown and
        /// the click.
        /// </summary>
        private void AddPluginMenuItems(Infragistics.Win.UltraWinToolbars.PopupMenuTool p)
        {
            p.DropDownArrowStyle = Infragistics.Win.UltraWinToolbars.DropDownArrowStyle.None;
            p.SharedProps.Enabled = false;
            p.Tools.Clear();

            int count = 0;
            foreach (var plugin in Program.pluginsList)
            {
                var toolKey = NamingConventions.CommandPrefix + NamingConventions.AddCustomData + "_" + (++count);
                // Buttons are created once in the manager and shared. A tool key already present
                // keeps the caption and images it was created with.
                if (ultraToolbarsManager.Tools.IndexOf(toolKey) == -1)
                {
                    ButtonTool button = new ButtonTool(toolKey);
                    button.SharedProps.AppearancesSmall.Appearance.Image = plugin.Icon16;
                    button.SharedProps.AppearancesLarge.Appearance.Image = plugin.Icon32;
                    button.SharedProps.Caption = plugin.Title;
                    ultraToolbarsManager.Tools.Add(button);
                }

                Infragistics.Win.UltraWinToolbars.ToolBase b = p.Tools.AddTool(toolKey);
            }

            // Enabled only when at least one plugin button was added.
            if (p.Tools.Count > 0)
            {
                p.SharedProps.Enabled = true;
                p.DropDownArrowStyle = Infragistics.Win.UltraWinToolbars.DropDownArrowStyle.Default;
            }
        }

        /// <summary>
        /// Runs only for tools inside a collection; the owning popup's Tag was set in
        /// BeforeToolDropdown to the group, the item or null. The composed name and the numbers
        /// parsed on the way are handed to InvokeMethod.
        /// </summary>
        private void ultraToolbarsManager_ToolClick(object sender, ToolClickEventArgs e)
        {
            if (e.Tool.ParentCollection != null)
            {
                var parentTool = e.Tool.ParentCollection.Owner as Infragistics.Win.UltraWinToolbars.PopupMenuTool;
                var tag = parentTool?.Tag;

                UltraExplorerBarGroup ebgTag = tag as UltraExplorerBarGroup;
                UltraExplorerBarItem ebiTag = tag as UltraExplorerBarItem;

                // The handler name is built from the tool key, then the group key, then the item
                // key. A trailing numeric segment of each is replaced by "n". For example, tool
                // "CMD_AddCustomData_3" gives the method "CMD_AddCustomData_n" with idxItem 2. A
                // group "PG_SetupData_2" adds "_PG_SetupData_n" with idxGroup 2. A public method
                // with exactly that name and signature must exist, or the click does nothing.
                var methodName = e.Tool.Key;
                // For an item, its own group is used, so the group part of the name always matches
                // where the item lives.
                if (ebiTag != null)
                {
                    ebgTag = ebiTag.Group;
                }

                string gnIS = ebgTag?.Key;
                int gnN = -1;

                string inIS = ebiTag?.Key;
                int inN = -1;

                string[] ss = methodName.Split('_');

                // Only keys with exactly three underscore parts are numbered. Their third part
                // must parse as an int, since int.Parse has no fallback. Keys of other shapes,
                // such as the Base Data group or the machine item, are appended unchanged and
                // their index stays -1.
                if (ss.Length == 3)
                {
                    // The tool number becomes zero-based, so "_1" gives 0, the index
                    // CMD_AddCustomData_n uses into pluginsList.
                    inN = int.Parse(ss[2]) - 1;
                    ss[2] = "n";
                    methodName = String.Join("_", ss);
                }

                if (gnIS != null)
                {
                    ss = gnIS.Split('_');

                    if (ss.Length == 3)
                    {
                        // Group numbers stay 1-based: PG_<SetupDataName>_2 gives idxGroup 2, the
                        // value the XPath format string in
                        // CMD_AddExternalComponent_PG_CustomData_n expects.
                        gnN = int.Parse(ss[2]);
                        ss[2] = "n";
                        gnIS = String.Join("_", ss);
                    }

                    methodName += "_" + gnIS;
                }

                if (inIS != null)
                {
                    ss = inIS.Split('_');

                    if (ss.Length == 3)
                    {
                        // An item number overrides the tool number and stays 1-based.
                        // PI_<ExternalComponent>_2 gives idxItem 2, so the custom data remove uses
                        // position idxItem - 1 in the collection and [idxItem] in XPath.
                        inN = int.Parse(ss[2]);
                        ss[2] = "n";
                        inIS = String.Join("_", ss);
                    }

                    methodName += "_" + inIS;
                }

                InvokeMethod(methodName, ebgTag, ebiTag, gnN, inN);
            }
        }

        /// <summary>
        /// Rebuilds the context menu from what lies under the mouse. Over empty space it offers
        /// adding setup data or custom data. Over a group header it offers that kind of group's
        /// commands. Over an item it offers commands picked by the item's key prefix. The menu's
        /// Tag records the target for ToolClick, and the dropdown is cancelled when nothing was
        /// added.
        /// </summary>
        private void ultraToolbarsManager_BeforeToolDropdown(object sender, BeforeToolDropdownEventArgs e)
        {
            var p = explorerBar.PointToClient(MousePosition);

            var ebi = explorerBar.ItemFromPoint(p);
            var ebg = explorerBar.GroupFromPoint(p);

            var p2 = e.Tool as Infragistics.Win.UltraWinToolbars.PopupMenuTool;
            // Clearing first keeps entries from the previous right-click out of this menu.
            p2.Tools.Clear();

            if (ebi == null)
            {
                if (ebg == null)
                {
                    // No target, so the commands reached from here are composed without group or
                    // item parts, such as CMD_AddSetupData.
                    p2.Tag = null;
                    var t1 = p2.Tools.AddTool(NamingConventions.CommandPrefix + NamingConventions.AddSetupData);
                    var p3 = p2.Tools.AddTool(NamingConventions.CommandPrefix + NamingConventions.AddCustomData) as Infragistics.Win.UltraWinToolbars.PopupMenuTool;
                    AddPluginMenuItems(p3);
                }
                else
                {
                    p2.Tag = ebg;
                    if (ebg.Key == NamingConventions.BaseDataName)
                    {
                        var t2 = p2.Tools.AddTool(NamingConventions.CommandPrefix + NamingConventions.AddExternalComponent);
                        var t3 = p2.Tools.AddTool(NamingConventions.CommandPrefix + NamingConventions.AddController);
                    }
                    else if (ebg.Key.StartsWith("PG_" + NamingConventions.SetupDataName))
                    {
                        var t4 = p2.Tools.AddTool(NamingConventions.CommandPrefix + NamingConventions.RenameSetupData);
                        p2.Tools.AddTool(NamingConventions.CommandPrefix + NamingConventions.AddMachineSetup).InstanceProps.IsFirstInGroup = true;
                        p2.Tools.AddTool(NamingConventions.CommandPrefix + NamingConventions.AddControllerSetup);
                        var t5 = p2.Tools.AddTool(NamingConventions.CommandPrefix + NamingConventions.AddExternalComponent);
                        var t6 = p2.Tools.AddTool(NamingConventions.CommandPrefix + NamingConventions.RemoveSetupData).InstanceProps.IsFirstInGroup = true;
                    }
                    else if (ebg.Key.StartsWith(NamingConventions.CustomDataName))
                    {
                        var t4 = p2.Tools.AddTool(NamingConventions.CommandPrefix + NamingConventions.AddExternalComponent);
                        // Adding a component is disabled for unknown custom data, whose group
                        // UpdateExplorerBar disables.
                        t4.SharedProps.Enabled = ebg.Enabled;
                        var t5 = p2.Tools.AddTool(NamingConventions.CommandPrefix + NamingConventions.RemoveCustomData).InstanceProps.IsFirstInGroup = true;
                    }
                }
            }
            else
            {
                ebg = ebi.Group;
                p2.Tag = ebi;

                // These flags read the ForeColor markers set by AddUltraExplorerBarItem: blue 1
                // for file not found, blue 2 for no path. Open is enabled only when neither is
                // set, that is when the file was found.
                var plugin_available = ebi.Settings.AppearancesSmall.Appearance.ForeColor.B == 1;
                var external_component_available = ebi.Settings.AppearancesSmall.Appearance.ForeColor.B == 2;

                var document = View.Document;

                if (ebi.Key == NamingConventions.MachineName)
                {
                    var t1 = p2.Tools.AddTool(NamingConventions.CommandPrefix + NamingConventions.OpenThisFile).SharedProps.Enabled = !plugin_available && !external_component_available;
                }
                else if (ebi.Key == NamingConventions.ControllerName)
                {
                    var t0 = p2.Tools.AddTool(NamingConventions.CommandPrefix + NamingConventions.CreateNewController);

                    // Raw attribute paths are checked with File.Exists. Create is enabled only
                    // when the machine file exists and the controller has no existing file.
                    var fnMachine = document.EltMachine.GetAttribute(NamingConventions.FilePath);
                    var mParentDirExists = !String.IsNullOrEmpty(fnMachine) && File.Exists(fnMachine);

                    var fnController = document.EltController == null ? null : document.EltController.GetAttribute(NamingConventions.FilePath);
                    var cParentDirExists = !String.IsNullOrEmpty(fnController) && File.Exists(fnController);
                    t0.SharedProps.Enabled = mParentDirExists && !cParentDirExists;

                    var t1 = p2.Tools.AddTool(NamingConventions.CommandPrefix + NamingConventions.OpenThisFile).SharedProps.Enabled =
                        !plugin_available && !external_component_available;
                    // Remove is disabled when the controller item has no path.
                    var t2 = p2.Tools.AddTool(NamingConventions.CommandPrefix + NamingConventions.RemoveController).SharedProps.Enabled = !external_component_available;
                }
                else if (ebi.Key.StartsWith("PI_" + NamingConventions.MachineSetupName))
                {
                    var t1 = p2.Tools.AddTool(NamingConventions.CommandPrefix + NamingConventions.OpenThisFile).SharedProps.Enabled =
                        !plugin_available && !external_component_available;
                    var t2 = p2.Tools.AddTool(NamingConventions.CommandPrefix + NamingConventions.RemoveMachineSetup);
                }
                else if (ebi.Key.StartsWith("PI_" + NamingConventions.ControllerSetupName))
                {
                    var t1 = p2.Tools.AddTool(NamingConventions.CommandPrefix + NamingConventions.OpenThisFile).SharedProps.Enabled =
                        !plugin_available && !external_component_available;
                    var t2 = p2.Tools.AddTool(NamingConventions.CommandPrefix + NamingConventions.RemoveControllerSetup);
                }
                else if (ebi.Key.StartsWith("PI_" + NamingConventions.ExternalComponent))
                {
                    var t1 = p2.Tools.AddTool(NamingConventions.CommandPrefix + NamingConventions.OpenThisFile).SharedProps.Enabled =
                        !plugin_available && !external_component_available;
                    var t2 = p2.Tools.AddTool(NamingConventions.CommandPrefix + NamingConventions.RemoveExternalComponent);
                }
            }

            // Cancelling an empty menu keeps a blank popup from opening, for example over the
            // settings group, which no branch matches.
            e.Cancel = p2.Tools.Count == 0;
        }

        /// <summary>
        /// Resolves the name to a public instance method with exactly the four-parameter handler
        /// signature; GetMethod with a type array finds public methods only. A null result makes
        /// the click a no-op. Exceptions thrown inside the handler come back wrapped in
        /// TargetInvocationException.
        /// </summary>
        private void InvokeMethod(String methodName, UltraExplorerBarGroup ebg, UltraExplorerBarItem ebi, int idxGroup, int idxItem)
        {
            MethodInfo mi;
            if (!methodMap.TryGetValue(methodName, out mi))
            {
                mi = this.GetType().GetMethod(methodName, new Type[] { typeof(UltraExplorerBarGroup), typeof(UltraExplorerBarItem), typeof(int), typeof(int) });
                methodMap[methodName] = mi;
            }

            if (mi != null)
            {
                var n = mi.Invoke(this, new object[] { ebg, ebi, idxGroup, idxItem });
            }
        }

        internal void OnIdle()
        {
        }

        #region ALDATO MENU HANDLERS

        /// <summary>
        /// A panel showing the controller element is closed first; if it refuses, the removal is
        /// abandoned before anything changes.
        /// </summary>
        public void CMD_RemoveController_PG_BaseData_PI_Controller(UltraExplorerBarGroup ebg, UltraExplorerBarItem ebi, int idxGroup, int idxItem)
        {
            var doc = View.Document;

            var panel = View.ActivePanel;
            if (panel != null)
            {
                if (panel.XmlElement.Equals(doc.EltController))
                {
                    if (!panel.ClosePanel()) return;
                }
            }

            doc.DeleteControllerElement();

            doc.UpdateAllViews();
            Program.AddUpdateActions(UpdateActions.DocumentModified);
        }

        /// <summary>
        /// Appends a component with Type "BaseData" and no FilePath, so after the refresh it shows
        /// in the red no-file-path style until a path is set.
        /// </summary>
        public void CMD_AddExternalComponent_PG_BaseData(UltraExplorerBarGroup ebg, UltraExplorerBarItem ebi, int idxGroup, int idxItem)
        {
            var doc = View.Document;

            var eltExtComponent = doc.CreateXmlElement(NamingConventions.ExternalComponent);
            eltExtComponent.SetAttribute(NamingConventions.Type, "BaseData");
            var n = doc.EltBaseData.AppendChild(eltExtComponent);

            doc.UpdateAllViews();
            Program.AddUpdateActions(UpdateActions.DocumentModified);
        }

        /// <summary>
        /// idxGroup is the number from the group key. It is formatted into an XPath that finds the
        /// custom data element under the project. Cancelling the file dialog returns before any
        /// change.
        /// </summary>
        public void CMD_AddExternalComponent_PG_CustomData_n(UltraExplorerBarGroup ebg, UltraExplorerBarItem ebi, int idxGroup, int idxItem)
        {
            var doc = View.Document;
            string eltName = String.Format(CultureInfo.InvariantCulture, NamingConventions.XPath_PG_CustomData_n_FORMAT_STRING, idxGroup);

            var fileDialog = new CommonOpenFileDialog();
            fileDialog.InitialDirectory = doc.BasePath;
            var selectMprjFileDialog = fileDialog;
            selectMprjFileDialog.AddPlace(Program.UserDataPath, FileDialogAddPlaceLocation.Top, Properties.Resources.DIR_UserData);
            selectMprjFileDialog.AddPlace(Program.SystemDataPath, FileDialogAddPlaceLocation.Bottom, Properties.Resources.DIR_SystemData);
            if (selectMprjFileDialog.ShowDialog() != CommonFileDialogResult.Ok) return;

            // The element and the collection are both updated, because the bar lists custom data
            // components from the collection, not from the element.
            var eltProject = doc.EltProject.SelectSingleNode(eltName, doc.Nsmgr) as XmlElement;
            var eltExtComponent = doc.CreateXmlElement(NamingConventions.ExternalComponent);
            eltExtComponent.SetAttribute(NamingConventions.FilePath, selectMprjFileDialog.FileName);
            var n = eltProject.AppendChild(eltExtComponent);

            var mprjCostumData = ebg.Tag as MprjCustomData;
            // The new entry has no name and an undefined type; only its path comes from the
            // dialog.
            mprjCostumData.ExternalComponentCollection.Add(null, selectMprjFileDialog.FileName, ExternalComponentType.undefined);

            doc.UpdateAllViews();
            Program.AddUpdateActions(UpdateActions.DocumentModified);
        }

        /// <summary>
        /// The item's Tag is the component element, and RemoveNode does the rest.
        /// </summary>
        public void CMD_RemoveExternalComponent_PG_BaseData_PI_ExternalComponent_n(UltraExplorerBarGroup ebg, UltraExplorerBarItem ebi, int idxGroup, int idxItem)
        {
            RemoveNode(ebi);
        }

        public void CMD_RemoveExternalComponent_PG_CustomData_n_PI_ExternalComponent_n(UltraExplorerBarGroup ebg, UltraExplorerBarItem ebi, int idxGroup, int idxItem)
        {
            // The item stands for a component of the custom data's collection, or for its element
            // once the collection was written back. RemoveNode is given the custom data's external
            // component at the item's number (the one MprjView shows for the item); once that is
            // removed, the component at that number goes too.
            var mprjCustomData = ebg.Tag as MprjCustomData;
            // idxItem is 1-based, so the collection entry sits at idxItem - 1.
            var extComp = ebi.Tag as ExternalComponent ?? mprjCustomData.ExternalComponentCollection.ElementAtOrDefault(idxItem - 1);
            // XPath positions are 1-based too, so [idxItem] selects the same component's element.
            var eltExtComponent = mprjCustomData.EltCustomData.SelectSingleNode(String.Format(CultureInfo.InvariantCulture, "{0}[{1}]", NamingConventions.XPath_Elements_ExternalComponent, idxItem), View.Document.Nsmgr) as XmlElement;
            // Retagging gives RemoveNode an XmlElement to remove.
            ebi.Tag = eltExtComponent;
            RemoveNode(ebi);
            // A null ParentNode shows that RemoveNode really detached the element, as opposed to
            // stopping because the panel refused to close. Only then is the collection entry
            // dropped and the views refreshed again so the bar no longer lists it.
            if (eltExtComponent != null && eltExtComponent.ParentNode == null && mprjCustomData.ExternalComponentCollection.Remove(extComp))
                View.Document.UpdateAllViews();
        }

        public void CMD_RemoveMachineSetup_PG_SetupData_n_PI_MachineSetup_n(UltraExplorerBarGroup ebg, UltraExplorerBarItem ebi, int idxGroup, int idxItem)
        {
            RemoveNode(ebi);
        }

        public void CMD_RemoveControllerSetup_PG_SetupData_n_PI_ControllerSetup_n(UltraExplorerBarGroup ebg, UltraExplorerBarItem ebi, int idxGroup, int idxItem)
        {
            RemoveNode(ebi);
        }

        public void CMD_RemoveExternalComponent_PG_SetupData_n_PI_ExternalComponent_n(UltraExplorerBarGroup ebg, UltraExplorerBarItem ebi, int idxGroup, int idxItem)
        {
            RemoveNode(ebi);
        }

        /// <summary>
        /// Removes the element tagged on the item from its parent. It does nothing when the tag is
        /// not an element or is already detached, and stops when a panel showing that element
        /// refuses to close.
        /// </summary>
        private void RemoveNode(UltraExplorerBarItem ebi)
        {
            var document = View.Document;

            // When we're here the tag has to be in any case an XmlElement because the commands addressed are
            // only implemented for the external components.
            var toBeRemovedXmlElement = ebi.Tag as XmlElement;
            if (toBeRemovedXmlElement == null) return;

            var parentXmlElement = toBeRemovedXmlElement.ParentNode as XmlElement;
            if (parentXmlElement == null) return;

            var panel = View.ActivePanel;
            if (panel != null)
            {
                if (panel.XmlElement.Equals(toBeRemovedXmlElement))
                {
                    if (!panel.ClosePanel()) return;
                }
            }

            var n = parentXmlElement.RemoveChild(toBeRemovedXmlElement);

            View.Document.UpdateAllViews();
            Program.AddUpdateActions(UpdateActions.DocumentModified);
        }

        /// <summary>
        /// Linear search of every group for the first item whose Tag is the given node. XmlNode
        /// does not override Equals, so this compares references. It returns null when nothing
        /// matches, including items tagged with ExternalComponent objects.
        /// </summary>
        public UltraExplorerBarItem FindItem(XmlElement eltExternalComponent)
        {
            foreach (var g in explorerBar.Groups)
            {
                foreach (var i in g.Items)
                {
                    if (eltExternalComponent.Equals(i.Tag))
                    {
                        return i;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// object.Equals copes with a null tag. The first group whose Tag matches is returned;
        /// setup data groups are tagged with their element and custom groups with their
        /// MprjCustomData.
        /// </summary>
        public UltraExplorerBarGroup FindGroup(object tag)
        {
            foreach (var g in explorerBar.Groups)
            {
                if (object.Equals(tag, g.Tag))
                {
                    return g;
                }
            }

            return null;
        }

        internal void SelectItem(XmlElement xmlElement)
        {
            var item = FindItem(xmlElement);
            SelectItem(item);
        }

        internal void SelectItem(UltraExplorerBarItem ebi)
        {
            // Null and disabled items are ignored. SettingsResolved takes the group and bar
            // settings into account, not only the item's own.
            if (ebi == null || !ebi.SettingsResolved.Enabled) return;

            if (explorerBar.Visible)
            {
                // In the navigation-pane style only an item of the selected group can be active.
                ebi.Group.Selected = true;
                explorerBar.ActiveItem = ebi;
            }
            else
            {
                // Applied by explorerBar_VisibleChanged when the bar becomes visible.
                this.delayedActivation = ebi;
            }
        }

        private void explorerBar_VisibleChanged(object sender, EventArgs e)
        {
            if (this.explorerBar.Visible)
            {
                if (this.delayedActivation != null)
                {
                    this.explorerBar.ActiveItem = this.delayedActivation;
                    this.delayedActivation = null;
                }
            }
        }

        /// <summary>
        /// Collects the existing setup data names for the naming dialog, and on OK appends a new
        /// setup data element under the project data. UpdateAllViews must run before FindGroup,
        /// because the refresh creates the group and tags it with this element.
        /// </summary>
        public void CMD_AddSetupData(UltraExplorerBarGroup ebg, UltraExplorerBarItem ebi, int idxGroup, int idxItem)
        {
            var doc = View.Document;

            var form = new NewNamedObjectDialog()
            {
                Text = Properties.Resources.PG_SetupData,
                Description = Properties.Resources.PROMPT_NewName
            };

            var settingElts = doc.EltProjectData.SelectNodes(NamingConventions.XPath_Attributes_SetupData_Name, doc.Nsmgr);
            form.ExistingNames = from XmlAttribute attr in settingElts select attr.Value;

            if (form.ShowDialog(Program.mainForm) == DialogResult.OK)
            {
                var eltSettings = doc.CreateXmlElement(NamingConventions.SetupDataName);
                eltSettings.SetAttribute(NamingConventions.Name, form.tbNewName.Text);
                var n = doc.EltProjectData.AppendChild(eltSettings);

                doc.UpdateAllViews();
                Program.AddUpdateActions(UpdateActions.DocumentModified);
                explorerBar.ActiveGroup = FindGroup(eltSettings);
            }
        }

        /// <summary>
        /// Removes the group's element without asking. On the refresh the numbered groups shift
        /// down and the last key is dropped as unused.
        /// </summary>
        public void CMD_RemoveSetupData_PG_SetupData_n(UltraExplorerBarGroup ebg, UltraExplorerBarItem ebi, int idxGroup, int idxItem)
        {
            var eltSetup = ebg.Tag as XmlElement;
            if (eltSetup == null) return;

            var document = eltSetup.ParentNode as XmlElement;
            if (document == null) return;

            var n = document.RemoveChild(eltSetup);

            View.Document.UpdateAllViews();
            Program.AddUpdateActions(UpdateActions.DocumentModified);
        }

        /// <summary>
        /// The dialog is prefilled with the group text. The existing names include the current one,
        /// and only the Name attribute changes on OK.
        /// </summary>
        public void CMD_RenameSetupData_PG_SetupData_n(UltraExplorerBarGroup ebg, UltraExplorerBarItem ebi, int idxGroup, int idxItem)
        {
            var doc = View.Document;

            var form = new NewNamedObjectDialog()
            {
                Text = Properties.Resources.PG_SetupData,
                Description = Properties.Resources.PROMPT_NewName
            };

            form.tbNewName.Text = ebg.Text;

            var settingElts = doc.EltProjectData.SelectNodes(NamingConventions.XPath_Attributes_SetupData_Name, doc.Nsmgr);
            if (settingElts == null)
                throw new InvalidOperationException();

            form.ExistingNames = from XmlAttribute attr in settingElts select attr.Value;

            if (form.ShowDialog(Program.mainForm) == DialogResult.OK)
            {
                var eltSettings = ebg.Tag as XmlElement;
                eltSettings.SetAttribute(NamingConventions.Name, form.tbNewName.Text);

                doc.UpdateAllViews();
                Program.AddUpdateActions(UpdateActions.DocumentModified);
                explorerBar.ActiveGroup = FindGroup(eltSettings);
            }
        }

        /// <summary>
        /// The new machine setup has no path, so it shows in the no-file-path style; it is found by
        /// its element and selected once the refresh has created its item.
        /// </summary>
        public void CMD_AddMachineSetup_PG_SetupData_n(UltraExplorerBarGroup ebg, UltraExplorerBarItem ebi, int idxGroup, int idxItem)
        {
            var doc = View.Document;

            var eltSettings = ebg.Tag as XmlElement;
            var eltMS = doc.CreateXmlElement(NamingConventions.MachineSetupName);
            var n = eltSettings.AppendChild(eltMS);

            doc.UpdateAllViews();
            Program.AddUpdateActions(UpdateActions.DocumentModified);
            SelectItem(FindItem(eltMS));
        }

        public void CMD_AddController_PG_BaseData(UltraExplorerBarGroup ebg, UltraExplorerBarItem ebi, int idxGroup, int idxItem)
        {
        }

        /// <summary>
        /// Same flow as adding a machine setup, under the controller setup base name.
        /// </summary>
        public void CMD_AddControllerSetup_PG_SetupData_n(UltraExplorerBarGroup ebg, UltraExplorerBarItem ebi, int idxGroup, int idxItem)
        {
            var doc = View.Document;

            var eltSettings = ebg.Tag as XmlElement;
            var eltCS = doc.CreateXmlElement(NamingConventions.ControllerSetupName);
            var n = eltSettings.AppendChild(eltCS);

            doc.UpdateAllViews();
            Program.AddUpdateActions(UpdateActions.DocumentModified);
            SelectItem(FindItem(eltCS));
        }

        /// <summary>
        /// Appends a component with Type "BaseData" to this setup data element and selects its item
        /// after the refresh.
        /// </summary>
        public void CMD_AddExternalComponent_PG_SetupData_n(UltraExplorerBarGroup ebg, UltraExplorerBarItem ebi, int idxGroup, int idxItem)
        {
            var doc = View.Document;

            var eltSettings = ebg.Tag as XmlElement;
            var eltExtComponent = doc.CreateXmlElement(NamingConventions.ExternalComponent);
            eltExtComponent.SetAttribute(NamingConventions.Type, "BaseData");
            var n = eltSettings.AppendChild(eltExtComponent);

            doc.UpdateAllViews();
            Program.AddUpdateActions(UpdateActions.DocumentModified);
            SelectItem(FindItem(eltExtComponent));
        }

        /// <summary>
        /// Asks first, with No as the default button, and then removes the element from its parent
        /// and the item from CustomDataItems. The refresh then renumbers the remaining custom data
        /// groups by position.
        /// </summary>
        public void CMD_RemoveCustomData_PG_CustomData_n(UltraExplorerBarGroup ebg, UltraExplorerBarItem ebi, int idxGroup, int idxItem)
        {
            var mprjCustomData = ebg.Tag as MprjCustomData;
            if (mprjCustomData == null) return;

            var eltCustomData = mprjCustomData.EltCustomData;
            if (eltCustomData == null || eltCustomData.ParentNode == null) return;

            if (MessageBox.Show(this,
                String.Format(CultureInfo.CurrentCulture, Properties.Resources.PROMPT_DeletePanel, ebg.Text),
                string.Empty, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
                return;

            var n = eltCustomData.ParentNode.RemoveChild(eltCustomData);
            bool b = View.Document.CustomDataItems.Remove(mprjCustomData);

            Program.AddUpdateActions(UpdateActions.DocumentModified);
            View.Document.UpdateAllViews();
        }

        /// <summary>
        /// Removes the element tagged on a group. When the flag computed in the child loop is false
        /// it removes at once; otherwise it asks in a message box and removes only on OK.
        /// Afterwards it activates the item tagged with the machine element.
        /// </summary>
        private void RemoveGroup(UltraExplorerBarGroup ebg)
        {
            var doc = View.Document;

            var eltGroup = ebg.Tag as XmlElement;

            bool allChilrenAreEmpty = false;
            foreach (XmlNode node in eltGroup.ChildNodes)
            {
                if (node.Name == NamingConventions.ExternalComponent)
                    allChilrenAreEmpty = node.HasChildNodes;
                else
                    allChilrenAreEmpty = true;
            }

            if (allChilrenAreEmpty == false ||
                DialogResult.OK == MessageBox.Show(Program.mainForm, Properties.Resources.PROMPT_DeleteNonEmptyGrpup, ebg.Text, MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation)
            )
            {
                var n = eltGroup.ParentNode.RemoveChild(eltGroup);

                doc.UpdateAllViews();
                Program.AddUpdateActions(UpdateActions.DocumentModified);
                explorerBar.ActiveItem = FindItem(View.Document.EltMachine);
            }
        }

        /// <summary>
        /// idxItem is the zero-based plugin index parsed from the tool key. The MprjCustomData is
        /// created from the new element with the plugin's scope and added to CustomDataItems, and
        /// the element is appended to the project before the refresh builds its group.
        /// </summary>
        public void CMD_AddCustomData_n(UltraExplorerBarGroup ebg, UltraExplorerBarItem ebi, int idxGroup, int idxItem)
        {
            var doc = View.Document;
            var plugin = Program.pluginsList[idxItem];
            var eltCustomData = doc.CreateXmlElement(NamingConventions.CustomData);
            eltCustomData.SetAttribute(NamingConventions.Scope, plugin.Scope);

            var mprjCustomData = MprjCustomData.Create(eltCustomData, doc.Nsmgr, doc.OutputPanel, doc);

            doc.CustomDataItems.Add(mprjCustomData);

            var n = doc.EltProject.AppendChild(eltCustomData);

            doc.UpdateAllViews();

            // Looks through the group tagged with the new custom data for an item keyed
            // MachineName and activates it, ignoring an ArgumentException from the bar.
            foreach (var item in explorerBar.Groups)
            {
                if (object.Equals(item.Tag, mprjCustomData))
                {
                    foreach (var item2 in item.Items)
                    {
                        if (item2.Key == NamingConventions.MachineName)
                        {
                            try
                            {
                                item2.Active = true;
                            }
                            catch (ArgumentException)
                            { }
                        }
                    }
                }
            }

            Program.AddUpdateActions(UpdateActions.DocumentModified);
        }

        /// <summary>
        /// All the work, including any refresh, happens in the document's CreateNewController.
        /// </summary>
        public void CMD_CreateNewController_PG_BaseData_PI_Controller(UltraExplorerBarGroup ebg, UltraExplorerBarItem ebi, int idxGroup, int idxItem)
        {
            var doc = View.Document;
            doc.CreateNewController();
        }

        #region "OPEN THIS FILE"

        /// <summary>
        /// Each method below has one of the names ToolClick composes for the Open entry at one menu
        /// location; all of them lead to CMD_OpenThisFile.
        /// </summary>
        public void CMD_OpenThisFile_PG_BaseData_PI_Machine(UltraExplorerBarGroup ebg, UltraExplorerBarItem ebi, int idxGroup, int idxItem)
        {
            CMD_OpenThisFile(ebi);
        }

        public void CMD_OpenThisFile_PG_BaseData_PI_Controller(UltraExplorerBarGroup ebg, UltraExplorerBarItem ebi, int idxGroup, int idxItem)
        {
            CMD_OpenThisFile(ebi);
        }

        public void CMD_OpenThisFile_PG_BaseData_PI_ExternalComponent_n(UltraExplorerBarGroup ebg, UltraExplorerBarItem ebi, int idxGroup, int idxItem)
        {
            CMD_OpenThisFile(ebi);
        }

        public void CMD_OpenThisFile_PG_SetupData_n_PI_MachineSetup_n(UltraExplorerBarGroup ebg, UltraExplorerBarItem ebi, int idxGroup, int idxItem)
        {
            CMD_OpenThisFile(ebi);
        }

        public void CMD_OpenThisFile_PG_SetupData_n_PI_ControllerSetup_n(UltraExplorerBarGroup ebg, UltraExplorerBarItem ebi, int idxGroup, int idxItem)
        {
            CMD_OpenThisFile(ebi);
        }

        public void CMD_OpenThisFile_PG_SetupData_n_PI_ExternalComponent_n(UltraExplorerBarGroup ebg, UltraExplorerBarItem ebi, int idxGroup, int idxItem)
        {
            CMD_OpenThisFile(ebi);
        }

        public void CMD_OpenThisFile_PG_CustomData_n_PI_ExternalComponent_n(UltraExplorerBarGroup ebg, UltraExplorerBarItem ebi, int idxGroup, int idxItem)
        {
            CMD_OpenThisFile(ebi);
        }

        #endregion

        /// <summary>
        /// Opens the file named by the tagged element. A relative path is joined to the document's
        /// directory, for example "m.xml" beside "C:\p\a.mprj" gives "C:\p\m.xml"; Path.Combine
        /// keeps a rooted path as it is. Items tagged with ExternalComponent objects, or with no
        /// path, return early.
        /// </summary>
        private void CMD_OpenThisFile(UltraExplorerBarItem ebi)
        {
            var tag = ebi.Tag as XmlElement;
            if (tag == null) return;

            var filename = tag.GetAttribute(NamingConventions.FilePath);
            if (String.IsNullOrEmpty(filename)) return;

            var absPath = View.Document.Filename;
            if (String.IsNullOrEmpty(absPath))
            {
                absPath = filename;
            }
            else
            {
                absPath = Path.GetDirectoryName(absPath);
                absPath = Path.Combine(absPath, filename);
            }

            var mprjView = Program.mainForm.OpenDocument(ref absPath);
        }

        /// <summary>
        /// Opens the item's file only when File.Exists finds the raw attribute path. Unlike
        /// CMD_OpenThisFile, no document directory is joined to it.
        /// </summary>
        private void explorerBar_ItemDoubleClick(object sender, ItemEventArgs e)
        {
            var tag = e.Item.Tag as XmlElement;
            if (tag == null) return;

            var filename = tag.GetAttribute(NamingConventions.FilePath);
            if (String.IsNullOrEmpty(filename)) return;

            if (File.Exists(filename))
            {
                var mprjView = Program.mainForm.OpenDocument(ref filename);
            }
        }

        /// <summary>
        /// Same check as ItemDoubleClick, with the item found from the mouse position.
        /// </summary>
        private void explorerBar_DoubleClick(object sender, EventArgs e)
        {
            var p = explorerBar.PointToClient(MousePosition);
            var ebi = explorerBar.ItemFromPoint(p);

            if (ebi == null) return;

            var tag = ebi.Tag as XmlElement;
            if (tag == null) return;

            var filename = tag.GetAttribute(NamingConventions.FilePath);
            if (String.IsNullOrEmpty(filename)) return;

            if (File.Exists(filename))
            {
                var mprjView = Program.mainForm.OpenDocument(ref filename);
            }
        }

        #endregion

        /// <summary>
        /// Groups can never collapse. Together with the hidden expansion indicators, every group
        /// stays open.
        /// </summary>
        private void explorerBar_GroupCollapsing(object sender, CancelableGroupEventArgs e)
        {
            e.Cancel = true;
        }

        private void explorerBar_Resize(object sender, EventArgs e)
        {
            // Groups[0] is the settings group: it is added first and never removed, because
            // UpdateExplorerBar strikes its key before cleanup. The height is the revision
            // editor's bottom plus twice the first label's top, the same margin above and below.
            // For example, a label top of 8 and an editor bottom of 77 give 93.
            explorerBar.Groups[0].Settings.ContainerHeight = this.tbFileRevision.Bottom + this.ultraLabel1.Top * 2;
        }
    }
}
