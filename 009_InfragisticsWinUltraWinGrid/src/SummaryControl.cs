/*
 * A column-summary picker for the grid. For one column it shows either check boxes, allowing
 * several summaries, or radio buttons, allowing one summary, chosen by the column's
 * SingleSummariesOnly flag. Each time it becomes visible it marks the summaries already in the
 * band's collection and enables only the types that suit the column's data type.
 * SynchronizeSummaries then writes the selection back, adding or removing one SummarySettings per
 * type through SyncSummaryWithCheckBox. Images and the icon come from a lazily built
 * SummaryDialogSettings tied to the column's layout, and style changes pass through virtual Assign
 * methods so a subclass can restyle controls it adds itself.
 */
#region Using directives
using System;

using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;  

using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win;
#endregion //Using directives

namespace Infragistics.Win.UltraWinGrid
{
	internal class SummaryControl : UserControl
	{
		#region Member Variables

		/// <summary>
		/// The column whose summaries are read and written; the VisibleChanged handler,
		/// SynchronizeSummaries and DialogSettings all reach it through the Column property.
		/// </summary>
		private UltraGridColumn column		= null;
		/// <summary>
		/// Starts true, but the UseAppStyling setter only calls AssignUseAppStyling on a change, so
		/// the styler keeps its own ApplyAppStyling value until this is first set to false.
		/// </summary>
		private bool useAppStyling			= true;

		private string styleLibraryName;
		private string styleSetName;

		/// <summary>
		/// Created on the first read of DialogSettings and disposed in Dispose; it backs the image
		/// and icon properties below.
		/// </summary>
		private SummaryDialogSettings	dialogSettings;

		/// <summary>
		/// The Assign methods set this styler's default library name, style set name and
		/// ApplyAppStyling mode.
		/// </summary>
		protected Infragistics.Win.AppStyling.Runtime.InboxControlStyler inboxControlStyler1;

		private System.ComponentModel.IContainer components;
		protected System.Windows.Forms.Panel backgroundPanel;
		protected System.Windows.Forms.Button cancelButton;
		protected System.Windows.Forms.Button okButton;
		/// <summary>
		/// Holds the five check boxes and is visible only when the column allows several summaries.
		/// </summary>
		protected System.Windows.Forms.Panel panelCheckboxes;
		/// <summary>
		/// Holds the six radio buttons and is visible instead of panelCheckboxes when the column
		/// allows a single summary.
		/// </summary>
		protected System.Windows.Forms.Panel panelRadios;
		protected System.Windows.Forms.CheckBox sumCheckBox;
		protected System.Windows.Forms.CheckBox averageCheckBox;
		protected System.Windows.Forms.CheckBox maximumCheckBox;
		protected System.Windows.Forms.CheckBox minimumCheckBox;
		protected System.Windows.Forms.CheckBox countCheckBox;
		/// <summary>
		/// Has no summary type of its own: when it is checked the other five radios are unchecked,
		/// so SynchronizeSummaries removes every summary type for the column.
		/// </summary>
		protected System.Windows.Forms.RadioButton noneRadio;
		protected System.Windows.Forms.RadioButton sumRadio;
		protected System.Windows.Forms.RadioButton minimumRadio;
		protected System.Windows.Forms.RadioButton maximumRadio;
		protected System.Windows.Forms.RadioButton countRadio;
		protected System.Windows.Forms.RadioButton averageRadio;
		#endregion //Member Variables		

		#region Constructor
		public SummaryControl(UltraGridColumn column)
		{
			// Must run before InitializeDialogStrings, which writes text to the controls created
			// here.
			this.InitializeComponent();
			
			this.InitializeDialogStrings();

			// Stored after the controls exist; nothing in the constructor reads it, and the first
			// use comes when the control is shown.
			this.column		= column;	
	
			// Checked states, enabled states and images are rebuilt on every visibility change
			// rather than once here, so they follow the collection as it stands each time.
			this.VisibleChanged	+= new EventHandler(SummaryControl_VisibleChanged);
		}
		#endregion //Constructor

		#region Dispose

