/*
 * Lets the user choose one of three condition kinds, or none, from a list and edit the chosen
 * object in a property grid. The constructor builds the controls, then takes a clone of the
 * incoming condition and selects the list entry whose text equals its type name. Picking another
 * entry replaces the condition with a new instance, but asks first when the current one counts as
 * modified. Property grid edits set that modified flag, and a guard flag stops the selection
 * handler from running inside itself. The caller reads SelectedCondition after the form closes.
 */
using System;
using System.Text;
using System.Drawing.Design;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.Design;


namespace Infragistics.Win.Design
{
    /// <summary>
    /// A drop-down dialog used to edit an ICondition object in the grid.
    /// </summary>
    public class ConditionEditor : Form
    {
        // Component construction
        //
        #region Component construction

        /// <summary>
        /// Creates a new ConditionEditor.
        /// </summary>
        /// <param name="initialValue">The initial value of the object.</param>
        public ConditionEditor(ICondition initialValue)
        {
            InitializeComponent();

            // Must follow InitializeComponent, because it sets text on the controls created there
            // and reads from them.
            this.InitializeUI(initialValue);
        }
       
        private void InitializeUI(ICondition initialValue)
        {
            this.Text = Infragistics.Shared.SR.GetString( "LS_ConditionEditor_Title");
            
            this.lblConditions.Text = Infragistics.Shared.SR.GetString("LS_ConditionEditor_Label" );
            this.cmdOk.Text = Infragistics.Shared.SR.GetString( "LS_ConditionEditor_Ok" );
            this.cmdCancel.Text = Infragistics.Shared.SR.GetString( "LS_ConditionEditor_Cancel" );
            this.lblClassDescription.Text = string.Empty;

            // Edits go to the object Clone returns; a null or non-cloneable initial value leaves
            // the editor with no condition.
            ICloneable clonedObj = initialValue != null ? initialValue as ICloneable : null;
            this.selectedCondition = clonedObj != null ? clonedObj.Clone() as ICondition : null;

            this.propGrid.SelectedObject = this.selectedCondition;
            UpdateClassDescription();

            // add all the condition types to the list.
            //
            this.lstConditions.Items.Clear();
            // The first entry is a localized string; the other three are compared with condition
            // type names below.
            this.lstConditions.Items.Add(No_Condition_String);
            this.lstConditions.Items.Add(OperatorCondition_Name);
            this.lstConditions.Items.Add(RangeCondition_Name);
            this.lstConditions.Items.Add(ContainedInListCondition_Name);
            
            if (this.selectedCondition != null)
            {
                // Only the simple type name is compared, so a condition whose type is none of the
                // three listed leaves nothing selected.
                string conditionName = this.selectedCondition.GetType().Name;

                if (string.Equals(conditionName, OperatorCondition_Name))
                    this.lstConditions.SelectedItem = OperatorCondition_Name;
                else if (string.Equals(conditionName, RangeCondition_Name))
                    this.lstConditions.SelectedItem = RangeCondition_Name;
                else if (string.Equals(conditionName, ContainedInListCondition_Name))
                    this.lstConditions.SelectedItem = ContainedInListCondition_Name;

            }
            else
                this.lstConditions.SelectedItem = No_Condition_String;

            // With nothing selected this is null, and the prompt check in OnSelectedIndexChanged
            // treats null like empty, so it never asks.
            this.lastSelectedItem = this.lstConditions.SelectedItem as string;
            // An existing condition counts as modified, so switching away from it asks before
            // discarding it.
            this.modified = this.selectedCondition != null;

            // The handlers below are attached only after the initial selection, so setting
            // SelectedItem above does not run OnSelectedIndexChanged and replace the clone.
            this.AcceptButton = this.cmdOk;
            this.CancelButton = this.cmdCancel;

            // wire up events.
            //
            this.lstConditions.SelectedIndexChanged += new System.EventHandler(this.OnSelectedIndexChanged);
            cmdOk.Click += new System.EventHandler(this.OnButtonClick);
            propGrid.PropertyValueChanged += new PropertyValueChangedEventHandler(OnPropertyGridPropertyValueChanged);
        }

        /// OnButtonClick
        /// 
        /// <summary>
        /// Handles both the cancel and ok buttons click state, provides the result back to the calling editor.
        /// </summary>
        private void OnButtonClick(object sender, System.EventArgs e)
        {
            if (sender == this.cmdCancel)
            {
                DialogResult = DialogResult.Cancel;
                selectedCondition = null;
            }
            else
                DialogResult = DialogResult.OK;

            Close();
        }
        
