/*
 * Runs a document window for machine-definition files that pairs a 3D panel with a tree overview,
 * and keeps selection, highlight colors, hidden shapes and stored camera views in step with the
 * loaded document. The constructor builds the controls, wires the highlight and selection events,
 * and tries to create the measurement panel. OnInitialUpdate then builds the root tree node and
 * binds it to the overview tree. It applies a stored default camera, expands tree nodes per
 * settings, repairs version 1 face-mesh materials, optionally verifies machines, and posts
 * annotation messages to the output panel. Configuration changes that arrive through OnUpdate
 * rebuild the custom-view buttons, whose commands set, replace or remove stored views.
 */
using Aga.Controls.Tree;
using BrateTor.SimNCApiBasics;
using BrateTor.SimNCApiGfx;
using BrateTor.SimNCCoreApi;
using BrateTor.SimNCMachineApi;
using Global = BrateTor.SimNCApiBasics.Global;
using gdml;
using gdml.Gfx;
using gdml.IO;
using gdml.Nodes;
using gdml.Nodes.V01_00;
using gdml.Nodes.V02_00;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinEditors.UltraWinCalc;
using Infragistics.Win.UltraWinToolbars;
using MatingLib;
using ALDATO;
using ALDATO.API;
using ALDATO.Dialogs;
using ALDATO.Document_Panels;
using ALDATO.Document_Panels.Measurement;
using ALDATO.MDI;
using ALDATO.Positioning;
using ALDATO.PluginDefs;
using ALDATO.TreeNodes;
using ALDATO.TreeNodes.V01_00;
using ALDATO.TreeNodes.V02_00;
using ALDATO.Visitors;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace ALDATO;

public partial class GdmlView : MDIView, ITreeModelImplementation, ITreeModel, IGdmlView, IVirtualALDATOView, ISelectItem
{
		/// <summary>
		/// Highlight colors per machine node, exposed through Highlight; the constructor subscribes
		/// to its Changed event, so any edit re-runs SetRenderProperties.
		/// </summary>
		private readonly HighlightColorMap _highlight;

		private BrateTor.SimNCCoreApi.Solid spindleArrow1;

		private BrateTor.SimNCCoreApi.Solid spindleArrow2;

		/// <summary>
		/// Nominal sweep in degrees for a spindle arrow; CreateSpindleArrows caps both sweeps at it.
		/// </summary>
		private const double arrowAngle = 120.0;

		private int validationWarnings;

		private int validationErrors;

		private SVector3 dirStart;

		private SVector3 dirEnd;

		private SPoint3 posStart;

		private SPoint3 posEnd;

		private SPoint3 cntStart;

		private SPoint3 cntEnd;

		private double distStart;

		private double distEnd;

		private long startTicks;

		private long lengthTicks;

		private bool _savedModifiedState;

		private ITransformable _transformable;

		private Feature _hover;

		private TransformedBB _selectedBB;

		private bool _canMakeParallel;

		private bool _canAlign;

		private bool _canCenter;

		private bool _canCenterPart;

		private System.ComponentModel.IContainer components;

		internal UltraToolbarsManager gdmlViewToolbarsManager;

		private UltraToolbarsDockArea _GdmlView_Toolbars_Dock_Area_Left;

		private UltraToolbarsDockArea _GdmlView_Toolbars_Dock_Area_Right;

		private UltraToolbarsDockArea _GdmlView_Toolbars_Dock_Area_Top;

		private UltraToolbarsDockArea _GdmlView_Toolbars_Dock_Area_Bottom;

		private UltraPanel fillPanel;

		private System.Windows.Forms.Timer timer;

		private ImageList Il32;

		private ImageList Il16;

		private UltraPanel customViewPanel;

		private UltraPopupControlContainer customViewsPopup;

		private UltraFlowLayoutManager customViewLayoutManager;

		private UltraPanel _viewList;

		private UltraTextEditor tbAddCustomView;

		private UltraPanel standardViewPanel;

