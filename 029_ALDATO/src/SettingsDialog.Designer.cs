using System;
namespace ALDATO {
    using System.Collections.Generic;
    using System.IO;
    using System.Windows.Forms;
    using Infragistics.Win;
    using Infragistics.Win.Misc;
    using Infragistics.Win.UltraWinEditors;
    using System.Xml;
    using ALDATO.TreeNodes;
    using System.Drawing;
    using ALDATO.Properties;
    using ALDATO.Design;
    using gdml.Gfx;
    using Resources = ALDATO.Properties.Resources;

    public class SettingsDialog : Form {
        Properties.Settings S = new Properties.Settings();

        public SettingsDialog() {
            InitializeComponent();

            // Settings übertragen
            foreach (System.Configuration.SettingsPropertyValue sv in Settings.Default.PropertyValues) {
                S[sv.Name] = sv.PropertyValue;
            }

            // erstes Thema einblenden
            explorerBar.Groups[0].Items[ObfuscatedStrings.fx(26985)].Checked = true;

            // Abhaengigkeit der Checkboxen aufstellen
            parentCheckBoxes[cbExpandTree_CD] = null;
            parentCheckBoxes[cbExpandTree_CD_0] = cbExpandTree_CD;
            parentCheckBoxes[cbExpandTree_CD_0_0] = cbExpandTree_CD_0;
            parentCheckBoxes[cbExpandTree_CD_0_1] = cbExpandTree_CD_0;
            parentCheckBoxes[cbExpandTree_CD_0_2] = cbExpandTree_CD_0;
            parentCheckBoxes[cbExpandTree_CD_0_3] = cbExpandTree_CD_0;
            parentCheckBoxes[cbExpandTree_CD_1] = cbExpandTree_CD;

            childCheckBoxes[cbExpandTree_CD] = new UltraCheckEditor[] { cbExpandTree_CD_0, cbExpandTree_CD_1 };
            childCheckBoxes[cbExpandTree_CD_0] = new UltraCheckEditor[] { cbExpandTree_CD_0_0, cbExpandTree_CD_0_1, cbExpandTree_CD_0_2, cbExpandTree_CD_0_3 };
            childCheckBoxes[cbExpandTree_CD_0_0] = new UltraCheckEditor[] { };
            childCheckBoxes[cbExpandTree_CD_0_1] = new UltraCheckEditor[] { };
            childCheckBoxes[cbExpandTree_CD_0_2] = new UltraCheckEditor[] { };
            childCheckBoxes[cbExpandTree_CD_0_3] = new UltraCheckEditor[] { };
            childCheckBoxes[cbExpandTree_CD_1] = new UltraCheckEditor[] { };

            NameCheckbox(cbExpandTree_CD_0, typeof(gdml.Nodes.V01_00.CtrlMachineData));
            NameCheckbox(cbExpandTree_CD_0_0, typeof(gdml.Nodes.V01_00.ReferencePositions));
            NameCheckbox(cbExpandTree_CD_0_1, typeof(gdml.Nodes.V01_00.ComponentMap));
            NameCheckbox(cbExpandTree_CD_0_2, typeof(gdml.Nodes.V01_00.ToolDataMap));
            NameCheckbox(cbExpandTree_CD_0_3, typeof(gdml.Nodes.V01_00.Constraints));
            NameCheckbox(cbExpandTree_CD_1, typeof(gdml.Nodes.V01_00.ChannelData));



            // NoTransparent
            ValidationSettings vs;
            vs = colorValidator.GetValidationSettings(cpBackground1);
            vs.Condition = new NoTransparent();
            vs.NotificationSettings.Caption = Resources.MSG_InvalidValue;
            vs.NotificationSettings.Text = Resources.MSG_NoTransparent;
            vs.NotificationSettings.Image = Resources.Error16;
            vs = colorValidator.GetValidationSettings(cpBackground2);
            vs.Condition = new NoTransparent();
            vs.NotificationSettings.Caption = Resources.MSG_InvalidValue;
            vs.NotificationSettings.Text = Resources.MSG_NoTransparent;
            vs.NotificationSettings.Image = Resources.Error16;
        }

        private void NameCheckbox(UltraCheckEditor cb, Type nodeType) {
            cb.Text = gdml.Nodes.__Node.GetFriendlyNodeName(nodeType);
            cb.Appearance.Image = TN.GetImageForType(nodeType, false, false);
        }


        void explorerBar_ItemCheckStateChanged(object sender, Infragistics.Win.UltraWinExplorerBar.ItemEventArgs e) {
            if (e.Item.Checked) {
                tabControl.SelectedTab = tabControl.Tabs[e.Item.Key];
            }
        }


        private void SettingsDialog_Load(object sender, EventArgs e) {
            // Language

            /*
             * Alle Nationalen Sprachen durchsuchen
             */
            string appFolder = System.IO.Path.GetDirectoryName(typeof(SettingsDialog).Assembly.Location);

            cbLanguage.Items.Clear();
            string activeLanguage = null;

            ValueListItem default_language = cbLanguage.Items.Add(null, string.Format(Resources.MSG_SysLanguage, System.Globalization.CultureInfo.InstalledUICulture.DisplayName));

            foreach (string d in Directory.GetDirectories(appFolder)) {
                string cName = Path.GetFileNameWithoutExtension(d);
                System.Globalization.CultureInfo culture;

                try {
                    culture = System.Globalization.CultureInfo.GetCultureInfo(cName);
                } catch (System.Globalization.CultureNotFoundException) {
                    continue;
                }

                cbLanguage.Items.Add(cName, culture.DisplayName);
                if (cName == S.Language) {
                    activeLanguage = cName;
                }
            }

            cbLanguage.Value = activeLanguage;


            // View
            cbGradient.Checked = S.View_UseGradient;
            cbGradient_AfterCheckStateChanged(cbGradient, EventArgs.Empty);
            cpBackground1.Value = S.View_BackColor1;
            cpBackground2.Value = S.View_BackColor2;

            // Display Mode
            cbDifferent.Checked = S.DisplayDifferent;
            cbDifferent_CheckedChanged(cbDifferent, EventArgs.Empty);

            // Selected
            optSel.Value = S.SelDisplayMode;
            cbSelShowEdges.Checked = S.SelEdges;
            numSelTransparency.Value = (1.0 - S.SelTransparency) * 100.0;

            // Unselected
            optUns.Value = S.UnsDisplayMode;
            cbUnsShowEdges.Checked = S.UnsEdges;
            numUnsTransparency.Value = (1.0 - S.UnsTransparency) * 100.0;

            // Edges
            cpLineColor.Value = S.LineColor;
            numLineWidth.Value = S.LineWidth;
            numEdgeAngle.Value = S.EdgeAngle;

            // Decorations
            cbTripod.Checked = S.DisplayTripod;

            // Adapter
            cbAdapters.Checked = S.ShowAdapters;

            // View Units
            optMetricSystem.Value = (byte)UnitConverter.DisplayUnit;
            cbPrecision.Items.Add(0, ObfuscatedStrings.fx(23109));
            ValueListItem vi0_1 = cbPrecision.Items.Add(1, ObfuscatedStrings.fx(23118));
            ValueListItem vi0_5 = cbPrecision.Items.Add(2, ObfuscatedStrings.fx(23129));
            ValueListItem vi0_01 = cbPrecision.Items.Add(3, ObfuscatedStrings.fx(23142));
            ValueListItem vi0_001 = cbPrecision.Items.Add(4, ObfuscatedStrings.fx(23157));
            cbPrecision.Value = UnitConverter.Digits;


            // Behavior / Validation
            cbExpandTree_MD.CheckState = GetDefaultableBoolean(ObfuscatedStrings.fx(23174));
            cbExpandTree_MD_AfterCheckStateChanged(cbExpandTree_MD, EventArgs.Empty);
            cbExpandTree_MC.CheckState = GetDefaultableBoolean(ObfuscatedStrings.fx(23211));
            cbExpandTree_MC_AfterCheckStateChanged(cbExpandTree_MC, EventArgs.Empty);
            cbExpandTree_CD.CheckState = GetDefaultableBoolean(ObfuscatedStrings.fx(23248));
            cbExpandTree_CD_AfterCheckStateChanged(cbExpandTree_CD, EventArgs.Empty);
            cbExpandTree_CD_0.CheckState = GetDefaultableBoolean(ObfuscatedStrings.fx(23285));
            cbExpandTree_CD_AfterCheckStateChanged(cbExpandTree_CD_0, EventArgs.Empty);
            cbExpandTree_CD_0_0.CheckState = GetDefaultableBoolean(ObfuscatedStrings.fx(23326));
            cbExpandTree_CD_AfterCheckStateChanged(cbExpandTree_CD_0_0, EventArgs.Empty);
            cbExpandTree_CD_0_1.CheckState = GetDefaultableBoolean(ObfuscatedStrings.fx(23371));
            cbExpandTree_CD_AfterCheckStateChanged(cbExpandTree_CD_0_1, EventArgs.Empty);
            cbExpandTree_CD_0_2.CheckState = GetDefaultableBoolean(ObfuscatedStrings.fx(23416));
            cbExpandTree_CD_AfterCheckStateChanged(cbExpandTree_CD_0_2, EventArgs.Empty);
            cbExpandTree_CD_0_3.CheckState = GetDefaultableBoolean(ObfuscatedStrings.fx(23461));
            cbExpandTree_CD_AfterCheckStateChanged(cbExpandTree_CD_0_3, EventArgs.Empty);
            cbExpandTree_CD_1.CheckState = GetDefaultableBoolean(ObfuscatedStrings.fx(23506));
            cbExpandTree_CD_AfterCheckStateChanged(cbExpandTree_CD_1, EventArgs.Empty);
            cbExpandTree_CD_Ex.CheckState = GetDefaultableBoolean(ObfuscatedStrings.fx(23547));

            cbVerify_MD_AfterLoad.CheckState = GetDefaultableBoolean(ObfuscatedStrings.fx(23590));
            cbVerify_MD_BeforeSave.CheckState = GetDefaultableBoolean(ObfuscatedStrings.fx(23627));
            cbVerify_MD_OnChange.CheckState = GetDefaultableBoolean(ObfuscatedStrings.fx(23666));
            cbVerify_MC_AfterLoad.CheckState = GetDefaultableBoolean(ObfuscatedStrings.fx(23701));
            cbVerify_MC_BeforeSave.CheckState = GetDefaultableBoolean(ObfuscatedStrings.fx(23738));
            cbVerify_CD_AfterLoad.CheckState = GetDefaultableBoolean(ObfuscatedStrings.fx(23777));
            cbVerify_CD_BeforeSave.CheckState = GetDefaultableBoolean(ObfuscatedStrings.fx(23814));


            UpdateNavigationSchemaDropdown();

            // Kontakt
            tbPublisher.Text = S.Publisher;
            tbCopyright.Text = S.Copyright;
            tbEditor.Text = S.Editor;
            tbOrganization.Text = S.Organization;
        }

        private void UpdateNavigationSchemaDropdown() {
            cbNavigationSchema.BeginUpdate();

            cbNavigationSchema.Items.Clear();
            XmlNodeList Schemas = Program.navFile.SelectNodes(ObfuscatedStrings.fx(22597));
            XmlElement activeSchema = null;

            foreach (XmlElement el in Schemas) {
                string schemaName = el.GetAttribute(ObfuscatedStrings.fx(6327));
                var item = new ValueListItem(el, schemaName);
                string strEncryptedNavFile = el.GetAttribute(ObfuscatedStrings.fx(23853));
                if (!string.IsNullOrEmpty(strEncryptedNavFile) && int.Parse(strEncryptedNavFile) == (byte)1)
                    item.Appearance.Image = global::ALDATO.Properties.Resources.Encrypted;
                else
                    item.Appearance.Image = global::ALDATO.Properties.Resources.Empty16;
                cbNavigationSchema.Items.Add(item);

                if (schemaName == S.NavigationSchema) {
                    activeSchema = el;
                }
            }

            cbNavigationSchema.EndUpdate();
            cbNavigationSchema.Value = activeSchema;
        }

        private CheckState GetDefaultableBoolean(string settingsName) {
            switch ((DefaultableBoolean)S[settingsName]) {
                default: return CheckState.Indeterminate;
                case DefaultableBoolean.True: return CheckState.Checked;
                case DefaultableBoolean.False: return CheckState.Unchecked;
            }
        }

        private void cbGradient_AfterCheckStateChanged(object sender, EventArgs e) {
            if (cbGradient.Checked) {
                lbBackground2.Enabled = cpBackground2.Enabled = true;
            } else {
                lbBackground2.Enabled = cpBackground2.Enabled = false;
            }
        }

        private void cbExpandTree_MD_AfterCheckStateChanged(object sender, EventArgs e) {
        }

        private void cbExpandTree_MC_AfterCheckStateChanged(object sender, EventArgs e) {
        }

        #region Expand Checkbox recursion prevention

        Dictionary<UltraCheckEditor, UltraCheckEditor> parentCheckBoxes = new Dictionary<UltraCheckEditor, UltraCheckEditor>();
        Dictionary<UltraCheckEditor, UltraCheckEditor[]> childCheckBoxes = new Dictionary<UltraCheckEditor, UltraCheckEditor[]>();
        bool recursionLock = false;