        private void OnSelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Putting the previous item back after a declined prompt raises SelectedIndexChanged
            // again; this flag makes that nested call return at once instead of prompting a second
            // time.
            if ( this.isInOnSelectedIndexChanged )
                return;

            try
            {
                this.isInOnSelectedIndexChanged = true;


                ListBox list = sender as ListBox;

                string selectedItem = list.SelectedItem as string;

                ICondition objSelected = null;

                // see if they need to save off the current value
                //
                if (this.modified && !string.IsNullOrEmpty(this.lastSelectedItem))
                {
                    // Reached only when the current condition is pre-existing or edited and a
                    // previous entry is known; the prompt names that previous entry.
                    string title = Infragistics.Shared.SR.GetString("LS_ConditionEditor_Title");
                    string prompt = Infragistics.Shared.SR.GetString("LS_ConditionEditor_Prompt_Text", this.lastSelectedItem);

                    // Button2 is the default, so pressing Enter answers No and keeps the current
                    // condition.
                    DialogResult result = Infragistics.Win.UltraMessageBox.UltraMessageBoxManager.Show(prompt, title, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);

                    if (result != DialogResult.Yes)
                    {
                        // The guard flag is still set here, so the nested selection event returns
                        // without effect, and the finally block clears the flag afterwards.
                        list.SelectedItem = this.lastSelectedItem;
                        return;
                    }
                }
                this.lastSelectedItem = selectedItem;

                // Case labels must be constants, so the localized no-condition entry falls to the
                // default branch and yields null.
                switch (selectedItem)
                {
                    case OperatorCondition_Name:
                        // Each choice starts from a new instance; settings from the previous
                        // condition are not carried over.
                        objSelected = new OperatorCondition(ConditionOperator.Equals, null);
                        break;
                    case ContainedInListCondition_Name:
                        objSelected = new ContainedInListCondition();
                        break;
                    case RangeCondition_Name:
                        objSelected = new RangeCondition(null, null, null);
                        break;
                    default:
                        objSelected = null;
                        break;
                }

                this.selectedCondition = objSelected;
                // A new instance has no user edits yet, so leaving it again does not prompt until
                // the property grid changes a value.
                this.modified = false;

                this.propGrid.SelectedObject = this.selectedCondition;
                UpdateClassDescription();
            }
            finally
            {
                this.isInOnSelectedIndexChanged = false;
            }
        }

        private void OnPropertyGridPropertyValueChanged(object sender, PropertyValueChangedEventArgs e)
        {
            // Raised for any edit in the grid, so the next list change asks before discarding the
            // condition.
            this.modified = true;
        }

        private void UpdateClassDescription()
        {
            if (this.selectedCondition != null)
            {
                string name = this.selectedCondition.GetType().Name;
            
                // For a RangeCondition this builds the key LD_RangeCondition_ClassDescription, so
                // each condition type needs a matching resource string.
                string key = string.Format("LD_{0}_ClassDescription", name);

                this.lblClassDescription.Text = Infragistics.Shared.SR.GetString(key);
            }
            else
                this.lblClassDescription.Text = string.Empty;
        }

        /// <summary>
        /// Gets the newly selected ICondition object.
        /// </summary>
        public ICondition SelectedCondition
        {
            get
            {
                // Holds the clone, or the instance created by the last list change, with any grid
                // edits applied; it is null while the no-condition entry is selected.
                return this.selectedCondition;
            }
        }
        #endregion // Component construction
        
        // Overridden methods
        //
        #region Overridden methods
        /// Clean up any resources being used.
        protected override void Dispose(bool disposing)
        {
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }
        #endregion // Overridden methods
        
        #region Private Members
        //
        #region Private Members
        private const string OperatorCondition_Name	    = "OperatorCondition";
        /// <summary>
        /// These constants are both list entries and the simple type names matched against the
        /// selected condition, so they must stay equal to those class names.
        /// </summary>
        private const string RangeCondition_Name        = "RangeCondition";
        private const string ContainedInListCondition_Name = "ContainedInListCondition";
        #endregion // Private Members

        // Variables
        //
        #region Variables
        private System.Windows.Forms.Panel				pnlLeft;
        private System.Windows.Forms.Label				lblConditions;
        private System.Windows.Forms.ListBox			lstConditions;
        private System.Windows.Forms.Splitter			splitter1;
        private System.Windows.Forms.Panel				panel1;             
        private System.Windows.Forms.PropertyGrid		propGrid;
        private System.Windows.Forms.Button				cmdCancel;
        private System.Windows.Forms.Button				cmdOk;
    
        private System.Windows.Forms.Label				lblClassDescription;
    