		private UltraGroupBox ultraGroupBox1;

		private UltraPopupControlContainer standardViewsPopup;

		private UltraButton btRight;

		private UltraButton btFront;

		private UltraButton btBack;

		private UltraButton btBottom;

		private UltraButton btLeft;

		private UltraButton btTop;

		private UltraGroupBox ultraGroupBox3;

		private Infragistics.Win.UltraWinToolTip.UltraToolTipManager ttm;

		private Infragistics.Win.UltraMessageBox.UltraMessageBoxManager mbm;

		private UltraCalculatorDropDown alignDistCalc;

		private UltraButton btSetFront;

		private UltraButton btResetFront;

		internal GdmlPanel gdmlPanel;

		private readonly Properties.Settings Settings = Properties.Settings.Default;

		private readonly List<MachineNodeBase> currentNodes = new List<MachineNodeBase>();

		private SPoint3 _bbMin = new SPoint3(double.NaN, double.NaN, double.NaN);

		private SPoint3 _bbMax = new SPoint3(double.NaN, double.NaN, double.NaN);

		/// <summary>
		/// Handed to gdmlPanel.HiddenShapes in the constructor; it holds the shapes the panel is
		/// given as hidden.
		/// </summary>
		private readonly HashSet<MachineNodeShapeBase> _hiddenShapes = new HashSet<MachineNodeShapeBase>();

		private readonly Dictionary<ALDATO.TreeNodes.V01_00.TN_CutterShape, ShowWireInfo> showWireList = new Dictionary<ALDATO.TreeNodes.V01_00.TN_CutterShape, ShowWireInfo>();

		private readonly Dictionary<string, MethodInfo> _methodMap = new Dictionary<string, MethodInfo>();

		/// <summary>
		/// Values are weak references, so an entry does not keep its target alive and may point to
		/// a collected object when read.
		/// </summary>
		private readonly Dictionary<long, WeakReference> tnMap = new Dictionary<long, WeakReference>();

		private STransformation3 _savedTransformation = STransformation3.IDENTITY;

		private STransformation3 _transformableBase = STransformation3.IDENTITY;

		public List<Feature> ActiveFeatures { get; } = new List<Feature>();

		public List<FeaturePair> ActiveFeaturePairs { get; set; } = new List<FeaturePair>();

		/// <summary>
		/// Tested against each annotation's name in OnInitialUpdate; only annotations whose name
		/// matches are turned into output messages.
		/// </summary>
		private static readonly Regex RxMessageAnnotation = new Regex("", RegexOptions.Compiled);

		private static readonly Regex rxFullNodeName = new Regex("", RegexOptions.Compiled);

		/// <summary>
		/// Order matters here: InitializeComponent must run first, because every later step uses
		/// designer-created controls such as gdmlPanel and alignDistCalc.
		/// </summary>
		public GdmlView()
	{
		InitializeComponent();
		OverviewPanel = new GDMLOverviewPanel
		{
			View = this
		};
		_highlight = new HighlightColorMap();
		// After this, any change to the highlight map re-applies render properties without further
		// calls.
		_highlight.Changed += highlight_Changed;
		gdmlPanel.BackColor = Properties.Settings.Default.View_BackColor1;
		gdmlPanel.SetNavigationSchema(Program.navSchema);
		gdmlPanel.HiddenShapes = _hiddenShapes;
		// SnapPixels is set on a static Settings class rather than on this view's panel.
		MatingLib.Settings.SnapPixels = 5.0;
		// The collection is created before its handler is attached, so every later add or remove
		// reaches _selected_CollectionChanged.
		Selected = new ObservableCollection<Feature>();
		Selected.CollectionChanged += _selected_CollectionChanged;
		System.Globalization.CultureInfo currentUICulture = System.Globalization.CultureInfo.CurrentUICulture;
		// The calculator takes its separators from the UI culture, so under a culture with a comma
		// decimal separator a distance is typed as "1,5" rather than "1.5"; the filter is then
		// installed and the value starts at zero.
		alignDistCalc.DecimalSymbol = currentUICulture.NumberFormat.NumberDecimalSeparator;
		alignDistCalc.GroupSymbol = currentUICulture.NumberFormat.NumberGroupSeparator;
		alignDistCalc.DataFilter = new AlignDistCalcFilter();
		alignDistCalc.Value = 0.0;
		// Where WPF can't load (under Mono), the view opens without its measurement panel.
		try
		{
			MeasurementPanel = CreateMeasurementPanel();
		}
		catch (Exception ex) when (ex is FileNotFoundException || ex is TypeLoadException)
		{
		}
	}

