/*
 * A modal form that creates a new tool in an UltraToolbarsManager's Tools collection. On Load it
 * fills a tool type combo from the static ToolTypes registry, filtered through IncludeToolInList.
 * It fills a category combo from the categories already used by existing tools and proposes a free
 * caption and key. Until the user types in the key box, the key follows the caption. Add builds
 * the tool through the selected definition's provider, adds it, notifies the customizer and
 * remembers the type in a static Guid shared by every instance. It then proposes a fresh name for
 * the next tool, or closes when auto-close is set.
 */
namespace Infragistics.Win.UltraWinToolbars
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;
	using System.ComponentModel;
	using Infragistics.Shared;
	using Infragistics.Win.UltraWinToolbars;
	using Infragistics.Win.UltraWinToolbars.Design;
	using Infragistics.Win.UltraMessageBox;

	/// <summary>
	/// Summary description for CustomizeDialogNewTool.
	/// </summary>
	public class CustomizeDialogNewTool : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ImageList imageList1;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ComboBox coType;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox txtToolKey;
		/// <summary>
		/// Preselected in the category combo when an entry matches it case-insensitively; empty or
		/// null selects the no-category entry.
		/// </summary>
		private string defaultCategory = string.Empty;
		/// <summary>
		/// These six flags and taskPaneFilterMode are passed unchanged to
		/// DesignerUtilities.IsToolDefinitionValid to decide which tool types are offered.
		/// </summary>
		private bool ensureVisibleOnMenus;
		private bool ensureVisibleOnToolbars;
		private bool ensureVisibleOnVerticalToolbars;
		private bool ensureVisibleOnRibbonGroup;
		private bool ensureVisibleOnApplicationMenuArea;
		private bool ensureVisibleOnQat;
		private TaskPaneFilterMode taskPaneFilterMode;
		private UltraToolbarsManager toolbarsManager;
		private System.Windows.Forms.ComboBox coCategory;
		private System.Windows.Forms.Label label5;
		/// <summary>
		/// Receives OnNewToolAdded after each tool is successfully added to the manager.
		/// </summary>
		private IToolbarCustomizer customizeDialog;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox txtToolCaption;
		/// <summary>
		/// Set only from KeyPress, not TextChanged, so text assigned by code is never counted as a
		/// user edit.
		/// </summary>
		private bool toolKeyChangedByUser;
		private bool toolCaptionChangedByUser;
		private System.Windows.Forms.TextBox txtToolCustomizerCaption;
		private System.Windows.Forms.Button cmdAdd;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Button cmdClose;
		/// <summary>
		/// When true, the form closes after a successful add; only the Guid-limited constructor
		/// sets it.
		/// </summary>
		private bool autoCloseDialog;

		// Used to filter the tools based on the ToolType
		private Guid limitToToolTypeId = Guid.Empty;

		/// <summary>
		/// Base constructor; the overloads chain to it, so all three build controls and localized
		/// strings before storing their arguments.
		/// </summary>
		internal CustomizeDialogNewTool(UltraToolbarsManager toolbarsManager, IToolbarCustomizer customizeDialog, string defaultCategory)
		{
			//
			// Required for Windows Form Designer support
			//
			this.InitializeComponent();
			this.InitializeDialogStrings();
			this.toolbarsManager = toolbarsManager;
			this.customizeDialog = customizeDialog;
			this.defaultCategory = defaultCategory;

			// need to set these flags when control box is true
			// after calling InitializeComponent - otherwise the box isn't drawn correctly
			this.MaximizeBox = true;
			MinimizeBox = true;
			ControlBox = true;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;

		}

		/// <summary>
		/// Leaves limitToToolTypeId at Guid.Empty, so every tool type passing the visibility checks
		/// is offered.
		/// </summary>
		internal CustomizeDialogNewTool(UltraToolbarsManager toolbarsManager, IToolbarCustomizer customizeDialog, string defaultCategory, bool ensureVisibleOnMenus, bool ensureVisibleOnToolbars, bool ensureVisibleOnVerticalToolbars, bool ensureVisibleOnRibbonGroup, bool ensureVisibleOnApplicationMenuArea, bool ensureVisibleOnQat, TaskPaneFilterMode taskPaneFilterMode)
			: this(toolbarsManager, customizeDialog, defaultCategory)
		{
			this.ensureVisibleOnMenus = ensureVisibleOnMenus;
			this.ensureVisibleOnToolbars = ensureVisibleOnToolbars;
			this.ensureVisibleOnVerticalToolbars = ensureVisibleOnVerticalToolbars;
			this.ensureVisibleOnRibbonGroup = ensureVisibleOnRibbonGroup;
			this.ensureVisibleOnApplicationMenuArea = ensureVisibleOnApplicationMenuArea;
			this.ensureVisibleOnQat = ensureVisibleOnQat;
			this.taskPaneFilterMode = taskPaneFilterMode;

		}

		// Limits the tools that may be created to the specified ToolType
		internal CustomizeDialogNewTool(UltraToolbarsManager toolbarsManager, IToolbarCustomizer customizeDialog, string defaultCategory, bool ensureVisibleOnMenus, bool ensureVisibleOnToolbars, bool ensureVisibleOnVerticalToolbars, bool ensureVisibleOnRibbonGroup, bool ensureVisibleOnApplicationMenuArea, bool ensureVisibleOnQat, Guid typeToCreate, bool autoCloseDialog)
			: this(toolbarsManager, customizeDialog, defaultCategory, ensureVisibleOnMenus, ensureVisibleOnToolbars, ensureVisibleOnVerticalToolbars, ensureVisibleOnRibbonGroup, ensureVisibleOnApplicationMenuArea, ensureVisibleOnQat, TaskPaneFilterMode.IgnoreTaskPaneInfo)
		{
			// A non-empty Guid restricts the type list to tools whose placement type derives from
			// this definition's type, and preselects it.
			this.limitToToolTypeId = typeToCreate;
			this.autoCloseDialog = autoCloseDialog;
		}

		/// <summary>
		/// Needs the controls from InitializeComponent to exist. The title set here is replaced on
		/// Load.
		/// </summary>
		private void InitializeDialogStrings()
		{
			label1.Text = SR.GetString("CustomizeDlgNewToolCaption");
			cmdAdd.Text = SR.GetString("CustomizeDlgNewToolAdd");
			cmdClose.Text = SR.GetString("CustomizeLoadSaveCloseButton");
			label2.Text = SR.GetString("CustomizeDlgNewToolType");
			label3.Text = SR.GetString("CustomizeDlgNewToolKey");
			label5.Text = SR.GetString("CustomizeDlgNewToolCategory");
			label4.Text = SR.GetString("CustomizeDlgNewToolCustomizerCaption");
			this.Text = SR.GetString("CustomizeDlgNewToolTitle");
		}


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.label1 = new System.Windows.Forms.Label();
			this.txtToolCaption = new System.Windows.Forms.TextBox();
			this.cmdAdd = new System.Windows.Forms.Button();
			this.cmdClose = new System.Windows.Forms.Button();
			this.label2 = new System.Windows.Forms.Label();
			this.coType = new System.Windows.Forms.ComboBox();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.label3 = new System.Windows.Forms.Label();
			this.txtToolKey = new System.Windows.Forms.TextBox();
			this.coCategory = new System.Windows.Forms.ComboBox();
			this.label5 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.txtToolCustomizerCaption = new System.Windows.Forms.TextBox();
			this.label6 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 53);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(112, 16);
			this.label1.TabIndex = 2;
			this.label1.Text = "Ca&ption";
			// 
			// txtToolCaption
			// 
			this.txtToolCaption.Location = new System.Drawing.Point(8, 69);
			this.txtToolCaption.Name = "txtToolCaption";
			this.txtToolCaption.Size = new System.Drawing.Size(256, 21);
			this.txtToolCaption.TabIndex = 3;
			this.txtToolCaption.Text = "";
			this.txtToolCaption.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtToolCaption_KeyPress);
			this.txtToolCaption.TextChanged += new System.EventHandler(this.txtToolCaption_TextChanged);
			// 
			// cmdAdd
			// 
			this.cmdAdd.Enabled = false;
			this.cmdAdd.Location = new System.Drawing.Point(112, 213);
			this.cmdAdd.Name = "cmdAdd";
			this.cmdAdd.Size = new System.Drawing.Size(71, 24);
			this.cmdAdd.TabIndex = 10;
			this.cmdAdd.Text = "Add";
			this.cmdAdd.Click += new System.EventHandler(this.cmdAdd_Click);
			// 
			// cmdClose
			// 
			this.cmdClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdClose.Location = new System.Drawing.Point(192, 213);
			this.cmdClose.Name = "cmdClose";
			this.cmdClose.Size = new System.Drawing.Size(71, 24);
			this.cmdClose.TabIndex = 11;
			this.cmdClose.Text = "Close";
			this.cmdClose.Click += new System.EventHandler(this.cmdClose_Click);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(7, 10);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(80, 16);
			this.label2.TabIndex = 0;
			this.label2.Text = "Tool &Type";
			// 
			// coType
			// 
			this.coType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.coType.Location = new System.Drawing.Point(8, 24);
			this.coType.Name = "coType";
			this.coType.Size = new System.Drawing.Size(256, 21);
			this.coType.Sorted = true;
			this.coType.TabIndex = 1;
			this.coType.SelectedIndexChanged += new System.EventHandler(this.coType_SelectedIndexChanged);
			// 
			// imageList1
			// 
			this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
			this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(8, 115);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(112, 16);
			this.label3.TabIndex = 4;
			this.label3.Text = "&Key";
			// 
			// txtToolKey
			// 
			this.txtToolKey.Location = new System.Drawing.Point(8, 131);
			this.txtToolKey.Name = "txtToolKey";
			this.txtToolKey.Size = new System.Drawing.Size(120, 21);
			this.txtToolKey.TabIndex = 5;
			this.txtToolKey.Text = "";
			this.txtToolKey.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtToolKey_KeyPress);
			this.txtToolKey.TextChanged += new System.EventHandler(this.txtToolKey_TextChanged);
			// 
			// coCategory
			// 
			this.coCategory.Location = new System.Drawing.Point(8, 179);
			this.coCategory.Name = "coCategory";
			this.coCategory.Size = new System.Drawing.Size(256, 21);
			this.coCategory.TabIndex = 9;
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(7, 163);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(184, 16);
			this.label5.TabIndex = 8;
			this.label5.Text = "&Category";
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(144, 115);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(112, 16);
			this.label4.TabIndex = 6;
			this.label4.Text = "C&ustomizer Caption";
			// 
			// txtToolCustomizerCaption
			// 
			this.txtToolCustomizerCaption.Location = new System.Drawing.Point(144, 131);
			this.txtToolCustomizerCaption.Name = "txtToolCustomizerCaption";
			this.txtToolCustomizerCaption.Size = new System.Drawing.Size(120, 21);
			this.txtToolCustomizerCaption.TabIndex = 7;
			this.txtToolCustomizerCaption.Text = "";
			// 
			// label6
			// 
			this.label6.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.label6.Location = new System.Drawing.Point(8, 104);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(256, 2);
			this.label6.TabIndex = 12;
			// 
			// CustomizeDialogNewTool
			// 
			this.AcceptButton = this.cmdAdd;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.CancelButton = this.cmdClose;
			this.ClientSize = new System.Drawing.Size(272, 245);
			this.ControlBox = false;
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																																	 this.label6,
																																	 this.coCategory,
																																	 this.coType,
																																	 this.cmdClose,
																																	 this.cmdAdd,
																																	 this.txtToolCaption,
																																	 this.txtToolKey,
																																	 this.label5,
																																	 this.label1,
																																	 this.label3,
																																	 this.label2,
																																	 this.label4,
																																	 this.txtToolCustomizerCaption});
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "CustomizeDialogNewTool";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "New Tool";
			this.Load += new System.EventHandler(this.CustomizeDialogNewTool_Load);
			this.ResumeLayout(false);

		}

		#endregion

		private void CustomizeDialogNewTool_Load(object sender, System.EventArgs e)
		{
			// Order matters: InitCaptionAndKey reads the type combo's selection, so that combo
			// must be filled first.
			this.Text = SR.GetString("CustomizeNewToolTitle");
			InitToolTypeCombo();
			InitCategoryCombo();
			InitCaptionAndKey();
		}

		/// <summary>
		/// cmdClose is also the CancelButton with DialogResult Cancel, so Escape closes the form
		/// the same way.
		/// </summary>
		private void cmdClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}


		private void cmdAdd_Click(object sender, System.EventArgs e)
		{
			ToolBase newTool;

			// The key is checked before a tool is created, so a taken key creates nothing and
			// leaves the dialog open for editing.
			if (this.toolbarsManager.Tools.Exists(txtToolKey.Text))
			{
				string message = SR.GetString("CustomizeDuplicateToolMessage", txtToolKey.Text);
				UltraMessageBoxManager.Show(this, message, SR.GetString("CustomizeDuplicateToolTitle"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			newTool = CreateTool();
			newTool.SharedProps.Caption = this.txtToolCaption.Text;
			newTool.SharedProps.CustomizerCaption = this.txtToolCustomizerCaption.Text;

			// The placeholder entry means no category, so the tool's Category is left untouched.
			if (coCategory.Text != SR.GetString("CustomizeEmptyCategoryLiteral"))
			{
				newTool.SharedProps.Category = coCategory.Text;
			}

			// If Add or the customizer notification throws, a warning is shown and the method
			// returns, keeping the entered text and skipping auto-close.
			try
			{
				// add the tool
				this.toolbarsManager.Tools.Add(newTool);

				customizeDialog.OnNewToolAdded(newTool);

				// remember the selected tool type for the next usage of the dialog:
				if (coType.SelectedIndex > -1)
				{
					ToolDefinition toolType = coType.Items[coType.SelectedIndex] as ToolDefinition;

					if (toolType != null)
						lastToolID = toolType.ToolID;
				}

				// The flags are cleared first so the proposed name fills both boxes and later type
				// changes can re-propose. The tool just added now exists, so if "Base1" was used,
				// the next proposal is "Base2".
				this.ResetTextChangedFlags();
				this.InitCaptionAndKey();
				ToolbarsManagerUtilities.FocusControl(this.txtToolCaption);
				this.txtToolCaption.SelectAll();
			}
			catch 
			{
				string message = SR.GetString("CustomizeAddToolError", txtToolKey.Text);
				UltraMessageBoxManager.Show(this, message, SR.GetString("CustomizeAddToolErrorTitle"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			// Reached only after a successful add.
			if (this.autoCloseDialog)
				this.Close();
		}

		private void txtToolKey_TextChanged(object sender, System.EventArgs e)
		{
			// An empty key keeps Add disabled; this includes the empty result of
			// GetDefaultToolName when no name is free.
			cmdAdd.Enabled = (txtToolKey.Text.Length > 0);
		}

		private void txtToolKey_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			this.toolKeyChangedByUser = true;
		}

		private void txtToolCaption_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			this.toolCaptionChangedByUser = true;
		}

		private void txtToolCaption_TextChanged(object sender, System.EventArgs e)
		{
			// The key mirrors the caption with ampersand mnemonic markers removed, for example
			// "&Open" gives "Open", until the user types in the key box.
			if (!this.toolKeyChangedByUser)
				txtToolKey.Text = txtToolCaption.Text.Replace("&", string.Empty);
		}

		private void coType_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Switching type re-proposes caption and key only if the user has typed in neither
			// box.
			if (!this.TextChangedByUser)
				InitCaptionAndKey();
		}

		/// <summary>
		/// Passes the selected definition's ToolID and the entered key to its provider. Returns
		/// null when nothing is selected or the item is not a ToolDefinition.
		/// </summary>
		private ToolBase CreateTool()
		{
			if (coType.SelectedIndex > -1)
			{
				ToolDefinition toolType = coType.Items[coType.SelectedIndex] as ToolDefinition;

				if (toolType != null)
					return toolType.ToolProvider.CreateToolInstance(toolType.ToolID, txtToolKey.Text);
				else
					return null;
			}
			else
				return null;
		}



		/// <summary>
		/// Tries suffixes 1 to 999 and returns the first unused key. If "Base1" exists and "Base2"
		/// does not, the result is "Base2". When all are taken, it warns and returns an empty
		/// string.
		/// </summary>
		private string GetDefaultToolName( string nameBase)
		{
			for (int i = 1; i < 1000; i++)
				if (! toolbarsManager.Tools.Exists( nameBase + i.ToString()))
					return  nameBase + i.ToString();

			string message = SR.GetString("CustomizeCreateToolError");
			UltraMessageBoxManager.Show(this, message, SR.GetString("CustomizeCreateToolErrorTitle"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
			return string.Empty;
		}

		/// <summary>
		/// Static with the dialog passed in, so it reads that instance's filters. If the filter
		/// definition or either placement type cannot be found, the type restriction is skipped and
		/// only IsToolDefinitionValid decides.
		/// </summary>
		private static bool IncludeToolInList(ToolDefinition toolDefinition, CustomizeDialogNewTool dialog)
		{
			if (null == dialog)
				return false;

			// filter the tools based on the ToolType
			if (dialog.limitToToolTypeId != Guid.Empty)
			{
				// Acquires the specified tooldef from the tooltypes collection
				ToolDefinition filterTool = UltraToolbarsManager.ToolTypes[dialog.limitToToolTypeId] as ToolDefinition;
				if (filterTool != null)
				{
					Type filterType = DesignerUtilities.GetPlacementInfo(filterTool).ToolType;
					Type toolType = DesignerUtilities.GetPlacementInfo(toolDefinition).ToolType;

					// if the filter tool is in the types dictionary and the types are defined, and the
					// candidate tool doesn't descend from the filter tool, then return false.
					if ((filterType != null && toolType != null) && !filterType.IsAssignableFrom(toolType))
						return false;
				}
			}
			
			// The negated SupportsOffice2007ViewStyle tells the validity check whether the manager
			// lacks the Office 2007 view style.
			return DesignerUtilities.IsToolDefinitionValid(toolDefinition, dialog.ensureVisibleOnMenus, dialog.ensureVisibleOnToolbars, dialog.ensureVisibleOnVerticalToolbars, dialog.ensureVisibleOnRibbonGroup, dialog.ensureVisibleOnApplicationMenuArea, dialog.ensureVisibleOnQat, !dialog.toolbarsManager.SupportsOffice2007ViewStyle, dialog.taskPaneFilterMode);
		}

		/// <summary>
		/// Caption and key get the same proposed name. The customizer caption is cleared even when
		/// no type is selected.
		/// </summary>
		private void InitCaptionAndKey()
		{
			if (coType.SelectedIndex > -1)
			{
				ToolDefinition toolType = coType.Items[coType.SelectedIndex] as ToolDefinition;

				if (toolType != null)
					txtToolCaption.Text = txtToolKey.Text = GetDefaultToolName(toolType.InstanceNameBase);
			}

			txtToolCustomizerCaption.Text = string.Empty;
		}


		/// <summary>
		/// The first item is always the no-category placeholder. Then each distinct non-empty
		/// category is added once, compared case-insensitively in the current culture, keeping the
		/// first spelling seen.
		/// </summary>
		private void InitCategoryCombo()
		{
			coCategory.Items.Add(SR.GetString("CustomizeEmptyCategoryLiteral"));

			// populate the category combo list
			foreach (ToolBase toolInstance in toolbarsManager.Tools)
			{
				bool existsInCategories = false;

				if (false == ToolbarsManagerUtilities.IsNullOrEmpty(toolInstance.SharedProps.Category))
				{
					// search the existing list first
					foreach (object existingItem in coCategory.Items)
					{
						// If they are the same, we don't want to insert it into the list
						if (string.Compare(existingItem.ToString(), toolInstance.SharedProps.Category, true, System.Globalization.CultureInfo.CurrentCulture) == 0)
						{
							existsInCategories = true;
							break;
						}
					}

					// it only matches if it doesn't exist, so add it
					if (!existsInCategories)
					{
						coCategory.Items.Add(toolInstance.SharedProps.Category);
					}
				}
			}

			// If a default category is given but matches no item, no entry is selected.
			if (false == ToolbarsManagerUtilities.IsNullOrEmpty(this.defaultCategory))
			{
				for (int i = 0; i < coCategory.Items.Count; i++)
				{
					if (string.Compare(coCategory.Items[i].ToString(), this.defaultCategory, true, System.Globalization.CultureInfo.CurrentCulture) == 0)
					{
						coCategory.SelectedIndex = i;
						return;
					}
				}
			}
			else
			{
				// by default select the first (empty) category.
				coCategory.SelectedIndex = 0;
				return;
			}

		}

		/// <summary>
		/// Custom types are always considered; built-in types are considered only if the manager
		/// shows them in the customizer. Each must also pass IncludeToolInList.
		/// </summary>
		private void InitToolTypeCombo()
		{
			// populate the tool type combo
			foreach (object key in UltraToolbarsManager.ToolTypes.Keys)
			{
				ToolDefinition toolType = UltraToolbarsManager.ToolTypes[key] as ToolDefinition;

				if (toolType != null)
				{
					// Include the internal tools too.
					if (toolType.IsCustom || this.toolbarsManager.ShowBuiltInToolTypesInCustomizer)
					{
						if (IncludeToolInList(toolType, this))
							coType.Items.Add(toolType);
					}
				}

			}

			// select the default type, or the type the dialog is limited to
			Guid selectType = (this.limitToToolTypeId == Guid.Empty) ? lastToolID : this.limitToToolTypeId;

			// The combo is Sorted, so positions follow display order, not insertion order; the
			// wanted type is found by ToolID. Setting SelectedIndex raises SelectedIndexChanged,
			// which proposes caption and key.
			for (int i=0; i< coType.Items.Count; i++)
			{
				ToolDefinition toolDef = coType.Items[i] as ToolDefinition;

				if (toolDef != null && toolDef.ToolID == selectType)
				{
					coType.SelectedIndex = i;
					break;
				}
			}
			
			// It makes no sense to have a single item combo and allow
			// someone to change it - disable it in such cases.
			//
			if (coType.Items.Count <= 1)
				coType.Enabled = false;

			// Make sure a type is selected if there is one.
			if (coType.SelectedIndex == -1 && coType.Items.Count > 0)
				coType.SelectedIndex = 0;

		}

		/// <summary>
		/// Called after each successful add so the next tool's name proposal is not blocked by
		/// edits made for the previous one.
		/// </summary>
		private void ResetTextChangedFlags()
		{
			this.toolKeyChangedByUser = false;
			this.toolCaptionChangedByUser = false;
		}
		/// <summary>
		/// True once the user has typed in either the key or the caption box since the last reset.
		/// </summary>
		private bool TextChangedByUser
		{
			get
			{
				return (this.toolKeyChangedByUser || this.toolCaptionChangedByUser);
			}
		}

		// remember the last added tool type (statically)
		static Guid lastToolID = UltraToolbarsManager.BUTTON_TOOLID;
	}
}