        private static readonly string No_Condition_String = Infragistics.Shared.SR.GetString( "LS_ConditionEditor_No_Condition_String" );

        /// Required designer variable
        private System.ComponentModel.Container			components = null;

        private ICondition selectedCondition = null;
        private bool modified = false;
        private string lastSelectedItem = string.Empty;

        // Flag to avoid reentrancy in OnSelectedIndexChanged.
        // 
        private bool isInOnSelectedIndexChanged = false;
        #endregion // Variables

        // Component designer generated code
        //
        #region Component designer generated code
        
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        private void InitializeComponent()
        {
            this.pnlLeft = new System.Windows.Forms.Panel();
            this.lblClassDescription = new System.Windows.Forms.Label();
            this.lblConditions = new System.Windows.Forms.Label();
            this.lstConditions = new System.Windows.Forms.ListBox();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.panel1 = new System.Windows.Forms.Panel();
            this.propGrid = new System.Windows.Forms.PropertyGrid();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.cmdOk = new System.Windows.Forms.Button();
            this.pnlLeft.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlLeft
            // 
            this.pnlLeft.Controls.Add(this.lblClassDescription);
            this.pnlLeft.Controls.Add(this.lblConditions);
            this.pnlLeft.Controls.Add(this.lstConditions);
            this.pnlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlLeft.Location = new System.Drawing.Point(0, 0);
            this.pnlLeft.Name = "pnlLeft";
            this.pnlLeft.Size = new System.Drawing.Size(173, 284);
            this.pnlLeft.TabIndex = 5;
            // 
            // lblClassDescription
            // 
            this.lblClassDescription.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblClassDescription.Location = new System.Drawing.Point(9, 174);
            this.lblClassDescription.Name = "lblClassDescription";
            this.lblClassDescription.Size = new System.Drawing.Size(155, 101);
            this.lblClassDescription.TabIndex = 4;
            this.lblClassDescription.Text = "lblClassDescription";
            // 
            // lblConditions
            // 
            this.lblConditions.AutoSize = true;
            this.lblConditions.Location = new System.Drawing.Point(9, 9);
            this.lblConditions.Name = "lblConditions";
            this.lblConditions.Size = new System.Drawing.Size(66, 13);
            this.lblConditions.TabIndex = 3;
            this.lblConditions.Text = "lblConditions";
            // 
            // lstConditions
            // 
            this.lstConditions.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lstConditions.FormattingEnabled = true;
            this.lstConditions.IntegralHeight = false;
            this.lstConditions.Location = new System.Drawing.Point(9, 25);
            this.lstConditions.Name = "lstConditions";
            this.lstConditions.Size = new System.Drawing.Size(156, 146);
            this.lstConditions.TabIndex = 2;
            // 
            // splitter1
            // 
            this.splitter1.BackColor = System.Drawing.SystemColors.Control;
            this.splitter1.Location = new System.Drawing.Point(173, 0);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(1, 284);
            this.splitter1.TabIndex = 6;
            this.splitter1.TabStop = false;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.propGrid);
            this.panel1.Controls.Add(this.cmdCancel);
            this.panel1.Controls.Add(this.cmdOk);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(174, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(230, 284);
            this.panel1.TabIndex = 7;
            // 
            // propGrid
            // 
            this.propGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.propGrid.Location = new System.Drawing.Point(6, 3);
            this.propGrid.Name = "propGrid";
            this.propGrid.Size = new System.Drawing.Size(221, 231);
            this.propGrid.TabIndex = 10;
            // 
            // cmdCancel
            // 
            this.cmdCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Location = new System.Drawing.Point(143, 249);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(75, 23);
            this.cmdCancel.TabIndex = 9;
            this.cmdCancel.Text = "Cancel";
            this.cmdCancel.UseVisualStyleBackColor = true;
            // 
            // cmdOk
            // 
            this.cmdOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdOk.Location = new System.Drawing.Point(62, 249);
            this.cmdOk.Name = "cmdOk";
            this.cmdOk.Size = new System.Drawing.Size(75, 23);
            this.cmdOk.TabIndex = 8;
            this.cmdOk.Text = "Ok";
            this.cmdOk.UseVisualStyleBackColor = true;
            // 
            // ConditionEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(404, 284);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.pnlLeft);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.MinimumSize = new System.Drawing.Size(420, 300);
            this.Name = "ConditionEditor";
            this.ShowInTaskbar = false;
            this.Text = "ICondition Property Editor";
            this.pnlLeft.ResumeLayout(false);
            this.pnlLeft.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion // Component designer generated code
        #endregion // Private Members
    }
}