		// The measurement panel's WPF part is reached only through these, so that where WPF
		// can't load only they fail to compile, not the constructor, positioning or measuring.
		[MethodImpl(MethodImplOptions.NoInlining)]
		private MeasurementPanel CreateMeasurementPanel() => new MeasurementPanel(this);

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SetMeasurementFrame(STransformation3 local) => MeasurementPanel.MBase.Local = local;

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ClearMeasuredPairs() => MeasurementPanel.MBase.FeaturePairs.Clear();

		/// <summary>
		/// Calls Update on each selected feature after every undo so the selection follows the
		/// restored document; OnInitialUpdate subscribes this handler.
		/// </summary>
		private void OnAfterUndo(object sender, UndoStackEventArgs undoStackEventArgs)
		{
			foreach (Feature item in Selected)
			{
				item.Update();
			}
		}

		public GdmlDocument GdmlDocument => Document;

		private void highlight_Changed(object sender, EventArgs e)
		{
			SetRenderProperties();
		}

		public IList<MachineNodeBase> CurrentNodes => currentNodes;

		public IDictionary<MachineNodeBase, SColor> Highlight => _highlight;

		public GDMLOverviewPanel OverviewPanel { get; private set; }

		public MeasurementPanel MeasurementPanel { get; }

		public TN TreeNode { get; private set; }

		internal IRenderRoot RenderRoot { get; private set; }

		public TN CurrentRenderRoot => RenderRoot as TN;

