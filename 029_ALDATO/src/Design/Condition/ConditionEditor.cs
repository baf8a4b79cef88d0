/*
 * A dialog for editing a condition expression as infix text in a syntax-highlighted editor, while
 * callers pass it in and read it back in postfix form. Setting Expression converts postfix to
 * infix through ConditionConverter.MakeInfix and fills the editor. Reading Expression converts the
 * editor text with MakePostfix and throws if there are parse errors, which are kept in _errors.
 * SetAxisNames fills a side list, and double-clicking an item inserts its name at the caret.
 * Unless DialogResult is Cancel, closing reads Expression as a check and keeps the form open when
 * conversion fails.
 */
namespace ALDATO.Design.Condition {
    public class ConditionEditor : System.Windows.Forms.Form {
        /// <summary>
        /// Autocomplete popup bound to tb. It offers the fixed keyword list while typing, and
        /// tb_KeyDown also opens it after a period.
        /// </summary>
        FastColoredTextBoxNS.AutocompleteMenu acMenu;
        /// <summary>
        /// Errors from the latest Expression get or set. FormClosing shows the first entry after a
        /// failed conversion.
        /// </summary>
        ParseErrors _errors;

        private System.ComponentModel.IContainer components;

        private Infragistics.Win.UltraWinForm.UltraFormManager formManager;

        private Infragistics.Win.Misc.UltraPanel ConditionEditor_Fill_Panel;
        private Infragistics.Win.UltraWinForm.UltraFormDockArea _ConditionEditor_UltraFormManager_Dock_Area_Left;

        private Infragistics.Win.UltraWinForm.UltraFormDockArea _ConditionEditor_UltraFormManager_Dock_Area_Right;

        private Infragistics.Win.UltraWinForm.UltraFormDockArea _ConditionEditor_UltraFormManager_Dock_Area_Top;

        private Infragistics.Win.UltraWinForm.UltraFormDockArea _ConditionEditor_UltraFormManager_Dock_Area_Bottom;

        private Infragistics.Win.Misc.UltraSplitter splitter;
        private Infragistics.Win.UltraWinListView.UltraListView axisNameList;
        private Infragistics.Win.Misc.UltraPanel toolPanel;
        private System.Windows.Forms.Button btOK;
        private System.Windows.Forms.Button btCancel;
        private FastColoredTextBoxNS.FastColoredTextBox tb;

        public ConditionEditor() {
            InitializeComponent();

            tb.Language = FastColoredTextBoxNS.Language.Custom;
            // The description XML is read from the assembly of the method that called this
            // constructor, so that assembly must embed the resource under this name.
            System.Reflection.Assembly myAssembly = System.Reflection.Assembly.GetCallingAssembly();
            System.Xml.XmlDocument xmlDoc = new System.Xml.XmlDocument();
            xmlDoc.Load(myAssembly.GetManifestResourceStream("ALDATO.Properties.ConditionDesc.xml"));
            tb.Description = xmlDoc;

            tb.HighlightingRangeType = FastColoredTextBoxNS.HighlightingRangeType.AllTextRange;
            acMenu = new FastColoredTextBoxNS.AutocompleteMenu(tb);
            // Fragments of two or more characters open the popup. The pattern counts dots, colons
            // and comparison symbols as part of a fragment, the same as tb_KeyDown's pattern.
            acMenu.MinFragmentLength = 2;
            acMenu.SearchPattern = @"[\w\.:=!<>]";
            string[] keywords = { "area", "Axis", "File", "Polygon", "Rectangle" };
            acMenu.Items.SetAutocompleteItems(keywords);

        }

        public ParseErrors Errors {
            get {
                return this._errors;
            }
            set {
                this._errors = value;
            }
        }


        public string Expression {
            get {
                // Replaced at once by the converter's result, which holds the errors for the
                // current text.
                this._errors = new ParseErrors();
                string infix = tb.Text;
                string postfix;
                this._errors = ConditionConverter.MakePostfix(infix, out postfix);
                // Callers must catch ApplicationException and read Errors to get the messages.
                if ( this._errors.Count != 0 ) {
                    throw new System.ApplicationException();
                }
                return postfix;
            }
            set {
                this._errors = new ParseErrors();
                string infix;
                string postfix = value;
                // MakeInfix takes the infix out parameter first. On errors the setter throws
                // before touching tb, so the editor text stays unchanged.
                this._errors = ConditionConverter.MakeInfix(out infix, postfix);
                if ( this._errors.Count != 0 ) {
                    throw new System.ArgumentException();
                }
                tb.Text = infix;
            }
        }