        private void cbExpandTree_CD_AfterCheckStateChanged(object sender, EventArgs e) {
            UltraCheckEditor cb = sender as UltraCheckEditor;
            // Rekursion verhindern
            if (recursionLock)
                return;
            try {
                // Interne checkData Recursion aktivieren
                recursionLock = true;
                // Erst alle Vater abklappern ob alle Kinder Checked sind
                for (UltraCheckEditor p = cb; (p = parentCheckBoxes[p]) != null; ) {
                    CheckState? soFar = null;
                    foreach (UltraCheckEditor child in childCheckBoxes[p]) {
                        CheckState nowCheck = child.CheckState;
                        if (soFar == null) {
                            soFar = nowCheck;
                            continue;
                        }
                        switch (soFar.Value) {
                            case CheckState.Indeterminate:
                                continue;
                            case CheckState.Checked:
                                soFar = (nowCheck == CheckState.Checked) ? CheckState.Checked : CheckState.Indeterminate;
                                continue;
                            case CheckState.Unchecked:
                                soFar = (nowCheck == CheckState.Unchecked) ? CheckState.Unchecked : CheckState.Indeterminate;
                                continue;
                        }
                    }
                    if (soFar == CheckState.Checked)
                        p.CheckState = CheckState.Checked;
                }
                // Anschliessend wieder alle Kinder auf gleichen Status setzen
                SetChildren(cb, cb.CheckState);
            } finally {
                // Interne checkData Recursion deaktivieren
                recursionLock = false;
            }
        }
        private void SetChildren(UltraCheckEditor cbParent, CheckState checkState) {
            foreach (UltraCheckEditor child in childCheckBoxes[cbParent]) {
                child.CheckState = checkState;
                SetChildren(child, checkState);
            }
        }
        #endregion

        #region Display Mode

        private void optSel_ValueChanged(object sender, EventArgs e) {
            cbSelShowEdges.Enabled = !optSel.Value.Equals(4m);
            lbSelTransparency.Enabled = numSelTransparency.Enabled = optSel.Value.Equals(3m);

        }

        private void optUns_ValueChanged(object sender, EventArgs e) {
            cbUnsShowEdges.Enabled = !optUns.Value.Equals(4m);
            lbUnsTransparency.Enabled = numUnsTransparency.Enabled = optUns.Value.Equals(3m);
        }


        #endregion