		/// <summary>
		/// Builds the tree node hierarchy and wires the overview tree first, because the expansion,
		/// material repair and lookup steps below all search TreeNode. The final step subscribes to
		/// the undo stack before handing off to the base update.
		/// </summary>
		public override void OnInitialUpdate()
	{
		TreeNode = TN.Create(Document.RootNode, null, this, Document);
		OverviewPanel.Tree.Model = this;
		OverviewPanel.Tree.SetRootTag(TreeNode);
		OverviewPanel.Tree.SelectionChanged += Tree_SelectionChanged;
		// When the root has children, the first one is selected, which raises
		// Tree_SelectionChanged subscribed just above.
		if (OverviewPanel.Tree.Root.Children.Count > 0)
		{
			OverviewPanel.Tree.SelectedNode = OverviewPanel.Tree.Root.Children[0];
		}
		CMD_Invoke_Edit_Copy(null, null);
		// Only a version 2 root carries a default view; a version 1 document opens without one.
		gdml.Nodes.V02_00.UnnamedView defaultView = (TreeNode as ALDATO.TreeNodes.V02_00.TN_GDML)?.GDML.Content.GdmlInfo?.DocumentInfo?.DefaultView;
		if (defaultView != null)
		{
			SetDefaultView(defaultView);
		}
		// Each node kind has a version 1 and a version 2 class, so each setting is applied to
		// both.
		ExpandOrCollapse<ALDATO.TreeNodes.V01_00.TN_MachineDefinition>(Properties.Settings.Default.ExpandAfterLoad_MD);
		ExpandOrCollapse<ALDATO.TreeNodes.V02_00.TN_MachineDefinition>(Properties.Settings.Default.ExpandAfterLoad_MD);
		ExpandOrCollapse<ALDATO.TreeNodes.V01_00.TN_MachineComponent>(Properties.Settings.Default.ExpandAfterLoad_MC);
		ExpandOrCollapse<ALDATO.TreeNodes.V02_00.TN_MachineComponent>(Properties.Settings.Default.ExpandAfterLoad_MC);
		ExpandOrCollapse<ALDATO.TreeNodes.V01_00.TN_ControllerDefinition>(Properties.Settings.Default.ExpandAfterLoad_CD);
		ExpandOrCollapse<ALDATO.TreeNodes.V02_00.TN_ControllerDefinition>(Properties.Settings.Default.ExpandAfterLoad_CD);
		gdml.Visitors.Find<gdml.Nodes.V01_00.Configuration> find1_V01_00 = new gdml.Visitors.Find<gdml.Nodes.V01_00.Configuration>();
		// A configuration is auto-selected only when exactly one version 1 configuration exists;
		// with none or several, the selection is left as it was.
		if (find1_V01_00.Apply(Document.RootNode, true))
		{
			if (find1_V01_00.FoundNodes.Count == 1)
			{
				Document.SelectedConfiguration = find1_V01_00.FoundNodes[0];
			}
		}
		// Every version 1 shape is checked, whether plain, workpiece or cutter. For cutters the
		// render solid's mesh is examined, and for the others the solid's mesh. The results are
		// OR-ed so any repair marks the shape.
		foreach (gdml.Nodes.V01_00._ShapeBase item in gdml.Visitors.Find<gdml.Nodes.V01_00._ShapeBase>.FindAll(Document.RootNode))
		{
			SMaterial appShapeMaterial = gdml.Nodes.V01_00.Material.ToApi(item.Material);
			bool materialFixed = false;
			gdml.Nodes.V01_00.FaceMesh gdmlFaceMesh;
			if (item is gdml.Nodes.V01_00.Shape shape)
			{
				gdml.Nodes.V01_00._GeometryNodes geometry = shape.Solid?.Geometry;
				gdmlFaceMesh = geometry as gdml.Nodes.V01_00.FaceMesh;
				if (gdmlFaceMesh != null)
				{
					materialFixed |= FixFaceMesh(gdmlFaceMesh, item, appShapeMaterial);
				}
			}
			if (item is gdml.Nodes.V01_00.WorkpieceShape workpieceShape)
			{
				gdml.Nodes.V01_00._GeometryNodes geometry2 = workpieceShape.Solid?.Geometry;
				gdmlFaceMesh = geometry2 as gdml.Nodes.V01_00.FaceMesh;
				if (gdmlFaceMesh != null)
				{
					materialFixed |= FixFaceMesh(gdmlFaceMesh, item, appShapeMaterial);
				}
			}
			if (item is gdml.Nodes.V01_00.CutterShape cutterShape)
			{
				gdml.Nodes.V01_00._GeometryNodes geometry3 = cutterShape.RenderSolid?.Geometry;
				gdmlFaceMesh = geometry3 as gdml.Nodes.V01_00.FaceMesh;
				if (gdmlFaceMesh != null)
				{
					materialFixed |= FixFaceMesh(gdmlFaceMesh, item, appShapeMaterial);
				}
			}
			if (!materialFixed)
			{
				continue;
			}
			// After a repair, the first tree node whose shape has the same API name is invalidated
			// so it is rebuilt from the changed node; shapes that need no repair are skipped by
			// the continue above.
			VFind<TN__ShapeBase> vFind = new VFind<TN__ShapeBase>();
			if (vFind.Apply(TreeNode, (TN tn) => ((gdml.Nodes.V01_00._ShapeBase)tn.GdmlNode).ApiName == item.ApiName))
			{
				vFind.FoundNodes[0].Invalidate();
			}
		}
		// Verification runs only for documents that have a file name. Machine and component checks
		// each run once per version found, provided the matching setting is True.
		if (!string.IsNullOrEmpty(Document.Filename))
		{
			gdml.Visitors.Find<gdml.Nodes.V01_00.MachineDefinition> find2_V01_00 = new gdml.Visitors.Find<gdml.Nodes.V01_00.MachineDefinition>();
			if (Properties.Settings.Default.VerifyAfterLoad_MD == Infragistics.Win.DefaultableBoolean.True && find2_V01_00.Apply(Document.RootNode, true))
			{
				VerifyMachine();
			}
			gdml.Visitors.Find<gdml.Nodes.V02_00.MachineDefinition> find2_V02_00 = new gdml.Visitors.Find<gdml.Nodes.V02_00.MachineDefinition>();
			if (Properties.Settings.Default.VerifyAfterLoad_MD == Infragistics.Win.DefaultableBoolean.True && find2_V02_00.Apply(Document.RootNode, true))
			{
				VerifyMachine();
			}
			gdml.Visitors.Find<gdml.Nodes.V01_00.MachineComponent> find3_V01_00 = new gdml.Visitors.Find<gdml.Nodes.V01_00.MachineComponent>();
			if (Properties.Settings.Default.VerifyAfterLoad_MC == Infragistics.Win.DefaultableBoolean.True && find3_V01_00.Apply(Document.RootNode, true))
			{
				VerifyMachineComponent();
			}
			gdml.Visitors.Find<gdml.Nodes.V02_00.MachineComponent> find3_V02_00 = new gdml.Visitors.Find<gdml.Nodes.V02_00.MachineComponent>();
			if (Properties.Settings.Default.VerifyAfterLoad_MC == Infragistics.Win.DefaultableBoolean.True && find3_V02_00.Apply(Document.RootNode, true))
			{
				VerifyMachineComponent();
			}
		}
		OverviewPanel.UpdateTreeView();
		// The icon resource is looked up by the key node's type name plus "_32"; a key node of
		// type MachineDefinition gives "MachineDefinition_32". When no such icon resource exists,
		// the window keeps its icon.
		string name = Document.KeyNode?.GetType().Name + "_32";
		if (Properties.Resources.ResourceManager.GetObject(name) is Icon iconObject)
		{
			Program.mainForm.SetIcon(this, iconObject);
		}
		gdml.Visitors.Find<gdml.Nodes.V01_00.Annotation> find4_V01_00 = new gdml.Visitors.Find<gdml.Nodes.V01_00.Annotation>();
		if (find4_V01_00.Apply(Document.KeyNode as gdml.Nodes.__Node, true))
		{
			foreach (gdml.Nodes.V01_00.Annotation annotation in find4_V01_00.FoundNodes)
			{
				if (!RxMessageAnnotation.IsMatch(annotation.AnnotationName))
				{
					continue;
				}
				// Annotation text is split on '|' into type, group and format when there are three
				// parts, or into type and format when there are two. For example
				// "Information|Axes|text" gives type Information, group Axes and format "text".
				string[] parts = annotation.Text.Split('|');
				MessageType tp = (MessageType)Enum.Parse(typeof(MessageType), parts[0]);
				string group = ((parts.Length == 3) ? parts[1] : null);
				string format = ((parts.Length == 3) ? parts[2] : parts[1]);
				MessageLine messageLine = null;
				if (!string.IsNullOrEmpty(group))
				{
					// A message line exists only for a grouped message. Its type is raised to the
					// higher of its current type and this one, so a group shows the most severe
					// type posted to it.
					messageLine = Document.OutputPanel.GetMessageLine(group, null, group);
				}
				if (messageLine != null)
				{
					messageLine.MessageType = ALDATO.PluginDefs.Extensions.Max(messageLine.MessageType, tp);
				}
				Document.OutputPanel.AddMessage(group, this, messageLine, tp, annotation.Parent, annotation, format);
			}
		}
		Document.UndoStack.AfterUndo += OnAfterUndo;
		base.OnInitialUpdate();
	}

