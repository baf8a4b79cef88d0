/*
 * A design-time control with two owner-drawn list boxes: the left one lists source tools that pass
 * the FilterSourceTool event, and the right one mirrors the destination tools collection. Add,
 * Remove, Up and Down change the destination collection first and then patch the right list in
 * place, so both keep the same order without a reload. Each of these clicks runs with
 * suppressVerify set, so button enabling is recomputed once at the end, from the final selections.
 * Reset and Modify do no work here; they only raise events for the host.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.ComponentModel;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.Layout;
using Infragistics.Win.Misc;

namespace Infragistics.Win.UltraWinToolbars.Design
{
	[ToolboxItem (false)]
	internal class ToolsEditorControl : UserControl
	{
		private Infragistics.Win.Misc.UltraButton btnDown;

		private Infragistics.Win.Misc.UltraButton btnUp;

		private Infragistics.Win.Misc.UltraButton btnRemove;

		private Infragistics.Win.Misc.UltraButton btnAdd;

		private Infragistics.Win.Misc.UltraButton btnReset;

		private Infragistics.Win.Misc.UltraButton btnModify;

		private Infragistics.Win.IGControls.IGListBox lstSource;

		private Infragistics.Win.IGControls.IGListBox lstDestination;

		private System.ComponentModel.IContainer components;

		private const bool DefaultCanReset = false;

		private const bool DefaultCanModify = false;

		private const bool DefaultShowReset = false;

		private const bool DefaultShowModify = false;

		private const bool DefaultHideSourceToolOnDestinationAdd = false;

		private static readonly object EVENT_RESETBUTTONCLICK = new object();

		private static readonly object EVENT_MODIFYBUTTONCLICK = new object();

		private static readonly object EVENT_FILTERSOURCETOOLS = new object();

		/// <summary>
		/// While true, VerifyButtonEnabled returns at once; btn_Click sets it so that list edits
		/// made partway through a click do not recompute button states from half-updated lists.
		/// </summary>
		private bool suppressVerify;

		private bool canReset;

		private bool canModify;

		private bool showResetButton;

		private Infragistics.Win.Misc.UltraGridBagLayoutManager layoutManager;

		private bool showModifyButton;

		/// <summary>
		/// Read only during later Add and Remove clicks; changing it does not reload the source
		/// list.
		/// </summary>
		private bool hideSourceToolOnDestinationAdd;

		/// <summary>
		/// Setting SourceTools or DestinationTools reloads the matching list box, and the
		/// owner-draw handlers read these fields to reach the ToolbarsManager.
		/// </summary>
		private ToolsCollectionBase sourceTools;

		private ToolsCollection destinationTools;

		public ToolsEditorControl()
			: base()
		{
			this.InitializeComponent();
			// Runs after InitializeComponent because it needs the buttons, and replaces the
			// literal button texts set there with resource strings.
			this.InitializeDialogStrings();
		}
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			GridBagConstraint gridBagConstraint = new GridBagConstraint();
			GridBagConstraint gridBagConstraint2 = new GridBagConstraint();
			Infragistics.Win.Appearance appearance = new Infragistics.Win.Appearance();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ToolsEditorControl));
			GridBagConstraint gridBagConstraint3 = new GridBagConstraint();
			Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
			GridBagConstraint gridBagConstraint4 = new GridBagConstraint();
			GridBagConstraint gridBagConstraint5 = new GridBagConstraint();
			GridBagConstraint gridBagConstraint6 = new GridBagConstraint();
			GridBagConstraint gridBagConstraint7 = new GridBagConstraint();
			GridBagConstraint gridBagConstraint8 = new GridBagConstraint();
			this.layoutManager = new Infragistics.Win.Misc.UltraGridBagLayoutManager(this.components);
			this.lstSource = new Infragistics.Win.IGControls.IGListBox();
			this.lstDestination = new Infragistics.Win.IGControls.IGListBox();
			this.btnDown = new Infragistics.Win.Misc.UltraButton();
			this.btnUp = new Infragistics.Win.Misc.UltraButton();
			this.btnRemove = new Infragistics.Win.Misc.UltraButton();
			this.btnAdd = new Infragistics.Win.Misc.UltraButton();
			this.btnReset = new Infragistics.Win.Misc.UltraButton();
			this.btnModify = new Infragistics.Win.Misc.UltraButton();
			((System.ComponentModel.ISupportInitialize)(this.layoutManager)).BeginInit();
			base.SuspendLayout();
			this.layoutManager.ContainerControl = this;
			this.layoutManager.ExpandToFitHeight = true;
			this.layoutManager.ExpandToFitWidth = true;
			this.lstSource.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
			gridBagConstraint.Fill = FillType.Both;
			gridBagConstraint.OriginX = 0;
			gridBagConstraint.OriginY = 0;
			gridBagConstraint.SpanY = 3;
			gridBagConstraint.WeightX = 1f;
			this.layoutManager.SetGridBagConstraint(this.lstSource, gridBagConstraint);
			this.lstSource.IntegralHeight = false;
			this.lstSource.Name = "lstSource";
			this.layoutManager.SetPreferredSize(this.lstSource, new System.Drawing.Size(224, 212));
			this.lstSource.Size = new System.Drawing.Size(221, 368);
			this.lstSource.TabIndex = 0;
			this.lstSource.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.OnMeasureListBoxItem);
			this.lstSource.SelectedIndexChanged += new System.EventHandler(this.lstSource_SelectedIndexChanged);
			this.lstSource.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.OnDrawListBoxItem);
			this.lstDestination.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
			gridBagConstraint2.Fill = FillType.Both;
			gridBagConstraint2.OriginX = 2;
			gridBagConstraint2.OriginY = 0;
			gridBagConstraint2.SpanX = 2;
			gridBagConstraint2.SpanY = 2;
			gridBagConstraint2.WeightX = 1f;
			this.layoutManager.SetGridBagConstraint(this.lstDestination, gridBagConstraint2);
			this.lstDestination.IntegralHeight = false;
			this.lstDestination.Location = new System.Drawing.Point(306, 0);
			this.lstDestination.Name = "lstDestination";
			this.layoutManager.SetPreferredSize(this.lstDestination, new System.Drawing.Size(224, 212));
			this.lstDestination.Size = new System.Drawing.Size(220, 345);
			this.lstDestination.TabIndex = 3;
			this.lstDestination.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.OnMeasureListBoxItem);
			this.lstDestination.SelectedIndexChanged += new System.EventHandler(this.lstDestination_SelectedIndexChanged);
			this.lstDestination.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.OnDrawListBoxItem);
			appearance.Image = (System.Drawing.Bitmap)resources.GetObject("appearance1.Image");
			appearance.ImageHAlign = Infragistics.Win.HAlign.Center;
			this.btnDown.Appearance = appearance;
			gridBagConstraint3.Anchor = AnchorType.Top;
			gridBagConstraint3.Fill = FillType.Horizontal;
			gridBagConstraint3.Insets.Bottom = 3;
			gridBagConstraint3.Insets.Left = 5;
			gridBagConstraint3.Insets.Right = 5;
			gridBagConstraint3.Insets.Top = 2;
			gridBagConstraint3.OriginX = 4;
			gridBagConstraint3.OriginY = 1;
			gridBagConstraint3.WeightY = 1f;
			this.layoutManager.SetGridBagConstraint(this.btnDown, gridBagConstraint3);
			this.btnDown.Location = new System.Drawing.Point(531, 174);
			this.btnDown.Name = "btnDown";
			this.layoutManager.SetPreferredSize(this.btnDown, new System.Drawing.Size(32, 23));
			this.btnDown.Size = new System.Drawing.Size(32, 23);
			this.btnDown.TabIndex = 5;
			this.btnDown.Click += new System.EventHandler(this.btn_Click);
			appearance2.Image = (System.Drawing.Bitmap)resources.GetObject("appearance2.Image");
			appearance2.ImageHAlign = Infragistics.Win.HAlign.Center;
			this.btnUp.Appearance = appearance2;
			gridBagConstraint4.Anchor = AnchorType.Bottom;
			gridBagConstraint4.Fill = FillType.Horizontal;
			gridBagConstraint4.Insets.Bottom = 2;
			gridBagConstraint4.Insets.Left = 5;
			gridBagConstraint4.Insets.Right = 5;
			gridBagConstraint4.Insets.Top = 3;
			gridBagConstraint4.OriginX = 4;
			gridBagConstraint4.OriginY = 0;
			gridBagConstraint4.WeightY = 1f;
			this.layoutManager.SetGridBagConstraint(this.btnUp, gridBagConstraint4);
			this.btnUp.Location = new System.Drawing.Point(531, 147);
			this.btnUp.Name = "btnUp";
			this.layoutManager.SetPreferredSize(this.btnUp, new System.Drawing.Size(32, 23));
			this.btnUp.Size = new System.Drawing.Size(32, 23);
			this.btnUp.TabIndex = 4;
			this.btnUp.Click += new System.EventHandler(this.btn_Click);
			gridBagConstraint5.Anchor = AnchorType.Top;
			gridBagConstraint5.Fill = FillType.Horizontal;
			gridBagConstraint5.Insets.Bottom = 3;
			gridBagConstraint5.Insets.Left = 5;
			gridBagConstraint5.Insets.Right = 5;
			gridBagConstraint5.Insets.Top = 2;
			gridBagConstraint5.OriginX = 1;
			gridBagConstraint5.OriginY = 1;
			gridBagConstraint5.WeightY = 1f;
			this.layoutManager.SetGridBagConstraint(this.btnRemove, gridBagConstraint5);
			this.btnRemove.Location = new System.Drawing.Point(226, 174);
			this.btnRemove.Name = "btnRemove";
			this.layoutManager.SetPreferredSize(this.btnRemove, new System.Drawing.Size(75, 23));
			this.btnRemove.TabIndex = 2;
			this.btnRemove.Text = "&Remove";
			this.btnRemove.Click += new System.EventHandler(this.btn_Click);
			gridBagConstraint6.Anchor = AnchorType.Bottom;
			gridBagConstraint6.Fill = FillType.Horizontal;
			gridBagConstraint6.Insets.Bottom = 2;
			gridBagConstraint6.Insets.Left = 5;
			gridBagConstraint6.Insets.Right = 5;
			gridBagConstraint6.Insets.Top = 3;
			gridBagConstraint6.OriginX = 1;
			gridBagConstraint6.OriginY = 0;
			gridBagConstraint6.WeightY = 1f;
			this.layoutManager.SetGridBagConstraint(this.btnAdd, gridBagConstraint6);
			this.btnAdd.Location = new System.Drawing.Point(226, 147);
			this.btnAdd.Name = "btnAdd";
			this.layoutManager.SetPreferredSize(this.btnAdd, new System.Drawing.Size(75, 23));
			this.btnAdd.TabIndex = 1;
			this.btnAdd.Text = "&Add >>";
			this.btnAdd.Click += new System.EventHandler(this.btn_Click);

			gridBagConstraint7.OriginX = 2;
			gridBagConstraint7.OriginY = 2;
			this.layoutManager.SetGridBagConstraint(this.btnReset, gridBagConstraint7);
			this.btnReset.Location = new System.Drawing.Point(306, 345);
			this.btnReset.Name = "btnReset";
			this.btnReset.TabIndex = 6;
			this.btnReset.Text = "Re&set";
			this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
			gridBagConstraint8.Anchor = AnchorType.Left;
			gridBagConstraint8.Insets.Left = 5;
			gridBagConstraint8.OriginX = 3;
			gridBagConstraint8.OriginY = 2;
			gridBagConstraint8.WeightX = 1f;
			this.layoutManager.SetGridBagConstraint(this.btnModify, gridBagConstraint8);
			this.btnModify.Location = new System.Drawing.Point(386, 345);
			this.btnModify.Name = "btnModify";
			this.btnModify.TabIndex = 7;
			this.btnModify.Text = "&Modify...";
			this.btnModify.Click += new System.EventHandler(this.btnModify_Click);
			this.Controls.AddRange(new System.Windows.Forms.Control[]
			{
				this.btnReset, 
				this.btnAdd, 
				this.btnRemove, 
				this.btnUp, 
				this.btnDown, 
				this.lstSource, 
				this.lstDestination, 
				this.btnModify
			});
			this.Name = "ToolsEditorControl";
			base.Size = new System.Drawing.Size(568, 368);
			((System.ComponentModel.ISupportInitialize)(this.layoutManager)).EndInit();
			base.ResumeLayout(false);
		}
		[DesignerSerializationVisibility (DesignerSerializationVisibility.Hidden), Browsable(false)]
		public ToolsCollectionBase SourceTools
		{
			get
			{
				return this.sourceTools;
			}
			set
			{
				// Reassigning the same collection is ignored, so it does not reload the list.
				if (value != this.sourceTools)
				{
					this.sourceTools = value;
					this.PopulateList(value, this.lstSource);
					this.VerifyButtonEnabled();
				}
			}
		}
		[DesignerSerializationVisibility (DesignerSerializationVisibility.Hidden), Browsable(false)]
		public ToolsCollection DestinationTools
		{
			get
			{
				return this.destinationTools;
			}
			set
			{
				if (value != this.destinationTools)
				{
					this.destinationTools = value;
					this.PopulateList(value, this.lstDestination);
					this.VerifyButtonEnabled();
				}
			}
		}
		/// <summary>
		/// CanReset, CanModify, ShowResetButton and ShowModifyButton each store a flag and push it
		/// to its button at once; OnLoad pushes all four again.
		/// </summary>
		[DefaultValue(false)]
		public bool CanReset
		{
			get
			{
				return this.canReset;
			}
			set
			{
				this.canReset = value;
				this.btnReset.Enabled = value;
			}
		}
		[DefaultValue(false)]
		public bool CanModify
		{
			get
			{
				return this.canModify;
			}
			set
			{
				this.canModify = value;
				this.btnModify.Enabled = value;
			}
		}
		[DefaultValue(false)]
		public bool ShowResetButton
		{
			get
			{
				return this.showResetButton;
			}
			set
			{
				this.showResetButton = value;
				this.btnReset.Visible = value;
			}
		}
		[DefaultValue(false)]
		public bool ShowModifyButton
		{
			get
			{
				return this.showModifyButton;
			}
			set
			{
				this.showModifyButton = value;
				this.btnModify.Visible = value;
			}
		}
		/// <summary>
		/// Unlike the other flags, this one touches no control when set.
		/// </summary>
		[DefaultValue(false)]
		public bool HideSourceToolOnDestinationAdd
		{
			get
			{
				return this.hideSourceToolOnDestinationAdd;
			}
			set
			{
				this.hideSourceToolOnDestinationAdd = value;
			}
		}
		private void InitializeDialogStrings()
		{
			this.btnRemove.Text = Infragistics.Shared.SR.GetString("ToolsEditorControl_Remove");
			this.btnAdd.Text = Infragistics.Shared.SR.GetString("ToolsEditorControl_Add");
			this.btnReset.Text = Infragistics.Shared.SR.GetString("ToolsEditorControl_Reset");
			this.btnModify.Text = Infragistics.Shared.SR.GetString("ToolsEditorControl_Modify");
		}
		/// <summary>
		/// Rebuilds the list from tools and tries to keep the selected tool. With no earlier
		/// selection, the first item is selected; if the earlier tool is now absent, nothing is
		/// selected. For example, if Open was selected at index 3 and sits at index 1 after the
		/// rebuild, index 1 is selected.
		/// </summary>
		private void PopulateList(ToolsCollectionBase tools, ListBox list)
		{
			list.BeginUpdate();
			try
			{
				// Captured before Clear, which drops the selection.
				ToolBase toolBase = (list.SelectedItem != null) ? ((ToolWrapper)list.SelectedItem).Tool : null;
				list.Items.Clear();
				if (tools != null)
				{
					int i = 0;
					int count = tools.Count;
					while (i < count)
					{
						ToolBase toolBase2 = tools[i];
						bool flag = true;
						// Only the source list is filtered; the destination list shows every tool
						// in its collection.
						if (list == this.lstSource)
						{
							FilterToolEventArgs filterToolEventArgs = new FilterToolEventArgs(toolBase2);
							this.OnFilterSourceTools(filterToolEventArgs);
							flag = filterToolEventArgs.IncludeTool;
						}
						if (flag)
						{
							list.Items.Add(new ToolWrapper(toolBase2, false));
						}
						i++;
					}
					// Starting at 0 selects the first item when nothing was selected, while a -1
					// from the search leaves the list without a selection.
					int num = 0;
					if (toolBase != null)
					{
						num = ToolsEditorControl.FindToolInListBox(toolBase, list);
					}
					// The count check avoids selecting index 0 in an empty list.
					if (num >= 0 && list.Items.Count > 0)
					{
						list.SelectedIndex = num;
					}
				}
			}
			finally
			{
				list.EndUpdate();
			}
		}
		/// <summary>
		/// Add needs a source selection and Remove needs a destination selection. Up needs a
		/// destination item after the first, and Down needs one before the last. For example, with
		/// 3 items and index 2 selected, Up is enabled and Down is not; with a single item, both
		/// are off.
		/// </summary>
		private void VerifyButtonEnabled()
		{
			if (this.suppressVerify)
			{
				return;
			}
			bool enabled = this.lstSource.SelectedItem != null;
			bool enabled2 = this.lstDestination.SelectedItem != null;
			bool enabled3;
			bool enabled4;
			if (this.lstDestination.SelectedItem != null)
			{
				enabled3 = (this.lstDestination.SelectedIndex > 0);
				enabled4 = (this.lstDestination.SelectedIndex >= 0 && this.lstDestination.SelectedIndex < this.lstDestination.Items.Count - 1);
			}
			else
			{
				enabled3 = false;
				enabled4 = false;
			}
			this.btnAdd.Enabled = enabled;
			this.btnRemove.Enabled = enabled2;
			this.btnUp.Enabled = enabled3;
			this.btnDown.Enabled = enabled4;
		}
		/// <summary>
		/// Compares keys rather than instances, so a tool still matches after its list has been
		/// rebuilt with new wrappers. Returns the first index whose wrapper holds that key, or -1
		/// for a null tool or no match.
		/// </summary>
		private static int FindToolInListBox(ToolBase tool, ListBox listBox)
		{
			int result;
			if (tool == null)
			{
				result = -1;
			}
			else
			{
				for (int i = 0; i < listBox.Items.Count; i++)
				{
					ToolWrapper toolWrapper = null;
					toolWrapper = (listBox.Items[i] as ToolWrapper);
					if (toolWrapper != null && toolWrapper.Tool.Key.Equals(tool.Key))
					{
						result = i;
						return result;
					}
				}
				result = -1;
			}
			return result;
		}
		/// <summary>
		/// Selects the item that moved into the freed slot, or the new last item. For example,
		/// removing index 4 of 5 items selects index 3; emptying the list sets -1, which clears the
		/// selection. Does nothing when no item is selected.
		/// </summary>
		private static void RemoveItemHelper(ListBox list)
		{
			int selectedIndex = list.SelectedIndex;
			if (selectedIndex >= 0)
			{
				list.Items.RemoveAt(selectedIndex);
				list.SelectedIndex = Math.Min(selectedIndex, list.Items.Count - 1);
			}
		}
		/// <summary>
		/// Expects a neighbour on the chosen side, which VerifyButtonEnabled ensures by enabling Up
		/// and Down only then. The item is removed, reinserted one place away and reselected, so
		/// the selection follows it; moving down from index 1 ends selected at 2.
		/// </summary>
		private static void MoveItem(ListBox list, bool up)
		{
			list.BeginUpdate();
			try
			{
				int num = up ? -1 : 1;
				object selectedItem = list.SelectedItem;
				int selectedIndex = list.SelectedIndex;
				list.Items.RemoveAt(selectedIndex);
				list.Items.Insert(selectedIndex + num, selectedItem);
				list.SelectedIndex = selectedIndex + num;
			}
			finally
			{
				list.EndUpdate();
			}
		}
		/// <summary>
		/// Until this runs, Reset and Modify keep the visible, enabled state from
		/// InitializeComponent; here the flags are applied, so with default flags both buttons end
		/// up hidden and disabled.
		/// </summary>
		protected override void OnLoad(System.EventArgs e)
		{
			this.VerifyButtonEnabled();
			this.btnModify.Visible = this.showModifyButton;
			this.btnReset.Visible = this.showResetButton;
			this.btnModify.Enabled = this.canModify;
			this.btnReset.Enabled = this.canReset;
			base.OnLoad(e);
		}
		private void OnDrawListBoxItem(object sender, System.Windows.Forms.DrawItemEventArgs e)
		{
			// The same handler serves both lists, so the sender picks the collection whose
			// ToolbarsManager the drawing helper gets.
			ToolsCollectionBase toolsCollectionBase = (sender == this.lstDestination) ? this.destinationTools : this.sourceTools;
			global::Infragistics.Win.UltraWinToolbars.Design.DesignerUtilities.ProcessDrawItem(toolsCollectionBase.ToolbarsManager, this.Font, sender, e);
		}
		private void OnMeasureListBoxItem(object sender, System.Windows.Forms.MeasureItemEventArgs e)
		{
			// Measuring uses the same sender-to-collection choice as drawing, so item sizes and
			// painting come from the same manager.
			ToolsCollectionBase toolsCollectionBase = (sender == this.lstDestination) ? this.destinationTools : this.sourceTools;
			global::Infragistics.Win.UltraWinToolbars.Design.DesignerUtilities.ProcessMeasureItem(toolsCollectionBase.ToolbarsManager, this.Font, sender, e);
		}
		private void btnReset_Click(object sender, System.EventArgs e)
		{
			this.OnResetButtonClick(System.EventArgs.Empty);
		}
		private void btnModify_Click(object sender, System.EventArgs e)
		{
			this.OnModifyButtonClick(System.EventArgs.Empty);
		}
		/// <summary>
		/// The earlier flag is saved and restored rather than cleared, so suppression set by an
		/// outer caller survives. Edits inside fire SelectedIndexChanged, which would otherwise
		/// recompute the buttons partway through; the finally block recomputes them once.
		/// </summary>
		private void btn_Click(object sender, System.EventArgs e)
		{
			bool flag = this.suppressVerify;
			this.suppressVerify = true;
			try
			{
				if (sender == this.btnAdd)
				{
					this.btnAdd_Click(sender, e);
				}
				else
				{
					if (sender == this.btnRemove)
					{
						this.btnRemove_Click(sender, e);
					}
					else
					{
						if (sender == this.btnUp)
						{
							this.btnUp_Click(sender, e);
						}
						else
						{
							if (sender == this.btnDown)
							{
								this.btnDown_Click(sender, e);
							}
						}
					}
				}
			}
			finally
			{
				this.suppressVerify = flag;
				this.VerifyButtonEnabled();
			}
		}
		/// <summary>
		/// Inserts just after the selected destination item, or at 0 when none is selected, since
		/// -1 + 1 = 0. For example, with index 2 selected the tool goes to index 3 in both the
		/// collection and the list. The list wraps the tool returned by InsertTool, not the source
		/// tool. Relies on a source selection, which Add's enabling requires.
		/// </summary>
		private void btnAdd_Click(object sender, System.EventArgs e)
		{
			ToolWrapper toolWrapper = this.lstSource.SelectedItem as ToolWrapper;
			int num = this.lstDestination.SelectedIndex + 1;
			ToolBase tool = this.destinationTools.InsertTool(num, toolWrapper.Tool.Key);
			this.lstDestination.Items.Insert(num, new ToolWrapper(tool));
			if (this.hideSourceToolOnDestinationAdd)
			{
				ToolsEditorControl.RemoveItemHelper(this.lstSource);
			}
		}
		/// <summary>
		/// With the hide option on, the source list is rebuilt through the filter, so items hidden
		/// by earlier Adds can appear again.
		/// </summary>
		private void btnRemove_Click(object sender, System.EventArgs e)
		{
			ToolWrapper toolWrapper = this.lstDestination.SelectedItem as ToolWrapper;
			this.destinationTools.Remove(toolWrapper.Tool);
			ToolsEditorControl.RemoveItemHelper(this.lstDestination);
			if (this.hideSourceToolOnDestinationAdd)
			{
				this.PopulateList(this.sourceTools, this.lstSource);
			}
		}
		private void btnUp_Click(object sender, System.EventArgs e)
		{
			ToolWrapper toolWrapper = this.lstDestination.SelectedItem as ToolWrapper;
			// The index comes from the collection, not the list; both hold the same order, so the
			// collection and the list move the item one place together.
			int index = this.destinationTools.IndexOf(toolWrapper.Tool) - 1;
			this.destinationTools.ChangeIndexOf(toolWrapper.Tool, index);
			ToolsEditorControl.MoveItem(this.lstDestination, true);
		}
		private void btnDown_Click(object sender, System.EventArgs e)
		{
			ToolWrapper toolWrapper = this.lstDestination.SelectedItem as ToolWrapper;
			int index = this.destinationTools.IndexOf(toolWrapper.Tool) + 1;
			this.destinationTools.ChangeIndexOf(toolWrapper.Tool, index);
			ToolsEditorControl.MoveItem(this.lstDestination, false);
		}
		/// <summary>
		/// Any selection change in either list recomputes the buttons, unless a click has
		/// suppressed it.
		/// </summary>
		private void lstDestination_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			this.VerifyButtonEnabled();
		}
		private void lstSource_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			this.VerifyButtonEnabled();
		}
		/// <summary>
		/// Handlers for all three events are stored in the control's Events list under the static
		/// key objects.
		/// </summary>
		public event System.EventHandler ResetButtonClick
		{
			add
			{
				this.Events.AddHandler(ToolsEditorControl.EVENT_RESETBUTTONCLICK, value);
			}
			remove
			{
				this.Events.RemoveHandler(ToolsEditorControl.EVENT_RESETBUTTONCLICK, value);
			}
		}
		public event System.EventHandler ModifyButtonClick
		{
			add
			{
				this.Events.AddHandler(ToolsEditorControl.EVENT_MODIFYBUTTONCLICK, value);
			}
			remove
			{
				this.Events.RemoveHandler(ToolsEditorControl.EVENT_MODIFYBUTTONCLICK, value);
			}
		}
		public event FilterToolEventHandler FilterSourceTool
		{
			add
			{
				this.Events.AddHandler(ToolsEditorControl.EVENT_FILTERSOURCETOOLS, value);
			}
			remove
			{
				this.Events.RemoveHandler(ToolsEditorControl.EVENT_FILTERSOURCETOOLS, value);
			}
		}
		protected virtual void OnResetButtonClick(System.EventArgs e)
		{
			System.EventHandler eventHandler = (System.EventHandler)this.Events[ToolsEditorControl.EVENT_RESETBUTTONCLICK];
			if (eventHandler != null)
			{
				eventHandler(this, e);
			}
		}
		protected virtual void OnModifyButtonClick(System.EventArgs e)
		{
			System.EventHandler eventHandler = (System.EventHandler)this.Events[ToolsEditorControl.EVENT_MODIFYBUTTONCLICK];
			if (eventHandler != null)
			{
				eventHandler(this, e);
			}
		}
		/// <summary>
		/// Raised once per source tool on each source list rebuild; with no handler, IncludeTool
		/// stays true and every tool is listed.
		/// </summary>
		protected virtual void OnFilterSourceTools(FilterToolEventArgs e)
		{
			FilterToolEventHandler filterToolEventHandler = (FilterToolEventHandler)this.Events[ToolsEditorControl.EVENT_FILTERSOURCETOOLS];
			if (filterToolEventHandler != null)
			{
				filterToolEventHandler(this, e);
			}
		}
	}
}