        public void SetAxisNames(
            System.Collections.Generic.IEnumerable<string> names
        ) {
            // Keys are Axis1, Axis2, … in enumeration order. For example, names {"X","Y"} give
            // keys Axis1 and Axis2, with the names as item values, so duplicate names still get
            // distinct keys.
            int idx = 0;
            foreach ( string name in names ) {
                this.axisNameList.Items.Add(
                    string.Format( "Axis{0}", ++idx )
                    , name
                ).Appearance.Image = ALDATO.TreeNodes.TN.GetImageForType( typeof(gdml.Nodes.V01_00.CtrlAxis), false, false, false );
            }
        }

        private void axisNameList_ItemDoubleClick(
            object sender
            , Infragistics.Win.UltraWinListView.ItemDoubleClickEventArgs e
        ) {
            // The item text goes through ParseNode.Name.Quote before it is inserted at the caret.
            string axisname = ParseNode.Name.Quote( e.Item.Text );
            tb.InsertText( axisname );
        }

        private void ConditionEditor_FormClosing(
            object sender
            , System.Windows.Forms.FormClosingEventArgs e
        ) {
            // Cancel skips validation, so the user can always leave, even with invalid text.
            if ( this.DialogResult == System.Windows.Forms.DialogResult.Cancel ) {
                return;
            }
            try {
                // The converted value is discarded. Reading the property only validates the text
                // and refreshes _errors.
                string infix = this.Expression;
            }
            catch ( System.ApplicationException ) {
                System.Windows.Forms.MessageBox.Show(
                    this
                    , _errors[0].Message
                    , ALDATO.Properties.Resources.AppName
                    , System.Windows.Forms.MessageBoxButtons.OK
                    , System.Windows.Forms.MessageBoxIcon.Error
                );
                // Cancelling the close keeps the dialog open so the user can correct the text.
                e.Cancel = true;
            }
        }

        private void tb_KeyDown(
            object sender
            , System.Windows.Forms.KeyEventArgs e
        ) {
            // Only acts when there is a bare caret and no selection.
            if ( tb.Selection.Start != tb.Selection.End ) {
                return;
            }
            if ( e.KeyData == System.Windows.Forms.Keys.OemPeriod || e.KeyData == System.Windows.Forms.Keys.Decimal ) {
                FastColoredTextBoxNS.Range r = tb.Selection.GetFragment( @"[\w\.:=!<>]" );
                // The menu opens only if the fragment before the caret is non-empty, ends at the
                // caret, doesn't start with a period or colon, and contains no "==". For example,
                // "Axis1" then a period opens it, but ".x" or "a==b" do not.
                if ( r.Text.Length == 0 || r.End != tb.Selection.Start || System.Text.RegularExpressions.Regex.IsMatch( r.Text, @"^[\.:]" ) || r.Text.Contains(@"==") ) {
                    return;
                }
                acMenu.Show( true );
                e.Handled = true;
            }  

        }