		/// <summary>
		/// Moves the material between a version 1 face mesh and its owning shape. It returns true
		/// when the shape or mesh was changed, so the caller knows to refresh the tree node. Every
		/// change also flags the document as modified.
		/// </summary>
		private bool FixFaceMesh(gdml.Nodes.V01_00.FaceMesh gdmlFaceMesh, gdml.Nodes.V01_00._ShapeBase shapeBase, SMaterial shapeMaterial)
	{
		bool result = false;
		BrateTor.SimNCCoreApi.FaceMesh faceMesh = FaceMeshExtensions.ReadFromMemory(gdmlFaceMesh.PackedData);
		// The branch depends on how many materials the unpacked mesh carries.
		switch (faceMesh.NumberOfMaterials)
		{
		// With two or more materials the mesh colors itself, so a shape-level material that is set
		// is cleared.
		default:
			if (shapeMaterial.IsSet)
			{
				shapeBase.Material = null;
				MessageLine messageLine3 = Document.OutputPanel.GetMessageLine("FeatureMesh", MessageType.Information, Properties.Resources.MSG_FaceMeshOptimized);
				Program.AddUpdateActions(UpdateActions.DocumentModified);
				result = true;
			}
			break;
		// A mesh without materials needs no change and is returned from at once.
		case 0u:
			return false;
		case 1u:
			SMaterial material;
			// A single mesh material is read first; a failing read throws rather than returning.
			BrateTor.BSInfo.ThrowOnError(faceMesh.GetMaterial(0u, out material));
			if (material.IsSet)
			{
				// When the single material is set, it is removed from the mesh and the mesh is
				// written back into the node.
				faceMesh.SetMaterials(SMaterial.NOT_SET, true);
				gdmlFaceMesh.SetFaceMesh(faceMesh, true);
				Document.OutputPanel.GetMessageLine("FeatureMesh", MessageType.Information, Properties.Resources.MSG_FaceMeshOptimized);
				Program.AddUpdateActions(UpdateActions.DocumentModified);
				result = true;
				if (!shapeMaterial.IsSet && shapeMaterial != material)
				{
					shapeBase.Material = gdml.Nodes.V01_00.Material.FromApi(material);
					Document.OutputPanel.GetMessageLine("FeatureMesh", MessageType.Information, Properties.Resources.MSG_FaceMeshOptimized);
					Program.AddUpdateActions(UpdateActions.DocumentModified);
					result = true;
				}
			}
			else if (!material.IsSet && !shapeMaterial.IsSet)
			{
				// When neither mesh nor shape has a material, the shape gets the default material
				// so it still renders with one.
				shapeBase.Material = gdml.Nodes.V01_00.Material.Default;
				MessageLine messageLine2 = Document.OutputPanel.GetMessageLine("FeatureMesh", MessageType.Information, Properties.Resources.MSG_FaceMeshOptimized);
				Program.AddUpdateActions(UpdateActions.DocumentModified);
				result = true;
			}
			break;
		}
		// Frees the mesh unpacked from PackedData at the top of this method once both material
		// branches are done with it.
		faceMesh.Dispose();
		return result;
	}

