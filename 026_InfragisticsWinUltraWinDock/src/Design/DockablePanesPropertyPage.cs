/*
 * Builds a design-time page for a dock manager. Two tree views list the manager's dock areas,
 * split into docked and floating, with their nested group and control panes, and a property grid
 * edits whichever node is selected. The constructor fills one shared image list: a blank image at
 * index 0, then a normal and a grayed copy of two icon strips, recording where each range starts.
 * The index methods then add fixed enum offsets to those starts. InitializeControl must run before
 * anything reads the manager: it binds the grid, fills both trees and subscribes to the manager's
 * PropertyChanged event, while each tree node subscribes to its own pane's change event so its
 * label is refreshed from the pane.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Design;
using System.IO;
using System.Windows.Forms;

using ImageList	= System.Windows.Forms.ImageList;
using TreeView = System.Windows.Forms.TreeView;
using TreeViewCancelEventHandler = System.Windows.Forms.TreeViewCancelEventHandler;
using TreeViewCancelEventArgs = System.Windows.Forms.TreeViewCancelEventArgs;
using TreeViewEventArgs = System.Windows.Forms.TreeViewEventArgs;
using TreeNode = System.Windows.Forms.TreeNode;
using TreeNodeCollection = System.Windows.Forms.TreeNodeCollection;
using NodeLabelEditEventHandler = System.Windows.Forms.NodeLabelEditEventHandler;
using NodeLabelEditEventArgs = System.Windows.Forms.NodeLabelEditEventArgs;
using ToolTip	= System.Windows.Forms.ToolTip;

using Infragistics.Shared;
using Infragistics.Win.UltraWinDock;


namespace Infragistics.Win.UltraWinDock.Design
{
	/// <summary>
	/// Property page for the dockable panes of an UltraDockManager.
	/// </summary>
	public class DockablePanesPropertyPage : Infragistics.Shared.UltraPropertyPageBase
    {
		#region Private Members

        /// <summary>
        /// Set only by InitializeControl; members that read it assume that call has already
        /// happened.
        /// </summary>
        private UltraDockManager                manager                     = null;
        private Infragistics.Shared.UltraPropPagePropertyGrid propertyGridMain;
        private ImageList                       imageListImages;
		private System.Windows.Forms.Splitter   splitterVertical;
        private System.Windows.Forms.Panel panelMain;
        private System.Windows.Forms.Splitter splitterHorizontal;
        private System.Windows.Forms.Panel panelDocked;
        private System.Windows.Forms.Panel panelUndocked;
        private System.Windows.Forms.Label labelUndocked;
        private System.Windows.Forms.TreeView treeViewUndocked;
        private System.Windows.Forms.Label labelDocked;
        private System.Windows.Forms.TreeView treeViewDockedPanes;
        private System.Windows.Forms.Panel panelFloating;
        private System.Windows.Forms.TreeView treeViewFloatingPanes;
        private System.Windows.Forms.Label labelFloating;
		private System.Windows.Forms.ToolTip toolTipPropPage;
		private System.Windows.Forms.Splitter splitter1;
		private System.ComponentModel.IContainer components;

		#endregion //Private Members

		#region Enums and Classes

		/// <summary>
		/// Offsets into the pane-type strip, added to PaneTypeImageStartIndex or its dithered
		/// counterpart; DockableWindow (0) is the generic icon used for control panes and unmatched
		/// group styles.
		/// </summary>
		private enum PaneTypeImage
		{
			DockableWindow			= 0,
			HorizontalSplit			= 1,
			VerticalSplit			= 2,
			TabGroup				= 3,
			SlidingGroup			= 4,
			TaskPane				= 5
		}

		/// <summary>
		/// Offsets within one segment of the window-type strip; the member count of this enum (5)
		/// becomes WindowTypeSegmentSize.
		/// </summary>
		private enum WindowTypeImage
		{
			Left					= 0,
			Right					= 1,
			Bottom					= 2,
			Top						= 3,
			Floating				= 4
		}

		/// <summary>
		/// Chooses a segment of the window-type strip; since each segment is WindowTypeSegmentSize
		/// images long, a segment value is multiplied by that size to reach its first image.
		/// </summary>
		private enum WindowTypeImageSegment
		{
			Horizontal				= 0,
			Vertical				= 1,
			SlidingGroup			= 2,
			TabGroup				= 3,
			TaskPane				= 4,
			Unspecified				= 5
		}

		/// <summary>
		/// Tree node that keeps its pane and stays subscribed to the pane's SubObjectPropChanged
		/// event, so the pane holds a reference to the node through the handler.
		/// </summary>
		private class PaneTreeNode : TreeNode
		{
			#region Private Members

			private DockablePaneBase	pane;
			
			#endregion //Private Members 
	
			#region Constructor

			internal PaneTreeNode(DockablePaneBase pane, string text, int imageIndex) : base(text, imageIndex, imageIndex)
			{
				this.pane = pane;
				this.pane.SubObjectPropChanged += new SubObjectPropChangeEventHandler(OnSubObjectPropChange);
			}

			#endregion //Constructor

			#region Event Handlers

			/// <summary>
			/// Any sub-object change on the pane refreshes this node's label and those of all pane
			/// descendants.
			/// </summary>
			private void OnSubObjectPropChange(PropChangeInfo propChangeInfo)
			{
				this.Reinitialize();
			}

			#endregion //Event Handlers
			
			#region Properties

			internal DockablePaneBase Pane
			{
				get
				{
					return pane;
				}
			}

			/// <summary>
			/// True only for a group pane that is not visible; every other path returns false.
			/// </summary>
			internal bool Dither 
			{
				get 
				{ 
					if (pane is DockableGroupPane && !((DockableGroupPane)pane).IsVisible)
						return true;
					if (pane is DockableControlPane)
					{
						PaneTreeNode pn = this.Parent as PaneTreeNode;
						if (pn != null)
						{
							DockablePaneBase parent = pn.Pane;
							DockablePaneBase chkpane = pane.Parent;
							return false;
						}
					}
					return false;
				}
			}

			#endregion //Properties

			#region Methods

			/// <summary>
			/// Takes the label from the pane's ToString and recurses into child PaneTreeNodes;
			/// children of any other node type are left unchanged.
			/// </summary>
			protected void Reinitialize()
			{
				this.Text = pane.ToString();
				foreach (TreeNode node in this.Nodes)
				{
					if (node is PaneTreeNode)
					{
						PaneTreeNode ptNode = (PaneTreeNode)node;
						ptNode.Reinitialize();
					}
				}
			}

			#endregion //Methods

			#region Internals

			/// <summary>
			/// True when the manager reports the pane as inherited; OnSelectTreeNode uses this to
			/// disable the property grid.
			/// </summary>
			internal bool IsReadOnly
			{
				get { return this.pane.Manager.IsInheritedPane(this.pane); }
			}

			#endregion Internals
		}

		#endregion //Enums and Classes

		#region Initliazations and Disposal

		/// <summary>
		/// Start and end positions of each image range inside imageListImages, filled in by
		/// LoadResourceImages; -1 means the range has not been loaded yet.
		/// </summary>
		private int				PaneTypeImageStartIndex				= -1;
		private int				PaneTypeImageEndIndex				= -1;
		private int				WindowTypeImageStartIndex			= -1;
		private int				WindowTypeImageEndIndex				= -1;
		/// <summary>
		/// Number of images per window-type segment, set to 5 in the constructor.
		/// </summary>
		private int				WindowTypeSegmentSize				= 0;
		
		private int				DitheredPaneTypeImageStartIndex		= -1;
		private int				DitheredPaneTypeImageEndIndex		= -1;
		private int				DitheredWindowTypeImageStartIndex	= -1;
		private int				DitheredWindowTypeImageEndIndex		= -1;

		/// <summary>
		/// Maps a control Type to its image-list index so each type's toolbox bitmap is added only
		/// once; the grayed table is kept apart because the grayed copy is a separate image.
		/// </summary>
		private Hashtable		controlImageCollection				= new Hashtable(4);
		private Hashtable		ditheredControlImageCollection		= new Hashtable(4);

		/// <summary>
		/// Manager currently subscribed to, kept so HookPropertyChanged can unsubscribe from it and
		/// avoid subscribing twice.
		/// </summary>
		private UltraDockManager hookedManager						= null;

        /// <summary>
        /// Creates and lays out the controls: the pane trees sit in a left panel and the property
        /// grid fills the rest, while the undocked panel and its splitter start hidden. All three
        /// trees share the same select and drag handlers.
        /// </summary>
        private void InitializeComponent()
        {
			this.components			= new System.ComponentModel.Container();
			this.splitterVertical	= new System.Windows.Forms.Splitter();
			this.propertyGridMain	= new Infragistics.Shared.UltraPropPagePropertyGrid();
			this.imageListImages	= new System.Windows.Forms.ImageList (this.components);
			this.panelMain = new System.Windows.Forms.Panel();
			this.splitter1 = new System.Windows.Forms.Splitter();
			this.panelFloating = new System.Windows.Forms.Panel();
			this.treeViewFloatingPanes = new System.Windows.Forms.TreeView();
			this.labelFloating = new System.Windows.Forms.Label();
			this.panelDocked = new System.Windows.Forms.Panel();
			this.treeViewDockedPanes = new System.Windows.Forms.TreeView();
			this.labelDocked = new System.Windows.Forms.Label();
			this.splitterHorizontal = new System.Windows.Forms.Splitter();
			this.panelUndocked = new System.Windows.Forms.Panel();
			this.treeViewUndocked = new System.Windows.Forms.TreeView();
			this.labelUndocked = new System.Windows.Forms.Label();
			this.toolTipPropPage = new System.Windows.Forms.ToolTip(this.components);
			this.panelMain.SuspendLayout();
			this.panelFloating.SuspendLayout();
			this.panelDocked.SuspendLayout();
			this.panelUndocked.SuspendLayout();
			this.SuspendLayout();
			// 
			// splitterVertical
			// 
			this.splitterVertical.Location = new System.Drawing.Point(296, 0);
			this.splitterVertical.Name = "splitterVertical";
			this.splitterVertical.Size = new System.Drawing.Size(6, 296);
			this.splitterVertical.TabIndex = 1;
			this.splitterVertical.TabStop = false;
			// 
			// propertyGridMain
			// 
			this.propertyGridMain.CommandsVisibleIfAvailable = true;
			this.propertyGridMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.propertyGridMain.LargeButtons = false;
			this.propertyGridMain.LineColor = System.Drawing.SystemColors.ScrollBar;
			this.propertyGridMain.Location = new System.Drawing.Point(302, 0);
			this.propertyGridMain.Name = "propertyGridMain";
			this.propertyGridMain.Size = new System.Drawing.Size(154, 296);
			this.propertyGridMain.TabIndex = 2;
			this.propertyGridMain.Text = "propertyGrid1";
			this.propertyGridMain.ViewBackColor = System.Drawing.SystemColors.Window;
			this.propertyGridMain.ViewForeColor = System.Drawing.SystemColors.WindowText;
			// 
			// imageListImages
			// 
			this.imageListImages.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
			this.imageListImages.ImageSize = new System.Drawing.Size(16, 16);
			this.imageListImages.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// panelMain
			// 
			this.panelMain.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.panelDocked,
																					this.splitter1,
																					this.panelFloating,
																					this.splitterHorizontal,
																					this.panelUndocked});
			this.panelMain.Dock = System.Windows.Forms.DockStyle.Left;
			this.panelMain.Name = "panelMain";
			this.panelMain.Size = new System.Drawing.Size(296, 296);
			this.panelMain.TabIndex = 3;
			// 
			// splitter1
			// 
			this.splitter1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.splitter1.Location = new System.Drawing.Point(0, 132);
			this.splitter1.Name = "splitter1";
			this.splitter1.Size = new System.Drawing.Size(296, 6);
			this.splitter1.TabIndex = 7;
			this.splitter1.TabStop = false;
			// 
			// panelFloating
			// 
			this.panelFloating.Controls.AddRange(new System.Windows.Forms.Control[] {
																						this.treeViewFloatingPanes,
																						this.labelFloating});
			this.panelFloating.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelFloating.Location = new System.Drawing.Point(0, 138);
			this.panelFloating.Name = "panelFloating";
			this.panelFloating.Size = new System.Drawing.Size(296, 120);
			this.panelFloating.TabIndex = 6;
			// 
			// treeViewFloatingPanes
			// 
			this.treeViewFloatingPanes.Dock = System.Windows.Forms.DockStyle.Fill;
			this.treeViewFloatingPanes.ImageList = this.imageListImages;
			this.treeViewFloatingPanes.Location = new System.Drawing.Point(0, 16);
			this.treeViewFloatingPanes.Name = "treeViewFloatingPanes";
			this.treeViewFloatingPanes.Size = new System.Drawing.Size(296, 104);
			this.treeViewFloatingPanes.TabIndex = 14;
			this.treeViewFloatingPanes.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.OnSelectTreeNode);
			this.treeViewFloatingPanes.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.OnDragTreeNode);
			// 
			// labelFloating
			// 
			this.labelFloating.BackColor = System.Drawing.SystemColors.ControlDarkDark;
			this.labelFloating.Dock = System.Windows.Forms.DockStyle.Top;
			this.labelFloating.ForeColor = System.Drawing.SystemColors.ControlLightLight;
			this.labelFloating.Name = "labelFloating";
			this.labelFloating.Size = new System.Drawing.Size(296, 16);
			this.labelFloating.TabIndex = 13;
			this.labelFloating.Text = "Floating Panes:";
			this.toolTipPropPage.SetToolTip(this.labelFloating, "Displays the floating dock area panes.");
			// 
			// panelDocked
			// 
			this.panelDocked.Controls.AddRange(new System.Windows.Forms.Control[] {
																					  this.treeViewDockedPanes,
																					  this.labelDocked});
			this.panelDocked.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelDocked.Name = "panelDocked";
			this.panelDocked.Size = new System.Drawing.Size(296, 132);
			this.panelDocked.TabIndex = 4;
			// 
			// treeViewDockedPanes
			// 
			this.treeViewDockedPanes.Dock = System.Windows.Forms.DockStyle.Fill;
			this.treeViewDockedPanes.ImageList = this.imageListImages;
			this.treeViewDockedPanes.Location = new System.Drawing.Point(0, 16);
			this.treeViewDockedPanes.Name = "treeViewDockedPanes";
			this.treeViewDockedPanes.Size = new System.Drawing.Size(296, 116);
			this.treeViewDockedPanes.TabIndex = 14;
			this.treeViewDockedPanes.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.OnSelectTreeNode);
			this.treeViewDockedPanes.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.OnDragTreeNode);
			// 
			// labelDocked
			// 
			this.labelDocked.BackColor = System.Drawing.SystemColors.ControlDarkDark;
			this.labelDocked.Dock = System.Windows.Forms.DockStyle.Top;
			this.labelDocked.ForeColor = System.Drawing.SystemColors.ControlLightLight;
			this.labelDocked.Name = "labelDocked";
			this.labelDocked.Size = new System.Drawing.Size(296, 16);
			this.labelDocked.TabIndex = 13;
			this.labelDocked.Text = "Docked Panes:";
			this.toolTipPropPage.SetToolTip(this.labelDocked, "Displays the docked DockAreaPanes.");
			// 
			// splitterHorizontal
			// 
			this.splitterHorizontal.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.splitterHorizontal.Location = new System.Drawing.Point(0, 258);
			this.splitterHorizontal.Name = "splitterHorizontal";
			this.splitterHorizontal.Size = new System.Drawing.Size(296, 6);
			this.splitterHorizontal.TabIndex = 3;
			this.splitterHorizontal.TabStop = false;
			this.splitterHorizontal.Visible = false;
			// 
			// panelUndocked
			// 
			this.panelUndocked.Controls.AddRange(new System.Windows.Forms.Control[] {
																						this.treeViewUndocked,
																						this.labelUndocked});
			this.panelUndocked.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelUndocked.Location = new System.Drawing.Point(0, 264);
			this.panelUndocked.Name = "panelUndocked";
			this.panelUndocked.Size = new System.Drawing.Size(296, 32);
			this.panelUndocked.TabIndex = 5;
			this.panelUndocked.Visible = false;
			// 
			// treeViewUndocked
			// 
			this.treeViewUndocked.Dock = System.Windows.Forms.DockStyle.Fill;
			this.treeViewUndocked.ImageList = this.imageListImages;
			this.treeViewUndocked.Location = new System.Drawing.Point(0, 16);
			this.treeViewUndocked.Name = "treeViewUndocked";
			this.treeViewUndocked.Size = new System.Drawing.Size(296, 16);
			this.treeViewUndocked.TabIndex = 2;
			this.treeViewUndocked.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.OnSelectTreeNode);
			this.treeViewUndocked.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.OnDragTreeNode);
			// 
			// labelUndocked
			// 
			this.labelUndocked.BackColor = System.Drawing.SystemColors.ControlDarkDark;
			this.labelUndocked.Dock = System.Windows.Forms.DockStyle.Top;
			this.labelUndocked.ForeColor = System.Drawing.SystemColors.ControlLightLight;
			this.labelUndocked.Name = "labelUndocked";
			this.labelUndocked.Size = new System.Drawing.Size(296, 16);
			this.labelUndocked.TabIndex = 13;
			this.labelUndocked.Text = "Undocked Controls";
			this.toolTipPropPage.SetToolTip(this.labelUndocked, "Displays the controls which are not currently associated with a dockable control p" +
				"ane.");
			// 
			// DockablePanesPropertyPage
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		this.propertyGridMain,
																		this.splitterVertical,
																		this.panelMain});
			this.Name = "DockablePanesPropertyPage";
			this.Size = new System.Drawing.Size(456, 296);
			this.panelMain.ResumeLayout(false);
			this.panelFloating.ResumeLayout(false);
			this.panelDocked.ResumeLayout(false);
			this.panelUndocked.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		/// <summary>
		/// On explicit disposal, releases the component container and the image list; base disposal
		/// runs in both cases.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (this.components != null) 
				{
					this.components.Dispose();
				}

				this.imageListImages.Dispose();
			}

			base.Dispose(disposing);
		}

		/// <summary>
		/// Appends the pane-type strip and then the window-type strip to the image list. Each
		/// range's start is the list count before its add, and its end is taken from the count
		/// after it. AddStrip cuts each bitmap into 16x16 images, so a range's length follows from
		/// the strip width. For example, the first normal call starts the pane range at 1, because
		/// the constructor has already added one image.
		/// </summary>
		private void LoadResourceImages ( bool dithered )
		{
			// Create the Pane Type Images for the TreeView
			if ( dithered )
				this.DitheredPaneTypeImageStartIndex = this.imageListImages.Images.Count;
			else
				this.PaneTypeImageStartIndex = this.imageListImages.Images.Count;

			Image stripPaneType = this.GetImage ( "PaneType.bmp" );

			if ( dithered )
			{
				// For the grayed set, a copy of the strip is overlaid with a 50% hatch of
				// transparent and window-colored pixels, so every other pixel shows the background
				// and the icons look disabled.
				Bitmap customImage = new Bitmap ( stripPaneType );
				Graphics graphics = Graphics.FromImage ( customImage );
				HatchBrush brush = new HatchBrush ( HatchStyle.Percent50, Color.Transparent, SystemColors.Window );
				graphics.FillRectangle ( brush, 0, 0, stripPaneType.Width , stripPaneType.Height );
				graphics.Dispose();
				brush.Dispose();
				this.imageListImages.Images.AddStrip( customImage );
			}
			else
				this.imageListImages.Images.AddStrip ( stripPaneType );

			if ( dithered )
				this.DitheredPaneTypeImageEndIndex = this.imageListImages.Images.Count - 1;
			else
				this.PaneTypeImageEndIndex = this.imageListImages.Images.Count - 1;

			// Create the Window Type Images for the TreeView
			if ( dithered )
				this.DitheredWindowTypeImageStartIndex = this.imageListImages.Images.Count;
			else
				this.WindowTypeImageStartIndex = this.imageListImages.Images.Count;

			Image stripWindowType = this.GetImage ( "WindowType.bmp" );

			if ( dithered )
			{
				Bitmap customImage = new Bitmap ( stripWindowType );
				Graphics graphics = Graphics.FromImage ( customImage );
				HatchBrush brush = new HatchBrush ( HatchStyle.Percent50, Color.Transparent, SystemColors.Window );
				graphics.FillRectangle ( brush, 0, 0, stripWindowType.Width , stripWindowType.Height );
				graphics.Dispose();
				brush.Dispose();			
				this.imageListImages.Images.AddStrip( customImage );
			}
			else
				this.imageListImages.Images.AddStrip ( stripWindowType );

			if ( dithered )
				this.DitheredWindowTypeImageEndIndex = this.imageListImages.Images.Count;
			else
				this.WindowTypeImageEndIndex = this.imageListImages.Images.Count - 1;
		}

        #endregion //Initliazations and Disposal

        #region Constructor

        /// <summary>
        /// Creates an instance of the DockablePanesPropertyPage.
        /// </summary>
        public DockablePanesPropertyPage()
        {
            // Must run first, because it creates the image list and trees configured below.
            this.InitializeComponent();

			// The size must be fixed before any image is added; magenta pixels in the strips
			// become transparent.
			this.imageListImages.ImageSize			= new Size ( 16, 16 );
			this.imageListImages.TransparentColor	= Color.Magenta;

			this.treeViewDockedPanes.ImageList = this.imageListImages;
			this.treeViewFloatingPanes.ImageList = this.imageListImages;
			this.treeViewUndocked.ImageList = this.imageListImages;

			// Add 1 image for root of collection
			Bitmap dummyImage = new Bitmap ( 16, 16 );
			// Index 0 is a blank image, and GetControlImageIndex returns 0 when a control type has
			// no toolbox bitmap.
			this.imageListImages.Images.Add ( dummyImage );

			// Normal images load before grayed ones, so with the blank at 0 the normal pane range
			// starts at 1 and every grayed range comes after the normal ones.
			this.LoadResourceImages ( false );
			this.LoadResourceImages ( true );

			// Cache size of segment in Window Type Image List
			this.WindowTypeSegmentSize = Enum.GetValues ( typeof ( WindowTypeImage ) ).Length;

			this.propertyGridMain.CommandsVisibleIfAvailable = false;
			
			this.treeViewDockedPanes.HideSelection = false;
			this.treeViewFloatingPanes.HideSelection = false;
			this.treeViewUndocked.HideSelection = false;

			this.InitializeLocalizedCaptions();
		}

		/// <summary>
		/// Replaces the fixed label texts and tooltips set in InitializeComponent with resource
		/// strings.
		/// </summary>
		private void InitializeLocalizedCaptions()
		{
			this.labelDocked.Text = SR.GetString( "PanePropPageDockedPanesText" );
			this.toolTipPropPage.SetToolTip( this.labelDocked,
										SR.GetString("PanePropPageDockedPanesToolTip") );
			this.labelFloating.Text = SR.GetString( "PanePropPageFloatingPanesText" );
			this.toolTipPropPage.SetToolTip( this.labelFloating,
										SR.GetString("PanePropPageFloatingPanesToolTip") );
			this.labelUndocked.Text = SR.GetString( "PanePropPageUndockedPanesText" );
			this.toolTipPropPage.SetToolTip( this.labelUndocked,
										SR.GetString("PanePropPageUndockedPanesTooltip") );
		}

        #endregion // Constructor

        #region Overrides

        /// <summary>
        /// Loads a resource scoped to the namespace of UltraDockManager from its assembly; a
        /// missing resource gives a null stream, which Image.FromStream rejects with an exception.
        /// </summary>
        private Image GetImage(string resourceName)
        {
            Type type = typeof(UltraDockManager);
            System.IO.Stream str = type.Module.Assembly.GetManifestResourceStream(type, resourceName);
            Image image = Image.FromStream(str);
            return image;
        }

        #region InitializeControl

        /// <summary>
        /// Initializes the property page.
        /// </summary>
        /// <param name="baseObject">The object to modify</param>
        public override void InitializeControl(object baseObject)
        {
            // Only a dock manager is accepted; any other object raises NotSupportedException
            // before any state changes.
            if (!(baseObject is UltraDockManager))
                throw new NotSupportedException(SR.GetString("LE_V2_Exception_0"));

			this.manager = (UltraDockManager)baseObject;
			
			this.propertyGridMain.Initialize( this.manager );

			// Both trees are fed from the same dock areas; the flag sends each area to one tree by
			// its DockedState.
			this.PopulateDockedNodes( true, this.treeViewDockedPanes );
			this.PopulateDockedNodes( false, this.treeViewFloatingPanes );

			this.StoreCurrentState();

			// Subscribes after the trees are built; a repeated call with the same manager does not
			// subscribe again.
			this.HookPropertyChanged();
        }

		/// <summary>
		/// Clears the tree and adds one root per dock area: with docked true floating areas are
		/// skipped, and with docked false docked areas are skipped. Control panes are included as
		/// grayed entries.
		/// </summary>
		private void PopulateDockedNodes ( bool docked, TreeView tree)
		{
			tree.Nodes.Clear();

			// Populate Docked Nodes - Create Tree of DockedAreaPanes and ControlPanes
			// that are not parented inside a DockableGroupPane.
			//
			foreach ( DockAreaPane pane in this.manager.DockAreas )
			{
				if ( ( docked && pane.DockedState == DockedState.Floating ) ||
					( !docked && pane.DockedState == DockedState.Docked ) )
					continue;
				
				AddPaneNode ( tree.Nodes, pane, true, false );
			}
		}

		/// <summary>
		/// Lists every dock area regardless of state, without the grayed extra control panes, and
		/// expands the whole tree.
		/// </summary>
		private void PopulateDockedNodes ( System.Windows.Forms.TreeView tree)
		{
			tree.Nodes.Clear();

			// Populate Docked Nodes - Create Tree of DockedAreaPanes and ControlPanes
			// that are not parented inside a DockableGroupPane.
			//
			foreach ( DockAreaPane pane in this.manager.DockAreas )
				AddPaneNode ( tree.Nodes, pane, false, false );

			tree.ExpandAll();
		}

		/// <summary>
		/// Dock areas use the window-type strip. Group panes get the pane-type start plus their
		/// style's offset, so a VerticalSplit group is 1 + 2 = 3 in the normal set. A group with
		/// any other style, and any control pane, gets the start index itself.
		/// </summary>
		private int GetPaneImageIndex ( DockablePaneBase pane, bool dithered )
		{
			if ( pane is DockAreaPane )
			{
				DockAreaPane dockAreaPane = (DockAreaPane)pane;
				return GetDockAreaImageIndex ( dockAreaPane.DockedLocation, 
											   dockAreaPane.ChildPaneStyle,
											   dithered );
			}

			if ( pane is DockableGroupPane )
			{
				ChildPaneStyle style = ((DockableGroupPane)pane).ChildPaneStyle;

				int index = PaneTypeImageStartIndex;
				if ( dithered )
					index = DitheredPaneTypeImageStartIndex;

				switch ( style )
				{
					case ChildPaneStyle.HorizontalSplit:
						index += (int)(PaneTypeImage.HorizontalSplit);
						break;
					case ChildPaneStyle.VerticalSplit:
						index += (int)(PaneTypeImage.VerticalSplit);
						break;
					case ChildPaneStyle.TabGroup:
						index += (int)(PaneTypeImage.TabGroup);
						break;
					case ChildPaneStyle.SlidingGroup:
						index += (int)(PaneTypeImage.SlidingGroup);
						break;
				}

				return index;
			}

			// Must be ControlPane - use generic icon
			if ( dithered )
				return this.DitheredPaneTypeImageStartIndex;
			return this.PaneTypeImageStartIndex;
		}

		/// <summary>
		/// Combines a segment chosen by child style with a position chosen by location, so a
		/// TabGroup area docked at the top gives start + 5 × 3 + 3 = start + 18. A style or
		/// location outside the listed cases adds nothing and falls back to the first image of that
		/// part.
		/// </summary>
		private int GetDockAreaImageIndex ( DockedLocation location, ChildPaneStyle style, bool dithered )
		{
			int index = WindowTypeImageStartIndex;
			if ( dithered )
				index = DitheredWindowTypeImageStartIndex;

			// Index for child pane style
			switch ( style )
			{
				case ChildPaneStyle.HorizontalSplit:
					index += this.WindowTypeSegmentSize * (int)(WindowTypeImageSegment.Horizontal);
					break;
				case ChildPaneStyle.VerticalSplit:
					index += this.WindowTypeSegmentSize * (int)(WindowTypeImageSegment.Vertical);
					break;
				case ChildPaneStyle.TabGroup:
					index += this.WindowTypeSegmentSize * (int)(WindowTypeImageSegment.TabGroup);
					break;
				case ChildPaneStyle.SlidingGroup:
					index += this.WindowTypeSegmentSize * (int)(WindowTypeImageSegment.SlidingGroup);
					break;
			}
						
			// Index for docked area 
			switch ( location )
			{
				case DockedLocation.DockedLeft:
					index += (int)(WindowTypeImage.Left);
					break;
				case DockedLocation.DockedRight:
					index += (int)(WindowTypeImage.Right);
					break;
				case DockedLocation.DockedTop:
					index += (int)(WindowTypeImage.Top);
					break;
				case DockedLocation.DockedBottom:
					index += (int)(WindowTypeImage.Bottom);
					break;
				case DockedLocation.Floating:
					index += (int)(WindowTypeImage.Floating);
					break;
			}

			return index;
		}
		
		/// <summary>
		/// Builds one node for the pane, attaches its children, and only then adds it to the
		/// collection. A group with no child control panes is grayed; the flag is not passed down,
		/// so each child decides its own grayed state.
		/// </summary>
		private void AddPaneNode ( TreeNodeCollection nodes, DockablePaneBase pane, 
								 bool includeAllControlPanes, bool dither)
		{
			// If this is a group with no ControlPanes then dither the node
			//
			if ( pane is DockableGroupPane )
				if ( !((DockableGroupPane)pane).HasChildControlPane( true ) )
					dither = true;

			// Create Node
			int imageIndex = this.GetPaneImageIndex ( pane, dither );
			// The pane is kept in Tag so that selecting the node shows the pane in the property
			// grid.
			TreeNode node = new PaneTreeNode ( pane, pane.ToString(), imageIndex );
			node.Tag = pane;	

			// If dithered then show in lighter color
			if ( dither )
				node.ForeColor = SystemColors.GrayText;

			// Recursively Populate Tree if this is a group pane
			if ( pane is DockableGroupPane )
			{
				DockableGroupPane groupPane = (DockableGroupPane)pane;

				foreach ( DockablePaneBase paneBase in groupPane.Panes )
					AddPaneNode ( node.Nodes, paneBase, includeAllControlPanes, false );

				// Also adds, grayed, every control pane whose current docked state differs from
				// this pane's but whose parent for this pane's state (ParentFloating or
				// ParentDocked) is this pane.
				if ( includeAllControlPanes )
					foreach ( DockableControlPane controlPane in this.manager.ControlPanes )
						if ( pane.DockedState != controlPane.DockedState )
						{
							if ( pane.DockedState == DockedState.Floating && 
								 controlPane.ParentFloating == pane )
								AddPaneNode ( node.Nodes, controlPane, includeAllControlPanes, true );
                            else if (pane.DockedState == DockedState.Docked &&
                                     controlPane.ParentDocked == pane)
                                AddPaneNode ( node.Nodes, controlPane, includeAllControlPanes, true );
						}

                // Expanded here because all of the node's children have already been added.
                node.Expand();
			}
				// Create the node for the DockableControlPane
			else if (pane is DockableControlPane )
				this.AddControlNode ( node.Nodes, (DockableControlPane)( pane ), dither );

			nodes.Add( node );
		}

		/// <summary>
		/// Adds nothing when the pane hosts no control. Otherwise the node is labeled with the
		/// control's Name and tagged with the control itself, so the grid edits the control rather
		/// than the pane.
		/// </summary>
		private void AddControlNode ( System.Windows.Forms.TreeNodeCollection nodes, DockableControlPane pane, bool dither )
		{
			if (pane.Control == null)
            {
				return; 
            }

			int imageIndex = this.GetControlImageIndex( pane.Control, dither );

            System.Windows.Forms.TreeNode node = new PaneTreeNode( pane, pane.Control.Name, imageIndex);
			node.Tag = pane.Control;

			// If dithered then show in lighter color
			if ( dither )
				node.ForeColor = SystemColors.GrayText;

			nodes.Add( node );
		}

		/// <summary>
		/// Looks the control type up in the normal or grayed cache. On a miss it fetches the
		/// toolbox bitmap, makes it transparent, grays it if needed, appends it and caches its new
		/// index. Types without a bitmap return 0, the blank image, and are not cached, so the
		/// lookup repeats on every call.
		/// </summary>
		private int GetControlImageIndex (System.Windows.Forms.Control control, bool dither)
		{
			Type type = control.GetType();

			// Check to see if the control is in the Bitmap Image List already
			if ( !dither )
			{
				if ( this.controlImageCollection.Contains( type ) )
					return (int)this.controlImageCollection[type];
			}
			else
			{
				if ( this.ditheredControlImageCollection.Contains( type ) )
					return (int)this.ditheredControlImageCollection[type];
			}
				
			
			// Add the Bitmap to the Bitmap Image List
			Image controlImage = this.GetToolboxBitmap( type );

			// No Bitmap found for this type - return the default icon
			if ( controlImage == null )
				return 0;

			// With no argument, MakeTransparent uses the bitmap's lower-left pixel color as the
			// transparent color.
			if ( controlImage is Bitmap )
				((Bitmap)controlImage).MakeTransparent();

			if ( dither )
			{
				Graphics graphics = Graphics.FromImage( controlImage );
				HatchBrush brush = new HatchBrush ( HatchStyle.Percent50, Color.Transparent, SystemColors.Window );
				graphics.FillRectangle ( brush, 0, 0, controlImage.Width , controlImage.Height );
				brush.Dispose();
				graphics.Dispose();
			}
			this.imageListImages.Images.Add ( controlImage );
			int index = this.imageListImages.Images.Count - 1;
			
			// Add the Index of the Bitmap to the Hashtable
			if ( dither  )
				this.ditheredControlImageCollection.Add ( type, index );
			else
				this.controlImageCollection.Add ( type, index );


			return index;
		}		

		/// <summary>
		/// Tries each ToolboxBitmapAttribute on the type or its base types first, then an embedded
		/// resource in the type's assembly named after the type's full name plus .bmp; returns null
		/// when neither yields an image.
		/// </summary>
		private Image GetToolboxBitmap ( Type type )
		{
			System.Drawing.Image bitmap;

			object[] attrs = type.GetCustomAttributes( typeof( ToolboxBitmapAttribute ) ,true );

			if ( attrs != null && attrs.Length>0 )
				foreach ( ToolboxBitmapAttribute attr in attrs )
				{
					bitmap = attr.GetImage( type );
					if ( bitmap != null )
						return bitmap;
				}

			string resource_name = type.FullName + ".bmp";
			System.IO.Stream s = type.Assembly.GetManifestResourceStream(resource_name);
			if ( s != null )
				return System.Drawing.Image.FromStream( s );
			
			// Control does not have a Bitmap for a Toolbox icon
			return null;
		}

		
		#endregion //InitializeControl

		#region Apply / Cancel Changes

		/// <summary>
        /// Applies the changes in the designed object.
        /// </summary>
        public override void ApplyChanges()
        {
            // Applying only calls Clean; no values are copied back here.
            this.Clean();
        }

        /// <summary>
        /// Resets any changes made to the elements in the collection.
        /// </summary>
        public override void CancelChanges()
        {
            base.CancelChanges();				
        }

		#endregion //Apply / Cancel Changes

		#endregion //Overrides

		#region Private Methods

		private void StoreCurrentState()
		{

		}

		#region Events

		/// <summary>
		/// Moves the PropertyChanged subscription from the previously hooked manager to the current
		/// one, returning at once when they are the same so repeated calls never add a second
		/// handler.
		/// </summary>
		private void HookPropertyChanged()
		{
			if ( this.hookedManager == this.manager )
				return;

			// unhook from old collection
			if ( this.hookedManager != null )
				this.hookedManager.PropertyChanged -= new Infragistics.Win.PropertyChangedEventHandler(OnManagerPropertyChanged);

			// hook into new collection
			if ( this.manager != null )
				this.manager.PropertyChanged += new Infragistics.Win.PropertyChangedEventHandler(OnManagerPropertyChanged);
	
			this.hookedManager = this.manager;
		}

		private void OnManagerPropertyChanged(object sender, Infragistics.Win.PropertyChangedEventArgs e)
		{
		}

		#endregion //Events
		#endregion //Private Methods

		#region Properties
		/// <summary>
		/// Returns the designer host from the manager's site, or null when the manager is not
		/// sited; reading it before InitializeControl throws because manager is still null.
		/// </summary>
		private IDesignerHost DesignerHost
		{
			get
			{
				ISite site = this.manager.Site;

				if ( site != null )
					return site.GetService(typeof(IDesignerHost)) as IDesignerHost;

				return null;
			}
		}

		#endregion //Properties

		#region TreeView Overrides

		private void OnDragTreeNode(object sender, System.Windows.Forms.ItemDragEventArgs e)
		{
		}

		/// <summary>
		/// Shows the selected node's tag in the property grid. Nodes without a tag are ignored,
		/// which leaves the previous selection in place. The grid is disabled for inherited panes,
		/// but a node tagged with a control stays editable.
		/// </summary>
		private void OnSelectTreeNode(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			TreeNode node = e.Node;
			if ( node == null || node.Tag == null )
				return;

			if ( node is PaneTreeNode && ((PaneTreeNode)node).IsReadOnly && !(node.Tag is System.Windows.Forms.Control) )
				this.propertyGridMain.Enabled = false;
			else
				this.propertyGridMain.Enabled = true;
			
			this.propertyGridMain.SelectedObject = node.Tag;

		}
		#endregion //TreeView Overrides
	}
}
