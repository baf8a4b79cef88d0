/*
 * Implements the design-time dialog that edits an UltraExplorerBar directly: every control on its
 * five tabs writes straight into the bar's properties, groups, items and Margins objects as soon
 * as it is used. Load restores window geometry and the last tab from the current user's registry,
 * fills each page from the bar, builds the group/item tree and scans the host form for listbar
 * controls, all with the loading flag set so tab-change handling is held back. The Groups and
 * Items tree tags every node with a TreeEntry; selecting a node points the property grid at its
 * object and hooks that object's property-change event so the node text follows edits. The Import
 * tab copies checked listbar groups and items into new bar groups, and Closed writes the geometry
 * back to the registry.
 */
#region Using directives

using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using System.Security.Permissions;
using Microsoft.Win32;

using Infragistics.Shared;
using Infragistics.Win.UltraMessageBox;

#endregion Using directives

namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>
	/// Designer dialog used to configure an UltraExplorerBar at design time.
	/// </summary>
	[PermissionSetAttribute(SecurityAction.LinkDemand, Name = "FullTrust")]
	[PermissionSetAttribute(SecurityAction.InheritanceDemand, Name = "FullTrust")]
	public class DesignerDialog : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.TabPage tabPage1;
		private System.Windows.Forms.Splitter splitter1;
		private System.Windows.Forms.TreeView tvObjects;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.TabPage tabPage2;
		private System.Windows.Forms.Panel panel3;
		private Infragistics.Win.IGControls.IGButton cmdAddGroup;
		private Infragistics.Win.IGControls.IGButton cmdAddItem;
		private System.Windows.Forms.Panel pnlTitle;
		private System.Windows.Forms.Label lblTitle;
		private System.Windows.Forms.PictureBox pictureBox1;
		private Infragistics.Win.IGControls.IGButton cmdRemoveGroup;
		private Infragistics.Win.IGControls.IGButton cmdRemoveItem;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TabControl tabMain;
		private System.Windows.Forms.ImageList imageList1;
		private Infragistics.Win.IGControls.IGButton cmdClose;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Splitter splitter2;
		private System.Windows.Forms.ListBox lstListbarControls;
		private System.Windows.Forms.Panel pnlImport;
		private System.Windows.Forms.TreeView tvListbarObjects;
		private Infragistics.Win.IGControls.IGButton cmdStartImport;
		private Infragistics.Win.IGControls.IGRadioButton opRetainGroups;
		private Infragistics.Win.IGControls.IGRadioButton opClearGroups;
		private Infragistics.Shared.UltraPropPagePropertyGrid propertyGrid1;
		private System.Windows.Forms.PictureBox pictureBox2;
		private System.Windows.Forms.TabPage tabPage3;
		private System.Windows.Forms.ComboBox coStyle;
		private Infragistics.Win.IGControls.IGCheckBox chSupportsThemes;
		private System.Windows.Forms.ComboBox coViewStyle;
		private System.Windows.Forms.ComboBox coGroupStyle;
		private System.Windows.Forms.TabPage tabPage4;
		private System.Windows.Forms.NumericUpDown spinColumnCount;
		private System.Windows.Forms.TrackBar tbColumnSpacing;
		private System.Windows.Forms.NumericUpDown spinColumnsSpanned;
		private System.Windows.Forms.ComboBox coGroups2;
		private System.Windows.Forms.TrackBar tbGroupSpacing;
		private System.Windows.Forms.TrackBar tbLeftMargin;
		private Infragistics.Win.IGControls.IGButton cmdResetMarginsToDefaults;
		private System.Windows.Forms.Label lblMarginSizerInner;
		private System.Windows.Forms.ComboBox coMargins;
		private System.Windows.Forms.Label lblTopMargin;
		private System.Windows.Forms.Label lblBottomMargin;
		private System.Windows.Forms.Label lblLeftMargin;
		private System.Windows.Forms.Label lblRightMargin;
		private System.Windows.Forms.TrackBar tbBottomMargin;
		private System.Windows.Forms.TrackBar tbRightMargin;
		private System.Windows.Forms.TrackBar tbTopMargin;
		private System.Windows.Forms.GroupBox grpExplorerBarLayout;
		private System.Windows.Forms.GroupBox grpGroupStyle;
		private System.Windows.Forms.Label lblViewStyle;
		private System.Windows.Forms.Label lblControlStyle;
		private System.Windows.Forms.Label lblGroupStyle1;
		private System.Windows.Forms.Label lblGroupStyle2;
		private System.Windows.Forms.Label lblColumnSpacing;
		private System.Windows.Forms.Label lblColumnCount;
		private System.Windows.Forms.GroupBox grpColumnSpanning;
		private System.Windows.Forms.Label lblGroupLayout;
		private System.Windows.Forms.Label lblGroupSpacing;
		private System.Windows.Forms.GroupBox grpMargins;
		private System.Windows.Forms.Label lblColumnsSpanned;
		private System.Windows.Forms.Label lblImportStep3;
		private System.Windows.Forms.Label lblImportStep2;
		private System.Windows.Forms.Label lblImportStep1;
		private System.Windows.Forms.Label lblImportDesc2;
		private System.Windows.Forms.Label lblImportDesc1;
		private System.Windows.Forms.TabPage tabPage5;
		private System.Windows.Forms.Label lblLoadControlLayout;
		private Infragistics.Win.IGControls.IGButton cmdLoadLayout;
		private System.Windows.Forms.GroupBox grpLoadControlLayout;
		private System.Windows.Forms.GroupBox grpSaveControlLayout;
		private System.Windows.Forms.Label lblSaveControlLayout;
		private Infragistics.Win.IGControls.IGButton cmdSaveLayout;
		/// <summary>
		/// The control being edited; every handler in the dialog reads and writes it directly, so
		/// changes apply as soon as a control on a page is used.
		/// </summary>
		private UltraExplorerBar explorerBar;
		/// <summary>
		/// Set once InitializeImportPage has filled the listbar list; later calls return at once,
		/// so the list reflects the form as it was at the first call.
		/// </summary>
		private bool importPageInitialized = false;
		/// <summary>
		/// Re-entrancy guard for tvListbarObjects_AfterCheck: that handler sets Checked on other
		/// nodes, which raises AfterCheck again, and those nested calls must return without
		/// cascading further.
		/// </summary>
		private bool processingAfterCheckEvent = false;
		/// <summary>
		/// True only while DesignerDialog_Load runs; tabMain_SelectedIndexChanged ignores tab
		/// changes made then, because the registry restore can select the margins tab before
		/// coMargins has any entries.
		/// </summary>
		private bool loading = false;
		private System.Windows.Forms.ComboBox coAcceptsFocus;
		private System.Windows.Forms.Label lblAcceptsFocus;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.PictureBox picMoveUp;
		private System.Windows.Forms.PictureBox picMoveDown;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label lblMarginGroup;
		private System.Windows.Forms.ComboBox coMarginGroups;
		/// <summary>
		/// Tab requested by the caller; ApplySettingsFromRegistry subtracts one from its numeric
		/// value to get a tab index and falls back to the stored tab when it is Default or out of
		/// range.
		/// </summary>
		private DesignerDialogTab initialTab;
		
		/// <summary>
		/// Created on first use by SubObjectPropChangeHandler and reused, so the delegate unhooked
		/// from the previous selection is the same instance that was hooked onto it.
		/// </summary>
		private Infragistics.Shared.SubObjectPropChangeEventHandler subObjectPropChangeHandler;

		/// <summary>
		/// Registry subkey, under the current user hive, holding this dialog's window position,
		/// size, splitter position, selected tab and property grid sort order.
		/// </summary>
		internal static readonly string REG_KEY = UltraExplorerBar.REG_KEY + @"\DesignerDialog";

		/// <summary>
		/// Kind of object a tree node stands for; tvObjects uses all three, while the import tree
		/// built by LoadListbarTree uses only Group and Item.
		/// </summary>
		internal enum TreeEntryType
		{
			Control = 0,
			Group = 1,
			Item  = 2,
		}

		/// <summary>
		/// Tag object stored on every node of both trees, pairing the wrapped object with its kind;
		/// nodes are found by comparing Entry by reference, as GetGroupNode and GetItemNode do.
		/// </summary>
		private class TreeEntry
		{
			private DesignerDialog customizer;
			private object         entry;
			private TreeEntryType  treeEntryType = TreeEntryType.Group;

			internal TreeEntry(DesignerDialog customizer, 
				               TreeEntryType  treeEntryType, 
							   object         entry)
			{
				this.customizer    = customizer;
				this.treeEntryType = treeEntryType;
				this.entry         = entry; 
			}

			internal object Entry
			{
				get { return entry; }
			}

			internal TreeEntryType EntryType
			{
				get { return treeEntryType; }
			}			
		}

		/// <summary>
		/// List box entry for one listbar found on the host form; the list box displays ToString,
		/// which asks UltraListbarTypeInfo for the listbar's name, and GetSelectedListbar unwraps
		/// Listbar.
		/// </summary>
		private class ListbarControlWrapper
		{
			private object listbar;

			internal ListbarControlWrapper(object listbar) {
				this.listbar = listbar;
			}

			internal object Listbar {
				get { return listbar; }
			}

			public override string ToString() {
				return UltraListbarTypeInfo.GetListbarName(this.listbar);
			}
		}

		/// <summary>
		/// Controls must exist before InitializeDialogStrings and LocalizeDialog replace the
		/// designer's captions, positions and sizes; the bar is only stored here, and the pages are
		/// filled later in DesignerDialog_Load.
		/// </summary>
		internal DesignerDialog(UltraExplorerBar explorerBar, DesignerDialogTab initialTab)
		{
			InitializeComponent();

			InitializeDialogStrings();
			LocalizeDialog();

			this.explorerBar = explorerBar;
			this.initialTab  = initialTab;

			// Initialize the property grid 
			//
			this.propertyGrid1.Initialize(this.explorerBar);
		}

		/// <summary>
		/// Lazily creates the one handler that routes a selected group's or item's
		/// SubObjectPropChanged to OnSubObjectPropChanged.
		/// </summary>
		protected Infragistics.Shared.SubObjectPropChangeEventHandler SubObjectPropChangeHandler
		{
			get
			{
				if ( null == this.subObjectPropChangeHandler )
					this.subObjectPropChangeHandler = new Infragistics.Shared.SubObjectPropChangeEventHandler( this.OnSubObjectPropChanged );

				return this.subObjectPropChangeHandler;
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Disposing components also releases the image list and tooltip that
			// InitializeComponent created with it as their container.
			if( disposing )
			{
				if( components != null )
					components.Dispose();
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DesignerDialog));
			this.pnlTitle = new System.Windows.Forms.Panel();
			this.pictureBox2 = new System.Windows.Forms.PictureBox();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.lblTitle = new System.Windows.Forms.Label();
			this.tabMain = new System.Windows.Forms.TabControl();
			this.tabPage3 = new System.Windows.Forms.TabPage();
			this.coAcceptsFocus = new System.Windows.Forms.ComboBox();
			this.lblAcceptsFocus = new System.Windows.Forms.Label();
			this.grpGroupStyle = new System.Windows.Forms.GroupBox();
			this.lblGroupStyle1 = new System.Windows.Forms.Label();
			this.coGroupStyle = new System.Windows.Forms.ComboBox();
			this.lblGroupStyle2 = new System.Windows.Forms.Label();
			this.coStyle = new System.Windows.Forms.ComboBox();
			this.lblViewStyle = new System.Windows.Forms.Label();
			this.chSupportsThemes = new Infragistics.Win.IGControls.IGCheckBox();
			this.lblControlStyle = new System.Windows.Forms.Label();
			this.coViewStyle = new System.Windows.Forms.ComboBox();
			this.tabPage1 = new System.Windows.Forms.TabPage();
			this.panel3 = new System.Windows.Forms.Panel();
			this.propertyGrid1 = new Infragistics.Shared.UltraPropPagePropertyGrid();
			this.splitter1 = new System.Windows.Forms.Splitter();
			this.tvObjects = new System.Windows.Forms.TreeView();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.panel2 = new System.Windows.Forms.Panel();
			this.picMoveUp = new System.Windows.Forms.PictureBox();
			this.label1 = new System.Windows.Forms.Label();
			this.cmdAddGroup = new Infragistics.Win.IGControls.IGButton();
			this.cmdAddItem = new Infragistics.Win.IGControls.IGButton();
			this.cmdRemoveGroup = new Infragistics.Win.IGControls.IGButton();
			this.cmdRemoveItem = new Infragistics.Win.IGControls.IGButton();
			this.label2 = new System.Windows.Forms.Label();
			this.picMoveDown = new System.Windows.Forms.PictureBox();
			this.tabPage4 = new System.Windows.Forms.TabPage();
			this.grpExplorerBarLayout = new System.Windows.Forms.GroupBox();
			this.lblColumnSpacing = new System.Windows.Forms.Label();
			this.spinColumnCount = new System.Windows.Forms.NumericUpDown();
			this.lblColumnCount = new System.Windows.Forms.Label();
			this.tbColumnSpacing = new System.Windows.Forms.TrackBar();
			this.grpColumnSpanning = new System.Windows.Forms.GroupBox();
			this.lblColumnsSpanned = new System.Windows.Forms.Label();
			this.spinColumnsSpanned = new System.Windows.Forms.NumericUpDown();
			this.lblGroupLayout = new System.Windows.Forms.Label();
			this.coGroups2 = new System.Windows.Forms.ComboBox();
			this.lblGroupSpacing = new System.Windows.Forms.Label();
			this.tbGroupSpacing = new System.Windows.Forms.TrackBar();
			this.grpMargins = new System.Windows.Forms.GroupBox();
			this.coMarginGroups = new System.Windows.Forms.ComboBox();
			this.lblMarginGroup = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.lblBottomMargin = new System.Windows.Forms.Label();
			this.tbLeftMargin = new System.Windows.Forms.TrackBar();
			this.cmdResetMarginsToDefaults = new Infragistics.Win.IGControls.IGButton();
			this.lblMarginSizerInner = new System.Windows.Forms.Label();
			this.coMargins = new System.Windows.Forms.ComboBox();
			this.lblTopMargin = new System.Windows.Forms.Label();
			this.lblLeftMargin = new System.Windows.Forms.Label();
			this.lblRightMargin = new System.Windows.Forms.Label();
			this.tbBottomMargin = new System.Windows.Forms.TrackBar();
			this.tbRightMargin = new System.Windows.Forms.TrackBar();
			this.tbTopMargin = new System.Windows.Forms.TrackBar();
			this.tabPage5 = new System.Windows.Forms.TabPage();
			this.grpLoadControlLayout = new System.Windows.Forms.GroupBox();
			this.lblLoadControlLayout = new System.Windows.Forms.Label();
			this.cmdLoadLayout = new Infragistics.Win.IGControls.IGButton();
			this.grpSaveControlLayout = new System.Windows.Forms.GroupBox();
			this.lblSaveControlLayout = new System.Windows.Forms.Label();
			this.cmdSaveLayout = new Infragistics.Win.IGControls.IGButton();
			this.tabPage2 = new System.Windows.Forms.TabPage();
			this.pnlImport = new System.Windows.Forms.Panel();
			this.cmdStartImport = new Infragistics.Win.IGControls.IGButton();
			this.lblImportStep3 = new System.Windows.Forms.Label();
			this.opRetainGroups = new Infragistics.Win.IGControls.IGRadioButton();
			this.opClearGroups = new Infragistics.Win.IGControls.IGRadioButton();
			this.lblImportStep2 = new System.Windows.Forms.Label();
			this.tvListbarObjects = new System.Windows.Forms.TreeView();
			this.lblImportStep1 = new System.Windows.Forms.Label();
			this.splitter2 = new System.Windows.Forms.Splitter();
			this.panel1 = new System.Windows.Forms.Panel();
			this.lblImportDesc2 = new System.Windows.Forms.Label();
			this.lstListbarControls = new System.Windows.Forms.ListBox();
			this.lblImportDesc1 = new System.Windows.Forms.Label();
			this.cmdClose = new Infragistics.Win.IGControls.IGButton();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.pnlTitle.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.tabMain.SuspendLayout();
			this.tabPage3.SuspendLayout();
			this.grpGroupStyle.SuspendLayout();
			this.tabPage1.SuspendLayout();
			this.panel3.SuspendLayout();
			this.panel2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.picMoveUp)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.picMoveDown)).BeginInit();
			this.tabPage4.SuspendLayout();
			this.grpExplorerBarLayout.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.spinColumnCount)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tbColumnSpacing)).BeginInit();
			this.grpColumnSpanning.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.spinColumnsSpanned)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tbGroupSpacing)).BeginInit();
			this.grpMargins.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.tbLeftMargin)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tbBottomMargin)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tbRightMargin)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tbTopMargin)).BeginInit();
			this.tabPage5.SuspendLayout();
			this.grpLoadControlLayout.SuspendLayout();
			this.grpSaveControlLayout.SuspendLayout();
			this.tabPage2.SuspendLayout();
			this.pnlImport.SuspendLayout();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// pnlTitle
			this.pnlTitle.BackColor = System.Drawing.Color.White;
			this.pnlTitle.Controls.Add(this.pictureBox2);
			this.pnlTitle.Controls.Add(this.pictureBox1);
			this.pnlTitle.Controls.Add(this.lblTitle);
			this.pnlTitle.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlTitle.Location = new System.Drawing.Point(0, 0);
			this.pnlTitle.Name = "pnlTitle";
			this.pnlTitle.Size = new System.Drawing.Size(528, 48);
			this.pnlTitle.TabIndex = 0;
			// pictureBox2
			this.pictureBox2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
			this.pictureBox2.Location = new System.Drawing.Point(408, 9);
			this.pictureBox2.Name = "pictureBox2";
			this.pictureBox2.Size = new System.Drawing.Size(120, 32);
			this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBox2.TabIndex = 2;
			this.pictureBox2.TabStop = false;
			// pictureBox1
			this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.Location = new System.Drawing.Point(8, 8);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(32, 32);
			this.pictureBox1.TabIndex = 1;
			this.pictureBox1.TabStop = false;
			// lblTitle
			this.lblTitle.BackColor = System.Drawing.Color.Transparent;
			this.lblTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblTitle.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(192)));
			this.lblTitle.Location = new System.Drawing.Point(48, 6);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(323, 40);
			this.lblTitle.TabIndex = 0;
			this.lblTitle.Text = "UltraExplorerBar";
			this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// tabMain
			this.tabMain.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.tabMain.Controls.Add(this.tabPage3);
			this.tabMain.Controls.Add(this.tabPage1);
			this.tabMain.Controls.Add(this.tabPage4);
			this.tabMain.Controls.Add(this.tabPage5);
			this.tabMain.Controls.Add(this.tabPage2);
			this.tabMain.Location = new System.Drawing.Point(8, 56);
			this.tabMain.Name = "tabMain";
			this.tabMain.SelectedIndex = 0;
			this.tabMain.Size = new System.Drawing.Size(512, 328);
			this.tabMain.TabIndex = 0;
			this.tabMain.SelectedIndexChanged += new System.EventHandler(this.tabMain_SelectedIndexChanged);
			// tabPage3
			this.tabPage3.Controls.Add(this.coAcceptsFocus);
			this.tabPage3.Controls.Add(this.lblAcceptsFocus);
			this.tabPage3.Controls.Add(this.grpGroupStyle);
			this.tabPage3.Controls.Add(this.coStyle);
			this.tabPage3.Controls.Add(this.lblViewStyle);
			this.tabPage3.Controls.Add(this.chSupportsThemes);
			this.tabPage3.Controls.Add(this.lblControlStyle);
			this.tabPage3.Controls.Add(this.coViewStyle);
			this.tabPage3.Location = new System.Drawing.Point(4, 22);
			this.tabPage3.Name = "tabPage3";
			this.tabPage3.Size = new System.Drawing.Size(504, 302);
			this.tabPage3.TabIndex = 2;
			this.tabPage3.Text = "Control Style";
			// coAcceptsFocus
			this.coAcceptsFocus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.coAcceptsFocus.Location = new System.Drawing.Point(16, 144);
			this.coAcceptsFocus.Name = "coAcceptsFocus";
			this.coAcceptsFocus.Size = new System.Drawing.Size(216, 21);
			this.coAcceptsFocus.TabIndex = 5;
			this.coAcceptsFocus.SelectedIndexChanged += new System.EventHandler(this.coAcceptsFocus_SelectedIndexChanged);
			// lblAcceptsFocus
			this.lblAcceptsFocus.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.lblAcceptsFocus.Location = new System.Drawing.Point(16, 128);
			this.lblAcceptsFocus.Name = "lblAcceptsFocus";
			this.lblAcceptsFocus.Size = new System.Drawing.Size(208, 16);
			this.lblAcceptsFocus.TabIndex = 4;
			this.lblAcceptsFocus.Text = "&Accepts Focus";
			// grpGroupStyle
			this.grpGroupStyle.Controls.Add(this.lblGroupStyle1);
			this.grpGroupStyle.Controls.Add(this.coGroupStyle);
			this.grpGroupStyle.Controls.Add(this.lblGroupStyle2);
			this.grpGroupStyle.Location = new System.Drawing.Point(256, 16);
			this.grpGroupStyle.Name = "grpGroupStyle";
			this.grpGroupStyle.Size = new System.Drawing.Size(232, 192);
			this.grpGroupStyle.TabIndex = 7;
			this.grpGroupStyle.TabStop = false;
			this.grpGroupStyle.Text = "Group Style";
			// lblGroupStyle1
			this.lblGroupStyle1.Location = new System.Drawing.Point(16, 32);
			this.lblGroupStyle1.Name = "lblGroupStyle1";
			this.lblGroupStyle1.Size = new System.Drawing.Size(200, 56);
			this.lblGroupStyle1.TabIndex = 8;
			this.lblGroupStyle1.Text = "This will set the default style (large icons, small icons etc.) for all groups.";
			// coGroupStyle
			this.coGroupStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.coGroupStyle.Location = new System.Drawing.Point(16, 152);
			this.coGroupStyle.Name = "coGroupStyle";
			this.coGroupStyle.Size = new System.Drawing.Size(200, 21);
			this.coGroupStyle.TabIndex = 10;
			this.coGroupStyle.SelectedIndexChanged += new System.EventHandler(this.coGroupStyle_SelectedIndexChanged);
			// lblGroupStyle2
			this.lblGroupStyle2.Location = new System.Drawing.Point(16, 88);
			this.lblGroupStyle2.Name = "lblGroupStyle2";
			this.lblGroupStyle2.Size = new System.Drawing.Size(200, 56);
			this.lblGroupStyle2.TabIndex = 9;
			this.lblGroupStyle2.Text = "It can be overridden for individual groups via the Group\'s Settings.Style propert" +
				"y.";
			// coStyle
			this.coStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.coStyle.Location = new System.Drawing.Point(16, 32);
			this.coStyle.Name = "coStyle";
			this.coStyle.Size = new System.Drawing.Size(216, 21);
			this.coStyle.TabIndex = 1;
			this.coStyle.SelectedIndexChanged += new System.EventHandler(this.coStyle_SelectedIndexChanged);
			// lblViewStyle
			this.lblViewStyle.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.lblViewStyle.Location = new System.Drawing.Point(16, 72);
			this.lblViewStyle.Name = "lblViewStyle";
			this.lblViewStyle.Size = new System.Drawing.Size(152, 16);
			this.lblViewStyle.TabIndex = 2;
			this.lblViewStyle.Text = "&View Style (look)";
			// chSupportsThemes
			this.chSupportsThemes.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chSupportsThemes.Location = new System.Drawing.Point(16, 200);
			this.chSupportsThemes.Name = "chSupportsThemes";
			this.chSupportsThemes.Size = new System.Drawing.Size(208, 16);
			this.chSupportsThemes.TabIndex = 6;
			this.chSupportsThemes.Text = "&Use XP Themes";
			this.chSupportsThemes.ThreeState = true;
			this.chSupportsThemes.CheckStateChanged += new System.EventHandler(this.chSupportsThemes_CheckedChanged);
			// lblControlStyle
			this.lblControlStyle.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.lblControlStyle.Location = new System.Drawing.Point(16, 16);
			this.lblControlStyle.Name = "lblControlStyle";
			this.lblControlStyle.Size = new System.Drawing.Size(160, 16);
			this.lblControlStyle.TabIndex = 0;
			this.lblControlStyle.Text = "&Control Style (behavior)";
			// coViewStyle
			this.coViewStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.coViewStyle.Location = new System.Drawing.Point(16, 88);
			this.coViewStyle.Name = "coViewStyle";
			this.coViewStyle.Size = new System.Drawing.Size(216, 21);
			this.coViewStyle.TabIndex = 3;
			this.coViewStyle.SelectedIndexChanged += new System.EventHandler(this.coViewStyle_SelectedIndexChanged);
			// tabPage1
			this.tabPage1.Controls.Add(this.panel3);
			this.tabPage1.Controls.Add(this.splitter1);
			this.tabPage1.Controls.Add(this.tvObjects);
			this.tabPage1.Controls.Add(this.panel2);
			this.tabPage1.Location = new System.Drawing.Point(4, 22);
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.Size = new System.Drawing.Size(504, 302);
			this.tabPage1.TabIndex = 0;
			this.tabPage1.Text = "Groups and Items";
			// panel3
			this.panel3.Controls.Add(this.propertyGrid1);
			this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel3.Location = new System.Drawing.Point(157, 40);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(347, 262);
			this.panel3.TabIndex = 8;
			// propertyGrid1
			this.propertyGrid1.CommandsActiveLinkColor = System.Drawing.SystemColors.ActiveCaption;
			this.propertyGrid1.CommandsDisabledLinkColor = System.Drawing.SystemColors.ControlDark;
			this.propertyGrid1.CommandsLinkColor = System.Drawing.SystemColors.ActiveCaption;
			this.propertyGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.propertyGrid1.HelpVisible = false;
			this.propertyGrid1.LineColor = System.Drawing.SystemColors.ScrollBar;
			this.propertyGrid1.Location = new System.Drawing.Point(0, 0);
			this.propertyGrid1.Name = "propertyGrid1";
			this.propertyGrid1.PropertySort = System.Windows.Forms.PropertySort.Alphabetical;
			this.propertyGrid1.Size = new System.Drawing.Size(347, 262);
			this.propertyGrid1.TabIndex = 6;
			this.propertyGrid1.ToolbarVisible = false;
			// splitter1
			this.splitter1.Location = new System.Drawing.Point(152, 40);
			this.splitter1.Name = "splitter1";
			this.splitter1.Size = new System.Drawing.Size(5, 262);
			this.splitter1.TabIndex = 7;
			this.splitter1.TabStop = false;
			// tvObjects
			this.tvObjects.Dock = System.Windows.Forms.DockStyle.Left;
			this.tvObjects.HideSelection = false;
			this.tvObjects.ImageIndex = 0;
			this.tvObjects.ImageList = this.imageList1;
			this.tvObjects.Location = new System.Drawing.Point(0, 40);
			this.tvObjects.Name = "tvObjects";
			this.tvObjects.SelectedImageIndex = 0;
			this.tvObjects.Size = new System.Drawing.Size(152, 262);
			this.tvObjects.TabIndex = 5;
			this.tvObjects.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvObjects_AfterSelect);
			this.tvObjects.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tvObjects_KeyDown);
			// imageList1
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList1.Images.SetKeyName(0, "");
			this.imageList1.Images.SetKeyName(1, "");
			this.imageList1.Images.SetKeyName(2, "");
			this.imageList1.Images.SetKeyName(3, "");
			this.imageList1.Images.SetKeyName(4, "");
			this.imageList1.Images.SetKeyName(5, "");
			this.imageList1.Images.SetKeyName(6, "");
			this.imageList1.Images.SetKeyName(7, "");
			this.imageList1.Images.SetKeyName(8, "");
			// panel2
			this.panel2.BackColor = System.Drawing.SystemColors.Control;
			this.panel2.Controls.Add(this.picMoveUp);
			this.panel2.Controls.Add(this.label1);
			this.panel2.Controls.Add(this.cmdAddGroup);
			this.panel2.Controls.Add(this.cmdAddItem);
			this.panel2.Controls.Add(this.cmdRemoveGroup);
			this.panel2.Controls.Add(this.cmdRemoveItem);
			this.panel2.Controls.Add(this.label2);
			this.panel2.Controls.Add(this.picMoveDown);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel2.Location = new System.Drawing.Point(0, 0);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(504, 40);
			this.panel2.TabIndex = 5;
			// picMoveUp
			this.picMoveUp.Cursor = System.Windows.Forms.Cursors.Hand;
			this.picMoveUp.Image = ((System.Drawing.Image)(resources.GetObject("picMoveUp.Image")));
			this.picMoveUp.Location = new System.Drawing.Point(448, 12);
			this.picMoveUp.Name = "picMoveUp";
			this.picMoveUp.Size = new System.Drawing.Size(16, 16);
			this.picMoveUp.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.picMoveUp.TabIndex = 7;
			this.picMoveUp.TabStop = false;
			this.picMoveUp.Click += new System.EventHandler(this.picMoveUp_Click);
			this.picMoveUp.DoubleClick += new System.EventHandler(this.picMoveUp_DoubleClick);
			// label1
			this.label1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.label1.Location = new System.Drawing.Point(203, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(1, 24);
			this.label1.TabIndex = 6;
			// cmdAddGroup
			this.cmdAddGroup.BackColor = System.Drawing.SystemColors.Control;
			this.cmdAddGroup.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.cmdAddGroup.Image = ((System.Drawing.Image)(resources.GetObject("cmdAddGroup.Image")));
			this.cmdAddGroup.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.cmdAddGroup.Location = new System.Drawing.Point(8, 8);
			this.cmdAddGroup.Name = "cmdAddGroup";
			this.cmdAddGroup.Size = new System.Drawing.Size(88, 23);
			this.cmdAddGroup.TabIndex = 0;
			this.cmdAddGroup.Text = "&Add Group";
			this.cmdAddGroup.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.cmdAddGroup.UseVisualStyleBackColor = false;
			this.cmdAddGroup.Click += new System.EventHandler(this.cmdAddGroup_Click);
			// cmdAddItem
			this.cmdAddItem.BackColor = System.Drawing.SystemColors.Control;
			this.cmdAddItem.Enabled = false;
			this.cmdAddItem.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.cmdAddItem.Image = ((System.Drawing.Image)(resources.GetObject("cmdAddItem.Image")));
			this.cmdAddItem.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.cmdAddItem.Location = new System.Drawing.Point(104, 8);
			this.cmdAddItem.Name = "cmdAddItem";
			this.cmdAddItem.Size = new System.Drawing.Size(88, 23);
			this.cmdAddItem.TabIndex = 1;
			this.cmdAddItem.Text = "A&dd Item";
			this.cmdAddItem.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.cmdAddItem.UseVisualStyleBackColor = false;
			this.cmdAddItem.Click += new System.EventHandler(this.cmdAddItem_Click);
			// cmdRemoveGroup
			this.cmdRemoveGroup.BackColor = System.Drawing.SystemColors.Control;
			this.cmdRemoveGroup.Enabled = false;
			this.cmdRemoveGroup.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.cmdRemoveGroup.Image = ((System.Drawing.Image)(resources.GetObject("cmdRemoveGroup.Image")));
			this.cmdRemoveGroup.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.cmdRemoveGroup.Location = new System.Drawing.Point(214, 8);
			this.cmdRemoveGroup.Name = "cmdRemoveGroup";
			this.cmdRemoveGroup.Size = new System.Drawing.Size(104, 23);
			this.cmdRemoveGroup.TabIndex = 2;
			this.cmdRemoveGroup.Text = "&Remove Group";
			this.cmdRemoveGroup.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.cmdRemoveGroup.UseVisualStyleBackColor = false;
			this.cmdRemoveGroup.Click += new System.EventHandler(this.cmdRemoveGroup_Click);
			// cmdRemoveItem
			this.cmdRemoveItem.BackColor = System.Drawing.SystemColors.Control;
			this.cmdRemoveItem.Enabled = false;
			this.cmdRemoveItem.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.cmdRemoveItem.Image = ((System.Drawing.Image)(resources.GetObject("cmdRemoveItem.Image")));
			this.cmdRemoveItem.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.cmdRemoveItem.Location = new System.Drawing.Point(326, 8);
			this.cmdRemoveItem.Name = "cmdRemoveItem";
			this.cmdRemoveItem.Size = new System.Drawing.Size(104, 23);
			this.cmdRemoveItem.TabIndex = 3;
			this.cmdRemoveItem.Text = "R&emove Item";
			this.cmdRemoveItem.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.cmdRemoveItem.UseVisualStyleBackColor = false;
			this.cmdRemoveItem.Click += new System.EventHandler(this.cmdRemoveItem_Click);
			// label2
			this.label2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.label2.Location = new System.Drawing.Point(440, 8);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(1, 24);
			this.label2.TabIndex = 6;
			// picMoveDown
			this.picMoveDown.Cursor = System.Windows.Forms.Cursors.Hand;
			this.picMoveDown.Image = ((System.Drawing.Image)(resources.GetObject("picMoveDown.Image")));
			this.picMoveDown.Location = new System.Drawing.Point(470, 12);
			this.picMoveDown.Name = "picMoveDown";
			this.picMoveDown.Size = new System.Drawing.Size(16, 16);
			this.picMoveDown.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.picMoveDown.TabIndex = 7;
			this.picMoveDown.TabStop = false;
			this.picMoveDown.Click += new System.EventHandler(this.picMoveDown_Click);
			this.picMoveDown.DoubleClick += new System.EventHandler(this.picMoveDown_DoubleClick);
			// tabPage4
			this.tabPage4.Controls.Add(this.grpExplorerBarLayout);
			this.tabPage4.Controls.Add(this.grpMargins);
			this.tabPage4.Location = new System.Drawing.Point(4, 22);
			this.tabPage4.Name = "tabPage4";
			this.tabPage4.Size = new System.Drawing.Size(504, 302);
			this.tabPage4.TabIndex = 3;
			this.tabPage4.Text = "Margins/Spacing";
			// grpExplorerBarLayout
			this.grpExplorerBarLayout.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left)));
			this.grpExplorerBarLayout.Controls.Add(this.lblColumnSpacing);
			this.grpExplorerBarLayout.Controls.Add(this.spinColumnCount);
			this.grpExplorerBarLayout.Controls.Add(this.lblColumnCount);
			this.grpExplorerBarLayout.Controls.Add(this.tbColumnSpacing);
			this.grpExplorerBarLayout.Controls.Add(this.grpColumnSpanning);
			this.grpExplorerBarLayout.Controls.Add(this.lblGroupSpacing);
			this.grpExplorerBarLayout.Controls.Add(this.tbGroupSpacing);
			this.grpExplorerBarLayout.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.grpExplorerBarLayout.Location = new System.Drawing.Point(224, 8);
			this.grpExplorerBarLayout.Name = "grpExplorerBarLayout";
			this.grpExplorerBarLayout.Size = new System.Drawing.Size(272, 288);
			this.grpExplorerBarLayout.TabIndex = 11;
			this.grpExplorerBarLayout.TabStop = false;
			this.grpExplorerBarLayout.Text = "Column Layout (ExplorerBar Style only)";
			// lblColumnSpacing
			this.lblColumnSpacing.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.lblColumnSpacing.Location = new System.Drawing.Point(16, 157);
			this.lblColumnSpacing.Name = "lblColumnSpacing";
			this.lblColumnSpacing.Size = new System.Drawing.Size(240, 16);
			this.lblColumnSpacing.TabIndex = 19;
			this.lblColumnSpacing.Text = "&Spacing between columns";
			// spinColumnCount
			this.spinColumnCount.Location = new System.Drawing.Point(24, 40);
			this.spinColumnCount.Maximum = new decimal(new int[] { 10, 0, 0, 0 });
			this.spinColumnCount.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
			this.spinColumnCount.Name = "spinColumnCount";
			this.spinColumnCount.Size = new System.Drawing.Size(40, 21);
			this.spinColumnCount.TabIndex = 13;
			this.spinColumnCount.Value = new decimal(new int[] { 1, 0, 0, 0 });
			this.spinColumnCount.ValueChanged += new System.EventHandler(this.spinColumnCount_ValueChanged);
			// lblColumnCount
			this.lblColumnCount.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.lblColumnCount.Location = new System.Drawing.Point(24, 24);
			this.lblColumnCount.Name = "lblColumnCount";
			this.lblColumnCount.Size = new System.Drawing.Size(224, 16);
			this.lblColumnCount.TabIndex = 12;
			this.lblColumnCount.Text = "&Number of columns for groups";
			// tbColumnSpacing
			this.tbColumnSpacing.AutoSize = false;
			this.tbColumnSpacing.Location = new System.Drawing.Point(16, 173);
			this.tbColumnSpacing.Maximum = 100;
			this.tbColumnSpacing.Name = "tbColumnSpacing";
			this.tbColumnSpacing.Size = new System.Drawing.Size(144, 45);
			this.tbColumnSpacing.TabIndex = 20;
			this.tbColumnSpacing.TickFrequency = 5;
			this.tbColumnSpacing.Scroll += new System.EventHandler(this.tbColumnSpacing_Scroll);
			// grpColumnSpanning
			this.grpColumnSpanning.Controls.Add(this.lblColumnsSpanned);
			this.grpColumnSpanning.Controls.Add(this.spinColumnsSpanned);
			this.grpColumnSpanning.Controls.Add(this.lblGroupLayout);
			this.grpColumnSpanning.Controls.Add(this.coGroups2);
			this.grpColumnSpanning.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.grpColumnSpanning.Location = new System.Drawing.Point(16, 73);
			this.grpColumnSpanning.Name = "grpColumnSpanning";
			this.grpColumnSpanning.Size = new System.Drawing.Size(240, 74);
			this.grpColumnSpanning.TabIndex = 14;
			this.grpColumnSpanning.TabStop = false;
			this.grpColumnSpanning.Text = "Column Spanning";
			// lblColumnsSpanned
			this.lblColumnsSpanned.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.lblColumnsSpanned.Location = new System.Drawing.Point(120, 24);
			this.lblColumnsSpanned.Name = "lblColumnsSpanned";
			this.lblColumnsSpanned.Size = new System.Drawing.Size(112, 16);
			this.lblColumnsSpanned.TabIndex = 17;
			this.lblColumnsSpanned.Text = "&Columns spanned";
			// spinColumnsSpanned
			this.spinColumnsSpanned.Location = new System.Drawing.Point(120, 40);
			this.spinColumnsSpanned.Maximum = new decimal(new int[] { 10, 0, 0, 0 });
			this.spinColumnsSpanned.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
			this.spinColumnsSpanned.Name = "spinColumnsSpanned";
			this.spinColumnsSpanned.Size = new System.Drawing.Size(40, 21);
			this.spinColumnsSpanned.TabIndex = 18;
			this.spinColumnsSpanned.Value = new decimal(new int[] { 1, 0, 0, 0 });
			this.spinColumnsSpanned.ValueChanged += new System.EventHandler(this.spinColumnsSpanned_ValueChanged);
			// lblGroupLayout
			this.lblGroupLayout.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.lblGroupLayout.Location = new System.Drawing.Point(8, 24);
			this.lblGroupLayout.Name = "lblGroupLayout";
			this.lblGroupLayout.Size = new System.Drawing.Size(96, 16);
			this.lblGroupLayout.TabIndex = 15;
			this.lblGroupLayout.Text = "&Group";
			// coGroups2
			this.coGroups2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.coGroups2.Location = new System.Drawing.Point(8, 40);
			this.coGroups2.Name = "coGroups2";
			this.coGroups2.Size = new System.Drawing.Size(96, 21);
			this.coGroups2.TabIndex = 16;
			this.coGroups2.SelectedIndexChanged += new System.EventHandler(this.coGroups2_SelectedIndexChanged);
			// lblGroupSpacing
			this.lblGroupSpacing.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.lblGroupSpacing.Location = new System.Drawing.Point(16, 221);
			this.lblGroupSpacing.Name = "lblGroupSpacing";
			this.lblGroupSpacing.Size = new System.Drawing.Size(240, 16);
			this.lblGroupSpacing.TabIndex = 21;
			this.lblGroupSpacing.Text = "S&pacing between groups";
			// tbGroupSpacing
			this.tbGroupSpacing.AutoSize = false;
			this.tbGroupSpacing.Location = new System.Drawing.Point(16, 237);
			this.tbGroupSpacing.Maximum = 100;
			this.tbGroupSpacing.Name = "tbGroupSpacing";
			this.tbGroupSpacing.Size = new System.Drawing.Size(144, 45);
			this.tbGroupSpacing.TabIndex = 22;
			this.tbGroupSpacing.TickFrequency = 5;
			this.tbGroupSpacing.Scroll += new System.EventHandler(this.tbGroupSpacing_Scroll);
			// grpMargins
			this.grpMargins.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left)));
			this.grpMargins.Controls.Add(this.coMarginGroups);
			this.grpMargins.Controls.Add(this.lblMarginGroup);
			this.grpMargins.Controls.Add(this.label4);
			this.grpMargins.Controls.Add(this.label3);
			this.grpMargins.Controls.Add(this.lblBottomMargin);
			this.grpMargins.Controls.Add(this.tbLeftMargin);
			this.grpMargins.Controls.Add(this.cmdResetMarginsToDefaults);
			this.grpMargins.Controls.Add(this.lblMarginSizerInner);
			this.grpMargins.Controls.Add(this.coMargins);
			this.grpMargins.Controls.Add(this.lblTopMargin);
			this.grpMargins.Controls.Add(this.lblLeftMargin);
			this.grpMargins.Controls.Add(this.lblRightMargin);
			this.grpMargins.Controls.Add(this.tbBottomMargin);
			this.grpMargins.Controls.Add(this.tbRightMargin);
			this.grpMargins.Controls.Add(this.tbTopMargin);
			this.grpMargins.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.grpMargins.Location = new System.Drawing.Point(8, 8);
			this.grpMargins.Name = "grpMargins";
			this.grpMargins.Size = new System.Drawing.Size(192, 288);
			this.grpMargins.TabIndex = 0;
			this.grpMargins.TabStop = false;
			this.grpMargins.Text = "&Margins";
			// coMarginGroups
			this.coMarginGroups.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.coMarginGroups.Enabled = false;
			this.coMarginGroups.Location = new System.Drawing.Point(72, 53);
			this.coMarginGroups.Name = "coMarginGroups";
			this.coMarginGroups.Size = new System.Drawing.Size(112, 21);
			this.coMarginGroups.TabIndex = 14;
			this.coMarginGroups.SelectedIndexChanged += new System.EventHandler(this.coMarginGroups_SelectedIndexChanged);
			// lblMarginGroup
			this.lblMarginGroup.Enabled = false;
			this.lblMarginGroup.Location = new System.Drawing.Point(20, 56);
			this.lblMarginGroup.Name = "lblMarginGroup";
			this.lblMarginGroup.Size = new System.Drawing.Size(56, 16);
			this.lblMarginGroup.TabIndex = 13;
			this.lblMarginGroup.Text = "In Group:";
			// label4
			this.label4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.label4.Location = new System.Drawing.Point(8, 63);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(12, 1);
			this.label4.TabIndex = 12;
			// label3
			this.label3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.label3.Location = new System.Drawing.Point(8, 45);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(1, 18);
			this.label3.TabIndex = 11;
			// lblBottomMargin
			this.lblBottomMargin.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.lblBottomMargin.Location = new System.Drawing.Point(48, 192);
			this.lblBottomMargin.Name = "lblBottomMargin";
			this.lblBottomMargin.Size = new System.Drawing.Size(80, 16);
			this.lblBottomMargin.TabIndex = 8;
			this.lblBottomMargin.Text = "&Bottom";
			this.lblBottomMargin.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// tbLeftMargin
			this.tbLeftMargin.AutoSize = false;
			this.tbLeftMargin.Location = new System.Drawing.Point(16, 160);
			this.tbLeftMargin.Maximum = 100;
			this.tbLeftMargin.Minimum = -1;
			this.tbLeftMargin.Name = "tbLeftMargin";
			this.tbLeftMargin.Size = new System.Drawing.Size(48, 45);
			this.tbLeftMargin.TabIndex = 5;
			this.tbLeftMargin.TickStyle = System.Windows.Forms.TickStyle.None;
			this.tbLeftMargin.Scroll += new System.EventHandler(this.tbLeftMargin_Scroll);
			// cmdResetMarginsToDefaults
			this.cmdResetMarginsToDefaults.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.cmdResetMarginsToDefaults.Location = new System.Drawing.Point(32, 256);
			this.cmdResetMarginsToDefaults.Name = "cmdResetMarginsToDefaults";
			this.cmdResetMarginsToDefaults.Size = new System.Drawing.Size(128, 24);
			this.cmdResetMarginsToDefaults.TabIndex = 10;
			this.cmdResetMarginsToDefaults.Text = "R&eset to defaults";
			this.cmdResetMarginsToDefaults.Click += new System.EventHandler(this.cmdResetMarginsToDefaults_Click);
			// lblMarginSizerInner
			this.lblMarginSizerInner.BackColor = System.Drawing.SystemColors.ControlDark;
			this.lblMarginSizerInner.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblMarginSizerInner.Location = new System.Drawing.Point(72, 144);
			this.lblMarginSizerInner.Name = "lblMarginSizerInner";
			this.lblMarginSizerInner.Size = new System.Drawing.Size(40, 40);
			this.lblMarginSizerInner.TabIndex = 3;
			// coMargins
			this.coMargins.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.coMargins.Location = new System.Drawing.Point(8, 24);
			this.coMargins.Name = "coMargins";
			this.coMargins.Size = new System.Drawing.Size(176, 21);
			this.coMargins.TabIndex = 1;
			this.coMargins.SelectedIndexChanged += new System.EventHandler(this.coMargins_SelectedIndexChanged);
			// lblTopMargin
			this.lblTopMargin.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.lblTopMargin.Location = new System.Drawing.Point(56, 96);
			this.lblTopMargin.Name = "lblTopMargin";
			this.lblTopMargin.Size = new System.Drawing.Size(72, 16);
			this.lblTopMargin.TabIndex = 2;
			this.lblTopMargin.Text = "&Top";
			this.lblTopMargin.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// lblLeftMargin
			this.lblLeftMargin.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.lblLeftMargin.Location = new System.Drawing.Point(8, 144);
			this.lblLeftMargin.Name = "lblLeftMargin";
			this.lblLeftMargin.Size = new System.Drawing.Size(56, 16);
			this.lblLeftMargin.TabIndex = 4;
			this.lblLeftMargin.Text = "&Left";
			this.lblLeftMargin.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// lblRightMargin
			this.lblRightMargin.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.lblRightMargin.Location = new System.Drawing.Point(112, 144);
			this.lblRightMargin.Name = "lblRightMargin";
			this.lblRightMargin.Size = new System.Drawing.Size(64, 16);
			this.lblRightMargin.TabIndex = 6;
			this.lblRightMargin.Text = "&Right";
			this.lblRightMargin.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// tbBottomMargin
			this.tbBottomMargin.AutoSize = false;
			this.tbBottomMargin.Location = new System.Drawing.Point(64, 208);
			this.tbBottomMargin.Maximum = 100;
			this.tbBottomMargin.Minimum = -1;
			this.tbBottomMargin.Name = "tbBottomMargin";
			this.tbBottomMargin.Size = new System.Drawing.Size(48, 45);
			this.tbBottomMargin.TabIndex = 9;
			this.tbBottomMargin.TickStyle = System.Windows.Forms.TickStyle.None;
			this.tbBottomMargin.Scroll += new System.EventHandler(this.tbBottomMargin_Scroll);
			// tbRightMargin
			this.tbRightMargin.AutoSize = false;
			this.tbRightMargin.Location = new System.Drawing.Point(120, 160);
			this.tbRightMargin.Maximum = 100;
			this.tbRightMargin.Minimum = -1;
			this.tbRightMargin.Name = "tbRightMargin";
			this.tbRightMargin.Size = new System.Drawing.Size(48, 45);
			this.tbRightMargin.TabIndex = 7;
			this.tbRightMargin.TickStyle = System.Windows.Forms.TickStyle.None;
			this.tbRightMargin.Scroll += new System.EventHandler(this.tbRightMargin_Scroll);
			// tbTopMargin
			this.tbTopMargin.AutoSize = false;
			this.tbTopMargin.Location = new System.Drawing.Point(64, 112);
			this.tbTopMargin.Maximum = 100;
			this.tbTopMargin.Minimum = -1;
			this.tbTopMargin.Name = "tbTopMargin";
			this.tbTopMargin.Size = new System.Drawing.Size(48, 45);
			this.tbTopMargin.TabIndex = 3;
			this.tbTopMargin.TickStyle = System.Windows.Forms.TickStyle.None;
			this.tbTopMargin.Scroll += new System.EventHandler(this.tbTopMargin_Scroll);
			// tabPage5
			this.tabPage5.Controls.Add(this.grpLoadControlLayout);
			this.tabPage5.Controls.Add(this.grpSaveControlLayout);
			this.tabPage5.Location = new System.Drawing.Point(4, 22);
			this.tabPage5.Name = "tabPage5";
			this.tabPage5.Size = new System.Drawing.Size(504, 302);
			this.tabPage5.TabIndex = 4;
			this.tabPage5.Text = "Load/Save Layout";
			// grpLoadControlLayout
			this.grpLoadControlLayout.Controls.Add(this.lblLoadControlLayout);
			this.grpLoadControlLayout.Controls.Add(this.cmdLoadLayout);
			this.grpLoadControlLayout.Location = new System.Drawing.Point(24, 24);
			this.grpLoadControlLayout.Name = "grpLoadControlLayout";
			this.grpLoadControlLayout.Size = new System.Drawing.Size(360, 88);
			this.grpLoadControlLayout.TabIndex = 2;
			this.grpLoadControlLayout.TabStop = false;
			this.grpLoadControlLayout.Text = "Load a previously saved control layout";
			// lblLoadControlLayout
			this.lblLoadControlLayout.Location = new System.Drawing.Point(16, 32);
			this.lblLoadControlLayout.Name = "lblLoadControlLayout";
			this.lblLoadControlLayout.Size = new System.Drawing.Size(200, 48);
			this.lblLoadControlLayout.TabIndex = 0;
			this.lblLoadControlLayout.Text = "Includes all Groups, Items, Appearances, Margins etc.";
			// cmdLoadLayout
			this.cmdLoadLayout.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.cmdLoadLayout.Location = new System.Drawing.Point(224, 32);
			this.cmdLoadLayout.Name = "cmdLoadLayout";
			this.cmdLoadLayout.Size = new System.Drawing.Size(124, 24);
			this.cmdLoadLayout.TabIndex = 1;
			this.cmdLoadLayout.Text = "&Load Layout";
			this.cmdLoadLayout.Click += new System.EventHandler(this.cmdLoadLayout_Click);
			// grpSaveControlLayout
			this.grpSaveControlLayout.Controls.Add(this.lblSaveControlLayout);
			this.grpSaveControlLayout.Controls.Add(this.cmdSaveLayout);
			this.grpSaveControlLayout.Location = new System.Drawing.Point(24, 136);
			this.grpSaveControlLayout.Name = "grpSaveControlLayout";
			this.grpSaveControlLayout.Size = new System.Drawing.Size(360, 88);
			this.grpSaveControlLayout.TabIndex = 2;
			this.grpSaveControlLayout.TabStop = false;
			this.grpSaveControlLayout.Text = "Save the current control layout";
			// lblSaveControlLayout
			this.lblSaveControlLayout.Location = new System.Drawing.Point(16, 32);
			this.lblSaveControlLayout.Name = "lblSaveControlLayout";
			this.lblSaveControlLayout.Size = new System.Drawing.Size(200, 48);
			this.lblSaveControlLayout.TabIndex = 0;
			this.lblSaveControlLayout.Text = "Includes all Groups, Items, Appearances, Margins etc.";
			// cmdSaveLayout
			this.cmdSaveLayout.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.cmdSaveLayout.Location = new System.Drawing.Point(224, 32);
			this.cmdSaveLayout.Name = "cmdSaveLayout";
			this.cmdSaveLayout.Size = new System.Drawing.Size(124, 24);
			this.cmdSaveLayout.TabIndex = 1;
			this.cmdSaveLayout.Text = "&Save Layout";
			this.cmdSaveLayout.Click += new System.EventHandler(this.cmdSaveLayout_Click);
			// tabPage2
			this.tabPage2.Controls.Add(this.pnlImport);
			this.tabPage2.Controls.Add(this.splitter2);
			this.tabPage2.Controls.Add(this.panel1);
			this.tabPage2.Location = new System.Drawing.Point(4, 22);
			this.tabPage2.Name = "tabPage2";
			this.tabPage2.Size = new System.Drawing.Size(504, 302);
			this.tabPage2.TabIndex = 1;
			this.tabPage2.Text = "Import Groups/Items";
			// pnlImport
			this.pnlImport.Controls.Add(this.cmdStartImport);
			this.pnlImport.Controls.Add(this.lblImportStep3);
			this.pnlImport.Controls.Add(this.opRetainGroups);
			this.pnlImport.Controls.Add(this.opClearGroups);
			this.pnlImport.Controls.Add(this.lblImportStep2);
			this.pnlImport.Controls.Add(this.tvListbarObjects);
			this.pnlImport.Controls.Add(this.lblImportStep1);
			this.pnlImport.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlImport.Enabled = false;
			this.pnlImport.Location = new System.Drawing.Point(221, 0);
			this.pnlImport.Name = "pnlImport";
			this.pnlImport.Size = new System.Drawing.Size(283, 302);
			this.pnlImport.TabIndex = 4;
			// cmdStartImport
			this.cmdStartImport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.cmdStartImport.Location = new System.Drawing.Point(24, 272);
			this.cmdStartImport.Name = "cmdStartImport";
			this.cmdStartImport.Size = new System.Drawing.Size(96, 24);
			this.cmdStartImport.TabIndex = 9;
			this.cmdStartImport.Text = "&Start";
			this.cmdStartImport.Click += new System.EventHandler(this.cmdStartImport_Click);
			// lblImportStep3
			this.lblImportStep3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.lblImportStep3.Location = new System.Drawing.Point(8, 248);
			this.lblImportStep3.Name = "lblImportStep3";
			this.lblImportStep3.Size = new System.Drawing.Size(264, 16);
			this.lblImportStep3.TabIndex = 8;
			this.lblImportStep3.Text = "3. Start the import";
			// opRetainGroups
			this.opRetainGroups.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.opRetainGroups.Checked = true;
			this.opRetainGroups.Location = new System.Drawing.Point(24, 216);
			this.opRetainGroups.Name = "opRetainGroups";
			this.opRetainGroups.Size = new System.Drawing.Size(248, 16);
			this.opRetainGroups.TabIndex = 7;
			this.opRetainGroups.TabStop = true;
			this.opRetainGroups.Text = "&Retain current Groups and Items";
			// opClearGroups
			this.opClearGroups.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.opClearGroups.Location = new System.Drawing.Point(24, 192);
			this.opClearGroups.Name = "opClearGroups";
			this.opClearGroups.Size = new System.Drawing.Size(248, 16);
			this.opClearGroups.TabIndex = 6;
			this.opClearGroups.Text = "&Clear Groups and Items before importing";
			// lblImportStep2
			this.lblImportStep2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.lblImportStep2.Location = new System.Drawing.Point(8, 152);
			this.lblImportStep2.Name = "lblImportStep2";
			this.lblImportStep2.Size = new System.Drawing.Size(264, 40);
			this.lblImportStep2.TabIndex = 5;
			this.lblImportStep2.Text = "2. Indicate whether current Groups and Items should be cleared before importing";
			// tvListbarObjects
			this.tvListbarObjects.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.tvListbarObjects.CheckBoxes = true;
			this.tvListbarObjects.Location = new System.Drawing.Point(24, 40);
			this.tvListbarObjects.Name = "tvListbarObjects";
			this.tvListbarObjects.Size = new System.Drawing.Size(240, 96);
			this.tvListbarObjects.TabIndex = 4;
			this.tvListbarObjects.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.tvListbarObjects_AfterCheck);
			// lblImportStep1
			this.lblImportStep1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.lblImportStep1.Location = new System.Drawing.Point(8, 8);
			this.lblImportStep1.Name = "lblImportStep1";
			this.lblImportStep1.Size = new System.Drawing.Size(256, 32);
			this.lblImportStep1.TabIndex = 3;
			this.lblImportStep1.Text = "&1. Check each Group and Item you want to import";
			// splitter2
			this.splitter2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.splitter2.Location = new System.Drawing.Point(216, 0);
			this.splitter2.Name = "splitter2";
			this.splitter2.Size = new System.Drawing.Size(5, 302);
			this.splitter2.TabIndex = 3;
			this.splitter2.TabStop = false;
			// panel1
			this.panel1.Controls.Add(this.lblImportDesc2);
			this.panel1.Controls.Add(this.lstListbarControls);
			this.panel1.Controls.Add(this.lblImportDesc1);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Left;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(216, 302);
			this.panel1.TabIndex = 2;
			// lblImportDesc2
			this.lblImportDesc2.Location = new System.Drawing.Point(8, 80);
			this.lblImportDesc2.Name = "lblImportDesc2";
			this.lblImportDesc2.Size = new System.Drawing.Size(200, 48);
			this.lblImportDesc2.TabIndex = 1;
			this.lblImportDesc2.Text = "Select the &Listbar control you would like to import and follow the steps listed " +
				"in the right-hand pane.";
			// lstListbarControls
			this.lstListbarControls.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.lstListbarControls.IntegralHeight = false;
			this.lstListbarControls.Location = new System.Drawing.Point(8, 144);
			this.lstListbarControls.Name = "lstListbarControls";
			this.lstListbarControls.Size = new System.Drawing.Size(200, 144);
			this.lstListbarControls.TabIndex = 2;
			this.lstListbarControls.SelectedIndexChanged += new System.EventHandler(this.lstListbarControls_SelectedIndexChanged);
			// lblImportDesc1
			this.lblImportDesc1.Location = new System.Drawing.Point(8, 16);
			this.lblImportDesc1.Name = "lblImportDesc1";
			this.lblImportDesc1.Size = new System.Drawing.Size(200, 48);
			this.lblImportDesc1.TabIndex = 0;
			this.lblImportDesc1.Text = "The following list contains all the listbar controls found on the current form.";
			// cmdClose
			this.cmdClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.cmdClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdClose.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.cmdClose.Location = new System.Drawing.Point(432, 392);
			this.cmdClose.Name = "cmdClose";
			this.cmdClose.Size = new System.Drawing.Size(88, 23);
			this.cmdClose.TabIndex = 2;
			this.cmdClose.TabStop = false;
			this.cmdClose.Text = "&Close";
			this.cmdClose.Click += new System.EventHandler(this.cmdClose_Click);
			// DesignerDialog
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.CancelButton = this.cmdClose;
			this.ClientSize = new System.Drawing.Size(528, 422);
			this.Controls.Add(this.tabMain);
			this.Controls.Add(this.pnlTitle);
			this.Controls.Add(this.cmdClose);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(544, 456);
			this.Name = "DesignerDialog";
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "UltraExplorerBar Designer";
			this.Closed += new System.EventHandler(this.DesignerDialog_Closed);
			this.Load += new System.EventHandler(this.DesignerDialog_Load);
			this.pnlTitle.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.tabMain.ResumeLayout(false);
			this.tabPage3.ResumeLayout(false);
			this.grpGroupStyle.ResumeLayout(false);
			this.tabPage1.ResumeLayout(false);
			this.panel3.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.panel2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.picMoveUp)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.picMoveDown)).EndInit();
			this.tabPage4.ResumeLayout(false);
			this.grpExplorerBarLayout.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.spinColumnCount)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tbColumnSpacing)).EndInit();
			this.grpColumnSpanning.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.spinColumnsSpanned)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tbGroupSpacing)).EndInit();
			this.grpMargins.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.tbLeftMargin)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tbBottomMargin)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tbRightMargin)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tbTopMargin)).EndInit();
			this.tabPage5.ResumeLayout(false);
			this.grpLoadControlLayout.ResumeLayout(false);
			this.grpSaveControlLayout.ResumeLayout(false);
			this.tabPage2.ResumeLayout(false);
			this.pnlImport.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
		
		#region Private Properties

		/// <summary>
		/// The single root node LoadTree creates for the bar itself; group nodes are its children
		/// and item nodes theirs. Reading it while the tree is still empty, before LoadTree has
		/// run, throws.
		/// </summary>
		private TreeNode ControlNode
		{
			get { return this.tvObjects.Nodes[0]; }
		}

		#endregion // Private Properties

		#region Private Methods

		/// <summary>
		/// Inserts a node for a group that is already in explorerBar.Groups, at the position given
		/// by group.Index, rebuilds its item children and selects it, which raises AfterSelect and
		/// so rebinds the property grid and buttons. Used both for new groups and to put a moved
		/// group back in its new slot.
		/// </summary>
		private void AddGroupToTree( UltraExplorerBarGroup group )
		{
			if ( group == null )
				return;

			TreeNode rootNode = this.ControlNode;

			if ( rootNode != null )
			{
				TreeNode groupNode = null;
				TreeEntry treeEntry = null;

				treeEntry = new TreeEntry(this, TreeEntryType.Group, group);
				groupNode = new TreeNode(this.FormatGroupNodeText(group));
				groupNode.Tag = treeEntry;
				
				// Inserting at group.Index keeps tree order equal to collection order; e.g. a
				// group moved to index 1 lands as the second child of the root.
				rootNode.Nodes.Insert(group.Index, groupNode);
				rootNode.Expand();
				this.tvObjects.SelectedNode = groupNode;
	
				// Load the group items
				this.LoadGroupItems(group, groupNode);

				// Adjust the groups layout lists
				this.LoadLayoutGroups();
			}
		}

		/// <summary>
		/// Counterpart of AddGroupToTree for an item already added to its group: the node goes
		/// under the item's group node at item.Index and is selected. Nothing is added when that
		/// group has no node.
		/// </summary>
		private void AddItemToTree( UltraExplorerBarItem item )
		{
			if ( item == null )
				return;

			TreeNode groupNode = this.GetGroupNode(item.Group);

			if ( groupNode != null )
			{
				TreeNode itemNode = null;
				TreeEntry treeEntry = null;

				treeEntry = new TreeEntry(this, TreeEntryType.Item, item);
				itemNode = new TreeNode(this.FormatItemNodeText(item));
				itemNode.Tag = treeEntry;
				// Index 2 is the same image LoadTree and LoadGroupItems give item nodes.
				itemNode.ImageIndex = 2;
				itemNode.SelectedImageIndex = 2;
				
				groupNode.Nodes.Insert(item.Index, itemNode);
				groupNode.Expand();
				this.tvObjects.SelectedNode = itemNode;
			}
		}

		/// <summary>
		/// Restores the window geometry, splitter, tab and property grid sort saved by
		/// SaveSettingsToRegistry. Each GetValue falls back to the current value, so a missing
		/// entry leaves the designer default in place; a SecurityException is swallowed, other
		/// exceptions are not caught.
		/// </summary>
		private void ApplySettingsFromRegistry()
		{
			try
			{
				// We need to assert full RegistryPermission in order to insure
				// that we can successfully call this method under all security contexts
				// Only assert this permission if CodeAccessSecurityMode is enabled
				string registryUser = Registry.CurrentUser.Name;

				RegistryPermission Rp = new RegistryPermission(RegistryPermissionAccess.AllAccess, registryUser);
				
				if ( Utilities.CanAssert )
					Rp.Assert();

				// CreateSubKey opens the key or creates it when absent, so after this call
				// SaveSettingsToRegistry can open it for writing.
				RegistryKey rk = Registry.CurrentUser.CreateSubKey(DesignerDialog.REG_KEY);

				if (rk != null)
				{
					this.Location       = new Point(Convert.ToInt32(rk.GetValue("DialogX",           this.Location.X)), 
												    Convert.ToInt32(rk.GetValue("DialogY",           this.Location.Y)));
					this.Size           = new Size(Convert.ToInt32(rk.GetValue("DialogWidth",        this.Size.Width)), 
												   Convert.ToInt32(rk.GetValue("DialogHeight",       this.Size.Height)));
					this.splitter1.SplitPosition =  Convert.ToInt32(rk.GetValue("MainSplitterPosition",this.splitter1.SplitPosition));

					// If an initial tab page was specified use it, otherwise use last one that
					// user was using
					int initialTabIndex = (int)this.initialTab - 1;

					// Example: a DesignerDialogTab whose value is 3 gives index 2, the
					// Margins/Spacing page in tab order (Control Style, Groups and Items,
					// Margins/Spacing, Load/Save Layout, Import); Default, or any value giving an
					// index outside 0 to TabCount - 1, uses the stored selection instead.
					if (this.initialTab != DesignerDialogTab.Default && initialTabIndex > -1 && initialTabIndex < this.tabMain.TabCount)
					{
						this.tabMain.SelectedIndex = initialTabIndex;
					}
					else
					{
						// During Load this selection change is ignored by
						// tabMain_SelectedIndexChanged because loading is true.
						this.tabMain.SelectedIndex  = Convert.ToInt32(rk.GetValue("MainTabSelection",   this.tabMain.SelectedIndex));
					}

					// The sort is stored as its integer value by SaveSettingsToRegistry and cast
					// back to PropertySort here.
					this.propertyGrid1.PropertySort = (PropertySort)Convert.ToInt32(rk.GetValue("MainPropertyGridSort", this.propertyGrid1.PropertySort));
				}
			}
			catch ( System.Security.SecurityException ) {}
		}

		private string FormatControlNodeText()
		{
			return Shared.SR.GetString("DesignerDialog_tv_Root");
		}

		/// <summary>
		/// Produces e.g. "[2] -Inbox" for a group at index 2 whose Text is Inbox; the same string
		/// fills the tree and both group combo boxes, so they change together.
		/// </summary>
		private string FormatGroupNodeText( UltraExplorerBarGroup group )
		{
			return "[" + group.Index + "] -" + group.Text;
		}

		/// <summary>
		/// Items show as "[index] - text"; an item whose resolved style is Separator shows the
		/// localized separator string in place of its Text.
		/// </summary>
		private string FormatItemNodeText( UltraExplorerBarItem item )
		{
			string itemText = item.SettingsResolved.Style == ItemStyle.Separator ? 
							  Shared.SR.GetString("DesignerDialog_Separator_Text") : 
							  item.Text;

			return "[" + item.Index + "] - " + itemText;
		}

		/// <summary>
		/// Depth-first count of checked nodes at every level, added onto totalChecked. Example: a
		/// checked group with two of its three items checked adds 3.
		/// </summary>
		private void GetCheckedNodeCount( TreeNodeCollection nodes, ref int totalChecked )
		{
			foreach ( TreeNode node in nodes )
			{
				if ( node.Checked )
				{
					totalChecked++;
				}

				if ( node.Nodes.Count > 0 )
					this.GetCheckedNodeCount( node.Nodes, ref totalChecked );
			}
		}

		/// <summary>
		/// Linear search of the root's children for the node whose tag wraps this exact group
		/// reference; returns null when none matches.
		/// </summary>
		private TreeNode GetGroupNode( UltraExplorerBarGroup group )
		{
			TreeNode rootNode = this.ControlNode;

			if ( rootNode != null )
			{
				foreach ( TreeNode node in rootNode.Nodes )
				{
					TreeEntry treeEntry = node.Tag as TreeEntry;

					if ( treeEntry != null && treeEntry.Entry == group )
						return node;
				}
			}
				
			return null;
		}

		/// <summary>
		/// Finds the group node first and searches only its children, so an item whose group has no
		/// node gives null.
		/// </summary>
		private TreeNode GetItemNode( UltraExplorerBarItem item )
		{
			TreeNode groupNode = this.GetGroupNode(item.Group);

			// If item's group exists check in it's items for item
			//
			if ( groupNode != null )
			{
				foreach ( TreeNode node in groupNode.Nodes )
				{
					TreeEntry treeEntry = node.Tag as TreeEntry;

					if ( treeEntry != null && treeEntry.Entry == item )
						return node;
				}
			}

			return null;
		}

		/// <summary>
		/// Walks the whole control hierarchy of the host form recursively; a control counts as a
		/// listbar only when its runtime type's full name matches exactly, so a subclass with
		/// another name is not listed.
		/// </summary>
		private void GetListbarControls( Control.ControlCollection controls )
		{
			foreach ( Control control in controls )
			{
				if ( control.GetType().FullName == "Infragistics.Win.UltraWinListBar.UltraListBar" )
				{
					this.lstListbarControls.Items.Add(new ListbarControlWrapper(control));
				}

				// Search through child controls, e.g. as in the case if the listbar is in a tab control.
				//
				if ( control.Controls.Count > 0 )
					this.GetListbarControls( control.Controls );
			}
		}

		/// <summary>
		/// Returns the listbar behind the list box selection, or null when nothing is selected.
		/// </summary>
		private object GetSelectedListbar()
		{
			ListbarControlWrapper wrapper = this.lstListbarControls.SelectedItem as ListbarControlWrapper;

			if ( wrapper != null )
			{
				return wrapper.Listbar;
			}

			return null;
		}

		/// <summary>
		/// Maps the two margin combo boxes to the Margins object the trackbars edit. coMargins 0 is
		/// the bar's own Margins; 1 and 2 are item-area outer and inner margins. For those,
		/// coMarginGroups index 0 is the all-groups entry and selects GroupSettings, while index n
		/// selects Groups[n - 1], e.g. index 3 gives the third group. Any other coMargins index
		/// gives null.
		/// </summary>
		private Margins GetSelectedMarginsObject()
		{
			switch ( this.coMargins.SelectedIndex )
			{
				case 0 :
					return this.explorerBar.Margins;

				case 1 :

					if ( this.coMarginGroups.SelectedIndex > 0 )
					{
						return this.explorerBar.Groups[this.coMarginGroups.SelectedIndex - 1].Settings.ItemAreaOuterMargins;
					}
					else
					{
						return this.explorerBar.GroupSettings.ItemAreaOuterMargins;
					}
					
				case 2 :
					
					if ( this.coMarginGroups.SelectedIndex > 0 )
					{
						return this.explorerBar.Groups[this.coMarginGroups.SelectedIndex - 1].Settings.ItemAreaInnerMargins;
					}
					else
					{
						return this.explorerBar.GroupSettings.ItemAreaInnerMargins;
					}
			}

			return null;
		}

		/// <summary>
		/// Returns the TreeEntry of the selected tvObjects node, or null when no node is selected
		/// or its tag is not a TreeEntry.
		/// </summary>
		private TreeEntry GetSelectedTreeEntry()
		{
			TreeNode selectedNode = this.tvObjects.SelectedNode;

			if ( selectedNode != null )
			{
				TreeEntry selectedTreeEntry = selectedNode.Tag as TreeEntry;

				return selectedTreeEntry;
			}

			return null;
		}

		/// <summary>
		/// Lists every listbar on the form hosting the bar and selects the first, which raises
		/// lstListbarControls_SelectedIndexChanged to fill the import tree and enable the import
		/// panel. With no host form or no listbars the list stays empty and the panel stays
		/// disabled as InitializeComponent left it.
		/// </summary>
		private void InitializeImportPage() 
		{
			if ( this.importPageInitialized == true )
				return;

			this.lstListbarControls.Items.Clear();

			Form form = ((Control)this.explorerBar).FindForm();

			if ( form != null )
			{
				this.lstListbarControls.Items.Clear();
				this.GetListbarControls(form.Controls);
			}

			// If any listbar controls were found select the first one and load its data
			//
			if ( this.lstListbarControls.Items.Count > 0 )
			{
				this.lstListbarControls.SelectedIndex = 0;
			}

			// Set even when nothing was found, so the search is not repeated when the Import tab
			// is opened later.
			this.importPageInitialized = true;
		}

        /// <summary>
        /// coMargins must get its entries and a selection before LoadLayoutGroups, because
        /// selecting the first coMarginGroups entry raises a handler that calls
        /// RefreshMarginTrackBarValues, which needs a non-null Margins object from
        /// GetSelectedMarginsObject.
        /// </summary>
        private void InitializeSpacingAndMarginsPage()
        {
            // Group margin interpretation combobox
            this.coMargins.Items.Add(Shared.SR.GetString("DesignerDialog_cbo_Margins_Groups"));
            this.coMargins.Items.Add(Shared.SR.GetString("DesignerDialog_cbo_Margins_ItemAreaOuter"));
            this.coMargins.Items.Add(Shared.SR.GetString("DesignerDialog_cbo_Margins_ItemAreaInner"));
            // Setting the index raises coMargins_SelectedIndexChanged, which loads the trackbars
            // from the bar's own Margins and disables the group selector.
            this.coMargins.SelectedIndex = 0;
            this.LoadLayoutGroups();

            // Trackbars
            this.tbColumnSpacing.Value = this.explorerBar.ColumnSpacing;
            // TrackBar.Value throws outside 0 to 100 here, so ColumnSpacing and GroupSpacing must
            // lie in that range when the page loads, and the column count must be 1 to 10 for the
            // spinner; these assignments raise no Scroll, so nothing is written back.
            this.tbGroupSpacing.Value  = this.explorerBar.GroupSpacing;

            // Spinner
            this.spinColumnCount.Value = this.explorerBar.ColumnCount;
        }

        /// <summary>
        /// Each combo lists an enum's names and is selected by casting the bar's value to int, so
        /// index and value agree only while the enum's values run 0, 1, 2 and so on; the change
        /// handlers cast the index back the same way. Selecting raises those handlers, which write
        /// the same value back to the bar.
        /// </summary>
        private void InitializeControlStylesPage()
        {
            LoadEnumsIntoCombo(this.coStyle, typeof(UltraExplorerBarStyle));
            this.coStyle.SelectedIndex = (int)this.explorerBar.Style;

            LoadEnumsIntoCombo(this.coViewStyle, typeof(UltraExplorerBarViewStyle));
            this.coViewStyle.SelectedIndex = (int)this.explorerBar.ViewStyle;

            LoadEnumsIntoCombo(this.coGroupStyle, typeof(GroupStyle));
            this.coGroupStyle.SelectedIndex = (int)this.explorerBar.GroupSettings.Style;

            LoadEnumsIntoCombo(this.coAcceptsFocus, typeof(DefaultableBoolean));
            this.coAcceptsFocus.SelectedIndex = (int)this.explorerBar.AcceptsFocus;

            // Set the theme checkbox
            CheckState checkState = this.explorerBar.UseOsThemes == DefaultableBoolean.Default ? 
                                        CheckState.Indeterminate : 
                                        this.explorerBar.UseOsThemes == DefaultableBoolean.True 
                                            ? CheckState.Checked : CheckState.Unchecked;

            // The three-state box mirrors UseOsThemes: Default shows as indeterminate, True as
            // checked and False as unchecked; chSupportsThemes_CheckedChanged applies the reverse
            // mapping.
            this.chSupportsThemes.CheckState = checkState;            
        }

		/// <summary>
		/// Replaces the designer captions with localized strings; the TabPages indices follow the
		/// order the pages were added in InitializeComponent, so index 0 is the control style page
		/// and index 4 the import page.
		/// </summary>
		private void InitializeDialogStrings()
		{
			// Initialize the form's title
			//
			this.Text = Shared.SR.GetString("DesignerDialog_Title");

			// Initialize tab pages' text
			//
			this.cmdClose.Text                       = Shared.SR.GetString("DesignerDialog_cmd_Close");
			
			this.tabMain.TabPages[0].Text = Shared.SR.GetString("DesignerDialog_tab_ControlStyles");
			this.tabMain.TabPages[1].Text = Shared.SR.GetString("DesignerDialog_tab_GroupsAndItems");
			this.tabMain.TabPages[2].Text = Shared.SR.GetString("DesignerDialog_tab_MarginsAndSpacing");
			this.tabMain.TabPages[3].Text = Shared.SR.GetString("DesignerDialog_tab_LoadSaveLayout");
			this.tabMain.TabPages[4].Text = Shared.SR.GetString("DesignerDialog_tab_Import");

			// Initialize labels' captions
			//
			this.lblControlStyle.Text                = Shared.SR.GetString("DesignerDialog_lbl_ControlStyle");
			this.lblViewStyle.Text                   = Shared.SR.GetString("DesignerDialog_lbl_ViewStyle");
			this.lblAcceptsFocus.Text                = Shared.SR.GetString("DesignerDialog_lbl_AcceptsFocus");
			this.grpGroupStyle.Text                  = Shared.SR.GetString("DesignerDialog_grp_GroupStyle");
			this.lblGroupStyle1.Text                 = Shared.SR.GetString("DesignerDialog_lbl_GroupStyle1");
			this.lblGroupStyle2.Text                 = Shared.SR.GetString("DesignerDialog_lbl_GroupStyle2");
			this.grpMargins.Text                     = Shared.SR.GetString("DesignerDialog_grp_Margins");
			this.lblTopMargin.Text                   = Shared.SR.GetString("DesignerDialog_lbl_TopMargin");
			this.lblLeftMargin.Text                  = Shared.SR.GetString("DesignerDialog_lbl_LeftMargin");
			this.lblBottomMargin.Text                = Shared.SR.GetString("DesignerDialog_lbl_BottomMargin");
			this.lblRightMargin.Text                 = Shared.SR.GetString("DesignerDialog_lbl_RightMargin");
			this.cmdResetMarginsToDefaults.Text      = Shared.SR.GetString("DesignerDialog_cmd_ResetMargins");
			this.grpExplorerBarLayout.Text           = Shared.SR.GetString("DesignerDialog_grp_ExplorerBarLayout");
			this.lblColumnCount.Text                 = Shared.SR.GetString("DesignerDialog_lbl_ColumnCount");
			this.grpColumnSpanning.Text              = Shared.SR.GetString("DesignerDialog_grp_ColumnSpanning");
			this.lblGroupLayout.Text                 = Shared.SR.GetString("DesignerDialog_lbl_GroupLayout");
			this.lblColumnsSpanned.Text              = Shared.SR.GetString("DesignerDialog_lblColumnsSpanned");
			this.lblColumnSpacing.Text               = Shared.SR.GetString("DesignerDialog_lblColumnSpacing");
			this.lblGroupSpacing.Text                = Shared.SR.GetString("DesignerDialog_lblGroupSpacing");
			this.lblMarginGroup.Text                 = Shared.SR.GetString("DesignerDialog_lbl_MarginGroup");
			this.cmdAddGroup.Text                    = Shared.SR.GetString("DesignerDialog_cmd_AddGroup");
			this.cmdAddItem.Text                     = Shared.SR.GetString("DesignerDialog_cmd_AddItem");
			this.cmdRemoveGroup.Text                 = Shared.SR.GetString("DesignerDialog_cmd_RemoveGroup");
			this.cmdRemoveItem.Text                  = Shared.SR.GetString("DesignerDialog_cmd_RemoveItem");
			this.lblImportDesc1.Text                 = Shared.SR.GetString("DesignerDialog_lbl_ImportDesc1");			
			this.lblImportDesc2.Text                 = Shared.SR.GetString("DesignerDialog_lbl_ImportDesc2");
			this.lblImportStep1.Text                 = Shared.SR.GetString("DesignerDialog_lbl_ImportStep1");
			this.lblImportStep2.Text                 = Shared.SR.GetString("DesignerDialog_lbl_ImportStep2");
			this.lblImportStep3.Text                 = Shared.SR.GetString("DesignerDialog_lbl_ImportStep3");
			this.opClearGroups.Text                  = Shared.SR.GetString("DesignerDialog_op_ClearGroups");
			this.opRetainGroups.Text                 = Shared.SR.GetString("DesignerDialog_op_RetainGroups");
			this.cmdStartImport.Text                 = Shared.SR.GetString("DesignerDialog_cmd_StartImport");
			this.grpLoadControlLayout.Text           = Shared.SR.GetString("DesignerDialog_grp_LoadLayout");
			this.lblLoadControlLayout.Text           = Shared.SR.GetString("DesignerDialog_lbl_LoadLayout");
			this.cmdLoadLayout.Text                  = Shared.SR.GetString("DesignerDialog_cmd_LoadLayout");
			this.grpSaveControlLayout.Text           = Shared.SR.GetString("DesignerDialog_grp_SaveLayout");
			this.lblSaveControlLayout.Text           = Shared.SR.GetString("DesignerDialog_lbl_SaveLayout");
			this.cmdSaveLayout.Text                  = Shared.SR.GetString("DesignerDialog_cmd_SaveLayout");
			this.chSupportsThemes.Text               = Shared.SR.GetString("DesignerDialog_ch_SupportThemes");
		}

		/// <summary>
		/// Applies localized positions and sizes to the Groups and Items toolbar buttons, separator
		/// labels and move arrows, and the form's minimum size, each read as a Point or Size
		/// resource.
		/// </summary>
		private void LocalizeDialog()
		{
			// Move and resize individual controls
			//
			this.cmdAddGroup.Location    = (Point)Shared.SR.GetObject("DesignerDialog_cmdAddGroup_Location");
			this.cmdAddGroup.Size        = (Size)Shared.SR.GetObject("DesignerDialog_cmdAddGroup_Size");
			this.cmdAddItem.Location     = (Point)Shared.SR.GetObject("DesignerDialog_cmdAddItem_Location");
			this.cmdAddItem.Size         = (Size)Shared.SR.GetObject("DesignerDialog_cmdAddItem_Size");
			this.cmdRemoveGroup.Location = (Point)Shared.SR.GetObject("DesignerDialog_cmdRemoveGroup_Location");
			this.cmdRemoveGroup.Size     = (Size)Shared.SR.GetObject("DesignerDialog_cmdRemoveGroup_Size");
			this.cmdRemoveItem.Location  = (Point)Shared.SR.GetObject("DesignerDialog_cmdRemoveItem_Location");
			this.cmdRemoveItem.Size      = (Size)Shared.SR.GetObject("DesignerDialog_cmdRemoveItem_Size");
			this.label1.Location         = (Point)Shared.SR.GetObject("DesignerDialog_label1_Location");
			this.label2.Location         = (Point)Shared.SR.GetObject("DesignerDialog_label2_Location");
			this.picMoveUp.Location      = (Point)Shared.SR.GetObject("DesignerDialog_picMoveUp_Location");
			this.picMoveDown.Location    = (Point)Shared.SR.GetObject("DesignerDialog_picMoveDown_Location");
			
			this.MinimumSize             = (Size)Shared.SR.GetObject("DesignerDialog_MinimumSize");
		}

		/// <summary>
		/// Adds the enum's names in the order Enum.GetNames returns them, which is by underlying
		/// value.
		/// </summary>
		private void LoadEnumsIntoCombo(ComboBox combo, Type type)
		{
			string[] enumNames = Enum.GetNames(type);
			
			foreach (string enumName in enumNames)
				combo.Items.Add(enumName);
		}

		/// <summary>
		/// Rebuilds both group pickers from explorerBar.Groups. coGroups2 has one entry per group,
		/// so its index equals the group index; coMarginGroups starts with an all-groups entry, so
		/// its index is one higher, e.g. the group at index 0 is entry 1. Selecting the first
		/// entries raises their handlers, which reload the spanned-column spinner and the margin
		/// trackbars.
		/// </summary>
		private void LoadLayoutGroups()
		{
			this.coGroups2.Items.Clear();
			
			this.coMarginGroups.Items.Clear();
            this.coMarginGroups.Items.Add(Shared.SR.GetString("DesignerDialog_cbo_Margins_AllGroups"));

			foreach ( UltraExplorerBarGroup group in this.explorerBar.Groups )
			{
				this.coGroups2.Items.Add(FormatGroupNodeText(group));

				this.coMarginGroups.Items.Add(FormatGroupNodeText(group));
			}

			// Skipped when the bar has no groups, leaving coGroups2 without a selection, which the
			// column-spanning handlers treat as nothing to do.
			if ( this.coGroups2.Items.Count > 0 )
			{
				this.coGroups2.SelectedIndex = 0;
			}

			if ( this.coMarginGroups.Items.Count > 0 )
			{
				this.coMarginGroups.SelectedIndex = 0;
			}
		}

		/// <summary>
		/// Fills the import tree from the selected listbar: one checked node per listbar group,
		/// labelled with its index and text, with a checked child per item. Returns early, leaving
		/// the old nodes, when no listbar is selected.
		/// </summary>
		private void LoadListbarTree()
		{
			TreeEntry treeEntry = null;
			TreeNode node = null;

			object selectedListbar = this.GetSelectedListbar();

			if ( selectedListbar == null )
				return;

			// Get all the groups in the listbar
			//
			ICollection groups = UltraListbarTypeInfo.GetGroups(selectedListbar);

			// Reset the nodes
			//
			this.tvListbarObjects.Nodes.Clear();

			foreach ( object group in groups )
			{
				treeEntry = new TreeEntry(this, TreeEntryType.Group, group);
				node = this.tvListbarObjects.Nodes.Add("[" + 
													   UltraListbarTypeInfo.GetGroupIndex(group) +
													   "] -" + 
													   UltraListbarTypeInfo.GetGroupText(group));
				node.Tag = treeEntry;
				node.ImageIndex = 1;
				node.SelectedImageIndex = 1;
				// Setting Checked raises tvListbarObjects_AfterCheck, which recounts checked nodes
				// and enables the Start button; the group has no children yet, so nothing
				// cascades.
				node.Checked = true;

				// Get the child items of the listbar group
				this.LoadListbarGroupItems(group, node);
			}
		}

		/// <summary>
		/// Adds one checked child per listbar item, tagged with the listbar item object;
		/// cmdStartImport reads these tags to copy key, text and images.
		/// </summary>
		private void LoadListbarGroupItems(object group, TreeNode groupNode)
		{
			TreeEntry treeEntry = null;
			TreeNode node = null;

			ICollection items = UltraListbarTypeInfo.GetItems(group);

			// Cycle through the items and add them
			//
			foreach ( object item in items )
			{
				treeEntry = new TreeEntry(this, TreeEntryType.Item, item);
				node = groupNode.Nodes.Add("[" + 
										   UltraListbarTypeInfo.GetItemIndex(item) + 
										   "] -" + 
										   UltraListbarTypeInfo.GetItemText(item));
				node.Tag = treeEntry;
				node.ImageIndex = 2;
				node.SelectedImageIndex = 2;
				node.Checked = true;
			}
		}

		/// <summary>
		/// Clears and rebuilds tvObjects from the bar: a root node tagged as Control, then one node
		/// per group with its items, and finally selects the root, which raises AfterSelect and
		/// shows the bar itself in the property grid.
		/// </summary>
		private void LoadTree()
		{
			TreeEntry treeEntry = null;
			TreeNode node = null;
			TreeNode groupNode = null;

			this.tvObjects.Nodes.Clear();

			treeEntry = new TreeEntry(this, TreeEntryType.Control, this.explorerBar);
			node = this.tvObjects.Nodes.Add(FormatControlNodeText());
			node.Tag = treeEntry;
			node.ImageIndex = 0;
			node.SelectedImageIndex = 0;

			foreach ( UltraExplorerBarGroup group in this.explorerBar.Groups )
			{
				treeEntry = new TreeEntry(this, TreeEntryType.Group, group);
				groupNode = node.Nodes.Add(FormatGroupNodeText(group));
				groupNode.Tag = treeEntry;
				groupNode.ImageIndex = 1;
				groupNode.SelectedImageIndex = 1;

				this.LoadGroupItems(group, groupNode);
			}

			node.Expand();
			this.tvObjects.SelectedNode = node;
		}

		/// <summary>
		/// Appends, in collection order, one node per item of the group; callers pass a group node
		/// that has no item children yet.
		/// </summary>
		private void LoadGroupItems(UltraExplorerBarGroup group, TreeNode groupNode)
		{
			TreeEntry treeEntry = null;
			TreeNode node = null;

			foreach ( UltraExplorerBarItem item in group.Items )
			{
				treeEntry = new TreeEntry(this, TreeEntryType.Item, item);
				node = groupNode.Nodes.Add(FormatItemNodeText(item));
				node.Tag = treeEntry;
				node.ImageIndex = 2;
				node.SelectedImageIndex = 2;
			}		
		}

		/// <summary>
		/// Runs when a hooked group or item reports a sub-object property change. Only changes
		/// carrying a Text or Style property id matter, and since the handler is hooked only on the
		/// selected node's object, it rewrites the selected node's text. A group change also
		/// rebuilds the group combo boxes, whose entries use the same text.
		/// </summary>
		private void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			PropChangeInfo propIdText   = propChange.FindPropId( PropertyIds.Text );

			// Only interested in text or style setting changes on item or group.
			//
			if ( null == propIdText )
				propIdText = propChange.FindPropId( PropertyIds.Style );

			if ( null != propIdText )
			{
				// Update the tree node text
				//
				DesignerDialog.TreeEntry entry = this.GetSelectedTreeEntry( );
				if ( null != entry )
				{
					switch ( entry.EntryType )
					{
						case TreeEntryType.Group:
							this.tvObjects.SelectedNode.Text = this.FormatGroupNodeText( entry.Entry as UltraExplorerBarGroup );
							
							// Adjust the groups layout lists
							this.LoadLayoutGroups();
							break;
						case TreeEntryType.Item:
							this.tvObjects.SelectedNode.Text = this.FormatItemNodeText( entry.Entry as UltraExplorerBarItem );
							break;
					}
				}
			}
		}

		/// <summary>
		/// Enables the add/remove buttons and picks the move arrow images, cursors and tooltips
		/// from the selected node. Moving and editing need the group, or the item's group, to
		/// report CanBeModified; up needs an index above 0 and down an index below the last.
		/// Example: the first of three groups can move down but not up.
		/// </summary>
		private void RefreshButtonsEnabledStatus()
		{
			// In refreshing the add item/group/etc... buttons' enabled
			// status we simply check if the current ObjectsTreeControl
			// selection's form is enabled
			//
			TreeEntry     treeEntry = this.GetSelectedTreeEntry();
			bool enableRaiseLink = false;
			bool enableLowerLink = false;

			if ( treeEntry != null )
			{
				switch ( treeEntry.EntryType )
				{
					case TreeEntryType.Group:
						
						this.cmdRemoveItem.Enabled = false;

						UltraExplorerBarGroup selectedGroup = treeEntry.Entry as UltraExplorerBarGroup;

						if ( selectedGroup != null )
						{
							enableRaiseLink           = selectedGroup.CanBeModified && selectedGroup.Index > 0;
							enableLowerLink           = selectedGroup.CanBeModified && selectedGroup.Index < this.explorerBar.Groups.Count - 1;
							this.cmdAddItem.Enabled   = selectedGroup.CanBeModified;
							this.cmdRemoveGroup.Enabled = selectedGroup.CanBeModified;
						}
						else
						{
							enableRaiseLink             = false;
							enableLowerLink             = false;
							this.cmdAddItem.Enabled   = true;
							this.cmdRemoveGroup.Enabled = true;
						}

						break;

					case TreeEntryType.Item:

						this.cmdRemoveGroup.Enabled = false;
						UltraExplorerBarItem selectedItem = treeEntry.Entry as UltraExplorerBarItem;

						if ( selectedItem != null )
						{
							enableRaiseLink          = selectedItem.Group.CanBeModified && selectedItem.Index > 0;
							enableLowerLink          = selectedItem.Group.CanBeModified && selectedItem.Index < selectedItem.Group.Items.Count - 1;
							this.cmdAddItem.Enabled  = selectedItem.Group.CanBeModified;
							this.cmdRemoveItem.Enabled = selectedItem.Group.CanBeModified;
						}
						else
						{
							enableRaiseLink            = false;
							enableLowerLink            = false;
							this.cmdAddItem.Enabled  = true;
							this.cmdRemoveItem.Enabled = true;
						}

						break;

					case TreeEntryType.Control:

						this.cmdAddItem.Enabled     = false;
						this.cmdRemoveGroup.Enabled = false;
						this.cmdRemoveItem.Enabled  = false;
						
						enableRaiseLink               = false;
						enableLowerLink               = false;
						break;
				}
			}
			else
			{
				this.cmdAddItem.Enabled     = false;
				this.cmdRemoveGroup.Enabled = false;
				this.cmdRemoveItem.Enabled  = false;

				enableRaiseLink               = false;
				enableLowerLink               = false;
			}
			
			// Images 5 and 6 are shown when a move is possible and 7 and 8 when it is not; the
			// hand cursor follows the same condition.
			if ( enableRaiseLink )
			{
				this.picMoveUp.Image = this.imageList1.Images[5];
				this.picMoveUp.Cursor = Cursors.Hand;
			}
			else
			{
				this.picMoveUp.Image = this.imageList1.Images[7];
				this.picMoveUp.Cursor = Cursors.Default;
			}
			
			if ( enableLowerLink )
			{
				this.picMoveDown.Image = this.imageList1.Images[6];
				this.picMoveDown.Cursor = Cursors.Hand;
			}
			else
			{
				this.picMoveDown.Image = this.imageList1.Images[8];
				this.picMoveDown.Cursor = Cursors.Default;
			}

			// Adjust the tooltips on the move up and down controls
			//
			if ( treeEntry.EntryType == TreeEntryType.Group )
			{		
				// Tooltip wording depends on both the entry kind and whether the move is possible;
				// the root node gets the generic cannot-move text for both arrows.
				if ( enableRaiseLink )
					this.toolTip1.SetToolTip(this.picMoveUp, Shared.SR.GetString("DesignerDialog_Tooltip_MoveGroupUp"));
				else
					this.toolTip1.SetToolTip(this.picMoveUp, Shared.SR.GetString("DesignerDialog_Tooltip_CantMoveGroupUp"));
			}
			else if ( treeEntry.EntryType == TreeEntryType.Item )
			{
				if ( enableRaiseLink )
					this.toolTip1.SetToolTip(this.picMoveUp, Shared.SR.GetString("DesignerDialog_Tooltip_MoveItemUp"));
				else
					this.toolTip1.SetToolTip(this.picMoveUp, Shared.SR.GetString("DesignerDialog_Tooltip_CantMoveItemUp"));
			}
			else
			{
				this.toolTip1.SetToolTip(this.picMoveUp, Shared.SR.GetString("DesignerDialog_Tooltip_CantMoveEntry"));
			}

			// Adjust the tooltips on the move up and down controls
			//
			if ( treeEntry.EntryType == TreeEntryType.Group )
			{		
				if ( enableLowerLink )
					this.toolTip1.SetToolTip(this.picMoveDown, Shared.SR.GetString("DesignerDialog_Tooltip_MoveGroupDown"));
				else
					this.toolTip1.SetToolTip(this.picMoveDown, Shared.SR.GetString("DesignerDialog_Tooltip_CantMoveGroupDown"));
			}
			else if ( treeEntry.EntryType == TreeEntryType.Item )
			{
				if ( enableLowerLink )
					this.toolTip1.SetToolTip(this.picMoveDown, Shared.SR.GetString("DesignerDialog_Tooltip_MoveItemDown"));
				else
					this.toolTip1.SetToolTip(this.picMoveDown, Shared.SR.GetString("DesignerDialog_Tooltip_CantMoveItemDown"));
			}
			else
			{
				this.toolTip1.SetToolTip(this.picMoveDown, Shared.SR.GetString("DesignerDialog_Tooltip_CantMoveEntry"));
			}
		}
		
		/// <summary>
		/// Captions each margin label with its localized base string and the trackbar value in
		/// brackets, e.g. the left label followed by " [-1]" when that trackbar is at its minimum.
		/// </summary>
		private void RefreshMarginLabelValues()
		{
			this.lblLeftMargin.Text = Shared.SR.GetString("DesignerDialog_lbl_LeftMargin") + " [" + this.tbLeftMargin.Value.ToString() + "]";
			this.lblTopMargin.Text = Shared.SR.GetString("DesignerDialog_lbl_TopMargin") + " [" + this.tbTopMargin.Value.ToString() + "]";
			this.lblRightMargin.Text = Shared.SR.GetString("DesignerDialog_lbl_RightMargin") + " [" + this.tbRightMargin.Value.ToString() + "]";
			this.lblBottomMargin.Text = Shared.SR.GetString("DesignerDialog_lbl_BottomMargin") + " [" + this.tbBottomMargin.Value.ToString() + "]";
		}
        
		/// <summary>
		/// Copies the four sides of the selected Margins object into the trackbars; each side must
		/// lie within the trackbars' range of -1 to 100, or TrackBar.Value throws. Setting Value
		/// raises no Scroll, so nothing is written back.
		/// </summary>
		private void RefreshMarginTrackBarValues()
		{
			Margins selectedMargins = GetSelectedMarginsObject();

			this.tbLeftMargin.Value = selectedMargins.Left;
			this.tbTopMargin.Value = selectedMargins.Top;
			this.tbRightMargin.Value = selectedMargins.Right;
			this.tbBottomMargin.Value = selectedMargins.Bottom;
		}

		/// <summary>
		/// The group selector and its label apply only to the two item-area choices, indexes 1 and
		/// 2; the bar's own margins have no per-group form.
		/// </summary>
		private void RefreshMarginGroupsEnabledStatus()
		{
			this.lblMarginGroup.Enabled =
				this.coMarginGroups.Enabled =
				this.coMargins.SelectedIndex == 1 || this.coMargins.SelectedIndex == 2;
		}

		/// <summary>
		/// Removes a group's node and moves the selection to a neighbour. The index is read from
		/// group.Index, so the group must still be in the collection; cmdRemoveGroup_Click
		/// therefore calls this before removing it from Groups.
		/// </summary>
		private void RemoveGroupFromTree( UltraExplorerBarGroup group )
		{
			if ( group == null )
				return;
			
			TreeNode groupNode = this.GetGroupNode(group);

			if ( groupNode != null )
			{
				TreeNode parentNode = null;
				int index = 0;

				parentNode = groupNode.Parent;
				index      = group.Index;

				// After removal the node that followed now sits at index; e.g. with three groups,
				// removing index 1 selects the former index 2 now at 1, removing index 2 selects
				// index 1, and removing the only group selects the root.
				groupNode.Remove();

				// Adjust the tree selection
				//
				if ( index < parentNode.Nodes.Count )
					this.tvObjects.SelectedNode = parentNode.Nodes[index];
				else if ( index == 0)
					this.tvObjects.SelectedNode = parentNode;
				else
					this.tvObjects.SelectedNode = parentNode.Nodes[index - 1];

				// Adjust the groups layout lists
				this.LoadLayoutGroups();
			}
		}

		/// <summary>
		/// Same removal and selection rule as RemoveGroupFromTree one level down: the selection
		/// falls to the next item, else the previous one, else the group node when the group is
		/// left empty. The group lists are not rebuilt, since items do not appear in them.
		/// </summary>
		private void RemoveItemFromTree( UltraExplorerBarItem item )
		{
			if ( item == null )
				return;

			TreeNode itemNode = this.GetItemNode(item);

			if ( itemNode != null )
			{
				TreeNode parentNode        = null;
				int      index             = 0;

				parentNode = itemNode.Parent;
				index      = item.Index;

				itemNode.Remove();

				// Adjust the tree selection
				//
				if ( index < parentNode.Nodes.Count )
					this.tvObjects.SelectedNode = parentNode.Nodes[index];
				else if ( index == 0)
					this.tvObjects.SelectedNode = parentNode;
				else
					this.tvObjects.SelectedNode = parentNode.Nodes[index - 1];
			}
		}
	
		/// <summary>
		/// Renumbers every group node after a reorder, because a move changes the index of the
		/// neighbour as well as of the moved group.
		/// </summary>
		private void RefreshTreeGroupText()
		{
			DesignerDialog.TreeEntry entry = null;

			// We want every group to reflect his index
			//
			foreach ( TreeNode node in this.ControlNode.Nodes )
			{
				entry = node.Tag as TreeEntry;
				UltraExplorerBarGroup group = entry.Entry as UltraExplorerBarGroup;

				if ( group != null )
					node.Text  = this.FormatGroupNodeText(group);
			}
		}

		/// <summary>
		/// Renumbers the item nodes of one group after an item moves within it.
		/// </summary>
		private void RefreshTreeItemText( UltraExplorerBarGroup group )
		{
			DesignerDialog.TreeEntry entry = null;

			// We want every item reflect his index in his group
			//
			foreach ( TreeNode node in this.GetGroupNode(group).Nodes)
			{
				entry = node.Tag as TreeEntry;
				UltraExplorerBarItem item = entry.Entry as UltraExplorerBarItem;

				if ( item != null )
					node.Text  = this.FormatItemNodeText(item);
			}
		}

		/// <summary>
		/// Writes the values ApplySettingsFromRegistry reads back. OpenSubKey with write access
		/// gives null when the key is absent, and then nothing is saved; ApplySettingsFromRegistry
		/// creates the key on load. A SecurityException is swallowed.
		/// </summary>
		private void SaveSettingsToRegistry()
		{
			// Save the settings to the registry:
			try
			{
				// We need to assert full RegistryPermission in order to insure
				// that we can successfully call this method under all security contexts
				// Only assert this permission if CodeAccessSecurityMode is enabled
				string registryUser = Registry.CurrentUser.Name;

				RegistryPermission Rp = new RegistryPermission(RegistryPermissionAccess.AllAccess, registryUser);
				
				if ( Utilities.CanAssert )
					Rp.Assert();

				RegistryKey rk = Registry.CurrentUser.OpenSubKey( DesignerDialog.REG_KEY, true );

				if ( rk != null )
				{
					rk.SetValue("DialogX",            this.Location.X);
					rk.SetValue("DialogY",            this.Location.Y);
					rk.SetValue("DialogWidth",        this.Size.Width);
					rk.SetValue("DialogHeight",       this.Size.Height);
					rk.SetValue("MainSplitterPosition",this.splitter1.SplitPosition);
					rk.SetValue("MainTabSelection",   this.tabMain.SelectedIndex);
					rk.SetValue("MainPropertyGridSort", Convert.ToInt32(this.propertyGrid1.PropertySort));				
				}
			}
			catch ( System.Security.SecurityException ) {}
		}

		/// <summary>
		/// Sets Checked on every descendant, recursing through all levels. Each assignment raises
		/// AfterCheck, which returns at once because the calling handler has set
		/// processingAfterCheckEvent.
		/// </summary>
		private void SetChildNodesCheckedStatus(TreeNodeCollection nodes, bool setCheckOn)
		{
			// Sets all the nodes' check to what the given flag indicates
			//
			foreach (TreeNode node in nodes)
			{
				node.Checked = setCheckOn;

				if ( node.Nodes.Count > 0 )
					this.SetChildNodesCheckedStatus( node.Nodes, setCheckOn );
			}
		}

		#endregion // Private Methods

		#region Event Handlers
		
		/// <summary>
		/// Order matters: the registry restore runs first, then each page is filled, the tree built
		/// and listbars found; loading stays true throughout, and the finally block clears it even
		/// when a step throws.
		/// </summary>
		private void DesignerDialog_Load(object sender, EventArgs e)
		{
			this.loading = true;
			try
			{
				// Load the dialog's previous settings if any
				//
				this.ApplySettingsFromRegistry();

				this.InitializeControlStylesPage();
				this.InitializeSpacingAndMarginsPage();
				this.LoadTree();
				this.InitializeImportPage();

				// Runs last so it overrides the FlatStyle values set in InitializeComponent.
				this.MakeControlsTransparent();
			}
			finally
			{
				this.loading = false;
			}
		}

		/// <summary>
		/// Gives every label, the theme checkbox and the group boxes the standard flat style, and
		/// gives the labels and checkbox a transparent back color so their parent's background
		/// shows through.
		/// </summary>
		private void MakeControlsTransparent()
		{
			label1.BackColor = Color.Transparent;
			label2.BackColor = Color.Transparent;
			label3.BackColor = Color.Transparent;
			label4.BackColor = Color.Transparent;
			lblAcceptsFocus.BackColor = Color.Transparent;
			lblBottomMargin.BackColor = Color.Transparent;
			lblColumnCount.BackColor = Color.Transparent;
			lblColumnSpacing.BackColor = Color.Transparent;
			lblColumnsSpanned.BackColor = Color.Transparent;
			lblControlStyle.BackColor = Color.Transparent;
			lblGroupLayout.BackColor = Color.Transparent;
			lblGroupSpacing.BackColor = Color.Transparent;
			lblGroupStyle1.BackColor = Color.Transparent;
			lblGroupStyle2.BackColor = Color.Transparent;
			lblImportDesc1.BackColor = Color.Transparent;
			lblImportDesc2.BackColor = Color.Transparent;
			lblImportStep1.BackColor = Color.Transparent;
			lblImportStep2.BackColor = Color.Transparent;
			lblImportStep3.BackColor = Color.Transparent;
			lblLeftMargin.BackColor = Color.Transparent;
			lblLoadControlLayout.BackColor = Color.Transparent;
			lblMarginGroup.BackColor = Color.Transparent;
			lblMarginSizerInner.BackColor = Color.Transparent;
			lblRightMargin.BackColor = Color.Transparent;
			lblSaveControlLayout.BackColor = Color.Transparent;
			lblTitle.BackColor = Color.Transparent;
			lblTopMargin.BackColor = Color.Transparent;
			lblViewStyle.BackColor = Color.Transparent;

			label1.FlatStyle = FlatStyle.Standard;
			label2.FlatStyle = FlatStyle.Standard;
			label3.FlatStyle = FlatStyle.Standard;
			label4.FlatStyle = FlatStyle.Standard;
			lblAcceptsFocus.FlatStyle = FlatStyle.Standard;
			lblBottomMargin.FlatStyle = FlatStyle.Standard;
			lblColumnCount.FlatStyle = FlatStyle.Standard;
			lblColumnSpacing.FlatStyle = FlatStyle.Standard;
			lblColumnsSpanned.FlatStyle = FlatStyle.Standard;
			lblControlStyle.FlatStyle = FlatStyle.Standard;
			lblGroupLayout.FlatStyle = FlatStyle.Standard;
			lblGroupSpacing.FlatStyle = FlatStyle.Standard;
			lblGroupStyle1.FlatStyle = FlatStyle.Standard;
			lblGroupStyle2.FlatStyle = FlatStyle.Standard;
			lblImportDesc1.FlatStyle = FlatStyle.Standard;
			lblImportDesc2.FlatStyle = FlatStyle.Standard;
			lblImportStep1.FlatStyle = FlatStyle.Standard;
			lblImportStep2.FlatStyle = FlatStyle.Standard;
			lblImportStep3.FlatStyle = FlatStyle.Standard;
			lblLeftMargin.FlatStyle = FlatStyle.Standard;
			lblLoadControlLayout.FlatStyle = FlatStyle.Standard;
			lblMarginGroup.FlatStyle = FlatStyle.Standard;
			lblMarginSizerInner.FlatStyle = FlatStyle.Standard;
			lblRightMargin.FlatStyle = FlatStyle.Standard;
			lblSaveControlLayout.FlatStyle = FlatStyle.Standard;
			lblTitle.FlatStyle = FlatStyle.Standard;
			lblTopMargin.FlatStyle = FlatStyle.Standard;
			lblViewStyle.FlatStyle = FlatStyle.Standard;
			
			this.chSupportsThemes.BackColor = Color.Transparent;
			this.chSupportsThemes.FlatStyle = FlatStyle.Standard;
			grpColumnSpanning.FlatStyle = FlatStyle.Standard;
			grpExplorerBarLayout.FlatStyle = FlatStyle.Standard;
			grpGroupStyle.FlatStyle = FlatStyle.Standard;
			grpLoadControlLayout.FlatStyle = FlatStyle.Standard;
			grpMargins.FlatStyle = FlatStyle.Standard;
			grpSaveControlLayout.FlatStyle = FlatStyle.Standard;
		}

		/// <summary>
		/// Unhooks the change handler from whatever the property grid showed, shows the new node's
		/// object, hooks the handler when it is a group or item, brings a selected group into view
		/// and refreshes the buttons. The unhook uses the grid's old SelectedObject, so it must
		/// come before that is replaced, or the previous object would keep calling
		/// OnSubObjectPropChanged.
		/// </summary>
		private void tvObjects_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			// Detach from the previously selected object
			//
			if ( this.propertyGrid1.SelectedObject != null )
			{
				// We should remove this event handler when we are no longer interested
				// in the changes.
				//
				UltraExplorerBarGroup previousGroup = this.propertyGrid1.SelectedObject as UltraExplorerBarGroup;

				if ( null != previousGroup )
				{
					previousGroup.SubObjectPropChanged -= this.SubObjectPropChangeHandler; 
				}
				else
				{
					UltraExplorerBarItem previousItem = this.propertyGrid1.SelectedObject as UltraExplorerBarItem;
					if ( null != previousItem )
					{
						previousItem.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
					} 
				}
			} 

			// Get the tag of the current selection
			//
			DesignerDialog.TreeEntry treeEntry = e.Node.Tag as TreeEntry;

			if ( treeEntry != null )
			{
				// Set the propertygrid's selection
				//
				this.propertyGrid1.SelectedObject = treeEntry.Entry;
			}
			else
			{
				this.propertyGrid1.SelectedObject = null;
			}
			
			// The grid's command links are hidden for every selection.
			this.propertyGrid1.CommandsVisibleIfAvailable = false;

			switch (treeEntry.EntryType)
			{
				case TreeEntryType.Group :

					UltraExplorerBarGroup selectedGroup = treeEntry.Entry as UltraExplorerBarGroup;
					
					if ( selectedGroup != null )
					{
						selectedGroup.SubObjectPropChanged += this.SubObjectPropChangeHandler;

						selectedGroup.EnsureGroupInView();
					}
					
					break;

				case TreeEntryType.Item :

					UltraExplorerBarItem selectedItem = treeEntry.Entry as UltraExplorerBarItem;
					
					if ( selectedItem != null )
					{
						selectedItem.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}
					
					break;
			}
			
			this.RefreshButtonsEnabledStatus();
		}

		/// <summary>
		/// Groups.Add() creates and appends a group; AddGroupToTree then inserts its node at its
		/// index, selects it and rebuilds the group lists.
		/// </summary>
		private void cmdAddGroup_Click(object sender, EventArgs e)
		{
			this.AddGroupToTree(this.explorerBar.Groups.Add()); 
		}

		/// <summary>
		/// With an item selected, the new item goes into that item's group; with the root or
		/// nothing selected, no item is added.
		/// </summary>
		private void cmdAddItem_Click(object sender, EventArgs e)
		{
			// Get the selected group if selection isn't a group get
			// the item's group and use it
			//
			TreeEntry      treeEntry = this.GetSelectedTreeEntry();
			UltraExplorerBarGroup selectedGroup = null;
			
			if ( treeEntry != null )
			{
				switch ( treeEntry.EntryType )
				{
					case TreeEntryType.Group :

						selectedGroup = treeEntry.Entry as UltraExplorerBarGroup;

						break;

					case TreeEntryType.Item :

						UltraExplorerBarItem selectedItem = treeEntry.Entry as UltraExplorerBarItem;
						
						if ( selectedItem != null )
							selectedGroup = selectedItem.Group;
					
						break;
				}

				if ( selectedGroup != null )
				{
					this.AddItemToTree(selectedGroup.Items.Add()); 
				}
			}
		}

		/// <summary>
		/// Acts only on a selected group node. The tree node is removed while the group is still in
		/// the collection, because RemoveGroupFromTree reads group.Index.
		/// </summary>
		private void cmdRemoveGroup_Click( object sender, EventArgs e )
		{
			TreeEntry treeEntry = this.GetSelectedTreeEntry();

			if ( treeEntry != null && treeEntry.EntryType == TreeEntryType.Group )
			{
				UltraExplorerBarGroup selectedGroup = treeEntry.Entry as UltraExplorerBarGroup;
				
				// Nuke it
				//
				if ( selectedGroup != null )
				{
					this.RemoveGroupFromTree(selectedGroup);
					// The LoadLayoutGroups call inside RemoveGroupFromTree runs while the group is
					// still in Groups, so it is called again below, after this removal, to drop
					// the group's entries from both lists.
					this.explorerBar.Groups.Remove(selectedGroup);

					// adjust the groups layout lists
					this.LoadLayoutGroups();
				}
			}			
		}

		/// <summary>
		/// Same order as group removal: the node goes first while item.Index is still valid, then
		/// the item leaves its group's Items.
		/// </summary>
		private void cmdRemoveItem_Click( object sender, EventArgs e )
		{
			TreeEntry treeEntry = this.GetSelectedTreeEntry();

			if ( treeEntry != null && treeEntry.EntryType == TreeEntryType.Item )
			{
				UltraExplorerBarItem selectedItem = treeEntry.Entry as UltraExplorerBarItem;
				
				// Nuke it
				//
				if ( selectedItem != null )
				{
					this.RemoveItemFromTree(selectedItem);
					selectedItem.Group.Items.Remove(selectedItem);
				}
			}
		}
		
		/// <summary>
		/// Closed fires however the dialog is closed, so geometry, tab and sort are saved on every
		/// close.
		/// </summary>
		private void DesignerDialog_Closed(object sender, System.EventArgs e)
		{
			// Save the dialog's settings
			//
			this.SaveSettingsToRegistry();
		}

		/// <summary>
		/// cmdClose is also the form's CancelButton, so Escape closes the dialog the same way.
		/// </summary>
		private void cmdClose_Click(object sender, EventArgs e)
		{
			this.Close();		
		}

		/// <summary>
		/// Tab index 2 is the Margins/Spacing page, refreshed so its trackbars and labels show the
		/// selected Margins object's current values each time it is shown; index 4 is the Import
		/// page.
		/// </summary>
		private void tabMain_SelectedIndexChanged(object sender, EventArgs e)
		{
			if ( this.loading == true )
				return;

			// If the current page is the one with margins grid
			// refresh it to the explorerbar current margins
			//
			switch ( this.tabMain.SelectedIndex )
			{
				case 2:
					this.RefreshMarginLabelValues();
					this.RefreshMarginTrackBarValues();
					break;

				case 4:
					if ( this.importPageInitialized == false )
						this.InitializeImportPage();
					break;
			}
		}

		/// <summary>
		/// A selection fills the import tree and enables the import panel; losing the selection
		/// disables the panel again.
		/// </summary>
		private void lstListbarControls_SelectedIndexChanged(object sender, EventArgs e)
		{
			if ( this.lstListbarControls.SelectedIndex > -1 )
			{
				// Load the listbar selected in the list			
				//
				this.LoadListbarTree();

				// Enable the import panel
				//
				this.pnlImport.Enabled = true;
			}
			else
			{
				this.pnlImport.Enabled = false;
			}			
		}

		/// <summary>
		/// Keeps the check marks consistent: checking a node checks all its ancestors and all its
		/// descendants, while unchecking clears its descendants but leaves its ancestors checked.
		/// Example: unchecking every item of a group leaves the group checked, so it is still
		/// imported, with no items.
		/// </summary>
		private void tvListbarObjects_AfterCheck(object sender, TreeViewEventArgs e)
		{		
			if ( this.processingAfterCheckEvent == true )
				return;

			try
			{
				this.processingAfterCheckEvent = true;
				
				// If the node was checked Check off its parent nodes
				//
				if ( e.Node.Checked == true )
				{
					// Check off the parents 
					//
					for ( TreeNode parentNode = e.Node; parentNode.Parent != null; parentNode = parentNode.Parent )
					{
						if ( parentNode.Parent.Checked == false )
							parentNode.Parent.Checked = true;
					}

					// Check off the childs
					//
					this.SetChildNodesCheckedStatus(e.Node.Nodes, true);
				}
				else
				{
					// If the node was unchecked uncheck all of its child nodes
					//
					this.SetChildNodesCheckedStatus(e.Node.Nodes, false);
				}

				// Determine if one node or more are selected to import
				//
				int totalChecked = 0;
				// Start is enabled whenever at least one node at any level is checked.
				this.GetCheckedNodeCount(this.tvListbarObjects.Nodes, ref totalChecked);
				
				// Set the import button's enabled status according to the number of items checked in the
				// Listbar objects tree
				//
				this.cmdStartImport.Enabled = totalChecked > 0;
			}
			finally
			{
				this.processingAfterCheckEvent = false;
			}
		}
		
		/// <summary>
		/// Copies the checked listbar groups and items into new UltraExplorerBarGroup and
		/// UltraExplorerBarItem objects on the bar, then rebuilds the tree and group lists and
		/// reports the result.
		/// </summary>
		private void cmdStartImport_Click(object sender, EventArgs e)
		{
			object selectedListbar = GetSelectedListbar();
			
			// Get the listbar selected in the list
			//
			if ( selectedListbar != null )
			{
				// Determine the number of large images and small images combo groups are to determine if we should
				// normalize the sizes
				int normLarge = 0;
				int normSmall = 0;
				
				// Check the orientation of the Listbar control. If it has a vertical oriention, inform that this
				// can't be supported by this control.
				//
				if ( UltraListbarTypeInfo.GetOrientation( selectedListbar ) == 1 )
				{
					// An orientation value of 1 asks Yes/No first; No shows a cancellation notice
					// and returns before anything, including the clearing below, has changed.
					if ( UltraMessageBoxManager.Show(this, Shared.SR.GetString("ListbarImportOrientationError"), 
						Shared.SR.GetString("ListbarImportOrientationErrorTitle"), MessageBoxButtons.YesNo,
						MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1) == DialogResult.No )
					{
						UltraMessageBoxManager.Show(this, Shared.SR.GetString("ListbarImportCancelled"), 
							Shared.SR.GetString("ListbarImportCancelledTitle"), MessageBoxButtons.OK, MessageBoxIcon.Information);
						return;
					}
				}

				// Clear the explorer bar's groups if the user
				// chose to do so
				//
				if ( this.opClearGroups.Checked )
				{
					// Clearing happens before any import and stays in effect even when some later
					// group or item fails to import.
					this.explorerBar.Groups.Clear();
				}

				// Counts listbar groups by style: 0 counts toward normLarge, 1 toward normSmall,
				// other values toward neither. Only when both appear is convertToCombo set, and
				// then each new group gets an explicit style; e.g. two style-0 groups and one
				// style-1 group set it, while three style-0 groups leave every new group's style
				// unset.
				foreach (object group in UltraListbarTypeInfo.GetGroups(selectedListbar))
				{
					switch ( UltraListbarTypeInfo.GetGroupStyle(group) )
					{
						case 0:
							normLarge++;
							break;
						case 1:
							normSmall++;
							break;
					}
				}
				bool convertToCombo = normLarge > 0 && normSmall > 0;
				
				bool itemKeyConflict = false;
				bool internalError = false;
				string internalExceptionMessage = string.Empty;
				
				// Cycle through all the items in the tree and import those that are checked
				// At this level we have only group nodes
				//
				foreach ( TreeNode groupNode in this.tvListbarObjects.Nodes )
				{
					if ( groupNode.Checked ) 
					{
						// If groupentry is not null get the actual group object
						//						
						object group = null;
						
						TreeEntry groupEntry = groupNode.Tag as TreeEntry;

						if ( groupEntry != null )
						{
							group = groupEntry.Entry;
						}

						// Create the actual explorer bar group with the groups data
						//
						UltraExplorerBarGroup newGroup = new UltraExplorerBarGroup();
						
						// Group keys are made unique by appending _1, _2 and so on: if Mail and
						// Mail_1 already exist, the new group gets Mail_2. An empty key skips the
						// loop. Any rename sets itemKeyConflict, which adds a note to the success
						// message.
						string key = (string)UltraListbarTypeInfo.GetGroupKey(group);

						string keyStr = key;
						
						int cnt = 1;

						// Make the key unique if it is already being used
						while (keyStr.Length > 0 && 
							this.explorerBar.Groups.Exists(keyStr)) 
						{
							keyStr = key + "_" + cnt.ToString();
							cnt++;
							itemKeyConflict = true;
						}

						newGroup.Key  = keyStr;
						
						newGroup.Text = UltraListbarTypeInfo.GetGroupText(group);
						if (convertToCombo)
						{
							if (UltraListbarTypeInfo.GetGroupStyle(group) == 0)
							{
								newGroup.Settings.Style = GroupStyle.LargeImagesWithTextBelow;
							}
							else
							{
								newGroup.Settings.Style = GroupStyle.SmallImagesWithText;
							}
						}
						// A failure while adding the group or its items is recorded instead of
						// thrown and the loop moves on; only the last failure's message is kept
						// for the final report.
						try  
						{  
							// Add the group 
							this.explorerBar.Groups.Add( newGroup ); 

							// Get its children and cycle through them and add the one's that are checked
							//
							foreach ( TreeNode itemNode in groupNode.Nodes)
							{
								if ( itemNode.Checked )
								{
									// If itementry is not null get the actual object
									//						
									object item = null;
						
									TreeEntry itemEntry = itemNode.Tag as TreeEntry;

									if ( itemEntry != null )
									{
										item = itemEntry.Entry;
									}

									// Create the item
									//
									UltraExplorerBarItem newItem = new UltraExplorerBarItem();
									
									// Item keys are copied unchanged, unlike group keys; if
									// Items.Add throws for one item, that is recorded as an
									// internal error and the remaining items are still tried.
									newItem.Key  = UltraListbarTypeInfo.GetItemKey(item);
									newItem.Text = UltraListbarTypeInfo.GetItemText(item);

									try
									{
										// An item with its own image gets it in the large
										// appearance when its listbar group has style 0, else in
										// the small one. Without one, the listbar's large and
										// small image lists are consulted by the item's indexes,
										// and an image is copied only when the index is at least
										// 0, both lists exist and their image sizes match exactly.
										// Any exception here is ignored, so the item is added
										// without an image.
										if (UltraListbarTypeInfo.GetItemAppearance(item).Image != null)
										{
											if (UltraListbarTypeInfo.GetGroupStyle(group) == 0)
											{
												newItem.Settings.AppearancesLarge.Appearance.Image = UltraListbarTypeInfo.GetItemAppearance(item).Image;
											}
											else
											{
												newItem.Settings.AppearancesSmall.Appearance.Image = UltraListbarTypeInfo.GetItemAppearance(item).Image;
											}
										}
										else
										{
											int itemIndex = UltraListbarTypeInfo.GetItemLargeImageIndex(item);
											ImageList imgList = UltraListbarTypeInfo.GetListbarLargeImageList(selectedListbar);
											if (itemIndex > -1 && imgList != null && this.explorerBar.ImageListLarge != null)
											{
												if (imgList.ImageSize.Width == this.explorerBar.ImageListLarge.ImageSize.Width && 
													imgList.ImageSize.Height == this.explorerBar.ImageListLarge.ImageSize.Height)
												{
													// ImageList's Images.Add returns the position of the
													// newly added image, and that index becomes the
													// appearance's Image.
													int explIndex = this.explorerBar.ImageListLarge.Images.Add(imgList.Images[itemIndex], imgList.TransparentColor);
													newItem.Settings.AppearancesLarge.Appearance.Image = explIndex;
												}
											}
											itemIndex = UltraListbarTypeInfo.GetItemSmallImageIndex(item);
											imgList = UltraListbarTypeInfo.GetListbarSmallImageList(selectedListbar);
											if (itemIndex > -1 && imgList != null && this.explorerBar.ImageListSmall != null)
											{
												if (imgList.ImageSize.Width == this.explorerBar.ImageListSmall.ImageSize.Width && 
													imgList.ImageSize.Height == this.explorerBar.ImageListSmall.ImageSize.Height)
												{
													int explIndex = this.explorerBar.ImageListSmall.Images.Add(imgList.Images[itemIndex], imgList.TransparentColor);
													newItem.Settings.AppearancesSmall.Appearance.Image = explIndex;
												}
											}
										}
									}
									catch ( Exception )
									{
									}

									// Add the item to the group
									//
									try
									{
										newGroup.Items.Add( newItem );
									}
									catch ( Exception exc )
									{
										internalError = true;
										internalExceptionMessage = exc.Message;
									}
								}
							}
						}
						catch( Exception exc ) 
						{
							internalError = true;
							internalExceptionMessage = exc.Message;
						} 				
					}
				}

				// reload the tree to fire any events hooked into it
				this.LoadTree();

				// Reload the group combo boxes
				this.LoadLayoutGroups();
				
				// Reports either the last internal error message or success, with the key-rename
				// note appended after two spaces when a group key was changed.
				if (internalError)
				{
					UltraMessageBoxManager.Show(this, Shared.SR.GetString("Import_Error", internalExceptionMessage), 
						Shared.SR.GetString("Import_CompletedTitle"), MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
				else
				{
					StringBuilder sb = new StringBuilder(100);
					sb.Append(Shared.SR.GetString("Import_Successful"));
					if (itemKeyConflict)
					{
						sb.Append("  ");
						sb.Append(Shared.SR.GetString("Import_Note"));
					}
				
					UltraMessageBoxManager.Show(this, sb.ToString(), 
						Shared.SR.GetString("Import_CompletedTitle"), MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
			}
		}

        /// <summary>
        /// The style combo's index is cast straight to UltraExplorerBarStyle; the column layout box
        /// is then enabled only when the bar reports IsExplorerBarStyle.
        /// </summary>
        private void coStyle_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (this.coStyle.SelectedIndex > -1)
            {
                this.explorerBar.Style = (UltraExplorerBarStyle)this.coStyle.SelectedIndex;
				this.grpExplorerBarLayout.Enabled = this.explorerBar.IsExplorerBarStyle;
            }
        }

        private void coViewStyle_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (this.coViewStyle.SelectedIndex > -1)
                this.explorerBar.ViewStyle = (UltraExplorerBarViewStyle)this.coViewStyle.SelectedIndex;
        }

        /// <summary>
        /// Indeterminate maps to Default, Checked to True and Unchecked to False, matching
        /// InitializeControlStylesPage.
        /// </summary>
        private void chSupportsThemes_CheckedChanged(object sender, System.EventArgs e)
        {
            DefaultableBoolean state = 
                this.chSupportsThemes.CheckState == CheckState.Indeterminate ? 
                DefaultableBoolean.Default : 
                this.chSupportsThemes.CheckState == CheckState.Checked 
				? DefaultableBoolean.True : DefaultableBoolean.False;

            this.explorerBar.UseOsThemes = state;
        }

        private void coGroupStyle_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (this.coGroupStyle.SelectedIndex > -1)
                this.explorerBar.GroupSettings.Style = (GroupStyle)this.coGroupStyle.SelectedIndex;
        }

        /// <summary>
        /// Reloads the trackbars before the labels, since the labels print the trackbar values,
        /// then enables the group selector only for the item-area choices.
        /// </summary>
        private void coMargins_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.RefreshMarginTrackBarValues();
            this.RefreshMarginLabelValues();
            
            RefreshMarginGroupsEnabledStatus();
        }

        /// <summary>
        /// Choosing another group shows that group's margins, or GroupSettings for the all-groups
        /// entry.
        /// </summary>
        private void coMarginGroups_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.RefreshMarginTrackBarValues();
            this.RefreshMarginLabelValues();
        }

        /// <summary>
        /// Writes the new top value straight into the selected Margins object, so the change
        /// applies while the trackbar moves; the left, bottom and right handlers below do the same
        /// for their sides.
        /// </summary>
        private void tbTopMargin_Scroll(object sender, System.EventArgs e)
        {
            GetSelectedMarginsObject().Top = tbTopMargin.Value;
            
            this.RefreshMarginLabelValues();
        }

        private void tbLeftMargin_Scroll(object sender, System.EventArgs e)
        {
            GetSelectedMarginsObject().Left = tbLeftMargin.Value;

            this.RefreshMarginLabelValues();
        }

        private void tbBottomMargin_Scroll(object sender, System.EventArgs e)
        {
            GetSelectedMarginsObject().Bottom = tbBottomMargin.Value;
            
            this.RefreshMarginLabelValues();
        }

        private void tbRightMargin_Scroll(object sender, System.EventArgs e)
        {
            GetSelectedMarginsObject().Right = tbRightMargin.Value;
            
            this.RefreshMarginLabelValues();
        }

        /// <summary>
        /// Sets all four sides of the selected Margins object to -1, the trackbars' minimum, then
        /// reloads the trackbars and labels from that object.
        /// </summary>
        private void cmdResetMarginsToDefaults_Click(object sender, System.EventArgs e)
        {
            Margins selectedMargins = GetSelectedMarginsObject();

            selectedMargins.Left = -1;
            selectedMargins.Top = -1;
            selectedMargins.Right = -1;
            selectedMargins.Bottom = -1;

            RefreshMarginTrackBarValues();
            RefreshMarginLabelValues();
        }

        #region COLUMN LAYOUT...
        /// <summary>
        /// The spinner limits the column count to 1 through 10.
        /// </summary>
        private void spinColumnCount_ValueChanged( object sender, System.EventArgs e )
        {
            this.explorerBar.ColumnCount = Convert.ToInt32(this.spinColumnCount.Value);
        }

        /// <summary>
        /// coGroups2 indexes equal group indexes, unlike coMarginGroups. The group's ColumnsSpanned
        /// must be 1 to 10 for the spinner to accept it; a changed value raises
        /// spinColumnsSpanned_ValueChanged, which writes the same value back to the group.
        /// </summary>
        private void coGroups2_SelectedIndexChanged( object sender, System.EventArgs e )
        {
            if ( this.coGroups2.SelectedIndex > -1 )
                this.spinColumnsSpanned.Value = this.explorerBar.Groups[this.coGroups2.SelectedIndex].ColumnsSpanned;
        }

        private void spinColumnsSpanned_ValueChanged( object sender, System.EventArgs e )
        {
            if ( this.coGroups2.SelectedIndex > -1 )
                this.explorerBar.Groups[this.coGroups2.SelectedIndex].ColumnsSpanned = Convert.ToInt32(this.spinColumnsSpanned.Value);
        }
        #endregion

        /// <summary>
        /// Scroll fires only on user changes, so the load-time assignment in
        /// InitializeSpacingAndMarginsPage does not come back here.
        /// </summary>
        private void tbColumnSpacing_Scroll(object sender, System.EventArgs e)
        {
            this.explorerBar.ColumnSpacing = this.tbColumnSpacing.Value;
        }

        private void tbGroupSpacing_Scroll(object sender, System.EventArgs e)
        {
            this.explorerBar.GroupSpacing = this.tbGroupSpacing.Value;
        }

        /// <summary>
        /// The tree and group lists are rebuilt after loading so they show the bar's groups and
        /// items as they are after the load.
        /// </summary>
        private void cmdLoadLayout_Click(object sender, System.EventArgs e)
        {
            this.explorerBar.LoadLayout();
            this.LoadTree();
            this.LoadLayoutGroups();
        }

        private void cmdSaveLayout_Click(object sender, System.EventArgs e)
        {
            this.explorerBar.SaveLayout();
        }

        private void coAcceptsFocus_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (this.coAcceptsFocus.SelectedIndex > -1)
                this.explorerBar.AcceptsFocus = (DefaultableBoolean)this.coAcceptsFocus.SelectedIndex;
        }

        /// <summary>
        /// Moves the selected group or item one place earlier: the collection changes first, then
        /// the node is removed and reinserted at the new index, which selects it, and sibling texts
        /// are renumbered. Example: moving the group at index 2 up calls ChangeIndexOf(group, 1),
        /// and its node returns as the root's second child.
        /// </summary>
        private void picMoveUp_Click(object sender, System.EventArgs e)
        {
            // Get the seleted treeentry...it contains type and its corresponding explorer bar object
            //
            TreeEntry     treeEntry = this.GetSelectedTreeEntry();

            if ( treeEntry != null )
            {
                switch ( treeEntry.EntryType )
                {
                    case TreeEntryType.Group:

                        // Move the actual object upwards
                        //
                        UltraExplorerBarGroup group = treeEntry.Entry as UltraExplorerBarGroup;
                        
                        if ( group != null && group.Index > 0 )
                        {
                            this.explorerBar.Groups.ChangeIndexOf(group, group.Index - 1 );

                            // Adjust the tree nodes...it will handle tree selections itself
                            //
                            this.RemoveGroupFromTree(group);
                            this.AddGroupToTree(group);
                            this.RefreshTreeGroupText();
                        }

                        break;

                    case TreeEntryType.Item:

                        UltraExplorerBarItem item = treeEntry.Entry as UltraExplorerBarItem;

                        if ( item != null && item.Index > 0 )
                        {
                            item.Group.Items.ChangeIndexOf(item, item.Index - 1 );
                            
                            // Adjust the tree nodes...it will handle tree selections itself
                            //
                            this.RemoveItemFromTree(item);
                            this.AddItemToTree(item);
                            this.RefreshTreeItemText(item.Group);
                        }
                        
                        break;
                }
            }
        }

        /// <summary>
        /// Mirror of picMoveUp_Click; the bound checks stop at the last group, or at the last item
        /// of the item's group.
        /// </summary>
        private void picMoveDown_Click(object sender, System.EventArgs e)
        {
            // Get the seleted treeentry...it contains type and its corresponding explorer bar object
            //
            TreeEntry treeEntry = this.GetSelectedTreeEntry();

            if ( treeEntry != null )
            {
                switch ( treeEntry.EntryType )
                {
                    case TreeEntryType.Group:

                        // Move the actual object downwards
                        //
                        UltraExplorerBarGroup group = treeEntry.Entry as UltraExplorerBarGroup;
                        
                        if ( group != null && group.Index < this.explorerBar.Groups.Count - 1 )
                        {
                            this.explorerBar.Groups.ChangeIndexOf(group, group.Index + 1 );

                            // Adjust the tree nodes...it will handle tree selections itself
                            //
                            this.RemoveGroupFromTree(group);
                            this.AddGroupToTree(group);
                            this.RefreshTreeGroupText();
                        }

                        break;

                    case TreeEntryType.Item:

                        UltraExplorerBarItem item = treeEntry.Entry as UltraExplorerBarItem;

                        if ( item != null && item.Index < item.Group.Items.Count - 1 )
                        {
                            item.Group.Items.ChangeIndexOf(item, item.Index + 1 );
                            
                            // Adjust the tree nodes...it will handle tree selections itself
                            //
                            this.RemoveItemFromTree(item);
                            this.AddItemToTree(item);
                            this.RefreshTreeItemText(item.Group);
                        }
                        
                        break;
                }
            }
        }

        /// <summary>
        /// A double click on the arrow runs the same move as a click.
        /// </summary>
        private void picMoveUp_DoubleClick(object sender, System.EventArgs e)
        {
            this.picMoveUp_Click(sender, e);
        }

        private void picMoveDown_DoubleClick(object sender, System.EventArgs e)
        {
            this.picMoveDown_Click(sender, e);
        }

        /// <summary>
        /// Delete on a selected item or group node runs the same removal as the Remove Item or
        /// Remove Group button; the root node wraps the bar, which is neither kind, so Delete does
        /// nothing there.
        /// </summary>
        private void tvObjects_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if ( e.KeyData == Keys.Delete )
            {
                TreeEntry selectedEntry = this.tvObjects.SelectedNode.Tag as TreeEntry;

                if ( selectedEntry!= null )
                {
                    if ( selectedEntry.Entry is UltraExplorerBarItem )
                        this.cmdRemoveItem_Click(this, new EventArgs());
                    else if ( selectedEntry.Entry is UltraExplorerBarGroup )
                        this.cmdRemoveGroup_Click(this, new EventArgs());
                }
            }
        }

		#endregion
	}
}