		/// <summary>
		/// Loads a stored version 2 view into the camera. The field of view is set before the
		/// position, orientation and angle are loaded, and the panel is redrawn so the change shows
		/// at once.
		/// </summary>
		private void SetDefaultView(gdml.Nodes.V02_00.UnnamedView V)
	{
		Camera camera = gdmlPanel.Camera;
		camera.SetFieldOfViewAngle(V.FieldOfView);
		EResult result = camera.Load((SPoint3)V.Position, V.Orientation, V.Angle);
		gdmlPanel.Redraw();
	}

		public override void OnUpdate(int code = 0, params object[] data)
	{
		// The integer code is read as UpdateCodes flags, so it can carry several changes at once;
		// only ConfigurationChanged rebuilds the custom views, and every code still reaches the
		// base class.
		UpdateCodes updateCodes = (UpdateCodes)Enum.ToObject(typeof(UpdateCodes), code);
		if (updateCodes.HasFlag(UpdateCodes.ConfigurationChanged))
		{
			UpdateCustomViews();
		}
		base.OnUpdate(code, data);
	}

		/// <summary>
		/// Rebuilds one thumbnail button per view of the selected configuration.
		/// </summary>
		private void UpdateCustomViews()
	{
		// Clearing first keeps repeated rebuilds from stacking duplicate buttons, and leaves the
		// list empty for the empty configuration.
		_viewList.ClientArea.Controls.Clear();
		if (Document.SelectedConfiguration == gdml.Nodes.V01_00.Configuration.Empty)
		{
			return;
		}
		foreach (gdml.Nodes.V01_00.View view in Document.SelectedConfiguration.ViewList.Views)
		{
			CustomViewButton customViewButton = new CustomViewButton();
			// Each thumbnail is rendered as 150 by 100 image bytes and decoded through a memory
			// stream.
			using (MemoryStream stream = new MemoryStream(GetImageData(view, 150, 100)))
			{
				customViewButton.Image = System.Drawing.Image.FromStream(stream);
			}
			customViewButton.View = view;
			customViewButton.Command += cvb_Command;
			_viewList.ClientArea.Controls.Add(customViewButton);
		}
	}