        private void toolPanel_DoubleClickClient(object sender, System.EventArgs e) {

        }
        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing ) {
            // components holds only formManager, which InitializeComponent creates with this
            // container.
            if ( disposing ) {
                if ( components != null ) {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ALDATO.Design.Condition.ConditionEditor));
            this.ConditionEditor_Fill_Panel = new Infragistics.Win.Misc.UltraPanel();
            this.tb = new FastColoredTextBoxNS.FastColoredTextBox();
            this.splitter = new Infragistics.Win.Misc.UltraSplitter();
            this.axisNameList = new Infragistics.Win.UltraWinListView.UltraListView();
            this.toolPanel = new Infragistics.Win.Misc.UltraPanel();
            this.btOK = new System.Windows.Forms.Button();
            this.btCancel = new System.Windows.Forms.Button();
            this.formManager = new Infragistics.Win.UltraWinForm.UltraFormManager(this.components);
            this._ConditionEditor_UltraFormManager_Dock_Area_Left = new Infragistics.Win.UltraWinForm.UltraFormDockArea();
            this._ConditionEditor_UltraFormManager_Dock_Area_Right = new Infragistics.Win.UltraWinForm.UltraFormDockArea();
            this._ConditionEditor_UltraFormManager_Dock_Area_Top = new Infragistics.Win.UltraWinForm.UltraFormDockArea();
            this._ConditionEditor_UltraFormManager_Dock_Area_Bottom = new Infragistics.Win.UltraWinForm.UltraFormDockArea();
            this.ConditionEditor_Fill_Panel.ClientArea.SuspendLayout();
            this.ConditionEditor_Fill_Panel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.axisNameList)).BeginInit();
            this.toolPanel.ClientArea.SuspendLayout();
            this.toolPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.formManager)).BeginInit();
            this.SuspendLayout();
            // 
            // ConditionEditor_Fill_Panel
            // 
            resources.ApplyResources(this.ConditionEditor_Fill_Panel, "_Fill_Panel");
            // 
            // ConditionEditor_Fill_Panel.ClientArea
            // 
            resources.ApplyResources(this.ConditionEditor_Fill_Panel.ClientArea, "_Fill_Panel.ClientArea");
            this.ConditionEditor_Fill_Panel.ClientArea.Controls.Add(this.tb);
            this.ConditionEditor_Fill_Panel.ClientArea.Controls.Add(this.splitter);
            this.ConditionEditor_Fill_Panel.ClientArea.Controls.Add(this.axisNameList);
            this.ConditionEditor_Fill_Panel.ClientArea.Controls.Add(this.toolPanel);
            this.ConditionEditor_Fill_Panel.Cursor = System.Windows.Forms.Cursors.Default;
            this.ConditionEditor_Fill_Panel.Name = "_Fill_Panel";
            // 
            // tb
            // 
            resources.ApplyResources(this.tb, "tb");
            this.tb.AutoIndent = false;
            this.tb.BackBrush = null;
            this.tb.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.tb.DisabledColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.tb.Name = "tb";
            this.tb.Paddings = new System.Windows.Forms.Padding(0);
            this.tb.SelectionColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(255)))));
            this.tb.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tb_KeyDown);
            // 
            // splitter
            // 
            resources.ApplyResources(this.splitter, "splitter");
            this.splitter.BackColor = System.Drawing.SystemColors.Control;
            this.splitter.CollapseUIType = Infragistics.Win.Misc.CollapseUIType.None;
            this.splitter.Name = "splitter";
            this.splitter.RestoreExtent = 150;
            // 
            // axisNameList
            // 
            resources.ApplyResources(this.axisNameList, "axisNameList");
            this.axisNameList.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            this.axisNameList.ItemSettings.AllowEdit = Infragistics.Win.DefaultableBoolean.False;
            this.axisNameList.ItemSettings.SelectionType = Infragistics.Win.UltraWinListView.SelectionType.Single;
            this.axisNameList.MainColumn.AllowMoving = Infragistics.Win.DefaultableBoolean.False;
            this.axisNameList.MainColumn.AllowSizing = Infragistics.Win.DefaultableBoolean.False;
            this.axisNameList.MainColumn.AutoSizeMode = Infragistics.Win.UltraWinListView.ColumnAutoSizeMode.AllItemsAndHeader;
            this.axisNameList.MainColumn.Text = resources.GetString("axisNameList.MainColumn.Text");
            this.axisNameList.Name = "axisNameList";
            this.axisNameList.View = Infragistics.Win.UltraWinListView.UltraListViewStyle.List;
            this.axisNameList.ViewSettingsDetails.FullRowSelect = true;
            this.axisNameList.ItemDoubleClick += new Infragistics.Win.UltraWinListView.ItemDoubleClickEventHandler(this.axisNameList_ItemDoubleClick);
            // 
            // toolPanel
            // 
            resources.ApplyResources(this.toolPanel, "toolPanel");
            // 
            // toolPanel.ClientArea
            // 
            resources.ApplyResources(this.toolPanel.ClientArea, "toolPanel.ClientArea");
            this.toolPanel.ClientArea.Controls.Add(this.btOK);
            this.toolPanel.ClientArea.Controls.Add(this.btCancel);
            this.toolPanel.Name = "toolPanel";
            this.toolPanel.DoubleClickClient += new System.EventHandler(this.toolPanel_DoubleClickClient);
            // 
            // btOK
            // 
            resources.ApplyResources(this.btOK, "btOK");
            this.btOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btOK.Name = "btOK";
            this.btOK.UseVisualStyleBackColor = true;
            // 
            // btCancel
            // 
            resources.ApplyResources(this.btCancel, "btCancel");
            this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btCancel.Name = "btCancel";
            this.btCancel.UseVisualStyleBackColor = true;
            // 
            // formManager
            // 
            this.formManager.Form = this;
            this.formManager.FormStyleSettings.FormDisplayStyle = Infragistics.Win.UltraWinToolbars.FormDisplayStyle.RoundedSizable;
            this.formManager.FormStyleSettings.IsGlassSupported = true;
            this.formManager.FormStyleSettings.Style = Infragistics.Win.UltraWinForm.UltraFormStyle.WindowsVista;
            // 
            // _ConditionEditor_UltraFormManager_Dock_Area_Left
            // 
            resources.ApplyResources(this._ConditionEditor_UltraFormManager_Dock_Area_Left, "_ConditionEditor_UltraFormManager_Dock_Area_Left");
            this._ConditionEditor_UltraFormManager_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._ConditionEditor_UltraFormManager_Dock_Area_Left.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(233)))), ((int)(((byte)(245)))));
            this._ConditionEditor_UltraFormManager_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinForm.DockedPosition.Left;
            this._ConditionEditor_UltraFormManager_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
            this._ConditionEditor_UltraFormManager_Dock_Area_Left.FormManager = this.formManager;
            this._ConditionEditor_UltraFormManager_Dock_Area_Left.InitialResizeAreaExtent = 8;
            this._ConditionEditor_UltraFormManager_Dock_Area_Left.Name = "_ConditionEditor_UltraFormManager_Dock_Area_Left";
            // 
            // _ConditionEditor_UltraFormManager_Dock_Area_Right
            // 
            resources.ApplyResources(this._ConditionEditor_UltraFormManager_Dock_Area_Right, "_ConditionEditor_UltraFormManager_Dock_Area_Right");
            this._ConditionEditor_UltraFormManager_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._ConditionEditor_UltraFormManager_Dock_Area_Right.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(233)))), ((int)(((byte)(245)))));
            this._ConditionEditor_UltraFormManager_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinForm.DockedPosition.Right;
            this._ConditionEditor_UltraFormManager_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
            this._ConditionEditor_UltraFormManager_Dock_Area_Right.FormManager = this.formManager;
            this._ConditionEditor_UltraFormManager_Dock_Area_Right.InitialResizeAreaExtent = 8;
            this._ConditionEditor_UltraFormManager_Dock_Area_Right.Name = "_ConditionEditor_UltraFormManager_Dock_Area_Right";
            // 
            // _ConditionEditor_UltraFormManager_Dock_Area_Top
            // 
            resources.ApplyResources(this._ConditionEditor_UltraFormManager_Dock_Area_Top, "_ConditionEditor_UltraFormManager_Dock_Area_Top");
            this._ConditionEditor_UltraFormManager_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._ConditionEditor_UltraFormManager_Dock_Area_Top.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(233)))), ((int)(((byte)(245)))));
            this._ConditionEditor_UltraFormManager_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinForm.DockedPosition.Top;
            this._ConditionEditor_UltraFormManager_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
            this._ConditionEditor_UltraFormManager_Dock_Area_Top.FormManager = this.formManager;
            this._ConditionEditor_UltraFormManager_Dock_Area_Top.Name = "_ConditionEditor_UltraFormManager_Dock_Area_Top";
            // 
            // _ConditionEditor_UltraFormManager_Dock_Area_Bottom
            // 
            resources.ApplyResources(this._ConditionEditor_UltraFormManager_Dock_Area_Bottom, "_ConditionEditor_UltraFormManager_Dock_Area_Bottom");
            this._ConditionEditor_UltraFormManager_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._ConditionEditor_UltraFormManager_Dock_Area_Bottom.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(233)))), ((int)(((byte)(245)))));
            this._ConditionEditor_UltraFormManager_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinForm.DockedPosition.Bottom;
            this._ConditionEditor_UltraFormManager_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
            this._ConditionEditor_UltraFormManager_Dock_Area_Bottom.FormManager = this.formManager;
            this._ConditionEditor_UltraFormManager_Dock_Area_Bottom.InitialResizeAreaExtent = 8;
            this._ConditionEditor_UltraFormManager_Dock_Area_Bottom.Name = "_ConditionEditor_UltraFormManager_Dock_Area_Bottom";
            // 
            // ConditionEditor
            // 
            this.AcceptButton = this.btOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ConditionEditor_Fill_Panel);
            this.Controls.Add(this._ConditionEditor_UltraFormManager_Dock_Area_Left);
            this.Controls.Add(this._ConditionEditor_UltraFormManager_Dock_Area_Right);
            this.Controls.Add(this._ConditionEditor_UltraFormManager_Dock_Area_Top);
            this.Controls.Add(this._ConditionEditor_UltraFormManager_Dock_Area_Bottom);
            this.MinimizeBox = false;
            this.Name = "ConditionEditor";
            this.ShowInTaskbar = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ConditionEditor_FormClosing);
            this.ConditionEditor_Fill_Panel.ClientArea.ResumeLayout(false);
            this.ConditionEditor_Fill_Panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.axisNameList)).EndInit();
            this.toolPanel.ClientArea.ResumeLayout(false);
            this.toolPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.formManager)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

    }
}