		protected override void Dispose( bool disposing )
		{
			// Container components are freed only on an explicit dispose, while the dialog
			// settings are disposed on either path and then cleared, so a repeated call skips
			// them.
			if ( disposing && this.components != null )
				this.components.Dispose();

			if ( this.dialogSettings != null )
			{
				this.dialogSettings.Dispose();
				this.dialogSettings = null;
			}

			base.Dispose( disposing );
		}

		#endregion //Dispose

		#region InitializeComponent

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SummaryControl));
			this.inboxControlStyler1 = new Infragistics.Win.AppStyling.Runtime.InboxControlStyler(this.components);
			this.backgroundPanel = new System.Windows.Forms.Panel();
			this.panelCheckboxes = new System.Windows.Forms.Panel();
			this.sumCheckBox = new System.Windows.Forms.CheckBox();
			this.averageCheckBox = new System.Windows.Forms.CheckBox();
			this.maximumCheckBox = new System.Windows.Forms.CheckBox();
			this.minimumCheckBox = new System.Windows.Forms.CheckBox();
			this.countCheckBox = new System.Windows.Forms.CheckBox();
			this.cancelButton = new System.Windows.Forms.Button();
			this.okButton = new System.Windows.Forms.Button();
			this.panelRadios = new System.Windows.Forms.Panel();
			this.noneRadio = new System.Windows.Forms.RadioButton();
			this.sumRadio = new System.Windows.Forms.RadioButton();
			this.minimumRadio = new System.Windows.Forms.RadioButton();
			this.maximumRadio = new System.Windows.Forms.RadioButton();
			this.countRadio = new System.Windows.Forms.RadioButton();
			this.averageRadio = new System.Windows.Forms.RadioButton();
			((System.ComponentModel.ISupportInitialize)(this.inboxControlStyler1)).BeginInit();
			this.backgroundPanel.SuspendLayout();
			this.panelCheckboxes.SuspendLayout();
			this.panelRadios.SuspendLayout();
			this.SuspendLayout();
			// 
			// backgroundPanel
			// 
			resources.ApplyResources(this.backgroundPanel, "backgroundPanel");
			this.backgroundPanel.Controls.Add(this.panelCheckboxes);
			this.backgroundPanel.Controls.Add(this.cancelButton);
			this.backgroundPanel.Controls.Add(this.okButton);
			this.backgroundPanel.Controls.Add(this.panelRadios);
			this.backgroundPanel.Name = "backgroundPanel";
			this.inboxControlStyler1.SetInboxControlStyleSettings(this.backgroundPanel, new Infragistics.Win.AppStyling.Runtime.InboxControlStyleSettings(Infragistics.Win.DefaultableBoolean.Default));
			// 
			// panelCheckboxes
			// 
			resources.ApplyResources(this.panelCheckboxes, "panelCheckboxes");
			this.panelCheckboxes.BackColor = System.Drawing.Color.Transparent;
			this.panelCheckboxes.Controls.Add(this.sumCheckBox);
			this.panelCheckboxes.Controls.Add(this.averageCheckBox);
			this.panelCheckboxes.Controls.Add(this.maximumCheckBox);
			this.panelCheckboxes.Controls.Add(this.minimumCheckBox);
			this.panelCheckboxes.Controls.Add(this.countCheckBox);
			this.panelCheckboxes.Name = "panelCheckboxes";
			this.inboxControlStyler1.SetInboxControlStyleSettings(this.panelCheckboxes, new Infragistics.Win.AppStyling.Runtime.InboxControlStyleSettings(Infragistics.Win.DefaultableBoolean.False));
			// 
			// sumCheckBox
			// 
			resources.ApplyResources(this.sumCheckBox, "sumCheckBox");
			this.sumCheckBox.Name = "sumCheckBox";
			this.inboxControlStyler1.SetInboxControlStyleSettings(this.sumCheckBox, new Infragistics.Win.AppStyling.Runtime.InboxControlStyleSettings(Infragistics.Win.DefaultableBoolean.Default));
			// 
			// averageCheckBox
			// 
			resources.ApplyResources(this.averageCheckBox, "averageCheckBox");
			this.averageCheckBox.Name = "averageCheckBox";
			this.inboxControlStyler1.SetInboxControlStyleSettings(this.averageCheckBox, new Infragistics.Win.AppStyling.Runtime.InboxControlStyleSettings(Infragistics.Win.DefaultableBoolean.Default));
			// 
			// maximumCheckBox
			// 
			resources.ApplyResources(this.maximumCheckBox, "maximumCheckBox");
			this.maximumCheckBox.Name = "maximumCheckBox";
			this.inboxControlStyler1.SetInboxControlStyleSettings(this.maximumCheckBox, new Infragistics.Win.AppStyling.Runtime.InboxControlStyleSettings(Infragistics.Win.DefaultableBoolean.Default));
			// 
			// minimumCheckBox
			// 
			resources.ApplyResources(this.minimumCheckBox, "minimumCheckBox");
			this.minimumCheckBox.Name = "minimumCheckBox";
			this.inboxControlStyler1.SetInboxControlStyleSettings(this.minimumCheckBox, new Infragistics.Win.AppStyling.Runtime.InboxControlStyleSettings(Infragistics.Win.DefaultableBoolean.Default));
			// 
			// countCheckBox
			// 
			resources.ApplyResources(this.countCheckBox, "countCheckBox");
			this.countCheckBox.Name = "countCheckBox";
			this.inboxControlStyler1.SetInboxControlStyleSettings(this.countCheckBox, new Infragistics.Win.AppStyling.Runtime.InboxControlStyleSettings(Infragistics.Win.DefaultableBoolean.Default));
			// 
			// cancelButton
			// 
			resources.ApplyResources(this.cancelButton, "cancelButton");
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Name = "cancelButton";
			this.inboxControlStyler1.SetInboxControlStyleSettings(this.cancelButton, new Infragistics.Win.AppStyling.Runtime.InboxControlStyleSettings(Infragistics.Win.DefaultableBoolean.Default));
			// 
			// okButton
			// 
			resources.ApplyResources(this.okButton, "okButton");
			this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.okButton.Name = "okButton";
			this.inboxControlStyler1.SetInboxControlStyleSettings(this.okButton, new Infragistics.Win.AppStyling.Runtime.InboxControlStyleSettings(Infragistics.Win.DefaultableBoolean.Default));
			// 
			// panelRadios
			// 
			resources.ApplyResources(this.panelRadios, "panelRadios");
			this.panelRadios.BackColor = System.Drawing.Color.Transparent;
			this.panelRadios.Controls.Add(this.noneRadio);
			this.panelRadios.Controls.Add(this.sumRadio);
			this.panelRadios.Controls.Add(this.minimumRadio);
			this.panelRadios.Controls.Add(this.maximumRadio);
			this.panelRadios.Controls.Add(this.countRadio);
			this.panelRadios.Controls.Add(this.averageRadio);
			this.panelRadios.Name = "panelRadios";
			this.inboxControlStyler1.SetInboxControlStyleSettings(this.panelRadios, new Infragistics.Win.AppStyling.Runtime.InboxControlStyleSettings(Infragistics.Win.DefaultableBoolean.False));
			// 
			// noneRadio
			// 
			resources.ApplyResources(this.noneRadio, "noneRadio");
			this.noneRadio.Name = "noneRadio";
			this.inboxControlStyler1.SetInboxControlStyleSettings(this.noneRadio, new Infragistics.Win.AppStyling.Runtime.InboxControlStyleSettings(Infragistics.Win.DefaultableBoolean.Default));
			// 
			// sumRadio
			// 
			resources.ApplyResources(this.sumRadio, "sumRadio");
			this.sumRadio.Name = "sumRadio";
			this.inboxControlStyler1.SetInboxControlStyleSettings(this.sumRadio, new Infragistics.Win.AppStyling.Runtime.InboxControlStyleSettings(Infragistics.Win.DefaultableBoolean.Default));
			// 
			// minimumRadio
			// 
			resources.ApplyResources(this.minimumRadio, "minimumRadio");
			this.minimumRadio.Name = "minimumRadio";
			this.inboxControlStyler1.SetInboxControlStyleSettings(this.minimumRadio, new Infragistics.Win.AppStyling.Runtime.InboxControlStyleSettings(Infragistics.Win.DefaultableBoolean.Default));
			// 
			// maximumRadio
			// 
			resources.ApplyResources(this.maximumRadio, "maximumRadio");
			this.maximumRadio.Name = "maximumRadio";
			this.inboxControlStyler1.SetInboxControlStyleSettings(this.maximumRadio, new Infragistics.Win.AppStyling.Runtime.InboxControlStyleSettings(Infragistics.Win.DefaultableBoolean.Default));
			// 
			// countRadio
			// 
			resources.ApplyResources(this.countRadio, "countRadio");
			this.countRadio.Name = "countRadio";
			this.inboxControlStyler1.SetInboxControlStyleSettings(this.countRadio, new Infragistics.Win.AppStyling.Runtime.InboxControlStyleSettings(Infragistics.Win.DefaultableBoolean.Default));
			// 
			// averageRadio
			// 
			resources.ApplyResources(this.averageRadio, "averageRadio");
			this.averageRadio.Name = "averageRadio";
			this.inboxControlStyler1.SetInboxControlStyleSettings(this.averageRadio, new Infragistics.Win.AppStyling.Runtime.InboxControlStyleSettings(Infragistics.Win.DefaultableBoolean.Default));
			// 
			// SummaryControl
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.Controls.Add(this.backgroundPanel);
			this.Name = "SummaryControl";
			this.inboxControlStyler1.SetInboxControlStyleSettings(this, new Infragistics.Win.AppStyling.Runtime.InboxControlStyleSettings(Infragistics.Win.DefaultableBoolean.Default));
			((System.ComponentModel.ISupportInitialize)(this.inboxControlStyler1)).EndInit();
			this.backgroundPanel.ResumeLayout(false);
			this.panelCheckboxes.ResumeLayout(false);
			this.panelRadios.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion //InitializeComponent

		#region Protected Methods

		#region AssignStyleLibraryName

		/// <summary>
		/// Virtual so a subclass can pass the name on to controls it adds; called only from the
		/// StyleLibraryName setter when the name changes.
		/// </summary>
		protected virtual void AssignStyleLibraryName( string libraryName )
		{
			this.inboxControlStyler1.DefaultStyleLibraryName = libraryName;
		}

		#endregion //AssignStyleLibraryName

		#region AssignStyleSetName

		/// <summary>
		/// Called only from the StyleSetName setter when the name changes, and overridable in the
		/// same way as AssignStyleLibraryName.
		/// </summary>
		protected virtual void AssignStyleSetName( string styleSetName )
		{
			this.inboxControlStyler1.DefaultStyleSetName = styleSetName;
		}

		#endregion //AssignStyleSetName

		#region AssignUseAppStyling

		protected virtual void AssignUseAppStyling( bool useAppStyling )
		{
			// True makes the dialog follow the other app-styling-enabled controls; false applies the
			// inbox form defaults.
			if (useAppStyling)
				this.inboxControlStyler1.ApplyAppStyling = Infragistics.Win.AppStyling.Runtime.ApplyAppStyling.SameAsOtherAppStylingEnabledControls;
			else
				this.inboxControlStyler1.ApplyAppStyling = Infragistics.Win.AppStyling.Runtime.ApplyAppStyling.InboxFormDefaults;
		}

		#endregion //AssignUseAppStyling

		#region InitializeDialogStrings()
		/// <summary>
		/// Sets up the default strings for the dialog.
		/// </summary>
		protected virtual void InitializeDialogStrings()
		{
			// averagecheckbox
			//
			this.averageCheckBox.Text = SR.GetString("SummaryDialogAverage");
			// countCheckbox
			//
			this.countCheckBox.Text = SR.GetString("SummaryDialogCount");
			// maximumCheckbox
			//
			this.maximumCheckBox.Text = SR.GetString("SummaryDialogMaximum");
			// minimumCheckbox
			//
			this.minimumCheckBox.Text = SR.GetString("SummaryDialogMinimum");
			// OK button
			//
			this.okButton.Text = SR.GetString("SummaryDialog_Button_OK");
			// sum checkbox
			//
			this.sumCheckBox.Text = SR.GetString("SummaryDialogSum");
			// Cancel button
			//
			this.cancelButton.Text = SR.GetString("SummaryDialog_Button_Cancel");
			// title text
			//
			this.Text = SR.GetString("LDR_SelectSummaries");

			// Initialize the radio buttons
			this.averageRadio.Text = SR.GetString("SummaryDialogAverage");
			this.countRadio.Text = SR.GetString("SummaryDialogCount");
			this.maximumRadio.Text = SR.GetString("SummaryDialogMaximum");
			this.minimumRadio.Text = SR.GetString("SummaryDialogMinimum");
			this.sumRadio.Text = SR.GetString("SummaryDialogSum");
			this.noneRadio.Text = SR.GetString("SummaryDialogNone");

			// The title text doubles as the control's accessible name. Each check box and radio
			// below likewise reuses its visible text as its accessible name, and each matching
			// check box and radio share one description.
			this.AccessibleName = this.Text;
			this.AccessibleDescription = SR.GetString("LDR_SelectSummaries_AccessibleDescription");

			// Initialize accessible names and descriptions
			this.averageCheckBox.AccessibleName = this.averageCheckBox.Text;
			this.averageCheckBox.AccessibleDescription = SR.GetString("SummaryDialogAverage_AccessibleDescription");
			this.averageRadio.AccessibleName = this.averageRadio.Text;
			this.averageRadio.AccessibleDescription = SR.GetString("SummaryDialogAverage_AccessibleDescription");
			
			this.countCheckBox.AccessibleName = this.countCheckBox.Text;
			this.countCheckBox.AccessibleDescription = SR.GetString("SummaryDialogCount_AccessibleDescription");
			this.countRadio.AccessibleName = this.countRadio.Text;
			this.countRadio.AccessibleDescription = SR.GetString("SummaryDialogCount_AccessibleDescription");
			
			this.maximumCheckBox.AccessibleName = this.maximumCheckBox.Text;
			this.maximumCheckBox.AccessibleDescription = SR.GetString("SummaryDialogMaximum_AccessibleDescription");
			this.maximumRadio.AccessibleName = this.maximumRadio.Text;
			this.maximumRadio.AccessibleDescription = SR.GetString("SummaryDialogMaximum_AccessibleDescription");
			
			this.minimumCheckBox.AccessibleName = this.minimumCheckBox.Text;
			this.minimumCheckBox.AccessibleDescription = SR.GetString("SummaryDialogMinimum_AccessibleDescription");
			this.minimumRadio.AccessibleName = this.minimumRadio.Text;
			this.minimumRadio.AccessibleDescription = SR.GetString("SummaryDialogMinimum_AccessibleDescription");
			
			this.sumCheckBox.AccessibleName = this.sumCheckBox.Text;
			this.sumCheckBox.AccessibleDescription = SR.GetString("SummaryDialogSum_AccessibleDescription");
			this.sumRadio.AccessibleName = this.sumRadio.Text;
			this.sumRadio.AccessibleDescription = SR.GetString("SummaryDialogSum_AccessibleDescription");
			
			this.noneRadio.AccessibleName = this.noneRadio.Text;
			this.noneRadio.AccessibleDescription = SR.GetString("SummaryDialogNone_AccessibleDescription");
			
			this.okButton.AccessibleName = this.okButton.Text;
			
			this.cancelButton.AccessibleName = this.cancelButton.Text;
		}
		#endregion //InitializeDialogStrings

		#region SyncSummaryWithCheckBox (was SyncSummaryWithCheckBox)
		/// <summary>
		/// Synchronizes a summary with a single check box.
		/// </summary>
		/// <param name="checkBoxChecked">The check box's checked state.</param>
		/// <param name="summaryType">The type of summary</param>
		/// <returns>True if the collection was modified.</returns>
		private bool SyncSummaryWithCheckBox(bool checkBoxChecked, SummaryType summaryType)
		{
			// Looks up an existing summary of this type for this column and adds or removes one so
			// the collection matches the checked state. For example, checked with no Sum summary
			// adds one and returns true, checked with one present returns false, and unchecked
			// with one present removes it and returns true.
			bool changed = false;
			SummarySettingsCollection summaries = this.Column.Band.Summaries;
			SummarySettings summary = summaries.FindSummary(this.Column, summaryType, true);

			if (checkBoxChecked)
			{
				// if checked and summary value missing - add one
				if (summary == null)
				{	
					// Adds the summary with no custom calculator, this column in both column
					// arguments and SummaryPosition.UseSummaryPositionColumn.
					summaries.Add(summaryType, (ICustomSummaryCalculator)null, this.Column, SummaryPosition.UseSummaryPositionColumn, this.Column);
					changed = true;
				}
			}
			else
			{
				// if not checked and summary value found - delete
				if (summary != null)
				{
					summaries.Remove(summary);
					changed = true;
				}
			}

			return changed;
		}
		#endregion //SyncSummaryWithCheckBox

		#region SynchronizeSummaries (was SynchronizeSummaries)
		/// <summary>
		/// Synchronizes the Summaries collection with the check boxes.
		/// </summary>
		/// <returns>True if the Summaries collection was modified.</returns>
		internal bool SynchronizeSummaries()
		{
			// Each sync call comes before "|| changed" so all five always run; written the other
			// way round, short-circuiting would skip the remaining types after the first change.
			bool changed = false;

			// Reads the radios or the check boxes by the same flag that chose the visible panel.
			// noneRadio is not read, since checking it just leaves all five unchecked. For
			// example, with an Average summary present and the Sum radio chosen, Average is
			// removed, Sum is added and the result is true.
			if (this.Column.SingleSummariesOnly)
			{
				changed = this.SyncSummaryWithCheckBox(this.averageRadio.Checked,	SummaryType.Average) || changed;
				changed = this.SyncSummaryWithCheckBox(this.sumRadio.Checked,		SummaryType.Sum)	 || changed;
				changed = this.SyncSummaryWithCheckBox(this.minimumRadio.Checked,	SummaryType.Minimum) || changed;
				changed = this.SyncSummaryWithCheckBox(this.maximumRadio.Checked,	SummaryType.Maximum) || changed;
				changed = this.SyncSummaryWithCheckBox(this.countRadio.Checked,		SummaryType.Count)   || changed;

			}
			else
			{
				changed = this.SyncSummaryWithCheckBox(this.averageCheckBox.Checked,	SummaryType.Average) || changed;
				changed = this.SyncSummaryWithCheckBox(this.sumCheckBox.Checked,		SummaryType.Sum)	 || changed;
				changed = this.SyncSummaryWithCheckBox(this.minimumCheckBox.Checked,	SummaryType.Minimum) || changed;
				changed = this.SyncSummaryWithCheckBox(this.maximumCheckBox.Checked,	SummaryType.Maximum) || changed;
				changed = this.SyncSummaryWithCheckBox(this.countCheckBox.Checked,		SummaryType.Count)   || changed;
	
			}

			// True if any of the five calls added or removed a summary.
			return changed;
		}

		#endregion // SynchronizeSummaries

		#endregion //Protected Methods

		#region Event Handlers

		#region SummaryControl_VisibleChanged
		private void SummaryControl_VisibleChanged(object sender, System.EventArgs e)
		{
			// Nothing is loaded at design time.
			if (this.DesignMode == true)
				return;

			// Work happens only on becoming visible. Each image getter reads DialogSettings, so
			// the first show creates the settings from the column's layout.
			if (this.Visible)
			{
				// assign images
				averageCheckBox.Image = averageRadio.Image = this.ImageAverage;
				countCheckBox.Image = countRadio.Image = this.ImageCount;
				maximumCheckBox.Image = maximumRadio.Image = this.ImageMaximum;
				minimumCheckBox.Image = minimumRadio.Image = this.ImageMinimum;
				noneRadio.Image = this.ImageNone;
				sumCheckBox.Image = sumRadio.Image = this.ImageSum;

				// Exactly one of the two panels is shown, chosen by the column's flag.
				bool singleSummariesOnly = this.Column.SingleSummariesOnly;
				this.panelCheckboxes.Visible = ! singleSummariesOnly;
				this.panelRadios.Visible = singleSummariesOnly;

				// If the column or its data type is null, the block below is skipped, leaving the
				// checked and enabled states as they were.
				UltraGridColumn column = this.Column; 
				Type dataType = column == null ? null : column.DataType;

				// see if we have a valid column to work with
				//
				if (column != null && null != dataType)
				{
					// disable all the controls, they are enabled below 
					// based on whether the field is numeric, datetime or a
					// string
					averageCheckBox.Enabled = false;
					countCheckBox.Enabled = false;
					minimumCheckBox.Enabled = false;
					maximumCheckBox.Enabled = false;
					sumCheckBox.Enabled = false;

					averageRadio.Enabled = false;
					countRadio.Enabled = false;
					minimumRadio.Enabled = false;
					maximumRadio.Enabled = false;
					sumRadio.Enabled = false;
	
					// see if there are any summaries for this field
					SummarySettingsCollection summaries = column.Band.Summaries;

					if (null != summaries)
					{
						// A type counts as present when FindSummary returns a summary for this
						// column and type.
						if ( singleSummariesOnly )
						{
							this.averageRadio.Checked	= null != summaries.FindSummary(column, SummaryType.Average,  true);
							this.countRadio.Checked		= null != summaries.FindSummary(column, SummaryType.Count,  true);
							this.minimumRadio.Checked	= null != summaries.FindSummary(column, SummaryType.Minimum,  true);
							this.maximumRadio.Checked	= null != summaries.FindSummary(column, SummaryType.Maximum,  true);
							this.sumRadio.Checked		= null != summaries.FindSummary(column, SummaryType.Sum,  true);
							// noneRadio ends up checked only when none of the five types has a
							// summary.
							this.noneRadio.Checked		= false == this.averageRadio.Checked &&
														  false == this.countRadio.Checked &&
														  false == this.maximumRadio.Checked &&
														  false == this.minimumRadio.Checked &&
														  false == this.sumRadio.Checked;
						}
						else
						{
                            this.averageCheckBox.Checked = null != summaries.FindSummary(column, SummaryType.Average, true);
                            this.countCheckBox.Checked = null != summaries.FindSummary(column, SummaryType.Count, true);
                            this.minimumCheckBox.Checked = null != summaries.FindSummary(column, SummaryType.Minimum, true);
                            this.maximumCheckBox.Checked = null != summaries.FindSummary(column, SummaryType.Maximum, true);
                            this.sumCheckBox.Checked = null != summaries.FindSummary(column, SummaryType.Sum, true);
						}
					}

					// based on the datatype, set up the values used to alter
					// the display settings
					//
					if ( column.IsColumnNumeric )
					{
						// Numeric columns allow all five types. This test comes first because
						// numeric types such as int also implement IComparable and would otherwise
						// fall into the count, minimum and maximum branch.
						if ( singleSummariesOnly )
						{
							this.averageRadio.Enabled	= true;
							this.countRadio.Enabled		= true;
							this.minimumRadio.Enabled	= true;
							this.maximumRadio.Enabled	= true;
							this.sumRadio.Enabled		= true;
						}
						else
						{
							this.averageCheckBox.Enabled	= true;
							this.countCheckBox.Enabled		= true;
							this.minimumCheckBox.Enabled	= true;
							this.maximumCheckBox.Enabled	= true;
							this.sumCheckBox.Enabled		= true;
						}
					}
					else if ( typeof(System.DateTime) == dataType)
					{
						// DateTime allows count, minimum and maximum; it is tested before the
						// IComparable branch, which it would also match.
						if ( singleSummariesOnly )
						{
							this.countRadio.Enabled		= true;
							this.minimumRadio.Enabled	= true;
							this.maximumRadio.Enabled	= true;
						}
						else
						{
							this.countCheckBox.Enabled		= true;
							this.minimumCheckBox.Enabled	= true;
							this.maximumCheckBox.Enabled	= true;
						}
					}
					else if (typeof(IComparable).IsAssignableFrom(dataType))
					{
						// Other comparable types, such as string, also allow count, minimum and
						// maximum.
						if ( singleSummariesOnly )
						{
							this.countRadio.Enabled		= true;
							this.minimumRadio.Enabled	= true;
							this.maximumRadio.Enabled	= true;
						}
						else
						{
							this.countCheckBox.Enabled		= true;
							this.minimumCheckBox.Enabled	= true;
							this.maximumCheckBox.Enabled	= true;
						}
					}
					else
					{
						// Any other type allows only count. noneRadio is never disabled here, so a
						// single-summary column can always be cleared.
						if ( singleSummariesOnly )
							this.countRadio.Enabled = true;
						else
						this.countCheckBox.Enabled = true;
					}
				}
			}
		}
		#endregion //SummaryControl_VisibleChanged
		#endregion //Event Handlers

		#region Private Methods

		#region DialogSettings

		/// <summary>
		/// Column must be set before any image or icon property is read, since the first read
		/// builds the settings from Column.Layout.
		/// </summary>
		private SummaryDialogSettings DialogSettings
		{
			get
			{
				if (this.dialogSettings == null)
					this.dialogSettings = new SummaryDialogSettings( this.Column.Layout );

				return this.dialogSettings;
			}
		}
		#endregion // DialogSettings

		#endregion //Private Methods

		#region Internal Properties (Interface)
		#region Column

		internal UltraGridColumn Column
		{
			get
			{
				return this.column;
			}
			set
			{
				this.column = value;
			}
		}
		#endregion //Column

		#region IconDialog

		internal System.Drawing.Icon IconDialog
		{
			// The getter reads IconDialogResolved, while the setter writes IconDialog.
			get { return this.DialogSettings.IconDialogResolved; }
			set { this.DialogSettings.IconDialog = value; }
		}

		#endregion //IconDialog

		#region ImageAverage
		internal System.Drawing.Image ImageAverage
		{
			get{ return this.DialogSettings.ImageAverage; }
			set{ this.DialogSettings.ImageAverage = value; }
		}
		#endregion //ImageAverage
		
		#region ImageCount
		internal System.Drawing.Image ImageCount
		{
			get{ return this.DialogSettings.ImageCount; }
			set{ this.DialogSettings.ImageCount = value; }
		}
		#endregion //ImageCount
		
		#region ImageMaximum
		internal System.Drawing.Image ImageMaximum
		{
	
			get{ return this.DialogSettings.ImageMaximum; }
			set{ this.DialogSettings.ImageMaximum = value; }
		}
		#endregion //ImageMaximum
		
		#region ImageMinimum
		internal System.Drawing.Image ImageMinimum
		{
			get{ return this.DialogSettings.ImageMinimum; }
			set{ this.DialogSettings.ImageMinimum = value; }
		}
		#endregion //ImageMinimum
		#region ImageNone
		
		internal System.Drawing.Image ImageNone
		{
			get{ return this.DialogSettings.ImageNone; }
			set{ this.DialogSettings.ImageNone = value; }
		}
		#endregion //ImageNone
		
		#region ImageSum
		
		internal System.Drawing.Image ImageSum
		{
			get{ return this.DialogSettings.ImageSum; }
			set{ this.DialogSettings.ImageSum = value; }
		}
		#endregion //ImageSum
		#endregion //Internal Properties (Interface)

		#region Internal Properties (Overrideable)

		#region CancelButton

		/// <summary>
		/// Virtual so a subclass that replaces the inbox button can return its own, exposed only as
		/// IButtonControl.
		/// </summary>
		internal virtual IButtonControl CancelButton
		{
			get{ return this.cancelButton; }
		}

		#endregion //CancelButton

		#region OKButton

		internal virtual IButtonControl OKButton
		{
			get{ return this.okButton; }
		}

		#endregion //OKButton

		#region StyleLibraryName
		internal string StyleLibraryName
		{
			get
			{
				return this.styleLibraryName;
			}
			set
			{
				// Only a changed name reaches AssignStyleLibraryName, so assigning the same value
				// again does no styling work.
				if ( value != this.styleLibraryName )
				{
					this.styleLibraryName = value;
					this.AssignStyleLibraryName( this.styleLibraryName );
				}
			}
		}
		#endregion //StyleLibraryName

		#region StyleSetName

		internal string StyleSetName
		{
			get
			{
				return this.styleSetName;
			}
			set
			{
				if ( value != this.styleSetName )
				{
					this.styleSetName = value;
					this.AssignStyleSetName( this.styleSetName );
				}
			}
		}
		#endregion //StyleSetName

		#region UseAppStyling
	
		internal bool UseAppStyling
		{
			get
			{
				return this.useAppStyling;
			}
			set
			{
				// Only a changed flag reaches AssignUseAppStyling.
				if ( value != this.useAppStyling )
				{
					this.useAppStyling = value;
					this.AssignUseAppStyling( this.useAppStyling );
				}
			}
		}
		#endregion //UseAppStyling

		#endregion //Internal Properties (Overrideable)

	}
}