		/// <summary>
		/// Handles the SET, REPLACE and REMOVE commands of a custom-view button; any other command,
		/// or a sender that is not such a button, does nothing.
		/// </summary>
		private void cvb_Command(object sender, CustomViewButton.CommandArgs e)
	{
		if (!(sender is CustomViewButton customViewButton))
		{
			return;
		}
		switch (e.Cmd)
		{
		// SET makes the stored view the current camera through the property that matches the
		// document version, then closes the popup.
		case "SET":
			if (Document.GdmlVersion == gdml.IO.GdmlVersion.V01_00)
			{
				CurrentViewPosition_V01_00 = customViewButton.View;
			}
			else if (Document.GdmlVersion == gdml.IO.GdmlVersion.V02_00)
			{
				CurrentViewPosition_V02_00 = customViewButton.View as gdml.Nodes.V02_00.View;
			}
			customViewsPopup.Close();
			break;
		case "REPLACE":
			// REPLACE copies the current camera into the stored view. Version 1 also copies zoom,
			// which version 2 views do not carry.
			if (Document.GdmlVersion == gdml.IO.GdmlVersion.V01_00)
			{
				gdml.Nodes.V01_00.View currentViewPosition_V01_ = CurrentViewPosition_V01_00;
				customViewButton.View.Position = currentViewPosition_V01_.Position;
				customViewButton.View.Orientation = currentViewPosition_V01_.Orientation;
				customViewButton.View.Angle = currentViewPosition_V01_.Angle;
				customViewButton.View.Zoom = currentViewPosition_V01_.Zoom;
				customViewButton.View.FieldOfView = currentViewPosition_V01_.FieldOfView;
			}
			else if (Document.GdmlVersion == gdml.IO.GdmlVersion.V02_00)
			{
				gdml.Nodes.V02_00.View currentViewPosition_V02_ = CurrentViewPosition_V02_00;
				customViewButton.View.Position = currentViewPosition_V02_.Position;
				customViewButton.View.Orientation = currentViewPosition_V02_.Orientation;
				customViewButton.View.Angle = currentViewPosition_V02_.Angle;
				customViewButton.View.FieldOfView = currentViewPosition_V02_.FieldOfView;
			}
			// The thumbnail is re-rendered so the button shows the replaced view.
			using (MemoryStream stream = new MemoryStream(GetImageData(customViewButton.View, 150, 100)))
			{
				customViewButton.Image = System.Drawing.Image.FromStream(stream);
			}
			Program.AddUpdateActions(UpdateActions.DocumentModified);
			break;
		// REMOVE deletes the view from the configuration, updates all views of the document, and
		// then rebuilds this view's buttons.
		case "REMOVE":
			Document.SelectedConfiguration.ViewList.Views.Remove(customViewButton.View);
			Document.UpdateAllViews();
			UpdateCustomViews();
			break;
		}
	}