        private void btApply_Click(object sender, EventArgs e) {
            bool needRestart = false;

            // Language
            string activeLanguage = (cbLanguage.Value as string) ?? "";
            if (S.Language != activeLanguage) {
                S.Language = activeLanguage;
                needRestart = true;
            }

            // View
            S.View_UseGradient = cbGradient.Checked;
            S.View_BackColor1 = cpBackground1.Color;
            S.View_BackColor2 = cpBackground2.Color;

            // Display Mode
            S.DisplayDifferent = cbDifferent.Checked;

            // Selected
            S.SelDisplayMode = (decimal)optSel.Value;
            S.SelEdges = cbSelShowEdges.Checked;
            S.SelTransparency = 1.0 - (double)numSelTransparency.Value / 100.0;

            // Unselected
            S.UnsDisplayMode = (decimal)optUns.Value;
            S.UnsEdges = cbUnsShowEdges.Checked;
            S.UnsTransparency = 1.0 - (double)numUnsTransparency.Value / 100.0;

            // Edges
            S.LineColor = cpLineColor.Color;
            S.LineWidth = (double)numLineWidth.Value;
            S.EdgeAngle = (double)numEdgeAngle.Value;

            // Decorations
            S.DisplayTripod = cbTripod.Checked;

            // Adapters
            S.ShowAdapters = cbAdapters.Checked;

            // Behavior / Validation
            SetDefaultableBoolean(ObfuscatedStrings.fx(23174), cbExpandTree_MD.CheckState);
            SetDefaultableBoolean(ObfuscatedStrings.fx(23211), cbExpandTree_MC.CheckState);
            SetDefaultableBoolean(ObfuscatedStrings.fx(23248), cbExpandTree_CD.CheckState);
            SetDefaultableBoolean(ObfuscatedStrings.fx(23285), cbExpandTree_CD_0.CheckState);
            SetDefaultableBoolean(ObfuscatedStrings.fx(23326), cbExpandTree_CD_0_0.CheckState);
            SetDefaultableBoolean(ObfuscatedStrings.fx(23371), cbExpandTree_CD_0_1.CheckState);
            SetDefaultableBoolean(ObfuscatedStrings.fx(23416), cbExpandTree_CD_0_2.CheckState);
            SetDefaultableBoolean(ObfuscatedStrings.fx(23461), cbExpandTree_CD_0_3.CheckState);
            SetDefaultableBoolean(ObfuscatedStrings.fx(23506), cbExpandTree_CD_1.CheckState);
            SetDefaultableBoolean(ObfuscatedStrings.fx(23547), cbExpandTree_CD_Ex.CheckState);
            SetDefaultableBoolean(ObfuscatedStrings.fx(23590), cbVerify_MD_AfterLoad.CheckState);
            SetDefaultableBoolean(ObfuscatedStrings.fx(23627), cbVerify_MD_BeforeSave.CheckState);
            SetDefaultableBoolean(ObfuscatedStrings.fx(23666), cbVerify_MD_OnChange.CheckState);
            SetDefaultableBoolean(ObfuscatedStrings.fx(23701), cbVerify_MC_AfterLoad.CheckState);
            SetDefaultableBoolean(ObfuscatedStrings.fx(23738), cbVerify_MC_BeforeSave.CheckState);
            SetDefaultableBoolean(ObfuscatedStrings.fx(23777), cbVerify_CD_AfterLoad.CheckState);
            SetDefaultableBoolean(ObfuscatedStrings.fx(23814), cbVerify_CD_BeforeSave.CheckState);

            // View Units
            UnitConverter.DisplayUnit = (Unit)(byte)optMetricSystem.Value;
            UnitConverter.Digits = (int)cbPrecision.Value;

            // Behavior / Dokumentation
            S.NavigationSchema = cbNavigationSchema.Text;
            Program.navSchema = Program.navFile.SelectSingleNode(ObfuscatedStrings.fx(23870) + S.NavigationSchema + ObfuscatedStrings.fx(23923)) as XmlElement;
            if (Program.navSchema == null) {
                Program.navSchema = Program.navFile.SelectSingleNode(ObfuscatedStrings.fx(22597)) as XmlElement;
                S.NavigationSchema = Program.navSchema.GetAttribute(ObfuscatedStrings.fx(6327));
            }

            // Kontakt
            S.Publisher = tbPublisher.Text;
            S.Copyright = tbCopyright.Text;
            S.Editor = tbEditor.Text;
            S.Organization = tbOrganization.Text;


            // speichern
            foreach (System.Configuration.SettingsPropertyValue sv in S.PropertyValues) {
                Settings.Default[sv.Name] = sv.PropertyValue;
            }

            Program.AddUpdateActions(UpdateActions.RefreshPropertyGrid | UpdateActions.FullRedraw | UpdateActions.Navigation);
            if (needRestart) {
                DialogResult result = MessageBox.Show(this, Resources.MSG_NeedRestart, Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void SetDefaultableBoolean(string settingsName, CheckState s) {
            switch (s) {
                case CheckState.Checked: S[settingsName] = DefaultableBoolean.True; break;
                case CheckState.Unchecked: S[settingsName] = DefaultableBoolean.False; break;
                case CheckState.Indeterminate: S[settingsName] = DefaultableBoolean.Default; break;
            }
        }

        private void btOK_Click(object sender, EventArgs e) {
            btApply_Click(btApply, e);
        }

        private void behaviorTabs_SelectedTabChanged(object sender, Infragistics.Win.UltraWinTabControl.SelectedTabChangedEventArgs e) {
            lbDocumentType.Text = e.Tab.ToolTipText;
        }

        private void cbNavigationSchema_ValueChanged(object sender, EventArgs e) {
            pnActions.ClientArea.Controls.Clear();

            XmlElement newSchema = cbNavigationSchema.Value as XmlElement;
            if (newSchema == null)
                return;

            string strEncryptedNavFile = newSchema.GetAttribute(ObfuscatedStrings.fx(23853));
            bool enc = !string.IsNullOrEmpty(strEncryptedNavFile) && int.Parse(strEncryptedNavFile) == (byte)1;
            btRemoveSchema.Enabled = !enc;
            foreach (var ea in (NavActions[])Enum.GetValues(typeof(NavActions))) {
                if (ea == NavActions.None)
                    continue;
                XmlElement ae = newSchema.SelectSingleNode(ObfuscatedStrings.fx(23928) + ea.ToString() + ObfuscatedStrings.fx(23923)) as XmlElement;
                if (ae == null) {
                    ae = newSchema.OwnerDocument.CreateElement(ObfuscatedStrings.fx(22967));
                    ae.SetAttribute(ObfuscatedStrings.fx(6327), ea.ToString());
                    ae.SetAttribute(ObfuscatedStrings.fx(22997), "");
                }
                NavActionControl nc = new NavActionControl();
                nc.ReadOnly = enc;
                pnActions.ClientArea.Controls.Add(nc);
                nc.ActionElement = ae;
                nc.PopupControl = pnGestureEditor;
            }
        }

        private void btAddSchema_Click(object sender, EventArgs e) {
            int i = 0;
            string newSchemaName;
            XmlNode el;

            do {
                newSchemaName = string.Format(ALDATO.Properties.Resources.CustomSchema, ++i);
                el = Program.navFile.SelectSingleNode(ObfuscatedStrings.fx(23870) + newSchemaName + ObfuscatedStrings.fx(23923));
            } while (el != null);

            XmlElement newSchema = Program.navFile.CreateElement(ObfuscatedStrings.fx(23957));
            newSchema.SetAttribute(ObfuscatedStrings.fx(6327), newSchemaName);
            if (cbNavigationSchema.Value is XmlElement)
            foreach (XmlElement ea in (cbNavigationSchema.Value as XmlElement).ChildNodes) {
                newSchema.AppendChild(ea.CloneNode(true));
            }
            Program.navFile.DocumentElement.AppendChild(newSchema);

            S.NavigationSchema = newSchemaName;

            UpdateNavigationSchemaDropdown();
        }

        private void btRemoveSchema_Click(object sender, EventArgs e) {
            XmlElement currentSchema = cbNavigationSchema.Value as XmlElement;
            if (currentSchema != null) {
                S.NavigationSchema = Program.navFile.SelectSingleNode(ObfuscatedStrings.fx(23970)).Value;
                XmlNode removed = Program.navFile.DocumentElement.RemoveChild(currentSchema);

                UpdateNavigationSchemaDropdown();
            }
        }

        #region NoTransparent
        class NoTransparent : Infragistics.Win.ICondition, ICloneable {
            public NoTransparent() {
            }

            #region Matches
            public bool Matches(object value, Infragistics.Win.IConditionContextProvider contextProvider) {
                if (value is Color) {
                    return ((Color)value).A == (byte)255;
                }
                return true;
            }
            #endregion

            public event EventHandler PropertyChanged;
            protected void OnPropertyChanged() {
                if (PropertyChanged != null) {
                    PropertyChanged(this, System.EventArgs.Empty);
                }
            }

            public object Clone() {
                return new NoTransparent();
            }
        }
        #endregion

        #region cpBackground_AfterCloseUp
        private void cpBackground_AfterCloseUp(object sender, EventArgs e) {
            Infragistics.Win.Misc.Validation v = this.colorValidator.Validate(true, false);
        }
        #endregion

        private void cbDifferent_CheckedChanged(object sender, EventArgs e) {
            gb2.Enabled = cbDifferent.Checked;
        }

        private void btSelectTextEditor_Click(object sender, EventArgs e) {
            ALDATO.Dialogs.SelectTextEditor dialog = new ALDATO.Dialogs.SelectTextEditor();
            dialog.TextEditor = ALDATO.Properties.Settings.Default.TextEditor;
            if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK) {
                ALDATO.Properties.Settings.Default.TextEditor = dialog.TextEditor;
                S.TextEditor = dialog.TextEditor;
            }
        }

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.ValueListItem valueListItem1 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem2 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem3 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem4 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.ValueListItem valueListItem5 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem6 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem7 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem8 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab2 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab3 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab4 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.Appearance appearance21 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance22 = new Infragistics.Win.Appearance();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SettingsDialog));
            Infragistics.Win.ValueListItem valueListItem9 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem10 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.Appearance appearance23 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance24 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance25 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance26 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup ultraExplorerBarGroup1 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup();
            Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem ultraExplorerBarItem1 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem();
            Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem ultraExplorerBarItem2 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem();
            Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem ultraExplorerBarItem3 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem();
            Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem ultraExplorerBarItem4 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem();
            Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem ultraExplorerBarItem5 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem();
            Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem ultraExplorerBarItem6 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem();
            Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem ultraExplorerBarItem7 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem();
            Infragistics.Win.UltraWinScrollBar.ScrollBarLook scrollBarLook1 = new Infragistics.Win.UltraWinScrollBar.ScrollBarLook();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab5 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab6 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab7 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab8 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab9 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab10 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab11 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            this.ultraTabPageControl3 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.ultraTabPageControl4 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.ultraGroupBox3 = new Infragistics.Win.Misc.UltraGroupBox();
            this.cbVerify_MD_OnChange = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.cbVerify_MD_BeforeSave = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.cbVerify_MD_AfterLoad = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.cbExpandTree_MD = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.ultraTabPageControl5 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.ultraGroupBox7 = new Infragistics.Win.Misc.UltraGroupBox();
            this.cbVerify_MC_BeforeSave = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.cbVerify_MC_AfterLoad = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.cbExpandTree_MC = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.ultraTabPageControl6 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.ultraGroupBox8 = new Infragistics.Win.Misc.UltraGroupBox();
            this.cbVerify_CD_BeforeSave = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.cbVerify_CD_AfterLoad = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.ultraGroupBox4 = new Infragistics.Win.Misc.UltraGroupBox();
            this.cbExpandTree_CD_Ex = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.cbExpandTree_CD = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.cbExpandTree_CD_0_1 = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.cbExpandTree_CD_0_0 = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.cbExpandTree_CD_1 = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.cbExpandTree_CD_0_3 = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.cbExpandTree_CD_0_2 = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.cbExpandTree_CD_0 = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.tabPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.btSelectTextEditor = new Infragistics.Win.Misc.UltraButton();
            this.ultraGroupBox9 = new Infragistics.Win.Misc.UltraGroupBox();
            this.cbGradient = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.cpBackground2 = new Infragistics.Win.UltraWinEditors.UltraColorPicker();
            this.lbBackground1 = new System.Windows.Forms.Label();
            this.lbBackground2 = new System.Windows.Forms.Label();
            this.cpBackground1 = new Infragistics.Win.UltraWinEditors.UltraColorPicker();
            this.ultraGroupBox10 = new Infragistics.Win.Misc.UltraGroupBox();
            this.cbLanguage = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.ultraTabPageControl7 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.lbEdgeAngle = new Infragistics.Win.Misc.UltraLabel();
            this.numEdgeAngle = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.cbAdapters = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.cbTripod = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.lbLineColor = new Infragistics.Win.Misc.UltraLabel();
            this.cpLineColor = new Infragistics.Win.UltraWinEditors.UltraColorPicker();
            this.lbLineWidth = new Infragistics.Win.Misc.UltraLabel();
            this.numLineWidth = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.cbDifferent = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.gb1 = new Infragistics.Win.Misc.UltraGroupBox();
            this.optSel = new Infragistics.Win.UltraWinEditors.UltraOptionSet();
            this.cbSelShowEdges = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.lbSelTransparency = new Infragistics.Win.Misc.UltraLabel();
            this.numSelTransparency = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.gb2 = new Infragistics.Win.Misc.UltraGroupBox();
            this.optUns = new Infragistics.Win.UltraWinEditors.UltraOptionSet();
            this.cbUnsShowEdges = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.lbUnsTransparency = new Infragistics.Win.Misc.UltraLabel();
            this.numUnsTransparency = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.ultraTabPageControl8 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.pnGestureEditor = new Infragistics.Win.Misc.UltraPanel();
            this.ultraGroupBox6 = new Infragistics.Win.Misc.UltraGroupBox();
            this.cbControl = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.cbShift = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.ultraGroupBox5 = new Infragistics.Win.Misc.UltraGroupBox();
            this.cbRButton = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.cbMButton = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.cbLButton = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.pnActions = new Infragistics.Win.Misc.UltraPanel();
            this.btRemoveSchema = new Infragistics.Win.Misc.UltraButton();
            this.btAddSchema = new Infragistics.Win.Misc.UltraButton();
            this.cbNavigationSchema = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.ultraLabel2 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraTabPageControl2 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.behaviorTabs = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
            this.ultraTabSharedControlsPage2 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.lbDocumentType = new Infragistics.Win.Misc.UltraLabel();
            this.tabPage2 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.ultraTabPageControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.ultraGroupBox2 = new Infragistics.Win.Misc.UltraGroupBox();
            this.cbPrecision = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.ultraGroupBox1 = new Infragistics.Win.Misc.UltraGroupBox();
            this.optMetricSystem = new Infragistics.Win.UltraWinEditors.UltraOptionSet();
            this.ultraTabPageControl9 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.tbOrganization = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.tbEditor = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.tbCopyright = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.tbPublisher = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.lbOrganization = new Infragistics.Win.Misc.UltraLabel();
            this.lbEditor = new Infragistics.Win.Misc.UltraLabel();
            this.lbCopyright = new Infragistics.Win.Misc.UltraLabel();
            this.lbPublisher = new Infragistics.Win.Misc.UltraLabel();
            this.SettingsDialog_Fill_Panel = new Infragistics.Win.Misc.UltraPanel();
            this.explorerBar = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBar();
            this.tabControl = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
            this.sharedControlsPage = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.btOK = new System.Windows.Forms.Button();
            this.btApply = new System.Windows.Forms.Button();
            this.btCancel = new System.Windows.Forms.Button();
            this.formManager = new Infragistics.Win.UltraWinForm.UltraFormManager(this.components);
            this._SettingsDialog_UltraFormManager_Dock_Area_Left = new Infragistics.Win.UltraWinForm.UltraFormDockArea();
            this._SettingsDialog_UltraFormManager_Dock_Area_Right = new Infragistics.Win.UltraWinForm.UltraFormDockArea();
            this._SettingsDialog_UltraFormManager_Dock_Area_Top = new Infragistics.Win.UltraWinForm.UltraFormDockArea();
            this._SettingsDialog_UltraFormManager_Dock_Area_Bottom = new Infragistics.Win.UltraWinForm.UltraFormDockArea();
            this.flm = new Infragistics.Win.Misc.UltraFlowLayoutManager(this.components);
            this.colorValidator = new Infragistics.Win.Misc.UltraValidator(this.components);
            this.ultraTabPageControl3.SuspendLayout();
            this.ultraTabPageControl4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox3)).BeginInit();
            this.ultraGroupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbVerify_MD_OnChange)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbVerify_MD_BeforeSave)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbVerify_MD_AfterLoad)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbExpandTree_MD)).BeginInit();
            this.ultraTabPageControl5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox7)).BeginInit();
            this.ultraGroupBox7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbVerify_MC_BeforeSave)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbVerify_MC_AfterLoad)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbExpandTree_MC)).BeginInit();
            this.ultraTabPageControl6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox8)).BeginInit();
            this.ultraGroupBox8.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbVerify_CD_BeforeSave)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbVerify_CD_AfterLoad)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox4)).BeginInit();
            this.ultraGroupBox4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbExpandTree_CD_Ex)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbExpandTree_CD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbExpandTree_CD_0_1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbExpandTree_CD_0_0)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbExpandTree_CD_1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbExpandTree_CD_0_3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbExpandTree_CD_0_2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbExpandTree_CD_0)).BeginInit();
            this.tabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox9)).BeginInit();
            this.ultraGroupBox9.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbGradient)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cpBackground2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cpBackground1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox10)).BeginInit();
            this.ultraGroupBox10.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbLanguage)).BeginInit();
            this.ultraTabPageControl7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numEdgeAngle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbAdapters)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbTripod)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cpLineColor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numLineWidth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbDifferent)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gb1)).BeginInit();
            this.gb1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.optSel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbSelShowEdges)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numSelTransparency)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gb2)).BeginInit();
            this.gb2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.optUns)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbUnsShowEdges)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUnsTransparency)).BeginInit();
            this.ultraTabPageControl8.SuspendLayout();
            this.pnGestureEditor.ClientArea.SuspendLayout();
            this.pnGestureEditor.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox6)).BeginInit();
            this.ultraGroupBox6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbShift)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox5)).BeginInit();
            this.ultraGroupBox5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbRButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbMButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbLButton)).BeginInit();
            this.pnActions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbNavigationSchema)).BeginInit();
            this.ultraTabPageControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.behaviorTabs)).BeginInit();
            this.behaviorTabs.SuspendLayout();
            this.ultraTabSharedControlsPage2.SuspendLayout();
            this.ultraTabPageControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox2)).BeginInit();
            this.ultraGroupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbPrecision)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).BeginInit();
            this.ultraGroupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.optMetricSystem)).BeginInit();
            this.ultraTabPageControl9.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbOrganization)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbCopyright)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbPublisher)).BeginInit();
            this.SettingsDialog_Fill_Panel.ClientArea.SuspendLayout();
            this.SettingsDialog_Fill_Panel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.explorerBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).BeginInit();
            this.tabControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.formManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.flm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.colorValidator)).BeginInit();
            this.SuspendLayout();
            // 
            // ultraTabPageControl3
            // 
            this.ultraTabPageControl3.Controls.Add(this.lbDocumentType);
            resources.ApplyResources(this.ultraTabPageControl3, ObfuscatedStrings.fx(24019));
            this.ultraTabPageControl3.Name = ObfuscatedStrings.fx(24019);
            // 
            // ultraTabPageControl4
            // 
            this.ultraTabPageControl4.Controls.Add(this.ultraGroupBox3);
            this.ultraTabPageControl4.Controls.Add(this.cbExpandTree_MD);
            resources.ApplyResources(this.ultraTabPageControl4, ObfuscatedStrings.fx(24060));
            this.ultraTabPageControl4.Name = ObfuscatedStrings.fx(24060);
            // 
            // ultraGroupBox3
            // 
            this.ultraGroupBox3.Controls.Add(this.cbVerify_MD_OnChange);
            this.ultraGroupBox3.Controls.Add(this.cbVerify_MD_BeforeSave);
            this.ultraGroupBox3.Controls.Add(this.cbVerify_MD_AfterLoad);
            resources.ApplyResources(this.ultraGroupBox3, ObfuscatedStrings.fx(11878));
            this.ultraGroupBox3.Name = ObfuscatedStrings.fx(11878);
            this.ultraGroupBox3.ViewStyle = ((Infragistics.Win.Misc.GroupBoxViewStyle)(3));
            // 
            // cbVerify_MD_OnChange
            // 
            resources.ApplyResources(this.cbVerify_MD_OnChange, ObfuscatedStrings.fx(24101));
            this.cbVerify_MD_OnChange.Name = ObfuscatedStrings.fx(24101);
            // 
            // cbVerify_MD_BeforeSave
            // 
            resources.ApplyResources(this.cbVerify_MD_BeforeSave, ObfuscatedStrings.fx(24142));
            this.cbVerify_MD_BeforeSave.Name = ObfuscatedStrings.fx(24142);
            // 
            // cbVerify_MD_AfterLoad
            // 
            resources.ApplyResources(this.cbVerify_MD_AfterLoad, ObfuscatedStrings.fx(24187));
            this.cbVerify_MD_AfterLoad.Name = ObfuscatedStrings.fx(24187);
            // 
            // cbExpandTree_MD
            // 
            resources.ApplyResources(this.cbExpandTree_MD, ObfuscatedStrings.fx(24230));
            this.cbExpandTree_MD.Name = ObfuscatedStrings.fx(24230);
            this.cbExpandTree_MD.AfterCheckStateChanged += new Infragistics.Win.ToggleEditorBase.AfterCheckStateChangedHandler(this.cbExpandTree_MD_AfterCheckStateChanged);
            // 
            // ultraTabPageControl5
            // 
            this.ultraTabPageControl5.Controls.Add(this.ultraGroupBox7);
            this.ultraTabPageControl5.Controls.Add(this.cbExpandTree_MC);
            resources.ApplyResources(this.ultraTabPageControl5, ObfuscatedStrings.fx(24261));
            this.ultraTabPageControl5.Name = ObfuscatedStrings.fx(24261);
            // 
            // ultraGroupBox7
            // 
            this.ultraGroupBox7.Controls.Add(this.cbVerify_MC_BeforeSave);
            this.ultraGroupBox7.Controls.Add(this.cbVerify_MC_AfterLoad);
            resources.ApplyResources(this.ultraGroupBox7, ObfuscatedStrings.fx(24302));
            this.ultraGroupBox7.Name = ObfuscatedStrings.fx(24302);
            this.ultraGroupBox7.ViewStyle = ((Infragistics.Win.Misc.GroupBoxViewStyle)(3));
            // 
            // cbVerify_MC_BeforeSave
            // 
            resources.ApplyResources(this.cbVerify_MC_BeforeSave, ObfuscatedStrings.fx(24331));
            this.cbVerify_MC_BeforeSave.Name = ObfuscatedStrings.fx(24331);
            // 
            // cbVerify_MC_AfterLoad
            // 
            resources.ApplyResources(this.cbVerify_MC_AfterLoad, ObfuscatedStrings.fx(24376));
            this.cbVerify_MC_AfterLoad.Name = ObfuscatedStrings.fx(24376);
            // 
            // cbExpandTree_MC
            // 
            resources.ApplyResources(this.cbExpandTree_MC, ObfuscatedStrings.fx(24419));
            this.cbExpandTree_MC.Name = ObfuscatedStrings.fx(24419);
            this.cbExpandTree_MC.AfterCheckStateChanged += new Infragistics.Win.ToggleEditorBase.AfterCheckStateChangedHandler(this.cbExpandTree_MC_AfterCheckStateChanged);
            // 
            // ultraTabPageControl6
            // 
            resources.ApplyResources(this.ultraTabPageControl6, ObfuscatedStrings.fx(24450));
            this.ultraTabPageControl6.Controls.Add(this.ultraGroupBox8);
            this.ultraTabPageControl6.Controls.Add(this.ultraGroupBox4);
            this.ultraTabPageControl6.Name = ObfuscatedStrings.fx(24450);
            // 
            // ultraGroupBox8
            // 
            this.ultraGroupBox8.Controls.Add(this.cbVerify_CD_BeforeSave);
            this.ultraGroupBox8.Controls.Add(this.cbVerify_CD_AfterLoad);
            resources.ApplyResources(this.ultraGroupBox8, ObfuscatedStrings.fx(24491));
            this.ultraGroupBox8.Name = ObfuscatedStrings.fx(24491);
            this.ultraGroupBox8.ViewStyle = ((Infragistics.Win.Misc.GroupBoxViewStyle)(3));
            // 
            // cbVerify_CD_BeforeSave
            // 
            resources.ApplyResources(this.cbVerify_CD_BeforeSave, ObfuscatedStrings.fx(24520));
            this.cbVerify_CD_BeforeSave.Name = ObfuscatedStrings.fx(24520);
            // 
            // cbVerify_CD_AfterLoad
            // 
            resources.ApplyResources(this.cbVerify_CD_AfterLoad, ObfuscatedStrings.fx(24565));
            this.cbVerify_CD_AfterLoad.Name = ObfuscatedStrings.fx(24565);
            // 
            // ultraGroupBox4
            // 
            this.ultraGroupBox4.Controls.Add(this.cbExpandTree_CD_Ex);
            this.ultraGroupBox4.Controls.Add(this.cbExpandTree_CD);
            this.ultraGroupBox4.Controls.Add(this.cbExpandTree_CD_0_1);
            this.ultraGroupBox4.Controls.Add(this.cbExpandTree_CD_0_0);
            this.ultraGroupBox4.Controls.Add(this.cbExpandTree_CD_1);
            this.ultraGroupBox4.Controls.Add(this.cbExpandTree_CD_0_3);
            this.ultraGroupBox4.Controls.Add(this.cbExpandTree_CD_0_2);
            this.ultraGroupBox4.Controls.Add(this.cbExpandTree_CD_0);
            resources.ApplyResources(this.ultraGroupBox4, ObfuscatedStrings.fx(24608));
            this.ultraGroupBox4.Name = ObfuscatedStrings.fx(24608);
            this.ultraGroupBox4.ViewStyle = ((Infragistics.Win.Misc.GroupBoxViewStyle)(3));
            // 
            // cbExpandTree_CD_Ex
            // 
            resources.ApplyResources(this.cbExpandTree_CD_Ex, ObfuscatedStrings.fx(24637));
            this.cbExpandTree_CD_Ex.Name = ObfuscatedStrings.fx(24637);
            // 
            // cbExpandTree_CD
            // 
            resources.ApplyResources(this.cbExpandTree_CD, ObfuscatedStrings.fx(24674));
            this.cbExpandTree_CD.Name = ObfuscatedStrings.fx(24674);
            this.cbExpandTree_CD.ThreeState = true;
            this.cbExpandTree_CD.AfterCheckStateChanged += new Infragistics.Win.ToggleEditorBase.AfterCheckStateChangedHandler(this.cbExpandTree_CD_AfterCheckStateChanged);
            // 
            // cbExpandTree_CD_0_1
            // 
            resources.ApplyResources(this.cbExpandTree_CD_0_1, ObfuscatedStrings.fx(24705));
            this.cbExpandTree_CD_0_1.Name = ObfuscatedStrings.fx(24705);
            this.cbExpandTree_CD_0_1.ThreeState = true;
            this.cbExpandTree_CD_0_1.AfterCheckStateChanged += new Infragistics.Win.ToggleEditorBase.AfterCheckStateChangedHandler(this.cbExpandTree_CD_AfterCheckStateChanged);
            // 
            // cbExpandTree_CD_0_0
            // 
            resources.ApplyResources(this.cbExpandTree_CD_0_0, ObfuscatedStrings.fx(24744));
            this.cbExpandTree_CD_0_0.Name = ObfuscatedStrings.fx(24744);
            this.cbExpandTree_CD_0_0.ThreeState = true;
            this.cbExpandTree_CD_0_0.AfterCheckStateChanged += new Infragistics.Win.ToggleEditorBase.AfterCheckStateChangedHandler(this.cbExpandTree_CD_AfterCheckStateChanged);
            // 
            // cbExpandTree_CD_1
            // 
            resources.ApplyResources(this.cbExpandTree_CD_1, ObfuscatedStrings.fx(24783));
            this.cbExpandTree_CD_1.Name = ObfuscatedStrings.fx(24783);
            this.cbExpandTree_CD_1.ThreeState = true;
            this.cbExpandTree_CD_1.AfterCheckStateChanged += new Infragistics.Win.ToggleEditorBase.AfterCheckStateChangedHandler(this.cbExpandTree_CD_AfterCheckStateChanged);
            // 
            // cbExpandTree_CD_0_3
            // 
            resources.ApplyResources(this.cbExpandTree_CD_0_3, ObfuscatedStrings.fx(24818));
            this.cbExpandTree_CD_0_3.Name = ObfuscatedStrings.fx(24818);
            this.cbExpandTree_CD_0_3.ThreeState = true;
            this.cbExpandTree_CD_0_3.AfterCheckStateChanged += new Infragistics.Win.ToggleEditorBase.AfterCheckStateChangedHandler(this.cbExpandTree_CD_AfterCheckStateChanged);
            // 
            // cbExpandTree_CD_0_2
            // 
            resources.ApplyResources(this.cbExpandTree_CD_0_2, ObfuscatedStrings.fx(24857));
            this.cbExpandTree_CD_0_2.Name = ObfuscatedStrings.fx(24857);
            this.cbExpandTree_CD_0_2.ThreeState = true;
            this.cbExpandTree_CD_0_2.AfterCheckStateChanged += new Infragistics.Win.ToggleEditorBase.AfterCheckStateChangedHandler(this.cbExpandTree_CD_AfterCheckStateChanged);
            // 
            // cbExpandTree_CD_0
            // 
            resources.ApplyResources(this.cbExpandTree_CD_0, ObfuscatedStrings.fx(24896));
            this.cbExpandTree_CD_0.Name = ObfuscatedStrings.fx(24896);
            this.cbExpandTree_CD_0.ThreeState = true;
            this.cbExpandTree_CD_0.AfterCheckStateChanged += new Infragistics.Win.ToggleEditorBase.AfterCheckStateChangedHandler(this.cbExpandTree_CD_AfterCheckStateChanged);
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.btSelectTextEditor);
            this.tabPage1.Controls.Add(this.ultraGroupBox9);
            this.tabPage1.Controls.Add(this.ultraGroupBox10);
            resources.ApplyResources(this.tabPage1, ObfuscatedStrings.fx(24931));
            this.tabPage1.Name = ObfuscatedStrings.fx(24931);
            // 
            // btSelectTextEditor
            // 
            this.btSelectTextEditor.ButtonStyle = ((Infragistics.Win.UIElementButtonStyle)(21));
            resources.ApplyResources(this.btSelectTextEditor, ObfuscatedStrings.fx(24948));
            this.btSelectTextEditor.Name = ObfuscatedStrings.fx(24948);
            this.btSelectTextEditor.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.btSelectTextEditor.Click += new System.EventHandler(this.btSelectTextEditor_Click);
            // 
            // ultraGroupBox9
            // 
            this.ultraGroupBox9.Controls.Add(this.cbGradient);
            this.ultraGroupBox9.Controls.Add(this.cpBackground2);
            this.ultraGroupBox9.Controls.Add(this.lbBackground1);
            this.ultraGroupBox9.Controls.Add(this.lbBackground2);
            this.ultraGroupBox9.Controls.Add(this.cpBackground1);
            resources.ApplyResources(this.ultraGroupBox9, ObfuscatedStrings.fx(24985));
            this.ultraGroupBox9.Name = ObfuscatedStrings.fx(24985);
            this.ultraGroupBox9.ViewStyle = ((Infragistics.Win.Misc.GroupBoxViewStyle)(3));
            // 
            // cbGradient
            // 
            this.cbGradient.BackColor = System.Drawing.Color.Transparent;
            this.cbGradient.BackColorInternal = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.cbGradient, ObfuscatedStrings.fx(25014));
            this.cbGradient.Name = ObfuscatedStrings.fx(25014);
            this.cbGradient.AfterCheckStateChanged += new Infragistics.Win.ToggleEditorBase.AfterCheckStateChangedHandler(this.cbGradient_AfterCheckStateChanged);
            // 
            // cpBackground2
            // 
            this.cpBackground2.Color = System.Drawing.Color.Empty;
            this.cpBackground2.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            resources.ApplyResources(this.cpBackground2, ObfuscatedStrings.fx(25035));
            this.cpBackground2.Name = ObfuscatedStrings.fx(25035);
            this.cpBackground2.AfterCloseUp += new System.EventHandler(this.cpBackground_AfterCloseUp);
            // 
            // lbBackground1
            // 
            resources.ApplyResources(this.lbBackground1, ObfuscatedStrings.fx(25062));
            this.lbBackground1.BackColor = System.Drawing.Color.Transparent;
            this.lbBackground1.Name = ObfuscatedStrings.fx(25062);
            // 
            // lbBackground2
            // 
            resources.ApplyResources(this.lbBackground2, ObfuscatedStrings.fx(25089));
            this.lbBackground2.BackColor = System.Drawing.Color.Transparent;
            this.lbBackground2.Name = ObfuscatedStrings.fx(25089);
            // 
            // cpBackground1
            // 
            this.cpBackground1.Color = System.Drawing.Color.Empty;
            this.cpBackground1.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            resources.ApplyResources(this.cpBackground1, ObfuscatedStrings.fx(25116));
            this.cpBackground1.Name = ObfuscatedStrings.fx(25116);
            this.colorValidator.GetValidationSettings(this.cpBackground1).RetainFocusOnError = true;
            this.cpBackground1.AfterCloseUp += new System.EventHandler(this.cpBackground_AfterCloseUp);
            // 
            // ultraGroupBox10
            // 
            this.ultraGroupBox10.Controls.Add(this.cbLanguage);
            resources.ApplyResources(this.ultraGroupBox10, ObfuscatedStrings.fx(25143));
            this.ultraGroupBox10.Name = ObfuscatedStrings.fx(25143);
            this.ultraGroupBox10.ViewStyle = ((Infragistics.Win.Misc.GroupBoxViewStyle)(3));
            // 
            // cbLanguage
            // 
            this.cbLanguage.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            this.cbLanguage.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            resources.ApplyResources(this.cbLanguage, ObfuscatedStrings.fx(25174));
            this.cbLanguage.Name = ObfuscatedStrings.fx(25174);
            // 
            // ultraTabPageControl7
            // 
            this.ultraTabPageControl7.Controls.Add(this.lbEdgeAngle);
            this.ultraTabPageControl7.Controls.Add(this.numEdgeAngle);
            this.ultraTabPageControl7.Controls.Add(this.cbAdapters);
            this.ultraTabPageControl7.Controls.Add(this.cbTripod);
            this.ultraTabPageControl7.Controls.Add(this.lbLineColor);
            this.ultraTabPageControl7.Controls.Add(this.cpLineColor);
            this.ultraTabPageControl7.Controls.Add(this.lbLineWidth);
            this.ultraTabPageControl7.Controls.Add(this.numLineWidth);
            this.ultraTabPageControl7.Controls.Add(this.cbDifferent);
            this.ultraTabPageControl7.Controls.Add(this.gb1);
            this.ultraTabPageControl7.Controls.Add(this.gb2);
            resources.ApplyResources(this.ultraTabPageControl7, ObfuscatedStrings.fx(25195));
            this.ultraTabPageControl7.Name = ObfuscatedStrings.fx(25195);
            // 
            // lbEdgeAngle
            // 
            appearance1.BackColor = System.Drawing.Color.Transparent;
            this.lbEdgeAngle.Appearance = appearance1;
            resources.ApplyResources(this.lbEdgeAngle, ObfuscatedStrings.fx(25236));
            this.lbEdgeAngle.Name = ObfuscatedStrings.fx(25236);
            // 
            // numEdgeAngle
            // 
            this.numEdgeAngle.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            this.numEdgeAngle.FormatString = "";
            resources.ApplyResources(this.numEdgeAngle, ObfuscatedStrings.fx(25259));
            this.numEdgeAngle.MaxValue = 60D;
            this.numEdgeAngle.MinValue = 0;
            this.numEdgeAngle.Name = ObfuscatedStrings.fx(25259);
            this.numEdgeAngle.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
            this.numEdgeAngle.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            this.numEdgeAngle.SpinIncrement = 1D;
            // 
            // cbAdapters
            // 
            appearance2.BackColor = System.Drawing.Color.Transparent;
            this.cbAdapters.Appearance = appearance2;
            this.cbAdapters.BackColor = System.Drawing.Color.Transparent;
            this.cbAdapters.BackColorInternal = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.cbAdapters, ObfuscatedStrings.fx(25284));
            this.cbAdapters.Name = ObfuscatedStrings.fx(25284);
            // 
            // cbTripod
            // 
            appearance3.BackColor = System.Drawing.Color.Transparent;
            this.cbTripod.Appearance = appearance3;
            this.cbTripod.BackColor = System.Drawing.Color.Transparent;
            this.cbTripod.BackColorInternal = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.cbTripod, ObfuscatedStrings.fx(25305));
            this.cbTripod.Name = ObfuscatedStrings.fx(25305);
            // 
            // lbLineColor
            // 
            appearance4.BackColor = System.Drawing.Color.Transparent;
            this.lbLineColor.Appearance = appearance4;
            resources.ApplyResources(this.lbLineColor, ObfuscatedStrings.fx(25322));
            this.lbLineColor.Name = ObfuscatedStrings.fx(25322);
            // 
            // cpLineColor
            // 
            this.cpLineColor.AllowEmpty = false;
            this.cpLineColor.Color = System.Drawing.Color.Red;
            this.cpLineColor.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            resources.ApplyResources(this.cpLineColor, ObfuscatedStrings.fx(25345));
            this.cpLineColor.Name = ObfuscatedStrings.fx(25345);
            // 
            // lbLineWidth
            // 
            appearance5.BackColor = System.Drawing.Color.Transparent;
            this.lbLineWidth.Appearance = appearance5;
            resources.ApplyResources(this.lbLineWidth, ObfuscatedStrings.fx(25368));
            this.lbLineWidth.Name = ObfuscatedStrings.fx(25368);
            // 
            // numLineWidth
            // 
            this.numLineWidth.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            this.numLineWidth.FormatString = "";
            resources.ApplyResources(this.numLineWidth, ObfuscatedStrings.fx(25391));
            this.numLineWidth.MaxValue = 5;
            this.numLineWidth.MinValue = 0;
            this.numLineWidth.Name = ObfuscatedStrings.fx(25391);
            this.numLineWidth.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
            this.numLineWidth.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            this.numLineWidth.SpinIncrement = 0.1D;
            // 
            // cbDifferent
            // 
            appearance6.BackColor = System.Drawing.Color.Transparent;
            this.cbDifferent.Appearance = appearance6;
            this.cbDifferent.BackColor = System.Drawing.Color.Transparent;
            this.cbDifferent.BackColorInternal = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.cbDifferent, ObfuscatedStrings.fx(25416));
            this.cbDifferent.Name = ObfuscatedStrings.fx(25416);
            this.cbDifferent.UseMnemonics = true;
            this.cbDifferent.CheckedChanged += new System.EventHandler(this.cbDifferent_CheckedChanged);
            // 
            // gb1
            // 
            this.gb1.Controls.Add(this.optSel);
            this.gb1.Controls.Add(this.cbSelShowEdges);
            this.gb1.Controls.Add(this.lbSelTransparency);
            this.gb1.Controls.Add(this.numSelTransparency);
            resources.ApplyResources(this.gb1, ObfuscatedStrings.fx(25439));
            this.gb1.Name = ObfuscatedStrings.fx(25439);
            this.gb1.ViewStyle = ((Infragistics.Win.Misc.GroupBoxViewStyle)(3));
            // 
            // optSel
            // 
            this.optSel.BackColor = System.Drawing.Color.Transparent;
            this.optSel.BackColorInternal = System.Drawing.Color.Transparent;
            this.optSel.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            valueListItem1.DataValue = new decimal(new int[] { 1, 0, 0, 0 });
            resources.ApplyResources(valueListItem1, ObfuscatedStrings.fx(25446));
            valueListItem1.ForceApplyResources = "";
            valueListItem2.DataValue = new decimal(new int[] { 2, 0, 0, 0 });
            resources.ApplyResources(valueListItem2, ObfuscatedStrings.fx(25475));
            valueListItem2.ForceApplyResources = "";
            valueListItem3.DataValue = new decimal(new int[] { 3, 0, 0, 0 });
            resources.ApplyResources(valueListItem3, ObfuscatedStrings.fx(25504));
            valueListItem3.ForceApplyResources = "";
            valueListItem4.DataValue = new decimal(new int[] { 4, 0, 0, 0 });
            resources.ApplyResources(valueListItem4, ObfuscatedStrings.fx(25533));
            valueListItem4.ForceApplyResources = "";
            this.optSel.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem1,
            valueListItem2,
            valueListItem3,
            valueListItem4});
            this.optSel.ItemSpacingVertical = 3;
            resources.ApplyResources(this.optSel, ObfuscatedStrings.fx(25562));
            this.optSel.Name = ObfuscatedStrings.fx(25562);
            // 
            // cbSelShowEdges
            // 
            this.cbSelShowEdges.BackColor = System.Drawing.Color.Transparent;
            this.cbSelShowEdges.BackColorInternal = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.cbSelShowEdges, ObfuscatedStrings.fx(25575));
            this.cbSelShowEdges.Name = ObfuscatedStrings.fx(25575);
            // 
            // lbSelTransparency
            // 
            appearance7.BackColor = System.Drawing.Color.Transparent;
            this.lbSelTransparency.Appearance = appearance7;
            resources.ApplyResources(this.lbSelTransparency, ObfuscatedStrings.fx(25604));
            this.lbSelTransparency.Name = ObfuscatedStrings.fx(25604);
            // 
            // numSelTransparency
            // 
            this.numSelTransparency.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            this.numSelTransparency.FormatString = "";
            resources.ApplyResources(this.numSelTransparency, ObfuscatedStrings.fx(25639));
            this.numSelTransparency.MaskDisplayMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.IncludeLiterals;
            this.numSelTransparency.MaskInput = ObfuscatedStrings.fx(25676);
            this.numSelTransparency.MaxValue = 100D;
            this.numSelTransparency.MinValue = 0;
            this.numSelTransparency.Name = ObfuscatedStrings.fx(25639);
            this.numSelTransparency.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
            this.numSelTransparency.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            this.numSelTransparency.SpinIncrement = 1D;
            // 
            // gb2
            // 
            this.gb2.Controls.Add(this.optUns);
            this.gb2.Controls.Add(this.cbUnsShowEdges);
            this.gb2.Controls.Add(this.lbUnsTransparency);
            this.gb2.Controls.Add(this.numUnsTransparency);
            resources.ApplyResources(this.gb2, ObfuscatedStrings.fx(25685));
            this.gb2.Name = ObfuscatedStrings.fx(25685);
            this.gb2.ViewStyle = ((Infragistics.Win.Misc.GroupBoxViewStyle)(3));
            // 
            // optUns
            // 
            this.optUns.BackColor = System.Drawing.Color.Transparent;
            this.optUns.BackColorInternal = System.Drawing.Color.Transparent;
            this.optUns.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            valueListItem5.DataValue = new decimal(new int[] { 1, 0, 0, 0 });
            resources.ApplyResources(valueListItem5, ObfuscatedStrings.fx(25692));
            valueListItem5.ForceApplyResources = "";
            valueListItem6.DataValue = new decimal(new int[] { 2, 0, 0, 0 });
            resources.ApplyResources(valueListItem6, ObfuscatedStrings.fx(25721));
            valueListItem6.ForceApplyResources = "";
            valueListItem7.DataValue = new decimal(new int[] { 3, 0, 0, 0 });
            resources.ApplyResources(valueListItem7, ObfuscatedStrings.fx(25750));
            valueListItem7.ForceApplyResources = "";
            valueListItem8.DataValue = new decimal(new int[] { 4, 0, 0, 0 });
            resources.ApplyResources(valueListItem8, ObfuscatedStrings.fx(25779));
            valueListItem8.ForceApplyResources = "";
            this.optUns.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem5,
            valueListItem6,
            valueListItem7,
            valueListItem8});
            this.optUns.ItemSpacingVertical = 3;
            resources.ApplyResources(this.optUns, ObfuscatedStrings.fx(25808));
            this.optUns.Name = ObfuscatedStrings.fx(25808);
            // 
            // cbUnsShowEdges
            // 
            this.cbUnsShowEdges.BackColor = System.Drawing.Color.Transparent;
            this.cbUnsShowEdges.BackColorInternal = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.cbUnsShowEdges, ObfuscatedStrings.fx(25821));
            this.cbUnsShowEdges.Name = ObfuscatedStrings.fx(25821);
            // 
            // lbUnsTransparency
            // 
            appearance8.BackColor = System.Drawing.Color.Transparent;
            this.lbUnsTransparency.Appearance = appearance8;
            resources.ApplyResources(this.lbUnsTransparency, ObfuscatedStrings.fx(25850));
            this.lbUnsTransparency.Name = ObfuscatedStrings.fx(25850);
            // 
            // numUnsTransparency
            // 
            this.numUnsTransparency.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            this.numUnsTransparency.FormatString = "";
            resources.ApplyResources(this.numUnsTransparency, ObfuscatedStrings.fx(25885));
            this.numUnsTransparency.MaskDisplayMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.IncludeLiterals;
            this.numUnsTransparency.MaskInput = ObfuscatedStrings.fx(25676);
            this.numUnsTransparency.MaxValue = 100D;
            this.numUnsTransparency.MinValue = 0;
            this.numUnsTransparency.Name = ObfuscatedStrings.fx(25885);
            this.numUnsTransparency.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
            this.numUnsTransparency.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            this.numUnsTransparency.SpinIncrement = 1D;
            this.numUnsTransparency.Value = 80D;
            // 
            // ultraTabPageControl8
            // 
            this.ultraTabPageControl8.Controls.Add(this.pnGestureEditor);
            this.ultraTabPageControl8.Controls.Add(this.pnActions);
            this.ultraTabPageControl8.Controls.Add(this.btRemoveSchema);
            this.ultraTabPageControl8.Controls.Add(this.btAddSchema);
            this.ultraTabPageControl8.Controls.Add(this.cbNavigationSchema);
            this.ultraTabPageControl8.Controls.Add(this.ultraLabel2);
            resources.ApplyResources(this.ultraTabPageControl8, ObfuscatedStrings.fx(25922));
            this.ultraTabPageControl8.Name = ObfuscatedStrings.fx(25922);
            // 
            // pnGestureEditor
            // 
            this.pnGestureEditor.ClientArea.Controls.Add(this.ultraGroupBox6);
            this.pnGestureEditor.ClientArea.Controls.Add(this.ultraGroupBox5);
            resources.ApplyResources(this.pnGestureEditor, ObfuscatedStrings.fx(25963));
            this.pnGestureEditor.Name = ObfuscatedStrings.fx(25963);
            // 
            // ultraGroupBox6
            // 
            resources.ApplyResources(this.ultraGroupBox6, ObfuscatedStrings.fx(25994));
            this.ultraGroupBox6.BorderStyle = ((Infragistics.Win.Misc.GroupBoxBorderStyle)(8));
            this.ultraGroupBox6.Controls.Add(this.cbControl);
            this.ultraGroupBox6.Controls.Add(this.cbShift);
            this.ultraGroupBox6.Name = ObfuscatedStrings.fx(25994);
            this.ultraGroupBox6.ViewStyle = ((Infragistics.Win.Misc.GroupBoxViewStyle)(3));
            // 
            // cbControl
            // 
            appearance9.BackColor = System.Drawing.Color.Transparent;
            this.cbControl.Appearance = appearance9;
            resources.ApplyResources(this.cbControl, ObfuscatedStrings.fx(26023));
            this.cbControl.BackColor = System.Drawing.Color.Transparent;
            this.cbControl.BackColorInternal = System.Drawing.Color.Transparent;
            this.cbControl.ButtonStyle = ((Infragistics.Win.UIElementButtonStyle)(17));
            this.cbControl.Name = ObfuscatedStrings.fx(26023);
            this.cbControl.Tag = System.Windows.Forms.Keys.MButton;
            this.cbControl.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            // 
            // cbShift
            // 
            appearance10.BackColor = System.Drawing.Color.Transparent;
            this.cbShift.Appearance = appearance10;
            resources.ApplyResources(this.cbShift, ObfuscatedStrings.fx(26042));
            this.cbShift.BackColor = System.Drawing.Color.Transparent;
            this.cbShift.BackColorInternal = System.Drawing.Color.Transparent;
            this.cbShift.ButtonStyle = ((Infragistics.Win.UIElementButtonStyle)(17));
            this.cbShift.Name = ObfuscatedStrings.fx(26042);
            this.cbShift.Tag = System.Windows.Forms.Keys.LButton;
            this.cbShift.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            // 
            // ultraGroupBox5
            // 
            resources.ApplyResources(this.ultraGroupBox5, ObfuscatedStrings.fx(26057));
            this.ultraGroupBox5.BorderStyle = ((Infragistics.Win.Misc.GroupBoxBorderStyle)(8));
            this.ultraGroupBox5.Controls.Add(this.cbRButton);
            this.ultraGroupBox5.Controls.Add(this.cbMButton);
            this.ultraGroupBox5.Controls.Add(this.cbLButton);
            this.ultraGroupBox5.Name = ObfuscatedStrings.fx(26057);
            this.ultraGroupBox5.ViewStyle = ((Infragistics.Win.Misc.GroupBoxViewStyle)(3));
            // 
            // cbRButton
            // 
            appearance11.BackColor = System.Drawing.Color.Transparent;
            appearance11.Image = global::ALDATO.Properties.Resources.Mouse_R_16;
            this.cbRButton.Appearance = appearance11;
            resources.ApplyResources(this.cbRButton, ObfuscatedStrings.fx(26086));
            this.cbRButton.BackColor = System.Drawing.Color.Transparent;
            this.cbRButton.BackColorInternal = System.Drawing.Color.Transparent;
            this.cbRButton.ButtonStyle = ((Infragistics.Win.UIElementButtonStyle)(17));
            this.cbRButton.Name = ObfuscatedStrings.fx(26086);
            this.cbRButton.Style = Infragistics.Win.EditCheckStyle.Button;
            this.cbRButton.Tag = System.Windows.Forms.Keys.RButton;
            this.cbRButton.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            // 
            // cbMButton
            // 
            appearance12.BackColor = System.Drawing.Color.Transparent;
            appearance12.Image = global::ALDATO.Properties.Resources.Mouse_M_16;
            this.cbMButton.Appearance = appearance12;
            resources.ApplyResources(this.cbMButton, ObfuscatedStrings.fx(26105));
            this.cbMButton.BackColor = System.Drawing.Color.Transparent;
            this.cbMButton.BackColorInternal = System.Drawing.Color.Transparent;
            this.cbMButton.ButtonStyle = ((Infragistics.Win.UIElementButtonStyle)(17));
            this.cbMButton.Name = ObfuscatedStrings.fx(26105);
            this.cbMButton.Style = Infragistics.Win.EditCheckStyle.Button;
            this.cbMButton.Tag = System.Windows.Forms.Keys.MButton;
            this.cbMButton.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            // 
            // cbLButton
            // 
            appearance13.BackColor = System.Drawing.Color.Transparent;
            appearance13.Image = global::ALDATO.Properties.Resources.Mouse_L_16;
            this.cbLButton.Appearance = appearance13;
            resources.ApplyResources(this.cbLButton, ObfuscatedStrings.fx(26124));
            this.cbLButton.BackColor = System.Drawing.Color.Transparent;
            this.cbLButton.BackColorInternal = System.Drawing.Color.Transparent;
            this.cbLButton.ButtonStyle = ((Infragistics.Win.UIElementButtonStyle)(17));
            this.cbLButton.Name = ObfuscatedStrings.fx(26124);
            this.cbLButton.Style = Infragistics.Win.EditCheckStyle.Button;
            this.cbLButton.Tag = System.Windows.Forms.Keys.LButton;
            this.cbLButton.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            // 
            // pnActions
            // 
            this.pnActions.BorderStyle = Infragistics.Win.UIElementBorderStyle.InsetSoft;
            resources.ApplyResources(this.pnActions, ObfuscatedStrings.fx(26143));
            this.pnActions.Name = ObfuscatedStrings.fx(26143);
            // 
            // btRemoveSchema
            // 
            appearance14.Image = global::ALDATO.Properties.Resources.Remove32;
            this.btRemoveSchema.Appearance = appearance14;
            resources.ApplyResources(this.btRemoveSchema, ObfuscatedStrings.fx(26162));
            this.btRemoveSchema.ButtonStyle = ((Infragistics.Win.UIElementButtonStyle)(17));
            this.btRemoveSchema.Name = ObfuscatedStrings.fx(26162);
            this.btRemoveSchema.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.btRemoveSchema.Click += new System.EventHandler(this.btRemoveSchema_Click);
            // 
            // btAddSchema
            // 
            appearance15.Image = global::ALDATO.Properties.Resources.Add32;
            this.btAddSchema.Appearance = appearance15;
            resources.ApplyResources(this.btAddSchema, ObfuscatedStrings.fx(26191));
            this.btAddSchema.ButtonStyle = ((Infragistics.Win.UIElementButtonStyle)(17));
            this.btAddSchema.Name = ObfuscatedStrings.fx(26191);
            this.btAddSchema.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.btAddSchema.Click += new System.EventHandler(this.btAddSchema_Click);
            // 
            // cbNavigationSchema
            // 
            this.cbNavigationSchema.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            resources.ApplyResources(this.cbNavigationSchema, ObfuscatedStrings.fx(26214));
            this.cbNavigationSchema.Name = ObfuscatedStrings.fx(26214);
            this.cbNavigationSchema.ValueChanged += new System.EventHandler(this.cbNavigationSchema_ValueChanged);
            // 
            // ultraLabel2
            // 
            appearance16.BackColor = System.Drawing.Color.Transparent;
            this.ultraLabel2.Appearance = appearance16;
            resources.ApplyResources(this.ultraLabel2, ObfuscatedStrings.fx(26251));
            this.ultraLabel2.Name = ObfuscatedStrings.fx(26251);
            // 
            // ultraTabPageControl2
            // 
            this.ultraTabPageControl2.Controls.Add(this.behaviorTabs);
            resources.ApplyResources(this.ultraTabPageControl2, ObfuscatedStrings.fx(26274));
            this.ultraTabPageControl2.Name = ObfuscatedStrings.fx(26274);
            // 
            // behaviorTabs
            // 
            appearance17.BackColor = System.Drawing.Color.Transparent;
            this.behaviorTabs.Appearance = appearance17;
            this.behaviorTabs.Controls.Add(this.ultraTabSharedControlsPage2);
            this.behaviorTabs.Controls.Add(this.ultraTabPageControl3);
            this.behaviorTabs.Controls.Add(this.ultraTabPageControl4);
            this.behaviorTabs.Controls.Add(this.ultraTabPageControl5);
            this.behaviorTabs.Controls.Add(this.ultraTabPageControl6);
            resources.ApplyResources(this.behaviorTabs, ObfuscatedStrings.fx(26315));
            this.behaviorTabs.ImageSize = new System.Drawing.Size(32, 32);
            this.behaviorTabs.Name = ObfuscatedStrings.fx(26315);
            this.behaviorTabs.SharedControls.AddRange(new System.Windows.Forms.Control[] {
            this.lbDocumentType});
            this.behaviorTabs.SharedControlsPage = this.ultraTabSharedControlsPage2;
            this.behaviorTabs.TabOrientation = Infragistics.Win.UltraWinTabs.TabOrientation.LeftTop;
            appearance18.Image = global::ALDATO.Properties.Resources.MDI_MPRJ_DisplayName32;
            ultraTab1.Appearance = appearance18;
            ultraTab1.TabPage = this.ultraTabPageControl3;
            resources.ApplyResources(ultraTab1, ObfuscatedStrings.fx(26340));
            ultraTab1.ForceApplyResources = "";
            appearance19.Image = global::ALDATO.Properties.Resources.MachineDefinition32;
            ultraTab2.Appearance = appearance19;
            ultraTab2.TabPage = this.ultraTabPageControl4;
            resources.ApplyResources(ultraTab2, ObfuscatedStrings.fx(26359));
            ultraTab2.ForceApplyResources = "";
            appearance20.Image = global::ALDATO.Properties.Resources.MachineComponent32;
            ultraTab3.Appearance = appearance20;
            ultraTab3.TabPage = this.ultraTabPageControl5;
            resources.ApplyResources(ultraTab3, ObfuscatedStrings.fx(26380));
            ultraTab3.ForceApplyResources = "";
            appearance21.Image = global::ALDATO.Properties.Resources.ControllerDefinition32;
            ultraTab4.Appearance = appearance21;
            ultraTab4.TabPage = this.ultraTabPageControl6;
            resources.ApplyResources(ultraTab4, ObfuscatedStrings.fx(26401));
            ultraTab4.ForceApplyResources = "";
            this.behaviorTabs.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab1,
            ultraTab2,
            ultraTab3,
            ultraTab4});
            this.behaviorTabs.TextOrientation = ((Infragistics.Win.UltraWinTabs.TextOrientation)(1));
            this.behaviorTabs.ViewStyle = ((Infragistics.Win.UltraWinTabControl.ViewStyle)(4));
            this.behaviorTabs.SelectedTabChanged += new Infragistics.Win.UltraWinTabControl.SelectedTabChangedEventHandler(this.behaviorTabs_SelectedTabChanged);
            // 
            // ultraTabSharedControlsPage2
            // 
            this.ultraTabSharedControlsPage2.Controls.Add(this.lbDocumentType);
            resources.ApplyResources(this.ultraTabSharedControlsPage2, ObfuscatedStrings.fx(26422));
            this.ultraTabSharedControlsPage2.Name = ObfuscatedStrings.fx(26422);
            // 
            // lbDocumentType
            // 
            appearance22.BackColor = System.Drawing.SystemColors.ActiveCaption;
            appearance22.BackColor2 = System.Drawing.SystemColors.GradientActiveCaption;
            appearance22.BackGradientStyle = ((Infragistics.Win.GradientStyle)(12));
            appearance22.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.lbDocumentType.Appearance = appearance22;
            resources.ApplyResources(this.lbDocumentType, ObfuscatedStrings.fx(26477));
            this.lbDocumentType.Name = ObfuscatedStrings.fx(26477);
            // 
            // tabPage2
            // 
            resources.ApplyResources(this.tabPage2, ObfuscatedStrings.fx(26506));
            this.tabPage2.Name = ObfuscatedStrings.fx(26506);
            // 
            // ultraTabPageControl1
            // 
            this.ultraTabPageControl1.Controls.Add(this.ultraGroupBox2);
            this.ultraTabPageControl1.Controls.Add(this.ultraGroupBox1);
            resources.ApplyResources(this.ultraTabPageControl1, ObfuscatedStrings.fx(26523));
            this.ultraTabPageControl1.Name = ObfuscatedStrings.fx(26523);
            // 
            // ultraGroupBox2
            // 
            this.ultraGroupBox2.Controls.Add(this.cbPrecision);
            resources.ApplyResources(this.ultraGroupBox2, ObfuscatedStrings.fx(26564));
            this.ultraGroupBox2.Name = ObfuscatedStrings.fx(26564);
            this.ultraGroupBox2.ViewStyle = ((Infragistics.Win.Misc.GroupBoxViewStyle)(3));
            // 
            // cbPrecision
            // 
            this.cbPrecision.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            resources.ApplyResources(this.cbPrecision, ObfuscatedStrings.fx(26593));
            this.cbPrecision.Name = ObfuscatedStrings.fx(26593);
            // 
            // ultraGroupBox1
            // 
            this.ultraGroupBox1.Controls.Add(this.optMetricSystem);
            resources.ApplyResources(this.ultraGroupBox1, ObfuscatedStrings.fx(11907));
            this.ultraGroupBox1.Name = ObfuscatedStrings.fx(11907);
            this.ultraGroupBox1.ViewStyle = ((Infragistics.Win.Misc.GroupBoxViewStyle)(3));
            // 
            // optMetricSystem
            // 
            this.optMetricSystem.BackColor = System.Drawing.Color.Transparent;
            this.optMetricSystem.BackColorInternal = System.Drawing.Color.Transparent;
            this.optMetricSystem.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            this.optMetricSystem.CheckedIndex = 0;
            resources.ApplyResources(this.optMetricSystem, ObfuscatedStrings.fx(26616));
            valueListItem9.CheckState = System.Windows.Forms.CheckState.Checked;
            valueListItem9.DataValue = ((byte)(0));
            resources.ApplyResources(valueListItem9, ObfuscatedStrings.fx(26647));
            valueListItem9.ForceApplyResources = "";
            valueListItem10.DataValue = ((byte)(1));
            resources.ApplyResources(valueListItem10, ObfuscatedStrings.fx(26678));
            valueListItem10.ForceApplyResources = "";
            this.optMetricSystem.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem9,
            valueListItem10});
            this.optMetricSystem.Name = ObfuscatedStrings.fx(26616);
            // 
            // ultraTabPageControl9
            // 
            this.ultraTabPageControl9.Controls.Add(this.tbOrganization);
            this.ultraTabPageControl9.Controls.Add(this.tbEditor);
            this.ultraTabPageControl9.Controls.Add(this.tbCopyright);
            this.ultraTabPageControl9.Controls.Add(this.tbPublisher);
            this.ultraTabPageControl9.Controls.Add(this.lbOrganization);
            this.ultraTabPageControl9.Controls.Add(this.lbEditor);
            this.ultraTabPageControl9.Controls.Add(this.lbCopyright);
            this.ultraTabPageControl9.Controls.Add(this.lbPublisher);
            resources.ApplyResources(this.ultraTabPageControl9, ObfuscatedStrings.fx(26709));
            this.ultraTabPageControl9.Name = ObfuscatedStrings.fx(26709);
            // 
            // tbOrganization
            // 
            resources.ApplyResources(this.tbOrganization, ObfuscatedStrings.fx(26750));
            this.tbOrganization.Name = ObfuscatedStrings.fx(26750);
            // 
            // tbEditor
            // 
            resources.ApplyResources(this.tbEditor, ObfuscatedStrings.fx(26779));
            this.tbEditor.Name = ObfuscatedStrings.fx(26779);
            // 
            // tbCopyright
            // 
            resources.ApplyResources(this.tbCopyright, ObfuscatedStrings.fx(26796));
            this.tbCopyright.Name = ObfuscatedStrings.fx(26796);
            // 
            // tbPublisher
            // 
            resources.ApplyResources(this.tbPublisher, ObfuscatedStrings.fx(26819));
            this.tbPublisher.Name = ObfuscatedStrings.fx(26819);
            // 
            // lbOrganization
            // 
            appearance23.BackColor = System.Drawing.Color.Transparent;
            this.lbOrganization.Appearance = appearance23;
            resources.ApplyResources(this.lbOrganization, ObfuscatedStrings.fx(26842));
            this.lbOrganization.Name = ObfuscatedStrings.fx(26842);
            // 
            // lbEditor
            // 
            appearance24.BackColor = System.Drawing.Color.Transparent;
            this.lbEditor.Appearance = appearance24;
            resources.ApplyResources(this.lbEditor, ObfuscatedStrings.fx(26871));
            this.lbEditor.Name = ObfuscatedStrings.fx(26871);
            // 
            // lbCopyright
            // 
            appearance25.BackColor = System.Drawing.Color.Transparent;
            this.lbCopyright.Appearance = appearance25;
            resources.ApplyResources(this.lbCopyright, ObfuscatedStrings.fx(26888));
            this.lbCopyright.Name = ObfuscatedStrings.fx(26888);
            // 
            // lbPublisher
            // 
            appearance26.BackColor = System.Drawing.Color.Transparent;
            this.lbPublisher.Appearance = appearance26;
            resources.ApplyResources(this.lbPublisher, ObfuscatedStrings.fx(26911));
            this.lbPublisher.Name = ObfuscatedStrings.fx(26911);
            // 
            // SettingsDialog_Fill_Panel
            // 
            this.SettingsDialog_Fill_Panel.ClientArea.Controls.Add(this.explorerBar);
            this.SettingsDialog_Fill_Panel.ClientArea.Controls.Add(this.tabControl);
            this.SettingsDialog_Fill_Panel.ClientArea.Controls.Add(this.btOK);
            this.SettingsDialog_Fill_Panel.ClientArea.Controls.Add(this.btApply);
            this.SettingsDialog_Fill_Panel.ClientArea.Controls.Add(this.btCancel);
            this.SettingsDialog_Fill_Panel.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.SettingsDialog_Fill_Panel, ObfuscatedStrings.fx(26934));
            this.SettingsDialog_Fill_Panel.Name = ObfuscatedStrings.fx(26934);
            // 
            // explorerBar
            // 
            this.explorerBar.BorderStyle = Infragistics.Win.UIElementBorderStyle.Etched;
            ultraExplorerBarItem1.Key = ObfuscatedStrings.fx(26985);
            ultraExplorerBarItem1.Settings.AllowDragCopy = Infragistics.Win.UltraWinExplorerBar.ItemDragStyle.None;
            ultraExplorerBarItem1.Settings.AllowDragMove = Infragistics.Win.UltraWinExplorerBar.ItemDragStyle.None;
            ultraExplorerBarItem1.Settings.AllowEdit = Infragistics.Win.DefaultableBoolean.False;
            ultraExplorerBarItem1.Settings.Style = Infragistics.Win.UltraWinExplorerBar.ItemStyle.StateButton;
            ultraExplorerBarItem1.Settings.UseDefaultImage = Infragistics.Win.DefaultableBoolean.False;
            ultraExplorerBarItem1.Settings.UseMnemonics = Infragistics.Win.DefaultableBoolean.False;
            resources.ApplyResources(ultraExplorerBarItem1, ObfuscatedStrings.fx(27002));
            ultraExplorerBarItem1.ForceApplyResources = "";
            ultraExplorerBarItem2.Key = ObfuscatedStrings.fx(27045);
            ultraExplorerBarItem2.Settings.AllowDragCopy = Infragistics.Win.UltraWinExplorerBar.ItemDragStyle.None;
            ultraExplorerBarItem2.Settings.AllowDragMove = Infragistics.Win.UltraWinExplorerBar.ItemDragStyle.None;
            ultraExplorerBarItem2.Settings.AllowEdit = Infragistics.Win.DefaultableBoolean.False;
            ultraExplorerBarItem2.Settings.Style = Infragistics.Win.UltraWinExplorerBar.ItemStyle.StateButton;
            ultraExplorerBarItem2.Settings.UseDefaultImage = Infragistics.Win.DefaultableBoolean.False;
            ultraExplorerBarItem2.Settings.UseMnemonics = Infragistics.Win.DefaultableBoolean.False;
            resources.ApplyResources(ultraExplorerBarItem2, ObfuscatedStrings.fx(27062));
            ultraExplorerBarItem2.ForceApplyResources = "";
            ultraExplorerBarItem3.Checked = true;
            ultraExplorerBarItem3.Key = ObfuscatedStrings.fx(27105);
            ultraExplorerBarItem3.Settings.AllowDragCopy = Infragistics.Win.UltraWinExplorerBar.ItemDragStyle.None;
            ultraExplorerBarItem3.Settings.AllowDragMove = Infragistics.Win.UltraWinExplorerBar.ItemDragStyle.None;
            ultraExplorerBarItem3.Settings.AllowEdit = Infragistics.Win.DefaultableBoolean.False;
            ultraExplorerBarItem3.Settings.Style = Infragistics.Win.UltraWinExplorerBar.ItemStyle.StateButton;
            ultraExplorerBarItem3.Settings.UseDefaultImage = Infragistics.Win.DefaultableBoolean.False;
            ultraExplorerBarItem3.Settings.UseMnemonics = Infragistics.Win.DefaultableBoolean.False;
            resources.ApplyResources(ultraExplorerBarItem3, ObfuscatedStrings.fx(27130));
            ultraExplorerBarItem3.ForceApplyResources = "";
            ultraExplorerBarItem4.Key = ObfuscatedStrings.fx(27173);
            ultraExplorerBarItem4.Settings.AllowDragCopy = Infragistics.Win.UltraWinExplorerBar.ItemDragStyle.None;
            ultraExplorerBarItem4.Settings.AllowDragMove = Infragistics.Win.UltraWinExplorerBar.ItemDragStyle.None;
            ultraExplorerBarItem4.Settings.AllowEdit = Infragistics.Win.DefaultableBoolean.False;
            ultraExplorerBarItem4.Settings.Style = Infragistics.Win.UltraWinExplorerBar.ItemStyle.StateButton;
            ultraExplorerBarItem4.Settings.UseDefaultImage = Infragistics.Win.DefaultableBoolean.False;
            ultraExplorerBarItem4.Settings.UseMnemonics = Infragistics.Win.DefaultableBoolean.False;
            resources.ApplyResources(ultraExplorerBarItem4, ObfuscatedStrings.fx(27190));
            ultraExplorerBarItem4.ForceApplyResources = "";
            ultraExplorerBarItem5.Key = ObfuscatedStrings.fx(22118);
            ultraExplorerBarItem5.Settings.AllowDragCopy = Infragistics.Win.UltraWinExplorerBar.ItemDragStyle.None;
            ultraExplorerBarItem5.Settings.AllowDragMove = Infragistics.Win.UltraWinExplorerBar.ItemDragStyle.None;
            ultraExplorerBarItem5.Settings.AllowEdit = Infragistics.Win.DefaultableBoolean.False;
            ultraExplorerBarItem5.Settings.Style = Infragistics.Win.UltraWinExplorerBar.ItemStyle.StateButton;
            ultraExplorerBarItem5.Settings.UseDefaultImage = Infragistics.Win.DefaultableBoolean.False;
            ultraExplorerBarItem5.Settings.UseMnemonics = Infragistics.Win.DefaultableBoolean.False;
            resources.ApplyResources(ultraExplorerBarItem5, ObfuscatedStrings.fx(27233));
            ultraExplorerBarItem5.ForceApplyResources = "";
            ultraExplorerBarItem6.Key = ObfuscatedStrings.fx(27276);
            ultraExplorerBarItem6.Settings.AllowDragCopy = Infragistics.Win.UltraWinExplorerBar.ItemDragStyle.None;
            ultraExplorerBarItem6.Settings.AllowDragMove = Infragistics.Win.UltraWinExplorerBar.ItemDragStyle.None;
            ultraExplorerBarItem6.Settings.AllowEdit = Infragistics.Win.DefaultableBoolean.False;
            ultraExplorerBarItem6.Settings.Style = Infragistics.Win.UltraWinExplorerBar.ItemStyle.StateButton;
            ultraExplorerBarItem6.Settings.UseDefaultImage = Infragistics.Win.DefaultableBoolean.False;
            ultraExplorerBarItem6.Settings.UseMnemonics = Infragistics.Win.DefaultableBoolean.False;
            resources.ApplyResources(ultraExplorerBarItem6, ObfuscatedStrings.fx(27287));
            ultraExplorerBarItem6.ForceApplyResources = "";
            ultraExplorerBarItem7.Key = ObfuscatedStrings.fx(27330);
            ultraExplorerBarItem7.Settings.Style = Infragistics.Win.UltraWinExplorerBar.ItemStyle.StateButton;
            ultraExplorerBarItem7.Settings.UseDefaultImage = Infragistics.Win.DefaultableBoolean.False;
            ultraExplorerBarItem7.Settings.UseMnemonics = Infragistics.Win.DefaultableBoolean.False;
            resources.ApplyResources(ultraExplorerBarItem7, ObfuscatedStrings.fx(27347));
            ultraExplorerBarItem7.ForceApplyResources = "";
            ultraExplorerBarGroup1.Items.AddRange(new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem[] {
            ultraExplorerBarItem1,
            ultraExplorerBarItem2,
            ultraExplorerBarItem3,
            ultraExplorerBarItem4,
            ultraExplorerBarItem5,
            ultraExplorerBarItem6,
            ultraExplorerBarItem7});
            ultraExplorerBarGroup1.Settings.ItemAreaInnerMargins.Left = 0;
            ultraExplorerBarGroup1.Settings.ItemAreaInnerMargins.Right = 0;
            ultraExplorerBarGroup1.Settings.ItemAreaInnerMargins.Top = 0;
            ultraExplorerBarGroup1.Settings.ItemAreaOuterMargins.Bottom = 0;
            ultraExplorerBarGroup1.Settings.ItemAreaOuterMargins.Left = 0;
            ultraExplorerBarGroup1.Settings.ItemAreaOuterMargins.Right = 0;
            ultraExplorerBarGroup1.Settings.ItemAreaOuterMargins.Top = 0;
            ultraExplorerBarGroup1.Settings.Style = Infragistics.Win.UltraWinExplorerBar.GroupStyle.SmallImagesWithText;
            resources.ApplyResources(ultraExplorerBarGroup1, ObfuscatedStrings.fx(27390));
            ultraExplorerBarGroup1.ForceApplyResources = "";
            this.explorerBar.Groups.AddRange(new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup[] {
            ultraExplorerBarGroup1});
            this.explorerBar.GroupSettings.AllowDrag = Infragistics.Win.DefaultableBoolean.False;
            this.explorerBar.GroupSettings.AllowEdit = Infragistics.Win.DefaultableBoolean.False;
            this.explorerBar.GroupSettings.AllowItemDrop = Infragistics.Win.DefaultableBoolean.False;
            this.explorerBar.GroupSettings.ShowExpansionIndicator = Infragistics.Win.DefaultableBoolean.False;
            this.explorerBar.GroupSettings.Style = Infragistics.Win.UltraWinExplorerBar.GroupStyle.SmallImagesWithText;
            this.explorerBar.ItemSettings.ReserveImageSpace = Infragistics.Win.DefaultableBoolean.False;
            this.explorerBar.ItemSettings.Style = Infragistics.Win.UltraWinExplorerBar.ItemStyle.StateButton;
            resources.ApplyResources(this.explorerBar, ObfuscatedStrings.fx(27435));
            this.explorerBar.Margins.Bottom = 0;
            this.explorerBar.Margins.Left = 0;
            this.explorerBar.Margins.Right = 0;
            this.explorerBar.Margins.Top = 0;
            this.explorerBar.Name = ObfuscatedStrings.fx(27435);
            this.explorerBar.NavigationAllowGroupReorder = false;
            scrollBarLook1.ViewStyle = ((Infragistics.Win.UltraWinScrollBar.ScrollBarViewStyle)(2));
            this.explorerBar.ScrollBarLook = scrollBarLook1;
            this.explorerBar.ShowDefaultContextMenu = false;
            this.explorerBar.StateButtonCheckStyle = ((Infragistics.Win.UltraWinExplorerBar.StateButtonCheckStyle)(2));
            this.explorerBar.Style = ((Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarStyle)(1));
            this.explorerBar.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.explorerBar.ViewStyle = ((Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarViewStyle)(6));
            this.explorerBar.ItemCheckStateChanged += new Infragistics.Win.UltraWinExplorerBar.ItemCheckStateChangedEventHandler(this.explorerBar_ItemCheckStateChanged);
            // 
            // tabControl
            // 
            this.tabControl.AllowTabClosing = false;
            this.tabControl.AllowTabMoving = true;
            this.tabControl.Controls.Add(this.sharedControlsPage);
            this.tabControl.Controls.Add(this.tabPage1);
            this.tabControl.Controls.Add(this.tabPage2);
            this.tabControl.Controls.Add(this.ultraTabPageControl1);
            this.tabControl.Controls.Add(this.ultraTabPageControl2);
            this.tabControl.Controls.Add(this.ultraTabPageControl7);
            this.tabControl.Controls.Add(this.ultraTabPageControl8);
            this.tabControl.Controls.Add(this.ultraTabPageControl9);
            resources.ApplyResources(this.tabControl, ObfuscatedStrings.fx(27458));
            this.tabControl.Name = ObfuscatedStrings.fx(27458);
            this.tabControl.SharedControlsPage = this.sharedControlsPage;
            this.tabControl.Style = Infragistics.Win.UltraWinTabControl.UltraTabControlStyle.Wizard;
            ultraTab5.Key = ObfuscatedStrings.fx(26985);
            ultraTab5.TabPage = this.tabPage1;
            resources.ApplyResources(ultraTab5, ObfuscatedStrings.fx(27479));
            ultraTab5.ForceApplyResources = "";
            ultraTab6.Key = ObfuscatedStrings.fx(27045);
            ultraTab6.TabPage = this.ultraTabPageControl7;
            resources.ApplyResources(ultraTab6, ObfuscatedStrings.fx(27498));
            ultraTab6.ForceApplyResources = "";
            ultraTab7.Key = ObfuscatedStrings.fx(27105);
            ultraTab7.TabPage = this.ultraTabPageControl8;
            resources.ApplyResources(ultraTab7, ObfuscatedStrings.fx(27517));
            ultraTab7.ForceApplyResources = "";
            ultraTab8.Key = ObfuscatedStrings.fx(27173);
            ultraTab8.TabPage = this.ultraTabPageControl2;
            resources.ApplyResources(ultraTab8, ObfuscatedStrings.fx(27536));
            ultraTab8.ForceApplyResources = "";
            ultraTab9.Key = ObfuscatedStrings.fx(22118);
            ultraTab9.TabPage = this.tabPage2;
            resources.ApplyResources(ultraTab9, ObfuscatedStrings.fx(27555));
            ultraTab9.ForceApplyResources = "";
            ultraTab10.Key = ObfuscatedStrings.fx(27276);
            ultraTab10.TabPage = this.ultraTabPageControl1;
            resources.ApplyResources(ultraTab10, ObfuscatedStrings.fx(27574));
            ultraTab10.ForceApplyResources = "";
            ultraTab11.Key = ObfuscatedStrings.fx(27330);
            ultraTab11.TabPage = this.ultraTabPageControl9;
            resources.ApplyResources(ultraTab11, ObfuscatedStrings.fx(27593));
            ultraTab11.ForceApplyResources = "";
            this.tabControl.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab5,
            ultraTab6,
            ultraTab7,
            ultraTab8,
            ultraTab9,
            ultraTab10,
            ultraTab11});
            this.tabControl.ViewStyle = ((Infragistics.Win.UltraWinTabControl.ViewStyle)(4));
            // 
            // sharedControlsPage
            // 
            resources.ApplyResources(this.sharedControlsPage, ObfuscatedStrings.fx(27612));
            this.sharedControlsPage.Name = ObfuscatedStrings.fx(27612);
            // 
            // btOK
            // 
            resources.ApplyResources(this.btOK, ObfuscatedStrings.fx(27649));
            this.btOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btOK.Name = ObfuscatedStrings.fx(27649);
            this.btOK.UseVisualStyleBackColor = true;
            this.btOK.Click += new System.EventHandler(this.btOK_Click);
            // 
            // btApply
            // 
            resources.ApplyResources(this.btApply, ObfuscatedStrings.fx(27658));
            this.btApply.Name = ObfuscatedStrings.fx(27658);
            this.btApply.UseVisualStyleBackColor = true;
            this.btApply.Click += new System.EventHandler(this.btApply_Click);
            // 
            // btCancel
            // 
            resources.ApplyResources(this.btCancel, ObfuscatedStrings.fx(27673));
            this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btCancel.Name = ObfuscatedStrings.fx(27673);
            this.btCancel.UseVisualStyleBackColor = true;
            // 
            // formManager
            // 
            this.formManager.Form = this;
            this.formManager.FormStyleSettings.FormDisplayStyle = ((Infragistics.Win.UltraWinToolbars.FormDisplayStyle)(1));
            this.formManager.FormStyleSettings.IsGlassSupported = true;
            this.formManager.FormStyleSettings.Style = ((Infragistics.Win.UltraWinForm.UltraFormStyle)(7));
            // 
            // _SettingsDialog_UltraFormManager_Dock_Area_Left
            // 
            this._SettingsDialog_UltraFormManager_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._SettingsDialog_UltraFormManager_Dock_Area_Left.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(233)))), ((int)(((byte)(245)))));
            this._SettingsDialog_UltraFormManager_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinForm.DockedPosition.Left;
            this._SettingsDialog_UltraFormManager_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
            this._SettingsDialog_UltraFormManager_Dock_Area_Left.FormManager = this.formManager;
            this._SettingsDialog_UltraFormManager_Dock_Area_Left.InitialResizeAreaExtent = 8;
            resources.ApplyResources(this._SettingsDialog_UltraFormManager_Dock_Area_Left, ObfuscatedStrings.fx(27690));
            this._SettingsDialog_UltraFormManager_Dock_Area_Left.Name = ObfuscatedStrings.fx(27690);
            // 
            // _SettingsDialog_UltraFormManager_Dock_Area_Right
            // 
            this._SettingsDialog_UltraFormManager_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._SettingsDialog_UltraFormManager_Dock_Area_Right.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(233)))), ((int)(((byte)(245)))));
            this._SettingsDialog_UltraFormManager_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinForm.DockedPosition.Right;
            this._SettingsDialog_UltraFormManager_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
            this._SettingsDialog_UltraFormManager_Dock_Area_Right.FormManager = this.formManager;
            this._SettingsDialog_UltraFormManager_Dock_Area_Right.InitialResizeAreaExtent = 8;
            resources.ApplyResources(this._SettingsDialog_UltraFormManager_Dock_Area_Right, ObfuscatedStrings.fx(27785));
            this._SettingsDialog_UltraFormManager_Dock_Area_Right.Name = ObfuscatedStrings.fx(27785);
            // 
            // _SettingsDialog_UltraFormManager_Dock_Area_Top
            // 
            this._SettingsDialog_UltraFormManager_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._SettingsDialog_UltraFormManager_Dock_Area_Top.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(233)))), ((int)(((byte)(245)))));
            this._SettingsDialog_UltraFormManager_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinForm.DockedPosition.Top;
            this._SettingsDialog_UltraFormManager_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
            this._SettingsDialog_UltraFormManager_Dock_Area_Top.FormManager = this.formManager;
            resources.ApplyResources(this._SettingsDialog_UltraFormManager_Dock_Area_Top, ObfuscatedStrings.fx(27882));
            this._SettingsDialog_UltraFormManager_Dock_Area_Top.Name = ObfuscatedStrings.fx(27882);
            // 
            // _SettingsDialog_UltraFormManager_Dock_Area_Bottom
            // 
            this._SettingsDialog_UltraFormManager_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._SettingsDialog_UltraFormManager_Dock_Area_Bottom.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(233)))), ((int)(((byte)(245)))));
            this._SettingsDialog_UltraFormManager_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinForm.DockedPosition.Bottom;
            this._SettingsDialog_UltraFormManager_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
            this._SettingsDialog_UltraFormManager_Dock_Area_Bottom.FormManager = this.formManager;
            this._SettingsDialog_UltraFormManager_Dock_Area_Bottom.InitialResizeAreaExtent = 8;
            resources.ApplyResources(this._SettingsDialog_UltraFormManager_Dock_Area_Bottom, ObfuscatedStrings.fx(27975));
            this._SettingsDialog_UltraFormManager_Dock_Area_Bottom.Name = ObfuscatedStrings.fx(27975);
            // 
            // flm
            // 
            this.flm.ContainerControl = this.pnActions.ClientArea;
            this.flm.HorizontalGap = 0;
            this.flm.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.flm.VerticalGap = 0;
            // 
            // SettingsDialog
            // 
            this.AcceptButton = this.btOK;
            resources.ApplyResources(this, ObfuscatedStrings.fx(6240));
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btCancel;
            this.Controls.Add(this.SettingsDialog_Fill_Panel);
            this.Controls.Add(this._SettingsDialog_UltraFormManager_Dock_Area_Left);
            this.Controls.Add(this._SettingsDialog_UltraFormManager_Dock_Area_Right);
            this.Controls.Add(this._SettingsDialog_UltraFormManager_Dock_Area_Top);
            this.Controls.Add(this._SettingsDialog_UltraFormManager_Dock_Area_Bottom);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = ObfuscatedStrings.fx(28074);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.SettingsDialog_Load);
            this.ultraTabPageControl3.ResumeLayout(false);
            this.ultraTabPageControl4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox3)).EndInit();
            this.ultraGroupBox3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cbVerify_MD_OnChange)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbVerify_MD_BeforeSave)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbVerify_MD_AfterLoad)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbExpandTree_MD)).EndInit();
            this.ultraTabPageControl5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox7)).EndInit();
            this.ultraGroupBox7.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cbVerify_MC_BeforeSave)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbVerify_MC_AfterLoad)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbExpandTree_MC)).EndInit();
            this.ultraTabPageControl6.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox8)).EndInit();
            this.ultraGroupBox8.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cbVerify_CD_BeforeSave)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbVerify_CD_AfterLoad)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox4)).EndInit();
            this.ultraGroupBox4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cbExpandTree_CD_Ex)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbExpandTree_CD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbExpandTree_CD_0_1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbExpandTree_CD_0_0)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbExpandTree_CD_1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbExpandTree_CD_0_3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbExpandTree_CD_0_2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbExpandTree_CD_0)).EndInit();
            this.tabPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox9)).EndInit();
            this.ultraGroupBox9.ResumeLayout(false);
            this.ultraGroupBox9.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbGradient)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cpBackground2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cpBackground1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox10)).EndInit();
            this.ultraGroupBox10.ResumeLayout(false);
            this.ultraGroupBox10.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbLanguage)).EndInit();
            this.ultraTabPageControl7.ResumeLayout(false);
            this.ultraTabPageControl7.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numEdgeAngle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbAdapters)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbTripod)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cpLineColor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numLineWidth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbDifferent)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gb1)).EndInit();
            this.gb1.ResumeLayout(false);
            this.gb1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.optSel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbSelShowEdges)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numSelTransparency)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gb2)).EndInit();
            this.gb2.ResumeLayout(false);
            this.gb2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.optUns)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbUnsShowEdges)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUnsTransparency)).EndInit();
            this.ultraTabPageControl8.ResumeLayout(false);
            this.ultraTabPageControl8.PerformLayout();
            this.pnGestureEditor.ClientArea.ResumeLayout(false);
            this.pnGestureEditor.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox6)).EndInit();
            this.ultraGroupBox6.ResumeLayout(false);
            this.ultraGroupBox6.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbShift)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox5)).EndInit();
            this.ultraGroupBox5.ResumeLayout(false);
            this.ultraGroupBox5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbRButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbMButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbLButton)).EndInit();
            this.pnActions.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cbNavigationSchema)).EndInit();
            this.ultraTabPageControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.behaviorTabs)).EndInit();
            this.behaviorTabs.ResumeLayout(false);
            this.ultraTabSharedControlsPage2.ResumeLayout(false);
            this.ultraTabPageControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox2)).EndInit();
            this.ultraGroupBox2.ResumeLayout(false);
            this.ultraGroupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbPrecision)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).EndInit();
            this.ultraGroupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.optMetricSystem)).EndInit();
            this.ultraTabPageControl9.ResumeLayout(false);
            this.ultraTabPageControl9.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbOrganization)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbCopyright)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbPublisher)).EndInit();
            this.SettingsDialog_Fill_Panel.ClientArea.ResumeLayout(false);
            this.SettingsDialog_Fill_Panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.explorerBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).EndInit();
            this.tabControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.formManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.flm)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.colorValidator)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Button btOK;
        private System.Windows.Forms.Button btApply;
        private System.Windows.Forms.Button btCancel;
        private Infragistics.Win.UltraWinTabControl.UltraTabControl tabControl;
        private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage sharedControlsPage;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl tabPage1;
        private Infragistics.Win.UltraWinForm.UltraFormManager formManager;
        private Infragistics.Win.Misc.UltraPanel SettingsDialog_Fill_Panel;
        private Infragistics.Win.UltraWinForm.UltraFormDockArea _SettingsDialog_UltraFormManager_Dock_Area_Left;
        private Infragistics.Win.UltraWinForm.UltraFormDockArea _SettingsDialog_UltraFormManager_Dock_Area_Right;
        private Infragistics.Win.UltraWinForm.UltraFormDockArea _SettingsDialog_UltraFormManager_Dock_Area_Top;
        private Infragistics.Win.UltraWinForm.UltraFormDockArea _SettingsDialog_UltraFormManager_Dock_Area_Bottom;
        private Infragistics.Win.UltraWinExplorerBar.UltraExplorerBar explorerBar;
        private Infragistics.Win.UltraWinEditors.UltraColorPicker cpBackground1;
        private System.Windows.Forms.Label lbBackground1;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl tabPage2;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor cbGradient;
        private System.Windows.Forms.Label lbBackground2;
        private Infragistics.Win.UltraWinEditors.UltraColorPicker cpBackground2;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl1;
        private Infragistics.Win.UltraWinEditors.UltraOptionSet optMetricSystem;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox2;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox1;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor cbPrecision;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl2;
        private Infragistics.Win.UltraWinTabControl.UltraTabControl behaviorTabs;
        private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage2;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl3;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl4;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl5;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl6;
        private Infragistics.Win.Misc.UltraLabel lbDocumentType;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor cbExpandTree_MD;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor cbExpandTree_MC;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor cbExpandTree_CD;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor cbExpandTree_CD_0_1;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor cbExpandTree_CD_0;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor cbExpandTree_CD_1;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor cbExpandTree_CD_0_2;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor cbExpandTree_CD_0_0;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor cbExpandTree_CD_Ex;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox4;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl7;
        private Infragistics.Win.Misc.UltraLabel lbLineColor;
        private Infragistics.Win.UltraWinEditors.UltraColorPicker cpLineColor;
        private Infragistics.Win.Misc.UltraLabel lbLineWidth;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor numLineWidth;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor cbDifferent;
        private Infragistics.Win.Misc.UltraGroupBox gb1;
        private Infragistics.Win.UltraWinEditors.UltraOptionSet optSel;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor cbSelShowEdges;
        private Infragistics.Win.Misc.UltraLabel lbSelTransparency;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor numSelTransparency;
        private Infragistics.Win.Misc.UltraGroupBox gb2;
        private Infragistics.Win.UltraWinEditors.UltraOptionSet optUns;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor cbUnsShowEdges;
        private Infragistics.Win.Misc.UltraLabel lbUnsTransparency;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor numUnsTransparency;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor cbTripod;
        private Infragistics.Win.Misc.UltraLabel lbEdgeAngle;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor numEdgeAngle;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl8;
        private Infragistics.Win.Misc.UltraButton btAddSchema;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor cbNavigationSchema;
        private Infragistics.Win.Misc.UltraLabel ultraLabel2;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox5;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor cbLButton;
        private Infragistics.Win.Misc.UltraPanel pnGestureEditor;
        private Infragistics.Win.Misc.UltraButton btRemoveSchema;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor cbRButton;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor cbMButton;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox6;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor cbControl;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor cbShift;
        private Infragistics.Win.Misc.UltraPanel pnActions;
        private Infragistics.Win.Misc.UltraFlowLayoutManager flm;
        private Infragistics.Win.Misc.UltraValidator colorValidator;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl9;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor tbOrganization;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor tbEditor;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor tbCopyright;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor tbPublisher;
        private Infragistics.Win.Misc.UltraLabel lbOrganization;
        private Infragistics.Win.Misc.UltraLabel lbEditor;
        private Infragistics.Win.Misc.UltraLabel lbCopyright;
        private Infragistics.Win.Misc.UltraLabel lbPublisher;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox3;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor cbVerify_MD_OnChange;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor cbVerify_MD_BeforeSave;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor cbVerify_MD_AfterLoad;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox7;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor cbVerify_MC_BeforeSave;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor cbVerify_MC_AfterLoad;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox8;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor cbVerify_CD_BeforeSave;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor cbVerify_CD_AfterLoad;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox9;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox10;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor cbLanguage;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor cbExpandTree_CD_0_3;
        private Infragistics.Win.Misc.UltraButton btSelectTextEditor;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor cbAdapters;
    }
}
