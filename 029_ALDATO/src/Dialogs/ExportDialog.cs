/*
 * Runs a two-page wizard that exports a GDML document either as a zip archive, into a directory or
 * as one file. On load it resolves every component reference of the document, once for an entry
 * covering all configurations and once for each named configuration. Each component it can find
 * becomes an ExternalReference that wraps the component in its own GDML tree. Changing wizard
 * pages rebuilds one file panel per needed reference, and the panel's check box and name box write
 * back into that ExternalReference. On OK the selected target tab picks the export method. The
 * main tree is saved through write hooks chosen by SetHooks, and then, for archive and directory
 * targets, each reference marked for output is saved under its edited name.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using System.Windows.Forms.VisualStyles;

using Infragistics.Win;
using Infragistics.Win.FormattedLinkLabel;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinToolTip;

using gdml;
using gdml.IO;
using gdml.Nodes;
using gdml.Nodes.V01_00;
using gdml.Visitors;
using V2 = gdml.Nodes.V02_00;

using Microsoft.WindowsAPICodePack.Dialogs;
using Microsoft.WindowsAPICodePack.Shell;

using ALDATO.Properties;
using ALDATO.TreeNodes;
using Resources = ALDATO.Properties.Resources;

namespace ALDATO.Dialogs {
  /// <summary>
  /// The constructor builds mainFile. Load then fills confPanel, extRefs, otherRefs and configRefs.
  /// Every later handler reads these collections and never refills them.
  /// </summary>
  public class ExportDialog : Form {
    #region Variables

    /// <summary>
    /// Document being exported. The constructor dereferences it at once, so a null document throws.
    /// </summary>
    private readonly GdmlDocument doc;
    /// <summary>
    /// Nearest enabled wizard tabs before and after the selected one. UpdateTabs recomputes them on
    /// every tab change, and btPrev_Click and btNext_Click jump straight to them.
    /// </summary>
    private UltraTab prevTab, nextTab;

    /// <summary>
    /// One file to export: a new V2 GDML wrapper around the key node, the source node's type (used
    /// for its icon), the name before and after editing, an output flag, and the panel controls
    /// that CreateFilePanel wires to it.
    /// </summary>
    private class ExternalReference : IDisposable {
      public readonly V2.GDML gdml;
      public readonly Type type;
      /// <summary>
      /// UpdateTabs sets this to true for configuration components and false for otherRefs. The
      /// middle choice of selectionLink restores exactly this state to the check boxes.
      /// </summary>
      public bool isImportant;
      /// <summary>
      /// Name given at construction. It is shown in the label, and WriteConfigurationHook matches
      /// reference file names against it.
      /// </summary>
      public readonly string oldName;
      /// <summary>
      /// Starts equal to oldName and follows every edit through tb_TextChanged. It is the name the
      /// file is saved under and the name substituted into rewritten references.
      /// </summary>
      public string newName;
      /// <summary>
      /// Mirrors the panel check box through cb_CheckedChanged. ExportArchive and ExportDirectory
      /// skip any reference where it is false.
      /// </summary>
      public bool output;
      public FilePanel panel;
      public CheckBox check;
      public UltraFormattedLinkLabel label;
      public UltraTextEditor filename;

      /// <summary>
      /// A V01_00 node is converted to V02_00 and becomes the key node; it is null when the
      /// conversion result is not a V2.KeyNode. The name is then prefixed with the key node's type
      /// name and a fixed suffix unless it already starts with that header, so passing an already
      /// prefixed name adds nothing. A V2 node is used directly if it is a KeyNode, otherwise the
      /// first KeyNode found beneath it; when none is found, Content.KeyNode stays unset.
      /// </summary>
      public ExternalReference(__Node node, string name) {
        if (node == null)
          throw new ArgumentNullException("node");
        gdml = new V2.GDML() { Content = new V2.Content() };
        type = node.GetType();
        if (node.GdmlVersion == GdmlVersion.V01_00) {
          gdml.Content.KeyNode = __Node.Convert<__Node>(GdmlVersion.V02_00, node) as V2.KeyNode;
          // When the key node is null, the type name part is null and concatenation leaves the
          // header as just the suffix.
          var header = gdml.Content.KeyNode?.GetType().Name + A.j.fx(7658);
          // On this branch name must not be null, or StartsWith throws.
          if (!name.StartsWith(header))
            name = header + name;
        } else {
          var keyNode = node as V2.KeyNode;
          if (keyNode == null) {
            var finder = new Find<V2.KeyNode>();
            if (finder.Apply(node, true))
              keyNode = finder.FoundNode;
          }
          if (keyNode != null)
            gdml.Content.KeyNode = keyNode;
        }
        oldName = newName = name;
      }

      /// <summary>
      /// Dispose(false) releases nothing, so the gdml tree is freed only by an explicit Dispose
      /// call.
      /// </summary>
      ~ExternalReference() {
        Dispose(false);
      }

      public void Dispose() {
        Dispose(true);
        GC.SuppressFinalize(this);
      }

      private void Dispose(bool disposing) {
        if (disposing) {
          var d = gdml;
          if (d != null)
            d.Dispose();
        }
      }
    }

    /// <summary>
    /// Wraps the document root (V2) or its MachineDefinition (V01_00). Every export writes its gdml
    /// first, through the hooks.
    /// </summary>
    private readonly ExternalReference mainFile;
    /// <summary>
    /// Keyed by the combined full path for V2 references, or by a string built from path and
    /// component name for V01_00. A component used by several configurations therefore shares one
    /// entry, and the last construction replaces the earlier one.
    /// </summary>
    private readonly Dictionary<string, ExternalReference> extRefs = new Dictionary<string, ExternalReference>();
    /// <summary>
    /// Filled only for V01_00 documents: unreferenced machine components, controller definitions
    /// and machine setups. These panels start unchecked.
    /// </summary>
    private readonly Dictionary<string, ExternalReference> otherRefs = new Dictionary<string, ExternalReference>();

    /// <summary>
    /// Maps a configuration name, with "" for the all-configurations entry, to the extRefs keys
    /// that configuration uses. UpdateTabs unions the sets of the checked boxes.
    /// </summary>
    private readonly Dictionary<string, HashSet<string>> configRefs = new Dictionary<string, HashSet<string>>();

    /// <summary>
    /// Setting Checked on sibling boxes inside ch_CheckedChanged raises the same event again. This
    /// flag makes those nested calls return at once.
    /// </summary>
    private bool ch_CheckedChangedRecursionLock;
    /// <summary>
    /// Filled by btOK_Click just before exporting. SetHooks and WriteConfigurationHook read it, so
    /// they depend on OK having built it first.
    /// </summary>
    private List<string> selectedConfigurationNames;

    #endregion

    #region Ctor

    /// <summary>
    /// An unsaved document gets a default name made from the friendly Machine name plus a suffix; a
    /// saved one uses the file name without its directory. For V01_00, a root that is not a GDML
    /// node passes null, and ExternalReference then throws ArgumentNullException.
    /// </summary>
    public ExportDialog(GdmlDocument document) {
      doc = document;
      InitializeComponent();
      var filename = string.IsNullOrEmpty(document.Filename)
        ? __Node.GetFriendlyNodeName(typeof(Machine)) + A.j.fx(2436)
        : Path.GetFileName(document.Filename);
      label.Value = string.Format(Resources.FMT_MainFile, filename);
      this.filename.Text = filename;
      this.picture.Image = TN.GetImageForType(typeof(MachineDefinition), false, false, false);
      mainFile = doc.GdmlVersion != GdmlVersion.V01_00 
        ? new ExternalReference(doc.RootNode, filename) 
        : new ExternalReference((doc.RootNode as GDML)?.MachineDefinition, filename);
    }

    #endregion

    #region Event Handling

    private void ExportDialog_Load(object sender, EventArgs e) {
      // The leading null stands for the all-configurations entry. Only that box starts checked.
      var configurations = new List<Configuration> { null };
      var machineDefinition = doc.KeyNode as MachineDefinition;
      if (machineDefinition?.MachineData != null)
        configurations.AddRange(machineDefinition.MachineData.Configuration);
      var referencedIds = new HashSet<string>();
      foreach (var cfg in configurations) {
        var hasInvalidReference = false;
        var hasEncrypted = false;
        var hasSigned = false;
        var isAll = cfg == null;
        var cfgName = isAll ? "" : cfg.ConfigurationName;
        var ch = new UltraCheckEditor { AutoSize = true, Checked = isAll };
        ch.CheckedChanged += ch_CheckedChanged;
        ch.Tag = cfg;
        ch.Text = isAll ? Configuration.Empty.ConfigurationName : cfg.ConfigurationName;
        // Two configurations with the same name share a key, so the later one replaces the earlier
        // set.
        configRefs[cfgName] = new HashSet<string>();
        var finder = new Find<ComponentReference>();
        // The whole tree is searched again for each configuration, so every reference is resolved
        // once per entry.
        if (finder.Apply(doc.RootNode, true)) {
          foreach (var cRef in finder.FoundNodes) {
            string file, component;
            // The all entry takes file and component from the reference itself. A named
            // configuration takes them from its Assembly reference whose Location equals the
            // reference Id, and the last match wins. With no match both stay null and the
            // reference is skipped below.
            if (isAll) {
              file = cRef.ReferencedFile;
              component = cRef.ReferencedComponent;
            } else {
              component = null;
              file = null;
              foreach (var r in cfg.Assembly.References) {
                if (r.Location == cRef.Id) {
                  file = r.ReferencedFile;
                  component = r.ReferencedComponent;
                }
              }
            }
            // The reference is skipped only when both file and component are empty.
            if (string.IsNullOrEmpty(file) && string.IsNullOrEmpty(component))
              continue;
            if (cRef is V2.ComponentReference) {
              V2.MachineComponent mc;
              // Path.Combine returns file unchanged when it is rooted; otherwise it joins it to
              // BasePath, for example "base" and "parts\a.gdml" give "base\parts\a.gdml".
              var key = Path.Combine(doc.BasePath, file);
              if (V2.ComponentReference.FindMachineComponent(doc.BasePath, file, doc.RootNode, out mc)) {
                // The displayed and exported name keeps only the file name and drops any
                // directories.
                extRefs[key] = new ExternalReference(mc, Path.GetFileName(file));
                configRefs[cfgName].Add(key);
                // Only V2 components report encryption and signing, so V01_00 entries can never
                // show the protected icons.
                hasEncrypted |= mc.WasEncrypted;
                hasSigned |= mc.WasSigned;
                // Recorded so that the V01_00 pass below leaves these components out of otherRefs.
                referencedIds.Add(mc.Id);
              } else
                hasInvalidReference = true;
            } else {
              MachineComponent mc;
              // Path and component go into the key together, so several components from one file
              // get separate entries.
              var key = string.Format(A.j.fx(87577), Path.Combine(doc.BasePath, file), component);
              if (ComponentReference.FindMachineComponent(doc.BasePath, file, component, doc.RootNode, out mc)) {
                extRefs[key] = new ExternalReference(mc, component + A.j.fx(2436));
                configRefs[cfgName].Add(key);
                referencedIds.Add(mc.Id);
              } else
                hasInvalidReference = true;
            }
          }
        }
        // Icon priority runs: any unresolved reference, then encrypted and signed together,
        // encrypted, signed, and finally OK. For example, one missing component plus one encrypted
        // one shows the error icon.
        if (hasInvalidReference) {
          ch.Appearance.Image = Resources.Error16;
          ttm.SetUltraToolTip(ch, new UltraToolTipInfo(Resources.MSG_ConfHasInvalidReference, ToolTipImage.Error, Resources.EN_MessageType_Error, DefaultableBoolean.Default));
        } else if (hasEncrypted & hasSigned) {
          ch.Appearance.Image = Resources.EncryptedSigned;
          ttm.SetUltraToolTip(ch, new UltraToolTipInfo(Resources.MSG_ConfHasProtected, ToolTipImage.Warning, Resources.EN_MessageType_Warning, DefaultableBoolean.Default));
        } else if (hasEncrypted) {
          ch.Appearance.Image = Resources.Encrypted;
          ttm.SetUltraToolTip(ch, new UltraToolTipInfo(Resources.MSG_ConfHasProtected, ToolTipImage.Warning, Resources.EN_MessageType_Warning, DefaultableBoolean.Default));
        } else if (hasSigned) {
          ch.Appearance.Image = Resources.Signed;
          ttm.SetUltraToolTip(ch, new UltraToolTipInfo(Resources.MSG_ConfHasProtected, ToolTipImage.Warning, Resources.EN_MessageType_Warning, DefaultableBoolean.Default));
        } else {
          ch.Appearance.Image = Resources.Ok16;
          ttm.SetUltraToolTip(ch, null);
        }
        // Boxes are added in list order, so the all box is always the first control in confPanel.
        confPanel.ClientArea.Controls.Add(ch);
      }
      if (doc.GdmlVersion == GdmlVersion.V01_00) {
        var gdmlNode = (doc as GdmlDocument_V01_00).GdmlNode;
        foreach (var machineComponent in gdmlNode.MachineComponents) {
          // Components already reached through some configuration are not offered a second time.
          if (referencedIds.Contains(machineComponent.Id))
            continue;
          var name = A.j.fx(87592) + machineComponent.Id + A.j.fx(2436);
          // The name is also the key, so entries with equal names collapse into one.
          otherRefs[name] = new ExternalReference(machineComponent, name);
        }
        foreach (var controller in gdmlNode.ControllerDefinitions) {
          var name = A.j.fx(87627) + controller.Id + A.j.fx(2436);
          otherRefs[name] = new ExternalReference(controller, name);
        }
        foreach (var setup in gdmlNode.MachineSetups) {
          var name = A.j.fx(87670) + setup.Name + A.j.fx(2436);
          otherRefs[name] = new ExternalReference(setup, name);
        }
      }
      // Selecting the first wizard tab raises SelectedTabChanged when the selection actually
      // changes, which builds the panels through UpdateTabs.
      tabControl.SelectedTab = tabControl.Tabs[0];
    }

    /// <summary>
    /// Checking or unchecking the all box sets every named box to the opposite state. Changing a
    /// named box sets the all box to checked only when no named box is checked. For example, with
    /// All, A and B, checking A unchecks All, and unchecking A again re-checks All.
    /// </summary>
    private void ch_CheckedChanged(object sender, EventArgs e) {
      if (ch_CheckedChangedRecursionLock)
        return;
      try {
        ch_CheckedChangedRecursionLock = true;
        var ch = sender as UltraCheckEditor;
        if (ch == null)
          throw new ArgumentException();
        // The all box is the only one whose Tag is not a Configuration.
        var isAllCheck = ((ch.Tag as Configuration) == null);
        var controls = ch.Parent.Controls;
        if (isAllCheck) {
          // The cast assumes confPanel holds only UltraCheckEditor controls, which is all Load
          // adds.
          foreach (UltraCheckEditor c in controls) {
            if (c == ch)
              continue;
            c.Checked = !ch.Checked;
          }
        } else {
          foreach (UltraCheckEditor c in controls) {
            if (c.Tag != null)
              continue;
            // From here on ch refers to the all box, and the loop below counts only the named
            // boxes.
            ch = c;
            break;
          }
          var checkedFound = false;
          var uncheckedFound = false;
          foreach (UltraCheckEditor c in controls) {
            if (c == ch)
              continue;
            checkedFound |= c.Checked;
            uncheckedFound |= !c.Checked;
          }
          if (checkedFound & uncheckedFound)
            ch.CheckState = System.Windows.Forms.CheckState.Unchecked;
          else if (checkedFound)
            ch.CheckState = System.Windows.Forms.CheckState.Unchecked;
          else
            ch.CheckState = System.Windows.Forms.CheckState.Checked;
        }
        // The all box is counted too. All alone gives 1 and allows flat export; A and B checked
        // give 2 and disable it.
        var checkedCount = 0;
        foreach (UltraCheckEditor c in controls)
          if (c.Checked)
            checkedCount++;
        chExportAsFlat.Enabled = (checkedCount <= 1);
      } finally {
        // Runs even when an exception is thrown, so later events are not blocked forever.
        ch_CheckedChangedRecursionLock = false;
      }
    }

    private void UpdateTabs() {
      // A checked but disabled flat box counts as not flat.
      var isFlat = chExportAsFlat.Enabled && chExportAsFlat.Checked;
      var cols = new List<string>();
      foreach (UltraCheckEditor c in confPanel.ClientArea.Controls) {
        if (!c.Checked)
          continue;
        var cfg = c.Tag as Configuration;
        var cfgName = cfg == null ? "" : cfg.ConfigurationName;
        // The all entry's set is always added when checked. Named configurations add their sets
        // only outside flat mode. Union also drops keys that appear in more than one set.
        if (cfg == null || !isFlat)
          cols = cols.Union(configRefs[cfgName]).ToList();
      }
      // The controls are copied first because disposing a control removes it from the collection
      // being looped over.
      var oldRefs = new List<Control>(mainPanel.ClientArea.Controls.Cast<Control>());
      foreach (var ctrl in oldRefs) {
        if (ctrl.Name.StartsWith(A.j.fx(7658)))
          ctrl.Dispose();
      }
      mainPanel.ClientArea.AutoScroll = false;
      // Numbering starts at 1 with no gaps. WriteConfigurationHook probes panel names from 1
      // upward and stops at the first missing one.
      var controlIndex = 1;
      foreach (var n in cols) {
        var eRef = extRefs[n];
        // Every configuration reference uses the MachineComponent icon, whatever node it wraps.
        CreateFilePanel(typeof(MachineComponent), A.j.fx(87697), controlIndex, ref eRef);
        eRef.label.Value = string.Format(Resources.FMT_ReferencedFile, eRef.oldName);
        eRef.filename.Text = eRef.oldName;
        mainPanel.ClientArea.Controls.Add(eRef.panel);
        // Each rebuild re-checks these panels and marks them important, undoing earlier unchecks.
        // Setting Checked also raises cb_CheckedChanged.
        eRef.check.Checked = eRef.output = eRef.isImportant = true;
        controlIndex++;
      }
      var lst = new List<string>(otherRefs.Keys);
      // Sorting by key gives otherRefs a stable order on screen.
      lst.Sort();
      foreach (var n in lst) {
        var eRef = otherRefs[n];
        CreateFilePanel(eRef.type, A.j.fx(87697), controlIndex, ref eRef);
        eRef.label.Value = string.Format(Resources.FMT_ReferencedFile, eRef.oldName);
        eRef.filename.Text = eRef.oldName;
        mainPanel.ClientArea.Controls.Add(eRef.panel);
        eRef.check.Checked = eRef.output = eRef.isImportant = false;
        controlIndex++;
      }
      mainPanel.ClientArea.AutoScroll = true;

      // The scan skips disabled tabs. When nothing enabled lies beyond the current tab, the
      // matching button is disabled.
      var tabIndex = tabControl.Tabs.IndexOf(tabControl.SelectedTab);
      prevTab = null;
      for (var i = tabIndex - 1; i >= 0; i--) {
        if (tabControl.Tabs[i].Enabled) {
          prevTab = tabControl.Tabs[i];
          break;
        }
      }
      nextTab = null;
      for (var i = tabIndex + 1; i < tabControl.Tabs.Count; i++) {
        if (tabControl.Tabs[i].Enabled) {
          nextTab = tabControl.Tabs[i];
          break;
        }
      }

      btPrev.Enabled = (prevTab != null);
      btNext.Enabled = (nextTab != null);
      // OK is enabled only when no later tab exists. Enter then triggers Next where possible,
      // otherwise OK.
      btOK.Enabled = !btNext.Enabled;
      AcceptButton = btNext.Enabled ? btNext : (btOK.Enabled ? btOK : null);
    }

    private void CreateFilePanel(Type imageType, string name, int index, ref ExternalReference eRef) {
      var p = new FilePanel {
        Name = string.Format(name, index),
        Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right,
        Tag = eRef
      };
      eRef.panel = p;
      p.picture.Name = name + string.Format(A.j.fx(87710), index);
      p.picture.Image = TN.GetImageForType(imageType, false, false, false);
      p.check.Name = name + string.Format(A.j.fx(87733), index);
      // Each rebuild makes new panels, so the handlers are attached only to the new controls.
      p.check.CheckedChanged += cb_CheckedChanged;
      eRef.check = p.check;
      p.label.Name = name + string.Format(A.j.fx(87752), index);
      // A placeholder that the caller overwrites with the formatted label text.
      p.label.Value = Resources.FMT_ReferencedFile;
      eRef.label = p.label;
      p.filename.Name = name + string.Format(A.j.fx(87771), index);
      p.filename.TextChanged += tb_TextChanged;
      eRef.filename = p.filename;

      // Marks the main file name editor as required, with null or empty text counting as empty.
      var s = validator.GetValidationSettings(filename);
      s.EmptyValueCriteria = EmptyValueCriteria.NullOrEmptyString;
      s.IsRequired = true;
      s.ValidationPropertyName = A.j.fx(32176);
      validator.SetValidationSettings(filename, s);

      // New panels match the main file panel's width.
      p.Width = pnMainFile.Width;
    }

    /// <summary>
    /// ExportFile writes only the main tree. So while any panel is marked for output, the
    /// single-file target is disabled, and if it was selected the selection moves to the directory
    /// tab. The target is enabled again once no panel is marked.
    /// </summary>
    private void cb_CheckedChanged(object sender, EventArgs e) {
      var cb = sender as CheckBox;
      if (cb == null)
        throw new ArgumentException();
      // The check box sits directly on its FilePanel, whose Tag holds the ExternalReference.
      var tuple = cb.Parent.Tag as ExternalReference;
      if (tuple != null)
        tuple.output = cb.Checked;
      var count = 0;
      foreach (Control panel in mainPanel.ClientArea.Controls) {
        if (!panel.Name.StartsWith(A.j.fx(87796)))
          continue;
        tuple = panel.Tag as ExternalReference;
        if (tuple == null || !tuple.output)
          continue;
        count++;
      }
      if (count > 0) {
        if (tabControlTarget.SelectedTab.Key == A.j.fx(87803))
          tabControlTarget.SelectedTab = tabControlTarget.Tabs[A.j.fx(87812)];
        tabControlTarget.Tabs[A.j.fx(87803)].Enabled = false;
      } else
        tabControlTarget.Tabs[A.j.fx(87803)].Enabled = true;
    }

    /// <summary>
    /// Updates newName on every text change, so exports and hooks always see the current text.
    /// </summary>
    private void tb_TextChanged(object sender, EventArgs e) {
      var textbox = sender as UltraTextEditor;
      if (textbox == null)
        throw new ArgumentException();
      var tuple = textbox.Parent.Tag as ExternalReference;
      if (tuple != null)
        tuple.newName = textbox.Text;
    }

    /// <summary>
    /// Every wizard page change rebuilds all file panels and the navigation state.
    /// </summary>
    private void tabControl_SelectedTabChanged(object sender, SelectedTabChangedEventArgs e) {
      UpdateTabs();
    }

    private void btPrev_Click(object sender, EventArgs e) {
      tabControl.SelectedTab = prevTab;
    }

    private void btNext_Click(object sender, EventArgs e) {
      tabControl.SelectedTab = nextTab;
    }

    private void ExportDialog_FormClosing(object sender, FormClosingEventArgs e) {
      // btOK_Click sets No when validation fails. Cancelling the close here keeps the dialog open
      // even though btOK's DialogResult is OK.
      e.Cancel = (DialogResult == DialogResult.No);
        // because in Mono it is impossible to avoid the situation when Ok is clicked and then validation fails and the dialog is closed.
    }

    private void btOK_Click(object sender, EventArgs e) {
      var tabIndex = tabControlTarget.SelectedTab.Index;
      // Validation groups are added in archive, directory, file order, so the target tab index
      // selects the group for the chosen target.
      var validatorContext = validator.ValidationGroups[tabIndex];
      var isValid = validator.Validate(validatorContext, true, false);
      if (!isValid.IsValid) {
        DialogResult = DialogResult.No;
        return;
      }
      // Only named configurations are listed. When only the all box is checked the list is empty,
      // and WriteConfigurationHook then writes no configuration.
      selectedConfigurationNames = new List<string>();
      foreach (UltraCheckEditor c in confPanel.ClientArea.Controls) {
        var cfg = c.Tag as Configuration;
        if (cfg == null)
          continue;
        if (c.Checked)
          selectedConfigurationNames.Add(cfg.ConfigurationName);
      }
      switch (tabControlTarget.SelectedTab.Index) {
        case 0: // archive
          ExportArchive();
          break;
        case 1: // directory
          ExportDirectory();
          break;
        case 2: // file
          ExportFile();
          break;
        default:
          break;
      }
    }

    private void tbArchive_EditorButtonClick(object sender, EditorButtonEventArgs e) {
      try {
        // When the Code Pack dialog is unavailable, PlatformNotSupportedException switches to the
        // Win32 save dialog below.
        using (var sfd = new CommonSaveFileDialog()) {
          sfd.DefaultFileName = tbArchive.Text;
          sfd.AddPlace(Program.UserDataPath, FileDialogAddPlaceLocation.Top, A.j.fx(2207));
          sfd.AddPlace(Program.SystemDataPath, FileDialogAddPlaceLocation.Bottom, A.j.fx(2226));
          sfd.FileTypeChanged += sfd_FileTypeChanged;
          // Each filter resource must split on '|' into at least a description and a pattern.
          var filter = Resources.FLT_ZIP.Split('|');
          sfd.Filters.Add(new CommonFileDialogFilter(filter[0], filter[1]));
          filter = Resources.FLT_All.Split('|');
          sfd.Filters.Add(new CommonFileDialogFilter(filter[0], filter[1]));
          if (sfd.ShowDialog(Handle) == CommonFileDialogResult.Ok)
            tbArchive.Text = sfd.FileName;
        }
      } catch (PlatformNotSupportedException) { // for Mono
        var sfd = new Microsoft.Win32.SaveFileDialog {
          DefaultExt = A.j.fx(2249),
          AddExtension = true,
          Filter = Resources.FLT_ZIP + A.j.fx(16723) + Resources.FLT_All + A.j.fx(87831),
          FileName = tbArchive.Text
        };
        var result = sfd.ShowDialog();
        if (result == true)
          tbArchive.Text = sfd.FileName;
      }
      // Purging is offered only when the chosen archive already exists.
      if (!string.IsNullOrEmpty(tbArchive.Text)) {
        if (File.Exists(tbArchive.Text)) {
          chPurgeArchive.Enabled = true;
          return;
        }
      }
      chPurgeArchive.Enabled = false;
    }

    /// <summary>
    /// Re-adds the places and sets the default extension from the first pattern of the chosen
    /// filter, after removing two fixed substrings. SelectedFileTypeIndex is 1-based, so 1 is
    /// subtracted to index Filters.
    /// </summary>
    private void sfd_FileTypeChanged(object sender, EventArgs e) {
      var sfd = (CommonSaveFileDialog) sender;
      sfd.AddPlace(Program.UserDataPath, FileDialogAddPlaceLocation.Top, A.j.fx(2207));
      sfd.AddPlace(Program.SystemDataPath, FileDialogAddPlaceLocation.Bottom, A.j.fx(2226));
      var idx = sfd.SelectedFileTypeIndex - 1;
      sfd.DefaultExtension = sfd.Filters[idx].Extensions[0].Replace(A.j.fx(28856), "").Replace(A.j.fx(87840), "");
    }

    /// <summary>
    /// Purging is offered only for a directory that exists and is not empty.
    /// </summary>
    private void tbDirectory_EditorButtonClick(object sender, EditorButtonEventArgs e) {
      try {
        var dlg = Program.CreateOpenFileDialog(null);
        dlg.IsFolderPicker = true;
        dlg.DefaultDirectory = tbDirectory.Text;
        if (dlg.ShowDialog(Handle) == CommonFileDialogResult.Ok)
          tbDirectory.Text = dlg.FileName;
      } catch (PlatformNotSupportedException) { // for Mono
        var dlg = new FolderBrowserDialog {
          SelectedPath = tbDirectory.Text
        };
        if (dlg.ShowDialog(this) == DialogResult.OK)
          tbDirectory.Text = dlg.SelectedPath;
      }
      if (!string.IsNullOrEmpty(tbDirectory.Text)) {
        if (Directory.Exists(tbDirectory.Text)) {
          if (!DirectoryIsEmpty(tbDirectory.Text)) {
            chPurgeDirectory.Enabled = true;
            return;
          }
        }
      }
      chPurgeDirectory.Enabled = false;
    }

    /// <summary>
    /// Directory.GetFiles throws for a missing directory, so callers check Directory.Exists first.
    /// </summary>
    private bool DirectoryIsEmpty(string directory) {
      string[] files = Directory.GetFiles(directory);
      string[] dirs = Directory.GetDirectories(directory);
      return (files.Length == 0 && dirs.Length == 0);
    }

    /// <summary>
    /// The single-file target has no purge option, so the box is not updated after browsing.
    /// </summary>
    private void tbFile_EditorButtonClick(object sender, EditorButtonEventArgs e) {
      try {
        using (var sfd = new CommonSaveFileDialog()) {
          sfd.DefaultFileName = tbFile.Text;
          sfd.AddPlace(Program.UserDataPath, FileDialogAddPlaceLocation.Top, A.j.fx(2207));
          sfd.AddPlace(Program.SystemDataPath, FileDialogAddPlaceLocation.Bottom, A.j.fx(2226));
          var filter = Resources.FLT_GDML.Split('|');
          sfd.Filters.Add(new CommonFileDialogFilter(filter[0], filter[1]));
          filter = Resources.FLT_All.Split('|');
          sfd.Filters.Add(new CommonFileDialogFilter(filter[0], filter[1]));
          if (sfd.ShowDialog(Handle) == CommonFileDialogResult.Ok)
            tbFile.Text = sfd.FileName;
        }
      } catch (PlatformNotSupportedException) { // for Mono
        var sfd = new Microsoft.Win32.SaveFileDialog {
          DefaultExt = A.j.fx(2249),
          AddExtension = true,
          Filter = Resources.FLT_GDML + A.j.fx(16723) + Resources.FLT_All + A.j.fx(87831),
          FileName = tbFile.Text
        };
        var result = sfd.ShowDialog();
        if (result == true)
          tbFile.Text = sfd.FileName;
      }
    }


    /// <summary>
    /// Only the chosen target's panel is shown, enabled and required. The main file panel is hidden
    /// for the single-file target. Each file panel's name box becomes required if its box is
    /// checked at this moment, and it joins the current tab's validation group so that btOK_Click
    /// validates it.
    /// </summary>
    private void tabControlTarget_SelectedTabChanged(object sender, SelectedTabChangedEventArgs e) {
      var tabIndex = tabControlTarget.SelectedTab.Index;
      var s = validator.GetValidationSettings(tbArchive);
      pnArchive.Enabled = pnArchive.Visible = s.IsRequired = (tabControlTarget.SelectedTab.Index == 0);
      validator.SetValidationSettings(tbArchive, s);
      s = validator.GetValidationSettings(tbDirectory);
      pnDirectory.Enabled = pnDirectory.Visible = s.IsRequired = (tabControlTarget.SelectedTab.Index == 1);
      validator.SetValidationSettings(tbDirectory, s);
      s = validator.GetValidationSettings(tbFile);
      pnFile.Enabled = pnFile.Visible = s.IsRequired = (tabControlTarget.SelectedTab.Index == 2);
      validator.SetValidationSettings(tbFile, s);
      pnMainFile.Visible = tabControlTarget.SelectedTab.Index != 2;
      foreach (Control control in mainPanel.ClientArea.Controls) {
        if (!control.Name.StartsWith(A.j.fx(87796)))
          continue;
        var eRef = control.Tag as ExternalReference;
        if (eRef == null)
          continue;
        s = validator.GetValidationSettings(eRef.filename);
        s.IsRequired = eRef.check.Checked;
        s.ValidationGroup = validator.ValidationGroups[tabIndex];
        validator.SetValidationSettings(eRef.filename, s);
      }
    }

    /// <summary>
    /// An existing archive is deleted only when purging is both offered and checked. The main tree
    /// is saved with hooks, then each marked reference is saved without hooks as a separate entry
    /// of the same archive.
    /// </summary>
    private void ExportArchive() {
      var archivePath = tbArchive.Text;
      if (File.Exists(archivePath)) {
        if (chPurgeArchive.Enabled) {
          if (chPurgeArchive.Checked)
            File.Delete(archivePath);
        }
      }
      var file = new GdmlFileInfo(archivePath, filename.Text);
      var hooks = new Dictionary<Type, GDMLWriteHook>();
      SetHooks(hooks);
      GdmlFile.SaveToFile(mainFile.gdml, file, hooks);
      foreach (Control c in mainPanel.ClientArea.Controls) {
        if (!c.Name.StartsWith(A.j.fx(87796)))
          continue;
        var eRef = c.Tag as ExternalReference;
        if (eRef == null || !eRef.output)
          continue;
        file = new GdmlFileInfo(archivePath, eRef.newName); // file name changed while it is going to be saved as inside archive
        GdmlFile.SaveToFile(eRef.gdml, file, null);
      }
    }

    private void ExportDirectory() {
      var dirPath = tbDirectory.Text;
      if (Directory.Exists(dirPath)) {
        if (chPurgeDirectory.Enabled) {
          // Purging removes every file and, recursively, every subdirectory, but keeps the
          // directory itself.
          if (chPurgeDirectory.Checked) {
            foreach (var path in Directory.GetFiles(dirPath))
              File.Delete(path);
            foreach (var dir in Directory.GetDirectories(dirPath))
              Directory.Delete(dir, true);
          }
        }
      }
      // CreateDirectory does nothing when the directory already exists.
      var dirInfo = Directory.CreateDirectory(dirPath);
      var file = new GdmlFileInfo(Path.Combine(dirPath, filename.Text));
      var hooks = new Dictionary<Type, GDMLWriteHook>();
      SetHooks(hooks);
      GdmlFile.SaveToFile(mainFile.gdml, file, hooks);
      foreach (Control control in mainPanel.ClientArea.Controls) {
        if (!control.Name.StartsWith(A.j.fx(87796)))
          continue;
        var eRef = control.Tag as ExternalReference;
        if (eRef == null || !eRef.output)
          continue;
        file = new GdmlFileInfo(Path.Combine(dirPath, eRef.newName ?? "")); // file name changed while it is going to be saved
        GdmlFile.SaveToFile(eRef.gdml, file, null);
      }
    }

    /// <summary>
    /// Writes only the main tree. cb_CheckedChanged disables this target while any referenced file
    /// is marked.
    /// </summary>
    private void ExportFile() {
      var file = new GdmlFileInfo(tbFile.Text);
      var hooks = new Dictionary<Type, GDMLWriteHook>();
      SetHooks(hooks);
      GdmlFile.SaveToFile(mainFile.gdml, file, hooks);
    }

    /// <summary>
    /// Flat mode is used when the flat box is enabled and checked and exactly one named
    /// configuration is selected. Its three hooks share that configuration, which is null when no
    /// configuration with that name is found. In every other case only the Configuration hook is
    /// set, and it rewrites reference names.
    /// </summary>
    private void SetHooks(Dictionary<Type, GDMLWriteHook> hooks) {
      if (chExportAsFlat.Enabled) {
        if (chExportAsFlat.Checked && selectedConfigurationNames.Count == 1) {
          Configuration cfg = null;
          var finder = new Find<Configuration>();
          // Flattening needs exactly one named configuration; with zero or several, the regular
          // configuration hook below is used instead.
          if (finder.Apply(mainFile.gdml, A.j.fx(87843), selectedConfigurationNames[0], false))
            cfg = finder.FoundNode;
          hooks[typeof(Configuration)] = new GDMLWriteHook() {
            handler = WriteFlatConfigurationHook,
            userData = cfg
          };
          hooks[typeof(V2.ComponentReference)] = new GDMLWriteHook() {
            handler = WriteFlatComponentReferenceHook,
            userData = cfg
          };
          hooks[typeof(Assembly)] = new GDMLWriteHook() {
            handler = WriteFlatAssemblyHook,
            userData = cfg
          };
          return;
        }
      }
      var tuple = new WriteConfigurationData {
        ultraPanel = mainPanel,
        panelNameTemplate = A.j.fx(87878)
      };
      hooks[typeof(Configuration)] = new GDMLWriteHook() {
        handler = WriteConfigurationHook,
        userData = tuple
      };
    }

    /// <summary>
    /// Passed boxed as userData and read back with the as WriteConfigurationData? pattern.
    /// </summary>
    private struct WriteConfigurationData {
      public UltraPanel ultraPanel;
      public string panelNameTemplate;
    }

    /// <summary>
    /// Writes only the configuration whose name matches the chosen one and drops all others. With
    /// configurations A and B and B chosen, only B is written.
    /// </summary>
    private static void WriteFlatConfigurationHook(__Node node, XmlWriter xmlWriter, GdmlSaver gdmlSaver, EventHandler<WriteDefaultEventArgs> writeDefault, object userData) {
      var cfg = node as Configuration;
      if (cfg == null)
        throw new ArgumentException();
      var uCfg = userData as Configuration;
      if (uCfg == null)
        throw new ArgumentException();
      if (cfg.ConfigurationName == uCfg.ConfigurationName)
        writeDefault(node, new WriteDefaultEventArgs(xmlWriter, gdmlSaver));
    }

    /// <summary>
    /// Writes an empty wrapper element and puts inside it only the references whose file matches an
    /// exported component that is protected. Unprotected and unmatched references are left out, and
    /// WriteFlatComponentReferenceHook writes the unprotected components in place.
    /// </summary>
    private void WriteFlatAssemblyHook(__Node node, XmlWriter xmlWriter, GdmlSaver gdmlSaver, EventHandler<WriteDefaultEventArgs> writeDefault, object userData) {
      var asm = node as Assembly;
      if (asm == null)
        throw new ArgumentException();
      xmlWriter.WriteStartElement(A.j.fx(87905));
      foreach (V2.Reference r in asm.References.OfType<V2.Reference>()) {
        ExternalReference extRef = null;
        var fileName = r.ReferencedFile;
        foreach (var eRef in extRefs.Values) {
          if (eRef.newName == fileName || A.j.fx(87592) + eRef.newName == fileName) {
            extRef = eRef;
            break;
          }
        }
        var finder = new Find<V2.MachineComponent>();
        if (extRef != null) {
          if (finder.Apply(extRef.gdml, true)) {
            if (finder.FoundNode.IsProtected)
              writeDefault(r, new WriteDefaultEventArgs(xmlWriter, gdmlSaver));
          }
        }
      }
      xmlWriter.WriteEndElement();
    }

    private void WriteFlatComponentReferenceHook(__Node node, XmlWriter xmlWriter, GdmlSaver gdmlSaver, EventHandler<WriteDefaultEventArgs> writeDefault, object userData) {
      // Working on a clone keeps the document unchanged when ReferencedFile is cleared below.
      var cRef = node.Clone() as V2.ComponentReference;
      if (cRef == null)
        throw new ArgumentException();
      // userData is the configuration picked in SetHooks; if it is null, this throws.
      var externalComponent = userData as Configuration;
      if (externalComponent == null)
        throw new ArgumentException();
      var file = cRef.ReferencedFile;
      // The first assembly reference whose Location equals this reference's Id supplies the file.
      // Otherwise the reference keeps its own file.
      foreach (var r in externalComponent.Assembly.References.OfType<V2.Reference>()) {
        if (r.Location == cRef.Id) {
          file = r.ReferencedFile;
          break;
        }
      }
      if (string.IsNullOrEmpty(file))
        return;
      file = Path.GetFileName(file);
      ExternalReference extRef = null;
      foreach (var eRef in extRefs.Values) {
        if (eRef.newName == file || A.j.fx(87592) + eRef.newName == file) {
          extRef = eRef;
          break;
        }
      }
      var finder = new Find<V2.MachineComponent>();
      if (extRef != null) {
        if (finder.Apply(extRef.gdml, true)) {
          var component = finder.FoundNode;
          // A protected component stays a reference with its file cleared. An unprotected one has
          // its child node written in place of the reference. With no matching export, nothing is
          // written.
          if (component.IsProtected) {
            cRef.ReferencedFile = "";
            writeDefault(cRef, new WriteDefaultEventArgs(xmlWriter, gdmlSaver));
          } else
            writeDefault(component.Child, new WriteDefaultEventArgs(xmlWriter, gdmlSaver));
        }
      }
    }

    /// <summary>
    /// Configurations not selected on OK are skipped and vanish from the output. For selected ones
    /// a clone is written with each reference renamed to the matching panel's newName, leaving the
    /// document unchanged.
    /// </summary>
    private void WriteConfigurationHook(__Node node, XmlWriter xmlWriter, GdmlSaver gdmlSaver, EventHandler<WriteDefaultEventArgs> writeDefault, object userData) {
      var tuple = userData as WriteConfigurationData?;
      if (tuple == null)
        throw new ArgumentException();
      var cfg = node.Clone() as Configuration;
      if (cfg == null)
        throw new ArgumentException();
      if (!selectedConfigurationNames.Contains(cfg.ConfigurationName))
        return;
      foreach (var r in cfg.Assembly.References.OfType<V2.Reference>()) {
        var file = Path.GetFileName(r.ReferencedFile); // Since reference can contain relative path
        var i = 1;
        while (true) {
          // A ControlCollection lookup by a missing key gives null, which ends the probe. With
          // panels 1 and 2 present and 3 missing, two panels are checked.
          var ctrl = (tuple.Value.ultraPanel.ClientArea.Controls[string.Format(tuple.Value.panelNameTemplate, i)]);
          if (ctrl == null)
            break;
          var eRef = ctrl.Tag as ExternalReference;
          if (eRef == null)
            throw new ArgumentException();
          // Every panel is compared, so when several match, the last one's newName wins.
          if (file == eRef.oldName || file == A.j.fx(87592) + eRef.oldName)
            r.ReferencedFile = eRef.newName;
          i++;
        }
      }
      writeDefault(cfg, new WriteDefaultEventArgs(xmlWriter, gdmlSaver));
    }

    /// <summary>
    /// The link path is looked up in three fixed values. Index 0 checks all panels, 1 restores each
    /// panel's isImportant state, and 2 unchecks all. An unknown path gives -1 and leaves the
    /// panels alone.
    /// </summary>
    private void selectionLink_LinkClicked(object sender, Infragistics.Win.FormattedLinkLabel.LinkClickedEventArgs e) {
      var allButtonsHrefs = new[] { A.j.fx(87922), A.j.fx(87941), A.j.fx(87972) };
      var u = new Uri(e.LinkRef);
      var btnIdx = Array.IndexOf(allButtonsHrefs, u.AbsolutePath);
      foreach (Control control in mainPanel.ClientArea.Controls) {
        if (!control.Name.StartsWith(A.j.fx(87796)))
          continue;
        var eRef = control.Tag as ExternalReference;
        if (eRef == null)
          throw new ArgumentException();
        switch (btnIdx) {
          case 0:
            eRef.check.Checked = true;
            break;
          case 1:
            eRef.check.Checked = eRef.isImportant;
            break;
          case 2:
            eRef.check.Checked = false;
            break;
        }
      }
    }

    #endregion

    #region Overrides

    /// <summary>
    /// Disposes the designer components container, which owns the form manager, the tooltip
    /// manager, the validator and the layout managers.
    /// </summary>
    protected override void Dispose(bool disposing) {
      if (disposing) {
        if (components != null) {
          components.Dispose();
        }
      }
      base.Dispose(disposing);
    }

    #endregion

    #region Windows Form Designer generated code

    private System.ComponentModel.IContainer components;
    private Infragistics.Win.UltraWinForm.UltraFormManager formManager;
    private Infragistics.Win.UltraWinForm.UltraFormDockArea _ExportDialog_UltraFormManager_Dock_Area_Left;
    private Infragistics.Win.UltraWinForm.UltraFormDockArea _ExportDialog_UltraFormManager_Dock_Area_Right;
    private Infragistics.Win.UltraWinForm.UltraFormDockArea _ExportDialog_UltraFormManager_Dock_Area_Top;
    private Infragistics.Win.UltraWinForm.UltraFormDockArea _ExportDialog_UltraFormManager_Dock_Area_Bottom;
    /// <summary>
    /// Wizard tabs: configuration choice first, then target and file list.
    /// </summary>
    private Infragistics.Win.UltraWinTabControl.UltraTabControl tabControl;
    private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage1;
    private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl1;
    private System.Windows.Forms.Button btCancel;
    private System.Windows.Forms.Button btOK;
    private Infragistics.Win.Misc.UltraLabel ultraLabel2;
    private System.Windows.Forms.Button btPrev;
    private System.Windows.Forms.Button btNext;
    private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl2;
    private Infragistics.Win.Misc.UltraLabel ultraLabel3;
    /// <summary>
    /// Holds one check box per configuration, all entry first. flmConfPanel stacks them vertically.
    /// </summary>
    private Infragistics.Win.Misc.UltraPanel confPanel;
    private Infragistics.Win.Misc.UltraFlowLayoutManager flmConfPanel;
    private Infragistics.Win.UltraWinToolTip.UltraToolTipManager ttm;
    /// <summary>
    /// Has one validation group per target tab, added in the same order as the tabs.
    /// </summary>
    private Infragistics.Win.Misc.UltraValidator validator;
    private Infragistics.Win.UltraWinEditors.UltraCheckEditor chExportAsFlat;
    /// <summary>
    /// Shared by every target tab. It holds the target panels, the main file panel and the
    /// generated file panels, stacked by flm.
    /// </summary>
    private Infragistics.Win.Misc.UltraPanel mainPanel;
    private Infragistics.Win.Misc.UltraPanel pnMainFile;
    private System.Windows.Forms.CheckBox check;
    private System.Windows.Forms.PictureBox picture;
    private Infragistics.Win.UltraWinEditors.UltraTextEditor filename;
    private Infragistics.Win.Misc.UltraFlowLayoutManager flm;
    /// <summary>
    /// Archive, directory and file tabs at indices 0, 1 and 2, matching the switch in btOK_Click.
    /// </summary>
    private Infragistics.Win.UltraWinTabControl.UltraTabControl tabControlTarget;
    private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage2;
    private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl3;
    private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl4;
    private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl5;
    private Infragistics.Win.Misc.UltraPanel pnArchive;
    private System.Windows.Forms.PictureBox pictureBox1;
    private Infragistics.Win.Misc.UltraPanel pnDirectory;
    private System.Windows.Forms.PictureBox pictureBox2;
    private Infragistics.Win.Misc.UltraPanel pnFile;
    private System.Windows.Forms.PictureBox pictureBox3;
    private Infragistics.Win.UltraWinEditors.UltraTextEditor tbArchive;
    private Infragistics.Win.UltraWinEditors.UltraTextEditor tbDirectory;
    private Infragistics.Win.UltraWinEditors.UltraTextEditor tbFile;
    private Infragistics.Win.FormattedLinkLabel.UltraFormattedLinkLabel label;
    private Infragistics.Win.FormattedLinkLabel.UltraFormattedLinkLabel selectionLink;
    private Infragistics.Win.UltraWinEditors.UltraCheckEditor chPurgeArchive;
    private Infragistics.Win.UltraWinEditors.UltraCheckEditor chPurgeDirectory;

    /// <summary>
    /// The target text boxes start as required in their own validation groups, and the archive box
    /// is read-only, so only its browse button fills it. btOK carries DialogResult.OK, which
    /// ExportDialog_FormClosing overrides on failed validation.
    /// </summary>
    private void InitializeComponent() {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExportDialog));
      Infragistics.Win.UltraWinEditors.EditorButton editorButton1 = new Infragistics.Win.UltraWinEditors.EditorButton();
      Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
      Infragistics.Win.UltraWinEditors.EditorButton editorButton2 = new Infragistics.Win.UltraWinEditors.EditorButton();
      Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
      Infragistics.Win.UltraWinEditors.EditorButton editorButton3 = new Infragistics.Win.UltraWinEditors.EditorButton();
      Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
      Infragistics.Win.UltraWinEditors.EditorButton editorButton4 = new Infragistics.Win.UltraWinEditors.EditorButton();
      Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
      Infragistics.Win.UltraWinEditors.EditorButton editorButton5 = new Infragistics.Win.UltraWinEditors.EditorButton();
      Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
      Infragistics.Win.UltraWinEditors.EditorButton editorButton6 = new Infragistics.Win.UltraWinEditors.EditorButton();
      Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
      Infragistics.Win.UltraWinTabControl.UltraTab ultraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
      Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
      Infragistics.Win.UltraWinTabControl.UltraTab ultraTab2 = new Infragistics.Win.UltraWinTabControl.UltraTab();
      Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
      Infragistics.Win.UltraWinTabControl.UltraTab ultraTab3 = new Infragistics.Win.UltraWinTabControl.UltraTab();
      Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
      Infragistics.Win.UltraWinTabControl.UltraTab ultraTab4 = new Infragistics.Win.UltraWinTabControl.UltraTab();
      Infragistics.Win.UltraWinTabControl.UltraTab ultraTab5 = new Infragistics.Win.UltraWinTabControl.UltraTab();
      Infragistics.Win.Misc.ValidationGroup validationGroup1 = new Infragistics.Win.Misc.ValidationGroup(A.j.fx(87993));
      Infragistics.Win.Misc.ValidationGroup validationGroup2 = new Infragistics.Win.Misc.ValidationGroup(A.j.fx(88000));
      Infragistics.Win.Misc.ValidationGroup validationGroup3 = new Infragistics.Win.Misc.ValidationGroup(A.j.fx(88007));
      this.ultraTabPageControl3 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
      this.mainPanel = new Infragistics.Win.Misc.UltraPanel();
      this.pnArchive = new Infragistics.Win.Misc.UltraPanel();
      this.chPurgeArchive = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
      this.tbArchive = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
      this.pictureBox1 = new System.Windows.Forms.PictureBox();
      this.pnDirectory = new Infragistics.Win.Misc.UltraPanel();
      this.chPurgeDirectory = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
      this.tbDirectory = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
      this.pictureBox2 = new System.Windows.Forms.PictureBox();
      this.pnFile = new Infragistics.Win.Misc.UltraPanel();
      this.tbFile = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
      this.pictureBox3 = new System.Windows.Forms.PictureBox();
      this.pnMainFile = new Infragistics.Win.Misc.UltraPanel();
      this.label = new Infragistics.Win.FormattedLinkLabel.UltraFormattedLinkLabel();
      this.check = new System.Windows.Forms.CheckBox();
      this.picture = new System.Windows.Forms.PictureBox();
      this.filename = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
      this.ultraTabPageControl4 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
      this.ultraTabPageControl5 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
      this.ultraTabPageControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
      this.chExportAsFlat = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
      this.confPanel = new Infragistics.Win.Misc.UltraPanel();
      this.ultraLabel2 = new Infragistics.Win.Misc.UltraLabel();
      this.btPrev = new System.Windows.Forms.Button();
      this.btNext = new System.Windows.Forms.Button();
      this.btCancel = new System.Windows.Forms.Button();
      this.btOK = new System.Windows.Forms.Button();
      this.ultraTabPageControl2 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
      this.selectionLink = new Infragistics.Win.FormattedLinkLabel.UltraFormattedLinkLabel();
      this.tabControlTarget = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
      this.ultraTabSharedControlsPage2 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
      this.ultraLabel3 = new Infragistics.Win.Misc.UltraLabel();
      this.formManager = new Infragistics.Win.UltraWinForm.UltraFormManager(this.components);
      this._ExportDialog_UltraFormManager_Dock_Area_Left = new Infragistics.Win.UltraWinForm.UltraFormDockArea();
      this._ExportDialog_UltraFormManager_Dock_Area_Right = new Infragistics.Win.UltraWinForm.UltraFormDockArea();
      this._ExportDialog_UltraFormManager_Dock_Area_Top = new Infragistics.Win.UltraWinForm.UltraFormDockArea();
      this._ExportDialog_UltraFormManager_Dock_Area_Bottom = new Infragistics.Win.UltraWinForm.UltraFormDockArea();
      this.tabControl = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
      this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
      this.flmConfPanel = new Infragistics.Win.Misc.UltraFlowLayoutManager(this.components);
      this.ttm = new Infragistics.Win.UltraWinToolTip.UltraToolTipManager(this.components);
      this.validator = new Infragistics.Win.Misc.UltraValidator(this.components);
      this.flm = new Infragistics.Win.Misc.UltraFlowLayoutManager(this.components);
      this.ultraTabPageControl3.SuspendLayout();
      this.mainPanel.ClientArea.SuspendLayout();
      this.mainPanel.SuspendLayout();
      this.pnArchive.ClientArea.SuspendLayout();
      this.pnArchive.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.chPurgeArchive)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.tbArchive)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
      this.pnDirectory.ClientArea.SuspendLayout();
      this.pnDirectory.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.chPurgeDirectory)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.tbDirectory)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
      this.pnFile.ClientArea.SuspendLayout();
      this.pnFile.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.tbFile)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
      this.pnMainFile.ClientArea.SuspendLayout();
      this.pnMainFile.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.picture)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.filename)).BeginInit();
      this.ultraTabPageControl1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.chExportAsFlat)).BeginInit();
      this.confPanel.SuspendLayout();
      this.ultraTabPageControl2.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.tabControlTarget)).BeginInit();
      this.tabControlTarget.SuspendLayout();
      this.ultraTabSharedControlsPage2.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.formManager)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.tabControl)).BeginInit();
      this.tabControl.SuspendLayout();
      this.ultraTabSharedControlsPage1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.flmConfPanel)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.validator)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.flm)).BeginInit();
      this.SuspendLayout();
      // 
      // ultraTabPageControl3
      // 
      this.ultraTabPageControl3.Controls.Add(this.mainPanel);
      resources.ApplyResources(this.ultraTabPageControl3, A.j.fx(24019));
      this.ultraTabPageControl3.Name = A.j.fx(24019);
      // 
      // mainPanel
      // 
      this.mainPanel.ClientArea.Controls.Add(this.pnArchive);
      this.mainPanel.ClientArea.Controls.Add(this.pnDirectory);
      this.mainPanel.ClientArea.Controls.Add(this.pnFile);
      this.mainPanel.ClientArea.Controls.Add(this.pnMainFile);
      resources.ApplyResources(this.mainPanel, A.j.fx(21446));
      this.mainPanel.Name = A.j.fx(21446);
      // 
      // pnArchive
      // 
      resources.ApplyResources(this.pnArchive, A.j.fx(88014));
      this.pnArchive.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
      this.pnArchive.ClientArea.Controls.Add(this.chPurgeArchive);
      this.pnArchive.ClientArea.Controls.Add(this.tbArchive);
      this.pnArchive.ClientArea.Controls.Add(this.pictureBox1);
      this.pnArchive.Name = A.j.fx(88014);
      // 
      // chPurgeArchive
      // 
      resources.ApplyResources(this.chPurgeArchive, A.j.fx(88033));
      this.chPurgeArchive.Name = A.j.fx(88033);
      // 
      // tbArchive
      // 
      resources.ApplyResources(this.tbArchive, A.j.fx(88062));
      appearance1.Image = Resources.GDMLArchive16;
      editorButton1.Appearance = appearance1;
      this.tbArchive.ButtonsLeft.Add(editorButton1);
      appearance2.BackColorAlpha = Infragistics.Win.Alpha.Transparent;
      appearance2.ForegroundAlpha = Infragistics.Win.Alpha.Transparent;
      appearance2.Image = Resources.GDMLArchive16;
      appearance2.ImageAlpha = Infragistics.Win.Alpha.Transparent;
      appearance2.ImageBackgroundAlpha = Infragistics.Win.Alpha.Transparent;
      appearance2.ImageHAlign = Infragistics.Win.HAlign.Center;
      appearance2.ImageVAlign = Infragistics.Win.VAlign.Middle;
      editorButton2.Appearance = appearance2;
      this.tbArchive.ButtonsRight.Add(editorButton2);
      this.tbArchive.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2010;
      this.tbArchive.Name = A.j.fx(88062);
      appearance3.FontData.ItalicAsString = resources.GetString(A.j.fx(88081));
      this.tbArchive.NullTextAppearance = appearance3;
      this.tbArchive.ReadOnly = true;
      this.validator.GetValidationSettings(this.tbArchive).EmptyValueCriteria = Infragistics.Win.Misc.EmptyValueCriteria.NullOrEmptyString;
      this.validator.GetValidationSettings(this.tbArchive).IsRequired = true;
      this.validator.GetValidationSettings(this.tbArchive).ValidationGroupKey = A.j.fx(87993);
      this.validator.GetValidationSettings(this.tbArchive).ValidationPropertyName = A.j.fx(32176);
      this.tbArchive.EditorButtonClick += new Infragistics.Win.UltraWinEditors.EditorButtonEventHandler(this.tbArchive_EditorButtonClick);
      // 
      // pictureBox1
      // 
      this.pictureBox1.Image = Resources.GDMLArchive32;
      resources.ApplyResources(this.pictureBox1, A.j.fx(88128));
      this.pictureBox1.Name = A.j.fx(88128);
      this.pictureBox1.TabStop = false;
      // 
      // pnDirectory
      // 
      resources.ApplyResources(this.pnDirectory, A.j.fx(88151));
      this.pnDirectory.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
      this.pnDirectory.ClientArea.Controls.Add(this.chPurgeDirectory);
      this.pnDirectory.ClientArea.Controls.Add(this.tbDirectory);
      this.pnDirectory.ClientArea.Controls.Add(this.pictureBox2);
      this.pnDirectory.Name = A.j.fx(88151);
      // 
      // chPurgeDirectory
      // 
      resources.ApplyResources(this.chPurgeDirectory, A.j.fx(88174));
      this.chPurgeDirectory.Name = A.j.fx(88174);
      // 
      // tbDirectory
      // 
      resources.ApplyResources(this.tbDirectory, A.j.fx(88207));
      appearance4.Image = Resources.GDMLFolder16;
      editorButton3.Appearance = appearance4;
      this.tbDirectory.ButtonsLeft.Add(editorButton3);
      appearance5.BackColorAlpha = Infragistics.Win.Alpha.Transparent;
      appearance5.ForegroundAlpha = Infragistics.Win.Alpha.Transparent;
      appearance5.Image = Resources.FileOpen16;
      appearance5.ImageAlpha = Infragistics.Win.Alpha.Transparent;
      appearance5.ImageBackgroundAlpha = Infragistics.Win.Alpha.Transparent;
      appearance5.ImageHAlign = Infragistics.Win.HAlign.Center;
      appearance5.ImageVAlign = Infragistics.Win.VAlign.Middle;
      editorButton4.Appearance = appearance5;
      this.tbDirectory.ButtonsRight.Add(editorButton4);
      this.tbDirectory.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2010;
      this.tbDirectory.Name = A.j.fx(88207);
      appearance6.FontData.ItalicAsString = resources.GetString(A.j.fx(88230));
      this.tbDirectory.NullTextAppearance = appearance6;
      this.validator.GetValidationSettings(this.tbDirectory).EmptyValueCriteria = Infragistics.Win.Misc.EmptyValueCriteria.NullOrEmptyString;
      this.validator.GetValidationSettings(this.tbDirectory).IsRequired = true;
      this.validator.GetValidationSettings(this.tbDirectory).ValidationGroupKey = A.j.fx(88000);
      this.validator.GetValidationSettings(this.tbDirectory).ValidationPropertyName = A.j.fx(32176);
      this.tbDirectory.EditorButtonClick += new Infragistics.Win.UltraWinEditors.EditorButtonEventHandler(this.tbDirectory_EditorButtonClick);
      // 
      // pictureBox2
      // 
      this.pictureBox2.Image = Resources.GDMLFolder32;
      resources.ApplyResources(this.pictureBox2, A.j.fx(88279));
      this.pictureBox2.Name = A.j.fx(88279);
      this.pictureBox2.TabStop = false;
      // 
      // pnFile
      // 
      resources.ApplyResources(this.pnFile, A.j.fx(88302));
      this.pnFile.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
      this.pnFile.ClientArea.Controls.Add(this.tbFile);
      this.pnFile.ClientArea.Controls.Add(this.pictureBox3);
      this.pnFile.Name = A.j.fx(88302);
      // 
      // tbFile
      // 
      resources.ApplyResources(this.tbFile, A.j.fx(88315));
      appearance7.Image = Resources.GDMLFile16;
      editorButton5.Appearance = appearance7;
      this.tbFile.ButtonsLeft.Add(editorButton5);
      appearance8.BackColorAlpha = Infragistics.Win.Alpha.Transparent;
      appearance8.ForegroundAlpha = Infragistics.Win.Alpha.Transparent;
      appearance8.Image = Resources.GDMLFile16;
      appearance8.ImageAlpha = Infragistics.Win.Alpha.Transparent;
      appearance8.ImageBackgroundAlpha = Infragistics.Win.Alpha.Transparent;
      appearance8.ImageHAlign = Infragistics.Win.HAlign.Center;
      appearance8.ImageVAlign = Infragistics.Win.VAlign.Middle;
      editorButton6.Appearance = appearance8;
      this.tbFile.ButtonsRight.Add(editorButton6);
      this.tbFile.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2010;
      this.tbFile.Name = A.j.fx(88315);
      appearance9.FontData.ItalicAsString = resources.GetString(A.j.fx(88328));
      this.tbFile.NullTextAppearance = appearance9;
      this.validator.GetValidationSettings(this.tbFile).EmptyValueCriteria = Infragistics.Win.Misc.EmptyValueCriteria.NullOrEmptyString;
      this.validator.GetValidationSettings(this.tbFile).IsRequired = true;
      this.validator.GetValidationSettings(this.tbFile).ValidationGroupKey = A.j.fx(88007);
      this.validator.GetValidationSettings(this.tbFile).ValidationPropertyName = A.j.fx(32176);
      this.tbFile.EditorButtonClick += new Infragistics.Win.UltraWinEditors.EditorButtonEventHandler(this.tbFile_EditorButtonClick);
      // 
      // pictureBox3
      // 
      this.pictureBox3.Image = Resources.GDMLFile32;
      resources.ApplyResources(this.pictureBox3, A.j.fx(88377));
      this.pictureBox3.Name = A.j.fx(88377);
      this.pictureBox3.TabStop = false;
      // 
      // pnMainFile
      // 
      resources.ApplyResources(this.pnMainFile, A.j.fx(88400));
      appearance10.BackColor = System.Drawing.Color.Transparent;
      this.pnMainFile.Appearance = appearance10;
      this.pnMainFile.BorderStyle = Infragistics.Win.UIElementBorderStyle.Rounded1;
      this.pnMainFile.ClientArea.Controls.Add(this.label);
      this.pnMainFile.ClientArea.Controls.Add(this.check);
      this.pnMainFile.ClientArea.Controls.Add(this.picture);
      this.pnMainFile.ClientArea.Controls.Add(this.filename);
      this.pnMainFile.Name = A.j.fx(88400);
      // 
      // label
      // 
      resources.ApplyResources(this.label, A.j.fx(88421));
      appearance11.FontData.BoldAsString = resources.GetString(A.j.fx(78037));
      appearance11.FontData.ItalicAsString = resources.GetString(A.j.fx(88432));
      appearance11.FontData.Name = resources.GetString(A.j.fx(88481));
      appearance11.FontData.SizeInPoints = ((float)(resources.GetObject(A.j.fx(88508))));
      appearance11.FontData.StrikeoutAsString = resources.GetString(A.j.fx(88551));
      appearance11.FontData.UnderlineAsString = resources.GetString(A.j.fx(78080));
      this.label.Appearance = appearance11;
      this.label.Name = A.j.fx(88421);
      this.label.TabStop = true;
      // 
      // check
      // 
      resources.ApplyResources(this.check, A.j.fx(88604));
      this.check.Checked = true;
      this.check.CheckState = System.Windows.Forms.CheckState.Checked;
      this.check.Name = A.j.fx(88604);
      this.check.UseVisualStyleBackColor = true;
      // 
      // picture
      // 
      resources.ApplyResources(this.picture, A.j.fx(88615));
      this.picture.Name = A.j.fx(88615);
      this.picture.TabStop = false;
      // 
      // filename
      // 
      resources.ApplyResources(this.filename, A.j.fx(88630));
      this.filename.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2010;
      this.filename.Name = A.j.fx(88630);
      this.validator.GetValidationSettings(this.filename).EmptyValueCriteria = Infragistics.Win.Misc.EmptyValueCriteria.NullOrEmptyString;
      this.validator.GetValidationSettings(this.filename).IsRequired = true;
      this.validator.GetValidationSettings(this.filename).ValidationGroupKey = A.j.fx(87993);
      this.validator.GetValidationSettings(this.filename).ValidationPropertyName = A.j.fx(32176);
      // 
      // ultraTabPageControl4
      // 
      resources.ApplyResources(this.ultraTabPageControl4, A.j.fx(24060));
      this.ultraTabPageControl4.Name = A.j.fx(24060);
      // 
      // ultraTabPageControl5
      // 
      resources.ApplyResources(this.ultraTabPageControl5, A.j.fx(24261));
      this.ultraTabPageControl5.Name = A.j.fx(24261);
      // 
      // ultraTabPageControl1
      // 
      this.ultraTabPageControl1.Controls.Add(this.chExportAsFlat);
      this.ultraTabPageControl1.Controls.Add(this.confPanel);
      this.ultraTabPageControl1.Controls.Add(this.ultraLabel2);
      this.ultraTabPageControl1.Controls.Add(this.btPrev);
      this.ultraTabPageControl1.Controls.Add(this.btNext);
      this.ultraTabPageControl1.Controls.Add(this.btCancel);
      this.ultraTabPageControl1.Controls.Add(this.btOK);
      resources.ApplyResources(this.ultraTabPageControl1, A.j.fx(26523));
      this.ultraTabPageControl1.Name = A.j.fx(26523);
      // 
      // chExportAsFlat
      // 
      resources.ApplyResources(this.chExportAsFlat, A.j.fx(88647));
      this.chExportAsFlat.Name = A.j.fx(88647);
      // 
      // confPanel
      // 
      resources.ApplyResources(this.confPanel, A.j.fx(88676));
      this.confPanel.AutoScroll = true;
      this.confPanel.Name = A.j.fx(88676);
      // 
      // ultraLabel2
      // 
      resources.ApplyResources(this.ultraLabel2, A.j.fx(26251));
      appearance12.FontData.BoldAsString = resources.GetString(A.j.fx(82668));
      appearance12.FontData.SizeInPoints = ((float)(resources.GetObject(A.j.fx(88695))));
      appearance12.FontData.UnderlineAsString = resources.GetString(A.j.fx(88740));
      this.ultraLabel2.Appearance = appearance12;
      this.ultraLabel2.Name = A.j.fx(26251);
      // 
      // btPrev
      // 
      resources.ApplyResources(this.btPrev, A.j.fx(82818));
      this.btPrev.Name = A.j.fx(82818);
      this.btPrev.UseVisualStyleBackColor = true;
      this.btPrev.Click += new System.EventHandler(this.btPrev_Click);
      // 
      // btNext
      // 
      resources.ApplyResources(this.btNext, A.j.fx(82831));
      this.btNext.Name = A.j.fx(82831);
      this.btNext.UseVisualStyleBackColor = true;
      this.btNext.Click += new System.EventHandler(this.btNext_Click);
      // 
      // btCancel
      // 
      resources.ApplyResources(this.btCancel, A.j.fx(27673));
      this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.btCancel.Name = A.j.fx(27673);
      this.btCancel.UseVisualStyleBackColor = true;
      // 
      // btOK
      // 
      resources.ApplyResources(this.btOK, A.j.fx(27649));
      this.btOK.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.btOK.Name = A.j.fx(27649);
      this.btOK.UseVisualStyleBackColor = true;
      this.btOK.Click += new System.EventHandler(this.btOK_Click);
      // 
      // ultraTabPageControl2
      // 
      this.ultraTabPageControl2.Controls.Add(this.selectionLink);
      this.ultraTabPageControl2.Controls.Add(this.tabControlTarget);
      this.ultraTabPageControl2.Controls.Add(this.ultraLabel3);
      resources.ApplyResources(this.ultraTabPageControl2, A.j.fx(26274));
      this.ultraTabPageControl2.Name = A.j.fx(26274);
      // 
      // selectionLink
      // 
      resources.ApplyResources(this.selectionLink, A.j.fx(88795));
      appearance13.BackColor = System.Drawing.Color.Transparent;
      appearance13.FontData.BoldAsString = resources.GetString(A.j.fx(88822));
      appearance13.FontData.ItalicAsString = resources.GetString(A.j.fx(88867));
      appearance13.FontData.Name = resources.GetString(A.j.fx(88916));
      appearance13.FontData.SizeInPoints = ((float)(resources.GetObject(A.j.fx(88945))));
      appearance13.FontData.StrikeoutAsString = resources.GetString(A.j.fx(88990));
      appearance13.FontData.UnderlineAsString = resources.GetString(A.j.fx(89045));
      this.selectionLink.Appearance = appearance13;
      appearance14.FontData.UnderlineAsString = resources.GetString(A.j.fx(89100));
      this.selectionLink.HotTrackLinkAppearance = appearance14;
      appearance15.FontData.UnderlineAsString = resources.GetString(A.j.fx(89155));
      appearance15.ForeColor = System.Drawing.SystemColors.WindowText;
      this.selectionLink.LinkAppearance = appearance15;
      this.selectionLink.Name = A.j.fx(88795);
      this.selectionLink.TabStop = true;
      appearance16.ForeColor = System.Drawing.SystemColors.WindowText;
      this.selectionLink.VisitedLinkAppearance = appearance16;
      this.selectionLink.LinkClicked += new Infragistics.Win.FormattedLinkLabel.LinkClickedEventHandler(this.selectionLink_LinkClicked);
      // 
      // tabControlTarget
      // 
      resources.ApplyResources(this.tabControlTarget, A.j.fx(89210));
      this.tabControlTarget.CloseButtonLocation = Infragistics.Win.UltraWinTabs.TabCloseButtonLocation.None;
      this.tabControlTarget.Controls.Add(this.ultraTabSharedControlsPage2);
      this.tabControlTarget.Controls.Add(this.ultraTabPageControl3);
      this.tabControlTarget.Controls.Add(this.ultraTabPageControl4);
      this.tabControlTarget.Controls.Add(this.ultraTabPageControl5);
      this.tabControlTarget.Name = A.j.fx(89210);
      this.tabControlTarget.SharedControls.AddRange(new System.Windows.Forms.Control[] {
            this.mainPanel});
      this.tabControlTarget.SharedControlsPage = this.ultraTabSharedControlsPage2;
      this.tabControlTarget.Style = Infragistics.Win.UltraWinTabControl.UltraTabControlStyle.StateButtons;
      this.tabControlTarget.TabLayoutStyle = Infragistics.Win.UltraWinTabs.TabLayoutStyle.SingleRowFixed;
      appearance17.Image = Resources.GDMLArchive16;
      appearance17.ImageHAlign = Infragistics.Win.HAlign.Center;
      appearance17.ImageVAlign = Infragistics.Win.VAlign.Top;
      ultraTab1.Appearance = appearance17;
      ultraTab1.Key = A.j.fx(89243);
      ultraTab1.TabPage = this.ultraTabPageControl3;
      resources.ApplyResources(ultraTab1, A.j.fx(27479));
      ultraTab1.ForceApplyResources = "";
      appearance18.Image = Resources.GDMLFolder16;
      appearance18.ImageHAlign = Infragistics.Win.HAlign.Center;
      appearance18.ImageVAlign = Infragistics.Win.VAlign.Top;
      ultraTab2.Appearance = appearance18;
      ultraTab2.Key = A.j.fx(87812);
      ultraTab2.TabPage = this.ultraTabPageControl4;
      resources.ApplyResources(ultraTab2, A.j.fx(27536));
      ultraTab2.ForceApplyResources = "";
      appearance19.Image = Resources.GDMLFile16;
      appearance19.ImageHAlign = Infragistics.Win.HAlign.Center;
      appearance19.ImageVAlign = Infragistics.Win.VAlign.Top;
      ultraTab3.Appearance = appearance19;
      ultraTab3.Key = A.j.fx(87803);
      ultraTab3.TabPage = this.ultraTabPageControl5;
      resources.ApplyResources(ultraTab3, A.j.fx(27498));
      ultraTab3.ForceApplyResources = "";
      this.tabControlTarget.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab1,
            ultraTab2,
            ultraTab3});
      this.tabControlTarget.TabSize = new System.Drawing.Size(0, 36);
      this.tabControlTarget.TabsPerRow = 2;
      this.tabControlTarget.ViewStyle = Infragistics.Win.UltraWinTabControl.ViewStyle.Office2007;
      this.tabControlTarget.SelectedTabChanged += new Infragistics.Win.UltraWinTabControl.SelectedTabChangedEventHandler(this.tabControlTarget_SelectedTabChanged);
      // 
      // ultraTabSharedControlsPage2
      // 
      this.ultraTabSharedControlsPage2.Controls.Add(this.mainPanel);
      resources.ApplyResources(this.ultraTabSharedControlsPage2, A.j.fx(26422));
      this.ultraTabSharedControlsPage2.Name = A.j.fx(26422);
      // 
      // ultraLabel3
      // 
      resources.ApplyResources(this.ultraLabel3, A.j.fx(76313));
      appearance20.FontData.BoldAsString = resources.GetString(A.j.fx(89258));
      appearance20.FontData.SizeInPoints = ((float)(resources.GetObject(A.j.fx(89303))));
      appearance20.FontData.UnderlineAsString = resources.GetString(A.j.fx(89348));
      this.ultraLabel3.Appearance = appearance20;
      this.ultraLabel3.Name = A.j.fx(76313);
      // 
      // formManager
      // 
      this.formManager.Form = this;
      this.formManager.FormStyleSettings.FormDisplayStyle = Infragistics.Win.UltraWinToolbars.FormDisplayStyle.Standard;
      this.formManager.FormStyleSettings.IsGlassSupported = true;
      this.formManager.FormStyleSettings.Style = Infragistics.Win.UltraWinForm.UltraFormStyle.Office2010;
      // 
      // _ExportDialog_UltraFormManager_Dock_Area_Left
      // 
      this._ExportDialog_UltraFormManager_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
      this._ExportDialog_UltraFormManager_Dock_Area_Left.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(233)))), ((int)(((byte)(245)))));
      this._ExportDialog_UltraFormManager_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinForm.DockedPosition.Left;
      this._ExportDialog_UltraFormManager_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
      this._ExportDialog_UltraFormManager_Dock_Area_Left.FormManager = this.formManager;
      this._ExportDialog_UltraFormManager_Dock_Area_Left.InitialResizeAreaExtent = 8;
      resources.ApplyResources(this._ExportDialog_UltraFormManager_Dock_Area_Left, A.j.fx(89403));
      this._ExportDialog_UltraFormManager_Dock_Area_Left.Name = A.j.fx(89403);
      // 
      // _ExportDialog_UltraFormManager_Dock_Area_Right
      // 
      this._ExportDialog_UltraFormManager_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
      this._ExportDialog_UltraFormManager_Dock_Area_Right.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(233)))), ((int)(((byte)(245)))));
      this._ExportDialog_UltraFormManager_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinForm.DockedPosition.Right;
      this._ExportDialog_UltraFormManager_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
      this._ExportDialog_UltraFormManager_Dock_Area_Right.FormManager = this.formManager;
      this._ExportDialog_UltraFormManager_Dock_Area_Right.InitialResizeAreaExtent = 8;
      resources.ApplyResources(this._ExportDialog_UltraFormManager_Dock_Area_Right, A.j.fx(89494));
      this._ExportDialog_UltraFormManager_Dock_Area_Right.Name = A.j.fx(89494);
      // 
      // _ExportDialog_UltraFormManager_Dock_Area_Top
      // 
      this._ExportDialog_UltraFormManager_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
      this._ExportDialog_UltraFormManager_Dock_Area_Top.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(233)))), ((int)(((byte)(245)))));
      this._ExportDialog_UltraFormManager_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinForm.DockedPosition.Top;
      this._ExportDialog_UltraFormManager_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
      this._ExportDialog_UltraFormManager_Dock_Area_Top.FormManager = this.formManager;
      resources.ApplyResources(this._ExportDialog_UltraFormManager_Dock_Area_Top, A.j.fx(89587));
      this._ExportDialog_UltraFormManager_Dock_Area_Top.Name = A.j.fx(89587);
      // 
      // _ExportDialog_UltraFormManager_Dock_Area_Bottom
      // 
      this._ExportDialog_UltraFormManager_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
      this._ExportDialog_UltraFormManager_Dock_Area_Bottom.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(233)))), ((int)(((byte)(245)))));
      this._ExportDialog_UltraFormManager_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinForm.DockedPosition.Bottom;
      this._ExportDialog_UltraFormManager_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
      this._ExportDialog_UltraFormManager_Dock_Area_Bottom.FormManager = this.formManager;
      this._ExportDialog_UltraFormManager_Dock_Area_Bottom.InitialResizeAreaExtent = 8;
      resources.ApplyResources(this._ExportDialog_UltraFormManager_Dock_Area_Bottom, A.j.fx(89676));
      this._ExportDialog_UltraFormManager_Dock_Area_Bottom.Name = A.j.fx(89676);
      // 
      // tabControl
      // 
      this.tabControl.CloseButtonLocation = Infragistics.Win.UltraWinTabs.TabCloseButtonLocation.None;
      this.tabControl.Controls.Add(this.ultraTabSharedControlsPage1);
      this.tabControl.Controls.Add(this.ultraTabPageControl1);
      this.tabControl.Controls.Add(this.ultraTabPageControl2);
      resources.ApplyResources(this.tabControl, A.j.fx(27458));
      this.tabControl.Name = A.j.fx(27458);
      this.tabControl.SharedControls.AddRange(new System.Windows.Forms.Control[] {
            this.btPrev,
            this.btNext,
            this.btCancel,
            this.btOK});
      this.tabControl.SharedControlsPage = this.ultraTabSharedControlsPage1;
      this.tabControl.Style = Infragistics.Win.UltraWinTabControl.UltraTabControlStyle.Wizard;
      this.tabControl.TabLayoutStyle = Infragistics.Win.UltraWinTabs.TabLayoutStyle.SingleRowAutoSize;
      this.tabControl.TabOrientation = Infragistics.Win.UltraWinTabs.TabOrientation.TopLeft;
      ultraTab4.Key = A.j.fx(89771);
      ultraTab4.TabPage = this.ultraTabPageControl1;
      resources.ApplyResources(ultraTab4, A.j.fx(27555));
      ultraTab4.ForceApplyResources = "";
      ultraTab5.Key = A.j.fx(89784);
      ultraTab5.TabPage = this.ultraTabPageControl2;
      resources.ApplyResources(ultraTab5, A.j.fx(27574));
      ultraTab5.ForceApplyResources = "";
      this.tabControl.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab4,
            ultraTab5});
      this.tabControl.ViewStyle = Infragistics.Win.UltraWinTabControl.ViewStyle.Office2007;
      this.tabControl.SelectedTabChanged += new Infragistics.Win.UltraWinTabControl.SelectedTabChangedEventHandler(this.tabControl_SelectedTabChanged);
      // 
      // ultraTabSharedControlsPage1
      // 
      this.ultraTabSharedControlsPage1.Controls.Add(this.btPrev);
      this.ultraTabSharedControlsPage1.Controls.Add(this.btNext);
      this.ultraTabSharedControlsPage1.Controls.Add(this.btCancel);
      this.ultraTabSharedControlsPage1.Controls.Add(this.btOK);
      resources.ApplyResources(this.ultraTabSharedControlsPage1, A.j.fx(89797));
      this.ultraTabSharedControlsPage1.Name = A.j.fx(89797);
      // 
      // flmConfPanel
      // 
      this.flmConfPanel.ContainerControl = this.confPanel.ClientArea;
      this.flmConfPanel.HorizontalAlignment = Infragistics.Win.Layout.DefaultableFlowLayoutAlignment.Near;
      this.flmConfPanel.Orientation = System.Windows.Forms.Orientation.Vertical;
      this.flmConfPanel.VerticalAlignment = Infragistics.Win.Layout.DefaultableFlowLayoutAlignment.Near;
      this.flmConfPanel.WrapItems = false;
      // 
      // ttm
      // 
      this.ttm.ContainingControl = this;
      this.ttm.DisplayStyle = Infragistics.Win.ToolTipDisplayStyle.Office2007;
      // 
      // validator
      // 
      this.validator.ErrorImageAlignment = System.Windows.Forms.ErrorIconAlignment.MiddleLeft;
      this.validator.NotificationSettings.Action = Infragistics.Win.Misc.NotificationAction.Image;
      validationGroup1.Key = A.j.fx(87993);
      validationGroup2.Key = A.j.fx(88000);
      validationGroup3.Key = A.j.fx(88007);
      this.validator.ValidationGroups.Add(validationGroup1);
      this.validator.ValidationGroups.Add(validationGroup2);
      this.validator.ValidationGroups.Add(validationGroup3);
      // 
      // flm
      // 
      this.flm.ContainerControl = this.mainPanel.ClientArea;
      this.flm.HorizontalAlignment = Infragistics.Win.Layout.DefaultableFlowLayoutAlignment.Near;
      this.flm.Orientation = System.Windows.Forms.Orientation.Vertical;
      this.flm.VerticalAlignment = Infragistics.Win.Layout.DefaultableFlowLayoutAlignment.Near;
      this.flm.WrapItems = false;
      // 
      // ExportDialog
      // 
      this.AcceptButton = this.btOK;
      resources.ApplyResources(this, A.j.fx(6240));
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.CancelButton = this.btCancel;
      this.Controls.Add(this.tabControl);
      this.Controls.Add(this._ExportDialog_UltraFormManager_Dock_Area_Left);
      this.Controls.Add(this._ExportDialog_UltraFormManager_Dock_Area_Right);
      this.Controls.Add(this._ExportDialog_UltraFormManager_Dock_Area_Top);
      this.Controls.Add(this._ExportDialog_UltraFormManager_Dock_Area_Bottom);
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = A.j.fx(89852);
      this.ShowIcon = false;
      this.ShowInTaskbar = false;
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ExportDialog_FormClosing);
      this.Load += new System.EventHandler(this.ExportDialog_Load);
      this.ultraTabPageControl3.ResumeLayout(false);
      this.mainPanel.ClientArea.ResumeLayout(false);
      this.mainPanel.ResumeLayout(false);
      this.pnArchive.ClientArea.ResumeLayout(false);
      this.pnArchive.ClientArea.PerformLayout();
      this.pnArchive.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.chPurgeArchive)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.tbArchive)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
      this.pnDirectory.ClientArea.ResumeLayout(false);
      this.pnDirectory.ClientArea.PerformLayout();
      this.pnDirectory.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.chPurgeDirectory)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.tbDirectory)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
      this.pnFile.ClientArea.ResumeLayout(false);
      this.pnFile.ClientArea.PerformLayout();
      this.pnFile.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.tbFile)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
      this.pnMainFile.ClientArea.ResumeLayout(false);
      this.pnMainFile.ClientArea.PerformLayout();
      this.pnMainFile.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.picture)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.filename)).EndInit();
      this.ultraTabPageControl1.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.chExportAsFlat)).EndInit();
      this.confPanel.ResumeLayout(false);
      this.ultraTabPageControl2.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.tabControlTarget)).EndInit();
      this.tabControlTarget.ResumeLayout(false);
      this.ultraTabSharedControlsPage2.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.formManager)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.tabControl)).EndInit();
      this.tabControl.ResumeLayout(false);
      this.ultraTabSharedControlsPage1.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.flmConfPanel)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.validator)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.flm)).EndInit();
      this.ResumeLayout(false);
    }

    #endregion
  }
}