		/// <summary>
		/// Expands the tree nodes bound to every found node of type T. A False setting opens each
		/// node and then follows its single child downward, stopping at the first node with zero or
		/// several children. Any other value expands the whole subtree.
		/// </summary>
		private void ExpandOrCollapse<T>(Infragistics.Win.DefaultableBoolean expand) where T : TN
	{
		VFind<T> vFind = new VFind<T>();
		if (!vFind.Apply(TreeNode))
		{
			return;
		}
		foreach (T foundNode in vFind.FoundNodes)
		{
			TreeNodeAdv treeNodeAdv = OverviewPanel.Tree.FindNodeByTag(foundNode);
			if (expand == Infragistics.Win.DefaultableBoolean.False)
			{
				// A node not found in the tree gives null, which ends the loop here; the ExpandAll
				// branch below skips such a node as well.
				while (treeNodeAdv != null)
				{
					treeNodeAdv.Expand();
					TreeNodeAdvCollection children = treeNodeAdv.Children;
					if (children.Count != 1)
					{
						break;
					}
					treeNodeAdv = children[0];
				}
			}
			else
			{
				treeNodeAdv?.ExpandAll();
			}
		}
	}

		/// <summary>
		/// Builds the two spindle arrows for a rotation axis and turns both from a +Z frame onto
		/// the axis direction.
		/// </summary>
		private void CreateSpindleArrows(MachineNodeRotationAxis axis)
	{
		EResult accTransformation = MachineNodeBase.GetAccumulatedTransformation(null, true, axis, false, null, null, out var accumulated);
		// The arrow size comes from the axis's accumulated translation.
		double unit = CalculateUnit(accumulated.Translation);
		double shortRange = arrowAngle;
		// The second sweep scales with the speed ratio; if it would pass 120 degrees, it is capped
		// there and the first is shortened so their proportion holds. RatioRpm 0.5 gives 120 and
		// 60 degrees. RatioRpm 3 gives 360, capped to 120, with the first shortened to 40.
		// RatioRpm -2 gives -120 and 60.
		double ratio = arrowAngle * axis.RatioRpm;
		if (Math.Abs(ratio) > arrowAngle)
		{
			ratio = arrowAngle * Math.Sign(axis.RatioRpm);
			shortRange = arrowAngle / Math.Abs(axis.RatioRpm);
		}
		spindleArrow1 = MakeArrow(unit, shortRange, second: false);
		spindleArrow2 = MakeArrow(unit, ratio, second: true);
		// The reference normal must not be parallel to the axis, so Y is used for a ±X axis and X
		// for any other axis direction.
		SVector3 axisDir = SVector3.X_AXIS_POS;
		if (axis.AxisDirection == SVector3.X_AXIS_POS || axis.AxisDirection == SVector3.X_AXIS_NEG)
		{
			axisDir = SVector3.Y_AXIS_POS;
		}
		// The transformation maps the frame with +Z as its direction onto the frame with the axis
		// direction, keeping the same origin and normal.
		EResult transformation = Global.CalcTransformation(SPoint3.ORIGIN, SVector3.Z_AXIS_POS, axisDir, SPoint3.ORIGIN, axis.AxisDirection, axisDir, out var resultTransformation);
		spindleArrow1.GetPos(out var orgPos, out var axisDirection, out var axisNormal);
		// Each arrow's position, direction and normal are read, transformed and written back;
		// arrow 2 gets the same steps below.
		Global.ApplyTransformation(resultTransformation, orgPos, axisDirection, axisNormal, out orgPos, out axisDirection, out axisNormal);
		spindleArrow1.SetPos(orgPos, axisDirection, axisNormal);
		spindleArrow2.GetPos(out orgPos, out axisDirection, out axisNormal);
		Global.ApplyTransformation(resultTransformation, orgPos, axisDirection, axisNormal, out orgPos, out axisDirection, out axisNormal);
		spindleArrow2.SetPos(orgPos, axisDirection, axisNormal);
	}
}
